/*
 * Holds the settings read from the configuration together with the running state the screens
 * share, mostly as plain fields behind get and set pairs. create_home builds one instance, passes
 * it to the configuration reader, to Multi_Device.scan_for_devices (which reads the discovery
 * type, transport type and UDP retries) and to apply_device_settings, then hands it to the home
 * window. So every part reads and writes the same object. A few methods do more than store a
 * value. The significant-figure count is held between 0 and 3, the display type cycles through
 * four modes, minimum, maximum and integral build up sample by sample, and a set of record-row
 * accumulators gathers minimum, maximum, sum and count until clear_file_data starts the next row.
 */
using System;

namespace OneApp
{
    /// <summary>
    /// The settings and running state shared by the screens. The configuration file fills the
    /// settings, core_class applies them to the devices, and each screen reads and changes the state.
    /// </summary>
    public class globals_class
    {
        // Discovery Type in the configuration. A narrow discovery keeps the first device found, a
        // broad one every device. Both IP options use UDP and both Bluetooth options Bluetooth.
        public enum discover_type_options
        {
            /// <summary>
            /// scan_for_devices compares get_discovery_type against these numbers. Values 0 and 2
            /// make it keep only the first meter found, while 1, 3 or any other stored number keep
            /// every meter found on the transport.
            /// </summary>
            discover_narrow_ip = 0,
            discover_broad_ip = 1,
            discover_narrow_bluetooth = 2,
            discover_broad_bluetooth = 3
        }

        // Numbered as RTG_Interface.initialize_interface takes them.
        public enum transport_type_options
        {
            /// <summary>
            /// scan_for_devices has a branch for serial (0) and one for udp (2). When
            /// transport_type holds 1, neither branch runs, the scan returns 0 and create_home
            /// shows its no-device message.
            /// </summary>
            serial = 0,
            bluetooth = 1,
            udp = 2
        }

        // How a device is named in legends, lists and file headers: its network name (serial port,
        // or address:port), the friendly name the device reports, or its address alone.
        public enum friendly_name_type_options
        {
            /// <summary>
            /// get_friendly_name returns the whole network name for udp_port_number, the device's
            /// own reply for device_friendly_name, and the part before the first colon for
            /// ip_address. A serial name such as COM3 has no colon, so it comes back unchanged
            /// under ip_address. create_home names the first meter under udp_port_number, which is
            /// also the first type get_rtgom_handle tries.
            /// </summary>
            udp_port_number = 0,
            device_friendly_name = 1,
            ip_address = 2
        }

        //configuration settings
        int sig_figs;
        int display_type;
        int sample_time_ms;
        int feedback_res_number;
        int home_screen_index;
        int factor_index;
        int record_interval_secs;
        bool five_volt_bias_on;
        int chart_type_index;
        int chart_datapoint_ms;
        int light_stack_mode_index;
        double light_stack_target_level;
        double light_stack_warning_level;
        double light_stack_error_level;
        bool use_scientific_notation;
        int min_max_mode;
        int integrate_mode;
        int friendly_name_type;
        int discovery_type;
        int transport_type;
        int recording_mode;
        /// <summary>
        /// Passed to RTG_Interface.initialize_interface for each address in the wireless list
        /// during a UDP scan. It is read only when that scan runs.
        /// </summary>
        int udp_retries;
        string y_axis_label_light_level;
        bool y_axis_scale_manual;
        double y_axis_minimum;
        double y_axis_maximum;
        int temp_display_index;
        bool temp_units_celsius;
        bool stream_enabled;
        int flash_profile_time_ms;
        int beacon_default_strobes;

        //calibration factor in use
        string factor_description = "N/A";
        string factor_sensitivity = "N/A";
        string factor_units = "N/A";

        //display state
        int display_mode;
        bool display_hold;
        double display_value;
        double last_display_value;
        string last_display_string;
        /// <summary>
        /// increment_integral only ever adds to this value. Clearing the integral takes
        /// set_integral(0).
        /// </summary>
        double integral;
        /// <summary>
        /// min_value and max_value start at the field default of 0. check_for_min and check_for_max
        /// only replace a value that is strictly beyond them. So with no seed from set_min_value,
        /// samples 2 and 3 leave the minimum at 0.
        /// </summary>
        double min_value;
        double max_value;
        double last_device_temp;
        bool comm_error;

