// Stand-in for an RTGOM light meter (a device, not rebuilt): a simulated meter state that answers the
// meter's text protocol. Values are computed from the state (light level, zero, 100% reference,
// calibration factor, range, sample time, bias, modes), so different settings give different answers.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RtgomDevice
{
    class Meter
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        // full-scale current (A) of feedback resistors 1..4; 0 is auto range (never saturates)
        static readonly double[] range_max = { double.MaxValue, 1e-3, 3e-6, 3e-7, 1e-10 };
        // amps per unit of light when no calibration factor is in use
        const double base_sensitivity = 1e-3;

        public double light = 1e-3;          // light level reaching the sensor (in the factors' units)
        public double flash_peak = 1e-2;     // peak light level of a captured flash
        public double ambient_temp_f = 77;
        public string friendly_name = "Meter";
        public string serial_no = "1001";
        public string model = "RTGOM-64";
        public string fw_version = "1.3.3";
        public string[] cal_factors = new string[21];
        public int factor = 1;
        public int feedback_res;
        public int sample_time_ms = 500;
        public bool five_volt_bias;
        double ambient_current;
        double hundred_perc_current = -1;
        DateTime started = DateTime.Now;
        TimeSpan clock_offset;
        DateTime? integrate_start;
        DateTime? integrate_stop;
        bool peak_armed;
        List<double> log = new List<double>();
        // flash capture (captureflash, getflash): the last capture's status and results, the
        // seconds between the logged points it stored, and the dark current setuserdark measured
        int flash_status = -500;
        string flash_results;
        double log_step_s;
        double user_dark_current;

        public Meter()
        {
            cal_factors[1] = "UVA:W/cm2 1.2e-3";
            cal_factors[2] = "Visible:lux 3.5e-7";
            cal_factors[3] = "UVC:mW/cm2 8e-4";
            for (int i = 0; i < 10; i++)
                log.Add(light * (1 + i / 100.0));
        }

        static string num(double value)
        {
            return value.ToString("G6", inv);
        }

        double sensitivity(int slot)
        {
            if (slot < 0 || slot >= cal_factors.Length || cal_factors[slot] == null)
                return -1;
            string[] parts = cal_factors[slot].Split(' ');
            return double.Parse(parts[parts.Length - 1], inv);
        }

        double amps_per_unit()
        {
            double s = sensitivity(factor);
            return s > 0 ? s : base_sensitivity;
        }

        bool saturated(double level)
        {
            return level * amps_per_unit() > range_max[feedback_res];
        }

        // current after the zero (ambient) is taken off
        double current()
        {
            double c = light * amps_per_unit();
            if (saturated(light))
                c = range_max[feedback_res];
            return c - ambient_current;
        }

        double light_level()
        {
            if (sensitivity(factor) <= 0)
                return -500;
            if (saturated(light))
                return -502;
            return current() / sensitivity(factor);
        }

        int flashes_counted()
        {
            return (int)integrated_s();
        }

        // seconds integrated: from startintegrate to stopintegrate, or to now while integrating
        double integrated_s()
        {
            if (integrate_start == null)
                return 0;
            return ((integrate_stop ?? DateTime.Now) - integrate_start.Value).TotalSeconds;
        }

        // one point of the simulated flash: a pulse peaking three quarters of the way through
        double flash_at(double t_ms, double capture_ms)
        {
            double x = (t_ms - capture_ms * 3 / 4) / (capture_ms / 12);
            return light + (flash_peak - light) * Math.Exp(-x * x);
        }

        /// <summary>
        /// Answers one command (without its "\r"). Each string is one line of the answer; a null
        /// line stands for a pause of pause_ms (the meter capturing).
        /// </summary>
        public List<string> answer(string command, out int pause_ms)
        {
            List<string> lines = new List<string>();
            pause_ms = 0;
            string[] words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string cmd = words.Length > 0 ? words[0] : "";
            int arg = 0;
            bool has_arg = words.Length > 1 && int.TryParse(words[1], out arg);
            double elapsed_s;

            switch (cmd)
            {
                case "gc":
                case "getcurrent":
                    lines.Add(num(current()));
                    break;
                case "gi":
                    lines.Add(num(light_level()));
                    break;
                case "getod":
                case "gettrans":
                    if (hundred_perc_current <= 0)
                        lines.Add("-500");
                    else if (cmd == "getod")
                        lines.Add(num(-Math.Log10(current() / hundred_perc_current)));
                    else
                        lines.Add(num(100 * current() / hundred_perc_current));
                    break;
                case "getpeak":
                    lines.Add(peak_armed ? num(sensitivity(factor) > 0 ? flash_peak : flash_peak * base_sensitivity) : "-500");
                    break;
                case "getintegrate":
                    elapsed_s = integrated_s();
                    lines.Add(num(Math.Max(light_level(), 0) * elapsed_s));
                    break;
                case "getpeaks":
                    lines.Add(flashes_counted().ToString());
                    break;
                case "getambienttemp":
                    lines.Add(num(ambient_temp_f));
                    break;
                case "gettemp":
                    lines.Add(num(ambient_temp_f + (five_volt_bias ? 12 : 9)));
                    break;
                case "set100perc":
                    hundred_perc_current = current();
                    lines.Add("0");
                    break;
                case "setambientlevel":
                    ambient_current += current();
                    lines.Add("0");
                    break;
                case "clearambientlevel":
                    ambient_current = 0;
                    lines.Add("0");
                    break;
                case "getambientlevel":
                    lines.Add(num(ambient_current));
                    break;
                case "set5vbias":
                case "set0vbias":
                    five_volt_bias = cmd == "set5vbias";
                    lines.Add("0");
                    break;
                case "startintegrate":
                    integrate_start = DateTime.Now;
                    integrate_stop = null;
                    lines.Add("0");
                    break;
                case "stopintegrate":
                    integrate_stop = DateTime.Now;
                    lines.Add("0");
                    break;
                case "startpeak":
                    lines.Add("0");
                    if (words.Length == 1)
                        peak_armed = true;
                    else if (words.Length == 2)
                    {
                        // firmware peak over arg ms: "integral,peak" once the capture ends
                        pause_ms = arg;
                        lines.Add(null);
                        double integral = 0, peak = 0;
                        for (int t = 0; t < arg; t++)
                        {
                            integral += flash_at(t, arg) / 1000;
                            peak = Math.Max(peak, flash_at(t, arg));
                        }
                        lines.Add(num(integral) + "," + num(peak));
                    }
                    else
                    {
                        // profile: time,value points as the capture runs, then END
                        int capture_ms = int.Parse(words[2], inv);
                        pause_ms = Math.Max(20, capture_ms / 50);
                        for (int t = 0; t < capture_ms; t += pause_ms)
                        {
                            lines.Add(null);
                            lines.Add(num(t / 1000.0) + "," + num(flash_at(t, capture_ms)));
                        }
                        if (saturated(flash_peak))
                            lines.Add("-500");
                        lines.Add("END");
                    }
                    break;
                case "stoppeak":
                    peak_armed = false;
                    lines.Add("0");
                    break;
                case "setfriendlyname":
                    friendly_name = command.Trim().Length > cmd.Length ? command.Trim().Substring(cmd.Length + 1) : "";
                    lines.Add("0");
                    break;
                case "getfriendlyname":
                    lines.Add(friendly_name);
                    break;
                case "setdatetime":
                    DateTime set_to;
                    if (words.Length > 1 && DateTime.TryParse(command.Trim().Substring(cmd.Length + 1), inv, DateTimeStyles.None, out set_to))
                        clock_offset = set_to - DateTime.Now;
                    lines.Add("0");
                    break;
                case "getdatetime":
                    lines.Add((DateTime.Now + clock_offset).ToString("yyyy-MM-dd HH:mm:ss", inv));
                    break;
                case "getecaldate":
                    lines.Add(((long)(started.AddDays(-30) - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
                    break;
                case "erasecalfactor":
                    if (has_arg && arg >= 0 && arg < cal_factors.Length)
                        cal_factors[arg] = null;
                    lines.Add("0");
                    break;
                case "usecalfactortemp":
                    if (has_arg && sensitivity(arg) > 0)
                    {
                        factor = arg;
                        lines.Add("0");
                    }
                    else
                        lines.Add("-502");
                    break;
                case "getcalfactor":
                    if (!has_arg)
                        lines.Add(factor.ToString());
                    else if (sensitivity(arg) > 0)
                        lines.Add(cal_factors[arg]);
                    else
                        lines.Add("-502");
                    break;
                case "setsampletimetemp":
                    if (has_arg && arg > 0)
                        sample_time_ms = arg;
                    lines.Add("0");
                    break;
                case "getsampletime":
                    lines.Add(sample_time_ms.ToString());
                    break;
                case "usefeedbackrestemp":
                    if (has_arg && arg >= 0 && arg < range_max.Length)
                        feedback_res = arg;
                    lines.Add("0");
                    break;
                case "usefeedbackres":
                    if (has_arg)
                        goto case "usefeedbackrestemp";
                    lines.Add(feedback_res.ToString());
                    break;
                case "getfeedbackres":
                    lines.Add(num(feedback_res == 0 ? 0 : 1.0 / range_max[feedback_res]));
                    break;
                case "getfwversion":
                    lines.Add(fw_version);
                    break;
                case "getmodelname":
                    lines.Add(model);
                    break;
                case "getauxserialno":
                    lines.Add(serial_no);
                    break;
                case "getlogdata":
                    lines.Add(log.Count.ToString());
                    lines.Add("0");
                    lines.Add(num(log_step_s > 0 ? log_step_s : sample_time_ms / 1000.0));
                    for (int i = 0; i < log.Count; i++)
                        lines.Add(i + "," + num(log[i]));
                    break;
                case "stream":
                    int count = words.Length > 2 ? int.Parse(words[2], inv) : 1;
                    for (int i = 0; i < count; i++)
                        lines.Add(num(arg == 1 ? current() : light_level()));
                    break;
                case "usecalfactor":
                    // kept over a power cycle by a meter; the stand-in never powers off
                    goto case "usecalfactortemp";
                case "setsampletime":
                    goto case "setsampletimetemp";
                case "getvoltage":
                case "get100perc":
                    {
                        // amplifier output: the current through the feedback resistor in use (auto: the most
                        // sensitive one that fits); firmware before 3 gives the 100% level as that voltage
                        double amps = cmd == "getvoltage" ? current() : hundred_perc_current;
                        int r = feedback_res;
                        for (int i = range_max.Length - 1; r == 0 && i > 1; i--)
                            if (Math.Abs(amps) <= range_max[i])
                                r = i;
                        if (cmd == "get100perc" && hundred_perc_current <= 0)
                            lines.Add("-500");
                        else if (cmd == "get100perc" && fw_version[0] >= '3')
                            lines.Add(num(amps));
                        else
                            lines.Add(num(amps / range_max[r == 0 ? 1 : r]));
                    }
                    break;
                case "captureflash":
                    {
                        // captureflash TYPE LEVEL MIN TIMEOUT_S STAGE OFFSET_MS DURATION_MS SAVE ABOVE_MIN: the
                        // flash on the range in use (auto leaves for the least sensitive one), full scale
                        // divided by 10 per gain stage above 1. Type 0 waits for a trigger input nothing drives.
                        double[] a = new double[9];
                        for (int i = 0; i < a.Length && i + 1 < words.Length; i++)
                            double.TryParse(words[i + 1], NumberStyles.Float, inv, out a[i]);
                        if (feedback_res == 0)
                            feedback_res = 1;
                        double full_scale = range_max[feedback_res] / Math.Pow(10, Math.Max(0, a[4] - 1));
                        int duration = Math.Max(1, (int)a[6]);
                        if (sensitivity(factor) <= 0)
                            flash_status = -510;
                        else if (a[7] == 1 && log.Count > 0)
                            flash_status = -511;
                        else if (a[0] == 2 && a[2] * amps_per_unit() > full_scale)
                            flash_status = -513;
                        else if (a[0] == 0 || (a[0] == 2 && a[2] > flash_peak))
                            flash_status = -512;
                        else
                            flash_status = 0;
                        pause_ms = flash_status == -512 ? (int)a[3] * 1000 : flash_status == 0 ? (int)a[5] + duration : 0;
                        lines.Add(null);
                        if (flash_status == 0)
                        {
                            double exposure = 0, peak = 0;
                            for (int t = 0; t < 1000; t++)
                            {
                                exposure += flash_at(t * duration / 1000.0, duration) * duration / 1e6;
                                peak = Math.Max(peak, flash_at(t * duration / 1000.0, duration));
                            }
                            double peak_amps = Math.Min(peak * amps_per_unit(), full_scale);
                            flash_results = num(exposure) + "," + num(peak_amps / amps_per_unit()) + "," + num(exposure * 1000 / duration)
                                + "," + num(peak_amps) + "," + num(100 * peak_amps / full_scale);
                            if (a[7] == 1)
                            {
                                log_step_s = duration / 40000.0;
                                for (int i = 0; i < 40; i++)
                                    if (a[8] == 0 || flash_at(i * duration / 40.0, duration) >= a[2])
                                        log.Add(flash_at(i * duration / 40.0, duration));
                            }
                        }
                        lines.Add(flash_status.ToString());
                    }
                    break;
                case "getflash":
                    lines.Add(flash_status == 0 ? flash_results : flash_status.ToString());
                    break;
                case "eraselogdata":
                    log.Clear();
                    log_step_s = 0;
                    lines.Add("0");
                    break;
                case "setuserdark":
                    // the dark current as measured now (the sensor covered), ambient zero not taken off
                    user_dark_current = current() + ambient_current;
                    lines.Add("0");
                    break;
                case "useuserdark":
                    ambient_current = user_dark_current;
                    lines.Add("0");
                    break;
                case "getgeneration":
                    // firmware 1.x and later is the second hardware generation
                    lines.Add((fw_version[0] - '0' + 1).ToString());
                    break;
                case "getbias":
                    lines.Add(five_volt_bias ? "5" : "0");
                    break;
                // commands the other programs send are added above this line
                default:
                    lines.Add("-999");
                    break;
            }
            return lines;
        }
    }
}
