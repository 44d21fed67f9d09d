/*
 * Holds helper types for stock lookups and document data. StocksClass turns a scanned code into
 * ParamInfo entries and a SQL query, runs them through DataClass.SelectSQL_Params and copies the
 * first matching row into its fields. stockInfo instead runs its own Firebird command inside a
 * connection and transaction owned by the caller, loading a stock by id and resetting to defaults
 * when none is found. Support.saveIni writes a fixed value into updater.xml under a folder, and
 * the remaining classes are plain field holders with defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    /// <summary>
    /// Groups static helpers; its one member writes the updater settings file.
    /// </summary>
    public class Support
    {


        public  static string saveIni(string Path)
        {
            try
            {
                // Path is joined with a backslash, so the file name is always updater.xml directly
                // inside that folder.
                ysutils.XmlIniClass Conf = new ysutils.XmlIniClass(Path + "\\updater.xml");
                Conf.WriteString("version", "actual", "200710161111");
            }
            catch (Exception ex)
            {
                // Exceptions from both opening and writing end up here and are not rethrown.
                return ex.Message + "_" + Path;
            }
            return Path;
        }


    }

    public class ParamInfo
    {

        public FbDbType paramType;
        public string paramName;
        public object paramValue;

        public ParamInfo(FbDbType type, string Name, object Value)
        {
            paramName = Name;
            paramType = type;
            paramValue = Value;
        }

        /// <summary>
        /// Leaves paramName and paramValue null and paramType at the enum's zero value.
        /// </summary>
        public ParamInfo()
        {
        }


    }

    /// <summary>
    /// A lookup by code fills only stkID, name, the three prices, DEFAULTPARTIDA, STK_PARTIDA,
    /// size, color and mainCode; the quantities, barcode and katNumber arrays and the
    /// QuantityInBarcode pair keep whatever a caller assigns. [Serializable] allows formatters that
    /// require the attribute to serialize instances.
    /// </summary>
    [Serializable]
    public class StocksClass
    {
        /// <summary>
        /// After the string constructor, -1 means no stock was found or the code was empty; the
        /// parameterless constructor leaves it 0.
        /// </summary>
        public int stkID;


        public string name;

        public double currentQuantity;

        public double currentFQuantity;


        public double priceWDDS1;
        public double priceWDDS2;
        public double priceWDDS3;

        public string mainCode;

        public string[] barcode;

        public string[] katNumber;

        public string DEFAULTPARTIDA;

        public int STK_PARTIDA;

        /// <summary>
        /// Both start unset: 0 and false.
        /// </summary>
        public double QuantityInBarcode = 0;
        public bool isQuantityInBarcode = false;

        public string size;
        public string color;

        /// <summary>
        /// stkID is set to -1 first so that both an empty code and a failed lookup leave it at -1.
        /// A null code passes the empty check and reaches code.ToUpper(), which throws.
        /// </summary>
        public StocksClass(string code, string connectionstring)
        {
            stkID = -1;
            if (code == string.Empty) return;
            // bartype 0 is neither -2 nor -4, so the query here ignores the barcode type.
            FillStocksFromBarcode(code, connectionstring,0);
        }

        public StocksClass()
        {
        }

        /// <summary>
        /// Matches code without regard to case by upper-casing both the argument and the stored
        /// code, among barcodes with deleted = 0. A bartype of -2 or -4 adds a BARTYPE filter; any
        /// other value searches all types. Returns true after copying the first row, or false with
        /// every field left unchanged.
        /// </summary>
        public bool FillStocksFromBarcode( string code, string connectionstring, Int32 bartype)
        {
            List<ParamInfo> lst = new List<ParamInfo>();
            string sql = "";
            if ((bartype == -2) || (bartype == -4))
            {
                ParamInfo codeParam = new ParamInfo(FbDbType.VarChar, "CODE", code.ToUpper());
                ParamInfo bartypeParam = new ParamInfo(FbDbType.Integer, "BARTYPE", bartype);
                lst.Add(codeParam);
                lst.Add(bartypeParam);

                // Because the WHERE clause tests b.code and b.deleted, stocks without a matching
                // barcode row are filtered out, so the left join yields only stocks that have that
                // code.
                sql = "select * from STOCKS6 s left join barcodes b on s.stk_idnumb = b.idstocks "
                                + " where (Upper(b.code) = @CODE) and (b.deleted = 0) and BARTYPE = @BARTYPE";
            }
            else
            {
                ParamInfo codeParam = new ParamInfo(FbDbType.VarChar, "CODE", code.ToUpper());
                lst.Add(codeParam);

                sql = "select * from STOCKS6 s left join barcodes b on s.stk_idnumb = b.idstocks "
                                + " where Upper(b.code) = @CODE and (b.deleted = 0)";
            }

                
            // Tables[0] is read without a null check, so the call must return a DataSet holding at
            // least one table.
            DataSet ds = meltavan.DataClass.SelectSQL_Params(sql, lst, connectionstring);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is used; with several stocks sharing the code and no ORDER
                // BY, the one the database returns first wins.
                LanlaTra.ysDataRow row = new LanlaTra.ysDataRow(ds.Tables[0].Rows[0]);
                stkID = row["STK_IDNUMB"].AsInt();
                name = row["STK_NAME"].AsString();
                priceWDDS1 = row["STK_SELLPRICE"].AsDouble();
                priceWDDS2 = row["STK_SELLPRICE_2"].AsDouble();
                priceWDDS3 = row["STK_SELLPRICE_3"].AsDouble();
                DEFAULTPARTIDA = row["DEFAULTPARTIDA"].AsString();
                STK_PARTIDA = row["STK_PARTIDA"].AsInt();
                size = row["ARTICLE_SIZE_STR"].AsString();
                color = row["ARTICLE_COLOR"].AsString();

                // Keeps the caller's text as given, not upper-cased: "abc12" matching a stored
                // "ABC12" leaves mainCode as "abc12".
                mainCode = code;
                return true;
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Holds one delivery line as fields with defaults; most are 0 or empty, but kurs,
    /// TIPOPERATION, DBVALUTI_SELL and SBVALUTI_BUY start at 1, and the ids stk_idnumb, SUB_ID and
    /// STOCK_IDNUMB start at -1.
    /// </summary>
    public class DostavkaBuf
    {
        public int stk_idnumb = -1;
        public string barcode = "";
        public string STK_NAME = "";
        public double kolichestvo = 0;
        public double bazova_cena = 0;
        public double cena = 0;
        public double razhod = 0;
        public double mito = 0;
        public double akciz = 0;
        public double nodds = 0;
        public double dds = 0;
        public double withdds = 0;
        /// <summary>
        /// Starts at 1 rather than 0, unlike the other amounts.
        /// </summary>
        public double kurs = 1;
        public double korekcionenprocent = 0;
        public double sumcena = 0;
        public double sumrazhod = 0;
        public double summito = 0;
        public double sumakciz = 0;
        public double sumnodds = 0;
        public double sumdds = 0;
        public double sumwithdds = 0;
        public double parvaprodaznapechalba = 0;
        public double parvaprodaznanadcenka = 0;
        public double parvaprodaznanodds = 0;
        public double PARVAPRODAZNAWITHDDS = 0;
        public double VTORAPRODAZNAPECHALBA = 0;
        public double VTORAPRODAZNANADCENKA = 0;
        public double VTORAPRODAZNANODDS = 0;
        public double VTORAPRODAZNAWITHDDS = 0;
        public double TRETAPRODAZNAPECHALBA = 0;
        public double TRETAPRODAZNANADCENKA = 0;
        public double TRETAPRODAZNANODDS = 0;
        public double TRETAPRODAZNAWITHDDS = 0;
        public double PROCENTDDS = 0;
        public int ACTIVNICENI = 0;
        public int SUB_ID = -1;
        public string PARTIDANUMBER = "";
        public string GODNOST = "";
        public string SERTIFNO = "";
        public string SAHRANENIE = "";
        public string TRANSPORT = "";
        public string DOSTAVCHIK = "";
        public string PRODUCER = "";
        public string VIDPRODUCT = "";
        /// <summary>
        /// Set to the local clock time when the object is created.
        /// </summary>
        public DateTime DATEDNEVNIK = DateTime.Now;
        public string P_NUMBER = "";
        public string SERNUMB = "";
        public int TIPOPERATION = 1;
        public string PCNAME = "";
        public int DOCTYPE = 0;
        public int STK_TYPE = 0;
        public int DBVALUTI_SELL = 1;
        public int SBVALUTI_BUY = 1;
        public int STOCK_IDNUMB = -1;
        public int RRAZHOD = 0;
        public int DDSPRODAZNACENA = 0;
        public int SELBUY_IDNUMB = 0;
        public double RRAZHODSUMA = 0;
        public int RAZHOD_GROUPS_ID = 0;
        public string KAT_NUMBER = "";
        public string NUMBERPARTIDAHRANI = "";
        public string STATEPACKING = "";
        public string NAMEDATAFIRM = "";
        public string NUMBDATEVETERINARYDOC = "";
        public string NAMESIGNATUREFACE = "";
        public string WITHINTEMPERATURE = "";
        public short SENDDATAFILE = 0;
        public string ARTICLE_SIZE_STR = "";
        public string ARTICLE_COLOR = "";
        public int MEASUREIDNUMB = 0;
        public short TRANSFER = 0;
    }

    /// <summary>
    /// Holds document-level parameters for adding a price document. The three dates at the top each
    /// read DateTime.Now separately, so they can differ by a few ticks; v2 to v4 start at 1 and
    /// selbuy_2 to selbuy_5 at -1.
    /// </summary>
    public class add_price_param
    {
        public DateTime docdata = DateTime.Now;  //дата
        public DateTime p_shortdate = DateTime.Now;  // дата доставчик
        public DateTime paytodate = DateTime.Now;  // крайна дата за плащане
        public int p_docsubtype = 0;
        public double v2 = 1;
        public double v3 = 1;
        public double v4 = 1;
        public int paytype = 0;
        public int user_idnumb  = -1;
        public string user_name = "";

        public double p_paysum = 0;
        public double p_cashdds = 0;
        public double p_cashsum = 0;
        public int stk_idnumb_selbuy = 0;
        public double p_docnumb = 0;
        public int p_doctype = 0;
        public string pcname = "";
        public double suma_parva_valuta = 0;
        public double suma_vtora_valuta = 0;
        public double suma_treta_valuta = 0;
        public double suma_chetvarta_valuta = 0;

        public double plateno_parva_valuta = 0;
        public double plateno_vtora_valuta = 0;
        public double plateno_treta_valuta = 0;
        public double plateno_chetvarta_valuta = 0;

        public int selbuy_2 = -1;
        public int selbuy_3 = -1;
        public int selbuy_4 = -1;
        public int selbuy_5 = -1;

        public double suma_mito = 0;
        public double suma_akciz = 0;
        public double suma_razhod = 0;
        public double suma_dds = 0;
        public string molname = "";

        public string safenote = "";
        /// <summary>
        /// officenumber and alldocumentdds start at 1, gr_razhod at -1, the rest of this block at 0
        /// or empty.
        /// </summary>
        public int officenumber = 1;
        public int alldocumentdds = 1;
        public int usersafe = 0;
        public int gr_razhod = -1;
        public string description = "";
        /// <summary>
        /// Also taken from the clock at creation, like the dates above.
        /// </summary>
        public DateTime lastdate = DateTime.Now;
        public int otlplashtane =0;
        public int stk_idnumb_edit_document =0;
        public int rezimdostavka = 0;
        public int changedostavchikstocks = 0;
        public int sub_id_doc = 0;
    }


    /// <summary>
    /// Loads one stock's selling data by id, using an open transaction supplied by the caller.
    /// </summary>
    public class stockInfo
    {
        /// <summary>
        /// Every join is a left outer join, so a stock with no DDS group, main barcode, currency or
        /// measure is still returned, with those columns null. Several non-deleted main barcodes
        /// for one stock produce several rows.
        /// </summary>
        private string SQLText = "Select S.*, DDS.dds_grpercent, DBV.v_sing, DBV.v_curssell, M.m_name, BC.Code from stocks6 s Left Outer Join ddsgroups DDS on(DDS.dds_idnumb = S.stk_ddsgroupid) Left Outer Join BarCodes BC On(bc.idstocks = S.stk_idnumb and BC.MainCode = 1 and (bc.deleted = 0)) Left Outer Join dbvaluti DBV on(s.dbvaluti_sell = DBV.v_idnumb) Left Outer Join measures M on(s.stk_measureidnumb = M.m_idnumb) where S.Stk_Idnumb = @Stk_Idnumb";

        public string BarCode = "";
        public string STK_INTEGERQFLAG = "N";
        public double Stk_DDS = 0;
        public int BASICSELLACTIVE = 0;
        public double BASICSELLPRICE_NODDS = 0;
        public double BASICSELLPRICE = 0;
        public int PRICESTATUS = 0;
        public string STK_NAME = "";
        public string STK_FACTURNAME = "";
        /// <summary>
        /// Starts at 2, and setData resets it to 2 when no row is found, unlike the other ids here.
        /// </summary>
        public int STK_DDSGROUPID = 2;
        public int VALUTI_IDNUMB = 0;
        public string VSIGN = "";
        public double VCURS = 0;
        public int STKWARRANTY = 0;
        public int STK_PPIDNUMB = 0;
        public double STK_ACTION = 0;
        public double BONUSPOINT = 0;
        public double STK_QINPACK = 0;
        public double STK_SELLPRICE = 0;
        public double STK_SELLPRICE_2 = 0;
        public double STK_SELLPRICE_3 = 0;
        public double STK_OTSTUPKAQ_2 = 0;
        public double STK_OTSTUPKAQ_3 = 0;
        public int MEASURE_IDNUMB = -1;
        public string MEASURE_NAME = "";
        public int STK_STOREPOS = 0;
        public double BONUS_PRICE = 0;
        public double STK_LASTBUYPRICE = 0;

        /// <summary>
        /// Runs SQLText for stk_idnumb_stocks on the caller's connection and transaction;
        /// transaction is passed by ref but only read. Returns true when at least one row exists;
        /// the loop copies every row in turn, so with several rows the last row's values remain.
        /// Returns false after setting every field back to the same values as its initializer, so a
        /// reused instance does not keep an earlier stock's data. Exceptions from Fill propagate,
        /// as there is no try block.
        /// </summary>
        public bool setData(FbConnection conn, int stk_idnumb_stocks, ref FbTransaction transaction)
        {
            DataSet ds = new DataSet();
            FbCommand cmd = new FbCommand(SQLText, conn, transaction);
            // The parameter name matches the @Stk_Idnumb placeholder in SQLText.
            FbParameter p1 = new FbParameter("@Stk_Idnumb", FbDbType.Integer); p1.Value = stk_idnumb_stocks;
            cmd.Parameters.Add(p1);
            FbDataAdapter da = new FbDataAdapter(cmd);
 
                da.Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        LanlaTra.ysDataRow row = new LanlaTra.ysDataRow(dr);
                        // Comes from the main-barcode join, so it is the main code only.
                        BarCode = row["Code"].AsString();
                        STK_INTEGERQFLAG = row["STK_INTEGERQFLAG"].AsString();
                        Stk_DDS = row["dds_grpercent"].AsDouble();
                        BASICSELLACTIVE = row["BASICSELLACTIVE"].AsInt();
                        // BASICSELLPRICE and STK_SELLPRICE below both read the STK_SELLPRICE
                        // column, so they hold the same value after a load.
                        BASICSELLPRICE_NODDS = row["STK_SELLPRICENODDS"].AsDouble();
                        BASICSELLPRICE = row["STK_SELLPRICE"].AsDouble();
                        PRICESTATUS = row["PRICESTATUS"].AsInt();
                        STK_NAME = row["STK_NAME"].AsString();
                        // The second name column feeds STK_FACTURNAME.
                        STK_FACTURNAME = row["SECOND_STKNAME"].AsString();
                        STK_DDSGROUPID = row["STK_DDSGROUPID"].AsInt();
                        VALUTI_IDNUMB = row["DBVALUTI_SELL"].AsInt();
                        VSIGN = row["v_sing"].AsString();
                        VCURS = row["v_curssell"].AsDouble();
                        STKWARRANTY = row["STK_WARRANTY"].AsInt();
                        STK_PPIDNUMB = row["STK_PPIDNUMB"].AsInt();
                        STK_ACTION = row["STK_ACTION"].AsDouble();
                        BONUSPOINT = row["BONUSPOINT"].AsDouble();
                        // Column STK_QUANTINPACK maps to STK_QINPACK.
                        STK_QINPACK = row["STK_QUANTINPACK"].AsDouble();
                        STK_SELLPRICE = row["STK_SELLPRICE"].AsDouble();
                        STK_SELLPRICE_2 = row["STK_SELLPRICE_2"].AsDouble();
                        STK_SELLPRICE_3 = row["STK_SELLPRICE_3"].AsDouble();
                        STK_OTSTUPKAQ_2 = row["STK_OTSTUPKAQ_2"].AsDouble();
                        STK_OTSTUPKAQ_3 = row["STK_OTSTUPKAQ_3"].AsDouble();
                        MEASURE_IDNUMB = row["STK_MEASUREIDNUMB"].AsInt();
                        MEASURE_NAME = row["m_name"].AsString();
                        STK_STOREPOS = row["STK_STOREPOS"].AsInt();
                        BONUS_PRICE = row["BONUS_PRICE"].AsDouble();
                        STK_LASTBUYPRICE = row["STK_LASTBUYPRICE"].AsDouble();
                    }
                    return true;
                }
                else
                {
                    // Mirrors the initializers exactly; a field added to the class needs a
                    // matching reset here.
                    BarCode = "";
                    STK_INTEGERQFLAG = "N";
                    Stk_DDS = 0;
                    BASICSELLACTIVE = 0;
                    BASICSELLPRICE_NODDS = 0;
                    BASICSELLPRICE = 0;
                    PRICESTATUS = 0;
                    STK_NAME = "";
                    STK_FACTURNAME = "";
                    STK_DDSGROUPID = 2;
                    VALUTI_IDNUMB = 0;
                    VSIGN = "";
                    VCURS = 0;
                    STKWARRANTY = 0;
                    STK_PPIDNUMB = 0;
                    STK_ACTION = 0;
                    BONUSPOINT = 0;
                    STK_QINPACK = 0;
                    STK_SELLPRICE = 0;
                    STK_SELLPRICE_2 = 0;
                    STK_SELLPRICE_3 = 0;
                    STK_OTSTUPKAQ_2 = 0;
                    STK_OTSTUPKAQ_3 = 0;
                    MEASURE_IDNUMB = -1;
                    MEASURE_NAME = "";
                    STK_STOREPOS = 0;
                    BONUS_PRICE = 0;
                    STK_LASTBUYPRICE = 0;
                    return false;
                }
      
        }
    }

    /// <summary>
    /// Groups a client id, an amount, office, PC, user, sub id and a note with a bool flag that
    /// starts false.
    /// </summary>
    public class Safe_Info
    {
        public int ClientID;
        public double Suma;
        public int Office;
        public string PC;
        public int UID;
        public int Sub_ID;
        public string SafeNote;
        public bool FData;
    }

    /// <summary>
    /// Pairs a stock's received QUANTITY with its ORDERED_QUANTITY, plus the PC, user and terminal
    /// that recorded it.
    /// </summary>
    public class Priemane_Stoka_Buff
    {
        public int ID;
        public int STK_ID;
        public string BARCODE;
        public string STK_NAME;
        public double QUANTITY;
        public string PC_NAME;
        public int USER_ID;
        public int TERMINAL;
        public double ORDERED_QUANTITY;
    }

}
