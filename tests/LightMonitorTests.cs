using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using LightMonitor;
using Xunit;

/// <summary>
/// LightMonitor's Form1 as Program starts it, over a serial meter stand-in (COM100+N in a working
/// folder of its own, as the scan takes every COMn there, "SerA") and a wireless one (127.0.6.N, reply port 2600+N, "UdpB"), fresh for each test;
/// then the rules underneath. Files go under HOME/TALDERIX, HOME being the run's temp folder.
/// </summary>
public class LightMonitorTests : IDisposable
{
    /// <summary>
    /// Ui.Fresh asserts that this path starts with the temp path, so every test fails in its
    /// constructor unless the Personal folder lies under the temp folder.
    /// </summary>
    static readonly string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TALDERIX");
    static readonly string reports = Path.Combine(root, "Reports");
    static readonly string configuration = Path.Combine(root, "Inventory", "Flash App Configuration.txt");
    /// <summary>
    /// Becomes the current directory in the constructor. It also holds each test's COM link, and
    /// Dispose restores workingFolder.
    /// </summary>
    static readonly string folder = Path.Combine(Path.GetTempPath(), "LightMonitorTests");
    readonly string workingFolder = Environment.CurrentDirectory;
    static int tests_run;
    readonly MeterStandIn serial;
    MeterStandIn udp;
    Form1 form;

