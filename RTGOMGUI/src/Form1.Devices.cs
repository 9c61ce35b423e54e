using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using RTGOM_DAQ;
namespace RTGOMGUI
{
    public unsafe partial class Form1 : Form
    {
        Random demoRandom = new Random();   // drift of the demo mode values

        // scans COM1..COM255 and opens every RTGOM found, in port order; returns 1 if none was found
        int open_all_RTGOMs_found(bool rescan)
        {
            int portNo;
            void* port;

            if (rescan == true)  // release the ports of the previous scan so they can be found again
            {
                for (int index = 0; index < NumberOfRTGOMs; index++)
                {
                    Module1.close_port(RTGOMcomPort[index]);
                    RTGOMcomPort[index] = null;
                }
            }
            // the friendly name grid starts again from its starting row; load_friendly_names adds one row per further RTGOM
            FriendlyNameDGView.Rows.Clear();
            FriendlyNameDGView.Rows.Add();
            NumberOfRTGOMs = 0;
            for (portNo = 1; portNo <= 255; portNo++)
            {
                port = Module1.open_com_port(portNo);
                if (port != null)
                {
                    RTGOMcomPort[NumberOfRTGOMs] = port;
                    comPortNumber[NumberOfRTGOMs] = portNo;
                    NumberOfRTGOMs++;
                }
            }
            if (NumberOfRTGOMs == 0)
            {
                return 1;
            }
            return 0;
        }

        // puts the RTGOMs in the saved connection order and sets up what depends on the devices found
        void initialize_after_scan()
        {
            String path;
            string line;
            int saved;
            int position = 0;

            // barorder.txt holds one port number per line; ports it names come first in its order, the rest follow in port order
            path = Path.Combine(Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Inventory"), "barorder.txt");
            if (System.IO.File.Exists(path))
            {
                StreamReader sr = new System.IO.StreamReader(path);
                line = sr.ReadLine();
                while (line != null)
                {
                    if (int.TryParse(line, out saved))
                    {
                        for (int index = position; index < NumberOfRTGOMs; index++)
                        {
                            if (comPortNumber[index] == saved)
                            {
                                for (int moved = index; moved > position; moved--)  // the ones passed over keep their port order
                                {
                                    swap_RTGOMs(moved - 1, moved);
                                }
                                position++;
                                break;
                            }
                        }
                    }
                    line = sr.ReadLine();
                }
                sr.Close();
            }
            for (int index = 0; index < 255; index++)
            {
                calFactorSet[index] = false;
            }
            // both personalities show the readings as the RTGOMs give them
            ODScaleFactor = 1; CurrentScaleFactor = 1; AmbientScaleFactor = 1; TempScaleFactor = 1;
            TransScaleFactor = 1; VoltageScaleFactor = 1; IrradianceScaleFactor = 1;
            // the firmware major version tells how the RTGOM reports its 100% level
            if (NumberOfRTGOMs > 0)
            {
                int.TryParse(send_RTGOM_command(0, "getfwversion").Split('.')[0], out api_version);
            }
            GraphData.Clear();
            deviceUpDown.Maximum = Math.Max(NumberOfRTGOMs, 1);
            deviceUpDown.Value = 1;
            deviceUpDown_ValueChanged(deviceUpDown, EventArgs.Empty);
        }

        // exchanges two RTGOMs' places in the device order
        void swap_RTGOMs(int first, int second)
        {
            void* port = RTGOMcomPort[first];
            int portNo = comPortNumber[first];
            bool calSet = calFactorSet[first];
            RTGOMcomPort[first] = RTGOMcomPort[second];
            comPortNumber[first] = comPortNumber[second];
            calFactorSet[first] = calFactorSet[second];
            RTGOMcomPort[second] = port;
            comPortNumber[second] = portNo;
            calFactorSet[second] = calSet;
        }

        // sends a command to the RTGOM at index and returns its answer line ("Error" if none)
        string send_RTGOM_command(int index, string command)
        {
            return Module1.send_command(RTGOMcomPort[index], command);
        }

        // a numeric reading of the RTGOM at index, NaN if it did not answer with a number
        double read_RTGOM_value(int index, string command)
        {
            double value;
            if (double.TryParse(send_RTGOM_command(index, command), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) == false)
            {
                return double.NaN;
            }
            return value;
        }

        // the reading of the RTGOM at index for the graphed item, scaled for display
        double read_graph_item(int index)
        {
            double value;
            switch (GraphItem)
            {
                case 0:
                    return read_RTGOM_value(index, "getod") * ODScaleFactor;
                case 1:
                    return read_RTGOM_value(index, "gettrans") * TransScaleFactor;
                case 2:
                    return read_RTGOM_value(index, "gc") * CurrentScaleFactor;
                case 3:
                    return read_RTGOM_value(index, "gi") * IrradianceScaleFactor;
                case 4:
                    return read_RTGOM_value(index, "getvoltage") * VoltageScaleFactor;
                case 5:
                    if (AppPersonality == 0)  // metal thickness from the optical density
                    {
                        return mt_funs.thickness(read_RTGOM_value(index, "getod") * ODScaleFactor, metal_index);
                    }
                    value = read_RTGOM_value(index, "getambienttemp");  // deg F
                    if (Celsius == true)
                    {
                        value = (value - 32) * 5 / 9;
                    }
                    return value * TempScaleFactor;
                default:
                    if (api_version < 3)
                    {
                        return read_RTGOM_value(index, "get100perc") * VoltageScaleFactor;
                    }
                    return read_RTGOM_value(index, "get100perc") * CurrentScaleFactor;
            }
        }

        // read cycle: one reading of every RTGOM into seriesData (demo mode makes up optical densities)
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if ((doBackgroundWorker == 0) || (BackgroundWorkerTask != 1))
            {
                Module1.Sleep(100);  // suspended: look again shortly
                return;
            }
            if (demoMode == true)
            {
                for (int index = 0; index < NumberOfRTGOMs; index++)
                {
                    if (initialDemoValuesSet == 0)
                    {
                        seriesData[index] = 1.0 + 0.1 * index;
                    }
                    else
                    {
                        seriesData[index] = Math.Max(0, seriesData[index] + (demoRandom.NextDouble() - 0.5) * 0.04);
                    }
                }
                initialDemoValuesSet = 1;
                Module1.Sleep(500);
                return;
            }
            for (int index = 0; index < NumberOfRTGOMs; index++)
            {
                seriesData[index] = read_graph_item(index);
            }
            Module1.Sleep(100);
        }

