using System.IO.Ports;

namespace LanlaTra
{
    /// <summary>
    /// Alignment of the printed line; the value is the n byte of ESC a n.
    /// </summary>
    public enum TextPosition
    {
        tpLeft = 0,
        tpCenter = 1,
        tpRight = 2
    }

    /// <summary>
    /// A print mode switched on or off; the value is the n byte of its ESC command.
    /// </summary>
    public enum OptionStatus
    {
        Deactivate = 0,
        Activate = 1
    }

    /// <summary>
    /// Barcode system; the value is the m byte of GS k m.
    /// </summary>
    public enum BarcodeType
    {
        CODE128 = 73
    }

    /// <summary>
    /// A printer model that checks the printer's status itself once the port is open and the
    /// printer initialised.
    /// </summary>
    interface IPOS_Status
    {
        void CheckPrinterStatus(SerialPort port);
    }
}
