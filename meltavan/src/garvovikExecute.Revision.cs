/*
 * Serves the stock count and the pickers around it. getAccessStorage lists the stores a user may
 * pick. Get_Touch_info walks the GROUPZ tree one folder per call, returning either the subgroups
 * or the goods of a group with their prices, main barcode and stock quantity. EndofInspectionBuff
 * takes the counted lines from the device, writes them to INSPECTIONBUF under the PC's name and
 * runs INS_INSPECTION, all inside one transaction, so the buffer and the booking succeed or fail
 * together. Each method opens and closes its own connection.
 */
using System;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using LanlaTra;

namespace meltavan
{
    /// <summary>
    /// Server side of the stock count (ревизия) and of the store and touch-picker lists it shares
    /// with the transfer between stores.
    /// </summary>
    public partial class garvovikExecute
    {
        /// <summary>
        /// Stores the user may work with: every store for -1 (the object administrator), else the
        /// stores listed for the user in USER_SUBOBJ. Deleted stores are left out.
        /// </summary>
        public static TInfoGroup[] getAccessStorage(int user_idnumb, string connectionstring)
        {
            List<TInfoGroup> result = new List<TInfoGroup>();
            FbConnection fb1 = new FbConnection(connectionstring);
            fb1.Open();
            try
            {
                string sql = "SELECT SO.SUB_ID, SO.SUB_NAME FROM SUBOBJ SO WHERE ((SO.DELETED <> 'Y') OR (SO.DELETED IS NULL)) ";
                // The filter and its parameter are added under the same condition, so the
                // parameter exists only when the SQL references it. Change both together.
                if (user_idnumb != -1)
                    sql += "AND EXISTS (SELECT US.SUB_ID FROM USER_SUBOBJ US WHERE (US.SUB_ID = SO.SUB_ID) AND (US.USER_IDNUMB = @USER_IDNUMB)) ";
                FbCommand fc1 = new FbCommand(sql + "ORDER BY SO.SUB_ID", fb1);
                if (user_idnumb != -1)
                    fc1.Parameters.Add("@USER_IDNUMB", FbDbType.Integer).Value = user_idnumb;
                FbDataAdapter fd1 = new FbDataAdapter(fc1);
                DataSet ds1 = new DataSet();
                fd1.Fill(ds1);

                // Stores come back ordered by SUB_ID; an empty array means the user has no listed
                // store that is not deleted.
                foreach (DataRow x in ds1.Tables[0].Rows)
                {
                    ysDataRow xr = new ysDataRow(x);
                    TInfoGroup store = new TInfoGroup();
                    store.Idnumb = xr["SUB_ID"].AsInt();
                    store.Name = xr["SUB_NAME"].AsString();
                    result.Add(store);
                }
                return result.ToArray();
            }
            finally
            {
                fb1.Close();
            }
        }

