/*
 * Reads and writes option values in core_options.xml, which sits in an "options" folder beside the
 * running assembly. It also loads client lists and lookup lists from the database through
 * Global.DataSource and opens detail dialogs. refresh_listSelbuys reads the stored client-filter
 * preferences through get_AktivniKlienti, builds a filtered SELBUY query and refills the shared
 * static listSelbuys. Most methods catch exceptions, show the message in a MessageBox and return
 * defaults or partial results. GlobalSettings loads its values from an XML ini file when
 * constructed and writes them back only when SaveAll is called.
 */
using System;
using System.Collections.Generic;
using ysutils;
using System.Data;
using System.Reflection;
using System.IO;
using LanlaTra.WebReference;
using System.Windows.Forms;

namespace LanlaTra
{
    public class mobile_core
    {
        /// <summary>
        /// Shared client list. It is null until listSelbuys_clear or refresh_listSelbuys runs.
        /// After that the same list object is cleared and refilled in place, so callers holding a
        /// reference see each refresh.
        /// </summary>
        public static List<TKlientInfo> listSelbuys;
    
        #region Работа с опциите
        /// <summary>
        /// Each option method opens its own XmlIniClass on the same core_options.xml path. Write
        /// errors are shown to the user and not rethrown, so callers cannot tell a save failed.
        /// </summary>
        public static void set_sell_zabranqvaProdajbaBezKontragent(bool value)
        {
            XmlIniClass options_file = new XmlIniClass(get_options_path() + "\\core_options.xml");
            try
            {
                options_file.WriteBool("Sell", "zabranqvaProdajbaBezKontragent", value);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка: " + ex.Message);
            }

        }

