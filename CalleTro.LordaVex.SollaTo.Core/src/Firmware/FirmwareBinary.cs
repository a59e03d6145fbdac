namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// Internal firmware of the controller, written page by page in the bootloader.
    /// </summary>
    public class FirmwareBinary : IBinary
    {
        public FirmwareBinary(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }

        public int Length
        {
            get { return Data.Length; }
        }
    }
}
