/*
 * Runs the main window of a light meter program. When the form is first shown, it finds a meter
 * over USB or UDP, applies default settings and then the saved config file, lays out the controls,
 * and starts a BackgroundWorker loop that reads the meter once per sample time. Each finished read
 * is formatted on the UI thread by get_display_string, using sig_figs and the scientific notation
 * menu item. It is shown unless Hold is on, and appended to a report CSV while recording. The
 * handlers, the worker and the formatters share sample_mode, DisplayItem, BackgroundWorkerTask and
 * sig_figs. Settings are stored as key,value lines and mostly applied through the same _action
 * methods the controls use, so loading them also sends commands to the meter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using RTGOM_DAQ;

namespace Meter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// backgroundWorker1_DoWork switches on these values to choose the meter query: gettrans
        /// for BG_TRANS, gc for BG_CURRENT and gi for BG_IRRADIANCE. A task value matching none of
        /// them makes DoWork read nothing and report success.
        /// </summary>
        const int BG_TRANS = 2;                         // background worker tasks
        const int BG_CURRENT = 3;
        const int BG_IRRADIANCE = 6;
        /// <summary>
        /// enable_DC checks for SMP_MODE_FAST_PEAK and SMP_MODE_FAST_INT before leaving them, so it
        /// can send stoppeak or stopintegrate to the meter.
        /// </summary>
        const int SMP_MODE_DC = 0;                      // sample modes
        const int SMP_MODE_FAST_PEAK = 3;
        const int SMP_MODE_FAST_INT = 4;

        /// <summary>
        /// Trans, Current and Irradiance are filled by get_RTGOM_value on the worker thread and
        /// read by get_display_string on the UI thread. CalIrr is the running sum in Integrate
        /// (1/sec) and the meter's own peak or integral in the fast modes. The values -500 and -502
        /// are meter codes that skip scaling and are shown as text.
        /// </summary>
        float OD, Current, Temp, Trans, Voltage, Irradiance, CalIrr;
        /// <summary>
        /// IntButton_Click sets it to 0. RunWorkerCompleted raises it only while sample_mode is
        /// SMP_MODE_INT, and get_display_string shows it when Peak (Sample Time) is checked.
        /// </summary>
        float max_Irradiance;                           // Hold Maximum Calculated Value Between Reset 
        /// <summary>
        /// initialize_after_scan sets the Current, Trans and Irradiance factors to 1.0.
        /// get_RTGOM_value multiplies each reading by its factor unless the reading is a meter
        /// code.
        /// </summary>
        float ODScaleFactor, CurrentScaleFactor, TempScaleFactor, TransScaleFactor, VoltageScaleFactor, IrradianceScaleFactor;
        /// <summary>
        /// DataDisplayButton_Click_action maps this to the display label and to
        /// BackgroundWorkerTask, and the config file stores it under the Display Item key.
        /// </summary>
        int DisplayItem;                // 0 = OD, 1 = Trans, 2 = Current, 3 Irradiance
        /// <summary>
        /// The sig-fig buttons keep it within 0..3. Each value picks one format string in
        /// get_scientific_notation and get_formatted_display_value, for example 3 gives 4.567e-3.
        /// </summary>
        int sig_figs;                      // Number of decimal places to display  
        /// <summary>
        /// FiveVoltBiasButton_Click_action sends set5vbias when this is true and set0vbias when it
        /// is false. The config file saves it, so the state can be sent again after a reconnect.
        /// </summary>
        bool five_volt_bias;
        /// <summary>
        /// True only when the meter answered exactly "0\r" to usecalfactortemp for the selected
        /// factor. Only then is getcalfactor asked for the description and sensitivity.
        /// </summary>
        bool calFactorSet;
        /// <summary>
        /// While true, RunWorkerCompleted still formats the reading and records it, but leaves
        /// ReadoutTextBox unchanged.
        /// </summary>
        bool hold_display;
        /// <summary>
        /// Only 0, 2, 3 and 4 have named constants. DataDisplayButton_Click_action and enable_DC reset
        /// it to 0.
        /// </summary>
        int sample_mode;                        // 0 = DC, 1 = 5 Volt Bias, 2 = Int, 3 = Fast Peak, 4 = Fast Int
        /// <summary>
        /// An absolute millisecond count of the last recorded sample, set 100 s back when recording
        /// starts.
        /// </summary>
        long last_record_time_ms;           // Time elapsed between recording intervals           
        /// <summary>
        /// An absolute millisecond count. IntegrateTimer_Tick adds Irradiance times the seconds
        /// elapsed since it, so a reading of 2.0 after 1000 ms adds 2.0 to CalIrr, and then moves
        /// it to now.
        /// </summary>
        long lastIrrIntegration;                // Time elapsed sins last irradiance integration event
        /// <summary>
        /// While false, DoWork skips the meter read and only sleeps, so RunWorkerCompleted gets
        /// BG_READ_NONE. It then neither updates the display nor counts a failure, and it restarts
        /// the worker, so the loop keeps going.
        /// </summary>
        bool doBackgroundWorker;
        /// <summary>
        /// Holds one of the BG_ constants, chosen from DisplayItem in
        /// DataDisplayButton_Click_action.
        /// </summary>
        int BackgroundWorkerTask;
        /// <summary>
        /// The report writer. StartRecordingButton_Click opens it, RunWorkerCompleted writes one
        /// timestamped line per recorded sample, and StopRecordingButton_Click or the Exit menu
        /// closes it.
        /// </summary>
        StreamWriter sw;
        /// <summary>
        /// RunWorkerCompleted writes to sw only while this is true, and the Exit handler uses it to
        /// decide whether sw needs closing.
        /// </summary>
        bool Recording;
        /// <summary>
        /// A setting of 0 seconds means recording at sample_time_ms.
        /// </summary>
        int recording_interval_ms;          // Time interval for recording samples 
        /// <summary>
        /// DoWork sleeps this long after each read, which sets the loop period. The Auto selection
        /// sends 0 to the meter but stores 500 here, so the loop still waits 0.5 s.
        /// </summary>
        int sample_time_ms;                 // Sample period when not recording 
        /// <summary>
        /// Null means no UDP meter is known. It is set from the first command line argument, or by
        /// open_next_wireless_device when an address answers, and the About box shows it.
        /// </summary>
        string meter_IP_address;
        /// <summary>
        /// Combined with the Documents folder to form the base path for the Inventory and Reports
        /// folders.
        /// </summary>
        string rootSubDir;
        /// <summary>
        /// Paired with meter_IP_address when open_next_wireless_device tries the known address
        /// first. 2001 is used when the command line gives no usable port.
        /// </summary>
        int incoming_UDP_port;
        /// <summary>
        /// Set by IntButton_Click only when the meter accepts startintegrate, and cleared by
        /// stop_fast_integrate.
        /// </summary>
        bool fast_integrate_enabled;
        /// <summary>
        /// Taken from the part after the colon in the getcalfactor answer. When it is null, the
        /// light level display is labelled "Light Level" instead.
        /// </summary>
        String light_level_units;

        public Form1()
        {
            InitializeComponent();
            Shown += new System.EventHandler(this.Form1_Initialize_Devices);  // i.e. after form finshed loading 
        }

        /// <summary>
        /// The components container holds IntegrateTimer, which was created with it in
        /// InitializeComponent, so disposing the container also disposes the timer.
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
        /// Called only when both the USB and the wireless search fail at startup. The worker is
        /// never started in that case.
        /// </summary>
        private void CloseOnStart()
        {
            MessageBox.Show("No Devices Detected.\r\n\r\nEnsure other programs (other copies of Trend, Bar, CLI, etc.) are not accessing the device.");
            this.Close();
        }

        // Function is called after entire form has been displayed, 
        // if Scan() is called within FormLoad() function, the form 
        // would not be visible until after the scanning was complete 
        private void Form1_Initialize_Devices(object sender, EventArgs e)
        {
            int record_interval_seconds;

            DefaultMessagePanel.Visible = true;
            DefaultMessageLabel.Text = "Locating and Initializing Device...";   // Alert user - takes time to scan USB for devices
            // The scan blocks the UI thread, so pending paint messages are pumped here. Without
            // this, the label would not appear until the scan ends.
            Application.DoEvents();           // Force label update to occur

            // Set before the scan, so every command sent during startup and afterwards uses this
            // value.
            Module1.commandDelayMS = 50;
            hold_display = false;
            sig_figs = 3;                                // Initial itme will be 1.000e1 (but will be overwritten by stored config)
            five_volt_bias = false;
            // The config file goes under Documents\TALDERIX\Inventory, and recordings go under
            // Documents\TALDERIX\Reports.
            rootSubDir = "TALDERIX\\\\";
            Recording = false;
            fast_integrate_enabled = false;
            // The up/down is given the same 60 seconds, so a save before any config file exists
            // writes 60 back.
            record_interval_seconds = 60;
            recording_interval_ms = record_interval_seconds * 1000;
            RecordingIntervalUpDown.Value = record_interval_seconds;
            sample_time_ms = 500;
            light_level_units = null;

            // args[0] is the program path, so args[1] is the meter address and args[2] the
            // incoming UDP port.
            String[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                meter_IP_address = args[1];
                // Called only when an address came from the command line, and before any UDP
                // device is opened by the code that follows.
                Module1.initialize_udp_lock();
            }
            else
                meter_IP_address = null;

            // A missing or unparsable port falls back to 2001.
            if (args.Length > 2)
            {
                // On failure TryParse leaves 0 in incoming_UDP_port, which the next line replaces
                // with 2001.
                if (!int.TryParse(args[2], out incoming_UDP_port))
                    incoming_UDP_port = 2001;
            }
            else
                incoming_UDP_port = 2001;

            // When an address is given on the command line, no scan runs. Otherwise the wireless
            // search runs only if the USB search returns nonzero, and the form closes only when
            // both fail.
            if (meter_IP_address == null
                && open_first_RTGOM_found(false) != 0             // first look for RTGOM-64 USB devices 
                && open_next_wireless_device() != 0)              // next look for RTGOM-64 wireless device 
            {
                // No settings are applied and no worker is started on this path.
                CloseOnStart();
            }
            else
            {
                // Order matters here. The instrument is initialized first, then the stored
                // settings are applied over it, and the worker starts last, once layout and
                // settings are in place.
                initialize_after_scan(true);

                // Each stored setting goes through the control or its _action method, so values
                // read here override the defaults just sent and are sent to the meter again.
                read_software_configuration();              // fetch up/down selections for peak/integrate/flashconnector etc.
                // Lays out the controls for the window size as it is now. Later size changes come
                // through Form1_SizeChanged.
                form_resize();
                // Starts the read loop only after the meter is configured, so the first reading
                // already uses the stored range, factor and sample time.
                InitializeBackgoundWorker();
            }

            // Runs on both paths, so the scanning message is hidden even when the form is closing.
            DefaultMessagePanel.Visible = false;        // hide the "Scanning Device..." message
        }

        /// <summary>
        /// Called once at startup. Calling it again would attach the handlers a second time.
        /// </summary>
        private void InitializeBackgoundWorker()
        {
            // Assign the event handlers for the background worker.
            backgroundWorker1.DoWork +=
                new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

            // Starts the first cycle. Each RunWorkerCompleted calls RunWorkerAsync again, so one
            // read loop runs for the life of the form.
            backgroundWorker1.RunWorkerAsync();
            doBackgroundWorker = true;
        }

        /// <summary>
        /// Runs at startup and on every SizeChanged. Sizes and positions are computed fresh from
        /// the design numbers each time, so repeated calls do not compound.
        /// </summary>
        private void form_resize()
        {
            // fh and fw are ratios of the current size, less 58 and 18 pixels, to a 745 by 270
            // reference. Fonts use the smaller ratio so text fits both ways. For example, Height
            // 328 and Width 1508 give fh 1.0 and fw 2.0, so widths double while fonts stay at
            // design size.
            float fh = (float)(this.Height - 58) / (float)270.0;
            float fw = (float)(this.Width - 18) / (float)745.0;
            float ffactor;

            // ffactor is the smaller of fh and fw. For example, fh 1.5 and fw 1.2 give fonts at
            // 1.2 times their design size.
            if (fh > fw)
                ffactor = fw;
            else
                ffactor = fh;

            // Clamping after ffactor is picked, and clamping ffactor itself, means a window
            // smaller than the reference never shrinks controls or fonts below design size.
            if (fh < (float)1.0) fh = 1.0f;
            if (fw < (float)1.0) fw = 1.0f;
            if (ffactor < (float)1.0) ffactor = 1.0f;

            // The logo stretches separately in each direction, since its image layout is Stretch.
            TALDERIXLogoPictureBox.Height = (int)(fh * 70);				//  Seventy converted to proper height
            TALDERIXLogoPictureBox.Width = (int)(fw * 303);

            ReadoutTextBox.Top = (int)(fh * 132);
            ReadoutTextBox.Height = (int)(fh * 62);
            ReadoutTextBox.Width = (int)(fw * 297);
            // A new Font object is built on every resize, with the design size of 36 points
            // multiplied by ffactor.
            ReadoutTextBox.Font = new System.Drawing.Font("Courier New", ffactor * 36f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // The gap under the readout grows with the height factor and is at least 1 pixel.
            int YoffsetToNextRow = (int)fh;
            // The sig-fig buttons start just below the readout's scaled bottom edge.
            int sig_fig_top = ReadoutTextBox.Height + YoffsetToNextRow + ReadoutTextBox.Top;
            MoreSigFigButton.Top = sig_fig_top;			// buttons in lower left corner
            int sig_fig_height = (int)(fh * 40);
            MoreSigFigButton.Height = sig_fig_height;				// buttons in lower left corner
            int sig_fig_width = (int)(fw * 75);
            MoreSigFigButton.Width = sig_fig_width;				// buttons in lower left corner
            float lfs = ffactor * (float)12.0;
            MoreSigFigButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            LessSigFigButton.Top = sig_fig_top;			// buttons in lower left corner
            LessSigFigButton.Height = sig_fig_height;				// buttons in lower left corner
            LessSigFigButton.Width = sig_fig_width;				// buttons in lower left corner
            // The readout's left edge is not scaled. This offset puts the right button's right
            // edge level with the readout's right edge.
            LessSigFigButton.Left = ReadoutTextBox.Width + (this.ReadoutTextBox.Left - LessSigFigButton.Width);
            LessSigFigButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            int first_row_top = (int)(fh * 103);
            DisplayLabel.Top = first_row_top;
            // Centers the label over the readout. At design size, left 12, readout width 297 and
            // label width 320 give 12 + 148 - 160 = 0.
            DisplayLabel.Left = ReadoutTextBox.Left + ((ReadoutTextBox.Width / 2) - DisplayLabel.Width / 2);
            DisplayLabel.Height = (int)(fh * 26);
            float lfl = ffactor * 16;
            DisplayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", lfl, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            ZeroButton.Top = first_row_top;
            int button_height = (int)(fh * 60);
            ZeroButton.Height = button_height;
            int button_width = (int)(fw * 101);
            ZeroButton.Width = button_width;
            // Subtracting a negative offset starts ZeroButton 15*fw pixels right of the readout's
            // right edge.
            ZeroButton.Left = ReadoutTextBox.Width + (this.ReadoutTextBox.Left - (int)(fw * -15.0));
            ZeroButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            DCButton.Top = first_row_top;
            DCButton.Height = button_height;
            DCButton.Width = button_width;
            // dw is negative, so DC, Int and Hold each sit 6*fw pixels right of the button before
            // them.
            int dw = (int)(fw * -6.0);
            // At fw 1.0, ZeroButton.Left is 297 + 12 + 15 = 324, so DCButton.Left is 324 + 101 + 6
            // = 431.
            DCButton.Left = ZeroButton.Width + (ZeroButton.Left - dw);
            DCButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            IntButton.Top = first_row_top;
            IntButton.Height = button_height;
            IntButton.Width = button_width;
            IntButton.Left = DCButton.Width + (DCButton.Left - dw);
            IntButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            HoldButton.Top = first_row_top;
            HoldButton.Height = button_height;
            HoldButton.Width = button_width;
            HoldButton.Left = IntButton.Width + (IntButton.Left - dw);
            HoldButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // The second row reuses the first row's columns: Set 100% under Zero, Data Display
            // under D.C., Start/Stop under Int, and 5V Bias under Hold.
            int second_row_top = (int)(fh * 169);
            Set100Button.Top = second_row_top;
            Set100Button.Height = button_height;
            Set100Button.Width = button_width;
            Set100Button.Left = ZeroButton.Left;
            Set100Button.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            DataDisplayButton.Top = second_row_top;
            DataDisplayButton.Height = button_height;
            DataDisplayButton.Width = button_width;
            DataDisplayButton.Left = DCButton.Left;
            DataDisplayButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            StartRecordingButton.Top = second_row_top;
            StartRecordingButton.Height = button_height;
            StartRecordingButton.Width = button_width;
            StartRecordingButton.Left = IntButton.Left;
            StartRecordingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // Start and Stop share one slot, and the recording handlers show only one at a time.
            StopRecordingButton.Top = second_row_top;
            StopRecordingButton.Height = button_height;
            StopRecordingButton.Width = button_width;
            StopRecordingButton.Left = IntButton.Left;
            StopRecordingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            FiveVoltBiasButton.Top = second_row_top;
            FiveVoltBiasButton.Height = button_height;
            FiveVoltBiasButton.Width = button_width;
            FiveVoltBiasButton.Left = HoldButton.Left;
            FiveVoltBiasButton.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // The options strip moves down with fh, and its height reuses the 40 * fh sig-fig
            // button height.
            OptionsGroupBox.Top = (int)(fh * 241);
            OptionsGroupBox.Height = sig_fig_height;

            RangeSelectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            RangeSelectionComboBox.Width = (int)(fw * 204);
            // The labels AutoSize with the new font, so each combo box is placed 5 pixels after
            // its label's current width.
            RangeSelectionComboBox.Left = this.RangeSelectionLabel.Width + this.RangeSelectionLabel.Left + 5;
            RangeSelectionComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // The Sample Time label starts at the horizontal middle of the options group box,
            // leaving the left half to the range selection.
            SampleTimeLabel.Left = OptionsGroupBox.Left + OptionsGroupBox.Width / 2;
            SampleTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            SampleTimeComboBox.Width = (int)(fw * 232);
            SampleTimeComboBox.Left = this.SampleTimeLabel.Width + this.SampleTimeLabel.Left + 5;
            SampleTimeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", lfs, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // The factor and model controls scale only their left edges and fonts. Their tops stay
            // as designed, except the two factor labels stacked below.
            FactorSelectLabel.Left = (int)(fw * 324);		// box left hand relationship to main form

            FactorSelectLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", lfl, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            int factor_labels_left = (int)(fw * 335);
            FactorDescriptionLabel.Left = factor_labels_left;
            float lfvl = (float)(ffactor * 8.0);
            FactorDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", lfvl, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // FactorSelectLabel is AutoSize, so its height follows the new font, and the
            // description is placed 2 pixels under it. The shift label repeats this below the
            // description.
            FactorDescriptionLabel.Top = FactorSelectLabel.Height + FactorSelectLabel.Top + 2;

            FactorShiftLabel.Left = factor_labels_left;
            FactorShiftLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", lfvl, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FactorShiftLabel.Top = FactorDescriptionLabel.Height + FactorDescriptionLabel.Top + 2;

            FactorSelectUpDown.Left = (int)(fw * 482);
            // The up/down font scales from a base of 26 points by ffactor.
            FactorSelectUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", ffactor * 26, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            ModelPrefixLabel.Left = (int)(fw * 552);		// right half of box (component of LI or post)
            float lfb = ffactor * 32;
            ModelPrefixLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", lfb, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            ModelPostLabel.Left = (int)(fw * 629);		// right half of box (component of LI or post)
            // Shows the model number text set by initialize_after_scan.
            ModelPostLabel.Font = new System.Drawing.Font("Impact", lfb, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }


        /// <summary>
        /// Returns 0 when the device was reopened and re-initialized, and 1 when it was not found
        /// and retries are allowed. Without retries, settings are saved and the UDP clients closed
        /// before the process exits.
        /// </summary>
        private int handle_lost_device(bool allow_retries)
        {
            // Passing true to open_first_RTGOM_found closes the current handle before scanning USB
            // ports. The wireless list is tried only when that scan finds nothing.
            if (open_first_RTGOM_found(true) != 0                     // first look for RTGOM-64 USB device 
                && open_next_wireless_device() != 0)
            {
                // RunWorkerCompleted passes true while lost_device_retries is 1 or 2. The third
                // failed read in a row arrives here with false.
                if (!allow_retries)
                {
                    MessageBox.Show("Error connecting to device or network.  Check network connectivity.\r\n\r\nApplication Closing.");
                    // Settings are saved before the process exits, so this session's selections
                    // survive the lost device.
                    write_software_configuration();                     // save up/down selections for peak/integrate/flashconnector etc.

                    Module1.close_UDP_clients();

                    Close();
                    // Environment.Exit ends the process right after the Close call.
                    Environment.Exit(0);
                    return 2;
                }
                // The caller leaves lost_device_retries as it is, so the next failed read counts
                // toward the limit.
                return 1;
            }
            else    // connection to device was reestablished - re-initialize instrument options 
            {
                // false keeps the selections on screen and sends them to the reopened meter,
                // instead of restoring the defaults.
                initialize_after_scan(false);
                // The caller resets lost_device_retries to 0 when it gets this value.
                return 0;
            }
        }

        // if scientific notation is selected, value will be given as    e.g. 1.234e-3
        // otherwise, as dictated by sig_figs value
        private string get_scientific_notation(float value)
        {
            String valstr = null;         // Value updated before strings are set
            int exp = 0;
            float v = 0;

            // Zero and negative values skip this block, leaving v and exp at 0, so they print as
            // 0e0 with the chosen decimals, e.g. 0.000e0 at sig_figs 3.
            if (value > 0)
            {
                // determine exponent 
                exp = (int)Math.Floor(Math.Log10(value));

                // v = value/(10e(exp)), avoid negative exponents        
                v = (float)Math.Pow(10, -exp) * value;

                // The mantissa normally lands in 1 <= v < 10. For example, 0.004567 gives exp -3
                // and v 4.567, shown as 4.567e-3 at sig_figs 3. This branch only rescales a
                // mantissa of 1000 or more.
                if (v >= 1000)
                {
                    v = v / 1000;
                    exp = exp + 1;
                }
            }

            // A sig_figs outside 0..3 matches no case, and the method returns null.
            switch (sig_figs)
            {
                case 0:
                    // Rounds the mantissa to a whole number, so 4.567 and exp -3 print as 5e-3.
                    valstr = String.Format("{0:##0}e{1}", v, exp);
                    break;

                case 1:
                    valstr = String.Format("{0:##0.0}e{1}", v, exp);
                    break;

                case 2:
                    // Two decimals are always shown, so 4.567 and exp -3 print as 4.57e-3.
                    valstr = String.Format("{0:##0.#0}e{1}", v, exp);
                    break;

                case 3:
                    valstr = String.Format("{0:##0.##0}e{1}", v, exp);
                    break;
            }

            return valstr;
        }

        private string get_formatted_display_value(float value)
        {
            String valstr = null;         // Value updated before strings are set

            if (useScientificNotationToolStripMenuItem.Checked == true)
            {
                // Negative meter codes never reach this call, because get_display_string turns
                // -500 and -502 into text first.
                valstr = get_scientific_notation(value);
            }
            else
            {
                // The # placeholders drop a zero integer part. At sig_figs 3, 0.25 shows as .250,
                // and at sig_figs 0 a value of 0 gives an empty string.
                switch (sig_figs)
                {
                    case 0:
                        // Rounds to a whole number, so 12.6 shows as 13.
                        valstr = String.Format("{0:#}", value);
                        break;

                    case 1:
                        valstr = String.Format("{0:#.0}", value);
                        break;

                    case 2:
                        valstr = String.Format("{0:#.#0}", value);
                        break;

                    case 3:
                        valstr = String.Format("{0:#.##0}", value);
                        break;
                }
            }
            return valstr;
        }

        /// <summary>
        /// Each line is "key,value", and the key must match exactly what
        /// write_software_configuration writes. Unknown keys are ignored. A line with no comma
        /// makes subs[1] throw; read_software_configuration catches that, and later lines are not
        /// applied. int.TryParse leaves 0 in its out argument on failure, so an unreadable value
        /// acts as 0 rather than as the initial value.
        /// </summary>
        private void interpret_configuration_line(string cfg_line)
        {
            // subs[0] is the key and subs[1] the value. A value that itself contains a comma is
            // cut at the first one.
            string[] subs = cfg_line.Split(',');       // split into tokens ()

            if (subs[0].Equals("Recording Interval"))
            {
                int seconds = 60;
                if (int.TryParse(subs[1], out seconds)) ;
                // RecordingIntervalUpDown accepts 0..3600. A value outside that range throws, and
                // reading stops as described for this method.
                RecordingIntervalUpDown.Value = seconds;
                recording_interval_ms = seconds * 1000;
                // An interval of 0 seconds records at the sample period. sample_time_ms is taken
                // as it stands when this line is processed.
                if (seconds == 0) recording_interval_ms = sample_time_ms;
            }

            // The four mode entries each check their own item and uncheck the others through the
            // _Click_action call, so the last one set to 1 in the file wins.
            if (subs[0].Equals("One Second Integrate Mode (1=true)"))
            {
                int onesec;

                onesec = 0;
                if (int.TryParse(subs[1], out onesec)) { }

                if (onesec == 1)
                {
                    integrateToolStripMenuItem.Checked = true;
                    // The action also calls enable_DC, so loading this line can send stoppeak or
                    // stopintegrate if a fast mode is running.
                    integrateToolStripMenuItem_Click_action();
                }
                else
                {
                    integrateToolStripMenuItem.Checked = false;
                }
            }
            
            if (subs[0].Equals("Fast Integrate Mode (1=true)"))
            {
                int fastint;

                fastint = 0;
                if (int.TryParse(subs[1], out fastint)) { }

                if (fastint == 1)
                {
                    fastIntegrateToolStripMenuItem.Checked = true;
                    fastIntegrateToolStripMenuItem_Click_action();
                }
                else
                {
                    fastIntegrateToolStripMenuItem.Checked = false;
                }
            }

            if (subs[0].Equals("Peak Sample Time Mode (1=true)"))
            {
                int peaksmp;

                peaksmp = 0;
                if (int.TryParse(subs[1], out peaksmp)) { }

                if (peaksmp == 1)
                {
                    peakSampleTimeToolStripMenuItem.Checked = true;
                    peakSampleTimeToolStripMenuItem_Click_action();
                }
                else
                {
                    peakSampleTimeToolStripMenuItem.Checked = false;
                }
            }

            if (subs[0].Equals("Peak Firwmare Mode (1=true)"))
            {
                int peakfw;

                peakfw = 0;
                if (int.TryParse(subs[1], out peakfw)) { }

                if (peakfw == 1)
                {
                    peakFirmwareToolStripMenuItem.Checked = true;
                    peakFirmwareToolStripMenuItem_Click_action();
                }
                else
                {
                    peakFirmwareToolStripMenuItem.Checked = false;
                }
            }

            if (subs[0].Equals("Decimal Places"))
            {
                int places = 3;
                if (int.TryParse(subs[1], out places)) { }

                // The value is taken as stored, without the 0..3 limit the sig-fig buttons keep.
                sig_figs = places;
            }

            if (subs[0].Equals("Display Item (0=OD 1=%T 2=Current 3=Light Level)"))
            {
                int diplayItem = 2;
                if (int.TryParse(subs[1], out diplayItem)) ;

                DisplayItem = diplayItem;
                // false keeps the stored item instead of advancing it. This call also selects the
                // background task for that item.
                DataDisplayButton_Click_action(false);
            }

            if (subs[0].Equals("Calibration Factor"))
            {
                int factorSelected = 0;
                if (int.TryParse(subs[1], out factorSelected)) ;

                // NumericUpDown throws ArgumentOutOfRangeException outside 0..20, and the
                // exception ends reading as described above.
                FactorSelectUpDown.Value = factorSelected;
            }

            if (subs[0].Equals("Range Selection (0=Auto 1=Rf1 2=Rf2 3=Rf3 4=Rf4)"))
            {
                int rangeSelected = 0;
                if (int.TryParse(subs[1], out rangeSelected)) ;

                // Assigning SelectedIndex raises SelectedIndexChanged, so
                // RangeSelectionComboBox_SelectedIndexChanged_action runs just as it would on a
                // user change. An index outside the item list throws.
                RangeSelectionComboBox.SelectedIndex = rangeSelected;
            }

            if (subs[0].Equals("Sample Time (0=Auto 1=2s 2=1s 3=0.5s 4=0.25s 5=10ms)"))
            {
                int sampleTime = 0;
                if (int.TryParse(subs[1], out sampleTime)) ;

                // Assigning SelectedIndex raises SelectedIndexChanged, which sends the sample time
                // to the meter and updates sample_time_ms. An index below -1 or past the last item
                // throws.
                SampleTimeComboBox.SelectedIndex = sampleTime;
            }

            // The stored bias state is applied only when the bias button is shown.
            if( subs[0].Equals("Five Volt Bias (1=true)"))
            {
                int bias_on;

                bias_on = 0;
                if (int.TryParse(subs[1], out bias_on)) { }
                if (bias_on == 1)
                    five_volt_bias = true; 
                else
                    five_volt_bias = false;
                if (FiveVoltBiasButton.Visible == true)
                {
                    // Sends set5vbias or set0vbias and colors the button to match the stored
                    // state.
                    FiveVoltBiasButton_Click_action(false);
                }
            }
            
            // Scientific Notation
            if (subs[0].Equals("Use Scientific Notation (1=true)"))
            {
                int scientific_on;

                scientific_on = 0;
                if (int.TryParse(subs[1], out scientific_on)) { }
                // Only the menu check changes. The next formatted reading picks it up.
                if (scientific_on == 1)
                    useScientificNotationToolStripMenuItem.Checked = true;
                else
                    useScientificNotationToolStripMenuItem.Checked = false;
            }
        }


        /// <summary>
        /// Overwrites the file each time. Returns 0 on success, 1 on FileNotFoundException and 2 on
        /// any other failure. Keys must stay identical to those interpret_configuration_line
        /// compares.
        /// </summary>
        private int write_software_configuration()
        {
            try
            {
                // The same Documents-based Inventory path is built in read_software_configuration
                // and restoreDefaultMeterSettingsToolStripMenuItem_Click, so all three reach the
                // same file.
                string fpath = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory");
                if (!System.IO.Directory.Exists(fpath))
                {
                    System.IO.Directory.CreateDirectory(fpath);
                }

                String fname = "Meter Config.txt";

                // This local sw hides the report writer field of the same name. false means the
                // file is replaced rather than appended to.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(fpath, fname), false);
                                                                    
                int rec_seconds = (int) this.RecordingIntervalUpDown.Value;
                // The up/down counts whole seconds, so the value is written with D and no group
                // separators.
                sw.WriteLine("Recording Interval," + String.Format("{0:D}", rec_seconds));
                
                if (integrateToolStripMenuItem.Checked == true)
                    sw.WriteLine("One Second Integrate Mode (1=true),1");
                else
                    sw.WriteLine("One Second Integrate Mode (1=true),0");
                
                if (fastIntegrateToolStripMenuItem.Checked == true)
                    sw.WriteLine("Fast Integrate Mode (1=true),1");
                else
                    sw.WriteLine("Fast Integrate Mode (1=true),0");
                
                if (peakSampleTimeToolStripMenuItem.Checked == true)
                    sw.WriteLine("Peak Sample Time Mode (1=true),1");
                else
                    sw.WriteLine("Peak Sample Time Mode (1=true),0");

                if (peakFirmwareToolStripMenuItem.Checked == true)
                    sw.WriteLine("Peak Firwmare Mode (1=true),1");
                else
                    sw.WriteLine("Peak Firmware Mode (1=true),0");

                // N0 inserts group separators from 1000 upward. The values written here are small
                // indices, which int.TryParse reads back.
                sw.WriteLine("Decimal Places," + String.Format("{0:N0}", sig_figs));
                sw.WriteLine("Display Item (0=OD 1=%T 2=Current 3=Light Level)," + String.Format("{0:N0}", DisplayItem));

                int cal_factor = (int)this.FactorSelectUpDown.Value;
                sw.WriteLine("Calibration Factor," + String.Format("{0:N0}", cal_factor));
                sw.WriteLine("Range Selection (0=Auto 1=Rf1 2=Rf2 3=Rf3 4=Rf4)," + String.Format("{0:N0}", RangeSelectionComboBox.SelectedIndex));
                sw.WriteLine("Sample Time (0=Auto 1=2s 2=1s 3=0.5s 4=0.25s 5=10ms)," + String.Format("{0:N0}", SampleTimeComboBox.SelectedIndex));

                if (five_volt_bias == true)
                    sw.WriteLine("Five Volt Bias (1=true),1");
                else
                    sw.WriteLine("Five Volt Bias (1=true),0");
                
                if (useScientificNotationToolStripMenuItem.Checked == true)
                    sw.WriteLine("Use Scientific Notation (1=true),1");
                else
                    sw.WriteLine("Use Scientific Notation (1=true),0");

                // Close flushes the buffered lines to the file.
                sw.Close();
            }
            catch (Exception er)
            {
                // Any other failure, such as a denied path, returns 2. The Save Device Settings
                // menu shows an error for both 1 and 2.
                if (er is FileNotFoundException)
                    return (1);
                return (2);
            }
            return (0);
        }

        /// <summary>
        /// Returns 0 when every line was read, and 1 when the file does not exist yet, as on first
        /// run. Returns 2 when reading or applying a line fails, in which case the lines after it
        /// are skipped. Lines are applied in file order.
        /// </summary>
        int read_software_configuration()
        {
            System.IO.StreamReader sr = null;
            try
            {
                string fpath = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory");
                // Creating the folder here lets a later write succeed even when no file was found.
                if (!System.IO.Directory.Exists(fpath))
                {
                    System.IO.Directory.CreateDirectory(fpath);
                }

                String fname = "Meter Config.txt";

                // OpenText throws FileNotFoundException when the file is missing, and the catch
                // below turns that into 1.
                sr = System.IO.File.OpenText(System.IO.Path.Combine(fpath, fname));
                string s;

                while ((s = sr.ReadLine()) != null)
                {
                    // Each line is applied as soon as it is read, including any commands it sends
                    // to the meter, before the next line is read.
                    interpret_configuration_line(s);
                }
                sr.Close();
            }
            catch (Exception err)
            {
                if (err is FileNotFoundException)
                {
                    return (1);
                }
                // The reader is closed here because the Close in the try block was skipped by the
                // exception.
                if (sr != null)
                {
                    sr.Close();
                }
                return (2);
            }
            return (0);
        }

        /// <summary>
        /// Builds the controls at their design positions and sizes, which are the reference that
        /// form_resize scales from, and wires the button, menu, timer and resize events to handlers
        /// in this class. The designer limits set here, a maximum of 20 for FactorSelectUpDown and
        /// 3600 for RecordingIntervalUpDown, bound the values config loading can assign.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.ZeroButton = new System.Windows.Forms.Button();
            this.TALDERIXLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.ReadoutTextBox = new System.Windows.Forms.TextBox();
            this.FactorSelectLabel = new System.Windows.Forms.Label();
            this.FactorDescriptionLabel = new System.Windows.Forms.Label();
            this.FactorShiftLabel = new System.Windows.Forms.Label();
            this.FactorSelectUpDown = new System.Windows.Forms.NumericUpDown();
            this.ModelPrefixLabel = new System.Windows.Forms.Label();
            this.ModelPostLabel = new System.Windows.Forms.Label();
            this.DCButton = new System.Windows.Forms.Button();
            this.IntButton = new System.Windows.Forms.Button();
            this.HoldButton = new System.Windows.Forms.Button();
            this.Set100Button = new System.Windows.Forms.Button();
            this.DataDisplayButton = new System.Windows.Forms.Button();
            this.RangeSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.RangeSelectionLabel = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.IntegrateTimer = new System.Windows.Forms.Timer(this.components);
            this.DisplayLabel = new System.Windows.Forms.Label();
            this.MoreSigFigButton = new System.Windows.Forms.Button();
            this.LessSigFigButton = new System.Windows.Forms.Button();
            this.FiveVoltBiasButton = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useScientificNotationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRecordingIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDeviceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setPeakIntegrateFunctionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.integrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fastIntegrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.peakSampleTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.peakFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDefaultMeterSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.SampleTimeComboBox = new System.Windows.Forms.ComboBox();
            this.SampleTimeLabel = new System.Windows.Forms.Label();
            this.StartRecordingButton = new System.Windows.Forms.Button();
            this.StopRecordingButton = new System.Windows.Forms.Button();
            this.DefaultMessagePanel = new System.Windows.Forms.Panel();
            this.DefaultMessageLabel = new System.Windows.Forms.Label();
            this.RecordingIntervalGB = new System.Windows.Forms.GroupBox();
            this.RecordingIntervalUnitsLabel = new System.Windows.Forms.Label();
            this.RecordingIntervalCloseButton = new System.Windows.Forms.Button();
            this.RecordingIntervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.RecordingIntervalLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TALDERIXLogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorSelectUpDown)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.OptionsGroupBox.SuspendLayout();
            this.DefaultMessagePanel.SuspendLayout();
            this.RecordingIntervalGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RecordingIntervalUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ZeroButton
            // 
            this.ZeroButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZeroButton.Location = new System.Drawing.Point(329, 103);
            this.ZeroButton.Name = "ZeroButton";
            this.ZeroButton.Size = new System.Drawing.Size(101, 60);
            this.ZeroButton.TabIndex = 0;
            this.ZeroButton.Text = "Zero";
            this.ZeroButton.UseVisualStyleBackColor = true;
            this.ZeroButton.Click += new System.EventHandler(this.ZeroButton_Click);
            // 
            // TALDERIXLogoPictureBox
            // 
            this.TALDERIXLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.TALDERIXLogoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TALDERIXLogoPictureBox.BackgroundImage")));
            this.TALDERIXLogoPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.TALDERIXLogoPictureBox.Location = new System.Drawing.Point(3, 28);
            this.TALDERIXLogoPictureBox.Name = "TALDERIXLogoPictureBox";
            this.TALDERIXLogoPictureBox.Size = new System.Drawing.Size(303, 70);
            this.TALDERIXLogoPictureBox.TabIndex = 1;
            this.TALDERIXLogoPictureBox.TabStop = false;
            // 
            // ReadoutTextBox
            // 
            this.ReadoutTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ReadoutTextBox.Font = new System.Drawing.Font("Courier New", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReadoutTextBox.Location = new System.Drawing.Point(12, 132);
            this.ReadoutTextBox.Name = "ReadoutTextBox";
            this.ReadoutTextBox.Size = new System.Drawing.Size(297, 62);
            this.ReadoutTextBox.TabIndex = 2;
            this.ReadoutTextBox.Text = "0.000e0";
            this.ReadoutTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FactorSelectLabel
            // 
            this.FactorSelectLabel.AutoSize = true;
            this.FactorSelectLabel.BackColor = System.Drawing.Color.Black;
            this.FactorSelectLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FactorSelectLabel.ForeColor = System.Drawing.Color.White;
            this.FactorSelectLabel.Location = new System.Drawing.Point(324, 26);
            this.FactorSelectLabel.Name = "FactorSelectLabel";
            this.FactorSelectLabel.Size = new System.Drawing.Size(152, 25);
            this.FactorSelectLabel.TabIndex = 4;
            this.FactorSelectLabel.Text = "Factor Select";
            // 
            // FactorDescriptionLabel
            // 
            this.FactorDescriptionLabel.AutoSize = true;
            this.FactorDescriptionLabel.BackColor = System.Drawing.Color.Black;
            this.FactorDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FactorDescriptionLabel.ForeColor = System.Drawing.Color.White;
            this.FactorDescriptionLabel.Location = new System.Drawing.Point(335, 51);
            this.FactorDescriptionLabel.Name = "FactorDescriptionLabel";
            this.FactorDescriptionLabel.Size = new System.Drawing.Size(76, 16);
            this.FactorDescriptionLabel.TabIndex = 5;
            this.FactorDescriptionLabel.Text = "Description";
            // 
            // FactorShiftLabel
            // 
            this.FactorShiftLabel.AutoSize = true;
            this.FactorShiftLabel.BackColor = System.Drawing.Color.Black;
            this.FactorShiftLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FactorShiftLabel.ForeColor = System.Drawing.Color.White;
            this.FactorShiftLabel.Location = new System.Drawing.Point(335, 69);
            this.FactorShiftLabel.Name = "FactorShiftLabel";
            this.FactorShiftLabel.Size = new System.Drawing.Size(74, 16);
            this.FactorShiftLabel.TabIndex = 5;
            this.FactorShiftLabel.Text = "Factor Shift";
            // 
            // FactorSelectUpDown
            // 
            this.FactorSelectUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FactorSelectUpDown.Location = new System.Drawing.Point(482, 30);
            this.FactorSelectUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.FactorSelectUpDown.Name = "FactorSelectUpDown";
            this.FactorSelectUpDown.Size = new System.Drawing.Size(60, 47);
            this.FactorSelectUpDown.TabIndex = 6;
            this.FactorSelectUpDown.ValueChanged += new System.EventHandler(this.FactorSelectUpDown_ValueChanged);
            // 
            // ModelPrefixLabel
            // 
            this.ModelPrefixLabel.AutoSize = true;
            this.ModelPrefixLabel.BackColor = System.Drawing.Color.Transparent;
            this.ModelPrefixLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 32.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModelPrefixLabel.ForeColor = System.Drawing.Color.Yellow;
            this.ModelPrefixLabel.Location = new System.Drawing.Point(572, 28);
            this.ModelPrefixLabel.Name = "ModelPrefixLabel";
            this.ModelPrefixLabel.Size = new System.Drawing.Size(0, 51);
            this.ModelPrefixLabel.TabIndex = 7;
            // 
            // ModelPostLabel
            // 
            this.ModelPostLabel.AutoSize = true;
            this.ModelPostLabel.BackColor = System.Drawing.Color.Transparent;
            this.ModelPostLabel.Font = new System.Drawing.Font("Impact", 32.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModelPostLabel.ForeColor = System.Drawing.Color.Yellow;
            this.ModelPostLabel.Location = new System.Drawing.Point(639, 26);
            this.ModelPostLabel.Name = "ModelPostLabel";
            this.ModelPostLabel.Size = new System.Drawing.Size(0, 53);
            this.ModelPostLabel.TabIndex = 7;
            // 
            // DCButton
            // 
            this.DCButton.BackColor = System.Drawing.Color.IndianRed;
            this.DCButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DCButton.Location = new System.Drawing.Point(436, 103);
            this.DCButton.Name = "DCButton";
            this.DCButton.Size = new System.Drawing.Size(101, 60);
            this.DCButton.TabIndex = 0;
            this.DCButton.Text = "D.C.";
            this.DCButton.UseVisualStyleBackColor = false;
            this.DCButton.Click += new System.EventHandler(this.DCButton_Click);
            // 
            // IntButton
            // 
            this.IntButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IntButton.Location = new System.Drawing.Point(540, 103);
            this.IntButton.Name = "IntButton";
            this.IntButton.Size = new System.Drawing.Size(101, 60);
            this.IntButton.TabIndex = 0;
            this.IntButton.Text = "Int";
            this.IntButton.UseVisualStyleBackColor = true;
            this.IntButton.Click += new System.EventHandler(this.IntButton_Click);
            // 
            // HoldButton
            // 
            this.HoldButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HoldButton.Location = new System.Drawing.Point(646, 103);
            this.HoldButton.Name = "HoldButton";
            this.HoldButton.Size = new System.Drawing.Size(101, 60);
            this.HoldButton.TabIndex = 0;
            this.HoldButton.Text = "Hold";
            this.HoldButton.UseVisualStyleBackColor = true;
            this.HoldButton.Click += new System.EventHandler(this.HoldButton_Click);
            // 
            // Set100Button
            // 
            this.Set100Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Set100Button.Location = new System.Drawing.Point(329, 169);
            this.Set100Button.Name = "Set100Button";
            this.Set100Button.Size = new System.Drawing.Size(101, 60);
            this.Set100Button.TabIndex = 0;
            this.Set100Button.Text = "Set\r\n100%";
            this.Set100Button.UseVisualStyleBackColor = true;
            this.Set100Button.Click += new System.EventHandler(this.Set100Button_Click);
            // 
            // DataDisplayButton
            // 
            this.DataDisplayButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataDisplayButton.Location = new System.Drawing.Point(436, 169);
            this.DataDisplayButton.Name = "DataDisplayButton";
            this.DataDisplayButton.Size = new System.Drawing.Size(101, 60);
            this.DataDisplayButton.TabIndex = 0;
            this.DataDisplayButton.Text = "Data\r\nDisplay";
            this.DataDisplayButton.UseVisualStyleBackColor = true;
            this.DataDisplayButton.Click += new System.EventHandler(this.DataDisplayButton_Click);
            // 
            // RangeSelectionComboBox
            // 
            this.RangeSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RangeSelectionComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RangeSelectionComboBox.FormattingEnabled = true;
            this.RangeSelectionComboBox.Items.AddRange(new object[] {
            "Fixed Range Device"});
            this.RangeSelectionComboBox.Location = new System.Drawing.Point(162, 10);
            this.RangeSelectionComboBox.Name = "RangeSelectionComboBox";
            this.RangeSelectionComboBox.Size = new System.Drawing.Size(204, 28);
            this.RangeSelectionComboBox.TabIndex = 8;
            this.RangeSelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.RangeSelectionComboBox_SelectedIndexChanged);
            // 
            // RangeSelectionLabel
            // 
            this.RangeSelectionLabel.AutoSize = true;
            this.RangeSelectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RangeSelectionLabel.Location = new System.Drawing.Point(14, 13);
            this.RangeSelectionLabel.Name = "RangeSelectionLabel";
            this.RangeSelectionLabel.Size = new System.Drawing.Size(142, 20);
            this.RangeSelectionLabel.TabIndex = 9;
            this.RangeSelectionLabel.Text = "Range Selection";
            // 
            // IntegrateTimer
            // 
            this.IntegrateTimer.Interval = 1000;
            this.IntegrateTimer.Tick += new System.EventHandler(this.IntegrateTimer_Tick);
            // 
            // DisplayLabel
            // 
            this.DisplayLabel.BackColor = System.Drawing.Color.Transparent;
            this.DisplayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayLabel.Location = new System.Drawing.Point(3, 104);
            this.DisplayLabel.Name = "DisplayLabel";
            this.DisplayLabel.Size = new System.Drawing.Size(320, 26);
            this.DisplayLabel.TabIndex = 10;
            this.DisplayLabel.Text = "Current";
            this.DisplayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MoreSigFigButton
            // 
            this.MoreSigFigButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MoreSigFigButton.Location = new System.Drawing.Point(12, 195);
            this.MoreSigFigButton.Name = "MoreSigFigButton";
            this.MoreSigFigButton.Size = new System.Drawing.Size(75, 40);
            this.MoreSigFigButton.TabIndex = 11;
            this.MoreSigFigButton.Text = "<-.000";
            this.MoreSigFigButton.UseVisualStyleBackColor = true;
            this.MoreSigFigButton.Click += new System.EventHandler(this.MoreSigFigButton_Click);
            // 
            // LessSigFigButton
            // 
            this.LessSigFigButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LessSigFigButton.Location = new System.Drawing.Point(234, 195);
            this.LessSigFigButton.Name = "LessSigFigButton";
            this.LessSigFigButton.Size = new System.Drawing.Size(75, 40);
            this.LessSigFigButton.TabIndex = 11;
            this.LessSigFigButton.Text = "->.00";
            this.LessSigFigButton.UseVisualStyleBackColor = true;
            this.LessSigFigButton.Click += new System.EventHandler(this.LessSigFigButton_Click);
            // 
            // FiveVoltBiasButton
            // 
            this.FiveVoltBiasButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FiveVoltBiasButton.Location = new System.Drawing.Point(646, 169);
            this.FiveVoltBiasButton.Name = "FiveVoltBiasButton";
            this.FiveVoltBiasButton.Size = new System.Drawing.Size(100, 60);
            this.FiveVoltBiasButton.TabIndex = 12;
            this.FiveVoltBiasButton.Text = "5V Bias";
            this.FiveVoltBiasButton.UseVisualStyleBackColor = true;
            this.FiveVoltBiasButton.Visible = false;
            this.FiveVoltBiasButton.Click += new System.EventHandler(this.FiveVoltBiasButton_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(755, 24);
            this.menuStrip1.TabIndex = 13;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.useScientificNotationToolStripMenuItem,
            this.setRecordingIntervalToolStripMenuItem,
            this.saveDeviceSettingsToolStripMenuItem,
            this.setPeakIntegrateFunctionToolStripMenuItem,
            this.restoreDefaultMeterSettingsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // useScientificNotationToolStripMenuItem
            // 
            this.useScientificNotationToolStripMenuItem.Checked = true;
            this.useScientificNotationToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useScientificNotationToolStripMenuItem.Name = "useScientificNotationToolStripMenuItem";
            this.useScientificNotationToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.useScientificNotationToolStripMenuItem.Text = "Use Scientific Notation for Light Level";
            this.useScientificNotationToolStripMenuItem.Click += new System.EventHandler(this.useScientificNotationToolStripMenuItem_Click);
            // 
            // setRecordingIntervalToolStripMenuItem
            // 
            this.setRecordingIntervalToolStripMenuItem.Name = "setRecordingIntervalToolStripMenuItem";
            this.setRecordingIntervalToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.setRecordingIntervalToolStripMenuItem.Text = "Set Recording Interval";
            this.setRecordingIntervalToolStripMenuItem.Click += new System.EventHandler(this.setRecordingIntervalToolStripMenuItem_Click);
            // 
            // saveDeviceSettingsToolStripMenuItem
            // 
            this.saveDeviceSettingsToolStripMenuItem.Name = "saveDeviceSettingsToolStripMenuItem";
            this.saveDeviceSettingsToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.saveDeviceSettingsToolStripMenuItem.Text = "Save Device Settings";
            this.saveDeviceSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveDeviceSettingsToolStripMenuItem_Click);
            // 
            // setPeakIntegrateFunctionToolStripMenuItem
            // 
            this.setPeakIntegrateFunctionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.integrateToolStripMenuItem,
            this.fastIntegrateToolStripMenuItem,
            this.peakSampleTimeToolStripMenuItem,
            this.peakFirmwareToolStripMenuItem});
            this.setPeakIntegrateFunctionToolStripMenuItem.Name = "setPeakIntegrateFunctionToolStripMenuItem";
            this.setPeakIntegrateFunctionToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.setPeakIntegrateFunctionToolStripMenuItem.Text = "Set Peak/Integrate Function";
            // 
            // integrateToolStripMenuItem
            // 
            this.integrateToolStripMenuItem.Checked = true;
            this.integrateToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.integrateToolStripMenuItem.Name = "integrateToolStripMenuItem";
            this.integrateToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.integrateToolStripMenuItem.Text = "Integrate (1/sec)";
            this.integrateToolStripMenuItem.Click += new System.EventHandler(this.integrateToolStripMenuItem_Click);
            // 
            // fastIntegrateToolStripMenuItem
            // 
            this.fastIntegrateToolStripMenuItem.Name = "fastIntegrateToolStripMenuItem";
            this.fastIntegrateToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.fastIntegrateToolStripMenuItem.Text = "Integrate (Flash)";
            this.fastIntegrateToolStripMenuItem.Click += new System.EventHandler(this.fastIntegrateToolStripMenuItem_Click);
            // 
            // peakSampleTimeToolStripMenuItem
            // 
            this.peakSampleTimeToolStripMenuItem.Name = "peakSampleTimeToolStripMenuItem";
            this.peakSampleTimeToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.peakSampleTimeToolStripMenuItem.Text = "Peak (Sample Time)";
            this.peakSampleTimeToolStripMenuItem.Click += new System.EventHandler(this.peakSampleTimeToolStripMenuItem_Click);
            // 
            // peakFirmwareToolStripMenuItem
            // 
            this.peakFirmwareToolStripMenuItem.Name = "peakFirmwareToolStripMenuItem";
            this.peakFirmwareToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.peakFirmwareToolStripMenuItem.Text = "Peak (Firmware)";
            this.peakFirmwareToolStripMenuItem.Click += new System.EventHandler(this.peakFirmwareToolStripMenuItem_Click);
            // 
            // restoreDefaultMeterSettingsToolStripMenuItem
            // 
            this.restoreDefaultMeterSettingsToolStripMenuItem.Name = "restoreDefaultMeterSettingsToolStripMenuItem";
            this.restoreDefaultMeterSettingsToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.restoreDefaultMeterSettingsToolStripMenuItem.Text = "Restore Default Meter Settings";
            this.restoreDefaultMeterSettingsToolStripMenuItem.Click += new System.EventHandler(this.restoreDefaultMeterSettingsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // OptionsGroupBox
            // 
            this.OptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OptionsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.OptionsGroupBox.Controls.Add(this.SampleTimeComboBox);
            this.OptionsGroupBox.Controls.Add(this.SampleTimeLabel);
            this.OptionsGroupBox.Controls.Add(this.RangeSelectionLabel);
            this.OptionsGroupBox.Controls.Add(this.RangeSelectionComboBox);
            this.OptionsGroupBox.Location = new System.Drawing.Point(3, 242);
            this.OptionsGroupBox.Name = "OptionsGroupBox";
            this.OptionsGroupBox.Size = new System.Drawing.Size(744, 40);
            this.OptionsGroupBox.TabIndex = 14;
            this.OptionsGroupBox.TabStop = false;
            this.OptionsGroupBox.Text = "Options";
            // 
            // SampleTimeComboBox
            // 
            this.SampleTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SampleTimeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SampleTimeComboBox.FormattingEnabled = true;
            this.SampleTimeComboBox.Items.AddRange(new object[] {
            "Auto",
            "2 Seconds",
            "1 Second",
            "0.5 Second",
            "0.25 Second",
            "0.10 Second",
            "50 ms",
            "10 ms"});
            this.SampleTimeComboBox.Location = new System.Drawing.Point(506, 10);
            this.SampleTimeComboBox.Name = "SampleTimeComboBox";
            this.SampleTimeComboBox.Size = new System.Drawing.Size(232, 28);
            this.SampleTimeComboBox.TabIndex = 11;
            this.SampleTimeComboBox.SelectedIndexChanged += new System.EventHandler(this.SampleTimeComboBox_SelectedIndexChanged);
            // 
            // SampleTimeLabel
            // 
            this.SampleTimeLabel.AutoSize = true;
            this.SampleTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SampleTimeLabel.ForeColor = System.Drawing.Color.White;
            this.SampleTimeLabel.Location = new System.Drawing.Point(388, 13);
            this.SampleTimeLabel.Name = "SampleTimeLabel";
            this.SampleTimeLabel.Size = new System.Drawing.Size(112, 20);
            this.SampleTimeLabel.TabIndex = 10;
            this.SampleTimeLabel.Text = "Sample Time";
            // 
            // StartRecordingButton
            // 
            this.StartRecordingButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("StartRecordingButton.BackgroundImage")));
            this.StartRecordingButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.StartRecordingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartRecordingButton.Location = new System.Drawing.Point(540, 169);
            this.StartRecordingButton.Name = "StartRecordingButton";
            this.StartRecordingButton.Size = new System.Drawing.Size(101, 60);
            this.StartRecordingButton.TabIndex = 15;
            this.StartRecordingButton.Text = "Start";
            this.StartRecordingButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.StartRecordingButton.UseVisualStyleBackColor = true;
            this.StartRecordingButton.Click += new System.EventHandler(this.StartRecordingButton_Click);
            // 
            // StopRecordingButton
            // 
            this.StopRecordingButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("StopRecordingButton.BackgroundImage")));
            this.StopRecordingButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.StopRecordingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StopRecordingButton.Location = new System.Drawing.Point(540, 169);
            this.StopRecordingButton.Name = "StopRecordingButton";
            this.StopRecordingButton.Size = new System.Drawing.Size(101, 60);
            this.StopRecordingButton.TabIndex = 15;
            this.StopRecordingButton.Text = "Stop";
            this.StopRecordingButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.StopRecordingButton.UseVisualStyleBackColor = true;
            this.StopRecordingButton.Visible = false;
            this.StopRecordingButton.Click += new System.EventHandler(this.StopRecordingButton_Click);
            // 
            // DefaultMessagePanel
            // 
            this.DefaultMessagePanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.DefaultMessagePanel.Controls.Add(this.DefaultMessageLabel);
            this.DefaultMessagePanel.Location = new System.Drawing.Point(194, 103);
            this.DefaultMessagePanel.Name = "DefaultMessagePanel";
            this.DefaultMessagePanel.Size = new System.Drawing.Size(398, 68);
            this.DefaultMessagePanel.TabIndex = 16;
            this.DefaultMessagePanel.Visible = false;
            // 
            // DefaultMessageLabel
            // 
            this.DefaultMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DefaultMessageLabel.Location = new System.Drawing.Point(21, 14);
            this.DefaultMessageLabel.Name = "DefaultMessageLabel";
            this.DefaultMessageLabel.Size = new System.Drawing.Size(355, 40);
            this.DefaultMessageLabel.TabIndex = 0;
            this.DefaultMessageLabel.Text = "Initializing Devices...";
            this.DefaultMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RecordingIntervalGB
            // 
            this.RecordingIntervalGB.Controls.Add(this.RecordingIntervalUnitsLabel);
            this.RecordingIntervalGB.Controls.Add(this.RecordingIntervalCloseButton);
            this.RecordingIntervalGB.Controls.Add(this.RecordingIntervalUpDown);
            this.RecordingIntervalGB.Controls.Add(this.RecordingIntervalLabel);
            this.RecordingIntervalGB.Location = new System.Drawing.Point(108, 54);
            this.RecordingIntervalGB.Name = "RecordingIntervalGB";
            this.RecordingIntervalGB.Size = new System.Drawing.Size(248, 146);
            this.RecordingIntervalGB.TabIndex = 17;
            this.RecordingIntervalGB.TabStop = false;
            this.RecordingIntervalGB.Text = "Set Recording Interval";
            this.RecordingIntervalGB.Visible = false;
            // 
            // RecordingIntervalUnitsLabel
            // 
            this.RecordingIntervalUnitsLabel.AutoSize = true;
            this.RecordingIntervalUnitsLabel.Location = new System.Drawing.Point(144, 79);
            this.RecordingIntervalUnitsLabel.Name = "RecordingIntervalUnitsLabel";
            this.RecordingIntervalUnitsLabel.Size = new System.Drawing.Size(49, 13);
            this.RecordingIntervalUnitsLabel.TabIndex = 3;
            this.RecordingIntervalUnitsLabel.Text = "Seconds";
            // 
            // RecordingIntervalCloseButton
            // 
            this.RecordingIntervalCloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecordingIntervalCloseButton.Location = new System.Drawing.Point(166, 108);
            this.RecordingIntervalCloseButton.Name = "RecordingIntervalCloseButton";
            this.RecordingIntervalCloseButton.Size = new System.Drawing.Size(75, 32);
            this.RecordingIntervalCloseButton.TabIndex = 2;
            this.RecordingIntervalCloseButton.Text = "Close";
            this.RecordingIntervalCloseButton.UseVisualStyleBackColor = true;
            this.RecordingIntervalCloseButton.Click += new System.EventHandler(this.RecordingIntervalCloseButton_Click);
            // 
            // RecordingIntervalUpDown
            // 
            this.RecordingIntervalUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecordingIntervalUpDown.Location = new System.Drawing.Point(117, 30);
            this.RecordingIntervalUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.RecordingIntervalUpDown.Name = "RecordingIntervalUpDown";
            this.RecordingIntervalUpDown.Size = new System.Drawing.Size(107, 47);
            this.RecordingIntervalUpDown.TabIndex = 1;
            this.RecordingIntervalUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // RecordingIntervalLabel
            // 
            this.RecordingIntervalLabel.AutoSize = true;
            this.RecordingIntervalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecordingIntervalLabel.Location = new System.Drawing.Point(17, 26);
            this.RecordingIntervalLabel.Name = "RecordingIntervalLabel";
            this.RecordingIntervalLabel.Size = new System.Drawing.Size(79, 80);
            this.RecordingIntervalLabel.TabIndex = 0;
            this.RecordingIntervalLabel.Text = "Seconds\r\nBetween\r\nRecorded\r\nSamples";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(755, 285);
            this.Controls.Add(this.RecordingIntervalGB);
            this.Controls.Add(this.DefaultMessagePanel);
            this.Controls.Add(this.StopRecordingButton);
            this.Controls.Add(this.StartRecordingButton);
            this.Controls.Add(this.OptionsGroupBox);
            this.Controls.Add(this.FiveVoltBiasButton);
            this.Controls.Add(this.LessSigFigButton);
            this.Controls.Add(this.MoreSigFigButton);
            this.Controls.Add(this.DisplayLabel);
            this.Controls.Add(this.ModelPostLabel);
            this.Controls.Add(this.ModelPrefixLabel);
            this.Controls.Add(this.FactorSelectUpDown);
            this.Controls.Add(this.FactorShiftLabel);
            this.Controls.Add(this.FactorDescriptionLabel);
            this.Controls.Add(this.FactorSelectLabel);
            this.Controls.Add(this.ReadoutTextBox);
            this.Controls.Add(this.TALDERIXLogoPictureBox);
            this.Controls.Add(this.HoldButton);
            this.Controls.Add(this.IntButton);
            this.Controls.Add(this.DataDisplayButton);
            this.Controls.Add(this.DCButton);
            this.Controls.Add(this.Set100Button);
            this.Controls.Add(this.ZeroButton);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Meter";
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.TALDERIXLogoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorSelectUpDown)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.OptionsGroupBox.ResumeLayout(false);
            this.OptionsGroupBox.PerformLayout();
            this.DefaultMessagePanel.ResumeLayout(false);
            this.RecordingIntervalGB.ResumeLayout(false);
            this.RecordingIntervalGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RecordingIntervalUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds IntegrateTimer, so Dispose releases the timer along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button ZeroButton;
        private System.Windows.Forms.PictureBox TALDERIXLogoPictureBox;
        private System.Windows.Forms.TextBox ReadoutTextBox;
        private System.Windows.Forms.Label FactorSelectLabel;
        private System.Windows.Forms.Label FactorDescriptionLabel;
        private System.Windows.Forms.Label FactorShiftLabel;
        private System.Windows.Forms.NumericUpDown FactorSelectUpDown;
        private System.Windows.Forms.Label ModelPrefixLabel;
        private System.Windows.Forms.Label ModelPostLabel;
        private System.Windows.Forms.Button DCButton;
        private System.Windows.Forms.Button IntButton;
        private System.Windows.Forms.Button HoldButton;
        private System.Windows.Forms.Button Set100Button;
        private System.Windows.Forms.Button DataDisplayButton;
        private System.Windows.Forms.ComboBox RangeSelectionComboBox;
        private System.Windows.Forms.Label RangeSelectionLabel;
        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are attached in InitializeBackgoundWorker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Ticks every 1000 ms while Integrate (1/sec) runs. It is started by IntButton_Click and
        /// stops itself on the first tick after that mode ends.
        /// </summary>
        private System.Windows.Forms.Timer IntegrateTimer;
        private System.Windows.Forms.Label DisplayLabel;
        private System.Windows.Forms.Button MoreSigFigButton;
        private System.Windows.Forms.Button LessSigFigButton;
        private System.Windows.Forms.Button FiveVoltBiasButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.GroupBox OptionsGroupBox;
        private System.Windows.Forms.ComboBox SampleTimeComboBox;
        private System.Windows.Forms.Label SampleTimeLabel;
        private System.Windows.Forms.Button StopRecordingButton;
        private System.Windows.Forms.Panel DefaultMessagePanel;
        private System.Windows.Forms.Label DefaultMessageLabel;
        private System.Windows.Forms.GroupBox RecordingIntervalGB;
        private System.Windows.Forms.Label RecordingIntervalUnitsLabel;
        private System.Windows.Forms.Button RecordingIntervalCloseButton;
        private System.Windows.Forms.NumericUpDown RecordingIntervalUpDown;
        private System.Windows.Forms.Label RecordingIntervalLabel;
        private System.Windows.Forms.ToolStripMenuItem setRecordingIntervalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDeviceSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setPeakIntegrateFunctionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem integrateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fastIntegrateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem peakSampleTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem peakFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreDefaultMeterSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useScientificNotationToolStripMenuItem;
        private System.Windows.Forms.Button StartRecordingButton;

        private void FactorSelectUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Any change, from the user or from code such as config loading or defaults, selects
            // the factor on the meter.
            FactorSelectUpDown_ValueChanged_action();

        }

        /// <summary>
        /// With rotate_setting true, DisplayItem advances 1, 2, 3 and back to 1, so 0 (OD) is never
        /// reached by rotation. Any DisplayItem outside 1..3 returns without changing the label or
        /// task.
        /// </summary>
        private void DataDisplayButton_Click_action(Boolean rotate_setting)
        {
            // Rotation applies only when the user presses Data Display. Config loading and
            // defaults call with false to apply DisplayItem as it is.
            if (rotate_setting == true)
            {
                switch (DisplayItem)
                {
                    case 1:
                        DisplayItem = 2;
                        break;

                    case 2:
                        DisplayItem = 3;
                        break;

                    case 3:
                        DisplayItem = 1;
                        break;
                }
            }

            switch (DisplayItem)
            {
                case 1:
                    DisplayItem = 1;
                    DisplayLabel.Text = "% Transmission";
                    BackgroundWorkerTask = BG_TRANS;
                    break;

                case 2:
                    DisplayItem = 2;
                    DisplayLabel.Text = "Current";
                    BackgroundWorkerTask = BG_CURRENT;
                    break;

                // Light Level returns before the reset below, so the current sample mode and
                // button colors stay as they are. % Transmission and Current force DC.
                case 3:
                    DisplayItem = 3;
                    if (light_level_units == null)
                        DisplayLabel.Text = "Light Level";
                    else
                        DisplayLabel.Text = light_level_units;
                    BackgroundWorkerTask = BG_IRRADIANCE;
                    return;

                default:
                    return;
            }
            // Only % Transmission and Current reach this point. Unlike enable_DC, it does not send
            // stoppeak or stopintegrate before leaving a fast mode.
            sample_mode = SMP_MODE_DC;  //  Go back to DC mode

            // D.C. is red and Int is neutral whenever the DC mode is active.
            this.DCButton.BackColor = Color.IndianRed;

            this.IntButton.BackColor = SystemColors.Control;
        }

    
        private void DataDisplayButton_Click(object sender, EventArgs e)
        {
            DataDisplayButton_Click_action(true);
        }

        /// <summary>
        /// Leaves any peak or integrate mode and returns to plain DC readings. IntButton_Click and
        /// the four function menu actions call it before changing modes.
        /// </summary>
        private void enable_DC()
        {

            // Other modes relabel the display, so leaving one restores the light level label.
            if (sample_mode != SMP_MODE_DC)
            {
                if (light_level_units == null)
                    DisplayLabel.Text = "Light Level";
                else
                    DisplayLabel.Text = light_level_units;
            }

            // These tests read the old mode, so they must come before sample_mode is overwritten.
            if (sample_mode == SMP_MODE_FAST_PEAK)
                stop_fast_peak();
            if (sample_mode == SMP_MODE_FAST_INT)
                stop_fast_integrate();

            // IntegrateTimer_Tick sees this change and stops the timer on its next tick.
            sample_mode = SMP_MODE_DC;

            this.DCButton.BackColor = Color.IndianRed;

            this.IntButton.BackColor = SystemColors.Control;
        }

        private void DCButton_Click(object sender, EventArgs e)
        {
            enable_DC();
        }

        /// <summary>
        /// Only the readout is frozen. Readings keep arriving and recording continues.
        /// </summary>
        private void HoldButton_Click(object sender, EventArgs e)
        {
            // The HoldButton is shown IndianRed while hold is on.
            if (hold_display == false)
            {
                hold_display = true;

                this.HoldButton.BackColor = Color.IndianRed;
            }
            else
            {
                hold_display = false;

                this.HoldButton.BackColor = SystemColors.Control;
            }
        }

        private void RangeSelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RangeSelectionComboBox_SelectedIndexChanged_action();
        }

        private void MoreSigFigButton_Click(object sender, EventArgs e)
        {
             // % Transmission always uses a fixed two-decimal format in get_display_string, so
             // sig_figs has no effect on it.
             switch (DisplayItem)
            {
                case 2:                     // Current
                case 3:                     // Light Level
                    // sig_figs stays within 0..3, the four formats the display methods handle.
                    if (sig_figs < 3) sig_figs++;
                    break;

                default:
                     MessageBox.Show("Only used for Current and Irradiance measurements.");
                    break;
            }
        }

        private void LessSigFigButton_Click(object sender, EventArgs e)
        {
            switch (DisplayItem)
            {
                case 2:                     // Current
                case 3:                     // Light Level
                    // The lower bound of 0 matches the first case in the format switches.
                    if (sig_figs > 0) sig_figs--;
                    break;

                default:
                    MessageBox.Show("Only used for Current and Irradiance measurements.");   
                    break;
            }
        }

        private void FiveVoltBiasButton_Click(object sender, EventArgs e)
        {
            FiveVoltBiasButton_Click_action(true);
        }


        /// <summary>
        /// Shuts down in order: report file, read loop flag, fast modes, settings, UDP clients,
        /// then the window.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // sw is open only while Recording is true, so it is closed only in that case.
            if (Recording)
                sw.Close();

            // Clears doBackgroundWorker and waits 500 ms before the fast modes are stopped and the
            // UDP clients closed.
            doBackgroundWorker = false;
            Module1.Sleep(500);

            // Sends stoppeak or stopintegrate when the meter's own peak or integration was
            // started.
            if (sample_mode == SMP_MODE_FAST_PEAK)
                stop_fast_peak();
            if (sample_mode == SMP_MODE_FAST_INT)
                stop_fast_integrate();

            // Settings are saved here, while the menu items still hold this session's values.
            write_software_configuration();                     // save up/down selections for peak/integrate/flashconnector etc.
            
            // The UDP clients are closed only after the last meter commands above have been sent.
            Module1.close_UDP_clients();

            this.Close();
        }

        private void SampleTimeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SampleTimeComboBox_SelectedIndexChanged_action();
        }

        // turn off these events for now
        private void IPAddressDGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                int row = e.RowIndex;
            }
        }

        /// <summary>
        /// Does nothing while a recording is already running.
        /// </summary>
        private void StartRecordingButton_Click(object sender, EventArgs e)
        {
            if (Recording == false)
            {
                Recording = true;

                StartRecordingButton.Visible = false;
                StopRecordingButton.Visible = true;

                DateTime now = DateTime.Now;
                // Ticks divided by TicksPerMillisecond gives an absolute millisecond count.
                // Backdating it by 100000 ms, which is 100 s, makes any interval up to 100 s
                // already due on the first check.
                last_record_time_ms = now.Ticks / TimeSpan.TicksPerMillisecond - 100000;    // 100 sec ago, so first is recorded immediately

                string fpath = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Reports");
                if (!System.IO.Directory.Exists(fpath))
                {
                    System.IO.Directory.CreateDirectory(fpath);
                }

                now = DateTime.Now;
                // The name has no colons, which Windows forbids in file names. The month
                // abbreviation follows the current culture. Two starts within the same second open
                // the same name and overwrite that file.
                String time = now.ToString("dd-MMM-yyyy HHmmss");
                string fname = "Report " + time + ".csv";

                // Creates the report file, or overwrites a file that already has that name.
                sw = new System.IO.StreamWriter(System.IO.Path.Combine(fpath, fname));

                // Each later line holds a date and time and the display string, written by
                // RunWorkerCompleted when the recording interval has passed.
                sw.WriteLine("Date/Time,Recorded Value");      // header data 
                Recording = true;
            }
        }

        /// <summary>
        /// sw is written only in RunWorkerCompleted, which runs on the UI thread, so it cannot run
        /// during this handler.
        /// </summary>
        private void StopRecordingButton_Click(object sender, EventArgs e)
        {
            // sw is closed only while doBackgroundWorker is false, after a 500 ms pause.
            doBackgroundWorker = false;
            Module1.Sleep(500);

            Recording = false;
            sw.Close();

            StartRecordingButton.Visible = true;
            StopRecordingButton.Visible = false;

            // Meter reads resume on the next worker cycle.
            doBackgroundWorker = true;
        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            form_resize();
        }

        /// <summary>
        /// The interval takes effect only when Close is pressed. Changing the up/down alone does
        /// not change recording_interval_ms.
        /// </summary>
        private void RecordingIntervalCloseButton_Click(object sender, EventArgs e)
        {
            RecordingIntervalGB.Visible = false;

            // The up/down counts seconds, so 30 seconds gives 30000 ms. A value of 0
            // falls back to the sample period, as when the config is read.
            int interval_ms = (int)RecordingIntervalUpDown.Value * 1000;
            recording_interval_ms = interval_ms;
            if (interval_ms == 0) recording_interval_ms = sample_time_ms;
        }

        /// <summary>
        /// Shows the interval box. RecordingIntervalCloseButton_Click applies the value and hides
        /// the box.
        /// </summary>
        private void setRecordingIntervalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecordingIntervalGB.Visible = true;
        }

        private void fastIntegrateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fastIntegrateToolStripMenuItem_Click_action();
        }

        /// <summary>
        /// Checks Integrate (1/sec), unchecks the other three functions, returns to DC mode and
        /// names the Int button to match. IntButton_Click then acts on whichever function is
        /// checked.
        /// </summary>
        private void integrateToolStripMenuItem_Click_action()
        {
            fastIntegrateToolStripMenuItem.Checked = false;
            integrateToolStripMenuItem.Checked = true;
            peakSampleTimeToolStripMenuItem.Checked = false;
            peakFirmwareToolStripMenuItem.Checked = false;
            enable_DC();
            IntButton.Text = "Int";
        }

        private void integrateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            integrateToolStripMenuItem_Click_action();
        }

        /// <summary>
        /// Same pattern as the other function actions. The running sample mode is left through
        /// enable_DC before the button is relabelled.
        /// </summary>
        private void peakSampleTimeToolStripMenuItem_Click_action()
        {
            fastIntegrateToolStripMenuItem.Checked = false;
            integrateToolStripMenuItem.Checked = false;
            peakSampleTimeToolStripMenuItem.Checked = true;
            peakFirmwareToolStripMenuItem.Checked = false;
            enable_DC();
            IntButton.Text = "Peak (Sample)";
        }
        private void peakSampleTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            peakSampleTimeToolStripMenuItem_Click_action();

        }

        private void peakFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            peakFirmwareToolStripMenuItem_Click_action();
        }

        /// <summary>
        /// Deletes the stored settings and sends the default selections to the meter. The
        /// connection and the menu function choice are left as they are.
        /// </summary>
        private void restoreDefaultMeterSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // must first delete existing config file 
            string fpath = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory");
            if (!System.IO.Directory.Exists(fpath))
            {
                System.IO.Directory.CreateDirectory(fpath);
            }

            String fname = "Meter Config.txt";

            string fullname = System.IO.Path.Combine(fpath, fname);
            if (System.IO.File.Exists(fullname))
            {
                // Once the file is gone, the next startup applies only the defaults, unless
                // settings are saved again before then.
                System.IO.File.Delete(fullname);
            }

            // The config file is not read again here, so only initialize_after_scan(true) applies
            // settings. A new file appears the next time write_software_configuration runs. The
            // worker is paused for 250 ms around the re-initialization.
            doBackgroundWorker = false;
            Module1.Sleep(250);

            // true resets the factor, range, sample time, bias and display item and sends them to
            // the meter.
            initialize_after_scan(true);

            doBackgroundWorker = true;
        }

        /// <summary>
        /// Called on each click of the menu item. The saved setting follows the new check the next
        /// time settings are written.
        /// </summary>
        private void useScientificNotationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item does not toggle itself on click, so the check is flipped here.
            // get_formatted_display_value reads it each time a value is formatted.
            this.useScientificNotationToolStripMenuItem.Checked = !this.useScientificNotationToolStripMenuItem.Checked;
        }
    }
}
