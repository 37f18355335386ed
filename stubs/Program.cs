// Stand-in for the sensor board: starts one board from the command line and runs until it is
// stopped. It is not the board's firmware.
using System;
using System.Threading;

namespace BoardStub
{
    static class Program
    {
        /// <summary>
        /// Options: --ip (own address, default 127.0.0.1), --target (where the UDP status packets
        /// go, default 127.0.0.1), --id, --temp, --hum, --light and --net "SSID,channel,RSSI,
        /// security,MAC" once for each network its scan reports.
        /// </summary>
        static void Main(string[] args)
        {
            new Board(args).Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
