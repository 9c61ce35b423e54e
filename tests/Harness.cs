using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a meter stand-in (stubs/rtgom-device) for a test and stops it when disposed: over UDP on a
/// loopback address, or behind a pseudo-terminal linked as COMn in a folder.
/// </summary>
public sealed class MeterStandIn : IDisposable
{
    static readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rtgom-device.exe");
    readonly Process process;
    readonly string link;

    MeterStandIn(string program, string arguments, string link)
    {
        this.link = link;
        process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false });
    }

    public static MeterStandIn Udp(string address, int replyPort, string options = "")
    {
        MeterStandIn meter = new MeterStandIn("mono", "\"" + exe + "\" --udp " + address + " --reply-port " + replyPort + " " + options, null);
        Ui.WaitFor(() => answers(address, replyPort), 10000);
        return meter;
    }

    public static MeterStandIn Serial(string comName, string folder, string options = "")
    {
        string link = Path.Combine(folder, comName);
        MeterStandIn meter = new MeterStandIn("socat", "PTY,link=" + link + ",raw,echo=0 \"EXEC:mono " + exe + (" --stdio " + options).TrimEnd() + "\"", link);
        Ui.WaitFor(() => File.Exists(link), 10000);
        // a program's scan gives a port 20 ms to answer: the stand-in must be running by then
        meter.Send("getmodelname");
        return meter;
    }

    /// <summary>Sends a serial stand-in a command (before a program holds its port); its answer line.</summary>
    public string Send(string command)
    {
        using (System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort(link, 115200))
        {
            port.ReadTimeout = 10000;
            port.Open();
            port.Write(command + "\r");
            return port.ReadLine();
        }
    }

    // true once the stand-in answers a command at address:2000
    static bool answers(string address, int replyPort)
    {
        using (UdpClient reply = new UdpClient(replyPort))
        {
            reply.Client.ReceiveTimeout = 300;
            byte[] command = System.Text.Encoding.ASCII.GetBytes("getmodelname\r");
            reply.Send(command, command.Length, new IPEndPoint(IPAddress.Parse(address), 2000));
            try
            {
                IPEndPoint from = null;
                return reply.Receive(ref from).Length > 0;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    public void Dispose()
    {
        try { process.Kill(); } catch (InvalidOperationException) { }
        process.WaitForExit(5000);
        if (link != null)
            File.Delete(link);
    }
}

/// <summary>
/// What a test does as a user: finds controls and menu items by name, lets the window work, and
/// answers message boxes (their texts are kept in Messages).
/// </summary>
public static class Ui
{
    public static readonly List<string> Messages = new List<string>();
    public static DialogResult Reply = DialogResult.OK;
    static System.Threading.Timer answering;

    public static T Find<T>(Control root, string name) where T : Control
    {
        return (T)root.Controls.Find(name, true).Single();
    }

    /// <summary>The menu item of that name in the window's menu strips, drop-downs included.</summary>
    public static ToolStripMenuItem Menu(Form form, string name)
    {
        ToolStripMenuItem found = all(form).OfType<ToolStrip>().Select(strip => menu_item(strip.Items, name)).FirstOrDefault(item => item != null);
        if (found == null)
            throw new ArgumentException("no menu item " + name);
        return found;
    }

    static ToolStripMenuItem menu_item(ToolStripItemCollection items, string name)
    {
        foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
        {
            ToolStripMenuItem found = item.Name == name ? item : menu_item(item.DropDownItems, name);
            if (found != null)
                return found;
        }
        return null;
    }

    static IEnumerable<Control> all(Control root)
    {
        foreach (Control c in root.Controls)
        {
            yield return c;
            foreach (Control inner in all(c))
                yield return inner;
        }
    }

    /// <summary>
    /// A test's fresh start: the program's folder under the test HOME emptied (with its Inventory
    /// folder made), message boxes answered with OK, no message kept.
    /// </summary>
    public static void Fresh(string root)
    {
        Assert.StartsWith(Path.GetTempPath(), root);
        if (Directory.Exists(root))
            Directory.Delete(root, true);
        Directory.CreateDirectory(Path.Combine(root, "Inventory"));
        AnswerMessageBoxes();
        Reply = DialogResult.OK;
        lock (Messages)
            Messages.Clear();
    }

    /// <summary>Pumps the window's events until condition holds; false after timeout_ms.</summary>
    public static bool WaitFor(Func<bool> condition, int timeout_ms)
    {
        DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
        while (!condition())
        {
            if (DateTime.Now > end)
                return false;
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return true;
    }

    public static void Pump(int ms)
    {
        WaitFor(() => false, ms);
    }

    /// <summary>From now on every message box is closed with Reply and its text kept in Messages.</summary>
    public static void AnswerMessageBoxes()
    {
        if (answering != null)
            return;
        answering = new System.Threading.Timer(delegate
        {
            // The window thread may open or close a form while this reads the list, or close a box
            // before it is answered: the next tick tries again.
            try
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList().Where(f => f.GetType().Name.Contains("MessageBox")))
                {
                    string text = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                    box.BeginInvoke((Action)delegate
                    {
                        if (!box.Visible || box.DialogResult != DialogResult.None)
                            return;
                        lock (Messages)
                            Messages.Add(text);
                        box.DialogResult = Reply;
                    });
                }
            }
            catch (InvalidOperationException)
            {
            }
        }, null, 100, 100);
    }
}
