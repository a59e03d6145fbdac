/*
 * Finds HTC 2 devices, optionally on a named port, and lists ports.
 */
namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    public interface IDeviceManager
    {
        IDevice GetHTC2Device();
        IDevice GetHTC2Device(string portName);
        string[] GetPortNames();
    }
}
