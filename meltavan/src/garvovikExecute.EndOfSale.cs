/*
 * Posts a finished sale to a Firebird database as one unit of work. Each PriceBuff line is first
 * filled out with data from its stock record and written as a KASBUF row. Then the endofkasaprice
 * stored procedure runs with the settings carried in EndKasaPrice and closes the sale. The inserts
 * and the procedure call share one connection and one transaction, so they are committed together
 * or rolled back together. The procedure's output parameters are copied into a TEndKasaResult for
 * the caller. Errors raised while opening the connection, or inside the main try, come back as the
 * message in result.error instead of being thrown.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using yazakfunc;
namespace meltavan
{
    public partial class garvovikExecute
    {
        /// <summary>
        /// Writes one KASBUF row per element of buff, then calls endofkasaprice with KasaOptions,
        /// all inside one transaction, and returns what the procedure outputs. An empty buff writes
        /// no rows but still runs the procedure. A null buff makes the foreach throw inside the
        /// try, so the transaction is rolled back and the message lands in result.error. A fresh
        /// connection is opened from connectionstring and closed within this call, so no connection
        /// or transaction is held between calls.
        /// </summary>
        public static TEndKasaResult EndofKasaBuff(PriceBuff[] buff, EndKasaPrice KasaOptions, string connectionstring)
        {
            // result is declared without new, which C# allows only for a struct whose fields are
            // all assigned before use. Every field of TEndKasaResult must therefore be set below,
            // and a field added to the struct needs a default here or this method stops compiling.
            TEndKasaResult result;
            // An empty error string marks success, and on failure it carries the exception
            // message. The defaults set in this block are what the caller gets back if the
            // connection cannot be opened or the work fails before commit.
            result.error = "";

            // DateTime.Today has no time part, so the default document date is today at midnight
            // until the procedure returns its own date.
            result.out_doc_date = DateTime.Today;
            // Three defaults are -1 (this one, out_firstlizingdoc and out_stornodocidnumb), and
            // the numeric outputs around them are 0. That lets a caller see which fields still
            // hold their starting value after a failure.
            result.out_kpidnumb = -1;
            result.out_knumb = 0;
            result.out_pricenumb = 0;
            result.out_invoicenumb = 0;
            result.out_vouchernumb = 0;
            result.out_warnumber = 0;
            result.out_commercialsnumb = 0;
            result.out_repnumb = 0;
            result.out_firstlizingdoc = -1;
            // The storno amounts come in four numbered slots, matching the four cash, DDS and pay
            // sums passed to the procedure; each starts at 0.
            result.storno_cashsum = 0;
            result.storno_cashsum2 = 0;
            result.storno_cashsum3 = 0;
            result.storno_cashsum4 = 0;
            result.storno_cash_dds = 0;
            result.storno_cash_dds2 = 0;
            result.storno_cash_dds3 = 0;
            result.storno_cash_dds4 = 0;
            // The storno document id and type keep these defaults unless the procedure call
            // succeeds and the outputs are read after commit.
            result.out_stornodocidnumb = -1;
            result.out_stornodoctype = 0;

            // The connection is created per call and lives only inside this method; the finally
            // block further down closes and disposes it.
            FbConnection db_connection = new FbConnection(connectionstring);
            try
            {
                // Opening is guarded by its own try because no transaction exists yet, so a
                // failure here has nothing to roll back and takes the early return instead of the
                // main catch.
                db_connection.Open();
            }
            catch (Exception ex)
            {
                // The message goes back with every result field still at its default, since
                // nothing has been written yet.
                result.error = ex.Message;
                db_connection = null;
                return result;
            }
            FbTransactionOptions options = new FbTransactionOptions();
            // Read committed with record versions reads the latest committed version of each row
            // instead of waiting for uncommitted ones. NoWait makes a lock conflict fail at once
            // instead of blocking, so a clash with another posting surfaces as an exception inside
            // the main try and leads to a rollback.
            options.TransactionBehavior = FbTransactionBehavior.ReadCommitted | FbTransactionBehavior.RecVersion | FbTransactionBehavior.NoWait;
            // Every command below is bound to this single transaction. Its Commit is the only
            // point at which the inserted lines and the procedure's work become permanent.
            FbTransaction transaction = db_connection.BeginTransaction(options);
            // STK_IDNUMB is not a parameter: gen_id increments the STK_IDNUMB_KASBUF_GEN generator
            // by 1 for each executed insert and uses the new value, so each line gets its own key.
            // Every other column is filled from a parameter of the same name, so a column added to
            // this list needs a matching parameter created, added to cmd and assigned in the loop.
            string SQL = @"insert into KASBUF (STK_IDNUMB, KASA_IDNUMB, INSERT_DATE, STK_IDNUMB_STOCKS, STK_SELLQ, STK_INTEGERQFLAG, STK_DDS,
                                               STK_PRICE_NODDS, STK_PRICE_ONLYDDS, STK_SUM, BASICSELLACTIVE, BASICSELLPRICE_NODDS, BASICSELLPRICE, PRICESTATUS,
                                               PRICECODE, PARTIDA, SUB_ID, KASA_ID, STK_LASTBUYPRICE, STOCK_SERVICE, STK_NAME, STK_FACTURNAME,
                                               PRICE_WITHDDS, STK_DDSGROUP, PRICING, PRICEFACTOR, VSIGN, VCURS, STKWARRANTY, VALUTI_IDNUMB,
                                               PRINTQ, ORDERNUMB, CONSIGNEX_IDNUMB, USERID, PCNAME, PP_IDNUMB, KASBUF_IDNUMB, STK_ACTION, BONUSPOINT, BONUS_PRICE,
                                               BARCODE, STK_QINPACK, SELL1, SELL2, SELL3, QNT2, QNT3, MEASURE_IDNUMB, MEASURE_NAME
								               , PDISCOUNT, STOREPOS  , SERTIFNO,  GODNOST , RECORD_TYPE , STK_SUMBASICSELL , HOTELRESERVATION_ID ,
                                               FREEPRICEACTIVATED , COUNTERACTIVATED , IN_MP , ACTIVE_KAS_ACCOUNT,  ARTICLE_COLOR, ARTICLE_SIZE_STR
                                               ,KAT_NUMBER,SubQuantity, MODULE, TYPEOTSTUPKA, PARTIDA_LOCATION_ID) 
                        values (gen_id(STK_IDNUMB_KASBUF_GEN, 1), @KASA_IDNUMB,
                               @INSERT_DATE, @STK_IDNUMB_STOCKS, @STK_SELLQ, @STK_INTEGERQFLAG, @STK_DDS, @STK_PRICE_NODDS, @STK_PRICE_ONLYDDS, @STK_SUM,
                               @BASICSELLACTIVE, @BASICSELLPRICE_NODDS, @BASICSELLPRICE, @PRICESTATUS, @PRICECODE, @PARTIDA, @SUB_ID, @KASA_ID, 
                               @STK_LASTBUYPRICE, @STOCK_SERVICE, @STK_NAME, @STK_FACTURNAME, @PRICE_WITHDDS, @STK_DDSGROUP, @PRICING, @PRICEFACTOR,
                                       @VSIGN, @VCURS, @STKWARRANTY, @VALUTI_IDNUMB, @PRINTQ, @ORDERNUMB, @CONSIGNEX_IDNUMB, @USERID, @PCNAME,
                                       @PP_IDNUMB, @KASBUF_IDNUMB, @STK_ACTION, @BONUSPOINT, @BONUS_PRICE, @BARCODE, @STK_QINPACK, @SELL1,
                                       @SELL2, @SELL3,  @QNT2, @QNT3, @MEASURE_IDNUMB, @MEASURE_NAME, @PDISCOUNT, @STOREPOS  , @SERTIFNO,  @GODNOST , @RECORD_TYPE , 
                                       @STK_SUMBASICSELL , @HOTELRESERVATION_ID , @FREEPRICEACTIVATED , @COUNTERACTIVATED , @IN_MP , @ACTIVE_KAS_ACCOUNT ,
                                       @ARTICLE_COLOR  , @ARTICLE_SIZE_STR  ,@KAT_NUMBER,@SubQuantity,@MODULE,@TYPEOTSTUPKA,@PARTIDA_LOCATION_ID) ";
            // The insert command is built once with the shared transaction and executed once per
            // buff element; only the parameter values change between executions.
            FbCommand cmd = new FbCommand(SQL, db_connection, transaction);
            // Tracks whether Commit has run. The catch rolls back only while this is false, so an
            // error raised while reading outputs after the commit still sets result.error but does
            // not touch the committed data.
            bool is_commited = false;
            try
            {
                // Each parameter is created once with a fixed Firebird type and reused for every
                // line. The declared types decide how values are sent: STK_INTEGERQFLAG,
                // PRICE_WITHDDS, IN_MP and the text fields go as VarChar, sums, prices and
                // quantities as Double, identifiers as Integer, and PRICING, RECORD_TYPE and the
                // flag columns as SmallInt.
                FbParameter new_KASA_IDNUMB = new FbParameter("@KASA_IDNUMB", FbDbType.Integer);
                FbParameter new_INSERT_DATE = new FbParameter("@INSERT_DATE", FbDbType.TimeStamp);
                FbParameter new_STK_IDNUMB_STOCKS = new FbParameter("@STK_IDNUMB_STOCKS", FbDbType.Integer);
                FbParameter new_STK_SELLQ = new FbParameter("@STK_SELLQ", FbDbType.Double);
                FbParameter new_STK_INTEGERQFLAG = new FbParameter("@STK_INTEGERQFLAG", FbDbType.VarChar);
                FbParameter new_STK_DDS = new FbParameter("@STK_DDS", FbDbType.Double);
                FbParameter new_STK_PRICE_NODDS = new FbParameter("@STK_PRICE_NODDS", FbDbType.Double);
                FbParameter new_STK_PRICE_ONLYDDS = new FbParameter("@STK_PRICE_ONLYDDS", FbDbType.Double);
                FbParameter new_STK_SUM = new FbParameter("@STK_SUM", FbDbType.Double);
                FbParameter new_BASICSELLACTIVE = new FbParameter("@BASICSELLACTIVE", FbDbType.Integer);
                FbParameter new_BASICSELLPRICE_NODDS = new FbParameter("@BASICSELLPRICE_NODDS", FbDbType.Double);
                FbParameter new_BASICSELLPRICE = new FbParameter("@BASICSELLPRICE", FbDbType.Double);
                FbParameter new_PRICESTATUS = new FbParameter("@PRICESTATUS", FbDbType.Integer);
                FbParameter new_PRICECODE = new FbParameter("@PRICECODE", FbDbType.Integer);
                FbParameter new_PARTIDA = new FbParameter("@PARTIDA", FbDbType.VarChar);
                FbParameter new_SUB_ID = new FbParameter("@SUB_ID", FbDbType.Integer);
                FbParameter new_KASA_ID = new FbParameter("@KASA_ID", FbDbType.Integer);
                FbParameter new_STK_LASTBUYPRICE = new FbParameter("@STK_LASTBUYPRICE", FbDbType.Double);
                FbParameter new_STOCK_SERVICE = new FbParameter("@STOCK_SERVICE", FbDbType.Integer);
                FbParameter new_STK_NAME = new FbParameter("@STK_NAME", FbDbType.VarChar);
                FbParameter new_STK_FACTURNAME = new FbParameter("@STK_FACTURNAME", FbDbType.VarChar);
                FbParameter new_PRICE_WITHDDS = new FbParameter("@PRICE_WITHDDS", FbDbType.VarChar);
                FbParameter new_STK_DDSGROUP = new FbParameter("@STK_DDSGROUP", FbDbType.Integer);
                FbParameter new_PRICING = new FbParameter("@PRICING", FbDbType.SmallInt);
                FbParameter new_PRICEFACTOR = new FbParameter("@PRICEFACTOR", FbDbType.Double);
                FbParameter new_VSIGN = new FbParameter("@VSIGN", FbDbType.VarChar);
                FbParameter new_VCURS = new FbParameter("@VCURS", FbDbType.Double);
                FbParameter new_STKWARRANTY = new FbParameter("@STKWARRANTY", FbDbType.Integer);
                FbParameter new_VALUTI_IDNUMB = new FbParameter("@VALUTI_IDNUMB", FbDbType.Integer);
                FbParameter new_PRINTQ = new FbParameter("@PRINTQ", FbDbType.Double);
                FbParameter new_ORDERNUMB = new FbParameter("@ORDERNUMB", FbDbType.Integer);
                FbParameter new_CONSIGNEX_IDNUMB = new FbParameter("@CONSIGNEX_IDNUMB", FbDbType.Integer);
                FbParameter new_USERID = new FbParameter("@USERID", FbDbType.Integer);
                FbParameter new_PCNAME = new FbParameter("@PCNAME", FbDbType.VarChar);
                FbParameter new_PP_IDNUMB = new FbParameter("@PP_IDNUMB", FbDbType.Integer);
                FbParameter new_KASBUF_IDNUMB = new FbParameter("@KASBUF_IDNUMB", FbDbType.Integer);
                FbParameter new_STK_ACTION = new FbParameter("@STK_ACTION", FbDbType.Double);
                FbParameter new_BONUSPOINT = new FbParameter("@BONUSPOINT", FbDbType.Double);
                FbParameter new_BONUS_PRICE = new FbParameter("@BONUS_PRICE", FbDbType.Double);
                FbParameter new_BARCODE = new FbParameter("@BARCODE", FbDbType.VarChar);
                FbParameter new_STK_QINPACK = new FbParameter("@STK_QINPACK", FbDbType.Double);
                FbParameter new_SELL1 = new FbParameter("@SELL1", FbDbType.Double);
                FbParameter new_SELL2 = new FbParameter("@SELL2", FbDbType.Double);
                FbParameter new_SELL3 = new FbParameter("@SELL3", FbDbType.Double);
                FbParameter new_QNT2 = new FbParameter("@QNT2", FbDbType.Double);
                FbParameter new_QNT3 = new FbParameter("@QNT3", FbDbType.Double);
                FbParameter new_MEASURE_IDNUMB = new FbParameter("@MEASURE_IDNUMB", FbDbType.Integer);
                FbParameter new_MEASURE_NAME = new FbParameter("@MEASURE_NAME", FbDbType.VarChar);
                FbParameter new_PDISCOUNT = new FbParameter("@PDISCOUNT", FbDbType.Double);
                FbParameter new_STOREPOS = new FbParameter("@STOREPOS", FbDbType.Integer);
                FbParameter new_SERTIFNO = new FbParameter("@SERTIFNO", FbDbType.VarChar);
                FbParameter new_GODNOST = new FbParameter("@GODNOST", FbDbType.VarChar);
                FbParameter new_RECORD_TYPE = new FbParameter("@RECORD_TYPE", FbDbType.SmallInt);
                FbParameter new_STK_SUMBASICSELL = new FbParameter("@STK_SUMBASICSELL", FbDbType.Double);
                FbParameter new_HOTELRESERVATION_ID = new FbParameter("@HOTELRESERVATION_ID", FbDbType.Integer);
                FbParameter new_FREEPRICEACTIVATED = new FbParameter("@FREEPRICEACTIVATED", FbDbType.SmallInt);
                FbParameter new_COUNTERACTIVATED = new FbParameter("@COUNTERACTIVATED", FbDbType.SmallInt);
                FbParameter new_IN_MP = new FbParameter("@IN_MP", FbDbType.VarChar);
                FbParameter new_ACTIVE_KAS_ACCOUNT = new FbParameter("@ACTIVE_KAS_ACCOUNT", FbDbType.Integer);
                FbParameter new_ARTICLE_COLOR = new FbParameter("@ARTICLE_COLOR", FbDbType.VarChar);
                FbParameter new_ARTICLE_SIZE_STR = new FbParameter("@ARTICLE_SIZE_STR", FbDbType.VarChar);
                FbParameter new_KAT_NUMBER = new FbParameter("@KAT_NUMBER", FbDbType.VarChar);
                FbParameter new_SubQuantity = new FbParameter("@SubQuantity", FbDbType.Double);
                FbParameter new_MODULE = new FbParameter("@MODULE", FbDbType.SmallInt);
                FbParameter new_TYPEOTSTUPKA = new FbParameter("@TYPEOTSTUPKA", FbDbType.SmallInt);
                FbParameter new_PARTIDA_LOCATION_ID = new FbParameter("@PARTIDA_LOCATION_ID", FbDbType.Integer);


                // The parameters are added to cmd once, outside the loop, and stay attached for
                // every execution. Because they persist, a value left unassigned in some pass
                // would be sent again from the previous line, so the loop sets every one of them
                // on each pass.
                cmd.Parameters.Add(new_KASA_IDNUMB);
                cmd.Parameters.Add(new_INSERT_DATE);
                cmd.Parameters.Add(new_STK_IDNUMB_STOCKS);
                cmd.Parameters.Add(new_STK_SELLQ);
                cmd.Parameters.Add(new_STK_INTEGERQFLAG);
                cmd.Parameters.Add(new_STK_DDS);
                cmd.Parameters.Add(new_STK_PRICE_NODDS);
                cmd.Parameters.Add(new_STK_PRICE_ONLYDDS);
                cmd.Parameters.Add(new_STK_SUM);
                cmd.Parameters.Add(new_BASICSELLACTIVE);
                cmd.Parameters.Add(new_BASICSELLPRICE_NODDS);
                cmd.Parameters.Add(new_BASICSELLPRICE);
                cmd.Parameters.Add(new_PRICESTATUS);
                cmd.Parameters.Add(new_PRICECODE);
                cmd.Parameters.Add(new_PARTIDA);
                cmd.Parameters.Add(new_SUB_ID);
                cmd.Parameters.Add(new_KASA_ID);
                cmd.Parameters.Add(new_STK_LASTBUYPRICE);
                cmd.Parameters.Add(new_STOCK_SERVICE);
                cmd.Parameters.Add(new_STK_NAME);
                cmd.Parameters.Add(new_STK_FACTURNAME);
                cmd.Parameters.Add(new_PRICE_WITHDDS);
                cmd.Parameters.Add(new_STK_DDSGROUP);
                cmd.Parameters.Add(new_PRICING);
                cmd.Parameters.Add(new_PRICEFACTOR);
                cmd.Parameters.Add(new_VSIGN);
                cmd.Parameters.Add(new_VCURS);
                cmd.Parameters.Add(new_STKWARRANTY);
                cmd.Parameters.Add(new_VALUTI_IDNUMB);
                cmd.Parameters.Add(new_PRINTQ);
                cmd.Parameters.Add(new_ORDERNUMB);
                cmd.Parameters.Add(new_CONSIGNEX_IDNUMB);
                cmd.Parameters.Add(new_USERID);
                cmd.Parameters.Add(new_PCNAME);
                cmd.Parameters.Add(new_PP_IDNUMB);
                cmd.Parameters.Add(new_KASBUF_IDNUMB);
                cmd.Parameters.Add(new_STK_ACTION);
                cmd.Parameters.Add(new_BONUSPOINT);
                cmd.Parameters.Add(new_BONUS_PRICE);
                cmd.Parameters.Add(new_BARCODE);
                cmd.Parameters.Add(new_STK_QINPACK);
                cmd.Parameters.Add(new_SELL1);
                cmd.Parameters.Add(new_SELL2);
                cmd.Parameters.Add(new_SELL3);
                cmd.Parameters.Add(new_QNT2);
                cmd.Parameters.Add(new_QNT3);
                cmd.Parameters.Add(new_MEASURE_IDNUMB);
                cmd.Parameters.Add(new_MEASURE_NAME);
                cmd.Parameters.Add(new_PDISCOUNT);
                cmd.Parameters.Add(new_STOREPOS);
                cmd.Parameters.Add(new_SERTIFNO);
                cmd.Parameters.Add(new_GODNOST);
                cmd.Parameters.Add(new_RECORD_TYPE);
                cmd.Parameters.Add(new_STK_SUMBASICSELL);
                cmd.Parameters.Add(new_HOTELRESERVATION_ID);
                cmd.Parameters.Add(new_FREEPRICEACTIVATED);
                cmd.Parameters.Add(new_COUNTERACTIVATED);
                cmd.Parameters.Add(new_IN_MP);
                cmd.Parameters.Add(new_ACTIVE_KAS_ACCOUNT);
                cmd.Parameters.Add(new_ARTICLE_COLOR);
                cmd.Parameters.Add(new_ARTICLE_SIZE_STR);
                cmd.Parameters.Add(new_KAT_NUMBER);
                cmd.Parameters.Add(new_SubQuantity);
                cmd.Parameters.Add(new_MODULE);
                cmd.Parameters.Add(new_TYPEOTSTUPKA);
                cmd.Parameters.Add(new_PARTIDA_LOCATION_ID);

                // One stockInfo object serves every line and is refilled by setData at the top of
                // each pass, before any of its fields are read.
                stockInfo stockinfo = new stockInfo();
                // Declared once and recomputed for each line from that line's total and its
                // stock's DDS rate.
                double ddscalc; double sum_without_dds;
                // Lines are inserted in buff order, and the generator hands out keys in that same
                // order. If any insert throws, the loop stops at that line.
                foreach (PriceBuff cur_PriceBuff in buff)
                {
                    // The lookup receives the open connection and the shared transaction by
                    // reference, so any query it issues can run in the same transaction as the
                    // inserts.
                    stockinfo.setData(db_connection, cur_PriceBuff.STK_IDNUMB_STOCKS, ref transaction);
                    // The DDS figure is computed from the buffered line total and the rate held on
                    // the stock record, so the rate always comes from stockinfo, not from the
                    // buffered line.
                    ddscalc = CalcDDS(cur_PriceBuff.STK_SUM, stockinfo.Stk_DDS, 0);
                    // The second figure is the line total minus the CalcDDS result. For example,
                    // with STK_SUM 120 and a CalcDDS result of 20, sum_without_dds is 100. Both
                    // figures are then written to the two price columns below.
                    sum_without_dds = cur_PriceBuff.STK_SUM - ddscalc;

                    // Values come from two sources. Identity, quantity, totals and sale-time
                    // details come from the buffered line. Names, DDS group, currency, warranty,
                    // barcode, measure and the tiered prices come from stockinfo as it stands at
                    // posting time.
                    new_KASA_IDNUMB.Value = cur_PriceBuff.KASA_IDNUMB;
                    new_INSERT_DATE.Value = cur_PriceBuff.INSERT_DATE;
                    new_STK_IDNUMB_STOCKS.Value = cur_PriceBuff.STK_IDNUMB_STOCKS;
                    new_STK_SELLQ.Value = cur_PriceBuff.STK_SELLQ;
                    // The integer-quantity flag, the DDS rate and the basic sell prices are read
                    // from the stock record at this moment rather than taken from what the buffer
                    // held.
                    new_STK_INTEGERQFLAG.Value = stockinfo.STK_INTEGERQFLAG;
                    new_STK_DDS.Value = stockinfo.Stk_DDS;
                    new_STK_PRICE_NODDS.Value = ddscalc;
                    new_STK_PRICE_ONLYDDS.Value = sum_without_dds;
                    // The total is stored exactly as buffered; the two DDS figures above are
                    // derived from it.
                    new_STK_SUM.Value = cur_PriceBuff.STK_SUM;
                    new_BASICSELLACTIVE.Value = stockinfo.BASICSELLACTIVE;
                    new_BASICSELLPRICE_NODDS.Value = stockinfo.BASICSELLPRICE_NODDS;
                    new_BASICSELLPRICE.Value = stockinfo.BASICSELLPRICE;
                    new_PRICESTATUS.Value = stockinfo.PRICESTATUS;
                    new_PRICECODE.Value = cur_PriceBuff.PRICECODE;
                    // PARTIDA, SUB_ID and KASA_ID pass straight through from the buffered line.
                    new_PARTIDA.Value = cur_PriceBuff.PARTIDA;
                    new_SUB_ID.Value = cur_PriceBuff.SUB_ID;
                    new_KASA_ID.Value = cur_PriceBuff.KASA_ID;
                    new_STK_LASTBUYPRICE.Value = stockinfo.STK_LASTBUYPRICE;
                    new_STOCK_SERVICE.Value = cur_PriceBuff.STOCK_SERVICE;
                    new_STK_NAME.Value = stockinfo.STK_NAME;
                    // The invoice-name column is written as an empty string for every line,
                    // whatever the stock record holds.
                    new_STK_FACTURNAME.Value = "";
                    new_PRICE_WITHDDS.Value = cur_PriceBuff.PRICE_WITHDDS;
                    new_STK_DDSGROUP.Value = stockinfo.STK_DDSGROUPID;
                    new_PRICING.Value = cur_PriceBuff.PRICING;
                    new_PRICEFACTOR.Value = cur_PriceBuff.PRICEFACTOR;
                    new_VSIGN.Value = stockinfo.VSIGN;
                    new_VCURS.Value = stockinfo.VCURS;
                    new_STKWARRANTY.Value = stockinfo.STKWARRANTY;
                    new_VALUTI_IDNUMB.Value = stockinfo.VALUTI_IDNUMB;
                    // PRINTQ, ORDERNUMB, CONSIGNEX_IDNUMB, USERID and PCNAME come from the
                    // buffered line. The PP_IDNUMB two lines below instead takes the stock's
                    // STK_PPIDNUMB.
                    new_PRINTQ.Value = cur_PriceBuff.PRINTQ;
                    new_ORDERNUMB.Value = cur_PriceBuff.ORDERNUMB;
                    new_CONSIGNEX_IDNUMB.Value = cur_PriceBuff.CONSIGNEX_IDNUMB;
                    new_USERID.Value = cur_PriceBuff.USERID;
                    new_PCNAME.Value = cur_PriceBuff.PCNAME;
                    new_PP_IDNUMB.Value = stockinfo.STK_PPIDNUMB;
                    new_KASBUF_IDNUMB.Value = cur_PriceBuff.KASBUF_IDNUMB;
                    new_STK_ACTION.Value = stockinfo.STK_ACTION;
                    new_BONUSPOINT.Value = stockinfo.BONUSPOINT;
                    new_BONUS_PRICE.Value = stockinfo.BONUS_PRICE;
                    new_BARCODE.Value = stockinfo.BarCode;
                    new_STK_QINPACK.Value = stockinfo.STK_QINPACK;
                    // SELL1 to SELL3 take the stock's three sell prices, and QNT2 and QNT3 take
                    // its STK_OTSTUPKAQ_2 and STK_OTSTUPKAQ_3 quantities.
                    new_SELL1.Value = stockinfo.STK_SELLPRICE;
                    new_SELL2.Value = stockinfo.STK_SELLPRICE_2;
                    new_SELL3.Value = stockinfo.STK_SELLPRICE_3;
                    new_QNT2.Value = stockinfo.STK_OTSTUPKAQ_2;
                    new_QNT3.Value = stockinfo.STK_OTSTUPKAQ_3;
                    new_MEASURE_IDNUMB.Value = stockinfo.MEASURE_IDNUMB;
                    new_MEASURE_NAME.Value = stockinfo.MEASURE_NAME;
                    // From here on, values come from the buffered line again, apart from the three
                    // constants at the end.
                    new_PDISCOUNT.Value = cur_PriceBuff.PDISCOUNT; 
                    new_STOREPOS.Value = cur_PriceBuff.STOREPOS;
                    new_SERTIFNO.Value = cur_PriceBuff.SERTIFNO;
                    new_GODNOST.Value = cur_PriceBuff.GODNOST;
                    // RECORD_TYPE is sent as SmallInt, so the buffered value must fit that range.
                    new_RECORD_TYPE.Value = cur_PriceBuff.RECORD_TYPE;
                    new_STK_SUMBASICSELL.Value = cur_PriceBuff.STK_SUMBASICSELL;
                    new_HOTELRESERVATION_ID.Value = cur_PriceBuff.HOTELRESERVATION_ID;
                    new_FREEPRICEACTIVATED.Value = cur_PriceBuff.FREEPRICEACTIVATED;
                    new_COUNTERACTIVATED.Value = cur_PriceBuff.COUNTERACTIVATED;
                    new_IN_MP.Value = cur_PriceBuff.IN_MP;
                    new_ACTIVE_KAS_ACCOUNT.Value = cur_PriceBuff.ACTIVE_KAS_ACCOUNT;
                    new_ARTICLE_COLOR.Value = cur_PriceBuff.ARTICLE_COLOR;
                    new_ARTICLE_SIZE_STR.Value = cur_PriceBuff.ARTICLE_SIZE_STR;
                    new_KAT_NUMBER.Value = cur_PriceBuff.KAT_NUMBER;
                    new_SubQuantity.Value = cur_PriceBuff.SubQuantity;

                    // MODULE, TYPEOTSTUPKA and PARTIDA_LOCATION_ID are written as 0 for every
                    // line, regardless of input.
                    new_MODULE.Value = 0;
                    new_TYPEOTSTUPKA.Value = 0;
                    new_PARTIDA_LOCATION_ID.Value = 0;

                    // One insert per line. If this call throws, the remaining lines are skipped
                    // and the catch rolls back the lines already inserted together with the rest
                    // of the transaction.
                    TryToExecuteSQL(ref cmd);
                }
                //New <END OF KASA> procedure declare 
                FbCommand cmd_kasaend = new FbCommand("endofkasaprice", db_connection);
                // Setting Transaction binds the procedure call to the same transaction as the
                // inserts. The rows just written are then visible to it, and everything commits or
                // rolls back as one unit.
                cmd_kasaend.Transaction = transaction;
                // With CommandType.StoredProcedure, the command text is read as the procedure
                // name, and the parameters are passed as its inputs and outputs instead of being
                // written into SQL text.
                cmd_kasaend.CommandType = CommandType.StoredProcedure;
                //////////     DEKLARACIJA POLUCHAEMIH PARAMETROV
                FbParameter in_kasaidnumb_param = new FbParameter("@IN_KASAID", FbDbType.Integer);
                // These are the inputs for endofkasaprice. Most get their values from KasaOptions
                // further down; a few are set from constants or from the clock.
                FbParameter in_subid_param = new FbParameter("@IN_SUBID", FbDbType.Integer);
                FbParameter in_kasaidnumb_param2 = new FbParameter("@IN_KASAIDNUMB", FbDbType.Integer);
                FbParameter in_doctype_param = new FbParameter("@IN_DOCTYPE", FbDbType.Integer);
                FbParameter in_stkidnumb_selbuy_param = new FbParameter("@IN_STKIDNUMB_SELBUY", FbDbType.Integer);
                FbParameter in_user_idnumb_param = new FbParameter("@IN_USER_IDNUMB", FbDbType.Integer);
                FbParameter in_cashsum_param = new FbParameter("@IN_CASHSUM", FbDbType.Double);
                FbParameter in_cashsum2_param = new FbParameter("@IN_CASHSUM2", FbDbType.Double);
                FbParameter in_cashsum3_param = new FbParameter("@IN_CASHSUM3", FbDbType.Double);
                FbParameter in_cashsum4_param = new FbParameter("@IN_CASHSUM4", FbDbType.Double);
                FbParameter in_cashdds_param = new FbParameter("@IN_CASHDDS", FbDbType.Double);
                FbParameter in_cashdds2_param = new FbParameter("@IN_CASHDDS2", FbDbType.Double);
                FbParameter in_cashdds3_param = new FbParameter("@IN_CASHDDS3", FbDbType.Double);
                FbParameter in_cashdds4_param = new FbParameter("@IN_CASHDDS4", FbDbType.Double);
                FbParameter in_paysum_param = new FbParameter("@IN_PAYSUM", FbDbType.Double);
                FbParameter in_paysum2_param = new FbParameter("@IN_PAYSUM2", FbDbType.Double);
                FbParameter in_paysum3_param = new FbParameter("@IN_PAYSUM3", FbDbType.Double);
                FbParameter in_paysum4_param = new FbParameter("@IN_PAYSUM4", FbDbType.Double);
                FbParameter in_s_k_param = new FbParameter("@IN_S_TO_K", FbDbType.SmallInt);
                FbParameter in_paytype_param = new FbParameter("@IN_PAYTYPE", FbDbType.Integer);
                FbParameter in_paymenttype_param = new FbParameter("@IN_PAYMENTTYPE", FbDbType.SmallInt);
                FbParameter in_sb_submolname_param = new FbParameter("@IN_SB_SUBMOLNAME", FbDbType.VarChar);
                FbParameter in_warprint_param = new FbParameter("@IN_WARPRINT", FbDbType.Char);
                FbParameter in_docsubtype_param = new FbParameter("@IN_DOCSUBTYPE", FbDbType.Integer);
                FbParameter in_allownegativeq_param = new FbParameter("@IN_ALLOWNEGATIVEQ", FbDbType.SmallInt);
                FbParameter in_allownegativefq_param = new FbParameter("@IN_ALLOWNEGATIVEFQ", FbDbType.SmallInt);
                FbParameter act_pcname_param = new FbParameter("@ACT_PCNAME", FbDbType.Integer);
                FbParameter in_pcname = new FbParameter("@PCNAME", FbDbType.VarChar);
                FbParameter in_pricenote_param = new FbParameter("@IN_PRICENOTE", FbDbType.VarChar);
                FbParameter in_chkpriceafternow_param = new FbParameter("@IN_CHKPRICEAFTERNOW", FbDbType.VarChar);
                FbParameter in_plasior_distrib_id = new FbParameter("@DISTRIB_ID", FbDbType.Integer);
                FbParameter in_plasior_object_id = new FbParameter("@OBJECT_ID", FbDbType.Integer);
                FbParameter in_document_q = new FbParameter("@IN_DOCUMENT_Q", FbDbType.Integer);
                FbParameter in_payedinbonuspoints = new FbParameter("@IN_PAYEDINBONUSPOINTS", FbDbType.Double);
                FbParameter in_selectedshift = new FbParameter("@IN_SELECTEDSHIFT", FbDbType.Integer);
                FbParameter in_sendtouser = new FbParameter("@SENDTOUSER_ID", FbDbType.Integer);
                FbParameter in_plasior_plasior = new FbParameter("@PLASIOR_ID", FbDbType.Integer);
                FbParameter in_lizingdocnumb_param = new FbParameter("@IN_LIZINGDOCNUMB", FbDbType.Double);
                FbParameter in_lizing_percentoskypiavane = new FbParameter("@IN_LIZING_PERCENTOSKYPIAVANE", FbDbType.Double);
                FbParameter in_lizingsessionid_param = new FbParameter("@IN_LIZINGSESSIONID", FbDbType.Integer);
                // These VarChar parameters carry an explicit size (40, 50, 100, 30 or 80) that
                // declares their maximum length. The other VarChar inputs leave the size unset.
                FbParameter in_addpaytypenumber_param = new FbParameter("@IN_ADDPAYTYPENUMBER", FbDbType.VarChar, 40);
                FbParameter in_addpaytypeclientname_param = new FbParameter("@IN_ADDPAYTYPECLIENTNAME", FbDbType.VarChar, 50);
                FbParameter in_addpaytypebankname_param = new FbParameter("@IN_ADDPAYTYPEBANKNAME", FbDbType.VarChar, 100);
                FbParameter in_addpaytypeexpdate_param = new FbParameter("@IN_ADDPAYTYPEEXPDATE", FbDbType.VarChar, 40);
                FbParameter in_lizingoverpaysum_param = new FbParameter("@IN_LIZINGOVERPAYSUM", FbDbType.Double);
                FbParameter in_lizingoverpaypercent_param = new FbParameter("@IN_LIZINGOVERPAYPERCENT", FbDbType.Double);
                FbParameter in_allowoutdate_param = new FbParameter("@IN_ALLOWOUTDATE", FbDbType.SmallInt);
                FbParameter in_outdocdate_param = new FbParameter("@IN_OUTDOCDATE", FbDbType.Date);
                FbParameter in_calcavgbuy_param = new FbParameter("@IN_CALCAVGBUY", FbDbType.SmallInt);
                FbParameter in_addpaytype_param = new FbParameter("@IN_ADDPAYTYPE", FbDbType.SmallInt);
                FbParameter in_addpaysum_param = new FbParameter("@IN_ADDPAYSUM", FbDbType.Double);
                FbParameter in_sendtoplasior_param = new FbParameter("@IN_SENDTOPLASIOR", FbDbType.SmallInt);
                FbParameter in_lastpayday = new FbParameter("@IN_LASTPAYDAY", FbDbType.Date);
                FbParameter in_separatestornoinvoice = new FbParameter("@IN_SEPARATESTORNOINVOICE", FbDbType.SmallInt);
                FbParameter in_metro_in_stocknumber = new FbParameter("@IN_METRO_IN_STOCKNUMBER", FbDbType.VarChar, 30);
                FbParameter in_metro_numb_order = new FbParameter("@IN_METRO_NUMB_ORDER", FbDbType.VarChar, 30);
                FbParameter in_metro_numb_post = new FbParameter("@IN_METRO_NUMB_POST", FbDbType.VarChar, 30);
                FbParameter in_metro_pyln_nom = new FbParameter("@IN_METRO_PYLN_NOM", FbDbType.VarChar, 80);
                FbParameter in_stock_operation_in_charge = new FbParameter("@IN_STOCK_OPERATION_IN_CHARGE", FbDbType.VarChar, 80);
                // Several parameter names here and below are lowercase, while most of the others
                // are uppercase.
                FbParameter in_metro_date = new FbParameter("@in_metro_date", FbDbType.Date);
                FbParameter in_client_invoice_type = new FbParameter("@IN_CLIENT_INVOICE_TYPE", FbDbType.SmallInt);
                FbParameter in_stk_idnumb_edit_document = new FbParameter("@IN_STK_IDNUMB_EDIT_DOCUMENT", FbDbType.BigInt);
                FbParameter in_active_kas_account = new FbParameter("@IN_ACTIVE_KAS_ACCOUNT", FbDbType.Integer);
                FbParameter in_paytype_info = new FbParameter("@IN_PAYTYPE_INFO", FbDbType.Integer);
                FbParameter in_check_dokument = new FbParameter("@IN_CHECK_DOKUMENT", FbDbType.Integer);
                FbParameter in_free_invoice_session = new FbParameter("@in_free_invoice_session", FbDbType.Integer);
                FbParameter in_ReserveStock_subid = new FbParameter("@in_ReserveStock_subid", FbDbType.Integer);
                FbParameter in_id_hotelroom = new FbParameter("@in_id_hotelroom", FbDbType.Integer);
                FbParameter in_hotel_finish = new FbParameter("@in_hotel_finish", FbDbType.SmallInt);
                FbParameter in_hotelguest = new FbParameter("@hotelguest_id", FbDbType.Integer);
                FbParameter in_predplateno = new FbParameter("@predplateno", FbDbType.Double);
                FbParameter in_servizid = new FbParameter("@serviz_id", FbDbType.Integer);
                FbParameter in_automobileid = new FbParameter("@automobile_id", FbDbType.Integer);
                FbParameter in_module_param = new FbParameter("@in_module", FbDbType.SmallInt);
                FbParameter in_send_to_kasa_razpiska = new FbParameter("@SENDKASARAZPISKA", FbDbType.SmallInt);
                FbParameter in_palmdocnumb = new FbParameter("@PALMDOCNUMB", FbDbType.Double);
                FbParameter in_kred_faktnumb_doc = new FbParameter("@KRED_FAKTNUMB_DOC", FbDbType.Double);
                FbParameter in_kred_faktdate = new FbParameter("@KRED_FAKTDATE", FbDbType.TimeStamp);
                FbParameter in_kred_reason = new FbParameter("@KRED_REASON", FbDbType.VarChar, 40);
                FbParameter in_bank_id = new FbParameter("@BANK_ID", FbDbType.Integer);
                FbParameter in_wrapstock_subid = new FbParameter("@IN_WRAPSTOCK_SUBID", FbDbType.Integer);
                FbParameter in_oldclientnumb = new FbParameter("@OLDCLIENTNUMB", FbDbType.Integer);
                FbParameter in_newclientnumb = new FbParameter("@NEWCLIENTNUMB", FbDbType.Integer);
                FbParameter in_cash_with_dds = new FbParameter("@IN_CASH_WITH_DDS", FbDbType.Double);
                FbParameter in_cash_no_dds = new FbParameter("@IN_CASH_NO_DDS", FbDbType.Double);
                FbParameter in_cash_dds = new FbParameter("@IN_CASH_DDS", FbDbType.Double);
                FbParameter in_act_username = new FbParameter("@ACT_USERNAME", FbDbType.Integer);
                FbParameter in_ddstype = new FbParameter("@DDS_TYPE", FbDbType.Integer);
                //////////     DEKLARACIJA POLUCHAEMIH PARAMETROV
                //////////     DEKLARACIJA VIHODNIH PARAMETROV
                FbParameter out_doc_date_param = new FbParameter("@out_doc_date", FbDbType.TimeStamp);
                // These are the output parameters. Their BigInt, Double, Integer and SmallInt
                // types line up with the NotNull_Int64, notnull_double, notnull_int and
                // notnull_short helpers used to read them after the call.
                FbParameter out_kpidnumb_param = new FbParameter("@out_kpidnumb", FbDbType.BigInt);
                FbParameter out_knumb_param = new FbParameter("@out_knumb", FbDbType.Double);
                FbParameter out_pricenumb_param = new FbParameter("@out_pricenumb", FbDbType.Double);
                FbParameter out_invoicenumb_param = new FbParameter("@out_invoicenumb", FbDbType.Double);
                FbParameter out_vouchernumb_param = new FbParameter("@out_vouchernumb", FbDbType.Double);
                FbParameter out_warnumber_param = new FbParameter("@out_warnumber", FbDbType.Double);
                FbParameter out_commercialsnumb_param = new FbParameter("@out_commercialsnumb", FbDbType.Double);
                FbParameter out_repnumb_param = new FbParameter("@out_repnumb", FbDbType.Double);
                FbParameter out_firstlizingdoc_param = new FbParameter("@out_firstlizingdoc", FbDbType.Integer);
                FbParameter storno_cashsum_param = new FbParameter("@storno_cashsum", FbDbType.Double);
                FbParameter storno_cashsum2_param = new FbParameter("@storno_cashsum2", FbDbType.Double);
                FbParameter storno_cashsum3_param = new FbParameter("@storno_cashsum3", FbDbType.Double);
                FbParameter storno_cashsum4_param = new FbParameter("@storno_cashsum4", FbDbType.Double);
                FbParameter storno_cash_dds_param = new FbParameter("@storno_cash_dds", FbDbType.Double);
                FbParameter storno_cash_dds2_param = new FbParameter("@storno_cash_dds2", FbDbType.Double);
                FbParameter storno_cash_dds3_param = new FbParameter("@storno_cash_dds3", FbDbType.Double);
                FbParameter storno_cash_dds4_param = new FbParameter("@storno_cash_dds4", FbDbType.Double);
                FbParameter out_stornodocidnumb_param = new FbParameter("@out_stornodocidnumb", FbDbType.BigInt);
                FbParameter out_stornodoctype_param = new FbParameter("@out_stornodoctype", FbDbType.SmallInt);
                //////////     DEKLARACIJA VIHODNIH PARAMETROV

                out_doc_date_param.Direction = ParameterDirection.Output;
                // Marking these as Output makes the provider fill their Value from the procedure's
                // results when the command runs. Without it they would keep the default Input
                // direction and be sent as inputs.
                out_kpidnumb_param.Direction = ParameterDirection.Output;
                out_knumb_param.Direction = ParameterDirection.Output;
                out_pricenumb_param.Direction = ParameterDirection.Output;
                out_invoicenumb_param.Direction = ParameterDirection.Output;
                out_vouchernumb_param.Direction = ParameterDirection.Output;
                out_warnumber_param.Direction = ParameterDirection.Output;
                out_commercialsnumb_param.Direction = ParameterDirection.Output;
                out_repnumb_param.Direction = ParameterDirection.Output;
                out_firstlizingdoc_param.Direction = ParameterDirection.Output;
                storno_cashsum_param.Direction = ParameterDirection.Output;
                storno_cashsum2_param.Direction = ParameterDirection.Output;
                storno_cashsum3_param.Direction = ParameterDirection.Output;
                storno_cashsum4_param.Direction = ParameterDirection.Output;
                storno_cash_dds_param.Direction = ParameterDirection.Output;
                storno_cash_dds2_param.Direction = ParameterDirection.Output;
                storno_cash_dds3_param.Direction = ParameterDirection.Output;
                storno_cash_dds4_param.Direction = ParameterDirection.Output;
                out_stornodocidnumb_param.Direction = ParameterDirection.Output;
                out_stornodoctype_param.Direction = ParameterDirection.Output;

                // Inputs are copied one to one from KasaOptions, and the field names mirror the
                // parameter names. A new procedure input therefore needs a KasaOptions field, a
                // parameter, an assignment here and an Add below.
                in_kasaidnumb_param.Value = KasaOptions.IN_KASAID;
                in_subid_param.Value = KasaOptions.IN_SUBID;
                in_kasaidnumb_param2.Value = KasaOptions.IN_KASAIDNUMB;
                in_doctype_param.Value = KasaOptions.IN_DOCTYPE;
                in_stkidnumb_selbuy_param.Value = KasaOptions.IN_STKIDNUMB_SELBUY;
                in_user_idnumb_param.Value = KasaOptions.IN_USER_IDNUMB;
                in_cashsum_param.Value = KasaOptions.IN_CASHSUM;
                in_cashsum2_param.Value = KasaOptions.IN_CASHSUM2;
                in_cashsum3_param.Value = KasaOptions.IN_CASHSUM3;
                in_cashsum4_param.Value = KasaOptions.IN_CASHSUM4;
                in_cashdds_param.Value = KasaOptions.IN_CASHDDS;
                in_cashdds2_param.Value = KasaOptions.IN_CASHDDS2;
                in_cashdds3_param.Value = KasaOptions.IN_CASHDDS3;
                in_cashdds4_param.Value = KasaOptions.IN_CASHDDS4;
                in_paysum_param.Value = KasaOptions.IN_PAYSUM;
                in_paysum2_param.Value = KasaOptions.IN_PAYSUM2;
                in_paysum3_param.Value = KasaOptions.IN_PAYSUM3;
                in_paysum4_param.Value = KasaOptions.IN_PAYSUM4;
                in_s_k_param.Value = KasaOptions.IN_S_TO_K;
                in_paytype_param.Value = KasaOptions.IN_PAYTYPE;
                in_paymenttype_param.Value = KasaOptions.IN_PAYMENTTYPE;
                in_sb_submolname_param.Value = KasaOptions.IN_SB_SUBMOLNAME;
                in_warprint_param.Value = KasaOptions.IN_WARPRINT;
                in_docsubtype_param.Value = KasaOptions.IN_DOCSUBTYPE;
                in_allownegativeq_param.Value = KasaOptions.IN_ALLOWNEGATIVEQ;
                in_allownegativefq_param.Value = KasaOptions.IN_ALLOWNEGATIVEFQ;
                // ACT_PCNAME is declared Integer while PCNAME is VarChar, and both take their
                // values from KasaOptions.
                act_pcname_param.Value = KasaOptions.ACT_PCNAME;
                in_pcname.Value = KasaOptions.PCNAME;
                in_pricenote_param.Value = KasaOptions.IN_PRICENOTE;
                in_chkpriceafternow_param.Value = KasaOptions.IN_CHKPRICEAFTERNOW;
                in_plasior_distrib_id.Value = KasaOptions.DISTRIB_ID;
                in_plasior_object_id.Value = KasaOptions.OBJECT_ID;
                in_document_q.Value = KasaOptions.IN_DOCUMENT_Q;
                in_payedinbonuspoints.Value = KasaOptions.IN_PAYEDINBONUSPOINTS;
                in_selectedshift.Value = KasaOptions.IN_SELECTEDSHIFT;
                in_sendtouser.Value = KasaOptions.SENDTOUSER_ID;
                in_plasior_plasior.Value = KasaOptions.PLASIOR_ID;
                in_lizingdocnumb_param.Value = KasaOptions.IN_LIZINGDOCNUMB;
                in_lizing_percentoskypiavane.Value = KasaOptions.IN_LIZING_PERCENTOSKYPIAVANE;
                in_lizingsessionid_param.Value = KasaOptions.IN_LIZINGSESSIONID;
                in_addpaytypenumber_param.Value = KasaOptions.IN_ADDPAYTYPENUMBER;
                in_addpaytypeclientname_param.Value = KasaOptions.IN_ADDPAYTYPECLIENTNAME;
                in_addpaytypebankname_param.Value = KasaOptions.IN_ADDPAYTYPEBANKNAME;
                in_addpaytypeexpdate_param.Value = KasaOptions.IN_ADDPAYTYPEEXPDATE;
                in_lizingoverpaysum_param.Value = KasaOptions.IN_LIZINGOVERPAYSUM;
                in_lizingoverpaypercent_param.Value = KasaOptions.IN_LIZINGOVERPAYPERCENT;
                in_allowoutdate_param.Value = KasaOptions.IN_ALLOWOUTDATE;
                in_outdocdate_param.Value = KasaOptions.IN_OUTDOCDATE;
                in_calcavgbuy_param.Value = KasaOptions.IN_CALCAVGBUY;
                in_addpaytype_param.Value = KasaOptions.IN_ADDPAYTYPE;
                in_addpaysum_param.Value = KasaOptions.IN_ADDPAYSUM;
                in_sendtoplasior_param.Value = KasaOptions.IN_SENDTOPLASIOR;
                in_lastpayday.Value = KasaOptions.IN_LASTPAYDAY;
                in_separatestornoinvoice.Value = KasaOptions.IN_SEPARATESTORNOINVOICE;
                in_metro_in_stocknumber.Value = KasaOptions.IN_METRO_IN_STOCKNUMBER;
                in_metro_numb_order.Value = KasaOptions.IN_METRO_NUMB_ORDER;
                in_metro_numb_post.Value = KasaOptions.IN_METRO_NUMB_POST;
                in_metro_pyln_nom.Value = KasaOptions.IN_METRO_PYLN_NOM;
                in_stock_operation_in_charge.Value = KasaOptions.IN_STOCK_OPERATION_IN_CHARGE;
                // in_metro_date does not come from KasaOptions. It gets the local time at the
                // moment of the call, even though the neighbouring metro values come from the
                // options.
                in_metro_date.Value = DateTime.Now;
                in_client_invoice_type.Value = KasaOptions.IN_CLIENT_INVOICE_TYPE;
                in_stk_idnumb_edit_document.Value = KasaOptions.IN_STK_IDNUMB_EDIT_DOCUMENT;
                in_active_kas_account.Value = KasaOptions.IN_ACTIVE_KAS_ACCOUNT;
                in_paytype_info.Value = KasaOptions.IN_PAYTYPE_INFO;
                in_check_dokument.Value = KasaOptions.IN_CHECK_DOKUMENT;
                // From here the values are mostly fixed. The session, guest, service, automobile,
                // credit document and wrapstock identifiers are -1. The predplateno amount,
                // module, razpiska flag, palm document and client numbers are 0, and the credit
                // reason is empty. Only the hotel-room fields, the bank id and the three cash sums
                // still come from KasaOptions.
                in_free_invoice_session.Value = -1;
                in_ReserveStock_subid.Value = KasaOptions.in_ReserveStock_subid;
                in_id_hotelroom.Value = KasaOptions.in_id_hotelroom;
                in_hotel_finish.Value = KasaOptions.in_hotel_finish;
                in_hotelguest.Value = -1;
                in_predplateno.Value = Convert.ToDouble(0);
                in_servizid.Value = -1;
                in_automobileid.Value = -1;
                in_module_param.Value = 0;
                in_send_to_kasa_razpiska.Value = 0;
                in_palmdocnumb.Value = 0;
                in_kred_faktnumb_doc.Value = -1;
                // KRED_FAKTDATE also takes the current local time rather than an option value.
                in_kred_faktdate.Value = DateTime.Now;
                in_kred_reason.Value = "";
                in_bank_id.Value = KasaOptions.bankID;
                in_wrapstock_subid.Value = -1;
                in_oldclientnumb.Value = 0;
                in_newclientnumb.Value = 0;
                // The three cash figures with DDS, without DDS and DDS alone come from the options
                // as given; they are not recomputed from the inserted lines.
                in_cash_with_dds.Value = KasaOptions.IN_CASH_WITH_DDS;
                in_cash_no_dds.Value = KasaOptions.IN_CASH_NO_DDS;
                in_cash_dds.Value = KasaOptions.IN_CASH_DDS;
                // ACT_USERNAME is always 1 and DDS_TYPE is always 0 for this call.
                in_act_username.Value = 1;
                in_ddstype.Value = 0;

                // All inputs are added before any output, in the same order in which they were
                // declared above.
                cmd_kasaend.Parameters.Add(in_kasaidnumb_param);
                cmd_kasaend.Parameters.Add(in_subid_param);
                cmd_kasaend.Parameters.Add(in_kasaidnumb_param2);
                cmd_kasaend.Parameters.Add(in_doctype_param);
                cmd_kasaend.Parameters.Add(in_stkidnumb_selbuy_param);
                cmd_kasaend.Parameters.Add(in_user_idnumb_param);
                cmd_kasaend.Parameters.Add(in_cashsum_param);
                cmd_kasaend.Parameters.Add(in_cashsum2_param);
                cmd_kasaend.Parameters.Add(in_cashsum3_param);
                cmd_kasaend.Parameters.Add(in_cashsum4_param);
                cmd_kasaend.Parameters.Add(in_cashdds_param);
                cmd_kasaend.Parameters.Add(in_cashdds2_param);
                cmd_kasaend.Parameters.Add(in_cashdds3_param);
                cmd_kasaend.Parameters.Add(in_cashdds4_param);
                cmd_kasaend.Parameters.Add(in_paysum_param);
                cmd_kasaend.Parameters.Add(in_paysum2_param);
                cmd_kasaend.Parameters.Add(in_paysum3_param);
                cmd_kasaend.Parameters.Add(in_paysum4_param);
                cmd_kasaend.Parameters.Add(in_s_k_param);
                cmd_kasaend.Parameters.Add(in_paytype_param);
                cmd_kasaend.Parameters.Add(in_paymenttype_param);
                cmd_kasaend.Parameters.Add(in_sb_submolname_param);
                cmd_kasaend.Parameters.Add(in_warprint_param);
                cmd_kasaend.Parameters.Add(in_docsubtype_param);
                cmd_kasaend.Parameters.Add(in_allownegativeq_param);
                cmd_kasaend.Parameters.Add(in_allownegativefq_param);
                cmd_kasaend.Parameters.Add(act_pcname_param);
                cmd_kasaend.Parameters.Add(in_pcname);
                cmd_kasaend.Parameters.Add(in_pricenote_param);
                cmd_kasaend.Parameters.Add(in_chkpriceafternow_param);
                cmd_kasaend.Parameters.Add(in_plasior_distrib_id);
                cmd_kasaend.Parameters.Add(in_plasior_object_id);
                cmd_kasaend.Parameters.Add(in_document_q);
                cmd_kasaend.Parameters.Add(in_payedinbonuspoints);
                cmd_kasaend.Parameters.Add(in_selectedshift);
                cmd_kasaend.Parameters.Add(in_sendtouser);
                cmd_kasaend.Parameters.Add(in_plasior_plasior);
                cmd_kasaend.Parameters.Add(in_lizingdocnumb_param);
                cmd_kasaend.Parameters.Add(in_lizing_percentoskypiavane);
                cmd_kasaend.Parameters.Add(in_lizingsessionid_param);
                cmd_kasaend.Parameters.Add(in_addpaytypenumber_param);
                cmd_kasaend.Parameters.Add(in_addpaytypeclientname_param);
                cmd_kasaend.Parameters.Add(in_addpaytypebankname_param);
                cmd_kasaend.Parameters.Add(in_addpaytypeexpdate_param);
                cmd_kasaend.Parameters.Add(in_lizingoverpaysum_param);
                cmd_kasaend.Parameters.Add(in_lizingoverpaypercent_param);
                cmd_kasaend.Parameters.Add(in_allowoutdate_param);
                cmd_kasaend.Parameters.Add(in_outdocdate_param);
                cmd_kasaend.Parameters.Add(in_calcavgbuy_param);
                cmd_kasaend.Parameters.Add(in_addpaytype_param);
                cmd_kasaend.Parameters.Add(in_addpaysum_param);
                cmd_kasaend.Parameters.Add(in_sendtoplasior_param);
                cmd_kasaend.Parameters.Add(in_lastpayday);
                cmd_kasaend.Parameters.Add(in_separatestornoinvoice);
                cmd_kasaend.Parameters.Add(in_metro_in_stocknumber);
                cmd_kasaend.Parameters.Add(in_metro_numb_order);
                cmd_kasaend.Parameters.Add(in_metro_numb_post);
                cmd_kasaend.Parameters.Add(in_metro_pyln_nom);
                cmd_kasaend.Parameters.Add(in_stock_operation_in_charge);
                cmd_kasaend.Parameters.Add(in_metro_date);
                cmd_kasaend.Parameters.Add(in_client_invoice_type);
                cmd_kasaend.Parameters.Add(in_stk_idnumb_edit_document);
                cmd_kasaend.Parameters.Add(in_active_kas_account);
                cmd_kasaend.Parameters.Add(in_paytype_info);
                cmd_kasaend.Parameters.Add(in_check_dokument);
                cmd_kasaend.Parameters.Add(in_free_invoice_session);
                cmd_kasaend.Parameters.Add(in_ReserveStock_subid);
                cmd_kasaend.Parameters.Add(in_id_hotelroom);
                cmd_kasaend.Parameters.Add(in_hotel_finish);
                cmd_kasaend.Parameters.Add(in_hotelguest);
                cmd_kasaend.Parameters.Add(in_predplateno);
                cmd_kasaend.Parameters.Add(in_servizid);
                cmd_kasaend.Parameters.Add(in_automobileid);
                cmd_kasaend.Parameters.Add(in_module_param);
                cmd_kasaend.Parameters.Add(in_send_to_kasa_razpiska);
                cmd_kasaend.Parameters.Add(in_palmdocnumb);
                cmd_kasaend.Parameters.Add(in_kred_faktnumb_doc);
                cmd_kasaend.Parameters.Add(in_kred_faktdate);
                cmd_kasaend.Parameters.Add(in_kred_reason);
                cmd_kasaend.Parameters.Add(in_bank_id);
                cmd_kasaend.Parameters.Add(in_wrapstock_subid);
                cmd_kasaend.Parameters.Add(in_oldclientnumb);
                cmd_kasaend.Parameters.Add(in_newclientnumb);
                cmd_kasaend.Parameters.Add(in_cash_with_dds);
                cmd_kasaend.Parameters.Add(in_cash_no_dds);
                cmd_kasaend.Parameters.Add(in_cash_dds);
                cmd_kasaend.Parameters.Add(in_act_username);
                cmd_kasaend.Parameters.Add(in_ddstype);


                // The outputs are added last; their Value fields are read only after the call and
                // the commit.
                cmd_kasaend.Parameters.Add(out_doc_date_param);
                cmd_kasaend.Parameters.Add(out_kpidnumb_param);
                cmd_kasaend.Parameters.Add(out_knumb_param);
                cmd_kasaend.Parameters.Add(out_pricenumb_param);
                cmd_kasaend.Parameters.Add(out_invoicenumb_param);
                cmd_kasaend.Parameters.Add(out_vouchernumb_param);
                cmd_kasaend.Parameters.Add(out_warnumber_param);
                cmd_kasaend.Parameters.Add(out_commercialsnumb_param);
                cmd_kasaend.Parameters.Add(out_repnumb_param);
                cmd_kasaend.Parameters.Add(out_firstlizingdoc_param);
                cmd_kasaend.Parameters.Add(storno_cashsum_param);
                cmd_kasaend.Parameters.Add(storno_cashsum2_param);
                cmd_kasaend.Parameters.Add(storno_cashsum3_param);
                cmd_kasaend.Parameters.Add(storno_cashsum4_param);
                cmd_kasaend.Parameters.Add(storno_cash_dds_param);
                cmd_kasaend.Parameters.Add(storno_cash_dds2_param);
                cmd_kasaend.Parameters.Add(storno_cash_dds3_param);
                cmd_kasaend.Parameters.Add(storno_cash_dds4_param);
                cmd_kasaend.Parameters.Add(out_stornodocidnumb_param);
                cmd_kasaend.Parameters.Add(out_stornodoctype_param);

                // The procedure runs once, after the loop, so every inserted line is already
                // present in the transaction when it executes.
                TryToExecuteSQL(ref cmd_kasaend);
                // Commit comes before the outputs are read. The parameter objects keep the values
                // the procedure returned, so reading them after the commit still works.
                transaction.Commit();
                // Set right after Commit so that an exception from the conversions below does not
                // lead to a rollback of a committed transaction.
                is_commited = true;
                // The error is cleared again on the success path.
                result.error = "";
                // Each output goes through the helper that matches its result field. If one
                // conversion throws, the fields already set keep their new values, the rest keep
                // their defaults, and error holds the message.
                result.out_doc_date = notnull_datetime(out_doc_date_param.Value);
                result.out_kpidnumb = NotNull_Int64(out_kpidnumb_param.Value);
                result.out_knumb = notnull_double(out_knumb_param.Value);
                result.out_pricenumb = notnull_double(out_pricenumb_param.Value);
                result.out_invoicenumb = notnull_double(out_invoicenumb_param.Value);
                result.out_vouchernumb = notnull_double(out_vouchernumb_param.Value);
                result.out_warnumber = notnull_double(out_warnumber_param.Value);
                result.out_commercialsnumb = notnull_double(out_commercialsnumb_param.Value);
                result.out_repnumb = notnull_double(out_repnumb_param.Value);
                // out_firstlizingdoc is read as an int, matching its Integer parameter.
                result.out_firstlizingdoc = notnull_int(out_firstlizingdoc_param.Value);
                result.storno_cashsum = notnull_double(storno_cashsum_param.Value);
                result.storno_cashsum2 = notnull_double(storno_cashsum2_param.Value);
                result.storno_cashsum3 = notnull_double(storno_cashsum3_param.Value);
                result.storno_cashsum4 = notnull_double(storno_cashsum4_param.Value);
                result.storno_cash_dds = notnull_double(storno_cash_dds_param.Value);
                result.storno_cash_dds2 = notnull_double(storno_cash_dds2_param.Value);
                result.storno_cash_dds3 = notnull_double(storno_cash_dds3_param.Value);
                result.storno_cash_dds4 = notnull_double(storno_cash_dds4_param.Value);
                // The storno document id is read as a 64-bit value like out_kpidnumb, and its type
                // as a short, matching the BigInt and SmallInt parameters.
                result.out_stornodocidnumb = NotNull_Int64(out_stornodocidnumb_param.Value);
                result.out_stornodoctype = notnull_short(out_stornodoctype_param.Value);



            }
            catch (Exception ex)
            {
                // Reached for any failure in the lookups, the inserts, the procedure call, the
                // commit or the output conversions. The message is returned instead of rethrown.
                result.error = ex.Message.ToString();
                // Rollback only runs when Commit has not happened yet, and it undoes every KASBUF
                // insert and the procedure's work together.
                if (!is_commited)
                    transaction.Rollback();
            }
            finally
            {
                // Runs after both success and failure once the connection is open, releasing the
                // transaction and then closing and disposing the connection. The early return on
                // an open failure never reaches this block because it happens before this try.
                transaction.Dispose();
                transaction = null;
                db_connection.Close();
                db_connection.Dispose();
                db_connection = null;
            }
            // Every path that gets here returns the same struct. On success it holds the filled
            // outputs and an empty error. On failure it holds the message with either the defaults
            // or, after a commit, a partial fill.
            return result;
        }
    }
}
