using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tests share the station's port, the working folder and CCRServer.CallDCC.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CCRServer.Tests
{
    /// <summary>
    /// A temporary working folder holding the shipped layout, with the stand-in station that
    /// stubs/station.sh started (STATION_PORT, STATION_INPUTS, STATION_LOG).
    /// </summary>
    public sealed class Layout : IDisposable
    {
        public static readonly string Port = Environment.GetEnvironmentVariable("STATION_PORT");
        private static readonly string Inputs = Environment.GetEnvironmentVariable("STATION_INPUTS");
        private static readonly string Log = Environment.GetEnvironmentVariable("STATION_LOG");
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Instance;

        private readonly string origin = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly int logStart;
        public CCRServer Window;

        public Layout(bool window = true)
        {
            Assert.NotNull(Port);
            Directory.CreateDirectory(folder);
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "aius.txt", "turnouts.txt", "tracks.txt" })
            {
                File.Copy(Path.Combine(shipped, name), Path.Combine(folder, name));
            }
            File.WriteAllText(Path.Combine(folder, "trains.txt"), "0,9,0,0,1,1,0,0,0,0\n");
            Sensors("");
            logStart = File.Exists(Log) ? File.ReadAllLines(Log).Length : 0;
            Environment.CurrentDirectory = folder;
            if (window)
            {
                // As ComSelect builds it; the handle lets Invoke run on this thread.
                Window = new CCRServer(Port);
                Assert.NotEqual(IntPtr.Zero, Window.Handle);
            }
        }

        public void Dispose()
        {
            if (Window != null && !Window.IsDisposed) Window.Close();
            if (CCRServer.CallDCC != null) CCRServer.CallDCC.Disconnect();
            Environment.CurrentDirectory = origin;
            Directory.Delete(folder, true);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Members).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        public T Get<T>(string field) { return Get<T>(Window, field); }
        public Train[] Trains { get { return Get<Train[]>("trains"); } }
        public Track[] Tracks { get { return Get<Track[]>("tracks"); } }
        public string Box(int track) { return Get<TextBox[]>("tbTracks")[track].Text; }
        public bool PortOpen { get { return Get<System.IO.Ports.SerialPort>(CCRServer.CallDCC, "port").IsOpen; } }
        public void ReadFiles() { Call(Window, "readFilesEvent", null, null); }
        public void PollAIUs() { Call(Window, "pollAIUEvent", null, null); }

        /// <summary>
        /// Runs a timer's handler on a thread of its own, as the timer does, and tells whether it
        /// ended within two seconds while this, the UI thread, did not pump messages.
        /// </summary>
        public static bool EndsWhileUIThreadBusy(Action handler)
        {
            Exception failure = null;
            var thread = new System.Threading.Thread(() => { try { handler(); } catch (Exception e) { failure = e; } });
            thread.IsBackground = true;
            thread.Start();
            bool ended = thread.Join(2000);
            for (int i = 0; i < 100 && !thread.Join(20); i++) Application.DoEvents();
            Application.DoEvents();
            if (failure != null) throw failure;
            return ended;
        }
        public static void Sensors(string line) { File.WriteAllText(Inputs, line + "\n"); }
        public string[] Lines(string file) { return File.ReadAllLines(file); }
        public void Write(string file, params string[] lines) { File.WriteAllLines(file, lines); }

        /// <summary>Commands the station got since this layout was made, polls left out.</summary>
        public string[] Sent()
        {
            return File.ReadAllLines(Log).Skip(logStart).Where(l => !l.StartsWith("9B")).Select(l => l.Split(new[] { "  " }, StringSplitOptions.None)[0]).ToArray();
        }

        /// <summary>Closes a dialog that its own check kept open.</summary>
        private static void Cancel(Form dialog) { dialog.DialogResult = DialogResult.Cancel; }

        /// <summary>Edit > Add Train, answering the dialog and any refusal.</summary>
        public List<string> AddTrain(string address, string location, bool right = true)
        {
            return new Dialogs().Fill(address, location, right).Reply().Then(Cancel).Run(() => Call(Window, "onAddTrainClick", null, null));
        }

        /// <summary>Edit > Remove Train, answering the dialog and any refusal.</summary>
        public List<string> RemoveTrain(string address)
        {
            return new Dialogs().Fill(address).Reply().Then(Cancel).Run(() => Call(Window, "onRemoveTrainClick", null, null));
        }
    }

    /// <summary>
    /// Answers, in order, the modal windows that an action opens, as a person would: Fill types
    /// into AddTrain or DeleteTrain and confirms, Reply records a message box's text and answers
    /// it, Then does anything else. A window left with no step is cancelled after five seconds,
    /// so that a test fails instead of hanging.
    /// </summary>
    public sealed class Dialogs
    {
        private readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
        private readonly List<string> messages = new List<string>();

        public Dialogs Then(Action<Form> step)
        {
            steps.Enqueue(step);
            return this;
        }

        public Dialogs Fill(string address, string location = null, bool right = true)
        {
            return Then(f =>
            {
                Layout.Get<TextBox>(f, "tbAddress").Text = address;
                if (location != null)
                {
                    Layout.Get<TextBox>(f, "tbLocation").Text = location;
                    Layout.Get<RadioButton>(f, right ? "rbRight" : "rbLeft").Checked = true;
                }
                Layout.Call(f, "onConfirmClick", null, null);
            });
        }

        public Dialogs Reply(DialogResult answer = DialogResult.OK)
        {
            return Then(f =>
            {
                messages.Add(Layout.Get<string>(f, "msgbox_text"));
                f.DialogResult = answer;
            });
        }

        public List<string> Run(Action action)
        {
            Form handled = null;
            int idle = 0;
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top != null && top != handled && steps.Count > 0)
                {
                    handled = top;
                    idle = 0;
                    // Posted, not run here: a step may open a dialog, and Mono does not tick a
                    // timer again while its Tick handler runs.
                    top.BeginInvoke(steps.Dequeue(), top);
                }
                else if (top != null && ++idle > 250)
                {
                    top.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }
    }
}
