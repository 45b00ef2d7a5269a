/*
 * Drives Form1 end to end through a Bench, which raises its controls' events by name and records
 * every message box text in boxes, against a Board that answers on a serial port and keeps its
 * state in a file. Each test opens the port first, then changes a control or clicks a button, then
 * checks either the control's new look or the box sequence. ReadBack reloads the fields from the
 * board, so a check after it proves a value was stored on the board and not only shown.
 */
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IAPTool.Tests
{
    /// <summary>
    /// Each use of WLS-Manager, through Form1's handlers as its designer wires them, against the
    /// stand-in board.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Box text after every write the board accepts; most tests count one of these per changed
        /// field.
        /// </summary>
        const string OK = "写入成功！";

        [Fact]
        public void PortsAreListedAndRescannedWhileClosed()
        {
            using (Bench b = new Bench())
            {
                ComboBox ports = b.Get<ComboBox>("cbxSerialPort");
                // The list matches the system's ports exactly, so the form adds nothing of its
                // own.
                Assert.Equal(SerialPort.GetPortNames(), ports.Items.Cast<string>());
                Assert.Contains(Bench.PORT, ports.Items.Cast<string>());

                // A port that appears after the form has loaded must join the list while the
                // form's port is closed; Pump gives the rescan time to run before the check.
                using (Board later = new Board("/dev/ttyUSB2", Board.NewStatePath()))
                {
                    Bench.Pump(1000);
                    Assert.Contains("/dev/ttyUSB2", ports.Items.Cast<string>());
                }
                // Once the Board is disposed its port must leave the list again.
                Bench.Pump(1000);
                Assert.DoesNotContain("/dev/ttyUSB2", ports.Items.Cast<string>());
            }
        }

        [Fact]
        public void PortOpensClosesAndReportsAFailedOpen()
        {
            using (Bench b = new Bench())
            {
                Button control = b.Get<Button>("buttonSerialControl");
                b.OpenPort();
                Assert.True(b.Get<SerialPort>("serialPort").IsOpen);
                Assert.Equal("关闭", control.Text);
                Assert.Equal(Color.Green, control.BackColor);

                // The same button toggles, so a second click closes the port and restores the
                // closed text and colour.
                b.Click("buttonSerialControl");
                Assert.False(b.Get<SerialPort>("serialPort").IsOpen);
                Assert.Equal("打开", control.Text);
                Assert.Equal(Color.DarkRed, control.BackColor);

                using (Board unplugged = new Board("/dev/ttyUSB2", Board.NewStatePath()))
                {
                    Bench.Pump(1000);
                    // The Pump before Stop lets the port be listed so it can be selected; stopping
                    // it then makes the open fail.
                    unplugged.Stop();
                    b.Get<ComboBox>("cbxSerialPort").SelectedItem = "/dev/ttyUSB2";
                    b.Click("buttonSerialControl");
                }
                // A failed open shows exactly one box and leaves the button in its closed state.
                Assert.Equal(new[] { "打开失败" }, b.boxes);
                Assert.Equal("打开", control.Text);
            }
        }

        [Fact]
        public void ReceivedBytesShowAsAsciiOrHex()
        {
            using (Bench b = new Bench())
            {
                RichTextBox rx = b.Get<RichTextBox>("richTextBoxRx1");
                b.OpenPort();
                // The board answers a bare AT with ERROR.
                b.Send("AT\n");
                Assert.Equal("ERROR", rx.Text.Trim());

                // 1000 answers in one burst, far more than ulinkRxBuffer holds, are all shown.
                rx.Clear();
                b.Send(string.Concat(Enumerable.Repeat("AT\n", 1000)));
                Bench.Pump(1000);
                Assert.Equal(1000, rx.Lines.Count(line => line.Trim() == "ERROR"));

                rx.Clear();
                b.Get<RadioButton>("radioButtonRxHEX").Checked = true;
                // With the newline box checked, each received chunk starts on a new line.
                b.Get<CheckBox>("checkBoxNewLine").Checked = true;
                b.Send("AT\n");
                // In hex mode each byte is shown as two uppercase digits followed by a space, the
                // last one included.
                Assert.Equal("\n0D 0A 45 52 52 4F 52 0D 0A ", rx.Text);
            }
        }

        [Fact]
        public void TypedAsciiAndHexReachTheBoard()
        {
            using (Bench b = new Bench())
            {
                RichTextBox rx = b.Get<RichTextBox>("richTextBoxRx1");
                b.OpenPort();
                // An empty send must not reach the board, so no answer is shown.
                b.Send("");
                Assert.Equal("", rx.Text);

                // The board takes a command only once CR ends it: the \n must go out as \r\n.
                b.Send("AT+CFUN?\n");
                Assert.Contains("+CFUN: 1", rx.Text);

                // In hex mode the typed pairs are sent as raw bytes, so the CR and LF are written
                // out by hand.
                b.Get<RadioButton>("radioButtonTxHEX").Checked = true;
                b.Send("41 54 5E 44 44 54 43 3F 0D 0A");
                Assert.Contains("^DDTC: 0", rx.Text);
            }
        }

        [Fact]
        public void DoubleClickClearsTheReceiveBoxOnceConfirmed()
        {
            using (Bench b = new Bench())
            {
                RichTextBox rx = b.Get<RichTextBox>("richTextBoxRx1");
                rx.Text = "old";
                // OnDoubleClick is protected, so reflection raises the event that a user's
                // double-click would.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(rx, new object[] { System.EventArgs.Empty });
                // Exactly one confirmation box is shown, and the text is cleared only after Bench
                // answers it.
                Assert.Equal(new[] { "是否清除显示" }, b.boxes);
                Assert.Equal("", rx.Text);
            }
        }

        [Fact]
        public void ParamReadFillsEveryField()
        {
            // Each argument seeds one item of the board's state; the regs field values decide
            // every checkbox, baud index, address and port asserted below.
            using (Bench b = new Bench(
                "regs=1200070000000500" + "0A000001" + "0A000002" + "E903EA03" + "0A000003" + "EB03EC03",
                "ddtc=1", "band=08", "pswd=616263", "ip=10.9.8.7", "cfun=1"))
            {
                b.OpenPort();
                b.Click("buttonParamRead");

                Assert.Equal(1, b.Get<ComboBox>("comboBoxDeviceType").SelectedIndex);
                Assert.Equal(2, b.Get<ComboBox>("comboBoxTelemFreq").SelectedIndex);
                Assert.Equal("abc", b.Get<TextBox>("textBoxTelemPswd").Text);
                Assert.Equal("10.9.8.7", b.Get<TextBox>("textBoxTelemHostIP").Text);
                // A cfun of 1 shows the amplifier as on.
                Assert.Equal("功放已开", b.Get<Button>("buttonCFUN").Text);

                // SBUS2 and PNT3 are set, which the next asserts tie to the enabled states: a
                // checked SBUS disables that UART's baud box, and a checked PNT enables its remote
                // IP box.
                Assert.Equal(new[] { false, true, false, false, true },
                    new[] { "SBUS1", "SBUS2", "SBUS3", "PNT2", "PNT3" }.Select(n => b.Get<CheckBox>("checkBox" + n).Checked));
                Assert.Equal(new[] { true, false, true },
                    new[] { 1, 2, 3 }.Select(n => b.Get<ComboBox>("comboBoxUart" + n + "BPS").Enabled));
                Assert.False(b.Get<TextBox>("textBoxUart2RIP").Enabled);
                Assert.True(b.Get<TextBox>("textBoxUart3RIP").Enabled);
                Assert.Equal(new[] { 7, 0, 5 },
                    new[] { 1, 2, 3 }.Select(n => b.Get<ComboBox>("comboBoxUart" + n + "BPS").SelectedIndex));

                Assert.Equal(new[] { "10.0.0.1", "10.0.0.2", "1001", "1002", "10.0.0.3", "1003", "1004" },
                    new[] { "UartHostIP", "Uart2RIP", "Uart2LPT", "Uart2RPT", "Uart3RIP", "Uart3LPT", "Uart3RPT" }
                        .Select(n => b.Get<TextBox>("textBox" + n).Text));
                // Filling the fields from a read must not trigger writes, so no box appears.
                Assert.Empty(b.boxes);
            }

            // A baud index beyond the list stops the filling; the handlers still write.
            using (Bench b = new Bench("regs=00000900", "ddtc=0", "band=04", "pswd=31", "ip=10.9.8.7", "cfun=1"))
            {
                b.OpenPort();
                b.Click("buttonParamRead");
                // One OK shows that the change handlers are still live after the interrupted fill.
                b.Get<ComboBox>("comboBoxUart2BPS").SelectedIndex = 3;
                Assert.Equal(new[] { OK }, b.boxes);
            }
        }

        [Fact]
        public void RadioSettingsReachTheBoard()
        {
            using (Bench b = new Bench())
            {
                b.OpenPort();
                b.Get<ComboBox>("comboBoxDeviceType").SelectedIndex = 2;
                b.Get<ComboBox>("comboBoxTelemFreq").SelectedIndex = 0;
                // 33 characters is one past the 32 the form allows, so it is rejected without a
                // write.
                b.Enter("textBoxTelemPswd", new string('x', 33));
                b.Enter("textBoxTelemPswd", "pass");
                // An octet of 300 makes the address invalid; the next line's 30 is accepted.
                b.Enter("textBoxTelemHostIP", "10.1.1.300");
                b.Enter("textBoxTelemHostIP", "10.1.1.30");
                // One box per entry, in order: the two combo writes, then reject and accept for
                // each text box.
                Assert.Equal(new[] { OK, OK, "密码过长，最多32个字符！", OK, "无效IP地址！", OK }, b.boxes);

                // Reading back proves the rejected entries never overwrote what the board holds.
                b.ReadBack();
                Assert.Equal(2, b.Get<ComboBox>("comboBoxDeviceType").SelectedIndex);
                Assert.Equal(0, b.Get<ComboBox>("comboBoxTelemFreq").SelectedIndex);
                Assert.Equal("pass", b.Get<TextBox>("textBoxTelemPswd").Text);
                Assert.Equal("10.1.1.30", b.Get<TextBox>("textBoxTelemHostIP").Text);
            }
        }

        [Fact]
        public void RegisterSettingsReachTheBoard()
        {
            using (Bench b = new Bench())
            {
                b.OpenPort();
                b.Enter("textBoxUartHostIP", "172.16.0.9");
                // Ticking a checkbox is itself a write and enables the matching remote IP box.
                b.Get<CheckBox>("checkBoxPNT2").Checked = true;
                Assert.True(b.Get<TextBox>("textBoxUart2RIP").Enabled);
                b.Enter("textBoxUart2RIP", "172.16.0.2");
                // A port that is not a number is refused with a parameter error rather than sent.
                b.Enter("textBoxUart2LPT", "seven");
                b.Enter("textBoxUart2LPT", "7002");
                b.Enter("textBoxUart3RPT", "7003");
                b.Get<ComboBox>("comboBoxUart3BPS").SelectedIndex = 6;
                b.Get<CheckBox>("checkBoxSBUS3").Checked = true;
                // Ticking SBUS3 disables UART3's baud box, the same rule the read applies.
                Assert.False(b.Get<ComboBox>("comboBoxUart3BPS").Enabled);
                // Eight boxes: seven accepted writes plus the refused port text.
                Assert.Equal(new[] { OK, OK, OK, "参数错误！", OK, OK, OK, OK }, b.boxes);

                b.ReadBack();
                Assert.Equal(new[] { "172.16.0.9", "172.16.0.2", "7002", "7003" },
                    new[] { "UartHostIP", "Uart2RIP", "Uart2LPT", "Uart3RPT" }.Select(n => b.Get<TextBox>("textBox" + n).Text));
                Assert.Equal(6, b.Get<ComboBox>("comboBoxUart3BPS").SelectedIndex);
                Assert.True(b.Get<CheckBox>("checkBoxPNT2").Checked);
                Assert.True(b.Get<CheckBox>("checkBoxSBUS3").Checked);
                Assert.False(b.Get<CheckBox>("checkBoxSBUS1").Checked);
            }
        }

        [Fact]
        public void SavedParametersSurviveARestartOfTheBoard()
        {
            using (Bench b = new Bench())
            {
                b.OpenPort();
                b.Enter("textBoxUart2LPT", "4321");
                b.Get<ComboBox>("comboBoxDeviceType").SelectedIndex = 1;
                // Save needs no field of its own; it commits what the two earlier writes stored.
                b.Click("buttonParamSave");
                Assert.Equal(new[] { OK, OK, "参数保存成功！" }, b.boxes);

                // Stop then Start restarts the board from its state file, so only saved values can
                // come back.
                b.board.Stop();
                b.board.Start();
                b.ReadBack();
                Assert.Equal("4321", b.Get<TextBox>("textBoxUart2LPT").Text);
                Assert.Equal(1, b.Get<ComboBox>("comboBoxDeviceType").SelectedIndex);
            }
        }

        [Fact]
        public void AmplifierButtonFlipsOnlyWhenTheBoardAnswers()
        {
            using (Bench b = new Bench())
            {
                Button cfun = b.Get<Button>("buttonCFUN");
                b.OpenPort();
                b.Click("buttonParamRead");
                Assert.Equal("功放已开", cfun.Text);

                // After the board answers, the button flips to off with the dark red colour.
                b.Click("buttonCFUN");
                Assert.Equal("功放已关", cfun.Text);
                Assert.Equal(Color.DarkRed, cfun.BackColor);
                b.ReadBack();
                Assert.Equal("功放已关", b.Get<Button>("buttonCFUN").Text);

                // With the board stopped no answer comes, so the click fails with one box and the
                // button keeps its last state.
                b.board.Stop();
                b.Click("buttonCFUN");
                Assert.Equal(new[] { "操作失败！" }, b.boxes);
                Assert.Equal("功放已关", b.Get<Button>("buttonCFUN").Text);
            }
        }

        [Fact]
        public void StatusBoxClosesItself()
        {
            using (Bench b = new Bench())
            {
                b.OpenPort();
                b.Get<ComboBox>("comboBoxDeviceType").SelectedIndex = 0;
                Assert.Equal(new[] { OK }, b.boxes);
                // The box closes itself, shown between 0.3 and 2 seconds rather than waiting for a
                // click.
                Assert.InRange(b.shownSeconds.Single(), 0.3, 2.0);
            }
        }
    }
}
