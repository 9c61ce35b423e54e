using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OneApp
{
    static class Program
    {
        /// <summary>
        /// OneApp: the home window over the meters found. The program ends when it closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            home home_window = create_home();

            if (home_window == null)
                return;

            Application.Run(home_window);
        }

        /// <summary>
        /// Applies the defaults and the configuration, finds the meters, applies the device settings
        /// and creates the home window over them. The first meter found is the active one. Returns
        /// null when no meter is found.
        /// </summary>
        internal static home create_home()
        {
            globals_class g = new globals_class();
            core_class core_c = new core_class();

            core_c.set_global_defaults(g);

            config cg = new config();
            cg.g = g;
            cg.read_software_configuration();

            Multi_Device md = new Multi_Device();
            if (md.scan_for_devices(g) == 0)
            {
                MessageBox.Show("No RTGOM device found.");
                return null;
            }

            List<string> names = new List<string>();
            md.get_friendly_names((int)globals_class.friendly_name_type_options.udp_port_number, ref names);
            RTG_Interface rtg = md.get_rtgom_handle(names[0]);

            core_c.apply_device_settings(md, rtg, g);

            return new home { RtgomDevice = rtg, MultiDeviceLink = md, Globals = g };
        }
    }
}
