/*
 * Integration tests that call the handheld web service through its generated proxy and check the
 * replies against known rows of the sample database. Each test gets a fresh instance. The
 * constructor first registers the device's databases through the options service, then builds the
 * proxy that every test calls. Some tests check return values alone. Others write through the
 * service and read the database back through TestEnv to confirm the rows, stock quantities and
 * buffers it left.
 */
using System;
using System.Linq;
using System.Text;
using LanlaTra.WebReference;
using Xunit;

namespace tests
{
    // Web methods through the handheld's proxy, against the sample database (scripts/db.sh) and the running
    // service (scripts/service.sh); the device gets its databases as server_opt gives them.
    public class WebMethodTests
    {
        readonly Service srv;

        public WebMethodTests()
        {
            string device = "WMTEST";
            // This must run before the proxy is used, because the service resolves which databases
            // to open for the device name carried in the URL.
            new server_opt.WebReference.Service { Url = TestEnv.Url(device) }.setOptionsDatbase_New("127.0.0.1", TestEnv.WorkDb, TestEnv.LoginDb, 1, device);
            srv = new Service { Url = TestEnv.Url(device) };
        }

        [Fact]
        public void RightsTillsAndTheWarehouseOfBills()
        {
            Assert.True(srv.CheckAccess("Отстъпка", 1));
            // The same right gives opposite answers for the user ids 1 and -1, and both answers
            // are asserted.
            Assert.False(srv.CheckAccess("Сторно", 1));
            Assert.True(srv.CheckAccess("Сторно", -1));
            // Rights come back in the order the names were asked for, and a name with no stored
            // right still yields an entry with Access false.
            userRight[] rights = srv.getUserRight(1, "Каса", new[] { "Сторно", "Отстъпка", "Друго" });
            Assert.Equal(new[] { false, true, false }, rights.Select(r => r.Access));
            Assert.Equal("Отстъпка", rights[1].PropertyName);

            kasInfo till = Assert.Single(srv.getKasInfo(1));
            Assert.Equal(new object[] { 1, 1, "Каса 1", 101 }, new object[] { till.Stk_idnumb, till.Kas_id, till.Kasa_name, till.Kasa_code });
            Assert.Equal(2, srv.getStorageSmetki(1));
            Assert.Equal(2, srv.getStorageSmetki(2));
            // An unknown till id yields -1 rather than an exception.
            Assert.Equal(-1, srv.getStorageSmetki(9));
        }

        [Fact]
        public void VersionFirmDataFilesAndStations()
        {
            srv.HelloWorld();
            Assert.Equal(6001, srv.getVersionMobile());
            Assert.Equal("Проба ЕООД", srv.srvGetData().Tables[0].Rows[0]["OBJ_FIRMNAME"]);
            srv.savefile();
            Assert.Contains("200710161111", Encoding.UTF8.GetString(srv.getFileFromServer("updater.xml")));

            // A random suffix keeps repeated runs from meeting stations that earlier runs left in
            // PC_STRUCT.
            string pc = "PC" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // An empty string is the service's success reply for both the insert and the update.
            Assert.Equal("", srv.srvInsertStation("ID1", pc, "първо"));
            Assert.Equal("", srv.srvUpdateStation("ID1", pc, "второ"));
            var row = srv.srvGetDataTableLogin("select PC_ID, INFORMATION, CRC from PC_STRUCT where PC_NAME = '" + pc + "'").Tables[0].Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(new object[] { "ID1", "второ", 0 }, row.ItemArray);
        }

        [Fact]
        public void ClientPagesAndClientById()
        {
            TInfoGroup page = Assert.Single(srv.getSelbuy_Page());
            Assert.Equal(1, page.Idnumb);
            Assert.Equal("Контрагенти", page.Name);

            TSelbuyInfo client = srv.getSelbuyOtherInfo(2);
            Assert.Equal(new object[] { 2, "Втори клиент ЕООД", "222222222", "Петър Петров" }, new object[] { client.Stk_idnumb, client.Name, client.Bulstat, client.Mol });
            // A missing client still returns an object, marked by Stk_idnumb -1.
            Assert.Equal(-1, srv.getSelbuyOtherInfo(99).Stk_idnumb);
        }

