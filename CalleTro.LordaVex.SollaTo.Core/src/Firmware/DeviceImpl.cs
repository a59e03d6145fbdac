using System;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// HTC 2 device on a serial port. A request is one command byte and its little-endian fields;
    /// the device answers ACK and the answer's fields, or NAK.
    /// </summary>
    public class DeviceImpl : IDevice
    {
        internal const byte ACK = 0x06;
        internal const byte NAK = 0x15;
        const int BAUD_RATE = 57600;
        const int PORT_TIMEOUT = 1000;
        internal const int MEMORY_BLOCK_SIZE = 0x3E8;
        const string PROBE_ANSWER = "HTC2";

        public DeviceImpl(string portName)
        {
            PortHandler = new SerialPort(portName, BAUD_RATE, Parity.None, 8, StopBits.One)
            {
                ReadTimeout = PORT_TIMEOUT,
                WriteTimeout = PORT_TIMEOUT
            };
        }

        public string PortName
        {
            get { return PortHandler.PortName; }
        }

        public SerialPort PortHandler { get; private set; }

        public void Open()
        {
            PortHandler.Open();
        }

        public void Close()
        {
            PortHandler.Close();
        }

        /// <summary>
        /// Any failure, including a port that cannot be opened, counts as no device. The port is
        /// left closed.
        /// </summary>
        public bool Probe()
        {
            try
            {
                Open();
                return Encoding.ASCII.GetString(Request(PortHandler, (byte)'P', new byte[0], PROBE_ANSWER.Length)) == PROBE_ANSWER;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                Close();
            }
        }

        public void Reset()
        {
            Request(PortHandler, (byte)'Z', new byte[0], 0);
        }

        public byte[] ReadMemoryBlock(int blockAddress)
        {
            return Request(PortHandler, (byte)'R', BitConverter.GetBytes(blockAddress), MEMORY_BLOCK_SIZE);
        }

        public void EraseMemoryBlock(int blockAddress)
        {
            Request(PortHandler, (byte)'E', BitConverter.GetBytes(blockAddress), 0);
        }

        public void WriteMemoryBlock(int blockAddress, byte[] data)
        {
            Request(PortHandler, (byte)'W', Fields(blockAddress, data), 0);
        }

        public void WipeAllFlashMemory()
        {
            Request(PortHandler, (byte)'X', new byte[0], 0);
        }

        public void SetDateTime(DateTime dateTime)
        {
            var fields = new byte[7];
            BitConverter.GetBytes((ushort)dateTime.Year).CopyTo(fields, 0);
            fields[2] = (byte)dateTime.Month;
            fields[3] = (byte)dateTime.Day;
            fields[4] = (byte)dateTime.Hour;
            fields[5] = (byte)dateTime.Minute;
            fields[6] = (byte)dateTime.Second;
            Request(PortHandler, (byte)'T', fields, 0);
        }

        public void Schedule()
        {
            Request(PortHandler, (byte)'S', new byte[0], 0);
        }

        public SoftVersion GetVersion()
        {
            byte[] v = Request(PortHandler, (byte)'V', new byte[0], 5);
            return new SoftVersion(v[0], v[1], v[2], v[3], v[4]);
        }

        /// <summary>
        /// An address u32, a length u16 and the data, as the write commands take them.
        /// </summary>
        internal static byte[] Fields(int address, byte[] data)
        {
            var fields = new byte[6 + data.Length];
            BitConverter.GetBytes(address).CopyTo(fields, 0);
            BitConverter.GetBytes((ushort)data.Length).CopyTo(fields, 4);
            data.CopyTo(fields, 6);
            return fields;
        }

        /// <summary>
        /// Sends one command and returns the answer's fields. NAK or any other reply throws
        /// IOException; silence for longer than the port's read timeout throws TimeoutException.
        /// </summary>
        internal static byte[] Request(SerialPort port, byte command, byte[] fields, int answerLength)
        {
            port.DiscardInBuffer();
            var request = new byte[1 + fields.Length];
            request[0] = command;
            fields.CopyTo(request, 1);
            port.Write(request, 0, request.Length);

            int reply = port.ReadByte();
            if (reply != ACK)
            {
                throw new IOException(string.Format("Command '{0}' refused by the device ({1:X2})", (char)command, reply));
            }

            var answer = new byte[answerLength];
            for (int read = 0; read < answerLength; )
            {
                read += port.Read(answer, read, answerLength - read);
            }
            return answer;
        }
    }
}
