using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.ExceptionServices;
using RTGOM_DAQ;
namespace RTGOMGUI
{
    public unsafe partial class Form1 : Form
    {
        int AppPersonality; //0=BrimeVex; 1=TALDERIX
        static void* [] RTGOMcomPort = new void*[255];  // com port pointer to use when calling RTGOM DAQ functions by index
        static int [] comPortNumber = new int[255];  // com port number of each RTGOM by index
        bool codedVarChange = false;  // true if change on chart title was due to set notch or set device action in code, not user action
        static bool[] calFactorSet = new bool[255];  // true if cal message has been sent to RTGOM
        int GraphItem;                        // 0=Optical Density; 1=% Transmission; 2=Current; 3=Irradiance; 4=Voltage; 5=Temp; 6=100% Level  
        bool Celsius;               // true for Celsius, false for Farenheit temperature display 
        bool Recording = false;     // used for data recording flag
        long lastSampleTime = 0;        // time from stopwatch of last reading 
        long lastIrrIntegration = 0;  // time from stopwatch counter of last sample for integration of irrdiance
        int doBackgroundWorker = 0;   // flag for background worker thread for read and display cycle
        int BackgroundWorkerTask = 0; // flag for background worker process to indicate if the BgWker is doing an RTGOM read or full scan if a new connection is attempted. 
        int NumberOfRTGOMs = 0;       // number of "RTGOMs", including VDC options, detected by initial scan
        static double[] seriesData = new double[255];     // array of values for graphing
        static List<double> GraphData = new List<double>();
        System.IO.StreamWriter sw;    // stream writer for SaveData file
        bool demoMode = false;      // flag for demo mode
        int initialDemoValuesSet = 0; // flag for if the initial demo mode values have been set
        int levelTrackingEnabled = 0;    // flag for feedback tracking by error indicator and comparisons
        Boolean manualYAxisScaleEnabled = false; // if true, use manual userdefined scaling for Y-axis - if false, autoscale
        string rootSubDir;  // User files program subdirectory to keep files from different programs in segregated sub dirs
        float ODScaleFactor;               // used to scale O.D. display data to match other app personation.  Calculate with RTGOMs with no memory of prior cal        
        float CurrentScaleFactor;          // used to scale current display and save file data to match other app personalities.  Calculate with RTGOMs with no memory of prior cal
        float AmbientScaleFactor;          // used to scale ambient display and save file data to match other app personalities.  Calculate with RTGOMs with no memory of prior cal
        float TempScaleFactor = 0;            // used to scale temperature (deg F or C) display and save file data to match other app personalities.  Calculate with RTGOMs with no memory of prior cal
        float TransScaleFactor;            // used to scale transmission display and save file data to match other app personalities.  Calculate with RTGOMs with no memory of prior cal        
        float VoltageScaleFactor;            // used to scale voltage display and save file data to match other app personalities.  Calculate with RTGOMs with no memory of prior cal
        float IrradianceScaleFactor;          // used to scale irradiance display and save file data to match other app personalities.  Calculate with RTGOMs with no memory of prior cal
        int api_version = 0;
        readonly metal_thickness mt_funs = new metal_thickness();
        int metal_index=0;
        public Form1()
        {
            // Device setup is hooked to Shown rather than Load, so the form is already on screen
            // when the blocking scan starts.
            this.Shown += new System.EventHandler(this.Form1_Initialize_Devices);
            InitializeComponent();
        }