    public LightMonitorTests()
    {
        // The pre-increment makes the first test's n 1, not 0.
        int n = ++tests_run;
        // Must come before the device list is written, because Fresh deletes the whole root and
        // recreates only Inventory.
        Ui.Fresh(root);
        Directory.CreateDirectory(folder);
        Environment.CurrentDirectory = folder;
        File.WriteAllText(Path.Combine(root, "Inventory", "wireless device list.csv"), "127.0.6." + n + "," + (2600 + n) + "\n");
        serial = MeterStandIn.Serial("COM" + (100 + n), folder, "--name SerA --serial 11");
        udp = MeterStandIn.Udp("127.0.6." + n, 2600 + n, "--name UdpB --serial 22 --light 2e-3");
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed)
        {
            form.Close();
            form.Dispose();
        }
        serial.Dispose();
        udp.Dispose();
        Environment.CurrentDirectory = workingFolder;
    }

    void start()
    {
        form = new Form1();
        form.Show();
        // Gives the form's startup work, including finding the meters, 300 ms before a test reads
        // the tree.
        Ui.Pump(300);
    }

    T find<T>(string name) where T : Control
    {
        return Ui.Find<T>(form, name);
    }

    // Clicks a button the way a user does: its tab is brought forward first.
    void click(string name)
    {
        // Single inside Ui.Find throws unless exactly one control has this name, and the later
        // cast throws if it is not a Button.
        Control button = find<Control>(name);
        // Walks every ancestor, so a button inside nested tabs has each enclosing TabPage selected
        // in its own TabControl.
        for (Control c = button; c != null; c = c.Parent)
            if (c is TabPage)
                ((TabControl)c.Parent).SelectedTab = (TabPage)c;
        ((Button)button).PerformClick();
        // 50 ms lets the click's handlers and queued window work run; slower results are awaited
        // by the test itself.
        Ui.Pump(50);
    }

    void menu(string name)
    {
        Ui.Menu(form, name).PerformClick();
        Ui.Pump(50);
    }

    /// <summary>
    /// Looked up again on each use rather than cached.
    /// </summary>
    TreeView tree { get { return find<TreeView>("DeviceTreeView"); } }

    void check(params int[] nodes)
    {
        // Indexes top-level nodes only; node 0 is SerA and node 1 is UdpB, in the order the first
        // test asserts.
        foreach (int node in nodes)
            tree.Nodes[node].Checked = true;
    }

    string cell(string grid, int row, int column)
    {
        // Convert.ToString turns a null cell value into an empty string, so an empty cell compares
        // as "".
        return Convert.ToString(find<DataGridView>(grid).Rows[row].Cells[column].Value);
    }

    string text(string name)
    {
        return find<Control>(name).Text;
    }

    static bool message(string part)
    {
        // Polls for up to 8 s while pumping events; the lock is needed because the harness timer
        // thread adds to Messages.
        return Ui.WaitFor(() => { lock (Ui.Messages) return Ui.Messages.Any(m => m.Contains(part)); }, 8000);
    }

    static int messages(string part)
    {
        // Counts immediately without waiting, so it only sees boxes already answered.
        lock (Ui.Messages) return Ui.Messages.Count(m => m.Contains(part));
    }

    static string[] report(string prefix)
    {
        // Single throws if no file or more than one file matches, so each report prefix may be
        // saved once per test; Fresh empties the Reports folder.
        return File.ReadAllLines(Directory.GetFiles(reports, prefix + " *.csv").Single());
    }

    [Fact]
    public void Start_FindsSerialAndWirelessMeters_SelectingOneShowsItsFactorAndBias()
    {
        start();
        Assert.Equal(new[] { "SerA", "UdpB" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
        Assert.Equal("UVA", text("MainFactorIDLabel"));
        // Node 1 is UdpB, so the sensitivity label now reflects the second meter's factor.
        tree.SelectedNode = tree.Nodes[1];
        Assert.Equal("1.2e-3", text("MainFactorSensitivityLabel"));
        Assert.False(find<CheckBox>("selected_device_5V_bias_CB").Checked);
    }

    [Fact]
    public void MainReadout_ShowsCurrentOrLightLevelToTheSigFigs_ZeroAndClearAmbient()
    {
        start();
        // The readout starts at four significant digits; three presses of the less-digits button
        // leave two, so "1.200e-6" style becomes "1.0e-3" style.
        Assert.True(Ui.WaitFor(() => text("MainDataDisplayTB") == "1.200e-6", 5000));
        click("MainLessSigFigButton");
        click("MainLessSigFigButton");
        click("MainLessSigFigButton");
        click("MainDataDisplayButton");
        Assert.Equal("Light Level", text("MainDataDisplayLabel"));
        Assert.True(Ui.WaitFor(() => text("MainDataDisplayTB") == "1.0e-3", 5000));
        // Zero makes the readout 0.0e0; the menu item below brings 1.0e-3 back.
        click("MainZeroButton");
        Assert.True(Ui.WaitFor(() => text("MainDataDisplayTB") == "0.0e0", 5000));
        menu("selectedDeviceToolStripMenuItem1");
        Assert.True(Ui.WaitFor(() => text("MainDataDisplayTB") == "1.0e-3", 5000));
        // With nothing checked, the Zero All button and the checked-devices menu item both raise
        // the same message, so the count reaches 2.
        click("MainZeroAllButton");
        Assert.True(message("Please check one or more devices in the tree view."));
        menu("checkedDevicesToolStripMenuItem1");
        Assert.Equal(2, messages("Please check one or more devices in the tree view."));
    }

    [Fact]
    public void FactorRangeAndBias_ForTheSelectedAndTheCheckedMeters()
    {
        start();
        find<NumericUpDown>("MainFactorSelectUD").Value = 2;
        Assert.Equal("Visible", text("MainFactorIDLabel"));
        Assert.Equal("3.5e-7", text("MainFactorSensitivityLabel"));
        // Factor 5 shows "N/A" for its ID.
        find<NumericUpDown>("MainFactorSelectUD").Value = 5;
        Assert.Equal("N/A", text("MainFactorIDLabel"));

        find<ComboBox>("SelectedDeviceRangeSelectionCB").SelectedIndex = 4;
        click("FlashCaptureButton");
        // Range index 4 appears in columns 6 and 7 of the first result row as "3uA Low".
        Assert.Equal("3uA Low", cell("FlashResultsDGV", 0, 6) + " " + cell("FlashResultsDGV", 0, 7));
        check(0, 1);
        find<ComboBox>("CheckedDevicesRangeSelectionCB").SelectedIndex = 3;
        // Setting the checked devices' range also moves the selected device's box, since the
        // selected node is among those checked.
        Assert.Equal(3, find<ComboBox>("SelectedDeviceRangeSelectionCB").SelectedIndex);
        click("FlashCaptureAllButton");
        Assert.Equal("1mA High", cell("FlashResultsDGV", 1, 6) + " " + cell("FlashResultsDGV", 1, 7));

        find<CheckBox>("checked_devices_5V_bias_CB").Checked = true;
        Assert.True(find<CheckBox>("selected_device_5V_bias_CB").Checked);
        tree.SelectedNode = tree.Nodes[1];
        Assert.True(find<CheckBox>("selected_device_5V_bias_CB").Checked);
        // the checked bias as the selected box already shows it; the box's next change still goes to the meter
        find<CheckBox>("selected_device_5V_bias_CB").Checked = false;
        find<CheckBox>("checked_devices_5V_bias_CB").Checked = false;
        find<CheckBox>("selected_device_5V_bias_CB").Checked = true;
        // Moving the selection away and back reloads the box from the meter's state, which now
        // holds the bias.
        tree.SelectedNode = tree.Nodes[0];
        tree.SelectedNode = tree.Nodes[1];
        Assert.True(find<CheckBox>("selected_device_5V_bias_CB").Checked);
    }

    [Fact]
    public void Bias_RevertsWithItsMessage_WhenTheMeterDoesNotTakeIt()
    {
        start();
        tree.SelectedNode = tree.Nodes[1];
        udp.Dispose();
        find<CheckBox>("selected_device_5V_bias_CB").Checked = true;
        Assert.True(message("Error setting bias."));
        Assert.False(find<CheckBox>("selected_device_5V_bias_CB").Checked);
    }

    [Fact]
    public void FriendlyName_SetAndClear_RebuildTheTree()
    {
        start();
        tree.ContextMenuStrip.Items["DeviceTreeTSMSetFriendlyName"].PerformClick();
        Assert.Equal("SerA", text("FriendlyNameTB"));
        find<TextBox>("FriendlyNameTB").Text = "Bench 1";
        click("FriendlyNameStoreButton");
        Assert.Equal("Bench 1", tree.Nodes[0].Text);
        tree.ContextMenuStrip.Items["DeviceTreeTSMClearFriendlyName"].PerformClick();
        // With the friendly name cleared, the node falls back to the serial number given by
        // --serial 11.
        Assert.Equal("11", tree.Nodes[0].Text);
        Assert.Equal("UdpB", tree.Nodes[1].Text);
    }

    [Fact]
    public void FlashCapture_SelectedAndChecked_WithWarningsAutoRangeAndTriggerErrors()
    {
        start();
        click("FlashCaptureButton");
        // Columns 0, 2, 5, 6 and 7 of the first row: device, value, then the column that reads 1
        // here and 12 after the auto-increase, then range and gain.
        Assert.Equal(new[] { "SerA", "1.000e-2", "1", "1mA", "Low" }, new[] { 0, 2, 5, 6, 7 }.Select(c => cell("FlashResultsDGV", 0, c)));
        Assert.Contains("below 5%.  Next capture will auto-increase", text("FlashCaptureErrorLabel"));
        click("FlashCaptureButton");
        // The second capture follows the warning's auto-increase: the value column goes from 1 to
        // 12 and gain from Low to Med.
        Assert.Equal("12 Med", cell("FlashResultsDGV", 0, 5) + " " + cell("FlashResultsDGV", 0, 7));

        check(0, 1);
        click("FlashCaptureAllButton");
        Assert.Equal(new[] { "SerA", "UdpB" }, new[] { 0, 1 }.Select(r => cell("FlashResultsDGV", r, 0)));
        Assert.Equal("1.000e-2", cell("FlashResultsDGV", 1, 2));

        find<NumericUpDown>("FlashIntegrationTimeUD").Value = 0;
        click("FlashCaptureButton");
        // An integration time of 0 is refused with a message and the box is raised to 1.
        Assert.True(message("Integration time less than 1 milliseconds."));
        Assert.Equal(1, find<NumericUpDown>("FlashIntegrationTimeUD").Value);

        find<NumericUpDown>("FlashTriggerTimeoutUD").Value = 1;
        find<RadioButton>("FlashTriggerInButton").Checked = true;
        click("FlashCaptureButton");
        // With the trigger-in input and a 1 s timeout, the first row reports Trigger Timeout.
        Assert.Equal("Trigger Timeout", cell("FlashResultsDGV", 0, 1));
        Assert.Equal("Trigger not sensed within Timeout period.", text("FlashCaptureErrorLabel"));
        find<RadioButton>("FlashTriggerLightLevelButton").Checked = true;
        find<TextBox>("FlashTriggerLightLevelTB").Text = "1000";
        click("FlashCaptureAllButton");
        // A light-level trigger of 1000 gives "Bad Trigger Value" on row 1 (UdpB); the following
        // Capture All still returns a normal "1mA Low" row.
        Assert.Equal("Bad Trigger Value", cell("FlashResultsDGV", 1, 1));
        click("FlashCaptureAllButton");
        Assert.Equal("1mA Low", cell("FlashResultsDGV", 1, 6) + " " + cell("FlashResultsDGV", 1, 7));
    }

    [Fact]
    public void RepeatedCapture_RefusesTheOtherRepeatAndProfiling_AndSavesEachCapture()
    {
        start();
        click("FlashCaptureSaveToFileButton");
        Assert.Equal("Stop Saving To File", text("FlashCaptureSaveToFileButton"));
        click("FlashCaptureRepeatedButton");
        click("FlashCaptureAllRepeatedButton");
        Assert.True(message("Please check one or more devices in the tree view."));
        check(1);
        click("FlashCaptureAllRepeatedButton");
        Assert.True(message("Stop repeated Selected Device capture before starting."));
        click("CapturePlusProfileSelectedButton");
        Assert.True(message("Stop repeated Selected or Checked Devices capture before flash profiling."));
        // Four seconds of repeated capture with saving on gives the report at least two data lines
        // below the header.
        Ui.Pump(4000);
        click("FlashCaptureRepeatedButton");
        Assert.Equal("Start\r\nRepeated\r\nCapture", text("FlashCaptureRepeatedButton"));
        click("FlashCaptureSaveToFileButton");
        string[] lines = report("Flash Capture");
        Assert.True(lines.Length >= 3);
        Assert.Equal("Date-Time,Device,Exposure,Peak Light Level,Average Light Level,Peak Current (A),% of Range,Range,Sensitivity", lines[0]);
        Assert.Contains(",SerA,", lines[1]);
    }

    [Fact]
    public void AutoSetRange_WalksTheRangesToOneThatFits()
    {
        udp.Dispose();
        // Same address and reply port as before, with no light and a weak 1e-7 flash, so auto-set
        // has to choose differently for UdpB.
        udp = MeterStandIn.Udp("127.0.6." + tests_run, 2600 + tests_run, "--name UdpB --light 0 --flash 1e-7");
        start();
        click("FlashSetupAutoSetButton");
        Assert.True(message("Range and sensitivity successfully set."));
        // For the meter selected at start, auto-set ends on range index 2.
        Assert.Equal(2, find<ComboBox>("SelectedDeviceRangeSelectionCB").SelectedIndex);
        // a trigger level too high for the sensitive ranges moves on; a weak flash keeps the most sensitive range
        find<RadioButton>("FlashTriggerLightLevelButton").Checked = true;
        find<TextBox>("FlashTriggerLightLevelTB").Text = "1e-3";
        click("FlashSetupAutoSetButton");
        Assert.Equal(2, messages("Range and sensitivity successfully set."));
        Assert.Equal(2, find<ComboBox>("SelectedDeviceRangeSelectionCB").SelectedIndex);
        find<RadioButton>("FlashTriggerManualButton").Checked = true;
        tree.SelectedNode = tree.Nodes[1];
        click("FlashSetupAutoSetButton");
        Assert.Equal(3, messages("Range and sensitivity successfully set."));
        Assert.Equal(9, find<ComboBox>("SelectedDeviceRangeSelectionCB").SelectedIndex);
    }

    [Fact]
    public void CapturePlusProfile_SelectedAndChecked_FillsTableAndChart_AndSaves()
    {
        start();
        click("CapturePlusProfileSelectedButton");
        Assert.Equal("Data found on device.  Erase with Erase from File menu.", text("FlashProfileErrorLabel"));
        menu("selectedDeviceToolStripMenuItem");
        Assert.True(message("Data erased"));
        click("CapturePlusProfileSelectedButton");
        DataGridView grid = find<DataGridView>("FlashProfileDGV");
        Assert.Equal(40, grid.RowCount);
        Assert.Equal("SerA", grid.Columns[1].HeaderText);
        Assert.Equal("W/cm2", find<Chart>("FlashProfileChart").ChartAreas["ChartArea1"].AxisY.Title);
        click("FlashProfileSaveToFileButton");
        Assert.True(message("The file has been saved."));
        // 41 lines: one header line plus one line for each of the 40 grid rows.
        Assert.Equal(41, report("Flash Profile").Length);
        click("CapturePlusProfileSelectedButton");
        // The profile just taken leaves data on the meter, so a third capture is refused with the
        // same text.
        Assert.Equal("Data found on device.  Erase with Erase from File menu.", text("FlashProfileErrorLabel"));

        check(0, 1);
        menu("checkedDevicesToolStripMenuItem");
        click("CapturePlusProfileCheckedButton");
        // Three columns: one for time plus one per checked meter.
        Assert.Equal(3, grid.ColumnCount);
        Assert.Equal(new[] { "SerA", "UdpB" }, find<Chart>("FlashProfileChart").Series.Select(s => s.LegendText));
    }

    [Fact]
    public void RepeatingProfile_SelectedAndChecked_ShowPulsesAndSave()
    {
        start();
        find<NumericUpDown>("getpeak_capture_time_ms_ud").Value = 200;
        find<NumericUpDown>("getpeak_capture_count_ud").Value = 2;
        click("getpeak_selected_button");
        // A 200 ms capture asked for 2 peaks reports two pulses, a frequency and a positive
        // integral.
        Assert.Equal("2", text("getpeaks_num_peaks_tb"));
        Assert.NotEqual("N/A", text("getpeaks_frequency_tb"));
        Assert.True(double.Parse(text("getpeak_integral_tb")) > 0);
        Assert.False(find<Label>("getpeak_error_label").Visible);
        click("getpeak_checked_button");
        Assert.True(message("Please check one or more devices in the tree view."));
        check(0, 1);
        click("getpeak_checked_button");
        Assert.Equal(3, find<DataGridView>("getpeak_dgv").ColumnCount);
        Assert.Equal(2, find<Chart>("getpeak_chart_1").Series.Count);
        // each curve holds its own meter's points, one a row (the last row is a spare)
        int rows = find<DataGridView>("getpeak_dgv").RowCount;
        Assert.All(find<Chart>("getpeak_chart_1").Series, s => Assert.Equal(rows - 1, s.Points.Count));
        click("RepeatingProfileSaveToFileButton");
        Assert.True(message("The file has been saved."));
        Assert.Equal("Time (s),SerA,UdpB", report("Repeating Profile")[0]);
        // The header plus rows − 1 data lines gives exactly rows lines, since the grid's spare
        // last row is not written.
        Assert.Equal(rows, report("Repeating Profile").Length);
    }

    [Fact]
    public void FileMenu_ConfigurationEraseAboutHelpExit()
    {
        // Written before start, so the form reads these control-name settings at startup; range
        // index 3 then captures as "1mA High".
        File.WriteAllLines(configuration, new[] { "FlashIntegrationTimeUD=250", "SelectedDeviceRangeSelectionCB=3" });
        start();
        Assert.Equal(250, find<NumericUpDown>("FlashIntegrationTimeUD").Value);
        click("FlashCaptureButton");
        Assert.Equal("1mA High", cell("FlashResultsDGV", 0, 6) + " " + cell("FlashResultsDGV", 0, 7));
        find<NumericUpDown>("FlashTriggerTimeoutUD").Value = 7;
        menu("saveFlashSetupAndRangeSelectionToolStripMenuItem");
        Assert.Contains("FlashTriggerTimeoutUD=7", File.ReadAllLines(configuration));
        // Restore defaults resets the integration time to 100 and the range to index 0, and
        // deletes the configuration file.
        menu("restoreDefaultsToolStripMenuItem");
        Assert.Equal(100, find<NumericUpDown>("FlashIntegrationTimeUD").Value);
        Assert.Equal(0, find<ComboBox>("SelectedDeviceRangeSelectionCB").SelectedIndex);
        Assert.False(File.Exists(configuration));

        menu("checkedDevicesToolStripMenuItem");
        Assert.True(message("Please check one or more devices in the tree view."));
        menu("allDevicesToolStripMenuItem1");
        menu("aboutToolStripMenuItem");
        // About lists serial meters by COM port with serial number and model, and wireless meters
        // by IP.
        Assert.True(message("COM" + (100 + tests_run) + ", Serial Number=11, Model Name=RTGOM-64"));
        Assert.True(message("IP 127.0.6." + tests_run + ":"));
        menu("FlashHelpToolStripMenuItem");
        Form help = Application.OpenForms.OfType<Help_Form_1>().Single();
        Assert.True(Ui.WaitFor(() => help.Controls.Find("main_tb", true)[0].Text.StartsWith("A note on Flash App usage:"), 3000));
        help.Close();
        menu("exitToolStripMenuItem");
        Assert.True(form.IsDisposed || !form.Visible);
    }

    [Fact]
    public void Interface_AnswersAndStatusCodes()
    {
        rtgom_interface rtg = new rtgom_interface("TALDERIX");
        Assert.Equal(new[] { "SerA", "UdpB" }, rtg.get_device_list(false));
        Assert.Equal(1, rtg.captureflash_all(null, 3, 0, 0, 1, 0, 0, 100, 0, 0));
        Assert.Equal(-994, rtg.captureflash_all(new[] { "nobody" }, 3, 0, 0, 1, 0, 0, 100, 0, 0));
        Assert.Equal(-994, rtg.usefeedbackres("nobody", 1, false, false, false));
        Assert.Equal(-502, rtg.usecalfactor("SerA", 7, false));
        string id = null, sensitivity = null, units = null;
        Assert.Equal(1, rtg.getcalfactor("SerA", ref id, ref sensitivity, ref units));
        Assert.Equal("UVA W/cm2 1.2e-3", id + " " + units + " " + sensitivity);

        Assert.Equal(0, rtg.captureflash_all(new[] { "SerA", "UdpB" }, 3, 0, 0, 1, 2, 0, 50, 0, 0));
        double peak = 0, exposure = 0, average = 0, amps = 0, percent = 0;
        Assert.Equal(0, rtg.getflash("SerA", ref peak, ref exposure, ref average, ref amps, ref percent));
        // Precision 1 compares after rounding both values to one decimal place.
        Assert.Equal(12, percent, 1);
        Assert.Equal(1, rtg.get_flash_feedback_resistor_number("SerA"));

        udp.Dispose();
        Assert.Equal(-997, rtg.getcurrent("UdpB"));
        Assert.Equal(-997, rtg.getflash("UdpB", ref peak, ref exposure, ref average, ref amps, ref percent));
    }

    [Fact]
    public void Reports_WriteTheGridAndScientificNotation()
    {
        ReportHelpers helpers = new ReportHelpers();
        Assert.Equal("1.25e-3", helpers.get_scientific_notation(0.00125, 2));
        // A negative input gives "0.0e0"; asking for 4 digits for the value 1 returns null.
        Assert.Equal("0.0e0", helpers.get_scientific_notation(-4, 1));
        Assert.Null(helpers.get_scientific_notation(1, 4));

        DataGridView grid = new DataGridView { AllowUserToAddRows = false, ColumnCount = 2, RowCount = 3 };
        grid.Columns[0].HeaderText = "t";
        grid.Columns[1].HeaderText = "v";
        for (int row = 0; row < 3; row++)
            grid.Rows[row].SetValues(row, row * 10);
        Assert.Equal(0, helpers.write_datagridview_to_file("TALDERIX", "grid.csv", grid, false));
        // The file holds the header and the first two rows only, while the grid holds three.
        Assert.Equal(new[] { "t,v", "0,0", "1,10" }, File.ReadAllLines(Path.Combine(reports, "grid.csv")));
        grid.Rows[2].Cells[1].Value = null;
        // With a null cell and the last argument true, the call returns 1 instead of 0.
        Assert.Equal(1, helpers.write_datagridview_to_file("TALDERIX", "grid.csv", grid, true));
    }
}
