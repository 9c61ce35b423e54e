/*
 * Sends ASCII text commands to a device over UDP and gathers its reply on a local port. send_text
 * opens a short-lived client aimed at remote port 2000, sends the command and picks a per-command
 * pause. receive_line and receive_all then bind the configured port and read datagrams, sleeping
 * that pause after each, until no more bytes are queued. That pause is state shared between the
 * calls, so a receive uses the delay chosen by the latest send_text.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace OneApp
{
    class RTG_UDP_Transport
    {
        /// <summary>
        /// Receive overwrites this with each sender's endpoint; its starting port 0 is never used
        /// for sending.
        /// </summary>
        private IPEndPoint remote_udp_ep;
        private string meter_ip;
        private int meter_udp_port;
        /// <summary>
        /// Milliseconds slept after each received datagram; 0 until a matching command is sent.
        /// </summary>
        private int between_packet_delay;

        public RTG_UDP_Transport(string ip_address, int udp_port, ref bool ping_pass)
        {
            remote_udp_ep = new IPEndPoint(IPAddress.Parse(ip_address), 0);
            meter_ip = ip_address;
            meter_udp_port = udp_port;
            between_packet_delay = 0;
            // The ping result goes back through the ref flag; construction still completes when
            // the ping fails.
            ping_pass = ping_successful(ip_address);
        }

        public RTG_UDP_Transport(string ip_address, int udp_port)
        {
            remote_udp_ep = new IPEndPoint(IPAddress.Parse(ip_address), 0);
            meter_ip = ip_address;
            meter_udp_port = udp_port;
            between_packet_delay = 0;
        }

        public string get_class_ip_address()
        {
            // Pairs the address with the local receive port, not with send port 2000.
            return meter_ip + ":" + meter_udp_port;
        }

        private bool ping_successful(string ip_address)
        {
            Ping ping_ob = new Ping();

            PingReply ping_rply = ping_ob.Send(ip_address);

            if (ping_rply.Status == IPStatus.Success)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive on the whole text sent, so "getinfo " with a
        /// trailing space leaves the delay at 0.
        /// </summary>
        private void set_between_packet_delay(string command)
        {
            between_packet_delay = 0;

            if (command == "getinfo")
                between_packet_delay = 300;

            if (command == "help")
                between_packet_delay = 50;

            if (command == "getlogdata")
                between_packet_delay = 50;
        }

        public int send_text(string text_out)
        {
            int success = 0;

            UdpClient send_udp_client = null;
            try
            {
                // The destination port is fixed at 2000; meter_udp_port is used only for
                // listening.
                send_udp_client = new UdpClient(meter_ip, 2000);
                send_udp_client.Client.SendTimeout = 500;
            
                byte[] send_bytes;

                // Longer text goes out as its first character, a 50 ms pause, then the rest plus a
                // carriage return, so "help" becomes "h" then "elp\r". Text of one or two
                // characters is sent whole with "\r".
                if (text_out.Length > 2)
                {
                    send_bytes = Encoding.ASCII.GetBytes(text_out.Substring(0, 1));
                    send_udp_client.Send(send_bytes, send_bytes.Length);
                    Thread.Sleep(50);
                    send_bytes = Encoding.ASCII.GetBytes(text_out.Substring(1, text_out.Length - 1) + "\r");
                    send_udp_client.Send(send_bytes, send_bytes.Length);
                }
                else
                {
                    send_bytes = Encoding.ASCII.GetBytes(text_out + "\r");
                    send_udp_client.Send(send_bytes, send_bytes.Length);
                }
            }
            catch
            {
                success = 1;
            }

            // The client is closed even after a failed send, because the catch swallows the error.
            if (send_udp_client != null)
                send_udp_client.Close();

            // The delay is chosen even when the send failed.
            set_between_packet_delay(text_out);

            return success;
        }

        public string receive_line(int rcv_to_msecs)
        {
            string text_in = null;
            int bytes_available = 1;
            byte[] rcv_bytes;

            // The bind happens outside the try, so if the port is already in use the exception
            // reaches the caller.
            UdpClient receive_udp_client = new UdpClient(meter_udp_port);
            receive_udp_client.Client.ReceiveTimeout = rcv_to_msecs;

            try
            {
                text_in = "";
                // Only the first Receive waits on the timeout in practice; later passes run only
                // while Available shows queued bytes. A timeout discards any text already read.
                while (bytes_available > 0)
                {
                    rcv_bytes = receive_udp_client.Receive(ref remote_udp_ep);
                    text_in += Encoding.ASCII.GetString(rcv_bytes);
                    Thread.Sleep(between_packet_delay);
                    bytes_available = receive_udp_client.Client.Available;
                }
            }
            catch
            {
                text_in = "Error";
            }
            receive_udp_client.Close();

            // Line feeds are removed but carriage returns are kept.
            return text_in.Replace("\n", "");
        }

        public string receive_all(int rcv_to_msecs)
        {
            string text_in = null;
            int bytes_available = 1;
            byte[] rcv_bytes;

            UdpClient receive_udp_client = new UdpClient(meter_udp_port);
            receive_udp_client.Client.ReceiveTimeout = rcv_to_msecs;

            try
            {
                text_in = "";
                while (bytes_available > 0)
                {
                    rcv_bytes = receive_udp_client.Receive(ref remote_udp_ep);
                    text_in += Encoding.ASCII.GetString(rcv_bytes);
                    Thread.Sleep(between_packet_delay);
                    bytes_available = receive_udp_client.Client.Available;
                }
            }
            catch
            {
                text_in = "Error";
            }
            receive_udp_client.Close();

            // Same loop as receive_line, but line feeds are kept.
            return text_in;
        }
    }
}
