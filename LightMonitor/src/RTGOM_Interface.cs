/*
 * Keeps a table of up to 255 light meters and routes requests to them by the id string each meter
 * is known by. Devices occupy slots 0 to number_of_RTGOMs-1 of the rtgom array. Every public
 * lookup scans those slots for an exact id match and returns a method-specific error value when
 * none is found. get_device_list fills the table through the USB and wireless open routines, and
 * the getters then read from it. Commands go through sendRTGOMcmd, which retries the lower-level
 * send while it reports the port busy.
 */
using std;
using System;
using System.Net.Sockets;

partial class rtgom_interface
{
    /// <summary>
    /// Fixed pool of device records, where only the first number_of_RTGOMs entries are meaningful.
    /// RTGOM_struct is a value type, so fields must be changed through the array index, as in
    /// rtgom[i].defined = false. A copy taken into a local would not update the table.
    /// </summary>
    rtgom_interface.RTGOM_struct[] rtgom = new RTGOM_struct[255];

    /// <summary>
    /// Per-device record holding connection handles, calibration scale factors, the latest readings
    /// and identity strings. It needs unsafe only for the raw com_port_handle pointer.
    /// </summary>
    private unsafe struct RTGOM_struct
    {
        public bool defined;
        public string id;
        public string ip_address;
        public int UDP_port_number;
        public System.Net.Sockets.UdpClient sendingUdpClient;
        public System.Net.Sockets.UdpClient receivingUdpClient;
        public bool COM_port_busy;
        public bool IP_port_busy;
        public void* com_port_handle;
        public int com_port_number;
        public bool cal_factor_set;
        public double optical_density_scale_factor;
        public double current_scale_factor;
        public double ambient_temp_scale_factor;
        public double microcontroller_temp_scale_factor;
        public double percent_transmission_scale_factor;
        public double voltage_scale_factor;
        public double calibrated_reading_scale_factor;
        public double optical_density;
        public double diode_current;
        public double voltage;
        public double calibrated_reading;
        public double percent_transmission;
        public double microcontroller_temp;
        public double ambient_temp;
        public double exposure;
        public double peak_calibrated_reading;
        public double average_calibrated_reading;
        public string model_name;
        public string firmware_version;
        public string serial_number;
        public int flash_voltage_sensitivity;
        public int feedback_resistor_number;

    }

    /// <summary>
    /// Busy flags are indexed by COM port number, not by table slot, so port numbers must stay
    /// within 0 to 254.
    /// </summary>
    bool[] RTGOMBusy = new bool[255];

    int delay_after_first_char_ms;

    bool IP_port_busy;

    string root_sub_dir;

    /// <summary>
    /// Count of filled slots at the front of rtgom. It also bounds every id search, so a search
    /// that finds nothing ends with i == number_of_RTGOMs.
    /// </summary>
    int number_of_RTGOMs;