        //recording state
        bool recording;
        string recording_file_name;
        /// <summary>
        /// Timestamps are kept as long counts; this class never compares them with a clock.
        /// last_chart_timestamp is the only one it writes itself, in clear_chart_data.
        /// </summary>
        long last_record_timestamp;
        long last_chart_timestamp;
        long last_user_activity_timestamp;
        /// <summary>
        /// Record-row accumulators. They fill through update_file_data and are read through the
        /// file_dp getters, until clear_file_data starts them over.
        /// </summary>
        double file_dp_min;
        double file_dp_max;
        double file_dp_sum;
        int file_dp_count;

        //screen state
        bool chart_active;
        bool reset_chart;
        bool reset_chart_integral;
        bool y_axis_changed;
        bool update_info;
        bool been_to_settings;
        bool in_recording_app;
        bool back_from_cal_factors;
        bool cal_factor_super_user;
        bool flash_integrate_active;
        bool rescan_devices;
        bool beacon_enabled;
        bool flash_enabled;
        bool cli_enabled;
        bool ignore_click;

        // The home window's bounds: the screens dock to its right edge.
        int home_top;
        int home_left;
        int home_width;

        /// <summary>
        /// Starts the row accumulators at their infinities instead of the field defaults of 0.
        /// Without this, a first row of all-negative values would report a maximum of 0.
        /// </summary>
        public globals_class()
        {
            clear_file_data();
        }

        public int get_sig_figs() { return sig_figs; }
        public void set_sig_figs(int value) { sig_figs = value; }

        /// <summary>
        /// Figures run from 0 to 3, the range get_number and get_scientific_notation format.
        /// </summary>
        public void increase_sig_figs()
        {
            // Increasing at 3 does nothing and decreasing at 0 does nothing, so the count never
            // leaves 0 to 3. A value above 3 set directly through set_sig_figs can still only go
            // down.
            if (sig_figs < 3)
            {
                sig_figs++;
            }
        }

        public void decrease_sig_figs()
        {
            if (sig_figs > 0)
            {
                sig_figs--;
            }
        }

        public int get_display_type() { return display_type; }
        public void set_display_type(int value) { display_type = value; }

        /// <summary>
        /// Steps through current (0), light level (1), % transmission (2) and OD (3), then back to
        /// current.
        /// </summary>
        public void rotate_display_type()
        {
            // The remainder wraps the fourth mode back to the first: 3 gives (3 + 1) % 4 = 0. A
            // number outside the range stored by set_display_type, such as 5, rotates to 6 % 4 = 2
            // and so rejoins the cycle.
            display_type = (display_type + 1) % 4;
        }

        public string get_display_label_text()
        {
            // The cases follow the order rotate_display_type steps through. Any display_type
            // outside 0 to 3 falls to the default and gets an empty label.
            switch (display_type)
            {
                case 0:
                    return "Current (Amps)";
                case 1:
                    return "Light Level";
                case 2:
                    return "% Transmission";
                case 3:
                    return "Optical Density";
                default:
                    return "";
            }
        }

        public int get_sample_time_ms() { return sample_time_ms; }
        public void set_sample_time_ms(int value) { sample_time_ms = value; }

        public int get_feedback_res_number() { return feedback_res_number; }
        public void set_feedback_res_number(int value) { feedback_res_number = value; }

        public int get_home_screen_index() { return home_screen_index; }
        public void set_home_screen_index(int value) { home_screen_index = value; }

        public int get_factor_index() { return factor_index; }
        public void set_factor_index(int value) { factor_index = value; }

        public int get_record_interval_secs() { return record_interval_secs; }
        public void set_record_interval_secs(int value) { record_interval_secs = value; }

        public bool get_five_volt_bias_on() { return five_volt_bias_on; }
        public void set_five_volt_bias_on(bool value) { five_volt_bias_on = value; }

        public int get_chart_type_index() { return chart_type_index; }
        public void set_chart_type_index(int value) { chart_type_index = value; }

        public int get_chart_datapoint_ms() { return chart_datapoint_ms; }
        public void set_chart_datapoint_ms(int value) { chart_datapoint_ms = value; }

        public int get_light_stack_mode_index() { return light_stack_mode_index; }
        public void set_light_stack_mode_index(int value) { light_stack_mode_index = value; }
        public double get_light_stack_target_level() { return light_stack_target_level; }
        public void set_light_stack_target_level(double value) { light_stack_target_level = value; }
        public double get_light_stack_warning_level() { return light_stack_warning_level; }
        public void set_light_stack_warning_level(double value) { light_stack_warning_level = value; }
        public double get_light_stack_error_level() { return light_stack_error_level; }
        public void set_light_stack_error_level(double value) { light_stack_error_level = value; }

