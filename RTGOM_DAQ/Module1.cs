using System;
using System.Collections.Generic;
using System.Threading;
using OneApp;

namespace RTGOM_DAQ
{
    /// <summary>
    /// The device layer shared by Meter and RTGOMGUI: opens a meter on a COM port or over UDP, hands
    /// back a handle (a void*, as the programs keep it) and sends the meter one text command at a time.
    /// The bytes go through OneApp's RTG_Serial_Transport and RTG_UDP_Transport.
    /// </summary>
    public static unsafe class Module1
    {
        // pause before each command, in milliseconds
        public static int commandDelayMS;

        // open transports; a handle is its index + 1, so null is "no device"
        static List<object> devices = new List<object>();
        static object udp_lock = new object();

        public static void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        public static void Beep(int frequency, int duration)
        {
            Console.Beep(frequency, duration);
        }

        public static void initialize_udp_lock()
        {
            udp_lock = new object();
        }

        public static void close_UDP_clients()
        {
            lock (udp_lock)
            {
                for (int i = 0; i < devices.Count; i++)
                    if (devices[i] is RTG_UDP_Transport)
                        devices[i] = null;
            }
        }

        static void* add_device(object transport)
        {
            lock (udp_lock)
            {
                devices.Add(transport);
                return (void*)devices.Count;
            }
        }

        static object get_device(void* handle)
        {
            int index = (int)handle - 1;
            if (index < 0 || index >= devices.Count)
                return null;
            return devices[index];
        }

        /// <summary>
        /// Probes COMn for a meter and opens it; null when no meter answers there.
        /// </summary>
        public static void* open_com_port(int com_port_number)
        {
            RTG_Serial_Transport port = new RTG_Serial_Transport(com_port_number, false);
            if (port.get_class_port_id() == "None" || port.config_and_open_rtgom_port(port.get_class_port_id()) != 0)
                return null;
            return add_device(port);
        }

        /// <summary>
        /// A meter at ip_address (commands to its port 2000) that answers to udp_port; null when it
        /// does not answer a command.
        /// </summary>
        public static void* open_udp_device(string ip_address, int udp_port)
        {
            void* handle = add_device(new RTG_UDP_Transport(ip_address, udp_port));
            if (send_command(handle, "getmodelname") == "Error")
            {
                close_port(handle);
                return null;
            }
            return handle;
        }

        public static void close_port(void* handle)
        {
            object device = get_device(handle);
            if (device is RTG_Serial_Transport)
                ((RTG_Serial_Transport)device).close_serial_port();
            if (device != null)
                devices[(int)handle - 1] = null;
        }

        /// <summary>
        /// Sends one command and returns the first line of the answer with its trailing "\r", or
        /// "Error" when the meter does not answer.
        /// </summary>
        public static string send_command(void* handle, string command)
        {
            object device = get_device(handle);
            if (device == null)
                return "Error";

            lock (device)
            {
                Thread.Sleep(commandDelayMS);
                if (device is RTG_Serial_Transport)
                {
                    RTG_Serial_Transport port = (RTG_Serial_Transport)device;
                    if (port.send_text(command) != 0)
                        return "Error";
                    return port.receive_line();
                }
                RTG_UDP_Transport udp = (RTG_UDP_Transport)device;
                lock (udp_lock)
                {
                    if (udp.send_text(command) != 0)
                        return "Error";
                    return udp.receive_line(2000);
                }
            }
        }

        /// <summary>
        /// Sends one command and leaves its answer unread (read it later with read_line); 0 when
        /// sent, 1 when not.
        /// </summary>
        public static int send_text(void* handle, string command)
        {
            object device = get_device(handle);
            if (device == null)
                return 1;

            lock (device)
            {
                if (device is RTG_Serial_Transport)
                    return ((RTG_Serial_Transport)device).send_text(command);
                return ((RTG_UDP_Transport)device).send_text(command);
            }
        }

        /// <summary>
        /// The next line of a multi-line answer, or "Error" when none comes within timeout_ms.
        /// </summary>
        public static string read_line(void* handle, int timeout_ms)
        {
            object device = get_device(handle);
            if (device is RTG_Serial_Transport)
                return ((RTG_Serial_Transport)device).receive_line();
            if (device is RTG_UDP_Transport)
                return ((RTG_UDP_Transport)device).receive_line(timeout_ms);
            return "Error";
        }
    }
}
