using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using RTGOM_DAQ;

namespace Meter
{
    public unsafe partial class Form1 : Form
    {
        const int SMP_MODE_INT = 2;
        const int BG_READ_NONE = 0;                     // background worker results
        const int BG_READ_OK = 1;
        const int BG_READ_FAILED = 2;

        void* RTGOMcomPort;                     // com port or UDP handle to use when calling RTGOM DAQ functions
        int lost_device_retries;                // failed reads in a row, the first two allow a retry
        int read_task;                          // the BackgroundWorkerTask the last reading was made for

        // Sends one command to the meter and returns its answer with the trailing "\r", or
        // "Error" when no meter answers.
        private string send_RTGOM_command(string command)
        {
            return Module1.send_command(RTGOMcomPort, command);
        }

        /// <summary>
        /// Reads one number from the meter and multiplies it by scale_factor. The meter's codes
        /// -500 (not available) and -502 (saturated) are kept as they are. Returns false when the
        /// answer is not a number.
        /// </summary>
        private bool get_RTGOM_value(string command, ref float value, float scale_factor)
        {
            float reading;

            if (!float.TryParse(send_RTGOM_command(command), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out reading))
                return false;

            if (reading != -500 && reading != -502)
                reading = reading * scale_factor;
            value = reading;
            return true;
        }

        // Looks for an RTGOM on COM1..COM255 and opens the first one that answers. Returns 0 when a
        // device was opened and 1 when none was found. A rescan first closes the handle in use.
        private int open_first_RTGOM_found(bool rescan)
        {
            int com_port;

            if (rescan == true && RTGOMcomPort != null)
            {
                Module1.close_port(RTGOMcomPort);
                RTGOMcomPort = null;
            }

            for (com_port = 1; com_port < 256; com_port++)
            {
                RTGOMcomPort = Module1.open_com_port(com_port);
                if (RTGOMcomPort != null)
                    return 0;
            }
            return 1;
        }

        /// <summary>
        /// Tries the meter address already known (from the command line or the last connection),
        /// then each "address,port" line of Documents\TALDERIX\Inventory\wireless device list.csv.
        /// The first meter that answers is kept. Returns 0 when one answered and 1 otherwise.
        /// </summary>
        private int open_next_wireless_device()
        {
            List<String> addresses = new List<String>();
            List<int> ports = new List<int>();
            int i;

            if (meter_IP_address != null)
            {
                addresses.Add(meter_IP_address);
                ports.Add(incoming_UDP_port);
            }

            try
            {
                string fpath = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory");
                string s;
                System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Path.Combine(fpath, "wireless device list.csv"));

                while ((s = sr.ReadLine()) != null)
                {
                    string[] subs = s.Split(',');
                    int port = 0;
                    if (subs.Length > 1 && int.TryParse(subs[1], out port))
                    {
                        addresses.Add(subs[0].Trim());
                        ports.Add(port);
                    }
                }
                sr.Close();
            }
            catch (Exception)
            {
                // no list yet: only the known address is tried
            }