        //program launch activities
        private void Form1_Initialize_Devices(System.Object sender, System.EventArgs e)
        {
            DefaultMessagePanel.Visible = true;
            // Lets the message panel paint before the scan ties up the UI thread.
            Application.DoEvents();
            Module1.commandDelayMS = 50;
            //initialize the Titlebar                                
            GetAppPersonality();
            
            demoMode = false;
            initialDemoValuesSet = 0;
            // A return of 1 means no device could be opened.
            if (open_all_RTGOMs_found(false) == 1) // if could not connect to an RTGOM to configure connections - assume non-connected stand alone mode
            {
                System.Windows.Forms.MessageBox.Show("No Devices Detected.\r\n\r\nEnsure other programs (other copies of Trend, Bar, CLI, etc.) are not accessing the device.\r\n\r\nWill Enter Demo Mode");
                
                demoMode = true;
                GraphItem = 0;   //Graph item = "optical density"
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "Optical Density";
                chart1.Titles["Title1"].Text = "Optical Density";
                ODButton.Checked = true;  //set up graph for OD optical density 

                // This count also sizes the friendly-name grid, so demo mode shows 12 rows.
                NumberOfRTGOMs = 12; // so that multiple tests to see if connected with NumberOfDevices non-zero do not fail in demo mode		    
            }
            else  // if attached, read connection order from file and assign device names, etc.
            {
                initialize_after_scan();
                // Attached devices start on the current display, while demo mode starts on optical
                // density.
                GraphItem = 2;  // current
                CurrentButton.Checked = true;
                metal_index = 0;
            }                                              

            // Call this only once. Each call adds another DoWork and RunWorkerCompleted handler,
            // and RunWorkerAsync throws InvalidOperationException while the worker is still busy.
            InitializeBackgoundWorker();
            

            Celsius = false;
            FarhButton1.Checked = true;
            CelsiusButton2.Checked = false;
            Recording = false;
            levelTrackingEnabled = 0;
            ManualYAxisButton.Checked = false;
            manualYAxisScaleEnabled = false;

            // This must follow the scan or the demo setup, because the grid row count comes from
            // NumberOfRTGOMs.
            load_friendly_names();
            DefaultMessagePanel.Visible = false;
        }




        //initialize background worker thread
        void InitializeBackgoundWorker()
        {
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();
            doBackgroundWorker = 1;  //enables background thread tasks
            BackgroundWorkerTask = 1;  //setup initial read of RTGOMs and graph (not a full scan)
        }
        //determine personality 
        void GetAppPersonality()
        {
            string exePath = Application.ExecutablePath;
            // These are the defaults when the path names neither folder: personality 0, the
            // IxtaVio subdirectory, and no logo shown.
            AppPersonality = 0;   //  BrimeVex
            // This is a verbatim literal, so the value ends in two backslash characters.
            // Path.Combine adds no separator after it.
            rootSubDir = @"IxtaVio\\";
            TempButton.Text = "Metal";
            // String.Contains is ordinal and case sensitive, so the folder name must match
            // exactly. Both tests run. A path holding both names ends as personality 0 with the
            // IxtaVio subdirectory, but keeps the logo, metal-control and button-text changes
            // made by this first block.
            if (exePath.Contains("PelnoRa"))
            {
                AppPersonality = 1;   //  TALDERIX
                rootSubDir = @"TALDERIX\\";  // for inventory files 
                ILTlogoImage.Visible = true;  // Display logo
                MetalTypeCB.Visible = false;
                MetalTypeLabel.Visible = false;
                TempButton.Text = "Temp";
            }
            if (exePath.Contains("IxtaVio"))
            {
                AppPersonality = 0;  // BrimeVex
                rootSubDir = @"IxtaVio\\"; //BrimeVex folder name 
                LandMlogoImage.Visible = true;  // Display logo
            }
        }



