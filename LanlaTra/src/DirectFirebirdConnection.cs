/*
 * Gives the till direct access to a Firebird sales database through one connection object per
 * instance. The constructor opens that connection. SelectSQL reopens it when it finds it closed,
 * while the other commands use it as they find it. EndofKasaBuff is the main path: it writes each
 * sale line into KASBUF using stock data loaded through stockInfo, and updates a stock's default
 * batch when one is given. It then runs the endofkasaprice procedure and copies its document
 * numbers into the result, all inside one transaction that is committed only at the end. The
 * station methods insert or edit a workstation row, and the query helpers return DataSets from raw
 * or parameterised SQL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using LanlaTra.WebReference;
using MCSSLibNet;
using static meltavan.garvovikExecute;

namespace LanlaTra
{
	/// <summary>
	/// Wraps one connection to the sales database that all calls here share; every command below
	/// runs on fbConnection1 as it stands.
	/// </summary>
	public class DirectFirebirdConnection
	{
		/// <summary>
		/// Kept only so GetStock can hand it to StocksClass. No other member of this class reads
		/// it.
		/// </summary>
		Global dataModule;
		/// <summary>
		/// Public, so outside code can read or replace it. Each command built here takes whatever
		/// connection this field holds when the command is created, so a replacement affects later
		/// calls only.
		/// </summary>
		public FirebirdSql.Data.FirebirdClient.FbConnection fbConnection1 = null;
		/// <summary>
		/// The connection is opened here, and the result is shown in a message box. An open failure
		/// is only shown, not thrown, so the object is still built with a closed connection.
		/// </summary>
		public DirectFirebirdConnection(Global dModule)
		{
			// Stored before the connection is touched, so GetStock still has its data module even
			// when the open below fails.
			dataModule = dModule;
			// Each instance gets its own FbConnection object. Pooling is switched on in the
			// connection string, so the physical link underneath may still be reused from the
			// pool.
			fbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
			// The settings are fixed in code: SQL dialect 3, the WIN1251 character set for text, a
			// 15-second connect timeout, pooling on and an 8192-byte packet size. Nothing in this
			// class writes ConnectionString again, so pointing at another server or database means
			// editing this string.
			fbConnection1.ConnectionString = 			   
				"User=SYSDBA;Password=YOUR_PASSWORD;Database=192.168.1.30:C:\\Program Files\\Garvovik Soft\\Garvovik 6\\DataBases\\hotel.GDB;DataSource=192.168.1.30;Port=3050;Dialect=3;Charset=WIN1251;Role=;Connection lifetime=0;Connection timeout=15;Pooling=True;Packet Size=8192;Server Type=0";
			// A later SelectSQL or GetDataTable call retries the open, because it checks for a
			// Closed state. The insert, update and procedure paths do not retry.
			try
			{
				// Open uses the fixed string above and can wait up to the 15-second timeout before
				// it fails.
				fbConnection1.Open();
				// A message box appears on success as well as on failure, so building this object
				// needs a session that can show Windows Forms dialogs.
				System.Windows.Forms.MessageBox.Show("connection to database is sucessfull");
			}
			catch(Exception ex)
			{
				// Only the exception message is shown. The stack trace and the exception type are
				// dropped here.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
        /// <summary>
        /// Runs the query text as given and fills a new DataSet with it. Any values in the query go
        /// in as literal SQL text.
        /// </summary>
        public System.Data.DataSet SelectSQL(string query)
        {
			// Open the connection if needed..
            if ( fbConnection1.State == System.Data.ConnectionState.Closed)
				fbConnection1.Open();

            // Each call gets a new DataSet, so the caller owns the result and earlier results are
            // left untouched.
            DataSet ds = new DataSet();

			// No parameters and no transaction are attached. The query runs on its own, outside
			// any transaction that EndofKasaBuff may have open on the same connection.
			FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(query,fbConnection1);
			// The connection is open by this point, so the adapter leaves it open after Fill. A
			// DbDataAdapter closes only a connection that it opened itself.
			FirebirdSql.Data.FirebirdClient.FbDataAdapter da = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(cmd);
			// Fill adds one table per result set, named Table, Table1 and so on. A query that
			// returns no rows still yields a table with its columns.
			da.Fill(ds);
			return ds;
        }

		/// <summary>
		/// This method does not open the connection itself. If the connection is closed, the
		/// adapter's Fill opens it for this call and closes it again afterwards, whereas SelectSQL
		/// leaves it open.
		/// </summary>
		public System.Data.DataSet SelectSQL_Params(string query,ParamInfo[] paramInfo)
        {
			try
			{
				// A fresh DataSet for each call, as in SelectSQL.
				DataSet ds = new DataSet();

				// The command gets no transaction, so it runs outside any transaction open on the
				// shared connection.
				FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(query,fbConnection1);
				FirebirdSql.Data.FirebirdClient.FbDataAdapter da = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(cmd);

				// A null paramInfo throws NullReferenceException when Length is read. An empty
				// array runs the query with no parameters at all.
				for(int i = 0;i < paramInfo.Length;i++)	
				{
					// Each name is trimmed, upper-cased and given a leading @, so " stk_id "
					// becomes "@STK_ID", and the placeholder in the query must match that form.
					// The type is converted from ParamInfo's enum to the client's FbDbType by its
					// numeric value.
					FirebirdSql.Data.FirebirdClient.FbParameter prm = new FirebirdSql.Data.FirebirdClient.FbParameter("@"+paramInfo[i].paramName.ToUpper().Trim(),(FirebirdSql.Data.FirebirdClient.FbDbType)paramInfo[i].paramType);
					prm.Value = paramInfo[i].paramValue;

					// Parameters are added in array order. A duplicate entry in paramInfo is added
					// twice, with no check.
					cmd.Parameters.Add(prm);
				}

				// Fill runs the command with every parameter bound and returns the rows in a new
				// DataSet.
				da.Fill(ds);	
				return ds;
			}
			finally
			{
			}	 
        }

		/// <summary>
		/// Same as SelectSQL; kept as a separate entry point.
		/// </summary>
		public System.Data.DataSet GetDataTable(string SQLSelect)
		{
			// Nothing is added here, so any exception from SelectSQL reaches the caller unchanged.
			return SelectSQL(SQLSelect);
		}

		/// <summary>
		/// Builds the stock from its code through StocksClass and returns only its WebStockClass
		/// view.
		/// </summary>
		public LanlaTra.WebReference.StocksClass GetStock(string stockCode)
		{			
			// StocksClass loads the stock by its code using the data module stored by the
			// constructor. This class's own fbConnection1 is not passed to it.
			StocksClass stk = new StocksClass(stockCode,dataModule);
			// Only the WebStockClass property leaves this method. The StocksClass object itself is
			// dropped once the method returns.
			return stk.WebStockClass;
		}

		/// <summary>
		/// Closes a sale in two phases. First, every item in buff is inserted into KASBUF, and its
		/// PARTIDA may update STOCKS6. Then the endofkasaprice procedure runs. Both phases run in
		/// one transaction, trn, so a failed insert or procedure rolls back the rows written before.
		/// </summary>
		public TEndKasaResult EndofKasaBuff(PriceBuff [] buff,EndKasaPrice KasaOptions)
		{
			// RRes is a value type, so every field is set before any path returns it. The -1
			// values mark document numbers the procedure has not yet filled.
			TEndKasaResult RRes;
			// An empty error string marks success. Only the ArgumentNullException handler at the
			// end of the method puts text into it.
			RRes.error = "";		
			
			// Today's date at midnight stands as the document date until the procedure returns
			// one.
			RRes.out_doc_date   = System.DateTime.Today;
			RRes.out_kpidnumb   = -1;			
			// The numeric outputs and the storno totals start at zero. A result returned through
			// the error path therefore carries zeros and the -1 markers, not values left from an
			// earlier call.
			RRes.out_knumb      = 0;
			RRes.out_pricenumb  = 0;
			RRes.out_invoicenumb= 0;
			RRes.out_vouchernumb= 0;
			RRes.out_warnumber  = 0;
			RRes.out_commercialsnumb = 0;
			RRes.out_repnumb    = 0;
			RRes.out_firstlizingdoc = -1;
			RRes.storno_cashsum       = 0;
			RRes.storno_cashsum2       = 0;
			RRes.storno_cashsum3       = 0;
			RRes.storno_cashsum4       = 0;
			RRes.storno_cash_dds      = 0;
			RRes.storno_cash_dds2      = 0;
			RRes.storno_cash_dds3      = 0;
			RRes.storno_cash_dds4      = 0;
			RRes.out_stornodocidnumb  = -1;
			RRes.out_stornodoctype    = 0;						

			// The new row id comes from the STK_IDNUMB_KASBUF_GEN generator, so nothing from the
			// caller supplies STK_IDNUMB. The column list and the @ placeholders must stay in the
			// same order and count as the 63 parameters below.
			string strComm = "insert into KASBUF (STK_IDNUMB, KASA_IDNUMB, INSERT_DATE, STK_IDNUMB_STOCKS, STK_SELLQ, STK_INTEGERQFLAG, STK_DDS, STK_PRICE_NODDS, STK_PRICE_ONLYDDS, STK_SUM, BASICSELLACTIVE, BASICSELLPRICE_NODDS, BASICSELLPRICE, PRICESTATUS, PRICECODE, PARTIDA, SUB_ID, KASA_ID, STK_LASTBUYPRICE, STOCK_SERVICE, STK_NAME, STK_FACTURNAME, PRICE_WITHDDS, STK_DDSGROUP, PRICING, PRICEFACTOR, VSIGN, VCURS, STKWARRANTY, VALUTI_IDNUMB, PRINTQ, ORDERNUMB, CONSIGNEX_IDNUMB, USERID, PCNAME, PP_IDNUMB, KASBUF_IDNUMB, STK_ACTION, BONUSPOINT, BONUS_PRICE, BARCODE, STK_QINPACK, SELL1, SELL2, SELL3, QNT2, QNT3, MEASURE_IDNUMB, MEASURE_NAME, PDISCOUNT, STOREPOS ,   SERTIFNO,  GODNOST , RECORD_TYPE , STK_SUMBASICSELL , HOTELRESERVATION_ID , FREEPRICEACTIVATED , COUNTERACTIVATED , IN_MP , ACTIVE_KAS_ACCOUNT,  ARTICLE_COLOR, ARTICLE_SIZE_STR,KAT_NUMBER,SubQuantity) values (gen_id(STK_IDNUMB_KASBUF_GEN, 1), @KASA_IDNUMB, @INSERT_DATE, @STK_IDNUMB_STOCKS, @STK_SELLQ, @STK_INTEGERQFLAG, @STK_DDS, @STK_PRICE_NODDS, @STK_PRICE_ONLYDDS, @STK_SUM, @BASICSELLACTIVE, @BASICSELLPRICE_NODDS, @BASICSELLPRICE, @PRICESTATUS, @PRICECODE, @PARTIDA, @SUB_ID, @KASA_ID, @STK_LASTBUYPRICE, @STOCK_SERVICE, @STK_NAME, @STK_FACTURNAME, @PRICE_WITHDDS, @STK_DDSGROUP, @PRICING, @PRICEFACTOR, @VSIGN, @VCURS, @STKWARRANTY, @VALUTI_IDNUMB, @PRINTQ, @ORDERNUMB, @CONSIGNEX_IDNUMB, @USERID, @PCNAME, @PP_IDNUMB, @KASBUF_IDNUMB, @STK_ACTION, @BONUSPOINT, @BONUS_PRICE, @BARCODE, @STK_QINPACK, @SELL1, @SELL2, @SELL3, @QNT2, @QNT3, @MEASURE_IDNUMB, @MEASURE_NAME, @PDISCOUNT, @STOREPOS  , @SERTIFNO,  @GODNOST , @RECORD_TYPE , @STK_SUMBASICSELL , @HOTELRESERVATION_ID , @FREEPRICEACTIVATED , @COUNTERACTIVATED , @IN_MP , @ACTIVE_KAS_ACCOUNT,@ARTICLE_COLOR, @ARTICLE_SIZE_STR,@KAT_NUMBER,@SubQuantity) ";					
			// This try catches only ArgumentNullException. The plain Exception objects thrown
			// after each rollback inside it pass straight out to the caller, as does any other
			// failure, so RRes comes back with error text only in that one case.
			try
			{					
				// The command is bound to the shared connection but not yet to a transaction. trn
				// is attached only after all 63 parameters exist.
				FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(strComm,fbConnection1);
				// These two assignments repeat the connection and text that the constructor call
				// above already set, so they leave the command as it was.
				cmd.Connection = fbConnection1;
				cmd.CommandText = strComm;

				// The parameters are built once and added once. The loop only overwrites their
				// values, so every item runs through the same command.
				FirebirdSql.Data.FirebirdClient.FbParameter param1  = new FirebirdSql.Data.FirebirdClient.FbParameter("@KASA_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// INSERT_DATE is a TimeStamp, so the caller's full date and time are stored, not
				// just the day.
				FirebirdSql.Data.FirebirdClient.FbParameter param2  = new FirebirdSql.Data.FirebirdClient.FbParameter("@INSERT_DATE", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);
				FirebirdSql.Data.FirebirdClient.FbParameter param3  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_IDNUMB_STOCKS", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param4  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_SELLQ", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				// STK_INTEGERQFLAG, PRICE_WITHDDS, PARTIDA and IN_MP are all declared VarChar, so
				// their values are sent as text.
				FirebirdSql.Data.FirebirdClient.FbParameter param5  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_INTEGERQFLAG", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param6  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_DDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param7  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_PRICE_NODDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param8  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_PRICE_ONLYDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param9  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_SUM", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param10  = new FirebirdSql.Data.FirebirdClient.FbParameter("@BASICSELLACTIVE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param11  = new FirebirdSql.Data.FirebirdClient.FbParameter("@BASICSELLPRICE_NODDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param12  = new FirebirdSql.Data.FirebirdClient.FbParameter("@BASICSELLPRICE", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param13  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PRICESTATUS", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param14  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PRICECODE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// The same PARTIDA value also drives the STOCKS6 default-batch update later in the
				// loop.
				FirebirdSql.Data.FirebirdClient.FbParameter param15  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PARTIDA", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param16  = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUB_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param17  = new FirebirdSql.Data.FirebirdClient.FbParameter("@KASA_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param18  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_LASTBUYPRICE", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param19  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STOCK_SERVICE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param20  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_NAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param21  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_FACTURNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param22  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PRICE_WITHDDS", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param23  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_DDSGROUP", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// PRICING, RECORD_TYPE, FREEPRICEACTIVATED and COUNTERACTIVATED are SmallInt, so
				// the values supplied for them must fit in 16 bits.
				FirebirdSql.Data.FirebirdClient.FbParameter param24  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PRICING", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter param25  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PRICEFACTOR", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param26  = new FirebirdSql.Data.FirebirdClient.FbParameter("@VSIGN", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param27  = new FirebirdSql.Data.FirebirdClient.FbParameter("@VCURS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param28  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STKWARRANTY", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param29  = new FirebirdSql.Data.FirebirdClient.FbParameter("@VALUTI_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param30  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PRINTQ", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param31  = new FirebirdSql.Data.FirebirdClient.FbParameter("@ORDERNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param32  = new FirebirdSql.Data.FirebirdClient.FbParameter("@CONSIGNEX_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param33  = new FirebirdSql.Data.FirebirdClient.FbParameter("@USERID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param34  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PCNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param35  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PP_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// KASBUF_IDNUMB comes from the caller and is a separate column from the STK_IDNUMB
				// that the generator fills.
				FirebirdSql.Data.FirebirdClient.FbParameter param36  = new FirebirdSql.Data.FirebirdClient.FbParameter("@KASBUF_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param37  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_ACTION", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param38  = new FirebirdSql.Data.FirebirdClient.FbParameter("@BONUSPOINT", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param39  = new FirebirdSql.Data.FirebirdClient.FbParameter("@BONUS_PRICE", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param40  = new FirebirdSql.Data.FirebirdClient.FbParameter("@BARCODE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param41  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_QINPACK", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param42  = new FirebirdSql.Data.FirebirdClient.FbParameter("@SELL1", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param43  = new FirebirdSql.Data.FirebirdClient.FbParameter("@SELL2", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param44  = new FirebirdSql.Data.FirebirdClient.FbParameter("@SELL3", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param45  = new FirebirdSql.Data.FirebirdClient.FbParameter("@QNT2", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param46  = new FirebirdSql.Data.FirebirdClient.FbParameter("@QNT3", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param47  = new FirebirdSql.Data.FirebirdClient.FbParameter("@MEASURE_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param48  = new FirebirdSql.Data.FirebirdClient.FbParameter("@MEASURE_NAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param49  = new FirebirdSql.Data.FirebirdClient.FbParameter("@PDISCOUNT", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param50  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STOREPOS", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param51  = new FirebirdSql.Data.FirebirdClient.FbParameter("@SERTIFNO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param52  = new FirebirdSql.Data.FirebirdClient.FbParameter("@GODNOST", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param53  = new FirebirdSql.Data.FirebirdClient.FbParameter("@RECORD_TYPE", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter param54  = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_SUMBASICSELL", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter param55  = new FirebirdSql.Data.FirebirdClient.FbParameter("@HOTELRESERVATION_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param56  = new FirebirdSql.Data.FirebirdClient.FbParameter("@FREEPRICEACTIVATED", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter param57  = new FirebirdSql.Data.FirebirdClient.FbParameter("@COUNTERACTIVATED", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter param58  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_MP", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param59  = new FirebirdSql.Data.FirebirdClient.FbParameter("@ACTIVE_KAS_ACCOUNT", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter param60  = new FirebirdSql.Data.FirebirdClient.FbParameter("@ARTICLE_COLOR", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param61  = new FirebirdSql.Data.FirebirdClient.FbParameter("@ARTICLE_SIZE_STR", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter param62  = new FirebirdSql.Data.FirebirdClient.FbParameter("@KAT_NUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				// The last placeholder keeps the mixed-case name SubQuantity, exactly as it
				// appears in the SQL text. The list ends at 63 parameters, one for each @
				// placeholder.
				FirebirdSql.Data.FirebirdClient.FbParameter param63  = new FirebirdSql.Data.FirebirdClient.FbParameter("@SubQuantity", FirebirdSql.Data.FirebirdClient.FbDbType.Double);

				// The parameters are added in declaration order, which follows the placeholder
				// list in strComm. When a column is added or removed, keep the SQL, the
				// declarations and these Add calls in step.
				cmd.Parameters.Add(param1);
				cmd.Parameters.Add(param2);
				cmd.Parameters.Add(param3);
				cmd.Parameters.Add(param4);
				cmd.Parameters.Add(param5);
				cmd.Parameters.Add(param6);
				cmd.Parameters.Add(param7);
				cmd.Parameters.Add(param8);
				cmd.Parameters.Add(param9);
				cmd.Parameters.Add(param10);
				cmd.Parameters.Add(param11);
				cmd.Parameters.Add(param12);
				cmd.Parameters.Add(param13);
				cmd.Parameters.Add(param14);
				cmd.Parameters.Add(param15);
				cmd.Parameters.Add(param16);
				cmd.Parameters.Add(param17);
				cmd.Parameters.Add(param18);
				cmd.Parameters.Add(param19);
				cmd.Parameters.Add(param20);
				cmd.Parameters.Add(param21);
				cmd.Parameters.Add(param22);
				cmd.Parameters.Add(param23);
				cmd.Parameters.Add(param24);
				cmd.Parameters.Add(param25);
				cmd.Parameters.Add(param26);
				cmd.Parameters.Add(param27);
				cmd.Parameters.Add(param28);
				cmd.Parameters.Add(param29);
				cmd.Parameters.Add(param30);
				cmd.Parameters.Add(param31);
				cmd.Parameters.Add(param32);
				cmd.Parameters.Add(param33);
				cmd.Parameters.Add(param34);
				cmd.Parameters.Add(param35);
				cmd.Parameters.Add(param36);
				cmd.Parameters.Add(param37);
				cmd.Parameters.Add(param38);
				cmd.Parameters.Add(param39);
				cmd.Parameters.Add(param40);
				cmd.Parameters.Add(param41);
				cmd.Parameters.Add(param42);
				cmd.Parameters.Add(param43);
				cmd.Parameters.Add(param44);
				cmd.Parameters.Add(param45);
				cmd.Parameters.Add(param46);
				cmd.Parameters.Add(param47);
				cmd.Parameters.Add(param48);
				cmd.Parameters.Add(param49);
				cmd.Parameters.Add(param50);
				cmd.Parameters.Add(param51);
				cmd.Parameters.Add(param52);
				cmd.Parameters.Add(param53);
				cmd.Parameters.Add(param54);
				cmd.Parameters.Add(param55);
				cmd.Parameters.Add(param56);
				cmd.Parameters.Add(param57);
				cmd.Parameters.Add(param58);
				cmd.Parameters.Add(param59);
				cmd.Parameters.Add(param60);
				cmd.Parameters.Add(param61);
				cmd.Parameters.Add(param62);
				cmd.Parameters.Add(param63);

				// A single stockInfo is reused. setData reloads it for each item before any of its
				// fields are read.
				meltavan.stockInfo sInfo = new meltavan.stockInfo();
				// The transaction starts once the insert command is ready. It spans every insert,
				// every batch update and the final procedure call. It is passed by ref so that
				// setData receives this same transaction object.
				FirebirdSql.Data.FirebirdClient.FbTransaction trn = fbConnection1.BeginTransaction();
				// Set once on the reused insert command, so every execution in the loop belongs to
				// trn.
				cmd.Transaction = trn;
				// Scratch values recomputed for each item from its STK_SUM and the stock's tax
				// rate.
				double valddsq, valnoddsq;
				double allsumdds = 0;
				double allnodds = 0;
				double allsum = 0;

				// An empty buff inserts nothing and goes straight to the procedure call.
				foreach( PriceBuff buffItem in buff )
				{
					// Reloads sInfo with the stock row for this item's STK_IDNUMB_STOCKS through
					// the shared connection. An exception here leaves the loop before this item's
					// insert runs.
					sInfo.setData(fbConnection1,buffItem.STK_IDNUMB_STOCKS, ref trn);
		
					// With AddDDS = 0, CalcDDS strips the tax out of a gross amount. For example,
					// STK_SUM 120 at Stk_DDS 20 gives valddsq = 120 - 120*20/120 = 100 and
					// valnoddsq = 20. So valddsq is the net part, and it goes into
					// STK_PRICE_NODDS. valnoddsq is the tax part, and it goes into
					// STK_PRICE_ONLYDDS.
					valddsq = CalcDDS(buffItem.STK_SUM,sInfo.Stk_DDS,0);
					// The tax part is taken as the difference rather than worked out again, so it
					// is whatever STK_SUM leaves over the net part.
					valnoddsq = buffItem.STK_SUM-valddsq;

					// These two totals are replaced on every pass and are not read after the loop.
					allsum = buffItem.STK_SUM;
					allsumdds = valddsq;

					// Values are split between two sources. Pricing and till data come from the
					// caller's item. Stock master data such as name, tax group, currency, barcode
					// and measure is read fresh from the database through sInfo.
					param1.Value  = buffItem.KASA_IDNUMB;
					// The timestamp stored is the caller's INSERT_DATE, not the server time.
					param2.Value  = buffItem.INSERT_DATE;
					param3.Value  = buffItem.STK_IDNUMB_STOCKS;
					param4.Value  = buffItem.STK_SELLQ;
					param5.Value  = sInfo.STK_INTEGERQFLAG;
					// The stored rate is the one read from the stock just now, the same rate used
					// to split STK_SUM above, so the row's rate and its net/tax split agree.
					param6.Value  = sInfo.Stk_DDS;
					param7.Value  = valddsq;
					param8.Value  = valnoddsq;
					param9.Value  = buffItem.STK_SUM;
					param10.Value = sInfo.BASICSELLACTIVE;
					param11.Value = sInfo.BASICSELLPRICE_NODDS;
					param12.Value = sInfo.BASICSELLPRICE;
					param13.Value = sInfo.PRICESTATUS;
					param14.Value = buffItem.PRICECODE;
					// Written to KASBUF as given, whether null or empty. The STOCKS6 update below
					// makes its own comparison.
					param15.Value = buffItem.PARTIDA;
					param16.Value = buffItem.SUB_ID;
					param17.Value = buffItem.KASA_ID;
					param18.Value = sInfo.STK_LASTBUYPRICE;
					param19.Value = buffItem.STOCK_SERVICE;
					param20.Value = sInfo.STK_NAME;
					param21.Value = sInfo.STK_FACTURNAME;
					param22.Value = buffItem.PRICE_WITHDDS;
					// The tax group stored is the stock's STK_DDSGROUPID, not a value supplied by
					// the till.
					param23.Value = sInfo.STK_DDSGROUPID;
					param24.Value = buffItem.PRICING;
					param25.Value = buffItem.PRICEFACTOR;
					param26.Value = sInfo.VSIGN;
					param27.Value = sInfo.VCURS;
					param28.Value = sInfo.STKWARRANTY;
					param29.Value = sInfo.VALUTI_IDNUMB;
					param30.Value = buffItem.PRINTQ;
					param31.Value = buffItem.ORDERNUMB;
					param32.Value = buffItem.CONSIGNEX_IDNUMB;
					param33.Value = buffItem.USERID;
					param34.Value = buffItem.PCNAME;
					// PP_IDNUMB takes the stock's STK_PPIDNUMB.
					param35.Value = sInfo.STK_PPIDNUMB;
					param36.Value = buffItem.KASBUF_IDNUMB;
					param37.Value = sInfo.STK_ACTION;
					param38.Value = sInfo.BONUSPOINT;
					param39.Value = sInfo.BONUS_PRICE;
					param40.Value = sInfo.BarCode;
					param41.Value = sInfo.STK_QINPACK;
					// SELL1 to SELL3 take the stock's three sell prices, and QNT2 and QNT3 take
					// STK_OTSTUPKAQ_2 and STK_OTSTUPKAQ_3, copied as they stand when the sale
					// closes.
					param42.Value = sInfo.STK_SELLPRICE;
					param43.Value = sInfo.STK_SELLPRICE_2;
					param44.Value = sInfo.STK_SELLPRICE_3;
					param45.Value = sInfo.STK_OTSTUPKAQ_2;
					param46.Value = sInfo.STK_OTSTUPKAQ_3;
					param47.Value = sInfo.MEASURE_IDNUMB;
					param48.Value = sInfo.MEASURE_NAME;
					// From PDISCOUNT to the end of the list, every value comes from the caller's
					// item again.
					param49.Value = buffItem.PDISCOUNT;
					param50.Value = buffItem.STOREPOS;
					param51.Value = buffItem.SERTIFNO;	
					param52.Value = buffItem.GODNOST;
					param53.Value = buffItem.RECORD_TYPE;
					param54.Value = buffItem.STK_SUMBASICSELL;
					param55.Value = buffItem.HOTELRESERVATION_ID;
					param56.Value = buffItem.FREEPRICEACTIVATED;
					param57.Value = buffItem.COUNTERACTIVATED;
					param58.Value = buffItem.IN_MP;
					param59.Value = buffItem.ACTIVE_KAS_ACCOUNT;
					param60.Value = buffItem.ARTICLE_COLOR;
					param61.Value = buffItem.ARTICLE_SIZE_STR;
					param62.Value = buffItem.KAT_NUMBER;
					param63.Value = buffItem.SubQuantity;

					try
					{
						// A failed insert rolls back the items inserted before it and is rethrown
						// with only its message, so the stack and the original exception type are
						// lost.
						cmd.ExecuteNonQuery();
					}
					catch(Exception ex)
					{
						// Undoes everything done under trn so far, including the earlier items and
						// their batch updates.
						trn.Rollback();
						// A plain Exception is not an ArgumentNullException, so it leaves the
						// method through the outer try and never becomes RRes.error.
						throw new Exception(ex.Message);
					}
			
					// The comparison is with "" only, so a null PARTIDA also takes this branch and
					// writes null as the default batch. The last item in buff for a stock decides
					// that stock's default batch.
					if(buffItem.PARTIDA != "")
					{
						// The batch is written through a parameter, and the row is chosen by the
						// item's stock id. Several items for one stock therefore overwrite the
						// same row in turn.
						string str = "UPDATE STOCKS6 SET STOCKS6.defaultpartida = @PARTIDA WHERE STK_IDNUMB = @STK_IDNUMB";
						// A new command is built for each item that reaches this branch. Only the
						// insert command is reused.
						FirebirdSql.Data.FirebirdClient.FbCommand cmdParty = new FirebirdSql.Data.FirebirdClient.FbCommand();

						cmdParty.CommandType = System.Data.CommandType.Text;
						cmdParty.Connection = fbConnection1;
						// Attached to trn, so the update is rolled back together with the inserts
						// if a later step fails.
						cmdParty.Transaction = trn;
						cmdParty.CommandText = str;
						// These parameters are added by name and value only, so the provider
						// infers the type from the .NET values.
						cmdParty.Parameters.Add("@PARTIDA", buffItem.PARTIDA);
						// STK_IDNUMB here is the item's STK_IDNUMB_STOCKS, the same id used for
						// the stock lookup above.
						cmdParty.Parameters.Add("@STK_IDNUMB", buffItem.STK_IDNUMB_STOCKS);

						try
						{
							cmdParty.ExecuteNonQuery();
						}
						catch(Exception ex)
						{
							// Same handling as a failed insert: all of trn is undone, and only the
							// message is rethrown.
							trn.Rollback();
							throw new Exception(ex.Message);
						}
					}
				} //Next

				// The procedure takes 73 inputs and returns 20 outputs, which are prm74 to prm93.
				// Parameter order and names must match its declaration.
				string strSql = "endofkasaprice";
				// Built on the same connection as the inserts. Its transaction is attached only
				// just before it runs.
				FirebirdSql.Data.FirebirdClient.FbCommand cmdEnd = new FirebirdSql.Data.FirebirdClient.FbCommand(strSql,fbConnection1);

				// With StoredProcedure as the type, the command text is just the procedure name,
				// and the provider builds the call from the parameter list.
				cmdEnd.CommandType = System.Data.CommandType.StoredProcedure;
				
				#region params
				// The inputs prm1 to prm73 keep the default Input direction. Only prm74 to prm93
				// are switched to Output below.
				FirebirdSql.Data.FirebirdClient.FbParameter prm1  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_KASAID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm2  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_SUBID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm3  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_KASAIDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm4  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_DOCTYPE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm5  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_STKIDNUMB_SELBUY", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm6  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_USER_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// The cash totals come in four numbered slots, followed by four tax slots and four
				// pay slots, all of them Double.
				FirebirdSql.Data.FirebirdClient.FbParameter prm7  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CASHSUM", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm8  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CASHSUM2", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm9  = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CASHSUM3", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm10 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CASHSUM4", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm11 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CASHDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm12 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CASHDDS2", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm13 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CASHDDS3", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm14 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CASHDDS4", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm15 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PAYSUM", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm16 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PAYSUM2", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm17 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PAYSUM3", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm18 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PAYSUM4", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm19 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_S_TO_K", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				// IN_PAYTYPE is an Integer and IN_PAYMENTTYPE a SmallInt. They are separate
				// inputs, each filled from its own KasaOptions field.
				FirebirdSql.Data.FirebirdClient.FbParameter prm20 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PAYTYPE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm21 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PAYMENTTYPE", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter prm22 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_SB_SUBMOLNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				// IN_WARPRINT is declared Char, unlike the VarChar text inputs around it.
				FirebirdSql.Data.FirebirdClient.FbParameter prm23 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_WARPRINT", FirebirdSql.Data.FirebirdClient.FbDbType.Char);
				FirebirdSql.Data.FirebirdClient.FbParameter prm24 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_DOCSUBTYPE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm25 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ALLOWNEGATIVEQ", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter prm26 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ALLOWNEGATIVEFQ", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				// ACT_PCNAME is an Integer, while PCNAME next to it is VarChar. Each takes its own
				// KasaOptions field.
				FirebirdSql.Data.FirebirdClient.FbParameter prm27 = new FirebirdSql.Data.FirebirdClient.FbParameter("@ACT_PCNAME", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm28 = new FirebirdSql.Data.FirebirdClient.FbParameter("@PCNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter prm29 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PRICENOTE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter prm30 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CHKPRICEAFTERNOW", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter prm31 = new FirebirdSql.Data.FirebirdClient.FbParameter("@DISTRIB_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm32 = new FirebirdSql.Data.FirebirdClient.FbParameter("@OBJECT_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm33 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_DOCUMENT_Q", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// Bonus points paid arrive as a Double, so fractional points pass through
				// unchanged.
				FirebirdSql.Data.FirebirdClient.FbParameter prm34 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PAYEDINBONUSPOINTS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm35 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_SELECTEDSHIFT", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm36 = new FirebirdSql.Data.FirebirdClient.FbParameter("@SENDTOUSER_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm37 = new FirebirdSql.Data.FirebirdClient.FbParameter("@PLASIOR_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// IN_LIZINGDOCNUMB is a Double, while the session id two lines below is an
				// Integer.
				FirebirdSql.Data.FirebirdClient.FbParameter prm38 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_LIZINGDOCNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm39 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_LIZING_PERCENTOSKYPIAVANE", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm40 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_LIZINGSESSIONID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// The four additional-payment text inputs have explicit sizes of 40, 50, 100 and
				// 40.
				FirebirdSql.Data.FirebirdClient.FbParameter prm41 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ADDPAYTYPENUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 40);
				FirebirdSql.Data.FirebirdClient.FbParameter prm42 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ADDPAYTYPECLIENTNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50);
				FirebirdSql.Data.FirebirdClient.FbParameter prm43 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ADDPAYTYPEBANKNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 100);
				FirebirdSql.Data.FirebirdClient.FbParameter prm44 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ADDPAYTYPEEXPDATE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 40);
				FirebirdSql.Data.FirebirdClient.FbParameter prm45 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_LIZINGOVERPAYSUM", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm46 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_LIZINGOVERPAYPERCENT", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm47 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ALLOWOUTDATE", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter prm48 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_OUTDOCDATE", FirebirdSql.Data.FirebirdClient.FbDbType.Date);
				FirebirdSql.Data.FirebirdClient.FbParameter prm49 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CALCAVGBUY", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter prm50 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ADDPAYTYPE", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter prm51 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ADDPAYSUM", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm52 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_SENDTOPLASIOR", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter prm53 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_LASTPAYDAY", FirebirdSql.Data.FirebirdClient.FbDbType.Date);
				FirebirdSql.Data.FirebirdClient.FbParameter prm54 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_SEPARATESTORNOINVOICE", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				// The METRO and in-charge text inputs are sized 30, 30, 30, 80 and 80.
				FirebirdSql.Data.FirebirdClient.FbParameter prm55 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_METRO_IN_STOCKNUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 30);
				FirebirdSql.Data.FirebirdClient.FbParameter prm56 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_METRO_NUMB_ORDER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 30);
				FirebirdSql.Data.FirebirdClient.FbParameter prm57 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_METRO_NUMB_POST", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 30);
				FirebirdSql.Data.FirebirdClient.FbParameter prm58 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_METRO_PYLN_NOM", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 80);
				FirebirdSql.Data.FirebirdClient.FbParameter prm59 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_STOCK_OPERATION_IN_CHARGE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 80);
				FirebirdSql.Data.FirebirdClient.FbParameter prm60 = new FirebirdSql.Data.FirebirdClient.FbParameter("@in_metro_date", FirebirdSql.Data.FirebirdClient.FbDbType.Date);
				FirebirdSql.Data.FirebirdClient.FbParameter prm61 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CLIENT_INVOICE_TYPE", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter prm62 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_STK_IDNUMB_EDIT_DOCUMENT", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm63 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_ACTIVE_KAS_ACCOUNT", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm64 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_PAYTYPE_INFO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm65 = new FirebirdSql.Data.FirebirdClient.FbParameter("@IN_CHECK_DOKUMENT", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm66 = new FirebirdSql.Data.FirebirdClient.FbParameter("@in_free_invoice_session", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm67 = new FirebirdSql.Data.FirebirdClient.FbParameter("@in_ReserveStock_subid", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm68 = new FirebirdSql.Data.FirebirdClient.FbParameter("@in_id_hotelroom", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm69 = new FirebirdSql.Data.FirebirdClient.FbParameter("@in_hotel_finish", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
				FirebirdSql.Data.FirebirdClient.FbParameter prm70 = new FirebirdSql.Data.FirebirdClient.FbParameter("@hotelguest_id", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm71 = new FirebirdSql.Data.FirebirdClient.FbParameter("@predplateno",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm72 = new FirebirdSql.Data.FirebirdClient.FbParameter("@serviz_id",FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm73 = new FirebirdSql.Data.FirebirdClient.FbParameter("@automobile_id",FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				// out_doc_date is a TimeStamp, so unlike the Date inputs it can carry a time of
				// day back.
				FirebirdSql.Data.FirebirdClient.FbParameter prm74 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_doc_date",FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);
				// Document numbers come back as Double, except out_kpidnumb, out_firstlizingdoc
				// and out_stornodocidnumb, which are Integer, and out_stornodoctype, which is
				// SmallInt. The readers at the end of the method follow the same split.
				FirebirdSql.Data.FirebirdClient.FbParameter prm75 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_kpidnumb",FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm76 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_knumb",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm77 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_pricenumb",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm78 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_invoicenumb",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm79 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_vouchernumb",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm80 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_warnumber",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm81 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_commercialsnumb",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm82 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_repnumb",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm83 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_firstlizingdoc",FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm84 = new FirebirdSql.Data.FirebirdClient.FbParameter("@storno_cashsum",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm85 = new FirebirdSql.Data.FirebirdClient.FbParameter("@storno_cashsum2",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm86 = new FirebirdSql.Data.FirebirdClient.FbParameter("@storno_cashsum3",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm87 = new FirebirdSql.Data.FirebirdClient.FbParameter("@storno_cashsum4",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm88 = new FirebirdSql.Data.FirebirdClient.FbParameter("@storno_cash_dds",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm89 = new FirebirdSql.Data.FirebirdClient.FbParameter("@storno_cash_dds2",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm90 = new FirebirdSql.Data.FirebirdClient.FbParameter("@storno_cash_dds3",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm91 = new FirebirdSql.Data.FirebirdClient.FbParameter("@storno_cash_dds4",FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				FirebirdSql.Data.FirebirdClient.FbParameter prm92 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_stornodocidnumb",FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm93 = new FirebirdSql.Data.FirebirdClient.FbParameter("@out_stornodoctype",FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
							
				// Only these twenty are outputs. Their values are read back after the commit.
				prm74.Direction = System.Data.ParameterDirection.Output;
				prm75.Direction = System.Data.ParameterDirection.Output;
				prm76.Direction = System.Data.ParameterDirection.Output;
				prm77.Direction = System.Data.ParameterDirection.Output;
				prm78.Direction = System.Data.ParameterDirection.Output;
				prm79.Direction = System.Data.ParameterDirection.Output;
				prm80.Direction = System.Data.ParameterDirection.Output;
				prm81.Direction = System.Data.ParameterDirection.Output;
				prm82.Direction = System.Data.ParameterDirection.Output;
				prm83.Direction = System.Data.ParameterDirection.Output;
				prm84.Direction = System.Data.ParameterDirection.Output;
				prm85.Direction = System.Data.ParameterDirection.Output;
				prm86.Direction = System.Data.ParameterDirection.Output;
				prm87.Direction = System.Data.ParameterDirection.Output;
				prm88.Direction = System.Data.ParameterDirection.Output;
				prm89.Direction = System.Data.ParameterDirection.Output;
				prm90.Direction = System.Data.ParameterDirection.Output;
				prm91.Direction = System.Data.ParameterDirection.Output;
				prm92.Direction = System.Data.ParameterDirection.Output;
				prm93.Direction = System.Data.ParameterDirection.Output;
				
				// Each input up to prm69 copies the KasaOptions field of the same name, except
				// in_metro_date and in_free_invoice_session.
				prm1.Value  = KasaOptions.IN_KASAID;
				prm2.Value  = KasaOptions.IN_SUBID;
				prm3.Value  = KasaOptions.IN_KASAIDNUMB;
				prm4.Value  = KasaOptions.IN_DOCTYPE;
				prm5.Value  = KasaOptions.IN_STKIDNUMB_SELBUY;
				prm6.Value  = KasaOptions.IN_USER_IDNUMB;
				prm7.Value  = KasaOptions.IN_CASHSUM;
				prm8.Value  = KasaOptions.IN_CASHSUM2;
				prm9.Value  = KasaOptions.IN_CASHSUM3;
				prm10.Value = KasaOptions.IN_CASHSUM4;
				prm11.Value = KasaOptions.IN_CASHDDS;
				prm12.Value = KasaOptions.IN_CASHDDS2;
				prm13.Value = KasaOptions.IN_CASHDDS3;
				prm14.Value = KasaOptions.IN_CASHDDS4;
				prm15.Value = KasaOptions.IN_PAYSUM;
				prm16.Value = KasaOptions.IN_PAYSUM2;
				prm17.Value = KasaOptions.IN_PAYSUM3;
				prm18.Value = KasaOptions.IN_PAYSUM4;
				prm19.Value = KasaOptions.IN_S_TO_K;
				prm20.Value = KasaOptions.IN_PAYTYPE;
				prm21.Value = KasaOptions.IN_PAYMENTTYPE;
				prm22.Value = KasaOptions.IN_SB_SUBMOLNAME;
				prm23.Value = KasaOptions.IN_WARPRINT;
				prm24.Value = KasaOptions.IN_DOCSUBTYPE;
				prm25.Value = KasaOptions.IN_ALLOWNEGATIVEQ;
				prm26.Value = KasaOptions.IN_ALLOWNEGATIVEFQ;
				prm27.Value = KasaOptions.ACT_PCNAME;
				prm28.Value = KasaOptions.PCNAME;
				prm29.Value = KasaOptions.IN_PRICENOTE;
				prm30.Value = KasaOptions.IN_CHKPRICEAFTERNOW;
				prm31.Value = KasaOptions.DISTRIB_ID;
				prm32.Value = KasaOptions.OBJECT_ID;
				prm33.Value = KasaOptions.IN_DOCUMENT_Q;
				prm34.Value = KasaOptions.IN_PAYEDINBONUSPOINTS;
				prm35.Value = KasaOptions.IN_SELECTEDSHIFT;
				prm36.Value = KasaOptions.SENDTOUSER_ID;
				prm37.Value = KasaOptions.PLASIOR_ID;
				prm38.Value = KasaOptions.IN_LIZINGDOCNUMB;
				prm39.Value = KasaOptions.IN_LIZING_PERCENTOSKYPIAVANE;
				prm40.Value = KasaOptions.IN_LIZINGSESSIONID;
				prm41.Value = KasaOptions.IN_ADDPAYTYPENUMBER;
				prm42.Value = KasaOptions.IN_ADDPAYTYPECLIENTNAME;
				prm43.Value = KasaOptions.IN_ADDPAYTYPEBANKNAME;
				prm44.Value = KasaOptions.IN_ADDPAYTYPEEXPDATE;
				prm45.Value = KasaOptions.IN_LIZINGOVERPAYSUM;
				prm46.Value = KasaOptions.IN_LIZINGOVERPAYPERCENT;
				prm47.Value = KasaOptions.IN_ALLOWOUTDATE;
				// prm48 is a Date parameter, so only the day of IN_OUTDOCDATE reaches the
				// procedure.
				prm48.Value = KasaOptions.IN_OUTDOCDATE;
				prm49.Value = KasaOptions.IN_CALCAVGBUY;
				prm50.Value = KasaOptions.IN_ADDPAYTYPE;
				prm51.Value = KasaOptions.IN_ADDPAYSUM;
				prm52.Value = KasaOptions.IN_SENDTOPLASIOR;
				prm53.Value = KasaOptions.IN_LASTPAYDAY;
				prm54.Value = KasaOptions.IN_SEPARATESTORNOINVOICE;
				prm55.Value = KasaOptions.IN_METRO_IN_STOCKNUMBER;
				prm56.Value = KasaOptions.IN_METRO_NUMB_ORDER;
				prm57.Value = KasaOptions.IN_METRO_NUMB_POST;
				prm58.Value = KasaOptions.IN_METRO_PYLN_NOM;
				prm59.Value = KasaOptions.IN_STOCK_OPERATION_IN_CHARGE;
				// in_metro_date always gets the current local time. KasaOptions has no say in it.
				prm60.Value = DateTime.Now;
				prm61.Value = KasaOptions.IN_CLIENT_INVOICE_TYPE;
				prm62.Value = KasaOptions.IN_STK_IDNUMB_EDIT_DOCUMENT;
				prm63.Value = KasaOptions.IN_ACTIVE_KAS_ACCOUNT;
				prm64.Value = KasaOptions.IN_PAYTYPE_INFO;
				prm65.Value = KasaOptions.IN_CHECK_DOKUMENT;
				// These fixed values mean the caller cannot set them: no free invoice session, no
				// hotel guest, zero prepaid, and no service or car record.
				prm66.Value = (int)-1; // Only if free invoice
				// The reservation and hotel-room inputs still come from KasaOptions, while the
				// hotel guest id further down is fixed.
				prm67.Value = KasaOptions.in_ReserveStock_subid;
				prm68.Value = KasaOptions.in_id_hotelroom;
				prm69.Value = KasaOptions.in_hotel_finish;
				prm70.Value = (int)-1; // Other clients don't get included in hotel
				prm71.Value = 0d;
				prm72.Value = (int)-1; // We don't have this info in local installations
				prm73.Value = (int)-1; // We don't have this info in local installations


				// Inputs are added first and outputs last, in prm order, so the list follows the
				// procedure's declared order.
				cmdEnd.Parameters.Add(prm1);
				cmdEnd.Parameters.Add(prm2);
				cmdEnd.Parameters.Add(prm3);
				cmdEnd.Parameters.Add(prm4);
				cmdEnd.Parameters.Add(prm5);
				cmdEnd.Parameters.Add(prm6);
				cmdEnd.Parameters.Add(prm7);
				cmdEnd.Parameters.Add(prm8);
				cmdEnd.Parameters.Add(prm9);
				cmdEnd.Parameters.Add(prm10);
				cmdEnd.Parameters.Add(prm11);
				cmdEnd.Parameters.Add(prm12);
				cmdEnd.Parameters.Add(prm13);
				cmdEnd.Parameters.Add(prm14);
				cmdEnd.Parameters.Add(prm15);
				cmdEnd.Parameters.Add(prm16);
				cmdEnd.Parameters.Add(prm17);
				cmdEnd.Parameters.Add(prm18);
				cmdEnd.Parameters.Add(prm19);
				cmdEnd.Parameters.Add(prm20);
				cmdEnd.Parameters.Add(prm21);
				cmdEnd.Parameters.Add(prm22);
				cmdEnd.Parameters.Add(prm23);
				cmdEnd.Parameters.Add(prm24);
				cmdEnd.Parameters.Add(prm25);
				cmdEnd.Parameters.Add(prm26);
				cmdEnd.Parameters.Add(prm27);
				cmdEnd.Parameters.Add(prm28);
				cmdEnd.Parameters.Add(prm29);
				cmdEnd.Parameters.Add(prm30);
				cmdEnd.Parameters.Add(prm31);
				cmdEnd.Parameters.Add(prm32);
				cmdEnd.Parameters.Add(prm33);
				cmdEnd.Parameters.Add(prm34);
				cmdEnd.Parameters.Add(prm35);
				cmdEnd.Parameters.Add(prm36);
				cmdEnd.Parameters.Add(prm37);
				cmdEnd.Parameters.Add(prm38);
				cmdEnd.Parameters.Add(prm39);
				cmdEnd.Parameters.Add(prm40);
				cmdEnd.Parameters.Add(prm41);
				cmdEnd.Parameters.Add(prm42);
				cmdEnd.Parameters.Add(prm43);
				cmdEnd.Parameters.Add(prm44);
				cmdEnd.Parameters.Add(prm45);
				cmdEnd.Parameters.Add(prm46);
				cmdEnd.Parameters.Add(prm47);
				cmdEnd.Parameters.Add(prm48);
				cmdEnd.Parameters.Add(prm49);
				cmdEnd.Parameters.Add(prm50);
				cmdEnd.Parameters.Add(prm51);
				cmdEnd.Parameters.Add(prm52);
				cmdEnd.Parameters.Add(prm53);
				cmdEnd.Parameters.Add(prm54);
				cmdEnd.Parameters.Add(prm55);
				cmdEnd.Parameters.Add(prm56);
				cmdEnd.Parameters.Add(prm57);
				cmdEnd.Parameters.Add(prm58);
				cmdEnd.Parameters.Add(prm59);
				cmdEnd.Parameters.Add(prm60);
				cmdEnd.Parameters.Add(prm61);
				cmdEnd.Parameters.Add(prm62);
				cmdEnd.Parameters.Add(prm63);
				cmdEnd.Parameters.Add(prm64);
				cmdEnd.Parameters.Add(prm65);
				cmdEnd.Parameters.Add(prm66);
				cmdEnd.Parameters.Add(prm67);
				cmdEnd.Parameters.Add(prm68);
				cmdEnd.Parameters.Add(prm69);
				cmdEnd.Parameters.Add(prm70);
				cmdEnd.Parameters.Add(prm71);
				cmdEnd.Parameters.Add(prm72);
				cmdEnd.Parameters.Add(prm73);
				// Every parameter added from here on is an output.
				cmdEnd.Parameters.Add(prm74);
				cmdEnd.Parameters.Add(prm75);
				cmdEnd.Parameters.Add(prm76);
				cmdEnd.Parameters.Add(prm77);
				cmdEnd.Parameters.Add(prm78);
				cmdEnd.Parameters.Add(prm79);
				cmdEnd.Parameters.Add(prm80);
				cmdEnd.Parameters.Add(prm81);
				cmdEnd.Parameters.Add(prm82);
				cmdEnd.Parameters.Add(prm83);
				cmdEnd.Parameters.Add(prm84);
				cmdEnd.Parameters.Add(prm85);
				cmdEnd.Parameters.Add(prm86);
				cmdEnd.Parameters.Add(prm87);
				cmdEnd.Parameters.Add(prm88);
				cmdEnd.Parameters.Add(prm89);
				cmdEnd.Parameters.Add(prm90);
				cmdEnd.Parameters.Add(prm91);
				cmdEnd.Parameters.Add(prm92);
				cmdEnd.Parameters.Add(prm93);
				#endregion
				// The procedure runs in the items' transaction. A failure rolls back what the
				// procedure and the inserts did, then rethrows with only the message.
				cmdEnd.Transaction = trn;
				try
				{
					// Runs endofkasaprice with all 73 inputs. On success its results are in the
					// Value of prm74 to prm93.
					cmdEnd.ExecuteNonQuery();
					// The commit comes only after the procedure succeeds, so the KASBUF rows, the
					// batch updates and the procedure's work take effect together.
					trn.Commit();
				}
				catch(Exception ex)
				{
					trn.Rollback();  // If error then rollback
					// As with the insert failures, this exception passes the outer handler, and
					// RRes is not returned.
					throw new Exception(ex.Message);										
				}

				// The outputs go through the notnull_ helpers, so a NULL from the procedure
				// becomes 0 or today's date. It does not become the -1 markers set at the start.
				RRes.error           = "";
			
				// notnull_datetime and the other notnull_ readers come through the static import
				// of meltavan.garvovikExecute.
				RRes.out_doc_date    = notnull_datetime(prm74.Value);
				RRes.out_kpidnumb    = notnull_int(prm75.Value);
				RRes.out_knumb       = notnull_double(prm76.Value);
				RRes.out_pricenumb   = notnull_double(prm77.Value);
				RRes.out_invoicenumb = notnull_double(prm78.Value);
				RRes.out_vouchernumb = notnull_double(prm79.Value);
				RRes.out_warnumber   = notnull_double(prm80.Value);
				RRes.out_commercialsnumb = notnull_double(prm81.Value);
				RRes.out_repnumb     = notnull_double(prm82.Value);
				RRes.out_firstlizingdoc = notnull_int(prm83.Value);
				RRes.storno_cashsum       = notnull_double(prm84.Value);
				RRes.storno_cashsum2       = notnull_double(prm85.Value);
				RRes.storno_cashsum3       = notnull_double(prm86.Value);
				RRes.storno_cashsum4       = notnull_double(prm87.Value);
				RRes.storno_cash_dds      = notnull_double(prm88.Value);
				RRes.storno_cash_dds2      = notnull_double(prm89.Value);
				RRes.storno_cash_dds3      = notnull_double(prm90.Value);
				RRes.storno_cash_dds4      = notnull_double(prm91.Value);
				RRes.out_stornodocidnumb  = notnull_int(prm92.Value);
				// The SmallInt output is read with notnull_short, so out_stornodoctype keeps a
				// 16-bit type.
				RRes.out_stornodoctype    = notnull_short(prm93.Value);
				
			}
			catch(ArgumentNullException e)
			{
				// The text is a fixed prefix followed by the whole exception string, stack trace
				// included. The other RRes fields keep whatever they held when the exception
				// arose.
				RRes.error = "Грешка при приключване на сметката "+e.ToString();
				return RRes;
			}
			finally
			{
			}
			// Reached only after a successful commit, with every output copied in.
			return RRes;
		}

		/// <summary>
		/// Registers a workstation. ID comes from GEN_STATION_ID, CRC starts at 0, and TRFLAG
		/// starts as null. An empty string means success.
		/// </summary>
		public string InsertStation(string PC_ID_,string PC_NAME_,string INFORMATION_)
		{
			// Only ArgumentNullException becomes the returned error text. Any other failure from
			// the insert propagates to the caller.
			try
			{
				// ID comes from the generator and CRC and TRFLAG are literals, so only PC_ID,
				// PC_NAME and INFORMATION come from the caller.
				string sqlInsert = "Insert into Station(ID, PC_ID,PC_NAME,INFORMATION,CRC,TRFLAG) "+
					"Values(Gen_Id(GEN_STATION_ID, 1), @PC_ID,@PC_NAME,@INFORMATION,0, null) ";
				try
				{					
					// The command runs on the shared connection as it stands. It is not opened
					// here, and no transaction is attached.
					FirebirdSql.Data.FirebirdClient.FbCommand insertCmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sqlInsert, fbConnection1);

					FirebirdSql.Data.FirebirdClient.FbParameter p1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@PC_ID",FirebirdSql.Data.FirebirdClient.FbDbType.VarChar); 
					FirebirdSql.Data.FirebirdClient.FbParameter p2 = new FirebirdSql.Data.FirebirdClient.FbParameter("@PC_NAME",FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter p3 = new FirebirdSql.Data.FirebirdClient.FbParameter("@INFORMATION",FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					insertCmd.Parameters.Add(p1);
					insertCmd.Parameters.Add(p2);
					insertCmd.Parameters.Add(p3);

					// The values are set after the parameters were added. This works because the
					// collection holds these same parameter objects.
					p1.Value = PC_ID_;
					p2.Value = PC_NAME_;
					p3.Value = INFORMATION_;

					insertCmd.ExecuteNonQuery();
					// Reaching this line means the insert ran without an exception.
					return "";
				}
				finally
				{
				}

			}
			catch(ArgumentNullException e)
			{
				// The returned text is a fixed prefix followed by the full exception string.
				return "грешка - "+e.ToString();
			}
		}
		
		/// <summary>
		/// Changes only INFORMATION for the row where both PC_ID and PC_NAME match. If no row
		/// matches, nothing changes and "" is still returned.
		/// </summary>
		public string UpdateStation(string PC_ID_,string PC_NAME_,string INFORMATION_)
		{
			// Both PC_ID and PC_NAME must match. If several rows match, all of them get the new
			// INFORMATION.
			string sqlUpdate = "update station set INFORMATION = @INFORMATION where PC_ID = @PC_ID and PC_NAME = @PC_NAME ";
			try
			{
				// Like InsertStation, this runs on the connection as it stands, with no
				// transaction of its own.
				FirebirdSql.Data.FirebirdClient.FbCommand updateCmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sqlUpdate, fbConnection1);

				FirebirdSql.Data.FirebirdClient.FbParameter p1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@PC_ID",FirebirdSql.Data.FirebirdClient.FbDbType.VarChar); 
				FirebirdSql.Data.FirebirdClient.FbParameter p2 = new FirebirdSql.Data.FirebirdClient.FbParameter("@PC_NAME",FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter p3 = new FirebirdSql.Data.FirebirdClient.FbParameter("@INFORMATION",FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);

				// Here the values are set before the parameters are added. Either order gives the
				// same command.
				p1.Value = PC_ID_;
				p2.Value = PC_NAME_;
				p3.Value = INFORMATION_;

				updateCmd.Parameters.Add(p1);
				updateCmd.Parameters.Add(p2);
				updateCmd.Parameters.Add(p3);

				// The affected-row count that ExecuteNonQuery returns is not read, which is why an
				// update matching no row still reports success.
				updateCmd.ExecuteNonQuery();
				return "";
			}
			catch(ArgumentNullException e)
			{
				return "грешка - "+e.ToString();
			}
			finally				
			{
			}
		}

		/// <summary>
		/// These members do nothing and return false, null or nothing at all, whatever their
		/// arguments.
		/// </summary>
		public bool saveTextFile(string[] data,string Directory,string fileName, string Ext,bool DosCodePage)
		{
			return false;
		}

		public bool srvsaveTextFileFiskal(string[] data,string Directory,string fileName, string Ext)
		{			
			return false;
		}

		public DataSet GetData()
			{				
				return null;
			}	

		/// <summary>
		/// Builds a ParamInfo for SelectSQL_Params. Note that the argument order is type, name,
		/// value.
		/// </summary>
		public ParamInfo GetParamInfo(FirebirdSql.Data.FirebirdClient.FbDbType type, string name, Object Value)
		{
			// The cast converts the client's FbDbType to the FbDbType that ParamInfo uses by
			// numeric value. SelectSQL_Params casts it back the same way, so both enums must keep
			// the same numbering.
			return new ParamInfo { paramType = (FbDbType)type, paramName = name, paramValue = Value };
		}

		public System.Data.DataSet GetTableDataParams(string SQLSelect,ParamInfo[] paramInfo)
		{
			// Passes straight through to SelectSQL_Params, so the same connection handling and
			// name rules apply.
			return SelectSQL_Params(SQLSelect,paramInfo);
		}

		public bool setFullPath(string fullPath)
		{

			return false;
		}

		public void HelloWorld()
		{

		}

		public void setDataBase(string ipserver,string DataBasePath)
		{

		}

		public void saveFile()
		{
			
		}

	}
}
