/*
 * Finds and drives the serial link to an RTGOM instrument. The constructor probes COM ports with
 * find_next_rtgom and keeps the first name that answers, as "COMn", or "None". The caller then
 * passes that name to config_and_open_rtgom_port, which opens the shared serial_port used by
 * send_text, receive_line and receive_all until close_serial_port releases it. Probing uses a
 * separate short-lived port per candidate, so serial_port is opened only after a device is found.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace OneApp
{
	class RTG_Serial_Transport
	{

		//declare class variables
		string class_port_id;
		int class_com_port_number;
		SerialPort serial_port = new SerialPort();
		int last_found_com_port;
		
		public RTG_Serial_Transport(int starting_com_port, bool scan)
		{
			//Constructor
			last_found_com_port = 0;

			class_port_id = find_next_rtgom(starting_com_port, scan);
		}

		public string get_class_port_id()
		{
			return class_port_id;
		}

		public int get_class_com_port_number()
		{
			return class_com_port_number;
		}

		private string find_next_rtgom(int start_port, bool scan)
		{
			int start_port_number = 1;
			int end_port_number = 256;

			// -1 continues after the last found port; from the constructor that is 0, so the scan
			// begins at COM1.
			if (start_port == -1)
			{
				start_port_number = last_found_com_port + 1;
			}
			else
			{
				start_port_number = start_port;
			}

			// Without scan only the given port is tried, e.g. start 4 gives the range 4 to 4; with
			// scan every port up to COM255 is tried in order.
			if (!scan)
			{
				end_port_number = start_port_number+1;
			}

			for (int i = start_port_number; i < end_port_number; i++)
			{
				if (look_for_rtgom(i))
				{
					class_com_port_number = i;
					last_found_com_port = i;
					return "COM" + string.Format("{0}", i);
				}
			}

			return "None";
		}
		
		private bool look_for_rtgom(int com_number)
		{
			SerialPort port = new SerialPort();

			int baudrate = 115200;
			int databits = 8;
			Handshake handshake = Handshake.None;
			Parity parity = Parity.None;
			string portname = "COM" + string.Format("{0}", com_number);
			StopBits stopbits = StopBits.One;
			string newline = "\n";

			try
			{
				port.BaudRate = baudrate;
				port.DataBits = databits;
				port.Handshake = handshake;
				port.Parity = parity;
				port.PortName = portname;
				port.StopBits = stopbits;
				port.NewLine = newline;
				port.ReadTimeout = 20;
				port.WriteTimeout = 10;
				
				port.Open();
			}
			catch
			{
				return false; //failed to open comm port - already open
			}

			try
			{
				port.DiscardOutBuffer();
				port.DiscardInBuffer();
				
				//Send B to wake up the board
				port.Write("b");
				Thread.Sleep(50);
				
				//send adcmd (command doesn't exist) to force it to send a response if device on comm port
				port.Write("adcmd\r");
			}
			catch {
				port.Close();
				return false; }//bad write - force failure

			string response;
			
			try
			{
				// ReadLine waits up to 20 ms for text ending in "\n"; a timeout or any other
				// failure counts as no device.
				response = port.ReadLine();
			}
			catch
			{
				port.Close();
				return false;
			}
			
			//a response to the unknown command means a device is on this port
			if (response.Contains("999") || response.Contains("unknown"))
			{
				port.Close();
				return true;
			}
			
			port.Close();
			return false;
		}

		public int config_and_open_rtgom_port(string port_id)
		{
			int baudrate = 115200;
			int databits = 8;
			Handshake handshake = Handshake.None;
			Parity parity = Parity.None;
			string portname = port_id;
			StopBits stopbits = StopBits.One;
			string newline = "\n";


			try
			{
				serial_port.BaudRate = baudrate;
				serial_port.DataBits = databits;
				serial_port.Handshake = handshake;
				serial_port.Parity = parity;
				serial_port.PortName = portname;
				serial_port.StopBits = stopbits;
				serial_port.NewLine = newline;
				// 5000 ms suits normal replies, and send_text may raise the read timeout per
				// command; the large read buffer holds multi-line output that is later read with
				// ReadExisting.
				serial_port.ReadTimeout = 5000;
				serial_port.WriteTimeout = 5000;
                serial_port.ReadBufferSize = 300000;
								

				serial_port.Open();
			}
			catch
			{
				return 1;
			}

			return 0;
		}

		public int close_serial_port()
		{
			try
			{
				serial_port.Close();
			}
			catch
			{
				return 1;
			}
			return 0;
		}

		public int send_text(string text_out)
		{			
			try
			{
				serial_port.DiscardOutBuffer();
				serial_port.DiscardInBuffer();
				
				//timeout for 80 seconds if calibration command
				if(text_out.Contains("setfactorydark") || text_out.Contains("setuserdark"))
					serial_port.ReadTimeout = 80000;
				else
					serial_port.ReadTimeout = 5000;

                // Commands longer than two characters go out as the first character, a 50 ms
                // pause, then the rest and "\r"; e.g. "getcurrent" is sent as "g", then
                // "etcurrent", then "\r". Shorter ones such as "gc" go out at once as "gc\r".
                if (text_out.Length > 2)
                {
                    serial_port.Write(text_out.Substring(0, 1));
                    Thread.Sleep(50);
                    serial_port.Write(text_out.Substring(1, text_out.Length-1));
                    serial_port.Write("\r");
                }
                else
                {
                    serial_port.Write(text_out+"\r");
                }
			}
			catch
			{
				return 1;
			}

			return 0;
		}

		public string receive_line()
		{
			string response = null;

			try
			{
				// Reads up to the "\n" NewLine, so a trailing "\r" from the device stays in the
				// result; callers compare against strings such as "0\r".
				response = serial_port.ReadLine();
				
			}
            catch (TimeoutException)
            {
                response = "Timeout Error";
            }
			catch
			{
				response = "Misc Error";
			}

			return response;
		}		

		public string receive_all()
		{
			string response = null;

			try
			{
				// ReadExisting returns whatever is buffered now without waiting, possibly an empty
				// string, so callers sleep first to let multi-line replies arrive.
				response = serial_port.ReadExisting();
			}
			catch (TimeoutException)
			{
				response = "Timeout Error";
			}
			catch
			{
				response = "Misc Error";
			}
			
			return response;
		}
	}
}
