/*
 * Exercises OneApp's home window and its chart, flash and info screens as Program.create_home
 * builds them. It also calls core_class, config, globals_class, Multi_Device and recording
 * directly. start writes OneApp_config.txt and the wireless list before create_home, because the
 * home window finds its meters while it is built; open then picks out the single visible form
 * other than home. The lower-level tests build a globals_class with core.set_global_defaults and
 * scan through devices. Dispose restores the culture that several tests switch to de-DE, and
 * disposes every open form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using OneApp;
using Resco.UIElements;
using Xunit;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// OneApp's screens as Program creates them, over meter stand-ins at 127.0.4.N (reply port 2400 + N),
/// then the rules underneath. The files go under HOME/TALDERIX, HOME being the run's temp folder.
/// </summary>
public class OneAppTests : IDisposable
{
    static readonly string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TALDERIX");
    static readonly string inventory = Path.Combine(root, "Inventory");
    static readonly string reports = Path.Combine(root, "Reports");
    /// <summary>
    /// Captured once, when the class is first used. Dispose puts it back after tests that switch to
    /// de-DE.
    /// </summary>
    static readonly CultureInfo culture = CultureInfo.CurrentCulture;
    readonly core_class core = new core_class();
    home home_window;
    /// <summary>
    /// Set by open, and searched by text.
    /// </summary>
    Form screen;

    public OneAppTests()
    {
        Ui.Fresh(root);
    }

    public void Dispose()
    {
        CultureInfo.CurrentCulture = culture;
        // ToList takes a copy because disposing forms changes Application.OpenForms while it is
        // being enumerated.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            form.Dispose();
    }

    static MeterStandIn meter(int n, string options = "")
    {
        return MeterStandIn.Udp("127.0.4." + n, 2400 + n, options);
    }

    static void write_list(int count)
    {
        File.WriteAllLines(Path.Combine(inventory, "wireless device list.csv"), Enumerable.Range(1, count).Select(n => "127.0.4." + n + "," + (2400 + n)));
    }

    // The configuration ('|' between lines) and the wireless list of meters 1..count, then the home
    // window created and shown as Program does.
    home start(string configuration, int count)
    {
        // "Discovery Type,0|Sample Time(ms),200" becomes two lines of the file.
        File.WriteAllText(Path.Combine(inventory, "OneApp_config.txt"), configuration.Replace("|", "\n"));
        write_list(count);
        home_window = Program.create_home();
        home_window.Show();
        // Lets the home window's first timer ticks run before the test reads it.
        Ui.Pump(200);
        return home_window;
    }

    // The home window's button pressed, and the screen it shows.
    T open<T>(string button) where T : Form
    {
        click(button);
        Ui.Pump(200);
        // Exactly one visible form other than home must exist, or Single throws. With T = Form any
        // screen matches.
        screen = Application.OpenForms.OfType<T>().Single(form => form != home_window && form.Visible);
        return (T)screen;
    }

    void click(string button)
    {
        Ui.Find<UIButton>(home_window, button).PerformClick();
    }

    string readout()
    {
        return Ui.Find<UITextBox>(home_window, "data_display_tb").Text;
    }

    // The meters of the wireless list found as the start finds them, with the start's settings.
    Multi_Device devices(globals_class g, int count, int discovery_type = 1)
    {
        // Uses the start's defaults, then UDP transport, the chosen discovery type and two
        // retries, before the list is written and scanned.
        core.set_global_defaults(g);
        g.set_transport_type((int)globals_class.transport_type_options.udp);
        g.set_discovery_type(discovery_type);
        g.set_udp_retries(2);
        write_list(count);
        Multi_Device md = new Multi_Device();
        md.scan_for_devices(g);
        return md;
    }

    string text(string name)
    {
        // Searches child controls at every depth, and the name must be unique on the screen.
        return screen.Controls.Find(name, true).Single().Text;
    }

    static double number(string s)
    {
        // Always parses with a decimal point, so values read from files do not depend on the de-DE
        // switch.
        return double.Parse(s, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void Home_readout_follows_the_meter_through_each_display_and_sig_figs()
    {
        using (meter(1))
        {
            home h = start("Discovery Type,0|Sample Time(ms),200", 1);
            UITextBox label = Ui.Find<UITextBox>(h, "data_display_label");
            // OneApp writes exponents with two digits, so 1.2e-6 reads 1.200e-06.
            Assert.True(Ui.WaitFor(() => readout() == "1.200e-06", 3000));
            Assert.Equal("Current (Amps)", label.Text);

            string[] shown = new string[4];
            for (int i = 0; i < 4; i++)
            {
                click("display_units_button");
                Ui.Pump(500);
                shown[i] = label.Text + " " + readout();
            }
            // Four presses go round Current, W/cm2, % Transmission, Optical Density and back. No
            // 100% level has been set, so the two ratio displays ask for one.
            Assert.Equal(new[] { "W/cm2 1.000e-03", "% Transmission Set 100%!", "Optical Density Set 100%!", "Current (Amps) 1.200e-06" }, shown);

            // One press takes three digits down to two.
            click("less_sig_figs_button");
            Assert.Equal("1.20e-06", readout());
            // Zeroing the meter directly, through the home window's device handle, also brings the
            // readout to zero.
            h.RtgomDevice.setambientlevel();
            Assert.True(Ui.WaitFor(() => readout() == "0.000e00", 2000));
        }
    }

    [Fact]
    public void Home_hold_freezes_the_readout_while_zero_and_100_percent_reach_the_meter()
    {
        using (meter(1))
        {
            home h = start("Discovery Type,0", 1);
            Assert.True(Ui.WaitFor(() => readout() == "1.200e-06", 3000));
            click("set_100_button");
            // The button reports success in the readout, and the meter then holds a transmission
            // of 100.
            Assert.Equal("100% Set!", readout());
            double trans = 0;
            h.RtgomDevice.gettrans(ref trans);
            Assert.Equal(100, trans);

            click("hold_button");
            // A red background shows Hold is on. Zero pressed during Hold is not shown until Hold
            // is released.
            Assert.Equal(Color.Red, Ui.Find<UIButton>(h, "hold_button").BackColor);
            click("zero_button");
            Ui.Pump(1000);
            Assert.Equal("1.200e-06", readout());
            click("hold_button");
            Assert.True(Ui.WaitFor(() => readout() == "0.000e00", 2000));
        }
    }

    [Fact]
    public void Home_integrate_sums_each_second_and_min_max_steps_through_min_max_and_off()
    {
        using (meter(1))
        {
            // Display Type 1 starts on light level, 1e-3 W/cm2.
            home h = start("Discovery Type,0|Display Type,1", 1);
            UIButton min_max = Ui.Find<UIButton>(h, "min_max_button");
            click("integrate_button");
            Assert.Equal("J/cm2", Ui.Find<UITextBox>(h, "data_display_label").Text);
            // Min/max stays disabled while integrating.
            Assert.False(min_max.Enabled);
            // 1e-3 added each second gives 2e-3 after two steps.
            Assert.True(Ui.WaitFor(() => readout() == "2.000e-03", 3500));
            click("integrate_button");
            Assert.True(min_max.Enabled);

            click("min_max_button");
            Assert.Equal("Min", min_max.Text);
            Assert.True(Ui.WaitFor(() => readout() == "1.000e-03", 2000));
            // a saturated reading is shown, not taken as the minimum
            h.RtgomDevice.usefeedbackrestemp(4);
            Assert.True(Ui.WaitFor(() => readout() == "Saturated", 2000));
            h.RtgomDevice.usefeedbackrestemp(0);
            Assert.True(Ui.WaitFor(() => readout() == "1.000e-03", 2000));
            // Zeroing the meter gives 0, which becomes the new minimum.
            h.RtgomDevice.setambientlevel();
            Assert.True(Ui.WaitFor(() => readout() == "0.000e00", 2000));
            click("min_max_button");
            Assert.Equal("Max", min_max.Text);
            // In Max mode the 1e-3 after clearing is the maximum. Zeroing again leaves it in place
            // for a full second.
            h.RtgomDevice.clearambientlevel();
            Assert.True(Ui.WaitFor(() => readout() == "1.000e-03", 2000));
            h.RtgomDevice.setambientlevel();
            Ui.Pump(1000);
            Assert.Equal("1.000e-03", readout());
            click("min_max_button");
            // The third press turns min/max off, so the live zero shows.
            Assert.Equal("Min/Max", min_max.Text);
            Assert.True(Ui.WaitFor(() => readout() == "0.000e00", 2000));
        }
    }

    [Fact]
    public void Home_record_once_writes_a_row_and_record_writes_rows_at_the_interval()
    {
        using (meter(1))
        {
            home h = start("Discovery Type,0|Display Type,1|Record Interval (secs),1", 1);
            Assert.True(Ui.WaitFor(() => readout() == "1.000e-03", 3000));
            // the files keep a point for decimals under a comma-decimal culture
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            click("record_once_button");
            // 1e-3 is written as 0.001 with a point.
            Assert.EndsWith(",W/cm2,0.001", File.ReadAllText(Path.Combine(reports, "single_capture_file.csv")).Trim());

            UIButton record = Ui.Find<UIButton>(h, "record_button");
            click("record_button");
            Assert.Equal("Stop Record", record.Text);
            string file = h.Globals.get_recording_file_name();
            // With a 1 s interval the header plus two rows appear within 3.5 s.
            Assert.True(Ui.WaitFor(() => File.ReadAllLines(file).Length == 3, 3500));
            click("record_button");
            Assert.Equal("Record", record.Text);
            Ui.Pump(1500);
            string[] rows = File.ReadAllLines(file);
            // 1.5 s after stopping, no further row has been added.
            Assert.Equal(3, rows.Length);
            Assert.Equal("Time Stamp,W/cm2,Minimum,Maximum,Average", rows[0]);
            // The light is constant, so value, minimum, maximum and average all read 0.001.
            Assert.EndsWith(",0.001,0.001,0.001,0.001", rows[2]);
        }
    }

    [Fact]
    public void Home_shows_each_screen_docked_to_its_right_and_again_after_the_screen_is_closed()
    {
        using (meter(1))
        {
            home h = start("Discovery Type,0", 1);
            foreach (string button in new[] { "flash_button", "info_button", "chart_button" })
            {
                Form shown = open<Form>(button);
                // Each screen's left edge sits on the home window's right edge.
                Assert.Equal(h.Left + h.Width, shown.Left);
                shown.Close();
                // Closing hides the screen. The next click shows the same instance again, as
                // Assert.Same confirms.
                Assert.False(shown.Visible);
                Assert.True(h.Visible);
                click(button);
                Assert.True(shown.Visible);
                Assert.Same(shown, Application.OpenForms.Cast<Form>().Single(f => f != h && f.Visible));
                shown.Close();
            }

            // the flash screen put back the settings it forced, and forces them again when shown
            Assert.Equal("Current (Amps)", Ui.Find<UITextBox>(h, "data_display_label").Text);
            // The meter answers its range index with a trailing carriage return.
            Assert.Equal(new object[] { 0, 0, "0\r" }, new object[] { h.Globals.get_integrate_mode(), h.Globals.get_feedback_res_number(), h.RtgomDevice.usefeedbackres() });
            click("flash_button");
            Assert.Equal("W/cm2", Ui.Find<UITextBox>(h, "data_display_label").Text);
            Assert.Equal(1, h.Globals.get_integrate_mode());

            // the flash count and the range text are not covered by the readout
            Control panel = Ui.Find<Control>(Application.OpenForms.OfType<flash>().Single(), "uiElementPanelControl1");
            foreach (string name in new[] { "count_label", "range_label" })
            {
                Control label = Ui.Find<Control>(panel, name);
                // The label is the child found at a point 2 px inside its own corner, so no
                // sibling lies over that spot.
                Assert.Same(label, panel.GetChildAtPoint(new Point(label.Left + 2, label.Top + 2)));
            }
        }
    }

    [Fact]
    public void Chart_plots_each_udp_meter_and_the_settings_reach_them()
    {
        using (meter(1, "--name Alpha"))
        using (meter(2, "--name Beta --light 2e-3"))
        {
            // Friendly Name Type 1 makes the meters' names the legends. The other settings are
            // read back from both meters below.
            start("Discovery Type,1|Sample Time(ms),200|Feedback Resistor Number,2|Factor Number,3|Five Volt Bias,1|Friendly Name Type,1", 2);
            chart c = open<chart>("chart_button");
            Chart plot = Ui.Find<Chart>(c, "multi_chart");
            // The second series must hold at least three points, which shows both meters are being
            // polled.
            Assert.True(Ui.WaitFor(() => plot.Series.Count == 2 && plot.Series[1].Points.Count >= 3, 10000));
            Assert.Equal(new[] { "Alpha\r", "Beta\r" }, plot.Series.Select(s => s.LegendText));
            Assert.Equal(SeriesChartType.Line, plot.Series[0].ChartType);
            Assert.Equal("Current (Amps)", plot.ChartAreas[0].AxisY.Title);

            List<double> values = null;
            c.Devices.get_all_vals("gc", ref values);
            // The last plotted point of each series equals what the meters return for gc.
            Assert.Equal(values, plot.Series.Select(s => s.Points.Last().YValues[0]));
            c.Devices.get_all_vals("getsampletime", ref values);
            Assert.Equal(new double[] { 200, 200 }, values);
            c.Devices.get_all_vals("usefeedbackres", ref values);
            Assert.Equal(new double[] { 2, 2 }, values);
            c.Devices.get_all_vals("getcalfactor", ref values);
            // Only the first meter's factor is checked.
            Assert.Equal(3, values[0]);
            // the stand-in's IC runs 3 F warmer on 5 V bias
            c.Devices.get_all_vals("gettemp", ref values);
            Assert.Equal(new double[] { 89, 89 }, values);
        }
    }

    [Fact]
    public void Chart_bars_follow_the_home_windows_integrate_min_max_and_record_the_chart_data()
    {
        using (meter(1))
        using (meter(2, "--light 2e-3"))
        {
            // Trend Chart Type 1 draws one column per meter. The [Cal Factor] label gives the
            // factor's units as the axis title, and Recording Mode 1 records chart data at an
            // interval of 0.
            start("Discovery Type,1|Trend Chart Type,1|Display Type,1|Y-Axis Label Light Level,[Cal Factor]|Recording Mode,1|Record Interval (secs),0", 2);
            chart c = open<chart>("chart_button");
            Chart plot = Ui.Find<Chart>(c, "multi_chart");
            Func<int, double> bar = i => plot.Series[i].Points.Single().YValues[0];
            Assert.True(Ui.WaitFor(() => plot.Series.Count == 2 && plot.Series[1].Points.Count == 1, 5000));
            Assert.Equal(SeriesChartType.Column, plot.Series[0].ChartType);
            Assert.Equal("W/cm2", plot.ChartAreas[0].AxisY.Title);

            click("record_button");
            click("integrate_button");
            Assert.True(Ui.WaitFor(() => bar(0) > 1.5e-3, 5000));
            // Meter 2's light is twice meter 1's, so its integral is twice as large, equal to 9
            // decimal places.
            Assert.Equal(2 * bar(0), bar(1), 9);
            click("integrate_button");

            click("min_max_button");
            Assert.True(Ui.WaitFor(() => bar(0) == 1e-3, 3000));
            // Handles are looked up by address:port.
            RTG_Interface first = c.Devices.get_rtgom_handle("127.0.4.1:2401");
            first.setambientlevel();
            Assert.True(Ui.WaitFor(() => bar(0) == 0, 3000));
            click("record_button");
            string file = Directory.GetFiles(reports, "TALDERIX *.csv").Single();
            string[] rows = File.ReadAllLines(file);
            Assert.Equal("Time Stamp,127.0.4.1:2401,127.0.4.2:2402", rows[0]);
            // In Min mode meter 1 was zeroed to 0, while meter 2's minimum stays at its 2e-3
            // light.
            Assert.Equal(new[] { 0, 2e-3 }, rows.Last().Split(',').Skip(1).Select(number));
            // an empty list of values leaves the file closed
            Assert.Equal(1, new recording { g = c.Settings }.save_next_record_data_list(new List<double>()));
            // FileShare.None succeeds only if no other handle holds the file open.
            File.Open(file, FileMode.Append, FileAccess.Write, FileShare.None).Dispose();

            click("min_max_button");
            first.clearambientlevel();
            Assert.True(Ui.WaitFor(() => bar(0) == 1e-3, 3000));
            first.setambientlevel();
            Ui.Pump(1200);
            // In Max mode, zeroing leaves the earlier 1e-3 maximum in place.
            Assert.Equal(1e-3, bar(0));
            click("min_max_button");

            // Changes meter 1's factor on the meter itself, then presses display four times so the
            // title is worked out again.
            first.usecalfactortemp(2);
            for (int i = 0; i < 4; i++)
                click("display_units_button");
            Assert.True(Ui.WaitFor(() => plot.ChartAreas[0].AxisY.Title == "Error", 3000));
        }
    }

    [Fact]
    public void Chart_without_devices_says_so_once_and_takes_an_integral_reset()
    {
        globals_class g = new globals_class();
        core.set_global_defaults(g);
        g.set_chart_datapoint_ms(100);
        // The chart is built directly with these settings and no device list. It ticks every 100
        // ms, so about 15 ticks run in 1.5 s.
        screen = new chart { Settings = g };
        screen.Show();
        g.set_reset_chart_integral(true);
        Ui.Pump(1500);
        // Equal enumerates Ui.Messages, so the list is read inside a lock on it. One message over
        // about 15 ticks shows it is posted only once, and the integral reset request adds none.
        lock (Ui.Messages)
            Assert.Equal(new[] { "No devices scanned.  Select 'Scan for Devices'" }, Ui.Messages);
    }

    [Fact]
    public void Flash_integrate_counts_flashes_gives_the_integral_then_sig_figs_and_zero()
    {
        using (meter(1))
        {
            start("Discovery Type,0", 1);
            flash f = open<flash>("flash_button");
            UIButton integrate = Ui.Find<UIButton>(f, "integrate_button");
            integrate.PerformClick();
            Assert.Equal("Integrate", text("data_display_tb"));
            Assert.False(Ui.Find<UIButton>(f, "profile_button").Enabled);
            // About 2.2 s of integration at 1e-3 a second gives 2 or 3 counted flashes and an
            // integral between 2e-3 and 3.5e-3.
            Ui.Pump(2200);
            integrate.PerformClick();
            Assert.InRange(int.Parse(text("count_label")), 2, 3);
            Assert.InRange(number(text("data_display_tb")), 2e-3, 3.5e-3);
            Assert.Matches(@"^\d\.\d{3}e-03$", text("data_display_tb"));
            Assert.Equal("J/cm2", text("data_display_label"));
            // Profile is disabled while integrating and enabled again once it stops.
            Assert.True(Ui.Find<UIButton>(f, "profile_button").Enabled);

            Ui.Find<UIButton>(f, "less_sig_figs_button").PerformClick();
            Assert.Matches(@"^\d\.\d{2}e-03$", text("data_display_tb"));
            Ui.Find<UIButton>(f, "more_sig_figs_button").PerformClick();
            Assert.Matches(@"^\d\.\d{3}e-03$", text("data_display_tb"));

            Ui.Find<UIButton>(f, "zero_button").PerformClick();
            Assert.Equal("Zero Set!", text("data_display_tb"));
            // After Zero, the meter's own light level reads 0.
            double level = -1;
            f.RtgomDevice.getlightlevel(ref level);
            Assert.Equal(0, level);
        }
    }

    [Fact]
    public void Flash_record_switch_refuses_under_10_s_then_writes_rows()
    {
        using (meter(1))
        {
            start("Discovery Type,0|Record Interval (secs),1", 1);
            flash f = open<flash>("flash_button");
            UIButton integrate = Ui.Find<UIButton>(f, "integrate_button");
            Ui.Find<UISwitchButton>(f, "record_data_switch").Checked = true;
            integrate.PerformClick();
            // An interval of 1 s is under the 10 s the switch needs, so starting is refused with
            // one message. The next click creates no reports folder.
            Assert.StartsWith("Flash recording not available with < 10s Record Interval.", Ui.Messages.Single());
            integrate.PerformClick();
            Assert.False(Directory.Exists(reports));

            f.Globals.set_record_interval_secs(10);
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            integrate.PerformClick();
            string file = null;
            // At a 10 s interval the flash report has its header and first row within 5 s, even
            // under de-DE.
            Assert.True(Ui.WaitFor(() => Directory.Exists(reports) && (file = Directory.GetFiles(reports, "Lumora *.csv").SingleOrDefault()) != null && File.ReadAllLines(file).Length == 2, 5000));
            string[] rows = File.ReadAllLines(file);
            Assert.Equal("Time Stamp,W/cm2,J/cm2", rows[0]);
            // The first row's value is 1e-3, written with a point.
            Assert.Equal(0.001, number(rows[1].Split(',')[1]));
            integrate.PerformClick();
        }
    }

    [Fact]
    public void Flash_profile_plots_and_saves_the_curve_then_saturation_and_timeout()
    {
        using (MeterStandIn m = meter(1))
        {
            start("Discovery Type,0|UDP Retries,2", 1);
            flash f = open<flash>("flash_button");
            Assert.Equal("1mA", text("range_label"));
            // Index 7 of the roller is a profile time of 1000 ms.
            Ui.Find<UIRollerPicker>(f, "profile_time_rp").SelectedIndex = 7;
            Assert.Equal(1000, f.Globals.get_flash_profile_time_ms());
            UIButton profile = Ui.Find<UIButton>(f, "profile_button");
            profile.PerformClick();
            Series curve = Ui.Find<Chart>(f, "trend_chart").Series[0];
            Assert.True(curve.Points.Count > 10);
            // The curve runs to the end of the 1 s profile.
            Assert.InRange(curve.Points.Last().XValue, 0.9, 1.0);
            double peak = curve.Points.Max(p => p.YValues[0]);
            // The label pairs the curve's highest point, in three-digit notation, with the
            // integral shown in the readout.
            Assert.Equal("Peak=" + core.get_scientific_notation(peak, 3) + ", Int=" + text("data_display_tb"), text("profile_data_label"));
            string[] csv = File.ReadAllLines(Directory.GetFiles(reports, "flash_profile *.csv").Single());
            Assert.Equal("***Graph as XY/Scatter***", csv[0]);
            // The file holds one row per point plus two lines above them, the first being the
            // marker line.
            Assert.Equal(curve.Points.Count + 2, csv.Length);

            Ui.Find<UIButton>(f, "med_light_level_button").PerformClick();
            // The medium level selects the 3uA range, which the profile saturates. The high level
            // goes back to 1mA.
            Assert.Equal("3uA", text("range_label"));
            profile.PerformClick();
            Assert.Equal("Saturation detected", text("message_tb"));
            Assert.Equal("Saturated", text("data_display_tb"));
            Ui.Find<UIButton>(f, "high_light_level_button").PerformClick();
            Assert.Equal("1mA", text("range_label"));

            // With the meter gone and two UDP retries, the profile ends with a timeout message.
            m.Dispose();
            profile.PerformClick();
            Assert.Equal("Timeout looking for peak", text("message_tb"));
        }
    }

    [Fact]
    public void Info_collects_on_its_timer_refreshes_and_saves()
    {
        using (meter(1, "--name Alpha --serial 4242"))
        using (meter(2, "--name Beta"))
        {
            start("Discovery Type,1|Friendly Name Type,1", 2);
            InfoForm info = open<InfoForm>("info_button");
            UITextBox box = Ui.Find<UITextBox>(info, "info_main_TB");
            // The box is filled by the screen's timer, so the test waits up to 15 s for it.
            Assert.True(Ui.WaitFor(() => box.Text.Contains("Connected Devices"), 15000));
            Assert.Contains("01:Serial Number: 4242", box.Text);
            Assert.Contains("17:Calibration Factor Units: W/cm2", box.Text);
            Assert.Contains("1: UVA:W/cm2 1.2e-3", box.Text);
            Assert.Contains("Alpha\r\nBeta\r\n", box.Text);

            info.Radiometer.setfriendlyname("Gamma");
            Ui.Find<UIButton>(info, "refresh_button").PerformClick();
            Assert.Contains("04:Radiometer Friendly Name: Gamma", box.Text);
            Ui.Find<UIButton>(info, "info_save_button").PerformClick();
            // The saved file holds exactly the text shown.
            Assert.Equal(box.Text, File.ReadAllText(Directory.GetFiles(inventory, "OneApp Info *.txt").Single()));
        }
    }

    [Fact]
    public void Serial_meter_is_found_when_no_discovery_type_is_configured_and_tracks_peaks()
    {
        using (MeterStandIn.Serial("COM9", Environment.CurrentDirectory, "--name Bench"))
        {
            // The configuration has no Discovery Type and the list is empty, so the meter is found
            // through the COM9 file in the working folder.
            start("Sample Time(ms),300", 0);
            InfoForm info = open<InfoForm>("info_button");
            Assert.Equal(1, info.Devices.rtgom_count());
            Assert.Equal("300\r", info.Radiometer.getsampletime());
            Assert.True(Ui.WaitFor(() => text("info_main_TB").Contains("Connected Devices: \r\nCOM9"), 10000));

            double total = 0, freq = 0, int_avg = 0, int_dev = 0, peak_avg = 0, peak_dev = 0;
            UITextBox count = new UITextBox();
            // One peak is tracked. The call returns 0, counts 1, and with a single peak the total
            // equals the integral average.
            Assert.Equal(0, core.track_peaks(info.Settings, info.Radiometer, 1, ref total, ref freq, ref int_avg, ref int_dev, ref peak_avg, ref peak_dev, new UITextBox(), new UITextBox(), count, true, 3));
            Assert.Equal("1", count.Text);
            Assert.True(total > 0 && total == int_avg);
            Assert.Single(Directory.GetFiles(reports, "beacon_data *.csv"));
            // Closes the serial port before the meter is disposed.
            info.Radiometer.close_rtgom_port();
        }
    }

    [Fact]
    public void Configuration_lines_and_restore_defaults()
    {
        globals_class g = new globals_class();
        core.set_global_defaults(g);
        config cg = new config { g = g };
        Assert.Equal((int)globals_class.transport_type_options.udp, cg.get_transport_type());
        // A value that is not a number leaves sig figs at the default 3.
        cg.interpret_configuration_line("Significant Figures,x");
        // Factor Number is 1-based in the file, so 4 sets index 3. The file later saves index 0 as
        // Factor Number,1.
        cg.interpret_configuration_line("Factor Number,4");
        // A key without a value leaves the maximum at 10.
        cg.interpret_configuration_line("Y-Axis Maximum");
        Assert.Equal(new object[] { 3, 3, 10.0 }, new object[] { g.get_sig_figs(), g.get_factor_index(), g.get_y_axis_maximum() });
        // Discovery Type 7 selects serial, 3 selects bluetooth, and 1 selects UDP.
        cg.interpret_configuration_line("Discovery Type,7");
        Assert.Equal((int)globals_class.transport_type_options.serial, g.get_transport_type());
        cg.interpret_configuration_line("Discovery Type,3");
        Assert.Equal((int)globals_class.transport_type_options.bluetooth, g.get_transport_type());
        cg.interpret_configuration_line("Discovery Type,1");
        Assert.Equal((int)globals_class.transport_type_options.udp, g.get_transport_type());

        using (meter(1))
        {
            Multi_Device md = devices(g, 1);
            RTG_Interface rtg = md.get_rtgom_handle("127.0.4.1");
            g.set_sig_figs(1);
            g.set_feedback_res_number(3);
            rtg.usefeedbackrestemp(3);
            // Restore puts the meter's range back to 0 and writes the defaults to
            // OneApp_config.txt.
            core.process_restore_defaults(md, rtg, g);
            Assert.Equal("0\r", rtg.usefeedbackres());
        }
        string[] lines = File.ReadAllLines(Path.Combine(inventory, "OneApp_config.txt"));
        Assert.Contains("Significant Figures,3", lines);
        Assert.Contains("Factor Number,1", lines);
        globals_class read = new globals_class();
        config back = new config { g = read };
        Assert.Equal(0, back.read_software_configuration());
        // Reading back gives sig figs 3, factor index 0, range 0, UDP and a profile time of 5.
        Assert.Equal(new object[] { 3, 0, 0, (int)globals_class.transport_type_options.udp, 5 },
                     new object[] { read.get_sig_figs(), read.get_factor_index(), read.get_feedback_res_number(), read.get_transport_type(), read.get_flash_profile_time_ms() });

        // saved and read back under a culture with digit groups and a decimal comma
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        g.set_y_axis_minimum(-1234.5);
        g.set_y_axis_maximum(12345.25);
        g.set_home_screen_index(2);
        g.set_light_stack_mode_index(3);
        g.set_light_stack_target_level(0.5);
        g.set_light_stack_warning_level(2.5e-7);
        g.set_light_stack_error_level(1500);
        g.set_flash_profile_time_ms(2000);
        // Under de-DE, a negative value, a value with digit groups, small exponents and a
        // whole-number double all survive a write and read.
        Assert.Equal(0, cg.write_software_configuration());
        Assert.Equal(0, back.read_software_configuration());
        Assert.Equal(new object[] { -1234.5, 12345.25, 2, 3, 0.5, 2.5e-7, 1500.0, 2000 },
                     new object[] { read.get_y_axis_minimum(), read.get_y_axis_maximum(), read.get_home_screen_index(), read.get_light_stack_mode_index(), read.get_light_stack_target_level(), read.get_light_stack_warning_level(), read.get_light_stack_error_level(), read.get_flash_profile_time_ms() });
    }

    [Fact]
    public void Globals_clamp_sig_figs_rotate_types_and_fold_values()
    {
        globals_class g = new globals_class();
        core.set_global_defaults(g);
        // The maximum is 3, so one increase from the default stays at 3. Four decreases stop at 0.
        g.increase_sig_figs();
        Assert.Equal(3, g.get_sig_figs());
        for (int i = 0; i < 4; i++)
            g.decrease_sig_figs();
        Assert.Equal(0, g.get_sig_figs());

        g.rotate_display_type();
        Assert.Equal("Light Level", g.get_display_label_text());
        g.rotate_display_type();
        g.rotate_display_type();
        g.rotate_display_type();
        // Four rotations return to type 0, so there are four display types.
        Assert.Equal(0, g.get_display_type());

        g.increment_integral(2);
        g.increment_integral(3);
        g.check_for_min(4);
        g.check_for_min(2);
        g.check_for_max(-1);
        g.check_for_max(5);
        // 2 + 3 gives an integral of 5. The minimum of 4 and 2 is 2, and the maximum of -1 and 5
        // is 5.
        Assert.Equal(new[] { 5.0, 2, 5 }, new[] { g.get_integral(), g.get_min_value(), g.get_max_value() });

        foreach (double v in new[] { 1.0, 3, 2 })
        {
            g.set_last_display_value(v);
            g.update_file_data();
        }
        // Values 1, 3 and 2 give a file minimum of 1, a maximum of 3 and an average of 2. Clearing
        // sets the average to 0.
        Assert.Equal(new[] { 1.0, 3, 2 }, new[] { g.get_file_dp_min(), g.get_file_dp_max(), g.get_file_dp_avg() });
        g.clear_file_data();
        Assert.Equal(0, g.get_file_dp_avg());
    }

    [Fact]
    public void Multi_device_finds_names_and_reads_every_meter()
    {
        globals_class g = new globals_class();
        using (meter(1, "--name Alpha"))
        using (MeterStandIn second = meter(2, "--name Beta"))
        {
            // Narrow IP discovery finds only one of the two meters, while the default type 1 finds
            // both.
            Assert.Equal(1, devices(g, 2, (int)globals_class.discover_type_options.discover_narrow_ip).rtgom_count());
            Multi_Device md = devices(g, 2);
            Assert.Equal(2, md.rtgom_count());
            List<string> names = null;
            // Name type 0 gives address:port, type 2 gives the address alone, and type 1 gives the
            // meters' names, which keep their carriage return.
            md.get_friendly_names(0, ref names);
            Assert.Equal(new[] { "127.0.4.1:2401", "127.0.4.2:2402" }, names);
            md.get_friendly_names(2, ref names);
            Assert.Equal(new[] { "127.0.4.1", "127.0.4.2" }, names);
            md.get_friendly_names(1, ref names);
            Assert.Equal(new[] { "Alpha\r", "Beta\r" }, names);
            // A handle can be looked up by key or by name and gives the same object. An unknown
            // name gives null.
            Assert.Same(md.get_rtgom_handle("127.0.4.2:2402"), md.get_rtgom_handle("Beta\r"));
            Assert.Null(md.get_rtgom_handle("Gamma"));

            second.Dispose();
            List<double> values = null;
            // With meter 2 gone, the call returns 1 and lists only meter 1's sample time.
            Assert.Equal(1, md.get_all_vals("getsampletime", ref values));
            Assert.Equal(new double[] { 500 }, values);
        }

        File.WriteAllText(Path.Combine(inventory, "OneApp_config.txt"), "Discovery Type,1");
        File.WriteAllText(Path.Combine(inventory, "wireless device list.csv"), "127.0.4.1\n");
        // No meter is listening now, so create_home returns null and posts a single message.
        Assert.Null(Program.create_home());
        Assert.Equal("No RTGOM device found.", Ui.Messages.Single());
    }
}
