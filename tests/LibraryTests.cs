using System.Drawing;
using System.Windows.Forms;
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
                Application.DoEvents();
                Assert.Equal(Color.Black, first.BackColor);
                Assert.Equal(Color.White, first.ForeColor);
                second.Focus();
                Application.DoEvents();
                Assert.Equal(Color.White, first.BackColor);
                Assert.Equal(Color.Black, first.ForeColor);
                Assert.Equal(Color.Black, second.BackColor);
            }
        }
    }
}