        // reads friendly name file and loads into data grid 
        void load_friendly_names()
        {
            int rcount;
            string line;
            int i;
            StreamReader sr;
                         
            

            // This text is shown in place of a null cell value.
            FriendlyNameDGView.DefaultCellStyle.NullValue = "no entry";  // so blanks show color
            // first add rows to data grid .  Includes starting row, thus NumberOfRTGOMs-1
            for (i = 1; i <= (NumberOfRTGOMs - 1); i++)
            {
                FriendlyNameDGView.Rows.Add();
            }
            // now initialize grid channel no.
            for (rcount = 0; rcount < NumberOfRTGOMs; rcount++)
            {
                // Each row's default name is its 1-based channel number, so row 0 shows "1".
                int channel = rcount + 1;
                FriendlyNameDGView.Rows[rcount].Cells[0].Value = Convert.ToString(channel);
                FriendlyNameDGView.Rows[rcount].Cells[1].Value = Convert.ToString(channel);
            }
            //now see if there is friendly name file, and if so, replace default column 1 with friendly names

            String path;
            // The friendly names and barorder.txt both live in Documents\<rootSubDir>\Inventory.
            path = (Path.Combine(Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory"), "friendlyname.txt"));

            if (System.IO.File.Exists(path))
            {
                //File exists
                sr = new System.IO.StreamReader(path);
                if (sr !=null)
                {
                    rcount=0;
                    // The file holds one name per line, and line n names channel n+1. If the file
                    // has fewer lines than there are devices, the remaining rows keep their
                    // defaults.
                    line = sr.ReadLine(); 
                    while (line != null)
                    {
                        if (rcount <= NumberOfRTGOMs - 1)  // spec file may contain entries for more units than are attached. extraneous entries in spec file ignored
                        {
                            FriendlyNameDGView.Rows[rcount].Cells[1].Value = line;
                        }
                        rcount++;
                        line = sr.ReadLine();
                    }
                    sr.Close();
                }

            }
        }



        // saves the friendly name file from the data grid 
        void save_friendly_names()
        {
            string friendly_name;
            int rcount;
            StreamWriter sw;

            
            String directory = Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory");
            if (System.IO.Directory.Exists(directory) == false)
            {
                // CreateDirectory also creates any missing parent folders.
                System.IO.Directory.CreateDirectory(directory);  // create directory if none
            }
            string filename = "friendlyname.txt";
            sw = new System.IO.StreamWriter(Path.Combine(directory, filename));
            //first Index is port no and second is position; Prepare friendly names                
            for (rcount = 0; rcount <= NumberOfRTGOMs - 1; rcount++)
            {
                // A null or blank cell reverts to its channel number in both the file and the
                // grid, so no line is ever written empty.
                if (string.IsNullOrEmpty(Convert.ToString(FriendlyNameDGView.Rows[rcount].Cells[1].Value)))  // if user  deleted an entry change it back to default port no
                {
                    friendly_name = Convert.ToString(rcount + 1);
                    FriendlyNameDGView.Rows[rcount].Cells[1].Value = Convert.ToString(rcount + 1);

                }
                else
                {
                    friendly_name = FriendlyNameDGView.Rows[rcount].Cells[1].Value.ToString();  // shows as object type; needs to be converted to string or crash
                }
                sw.WriteLine(friendly_name);
            }
            sw.Close();
            FriendlyNameDGView.Refresh();  // reshow data grid to make defaults appear in any "user deleted" entry 
        }



        // updates the light level Y-axis and chart titles
        void update_light_level_Y_axis()
        {
            // Nothing happens unless light level is graphed, so the units combo can call this at
            // any time without touching other titles.
            if (GraphItem == 3)
            {
                if (IrrIntegrateCheckbox.Checked == true)      //  light level integrated with time
                {
                    chart1.ChartAreas["ChartArea1"].AxisY.Title = "Integrated Value (1/sec)";
                    chart1.Titles["Title1"].Text = "Integrated Light Level";
                }
                else //  not integrated, regular irradiance/illuminance
                {
                    chart1.ChartAreas["ChartArea1"].AxisY.Title = "Calibrated Reading" + " (" + CalUnitsComboBox.Text + ")"; 
                    chart1.Titles["Title1"].Text = "Light Level";
                }
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {
        }

        private void label6_Click(object sender, EventArgs e)
        {
        }

        private void label9_Click(object sender, EventArgs e)
        {
        }

        // stops recording and data acquisition, then closes the program
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // sw is open only while recording, so it is closed only in that case.
            if (Recording == true)
            {
                sw.Close();  // close save data file
            }
            doBackgroundWorker = 0;
            // The 500 ms pause falls between clearing the read-cycle flag and closing the form.
            Module1.Sleep(500);
            Close();
        }

        private void ODButton_Click(object sender, EventArgs e)
        {
            // Clicking the quantity already shown keeps the collected GraphData.
            if (GraphItem != 0)
            {
                ODButton.Checked = true;
                GraphItem = 0;
                // GraphData is cleared on every change of quantity, so values in different units
                // are never mixed.
                GraphData.Clear();
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "Optical Density";
                chart1.Titles["Title1"].Text = "Optical Density";
                IrrIntegrateCheckbox.Checked = false;
            }
        }

        private void PercTButton_Click(object sender, EventArgs e)
        {
            // Demo mode supplies only optical density. The OD button is re-checked and GraphItem
            // stays 0.
            if (demoMode == true)
            {
                System.Windows.Forms.MessageBox.Show("Only Optical Density display\r\nsupported in Demo mode.");
                ODButton.Checked = true;
            }
            else if (GraphItem != 1)
            {
                PercTButton.Checked = true;
                GraphItem = 1;
                GraphData.Clear();
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "% Transmission";
                chart1.Titles["Title1"].Text = "% Transmission";
                IrrIntegrateCheckbox.Checked = false;
            }
        }

        private void CurrentButton_Click(object sender, EventArgs e)
        {
            if (demoMode == true)
            {
                System.Windows.Forms.MessageBox.Show("Only Optical Density display\r\nsupported in Demo mode.");
                ODButton.Checked = true;
            }
            else if (GraphItem != 2)
            {
                CurrentButton.Checked = true;
                GraphItem = 2;
                GraphData.Clear();
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "Current (Amps)";
                chart1.Titles["Title1"].Text = "Current";
                IrrIntegrateCheckbox.Checked = false;
            }
        }

        private void IrradianceButton_Click(object sender, EventArgs e)
        {
            if (demoMode == true)
            {
                System.Windows.Forms.MessageBox.Show("Only Optical Density display\r\nsupported in Demo mode.");
                ODButton.Checked = true;
            }
            else if (GraphItem != 3)
            {
                IrradianceButton.Checked = true;
                GraphItem = 3;
                GraphData.Clear();
                IrrIntegrateCheckbox.Checked = false;
                update_light_level_Y_axis();
            }
        }

        private void VoltageButton_Click(object sender, EventArgs e)
        {
            if (demoMode == true)
            {
                System.Windows.Forms.MessageBox.Show("Only Optical Density display\r\nsupported in Demo mode.");
                ODButton.Checked = true;
            }
            else if (GraphItem != 4)
            {
                VoltageButton.Checked = true;
                GraphItem = 4;
                GraphData.Clear();
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "Voltage (Volts)";
                chart1.Titles["Title1"].Text = "Voltage";
                IrrIntegrateCheckbox.Checked = false;
            }
        }

        // temperature display for personality 1, metal thickness display for personality 0
        private void TempButton_Click(object sender, EventArgs e)
        {
            if (demoMode == true)
            {
                System.Windows.Forms.MessageBox.Show("Only Optical Density display\r\nsupported in Demo mode.");
                ODButton.Checked = true;
            }
            else
            {
                // The same button means temperature for personality 1 and metal thickness for
                // personality 0.
                if ((AppPersonality == 1) && (GraphItem != 5))
                {
                    TempButton.Checked = true;
                    GraphItem = 5;
                    GraphData.Clear();
                    if (Celsius == false)
                    {
                        chart1.ChartAreas["ChartArea1"].AxisY.Title = "Temperature (deg F)";
                    }
                    else
                    {
                        chart1.ChartAreas["ChartArea1"].AxisY.Title = "Temperature (deg C)";
                    }
                    chart1.Titles["Title1"].Text = "Temperature";
                    IrrIntegrateCheckbox.Checked = false;
                }
                if ((AppPersonality == 0) && (GraphItem != 5))
                {
                    // metal_index is set to 0 at start-up when devices are attached. A negative
                    // value means no metal type has been chosen.
                    if (metal_index < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select Metal Type from the drop-down to the left.");
                        CurrentButton.Checked = true;
                    }
                    else
                    {
                        TempButton.Checked = true;
                        GraphItem = 5;
                        GraphData.Clear();
                        chart1.ChartAreas["ChartArea1"].AxisY.Title = "Metal Thickness (Angstroms)";
                        chart1.Titles["Title1"].Text = "Metal Thickness";
                        IrrIntegrateCheckbox.Checked = false;
                    }
                }
            }
        }

        private void FarhButton1_Click(object sender, EventArgs e)
        {
            Celsius = false;
            CelsiusButton2.Checked = false;
            if (GraphItem == 5)
            {
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "Temperature (deg F)";
            }
        }

        private void CelsiusButton2_Click(object sender, EventArgs e)
        {
            Celsius = true;
            FarhButton1.Checked = false;
            if (GraphItem == 5)
            {
                chart1.ChartAreas["ChartArea1"].AxisY.Title = "Temperature (deg C)";
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void HundPercButton_Click(object sender, EventArgs e)
        {
            if (demoMode == true)
            {
                ODButton.Checked = true;
                System.Windows.Forms.MessageBox.Show("Only Optical Density display\r\nsupported in Demo mode.");
            }
            else if (GraphItem != 6)
            {
                HundPercButton.Checked = true;
                GraphItem = 6;
                GraphData.Clear();
                // An api_version below 3 labels the 100% level as a voltage, and 3 or above as a
                // current. Until it is set elsewhere it is 0, which gives the voltage labels.
                if (api_version < 3)
                {
                    chart1.ChartAreas["ChartArea1"].AxisY.Title = "Voltage (Volts)";
                    chart1.Titles["Title1"].Text = "100% Voltage";
                }
                else
                {
                    chart1.ChartAreas["ChartArea1"].AxisY.Title = "Current (Amps)";
                    chart1.Titles["Title1"].Text = "100% Current";
                }
                IrrIntegrateCheckbox.Checked = false;
            }
        }

        private void label6_Click_1(object sender, EventArgs e)
        {
        }

        private void label2_Click(object sender, EventArgs e)
        {
        }

        // toggles the level feedback indicators
        private void EnableLevelFeedbackButton_Click(object sender, EventArgs e)
        {
            // A click always checks a radio button, so the on/off state is kept in
            // levelTrackingEnabled rather than read from Checked.
            if (levelTrackingEnabled == 0)
            {
                EnableLevelFeedbackButton.Checked = true;
                levelTrackingEnabled = 1;
                ErrorTextBox.BackColor = System.Drawing.Color.Red;
                WarningTextBox.BackColor = System.Drawing.Color.Gold;
                // The test compares against combo text that comes from the resource file. Renaming
                // that item there changes which color the target box gets.
                if (TriggerTypeCB.Text == "Range")
                {
                    TargetTextBox.BackColor = System.Drawing.Color.ForestGreen;
                }
                else
                {
                    TargetTextBox.BackColor = System.Drawing.Color.Gray;
                }
            }
            else
            {
                EnableLevelFeedbackButton.Checked = false;
                levelTrackingEnabled = 0;
                ErrorTextBox.BackColor = System.Drawing.Color.White;
                WarningTextBox.BackColor = System.Drawing.Color.White;
                TargetTextBox.BackColor = System.Drawing.Color.White;
            }
        }

        // toggles manual Y-axis scaling using the min and max text boxes
        private void ManualYAxisButton_Click(object sender, EventArgs e)
        {
            // This uses the same toggle pattern as level feedback: the flag holds the state, not
            // the radio button.
            if (manualYAxisScaleEnabled == true)
            {
                manualYAxisScaleEnabled = false;
                ManualYAxisButton.Checked = false;
                // NaN returns the axis limits to automatic scaling.
                chart1.ChartAreas["ChartArea1"].AxisY.Minimum = double.NaN;  // back to autoscale
                chart1.ChartAreas["ChartArea1"].AxisY.Maximum = double.NaN;
            }
            else
            {
                manualYAxisScaleEnabled = true;
                ManualYAxisButton.Checked = true;
                int illegalValue = 0;
                double yAxisMin = 0;
                double yAxisMax = 0;
                // A failed parse leaves the out value at 0, and illegalValue keeps that 0 from
                // being used. Parsing follows the current culture's decimal separator.
                if (double.TryParse(YAxisMinTextBox.Text, out yAxisMin) == false)
                {
                    illegalValue = 1;
                }
                if (double.TryParse(YAxisMaxTextBox.Text, out yAxisMax) == false)
                {
                    illegalValue = 1;
                }
                // Equal limits are rejected too, for example min 5 and max 5. On rejection the
                // button is unchecked and the axis limits are left as they were.
                if ((yAxisMin >= yAxisMax) || (illegalValue != 0))
                {
                    System.Windows.Forms.MessageBox.Show("Illegal Y-Axis Scaling Values\r\n\r\n" + "Rules:\r\n" + "1. A number must be entered in all fields\r\n" + "2. [Max] must be greater than [Min]");
                    manualYAxisScaleEnabled = false;
                    ManualYAxisButton.Checked = false;
                }
                else
                {
                    chart1.ChartAreas["ChartArea1"].AxisY.Maximum = yAxisMax;
                    chart1.ChartAreas["ChartArea1"].AxisY.Minimum = yAxisMin;
                }
            }
        }

        // deletes the saved order file and scans for RTGOMs again
        private void reScanRTGOMsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String path;
            String filename;

            path = Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory");
            // The saved order is deleted before scanning. After a rescan it exists again only once
            // the configuration is saved from the menu.
            filename = Path.Combine(path, "barorder.txt");
            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }
            // Read and display stay suspended for the whole rescan and are resumed only after the
            // names are reloaded.
            doBackgroundWorker = 0;  // suspend read and display
            System.Windows.Forms.MessageBox.Show(this, "Press OK to begin ReScan.\nA beep will confirm the completion of the ReScan.", "RTGOM ReScan", MessageBoxButtons.OK);
            // This clears the message box from the screen and waits 500 ms before the scan starts.
            Application.DoEvents();
            Module1.Sleep(500);
            open_all_RTGOMs_found(true);
            initialize_after_scan();
            load_friendly_names();
            doBackgroundWorker = 1;   //re-enable read and display 
            // The beep is the completion signal promised in the message box.
            Module1.Beep(750, 300);
        }

        // closes the FriendlyName panel and saves the names
        private void DataViewCloseButton_Click(object sender, EventArgs e)
        {
            FriendlyNamePanel.Visible = false;
            save_friendly_names();
            // This resumes the read cycle that was suspended when the names panel opened.
            doBackgroundWorker = 1;   //re-enable read and display 
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }


        //  function to save RTGOMs in order to save file to be used to initialize the RTGOMs at power up if everything is to remain the same, "restore" the system back      
        private void saveRTGOMConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index;
            StreamWriter sw;

            String path;
            String filename;

            // construct path and create directory if not there
            path = Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory");
            if (System.IO.Directory.Exists(path) == false)
            {
                System.IO.Directory.CreateDirectory(path);  // create directory if none
            }


            filename = "barorder.txt";
            sw = new StreamWriter(Path.Combine(path, filename));   

            // The file holds one port number per line in device index order, so the line order
            // records the connection order.
            for (index = 0; index <= NumberOfRTGOMs - 1; index++)
            {
                // The custom "###" format prints no leading zeros and keeps extra digits: 5 gives
                // "5", 1234 gives "1234", and 0 gives an empty line.
                sw.WriteLine(comPortNumber[index].ToString("###"));
            }
            sw.Close();
            System.Windows.Forms.MessageBox.Show("Configuration Saved.");
        }

        private void deviceFriendlyNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Read and display stay suspended while names are edited, until
            // DataViewCloseButton_Click turns them back on.
            doBackgroundWorker = 0;
            Module1.Sleep(250); //250ms delay
            FriendlyNamePanel.Visible = true;
           
        }

        private void CalUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This relabels the axis only while light level is graphed.
            update_light_level_Y_axis();
        }
    }
}
