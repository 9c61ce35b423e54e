/*
 * Shows a read-only text report of radiometer readings, app settings, calibration factors and
 * connected device names, built by display_info from the Radiometer, Settings and Devices
 * properties. Those properties must be assigned before the form is shown or used. The report is
 * rebuilt when Refresh is clicked, or when the one-second timer finds the form visible and the
 * shared Settings update flag set; the timer clears that flag. Save writes the displayed text to a
 * file named by core_class. A user close only hides the form so it can be shown again.
 */
using Resco.UIElements;
using System;
using System.IO;
using System.Windows.Forms;

namespace OneApp
{
    public partial class InfoForm : Form
    {
        /// <summary>
        /// Used only to build the output file name in write_info_to_disk.
        /// </summary>
        private core_class core_c;

        /// <summary>
        /// Assigned from outside after construction; the handlers and display_info dereference
        /// these without null checks.
        /// </summary>
        public RTG_Interface Radiometer { get; set; }
        public Multi_Device Devices { get; set; }
        public globals_class Settings { get; set; }

        public InfoForm()
        {
            InitializeComponent();

            core_c = new core_class();
        }

        /// <summary>
        /// While Settings reports clicks are being ignored, the button does nothing and the form
        /// stays visible.
        /// </summary>
        private void info_back_button_Click(object sender, UIMouseEventArgs e)
        {
            if (Settings.get_ignore_click())
                return;

            Hide();
        }

        /// <summary>
        /// Reads the string as unsigned 32-bit seconds since 1970-01-01 UTC and formats the date,
        /// e.g. "86400" gives 01/02/1970. Text that is not numeric, negative or beyond the uint
        /// range throws and yields "N/A" instead.
        /// </summary>
        string epoch_string_to_date_string(string epoch_string)
        {
            string date_string = null;

            try
            {
                DateTime dt;
                uint epoch = Convert.ToUInt32(epoch_string);
                DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
                dt = dtDateTime.AddSeconds(epoch);
                date_string = dt.ToString("MM/dd/yyyy");
            }
            catch
            {
                date_string = "N/A";
            }

            return date_string;
        }

