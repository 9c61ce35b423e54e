// Stand-in for Resco's UIElements controls (commercial, not on NuGet), written for OneApp's screens
// with only the members they use. Each element is a real Windows Forms control that its
// UIElementPanelControl places by the element's ElementLayout, so it shows, holds text, takes clicks
// and raises its events.
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Drawing;

namespace Resco.Drawing
{
    public enum FillDirection { Vertical, TopToBottom }

    public enum Alignment { TopLeft, TopCenter, BottomCenter }

    /// <summary>
    /// A fill starting with StartColor, the colour a panel takes. A transparent start leaves the
    /// owner's BackColor alone.
    /// </summary>
    public class GradientColor
    {
        public Color StartColor { get; private set; }

        public GradientColor(Color start, Color middle1, Color middle2, Color end, int middle1_percent, int middle2_percent, FillDirection direction)
        {
            StartColor = start;
        }

        public GradientColor(Color color, int start_percent, int end_percent, FillDirection direction)
            : this(color, color, color, color, start_percent, end_percent, direction)
        {
        }
    }
}

namespace Resco.Controls.OutlookControls
{
    // OneApp's files name this namespace and use none of its types.
    internal static class Namespace
    {
    }
}

namespace Resco.UIElements
{
    public enum HAlignment { Left, Center, Right }

    public enum VAlignment { Top }

    public enum ScrollDirection { None }

    public enum DropDownAlign { Right }

    public delegate void UIMouseEventHandler(object sender, UIMouseEventArgs e);

    public class UIMouseEventArgs : EventArgs
    {
    }

    public class Thickness
    {
        public int Left, Top, Right, Bottom;

