namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// External flash memory content, written block by block from the api start address.
    /// </summary>
    public class FlashBinary : IBinary
    {
        public FlashBinary(byte[] data, int apiStartAddress)
        {
            Data = data;
            ApiStartAddress = apiStartAddress;
        }

        public byte[] Data { get; private set; }

        public int Length
        {
            get { return Data.Length; }
        }

        public int ApiStartAddress { get; private set; }
    }
}