        [Fact]
        public void DocumentInfoForItsReprint()
        {
            TExtraKasaData_Server doc = srv.GetDocInfo(1);
            Assert.Equal(0, doc.Round);
            Assert.True(doc.Invoice);
            Assert.Equal(new object[] { "1", "Втори клиент ЕООД", "222222222", "BG222222222", "Оператор", "Проба ЕООД" },
                new object[] { doc.InvoiceNumb, doc.FirmName, doc.DanNumb, doc.FirmDanNumber, doc.UserName, doc.ObjectFirmName });
            // The second-currency sum is the cash sum divided by 1.95583 and rounded to two
            // places: 120 / 1.95583 gives 61.35.
            Assert.Equal(new[] { 120, 20, 120, Math.Round(120 / 1.95583, 2), 20 }, new[] { doc.CashSum, doc.CashDDS, doc.CashByBasicSell, doc.CashSumSecondV, doc.DDS_Percent_B });
            Assert.Equal("EUR", doc.SignSecondV);
            // An unknown document is signalled through Round, as -10.
            Assert.Equal(-10, srv.GetDocInfo(999).Round);
        }

        [Fact]
        public void DeliveryScanAndItsDocument()
        {
            TinsStocksBuff pack = srv.insStocksBuff_Dostavki("3800000000065");
            // The expected buy price is read from STOCKS6 at run time, so the test follows
            // whatever that column holds.
            Assert.Equal(new object[] { 1, TestEnv.Scalar("select STK_LASTBUYPRICE from STOCKS6 where STK_IDNUMB = 1"), 1.20, 6.0 },
                new object[] { pack.Stock_id, pack.Stock_Price, pack.Sell_price, pack.BCQuantity });
            Assert.Equal(-1, srv.insStocksBuff_Dostavki("999").Stock_id);

            // A line added by addPriceBuff and one sent with the close, both into warehouse 3 at their last delivery prices.
            Func<int, double> inStock = stk => Convert.ToDouble(TestEnv.Scalar("select coalesce(sum(STK_QUANTITY), 0) from STKOBJ where SUB_ID = 3 and STK_COD = @P0", stk));
            // The quantities are taken first, so the check below measures only what this test
            // adds.
            double[] before = { inStock(1), inStock(2) };
            Assert.Equal("", srv.addPriceBuff(2, 3, "", 3, 1, "WMPC", 3.60));
            var line = new DostavkaBuf { STOCK_IDNUMB = 1, STK_NAME = "Минерална вода 1.5 л", kolichestvo = 12, withdds = 0.75, nodds = 0.625, SUB_ID = 3, DATEDNEVNIK = DateTime.Today };
            // The pay sum matches both lines: 12 × 0.75 + 3 × 3.60 = 9 + 10.80 = 19.80.
            TEndPriceResult res = srv.EndofPriceBuff(new[] { line }, new add_price_param { pcname = "WMPC", user_idnumb = 1, p_doctype = 1, sub_id_doc = 3, docdata = DateTime.Today, p_paysum = 19.80 });
            Assert.Equal("", res.error);
            Assert.Equal(new object[] { 1, res.p_pricenumb, 19.80, (short)1 },
                TestEnv.Query("select P_DOCTYPE, P_DOCNUMB, P_CASHSUM, OP_FINISH from DOC where STK_IDNUMB = @P0", res.stk_doc_idnumb).Rows[0].ItemArray);
            Assert.Equal(new[] { before[0] + 12, before[1] + 3 }, new[] { inStock(1), inStock(2) });
            // Closing the document empties the price buffer kept for the station WMPC.
            Assert.Equal(0, Convert.ToInt32(TestEnv.Scalar("select count(*) from PRICEBUF_NEW where PCNAME = 'WMPC'")));
        }
    }
}