        /// <summary>
        /// Yields true both when the key is absent and when reading throws. The flag therefore
        /// counts as set unless false was stored explicitly.
        /// </summary>
        public static bool get_sell_zabranqvaProdajbaBezKontragent()
        {
            XmlIniClass options_file = new XmlIniClass(get_options_path() + "\\core_options.xml");
            try
            {
                return options_file.ReadBool("Sell", "zabranqvaProdajbaBezKontragent", true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка: " + ex.Message);
                return true;
            }

        }

        /// <summary>
        /// Missing keys fall back to active_type 0, sub_id -1 and font_size 12. On an exception the
        /// catch resets active_type and sub_id only, so font_size keeps whatever value it had when
        /// the failure happened.
        /// </summary>
        public static AktivniKlienti get_AktivniKlienti()
        {
            AktivniKlienti act_klient = new AktivniKlienti();
            XmlIniClass options_file = new XmlIniClass(get_options_path() + "\\core_options.xml");
            try
            {
                act_klient.active_type = options_file.ReadInt("Options", "AktivniKlienti.active_type", 0);
                act_klient.sub_id = options_file.ReadInt("Options", "AktivniKlienti.sub_id", -1);

                act_klient.font_size = options_file.ReadInt("Options", "AktivniKlienti.font_size", 12);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка: " + ex.Message);
                act_klient.active_type = 0;
                act_klient.sub_id = -1;

            }

            return act_klient;
        }

        public static void set_AktivniKlienti(AktivniKlienti act_klient)
        {
            XmlIniClass options_file = new XmlIniClass(get_options_path() + "\\core_options.xml");
            try
            {
                options_file.WriteInt("Options", "AktivniKlienti.active_type", act_klient.active_type);
                options_file.WriteInt("Options", "AktivniKlienti.sub_id", act_klient.sub_id);

                options_file.WriteInt("Options", "AktivniKlienti.font_size", act_klient.font_size);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка: " + ex.Message);
            }
        }


        /// <summary>
        /// The module number is appended to each key, giving every module its own pair of values.
        /// For example, module 3 writes "AktivniStoki.variant_3" and "AktivniStoki.font_size_3".
        /// </summary>
        public static void set_AktivniStoki(AktivniStoki act_stock, int module)
        {
            XmlIniClass options_file = new XmlIniClass(get_options_path() + "\\core_options.xml");
            try
            {
                options_file.WriteInt("Options", "AktivniStoki.variant_"+module.ToString(), act_stock.variant);

                options_file.WriteInt("Options", "AktivniStoki.font_size_"+module.ToString(), act_stock.font_size);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the same per-module keys that set_AktivniStoki writes, defaulting to variant 1 and
        /// font size 12. On an exception the object is returned with whatever was assigned before
        /// the failure.
        /// </summary>
        public static AktivniStoki get_AktivniStoki(int module)
        {
            AktivniStoki act_stok = new AktivniStoki();
            XmlIniClass options_file = new XmlIniClass(get_options_path() + "\\core_options.xml");
            try
            {
                act_stok.variant = options_file.ReadInt("Options", "AktivniStoki.variant_" + module.ToString(), 1);

                act_stok.font_size = options_file.ReadInt("Options", "AktivniStoki.font_size_" + module.ToString(), 12);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка: " + ex.Message);

            }

            return act_stok;
        }


        #endregion

        #region Работа с потребителите
        
        /// <summary>
        /// Creates the list on first use and otherwise empties the existing instance, so
        /// listSelbuys is non-null after this call.
        /// </summary>
        public static void listSelbuys_clear()
        {
            if (listSelbuys == null)
                listSelbuys = new List<TKlientInfo>();
            else
                listSelbuys.Clear();
        }

        /// <summary>
        /// The list is cleared before the query runs, so if the query or row mapping throws,
        /// listSelbuys is left empty or partly filled. The error is shown rather than propagated.
        /// </summary>
        public static void refresh_listSelbuys()
        {
            try
            {
            AktivniKlienti klientiPreferences = get_AktivniKlienti();

            List<ParamInfo> queryParams = new List<ParamInfo>();

            listSelbuys_clear();

            // A row counts as not deleted when DELETED is NULL as well as when it differs from
            // 'Y'.
            String query = "SELECT SB.STK_IDNUMB, SB.SB_FIRMNAME, SB.SB_MONEY," +
                "SB.SB_FIRMBULSTAT, SB.SB_FIRMADDR, SB.SB_SUBMOLNAME, SB.SB_PERCENT_OTS, SB.PRICE_LIST, SB.PRICE_LIST_FOR_STOCK, SB.SB_FIRMDANNUMB, SB.SUB_ID" +
                " FROM SELBUY SB" +
                " WHERE ((SB.DELETED <> 'Y') OR (SB.DELETED IS NULL)) ";

            // active_type picks the filter and sub_id supplies its value. For example, active_type
            // 1 with sub_id 5 adds SB_CLIENTKIND = @GROUP_ID, bound to 5. Type 0 and any unlisted
            // value leave the query unfiltered.
            switch (klientiPreferences.active_type)
            {
                case 0: // Всички
                    break;
                case 1: // По група
                    query += " AND (SB_CLIENTKIND = @GROUP_ID) ";

                    ParamInfo gr_id = new ParamInfo();
                    gr_id.paramName = "GROUP_ID";
                    gr_id.paramType = FbDbType.Integer;
                    gr_id.paramValue = klientiPreferences.sub_id;

                    queryParams.Add(gr_id);
                    break;
                case 2: // По дистрибутор
                    query += " AND (LINKEDDISTIRB_ID = @DISTRIB) ";

                    ParamInfo distr_id = new ParamInfo();
                    distr_id.paramName = "DISTRIB";
                    distr_id.paramType = FbDbType.Integer;
                    distr_id.paramValue = klientiPreferences.sub_id;

                    queryParams.Add(distr_id);
                    break;
                default:
                    break;
            }

            // Appended after every optional filter so the WHERE conditions come before ORDER BY.
            // Ordering on UPPER gives a case-insensitive sort by firm name.
            query += " ORDER BY UPPER(SB.SB_FIRMNAME) ASC";

            DataSet ds = Global.DataSource.GetTableDataParams(query, queryParams);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ysDataRow row = new ysDataRow(dr);

                TKlientInfo info_klient = new TKlientInfo();
                info_klient.id = row["STK_IDNUMB"].AsInt();
                info_klient.name = row["SB_FIRMNAME"].AsString();

                info_klient.saldo = row["SB_MONEY"].AsDouble();

                info_klient.sb_bulstat = row["SB_FIRMBULSTAT"].AsString();
                info_klient.sb_firmAddr = row["SB_FIRMADDR"].AsString();
                info_klient.sb_subMolName = row["SB_SUBMOLNAME"].AsString();
                info_klient.sb_percentDiscount = row["SB_PERCENT_OTS"].AsDouble();
                // True if either price-list id is non-zero. For example, PRICE_LIST 0 with
                // PRICE_LIST_FOR_STOCK 4 gives true.
                info_klient.sb_priceListFound = (row["PRICE_LIST"].AsInt() != 0) || (row["PRICE_LIST_FOR_STOCK"].AsInt() != 0);
                info_klient.price_list = row["PRICE_LIST"].AsInt();
                info_klient.price_list_stocks = row["PRICE_LIST_FOR_STOCK"].AsInt();
                info_klient.sb_IdNomer = row["SB_FIRMDANNUMB"].AsString();
                // SUB_ID is passed through GetWorkPrice as a bit mask and turned into a price
                // number from 1 to 10.
                info_klient.workWithPrice = GetWorkPrice(row["SUB_ID"].AsInt());
                    
                    
                listSelbuys.Add(info_klient);
            }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region Помощни функции

        /// <summary>
        /// Returns the 1-based position of the lowest set bit among bits 0–9. For example, 12
        /// (binary 1100) has bits 2 and 3 set; bit 2 is tested first, so the result is 3. Zero, or
        /// a value with only bits above 9 set, falls through to 1. The cast to ushort drops
        /// everything above bit 15 before testing.
        /// </summary>
        public static int GetWorkPrice(int testValue)
        {
            ushort noOfBits = (ushort)testValue;
            
            if (IsBitSet(noOfBits, 0)) // ако е първия бит
                return 1;
            else if (IsBitSet(noOfBits, 1)) // ако е втория бит
                return 2;
            else if (IsBitSet(noOfBits, 2)) // ако е третия бит
                return 3;
            else if (IsBitSet(noOfBits, 3)) // ако е четвъртия бит
                return 4;
            else if (IsBitSet(noOfBits, 4)) // ако е петия бит
                return 5;
            else if (IsBitSet(noOfBits, 5)) // ако е шестия бит
                return 6;
            else if (IsBitSet(noOfBits, 6)) // ако е седмия бит
                return 7;
            else if (IsBitSet(noOfBits, 7)) // ако е osmi бит
                return 8;
            else if (IsBitSet(noOfBits, 8)) // ако е devoti бит
                return 9;
            else if (IsBitSet(noOfBits, 9)) // ако е deseti бит
                return 10;
            else
                return 1;
        }

        /// <summary>
        /// Position 0 is the least significant bit. For example, b = 4 with pos 2 gives true.
        /// </summary>
        public static bool IsBitSet(ushort b, int pos)
        {
            return (b & (1 << pos)) != 0;
        }

        /// <summary>
        /// Directory part of the executing assembly's CodeBase. The options path is built from it.
        /// </summary>
        public static string get_application_path()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
        }

        /// <summary>
        /// Every option method in mobile_core appends "\\core_options.xml" to this folder.
        /// </summary>
        public static string get_options_path()
        {
            return get_application_path() + "\\options";
        }



        /// <summary>
        /// There is no try block, so database errors propagate to the caller. KK_IDNUMB &gt; 0
        /// leaves out ids of zero and below. The parameter list is empty because the query has no
        /// placeholders.
        /// </summary>
        public static List<TKlientGroup> get_klients_groups()
        {
            List<ParamInfo> queryParams = new List<ParamInfo>();

            List<TKlientGroup> result = new List<TKlientGroup>();

            DataSet ds = Global.DataSource.GetTableDataParams("SELECT KK_IDNUMB, KK_KIND FROM KONTKIND WHERE ((DELETED = 0) OR (DELETED IS NULL)) AND (KK_IDNUMB > 0)", queryParams);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ysDataRow row = new ysDataRow(dr);

                TKlientGroup info_group = new TKlientGroup();
                info_group.id = row["KK_IDNUMB"].AsInt();
                info_group.name = row["KK_KIND"].AsString();

                result.Add(info_group);
            }

            return result;
        }


        /// <summary>
        /// Only SELBUY rows with DISTRIB = 1 that are not marked deleted are returned. The query
        /// has no ORDER BY, and exceptions propagate to the caller.
        /// </summary>
        public static List<TTyrgovskiPredstavitel> get_klients_tyrgovskiPredstavitel()
        {

            List<ParamInfo> queryParams = new List<ParamInfo>();

            List<TTyrgovskiPredstavitel> result = new List<TTyrgovskiPredstavitel>();
 
            DataSet ds = Global.DataSource.GetTableDataParams("SELECT STK_IDNUMB, SB_FIRMNAME FROM SELBUY WHERE (DISTRIB  = 1) AND ((DELETED <> 'Y') OR (DELETED IS NULL))", queryParams);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ysDataRow row = new ysDataRow(dr);

                TTyrgovskiPredstavitel info_group = new TTyrgovskiPredstavitel();
                info_group.id = row["STK_IDNUMB"].AsInt();
                info_group.name = row["SB_FIRMNAME"].AsString();

                result.Add(info_group);
            }
            
            return result;
        }

        /// <summary>
        /// Opens the dialog modally, so this call blocks until the user closes it.
        /// </summary>
        public static void view_info_stock(int stock_id)
        {
            selbuy_info f = new selbuy_info(stock_id);
            f.ShowDialog();
        }


        /// <summary>
        /// Runs two queries: a header lookup in SELBUY, then the delivery addresses from KADDADDR.
        /// Only the first header row is used. If none is found, the header fields, including id,
        /// keep their defaults, but the addresses are still loaded. On an exception the partly
        /// filled object is returned after the message is shown.
        /// </summary>
        public static TKlientFullInfo get_klientFullInfo(int client_id)
        {
            TKlientFullInfo klient_info = new TKlientFullInfo();

            try
            {
                List<ParamInfo> queryParams = new List<ParamInfo>();

                ParamInfo paramKlient = new ParamInfo();
                paramKlient.paramName = "STK_IDNUMB";
                paramKlient.paramType = FbDbType.Integer;
                paramKlient.paramValue = client_id;
                queryParams.Add(paramKlient);

                DataSet ds = Global.DataSource.GetTableDataParams("SELECT SB_ID, SB_FIRMNAME, SB_FIRMADDR, SB_MOLNAME, SB_MONEY FROM SELBUY WHERE STK_IDNUMB = @STK_IDNUMB ORDER BY UPPER(SB_FIRMNAME) ASC ", queryParams);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);

                    klient_info.id = client_id;
                    klient_info.clientnumb = row["SB_ID"].AsString();
                    klient_info.name = row["SB_FIRMNAME"].AsString();
                    klient_info.address = row["SB_FIRMADDR"].AsString();
                    klient_info.mol = row["SB_MOLNAME"].AsString();
                    klient_info.saldo = row["SB_MONEY"].AsDouble();
                }

                // Cleared so the second query receives only its own SB_IDNUM parameter and not the
                // earlier STK_IDNUMB one.
                queryParams.Clear();

                ParamInfo paramSbIdNom = new ParamInfo();
                paramSbIdNom.paramName = "SB_IDNUM";
                paramSbIdNom.paramType = FbDbType.Integer;
                paramSbIdNom.paramValue = client_id;
                queryParams.Add(paramSbIdNom);

                ds = Global.DataSource.GetTableDataParams("SELECT NAME, KA_TOWN, KA_STREET FROM KADDADDR WHERE SB_IDNUMB = @SB_IDNUM", queryParams);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ysDataRow row = new ysDataRow(dr);

                    TKlientObjectsInfo info_oblekt = new TKlientObjectsInfo();
                    info_oblekt.name = row["NAME"].AsString();
                    info_oblekt.city = row["KA_TOWN"].AsString();
                    info_oblekt.address = row["KA_STREET"].AsString();

                    klient_info.listObjects.Add(info_oblekt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка: " + ex.Message);
            }

            return klient_info;
        }


