/*
 * Builds a 110-byte status packet by hand, in the layout Board.SendStatusPacket writes, and checks
 * that UDPPacket decodes the AP MAC, channel, RSSI, TCP port and a device id cut at its NUL.
 */
using System.Text;
using Xunit;

namespace RN171.Tests
{
    public class UDPPacketTests
    {
        [Fact]
        public void ReadsTheStatusPacketFieldsAndTheNameUpToItsNul()
        {
            byte[] data = new byte[110];
            // 0x07, 0xd0 at bytes 8-9 is 2000 big-endian.
            new byte[] { 0xaa, 0xbb, 0xcc, 0xdd, 0xee, 0xff, 6, 45, 0x07, 0xd0 }.CopyTo(data, 0);
            Encoding.ASCII.GetBytes("kitchen\0tail").CopyTo(data, 60);

            UDPPacket packet = new UDPPacket(data);

            Assert.Equal("aa:bb:cc:dd:ee:ff", packet.ApMACaddress);
            Assert.Equal(6, packet.Channel);
            Assert.Equal(45, packet.RSSI);
            Assert.Equal(2000, packet.LocalTCPport);
            Assert.Equal("kitchen", packet.DeviceID);

            // a name field with no NUL leaves DeviceID null, and LANModeForm ignores the packet
            Encoding.ASCII.GetBytes(new string('x', 32)).CopyTo(data, 60);
            Assert.Null(new UDPPacket(data).DeviceID);
        }
    }
}
