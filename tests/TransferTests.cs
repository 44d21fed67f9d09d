/*
 * Drives LanlaTra's store transfer screen through Hand, each test in its own copy of the program
 * against the sample database. Scanned goods survive a reopen and move between stores on closing,
 * the target list leaves out the source store, and the transfer's store choice is kept apart from
 * the revision screen's.
 */
using System.Linq;
using Xunit;

namespace tests
{
    public class TransferTests : ScreenTest
    {
        [Fact]
        public void ATransferGoesFromTheScannerToTheDatabase()
        {
            // Stock of goods 1 in stores 1 and 2 before the transfer.
            double from = Stock(1, 1), to = Stock(1, 2);
            Hand hand = Open("fmTransferStocks");
            hand.Menu("mnTerminalRejim");
            hand.Scan("3800000000010");
            hand.Scan("3800000000010");
            // Two scans of the same code make one row of quantity 2, still there after the screen
            // is closed and opened again.
            hand.Reopen();
            Assert.Equal(new[] { "1|3800000000010|Минерална вода 1.5 л|2|0.72" }, hand.Rows());

            hand.Click("button4");
            // The closing question is answered Yes, which empties the list and moves the 2 units
            // from store 1 to store 2.
            Assert.Equal(new[] { "Желаете ли да приключите Прехвърлянето между складовете?" }, hand.Dialogs());
            Assert.Empty(hand.Rows());
            Assert.Equal(new[] { from - 2, to + 2 }, new[] { Stock(1, 1), Stock(1, 2) });
        }

        [Fact]
        public void TheTargetIsNeverTheSourceAndCodesGiveTheirQuantities()
        {
            Hand hand = Open("fmTransferStocks");
            Assert.Equal(new[] { "Магазин", "Склад" }, hand.Stores("comboBox2"));
            Assert.Equal(new[] { "Склад" }, hand.Stores("comboBox1"));

            hand.Menu("mnTerminalRejim");
            hand.Type("3*3800000000010");
            hand.Scan("2800003012509");
            hand.Menu("mnStandartRejim");
            hand.Type("2*3800000000065");
            hand.Quantities("2");
            hand.Touch("Храни/Кафе 250 г");
            // Each row is cut to its id followed by the values after its code and name.
            Assert.Equal(new[] { "1|15|0.72", "3|1.25|8.4", "2|2|3.6" }, hand.Rows().Select(r => string.Join("|", r.Split('|').Skip(3).Prepend(r.Split('|')[0]))).ToArray());

            hand.Choose("comboBox2", "Склад");
            // Changing the source store asks first; the Yes answer clears the rows and the target
            // list drops the new source.
            Assert.Equal(new[] { "При смяна на склада се изтриват стоките набрани до момента! Желаете ли да продължите?" }, hand.Dialogs());
            Assert.Empty(hand.Rows());
            Assert.Equal(new[] { "Магазин" }, hand.Stores("comboBox1"));
        }

        [Fact]
        public void TheTransferKeepsItsStoreApartFromTheCounts()
        {
            Hand hand = Open("fmRevision");
            hand.Choose("comboBox1", "Склад");
            hand.Open("fmTransferStocks");
            hand.Choose("comboBox2", "Склад");
            Assert.Equal("Магазин", hand.Chosen("comboBox1"));
            hand.Open("fmRevision");
            // The revision screen keeps the store it was given before the transfer screen changed
            // its own.
            Assert.Equal("Склад", hand.Chosen("comboBox1"));
        }
    }
}