        public static void view_oborot(int user_id)
        {
            oborot_info f = new oborot_info(user_id);
            f.ShowDialog();
        }

        /// <summary>
        /// Sums today's documents for the current user, grouped by document type, subtype and firm
        /// name. The same firm and type can appear in more than one row when subtypes differ.
        /// </summary>
        public static List<TSellInfo> get_sellInfo(DateTime p_date)
        {
            List<TSellInfo> list_result = new List<TSellInfo>();

            try
            {
                List<ParamInfo> queryParams = new List<ParamInfo>();

                ParamInfo paramFIRSTDATE = new ParamInfo();
                paramFIRSTDATE.paramName = "FIRSTDATE";
                paramFIRSTDATE.paramType = FbDbType.TimeStamp;
                // The two bounds cover the whole calendar day of p_date, from 00:00:00.000 to
                // 23:59:59.999, whatever its time part. For example, p_date at 14:30 yields both
                // bounds on that same date.
                paramFIRSTDATE.paramValue = new DateTime(p_date.Year, p_date.Month, p_date.Day, 0, 0, 0, 0);
                queryParams.Add(paramFIRSTDATE);

                ParamInfo paramLASTDATE = new ParamInfo();
                paramLASTDATE.paramName = "LASTDATE";
                paramLASTDATE.paramType = FbDbType.TimeStamp;
                paramLASTDATE.paramValue = new DateTime(p_date.Year, p_date.Month, p_date.Day, 23, 59, 59, 999);
                queryParams.Add(paramLASTDATE);

                ParamInfo paramUSER_IDNUMB = new ParamInfo();
                paramUSER_IDNUMB.paramName = "USER_IDNUMB";
                paramUSER_IDNUMB.paramType = FbDbType.Integer;
                // Results are limited to documents of the currently logged-in user.
                paramUSER_IDNUMB.paramValue = Global.UserInfo.ActualUser.USER_IDNUMB;
                queryParams.Add(paramUSER_IDNUMB);

                String query = "SELECT D.P_DOCTYPE, SLB.SB_FIRMNAME, SUM(RETURNNOTNULL(D.P_PAYSUM)) P_PAYSUM, " +
                    " SUM(CALCULATEOTCHET(7, D.P_DOCTYPE, D.PAYTYPE, D.P_CASHDDS, D.P_CASHSUM, CALCP_PAY(D.PAYSUMVALUTA, D.P_PAYSUM, D.V2, D.V3, D.V4), D.EXTRAPAY_BANK, D.EXTRAPAY_REAL, D.STATUS, D.DOC_STATUS)) SUMA " +
                    " FROM DOC D LEFT OUTER JOIN SELBUY SLB ON(SLB.STK_IDNUMB = D.STK_IDNUMB_SELBUY) " +
                    " WHERE (P_DATE BETWEEN @FIRSTDATE AND @LASTDATE) AND (D.USER_IDNUMB = @USER_IDNUMB) AND (P_DOCTYPE IN (20, 21, 23, 24, 25, 30, 350)) GROUP BY D.P_DOCTYPE, D.P_DOCSUBTYPE, SLB.SB_FIRMNAME";

                DataSet ds = Global.DataSource.GetTableDataParams(query, queryParams);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ysDataRow row = new ysDataRow(dr);

                    TSellInfo info_product = new TSellInfo();
                    info_product.docType = row["P_DOCTYPE"].AsInt();
                    info_product.firmName = row["SB_FIRMNAME"].AsString();
                    info_product.suma = row["SUMA"].AsDouble();
                    info_product.paysum = row["P_PAYSUM"].AsDouble();

                    // Sets display names for types 21, 23, 24, 25 and 30. Types 20 and 350, which
                    // the query can also return, match no case and keep nameDocument's default.
                    switch (info_product.docType)
                    {
                        case 10:
                            info_product.nameDocument = "Разписка";
                            break;
                        case 21:
                            info_product.nameDocument = "Фактура";
                            break;
                        case 23:
                            info_product.nameDocument = "Стокова разписка";
                            break;
                        case 24:
                            info_product.nameDocument = "Кредитно известие";
                            break;
                        case 25:
                            info_product.nameDocument = "Дебитно известие";
                            break;
                        case 30:
                            info_product.nameDocument = "Заявка";
                            break;
                        default:
                            break;
                    }


                    list_result.Add(info_product);
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
            }

            return list_result;
        }

