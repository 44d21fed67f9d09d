/*
 * Records cash payments against a client's open documents and receives goods into stock, all
 * through a Firebird database. CreateKasovOrder2 runs the ADD_SAFEMONEY stored procedure and
 * returns the order numbers and record ids it outputs. GetDocuments splits the paid sum across the
 * client's open documents, oldest first. PayDocuments then writes one link row per chosen
 * document, pointing at the id from CreateKasovOrder2, so it needs both earlier results. These
 * three work on a connection and transaction owned by the caller, so committing is the caller's
 * job. PriemaneNaStoka opens its own connection and runs its buffered inserts and the
 * PRIEMANE_NA_STOKA procedure in one transaction, retrying deadlocked statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    public partial class garvovikExecute
    {
        /// <summary>
        /// Builds and runs one ADD_SAFEMONEY call inside the caller's transaction and copies its
        /// four outputs into a new TSafe_Result. Errors are wrapped with numbered prefixes: lookups
        /// fail as "(4) ", and anything in the second block fails as "(6) ". An execution failure
        /// is first wrapped as "(5) " inside that block, so the caller sees "(6) (5) message".
        /// </summary>
        static TSafe_Result CreateKasovOrder2(Safe_Info safeInfo, ref FbConnection fb1, ref FbTransaction main_transaction)
        {
            TSafe_Result safeResult = new TSafe_Result();

            TObjectInfo objInfo;
            TUserInfoUse userObj;

            try
            {
                // Both lookups read through the same connection and transaction, so they see rows
                // this transaction has already written.
                objInfo = GetObjectInfo(ref fb1, ref main_transaction);
                userObj = GetUserInfo(safeInfo.UID, ref fb1, ref main_transaction);
            }
            catch (Exception ex)
            {
                throw new Exception("(4) " + ex.Message);
            }

            try
            {
                FbCommand cmdprefix = new FbCommand("ADD_SAFEMONEY", fb1);
                cmdprefix.CommandType = CommandType.StoredProcedure;
                cmdprefix.Transaction = main_transaction;

                // The variable names do not match the quoted parameter names they carry; when
                // matching values to the procedure, go by the quoted name.
                FbParameter paramKASO_PREFIX = new FbParameter("@ORGANIZACIA", FbDbType.VarChar);
                FbParameter paramKASO_NUMBER = new FbParameter("@BULSTAT", FbDbType.VarChar);
                FbParameter paramDOC_NUMB = new FbParameter("@DANACHEN", FbDbType.VarChar);
                FbParameter paramKASO_DATE = new FbParameter("@DATAPLASHTANE", FbDbType.TimeStamp);
                FbParameter paramOBJECT = new FbParameter("@POLUCHATEL", FbDbType.VarChar);
                FbParameter paramCLIENT = new FbParameter("@OSNOVANIE", FbDbType.VarChar);
                FbParameter paramSUMA = new FbParameter("@MONEY", FbDbType.Double);
                FbParameter paramVALUTA_ID = new FbParameter("@VALUTA", FbDbType.Integer);
                FbParameter paramMATERIA_NAME = new FbParameter("@KASIER", FbDbType.VarChar);
                FbParameter paramTXTBRANCH = new FbParameter("@VNOSITEL", FbDbType.VarChar);
                FbParameter paramRATE = new FbParameter("@SCHETOVODITEL", FbDbType.VarChar);
                FbParameter paramTYPEPAY = new FbParameter("@SAFE_ID", FbDbType.Integer);
                FbParameter paramNOTE = new FbParameter("@OPERATOR", FbDbType.VarChar);
                FbParameter paramTEXT = new FbParameter("@KONTRAGENT_ID", FbDbType.Integer);
                FbParameter paramISPRINT = new FbParameter("@PCNAME", FbDbType.VarChar);
                FbParameter paramORGANIZACIO_ID = new FbParameter("@PLATENA_SMETKA", FbDbType.Integer);
                FbParameter paramNEPARICHTENO = new FbParameter("@V2", FbDbType.Double);
                FbParameter paramPALATENO = new FbParameter("@V3", FbDbType.Double);
                FbParameter paramRESTNO = new FbParameter("@V4", FbDbType.Double);
                FbParameter paramSUB_ID = new FbParameter("@SUB_ID", FbDbType.Integer);
                FbParameter paramREASON = new FbParameter("@OPERATIONTYPE", FbDbType.Integer);
                FbParameter paramCLIENTBIX = new FbParameter("@OPERATIONNAME", FbDbType.Integer);
                FbParameter paramDDS = new FbParameter("@DRUGAKASA", FbDbType.Integer);
                FbParameter paramUSERID = new FbParameter("@USERIDNUMB", FbDbType.Integer);
                FbParameter paramKAS_ID = new FbParameter("@KAS_ID", FbDbType.Integer);
                FbParameter paramOFFICENUMBER = new FbParameter("@OFFICENUMBER", FbDbType.Integer);
                FbParameter paramSMIANA = new FbParameter("@SMIANA", FbDbType.Integer);
                FbParameter paramOOBOROT1 = new FbParameter("@OOBOROT1", FbDbType.Integer);
                FbParameter paramOOBOROT2 = new FbParameter("@OOBOROT2", FbDbType.Integer);
                FbParameter paramSESSION_ID = new FbParameter("@SESSION_ID", FbDbType.Integer);
                FbParameter paramGR_ID = new FbParameter("@GR_ID", FbDbType.Integer);
                FbParameter paramTIP = new FbParameter("@TIP", FbDbType.SmallInt);
                FbParameter paramSUB_ID_OBOROT = new FbParameter("@SUB_ID_OBOROT", FbDbType.Integer);
                FbParameter paramS_TO_K = new FbParameter("@S_TO_K", FbDbType.SmallInt);
                FbParameter paramTARGOVSKI_PREDSTAVITEL_ID = new FbParameter("@TARGOVSKI_PREDSTAVITEL_ID", FbDbType.Integer);
                FbParameter paramREG_DATE = new FbParameter("@REG_DATE", FbDbType.TimeStamp);

                // Firm name, BULSTAT and tax number all come from the object lookup. The user
                // lookup supplies the name, which goes into three string parameters, and the safe
                // id, which goes into both @SAFE_ID and @KAS_ID.
                paramKASO_PREFIX.Value = objInfo.FirmName;
                paramKASO_NUMBER.Value = objInfo.Bulstat;
                paramDOC_NUMB.Value = objInfo.DanNumber;
                // DateTime.Now is read here and again for @REG_DATE, so the two timestamps can
                // differ slightly.
                paramKASO_DATE.Value = System.DateTime.Now;
                paramOBJECT.Value = userObj.User_Name;
                paramCLIENT.Value = safeInfo.SafeNote;
                paramSUMA.Value = safeInfo.Suma;
                // Currency is always 1 here, whatever the caller passes.
                paramVALUTA_ID.Value = 1;
                paramMATERIA_NAME.Value = userObj.User_Name;
                paramTXTBRANCH.Value = "";
                paramRATE.Value = "";
                paramTYPEPAY.Value = userObj.UserSafeID;
                paramNOTE.Value = userObj.User_Name;
                paramTEXT.Value = safeInfo.ClientID;
                paramISPRINT.Value = safeInfo.PC;
                // From here down to @TARGOVSKI_PREDSTAVITEL_ID, the values are fixed constants
                // that do not depend on the input. The only exceptions are sub id, user id, safe
                // id and office number.
                paramORGANIZACIO_ID.Value = -1;
                paramNEPARICHTENO.Value = 0;
                paramPALATENO.Value = 0;
                paramRESTNO.Value = 0;
                paramSUB_ID.Value = safeInfo.Sub_ID;
                paramREASON.Value = -2;
                paramCLIENTBIX.Value = -1;
                paramDDS.Value = -1;
                paramUSERID.Value = safeInfo.UID;
                paramKAS_ID.Value = userObj.UserSafeID;
                paramOFFICENUMBER.Value = objInfo.OfficeNumber;
                paramSMIANA.Value = 0;
                paramOOBOROT1.Value = 0;
                paramOOBOROT2.Value = 10;
                paramSESSION_ID.Value = 1;
                paramGR_ID.Value = -1;
                paramTIP.Value = 10;
                paramSUB_ID_OBOROT.Value = 1;
                paramS_TO_K.Value = 0;
                paramTARGOVSKI_PREDSTAVITEL_ID.Value = 0;
                paramREG_DATE.Value = System.DateTime.Now;

                cmdprefix.Parameters.Add(paramKASO_PREFIX);
                cmdprefix.Parameters.Add(paramKASO_NUMBER);
                cmdprefix.Parameters.Add(paramDOC_NUMB);
                cmdprefix.Parameters.Add(paramKASO_DATE);
                cmdprefix.Parameters.Add(paramOBJECT);
                cmdprefix.Parameters.Add(paramCLIENT);
                cmdprefix.Parameters.Add(paramSUMA);
                cmdprefix.Parameters.Add(paramVALUTA_ID);
                cmdprefix.Parameters.Add(paramMATERIA_NAME);
                cmdprefix.Parameters.Add(paramTXTBRANCH);
                cmdprefix.Parameters.Add(paramRATE);
                cmdprefix.Parameters.Add(paramTYPEPAY);
                cmdprefix.Parameters.Add(paramNOTE);
                cmdprefix.Parameters.Add(paramTEXT);
                cmdprefix.Parameters.Add(paramISPRINT);
                cmdprefix.Parameters.Add(paramORGANIZACIO_ID);
                cmdprefix.Parameters.Add(paramNEPARICHTENO);
                cmdprefix.Parameters.Add(paramPALATENO);
                cmdprefix.Parameters.Add(paramRESTNO);
                cmdprefix.Parameters.Add(paramSUB_ID);
                cmdprefix.Parameters.Add(paramREASON);
                cmdprefix.Parameters.Add(paramCLIENTBIX);
                cmdprefix.Parameters.Add(paramDDS);
                cmdprefix.Parameters.Add(paramUSERID);
                cmdprefix.Parameters.Add(paramKAS_ID);
                cmdprefix.Parameters.Add(paramOFFICENUMBER);
                cmdprefix.Parameters.Add(paramSMIANA);
                cmdprefix.Parameters.Add(paramOOBOROT1);
                cmdprefix.Parameters.Add(paramOOBOROT2);
                cmdprefix.Parameters.Add(paramSESSION_ID);
                cmdprefix.Parameters.Add(paramGR_ID);
                cmdprefix.Parameters.Add(paramTIP);
                cmdprefix.Parameters.Add(paramSUB_ID_OBOROT);
                cmdprefix.Parameters.Add(paramS_TO_K);
                cmdprefix.Parameters.Add(paramTARGOVSKI_PREDSTAVITEL_ID);
                cmdprefix.Parameters.Add(paramREG_DATE);


                // These four outputs are added after all inputs. The order numbers are declared as
                // Double and the record ids as BigInt.
                FbParameter paramORDER_NUMB1 = new FbParameter("@ORDER_NUMB1", FbDbType.Double);
                FbParameter paramORDER_NUMB2 = new FbParameter("@ORDER_NUMB2", FbDbType.Double);
                FbParameter paramSTK_ID1 = new FbParameter("@STK_IDNUMB_PRIHOD", FbDbType.BigInt);
                FbParameter paramSTK_ID2 = new FbParameter("@STK_IDNUMB_RAZHOD", FbDbType.BigInt);
                paramORDER_NUMB1.Direction = ParameterDirection.Output;
                paramORDER_NUMB2.Direction = ParameterDirection.Output;
                paramSTK_ID1.Direction = ParameterDirection.Output;
                paramSTK_ID2.Direction = ParameterDirection.Output;

                cmdprefix.Parameters.Add(paramORDER_NUMB1);
                cmdprefix.Parameters.Add(paramORDER_NUMB2);
                cmdprefix.Parameters.Add(paramSTK_ID1);
                cmdprefix.Parameters.Add(paramSTK_ID2);

                try
                {
                    cmdprefix.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new Exception("(5) " + ex.Message);
                }

                if (paramORDER_NUMB1.Value == DBNull.Value) paramORDER_NUMB1.Value = 0;
                if (paramORDER_NUMB2.Value == DBNull.Value) paramORDER_NUMB2.Value = 0;
                if (paramSTK_ID1.Value == DBNull.Value) paramSTK_ID1.Value = 0;
                if (paramSTK_ID2.Value == DBNull.Value) paramSTK_ID2.Value = 0;

                safeResult.ORDER_NUMB1 = Convert.ToDouble(paramORDER_NUMB1.Value);
                safeResult.ORDER_NUMB2 = Convert.ToDouble(paramORDER_NUMB2.Value);
                safeResult.STK_IDNUMB_PRIHOD = Convert.ToInt64(paramSTK_ID1.Value);
                safeResult.STK_IDNUMB_RAZHOD = Convert.ToInt64(paramSTK_ID2.Value);
            }
            catch (Exception ex)
            {
                throw new Exception("(6) " + ex.Message);
            }

            return safeResult;
        }

        /// <summary>
        /// Chooses which open documents of safeInfo.ClientID the amount safeInfo.Suma pays off, and
        /// by how much. The query keeps only rows with op_finish = 0 and an empty or NULL status,
        /// sorted by p_date ascending. Its plateno column sums the three already-paid columns
        /// through returnnotnull. The result holds a note listing the documents and a map from
        /// document id to amount.
        /// </summary>
        static TDocumentsPayment GetDocuments(Safe_Info safeInfo, ref FbConnection fb1, ref FbTransaction main_transaction)
        {
            TDocumentsPayment Result = new TDocumentsPayment();

            string query = "select d.stk_idnumb," +
                           "       d.p_cashsum," +
                           "       d.p_docnumb," +
                           "       d.p_docdate," +
                           "       returnnotnull(d.extrapay_real) extrapay_real," +
                           "       (returnnotnull(d.p_paysum) + " +
                           "        returnnotnull(d.extrapay_real) + " +
                           "        returnnotnull(d.extrapay_bank)) plateno" +
                           " from doc d" +
                           " where d.stk_idnumb_selbuy = @CLIENT_ID AND" +
                           "       d.op_finish = 0 AND" +
                           "       ((d.status = '') OR (d.status is Null))" +
                           " order by d.p_date asc";

            try
            {
                FbCommand cmd = new FbCommand(query, fb1);
                cmd.Connection = fb1;
                cmd.CommandText = query;
                cmd.Transaction = main_transaction;

                FbParameter paramCLIENT_ID = new FbParameter("@CLIENT_ID", FbDbType.Integer);
                cmd.Parameters.Add(paramCLIENT_ID);
                paramCLIENT_ID.Value = safeInfo.ClientID;

                try
                {
                    // Runs the select once before the adapter fills the DataSet. A failure here is
                    // rethrown as a plain Exception that carries only the message.
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }

                FbDataAdapter da = new FbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);

                double Pay = 0;
                double TotalPay = 0;

                // Amounts are taken as absolute values, so the sign stored in p_cashsum or in the
                // paid columns does not change the allocation.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LanlaTra.ysDataRow row = new LanlaTra.ysDataRow(dr);
                    int DocId = row["stk_idnumb"].AsInt();
                    double DocSum = Math.Abs(row["p_cashsum"].AsDouble());
                    double DocPaidSum = Math.Abs(row["plateno"].AsDouble());

                    // The check comes before anything is recorded, so documents past the point
                    // where Suma is covered get no note text and no entry. If Suma is 0 or less,
                    // the loop stops at the first row and the result stays empty.
                    if (TotalPay >= safeInfo.Suma) break;

                    // The heading text is added only while the note is still empty, that is,
                    // before the first listed document.
                    if (Result.safeNote == "") Result.safeNote += "Плащане по документ: ";

                    Result.safeNote += string.Format("№ {0} от {1}; ", 
                        row["p_docnumb"].AsInt(),
                        row["p_docdate"].AsDateTime().ToString("dd.MM.yyyy"));

                    // Each document gets its outstanding amount, or whatever is left of Suma if
                    // that is smaller. Example: Suma 150, first document sum 100 with 20 paid
                    // gives 80 (total 80). Second document sum 100 with 0 paid: 150 > 80 + 100 is
                    // false, so it gets 150 - 80 = 70 (total 150). A third document then hits the
                    // break. A document with nothing outstanding still gets a 0 entry and a note
                    // line.
                    if (safeInfo.Suma > TotalPay + (DocSum - DocPaidSum))
                        Pay = DocSum - DocPaidSum;
                    else
                        Pay = safeInfo.Suma - TotalPay;

                    TotalPay += Pay;

                    // The key is the document's stk_idnumb, which PayDocuments writes as
                    // OTLOZENOPLASHTANE_DOC_IDNUMB.
                    Result.docInfo.Add(DocId, Pay);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return Result;
        }

        /// <summary>
        /// Inserts one PAYOTLOZENOPLASHTANE row per docInfo entry. The new row id comes from a
        /// generator, DOC_IDNUMB is the receipt id STK_IDNUMB_PRIHOD from CreateKasovOrder2, and
        /// PAYMONEYFROM is fixed at 1. An empty docInfo inserts nothing.
        /// </summary>
        static void PayDocuments(TSafe_Result safeResult, TDocumentsPayment docObj, ref FbConnection fb1, ref FbTransaction main_transaction)
        {
            string query = "Insert Into PAYOTLOZENOPLASHTANE(" +
                           "                   STK_IDNUMB,OTLOZENOPLASHTANE_DOC_IDNUMB,DOC_IDNUMB,PAY,PAYMONEYFROM" +
                           "               ) Values(" +
                           "                   Gen_Id(PAYOTLOZENOPLASHTANE_Gen, 1),@OTLOZENOPLASHTANE_DOC_IDNUMB,@DOC_IDNUMB,@PAY,1" +
                           "               )";

            try
            {
                foreach (KeyValuePair <int, double> row in docObj.docInfo)
                {
                    // A new command is built for each entry. If one insert fails, the earlier ones
                    // stay in the caller's transaction until the caller rolls back. The error
                    // reaches the caller as a plain Exception with only the message.
                    FbCommand cmd = new FbCommand(query, fb1);
                    cmd.Connection = fb1;
                    cmd.CommandText = query;
                    cmd.Transaction = main_transaction;

                    FbParameter paramOTLDOCIDNUMB = new FbParameter("@OTLOZENOPLASHTANE_DOC_IDNUMB", FbDbType.Integer);
                    cmd.Parameters.Add(paramOTLDOCIDNUMB);
                    paramOTLDOCIDNUMB.Value = row.Key;

                    FbParameter paramEXTERNDOC = new FbParameter("@DOC_IDNUMB", FbDbType.Integer);
                    cmd.Parameters.Add(paramEXTERNDOC);
                    paramEXTERNDOC.Value = safeResult.STK_IDNUMB_PRIHOD;

                    FbParameter paramPAY = new FbParameter("@PAY", FbDbType.Double);
                    cmd.Parameters.Add(paramPAY);
                    paramPAY.Value = row.Value;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Public entry point that never throws for database errors. Instead it returns PROTOCOL_ID
        /// 0 and sets error to the exception message. On success error stays empty and PROTOCOL_ID
        /// holds the procedure's output, read through notnull_int.
        /// </summary>
        public static TPriemaneNaStoka_Result PriemaneNaStoka(Priemane_Stoka_Buff[] buff, PriemaneNaStoka proc, string connectionstring)
        {
            TPriemaneNaStoka_Result result = new TPriemaneNaStoka_Result();
            result.PROTOCOL_ID = 0;
            result.error = "";

            string commandString = @"INSERT INTO PRIEMANE_STOKA_BUFF(ID,STK_ID,BARCODE,STK_NAME,QUANTITY,PC_NAME,USER_ID,TERMINAL,ORDERED_QUANTITY) VALUES(GEN_ID(PRIEMANE_STOKA_BUFF_GEN,1),@STK_ID,@BARCODE,@STK_NAME,@QUANTITY,@PC_NAME,@USER_ID,@TERMINAL,@ORDERED_QUANTITY)";

            FbConnection fb1 = new FbConnection(connectionstring);
            // If the connection cannot open, the method returns at once with the error set; no
            // transaction is started and nothing needs cleanup.
            try { fb1.Open(); }
            catch (Exception ex) {
                result.error = ex.Message;
                fb1 = null;
                return result;
            }

            FbTransactionOptions transOptions = new FbTransactionOptions();
            // NoWait makes a conflicting statement fail at once instead of blocking.
            // TryToExecuteSQL turns such failures, when their message contains "deadlock", into
            // timed retries.
            transOptions.TransactionBehavior = FbTransactionBehavior.ReadCommitted |
                                               FbTransactionBehavior.RecVersion |
                                               FbTransactionBehavior.NoWait;
            
            FbTransaction main_transaction = fb1.BeginTransaction(transOptions);

            try
            {
                // One command and one set of parameters serve every buffer row; only the parameter
                // values are overwritten on each pass.
                FbCommand cmd = new FbCommand(commandString, fb1);
                cmd.Connection = fb1;
                cmd.CommandText = commandString;
                cmd.Transaction = main_transaction;

                FbParameter paramSTK_ID = new FbParameter("@STK_ID", FbDbType.Integer);
                FbParameter paramBARCODE = new FbParameter("@BARCODE", FbDbType.VarChar);
                FbParameter paramSTK_NAME = new FbParameter("@STK_NAME", FbDbType.VarChar);
                FbParameter paramQUANTITY = new FbParameter("@QUANTITY", FbDbType.Double);
                FbParameter paramPC_NAME = new FbParameter("@PC_NAME", FbDbType.VarChar);
                FbParameter paramUSER_ID = new FbParameter("@USER_ID", FbDbType.Integer);
                FbParameter paramTERMINAL = new FbParameter("@TERMINAL", FbDbType.Integer);
                FbParameter paramORDERQUANTITY = new FbParameter("@ORDERED_QUANTITY", FbDbType.Double);

                cmd.Parameters.Add(paramSTK_ID);
                cmd.Parameters.Add(paramBARCODE);
                cmd.Parameters.Add(paramSTK_NAME);
                cmd.Parameters.Add(paramQUANTITY);
                cmd.Parameters.Add(paramPC_NAME);
                cmd.Parameters.Add(paramUSER_ID);
                cmd.Parameters.Add(paramTERMINAL);
                cmd.Parameters.Add(paramORDERQUANTITY);

                // An empty buff inserts no rows, but PRIEMANE_NA_STOKA still runs.
                foreach (var row in buff)
                {
                    paramSTK_ID.Value = row.STK_ID;
                    paramBARCODE.Value = row.BARCODE;
                    paramSTK_NAME.Value = row.STK_NAME;
                    paramQUANTITY.Value = row.QUANTITY;
                    paramPC_NAME.Value = row.PC_NAME;
                    paramUSER_ID.Value = row.USER_ID;
                    paramTERMINAL.Value = row.TERMINAL;
                    paramORDERQUANTITY.Value = row.ORDERED_QUANTITY;
                    // Each insert goes through the retry helper. Any exception it lets out ends
                    // the loop and leads to the rollback below, which undoes every row inserted so
                    // far.
                    TryToExecuteSQL(ref cmd);
                }

                // The procedure runs in the same transaction as the buffer inserts, so it sees
                // those uncommitted rows.
                FbCommand cmdPriemaneNaStoka = new FbCommand("PRIEMANE_NA_STOKA", fb1);
                cmdPriemaneNaStoka.CommandType = CommandType.StoredProcedure;
                cmdPriemaneNaStoka.Transaction = main_transaction;

                FbParameter paramKONTRAGENT_ID = new FbParameter("@KONTRAGENT_ID", FbDbType.Integer);
                FbParameter paramUID          = new FbParameter("@UID", FbDbType.Integer);
                FbParameter paramPC           = new FbParameter("@PC", FbDbType.VarChar);
                FbParameter paramTERMINALN    = new FbParameter("@TERMINAL", FbDbType.Integer);
                FbParameter paramOFFICE       = new FbParameter("@OFFICE", FbDbType.Integer);
                FbParameter paramORDER_ID     = new FbParameter("@ORDER_ID", FbDbType.Integer);
                FbParameter paramPROTOCOL_ID = new FbParameter("@PROTOCOL_ID", FbDbType.Integer);
                paramPROTOCOL_ID.Direction = ParameterDirection.Output;

                paramKONTRAGENT_ID.Value = proc.KONTRAGENT_ID;
                paramUID.Value = proc.UID;
                paramPC.Value = proc.PC;
                paramTERMINALN.Value = proc.TERMINAL;
                paramOFFICE.Value = proc.OFFICE;
                paramORDER_ID.Value = proc.ORDER_ID;

                // The collection order comes from these Add calls, not from the declarations, so
                // @PC sits before @UID here.
                cmdPriemaneNaStoka.Parameters.Add(paramKONTRAGENT_ID);
                cmdPriemaneNaStoka.Parameters.Add(paramPC);
                cmdPriemaneNaStoka.Parameters.Add(paramUID);
                cmdPriemaneNaStoka.Parameters.Add(paramTERMINALN);
                cmdPriemaneNaStoka.Parameters.Add(paramOFFICE);
                cmdPriemaneNaStoka.Parameters.Add(paramORDER_ID);
                cmdPriemaneNaStoka.Parameters.Add(paramPROTOCOL_ID);

                TryToExecuteSQL(ref cmdPriemaneNaStoka);

                // The commit happens before the output is read. If the commit throws, the rollback
                // path runs and PROTOCOL_ID stays 0.
                main_transaction.Commit();
                result.PROTOCOL_ID = notnull_int(paramPROTOCOL_ID.Value);

            }
            catch (Exception ex)
            {
                // Rolling back discards the buffer inserts and any procedure work, and the message
                // is returned instead of rethrown.
                main_transaction.Rollback();
                result.error = ex.Message;
            }
            finally
            {
                // Runs after both success and failure: the transaction is disposed, and the
                // connection is closed and disposed.
                main_transaction.Dispose();
                main_transaction = null;

                fb1.Close();
                fb1.Dispose();
                fb1 = null;
            }

            return result;
        }

        /// <summary>
        /// Executes a command for up to 600 attempts, sleeping 100 ms after each attempt that fails
        /// with a deadlock message. That is about 60 seconds of waiting plus execution time. Any
        /// other error from TryToExecuteQuery passes straight through. After the last deadlocked
        /// attempt, it throws an exception whose fixed message says the database is locked.
        /// </summary>
        static void TryToExecuteSQL(ref FbCommand command)
        {
            try
            {
                int tryCounter = 0;
                while (tryCounter < 600)
                {
                    if (TryToExecuteQuery(ref command)) return;

                    System.Threading.Thread.Sleep(100);
                    tryCounter++;
                }
                throw new Exception("Операцията не може да бъде завършена, тъй като базата данни е заключена. Моля опитайте пак.");
            }
            catch { throw; }
        }

        /// <summary>
        /// Prepares and executes the command once, returning true on success. It returns false only
        /// when the exception message contains "deadlock" with that exact casing; every other
        /// exception is rethrown with its original stack through throw. Prepare is called on every
        /// attempt, even when the command is reused.
        /// </summary>
        static bool TryToExecuteQuery(ref FbCommand command)
        {
            try
            {
                command.Prepare();
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                if (ex.Message.IndexOf("deadlock") >= 0)
                    return false;
                throw;
            }
            return true;
        }
    }
}
