/*
 * A measurement window that shows a live reading from RtgomDevice, refreshed by rtg_timer, and
 * hands every button press to one core_class object together with the controls that handler may
 * change. On load it sets the label and button states from Globals, stores the window bounds in
 * Globals, and only then starts the timer with the interval core_class returns. Each tick rewrites
 * the readout and lets core_class decide whether to record a point. The flash, chart and info
 * screens are built lazily and share the same device and settings objects as this form.
 */
using System;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;

namespace OneApp
{
    /// <summary>
    /// The home window: the active meter's readout with core_class's button handlers, and the
    /// buttons that show the flash, chart and info screens docked to its right edge.
    /// </summary>
    public class home : Form
    {
        /// <summary>
        /// Created in the constructor before InitializeComponent, so it exists before any event
        /// handler can fire; every handler goes through this one instance.
        /// </summary>
        core_class core_c;

        /// <summary>
        /// Each screen field stays null until its button is first pressed; the null test in the
        /// click handler depends on that.
        /// </summary>
        flash flash_screen;
        chart chart_screen;
        InfoForm info_screen;

        private System.ComponentModel.IContainer components = null;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private Resco.UIElements.UITextBox data_display_label;
        private Resco.UIElements.UITextBox data_display_tb;
        private Resco.UIElements.UIButton more_sig_figs_button;
        private Resco.UIElements.UIButton less_sig_figs_button;
        private Resco.UIElements.UIButton display_units_button;
        private Resco.UIElements.UIButton hold_button;
        private Resco.UIElements.UIButton zero_button;
        private Resco.UIElements.UIButton set_100_button;
        private Resco.UIElements.UIButton integrate_button;
        private Resco.UIElements.UIButton min_max_button;
        private Resco.UIElements.UIButton record_once_button;
        private Resco.UIElements.UIButton record_button;
        private Resco.UIElements.UIButton flash_button;
        private Resco.UIElements.UIButton chart_button;
        private Resco.UIElements.UIButton info_button;
        private System.Windows.Forms.Timer rtg_timer;

        /// <summary>
        /// The caller must set these before the form loads: home_Load calls methods on Globals
        /// directly, with no null check.
        /// </summary>
        public RTG_Interface RtgomDevice { get; set; }
        public Multi_Device MultiDeviceLink { get; set; }
        public globals_class Globals { get; set; }


        public home()
        {
            core_c = new core_class();
            InitializeComponent();
        }

        private void home_Load(object sender, EventArgs e)
        {
            core_c.update_data_display_label(Globals, data_display_label);
            core_c.update_buttons_upon_load(Globals, min_max_button, integrate_button, display_units_button, set_100_button, zero_button, hold_button, record_button);

            // The screens dock to the right edge of these bounds when they show.
            Globals.set_home_top(Top);
            Globals.set_home_left(Left);
            Globals.set_home_width(Width);

            // The interval is set before the timer is enabled, so the first tick already uses the
            // display update time; a Windows Forms timer ticks on the UI thread, so the tick
            // handler can write to the controls.
            rtg_timer.Interval = core_c.get_display_update_time(Globals);
            rtg_timer.Enabled = true;
        }

        private void rtg_timer_Tick(object sender, EventArgs e)
        {
            // The readout text is replaced on every tick, so anything written into data_display_tb
            // elsewhere lasts only until the next tick.
            data_display_tb.Text = core_c.get_display_value(RtgomDevice, Globals);
            core_c.record_datapoint_if_needed(Globals, RtgomDevice);
        }

        private void display_units_button_Click(object sender, UIMouseEventArgs e)
        {
            // The timer is passed in so the handler can act on it, for example to change its
            // interval or stop it.
            core_c.process_data_display_button(Globals, data_display_label, integrate_button, rtg_timer);
        }

        private void more_sig_figs_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_more_sig_figs_button(Globals, data_display_tb);
        }

