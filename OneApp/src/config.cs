/*
 * Keeps the application's settings in a text file of "name,value" lines and moves them to and from
 * the globals_class instance held in g. read_software_configuration feeds each line of the file to
 * interpret_configuration_line, which matches the name exactly and calls the matching setter on g.
 * write_software_configuration does the reverse, writing one line per setting from g's getters.
 * read_config_entry and the three get_ methods after it read one integer straight from the file
 * instead of going through g's setters. g must be assigned before any of these run, since the file
 * name and every value pass through it.
 */
using System;
using System.Globalization;

namespace OneApp
{
    /// <summary>
    /// Holds no setting values itself apart from the two references below; every value lives in g,
    /// and this class only parses and formats them.
    /// </summary>
    class config
    {

        /// <summary>
        /// Created by the constructor and used only to build the configuration file's path. The
        /// write, read and single-entry methods make the same call with the same arguments, so all
        /// three work on one file.
        /// </summary>
        core_class core_c = null;

        /// <summary>
        /// Settings store that interpret_configuration_line fills and write_software_configuration
        /// reads. The constructor does not set it, so a caller must assign it before reading,
        /// writing or interpreting.
        /// </summary>
        public globals_class g { get; set; }

        public config()
        {
            core_c = new core_class();
        }

        /// <summary>
        /// Splits the line on every comma, so strings[0] is the setting name and strings[1] its
        /// value. The name must match exactly, case and spaces included, and a line with an unknown
        /// name changes nothing. Each branch starts from a default. If the value is missing (no
        /// comma, so strings[1] throws IndexOutOfRangeException) or is not a number, the exception
        /// is swallowed and the default is passed on. The names are distinct literals, so at most
        /// one branch runs for a line.
        /// </summary>
        public void interpret_configuration_line(string cfg_line)
        {
            String[] strings;

            strings = cfg_line.Split(',');

            if (strings[0].Equals("Significant Figures"))
            {
                // Default of 3 when the value can't be read, so both "Significant Figures,abc" and
                // a bare "Significant Figures" set 3. Most other integer settings below default to
                // 0 instead.
                int i = 3;

                try
                {
                    // Convert.ToInt32 accepts only whole numbers such as "4" or "-2". "4.0" throws
                    // FormatException and a value beyond the Int32 range throws OverflowException;
                    // both are caught below.
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_sig_figs(i);
            }


            if (strings[0].Equals("Display Type"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_display_type(i);
            }


            if (strings[0].Equals("Sample Time(ms)"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                g.set_sample_time_ms(i);
            }


            if (strings[0].Equals("Feedback Resistor Number"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_feedback_res_number(i);
            }


            if (strings[0].Equals("Home Screen Index"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_home_screen_index(i);
            }


            if (strings[0].Equals("Factor Number"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                // The file counts this number from 1 while g keeps a 0-based index, so "Factor
                // Number,3" stores index 2; write_software_configuration adds the 1 back. An
                // unreadable value leaves i at 0 and so passes -1.
                g.set_factor_index(i - 1);

            }

            if (strings[0].Equals("Smart Detector Factor Number"))
            {
                try
                {
                    Convert.ToInt32(strings[1]);
                }
                catch { }


            }


            if (strings[0].Equals("Record Interval (secs)"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_record_interval_secs(i);
            }



            if (strings[0].Equals("Five Volt Bias"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                // Only exactly 1 turns the bias on; 0, 2, any other number or an unreadable value
                // turn it off. This matches the "1" or "0" that write_software_configuration
                // emits.
                if (i == 1)
                {
                    g.set_five_volt_bias_on(true);
                }
                else
                {
                    g.set_five_volt_bias_on(false);
                }
            }



            if (strings[0].Equals("Trend Chart Type"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_chart_type_index(i);
            }


            if (strings[0].Equals("Chart Data Point (ms)"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                g.set_chart_datapoint_ms(i);
            }


            if (strings[0].Equals("Light Stack Mode"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                g.set_light_stack_mode_index(i);
            }


            if (strings[0].Equals("Light Stack Target Level"))
            {
                double f = 0.0;

                try
                {
                    // Parsed with the invariant culture so "0.5" reads the same on machines whose
                    // decimal mark is a comma, matching the culture the writer uses. A value such
                    // as "1,5" has already been cut at the comma by the split, leaving "1".
                    f = Convert.ToDouble(strings[1], CultureInfo.InvariantCulture);
                }
                catch
                { }

                g.set_light_stack_target_level(f);
            }


            if (strings[0].Equals("Light Stack Warning Level"))
            {
                double f = 0.0;

                try
                {
                    f = Convert.ToDouble(strings[1], CultureInfo.InvariantCulture);
                }
                catch
                { }

                g.set_light_stack_warning_level(f);
            }



            if (strings[0].Equals("Light Stack Error Level"))
            {
                double f = 0.0;

                try
                {
                    f = Convert.ToDouble(strings[1], CultureInfo.InvariantCulture);
                }
                catch
                { }

                g.set_light_stack_error_level(f);
            }


            if (strings[0].Equals("Brightness Index"))
            {
                try
                {
                    Convert.ToInt32(strings[1]);
                }
                catch { }


            }


            if (strings[0].Equals("Power Save Timeout1 (secs)"))
            {
                try
                {
                    Convert.ToInt32(strings[1]);
                }
                catch { }


            }


            if (strings[0].Equals("Power Save Timeout2 (secs)"))
            {
                try
                {
                    Convert.ToInt32(strings[1]);
                }
                catch { }


            }


            if (strings[0].Equals("Use Scientific Notation"))
            {

                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                // Same rule as Five Volt Bias: 1 gives true, anything else false.
                if (i == 1)
                {
                    g.set_use_scientific_notation(true);
                }
                else
                {
                    g.set_use_scientific_notation(false);
                }
            }




            if (strings[0].Equals("Min-Max Mode"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_min_max_mode(i);
            }


            if (strings[0].Equals("Use Smart Detector"))
            {

                try
                {
                    Convert.ToInt32(strings[1]);
                }
                catch { }






            }


            if (strings[0].Equals("Only Allow Smart Detector"))
            {
                try
                {
                    Convert.ToInt32(strings[1]);
                }
                catch { }


            }


            if (strings[0].Equals("Integrate Mode"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_integrate_mode(i);
            }


            if (strings[0].Equals("Friendly Name Type"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                g.set_friendly_name_type(i);
            }


            if (strings[0].Equals("Discovery Type"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                // The transport is chosen from the discovery type read back from g, not from i
                // directly. Both IP discovery kinds select UDP and both Bluetooth kinds select
                // Bluetooth. Any other value leaves the transport as it was. get_transport_type
                // applies the same mapping to the value stored in the file.
                g.set_discovery_type(i);

                if (g.get_discovery_type() == (int)globals_class.discover_type_options.discover_narrow_ip)
                {
                    g.set_transport_type((int)globals_class.transport_type_options.udp);
                }
                if (g.get_discovery_type() == (int)globals_class.discover_type_options.discover_broad_ip)
                {
                    g.set_transport_type((int)globals_class.transport_type_options.udp);
                }
                if (g.get_discovery_type() == (int)globals_class.discover_type_options.discover_narrow_bluetooth)
                {
                    g.set_transport_type((int)globals_class.transport_type_options.bluetooth);
                }
                if (g.get_discovery_type() == (int)globals_class.discover_type_options.discover_broad_bluetooth)
                {
                    g.set_transport_type((int)globals_class.transport_type_options.bluetooth);
                }
            }



            if (strings[0].Equals("Recording Mode"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                g.set_recording_mode(i);
            }



            if (strings[0].Equals("UDP Retries"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                g.set_udp_retries(i);
            }



            if (strings[0].Equals("Y-Axis Label Light Level"))
            {
                String s = null;

                try
                {
                    // Splitting with a count of 2 keeps everything after the first comma. So
                    // "Y-Axis Label Light Level,Lux, avg" gives "Lux, avg", where strings[1] would
                    // give only "Lux". With no comma the index throws, and s stays null and
                    // reaches the setter as null.
                    s = cfg_line.Split(new char[] { ',' }, 2)[1];
                }
                catch { }

                g.set_y_axis_label_light_level(s);
            }


            if (strings[0].Equals("Y-Axis Manual"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                if (i == 1)
                {
                    g.set_y_axis_scale_manual(true);
                }
                else
                {
                    g.set_y_axis_scale_manual(false);
                }
            }



            if (strings[0].Equals("Y-Axis Minimum"))
            {
                double f = 0.0;

                try
                {
                    f = Convert.ToDouble(strings[1], CultureInfo.InvariantCulture);
                }
                catch { }

                g.set_y_axis_minimum(f);
            }


            if (strings[0].Equals("Y-Axis Maximum"))
            {
                // The default maximum is 10.0 rather than 0.0, so when both limits are unreadable
                // the range is 0 to 10.
                double f = 10.0;

                try
                {
                    f = Convert.ToDouble(strings[1], CultureInfo.InvariantCulture);
                }
                catch { }

                g.set_y_axis_maximum(f);
            }


            if (strings[0].Equals("Temperature Display Mode"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch { }

                g.set_temp_display_index(i);
            }


            if (strings[0].Equals("Temperature Display Celsius"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                if (i == 1)
                {
                    g.set_temp_units_celsius(true);
                }
                else
                {
                    g.set_temp_units_celsius(false);
                }
            }



            if (strings[0].Equals("Stream Enabled"))
            {

                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                if (i == 1)
                {
                    g.set_stream_enabled(true);
                }
                else
                {
                    g.set_stream_enabled(false);
                }
            }


            if (strings[0].Equals("Flash Profile Time (ms)"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_flash_profile_time_ms(i);
            }


            if (strings[0].Equals("Default Beacon Strobes"))
            {
                int i = 0;

                try
                {
                    i = Convert.ToInt32(strings[1]);
                }
                catch
                { }

                g.set_beacon_default_strobes(i);
            }


        }


        /// <summary>
        /// Overwrites the file (append is false) with one "name,value" line per setting. The reader
        /// matches by name, so the order of lines carries no meaning. Returns 0 on success and 1 if
        /// any step throws, for example when the path can't be opened.
        /// </summary>
        public int write_software_configuration()
        {
            try
            {
                String filename = core_c.get_file_name(g, "Inventory", "OneApp_config", "txt", false);

                System.IO.StreamWriter file = new System.IO.StreamWriter(filename, false);

                file.WriteLine("Significant Figures," + String.Format("{0:N0}", g.get_sig_figs()));

                file.WriteLine("Display Type," + String.Format("{0:N0}", g.get_display_type()));


                // N0 formatting inserts group separators, for example 12500 becomes "12,500" (the
                // invariant culture's comma, whatever the user's). That comma would split the value
                // into "12" and "500", so it is stripped here. Values below 1000 need no stripping.
                String str = String.Format(CultureInfo.InvariantCulture, "{0:N0}", g.get_sample_time_ms()).Replace(",", "");

                file.WriteLine("Sample Time(ms)," + str);

                file.WriteLine("Feedback Resistor Number," + String.Format("{0:N0}", g.get_feedback_res_number()));

                file.WriteLine("Home Screen Index," + String.Format("{0:N0}", g.get_home_screen_index()));

                // Adds 1 so the file holds the 1-based number that interpret_configuration_line
                // turns back into an index; index 0 is written as "Factor Number,1".
                file.WriteLine("Factor Number," + String.Format("{0:N0}", (g.get_factor_index() + 1)));

                // Goes through the same separator stripping as the sample time, so 3600 seconds is
                // written as "3600", not "3,600".
                str = String.Format(CultureInfo.InvariantCulture, "{0:N0}", g.get_record_interval_secs()).Replace(",", "");

                file.WriteLine("Record Interval (secs)," + str);

                // Booleans are written as 1 or 0. The reader treats 1 as true and every other
                // value as false, so these two forms round-trip.
                if (g.get_five_volt_bias_on())
                {
                    file.WriteLine("Five Volt Bias,1");
                }
                else
                {
                    file.WriteLine("Five Volt Bias,0");
                }

                file.WriteLine("Trend Chart Type," + String.Format("{0:N0}", g.get_chart_type_index()));

                str = String.Format(CultureInfo.InvariantCulture, "{0:N0}", g.get_chart_datapoint_ms()).Replace(",", "");

                file.WriteLine("Chart Data Point (ms)," + str);

                file.WriteLine("Light Stack Mode," + String.Format("{0:N0}", g.get_light_stack_mode_index()));

                file.WriteLine("Light Stack Target Level," + String.Format(CultureInfo.InvariantCulture, "{0:R}", g.get_light_stack_target_level()));

                file.WriteLine("Light Stack Warning Level," + String.Format(CultureInfo.InvariantCulture, "{0:R}", g.get_light_stack_warning_level()));

                file.WriteLine("Light Stack Error Level," + String.Format(CultureInfo.InvariantCulture, "{0:R}", g.get_light_stack_error_level()));

                if (g.get_use_scientific_notation())
                {
                    file.WriteLine("Use Scientific Notation,1");
                }
                else
                {
                    file.WriteLine("Use Scientific Notation,0");
                }

                file.WriteLine("Min-Max Mode," + String.Format("{0:N0}", g.get_min_max_mode()));

                file.WriteLine("Integrate Mode," + String.Format("{0:N0}", g.get_integrate_mode()));

                file.WriteLine("Friendly Name Type," + String.Format("{0:N0}", g.get_friendly_name_type()));

                file.WriteLine("Discovery Type," + String.Format("{0:N0}", g.get_discovery_type()));

                file.WriteLine("Recording Mode," + String.Format("{0:N0}", g.get_recording_mode()));

                file.WriteLine("UDP Retries," + String.Format("{0:N0}", g.get_udp_retries()));

                // The label is written raw. On reload everything after the first comma is read
                // back, commas in the label included.
                file.WriteLine("Y-Axis Label Light Level," + g.get_y_axis_label_light_level());

                if (g.get_y_axis_scale_manual())
                {
                    file.WriteLine("Y-Axis Manual,1");
                }
                else
                {
                    file.WriteLine("Y-Axis Manual,0");
                }

                // Without digit groups and with a point for decimals whatever the culture, so the
                // comma after the name stays the only one, and the value reads back the same.
                file.WriteLine("Y-Axis Minimum," + String.Format(CultureInfo.InvariantCulture, "{0:F6}", g.get_y_axis_minimum()));

                // F6 fixes six decimals, so 10 is written as "10.000000" and 0.1234567 is rounded
                // to "0.123457", which is the value that reads back.
                file.WriteLine("Y-Axis Maximum," + String.Format(CultureInfo.InvariantCulture, "{0:F6}", g.get_y_axis_maximum()));

                file.WriteLine("Temperature Display Mode," + String.Format("{0:N0}", g.get_temp_display_index()));

                if (g.get_temp_units_celsius())
                {
                    file.WriteLine("Temperature Display Celsius,1");
                }
                else
                {
                    file.WriteLine("Temperature Display Celsius,0");
                }

                if (g.get_stream_enabled())
                {
                    file.WriteLine("Stream Enabled,1");
                }
                else
                {
                    file.WriteLine("Stream Enabled,0");
                }

                str = String.Format(CultureInfo.InvariantCulture, "{0:N0}", g.get_flash_profile_time_ms()).Replace(",", "");

                file.WriteLine("Flash Profile Time (ms)," + str);

                str = String.Format(CultureInfo.InvariantCulture, "{0:N0}", g.get_beacon_default_strobes()).Replace(",", "");

                file.WriteLine("Default Beacon Strobes," + str);

                file.Close();
            }
            catch
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Replays every line of the file through interpret_configuration_line. A setting absent
        /// from the file keeps whatever g already held, and if a name appears twice the later line
        /// wins. Returns 0 when the whole file was read, and 1 if opening or reading failed or any
        /// line's handling threw; lines before that point have already been applied to g.
        /// </summary>
        public int read_software_configuration()
        {
            try
            {
                String filename = core_c.get_file_name(g, "Inventory", "OneApp_config", "txt", false);

                System.IO.StreamReader file = new System.IO.StreamReader(filename);

                String lineread;

                while ((lineread = file.ReadLine()) != null)
                {
                    interpret_configuration_line(lineread);
                }

                file.Close();
            }
            catch
            {
                return 1;
            }

            return 0;
        }


        /// <summary>
        /// Scans the file for the first line whose name equals config_string and returns its value
        /// as an integer, or 0 if the value can't be read. It returns -1 if the file couldn't be
        /// opened or read, and -2 if no line had that name, so callers test for a negative result.
        /// The first match wins here, while read_software_configuration lets the last one win.
        /// </summary>
        public int read_config_entry(String config_string)
        {
            try
            {
                String filename = core_c.get_file_name(g, "Inventory", "OneApp_config", "txt", false);

                System.IO.StreamReader file = new System.IO.StreamReader(filename);

                String lineread;

                while ((lineread = file.ReadLine()) != null)
                {
                    String[] strings;

                    strings = lineread.Split(',');

                    if (strings[0].Equals(config_string))
                    {
                        int i = 0;

                        try
                        {
                            i = Convert.ToInt32(strings[1]);
                        }
                        catch { }

                        // Closed here because the return leaves the loop before the Close further
                        // down runs.
                        file.Close();

                        return i;
                    }
                }

                file.Close();
            }
            catch
            {
                return -1;
            }

            return -2;
        }


        /// <summary>
        /// Derives the transport from the discovery type saved in the file, using the same mapping
        /// interpret_configuration_line applies to g. A failure or an unmatched value gives UDP;
        /// for example, a missing file makes read_config_entry return -1, which falls through to
        /// UDP.
        /// </summary>
        public int get_transport_type()
        {
            int dt = read_config_entry("Discovery Type");

            if (dt >= 0)
            {
                if (dt == (int)globals_class.discover_type_options.discover_narrow_ip)
                {
                    return (int)globals_class.transport_type_options.udp;
                }
                if (dt == (int)globals_class.discover_type_options.discover_broad_ip)
                {
                    return (int)globals_class.transport_type_options.udp;
                }
                if (dt == (int)globals_class.discover_type_options.discover_narrow_bluetooth)
                {
                    return (int)globals_class.transport_type_options.bluetooth;
                }
                if (dt == (int)globals_class.discover_type_options.discover_broad_bluetooth)
                {
                    return (int)globals_class.transport_type_options.bluetooth;
                }
            }

            return (int)globals_class.transport_type_options.udp;
        }


        /// <summary>
        /// Returns the stored friendly name type, or the udp_port_number option when the file or
        /// the entry can't be read. An unreadable value comes back from read_config_entry as 0,
        /// which passes the test and is returned as 0.
        /// </summary>
        public int get_friendly_name_type()
        {
            int fnt = read_config_entry("Friendly Name Type");

            if (fnt >= 0)
            {
                return fnt;
            }

            return (int)globals_class.friendly_name_type_options.udp_port_number; // 0
        }


        /// <summary>
        /// Any stored value of 0 or more is returned as it is, including numbers that match none of
        /// the discovery options. A negative result, meaning no file or no entry, falls back to
        /// narrow IP discovery.
        /// </summary>
        public int get_discovery_type()
        {
            int dt = read_config_entry("Discovery Type");

            if (dt >= 0)
            {
                return dt;
            }

            return (int)globals_class.discover_type_options.discover_narrow_ip; // 0
        }
    }
}
