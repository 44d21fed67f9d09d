namespace LanlaTra
{
    /// <summary>
    /// A screen that shows what the WLAN Monitor reports: the signal strength (dBm) and whether the
    /// connection is lost.
    /// </summary>
    public interface IMessageCapture
    {
        void ReportSignalStrength(int strength);
        void ConnectionStatus(bool connectionLost);
    }

    /// <summary>
    /// Window messages the screens send to their own controls.
    /// </summary>
    public enum Msg
    {
        WM_CHAR = 0x0102
    }
}