        #endregion

    }

    /// <summary>
    /// Holds global options in fields with built-in defaults. The constructor loads them from the
    /// given file, and setters change only memory until SaveAll writes them back.
    /// </summary>
    public class GlobalSettings
    {
        /// <summary>
        /// An empty file name makes both loading and saving return immediately, so the field
        /// defaults stay in effect and nothing is written.
        /// </summary>
        private string fileName = "";
        private bool askToAddInBuff = false;
        private int bankID = 0;
        private bool canChangePrice = true;
        /// <summary>
        /// The field default here is true, but LoadFromInI uses false when the key is missing. With
        /// a file name a missing key gives false; with an empty name the value stays true.
        /// </summary>
        private bool showAllQ = true;
        private int printProtocol = 0;
        private byte defaultPriceSell = 1;

        public GlobalSettings(string fileName)
        {
            this.fileName = fileName;

            LoadFromInI();

        }

        public int PrintProtocol
        {

            get
            {
                return printProtocol;
            }
            set
            {
                printProtocol = value;
            }
        }


        public bool CanChangePrice
        {
            get
            {
                return canChangePrice;
            }
            set
            {
                canChangePrice = value;
            }
        }

        public bool AskToAddInBuff
        {
            get
            {
                return askToAddInBuff;
            }
            set
            {
                askToAddInBuff = value;
            }
        }

