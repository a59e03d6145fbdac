namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// Generic interface for device binaries
    /// </summary>
    public interface IBinary
    {
        /// <summary>
        /// Gets the binary data 
        /// </summary>
        byte[] Data { get; }

        /// <summary>
        /// Gets the length of the binary data in bytes
        /// </summary>
        int Length { get; }
    }
}
