namespace LightMonitor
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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			// Both range lists hold these items in this order (index 0 auto, then range x sensitivity).
			object[] range_selection_items = new object[] {
			"Auto",
			"1mA Low Sensitivity",
			"1mA Medium Sensitivity",
			"1mA High Sensitivity",
			"3uA Low Sensitivity",
			"3uA Medium Sensitivity",
			"3uA High Sensitivity",
			"300nA Low Sensitivity",
			"300nA Medium Sensitivity",
			"300nA High Sensitivity",
			"100pA Low Sensitivity",
			"100pA Medium Sensitivity",
			"100pA High Sensitivity"};
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eraseDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectedDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkedDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.allDevicesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.clearAmbientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectedDeviceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.checkedDevicesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.allDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFlashSetupAndRangeSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FlashHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeviceTreeView = new System.Windows.Forms.TreeView();
			this.DeviceTreeCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.DeviceTreeTSMSetFriendlyName = new System.Windows.Forms.ToolStripMenuItem();
			this.DeviceTreeTSMClearFriendlyName = new System.Windows.Forms.ToolStripMenuItem();
			this.FriendlyNameGB = new System.Windows.Forms.GroupBox();
			this.FriendlyNameTB = new System.Windows.Forms.TextBox();
			this.FriendlyNameStoreButton = new System.Windows.Forms.Button();
			this.FriendlyNameCancelButton = new System.Windows.Forms.Button();
			this.MainGB = new System.Windows.Forms.GroupBox();
			this.MainDataDisplayLabel = new System.Windows.Forms.Label();
			this.MainDataDisplayTB = new System.Windows.Forms.TextBox();
			this.MainDataDisplayButton = new System.Windows.Forms.Button();
			this.MainMoreSigFigButton = new System.Windows.Forms.Button();
			this.MainLessSigFigButton = new System.Windows.Forms.Button();
			this.MainZeroButton = new System.Windows.Forms.Button();
			this.MainZeroAllButton = new System.Windows.Forms.Button();
			this.MainFactorLabel = new System.Windows.Forms.Label();
			this.MainFactorSelectUD = new System.Windows.Forms.NumericUpDown();
			this.MainFactorIDLabel = new System.Windows.Forms.Label();
			this.MainFactorSensitivityLabel = new System.Windows.Forms.Label();
			this.SelectedDeviceRangeLabel = new System.Windows.Forms.Label();
			this.SelectedDeviceRangeSelectionCB = new System.Windows.Forms.ComboBox();
			this.CheckedDevicesRangeLabel = new System.Windows.Forms.Label();
			this.CheckedDevicesRangeSelectionCB = new System.Windows.Forms.ComboBox();
			this.selected_device_5V_bias_CB = new System.Windows.Forms.CheckBox();
			this.checked_devices_5V_bias_CB = new System.Windows.Forms.CheckBox();
			this.MainTabControl = new System.Windows.Forms.TabControl();
			this.FlashSetupTab = new System.Windows.Forms.TabPage();
			this.FlashTriggerGB = new System.Windows.Forms.GroupBox();
			this.FlashTriggerManualButton = new System.Windows.Forms.RadioButton();
			this.FlashTriggerInButton = new System.Windows.Forms.RadioButton();
			this.FlashTriggerInPrelayCB = new System.Windows.Forms.ComboBox();
			this.FlashTriggerInPrelayUD = new System.Windows.Forms.NumericUpDown();
			this.FlashTriggerOutButton = new System.Windows.Forms.RadioButton();
			this.FlashTriggerOutDelayCB = new System.Windows.Forms.ComboBox();
			this.FlashTriggerOutDelayUD = new System.Windows.Forms.NumericUpDown();
			this.FlashTriggerLightLevelButton = new System.Windows.Forms.RadioButton();
			this.FlashTriggerLightLevelTB = new System.Windows.Forms.TextBox();
			this.FlashTriggerLightLevelPrelayUD = new System.Windows.Forms.NumericUpDown();
			this.FlashTriggerDelayLabel = new System.Windows.Forms.Label();
			this.FlashTriggerTimeoutLabel = new System.Windows.Forms.Label();
			this.FlashTriggerTimeoutUD = new System.Windows.Forms.NumericUpDown();
			this.FlashIntegrationGB = new System.Windows.Forms.GroupBox();
			this.FlashIntegrationTimeUD = new System.Windows.Forms.NumericUpDown();
			this.FlashIntegrationTimeMSButton = new System.Windows.Forms.RadioButton();
			this.FlashIntegrationTimeSecButton = new System.Windows.Forms.RadioButton();
			this.FlashSaveOnlyAboveMinCB = new System.Windows.Forms.CheckBox();
			this.FlashSetupAutoSetButton = new System.Windows.Forms.Button();
			this.FlashCaptureTab = new System.Windows.Forms.TabPage();
			this.FlashCaptureButton = new System.Windows.Forms.Button();
			this.FlashCaptureAllButton = new System.Windows.Forms.Button();
			this.FlashCaptureRepeatedButton = new System.Windows.Forms.Button();
			this.FlashCaptureAllRepeatedButton = new System.Windows.Forms.Button();
			this.FlashResultsDGV = new System.Windows.Forms.DataGridView();
			this.FlashCaptureErrorLabel = new System.Windows.Forms.Label();
			this.FlashCaptureSaveToFileButton = new System.Windows.Forms.Button();
			this.FlashCaptureAutoFilenameCB = new System.Windows.Forms.CheckBox();
			this.FlashProfileTab = new System.Windows.Forms.TabPage();
			this.CapturePlusProfileSelectedButton = new System.Windows.Forms.Button();
			this.CapturePlusProfileCheckedButton = new System.Windows.Forms.Button();
			this.FlashProfileChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.FlashProfileDGV = new System.Windows.Forms.DataGridView();
			this.FlashProfileErrorLabel = new System.Windows.Forms.Label();
			this.FlashProfileInfoLabel = new System.Windows.Forms.Label();
			this.FlashProfileSaveToFileButton = new System.Windows.Forms.Button();
			this.FlashProfileAutoFilenameCB = new System.Windows.Forms.CheckBox();
			this.RepeatingProfileSetupTab = new System.Windows.Forms.TabPage();
			this.getpeak_type_label = new System.Windows.Forms.Label();
			this.getpeak_type_cb = new System.Windows.Forms.ComboBox();
			this.getpeak_factor_label = new System.Windows.Forms.Label();
			this.getpeak_factor_ud = new System.Windows.Forms.NumericUpDown();
			this.getpeak_capture_time_label = new System.Windows.Forms.Label();
			this.getpeak_capture_time_ms_ud = new System.Windows.Forms.NumericUpDown();
			this.getpeak_capture_count_label = new System.Windows.Forms.Label();
			this.getpeak_capture_count_ud = new System.Windows.Forms.NumericUpDown();
			this.getpeak_timeout_label = new System.Windows.Forms.Label();
			this.getpeak_timeout_secs_ud = new System.Windows.Forms.NumericUpDown();
			this.RepeatingProfileTab = new System.Windows.Forms.TabPage();
			this.getpeak_selected_button = new System.Windows.Forms.Button();
			this.getpeak_checked_button = new System.Windows.Forms.Button();
			this.getpeak_chart_1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.getpeak_dgv = new System.Windows.Forms.DataGridView();
			this.getpeak_integral_label = new System.Windows.Forms.Label();
			this.getpeak_integral_tb = new System.Windows.Forms.TextBox();
			this.getpeaks_num_peaks_label = new System.Windows.Forms.Label();
			this.getpeaks_num_peaks_tb = new System.Windows.Forms.TextBox();
			this.getpeaks_frequency_label = new System.Windows.Forms.Label();
			this.getpeaks_frequency_tb = new System.Windows.Forms.TextBox();
			this.getpeak_error_label = new System.Windows.Forms.Label();
			this.RepeatingProfileSaveToFileButton = new System.Windows.Forms.Button();
			this.RepeatingProfileAutoFilenameCB = new System.Windows.Forms.CheckBox();
			this.DefaultMessagePanel = new System.Windows.Forms.Panel();
			this.DefaultLabel = new System.Windows.Forms.Label();
			this.DefaultProgressBar = new System.Windows.Forms.ProgressBar();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.menuStrip1.SuspendLayout();
			this.DeviceTreeCMS.SuspendLayout();
			this.FriendlyNameGB.SuspendLayout();
			this.MainGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainFactorSelectUD)).BeginInit();
			this.MainTabControl.SuspendLayout();
			this.FlashSetupTab.SuspendLayout();
			this.FlashTriggerGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FlashTriggerInPrelayUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashTriggerOutDelayUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashTriggerLightLevelPrelayUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashTriggerTimeoutUD)).BeginInit();
			this.FlashIntegrationGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FlashIntegrationTimeUD)).BeginInit();
			this.FlashCaptureTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FlashResultsDGV)).BeginInit();
			this.FlashProfileTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FlashProfileChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashProfileDGV)).BeginInit();
			this.RepeatingProfileSetupTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_factor_ud)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_capture_time_ms_ud)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_capture_count_ud)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_timeout_secs_ud)).BeginInit();
			this.RepeatingProfileTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_chart_1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_dgv)).BeginInit();
			this.DefaultMessagePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1004, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.eraseDataToolStripMenuItem,
			this.clearAmbientToolStripMenuItem,
			this.saveFlashSetupAndRangeSelectionToolStripMenuItem,
			this.restoreDefaultsToolStripMenuItem,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "File";
			// 
			// eraseDataToolStripMenuItem
			// 
			this.eraseDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.selectedDeviceToolStripMenuItem,
			this.checkedDevicesToolStripMenuItem,
			this.allDevicesToolStripMenuItem1});
			this.eraseDataToolStripMenuItem.Name = "eraseDataToolStripMenuItem";
			this.eraseDataToolStripMenuItem.Text = "Erase Data";
			// 
			// selectedDeviceToolStripMenuItem
			// 
			this.selectedDeviceToolStripMenuItem.Name = "selectedDeviceToolStripMenuItem";
			this.selectedDeviceToolStripMenuItem.Text = "Selected Device";
			this.selectedDeviceToolStripMenuItem.Click += new System.EventHandler(this.selectedDeviceToolStripMenuItem_Click);
			// 
			// checkedDevicesToolStripMenuItem
			// 
			this.checkedDevicesToolStripMenuItem.Name = "checkedDevicesToolStripMenuItem";
			this.checkedDevicesToolStripMenuItem.Text = "Checked Devices";
			this.checkedDevicesToolStripMenuItem.Click += new System.EventHandler(this.checkedDevicesToolStripMenuItem_Click);
			// 
			// allDevicesToolStripMenuItem1
			// 
			this.allDevicesToolStripMenuItem1.Name = "allDevicesToolStripMenuItem1";
			this.allDevicesToolStripMenuItem1.Text = "All Devices";
			this.allDevicesToolStripMenuItem1.Click += new System.EventHandler(this.allDevicesToolStripMenuItem1_Click);
			// 
			// clearAmbientToolStripMenuItem
			// 
			this.clearAmbientToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.selectedDeviceToolStripMenuItem1,
			this.checkedDevicesToolStripMenuItem1,
			this.allDevicesToolStripMenuItem});
			this.clearAmbientToolStripMenuItem.Name = "clearAmbientToolStripMenuItem";
			this.clearAmbientToolStripMenuItem.Text = "Clear Ambient Level";
			// 
			// selectedDeviceToolStripMenuItem1
			// 
			this.selectedDeviceToolStripMenuItem1.Name = "selectedDeviceToolStripMenuItem1";
			this.selectedDeviceToolStripMenuItem1.Text = "Selected Device";
			this.selectedDeviceToolStripMenuItem1.Click += new System.EventHandler(this.selectedDeviceToolStripMenuItem1_Click);
			// 
			// checkedDevicesToolStripMenuItem1
			// 
			this.checkedDevicesToolStripMenuItem1.Name = "checkedDevicesToolStripMenuItem1";
			this.checkedDevicesToolStripMenuItem1.Text = "Checked Devices";
			this.checkedDevicesToolStripMenuItem1.Click += new System.EventHandler(this.checkedDevicesToolStripMenuItem1_Click);
			// 
			// allDevicesToolStripMenuItem
			// 
			this.allDevicesToolStripMenuItem.Name = "allDevicesToolStripMenuItem";
			this.allDevicesToolStripMenuItem.Text = "All Devices";
			this.allDevicesToolStripMenuItem.Click += new System.EventHandler(this.allDevicesToolStripMenuItem_Click);
			// 
			// saveFlashSetupAndRangeSelectionToolStripMenuItem
			// 
			this.saveFlashSetupAndRangeSelectionToolStripMenuItem.Name = "saveFlashSetupAndRangeSelectionToolStripMenuItem";
			this.saveFlashSetupAndRangeSelectionToolStripMenuItem.Text = "Save Flash Setup and Range Selection";
			this.saveFlashSetupAndRangeSelectionToolStripMenuItem.Click += new System.EventHandler(this.saveFlashSetupAndRangeSelectionToolStripMenuItem_Click);
			// 
			// restoreDefaultsToolStripMenuItem
			// 
			this.restoreDefaultsToolStripMenuItem.Name = "restoreDefaultsToolStripMenuItem";
			this.restoreDefaultsToolStripMenuItem.Text = "Restore Defaults";
			this.restoreDefaultsToolStripMenuItem.Click += new System.EventHandler(this.restoreDefaultsToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.FlashHelpToolStripMenuItem,
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// FlashHelpToolStripMenuItem
			// 
			this.FlashHelpToolStripMenuItem.Name = "FlashHelpToolStripMenuItem";
			this.FlashHelpToolStripMenuItem.Text = "Flash App Help";
			this.FlashHelpToolStripMenuItem.Click += new System.EventHandler(this.FlashHelpToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// DeviceTreeView
			// 
			this.DeviceTreeView.CheckBoxes = true;
			this.DeviceTreeView.ContextMenuStrip = this.DeviceTreeCMS;
			this.DeviceTreeView.HideSelection = false;
			this.DeviceTreeView.Location = new System.Drawing.Point(12, 32);
			this.DeviceTreeView.Name = "DeviceTreeView";
			this.DeviceTreeView.Size = new System.Drawing.Size(200, 500);
			this.DeviceTreeView.TabIndex = 1;
			this.DeviceTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.DeviceTreeView_AfterCheck);
			this.DeviceTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DeviceTreeView_AfterSelect);
			// 
			// DeviceTreeCMS
			// 
			this.DeviceTreeCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.DeviceTreeTSMSetFriendlyName,
			this.DeviceTreeTSMClearFriendlyName});
			this.DeviceTreeCMS.Name = "DeviceTreeCMS";
			this.DeviceTreeCMS.Size = new System.Drawing.Size(180, 48);
			// 
			// DeviceTreeTSMSetFriendlyName
			// 
			this.DeviceTreeTSMSetFriendlyName.Name = "DeviceTreeTSMSetFriendlyName";
			this.DeviceTreeTSMSetFriendlyName.Text = "Set Friendly Name";
			this.DeviceTreeTSMSetFriendlyName.Click += new System.EventHandler(this.DeviceTreeTSMSetFriendlyName_Click);
			// 
			// DeviceTreeTSMClearFriendlyName
			// 
			this.DeviceTreeTSMClearFriendlyName.Name = "DeviceTreeTSMClearFriendlyName";
			this.DeviceTreeTSMClearFriendlyName.Text = "Clear Friendly Name";
			this.DeviceTreeTSMClearFriendlyName.Click += new System.EventHandler(this.DeviceTreeTSMClearFriendlyName_Click);
			// 
			// FriendlyNameGB
			// 
			this.FriendlyNameGB.Controls.Add(this.FriendlyNameTB);
			this.FriendlyNameGB.Controls.Add(this.FriendlyNameStoreButton);
			this.FriendlyNameGB.Controls.Add(this.FriendlyNameCancelButton);
			this.FriendlyNameGB.Location = new System.Drawing.Point(12, 538);
			this.FriendlyNameGB.Name = "FriendlyNameGB";
			this.FriendlyNameGB.Size = new System.Drawing.Size(200, 80);
			this.FriendlyNameGB.TabIndex = 2;
			this.FriendlyNameGB.TabStop = false;
			this.FriendlyNameGB.Text = "Friendly Name";
			this.FriendlyNameGB.Visible = false;
			// 
			// FriendlyNameTB
			// 
			this.FriendlyNameTB.Location = new System.Drawing.Point(8, 20);
			this.FriendlyNameTB.Name = "FriendlyNameTB";
			this.FriendlyNameTB.Size = new System.Drawing.Size(184, 20);
			this.FriendlyNameTB.TabIndex = 0;
			// 
			// FriendlyNameStoreButton
			// 
			this.FriendlyNameStoreButton.Location = new System.Drawing.Point(8, 48);
			this.FriendlyNameStoreButton.Name = "FriendlyNameStoreButton";
			this.FriendlyNameStoreButton.Size = new System.Drawing.Size(88, 23);
			this.FriendlyNameStoreButton.TabIndex = 1;
			this.FriendlyNameStoreButton.Text = "Store";
			this.FriendlyNameStoreButton.UseVisualStyleBackColor = true;
			this.FriendlyNameStoreButton.Click += new System.EventHandler(this.FriendlyNameStoreButton_Click);
			// 
			// FriendlyNameCancelButton
			// 
			this.FriendlyNameCancelButton.Location = new System.Drawing.Point(104, 48);
			this.FriendlyNameCancelButton.Name = "FriendlyNameCancelButton";
			this.FriendlyNameCancelButton.Size = new System.Drawing.Size(88, 23);
			this.FriendlyNameCancelButton.TabIndex = 2;
			this.FriendlyNameCancelButton.Text = "Cancel";
			this.FriendlyNameCancelButton.UseVisualStyleBackColor = true;
			this.FriendlyNameCancelButton.Click += new System.EventHandler(this.FriendlyNameCancelButton_Click);
			// 
			// MainGB
			// 
			this.MainGB.Controls.Add(this.MainDataDisplayLabel);
			this.MainGB.Controls.Add(this.MainDataDisplayTB);
			this.MainGB.Controls.Add(this.MainDataDisplayButton);
			this.MainGB.Controls.Add(this.MainMoreSigFigButton);
			this.MainGB.Controls.Add(this.MainLessSigFigButton);
			this.MainGB.Controls.Add(this.MainZeroButton);
			this.MainGB.Controls.Add(this.MainZeroAllButton);
			this.MainGB.Controls.Add(this.MainFactorLabel);
			this.MainGB.Controls.Add(this.MainFactorSelectUD);
			this.MainGB.Controls.Add(this.MainFactorIDLabel);
			this.MainGB.Controls.Add(this.MainFactorSensitivityLabel);
			this.MainGB.Controls.Add(this.SelectedDeviceRangeLabel);
			this.MainGB.Controls.Add(this.SelectedDeviceRangeSelectionCB);
			this.MainGB.Controls.Add(this.CheckedDevicesRangeLabel);
			this.MainGB.Controls.Add(this.CheckedDevicesRangeSelectionCB);
			this.MainGB.Controls.Add(this.selected_device_5V_bias_CB);
			this.MainGB.Controls.Add(this.checked_devices_5V_bias_CB);
			this.MainGB.Location = new System.Drawing.Point(220, 27);
			this.MainGB.Name = "MainGB";
			this.MainGB.Size = new System.Drawing.Size(772, 140);
			this.MainGB.TabIndex = 3;
			this.MainGB.TabStop = false;
			this.MainGB.Text = "Selected Device";
			// 
			// MainDataDisplayLabel
			// 
			this.MainDataDisplayLabel.Location = new System.Drawing.Point(10, 18);
			this.MainDataDisplayLabel.Name = "MainDataDisplayLabel";
			this.MainDataDisplayLabel.Size = new System.Drawing.Size(220, 16);
			this.MainDataDisplayLabel.TabIndex = 0;
			this.MainDataDisplayLabel.Text = "Current";
			// 
			// MainDataDisplayTB
			// 
			this.MainDataDisplayTB.Font = new System.Drawing.Font("Courier New", 20F, System.Drawing.FontStyle.Bold);
			this.MainDataDisplayTB.Location = new System.Drawing.Point(10, 36);
			this.MainDataDisplayTB.Name = "MainDataDisplayTB";
			this.MainDataDisplayTB.ReadOnly = true;
			this.MainDataDisplayTB.Size = new System.Drawing.Size(220, 38);
			this.MainDataDisplayTB.TabIndex = 1;
			this.MainDataDisplayTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// MainDataDisplayButton
			// 
			this.MainDataDisplayButton.Location = new System.Drawing.Point(10, 80);
			this.MainDataDisplayButton.Name = "MainDataDisplayButton";
			this.MainDataDisplayButton.Size = new System.Drawing.Size(120, 23);
			this.MainDataDisplayButton.TabIndex = 2;
			this.MainDataDisplayButton.Text = "Current / Light Level";
			this.MainDataDisplayButton.UseVisualStyleBackColor = true;
			this.MainDataDisplayButton.Click += new System.EventHandler(this.MainDataDisplayButton_Click);
			// 
			// MainMoreSigFigButton
			// 
			this.MainMoreSigFigButton.Location = new System.Drawing.Point(136, 80);
			this.MainMoreSigFigButton.Name = "MainMoreSigFigButton";
			this.MainMoreSigFigButton.Size = new System.Drawing.Size(45, 23);
			this.MainMoreSigFigButton.TabIndex = 3;
			this.MainMoreSigFigButton.Text = "More";
			this.MainMoreSigFigButton.UseVisualStyleBackColor = true;
			this.MainMoreSigFigButton.Click += new System.EventHandler(this.MainMoreSigFigButton_Click);
			// 
			// MainLessSigFigButton
			// 
			this.MainLessSigFigButton.Location = new System.Drawing.Point(185, 80);
			this.MainLessSigFigButton.Name = "MainLessSigFigButton";
			this.MainLessSigFigButton.Size = new System.Drawing.Size(45, 23);
			this.MainLessSigFigButton.TabIndex = 4;
			this.MainLessSigFigButton.Text = "Less";
			this.MainLessSigFigButton.UseVisualStyleBackColor = true;
			this.MainLessSigFigButton.Click += new System.EventHandler(this.MainLessSigFigButton_Click);
			// 
			// MainZeroButton
			// 
			this.MainZeroButton.Location = new System.Drawing.Point(10, 108);
			this.MainZeroButton.Name = "MainZeroButton";
			this.MainZeroButton.Size = new System.Drawing.Size(108, 23);
			this.MainZeroButton.TabIndex = 5;
			this.MainZeroButton.Text = "Zero";
			this.MainZeroButton.UseVisualStyleBackColor = true;
			this.MainZeroButton.Click += new System.EventHandler(this.MainZeroButton_Click);
			// 
			// MainZeroAllButton
			// 
			this.MainZeroAllButton.Location = new System.Drawing.Point(122, 108);
			this.MainZeroAllButton.Name = "MainZeroAllButton";
			this.MainZeroAllButton.Size = new System.Drawing.Size(108, 23);
			this.MainZeroAllButton.TabIndex = 6;
			this.MainZeroAllButton.Text = "Zero All Checked";
			this.MainZeroAllButton.UseVisualStyleBackColor = true;
			this.MainZeroAllButton.Click += new System.EventHandler(this.MainZeroAllButton_Click);
			// 
			// MainFactorLabel
			// 
			this.MainFactorLabel.Location = new System.Drawing.Point(250, 20);
			this.MainFactorLabel.Name = "MainFactorLabel";
			this.MainFactorLabel.Size = new System.Drawing.Size(50, 16);
			this.MainFactorLabel.TabIndex = 7;
			this.MainFactorLabel.Text = "Factor:";
			// 
			// MainFactorSelectUD
			// 
			this.MainFactorSelectUD.Location = new System.Drawing.Point(302, 18);
			this.MainFactorSelectUD.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
			this.MainFactorSelectUD.Name = "MainFactorSelectUD";
			this.MainFactorSelectUD.Size = new System.Drawing.Size(50, 20);
			this.MainFactorSelectUD.TabIndex = 8;
			this.MainFactorSelectUD.ValueChanged += new System.EventHandler(this.MainFactorSelectUD_ValueChanged);
			// 
			// MainFactorIDLabel
			// 
			this.MainFactorIDLabel.Location = new System.Drawing.Point(360, 20);
			this.MainFactorIDLabel.Name = "MainFactorIDLabel";
			this.MainFactorIDLabel.Size = new System.Drawing.Size(150, 16);
			this.MainFactorIDLabel.TabIndex = 9;
			this.MainFactorIDLabel.Text = "N/A";
			// 
			// MainFactorSensitivityLabel
			// 
			this.MainFactorSensitivityLabel.Location = new System.Drawing.Point(520, 20);
			this.MainFactorSensitivityLabel.Name = "MainFactorSensitivityLabel";
			this.MainFactorSensitivityLabel.Size = new System.Drawing.Size(150, 16);
			this.MainFactorSensitivityLabel.TabIndex = 10;
			this.MainFactorSensitivityLabel.Text = "N/A";
			// 
			// SelectedDeviceRangeLabel
			// 
			this.SelectedDeviceRangeLabel.Location = new System.Drawing.Point(250, 50);
			this.SelectedDeviceRangeLabel.Name = "SelectedDeviceRangeLabel";
			this.SelectedDeviceRangeLabel.Size = new System.Drawing.Size(160, 16);
			this.SelectedDeviceRangeLabel.TabIndex = 11;
			this.SelectedDeviceRangeLabel.Text = "Range Selection (Selected):";
			// 
			// SelectedDeviceRangeSelectionCB
			// 
			this.SelectedDeviceRangeSelectionCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SelectedDeviceRangeSelectionCB.Items.AddRange(range_selection_items);
			this.SelectedDeviceRangeSelectionCB.Location = new System.Drawing.Point(412, 47);
			this.SelectedDeviceRangeSelectionCB.Name = "SelectedDeviceRangeSelectionCB";
			this.SelectedDeviceRangeSelectionCB.Size = new System.Drawing.Size(180, 21);
			this.SelectedDeviceRangeSelectionCB.TabIndex = 12;
			this.SelectedDeviceRangeSelectionCB.SelectedIndexChanged += new System.EventHandler(this.SelectedDeviceRangeSelectionCB_SelectedIndexChanged);
			// 
			// CheckedDevicesRangeLabel
			// 
			this.CheckedDevicesRangeLabel.Location = new System.Drawing.Point(250, 80);
			this.CheckedDevicesRangeLabel.Name = "CheckedDevicesRangeLabel";
			this.CheckedDevicesRangeLabel.Size = new System.Drawing.Size(160, 16);
			this.CheckedDevicesRangeLabel.TabIndex = 13;
			this.CheckedDevicesRangeLabel.Text = "Range Selection (Checked):";
			// 
			// CheckedDevicesRangeSelectionCB
			// 
			this.CheckedDevicesRangeSelectionCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CheckedDevicesRangeSelectionCB.Items.AddRange(range_selection_items);
			this.CheckedDevicesRangeSelectionCB.Location = new System.Drawing.Point(412, 77);
			this.CheckedDevicesRangeSelectionCB.Name = "CheckedDevicesRangeSelectionCB";
			this.CheckedDevicesRangeSelectionCB.Size = new System.Drawing.Size(180, 21);
			this.CheckedDevicesRangeSelectionCB.TabIndex = 14;
			this.CheckedDevicesRangeSelectionCB.SelectedIndexChanged += new System.EventHandler(this.CheckedDevicesRangeSelectionCB_SelectedIndexChanged);
			// 
			// selected_device_5V_bias_CB
			// 
			this.selected_device_5V_bias_CB.Location = new System.Drawing.Point(610, 48);
			this.selected_device_5V_bias_CB.Name = "selected_device_5V_bias_CB";
			this.selected_device_5V_bias_CB.Size = new System.Drawing.Size(150, 20);
			this.selected_device_5V_bias_CB.TabIndex = 15;
			this.selected_device_5V_bias_CB.Text = "5V Bias (Selected)";
			this.selected_device_5V_bias_CB.UseVisualStyleBackColor = true;
			this.selected_device_5V_bias_CB.CheckedChanged += new System.EventHandler(this.selected_device_5V_bias_CB_CheckedChanged);
			// 
			// checked_devices_5V_bias_CB
			// 
			this.checked_devices_5V_bias_CB.Location = new System.Drawing.Point(610, 78);
			this.checked_devices_5V_bias_CB.Name = "checked_devices_5V_bias_CB";
			this.checked_devices_5V_bias_CB.Size = new System.Drawing.Size(150, 20);
			this.checked_devices_5V_bias_CB.TabIndex = 16;
			this.checked_devices_5V_bias_CB.Text = "5V Bias (Checked)";
			this.checked_devices_5V_bias_CB.UseVisualStyleBackColor = true;
			this.checked_devices_5V_bias_CB.CheckedChanged += new System.EventHandler(this.checked_devices_5V_bias_CB_CheckedChanged);
			// 
			// MainTabControl
			// 
			this.MainTabControl.Controls.Add(this.FlashSetupTab);
			this.MainTabControl.Controls.Add(this.FlashCaptureTab);
			this.MainTabControl.Controls.Add(this.FlashProfileTab);
			this.MainTabControl.Controls.Add(this.RepeatingProfileSetupTab);
			this.MainTabControl.Controls.Add(this.RepeatingProfileTab);
			this.MainTabControl.Location = new System.Drawing.Point(220, 172);
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.SelectedIndex = 0;
			this.MainTabControl.Size = new System.Drawing.Size(772, 446);
			this.MainTabControl.TabIndex = 4;
			// 
			// FlashSetupTab
			// 
			this.FlashSetupTab.Controls.Add(this.FlashTriggerGB);
			this.FlashSetupTab.Controls.Add(this.FlashIntegrationGB);
			this.FlashSetupTab.Controls.Add(this.FlashSetupAutoSetButton);
			this.FlashSetupTab.Name = "FlashSetupTab";
			this.FlashSetupTab.Padding = new System.Windows.Forms.Padding(3);
			this.FlashSetupTab.TabIndex = 0;
			this.FlashSetupTab.Text = "Flash Setup";
			this.FlashSetupTab.UseVisualStyleBackColor = true;
			// 
			// FlashTriggerGB
			// 
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerManualButton);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerInButton);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerInPrelayCB);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerInPrelayUD);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerOutButton);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerOutDelayCB);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerOutDelayUD);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerLightLevelButton);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerLightLevelTB);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerLightLevelPrelayUD);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerDelayLabel);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerTimeoutLabel);
			this.FlashTriggerGB.Controls.Add(this.FlashTriggerTimeoutUD);
			this.FlashTriggerGB.Location = new System.Drawing.Point(10, 10);
			this.FlashTriggerGB.Name = "FlashTriggerGB";
			this.FlashTriggerGB.Size = new System.Drawing.Size(480, 190);
			this.FlashTriggerGB.TabIndex = 0;
			this.FlashTriggerGB.TabStop = false;
			this.FlashTriggerGB.Text = "Trigger";
			// 
			// FlashTriggerManualButton
			// 
			this.FlashTriggerManualButton.Checked = true;
			this.FlashTriggerManualButton.Location = new System.Drawing.Point(10, 40);
			this.FlashTriggerManualButton.Name = "FlashTriggerManualButton";
			this.FlashTriggerManualButton.Size = new System.Drawing.Size(170, 20);
			this.FlashTriggerManualButton.TabIndex = 0;
			this.FlashTriggerManualButton.TabStop = true;
			this.FlashTriggerManualButton.Text = "Manual (capture at once)";
			this.FlashTriggerManualButton.UseVisualStyleBackColor = true;
			// 
			// FlashTriggerInButton
			// 
			this.FlashTriggerInButton.Location = new System.Drawing.Point(10, 70);
			this.FlashTriggerInButton.Name = "FlashTriggerInButton";
			this.FlashTriggerInButton.Size = new System.Drawing.Size(170, 20);
			this.FlashTriggerInButton.TabIndex = 1;
			this.FlashTriggerInButton.Text = "Trigger In";
			this.FlashTriggerInButton.UseVisualStyleBackColor = true;
			// 
			// FlashTriggerInPrelayCB
			// 
			this.FlashTriggerInPrelayCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FlashTriggerInPrelayCB.Items.AddRange(new object[] {
			"Rising Edge",
			"Falling Edge"});
			this.FlashTriggerInPrelayCB.Location = new System.Drawing.Point(190, 69);
			this.FlashTriggerInPrelayCB.Name = "FlashTriggerInPrelayCB";
			this.FlashTriggerInPrelayCB.Size = new System.Drawing.Size(150, 21);
			this.FlashTriggerInPrelayCB.TabIndex = 2;
			// 
			// FlashTriggerInPrelayUD
			// 
			this.FlashTriggerInPrelayUD.Location = new System.Drawing.Point(350, 70);
			this.FlashTriggerInPrelayUD.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.FlashTriggerInPrelayUD.Name = "FlashTriggerInPrelayUD";
			this.FlashTriggerInPrelayUD.Size = new System.Drawing.Size(80, 20);
			this.FlashTriggerInPrelayUD.TabIndex = 3;
			// 
			// FlashTriggerOutButton
			// 
			this.FlashTriggerOutButton.Location = new System.Drawing.Point(10, 100);
			this.FlashTriggerOutButton.Name = "FlashTriggerOutButton";
			this.FlashTriggerOutButton.Size = new System.Drawing.Size(170, 20);
			this.FlashTriggerOutButton.TabIndex = 4;
			this.FlashTriggerOutButton.Text = "Trigger Out (fires the flash)";
			this.FlashTriggerOutButton.UseVisualStyleBackColor = true;
			// 
			// FlashTriggerOutDelayCB
			// 
			this.FlashTriggerOutDelayCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FlashTriggerOutDelayCB.Items.AddRange(new object[] {
			"Active High",
			"Active Low"});
			this.FlashTriggerOutDelayCB.Location = new System.Drawing.Point(190, 99);
			this.FlashTriggerOutDelayCB.Name = "FlashTriggerOutDelayCB";
			this.FlashTriggerOutDelayCB.Size = new System.Drawing.Size(150, 21);
			this.FlashTriggerOutDelayCB.TabIndex = 5;
			// 
			// FlashTriggerOutDelayUD
			// 
			this.FlashTriggerOutDelayUD.Location = new System.Drawing.Point(350, 100);
			this.FlashTriggerOutDelayUD.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.FlashTriggerOutDelayUD.Name = "FlashTriggerOutDelayUD";
			this.FlashTriggerOutDelayUD.Size = new System.Drawing.Size(80, 20);
			this.FlashTriggerOutDelayUD.TabIndex = 6;
			// 
			// FlashTriggerLightLevelButton
			// 
			this.FlashTriggerLightLevelButton.Location = new System.Drawing.Point(10, 130);
			this.FlashTriggerLightLevelButton.Name = "FlashTriggerLightLevelButton";
			this.FlashTriggerLightLevelButton.Size = new System.Drawing.Size(170, 20);
			this.FlashTriggerLightLevelButton.TabIndex = 7;
			this.FlashTriggerLightLevelButton.Text = "Minimum Light Level";
			this.FlashTriggerLightLevelButton.UseVisualStyleBackColor = true;
			// 
			// FlashTriggerLightLevelTB
			// 
			this.FlashTriggerLightLevelTB.Location = new System.Drawing.Point(190, 130);
			this.FlashTriggerLightLevelTB.Name = "FlashTriggerLightLevelTB";
			this.FlashTriggerLightLevelTB.Size = new System.Drawing.Size(150, 20);
			this.FlashTriggerLightLevelTB.TabIndex = 8;
			this.FlashTriggerLightLevelTB.Text = "0";
			// 
			// FlashTriggerLightLevelPrelayUD
			// 
			this.FlashTriggerLightLevelPrelayUD.Location = new System.Drawing.Point(350, 130);
			this.FlashTriggerLightLevelPrelayUD.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.FlashTriggerLightLevelPrelayUD.Name = "FlashTriggerLightLevelPrelayUD";
			this.FlashTriggerLightLevelPrelayUD.Size = new System.Drawing.Size(80, 20);
			this.FlashTriggerLightLevelPrelayUD.TabIndex = 9;
			// 
			// FlashTriggerDelayLabel
			// 
			this.FlashTriggerDelayLabel.Location = new System.Drawing.Point(350, 20);
			this.FlashTriggerDelayLabel.Name = "FlashTriggerDelayLabel";
			this.FlashTriggerDelayLabel.Size = new System.Drawing.Size(120, 30);
			this.FlashTriggerDelayLabel.TabIndex = 10;
			this.FlashTriggerDelayLabel.Text = "Prelay / Delay (ms)";
			// 
			// FlashTriggerTimeoutLabel
			// 
			this.FlashTriggerTimeoutLabel.Location = new System.Drawing.Point(10, 162);
			this.FlashTriggerTimeoutLabel.Name = "FlashTriggerTimeoutLabel";
			this.FlashTriggerTimeoutLabel.Size = new System.Drawing.Size(170, 16);
			this.FlashTriggerTimeoutLabel.TabIndex = 11;
			this.FlashTriggerTimeoutLabel.Text = "Trigger Timeout (s):";
			// 
			// FlashTriggerTimeoutUD
			// 
			this.FlashTriggerTimeoutUD.Location = new System.Drawing.Point(190, 160);
			this.FlashTriggerTimeoutUD.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
			this.FlashTriggerTimeoutUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.FlashTriggerTimeoutUD.Name = "FlashTriggerTimeoutUD";
			this.FlashTriggerTimeoutUD.Size = new System.Drawing.Size(80, 20);
			this.FlashTriggerTimeoutUD.TabIndex = 12;
			this.FlashTriggerTimeoutUD.Value = new decimal(new int[] { 5, 0, 0, 0 });
			// 
			// FlashIntegrationGB
			// 
			this.FlashIntegrationGB.Controls.Add(this.FlashIntegrationTimeUD);
			this.FlashIntegrationGB.Controls.Add(this.FlashIntegrationTimeMSButton);
			this.FlashIntegrationGB.Controls.Add(this.FlashIntegrationTimeSecButton);
			this.FlashIntegrationGB.Controls.Add(this.FlashSaveOnlyAboveMinCB);
			this.FlashIntegrationGB.Location = new System.Drawing.Point(500, 10);
			this.FlashIntegrationGB.Name = "FlashIntegrationGB";
			this.FlashIntegrationGB.Size = new System.Drawing.Size(250, 130);
			this.FlashIntegrationGB.TabIndex = 1;
			this.FlashIntegrationGB.TabStop = false;
			this.FlashIntegrationGB.Text = "Integration Time";
			// 
			// FlashIntegrationTimeUD
			// 
			this.FlashIntegrationTimeUD.Location = new System.Drawing.Point(10, 22);
			this.FlashIntegrationTimeUD.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.FlashIntegrationTimeUD.Name = "FlashIntegrationTimeUD";
			this.FlashIntegrationTimeUD.Size = new System.Drawing.Size(80, 20);
			this.FlashIntegrationTimeUD.TabIndex = 0;
			this.FlashIntegrationTimeUD.Value = new decimal(new int[] { 100, 0, 0, 0 });
			// 
			// FlashIntegrationTimeMSButton
			// 
			this.FlashIntegrationTimeMSButton.Checked = true;
			this.FlashIntegrationTimeMSButton.Location = new System.Drawing.Point(100, 22);
			this.FlashIntegrationTimeMSButton.Name = "FlashIntegrationTimeMSButton";
			this.FlashIntegrationTimeMSButton.Size = new System.Drawing.Size(60, 20);
			this.FlashIntegrationTimeMSButton.TabIndex = 1;
			this.FlashIntegrationTimeMSButton.TabStop = true;
			this.FlashIntegrationTimeMSButton.Text = "ms";
			this.FlashIntegrationTimeMSButton.UseVisualStyleBackColor = true;
			// 
			// FlashIntegrationTimeSecButton
			// 
			this.FlashIntegrationTimeSecButton.Location = new System.Drawing.Point(170, 22);
			this.FlashIntegrationTimeSecButton.Name = "FlashIntegrationTimeSecButton";
			this.FlashIntegrationTimeSecButton.Size = new System.Drawing.Size(60, 20);
			this.FlashIntegrationTimeSecButton.TabIndex = 2;
			this.FlashIntegrationTimeSecButton.Text = "s";
			this.FlashIntegrationTimeSecButton.UseVisualStyleBackColor = true;
			// 
			// FlashSaveOnlyAboveMinCB
			// 
			this.FlashSaveOnlyAboveMinCB.Location = new System.Drawing.Point(10, 60);
			this.FlashSaveOnlyAboveMinCB.Name = "FlashSaveOnlyAboveMinCB";
			this.FlashSaveOnlyAboveMinCB.Size = new System.Drawing.Size(230, 34);
			this.FlashSaveOnlyAboveMinCB.TabIndex = 3;
			this.FlashSaveOnlyAboveMinCB.Text = "Save profile only above Minimum Light Level";
			this.FlashSaveOnlyAboveMinCB.UseVisualStyleBackColor = true;
			// 
			// FlashSetupAutoSetButton
			// 
			this.FlashSetupAutoSetButton.Location = new System.Drawing.Point(500, 150);
			this.FlashSetupAutoSetButton.Name = "FlashSetupAutoSetButton";
			this.FlashSetupAutoSetButton.Size = new System.Drawing.Size(250, 40);
			this.FlashSetupAutoSetButton.TabIndex = 2;
			this.FlashSetupAutoSetButton.Text = "Auto-Set Fixed Range Selection";
			this.FlashSetupAutoSetButton.UseVisualStyleBackColor = true;
			this.FlashSetupAutoSetButton.Click += new System.EventHandler(this.FlashSetupAutoSetButton_Click);
			// 
			// FlashCaptureTab
			// 
			this.FlashCaptureTab.Controls.Add(this.FlashCaptureButton);
			this.FlashCaptureTab.Controls.Add(this.FlashCaptureAllButton);
			this.FlashCaptureTab.Controls.Add(this.FlashCaptureRepeatedButton);
			this.FlashCaptureTab.Controls.Add(this.FlashCaptureAllRepeatedButton);
			this.FlashCaptureTab.Controls.Add(this.FlashResultsDGV);
			this.FlashCaptureTab.Controls.Add(this.FlashCaptureErrorLabel);
			this.FlashCaptureTab.Controls.Add(this.FlashCaptureSaveToFileButton);
			this.FlashCaptureTab.Controls.Add(this.FlashCaptureAutoFilenameCB);
			this.FlashCaptureTab.Name = "FlashCaptureTab";
			this.FlashCaptureTab.Padding = new System.Windows.Forms.Padding(3);
			this.FlashCaptureTab.TabIndex = 1;
			this.FlashCaptureTab.Text = "Flash Capture";
			this.FlashCaptureTab.UseVisualStyleBackColor = true;
			// 
			// FlashCaptureButton
			// 
			this.FlashCaptureButton.Location = new System.Drawing.Point(10, 10);
			this.FlashCaptureButton.Name = "FlashCaptureButton";
			this.FlashCaptureButton.Size = new System.Drawing.Size(100, 60);
			this.FlashCaptureButton.TabIndex = 0;
			this.FlashCaptureButton.Text = "Capture\r\nSelected\r\nDevice";
			this.FlashCaptureButton.UseVisualStyleBackColor = true;
			this.FlashCaptureButton.Click += new System.EventHandler(this.FlashCaptureButton_Click);
			// 
			// FlashCaptureAllButton
			// 
			this.FlashCaptureAllButton.Location = new System.Drawing.Point(120, 10);
			this.FlashCaptureAllButton.Name = "FlashCaptureAllButton";
			this.FlashCaptureAllButton.Size = new System.Drawing.Size(100, 60);
			this.FlashCaptureAllButton.TabIndex = 1;
			this.FlashCaptureAllButton.Text = "Capture\r\nChecked\r\nDevices";
			this.FlashCaptureAllButton.UseVisualStyleBackColor = true;
			this.FlashCaptureAllButton.Click += new System.EventHandler(this.FlashCaptureAllButton_Click);
			// 
			// FlashCaptureRepeatedButton
			// 
			this.FlashCaptureRepeatedButton.Location = new System.Drawing.Point(250, 10);
			this.FlashCaptureRepeatedButton.Name = "FlashCaptureRepeatedButton";
			this.FlashCaptureRepeatedButton.Size = new System.Drawing.Size(100, 60);
			this.FlashCaptureRepeatedButton.TabIndex = 2;
			this.FlashCaptureRepeatedButton.Text = "Start\r\nRepeated\r\nCapture";
			this.FlashCaptureRepeatedButton.UseVisualStyleBackColor = true;
			this.FlashCaptureRepeatedButton.Click += new System.EventHandler(this.FlashCaptureRepeatedButton_Click);
			// 
			// FlashCaptureAllRepeatedButton
			// 
			this.FlashCaptureAllRepeatedButton.Location = new System.Drawing.Point(360, 10);
			this.FlashCaptureAllRepeatedButton.Name = "FlashCaptureAllRepeatedButton";
			this.FlashCaptureAllRepeatedButton.Size = new System.Drawing.Size(100, 60);
			this.FlashCaptureAllRepeatedButton.TabIndex = 3;
			this.FlashCaptureAllRepeatedButton.Text = "Start\r\nRepeated\r\nCapture";
			this.FlashCaptureAllRepeatedButton.UseVisualStyleBackColor = true;
			this.FlashCaptureAllRepeatedButton.Click += new System.EventHandler(this.FlashCaptureAllRepeatedButton_Click);
			// 
			// FlashResultsDGV
			// 
			this.FlashResultsDGV.AllowUserToAddRows = false;
			this.FlashResultsDGV.AllowUserToDeleteRows = false;
			this.FlashResultsDGV.ColumnCount = 8;
			this.FlashResultsDGV.Columns[0].HeaderText = "Device";
			this.FlashResultsDGV.Columns[1].HeaderText = "Exposure";
			this.FlashResultsDGV.Columns[2].HeaderText = "Peak Light Level";
			this.FlashResultsDGV.Columns[3].HeaderText = "Average Light Level";
			this.FlashResultsDGV.Columns[4].HeaderText = "Peak Current (A)";
			this.FlashResultsDGV.Columns[5].HeaderText = "% of Range";
			this.FlashResultsDGV.Columns[6].HeaderText = "Range";
			this.FlashResultsDGV.Columns[7].HeaderText = "Sensitivity";
			this.FlashResultsDGV.Location = new System.Drawing.Point(10, 80);
			this.FlashResultsDGV.Name = "FlashResultsDGV";
			this.FlashResultsDGV.ReadOnly = true;
			this.FlashResultsDGV.RowCount = 1;
			this.FlashResultsDGV.RowHeadersVisible = false;
			this.FlashResultsDGV.Size = new System.Drawing.Size(745, 250);
			this.FlashResultsDGV.TabIndex = 4;
			// 
			// FlashCaptureErrorLabel
			// 
			this.FlashCaptureErrorLabel.ForeColor = System.Drawing.Color.Red;
			this.FlashCaptureErrorLabel.Location = new System.Drawing.Point(10, 338);
			this.FlashCaptureErrorLabel.Name = "FlashCaptureErrorLabel";
			this.FlashCaptureErrorLabel.Size = new System.Drawing.Size(745, 30);
			this.FlashCaptureErrorLabel.TabIndex = 5;
			this.FlashCaptureErrorLabel.Visible = false;
			// 
			// FlashCaptureSaveToFileButton
			// 
			this.FlashCaptureSaveToFileButton.Location = new System.Drawing.Point(10, 375);
			this.FlashCaptureSaveToFileButton.Name = "FlashCaptureSaveToFileButton";
			this.FlashCaptureSaveToFileButton.Size = new System.Drawing.Size(150, 30);
			this.FlashCaptureSaveToFileButton.TabIndex = 6;
			this.FlashCaptureSaveToFileButton.Text = "Start Saving To File";
			this.FlashCaptureSaveToFileButton.UseVisualStyleBackColor = true;
			this.FlashCaptureSaveToFileButton.Click += new System.EventHandler(this.FlashCaptureSaveToFileButton_Click);
			// 
			// FlashCaptureAutoFilenameCB
			// 
			this.FlashCaptureAutoFilenameCB.Checked = true;
			this.FlashCaptureAutoFilenameCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.FlashCaptureAutoFilenameCB.Location = new System.Drawing.Point(170, 380);
			this.FlashCaptureAutoFilenameCB.Name = "FlashCaptureAutoFilenameCB";
			this.FlashCaptureAutoFilenameCB.Size = new System.Drawing.Size(150, 20);
			this.FlashCaptureAutoFilenameCB.TabIndex = 7;
			this.FlashCaptureAutoFilenameCB.Text = "Auto Filename";
			this.FlashCaptureAutoFilenameCB.UseVisualStyleBackColor = true;
			// 
			// FlashProfileTab
			// 
			this.FlashProfileTab.Controls.Add(this.CapturePlusProfileSelectedButton);
			this.FlashProfileTab.Controls.Add(this.CapturePlusProfileCheckedButton);
			this.FlashProfileTab.Controls.Add(this.FlashProfileChart);
			this.FlashProfileTab.Controls.Add(this.FlashProfileDGV);
			this.FlashProfileTab.Controls.Add(this.FlashProfileErrorLabel);
			this.FlashProfileTab.Controls.Add(this.FlashProfileInfoLabel);
			this.FlashProfileTab.Controls.Add(this.FlashProfileSaveToFileButton);
			this.FlashProfileTab.Controls.Add(this.FlashProfileAutoFilenameCB);
			this.FlashProfileTab.Name = "FlashProfileTab";
			this.FlashProfileTab.Padding = new System.Windows.Forms.Padding(3);
			this.FlashProfileTab.TabIndex = 2;
			this.FlashProfileTab.Text = "Flash Profile";
			this.FlashProfileTab.UseVisualStyleBackColor = true;
			// 
			// CapturePlusProfileSelectedButton
			// 
			this.CapturePlusProfileSelectedButton.Location = new System.Drawing.Point(10, 10);
			this.CapturePlusProfileSelectedButton.Name = "CapturePlusProfileSelectedButton";
			this.CapturePlusProfileSelectedButton.Size = new System.Drawing.Size(130, 45);
			this.CapturePlusProfileSelectedButton.TabIndex = 0;
			this.CapturePlusProfileSelectedButton.Text = "Capture + Profile\r\nSelected Device";
			this.CapturePlusProfileSelectedButton.UseVisualStyleBackColor = true;
			this.CapturePlusProfileSelectedButton.Click += new System.EventHandler(this.CapturePlusProfileSelectedButton_Click);
			// 
			// CapturePlusProfileCheckedButton
			// 
			this.CapturePlusProfileCheckedButton.Location = new System.Drawing.Point(150, 10);
			this.CapturePlusProfileCheckedButton.Name = "CapturePlusProfileCheckedButton";
			this.CapturePlusProfileCheckedButton.Size = new System.Drawing.Size(130, 45);
			this.CapturePlusProfileCheckedButton.TabIndex = 1;
			this.CapturePlusProfileCheckedButton.Text = "Capture + Profile\r\nChecked Devices";
			this.CapturePlusProfileCheckedButton.UseVisualStyleBackColor = true;
			this.CapturePlusProfileCheckedButton.Click += new System.EventHandler(this.CapturePlusProfileCheckedButton_Click);
			// 
			// FlashProfileChart
			// 
			chartArea1.Name = "ChartArea1";
			chartArea1.AxisX.Title = "Time (s)";
			this.FlashProfileChart.ChartAreas.Add(chartArea1);
			legend1.Name = "Legend1";
			this.FlashProfileChart.Legends.Add(legend1);
			this.FlashProfileChart.Location = new System.Drawing.Point(10, 62);
			this.FlashProfileChart.Name = "FlashProfileChart";
			this.FlashProfileChart.Size = new System.Drawing.Size(470, 300);
			this.FlashProfileChart.TabIndex = 2;
			// 
			// FlashProfileDGV
			// 
			this.FlashProfileDGV.AllowUserToAddRows = false;
			this.FlashProfileDGV.AllowUserToDeleteRows = false;
			this.FlashProfileDGV.ColumnCount = 1;
			this.FlashProfileDGV.Columns[0].HeaderText = "Time (s)";
			this.FlashProfileDGV.Location = new System.Drawing.Point(490, 10);
			this.FlashProfileDGV.Name = "FlashProfileDGV";
			this.FlashProfileDGV.ReadOnly = true;
			this.FlashProfileDGV.RowHeadersVisible = false;
			this.FlashProfileDGV.Size = new System.Drawing.Size(265, 352);
			this.FlashProfileDGV.TabIndex = 3;
			// 
			// FlashProfileErrorLabel
			// 
			this.FlashProfileErrorLabel.ForeColor = System.Drawing.Color.Red;
			this.FlashProfileErrorLabel.Location = new System.Drawing.Point(290, 10);
			this.FlashProfileErrorLabel.Name = "FlashProfileErrorLabel";
			this.FlashProfileErrorLabel.Size = new System.Drawing.Size(190, 48);
			this.FlashProfileErrorLabel.TabIndex = 4;
			this.FlashProfileErrorLabel.Visible = false;
			// 
			// FlashProfileInfoLabel
			// 
			this.FlashProfileInfoLabel.Location = new System.Drawing.Point(10, 370);
			this.FlashProfileInfoLabel.Name = "FlashProfileInfoLabel";
			this.FlashProfileInfoLabel.Size = new System.Drawing.Size(470, 30);
			this.FlashProfileInfoLabel.TabIndex = 5;
			this.FlashProfileInfoLabel.Visible = false;
			// 
			// FlashProfileSaveToFileButton
			// 
			this.FlashProfileSaveToFileButton.Location = new System.Drawing.Point(490, 370);
			this.FlashProfileSaveToFileButton.Name = "FlashProfileSaveToFileButton";
			this.FlashProfileSaveToFileButton.Size = new System.Drawing.Size(120, 30);
			this.FlashProfileSaveToFileButton.TabIndex = 6;
			this.FlashProfileSaveToFileButton.Text = "Save To File";
			this.FlashProfileSaveToFileButton.UseVisualStyleBackColor = true;
			this.FlashProfileSaveToFileButton.Click += new System.EventHandler(this.FlashProfileSaveToFileButton_Click);
			// 
			// FlashProfileAutoFilenameCB
			// 
			this.FlashProfileAutoFilenameCB.Checked = true;
			this.FlashProfileAutoFilenameCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.FlashProfileAutoFilenameCB.Location = new System.Drawing.Point(620, 375);
			this.FlashProfileAutoFilenameCB.Name = "FlashProfileAutoFilenameCB";
			this.FlashProfileAutoFilenameCB.Size = new System.Drawing.Size(130, 20);
			this.FlashProfileAutoFilenameCB.TabIndex = 7;
			this.FlashProfileAutoFilenameCB.Text = "Auto Filename";
			this.FlashProfileAutoFilenameCB.UseVisualStyleBackColor = true;
			// 
			// RepeatingProfileSetupTab
			// 
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_type_label);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_type_cb);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_factor_label);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_factor_ud);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_capture_time_label);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_capture_time_ms_ud);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_capture_count_label);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_capture_count_ud);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_timeout_label);
			this.RepeatingProfileSetupTab.Controls.Add(this.getpeak_timeout_secs_ud);
			this.RepeatingProfileSetupTab.Name = "RepeatingProfileSetupTab";
			this.RepeatingProfileSetupTab.Padding = new System.Windows.Forms.Padding(3);
			this.RepeatingProfileSetupTab.TabIndex = 3;
			this.RepeatingProfileSetupTab.Text = "Repeating Profile Setup";
			this.RepeatingProfileSetupTab.UseVisualStyleBackColor = true;
			// 
			// getpeak_type_label
			// 
			this.getpeak_type_label.Location = new System.Drawing.Point(10, 22);
			this.getpeak_type_label.Name = "getpeak_type_label";
			this.getpeak_type_label.Size = new System.Drawing.Size(180, 16);
			this.getpeak_type_label.TabIndex = 0;
			this.getpeak_type_label.Text = "Pulse type:";
			// 
			// getpeak_type_cb
			// 
			this.getpeak_type_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.getpeak_type_cb.Items.AddRange(new object[] {
			"Rise (peak)",
			"Fall (valley)"});
			this.getpeak_type_cb.Location = new System.Drawing.Point(200, 19);
			this.getpeak_type_cb.Name = "getpeak_type_cb";
			this.getpeak_type_cb.Size = new System.Drawing.Size(120, 21);
			this.getpeak_type_cb.TabIndex = 1;
			// 
			// getpeak_factor_label
			// 
			this.getpeak_factor_label.Location = new System.Drawing.Point(10, 52);
			this.getpeak_factor_label.Name = "getpeak_factor_label";
			this.getpeak_factor_label.Size = new System.Drawing.Size(180, 16);
			this.getpeak_factor_label.TabIndex = 2;
			this.getpeak_factor_label.Text = "Rise / fall multiplier:";
			// 
			// getpeak_factor_ud
			// 
			this.getpeak_factor_ud.DecimalPlaces = 1;
			this.getpeak_factor_ud.Location = new System.Drawing.Point(200, 50);
			this.getpeak_factor_ud.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.getpeak_factor_ud.Name = "getpeak_factor_ud";
			this.getpeak_factor_ud.Size = new System.Drawing.Size(80, 20);
			this.getpeak_factor_ud.TabIndex = 3;
			this.getpeak_factor_ud.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// getpeak_capture_time_label
			// 
			this.getpeak_capture_time_label.Location = new System.Drawing.Point(10, 82);
			this.getpeak_capture_time_label.Name = "getpeak_capture_time_label";
			this.getpeak_capture_time_label.Size = new System.Drawing.Size(180, 16);
			this.getpeak_capture_time_label.TabIndex = 4;
			this.getpeak_capture_time_label.Text = "Capture time (ms):";
			// 
			// getpeak_capture_time_ms_ud
			// 
			this.getpeak_capture_time_ms_ud.Location = new System.Drawing.Point(200, 80);
			this.getpeak_capture_time_ms_ud.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
			this.getpeak_capture_time_ms_ud.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
			this.getpeak_capture_time_ms_ud.Name = "getpeak_capture_time_ms_ud";
			this.getpeak_capture_time_ms_ud.Size = new System.Drawing.Size(80, 20);
			this.getpeak_capture_time_ms_ud.TabIndex = 5;
			this.getpeak_capture_time_ms_ud.Value = new decimal(new int[] { 1000, 0, 0, 0 });
			// 
			// getpeak_capture_count_label
			// 
			this.getpeak_capture_count_label.Location = new System.Drawing.Point(10, 112);
			this.getpeak_capture_count_label.Name = "getpeak_capture_count_label";
			this.getpeak_capture_count_label.Size = new System.Drawing.Size(180, 16);
			this.getpeak_capture_count_label.TabIndex = 6;
			this.getpeak_capture_count_label.Text = "Number of pulses:";
			// 
			// getpeak_capture_count_ud
			// 
			this.getpeak_capture_count_ud.Location = new System.Drawing.Point(200, 110);
			this.getpeak_capture_count_ud.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.getpeak_capture_count_ud.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.getpeak_capture_count_ud.Name = "getpeak_capture_count_ud";
			this.getpeak_capture_count_ud.Size = new System.Drawing.Size(80, 20);
			this.getpeak_capture_count_ud.TabIndex = 7;
			this.getpeak_capture_count_ud.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// getpeak_timeout_label
			// 
			this.getpeak_timeout_label.Location = new System.Drawing.Point(10, 142);
			this.getpeak_timeout_label.Name = "getpeak_timeout_label";
			this.getpeak_timeout_label.Size = new System.Drawing.Size(180, 16);
			this.getpeak_timeout_label.TabIndex = 8;
			this.getpeak_timeout_label.Text = "Pulse timeout (s):";
			// 
			// getpeak_timeout_secs_ud
			// 
			this.getpeak_timeout_secs_ud.Location = new System.Drawing.Point(200, 140);
			this.getpeak_timeout_secs_ud.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
			this.getpeak_timeout_secs_ud.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.getpeak_timeout_secs_ud.Name = "getpeak_timeout_secs_ud";
			this.getpeak_timeout_secs_ud.Size = new System.Drawing.Size(80, 20);
			this.getpeak_timeout_secs_ud.TabIndex = 9;
			this.getpeak_timeout_secs_ud.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// RepeatingProfileTab
			// 
			this.RepeatingProfileTab.Controls.Add(this.getpeak_selected_button);
			this.RepeatingProfileTab.Controls.Add(this.getpeak_checked_button);
			this.RepeatingProfileTab.Controls.Add(this.getpeak_chart_1);
			this.RepeatingProfileTab.Controls.Add(this.getpeak_dgv);
			this.RepeatingProfileTab.Controls.Add(this.getpeak_integral_label);
			this.RepeatingProfileTab.Controls.Add(this.getpeak_integral_tb);
			this.RepeatingProfileTab.Controls.Add(this.getpeaks_num_peaks_label);
			this.RepeatingProfileTab.Controls.Add(this.getpeaks_num_peaks_tb);
			this.RepeatingProfileTab.Controls.Add(this.getpeaks_frequency_label);
			this.RepeatingProfileTab.Controls.Add(this.getpeaks_frequency_tb);
			this.RepeatingProfileTab.Controls.Add(this.getpeak_error_label);
			this.RepeatingProfileTab.Controls.Add(this.RepeatingProfileSaveToFileButton);
			this.RepeatingProfileTab.Controls.Add(this.RepeatingProfileAutoFilenameCB);
			this.RepeatingProfileTab.Name = "RepeatingProfileTab";
			this.RepeatingProfileTab.Padding = new System.Windows.Forms.Padding(3);
			this.RepeatingProfileTab.TabIndex = 4;
			this.RepeatingProfileTab.Text = "Repeating Profile";
			this.RepeatingProfileTab.UseVisualStyleBackColor = true;
			// 
			// getpeak_selected_button
			// 
			this.getpeak_selected_button.Location = new System.Drawing.Point(10, 10);
			this.getpeak_selected_button.Name = "getpeak_selected_button";
			this.getpeak_selected_button.Size = new System.Drawing.Size(130, 45);
			this.getpeak_selected_button.TabIndex = 0;
			this.getpeak_selected_button.Text = "Profile\r\nSelected Device";
			this.getpeak_selected_button.UseVisualStyleBackColor = true;
			this.getpeak_selected_button.Click += new System.EventHandler(this.getpeak_selected_button_Click);
			// 
			// getpeak_checked_button
			// 
			this.getpeak_checked_button.Location = new System.Drawing.Point(150, 10);
			this.getpeak_checked_button.Name = "getpeak_checked_button";
			this.getpeak_checked_button.Size = new System.Drawing.Size(130, 45);
			this.getpeak_checked_button.TabIndex = 1;
			this.getpeak_checked_button.Text = "Profile\r\nChecked Devices";
			this.getpeak_checked_button.UseVisualStyleBackColor = true;
			this.getpeak_checked_button.Click += new System.EventHandler(this.getpeak_checked_button_Click);
			// 
			// getpeak_chart_1
			// 
			chartArea2.Name = "ChartArea1";
			chartArea2.AxisX.Title = "Time (s)";
			this.getpeak_chart_1.ChartAreas.Add(chartArea2);
			legend2.Name = "Legend1";
			this.getpeak_chart_1.Legends.Add(legend2);
			this.getpeak_chart_1.Location = new System.Drawing.Point(10, 62);
			this.getpeak_chart_1.Name = "getpeak_chart_1";
			this.getpeak_chart_1.Size = new System.Drawing.Size(470, 300);
			this.getpeak_chart_1.TabIndex = 2;
			// 
			// getpeak_dgv
			// 
			this.getpeak_dgv.AllowUserToAddRows = false;
			this.getpeak_dgv.AllowUserToDeleteRows = false;
			this.getpeak_dgv.ColumnCount = 1;
			this.getpeak_dgv.Columns[0].HeaderText = "Time (s)";
			this.getpeak_dgv.Location = new System.Drawing.Point(490, 10);
			this.getpeak_dgv.Name = "getpeak_dgv";
			this.getpeak_dgv.ReadOnly = true;
			this.getpeak_dgv.RowHeadersVisible = false;
			this.getpeak_dgv.Size = new System.Drawing.Size(265, 320);
			this.getpeak_dgv.TabIndex = 3;
			// 
			// getpeak_integral_label
			// 
			this.getpeak_integral_label.Location = new System.Drawing.Point(290, 10);
			this.getpeak_integral_label.Name = "getpeak_integral_label";
			this.getpeak_integral_label.Size = new System.Drawing.Size(80, 16);
			this.getpeak_integral_label.TabIndex = 4;
			this.getpeak_integral_label.Text = "Integral:";
			// 
			// getpeak_integral_tb
			// 
			this.getpeak_integral_tb.Location = new System.Drawing.Point(380, 8);
			this.getpeak_integral_tb.Name = "getpeak_integral_tb";
			this.getpeak_integral_tb.ReadOnly = true;
			this.getpeak_integral_tb.Size = new System.Drawing.Size(100, 20);
			this.getpeak_integral_tb.TabIndex = 5;
			// 
			// getpeaks_num_peaks_label
			// 
			this.getpeaks_num_peaks_label.Location = new System.Drawing.Point(290, 26);
			this.getpeaks_num_peaks_label.Name = "getpeaks_num_peaks_label";
			this.getpeaks_num_peaks_label.Size = new System.Drawing.Size(80, 16);
			this.getpeaks_num_peaks_label.TabIndex = 6;
			this.getpeaks_num_peaks_label.Text = "Pulses:";
			// 
			// getpeaks_num_peaks_tb
			// 
			this.getpeaks_num_peaks_tb.Location = new System.Drawing.Point(380, 24);
			this.getpeaks_num_peaks_tb.Name = "getpeaks_num_peaks_tb";
			this.getpeaks_num_peaks_tb.ReadOnly = true;
			this.getpeaks_num_peaks_tb.Size = new System.Drawing.Size(100, 20);
			this.getpeaks_num_peaks_tb.TabIndex = 7;
			// 
			// getpeaks_frequency_label
			// 
			this.getpeaks_frequency_label.Location = new System.Drawing.Point(290, 42);
			this.getpeaks_frequency_label.Name = "getpeaks_frequency_label";
			this.getpeaks_frequency_label.Size = new System.Drawing.Size(80, 16);
			this.getpeaks_frequency_label.TabIndex = 8;
			this.getpeaks_frequency_label.Text = "Frequency (Hz):";
			// 
			// getpeaks_frequency_tb
			// 
			this.getpeaks_frequency_tb.Location = new System.Drawing.Point(380, 40);
			this.getpeaks_frequency_tb.Name = "getpeaks_frequency_tb";
			this.getpeaks_frequency_tb.ReadOnly = true;
			this.getpeaks_frequency_tb.Size = new System.Drawing.Size(100, 20);
			this.getpeaks_frequency_tb.TabIndex = 9;
			// 
			// getpeak_error_label
			// 
			this.getpeak_error_label.ForeColor = System.Drawing.Color.Red;
			this.getpeak_error_label.Location = new System.Drawing.Point(10, 370);
			this.getpeak_error_label.Name = "getpeak_error_label";
			this.getpeak_error_label.Size = new System.Drawing.Size(470, 30);
			this.getpeak_error_label.TabIndex = 10;
			this.getpeak_error_label.Visible = false;
			// 
			// RepeatingProfileSaveToFileButton
			// 
			this.RepeatingProfileSaveToFileButton.Location = new System.Drawing.Point(490, 340);
			this.RepeatingProfileSaveToFileButton.Name = "RepeatingProfileSaveToFileButton";
			this.RepeatingProfileSaveToFileButton.Size = new System.Drawing.Size(120, 30);
			this.RepeatingProfileSaveToFileButton.TabIndex = 11;
			this.RepeatingProfileSaveToFileButton.Text = "Save To File";
			this.RepeatingProfileSaveToFileButton.UseVisualStyleBackColor = true;
			this.RepeatingProfileSaveToFileButton.Click += new System.EventHandler(this.RepeatingProfileSaveToFileButton_Click);
			// 
			// RepeatingProfileAutoFilenameCB
			// 
			this.RepeatingProfileAutoFilenameCB.Checked = true;
			this.RepeatingProfileAutoFilenameCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.RepeatingProfileAutoFilenameCB.Location = new System.Drawing.Point(620, 345);
			this.RepeatingProfileAutoFilenameCB.Name = "RepeatingProfileAutoFilenameCB";
			this.RepeatingProfileAutoFilenameCB.Size = new System.Drawing.Size(130, 20);
			this.RepeatingProfileAutoFilenameCB.TabIndex = 12;
			this.RepeatingProfileAutoFilenameCB.Text = "Auto Filename";
			this.RepeatingProfileAutoFilenameCB.UseVisualStyleBackColor = true;
			// 
			// DefaultMessagePanel
			// 
			this.DefaultMessagePanel.BackColor = System.Drawing.Color.LightYellow;
			this.DefaultMessagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DefaultMessagePanel.Controls.Add(this.DefaultLabel);
			this.DefaultMessagePanel.Controls.Add(this.DefaultProgressBar);
			this.DefaultMessagePanel.Location = new System.Drawing.Point(380, 270);
			this.DefaultMessagePanel.Name = "DefaultMessagePanel";
			this.DefaultMessagePanel.Size = new System.Drawing.Size(420, 90);
			this.DefaultMessagePanel.TabIndex = 5;
			this.DefaultMessagePanel.Visible = false;
			// 
			// DefaultLabel
			// 
			this.DefaultLabel.Location = new System.Drawing.Point(10, 10);
			this.DefaultLabel.Name = "DefaultLabel";
			this.DefaultLabel.Size = new System.Drawing.Size(400, 40);
			this.DefaultLabel.TabIndex = 0;
			this.DefaultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DefaultProgressBar
			// 
			this.DefaultProgressBar.Location = new System.Drawing.Point(10, 56);
			this.DefaultProgressBar.Name = "DefaultProgressBar";
			this.DefaultProgressBar.Size = new System.Drawing.Size(400, 20);
			this.DefaultProgressBar.TabIndex = 1;
			this.DefaultProgressBar.Visible = false;
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1004, 630);
			this.Controls.Add(this.DefaultMessagePanel);
			this.Controls.Add(this.DeviceTreeView);
			this.Controls.Add(this.FriendlyNameGB);
			this.Controls.Add(this.MainGB);
			this.Controls.Add(this.MainTabControl);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "Flash App";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.DeviceTreeCMS.ResumeLayout(false);
			this.FriendlyNameGB.ResumeLayout(false);
			this.FriendlyNameGB.PerformLayout();
			this.MainGB.ResumeLayout(false);
			this.MainGB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainFactorSelectUD)).EndInit();
			this.MainTabControl.ResumeLayout(false);
			this.FlashSetupTab.ResumeLayout(false);
			this.FlashTriggerGB.ResumeLayout(false);
			this.FlashTriggerGB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.FlashTriggerInPrelayUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashTriggerOutDelayUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashTriggerLightLevelPrelayUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashTriggerTimeoutUD)).EndInit();
			this.FlashIntegrationGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.FlashIntegrationTimeUD)).EndInit();
			this.FlashCaptureTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.FlashResultsDGV)).EndInit();
			this.FlashProfileTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.FlashProfileChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashProfileDGV)).EndInit();
			this.RepeatingProfileSetupTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.getpeak_factor_ud)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_capture_time_ms_ud)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_capture_count_ud)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_timeout_secs_ud)).EndInit();
			this.RepeatingProfileTab.ResumeLayout(false);
			this.RepeatingProfileTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_chart_1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.getpeak_dgv)).EndInit();
			this.DefaultMessagePanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem eraseDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectedDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkedDevicesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem allDevicesToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem clearAmbientToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectedDeviceToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem checkedDevicesToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem allDevicesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveFlashSetupAndRangeSelectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem restoreDefaultsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FlashHelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.TreeView DeviceTreeView;
		private System.Windows.Forms.ContextMenuStrip DeviceTreeCMS;
		private System.Windows.Forms.ToolStripMenuItem DeviceTreeTSMSetFriendlyName;
		private System.Windows.Forms.ToolStripMenuItem DeviceTreeTSMClearFriendlyName;
		private System.Windows.Forms.GroupBox FriendlyNameGB;
		private System.Windows.Forms.TextBox FriendlyNameTB;
		private System.Windows.Forms.Button FriendlyNameStoreButton;
		private System.Windows.Forms.Button FriendlyNameCancelButton;
		private System.Windows.Forms.GroupBox MainGB;
		private System.Windows.Forms.Label MainDataDisplayLabel;
		private System.Windows.Forms.TextBox MainDataDisplayTB;
		private System.Windows.Forms.Button MainDataDisplayButton;
		private System.Windows.Forms.Button MainMoreSigFigButton;
		private System.Windows.Forms.Button MainLessSigFigButton;
		private System.Windows.Forms.Button MainZeroButton;
		private System.Windows.Forms.Button MainZeroAllButton;
		private System.Windows.Forms.Label MainFactorLabel;
		private System.Windows.Forms.NumericUpDown MainFactorSelectUD;
		private System.Windows.Forms.Label MainFactorIDLabel;
		private System.Windows.Forms.Label MainFactorSensitivityLabel;
		private System.Windows.Forms.Label SelectedDeviceRangeLabel;
		private System.Windows.Forms.ComboBox SelectedDeviceRangeSelectionCB;
		private System.Windows.Forms.Label CheckedDevicesRangeLabel;
		private System.Windows.Forms.ComboBox CheckedDevicesRangeSelectionCB;
		private System.Windows.Forms.CheckBox selected_device_5V_bias_CB;
		private System.Windows.Forms.CheckBox checked_devices_5V_bias_CB;
		private System.Windows.Forms.TabControl MainTabControl;
		private System.Windows.Forms.TabPage FlashSetupTab;
		private System.Windows.Forms.GroupBox FlashTriggerGB;
		private System.Windows.Forms.RadioButton FlashTriggerManualButton;
		private System.Windows.Forms.RadioButton FlashTriggerInButton;
		private System.Windows.Forms.ComboBox FlashTriggerInPrelayCB;
		private System.Windows.Forms.NumericUpDown FlashTriggerInPrelayUD;
		private System.Windows.Forms.RadioButton FlashTriggerOutButton;
		private System.Windows.Forms.ComboBox FlashTriggerOutDelayCB;
		private System.Windows.Forms.NumericUpDown FlashTriggerOutDelayUD;
		private System.Windows.Forms.RadioButton FlashTriggerLightLevelButton;
		private System.Windows.Forms.TextBox FlashTriggerLightLevelTB;
		private System.Windows.Forms.NumericUpDown FlashTriggerLightLevelPrelayUD;
		private System.Windows.Forms.Label FlashTriggerDelayLabel;
		private System.Windows.Forms.Label FlashTriggerTimeoutLabel;
		private System.Windows.Forms.NumericUpDown FlashTriggerTimeoutUD;
		private System.Windows.Forms.GroupBox FlashIntegrationGB;
		private System.Windows.Forms.NumericUpDown FlashIntegrationTimeUD;
		private System.Windows.Forms.RadioButton FlashIntegrationTimeMSButton;
		private System.Windows.Forms.RadioButton FlashIntegrationTimeSecButton;
		private System.Windows.Forms.CheckBox FlashSaveOnlyAboveMinCB;
		private System.Windows.Forms.Button FlashSetupAutoSetButton;
		private System.Windows.Forms.TabPage FlashCaptureTab;
		private System.Windows.Forms.Button FlashCaptureButton;
		private System.Windows.Forms.Button FlashCaptureAllButton;
		private System.Windows.Forms.Button FlashCaptureRepeatedButton;
		private System.Windows.Forms.Button FlashCaptureAllRepeatedButton;
		private System.Windows.Forms.DataGridView FlashResultsDGV;
		private System.Windows.Forms.Label FlashCaptureErrorLabel;
		private System.Windows.Forms.Button FlashCaptureSaveToFileButton;
		private System.Windows.Forms.CheckBox FlashCaptureAutoFilenameCB;
		private System.Windows.Forms.TabPage FlashProfileTab;
		private System.Windows.Forms.Button CapturePlusProfileSelectedButton;
		private System.Windows.Forms.Button CapturePlusProfileCheckedButton;
		private System.Windows.Forms.DataVisualization.Charting.Chart FlashProfileChart;
		private System.Windows.Forms.DataGridView FlashProfileDGV;
		private System.Windows.Forms.Label FlashProfileErrorLabel;
		private System.Windows.Forms.Label FlashProfileInfoLabel;
		private System.Windows.Forms.Button FlashProfileSaveToFileButton;
		private System.Windows.Forms.CheckBox FlashProfileAutoFilenameCB;
		private System.Windows.Forms.TabPage RepeatingProfileSetupTab;
		private System.Windows.Forms.Label getpeak_type_label;
		private System.Windows.Forms.ComboBox getpeak_type_cb;
		private System.Windows.Forms.Label getpeak_factor_label;
		private System.Windows.Forms.NumericUpDown getpeak_factor_ud;
		private System.Windows.Forms.Label getpeak_capture_time_label;
		private System.Windows.Forms.NumericUpDown getpeak_capture_time_ms_ud;
		private System.Windows.Forms.Label getpeak_capture_count_label;
		private System.Windows.Forms.NumericUpDown getpeak_capture_count_ud;
		private System.Windows.Forms.Label getpeak_timeout_label;
		private System.Windows.Forms.NumericUpDown getpeak_timeout_secs_ud;
		private System.Windows.Forms.TabPage RepeatingProfileTab;
		private System.Windows.Forms.Button getpeak_selected_button;
		private System.Windows.Forms.Button getpeak_checked_button;
		private System.Windows.Forms.DataVisualization.Charting.Chart getpeak_chart_1;
		private System.Windows.Forms.DataGridView getpeak_dgv;
		private System.Windows.Forms.Label getpeak_integral_label;
		private System.Windows.Forms.TextBox getpeak_integral_tb;
		private System.Windows.Forms.Label getpeaks_num_peaks_label;
		private System.Windows.Forms.TextBox getpeaks_num_peaks_tb;
		private System.Windows.Forms.Label getpeaks_frequency_label;
		private System.Windows.Forms.TextBox getpeaks_frequency_tb;
		private System.Windows.Forms.Label getpeak_error_label;
		private System.Windows.Forms.Button RepeatingProfileSaveToFileButton;
		private System.Windows.Forms.CheckBox RepeatingProfileAutoFilenameCB;
		private System.Windows.Forms.Panel DefaultMessagePanel;
		private System.Windows.Forms.Label DefaultLabel;
		private System.Windows.Forms.ProgressBar DefaultProgressBar;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
	}
}
