/*
 * Runs flash captures on the selected light-measuring device through pr_rtg and shows the results
 * in a Windows Forms grid. capture_selected_device first gets the trigger, timeout and integration
 * settings from read_flash_setup, then asks for a capture. On success it fetches the readings and
 * fills FlashResultsDGV, check_for_recording appends that grid to the open capture file, and range
 * warnings are raised. set_range_based_on_flash_signal calls capture_selected_device again and
 * again in silent mode, stepping the range selection down from the most sensitive setting, to find
 * a range that does not saturate. The two profile-table methods size FlashProfileDGV and fill one
 * column with values in scientific notation.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


namespace LightMonitor
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Returns the negative device code when the capture fails. On success it returns the
		/// truncated percent of range if silent, and otherwise capture_result, which is 0.
		/// manual_voltage_gain_stage is not read here.
		/// </summary>
		private int capture_selected_device([MarshalAs(UnmanagedType.U1)] bool save_to_flash, [MarshalAs(UnmanagedType.U1)] bool silent, int manual_voltage_gain_stage)
		{
			double percent_of_range = default(double);
			int trigger_mode = default(int);
			// Indexed by the device's feedback resistor number minus one, so resistor numbers 1 to
			// 4 map to these four names.
			string[] range_names = new string[4]
			{
				"1mA",
				"3uA",
				"300nA",
				"100pA"
			};
			// Indexed directly by the flash voltage sensitivity, so the valid values are 0 to 2.
			string[] sensitivity_names = new string[3]
			{
				"Low",
				"Med",
				"High"
			};
			double light_level = default(double);
			double peak_current = default(double);
			double average_light_level = default(double);
			double exposure = default(double);
			// Cleared for the duration of the capture and set again just before the final return.
			pr_doBackgroundWorker = false;
			Module1.Sleep(500u);
			FlashCaptureErrorLabel.Visible = false;
			// Lets the hidden error label repaint before the capture call, which can wait for a
			// trigger.
			System.Windows.Forms.Application.DoEvents();
			int trigger_select, trigger_delay_msecs, trigger_timeout_secs, integration_msecs, capture_only_above_min;
			double light_level_min;
			read_flash_setup(silent, out trigger_mode, out trigger_select, out trigger_delay_msecs, out light_level_min, out trigger_timeout_secs, out integration_msecs, out capture_only_above_min);
			// The sixth argument is passed as a constant 0, and capture_only_above_min is only ever
			// 0 or 1 from the checkbox.
			double capture_result = pr_rtg.captureflash(pr_selected_device, trigger_mode, trigger_select, light_level_min, trigger_timeout_secs, 0, trigger_delay_msecs, integration_msecs, save_to_flash ? 1 : 0, capture_only_above_min, rearm_enable: true);
			// Row 0 columns: 0 device, 1 exposure (or an error word), 2 light level, 3 average, 4
			// peak current, 5 percent of range, 6 range, 7 sensitivity. The device, range and
			// sensitivity cells are filled before the result is checked, so they show on failure
			// too.
			FlashResultsDGV.Rows[0].Cells[0].Value = pr_selected_device;
			ReportHelpers formatter = new ReportHelpers();
			int flash_voltage_sensitivity = pr_rtg.get_flash_voltage_sensitivity(pr_selected_device);
			int feedback_resistor_index = pr_rtg.get_flash_feedback_resistor_number(pr_selected_device) - 1;
			FlashResultsDGV.Rows[0].Cells[6].Value = string.Format(range_names[feedback_resistor_index]);
			FlashResultsDGV.Rows[0].Cells[7].Value = string.Format(sensitivity_names[flash_voltage_sensitivity]);
			// Exactly 0.0 means success; any other value is treated as an error code in the switch
			// below.
			if (capture_result == 0.0)
			{
				// Keeps a single row, so check_for_recording writes one line per capture.
				FlashResultsDGV.RowCount = 1;
				pr_rtg.getflash(pr_selected_device, ref light_level, ref exposure, ref average_light_level, ref peak_current, ref percent_of_range);
				FlashResultsDGV.Rows[0].Cells[1].Value = string.Format(formatter.get_scientific_notation(exposure, 3));
				FlashResultsDGV.Rows[0].Cells[2].Value = string.Format(formatter.get_scientific_notation(light_level, 3));
				FlashResultsDGV.Rows[0].Cells[3].Value = string.Format(formatter.get_scientific_notation(average_light_level, 3));
				FlashResultsDGV.Rows[0].Cells[4].Value = string.Format(formatter.get_scientific_notation(peak_current, 3));
				// N0 rounds for display while the returns cast truncates, so 47.6 shows as "48"
				// but is returned as 47.
				FlashResultsDGV.Rows[0].Cells[5].Value = string.Format("{0:N0}", percent_of_range);
				if (silent)
				{
					// Silent callers get the truncated percent and skip recording, the range
					// warnings and auto-ranging.
					return (int)percent_of_range;
				}
				check_for_recording();
				// Below 5% and above 95% are checked separately; at most one can hold. The profile
				// label's text is set either way but is shown only when saving to flash.
				if (percent_of_range < 5.0)
				{
					FlashCaptureErrorLabel.Visible = true;
					if (save_to_flash)
					{
						FlashProfileErrorLabel.Visible = true;
					}
					if (!pr_auto_range)
					{
						FlashCaptureErrorLabel.Text = "Peak percent of range is below 5%.  Increase Range Selection value if possible.";
						FlashProfileErrorLabel.Text = "Peak percent of range is below 5%.  Increase Range Selection value if possible.";
					}
					else
					{
						FlashCaptureErrorLabel.Text = "Peak percent of range is below 5%.  Next capture will auto-increase Range Selection if possible.";
						FlashProfileErrorLabel.Text = "Peak percent of range is below 5%.  Next capture will auto-increase Range Selection if possible.";
					}
				}
				if (percent_of_range > 95.0)
				{
					FlashCaptureErrorLabel.Visible = true;
					if (save_to_flash)
					{
						FlashProfileErrorLabel.Visible = true;
					}
					if (!pr_auto_range)
					{
						FlashCaptureErrorLabel.Text = "Peak percent of range is above 95%.  Decrease Range Selection value if possible.";
						FlashProfileErrorLabel.Text = "Peak percent of range is above 95%.  Decrease Range Selection value if possible.";
					}
					else
					{
						FlashCaptureErrorLabel.Text = "Peak percent of range is above 95%.  Next capture will auto-decrease Range Selection if possible.";
						FlashProfileErrorLabel.Text = "Peak percent of range is above 95%.  Next capture will auto-decrease Range Selection if possible.";
					}
				}
				// Every successful capture feeds its percent of range to auto_range_next_capture
				// when auto-ranging is on, not just out-of-band ones.
				if (pr_auto_range)
				{
					auto_range_next_capture(percent_of_range, pr_selected_device);
				}
			}
			else
			{
				// A silent failure returns the code, leaving the grid with only the device, range
				// and sensitivity cells updated.
				if (silent)
				{
					return (int)capture_result;
				}
				FlashCaptureErrorLabel.Visible = true;
				switch ((int)capture_result)
				{
				case -513:
					FlashResultsDGV.Rows[0].Cells[1].Value = string.Format("Bad Trigger Value");
					FlashCaptureErrorLabel.Text = "Range/sensitivity combination cannot read as high as Minimum Light Level.";
					FlashProfileErrorLabel.Text = "Range/sensitivity combination cannot read as high as Minimum Light Level.";
					if (pr_auto_range)
					{
						// Passes 100 so the next capture is ranged as if the peak had filled the
						// whole range.
						auto_range_next_capture(100.0, pr_selected_device);
					}
					break;
				case -512:
					FlashResultsDGV.Rows[0].Cells[1].Value = string.Format("Trigger Timeout");
					FlashCaptureErrorLabel.Text = "Trigger not sensed within Timeout period.";
					FlashProfileErrorLabel.Text = "Trigger not sensed within Timeout period.";
					break;
				case -511:
					FlashResultsDGV.Rows[0].Cells[1].Value = string.Format("Erase Data");
					FlashCaptureErrorLabel.Text = "Data found on device.  Erase with Erase from File menu.";
					FlashProfileErrorLabel.Text = "Data found on device.  Erase with Erase from File menu.";
					break;
				case -510:
					FlashResultsDGV.Rows[0].Cells[1].Value = string.Format("Select Factor");
					FlashCaptureErrorLabel.Text = "A valid Factor must be selected to detect flash light level.";
					FlashProfileErrorLabel.Text = "A valid Factor must be selected to detect flash light level.";
					break;
				case -999:
					FlashResultsDGV.Rows[0].Cells[1].Value = string.Format("Flash Not Supported");
					FlashCaptureErrorLabel.Text = "Flash capture is not supported on this device.";
					FlashProfileErrorLabel.Text = "Flash capture is not supported on this device.";
					break;
				default:
					// Unknown codes are shown as a number, e.g. -7 becomes "Error(-7)".
					FlashResultsDGV.Rows[0].Cells[1].Value = string.Format("Error({0:N0})", capture_result);
					FlashCaptureErrorLabel.Text = "Unknown error detected.";
					FlashProfileErrorLabel.Text = "Unknown error detected.";
					break;
				}
				// Clears the measurement cells so values from an earlier successful capture are
				// not left beside the error.
				FlashResultsDGV.Rows[0].Cells[2].Value = "";
				FlashResultsDGV.Rows[0].Cells[3].Value = "";
				FlashResultsDGV.Rows[0].Cells[4].Value = "";
				FlashResultsDGV.Rows[0].Cells[5].Value = "";
				if (save_to_flash)
				{
					FlashProfileErrorLabel.Visible = true;
				}
			}
			pr_doBackgroundWorker = true;
			return (int)capture_result;
		}

		/// <summary>
		/// Reads the Flash Setup tab for a capture: the trigger and its delay, the minimum light level,
		/// the timeout, the integration time (kept within 1 ms..40 s, with a message unless silent) and
		/// whether only the profile above the minimum is saved.
		/// </summary>
		private void read_flash_setup([MarshalAs(UnmanagedType.U1)] bool silent, out int trigger_mode, out int trigger_select, out int trigger_delay_msecs, out double light_level_min, out int trigger_timeout_secs, out int integration_msecs, out int capture_only_above_min)
		{
			// Defaults so that every out parameter is assigned even if no trigger button is
			// checked.
			trigger_mode = 0;
			capture_only_above_min = 0;
			trigger_select = 0;
			trigger_delay_msecs = 0;
			// The checks run in order, so a later checked button overrides an earlier one. Modes
			// are 0 trigger in, 1 trigger out, 2 light level and 3 manual, and manual overrides
			// all of them.
			if (FlashTriggerInButton.Checked)
			{
				trigger_mode = 0;
				trigger_select = FlashTriggerInPrelayCB.SelectedIndex;
				trigger_delay_msecs = (int)FlashTriggerInPrelayUD.Value;
			}
			if (FlashTriggerOutButton.Checked)
			{
				trigger_mode = 1;
				trigger_select = FlashTriggerOutDelayCB.SelectedIndex;
				trigger_delay_msecs = (int)FlashTriggerOutDelayUD.Value;
			}
			light_level_min = 0.0;
			if (FlashTriggerLightLevelButton.Checked)
			{
				trigger_mode = 2;
				trigger_delay_msecs = (int)FlashTriggerLightLevelPrelayUD.Value;
				// On a parse failure TryParse leaves light_level_min at 0, and the capture goes
				// ahead with that; the message is skipped when silent.
				if (!double.TryParse(FlashTriggerLightLevelTB.Text, out light_level_min) && !silent)
				{
					System.Windows.Forms.MessageBox.Show("Illegal Minimum Light Level.  Ignoring value.", "");
				}
			}
			trigger_mode = (FlashTriggerManualButton.Checked ? 3 : trigger_mode);
			trigger_timeout_secs = (int)FlashTriggerTimeoutUD.Value;
			integration_msecs = (int)FlashIntegrationTimeUD.Value;
			// The control holds seconds when this button is checked, e.g. 2 becomes 2000 ms.
			if (FlashIntegrationTimeSecButton.Checked)
			{
				integration_msecs *= 1000;
			}
			// Keeps the integration time within 1 ms to 40000 ms, e.g. 45 s gives 45000 ms and is
			// cut to 40000, writing 40 back to the control.
			if (integration_msecs > 40000)
			{
				FlashIntegrationTimeUD.Value = 40m;
				if (!silent)
				{
					System.Windows.Forms.MessageBox.Show("Integration time greater than 40 seconds.  Setting to 40s.", "");
				}
				integration_msecs = 40000;
			}
			else if (integration_msecs < 1)
			{
				// Any value below 1 ms, such as 0, becomes 1 ms and the control is set to 1.
				FlashIntegrationTimeUD.Value = 1m;
				if (!silent)
				{
					System.Windows.Forms.MessageBox.Show("Integration time less than 1 milliseconds.  Setting to 1ms.", "");
				}
				integration_msecs = 1;
			}
			// 1 when the checkbox is checked and 0 otherwise, passed on to captureflash as its
			// save-only-above-minimum flag.
			capture_only_above_min = 0;
			if (FlashSaveOnlyAboveMinCB.Checked)
			{
				capture_only_above_min = 1;
			}
		}

		/// <summary>
		/// Sizes the profile table to row_count rows and one column more than there are devices.
		/// Device names become the headers of columns 1 to n, and column 0 gets no header here.
		/// With no devices the loop is skipped, leaving a single column. Always returns 0.
		/// </summary>
		private int build_flash_profile_table(int row_count, string[] device_names)
		{
			FlashProfileDGV.RowCount = row_count;
			FlashProfileDGV.ColumnCount = device_names.Length + 1;
			int device_index = 0;
			if (device_index < device_names.Length)
			{
				int column_index;
				do
				{
					column_index = device_index + 1;
					FlashProfileDGV.Columns[column_index].HeaderText = device_names[device_index];
					device_index = column_index;
				}
				while (device_index < device_names.Length);
			}
			return 0;
		}

		/// <summary>
		/// Writes row_data down the given column, one value per row. The table grows when row_data
		/// is longer but never shrinks, so rows past row_data keep their old values. Always returns
		/// 0.
		/// </summary>
		private int flash_profile_table_addcoldata(int column, double[] row_data)
		{
			ReportHelpers formatter = new ReportHelpers();
			int row_count = row_data.Length;
			if (FlashProfileDGV.RowCount < row_count)
			{
				FlashProfileDGV.RowCount = row_count;
			}
			int row_index = 0;
			if (row_index < row_data.Length)
			{
				do
				{
					// Uses three digits of scientific notation, as for the results grid.
					FlashProfileDGV.Rows[row_index].Cells[column].Value = string.Format(formatter.get_scientific_notation(row_data[row_index], 3));
					row_index++;
				}
				while (row_index < row_data.Length);
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 without writing when not recording; otherwise writes every grid row to
		/// pr_capture_file and returns 0.
		/// </summary>
		private int check_for_recording()
		{
			if (!pr_recording)
			{
				return 1;
			}
			DataGridView flashResultsDGV = FlashResultsDGV;
			int row_index = 0;
			if (row_index < flashResultsDGV.RowCount)
			{
				do
				{
					// Each line starts with its own timestamp (day, abbreviated month, year,
					// 24-hour time), followed by every cell in column order, separated by commas.
					string text = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
					int column_index = 0;
					if (column_index < flashResultsDGV.ColumnCount)
					{
						do
						{
							text = text + "," + flashResultsDGV.Rows[row_index].Cells[column_index].Value.ToString();
							column_index++;
						}
						while (column_index < flashResultsDGV.ColumnCount);
					}
					pr_capture_file.WriteLine(text);
					row_index++;
				}
				while (row_index < flashResultsDGV.RowCount);
			}
			return 0;
		}

		/// <summary>
		/// Returns -1 when the user declines, 0 once a range reads under 95%, -2 on an error that
		/// stops the search, and -3 when no tried range got under 95%.
		/// </summary>
		private int set_range_based_on_flash_signal()
		{
			int start_index = 9;
			if (System.Windows.Forms.MessageBox.Show("Multipe flash samples will be taken to determine the best Range Selection.\r\n\r\nSetup requirements:\r\n1. Set the flash integration time for greater than flash time (to ensure the peak is caught).\r\n2. Either setup a repeated flash or use the minimum light level feature with repeated or manual flash.\r\n\r\nContinue?", "Auto-Set Fixed Range Selection", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return -1;
			}
			DefaultLabel.Text = "";
			DefaultMessagePanel.Visible = true;
			System.Windows.Forms.Application.DoEvents();
			// Devices of generation 2 or higher start at index 9. Lower generations start at index
			// 1, so they try only that one range. For example, generation 1 gives 1 and keeps it,
			// and generation 3 gives 9 and keeps it.
			int generation = (int)pr_rtg.getgeneration(pr_selected_device);
			start_index = ((generation >= 2) ? 9 : 1);
			start_index = ((generation <= 2) ? start_index : 9);
			// Counts down to index 1, so index 0, the default restored on error, is never tried.
			// The status text shown is the case for range_index - 1, e.g. index 9 shows the 300nA
			// high-sensitivity message.
			for (int range_index = start_index; range_index >= 1; range_index--)
			{
				SelectedDeviceRangeSelectionCB.SelectedIndex = range_index;
				switch (range_index - 1)
				{
				case 0:
					DefaultLabel.Text = "Setting to 1mA range with low sensitivity.";
					break;
				case 1:
					DefaultLabel.Text = "Setting to 1mA range with meduim sensitivity.";
					break;
				case 2:
					DefaultLabel.Text = "Setting to 1mA range with high sensitivity.";
					break;
				case 3:
					DefaultLabel.Text = "Setting to 3uA range with low sensitivity.";
					break;
				case 4:
					DefaultLabel.Text = "Setting to 3uA range with medium sensitivity.";
					break;
				case 5:
					DefaultLabel.Text = "Setting to 3uA range with high sensitivity.";
					break;
				case 6:
					DefaultLabel.Text = "Setting to 300nA range with low sensitivity.";
					break;
				case 7:
					DefaultLabel.Text = "Setting to 300nA range with medium sensitivity.";
					break;
				case 8:
					DefaultLabel.Text = "Setting to 300nA range with high sensitivity.";
					break;
				case 9:
					DefaultLabel.Text = "Setting to 100pA range with low sensitivity.";
					break;
				case 10:
					DefaultLabel.Text = "Setting to 100pA range with medium sensitivity.";
					break;
				case 11:
					DefaultLabel.Text = "Setting to 100pA range with high sensitivity.";
					break;
				}
				System.Windows.Forms.Application.DoEvents();
				// Silent, no flash save: returns the truncated percent of range, or a negative
				// code.
				int capture_result = capture_selected_device(false, true, 0);
				if (capture_result < 0)
				{
					// A timeout, or a range that cannot read as high as the trigger level, moves on
					// to the next, less sensitive range. Because range_index is always at least 1
					// here, neither aborts the loop.
					if ((capture_result == -512 || capture_result == -513) && range_index != 0)
					{
						continue;
					}
					string text;
					switch (capture_result)
					{
					case -512:
						text = "Trigger not sensed within Timeout period.";
						break;
					case -511:
						text = "Data found on device.  Erase with Erase from File menu.";
						break;
					case -999:
						text = "Flash capture is not supported on this device.";
						break;
					case -510:
						text = "A valid Factor must be selected to detect flash light level.";
						break;
					default:
						text = "Unknown error detected.";
						break;
					}
					// On an error that ends the search, both range selectors go back to index 0.
					// The checked-devices selector changes only when pr_checked_devices is set.
					text += "\r\n\r\nRestoring range and sensitivity settings to defaults.";
					System.Windows.Forms.MessageBox.Show(text);
					DefaultMessagePanel.Visible = false;
					SelectedDeviceRangeSelectionCB.SelectedIndex = 0;
					if (pr_checked_devices != null)
					{
						CheckedDevicesRangeSelectionCB.SelectedIndex = 0;
					}
					return -2;
				}
				// The ranges are tried from the most sensitive down, so the first one under 95%
				// (the result is truncated) is the most sensitive one that is not saturated.
				if (capture_result < 95)
				{
					SelectedDeviceRangeSelectionCB.SelectedIndex = range_index;
					if (pr_checked_devices != null)
					{
						CheckedDevicesRangeSelectionCB.SelectedIndex = range_index;
					}
					System.Windows.Forms.MessageBox.Show("Range and sensitivity successfully set.");
					DefaultMessagePanel.Visible = false;
					return 0;
				}
			}
			// Also reached when every tried range timed out or returned -513, since those cases
			// continue the loop.
			System.Windows.Forms.MessageBox.Show("Signal still saturated.  Using lowest gain settings.");
			// Sets the selected and the checked devices' range to index 1, the lowest gain.
			SelectedDeviceRangeSelectionCB.SelectedIndex = 1;
			if (pr_checked_devices != null)
			{
				CheckedDevicesRangeSelectionCB.SelectedIndex = 1;
			}
			DefaultMessagePanel.Visible = false;
			// Distinguishes this fallback from success (0) so callers can tell that the lowest
			// gain was forced.
			return -3;
		}
	}
}
