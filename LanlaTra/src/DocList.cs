/*
 * Holds a document's stock lines in an ordered list. The fiscal subclass loads those lines from
 * the database for one document and keeps running totals. TFiscalStockList.Build queries the
 * document's sale rows through QueryExecuter, using DocNumb and the shared Global data module. It
 * turns each row into a TFiscalStockItem by calling load with Doc_Type, appends it, and adds up a
 * grand total plus one total for each of four currency slots. DocNumb and Doc_Type must be set
 * before Build is called, and the totals only hold values once Build has run.
 */
using System;
using LanlaTra.WebReference;

namespace LanlaTra
{
    public class TStockList
    {
        /// <summary>
        /// Data module that Build hands to QueryExecuter for its database access.
        /// </summary>
        public Global dataModule;

        public TStockList(Global dModule)
        {
            dataModule = dModule;
        }

        private System.Collections.Generic.List<TStockItem> fStocks = new System.Collections.Generic.List<TStockItem>();

        public int Count { get { return fStocks.Count; } }
        /// <summary>
        /// Always returns 0, not the new item's position. Duplicates and null are appended as
        /// given.
        /// </summary>
        public int Add(TStockItem item)
        {
            fStocks.Add(item);
            return 0;
        }

        /// <summary>
        /// Read-only. An index outside 0..Count-1 throws ArgumentOutOfRangeException from the
        /// underlying list.
        /// </summary>
        public TStockItem this[int index]
        {
            get { return fStocks[index]; }
        }

        public void Empty()
        {
            fStocks.Clear();
        }

        public bool isEmpty ()
        {
	        return (fStocks.Count == 0);
        }


        /// <summary>
        /// Does nothing in the base class. Subclasses override it to fill the list.
        /// </summary>
        public virtual void Build() { }

        /// <summary>
        /// Returns null instead of throwing when the list is empty.
        /// </summary>
        public TStockItem First()
        {
	        if (fStocks.Count > 0)
                return this[0];
            else
                return null;
        }

        /// <summary>
        /// Returns null instead of throwing when the list is empty.
        /// </summary>
        public TStockItem Last()
        {
	        if (fStocks.Count > 0)
                return this[fStocks.Count - 1];
            else
                return null;
        }
    }

    public class TFiscalStockList : TStockList
    {
        public int DocNumb;
        public TFactType Doc_Type;

        /// <summary>
        /// fCashSum adds up each line's Sum times Quantity, rounded per line. The four other totals
        /// split WithDDS times Quantity by the line's VIDNumb.
        /// </summary>
        public double fCashSum;
        public double fCashSumFirstV, fCashSumSecondV, fCashSumThirdV, fCashSumFourthV;

        public TFiscalStockList(Global dModule) : base (dModule) 
        {
            dataModule = dModule;
        }



