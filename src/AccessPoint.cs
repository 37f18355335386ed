/*
 * Holds one network parsed from a module scan reply; SettingsForm.FillTable sets all five
 * properties.
 */
namespace RN171
{
    public class AccessPoint
    {
        public string SSID { get; set; }
        public int Channel { get; set; }
        public int RSSI { get; set; }
        public string Security { get; set; }
        public string MACAddress { get; set; }

        public AccessPoint()
        {
            
        }
    }
}
