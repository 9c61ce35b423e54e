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
        bool peak_armed;
        List<double> log = new List<double>();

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
            return integrate_start == null ? 0 : (int)(DateTime.Now - integrate_start.Value).TotalSeconds;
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
                    elapsed_s = integrate_start == null ? 0 : (DateTime.Now - integrate_start.Value).TotalSeconds;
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
                    lines.Add("0");
                    break;
                case "stopintegrate":
                    integrate_start = null;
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
                            lines.Add(num(t) + "," + num(flash_at(t, capture_ms)));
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
                    lines.Add(num(sample_time_ms / 1000.0));
                    for (int i = 0; i < log.Count; i++)
                        lines.Add(i + "," + num(log[i]));
                    break;
                case "stream":
                    int count = words.Length > 2 ? int.Parse(words[2], inv) : 1;
                    for (int i = 0; i < count; i++)
                        lines.Add(num(arg == 1 ? current() : light_level()));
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
