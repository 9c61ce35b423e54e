namespace OneApp
{
    partial class InfoForm
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private Resco.UIElements.UIButton back_button;
        private Resco.UIElements.UITextBox info_main_TB;
        private Resco.UIElements.UIButton info_save_button;
        private Resco.UIElements.UIButton refresh_button;
        private System.Windows.Forms.Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.back_button = new Resco.UIElements.UIButton();
            this.info_main_TB = new Resco.UIElements.UITextBox();
            this.info_save_button = new Resco.UIElements.UIButton();
            this.refresh_button = new Resco.UIElements.UIButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.uiElementPanelControl1.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.BackColor = System.Drawing.SystemColors.Control;
            this.uiElementPanelControl1.Children.Add(this.back_button);
            this.uiElementPanelControl1.Children.Add(this.info_main_TB);
            this.uiElementPanelControl1.Children.Add(this.info_save_button);
            this.uiElementPanelControl1.Children.Add(this.refresh_button);
            this.uiElementPanelControl1.Location = new System.Drawing.Point(1, 0);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(282, 580);
            // 
            // back_button
            // 
            this.back_button.BackColor = System.Drawing.Color.White;
            this.back_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.back_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.back_button.ForeColor = System.Drawing.Color.Blue;
            this.back_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 282, 44);
            this.back_button.Name = "back_button";
            this.back_button.TabIndex = 1;
            this.back_button.Text = "Close";
            this.back_button.Click += new Resco.UIElements.UIMouseEventHandler(this.info_back_button_Click);
            // 
            // info_main_TB
            // 
            this.info_main_TB.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 89, 0, 0, 282, 416);
            this.info_main_TB.Multiline = true;
            this.info_main_TB.Name = "info_main_TB";
            this.info_main_TB.ReadOnly = true;
            this.info_main_TB.TabIndex = 2;
            this.info_main_TB.Text = "Collecting...";
            this.info_main_TB.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // info_save_button
            // 
            this.info_save_button.BackColor = System.Drawing.Color.White;
            this.info_save_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.info_save_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.info_save_button.ForeColor = System.Drawing.Color.Blue;
            this.info_save_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 5, 513, 0, 0, 270, 40);
            this.info_save_button.Name = "info_save_button";
            this.info_save_button.RoundedCornerRadius = 5;
            this.info_save_button.TabIndex = 15;
            this.info_save_button.Text = "Save Info to File";
            this.info_save_button.Click += new Resco.UIElements.UIMouseEventHandler(this.info_save_button_Click);
            // 
            // refresh_button
            // 
            this.refresh_button.BackColor = System.Drawing.Color.White;
            this.refresh_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.refresh_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.refresh_button.ForeColor = System.Drawing.Color.Blue;
            this.refresh_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 44, 0, 0, 282, 44);
            this.refresh_button.Name = "refresh_button";
            this.refresh_button.TabIndex = 1;
            this.refresh_button.Text = "Refresh";
            this.refresh_button.Click += new Resco.UIElements.UIMouseEventHandler(this.refresh_button_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // InfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 561);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Name = "info";
            this.Text = "Info";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InfoForm_FormClosing);
            this.Shown += new System.EventHandler(this.info_Shown);
            this.VisibleChanged += new System.EventHandler(this.info_VisibleChanged);
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}