            for (i = 0; i < addresses.Count; i++)
            {
                RTGOMcomPort = Module1.open_udp_device(addresses[i], ports[i]);
                if (RTGOMcomPort != null)
                {
                    meter_IP_address = addresses[i];
                    incoming_UDP_port = ports[i];
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// Reads the model from the meter, offers the ranges and the 5V bias only when the meter
        /// has them, then sends the factor, range, sample time and bias to the meter. With
        /// set_defaults the controls are first put back to their defaults (factor 1, Auto range,
        /// Auto sample time, no bias, Current display); without it the selections already shown
        /// are sent again, as after a reconnection.
        /// </summary>
        private void initialize_after_scan(bool set_defaults)
        {
            string model;
            int dash;

            // A meter named on the command line is opened here, as no scan ran for it.
            if (RTGOMcomPort == null && meter_IP_address != null)
                open_next_wireless_device();

            CurrentScaleFactor = 1.0f;
            TransScaleFactor = 1.0f;
            IrradianceScaleFactor = 1.0f;

            // The post label shows the model number, e.g. "64" of "RTGOM-64"; the About box gives
            // the full name.
            model = send_RTGOM_command("getmodelname").Trim();
            dash = model.LastIndexOf('-');
            ModelPostLabel.Text = model.Substring(dash + 1);

            // A fixed range meter knows no feedback resistor, and answers -999 to the query.
            int selected_range = RangeSelectionComboBox.SelectedIndex;
            double rf_number;
            RangeSelectionComboBox.Items.Clear();
            if (double.TryParse(send_RTGOM_command("usefeedbackres"), out rf_number) && rf_number >= 0)
                RangeSelectionComboBox.Items.AddRange(new object[] { "Auto", "Rf1 (1 mA)", "Rf2 (3 uA)", "Rf3 (300 nA)", "Rf4 (300 pA)" });
            else
                RangeSelectionComboBox.Items.Add("Fixed Range Device");
            if (selected_range < 0 || selected_range >= RangeSelectionComboBox.Items.Count)
                selected_range = 0;

            // set0vbias also leaves the meter without bias until the stored state is sent below
            FiveVoltBiasButton.Visible = (send_RTGOM_command("set0vbias") == "0\r");

            if (set_defaults == true)
            {
                DisplayItem = 2;
                DataDisplayButton_Click_action(false);
                five_volt_bias = false;
                selected_range = 0;
                FactorSelectUpDown.Value = 1;
                SampleTimeComboBox.SelectedIndex = 0;
            }

            RangeSelectionComboBox.SelectedIndex = selected_range;
            FactorSelectUpDown_ValueChanged_action();
            SampleTimeComboBox_SelectedIndexChanged_action();
            if (FiveVoltBiasButton.Visible == true)
                FiveVoltBiasButton_Click_action(false);
        }

        // Selects the calibration factor on the meter and shows its description and sensitivity.
        // A factor such as "UVA:W/cm2 1.2e-3" gives the light level label "W/cm2".
        private void FactorSelectUpDown_ValueChanged_action()
        {
            int factor = (int)FactorSelectUpDown.Value;

            calFactorSet = (send_RTGOM_command("usecalfactortemp " + String.Format("{0:D}", factor)) == "0\r");
            light_level_units = null;
            FactorDescriptionLabel.Text = "Not Defined";
            FactorShiftLabel.Text = "N/A";

            if (calFactorSet == true)
            {
                string[] parts = send_RTGOM_command("getcalfactor " + String.Format("{0:D}", factor)).Trim().Split(' ');
                string[] ss = parts[0].Split(':');

                FactorDescriptionLabel.Text = ss[0];
                if (ss.Length > 1)
                    light_level_units = ss[1];
                float sensitivity = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
                FactorShiftLabel.Text = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000e0}", sensitivity);
            }

            // relabel the light level display with the new units
            if (DisplayItem == 3 && sample_mode == SMP_MODE_DC)
                DataDisplayButton_Click_action(false);
        }

        // Index 0 is Auto and 1..4 select the feedback resistor. A fixed range device has nothing
        // to select.
        private void RangeSelectionComboBox_SelectedIndexChanged_action()
        {
            if (RangeSelectionComboBox.Items.Count > 1 && RangeSelectionComboBox.SelectedIndex >= 0)
                send_RTGOM_command("usefeedbackrestemp " + String.Format("{0:D}", RangeSelectionComboBox.SelectedIndex));
        }

        // Index 0 is Auto (0 ms to the meter, read every 0.5 s here), then 2 s down to 10 ms, in
        // the order of the combo box items.
        private void SampleTimeComboBox_SelectedIndexChanged_action()
        {
            int[] sample_times = { 0, 2000, 1000, 500, 250, 100, 50, 10 };
            int index = SampleTimeComboBox.SelectedIndex;

            if (index < 0 || index >= sample_times.Length)
                return;

            send_RTGOM_command("setsampletimetemp " + String.Format("{0:D}", sample_times[index]));
            sample_time_ms = sample_times[index];
            if (sample_time_ms == 0)
                sample_time_ms = 500;

            // A recording interval of 0 seconds follows the sample time.
            if (RecordingIntervalUpDown.Value == 0)
                recording_interval_ms = sample_time_ms;
        }

        // With toggle the bias is switched; without, the state in five_volt_bias is sent again.
        // The button is shown IndianRed while the bias is on.
        private void FiveVoltBiasButton_Click_action(bool toggle)
        {
            if (toggle == true)
                five_volt_bias = !five_volt_bias;

            if (five_volt_bias == true)
            {
                send_RTGOM_command("set5vbias");
                FiveVoltBiasButton.BackColor = Color.IndianRed;
            }
            else
            {
                send_RTGOM_command("set0vbias");
                FiveVoltBiasButton.BackColor = SystemColors.Control;
            }
        }

        private void fastIntegrateToolStripMenuItem_Click_action()
        {
            fastIntegrateToolStripMenuItem.Checked = true;
            integrateToolStripMenuItem.Checked = false;
            peakSampleTimeToolStripMenuItem.Checked = false;
            peakFirmwareToolStripMenuItem.Checked = false;
            enable_DC();
            IntButton.Text = "Int (Flash)";
        }

        private void peakFirmwareToolStripMenuItem_Click_action()
        {
            fastIntegrateToolStripMenuItem.Checked = false;
            integrateToolStripMenuItem.Checked = false;
            peakSampleTimeToolStripMenuItem.Checked = false;
            peakFirmwareToolStripMenuItem.Checked = true;
            enable_DC();
            IntButton.Text = "Peak (Firmware)";
        }

        // ends the meter's own peak capture
        private void stop_fast_peak()
        {
            send_RTGOM_command("stoppeak");
        }

        // ends the meter's own integration
        private void stop_fast_integrate()
        {
            send_RTGOM_command("stopintegrate");
            fast_integrate_enabled = false;
        }

        /// <summary>
        /// Starts the function checked under Set Peak/Integrate Function on the light level:
        /// Integrate (1/sec) sums the light level once a second, Peak (Sample Time) keeps the
        /// highest sample, Integrate (Flash) and Peak (Firmware) let the meter integrate or hold
        /// the peak. Pressing Int again starts over from zero.
        /// </summary>
        private void IntButton_Click(object sender, EventArgs e)
        {
            enable_DC();

            DisplayItem = 3;
            BackgroundWorkerTask = BG_IRRADIANCE;
            CalIrr = 0;
            max_Irradiance = 0;
            lastIrrIntegration = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            if (integrateToolStripMenuItem.Checked == true)
            {
                sample_mode = SMP_MODE_INT;
                DisplayLabel.Text = "Integrated (1/sec)";
                IntegrateTimer.Start();
            }
            if (peakSampleTimeToolStripMenuItem.Checked == true)
            {
                sample_mode = SMP_MODE_INT;
                DisplayLabel.Text = "Peak (Sample Time)";
            }
            if (fastIntegrateToolStripMenuItem.Checked == true && send_RTGOM_command("startintegrate") == "0\r")
            {
                fast_integrate_enabled = true;
                sample_mode = SMP_MODE_FAST_INT;
                DisplayLabel.Text = "Integrated (Flash)";
            }
            if (peakFirmwareToolStripMenuItem.Checked == true && send_RTGOM_command("startpeak") == "0\r")
            {
                sample_mode = SMP_MODE_FAST_PEAK;
                DisplayLabel.Text = "Peak (Firmware)";
            }

            if (sample_mode != SMP_MODE_DC)
            {
                IntButton.BackColor = Color.IndianRed;
                DCButton.BackColor = SystemColors.Control;
            }
        }

        // Adds the light level over the time since the last tick while Integrate (1/sec) runs.
        private void IntegrateTimer_Tick(object sender, EventArgs e)
        {
            long now_ms = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            if (sample_mode != SMP_MODE_INT || integrateToolStripMenuItem.Checked == false)
            {
                IntegrateTimer.Stop();
                return;
            }
            // the meter's codes (-500, -502) are negative and are not added
            if (Irradiance > 0)
                CalIrr = CalIrr + Irradiance * (float)(now_ms - lastIrrIntegration) / 1000.0f;
            lastIrrIntegration = now_ms;
        }

        private void ZeroButton_Click(object sender, EventArgs e)
        {
            send_RTGOM_command("setambientlevel");                 // present light becomes the zero level
        }

        private void Set100Button_Click(object sender, EventArgs e)
        {
            send_RTGOM_command("set100perc");                      // present light becomes 100% transmission
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string about;

            about = "Meter Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n\r\n";
            about = about + "Device Information:" + "\r\n";
            about = about + "Model Name=" + send_RTGOM_command("getmodelname").Trim()
                + ", Serial Number=" + send_RTGOM_command("getauxserialno").Trim()
                + ", Firmware Version=" + send_RTGOM_command("getfwversion").Trim();
            if (meter_IP_address != null)
                about = about + ", IP " + meter_IP_address;
            MessageBox.Show(about);
        }

        private void saveDeviceSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (write_software_configuration() == 0)
                MessageBox.Show("Device Settings Saved.");
            else
                MessageBox.Show("Error Saving Device Settings.");
        }

