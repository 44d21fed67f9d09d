using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    /// <summary>
    /// STOCKS6.STK_ACTION: the sell price level (1..10) an item's promotion sells at; any other
    /// value means no promotion.
    /// </summary>
    public enum ActionInfo
    {
        paFirstPrice = 1, paSecondPrice, paThirdPrice, paFourthPrice, paFifthPrice,
        paSixthPrice, paSeventhPrice, paEighthPrice, paNinthPrice, paTenthPrice
    }

    public partial class garvovikExecute
    {
        /// <summary>
        /// Connections (with their open transactions) kept between requests for calls that span
        /// several of them. Shared by every request: callers lock it.
        /// </summary>
        public static List<ConnectionInfo> ConnectionPool = new List<ConnectionInfo>();

        /// <summary>
        /// Splits a scanned code as LanlaTra's fmRevision does: "3*code" multiplies quantity by 3. A
        /// 13-character code is looked up in BARCODES by itself or its 6/7-character prefix; a
        /// weight code (BARTYPE -2/-4) multiplies quantity by the amount in characters 7..11
        /// (thousandths unless the item is integer-only) and code becomes the stored one.
        /// stkId is the item a prefix (scale code) matched, else 0: the caller then finds the item by code.
        /// </summary>
        public static void GetBarcode_Info(string Barcode, FbConnection fb1, ref double quantity, ref string code, out int stkId)
        {
            stkId = 0;
            if (Barcode.IndexOf('*') == -1)
                code = Barcode;
            else
            {
                quantity = quantity * double.Parse(Barcode.Substring(0, Barcode.IndexOf('*')));
                code = Barcode.Substring(Barcode.IndexOf('*') + 1);
            }

            if (code.Length != 13)
                return;

            FbCommand cmd = new FbCommand("SELECT BC.CODE, BC.BARTYPE, BC.IDSTOCKS, S.Stk_IntegerQFlag FROM BARCODES BC inner join stocks6 s on(s.stk_idnumb = bc.idstocks) WHERE ((CODE = @CODE) OR (CODE = @CODE2) OR (CODE = @CODE3)) and (s.deleterow = 0) and (bc.deleted = 0)", fb1);
            cmd.Parameters.Add("@CODE", FbDbType.VarChar).Value = code;
            cmd.Parameters.Add("@CODE2", FbDbType.VarChar).Value = code.Substring(0, 6);
            cmd.Parameters.Add("@CODE3", FbDbType.VarChar).Value = code.Substring(0, 7);
            DataSet ds = new DataSet();
            new FbDataAdapter(cmd).Fill(ds);
            if (ds.Tables[0].Rows.Count == 0)
                return;

            ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);
            switch (row["BARTYPE"].AsInt())
            {
                case -4: // Тегло, количество
                case -2: // Тегло
                    try
                    {
                        double numric = int.Parse(code.Substring(7, 5));
                        if (row["Stk_IntegerQFlag"].AsString() == "N")
                            numric = numric / 1000;
                        quantity = quantity * numric;
                    }
                    catch
                    {
                    }
                    break;
            }
            // A prefix match (a scale code) names the item although the scanned code is stored nowhere.
            if (row["CODE"].AsString() != code)
                stkId = row["IDSTOCKS"].AsInt();
            code = row["CODE"].AsString();
        }

        #region Useful methods
        // Also the helpers of LanlaTra's DirectFirebirdConnection (using static there).

        /// <summary>
        /// With AddDDS = 1, the percent is added: 100 at 20 gives 100*20/100 + 100 = 120. With any
        /// other value, the tax is removed from a gross amount: 120 at 20 gives 120 - 120*20/120 =
        /// 100. A Percent of -100 divides by zero. For doubles this produces Infinity or NaN, not
        /// an exception, so the catch does not handle that case.
        /// </summary>
        public static double CalcDDS(double Value, double Percent,int AddDDS)
        {
            try
            {
                if (AddDDS == 1)
                    return Value*Percent/100+Value;
                else
                    return Value-(Value*Percent/(100+Percent));
            }
            catch
            {
                return 0.0;
            }
        }


        /// <summary>
        /// The unbox works only if the boxed value is exactly an int. A boxed long or short throws
        /// InvalidCastException here.
        /// </summary>
        public static int notnull_int(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;
            else
                return (int)value;
        }
        /// <summary>
        /// As with notnull_int, the boxed value must be exactly a short. An int from the provider
        /// would throw.
        /// </summary>
        public static short notnull_short(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;
            else
                return (short)value;
        }
        /// <summary>
        /// DBNull is not checked by name. It fails the cast and is caught, so it gives 0, and so
        /// does any value that is not a boxed double.
        /// </summary>
        public static double notnull_double(object value)
        {
            try
            {
                if (value == null)
                    return 0.0;
                else
                    return (double)value;
            }
            catch{return 0;}
        }
        /// <summary>
        /// A missing date becomes today's date at midnight, not a fixed empty value, so the result
        /// depends on when the call runs.
        /// </summary>
        public static DateTime notnull_datetime(object value)
        {
            if (value == null || value == DBNull.Value)
                return DateTime.Now.Date;
            else
                return (DateTime)value;
        }
        #endregion

        public static Int64 NotNull_Int64(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;
            else
                return Convert.ToInt64(value);
        }

        /// <summary>
        /// The firm's name, BULSTAT, VAT number and office number (the first OBJECTS row).
        /// </summary>
        static TObjectInfo GetObjectInfo(ref FbConnection fb1, ref FbTransaction main_transaction)
        {
            TObjectInfo info = new TObjectInfo();
            FbCommand cmd = new FbCommand("SELECT FIRST 1 O.OBJ_FIRMNAME,O.OBJ_FIRMBULSTAT,O.OBJ_FIRMDANNUMBER,O.OFFICENUMBER FROM OBJECTS O", fb1, main_transaction);
            DataSet ds = new DataSet();
            new FbDataAdapter(cmd).Fill(ds);
            if (ds.Tables[0].Rows.Count > 0)
            {
                ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);
                info.FirmName = row["OBJ_FIRMNAME"].AsString();
                info.Bulstat = row["OBJ_FIRMBULSTAT"].AsString();
                info.DanNumber = row["OBJ_FIRMDANNUMBER"].AsString();
                info.OfficeNumber = row["OFFICENUMBER"].AsInt();
            }
            return info;
        }

        /// <summary>
        /// The user's name and the safe (till) the user works with, by USERS.USER_IDNUMB.
        /// </summary>
        static TUserInfoUse GetUserInfo(int uid, ref FbConnection fb1, ref FbTransaction main_transaction)
        {
            TUserInfoUse info = new TUserInfoUse();
            info.User_Idnumb = uid;
            info.User_Name = "";
            FbCommand cmd = new FbCommand("SELECT USER_NAME, SAFE_ID FROM USERS WHERE USER_IDNUMB = @UID", fb1, main_transaction);
            cmd.Parameters.Add("@UID", FbDbType.Integer).Value = uid;
            DataSet ds = new DataSet();
            new FbDataAdapter(cmd).Fill(ds);
            if (ds.Tables[0].Rows.Count > 0)
            {
                ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);
                info.User_Name = row["USER_NAME"].AsString();
                info.UserSafeID = row["SAFE_ID"].AsInt();
            }
            return info;
        }
    }
}

// Named by usings in TExtraKasaData_Server.cs, TStockItem_Server.cs and garvovikExecute.EndOfSale.cs; nothing
// from them is used.
namespace LanlaTra.Static { }
namespace yazakfunc { }
