using System.IO.Ports;
using System.Linq;

namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    public class DeviceManagerImpl : IDeviceManager
    {
        /// <summary>
        /// Probes every serial port of the machine and returns the first HTC 2 device that answers.
        /// </summary>
        public IDevice GetHTC2Device()
        {
            IDevice device = GetPortNames().Select(GetHTC2Device).FirstOrDefault(d => d.Probe());
            if (device == null)
            {
                throw new DeviceNotFoundException("No HTC 2 device on the serial ports");
            }
            return device;
        }

        /// <summary>
        /// Returns the device on the given port without probing, so a device that does not answer
        /// as an application (e.g. one left in the bootloader) can still be used.
        /// </summary>
        public IDevice GetHTC2Device(string portName)
        {
            return new DeviceImpl(portName);
        }

        public string[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }
    }
}
