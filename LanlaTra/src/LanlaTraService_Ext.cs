/*
 * Looks up a stock item by barcode and keeps a plain row object for a sale buffer. StocksClass
 * builds a parameterised query that joins STOCKS6 with barcodes, runs it through the static
 * Global.DataSource, and copies the first returned row into WebStockClass. The code-taking
 * constructor runs that lookup at once with bartype 0, while the parameterless one runs no query.
 * PriceBuff only holds field values with their defaults and has no behaviour.
 */
using System;
using System.Data;
using System.Web.Services;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;

namespace LanlaTra 
{
    public class StocksClass
    {
        /// <summary>
        /// Set only by the code-taking constructor; the parameterless constructor leaves it null.
        /// </summary>
        private Global dataModule = null;
		/// <summary>
		/// Created with the object, so it is never null. A lookup that finds no rows leaves it
		/// untouched, so a later failed call keeps values from an earlier successful one.
		/// </summary>
		public LanlaTra.WebReference.StocksClass WebStockClass = new LanlaTra.WebReference.StocksClass();
	   
        /// <summary>
        /// An empty code leaves stkID at -1, which means no item was found.
        /// </summary>
        public StocksClass(string code, Global dModule)
        {
            dataModule = dModule;
			// Set before the empty-code check, so -1 also remains when a non-empty code matches no
			// row.
			WebStockClass.stkID = -1;

			if (code == string.Empty)
				return;

			// Bartype 0 takes the branch without the BARTYPE filter, so every barcode type can
			// match. The bool result is dropped here, and callers read stkID instead.
			FillStocksFromBarcode(code, 0);
		}

		//Начки за търсене
		//----------------------------------
		public bool FillStocksFromBarcode(string code, int bartype)
		{
			List<LanlaTra.WebReference.ParamInfo> Params = new List<LanlaTra.WebReference.ParamInfo>();
			String S = "";

			// Bar types -2 and -4 also filter by BARTYPE.
			if ((bartype == -2) || (bartype == -4))
			{
                // Example: code "ab12" with bartype -4 gives @CODE = "AB12" and @BARTYPE = -4.
                LanlaTra.WebReference.ParamInfo codeParam = new LanlaTra.WebReference.ParamInfo();
                LanlaTra.WebReference.ParamInfo bartypeParam = new LanlaTra.WebReference.ParamInfo();
				codeParam.paramType = LanlaTra.WebReference.FbDbType.VarChar;
				codeParam.paramName = "@CODE";
				// A null code throws here, because ToUpper is called on it.
				codeParam.paramValue = code.ToUpper();
				bartypeParam.paramType = LanlaTra.WebReference.FbDbType.Integer;
				bartypeParam.paramName = "@BARTYPE";
				bartypeParam.paramValue = bartype;
				Params.Add(codeParam);
				Params.Add(bartypeParam);
				// Both queries compare the upper-cased stored code, so the code has to be passed
				// in upper case to match.
				S = "select * from STOCKS6 s left join barcodes b on s.stk_idnumb = b.idstocks  where (Upper(b.code) = @CODE) and BARTYPE = @BARTYPE";
			}
			else
			{
                LanlaTra.WebReference.ParamInfo codeParam = new LanlaTra.WebReference.ParamInfo();
				codeParam.paramType = LanlaTra.WebReference.FbDbType.VarChar;
				codeParam.paramName = "@CODE";
				codeParam.paramValue = code.ToUpper();
				Params.Add(codeParam);
				// Used for every bartype other than -2 and -4, including 0 and positive values.
				S = "select * from STOCKS6 s left join barcodes b on s.stk_idnumb = b.idstocks  where Upper(b.code) = @CODE";
			}

			// Reads Tables[0] below without a check, so the result must contain at least one
			// table.
			DataSet dataS = Global.DataSource.GetTableDataParams(S, Params);


			// Only the first matching row is used when a barcode matches several items.
			if (dataS.Tables[0].Rows.Count > 0)
			{
				ysDataRow dr = new ysDataRow(dataS.Tables[0].Rows[0]);
                WebStockClass.stkID = dr["STK_IDNUMB"].AsInt();
                WebStockClass.name = dr["STK_NAME"].AsString();
                WebStockClass.priceWDDS1 = dr["STK_SELLPRICE"].AsDouble();
                WebStockClass.priceWDDS2 = dr["STK_SELLPRICE_2"].AsDouble();
                WebStockClass.priceWDDS3 = dr["STK_SELLPRICE_3"].AsDouble();
				WebStockClass.DEFAULTPARTIDA = dr["DEFAULTPARTIDA"].AsString();
				WebStockClass.STK_PARTIDA = dr["STK_PARTIDA"].AsInt();
				// mainCode keeps the code that was searched for, not the value stored for the
				// item.
				WebStockClass.mainCode = code;	
			   return true;
			}
			else return false;
		}

