/*
 * Stand-in for the wireless data-link board, run on a pseudo-terminal by socat with its
 * stdin/stdout as the serial line (see stubs/run.sh). Its controller answers uLink register frames
 * from its own register table and AT*SAVE, and it plays the radio module for the other AT
 * commands. AT*SAVE writes the registers and radio settings to the file named by the first
 * argument, which the next start reads back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using IAPTool.Protocol;
using IAPTool.RegistersX;

namespace Board
{
    class Program
    {
        const byte REG_CMD_READ = 0x10;
        const byte REG_CMD_RACK = 0x11;
        const byte REG_CMD_WRITE = 0x20;
        const byte REG_CMD_WACK = 0x21;

        static string statePath;
        static Stream output;
        static uLink ulink = new uLink();

        // 射频模块参数
        static int deviceType = 0;
        static byte band = 0x04;
        static string password = "3132333435363738";
        static string netIP = "192.168.1.10";
        static int cfun = 1;

        static void Main(string[] args)
        {
            statePath = (args.Length > 0) ? args[0] : "board.sav";
            LoadDefaults();
            if (File.Exists(statePath))
            {
                Load();
            }

            Stream input = Console.OpenStandardInput();
            output = Console.OpenStandardOutput();

            // A reader thread hands each chunk on, so that a quiet gap can be noticed.
            BlockingCollection<byte[]> chunks = new BlockingCollection<byte[]>();
            Thread reader = new Thread(() =>
            {
                byte[] buffer = new byte[4096];
                int n;
                while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    chunks.Add(buffer.Take(n).ToArray());
                }
                chunks.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            Console.Error.WriteLine("board ready");

            List<byte> pending = new List<byte>();
            while (chunks.IsCompleted == false)
            {
                if (chunks.TryTake(out byte[] chunk, 200))
                {
                    pending.AddRange(chunk);
                    Handle(pending);
                }
                else
                {
                    // 200 ms without a byte ends whatever is not a whole request.
                    pending.Clear();
                }
            }
        }

        static void LoadDefaults()
        {
            Registers.regTable[Registers.REG_PARAM_CFG] = 0;
            Registers.regTable[Registers.REG_PARAM_UART1_BPS] = 4;
            Registers.regTable[Registers.REG_PARAM_UART2_BPS] = 4;
            Registers.regTable[Registers.REG_PARAM_UART3_BPS] = 4;
            Registers.BytesWrite(new byte[] { 192, 168, 1, 100 }, Registers.REG_PARAM_UART_LIP, 4);
            Registers.BytesWrite(new byte[] { 192, 168, 1, 200 }, Registers.REG_PARAM_UART2_RIP, 4);
            Registers.BytesWrite(new byte[] { 192, 168, 1, 201 }, Registers.REG_PARAM_UART3_RIP, 4);
            Registers.Reg16Write(Registers.REG_PARAM_UART2_LPT, 5000);
            Registers.Reg16Write(Registers.REG_PARAM_UART2_RPT, 5001);
            Registers.Reg16Write(Registers.REG_PARAM_UART3_LPT, 6000);
            Registers.Reg16Write(Registers.REG_PARAM_UART3_RPT, 6001);
        }

        static void Load()
        {
            Dictionary<string, string> values = File.ReadAllLines(statePath)
                .Select(line => line.Split(new[] { '=' }, 2))
                .Where(parts => parts.Length == 2)
                .ToDictionary(parts => parts[0], parts => parts[1]);

            byte[] regs = FromHex(values["regs"]);
            Registers.BytesWrite(regs, 0, regs.Length);
            deviceType = int.Parse(values["ddtc"]);
            band = byte.Parse(values["band"], NumberStyles.HexNumber);
            password = values["pswd"];
            netIP = values["ip"];
            cfun = int.Parse(values["cfun"]);
        }

        static void Save()
        {
            byte[] regs = new byte[Registers.NVD_REG_NUMBER * 2];
            Registers.BytesRead(regs, 0, (ushort)regs.Length);
            File.WriteAllLines(statePath, new[]
            {
                "regs=" + BitConverter.ToString(regs).Replace("-", ""),
                "ddtc=" + deviceType,
                "band=" + band.ToString("X2"),
                "pswd=" + password,
                "ip=" + netIP,
                "cfun=" + cfun,
            });
        }

        static byte[] FromHex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2)
                .Select(i => byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber))
                .ToArray();
        }

        /// <summary>
        /// Answers every whole request at the front of pending and leaves the rest for more bytes:
        /// a frame once it parses, text once its line ends.
        /// </summary>
        static void Handle(List<byte> pending)
        {
            while (pending.Count > 0)
            {
                if (pending[0] == uLink.SOF)
                {
                    byte[] buffer = pending.ToArray();
                    if (ulink.Parse(buffer, buffer.Length) == false)
                    {
                        return;
                    }
                    pending.Clear();
                    AnswerFrame(ulink.msg);
                    return;
                }

                // As on a modem, a command line ends with CR; the LF after it is passed over.
                if (pending[0] == '\n')
                {
                    pending.RemoveAt(0);
                    continue;
                }
                int end = pending.IndexOf((byte)'\r');
                if (end < 0)
                {
                    return;
                }
                string line = Encoding.UTF8.GetString(pending.GetRange(0, end).ToArray());
                pending.RemoveRange(0, end + 1);
                if (line != "")
                {
                    Reply(Encoding.UTF8.GetBytes(AnswerLine(line)));
                }
            }
        }

        static void AnswerFrame(uLink.Message msg)
        {
            byte[] tx = new byte[2048];
            if (msg.addr % 2 != 0 || msg.addr + msg.len > Registers.NVD_REG_NUMBER * 2)
            {
                return;
            }

            ushort reg = (ushort)(msg.addr / 2);
            if (msg.id == REG_CMD_READ)
            {
                byte[] data = new byte[msg.len];
                Registers.BytesRead(data, reg, msg.len);
                Reply(tx.Take(ulink.Packet(tx, REG_CMD_RACK, msg.addr, msg.len, data)).ToArray());
            }
            else if (msg.id == REG_CMD_WRITE)
            {
                Registers.BytesWrite(msg.data, reg, msg.len);
                Reply(tx.Take(ulink.Packet(tx, REG_CMD_WACK, msg.addr, msg.len)).ToArray());
            }
        }

        static string Value(string answer)
        {
            return "\r\n" + answer + "\r\n\r\nOK\r\n";
        }

        static string AnswerLine(string line)
        {
            const string OK = "\r\nOK\r\n";
            const string ERROR = "\r\nERROR\r\n";
            string[] set = line.Split(new[] { '=' }, 2);
            string arg = (set.Length == 2) ? set[1].Trim() : null;

            switch (line)
            {
                case "AT*SAVE":
                    Save();
                    return OK;
                case "AT^DDTC?":
                    return Value("^DDTC: " + deviceType);
                case "AT^DAOCNDI?":
                    return Value("^DAOCNDI: " + band.ToString("X2"));
                case "AT^DAPI?":
                    return Value("^DAPI: \"" + password + "\"");
                case "AT^NETIFCFG?":
                    return Value("^NETIFCFG: 2,\"" + netIP + "\"");
                case "AT+CFUN?":
                    return Value("+CFUN: " + cfun);
            }

            if (arg == null)
            {
                return ERROR;
            }
            switch (set[0])
            {
                case "AT^DDTC":
                    if ((arg.Length == 1) && (arg[0] >= '0') && (arg[0] <= '2'))
                    {
                        deviceType = arg[0] - '0';
                        return OK;
                    }
                    break;
                case "AT^DAOCNDI":
                    if ((arg.Length == 2) && byte.TryParse(arg, NumberStyles.HexNumber, null, out byte code))
                    {
                        band = code;
                        return OK;
                    }
                    break;
                case "AT^DAPI":
                    string hex = arg.Trim('"');
                    if ((arg.Length == hex.Length + 2) && (hex.Length % 2 == 0) && hex.All(Uri.IsHexDigit))
                    {
                        password = hex.ToUpperInvariant();
                        return OK;
                    }
                    break;
                case "AT^NETIFCFG":
                    string[] parts = arg.Split(new[] { ',' }, 2);
                    if ((parts.Length == 2) && (parts[0] == "2") && IPAddress.TryParse(parts[1].Trim('"'), out IPAddress ip))
                    {
                        netIP = ip.ToString();
                        return OK;
                    }
                    break;
                case "AT+CFUN":
                    if ((arg == "0") || (arg == "1"))
                    {
                        cfun = arg[0] - '0';
                        return OK;
                    }
                    break;
            }
            return ERROR;
        }

        static void Reply(byte[] data)
        {
            output.Write(data, 0, data.Length);
            output.Flush();
        }
    }
}
