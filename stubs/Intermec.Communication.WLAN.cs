// Stand-in for the Intermec WLAN API (Intermec.Communication.WLAN) of the Intermec handheld's radio. No
// radio here: it reports the association and signal strength held in Associated and RSSI, which a try
// may change; each call returns 0 (no error).
namespace Intermec.Communication.WLAN
{
    public static class WLAN80211API_v3
    {
        public static bool Associated = true;
        public static int RSSI = -50;

        /// <summary>isAssociated is 1 when the radio is associated with an access point, else 0.</summary>
        public static uint GetAssociationStatus(out int isAssociated)
        {
            isAssociated = Associated ? 1 : 0;
            return 0;
        }

        /// <summary>Signal strength in dBm, between -90 and -1.</summary>
        public static uint GetRSSI(out int rssi)
        {
            rssi = RSSI;
            return 0;
        }
    }
}
