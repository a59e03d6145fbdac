using System.Linq;

namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// Writes the external flash content through the device's memory commands, block by block
    /// from the binary's api start address.
    /// </summary>
    public class FlashUpdaterImpl : IUpdater<FlashBinary>
    {
        private readonly IDevice device;

        public FlashUpdaterImpl(IDevice device)
        {
            this.device = device;
        }

        public event UpdateProgressCallback UpdateProgress;

        public void Upload(FlashBinary binary)
        {
            device.Open();
            try
            {
                for (int offset = 0; offset < binary.Length; offset += DeviceImpl.MEMORY_BLOCK_SIZE)
                {
                    byte[] block = binary.Data.Skip(offset).Take(DeviceImpl.MEMORY_BLOCK_SIZE).ToArray();
                    device.EraseMemoryBlock(binary.ApiStartAddress + offset);
                    device.WriteMemoryBlock(binary.ApiStartAddress + offset, block);
                    UpdateProgress?.Invoke(100.0 * (offset + block.Length) / binary.Length);
                }
            }
            finally
            {
                device.Close();
            }
        }
    }
}
