/*
 * Reads client, user and stock data from a Firebird database and packs each result into a small
 * info object. The query methods open their own connection, run parameterized queries and map only
 * the first returned row, and they close the connection in a finally block. Most failures are
 * returned, not thrown: an exception becomes a sentinel id (-2 or -100) with the message stored in
 * a name field, and a missing row gives -1 or 0. Passwords are stored through a byte-wise rolling
 * cipher; EncryptUserPassword and DecryptUserPassword must use the same seed and step to stay in
 * step. Sale prices come from one of ten sell-price columns, picked by the client's SUB_ID bit
 * flags or by the stock's STK_ACTION.
 */
using System;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using LanlaTra;
using encodewin1251;

namespace meltavan
{
    public partial class garvovikExecute
    {

        /// <summary>
        /// Returns DDS_GRPERCENT from the first DDSGROUPS row whose DDS_GRSIGN equals groupName. A
        /// missing group and any failure (connection, query or conversion) both return 0, so a
        /// caller can't tell an error from a real zero percent.
        /// </summary>
        public static double GetDdsPercent(string groupName, string connectionstring)
        {
            try
            {
                // The connection is created and opened outside the inner try, so a failing Open
                // goes straight to the outer catch and returns 0 without reaching Close.
                FbConnection cnInformer = new FbConnection(connectionstring);

                cnInformer.Open();
                try
                {
                    String sqlcmd1 = "SELECT DDS.DDS_GRPERCENT FROM DDSGROUPS DDS WHERE DDS.DDS_GRSIGN = @NAME ";

                    FbCommand com = new FbCommand(sqlcmd1, cnInformer);
                    FbParameter par = new FbParameter("@NAME", FbDbType.VarChar);
                    par.Value = groupName;
                    com.Parameters.Add(par);
                    FbDataAdapter dataAdapter = new FbDataAdapter(com);
                    DataSet ds = new DataSet();
                    dataAdapter.Fill(ds);
                    // Only the first row is read; if several groups share the sign, whichever row
                    // the database returns first wins.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);
                        return row["DDS_GRPERCENT"].AsDouble();
                    }
                    else
                        return 0;
                }
                finally
                {
                    cnInformer.Close();
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The column is upper-cased in SQL but id_number is passed as given, so letters in it must
        /// already be upper case to match.
        /// </summary>
        public static TSelbuyInfo GetSelbuyInfo(String id_number, String connectionstring)
        {
            return GetSelbuyInfo("UPPER(SB_FIRMBULSTAT) = @ID", FbDbType.VarChar, id_number, connectionstring);
        }

        // The client the condition (on @ID) finds; getSelbuyOtherInfo takes it by STK_IDNUMB.
        static TSelbuyInfo GetSelbuyInfo(String where, FbDbType type, object id_number, String connectionstring)
        {

            // Created before the try so that the catch can still fill it with the error sentinel.
            TSelbuyInfo selbuyInfo;
            selbuyInfo = new TSelbuyInfo();
            try
            {
                FbConnection cnInformer = new FbConnection(connectionstring);

                cnInformer.Open();
                try
                {
                    // A row is live when deleted is 'N' or null. The caller's where text is
                    // appended after AND, so it must be a complete condition whose only parameter
                    // is @ID.
                    String sqlcmd = "SELECT STK_IDNUMB, SB_FIRMNAME, SB_MONEY, SB_FIRMBULSTAT, SB_FIRMADDR, SB_SUBMOLNAME, SB_PERCENT_OTS, PRICE_LIST, PRICE_LIST_FOR_STOCK, SB_FIRMDANNUMB, SUB_ID " +
                        "FROM SELBUY " +
                        "WHERE ((deleted = 'N') or (deleted is null)) and " + where;

                    FbCommand com = new FbCommand(sqlcmd, cnInformer);
                    // The caller supplies the parameter type, so the same query can serve text or
                    // numeric keys; the public overload passes VarChar.
                    FbParameter par = new FbParameter("@ID", type);
                    par.Value = id_number;
                    com.Parameters.Add(par);
                    FbDataAdapter dataAdapter = new FbDataAdapter(com);
                    DataSet ds = new DataSet();
                    dataAdapter.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);

                        selbuyInfo.Stk_idnumb = row["STK_IDNUMB"].AsInt();
                        selbuyInfo.Name = row["SB_FIRMNAME"].AsString();
                        selbuyInfo.Saldo = row["SB_MONEY"].AsDouble();
                        selbuyInfo.Bulstat = row["SB_FIRMBULSTAT"].AsString();
                        selbuyInfo.FirmAddr = row["SB_FIRMADDR"].AsString();
                        selbuyInfo.Mol = row["SB_SUBMOLNAME"].AsString();
                        selbuyInfo.sb_percentDiscount = row["SB_PERCENT_OTS"].AsDouble();
                        selbuyInfo.priceList = row["PRICE_LIST"].AsInt();
                        selbuyInfo.priceList_Stocks = row["PRICE_LIST_FOR_STOCK"].AsInt();
                        selbuyInfo.IdNomer = row["SB_FIRMDANNUMB"].AsString();
                        // SUB_ID carries price-flag bits; GetWorkPrice turns the lowest set bit
                        // into a price number from 1 to 10.
                        selbuyInfo.workWithPrice = GetWorkPrice(row["SUB_ID"].AsInt());

                        // The check runs only when a stock price list is set and reuses the open
                        // connection. When PRICE_LIST_FOR_STOCK is zero or less, sb_prileListFound
                        // keeps the default of a new TSelbuyInfo.
                        if (selbuyInfo.priceList_Stocks > 0)
                        {
                            String sqlcmd1 = "select count(*) cn from sb_prices sp where sp.price_list_id = @PL_ID AND " +
                                "((sp.deleted = 0) OR (sp.deleted is Null))";

                            FbCommand com1 = new FbCommand(sqlcmd1, cnInformer);
                            FbParameter par1 = new FbParameter("@PL_ID", FbDbType.Integer);
                            par1.Value = selbuyInfo.priceList_Stocks;
                            com1.Parameters.Add(par1);
                            FbDataAdapter dataAdapter1 = new FbDataAdapter(com1);
                            DataSet ds1 = new DataSet();
                            dataAdapter1.Fill(ds1);
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                ysDataRow row1 = new ysDataRow(ds1.Tables[0].Rows[0]);
                                // count(*) returns one row, so the flag comes down to whether the
                                // list has at least one live sb_prices row.
                                selbuyInfo.sb_prileListFound = row1["cn"].AsInt() > 0;
                            }
                            else
                                selbuyInfo.sb_prileListFound = false;

                        }
                    }
                    else
                    {
                        // -1 means no live client matched. workWithPrice falls back to 1, the same
                        // value GetWorkPrice gives when no bit is set; priceList and
                        // priceList_Stocks are not reset here.
                        selbuyInfo.Stk_idnumb = -1;
                        selbuyInfo.Name = "";
                        selbuyInfo.Saldo = 0;
                        selbuyInfo.Bulstat = "";
                        selbuyInfo.FirmAddr = "";
                        selbuyInfo.Mol = "";
                        selbuyInfo.sb_percentDiscount = 0;
                        selbuyInfo.sb_prileListFound = false;
                        selbuyInfo.IdNomer = "";
                        selbuyInfo.workWithPrice = 1;
                    }
                    return selbuyInfo;
                }
                finally
                {
                    cnInformer.Close();
                }
            }
            catch (Exception e)
            {
                // -2 means the lookup failed, and Name holds the exception text, so callers must
                // check Stk_idnumb before showing Name. Fields set before the failure keep their
                // values.
                selbuyInfo.Stk_idnumb = -2;
                selbuyInfo.Name = e.Message;
                selbuyInfo.Saldo = 0;
                return selbuyInfo;
            }
        }

