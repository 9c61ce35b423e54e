/*
 * Appends CSV lines that record instrument readings. The g property must be assigned before any
 * method runs, since every method reads settings from it. write_file_header writes the column row,
 * and save_next_record_data_point or save_next_record_data_list append rows to the same recording
 * file, so header and row code pick columns from the same display-mode and temperature settings.
 * save_capture_data_point writes single readings to a separate file whose name comes from core_c.
 * Each method returns 0 on success and 1 on a caught failure.
 */
using System;
using Resco.Controls.OutlookControls;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace OneApp
{
	class recording
	{
		public globals_class g { get; set; }
		private core_class core_c;
		
        
		public recording()
		{
			// Constructor.
			core_c = new core_class();
		}		
		
		/// <summary>
		/// Appends the display-mode suffix: mode 1 Integrated, 2 Minimum, 3 Maximum, 5 FW Peak, and
		/// no suffix for any other mode; e.g. data_type "X" in mode 2 gives "X [Minimum]".
		/// </summary>
		private string	data_label(string data_type)
		{
			int display_mode = g.get_display_mode();
			string data_label;
			
			data_label = data_type;
			if( display_mode == 1) data_label += " [Integrated]";
			if (display_mode == 2) data_label += " [Minimum]";
			if (display_mode == 3) data_label += " [Maximum]";
			if (display_mode == 5) data_label += " [FW Peak]";
            
			return data_label;
		}

		private string get_light_level_column_header()
		{
			//select display units for integrated display
			string light_level_text ="Light Level";
			
			//get custom units if they exist
			if(g.get_factor_units() != "N/A")
				light_level_text = g.get_factor_units();
			return light_level_text;
		}

		private string get_integral_column_header(string light_level_text)
		{
			//change W to J for integral
			string integral_text = "Integral";
			// Swaps every W for J so an energy unit follows the power unit, e.g. "mW/cm2" becomes
			// "mJ/cm2"; units without a W fall back to "Integral".
			if(light_level_text.Contains("W")) integral_text = light_level_text.Replace("W", "J");
			return integral_text;
		}
		
		public int write_file_header(Multi_Device md, string data_type)
		{
			try
			{
				StreamWriter sw = new StreamWriter(g.get_recording_file_name(), true);
				
				string strline = "Time Stamp" + ",";
				
				//if multi-unit recoding a different format
				if(g.get_recording() && g.get_recording_mode() == 1)
				{
					// Multi-unit mode needs the device to supply its column names; without it no
					// header is written and 1 is returned.
					if(md == null)
					{
						strline += "Error";
						sw.Close();
						return 1;
					}
					
					List<string> friendly_names = new List<string>();
					md.get_friendly_names(g.get_friendly_name_type(), ref friendly_names);
					
					for(int i=0; i < friendly_names.Count; i++)
					{
						// Carriage returns are stripped so each name stays in one cell.
						strline += friendly_names[i].Replace("\r", "");
						if(i < friendly_names.Count-1)
							strline += ",";
					}
				}
				else
				{
					//integrated display mode V1.3.4
					if(g.get_display_mode() == 1) //integrated
					{
					   
						string light_level_text = get_light_level_column_header();
						
						//get integral title
						string integral_text = get_integral_column_header(light_level_text);
						
						strline += light_level_text + "," + integral_text;
						
					}
					else  //all the rest
						strline += data_label(data_type) + ",Minimum,Maximum,Average";
					
					//Temperature
					if(g.get_temp_display_index() == 2)
					{
						string temp_str = ",Temp ";
						if(g.get_temp_units_celsius())
							temp_str += "(C)";
						else
							temp_str += "(F)";
						
						strline += temp_str;
					}
				}
				   
				sw.WriteLine(strline);
				sw.Close();
			}
			catch
			{
				return 1;
			}
           
			return 0;
		}  

		public int save_capture_data_point(string data_type, double value)
		{
			string file_name = core_c.get_file_name(g, "Reports", "single_capture_file", "csv", false);

			try
			{
				using (StreamWriter sw = new StreamWriter(file_name, true))
				{
	                // G7 keeps at most seven significant digits, and the invariant culture uses
	                // "." for decimals, so commas never split a value; e.g. 3.14159265 becomes
	                // "3.141593".
	                string val_str = string.Format(value.ToString("G7", CultureInfo.InvariantCulture));
	                sw.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff")+ "," + data_label(data_type) + "," + val_str);
					sw.Close();
				}
			}
			catch
			{
				return 1;
			}
			return 0;
		}

        public int save_next_record_data_point(RTG_Interface rtg, double value, double min, double max, double avg, double device_temp)
		{
			try
			{
				StreamWriter sw = new StreamWriter(g.get_recording_file_name(), true);

				//integrated mode - check light level and integral both
                string val_str = string.Format(value.ToString("G7", CultureInfo.InvariantCulture));
                string min_str = string.Format(min.ToString("G7", CultureInfo.InvariantCulture));
                string max_str = string.Format(max.ToString("G7", CultureInfo.InvariantCulture));
                string avg_str = string.Format(avg.ToString("G7", CultureInfo.InvariantCulture));
                string temp_str = string.Format(device_temp.ToString("G7", CultureInfo.InvariantCulture));
                
				string strline = null;
				// Must match the header: integrated rows hold a fresh light level from the
				// instrument, followed by the passed value under the integral column; other modes
				// hold value, minimum, maximum and average.
				if (g.get_display_mode() == 1) //integrated
				{
					double level = 0;
					// The return code is ignored; when the query fails, level stays 0 and 0 is
					// written.
					rtg.getlightlevel(ref level);

                    string level_str = string.Format(level.ToString("G7", CultureInfo.InvariantCulture));
                    strline = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff") + "," + level_str + "," + val_str;
				}
				else  //all the rest
                    strline = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff") + "," + val_str + "," + min_str + "," + max_str + "," + avg_str;

                
                // The temperature column is added under the same index 2 test that
                // write_file_header uses for its header.
                if (g.get_temp_display_index() == 2)
                {
                    strline += "," + temp_str;
                }
				
				sw.WriteLine(strline);

				sw.Close();

				return 0;
			}
			catch
			{}

			return 1;
		}

        public int save_next_record_data_list(List<double> values)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(g.get_recording_file_name(), true);
                string strline = "";
                
                // The first value uses plain G formatting rather than G7; an empty list throws
                // here, which is caught and returns 1.
                strline += values[0].ToString("G", CultureInfo.InvariantCulture);
                for (int i = 1; i < values.Count; i++)
                    strline += "," + values[i].ToString("G7", CultureInfo.InvariantCulture);

                sw.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff") + "," + strline);

                sw.Close();
            }
            catch
            { if (sw != null) sw.Close(); return 1; }

            return 0;
        }
		
	}
}