        /// <summary>
        /// One folder of the touch picker. Group_stk_idnumb is a GROUPZ id (-1 = the top level).
        /// A group with subgroups lists them (type_data 1, each one a folder); any other group
        /// lists its goods (type_data 2). allQ is the quantity in store sub_id, or in all stores
        /// for -1. activeGroupType: the callers pass only 0, the stock groups of GROUPZ.
        /// </summary>
        public static Touch_folder_info Get_Touch_info(int Group_stk_idnumb, int sub_id, int activeGroupType, string connectionstring)
        {
            Touch_folder_info folder = new Touch_folder_info();
            FbConnection fb1 = new FbConnection(connectionstring);
            fb1.Open();
            try
            {
                FbCommand fcName = new FbCommand("SELECT NAME FROM GROUPZ WHERE ID = @ID", fb1);
                fcName.Parameters.Add("@ID", FbDbType.Integer).Value = Group_stk_idnumb;
                object name = fcName.ExecuteScalar();
                // A group id with no GROUPZ row gives an empty folder name rather than an error.
                folder.Name = (name == null || name == DBNull.Value) ? "" : name.ToString();

                // Only subgroups with GLEVEL of at least 0 that are not deleted count. If there is
                // even one, the folder lists subgroups and the goods query below is never run for
                // this group.
                FbCommand fc1 = new FbCommand("SELECT ID, NAME FROM GROUPZ WHERE (PID = @ID) AND (GLEVEL >= 0) AND ((DELETED IS NULL) OR (DELETED = 0)) ORDER BY NAME ASC", fb1);
                fc1.Parameters.Add("@ID", FbDbType.Integer).Value = Group_stk_idnumb;
                DataSet ds1 = new DataSet();
                new FbDataAdapter(fc1).Fill(ds1);
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    folder.type_data = 1;
                    foreach (DataRow x in ds1.Tables[0].Rows)
                    {
                        ysDataRow xr = new ysDataRow(x);
                        Touch_item_info group = new Touch_item_info();
                        group.stk_idnumb = xr["ID"].AsInt();
                        group.Name = xr["NAME"].AsString();
                        folder.list_items.Add(group);
                    }
                    return folder;
                }

                folder.type_data = 2;
                FbCommand fc2 = new FbCommand("SELECT S.STK_IDNUMB, S.GR_ID, S.STK_NAME, S.STK_SELLPRICE, S.STK_SELLPRICE_2, S.STK_SELLPRICE_3, " +
                    "S.ARTICLE_COLOR, S.ARTICLE_SIZE_STR, S.STK_PPIDNUMB, S.STK_LASTBUYPRICE, DDS.DDS_GRPERCENT, S.DEFAULTPARTIDA, BC.CODE, " +
                    "(SELECT SUM(STK.STK_QUANTITY) FROM STKOBJ_1 STK WHERE (STK.STK_COD = S.STK_IDNUMB) AND ((STK.SUB_ID = @SUB_ID) OR (@ALL_SUBS = 1))) ALLQ " +
                    "FROM STOCKS6 S LEFT OUTER JOIN DDSGROUPS DDS ON (DDS.DDS_IDNUMB = S.STK_DDSGROUPID) " +
                    "LEFT OUTER JOIN BARCODES BC ON (BC.IDSTOCKS = S.STK_IDNUMB AND BC.MAINCODE = 1 AND (BC.DELETED = 0)) " +
                    "WHERE (S.GR_ID = @ID) AND (S.DELETEROW = 0) ORDER BY S.STK_NAME", fb1);
                fc2.Parameters.Add("@SUB_ID", FbDbType.Integer).Value = sub_id;
                fc2.Parameters.Add("@ALL_SUBS", FbDbType.Integer).Value = sub_id == -1 ? 1 : 0;
                // Only goods placed directly in this group are listed; goods of deeper subgroups
                // are not.
                fc2.Parameters.Add("@ID", FbDbType.Integer).Value = Group_stk_idnumb;
                DataSet ds2 = new DataSet();
                new FbDataAdapter(fc2).Fill(ds2);
                foreach (DataRow x in ds2.Tables[0].Rows)
                {
                    ysDataRow xr = new ysDataRow(x);
                    Touch_item_info item = new Touch_item_info();
                    item.stk_idnumb = xr["STK_IDNUMB"].AsInt();
                    item.gr_id = xr["GR_ID"].AsInt();
                    item.Name = xr["STK_NAME"].AsString();
                    item.sell_price_1 = xr["STK_SELLPRICE"].AsDouble();
                    item.sell_price_2 = xr["STK_SELLPRICE_2"].AsDouble();
                    item.sell_price_3 = xr["STK_SELLPRICE_3"].AsDouble();
                    item.color = xr["ARTICLE_COLOR"].AsString();
                    item.size = xr["ARTICLE_SIZE_STR"].AsString();
                    item.pp_idnumb = xr["STK_PPIDNUMB"].AsInt();
                    item.Delivery_price = xr["STK_LASTBUYPRICE"].AsDouble();
                    item.DDS_Percent = xr["DDS_GRPERCENT"].AsDouble();
                    item.partida = xr["DEFAULTPARTIDA"].AsString();
                    item.barCode = xr["CODE"].AsString();
                    item.allQ = xr["ALLQ"].AsDouble();
                    folder.list_items.Add(item);
                }
                return folder;
            }
            finally
            {
                fb1.Close();
            }
        }

