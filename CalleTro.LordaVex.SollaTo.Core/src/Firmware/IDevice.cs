using System.IO.Ports;

namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// Generic HTC 2 device interface
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// Open connection to the device
        /// </summary>
        void Open();

        /// <summary>
        /// Close connection to the device
        /// </summary>
        void Close();

        /// <summary>
        /// Probes the device
        /// </summary>
        /// <returns>True if device was found at the port</returns>
        bool Probe();

        /// <summary>
        /// Resets the device
        /// </summary>
        void Reset();

        /// <summary>
        /// Read block of memory from device
        /// </summary>
        /// <param name="blockAddress">Starting block address</param>
        byte[] ReadMemoryBlock(int blockAddress);

        /// <summary>
        /// Erase given memory block
        /// </summary>
        /// <param name="blockAddress">Target block address</param>
        void EraseMemoryBlock(int blockAddress);

        /// <summary>
        /// Write block of memory
        /// </summary>
        /// <param name="blockAddress">Starting block address</param>
        /// <param name="data">Data to be written</param>
        void WriteMemoryBlock(int blockAddress, byte[] data);

        /// <summary>
        /// Wipe out all the flash memory
        /// </summary>
        void WipeAllFlashMemory();

        /// <summary>
        /// Sets the device clock to the given time.
        /// </summary>
        void SetDateTime(System.DateTime dateTime);

        void Schedule();

        /// <summary>
        /// Reads the software version reported by the connected device.
        /// </summary>
        SoftVersion GetVersion();

        /// <summary>
        /// Port name to which the device is connected
        /// </summary>
        string PortName { get; }

        /// <summary>
        /// Underlying serial port used for the connection.
        /// </summary>
        SerialPort PortHandler { get; }
    }
}
