/*
 * Turns raw readings from one or more light-meter devices into display text, and drives the app's
 * mode changes, recording, streaming and settings. get_display_value is the per-tick path. It
 * picks a reader by display type (current, light level, transmission, OD) and maps sentinel
 * replies such as -500 and -502 to status words. It then folds the value into the integral,
 * minimum or maximum held on globals_class according to display mode, and stores the string unless
 * hold is on. Button handlers change the display mode shared on globals_class (0 live, 1
 * integrate, 2 min, 3 max, 4 integrate exiting, 5 peak) and enable or grey out the other buttons
 * to match, which update_buttons_upon_load reapplies from the stored mode. Recording writes rows
 * when record_period_elapsed says a period has passed, and apply_device_settings pushes the stored
 * configuration out, with most commands sent to every device through Multi_Device.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using Resco.Drawing;
using Resco.UIElements;
using Resco.UIElements.Controls;
using Timer = System.Windows.Forms.Timer;

namespace OneApp
{
	class core_class
	{
        public core_class()
        {
        }

		/// <summary>
		/// Builds "mantissa e exponent" text with sig_figs digits after the point (0 to 3). The
		/// exponent is floor(log10(value)) and the mantissa is value scaled by 10 to minus that
		/// power. Example: 1234 at 2 gives exponent 3, mantissa 1.234 and text "1.23e03"; 0.00123
		/// gives exponent -3 and "1.23e-03", since the "0#" format pads to two digits and keeps the
		/// sign. Negative values skip the scaling and format as a zero mantissa with exponent 00. A
		/// sig_figs outside 0 to 3 leaves the result null.
		/// </summary>
		public string get_scientific_notation(double value, int sig_figs) {
			string ret_value = null;
			int num_powers = 0;
			double mantissa = 0;
			
			
			if (value > 0)
			{
				num_powers = (int)Math.Floor(Math.Log10(value));
				
				mantissa = value * (float)Math.Pow(10, -num_powers);
				
				// A mantissa that reaches 10, or rounds to 10 at sig_figs decimals, moves to the
				// next power.
				if (mantissa >= 10 - 0.5 * Math.Pow(10, -sig_figs))
				{
					// Rollover example: 9.9996 at 3 figures is above 9.9995, so it becomes 0.99996
					// with exponent 1 and formats as "1.000e01" rather than "10.000e00".
					mantissa /= 10;
					num_powers++;
				}
			}


			switch (sig_figs)
			{
				case 0:
					ret_value = string.Format("{0:0}e{1:0#}", mantissa, num_powers);
					break;

				case 1:
					ret_value = string.Format("{0:0.0}e{1:0#}", mantissa, num_powers);
					break;

				case 2:
					ret_value = string.Format("{0:0.#0}e{1:0#}", mantissa, num_powers);
					break;

				case 3:
					ret_value = string.Format("{0:0.##0}e{1:0#}", mantissa, num_powers);
					break;

				default:
					break;

			}

			// Zero skips the scaling above and always gets this fixed text, whatever sig_figs is,
			// even one outside 0 to 3.
			if (value == 0)
			{
				ret_value = "0.000e00";
			}

			return ret_value;
		}

		/// <summary>
		/// Fixed-point counterpart of get_scientific_notation, where sig_figs is the count of
		/// decimals: 1.5 at 2 gives "1.50". Each format ends in a required 0, so the "#" places
		/// before it are filled too. string.Format uses the current culture, so the decimal
		/// separator follows it. Values of sig_figs outside 0 to 3 return an empty string.
		/// </summary>
		public string get_number(double value, int sig_figs) {
			string ret_value = "";

			switch (sig_figs)
			{
				case 0:
					ret_value = string.Format("{0:0}", value);
					break;

				case 1:
					ret_value = string.Format("{0:0.0}", value);
					break;

				case 2:
					ret_value = string.Format("{0:0.#0}", value);
					break;

				case 3:
					ret_value = string.Format("{0:0.##0}", value);
					break;

				default:
					break;
			}
			return ret_value;
		}

		/// <summary>
		/// Rescales a small light-level value into milli, micro, nano or pico units so it reads
		/// without an exponent; it acts only for W/cm2 light level in plain notation. The number
		/// text is rebuilt from glb's last display value, not from the incoming string. Scale grows
		/// by 1000 while value times scale is below 1: 0.0042 stops at scale 1000 and shows 4.2
		/// with "mW/cm2". A zero or negative value runs to scale 10^12 and gets "p". Values of 1 or
		/// more keep scale 1 and no prefix. Any exception is swallowed.
		/// </summary>
		public void adjust_scale_and_units(globals_class glb, ref string in_value_str, ref string units_str)
		{
			long scale;
			double in_value_dec;

			if (glb.get_factor_units() != "W/cm2" || glb.get_display_type() != 1 || glb.get_use_scientific_notation())
			{
				return;
			}

			try
			{
				in_value_dec = glb.get_last_display_value();
				scale = 1;
				// The loop stops at 10^12 because 10^12 fails the < 999999999999 test, so pico is
				// the largest prefix reached.
				while (in_value_dec * scale < 1 && scale < 999999999999)
				{
					scale = scale * 1000;
				}

				in_value_str = get_formatted_number(in_value_dec * scale, glb.get_use_scientific_notation(), glb.get_sig_figs());

				if (scale == 1000)
				{
					units_str = "m" + units_str;
				}
				if (scale == 1000 * 1000)
				{
					units_str = "u" + units_str;
				}
				if (scale == 1000 * 1000 * 1000)
				{
					units_str = "n" + units_str;
				}
				if (scale == 1000L * 1000 * 1000 * 1000)
				{
					units_str = "p" + units_str;
				}
			}
			catch { }
		}

		/// <summary>
		/// Pure dispatch; the sig_figs range and null or empty results are those of the two
		/// formatters.
		/// </summary>
		public string get_formatted_number(double value, bool use_scientific, int sig_figs)
		{
			if (use_scientific)
			{
				return get_scientific_notation(value, sig_figs);
			}
			else
			{
				return get_number(value, sig_figs);
			}
		}

		/// <summary>
		/// Formats the value, takes the label text for the current mode as units, then lets
		/// adjust_scale_and_units rescale both. That rescale works from glb's last display value,
		/// not from value, so when it applies, that stored number decides the final text;
		/// track_peaks sets it to the same sum just before calling. Always returns 0.
		/// </summary>
		public int get_formatted_number_and_units(globals_class glb, double value, bool use_scientific, int sig_figs, ref string number, ref string units)
		{
			number = get_formatted_number(value, use_scientific, sig_figs);
			units = get_data_display_label_text(glb);
			adjust_scale_and_units(glb,ref number,ref units);

			return 0;
		}

		/// <summary>
		/// A non-zero return code gives "Error" and leaves value untouched. A reading of -500 is
		/// reported as "Saturated". Anything else is shown in scientific notation regardless of the
		/// notation setting.
		/// </summary>
		public string getcurrent(RTG_Interface rtg, int sig_figs, ref double value)
		{
			double ret_val = 0;
			string ret_val_str = "None";
			if (rtg.getcurrent(ref ret_val) != 0)
			{
				ret_val_str = "Error";
				return ret_val_str;
			}

			value = ret_val;

			if (value == -500)
			{
				ret_val_str = "Saturated";
				return ret_val_str;
			}

			ret_val_str = get_scientific_notation(value, sig_figs);
			return ret_val_str;
		}

		
		/// <summary>
		/// Display mode 5 (peak) reads the device's peak instead of the live level, so the same
		/// light-level path serves both live and peak display.
		/// </summary>
		public string getlightlevel(RTG_Interface rtg, int display_mode, int sig_figs, bool use_scientific_notation, ref double value)
		{
			double ret_val = 0;
			string ret_val_str = "None";
			int ret_code;

			if (display_mode == 5)
			{
				ret_code = rtg.getpeak(ref ret_val);
			}
			else
			{
				ret_code = rtg.getlightlevel(ref ret_val);
			}
			
			if (ret_code != 0)
			{
				return "Error";
			}

			value = ret_val;

			// value has already been set at this point, so the caller receives the raw sentinel
			// number alongside the status text.
			if (value == -500 || value == -502)
			{
				if (value == -500)
				{
					ret_val_str = "Set Factor";
				}
				if (value == -502)
				{
					ret_val_str = "Saturated";
				}
				return ret_val_str;
			}


			if (use_scientific_notation)
			{
				ret_val_str = get_scientific_notation(value, sig_figs);
			}
			else
			{
				ret_val_str = get_number(value, sig_figs);
			}
			return ret_val_str;
		}

		/// <summary>
		/// Optical density reading in plain notation. value is set before the sentinel check, so on
		/// -500 the caller sees -500 as well as "Set 100%!", while a failed read leaves value
		/// unchanged.
		/// </summary>
		public string getod(RTG_Interface rtg, int sig_figs, ref double value)
		{
			double ret_val = 0;
			string ret_val_str = "None";
			if (rtg.getod(ref ret_val) != 0)
			{
				return "Error";
			}
			value = ret_val;

			if (value == -500)
			{
				if (value == -500)
				{
					ret_val_str = "Set 100%!";
				}
				return ret_val_str;
			}

			ret_val_str = get_number(value, sig_figs);
			return ret_val_str;
		}

		/// <summary>
		/// Transmission reading in plain notation. Unlike getod, value is assigned only after the
		/// sentinel check, so on -500 the caller's value keeps what it held on entry (0 when called
		/// from get_display_value).
		/// </summary>
		public string gettrans(RTG_Interface rtg, int sig_figs, ref double value)
		{
			double ret_val = 0;
			string ret_val_str = "None";
			
			if (rtg.gettrans(ref ret_val) != 0)
			{
				return "Error";
			}

			if (ret_val == -500)
			{
				if (ret_val == -500)
				{
					ret_val_str = "Set 100%!";
				}
				return ret_val_str;
			}

			value = ret_val;

			ret_val_str = get_number(value, sig_figs);
			return ret_val_str;
		}

		/// <summary>
		/// Peak reading in plain notation. -502 gives "Saturated" and -500 returns the initial
		/// "None"; in both cases, and on a failed read, value is left as passed in.
		/// </summary>
		public string getpeak(RTG_Interface rtg, int sig_figs, bool use_scientific_notation, ref double value)
		{
			double ret_val = 0;
			string ret_val_str = "None";
			if (rtg.getpeak(ref ret_val) != 0)
			{
				return "Error";
			}

			if (ret_val == -500 || ret_val == -502)
			{
				if (ret_val == -502)
				{
					ret_val_str = "Saturated";
				}
				return ret_val_str;
			}

			value = ret_val;

			ret_val_str = get_number(value, sig_figs);
			return ret_val_str;
		}

		/// <summary>
		/// Per-tick path for the main readout. A display type outside 0 to 3 leaves the string
		/// empty and value 0, and value also stays 0 whenever a reader returns early without
		/// setting it, which matters for the accumulating modes below. With hold on, the shown
		/// string freezes but the last display value keeps updating, so recording and unit scaling
		/// still see fresh numbers. Display mode 4 and any unknown mode return "Error".
		/// </summary>
		public string get_display_value(RTG_Interface rtg, globals_class glb)
		{
			int display_mode = glb.get_display_mode();
			int display_type = glb.get_display_type();
			int sig_figs = glb.get_sig_figs();
			bool use_scientific_notation = glb.get_use_scientific_notation();

			string ret_string = "";
			double value = 0;

			if (display_type == 0)
			{
				ret_string = getcurrent(rtg, sig_figs, ref value);
			}
			if (display_type == 1)
			{
				ret_string = getlightlevel(rtg, display_mode, sig_figs, use_scientific_notation, ref value);
			}
			if (display_type == 2)
			{
				ret_string = gettrans(rtg, sig_figs, ref value);
			}
			if (display_type == 3)
			{
				ret_string = getod(rtg, sig_figs, ref value);
			}

			if (ret_string == "Error")
			{
				glb.set_comm_error(true);
			}

			// Live and peak modes pass the reading through as it came, status words included.
			if (display_mode == 0 || display_mode == 5)
			{
				glb.set_last_display_value(value);
				if (glb.get_display_hold() == false)
				{
					glb.set_last_display_string(ret_string);
				}
				return glb.get_last_display_string();
			}

			// Integrate mode adds each tick's reading to glb's integral; only "Saturated" and "Set
			// Factor" skip this, and on a failed read value is 0, so nothing is added. Example:
			// readings 2, 3 and 5 on three ticks show 2, 5 and 10.
			if (display_mode == 1)
			{
				if (ret_string == "Saturated" || ret_string == "Set Factor")
				{
					return ret_string;
				}
				glb.increment_integral(value);
				glb.set_last_display_value(glb.get_integral());

				string new_ret_string = get_formatted_number(glb.get_integral(), use_scientific_notation, sig_figs);

				if (glb.get_display_hold() == false)
				{
					glb.set_last_display_string(new_ret_string);
				}
				return glb.get_last_display_string();
				
			}

			// Minimum mode: the reading goes to glb.check_for_min and the number shown is glb's
			// min value, which process_min_max_button starts at positive infinity. The minimum is
			// formatted like the live readout for each type: current always scientific, light
			// level per the notation setting, transmission and OD plain.
			if (display_mode == 2)
			{
				// Sentinel and failed replies are returned without being taken as the minimum.
				if (ret_string == "Saturated" || ret_string == "Set Factor" || ret_string == "Set 100%!" || ret_string == "Error")
				{
					return ret_string;
				}
				glb.check_for_min(value);
				glb.set_last_display_value(glb.get_min_value());

				string new_ret_string = null;
				if (display_type == 1)
				{
					new_ret_string = get_formatted_number(glb.get_min_value(), use_scientific_notation, sig_figs);
				}
				if (display_type == 0)
				{
					new_ret_string = get_scientific_notation(glb.get_min_value(), sig_figs);
				}
				if (display_type == 2 || display_type == 3)
				{
					new_ret_string = get_number(glb.get_min_value(), sig_figs);
				}

				if (glb.get_display_hold() == false)
				{
					glb.set_last_display_string(new_ret_string);
				}
				return glb.get_last_display_string();
			}

			// Maximum mode follows minimum mode's formatting; the maximum is set to 0 when the
			// mode is entered.
			if (display_mode == 3)
			{
				glb.check_for_max(value);

				glb.set_last_display_value(glb.get_max_value());

				string new_ret_string = null;
				if (display_type == 1)
				{
					new_ret_string = get_formatted_number(glb.get_max_value(), use_scientific_notation, sig_figs);
				}
				if (display_type == 0)
				{
					new_ret_string = get_scientific_notation(glb.get_max_value(), sig_figs);
				}
				if (display_type == 2 || display_type == 3)
				{
					new_ret_string = get_number(glb.get_max_value(), sig_figs);
				}

				if (glb.get_display_hold() == false)
				{
					glb.set_last_display_string(new_ret_string);
				}
				return glb.get_last_display_string();
			}

			return "Error";
		}

		//--------------------------------------------------------------------------
		public string setsampletimetemp(RTG_Interface rtg, globals_class glb)
		{
			// Single-device form; the device reply is returned as is.
			return rtg.setsampletimetemp(glb.get_sample_time_ms());
		}

		/// <summary>
		/// Multi-device form, sent to every device. The number is formatted with N0 in the
		/// invariant culture and its group commas removed, so 12000 ms goes out as
		/// "setsampletimetemp 12000". A non-zero return gives "Error"; success gives "0\r",
		/// matching the success reply usecalfactortemp checks for from the single device.
		/// </summary>
		public string setsampletimetemp(Multi_Device md, globals_class glb)
		{
			List<double> ret_val = new List<double>();
			int sample_time_ms_val = glb.get_sample_time_ms();
			string com_str = "setsampletimetemp " + string.Format(CultureInfo.InvariantCulture, "{0:N0}", sample_time_ms_val);
			com_str = com_str.Replace(",", "");

			int ret_code = md.get_all_vals(com_str, ref ret_val);
			string ret_string = "0\r";
			if (ret_code != 0)
			{
				ret_string = "Error";
			}

			return ret_string;
		}

		public string usefeedbackrestemp(RTG_Interface rtg, globals_class glb)
		{
			return rtg.usefeedbackrestemp(glb.get_feedback_res_number());
		}

		/// <summary>
		/// Same pattern for the feedback range number; the result list is not inspected, only the
		/// return code.
		/// </summary>
		public string usefeedbackrestemp(Multi_Device md, globals_class glb)
		{
			List<double> ret_val = new List<double>();
			int feedback_res_number = glb.get_feedback_res_number();
			string com_str = "usefeedbackrestemp " + string.Format("{0:N0}", feedback_res_number);

			int ret_code = md.get_all_vals(com_str, ref ret_val);
			string ret_string = "0\r";
			if (ret_code != 0)
			{
				ret_string = "Error";
			}

			return ret_string;
		}

		/// <summary>
		/// The stored factor index is zero-based and the device numbers factors from 1, hence the
		/// +1. On a "0\r" reply the factor record is read back as "description[:units]
		/// sensitivity": "UV:W/cm2 0.0015" sets description "UV", units "W/cm2" and sensitivity
		/// "1.500e-03". Without a colon the units become "N/A"; any parse failure sets all three to
		/// "N/A". The device reply is returned unchanged so apply_device_settings can test for
		/// "-502\r".
		/// </summary>
		public string usecalfactortemp(RTG_Interface rtg, globals_class glb)
		{
			int factor_index = glb.get_factor_index() + 1;
			
			string ret_string = rtg.usecalfactortemp(factor_index);
			if (ret_string == "0\r")
			{
				try
				{
					String[] parts = rtg.getcalfactor(glb.get_factor_index() + 1).Split(' ');
					glb.set_factor_description(parts[0]);
					
					double sensitivity_val = Convert.ToDouble(parts[1], CultureInfo.InvariantCulture);
					glb.set_factor_sensitivity(get_scientific_notation(sensitivity_val, 3));

					glb.set_factor_units("N/A");
					String[] desc_and_units = parts[0].Split(':');
					if (desc_and_units.Length > 1)
					{
						glb.set_factor_description(desc_and_units[0]);
						glb.set_factor_units(desc_and_units[1]);
					}
				}
				catch
				{
					glb.set_factor_description("N/A");
					glb.set_factor_sensitivity("N/A");
					glb.set_factor_units("N/A");
				}
			}
			return ret_string;
		}

		/// <summary>
		/// Reads one factor's record for display without touching glb; all three outputs start as
		/// "N/A". A "-502\r" reply, the value get_first_free_factor treats as free, sets desc to
		/// "Not-Defined", then parts[1] is missing, so it returns 1 with desc still "Not-Defined".
		/// Callers can therefore get partial text alongside a failure code. Returns 0 once the
		/// sensitivity has parsed.
		/// </summary>
		public int getcalfactor_details(RTG_Interface rtg, int factor_no, ref string desc, ref string units, ref string sensitivity)
		{
			desc = "N/A";
			units = "N/A";
			sensitivity = "N/A";

			try
			{
				String[] parts = rtg.getcalfactor(factor_no).Split(' ');

				desc = parts[0];

				if (desc == "-502\r")
				{
					desc = "Not-Defined";
				}

				Double sensitivity_val = Convert.ToDouble(parts[1], CultureInfo.InvariantCulture);
				sensitivity = get_scientific_notation(sensitivity_val, 3);

				//unpack it, if it has a colon....
				String[] desc_and_units = parts[0].Split(':');
				if (desc_and_units.Length > 1)
				{
					desc = desc_and_units[0];
					units = desc_and_units[1];
				}
			}
			catch
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Returns the first factor number from min_factor to 20 whose record reads "-502\r"; 21
		/// means none is free, which is also the result when min_factor is above 20. Each probe is
		/// a separate device query, so a full scan costs up to 20 round trips.
		/// </summary>
		public int get_first_free_factor(RTG_Interface rtg, int min_factor)
		{	
			for (int i = min_factor; i <= 20; i++)
			{
				if (rtg.getcalfactor(i) == "-502\r")
				{
					return i;
				}
			}

			return 21;
		}

		public string set_bias(RTG_Interface rtg, globals_class glb)
		{
			if (glb.get_five_volt_bias_on())
			{
				return rtg.set5vbias();
			}
			
			return rtg.set0vbias();
		}

		/// <summary>
		/// Fails if the transport call fails or any device reports -500 or -999. An empty result
		/// list with a zero return code counts as success.
		/// </summary>
		public string set_bias(Multi_Device md, globals_class glb)
		{
			string command;
			if (glb.get_five_volt_bias_on())
			{
				command = "set5vbias";
			}
			else
			{
				command = "set0vbias";
			}
			List<double> ret_val = new List<double>();


			int ret_code = md.get_all_vals(command, ref ret_val);
			string ret_string = "0\r";
			if (ret_code != 0)
			{
				ret_string = "Error";
			}
			else
			{
				foreach (double value in ret_val)
				{
					if (value == -500 || value == -999)
					{
						ret_string = "Error";
					}
				}
			}

			return ret_string;
		}


		/// <summary>
		/// Integrate mode ticks every 1000 ms, so each addition in get_display_value covers one
		/// second and the sum matches the J or "* sec" units from get_data_display_label_text.
		/// Otherwise the sample time is used, with 0 meaning 500 ms.
		/// </summary>
		public int get_display_update_time(globals_class glb)
		{
			int ret_time = 500;

			if (glb.get_display_mode() == 1)
			{
				return 1000;
			}

			int intervalTimeMs = glb.get_sample_time_ms();
			if (intervalTimeMs == 0)
			{
				ret_time = 500;
			}
			else
			{
				ret_time = intervalTimeMs;
			}

			return ret_time;
		}

		/// <summary>
		/// The generic "Light Level" label is replaced by the active factor's units when they are
		/// known. In integrate mode every "W" becomes "J" (so "W/cm2" reads "J/cm2"), and units
		/// without a W get " * sec". Other labels pass through unchanged.
		/// </summary>
		public string get_data_display_label_text(globals_class glb)
		{
			string ret_string;
			ret_string = glb.get_display_label_text();

			if (ret_string == "Light Level")
			{
				if (glb.get_factor_units() != "N/A")
				{
					ret_string = glb.get_factor_units();
				}

				if (glb.get_display_mode() == 1)
				{
					if (ret_string.Contains("W"))
					{
						ret_string = ret_string.Replace("W", "J");
					}
					else
					{
						ret_string += " * sec";
					}
				}
			}

			return ret_string;
		}

		public void update_data_display_label(globals_class glb, UITextBox data_display_label)
		{
			data_display_label.Text = get_data_display_label_text(glb);
		}

		/// <summary>
		/// Cycles the display type only in live mode; the chart is flagged for reset because the
		/// plotted quantity changes. Clicks in any other mode are ignored.
		/// </summary>
		public void process_data_display_button(globals_class glb, UITextBox data_display_label, UIButton integrate_button, Timer rtg_timer)
		{
			if (glb.get_ignore_click())
			{
				return;
			}

			if (glb.get_display_mode() != 0)
			{
				return;
			}

			glb.rotate_display_type();
			glb.set_reset_chart(true);

			data_display_label.Text = get_data_display_label_text(glb);

			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);

		}

		public void process_more_sig_figs_button(globals_class glb, UITextBox data_display_tb)
		{
			if (glb.get_ignore_click())
			{
				return;
			}

			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);

			glb.increase_sig_figs();

			double in_value;
		try
		{
			in_value = Convert.ToDouble(data_display_tb.Text);

			switch (glb.get_display_type())
			{
				case 0:
				case 1:
					data_display_tb.Text = get_scientific_notation(in_value, glb.get_sig_figs());
					break;

				case 2:
				case 3:
					data_display_tb.Text = get_number(in_value, glb.get_sig_figs());
					break;

				default:
					break;
			}
		}
		catch
		{
			return;
		}

		}

		/// <summary>
		/// Mirror of process_more_sig_figs_button for lowering the count, with the same
		/// parse-or-leave behaviour for status text.
		/// </summary>
		public void process_less_sig_figs_button(globals_class glb, UITextBox data_display_tb)
		{
			if (glb.get_ignore_click())
			{
				return;
			}

			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);

			glb.decrease_sig_figs();

			double in_value;
			try
			{
				in_value = Convert.ToDouble(data_display_tb.Text);

				switch (glb.get_display_type())
				{
					case 0:
					case 1:
						data_display_tb.Text = get_scientific_notation(in_value, glb.get_sig_figs());
						break;

					case 2:
					case 3:
						data_display_tb.Text = get_number(in_value, glb.get_sig_figs());
						break;

					default:
						break;
				}
			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// Toggles hold. Red marks hold on, and get_display_value then keeps returning the frozen
		/// string while values keep updating.
		/// </summary>
		public void process_hold_button(globals_class glb, UITextBox data_display_label, UIButton hold_button)
		{
			if (glb.get_ignore_click())
			{
				return;
			}

			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);

			if (glb.get_display_hold())
			{
				glb.set_display_hold(false);
				turn_button_control_dark(hold_button);
			}
			else
			{
				glb.set_display_hold(true);
				turn_button_gradient_red(hold_button);
			}
		}

		/// <summary>
		/// Zeroes the ambient level in live mode only: clear, wait one second, then set. Refresh
		/// repaints each message before Thread.Sleep blocks the thread. An "Error" reply at either
		/// step ends the sequence, and the outcome stays on screen for one second.
		/// </summary>
		public void process_zero_button(RTG_Interface rtg, globals_class glb, UITextBox data_display_tb, UIButton zero_button) {
			string ret_string;

			if (glb.get_ignore_click())
			{
				return;
			}
			if (glb.get_display_mode() != 0)
			{
				return;
			}

			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);

			data_display_tb.Text = "Setting";
			data_display_tb.Refresh();

			if (rtg.clearambientlevel() == "Error")
			{
				ret_string = "Error";
			}
			else
			{
				Thread.Sleep(1000);

				if (rtg.setambientlevel() == "Error")
				{
					ret_string = "Error";
				}
				else
				{
					ret_string = "Zero Set!";
				}
			}

			data_display_tb.Text = ret_string;
			data_display_tb.Refresh();
			Thread.Sleep(1000);
		}

		/// <summary>
		/// Sends set100perc in live mode only and shows the outcome for one second; nothing is read
		/// back.
		/// </summary>
		public void process_100perc_button(RTG_Interface rtg, globals_class glb, UITextBox data_display_tb)
		{
			string ret_string;

			if (glb.get_ignore_click())
			{
				return;
			}
			if (glb.get_display_mode() != 0)
			{
				return;
			}

			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);


			if (rtg.set100perc() == "Error")
			{
				ret_string = "Error";
			}
			else
			{
				ret_string = "100% Set!";
			}

			data_display_tb.Text = ret_string;
			data_display_tb.Refresh();
			Thread.Sleep(1000);
		}


		/// <summary>
		/// Toggles integration for light level. Min, max and peak modes ignore the click, and other
		/// display types just flash "Light Level" for a second as a hint. Entering happens from any
		/// mode but 1 and 4; mode 4 counts as already integrating, so a click there takes the exit
		/// path.
		/// </summary>
		public void process_integrate_button(RTG_Interface rtg, globals_class glb, 
													UITextBox data_display_label, UITextBox data_display_tb, 
													UIButton min_max_button, UIButton integrate_button, UIButton display_units_button, 
													UIButton set_100_button, UIButton zero_button, UIButton hold_button, Timer rtg_timer)
		{
			if (glb.get_ignore_click())
			{
				return;
			}

			if (glb.get_display_mode() == 2 || 
				glb.get_display_mode() == 3 ||
				glb.get_display_mode() == 5)
			{
				return;
			}

			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);

			if (glb.get_display_type() != 1)
			{
				data_display_tb.Text = "Light Level";

				data_display_tb.Refresh();
				Thread.Sleep(1000);

				return;
			}

			if (glb.get_display_mode() != 1 && glb.get_display_mode() != 4)
			{
				// The mode moves to 1 before get_display_update_time is called below, so the timer
				// interval becomes 1000 ms.
				glb.set_display_mode(1);
				glb.set_reset_chart_integral(true);

				if (min_max_button != null) { min_max_button.Enabled = false; }
				if (display_units_button != null) { display_units_button.Enabled = false; }
				if (set_100_button != null) { set_100_button.Enabled = false; }
				if (zero_button != null) { zero_button.Enabled = false; }

				//change to integrate mode
				turn_button_gradient_red(integrate_button);

				if (min_max_button != null)
				{
					turn_button_control_dark(min_max_button);
				}
				// Flash mode (integrate mode 1) stops the UI timer and hands accumulation to the
				// device through startintegrate. The 1/s mode instead zeroes glb's integral and
				// lets get_display_value add one reading per tick.
				if (glb.get_integrate_mode() == 1)
				{
					if (rtg_timer != null)
					{
						rtg_timer.Enabled = false;
					}

					rtg.startintegrate();
					glb.set_flash_integrate_active(true);

					data_display_tb.Text = "Integrate";
				}
				else
				{
					if (rtg_timer != null)
					{
						rtg_timer.Interval = get_display_update_time(glb);
					}

					glb.set_integral(0);
					data_display_tb.Text = get_formatted_number(0, glb.get_use_scientific_notation(), glb.get_sig_figs());
				}

				data_display_tb.Refresh();
				
				// Hold is cleared so the growing integral is not frozen on screen.
				glb.set_display_hold(false);
				if (hold_button != null)
				{
					turn_button_control_dark(hold_button);
				}


				data_display_label.Text = get_data_display_label_text(glb);
			}
			else
			{
				//change back to light level
				if (glb.get_integrate_mode() == 1)
				{
					// Flash exit: stop, then read the device's total. -500 shows "Saturation".
					// Otherwise the total is stored as the last display value before formatting,
					// since adjust_scale_and_units rescales from that stored value, not from the
					// string.
					rtg.stopintegrate();
					glb.set_flash_integrate_active(false);
					double ret_val = 0;
					rtg.getintegrate(ref ret_val);
					if (ret_val == -500)
					{
						data_display_tb.Text = "Saturation";
					}
					else
					{
						glb.set_last_display_value(ret_val);
						String ret_val_string = get_formatted_number(ret_val, glb.get_use_scientific_notation(), glb.get_sig_figs());

						String disp_str = get_data_display_label_text(glb); 

						adjust_scale_and_units(glb,ref ret_val_string,ref disp_str);

						data_display_tb.Text = ret_val_string;
						data_display_label.Text = disp_str;
					}

					//hold the display so that user gets a chance to see the answer
					glb.set_display_hold(true);
					// Hold goes on so the following ticks do not overwrite the result, and the
					// timer stopped on entry is restarted.
					if (hold_button != null)
					{
						turn_button_gradient_red(hold_button);
					}

					if (rtg_timer != null)
					{
						rtg_timer.Enabled = true;
					}

				}

				// Back to live; the interval below is recomputed now that the mode is 0, which
				// gives the sample-time rate again.
				glb.set_display_mode(0);

				if (min_max_button != null) { min_max_button.Enabled = true; }
				if (display_units_button != null) { display_units_button.Enabled = true; }
				if (set_100_button != null) { set_100_button.Enabled = true; }
				if (zero_button != null) { zero_button.Enabled = true; }
				turn_button_control_dark(integrate_button);

				if (rtg_timer != null)
				{
					rtg_timer.Interval = get_display_update_time(glb);
				}

				// In flash mode the label already set above, with its scale prefix, stays; in 1/s
				// mode it is reset from the live-mode label text.
				if (glb.get_integrate_mode() == 0)
				{
					data_display_label.Text = get_data_display_label_text(glb);
				}
			}
		}

		/// <summary>
		/// Behaviour depends on min_max_mode. With 0, each click steps live, then Min, then Max,
		/// then live again. With 1, clicks toggle peak mode (5), for light level only. Integrate
		/// mode ignores clicks.
		/// </summary>
		public void process_min_max_button(Multi_Device md, RTG_Interface rtg, globals_class glb, 
						UITextBox data_display_label, UITextBox data_display_tb, UIButton min_max_button,
						UIButton integrate_button, UIButton display_units_button, 
						UIButton set_100_button, UIButton zero_button, UIButton hold_button, Timer rtg_timer)
		{
			if (glb.get_ignore_click())
			{
				return;
			}

			int display_mode = glb.get_display_mode();

			if (display_mode == 1)
			{
				return;
			}

			glb.set_last_user_activity_timestamp(DateTime.Now.Ticks);


			// display_mode was read before any change, so the three checks below all test the old
			// mode and a click advances exactly one step. If they re-read glb, a click from live
			// would pass through Min and Max and land back on live.
			if (glb.get_min_max_mode() == 0)
			{
				// && binds tighter than ||, so this reads (not 2 and not 3) or 5; mode 5 already
				// passes the first part. Entering Min sets the minimum to positive infinity so the
				// first reading becomes the minimum.
				if (display_mode != 2 && display_mode != 3 || display_mode == 5) { 
					//update min/max if it isn't showing mins or maxs
					
					glb.set_display_mode(2);

					integrate_button.Enabled = false;

					display_units_button.Enabled = false;

					if (set_100_button != null)
					{
						set_100_button.Enabled = false;
					}
					if (zero_button != null)
					{
						zero_button.Enabled = false;
					}

					turn_button_control_dark(integrate_button);
					turn_button_gradient_red(min_max_button);
					min_max_button.Text = "Min";

					rtg_timer.Interval = get_display_update_time(glb);

					glb.set_min_value(Double.PositiveInfinity);
					glb.set_display_hold(false);
					if (hold_button != null)
					{
						turn_button_control_dark(hold_button);
					}
				}

				if (display_mode == 2)
				{
					// Buttons disabled on entering Min stay disabled through Max; only the label
					// and the stored maximum change.
					glb.set_display_mode(3);
					turn_button_control_dark(integrate_button);
					turn_button_gradient_red(min_max_button);
					min_max_button.Text = "Max";

					rtg_timer.Interval = get_display_update_time(glb);

					glb.set_max_value(0);

					glb.set_display_hold(false);
					if (hold_button != null)
					{
						turn_button_control_dark(hold_button);
					}
				}

				if (display_mode == 3)
				{
					// Leaving Max re-enables the locked buttons and restores the "Min/Max"
					// caption.
					glb.set_display_mode(0);
					integrate_button.Enabled = true;
					display_units_button.Enabled = true;
				
					if (set_100_button != null)
					{
						set_100_button.Enabled = true;
					}
					if (zero_button != null)
					{
						zero_button.Enabled = true;
					}

					turn_button_control_dark(min_max_button);
					min_max_button.Text = "Min/Max";
				}
			}
			else
			{				
				// Peak mode needs light level, because get_display_value reads getpeak through
				// getlightlevel. startpeak and stoppeak go to every device, and their results are
				// not checked.
				if (glb.get_display_type() != 1)
				{
					data_display_tb.Text = "Light Level";
					data_display_tb.Refresh();
					Thread.Sleep(1000);

					return;
				}

				if (display_mode != 5)
				{
					glb.set_display_mode(5);

					integrate_button.Enabled = false;
					display_units_button.Enabled = false;

					if (set_100_button != null)
					{
						set_100_button.Enabled = false;
					}
					if (zero_button != null)
					{
						zero_button.Enabled = false;
					}

					turn_button_control_dark(integrate_button);
					turn_button_gradient_red(min_max_button);

					min_max_button.Text = "FW Peak";

					rtg_timer.Interval = get_display_update_time(glb);

					glb.set_display_hold(false);
					if (hold_button != null)
					{
						turn_button_control_dark(hold_button);
					}
					
					List<Double> return_values = new List<Double>();
					md.get_all_vals("startpeak", ref return_values);

				}
				else
				{
					glb.set_display_mode(0);
					integrate_button.Enabled = true;
					display_units_button.Enabled = true;
				
					if (set_100_button != null)
					{
						set_100_button.Enabled = true;
					}
					if (zero_button != null)
					{
						zero_button.Enabled = true;
					}

					turn_button_control_dark(min_max_button);
					min_max_button.Text = "FW Peak";
					
					List<Double> return_values = new List<Double>();
					md.get_all_vals("stoppeak", ref return_values);
				}
			}

			data_display_label.Text = get_data_display_label_text(glb);
		}

		//do a gradient button that is pushed down (i.e., pressed)
		public void turn_button_gradient_red(UIButton button)
		{
			// Pressed look: solid red with a red-to-salmon gradient. turn_button_control_dark is
			// the released counterpart, and the handlers use the pair to show which mode is on.
			button.BackColor = System.Drawing.Color.Red;
			button.BackgroundGradient = new GradientColor(System.Drawing.Color.Red, System.Drawing.Color.Red,
					System.Drawing.Color.FromArgb(192, 0, 0), System.Drawing.Color.Salmon, 100, 0, FillDirection.TopToBottom);
		}

		public void turn_button_control_dark(UIButton button)
		{
			// A fully transparent gradient lets the ControlDark back colour show through.
			button.BackColor = System.Drawing.SystemColors.ControlDark;
			button.BackgroundGradient = new GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent,
					System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 100, 0, FillDirection.TopToBottom);
		}

		public void process_record_once_button(globals_class glb, UITextBox data_display_label_tb)
		{
			// Saves a single record from the label text and the last display value, whether or not
			// periodic recording is running.
			if (glb.get_ignore_click())
			{
				return;
			}

			recording rec = new recording();
			rec.g = glb;
			rec.save_capture_data_point(data_display_label_tb.Text, glb.get_last_display_value());
		}


		private string get_header_units(globals_class glb, String data_display_label)
		{
			// Same unit rules as get_data_display_label_text, but keyed on display type 1 instead
			// of the label text. So a light-level header carries the factor units (or J units when
			// integrating) whatever the label currently says.
			string ret_string = data_display_label;

			if (glb.get_display_type() == 1)
			{
				ret_string = "Light Level";

				if (glb.get_factor_units() != "N/A")
				{
					ret_string = glb.get_factor_units();
				}

				if (glb.get_display_mode() == 1)
				{
					if (ret_string.Contains("W"))
					{
						ret_string = ret_string.Replace("W", "J");
					}
					else
					{
						ret_string += " * sec";
					}
				}
			}

			return ret_string;
		}

		public void process_record_button(globals_class glb,
						Multi_Device md, UIButton record_button, UITextBox data_display_tb, UITextBox data_display_label_tb)
		{
			// Toggles recording and, unlike the other handlers, does not check ignore_click.
			// Starting clears the accumulated file data, picks a new timestamped CSV under Reports
			// and writes the header. A non-zero header result is turned into an IOException so the
			// single catch rolls back the caption, colour and flag and shows "File Error!".
			// Setting the last record timestamp to now makes the first periodic row wait a full
			// period.
			recording rec = new recording();
			rec.g = glb;

			if (glb.get_recording())
			{
				record_button.Text = "Record";
				turn_button_control_dark(record_button);
				glb.set_recording(false);
			}
			else
			{
				try
				{
					record_button.Text = glb.get_stream_enabled() ? "Stop Stream [Delayed]" : "Stop Record";
					turn_button_gradient_red(record_button);
					glb.set_recording(true);

					glb.clear_file_data();

					glb.set_recording_file_name(get_file_name(glb, "Reports", "TALDERIX ", "csv", true));

					if (rec.write_file_header(md, get_header_units(glb, data_display_label_tb.Text)) != 0)
					{
						throw new IOException();
					}

					glb.set_last_record_timestamp(DateTime.Now.Ticks);


				}
				catch
				{
					record_button.Text = "Record";
					turn_button_control_dark(record_button);
					glb.set_recording(false);
					data_display_tb.Text = "File Error!";
					Thread.Sleep(1000);
				}
			}
		}

		public void update_buttons_upon_load(globals_class glb, 
									UIButton min_max_button, UIButton integrate_button, 
									UIButton display_units_button, UIButton set_100_button, UIButton zero_button,
									UIButton hold_button, UIButton record_button)
		{
			// Reapplies button looks from the stored state. It only disables buttons and turns
			// them red, never the reverse, so any button meant to be enabled or dark must already
			// be so.
			if (glb.get_display_hold() && hold_button != null)
			{
				turn_button_gradient_red(hold_button);
			}

			int display_mode = glb.get_display_mode();

			//set up for normal mode

			if (display_mode == 0)
			{
				if (glb.get_min_max_mode() == 0)
				{
					if (min_max_button != null)
					{
						min_max_button.Text = "Min/Max";
					}
				}
				else
				{
					if (min_max_button != null)
					{
						min_max_button.Text = "FW Peak";
					}
				}

				if (glb.get_integrate_mode() == 0)
				{
					integrate_button.Text = "Integrate\r\n(1/s)";
				}
				else
				{
					integrate_button.Text = "Integrate\r\n(Flash)";
				}
			}

			//set up for Display mode (Light levels with formula are screwy with Min/Max/Integrate....leave them out!)
			if (display_mode > 0)
			{
				// Every non-live mode locks the units, 100% and zero buttons, matching what the
				// handlers disable on entry.
				display_units_button.Enabled = false;

				if (set_100_button != null)
				{
					set_100_button.Enabled = false;
				}
				if (zero_button != null)
				{
					zero_button.Enabled = false;
				}
			}

			//set up for INTEGRATE mode
			if (display_mode == 1)
			{
				if (min_max_button != null)
				{
					min_max_button.Enabled = false;
				}
				turn_button_gradient_red(integrate_button);
			}

			//set up for MIN mode
			if (display_mode == 2) {
				integrate_button.Enabled = false;
				if (min_max_button != null)
				{
					turn_button_gradient_red(min_max_button);
				}
				if (min_max_button != null)
				{
					min_max_button.Text = "Min";
				}
			}

			//set up for MAX mode
			if (display_mode == 3) {
				integrate_button.Enabled = false;
				if (min_max_button != null)
				{
					turn_button_gradient_red(min_max_button);
				}
				if (min_max_button != null)
				{
					min_max_button.Text = "Max";
				}
			}

			//set up for INTEGRATE, Exiting but not yet exited so no rtg is sent to UIbox
			if (display_mode == 4) {
				// Mode 4 gets the same look as integrate mode.
				if (min_max_button != null)
				{
				min_max_button.Enabled = false;
				}
				turn_button_gradient_red(integrate_button);
			}

			//set up for FW PEAK mode
			if (display_mode == 5)
			{
				integrate_button.Enabled = false;
				
				if (min_max_button != null)
				{
					turn_button_gradient_red(min_max_button);
				}
				if (min_max_button != null)
				{
					min_max_button.Text = "FW Peak";
				}
			}

			if (glb.get_recording() && record_button != null)
			{
				turn_button_gradient_red(record_button);
				record_button.Text = "Stop Record";
			}
		}

		public bool record_period_elapsed(globals_class glb, DateTime dt)
		{
			// Ticks are 100 ns, so dividing by 10000 gives milliseconds.
			long diff_ticks = (dt.Ticks - glb.get_last_record_timestamp());
			//need to convert ticks to ms
			long diff_ms = diff_ticks / 10000;

			int record_interval_secs = glb.get_record_interval_secs();

			//if record interval is -1, then don't save unless record menu ONCE is pressed
			if (record_interval_secs == -1)
			{
				// An interval of -1 means rows are only written by process_record_once_button.
				return false;
			}

			long record_period_ms;
			if (record_interval_secs == 0)
			{
				// Ties recording to the sample time less 50 ms, so a tick arriving up to 50 ms
				// early still counts: a 1000 ms sample time gives a 950 ms period. A stored sample
				// time of 0 gives -50, so every call returns true.
				record_period_ms = glb.get_sample_time_ms() -50;

			}
			else
			{
				// Other intervals are whole seconds: 5 gives 5000 ms.
				record_period_ms = record_interval_secs * 1000;
			}

			if (diff_ms >= record_period_ms)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public int stream_data_to_file(RTG_Interface rtg, globals_class glb, int num_samples)
		{
			// The device numbers display types from 1, so only current (1) and light level (2) are
			// accepted; others return 1. The stream command's own reply is the first sample,
			// followed by num_samples-1 further reads, all gathered before anything is written.
			// Rows are appended to the current recording file. Returns 0 on success and 2 on any
			// failure.
			int display_type = glb.get_display_type() + 1;
			//only works with the IL and Radiometer Displays
			if (display_type != 1 && display_type != 2)
			{
				return 1;
			}

			string combined_string;
			StreamWriter sw = null;

			try
			{
				List<String> command_response_list = new List<String>();
				sw = new StreamWriter(glb.get_recording_file_name(), true);

				//variable number of records will be recorded - timestamp and speciific data given flag
				string command = "stream " + display_type.ToString() + " " + num_samples.ToString();
				string received_response = rtg.send_generic_rtgom_command(command);
				command_response_list.Add(received_response.Replace("\r", ""));

				DateTime start_time = DateTime.Now; 
				for (int i = 0; i < num_samples-1; i++)
				{
					received_response = rtg.receive_rtgom_response().Replace("\r", "");
					command_response_list.Add(received_response);

					if (i % 10 == 0)
					{
						// A short sleep every 10 reads yields the thread during a long burst.
						Thread.Sleep(1);
					}
				}
				DateTime end_time = DateTime.Now;

				// Timestamps are interpolated, not measured: the elapsed time is split evenly, so
				// 100 samples over 2 s get 20 ms steps starting at start_time. A num_samples of 0
				// makes this integer division throw, and the method returns 2.
				long diff_ticks = ((end_time.Ticks - start_time.Ticks) / num_samples);

				//save the data
				for (int i = 0; i < command_response_list.Count; i++)
				{
					DateTime sample_time = start_time.AddTicks(diff_ticks * i);

					combined_string = sample_time.ToString("dd-MMM-yyyy HH:mm:ss.fff") +
					"," + command_response_list[i];
					sw.WriteLine(combined_string);
				}

				sw.Close();

				return 0;
			}
			catch
			{
				if (sw != null) { sw.Close(); }
			}
			return 2;
		}

		public void record_datapoint_if_needed(globals_class glb, RTG_Interface rtg)
		{
			// Per-tick recorder for recording mode 0. glb.update_file_data runs on every call and
			// clear_file_data after each row, so the file_dp min, max and average passed in span
			// the ticks since the previous row.
			if (glb.get_recording() && glb.get_recording_mode() == 0)
			{
				//update the file_data value from the RTG
				glb.update_file_data();

				System.DateTime dt = DateTime.Now;
				if (record_period_elapsed(glb, dt))
				{
					recording rec = new recording();
					rec.g = glb;

					// The timestamp is taken from the same dt that passed the check, so the next
					// period counts from this decision.
					glb.set_last_record_timestamp(dt.Ticks);
					rec.save_next_record_data_point(rtg, glb.get_last_display_value(), glb.get_file_dp_min(), glb.get_file_dp_max(), glb.get_file_dp_avg(), glb.get_last_device_temp());

					//start the file data over again
					glb.clear_file_data();
				}
			}
		}

		public void record_all_datapoints_if_needed(globals_class glb, List<Double> values)
		{
			// Recording mode 1 writes the caller's value list as one row, with no accumulation
			// between rows.
			if (glb.get_recording() && glb.get_recording_mode() == 1)
			{
				System.DateTime dt = DateTime.Now;
				if (record_period_elapsed(glb, dt))
				{
					recording rec = new recording();
					rec.g = glb;

					glb.set_last_record_timestamp(dt.Ticks);

					rec.save_next_record_data_list(values);
				}
			}
		}
		

		public bool good_light_stack_levels(int ls_type, String ls_target_str,
									String ls_warning_str, String ls_error_str)
		{
			// Checks warning and error thresholds for a light stack setting; type 0 turns the
			// check off. Type 1 needs the error below the warning: warning 50 with error 40
			// passes, while error 60 fails. Types 2 and 3 need the error above the warning. Equal
			// values fail for types 1 to 3. Unparsable numbers return false; the target is parsed
			// only for type 3, so a bad target matters only there.
			if (ls_type == 0)
			{
				return true;
			}

			bool ret_val = true;

			//no check for equal to target, for sure
			double ls_warning, ls_error;
			
			try
			{
				if (ls_type == 3)
				{
					double ls_target = Convert.ToDouble(ls_target_str);
				}
				ls_warning = Convert.ToDouble(ls_warning_str);
				ls_error = Convert.ToDouble(ls_error_str);
			}
			catch
			{
				return false;
			}
		
			if (ls_type == 1 && ls_error >= ls_warning)
			{
				ret_val = false;
			}

			if (ls_type == 2 && ls_error <= ls_warning)
			{
				ret_val = false;
			}

			if (ls_type == 3 && ls_error <= ls_warning)
			{
				ret_val = false;
			}

			return ret_val;
		}


		//current time minus last chart timestamp, must be >= chart_datapoint_ms, 
		//also set new chart_timestemp
		public bool chart_period_elapsed(globals_class glb)
		{
			// The stored timestamp moves only when the period has passed, and it moves to now, so
			// late ticks do not build up catch-up points.
			DateTime dt = DateTime.Now;
			long diff_ticks = dt.Ticks - glb.get_last_chart_timestamp();
			//need to convert ticks to ms
			long diff_ms = diff_ticks / 10000;

			if (diff_ms >= glb.get_chart_datapoint_ms())
			{
				glb.set_last_chart_timestamp(dt.Ticks);
				return true;
			}

			return false;
		}

		//put the default values here
		private void set_default_values(globals_class glb)
		{
			// Resets the configurable settings only, leaving runtime state such as display mode,
			// hold and recording untouched. The chart is flagged for reset only when its type
			// actually changes.
			glb.set_sig_figs(3);
			glb.set_display_type(0); //current = 0  IL = 1  Transmission = 2  OD = 3
			glb.set_sample_time_ms(0); //0 is 500ms interval
			glb.set_feedback_res_number(0); //AUTO = 0  1m = 1  3u = 2  300n = 3  300p = 4
			glb.set_factor_index(0); //0 to 20

			glb.set_record_interval_secs(1);//0=sample time, 1-n (where n seconds)

			glb.set_five_volt_bias_on(false);



			glb.set_chart_datapoint_ms(0); //0=500, 1=1000(1s), 2=2000(2s), 3=5000(5s), 4=10000(10s), 5=30000(30s)
			//1m=60000, 5m=60000*5, 15m=60000*15
			
			if (glb.get_chart_type_index() != 0)
			{
				glb.set_chart_type_index(0);
				glb.set_reset_chart(true);
			}
			glb.set_use_scientific_notation(true);

			glb.set_min_max_mode(0); //0=sequential, 1 = Continuous
			glb.set_friendly_name_type(0); //0=Default, 1=Device Number, 2=IP Address
			glb.set_transport_type(0); //0=Serial, 1=Network
			glb.set_integrate_mode(0); //0=RTG's integrate command, 1=Flash integrate based on Device-Reported MaxTime
			glb.set_discovery_type(0); //0=Broadcast Beacon, Scan Range, Cluster
			glb.set_recording_mode(0); //0=data file temp units
			glb.set_temp_units_celsius(false);
			glb.set_temp_display_index(0);
			glb.set_last_device_temp(0);

			glb.set_stream_enabled(false);

			glb.set_beacon_default_strobes(10);
			glb.set_flash_profile_time_ms(5);
		}

		public void process_restore_defaults(Multi_Device md, RTG_Interface rtg, globals_class g)
		{
			if (g.get_ignore_click())
			{
				return;
			}

			// Order matters: defaults go into glb, are saved to the software configuration, then
			// are pushed to the devices.
			set_default_values(g);

			config cg = new config();
			cg.g = g;
			cg.write_software_configuration();

			apply_device_settings(md, rtg, g);
		}

		public UILabel display_centered_message(UIElementPanelControl active_panel, string msg_txt, bool portrait) {
            // Adds a label to the panel and returns it; removing it is left to the caller. The box
            // is a fixed 116 by 48 at a position chosen by orientation.
            UILabel msg_tb = new UILabel();
            active_panel.Children.Add(msg_tb);
            msg_tb.AutoSize = false;
            msg_tb.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            msg_tb.Text = msg_txt;

            msg_tb.TextAlignment = Alignment.TopLeft;

			//MC - 240 X 320
			//L - 320 X 240

			if (portrait)
			{
				msg_tb.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 77, 210, 0, 0, 116, 48);
			}
			else
			{
				msg_tb.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 189, 124, 0, 0, 116, 48);
			}
            msg_tb.Refresh();
            return msg_tb;
        }

		public string get_file_name(globals_class glb, string sub_folder, string prefix, string extension, bool auto_file_name)
		{
			try
			{
				//build it from the software directory first
				string sub_directory = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), glb.get_home_directory()), sub_folder);

				//now see if we need to make the subdirectory
				if (!Directory.Exists(sub_directory))
				{
					Directory.CreateDirectory(sub_directory);
				}

				string file_name;
				if (auto_file_name)
				{
					file_name = (prefix + " " + DateTime.Now.ToString("dd-MMM-yyyy HHmmss") + "." + extension);
				}
				else
				{
					file_name = (prefix + "." + extension);
				}
				return Path.Combine(sub_directory, file_name);
			}
			catch
			{
				return "Error";
			}
		}

		public void set_global_defaults(globals_class g)
		{
			// Full startup reset: runtime state (hold, integral, minimum at positive infinity,
			// maximum 0, live mode, cleared chart, session flags) plus the same configuration
			// values set_default_values writes. Unlike that method, the chart type is set
			// unconditionally and no chart reset is flagged.
			g.set_display_hold(false);
			g.set_display_value(0);
			g.set_integral(0);
			g.set_max_value(0);
			g.set_min_value(Double.PositiveInfinity);

			//reset display mode
			g.set_display_mode(0);

			// Initial text shown before the first reading arrives.
			g.set_last_display_string("0.000e+00");
			g.set_last_display_value(0);

			g.clear_chart_data();
			g.set_been_to_settings(false);

			g.set_recording(false);
			g.set_in_recording_app(false);
			g.set_back_from_cal_factors(false);

			g.set_cal_factor_super_user(false);

			g.set_flash_integrate_active(false);
			g.set_rescan_devices(false);
			g.set_update_info(false);

			g.set_udp_retries(50);

			g.set_y_axis_label_light_level("Light Level");
			g.set_y_axis_maximum(0);
			g.set_y_axis_maximum(10);
			g.set_y_axis_scale_manual(false);
			g.set_y_axis_changed(true);

			g.set_beacon_enabled(false);
			g.set_flash_enabled(false);
			g.set_cli_enabled(false);

			//set up the configuration defaults
			g.set_sig_figs(3);
			g.set_display_type(0); //current = 0  IL = 1  Transmission = 2  OD = 3
			g.set_sample_time_ms(0); //0 is 500ms interval
			g.set_feedback_res_number(0); //AUTO = 0  1m = 1  3u = 2  300n = 3  300p = 4
			g.set_factor_index(0); //0 to 20

			g.set_record_interval_secs(1);//0=sample time, 1-n (where n seconds)

			g.set_five_volt_bias_on(false);



			g.set_chart_datapoint_ms(0); //0=500, 1=1000(1s), 2=2000(2s), 3=5000(5s), 4=10000(10s), 5=30000(30s)
			//1m=60000, 5m=60000*5, 15m=60000*15
			
			g.set_chart_type_index(0);
			g.set_use_scientific_notation(true);

			g.set_min_max_mode(0); //0=sequential, 1 = Continuous
			g.set_friendly_name_type(0); //0=Default, 1=Device Number, 2=IP Address
			g.set_transport_type(0); //0=Serial, 1=Network

			g.set_integrate_mode(0); //0=RTG's integrate command, 1=Flash integrate based on Device-Reported MaxTime
			g.set_discovery_type(0); //0=Broadcast Beacon, Scan Range, Cluster
			g.set_recording_mode(0); //0=data file temp units

			g.set_stream_enabled(false);

			g.set_temp_display_index(0);
			g.set_temp_units_celsius(false);

			g.set_beacon_default_strobes(10);
			g.set_flash_profile_time_ms(5);
		}

		public void apply_device_settings(Multi_Device md, RTG_Interface rtg, globals_class g)
		{
			//done to read the cal factor number
			if (usecalfactortemp(rtg, g) == "-502\r")
			{
				// usecalfactortemp returns the device reply, and "-502\r" means the stored factor
				// is not defined on the device, so the index falls back to 0 (device factor 1) and
				// the call is repeated. The calibration factor goes through the single rtg, while
				// sample time, range and bias go to every device.
				g.set_factor_index(0);
				usecalfactortemp(rtg, g);
			}

			setsampletimetemp(md, g);
			usefeedbackrestemp(md, g);

			set_bias(md, g);
		}

		public int read_network_address_file(globals_class g, ref List<String> IP_address, ref List<String> udp_port)
		{
			// Reads "ip,port" lines from "wireless device list.csv" under Inventory; only the
			// first two comma fields are used. A line without a comma throws, and the method
			// returns 1, leaving both lists as passed in. On success both references are replaced
			// with the new lists.
			List<String> my_IP_address = new List<String>();
			List<String> my_udp_port = new List<String>();

			StreamReader lines = null;
			try
			{
				lines = new StreamReader(get_file_name(g, "Inventory", "wireless device list", "csv", false));

				string address_line;
				while ((address_line = lines.ReadLine()) != null)
				{
					string[] lineParts = address_line.Split(',');
					my_IP_address.Add(lineParts[0]);
					my_udp_port.Add(lineParts[1]);
				}

				lines.Close();
			}
			catch
			{
				if (lines != null) { lines.Close(); }
				return 1;
			}

			IP_address = my_IP_address;
			udp_port = my_udp_port;

			return 0;
		}

		public int write_network_address_file(globals_class g, List<String> IP_address, List<String> udp_port)
		{
			List<String> my_IP_address = new List<String>();
			List<String> my_udp_port = new List<String>();

			// Overwrites the file with one "ip,port" line per index. The lists are matched by
			// index, so a udp_port list shorter than IP_address throws and the method returns 1.
			try
			{
				// Create an instance of StreamWriter to write text to a file.
				StreamWriter sw = new StreamWriter(get_file_name(g, "Inventory", "wireless device list", "csv", false), false);

				for (int i = 0; i < IP_address.Count; i++)
				{
					sw.WriteLine(IP_address[i] + "," + udp_port[i]);
				}

				sw.Close();
			}
			catch
			{
				return (1);
			}
			return (0);

		}

		public string get_range_text(globals_class glb)
		{
			// Maps the range number to its label, matching the numbering noted in
			// set_default_values; other numbers give "Err".
			if (glb.get_feedback_res_number() == 0)
			{
				return "AUTO";
			}
			if (glb.get_feedback_res_number() == 1)
			{
				return "1mA";
			}
			if (glb.get_feedback_res_number() == 2)
			{
				return "3uA";
			}
			if (glb.get_feedback_res_number() == 3)
			{
				return "300nA";
			}
			if (glb.get_feedback_res_number() == 4)
			{
				return "300pA";
			}
			return "Err";


		}

		public string get_temp(RTG_Interface rtg, globals_class glb)
		{
			// The conversion (F - 32) × 5/9 treats the device reading as Fahrenheit, so 77 becomes
			// 25. The converted value is stored as the last device temperature, so recorded rows
			// use the chosen unit. The text is rounded to whole degrees. A failed read returns
			// "Err" and keeps the previously stored temperature.
			double return_temp = 0;
			string ret_string;

			if (glb.get_temp_units_celsius())
			{
				ret_string = "˚C";
			}
			else
			{
				ret_string = "˚F";
			}

			if (rtg.getambienttemp(ref return_temp) != 0)
			{
				return "Err";
			}

			if (glb.get_temp_units_celsius()) {
				return_temp = 0.5555555555555556 * (return_temp - 32);
			}
			glb.set_last_device_temp(return_temp);

			return get_number(return_temp, 0) + ret_string;

		}

		public int track_peaks(globals_class glb, RTG_Interface rtg, int num_peaks, 
					ref double result_val, ref double avg_freq,
					ref double ret_integral_avg, ref double ret_integral_devperc,
					ref double ret_peak_avg, ref double ret_peak_devperc,
					UITextBox units_tb, UITextBox update_tb, UITextBox count_tb,
					bool use_scientific, int num_sig_figs)
		{

			// Captures num_peaks flash events one at a time through startpeak with a 3000 max
			// time, updating the running integral and count boxes after each capture. It stops
			// early on a communication failure (returns -1) or an integral below -499 (returns
			// -2). After the loop it computes the total, average frequency, averages and deviation
			// percentages. The report CSV is written unless communication failed, so a saturated
			// run still writes one.
			double sum_integral = 0;
			double min_integral = Double.PositiveInfinity;
			double max_integral = 0;

			double sum_peak = 0;
			double min_peak = Double.PositiveInfinity;
			double max_peak = 0;
			
			long start_time = 0;
			long end_time = 0;

			bool comm_error = false;
			bool saturated_error = false;

			int capture_count = 0;

			double return_integral = 0;
			double return_peak = 0;
			int max_time = 3000;


			update_tb.Text = "0";
			update_tb.Update();

			count_tb.Text = "0";
			count_tb.Update();


			for (int peak_count = 0; peak_count < num_peaks; peak_count++)
			{
				if (rtg.startpeak(max_time, ref return_integral, ref return_peak) != 0)
				{
					comm_error = true;
					break;
				}

				capture_count++;

				// Only positive integrals go into the sums and min/max, but capture_count counts
				// every capture, so the averages divide by every capture, including non-positive
				// ones.
				if (return_integral > 0)
				{
					sum_integral += return_integral;
					if (return_integral < min_integral)
					{
						min_integral = return_integral;
					}
					if (return_integral > max_integral)
					{
						max_integral = return_integral;
					}

					sum_peak += return_peak;
					if (return_peak < min_peak)
					{
						min_peak = return_peak;
					}
					if (return_peak > max_peak)
					{
						max_peak = return_peak;
					}
				}

				// The -499 threshold catches -500 and lower sentinels. The saturated capture has
				// already been counted in capture_count, but its negative integral was not added
				// to the sums.
				if (return_integral < -499)
				{
					saturated_error = true;
					break;
				}

				// The clock starts after the first capture returns, so the frequency below spans
				// capture_count - 1 intervals. For example, 11 captures finishing 5 s after the first
				// one give 10 / 5 = 2 Hz.
				if (peak_count == 0)
				{
					start_time = DateTime.Now.Ticks / 10000;
				}

				glb.set_last_display_value(sum_integral);
				
				string integral_text = null;
				string integral_units = null;

				get_formatted_number_and_units(glb, sum_integral, use_scientific, num_sig_figs, ref integral_text, ref integral_units);
				update_tb.Text = integral_text;
				units_tb.Text = integral_units;

				update_tb.Update();

				count_tb.Text = string.Format("{0}", capture_count);
				count_tb.Update();				
			}

			try
			{
				result_val = sum_integral;

				end_time = DateTime.Now.Ticks / 10000;
				avg_freq = (capture_count - 1) / ((end_time - start_time) / 1000.0);

				ret_integral_avg = sum_integral / capture_count;
				// Deviation is half the range over the mean, as a percent: max 11 and min 9 give 2
				// / 20 × 100 = 10%. If no capture had a positive integral, min stays at positive
				// infinity and max at 0, giving NaN.
				ret_integral_devperc = ((max_integral - min_integral) / (max_integral + min_integral)) * 100;

				ret_peak_avg = sum_peak / capture_count;
				ret_peak_devperc = ((max_peak - min_peak) / (max_peak + min_peak)) * 100;

			}
			catch
			{

			}


			//only write the file if there is no error
			if (!comm_error)
			{
				try
				{
					// The report is auto-named under Reports and uses the same notation and sig
					// figs as the display. Write failures are ignored, so the return code reflects
					// only the device outcome.
					using (StreamWriter sw = new StreamWriter(get_file_name(glb, "Reports", "beacon_data ", "csv", true), false))
					{
						sw.WriteLine("Date," + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss"));
						sw.WriteLine("Total Integral," + get_formatted_number(sum_integral, use_scientific, num_sig_figs));
						sw.WriteLine("Average Integral," + get_formatted_number(ret_integral_avg, use_scientific, num_sig_figs));
						sw.WriteLine("Deviation Percentage of Integrals," + string.Format("{0:#.###}", ret_integral_devperc));
						sw.WriteLine("Average Peak Irradiance," + get_formatted_number(ret_peak_avg, use_scientific, num_sig_figs));
						sw.WriteLine("Deviation Percentage of Peak Irradiance," + string.Format("{0:#.###}", ret_peak_devperc));
						sw.WriteLine("Average Frequency," + string.Format("{0:#.##} Hz", avg_freq));

						// The count is an integer, so this format prints it with no decimals.
						sw.WriteLine("Peak total," + string.Format("{0:#.###}", capture_count));
						

						sw.Close();
					}
				}
				catch
				{

				}
			}

			if (comm_error)
			{
				return -1;
			}

			if (saturated_error)
			{
				return -2;
			}

			return 0;
		}
	}
}
