/*
 * Checks that UpdateBundle reads version, description, both binaries and start address from a
 * TestPackage zip, and throws when info.xml is absent.
 */
using System;
using System.Linq;
using Xunit;

namespace CalleTro.LordaVex.SollaTo.Core.Tests
{
    public class UpdateBundleTests
    {
        [Fact]
        public void ReadsVersionDescriptionBinariesAndStartAddress()
        {
            // The byte casts wrap past 255, and the two arrays differ in length and pattern, so a
            // swapped binary fails.
            byte[] firmware = Enumerable.Range(0, 700).Select(i => (byte)i).ToArray();
            byte[] flash = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();

            var bundle = new UpdateBundle(TestPackage.Create(firmware, flash, "0x10000"));

            Assert.Equal("1.2.3.2.4", bundle.Version.ToString());
            Assert.Equal("Test package", bundle.Description);
            Assert.Equal(firmware, bundle.FirmwareBinary.Data);
            Assert.Equal(flash, bundle.FlashBinary.Data);
            // The hex text "0x10000" written into info.xml must come back as 65536.
            Assert.Equal(0x10000, bundle.FlashBinary.ApiStartAddress);
        }

        [Fact]
        public void PackageWithoutInfoThrows()
        {
            string path = TestPackage.Create(new byte[1], new byte[1], "0x10000", withInfo: false);

            Assert.ThrowsAny<Exception>(() => new UpdateBundle(path));
        }
    }
}
