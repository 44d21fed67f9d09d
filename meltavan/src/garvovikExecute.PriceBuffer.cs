/*
 * Adds a stock item to a per-user, per-PC price buffer table, PRICEBUF_NEW, on a Firebird database
 * opened from the given connection string. It first counts buffer lines that match the item,
 * batch, sub id, user, PC name and price with VAT. With no match, it reads the item's card from
 * stocks6, with its main barcode and VAT group, and inserts one new line. With a match, it adds
 * the quantity to the existing line and recomputes that line's sums. The method returns an empty
 * string on success and an error text when any step inside the try fails.
 */
using System;
using System.Data;
using LanlaTra;
using FirebirdSql.Data.FirebirdClient;

namespace meltavan
{
	public partial class garvovikExecute
	{
		/// <summary>
		/// Opens and closes its own connection on every call, so callers pass only the connection
		/// string. Price_in is the unit price with VAT, and quantity may be fractional because it
		/// is a double.
		/// </summary>
		public static string addPriceBuff(int idstocks, double quantity, string partida, int sub_id, int user_idnumb_in, string PCName, double Price_in, string connectionstring)
		{
			// Stays empty unless the outer catch replaces it, so an empty return means the insert
			// or update committed.
			string Result = "";
			// STK_IDNUMB takes the next value of the PRICEBUF_NEW_GEN generator, and the stock
			// item's own id goes into STOCK_IDNUMB. Each placeholder here is filled from a
			// parameter of the same name that is added to cmdLocal further down.
			string ss1 = "insert into PRICEBUF_NEW(STK_IDNUMB,BARCODE,STK_NAME,KOLICHESTVO,BAZOVA_CENA,CENA,RAZHOD,MITO,AKCIZ, NODDS,DDS,WITHDDS,KURS,KOREKCIONENPROCENT,SUMCENA,SUMRAZHOD,SUMMITO,SUMAKCIZ,SUMNODDS,SUMDDS,SUMWITHDDS, PARVAPRODAZNAPECHALBA,PARVAPRODAZNANADCENKA,PARVAPRODAZNANODDS,PARVAPRODAZNAWITHDDS,VTORAPRODAZNAPECHALBA, VTORAPRODAZNANADCENKA,VTORAPRODAZNANODDS,VTORAPRODAZNAWITHDDS,TRETAPRODAZNAPECHALBA,TRETAPRODAZNANADCENKA, SAHRANENIE,TRANSPORT,DOSTAVCHIK,PRODUCER,VIDPRODUCT,DATEDNEVNIK,P_NUMBER,TIPOPERATION, PCNAME,DOCTYPE,STK_TYPE,DBVALUTI_SELL,SBVALUTI_BUY,STOCK_IDNUMB,RRAZHOD,DDSPRODAZNACENA,SELBUY_IDNUMB, RRAZHODSUMA,RAZHOD_GROUPS_ID,KAT_NUMBER,NUMBERPARTIDAHRANI,STATEPACKING,NAMEDATAFIRM,NUMBDATEVETERINARYDOC, NAMESIGNATUREFACE,WITHINTEMPERATURE,SENDDATAFILE,ARTICLE_SIZE_STR,ARTICLE_COLOR,MEASUREIDNUMB,TRANSFER, USER_IDNUMB,SUB_ID,PARTIDANUMBER) values(GEN_ID(PRICEBUF_NEW_GEN, 1),@BARCODE,@STK_NAME,@KOLICHESTVO,@BAZOVA_CENA,@CENA,@RAZHOD,@MITO,@AKCIZ, @NODDS,@DDS,@WITHDDS,@KURS,@KOREKCIONENPROCENT,@SUMCENA,@SUMRAZHOD,@SUMMITO,@SUMAKCIZ,@SUMNODDS,@SUMDDS,@SUMWITHDDS, @PARVAPRODAZNAPECHALBA,@PARVAPRODAZNANADCENKA,@PARVAPRODAZNANODDS,@PARVAPRODAZNAWITHDDS,@VTORAPRODAZNAPECHALBA, @VTORAPRODAZNANADCENKA,@VTORAPRODAZNANODDS,@VTORAPRODAZNAWITHDDS,@TRETAPRODAZNAPECHALBA,@TRETAPRODAZNANADCENKA, @SAHRANENIE,@TRANSPORT,@DOSTAVCHIK,@PRODUCER,@VIDPRODUCT,@DATEDNEVNIK,@P_NUMBER,@TIPOPERATION, @PCNAME,@DOCTYPE,@STK_TYPE,@DBVALUTI_SELL,@SBVALUTI_BUY,@STOCK_IDNUMB,@RRAZHOD,@DDSPRODAZNACENA,@SELBUY_IDNUMB, @RRAZHODSUMA,@RAZHOD_GROUPS_ID,@KAT_NUMBER,@NUMBERPARTIDAHRANI,@STATEPACKING,@NAMEDATAFIRM,@NUMBDATEVETERINARYDOC, @NAMESIGNATUREFACE,@WITHINTEMPERATURE,@SENDDATAFILE,@ARTICLE_SIZE_STR,@ARTICLE_COLOR,@MEASUREIDNUMB,@TRANSFER, @USER_IDNUMB,@SUB_ID,@PARTIDANUMBER) ";
			FbConnection dbConn = new FirebirdSql.Data.FirebirdClient.FbConnection();
			dbConn.ConnectionString = connectionstring;
			// Open is called before the try, so a failure to connect reaches the caller as an
			// exception rather than as the returned error string.
			dbConn.Open();
			try
			{
				string ss;
				// The presence check matches the line the update below adds to: stock id, batch,
				// sub_id, user, PC name and the price with VAT (WITHDDS holds Price_in).
				ss = "select count(*) cn from pricebuf_new where stock_idnumb = @stock_idnumb and returnnotnullstr(partidanumber) = @partidanumber and returnnotnullint(sub_id) = @sub_id and user_idnumb = @user_idnumb and pcname = @pcname and withdds = @cena";
				// The count query, and later the stock card query, run outside any explicit
				// transaction. Only the final insert or update is wrapped in one.
				DataSet dsLocal = new DataSet();
				FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand();
				cmd.CommandText = ss;
				cmd.Connection = dbConn;
				FirebirdSql.Data.FirebirdClient.FbDataAdapter dtaLocal = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(cmd);
				FirebirdSql.Data.FirebirdClient.FbParameter prm_stock_idnumb = new FirebirdSql.Data.FirebirdClient.FbParameter("@stock_idnumb", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm_partidanumber = new FirebirdSql.Data.FirebirdClient.FbParameter("@partidanumber", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				FirebirdSql.Data.FirebirdClient.FbParameter prm_sub_id = new FirebirdSql.Data.FirebirdClient.FbParameter("@sub_id", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm_user_idnumb = new FirebirdSql.Data.FirebirdClient.FbParameter("@user_idnumb", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
				FirebirdSql.Data.FirebirdClient.FbParameter prm_pcname = new FirebirdSql.Data.FirebirdClient.FbParameter("@pcname", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
				// WITHDDS is compared with Price_in by plain equality, so the same item at a
				// different price gets a buffer line of its own and is not merged.
				FirebirdSql.Data.FirebirdClient.FbParameter prm_cena = new FirebirdSql.Data.FirebirdClient.FbParameter("@cena", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
				bool FOUND;
				prm_stock_idnumb.Value = idstocks;
				cmd.Parameters.Add(prm_stock_idnumb);
				prm_partidanumber.Value = partida;
				cmd.Parameters.Add(prm_partidanumber);
				prm_sub_id.Value = sub_id;
				cmd.Parameters.Add(prm_sub_id);
				prm_user_idnumb.Value = user_idnumb_in;
				cmd.Parameters.Add(prm_user_idnumb);
				prm_pcname.Value = PCName;
				cmd.Parameters.Add(prm_pcname);
				prm_cena.Value = Price_in;
				cmd.Parameters.Add(prm_cena);
				// count(*) returns a single row even when nothing matches, so the row check below
				// mainly guards the read of cn.
				dtaLocal.Fill(dsLocal);
				FOUND = false;
				if (dsLocal.Tables[0].Rows.Count > 0)
				{
					ysDataRow ysRow = new ysDataRow((DataRow)dsLocal.Tables[0].Rows[0]);
					// Any count above zero counts as found. If several lines match, the update
					// further down changes each of them.
					FOUND = ysRow["cn"].AsInt() > 0;
				}
				if (!FOUND)
				{
					// The insert text and the connection are passed to the constructor and then
					// set again on the next two lines. The result is the same either way.
					FbCommand cmdLocal = new FirebirdSql.Data.FirebirdClient.FbCommand(ss1, dbConn);
					cmdLocal.Connection = dbConn;
					cmdLocal.CommandText = ss1;
					// Each parameter is created with an explicit Firebird type. The strings are
					// VarChar, the amounts and prices Double, the ids and flags Integer or
					// SmallInt, and DATEDNEVNIK Date.
					FirebirdSql.Data.FirebirdClient.FbParameter prm_barcode = new FirebirdSql.Data.FirebirdClient.FbParameter("@BARCODE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_stk_name = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_NAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_kolichestvo = new FirebirdSql.Data.FirebirdClient.FbParameter("@KOLICHESTVO", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_bazova_cena = new FirebirdSql.Data.FirebirdClient.FbParameter("@BAZOVA_CENA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_cena1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@CENA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_razhod = new FirebirdSql.Data.FirebirdClient.FbParameter("@RAZHOD", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_mito = new FirebirdSql.Data.FirebirdClient.FbParameter("@MITO", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_akciz = new FirebirdSql.Data.FirebirdClient.FbParameter("@AKCIZ", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					
					FirebirdSql.Data.FirebirdClient.FbParameter prm_noddsCena = new FirebirdSql.Data.FirebirdClient.FbParameter("@NODDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_dds = new FirebirdSql.Data.FirebirdClient.FbParameter("@DDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_withdds = new FirebirdSql.Data.FirebirdClient.FbParameter("@WITHDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_kurs = new FirebirdSql.Data.FirebirdClient.FbParameter("@KURS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_korekcionenprocent = new FirebirdSql.Data.FirebirdClient.FbParameter("@KOREKCIONENPROCENT", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sumcena = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUMCENA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sumrazhod = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUMRAZHOD", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_summito = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUMMITO", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sumakciz = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUMAKCIZ", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sumnoddscena = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUMNODDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sumdds = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUMDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sumwithdds = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUMWITHDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_parvaprodaznapechalba = new FirebirdSql.Data.FirebirdClient.FbParameter("@PARVAPRODAZNAPECHALBA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_parvaprodaznanadcenka = new FirebirdSql.Data.FirebirdClient.FbParameter("@PARVAPRODAZNANADCENKA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_parvaprodaznanoddscena = new FirebirdSql.Data.FirebirdClient.FbParameter("@PARVAPRODAZNANODDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_parvaprodaznawithdds = new FirebirdSql.Data.FirebirdClient.FbParameter("@PARVAPRODAZNAWITHDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_vtoraprodaznapechalba = new FirebirdSql.Data.FirebirdClient.FbParameter("@VTORAPRODAZNAPECHALBA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_vtoraprodaznanadcenka = new FirebirdSql.Data.FirebirdClient.FbParameter("@VTORAPRODAZNANADCENKA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_vtoraprodaznanoddscena = new FirebirdSql.Data.FirebirdClient.FbParameter("@VTORAPRODAZNANODDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_vtoraprodaznawithdds = new FirebirdSql.Data.FirebirdClient.FbParameter("@VTORAPRODAZNAWITHDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_tretaprodaznapechalba = new FirebirdSql.Data.FirebirdClient.FbParameter("@TRETAPRODAZNAPECHALBA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_tretaprodaznanadcenka = new FirebirdSql.Data.FirebirdClient.FbParameter("@TRETAPRODAZNANADCENKA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_tretaprodaznanoddscena = new FirebirdSql.Data.FirebirdClient.FbParameter("@TRETAPRODAZNANODDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_tretaprodaznawithdds = new FirebirdSql.Data.FirebirdClient.FbParameter("@TRETAPRODAZNAWITHDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					// PROCENTDDS, ACTIVNICENI, GODNOST and SERTIFNO are added and given values,
					// but the insert text has no placeholders for them.
					FirebirdSql.Data.FirebirdClient.FbParameter prm_procentdds = new FirebirdSql.Data.FirebirdClient.FbParameter("@PROCENTDDS", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_activniceni = new FirebirdSql.Data.FirebirdClient.FbParameter("@ACTIVNICENI", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					// SUB_ID and PARTIDANUMBER receive the same sub_id and partida that the count
					// compared. A line inserted here is therefore found by the next call with the
					// same key.
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sub_id1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@SUB_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_partidanumber1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@PARTIDANUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_godnost = new FirebirdSql.Data.FirebirdClient.FbParameter("@GODNOST", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sertifno = new FirebirdSql.Data.FirebirdClient.FbParameter("@SERTIFNO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sahranenie = new FirebirdSql.Data.FirebirdClient.FbParameter("@SAHRANENIE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_transport = new FirebirdSql.Data.FirebirdClient.FbParameter("@TRANSPORT", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_dostavchik = new FirebirdSql.Data.FirebirdClient.FbParameter("@DOSTAVCHIK", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_producer = new FirebirdSql.Data.FirebirdClient.FbParameter("@PRODUCER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_vidproduct = new FirebirdSql.Data.FirebirdClient.FbParameter("@VIDPRODUCT", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_datednevnik = new FirebirdSql.Data.FirebirdClient.FbParameter("@DATEDNEVNIK", FirebirdSql.Data.FirebirdClient.FbDbType.Date);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_p_number = new FirebirdSql.Data.FirebirdClient.FbParameter("@P_NUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_tipoperation = new FirebirdSql.Data.FirebirdClient.FbParameter("@TIPOPERATION", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_pcname1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@PCNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_doctype = new FirebirdSql.Data.FirebirdClient.FbParameter("@DOCTYPE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_stk_type = new FirebirdSql.Data.FirebirdClient.FbParameter("@STK_TYPE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_dbvaluti_sell = new FirebirdSql.Data.FirebirdClient.FbParameter("@DBVALUTI_SELL", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_sbvaluti_buy = new FirebirdSql.Data.FirebirdClient.FbParameter("@SBVALUTI_BUY", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					// STOCK_IDNUMB holds idstocks, which is the column the count and the update
					// use to find the line again.
					FirebirdSql.Data.FirebirdClient.FbParameter prm_stock_idnumb1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@STOCK_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_rrazhod = new FirebirdSql.Data.FirebirdClient.FbParameter("@RRAZHOD", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_ddsprodaznacena = new FirebirdSql.Data.FirebirdClient.FbParameter("@DDSPRODAZNACENA", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					
					FirebirdSql.Data.FirebirdClient.FbParameter prm_selbuy_idnumb = new FirebirdSql.Data.FirebirdClient.FbParameter("@SELBUY_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_rrazhodsuma = new FirebirdSql.Data.FirebirdClient.FbParameter("@RRAZHODSUMA", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_razhod_groups_id = new FirebirdSql.Data.FirebirdClient.FbParameter("@RAZHOD_GROUPS_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_kat_number = new FirebirdSql.Data.FirebirdClient.FbParameter("@KAT_NUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_numberpartidahrani = new FirebirdSql.Data.FirebirdClient.FbParameter("@NUMBERPARTIDAHRANI", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_statepacking = new FirebirdSql.Data.FirebirdClient.FbParameter("@STATEPACKING", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_namedatafirm = new FirebirdSql.Data.FirebirdClient.FbParameter("@NAMEDATAFIRM", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_numbdateveterinarydoc = new FirebirdSql.Data.FirebirdClient.FbParameter("@NUMBDATEVETERINARYDOC", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_namesignatureface = new FirebirdSql.Data.FirebirdClient.FbParameter("@NAMESIGNATUREFACE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_withintemperature = new FirebirdSql.Data.FirebirdClient.FbParameter("@WITHINTEMPERATURE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_senddatafile = new FirebirdSql.Data.FirebirdClient.FbParameter("@SENDDATAFILE", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_article_size_str = new FirebirdSql.Data.FirebirdClient.FbParameter("@ARTICLE_SIZE_STR", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_article_color = new FirebirdSql.Data.FirebirdClient.FbParameter("@ARTICLE_COLOR", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_measureidnumb = new FirebirdSql.Data.FirebirdClient.FbParameter("@MEASUREIDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_transfer = new FirebirdSql.Data.FirebirdClient.FbParameter("@TRANSFER", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_user_idnumb1 = new FirebirdSql.Data.FirebirdClient.FbParameter("@USER_IDNUMB", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					// Every parameter is attached before any value is set. The values are filled
					// in only after the stock card row has been read.
					cmdLocal.Parameters.Add(prm_barcode);
					cmdLocal.Parameters.Add(prm_stk_name);
					cmdLocal.Parameters.Add(prm_kolichestvo);
					cmdLocal.Parameters.Add(prm_bazova_cena);
					cmdLocal.Parameters.Add(prm_cena1);
					cmdLocal.Parameters.Add(prm_razhod);
					cmdLocal.Parameters.Add(prm_mito);
					cmdLocal.Parameters.Add(prm_akciz);
					
					cmdLocal.Parameters.Add(prm_noddsCena);
					cmdLocal.Parameters.Add(prm_dds);
					cmdLocal.Parameters.Add(prm_withdds);
					cmdLocal.Parameters.Add(prm_kurs);
					cmdLocal.Parameters.Add(prm_korekcionenprocent);
					cmdLocal.Parameters.Add(prm_sumcena);
					cmdLocal.Parameters.Add(prm_sumrazhod);
					cmdLocal.Parameters.Add(prm_summito);
					cmdLocal.Parameters.Add(prm_sumakciz);
					cmdLocal.Parameters.Add(prm_sumnoddscena);
					cmdLocal.Parameters.Add(prm_sumdds);
					cmdLocal.Parameters.Add(prm_sumwithdds);
					cmdLocal.Parameters.Add(prm_parvaprodaznapechalba);
					cmdLocal.Parameters.Add(prm_parvaprodaznanadcenka);
					cmdLocal.Parameters.Add(prm_parvaprodaznanoddscena);
					cmdLocal.Parameters.Add(prm_parvaprodaznawithdds);
					cmdLocal.Parameters.Add(prm_vtoraprodaznapechalba);
					cmdLocal.Parameters.Add(prm_vtoraprodaznanadcenka);
					cmdLocal.Parameters.Add(prm_vtoraprodaznanoddscena);
					cmdLocal.Parameters.Add(prm_vtoraprodaznawithdds);
					cmdLocal.Parameters.Add(prm_tretaprodaznapechalba);
					cmdLocal.Parameters.Add(prm_tretaprodaznanadcenka);
					cmdLocal.Parameters.Add(prm_tretaprodaznanoddscena);
					cmdLocal.Parameters.Add(prm_tretaprodaznawithdds);
					
					cmdLocal.Parameters.Add(prm_procentdds);
					cmdLocal.Parameters.Add(prm_activniceni);
					cmdLocal.Parameters.Add(prm_sub_id1);
					cmdLocal.Parameters.Add(prm_partidanumber1);
					cmdLocal.Parameters.Add(prm_godnost);
					cmdLocal.Parameters.Add(prm_sertifno);
					cmdLocal.Parameters.Add(prm_sahranenie);
					cmdLocal.Parameters.Add(prm_transport);
					cmdLocal.Parameters.Add(prm_dostavchik);
					cmdLocal.Parameters.Add(prm_producer);
					cmdLocal.Parameters.Add(prm_vidproduct);
					cmdLocal.Parameters.Add(prm_datednevnik);
					cmdLocal.Parameters.Add(prm_p_number);
					cmdLocal.Parameters.Add(prm_tipoperation);
					cmdLocal.Parameters.Add(prm_pcname1);
					cmdLocal.Parameters.Add(prm_doctype);
					cmdLocal.Parameters.Add(prm_stk_type);
					
					cmdLocal.Parameters.Add(prm_dbvaluti_sell);
					cmdLocal.Parameters.Add(prm_sbvaluti_buy);
					cmdLocal.Parameters.Add(prm_stock_idnumb1);
					cmdLocal.Parameters.Add(prm_rrazhod);
					cmdLocal.Parameters.Add(prm_ddsprodaznacena);
					cmdLocal.Parameters.Add(prm_selbuy_idnumb);
					cmdLocal.Parameters.Add(prm_rrazhodsuma);
					cmdLocal.Parameters.Add(prm_razhod_groups_id);
					cmdLocal.Parameters.Add(prm_kat_number);
					cmdLocal.Parameters.Add(prm_numberpartidahrani);
					cmdLocal.Parameters.Add(prm_statepacking);
					cmdLocal.Parameters.Add(prm_namedatafirm);
					cmdLocal.Parameters.Add(prm_numbdateveterinarydoc);
					cmdLocal.Parameters.Add(prm_namesignatureface);
					cmdLocal.Parameters.Add(prm_withintemperature);
					cmdLocal.Parameters.Add(prm_senddatafile);
					cmdLocal.Parameters.Add(prm_article_size_str);
					cmdLocal.Parameters.Add(prm_article_color);
					cmdLocal.Parameters.Add(prm_measureidnumb);
					cmdLocal.Parameters.Add(prm_transfer);
					cmdLocal.Parameters.Add(prm_user_idnumb1);
					// Only the variable changes here. cmdLocal.CommandText already holds the
					// insert text, because a string assigned to it is not affected when ss1 later
					// points to another string.
					ss1 = "select " +
						"bc.code, " +
						"s.stk_name, " +
						"STK_SELLPRICENODDS, " +
						"STK_SELLPRICE, " +
						"STK_SELLPRICE_2NODDS, " +
						"STK_SELLPRICE_2, " +
						"STK_SELLPRICE_3NODDS, " +
						"STK_SELLPRICE_3, " +
						"S.GODNOST, " +
						"S.SERTIFNO, " +
						"s.STORAGEKIND SAHRANENIE, " +
						"s.TRANSPORTKIND TRANSPORT, " +
						"s.IMPORTER DOSTAVCHIK, " +
						"s.PRODUCER PRODUCER, " +
						"s.DIARYNAME VIDPRODUCT, " +
						"S.KAT_NUMBER, " +
						"S.DBValuti_Sell, " +
						"S.DBValuti_Idnumb, " +
						"S.NumberPartidaHrani, " +
						"S.statepacking, " +
						"S.NameDataFirm, " +
						"S.NumbDateVeterinaryDoc, " +
						"S.NameSignatureFace, " +
						"S.withinTemperature, " +
						"S.SENDDATAFILE, " +
						"S.ARTICLE_SIZE_STR, " +
						"S.ARTICLE_COLOR, " +
						"s.stk_measureidnumb MEASUREIDNUMB, " +
						"dds.dds_grpercent PROCENTDDS " +
						"from " +
						"stocks6 s " +
						"left outer join barcodes bc on(bc.idstocks = s.stk_idnumb and " +
						"bc.maincode = 1 and " +
						"bc.deleted = 0) " +
						"left outer join ddsgroups dds on(dds.dds_idnumb = s.stk_ddsgroupid) " +
						"where " +
						"s.stk_idnumb = @idstocks";
					{
						// The stock card is read on the same open connection, and the item id is
						// its only parameter.
						DataSet dsLocal1 = new DataSet();
						FirebirdSql.Data.FirebirdClient.FbCommand cmdlocal1 = new FirebirdSql.Data.FirebirdClient.FbCommand();
						cmdlocal1.CommandText = ss1;
						cmdlocal1.Connection = dbConn;
						// Both joins are left outer joins. An item with no main, undeleted
						// barcode, or with no VAT group, still yields a row, with those joined
						// columns empty.
						FirebirdSql.Data.FirebirdClient.FbDataAdapter dtaLocal1 = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(cmdlocal1);
						FirebirdSql.Data.FirebirdClient.FbParameter prm_idstocks = new FirebirdSql.Data.FirebirdClient.FbParameter("@idstocks", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
						prm_idstocks.Value = (System.Object) idstocks;
						cmdlocal1.Parameters.Add(prm_idstocks);
						// The result is the item's names, its three sell prices with and without
						// VAT, its trace and packing fields, its currencies, its measure and the
						// VAT percent of its group.
						dtaLocal1.Fill(dsLocal1);
						// A missing row means no stocks6 record has this id. In that case nothing
						// is inserted, and the throw below ends in the method's error string.
						if (dsLocal1.Tables[0].Rows.Count > 0)
						{
							ysDataRow Row1 = new ysDataRow((DataRow)dsLocal1.Tables[0].Rows[0]);
							// CalcDDS takes the price with VAT, the group's VAT percent and 0, and
							// its result is stored as the net unit price. For example, if it
							// returned 10 for Price_in 12, the line would hold NODDS 10, DDS 2 and
							// WITHDDS 12.
							double noddsCena = CalcDDS(Price_in, Row1["PROCENTDDS"].AsDouble(), 0);
							// The VAT per unit is whatever remains of Price_in after the net
							// price, so NODDS plus DDS always adds back up to WITHDDS.
							double dds = (Price_in - noddsCena);
							// BARCODE comes from the main barcode joined above, not from any
							// argument of the call.
							prm_barcode.Value = (System.Object) Row1["code"].AsString();
							prm_stk_name.Value = (System.Object) Row1["stk_name"].AsString();
							// KOLICHESTVO takes the caller's quantity as is. Zero or negative
							// values are stored without any check here.
							prm_kolichestvo.Value = (System.Object) quantity;
							// The base price, the expense, the duty and the excise columns all
							// start at zero. Only the VAT split of Price_in feeds the amounts.
							prm_bazova_cena.Value = (System.Object) 0;
							// CENA is stored as the net price, WITHDDS as Price_in.
							prm_cena1.Value = (System.Object) noddsCena;
							prm_razhod.Value = (System.Object) 0;
							prm_mito.Value = (System.Object) 0;
							prm_akciz.Value = (System.Object) 0;
							prm_noddsCena.Value = (System.Object) noddsCena;
							prm_dds.Value = (System.Object) dds;
							prm_withdds.Value = (System.Object) Price_in;
							prm_kurs.Value = (System.Object) 1;
							prm_korekcionenprocent.Value = (System.Object) 1;
							// Each sum is a unit amount times the quantity. With NODDS 10, DDS 2,
							// WITHDDS 12 and quantity 3, SUMCENA and SUMNODDS are 30, SUMDDS is 6
							// and SUMWITHDDS is 36.
							prm_sumcena.Value = (System.Object) (noddsCena * quantity);
							prm_sumrazhod.Value = (System.Object) 0;
							prm_summito.Value = (System.Object) 0;
							prm_sumakciz.Value = (System.Object) 0;
							prm_sumnoddscena.Value = (System.Object) (noddsCena * quantity);
							prm_sumdds.Value = (System.Object) (dds * quantity);
							prm_sumwithdds.Value = (System.Object) (Price_in * quantity);
							// Profit and markup for the three sale prices are stored as zero.
							// Their net and gross values are copied from the stock card's
							// STK_SELLPRICE, STK_SELLPRICE_2 and STK_SELLPRICE_3 columns.
							prm_parvaprodaznapechalba.Value = (System.Object) 0;
							prm_parvaprodaznanadcenka.Value = (System.Object) 0;
							prm_parvaprodaznanoddscena.Value = (System.Object) Row1["STK_SELLPRICENODDS"].AsDouble();
							prm_parvaprodaznawithdds.Value = (System.Object) Row1["STK_SELLPRICE"].AsDouble();
							prm_vtoraprodaznapechalba.Value = (System.Object) 0;
							prm_vtoraprodaznanadcenka.Value = (System.Object) 0;
							prm_vtoraprodaznanoddscena.Value = (System.Object) Row1["STK_SELLPRICE_2NODDS"].AsDouble();
							prm_vtoraprodaznawithdds.Value = (System.Object) Row1["STK_SELLPRICE_2"].AsDouble();
							prm_tretaprodaznapechalba.Value = (System.Object) 0;
							prm_tretaprodaznanadcenka.Value = (System.Object) 0;
							prm_tretaprodaznanoddscena.Value = (System.Object) Row1["STK_SELLPRICE_3NODDS"].AsDouble();
							prm_tretaprodaznawithdds.Value = (System.Object) Row1["STK_SELLPRICE_3"].AsDouble();
							prm_procentdds.Value = (System.Object) Row1["PROCENTDDS"].AsDouble();
							// ACTIVNICENI gets the fixed value 2 regardless of the stock card.
							prm_activniceni.Value = (System.Object) 2;
							prm_sub_id1.Value = (System.Object) sub_id;
							prm_partidanumber1.Value = (System.Object) partida;
							prm_stock_idnumb1.Value = (System.Object) idstocks;
							prm_godnost.Value = (System.Object) Row1["GODNOST"].AsString();
							prm_sertifno.Value = (System.Object) Row1["SERTIFNO"].AsString();
							prm_sahranenie.Value = (System.Object) Row1["SAHRANENIE"].AsString();
							prm_transport.Value = (System.Object) Row1["TRANSPORT"].AsString();
							prm_dostavchik.Value = (System.Object) Row1["DOSTAVCHIK"].AsString();
							prm_producer.Value = (System.Object) Row1["PRODUCER"].AsString();
							prm_vidproduct.Value = (System.Object) Row1["VIDPRODUCT"].AsString();
							// DATEDNEVNIK takes the local clock of the machine running this code,
							// not the database server's time. The parameter is typed as Date.
							prm_datednevnik.Value = (System.Object) System.DateTime.Now;
							// P_NUMBER is stored as an empty string rather than left null.
							prm_p_number.Value = (System.Object) "";
							prm_rrazhod.Value = (System.Object) 0;
							// TIPOPERATION, DOCTYPE, STK_TYPE, SELBUY_IDNUMB, RRAZHOD,
							// RRAZHODSUMA, RAZHOD_GROUPS_ID and DDSPRODAZNACENA get the fixed
							// values set on these lines, whatever the item.
							prm_tipoperation.Value = (System.Object) 0;
							prm_doctype.Value = (System.Object) 1;
							prm_stk_type.Value = (System.Object) 1;
							prm_selbuy_idnumb.Value = (System.Object) (-1);
							prm_rrazhodsuma.Value = (System.Object) 0;
							prm_razhod_groups_id.Value = (System.Object) 0;
							prm_ddsprodaznacena.Value = (System.Object) 0;
							prm_kat_number.Value = (System.Object) Row1["KAT_NUMBER"].AsString();
							// DBVALUTI_SELL copies the card's DBValuti_Sell column. SBVALUTI_BUY
							// is filled from the card's DBValuti_Idnumb column, not from a column
							// of the same name.
							prm_dbvaluti_sell.Value = (System.Object) Row1["DBValuti_Sell"].AsInt();
							prm_sbvaluti_buy.Value = (System.Object) Row1["DBValuti_Idnumb"].AsInt();
							prm_numberpartidahrani.Value = (System.Object) Row1["NumberPartidaHrani"].AsString();
							prm_statepacking.Value = (System.Object) Row1["statepacking"].AsString();
							prm_namedatafirm.Value = (System.Object) Row1["NameDataFirm"].AsString();
							prm_numbdateveterinarydoc.Value = (System.Object) Row1["NumbDateVeterinaryDoc"].AsString();
							prm_namesignatureface.Value = (System.Object) Row1["NameSignatureFace"].AsString();
							prm_withintemperature.Value = (System.Object) Row1["withinTemperature"].AsString();
							// SENDDATAFILE is read as a short to match the SmallInt parameter
							// type.
							prm_senddatafile.Value = (System.Object) Row1["SENDDATAFILE"].AsShort();
							prm_article_size_str.Value = (System.Object) Row1["ARTICLE_SIZE_STR"].AsString();
							prm_article_color.Value = (System.Object) Row1["ARTICLE_COLOR"].AsString();
							prm_measureidnumb.Value = (System.Object) Row1["MEASUREIDNUMB"].AsInt();
							// PCNAME and USER_IDNUMB take the caller's values, so the new line
							// carries the same key fields the count compared.
							prm_pcname1.Value = (System.Object) PCName;
							prm_user_idnumb1.Value = (System.Object) user_idnumb_in;
						} else 
						{
							// The thrown text is not shown to the caller directly. The outer catch
							// catches it and puts it into the returned error string.
							throw new System.Exception("Не е намерен баркод на стоката");
						}
						// The transaction covers the single insert only. The count and the stock
						// card read before it are not part of it.
						FbTransaction tr = dbConn.BeginTransaction();
						cmdLocal.Transaction = tr;
						try
						{
							// The insert runs only after every parameter has a value, because the
							// row check above throws before this point when the stock card is
							// missing.
							cmdLocal.ExecuteNonQuery();
							tr.Commit();
						} catch (Exception e1)
						{
							tr.Rollback();
							// After the rollback, a new exception carrying only the original
							// message is thrown. That message then reaches the returned string
							// through the outer catch.
							throw new System.Exception(e1.Message);
						}
					}
				} else 
				{
					// Every sum in the SET list repeats kolichestvo + @kol and multiplies it by
					// the line's own unit column. For example, a line with quantity 2, CENA 10 and
					// WITHDDS 12 receiving 3 more ends with quantity 5, SUMCENA 50 and SUMWITHDDS
					// 60. The WHERE clause repeats the count's filter, so the update touches
					// exactly the lines that were counted.
					string ss2 = "update pricebuf_new set kolichestvo = kolichestvo + @kol, sumcena = cena * (kolichestvo + @kol), sumnodds = nodds * (kolichestvo + @kol), sumdds = dds * (kolichestvo + @kol), sumwithdds = withdds * (kolichestvo + @kol) where stock_idnumb = @stock_idnumb and returnnotnullstr(partidanumber) = @partidanumber and returnnotnullint(sub_id) = @sub_id and user_idnumb = @user_idnumb and pcname = @pcname and withdds = @cena";
					FbCommand cmdUpdate = new FirebirdSql.Data.FirebirdClient.FbCommand(ss2, dbConn);
					cmdUpdate.Connection = dbConn;
					cmdUpdate.CommandText = ss2;
					FirebirdSql.Data.FirebirdClient.FbParameter prm_upd_stock_idnumb = new FirebirdSql.Data.FirebirdClient.FbParameter("@stock_idnumb", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_kol = new FirebirdSql.Data.FirebirdClient.FbParameter("@kol", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_upd_partidanumber = new FirebirdSql.Data.FirebirdClient.FbParameter("@partidanumber", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_upd_sub_id = new FirebirdSql.Data.FirebirdClient.FbParameter("@sub_id", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_upd_user_idnumb = new FirebirdSql.Data.FirebirdClient.FbParameter("@user_idnumb", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_upd_pcname = new FirebirdSql.Data.FirebirdClient.FbParameter("@pcname", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar);
					FirebirdSql.Data.FirebirdClient.FbParameter prm_upd_cena = new FirebirdSql.Data.FirebirdClient.FbParameter("@cena", FirebirdSql.Data.FirebirdClient.FbDbType.Double);
					prm_upd_stock_idnumb.Value = (System.Object) idstocks;
					// A negative quantity lowers the line's quantity. Nothing here stops it from
					// going to zero or below. SUMCENA, SUMNODDS, SUMDDS and SUMWITHDDS follow the
					// new quantity at the line's unit prices.
					prm_kol.Value = (System.Object) quantity;
					prm_upd_partidanumber.Value = (System.Object) partida;
					prm_upd_sub_id.Value = (System.Object) sub_id;
					prm_upd_user_idnumb.Value = (System.Object) user_idnumb_in;
					prm_upd_pcname.Value = (System.Object) PCName;
					// @cena is again Price_in compared with WITHDDS, so the update reaches only
					// lines stored at that exact price with VAT.
					prm_upd_cena.Value = (System.Object) Price_in;
					cmdUpdate.Parameters.Add(prm_upd_stock_idnumb);
					cmdUpdate.Parameters.Add(prm_kol);
					cmdUpdate.Parameters.Add(prm_upd_partidanumber);
					cmdUpdate.Parameters.Add(prm_upd_sub_id);
					cmdUpdate.Parameters.Add(prm_upd_user_idnumb);
					cmdUpdate.Parameters.Add(prm_upd_pcname);
					cmdUpdate.Parameters.Add(prm_upd_cena);
					// As with the insert, only this statement is inside the transaction, and it is
					// committed at once.
					FbTransaction tr = dbConn.BeginTransaction();
					cmdUpdate.Transaction = tr;
					try
					{
						cmdUpdate.ExecuteNonQuery();
						tr.Commit();
					} catch (Exception e1)
					{
						tr.Rollback();
						// The rethrown exception keeps only the message, so the returned text
						// reports it under a new exception and stack.
						throw new System.Exception(e1.Message);
					}
				}
			} catch (Exception e)
			{
				// The error text is followed by e.ToString(), which holds the exception type, the
				// message and the stack trace. The return happens inside the catch, and the
				// finally block below still runs first.
				Result = "Грешка при приключване на сметката " + e.ToString();
				return Result;
			} finally
			{
				// Runs on success and on every caught failure, so the connection opened at the
				// start is closed and disposed before the method returns.
				dbConn.Close();
				dbConn.Dispose();
			}
			// Reached only on success, when Result is still the empty string.
			return Result;
		}

	}
}