        public bool get_use_scientific_notation() { return use_scientific_notation; }
        public void set_use_scientific_notation(bool value) { use_scientific_notation = value; }

        public int get_min_max_mode() { return min_max_mode; }
        public void set_min_max_mode(int value) { min_max_mode = value; }

        public int get_integrate_mode() { return integrate_mode; }
        public void set_integrate_mode(int value) { integrate_mode = value; }

        public int get_friendly_name_type() { return friendly_name_type; }
        public void set_friendly_name_type(int value) { friendly_name_type = value; }

        public int get_discovery_type() { return discovery_type; }
        public void set_discovery_type(int value) { discovery_type = value; }

        public int get_transport_type() { return transport_type; }
        public void set_transport_type(int value) { transport_type = value; }

        public int get_recording_mode() { return recording_mode; }
        public void set_recording_mode(int value) { recording_mode = value; }

        public int get_udp_retries() { return udp_retries; }
        public void set_udp_retries(int value) { udp_retries = value; }

        public string get_y_axis_label_light_level() { return y_axis_label_light_level; }
        public void set_y_axis_label_light_level(string value) { y_axis_label_light_level = value; }

        public bool get_y_axis_scale_manual() { return y_axis_scale_manual; }
        public void set_y_axis_scale_manual(bool value) { y_axis_scale_manual = value; }

        public double get_y_axis_minimum() { return y_axis_minimum; }
        public void set_y_axis_minimum(double value) { y_axis_minimum = value; }

        public double get_y_axis_maximum() { return y_axis_maximum; }
        public void set_y_axis_maximum(double value) { y_axis_maximum = value; }

        public bool get_y_axis_changed() { return y_axis_changed; }
        public void set_y_axis_changed(bool value) { y_axis_changed = value; }

        public int get_temp_display_index() { return temp_display_index; }
        public void set_temp_display_index(int value) { temp_display_index = value; }

        public bool get_temp_units_celsius() { return temp_units_celsius; }
        public void set_temp_units_celsius(bool value) { temp_units_celsius = value; }

        public bool get_stream_enabled() { return stream_enabled; }
        public void set_stream_enabled(bool value) { stream_enabled = value; }

        public int get_flash_profile_time_ms() { return flash_profile_time_ms; }
        public void set_flash_profile_time_ms(int value) { flash_profile_time_ms = value; }

        public int get_beacon_default_strobes() { return beacon_default_strobes; }
        public void set_beacon_default_strobes(int value) { beacon_default_strobes = value; }

        public string get_factor_description() { return factor_description; }
        public void set_factor_description(string value) { factor_description = value; }

        public string get_factor_sensitivity() { return factor_sensitivity; }
        public void set_factor_sensitivity(string value) { factor_sensitivity = value; }

        public string get_factor_units() { return factor_units; }
        public void set_factor_units(string value) { factor_units = value; }

        public int get_display_mode() { return display_mode; }
        public void set_display_mode(int value) { display_mode = value; }

        public bool get_display_hold() { return display_hold; }
        public void set_display_hold(bool value) { display_hold = value; }

        public void set_display_value(double value) { display_value = value; }

        public double get_last_display_value() { return last_display_value; }
        public void set_last_display_value(double value) { last_display_value = value; }

        public string get_last_display_string() { return last_display_string; }
        public void set_last_display_string(string value) { last_display_string = value; }

        public double get_integral() { return integral; }
        public void set_integral(double value) { integral = value; }

        /// <summary>
        /// Adds the value exactly as given, with no scaling by time. Adding 0.5 four times gives an
        /// integral of 2.0.
        /// </summary>
        public void increment_integral(double value)
        {
            integral += value;
        }

        public double get_min_value() { return min_value; }
        public void set_min_value(double value) { min_value = value; }

        /// <summary>
        /// A value equal to the current minimum leaves it unchanged, and check_for_max works the
        /// same way at the top.
        /// </summary>
        public void check_for_min(double value)
        {
            if (value < min_value)
            {
                min_value = value;
            }
        }

        public double get_max_value() { return max_value; }
        public void set_max_value(double value) { max_value = value; }

        public void check_for_max(double value)
        {
            if (value > max_value)
            {
                max_value = value;
            }
        }

        public double get_last_device_temp() { return last_device_temp; }
        public void set_last_device_temp(double value) { last_device_temp = value; }

        public void set_comm_error(bool value) { comm_error = value; }