        /// <summary>
        /// Reads the value the display needs (or the meter's peak or integral in the fast
        /// modes), then waits one sample time. Runs on the worker thread, so it touches no
        /// control; the result tells backgroundWorker1_RunWorkerCompleted what happened.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            bool read_ok = true;

            e.Result = BG_READ_NONE;
            if (doBackgroundWorker == true)
            {
                read_task = BackgroundWorkerTask;
                if (sample_mode == SMP_MODE_FAST_PEAK)
                    read_ok = get_RTGOM_value("getpeak", ref CalIrr, IrradianceScaleFactor);
                else if (sample_mode == SMP_MODE_FAST_INT)
                    read_ok = get_RTGOM_value("getintegrate", ref CalIrr, IrradianceScaleFactor);
                else
                {
                    switch (read_task)
                    {
                        case BG_TRANS:
                            read_ok = get_RTGOM_value("gettrans", ref Trans, TransScaleFactor);
                            break;

                        case BG_CURRENT:
                            read_ok = get_RTGOM_value("gc", ref Current, CurrentScaleFactor);
                            break;

                        case BG_IRRADIANCE:
                            read_ok = get_RTGOM_value("gi", ref Irradiance, IrradianceScaleFactor);
                            break;
                    }
                }
                e.Result = read_ok ? BG_READ_OK : BG_READ_FAILED;
            }
            Module1.Sleep(sample_time_ms);
        }