        /// <summary>
        /// Runs no lookup and does not set stkID to -1, which leaves dataModule null.
        /// </summary>
        public StocksClass()
        {
        }
	}

    /// <summary>
    /// One sale-buffer row; by default numeric IDs are -1 for unset, amounts are 0, and INSERT_DATE
    /// is set when the object is created.
    /// </summary>
    public class PriceBuff
    {
        public int STK_IDNUMB = -1;
        public int KASA_IDNUMB = -1;
        /// <summary>
        /// Evaluated for each new instance at construction time, in local time, and not when the
        /// row is stored.
        /// </summary>
        public DateTime INSERT_DATE = DateTime.Now;
        public int STK_IDNUMB_STOCKS = -1;
        public double STK_SELLQ = 0;
        public string STK_INTEGERQFLAG = "";
        public double STK_DDS = 0;
        public double STK_PRICE_NODDS = 0;
        public double STK_PRICE_ONLYDDS = 0;
        public double STK_SUM = 0;
        public int BASICSELLACTIVE = -1;
        public double BASICSELLPRICE_NODDS = 0;
        public double BASICSELLPRICE = 0;
        public int PRICESTATUS = -1;
        public int PRICECODE = -1;
        public string PARTIDA = "";
        public int SUB_ID = -1;
        public int KASA_ID = -1;
        public double STK_LASTBUYPRICE = 0;
        public int STOCK_SERVICE = -1;
        public string STK_NAME = "";
        public string STK_FACTURNAME = "";
        public string PRICE_WITHDDS = "";
        public int STK_DDSGROUP = -1;
        public short PRICING = 0;
        public double PRICEFACTOR = 0;
        public string VSIGN = "";
        public double VCURS = 0;
        public int STKWARRANTY = -1;
        public int VALUTI_IDNUMB = -1;
        public double PRINTQ = 0;
        public int ORDERNUMB = -1;
        public int CONSIGNEX_IDNUMB = -1;
        /// <summary>
        /// Defaults to 0, unlike most ID fields here, which default to -1.
        /// </summary>
        public int USERID = 0;
        public string PCNAME = "";
        public int PP_IDNUMB = -1;
        public int KASBUF_IDNUMB = -1;
        public double STK_ACTION = 0;
        public double BONUSPOINT = 0;
        public double BONUS_PRICE = 0;
        public string BARCODE = "";
        public double STK_QINPACK = 0;
        public double SELL1 = 0;
        public double SELL2 = 0;
        public double SELL3 = 0;
        public double QNT2 = 0;
        public double QNT3 = 0;
        public int MEASURE_IDNUMB = -1;
        public string MEASURE_NAME = "";
        public double PDISCOUNT = 0;
        public int STOREPOS = -1;
        public string SERTIFNO = "";
        public string GODNOST = "";
        public short RECORD_TYPE = 0;
        public double STK_SUMBASICSELL = 0;
        public int HOTELRESERVATION_ID = -1;
        public short FREEPRICEACTIVATED = 0;
        public short COUNTERACTIVATED = 0;
        public string IN_MP = "";
        public int ACTIVE_KAS_ACCOUNT = -1;
        public string ARTICLE_COLOR = "";
        public string ARTICLE_SIZE_STR = "";
        public string KAT_NUMBER = "";
        public double SubQuantity = 0;
        public PriceBuff()
        {
        }
    }

    
}