        /// <summary>
        /// Returns one plus the position of the lowest set bit among bits 0 to 9, or 1 when none of
        /// them is set. Example: 12 is binary 1100; bit 2 is the first set bit, so the result is 3.
        /// 1024 sets only bit 10 and gives 1.
        /// </summary>
        private static int GetWorkPrice(int testValue)
        {
            // The cast keeps the low 16 bits. Only bits 0 to 9 are tested, so higher bits have no
            // effect; -1 becomes 0xFFFF and gives 1.
            ushort value = (ushort)testValue;
            if (IsBitSet(value, 0))
                return 1;
            if (IsBitSet(value, 1))
                return 2;
            if (IsBitSet(value, 2))
                return 3;
            if (IsBitSet(value, 3))
                return 4;
            if (IsBitSet(value, 4))
                return 5;
            if (IsBitSet(value, 5))
                return 6;
            if (IsBitSet(value, 6))
                return 7;
            if (IsBitSet(value, 7))
                return 8;
            if (IsBitSet(value, 8))
                return 9;
            if (IsBitSet(value, 9))
                return 10;

            return 1;
        }


        /// <summary>
        /// Bit 0 is the least significant. Example: b = 6 (binary 110) with pos = 1 gives true;
        /// with pos = 0 it gives false.
        /// </summary>
        private static bool IsBitSet(ushort b, int pos)
        {
            return (b & (1 << pos)) != 0;
        }

