/*
 * Moves an HTC2Configuration to and from a device under a numbered Version.
 */
namespace CalleTro.LordaVex.SollaTo.Core.SettingsConverter
{
    public interface SettingsConverter
    {
        void SaveToDevice(Settings.HTC2Configuration settings);
        Settings.HTC2Configuration LoadFromDevice();
        int Version { get; }
    }
}
