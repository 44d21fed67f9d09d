// Stands in for Microsoft.WindowsCE.Forms (.NET Compact Framework): InputPanel is the handheld's on-screen
// keyboard (SIP). This machine has none, so Enabled only keeps the state the program sets.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
