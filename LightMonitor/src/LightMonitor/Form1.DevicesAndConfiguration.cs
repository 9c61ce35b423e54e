using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LightMonitor
{
	public partial class Form1 : Form
	{
		rtgom_interface pr_rtg;
		// The device the tree has selected and the checked ones (null when none is checked).
		string pr_selected_device;
		string[] pr_checked_devices;
		string[] pr_rtgom_id;
		// The background worker reads the main display only while this is set. Task 3 reads the
		// current, task 6 the light level.
		bool pr_doBackgroundWorker;
		int pr_BackgroundWorkerTask;
		// Range Selection "Auto": each capture moves the range toward 5%..95% of range.
		bool pr_auto_range;
		bool pr_recording;
		StreamWriter pr_capture_file;
		bool pr_ignore_change;
		int pr_sig_figs;
		bool pr_devices_initialized;
		// User files go under Documents\<pr_rootSubDir> (Inventory, Reports).
		string pr_rootSubDir;
		// The feedback resistor used for the repeating profile.
		int pr_getpeaks_res_num;
		string flash_profile_y_axis_desc;
		bool repeated_selected_device_capture;
		bool repeated_checked_devices_capture;
		// The designer's values of the saved controls, for Restore Defaults.
		string[] pr_default_configuration;

		public Form1()
		{
			InitializeComponent();

			pr_rootSubDir = "TALDERIX";
			pr_sig_figs = 3;
			pr_BackgroundWorkerTask = 3;
			pr_getpeaks_res_num = 0;
			flash_profile_y_axis_desc = "";
			SelectedDeviceRangeSelectionCB.SelectedIndex = 0;
			CheckedDevicesRangeSelectionCB.SelectedIndex = 0;
			FlashTriggerInPrelayCB.SelectedIndex = 0;
			FlashTriggerOutDelayCB.SelectedIndex = 0;
			getpeak_type_cb.SelectedIndex = 0;
			pr_default_configuration = Array.ConvertAll(configuration_controls(), control_value);
			read_software_configuration();
			pr_auto_range = (SelectedDeviceRangeSelectionCB.SelectedIndex == 0);

			pr_rtg = new rtgom_interface(pr_rootSubDir);
			initialize_device_tree(true);
			pr_devices_initialized = true;
			if (pr_selected_device != null) {
				display_cal_factor_info();
				update_bias_checkbox();
				// A saved fixed range is applied to the selected device.
				if (!pr_auto_range) {
					SelectedDeviceRangeSelectionCB_SelectedIndexChanged(this, EventArgs.Empty);
				}
			}
			pr_doBackgroundWorker = true;
			backgroundWorker1.RunWorkerAsync();
		}

		/// <summary>
		/// Fills the tree with the device names. With scan the meters are searched for first,
		/// otherwise pr_rtgom_id is shown as it is. The selected and checked positions are kept.
		/// </summary>
		private void initialize_device_tree(bool scan)
		{
			int selected_index = (DeviceTreeView.SelectedNode == null) ? 0 : DeviceTreeView.SelectedNode.Index;
			List<int> checked_indexes = new List<int>();
			foreach (TreeNode node in DeviceTreeView.Nodes) {
				if (node.Checked) {
					checked_indexes.Add(node.Index);
				}
			}
			if (scan) {
				DefaultLabel.Text = "Locating and Initializing Devices...";
				DefaultMessagePanel.Visible = true;
				Application.DoEvents();
				pr_rtgom_id = pr_rtg.get_device_list(false);
				DefaultMessagePanel.Visible = false;
			}
			DeviceTreeView.Nodes.Clear();
			pr_selected_device = null;
			if (pr_rtgom_id == null) {
				return;
			}
			foreach (string device_name in pr_rtgom_id) {
				DeviceTreeView.Nodes.Add(device_name);
			}
			foreach (int node_index in checked_indexes) {
				if (node_index < DeviceTreeView.Nodes.Count) {
					DeviceTreeView.Nodes[node_index].Checked = true;
				}
			}
			DeviceTreeView.SelectedNode = DeviceTreeView.Nodes[Math.Min(selected_index, DeviceTreeView.Nodes.Count - 1)];
			// The tree raises AfterSelect only once it is shown.
			pr_selected_device = DeviceTreeView.SelectedNode.Text;
		}

		private void capture_checked_device_list()
		{
			List<string> names = new List<string>();
			foreach (TreeNode node in DeviceTreeView.Nodes) {
				if (node.Checked) {
					names.Add(node.Text);
				}
			}
			pr_checked_devices = (names.Count == 0) ? null : names.ToArray();
		}

		/// <summary>
		/// Shows the selected device's factor: its number, ID and sensitivity; its units become the
		/// flash profile y axis title.
		/// </summary>
		private void display_cal_factor_info()
		{
			string id_desc = null;
			string sensitivity_name = null;
			string units_desc = null;
			double factor_number = pr_rtg.getcalfactor(pr_selected_device, ref id_desc, ref sensitivity_name, ref units_desc);
			// The number shown is the one the device already uses, so it is not sent back.
			MainFactorSelectUD.ValueChanged -= MainFactorSelectUD_ValueChanged;
			if (factor_number >= 0.0) {
				MainFactorSelectUD.Value = Math.Min((decimal)factor_number, MainFactorSelectUD.Maximum);
				MainFactorIDLabel.Text = id_desc;
				MainFactorSensitivityLabel.Text = sensitivity_name;
				flash_profile_y_axis_desc = units_desc;
			} else {
				MainFactorIDLabel.Text = "N/A";
				MainFactorSensitivityLabel.Text = "N/A";
			}
			MainFactorSelectUD.ValueChanged += MainFactorSelectUD_ValueChanged;
		}

		private void update_bias_checkbox()
		{
			bool five_volt_bias = (pr_rtg.getbias(pr_selected_device) == 5.0);
			if (selected_device_5V_bias_CB.Checked != five_volt_bias) {
				// The box shows the device's state; nothing is sent back.
				pr_ignore_change = true;
				selected_device_5V_bias_CB.Checked = five_volt_bias;
			}
		}

		/// <summary>
		/// Captures one flash on every checked device at once and fills one results row each.
		/// Returns 0 when every capture worked, else the first failing status.
		/// </summary>
		private int capture_checked_devices(bool save_to_flash)
		{
			string[] range_names = new string[4] { "1mA", "3uA", "300nA", "100pA" };
			string[] sensitivity_names = new string[3] { "Low", "Med", "High" };
			ReportHelpers formatter = new ReportHelpers();
			double light_level = 0, exposure = 0, average_light_level = 0, peak_current = 0, percent_of_range = 0;
			int first_error = 0;
			int status;
			string[] devices = pr_checked_devices;
			pr_doBackgroundWorker = false;
			Module1.Sleep(500u);
			FlashCaptureErrorLabel.Visible = false;
			FlashCaptureErrorLabel.Text = "";
			Application.DoEvents();
			int trigger_mode, trigger_select, trigger_delay_msecs, trigger_timeout_secs, integration_msecs, capture_only_above_min;
			double light_level_min;
			read_flash_setup(false, out trigger_mode, out trigger_select, out trigger_delay_msecs, out light_level_min, out trigger_timeout_secs, out integration_msecs, out capture_only_above_min);
			pr_rtg.captureflash_all(devices, trigger_mode, trigger_select, light_level_min, trigger_timeout_secs, 0, trigger_delay_msecs, integration_msecs, save_to_flash ? 1 : 0, capture_only_above_min);
			FlashResultsDGV.RowCount = devices.Length;
			for (int device_index = 0; device_index < devices.Length; device_index++) {
				DataGridViewRow row = FlashResultsDGV.Rows[device_index];
				status = (int)pr_rtg.getflash(devices[device_index], ref light_level, ref exposure, ref average_light_level, ref peak_current, ref percent_of_range);
				row.Cells[0].Value = devices[device_index];
				row.Cells[6].Value = range_names[pr_rtg.get_flash_feedback_resistor_number(devices[device_index]) - 1];
				row.Cells[7].Value = sensitivity_names[pr_rtg.get_flash_voltage_sensitivity(devices[device_index])];
				if (status != 0) {
					int known = Array.IndexOf(flash_status_codes, status);
					row.Cells[1].Value = (known < 0) ? string.Format("Error({0:N0})", status) : flash_status_cells[known];
					FlashCaptureErrorLabel.Text = devices[device_index] + ": " + ((known < 0) ? "Unknown error detected." : flash_status_messages[known]);
					FlashProfileErrorLabel.Text = FlashCaptureErrorLabel.Text;
					row.Cells[2].Value = row.Cells[3].Value = row.Cells[4].Value = row.Cells[5].Value = "";
					first_error = (first_error == 0) ? status : first_error;
					if (status == -513 && pr_auto_range) {
						auto_range_next_capture(100.0, devices[device_index]);
					}
					continue;
				}
				row.Cells[1].Value = formatter.get_scientific_notation(exposure, 3);
				row.Cells[2].Value = formatter.get_scientific_notation(light_level, 3);
				row.Cells[3].Value = formatter.get_scientific_notation(average_light_level, 3);
				row.Cells[4].Value = formatter.get_scientific_notation(peak_current, 3);
				row.Cells[5].Value = string.Format("{0:N0}", percent_of_range);
				if ((percent_of_range < 5.0 || percent_of_range > 95.0) && first_error == 0) {
					bool below = percent_of_range < 5.0;
					FlashCaptureErrorLabel.Text = devices[device_index] + ": Peak percent of range is " + (below ? "below 5%.  " : "above 95%.  ")
						+ (pr_auto_range ? "Next capture will auto-" + (below ? "increase" : "decrease") + " Range Selection if possible." : (below ? "Increase" : "Decrease") + " Range Selection value if possible.");
					FlashProfileErrorLabel.Text = FlashCaptureErrorLabel.Text;
				}
				if (pr_auto_range) {
					auto_range_next_capture(percent_of_range, devices[device_index]);
				}
			}
			check_for_recording();
			// A label on a tab that is not shown reads back as not Visible, so the text decides.
			bool warning = (FlashCaptureErrorLabel.Text != "");
			FlashCaptureErrorLabel.Visible = warning;
			FlashProfileErrorLabel.Visible = save_to_flash && warning;
			pr_doBackgroundWorker = true;
			return first_error;
		}

		// The capture statuses capture_selected_device names, with their grid text and message.
		static readonly int[] flash_status_codes = { -513, -512, -511, -510, -999 };
		static readonly string[] flash_status_cells = { "Bad Trigger Value", "Trigger Timeout", "Erase Data", "Select Factor", "Flash Not Supported" };
		static readonly string[] flash_status_messages = {
			"Range/sensitivity combination cannot read as high as Minimum Light Level.",
			"Trigger not sensed within Timeout period.",
			"Data found on device.  Erase with Erase from File menu.",
			"A valid Factor must be selected to detect flash light level.",
			"Flash capture is not supported on this device."
		};

		/// <summary>
		/// Moves the device one Range Selection step toward 5%..95% of range for the next capture:
		/// more sensitive below 5%, less sensitive above 95%, within the list's fixed ranges.
		/// </summary>
		private void auto_range_next_capture(double percent_of_range, string device)
		{
			int range_index = (pr_rtg.get_flash_feedback_resistor_number(device) - 1) * 3 + pr_rtg.get_flash_voltage_sensitivity(device) + 1;
			if (percent_of_range < 5.0 && range_index < 12) {
				range_index++;
			} else if (percent_of_range > 95.0 && range_index > 1) {
				range_index--;
			} else {
				return;
			}
			pr_rtg.usefeedbackres(device, (range_index - 1) / 3 + 1, false, false, false);
			pr_rtg.set_flash_voltage_sensitivity(device, (range_index - 1) % 3);
		}

		private void profile_selected_device()
		{
			show_flash_profiles(new string[] { pr_selected_device }, false);
		}

		private void profile_checked_devices_in_parallel()
		{
			show_flash_profiles(pr_checked_devices, true);
		}

		/// <summary>
		/// Reads the profile each device stored with its capture (in parallel when asked), puts it in
		/// the profile table and chart.
		/// </summary>
		private int show_flash_profiles(string[] devices, bool in_parallel)
		{
			double[][] times = new double[devices.Length][];
			double[][] values = new double[devices.Length][];
			double[] status = new double[devices.Length];
			int longest = 0;
			pr_doBackgroundWorker = false;
			Module1.Sleep(500u);
			if (in_parallel) {
				System.Threading.Tasks.Parallel.For(0, devices.Length, i => status[i] = pr_rtg.getlogdata(devices[i], ref times[i], ref values[i]));
			} else {
				status[0] = pr_rtg.getlogdata(devices[0], ref times[0], ref values[0]);
			}
			for (int device_index = 0; device_index < devices.Length; device_index++) {
				if (status[device_index] != 0.0) {
					FlashProfileErrorLabel.Text = "Error reading the profile from " + devices[device_index] + ".";
					FlashProfileErrorLabel.Visible = true;
					pr_doBackgroundWorker = true;
					return (int)status[device_index];
				}
				longest = (times[device_index].Length > times[longest].Length) ? device_index : longest;
			}
			build_flash_profile_table(times[longest].Length, devices);
			flash_profile_table_addcoldata(0, times[longest]);
			FlashProfileChart.Series.Clear();
			for (int device_index = 0; device_index < devices.Length; device_index++) {
				flash_profile_table_addcoldata(device_index + 1, values[device_index]);
				Series series = FlashProfileChart.Series.Add(devices[device_index]);
				series.ChartType = SeriesChartType.Line;
				series.LegendText = devices[device_index];
				series.Points.DataBindXY(times[device_index], values[device_index]);
			}
			FlashProfileChart.ChartAreas["ChartArea1"].AxisY.Title = flash_profile_y_axis_desc;
			FlashProfileInfoLabel.Text = string.Format("{0} points per device, {1:G3} s apart.", times[longest].Length, (times[longest].Length > 1) ? times[longest][1] : 0.0);
			FlashProfileInfoLabel.Visible = true;
			pr_doBackgroundWorker = true;
			return 0;
		}

		private void set_all_to_auto_rf()
		{
			if (pr_rtgom_id == null) {
				return;
			}
			pr_doBackgroundWorker = false;
			Module1.Sleep(500u);
			foreach (string device in pr_rtgom_id) {
				pr_rtg.usefeedbackres(device, 0, false, false, false);
			}
		}

		/// <summary>
		/// The controls File > Save Flash Setup and Range Selection keeps, one "name=value" line
		/// each in Documents\pr_rootSubDir\Inventory\Flash App Configuration.txt.
		/// </summary>
		private Control[] configuration_controls()
		{
			return new Control[] {
				FlashTriggerManualButton, FlashTriggerInButton, FlashTriggerInPrelayCB, FlashTriggerInPrelayUD,
				FlashTriggerOutButton, FlashTriggerOutDelayCB, FlashTriggerOutDelayUD, FlashTriggerLightLevelButton,
				FlashTriggerLightLevelTB, FlashTriggerLightLevelPrelayUD, FlashTriggerTimeoutUD, FlashIntegrationTimeUD,
				FlashIntegrationTimeMSButton, FlashIntegrationTimeSecButton, FlashSaveOnlyAboveMinCB,
				SelectedDeviceRangeSelectionCB, CheckedDevicesRangeSelectionCB, FlashCaptureAutoFilenameCB,
				FlashProfileAutoFilenameCB, getpeak_type_cb, getpeak_factor_ud, getpeak_capture_time_ms_ud,
				getpeak_capture_count_ud, getpeak_timeout_secs_ud, RepeatingProfileAutoFilenameCB
			};
		}

		private string configuration_file_name()
		{
			return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), pr_rootSubDir), "Inventory"), "Flash App Configuration.txt");
		}

		private static string control_value(Control control)
		{
			if (control is NumericUpDown) {
				return ((NumericUpDown)control).Value.ToString(CultureInfo.InvariantCulture);
			}
			if (control is ComboBox) {
				return ((ComboBox)control).SelectedIndex.ToString();
			}
			if (control is RadioButton) {
				return ((RadioButton)control).Checked.ToString();
			}
			if (control is CheckBox) {
				return ((CheckBox)control).Checked.ToString();
			}
			return control.Text;
		}

		/// <summary>
		/// Sets the saved controls from the values, in configuration_controls order. The range
		/// lists change only what is shown: no device is set while this runs.
		/// </summary>
		private void apply_configuration(string[] values)
		{
			Control[] controls = configuration_controls();
			bool devices_initialized = pr_devices_initialized;
			pr_devices_initialized = false;
			for (int control_index = 0; control_index < controls.Length && control_index < values.Length; control_index++) {
				Control control = controls[control_index];
				string value = values[control_index];
				if (control is NumericUpDown) {
					NumericUpDown up_down = (NumericUpDown)control;
					up_down.Value = decimal.Parse(value, CultureInfo.InvariantCulture);
				} else if (control is ComboBox) {
					((ComboBox)control).SelectedIndex = int.Parse(value);
				} else if (control is RadioButton) {
					((RadioButton)control).Checked = bool.Parse(value);
				} else if (control is CheckBox) {
					((CheckBox)control).Checked = bool.Parse(value);
				} else {
					control.Text = value;
				}
			}
			pr_devices_initialized = devices_initialized;
			pr_auto_range = (SelectedDeviceRangeSelectionCB.SelectedIndex == 0);
		}

		private void write_software_configuration()
		{
			Control[] controls = configuration_controls();
			string[] lines = new string[controls.Length];
			for (int control_index = 0; control_index < controls.Length; control_index++) {
				lines[control_index] = controls[control_index].Name + "=" + control_value(controls[control_index]);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(configuration_file_name()));
			File.WriteAllLines(configuration_file_name(), lines);
		}

		/// <summary>
		/// Applies the saved configuration, when there is one; a line naming no saved control is
		/// skipped.
		/// </summary>
		private void read_software_configuration()
		{
			if (!File.Exists(configuration_file_name())) {
				return;
			}
			Control[] controls = configuration_controls();
			string[] values = Array.ConvertAll(controls, control_value);
			foreach (string line in File.ReadAllLines(configuration_file_name())) {
				int control_index = Array.FindIndex(controls, control => line.StartsWith(control.Name + "="));
				if (control_index >= 0) {
					values[control_index] = line.Substring(controls[control_index].Name.Length + 1);
				}
			}
			apply_configuration(values);
		}

		/// <summary>
		/// Puts the saved controls back to their first values and removes the saved configuration,
		/// so the next start uses the defaults too.
		/// </summary>
		private void restore_default_configuration()
		{
			apply_configuration(pr_default_configuration);
			if (File.Exists(configuration_file_name())) {
				File.Delete(configuration_file_name());
			}
		}

		/// <summary>
		/// Reads the selected device for the main display every 250 ms while pr_doBackgroundWorker is
		/// set, and runs the repeated captures on the window's thread while they are switched on.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			double reading;
			while (!backgroundWorker1.CancellationPending) {
				string device = pr_selected_device;
				if (pr_doBackgroundWorker && pr_devices_initialized && device != null) {
					if (repeated_selected_device_capture || repeated_checked_devices_capture) {
						Invoke((MethodInvoker)run_repeated_capture);
					} else {
						reading = (pr_BackgroundWorkerTask == 6) ? pr_rtg.getlightlevel(device) : pr_rtg.getcurrent(device);
						backgroundWorker1.ReportProgress(pr_BackgroundWorkerTask, reading);
					}
				}
				Module1.Sleep(250u);
			}
		}

		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			double reading = (double)e.UserState;
			if (e.ProgressPercentage != pr_BackgroundWorkerTask) {
				return;
			}
			if (reading == -500.0) {
				MainDataDisplayTB.Text = "No Factor";
			} else if (reading == -502.0) {
				MainDataDisplayTB.Text = "Saturated";
			} else if (reading <= -994.0) {
				MainDataDisplayTB.Text = "No Reading";
			} else {
				MainDataDisplayTB.Text = new ReportHelpers().get_scientific_notation(reading, pr_sig_figs);
			}
		}

		private void run_repeated_capture()
		{
			if (!pr_doBackgroundWorker) {
				return;
			}
			if (repeated_selected_device_capture) {
				capture_selected_device(false, false, 0);
			} else if (pr_checked_devices != null) {
				capture_checked_devices(false);
			}
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			pr_doBackgroundWorker = false;
			backgroundWorker1.CancelAsync();
			if (pr_recording) {
				pr_recording = false;
				pr_capture_file.Close();
			}
		}
	}
}
