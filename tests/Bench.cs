using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IAPTool.Tests
{
    /// <summary>
    /// A stand-in board (stubs/Board.exe) on a pseudo-terminal, started with socat as
    /// stubs/run.sh does. WLS_STUBS names the folder of the built stand-ins.
    /// </summary>
    public sealed class Board : IDisposable
    {
        public readonly string Port;
        public readonly string StatePath;
        Process socat;

        /// <summary>A path in the temporary folder where no state is saved yet.</summary>
        public static string NewStatePath()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        public Board(string port, string statePath)
        {
            Port = port;
            StatePath = statePath;
            Start();
        }

        public void Start()
        {
            string stubs = Environment.GetEnvironmentVariable("WLS_STUBS");
            ProcessStartInfo info = new ProcessStartInfo("socat",
                $"pty,raw,echo=0,link={Port} \"EXEC:mono {stubs}/Board.exe {StatePath}\"");
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            socat = Process.Start(info);
            string line = socat.StandardError.ReadLine();
            if (line != "board ready")
            {
                throw new InvalidOperationException("the stand-in board did not start: " + line);
            }
        }

        public void Stop()
        {
            Process.Start("kill", socat.Id.ToString()).WaitForExit();
            socat.WaitForExit();
        }

        public void Dispose()
        {
            if (socat.HasExited == false)
            {
                Stop();
            }
        }
    }

    /// <summary>
    /// A Form1 on screen, joined to its own stand-in board, with a watcher that notes every
    /// message box: its text, how long it stayed, and for a box that waits for a click, the OK.
    /// A "提示" box still open after 3 s is closed and noted as stuck.
    /// </summary>
    public class Bench : IDisposable
    {
        public const string PORT = "/dev/ttyUSB1";

        public readonly Board board;
        public Form1 form;
        public readonly List<string> boxes = new List<string>();
        public readonly List<double> shownSeconds = new List<double>();
        readonly Dictionary<Form, Stopwatch> open = new Dictionary<Form, Stopwatch>();
        readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer();

        public Bench(params string[] state)
        {
            string statePath = Board.NewStatePath();
            if (state.Length > 0)
            {
                File.WriteAllLines(statePath, state);
            }
            board = new Board(PORT, statePath);
            form = new Form1();

            watcher.Interval = 20;
            watcher.Tick += Watch;
            watcher.Start();
            form.Show();
            Pump(500);
        }

        void Watch(object sender, EventArgs e)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                if (open.ContainsKey(box) == false)
                {
                    open[box] = Stopwatch.StartNew();
                    boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.FormClosed += (s, a) => shownSeconds.Add(open[box].Elapsed.TotalSeconds);
                }
                if (box.Text != "提示")
                {
                    box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
                else if (open[box].Elapsed.TotalSeconds > 3)
                {
                    boxes.Add("stuck");
                    box.Close();
                }
            }
        }

        public static void Pump(int ms)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Brings the button's tab to the front, as a person must, and clicks it.</summary>
        public void Click(string button)
        {
            Button target = Get<Button>(button);
            if (target.Parent is TabPage page)
            {
                Get<TabControl>("tabControl1").SelectedTab = page;
            }
            target.PerformClick();
        }

        /// <summary>Types text into a box and presses Enter, as its KeyPress handler sees it.</summary>
        public void Enter(string textBox, string text)
        {
            TextBox box = Get<TextBox>(textBox);
            box.Text = text;
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new KeyPressEventArgs('\r') });
        }

        /// <summary>Puts text in the send box, presses 发送 and lets the reply arrive.</summary>
        public void Send(string text)
        {
            Get<RichTextBox>("richTextBoxTx1").Text = text;
            Click("button0Send");
            Pump(300);
        }

        public void OpenPort()
        {
            Get<ComboBox>("cbxSerialPort").SelectedItem = PORT;
            Click("buttonSerialControl");
        }

        /// <summary>Starts the program again on the same board and reads every parameter back.</summary>
        public void ReadBack()
        {
            form.Close();
            form.Dispose();
            Array.Clear(RegistersX.Registers.regTable, 0, RegistersX.Registers.regTable.Length);
            form = new Form1();
            form.Show();
            OpenPort();
            Click("buttonParamRead");
        }

        public void Dispose()
        {
            watcher.Dispose();
            form.Close();
            form.Dispose();
            board.Dispose();
            File.Delete(board.StatePath);
            Pump(50);
        }
    }
}