        // The string the readout shows for the last reading.
        private string get_display_string()
        {
            float value;

            if (sample_mode != SMP_MODE_DC)
            {
                if (sample_mode == SMP_MODE_INT && peakSampleTimeToolStripMenuItem.Checked == true)
                    return get_formatted_display_value(max_Irradiance);
                value = CalIrr;
            }
            else if (BackgroundWorkerTask == BG_TRANS)
                value = Trans;
            else if (BackgroundWorkerTask == BG_CURRENT)
                value = Current;
            else
                value = Irradiance;

            if (value == -500)
                return "N/A";                   // no factor, or no 100% level set yet
            if (value == -502)
                return "Saturated";
            if (sample_mode == SMP_MODE_DC && BackgroundWorkerTask == BG_TRANS)
                return String.Format("{0:##0.00}", value);
            if (sample_mode == SMP_MODE_DC && BackgroundWorkerTask == BG_CURRENT)
                return get_scientific_notation(value);
            return get_formatted_display_value(value);
        }

        /// <summary>
        /// Shows the reading unless Hold is on, records it when the recording interval has passed,
        /// and starts the next reading. A reading made for another item than the one now chosen is
        /// dropped. A failed reading goes to handle_lost_device, which may retry twice before it
        /// closes the program.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string valstr;
            long now_ms;

            if (this.IsDisposed)
                return;

            if (e.Error != null || (int)e.Result == BG_READ_FAILED)
            {
                lost_device_retries++;
                if (handle_lost_device(lost_device_retries < 3) == 0)
                    lost_device_retries = 0;
            }
            else if ((int)e.Result == BG_READ_OK && read_task == BackgroundWorkerTask)
            {
                lost_device_retries = 0;
                if (sample_mode == SMP_MODE_INT && Irradiance > max_Irradiance)
                    max_Irradiance = Irradiance;

                valstr = get_display_string();
                if (hold_display == false)
                    ReadoutTextBox.Text = valstr;

                now_ms = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                if (Recording == true && now_ms - last_record_time_ms >= recording_interval_ms)
                {
                    sw.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "," + valstr);
                    last_record_time_ms = now_ms;
                }
            }

            backgroundWorker1.RunWorkerAsync();
        }
    }
}
