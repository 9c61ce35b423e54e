using System;
using System.Collections.Generic;

namespace OneApp
{
    /// <summary>
    /// The meters found by the scan, in the order found. Sends one command to every meter and names
    /// the meters for legends, lists and file headers.
    /// </summary>
    public class Multi_Device
    {
        List<RTG_Interface> rtgoms = new List<RTG_Interface>();

        public int rtgom_count()
        {
            return rtgoms.Count;
        }

        /// <summary>
        /// Finds the meters over the configured transport: serial ports, or the addresses in the
        /// wireless device list. A narrow discovery stops at the first meter found. Returns the
        /// number of meters found.
        /// </summary>
        public int scan_for_devices(globals_class g)
        {
            bool first_only = (g.get_discovery_type() == (int)globals_class.discover_type_options.discover_narrow_ip ||
                               g.get_discovery_type() == (int)globals_class.discover_type_options.discover_narrow_bluetooth);

            if (g.get_transport_type() == (int)globals_class.transport_type_options.serial)
            {
                List<string> ports = new List<string>();
                RTG_Interface rtg = new RTG_Interface();

                // Every new interface probes from COM1 on. Where an open port can be opened again,
                // the probe finds a meter already held here, and the scan ends there.
                while (rtg.initialize_interface((int)globals_class.transport_type_options.serial) == 0)
                {
                    if (ports.Contains(rtg.get_network_name()))
                    {
                        rtg.close_rtgom_port();
                        break;
                    }

                    ports.Add(rtg.get_network_name());
                    rtgoms.Add(rtg);

                    if (first_only)
                        break;

                    rtg = new RTG_Interface();
                }
            }

            if (g.get_transport_type() == (int)globals_class.transport_type_options.udp)
            {
                core_class core_c = new core_class();
                List<String> ip_address = new List<String>();
                List<String> udp_port = new List<String>();

                core_c.read_network_address_file(g, ref ip_address, ref udp_port);

                for (int i = 0; i < ip_address.Count; i++)
                {
                    RTG_Interface rtg = new RTG_Interface();

                    if (rtg.initialize_interface((int)globals_class.transport_type_options.udp, ip_address[i], udp_port[i], g.get_udp_retries()) == 0)
                    {
                        rtgoms.Add(rtg);

                        if (first_only)
                            break;
                    }
                }
            }

            return rtgoms.Count;
        }

        private string get_friendly_name(RTG_Interface rtg, int friendly_name_type)
        {
            // The network name is the serial port, or address:port for UDP.
            string network_name = rtg.get_network_name();

            if (friendly_name_type == (int)globals_class.friendly_name_type_options.device_friendly_name)
                return rtg.getfriendlyname();

            if (friendly_name_type == (int)globals_class.friendly_name_type_options.ip_address)
                return network_name.Split(':')[0];

            return network_name;
        }

        /// <summary>
        /// One name per meter, in meter order. Friendly names are the device's reply as it comes,
        /// trailing carriage return included.
        /// </summary>
        public int get_friendly_names(int friendly_name_type, ref List<string> names)
        {
            names = new List<string>();

            foreach (RTG_Interface rtg in rtgoms)
            {
                names.Add(get_friendly_name(rtg, friendly_name_type));
            }

            return 0;
        }

        /// <summary>
        /// The meter that goes by name under any name type, or null.
        /// </summary>
        public RTG_Interface get_rtgom_handle(string name)
        {
            // The names kept here are tried before the device is asked for its friendly name.
            int[] name_types = { (int)globals_class.friendly_name_type_options.udp_port_number,
                                 (int)globals_class.friendly_name_type_options.ip_address,
                                 (int)globals_class.friendly_name_type_options.device_friendly_name };

            foreach (int name_type in name_types)
            {
                foreach (RTG_Interface rtg in rtgoms)
                {
                    if (get_friendly_name(rtg, name_type) == name)
                        return rtg;
                }
            }

            return null;
        }

        /// <summary>
        /// Sends cmd to every meter and collects the numeric replies in meter order. A meter that
        /// gives no number adds nothing to values, and the return is 1; 0 when every meter answered.
        /// </summary>
        public int get_all_vals(string cmd, ref List<double> values)
        {
            int ret_code = 0;
            values = new List<double>();

            foreach (RTG_Interface rtg in rtgoms)
            {
                double value = 0;

                if (rtg.get_value(cmd, ref value) != 0)
                {
                    ret_code = 1;
                }
                else
                {
                    values.Add(value);
                }
            }

            return ret_code;
        }
    }
}