        // display cycle: charts the readings, applies level feedback, records, then starts the next read
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            long now = Stopwatch.GetTimestamp();
            DataPoint point;

            if (IsDisposed == true)
            {
                return;
            }
            metal_index = MetalTypeCB.SelectedIndex;  // the metal picked in the drop-down, -1 for none yet
            if (doBackgroundWorker == 1)
            {
                if ((GraphItem == 3) && (IrrIntegrateCheckbox.Checked == true))  // light level integrated with time
                {
                    if (GraphData.Count != NumberOfRTGOMs)
                    {
                        GraphData.Clear();
                        for (int index = 0; index < NumberOfRTGOMs; index++)
                        {
                            GraphData.Add(0);
                        }
                    }
                    else
                    {
                        for (int index = 0; index < NumberOfRTGOMs; index++)
                        {
                            GraphData[index] += seriesData[index] * (now - lastIrrIntegration) / Stopwatch.Frequency;
                        }
                    }
                    lastIrrIntegration = now;
                }
                else
                {
                    GraphData.Clear();
                    for (int index = 0; index < NumberOfRTGOMs; index++)
                    {
                        GraphData.Add(seriesData[index]);
                    }
                }

                chart1.Series["Series1"].Points.Clear();
                for (int index = 0; index < GraphData.Count; index++)
                {
                    point = new DataPoint(index + 1, GraphData[index]);
                    if (index < FriendlyNameDGView.Rows.Count)
                    {
                        point.AxisLabel = Convert.ToString(FriendlyNameDGView.Rows[index].Cells[1].Value);
                    }
                    if (levelTrackingEnabled == 1)
                    {
                        point.Color = level_feedback_color(GraphData[index]);
                    }
                    chart1.Series["Series1"].Points.Add(point);
                }
                chart1.Update();

                if ((Recording == true) && ((now - lastSampleTime) >= (double)RecordIntervalUpDown.Value * Stopwatch.Frequency))
                {
                    lastSampleTime = now;
                    sw.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    for (int index = 0; index < GraphData.Count; index++)
                    {
                        sw.Write("," + GraphData[index].ToString("G6", System.Globalization.CultureInfo.InvariantCulture));
                    }
                    sw.WriteLine();
                    sw.Flush();
                }
            }
            backgroundWorker1.RunWorkerAsync();
        }

        // level feedback color of a reading: Target/Warning/Error boxes hold a target and two tolerances
        // around it (Range) or two limits a reading must stay below (High) or above (Low)
        Color level_feedback_color(double value)
        {
            double target = 0;
            double warning;
            double error;

            if ((double.TryParse(WarningTextBox.Text, out warning) == false) || (double.TryParse(ErrorTextBox.Text, out error) == false))
            {
                return Color.Empty;  // not set up: the series color
            }
            if (TriggerTypeCB.Text == "Range")
            {
                if (double.TryParse(TargetTextBox.Text, out target) == false)
                {
                    return Color.Empty;
                }
                value = Math.Abs(value - target);
            }
            else if (TriggerTypeCB.Text == "Low")  // the limits are lower bounds
            {
                value = -value;
                warning = -warning;
                error = -error;
            }
            if (value >= error)
            {
                return Color.Red;
            }
            if (value >= warning)
            {
                return Color.Gold;
            }
            return Color.ForestGreen;
        }

