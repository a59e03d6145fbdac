using System;

namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// No HTC 2 device answered on any serial port.
    /// </summary>
    public class DeviceNotFoundException : Exception
    {
        public DeviceNotFoundException(string message)
            : base(message)
        {
        }
    }
}
