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
    readonly core_class core = new core_class();
    Form screen;

    public OneAppTests()
    {
        Ui.Fresh(root);
    }

    public void Dispose()
    {
        if (screen != null)
            screen.Dispose();
    }

    static MeterStandIn meter(int n, string options = "")
    {
        return MeterStandIn.Udp("127.0.4." + n, 2400 + n, options);
    }

    static void write_list(int count)
    {
        File.WriteAllLines(Path.Combine(inventory, "wireless device list.csv"), Enumerable.Range(1, count).Select(n => "127.0.4." + n + "," + (2400 + n)));
    }

    // The configuration ('|' between lines) and the wireless list of meters 1..count, then the screen
    // created and shown as Program does.
    T start<T>(string name, string configuration, int count) where T : Form
    {
        File.WriteAllText(Path.Combine(inventory, "OneApp_config.txt"), configuration.Replace("|", "\n"));
        write_list(count);
        screen = Program.create_screen(name);
        screen.Show();
        Ui.Pump(200);
        return (T)screen;
    }

    // The meters of the wireless list found as the start finds them, with the start's settings.
    Multi_Device devices(globals_class g, int count, int discovery_type = 1)
    {
        core.set_global_defaults(g);
        g.set_transport_type((int)globals_class.transport_type_options.udp);
        g.set_discovery_type(discovery_type);
        g.set_udp_retries(2);
        write_list(count);
        Multi_Device md = new Multi_Device();
        md.scan_for_devices(g);
        return md;
    }

    // Meter 1 found and the start's device settings applied to it, the active meter.
    Multi_Device applied(globals_class g, out RTG_Interface rtg)
    {
        Multi_Device md = devices(g, 1);
        rtg = md.get_rtgom_handle("127.0.4.1");
        core.apply_device_settings(md, rtg, g);
        return md;
    }

    string text(string name)
    {
        return screen.Controls.Find(name, true).Single().Text;
    }

    static double number(string s)
    {
        return double.Parse(s, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void Chart_plots_each_udp_meter_and_the_settings_reach_them()
    {
        using (meter(1, "--name Alpha"))
        using (meter(2, "--name Beta --light 2e-3"))
        {
            chart c = start<chart>("chart", "Discovery Type,1|Sample Time(ms),200|Feedback Resistor Number,2|Factor Number,3|Five Volt Bias,1|Friendly Name Type,1", 2);
            Chart plot = Ui.Find<Chart>(c, "multi_chart");
            Assert.True(Ui.WaitFor(() => plot.Series.Count == 2 && plot.Series[1].Points.Count >= 3, 10000));
            Assert.Equal(new[] { "Alpha\r", "Beta\r" }, plot.Series.Select(s => s.LegendText));
            Assert.Equal(SeriesChartType.Line, plot.Series[0].ChartType);
            Assert.Equal("Current (Amps)", plot.ChartAreas[0].AxisY.Title);

            List<double> values = null;
            c.Devices.get_all_vals("gc", ref values);
            Assert.Equal(values, plot.Series.Select(s => s.Points.Last().YValues[0]));
            c.Devices.get_all_vals("getsampletime", ref values);
            Assert.Equal(new double[] { 200, 200 }, values);
            c.Devices.get_all_vals("usefeedbackres", ref values);
            Assert.Equal(new double[] { 2, 2 }, values);
            c.Devices.get_all_vals("getcalfactor", ref values);
            Assert.Equal(3, values[0]);
            // the stand-in's IC runs 3 F warmer on 5 V bias
            c.Devices.get_all_vals("gettemp", ref values);
            Assert.Equal(new double[] { 89, 89 }, values);
        }
    }

    [Fact]
    public void Chart_bars_integrate_max_min_units_and_chart_data_recording()
    {
        using (meter(1))
        using (meter(2, "--light 2e-3"))
        {
            chart c = start<chart>("chart", "Discovery Type,1|Trend Chart Type,1|Display Type,1|Y-Axis Label Light Level,[Cal Factor]|Recording Mode,1|Record Interval (secs),0", 2);
            globals_class g = c.Settings;
            Chart plot = Ui.Find<Chart>(c, "multi_chart");
            Func<int, double> bar = i => plot.Series[i].Points.Single().YValues[0];
            Assert.True(Ui.WaitFor(() => plot.Series.Count == 2 && plot.Series[1].Points.Count == 1, 5000));
            Assert.Equal(SeriesChartType.Column, plot.Series[0].ChartType);
            Assert.Equal("W/cm2", plot.ChartAreas[0].AxisY.Title);

            core.process_record_button(g, c.Devices, new UIButton(), new UITextBox(), new UITextBox());
            g.set_display_mode(1);
            g.set_reset_chart_integral(true);
            Assert.True(Ui.WaitFor(() => bar(0) > 1.5e-3, 5000));
            Assert.Equal(2 * bar(0), bar(1), 9);

            g.set_display_mode(3);
            Assert.True(Ui.WaitFor(() => bar(0) == 1e-3, 3000));
            RTG_Interface first = c.Devices.get_rtgom_handle("127.0.4.1:2401");
            first.setambientlevel();
            Ui.Pump(1200);
            Assert.Equal(1e-3, bar(0));
            g.set_display_mode(2);
            Assert.True(Ui.WaitFor(() => bar(0) == 0, 3000));
            string[] rows = File.ReadAllLines(Directory.GetFiles(reports, "TALDERIX *.csv").Single());
            Assert.Equal("Time Stamp,127.0.4.1:2401,127.0.4.2:2402", rows[0]);
            Assert.Equal(new[] { 0, 2e-3 }, rows.Last().Split(',').Skip(1).Select(number));

            first.usecalfactortemp(2);
            g.set_y_axis_changed(true);
            Assert.True(Ui.WaitFor(() => plot.ChartAreas[0].AxisY.Title == "Error", 3000));
        }
    }

    [Fact]
    public void Flash_integrate_counts_flashes_gives_the_integral_then_sig_figs_and_zero()
    {
        using (meter(1))
        {
            flash f = start<flash>("flash", "Discovery Type,0", 1);
            UIButton integrate = Ui.Find<UIButton>(f, "integrate_button");
            integrate.PerformClick();
            Assert.Equal("Integrate", text("data_display_tb"));
            Assert.False(Ui.Find<UIButton>(f, "profile_button").Enabled);
            Ui.Pump(2200);
            integrate.PerformClick();
            Assert.InRange(int.Parse(text("count_label")), 2, 3);
            Assert.InRange(number(text("data_display_tb")), 2e-3, 3.5e-3);
            Assert.Matches(@"^\d\.\d{3}e-03$", text("data_display_tb"));
            Assert.Equal("J/cm2", text("data_display_label"));
            Assert.True(Ui.Find<UIButton>(f, "profile_button").Enabled);

            Ui.Find<UIButton>(f, "less_sig_figs_button").PerformClick();
            Assert.Matches(@"^\d\.\d{2}e-03$", text("data_display_tb"));
            Ui.Find<UIButton>(f, "more_sig_figs_button").PerformClick();
            Assert.Matches(@"^\d\.\d{3}e-03$", text("data_display_tb"));

            Ui.Find<UIButton>(f, "zero_button").PerformClick();
            Assert.Equal("Zero Set!", text("data_display_tb"));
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
            flash f = start<flash>("flash", "Discovery Type,0|Record Interval (secs),1", 1);
            UIButton integrate = Ui.Find<UIButton>(f, "integrate_button");
            Ui.Find<UISwitchButton>(f, "record_data_switch").Checked = true;
            integrate.PerformClick();
            Assert.StartsWith("Flash recording not available with < 10s Record Interval.", Ui.Messages.Single());
            integrate.PerformClick();
            Assert.False(Directory.Exists(reports));

            f.Globals.set_record_interval_secs(10);
            integrate.PerformClick();
            string file = null;
            Assert.True(Ui.WaitFor(() => Directory.Exists(reports) && (file = Directory.GetFiles(reports, "Lumora *.csv").SingleOrDefault()) != null && File.ReadAllLines(file).Length == 2, 5000));
            string[] rows = File.ReadAllLines(file);
            Assert.Equal("Time Stamp,W/cm2,J/cm2", rows[0]);
            Assert.Equal(0.001, number(rows[1].Split(',')[1]));
            integrate.PerformClick();
        }
    }

    [Fact]
    public void Flash_profile_plots_and_saves_the_curve_then_saturation_and_timeout()
    {
        using (MeterStandIn m = meter(1))
        {
            flash f = start<flash>("flash", "Discovery Type,0|UDP Retries,2", 1);
            Assert.Equal("1mA", text("range_label"));
            Ui.Find<UIRollerPicker>(f, "profile_time_rp").SelectedIndex = 7;
            Assert.Equal(1000, f.Globals.get_flash_profile_time_ms());
            UIButton profile = Ui.Find<UIButton>(f, "profile_button");
            profile.PerformClick();
            Series curve = Ui.Find<Chart>(f, "trend_chart").Series[0];
            Assert.True(curve.Points.Count > 10);
            Assert.InRange(curve.Points.Last().XValue, 0.9, 1.0);
            double peak = curve.Points.Max(p => p.YValues[0]);
            Assert.Equal("Peak=" + core.get_scientific_notation(peak, 3) + ", Int=" + text("data_display_tb"), text("profile_data_label"));
            string[] csv = File.ReadAllLines(Directory.GetFiles(reports, "flash_profile *.csv").Single());
            Assert.Equal("***Graph as XY/Scatter***", csv[0]);
            Assert.Equal(curve.Points.Count + 2, csv.Length);

            Ui.Find<UIButton>(f, "med_light_level_button").PerformClick();
            Assert.Equal("3uA", text("range_label"));
            profile.PerformClick();
            Assert.Equal("Saturation detected", text("message_tb"));
            Assert.Equal("Saturated", text("data_display_tb"));
            Ui.Find<UIButton>(f, "high_light_level_button").PerformClick();
            Assert.Equal("1mA", text("range_label"));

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
            InfoForm info = start<InfoForm>("info", "Discovery Type,1|Friendly Name Type,1", 2);
            UITextBox box = Ui.Find<UITextBox>(info, "info_main_TB");
            Assert.True(Ui.WaitFor(() => box.Text.Contains("Connected Devices"), 15000));
            Assert.Contains("01:Serial Number: 4242", box.Text);
            Assert.Contains("17:Calibration Factor Units: W/cm2", box.Text);
            Assert.Contains("1: UVA:W/cm2 1.2e-3", box.Text);
            Assert.Contains("Alpha\r\nBeta\r\n", box.Text);

            info.Radiometer.setfriendlyname("Gamma");
            Ui.Find<UIButton>(info, "refresh_button").PerformClick();
            Assert.Contains("04:Radiometer Friendly Name: Gamma", box.Text);
            Ui.Find<UIButton>(info, "info_save_button").PerformClick();
            Assert.Equal(box.Text, File.ReadAllText(Directory.GetFiles(inventory, "OneApp Info *.txt").Single()));
        }
    }

    [Fact]
    public void Serial_meter_is_found_when_no_discovery_type_is_configured_and_tracks_peaks()
    {
        using (MeterStandIn.Serial("COM9", Environment.CurrentDirectory, "--name Bench"))
        {
            InfoForm info = start<InfoForm>("info", "Sample Time(ms),300", 0);
            Assert.Equal(1, info.Devices.rtgom_count());
            Assert.Equal("300\r", info.Radiometer.getsampletime());
            Assert.True(Ui.WaitFor(() => text("info_main_TB").Contains("Connected Devices: \r\nCOM9"), 10000));

            double total = 0, freq = 0, int_avg = 0, int_dev = 0, peak_avg = 0, peak_dev = 0;
            UITextBox count = new UITextBox();
            Assert.Equal(0, core.track_peaks(info.Settings, info.Radiometer, 1, ref total, ref freq, ref int_avg, ref int_dev, ref peak_avg, ref peak_dev, new UITextBox(), new UITextBox(), count, true, 3));
            Assert.Equal("1", count.Text);
            Assert.True(total > 0 && total == int_avg);
            Assert.Single(Directory.GetFiles(reports, "beacon_data *.csv"));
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
        cg.interpret_configuration_line("Significant Figures,x");
        cg.interpret_configuration_line("Factor Number,4");
        cg.interpret_configuration_line("Y-Axis Maximum");
        Assert.Equal(new object[] { 3, 3, 10.0 }, new object[] { g.get_sig_figs(), g.get_factor_index(), g.get_y_axis_maximum() });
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
            core.process_restore_defaults(md, rtg, g);
            Assert.Equal("0\r", rtg.usefeedbackres());
        }
        string[] lines = File.ReadAllLines(Path.Combine(inventory, "OneApp_config.txt"));
        Assert.Contains("Significant Figures,3", lines);
        Assert.Contains("Factor Number,1", lines);
        globals_class read = new globals_class();
        config back = new config { g = read };
        Assert.Equal(0, back.read_software_configuration());
        Assert.Equal(new object[] { 3, 0, 0, (int)globals_class.transport_type_options.udp, 5 },
                     new object[] { read.get_sig_figs(), read.get_factor_index(), read.get_feedback_res_number(), read.get_transport_type(), read.get_flash_profile_time_ms() });
    }

    [Fact]
    public void Globals_clamp_sig_figs_rotate_types_and_fold_values()
    {
        globals_class g = new globals_class();
        core.set_global_defaults(g);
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
        Assert.Equal(0, g.get_display_type());

        g.increment_integral(2);
        g.increment_integral(3);
        g.check_for_min(4);
        g.check_for_min(2);
        g.check_for_max(-1);
        g.check_for_max(5);
        Assert.Equal(new[] { 5.0, 2, 5 }, new[] { g.get_integral(), g.get_min_value(), g.get_max_value() });

        foreach (double v in new[] { 1.0, 3, 2 })
        {
            g.set_last_display_value(v);
            g.update_file_data();
        }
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
            Assert.Equal(1, devices(g, 2, (int)globals_class.discover_type_options.discover_narrow_ip).rtgom_count());
            Multi_Device md = devices(g, 2);
            Assert.Equal(2, md.rtgom_count());
            List<string> names = null;
            md.get_friendly_names(0, ref names);
            Assert.Equal(new[] { "127.0.4.1:2401", "127.0.4.2:2402" }, names);
            md.get_friendly_names(2, ref names);
            Assert.Equal(new[] { "127.0.4.1", "127.0.4.2" }, names);
            md.get_friendly_names(1, ref names);
            Assert.Equal(new[] { "Alpha\r", "Beta\r" }, names);
            Assert.Same(md.get_rtgom_handle("127.0.4.2:2402"), md.get_rtgom_handle("Beta\r"));
            Assert.Null(md.get_rtgom_handle("Gamma"));

            second.Dispose();
            List<double> values = null;
            Assert.Equal(1, md.get_all_vals("getsampletime", ref values));
            Assert.Equal(new double[] { 500 }, values);
        }

        File.WriteAllText(Path.Combine(inventory, "OneApp_config.txt"), "Discovery Type,1");
        File.WriteAllText(Path.Combine(inventory, "wireless device list.csv"), "127.0.4.1\n");
        Assert.Null(Program.create_screen("chart"));
        Assert.Equal("No RTGOM device found.", Ui.Messages.Single());
    }

    [Fact]
    public void Core_hold_display_100_percent_min_max_and_temperature()
    {
        globals_class g = new globals_class();
        using (meter(1))
        {
            RTG_Interface rtg;
            Multi_Device md = applied(g, out rtg);
            UITextBox label = new UITextBox(), tb = new UITextBox();
            UIButton hold = new UIButton(), min_max = new UIButton(), integrate = new UIButton(), units = new UIButton();

            core.process_hold_button(g, label, hold);
            Assert.True(g.get_display_hold());
            Assert.Equal(Color.Red, hold.BackColor);
            core.process_hold_button(g, label, hold);
            Assert.False(g.get_display_hold());

            core.process_data_display_button(g, label, integrate, null);
            Assert.Equal("W/cm2", label.Text);
            core.process_100perc_button(rtg, g, tb);
            Assert.Equal("100% Set!", tb.Text);
            g.set_display_type(2);
            Assert.Equal("100.000", core.get_display_value(rtg, g));
            g.set_display_type(1);

            string[] steps = new string[3];
            for (int i = 0; i < 3; i++)
            {
                core.process_min_max_button(md, rtg, g, label, tb, min_max, integrate, units, null, null, null, new Timer());
                steps[i] = g.get_display_mode() + min_max.Text + core.get_display_value(rtg, g);
            }
            Assert.Equal(new[] { "2Min1.000e-03", "3Max1.000e-03", "0Min/Max1.000e-03" }, steps);

            g.set_temp_units_celsius(true);
            Assert.Equal("25˚C", core.get_temp(rtg, g));
        }
    }

    [Fact]
    public void Core_record_record_once_stream_and_wireless_list()
    {
        globals_class g = new globals_class();
        using (meter(1))
        {
            RTG_Interface rtg;
            Multi_Device md = applied(g, out rtg);
            g.set_display_type(1);
            g.set_record_interval_secs(0);
            UITextBox label = new UITextBox { Text = "W/cm2" }, tb = new UITextBox();
            UIButton record = new UIButton();

            core.process_record_button(g, md, record, tb, label);
            Assert.Equal("Stop Record", record.Text);
            core.get_display_value(rtg, g);
            core.record_datapoint_if_needed(g, rtg);
            core.process_record_button(g, md, record, tb, label);
            string[] rows = File.ReadAllLines(g.get_recording_file_name());
            Assert.Equal("Time Stamp,W/cm2,Minimum,Maximum,Average", rows[0]);
            Assert.EndsWith(",0.001,0.001,0.001,0.001", rows[1]);

            core.process_record_once_button(g, label);
            Assert.EndsWith(",W/cm2,0.001", File.ReadAllText(Path.Combine(reports, "single_capture_file.csv")).Trim());

            Assert.Equal(0, core.stream_data_to_file(rtg, g, 4));
            Assert.Equal(6, File.ReadAllLines(g.get_recording_file_name()).Length);
        }

        List<string> ip = new List<string> { "127.0.4.7", "127.0.4.8" }, port = new List<string> { "2407", "2408" };
        Assert.Equal(0, core.write_network_address_file(g, ip, port));
        List<string> ip_read = null, port_read = null;
        Assert.Equal(0, core.read_network_address_file(g, ref ip_read, ref port_read));
        Assert.Equal(ip.Concat(port), ip_read.Concat(port_read));
        Assert.True(core.good_light_stack_levels(1, "", "5", "3"));
        Assert.False(core.good_light_stack_levels(2, "", "5", "3"));
        Assert.False(core.good_light_stack_levels(3, "x", "3", "5"));
    }
}
