/*
 * Checks helper libraries the handheld screens rely on: YsButton's focus colours, ysString's
 * padded indexer, the windows-1251 byte helpers and NetworkTools' switches. NetworkTools keeps its
 * state between calls, so each of its assertions depends on the calls made before it.
 */
using System.Drawing;
using System.Windows.Forms;
using Intermec.Communication.LAN;
using Xunit;

namespace tests
{
    public class LibraryTests
    {
        [Fact]
        public void YsButtonTakesItsPairOfColoursWhenFocusMoves()
        {
            using (var form = new Form())
            {
                var first = new Button.YsButton();
                var second = new Button.YsButton { Top = 40 };
                form.Controls.Add(first);
                form.Controls.Add(second);
                form.Show();
                first.Focus();
                // DoEvents lets the queued focus messages run before the colours are read.
                Application.DoEvents();
                Assert.Equal(Color.Black, first.BackColor);
                Assert.Equal(Color.White, first.ForeColor);
                second.Focus();
                Application.DoEvents();
                // Once focus leaves, the first button goes back to a white background with black
                // text.
                Assert.Equal(Color.White, first.BackColor);
                Assert.Equal(Color.Black, first.ForeColor);
                Assert.Equal(Color.Black, second.BackColor);
            }
        }
    
        [Fact]
        public void YsStringPadsWithSpacesAndReplacesOneCharacter()
        {
            var s = new encodewin1251.ysString("abc");
            // Writing index 5 of a three-character string pads indexes 3 and 4 with spaces, giving
            // "abc  x".
            s[5] = "x";
            Assert.Equal(" ", s[3]);
            Assert.Equal("x", s[5]);
            // A two-character value replaces the single character at index 0, so "abc  x" becomes
            // "zzbc  x" and "x" moves to index 6.
            s[0] = "zz";
            Assert.Equal("zzbc  x", s[0] + s[1] + s[2] + s[3] + s[4] + s[5] + s[6]);
        }

        [Fact]
        public void Win1251BytesAndThePrintersShiftedCodePage()
        {
            Assert.Equal(223, encodewin1251.encode_win1251.GetByte_one("Я"));
            Assert.Equal("Я", encodewin1251.encode_win1251.GetString_one(223));
            // StrMinus keeps "A" at 65 but moves "Я" from 223 down by 64 to 159.
            Assert.Equal(new byte[] { 65, 159 }, encodewin1251.encode_win1251.StrMinus("AЯ"));
        }

        [Fact]
        public void NetworkToolsSwitchesAutoFtpAndTheAdapters()
        {
            NetworkTools.DisableAutoFTP();
            Assert.Equal(0, NetworkTools.GetAutoFtpBootState());
            NetworkTools.EnableAutoFTP();
            Assert.Equal(1, NetworkTools.GetAutoFtpBootState());
            // Unloading the current adapter leaves no device current; loading built-in Ethernet
            // makes it current again.
            Assert.Equal(NetworkTools.ITC_NETWORK_TOOLS_SUCCESS, NetworkTools.UnloadNetworkDevice(NetworkTools.GetCurrentNetworkDevice(), true));
            Assert.Equal(NetworkTools.ITC_NETWORK_TOOLS_NO_DEVICE, NetworkTools.GetCurrentNetworkDevice());
            Assert.Equal(NetworkTools.ITC_NETWORK_TOOLS_SUCCESS, NetworkTools.LoadNetworkDevice(NetworkTools.ITC_NETWORK_TOOLS_BUILT_IN_ETHERNET));
            Assert.Equal(NetworkTools.ITC_NETWORK_TOOLS_BUILT_IN_ETHERNET, NetworkTools.GetCurrentNetworkDevice());
        }
    }
}
