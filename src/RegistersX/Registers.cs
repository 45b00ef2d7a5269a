using System;

namespace IAPTool.RegistersX
{
    /// <summary>
    /// The board's parameter registers, 16 bits each. Registers are addressed by number; their
    /// bytes travel little-endian, low byte first. An IPv4 address takes two registers and keeps
    /// its bytes in network order, so BytesWrite of 192.168.1.10 reads back as 192.168.1.10.
    /// </summary>
    public static class Registers
    {
        public const ushort REG_PARAM_CFG = 0;          // 配置字, CFG_* 位
        public const ushort REG_PARAM_UART1_BPS = 1;    // 波特率: 下拉框序号, 0 = 9600 ... 7 = 921600
        public const ushort REG_PARAM_UART2_BPS = 2;
        public const ushort REG_PARAM_UART3_BPS = 3;
        public const ushort REG_PARAM_UART_LIP = 4;     // 本机串口IP, 2 个寄存器
        public const ushort REG_PARAM_UART2_RIP = 6;    // 串口2远程地址, 2 个寄存器
        public const ushort REG_PARAM_UART2_LPT = 8;    // 串口2本地端口
        public const ushort REG_PARAM_UART2_RPT = 9;    // 串口2远程端口
        public const ushort REG_PARAM_UART3_RIP = 10;   // 串口3远程地址, 2 个寄存器
        public const ushort REG_PARAM_UART3_LPT = 12;   // 串口3本地端口
        public const ushort REG_PARAM_UART3_RPT = 13;   // 串口3远程端口

        public const ushort NVD_REG_NUMBER = 14;        // 参数寄存器个数

        public const ushort CFG_SBUS1_ENA = 0x0001;
        public const ushort CFG_SBUS2_ENA = 0x0002;
        public const ushort CFG_SBUS3_ENA = 0x0004;
        public const ushort CFG_UART2_PNT = 0x0008;
        public const ushort CFG_UART3_PNT = 0x0010;

        public static UInt16[] regTable = new UInt16[NVD_REG_NUMBER];

        /// <summary>
        /// Copies len bytes of the table, starting at register addr, into data.
        /// </summary>
        public static void BytesRead(byte[] data, ushort addr, ushort len)
        {
            for (int i = 0; i < len; i++)
            {
                data[i] = (byte)(regTable[addr + i / 2] >> (8 * (i % 2)));
            }
        }

        /// <summary>
        /// Copies len bytes of data into the table, starting at register addr.
        /// </summary>
        public static void BytesWrite(byte[] data, ushort addr, int len)
        {
            for (int i = 0; i < len; i++)
            {
                int shift = 8 * (i % 2);
                UInt16 kept = (UInt16)(regTable[addr + i / 2] & ~(0xFF << shift));
                regTable[addr + i / 2] = (UInt16)(kept | (data[i] << shift));
            }
        }

        public static void Reg16Write(ushort addr, UInt16 value)
        {
            regTable[addr] = value;
        }
    }
}
