using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

partial class rtgom_interface
{
    // The return buffers hold this many characters, the closing NUL included.
    const int return_buffer_size = 256;

    // Status codes of the command layer. The meter's own codes are -500 and below.
    const double port_busy = -998;
    const double no_answer = -997;
    const double unknown_meter = -994;

    // Milliseconds to wait for one answer line.
    const int answer_timeout_ms = 2000;

    // The meters always listen on this UDP port.
    const int meter_UDP_port = 2000;

    static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

    /// <summary>
    /// Probes COM1..COM254 and adds each meter that answers. This starts a new search: the UDP
    /// clients of the last one are closed and the list begins again at entry 0.
    /// </summary>
    unsafe void open_all_USB_RTGOMs_found()
    {
        int port;
        void* handle;

        close_all_UDP_clients();
        number_of_RTGOMs = 0;

        for (port = 1; port < 255; port++)
        {
            handle = RTGOM_DAQ.Module1.open_com_port(port);
            if (handle == null) continue;

            rtgom[number_of_RTGOMs] = new RTGOM_struct();
            rtgom[number_of_RTGOMs].com_port_handle = handle;
            rtgom[number_of_RTGOMs].com_port_number = port;
            if (!add_device(number_of_RTGOMs))
            {
                RTGOM_DAQ.Module1.close_port(handle);
            }
        }
    }

