using System;
// RTGOM_Interface Class
//
// This class provides a programming API to interface with an RTGOM instrument.
// It provides various functions to communicate with the instrument.

using Resco.Controls.OutlookControls;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace OneApp
{
	/// <summary>
	/// Wraps a serial or UDP transport. Each command is sent as text, and responses are read back
	/// as lines or as whole buffers.
	/// </summary>
	public class RTG_Interface
	{
		//****************************************************
		//          Public classes and routines
		//****************************************************

		private int transport_type;
		private RTG_Serial_Transport rtg_serial;
		private RTG_UDP_Transport rtg_udp;

		int udp_receive_time_out;

		int max_retries;

		/// <summary>
		/// Transport 1 passes the range check but opens nothing and still returns 0. Returns 2 when
		/// no serial port answers the probe.
		/// </summary>
		public int initialize_interface(int transport)
		{
			//Routine to initialize the RTGOM interface
			//transport = 0 - use serial communications
			//transport = 2 - use UDP communications

			if ((transport < 0) || (transport > 2))
				return 1;

			transport_type = transport;
			max_retries = 2;

			//open and configure the serial port if serial transport
			if (transport_type == 0)
			{
				rtg_serial = new RTG_Serial_Transport(-1, true);

				//minor fix to show better error from the app (Aug 24 16)
				if (rtg_serial.get_class_port_id() == "None")
					return 2;

				rtg_serial.config_and_open_rtgom_port(rtg_serial.get_class_port_id());
			}

			return 0;
		}

		/// <summary>
		/// Only transport 2 can set found, so any other transport returns 3. A udp_port that is not
		/// a number returns 2.
		/// </summary>
		public int initialize_interface(int transport, string ip_address, string udp_port, int retries)
		{
			//Routine to initialize the RTGOM interface
			//transport = 2 - use UDP communications
			//passing the ip address and port number (if the device is found)

			if ((transport < 0) || (transport > 2))
				return 1;

			transport_type = transport;
			max_retries = retries;

			int port_number;
			bool found = false;

			if (transport_type == 2)
			{
				try
				{
					port_number = Convert.ToInt32(udp_port);
					rtg_udp = new RTG_UDP_Transport(ip_address, port_number, ref found);
				}
				catch
				{ return 2; }
			}

			if (!found)
				return 3;

			return 0;
		}

		public string get_network_name()
		{
			if (transport_type == 0)
				return rtg_serial.get_class_port_id();
			else if (transport_type == 2)
				return rtg_udp.get_class_ip_address();

			return "Error";
		}

		public int get_transport_type()
		{
			return transport_type;
		}

		public int close_rtgom_port()
		{
			//Routine used to close a previously opened RTGOM communcations port
			if (transport_type == 0)
				return (rtg_serial.close_serial_port());

			return 0;
		}

		/// <summary>
		/// Sets the wait in milliseconds, which is used as the UDP receive timeout and as the
		/// serial pause before a multi-line read. Plain "getinfo" waits 2100. "wf scan" also
		/// matches "wf ", giving 100 + 2000 + 8000 = 10100. "setfactorydark" gives 100 + 250 + 2000
		/// + 80000 = 82350.
		/// </summary>
		private int get_command_delay(string command_str)
		{
			//some commands take more time to execute, if no response, app would crash
			//#R1.3.3
			//assigning delay for commands in the RTG library
			int delay_time = 100;
			if(command_str.Contains("set"))
				delay_time += 250;
			// && binds tighter than ||, so the "temp" exclusion applies only to "set" commands.
			// For example, "setsampletimetemp" gets 350.
			if(command_str.Contains("set") && !command_str.Contains("temp") || command_str.Contains("help") ||
			   command_str.Contains("getinfo") || command_str.Contains("getpeak") || command_str.Contains("wf ") ||
			   command_str.Contains("wf9600 "))
				delay_time += 2000;
			//all multi line commands
            if (command_str.Contains("stream"))
                delay_time += 5000;
            if (command_str.Contains("wf scan"))
                delay_time += 8000;
			if(command_str.Contains("setfactorydark"))
				delay_time += 80000;
			if(command_str.Contains("setuserdark"))
				delay_time += 80000;
			
			return delay_time;
		}
		
		private void set_command_delay(string command_str)
		{
			udp_receive_time_out = get_command_delay(command_str);
		}
		
		public int send_rtgom_command(string rtg_cmd)
		{			
			set_command_delay(rtg_cmd);

			if (transport_type == 0)
				return(rtg_serial.send_text(rtg_cmd));
			else if (transport_type == 2)
				return(rtg_udp.send_text(rtg_cmd));
			
			//Error, should not get here
			return 0;
		}

		public string receive_rtgom_response()
		{
			if (transport_type == 0)
				return (rtg_serial.receive_line());

			if (transport_type == 2)
				return(rtg_udp.receive_line(udp_receive_time_out));

			//Error, should not get here
			return "Error";
		}

		/// <summary>
		/// Retries while the reply contains "Error" or "-999", up to max_retries sends. Returns
		/// null when max_retries is 0, because nothing is sent.
		/// </summary>
		public string send_generic_rtgom_command(string command_str)
		{
			string return_string = null;
			int retries = 0;
			bool got_response = false;

			while (!got_response && retries < max_retries)
			{
				if (send_rtgom_command(command_str) == 0)
				{
					return_string = receive_rtgom_response();
				}
				else
				{
					return_string = "Send Error";
				}

                //COMMAND RESPONSE ERROR SENDS ERROR STRING OR -999 #R1.3
				if (return_string.Contains("Error") || return_string.Contains("-999"))
				{
					retries += 1;
					// While max_retries is below 6 this holds from the first failure, so every
					// failed attempt pauses 100 ms.
					if(retries > (max_retries-5)) //reduce command delay, creates communications problems
                    {
                        Thread.Sleep(100);
                    }
				}
				else
					got_response = true;
			}
			
			return return_string;
		}

		public string receive_rtgom_response_all()
		{
			if (transport_type == 0)
				return( rtg_serial.receive_all());
			else if (transport_type == 2)
				return(rtg_udp.receive_all(udp_receive_time_out));
			
			//Error, should not get here
			return "Error";
		}

		/// <summary>
		/// Commands listed here reply with several lines, so the whole buffer is read instead of
		/// one line.
		/// </summary>
		private bool multi_line_response(string command_str)
		{
			if (command_str.Contains     ("getlogdata") || command_str.Contains("getall") || command_str.Contains      ("getinfo") || 
			    command_str.Contains		("help"	 ) || command_str.Contains("getpeak") || command_str.Contains			    ("wf")   ||
			    command_str.Contains	  ("stream"  ))
				return true;
			return false;
		}
		
		public string send_generic_rtgom_command_receive_all(string command_str)
		{
			string return_string = null;
			int retries = 0;
			bool got_response = false;
			bool multi_line = multi_line_response(command_str);

			while (!got_response && retries < max_retries)
			{
				if (send_rtgom_command(command_str) == 0)
				{
					if(transport_type == 0)
					{
						// Serial ReadExisting returns only what has already arrived, so the pause
						// gives the meter time to send every line.
						if(multi_line)
							Thread.Sleep(get_command_delay(command_str));
					}
					if (multi_line)
						return_string = receive_rtgom_response_all();
					else
						return_string = receive_rtgom_response();
				}
				else
				{
					return_string = "Send Error";
				}

                //COMMAND RESPONSE ERROR SENDS ERROR STRING OR -999 #R1.3
				if (return_string.Contains("Error") || return_string.Contains("-999"))
				{
					retries += 1;
					if(retries > (max_retries-5)) //reduce command delay, creates communications problems
						Thread.Sleep(100);
				}
				else
					got_response = true;
			}
			
			return return_string;
		}
		//*********************************************
		//        RTG Specfic Functions
		//*********************************************
		public string getfwversion()
		{
			string response = null;
			string cmd_str = "getfwversion";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		
		
		public string getmodelname()
		{
			string response = null;
			string cmd_str = "getmodelname";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		

		public string set100perc()
		{
			string response = null;
			string cmd_str = "set100perc";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		
		
		public string getfriendlyname()
		{
			string response = null;
			string cmd_str = "getfriendlyname";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		
		
		public string getauxserialno()
		{
			string response = null;
			string cmd_str = "getauxserialno";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		
		
		public string getdatetime()
		{
			string response = null;
			string cmd_str = "getdatetime";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		
		
		public string getecaldate()
		{
			string response = null;
			string cmd_str = "getecaldate";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		

		
		public string getambientlevel()
		{
			string response = null;
			string cmd_str = "getambientlevel";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		
		

		public string usefeedbackres()
		{
			string response = null;
			string cmd_str = "usefeedbackres";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}

	
		
		public string getfeedbackres()
		{
			string response = null;
			string cmd_str = "getfeedbackres";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		
		
		public string getsampletime()
		{
			string response = null;
			string cmd_str = "getsampletime";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}

		
		
		public string getcurrent()
		{
			string response = null;
			string cmd_str = "getcurrent";
			
			response = send_generic_rtgom_command(cmd_str);
			
			return response;
		}
		
		//Temporary Commands (do not save to flash memory)
		//---------------------------------------------------
		//Calibration Factor temporary command
		public string usecalfactortemp(int cal_factor_num)
		{
			string cmd_str = "usecalfactortemp " + string.Format("{0}", cal_factor_num);
			return send_generic_rtgom_command(cmd_str);
		}
		
		//Set Sample Time Temporary
		public string setsampletimetemp(int sampletime_ms)
		{
			// N0 inserts group separators, so 10000 becomes "10,000". The Replace turns it back
			// into "10000" for the meter.
			string cmd_str = "setsampletimetemp " + string.Format(CultureInfo.InvariantCulture, "{0:N0}", sampletime_ms);
            cmd_str = cmd_str.Replace(",", "");
			return send_generic_rtgom_command(cmd_str);
		}

		//Set Friendly Name Temporary
		public string setfriendlyname(string friendly_name)
		{
			string cmd_str = "setfriendlyname " + friendly_name;
			return send_generic_rtgom_command(cmd_str);
		}
		//---------------------------------------------------
		
		//feedback temporary
		public string usefeedbackrestemp(int rf_num)
		{
			string cmd_str = "usefeedbackrestemp " + string.Format("{0:N0}", rf_num);
			return send_generic_rtgom_command(cmd_str);
		}
		//Erase calibration factor 
		public string erasecalfactor(int factor_no)
		{
			string cmd_str = "erasecalfactor " + string.Format("{0:N0}", factor_no);
			return send_generic_rtgom_command(cmd_str);
		}
		//set date and time
		public string setdatetime(string dt_str)
		{
			string cmd_str = "setdatetime " + dt_str;
			return send_generic_rtgom_command(cmd_str);
		}
		
		//get cal factor #
		public string getcalfactor(int factor_no)
		{
			string cmd_str = "getcalfactor " + string.Format("{0:N0}", factor_no);
			return send_generic_rtgom_command(cmd_str);
		}
		//set 0V bias on RTG
		public string set0vbias()
		{
			string cmd_str = "set0vbias";
			return send_generic_rtgom_command(cmd_str);
		}
		//set 5V bias on RTG
		public string set5vbias()
		{
			string cmd_str = "set5vbias";
			return send_generic_rtgom_command(cmd_str);
		}
		
		//clear ambient level
		public string clearambientlevel()
		{
			string cmd_str = "clearambientlevel";
			return send_generic_rtgom_command(cmd_str);
		}
		
		//set ambient level
		public string setambientlevel()
		{
			string cmd_str = "setambientlevel";
			return send_generic_rtgom_command(cmd_str);
		}
		
		//startpeak
		public string startpeak()
		{
			string cmd_str = "startpeak";
			return send_generic_rtgom_command(cmd_str);
		}
		
		//stoppeak #R1.3
		public string stoppeak()
		{
			string cmd_str = "stoppeak";
			return send_generic_rtgom_command(cmd_str);
		}

		/// <summary>
		/// Returns 1 if the start is refused, 2 on a receive error, 3 if the send fails and 4 if
		/// the meter reported -500 during the run. On 1, 2 and 3 the arrays are left untouched.
		/// </summary>
		public int startpeak(int peak_factor, int capture_ms, ref double[] times, ref double[] values)
		{
			//Routine used to start a peak trace, returns and array of times and values

			bool run_error = false;
		    
			System.Collections.Generic.List<double> data_time = new System.Collections.Generic.List<double>();
			System.Collections.Generic.List<double> data_value = new System.Collections.Generic.List<double>();
			
			//build command
			string cmd_str = "startpeak " + string.Format(CultureInfo.InvariantCulture, "{0:N0}", peak_factor).Replace(",", "") + " " + string.Format(CultureInfo.InvariantCulture, "{0:N0}", capture_ms).Replace(",", ""); //command non-comptable with commas
			
			//send command
			if (send_rtgom_command(cmd_str) == 0)
			{
				//command sent - look for start response
				string response_str = receive_rtgom_response();
				// The serial NewLine is "\n", so ReadLine keeps the meter's trailing "\r" and the
				// comparison must include it.
				if(response_str != "0\r")
					return 1;

				//success, now get responses
				//sleep - wait for first result to come in

				//have some time to get ready (next response comes up in 100ms or less)
				if (capture_ms > 1000)
					Thread.Sleep(capture_ms - 1000);

				bool got_end_response = false;
				while (got_end_response == false)
				{
					response_str = receive_rtgom_response();
					
					if(response_str.Contains("Error"))
					{
						stoppeak(); return 2;
					}
					
					// A -500 line is remembered but reading continues until "END". The data
					// gathered so far is still returned.
					if(response_str == "-500\r")
						run_error = true;

					//look for end response
					if(response_str == "END\r")
						got_end_response = true;
					else
					{
						// Lines that do not parse as "time,value" are dropped without stopping the
						// capture.
						try
						{
							//split up the response
							string[] fields = response_str.Split(',');
							double ms_val = Convert.ToDouble(fields[0], CultureInfo.InvariantCulture);
							double irr_val = Convert.ToDouble(fields[1], CultureInfo.InvariantCulture);
							data_time.Add(ms_val);
							data_value.Add(irr_val);
						}
						catch
						{}
					}
					
				}
				
				//convert to array
				times = data_time.ToArray();
				values = data_value.ToArray();
				
				//stop peak
				stoppeak();
			}
			else
			   return 3;

			if(run_error)
				return 4;
			
			return 0;
		}

        /// <summary>
        /// Firmware peak capture. The meter sends one "integral,peak" line after the capture ends.
        /// </summary>
        public int startpeak(int capture_ms, ref double integral, ref double peak_irr)
        {
            //Routine used to start a firmware peak capture, returns the integral and the peak value

            //build command
            string cmd_str = "startpeak " + string.Format(CultureInfo.InvariantCulture, "{0:N0}", capture_ms);
            cmd_str = cmd_str.Replace(",", ""); //command non-comptable with commas

            //send command
            if (send_rtgom_command(cmd_str) == 0)
            {
                //command sent - look for start response
                string response_str = receive_rtgom_response();
                if (response_str != "0\r")
                    return -1;

                //success, multi command response is always end for FW peak, wait
                response_str = receive_rtgom_response();

                // Only an exact "Error" matches here. A reply such as "Timeout Error" fails to
                // parse and returns -3 instead.
                if (response_str == "Error")
                {
                    stoppeak();
                    return -2;
                }

                try
                {
                    //split up the response
                    string[] fields = response_str.Split(',');
                    integral = Convert.ToDouble(fields[0], CultureInfo.InvariantCulture);
                    peak_irr = Convert.ToDouble(fields[1], CultureInfo.InvariantCulture);
                }
                catch
                { stoppeak(); return -3; }
            }
            else
                return -4;

            return 0;
        }
		
		//startintegrate - R1.3
		public string startintegrate()
		{
			string cmd_str = "startintegrate";
			return send_generic_rtgom_command(cmd_str);
		}
		
		//stopintegrate - R1.3
		public string stopintegrate()
		{
			string cmd_str = "stopintegrate";
			return send_generic_rtgom_command(cmd_str);
		}

		/// <summary>
		/// The reply starts with three lines: the point count, a value that is read and discarded,
		/// and the time step. Then one "x,value" line follows per point.
		/// </summary>
		public int getlogdata(ref double[][] getlogdata_results)
		{
			int result = 0;
			string cmd_str = null;
			string response_str = null;
			
			//build command
			cmd_str = "getlogdata";

			//send command
			if (send_rtgom_command(cmd_str) == 0)
			{
				//Command Sent - look for response
				try
				{
					//parse out response
					int num_points = Convert.ToInt16(receive_rtgom_response());
                    // The line is read to keep the stream in step, and its value is not used.
                    Convert.ToInt16(receive_rtgom_response());
					double time_delta = Convert.ToDouble(receive_rtgom_response(), CultureInfo.InvariantCulture);

					//initialize returned data values
					double[][] data_temp = new double[num_points][];
					
					//get the time/value pairs
					for (int i = 0; i < num_points; ++i)
					{
						data_temp[i] = new double[2];

						//parse out response
						response_str = receive_rtgom_response();
						string[] fields = response_str.Split(',');

						//store them in table format. 
						data_temp[i][0] = time_delta*i;
						// A count above the Int16 range or a short line throws, and the method
						// returns 2.
						data_temp[i][1] = Convert.ToDouble(fields[1], CultureInfo.InvariantCulture);
					}

					//Write to output
					getlogdata_results = data_temp;
				}
				catch { return 2; }
			}
			else
				return 1;

			return result;
		}

		/// <summary>
		/// send_generic_rtgom_command already retries, so up to max_retries × max_retries sends can
		/// happen. Returns 0 with result_val parsed, or 1 with result_val 0.
		/// </summary>
		public int get_value(string cmd_str, ref double result_val)
		{
			//build command
			int tries = 0;
			bool got_result = false;

			while ((tries < max_retries) && !got_result)
			{
				string response_str = send_generic_rtgom_command(cmd_str);

				// An "Error" reply is counted here and again when parsing fails below, so it uses
				// up two tries.
				if (response_str.Contains("Error"))
				{
					tries++;
				}

				result_val = 0.0;
				try
				{
					result_val = Convert.ToDouble(response_str, CultureInfo.InvariantCulture);
					got_result = true;
				}
				catch
				{
					tries++;
				}
			}

			if (!got_result)
				return 1;

			return 0;
		}

		public int getcurrent(ref double return_val)
		{
			return get_value("gc", ref return_val);
		}

		public int getlightlevel(ref double return_val)
		{
			return get_value("gi", ref return_val);
		}

		public int getod(ref double return_val)
		{
			return get_value("getod", ref return_val);
		}

		public int gettrans(ref double return_val)
		{
			return get_value("gettrans", ref return_val);
		}

		public int getpeak(ref double return_val)
		{
			return get_value("getpeak", ref return_val);
		}
		
		public int getintegrate(ref double return_val)
		{
			return get_value("getintegrate", ref return_val);
		}
		
		public int getambienttemp(ref double return_val)
		{
			return get_value("getambienttemp", ref return_val);
		}
		
		public int gettemp(ref double return_val)
		{
			return get_value("gettemp", ref return_val);
		}      
	}
}
