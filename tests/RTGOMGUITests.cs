/*
 * Drives the Form1 window end to end through its buttons, menus and fields, and checks the chart,
 * files and messages that result. xUnit builds a new instance for each test, so the constructor
 * and Dispose bracket every test: the constructor moves the working directory into a temp folder
 * and Dispose restores it. Each test calls start, which must create the meters before Form1 is
 * constructed and then waits for the first readings. The helpers click, menu, shows and message
 * are then used to act on the form and poll it, and Dispose closes the form and disposes whichever
 * meters were created.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using RTGOMGUI;
using Xunit;

/// <summary>
/// RTGOMGUI's Form1 as Program starts it, over two serial meter stand-ins linked as COM40 (light 1e-3,
/// current 1.2e-6 A) and COM41 (light 2e-3, 2.4e-6 A) in a working folder of its own (the scan takes every
/// COMn there), or none (demo mode); then the rules underneath. Files go under HOME/IxtaVio\\ (personality
/// 0), HOME being the run's temp folder.
/// </summary>
public class RTGOMGUITests : IDisposable
{
    /// <summary>
    /// The string is verbatim, so both backslashes stay in the folder name.
    /// </summary>
    static readonly string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"IxtaVio\\");
    static readonly string inventory = Path.Combine(root, "Inventory");
    static readonly string folder = Path.Combine(Path.GetTempPath(), "RTGOMGUITests");
    /// <summary>
    /// Captured before the constructor changes the directory, so Dispose can put it back.
    /// </summary>
    readonly string workingFolder = Environment.CurrentDirectory;
    MeterStandIn first, second, third;
    Form1 form;

    public RTGOMGUITests()
    {
        Ui.Fresh(root);
        Directory.CreateDirectory(folder);
        // The meters are created in this folder, and the form looks for them in the working
        // directory, so it must be current before start runs.
        Environment.CurrentDirectory = folder;
    }

    public void Dispose()
    {
        // Exit_ClosesTheWindow already disposes the form, so closing it again is skipped.
        if (form != null && !form.IsDisposed)
        {
            form.Close();
            form.Dispose();
        }
        // These stay null when start(false) is used, and third is set in only one test, hence the
        // null-conditional calls.
        first?.Dispose();
        second?.Dispose();
        third?.Dispose();
        Environment.CurrentDirectory = workingFolder;
    }

    // starts the meters (command, if any, to the first), then the window as Program does, and waits for its first readings
    void start(bool meters = true, string command = null)
    {
        if (meters)
        {
            first = MeterStandIn.Serial("COM40", folder, "--light 1e-3");
            second = MeterStandIn.Serial("COM41", folder, "--light 2e-3");
            // The command reaches COM40 before the form exists, so the form reads that state
            // during its first scan.
            if (command != null)
                first.Send(command);
        }
        form = new Form1();
        form.Show();
        // The first readings count as arrived only when there is a point and its bar label has
        // been filled in; the limit is 30 seconds to cover the startup scan.
        Assert.True(Ui.WaitFor(() => points.Count > 0 && points[0].AxisLabel != "", 30000));
    }

    T find<T>(string name) where T : Control
    {
        return Ui.Find<T>(form, name);
    }

    void click(string name)
    {
        Control control = find<Control>(name);
        // Buttons click through PerformClick. Radio buttons, check boxes and other controls have
        // no public click, so the protected OnClick is invoked by reflection, and the same
        // handlers run.
        if (control is Button)
            ((Button)control).PerformClick();
        else
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        Ui.Pump(50);
    }

    void menu(string name)
    {
        Ui.Menu(form, name).PerformClick();
        Ui.Pump(50);
    }

    Chart chart { get { return find<Chart>("chart1"); } }
    DataPointCollection points { get { return chart.Series["Series1"].Points; } }

    // true once the chart shows these values (relative tolerance 1e-3), one bar per meter
    bool shows(params double[] values)
    {
        // Passes only when the bar count matches and every bar is within v × 1e-3 of its value;
        // for v = 1.2e-6 that allows ±1.2e-9.
        return Ui.WaitFor(() => points.Count == values.Length && values.Select((v, i) => Math.Abs(points[i].YValues[0] - v) <= Math.Abs(v) * 1e-3).All(ok => ok), 8000);
    }

    static bool message(string part)
    {
        // The message list is read under a lock on itself, so it can be searched while entries are
        // still being added.
        return Ui.WaitFor(() => { lock (Ui.Messages) return Ui.Messages.Any(m => m.Contains(part)); }, 8000);
    }

    [Fact]
    public void Start_OrdersMetersByBarOrder_NamesThemFromTheFile_AndChartsTheirCurrent()
    {
        File.WriteAllText(Path.Combine(inventory, "barorder.txt"), "42\n39\n");
        File.WriteAllText(Path.Combine(inventory, "friendlyname.txt"), "East\nWest\n");
        third = MeterStandIn.Serial("COM42", folder, "--light 3e-3");
        start();
        // 42 is listed first and 39 matches no port, so it is dropped; COM40 and COM41 then follow
        // in port order. COM42's 3e-3 light gives 3.6e-6 A.
        Assert.True(shows(3.6e-6, 1.2e-6, 2.4e-6));   // COM42, then the ports barorder.txt leaves out in port order
        // Friendly names are assigned by position, and the third bar, which has no name, shows its
        // position number.
        Assert.Equal(new[] { "East", "West", "3" }, points.Select(p => p.AxisLabel));
        Assert.Equal("Current (Amps)", chart.ChartAreas["ChartArea1"].AxisY.Title);
        Assert.Equal("UVA", find<Label>("factorDescLabel").Text);
    }

    [Fact]
    public void NoMeter_DemoModeChartsOpticalDensityOnly()
    {
        start(false);
        Assert.True(message("Will Enter Demo Mode"));
        Assert.Equal(12, points.Count);
        click("CurrentButton");
        Assert.True(message("Only Optical Density display"));
        Assert.Equal("Optical Density", chart.Titles["Title1"].Text);
        Assert.True(find<RadioButton>("ODButton").Checked);
    }

    [Fact]
    public void Quantities_LightLevelIntegratedVoltageAndTheMeterCodes()
    {
        start();
        click("IrradianceButton");
        Assert.True(shows(1e-3, 2e-3));
        Assert.Equal("Calibrated Reading (W/cm2)", chart.ChartAreas["ChartArea1"].AxisY.Title);
        click("IrrIntegrateCheckbox");
        Assert.Equal("Integrated Light Level", chart.Titles["Title1"].Text);
        // Integration accumulates, so the first bar must rise above its instantaneous 1e-3, and
        // the second bar must stay near twice the first (at least 90% of that).
        Assert.True(Ui.WaitFor(() => points.Count == 2 && points[0].YValues[0] > 1e-3 && points[1].YValues[0] > 2 * points[0].YValues[0] * 0.9, 8000));
        click("VoltageButton");
        Assert.True(shows(0.4, 0.8));
        // Changing to voltage clears the integrate box.
        Assert.False(find<CheckBox>("IrrIntegrateCheckbox").Checked);
        click("PercTButton");
        Assert.True(shows(-500, -500));
        click("HundPercButton");
        Assert.True(shows(-500, -500));
        Assert.Equal("100% Voltage", chart.Titles["Title1"].Text);
    }

    [Fact]
    public void MetalThickness_AsksForTheMetal_ThenFollowsOpticalDensity()
    {
        start(command: "set100perc");  // COM40's 100% level: 1.2e-6 A
        click("TempButton");
        Assert.True(message("Please select Metal Type"));
        // With no metal chosen the click is refused and the chart stays on Current.
        Assert.Equal("Current", chart.Titles["Title1"].Text);
        find<ComboBox>("MetalTypeCB").SelectedIndex = 2;
        Ui.Pump(1500);
        click("TempButton");
        Assert.Equal("Metal Thickness (Angstroms)", chart.ChartAreas["ChartArea1"].AxisY.Title);
        // The OD follows from log10(1.2e-6 / 8e-7) = log10(1.5) = 0.1761.
        find<NumericUpDown>("calFactorUpDown").Value = 3;  // 8e-7 A: OD 0.1761
        Assert.True(shows(75.20, -500));  // in Gold; COM41 has no 100% level: the meter's code goes through
    }

    [Fact]
    public void FullScaleAndManualYAxis_WithTheRuleMessage()
    {
        start();
        Assert.True(shows(1.2e-6, 2.4e-6));
        click("fullscalebutton");
        // Full scale fixes the axis at 0 up to the largest reading, 2.4e-6, and selects the manual
        // axis.
        Assert.Equal(0, chart.ChartAreas["ChartArea1"].AxisY.Minimum);
        Assert.Equal(2.4e-6, chart.ChartAreas["ChartArea1"].AxisY.Maximum, 9);
        Assert.True(find<RadioButton>("ManualYAxisButton").Checked);
        click("ManualYAxisButton");
        // Clicking manual again with empty boxes leaves the maximum at NaN, which means automatic
        // scaling.
        Assert.True(double.IsNaN(chart.ChartAreas["ChartArea1"].AxisY.Maximum));
        find<TextBox>("YAxisMinTextBox").Text = "5";
        find<TextBox>("YAxisMaxTextBox").Text = "5";
        click("ManualYAxisButton");
        // A minimum equal to the maximum is rejected with a message, and the manual button is
        // unchecked.
        Assert.True(message("Illegal Y-Axis Scaling Values"));
        Assert.False(find<RadioButton>("ManualYAxisButton").Checked);
        find<TextBox>("YAxisMaxTextBox").Text = "9";
        click("ManualYAxisButton");
        Assert.Equal(9, chart.ChartAreas["ChartArea1"].AxisY.Maximum);
    }

    [Fact]
    public void LevelFeedback_ColorsEachReadingByTriggerType()
    {
        start();
        Assert.True(shows(1.2e-6, 2.4e-6));
        find<TextBox>("TargetTextBox").Text = "1.5e-6";
        find<TextBox>("WarningTextBox").Text = "5e-7";
        find<TextBox>("ErrorTextBox").Text = "1e-6";
        click("EnableLevelFeedbackButton");
        Assert.Equal(System.Drawing.Color.ForestGreen, find<TextBox>("TargetTextBox").BackColor);
        // With the default trigger, 1.2e-6 is expected in green and 2.4e-6 in gold.
        Assert.True(Ui.WaitFor(() => points[0].Color == System.Drawing.Color.ForestGreen && points[1].Color == System.Drawing.Color.Gold, 5000));
        find<ComboBox>("TriggerTypeCB").SelectedItem = "High";
        find<TextBox>("WarningTextBox").Text = "1e-6";
        find<TextBox>("ErrorTextBox").Text = "2e-6";
        // High trigger: 1.2e-6 lies above the 1e-6 warning but below the 2e-6 error, so it shows
        // gold; 2.4e-6 exceeds the error, so it shows red.
        Assert.True(Ui.WaitFor(() => points[0].Color == System.Drawing.Color.Gold && points[1].Color == System.Drawing.Color.Red, 5000));
        find<ComboBox>("TriggerTypeCB").SelectedItem = "Low";
        find<TextBox>("WarningTextBox").Text = "2e-6";
        find<TextBox>("ErrorTextBox").Text = "1.5e-6";
        // Low trigger: 1.2e-6 lies below the 1.5e-6 error, so it shows red; 2.4e-6 lies above the
        // 2e-6 warning, so it shows green.
        Assert.True(Ui.WaitFor(() => points[0].Color == System.Drawing.Color.Red && points[1].Color == System.Drawing.Color.ForestGreen, 5000));
        click("EnableLevelFeedbackButton");
        // Turning feedback off returns each bar to the empty color.
        Assert.True(Ui.WaitFor(() => points[0].Color.IsEmpty && points[1].Color.IsEmpty, 5000));
    }

    [Fact]
    public void Record_WritesTheReadingsAtTheInterval_UnderThePrefixOrAnAutomaticName()
    {
        string reports = Path.Combine(root, "Reports");
        start();
        find<TextBox>("fileNamePrefixBox").Text = "line";
        // An interval of 0 lets many rows build up during the 1.5 s pause.
        find<NumericUpDown>("RecordIntervalUpDown").Value = 0;
        click("RecordButton");
        Assert.Equal("Stop", find<Button>("RecordButton").Text);
        // The file must already exist at the moment recording starts, and exactly one file can
        // carry the prefix.
        string file = Directory.GetFiles(reports, "line *.csv").Single();
        Ui.Pump(1500);
        click("RecordButton");
        string[] lines = File.ReadAllLines(file);
        Assert.Equal(new[] { "Current,Current (Amps)", "Time,1,2" }, lines.Take(2));
        // More than three lines means at least two data rows after the two header lines.
        Assert.True(lines.Length > 3);
        // Readings are written in E notation, one column per meter, after the time.
        Assert.EndsWith(",1.2E-06,2.4E-06", lines[2]);
        find<CheckBox>("AutoFilenameCheckBox").Checked = true;
        click("RecordButton");
        click("RecordButton");
        // With the automatic name checked, the prefix is ignored and the file is named RTGOM.
        Assert.Single(Directory.GetFiles(reports, "RTGOM *.csv"));
    }

    [Fact]
    public void FriendlyNames_OrderSaveAndRescan()
    {
        start();
        menu("deviceFriendlyNamesToolStripMenuItem");
        Assert.True(find<Panel>("FriendlyNamePanel").Visible);
        find<DataGridView>("FriendlyNameDGView").Rows[1].Cells[1].Value = "";
        find<DataGridView>("FriendlyNameDGView").Rows[0].Cells[1].Value = "Dim";
        click("DataViewCloseButton");
        // A blank name is saved as the row's position number.
        Assert.Equal(new[] { "Dim", "2" }, File.ReadAllLines(Path.Combine(inventory, "friendlyname.txt")));
        File.WriteAllText(Path.Combine(inventory, "barorder.txt"), "41\n40\n");
        int rows = find<DataGridView>("FriendlyNameDGView").Rows.Count;
        menu("reScanRTGOMsToolStripMenuItem");
        // A rescan finds the same two meters, so the row count is unchanged, and it deletes
        // barorder.txt.
        Assert.Equal(rows, find<DataGridView>("FriendlyNameDGView").Rows.Count);
        Assert.False(File.Exists(Path.Combine(inventory, "barorder.txt")));
        menu("saveRTGOMConfigurationToolStripMenuItem");
        // Saving writes the current order, which after the rescan is port order.
        Assert.Equal(new[] { "40", "41" }, File.ReadAllLines(Path.Combine(inventory, "barorder.txt")));
        Assert.True(message("Configuration Saved."));
    }

    // the darkest meter left takes each place as the user shades them: COM40 reads less than COM41
    [Fact]
    public void OrderRTGOMs_PutsTheShadedMeterFirst()
    {
        File.WriteAllText(Path.Combine(inventory, "barorder.txt"), "41\n40\n");
        start();
        Assert.True(shows(2.4e-6, 1.2e-6));
        menu("orderRTGOMsToolStripMenuItem2");
        Assert.True(message("Cover the RTGOM for position 1"));
        // COM40 reads less, so it is picked for position 1, and the order given in the file is
        // reversed.
        Assert.True(message("RTGOMs ordered."));
        Assert.True(shows(1.2e-6, 2.4e-6));
    }

    [Fact]
    public void NoiseReductionAndCalFactor_ReachTheMeters_PropertiesShowThem_SaveDeviceConfiguration()
    {
        start();
        menu("highToolStripMenuItem");
        menu("lowToolStripMenuItem");
        // Only the last choice stays checked, so the four noise items behave as one choice.
        Assert.Equal(new[] { false, true, false, false }, new[] { "auto", "low", "med", "high" }.Select(n => Ui.Menu(form, n + "ToolStripMenuItem").Checked));
        find<NumericUpDown>("calFactorUpDown").Value = 2;
        Assert.Equal("Visible", find<Label>("factorDescLabel").Text);
        Assert.Equal("3.5e-7", find<Label>("factorSensitivityLabel").Text);
        Assert.Equal("lux", find<ComboBox>("CalUnitsComboBox").Text);
        find<NumericUpDown>("calFactorUpDown").Value = 7;
        // 7 is not accepted, and the box keeps 2.
        Assert.Equal(2, find<NumericUpDown>("calFactorUpDown").Value);
        find<NumericUpDown>("deviceUpDown").Value = 2;
        // Each device keeps its own cal factor: device 2 still shows factor 1.
        Assert.Equal(1, find<NumericUpDown>("calFactorUpDown").Value);
        Assert.Equal("UVA", find<Label>("factorDescLabel").Text);
        // COM40's bar matches its 1e-3 light times factor 2's 3.5e-7 sensitivity, 3.5e-10, while
        // COM41 is unchanged.
        Assert.True(shows(3.5e-10, 2.4e-6));
        menu("propertiesToolStripMenuItem");
        Assert.True(message("Cal Factor 2: Visible:lux 3.5e-7   Sample Time (ms): 250"));
        menu("saveDeviceConfigurationToolStripMenuItem");
        Assert.True(message("Device Configuration Saved."));
    }

    [Fact]
    public void Exit_ClosesTheWindow()
    {
        start();
        menu("exitToolStripMenuItem");
        Assert.True(form.IsDisposed);
    }
}
