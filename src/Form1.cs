/*
 * Configures a device over one serial port using two protocols. One is text AT commands, checked
 * for an "\r\nOK\r\n" reply. The other is binary register packets built and parsed by
 * Protocol.uLink and staged through the RegistersX.Registers table. A 20 ms timer rescans ports
 * while the port is closed, and while it is open it drains incoming bytes into the receive view
 * and the uLink parser. The read button fills the configuration controls under paramUpdateLocked.
 * Each control's change, click or Enter key then writes that one value back and reports the result
 * in a message box that closes itself. Every request and reply runs synchronously on the UI thread
 * through Transfer, which blocks for a fixed delay.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IAPTool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The standard Win32 close message, posted to the pop-up found by
        /// MessageBoxKillTimer_Tick.
        /// </summary>
        public const int WM_CLOSE = 0x0010;

        /// <summary>
        /// Size of both scratch buffers and the largest chunk taken per read in timer1_Tick.
        /// </summary>
        const int BUFFER_SIZE = 1024;

        /// <summary>
        /// rxBuffer is shared by the timer's streaming reads and by every Transfer reply. Both run
        /// on the UI thread, so one cannot overwrite the other mid-use. A handler that reads
        /// rxBuffer after Transfer must finish before the next tick.
        /// </summary>
        byte[] rxBuffer = new byte[BUFFER_SIZE];
        byte[] txBuffer = new byte[BUFFER_SIZE];

        /// <summary>
        /// A single parser instance serves both the streamed data in timer1_Tick and the
        /// request/reply calls. ulink.msg therefore holds whatever the last Parse call produced, so
        /// callers read it right after their own Parse.
        /// </summary>
        Protocol.uLink ulink = new Protocol.uLink();

        /// <summary>
        /// While true, the SelectedIndexChanged and CheckedChanged handlers return without writing.
        /// This lets the read routines set controls without each assignment being echoed back to
        /// the device.
        /// </summary>
        bool paramUpdateLocked = false;
        /// <summary>
        /// Counts 20 ms ticks while the port is closed; it drives the port rescan roughly every 400
        /// ms.
        /// </summary>
        int counter = 0;

        /// <summary>
        /// Fill level of ulinkRxBuffer. It gathers up to 2048 bytes, two full reads, before the
        /// burst is handed to ulink.Parse.
        /// </summary>
        int ulinkRxBufferIndex = 0;
        byte[] ulinkRxBuffer = new byte[2048];

        /// <summary>
        /// Message ids for register packets. A READ request is answered by RACK and a WRITE by
        /// WACK; ULinkRegRead and ULinkRegWrite accept a reply only when ulink.msg.id matches the
        /// expected answer.
        /// </summary>
        const byte REG_CMD_READ = 0x10;
        const byte REG_CMD_RACK = 0x11;
        const byte REG_CMD_WRITE = 0x20;
        const byte REG_CMD_WACK = 0x21;
        const byte REG_CMD_NONE = 0x00;

        public Form1()
        {
            InitializeComponent();

            SerialPortInit();

            // A 20 ms tick sets both the polling rate for received data and, with counter, the
            // port rescan period.
            timer1.Interval = 20;
            timer1.Enabled = true;   //启动定时器
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// A fresh one-shot Windows Forms timer is created for each message box. MessageBox.Show
        /// runs a modal message loop, so this timer still ticks while the box is open.
        /// </summary>
        private void StartMessageBoxKiller()
        {
            System.Windows.Forms.Timer messageBoxKillTimer = new System.Windows.Forms.Timer();
            messageBoxKillTimer.Interval = 500; // 设置定时器间隔
            messageBoxKillTimer.Tick += MessageBoxKillTimer_Tick; // 订阅 Tick 事件
            messageBoxKillTimer.Start(); // 启动定时器
        }

        /// <summary>
        /// Fires once about 500 ms after the box appears. If no top-level window with the caption
        /// used by MessageBoxShow exists yet, nothing is closed, but the timer stops anyway and
        /// that box stays until the user dismisses it.
        /// </summary>
        private void MessageBoxKillTimer_Tick(object sender, EventArgs e)
        {
            // Matches by window caption only; a null class name makes FindWindow accept any window
            // class.
            IntPtr hWnd = FindWindow(null, "提示");
            if (hWnd != IntPtr.Zero)
            {
                // PostMessage queues WM_CLOSE without waiting. The modal loop inside
                // MessageBox.Show then closes the box and Show returns.
                PostMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
            ((System.Windows.Forms.Timer)sender).Stop(); // 停止定时器
        }

        /// <summary>
        /// Every status message goes through here, so success and failure notices disappear on
        /// their own after about half a second. Boxes shown directly with MessageBox.Show, such as
        /// the open failure and the clear confirmation, are not auto-closed because of their
        /// different captions.
        /// </summary>
        private void MessageBoxShow(string str)
        {
            StartMessageBoxKiller();
            MessageBox.Show(str, "提示");
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// Does one synchronous request/reply exchange: send txn bytes, block the UI thread for
        /// delay ms, then read. The return value is the byte count read, or 0 on any exception,
        /// including a timeout when nothing arrives within the 500 ms ReadTimeout. Callers treat 0
        /// as failure.
        /// </summary>
        int Transfer(byte[] tx, int txn, int delay, byte[] rx, int rxn)
        {
            try
            {
                // Dropping stale input first keeps bytes left over from earlier streaming or
                // earlier replies from being mistaken for this command's answer.
                serialPort.DiscardInBuffer(); //清除接收缓冲区
                serialPort.Write(tx, 0, txn);

                // There is no framing or end-of-reply detection. The reply must arrive within this
                // fixed delay, or Read returns whatever part is present, or blocks until the
                // timeout.
                Thread.Sleep(delay);

                // The requested count is only a minimum. If the device has already sent more,
                // everything waiting is taken in one read, up to the size of rx; the next command
                // discards whatever is left over.
                if (serialPort.BytesToRead > rxn)
                {
                    rxn = Math.Min(serialPort.BytesToRead, rx.Length);
                }

                return serialPort.Read(rx, 0, rxn);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Runs once from the constructor. Later changes to the port list are picked up by
        /// SerialPortReset.
        /// </summary>
        public void SerialPortInit()
        {
            this.serialPort.ReadTimeout = 500;
            this.serialPort.WriteTimeout = 500;

            //添加串口
            string[] TempPort = SerialPort.GetPortNames();
            foreach (string tempport in TempPort)
            {
                //将搜索到的串口名添加到cbxSerialPort中
                this.cbxSerialPort.Items.Add(tempport);
            }
            // The first port found is preselected, so the open button works without a manual
            // choice. With no ports the box stays empty and opening fails.
            if (cbxSerialPort.Items.Count > 0)
            {
                cbxSerialPort.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Closes the port and resets the open button. It then rebuilds the port list only if the
        /// names reported by the system differ from those listed. It is called when the user closes
        /// the port, after a failed open, and every 20 idle ticks.
        /// </summary>
        public void SerialPortReset()
        {
            //更新端口
            try
            {
                serialPort.Close();
                buttonSerialControl.Text = "打开";
                buttonSerialControl.BackColor = Color.DarkRed;

                // Order-sensitive fingerprint of the list: for example {COM3, COM4} becomes
                // "COM3COM4". The same ports in another order count as a change and trigger a
                // rebuild.
                string old_port = "";
                foreach (object tempport in cbxSerialPort.Items)
                {
                    old_port += tempport.ToString();
                }
                string new_port = "";
                string[] TempPort = SerialPort.GetPortNames();
                foreach (string tempport in TempPort)
                {
                    new_port += tempport;
                }

                // Leaving an unchanged list alone keeps the user's selection stable across the
                // periodic rescans.
                if (old_port != new_port)
                {
                    string Select = "";
                    if (cbxSerialPort.SelectedItem != null)
                    {
                        Select = cbxSerialPort.SelectedItem.ToString();
                    }
                    cbxSerialPort.Items.Clear();
                    // The previous selection is restored by name if that port still exists.
                    // Otherwise the check below falls back to the first entry.
                    cbxSerialPort.SelectedIndex = -1;
                    for (int i = 0; i < TempPort.Length; i++)
                    {
                        //将搜索到的串口名添加到cbxSerialPort中
                        cbxSerialPort.Items.Add(TempPort[i]);
                        if (TempPort[i] == Select)   //恢复之前选择的项
                        {
                            cbxSerialPort.SelectedIndex = i;
                        }
                    }

                    if ((TempPort.Length != 0) && (cbxSerialPort.SelectedIndex == -1))
                    {
                        cbxSerialPort.SelectedIndex = 0;
                    }
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Toggles the port. Closing goes through SerialPortReset, so the list may refresh on
        /// close.
        /// </summary>
        private void buttonSerialControl_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen == false)
            {
                try
                {
                    // The line settings are fixed at 115200 baud, 8 data bits, no parity, 1 stop
                    // bit. A null SelectedItem (empty list) throws here and ends in the failure
                    // path below.
                    serialPort.PortName = cbxSerialPort.SelectedItem.ToString();
                    serialPort.BaudRate = 115200;
                    serialPort.DataBits = 8;
                    serialPort.Parity = Parity.None;
                    serialPort.StopBits = StopBits.One;
                    serialPort.Open();

                    buttonSerialControl.Text = "关闭";
                    buttonSerialControl.BackColor = Color.Green;
                }
                catch
                {
                    SerialPortReset();
                    MessageBox.Show("打开失败");
                }
            }
            else
            {
                SerialPortReset();
            }
        }

        /// <summary>
        /// Renders a received chunk as "X2" hex pairs with a trailing space, for example bytes 0x41
        /// 0x0D give "41 0D ", or as ASCII text. Chunks arriving while another tab is selected are
        /// not shown and are not kept for later.
        /// </summary>
        private void PrintRxText(byte[] buffer, int length)
        {
            string temp = "";

            if (radioButtonRxHEX.Checked == true)
            {
                for (int i = 0; i < length; i++)
                {
                    temp += buffer[i].ToString("X2") + " ";
                }
            }
            else
            {
                temp += Encoding.ASCII.GetString(buffer, 0, length);
            }

            // Only the debug tab (index 0) shows received data. When auto line break is checked,
            // each chunk, not each message, starts on a new line.
            if (tabControl1.SelectedIndex == 0)
            {
                if (checkBoxNewLine.Checked == true)
                {
                    richTextBoxRx1.AppendText("\n");
                }
                richTextBoxRx1.AppendText(temp);
                richTextBoxRx1.ScrollToCaret();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (serialPort.IsOpen == false)
            {
                // Counts idle ticks while the port is closed. At 20 ticks of 20 ms each, the port
                // list is rescanned about every 400 ms.
                if (++counter == 20)
                {
                    counter = 0;
                    SerialPortReset();
                }
                return;
            }

            try
            {
                // A tick with no new bytes marks the end of a burst. Whatever was gathered is
                // handed to the parser in one piece and the buffer starts again at index 0. A
                // burst spread over several ticks is therefore parsed only once it has gone quiet,
                // or piece by piece whenever the next read would no longer fit in the buffer.
                if (serialPort.BytesToRead == 0)
                {
                    ulink.Parse(ulinkRxBuffer, ulinkRxBufferIndex);
                    ulinkRxBufferIndex = 0;
                }
                else
                {
                    while(serialPort.BytesToRead > 0)
                    {
                        // Each read is capped at BUFFER_SIZE, so a backlog larger than 1024 bytes
                        // is drained over several passes of this loop within one tick.
                        int rlen = serialPort.BytesToRead;
                        if (rlen > BUFFER_SIZE)
                        {
                            rlen = BUFFER_SIZE; 
                        }
                        serialPort.Read(rxBuffer, 0, rlen);
                        // Flushes early when the new chunk would overflow. For example, with 1500
                        // bytes gathered and an 800-byte read, 2300 exceeds 2048. The 1500 bytes
                        // are parsed first, and the 800 start a new accumulation at index 0.
                        if (ulinkRxBufferIndex + rlen > ulinkRxBuffer.Length)
                        {
                            ulink.Parse(ulinkRxBuffer, ulinkRxBufferIndex);
                            ulinkRxBufferIndex = 0;
                        }
                        Buffer.BlockCopy(rxBuffer, 0, ulinkRxBuffer, ulinkRxBufferIndex, rlen);
                        ulinkRxBufferIndex += rlen;
                        // The raw chunk is shown even if the parser later rejects it, so the
                        // receive view mirrors the line exactly.
                        PrintRxText(rxBuffer, rlen);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends an AT command up to three times. It succeeds only when the reply contains
        /// "\r\nOK\r\n".
        /// </summary>
        bool ATCMD_Write(string cmd, int timeout)
        {
            try
            {
                // The command is encoded with the system default code page, while replies are
                // decoded as UTF-8. Both match for the ASCII-only commands used here.
                byte[] tx = Encoding.Default.GetBytes(cmd);
                for (int i = 0; i < 3; i++)
                {
                    // Each attempt runs a full Transfer, discarding old input and waiting timeout
                    // ms. In the worst case the save command therefore blocks the UI for three
                    // delays plus any read timeouts.
                    int length = Transfer(tx, tx.Length, timeout, rxBuffer, 300);
                    if ((length > 0) && Encoding.UTF8.GetString(rxBuffer, 0, length).Contains("\r\nOK\r\n"))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes len 16-bit registers starting at register index addr. The values sent are the
        /// ones already staged in RegistersX.Registers by the caller, so callers must update the
        /// table before calling. Returns true only on a WACK reply within three tries.
        /// </summary>
        bool ULinkRegWrite(ushort addr, ushort len)
        {
            try
            {
                byte[] data = new byte[1000];
                // Copies len*2 bytes for the register range out of the table into the packet
                // payload. For example, the IP handlers pass len 2, which is 4 bytes.
                RegistersX.Registers.BytesRead(data, addr, (ushort)(len * 2));

                // The packet carries a byte offset and byte length: register index addr becomes
                // offset addr*2, and len registers become len*2 bytes.
                int length = ulink.Packet(txBuffer, REG_CMD_WRITE, (ushort)(addr * 2), (ushort)(len * 2), data);
                // The same packet is resent up to three times. Each try waits 100 ms, and a reply
                // that fails to parse or carries another id counts as a failed try.
                for (int i = 0; i < 3; i++)
                {
                    int rlen = Transfer(txBuffer, length, 100, rxBuffer, 300);
                    if ((rlen > 0) && (ulink.Parse(rxBuffer, rlen)))
                    {
                        if (ulink.msg.id == REG_CMD_WACK)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads len registers from register index addr. The reply payload is stored back into the
        /// RegistersX.Registers table, where the caller then reads the values.
        /// </summary>
        bool ULinkRegRead(ushort addr, ushort len)
        {
            try
            {
                int length = ulink.Packet(txBuffer, REG_CMD_READ, (ushort)(addr * 2), (ushort)(len * 2));
                for (int i = 0; i < 3; i++)
                {
                    int rlen = Transfer(txBuffer, length, 100, rxBuffer, 300);
                    if ((rlen > 0) && (ulink.Parse(rxBuffer, rlen)))
                    {
                        if (ulink.msg.id == REG_CMD_RACK)
                        {
                            // The table is updated only on a matching RACK. On failure it keeps
                            // its previous contents and the method returns false.
                            RegistersX.Registers.BytesWrite(ulink.msg.data, addr, len * 2);
                            return true;
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Queries five AT settings one after another, each with a 50 ms wait, and sets the
        /// matching control when the reply has the expected prefix. A reply with another prefix or
        /// no reply leaves that control as it was. An exception stops the remaining queries, since
        /// all five share one try block.
        /// </summary>
        private void CX660X_ParamRead()
        {
            // Without this lock, setting comboBoxDeviceType and comboBoxTelemFreq below would fire
            // their handlers and immediately write the values just read back to the device.
            paramUpdateLocked = true;

            try
            {
                byte[] tx = Encoding.Default.GetBytes("AT^DDTC?\r\n");
                int length = Transfer(tx, tx.Length, 50, rxBuffer, 300);
                if (length > 0)
                {
                    string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                    if (value.StartsWith("\r\n^DDTC: "))
                    {
                        // The prefix "\r\n^DDTC: " is 9 characters, so rxBuffer[9] is the first
                        // character of the value. A digit minus '0' becomes the combo index, for
                        // example '1' gives index 1. This is the same number
                        // comboBoxDeviceType_SelectedIndexChanged sends.
                        comboBoxDeviceType.SelectedIndex = rxBuffer[9] - '0';
                    }
                }

                tx = Encoding.Default.GetBytes("AT^DAOCNDI?\r\n");
                length = Transfer(tx, tx.Length, 50, rxBuffer, 300);
                if (length > 0)
                {
                    string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                    if (value.StartsWith("\r\n^DAOCNDI: "))
                    {
                        // "\r\n^DAOCNDI: " is 12 characters, so the two characters at offset 12
                        // are parsed as one hex byte, for example "08" gives 0x08.
                        byte temp = Convert.ToByte(value.Substring(12, 2), 16);
                        // This is the inverse of the table in
                        // comboBoxTelemFreq_SelectedIndexChanged: 0x01, 0x04 and 0x08 select
                        // indices 0 to 2. Any other code falls through to index 3, not only the
                        // 0x0D that index 3 writes.
                        if (temp == 0x01)
                        {
                            comboBoxTelemFreq.SelectedIndex = 0;
                        }
                        else if (temp == 0x04)
                        {
                            comboBoxTelemFreq.SelectedIndex = 1;
                        }
                        else if (temp == 0x08)
                        {
                            comboBoxTelemFreq.SelectedIndex = 2;
                        }
                        else
                        {
                            comboBoxTelemFreq.SelectedIndex = 3;
                        }
                    }
                }

                tx = Encoding.Default.GetBytes("AT^DAPI?\r\n");
                length = Transfer(tx, tx.Length, 50, rxBuffer, 300);
                if (length > 0)
                {
                    string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                    if (value.StartsWith("\r\n^DAPI: \""))
                    {
                        // 分割字符串，提取中间的部分
                        string[] parts = value.Split('\"');

                        // parts[1] is the text between the first two quote marks, which holds the
                        // password as hex digit pairs.
                        string pswd = parts[1];
                        // Each pair of hex digits becomes one byte, and the bytes are decoded as
                        // UTF-8; for example "616263" gives "abc". An odd trailing digit is
                        // dropped by the integer division. This reverses the encoding in
                        // textBoxTelemPswd_KeyPress.
                        byte[] bytes = Enumerable.Range(0, pswd.Length / 2)
                          .Select(i => Convert.ToByte(pswd.Substring(i * 2, 2), 16))
                          .ToArray();
                        textBoxTelemPswd.Text = Encoding.UTF8.GetString(bytes);
                    }
                }

                tx = Encoding.Default.GetBytes("AT^NETIFCFG?\r\n");
                length = Transfer(tx, tx.Length, 50, rxBuffer, 300);
                if (length > 0)
                {
                    string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                    if (value.StartsWith("\r\n^NETIFCFG: "))
                    {
                        // 分割字符串，提取中间的部分
                        string[] parts = value.Split('\"');

                        // Takes the first quoted field of the reply as the address; any later
                        // fields are ignored.
                        textBoxTelemHostIP.Text = parts[1];
                    }
                }

                tx = Encoding.Default.GetBytes("AT+CFUN?\r\n");
                length = Transfer(tx, tx.Length, 50, rxBuffer, 300);
                if (length > 0)
                {
                    string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                    if (value.StartsWith("\r\n+CFUN: "))
                    {
                        // "\r\n+CFUN: " is 9 characters, so rxBuffer[9] is the state digit. '1' is
                        // shown as on (green), anything else as off. The button colour set here is
                        // the state buttonCFUN_Click later reads.
                        if(rxBuffer[9] == '1')
                        {
                            buttonCFUN.BackColor = Color.Green;
                            buttonCFUN.Text = "功放已开";
                        }
                        else
                        {
                            buttonCFUN.BackColor = Color.DarkRed;
                            buttonCFUN.Text = "功放已关";
                        }
                    }
                }
            }
            catch
            {
            }

            // The lock is cleared even after an exception, because the catch block is empty and
            // execution continues here.
            paramUpdateLocked = false;
        }

        /// <summary>
        /// Reads registers 0 up to NVD_REG_NUMBER in one uLink request and fills the serial-port
        /// group boxes from the refreshed table. If the read fails, no control is touched.
        /// </summary>
        private void ULinkParamRead()
        {
            try
            {
                if (ULinkRegRead(0, RegistersX.Registers.NVD_REG_NUMBER))
                {
                    // The lock is taken only after a successful read, because the control
                    // assignments below would otherwise trigger per-field writes back to the
                    // device.
                    paramUpdateLocked = true;

                    // 配置参数
                    UInt16 temp = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_CFG];
                    checkBoxSBUS1.Checked = (temp & RegistersX.Registers.CFG_SBUS1_ENA) != 0;
                    checkBoxSBUS2.Checked = (temp & RegistersX.Registers.CFG_SBUS2_ENA) != 0;
                    checkBoxSBUS3.Checked = (temp & RegistersX.Registers.CFG_SBUS3_ENA) != 0;
                    checkBoxPNT2.Checked = (temp & RegistersX.Registers.CFG_UART2_PNT) != 0;
                    checkBoxPNT3.Checked = (temp & RegistersX.Registers.CFG_UART3_PNT) != 0;

                    // These enable rules must match those applied in
                    // checkBoxConfig_CheckedChanged: SBUS on greys out that port's baud box, and
                    // PNT on enables that port's remote IP box.
                    comboBoxUart1BPS.Enabled = (checkBoxSBUS1.Checked == false);
                    comboBoxUart2BPS.Enabled = (checkBoxSBUS2.Checked == false);
                    comboBoxUart3BPS.Enabled = (checkBoxSBUS3.Checked == false);

                    textBoxUart2RIP.Enabled = checkBoxPNT2.Checked;
                    textBoxUart3RIP.Enabled = checkBoxPNT3.Checked;

                    // The register stores the combo index, not the baud rate. For example, 4
                    // selects "115200" in the designer list. A value past the end of the list
                    // throws, and the catch then clears the lock.
                    comboBoxUart1BPS.SelectedIndex = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART1_BPS];
                    comboBoxUart2BPS.SelectedIndex = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART2_BPS];
                    comboBoxUart3BPS.SelectedIndex = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART3_BPS];

                    byte[] ipBytes = new byte[4];
                    RegistersX.Registers.BytesRead(ipBytes, RegistersX.Registers.REG_PARAM_UART_LIP, 4);
                    // Two registers hold four address bytes in order, and IPAddress renders them
                    // as dotted quad text b0.b1.b2.b3.
                    IPAddress ip = new IPAddress(ipBytes);
                    textBoxUartHostIP.Text = ip.ToString();

                    RegistersX.Registers.BytesRead(ipBytes, RegistersX.Registers.REG_PARAM_UART2_RIP, 4);
                    ip = new IPAddress(ipBytes);
                    textBoxUart2RIP.Text = ip.ToString();
                    textBoxUart2RPT.Text = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART2_RPT].ToString();
                    textBoxUart2LPT.Text = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART2_LPT].ToString();

                    RegistersX.Registers.BytesRead(ipBytes, RegistersX.Registers.REG_PARAM_UART3_RIP, 4);
                    ip = new IPAddress(ipBytes);
                    textBoxUart3RIP.Text = ip.ToString();
                    textBoxUart3RPT.Text = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART3_RPT].ToString();
                    textBoxUart3LPT.Text = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART3_LPT].ToString();

                    paramUpdateLocked = false;
                }
            }
            catch
            {
                paramUpdateLocked = false;
                return;
            }
        }

        /// <summary>
        /// AT settings are read first and register settings second; each routine manages
        /// paramUpdateLocked on its own.
        /// </summary>
        private void buttonParamRead_Click(object sender, EventArgs e)
        {
            CX660X_ParamRead();
            ULinkParamRead();
        }

        /// <summary>
        /// Sends the selected index as the value. It is skipped while paramUpdateLocked is set, so
        /// only user changes are written.
        /// </summary>
        private void comboBoxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (paramUpdateLocked == true)
            {
                return;
            }

            // SelectedIndex is written as decimal, so index 2 sends the digit 2, which
            // CX660X_ParamRead maps back to index 2.
            string command = "AT^DDTC= " + comboBoxDeviceType.SelectedIndex.ToString() + "\r\n";

            byte[] tx = Encoding.Default.GetBytes(command);
            int length = Transfer(tx, tx.Length, 50, rxBuffer, 300);
            if (length > 0)
            {
                string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                if (value.Contains("\r\nOK\r\n"))
                {
                    MessageBoxShow("写入成功！");
                    return;
                }
            }
            MessageBoxShow("写入失败！");
        }

        /// <summary>
        /// Maps the four list entries to the two-hex-digit codes the read routine decodes, then
        /// sends a single set command with a 50 ms wait.
        /// </summary>
        private void comboBoxTelemFreq_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (paramUpdateLocked == true)
            {
                return;
            }

            string temp = "";
            // With no selection (index -1) none of the branches match and the code is sent empty.
            if (comboBoxTelemFreq.SelectedIndex == 0)
            {
                temp = "01";
            }
            else if (comboBoxTelemFreq.SelectedIndex == 1)
            {
                temp = "04";
            }
            else if (comboBoxTelemFreq.SelectedIndex == 2)
            {
                temp = "08";
            }
            else if (comboBoxTelemFreq.SelectedIndex == 3)
            {
                temp = "0D";
            }

            string command = "AT^DAOCNDI=" + temp + "\r\n";

            byte[] tx = Encoding.Default.GetBytes(command);
            int length = Transfer(tx, tx.Length, 50, rxBuffer, 300);
            if (length > 0)
            {
                string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                if (value.Contains("\r\nOK\r\n"))
                {
                    MessageBoxShow("写入成功！");
                    return;
                }
            }
            MessageBoxShow("写入失败！");
        }

        /// <summary>
        /// Fires on every key; only Enter ('\r') triggers a write. Editing text alone never reaches
        /// the device.
        /// </summary>
        private void textBoxTelemPswd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    // The limit counts characters, not bytes. A 32-character UTF-8 password with
                    // multi-byte characters therefore produces more than 64 hex digits.
                    if (textBoxTelemPswd.Text.Length > 32)
                    {
                        MessageBoxShow("密码过长，最多32个字符！");
                        return;
                    }

                    byte[] utf8 = Encoding.UTF8.GetBytes(textBoxTelemPswd.Text);
                    // BitConverter.ToString gives "61-62-63" for "abc"; removing the dashes yields
                    // "616263", the form the read routine decodes.
                    string hexString = BitConverter.ToString(utf8).Replace("-", "");

                    string command = "AT^DAPI=\"" + hexString + "\"\r\n";

                    byte[] tx = Encoding.Default.GetBytes(command);
                    int length = Transfer(tx, tx.Length, 50, rxBuffer, 300);
                    if (length > 0)
                    {
                        string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                        if (value.Contains("\r\nOK\r\n"))
                        {
                            MessageBoxShow("写入成功！");
                            return;
                        }
                    }
                    MessageBoxShow("写入失败！");
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// The text is validated as an IP address and then sent as a quoted value of a set command.
        /// </summary>
        private void textBoxTelemHostIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    if (IPAddress.TryParse(textBoxTelemHostIP.Text, out IPAddress result) == false)
                    {
                        MessageBoxShow("无效IP地址！");
                        return;
                    }

                    string command = "AT^NETIFCFG=2,\"" + textBoxTelemHostIP.Text + "\"\r\n";

                    byte[] tx = Encoding.Default.GetBytes(command);
                    // This command waits 1500 ms before reading, much longer than the 50 ms used
                    // by the other AT writes, so the UI is blocked for that time.
                    int length = Transfer(tx, tx.Length, 1500, rxBuffer, 300);
                    if (length > 0)
                    {
                        string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                        if (value.Contains("\r\nOK\r\n"))
                        {
                            MessageBoxShow("写入成功！");
                            return;
                        }
                    }
                    MessageBoxShow("写入失败！");
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Unlike the telemetry address, this one is a uLink register value: the address bytes are
        /// staged in the table, then sent as two registers.
        /// </summary>
        private void textBoxUartHostIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    if (IPAddress.TryParse(textBoxUartHostIP.Text, out IPAddress result) == false)
                    {
                        MessageBoxShow("无效IP地址！");
                        return;
                    }

                    // GetAddressBytes gives 4 bytes for an IPv4 address, in network order,
                    // matching the 4 bytes ULinkParamRead turns back into text.
                    byte[] ipBytes = result.GetAddressBytes();
                    RegistersX.Registers.BytesWrite(ipBytes, RegistersX.Registers.REG_PARAM_UART_LIP, 4);
                    // Two 16-bit registers carry the 4 address bytes.
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART_LIP, 2))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Port handlers stage one 16-bit register and write it. An empty, non-numeric or
        /// out-of-range entry (above 65535) makes Convert.ToUInt16 throw, which reports a parameter
        /// error and sends nothing.
        /// </summary>
        private void textBoxUart2LPT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    // Conversion happens before anything is staged, so bad input leaves the
                    // register table unchanged.
                    UInt16 value = Convert.ToUInt16(textBoxUart2LPT.Text);               

                    RegistersX.Registers.Reg16Write(RegistersX.Registers.REG_PARAM_UART2_LPT, value);
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART2_LPT, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Same flow as the local-port handler, for the UART2 remote-port register.
        /// </summary>
        private void textBoxUart2RPT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    UInt16 value = Convert.ToUInt16(textBoxUart2RPT.Text);

                    RegistersX.Registers.Reg16Write(RegistersX.Registers.REG_PARAM_UART2_RPT, value);
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART2_RPT, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Same staging and two-register write as textBoxUartHostIP_KeyPress, for the UART2 remote
        /// address.
        /// </summary>
        private void textBoxUart2RIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    if (IPAddress.TryParse(textBoxUart2RIP.Text, out IPAddress result) == false)
                    {
                        MessageBoxShow("无效IP地址！");
                        return;
                    }

                    byte[] ipBytes = result.GetAddressBytes();
                    RegistersX.Registers.BytesWrite(ipBytes, RegistersX.Registers.REG_PARAM_UART2_RIP, 4);
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART2_RIP, 2))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Same flow as textBoxUart2LPT_KeyPress, for the UART3 local port.
        /// </summary>
        private void textBoxUart3LPT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    UInt16 value = Convert.ToUInt16(textBoxUart3LPT.Text);

                    RegistersX.Registers.Reg16Write(RegistersX.Registers.REG_PARAM_UART3_LPT, value);
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART3_LPT, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Same flow as textBoxUart2RPT_KeyPress, for the UART3 remote port.
        /// </summary>
        private void textBoxUart3RPT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    UInt16 value = Convert.ToUInt16(textBoxUart3RPT.Text);

                    RegistersX.Registers.Reg16Write(RegistersX.Registers.REG_PARAM_UART3_RPT, value);
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART3_RPT, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Same flow as textBoxUart2RIP_KeyPress, for the UART3 remote address.
        /// </summary>
        private void textBoxUart3RIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    if (IPAddress.TryParse(textBoxUart3RIP.Text, out IPAddress result) == false)
                    {
                        MessageBoxShow("无效IP地址！");
                        return;
                    }

                    byte[] ipBytes = result.GetAddressBytes();
                    RegistersX.Registers.BytesWrite(ipBytes, RegistersX.Registers.REG_PARAM_UART3_RIP, 4);
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART3_RIP, 2))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// The three baud handlers store the combo index itself in the register, the same encoding
        /// ULinkParamRead uses to select the entry.
        /// </summary>
        private void comboBoxUart1BPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (paramUpdateLocked == false)
            {
                try
                {
                    // The table is updated before the write and is not rolled back if the write
                    // fails, so the cached value can differ from the device until the next read.
                    RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART1_BPS] = (UInt16)comboBoxUart1BPS.SelectedIndex;
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART1_BPS, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        private void comboBoxUart2BPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (paramUpdateLocked == false)
            {
                try
                {
                    RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART2_BPS] = (UInt16)comboBoxUart2BPS.SelectedIndex;
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART2_BPS, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        private void comboBoxUart3BPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (paramUpdateLocked == false)
            {
                try
                {
                    RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_UART3_BPS] = (UInt16)comboBoxUart3BPS.SelectedIndex;
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_UART3_BPS, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Shared by all five SBUS and PNT check boxes. It rebuilds the whole configuration word
        /// from every box's current state rather than only the one that changed. Bits of the cached
        /// register not tied to these boxes are kept as last read.
        /// </summary>
        private void checkBoxConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (paramUpdateLocked == false)
            {
                try
                {
                    // Starts from the cached table value. Running a read first keeps the untouched
                    // bits in step with the device.
                    UInt16 temp = RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_CFG];
                    if (checkBoxSBUS1.Checked == true)
                    {
                        temp |= RegistersX.Registers.CFG_SBUS1_ENA;
                    }
                    else
                    {
                        temp = (UInt16)(temp & ~RegistersX.Registers.CFG_SBUS1_ENA);
                    }

                    if (checkBoxSBUS2.Checked == true)
                    {
                        temp |= RegistersX.Registers.CFG_SBUS2_ENA;
                    }
                    else
                    {
                        temp = (UInt16)(temp & ~RegistersX.Registers.CFG_SBUS2_ENA);
                    }

                    if (checkBoxSBUS3.Checked == true)
                    {
                        temp |= RegistersX.Registers.CFG_SBUS3_ENA;
                    }
                    else
                    {
                        temp = (UInt16)(temp & ~RegistersX.Registers.CFG_SBUS3_ENA);
                    }

                    if (checkBoxPNT2.Checked == true)
                    {
                        temp |= RegistersX.Registers.CFG_UART2_PNT;
                    }
                    else
                    {
                        temp = (UInt16)(temp & ~RegistersX.Registers.CFG_UART2_PNT);
                    }

                    if (checkBoxPNT3.Checked == true)
                    {
                        temp |= RegistersX.Registers.CFG_UART3_PNT;
                    }
                    else
                    {
                        temp = (UInt16)(temp & ~RegistersX.Registers.CFG_UART3_PNT);
                    }

                    // Staged before sending. If the write fails, the table keeps the new bits
                    // while the dependent controls below are left unchanged.
                    RegistersX.Registers.regTable[RegistersX.Registers.REG_PARAM_CFG] = temp;
                    if (ULinkRegWrite(RegistersX.Registers.REG_PARAM_CFG, 1))
                    {
                        MessageBoxShow("写入成功！");

                        // Enable states follow the check boxes only after the device confirms the
                        // write.
                        comboBoxUart1BPS.Enabled = (checkBoxSBUS1.Checked == false);
                        comboBoxUart2BPS.Enabled = (checkBoxSBUS2.Checked == false);
                        comboBoxUart3BPS.Enabled = (checkBoxSBUS3.Checked == false);

                        textBoxUart2RIP.Enabled = checkBoxPNT2.Checked;
                        textBoxUart3RIP.Enabled = checkBoxPNT3.Checked;
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Sends the save command through ATCMD_Write, which may retry up to three times.
        /// </summary>
        private void buttonParamSave_Click(object sender, EventArgs e)
        {
            if (ATCMD_Write("AT*SAVE\r\n", 50))
            {
                MessageBoxShow("参数保存成功！");
            }
            else
            {
                MessageBoxShow("参数保存失败！");
            }
        }

        /// <summary>
        /// Writes straight to the port instead of using Transfer. Any reply is picked up by
        /// timer1_Tick and shown in the receive view. Conversion or write errors are ignored
        /// silently.
        /// </summary>
        private void richTextBoxTxSend()
        {
            try
            {
                string text = richTextBoxTx1.Text;

                if (text == "")
                {
                    return;
                }

                if (radioButtonTxHEX.Checked)
                {
                    text = text.Replace(" ", "");
                    // Spaces are removed and an odd trailing digit is dropped; for example "01 A"
                    // becomes "01A", and only 0x01 is sent. A non-hex pair makes Convert.ToByte
                    // throw, and nothing is sent.
                    int len = text.Length / 2 * 2;
                    byte[] val = new byte[len / 2];
                    for (int i = 0; i < len; i += 2)
                    {
                        val[i / 2] = Convert.ToByte(text.Substring(i, 2), 16);
                    }
                    serialPort.Write(val, 0, val.Length);
                }
                else
                {
                    // RichTextBox line breaks are "\n", so each is widened to "\r\n" before
                    // sending. Encoding.ASCII turns characters outside ASCII into '?'.
                    text = text.Replace("\n", "\r\n");
                    byte[] val = Encoding.ASCII.GetBytes(text);
                    serialPort.Write(val, 0, val.Length);
                }
            }
            catch
            {
            }
        }

        private void button0Send_Click(object sender, EventArgs e)
        {
            richTextBoxTxSend();
        }

        /// <summary>
        /// Clears the receive view only after an OK/Cancel confirmation. This box uses a different
        /// caption, so the auto-close timer does not close it.
        /// </summary>
        private void richTextBoxRx1_DoubleClick(object sender, EventArgs e)
        {
            MessageBoxButtons btns = MessageBoxButtons.OKCancel;

            DialogResult result = MessageBox.Show("是否清除显示", "确认信息", btns);

            if (result == DialogResult.OK)
            {
                richTextBoxRx1.Clear();
            }
        }

        /// <summary>
        /// Toggles the state shown on the button. The current state is taken from the button
        /// colour, which CX660X_ParamRead and this handler keep in step with the device.
        /// </summary>
        private void buttonCFUN_Click(object sender, EventArgs e)
        {
            string command;
            // Green means the last known state is on, so the command turns it off; any other
            // colour sends the command to turn it on.
            if (buttonCFUN.BackColor == Color.Green)
            {
                command = "AT+CFUN=0\r\n";
            }
            else
            {
                command = "AT+CFUN=1\r\n";
            }

            byte[] tx = Encoding.Default.GetBytes(command);
            // Waits 500 ms before reading the reply, longer than the other AT setters.
            int length = Transfer(tx, tx.Length, 500, rxBuffer, 300);
            if (length > 0)
            {
                string value = Encoding.UTF8.GetString(rxBuffer, 0, length);
                if (value.Contains("\r\nOK\r\n"))
                {
                    // The colour is checked again, unchanged since the command was chosen, so the
                    // display flips to the opposite state only after an OK. On failure the button
                    // keeps its old state.
                    if (buttonCFUN.BackColor == Color.Green)
                    {
                        buttonCFUN.BackColor = Color.DarkRed;
                        buttonCFUN.Text = "功放已关";
                    }
                    else
                    {
                        buttonCFUN.BackColor = Color.Green;
                        buttonCFUN.Text = "功放已开";
                    }
                    return;
                }
            }
            MessageBoxShow("操作失败！");
        }
    }
}
