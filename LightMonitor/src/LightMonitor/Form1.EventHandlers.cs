	/*
	 * Handles the main form's menu, button, tree and control events for a group of measuring
	 * devices, each addressed by its tree-node text and driven through pr_rtg. The events cover
	 * capture, profiling, zeroing, range and calibration factor, friendly names, bias, log
	 * erasing, ambient clearing and CSV export. Most handlers that send device commands first
	 * clear pr_doBackgroundWorker and pause with Module1.Sleep, then issue the commands and set
	 * the flag again, so the background polling is idle while the commands run. Long operations
	 * show DefaultMessagePanel and call Application.DoEvents so the message paints before the
	 * blocking work starts. The handlers share state kept on the form: pr_selected_device,
	 * pr_checked_devices (a null value is treated as nothing checked), the repeated-capture flags,
	 * pr_ignore_change, and pr_recording with its open pr_capture_file.
	 */
	using System;
	using System.Threading;
	using System.Timers;
	using System.Windows.Forms;
	namespace LightMonitor
	{
		public partial class Form1 : System.Windows.Forms.Form
		{
			/// <summary>
			/// Runs one capture of the selected device with all-false/zero arguments; the
			/// capture-plus-profile handler makes the same call with the first argument true. The
			/// returned status is not used here, so errors are only shown by whatever
			/// capture_selected_device does itself.
			/// </summary>
			private void FlashCaptureButton_Click(object sender, System.EventArgs e)
			{
				DefaultLabel.Text = "Capturing flash results...";
				DefaultMessagePanel.Visible = true;
				FlashCaptureErrorLabel.Visible = false;
				// Lets the form repaint so the wait message and the hidden error label are visible
				// before the blocking capture starts; without it the panel could appear only after
				// the capture is over.
				Application.DoEvents();
				capture_selected_device(false, false, 0);
				DefaultMessagePanel.Visible = false;
				return;
			}
			/// <summary>
			/// The node text becomes the key passed to every pr_rtg call for the selected device.
			/// Calibration and bias displays query the device, so they are refreshed only once
			/// pr_devices_initialized is set; before that only the name is stored.
			/// </summary>
			private void DeviceTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
			{
				pr_selected_device = DeviceTreeView.SelectedNode.Text;
				if (pr_devices_initialized) {
					display_cal_factor_info();
					update_bias_checkbox();
				}
				return;
			}
			/// <summary>
			/// Every check or uncheck rebuilds the checked-device list from the tree, so
			/// pr_checked_devices reflects the tree after each click.
			/// </summary>
			private void DeviceTreeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
			{
				capture_checked_device_list();
				return;
			}
			/// <summary>
			/// Toggles the background task code between 3 and 6, pairing 3 with the "Current" label
			/// and 6 with "Light Level". Any value other than 3, including a starting value that is
			/// neither, switches to 3 and "Current".
			/// </summary>
			private void MainDataDisplayButton_Click(object sender, System.EventArgs e)
			{
				if (pr_BackgroundWorkerTask == 3) {
					MainDataDisplayLabel.Text = "Light Level";
					pr_BackgroundWorkerTask = 6;
				} else {
					MainDataDisplayLabel.Text = "Current";
					pr_BackgroundWorkerTask = 3;
				}
				return;
			}
			private void MainMoreSigFigButton_Click(object sender, System.EventArgs e)
			{
				// Keeps pr_sig_figs within 1 to 3; at 3 a further click has no effect.
				if (pr_sig_figs < 3) {
					pr_sig_figs++;
				}
				return;
			}
			private void MainLessSigFigButton_Click(object sender, System.EventArgs e)
			{
				// Lower bound of the same 1 to 3 range; at 1 the click is ignored.
				if (pr_sig_figs > 1) {
					pr_sig_figs--;
				}
				return;
			}
			/// <summary>
			/// Zeroes only the selected device: it saves its flash feedback resistor, switches to
			/// resistor 0, waits for the reading to settle, takes the ambient level and, when that
			/// succeeds, stores and applies a user dark value, then puts the saved resistor back.
			/// </summary>
			private void MainZeroButton_Click(object sender, System.EventArgs e)
			{
				int original_feedback_resistor_number;
				pr_doBackgroundWorker = false;
				DefaultLabel.Text = "Setting Zero Level.  This can take up to several seconds.";
				DefaultMessagePanel.Visible = true;
				Application.DoEvents();
				// The worker flag is cleared first and this pause follows, so a poll that was
				// already in progress can finish before resistor commands are sent.
				Module1.Sleep(500);
				// Get the feedback resistor number
				original_feedback_resistor_number = pr_rtg.get_flash_feedback_resistor_number(pr_selected_device);
				// Resistor number 0 is used only for the zero measurement; the number read on the
				// line above is what gets restored afterwards.
				pr_rtg.usefeedbackres(pr_selected_device, 0, false, false, false);
				// The longer wait gives the device time to settle on the new resistor before the
				// ambient level is read.
				Module1.Sleep(3000);
				// A nonzero return from setambientlevel is what triggers the dark store; a zero
				// return skips both dark calls and goes straight to restoring the resistor.
				if (pr_rtg.setambientlevel(pr_selected_device) != 0.0) {
					pr_rtg.setuserdark(pr_selected_device);
					pr_rtg.useuserdark(pr_selected_device);
				}
				// The zeroing operation may change the data averaging and the range.
				// Reset the feedback resistor number.
				pr_rtg.usefeedbackres(pr_selected_device, original_feedback_resistor_number, false, false, false);
				// Not doing this will cause Flash Profile attempts to error with Range Saturaton
				pr_doBackgroundWorker = true;
				DefaultMessagePanel.Visible = false;
				return;
			}
			/// <summary>
			/// Zeroes every checked device together: it saves each device's resistor into
			/// fb_res_numbers at the same index as pr_checked_devices, moves all of them to
			/// resistor 0, waits once, takes ambient levels, then stores the user dark on all
			/// devices in one call.
			/// </summary>
			private void MainZeroAllButton_Click(object sender, System.EventArgs e)
			{
				int loop_index;
				int[] fb_res_numbers;
				if (pr_checked_devices == null) {
					System.Windows.Forms.MessageBox.Show("Please check one or more devices in the tree view.");
				} else {
					fb_res_numbers = new int[pr_checked_devices.Length];
					pr_doBackgroundWorker = false;
					DefaultLabel.Text = "Setting Zero Level.  This can take up to several seconds.";
					DefaultMessagePanel.Visible = true;
					Application.DoEvents();
					Module1.Sleep(500);
					for (loop_index = 0; loop_index < pr_checked_devices.Length; loop_index++) {
						// Set the feedback resistor to the highest range.
						fb_res_numbers[loop_index] = pr_rtg.get_flash_feedback_resistor_number(pr_checked_devices[loop_index]);
						pr_rtg.usefeedbackres(pr_checked_devices[loop_index], 0, false, false, false);
					}
					// One settling wait covers all devices, because they were all switched before
					// it.
					Module1.Sleep(3000);
					loop_index = 0;
					if (pr_checked_devices.Length > 0) {
						// Calls setambientlevel on each device in turn until one returns nonzero,
						// so later devices are not called. Example with three devices returning 0
						// then 5: loop_index stops at 1, the third device is never called, and
						// setuserdark_all still runs on all three. If every call returns 0,
						// loop_index reaches Length and the dark store is skipped.
						while (pr_rtg.setambientlevel(pr_checked_devices[loop_index]) == 0.0) {
							loop_index++;
							if (loop_index >= pr_checked_devices.Length) {
								break;
								// out of while loop on checked devices
							}
						}
					}
					// loop_index below Length means some device returned nonzero. An empty array
					// never enters the while loop, and 0 is not below 0, so nothing is stored.
					if (loop_index < pr_checked_devices.Length) {
						pr_rtg.setuserdark_all(pr_checked_devices);
					}
					// The zeroing operation may change the data averaging and the range.
					// Reset the feedback resistor number.
					for (loop_index = 0; loop_index < pr_checked_devices.Length; loop_index++) {
						// Restores each device from the fb_res_numbers slot with the same index,
						// so the two arrays must stay in step.
						pr_rtg.usefeedbackres(pr_checked_devices[loop_index], fb_res_numbers[loop_index], false, false, false);
						// Not doing this will cause Flash Profile attempts to error with Range Saturaton
					}
					pr_doBackgroundWorker = true;
					DefaultMessagePanel.Visible = false;
				}
				return;
			}
			/// <summary>
			/// Applies the range chosen in the selected-device drop-down. Index 0 means auto range
			/// and sends nothing here. Indexes 1 to 12 map to resistor (i-1)/3+1 and sensitivity
			/// (i-1)%3; for example index 8 gives resistor 3 and sensitivity 1, and index 12 gives
			/// resistor 4 and sensitivity 2.
			/// </summary>
			private void SelectedDeviceRangeSelectionCB_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				int range_index = 0;
				int range_sensitivity = 0;
				// These are moved here to avoid the need to Sleep for the meter to settle.
				if (pr_devices_initialized == true) {
					pr_doBackgroundWorker = false;
					Module1.Sleep(500);
					// This delay is to allow any mid conversions to exit.
					pr_auto_range = false;
					switch (SelectedDeviceRangeSelectionCB.SelectedIndex) {
						case 0:
							pr_auto_range = true;
							break;
						case 1:
							range_index = 1;
							range_sensitivity = 0;
							break;
						case 2:
							range_index = 1;
							range_sensitivity = 1;
							break;
						case 3:
							range_index = 1;
							range_sensitivity = 2;
							break;
						case 4:
							range_index = 2;
							range_sensitivity = 0;
							break;
						case 5:
							range_index = 2;
							range_sensitivity = 1;
							break;
						case 6:
							range_index = 2;
							range_sensitivity = 2;
							break;
						case 7:
							range_index = 3;
							range_sensitivity = 0;
							break;
						case 8:
							range_index = 3;
							range_sensitivity = 1;
							break;
						case 9:
							range_index = 3;
							range_sensitivity = 2;
							break;
						case 10:
							range_index = 4;
							range_sensitivity = 0;
							break;
						case 11:
							range_index = 4;
							range_sensitivity = 1;
							break;
						case 12:
							range_index = 4;
							range_sensitivity = 2;
							break;
						default:
							break;
					}
					if (!pr_auto_range) {
						// A nonzero return shows a message, but the voltage sensitivity is still
						// sent on the next line.
						if (pr_rtg.usefeedbackres(pr_selected_device, range_index, false, false, false) != 0) {
							MessageBox.Show("Error setting range.");
						}
						pr_rtg.set_flash_voltage_sensitivity(pr_selected_device, range_sensitivity);
					}
					pr_doBackgroundWorker = true;
				}
				return;
			}
			/// <summary>
			/// Applies the checked-devices drop-down to each checked device, using the same
			/// index-to-resistor-and-sensitivity mapping as the selected-device handler. Errors are
			/// collected and reported in one message after the loop.
			/// </summary>
			private void CheckedDevicesRangeSelectionCB_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				int range_index = 0;
				int range_sensitivity = 0;
				int loop_index;
				bool error_found = false;
				// These are moved here to avoid the need to Sleep for the meter to settle.
				if (pr_devices_initialized == true) {
					// When nothing is checked the drop-down keeps its new index, hence the prompt
					// to choose it again.
					if (pr_checked_devices == null) {
						MessageBox.Show("Please check one or more devices in the tree view and re-select from drop-down.");
					} else {
						pr_doBackgroundWorker = false;
						DefaultLabel.Text = "Setting the range on all checked devices.";
						DefaultMessagePanel.Visible = true;
						Application.DoEvents();
						Module1.Sleep(500);
						// This delay is to allow any mid conversions to exit.
						pr_auto_range = false;
						switch (CheckedDevicesRangeSelectionCB.SelectedIndex) {
							case 0:
								pr_auto_range = true;
								break;
							case 1:
								range_index = 1;
								range_sensitivity = 0;
								break;
							case 2:
								range_index = 1;
								range_sensitivity = 1;
								break;
							case 3:
								range_index = 1;
								range_sensitivity = 2;
								break;
							case 4:
								range_index = 2;
								range_sensitivity = 0;
								break;
							case 5:
								range_index = 2;
								range_sensitivity = 1;
								break;
							case 6:
								range_index = 2;
								range_sensitivity = 2;
								break;
							case 7:
								range_index = 3;
								range_sensitivity = 0;
								break;
							case 8:
								range_index = 3;
								range_sensitivity = 1;
								break;
							case 9:
								range_index = 3;
								range_sensitivity = 2;
								break;
							case 10:
								range_index = 4;
								range_sensitivity = 0;
								break;
							case 11:
								range_index = 4;
								range_sensitivity = 1;
								break;
							case 12:
								range_index = 4;
								range_sensitivity = 2;
								break;
							default:
								break;
						}
						// In fixed-range mode the sensitivity is sent only to devices whose
						// resistor call returned 0, unlike the selected-device handler, which
						// sends it regardless.
						if (!pr_auto_range) {
							for (loop_index = 0; loop_index < pr_checked_devices.Length; loop_index++) {
								if (pr_rtg.usefeedbackres(pr_checked_devices[loop_index], range_index, false, false, false) != 0) {
									error_found = true;
								} else {
									if (pr_checked_devices[loop_index] == pr_selected_device) {
										// Setting SelectedIndex raises the selected-device handler
										// when the index changes. That handler applies the range
										// to this device again and turns the background worker
										// back on, so it is paused again until this loop ends.
										SelectedDeviceRangeSelectionCB.SelectedIndex = CheckedDevicesRangeSelectionCB.SelectedIndex;
										pr_doBackgroundWorker = false;
									}
									pr_rtg.set_flash_voltage_sensitivity(pr_checked_devices[loop_index], range_sensitivity);
								}
							}
							if (error_found) {
								MessageBox.Show("Error setting range on one or more devices.");
							}
						} else {
							// In auto mode no device command is sent here. If the selected device
							// is among the checked ones, its own drop-down is moved to the same
							// index, and its handler then sets pr_auto_range for it.
							for (loop_index = 0; loop_index < pr_checked_devices.Length; loop_index++) {
								if (pr_checked_devices[loop_index] == pr_selected_device) {
									SelectedDeviceRangeSelectionCB.SelectedIndex = CheckedDevicesRangeSelectionCB.SelectedIndex;
								}
							}
						}
						// Re-enabled here even if the selected-device handler already set it, so
						// polling resumes only after the whole loop.
						pr_doBackgroundWorker = true;
						DefaultMessagePanel.Visible = false;
					}
				}
				return;
			}
			/// <summary>
			/// Switches the selected device to the calibration factor number in the up-down
			/// control, which is truncated to int. A non-negative status reads back the factor's
			/// id, sensitivity name and units.
			/// </summary>
			private void MainFactorSelectUD_ValueChanged(object sender, System.EventArgs e)
			{
				string default_id_desc;
				string default_sensitivityName;
				string default_units_desc;
				double factor_status;
				default_units_desc = null;
				default_sensitivityName = null;
				default_id_desc = null;
				// These are moved here to avoid the need to Sleep for the meter to settle.
				if (pr_devices_initialized == true) {
					pr_doBackgroundWorker = false;
					DefaultLabel.Text = "Setting Factor...";
					DefaultMessagePanel.Visible = true;
					Application.DoEvents();
					Module1.Sleep(500);
					// This delay is to allow any mid conversions to exit.
					factor_status = pr_rtg.usecalfactor(pr_selected_device, (int) MainFactorSelectUD.Value, false);
					default_id_desc = null;
					default_sensitivityName = null;
					default_units_desc = null;
					// The units string becomes flash_profile_y_axis_desc, which the peak-capture
					// handlers pass to capture_peak. On a negative status the labels show N/A and
					// the previous units string is kept.
					if (factor_status >= 0.0) {
						pr_rtg.getcalfactor(pr_selected_device, ref default_id_desc, ref default_sensitivityName, ref default_units_desc);
						flash_profile_y_axis_desc = default_units_desc;
						MainFactorIDLabel.Text = default_id_desc;
						MainFactorSensitivityLabel.Text = default_sensitivityName;
					} else {
						MainFactorIDLabel.Text = "N/A";
						MainFactorSensitivityLabel.Text = "N/A";
					}
					pr_doBackgroundWorker = true;
					DefaultMessagePanel.Visible = false;
				}
				return;
			}
			/// <summary>
			/// Captures all checked devices with false as its argument; the profile handler passes
			/// true. The returned status is ignored.
			/// </summary>
			private void FlashCaptureAllButton_Click(object sender, System.EventArgs e)
			{
				if (pr_checked_devices == null) {
					System.Windows.Forms.MessageBox.Show("Please check one or more devices in the tree view.");
				} else {
					DefaultLabel.Text = "Capturing flash results...";
					DefaultMessagePanel.Visible = true;
					FlashCaptureErrorLabel.Visible = false;
					Application.DoEvents();
					capture_checked_devices(false);
					DefaultMessagePanel.Visible = false;
				}
				return;
			}
			/// <summary>
			/// Opens the friendly-name box with the device's current name filled in. The store and
			/// cancel handlers are what hide it again.
			/// </summary>
			private void DeviceTreeTSMSetFriendlyName_Click(object sender, System.EventArgs e)
			{
				FriendlyNameGB.Visible = true;
				FriendlyNameTB.Text = pr_rtg.getfriendlyname(pr_selected_device);
				FriendlyNameTB.Focus();
				return;
			}
			/// <summary>
			/// Clearing writes the literal name "NOT-DEFINED". On a 0 return the names are
			/// refreshed, the tree is rebuilt and then the checked list is read again from the new
			/// tree, so the list matches the rebuilt nodes.
			/// </summary>
			private void DeviceTreeTSMClearFriendlyName_Click(object sender, System.EventArgs e)
			{
				DefaultLabel.Text = "Clearing Friendly Name";
				DefaultMessagePanel.Visible = true;
				Application.DoEvents();
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				// Any nonzero return counts as failure; the box is hidden and polling resumes
				// either way.
				if (pr_rtg.setfriendlyname(pr_selected_device, "NOT-DEFINED") == 0.0) {
					pr_rtgom_id = pr_rtg.refresh_device_names();
					initialize_device_tree(false);
					capture_checked_device_list();
					display_cal_factor_info();
					update_bias_checkbox();
				} else {
					System.Windows.Forms.MessageBox.Show("Error clearing Friendly Name");
				}
				pr_doBackgroundWorker = true;
				FriendlyNameGB.Visible = false;
				DefaultMessagePanel.Visible = false;
				return;
			}
			/// <summary>
			/// Same sequence as clearing, but with the text the user typed. On a 0 return the tree
			/// is rebuilt so the new name can show in it.
			/// </summary>
			private void FriendlyNameStoreButton_Click(object sender, System.EventArgs e)
			{
				DefaultLabel.Text = "Storing Friendly Name";
				DefaultMessagePanel.Visible = true;
				Application.DoEvents();
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				if (pr_rtg.setfriendlyname(pr_selected_device, FriendlyNameTB.Text) == 0.0) {
					pr_rtgom_id = pr_rtg.refresh_device_names();
					initialize_device_tree(false);
					capture_checked_device_list();
					display_cal_factor_info();
					update_bias_checkbox();
				} else {
					System.Windows.Forms.MessageBox.Show("Error setting Friendly Name");
				}
				pr_doBackgroundWorker = true;
				FriendlyNameGB.Visible = false;
				DefaultMessagePanel.Visible = false;
				return;
			}
			/// <summary>
			/// Only hides the box; no device command is sent, so the typed text is discarded.
			/// </summary>
			private void FriendlyNameCancelButton_Click(object sender, System.EventArgs e)
			{
				FriendlyNameGB.Visible = false;
				return;
			}
			/// <summary>
			/// Profiling is refused while either repeated capture is running. When allowed, the old
			/// chart series are cleared first, and the profile runs only if capture_checked_devices
			/// returns 0.
			/// </summary>
			private void CapturePlusProfileCheckedButton_Click(object sender, System.EventArgs e)
			{
				if (repeated_checked_devices_capture == false && repeated_selected_device_capture == false) {
					if (pr_checked_devices == null) {
						System.Windows.Forms.MessageBox.Show("Please check one or more devices in the tree view.");
					} else {
						DefaultLabel.Text = "Capturing flash results and profile...";
						DefaultMessagePanel.Visible = true;
						FlashCaptureErrorLabel.Visible = false;
						FlashProfileErrorLabel.Visible = false;
						FlashProfileInfoLabel.Visible = false;
						FlashProfileChart.Series.Clear();
						if (capture_checked_devices(true) == 0) {
							profile_checked_devices_in_parallel();
						}
						DefaultMessagePanel.Visible = false;
					}
				} else {
					MessageBox.Show("Stop repeated Selected or Checked Devices capture before flash profiling.");
				}
				return;
			}
			/// <summary>
			/// Selected-device counterpart: profile_selected_device runs only when
			/// capture_selected_device, called with its first argument true, returns 0.
			/// </summary>
			private void CapturePlusProfileSelectedButton_Click(object sender, System.EventArgs e)
			{
				if (repeated_checked_devices_capture == false && repeated_selected_device_capture == false) {
					DefaultLabel.Text = "Capturing flash results and profile...";
					DefaultMessagePanel.Visible = true;
					FlashCaptureErrorLabel.Visible = false;
					FlashProfileErrorLabel.Visible = false;
					FlashProfileInfoLabel.Visible = false;
					FlashProfileChart.Series.Clear();
					if (capture_selected_device(true, false, 0) == 0) {
						profile_selected_device();
					}
					DefaultMessagePanel.Visible = false;
				} else {
					MessageBox.Show("Stop repeated Selected or Checked Devices capture before flash profiling.");
				}
				return;
			}
			
			/// <summary>
			/// Builds one message with the executing assembly's version and a line for each
			/// top-level tree node; child nodes are not visited. A null IP address selects the
			/// COM-port form, otherwise the IP and UDP port form is used.
			/// </summary>
			private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				int device_index;
				string this_device;
				string about_text;
				// Get unit and current information
				about_text = "Flash Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n\r\n";
				about_text = about_text + ("Device Information:" + "\r\n");
				for (device_index = 0; device_index < DeviceTreeView.Nodes.Count; device_index++) {
					this_device = DeviceTreeView.Nodes[device_index].Text;
					string device_serial_number, device_firmware_version, device_friendly_name, device_ip_address, device_model_name;
					int device_udp_port, device_com_port;
					device_serial_number = pr_rtg.getserialnumber(this_device);
					device_firmware_version = pr_rtg.getfwversion(this_device);
					device_friendly_name = pr_rtg.getfriendlyname(this_device);
					device_ip_address = pr_rtg.get_ip_address(this_device);
					device_model_name = pr_rtg.getmodelname(this_device);
					device_udp_port = pr_rtg.get_udp_port(this_device);
					device_com_port = pr_rtg.get_com_port(this_device);
					if (object.ReferenceEquals(device_ip_address, null)) {
						// {0:N0} prints the integer with no decimals and with the current
						// culture's group separators, so port 5 prints as "5".
						about_text = about_text + ("COM" + string.Format("{0:N0}", device_com_port) + ", Serial Number=" + device_serial_number + ", Model Name=" + device_model_name + ", Firmware Version=" + device_firmware_version + ", Friendly Name=" + device_friendly_name + "\r\n");
					} else {
						about_text = about_text + ("IP " + device_ip_address + ":" + string.Format("{0:N0}", device_udp_port) + ", Serial Number=" + device_serial_number + ", Model Name=" + device_model_name + ", Firmware Version=" + device_firmware_version + ", Friendly Name=" + device_friendly_name + "\r\n");
					}
				}
				System.Windows.Forms.MessageBox.Show(about_text);
				return;
			}
			private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				// Every device is put back to auto range first, then polling is stopped and paused
				// before the form closes, so no poll is running during shutdown.
				set_all_to_auto_rf();
				// If restore defaults is clicked, Exit prevents the use of the last configuration.
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				Close();
				return;
			}
			/// <summary>
			/// Only flips repeated_selected_device_capture and the button caption; the capture loop
			/// that reads the flag runs elsewhere. It refuses to start while the checked-devices
			/// repeat is on, so the two repeat modes are never both on.
			/// </summary>
			private void FlashCaptureRepeatedButton_Click(object sender, System.EventArgs e)
			{
				bool default_repeat_capture_status = true;
				// This function is to start/stop repeated capture.
				// Data capture is implemented by a while loop in the Capture_Selected_Device_Sub.
				if (repeated_checked_devices_capture == default_repeat_capture_status) {
					System.Windows.Forms.MessageBox.Show("Stop repeated Checked Devices capture before starting.");
				} else {
					if (repeated_selected_device_capture == false) {
						repeated_selected_device_capture = true;
						FlashCaptureRepeatedButton.Text = "Stop" + "\r\n" + "Repeated" + "\r\n" + "Capture";
					} else {
						repeated_selected_device_capture = false;
						FlashCaptureRepeatedButton.Text = "Start" + "\r\n" + "Repeated" + "\r\n" + "Capture";
					}
				}
				return;
			}
			/// <summary>
			/// The null check comes before the toggle, so this button starts or stops the
			/// checked-devices repeat only while pr_checked_devices is non-null. It also refuses
			/// while the selected-device repeat is running.
			/// </summary>
			private void FlashCaptureAllRepeatedButton_Click(object sender, System.EventArgs e)
			{
				bool default_repeat_capture_status = true;
				// This function is to start/stop repeated capture.
				// Data capture is implemented by a while loop in the Capture_Selected_Device_Sub.
				if (pr_checked_devices == null) {
					System.Windows.Forms.MessageBox.Show("Please check one or more devices in the tree view.");
				} else {
					if (repeated_selected_device_capture == default_repeat_capture_status) {
						System.Windows.Forms.MessageBox.Show("Stop repeated Selected Device capture before starting.");
					} else {
						if (repeated_checked_devices_capture == false) {
							repeated_checked_devices_capture = true;
							FlashCaptureAllRepeatedButton.Text = "Stop" + "\r\n" + "Repeated" + "\r\n" + "Capture";
						} else {
							repeated_checked_devices_capture = false;
							FlashCaptureAllRepeatedButton.Text = "Start" + "\r\n" + "Repeated" + "\r\n" + "Capture";
						}
					}
				}
				return;
			}
			/// <summary>
			/// Erases the stored log on the selected device; a nonzero return shows the error,
			/// otherwise a confirmation is shown.
			/// </summary>
			private void selectedDeviceToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				if (pr_rtg.eraselogdata(pr_selected_device) != 0.0) {
					MessageBox.Show("Error erasing data");
				} else {
					MessageBox.Show("Data erased");
				}
				pr_doBackgroundWorker = true;
				return;
			}
			/// <summary>
			/// Erases the log on each checked device, with a progress bar running from 1 to the
			/// device count. Because Value starts at 1 and steps after each device, three devices
			/// go 1, 2, 3, and the last step is clamped at Maximum 3.
			/// </summary>
			private void checkedDevicesToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				int device_index;
				if (pr_checked_devices == null) {
					System.Windows.Forms.MessageBox.Show("Please check one or more devices in the tree view.");
				} else {
					DefaultLabel.Text = "Erasing data from all checked devices";
					DefaultMessagePanel.Visible = true;
					DefaultProgressBar.Visible = true;
					DefaultProgressBar.Minimum = 1;
					DefaultProgressBar.Maximum = pr_checked_devices.Length;
					DefaultProgressBar.Value = 1;
					DefaultProgressBar.Step = 1;
					Application.DoEvents();
					pr_doBackgroundWorker = false;
					Module1.Sleep(500);
					for (device_index = 0; device_index < pr_checked_devices.Length; device_index++) {
						if (pr_rtg.eraselogdata(pr_checked_devices[device_index]) != 0.0) {
							// A failure is reported per device and the loop carries on with the
							// rest.
							MessageBox.Show("Error erasing data on: " + pr_checked_devices[device_index]);
						}
						DefaultProgressBar.PerformStep();
						Application.DoEvents();
						// Short pause between devices, with DoEvents so the bar repaints between
						// erases.
						Module1.Sleep(200);
					}
					pr_doBackgroundWorker = true;
					DefaultMessagePanel.Visible = false;
				}
				return;
			}
			/// <summary>
			/// Saves the flash profile grid as CSV. With auto filename on, a timestamped name goes
			/// to the helper overload that takes pr_rootSubDir; otherwise a save dialog supplies
			/// the full path.
			/// </summary>
			private void FlashProfileSaveToFileButton_Click(object sender, System.EventArgs e)
			{
				bool auto_filename;
				// Change to use save diaglog
				System.Windows.Forms.SaveFileDialog fileChoice;
				int errorStatus = 0;
				ReportHelpers report_helpers = new ReportHelpers();
				auto_filename = true;
				if (FlashProfileAutoFilenameCB.Checked == auto_filename) {
					string file_name;
					System.DateTime dateAndTime = System.DateTime.Now;
					// Re-write file
					file_name = "Flash Profile " + dateAndTime.ToString("dd-MMM-yyyy HHmmss") + ".csv";
					errorStatus = report_helpers.write_datagridview_to_file(pr_rootSubDir, file_name, FlashProfileDGV, true);
				} else {
					fileChoice = new System.Windows.Forms.SaveFileDialog();
					fileChoice.Filter = "Comma Separated Value File|*.csv";
					fileChoice.Title = "Save File";
					fileChoice.ShowDialog();
					// The dialog result is not checked; an empty FileName, as when the dialog is
					// cancelled, is treated as an error with status 1.
					if (fileChoice.FileName != "") {
						errorStatus = report_helpers.write_datagridview_to_file(fileChoice.FileName, FlashProfileDGV, true);
					} else {
						errorStatus = 1;
					}
				}
				if (errorStatus == 0) {
					MessageBox.Show("The file has been saved.");
				} else {
					MessageBox.Show("Error saving file.");
				}
				return;
			}
			/// <summary>
			/// Toggles CSV recording of capture results. Starting opens pr_capture_file and writes
			/// a header; it stays open while pr_recording is true, and the stop branch closes it.
			/// </summary>
			private void FlashCaptureSaveToFileButton_Click(object sender, System.EventArgs e)
			{
				bool start_recording;
				// Change to use save diaglog
				System.Windows.Forms.SaveFileDialog fileChoice;
				bool auto_filename;
				int column_index;
				string fileNameWithPath = null;
				string header_string;
				start_recording = true;
				if (start_recording == pr_recording) {
					pr_recording = false;
					FlashCaptureSaveToFileButton.Text = "Start Saving To File";
					// Stop recording
					pr_capture_file.Close();
				} else {
					// Start recording
					FlashCaptureSaveToFileButton.Text = "Stop Saving To File";
					auto_filename = true;
					if (FlashCaptureAutoFilenameCB.Checked == auto_filename) {
						string file_name;
						string default_raw_data_path_u;
						// The auto path is the user's Personal folder, then pr_rootSubDir, then
						// Reports; the directory is created when missing.
						default_raw_data_path_u = System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), pr_rootSubDir), "Reports");
						if (!System.IO.Directory.Exists(default_raw_data_path_u)) {
							System.IO.Directory.CreateDirectory(default_raw_data_path_u);
						}
						System.DateTime dateAndTime = System.DateTime.Now;
						file_name = "Flash Capture " + dateAndTime.ToString("dd-MMM-yyyy HHmmss") + ".csv";
						fileNameWithPath = System.IO.Path.Combine(default_raw_data_path_u, file_name);
					} else {
						fileChoice = new System.Windows.Forms.SaveFileDialog();
						fileChoice.Filter = "Comma Separated Value File|*.csv";
						fileChoice.Title = "Save File";
						fileChoice.ShowDialog();
						if (fileChoice.FileName != "") {
							fileNameWithPath = fileChoice.FileName;
						}
					}
					if (!string.IsNullOrEmpty(fileNameWithPath)) {
						// Set before the writer is created; the catch resets it so a failed open
						// leaves recording off.
						pr_recording = true;
						try {
							pr_capture_file = new System.IO.StreamWriter(fileNameWithPath, false);
							// The header is "Date-Time" followed by each results-grid column
							// header, comma-separated; columns A and B give "Date-Time,A,B".
							header_string = "Date-Time";
							for (column_index = 0; column_index < FlashResultsDGV.ColumnCount; column_index++) {
								header_string = header_string + "," + FlashResultsDGV.Columns[column_index].HeaderText;
							}
							pr_capture_file.WriteLine(header_string);
						} catch (System.Exception) {
							pr_recording = false;
							FlashCaptureSaveToFileButton.Text = "Start Saving To File";
							System.Windows.Forms.MessageBox.Show("Error starting save function.");
						}
					} else {
						pr_recording = false;
						FlashCaptureSaveToFileButton.Text = "Start Saving To File";
						System.Windows.Forms.MessageBox.Show("Error starting save function.");
					}
				}
				return;
			}
			/// <summary>
			/// Clears auto range and sets the range from the measured flash signal while polling is
			/// paused.
			/// </summary>
			private void FlashSetupAutoSetButton_Click(object sender, System.EventArgs e)
			{
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				// This delay is to allow any mid conversions to exit.
				pr_auto_range = false;
				set_range_based_on_flash_signal();
				pr_doBackgroundWorker = true;
				return;
			}
			/// <summary>
			/// Same erase loop as for checked devices, but over every top-level tree node, with the
			/// bar's Maximum set to the node count.
			/// </summary>
			private void allDevicesToolStripMenuItem1_Click(object sender, System.EventArgs e)
			{
				int device_index;
				string device;
				DefaultLabel.Text = "Erasing data from all devices";
				DefaultMessagePanel.Visible = true;
				DefaultProgressBar.Visible = true;
				DefaultProgressBar.Minimum = 1;
				DefaultProgressBar.Maximum = DeviceTreeView.Nodes.Count;
				DefaultProgressBar.Value = 1;
				DefaultProgressBar.Step = 1;
				Application.DoEvents();
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				for (device_index = 0; device_index < DeviceTreeView.Nodes.Count; device_index++) {
					device = DeviceTreeView.Nodes[device_index].Text;
					if (pr_rtg.eraselogdata(device) != 0.0) {
						MessageBox.Show("Error erasing data on: " + device);
					}
					DefaultProgressBar.PerformStep();
					Application.DoEvents();
					Module1.Sleep(200);
				}
				pr_doBackgroundWorker = true;
				DefaultMessagePanel.Visible = false;
				return;
			}
			/// <summary>
			/// Clears the stored ambient level on the selected device; the return value is not
			/// checked.
			/// </summary>
			private void selectedDeviceToolStripMenuItem1_Click(object sender, System.EventArgs e)
			{
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				pr_rtg.clearambientlevel(pr_selected_device);
				pr_doBackgroundWorker = true;
				return;
			}
			/// <summary>
			/// Returns early when nothing is checked, so the worker flag is never cleared in that
			/// case.
			/// </summary>
			private void checkedDevicesToolStripMenuItem1_Click(object sender, System.EventArgs e)
			{
				int device_index;
				if (pr_checked_devices == null) {
					System.Windows.Forms.MessageBox.Show("Please check one or more devices in the tree view.");
					return;
				}
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				for (device_index = 0; device_index < pr_checked_devices.Length; device_index++) {
					pr_rtg.clearambientlevel(pr_checked_devices[device_index]);
				}
				pr_doBackgroundWorker = true;
				return;
			}
			/// <summary>
			/// Clears the ambient level on every top-level tree node; return values are not
			/// checked.
			/// </summary>
			private void allDevicesToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				int device_index;
				string device;
				pr_doBackgroundWorker = false;
				Module1.Sleep(500);
				for (device_index = 0; device_index < DeviceTreeView.Nodes.Count; device_index++) {
					device = DeviceTreeView.Nodes[device_index].Text;
					pr_rtg.clearambientlevel(device);
				}
				pr_doBackgroundWorker = true;
				return;
			}
			/// <summary>
			/// pr_ignore_change absorbs exactly one change event: when set, this handler clears it
			/// and sends no command. That event comes from code setting the box, here or in the
			/// checked-devices handler.
			/// </summary>
			private void selected_device_5V_bias_CB_CheckedChanged(object sender, System.EventArgs e)
			{
				double status;
				if (pr_ignore_change) {
					pr_ignore_change = false;
				} else {
					pr_doBackgroundWorker = false;
					Module1.Sleep(500);
					if (selected_device_5V_bias_CB.Checked == true) {
						status = pr_rtg.set5vbias(pr_selected_device);
					} else {
						status = pr_rtg.set0vbias(pr_selected_device);
					}
					pr_doBackgroundWorker = true;
					// On failure the box is flipped back to match the device. The flag is set
					// first, so the event raised by that flip sends nothing. For example, checking
					// the box with a nonzero set5vbias return shows the message, sets the flag and
					// unchecks the box; the rerun sees the flag and clears it.
					if (status != 0.0) {
						MessageBox.Show("Error setting bias.  \r\nVerify that bias is supported on this device.");
						pr_ignore_change = true;
						selected_device_5V_bias_CB.Checked = (selected_device_5V_bias_CB.Checked ? false : true);
					}
				}
				return;
			}
			/// <summary>
			/// Sends 5V or 0V bias to each checked device according to this box. When the selected
			/// device succeeds, its own box is set to match without sending a second command.
			/// </summary>
			private void checked_devices_5V_bias_CB_CheckedChanged(object sender, System.EventArgs e)
			{
				bool error_found;
				int device_index;
				if (pr_checked_devices == null) {
					System.Windows.Forms.MessageBox.Show("Please check one or more devices in the tree view.");
				} else {
					pr_doBackgroundWorker = false;
					Module1.Sleep(500);
					error_found = false;
					for (device_index = 0; device_index < pr_checked_devices.Length; device_index++) {
						if (checked_devices_5V_bias_CB.Checked == true) {
							if (pr_rtg.set5vbias(pr_checked_devices[device_index]) != 0.0) {
								error_found = true;
							} else {
								if (pr_checked_devices[device_index] == pr_selected_device) {
									// This stops the selected-device handler from sending the bias
									// command a second time for this device; the flag is set only
									// when the box changes, as only then does the handler run.
									pr_ignore_change = !selected_device_5V_bias_CB.Checked;
									selected_device_5V_bias_CB.Checked = true;
								}
							}
						} else {
							if (pr_rtg.set0vbias(pr_checked_devices[device_index]) != 0.0) {
								error_found = true;
							} else {
								if (pr_checked_devices[device_index] == pr_selected_device) {
									// For 0V the flag is true only when the selected box is
									// currently checked, because only then does setting it to
									// false raise the handler.
									pr_ignore_change = selected_device_5V_bias_CB.Checked;
									selected_device_5V_bias_CB.Checked = false;
								}
							}
						}
					}
					pr_doBackgroundWorker = true;
					if (error_found) {
						MessageBox.Show("Error setting bias on one or more units.  \r\nVerify that bias is supported on desired devices.");
					}
				}
				return;
			}
			private void saveFlashSetupAndRangeSelectionToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				write_software_configuration();
				return;
			}
			private void restoreDefaultsToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				restore_default_configuration();
				return;
			}
			/// <summary>
			/// Index 0 uses the factor directly and any other type uses its reciprocal, computed in
			/// double; a factor of 4 gives 4 or 0.25.
			/// </summary>
			private double getpeak_multiplier()
			{
				double multiplier;
				if (getpeak_type_cb.SelectedIndex == 0) {
					multiplier = (double) getpeak_factor_ud.Value;
				} else {
					multiplier = 1.0 / (double) getpeak_factor_ud.Value;
				}
				return multiplier;
			}
			/// <summary>
			/// Maps capture_peak status codes to messages. Status 2 is worded as a rise or fall
			/// timeout depending on the type drop-down. Status 0 leaves the label as it is; the
			/// callers hide it before capturing.
			/// </summary>
			private void show_getpeak_status(int status)
			{
				string status_string = null;
				if (status == 1) {
					status_string = "Saturation detected";
				} else if (status == 2) {
					if (getpeak_type_cb.SelectedIndex == 0) {
						status_string = "Rise Timeout.  Rise multiplier may be too high for range.";
					} else {
						status_string = "Fall Timeout.";
					}
				} else if (status == 3) {
					status_string = "Miscellaneous data error";
				}
				if (status != 0) {
					getpeak_error_label.Text = status_string;
					getpeak_error_label.Visible = true;
				}
			}
			/// <summary>
			/// Runs a repeating peak capture on the selected device alone. It saves the device's
			/// feedback resistor, switches to pr_getpeaks_res_num for the capture, then puts the
			/// saved resistor back before polling resumes.
			/// </summary>
			private void getpeak_selected_button_Click(object sender, System.EventArgs e)
			{
				// Stop bg worker
				pr_doBackgroundWorker = false;
				Module1.Sleep(250);
				int status;
				int fb_res_number;
				string[] devices;
				decimal peak_capture_time;
				// Read with getfeedbackresnumber and cast to int, which is a different getter from
				// the one the zero handlers use.
				fb_res_number = (int) pr_rtg.getfeedbackresnumber(pr_selected_device);
				pr_rtg.usefeedbackres(pr_selected_device, pr_getpeaks_res_num, false, false, false);
				getpeak_error_label.Visible = false;
				DefaultLabel.Text = "Capturing flash results and profile...";
				DefaultMessagePanel.Visible = true;
				Application.DoEvents();
				devices = new string[1];
				devices[0] = pr_selected_device;
				// A new getpeak is built on every click around the shared chart, grid and result
				// text boxes, so no capture state carries over between clicks.
				getpeak repeating_profile = new getpeak(pr_rtg, getpeak_chart_1, getpeak_dgv, getpeak_integral_tb, getpeaks_num_peaks_tb, getpeaks_frequency_tb);
				peak_capture_time = getpeak_capture_time_ms_ud.Value;
				decimal capture_count;
				capture_count = getpeak_capture_count_ud.Value;
				decimal timeout;
				timeout = getpeak_timeout_secs_ud.Value;
				// Arguments in order: the device array, the units text from the factor handler,
				// the rise/fall multiplier, the timeout in seconds, the capture count and the
				// capture time in ms. The decimal up-down values are truncated to int.
				status = repeating_profile.capture_peak(devices, flash_profile_y_axis_desc, getpeak_multiplier(), (int) timeout, (int) capture_count, (int) peak_capture_time);
				getpeak_selected_button.Enabled = true;
				DefaultMessagePanel.Visible = false;
				show_getpeak_status(status);
				// Restore previous feedback resistor.
				pr_rtg.usefeedbackres(pr_selected_device, fb_res_number, false, false, false);
				pr_doBackgroundWorker = true;
				return;
			}
			/// <summary>
			/// Checked-devices version of the peak capture. Each device's resistor is saved in
			/// fb_res_numbers at the same index before switching, then restored after capture_peak
			/// returns.
			/// </summary>
			private void getpeak_checked_button_Click(object sender, System.EventArgs e)
			{
				int status;
				int loop_index;
				int[] fb_res_numbers;
				if (pr_checked_devices == null) {
					System.Windows.Forms.MessageBox.Show("Please check one or more devices in the tree view.");
					return;
				}
				pr_doBackgroundWorker = false;
				Module1.Sleep(250);
				// Each checked device profiles on pr_getpeaks_res_num and gets its own resistor back.
				fb_res_numbers = new int[pr_checked_devices.Length];
				for (loop_index = 0; loop_index < pr_checked_devices.Length; loop_index++) {
					fb_res_numbers[loop_index] = (int) pr_rtg.getfeedbackresnumber(pr_checked_devices[loop_index]);
					pr_rtg.usefeedbackres(pr_checked_devices[loop_index], pr_getpeaks_res_num, false, false, false);
				}
				getpeak_error_label.Visible = false;
				DefaultLabel.Text = "Capturing flash results and profile...";
				DefaultMessagePanel.Visible = true;
				Application.DoEvents();
				getpeak repeating_profile = new getpeak(pr_rtg, getpeak_chart_1, getpeak_dgv, getpeak_integral_tb, getpeaks_num_peaks_tb, getpeaks_frequency_tb);
				status = repeating_profile.capture_peak(pr_checked_devices, flash_profile_y_axis_desc, getpeak_multiplier(), (int) getpeak_timeout_secs_ud.Value, (int) getpeak_capture_count_ud.Value, (int) getpeak_capture_time_ms_ud.Value);
				DefaultMessagePanel.Visible = false;
				show_getpeak_status(status);
				for (loop_index = 0; loop_index < pr_checked_devices.Length; loop_index++) {
					pr_rtg.usefeedbackres(pr_checked_devices[loop_index], fb_res_numbers[loop_index], false, false, false);
				}
				pr_doBackgroundWorker = true;
				return;
			}
			/// <summary>
			/// Saves the repeating-profile grid as CSV, using the same auto-name and dialog paths
			/// as the flash profile save.
			/// </summary>
			private void RepeatingProfileSaveToFileButton_Click(object sender, System.EventArgs e)
			{
				bool auto_filename;
				// Change to use save diaglog
				System.Windows.Forms.SaveFileDialog fileChoice;
				int errorStatus = 0;
				ReportHelpers report_helpers = new ReportHelpers();
				string file_name;
				int saved_data_rowcount;
				// The profile table ends in an empty spare row: remove it when it is there, and
				// write every row left.
				saved_data_rowcount = getpeak_dgv.RowCount - 1;
				if (saved_data_rowcount >= 0 && getpeak_dgv.Rows[saved_data_rowcount].Cells[0].Value == null) {
					getpeak_dgv.RowCount = saved_data_rowcount;
				}
				auto_filename = true;
				if (RepeatingProfileAutoFilenameCB.Checked == auto_filename) {
					System.DateTime dateAndTime = System.DateTime.Now;
					// Re-write file
					file_name = "Repeating Profile " + dateAndTime.ToString("dd-MMM-yyyy HHmmss") + ".csv";
					errorStatus = report_helpers.write_datagridview_to_file(pr_rootSubDir, file_name, getpeak_dgv, true);
				} else {
					fileChoice = new System.Windows.Forms.SaveFileDialog();
					fileChoice.Filter = "Comma Separated Value File|*.csv";
					fileChoice.Title = "Save File";
					fileChoice.ShowDialog();
					// As with the other saves, an empty dialog FileName becomes status 1 and shows
					// the error message.
					if (fileChoice.FileName != "") {
						errorStatus = report_helpers.write_datagridview_to_file(fileChoice.FileName, getpeak_dgv, true);
					} else {
						errorStatus = 1;
					}
				}
				if (errorStatus == 0) {
					MessageBox.Show("The file has been saved.");
				} else {
					MessageBox.Show("Error saving file.");
				}
				return;
			}
			/// <summary>
			/// Each click opens a new modeless help window; earlier ones stay open.
			/// </summary>
			private void FlashHelpToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				Help_Form_1 help_form = new Help_Form_1();
				help_form.Show();
				return;
			}
		}
	}
