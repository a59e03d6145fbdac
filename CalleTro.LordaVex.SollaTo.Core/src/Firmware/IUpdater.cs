namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// Receives upload progress as a percentage value.
    /// </summary>
    public delegate void UpdateProgressCallback(double percentage);

    /// <summary>
    /// Generic interface for updaters
    /// </summary>
    public interface IUpdater<T> where T : IBinary
    {
        /// <summary>
        /// Uploads the given binary
        /// </summary>
        /// <param name="binary">Binary to upload</param>
        void Upload(T binary);

        /// <summary>
        /// Gets called every time a progress update is made
        /// </summary>
        event UpdateProgressCallback UpdateProgress;
    }
}
