/*
 * Test fixtures for driving the program's window. Window resets the Module1 fields the form reads,
 * shows the form, waits for its detection worker, and uses reflection to reach private controls
 * and workers. Unit starts a shell script that serves a serial device at /dev/ttyUSB0 and answers
 * as a given model and build date. Tests run one at a time because they share Module1's static
 * fields and that single device path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Project5;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Project5.Tests
{
    // Opens the program's window as Program.Main does, pumps its messages, and reaches its controls.
    public sealed class Window : IDisposable
    {
        public readonly MyForm Form;

        public Window()
        {
            // Clears the flag that an earlier Window's Dispose set through closeSerial, because
            // linkFCU returns false while it is set.
            Module1.serialclosed = false;
            Module1.displayselected = Module1.displayselect.FCU;
            Module1.fcumode = Module1.FCU_Mode.standard;
            this.Form = new MyForm();
            this.Form.Show();
            BackgroundWorker detection = this.Get<BackgroundWorker>("MSFSworker");
            Wait(() => !detection.IsBusy, "the detection worker ends");
        }

        public T Get<T>(string name)
        {
            // Finds private fields, static or instance; an unknown name leaves field null, and the
            // next line then throws.
            FieldInfo field = typeof(MyForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            return (T)field.GetValue(field.IsStatic ? null : this.Form);
        }

        // Raises a mouse event on a control as a press or release there would.
        public void Mouse(string control, string what, int x = 1, int y = 1)
        {
            Control target = this.Get<Control>(control);
            // Invokes the protected On<what> handler, such as OnMouseDown, directly, so no real
            // pointer is needed.
            typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        public static void Wait(Func<bool> condition, string what, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // Fails with the description once the deadline passes; each pass pumps messages so
                // form events keep running on this thread.
                Assert.True(DateTime.Now < end, "timed out waiting until " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            // Closes the link first so the link worker can end before the form is disposed.
            Module1.closeSerial();
            BackgroundWorker link = this.Get<BackgroundWorker>("SERIALSTATUS");
            Wait(() => !link.IsBusy, "the link worker ends");
            Application.DoEvents();
            this.Form.Dispose();
        }
    }

    // The unit stand-in from stubs/unit, on /dev/ttyUSB0; what it prints is kept in a file.
    public sealed class Unit : IDisposable
    {
        public static readonly string Repository = FindRepository();
        private readonly Process socat;
        private readonly string log = System.IO.Path.GetTempFileName();

        public Unit(string model, int builddate)
        {
            string script = System.IO.Path.Combine(Repository, "stubs", "unit", "start-unit.sh");
            // exec makes the started process become the script itself, so killing its Id ends the
            // script; the script's stderr goes to the log.
            this.socat = Process.Start(new ProcessStartInfo("sh", string.Format("-c \"exec sh '{0}' {1} {2} 2>'{3}'\"", script, model, builddate, this.log)) { UseShellExecute = false });
            Window.Wait(() => File.Exists("/dev/ttyUSB0"), "the stand-in's port exists");
        }

        // The commands the unit received, but the identity queries.
        public string[] Commands
        {
            // Read afresh on each call; IDENTIFY lines are dropped because linkFCU sends one each
            // time it checks the link.
            get { return File.ReadAllLines(this.log).Where(line => line != "IDENTIFY").ToArray(); }
        }

        public void Dispose()
        {
            Process.Start("kill", this.socat.Id.ToString()).WaitForExit();
            this.socat.WaitForExit();
            // Deleting the device path keeps the next Unit's wait from passing before its own
            // script is ready.
            File.Delete("/dev/ttyUSB0");
        }

        private static string FindRepository()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(System.IO.Path.Combine(folder, "stubs")))
            {
                folder = System.IO.Path.GetDirectoryName(folder.TrimEnd('/'));
            }
            return folder;
        }
    }
}
