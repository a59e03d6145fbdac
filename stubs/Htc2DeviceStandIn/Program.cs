// Stand-in for the HTC 2 controller, as a console program: prints the port path to hand to
// DeviceManagerImpl.GetHTC2Device(portName) and serves the device until standard input ends.
using System;
using System.Linq;

namespace Htc2DeviceStandIn
{
    public static class Program
    {
        /// <summary>
        /// Arguments: the version (five numbers, e.g. 1.2.3.2.4), then optionally --bootloader
        /// (a unit damaged by a failed update) and --button-never-pressed.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Htc2DeviceStandIn VERSION [--bootloader] [--button-never-pressed]");
                return 2;
            }
            using (var device = new DeviceStandIn(args[0], args.Contains("--bootloader"), !args.Contains("--button-never-pressed")))
            {
                Console.WriteLine(device.PortName);
                while (Console.ReadLine() != null)
                {
                }
            }
            return 0;
        }
    }
}