        /// <summary>
        /// Closes a stock count in one transaction: this PC's rows in INSPECTIONBUF are replaced
        /// by the counted lines, then INS_INSPECTION books them (protocol + stock corrected by
        /// QDifference = booked - counted). error is "" on success, else the message, with
        /// everything rolled back.
        /// </summary>
        public static TEndInspectionResult EndofInspectionBuff(Inspection_Buff[] buff, TInspectionOptions options, string connectionstring)
        {
            TEndInspectionResult result = new TEndInspectionResult();
            result.error = "";

            FbConnection fb1 = new FbConnection(connectionstring);
            // If the connection cannot open, no transaction exists yet, so the error is returned
            // at once without reaching the rollback below.
            try { fb1.Open(); }
            catch (Exception ex)
            {
                result.error = ex.Message;
                return result;
            }

            FbTransactionOptions transOptions = new FbTransactionOptions();
            // NoWait makes a lock conflict on these rows fail at once instead of waiting; that
            // failure lands in the catch and rolls everything back.
            transOptions.TransactionBehavior = FbTransactionBehavior.ReadCommitted |
                                               FbTransactionBehavior.RecVersion |
                                               FbTransactionBehavior.NoWait;
            FbTransaction main_transaction = fb1.BeginTransaction(transOptions);
            try
            {
                // Clearing this PC's earlier rows first means a repeated or retried close starts
                // from an empty buffer instead of adding to leftovers. Rows of other PCs are
                // untouched.
                FbCommand cmdDelete = new FbCommand("DELETE FROM INSPECTIONBUF WHERE PCNAME = @PCNAME", fb1, main_transaction);
                cmdDelete.Parameters.Add("@PCNAME", FbDbType.VarChar).Value = options.PCNAME;
                TryToExecuteSQL(ref cmdDelete);

                // The command and its parameters are built once and only the values change per
                // row. PCNAME and SUB_ID are the same for every counted line.
                FbCommand cmd = new FbCommand("INSERT INTO INSPECTIONBUF(ID,PCNAME,SUB_ID,STK_IDNUMB_STOCKS,BARCODE,STK_NAME,QBEFORE,QNOW,QDIFFERENCE) " +
                    "VALUES(GEN_ID(GEN_INSPECTIONBUF,1),@PCNAME,@SUB_ID,@STK_IDNUMB_STOCKS,@BARCODE,@STK_NAME,@QBEFORE,@QNOW,@QDIFFERENCE)", fb1, main_transaction);
                cmd.Parameters.Add("@PCNAME", FbDbType.VarChar).Value = options.PCNAME;
                cmd.Parameters.Add("@SUB_ID", FbDbType.Integer).Value = options.sub_id;
                FbParameter paramSTK = cmd.Parameters.Add("@STK_IDNUMB_STOCKS", FbDbType.Integer);
                FbParameter paramBARCODE = cmd.Parameters.Add("@BARCODE", FbDbType.VarChar);
                FbParameter paramNAME = cmd.Parameters.Add("@STK_NAME", FbDbType.VarChar);
                FbParameter paramQBEFORE = cmd.Parameters.Add("@QBEFORE", FbDbType.Double);
                FbParameter paramQNOW = cmd.Parameters.Add("@QNOW", FbDbType.Double);
                FbParameter paramQDIFFERENCE = cmd.Parameters.Add("@QDIFFERENCE", FbDbType.Double);
                foreach (Inspection_Buff row in buff)
                {
                    paramSTK.Value = row.Stock_Idnumb;
                    paramBARCODE.Value = row.Barcode;
                    paramNAME.Value = row.Stock_Name;
                    paramQBEFORE.Value = row.QBefore;
                    paramQNOW.Value = row.QNow;
                    // QDifference is stored as the device sent it, not recomputed here from
                    // QBefore and QNow.
                    paramQDIFFERENCE.Value = row.QDifference;
                    TryToExecuteSQL(ref cmd);
                }

                // Inputs go by position, in the order the procedure declares them.
                FbCommand cmdInspection = new FbCommand("INS_INSPECTION", fb1, main_transaction);
                cmdInspection.CommandType = CommandType.StoredProcedure;
                cmdInspection.Parameters.Add("@PCNAME", FbDbType.VarChar).Value = options.PCNAME;
                cmdInspection.Parameters.Add("@SUB_ID", FbDbType.Integer).Value = options.sub_id;
                cmdInspection.Parameters.Add("@USER_IDNUMB", FbDbType.Integer).Value = options.USER_IDNUMB;
                cmdInspection.Parameters.Add("@OFFICENUMBER", FbDbType.Integer).Value = options.OFFICENUMBER;
                cmdInspection.Parameters.Add("@QUANTITYTYPE", FbDbType.Integer).Value = options.QUANTITYTYPE;
                cmdInspection.Parameters.Add("@PRICETYPE", FbDbType.Integer).Value = options.PRICETYPE;
                cmdInspection.Parameters.Add("@V2", FbDbType.Double).Value = options.V2;
                cmdInspection.Parameters.Add("@V3", FbDbType.Double).Value = options.V3;
                cmdInspection.Parameters.Add("@V4", FbDbType.Double).Value = options.V4;
                cmdInspection.Parameters.Add("@CONNECTION_DOCID", FbDbType.BigInt).Value = options.CONNECTION_DOCID;
                // The protocol id comes back as an output parameter but is not copied into the
                // result.
                cmdInspection.Parameters.Add("@P_PROT_IDNUMB", FbDbType.BigInt).Direction = ParameterDirection.Output;
                TryToExecuteSQL(ref cmdInspection);

                // Commit comes only after the delete, every insert and the procedure have all
                // succeeded.
                main_transaction.Commit();
            }
            catch (Exception ex)
            {
                main_transaction.Rollback();
                result.error = ex.Message;
            }
            finally
            {
                main_transaction.Dispose();
                fb1.Close();
                // Both the transaction and the connection are disposed on every path, including
                // after a rollback.
                fb1.Dispose();
            }
            return result;
        }
    }
}