        private void display_info()
        {
            int ii;
            string cal_factors, device_info, devices;
            double tf;

            Radiometer.getcalfactor(Settings.get_factor_index() + 1);

            String bias_on_off, chart_type, rec_on_off, min_max_mode, integ_mode, sn_on_off;

            if (Settings.get_five_volt_bias_on())
            {
                bias_on_off = "On";
            }
            else
            {
                bias_on_off = "Off";
            }

            // Any index other than 0 is shown as Bar; the min/max, integrate and friendly-name
            // choices below follow the same zero-or-other rule.
            if(Settings.get_chart_type_index() == 0)
            {
                chart_type = "Line";
            }
            else
            {
                chart_type = "Bar";
            }

            if(Settings.get_recording() == true)
            {
                rec_on_off = "True";
            }
            else
            {
                rec_on_off = "False";
            }

            if(Settings.get_use_scientific_notation() == true)
            {
                sn_on_off = "On";
            }
            else
            {
                sn_on_off = "Off";
            }

            if (Settings.get_min_max_mode() == 0)
            {
                min_max_mode = "Sample Min/Max";
            }
            else
            {
                min_max_mode = "Firmware Peak";
            }

            if (Settings.get_integrate_mode() == 0)
            {
                integ_mode = "Standard (1/s)";
            }
            else
            {
                integ_mode = "Flash";
            }

            String fnt;
            if (Settings.get_friendly_name_type() == 0)
            {
                fnt = "Network";
            }
            else
            {
                fnt = "Device";
            }

            String disc;
            disc = null;
            if(Settings.get_discovery_type() == 0) { disc = "USB All"; }
            if(Settings.get_discovery_type() == 1) { disc = "USB First"; }
            if(Settings.get_discovery_type() == 2) { disc = "Wi-Fi All"; }
            if(Settings.get_discovery_type() == 3) { disc = "Wi-Fi First"; }

            String rmode;
            rmode = null;
            if(Settings.get_recording_mode() == 0) { rmode = "Active Device"; }
            if (Settings.get_recording_mode() == 1) { rmode = "Chart Data"; }

            String temp_str, ambient_temp_str;

            cal_factors = null;
            // Queries factor slots 1 through 20; a slot whose reply is exactly "-502\r" is left
            // out. If every slot is skipped, cal_factors stays null and the section prints no
            // entries.
            for (ii = 1; ii <= 20; ii++)
            {
                String cal_factor;
                cal_factor = Radiometer.getcalfactor(ii);
                if(cal_factor != "-502\r")
                {
                    cal_factors = cal_factors + string.Format("{0:N0}", ii) + ": " + cal_factor + "\n";
                }
            }

            tf = 0;
            // A non-zero return means the read failed. Otherwise Fahrenheit is converted
            // approximately to Celsius, e.g. 77 F gives 0.5556 × 45 = 25.002, printed "77 F, 25
            // C".
            if(Radiometer.getambienttemp(ref tf) != 0)
            {
                ambient_temp_str = "Error";
            }
            else
            {
                ambient_temp_str = string.Format("{0:0.#} F, {1:0.#} C", tf, 0.5556 * (tf - 32));
            }
            
            temp_str = null;
            // tf is reused here; on failure its value is ignored and "Error" is shown.
            if (Radiometer.gettemp(ref tf) != 0)
            {
                temp_str = "Error";
            }
            else
            {
                temp_str = string.Format("{0:0.#} F, {1:0.#} C", tf, 0.5556 * (tf - 32));
            }

            devices = null;
            System.Collections.Generic.List<string> lst;
            lst = new System.Collections.Generic.List<string>();
            Devices.get_friendly_names(Settings.get_friendly_name_type(), ref lst);
            for (ii = 0; ii < lst.Count; ii++)
            {
                devices = devices + lst[ii] + "\n";
            }

            device_info = "00:App Version: " + Settings.get_app_ver_string() +
                "\r\n" + "01:Serial Number: " + Radiometer.getauxserialno() +
                "\r\n" + "02:Radiometer FW Version: " + Radiometer.getfwversion() +
                "\r\n" + "03:Radiometer Model Name: " + Radiometer.getmodelname() +
                "\r\n" + "04:Radiometer Friendly Name: " + Radiometer.getfriendlyname() +
                "\r\n" + "05:Radiometer Date/Time: " + Radiometer.getdatetime() +
                "\r\n" + "06:Radiometer Last eCal: " + epoch_string_to_date_string(Radiometer.getecaldate()) +
                "\r\n" + "07:Ambient/Zero Level: " + Radiometer.getambientlevel() +
                "\r\n" + "08:Rf number in use: " + Radiometer.usefeedbackres() +
                "\r\n" + "09:Rf value in use: " + Radiometer.getfeedbackres() +
                "\r\n" + "10:Sample Time Setting (ms): " + Radiometer.getsampletime() +
                "\r\n" + "11:Current: " + Radiometer.getcurrent() +
                "\r\n" + "12:Ambient Temp: " + ambient_temp_str +
                "\r\n" + "13:IC Temp: " + temp_str +
                "\r\n" + "14:Calibration Factor Setting: " + string.Format("{0:N0}", Settings.get_factor_index() + 1) +
                "\r\n" + "15:Calibration Factor Description: " + Settings.get_factor_description() +
                "\r\n" + "16:Calibration Factor Sensitivity: " + Settings.get_factor_sensitivity() +
                "\r\n" + "17:Calibration Factor Units: " + Settings.get_factor_units() +
                "\r\n" + "18:Five Volt Bias Setting: " + bias_on_off +
                "\r\n" + "19:Recording to File: " + rec_on_off +
                "\r\n" + "20:Record Interval (secs): " + string.Format("{0:N0}", Settings.get_record_interval_secs()) +
                "\r\n" + "21:Chart Type Setting: " + chart_type +
                "\r\n" + "22:Chart Update (secs): " + string.Format("{0:N2}", Settings.get_chart_datapoint_ms() / 1000.0) +
                "\r\n" + "23:Min Max Display Mode: " + min_max_mode +
                "\r\n" + "24:Significant Figures: " + string.Format("{0:N0}", Settings.get_sig_figs()) +
                "\r\n" + "25:Integrate Mode: " + integ_mode +
                "\r\n" + "26:Scientific Notation: " + sn_on_off +
                "\r\n" + "27:Friendly Name Type: " + fnt +
                "\r\n" + "28:Recording Mode: " + rmode +
                "\r\n" + "29:Discovery Type: " + disc +
                "\r\n";

            // Calibration factor and device entries end with a bare "\n", unlike the
            // CRLF-terminated numbered lines.
            info_main_TB.Text = device_info + "\r\n" + "Calibration Factors: \r\n"
                + cal_factors + "\r\n" + "Connected Devices: \r\n" + devices + "\r\n\r\n"; 
            
            // Forces an immediate repaint rather than waiting for the next paint cycle.
            info_main_TB.Refresh(); 
        }

        /// <summary>
        /// Returns 0 on success and 1 if anything throws, including building the file name or
        /// opening the file.
        /// </summary>
        public int write_info_to_disk()
        {
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(core_c.get_file_name(Settings, "Inventory", "OneApp Info ", "txt", true)))
                {
                    sw.Write(info_main_TB.Text);
                    sw.Close();
                }
            }
            catch
            {
                return 1;
            }
            return 0;
        }


        private void info_save_button_Click(object sender, UIMouseEventArgs e)
        {
            if (Settings.get_ignore_click())
                return;

            // Saves whatever text is currently displayed, which may still be the "Collecting..."
            // placeholder.
            if (write_info_to_disk() != 0)
                MessageBox.Show("Error saving info file!");
        }

    

        private void info_Shown(object sender, EventArgs e)
        {
            
        }

        private void refresh_button_Click(object sender, UIMouseEventArgs e)
        {        
            // Painting the placeholder first keeps it on screen while display_info gathers data on
            // the same thread.
            info_main_TB.Text = "Collecting...";
            info_main_TB.Refresh();
            
            display_info();
        }

        private void info_VisibleChanged(object sender, EventArgs e)
        {
            // Places the form beside the home window: same top, left edge at home left plus home
            // width, e.g. left 0 and width 240 gives Left 240. This runs on both show and hide.
            this.Top = Settings.get_home_top();
            this.Left = Settings.get_home_left() + Settings.get_home_width();

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs every 1000 ms. The flag is cleared before collecting, so one request causes one
            // rebuild. While the form is hidden, the flag stays set and is handled once the form
            // becomes visible again.
            if((Visible == true) && (Settings.get_update_info() == true))
            {
                Settings.set_update_info(false);
                info_main_TB.Text = "Collecting...";
                info_main_TB.Refresh();
                display_info();
            }
        }

        private void InfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are cancelled and turned into a hide; other close reasons
            // let the form close normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Settings.set_been_to_settings(true);

                this.Hide();
            }
        }

    }
}