        public Thickness(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    /// <summary>
    /// Border settings of an element state (pressed, focused).
    /// </summary>
    public class ElementBackground
    {
        public Color BorderColor { get; set; }
        public int BorderThickness { get; set; }
    }

    /// <summary>
    /// Where an element sits in its panel: margins from the panel's edges and a fixed size. A Right
    /// element keeps its right margin, a Center element is centred between its margins.
    /// </summary>
    public class ElementLayout
    {
        HAlignment h_alignment;
        int left, top, right, width, height;

        public ElementLayout(HAlignment h_alignment, VAlignment v_alignment, int left, int top, int right, int bottom, int width, int height)
        {
            this.h_alignment = h_alignment;
            this.left = left;
            this.top = top;
            this.right = right;
            this.width = width;
            this.height = height;
        }

        internal static void place(Control element, ElementLayout layout)
        {
            if (layout == null || element.Parent == null)
                return;

            int x = layout.left;
            int area = element.Parent.ClientSize.Width;
            if (layout.h_alignment == HAlignment.Right)
                x = area - layout.right - layout.width;
            if (layout.h_alignment == HAlignment.Center)
                x = layout.left + (area - layout.left - layout.right - layout.width) / 2;

            element.SetBounds(x, layout.top, layout.width, layout.height);
        }

        internal static ContentAlignment content_alignment(Alignment alignment)
        {
            if (alignment == Alignment.TopCenter)
                return ContentAlignment.TopCenter;
            if (alignment == Alignment.BottomCenter)
                return ContentAlignment.BottomCenter;
            return ContentAlignment.TopLeft;
        }
    }

    interface IElement
    {
        ElementLayout Layout { get; }
    }

    public class UIButton : Button, IElement
    {
        ElementLayout layout;

        public new event UIMouseEventHandler Click;

        public GradientColor BackgroundGradient { get; set; }
        public int RoundedCornerRadius { get; set; }
        public ElementBackground PressedBackground { get; private set; }

        public UIButton()
        {
            PressedBackground = new ElementBackground();
        }

        public new ElementLayout Layout
        {
            get { return layout; }
            set { layout = value; ElementLayout.place(this, value); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Click != null)
                Click(this, new UIMouseEventArgs());
        }
    }

    public class UITextBox : TextBox, IElement
    {
        ElementLayout layout;
        Alignment text_alignment;
        int border_thickness;

        public ScrollDirection AllowedScrollDirection { get; set; }
        public Color DefaultTextColor { get; set; }
        public bool EnableScroll { get; set; }
        public bool IsFocusable { get; set; }
        public bool IsHitTestVisible { get; set; }
        public new Thickness Padding { get; set; }
        public int RoundedCornerRadius { get; set; }

        public UITextBox()
        {
            // A transparent element shows its panel through it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public new ElementLayout Layout
        {
            get { return layout; }
            set { layout = value; ElementLayout.place(this, value); }
        }

        /// <summary>
        /// Meter replies keep their "\r", so a line can end in "\r\r\n": it is held as one line break.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value == null ? null : value.Replace("\r\r\n", "\r\n"); }
        }

        /// <summary>
        /// A multiline element scrolls its text.
        /// </summary>
        public override bool Multiline
        {
            get { return base.Multiline; }
            set { base.Multiline = value; ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None; }
        }

        public Alignment TextAlignment
        {
            get { return text_alignment; }
            set
            {
                text_alignment = value;
                TextAlign = value == Alignment.TopLeft ? HorizontalAlignment.Left : HorizontalAlignment.Center;
            }
        }

        /// <summary>
        /// A negative thickness draws no border.
        /// </summary>
        public int BorderThickness
        {
            get { return border_thickness; }
            set { border_thickness = value; BorderStyle = value < 0 ? BorderStyle.None : BorderStyle.FixedSingle; }
        }
    }

    public class UILabel : Label, IElement
    {
        ElementLayout layout;
        Alignment text_alignment;

        public UILabel()
        {
            AutoSize = true;
        }

        public new ElementLayout Layout
        {
            get { return layout; }
            set { layout = value; ElementLayout.place(this, value); }
        }

        public Alignment TextAlignment
        {
            get { return text_alignment; }
            set { text_alignment = value; TextAlign = ElementLayout.content_alignment(value); }
        }
    }

    /// <summary>
    /// An on/off switch: a check box whose Checked is the switch state.
    /// </summary>
    public class UISwitchButton : CheckBox, IElement
    {
        ElementLayout layout;

        public ElementBackground FocusedBackground { get; private set; }

        public UISwitchButton()
        {
            FocusedBackground = new ElementBackground();
        }

        public new ElementLayout Layout
        {
            get { return layout; }
            set { layout = value; ElementLayout.place(this, value); }
        }
    }

    /// <summary>
    /// A picker over StringData: a drop-down list whose SelectedIndex is the picked string. Setting
    /// Text to one of the strings picks it.
    /// </summary>
    public class UIRollerPicker : ComboBox, IElement
    {
        ElementLayout layout;
        string[] string_data = new string[0];

        public DropDownAlign DropDownAlign { get; set; }
        public int RoundedCornerRadius { get; set; }
        public Alignment TextAlignment { get; set; }

        public UIRollerPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public new ElementLayout Layout
        {
            get { return layout; }
            set { layout = value; ElementLayout.place(this, value); }
        }

        public string[] StringData
        {
            get { return string_data; }
            set
            {
                string_data = value;
                Items.Clear();
                Items.AddRange(value);
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { SelectedIndex = Array.IndexOf(string_data, value); }
        }
    }
}

namespace Resco.UIElements.Controls
{
    /// <summary>
    /// Hosts its Children and places each by its ElementLayout whenever the panel lays out.
    /// </summary>
    public class UIElementPanelControl : Panel
    {
        GradientColor background_gradient;

        public Control.ControlCollection Children
        {
            get { return Controls; }
        }

        public GradientColor BackgroundGradient
        {
            get { return background_gradient; }
            set
            {
                background_gradient = value;
                if (value.StartColor.A != 0)
                    BackColor = value.StartColor;
            }
        }

        public void SuspendElementLayout()
        {
            SuspendLayout();
        }

        /// <summary>
        /// The elements added while suspended are placed now, whatever perform_layout says.
        /// </summary>
        public void ResumeElementLayout(bool perform_layout)
        {
            ResumeLayout(true);
        }

        /// <summary>
        /// An element added later is drawn over the ones added before it.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.BringToFront();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            foreach (Control element in Controls)
            {
                if (element is IElement)
                    ElementLayout.place(element, ((IElement)element).Layout);
            }
        }
    }
}
