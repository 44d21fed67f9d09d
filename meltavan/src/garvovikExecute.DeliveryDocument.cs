/*
 * Stages one delivery document in a Firebird database and posts it through the stored procedure
 * DOSTAVKA_FINISH, all in a single read-committed, no-wait transaction. ExecuteDostavki first
 * reads the office number. It then clears and refills the DOSTAVKI_BUFF detail rows and the
 * dostavki_header_buff header row for the caller's PC name, and finally calls the procedure, which
 * takes the office number and the same PC name. Each price and total for a detail row is derived
 * from the caller's gross price and the percentage stored for the stock item. On success the
 * method returns an empty string; on any failure it rolls everything back and returns the
 * exception message.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    public partial class garvovikExecute
    {
        /// <summary> Връща "", ако всичко е ОК след изпълнението
        /// </summary>
        public static String ExecuteDostavki(
           TInfoDostavkiBuff[] InfoDostavkiBuff,
           TInfoDostavkiExecute InfoDostavkiExecute,
           String connectionstring 
            )
        {
            // The connection is opened only inside this method and is closed and disposed in the
            // finally block below, so callers pass a connection string and never hold a connection
            // themselves.
            FbConnection FbConnection = new FbConnection(connectionstring);
            try
            {
                // Open is wrapped on its own because no transaction exists yet; a failure here has
                // nothing to roll back.
                FbConnection.Open();
            }
            catch (Exception e)
            {
                // Errors are reported through the return value, not by throwing, so callers must
                // treat any non-empty string as failure.
                return e.Message;
            }

            // ReadCommitted with RecVersion lets each statement see the latest committed version
            // of a row. NoWait makes a lock conflict raise an error at once instead of blocking,
            // and that error reaches the catch block below and rolls back the whole document.
            FbTransactionOptions DIRECT = new FbTransactionOptions();
            DIRECT.TransactionBehavior = FbTransactionBehavior.ReadCommitted | FbTransactionBehavior.RecVersion | FbTransactionBehavior.NoWait;
            // Every command below is bound to this one transaction, so the buffer deletes, the
            // inserts and the procedure call are committed or rolled back together.
            FbTransaction FbTransaction = FbConnection.BeginTransaction(DIRECT);

            try
            {
                // The office number is read before any buffer work because it is passed to
                // DOSTAVKA_FINISH as @office at the end.
                string SQL = "select OFFICENUMBER from objects";
                FbCommand cmd = new FbCommand(SQL, FbConnection, FbTransaction);
                FbDataAdapter Adp = new FbDataAdapter(cmd);

                System.Data.DataSet DS = new System.Data.DataSet();

                Adp.Fill(DS);

                // With no row in objects the document cannot be posted; the exception is caught
                // below, the transaction is rolled back and this text is returned. If objects has
                // several rows, only the first is used.
                if (DS.Tables[0].Rows.Count == 0) throw new Exception("Не е намерена информация за офиса");

                ysDataRow DR = new ysDataRow(DS.Tables[0].Rows[0]);

                // The value is read through the ysDataRow wrapper; the wrapper's own conversion
                // rules decide what a null column gives here.
                Int32 OfficeNumber = DR["OFFICENUMBER"].AsInt();
                               
                #region изтриваме старите данни, които текущия потребител е записал за машина

                // Rows left in the detail buffer by an earlier run from the same PC name are
                // removed first, so that the procedure sees only the lines inserted in this call.
                // Because this runs inside the transaction, a later failure restores those old
                // rows as well.
                cmd = new FbCommand("delete from DOSTAVKI_BUFF where PCname = @PC ", FbConnection, FbTransaction);
                FbParameter PRM = new FbParameter("@PC", FbDbType.VarChar);
                PRM.Value = InfoDostavkiExecute.PCName;
                cmd.Parameters.Add(PRM);
                cmd.ExecuteNonQuery();

                #endregion

                #region запамтяваме информацията, която ще отиде в detail

                // One buffer row is written per input element, in array order. With an empty array
                // no detail rows are written, but the header is still inserted and DOSTAVKA_FINISH
                // still runs.
                foreach (TInfoDostavkiBuff i in InfoDostavkiBuff)
                {

                    #region прочитаме информация за стоката

                    // Barcodes and percentage groups are outer-joined, so a stock item with no
                    // main, non-deleted barcode or no matching group still returns a row with
                    // those columns empty. Stock rows flagged deleterow <> 0 are excluded and
                    // count as not found.
                    SQL = @"select s.stk_idnumb, s.stk_name, bc.code, s.kat_number, 
       s.stk_sellpricenodds, s.stk_sellprice, 
       s.stk_sellprice_2nodds, s.stk_sellprice_2, 
       s.stk_sellprice_3nodds, s.stk_sellprice_3, dds.dds_idnumb, dds.dds_grpercent, 
       s.stk_partida, s.vhodiashtcontrol, s.defaultpartida,
       s.sertifno, s.withintemperature, s.storagekind, s.producer, s.namedatafirm, s.country, 
       s.numbdateveterinarydoc, s.td_number, s.transportkind, s.importer, s.namedatafirm_deliverer, s.statepacking, 
       s.additionalinfo, s.namesignatureface, s.numberofdays
 from stocks6 s 
left outer join barcodes bc on (bc.idstocks = s.stk_idnumb and bc.maincode = 1 and bc.deleted = 0)
left outer join ddsgroups dds on (dds.dds_idnumb = s.stk_ddsgroupid)
where (s.deleterow = 0) and s.stk_idnumb = @stk_idnumb ";
                    // A fresh command is built for each element. The stock key is bound as an
                    // integer parameter rather than joined into the SQL text.
                    cmd = new FbCommand(SQL, FbConnection, FbTransaction);
                    FbParameter PRM1 = new FbParameter("@stk_idnumb", FbDbType.Integer);
                    PRM1.Value = i.StockIdnumb;
                    cmd.Parameters.Add(PRM1);


                    System.Data.DataSet DS1 = new System.Data.DataSet();
                    FbDataAdapter FBA = new FbDataAdapter(cmd);
                    FBA.Fill(DS1);

                    // An unknown or deleted stock key aborts the whole document, not just this
                    // line; the message carries the key so the caller can see which input failed.
                    if (DS1.Tables[0].Rows.Count == 0) throw new Exception("Не е намерена информациа за стока с Primary key " + i.StockIdnumb.ToString());

                    // Only the first result row is used; if the barcode join yields several rows
                    // for one item, the rest are ignored.
                    ysDataRow DR1 = new ysDataRow(DS1.Tables[0].Rows[0]);


                    #endregion

                    // The caller's price is treated as the gross amount, with the percentage
                    // already included.
                    Double STK_ACCNT = i.Price;
                    // The net price is recovered by removing a percentage that is already
                    // contained in the price: net = p - p*r/(100+r). For example, price 12 with r
                    // = 20 gives 12 - 240/120 = 10. With r = 0 the net equals the gross.
                    Double STK_ACCNT_NODDS = i.Price - i.Price * DR1["dds_grpercent"].AsDouble() / (100 + DR1["dds_grpercent"].AsDouble());
                    // This is the included surcharge per unit; in the example it is 12 - 10 = 2.
                    Double EXTRA_CHARGE_WDDS = STK_ACCNT - STK_ACCNT_NODDS;


                    // Line totals are rounded to two decimals only after multiplying by quantity,
                    // so unit prices keep full precision. With quantity 3 the example gives SUM =
                    // 36 and SUM_NODDS = 30.
                    Double SUM = Math.Round(STK_ACCNT * i.Quantity, 2);
                    Double SUM_NODDS = Math.Round(STK_ACCNT_NODDS * i.Quantity, 2);


                    // Both stock flags are copied as read into the SmallInt columns
                    // VHODIASHTKONTROL and PARTIDNOST.
                    Int32 vhodiashtkontrol = DR1["vhodiashtcontrol"].AsInt();
                    Int32 partidnost = DR1["stk_partida"].AsInt();
                                        
                    // The row ID is taken from generator dostavki_buff_gen at insert time.
                    // Firebird generator increments are not undone by a rollback, so failed runs
                    // leave gaps in the IDs. Adding a column here means changing the column list,
                    // the VALUES list and the parameter setup below.
                    SQL = @"INSERT INTO DOSTAVKI_BUFF(
                         ID,STKID,STK_NAME,BARCODE,KAT_NUMBER,DELIVERYPRICENODDS,DELIVERYPRICEDDS,
                         DELIVERYPRICE_DISCOUNT,DISCOUNT_PERCENT,DOSTAVNACENA_NODDS_SUM,DOSTAVNACENA_WDDS_SUM,
                         DELIVERYPRICEWITHDDS,AVERAGEDELIVERYPRICE,SELLPRICE_01_PROFIT,SELLPRICE_01_EXTRA,
                         SELLPRICE_01_NODDS,SELLPRICE_01_DDS,SELLPRICE_01_WITHDDS,SELLPRICE_02_PROFIT,
                         SELLPRICE_02_EXTRA,SELLPRICE_02_NODDS,SELLPRICE_02_DDS,SELLPRICE_02_WITHDDS,
                         SELLPRICE_03_PROFIT,SELLPRICE_03_EXTRA,SELLPRICE_03_NODDS,SELLPRICE_03_DDS,
                         SELLPRICE_03_WITHDDS,VHODIASHTKONTROL,PARTIDNOST,QUANTITYNOW,VALUTADOSTAVKA,
                         VALUTAPRODAJBA,DDSGROUP,DDSPERCENT,STKWITHDDS,PARTIDANAME,BESTBEFORE,
                         DELIVERYDATE,DELIVERYTIME,SERTIFICATE,INTERNALTEMPERURE,PRESERVATION,
                         USEDTRANSPORT,PRODUCER,SUPPLIER,BGN,PACKAGECONDITION,COUNTRY,ADDITIONALINFO,
                         VETERINARYDOCNUM,RECEPTIONNAME,WARRNINGDAYS,NAMEDATAFIRM_DELIVERER,QUANTITY,SUM_WITHDDS,SUM_NODDS,
                         USER_ID,PCNAME,TIPDOSTAVKA,CURS_BUY,SUBTIP,RAZHOD_ID,RAZHOD,RAZHOD_WDDS,
                         RAZHOD_SUM,SUM_DELIVERYPRICE,SUM_DELIVERYPRICE_NODDS,SUM_DELIVERYPRICE_WDDS,
                         SUM_RAZHOD,SUM_DISCOUNT,DOSTAVNACENA_NODDS_ONLY,COLUPDATE,COLOR,MEASURE,
                         ARTICLE_SIZE,SUB_ID,SUB_NAME,RAZHOD_NUMB,END_SUM_WITH_DDS,END_SUM_NO_DDS,
                         STK_INTEGERQFLAG,VIDPRODUCT)

                         VALUES(
                         GEN_ID(dostavki_buff_gen,1),@STKID,@STK_NAME,@BARCODE,@KAT_NUMBER,@DELIVERYPRICENODDS,@DELIVERYPRICEDDS,
                         @DELIVERYPRICE_DISCOUNT,@DISCOUNT_PERCENT,@DOSTAVNACENA_NODDS_SUM,@DOSTAVNACENA_WDDS_SUM,
                         @DELIVERYPRICEWITHDDS,@AVERAGEDELIVERYPRICE,@SELLPRICE_01_PROFIT,@SELLPRICE_01_EXTRA,
                         @SELLPRICE_01_NODDS,@SELLPRICE_01_DDS,@SELLPRICE_01_WITHDDS,@SELLPRICE_02_PROFIT,
                         @SELLPRICE_02_EXTRA,@SELLPRICE_02_NODDS,@SELLPRICE_02_DDS,@SELLPRICE_02_WITHDDS,
                         @SELLPRICE_03_PROFIT,@SELLPRICE_03_EXTRA,@SELLPRICE_03_NODDS,@SELLPRICE_03_DDS,
                         @SELLPRICE_03_WITHDDS,@VHODIASHTKONTROL,@PARTIDNOST,@QUANTITYNOW,@VALUTADOSTAVKA,
                         @VALUTAPRODAJBA,@DDSGROUP,@DDSPERCENT,@STKWITHDDS,@PARTIDANAME,@BESTBEFORE,
                         @DELIVERYDATE,@DELIVERYTIME,@SERTIFICATE,@INTERNALTEMPERURE,@PRESERVATION,
                         @USEDTRANSPORT,@PRODUCER,@SUPPLIER,@BGN,@PACKAGECONDITION,@COUNTRY,@ADDITIONALINFO,
                         @VETERINARYDOCNUM,@RECEPTIONNAME,@WARRNINGDAYS,@NAMEDATAFIRM_DELIVERER,@QUANTITY,@SUM_WITHDDS,@SUM_NODDS,
                         @USER_ID,@PCNAME,@TIPDOSTAVKA,@CURS_BUY,@SUBTIP,@RAZHOD_ID,@RAZHOD,@RAZHOD_WDDS,
                         @RAZHOD_SUM,@SUM_DELIVERYPRICE,@SUM_DELIVERYPRICE_NODDS,@SUM_DELIVERYPRICE_WDDS,
                         @SUM_RAZHOD,@SUM_DISCOUNT,@DOSTAVNACENA_NODDS_ONLY,@COLUPDATE,@COLOR,@MEASURE,
                         @ARTICLE_SIZE,@SUB_ID,@SUB_NAME,@RAZHOD_NUMB,@END_SUM_WITH_DDS,@END_SUM_NO_DDS,
                         @STK_INTEGERQFLAG,@VIDPRODUCT)";

                    // This command reuses the same connection and transaction; each parameter name
                    // in the VALUES list must be given a matching FbParameter, which the blocks
                    // below create, fill and attach.
                    cmd = new FbCommand(SQL, FbConnection, FbTransaction);


                    // The declared FbDbType of each parameter fixes how its value is sent to the
                    // column: Double for money and quantity, SmallInt for flags, TimeStamp for
                    // dates, VarChar for text.
                    FbParameter PRM2 = new FbParameter("@STKID", FbDbType.Integer);
                    FbParameter PRM3 = new FbParameter("@STK_NAME", FbDbType.VarChar);
                    FbParameter PRM4 = new FbParameter("@BARCODE", FbDbType.VarChar);
                    FbParameter PRM5 = new FbParameter("@KAT_NUMBER", FbDbType.VarChar);
                    FbParameter PRM6 = new FbParameter("@DELIVERYPRICENODDS", FbDbType.Double);
                    FbParameter PRM7 = new FbParameter("@DELIVERYPRICEDDS", FbDbType.Double);
                    FbParameter PRM8 = new FbParameter("@DELIVERYPRICE_DISCOUNT", FbDbType.Double);
                    FbParameter PRM9 = new FbParameter("@DISCOUNT_PERCENT", FbDbType.Double);
                    FbParameter PRM10 = new FbParameter("@DOSTAVNACENA_NODDS_SUM", FbDbType.Double);
                    FbParameter PRM11 = new FbParameter("@DOSTAVNACENA_WDDS_SUM", FbDbType.Double);
                    FbParameter PRM12 = new FbParameter("@DELIVERYPRICEWITHDDS", FbDbType.Double);
                    FbParameter PRM13 = new FbParameter("@AVERAGEDELIVERYPRICE", FbDbType.Double);
                    FbParameter PRM14 = new FbParameter("@SELLPRICE_01_PROFIT", FbDbType.Double);
                    FbParameter PRM15 = new FbParameter("@SELLPRICE_01_EXTRA", FbDbType.Double);
                    FbParameter PRM16 = new FbParameter("@SELLPRICE_01_NODDS", FbDbType.Double);
                    FbParameter PRM17 = new FbParameter("@SELLPRICE_01_DDS", FbDbType.Double);
                    FbParameter PRM18 = new FbParameter("@SELLPRICE_01_WITHDDS", FbDbType.Double);
                    FbParameter PRM19 = new FbParameter("@SELLPRICE_02_PROFIT", FbDbType.Double);
                    FbParameter PRM20 = new FbParameter("@SELLPRICE_02_EXTRA", FbDbType.Double);
                    FbParameter PRM21 = new FbParameter("@SELLPRICE_02_NODDS", FbDbType.Double);
                    FbParameter PRM22 = new FbParameter("@SELLPRICE_02_DDS", FbDbType.Double);
                    FbParameter PRM23 = new FbParameter("@SELLPRICE_02_WITHDDS", FbDbType.Double);
                    FbParameter PRM24 = new FbParameter("@SELLPRICE_03_PROFIT", FbDbType.Double);
                    FbParameter PRM25 = new FbParameter("@SELLPRICE_03_EXTRA", FbDbType.Double);
                    FbParameter PRM26 = new FbParameter("@SELLPRICE_03_NODDS", FbDbType.Double);
                    FbParameter PRM27 = new FbParameter("@SELLPRICE_03_DDS", FbDbType.Double);
                    FbParameter PRM28 = new FbParameter("@SELLPRICE_03_WITHDDS", FbDbType.Double);
                    FbParameter PRM29 = new FbParameter("@VHODIASHTKONTROL", FbDbType.SmallInt);
                    FbParameter PRM30 = new FbParameter("@PARTIDNOST", FbDbType.SmallInt);
                    FbParameter PRM31 = new FbParameter("@QUANTITYNOW", FbDbType.Double);
                    FbParameter PRM32 = new FbParameter("@VALUTADOSTAVKA", FbDbType.Integer);
                    FbParameter PRM33 = new FbParameter("@VALUTAPRODAJBA", FbDbType.Integer);
                    FbParameter PRM34 = new FbParameter("@DDSGROUP", FbDbType.Integer);
                    FbParameter PRM35 = new FbParameter("@DDSPERCENT", FbDbType.Double);
                    FbParameter PRM36 = new FbParameter("@STKWITHDDS", FbDbType.SmallInt);
                    FbParameter PRM37 = new FbParameter("@PARTIDANAME", FbDbType.VarChar);
                    FbParameter PRM38 = new FbParameter("@BESTBEFORE", FbDbType.TimeStamp);
                    FbParameter PRM39 = new FbParameter("@DELIVERYDATE", FbDbType.TimeStamp);
                    FbParameter PRM40 = new FbParameter("@DELIVERYTIME", FbDbType.TimeStamp);
                    FbParameter PRM41 = new FbParameter("@SERTIFICATE", FbDbType.VarChar);
                    FbParameter PRM42 = new FbParameter("@INTERNALTEMPERURE", FbDbType.VarChar);
                    FbParameter PRM43 = new FbParameter("@PRESERVATION", FbDbType.VarChar);
                    FbParameter PRM44 = new FbParameter("@USEDTRANSPORT", FbDbType.VarChar);
                    FbParameter PRM45 = new FbParameter("@PRODUCER", FbDbType.VarChar);
                    FbParameter PRM46 = new FbParameter("@SUPPLIER", FbDbType.VarChar);
                    FbParameter PRM47 = new FbParameter("@BGN", FbDbType.VarChar);
                    FbParameter PRM48 = new FbParameter("@PACKAGECONDITION", FbDbType.VarChar);
                    FbParameter PRM49 = new FbParameter("@COUNTRY", FbDbType.VarChar);
                    FbParameter PRM50 = new FbParameter("@ADDITIONALINFO", FbDbType.VarChar);
                    FbParameter PRM51 = new FbParameter("@VETERINARYDOCNUM", FbDbType.VarChar);
                    FbParameter PRM52 = new FbParameter("@RECEPTIONNAME", FbDbType.VarChar);
                    FbParameter PRM53 = new FbParameter("@WARRNINGDAYS", FbDbType.Integer);
                    FbParameter PRM54 = new FbParameter("@NAMEDATAFIRM_DELIVERER", FbDbType.VarChar);
                    FbParameter PRM55 = new FbParameter("@QUANTITY", FbDbType.Double);
                    FbParameter PRM56 = new FbParameter("@SUM_WITHDDS", FbDbType.Double);
                    FbParameter PRM57 = new FbParameter("@SUM_NODDS", FbDbType.Double);
                    FbParameter PRM58 = new FbParameter("@USER_ID", FbDbType.Integer);
                    FbParameter PRM59 = new FbParameter("@PCNAME", FbDbType.VarChar);
                    FbParameter PRM60 = new FbParameter("@TIPDOSTAVKA", FbDbType.SmallInt);
                    FbParameter PRM61 = new FbParameter("@CURS_BUY", FbDbType.Double);
                    FbParameter PRM62 = new FbParameter("@SUBTIP", FbDbType.SmallInt);
                    FbParameter PRM63 = new FbParameter("@RAZHOD_ID", FbDbType.SmallInt);
                    FbParameter PRM64 = new FbParameter("@RAZHOD", FbDbType.Double);
                    FbParameter PRM65 = new FbParameter("@RAZHOD_WDDS", FbDbType.Double);
                    FbParameter PRM66 = new FbParameter("@RAZHOD_SUM", FbDbType.Double);
                    FbParameter PRM67 = new FbParameter("@SUM_DELIVERYPRICE", FbDbType.Double);
                    FbParameter PRM68 = new FbParameter("@SUM_DELIVERYPRICE_NODDS", FbDbType.Double);
                    FbParameter PRM69 = new FbParameter("@SUM_DELIVERYPRICE_WDDS", FbDbType.Double);
                    FbParameter PRM70 = new FbParameter("@SUM_RAZHOD", FbDbType.Double);
                    FbParameter PRM71 = new FbParameter("@SUM_DISCOUNT", FbDbType.Double);
                    FbParameter PRM72 = new FbParameter("@DOSTAVNACENA_NODDS_ONLY", FbDbType.Double);
                    FbParameter PRM73 = new FbParameter("@COLUPDATE", FbDbType.SmallInt);
                    FbParameter PRM74 = new FbParameter("@COLOR", FbDbType.VarChar);
                    FbParameter PRM75 = new FbParameter("@MEASURE", FbDbType.VarChar);
                    FbParameter PRM76 = new FbParameter("@ARTICLE_SIZE", FbDbType.VarChar);
                    FbParameter PRM77 = new FbParameter("@SUB_ID", FbDbType.Integer);
                    FbParameter PRM78 = new FbParameter("@SUB_NAME", FbDbType.VarChar);
                    FbParameter PRM79 = new FbParameter("@RAZHOD_NUMB", FbDbType.Integer);
                    FbParameter PRM80 = new FbParameter("@END_SUM_WITH_DDS", FbDbType.Double);
                    FbParameter PRM81 = new FbParameter("@END_SUM_NO_DDS", FbDbType.Double);
                    FbParameter PRM82 = new FbParameter("@STK_INTEGERQFLAG", FbDbType.SmallInt);
                    FbParameter PRM83 = new FbParameter("@VIDPRODUCT", FbDbType.VarChar);


                    // Identity and descriptive fields are copied from the stock row just read, not
                    // from the input element, so the stored name, barcode and catalogue number
                    // match the database.
                    PRM2.Value = DR1["stk_idnumb"].AsInt();
                    PRM3.Value = DR1["stk_name"].AsString();
                    PRM4.Value = DR1["code"].AsString();
                    PRM5.Value = DR1["kat_number"].AsString();
                    // DELIVERYPRICENODDS gets the net unit price (10 in the example), while
                    // DELIVERYPRICEDDS gets only the included surcharge (2), not the gross price.
                    PRM6.Value = STK_ACCNT_NODDS;
                    PRM7.Value = EXTRA_CHARGE_WDDS;
                    // The discount fields are written as zero, so the unit prices carry no
                    // discount.
                    PRM8.Value = 0;
                    PRM9.Value = 0;
                    // DOSTAVNACENA_NODDS_SUM holds the net unit price and DOSTAVNACENA_WDDS_SUM
                    // and DELIVERYPRICEWITHDDS hold the gross unit price (10, 12 and 12 in the
                    // example); none of them is multiplied by quantity.
                    PRM10.Value = STK_ACCNT_NODDS;
                    PRM11.Value = STK_ACCNT;
                    PRM12.Value = STK_ACCNT;
                    PRM13.Value = 0;
                    PRM14.Value = 0;
                    PRM15.Value = 0;
                    // The first sell-price set comes from the input element. Its middle column is
                    // gross minus net, for example 24 - 20 = 4.
                    PRM16.Value = i.SellPriceNoDDS;
                    PRM17.Value = (i.SellPrice - i.SellPriceNoDDS);
                    PRM18.Value = i.SellPrice;
                    PRM19.Value = 0;
                    PRM20.Value = 0;
                    // The second and third sell-price sets are taken from the stock row, and each
                    // middle column is again gross minus net.
                    PRM21.Value = DR1["stk_sellprice_2nodds"].AsDouble();
                    PRM22.Value = (DR1["stk_sellprice_2"].AsDouble() - DR1["stk_sellprice_2nodds"].AsDouble());
                    PRM23.Value = DR1["stk_sellprice_2"].AsDouble();
                    PRM24.Value = 0;
                    PRM25.Value = 0;
                    PRM26.Value = DR1["stk_sellprice_3nodds"].AsDouble();
                    PRM27.Value = (DR1["stk_sellprice_3"].AsDouble() - DR1["stk_sellprice_3nodds"].AsDouble());
                    PRM28.Value = DR1["stk_sellprice_3"].AsDouble();
                    PRM29.Value = vhodiashtkontrol;
                    PRM30.Value = partidnost;
                    PRM31.Value = 0;
                    // VALUTADOSTAVKA and VALUTAPRODAJBA are both fixed at 1, matching VALUTAID and
                    // VALUTA_CURS of 1 in the header and CURS_BUY of 1 below.
                    PRM32.Value = 1;
                    PRM33.Value = 1;
                    // The group id and percentage stored on the line are the same ones used above
                    // to split the price.
                    PRM34.Value = DR1["dds_idnumb"].AsInt();
                    PRM35.Value = DR1["dds_grpercent"].AsDouble();
                    PRM36.Value = 1; // маем винаги цена с ДДС
                    // Batch name and expiry date are the only per-line values besides price,
                    // quantity and sell price 1 that come from the input element.
                    PRM37.Value = i.Partida;
                    PRM38.Value = i.SrokGodnost;
                    // DELIVERYDATE and DELIVERYTIME both receive DateTime.Today, which is midnight
                    // of the current local date, so no time of day is recorded.
                    PRM39.Value = DateTime.Today;
                    PRM40.Value = DateTime.Today;
                    PRM41.Value = DR1["sertifno"].AsString();
                    PRM42.Value = DR1["withintemperature"].AsString();
                    PRM43.Value = DR1["storagekind"].AsString();
                    PRM44.Value = DR1["transportkind"].AsString();
                    PRM45.Value = DR1["producer"].AsString();
                    // The importer column is written to SUPPLIER and namedatafirm to BGN; the
                    // other text fields go to the columns whose names follow their source columns.
                    PRM46.Value = DR1["importer"].AsString();
                    PRM47.Value = DR1["namedatafirm"].AsString();
                    PRM48.Value = DR1["statepacking"].AsString();
                    PRM49.Value = DR1["country"].AsString();
                    PRM50.Value = DR1["additionalinfo"].AsString();
                    PRM51.Value = DR1["numbdateveterinarydoc"].AsString();
                    PRM52.Value = DR1["namesignatureface"].AsString();
                    PRM53.Value = DR1["numberofdays"].AsInt();
                    PRM54.Value = DR1["namedatafirm_deliverer"].AsString();
                    // Only QUANTITY takes the input amount, while QUANTITYNOW is written as zero
                    // above.
                    PRM55.Value = i.Quantity;
                    // SUM_WITHDDS and SUM_NODDS are left at zero; the line totals go to
                    // SUM_DELIVERYPRICE*, END_SUM_WITH_DDS and END_SUM_NO_DDS below.
                    PRM56.Value = 0;
                    PRM57.Value = 0;
                    PRM58.Value = InfoDostavkiExecute.UserIdnumb;
                    // The PC name written here is the key that the delete at the top of this
                    // method and the next run use to find this PC's rows.
                    PRM59.Value = InfoDostavkiExecute.PCName;
                    PRM60.Value = 1;
                    PRM61.Value = 1;
                    PRM62.Value = 1;
                    PRM63.Value = 0;
                    PRM64.Value = 0;
                    PRM65.Value = 0;
                    PRM66.Value = 0;
                    // SUM_DELIVERYPRICE and SUM_DELIVERYPRICE_NODDS both get the rounded net total
                    // (30 in the example), and SUM_DELIVERYPRICE_WDDS gets the rounded gross total
                    // (36).
                    PRM67.Value = SUM_NODDS;
                    PRM68.Value = SUM_NODDS;
                    PRM69.Value = SUM;
                    PRM70.Value = 0;
                    PRM71.Value = 0;
                    PRM72.Value = STK_ACCNT_NODDS;
                    PRM73.Value = 0;
                    PRM74.Value = "";
                    PRM75.Value = "";
                    PRM76.Value = "";
                    // SUB_ID takes the same Sub_id that the header stores in Sklad.
                    PRM77.Value = InfoDostavkiExecute.Sub_id;
                    PRM78.Value = "";
                    PRM79.Value = 0;
                    // END_SUM_WITH_DDS and END_SUM_NO_DDS repeat the rounded gross and net totals,
                    // 36 and 30 in the example.
                    PRM80.Value = SUM;
                    PRM81.Value = SUM_NODDS;
                    // STK_INTEGERQFLAG is fixed at 1 for every line, whatever quantity was passed
                    // in.
                    PRM82.Value = 1;
                    PRM83.Value = "";

                  
                    // The parameters must be attached before ExecuteNonQuery; a value assigned to
                    // a parameter that is not attached does not reach the statement.
                    cmd.Parameters.Add(PRM2);
                    cmd.Parameters.Add(PRM3);
                    cmd.Parameters.Add(PRM4);
                    cmd.Parameters.Add(PRM5);
                    cmd.Parameters.Add(PRM6);
                    cmd.Parameters.Add(PRM7);
                    cmd.Parameters.Add(PRM8);
                    cmd.Parameters.Add(PRM9);
                    cmd.Parameters.Add(PRM10);
                    cmd.Parameters.Add(PRM11);
                    cmd.Parameters.Add(PRM12);
                    cmd.Parameters.Add(PRM13);
                    cmd.Parameters.Add(PRM14);
                    cmd.Parameters.Add(PRM15);
                    cmd.Parameters.Add(PRM16);
                    cmd.Parameters.Add(PRM17);
                    cmd.Parameters.Add(PRM18);
                    cmd.Parameters.Add(PRM19);
                    cmd.Parameters.Add(PRM20);
                    cmd.Parameters.Add(PRM21);
                    cmd.Parameters.Add(PRM22);
                    cmd.Parameters.Add(PRM23);
                    cmd.Parameters.Add(PRM24);
                    cmd.Parameters.Add(PRM25);
                    cmd.Parameters.Add(PRM26);
                    cmd.Parameters.Add(PRM27);
                    cmd.Parameters.Add(PRM28);
                    cmd.Parameters.Add(PRM29);
                    cmd.Parameters.Add(PRM30);
                    cmd.Parameters.Add(PRM31);
                    cmd.Parameters.Add(PRM32);
                    cmd.Parameters.Add(PRM33);
                    cmd.Parameters.Add(PRM34);
                    cmd.Parameters.Add(PRM35);
                    cmd.Parameters.Add(PRM36);
                    cmd.Parameters.Add(PRM37);
                    cmd.Parameters.Add(PRM38);
                    cmd.Parameters.Add(PRM39);
                    cmd.Parameters.Add(PRM40);
                    cmd.Parameters.Add(PRM41);
                    cmd.Parameters.Add(PRM42);
                    cmd.Parameters.Add(PRM43);
                    cmd.Parameters.Add(PRM44);
                    cmd.Parameters.Add(PRM45);
                    cmd.Parameters.Add(PRM46);
                    cmd.Parameters.Add(PRM47);
                    cmd.Parameters.Add(PRM48);
                    cmd.Parameters.Add(PRM49);
                    cmd.Parameters.Add(PRM50);
                    cmd.Parameters.Add(PRM51);
                    cmd.Parameters.Add(PRM52);
                    cmd.Parameters.Add(PRM53);
                    cmd.Parameters.Add(PRM54);
                    cmd.Parameters.Add(PRM55);
                    cmd.Parameters.Add(PRM56);
                    cmd.Parameters.Add(PRM57);
                    cmd.Parameters.Add(PRM58);
                    cmd.Parameters.Add(PRM59);
                    cmd.Parameters.Add(PRM60);
                    cmd.Parameters.Add(PRM61);
                    cmd.Parameters.Add(PRM62);
                    cmd.Parameters.Add(PRM63);
                    cmd.Parameters.Add(PRM64);
                    cmd.Parameters.Add(PRM65);
                    cmd.Parameters.Add(PRM66);
                    cmd.Parameters.Add(PRM67);
                    cmd.Parameters.Add(PRM68);
                    cmd.Parameters.Add(PRM69);
                    cmd.Parameters.Add(PRM70);
                    cmd.Parameters.Add(PRM71);
                    cmd.Parameters.Add(PRM72);
                    cmd.Parameters.Add(PRM73);
                    cmd.Parameters.Add(PRM74);
                    cmd.Parameters.Add(PRM75);
                    cmd.Parameters.Add(PRM76);
                    cmd.Parameters.Add(PRM77);
                    cmd.Parameters.Add(PRM78);
                    cmd.Parameters.Add(PRM79);
                    cmd.Parameters.Add(PRM80);
                    cmd.Parameters.Add(PRM81);
                    cmd.Parameters.Add(PRM82);
                    cmd.Parameters.Add(PRM83);

                    // Each detail row is inserted as soon as it is built, so a failure on a later
                    // element still rolls back the rows already written, through the outer catch.
                    cmd.ExecuteNonQuery();

                }
                #endregion

                #region Header

                // The header buffer is cleared by its PC column, using the same PC name as the
                // detail delete, so the header and detail rows for one PC are replaced together.
                cmd = new FbCommand("delete from dostavki_header_buff where PC = @PC", FbConnection, FbTransaction);
                FbParameter PRM84 = new FbParameter("@PC", FbDbType.VarChar);
                PRM84.Value = InfoDostavkiExecute.PCName;
                cmd.Parameters.Add(PRM84);
                cmd.ExecuteNonQuery();

                // The header ID comes from generator DOSTAVKI_HEADER_BUFF_GEN, in the same way as
                // the detail IDs. The @RID parameter fills the Razhod_ID column.
                FbCommand cmd1 = new FbCommand("insert into dostavki_header_buff(ID,OPERATION,DOCUMENTTYPE,DELIVERER,"
                            + "PERSON,DOCDATE,EXITNUMBER,"
                            + "DATEPADEJ,VALUTAID,VALUTA_CURS,PAYTYPE,PC,"
                            + "Sklad,Terminal_Mode,Edit_DocID,Razhod_ID,TipDostavka,Razhod_Name,DOC_WITH_DDS,TotalSum,"
                            + "Serviz_Protokol_ID,DEB_FACT_N,DEB_FACT_DATE,DEB_OPISANIE) values(gen_id(DOSTAVKI_HEADER_BUFF_GEN,1),@OPERATION,@DOCUMENTTYPE,@DELIVERER,"
                            + "@PERSON,@DOCDATE,@EXITNUMBER,"
                            + "@DATEPADEJ,@VALUTAID,@VALUTA_CURS,@PAYTYPE,@PC,"
                            + "@Sklad,@Terminal_Mode,@Edit_DocID,@RID,@TipDostavka,@Razhod_Name,@DOC_WITH_DDS,@TotalSum,"
                            + "@Serviz_Protokol_ID,@DEB_FACT_N,@DEB_FACT_DATE,@DEB_OPISANIE)", FbConnection, FbTransaction);

                // Parameter types match the header columns; DEB_FACT_DATE is sent as VarChar, so
                // its value here is text, not a timestamp.
                FbParameter PRM85 = new FbParameter("@OPERATION", FbDbType.SmallInt);
                FbParameter PRM86 = new FbParameter("@DOCUMENTTYPE", FbDbType.SmallInt);
                FbParameter PRM87 = new FbParameter("@DELIVERER", FbDbType.Integer);
                FbParameter PRM88 = new FbParameter("@PERSON", FbDbType.Integer);
                FbParameter PRM89 = new FbParameter("@DOCDATE", FbDbType.TimeStamp);
                FbParameter PRM90 = new FbParameter("@EXITNUMBER", FbDbType.Double);
                FbParameter PRM91 = new FbParameter("@DATEPADEJ", FbDbType.TimeStamp);
                FbParameter PRM92 = new FbParameter("@VALUTAID", FbDbType.SmallInt);
                FbParameter PRM93 = new FbParameter("@VALUTA_CURS", FbDbType.Double);
                FbParameter PRM94 = new FbParameter("@PAYTYPE", FbDbType.SmallInt);
                FbParameter PRM95 = new FbParameter("@PC", FbDbType.VarChar);
                FbParameter PRM96 = new FbParameter("@Sklad", FbDbType.Integer);
                FbParameter PRM97 = new FbParameter("@Terminal_Mode", FbDbType.SmallInt);
                FbParameter PRM98 = new FbParameter("@Edit_DocID", FbDbType.Integer);
                FbParameter PRM99 = new FbParameter("@RID", FbDbType.SmallInt);
                FbParameter PRM100 = new FbParameter("@TipDostavka", FbDbType.SmallInt);
                FbParameter PRM101 = new FbParameter("@Razhod_Name", FbDbType.VarChar);
                FbParameter PRM102 = new FbParameter("@DOC_WITH_DDS", FbDbType.SmallInt);
                FbParameter PRM103 = new FbParameter("@TotalSum", FbDbType.Double);
                FbParameter PRM104 = new FbParameter("@Serviz_Protokol_ID", FbDbType.Integer);
                FbParameter PRM105 = new FbParameter("@DEB_FACT_N", FbDbType.VarChar);
                FbParameter PRM106 = new FbParameter("@DEB_FACT_DATE", FbDbType.VarChar);
                FbParameter PRM107 = new FbParameter("@DEB_OPISANIE", FbDbType.VarChar);

                // OPERATION and TipDostavka are fixed at 1, and TipDostavka matches the
                // @tipdostavka value passed to DOSTAVKA_FINISH. PERSON and Edit_DocID are -1, and
                // DATEPADEJ is today's date.
                PRM85.Value = 1;
                PRM86.Value = InfoDostavkiExecute.DocType;
                PRM87.Value = InfoDostavkiExecute.Selbuy_idnumb;
                PRM88.Value = -1;
                PRM89.Value = InfoDostavkiExecute.DocDate;
                PRM90.Value = InfoDostavkiExecute.ExitNumber;
                PRM91.Value = DateTime.Today;
                PRM92.Value = 1;
                PRM93.Value = 1;
                PRM94.Value = 0;
                PRM95.Value = InfoDostavkiExecute.PCName;
                PRM96.Value = InfoDostavkiExecute.Sub_id;
                PRM97.Value = 0;
                PRM98.Value = -1;
                PRM99.Value = 0;
                PRM100.Value = 1;
                PRM101.Value = "";
                PRM102.Value = 0;
                // TotalSum is taken as the caller gives it and is not summed from the detail rows
                // written above, so a caller total that differs from the lines is stored
                // unchanged.
                PRM103.Value = InfoDostavkiExecute.Totalsum;
                PRM104.Value = 0;
                PRM105.Value = "";
                PRM106.Value = "";
                PRM107.Value = "";

              
                // As with the detail insert, every header parameter is attached before the single
                // ExecuteNonQuery.
                cmd1.Parameters.Add(PRM85);
                cmd1.Parameters.Add(PRM86);
                cmd1.Parameters.Add(PRM87);
                cmd1.Parameters.Add(PRM88);
                cmd1.Parameters.Add(PRM89);
                cmd1.Parameters.Add(PRM90);
                cmd1.Parameters.Add(PRM91);
                cmd1.Parameters.Add(PRM92);
                cmd1.Parameters.Add(PRM93);
                cmd1.Parameters.Add(PRM94);
                cmd1.Parameters.Add(PRM95);
                cmd1.Parameters.Add(PRM96);
                cmd1.Parameters.Add(PRM97);
                cmd1.Parameters.Add(PRM98);
                cmd1.Parameters.Add(PRM99);
                cmd1.Parameters.Add(PRM100);
                cmd1.Parameters.Add(PRM101);
                cmd1.Parameters.Add(PRM102);
                cmd1.Parameters.Add(PRM103);
                cmd1.Parameters.Add(PRM104);
                cmd1.Parameters.Add(PRM105);
                cmd1.Parameters.Add(PRM106);
                cmd1.Parameters.Add(PRM107);
                cmd1.ExecuteNonQuery();

                #endregion

                #region  стартираме процедурата, която го нанася

                // The procedure runs only after both buffers are filled in this transaction. It is
                // identified by the office number, the PC name and the user id rather than by row
                // IDs.
                cmd = new FbCommand("DOSTAVKA_FINISH", FbConnection, FbTransaction);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The @ prefix on each name is how the Firebird client binds parameters to the
                // procedure's arguments.
                FbParameter PRM108 = new FbParameter("@tipdostavka", FbDbType.Integer);
                FbParameter PRM109 = new FbParameter("@totalsum", FbDbType.Double);
                FbParameter PRM110 = new FbParameter("@paysum", FbDbType.Double);
                FbParameter PRM111 = new FbParameter("@kasa_doc_id", FbDbType.Integer);
                FbParameter PRM112 = new FbParameter("@otlojeno_plashtane", FbDbType.SmallInt);
                FbParameter PRM113 = new FbParameter("@edit_document", FbDbType.BigInt);
                FbParameter PRM114 = new FbParameter("@uid", FbDbType.Integer);
                FbParameter PRM115 = new FbParameter("@pc", FbDbType.VarChar);
                FbParameter PRM116 = new FbParameter("@office", FbDbType.Integer);
                FbParameter PRM117 = new FbParameter("@dostavk_doc_id", FbDbType.BigInt);
                FbParameter PRM118 = new FbParameter("@pricecorrection_id", FbDbType.BigInt);
                FbParameter PRM119 = new FbParameter("@ErrorCode", FbDbType.Integer);
                FbParameter PRM120 = new FbParameter("@PC_FILTER_ACTIVE", FbDbType.SmallInt);
                FbParameter PRM121 = new FbParameter("@USER_FILTER_ACTIVE", FbDbType.Integer);

                
                // PRM117 and PRM118 are marked as outputs, so they are filled by the procedure
                // rather than sent to it.
                PRM117.Direction = System.Data.ParameterDirection.Output;
                PRM118.Direction = System.Data.ParameterDirection.Output;
                PRM119.Direction = System.Data.ParameterDirection.Output;

                // Payment is marked as deferred whenever the paid sum is not exactly equal to the
                // total. For example, total 100 with paid 60 gives 1, and total 100 with paid 100
                // gives 0. The two doubles are compared exactly, with no tolerance.
                Int32 otlojeno_plashtane = 0;
                if (InfoDostavkiExecute.Totalsum != InfoDostavkiExecute.Paysum) otlojeno_plashtane = 1;

                // @tipdostavka and @edit_document use the same fixed values 1 and -1 as the
                // header's TipDostavka and Edit_DocID.
                PRM108.Value = 1;
                PRM109.Value = InfoDostavkiExecute.Totalsum;
                PRM110.Value = InfoDostavkiExecute.Paysum;
                // @kasa_doc_id and @uid both receive the user id.
                PRM111.Value = InfoDostavkiExecute.UserIdnumb;
                PRM112.Value = otlojeno_plashtane;
                PRM113.Value = -1;
                PRM114.Value = InfoDostavkiExecute.UserIdnumb;
                PRM115.Value = InfoDostavkiExecute.PCName;
                // OfficeNumber is the value read at the top of the method from the first row of
                // objects.
                PRM116.Value = OfficeNumber;
                PRM120.Value = 1; ;
                PRM121.Value = 1;

                // Parameters are attached one by one, and only attached parameters reach the
                // procedure call.
                cmd.Parameters.Add(PRM108);
                cmd.Parameters.Add(PRM109);
                cmd.Parameters.Add(PRM110);
                cmd.Parameters.Add(PRM111);
                cmd.Parameters.Add(PRM112);
                cmd.Parameters.Add(PRM113);
                cmd.Parameters.Add(PRM114);
                cmd.Parameters.Add(PRM115);
                cmd.Parameters.Add(PRM116);
                cmd.Parameters.Add(PRM117);
                cmd.Parameters.Add(PRM118);
                cmd.Parameters.Add(PRM120);
                cmd.Parameters.Add(PRM121);
                
                // Any error raised inside the procedure surfaces here as an exception and goes to
                // the catch below, which rolls back the procedure's work together with both buffer
                // inserts.
                cmd.ExecuteNonQuery();

                #endregion

                // Committing here makes the buffer deletes, the inserts and the procedure's work
                // visible at once. If Commit itself throws, the catch still runs.
                FbTransaction.Commit();
                               
            }
            catch (Exception e)
            {
                // Rollback undoes every statement in this transaction, including the deletes of
                // earlier buffer rows, but not the generator increments. The message is then
                // returned to the caller.
                FbTransaction.Rollback();
                return e.Message;
            }
            finally
            {
                // The finally block runs after both the success path and the return in the catch,
                // so the transaction and connection are released on every path that got past Open.
                FbTransaction.Dispose();
                FbTransaction = null;
                FbConnection.Close();
                FbConnection.Dispose();
                FbConnection = null;
            }

            // The empty string is the success signal documented in the summary comment; it is
            // reached only when Commit has completed.
            return "";
        }

    }

}