        public bool get_recording() { return recording; }
        public void set_recording(bool value) { recording = value; }

        public string get_recording_file_name() { return recording_file_name; }
        public void set_recording_file_name(string value) { recording_file_name = value; }

        public long get_last_record_timestamp() { return last_record_timestamp; }
        public void set_last_record_timestamp(long value) { last_record_timestamp = value; }

        public long get_last_chart_timestamp() { return last_chart_timestamp; }
        public void set_last_chart_timestamp(long value) { last_chart_timestamp = value; }

        public void set_last_user_activity_timestamp(long value) { last_user_activity_timestamp = value; }

        /// <summary>
        /// Folds the last display value into the minimum, maximum and average of the next record
        /// row.
        /// </summary>
        public void update_file_data()
        {
            // The minimum starts at positive infinity and the maximum at negative infinity, so the
            // first value after a clear sets both. For example, values 2, 5 and 3 give a minimum
            // of 2, a maximum of 5, a sum of 10, a count of 3 and an average of 10 / 3, about
            // 3.33.
            if (last_display_value < file_dp_min)
            {
                file_dp_min = last_display_value;
            }
            if (last_display_value > file_dp_max)
            {
                file_dp_max = last_display_value;
            }
            // Every call adds to the sum and the count, repeats included. The average is therefore
            // weighted by how often a value was folded in.
            file_dp_sum += last_display_value;
            file_dp_count++;
        }

        public void clear_file_data()
        {
            // If a row is read before any update_file_data call, get_file_dp_min returns positive
            // infinity and get_file_dp_max negative infinity. get_file_dp_avg returns 0 in that
            // case.
            file_dp_min = Double.PositiveInfinity;
            file_dp_max = Double.NegativeInfinity;
            file_dp_sum = 0;
            file_dp_count = 0;
        }

        public double get_file_dp_min() { return file_dp_min; }
        public double get_file_dp_max() { return file_dp_max; }

        public double get_file_dp_avg()
        {
            // With no samples the sum is also 0, and 0.0 / 0 in double arithmetic gives NaN. This
            // branch returns 0 instead.
            if (file_dp_count == 0)
            {
                return 0;
            }
            return file_dp_sum / file_dp_count;
        }

        /// <summary>
        /// The chart starts over: its next point is due at once and its series are rebuilt.
        /// </summary>
        public void clear_chart_data()
        {
            // reset_chart stays true until set_reset_chart(false) is called. Calling this method
            // again before that only sets the timestamp back to 0 once more.
            last_chart_timestamp = 0;
            reset_chart = true;
        }

        public bool get_chart_active() { return chart_active; }
        public void set_chart_active(bool value) { chart_active = value; }

        public bool get_reset_chart() { return reset_chart; }
        public void set_reset_chart(bool value) { reset_chart = value; }

        public bool get_reset_chart_integral() { return reset_chart_integral; }
        public void set_reset_chart_integral(bool value) { reset_chart_integral = value; }

        public bool get_update_info() { return update_info; }
        public void set_update_info(bool value) { update_info = value; }

        public void set_been_to_settings(bool value) { been_to_settings = value; }
        public void set_in_recording_app(bool value) { in_recording_app = value; }
        public void set_back_from_cal_factors(bool value) { back_from_cal_factors = value; }
        public void set_cal_factor_super_user(bool value) { cal_factor_super_user = value; }
        public void set_flash_integrate_active(bool value) { flash_integrate_active = value; }
        public void set_rescan_devices(bool value) { rescan_devices = value; }
        public void set_beacon_enabled(bool value) { beacon_enabled = value; }
        public void set_flash_enabled(bool value) { flash_enabled = value; }
        public void set_cli_enabled(bool value) { cli_enabled = value; }

        public bool get_ignore_click() { return ignore_click; }

        public int get_home_top() { return home_top; }
        public void set_home_top(int value) { home_top = value; }

        public int get_home_left() { return home_left; }
        public void set_home_left(int value) { home_left = value; }

        public int get_home_width() { return home_width; }
        public void set_home_width(int value) { home_width = value; }

        /// <summary>
        /// The folder under the user's documents that holds Inventory (configuration, wireless
        /// list, info) and Reports (recordings).
        /// </summary>
        public string get_home_directory()
        {
            return "TALDERIX";
        }

        public string get_app_ver_string()
        {
            // The version comes from the assembly's metadata through reflection, not from any
            // field here. Version.ToString() joins its defined parts with dots.
            return typeof(globals_class).Assembly.GetName().Version.ToString();
        }
    }
}
