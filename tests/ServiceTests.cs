/*
 * Integration tests that call the running web service over SOAP and then check the working
 * database directly through TestEnv's queries. Connect registers a device with server_opt's proxy
 * and returns a LanlaTra proxy for that device. Each test uses its own device name, so rows in
 * per-device buffers such as kasbuf and pricebuf_new, which are filtered by pcname, do not
 * collide. Stock reads a stkobj quantity before and after an operation so that tests compare
 * changes rather than absolute sample values. GoodsService is a hand-built SOAP client for two
 * methods, reached on the same device URL.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using LanlaTra.WebReference;
using Xunit;

namespace tests
{
    /// <summary>
    /// The web service (scripts/service.sh) called over SOAP through the clients' own proxies, on the
    /// sample databases (scripts/db.sh): one test per group of web methods,
    /// each checking the reply and what the working database holds afterwards. Each test is its own
    /// device (PC name), so their buffers and choices do not meet.
    /// </summary>
    public class ServiceTests
    {
        // server_opt's "Запис": the device's login database; the calls of ?1+1+device then open
        // the working database that the login database lists as code 1.
        static Service Connect(string device)
        {
            // The empty string is the success reply; asserting it here stops the test before any
            // call runs against a device whose database was never set.
            var opt = new server_opt.WebReference.Service { Url = TestEnv.Url(device) };
            Assert.Equal("", opt.setOptionsDatbase_New("127.0.0.1", "", TestEnv.LoginDb, 1, device));
            // Both proxies use the same device URL, so the choice made through server_opt governs
            // this proxy's calls.
            return new Service { Url = TestEnv.Url(device) };
        }

        static double Stock(int stk, int sub)
        {
            // Values are passed positionally as @P0 and @P1. Callers read this before and after a
            // web call and assert the difference, so the test does not depend on what earlier
            // tests left in stock.
            return Convert.ToDouble(TestEnv.Scalar("select stk_quantity from stkobj where stk_cod = @P0 and sub_id = @P1", stk, sub));
        }

        [Fact]
        public void ServerOptChoosesTheDatabasesThatLaterCallsOpen()
        {
            var opt = new server_opt.WebReference.Service { Url = TestEnv.Url("CHOOSEDEV") };
            // The login database must list the working database under code 1; Connect and
            // InitService both rely on that entry.
            var list = opt.GetLoginDatabases("127.0.0.1", TestEnv.Port, TestEnv.LoginDb);
            Assert.Equal("", list.Error);
            Assert.Equal(TestEnv.WorkDb, list.DatabaseInfo.Single(d => d.Code == 1).Path);
            Assert.True(opt.TestConnectionToDB("127.0.0.1", TestEnv.Port, TestEnv.LoginDb, true));
            // Points at a file name in the data folder that the sample setup does not create, so
            // the connection check must fail.
            Assert.False(opt.TestConnectionToDB("127.0.0.1", TestEnv.Port, Path.Combine(TestEnv.DataDir, "none.fdb"), false));
            // After InitService, the device's calls open both databases: the next two asserts
            // check the login side (its DATABASES table) and the working side (three STOCKS6 rows
            // in the sample data).
            Assert.Equal("", opt.InitService("127.0.0.1", TestEnv.LoginDb, "", "CHOOSEDEV"));

            var srv = new Service { Url = TestEnv.Url("CHOOSEDEV") };
            Assert.Equal(TestEnv.WorkDb, srv.srvGetDataTableLogin("select PATH from DATABASES where CODE = 1").Tables[0].Rows[0][0]);
            Assert.Equal(3, Convert.ToInt32(srv.srvGetDataTable("select count(*) from STOCKS6").Tables[0].Rows[0][0]));

            // server_opt's "друг ..." entry (code -1): LanlaTra's setDataBase names the working database.
            var other = new Service { Url = TestEnv.Url("CHOOSEDEV", -1) };
            // setDataBase must precede any data call on the code -1 URL; the rate of 20 matches
            // what the sale test reads through a normal device.
            other.setDataBase("127.0.0.1", TestEnv.WorkDb);
            Assert.Equal(20, other.GetDdsPercent("Б"));
        }

        [Fact]
        public void ACallFromADeviceWithNoChosenDatabaseIsRefused()
        {
            var srv = new Service { Url = TestEnv.Url("NODBDEV") };
            // NODBDEV is never registered, so the service replies with a SOAP fault that names the
            // device.
            var e = Assert.Throws<SoapException>(() => srv.GetDdsPercent("Б"));
            Assert.Contains("NODBDEV", e.Message);
        }

        [Fact]
        public void GenericQueriesItemLookupAndTextFiles()
        {
            var srv = Connect("QUERYDEV");
            // The service builds the parameter for @CODE itself; this barcode belongs to stock 2,
            // which the parameterised query and srvGetStock both return.
            ParamInfo code = srv.srvGetParamInfo(FbDbType.VarChar, "CODE", "3800000000027");
            Assert.Equal(2, srv.srvGetTableDataParams("select IDSTOCKS from BARCODES where CODE = @CODE", new[] { code }).Tables[0].Rows[0][0]);
            StocksClass stock = srv.srvGetStock("3800000000027");
            Assert.Equal(2, stock.stkID);
            Assert.Equal("Кафе 250 г", stock.name);

            // The folder is emptied first because two saves under the same name "doc" must produce
            // doc1.txt and doc2.txt, as the byte checks expect.
            string dir = Path.Combine(TestEnv.Repo, "run", "tmp", "textfiles") + Path.DirectorySeparatorChar;
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // Each line after a CRLF; Windows-1251, or with DosCodePage the printers' page (letters 64 lower).
            Assert.True(srv.srvsaveTextFile(new[] { "Каса 1" }, dir, "doc", ".txt", true));
            Assert.True(srv.srvsaveTextFile(new[] { "Каса 1" }, dir, "doc", ".txt", false));
            // Worked example: 'К' is 202 in Windows-1251 and 138 in the printer page (202 - 64),
            // 224 becomes 160, and 241 becomes 177; the space (32) and '1' (49) stay the same.
            Assert.Equal(new byte[] { 13, 10, 138, 160, 177, 160, 32, 49 }, File.ReadAllBytes(dir + "doc1.txt"));
            Assert.Equal(new byte[] { 13, 10, 202, 224, 241, 224, 32, 49 }, File.ReadAllBytes(dir + "doc2.txt"));
        }

        [Fact]
        public void ScannedWeighedItemIsSoldAndLeavesTheStock()
        {
            var srv = Connect("SALEDEV");
            // 1.250 kg of cheese (12.00/kg) for client 1, who has 5% off.
            TinsStocksBuff item = srv.insStocksBuff("2800003012509", 0, 1);
            Assert.Equal(3, item.Stock_id);
            Assert.Equal(1.25, item.Stock_Quantity, 3);
            // 12.00 per kg less client 1's 5% gives 12.00 × 0.95 = 11.40, a unit price.
            Assert.Equal(11.40, item.Stock_Price, 2);
            Assert.Equal(20, srv.GetDdsPercent("Б"));

            double before = Stock(3, 1);
            var line = new PriceBuff { STK_IDNUMB_STOCKS = 3, STK_SELLQ = 1.25, STK_SUM = 11.40, SUB_ID = 1, KASA_ID = 1, STOCK_SERVICE = 0, PCNAME = "SALEDEV", USERID = 1 };
            // IN_PAYSUM is 1.25 kg × 11.40 = 14.25, and the doc row's p_cashsum is later checked
            // against it.
            var sale = new EndKasaPrice { IN_KASAID = 1, IN_SUBID = 1, IN_DOCTYPE = 21, IN_STKIDNUMB_SELBUY = 1, IN_USER_IDNUMB = 1, IN_PAYSUM = 14.25, PCNAME = "SALEDEV" };
            var res = srv.EndofKasaBuff(new[] { line }, sale);
            Assert.Equal("", res.error);
            Assert.Equal(before - 1.25, Stock(3, 1), 3);
            Assert.Equal(14.25, Convert.ToDouble(TestEnv.Scalar("select p_cashsum from doc where stk_idnumb = @P0", res.out_kpidnumb)), 2);
            // Ending the sale must leave no kasbuf rows for the device.
            Assert.Equal(0, Convert.ToInt32(TestEnv.Scalar("select count(*) from kasbuf where pcname = 'SALEDEV'")));
        }

        [Fact]
        public void PriceBufferLineGrowsAndDeliveryAddsToTheStock()
        {
            var srv = Connect("PRICEDEV");
            Assert.Equal("", srv.addPriceBuff(2, 1.5, "P1", 1, 1, "PRICEDEV", 5.40));
            // The first quantity is read back rather than assumed, so the next add is checked as
            // growth of the same line.
            double first = Convert.ToDouble(TestEnv.Scalar("select kolichestvo from pricebuf_new where pcname = 'PRICEDEV'"));
            Assert.Equal("", srv.addPriceBuff(2, 2, "P1", 1, 1, "PRICEDEV", 5.40));
            var lines = TestEnv.Query("select kolichestvo, cena, sumwithdds from pricebuf_new where pcname = 'PRICEDEV'");
            // A second add of the same stock for the same device merges into one line instead of
            // adding a new row.
            Assert.Single(lines.Rows);
            Assert.Equal(first + 2, Convert.ToDouble(lines.Rows[0][0]), 3);
            // 4.50 is the 5.40 sell price without 20% VAT (5.40 / 1.2), and sumwithdds is 5.40
            // times the merged quantity.
            Assert.Equal(4.50, Convert.ToDouble(lines.Rows[0][1]), 2);
            Assert.Equal(5.40 * (first + 2), Convert.ToDouble(lines.Rows[0][2]), 2);

            double before = Stock(2, 2);
            var delivered = new TInfoDostavkiBuff { StockIdnumb = 2, Quantity = 10, Price = 3.60, SellPrice = 5.40, SellPriceNoDDS = 4.50, SrokGodnost = DateTime.Today, Partida = "" };
            // Totalsum 36 is 10 units × 3.60 purchase price; store 2 must gain exactly the 10
            // units.
            var doc = new TInfoDostavkiExecute { Sub_id = 2, Selbuy_idnumb = 1, Totalsum = 36, Paysum = 36, PCName = "PRICEDEV", UserIdnumb = 1, DocType = 1, DocDate = DateTime.Today };
            Assert.Equal("", srv.ExecuteDostavki(new[] { delivered }, doc));
            Assert.Equal(before + 10, Stock(2, 2), 3);
        }

        [Fact]
        public void CountedCodeCarriesItsMultiplierAndStockOnHand()
        {
            var srv = Connect("COUNTDEV");
            // The "3*" prefix makes a multiplied code: quantity 3 and BCQuantity 6 as asserted,
            // with complexCode set, while ActualQuantity reports store 1's stock on hand.
            TinsRevisionBuff r = srv.insStocksBuff_Revision("3*3800000000065", 1, 1);
            Assert.Equal(1, r.Stock_id);
            Assert.Equal(3, r.Stock_Quantity);
            Assert.Equal(6, r.BCQuantity);
            Assert.True(r.complexCode);
            Assert.Equal(Stock(1, 1), r.ActualQuantity);
        }

        [Fact]
        public void WeighedQuantityMovesBetweenWarehouses()
        {
            var srv = Connect("MOVEDEV");
            Assert.Equal(8.40, srv.getTransferStocksPriceList(new[] { new TransferStocksPriceList { stk_idnumb = 3 } })[0].Price, 2);
            TinsTransferStocks t = srv.insStocksBuff_TransferStocks("2800003012509", 1, 1);
            Assert.Equal(3, t.Stock_id);
            Assert.Equal(1.25, t.Stock_Quantity, 3);

            // Both stores are read first; by the asserts, store 1 loses 1.25 kg and store 2 gains
            // the same amount.
            double from = Stock(3, 1), to = Stock(3, 2);
            var move = new TInfoTransferStocksBuff { stk_idnumb_stocks = 3, sub_id_in = 1, sub_id_out = 2, quantity = 1.25, pcname = "MOVEDEV" };
            var doc = new TInfoTransferStocksDoc { user_idnumb = 1, pcname = "MOVEDEV", sub_id_in = 1, sub_id_out = 2, doc_date = DateTime.Today };
            Assert.Equal("", srv.EndOfTransferStocks(new[] { move }, doc));
            Assert.Equal(from - 1.25, Stock(3, 1), 3);
            Assert.Equal(to + 1.25, Stock(3, 2), 3);
        }

        [Fact]
        public void ReceivedGoodsMakeAProtocol()
        {
            var srv = Connect("RECEIVEDEV");
            var got = new Priemane_Stoka_Buff { STK_ID = 1, BARCODE = "3800000000010", STK_NAME = "Минерална вода 1.5 л", QUANTITY = 24, PC_NAME = "RECEIVEDEV", USER_ID = 1, TERMINAL = -10, ORDERED_QUANTITY = 24 };
            TPriemaneNaStoka_Result r = srv.PriemaneNaStoka(new[] { got }, new PriemaneNaStoka { KONTRAGENT_ID = 1, PC = "RECEIVEDEV", UID = 1, TERMINAL = -10, OFFICE = 1, ORDER_ID = 5 });
            // r.error is the assertion message, so a failed protocol shows the server's own error
            // text.
            Assert.True(r.PROTOCOL_ID > 0, r.error);
            Assert.Equal(24.0, Convert.ToDouble(TestEnv.Scalar("select quantity from priemane_stoka_protocol_lines where protocol_id = @P0", r.PROTOCOL_ID)));
        }

        [Fact]
        public void CashOrderPaysADocumentInOneTransaction()
        {
            var srv = Connect("CASHDEV");
            double unpaid = srv.GetPayedDocsInfo(2, 0).Single(d => d.DocID == 1).UnPayed;

            // Result is a connection handle; KasovOrder and PaySelectedDocuments both run on it
            // until CloseConnection ends it, and false keeps their work.
            IntResult conn = srv.OpenConnection();
            Assert.True(conn.Result > 0, conn.Error);
            TSafe_Result order = srv.KasovOrder(new Safe_Info { ClientID = 2, Suma = 10, Office = 1, PC = "CASHDEV", UID = 1, Sub_ID = 1, SafeNote = "test" }, conn.Result);
            // "NONE" is the success value of ERROR.
            Assert.Equal("NONE", order.ERROR);
            Assert.Equal("", srv.PaySelectedDocuments(new[] { new PayDocumentInfo { DocID = 1, PayedWithDoc = order.STK_IDNUMB_PRIHOD, Payed = 10 } }, conn.Result));
            Assert.True(srv.CloseConnection(conn.Result, false).Result);

            // The unpaid amount read before the order must drop by exactly the 10 paid.
            Assert.Equal(unpaid - 10, srv.GetPayedDocsInfo(2, 0).Single(d => d.DocID == 1).UnPayed, 2);
            Assert.Equal("Оператор", TestEnv.Scalar("select operator from safemoney where doc_idnumb = @P0", order.STK_IDNUMB_PRIHOD));
        }

        [Fact]
        public void CashOrderClosedWithCancelLeavesNothing()
        {
            var srv = Connect("CASHCANCEL");
            IntResult conn = srv.OpenConnection();
            TSafe_Result order = srv.KasovOrder(new Safe_Info { ClientID = 2, Suma = 5, Office = 1, PC = "CASHCANCEL", UID = 1, Sub_ID = 1, SafeNote = "" }, conn.Result);
            Assert.Equal("NONE", order.ERROR);
            // Closing with true discards the order, so its document row is gone.
            Assert.True(srv.CloseConnection(conn.Result, true).Result);
            Assert.Equal(0, Convert.ToInt32(TestEnv.Scalar("select count(*) from doc where stk_idnumb = @P0", order.STK_IDNUMB_PRIHOD)));
            // A further order with empty info on the closed handle must not report success.
            Assert.NotEqual("NONE", srv.KasovOrder(new Safe_Info(), conn.Result).ERROR);
        }

        [Fact]
        public void ClientsByBulstatGroupNameAndBalance()
        {
            var srv = Connect("CLIENTDEV");
            TSelbuyInfo c = srv.GetSelbuyInfo("222222222");
            Assert.Equal(2, c.Stk_idnumb);
            Assert.Equal("Втори клиент ЕООД", c.Name);
            Assert.Equal(Convert.ToDouble(TestEnv.Scalar("select sb_money from selbuy where stk_idnumb = 2")), srv.getSaldoSelbuy(2), 2);
            TInfoGroup group = srv.getSelbuy_Group(1).Single();
            Assert.Equal("Клиенти", group.Name);
            // The lowercase search text matches the capitalised name of client 2.
            Assert.Equal(new[] { 2 }, srv.getListSelbuy(0, 10, "втори", 1).Select(g => g.Idnumb));
            // Client 2's price list has coffee (sell price less 10%) but not water.
            PriceList[] p = srv.getPriceListStocks(new[] { new PriceList { id_Stock = 1, Price = 1.20 }, new PriceList { id_Stock = 2, Price = 5.40 } }, 2);
            Assert.Equal(new[] { false, true }, p.Select(x => x.PriceListFound));
            // Coffee at 5.40 less 10% gives 4.86; water, with no price-list entry, keeps the 1.20
            // passed in.
            Assert.Equal(new[] { 1.20, 4.86 }, p.Select(x => Math.Round(x.Price, 2)));
        }

        [Fact]
        public void SheetsGroupsAndStockOnHand()
        {
            var srv = Connect("GOODSDEV");
            Assert.Equal(1, srv.getStocks_Pages_info().Single().stk_idnumb);
            // Group names are sorted before comparing, so the service's order does not matter.
            Assert.Equal(new[] { "Други", "Напитки", "Храни" }, srv.getPageGroup(1).Select(g => g.Name).OrderBy(n => n));
            Assert.Equal("Опаковки", srv.getSubGroup(3).Single().Name);
            Assert.Equal(Stock(2, 1), srv.getStockInformation(2, 1).quantity);

            var goods = new GoodsService { Url = srv.Url };
            // With "2, x" the list yields coffee and cheese, while "x" alone yields nothing.
            Assert.Equal(new[] { "Кафе 250 г 3800000000027", "Сирене (на тегло) 2800003" },
                goods.getStockListInfo(1, "2, x", true).Select(s => s.STK_NAME + " " + s.CODE));
            Assert.Empty(goods.getStockListInfo(1, "x", true));
            var check = goods.PriceCheck(new server_opt.WebReference.PriceCheckIn { barcode = "3800000000027", priceInfo = 2, subId = 1 });
            // The service's quantity is compared against stock on hand rounded to two places.
            Assert.Equal(new object[] { 2, "Кафе 250 г", Math.Round(Stock(2, 1), 2), 5.10, "лв." }, new object[] { check.StkID, check.StkName, check.Quantity, check.Price, check.Sign });
        }

        // getStockListInfo and PriceCheck: no client proxy makes these calls; their types are those of server_opt's web reference.
        [WebServiceBinding(Namespace = "http://tempuri.org/")]
        class GoodsService : SoapHttpClientProtocol
        {
            /// <summary>
            /// The attributes give the SOAP action and namespaces; Invoke returns the reply parts,
            /// whose first element is cast to server_opt's type.
            /// </summary>
            [SoapDocumentMethod("http://tempuri.org/getStockListInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
            public server_opt.WebReference.StockListInfo[] getStockListInfo(int subID, string groupsList, bool showAvailableOnly)
            { return (server_opt.WebReference.StockListInfo[])Invoke("getStockListInfo", new object[] { subID, groupsList, showAvailableOnly })[0]; }

            [SoapDocumentMethod("http://tempuri.org/PriceCheck", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
            public server_opt.WebReference.PriceCheckInfo PriceCheck(server_opt.WebReference.PriceCheckIn inInfo)
            { return (server_opt.WebReference.PriceCheckInfo)Invoke("PriceCheck", new object[] { inInfo })[0]; }
        }
    }
}