        // full scale: the Y axis from zero to the largest reading shown (manual Y axis, so it stays)
        private void button1_Click(object sender, EventArgs e)
        {
            double yAxisMin = 0;
            double yAxisMax = 0;

            foreach (double value in GraphData)
            {
                if ((double.IsNaN(value) == false) && (double.IsInfinity(value) == false))
                {
                    yAxisMin = Math.Min(yAxisMin, value);
                    yAxisMax = Math.Max(yAxisMax, value);
                }
            }
            if (yAxisMax > yAxisMin)
            {
                YAxisMinTextBox.Text = yAxisMin.ToString("G4");
                YAxisMaxTextBox.Text = yAxisMax.ToString("G4");
                manualYAxisScaleEnabled = true;
                ManualYAxisButton.Checked = true;
                chart1.ChartAreas["ChartArea1"].AxisY.Minimum = yAxisMin;
                chart1.ChartAreas["ChartArea1"].AxisY.Maximum = yAxisMax;
            }
        }

        // shows each RTGOM's details
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string details = "";
            string factor;

            if (demoMode == true)
            {
                System.Windows.Forms.MessageBox.Show("No RTGOMs attached (Demo mode).");
                return;
            }
            doBackgroundWorker = 0;  // suspend read and display
            for (int index = 0; index < NumberOfRTGOMs; index++)
            {
                factor = send_RTGOM_command(index, "getcalfactor").Trim();
                details = details + (index + 1) + ": COM" + comPortNumber[index] + "  " + Convert.ToString(FriendlyNameDGView.Rows[index].Cells[1].Value) + "\r\n" +
                    "    Model: " + send_RTGOM_command(index, "getmodelname").Trim() + "   Serial No: " + send_RTGOM_command(index, "getauxserialno").Trim() +
                    "   Firmware: " + send_RTGOM_command(index, "getfwversion").Trim() + "\r\n" +
                    "    Cal Factor " + factor + ": " + send_RTGOM_command(index, "getcalfactor " + factor).Trim() +
                    "   Sample Time (ms): " + send_RTGOM_command(index, "getsampletime").Trim() + "\r\n";
            }
            doBackgroundWorker = 1;   //re-enable read and display
            System.Windows.Forms.MessageBox.Show(details, "RTGOM Properties");
        }

        // the user shades the RTGOMs one after another; the darkest one left takes the next place
        private void orderRTGOMsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            int darkest;
            double lowest;
            double current;

            if (demoMode == true)
            {
                System.Windows.Forms.MessageBox.Show("Not supported in Demo mode.");
                return;
            }
            doBackgroundWorker = 0;  // suspend read and display
            Module1.Sleep(250);
            for (int position = 0; position < NumberOfRTGOMs - 1; position++)
            {
                System.Windows.Forms.MessageBox.Show(this, "Cover the RTGOM for position " + (position + 1) + " and press OK.", "Order RTGOMs", MessageBoxButtons.OK);
                darkest = position;
                lowest = double.MaxValue;
                for (int index = position; index < NumberOfRTGOMs; index++)
                {
                    current = read_RTGOM_value(index, "gc");
                    if (current < lowest)
                    {
                        lowest = current;
                        darkest = index;
                    }
                }
                swap_RTGOMs(position, darkest);
            }
            GraphData.Clear();
            deviceUpDown_ValueChanged(deviceUpDown, EventArgs.Empty);  // the selected device may have moved
            doBackgroundWorker = 1;   //re-enable read and display
            System.Windows.Forms.MessageBox.Show("RTGOMs ordered.\r\nSave RTGOM Configuration keeps this order.");
        }

        // noise reduction is the RTGOMs' sample time: longer samples average more noise away (0 = the RTGOM's own)
        void set_noise_reduction(ToolStripMenuItem item, int sampleTimeMS)
        {
            autoToolStripMenuItem.Checked = false;
            lowToolStripMenuItem.Checked = false;
            medToolStripMenuItem.Checked = false;
            highToolStripMenuItem.Checked = false;
            item.Checked = true;
            for (int index = 0; index < NumberOfRTGOMs; index++)
            {
                send_RTGOM_command(index, "setsampletimetemp " + sampleTimeMS);
            }
        }

        private void autoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            set_noise_reduction(autoToolStripMenuItem, 0);
        }

        private void lowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            set_noise_reduction(lowToolStripMenuItem, 250);
        }

        private void medToolStripMenuItem_Click(object sender, EventArgs e)
        {
            set_noise_reduction(medToolStripMenuItem, 1000);
        }

        private void highToolStripMenuItem_Click(object sender, EventArgs e)
        {
            set_noise_reduction(highToolStripMenuItem, 2000);
        }

        // keeps the cal factor and sample time in use in each RTGOM's memory
        private void saveDeviceConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string failed = "";

            if (demoMode == true)
            {
                System.Windows.Forms.MessageBox.Show("Not supported in Demo mode.");
                return;
            }
            for (int index = 0; index < NumberOfRTGOMs; index++)
            {
                if ((calFactorSet[index] == true) && (send_RTGOM_command(index, "usecalfactor " + send_RTGOM_command(index, "getcalfactor").Trim()) != "0\r"))
                {
                    failed = failed + " " + (index + 1);
                }
                else if (send_RTGOM_command(index, "setsampletime " + send_RTGOM_command(index, "getsampletime").Trim()) != "0\r")
                {
                    failed = failed + " " + (index + 1);
                }
            }
            if (failed == "")
            {
                System.Windows.Forms.MessageBox.Show("Device Configuration Saved.");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Device Configuration not saved in RTGOM" + failed + ".");
            }
        }

        // starts or stops recording the graphed readings to a CSV file in Documents\<rootSubDir>\Reports
        private void RecordButton_Click(object sender, EventArgs e)
        {
            String path;
            String filename;

            if (Recording == true)
            {
                Recording = false;
                sw.Close();
                RecordButton.Text = "Record";
                return;
            }
            path = Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), rootSubDir), "Reports");
            if (System.IO.Directory.Exists(path) == false)
            {
                System.IO.Directory.CreateDirectory(path);  // create directory if none
            }
            filename = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".csv";
            if (AutoFilenameCheckBox.Checked == true)
            {
                filename = "RTGOM " + filename;
            }
            else
            {
                filename = fileNamePrefixBox.Text.Trim() + " " + filename;
            }
            sw = new StreamWriter(Path.Combine(path, filename));
            sw.WriteLine(chart1.Titles["Title1"].Text + "," + chart1.ChartAreas["ChartArea1"].AxisY.Title);
            sw.Write("Time");
            for (int index = 0; index < NumberOfRTGOMs; index++)
            {
                sw.Write("," + Convert.ToString(FriendlyNameDGView.Rows[index].Cells[1].Value));
            }
            sw.WriteLine();
            lastSampleTime = 0;  // the first line goes out with the next reading
            Recording = true;
            RecordButton.Text = "Stop";
        }

        // light level integration starts from zero each time it is ticked
        private void IrrIntegrateCheckbox_Click(object sender, EventArgs e)
        {
            GraphData.Clear();
            lastIrrIntegration = Stopwatch.GetTimestamp();
            update_light_level_Y_axis();
        }

        // the selected RTGOM uses the chosen cal factor
        private void calFactorUpDown_ValueChanged(object sender, EventArgs e)
        {
            int index = (int)deviceUpDown.Value - 1;

            if (codedVarChange == true)  // shown from the RTGOM by deviceUpDown_ValueChanged, nothing to send
            {
                return;
            }
            if (send_RTGOM_command(index, "usecalfactortemp " + calFactorUpDown.Value) == "0\r")
            {
                calFactorSet[index] = true;
                if (GraphItem == 3)
                {
                    GraphData.Clear();
                }
            }
            else
            {
                deviceUpDown_ValueChanged(deviceUpDown, EventArgs.Empty);  // back to the factor the RTGOM uses
                return;
            }
            show_cal_factor(index, (int)calFactorUpDown.Value);
        }

        // shows the cal factor the selected RTGOM uses
        private void deviceUpDown_ValueChanged(object sender, EventArgs e)
        {
            int index = (int)deviceUpDown.Value - 1;
            int factor;

            if (int.TryParse(send_RTGOM_command(index, "getcalfactor"), out factor) && (factor >= calFactorUpDown.Minimum) && (factor <= calFactorUpDown.Maximum))
            {
                codedVarChange = true;
                calFactorUpDown.Value = factor;
                codedVarChange = false;
            }
            show_cal_factor(index, (int)calFactorUpDown.Value);
        }

        // shows a factor's description and sensitivity ("UVA:W/cm2 1.2e-3") and picks its units
        void show_cal_factor(int index, int factor)
        {
            string[] parts = send_RTGOM_command(index, "getcalfactor " + factor).Trim().Split(' ');
            string[] desc = parts[0].Split(':');

            if (parts.Length < 2)
            {
                factorDescLabel.Text = "Not-Defined";
                factorSensitivityLabel.Text = "";
                return;
            }
            factorDescLabel.Text = desc[0];
            factorSensitivityLabel.Text = parts[1];
            if ((desc.Length > 1) && CalUnitsComboBox.Items.Contains(desc[1]))
            {
                CalUnitsComboBox.SelectedItem = desc[1];
            }
        }
    }
}
