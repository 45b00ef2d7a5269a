using System.Drawing;
using System.Windows.Forms;

namespace IAPTool
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            richTextBoxRx1 = new RichTextBox();
            serialPort = new System.IO.Ports.SerialPort(components);
            groupBox2 = new GroupBox();
            buttonCFUN = new Button();
            comboBoxTelemFreq = new ComboBox();
            label9 = new Label();
            comboBoxDeviceType = new ComboBox();
            label6 = new Label();
            textBoxTelemPswd = new TextBox();
            label3 = new Label();
            textBoxUartHostIP = new TextBox();
            label1 = new Label();
            textBoxTelemHostIP = new TextBox();
            label4 = new Label();
            tabControl1 = new TabControl();
            tabPageDebug = new TabPage();
            button0Send = new Button();
            richTextBoxTx1 = new RichTextBox();
            tabPageCFG = new TabPage();
            groupBox5 = new GroupBox();
            textBoxUart3RPT = new TextBox();
            label13 = new Label();
            checkBoxPNT3 = new CheckBox();
            textBoxUart3LPT = new TextBox();
            label14 = new Label();
            checkBoxSBUS3 = new CheckBox();
            textBoxUart3RIP = new TextBox();
            label15 = new Label();
            comboBoxUart3BPS = new ComboBox();
            label16 = new Label();
            groupBox4 = new GroupBox();
            textBoxUart2RPT = new TextBox();
            label12 = new Label();
            checkBoxPNT2 = new CheckBox();
            textBoxUart2LPT = new TextBox();
            label11 = new Label();
            checkBoxSBUS2 = new CheckBox();
            textBoxUart2RIP = new TextBox();
            label2 = new Label();
            comboBoxUart2BPS = new ComboBox();
            label8 = new Label();
            groupBox1 = new GroupBox();
            comboBoxUart1BPS = new ComboBox();
            checkBoxSBUS1 = new CheckBox();
            label5 = new Label();
            buttonParamSave = new Button();
            buttonParamRead = new Button();
            groupBox6 = new GroupBox();
            cbxSerialPort = new ComboBox();
            buttonSerialControl = new Button();
            groupBox7 = new GroupBox();
            checkBoxNewLine = new CheckBox();
            radioButtonRxHEX = new RadioButton();
            radioButtonRxASCII = new RadioButton();
            groupBox8 = new GroupBox();
            radioButtonTxHEX = new RadioButton();
            radioButtonTxASCII = new RadioButton();
            timer1 = new System.Windows.Forms.Timer(components);
            groupBox2.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPageDebug.SuspendLayout();
            tabPageCFG.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox8.SuspendLayout();
            SuspendLayout();
            // 
            // richTextBoxRx1
            // 
            richTextBoxRx1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            richTextBoxRx1.Font = new Font("Consolas", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            richTextBoxRx1.Location = new Point(7, 7);
            richTextBoxRx1.Margin = new Padding(4);
            richTextBoxRx1.Name = "richTextBoxRx1";
            richTextBoxRx1.Size = new Size(611, 496);
            richTextBoxRx1.TabIndex = 1;
            richTextBoxRx1.Text = "";
            richTextBoxRx1.DoubleClick += richTextBoxRx1_DoubleClick;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(buttonCFUN);
            groupBox2.Controls.Add(comboBoxTelemFreq);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(comboBoxDeviceType);
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(textBoxTelemPswd);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(textBoxUartHostIP);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(textBoxTelemHostIP);
            groupBox2.Controls.Add(label4);
            groupBox2.Font = new Font("微软雅黑", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupBox2.Location = new Point(21, 22);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(281, 308);
            groupBox2.TabIndex = 13;
            groupBox2.TabStop = false;
            groupBox2.Text = "基础配置";
            // 
            // buttonCFUN
            // 
            buttonCFUN.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCFUN.BackColor = Color.DarkRed;
            buttonCFUN.Font = new Font("微软雅黑", 10.8F, FontStyle.Bold, GraphicsUnit.Point, 134);
            buttonCFUN.ForeColor = Color.White;
            buttonCFUN.Location = new Point(164, 243);
            buttonCFUN.Name = "buttonCFUN";
            buttonCFUN.Size = new Size(108, 42);
            buttonCFUN.TabIndex = 34;
            buttonCFUN.Text = "功放已关";
            buttonCFUN.UseVisualStyleBackColor = false;
            buttonCFUN.Click += buttonCFUN_Click;
            // 
            // comboBoxTelemFreq
            // 
            comboBoxTelemFreq.FormattingEnabled = true;
            comboBoxTelemFreq.Items.AddRange(new object[] { "800M", "1.4G", "2.4G", "多频" });
            comboBoxTelemFreq.Location = new Point(111, 79);
            comboBoxTelemFreq.Name = "comboBoxTelemFreq";
            comboBoxTelemFreq.Size = new Size(102, 32);
            comboBoxTelemFreq.TabIndex = 33;
            comboBoxTelemFreq.SelectedIndexChanged += comboBoxTelemFreq_SelectedIndexChanged;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(19, 83);
            label9.Name = "label9";
            label9.Size = new Size(86, 24);
            label9.TabIndex = 32;
            label9.Text = "通信频段:";
            // 
            // comboBoxDeviceType
            // 
            comboBoxDeviceType.FormattingEnabled = true;
            comboBoxDeviceType.Items.AddRange(new object[] { "自动节点", "中心节点", "接入节点" });
            comboBoxDeviceType.Location = new Point(111, 40);
            comboBoxDeviceType.Name = "comboBoxDeviceType";
            comboBoxDeviceType.Size = new Size(102, 32);
            comboBoxDeviceType.TabIndex = 31;
            comboBoxDeviceType.SelectedIndexChanged += comboBoxDeviceType_SelectedIndexChanged;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(19, 44);
            label6.Name = "label6";
            label6.Size = new Size(86, 24);
            label6.TabIndex = 30;
            label6.Text = "设备类型:";
            // 
            // textBoxTelemPswd
            // 
            textBoxTelemPswd.Location = new Point(111, 119);
            textBoxTelemPswd.Name = "textBoxTelemPswd";
            textBoxTelemPswd.Size = new Size(161, 31);
            textBoxTelemPswd.TabIndex = 29;
            textBoxTelemPswd.TextAlign = HorizontalAlignment.Center;
            textBoxTelemPswd.KeyPress += textBoxTelemPswd_KeyPress;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(19, 122);
            label3.Name = "label3";
            label3.Size = new Size(86, 24);
            label3.TabIndex = 28;
            label3.Text = "通信密码:";
            // 
            // textBoxUartHostIP
            // 
            textBoxUartHostIP.Location = new Point(111, 197);
            textBoxUartHostIP.Name = "textBoxUartHostIP";
            textBoxUartHostIP.Size = new Size(161, 31);
            textBoxUartHostIP.TabIndex = 27;
            textBoxUartHostIP.TextAlign = HorizontalAlignment.Center;
            textBoxUartHostIP.KeyPress += textBoxUartHostIP_KeyPress;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(3, 200);
            label1.Name = "label1";
            label1.Size = new Size(102, 24);
            label1.TabIndex = 26;
            label1.Text = "本机串口IP:";
            // 
            // textBoxTelemHostIP
            // 
            textBoxTelemHostIP.Location = new Point(111, 158);
            textBoxTelemHostIP.Name = "textBoxTelemHostIP";
            textBoxTelemHostIP.Size = new Size(161, 31);
            textBoxTelemHostIP.TabIndex = 25;
            textBoxTelemHostIP.TextAlign = HorizontalAlignment.Center;
            textBoxTelemHostIP.KeyPress += textBoxTelemHostIP_KeyPress;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(3, 161);
            label4.Name = "label4";
            label4.Size = new Size(102, 24);
            label4.TabIndex = 24;
            label4.Text = "本机通信IP:";
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(tabPageDebug);
            tabControl1.Controls.Add(tabPageCFG);
            tabControl1.Font = new Font("微软雅黑", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tabControl1.Location = new Point(233, 4);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(633, 649);
            tabControl1.TabIndex = 13;
            // 
            // tabPageDebug
            // 
            tabPageDebug.Controls.Add(button0Send);
            tabPageDebug.Controls.Add(richTextBoxTx1);
            tabPageDebug.Controls.Add(richTextBoxRx1);
            tabPageDebug.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tabPageDebug.Location = new Point(4, 33);
            tabPageDebug.Name = "tabPageDebug";
            tabPageDebug.Padding = new Padding(3);
            tabPageDebug.Size = new Size(625, 612);
            tabPageDebug.TabIndex = 0;
            tabPageDebug.Text = "调试";
            tabPageDebug.UseVisualStyleBackColor = true;
            // 
            // button0Send
            // 
            button0Send.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button0Send.Location = new Point(529, 534);
            button0Send.Name = "button0Send";
            button0Send.Size = new Size(75, 40);
            button0Send.TabIndex = 5;
            button0Send.Text = "发送";
            button0Send.UseVisualStyleBackColor = true;
            button0Send.Click += button0Send_Click;
            // 
            // richTextBoxTx1
            // 
            richTextBoxTx1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            richTextBoxTx1.Font = new Font("Consolas", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            richTextBoxTx1.Location = new Point(7, 511);
            richTextBoxTx1.Margin = new Padding(4);
            richTextBoxTx1.Name = "richTextBoxTx1";
            richTextBoxTx1.Size = new Size(515, 92);
            richTextBoxTx1.TabIndex = 4;
            richTextBoxTx1.Text = "";
            // 
            // tabPageCFG
            // 
            tabPageCFG.Controls.Add(groupBox5);
            tabPageCFG.Controls.Add(groupBox4);
            tabPageCFG.Controls.Add(groupBox1);
            tabPageCFG.Controls.Add(buttonParamSave);
            tabPageCFG.Controls.Add(buttonParamRead);
            tabPageCFG.Controls.Add(groupBox2);
            tabPageCFG.Location = new Point(4, 33);
            tabPageCFG.Name = "tabPageCFG";
            tabPageCFG.Size = new Size(625, 612);
            tabPageCFG.TabIndex = 5;
            tabPageCFG.Text = "配置";
            tabPageCFG.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(textBoxUart3RPT);
            groupBox5.Controls.Add(label13);
            groupBox5.Controls.Add(checkBoxPNT3);
            groupBox5.Controls.Add(textBoxUart3LPT);
            groupBox5.Controls.Add(label14);
            groupBox5.Controls.Add(checkBoxSBUS3);
            groupBox5.Controls.Add(textBoxUart3RIP);
            groupBox5.Controls.Add(label15);
            groupBox5.Controls.Add(comboBoxUart3BPS);
            groupBox5.Controls.Add(label16);
            groupBox5.Font = new Font("微软雅黑", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupBox5.Location = new Point(311, 313);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(299, 196);
            groupBox5.TabIndex = 27;
            groupBox5.TabStop = false;
            groupBox5.Text = "串口3";
            // 
            // textBoxUart3RPT
            // 
            textBoxUart3RPT.Location = new Point(108, 114);
            textBoxUart3RPT.Name = "textBoxUart3RPT";
            textBoxUart3RPT.Size = new Size(103, 31);
            textBoxUart3RPT.TabIndex = 37;
            textBoxUart3RPT.TextAlign = HorizontalAlignment.Center;
            textBoxUart3RPT.KeyPress += textBoxUart3RPT_KeyPress;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(16, 117);
            label13.Name = "label13";
            label13.Size = new Size(86, 24);
            label13.TabIndex = 36;
            label13.Text = "远程端口:";
            // 
            // checkBoxPNT3
            // 
            checkBoxPNT3.AutoSize = true;
            checkBoxPNT3.Location = new Point(220, 115);
            checkBoxPNT3.Name = "checkBoxPNT3";
            checkBoxPNT3.Size = new Size(68, 28);
            checkBoxPNT3.TabIndex = 35;
            checkBoxPNT3.Text = "PNT";
            checkBoxPNT3.UseVisualStyleBackColor = true;
            checkBoxPNT3.CheckedChanged += checkBoxConfig_CheckedChanged;
            // 
            // textBoxUart3LPT
            // 
            textBoxUart3LPT.Location = new Point(108, 77);
            textBoxUart3LPT.Name = "textBoxUart3LPT";
            textBoxUart3LPT.Size = new Size(103, 31);
            textBoxUart3LPT.TabIndex = 34;
            textBoxUart3LPT.TextAlign = HorizontalAlignment.Center;
            textBoxUart3LPT.KeyPress += textBoxUart3LPT_KeyPress;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(16, 80);
            label14.Name = "label14";
            label14.Size = new Size(86, 24);
            label14.TabIndex = 33;
            label14.Text = "本地端口:";
            // 
            // checkBoxSBUS3
            // 
            checkBoxSBUS3.AutoSize = true;
            checkBoxSBUS3.Location = new Point(220, 44);
            checkBoxSBUS3.Name = "checkBoxSBUS3";
            checkBoxSBUS3.Size = new Size(76, 28);
            checkBoxSBUS3.TabIndex = 32;
            checkBoxSBUS3.Text = "SBUS";
            checkBoxSBUS3.UseVisualStyleBackColor = true;
            checkBoxSBUS3.CheckedChanged += checkBoxConfig_CheckedChanged;
            // 
            // textBoxUart3RIP
            // 
            textBoxUart3RIP.Location = new Point(108, 151);
            textBoxUart3RIP.Name = "textBoxUart3RIP";
            textBoxUart3RIP.Size = new Size(161, 31);
            textBoxUart3RIP.TabIndex = 30;
            textBoxUart3RIP.Text = "255.255.255.255";
            textBoxUart3RIP.TextAlign = HorizontalAlignment.Center;
            textBoxUart3RIP.KeyPress += textBoxUart3RIP_KeyPress;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(16, 154);
            label15.Name = "label15";
            label15.Size = new Size(86, 24);
            label15.TabIndex = 29;
            label15.Text = "远程地址:";
            // 
            // comboBoxUart3BPS
            // 
            comboBoxUart3BPS.FormattingEnabled = true;
            comboBoxUart3BPS.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200", "230400", "460800", "921600" });
            comboBoxUart3BPS.Location = new Point(108, 40);
            comboBoxUart3BPS.Name = "comboBoxUart3BPS";
            comboBoxUart3BPS.Size = new Size(102, 32);
            comboBoxUart3BPS.TabIndex = 28;
            comboBoxUart3BPS.SelectedIndexChanged += comboBoxUart3BPS_SelectedIndexChanged;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(34, 43);
            label16.Name = "label16";
            label16.Size = new Size(68, 24);
            label16.TabIndex = 16;
            label16.Text = "波特率:";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(textBoxUart2RPT);
            groupBox4.Controls.Add(label12);
            groupBox4.Controls.Add(checkBoxPNT2);
            groupBox4.Controls.Add(textBoxUart2LPT);
            groupBox4.Controls.Add(label11);
            groupBox4.Controls.Add(checkBoxSBUS2);
            groupBox4.Controls.Add(textBoxUart2RIP);
            groupBox4.Controls.Add(label2);
            groupBox4.Controls.Add(comboBoxUart2BPS);
            groupBox4.Controls.Add(label8);
            groupBox4.Font = new Font("微软雅黑", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupBox4.Location = new Point(311, 111);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(299, 196);
            groupBox4.TabIndex = 25;
            groupBox4.TabStop = false;
            groupBox4.Text = "串口2";
            // 
            // textBoxUart2RPT
            // 
            textBoxUart2RPT.Location = new Point(108, 114);
            textBoxUart2RPT.Name = "textBoxUart2RPT";
            textBoxUart2RPT.Size = new Size(103, 31);
            textBoxUart2RPT.TabIndex = 37;
            textBoxUart2RPT.TextAlign = HorizontalAlignment.Center;
            textBoxUart2RPT.KeyPress += textBoxUart2RPT_KeyPress;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(16, 117);
            label12.Name = "label12";
            label12.Size = new Size(86, 24);
            label12.TabIndex = 36;
            label12.Text = "远程端口:";
            // 
            // checkBoxPNT2
            // 
            checkBoxPNT2.AutoSize = true;
            checkBoxPNT2.Location = new Point(220, 115);
            checkBoxPNT2.Name = "checkBoxPNT2";
            checkBoxPNT2.Size = new Size(68, 28);
            checkBoxPNT2.TabIndex = 35;
            checkBoxPNT2.Text = "PNT";
            checkBoxPNT2.UseVisualStyleBackColor = true;
            checkBoxPNT2.CheckedChanged += checkBoxConfig_CheckedChanged;
            // 
            // textBoxUart2LPT
            // 
            textBoxUart2LPT.Location = new Point(108, 77);
            textBoxUart2LPT.Name = "textBoxUart2LPT";
            textBoxUart2LPT.Size = new Size(103, 31);
            textBoxUart2LPT.TabIndex = 34;
            textBoxUart2LPT.TextAlign = HorizontalAlignment.Center;
            textBoxUart2LPT.KeyPress += textBoxUart2LPT_KeyPress;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(16, 80);
            label11.Name = "label11";
            label11.Size = new Size(86, 24);
            label11.TabIndex = 33;
            label11.Text = "本地端口:";
            // 
            // checkBoxSBUS2
            // 
            checkBoxSBUS2.AutoSize = true;
            checkBoxSBUS2.Location = new Point(220, 44);
            checkBoxSBUS2.Name = "checkBoxSBUS2";
            checkBoxSBUS2.Size = new Size(76, 28);
            checkBoxSBUS2.TabIndex = 32;
            checkBoxSBUS2.Text = "SBUS";
            checkBoxSBUS2.UseVisualStyleBackColor = true;
            checkBoxSBUS2.CheckedChanged += checkBoxConfig_CheckedChanged;
            // 
            // textBoxUart2RIP
            // 
            textBoxUart2RIP.Location = new Point(108, 151);
            textBoxUart2RIP.Name = "textBoxUart2RIP";
            textBoxUart2RIP.Size = new Size(161, 31);
            textBoxUart2RIP.TabIndex = 30;
            textBoxUart2RIP.Text = "255.255.255.255";
            textBoxUart2RIP.TextAlign = HorizontalAlignment.Center;
            textBoxUart2RIP.KeyPress += textBoxUart2RIP_KeyPress;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(16, 154);
            label2.Name = "label2";
            label2.Size = new Size(86, 24);
            label2.TabIndex = 29;
            label2.Text = "远程地址:";
            // 
            // comboBoxUart2BPS
            // 
            comboBoxUart2BPS.FormattingEnabled = true;
            comboBoxUart2BPS.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200", "230400", "460800", "921600" });
            comboBoxUart2BPS.Location = new Point(108, 40);
            comboBoxUart2BPS.Name = "comboBoxUart2BPS";
            comboBoxUart2BPS.Size = new Size(102, 32);
            comboBoxUart2BPS.TabIndex = 28;
            comboBoxUart2BPS.SelectedIndexChanged += comboBoxUart2BPS_SelectedIndexChanged;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(34, 43);
            label8.Name = "label8";
            label8.Size = new Size(68, 24);
            label8.TabIndex = 16;
            label8.Text = "波特率:";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(comboBoxUart1BPS);
            groupBox1.Controls.Add(checkBoxSBUS1);
            groupBox1.Controls.Add(label5);
            groupBox1.Font = new Font("微软雅黑", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupBox1.Location = new Point(311, 22);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(299, 83);
            groupBox1.TabIndex = 24;
            groupBox1.TabStop = false;
            groupBox1.Text = "串口1";
            // 
            // comboBoxUart1BPS
            // 
            comboBoxUart1BPS.FormattingEnabled = true;
            comboBoxUart1BPS.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200", "230400", "460800", "921600" });
            comboBoxUart1BPS.Location = new Point(108, 31);
            comboBoxUart1BPS.Name = "comboBoxUart1BPS";
            comboBoxUart1BPS.Size = new Size(102, 32);
            comboBoxUart1BPS.TabIndex = 28;
            comboBoxUart1BPS.SelectedIndexChanged += comboBoxUart1BPS_SelectedIndexChanged;
            // 
            // checkBoxSBUS1
            // 
            checkBoxSBUS1.AutoSize = true;
            checkBoxSBUS1.Location = new Point(220, 33);
            checkBoxSBUS1.Name = "checkBoxSBUS1";
            checkBoxSBUS1.Size = new Size(76, 28);
            checkBoxSBUS1.TabIndex = 14;
            checkBoxSBUS1.Text = "SBUS";
            checkBoxSBUS1.UseVisualStyleBackColor = true;
            checkBoxSBUS1.CheckedChanged += checkBoxConfig_CheckedChanged;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(34, 34);
            label5.Name = "label5";
            label5.Size = new Size(68, 24);
            label5.TabIndex = 16;
            label5.Text = "波特率:";
            // 
            // buttonParamSave
            // 
            buttonParamSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonParamSave.Location = new Point(472, 536);
            buttonParamSave.Name = "buttonParamSave";
            buttonParamSave.Size = new Size(108, 48);
            buttonParamSave.TabIndex = 21;
            buttonParamSave.Text = "参数保存";
            buttonParamSave.UseVisualStyleBackColor = true;
            buttonParamSave.Click += buttonParamSave_Click;
            // 
            // buttonParamRead
            // 
            buttonParamRead.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonParamRead.Location = new Point(349, 536);
            buttonParamRead.Name = "buttonParamRead";
            buttonParamRead.Size = new Size(108, 48);
            buttonParamRead.TabIndex = 20;
            buttonParamRead.Text = "参数读取";
            buttonParamRead.UseVisualStyleBackColor = true;
            buttonParamRead.Click += buttonParamRead_Click;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(cbxSerialPort);
            groupBox6.Controls.Add(buttonSerialControl);
            groupBox6.Font = new Font("微软雅黑", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupBox6.Location = new Point(12, 5);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(215, 151);
            groupBox6.TabIndex = 17;
            groupBox6.TabStop = false;
            groupBox6.Text = "端口";
            // 
            // cbxSerialPort
            // 
            cbxSerialPort.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            cbxSerialPort.FormattingEnabled = true;
            cbxSerialPort.Location = new Point(8, 35);
            cbxSerialPort.Margin = new Padding(4);
            cbxSerialPort.Name = "cbxSerialPort";
            cbxSerialPort.Size = new Size(200, 31);
            cbxSerialPort.TabIndex = 6;
            // 
            // buttonSerialControl
            // 
            buttonSerialControl.BackColor = Color.DarkRed;
            buttonSerialControl.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 134);
            buttonSerialControl.ForeColor = Color.Transparent;
            buttonSerialControl.Location = new Point(127, 90);
            buttonSerialControl.Margin = new Padding(4);
            buttonSerialControl.Name = "buttonSerialControl";
            buttonSerialControl.Size = new Size(80, 40);
            buttonSerialControl.TabIndex = 4;
            buttonSerialControl.Text = "打开";
            buttonSerialControl.UseVisualStyleBackColor = false;
            buttonSerialControl.Click += buttonSerialControl_Click;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(checkBoxNewLine);
            groupBox7.Controls.Add(radioButtonRxHEX);
            groupBox7.Controls.Add(radioButtonRxASCII);
            groupBox7.Font = new Font("微软雅黑", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupBox7.Location = new Point(12, 169);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(215, 139);
            groupBox7.TabIndex = 15;
            groupBox7.TabStop = false;
            groupBox7.Text = "接收";
            // 
            // checkBoxNewLine
            // 
            checkBoxNewLine.AutoSize = true;
            checkBoxNewLine.Location = new Point(19, 88);
            checkBoxNewLine.Name = "checkBoxNewLine";
            checkBoxNewLine.Size = new Size(104, 28);
            checkBoxNewLine.TabIndex = 16;
            checkBoxNewLine.Text = "自动换行";
            checkBoxNewLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonRxHEX
            // 
            radioButtonRxHEX.AutoSize = true;
            radioButtonRxHEX.Location = new Point(127, 36);
            radioButtonRxHEX.Name = "radioButtonRxHEX";
            radioButtonRxHEX.Size = new Size(64, 28);
            radioButtonRxHEX.TabIndex = 1;
            radioButtonRxHEX.Text = "Hex";
            radioButtonRxHEX.UseVisualStyleBackColor = true;
            // 
            // radioButtonRxASCII
            // 
            radioButtonRxASCII.AutoSize = true;
            radioButtonRxASCII.Checked = true;
            radioButtonRxASCII.Location = new Point(19, 36);
            radioButtonRxASCII.Name = "radioButtonRxASCII";
            radioButtonRxASCII.Size = new Size(76, 28);
            radioButtonRxASCII.TabIndex = 0;
            radioButtonRxASCII.TabStop = true;
            radioButtonRxASCII.Text = "ASCII";
            radioButtonRxASCII.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(radioButtonTxHEX);
            groupBox8.Controls.Add(radioButtonTxASCII);
            groupBox8.Font = new Font("微软雅黑", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupBox8.Location = new Point(12, 320);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new Size(215, 88);
            groupBox8.TabIndex = 16;
            groupBox8.TabStop = false;
            groupBox8.Text = "发送";
            // 
            // radioButtonTxHEX
            // 
            radioButtonTxHEX.AutoSize = true;
            radioButtonTxHEX.Location = new Point(127, 36);
            radioButtonTxHEX.Name = "radioButtonTxHEX";
            radioButtonTxHEX.Size = new Size(64, 28);
            radioButtonTxHEX.TabIndex = 1;
            radioButtonTxHEX.TabStop = true;
            radioButtonTxHEX.Text = "Hex";
            radioButtonTxHEX.UseVisualStyleBackColor = true;
            // 
            // radioButtonTxASCII
            // 
            radioButtonTxASCII.AutoSize = true;
            radioButtonTxASCII.Checked = true;
            radioButtonTxASCII.Location = new Point(19, 36);
            radioButtonTxASCII.Name = "radioButtonTxASCII";
            radioButtonTxASCII.Size = new Size(76, 28);
            radioButtonTxASCII.TabIndex = 0;
            radioButtonTxASCII.TabStop = true;
            radioButtonTxASCII.Text = "ASCII";
            radioButtonTxASCII.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(869, 665);
            Controls.Add(groupBox7);
            Controls.Add(groupBox8);
            Controls.Add(groupBox6);
            Controls.Add(tabControl1);
            Margin = new Padding(4);
            Name = "Form1";
            Text = "WLS-Manager-V1.2";
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPageDebug.ResumeLayout(false);
            tabPageCFG.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            ResumeLayout(false);
        }



        #endregion

        private System.Windows.Forms.RichTextBox richTextBoxRx1;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageDebug;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button buttonSerialControl;
        private System.Windows.Forms.ComboBox cbxSerialPort;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton radioButtonTxHEX;
        private System.Windows.Forms.RadioButton radioButtonTxASCII;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton radioButtonRxHEX;
        private System.Windows.Forms.RadioButton radioButtonRxASCII;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tabPageCFG;
        private System.Windows.Forms.TextBox textBoxTelemHostIP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxNewLine;
        private System.Windows.Forms.RichTextBox richTextBoxTx1;
        private System.Windows.Forms.Button button0Send;
        private System.Windows.Forms.Button buttonParamSave;
        private System.Windows.Forms.Button buttonParamRead;
        private System.Windows.Forms.TextBox textBoxUartHostIP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxSBUS1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox comboBoxUart2BPS;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxUart1BPS;
        private System.Windows.Forms.TextBox textBoxUart2RIP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxTelemPswd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxTelemFreq;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxDeviceType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonCFUN;
        private System.Windows.Forms.TextBox textBoxUart2LPT;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox checkBoxSBUS2;
        private System.Windows.Forms.TextBox textBoxUart2RPT;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox checkBoxPNT2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBoxUart3RPT;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox checkBoxPNT3;
        private System.Windows.Forms.TextBox textBoxUart3LPT;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox checkBoxSBUS3;
        private System.Windows.Forms.TextBox textBoxUart3RIP;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboBoxUart3BPS;
        private System.Windows.Forms.Label label16;
    }
}