        /// <summary>
        /// The query negates EX_FULLQ to give Quantity. STOCKS6 joins only for RECORD_TYPE 1, and
        /// STOCK_TAXES only when no stock matched. OBJECTS joins on 1 = 1, so every row carries
        /// VIDNUMB_PRINT, the currency that GETCURS converts TotalSum and FULLSUM_BASICSELLPRICE
        /// into. Lines with a nonzero RECEPTA_ID are excluded.
        /// </summary>
        public override void Build()
        {
            /* Артикул4+1	Код	Гаранция(месеци)	Наименование 1	Наименование 2 	Ваучерно наименование 	Данъчна група 	Поръчкова група	Количество	Количество в опаковка	Ед цена без ддс	Ед цена само ддс	Сума с ддс	Крайна цена в основна валута	Ед цена в основна валута за изписване	ID Валута	Валутен курс	Валутен знак	DDS_GRSIGN	% ДДС */

            string SQL = "SELECT Stocks6.STK_IDNUMB, barcodes.CODE StkBarC, " +
                "(stocks6.STK_SNFLAG/10) * stocks6.STK_WARRANTY Warranty, " +
                "stocks6.STK_NAME , stocks6.SECOND_STKNAME , stocks6.VOUCHERNAME , " +
                "ST.TAX_NAME , "+
                "ODERSTOCKNAME.NAME aODERSTOCKNAME , " +
                "- sellbuy.EX_FULLQ Quantity, " +
                "stocks6.STK_QUANTINPACK QuantInPack, " +
                "sellbuy.STK_PRICE_NODDS NoDDS, " +
                "sellbuy.STK_PRICE_DDS OnlyDDS, " +
                "sellbuy.STK_SUM WithDDS, " +
                "((sellbuy.STK_SUM * sellbuy.VCURS) / GETCURS(OBJECTS.VIDNUMB_PRINT,DOC.V2,DOC.V3,DOC.V4)) TotalSum, "+
                "(sellbuy.FULLSUM_BASICSELLPRICE / GETCURS(OBJECTS.VIDNUMB_PRINT,DOC.V2,DOC.V3,DOC.V4)) FULLSUM_BASICSELLPRICE, "+
                "OBJECTS.VIDNUMB_PRINT  MainVIDNumb, "+
                "sellbuy.VIDNUMB  VIDNumb, " +
                "sellbuy.VCURS VCurs, sellbuy.VSIGN VSign," +
                "DDSGROUPS.DDS_GRSIGN, " +
                "DDSGROUPS.DDS_GRPERCENT " +
                
                " , "+
                " SELLBUY.RECORD_TYPE "+

                " from SELLBUY " +
                " left join STOCKS6 on (stocks6.STK_IDNUMB = sellbuy.STK_IDNUMB_STOCKS " 
                +" AND SELLBUY.RECORD_TYPE = 1) " +

                " LEFT JOIN STOCK_TAXES ST ON (ST.TAX_IDNUMB = SELLBUY.STK_IDNUMB_STOCKS "
                + " AND STOCKS6.STK_IDNUMB is null)" +

                " left join sell on (sell.SELLBUY_IDNUMB = sellbuy.STK_IDNUMB)" +
                " left join barcodes on (barcodes.IDSTOCKS = stocks6.STK_IDNUMB and barcodes.MAINCODE = 1)" +
                " left join ddsgroups on (ddsgroups.DDS_IDNUMB = stocks6.STK_DDSGROUPID)" +
                " LEFT JOIN DOC ON (DOC.STK_IDNUMB = @DOC_IDNUMB)" +
                " left join ODERSTOCKNAME on (ODERSTOCKNAME.SELLBUY_IDNUMB = SELLBUY.STK_IDNUMB)" +
                " LEFT JOIN OBJECTS ON (1 = 1)" +
                " where SELLBUY.DOC_IDNUMB = @DOC_IDNUMB and ((SELLBUY.RECEPTA_ID is null) or (SELLBUY.RECEPTA_ID = 0)) ";

            TFiscalStockItem aItem;
            QueryExecuter aQExecuter = new QueryExecuter(dataModule);

            aQExecuter.SqlText = SQL;
            aQExecuter.AddParam(FbDbType.Integer, "DOC_IDNUMB", this.DocNumb);
            System.Data.DataSet aDS = aQExecuter.GetDataSet();
            // Totals are reset here so that a repeated Build does not add onto earlier sums.
            fCashSum = 0;
            fCashSumFirstV = 0; fCashSumSecondV = 0; fCashSumThirdV = 0; fCashSumFourthV = 0;

            foreach (System.Data.DataRow aRow in aDS.Tables[0].Rows)
            {
                ysDataRow ysRow = new ysDataRow(aRow);

                aItem = new TFiscalStockItem();

                aItem.load(aRow, Doc_Type);
                // Each line is rounded to cents before it is added; for example, Sum 2.50 with
                // Quantity 3 adds 7.50.
                fCashSum += Math.Round((aItem.Sum * aItem.Quantity), 2);

                // VIDNumb 2, 3 and 4 each have their own total, and any other value goes to the
                // first. For example, VIDNumb 3 with WithDDS 10 and Quantity 2 adds 20 to
                // fCashSumThirdV. These totals are not rounded per line.
                switch (aItem.VIDNumb)
                {
                    case 2:
                        fCashSumSecondV += aItem.WithDDS * aItem.Quantity; break;
                    case 3:
                        fCashSumThirdV += aItem.WithDDS * aItem.Quantity; break;
                    case 4:
                        fCashSumFourthV += aItem.WithDDS * aItem.Quantity; break;
                    default:
                        fCashSumFirstV += aItem.WithDDS * aItem.Quantity; break;
                }
                this.Add(aItem);
            }
            // Final rounding to two decimals clears floating-point residue. Math.Round defaults to
            // banker's rounding, so an exact midpoint goes to the even cent.
            fCashSum = Math.Round(fCashSum, 2);
            fCashSumFirstV = Math.Round(fCashSumFirstV, 2);
            fCashSumSecondV = Math.Round(fCashSumSecondV, 2);
            fCashSumThirdV = Math.Round(fCashSumThirdV, 2);
            fCashSumFourthV = Math.Round(fCashSumFourthV, 2);
        }


    }
}
