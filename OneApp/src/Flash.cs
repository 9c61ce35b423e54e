/*
 * Reads light level and integral values from the RTGOM device in a side window docked beside the
 * home window. It has two paths: the Integrate button toggles a display mode that can log a CSV
 * row every record interval, and the Profile button captures one sampled curve, integrates it,
 * plots it and saves it. On load it stores five shared Globals settings and forces its own
 * integrate, display and range settings. A user close puts them back and hides the form, and
 * showing it again forces them once more. Button handlers pass the device, Globals and the
 * controls to update to core_c, and a one-second timer drives recording.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Resco.UIElements;
using System.IO.Ports;
using System.Threading;
using Resco.UIElements.Controls;

namespace OneApp
{
    /// <summary>
    /// One instance is kept alive across user closes, because FormClosing hides it instead of
    /// letting it close, so the fields below carry state from one showing to the next.
    /// </summary>
    public class flash : Form
    {
        /// <summary>
        /// Helper that does the button logic, number formatting and file naming for this form. It
        /// is created before InitializeComponent so it exists before any designer event can fire.
        /// </summary>
        core_class core_c;

        /// <summary>
        /// Values Globals held when the form was last loaded. FormClosing writes them back.
        /// </summary>
        int incoming_integrate_mode;
        int incoming_display_type;
        int incoming_display_mode;
        int incoming_feedback_res_number;
        bool incoming_display_hold;
        bool incoming_five_volt_bias_on;
        /// <summary>
        /// Set by a user close and never cleared, so every later show after the first hide re-runs
        /// flash_Load.
        /// </summary>
        bool settings_restored;

        /// <summary>
        /// Path of the CSV for the current recording run. Each integrate start with the switch on
        /// replaces it.
        /// </summary>
        string rec_file_name;
        /// <summary>
        /// Gate for periodic recording. It starts false, so timer ticks do nothing until
        /// integrate_button_Click starts a run.
        /// </summary>
        bool flash_recording;

        private System.ComponentModel.IContainer components = null;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private Resco.UIElements.UIRollerPicker profile_time_rp;
        private Resco.UIElements.UITextBox data_display_tb;
        private Resco.UIElements.UITextBox data_display_label;
        private Resco.UIElements.UIButton more_sig_figs_button;
        private Resco.UIElements.UIButton high_light_level_button;
        private Resco.UIElements.UIButton less_sig_figs_button;
        private Resco.UIElements.UIButton integrate_button;
        private Resco.UIElements.UIButton med_light_level_button;
        private Resco.UIElements.UILabel factor_number_label;
        private Resco.UIElements.UILabel range_label;
        private Resco.UIElements.UILabel message_tb;
        private Resco.UIElements.UIButton zero_button;
        private Resco.UIElements.UIButton profile_button;
        private Resco.UIElements.UILabel count_label;
        private System.Windows.Forms.DataVisualization.Charting.Chart trend_chart;
        private Resco.UIElements.UILabel profile_data_label;
        private Resco.UIElements.UISwitchButton record_data_switch;
        private System.Windows.Forms.Timer timer_RTGOM_Sample;
        
        /// <summary>
        /// None of these three are set by the constructor. They must be assigned before the form is
        /// shown, because flash_Load and VisibleChanged use Globals without a null check.
        /// </summary>
        public RTG_Interface RtgomDevice { get; set; } 
        public Multi_Device MultiDeviceLink { get; set; }
        public globals_class Globals { get; set; }


        public flash()
        {
            core_c = new core_class();
            InitializeComponent();
        }



        private void more_sig_figs_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_more_sig_figs_button(Globals, data_display_tb);
        }

        private void less_sig_figs_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_less_sig_figs_button(Globals, data_display_tb);
        }

        private void zero_button_Click(object sender, UIMouseEventArgs e)
        {
            core_c.process_zero_button(RtgomDevice, Globals, data_display_tb, zero_button);
        }

        
        /// <summary>
        /// Header for the light level column. It is used by write_file_header and, through
        /// get_integral_column_header, for the integral column too.
        /// </summary>
        private string get_light_level_column_header()
        {
            string text = "Light Level";

            // "N/A" means no factor units are set, so the generic header is used.
            if (Globals.get_factor_units() != "N/A")
            {
                text = Globals.get_factor_units();
            }

            return text;
        }

        /// <summary>
        /// When the units are "N/A", the header is "Light Level", which has no W, so this returns
        /// "Integral".
        /// </summary>
        private string get_integral_column_header(string light_level_text)
        {
            string text = "Integral";

            // Every "W" becomes "J". For example, "mW/cm2" becomes "mJ/cm2". Headers without a W
            // fall back to "Integral".
            if (light_level_text.Contains("W"))
            {
                text = light_level_text.Replace("W", "J");
            }

            return text;
        }

        /// <summary>
        /// Returns 0 when the header row was written and 1 if any step threw, including the header
        /// lookups. The caller then abandons the run.
        /// </summary>
        private int write_file_header()
        {
            try
            {
                // Append is false, so an existing file of the same name is overwritten.
                StreamWriter fp = new StreamWriter(rec_file_name, false);

                string ll_text = get_light_level_column_header();
                string integral_text = get_integral_column_header(ll_text);

                fp.WriteLine("Time Stamp," + ll_text + "," + integral_text);

                fp.Close();
            }
            catch
            {
                return (1);
            }

            return(0);
        }

        /// <summary>
        /// Called once per timer tick. It writes at most one row per record period and also
        /// refreshes the big display with the integral.
        /// </summary>
        private void record_datapoint_if_needed()
        {
            if (!flash_recording)
            {
                return;
            }

            DateTime now_dt = System.DateTime.Now;

            if (!core_c.record_period_elapsed(Globals, now_dt))
            {
                return;
            }

            // The timestamp is taken before the device reads, so a failed read still uses up the
            // period. The next try waits a full interval.
            Globals.set_last_record_timestamp(now_dt.Ticks);

            StreamWriter fp;
            double light_level = 0;
            double integral = 0;
            int status;
            int integrate_status;

            try
            {
                status = RtgomDevice.getlightlevel(ref light_level);
                integrate_status = RtgomDevice.getintegrate(ref integral);


                // If either read fails, the row is dropped and the display keeps its old value.
                if (status != 0 || integrate_status != 0)
                {
                    return;
                }

                // Integrate mode shows the integral here, not the light level.
                data_display_tb.Text = core_c.get_formatted_number(integral, Globals.get_use_scientific_notation(), Globals.get_sig_figs());

                // Opened in append mode and closed on every sample, so rows written before a crash
                // stay in the file.
                fp = new StreamWriter(rec_file_name, true);

                // G7 keeps up to seven significant digits in the file, whatever the sig-fig
                // setting used on screen.
                string light_level_str = string.Format(light_level.ToString("G7", CultureInfo.InvariantCulture), "");
                string integral_str = string.Format(integral.ToString("G7", CultureInfo.InvariantCulture), "");
                // The row time is read again here, so it can trail now_dt slightly. The month
                // abbreviation follows the current culture, because no culture is passed.
                fp.WriteLine(System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff")  + "," + light_level_str + "," + integral_str);

                fp.Close();
            }
            catch
            {
                // Any exception, from the device reads or the file, ends the run. Later ticks
                // return at the first check until integrate starts a new run.
                flash_recording = false;
                MessageBox.Show("Error recording flash data!\r\nFlash recording stopped.");
            }



        }

        /// <summary>
        /// Toggles integrate mode through core_c, then reads the new mode and either ends the run
        /// or locks the controls and may start one.
        /// </summary>
        private void integrate_button_Click(object sender, UIMouseEventArgs e)
        {
            count_label.Text = "---";

            // The display mode is read after this call, so the branch below acts on the mode as it
            // stands after the call returns.
            core_c.process_integrate_button(RtgomDevice, Globals, data_display_label, data_display_tb, null, integrate_button, null, null, zero_button, null, null);

            // Mode 0 stops any recording and re-enables profiling and range changes. Any other
            // mode locks them until the mode returns to 0.
            if (Globals.get_display_mode() == 0)
            {
                flash_recording = false;

                // The count label shows whatever reply string the device returns for this command.
                count_label.Text = RtgomDevice.send_generic_rtgom_command("getpeaks");
                profile_button.Enabled = true;

                med_light_level_button.Enabled = true;
                high_light_level_button.Enabled = true;
            }
            else
            {
                profile_button.Enabled = false;

                med_light_level_button.Enabled = false;
                high_light_level_button.Enabled = false;

                if (record_data_switch.Checked)
                {
                    // Intervals under 10 s are refused, and no file is started.
                    if (Globals.get_record_interval_secs() < 10)
                    {
                        // The mode is already non-zero and the controls stay disabled, but
                        // flash_recording stays false, so no rows are logged this run.
                        MessageBox.Show("Flash recording not available with < 10s Record Interval.\r\nMove Settings -> Record Interval to a different setting.");
                        return;
                    }

                    // A new file is created for each recording run, and its header row is written
                    // before rows are appended.
                    rec_file_name = core_c.get_file_name(Globals, "Reports", "Lumora ", "csv", true);

                    if (write_file_header() != 0)
                    {
                        MessageBox.Show("Flash recording file could not be created.");
                        return;
                    }

                    flash_recording = true;
                }
            }
        }

        /// <summary>
        /// Must stay in step with the picker's StringData order and with
        /// profile_time_rp_SelectedIndexChanged. A time not listed leaves the current selection as
        /// it is.
        /// </summary>
        private void set_profile_time_index()
        {
            // Called from flash_Load so the picker shows the stored profile time whenever the form
            // loads or is shown again.
            switch(Globals.get_flash_profile_time_ms())
            {
                case 5:
                    profile_time_rp.SelectedIndex = 0;
                    break;

                case 10:
                    profile_time_rp.SelectedIndex = 1;
                    break;

                case 20:
                    profile_time_rp.SelectedIndex = 2;
                    break;

                case 50:
                    profile_time_rp.SelectedIndex = 3;
                    break;

                case 100:
                    profile_time_rp.SelectedIndex = 4;
                    break;

                case 200:
                    profile_time_rp.SelectedIndex = 5;
                    break;

                case 500:
                    profile_time_rp.SelectedIndex = 6;
                    break;

                case 1000:
                    profile_time_rp.SelectedIndex = 7;
                    break;

                case 2000:
                    profile_time_rp.SelectedIndex = 8;
                    break;

                case 5000:
                    profile_time_rp.SelectedIndex = 9;
                    break;
            
            }
        }

        /// <summary>
        /// Also called from flash_VisibleChanged on every show after a user close. The settings
        /// saved here are then whatever Globals holds at that moment.
        /// </summary>
        private void flash_Load(object sender, EventArgs e)
        {
            // Keeps the settings as they were when the window opened. This window then forces its
            // own modes.
            incoming_integrate_mode = Globals.get_integrate_mode();
            incoming_display_type = Globals.get_display_type();
            incoming_display_mode = Globals.get_display_mode();
            incoming_feedback_res_number = Globals.get_feedback_res_number();
            incoming_display_hold = Globals.get_display_hold();

            // Forces integrate mode, display mode 0 and feedback range 1. Range 1 is why the HIGH
            // button is drawn red below.
            Globals.set_integrate_mode(1);
            Globals.set_display_type(1);
            Globals.set_display_mode(0);
            Globals.set_feedback_res_number(1);
            Globals.set_feedback_res_number(1);
            Globals.set_display_hold(true);

            // Each change of feedback range in this form is followed by this call with the device
            // and the updated Globals.
            core_c.usefeedbackrestemp(RtgomDevice, Globals);

            core_c.turn_button_gradient_red(high_light_level_button);

            range_label.Text = core_c.get_range_text(Globals);
            message_tb.Visible = false;
            profile_data_label.Visible = false;

            // Clears the designer's sample value so the display starts at zero.
            data_display_tb.Text = "0";

            data_display_label.Text = Globals.get_display_label_text();

            Globals.set_been_to_settings(false);
            // Passes nulls for the controls this form does not have.
            core_c.update_buttons_upon_load(Globals, null, integrate_button, null, null, zero_button, null, null);

            trend_chart.Series[0].IsVisibleInLegend = false;
            trend_chart.Series[0].ChartType = SeriesChartType.Line;
            trend_chart.ChartAreas["ChartArea1"].BackColor = Color.Black;
            // Time along the X axis is labelled with two decimals.
            trend_chart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Format = "{0:0.00}";

            // Runs last so the picker matches the stored time after all other setup.
            set_profile_time_index();
        }

        /// <summary>
        /// Selects range 1. This handler and the LOW handler are disabled while the display mode is
        /// not 0.
        /// </summary>
        private void high_light_level_button_Click(object sender, UIMouseEventArgs e)
        {
            // Range 1 is the HIGH light button and range 2 the LOW light button. Each handler
            // highlights only its own button.
            Globals.set_feedback_res_number(1);
            core_c.usefeedbackrestemp(RtgomDevice, Globals);

            core_c.turn_button_gradient_red(high_light_level_button);
            core_c.turn_button_control_dark(med_light_level_button);

            range_label.Text = core_c.get_range_text(Globals);
        }

        /// <summary>
        /// Selects range 2 and swaps which button is drawn red.
        /// </summary>
        private void med_light_level_button_Click(object sender, UIMouseEventArgs e)
        {
            Globals.set_feedback_res_number(2);
            core_c.usefeedbackrestemp(RtgomDevice, Globals);

            core_c.turn_button_control_dark(high_light_level_button);
            core_c.turn_button_gradient_red(med_light_level_button);

            range_label.Text = core_c.get_range_text(Globals);
        }
   
        /// <summary>
        /// Writes a two-column file that can be charted as XY. peak_points must be at least as long
        /// as time_points, or indexing throws and the method returns 1.
        /// </summary>
        private int write_data_to_csv(string file_name, double[] time_points, double[] peak_points)
        {
            bool use_sci = Globals.get_use_scientific_notation();
            int sf = Globals.get_sig_figs();

            try
            {
                // A space is added after the given name before get_file_name builds the path.
                // Returns 0 on success and 1 on any failure.
                using (StreamWriter fp = new StreamWriter(core_c.get_file_name(Globals, "Reports", file_name + " ", "csv", true), false))
                {
                    // A marker row comes first, then a header that reuses the current display
                    // label text as the light level column name.
                    fp.WriteLine("***Graph as XY/Scatter***");
                    fp.WriteLine("Time(s)," + data_display_label.Text);

                    for (int i = 0; i < time_points.Length; i++)
                    {               
                        // Time is written with default formatting, while light levels follow the
                        // current scientific notation and sig-fig settings.
                        fp.WriteLine(time_points[i].ToString() + "," + core_c.get_formatted_number(peak_points[i], use_sci, sf));
                    }

                    // The using block disposes the writer again after this explicit Close.
                    fp.Close();               
                }
 
            }
            catch
            {
                return (1);
            }

            return (0);
        }

        /// <summary>
        /// Replaces all points of the single series with the new arrays, so each capture clears the
        /// previous plot.
        /// </summary>
        public void draw_graph(double[] time_points, double[] peak_points)
        {
            trend_chart.Series[0].Points.DataBindXY(time_points, peak_points);
        }
        

        /// <summary>
        /// Runs a blocking peak capture on the device, then reports, plots and saves the result. It
        /// is disabled while the display mode is not 0.
        /// </summary>
        private void profile_button_Click(object sender, UIMouseEventArgs e)
        {
            double[] time_points = null;
            double[] light_level_points = null;

            // Passed unchanged as the first argument to startpeak.
            int refine = 5;

            count_label.Text = "---";

            message_tb.Visible = false;

            // Processes pending messages before the blocking device call.
            Application.DoEvents();

            // Let queued repaints run so the cleared count and hidden message show before
            // startpeak blocks the UI thread.
            int status = RtgomDevice.startpeak(refine, Globals.get_flash_profile_time_ms(), ref time_points, ref light_level_points);

            // Status 1 to 3 mean no peak was found: nothing is plotted or saved. Status 4 still
            // plots and saves the raw curve. Every other status, 0 included, counts as a good
            // capture.
            if (status > 0 && status < 4)
            {
                message_tb.Text = "Timeout looking for peak" ;
                message_tb.Visible = true;
                return;
            }

            if (status == 4)
            {
                message_tb.Text = "Saturation detected";
                message_tb.Visible = true;
                data_display_tb.Text = "Saturated";
                profile_data_label.Text = "Saturated";
            }
            else
            {
                double integration = 0;
                // Both arrays must have the same length and at least one point, because index 0 is
                // read before the loop.
                double high = light_level_points[0];

                // Trapezoid rule over uneven spacing: each step adds the mean of two neighbouring
                // levels times their time gap. With levels 2 and 4 at t=0 and t=0.001, the step
                // adds (2+4)/2*0.001 = 0.003. A single point gives an integral of 0.
                for (int idx = 1; idx < time_points.Length; idx++)
                {
                    integration += ((light_level_points[idx-1] + light_level_points[idx]) / 2) * (time_points[idx] - time_points[idx - 1]);
                    
                    // Keeps a running maximum, which starts from index 0, so high is the peak
                    // level of the capture.
                    if (light_level_points[idx] > high)
                    {
                        high = light_level_points[idx];
                    }
                }

                data_display_tb.Text = core_c.get_formatted_number(integration, Globals.get_use_scientific_notation(), Globals.get_sig_figs());

                profile_data_label.Visible = true;
                // For example, with three sig figs this reads like "Peak=4.00, Int=0.00300", built
                // from the same formatter as the display.
                profile_data_label.Text = "Peak=" + core_c.get_formatted_number(high, Globals.get_use_scientific_notation(), Globals.get_sig_figs()) + ", Int=" + data_display_tb.Text;
            }

            // Marks that one capture has finished. Timeouts return before this line, so the count
            // stays at "---" for them.
            count_label.Text = "1";

            // Runs after the saturation branch too, so a saturated capture is still plotted and
            // written to file.
            draw_graph(time_points, light_level_points);
            // The file name is built from this prefix and a trailing space. A failed save does not
            // undo the plot.
            if (write_data_to_csv("flash_profile",time_points, light_level_points) != 0)
            {
                MessageBox.Show("Flash profile file could not be saved.");
            }
        }

        /// <summary>
        /// Maps picker positions to milliseconds in the same order as StringData and
        /// set_profile_time_index. An index outside 0 to 9 leaves the stored time unchanged.
        /// </summary>
        private void profile_time_rp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This can fire before Globals is assigned, for example while InitializeComponent sets
            // the picker text in the constructor.
            if (Globals == null)
                 return;

            switch (profile_time_rp.SelectedIndex)
            {
                case 0:
                    Globals.set_flash_profile_time_ms(5);
                    break;

                 case 1:
                    Globals.set_flash_profile_time_ms(10);
                    break;

                case 2:
                    Globals.set_flash_profile_time_ms(20);
                    break;

                case 3:
                    Globals.set_flash_profile_time_ms(50);
                    break;

                case 4:
                    Globals.set_flash_profile_time_ms(100);
                    break;

                case 5:
                    Globals.set_flash_profile_time_ms(200);
                    break;

                case 6:
                    Globals.set_flash_profile_time_ms(500);
                    break;

                case 7:
                    Globals.set_flash_profile_time_ms(1000);
                    break;

                case 8:
                    Globals.set_flash_profile_time_ms(2000);
                    break;

                case 9:
                    Globals.set_flash_profile_time_ms(5000);
                    break;
           
            }
        }

        /// <summary>
        /// Gives the mode and range settings forced in flash_Load back to Globals. Display hold is
        /// restored after the hide, and flash recording is switched off.
        /// </summary>
        private void flash_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the window, so this instance and its state are reused when
            // it is shown again. Other close reasons let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancel the close and just hide the form, with the settings it forced put back
                // first, so the home window reads them as it was left.
                e.Cancel = true;
                Globals.set_integrate_mode(incoming_integrate_mode);
                Globals.set_display_type(incoming_display_type);
                Globals.set_display_mode(incoming_display_mode);
                Globals.set_feedback_res_number(incoming_feedback_res_number);
                core_c.usefeedbackrestemp(RtgomDevice, Globals);
                flash_recording = false;
                // Set before Hide, so the VisibleChanged that Hide raises sees Visible false and
                // does not reload.
                settings_restored = true;
                this.Hide();

                Globals.set_display_hold(incoming_display_hold);

                // Cleared after the hide as the last step of a user close.
                Globals.set_flash_enabled(false);
            }
        }

        /// <summary>
        /// Runs both when the form is hidden and when it is shown, so the position is updated on
        /// each change.
        /// </summary>
        private void flash_VisibleChanged(object sender, EventArgs e)
        {
            // Docks the window to the right edge of the home window each time its visibility
            // changes.
            this.Top = Globals.get_home_top();
            this.Left = Globals.get_home_left() + Globals.get_home_width();

            // Shown again after a close put the settings back: keep and force them again, as the
            // first load did.
            if (Visible && settings_restored)
            {
                flash_Load(sender, e);
                // flash_Load turns HIGH red but does not touch LOW, so LOW is darkened here in
                // case it was left red before the hide.
                core_c.turn_button_control_dark(med_light_level_button);
            }
        }

        /// <summary>
        /// Starts with the form, because the timer is enabled in InitializeComponent, and ticks on
        /// the UI thread.
        /// </summary>
        private void timer_RTGOM_Sample_Tick(object sender, EventArgs e)
        {
            // Runs every second, and record_datapoint_if_needed decides whether a row is due.
            record_datapoint_if_needed();
        }

        /// <summary>
        /// The timer was created in components, so disposing components also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the Resco panel with every button and label, places the chart under the panel,
        /// and creates the one-second timer already enabled. The picker's StringData order must
        /// match both profile-time switches.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.profile_time_rp = new Resco.UIElements.UIRollerPicker();
            this.data_display_tb = new Resco.UIElements.UITextBox();
            this.data_display_label = new Resco.UIElements.UITextBox();
            this.more_sig_figs_button = new Resco.UIElements.UIButton();
            this.high_light_level_button = new Resco.UIElements.UIButton();
            this.less_sig_figs_button = new Resco.UIElements.UIButton();
            this.integrate_button = new Resco.UIElements.UIButton();
            this.med_light_level_button = new Resco.UIElements.UIButton();
            this.factor_number_label = new Resco.UIElements.UILabel();
            this.range_label = new Resco.UIElements.UILabel();
            this.message_tb = new Resco.UIElements.UILabel();
            this.zero_button = new Resco.UIElements.UIButton();
            this.profile_button = new Resco.UIElements.UIButton();
            this.count_label = new Resco.UIElements.UILabel();
            this.profile_data_label = new Resco.UIElements.UILabel();
            this.record_data_switch = new Resco.UIElements.UISwitchButton();
            this.trend_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.timer_RTGOM_Sample = new System.Windows.Forms.Timer(this.components);
            this.uiElementPanelControl1.SuspendElementLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trend_chart)).BeginInit();
            this.SuspendLayout();
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Red, 100, 0, Resco.Drawing.FillDirection.Vertical);
            this.uiElementPanelControl1.Children.Add(this.profile_time_rp);
            this.uiElementPanelControl1.Children.Add(this.data_display_tb);
            this.uiElementPanelControl1.Children.Add(this.data_display_label);
            this.uiElementPanelControl1.Children.Add(this.more_sig_figs_button);
            this.uiElementPanelControl1.Children.Add(this.high_light_level_button);
            this.uiElementPanelControl1.Children.Add(this.less_sig_figs_button);
            this.uiElementPanelControl1.Children.Add(this.integrate_button);
            this.uiElementPanelControl1.Children.Add(this.med_light_level_button);
            this.uiElementPanelControl1.Children.Add(this.factor_number_label);
            this.uiElementPanelControl1.Children.Add(this.range_label);
            this.uiElementPanelControl1.Children.Add(this.message_tb);
            this.uiElementPanelControl1.Children.Add(this.zero_button);
            this.uiElementPanelControl1.Children.Add(this.profile_button);
            this.uiElementPanelControl1.Children.Add(this.count_label);
            this.uiElementPanelControl1.Children.Add(this.profile_data_label);
            this.uiElementPanelControl1.Children.Add(this.record_data_switch);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(283, 382);
            this.uiElementPanelControl1.TabIndex = 2;
            // 
            // profile_time_rp
            // 
            this.profile_time_rp.DropDownAlign = Resco.UIElements.DropDownAlign.Right;
            this.profile_time_rp.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profile_time_rp.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 167, 318, 0, 0, 109, 36);
            this.profile_time_rp.Name = "profile_time_rp";
            this.profile_time_rp.RoundedCornerRadius = 5;
            this.profile_time_rp.StringData = new string[] {
        "5ms",
        "10ms",
        "20ms",
        "50ms",
        "100ms",
        "200ms",
        "500ms",
        "1s",
        "2s",
        "5s"};
            this.profile_time_rp.TabIndex = 1;
            this.profile_time_rp.Text = "5ms";
            this.profile_time_rp.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            this.profile_time_rp.SelectedIndexChanged += new System.EventHandler(this.profile_time_rp_SelectedIndexChanged);
            // 
            // data_display_tb
            // 
            this.data_display_tb.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.data_display_tb.BackColor = System.Drawing.Color.White;
            this.data_display_tb.DefaultTextColor = System.Drawing.Color.White;
            this.data_display_tb.EnableScroll = false;
            this.data_display_tb.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold);
            this.data_display_tb.ForeColor = System.Drawing.Color.Black;
            this.data_display_tb.IsFocusable = false;
            this.data_display_tb.IsHitTestVisible = false;
            this.data_display_tb.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 35, 0, 0, 272, 64);
            this.data_display_tb.Name = "data_display_tb";
            this.data_display_tb.Padding = new Resco.UIElements.Thickness(5, 1, 5, 10);
            this.data_display_tb.ReadOnly = true;
            this.data_display_tb.RoundedCornerRadius = 5;
            this.data_display_tb.TabIndex = 2;
            this.data_display_tb.Text = "6.191E-07";
            this.data_display_tb.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            this.data_display_tb.WordWrap = false;
            // 
            // data_display_label
            // 
            this.data_display_label.BackColor = System.Drawing.Color.Transparent;
            this.data_display_label.BorderThickness = -1;
            this.data_display_label.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.data_display_label.ForeColor = System.Drawing.Color.Yellow;
            this.data_display_label.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 5, 0, 0, 204, 30);
            this.data_display_label.Name = "data_display_label";
            this.data_display_label.ReadOnly = true;
            this.data_display_label.TabIndex = 2;
            this.data_display_label.TabStop = false;
            this.data_display_label.Text = "Light Level (W/cm2)";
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
            // high_light_level_button
            // 
            this.high_light_level_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.high_light_level_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.high_light_level_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.high_light_level_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 214, 0, 0, 133, 50);
            this.high_light_level_button.Name = "high_light_level_button";
            this.high_light_level_button.RoundedCornerRadius = 5;
            this.high_light_level_button.TabIndex = 4;
            this.high_light_level_button.Text = "HIGH Light\r\n(Freq: 0-250Hz)";
            this.high_light_level_button.Click += new Resco.UIElements.UIMouseEventHandler(this.high_light_level_button_Click);
            // 
            // less_sig_figs_button
            // 
            this.less_sig_figs_button.BackColor = System.Drawing.SystemColors.Control;
            this.less_sig_figs_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.less_sig_figs_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.less_sig_figs_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 149, 100, 0, 0, 127, 30);
            this.less_sig_figs_button.Name = "less_sig_figs_button";
            this.less_sig_figs_button.RoundedCornerRadius = 5;
            this.less_sig_figs_button.TabIndex = 5;
            this.less_sig_figs_button.Text = "->.00";
            this.less_sig_figs_button.Click += new Resco.UIElements.UIMouseEventHandler(this.less_sig_figs_button_Click);
            // 
            // integrate_button
            // 
            this.integrate_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.integrate_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.integrate_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integrate_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 136, 0, 0, 133, 72);
            this.integrate_button.Name = "integrate_button";
            this.integrate_button.RoundedCornerRadius = 5;
            this.integrate_button.TabIndex = 6;
            this.integrate_button.Text = "Integrate";
            this.integrate_button.Click += new Resco.UIElements.UIMouseEventHandler(this.integrate_button_Click);
            // 
            // med_light_level_button
            // 
            this.med_light_level_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.med_light_level_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.med_light_level_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.med_light_level_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 144, 214, 0, 0, 132, 50);
            this.med_light_level_button.Name = "med_light_level_button";
            this.med_light_level_button.PressedBackground.BorderColor = System.Drawing.Color.Transparent;
            this.med_light_level_button.RoundedCornerRadius = 5;
            this.med_light_level_button.TabIndex = 9;
            this.med_light_level_button.Text = "LOW Light\r\n(Freq: 0-25Hz)";
            this.med_light_level_button.Click += new Resco.UIElements.UIMouseEventHandler(this.med_light_level_button_Click);
            // 
            // factor_number_label
            // 
            this.factor_number_label.AutoSize = false;
            this.factor_number_label.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.factor_number_label.ForeColor = System.Drawing.Color.Yellow;
            this.factor_number_label.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 232, 5, 0, 0, 44, 30);
            this.factor_number_label.Name = "factor_number_label";
            this.factor_number_label.TabIndex = 9;
            this.factor_number_label.Text = "#01";
            this.factor_number_label.TextAlignment = Resco.Drawing.Alignment.TopCenter;
            // 
            // range_label
            // 
            this.range_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.range_label.ForeColor = System.Drawing.Color.Navy;
            this.range_label.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 239, 87, 0, 0, 31, 13);
            this.range_label.Name = "range_label";
            this.range_label.TabIndex = 13;
            this.range_label.Text = "AUTO";
            this.range_label.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
            // 
            // message_tb
            // 
            this.message_tb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.message_tb.ForeColor = System.Drawing.Color.White;
            this.message_tb.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 7, 296, 0, 0, 53, 15);
            this.message_tb.Name = "message_tb";
            this.message_tb.TabIndex = 13;
            this.message_tb.Text = "Message";
            this.message_tb.Visible = false;
            // 
            // zero_button
            // 
            this.zero_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.zero_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.zero_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zero_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 136, 7, 0, 133, 72);
            this.zero_button.Name = "zero_button";
            this.zero_button.RoundedCornerRadius = 5;
            this.zero_button.TabIndex = 6;
            this.zero_button.Text = "Zero";
            this.zero_button.Click += new Resco.UIElements.UIMouseEventHandler(this.zero_button_Click);
            // 
            // profile_button
            // 
            this.profile_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.profile_button.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Drawing.FillDirection.Vertical);
            this.profile_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profile_button.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 318, 0, 0, 133, 36);
            this.profile_button.Name = "profile_button";
            this.profile_button.RoundedCornerRadius = 5;
            this.profile_button.TabIndex = 6;
            this.profile_button.Text = "Profile";
            this.profile_button.Click += new Resco.UIElements.UIMouseEventHandler(this.profile_button_Click);
            // 
            // count_label
            // 
            this.count_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.count_label.ForeColor = System.Drawing.Color.Navy;
            this.count_label.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 7, 86, 0, 0, 7, 13);
            this.count_label.Name = "count_label";
            this.count_label.TabIndex = 13;
            this.count_label.Text = "0";
            this.count_label.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
            // 
            // profile_data_label
            // 
            this.profile_data_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profile_data_label.ForeColor = System.Drawing.Color.White;
            this.profile_data_label.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 359, 0, 0, 124, 15);
            this.profile_data_label.Name = "profile_data_label";
            this.profile_data_label.TabIndex = 13;
            this.profile_data_label.Text = "Peak = 0.0, Int  =  0.0";
            this.profile_data_label.Visible = false;
            // 
            // record_data_switch
            // 
            this.record_data_switch.AutoSize = false;
            this.record_data_switch.FocusedBackground.BorderThickness = -1;
            this.record_data_switch.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.record_data_switch.ForeColor = System.Drawing.Color.White;
            this.record_data_switch.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 7, 270, 0, 0, 263, 23);
            this.record_data_switch.Name = "record_data_switch";
            this.record_data_switch.TabIndex = 2;
            this.record_data_switch.TabStop = false;
            this.record_data_switch.Text = "Save at Recording Interval";
            // 
            // trend_chart
            // 
            this.trend_chart.BackColor = System.Drawing.Color.LightGray;
            chartArea1.Name = "ChartArea1";
            this.trend_chart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.trend_chart.Legends.Add(legend1);
            this.trend_chart.Location = new System.Drawing.Point(0, 380);
            this.trend_chart.Name = "trend_chart";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.trend_chart.Series.Add(series1);
            this.trend_chart.Size = new System.Drawing.Size(283, 175);
            this.trend_chart.TabIndex = 3;
            this.trend_chart.Text = "trend_chart";
            // 
            // timer_RTGOM_Sample
            // 
            this.timer_RTGOM_Sample.Enabled = true;
            this.timer_RTGOM_Sample.Interval = 1000;
            this.timer_RTGOM_Sample.Tick += new System.EventHandler(this.timer_RTGOM_Sample_Tick);
            // 
            // flash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 558);
            this.Controls.Add(this.trend_chart);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Name = "flash";
            this.Text = "flash";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.flash_FormClosing);
            this.Load += new System.EventHandler(this.flash_Load);
            this.VisibleChanged += new System.EventHandler(this.flash_VisibleChanged);
            this.uiElementPanelControl1.ResumeElementLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trend_chart)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
