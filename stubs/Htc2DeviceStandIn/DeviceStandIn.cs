// Stand-in for the HTC 2 controller: opens a pseudo-terminal and serves the controller's serial
// protocol (see the README) on its master side, on a memory kept while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Htc2DeviceStandIn
{
    public class DeviceStandIn : IDisposable
    {
        const byte ACK = 0x06;
        const byte NAK = 0x15;
        const int BLOCK_SIZE = 0x3E8;
        const int MEMORY_SIZE = 0x100000;
        const int SETTINGS_ADDRESS = 0x2000;
        /// <summary>
        /// Time the "program" button takes to be pressed, and the time after which the controller
        /// gives up waiting for it.
        /// </summary>
        const int BUTTON_PRESS_MS = 300;
        const int BUTTON_WAIT_MS = 1000;

        readonly int master;
        readonly int slave;
        readonly byte[] version;
        readonly bool buttonPressed;
        readonly byte[] memory = Enumerable.Repeat<byte>(0xFF, MEMORY_SIZE).ToArray();
        readonly List<byte> firmware = new List<byte>();
        readonly Thread worker;
        volatile bool disposed;
        bool inBootloader;

        public DeviceStandIn(string version, bool inBootloader = false, bool buttonPressed = true)
        {
            this.version = version.Split('.').Select(byte.Parse).ToArray();
            this.inBootloader = inBootloader;
            this.buttonPressed = buttonPressed;
            // The settings block reads as a valid configuration while it holds zeros.
            Array.Clear(memory, SETTINGS_ADDRESS, BLOCK_SIZE);

            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                throw new IOException("Cannot open a pseudo-terminal");
            }
            var name = new byte[128];
            ptsname_r(master, name, (IntPtr)name.Length);
            PortName = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            // Holding the slave side open keeps the master readable between the driver's
            // connections; raw mode keeps the line discipline from changing any byte.
            slave = open(PortName, O_RDWR | O_NOCTTY);
            var termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);

            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        /// <summary>
        /// Path of the pseudo-terminal's slave side, the port the driver opens.
        /// </summary>
        public string PortName { get; private set; }

        /// <summary>
        /// The clock as the driver last set it, null before that.
        /// </summary>
        public DateTime? Clock { get; private set; }

        public bool InBootloader
        {
            get { return inBootloader; }
        }

        /// <summary>
        /// The internal firmware as written page by page in the bootloader.
        /// </summary>
        public byte[] Firmware
        {
            get { lock (firmware) return firmware.ToArray(); }
        }

        public byte[] ReadMemory(int address, int length)
        {
            lock (memory) return memory.Skip(address).Take(length).ToArray();
        }

        public void Dispose()
        {
            disposed = true;
            worker.Join();
            close(slave);
            close(master);
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    Answer(ReadExact(1)[0]);
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Answer(byte command)
        {
            switch ((char)command)
            {
                case 'P':
                    Reply(!inBootloader, Encoding.ASCII.GetBytes("HTC2"));
                    break;
                case 'V':
                    Reply(!inBootloader, version);
                    break;
                case 'R':
                    int readAddress = ReadAddress();
                    Reply(!inBootloader && readAddress >= 0 && readAddress + BLOCK_SIZE <= MEMORY_SIZE, ReadMemory(readAddress, BLOCK_SIZE));
                    break;
                case 'E':
                    int eraseAddress = ReadAddress();
                    Reply(!inBootloader && Store(eraseAddress, Enumerable.Repeat<byte>(0xFF, BLOCK_SIZE).ToArray()));
                    break;
                case 'W':
                    int writeAddress = ReadAddress();
                    byte[] data = ReadExact(BitConverter.ToUInt16(ReadExact(2), 0));
                    Reply(!inBootloader && Store(writeAddress, data));
                    break;
                case 'X':
                    Reply(!inBootloader && Store(0, Enumerable.Repeat<byte>(0xFF, MEMORY_SIZE).ToArray()));
                    break;
                case 'T':
                    byte[] t = ReadExact(7);
                    if (!inBootloader)
                    {
                        Clock = new DateTime(BitConverter.ToUInt16(t, 0), t[2], t[3], t[4], t[5], t[6]);
                    }
                    Reply(!inBootloader);
                    break;
                case 'S':
                case 'Z':
                    Reply(!inBootloader);
                    break;
                case 'B':
                    if (!inBootloader)
                    {
                        Thread.Sleep(buttonPressed ? BUTTON_PRESS_MS : BUTTON_WAIT_MS);
                        inBootloader = buttonPressed;
                    }
                    Reply(inBootloader);
                    break;
                case 'F':
                    int offset = ReadAddress();
                    byte[] page = ReadExact(BitConverter.ToUInt16(ReadExact(2), 0));
                    if (inBootloader)
                    {
                        lock (firmware)
                        {
                            while (firmware.Count < offset + page.Length)
                            {
                                firmware.Add(0xFF);
                            }
                            for (int i = 0; i < page.Length; i++)
                            {
                                firmware[offset + i] = page[i];
                            }
                        }
                    }
                    Reply(inBootloader);
                    break;
                case 'A':
                    Reply(inBootloader);
                    inBootloader = false;
                    break;
                default:
                    Reply(false);
                    break;
            }
        }

        private bool Store(int address, byte[] data)
        {
            if (address < 0 || address + data.Length > MEMORY_SIZE)
            {
                return false;
            }
            lock (memory) data.CopyTo(memory, address);
            return true;
        }

        private int ReadAddress()
        {
            return BitConverter.ToInt32(ReadExact(4), 0);
        }

        private void Reply(bool accepted, byte[] answer = null)
        {
            var reply = new List<byte> { accepted ? ACK : NAK };
            if (accepted && answer != null)
            {
                reply.AddRange(answer);
            }
            byte[] bytes = reply.ToArray();
            write(master, bytes, (IntPtr)bytes.Length);
        }

        /// <summary>
        /// Waits for the given number of bytes from the driver, looking every 100 ms whether the
        /// stand-in was disposed.
        /// </summary>
        private byte[] ReadExact(int count)
        {
            var buffer = new byte[count];
            var chunk = new byte[count];
            var fds = new[] { new PollFd { fd = master, events = POLLIN } };
            for (int done = 0; done < count; )
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                if (poll(fds, (UIntPtr)1, 100) <= 0)
                {
                    continue;
                }
                int n = (int)read(master, chunk, (IntPtr)(count - done));
                if (n > 0)
                {
                    Array.Copy(chunk, 0, buffer, done, n);
                    done += n;
                }
            }
            return buffer;
        }

        const int O_RDWR = 2;
        const int O_NOCTTY = 0x100;
        const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int ptsname_r(int fd, byte[] buf, IntPtr buflen);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, UIntPtr nfds, int timeout);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int optionalActions, byte[] termios);
    }
}
