/*
 * Creates the settings converter used for a connected device.
 */
namespace CalleTro.LordaVex.SollaTo.Core.SettingsConverter
{
    using CalleTro.LordaVex.SollaTo.Core.Firmware;

    public class SettingsConverterFactory
    {
        public static SettingsConverter Create(IDevice dev, SoftVersion version)
        {
            // Each call builds a fresh SettingsConverterVer1 bound to the given device.
            return new SettingsConverterVer1(dev);
        }
    }
}
