// Stand-in for an RTGOM light meter: serves one simulated Meter over UDP (commands to ADDRESS:2000,
// answers to the sender's address at the reply port, one line per datagram) or over a serial line
// (standard input/output, behind socat's pseudo-terminal).
//   rtgom-device --udp ADDRESS --reply-port PORT [options]
//   rtgom-device --stdio [options]
// options: --name FRIENDLY --serial SN --model NAME --light LEVEL --flash PEAK --temp F
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RtgomDevice
{
    class Program
    {
        static int Main(string[] args)
        {
            Meter meter = new Meter();
            string address = null;
            int reply_port = 2001;
            bool stdio = false;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : "";
                switch (args[i])
                {
                    case "--udp": address = value; i++; break;
                    case "--reply-port": reply_port = int.Parse(value); i++; break;
                    case "--stdio": stdio = true; break;
                    case "--name": meter.friendly_name = value; i++; break;
                    case "--serial": meter.serial_no = value; i++; break;
                    case "--model": meter.model = value; i++; break;
                    case "--light": meter.light = double.Parse(value, CultureInfo.InvariantCulture); i++; break;
                    case "--flash": meter.flash_peak = double.Parse(value, CultureInfo.InvariantCulture); i++; break;
                    case "--temp": meter.ambient_temp_f = double.Parse(value, CultureInfo.InvariantCulture); i++; break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i] + "; usage: rtgom-device (--udp ADDRESS --reply-port PORT | --stdio) [--name N] [--serial SN] [--model M] [--light L] [--flash P] [--temp F]");
                        return 2;
                }
            }
            if (stdio)
                serve_serial(meter);
            else if (address != null)
                serve_udp(meter, address, reply_port);
            else
                return 2;
            return 0;
        }

        // Bytes are gathered until "\r": a command's first character may come alone, ahead of the rest.
        static void serve_serial(Meter meter)
        {
            Stream input = Console.OpenStandardInput();
            Stream output = Console.OpenStandardOutput();
            StringBuilder command = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b == '\n')
                    continue;
                if (b != '\r')
                {
                    command.Append((char)b);
                    continue;
                }
                int pause_ms;
                foreach (string line in meter.answer(command.ToString(), out pause_ms))
                {
                    if (line == null)
                    {
                        Thread.Sleep(pause_ms);
                        continue;
                    }
                    byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
                    output.Write(bytes, 0, bytes.Length);
                    output.Flush();
                }
                command.Clear();
            }
        }

        static void serve_udp(Meter meter, string address, int reply_port)
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Parse(address), 2000));
            StringBuilder command = new StringBuilder();
            while (true)
            {
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                string text = Encoding.ASCII.GetString(udp.Receive(ref sender));
                foreach (char c in text)
                {
                    if (c == '\n')
                        continue;
                    if (c != '\r')
                    {
                        command.Append(c);
                        continue;
                    }
                    IPEndPoint reply_to = new IPEndPoint(sender.Address, reply_port);
                    string cmd = command.ToString();
                    // The programs open their receiving socket after sending and re-open it
                    // between lines, so every line waits a little. OneApp's UDP transport waits
                    // 50 ms after each getlogdata line and adds whatever else came by then to that
                    // line, so these lines come further apart than that.
                    int gap_ms = cmd.StartsWith("getlogdata") ? 80 : 25;
                    int pause_ms;
                    bool paused = false;
                    foreach (string line in meter.answer(cmd, out pause_ms))
                    {
                        Thread.Sleep(line == null ? pause_ms : paused ? 0 : gap_ms);
                        paused = line == null;
                        if (line == null)
                            continue;
                        byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
                        udp.Send(bytes, bytes.Length, reply_to);
                    }
                    command.Clear();
                }
            }
        }
    }
}