        /// <summary>
        /// Code "000" checks the password against the first OBJECTS row, which the query does not
        /// filter, and on success sets both ids to -1 and the operator flag to 1. Any other code
        /// must parse as an integer USER_ID. Access becomes true only when the decrypted stored
        /// code equals password exactly, by ordinal comparison.
        /// </summary>
        public static TUserInfoUse login_User(String user_code, String password, String connectionstring)
        {

            TUserInfoUse userinfo;
            userinfo = new TUserInfoUse();
            try
            {
                FbConnection cnInformer = new FbConnection(connectionstring);

                cnInformer.Open();
                try
                {
                    // Defaults are set first, so a missing row or a wrong password returns Access
                    // false with zero ids and an empty name.
                    userinfo.Access = false;
                    userinfo.User_id = 0;
                    userinfo.User_Idnumb = 0;
                    userinfo.User_isOperator = 0;
                    userinfo.User_Name = "";

                    if (user_code == "000")
                    {
                        String sqlcmd = "SELECT OBJ_PASSCODE, OBJ_USERNAME FROM OBJECTS ";

                        FbCommand com = new FbCommand(sqlcmd, cnInformer);
                        FbDataAdapter dataAdapter = new FbDataAdapter(com);
                        DataSet ds = new DataSet();
                        dataAdapter.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);

                            // The stored value is decoded and compared as plain text, so stored
                            // codes must be ones that DecryptUserPassword turns back into the
                            // password, as EncryptUserPassword produces.
                            String testPass = DecryptUserPassword(row["OBJ_PASSCODE"].AsString());
                            if (password == testPass)
                            {
                                userinfo.Access = true;
                                userinfo.User_id = -1;
                                userinfo.User_Idnumb = -1;
                                userinfo.User_isOperator = 1;
                                userinfo.User_Name = row["OBJ_USERNAME"].AsString();
                            }
                        }
                    }
                    else
                    {
                        String sqlcmd = "SELECT USER_IDNUMB,USER_ID,USER_NAME,USER_CODE,ISOPERATOR FROM USERS WHERE USER_ID = @USER_ID ";

                        FbCommand com = new FbCommand(sqlcmd, cnInformer);
                        FbParameter par = new FbParameter("@USER_ID", FbDbType.Integer);
                        // Int32.Parse throws on a non-numeric or out-of-range code; the outer
                        // catch then returns Access false with User_id -100.
                        par.Value = Int32.Parse(user_code);
                        com.Parameters.Add(par);
                        FbDataAdapter dataAdapter = new FbDataAdapter(com);
                        DataSet ds = new DataSet();
                        dataAdapter.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);

                            String testPass = DecryptUserPassword(row["USER_CODE"].AsString());
                            if (password == testPass)
                            {
                                userinfo.Access = true;
                                userinfo.User_id = row["USER_ID"].AsInt();
                                userinfo.User_Idnumb = row["USER_IDNUMB"].AsInt();
                                userinfo.User_isOperator = row["ISOPERATOR"].AsShort();
                                userinfo.User_Name = row["USER_NAME"].AsString();
                            }
                        }
                    }

                    return userinfo;
                }
                finally
                {
                    cnInformer.Close();
                }
            }
            catch (Exception e)
            {
                // A failure gives Access false, User_id -100 and the exception text in User_Name;
                // the method returns this object after the catch rather than rethrowing.
                userinfo.Access = false;
                userinfo.User_id = -100;
                userinfo.User_Name = e.Message;
            }
            return userinfo;
        }

        /// <summary>
        /// Runs a 16-bit rolling mask over the bytes from encode_win1251. Each output byte is the
        /// input byte XORed with the mask's high byte, and the mask then advances from that input
        /// byte. The input is the ciphered form, so decoding byte i needs only bytes 0 to i, and
        /// the output has the same byte count as the input.
        /// </summary>
        public static String DecryptUserPassword(String aPass)
        {

            ushort cr_mask;
            ushort cr_codec = 728;
            byte[] buff = encode_win1251.GetByte(aPass);

            byte[] ret = new byte[buff.Length];
            cr_mask = cr_codec;

            for (int i = 0; i < buff.Length; i++)
            {
                // >> binds tighter than ^, so the XOR uses the mask's high byte (0 to 255) and the
                // result always fits Convert.ToByte. Example: the first mask is 728 = 0x02D8, its
                // high byte is 2, so byte 0x43 becomes 0x41.
                ret[i] = Convert.ToByte(buff[i] ^ cr_mask >> 8);
                // The arithmetic runs in int and the cast keeps the low 16 bits, so large products
                // wrap. The step uses the ciphered byte buff[i], and EncryptUserPassword uses its
                // ciphered output ret[i], which keeps the two masks identical byte for byte.
                cr_mask = (ushort)((buff[i] + cr_mask) * 52845 + 22719);
            }
            return encode_win1251.GetString(ret);

        }

        /// <summary>
        /// The inverse of DecryptUserPassword: the stored form of a password that it decodes back.
        /// </summary>
        public static String EncryptUserPassword(String aPass)
        {
            // Same seed as DecryptUserPassword. Changing the seed or the step constants in only
            // one of them, or in both once values are stored, makes stored passwords fail to
            // match.
            ushort cr_mask = 728;
            byte[] buff = encode_win1251.GetByte(aPass);
            byte[] ret = new byte[buff.Length];

            for (int i = 0; i < buff.Length; i++)
            {
                ret[i] = Convert.ToByte(buff[i] ^ cr_mask >> 8);
                // Feeds the output byte, not the plain byte, into the mask, because the decoder
                // sees only ciphered bytes.
                cr_mask = (ushort)((ret[i] + cr_mask) * 52845 + 22719);
            }
            return encode_win1251.GetString(ret);
        }

        /// <summary>
        /// Maps STK_ACTION to the matching sell-price column of the row. Any value that is not one
        /// of the ten listed members returns defValue unchanged. In insStocksBuff a matching action
        /// therefore replaces the discounted price with the raw column price.
        /// </summary>
        private static double GetActivePriceFromActionInfo(ref ysDataRow row, double defValue)
        {
            ActionInfo stk_action = (ActionInfo)row["STK_ACTION"].AsInt();
            switch (stk_action)
            {
                case ActionInfo.paFirstPrice:
                    return row["STK_SELLPRICE"].AsDouble();
                case ActionInfo.paSecondPrice:
                    return row["STK_SELLPRICE_2"].AsDouble();
                case ActionInfo.paThirdPrice:
                    return row["STK_SELLPRICE_3"].AsDouble();
                case ActionInfo.paFourthPrice:
                    return row["STK_SELLPRICE_4"].AsDouble();
                case ActionInfo.paFifthPrice:
                    return row["STK_SELLPRICE_5"].AsDouble();
                case ActionInfo.paSixthPrice:
                    return row["STK_SELLPRICE_6"].AsDouble();
                case ActionInfo.paSeventhPrice:
                    return row["STK_SELLPRICE_7"].AsDouble();
                case ActionInfo.paEighthPrice:
                    return row["STK_SELLPRICE_8"].AsDouble();
                case ActionInfo.paNinthPrice:
                    return row["STK_SELLPRICE_9"].AsDouble();
                case ActionInfo.paTenthPrice:
                    return row["STK_SELLPRICE_10"].AsDouble();
                default:
                    return defValue;
            }
        }

        /// <summary>
        /// Builds one sale line for the scanned Code. It reads the client's discount and price
        /// flags, resolves the code through GetBarcode_Info, loads the stock row, and picks a price
        /// by flag or caller choice. It then applies the client discount, and STK_ACTION may
        /// override the result. A missing stock gives Stock_id -1; a failure gives -2 with the
        /// message in Stock_Name.
        /// </summary>
        public static TinsStocksBuff insStocksBuff(String Code, int sellPrice_type, int selbuy_idnumb, int sub_id, String connectionstring)
        {

            TinsStocksBuff stocks;
            stocks = new TinsStocksBuff();

            try
            {
                double barQuantity = 1;
                double procentOtstapka = 0;
                String barCode = "";
                double stockApriceEX = 0;
                double stockPrice_1 = 0;
                double stockPrice_2 = 0;
                double stockPrice_3 = 0;
                // sellPrice_type is zero-based, so 1 selects STK_SELLPRICE_2. This holds only when
                // no live client row is found for selbuy_idnumb.
                int iSellPrice = sellPrice_type + 1;

                FbConnection cnInformer = new FbConnection(connectionstring);
                cnInformer.Open();
                try
                {
                    if (selbuy_idnumb > 0)
                    {
                        // ISBITSET tests in SQL the same bits 0 to 9 that GetWorkPrice tests in
                        // C#. CAN_APPLY is 0 when either price list id is above zero, so the
                        // percent discount applies only to clients with neither list.
                        String sqlcmd = "SELECT SB_PERCENT_OTS, " +
                                            "IIF(PRICE_LIST > 0 OR PRICE_LIST_FOR_STOCK > 0, 0, 1) CAN_APPLY, " +
                                            "ISBITSET(SUB_ID, 0) USE_PRICE_01, " +
                                            "ISBITSET(SUB_ID, 1) USE_PRICE_02, " +
                                            "ISBITSET(SUB_ID, 2) USE_PRICE_03, " +
                                            "ISBITSET(SUB_ID, 3) USE_PRICE_04, " +
                                            "ISBITSET(SUB_ID, 4) USE_PRICE_05, " +
                                            "ISBITSET(SUB_ID, 5) USE_PRICE_06, " +
                                            "ISBITSET(SUB_ID, 6) USE_PRICE_07, " +
                                            "ISBITSET(SUB_ID, 7) USE_PRICE_08, " +
                                            "ISBITSET(SUB_ID, 8) USE_PRICE_09, " +
                                            "ISBITSET(SUB_ID, 9) USE_PRICE_10 " +
                                         "FROM SELBUY " +
                                         "WHERE ((DELETED = 'N') OR (DELETED IS NULL)) AND STK_IDNUMB = @STK_IDNUMB";
                        FbCommand com = new FbCommand(sqlcmd, cnInformer);
                        FbParameter par = new FbParameter("@STK_IDNUMB", FbDbType.Integer);
                        par.Value = selbuy_idnumb;
                        com.Parameters.Add(par);
                        DataSet ds = new DataSet();
                        FbDataAdapter adapter = new FbDataAdapter(com);
                        adapter.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);
                            // Example: SB_PERCENT_OTS of 10 later turns a price of 20.00 into
                            // 18.00.
                            if (row["CAN_APPLY"].AsInt() == 1)
                                procentOtstapka = row["SB_PERCENT_OTS"].AsDouble();
                            // The lowest flagged price wins. A found client with no flag set
                            // always gets price 1, which discards the caller's sellPrice_type.
                            if (row["USE_PRICE_01"].AsInt() == 1)
                                iSellPrice = 1;
                            else if (row["USE_PRICE_02"].AsInt() == 1)
                                iSellPrice = 2;
                            else if (row["USE_PRICE_03"].AsInt() == 1)
                                iSellPrice = 3;
                            else if (row["USE_PRICE_04"].AsInt() == 1)
                                iSellPrice = 4;
                            else if (row["USE_PRICE_05"].AsInt() == 1)
                                iSellPrice = 5;
                            else if (row["USE_PRICE_06"].AsInt() == 1)
                                iSellPrice = 6;
                            else if (row["USE_PRICE_07"].AsInt() == 1)
                                iSellPrice = 7;
                            else if (row["USE_PRICE_08"].AsInt() == 1)
                                iSellPrice = 8;
                            else if (row["USE_PRICE_09"].AsInt() == 1)
                                iSellPrice = 9;
                            else if (row["USE_PRICE_10"].AsInt() == 1)
                                iSellPrice = 10;
                            else
                                iSellPrice = 1;
                        }
                    }

                    int stock_id1 = 0;
                    // Code is resolved into barQuantity, barCode and stock_id1, which choose the
                    // query below. Code and barCode differing marks the line as a complex stock.
                    GetBarcode_Info(Code, cnInformer, ref barQuantity, ref barCode, out stock_id1);

                    stocks.complexStock = Code != barCode;
                    // A null or non-positive barcode quantity is reported as 1 in BC_QUANTITY.
                    String sqlcmd1 = "SELECT BC.IDSTOCKS,S.STK_NAME, S.GR_ID,S.STK_BASICBUYPRICE, S.STK_LASTBUYPRICE, S.AVBUYPWDDS, S.STK_SELLPRICE, S.STK_SELLPRICE_2,"
                        + "S.STK_SELLPRICE_3,S.STK_SELLPRICE_4, S.STK_SELLPRICE_5, S.STK_SELLPRICE_6,"
                        + "S.STK_SELLPRICE_7, S.STK_SELLPRICE_8, S.STK_SELLPRICE_9,S.STK_SELLPRICE_10, S.DEFAULTPARTIDA,"
                        + "S.STK_PARTIDA,S.STK_INTEGERQFLAG, S.ARTICLE_COLOR, S.ARTICLE_SIZE_STR, S.STK_PPIDNUMB,"
                        + "IIF(((BC.QUANTITY IS NULL) OR (BC.QUANTITY <= 0)), 1, BC.QUANTITY) BC_QUANTITY"
                        + ", S.STK_ACTION, SO1.STK_QUANTITY, S.DOSTAVCHIK_SELBUY_ID ";

                    FbParameter par1 = new FbParameter("@PARAM1", FbDbType.VarChar);
                    FbParameter parSubId = new FbParameter("@SUB_ID", FbDbType.Integer);

                    // With a stock id the stock row is read directly and joined to its live main
                    // barcode; without one the lookup starts from the live barcode with that code.
                    // Both paths join stkobj_1 to take the quantity for sub_id.
                    if (stock_id1 > 0)
                    {
                        sqlcmd1 += "from stocks6 s left outer join BARCODES BC on ((S.Stk_idnumb = BC.idstocks) AND (bc.deleted = 0) AND (bc.maincode = 1)) "
                            +"left outer join stkobj_1 so1 on ((s.stk_idnumb = so1.stk_cod) AND (so1.sub_id = @SUB_ID))"
                                    + "where (s.stk_idnumb = @PARAM1) and (s.deleterow = 0)";
                        par1.Value = stock_id1;
                    }
                    else
                    {
                        sqlcmd1 += "from BARCODES BC left outer join stocks6 s on (BC.idstocks = S.Stk_idnumb) left outer join stkobj_1 so1 on ((s.stk_idnumb = so1.stk_cod) AND (so1.sub_id = @SUB_ID))"
                                    + " where (bc.Code = @PARAM1) and (s.deleterow = 0) and (bc.deleted = 0)";
                        par1.Value = barCode;
                    }
                    FbCommand com1 = new FbCommand(sqlcmd1, cnInformer);
                    parSubId.Value = sub_id;
                    com1.Parameters.Add(par1);
                    com1.Parameters.Add(parSubId);
                    FbDataAdapter dataAdapter = new FbDataAdapter(com1);
                    DataSet ds1 = new DataSet();
                    dataAdapter.Fill(ds1);
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow row = new ysDataRow(ds1.Tables[0].Rows[0]);

                        stockApriceEX = row["STK_LASTBUYPRICE"].AsDouble();
                        stockPrice_1 = row["STK_SELLPRICE"].AsDouble();
                        stockPrice_2 = row["STK_SELLPRICE_2"].AsDouble();
                        stockPrice_3 = row["STK_SELLPRICE_3"].AsDouble();
                        stocks.Stock_id = row["IDSTOCKS"].AsInt();
                        stocks.Stock_Name = row["STK_NAME"].AsString();
                        // The line quantity comes from the barcode resolution, not from the row;
                        // it stays 1 unless GetBarcode_Info changes it.
                        stocks.Stock_Quantity = barQuantity;
                        stocks.Stock_Percent = 0.0;
                        stocks.Stock_Partida = row["DEFAULTPARTIDA"].AsString();
                        stocks.Stock_Size = row["ARTICLE_SIZE_STR"].AsString();
                        stocks.Stock_Color = row["ARTICLE_COLOR"].AsString();
                        stocks.PP_Idnumb = row["STK_PPIDNUMB"].AsInt();
                        stocks.BCQuantity = row["BC_QUANTITY"].AsDouble();
                        stocks.first_price = row["STK_SELLPRICE"].AsDouble();
                        stocks.gr_id = row["GR_ID"].AsInt();
                        stocks.TotalQuantity = row["STK_QUANTITY"].AsDouble();
                        stocks.DelivererID = row["DOSTAVCHIK_SELBUY_ID"].AsInt();

                        // A value outside 1 to 10 can come only from the caller's sellPrice_type
                        // when no client applies, and it falls back to the first sell price.
                        if (iSellPrice == 1)
                            stocks.Stock_Price = row["STK_SELLPRICE"].AsDouble();
                        else if (iSellPrice == 2)
                            stocks.Stock_Price = row["STK_SELLPRICE_2"].AsDouble();
                        else if (iSellPrice == 3)
                            stocks.Stock_Price = row["STK_SELLPRICE_3"].AsDouble();
                        else if (iSellPrice == 4)
                            stocks.Stock_Price = row["STK_SELLPRICE_4"].AsDouble();
                        else if (iSellPrice == 5)
                            stocks.Stock_Price = row["STK_SELLPRICE_5"].AsDouble();
                        else if (iSellPrice == 6)
                            stocks.Stock_Price = row["STK_SELLPRICE_6"].AsDouble();
                        else if (iSellPrice == 7)
                            stocks.Stock_Price = row["STK_SELLPRICE_7"].AsDouble();
                        else if (iSellPrice == 8)
                            stocks.Stock_Price = row["STK_SELLPRICE_8"].AsDouble();
                        else if (iSellPrice == 9)
                            stocks.Stock_Price = row["STK_SELLPRICE_9"].AsDouble();
                        else if (iSellPrice == 10)
                            stocks.Stock_Price = row["STK_SELLPRICE_10"].AsDouble();
                        else
                            stocks.Stock_Price = row["STK_SELLPRICE"].AsDouble();

                        stocks.Stk_Prices = new StkPrices
                        {
                            basicBuyPrice = row["STK_BASICBUYPRICE"].AsDouble(),
                            lastBuyPrice = row["STK_LASTBUYPRICE"].AsDouble(),
                            avgBuyPrice = row["AVBUYPWDDS"].AsDouble(),
                            sellPrice_01 = row["STK_SELLPRICE"].AsDouble(),
                            sellPrice_02 = row["STK_SELLPRICE_2"].AsDouble(),
                            sellPrice_03 = row["STK_SELLPRICE_3"].AsDouble(),
                            sellPrice_04 = row["STK_SELLPRICE_4"].AsDouble(),
                            sellPrice_05 = row["STK_SELLPRICE_5"].AsDouble(),
                            sellPrice_06 = row["STK_SELLPRICE_6"].AsDouble(),
                            sellPrice_07 = row["STK_SELLPRICE_7"].AsDouble(),
                            sellPrice_08 = row["STK_SELLPRICE_8"].AsDouble(),
                            sellPrice_09 = row["STK_SELLPRICE_9"].AsDouble(),
                            sellPrice_10 = row["STK_SELLPRICE_10"].AsDouble(),
                        };

                        // Example: a price of 20.00 with procentOtstapka 10 gives 20.00 - 2.00 =
                        // 18.00. With no client or no applicable discount the percent stays 0 and
                        // the price is unchanged.
                        stocks.Stock_Price = stocks.Stock_Price - stocks.Stock_Price * (procentOtstapka / 100);
                        // Runs after the discount, so an action price is never discounted, and
                        // without a matching action the discounted price is kept.
                        stocks.Stock_Price = GetActivePriceFromActionInfo(ref row, stocks.Stock_Price);

                        stocks.Stk_Action_Info = row["STK_ACTION"].AsInt();
                    }
                    else
                    {
                        // -1 means no live stock matched the code; Stk_Action_Info is set to 1 and
                        // PP_Idnumb to -1.
                        stocks.Stock_id = -1;
                        stocks.Stock_Name = "";
                        stocks.Stock_Quantity = 0;
                        stocks.Stock_Price = 0;
                        stocks.Stock_Percent = 0;
                        stocks.Stock_Partida = "";
                        stocks.Stock_Size = "";
                        stocks.Stock_Color = "";
                        stocks.PP_Idnumb = -1;
                        stocks.Stk_Action_Info = 1;
                    }
                    return stocks;
                }
                finally
                {
                    cnInformer.Close();
                }
            }
            catch (Exception e)
            {
                // -2 means the lookup failed. The exception text goes into Stock_Name and
                // PP_Idnumb becomes -100; fields not listed here keep what was set before the
                // failure.
                stocks.Stock_id = -2;
                stocks.Stock_Name = e.Message;
                stocks.Stock_Quantity = 0;
                stocks.Stock_Price = 0;
                stocks.Stock_Percent = 0;
                stocks.Stock_Partida = "";
                stocks.Stock_Size = "";
                stocks.Stock_Color = "";
                stocks.PP_Idnumb = -100;
                return stocks;
            }
        }

        /// <summary>
        /// Builds one revision line for the scanned Code at sub_id. It resolves the code the same
        /// way as insStocksBuff and reads the current quantity from stkobj. It scales the barcode
        /// quantity by moreQuanity. A missing stock gives Stock_id -1; a failure gives -2 with the
        /// message in Stock_Name.
        /// </summary>
        public static TinsRevisionBuff insStocksBuff_Revision(String Code, int sub_id, double moreQuanity, String connectionstring)
        {

            TinsRevisionBuff stocks;
            stocks = new TinsRevisionBuff();
            try
            {
                double barQuantity = 1;
                String barCode = "";

                FbConnection cnInformer = new FbConnection(connectionstring);
                cnInformer.Open();
                try
                {
                    int stock_id1 = 0;

                    // Fills barQuantity, barCode and stock_id1, which decide the query path and
                    // the reported Code.
                    GetBarcode_Info(Code, cnInformer, ref barQuantity, ref barCode, out stock_id1);


                    // As in insStocksBuff, a null or non-positive barcode quantity is reported as
                    // 1.
                    String sqlcmd1 = "Select BC.IDSTOCKS,s.STK_NAME,STK.stk_quantity,iif(((bc.quantity is Null) OR (bc.quantity <= 0)), 1, bc.quantity) BC_QUANTITY ";

                    FbParameter par1 = new FbParameter("@PARAM1", FbDbType.VarChar);

                    if (stock_id1 > 0)
                    {
                        // The stock-id path filters neither deleted rows nor main barcodes. A
                        // stock with several barcodes can return several rows, and only the first
                        // is used.
                        sqlcmd1 += "from stocks6 s left outer join BARCODES BC on(S.Stk_idnumb = BC.idstocks) left outer join stkobj STK "
                            + "on(STK.stk_cod = S.stk_idnumb and STK.sub_id = @Sub_id) where (S.Stk_idnumb = @PARAM1)";
                        par1.Value = stock_id1;
                    }

                    else
                    {
                        sqlcmd1 += "from BARCODES BC left outer join stocks6 s on(BC.idstocks = S.Stk_idnumb) left outer join stkobj STK "
                            + "on(STK.stk_cod = S.stk_idnumb and STK.sub_id = @Sub_id) where (bc.Code = @PARAM1) and (s.deleterow = 0) and (bc.deleted = 0)";
                        par1.Value = barCode;
                    }
                    FbCommand com = new FbCommand(sqlcmd1, cnInformer);
                    com.Parameters.Add(par1);
                    FbParameter param = new FbParameter("@Sub_id", FbDbType.VarChar);
                    param.Value = sub_id;
                    com.Parameters.Add(param);
                    FbDataAdapter dataAdapter = new FbDataAdapter(com);
                    DataSet ds = new DataSet();
                    dataAdapter.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);

                        stocks.Stock_id = row["IDSTOCKS"].AsInt();
                        stocks.Stock_Name = row["STK_NAME"].AsString();
                        // Example: a barcode quantity of 6 counted with moreQuanity 2 gives 12.
                        stocks.Stock_Quantity = barQuantity * moreQuanity;
                        stocks.Sub_id = sub_id;
                        stocks.ActualQuantity = row["stk_quantity"].AsDouble();
                        stocks.Code = barCode;
                        // True when the scanned Code resolved to a different barcode.
                        stocks.complexCode = Code != barCode;
                        stocks.BCQuantity = row["BC_QUANTITY"].AsDouble();
                    }
                    else
                    {
                        // Not found: Stock_id and Sub_id become -1, quantities 0 and Code empty.
                        stocks.Stock_id = -1;
                        stocks.Stock_Name = "";
                        stocks.Stock_Quantity = 0;
                        stocks.Sub_id = -1;
                        stocks.ActualQuantity = 0;
                        stocks.Code = "";
                        stocks.complexCode = false;
                        stocks.BCQuantity = 0;
                    }

                    return stocks;
                }
                finally
                {
                    cnInformer.Close();
                }
            }
            catch (Exception e)
            {
                // The catch sets the same fields as the not-found branch, except that Stock_id is
                // -2 and Stock_Name holds the exception text.
                stocks.Stock_id = -2;
                stocks.Stock_Name = e.Message;
                stocks.Stock_Quantity = 0;
                stocks.Sub_id = -1;
                stocks.ActualQuantity = 0;
                stocks.Code = "";
                stocks.complexCode = false;
                stocks.BCQuantity = 0;
                return stocks;
            }
        }

    }
}
