using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OneApp
{
    static class Program
    {
        /// <summary>
        /// OneApp flash|chart|info: shows that screen over the meters found, and ends when the
        /// screen is hidden.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Form screen = create_screen(args.Length > 0 ? args[0] : "");

            if (screen == null)
                return;

            screen.VisibleChanged += (sender, e) =>
            {
                if (!screen.Visible)
                    Application.ExitThread();
            };

            Application.Run(screen);
        }

        /// <summary>
        /// Applies the defaults and the configuration, finds the meters, applies the device settings
        /// and creates the screen named with its properties set. The first meter found is the
        /// active one. Returns null when no meter is found or the name is no screen's.
        /// </summary>
        internal static Form create_screen(string screen_name)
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

            if (screen_name == "flash")
            {
                return new flash { RtgomDevice = rtg, MultiDeviceLink = md, Globals = g };
            }
            if (screen_name == "chart")
            {
                return new chart { Devices = md, Settings = g };
            }
            if (screen_name == "info")
            {
                // The info screen collects on its first timer tick.
                g.set_update_info(true);
                return new InfoForm { Radiometer = rtg, Devices = md, Settings = g };
            }

            MessageBox.Show("Usage: OneApp flash|chart|info");
            return null;
        }
    }
}
