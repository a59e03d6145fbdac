using System;

namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// The device could not be switched between bootloader and application mode.
    /// </summary>
    public class UpdaterException : Exception
    {
        public UpdaterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