        private void less_sig_figs_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_less_sig_figs_button(Globals, data_display_tb);
        }

        private void hold_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_hold_button(Globals, data_display_label, hold_button);
        }

        private void zero_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_zero_button(RtgomDevice, Globals, data_display_tb, zero_button);
        }

        private void set_100_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_100perc_button(RtgomDevice, Globals, data_display_tb);
        }

        private void integrate_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_integrate_button(RtgomDevice, Globals, data_display_label, data_display_tb, min_max_button, integrate_button, display_units_button, set_100_button, zero_button, hold_button, rtg_timer);
        }

        private void min_max_button_Click(object sender, UIMouseEventArgs e)
        {
            // Min/max also gets MultiDeviceLink, unlike integrate, along with the same set of
            // buttons and the timer.
            core_c.process_min_max_button(MultiDeviceLink, RtgomDevice, Globals, data_display_label, data_display_tb, min_max_button, integrate_button, display_units_button, set_100_button, zero_button, hold_button, rtg_timer);
        }

        private void record_once_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_record_once_button(Globals, data_display_label);
        }

        private void record_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_record_button(Globals, MultiDeviceLink, record_button, data_display_tb, data_display_label);
        }

        // Each screen is created on its first press. Closing it only hides it, so the same
        // screen shows again on the next press, and the chart keeps collecting while hidden.
        private void flash_button_Click(object sender, UIMouseEventArgs e)
        {
            if (flash_screen == null)
            {
                flash_screen = new flash { RtgomDevice = RtgomDevice, MultiDeviceLink = MultiDeviceLink, Globals = Globals };
                // The flash screen forces the light level display, which the label then shows.
                flash_screen.VisibleChanged += (screen, args) => core_c.update_data_display_label(Globals, data_display_label);
            }
            flash_screen.Show();
        }

        private void chart_button_Click(object sender, UIMouseEventArgs e)
        {
            if (chart_screen == null)
            {
                // The chart receives the same shared objects under different property names,
                // Devices and Settings.
                chart_screen = new chart { Devices = MultiDeviceLink, Settings = Globals };
            }
            chart_screen.Show();
        }

        private void info_button_Click(object sender, UIMouseEventArgs e)
        {
            if (info_screen == null)
            {
                // The info screen collects on its first timer tick.
                Globals.set_update_info(true);
                // The flag is set before the screen is created, so it is already in place when
                // that screen's timer starts.
                info_screen = new InfoForm { Radiometer = RtgomDevice, Devices = MultiDeviceLink, Settings = Globals };
            }
            info_screen.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // rtg_timer was created with this.components, so disposing the container also disposes
            // the timer and stops its ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 283x382 panel to match ClientSize, with buttons in pairs: left ones at x=4
        /// and right ones 7 pixels from the right edge, so a 133-wide right button starts at
        /// 283-7-133=143. It also wires every click handler, the timer tick and Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.data_display_label = new Resco.UIElements.UITextBox();
            this.data_display_tb = new Resco.UIElements.UITextBox();
            this.more_sig_figs_button = new Resco.UIElements.UIButton();
            this.less_sig_figs_button = new Resco.UIElements.UIButton();
            this.display_units_button = new Resco.UIElements.UIButton();
            this.hold_button = new Resco.UIElements.UIButton();
            this.zero_button = new Resco.UIElements.UIButton();
            this.set_100_button = new Resco.UIElements.UIButton();
            this.integrate_button = new Resco.UIElements.UIButton();
            this.min_max_button = new Resco.UIElements.UIButton();
            this.record_once_button = new Resco.UIElements.UIButton();
            this.record_button = new Resco.UIElements.UIButton();
            this.flash_button = new Resco.UIElements.UIButton();
            this.chart_button = new Resco.UIElements.UIButton();
            this.info_button = new Resco.UIElements.UIButton();
            this.rtg_timer = new System.Windows.Forms.Timer(this.components);
            this.uiElementPanelControl1.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Red, 100, 0, Resco.Drawing.FillDirection.Vertical);
            this.uiElementPanelControl1.Children.Add(this.data_display_label);
            this.uiElementPanelControl1.Children.Add(this.data_display_tb);
            this.uiElementPanelControl1.Children.Add(this.more_sig_figs_button);
            this.uiElementPanelControl1.Children.Add(this.less_sig_figs_button);
            this.uiElementPanelControl1.Children.Add(this.display_units_button);
            this.uiElementPanelControl1.Children.Add(this.hold_button);
            this.uiElementPanelControl1.Children.Add(this.zero_button);
            this.uiElementPanelControl1.Children.Add(this.set_100_button);
            this.uiElementPanelControl1.Children.Add(this.integrate_button);
            this.uiElementPanelControl1.Children.Add(this.min_max_button);
            this.uiElementPanelControl1.Children.Add(this.record_once_button);
            this.uiElementPanelControl1.Children.Add(this.record_button);
            this.uiElementPanelControl1.Children.Add(this.flash_button);
            this.uiElementPanelControl1.Children.Add(this.chart_button);
            this.uiElementPanelControl1.Children.Add(this.info_button);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(283, 382);
            this.uiElementPanelControl1.TabIndex = 0;
            // 
            // data_display_label
            // 
            this.data_display_label.BackColor = System.Drawing.Color.Transparent;
            this.data_display_label.BorderThickness = -1;
            this.data_display_label.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.data_display_label.ForeColor = System.Drawing.Color.Yellow;
            this.data_display_label.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 5, 0, 0, 272, 30);
            this.data_display_label.Name = "data_display_label";
            this.data_display_label.ReadOnly = true;
            this.data_display_label.TabIndex = 1;
            this.data_display_label.TabStop = false;
            this.data_display_label.Text = "Current (Amps)";
            // 
            // data_display_tb
            // 
            this.data_display_tb.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.data_display_tb.BackColor = System.Drawing.Color.White;
            this.data_display_tb.EnableScroll = false;
            this.data_display_tb.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold);
            this.data_display_tb.ForeColor = System.Drawing.Color.Black;
            this.data_display_tb.IsFocusable = false;
            this.data_display_tb.IsHitTestVisible = false;
            this.data_display_tb.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 35, 0, 0, 272, 64);
            this.data_display_tb.Name = "data_display_tb";
            this.data_display_tb.ReadOnly = true;
            this.data_display_tb.RoundedCornerRadius = 5;
            this.data_display_tb.TabIndex = 2;
            this.data_display_tb.Text = "0";
            this.data_display_tb.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            this.data_display_tb.WordWrap = false;
            // 
            // more_sig_figs_button
            // 
            this.more_sig_figs_button.BackColor = System.Drawing.SystemColors.Control;
            this.more_sig_figs_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.more_sig_figs_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.more_sig_figs_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 100, 0, 0, 127, 30);
            this.more_sig_figs_button.Name = "more_sig_figs_button";
            this.more_sig_figs_button.RoundedCornerRadius = 5;
            this.more_sig_figs_button.TabIndex = 3;
            this.more_sig_figs_button.Text = "<-.000";
            this.more_sig_figs_button.Click += new Resco.UIElements.UIMouseEventHandler(this.more_sig_figs_button_Click);
            // 
            // less_sig_figs_button
            // 
            this.less_sig_figs_button.BackColor = System.Drawing.SystemColors.Control;
            this.less_sig_figs_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.less_sig_figs_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.less_sig_figs_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 149, 100, 0, 0, 127, 30);
            this.less_sig_figs_button.Name = "less_sig_figs_button";
            this.less_sig_figs_button.RoundedCornerRadius = 5;
            this.less_sig_figs_button.TabIndex = 4;
            this.less_sig_figs_button.Text = "->.00";
            this.less_sig_figs_button.Click += new Resco.UIElements.UIMouseEventHandler(this.less_sig_figs_button_Click);
            // 
            // display_units_button
            // 
            this.display_units_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.display_units_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.display_units_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.display_units_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 136, 0, 0, 133, 50);
            this.display_units_button.Name = "display_units_button";
            this.display_units_button.RoundedCornerRadius = 5;
            this.display_units_button.TabIndex = 5;
            this.display_units_button.Text = "Data Display";
            this.display_units_button.Click += new Resco.UIElements.UIMouseEventHandler(this.display_units_button_Click);
            // 
            // hold_button
            // 
            this.hold_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.hold_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.hold_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hold_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 136, 7, 0, 133, 50);
            this.hold_button.Name = "hold_button";
            this.hold_button.RoundedCornerRadius = 5;
            this.hold_button.TabIndex = 6;
            this.hold_button.Text = "Hold";
            this.hold_button.Click += new Resco.UIElements.UIMouseEventHandler(this.hold_button_Click);
            // 
            // zero_button
            // 
            this.zero_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.zero_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.zero_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zero_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 192, 0, 0, 133, 50);
            this.zero_button.Name = "zero_button";
            this.zero_button.RoundedCornerRadius = 5;
            this.zero_button.TabIndex = 7;
            this.zero_button.Text = "Zero";
            this.zero_button.Click += new Resco.UIElements.UIMouseEventHandler(this.zero_button_Click);
            // 
            // set_100_button
            // 
            this.set_100_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.set_100_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.set_100_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.set_100_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 192, 7, 0, 133, 50);
            this.set_100_button.Name = "set_100_button";
            this.set_100_button.RoundedCornerRadius = 5;
            this.set_100_button.TabIndex = 8;
            this.set_100_button.Text = "Set 100%";
            this.set_100_button.Click += new Resco.UIElements.UIMouseEventHandler(this.set_100_button_Click);
            // 
            // integrate_button
            // 
            this.integrate_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.integrate_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.integrate_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integrate_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 248, 0, 0, 133, 50);
            this.integrate_button.Name = "integrate_button";
            this.integrate_button.RoundedCornerRadius = 5;
            this.integrate_button.TabIndex = 9;
            this.integrate_button.Text = "Integrate";
            this.integrate_button.Click += new Resco.UIElements.UIMouseEventHandler(this.integrate_button_Click);
            // 
            // min_max_button
            // 
            this.min_max_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.min_max_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.min_max_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.min_max_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 248, 7, 0, 133, 50);
            this.min_max_button.Name = "min_max_button";
            this.min_max_button.RoundedCornerRadius = 5;
            this.min_max_button.TabIndex = 10;
            this.min_max_button.Text = "Min/Max";
            this.min_max_button.Click += new Resco.UIElements.UIMouseEventHandler(this.min_max_button_Click);
            // 
            // record_once_button
            // 
            this.record_once_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.record_once_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.record_once_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.record_once_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 304, 0, 0, 133, 36);
            this.record_once_button.Name = "record_once_button";
            this.record_once_button.RoundedCornerRadius = 5;
            this.record_once_button.TabIndex = 11;
            this.record_once_button.Text = "Record Once";
            this.record_once_button.Click += new Resco.UIElements.UIMouseEventHandler(this.record_once_button_Click);
            // 
            // record_button
            // 
            this.record_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.record_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.record_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.record_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 304, 7, 0, 133, 36);
            this.record_button.Name = "record_button";
            this.record_button.RoundedCornerRadius = 5;
            this.record_button.TabIndex = 12;
            this.record_button.Text = "Record";
            this.record_button.Click += new Resco.UIElements.UIMouseEventHandler(this.record_button_Click);
            // 
            // flash_button
            // 
            this.flash_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.flash_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.flash_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flash_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 346, 0, 0, 87, 30);
            this.flash_button.Name = "flash_button";
            this.flash_button.RoundedCornerRadius = 5;
            this.flash_button.TabIndex = 13;
            this.flash_button.Text = "Flash";
            this.flash_button.Click += new Resco.UIElements.UIMouseEventHandler(this.flash_button_Click);
            // 
            // chart_button
            // 
            this.chart_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.chart_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.chart_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chart_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 98, 346, 0, 0, 87, 30);
            this.chart_button.Name = "chart_button";
            this.chart_button.RoundedCornerRadius = 5;
            this.chart_button.TabIndex = 14;
            this.chart_button.Text = "Chart";
            this.chart_button.Click += new Resco.UIElements.UIMouseEventHandler(this.chart_button_Click);
            // 
            // info_button
            // 
            this.info_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.info_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.info_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.info_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 346, 7, 0, 87, 30);
            this.info_button.Name = "info_button";
            this.info_button.RoundedCornerRadius = 5;
            this.info_button.TabIndex = 15;
            this.info_button.Text = "Info";
            this.info_button.Click += new Resco.UIElements.UIMouseEventHandler(this.info_button_Click);
            // 
            // rtg_timer
            // 
            this.rtg_timer.Tick += new System.EventHandler(this.rtg_timer_Tick);
            // 
            // home
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 382);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Name = "home";
            this.Text = "OneApp";
            this.Load += new System.EventHandler(this.home_Load);
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}
