/*
 * Drives the Meter program's Form1 end to end. Each test sets the process command line, creates
 * and shows the form, presses its buttons and menu items through the Ui helpers, and then reads
 * control text. The start helper returns only once a real reading has replaced the initial
 * 0.000e0, or once the form has closed itself, so later assertions run against a live readout.
 * Settings sent to the meter are checked with ask only after close. ask opens its own connection
 * on the same reply port the form was using.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Meter (002) as Program starts it, with its command line set first, over meter stand-ins at
/// 127.0.2.N (reply port 2200 + N); then the rules underneath. Files go under HOME/TALDERIX, HOME being
/// the run's temp folder.
/// </summary>
public unsafe class MeterTests : IDisposable
{
    /// <summary>
    /// Every path below hangs off this root. It is the same layout the program reads at start, so
    /// tests can write its config and device list straight into it.
    /// </summary>
    static readonly string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TALDERIX");
    static readonly string inventory = Path.Combine(root, "Inventory");
    static readonly string reports = Path.Combine(root, "Reports");
    /// <summary>
    /// Read by the program when it starts. The settings test writes it before starting, and
    /// restoring defaults deletes it.
    /// </summary>
    static readonly string config = Path.Combine(inventory, "Meter Config.txt");
    /// <summary>
    /// Holds the form a test last started. The file-menu test starts twice, and its first form is
    /// already disposed by Exit, so Dispose only has to handle this one.
    /// </summary>
    Form form;

    // Meter reads its command line from Environment.GetCommandLineArgs, which is the runner's here.
    [DllImport("__Internal")]
    static extern int mono_runtime_set_main_args(int argc, string[] argv);

    public MeterTests()
    {
        // xUnit builds a new instance for every test, so this runs before each one.
        Ui.Fresh(root);
    }

    public void Dispose()
    {
        // Stays null if a test fails before start assigns it.
        if (form != null)
            form.Dispose();
    }

    static MeterStandIn meter(int n, string options = "")
    {
        return MeterStandIn.Udp("127.0.2." + n, 2200 + n, options);
    }

    // "mono Meter.exe ARGS": Form1 created and shown as Program does, until the first reading shows.
    Form start(params string[] args)
    {
        mono_runtime_set_main_args(args.Length + 1, new[] { "Meter.exe" }.Concat(args).ToArray());
        form = new Meter.Form1();
        form.Show();
        // The wait ends early if the form disposes itself, which is what happens when no device is
        // found. WaitFor's result is ignored here, so the test that expects a close checks
        // IsDisposed itself.
        Ui.WaitFor(() => form.IsDisposed || !Ui.Find<Panel>(form, "DefaultMessagePanel").Visible && text("ReadoutTextBox") != "0.000e0", 20000);
        return form;
    }

    Form start_udp(int n)
    {
        return start("127.0.2." + n, (2200 + n).ToString());
    }

    string text(string name)
    {
        return Ui.Find<Control>(form, name).Text;
    }

    void click(string name)
    {
        Ui.Find<Button>(form, name).PerformClick();
    }

    void menu(string name)
    {
        Ui.Menu(form, name).PerformClick();
    }

    // The readout comes to show readout within ms.
    void see(string readout, int ms = 5000)
    {
        // On a timeout the assertion that follows reports the readout actually shown. With ms = 0
        // it amounts to a single check.
        Ui.WaitFor(() => text("ReadoutTextBox") == readout, ms);
        Assert.Equal(readout, text("ReadoutTextBox"));
    }

    // The readout's next value is readout: the reading made for the item before is not shown.
    void next(string readout)
    {
        string before = text("ReadoutTextBox");
        Ui.WaitFor(() => text("ReadoutTextBox") != before, 5000);
        // Uses ms = 0, so the first changed value must already equal readout; a correct value that
        // arrives later does not count.
        see(readout, 0);
    }

    double reading()
    {
        double value;
        // Text such as "N/A" or "Saturated" gives NaN, so comparisons like reading() > 1e-3 come
        // out false instead of throwing.
        return double.TryParse(text("ReadoutTextBox"), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
    }

    // What the stand-in answers now (asked once the program has closed, at the same reply port).
    static string ask(int n, string command)
    {
        void* meter = RTGOM_DAQ.Module1.open_udp_device("127.0.2." + n, 2200 + n);
        string answer = RTGOM_DAQ.Module1.send_command(meter, command);
        RTGOM_DAQ.Module1.close_port(meter);
        // Trim drops surrounding whitespace, such as the trailing carriage return the meter's
        // answers carry, so answers compare as bare strings.
        return answer.Trim();
    }

    void close()
    {
        form.Close();
        // Gives the form's closing handlers time to finish before a test talks to the meter again.
        Ui.Pump(700);
    }

    [Fact]
    public void Start_with_an_address_reads_that_meter()
    {
        using (meter(1, "--light 2e-3 --model RTGOM-64"))
        {
            start_udp(1);
            // The light option sets the level, and 2e-3 x 1.2e-3 gives 2.4e-6.
            see("2.400e-6");               // current = 2e-3 x factor 1's 1.2e-3
            Assert.Equal("Current", text("DisplayLabel"));
            // The label shows the part of the model option after the dash.
            Assert.Equal("64", text("ModelPostLabel"));
            Assert.Equal("UVA", text("FactorDescriptionLabel"));
            Assert.True(Ui.Find<Button>(form, "FiveVoltBiasButton").Visible);
            close();
        }
    }

    [Fact]
    public void Start_without_address_scans_COM_ports_then_the_wireless_list_else_closes()
    {
        // COM ports are files in the working folder: here a folder of this test's own
        string cwd = Environment.CurrentDirectory;
        // The COM27 file is created in this folder. The finally block restores the previous
        // working folder even when an assertion fails.
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(root, "ports")).FullName;
        try
        {
            using (MeterStandIn.Serial("COM27", Environment.CurrentDirectory, "--light 3e-3"))
            {
                start();
                // Current = 3e-3 x 1.2e-3 = 3.6e-6.
                see("3.600e-6");
                close();
            }
            File.WriteAllLines(Path.Combine(inventory, "wireless device list.csv"), new[] { "127.0.2.9,2209", "127.0.2.2,2202" });
            using (meter(2, "--light 5e-3"))
            {
                start();
                see("6.000e-6");                            // the second line answered
                close();
            }
            File.Delete(Path.Combine(inventory, "wireless device list.csv"));
            // With neither a list nor a COM file, the form closes itself and its last message is
            // checked.
            start();
            Assert.True(Ui.WaitFor(() => form.IsDisposed, 10000));
            Assert.StartsWith("No Devices Detected.", Ui.Messages.Last());
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
        }
    }

    [Fact]
    public void Data_Display_rotates_and_sig_figs_apply_to_current_and_light_level_only()
    {
        using (meter(3))
        {
            start_udp(3);
            click("DataDisplayButton");
            // Meter 3 has default options, so light level is 1e-3 and current is 1e-3 x 1.2e-3 =
            // 1.2e-6.
            Assert.Equal("W/cm2", text("DisplayLabel"));    // light level in factor 1's units
            next("1.000e-3");
            click("DataDisplayButton");
            Assert.Equal("% Transmission", text("DisplayLabel"));
            see("N/A");                     // no 100% level yet
            click("MoreSigFigButton");
            // The sig-fig buttons refuse to act on % Transmission and say why.
            Assert.Equal("Only used for Current and Irradiance measurements.", Ui.Messages.Last());
            click("DataDisplayButton");
            Assert.Equal("Current", text("DisplayLabel"));
            // The default is three digits (1.200e-6). Three presses reach zero, and the fourth
            // shows that the count stops there. One press back then gives 1.2e-6.
            for (int i = 0; i < 4; i++)
                click("LessSigFigButton");
            see("1e-6");
            click("MoreSigFigButton");
            see("1.2e-6");
            close();
        }
    }

    [Fact]
    public void Zero_and_Set_100_reach_the_meter_and_Hold_freezes_the_readout()
    {
        using (meter(4))
        {
            start_udp(4);
            // Set 100 makes the present light level 100%, which the two display presses after it
            // show as 100.00.
            click("Set100Button");
            click("DataDisplayButton");
            click("DataDisplayButton");
            see("100.00");
            click("DataDisplayButton");
            see("1.200e-6");
            click("HoldButton");
            click("ZeroButton");
            // Zero is pressed while Hold is on. For 1.5 s the readout keeps the held value, and
            // releasing Hold shows the zeroed 0.000e0.
            Ui.Pump(1500);
            Assert.Equal("1.200e-6", text("ReadoutTextBox"));
            click("HoldButton");
            see("0.000e0");
            close();
            // The meter stored the current at the time of zeroing as its ambient level, in its own
            // number format.
            Assert.Equal("1.2E-06", ask(4, "getambientlevel"));
        }
    }

    [Fact]
    public void Int_runs_the_checked_function_and_DC_ends_it()
    {
        using (meter(5, "--flash 4e-2"))
        {
            start_udp(5);
            click("IntButton");                                    // Integrate (1/sec), checked at start
            Assert.Equal("Integrated (1/sec)", text("DisplayLabel"));
            Assert.True(Ui.WaitFor(() => reading() > 1e-3, 6000)); // 1e-3 a second
            // Switches Int to peak over the sample time, which for steady light of 1e-3 reads that
            // same level.
            menu("peakSampleTimeToolStripMenuItem");
            click("IntButton");
            see("1.000e-3");
            menu("fastIntegrateToolStripMenuItem");
            Assert.Equal("W/cm2", text("DisplayLabel"));          // back to DC
            click("IntButton");
            // The button's label now names the integrate function that is checked.
            Assert.Equal("Int (Flash)", text("IntButton"));
            Assert.True(Ui.WaitFor(() => reading() > 1e-3, 6000));
            menu("peakFirmwareToolStripMenuItem");
            click("IntButton");
            // Peak (Firmware) reports the flash level set by the --flash option.
            Assert.True(Ui.WaitFor(() => Math.Abs(reading() - 4e-2) < 1e-6, 5000));
            click("DCButton");
            see("1.000e-3");
            close();
            Assert.Equal("-500", ask(5, "getpeak"));               // the meter's peak and integration ended
            // Two reads 300 ms apart must match, which shows the meter's integration is no longer
            // running.
            string integral = ask(5, "getintegrate");
            Ui.Pump(300);
            Assert.Equal(integral, ask(5, "getintegrate"));
        }
    }

    [Fact]
    public void Range_sample_time_factor_and_bias_reach_the_meter()
    {
        using (meter(6))
        {
            start_udp(6);
            // Factor 2 changes the description, the shift label and the light-level units.
            Ui.Find<NumericUpDown>(form, "FactorSelectUpDown").Value = 2;
            Assert.Equal("Visible", text("FactorDescriptionLabel"));
            Assert.Equal("3.500e-7", text("FactorShiftLabel"));
            click("DataDisplayButton");
            Assert.Equal("lux", text("DisplayLabel"));
            Ui.Find<ComboBox>(form, "RangeSelectionComboBox").SelectedIndex = 4;   // 300 pA full scale
            see("Saturated");
            // Index 2 is what the meter later reports as 1000 for its sample time.
            Ui.Find<ComboBox>(form, "SampleTimeComboBox").SelectedIndex = 2;
            click("FiveVoltBiasButton");
            close();
            // The range index, sample time, factor and bias are read from the meter after close,
            // which shows each setting was sent rather than only shown.
            Assert.Equal("2", ask(6, "getcalfactor"));
            Assert.Equal("4", ask(6, "usefeedbackres"));
            Assert.Equal("1000", ask(6, "getsampletime"));
            Assert.Equal("89", ask(6, "gettemp"));                 // 77 F + 12 with the bias on
        }
    }

    // Rows in the newest report after recording for ms.
    string[] record(int ms)
    {
        // Takes a snapshot of the report files so the new one can be picked out afterwards.
        string[] before = Directory.Exists(reports) ? Directory.GetFiles(reports) : new string[0];
        Ui.Pump(1100);                                              // names have one-second resolution
        click("StartRecordingButton");
        Ui.Pump(ms);
        click("StopRecordingButton");
        // Single fails if recording made no file or more than one.
        string file = Directory.GetFiles(reports).Except(before).Single();
        Assert.StartsWith("Report ", Path.GetFileName(file));
        return File.ReadAllLines(file);
    }

    [Fact]
    public void Recording_writes_a_report_at_the_interval_or_at_the_sample_time_for_0()
    {
        using (meter(7))
        {
            start_udp(7);
            string[] rows = record(1500);                          // interval 60 s: the first row only
            Assert.Equal(new[] { "Date/Time,Recorded Value" }, rows.Take(1));
            Assert.Equal(2, rows.Length);
            // The row's value is the current readout, 1.2e-6.
            Assert.EndsWith(",1.200e-6", rows[1]);
            menu("setRecordingIntervalToolStripMenuItem");
            // An interval of 0 records at the sample time. At 0.25 s, 2 s of recording gives about
            // 8 rows plus the header, and the range 4 to 11 allows for timing.
            Ui.Find<NumericUpDown>(form, "RecordingIntervalUpDown").Value = 0;
            click("RecordingIntervalCloseButton");
            Ui.Find<ComboBox>(form, "SampleTimeComboBox").SelectedIndex = 4;      // 0.25 s
            Assert.InRange(record(2000).Length, 4, 11);
            close();
        }
    }

    [Fact]
    public void File_menu_about_notation_save_restart_restore_and_exit()
    {
        using (meter(8, "--serial 4321"))
        {
            start_udp(8);
            menu("aboutToolStripMenuItem");
            Assert.StartsWith("Meter Version: ", Ui.Messages.Last());
            Assert.Contains("Model Name=RTGOM-64, Serial Number=4321, Firmware Version=1.3.3", Ui.Messages.Last());
            click("DataDisplayButton");
            menu("useScientificNotationToolStripMenuItem");
            // Turning scientific notation off shows a light level of 1e-3 as .001.
            see(".001");
            Ui.Find<NumericUpDown>(form, "FactorSelectUpDown").Value = 3;
            menu("saveDeviceSettingsToolStripMenuItem");
            Assert.Equal("Device Settings Saved.", Ui.Messages.Last());
            Assert.Contains("Calibration Factor,3", File.ReadAllLines(config));
            Ui.Find<NumericUpDown>(form, "FactorSelectUpDown").Value = 2;
            // Exit saves factor 2 over the 3 saved above, and the restart below must show 2.
            menu("exitToolStripMenuItem");                        // saves too
            Assert.True(Ui.WaitFor(() => form.IsDisposed, 3000));

            start_udp(8);
            Assert.Equal(2, Ui.Find<NumericUpDown>(form, "FactorSelectUpDown").Value);
            Assert.Equal("lux", text("DisplayLabel"));
            // The notation setting was saved and restored as well.
            see(".001");
            menu("restoreDefaultMeterSettingsToolStripMenuItem");
            // Restore deletes the config file and puts factor and display back to their start
            // values.
            Assert.False(File.Exists(config));
            Assert.Equal(1, Ui.Find<NumericUpDown>(form, "FactorSelectUpDown").Value);
            Assert.Equal("Current", text("DisplayLabel"));
            close();
        }
    }

    [Fact]
    public void Settings_lines_apply_in_order_until_a_known_key_has_no_value()
    {
        // Peak mode and notation are applied and the unknown key is passed over. "Decimal Places"
        // has no value, so reading stops there and Calibration Factor,3 is never applied, which
        // leaves factor 1. One decimal in scientific notation gives 1.2e-6.
        File.WriteAllLines(config, new[] { "Decimal Places,1", "Use Scientific Notation (1=true),1", "Peak Firwmare Mode (1=true),1", "Some Other Key,7", "Decimal Places", "Calibration Factor,3" });
        using (meter(10))
        {
            start_udp(10);
            see("1.2e-6");
            Assert.Equal("Peak (Firmware)", text("IntButton"));
            Assert.Equal(1, Ui.Find<NumericUpDown>(form, "FactorSelectUpDown").Value);
            close();
        }
    }

    [Fact]
    public void A_meter_that_stops_answering_is_found_again()
    {
        MeterStandIn first = meter(11);
        start_udp(11);
        see("1.200e-6");
        // The first meter is gone, and a new one at the same address answers with light 2e-3. A
        // readout of 2.4e-6 within 15 s shows the form connected again.
        first.Dispose();
        using (meter(11, "--light 2e-3"))
        {
            see("2.400e-6", 15000);
            close();
        }
    }
}
