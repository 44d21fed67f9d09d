/*
 * Holds one trading partner's record in public fields and fills it from the database through
 * QueryExecuter, which every query builds from the stored Global. LoadFromDataBase runs the main
 * SELECT on selbuy and hands the DataSet to LoadFromDataSet. When that leaves STK_IDNUMB other
 * than -1, it also loads the two bank accounts with LoadBanks. LoadFromDataSet calls
 * GetEditDocSaldo so that the four SB_MONEY balances can include the amount of a document being
 * edited. LoadObjData is separate and reads a name and address for ObjID, which the caller must
 * set first, while Clear sets the -1 sentinels that IsValid tests.
 */
using System;

namespace LanlaTra
{
        public class TPartnerInfo
        {
            /// <summary>
            /// Passed to each QueryExecuter created in this class; set once by the constructor.
            /// </summary>
            private Global dataModule;

            /// <summary>
            /// Key of the loaded partner; -1 after Clear marks an empty record, which IsValid
            /// checks.
            /// </summary>
            public int STK_IDNUMB;
            public string SB_FIRMDANNUMB;
	        public string SB_FIRMNAME;
	        public string SB_FIRMBULSTAT;
	        public string SB_FIRMADDR;
	        public string SB_MOLNAME;
	        public string INICIAL;
	        /// <summary>
	        /// Filled from the SUB_ID column, not from a column of the same name.
	        /// </summary>
	        public int PRICESCODE;
	        public string SB_MOLPASSPORT;
	        public string SB_BANKNAME;
	        public string SB_BANKCODE;
	        public string SB_BANKACCOUNT;
	        public string SB_BANKNAME1;
	        public string SB_BANKCODE1;
	        public string SB_BANKACCOUNT1;
	        public string SB_FIRMPHONE;
	        /// <summary>
	        /// Fields numbered 2 to 4 come from columns with the _2, _3 and _4 suffixes. The
	        /// unnumbered money fields and SB_MAXCREDIT1 come from the column without a suffix.
	        /// </summary>
	        public double SB_MONEY;
	        public double SB_MONEY2;
	        public double SB_MONEY3;
	        public double SB_MONEY4;
	        public double SB_CONSIGN_MONEY;
	        public double SB_CONSIGN_MONEY2;
	        public double SB_CONSIGN_MONEY3;
	        public double SB_CONSIGN_MONEY4;
	        public double SB_LIZING_MONEY;
	        public double SB_LIZING_MONEY2;
	        public double SB_LIZING_MONEY3;
	        public double SB_LIZING_MONEY4;
	        public double SB_MAXCREDIT1;
	        public double SB_MAXCREDIT2;
	        public double SB_MAXCREDIT3;
	        public double SB_MAXCREDIT4;
	        /// <summary>
	        /// A multiplier, not a percent: 1 minus SB_PERCENT_OTS/100, so a stored 15 gives 0.85.
	        /// </summary>
	        public double SB_PRICEFACTOR;
            public string SB_CONTADDRESS;
            public double SB_POINTS;
            /// <summary>
            /// Each of the three flags is true only when its integer column reads exactly 1.
            /// </summary>
            public bool ACTMAXCREDIT;
            public bool ACTAUTOMATICSELLS;
            public bool ACTNEWPRICESWITHFILE;

            /// <summary>
            /// Set by the caller before LoadObjData; Clear resets it to -1, and no load method in
            /// this class assigns it.
            /// </summary>
            public int ObjID;
            public int LINKEDDISTIRB_ID;
            public int LINKEDPLASIOR_ID;
            /// <summary>
            /// Written only by LoadObjData; Clear leaves both as they were.
            /// </summary>
            public string ObjName;
            public string ObjAddress;
            public string SB_ID;
            public int CLIENT_INVOICE_TYPE;

            /// <summary>
            /// Stores the data module only, so the fields keep their C# defaults until Clear or a
            /// load runs. With STK_IDNUMB at 0, IsValid returns true on a fresh instance.
            /// </summary>
            public TPartnerInfo(Global dModule)
            {
                dataModule = dModule;
            }