    /// <summary>
    /// Adds the meters of Documents\root_sub_dir\Inventory\wireless device list.csv, one
    /// "address,port" line each (the port is the one the meter answers to). A meter that does not
    /// answer is left out.
    /// </summary>
    void open_all_wireless_RTGOMs_found()
    {
        string list_path;
        string[] parts;
        int dev;

        list_path = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), root_sub_dir), "Inventory"), "wireless device list.csv");
        if (!File.Exists(list_path))
        {
            return;
        }

        foreach (string line in File.ReadAllLines(list_path))
        {
            parts = line.Split(',');
            dev = number_of_RTGOMs;
            if (parts.Length < 2 || dev >= rtgom.Length) continue;

            rtgom[dev] = new RTGOM_struct();
            rtgom[dev].ip_address = parts[0].Trim();
            if (!int.TryParse(parts[1].Trim(), out rtgom[dev].UDP_port_number)) continue;

            if (!add_device(dev))
            {
                if (rtgom[dev].sendingUdpClient != null) rtgom[dev].sendingUdpClient.Close();
                if (rtgom[dev].receivingUdpClient != null) rtgom[dev].receivingUdpClient.Close();
                rtgom[dev] = new RTGOM_struct();
            }
        }
    }

    /// <summary>
    /// Reads the identity of the meter set up at entry dev and counts it in. Returns false when it
    /// does not answer.
    /// </summary>
    bool add_device(int dev)
    {
        string answer = null;

        if (send_command(dev, "getmodelname", ref answer) == no_answer)
        {
            return (false);
        }
        rtgom[dev].model_name = answer;
        send_command(dev, "getfwversion", ref answer);
        rtgom[dev].firmware_version = answer;
        send_command(dev, "getauxserialno", ref answer);
        rtgom[dev].serial_number = answer;
        send_command(dev, "getfriendlyname", ref answer);
        rtgom[dev].id = device_id(answer, rtgom[dev].serial_number);
        rtgom[dev].feedback_resistor_number = (int)send_command(dev, "usefeedbackres", ref answer);
        rtgom[dev].defined = true;
        number_of_RTGOMs = number_of_RTGOMs + 1;

        return (true);
    }

    /// <summary>
    /// A meter is known by its friendly name, or by its serial number while the name is cleared.
    /// </summary>
    static string device_id(string friendly_name, string serial_number)
    {
        if (string.IsNullOrEmpty(friendly_name) || friendly_name == "NOT-DEFINED")
        {
            return (serial_number);
        }
        return (friendly_name);
    }

    int find_device(string meter_id)
    {
        int i;

        for (i = 0; i < number_of_RTGOMs; i++)
        {
            if (rtgom[i].id == meter_id) return (i);
        }
        return (-1);
    }

    /// <summary>
    /// Sends one command to a meter through a COM handle (by way of RTGOM_DAQ) or its UDP clients,
    /// which are made on first use. Returns -998 while another command holds the port, -997 when
    /// no answer comes, else the answer as a number (0 for a text answer); the answer text, without
    /// its line end, goes to retstring. read_only sends nothing and reads the next answer line;
    /// wait_for_return false sends without reading. firstCharBehavior 0 sends the first character
    /// alone, delay_after_first_char_ms ahead of the rest. Every caller passes long_return false.
    /// </summary>
    unsafe double sendRTGOMcmd(ref UdpClient sendingUdpClient, ref UdpClient receivingUdpClient, string meter_IP,
                               int receive_UDP_port, bool long_return, void* com_port_handle, int com_port_number,
                               int firstCharBehavior, bool read_only, bool wait_for_return, sbyte* cmdstring, sbyte* retstring)
    {
        string command_str = (cmdstring == null) ? "" : new string(cmdstring);
        string ret_string = "";
        double result;
        int i;

        lock (RTGOMBusy)
        {
            if ((meter_IP == null) ? RTGOMBusy[com_port_number] : IP_port_busy)
            {
                Module1.Sleep(10);
                return (port_busy);
            }
            if (meter_IP == null) RTGOMBusy[com_port_number] = true; else IP_port_busy = true;
        }

        try
        {
            if (meter_IP == null)
            {
                if (read_only)
                {
                    ret_string = RTGOM_DAQ.Module1.read_line(com_port_handle, answer_timeout_ms);
                }
                else if (wait_for_return)
                {
                    ret_string = RTGOM_DAQ.Module1.send_command(com_port_handle, command_str);
                }
                else if (RTGOM_DAQ.Module1.send_text(com_port_handle, command_str) != 0)
                {
                    ret_string = "Error";
                }
            }
            else
            {
                ret_string = udp_command(ref sendingUdpClient, ref receivingUdpClient, meter_IP, receive_UDP_port,
                                         firstCharBehavior, read_only, wait_for_return, command_str);
            }
        }
        finally
        {
            lock (RTGOMBusy)
            {
                if (meter_IP == null) RTGOMBusy[com_port_number] = false; else IP_port_busy = false;
            }
        }

        ret_string = ret_string.Replace("\n", "").TrimEnd('\r');
        if (ret_string.Contains("Error"))
        {
            result = no_answer;
        }
        else if (!double.TryParse(ret_string, NumberStyles.Float, invariant, out result))
        {
            result = 0;
        }

        for (i = 0; i < ret_string.Length && i < return_buffer_size - 1; i++)
        {
            retstring[i] = (sbyte)ret_string[i];
        }
        retstring[i] = 0;

        return (result);
    }

    /// <summary>
    /// The UDP half of sendRTGOMcmd: answers left from an earlier command are dropped before a
    /// command goes out, and "Error" stands for a send that fails or an answer that does not come.
    /// </summary>
    string udp_command(ref UdpClient sendingUdpClient, ref UdpClient receivingUdpClient, string meter_IP, int receive_UDP_port,
                       int firstCharBehavior, bool read_only, bool wait_for_return, string command_str)
    {
        IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
        byte[] bytes;

        try
        {
            if (sendingUdpClient == null)
            {
                sendingUdpClient = new UdpClient();
                sendingUdpClient.Connect(meter_IP, meter_UDP_port);
            }
            if (receivingUdpClient == null)
            {
                receivingUdpClient = new UdpClient(receive_UDP_port);
            }

            if (!read_only)
            {
                while (receivingUdpClient.Available > 0)
                {
                    receivingUdpClient.Receive(ref remote);
                }
                if (firstCharBehavior == 0 && command_str.Length > 2)
                {
                    bytes = Encoding.ASCII.GetBytes(command_str.Substring(0, 1));
                    sendingUdpClient.Send(bytes, bytes.Length);
                    Module1.Sleep((uint)delay_after_first_char_ms);
                    command_str = command_str.Substring(1);
                }
                bytes = Encoding.ASCII.GetBytes(command_str + "\r");
                sendingUdpClient.Send(bytes, bytes.Length);
            }

            if (!wait_for_return)
            {
                return ("");
            }
            receivingUdpClient.Client.ReceiveTimeout = answer_timeout_ms;
            return (Encoding.ASCII.GetString(receivingUdpClient.Receive(ref remote)));
        }
        catch (Exception e)
        {
            string error_msg;
            error_msg = e.Message;
            return ("Error");
        }
    }

    /// <summary>
    /// Passes command_str through sendRTGOMcmd's sbyte buffers; the answer text comes back in
    /// ret_string.
    /// </summary>
    unsafe double send_command(int device_no, string command_str, ref string ret_string, bool read_only, bool wait_for_return)
    {
        sbyte* cmdstring = stackalloc sbyte[command_str.Length + 1];
        sbyte* retstring = stackalloc sbyte[return_buffer_size];
        double result;
        int i;

        for (i = 0; i < command_str.Length; i++)
        {
            cmdstring[i] = (sbyte)command_str[i];
        }
        cmdstring[command_str.Length] = 0;
        retstring[0] = 0;

        result = sendRTGOMcmd(device_no, 0, read_only, wait_for_return, cmdstring, retstring);
        ret_string = new string(retstring);

        return (result);
    }

    double send_command(int device_no, string command_str, ref string ret_string)
    {
        return (send_command(device_no, command_str, ref ret_string, false, true));
    }

    /// <summary>
    /// Sends a command that answers one number; -994 for an unknown id.
    /// </summary>
    double send_command(string meter_id, string command_str)
    {
        string answer = null;
        int dev = find_device(meter_id);

        if (dev < 0)
        {
            return (unknown_meter);
        }
        return (send_command(dev, command_str, ref answer));
    }

    public double getcurrent(string meter_id)
    {
        int dev = find_device(meter_id);
        double result = send_command(meter_id, "gc");

        if (dev >= 0) rtgom[dev].diode_current = result;
        return (result);
    }

    /// <summary>
    /// The light level in the units of the factor in use: -500 without a factor, -502 saturated.
    /// </summary>
    public double getlightlevel(string meter_id)
    {
        int dev = find_device(meter_id);
        double result = send_command(meter_id, "gi");

        if (dev >= 0) rtgom[dev].calibrated_reading = result;
        return (result);
    }

    /// <summary>
    /// Arms a flash capture. trigger_type 0 = trigger in, 1 = trigger out, 2 = minimum light level,
    /// 3 = manual; trigger_level picks the edge or output level. A voltage gain stage of 0 uses
    /// the stored sensitivity plus one. With rearm_enable the call waits for the capture to end
    /// (trigger timeout plus duration) and returns the meter's status: 0, -510 no factor, -511 data
    /// on the meter, -512 trigger timeout, -513 trigger level out of range, -999 not supported.
    /// Without it the meter is left capturing and its result is read by getflash.
    /// </summary>
    public double captureflash(string meter_id, int trigger_type, int trigger_level, double min_light_level,
                               int time_out_secs, int voltage_gain_stage, int trigger_offset_ms, int duration_ms,
                               int capture_to_flash, int capture_only_above_min, bool rearm_enable)
    {
        string answer = null;
        string command_str;
        double result;
        DateTime give_up;
        int dev = find_device(meter_id);

        if (dev < 0)
        {
            return (unknown_meter);
        }
        if (voltage_gain_stage == 0)
        {
            voltage_gain_stage = rtgom[dev].flash_voltage_sensitivity + 1;
        }

        command_str = string.Format(invariant, "captureflash {0} {1} {2:G6} {3} {4} {5} {6} {7} {8}", trigger_type, trigger_level,
                                    min_light_level, time_out_secs, voltage_gain_stage, trigger_offset_ms, duration_ms,
                                    capture_to_flash, capture_only_above_min);
        if (!rearm_enable)
        {
            return (send_command(dev, command_str, ref answer, false, false));
        }

        give_up = DateTime.Now.AddMilliseconds(time_out_secs * 1000.0 + trigger_offset_ms + duration_ms + answer_timeout_ms);
        result = send_command(dev, command_str, ref answer);
        while (result == no_answer && DateTime.Now < give_up)
        {
            result = send_command(dev, "", ref answer, true, true);
        }

        // The meter leaves auto range for a capture, so the range used is read back.
        getfeedbackresnumber(meter_id);

        return (result);
    }

    /// <summary>
    /// Reads the last capture: 0 with the peak light level, exposure (light level x s), average
    /// light level, peak current and peak percent of range, else the capture's status.
    /// </summary>
    public double getflash(string meter_id, ref double light_level, ref double exposure, ref double average_light_level,
                           ref double peak_current, ref double percent_of_range)
    {
        string answer = null;
        string[] parts;
        double result;
        int dev = find_device(meter_id);

        if (dev < 0)
        {
            return (unknown_meter);
        }

        result = send_command(dev, "getflash", ref answer);
        // A capture that was not waited for answers "0" when it ends; that line can come first.
        while (answer == "0")
        {
            result = send_command(dev, "", ref answer, true, true);
        }
        parts = answer.Split(',');
        if (result == no_answer || parts.Length < 5)
        {
            return (result);
        }

        rtgom[dev].exposure = double.Parse(parts[0], invariant);
        rtgom[dev].peak_calibrated_reading = double.Parse(parts[1], invariant);
        rtgom[dev].average_calibrated_reading = double.Parse(parts[2], invariant);
        rtgom[dev].diode_current = double.Parse(parts[3], invariant);
        exposure = rtgom[dev].exposure;
        light_level = rtgom[dev].peak_calibrated_reading;
        average_light_level = rtgom[dev].average_calibrated_reading;
        peak_current = rtgom[dev].diode_current;
        percent_of_range = double.Parse(parts[4], invariant);
        getfeedbackresnumber(meter_id);

        return (0);
    }

    /// <summary>
    /// Reads the profile a capture stored on the meter: the time of each point (s) and its light
    /// level. Returns 0, or the failing status.
    /// </summary>
    public double getlogdata(string meter_id, ref double[] times, ref double[] values)
    {
        string answer = null;
        double result;
        double time_step;
        int count;
        int i;
        int dev = find_device(meter_id);

        if (dev < 0)
        {
            return (unknown_meter);
        }

        result = send_command(dev, "getlogdata", ref answer);
        if (result < 0)
        {
            return (result);
        }
        count = (int)result;
        // The second line is not used.
        send_command(dev, "", ref answer, true, true);
        time_step = send_command(dev, "", ref answer, true, true);

        times = new double[count];
        values = new double[count];
        for (i = 0; i < count; i++)
        {
            if (send_command(dev, "", ref answer, true, true) == no_answer)
            {
                return (no_answer);
            }
            times[i] = time_step * i;
            values[i] = double.Parse(answer.Substring(answer.IndexOf(',') + 1), invariant);
        }

        return (0);
    }

    /// <summary>
    /// Selects feedback resistor 0 (auto) to 4 and stores it. temporary sends usefeedbackrestemp
    /// (not kept by the meter); read_only and no_wait are handed to the command layer.
    /// </summary>
    public double usefeedbackres(string meter_id, int feedback_resistor_number, bool temporary, bool read_only, bool no_wait)
    {
        string answer = null;
        double result;
        int dev = find_device(meter_id);

        if (dev < 0)
        {
            return (unknown_meter);
        }

        result = send_command(dev, (temporary ? "usefeedbackrestemp " : "usefeedbackres ") + feedback_resistor_number.ToString(invariant),
                              ref answer, read_only, !no_wait);
        if (result == 0)
        {
            rtgom[dev].feedback_resistor_number = feedback_resistor_number;
        }
        return (result);
    }

    /// <summary>
    /// The feedback resistor the meter uses (0 = auto), as it says; stored for the flash results.
    /// </summary>
    public double getfeedbackresnumber(string meter_id)
    {
        double result = send_command(meter_id, "usefeedbackres");
        int dev = find_device(meter_id);

        if (dev >= 0 && result >= 0)
        {
            rtgom[dev].feedback_resistor_number = (int)result;
        }
        return (result);
    }

    public double getgeneration(string meter_id)
    {
        return (send_command(meter_id, "getgeneration"));
    }

    /// <summary>
    /// The bias the meter applies, in volts (0 or 5).
    /// </summary>
    public double getbias(string meter_id)
    {
        return (send_command(meter_id, "getbias"));
    }

    public double setambientlevel(string meter_id)
    {
        return (send_command(meter_id, "setambientlevel"));
    }

    public double clearambientlevel(string meter_id)
    {
        return (send_command(meter_id, "clearambientlevel"));
    }

    public double setuserdark(string meter_id)
    {
        return (send_command(meter_id, "setuserdark"));
    }

    public double useuserdark(string meter_id)
    {
        return (send_command(meter_id, "useuserdark"));
    }

    /// <summary>
    /// Starts setuserdark on every meter at once, then reads each answer. Returns the first
    /// non-zero status, or 0.
    /// </summary>
    public double setuserdark_all(string[] meter_id)
    {
        string answer = null;
        double status = 0;
        double result;
        int i;
        int dev;

        for (i = 0; i < meter_id.Length; i++)
        {
            dev = find_device(meter_id[i]);
            if (dev >= 0) send_command(dev, "setuserdark", ref answer, false, false);
        }
        for (i = 0; i < meter_id.Length; i++)
        {
            dev = find_device(meter_id[i]);
            result = (dev < 0) ? unknown_meter : send_command(dev, "", ref answer, true, true);
            if (status == 0) status = result;
        }
        return (status);
    }

    public double eraselogdata(string meter_id)
    {
        return (send_command(meter_id, "eraselogdata"));
    }

    public double set5vbias(string meter_id)
    {
        return (send_command(meter_id, "set5vbias"));
    }

    public double set0vbias(string meter_id)
    {
        return (send_command(meter_id, "set0vbias"));
    }

    /// <summary>
    /// Selects factor slot factor_number (usecalfactortemp when temporary). Returns 0, or -502 for
    /// an empty slot.
    /// </summary>
    public double usecalfactor(string meter_id, int factor_number, bool temporary)
    {
        return (send_command(meter_id, (temporary ? "usecalfactortemp " : "usecalfactor ") + factor_number.ToString(invariant)));
    }

    /// <summary>
    /// Reads the factor in use, "desc[:units] sensitivity", into its three parts. Returns the
    /// factor number, or a negative status (-502 for an empty slot).
    /// </summary>
    public double getcalfactor(string meter_id, ref string id_desc, ref string sensitivity_name, ref string units_desc)
    {
        string answer = null;
        double factor_number;
        int split_at;
        int dev = find_device(meter_id);

        if (dev < 0)
        {
            return (unknown_meter);
        }

        factor_number = send_command(dev, "getcalfactor", ref answer);
        if (factor_number < 0)
        {
            return (factor_number);
        }
        rtgom[dev].cal_factor_set = false;
        if (send_command(dev, "getcalfactor " + ((int)factor_number).ToString(invariant), ref answer) < 0)
        {
            return (-502);
        }

        split_at = answer.LastIndexOf(' ');
        sensitivity_name = answer.Substring(split_at + 1);
        id_desc = (split_at < 0) ? "" : answer.Substring(0, split_at);
        units_desc = "";
        if (id_desc.Contains(":"))
        {
            units_desc = id_desc.Substring(id_desc.IndexOf(':') + 1);
            id_desc = id_desc.Substring(0, id_desc.IndexOf(':'));
        }
        rtgom[dev].cal_factor_set = double.TryParse(sensitivity_name, NumberStyles.Float, invariant, out rtgom[dev].calibrated_reading_scale_factor);

        return (factor_number);
    }

    /// <summary>
    /// Stores the friendly name on the meter; the meter is then known by it ("NOT-DEFINED" clears
    /// it, and the serial number is used).
    /// </summary>
    public double setfriendlyname(string meter_id, string friendly_name)
    {
        double result;
        int dev = find_device(meter_id);

        result = send_command(meter_id, "setfriendlyname " + friendly_name);
        if (result == 0 && dev >= 0)
        {
            rtgom[dev].id = device_id(friendly_name, rtgom[dev].serial_number);
        }
        return (result);
    }

    /// <summary>
    /// Starts a peak profile of capture_time ms on each meter; multiplier is the rise (or, below
    /// 1, fall) factor that marks a pulse. Returns 0, or the first meter's failing status.
    /// </summary>
    public double startpeak_all(string[] meter_id, double multiplier, int capture_time)
    {
        string answer = null;
        double result;
        int i;
        int dev;

        for (i = 0; i < meter_id.Length; i++)
        {
            dev = find_device(meter_id[i]);
            if (dev < 0)
            {
                return (unknown_meter);
            }
            result = send_command(dev, string.Format(invariant, "startpeak {0:G4} {1}", multiplier, capture_time), ref answer);
            if (result != 0)
            {
                return (result);
            }
        }
        return (0);
    }

    /// <summary>
    /// Reads the "time,value" lines of each meter's peak profile up to END into X_data (s) and
    /// Y_data, and ends each meter's X data with the -1 marker. Returns 0, 1 when a meter reported
    /// saturation (-500), 2 when no line came for timeout_secs, 3 for a line that is not data.
    /// </summary>
    public int await_startpeak_data(string[] meter_id, ref double[][] X_data, ref double[][] Y_data, int timeout_secs)
    {
        string answer = null;
        int status = 0;
        int count;
        int i;
        int dev;
        DateTime give_up;
        string[] parts;

        for (i = 0; i < meter_id.Length; i++)
        {
            dev = find_device(meter_id[i]);
            count = 0;
            give_up = DateTime.Now.AddSeconds(timeout_secs);
            while (dev >= 0)
            {
                if (send_command(dev, "", ref answer, true, true) == no_answer)
                {
                    if (DateTime.Now < give_up) continue;
                    if (status == 0) status = 2;
                    break;
                }
                give_up = DateTime.Now.AddSeconds(timeout_secs);
                if (answer == "END") break;
                if (answer == "-500")
                {
                    if (status == 0) status = 1;
                    continue;
                }
                parts = answer.Split(',');
                if (parts.Length != 2)
                {
                    if (status == 0) status = 3;
                    continue;
                }
                if (count + 1 >= X_data[i].Length)
                {
                    Array.Resize(ref X_data[i], X_data[i].Length * 2);
                    Array.Resize(ref Y_data[i], Y_data[i].Length * 2);
                }
                X_data[i][count] = double.Parse(parts[0], invariant);
                Y_data[i][count] = double.Parse(parts[1], invariant);
                count = count + 1;
            }
            X_data[i][count] = -1;
        }
        return (status);
    }
}