    /// <summary>
    /// Marks all 255 slots undefined and clears every busy flag before any device is opened.
    /// root_sub_folder is only stored.
    /// </summary>
    public rtgom_interface(string root_sub_folder)
    {
        int i;

        delay_after_first_char_ms = 50;

        for (i = 0; i < 255; i = i + 1)
        {
            rtgom[i].defined = false;
            RTGOMBusy[i] = false;
        }

        IP_port_busy = false;
        root_sub_dir = root_sub_folder;
        number_of_RTGOMs = 0;
    }
    public unsafe string[] get_device_list(bool rescan)
    {
        int loopi;
        string[] names;
        int device_count;

        // With rescan, each listed device is marked undefined and its COM handle is closed before
        // the open routines run again. Without rescan, the open routines run on top of the
        // existing table.
        if (rescan == true)
        {
            for (loopi = 0; loopi < number_of_RTGOMs; loopi++)
            {
                rtgom[loopi].defined = false;

                if (rtgom[loopi].com_port_handle != null)
                {
                    Module1.CloseHandle(rtgom[loopi].com_port_handle);
                }
            }
        }

        open_all_USB_RTGOMs_found();
        open_all_wireless_RTGOMs_found();

        device_count = number_of_RTGOMs;

        names = new string[device_count];

        // With no devices the result is null. refresh_device_names returns an empty array in the
        // same case.
        if (device_count == 0)
        {
            return (null);
        }

        for (loopi = 0; loopi < device_count; loopi++)
        {
            names[loopi] = rtgom[loopi].id;
        }
        return (names);
    }
    public string[] refresh_device_names()
    {
        string[] names;
        int device_count = number_of_RTGOMs;
        int i;

        names = new string[device_count];

        for (i = 0; i < device_count; i = i + 1)
        {
            names[i] = rtgom[i].id;
        }

        return (names);
    }
    /// <summary>
    /// Looks up the slot by exact id and returns 1 when none matches. Otherwise it sends with
    /// firstCharBehavior 0, read_only false and wait_for_return true, so the reply lands in
    /// retstring.
    /// </summary>
    public unsafe double send_rtgom_cmd(string meter_id, sbyte* cmdstring, sbyte* retstring)
    {
        int loop_dev;

        for (loop_dev = 0; loop_dev < number_of_RTGOMs; loop_dev++)
        {
            if (rtgom[loop_dev].id == meter_id) break;
        }

        if (loop_dev == number_of_RTGOMs)
        {
            return (1);
        }

        return (sendRTGOMcmd(loop_dev, 0, false, true, cmdstring, retstring));
    }
    public double captureflash_all(string[] meter_id, int trigger_type, int trigger_level, double min_light_level,
                                int time_out_secs, int voltage_gain_stage, int trigger_offset_ms, int duration_ms,
                                int capture_to_flash, int capture_only_above_min)
    {
        int i, j;
        int volt_stage;

        // A null list returns 1 before any meter is touched.
        if (meter_id == null)
        {
            return (1);
        }

        for (i = 0; i < meter_id.Length; i++)
        {

            for (j = 0; j < number_of_RTGOMs; j++)
            {
                if (rtgom[j].id == meter_id[i]) break;
            }

            // An unknown id returns unknown_meter at once. Meters earlier in the list have already
            // been started, and the busy flags below are left as they are.
            if (j == number_of_RTGOMs)
            {
                return (unknown_meter);
            }

            // Gain stage 0 means the stored sensitivity plus one, so a stored sensitivity of 2
            // gives stage 3. Any other value is passed through unchanged.
            if (voltage_gain_stage == 0)
            {
                volt_stage = get_flash_voltage_sensitivity(meter_id[i]) + 1;
            }
            else
            {
                volt_stage = voltage_gain_stage;
            }

            // Only the last meter in the list is started with the final argument true; every
            // earlier meter gets false.
            if (i == meter_id.Length - 1)
            {
                captureflash(meter_id[i], trigger_type, trigger_level, min_light_level, time_out_secs, volt_stage,
                      trigger_offset_ms, duration_ms, capture_to_flash, capture_only_above_min, true);
            }
            else
            {
                captureflash(meter_id[i], trigger_type, trigger_level, min_light_level, time_out_secs, volt_stage,
                   trigger_offset_ms, duration_ms, capture_to_flash, capture_only_above_min, false);
            }
        }

        // Clears the busy flag for the COM port of every device in the table, not only the listed
        // ones.
        for (j = 0; j < number_of_RTGOMs; j = j + 1)
        {
            RTGOMBusy[this.rtgom[j].com_port_number] = false;
        }

        return (0);
    }
    /// <summary>
    /// Only stores the range in the device record; nothing is sent to the meter here.
    /// </summary>
    public double set_flash_voltage_sensitivity(string meter_id, int sensitivity_range)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return (unknown_meter);
        }

        this.rtgom[i].flash_voltage_sensitivity = sensitivity_range;

        return (0);

    }
    /// <summary>
    /// Returns -994 when no device has the id, and callers must tell that apart from a valid range.
    /// </summary>
    public int get_flash_voltage_sensitivity(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return (-994);
        }

        return (rtgom[i].flash_voltage_sensitivity);

    }
    public int get_flash_feedback_resistor_number(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return (-994);
        }

        return (rtgom[i].feedback_resistor_number);

    }
    /// <summary>
    /// An unmatched id gives the literal text "Error", as it does in getfwversion, getfriendlyname,
    /// get_ip_address and getmodelname.
    /// </summary>
    public string getserialnumber(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return ("Error");
        }

        return (rtgom[i].serial_number);
    }
    public string getfwversion(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return ("Error");
        }

        return (rtgom[i].firmware_version);
    }
    /// <summary>
    /// Returns the stored id itself, so for a known id the result equals meter_id.
    /// </summary>
    public string getfriendlyname(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return ("Error");
        }

        return (rtgom[i].id);
    }
    public string get_ip_address(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return ("Error");
        }

        return (rtgom[i].ip_address);
    }
    public string getmodelname(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return ("Error");
        }

        return (rtgom[i].model_name);
    }
    public int get_udp_port(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return (-1);
        }

        return (rtgom[i].UDP_port_number);
    }
    public int get_com_port(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) break;
        }
        if (i == number_of_RTGOMs)
        {
            return (-1);
        }

        return (rtgom[i].com_port_number);
    }

    /// <summary>
    /// Closes both UDP clients of each listed device. An exception ends the loop and is caught, so
    /// clients of later devices stay open.
    /// </summary>
    void close_all_UDP_clients()
    {
        int loop_dev;
        try
        {
            for (loop_dev = 0; loop_dev < this.number_of_RTGOMs; loop_dev++)
            {
                if (rtgom[loop_dev].sendingUdpClient != null) rtgom[loop_dev].sendingUdpClient.Close();
                if (rtgom[loop_dev].receivingUdpClient != null) rtgom[loop_dev].receivingUdpClient.Close();
            }
        }
        catch (Exception e)
        {
            string error_msg;
            error_msg = e.Message;
        }

    }
    double long_return_cmd_udp(ref UdpClient sendingUdpClient, ref UdpClient receivingUdpClient,
                              string meter_IP, int receive_UDP_port, string command_str, ref string ret_string)
    {

        return (0);
    }
    /// <summary>
    /// Sends to a device by table slot and repeats the whole send as long as the result equals
    /// port_busy, with no pause or attempt count between tries. The UDP clients are passed by ref,
    /// so the lower-level call can set them directly in the device record.
    /// </summary>
    unsafe double sendRTGOMcmd(int device_no, int firstCharBehavior, bool read_only, bool wait_for_return, sbyte* cmdstring, sbyte* retstring)
    {
        double result;

        do
        {
            result = sendRTGOMcmd(ref this.rtgom[device_no].sendingUdpClient, ref this.rtgom[device_no].receivingUdpClient,
                                   this.rtgom[device_no].ip_address, this.rtgom[device_no].UDP_port_number, false,
                                   this.rtgom[device_no].com_port_handle,
                                   this.rtgom[device_no].com_port_number, firstCharBehavior,
                                   read_only, wait_for_return, cmdstring, retstring);

        } while (result == port_busy);

        return (result);

    }


}