        public int BankID
        {
            get
            {
                return bankID;
            }
            set
            {
                bankID = value;
            }
        }

        public bool ShowAllQ
        {
            get
            {
                return showAllQ;
            }
            set
            {
                showAllQ = value;
            }
        }

        public byte DefaultPriceSell
        {
            get
            {
                return defaultPriceSell;
            }
            set
            {
                defaultPriceSell = value;
            }
        }

        /// <summary>
        /// Each key is read with its own default, so an absent key never throws here and just
        /// yields that default.
        /// </summary>
        private void LoadFromInI()
        {
            if (fileName == "")
                return;

            XmlIniClass ini = new XmlIniClass(fileName);

            askToAddInBuff = ini.ReadBool("Global", "AskWhenAddToBuff", false);
            canChangePrice = ini.ReadBool("Global", "CanChangePrice", true);
            bankID = ini.ReadInt("Global", "BankID", 0);
            showAllQ = ini.ReadBool("Global", "ShowAllQ", false);
            printProtocol = ini.ReadInt("Global", "PrintProtocol", 0);
            // The cast keeps only the low 8 bits of the stored number. For example, a stored value
            // of 257 becomes 1.
            defaultPriceSell = (byte)ini.ReadInt("Global", "PriceSell", 1);
 
        }

        /// <summary>
        /// Writes all six values under the same section and key names that LoadFromInI reads, so a
        /// save followed by a load restores them.
        /// </summary>
        public void SaveAll()
        {
            if (fileName == "")
                return;

            XmlIniClass ini = new XmlIniClass(fileName);

            ini.WriteBool("Global", "AskWhenAddToBuff", askToAddInBuff);
            ini.WriteBool("Global", "CanChangePrice", canChangePrice);
            ini.WriteInt("Global", "BankID", bankID);
            ini.WriteBool("Global", "ShowAllQ", showAllQ);
            ini.WriteInt("Global", "PrintProtocol", printProtocol);
            ini.WriteInt("Global", "PriceSell", defaultPriceSell);
        }


    }

}