            /// <summary>
            /// Type 2 rows fill the first bank set and type 3 rows fill the set ending in 1; other
            /// types are ignored. The six fields are emptied first, so a partner with no rows ends
            /// with empty strings, and with several rows of one type the last one wins. A missing
            /// table or a TYPEBANKACCOUNTIN that int.Parse rejects returns false, possibly after
            /// one set has already been filled.
            /// </summary>
            private bool LoadBanks(System.Data.DataSet D)
            {
                try
                {
                    SB_BANKNAME = "";
                    SB_BANKCODE = "";
                    SB_BANKACCOUNT = "";
                    SB_BANKNAME1 = "";
                    SB_BANKCODE1 = "";
                    SB_BANKACCOUNT1 = "";
                    foreach (System.Data.DataRow DR in D.Tables[0].Rows)
                    {
                        if (int.Parse(DR["TYPEBANKACCOUNTIN"].ToString()) == 2)
                        {
                            SB_BANKNAME = DR["B_BANKNAMEIN"].ToString();
                            SB_BANKCODE = DR["B_BANKCODEIN"].ToString();
                            SB_BANKACCOUNT = DR["B_BANKACCOUNTIN"].ToString();
                        }
                        else if (int.Parse(DR["TYPEBANKACCOUNTIN"].ToString()) == 3)
                        {
                            SB_BANKNAME1 = DR["B_BANKNAMEIN"].ToString();
                            SB_BANKACCOUNT1 = DR["B_BANKACCOUNTIN"].ToString();
                            SB_BANKCODE1 = DR["B_BANKCODEIN"].ToString();
                        }
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Builds the query for the current STK_IDNUMB, limited to account types 2 and 3, and
            /// passes the result to the parsing overload. Only that overload catches exceptions, so
            /// a failure while running the query reaches the caller.
            /// </summary>
            private bool LoadBanks()
            {
                string QueryText = "SELECT B_BANKNAMEIN," + 
                                    "B_BANKACCOUNTIN," +
                                    "B_BANKCODEIN,TYPEBANKACCOUNTIN " +
                                    "FROM BANK " +
                                    "WHERE SELBUY_IDNUMB = @selbuy_idnumb " +
                                    "AND TYPEBANKACCOUNTIN IN (2,3)";

                QueryExecuter qExecuter = new QueryExecuter(dataModule);
                qExecuter.SqlText = QueryText;
                qExecuter.AddParam(WebReference.FbDbType.Integer, "SELBUY_IDNUMB", this.STK_IDNUMB);
                return LoadBanks(qExecuter.GetDataSet());
            }

            /// <summary>
            /// Sets ObjName, and sets ObjAddress to the trimmed town, a space and the trimmed
            /// street; for example " Town " and "Street 1 " give "Town Street 1". With no row both
            /// fields keep their earlier values and the result is still true, and with several rows
            /// the last one wins. Any exception returns false.
            /// </summary>
            public bool LoadObjData()
            {
                try
                {
                    string QueryText = "SELECT NAME, KA_TOWN, KA_STREET FROM KADDADDR WHERE STK_IDNUMB = @stk_idnumb";
                    QueryExecuter qExecuter = new QueryExecuter(dataModule);
                    qExecuter.SqlText = QueryText;
                    qExecuter.AddParam(WebReference.FbDbType.Integer, "STK_IDNUMB", ObjID);
                    System.Data.DataSet D = qExecuter.GetDataSet();

                    foreach (System.Data.DataRow DR in D.Tables[0].Rows)
                    {
                        ObjName = DR["NAME"].ToString().Trim();
                        ObjAddress = DR["KA_TOWN"].ToString().Trim() + " " + DR["KA_STREET"].ToString().Trim();
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Backing field; LoadFromDataSet writes it directly while Clear goes through the
            /// property.
            /// </summary>
            private string FSB_SUBMOLNAME;
            public string SB_SUBMOLNAME
            {
                get { return FSB_SUBMOLNAME; }
                set { FSB_SUBMOLNAME = value; }
            }

            /// <summary>
            /// Relies on the -1 sentinel that Clear writes into STK_IDNUMB.
            /// </summary>
            public bool IsValid()
            {
                return (this.STK_IDNUMB != -1);
            }

            /// <summary>
            /// SB_FIRMBULSTAT becomes "Y" rather than empty, and PRICESCODE, the two linked ids and
            /// ObjID become -1. SB_FIRMPHONE, SB_PRICEFACTOR, the SB_MAXCREDIT fields, the three
            /// ACT flags, ObjName and ObjAddress are not touched and keep their previous values.
            /// </summary>
            public void Clear()
            {
                this.STK_IDNUMB = -1;
                this.SB_FIRMDANNUMB = "";
                this.SB_FIRMNAME = "";
                this.SB_FIRMBULSTAT = "Y";
                this.SB_FIRMADDR = "";
                this.SB_CONTADDRESS = "";
                this.SB_MOLNAME = ""; 
                this.INICIAL = "";
                this.PRICESCODE = -1;
                this.SB_MOLPASSPORT = "";
                SB_SUBMOLNAME = "";
                this.SB_MONEY = 0;
                this.SB_BANKNAME = "";
                this.SB_BANKCODE = "";
                this.SB_BANKACCOUNT = "";
                this.SB_BANKNAME1 = "";
                this.SB_BANKCODE1 = "";
                this.SB_BANKACCOUNT1 = "";
                this.SB_MONEY = 0;
                this.SB_MONEY2 = 0;
                this.SB_MONEY3 = 0;
                this.SB_MONEY4 = 0;
                this.SB_CONSIGN_MONEY = 0;
                this.SB_CONSIGN_MONEY2 = 0;
                this.SB_CONSIGN_MONEY3 = 0;
                this.SB_CONSIGN_MONEY4 = 0;
                this.SB_LIZING_MONEY = 0;
                this.SB_LIZING_MONEY2 = 0;
                this.SB_LIZING_MONEY3 = 0;
                this.SB_LIZING_MONEY4 = 0;
                this.SB_POINTS = 0;
                LINKEDDISTIRB_ID = -1;
                LINKEDPLASIOR_ID = -1;
                SB_ID = "";
                ObjID = -1;
                CLIENT_INVOICE_TYPE = 0;
            }

            /// <summary>
            /// Copies every row of the first table into the fields; selbuy is queried by key, so
            /// normally there is one row. With no rows nothing changes and the result is still
            /// true. The EditSaldo values start at 0 and are added only to the four SB_MONEY
            /// fields, not to consignment or leasing. Any exception returns false, leaving the
            /// fields set up to that point.
            /// </summary>
            public bool LoadFromDataSet(System.Data.DataSet D, int Edit_Document)
            {
                try
                {
                    double EditSaldo1 = 0;
                    double EditSaldo2 = 0;
                    double EditSaldo3 = 0;
                    double EditSaldo4 = 0;
                    foreach (System.Data.DataRow DR in D.Tables[0].Rows)
                    {
                        ysDataRow dsDR = new ysDataRow(DR);

                        this.STK_IDNUMB = dsDR["STK_IDNUMB"].AsInt();
                        this.PRICESCODE = dsDR["SUB_ID"].AsInt();
                        this.SB_FIRMDANNUMB = dsDR["SB_FIRMDANNUMB"].AsString();
                        this.SB_FIRMNAME = dsDR["SB_FIRMNAME"].AsString();
                        this.SB_FIRMBULSTAT = dsDR["SB_FIRMBULSTAT"].AsString();
                        this.SB_FIRMADDR = dsDR["SB_FIRMADDR"].AsString();
                        this.SB_CONTADDRESS = dsDR["SB_CONTADDRESS"].AsString();
                        this.SB_MOLNAME = dsDR["SB_MOLNAME"].AsString();
                        this.INICIAL = dsDR["INICIAL"].AsString();
                        FSB_SUBMOLNAME = dsDR["SB_SUBMOLNAME"].AsString();
                        this.SB_FIRMPHONE = dsDR["SB_FIRMPHONE"].AsString();


                        // Passes this row's partner id, so a document amount is added only when
                        // the document belongs to this partner. Example: PAYSUMVALUTA 2 with old
                        // saldo 500 and new saldo 300 gives EditSaldo2 = 200, so SB_MONEY2 becomes
                        // the stored value plus 200.
                        GetEditDocSaldo(Edit_Document, ref EditSaldo1, ref EditSaldo2, ref EditSaldo3, ref EditSaldo4, dsDR["STK_IDNUMB"].AsInt());

                        this.SB_MONEY = dsDR["SB_MONEY"].AsDouble() + EditSaldo1;
                        this.SB_MONEY2 = dsDR["SB_MONEY_2"].AsDouble() + EditSaldo2;
                        this.SB_MONEY3 = dsDR["SB_MONEY_3"].AsDouble() + EditSaldo3;
                        this.SB_MONEY4 = dsDR["SB_MONEY_4"].AsDouble() + EditSaldo4;
                        this.SB_CONSIGN_MONEY = dsDR["SB_CONSIGN_MONEY"].AsDouble();
                        this.SB_CONSIGN_MONEY2 = dsDR["SB_CONSIGN_MONEY_2"].AsDouble();
                        this.SB_CONSIGN_MONEY3 = dsDR["SB_CONSIGN_MONEY_3"].AsDouble();
                        this.SB_CONSIGN_MONEY4 = dsDR["SB_CONSIGN_MONEY_4"].AsDouble();
                        this.SB_LIZING_MONEY = dsDR["SB_LIZING_MONEY"].AsDouble();
                        this.SB_LIZING_MONEY2 = dsDR["SB_LIZING_MONEY_2"].AsDouble();
                        this.SB_LIZING_MONEY3 = dsDR["SB_LIZING_MONEY_3"].AsDouble();
                        this.SB_LIZING_MONEY4 = dsDR["SB_LIZING_MONEY_4"].AsDouble();
                        this.SB_PRICEFACTOR = (1 - dsDR["SB_PERCENT_OTS"].AsDouble() / 100);
                        this.SB_MAXCREDIT1 = dsDR["SB_MAXCREDIT"].AsDouble();
                        this.SB_MAXCREDIT2 = dsDR["SB_MAXCREDIT_2"].AsDouble();
                        this.SB_MAXCREDIT3 = dsDR["SB_MAXCREDIT_3"].AsDouble();
                        this.SB_MAXCREDIT4 = dsDR["SB_MAXCREDIT_4"].AsDouble();
                        this.SB_POINTS = dsDR["POINTS"].AsDouble();
                        this.ACTMAXCREDIT = (dsDR["ACTMAXCREDIT"].AsInt() == 1);
                        this.ACTAUTOMATICSELLS = (dsDR["ACTAUTOMATICSELLS"].AsInt() == 1);
                        this.ACTNEWPRICESWITHFILE = (dsDR["ACTNEWPRICESWITHFILE"].AsInt() == 1);

                        LINKEDDISTIRB_ID = dsDR["LINKEDDISTIRB_ID"].AsInt();
                        LINKEDPLASIOR_ID = dsDR["LINKEDPLASIOR_ID"].AsInt();

                        SB_ID = dsDR["SB_ID"].AsString();

                        // Both tests are evaluated because & does not short-circuit. When
                        // SB_FIRMBULSTAT is "N" and there is no phone, the value read as
                        // SB_FIRMDANNUMB moves to SB_FIRMPHONE and the other two are emptied: "N",
                        // "", "12345" become "", "12345", "".
                        if (((SB_FIRMBULSTAT == "N") & (SB_FIRMPHONE == "")))
                        {
                            SB_FIRMBULSTAT = "";
                            SB_FIRMPHONE = SB_FIRMDANNUMB;
                            SB_FIRMDANNUMB = "";
                        }
                        CLIENT_INVOICE_TYPE = dsDR["CLIENT_INVOICE_TYPE"].AsInt();                        
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// An IdNumb of 0 or below clears the record and reports true without querying.
            /// Otherwise the result is that of LoadFromDataSet, and the LoadBanks result is
            /// ignored. If no row matches, the fields keep what they held before, so whether banks
            /// load depends on the earlier STK_IDNUMB.
            /// </summary>
            public bool LoadFromDataBase(int IdNumb, int Edit_Document)
            {
                bool finalResult = false;
                if (IdNumb > 0)
                {
                    string QueryText = "select " +
                                        "STK_IDNUMB," +
                                        "SUB_ID,SB_FIRMDANNUMB," +
                                        "SB_FIRMNAME," +
                                        "SB_FIRMBULSTAT," +
                                        "SB_FIRMADDR," + 
                                        "SB_CONTADDRESS," +
                                        "SB_MOLNAME," +
                                        "INICIAL," +
                                        "SB_SUBMOLNAME, " +
                                        "SB_FIRMPHONE," +
                                        "STK_IDNUMB," +
                                        "SB_MONEY," +
                                        "SB_MONEY_2," +
                                        "SB_MONEY_3," +
                                        "SB_MONEY_4," +
                                        "SB_CONSIGN_MONEY," +
                                        "SB_CONSIGN_MONEY_2," +
                                        "SB_CONSIGN_MONEY_3, " +
                                        "SB_CONSIGN_MONEY_4," +
                                        "SB_LIZING_MONEY," +
                                        "SB_LIZING_MONEY_2," +
                                        "SB_LIZING_MONEY_3," +
                                        "SB_LIZING_MONEY_4," +
                                        "SB_PERCENT_OTS," +
                                        "SB_MAXCREDIT, " +
                                        "SB_MAXCREDIT_2," +
                                        "SB_MAXCREDIT_3," +
                                        "SB_MAXCREDIT_4," +
                                        "POINTS," +
                                        "ACTMAXCREDIT," +
                                        "ACTAUTOMATICSELLS," +
                                        "ACTNEWPRICESWITHFILE,"+ 
                                        "LINKEDDISTIRB_ID, " +
                                        "LINKEDPLASIOR_ID,"+
                                        "SB_ID," +
                                        "CLIENT_INVOICE_TYPE from selbuy " +
                                        "where STK_IDNUMB = @stk_idnumb";

                    QueryExecuter qExecuter = new QueryExecuter(dataModule);
                    qExecuter.SqlText = QueryText;
                    qExecuter.AddParam(WebReference.FbDbType.Integer, "STK_IDNUMB", IdNumb);
                    System.Data.DataSet D = qExecuter.GetDataSet();
                    finalResult = LoadFromDataSet(D, Edit_Document);
                    // Bank rows are keyed by STK_IDNUMB, so they are loaded only once it is set
                    // and not -1.
                    if (IsValid()) LoadBanks();
                }
                else
                {
                    Clear();
                    finalResult = true;
                }
                return finalResult;
            }

            /// <summary>
            /// Reads one doc row. When its STK_IDNUMB_SELBUY equals partner_Idnumb, it writes
            /// Value_out (old minus new saldo) into the Saldo slot chosen by PAYSUMVALUTA 1 to 4. A
            /// document id of 0 or below, no row, another partner or another PAYSUMVALUTA leaves
            /// all four refs unchanged, which is why callers start them at 0. Exceptions are not
            /// caught here; LoadFromDataSet's catch turns them into false.
            /// </summary>
            public void GetEditDocSaldo(int Stk_Doc_Idnumb,
            ref double Saldo1, ref double Saldo2, ref double Saldo3, ref double Saldo4, int partner_Idnumb)
            {
                if (!(Stk_Doc_Idnumb > 0)) return;                
                QueryExecuter qExecuter = new QueryExecuter(dataModule);
                qExecuter.SqlText = "select paysumvaluta, (oldsaldo_parva_valuta - newsaldo_parva_valuta) Value_out, STK_IDNUMB_SELBUY from doc where stk_idnumb = @stk_idnumb";
                qExecuter.AddParam(WebReference.FbDbType.Integer, "STK_IDNUMB", Stk_Doc_Idnumb);
                System.Data.DataSet ds = qExecuter.GetDataSet();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ysDataRow drDocData = new ysDataRow(ds.Tables[0].Rows[0]);
                    if (drDocData["STK_IDNUMB_SELBUY"].AsInt() == partner_Idnumb)
                    {
                        if (drDocData["PAYSUMVALUTA"].AsInt() == 1) Saldo1 = drDocData["Value_out"].AsDouble();
                        else if(drDocData["PAYSUMVALUTA"].AsInt() == 2) Saldo2 = drDocData["Value_out"].AsDouble();
                        else if (drDocData["PAYSUMVALUTA"].AsInt() == 3) Saldo3 = drDocData["Value_out"].AsDouble();
                        else if (drDocData["PAYSUMVALUTA"].AsInt() == 4) Saldo4 = drDocData["Value_out"].AsDouble();
                    }
                }
            }
        }
}
