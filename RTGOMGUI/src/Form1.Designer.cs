namespace RTGOMGUI
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, 1.2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(2D, 1.25D);
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.fullscalebutton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderRTGOMsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.reScanRTGOMsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveRTGOMConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceFriendlyNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setNoiseReductionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.medToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDeviceConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ODButton = new System.Windows.Forms.RadioButton();
            this.PercTButton = new System.Windows.Forms.RadioButton();
            this.CurrentButton = new System.Windows.Forms.RadioButton();
            this.IrradianceButton = new System.Windows.Forms.RadioButton();
            this.VoltageButton = new System.Windows.Forms.RadioButton();
            this.TempButton = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.HundPercButton = new System.Windows.Forms.RadioButton();
            this.FarhButton1 = new System.Windows.Forms.RadioButton();
            this.CelsiusButton2 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.YAxisMaxTextBox = new System.Windows.Forms.TextBox();
            this.YAxisMinTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ManualYAxisButton = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.MetalTypeCB = new System.Windows.Forms.ComboBox();
            this.MetalTypeLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.TriggerTypeCB = new System.Windows.Forms.ComboBox();
            this.ErrorTextBox = new System.Windows.Forms.TextBox();
            this.WarningTextBox = new System.Windows.Forms.TextBox();
            this.TargetTextBox = new System.Windows.Forms.TextBox();
            this.EnableLevelFeedbackButton = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AutoFilenameCheckBox = new System.Windows.Forms.CheckBox();
            this.RecordButton = new System.Windows.Forms.Button();
            this.RecordIntervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.fileNamePrefixBox = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.factorSensitivityLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.IrrIntegrateCheckbox = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.CalUnitsComboBox = new System.Windows.Forms.ComboBox();
            this.factorDescLabel = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.calFactorUpDown = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.deviceUpDown = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.ILTlogoImage = new System.Windows.Forms.PictureBox();
            this.LightDetectionSetupGB = new System.Windows.Forms.GroupBox();
            this.FriendlyNameDGView = new System.Windows.Forms.DataGridView();
            this.ChannelNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FriendlyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataViewCloseButton = new System.Windows.Forms.Button();
            this.FriendlyNamePanel = new System.Windows.Forms.Panel();
            this.LandMlogoImage = new System.Windows.Forms.PictureBox();
            this.DefaultMessagePanel = new System.Windows.Forms.Panel();
            this.DefaultMessageLabel = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RecordIntervalUpDown)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calFactorUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ILTlogoImage)).BeginInit();
            this.LightDetectionSetupGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FriendlyNameDGView)).BeginInit();
            this.FriendlyNamePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LandMlogoImage)).BeginInit();
            this.DefaultMessagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fullscalebutton
            // 
            resources.ApplyResources(this.fullscalebutton, "fullscalebutton");
            this.fullscalebutton.Name = "fullscalebutton";
            this.fullscalebutton.UseVisualStyleBackColor = true;
            this.fullscalebutton.Click += new System.EventHandler(this.button1_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Name = "label4";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem,
            this.orderRTGOMsToolStripMenuItem2,
            this.reScanRTGOMsToolStripMenuItem,
            this.saveRTGOMConfigurationToolStripMenuItem,
            this.deviceFriendlyNamesToolStripMenuItem,
            this.setNoiseReductionToolStripMenuItem,
            this.saveDeviceConfigurationToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // orderRTGOMsToolStripMenuItem2
            // 
            this.orderRTGOMsToolStripMenuItem2.Name = "orderRTGOMsToolStripMenuItem2";
            resources.ApplyResources(this.orderRTGOMsToolStripMenuItem2, "orderRTGOMsToolStripMenuItem2");
            this.orderRTGOMsToolStripMenuItem2.Click += new System.EventHandler(this.orderRTGOMsToolStripMenuItem2_Click);
            // 
            // reScanRTGOMsToolStripMenuItem
            // 
            this.reScanRTGOMsToolStripMenuItem.Name = "reScanRTGOMsToolStripMenuItem";
            resources.ApplyResources(this.reScanRTGOMsToolStripMenuItem, "reScanRTGOMsToolStripMenuItem");
            this.reScanRTGOMsToolStripMenuItem.Click += new System.EventHandler(this.reScanRTGOMsToolStripMenuItem_Click);
            // 
            // saveRTGOMConfigurationToolStripMenuItem
            // 
            this.saveRTGOMConfigurationToolStripMenuItem.Name = "saveRTGOMConfigurationToolStripMenuItem";
            resources.ApplyResources(this.saveRTGOMConfigurationToolStripMenuItem, "saveRTGOMConfigurationToolStripMenuItem");
            this.saveRTGOMConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveRTGOMConfigurationToolStripMenuItem_Click);
            // 
            // deviceFriendlyNamesToolStripMenuItem
            // 
            this.deviceFriendlyNamesToolStripMenuItem.Name = "deviceFriendlyNamesToolStripMenuItem";
            resources.ApplyResources(this.deviceFriendlyNamesToolStripMenuItem, "deviceFriendlyNamesToolStripMenuItem");
            this.deviceFriendlyNamesToolStripMenuItem.Click += new System.EventHandler(this.deviceFriendlyNamesToolStripMenuItem_Click);
            // 
            // setNoiseReductionToolStripMenuItem
            // 
            this.setNoiseReductionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoToolStripMenuItem,
            this.lowToolStripMenuItem,
            this.medToolStripMenuItem,
            this.highToolStripMenuItem});
            this.setNoiseReductionToolStripMenuItem.Name = "setNoiseReductionToolStripMenuItem";
            resources.ApplyResources(this.setNoiseReductionToolStripMenuItem, "setNoiseReductionToolStripMenuItem");
            // 
            // autoToolStripMenuItem
            // 
            this.autoToolStripMenuItem.Checked = true;
            this.autoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoToolStripMenuItem.Name = "autoToolStripMenuItem";
            resources.ApplyResources(this.autoToolStripMenuItem, "autoToolStripMenuItem");
            this.autoToolStripMenuItem.Click += new System.EventHandler(this.autoToolStripMenuItem_Click);
            // 
            // lowToolStripMenuItem
            // 
            this.lowToolStripMenuItem.CheckOnClick = true;
            this.lowToolStripMenuItem.Name = "lowToolStripMenuItem";
            resources.ApplyResources(this.lowToolStripMenuItem, "lowToolStripMenuItem");
            this.lowToolStripMenuItem.Click += new System.EventHandler(this.lowToolStripMenuItem_Click);
            // 
            // medToolStripMenuItem
            // 
            this.medToolStripMenuItem.CheckOnClick = true;
            this.medToolStripMenuItem.Name = "medToolStripMenuItem";
            resources.ApplyResources(this.medToolStripMenuItem, "medToolStripMenuItem");
            this.medToolStripMenuItem.Click += new System.EventHandler(this.medToolStripMenuItem_Click);
            // 
            // highToolStripMenuItem
            // 
            this.highToolStripMenuItem.CheckOnClick = true;
            this.highToolStripMenuItem.Name = "highToolStripMenuItem";
            resources.ApplyResources(this.highToolStripMenuItem, "highToolStripMenuItem");
            this.highToolStripMenuItem.Click += new System.EventHandler(this.highToolStripMenuItem_Click);
            // 
            // saveDeviceConfigurationToolStripMenuItem
            // 
            this.saveDeviceConfigurationToolStripMenuItem.Name = "saveDeviceConfigurationToolStripMenuItem";
            resources.ApplyResources(this.saveDeviceConfigurationToolStripMenuItem, "saveDeviceConfigurationToolStripMenuItem");
            this.saveDeviceConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveDeviceConfigurationToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // chart1
            // 
            resources.ApplyResources(this.chart1, "chart1");
            chartArea1.AxisX.Interval = 1D;
            chartArea1.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30 | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            chartArea1.AxisX.LabelStyle.Format = "#";
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisY.Title = "Current (Amps)";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Name = "chart1";
            this.chart1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            series1.ChartArea = "ChartArea1";
            series1.Color = System.Drawing.Color.ForestGreen;
            series1.IsXValueIndexed = true;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            dataPoint1.IsValueShownAsLabel = false;
            dataPoint2.IsValueShownAsLabel = false;
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.SmartLabelStyle.AllowOutsidePlotArea = System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle.Yes;
            series1.SmartLabelStyle.MovingDirection = System.Windows.Forms.DataVisualization.Charting.LabelAlignmentStyles.Bottom | System.Windows.Forms.DataVisualization.Charting.LabelAlignmentStyles.TopRight | System.Windows.Forms.DataVisualization.Charting.LabelAlignmentStyles.BottomLeft | System.Windows.Forms.DataVisualization.Charting.LabelAlignmentStyles.BottomRight;
            this.chart1.Series.Add(series1);
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.Name = "Title1";
            title1.Text = "Current";
            this.chart1.Titles.Add(title1);
            // 
            // ODButton
            // 
            resources.ApplyResources(this.ODButton, "ODButton");
            this.ODButton.Name = "ODButton";
            this.ODButton.TabStop = true;
            this.ODButton.UseVisualStyleBackColor = true;
            this.ODButton.Click += new System.EventHandler(this.ODButton_Click);
            // 
            // PercTButton
            // 
            resources.ApplyResources(this.PercTButton, "PercTButton");
            this.PercTButton.Name = "PercTButton";
            this.PercTButton.TabStop = true;
            this.PercTButton.UseVisualStyleBackColor = true;
            this.PercTButton.Click += new System.EventHandler(this.PercTButton_Click);
            // 
            // CurrentButton
            // 
            resources.ApplyResources(this.CurrentButton, "CurrentButton");
            this.CurrentButton.Name = "CurrentButton";
            this.CurrentButton.TabStop = true;
            this.CurrentButton.UseVisualStyleBackColor = true;
            this.CurrentButton.Click += new System.EventHandler(this.CurrentButton_Click);
            // 
            // IrradianceButton
            // 
            resources.ApplyResources(this.IrradianceButton, "IrradianceButton");
            this.IrradianceButton.Name = "IrradianceButton";
            this.IrradianceButton.TabStop = true;
            this.IrradianceButton.UseVisualStyleBackColor = true;
            this.IrradianceButton.Click += new System.EventHandler(this.IrradianceButton_Click);
            // 
            // VoltageButton
            // 
            resources.ApplyResources(this.VoltageButton, "VoltageButton");
            this.VoltageButton.Name = "VoltageButton";
            this.VoltageButton.TabStop = true;
            this.VoltageButton.UseVisualStyleBackColor = true;
            this.VoltageButton.Click += new System.EventHandler(this.VoltageButton_Click);
            // 
            // TempButton
            // 
            resources.ApplyResources(this.TempButton, "TempButton");
            this.TempButton.Name = "TempButton";
            this.TempButton.TabStop = true;
            this.TempButton.UseVisualStyleBackColor = true;
            this.TempButton.Click += new System.EventHandler(this.TempButton_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.HundPercButton);
            this.panel2.Controls.Add(this.TempButton);
            this.panel2.Controls.Add(this.VoltageButton);
            this.panel2.Controls.Add(this.IrradianceButton);
            this.panel2.Controls.Add(this.CurrentButton);
            this.panel2.Controls.Add(this.PercTButton);
            this.panel2.Controls.Add(this.ODButton);
            this.panel2.Name = "panel2";
            // 
            // HundPercButton
            // 
            resources.ApplyResources(this.HundPercButton, "HundPercButton");
            this.HundPercButton.Name = "HundPercButton";
            this.HundPercButton.TabStop = true;
            this.HundPercButton.UseVisualStyleBackColor = true;
            this.HundPercButton.Click += new System.EventHandler(this.HundPercButton_Click);
            // 
            // FarhButton1
            // 
            resources.ApplyResources(this.FarhButton1, "FarhButton1");
            this.FarhButton1.Name = "FarhButton1";
            this.FarhButton1.TabStop = true;
            this.FarhButton1.UseVisualStyleBackColor = true;
            this.FarhButton1.Click += new System.EventHandler(this.FarhButton1_Click);
            // 
            // CelsiusButton2
            // 
            resources.ApplyResources(this.CelsiusButton2, "CelsiusButton2");
            this.CelsiusButton2.Name = "CelsiusButton2";
            this.CelsiusButton2.TabStop = true;
            this.CelsiusButton2.UseVisualStyleBackColor = true;
            this.CelsiusButton2.Click += new System.EventHandler(this.CelsiusButton2_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.FarhButton1);
            this.panel1.Controls.Add(this.CelsiusButton2);
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.YAxisMaxTextBox);
            this.panel4.Controls.Add(this.YAxisMinTextBox);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.ManualYAxisButton);
            this.panel4.Name = "panel4";
            // 
            // YAxisMaxTextBox
            // 
            resources.ApplyResources(this.YAxisMaxTextBox, "YAxisMaxTextBox");
            this.YAxisMaxTextBox.Name = "YAxisMaxTextBox";
            // 
            // YAxisMinTextBox
            // 
            resources.ApplyResources(this.YAxisMinTextBox, "YAxisMinTextBox");
            this.YAxisMinTextBox.Name = "YAxisMinTextBox";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ManualYAxisButton
            // 
            resources.ApplyResources(this.ManualYAxisButton, "ManualYAxisButton");
            this.ManualYAxisButton.Name = "ManualYAxisButton";
            this.ManualYAxisButton.TabStop = true;
            this.ManualYAxisButton.UseVisualStyleBackColor = true;
            this.ManualYAxisButton.Click += new System.EventHandler(this.ManualYAxisButton_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.MetalTypeCB);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.MetalTypeLabel);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // MetalTypeCB
            // 
            this.MetalTypeCB.FormattingEnabled = true;
            this.MetalTypeCB.Items.AddRange(new object[] {
            resources.GetString("MetalTypeCB.Items"),
            resources.GetString("MetalTypeCB.Items1"),
            resources.GetString("MetalTypeCB.Items2"),
            resources.GetString("MetalTypeCB.Items3")});
            resources.ApplyResources(this.MetalTypeCB, "MetalTypeCB");
            this.MetalTypeCB.Name = "MetalTypeCB";
            // 
            // MetalTypeLabel
            // 
            resources.ApplyResources(this.MetalTypeLabel, "MetalTypeLabel");
            this.MetalTypeLabel.BackColor = System.Drawing.SystemColors.Control;
            this.MetalTypeLabel.Name = "MetalTypeLabel";
            this.MetalTypeLabel.Click += new System.EventHandler(this.label4_Click);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.TriggerTypeCB);
            this.panel3.Controls.Add(this.ErrorTextBox);
            this.panel3.Controls.Add(this.WarningTextBox);
            this.panel3.Controls.Add(this.TargetTextBox);
            this.panel3.Controls.Add(this.EnableLevelFeedbackButton);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Name = "panel3";
            // 
            // TriggerTypeCB
            // 
            this.TriggerTypeCB.FormattingEnabled = true;
            this.TriggerTypeCB.Items.AddRange(new object[] {
            resources.GetString("TriggerTypeCB.Items"),
            resources.GetString("TriggerTypeCB.Items1"),
            resources.GetString("TriggerTypeCB.Items2")});
            resources.ApplyResources(this.TriggerTypeCB, "TriggerTypeCB");
            this.TriggerTypeCB.Name = "TriggerTypeCB";
            // 
            // ErrorTextBox
            // 
            resources.ApplyResources(this.ErrorTextBox, "ErrorTextBox");
            this.ErrorTextBox.Name = "ErrorTextBox";
            // 
            // WarningTextBox
            // 
            resources.ApplyResources(this.WarningTextBox, "WarningTextBox");
            this.WarningTextBox.Name = "WarningTextBox";
            // 
            // TargetTextBox
            // 
            this.TargetTextBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.TargetTextBox, "TargetTextBox");
            this.TargetTextBox.Name = "TargetTextBox";
            // 
            // EnableLevelFeedbackButton
            // 
            resources.ApplyResources(this.EnableLevelFeedbackButton, "EnableLevelFeedbackButton");
            this.EnableLevelFeedbackButton.Name = "EnableLevelFeedbackButton";
            this.EnableLevelFeedbackButton.TabStop = true;
            this.EnableLevelFeedbackButton.UseVisualStyleBackColor = true;
            this.EnableLevelFeedbackButton.Click += new System.EventHandler(this.EnableLevelFeedbackButton_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label6.Click += new System.EventHandler(this.label6_Click_1);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.panel2);
            this.groupBox3.Controls.Add(this.fullscalebutton);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.AutoFilenameCheckBox);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // AutoFilenameCheckBox
            // 
            resources.ApplyResources(this.AutoFilenameCheckBox, "AutoFilenameCheckBox");
            this.AutoFilenameCheckBox.Name = "AutoFilenameCheckBox";
            this.AutoFilenameCheckBox.UseVisualStyleBackColor = true;
            // 
            // RecordButton
            // 
            resources.ApplyResources(this.RecordButton, "RecordButton");
            this.RecordButton.Name = "RecordButton";
            this.RecordButton.UseVisualStyleBackColor = true;
            this.RecordButton.Click += new System.EventHandler(this.RecordButton_Click);
            // 
            // RecordIntervalUpDown
            // 
            resources.ApplyResources(this.RecordIntervalUpDown, "RecordIntervalUpDown");
            this.RecordIntervalUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.RecordIntervalUpDown.Name = "RecordIntervalUpDown";
            this.RecordIntervalUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // fileNamePrefixBox
            // 
            resources.ApplyResources(this.fileNamePrefixBox, "fileNamePrefixBox");
            this.fileNamePrefixBox.Name = "fileNamePrefixBox";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.factorSensitivityLabel);
            this.panel5.Controls.Add(this.label9);
            this.panel5.Controls.Add(this.IrrIntegrateCheckbox);
            this.panel5.Controls.Add(this.label16);
            this.panel5.Controls.Add(this.CalUnitsComboBox);
            this.panel5.Controls.Add(this.factorDescLabel);
            this.panel5.Controls.Add(this.label15);
            this.panel5.Controls.Add(this.calFactorUpDown);
            this.panel5.Controls.Add(this.label14);
            this.panel5.Controls.Add(this.deviceUpDown);
            this.panel5.Controls.Add(this.label13);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Name = "panel5";
            // 
            // factorSensitivityLabel
            // 
            resources.ApplyResources(this.factorSensitivityLabel, "factorSensitivityLabel");
            this.factorSensitivityLabel.Name = "factorSensitivityLabel";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // IrrIntegrateCheckbox
            // 
            resources.ApplyResources(this.IrrIntegrateCheckbox, "IrrIntegrateCheckbox");
            this.IrrIntegrateCheckbox.Name = "IrrIntegrateCheckbox";
            this.IrrIntegrateCheckbox.UseVisualStyleBackColor = true;
            this.IrrIntegrateCheckbox.Click += new System.EventHandler(this.IrrIntegrateCheckbox_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // CalUnitsComboBox
            // 
            this.CalUnitsComboBox.FormattingEnabled = true;
            this.CalUnitsComboBox.Items.AddRange(new object[] {
            resources.GetString("CalUnitsComboBox.Items"),
            resources.GetString("CalUnitsComboBox.Items1"),
            resources.GetString("CalUnitsComboBox.Items2"),
            resources.GetString("CalUnitsComboBox.Items3"),
            resources.GetString("CalUnitsComboBox.Items4"),
            resources.GetString("CalUnitsComboBox.Items5"),
            resources.GetString("CalUnitsComboBox.Items6"),
            resources.GetString("CalUnitsComboBox.Items7"),
            resources.GetString("CalUnitsComboBox.Items8"),
            resources.GetString("CalUnitsComboBox.Items9"),
            resources.GetString("CalUnitsComboBox.Items10"),
            resources.GetString("CalUnitsComboBox.Items11"),
            resources.GetString("CalUnitsComboBox.Items12"),
            resources.GetString("CalUnitsComboBox.Items13"),
            resources.GetString("CalUnitsComboBox.Items14"),
            resources.GetString("CalUnitsComboBox.Items15")});
            resources.ApplyResources(this.CalUnitsComboBox, "CalUnitsComboBox");
            this.CalUnitsComboBox.Name = "CalUnitsComboBox";
            this.CalUnitsComboBox.SelectedIndexChanged += new System.EventHandler(this.CalUnitsComboBox_SelectedIndexChanged);
            // 
            // factorDescLabel
            // 
            resources.ApplyResources(this.factorDescLabel, "factorDescLabel");
            this.factorDescLabel.Name = "factorDescLabel";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // calFactorUpDown
            // 
            resources.ApplyResources(this.calFactorUpDown, "calFactorUpDown");
            this.calFactorUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.calFactorUpDown.Name = "calFactorUpDown";
            this.calFactorUpDown.ValueChanged += new System.EventHandler(this.calFactorUpDown_ValueChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // deviceUpDown
            // 
            resources.ApplyResources(this.deviceUpDown, "deviceUpDown");
            this.deviceUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.deviceUpDown.Name = "deviceUpDown";
            this.deviceUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.deviceUpDown.ValueChanged += new System.EventHandler(this.deviceUpDown_ValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.label12.Click += new System.EventHandler(this.label12_Click);
            // 
            // ILTlogoImage
            // 
            resources.ApplyResources(this.ILTlogoImage, "ILTlogoImage");
            this.ILTlogoImage.Name = "ILTlogoImage";
            this.ILTlogoImage.TabStop = false;
            // 
            // LightDetectionSetupGB
            // 
            resources.ApplyResources(this.LightDetectionSetupGB, "LightDetectionSetupGB");
            this.LightDetectionSetupGB.Controls.Add(this.panel5);
            this.LightDetectionSetupGB.Name = "LightDetectionSetupGB";
            this.LightDetectionSetupGB.TabStop = false;
            // 
            // FriendlyNameDGView
            // 
            this.FriendlyNameDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FriendlyNameDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ChannelNo,
            this.FriendlyName});
            resources.ApplyResources(this.FriendlyNameDGView, "FriendlyNameDGView");
            this.FriendlyNameDGView.Name = "FriendlyNameDGView";
            // 
            // ChannelNo
            // 
            resources.ApplyResources(this.ChannelNo, "ChannelNo");
            this.ChannelNo.Name = "ChannelNo";
            this.ChannelNo.ReadOnly = true;
            // 
            // FriendlyName
            // 
            resources.ApplyResources(this.FriendlyName, "FriendlyName");
            this.FriendlyName.MaxInputLength = 30;
            this.FriendlyName.Name = "FriendlyName";
            // 
            // DataViewCloseButton
            // 
            resources.ApplyResources(this.DataViewCloseButton, "DataViewCloseButton");
            this.DataViewCloseButton.Name = "DataViewCloseButton";
            this.DataViewCloseButton.UseVisualStyleBackColor = true;
            this.DataViewCloseButton.Click += new System.EventHandler(this.DataViewCloseButton_Click);
            // 
            // FriendlyNamePanel
            // 
            this.FriendlyNamePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FriendlyNamePanel.Controls.Add(this.DataViewCloseButton);
            this.FriendlyNamePanel.Controls.Add(this.FriendlyNameDGView);
            resources.ApplyResources(this.FriendlyNamePanel, "FriendlyNamePanel");
            this.FriendlyNamePanel.Name = "FriendlyNamePanel";
            // 
            // LandMlogoImage
            // 
            resources.ApplyResources(this.LandMlogoImage, "LandMlogoImage");
            this.LandMlogoImage.Name = "LandMlogoImage";
            this.LandMlogoImage.TabStop = false;
            // 
            // DefaultMessagePanel
            // 
            this.DefaultMessagePanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.DefaultMessagePanel.Controls.Add(this.DefaultMessageLabel);
            resources.ApplyResources(this.DefaultMessagePanel, "DefaultMessagePanel");
            this.DefaultMessagePanel.Name = "DefaultMessagePanel";
            // 
            // DefaultMessageLabel
            // 
            resources.ApplyResources(this.DefaultMessageLabel, "DefaultMessageLabel");
            this.DefaultMessageLabel.Name = "DefaultMessageLabel";
            // 
            // Form1
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.DefaultMessagePanel);
            this.Controls.Add(this.FriendlyNamePanel);
            this.Controls.Add(this.LightDetectionSetupGB);
            this.Controls.Add(this.LandMlogoImage);
            this.Controls.Add(this.ILTlogoImage);
            this.Controls.Add(this.fileNamePrefixBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.RecordIntervalUpDown);
            this.Controls.Add(this.RecordButton);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RecordIntervalUpDown)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calFactorUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ILTlogoImage)).EndInit();
            this.LightDetectionSetupGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FriendlyNameDGView)).EndInit();
            this.FriendlyNamePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LandMlogoImage)).EndInit();
            this.DefaultMessagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.RadioButton ODButton;
        private System.Windows.Forms.RadioButton PercTButton;
        private System.Windows.Forms.RadioButton CurrentButton;
        private System.Windows.Forms.RadioButton IrradianceButton;
        private System.Windows.Forms.RadioButton VoltageButton;
        private System.Windows.Forms.RadioButton TempButton;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton FarhButton1;
        private System.Windows.Forms.RadioButton CelsiusButton2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button fullscalebutton;
        private System.Windows.Forms.RadioButton HundPercButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox YAxisMaxTextBox;
        private System.Windows.Forms.TextBox YAxisMinTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton ManualYAxisButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox ErrorTextBox;
        private System.Windows.Forms.TextBox WarningTextBox;
        private System.Windows.Forms.TextBox TargetTextBox;
        private System.Windows.Forms.RadioButton EnableLevelFeedbackButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button RecordButton;
        private System.Windows.Forms.NumericUpDown RecordIntervalUpDown;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox fileNamePrefixBox;
        private System.Windows.Forms.ToolStripMenuItem orderRTGOMsToolStripMenuItem2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripMenuItem reScanRTGOMsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveRTGOMConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setNoiseReductionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem medToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoToolStripMenuItem;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label factorDescLabel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown calFactorUpDown;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown deviceUpDown;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox ILTlogoImage;
        private System.Windows.Forms.GroupBox LightDetectionSetupGB;
        private System.Windows.Forms.CheckBox IrrIntegrateCheckbox;
        private System.Windows.Forms.CheckBox AutoFilenameCheckBox;
        private System.Windows.Forms.DataGridView FriendlyNameDGView;
        private System.Windows.Forms.ToolStripMenuItem deviceFriendlyNamesToolStripMenuItem;
        private System.Windows.Forms.Button DataViewCloseButton;
        private System.Windows.Forms.Panel FriendlyNamePanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChannelNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn FriendlyName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox CalUnitsComboBox;
        private System.Windows.Forms.PictureBox LandMlogoImage;
        private System.Windows.Forms.Label factorSensitivityLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel DefaultMessagePanel;
        private System.Windows.Forms.Label DefaultMessageLabel;
        private System.Windows.Forms.ComboBox MetalTypeCB;
        private System.Windows.Forms.Label MetalTypeLabel;
        private System.Windows.Forms.ToolStripMenuItem saveDeviceConfigurationToolStripMenuItem;
        private System.Windows.Forms.ComboBox TriggerTypeCB;
        private System.Windows.Forms.Label label17;
    }
}
