using System.Linq;

namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// Software version of a device or an update package: the major number, then the api and
    /// release numbers of the internal firmware, then those of the flash content.
    /// </summary>
    public class SoftVersion
    {
        private readonly int[] numbers;

        public SoftVersion(int major, int firmwareApi, int firmwareRelease, int flashApi, int flashRelease)
        {
            numbers = new[] { major, firmwareApi, firmwareRelease, flashApi, flashRelease };
        }

        /// <summary>
        /// Reads back the text that ToString gives, e.g. "1.2.3.2.4".
        /// </summary>
        public SoftVersion(string version)
        {
            numbers = version.Split('.').Select(int.Parse).ToArray();
        }

        public override string ToString()
        {
            return string.Join(".", numbers);
        }
    }
}
