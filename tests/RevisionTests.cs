/*
 * Drives the count screen fmRevision through the Hand that Open returns, then reads back its rows
 * and the dialogs it showed. A row is id|code|name|booked|counted|counted minus booked. The first
 * test finishes a count and checks the stock and the saved protocol rows in the database.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace tests
{
    public class RevisionTests : ScreenTest
    {
        [Fact]
        public void ACountGoesFromTheScannerToTheDatabase()
        {
            // The booked quantity is read before counting; after finishing, the same call must
            // give the counted 2.
            double booked = Stock(2, 1);
            Hand hand = Open("fmRevision");
            hand.Menu("mnTerminalRejim");
            hand.Scan("3800000000027");
            hand.Scan("3800000000027");
            // Two scans of one code make one row counted 2.
            hand.Reopen();
            Assert.Equal(new[] { "2|3800000000027|Кафе 250 г|" + booked + "|2|" + (2 - booked) }, hand.Rows());

            hand.Click("button4");
            Assert.Equal(new[] { "Желаете ли да приключите ревизията?" }, hand.Dialogs());
            Assert.Empty(hand.Rows());
            Assert.Equal(2, Stock(2, 1));
            DataRow line = TestEnv.Query("SELECT R.QBEFORE, R.QNOW, R.QDIFFERENCE, P.SUB_ID, P.USER_IDNUMB, P.PCNAME FROM INSPECTION_ROWS R "
                + "JOIN INSPECTION P ON P.ID = R.PROT_IDNUMB WHERE R.STK_IDNUMB = 2 ORDER BY P.ID DESC").Rows[0];
            // QDIFFERENCE is booked minus counted, the opposite sign of the screen's column:
            // booked 5 would show -3 on screen and store 3.
            Assert.Equal(new object[] { booked, 2.0, booked - 2, 1, 1, "pda_fmRevision" }, line.ItemArray);
        }

        [Fact]
        public void CodesCountAsTheirQuantitiesAndUnknownOnesAreRefused()
        {
            Hand hand = Open("fmRevision");
            hand.Menu("mnTerminalRejim");
            hand.Type("3*3800000000010");
            hand.Scan("3800000000065");
            hand.Scan("2800003012509");
            hand.Type("123");
            Assert.Equal(new[] { "Не е намерена информация за стоката!" }, hand.Dialogs());

            hand.Menu("mnStandartRejim");
            hand.Type("2*3800000000065");
            hand.Quantities("4", "0.5");
            hand.Type("3800000000010");
            hand.Touch("Храни/Сирене (на тегло)");
            Assert.Equal(new[] { "1|25|ok", "3|1.75|ok" }, hand.Rows().Select(r => Short(r)).ToArray());
        }

        [Fact]
        public void GoodsAreFoundByNameOrCodePrefixAndKeyedOnTheScreensKeyboard()
        {
            Hand hand = Open("fmRevision");
            hand.Menu("mnTerminalRejim");
            hand.Keyboard("КАФ");
            hand.Found("3800000000027");
            hand.Click("button2");
            hand.Found("3800000000065");
            hand.Search("2*3800000000");
            // The name search lists one code, and the prefix 3800000000 lists all three codes that
            // share it.
            Assert.Equal(new[] { "Избор на Стока: 3800000000027", "Избор на Стока: 3800000000010 3800000000027 3800000000065" }, hand.Dialogs());
            hand.Keyboard("3*3800000000027");
            hand.Click("button3");
            Assert.Equal(new[] { "2|4|ok", "1|12|ok" }, hand.Rows().Select(r => Short(r)).ToArray());
        }

        // "id|counted|counted - booked (booked is read with it, so the difference is checked against it)"
        static string Short(string row)
        {
            string[] c = row.Split('|');
            // This is an exact double comparison: a row with booked 2, counted 1.75 and difference
            // -0.25 gives "3|1.75|ok".
            return c[0] + "|" + c[4] + "|" + (double.Parse(c[4]) - double.Parse(c[3]) == double.Parse(c[5]) ? "ok" : "bad");
        }
    }
}
