/*
 * Builds fixed-width text printouts of trade documents and appends their rows to DosFile. These
 * include invoices, stock vouchers, receipts, warehouse vouchers and consignment protocols. The
 * public Make* overrides are the entry points, and most of them run through MakeDocument or
 * MakeSkladVoucherNew. Those two print the header blocks, then call one MakeDocValues* method for
 * the item table and its totals. Each table method sets Query.SqlText, binds parameters by name,
 * formats every row with YSFormat and draws rules with DupeString. They share inherited members
 * such as MyPrintData, dataModule, Row, DosFile and partNumber, and they read totals MyPrintData
 * already holds, such as CashSum.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using LanlaTra.WebReference;
using System.Collections;

namespace LanlaTra
{
    /// <summary>
    /// Plain-text document printer built on DosPrint. Each public override prints one document kind
    /// into DosFile, and the private MakeDocValues* methods print the item tables those documents
    /// share.
    /// </summary>
    public class StandartDosPrinter : DosPrint
    {
        /// <summary>
        /// Column descriptors for the configurable warehouse voucher table.
        /// MakeDocValuesSkRazpiskaNew reads RealWidth, FieldCaption, Alignment, Mask and Sum by
        /// index and expects Sums[i] to describe the same column as Cols[i], so both lists need the
        /// same length and order.
        /// </summary>
        private List<TSKColumnInfo> Cols;
        /// <summary>
        /// Running totals for the summed columns. Entry i is increased while rows are printed and
        /// then printed in the totals row under column i.
        /// </summary>
        private List<TSumField> Sums;
        // Това е подразбиращия се формат за показване и печат на количествата
        private string formatQuant = "{0:,0.###;,-0.###}";
        /// <summary>
        /// Format used by FormatOther: at least two and at most three decimals, so 1.5 prints as
        /// 1.50 and 1.125 keeps all three decimals.
        /// </summary>
        private string formatOther = "{0:,0.00#;,-0.00#}";

        /// <summary>
        /// Passes the first four arguments to DosPrint and keeps EndRows as EndLines, the number of
        /// one-space rows added after the footer of every document.
        /// </summary>
        public StandartDosPrinter(Global dModule, string sPrintDirectory, int CharWidth, bool bDosPage, int EndRows)
            : base(dModule, sPrintDirectory, CharWidth, bDosPage)
        {
            dataModule = dModule;
            // Fresh empty lists for each printer instance, so column layout and totals are not
            // shared between instances.
            Cols = new List<TSKColumnInfo>();
            Sums = new List<TSumField>();
            EndLines = EndRows;
        }

        // Отпечатва данната за артиклите от документа
        private void MakeDocValuesWarranty()
        {
            // Lists serial numbers and warranty terms for the document's items. Each serial-number
            // link through SELLBUY_NOMER gives its own row, and an item with no link still gives
            // one row with an empty number. Lines whose recepta_id is set to something other than
            // 0 are left out, and only stocks with STK_SNFLAG 10 and a positive STK_WARRANTY
            // qualify.
            Query.SqlText = "select n.NOMER, stockName.out1 stk_name, s6.STK_WARRANTY from sellbuy sb LEFT JOIN stocks6 s6 on (s6.STK_IDNUMB = sb.STK_IDNUMB_STOCKS) LEFT JOIN SELLBUY_NOMER sbn on (sbn.SELLBUY_IDNUMB = sb.STK_IDNUMB) LEFT JOIN NOMERA n on (n.ID = sbn.NOMERA_ID) LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = sb.STK_IDNUMB_STOCKS AND SB_PRICES.SB_IDNUMB = :IDFIRM) LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME,STOCKS6.stk_name) StockName on (1=1) where (doc_idnumb = :doc_idnumb) and ((sb.recepta_id = 0) or (sb.recepta_id is null))and (stocks6.STK_SNFLAG = 10) and (STOCKS6.STK_WARRANTY > 0)";
            // The document id and the partner id (SelBuyID) are bound to the document and firm
            // placeholders of the query by name.
            Query.AddParam(FbDbType.Integer, "doc_idnumb", MyPrintData.DOC_IDNUMB);
            Query.AddParam(FbDbType.Integer, "idfirm", MyPrintData.SelBuyID);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Header widths 48 + 1 + 20 + 1 + 8 add up to 78 characters. The data rows below use
            // the same widths so the '|' columns line up; the warranty is left-aligned in the
            // header and right-aligned in the data.
            Row = YSFormat("%-48s%1s%-20s%1s%-8s",
                "Наименование",
                "|", "Сериен номер",
                "|", "Гаранция");
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // One output row per query row. The NewRowsStyle == 1 flag is passed as YSFormat's
            // third argument, as most data rows in this class do.
            foreach (DataRow drow in Query.GetDataRows())
            {
                Row = YSFormat("%-48s%1s%-20s%1s%8s", new string[] {
                    drow["Stk_Name"].ToString(),
                    "|",
                    drow["nomer"].ToString(),
                    "|",
                    drow["Stk_warranty"].ToString() },
                    MyPrintData.NewRowsStyle == 1);
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            // Closing rule under the last item. When no rows match, the table consists only of the
            // rules around the header.
            DosFile.Add(Row);
        }



        // Отпечатва данната за артиклите от документа
        private void MakeDocValuesTaxInvoice()
        {
            // partNumber is the SQL expression placed into the invoice query for the batch column.
            // TypeFaktura 1 gives the constant '', and otherwise PARTIDA_FAKTURA chooses between
            // SELL.PARTIDA and ''. It is a shared member, so each table method sets it again
            // before building its own query.
            if (TypeFaktura == 1)
                partNumber = "''";
            else
            {
                if (PARTIDA_FAKTURA)
                    partNumber = "SELL.PARTIDA";
                else
                    partNumber = "''";
            }
            // localFormat is used only for STK_SUM_SELL in the discount layout. ExtendPrice allows
            // a third decimal through formatOther; otherwise exactly two are printed, so 1.126
            // shows as 1.126 or as 1.13.
            string localFormat = string.Empty;
            if (MyPrintData.ExtendPrice)
                localFormat = formatOther;
            else
                localFormat = "{0:,0.00;,-0.00}";

            // Picks one of six header layouts from FShowOtstypkaFact, TypeFaktura and BarcodeType.
            // The row format chosen inside the loop must repeat the widths of the matching header.
            // For example, the discount layout is 4+1+29+1+7+1+8+1+5+1+8+1+9+1+3 = 80 characters.
            if (FShowOtstypkaFact)
            {
                // In the discount layout only the first caption depends on BarcodeType: "N" for
                // running numbers, and "Код" for both barcode and catalogue modes.
                if (MyPrintData.BarcodeType == TNomer.nNomer)
                {
                    // By the alignment mapping in MakeDocValuesSkRazpiskaNew, a '+' flag marks a
                    // centred column, '-' a left-justified one and no flag a right-justified one.
                    // So these headers are centred, while data rows put names on the left and
                    // numbers on the right.
                    Row = YSFormat("%+4s%1s%+29s%1s%+7s%1s%+8s%1s%+5s%1s%+8s%1s%+9s%1s%+3s",
                        "N", "|", "Наименование", "|", "  К-во", "|", "Б. Цена", "|", "%Отс.",
                        "|", "Цена", "|", "Стойност", "|", "ДДС");
                }
                else
                {
                    Row = YSFormat("%+4s%1s%+29s%1s%+7s%1s%+8s%1s%+5s%1s%+8s%1s%+9s%1s%+3s",
                           "Код", "|", "Наименование", "|", "  К-во", "|", "Б. Цена", "|", "%Отс.",
                           "|", "Цена", "|", "Стойност", "|", "ДДС");
                }
            }
            else
            {
                // Without the discount column, TypeFaktura 1 adds a batch (Партида) column and
                // other types do not. Barcode and catalogue modes widen the first column from 4 to
                // 13 characters and take that width from the name column.
                if (TypeFaktura == 1)
                {
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                    {
                        Row = YSFormat("%+4s%1s%+32s%1s%+8s%1s%+10s%1s%+8s%1s%+9s%1s%3s",
                            "N", "|", "Наименование", "|", "  К-во", "|", "Партида", "|", "  Цена ",
                            "|", "Стойност", "|", "ДДС");
                    }
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                            Row = YSFormat("%+13s%1s%+27s%1s%+7s%1s%+7s%1s%+8s%1s%+9s%1s%3s", "Баркод", "|", "Наименование", "|", "  К-во", "|",
                                "Партида", "|", "  Цена ", "|", "Стойност", "|", "ДДС");
                        else
                            Row = YSFormat("%+13s%1s%+27s%1s%+7s%1s%+7s%1s%+8s%1s%+9s%1s%3s", "Кат N", "|", "Наименование", "|", "  К-во", "|",
                                "Партида", "|", "  Цена ", "|", "Стойност", "|", "ДДС");
                    }
                }
                else
                {
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                    {
                        // 4+1+39 here and 13+1+30 below both give 44 characters for code and name,
                        // so the price columns stay in the same positions in every mode (79
                        // characters in all).
                        Row = YSFormat("%+4s%1s%+39s%1s%+8s%1s%+10s%1s%+10s%1s%3s", "N", "|",
                            "Наименование", "|", "  К-во", "|", "  Цена ", "|", "Стойност", "|", "ДДС");
                    }
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                            Row = YSFormat("%+13s%1s%+30s%1s%+8s%1s%+10s%1s%+10s%1s%3s", "Баркод", "|",
                                "Наименование", "|", "  К-во", "|", "  Цена ", "|", "Стойност", "|", "ДДС");
                        else
                            Row = YSFormat("%+13s%1s%+30s%1s%+8s%1s%+10s%1s%+10s%1s%3s", "Кат N", "|",
                                "Наименование", "|", "  К-во", "|", "  Цена ", "|", "Стойност", "|", "ДДС");
                    }
                }
            }



            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            // Rule under the header, drawn across CharsPerRow characters.
            DosFile.Add(Row);


            string SQLText = String.Empty;

            // Grouped printing fills aGlobalGroupInvoiceSQL with three arguments: the expression
            // for the code column, partNumber, and the same code expression followed by a comma
            // for the grouping list. Running-number mode passes empty strings for the first and
            // third. Ungrouped printing only needs partNumber.
            if (MyPrintData.GroupStocks == TGroupStocks.gsGroupStocks)
            {
                if (MyPrintData.BarcodeType == TNomer.nNomer)
                    SQLText = string.Format(SQLConst.aGlobalGroupInvoiceSQL, "", partNumber, "");
                else if (MyPrintData.BarcodeType == TNomer.nBarcode)
                    SQLText = string.Format(SQLConst.aGlobalGroupInvoiceSQL, " BC1.code ", partNumber, " BC1.code , ");
                else
                    SQLText = string.Format(SQLConst.aGlobalGroupInvoiceSQL, " STOCKS6.KAT_NUMBER ", partNumber, " STOCKS6.KAT_NUMBER , ");
            }
            else
                SQLText = string.Format(SQLConst.aGlobalNormalInvoiceSQL, partNumber);

            Query.SqlText = SQLText;
            // DOC_IDNUMB selects the document lines and IDFIRM is the partner id (SelBuyID); both
            // are bound by name.
            Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", MyPrintData.DOC_IDNUMB);
            Query.AddParam(FbDbType.Integer, "IDFIRM", MyPrintData.SelBuyID);

            // j is the printed line number and also advances for every discount line. k totals the
            // quantities, and l totals TOTAL_SELL minus TOTAL_BASIC, which becomes the discount
            // shown in the footer.
            int j = 1;
            double k = 0;
            double l = 0;
            string tempString = string.Empty;
            string tempString2 = string.Empty;
            string numberColumn = string.Empty;

            // localMask, built from m_name in the loop, formats the quantity cell in the
            // non-discount layout with 2 to 4 decimals and the measure as suffix. For example,
            // m_name kg and ex_fullq 2.5 print 2.50kg.
            foreach (DataRow drow in Query.GetDataRows())
            {
                // Намираме формата за показване и печат на единичните цени
                string localMask = FormatSinglePriceCurrency(drow["m_name"].ToString());
                // In the discount layout the first cell is j in running-number mode and the
                // BARCODE column in both other modes; the barcode and catalogue branches share one
                // row format.
                if (FShowOtstypkaFact)
                {
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                    {
                        numberColumn = j.ToString();
                        tempString2 = "%4s%1s%-29s%1s%7s%1s%8s%1s%5s%1s%8s%1s%9s%1s%3s";
                    }
                    else if (MyPrintData.BarcodeType == TNomer.nBarcode)
                    {
                        numberColumn = drow["BARCODE"].ToString();
                        tempString2 = "%-4s%1s%-29s%1s%7s%1s%8s%1s%5s%1s%8s%1s%9s%1s%3s";
                    }
                    else
                    {
                        numberColumn = drow["BARCODE"].ToString();
                        tempString2 = "%-4s%1s%-29s%1s%7s%1s%8s%1s%5s%1s%8s%1s%9s%1s%3s";
                    }

                    // BASICSELLACTIVE 0 prints the sold price with its discount percentage. Any
                    // other value prints the basic price in both price columns with 0%, and when
                    // the totals differ it adds a separate discount line after the item.
                    if (GetInt(drow, "BASICSELLACTIVE") == 0)
                    {
                        // The VAT cell is the rate with no decimals followed by '%', so 20 prints
                        // as 20%. The quantity goes through FormatQuant, which parses the field's
                        // text form.
                        Row = YSFormat(tempString2, new string[] {
                            numberColumn,
                            "|",
                            drow["stk_name"].ToString(),
                            "|",
                            FormatQuant(drow, "ex_fullq"),
                            "|",
                            string.Format("{0:0.00;-0.00}", GetDouble(drow, "stk_sum_basic")),
                            "|",
                            string.Format("{0:0.#;-0.#}", GetDouble(drow, "pdiscount")),
                            "|",
                            string.Format(localFormat, GetDouble(drow, "STK_SUM_SELL")),
                            "|",
                            string.Format("{0:0.00;-0.00}", GetDouble(drow, "TOTAL_SELL")),
                            "|",
                            string.Format("{0:0;-0}", GetDouble(drow, "stk_dds")) + "%" },
                            MyPrintData.NewRowsStyle == 1);

                    }
                    else
                    {
                        Row = YSFormat(tempString2, new string[] {
                            numberColumn,
                            "|",
                            drow["stk_name"].ToString(),
                            "|",
                            FormatQuant(drow, "ex_fullq"),
                            "|",
                            string.Format("{0:0.00;-0.00}", GetDouble(drow, "stk_sum_basic")),
                            "|",
                            "0%",
                            "|",
                            string.Format("{0:0.00;-0.00}", GetDouble(drow, "stk_sum_basic")),
                            "|",
                            string.Format("{0:0.00;-0.00}", GetDouble(drow, "TOTAL_BASIC")),
                            "|",
                            string.Format("{0:0;-0}", GetDouble(drow, "stk_dds")) + "%" },
                            MyPrintData.NewRowsStyle == 1);

                        // The 0.005 threshold keeps out differences that would print as 0.00 with
                        // two decimals. For example, TOTAL_BASIC 10.00 and TOTAL_SELL 9.00 differ
                        // by 1.00 and add a line whose total is -1.00.
                        if (Math.Abs(GetDouble(drow, "total_basic") - GetDouble(drow, "total_sell")) >= 0.005)
                        {
                            // j moves on before the discount line so that line gets its own number
                            // in running-number mode. In barcode and catalogue modes its first
                            // cell stays empty.
                            j = j + 1;
                            if (MyPrintData.BarcodeType == TNomer.nNomer)
                                tempString = j.ToString();
                            else
                                tempString = string.Empty;

                            // The discount line prints the per-unit difference stk_sum_sell minus
                            // stk_sum_basic, the same difference for the line totals, and 0% VAT.
                            Row = YSFormat(tempString2, new string[] {
                                tempString,
                                "|",
                                "Отстъпка",
                                "|",
                                FormatQuant(drow, "ex_fullq"),
                                "|",
                                string.Format("{0:0.00;-0.00}", (GetDouble(drow, "stk_sum_sell") - GetDouble(drow, "stk_sum_basic"))),
                                "|",
                                "0%",
                                "|",
                                string.Format("{0:0.00;-0.00}", (GetDouble(drow, "stk_sum_sell") - GetDouble(drow, "stk_sum_basic"))),
                                "|",
                                string.Format("{0:0.00;-0.00}", (GetDouble(drow, "total_sell") - GetDouble(drow, "total_basic"))),
                                "|",
                                "0%" },
                                MyPrintData.NewRowsStyle == 1);
                        }
                    }

                }
                else
                {
                    // Without the discount column, the row format is chosen by TypeFaktura and
                    // BarcodeType and must match the header picked above. For example, TypeFaktura
                    // 1 in running-number mode uses 4+1+32+1+8+1+10+1+8+1+9+1+3 in both places.
                    if (TypeFaktura == 1)
                    {
                        if (MyPrintData.BarcodeType == TNomer.nNomer)
                        {
                            numberColumn = j.ToString();
                            tempString2 = "%4s%1s%-32s%1s%8s%1s%10s%1s%8s%1s%9s%1s%3s";
                        }
                        else
                        {
                            // Barcode and catalogue modes both take the first cell from the
                            // query's BARCODE column.
                            numberColumn = drow["BARCODE"].ToString();
                            tempString2 = "%-13s%1s%-27s%1s%7s%1s%7s%1s%8s%1s%9s%1s%3s";
                        }
                    }
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nNomer)
                        {
                            numberColumn = j.ToString();
                            tempString2 = "%4s%1s%-39s%1s%8s%1s%10s%1s%10s%1s%3s";
                        }
                        else
                        {
                            numberColumn = drow["BARCODE"].ToString();
                            tempString2 = "%-13s%1s%-30s%1s%8s%1s%10s%1s%10s%1s%3s";
                        }
                    }
                    // Same split as in the discount layout. BASICSELLACTIVE 0 prints the sold
                    // prices stk_sum_sell and total_sell; other values print the basic prices and
                    // may add a discount line.
                    if (GetInt(drow, "BASICSELLACTIVE") == 0)
                    {
                        if (TypeFaktura == 1)
                        {

                            // The unit price uses MainValutaFmt and the line total
                            // MainValutaFmtShort. The quantity uses localMask, so it carries the
                            // measure name, and TypeFaktura 1 adds the batch text as returned by
                            // the query.
                            Row = YSFormat(tempString2, new string[] {
                                numberColumn,
                                "|",
                                drow["stk_name"].ToString(),
                                "|",
                                string.Format(localMask, GetDouble(drow, "ex_fullq")),
                                "|",
                                drow["partida"].ToString(),
                                "|",
                                string.Format(MainValutaFmt, GetDouble(drow, "stk_sum_sell")),
                                "|",
                                string.Format(MainValutaFmtShort, GetDouble(drow, "total_sell")),
                                "|",
                                string.Format("{0:0;-0}", GetDouble(drow, "stk_dds")) + "%" },
                                MyPrintData.NewRowsStyle == 1);
                        }
                        else
                        {
                            Row = YSFormat(tempString2, new string[] {
                                numberColumn,
                                "|",
                                drow["stk_name"].ToString(),
                                "|",
                                string.Format(localMask, GetDouble(drow, "ex_fullq")),
                                "|",
                                string.Format(MainValutaFmt, GetDouble(drow, "stk_sum_sell")),
                                "|",
                                string.Format(MainValutaFmtShort, GetDouble(drow, "total_sell")),
                                "|",
                                string.Format("{0:0;-0}", GetDouble(drow, "stk_dds")) + "%" },
                                MyPrintData.NewRowsStyle == 1);
                        }
                    }
                    else
                    {
                        if (TypeFaktura == 1)
                        {
                            Row = YSFormat(tempString2, new string[] {
                                numberColumn,
                                "|",
                                drow["stk_name"].ToString(),
                                "|",
                                string.Format(localMask, GetDouble(drow, "ex_fullq")),
                                "|",
                                drow["partida"].ToString(),
                                "|",
                                string.Format(MainValutaFmt, GetDouble(drow, "stk_sum_basic")),
                                "|",
                                string.Format(MainValutaFmtShort, GetDouble(drow, "total_basic")),
                                "|",
                                string.Format("{0:0;-0}", GetDouble(drow, "stk_dds")) + "%" },
                                MyPrintData.NewRowsStyle == 1);
                        }
                        else
                        {
                            Row = YSFormat(tempString2, new string[] {
                                numberColumn,
                                "|",
                                drow["stk_name"].ToString(),
                                "|",
                                string.Format(localMask, GetDouble(drow, "ex_fullq")),
                                "|",
                                string.Format(MainValutaFmt, GetDouble(drow, "stk_sum_basic")),
                                "|",
                                string.Format(MainValutaFmtShort, GetDouble(drow, "total_basic")),
                                "|",
                                string.Format("{0:0;-0}", GetDouble(drow, "stk_dds")) + "%" },
                                MyPrintData.NewRowsStyle == 1);
                        }


                        // The same 0.005 threshold as in the discount layout decides whether a
                        // separate discount line follows.
                        if (Math.Abs(GetDouble(drow, "total_basic") - GetDouble(drow, "total_sell")) >= 0.005)
                        {
                            j = j + 1;
                            if (MyPrintData.BarcodeType == TNomer.nNomer)
                                tempString = j.ToString();
                            else
                                tempString = "";
                            Row = YSFormat(tempString2, new string[] {
                                tempString,
                                "|",
                                "Отстъпка",
                                "|",
                                string.Format(localMask, GetDouble(drow, "ex_fullq")),
                                "|",
                                string.Format(MainValutaFmt, GetDouble(drow, "stk_sum_sell") - GetDouble(drow, "stk_sum_basic")),
                                "|",
                                string.Format(MainValutaFmtShort, GetDouble(drow, "total_sell") - GetDouble(drow, "total_basic")),
                                "|",
                                "0%" },
                                MyPrintData.NewRowsStyle == 1);

                        }
                    }
                }
                // j advances once per item, after any number a discount line took. So one
                // discounted item followed by a plain item is numbered 1, 2 for the discount line,
                // and 3.
                j = j + 1;

                k = k + GetDouble(drow, "ex_fullq");
                l = l + GetDouble(drow, "TOTAL_SELL") - GetDouble(drow, "TOTAL_BASIC");
                // Draws a separator after every item when the order setting applies to an order or
                // the invoice setting applies to an invoice. The non-short-circuit & on booleans
                // gives the same result as &&. The check after the loop is the exact negation, so
                // the table always ends with one rule.
                if ((MyPrintData.Doc_IsOrder & dataModule.DosPrintOrderLine) ||
                    (!MyPrintData.Doc_IsOrder & dataModule.DosPrintFactLine))
                {
                    Row = DupeString("-", CharsPerRow);
                    DosFile.Add(Row);
                }

            }
            // Начертаваме чертата
            if (!((MyPrintData.Doc_IsOrder & dataModule.DosPrintOrderLine) ||
                   (!MyPrintData.Doc_IsOrder & dataModule.DosPrintFactLine)))
            {
                // Drawn only when no per-item separators were printed, so the table never ends
                // with two rules.
                Row = DupeString("-", CharsPerRow);
                DosFile.Add(Row);
            }

            // VAT summary per rate. For each line, the net amount is BAZOVA_BEZDDS when
            // BASICSELLACTIVE is 1 and STK_PRICE_NODDS when it is 0. That price is multiplied by
            // the negated quantity and VCURS and divided by GETCURS of the document currencies.
            // STK_DDS_SUM is that net times the rate over 100, so a net of 100 at rate 20 gives
            // 20.
            Query.SqlText = "SELECT   sellbuy.STK_DDS,       sum(       ReturnNotNull(ReturnNotNullInt(STOCKS6.BASICSELLACTIVE) * SELLBUY.BAZOVA_BEZDDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4)) +       ReturnNotNull(1-ReturnNotNullInt(STOCKS6.BASICSELLACTIVE))*SELLBUY.STK_PRICE_NODDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4)       )   STK_SUM_NETO,       sum(       ReturnNotNull(ReturnNotNullInt(STOCKS6.BASICSELLACTIVE) * SELLBUY.BAZOVA_BEZDDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4)) +       ReturnNotNull(1-ReturnNotNullInt(STOCKS6.BASICSELLACTIVE))*SELLBUY.STK_PRICE_NODDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4)       ) * sellbuy.STK_DDS / 100   STK_DDS_SUM FROM SELLBUY   LEFT OUTER JOIN STOCKS6 ON (STOCKS6.STK_IDNUMB = SELLBUY.STK_IDNUMB_STOCKS AND SELLBUY.RECORD_TYPE = 1)   LEFT OUTER JOIN SELL ON (SELL.SELLBUY_IDNUMB = SELLBUY.STK_IDNUMB)   LEFT OUTER JOIN DOC ON (DOC.STK_IDNUMB = @DOC_IDNUMB)   LEFT OUTER JOIN OBJECTS ON (1 = 1) WHERE SELLBUY.DOC_IDNUMB = @DOC_IDNUMB and (SELLBUY.RECEPTA_ID = 0 or SELLBUY.RECEPTA_ID is null) group by sellbuy.STK_DDS , Doc.P_CASHDDS ";
            // Only the document id is bound; this query has no partner parameter.
            Query.AddParam(FbDbType.Integer, "Doc_idnumb", MyPrintData.DOC_IDNUMB);

            double TotalSumDDs = 0;
            double TotalSumNetto = 0;
            string VDDSSign = string.Empty;
            // Kept in a variable because the rows are read twice: once for the totals and once for
            // the per-rate lines.
            DataRowCollection Rows = Query.GetDataRows();
            foreach (DataRow drow in Rows)
            {
                TotalSumDDs = TotalSumDDs + GetDouble(drow, "stk_dds_sum");
                TotalSumNetto = TotalSumNetto + GetDouble(drow, "STK_SUM_NETO");
            }

            // TotSBuyDDS is what is left of the paid total after net and VAT, such as a rounding
            // difference. Values below -0.03 or above aCompareValue are replaced by 0. For
            // example, CashSum 120.02 with net 100 and VAT 20 leaves 0.02.
            double TotSBuyDDS = MyPrintData.CashSum - TotalSumDDs - TotalSumNetto;
            if ((TotSBuyDDS < -0.03) || (TotSBuyDDS > aCompareValue))
                TotSBuyDDS = 0;

            // From here on, TotalSumDDs holds the tax base: the paid total minus all VAT, so 120
            // minus 20 prints 100.
            TotalSumDDs = MyPrintData.CashSum - TotalSumDDs;
            if (FShowOtstypkaFact)
            {
                // With the discount column, the footer also shows the total discount l. Both
                // layouts show the total quantity k with up to three decimals and the tax base.
                Row = YSFormat("%-10s%9s%1s%14s%9s%1s%-18s%14s%-4s",
                    "Отстъпка:", string.Format(MainValutaFmtShort, l),
                    "|",
                    "Общо артикули:",
                    string.Format("{0:0.###;-0.###}", k),
                    "|",
                    "Данъчна основа:",
                    string.Format(MainValutaFmtShort, TotalSumDDs));
            }
            else
            {
                Row = YSFormat("%-10s%9s%16s%9s%1s%-18s%12s%-4s",
                    "", "",
                    "Общо артикули:",
                    string.Format("{0:0.###;-0.###}", k),
                    "|",
                    "Данъчна основа:",
                    string.Format(MainValutaFmtShort, TotalSumDDs));
            }



            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Prints one line per VAT rate group. VDDSSign is the raw rate value's text followed
            // by '%', so the rate prints in whatever text form the database value has.
            int i = Rows.Count;

            // TotalSumDDs takes the first group's net plus the remainder, and inside the loop each
            // following group's net in turn.
            if (i > 0)
                TotalSumDDs = GetDouble(Rows[0], "Stk_Sum_Neto") + TotSBuyDDS;
            for (int x = 0; x < i; x++)
            {
                tempString = "Данъчна ставка ";
                VDDSSign = Rows[x]["stk_dds"] + "%";

                if (FShowOtstypkaFact)
                {
                    Row = YSFormat("%34s%9s%1s%-18s%14s%-4s",
                        tempString, VDDSSign,
                        "|",
                        "Размер на данъка:",
                        string.Format(MainValutaFmtShort, GetDouble(Rows[x], "stk_dds_sum")));
                }
                else
                {
                    Row = YSFormat("%35s%9s%1s%-18s%12s%-4s",
                        tempString, VDDSSign,
                        "|",
                        "Размер на данъка:",
                        string.Format(MainValutaFmtShort, GetDouble(Rows[x], "stk_dds_sum")));
                }

                if (x < i - 1)
                    TotalSumDDs = GetDouble(Rows[x + 1], "Stk_Sum_Neto");
            }





            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);


            // The amount to pay is CashSum as stored in MyPrintData, not a sum of the printed
            // rows.
            if (FShowOtstypkaFact)
            {
                Row = YSFormat("%43s%1s%-18s%14s%-4s",
                    "",
                    "|",
                    " Сума за плащане: ",
                    string.Format(MainValutaFmtShort, MyPrintData.CashSum));
            }
            else
            {
                Row = YSFormat("%44s%1s%-18s%12s%-4s",
                    "",
                    "|",
                    " Сума за плащане: ",
                    string.Format(MainValutaFmtShort, MyPrintData.CashSum));
            }
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);
            // The amount in words comes from TransformNumberToString with the currency sign
            // V_SIGN.
            Row = YSFormat("%-78s", "Словом: " + GlobalFunctions.TransformNumberToString(MyPrintData.CashSum, V_SIGN, ""));
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);
            // DDS_REGISTRATION 1 prints the zero-rate label with nothing after it; any other value
            // appends the firm's NULLDDSCOMMENT text.
            if (dataModule.ObjInfo.DDS_REGISTRATION == 1)
            {
                Row = YSFormat("%-78s", "Основание за прилагане на нулева ставка/основание за неначисляване на данъка : ");
            }
            else
            {
                Row = YSFormat("%-78s",
                    "Основание за прилагане на нулева ставка/основание за неначисляване на данъка : " +
                    dataModule.ObjInfo.NULLDDSCOMMENT);
            }
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);
        }



        /// <summary>
        /// Макрос с целта да се печата таблицата от артиклите на опростена фактура
        /// </summary>
        private void MakeDocValuesSimpleInvoice()
        {
            // Same partNumber rule as in MakeDocValuesTaxInvoice: TypeFaktura 1 or a cleared
            // PARTIDA_FAKTURA gives the constant ''.
            if (TypeFaktura == 1)
                partNumber = "''";
            else
            {
                if (PARTIDA_FAKTURA)
                    partNumber = "SELL.PARTIDA";
                else
                    partNumber = "''";
            }
            string localFormat = string.Empty;
            // ExtendPrice allows a third decimal for STK_SUM_SELL in the discount layout;
            // otherwise exactly two decimals are printed.
            if (MyPrintData.ExtendPrice)
            {
                localFormat = "{0:0.00#;-0.00#}";
            }
            else
            {
                localFormat = "{0:0.00;-0.00}";
            }

            string formatString = string.Empty;

            // The header and formatString are chosen together, so each data row uses the widths of
            // its header. For example, the discount layout is 4+1+33+1+7+1+8+1+5+1+8+1+9 = 80
            // characters.
            if (FShowOtstypkaFact)
            {
                if (MyPrintData.BarcodeType == TNomer.nNomer)
                {
                    Row = YSFormat("%+4s%1s%+33s%1s%+7s%1s%+8s%1s%+5s%1s%+8s%1s%+9s",
                         "N", "|", "Наименование", "|", "  К-во", "|", "Б. Цена", "|", "%Отс.",
                         "|", "Цена", "|", "Стойност");
                    formatString = "%-4s%1s%-33s%1s%7s%1s%8s%1s%5s%1s%8s%1s%9s";
                }
                else
                {
                    Row = YSFormat("%+4s%1s%+33s%1s%+7s%1s%+8s%1s%+5s%1s%+8s%1s%+9s",
                         "Код", "|", "Наименование", "|", "  К-во", "|", "Б. Цена", "|", "%Отс.",
                         "|", "Цена", "|", "Стойност");
                    formatString = "%-4s%1s%-33s%1s%7s%1s%8s%1s%5s%1s%8s%1s%9s";
                }
            }
            else
            {
                if (TypeFaktura == 1)
                {
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                    {
                        Row = YSFormat("%+4s%1s%+32s%1s%+10s%1s%+10s%1s%+10s%1s%+10s",
                            "N", "|", "Наименование", "|", "К-во", "|", "Партида", "|", "  Цена ", "|", "Стойност");
                        formatString = "%4s%1s%-32s%1s%10s%1s%10s%1s%10s%1s%10s";
                    }
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                        {
                            Row = YSFormat("%+13s%1s%+28s%1s%+7s%1s%+10s%1s%+8s%1s%+9s", "Баркод", "|",
                                "Наименование", "|", "К-во", "|", "Партида", "|", "  Цена ", "|", "Стойност");
                            formatString = "%-13s%1s%-28s%1s%7s%1s%10s%1s%8s%1s%9s";
                        }
                        else
                        {
                            Row = YSFormat("%+13s%1s%+28s%1s%+7s%1s%+10s%1s%+8s%1s%+9s", "Кат N", "|",
                                "Наименование", "|", "К-во", "|", "Партида", "|", "  Цена ", "|", "Стойност");
                            formatString = "%-13s%1s%-28s%1s%7s%1s%10s%1s%8s%1s%9s";
                        }

                    }
                }
                else
                {
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                    {
                        Row = YSFormat("%+4s%1s%+42s%1s%+10s%1s%+10s%1s%+10s", "N", "|",
                            "Наименование", "|", "К-во", "|", "  Цена ", "|", "Стойност");
                        formatString = "%4s%1s%-42s%1s%10s%1s%10s%1s%10s";
                    }
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                        {
                            Row = YSFormat("%+13s%1s%+33s%1s%+10s%1s%+10s%1s%+10s", "Баркод", "|",
                                "Наименование", "|", "К-во", "|", "  Цена ", "|", "Стойност");
                            formatString = "%-13s%1s%-33s%1s%10s%1s%10s%1s%10s";
                        }
                        else
                        {
                            Row = YSFormat("%+13s%1s%+33s%1s%+10s%1s%+10s%1s%+10s", "Кат N", "|",
                                "Наименование", "|", "К-во", "|", "  Цена ", "|", "Стойност");
                            formatString = "%-13s%1s%-33s%1s%10s%1s%10s%1s%10s";
                        }

                    }
                }
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);


            string SQLText = String.Empty;

            // Column expressions passed into the simple-invoice SQL templates. SQLTextn and
            // SQLTextp alternate in the argument lists, and SQLTextn33 supplies the second stock
            // name. Their positions must match the placeholders of aGlobalGroupInvoiceSimpleSQL
            // and aGlobalNormalInvoiceSimpleSQL.
            string SQLTextn = " SELLBUY.BAZOVA_SDDS ";
            string SQLTextp = " SELLBUY.STK_SUM ";
            string SQLTextn33 = " STOCKS6.SECOND_STKNAME ";
            // The grouped template takes ten arguments in this order: the code expression, two n/p
            // pairs, the second name, partNumber, the grouping prefix, and a p/n pair. The
            // ungrouped template takes the first six of these without the code expression.
            if (MyPrintData.GroupStocks == TGroupStocks.gsGroupStocks)
            {

                if (MyPrintData.BarcodeType == TNomer.nNomer)
                    SQLText = string.Format(SQLConst.aGlobalGroupInvoiceSimpleSQL, "''",
                        SQLTextn, SQLTextp, SQLTextn, SQLTextp, SQLTextn33, partNumber, "''", SQLTextp, SQLTextn);
                else if (MyPrintData.BarcodeType == TNomer.nBarcode)
                    SQLText = string.Format(SQLConst.aGlobalGroupInvoiceSimpleSQL, " BC1.code ",
                        SQLTextn, SQLTextp, SQLTextn, SQLTextp, SQLTextn33, partNumber, " BC1.code , ", SQLTextp, SQLTextn);
                else
                    SQLText = string.Format(SQLConst.aGlobalGroupInvoiceSimpleSQL, " STOCKS6.KAT_NUMBER ",
                        SQLTextn, SQLTextp, SQLTextn, SQLTextp, SQLTextn33, partNumber, " STOCKS6.KAT_NUMBER , ", SQLTextp, SQLTextn);
            }
            else
                SQLText = string.Format(SQLConst.aGlobalNormalInvoiceSimpleSQL, SQLTextn, SQLTextp, SQLTextn, SQLTextp, SQLTextn33, partNumber);

            Query.SqlText = SQLText;
            Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", MyPrintData.DOC_IDNUMB);
            Query.AddParam(FbDbType.Integer, "IDFIRM", MyPrintData.SelBuyID);

            // j numbers the lines and k totals the quantities. l totals TOTAL_SELL, the amount to
            // pay on this invoice, and m totals TOTAL_BASIC minus TOTAL_SELL, which is printed
            // negated as the discount.
            int j = 1;
            double k = 0;
            double l = 0;
            double m = 0;
            string ColumnName = string.Empty;
            foreach (DataRow drow in Query.GetDataRows())
            {
                // Намираме формата за показване и печат на единичните цени
                ColumnName = FormatPriceCurrency(drow["m_name"].ToString());
                string s = string.Empty;
                // Running-number mode prints j; the other modes print the BARCODE column.
                if (MyPrintData.BarcodeType == TNomer.nNomer)
                    s = j.ToString();
                else
                    s = drow["BARCODE"].ToString();

                // In the discount layout, quantities show up to two decimals and the discount
                // percentage up to one, so 12.5 prints as 12.5.
                if (FShowOtstypkaFact)
                {
                    Row = YSFormat(formatString, new string[] {
                        s,
                        "|",
                        drow["stk_name"].ToString(),
                        "|",
                        string.Format("{0:0.##;-0.##}", GetDouble(drow, "ex_fullq")),
                        "|",
                        string.Format("{0:0.00;-0.00}", GetDouble(drow, "stk_sum_basic")),
                        "|",
                        string.Format("{0:0.#;-0.#}", GetDouble(drow, "pdiscount")),
                        "|",
                        string.Format(localFormat, GetDouble(drow, "STK_SUM_SELL")),
                        "|",
                        string.Format("{0:0.00;-0.00}", GetDouble(drow, "TOTAL_SELL")) },
                        MyPrintData.NewRowsStyle == 1);
                }
                else
                {
                    // The quantity mask is built inline with the measure name as suffix, so m_name
                    // kg and 2.5 print 2.5kg. TypeFaktura 1 also prints the batch column.
                    if (TypeFaktura == 1)
                    {
                        Row = YSFormat(formatString, new string[] {
                            s,
                            "|",
                            drow["stk_name"].ToString(),
                            "|",
                            string.Format("{0:0.###" + drow["m_name"].ToString() + ";" +
                                "-0.###" + drow["m_name"].ToString() + "}", GetDouble(drow, "ex_fullq")),
                            "|",
                            drow["partida"].ToString(),
                            "|",
                            string.Format(MainValutaFmt, GetDouble(drow, "stk_sum_sell")),
                            "|",
                            string.Format(MainValutaFmtShort, GetDouble(drow, "total_sell")) },
                            MyPrintData.NewRowsStyle == 1);
                    }
                    else
                    {
                        Row = YSFormat(formatString, new string[] {
                            s,
                            "|",
                            drow["stk_name"].ToString(),
                            "|",
                            string.Format("{0:0.###" + drow["m_name"].ToString() + ";" +
                                "-0.###" + drow["m_name"].ToString() + "}", GetDouble(drow, "ex_fullq")),
                            "|",
                            string.Format(MainValutaFmt, GetDouble(drow, "stk_sum_sell")),
                            "|",
                            string.Format(MainValutaFmtShort, GetDouble(drow, "total_sell")) },
                            MyPrintData.NewRowsStyle == 1);
                    }

                }
                // Running totals per row. For example, rows with TOTAL_BASIC 10 and TOTAL_SELL 9,
                // then 5 and 5, give l 14 and m 1, and the footer shows a discount of -1.00.
                j = j + 1;
                k = k + GetDouble(drow, "ex_fullq");
                l = l + GetDouble(drow, "total_sell");
                m = m + GetDouble(drow, "total_basic") - GetDouble(drow, "total_sell");
                // Same pairing of per-item separators and closing rule as in the tax invoice
                // table, so exactly one rule ends the items.
                if ((MyPrintData.Doc_IsOrder & dataModule.DosPrintOrderLine) ||
                     (!MyPrintData.Doc_IsOrder & dataModule.DosPrintFactLine))
                {
                    Row = DupeString("-", CharsPerRow);
                    DosFile.Add(Row);
                }
            }

            // Начертаваме чертата
            if (!((MyPrintData.Doc_IsOrder & dataModule.DosPrintOrderLine) ||
                (!MyPrintData.Doc_IsOrder & dataModule.DosPrintFactLine)))
            {
                Row = DupeString("-", CharsPerRow);
                DosFile.Add(Row);
            }

            if (FShowOtstypkaFact)
            {
                // The discount footer prints -m next to the quantity total k and the payable total
                // l. Its widths are 14+9+1+14+9+1+18+14.
                Row = YSFormat("%-14s%9s%1s%14s%9s%1s%-18s%14s",
                    "Отстъпка:", string.Format(MainValutaFmtShort, -m),
                    "|",
                    "Общо артикули:",
                    string.Format("{0:0.###;-0.###}", k),
                    "|",
                    "Стойност:",
                    string.Format(MainValutaFmtShort, l));
            }
            else
            {
                Row = YSFormat("%-13s%9s%16s%9s%1s%-18s%13s",
                    string.Empty, string.Empty,
                    "Общо артикули:",
                    string.Format("{0:0.###;-0.###}", k),
                    "|",
                    "Стойност:",
                    string.Format(MainValutaFmtShort, l));
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // The amount in words is for l, the sum of the printed totals, not the CashSum held
            // before this method ran.
            Row = YSFormat("%-78s",
                "Словом: " +
                GlobalFunctions
                                    .TransformNumberToString(l, V_SIGN, string.Empty));
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);


            // Here the zero-rate reason always appends NULLDDSCOMMENT_VOD, with no check of
            // DDS_REGISTRATION.
            Row = YSFormat("%-78s", "Основание за прилагане на нулева ставка/основание за неначисляване на данъка : " +
                dataModule.ObjInfo.NULLDDSCOMMENT_VOD);
            // CashSum is overwritten with l, so later parts of MakeDocument, such as the balance
            // block, show this recomputed total.
            MyPrintData.CashSum = l;

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

        }

        /// <summary>
        /// Месячна справка      
        /// </summary>
        private void MakeDocValuesMedial()
        {
            // Chooses the code column caption and widths by BarcodeType. Code and name add up to
            // 43 characters in every mode (13+30 or 4+39), so with the 9, 11 and 11 wide number
            // columns each row is 78 characters.
            String barIdColumn = string.Empty;
            string stkNameWidth;
            string retailQuantWidth;
            if (MyPrintData.BarcodeType == TNomer.nBarcode)
            {
                barIdColumn = "Баркод";
                retailQuantWidth = "13";
                stkNameWidth = "30";
            }
            else
                if (MyPrintData.BarcodeType == TNomer.nNomer)
                {
                    barIdColumn = "#";
                    retailQuantWidth = "4";
                    stkNameWidth = "39";
                }
                else
                {
                    barIdColumn = "Кат N";
                    retailQuantWidth = "13";
                    stkNameWidth = "30";
                }

            Row = YSFormat("%+" + retailQuantWidth + "s%1s%+" + stkNameWidth +
                            "s%1s%+9s%1s%+11s%1s%+11s",
                            barIdColumn ,"|",
                            "Наименование", "|", "  К-во", "|", "  Цена ", "|", "  Сума");
            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            string str;
            // Prints every entry of MedialStockList in list order; running-number mode numbers
            // entries by position starting at 1.
            for (int i = 0; i < MedialStockList.Count; i++)
            {
                if (MyPrintData.BarcodeType == TNomer.nBarcode)
                    str = MedialStockList[i].StkBarC;
                else
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                        str = (i + 1).ToString();
                    else
                        str = MedialStockList[i].KAT_NUMBER;

                // Определяме масок за количество , сума и цена 
                String f1 = FormatSinglePriceCurrency(MedialStockList[i].VSign);
                // f1 prints the unit price with 2 to 4 decimals and f2 the line sum with exactly
                // 2, both followed by VSign. For example, VSign EUR, WithDDS 1.2345 and Quantity 2
                // print 1.2345EUR and 2.47EUR.
                String f2 = FormatPriceCurrency(MedialStockList[i].VSign);

                // The quantity mask puts a space and the Measure text after the number. The sum
                // cell is computed here as WithDDS times Quantity, not read from the data.
                Row = YSFormat("%-" + retailQuantWidth + "s%1s%-" + stkNameWidth + "s%1s%9s%1s%11s%1s%11s", new string[] {
                        str,"|",
                        MedialStockList[i].StkName, "|",
                        string.Format("{0:,0.### " + MedialStockList[i].Measure + ";,-0.### " +
                        MedialStockList[i].Measure + "}",
                        MedialStockList[i].Quantity),
                        "|",
                        string.Format(f1, MedialStockList[i].WithDDS),
                        "|",
                        string.Format(f2, MedialStockList[i].WithDDS * MedialStockList[i].Quantity) },
                        MyPrintData.NewRowsStyle == 1);
            }
            // Closing rule; this report prints no totals line.
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);
        }

        /// <summary>
        /// Печат на месять справка за конкретен ПП
        /// </summary>
        private void MakeDocValuesPPMedial()
        {
            // Same column captions and widths as MakeDocValuesMedial, so both reports keep the
            // same 78-character layout.
            String barIdColumn = string.Empty;
            String retailQuantWidth;
            String stkNameWidth;
            if (MyPrintData.BarcodeType == TNomer.nBarcode)
            {
                barIdColumn = "Баркод";
                retailQuantWidth = "13";
                stkNameWidth = "30";
            }
            else
                if (MyPrintData.BarcodeType == TNomer.nNomer)
                {
                    barIdColumn = "#";
                    retailQuantWidth = "4";
                    stkNameWidth = "39";
                }
                else
                {
                    barIdColumn = "Кат N";
                    retailQuantWidth = "13";
                    stkNameWidth = "30";
                }

            // TotalSum adds only the sums of entries that belong to the selected point, and it is
            // printed with V_SIGN after the table.
            double TotalSum = 0;

            Row = YSFormat("%+" + retailQuantWidth + "s%1s%+" + stkNameWidth +
                            "s%1s%+9s%1s%+11s%1s%+11s",
                            barIdColumn,"|", 
                            "Наименование", "|", "  К-во", "|", "  Цена ", "|", "  Сума");
            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            String str;
            // Only entries whose PP_IDNUMB equals FPPIdNumb are printed. The running number is
            // still the position in the whole list, so if entries 1 and 3 match, they print as 1
            // and 3.
            for (int i = 0; i < MedialStockList.Count; i++)
            {
                if (MedialStockList[i].PP_IDNUMB == FPPIdNumb)
                {
                    if (MyPrintData.BarcodeType == TNomer.nBarcode)
                        str = MedialStockList[i].StkBarC;
                    else
                        if (MyPrintData.BarcodeType == TNomer.nNomer)
                            str = (i + 1).ToString();
                        else
                            str = MedialStockList[i].KAT_NUMBER;

                    // Определяме масок за количество , сума и цена 
                    String f1 = FormatSinglePriceCurrency(MedialStockList[i].VSign);
                    String f2 = FormatPriceCurrency(MedialStockList[i].VSign);

                    Row = YSFormat("%-" + retailQuantWidth + "s%1s%-" + stkNameWidth + "s%1s%9s%1s%11s%1s%11s", new string[] {
                             str, "|",
                             MedialStockList[i].StkName, "|",
                            string.Format("{0:,0.### " + MedialStockList[i].Measure + ";,-0.### " + MedialStockList[i].Measure + "}",
                            MedialStockList[i].Quantity),
                            "|",
                            string.Format(f1, MedialStockList[i].WithDDS),
                            "|",
                            string.Format(f2, MedialStockList[i].WithDDS * MedialStockList[i].Quantity) },
                            MyPrintData.NewRowsStyle == 1);

                    TotalSum = TotalSum +
                        MedialStockList[i].WithDDS * MedialStockList[i].Quantity;
                }
            }
            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Обща сума
            Row = YSFormat("%-67s%11s", " Обща сума на сметката: ", string.Format("{0:,0.00;,-0.00}", TotalSum) + V_SIGN);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);
        }

        #region Загрузване на данни за падежа - LoadPayDate
        /// <summary>
        /// Зарежда datetime с дата на падежа
        /// </summary>
        /// <param name="Doc_Idnumb">id на документа</param>
        private DateTime LoadPayDate(int Doc_Idnumb)
        {
            // DateTime.MinValue stands for "no due date"; MakeDocument compares the result with it
            // to decide whether to print the due-date line.
            DateTime Result = DateTime.MinValue;
            // Reads the last pay day of a deferred payment for the given document; the placeholder
            // is bound by name on the next line.
            Query.SqlText = "SELECT OTL.LASTPAYDAY from OTLOZENOPLASHTANE OTL WHERE OTL.DOC_IDNUMB = @DOC_IDNUMB";
            Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", Doc_Idnumb);
            DataSet DataSetProd = Query.GetDataSet();
            // Only the first row counts when several exist.
            if (DataSetProd.Tables[0].Rows.Count > 0)
            {
                DataRow drow = DataSetProd.Tables[0].Rows[0];
                // The stored value is parsed from its text form with DateTime.Parse, so the result
                // depends on the current culture's date format.
                if (drow["LASTPAYDAY"] != null)
                    Result = DateTime.Parse(drow["LASTPAYDAY"].ToString());
            }
            return Result;
        }
        #endregion

        #region Документ - MakeDocument
        /// <summary>
        /// Макрос с цел да се печата документ от комбинираната фактура/
        /// </summary>
        /// <param name="InvoiceType">Тип на документа</param>
        private void MakeDocument(TDocumentType InvoiceType)
        {
            // Chooses the document title. Tax and simple invoices share one title, and a type not
            // listed here leaves it empty.
            string locDocument = string.Empty;
            switch (InvoiceType)
            {
                case TDocumentType.dtTaxInvoice:
                    {
                        locDocument = "   ФАКТУРА";
                        break;
                    }
                case TDocumentType.dtProformaInvoice:
                    {
                        locDocument = "   ПРОФОРМА ФАКТУРА";
                        break;
                    }
                case TDocumentType.dtSimpleInvoice:
                    {
                        locDocument = "   ФАКТУРА";
                        break;
                    }
                case TDocumentType.dtStockVoucher:
                    {
                        locDocument = "   СТОКОВА РАЗПИСКА";
                        break;
                    }

            }

            // An order replaces whatever title was chosen.
            if (MyPrintData.Doc_IsOrder)
                locDocument = "  ЗАЯВКА";


            // Number, title and issue date in columns 26, 20 and 32 wide, 78 characters in all.
            // ExchangeBlankChar is applied to the document number before printing.
            Row = YSFormat("%-26s%+20s%32s",
                   " N " + GlobalFunctions.ExchangeBlankChar(MyPrintData.DocNumb), locDocument,
                   "Дата на издаване: " + MyPrintData.OutDate.ToString("dd.MM.yyyy г."));

            // The tax event date line is right-aligned to 78 characters, with its value passed to
            // YSFormat as a list.
            List<string> list1 = new List<string>();
            list1.Add("Дата на ВДС: " + MyPrintData.PublishDate.ToString("dd.MM.yyyy г."));
            Row = YSFormat("%78s", list1);


            // The original mark prints only for the three invoice types, and only when both
            // PrintOriginall and OriginalF are set.
            switch (InvoiceType)
            {
                case TDocumentType.dtSimpleInvoice:
                case TDocumentType.dtTaxInvoice:
                case TDocumentType.dtProformaInvoice:
                    {
                        if (MyPrintData.PrintOriginall)
                            if (MyPrintData.OriginalF)
                            {
                                Row = YSFormat("%+78s%", "ОРИГИНАЛ");
                            }
                        break;
                    }
            }


            // Начертаваме чертата
            Row = DupeString("-", 78);
            // This rule has a fixed 78 characters, while most later rules use CharsPerRow.
            DosFile.Add(Row);



            // Two-column block of 38 + 1 + 39 characters: partner data on the left, the own firm
            // from ObjInfo on the right. The title row passes an empty middle cell, so it has no
            // '|'.
            Row = YSFormat("%-38s%1s%-39s",
                " Получена от:          ",
                string.Empty,
                " Издадена от:          ");

            // The partner's firm name is printed even when PrintPartnerInfo is not valid; the
            // left-side fields below are blanked in that case.
            Row = YSFormat("%-38s%1s%-39s",
                " Фирма: " + PrintPartnerInfo.SB_FIRMNAME + string.Empty,
                "|",
                " Фирма: " + dataModule.ObjInfo.FirmName + string.Empty);

            string tmpString = string.Empty;
            // tmpString is reused for each left-side field and set to empty whenever the partner
            // info is not valid.
            if (PrintPartnerInfo.IsValid())
                tmpString = PrintPartnerInfo.SB_FIRMADDR;
            else
                tmpString = string.Empty;
            Row = YSFormat("%-38s%1s%-39s",
                " Адрес: " + tmpString + string.Empty,
                "|",
                " Адрес: " + dataModule.ObjInfo.FirmAddr + string.Empty);
            if (PrintPartnerInfo.IsValid())
                tmpString = PrintPartnerInfo.SB_FIRMBULSTAT;
            else
                tmpString = string.Empty;
            Row = YSFormat("%-38s%1s%-39s",
                " ИД. N: " + tmpString + string.Empty,
                "|",
                " ИД. N: " + dataModule.ObjInfo.FirmBulStat + string.Empty);
            if (PrintPartnerInfo.IsValid())
                tmpString = PrintPartnerInfo.SB_FIRMDANNUMB;
            else
                tmpString = string.Empty;

            Row = YSFormat("%-38s%1s%-39s",
                " ДДС/VAT N: " + tmpString + string.Empty,
                "|",
                " ДДС/VAT N: " + dataModule.ObjInfo.FirmDanNumber + string.Empty);
            if (PrintPartnerInfo.IsValid())
                tmpString = PrintPartnerInfo.SB_FIRMPHONE;
            else
                tmpString = string.Empty;
            Row = YSFormat("%-38s%1s%-39s",
                " Тел. : " + tmpString + string.Empty,
                "|",
                " Тел. : " + dataModule.ObjInfo.FirmPhone + string.Empty);
            // The sub-object and its address come from MyPrintData: SubObject1 and SubAdress1 on
            // the left, SubObject2 and SubAdress2 on the right. The left ones are still blanked by
            // the partner validity check.
            if (PrintPartnerInfo.IsValid())
                tmpString = MyPrintData.SubObject1;
            else
                tmpString = string.Empty;
            Row = YSFormat("%-38s%1s%-39s",
                " М.сд.: " + tmpString + string.Empty,
                "|",
                " М.сд.: " + MyPrintData.SubObject2 + string.Empty);
            if (PrintPartnerInfo.IsValid())
                tmpString = MyPrintData.SubAdress1;
            else
                tmpString = string.Empty;
            Row = YSFormat("%-38s%1s%-39s",
                " Адрес: " + tmpString + string.Empty,
                "|",
                " Адрес: " + MyPrintData.SubAdress2 + string.Empty);
            if (PrintPartnerInfo.IsValid())
                tmpString = PrintPartnerInfo.SB_MOLNAME;
            else
                tmpString = string.Empty;
            Row = YSFormat("%-38s%1s%-39s",
                " МОЛ  : " + tmpString + string.Empty,
                "|",
                " МОЛ  : " + dataModule.ObjInfo.FIRMMOL + string.Empty);


            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);


            // The bank table has columns of 33, 22 and 10 characters plus two separators. The
            // header is centred and the data row left-justified.
            Row = YSFormat("%+33s%1s%+22s%1s%+10s",
                "IBAN",
                "|",
                "Банка",
                "|",
                "BIC");

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Stock vouchers print BankStockRazpiskaInfo and all other types print BankFacktInfo.
            // These rows pass false instead of the NewRowsStyle flag.
            if (InvoiceType == TDocumentType.dtStockVoucher)
            {
                Row = YSFormat("%-33s%1s%-22s%1s%-10s", new string[] {
                    dataModule.BankStockRazpiskaInfo.B_BANKACCOUNTIN,
                    "|",
                    dataModule.BankStockRazpiskaInfo.B_BANKNAMEIN,
                    "|",
                    dataModule.BankStockRazpiskaInfo.B_BANKCODEIN },
                    false);
            }
            else
            {
                Row = YSFormat("%-33s%1s%-22s%1s%-10s", new string[] {
                    dataModule.BankFacktInfo.B_BANKACCOUNTIN,
                    "|",
                    dataModule.BankFacktInfo.B_BANKNAMEIN,
                    "|",
                    dataModule.BankFacktInfo.B_BANKCODEIN },
                    false);
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // MakeDocValues writes the total quantity into rSoldArtCount through ref. Tax and
            // proforma invoices share MakeDocValuesTaxInvoice, and any type not listed goes to
            // MakeDocValues.
            double rSoldArtCount = 0;
            switch (InvoiceType)
            {
                case TDocumentType.dtTaxInvoice:
                case TDocumentType.dtProformaInvoice:
                    MakeDocValuesTaxInvoice();
                    break;
                case TDocumentType.dtSimpleInvoice:
                    MakeDocValuesSimpleInvoice();
                    break;
                case TDocumentType.dtStockVoucher:
                    MakeDocValues(InvoiceType, ref rSoldArtCount);
                    break;
                default:
                    MakeDocValues(InvoiceType, ref rSoldArtCount);
                    break;
            }
            

            // Only stock vouchers print the amount in words here, because the invoice tables print
            // their own. Agent and seller lines appear only when not empty, and one rule follows
            // when either was printed.
            switch (InvoiceType)
            {
                case TDocumentType.dtStockVoucher :
                    Row = YSFormat("%-78s", " Словом : " + GlobalFunctions.TransformNumberToString(MyPrintData.CashSum, V_SIGN, string.Empty));
                    // Начертаваме чертата
                    Row = DupeString("-", CharsPerRow);
                    DosFile.Add(Row);

                    if (SpecialDocumentDetails.AgentName != string.Empty)
                    {
                        Row = YSFormat("%-38s%1s%-39s",
                            " Търговски представител: ",
                            "|",
                            SpecialDocumentDetails.AgentName);
                    }

                    if (SpecialDocumentDetails.SellerName != string.Empty)
                    {
                        Row = YSFormat("%-38s%1s%-39s",
                            " Пласьор: ",
                            "|",
                            SpecialDocumentDetails.SellerName);
                    }
                    if (SpecialDocumentDetails.AgentName != string.Empty || SpecialDocumentDetails.SellerName != string.Empty)
                    {
                        Row = DupeString("-", CharsPerRow);
                        DosFile.Add(Row);
                    }
                    break;
            }

            // Builds the payment text. PayType 10 prints "по банков път". Otherwise PayType_Info 0
            // and 1 print "в брой"; 2 prints "в брой и " plus the card or voucher name chosen by
            // ADD_PAYTYPE 1 to 3; and 3 prints only that name. So PayType_Info 2 with ADD_PAYTYPE
            // 2 gives "в брой и дебитна карта". Any other combination leaves "в брой и "
            // unfinished or the text empty.
            string PayMethodName = string.Empty;

            if (MyPrintData.PayType == 10)
            {
                PayMethodName = "по банков път";
            }
            else
            {
                if (MyPrintData.PayType_Info == 0)
                {
                    PayMethodName = "в брой";
                }
                else if (MyPrintData.PayType_Info == 1)
                {
                    PayMethodName = "в брой";
                }
                else if (MyPrintData.PayType_Info == 2)
                {
                    PayMethodName = "в брой и ";

                    switch (MyPrintData.ADD_PAYTYPE)
                    {
                        case 1:
                            PayMethodName += "кредитна карта"; break;
                        case 2:
                            PayMethodName += "дебитна карта"; break;
                        case 3:
                            PayMethodName += "ваучер"; break;
                    }
                }
                else if (MyPrintData.PayType_Info == 3)
                {
                    switch (MyPrintData.ADD_PAYTYPE)
                    {
                        case 1:
                            PayMethodName = "Плащане с кредитна карта"; break;
                        case 2:
                            PayMethodName = "Плащане с дебитна карта"; break;
                        case 3:
                            PayMethodName = "Плащане с ваучер"; break;
                    }
                }
            }

            // Any exception raised while formatting the payment row is written to logFile, and
            // printing continues with the next row.
            try
            {
                Row = YSFormat("%-38s%1s%-39s",
                    string.Empty,
                    "|",
                    " Платено: " + PayMethodName + string.Empty);

            }
            catch
            {
                logFile.Add("Грешка : DosPrint - outdate DateTimeToStr, Дата във формат със плаваща запетая :" + MyPrintData.OutDate.ToString());
            }


            // Signature block: the issuer named by SubMolName on the left, and the user who
            // compiled the document on the right.
            Row = YSFormat("%-38s%1s%-39s",
                   " От: ",
                   "|",
                   " Съставил документа: ");

            Row = YSFormat("%-38s%1s%-39s",
                   " " + MyPrintData.SubMolName,
                   "|",
                   " " + MyPrintData.UserName);
            Row = YSFormat("%-38s%1s%-39s",
                   string.Empty,
                   "|",
                   string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " Подпис:..................",
                "|",
                " Подпис:..................");

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // The due-date line appears only when LoadPayDate found a row. Because LoadPayDate
            // runs its own query, it also replaces Query.SqlText.
            DateTime PayDateTime = LoadPayDate(MyPrintData.DOC_IDNUMB);
            if (PayDateTime != DateTime.MinValue)
            {
                Row = YSFormat("%-78s",
                    " Дата на падеж: " + PayDateTime.ToString("dd.MM.yyyy г."));
            }

            Row = YSFormat("%-78s",
                " Забележка: " + MyPrintData.Descr);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Balance block. It is skipped for orders and printed only when aSaldoFlag is set and
            // the old and new balances differ. Four cells of 21, 19, 19 and 19 characters show the
            // old balance, the document total CashSum, the paid amount and the new balance.
            if (!MyPrintData.Doc_IsOrder)
            {

                double PayedSum = MyPrintData.PayedMoney1;
                double SumaPoSmetka = MyPrintData.CashSum;
                double RemainingSum = MyPrintData.aNewSaldo1;
                if (MyPrintData.aSaldoFlag && (MyPrintData.aOldSaldo1 != MyPrintData.aNewSaldo1))
                {
                    Row = YSFormat("%-21s%-19s%-19s%-19s",
                       "   Старо салдо: ",
                       " Сума по сметка: ",
                       " Платени: ",
                       " Ново салдо: ");
                    Row = YSFormat("%-21s%-19s%-19s%-19s", "   " + string.Format(MainValutaFmtShort, MyPrintData.aOldSaldo1),
                         " " + string.Format(MainValutaFmtShort, SumaPoSmetka), " " + string.Format(MainValutaFmtShort, PayedSum), " " + string.Format(MainValutaFmtShort, RemainingSum));

                    // Начертаваме чертата
                    Row = DupeString("-", 78);
                    DosFile.Add(Row);
                }
            }

            // Footer text, then EndLines rows that each hold a single space; for example, EndLines
            // 3 adds three such rows.
            Row = YSFormat("%-78s", " Програма \"Търговия\".                                     www.program.example");
            for (int x = 1; x <= EndLines; x++)
            {
                Row = " ";
                DosFile.Add(Row);
            }
        }
        #endregion

        #region AddCol
        /// <summary>
        /// Builds one column descriptor and its sum field. WholeWidth is the running start
        /// position: with WholeWidth 20 and Width 10, the sum field starts at 20 and WholeWidth
        /// becomes 30. PriceIndex and SumIndex start at -1. The first price or sum field name sets
        /// them to Cols.Count - 1, and any later one sets -2.
        /// </summary>
        private void AddCol(ref int WholeWidth, ref int PriceIndex, ref int SumIndex,
            string FieldName, string FieldCaption, int Width, TAlignment Alignment,
            string DisplayFormat, bool HasSum, bool Expression)
        {
            TSKColumnInfo ColInfo = new TSKColumnInfo();
            TSumField SumField = new TSumField();
            ColInfo.Width = Width;
            ColInfo.FieldName = FieldName;
            ColInfo.FieldCaption = FieldCaption;
            ColInfo.Expression = Expression;
            ColInfo.Alignment = Alignment;
            ColInfo.Sum = HasSum;
            ColInfo.Mask = DisplayFormat;

            SumField.ColInfo = ColInfo;
            SumField.StartPos = WholeWidth;
            SumField.Value = 0;

            WholeWidth = WholeWidth + Width;

            // Recognises price fields by name. A second price field turns PriceIndex into -2,
            // which marks more than one price column.
            if (FieldName == "STK_SUM" || FieldName == "SR_CENA" ||
                FieldName == "STK_LASTBUYPRICE" || FieldName == "STK_BASICBUYPRICE" ||
                FieldName == "STK_SELLPRICE" || FieldName == "STK_SELLPRICE_2" ||
                FieldName == "STK_SELLPRICE_3")
            {
                if (PriceIndex == -1)
                    PriceIndex = Cols.Count - 1;
                else
                    PriceIndex = -2;
            }
            // Same rule for sum columns, through SumIndex.
            if (FieldName == "Suma_Dostavna" || FieldName == "Suma_Sredna" ||
                FieldName == "Suma_LASTBUYPRICE" || FieldName == "Suma_BASICBUYPRICE" ||
                FieldName == "Suma_Pyrva" || FieldName == "Suma_Vt||a" || FieldName == "Suma_Treta")
            {
                if (SumIndex == -1)
                    SumIndex = Cols.Count - 1;
                else
                    SumIndex = -2;
            }
        }
        /// <summary>
        /// The shorter overloads fill in defaults: Expression false, then HasSum false, then an
        /// empty DisplayFormat.
        /// </summary>
        private void AddCol(ref int WholeWidth, ref int PriceIndex, ref int SumIndex, string FieldName,
            string FieldCaption, int Width, TAlignment Alignment, string DisplayFormat, bool HasSum)
        {
            AddCol(ref WholeWidth, ref PriceIndex, ref SumIndex, FieldName, FieldCaption, Width,
                Alignment, DisplayFormat, HasSum, false);
        }

        private void AddCol(ref int WholeWidth, ref int PriceIndex, ref int SumIndex, string FieldName,
            string FieldCaption, int Width, TAlignment Alignment, string DisplayFormat)
        {
            AddCol(ref WholeWidth, ref PriceIndex, ref SumIndex, FieldName, FieldCaption, Width,
                Alignment, DisplayFormat, false, false);
        }

        private void AddCol(ref int WholeWidth, ref int PriceIndex, ref int SumIndex, string FieldName,
            string FieldCaption, int Width, TAlignment Alignment)
        {
            AddCol(ref WholeWidth, ref PriceIndex, ref SumIndex, FieldName, FieldCaption, Width,
            Alignment, string.Empty, false, false);
        }

        #endregion

        #region FillColsMass
        private void FillColsMas(TSKType RazpiskaType)
        {

        }
        #endregion

        #region MakeConsignmentProt
        /// <summary>
        /// Consignment protocol. It uses the same partner/firm block as MakeDocument, but partner
        /// fields are printed without the IsValid check. The bank row takes the firm's own ObjInfo
        /// account with the label "Осн.", and MakeDocValuesConsignmentProt prints the table.
        /// </summary>
        public override void MakeConsignmentProt()
        {
            string DocName = "КОНСИГНАЦИОНЕН ПРОТОКОЛ";
            // The date uses DateTime.ToString() with no format, so it includes the time and
            // follows the current culture. The header widths are 26+24+28 = 78.
            Row = YSFormat("%-26s%+24s%28s", " N " + GlobalFunctions.ExchangeBlankChar(MyPrintData.DocNumb),
            DocName, "Дата на д-та: " + MyPrintData.PublishDate.ToString());

            // Начертаваме чертата
            Row = DupeString("-", 78);
            DosFile.Add(Row);

            Row = YSFormat("%-38s%1s%-39s",
                " Получена от:          ",
                string.Empty,
                " Издадена от:          ");

            Row = YSFormat("%-38s%1s%-39s",
                " Фирма: " + PrintPartnerInfo.SB_FIRMNAME + string.Empty,
                "|",
                " Фирма: " + dataModule.ObjInfo.FirmName + string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " Адрес: " + PrintPartnerInfo.SB_FIRMADDR + string.Empty,
                "|",
                " Адрес: " + dataModule.ObjInfo.FirmAddr + string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " ИД. N: " + PrintPartnerInfo.SB_FIRMBULSTAT + string.Empty,
                "|",
                " ИД. N: " + dataModule.ObjInfo.FirmBulStat + string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " ДДС/VAT N: " + PrintPartnerInfo.SB_FIRMDANNUMB + string.Empty,
                "|",
                " ДДС/VAT N: " + dataModule.ObjInfo.FirmDanNumber + string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " Тел. : " + PrintPartnerInfo.SB_FIRMPHONE + string.Empty,
                "|",
                " Тел. : " + dataModule.ObjInfo.FirmPhone + string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " М.сд.: " + MyPrintData.SubObject1 + string.Empty,
                "|",
                " М.сд.: " + MyPrintData.SubObject2 + string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " Адрес: " + MyPrintData.SubAdress1 + string.Empty,
                "|",
                " Адрес: " + MyPrintData.SubAdress2 + string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " МОЛ  : " + PrintPartnerInfo.SB_MOLNAME + string.Empty,
                "|",
                " МОЛ  : " + dataModule.ObjInfo.FIRMMOL + string.Empty);


            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);


            // Widths 10+1+33+1+22+1+10 = 78 characters; the first column holds the row label.
            Row = YSFormat("%+10s%1s%+33s%1s%+22s%1s%+10s",
                " ",
                "|",
                "IBAN",
                "|",
                "Банка",
                "|",
                "BIC");

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);


            Row = YSFormat("%-10s%1s%-33s%1s%-22s%1s%-10s", new string[] {
                "Осн.",
                "|",
                dataModule.ObjInfo.BANKACCOUNT1,
                "|",
                dataModule.ObjInfo.BANKNAME,
                "|",
                dataModule.ObjInfo.BANKCODE },
                false);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Prints the item table and per-currency totals; the table reads fP_Consign_Type and
            // fPrintExtendedStyle to choose its queries.
            MakeDocValuesConsignmentProt();

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);
            Row = YSFormat("%-38s%1s%-39s",
                " От: ",
                "|",
                " Съставил документа: ");

            Row = YSFormat("%-38s%1s%-39s",
                " " + MyPrintData.SubMolName,
                "|",
                " " + MyPrintData.UserName);
            Row = YSFormat("%-38s%1s%-39s",
                string.Empty,
                "|",
                string.Empty);
            Row = YSFormat("%-38s%1s%-39s",
                " Подпис:..................",
                "|",
                " Подпис:..................");

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            Row = YSFormat("%-78s", " Забележка: " + MyPrintData.Descr);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            Row = YSFormat("%-78s", " Програма \"Търговия\".                                     www.program.example");
            for (int x = 1; x <= EndLines; x++)
            {
                Row = " ";
                DosFile.Add(Row);
            }
        }

        #endregion

        #region MakeVoucher
        /// <summary>
        /// Simple receipt with a header of 22+28+28 characters. It prints the item table through
        /// MakeDocValues, the total quantity and CashSum, the amount in words, the compiling user
        /// and the footer.
        /// </summary>
        public override void MakeVoucher()
        {
            Row = YSFormat("%-22s%+28s%28s",
                "N " + MyPrintData.DocNumb, "РАЗПИСКА",
                "Дата на д-та: " + MyPrintData.PublishDate.ToString("dd.MM.yyyy"));
            Row = DupeString("--------", 10);
            DosFile.Add(Row);

            double rSoldArtCount = 0;
            // dtVoucher is not dtStockVoucher, so MakeDocValues takes its generic branch: prices
            // with or without VAT, and no totals line of its own.
            MakeDocValues(TDocumentType.dtVoucher, ref rSoldArtCount);

            // rSoldArtCount now holds the summed quantity, and the amount is CashSum followed by
            // V_SIGN. The widths are 18+34+2+14+10 = 78.
            Row = YSFormat("%-18s%34s%2s%-14s%10s",
                " Общо артикули: ",
                string.Format("{0:,0.###;,-0.###}", rSoldArtCount),
                "|",
                " Общо: ",
                string.Format("{0:,0.00#;,-0.00#}", MyPrintData.CashSum) + V_SIGN);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            Row = YSFormat("%-78s", " Словом: " +
                GlobalFunctions.
                TransformNumberToString(MyPrintData.CashSum, V_SIGN, string.Empty));

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            Row = YSFormat("%-78s", " Съставил документа: ");
            Row = YSFormat("%-78s", MyPrintData.UserName);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            Row = YSFormat("%-78s",
                " Програма \"Търговия\".                                     www.program.example");

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Adds EndLines rows holding a single space after the footer rule.
            for (int i = 1; i <= EndLines; i++)
            {
                Row = " ";
                DosFile.Add(Row);
            }
        }
        #endregion


        #region MakeOtherDocuments  - макро процедури
        /// <summary>
        /// Печатане на Фактура
        /// </summary>
        public override void MakeTaxInvoice()
        {
            // Tax, simple and proforma invoices and stock vouchers all print through MakeDocument
            // with their document type.
            MakeDocument(TDocumentType.dtTaxInvoice);
        }

        /// <summary>
        /// Печатане на опростена Фактура
        /// </summary>
        public override void MakeSimpleInvoice()
        {
            MakeDocument(TDocumentType.dtSimpleInvoice);
        }

        /// <summary>
        /// Печатане на Проформа Фактура
        /// </summary>
        public override void MakeProformaInvoice()
        {
            MakeDocument(TDocumentType.dtProformaInvoice);
        }

        /// <summary>
        /// Печатане на Стокова разписка
        /// </summary>
        public override void MakeStockVoucher()
        {
            MakeDocument(TDocumentType.dtStockVoucher);
        }

        /// <summary>
        /// Печатане на складова разписка
        /// </summary>
        public override void MakeSkladVoucher()
        {
            // Both warehouse voucher kinds print through MakeSkladVoucherNew, which reads the
            // document type from the database itself.
            MakeSkladVoucherNew();
        }

        /// <summary>
        /// Печатане на складова разписка за трансфер
        /// </summary>
        public override void MakeTransferSkladVoucher()
        {
            MakeSkladVoucherNew();
        }

        public override void MakeSkladVoucherNew()
        {
            // Reads the document type and subtype, the source and target storage names, the
            // voucher kind VID and the description. Without a matching row these stay empty or 0,
            // and the storage block falls through to its last branch.
            Query.SqlText = "SELECT D.P_DOCTYPE, D.P_DOCSUBTYPE, " +
                "S1.SUB_NAME FROM_SKLAD, S2.SUB_NAME TO_SKLAD, SK.VID, D.DESCRIPTION " +
                "FROM DOC D " +
                "LEFT JOIN SUBOBJ S1 ON (D.SUB_ID = S1.SUB_ID)" +
                "LEFT JOIN SUBOBJ S2 ON (D.TRANSFERSUB_ID = S2.SUB_ID)" +
                "LEFT JOIN SKRAZPISKA SK ON (D.STK_IDNUMB = SK.DOC_IDNUMB)" +
                "WHERE D.STK_IDNUMB = :DOC_IDNUMB";
            Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", MyPrintData.DOC_IDNUMB);

            DataRowCollection Rows = Query.GetDataRows();
            string Descr = string.Empty;
            string SubName = string.Empty;
            string TransferSubName = string.Empty;
            int FDocType = 0;
            int VID = 0;
            int DocSubType = 0;
            if (Rows.Count > 0)
            {
                DataRow drow = Rows[0];
                Descr = drow["DESCRIPTION"].ToString();
                SubName = drow["FROM_SKLAD"].ToString();
                TransferSubName = drow["TO_SKLAD"].ToString();
                FDocType = GetInt(drow, "P_DOCTYPE");
                VID = GetInt(drow, "VID");
                DocSubType = GetInt(drow, "P_DOCSUBTYPE");
            }

            string headerRow = string.Empty;

            // The voucher number is printed only when SKRazpiskaNumberPrint is set; the title
            // comes from SKRazpiskaName.
            if (dataModule.SKRazpiskaNumberPrint)
                headerRow = " N  " + SpecialDocumentDetails.SkladVoucherNumber;
            else
                headerRow = string.Empty;

            Row = YSFormat("%-24s%-26s%-28s", headerRow, dataModule.SKRazpiskaName,
               "Дата на д-та:" + MyPrintData.PublishDate.ToString());
            // VID 1 and 2 add a subtitle line; any other value adds nothing.
            if (VID == 1)
            {
                Row = YSFormat("%-23s%-24s%-31s", string.Empty,
                    "  зачисляване на стока", string.Empty);
            }
            else
                if (VID == 2)
                {
                    Row = YSFormat("%-23s%-24s%-31s", string.Empty,
                        "  изписване на стока", string.Empty);
                }

            // Начертаваме чертата
            Row = DupeString("-", 80);
            DosFile.Add(Row);




            string firmAddress = string.Empty;
            // firmAddress stays empty unless the partner info is valid.
            if (PrintPartnerInfo.IsValid())
                firmAddress = PrintPartnerInfo.SB_FIRMADDR;
            // FDocType 20 to 38 prints the source storage and the partner as receiver. 43 and 42
            // print both storage names under different labels. Every other value prints the target
            // storage with the partner as issuer.
            if ((FDocType > 19) && (FDocType < 39))
            {
                Row = YSFormat("%-38s%1s%-39s",
                    " Изписване на стока от:",
                    "|",
                    " Получена от:          ");
                Row = YSFormat("%-38s%1s%-39s",
                    " " + SubName + string.Empty,
                    "|",
                    " Фирма: " + PrintPartnerInfo.SB_FIRMNAME + string.Empty);
                Row = YSFormat("%-38s%1s%-39s",
                    " " + string.Empty,
                    "|",
                    " Адрес: " + firmAddress + string.Empty);
            }
            else if (FDocType == 43)
            {
                Row = YSFormat("%-38s%1s%-39s", " Изписване на стока от:", "|",
                    " Доставена в склад:    ");
                Row = YSFormat("%-38s%1s%-39s", " " + SubName, "|", " " + TransferSubName);
            }
            else if (FDocType == 42)
            {
                Row = YSFormat("%-38s%1s%-39s", " Зачисляване на стока в:", "|",
                    " Доставена от склад:    ");
                Row = YSFormat("%-38s%1s%-39s", " " + SubName, "|", " " + TransferSubName);
            }
            else
            {
                Row = YSFormat("%-38s%1s%-39s",
                    " Зачисляване на стока в:",
                    string.Empty,
                    " Издадена от:          ");
                Row = YSFormat("%-38s%1s%-39s",
                    " " + SubName,
                    "|",
                    " Фирма: " + PrintPartnerInfo.SB_FIRMNAME + string.Empty);

                if (PrintPartnerInfo.IsValid())
                    firmAddress = PrintPartnerInfo.SB_FIRMADDR;
                else
                    firmAddress = string.Empty;

                Row = YSFormat("%-38s%1s%-39s",
                    " " + string.Empty,
                    "|",
                    " Адрес: " + firmAddress + string.Empty);
            }


            // Prints the item table; the document type and subtype choose the column signs and the
            // query there.
            MakeDocValuesSkRazpiskaNew(FDocType, DocSubType, VID);

            // Widths 20+1+43+1+15 = 80 characters. The dotted rows below leave room for
            // handwritten names and signatures.
            Row = YSFormat("%-20s%1s%-43s%1s%-15s",
                " Изготвил документа:",
                string.Empty,
                MyPrintData.UserName,
                string.Empty,
                "подпис:");
            Row = DupeString(" ", CharsPerRow);
            DosFile.Add(Row);
            Row = YSFormat("%-64s%1s%-15s",
                " Преносител:................................................    ",
                string.Empty,
                "...............");
            Row = DupeString(" ", CharsPerRow);
            DosFile.Add(Row);
            Row = YSFormat("%-64s%1s%-15s",
                " Получил стоката:...........................................    ",
                string.Empty,
                "...............");

            DosFile.Add(Row);
            // The note line is added only when SKPrintNote is set.
            if (dataModule.SKPrintNote)
            {
                Row = YSFormat("%-78s",
                    " Забележка: " + MyPrintData.Descr);
                DosFile.Add(Row);
            }

            // Караме данни за туй което се счита за платено
            double PayedSum = MyPrintData.PayedMoney1;
            double SumaPoSmetka = MyPrintData.CashSum;
            double RemainingSum = MyPrintData.aNewSaldo1;

            // The balance block is printed here only for non-orders, with SKShowSaldo and
            // aSaldoFlag both set, and only when the old and new balances differ.
            if (!MyPrintData.Doc_IsOrder)
                if ((dataModule.SKShowSaldo && MyPrintData.aSaldoFlag) &&
                    (MyPrintData.aOldSaldo1 != MyPrintData.aNewSaldo1))
                {
                    // Начертаваме чертата
                    Row = DupeString("-", 78);
                    DosFile.Add(Row);

                    Row = YSFormat("%-21s%-19s%-19s%-19s",
                        "   Старо салдо: ",
                        " Сума по сметка: ",
                        " Платени: ",
                        " Ново салдо: ");
                    Row = YSFormat("%-21s%-19s%-19s%-19s", "   " + string.Format(MainValutaFmtShort, MyPrintData.aOldSaldo1),
                        " " + string.Format(MainValutaFmtShort, SumaPoSmetka),
                        " " + string.Format(MainValutaFmtShort, PayedSum),
                        " " + string.Format(MainValutaFmtShort, RemainingSum));
                }


            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);


            Row = YSFormat("%-78s", " Програма \"Търговия\".                                     www.program.example");
            for (int i = 1; i <= EndLines; i++)
            {
                Row = " ";
                DosFile.Add(Row);
            }
        }

        public override void MakeKasOrder()
        {
        }

        public override void MakeWarranty()
        {
        }

        public override void MakeMedial()
        {
        }

        public override void MakeKasovOrderOborot()
        {
        }

        public override void MakePrintPlaceMedial()
        {
        }

        public override void MakeKasaNote()
        {
        }
        #endregion
        #region  PrintConsignmentProt

        public void PrintConsignmentProt(TPrintData PrintData, int P_Consign_Type, bool PrintExtendedStyle)
        {
        }
        #endregion

        #region Преформатира в текстов вид дабл стойност, съобразно хост системата
        /// <summary>
        /// Преформатира в текстов вид дабл стойност, съобразно хост системата
        /// </summary>
        /// <param name="quantity">количество</param>
        /// <returns>Стринг</returns>
        private string FormatOther(double quantity)
        {
            // Formats with formatOther: two to three decimals in the current culture.
            return String.Format(formatOther, quantity);
        }
        /// <summary>
        /// Преформатира в текстов вид дабл стойност, съобразно хост системата
        /// </summary>
        /// <param name="quantity">количество</param>
        /// <returns>Стринг</returns>
        private string FormatQuant(double quantity)
        {
            // Formats with formatQuant: up to three decimals, none forced.
            return String.Format(formatQuant, quantity);
        }

        /// <summary>
        /// Преформатира в текстов вид дабл стойност, съобразно хост системата
        /// </summary>
        /// <param name="quantity">количество</param>
        /// <returns>Стринг</returns>
        private string FormatQuant(DataRow drow, string valueField)
        {
            // Parses the field's text with double.Parse under the current culture. An empty or
            // DBNull field gives empty text, and double.Parse then throws FormatException.
            return FormatQuant(double.Parse(drow[valueField].ToString()));
        }

        #endregion

        #region  Намира маска съобразно подължителността на десетичните знаци
        /// <summary>
        /// Намира маска съобразно подължителността на десетичните знаци
        /// </summary>
        /// <param name="currency">Валутен знак</param>
        /// <returns>Стринг с маска за единична цена</returns>
        private string FormatSinglePriceCurrency(string currency)
        {
            // Builds a unit-price format with two to four decimals and the currency text as suffix
            // in both sections. For currency EUR it returns {0:0.00##EUR;-0.00##EUR}, which prints
            // 3.14159 as 3.1416EUR and -2 as -2.00EUR. The currency text becomes part of the
            // custom format, so characters such as 0, #, '.', '%' or braces in it are read as
            // format syntax.
            string retVal = string.Format("0.00##{0};-0.00##{1}", currency, currency);
            return "{0:" + retVal + "}";
        }
        /// <summary>
        /// Форматиране на единична цена
        /// </summary>
        /// <param name="currency">Валута</param>
        /// <param name="value">Стойност</param>
        /// <returns>Форматирана единична цена</returns>
        private string FormatSinglePriceCurrency(string currency, double value)
        {
            // Applies the unit-price format to the value, so EUR and 1.5 give 1.50EUR.
            return String.Format(FormatSinglePriceCurrency(currency), value);
        }
        /// <summary>
        /// Форматиране на единична цена
        /// </summary>
        /// <param name="currency">Валута</param>
        /// <param name="value">Стойност</param>
        /// <returns>Форматирана единична цена</returns>
        private string FormatSinglePriceCurrency(DataRow drow, string valueField, string currencyField)
        {
            // Reads the currency text and parses the value text from the row, with the same
            // culture and empty-value rule as FormatQuant(DataRow, string).
            return FormatSinglePriceCurrency(drow[currencyField].ToString(),
                double.Parse(drow[valueField].ToString()));
        }
        /// <summary>
        /// Форматиране на единична цена
        /// </summary>
        /// <param name="currency">Валута</param>
        /// <param name="value">Стойност</param>
        /// <returns>Форматирана единична цена</returns>
        private string FormatSinglePriceCurrency(DataRow drow, string valueField)
        {
            // Uses the VSign column as the currency source.
            return FormatSinglePriceCurrency(drow, valueField, "VSign");
        }
        #endregion  Намира маска съобразно подължителността на десетичните знаци

        #region Намира маска съобразно подължителността на десетичните знаци
        /// <summary>
        /// Намира маска съобразно подължителността на десетичните знаци
        /// </summary>
        /// <param name="currency">Валутен знак</param>
        /// <returns>Стринг с маска за единична цена</returns>
        private string FormatPriceCurrency(string currency)
        {
            // Builds a total-price format with exactly two decimals and the currency as suffix, so
            // EUR and 2 give 2.00EUR.
            string retVal = string.Format(",0.00{0};,-0.00{1}", currency, currency);
            return "{0:" + retVal + "}";
        }
        /// <summary>
        /// Форматиране на единична цена
        /// </summary>
        /// <param name="currency">Валута</param>
        /// <param name="value">Стойност</param>
        /// <returns>Форматирана единична цена</returns>
        private string FormatPriceCurrency(string currency, double value)
        {
            // Applies the two-decimal currency format to the value.
            return String.Format(FormatPriceCurrency(currency), value);
        }
        /// <summary>
        /// Форматиране на единична цена
        /// </summary>
        /// <param name="currency">Валута</param>
        /// <param name="value">Стойност</param>
        /// <returns>Форматирана единична цена</returns>
        private string FormatPriceCurrency(DataRow drow, string valueField, string currencyField)
        {
            // Reads the currency text and parses the value from the row before formatting; an
            // empty value field throws FormatException.
            return FormatPriceCurrency(drow[currencyField].ToString(),
                double.Parse(drow[valueField].ToString()));
        }
        /// <summary>
        /// Форматиране на единична цена
        /// </summary>
        /// <param name="currency">Валута</param>
        /// <param name="value">Стойност</param>
        /// <returns>Форматирана единична цена</returns>
        private string FormatPriceCurrency(DataRow drow, string valueField)
        {
            // Uses the VSign column as the currency source.
            return FormatPriceCurrency(drow, valueField, "VSign");
        }
        #endregion

        /// <summary>
        /// Item table for stock vouchers and for the generic path used by other document types.
        /// OutAllCount receives the summed quantity of all rows. Only stock vouchers get discount
        /// handling and a totals line.
        /// </summary>
        private void MakeDocValues(TDocumentType DocType, ref double OutAllCount)
        {
            double rBazova_SDDS2 = 0;
            double rOut_otstypka = 0;
            
            string ColumnName = string.Empty;
            string ColumnNameSmall = "";
            string IntegerColumnName = "";
            string totalAmountCount = string.Empty;
            string totalSellPriceString = "";
            string id_column = "";
            string Column_Name = string.Empty;
            string discountNumber = "";
            int myCounter = -1;
            string digitString = "";
            string digitStringWithDDS = "";
            List<string> list;

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            bool printLastRow = false;
            // Stock voucher batches depend on PARTIDA_STOCKRAZ rather than PARTIDA_FAKTURA;
            // TypeFaktura 1 still gives the constant ''.
            if (TypeFaktura == 1)
                partNumber = "''";
            else
            {
                if (PARTIDA_STOCKRAZ)
                    partNumber = "SELL.PARTIDA";
                else
                    partNumber = "''";
            }


        myCounter = 1;

        printLastRow = false;
        if (MyPrintData.ExtendPrice)
        {
            ColumnName = ",0.00#;,-0.00#";
        }
        else
        {
            ColumnName = ",0.00;,-0.00";
        }

        // Stock voucher headers come in three forms: the discount layout, TypeFaktura 1 with a
        // batch column, or plain. digitStringWithDDS is the data row format that matches each
        // header; for example, the discount layout is 4+1+33+1+7+1+8+1+5+1+8+1+9 = 80.
        if (DocType == TDocumentType.dtStockVoucher)
        {
            if (ShowOtstypkaVoucher)
            {
                if (MyPrintData.BarcodeType == TNomer.nNomer)
                {
                    list = new List<string>(new string[] { "N", "|", "Наименование", "|", "К-во", "|", "Б. Цена", "|",
                        "%Отс.", "|", "Цена", "|", "Стойност" });
                    Row = YSFormat("%+4s%1s%+33s%1s%+7s%1s%+8s%1s%+5s%1s%+8s%1s%+9s", list, true);
                    // Вид на реда
                    digitStringWithDDS = "%-4s%1s%-33s%1s%7s%1s%8s%1s%5s%1s%8s%1s%9s";
                }
                else
                {
                    list = new List<string>(new string[] { "Код", "|", "Наименование", "|", "К-во", "|", "Б. Цена", "|",
                        "%Отс.", "|", "Цена", "|", "Стойност" });
                    Row = YSFormat("%+4s%1s%+33s%1s%+7s%1s%+8s%1s%+5s%1s%+8s%1s%+9s", list, true);
                    // Вид на реда
                    digitStringWithDDS = "%-4s%1s%-33s%1s%7s%1s%8s%1s%5s%1s%8s%1s%9s";
                }
            }
            else
            {
                if (TypeFaktura == 1)
                {
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                    {
                        list = new List<string>(new string[] { "N", "|", "Наименование", "|", "К-во", "|", "Партида", "|",
                            "Цена", "|", "Стойност" });
                        Row = YSFormat("%+4s%1s%+33s%1s%+8s%1s%+10s%1s%+10s%1s%+10s", list, true);
                        // Вид на реда
                        digitStringWithDDS = "%-4s%1s%-33s%1s%8s%1s%10s%1s%10s%1s%10s";
                    }
                    else
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                        {
                            list = new List<string>(new string[] { "Баркод", "|", "Наименование", "|", "К-во", "|", "Партида", "|",
                                "Цена", "|", "Стойност" });
                            Row = YSFormat("%+13s%1s%+28s%1s%+8s%1s%+9s%1s%+9s%1s%+8s", list, true);
                            // Вид на реда
                            digitStringWithDDS = "%-13s%1s%-28s%1s%8s%1s%9s%1s%9s%1s%8s";
                        }
                        else
                        {
                            list = new List<string>(new string[] { "Кат N", "|", "Наименование", "|", "К-во", "|", "Партида", "|",
                                "Цена", "|", "Стойност" });
                            Row = YSFormat("%+13s%1s%+28s%1s%+8s%1s%+9s%1s%+9s%1s%+8s", list, true);
                            // Вид на реда
                            digitStringWithDDS = "%-13s%1s%-28s%1s%8s%1s%9s%1s%9s%1s%8s";
                        }
                }
                else
                {
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                    {
                        list = new List<string>(new string[] { "N", "|", "Наименование", "|", "К-во", "|", "Цена", "|", "Стойност" });
                        Row = YSFormat("%+4s%1s%+43s%1s%+8s%1s%+10s%1s%+10s", list, true);
                        // Вид на реда
                        digitStringWithDDS = "%-4s%1s%-43s%1s%8s%1s%10s%1s%10s";
                    }
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                        {
                            list = new List<string>(new string[] { "Баркод", "|", "Наименование", "|", "К-во", "|", "Цена", "|", "Стойност" });
                            Row = YSFormat("%+13s%1s%+34s%1s%+8s%1s%+10s%1s%+10s", list, true);
                            // Вид на реда
                            digitStringWithDDS = "%-13s%1s%-34s%1s%8s%1s%10s%1s%10s";
                        }
                        else
                        {
                            list = new List<string>(new string[] { "Кат N", "|", "Наименование", "|", "К-во", "|", "Цена", "|", "Стойност" });
                            Row = YSFormat("%+13s%1s%+34s%1s%+8s%1s%+10s%1s%+10s", list, true);
                            // Вид на реда
                            digitStringWithDDS = "%-13s%1s%-34s%1s%8s%1s%10s%1s%10s";
                        }
                    }
                }
            }
        }
        else
        {
            // Generic path: digitString is the centred header format and digitStringWithDDS the
            // data format with the same widths, using 4+1+39 or 13+1+30 for code and name.
            if (MyPrintData.BarcodeType == TNomer.nNomer)
            {
                // Вид на реда
                digitString = "%+4s%1s%+39s%1s%+8s%1s%+11s%1s%+11s";
                digitStringWithDDS = "%-4s%1s%-39s%1s%8s%1s%11s%1s%11s";
                Column_Name = "N";
            }
            else
            {
                if (MyPrintData.BarcodeType == TNomer.nBarcode)
                {
                    // Вид на реда
                    digitString = "%+13s%1s%+30s%1s%+8s%1s%+11s%1s%+11s";
                    digitStringWithDDS = "%-13s%1s%-30s%1s%8s%1s%11s%1s%11s";
                    Column_Name = "Баркод";
                }
                else
                {

                    // Вид на реда
                    digitString = "%+13s%1s%+30s%1s%+8s%1s%+11s%1s%+11s";
                    digitStringWithDDS = "%-13s%1s%-30s%1s%8s%1s%11s%1s%11s";
                    Column_Name = "Кат N";
                }
            }
            list = new List<string>(new string[] { Column_Name, "|", "Наименование", "|", "К-во", "|", "Цена", "|", "Стойност" });
            Row = YSFormat(digitString, list, true);
        }

        // Начертаваме чертата
        Row = DupeString("-", CharsPerRow);
        DosFile.Add(Row);

        // Reset before the loop, so the ref argument carries only this call's total.
        OutAllCount = 0;

        string SQLText = "";

        // The finally block draws the closing rule even when the query or formatting throws,
        // unless a per-item rule was already drawn (printLastRow). The exception still propagates
        // to the caller.
        try
        {

            if (DocType == TDocumentType.dtStockVoucher)
            {
                if (MyPrintData.GroupStocks == TGroupStocks.gsGroupStocks)
                {
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                        SQLText = string.Format(SQLConst.VoucherInGroupsSQL, "' '", partNumber, "/**/");
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                            SQLText = string.Format(SQLConst.VoucherInGroupsSQL, " BC1.code ", partNumber, " BC1.code , ");
                        else
                            SQLText = string.Format(SQLConst.VoucherInGroupsSQL, " STOCKS6.KAT_NUMBER ", partNumber, " STOCKS6.KAT_NUMBER , ");
                    }
                }
                else
                {
                    SQLText = string.Format(SQLConst.VoucherNoGroupsSQL, partNumber);
                }
            }
            else
            {
                // Generic query. The quantity is negated, and the price fields are returned
                // together with the two VAT flags so the loop can choose the price. Lines whose
                // recepta_id is set to something other than 0 are left out.
                SQLText = "SELECT BC1.Code CODE, S.KAT_NUMBER, IME.OUT1 STK_NAME, M.M_NAME, " +
                    "- SB.EX_FULLQ EX_FULLQ , SB.STK_PRICE_NODDS,  SB.STK_SUM, SB.PRICE_WITHDDS, " +
                    "SB.STK_WITHDDS, SB.VSIGN " +
                    " FROM  SELLBUY SB  LEFT OUTER JOIN DOC DOC ON(DOC.STK_IDNUMB = SB.DOC_IDNUMB) " +
                    "LEFT JOIN STOCKS6 S ON (SB.STK_IDNUMB_STOCKS = S.STK_IDNUMB AND SELLBUY.RECORD_TYPE = 1)  " +
                    "LEFT JOIN STOCK_TAXES ST ON (ST.TAX_IDNUMB = SELLBUY.STK_IDNUMB_STOCKS AND STOCKS6.STK_IDNUMB IS NULL)  " +
                    "LEFT JOIN BARCODES BC ON ((BC.IDSTOCKS = SB.STK_IDNUMB_STOCKS) AND (BC.MAINCODE = 1))  " +
                    "LEFT JOIN MEASURES M ON (M.M_IDNUMB = S.STK_MEASUREIDNUMB)  " +
                    "LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = STOCKS6.STK_IDNUMB AND SB_PRICES.SB_IDNUMB = @IDFIRM)  " +
                    "LEFT JOIN ODERSTOCKNAME OSN ON (OSN.SELLBUY_IDNUMB = SB.STK_IDNUMB)  " +
                    "LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME,STOCKS6.STK_NAME) GN2 ON (1=1)  " +
                    "LEFT JOIN GETNOTEMPTY(GN2.OUT1, ST.TAX_NAME) STOCKNAME ON (1=1)  " +
                    "LEFT JOIN GETNOTEMPTY(OSN.NAME, STOCKNAME.OUT1) IME ON (1 = 1)  " +
                    "left outer join GETBARCODEPRINT(doc.stk_idnumb_selbuy, sellbuy.stk_idnumb_stocks, BARCODES.code) BC1 on (1=1) " +
                    "WHERE SB.DOC_IDNUMB = @DOC_IDNUMB AND ((SELLBUY.RECEPTA_ID = 0) OR (SELLBUY.RECEPTA_ID IS NULL))  ";
            }

            Query.SqlText = SQLText;
            Query.AddParam(FbDbType.Integer, "IDFIRM", MyPrintData.SelBuyID);
            Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", MyPrintData.DOC_IDNUMB);
            // Only the first table of the data set is read.
            DataSet DataSetProd = Query.GetDataSet();

            foreach (DataRow drow in DataSetProd.Tables[0].Rows)
            {
                // ysDataRow wraps the row for the typed reads AsString, AsDouble and AsInt.
                ysDataRow ydrow = new ysDataRow(drow);
                if (DocType == TDocumentType.dtStockVoucher)
                {
                    // Masks are built per row because currency and measure can differ between
                    // rows. ColumnNameSmall has 2 to 4 decimals with VSIGN, IntegerColumnName
                    // exactly 2 with VSIGN, and totalAmountCount up to 3 decimals with the
                    // measure, so 2.5 with m_name kg prints 2.5kg. totalSellPriceString prints the
                    // discount percentage with one decimal.
                    ColumnNameSmall = string.Format("0.00##{0};-0.00##{1}",
                        ydrow["VSIGN"].AsString(), ydrow["VSIGN"].AsString());
                    ColumnNameSmall = "{0:" + ColumnNameSmall + "}";

                    IntegerColumnName = string.Format("0.00{0};-0.00{1}",
                        ydrow["VSIGN"].AsString(), ydrow["VSIGN"].AsString());
                    IntegerColumnName = "{0:" + IntegerColumnName + "}";

                    totalAmountCount = string.Format("0.###{0};-0.###{1}",
                        ydrow["m_name"].AsString(), ydrow["m_name"].AsString());
                    totalAmountCount = "{0:" + totalAmountCount + "}";

                    totalSellPriceString = "0.#;-0.#";
                    totalSellPriceString = "{0:" + totalSellPriceString + "}";

                    // номера на реда
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                        id_column = myCounter.ToString();
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                            id_column = ydrow["Code"].AsString();
                        else
                            id_column = ydrow["KAT_NUMBER"].AsString();
                    }

                    // ShowOtstypkaVoucher prints the sold price and discount percentage. Otherwise
                    // BASICSELLACTIVE decides between sold and basic prices, as in the invoice
                    // table.
                    if (ShowOtstypkaVoucher)
                    {
                        list = new List<string>(new string[] { id_column, "|",
                            ydrow["stk_name"].AsString(), "|",
                            string.Format(totalAmountCount, ydrow["ex_fullq"].AsDouble()), "|",
                            string.Format(ColumnNameSmall, ydrow["stk_sum_basic"].AsDouble()), "|",
                            string.Format(totalSellPriceString, ydrow["pdiscount"].AsDouble()), "|",
                            string.Format(ColumnNameSmall, ydrow["STK_SUM_SELL"].AsDouble()), "|",
                            string.Format(ColumnNameSmall, ydrow["TOTAL_SELL"].AsDouble()) });
                        Row = YSFormat(digitStringWithDDS, list, MyPrintData.NewRowsStyle == 1);
                    }
                    else
                    {
                        // намираме итоговата сума
                        if (ydrow["BASICSELLACTIVE"].AsInt() == 0)
                        {
                            if (TypeFaktura == 1)
                            {
                                list = new List<string>(new string[] { id_column, "|", ydrow["stk_name"].AsString(), "|",
                                    string.Format(totalAmountCount, ydrow["ex_fullq"].AsDouble()), "|",
                                    ydrow["partida"].AsString(), "|",
                                    string.Format(ColumnNameSmall, ydrow["STK_SUM_SELL"].AsDouble()), "|",
                                    string.Format(ColumnNameSmall, ydrow["TOTAL_SELL"].AsDouble()) });
                            }
                            else
                            {
                                list = new List<string>(new string[] { id_column, "|", ydrow["stk_name"].AsString(), "|",
                                    string.Format(totalAmountCount, ydrow["ex_fullq"].AsDouble()), "|",
                                    string.Format(ColumnNameSmall, ydrow["STK_SUM_SELL"].AsDouble()), "|",
                                    string.Format(ColumnNameSmall, ydrow["TOTAL_SELL"].AsDouble()) });
                            }
                            Row = YSFormat(digitStringWithDDS, list, MyPrintData.NewRowsStyle == 1);
                        }
                        else
                        {
                            if (TypeFaktura == 1)
                            {
                                list = new List<string>(new string[] { id_column, "|", ydrow["stk_name"].AsString(), "|",
                                    string.Format(totalAmountCount, ydrow["ex_fullq"].AsDouble()), "|",
                                    ydrow["partida"].AsString(), "|",
                                    string.Format(IntegerColumnName, ydrow["stk_sum_basic"].AsDouble()), "|",
                                    string.Format(IntegerColumnName, ydrow["total_basic"].AsDouble()) });
                            }
                            else
                            {
                                list = new List<string>(new string[] { id_column, "|", ydrow["stk_name"].AsString(), "|",
                                    string.Format(totalAmountCount, ydrow["ex_fullq"].AsDouble()), "|",
                                    string.Format(IntegerColumnName, ydrow["stk_sum_basic"].AsDouble()), "|",
                                    string.Format(IntegerColumnName, ydrow["total_basic"].AsDouble()) });
                            }
                            Row = YSFormat(digitStringWithDDS, list, MyPrintData.NewRowsStyle == 1);
                            // Here any difference between total_basic and total_sell adds a
                            // discount line, because CompareTo returns 0 only for equal values.
                            // myCounter advances first so that line gets its own number.
                            if (ydrow["total_basic"].AsDouble().CompareTo(ydrow["total_sell"].AsDouble()) != 0)
                            {
                                myCounter = myCounter + 1;
                                if (MyPrintData.BarcodeType == TNomer.nNomer)
                                    discountNumber = myCounter.ToString();
                                else
                                    discountNumber = string.Empty;

                                list = new List<string>(new string[] {
                                    discountNumber, "|", "Отстъпка", "|",
                                    string.Format(totalAmountCount, ydrow["ex_fullq"].AsDouble()), "|",
                                    string.Format(IntegerColumnName,
                                    ydrow["stk_sum_sell"].AsDouble() - ydrow["stk_sum_basic"].AsDouble()), "|",
                                    string.Format(IntegerColumnName,
                                    ydrow["total_sell"].AsDouble() - ydrow["total_basic"].AsDouble()) });
                                Row = YSFormat(digitStringWithDDS, list, MyPrintData.NewRowsStyle == 1);
                            }
                        }
                    }
                    // myCounter advances once per item. rOut_otstypka adds TOTAL_SELL minus
                    // TOTAL_BASIC for every item, discounted or not.
                    myCounter = myCounter + 1;
                    rOut_otstypka = rOut_otstypka + (ydrow["TOTAL_SELL"].AsDouble() -
                        ydrow["TOTAL_BASIC"].AsDouble());
                    // Non-order stock vouchers use DosPrintStockLine for per-item rules, while the
                    // generic branch below uses DosPrintFactLine.
                    if ((MyPrintData.Doc_IsOrder & dataModule.DosPrintOrderLine) ||
                        (!MyPrintData.Doc_IsOrder & dataModule.DosPrintStockLine))
                    {
                        Row = DupeString("-", CharsPerRow);
                        DosFile.Add(Row);
                        printLastRow = true;
                    }

                }
                else
                {
                    // Намираме формата за показване и печат на единичните цени
                    if ((ydrow["price_withdds"].AsString() == "Y") || (ydrow["stk_withdds"].AsString() == "Y"))
                        rBazova_SDDS2 = ydrow["stk_sum"].AsDouble();
                    else
                        rBazova_SDDS2 = ydrow["stk_price_nodds"].AsDouble();

                    ColumnNameSmall = string.Format("0.00##{0};-0.00##{1}",
                        ydrow["VSIGN"].AsString(), ydrow["VSIGN"].AsString());
                    ColumnNameSmall = "{0:" + ColumnNameSmall + "}";

                    IntegerColumnName = string.Format("0.00{0};-0.00{1}",
                        ydrow["VSIGN"].AsString(), ydrow["VSIGN"].AsString());
                    IntegerColumnName = "{0:" + IntegerColumnName + "}";

                    totalAmountCount = string.Format("0.###{0};-0.###{1}",
                        ydrow["m_name"].AsString(), ydrow["m_name"].AsString());
                    totalAmountCount = "{0:" + totalAmountCount + "}";

                    // номера на реда
                    if (MyPrintData.BarcodeType == TNomer.nNomer)
                        id_column = (myCounter++).ToString();
                    else
                    {
                        if (MyPrintData.BarcodeType == TNomer.nBarcode)
                            id_column = ydrow["Code"].AsString();
                        else
                            id_column = ydrow["KAT_NUMBER"].AsString();
                    }

                    // The price is stk_sum when either price_withdds or stk_withdds is "Y", and
                    // stk_price_nodds otherwise. The value cell is that price times the quantity,
                    // so 2.50 and 4 print 10.00 with the row's currency.
                    list = new List<string>(new string[] { id_column, "|", ydrow["stk_name"].AsString(), "|",
                        string.Format(totalAmountCount, ydrow["ex_fullq"].AsDouble()),
                        "|", string.Format(ColumnNameSmall, rBazova_SDDS2), "|",
                        string.Format(ColumnNameSmall, rBazova_SDDS2 * ydrow["ex_fullq"].AsDouble()) });
                    Row = YSFormat(digitStringWithDDS, list, MyPrintData.NewRowsStyle == 1);
                    // A per-item rule follows when the order or invoice line setting applies;
                    // printLastRow then stops the finally block from adding another.
                    if ((MyPrintData.Doc_IsOrder & dataModule.DosPrintOrderLine) ||
                        (!MyPrintData.Doc_IsOrder & dataModule.DosPrintFactLine))
                    {
                        Row = DupeString("-", CharsPerRow);
                        DosFile.Add(Row);
                        printLastRow = true;
                    }
                }
                // OutAllCount sums the quantity of every row in both branches, so 2 and 3.5 give
                // 5.5.
                OutAllCount = OutAllCount + ydrow["ex_fullq"].AsDouble();
            }
            }
            finally
            {
                if (!printLastRow)
                {
                    Row = DupeString("-", CharsPerRow);
                    DosFile.Add(Row);
                }
            }
            // Начертаваме чертата
            if (DocType == TDocumentType.dtStockVoucher)
            {

                // Totals line for stock vouchers only. Amounts use valuta_1_sing with two decimals
                // and the quantity up to three; the value printed is MyPrintData.CashSum rather
                // than a sum of the rows.
                totalAmountCount = string.Format("0.00{0};-0.00{1}",
                    dataModule.valuta_1_sing, dataModule.valuta_1_sing);
                totalAmountCount = "{0:" + totalAmountCount + "}";

                totalSellPriceString = "0.###;-0.###";
                totalSellPriceString = "{0:" + totalSellPriceString + "}";

                if (ShowOtstypkaVoucher)
                {
                    list = new List<string>(new string[] { "Отстъпка:", string.Format(totalAmountCount, rOut_otstypka),
                        "|", "Общо артикули:", string.Format(totalSellPriceString, OutAllCount),
                        "|", "Стойност:", string.Format(totalAmountCount, MyPrintData.CashSum) });
                    Row = YSFormat("%-14s%9s%1s%14s%9s%1s%-18s%14s", list, true);
                }
                else
                {
                    list = new List<string>(new string[] { "", "", "Общо артикули:",
                        string.Format(totalSellPriceString, OutAllCount), "|", "Стойност:",
                        string.Format(totalAmountCount, MyPrintData.CashSum) });
                    Row = YSFormat("%-14s%9s%16s%9s%1s%-18s%12s", list, true);
                }

                Row = DupeString("-", CharsPerRow);
                DosFile.Add(Row);
            }
        }

        #region Update для консигнационен протокол
        /// <summary>
        /// Update для консигнационен протокол
        /// </summary>
        private void MakeDocValuesConsignmentProt()
        {
            // Consignment table queries. special drops lines whose quantity is zero unless
            // extended style is on. SQLText keeps the stored quantity and adds it to
            // BeforeConsignQ; SQLText2 negates it and subtracts. For example, before 10 and stored
            // -3 print -3 and 7 with SQLText, or 3 and 13 with SQLText2.
            string special = " and Sb.Ex_FullQ <> 0.00";
            string SQLText = "SELECT S.STK_NAME,  BC1.code, SB.Ex_FullQ " +
                " Ex_FullQ , SB.BeforeConsignQ " +
                "BeforeConsignQ, SB.STK_SUM STK_SUM, SB.VSign VSign, SB.VIDNUMB " +
                "VIDNUMB, SB.VCurs VCurs , SB.BeforeConsignQ + Sb.Ex_FullQ " +
                "AfterQ, (SB.BeforeConsignQ + Sb.Ex_FullQ) * SB.Stk_Sum Total " +
                ", (Sb.Ex_FullQ) * SB.Stk_Sum Total_Doc " +
                "FROM Sellbuy SB LEFT OUTER JOIN DOC DOC ON(DOC.STK_IDNUMB = SB.DOC_IDNUMB)" +
                "LEFT OUTER JOIN stocks6 S ON (S.STK_IDNUMB = SB.STK_IDNUMB_STOCKS) " +
                "LEFT OUTER JOIN barcodes BC ON ((BC.IDSTOCKS = SB.STK_IDNUMB_STOCKS) AND BC.MAINCODE = 1)   " +
                "left outer join GETBARCODEPRINT(doc.stk_idnumb_selbuy, sellbuy.stk_idnumb_stocks, bc.code) BC1 on (1=1)" +
                "LEFT OUTER JOIN dbvaluti DB ON (DB.V_IDNUMB = SB.VIDNUMB) " +
                "WHERE doc_idnumb = :Doc_Idnumb and (SB.recepta_id = 0 " +
                "or SB.recepta_id is null) ";
            string SQLText2 = "SELECT S.STK_NAME,         BC1.code,         -SB.Ex_FullQ Ex_FullQ ,         " +
                "SB.BeforeConsignQ BeforeConsignQ ,         SB.STK_SUM STK_SUM,         SB.VSign VSign,        " +
                " SB.VIDNUMB VIDNUMB,         SB.VCurs VCurs,         (SB.BeforeConsignQ - SB.Ex_FullQ) AfterQ,   " +
                "      (SB.BeforeConsignQ - SB.Ex_FullQ) * SB.Stk_Sum Total ,         (- Sb.Ex_FullQ) * SB.Stk_Sum Total_Doc " +
                " FROM Sellbuy SB LEFT OUTER JOIN DOC DOC ON(DOC.STK_IDNUMB = SB.DOC_IDNUMB) LEFT OUTER JOIN " +
                "stocks6 S ON (S.STK_IDNUMB = SB.STK_IDNUMB_STOCKS) " +
                " LEFT OUTER JOIN barcodes BC ON ((BC.IDSTOCKS = SB.STK_IDNUMB_STOCKS) AND BC.MAINCODE = 1)   " +
                "left outer join GETBARCODEPRINT(doc.stk_idnumb_selbuy, sellbuy.stk_idnumb_stocks, BC.code) BC1 on (1=1) " +
                "LEFT OUTER JOIN dbvaluti DB ON (DB.V_IDNUMB = SB.VIDNUMB) " +
                " WHERE doc_idnumb = :Doc_Idnumb and (SB.recepta_id = 0 or SB.recepta_id is null) ";

            // Per-currency balance queries: the price times the after-quantity, summed for one
            // VIDNUMB. SQLText3 pairs with SQLText and SQLText4 with SQLText2.
            string SQLText3 = "SELECT SUM(SB.Stk_Sum  * (SB.BeforeConsignQ + SB.Ex_FullQ)) TOTAL_PRICE," +
                               " SB.VIDNUMB, SB.VSIgn FROM Sellbuy SB " +
                               "LEFT OUTER JOIN dbvaluti DB ON (DB.V_IDNUMB = SB.VIDNUMB)" +
                               " WHERE SB.DOC_IDnumb = :DOC_IDNUMB AND SB.vidnumb = :Valuta and (SB.recepta_id = 0 or SB.recepta_id is null) GROUP BY SB.VIdnumb, VSign; ";
            string SQLText4 = "SELECT SUM(SB.Stk_Sum * (SB.BeforeConsignQ - SB.Ex_FullQ)) TOTAL_PRICE, " +
                               "SB.VIDNUMB, SB.VSIgn FROM Sellbuy SB LEFT OUTER JOIN dbvaluti DB ON (DB.V_IDNUMB = SB.VIDNUMB) " +
                               "WHERE SB.DOC_IDnumb = :DOC_IDNUMB AND SB.vidnumb = :Valuta " +
                               "and (SB.recepta_id = 0 or SB.recepta_id is null) GROUP BY SB.VIdnumb, VSign; ";



            // Начертаваме чертата
            Row = YSFormat("%+3s%1s%+30s%1s%+7s%1s%+7s%1s%+7s%1s%+9s%1s%+10s",
                    "N", "|", "Наименование", "|", "Старо", "|", "К-во", "|",
                    "Ново", "|", "Цена", "|", "Сума");

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            string SQLText0 = string.Empty;
            string SQLText00 = string.Empty;

            // fP_Consign_Type 31 chooses the negating pair of queries and 15 the direct pair; any
            // other value leaves both texts empty.
            if (fP_Consign_Type == 31)
            {
                SQLText0 = SQLText2;
                SQLText00 = SQLText4;
            }
            else
                if (fP_Consign_Type == 15)
            {
                SQLText0 = SQLText;
                SQLText00 = SQLText3;
            }

            string TmpStr = SQLText0;
            // The zero-quantity filter is appended at the very end, so the base texts must end
            // inside their WHERE clause.
            if (!fPrintExtendedStyle)
                TmpStr = TmpStr + special;
            Query.SqlText = TmpStr;
            Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", MyPrintData.DOC_IDNUMB);
            DataSet DataSetProd = Query.GetDataSet();

            String sTotalPrice = string.Empty;
            String sTotalPrice2 = string.Empty;
            String sTotalPrice3 = string.Empty;
            String sTotalPrice4 = string.Empty;
            double TotalSum = 0;
            double TotalSum2 = 0;
            double TotalSum3 = 0;
            double TotalSum4 = 0;
            // TextPosition numbers the printed lines starting from 1.
            int TextPosition = 1;

            foreach (DataRow drow in DataSetProd.Tables[0].Rows)
            {

                // Quantity cells use formatQuant and price cells the row's two-decimal currency
                // mask. FormatedString takes a mask, the row, the field name and the type.
                string digitWithStockValueString = formatQuant;
                String ColumnName = FormatPriceCurrency(drow["VSIGN"].ToString());
                String TotalPriceString = ColumnName;

                // Начертаваме чертата
                Row = YSFormat("%3s%1s%-30s%1s%7s%1s%7s%1s%7s%1s%9s%1s%10s", new string[] {
                      TextPosition.ToString(), "|", drow["STK_NAME"].ToString(),
                      "|", FormatedString(digitWithStockValueString, drow, "BEFORECONSIGNQ", FbDbType.Double),
                      "|", FormatedString(digitWithStockValueString, drow, "EX_FULLQ", FbDbType.Double),
                      "|", FormatedString(digitWithStockValueString, drow, "AFTERQ", FbDbType.Double),
                      "|", FormatedString(ColumnName, drow, "STK_SUM", FbDbType.Double),
                      "|", FormatedString(TotalPriceString, drow, "TOTAL", FbDbType.Double) },
                      MyPrintData.NewRowsStyle == 1);

                // TOTAL_DOC (this document's quantity times price) is added to one of four buckets
                // by VIDNUMB 2, 3, 4 or any other value. Each bucket keeps the first VSIGN it
                // sees; for example, two VIDNUMB 2 rows of 5 and 7 make TotalSum2 equal 12.
                switch (GetInt(drow, "VIDNUMB"))
                {
                    case 2:
                        {
                            TotalSum2 = TotalSum2 + GetDouble(drow, "TOTAL_DOC");
                            if (sTotalPrice2 == string.Empty)
                                sTotalPrice2 = drow["VSIGN"].ToString();
                            break;
                        }
                    case 3:
                        {
                            TotalSum3 = TotalSum3 + GetDouble(drow, "TOTAL_DOC");
                            if (sTotalPrice3 == string.Empty)
                                sTotalPrice3 = drow["VSIGN"].ToString();
                            break;
                        }
                    case 4:
                        {
                            TotalSum4 = TotalSum4 + GetDouble(drow, "TOTAL_DOC");
                            if (sTotalPrice4 == string.Empty)
                                sTotalPrice4 = drow["VSIGN"].ToString();
                            break;
                        }
                    default:
                        {
                            TotalSum = TotalSum + GetDouble(drow, "TOTAL_DOC");
                            if (sTotalPrice == string.Empty)
                                sTotalPrice = drow["VSIGN"].ToString();
                            break;
                        }
                }
                TextPosition = TextPosition + 1;

            }


            // Each bucket becomes text with its currency, so 12 with EUR gives 12.00EUR; a bucket
            // that saw no rows formats 0 with no sign.
            sTotalPrice = FormatPriceCurrency(sTotalPrice, TotalSum);
            sTotalPrice2 = FormatPriceCurrency(sTotalPrice2, TotalSum2);
            sTotalPrice3 = FormatPriceCurrency(sTotalPrice3, TotalSum3);
            sTotalPrice4 = FormatPriceCurrency(sTotalPrice4, TotalSum4);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            Query.SqlText = SQLText00;
            int i;
            DataRow drow2;
            // Runs the balance query once for each currency id from 1 to 4 and prints a line only
            // when that total is non-zero. Id 1 shows the default bucket, and ids 2 to 4 show
            // their own buckets.
            for (i = 1; i <= 4; i++)
            {
                Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", MyPrintData.DOC_IDNUMB);
                Query.AddParam(FbDbType.Integer, "Valuta", i);
                DataSetProd = Query.GetDataSet();

                if (DataSetProd.Tables[0].Rows.Count > 0)
                {
                    drow2 = DataSetProd.Tables[0].Rows[0];
                    if (GetDouble(drow2, "Total_Price") != 0)
                    {
                        // Widths 22+16+22+18 = 78 characters.
                        Row = YSFormat("%22s%16s%22s%18s", new string[] {
                            "Салдо на документа: ",
                            (i == 2 ? sTotalPrice2 : i == 3 ? sTotalPrice3 : i == 4 ? sTotalPrice4 : sTotalPrice),
                            "Общо конс. салдо: ",
                            FormatPriceCurrency(drow2, "Total_Price") }, false);
                    }

                }

            }
        }
        #endregion

        #region Разписка за скалд
        /// <summary>
        /// Warehouse voucher table with a pack breakdown. Its columns are
        /// 13+1+16+1+5+1+6+1+6+1+5+1+10+1+10 = 78 characters.
        /// </summary>
        private void MakeDocValuesSkRazpiska()
        {
            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            if (MyPrintData.BarcodeType == TNomer.nKatNumber)
            {
                // Начертаваме чертата
                Row = YSFormat("%+13s%1s%+16s%1s%+5s%1s%+6s%1s%+6s%1s%+5s%1s%+10s%1s%+10s",
                        "Кат N", "|", "Наименование", "|", "Опак.", "|", "Доп.бр", "|", "Общ.бр",
                        "|", "Тегло", "|", " Цена ", "|", "  Сума");
            }
            else
            {
                Row = YSFormat("%+13s%1s%+16s%1s%+5s%1s%+6s%1s%+6s%1s%+5s%1s%+10s%1s%+10s",
                    "Баркод", "|", "Наименование", "|", "Опак.", "|", "Доп.бр", "|", "Общ.бр",
                    "|", "Тегло", "|", " Цена ", "|", "  Сума");
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // QUANTITY is the stored quantity, while SUMA and WEIGHT use the negated quantity;
            // QINPACK is the stock's pieces per pack.
            string SQLText = "SELECT BC1.Code BARCODE, S.KAT_NUMBER, StockName.out1 name, SB.VSIGN VSIGN, " +
                "SB.VCURS VCURS, SB.EX_FULLQ QUANTITY, SB.STK_SUM SINGLEPRICE, -SB.EX_FULLQ*SB.STK_SUM SUMA, -SB.EX_FULLQ*S.BRUTO WEIGHT, S.STK_QUANTINPACK QINPACK " +
                "FROM SELLBUY SB LEFT OUTER JOIN DOC DOC ON(DOC.STK_IDNUMB = SB.DOC_IDNUMB)" +
                "LEFT JOIN STOCKS6 S ON (S.STK_IDNUMB = SB.STK_IDNUMB_STOCKS) LEFT JOIN BARCODES B ON (B.IDSTOCKS=SB.STK_IDNUMB_STOCKS  AND B.MainCode=1) LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = sb.STK_IDNUMB_STOCKS AND SB_PRICES.SB_IDNUMB = :IDFIRM) LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME,STOCKS6.stk_name) stockName on (1=1)   left outer join GETBARCODEPRINT(doc.stk_idnumb_selbuy, sellbuy.stk_idnumb_stocks, BARCODES.code) BC1 on (1=1)" +
                "WHERE SB.DOC_IDNUMB = :STK_IDNUMB ";


            // FDocType is not a local here. dtSkladVoucher leaves out stocks of Stk_Type 3, and
            // every other type leaves out lines whose recepta_id is set to something other than 0.
            if (FDocType != TDocumentType.dtSkladVoucher)
                SQLText = SQLText + "and ((sellbuy.recepta_id = 0) or (sellbuy.recepta_id is null))";
            else
                SQLText = SQLText + " and (S.Stk_Type <> 3) ";

            // order by 1 sorts by the first selected column, the printed code.
            if (dataModule.SKSortByCode)
                SQLText = SQLText + " order by 1";

            Query.SqlText = SQLText;
            Query.AddParam(FbDbType.Integer, "STK_IDNUMB", MyPrintData.DOC_IDNUMB);
            Query.AddParam(FbDbType.Integer, "IDFIRM", MyPrintData.SelBuyID);

            double TotalPackCount = 0;
            double TotalPackInPack = 0;
            double TotalArtCountInPack = 0;
            double TotalWeightInPack = 0;
            double TotalSumInPack = 0;

            foreach (DataRow drow in Query.GetDataRows())
            {
                int PackCount = 0;
                int ArtCountInPack = 0;
                // With QINPACK set, PackCount is the floor of quantity over pieces per pack, and
                // ModFloat of the same pair gives ArtCountInPack. Floor rounds down, so 25 over 12
                // gives 2 and -25 over 12 gives -3. Without QINPACK every piece counts as loose,
                // converted by GetInt.
                if (GetDouble(drow, "QINPACK") != 0)
                {
                    PackCount = (int)Math.Floor(GetDouble(drow, "QUANTITY") / GetDouble(drow, "QINPACK"));
                    ArtCountInPack = ModFloat((GetDouble(drow, "QUANTITY")), GetDouble(drow, "QINPACK"));
                }
                else
                {
                    PackCount = 0;
                    ArtCountInPack = GetInt(drow, "QUANTITY");
                }

                string tempColumnString = string.Empty;
                if (MyPrintData.BarcodeType == TNomer.nKatNumber)
                    tempColumnString = drow["KAT_NUMBER"].ToString();
                else
                {
                    tempColumnString = drow["BARCODE"].ToString();

                }

                // Начертаваме чертата
                Row = YSFormat("%-13s%1s%-16s%1s%5s%1s%6s%1s%6s%1s" +
                        "%5s%1s%10s%1s%10s", new string[] {
                        tempColumnString, "|",
                        drow["NAME"].ToString(), "|",
                        FormatQuant(-PackCount), "|",
                        FormatQuant(-ArtCountInPack), "|",
                        FormatedString(formatQuant, drow, "Quantity", FbDbType.Double), "|",
                        FormatedString(formatQuant, drow, "WEIGHT", FbDbType.Double), "|",
                        FormatSinglePriceCurrency(drow, "SINGLEPRICE"), "|",
                        FormatPriceCurrency(drow, "SUMA") },
                        MyPrintData.NewRowsStyle == 1);

                // Totals are summed as read and printed negated in the totals row, except the sum,
                // which is printed as it is.
                TotalPackCount = TotalPackCount + PackCount;
                TotalPackInPack = TotalPackInPack + ArtCountInPack;
                TotalArtCountInPack = TotalArtCountInPack + GetDouble(drow, "Quantity");
                TotalWeightInPack = TotalWeightInPack + GetDouble(drow, "WEIGHT");
                TotalSumInPack = TotalSumInPack + GetDouble(drow, "SUMA");
            }
            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Totals row: the pack, loose, quantity and weight totals are negated to match the
            // negated row cells, the price cell stays empty, and the sum is printed with up to two
            // decimals.
            Row = YSFormat("%-13s%1s%-16s%1s%5s%1s%6s%1s%6s%1s%5s%1s%10s%1s%10s",
                   "", "",
                   "Oбщи суми:", "|",
                   string.Format(formatQuant, -TotalPackCount), "|",
                   string.Format(formatQuant, -TotalPackInPack), "|",
                   string.Format(formatQuant, -TotalArtCountInPack), "|",
                   string.Format(formatQuant, -TotalWeightInPack), "|",
                   "", "|",
                   string.Format("{0:,0.##;,-0.##}", TotalSumInPack));
            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);
        }
        #endregion
        #region Разписка за трансфер
        /// <summary>
        /// Transfer voucher table. Izpisvane sets QSign to -1, which flips the signs of quantities
        /// and sums. BuyPriceType 1 to 4 picks the unit price field and its matching sum field; any
        /// other value leaves both names empty.
        /// </summary>
        private void MakeDocValuesTransferSkRazpiska(bool Izpisvane)
        {
            double TotalSum;
            double TotalFDocKATNumberCount;
            string VDDSSign;
            string KATNumber = string.Empty;

            int TextPosition;

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            string FldSumColumn = string.Empty;
            string FldSum2Column = string.Empty;

            int QSign;
            if (Izpisvane == true)
                QSign = -1;
            else
                QSign = 1;

            if (MyPrintData.BarcodeType == TNomer.nKatNumber)
            {
                // Widths 13+1+36+1+5+1+11+1+11 = 80 characters.
                Row = YSFormat("%+13s%1s%+36s%1s%+5s%1s%+11s%1s%+11s%",
                    "Кат N", "|", "Наименование", "|", "К-во", "|", " Цена ", "|", "  Сума");
            }
            else
            {
                Row = YSFormat("%+13s%1s%+36s%1s%+5s%1s%+11s%1s%+11s%",
                    "Баркод", "|", "Наименование", "|", "К-во", "|", " Цена ", "|", "  Сума");
            }

            switch (dataModule.BuyPriceType)
            {
                case 1:
                    FldSumColumn = "Stk_Sum";
                    FldSum2Column = "Suma_Dostavna";
                    break;
                case 2:
                    FldSumColumn = "Stk_SellPrice";
                    FldSum2Column = "Suma_Pyrva";
                    break;
                case 3:
                    FldSumColumn = "Stk_SellPrice_2";
                    FldSum2Column = "Suma_Vtora";
                    break;
                case 4:
                    FldSumColumn = "Stk_SellPrice_3";
                    FldSum2Column = "Suma_Treta";
                    break;
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Sum fields multiply the quantity by the price and by GetVCurs of the stock's sell
            // currency and the document rates. Because BC.MainCode = 1 is also in the WHERE
            // clause, stocks without a main barcode drop out of the left join.
            string SQLText = "select BC.Code Code, S.KAT_NUMBER, S.Stk_name Stk_Name, SB.VSign VSign, " +
                "SB.Ex_FullQ Ex_FullQ, SB.Vid_Razpiska Vid_Razpiska," +
                "SB.Stk_Sum Stk_Sum, B.Stk_SellPrice, B.Stk_SellPrice_2, B.Stk_SellPrice_3, " +
                "GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) VCurs, " +
                "SB.EX_FULLQ * SB.Stk_Sum * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Dostavna," +
                "SB.EX_FULLQ * B.Stk_SellPrice * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Pyrva," +
                "SB.EX_FULLQ * B.Stk_SellPrice_2 * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Vtora," +
                "SB.EX_FULLQ * B.Stk_SellPrice_3 * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Treta " +
                "From Doc D Left Outer Join SellBuy SB On(SB.Doc_Idnumb = D.Stk_idnumb) Left Outer Join Buy B on " +
                "(B.Sellbuy_Idnumb = SB.stk_Idnumb) Left Outer Join Stocks6 S On(S.Stk_Idnumb = SB.Stk_Idnumb_stocks) " +
                "Left Outer Join Barcodes BC ON (BC.IdStocks=S.Stk_IdNumb and BC.MainCode = 1) Where D.Stk_idnumb = " +
                ":STK_IDNUMB and BC.MainCode = 1 and not(SB.recepta_id > 0)";
            if (dataModule.SKSortByCode)
                SQLText = SQLText + " order by 1";

            Query.SqlText = SQLText;
            Query.AddParam(FbDbType.Integer, "STK_IDNUMB", MyPrintData.DOC_IDNUMB);

            TotalSum = 0;
            TotalFDocKATNumberCount = 0;
            TextPosition = 0;
            VDDSSign = string.Empty;

            // VDDSSign ends up holding the last row's currency mask, and the total is printed with
            // it.
            foreach (DataRow drow in Query.GetDataRows())
            {
                VDDSSign = FormatPriceCurrency(drow["VSign"].ToString());
                // Sums are signed by QSign, so QSign -1 and a Suma_Dostavna of 30 add -30.
                TotalSum = TotalSum + QSign * GetDouble(drow, FldSum2Column);
                TotalFDocKATNumberCount = TotalFDocKATNumberCount + QSign * GetDouble(drow, "Ex_FullQ");

                // nKatNumber prints KAT_NUMBER, nBarcode prints CODE, and any other mode prints a
                // running number from 1.
                if (MyPrintData.BarcodeType == TNomer.nKatNumber)
                    KATNumber = drow["KAT_NUMBER"].ToString();
                else
                    if (MyPrintData.BarcodeType == TNomer.nBarcode)
                        KATNumber = drow["CODE"].ToString();
                    else
                    {
                        TextPosition = TextPosition + 1;
                        KATNumber = TextPosition.ToString();
                    }

                // Начертаваме чертата
                Row = YSFormat("%-13s%1s%-36s%1s%5s%1s%11s%1s%11s%", new string[] {
                        KATNumber, "|",
                        drow["Stk_Name"].ToString(), "|",
                        FormatQuant(QSign * double.Parse(drow["Ex_FullQ"].ToString())), "|",
                        FormatSinglePriceCurrency(drow, FldSumColumn), "|",
                        FormatSinglePriceCurrency(drow["VSign"].ToString(), QSign * double.Parse(drow[FldSum2Column].ToString())) },
                        MyPrintData.NewRowsStyle == 1);
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            Row = YSFormat("%-13s%1s%-36s%1s%5s%1s%11s%1s%11s%",
                    "", "", "Oбщи суми:", "|",
                    FormatQuant(TotalFDocKATNumberCount), "|",
                    "", "|",
                    string.Format(VDDSSign, TotalSum));
            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

        }
        #endregion

        /// <summary>
        /// Adds value to the count stored under the string form of index in packs, or stores value
        /// on first use. For example, (5, 2) and then (5, 3) leave packs["5"] at 5. Entries are
        /// read back as int by unboxing.
        /// </summary>
        private void IncCount(int index, int value, Hashtable packs)
        {
            if (packs[index.ToString()] != null)
            {
                int v = (int)packs[index.ToString()];
                v += value;
                packs[index.ToString()] = v;
            }
            else packs[index.ToString()] = value;
        }

        /// <summary>
        /// Configurable warehouse voucher table. It maps DocType and SubType to a TSKType, calls
        /// FillColsMas with it, and builds header and row formats from Cols. Each item is then
        /// printed cell by cell while Sums grows, followed by the totals row and optional pack
        /// counts.
        /// </summary>
        private void MakeDocValuesSkRazpiskaNew(int DocType, int SubType, int VID)
        {
            double PackCount, ArtCountInPack;
            double pdiscount;
            string TotalPriceString;
            string Stk_PriceName = string.Empty;
            string Sum_PriceName = string.Empty;

            int TextPosition = 0;
            string ss;

            int socigo2 = 0;
            List<string> r0 = new List<string>();
            List<string> r1 = new List<string>();
            Hashtable packs = new Hashtable();

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // номер на вида на скалд. разписка
            TSKType sktype = TSKType.skSell;
            // DocType 0 to 19 with SubType 1, and 42 to 43, give skTransfer; other 0 to 19 and 62
            // to 63 give skBuy. 20 to 39 give skSell, 41 skBrak, 44 to 47 skProduce and 50
            // skRevision. Any other value keeps skSell.
            if (DocType >= 0 & DocType <= 19)
                if (SubType == 1)
                    sktype = TSKType.skTransfer;
                else
                    sktype = TSKType.skBuy;
            else if (DocType >= 20 & DocType <= 39)
                sktype = TSKType.skSell;
            else if (DocType == 41)
                sktype = TSKType.skBrak;
            else if ((DocType >= 44) & (DocType <= 47))
                sktype = TSKType.skProduce;
            else if ((DocType >= 42) & (DocType <= 43))
                sktype = TSKType.skTransfer;
            else if (DocType == 50)
                sktype = TSKType.skRevision;
            else if ((DocType >= 62) & (DocType <= 63))
                sktype = TSKType.skBuy;
            // определение на структурата на колоните
            FillColsMas(sktype);

            int QSign;
            // Quantities are negated for DocType 19 to 39 and 43. This includes 19, which the
            // mapping above treats with 0 to 19.
            if ((DocType >= 19 & DocType <= 39) || DocType == 43)
                QSign = -1;
            else
                QSign = 1;


            // Builds a centred header format and a row format with each column's alignment,
            // RealWidth - 1 characters plus a one-character separator per column. For example,
            // widths 5 and 11 give "%+4s%1s%+10s%1s%". Removing three characters at Length - 4
            // drops the last "%1s" and leaves "%+4s%1s%+10s%".
            string formatColumnNameString = "%";
            string formatColumnNameString2 = "%";
            int i = 0;
            for (i = 0; i < Cols.Count; i++)
            {
                string temporary = formatColumnNameString;
                formatColumnNameString = temporary + "+" + (Cols[i].RealWidth - 1) + "s%1s%";
                // Captions longer than their cell are cut; a 12-character caption in a column of
                // RealWidth 9 keeps its first 8 characters.
                r0.Add(Cols[i].FieldCaption.Length > Cols[i].RealWidth - 1 ?
                    Cols[i].FieldCaption.Remove(Cols[i].RealWidth - 1) : Cols[i].FieldCaption);
                r0.Add("|");
                switch (Cols[i].Alignment)
                {
                    case TAlignment.taLeftJustify:
                        ss = "-";
                        break;
                    case TAlignment.taCenter:
                        ss = "+";
                        break;
                    default: // taRightJustify
                        ss = "";
                        break;
                }

                formatColumnNameString2 = formatColumnNameString2 + ss + (Cols[i].RealWidth - 1) + "s%1s%";
            }
            formatColumnNameString = formatColumnNameString.Remove(formatColumnNameString.Length - 4, 3);
            formatColumnNameString2 = formatColumnNameString2.Remove(formatColumnNameString2.Length - 4, 3);

            // The last "|" is removed so the cell list matches the format, which lost its last
            // separator above.
            r0.RemoveAt(r0.Count - 1);
            Row = YSFormat(formatColumnNameString, r0);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            string SQLText = string.Empty;

            // Types 62 and 63 read a linked document id from Obvarzano_Plashtane and list that
            // document's lines instead of this one's. socigo2 stays 0 when no row is found.
            if ((DocType == 62) || (DocType == 63))
            {
                SQLText = "Select SR.*, D.Stk_Idnumb_SelBuy, SB.SB_FirmName, D.P_Date, SO.Sub_name, " +
                    "D.User_Idnumb, U.User_Name, D.Stk_idnumb, D.P_Doctype, D.Obvarzano_Plashtane, SOTRANSFER.SUB_NAME TRANSFER_NAME " +
                    "From Doc D Left Outer Join SKRazpiska SR On(SR.Doc_Idnumb = D.Stk_Idnumb) Left Outer Join Users U On(D.User_Idnumb = U.User_Idnumb) " +
                    "Left Outer Join SubObj SO On(SO.Sub_Id = D.Sub_Id) " +
                    "Left Outer Join SubObj SOTRANSFER On(SOTRANSFER.Sub_Id = D.TRANSFERSUB_ID) " +
                    "Left Outer Join SelBuy SB On(SB.Stk_Idnumb = D.Stk_Idnumb_SelBuy) Where D.Stk_Idnumb = :Stk_idnumb ";
                Query.SqlText = SQLText;
                Query.AddParam(FbDbType.Integer, "Stk_idnumb", MyPrintData.DOC_IDNUMB);
                DataSet DataSetProd = Query.GetDataSet();
                if (DataSetProd.Tables[0].Rows.Count > 0)
                    socigo2 = GetInt(DataSetProd.Tables[0].Rows[0], "Obvarzano_Plashtane");
            }



            // Артикули от разписката
            if (sktype == TSKType.skExpense || sktype == TSKType.skBuy)
            {
                // Purchase layouts take the sell prices from Buy; the others take prices from
                // Stocks6 and PDISCOUNT from Sell. Both limit lines to SUB_ID and to stocks with a
                // main barcode, and VCurs is fixed at 1.
                SQLText = "select BC1.CODE CODE, S.STK_PACKIDNUMB, S.KAT_NUMBER, StockName.out1 STK_Name, " +
                    "SB.VSign VSign, SB.Ex_FullQ Ex_FullQ, SB.Vid_Razpiska Vid_Razpiska,-SB.EX_FULLQ*S.BRUTO WEIGHT, " +
                    "S.STK_QUANTINPACK QINPACK, SB.SR_CENA_SDDS SR_CENA, S.STK_LASTBUYPRICE, SB.Stk_Sum Stk_Sum, " +
                    "B.Stk_SellPrice, B.Stk_SellPrice_2, B.Stk_SellPrice_3, /*GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/cast(1 as double Precision) VCurs, " +
                    "SB.EX_FULLQ * S.STK_LASTBUYPRICE /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_LASTBUYPRICE," +
                    "SB.EX_FULLQ * SB.SR_CENA_SDDS /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Sredna," +
                    "SB.EX_FULLQ * SB.Stk_Sum /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Dostavna," +
                    "SB.EX_FULLQ * B.Stk_SellPrice /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Pyrva," +
                    "SB.EX_FULLQ * B.Stk_SellPrice_2 /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Vtora," +
                    "SB.EX_FULLQ * B.Stk_SellPrice_3 /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Treta, ME.M_NAME, S.ARTICLE_SIZE_STR, S.ARTICLE_COLOR, S.ADDRESS, S.LOCATION, " +
                    "vsell.v_sing vsignsell, vbuy.v_sing vsignbuy " +
                    "  From Doc D Left Outer Join SellBuy SB On(SB.Doc_Idnumb = D.Stk_idnumb) Left Outer Join Buy B on (B.Sellbuy_Idnumb = SB.stk_Idnumb) Left Outer Join Stocks6 S On(S.Stk_Idnumb = SB.Stk_Idnumb_stocks) Left Outer Join MEASURES ME On(S.STK_MEASUREIDNUMB = ME.M_IDNUMB) Left Outer Join Barcodes BC ON (BC.IdStocks=S.Stk_IdNumb and BC.MainCode = 1) " +
                    "LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = sb.STK_IDNUMB_STOCKS AND SB_PRICES.SB_IDNUMB = :IDFIRM) " +
                    "LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME,STOCKS6.stk_name) stockName on (1=1)   " +
                    "left outer join GETBARCODEPRINT(d.stk_idnumb_selbuy, SB.stk_idnumb_stocks, BC.code) BC1 on (1=1)" +
                    "left outer join dbvaluti vsell on (vsell.v_idnumb = s.dbvaluti_sell) " +
                    "left outer join dbvaluti vbuy on (vbuy.v_idnumb = s.dbvaluti_idnumb) " +
                    "Where (D.Stk_idnumb = :STK_IDNUMB) and (BC.MainCode = 1) and (SB.SUB_ID = :SUB_ID) ";

                SQLText = SQLText + "and ((not (SB.recepta_id > 0)) or (SB.recepta_id is null))";
            }
            else
            {
                SQLText = "select BC1.CODE CODE, S.STK_PACKIDNUMB, S.KAT_NUMBER, StockName.out1 STK_Name, " +
                    "SB.VSign VSign, SB.Ex_FullQ Ex_FullQ, SB.Vid_Razpiska Vid_Razpiska,-SB.EX_FULLQ*S.BRUTO WEIGHT, " +
                    "S.STK_QUANTINPACK QINPACK, SB.SR_CENA_SDDS SR_CENA, S.STK_LASTBUYPRICE, SB.Stk_Sum Stk_Sum, " +
                    "S.Stk_SellPrice, S.STK_BASICBUYPRICE, S.Stk_SellPrice_2, S.Stk_SellPrice_3, /*GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ " +
                    "cast (1 as Double Precision) VCurs, SB.EX_FULLQ * S.STK_BASICBUYPRICE /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_BASICBUYPRICE," +
                    "SB.EX_FULLQ * S.STK_LASTBUYPRICE /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_LASTBUYPRICE," +
                    "SB.EX_FULLQ * SB.SR_CENA_SDDS /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Sredna," +
                    "SB.EX_FULLQ * SB.Stk_Sum /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Dostavna," +
                    "SB.EX_FULLQ * S.Stk_SellPrice /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Pyrva," +
                    "SB.EX_FULLQ * S.Stk_SellPrice_2 /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Vtora," +
                    "SB.EX_FULLQ * S.Stk_SellPrice_3 /* * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4)*/ Suma_Treta," +
                    "ReturnNotNull(SL.PDISCOUNT) PDISCOUNT, ME.M_NAME, S.ARTICLE_SIZE_STR, S.ARTICLE_COLOR, S.ADDRESS, S.LOCATION, " +
                    "vsell.v_sing vsignsell, vbuy.v_sing vsignbuy " +
                    "  From Doc D Left Outer Join SellBuy SB On(SB.Doc_Idnumb = D.Stk_idnumb) Left Outer Join Sell SL on " +
                    "(SL.Sellbuy_Idnumb = SB.stk_Idnumb) Left Outer Join Stocks6 S On(S.Stk_Idnumb = SB.Stk_Idnumb_stocks) " +
                    "Left Outer Join MEASURES ME On(S.STK_MEASUREIDNUMB = ME.M_IDNUMB) Left Outer Join Barcodes BC ON (BC.IdStocks=S.Stk_IdNumb " +
                    "and BC.MainCode = 1) LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = sb.STK_IDNUMB_STOCKS " +
                    "AND SB_PRICES.SB_IDNUMB = :IDFIRM) LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME,STOCKS6.stk_name) stockName on (1=1)   " +
                    "left outer join GETBARCODEPRINT(d.stk_idnumb_selbuy, SB.stk_idnumb_stocks, BC.code) BC1 on (1=1)" +
                    "left outer join dbvaluti vsell on (vsell.v_idnumb = s.dbvaluti_sell) " +
                    "left outer join dbvaluti vbuy on (vbuy.v_idnumb = s.dbvaluti_idnumb) " +
                    "Where (D.Stk_idnumb = :STK_IDNUMB) and (BC.MainCode = 1) and (SB.SUB_ID = :SUB_ID) ";
                SQLText = SQLText + "and ((not (SB.recepta_id > 0)) or (SB.recepta_id is null))";
            }


            if (dataModule.SKSortByCode)
                SQLText = SQLText + " order by 1";

            Query.SqlText = SQLText;

            // For types 62 and 63 the linked id replaces the document id; for example, document
            // 500 linked to 480 lists the lines of 480.
            if ((DocType == 62) || (DocType == 63))
                Query.AddParam(FbDbType.Integer, "STK_IDNUMB", socigo2);
            else
                Query.AddParam(FbDbType.Integer, "STK_IDNUMB", MyPrintData.DOC_IDNUMB);
            Query.AddParam(FbDbType.Integer, "IDFIRM", MyPrintData.SelBuyID);
            // The storage filter comes from MyPrintData.SubID, so lines booked to other storages
            // are not printed.
            Query.AddParam(FbDbType.Integer, "SUB_ID", MyPrintData.SubID);

            TextPosition = 0;

            foreach (DataRow drow in Query.GetDataRows())
            {
                // Without QINPACK, PackCount is 0 and the whole signed quantity counts as loose
                // pieces.
                if (GetDouble(drow, "QINPACK") != 0)
                {
                    // The sign is applied before Floor. For example, Ex_FullQ -25 with QINPACK 12
                    // gives Floor(-1 * -25 / 12) = Floor(2.08) = 2 packs.
                    PackCount = (int)Math.Floor(QSign * GetDouble(drow, "Ex_FullQ") / GetDouble(drow, "QINPACK"));
                    ArtCountInPack = ModFloat((QSign * GetDouble(drow, "Ex_FullQ")), GetDouble(drow, "QINPACK"));
                }
                else
                {
                    PackCount = 0;
                    ArtCountInPack = QSign * GetDouble(drow, "Ex_FullQ");
                }
                // взимаме процента отстъпка
                if (sktype != TSKType.skExpense & sktype != TSKType.skBuy)
                    pdiscount = GetDouble(drow, "PDISCOUNT");
                // броим опаковките
                if (dataModule.PacksTotal)
                    IncCount(GetInt(drow, "STK_PACKIDNUMB"), Trunc(PackCount), packs);
                // определяме формата на валутните колони
                string VDDSSign = FormatSinglePriceCurrency(drow["vsignsell"].ToString());
                string VDDSSign2 = FormatSinglePriceCurrency(drow["vsignbuy"].ToString());
                string VSign = FormatPriceCurrency(drow["VSIGN"].ToString());

                r1 = new List<string>();

                // One cell and one separator per column; the text of the cell depends on the
                // column's field name.
                for (i = 0; i < Cols.Count; i++)
                {
                    double localSum = 0;
                    // localSum is read only for summed columns. Any exception while reading it,
                    // such as a missing or non-numeric field, leaves it at 0.
                    try
                    {
                        if (Cols[i].Sum)
                            localSum = GetDouble(drow, Cols[i].FieldName);
                    }
                    catch { }

                    // определяме стойността за текущата колона

                    if (Cols[i].FieldName == "N")
                    {
                        // N is a running number. PACKQ and SINGLEQ take the pack split above, and
                        // EX_FULLQ takes the signed quantity with an optional measure name. Other
                        // fields use the column mask, or the raw text when the mask is empty.
                        TextPosition = TextPosition + 1;
                        TotalPriceString = TextPosition.ToString();
                    }
                    else
                        if (Cols[i].FieldName == "PACKQ")
                    {
                        localSum = PackCount;
                        TotalPriceString = string.Format(Cols[i].Mask, PackCount);
                    }
                    else
                            if (Cols[i].FieldName == "SINGLEQ")
                    {
                        localSum = ArtCountInPack;
                        TotalPriceString = string.Format(Cols[i].Mask, ArtCountInPack);
                    }
                    else
                                if (Cols[i].FieldName == "EX_FULLQ")
                    {
                        localSum = QSign * GetDouble(drow, Cols[i].FieldName);
                        TotalPriceString = string.Format(Cols[i].Mask, QSign * GetDouble(drow, Cols[i].FieldName));
                        if (dataModule.VisibleColumns.SKMeasureColumn.Visible)
                            TotalPriceString = TotalPriceString + drow["M_NAME"].ToString();
                    }
                    else
                                    if (Cols[i].Mask != string.Empty)
                        TotalPriceString = string.Format(Cols[i].Mask, GetDouble(drow, Cols[i].FieldName));
                    else
                        TotalPriceString = drow[Cols[i].FieldName].ToString();

                    // evaluating currency symbols

                    if (dataModule.VisibleColumns.SKValutaColumn.Visible)
                    {
                        // When SKValutaColumn is visible, buy-side price and sum fields get
                        // vsignbuy and sell-side ones get vsignsell. STK_SUM counts as buy-side
                        // only for skExpense and skBuy.
                        if ((Cols[i].FieldName == "STK_SUM" && (sktype == TSKType.skExpense || sktype == TSKType.skBuy)) || Cols[i].FieldName == "SR_CENA" || Cols[i].FieldName == "STK_LASTBUYPRICE" || Cols[i].FieldName == "STK_BASICBUYPRICE" || Cols[i].FieldName == "Suma_Dostavna" || Cols[i].FieldName == "Suma_Sredna" || Cols[i].FieldName == "Suma_LASTBUYPRICE" || Cols[i].FieldName == "Suma_BASICBUYPRICE")
                            TotalPriceString = TotalPriceString + drow["vsignbuy"].ToString();
                        else
                            if (Cols[i].FieldName == "STK_SUM" || Cols[i].FieldName == "STK_SELLPRICE" || Cols[i].FieldName == "STK_SELLPRICE_2" || Cols[i].FieldName == "STK_SELLPRICE_3" || Cols[i].FieldName == "Suma_Pyrva" || Cols[i].FieldName == "Suma_Vtora" || Cols[i].FieldName == "Suma_Treta")
                            TotalPriceString = TotalPriceString + drow["vsignsell"].ToString();
                    }
                    r1.Add(TotalPriceString);
                    r1.Add("|");

                    // The element is read, updated and stored back, which keeps the change whether
                    // TSumField is a class or a struct.
                    if (Cols[i].Sum)
                    {
                        TSumField sf = Sums[i];
                        sf.Value = sf.Value + localSum;
                        Sums[i] = sf;
                    }
                }

                // These rows use dataModule.NewRowsStyle, not MyPrintData.NewRowsStyle.
                Row = YSFormat(formatColumnNameString2, r1, dataModule.NewRowsStyle == 1);


                // Draws a rule after each item when DosPrintSkladLine is set; otherwise one rule
                // follows the loop.
                if (dataModule.DosPrintSkladLine)
                {
                    Row = DupeString("-", CharsPerRow);
                    DosFile.Add(Row);
                }
            }

            if (!dataModule.DosPrintSkladLine)
            {
                Row = DupeString("-", CharsPerRow);
                DosFile.Add(Row);
            }
            r1 = new List<string>();

            // Totals row. Non-summed columns add two empty cells, and summed ones add the total
            // (with the column mask, or plain ToString without one) and a separator. The last
            // element is dropped to match the format.
            for (i = 0; i < Cols.Count; i++)
            {
                // if the current columnn is an info column...
                if (!Cols[i].Sum)
                {
                    r1.Add(string.Empty);
                    r1.Add(string.Empty);
                }
                else
                {
                    if (Cols[i].Mask == string.Empty)
                        r1.Add(Sums[i].Value.ToString());
                    else
                        r1.Add(string.Format(Cols[i].Mask, Sums[i].Value));
                    r1.Add("|");
                }
            }
            r1.RemoveAt(r1.Count - 1);
            Row = YSFormat(formatColumnNameString2, r1, dataModule.NewRowsStyle == 1);

            // Takes the last line in DosFile. When its first 10 characters, the length of "Oбщи
            // суми:", are blank, they are replaced with that label, so the totals row is labelled
            // without a label column. The line must be at least 10 characters long for Substring.
            Row = DosFile[DosFile.Count - 1];

            if (Row.Substring(0, "Oбщи суми:".Length).Trim() == string.Empty)
            {
                DosFile.RemoveAt(DosFile.Count - 1);
                Row = Row.Remove(0, "Oбщи суми:".Length);
                DosFile.Add("Oбщи суми:" + Row);
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Pack counts, when PacksTotal is set: one line per pack id with its name from
            // PACKNAMES, in Hashtable enumeration order rather than insertion order. Ids with no
            // PACKNAMES row are skipped, and each line is 74+1+5 = 80 characters.
            if (dataModule.PacksTotal)
            {
                // Начертаваме чертата
                Row = DupeString("-", CharsPerRow);
                DosFile.Add(Row);
                Row = YSFormat("%-10s%70s%", " Опаковки:", "");
                // Начертаваме чертата
                Row = DupeString("-", CharsPerRow);
                DosFile.Add(Row);

                Query.SqlText = "SELECT P.PN_NAME FROM PACKNAMES P WHERE P.PN_IDNUMB = :PACK_ID";
                foreach (DictionaryEntry entry in packs)
                {
                    // QSign is reused here to hold the pack count.
                    QSign = (int)entry.Value;
                    Query.AddParam(FbDbType.Integer, "PACK_ID", int.Parse(entry.Key.ToString()));
                    DataSet DataSetProd = Query.GetDataSet();
                    if (DataSetProd.Tables[0].Rows.Count > 0)
                    {
                        Row = YSFormat("%-74s%1s%5s%",
                           DataSetProd.Tables[0].Rows[0]["PN_NAME"].ToString(),
                           "|", QSign.ToString());
                        // Начертаваме чертата
                        Row = DupeString("-", CharsPerRow);
                        DosFile.Add(Row);
                    }

                }

                Row = DupeString(" ", CharsPerRow);
                DosFile.Add(Row);
            }
        }

        /// <summary>
        /// Returns true for every input, so printPriceColumn depends only on
        /// dataModule.PriceColumns.
        /// </summary>
        private bool VisiblePrice(int priceType, int checkPrice)
        {
            return true;
        }

        /// <summary>
        /// Fixed-layout warehouse table. The name column shrinks by the width each optional column
        /// adds, so the row stays at 80 characters. Price and sum field names come from a table
        /// keyed by sktype and buyprtype.
        /// </summary>
        private void MakeDocValuesSkRazpiskaNewer(int DocType, int SubType)
        {
            double PackCount, ArtCountInPack;
            double pdiscount;
            string ColumnName, TempStr;
            string Stk_PriceName = string.Empty;
            string Sum_PriceName = string.Empty;
            string KATNumber = string.Empty;

            int TextPosition = 0;

            List<string> r0 = new List<string>();
            List<string> r1 = new List<string>();
            Hashtable packs = new Hashtable();

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // номер на вида на скалд. разписка
            int sktype = 1;
            int buyprtype = 1;
            // Maps DocType and SubType to a numeric sktype and to the price-type setting that
            // belongs to it.
            if (DocType >= 0 & DocType <= 19)
                if (SubType == 1)
                {
                    sktype = 4;
                    buyprtype = dataModule.RazhodPriceType;
                }
                else
                {
                    sktype = 2;
                    buyprtype = dataModule.BuyPriceType;
                }
            else if (DocType >= 20 & DocType <= 39)
            {
                sktype = 1;
                buyprtype = dataModule.SellPriceType;
            }
            else if (DocType == 41)
            {
                sktype = 7;
                buyprtype = dataModule.ObjInfo.BrakDocumentPrice;
            }
            else if ((DocType >= 44) & (DocType <= 47))
            {
                sktype = 3;
                buyprtype = dataModule.ObjInfo.ProduceDocumentPrice;
            }
            else if ((DocType >= 42) & (DocType <= 43))
            {
                sktype = 6;
                buyprtype = dataModule.ObjInfo.TransferDocumentPrice;
            }
            else if (DocType == 50)
            {
                sktype = 5;
                buyprtype = dataModule.ObjInfo.RevisionDocumentPrice;
            }
            else if ((DocType >= 62) & (DocType <= 63))
            {
                sktype = 2;
                buyprtype = dataModule.BuyPriceType;
            }


            // Same sign rule as in MakeDocValuesSkRazpiskaNew: DocType 19 to 39 and 43 negate
            // quantities and sums.
            int QSign;
            if ((DocType >= 19 & DocType <= 39) || DocType == 43)
                QSign = -1;
            else
                QSign = 1;


            string formatColumnNameString = "%";
            string formatColumnNameString2 = "%";

            int columnWidth = 13;
            sktype = 1;
            buyprtype = 1;

            bool printPriceColumn = (dataModule.PriceColumns && VisiblePrice(sktype, buyprtype));
            // The name width is 60 minus the width each optional column adds with its separator:
            // discount 6, packs 13, measure 6, prices 22. With all of them off the row is
            // 13+1+60+1+5 = 80; with all on the name keeps 13 characters and the row is still 80.
            int StockFullName = 60
                - (dataModule.SKRazpiskaOtstypka ? 1 : 0) * 6
                - (dataModule.PackColumns ? 1 : 0) * 13
                - (dataModule.MeasureColumn ? 1 : 0) * 6
                - (printPriceColumn ? 1 : 0) * 22;

            string numberColumn = string.Empty;
            if (MyPrintData.BarcodeType == TNomer.nKatNumber)
                numberColumn = "Кат N";
            else
                if (MyPrintData.BarcodeType == TNomer.nBarcode)
                numberColumn = "Баркод";
            else
                    numberColumn = "Артикул N";

            formatColumnNameString = "%+" + columnWidth + "s%1s%+" + StockFullName + "s%";
            formatColumnNameString2 = "%-" + columnWidth + "s%1s%-" + StockFullName + "s%";
            int fieldwidth = columnWidth + 1 + StockFullName;

            r0.Add(numberColumn);
            r0.Add("|");
            r0.Add("Наименование");
            // The discount column is added only when sktype is neither 2 nor 4.
            if (dataModule.SKRazpiskaOtstypka && sktype != 2 && sktype != 4)
            {
                formatColumnNameString = formatColumnNameString + "1s%+5s%";
                formatColumnNameString2 = formatColumnNameString2 + "1s%5s%";
                r0.Add("|");
                r0.Add("Отст.");
            }
            if (dataModule.PackColumns)
            {
                formatColumnNameString = formatColumnNameString + "1s%+5s%1s%+6s%";
                formatColumnNameString2 = formatColumnNameString2 + "1s%5s%1s%6s%";
                fieldwidth += 13;
                r0.Add("|");
                r0.Add("Опак.");
                r0.Add("|");
                r0.Add("Доп.бр");
            }
            formatColumnNameString = formatColumnNameString + "1s%+5s%";
            formatColumnNameString2 = formatColumnNameString2 + "1s%5s%";
            r0.Add("|");
            r0.Add("К-во");
            if (dataModule.MeasureColumn)
            {
                formatColumnNameString = formatColumnNameString + "1s%+5s%";
                formatColumnNameString2 = formatColumnNameString2 + "1s%5s%";
                r0.Add("|");
                r0.Add("Тегло");
            }
            if (printPriceColumn)
            {
                formatColumnNameString = formatColumnNameString + "1s%+10s%1s%+10s%";
                formatColumnNameString2 = formatColumnNameString2 + "1s%10s%1s%10s%";
                r0.Add("|");
                r0.Add(" Цена ");
                r0.Add("|");
                r0.Add("  Сума");
            }

            Row = YSFormat(formatColumnNameString, r0);

            // Sets the price and sum field names for the (sktype, buyprtype) pair. Each inner
            // switch lists the same field pairs in a different order, and a buyprtype not listed
            // leaves both names empty.
            switch (sktype)
            {
                case 1:
                case 2:
                    {
                        switch (buyprtype)
                        {
                            case 0:
                                Stk_PriceName = "STK_SUM";
                                Sum_PriceName = "Suma_Dostavna";
                                break;
                            case 1:
                                Stk_PriceName = "SR_CENA";
                                Sum_PriceName = "Suma_Sredna";
                                break;
                            case 2:
                                Stk_PriceName = "STK_LASTBUYPRICE";
                                Sum_PriceName = "Suma_LASTBUYPRICE";
                                break;
                            case 3:
                                Stk_PriceName = "STK_BASICBUYPRICE";
                                Sum_PriceName = "Suma_BASICBUYPRICE";
                                break;
                            case 4:
                                Stk_PriceName = "STK_SELLPRICE";
                                Sum_PriceName = "Suma_Pyrva";
                                break;
                            case 5:
                                Stk_PriceName = "STK_SELLPRICE_2";
                                Sum_PriceName = "Suma_Vtora";
                                break;
                            case 6:
                                Stk_PriceName = "STK_SELLPRICE_3";
                                Sum_PriceName = "Suma_Treta";
                                break;
                        }
                        break;
                    }
                case 3:
                case 6:
                    {
                        switch (buyprtype)
                        {
                            case 0:
                                Stk_PriceName = "SR_CENA";
                                Sum_PriceName = "Suma_Sredna";
                                break;
                            case 1:
                                Stk_PriceName = "STK_BASICBUYPRICE";
                                Sum_PriceName = "Suma_BASICBUYPRICE";
                                break;
                            case 2:
                                Stk_PriceName = "STK_LASTBUYPRICE";
                                Sum_PriceName = "Suma_LASTBUYPRICE";
                                break;
                            case 3:
                                Stk_PriceName = "STK_SELLPRICE";
                                Sum_PriceName = "Suma_Pyrva";
                                break;
                            case 4:
                                Stk_PriceName = "STK_SELLPRICE_2";
                                Sum_PriceName = "Suma_Vtora";
                                break;
                            case 5:
                                Stk_PriceName = "STK_SELLPRICE_3";
                                Sum_PriceName = "Suma_Treta";
                                break;
                        }
                        break;
                    }
                case 4:
                    {
                        switch (buyprtype)
                        {
                            case 0:
                                Stk_PriceName = "SR_CENA";
                                Sum_PriceName = "Suma_Sredna";
                                break;
                            case 1:
                                Stk_PriceName = "STK_LASTBUYPRICE";
                                Sum_PriceName = "Suma_LASTBUYPRICE";
                                break;
                            case 2:
                                Stk_PriceName = "STK_BASICBUYPRICE";
                                Sum_PriceName = "Suma_BASICBUYPRICE";
                                break;
                            case 3:
                                Stk_PriceName = "STK_SELLPRICE";
                                Sum_PriceName = "Suma_Pyrva";
                                break;
                            case 4:
                                Stk_PriceName = "STK_SELLPRICE_2";
                                Sum_PriceName = "Suma_Vtora";
                                break;
                            case 5:
                                Stk_PriceName = "STK_SELLPRICE_3";
                                Sum_PriceName = "Suma_Treta";
                                break;
                        }
                        break;
                    }
                case 5:
                    {
                        switch (buyprtype)
                        {
                            case 0:
                                Stk_PriceName = "SR_CENA";
                                Sum_PriceName = "Suma_Sredna";
                                break;
                            case 1:
                                Stk_PriceName = "STK_LASTBUYPRICE";
                                Sum_PriceName = "Suma_LASTBUYPRICE";
                                break;
                            case 2:
                                Stk_PriceName = "STK_SELLPRICE";
                                Sum_PriceName = "Suma_Pyrva";
                                break;
                            case 3:
                                Stk_PriceName = "STK_SELLPRICE_2";
                                Sum_PriceName = "Suma_Vtora";
                                break;
                            case 4:
                                Stk_PriceName = "STK_SELLPRICE_3";
                                Sum_PriceName = "Suma_Treta";
                                break;
                        }
                        break;
                    }
            }

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);
            string SQLText = String.Empty;
            // sktype 2 and 4 read sell prices from Buy; others read them from Stocks6, plus
            // PDISCOUNT from Sell. Sums are multiplied by GetVCurs.
            if ((sktype == 2) || (sktype == 4))
            {
                SQLText = "select BC1.CODE CODE, S.STK_PACKIDNUMB, S.KAT_NUMBER, StockName.out1 STK_Name, " +
                    "SB.VSign VSign, SB.Ex_FullQ Ex_FullQ, SB.Vid_Razpiska Vid_Razpiska,-SB.EX_FULLQ*S.BRUTO WEIGHT, " +
                    "S.STK_QUANTINPACK QINPACK, SB.SR_CENA_SDDS SR_CENA, S.STK_LASTBUYPRICE, SB.Stk_Sum Stk_Sum, " +
                    "B.Stk_SellPrice, B.Stk_SellPrice_2, B.Stk_SellPrice_3, GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) VCurs, " +
                    "SB.EX_FULLQ * S.STK_LASTBUYPRICE * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_LASTBUYPRICE," +
                    "SB.EX_FULLQ * SB.SR_CENA_SDDS * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Sredna," +
                    "SB.EX_FULLQ * SB.Stk_Sum * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Dostavna," +
                    "SB.EX_FULLQ * B.Stk_SellPrice * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Pyrva," +
                    "SB.EX_FULLQ * B.Stk_SellPrice_2 * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Vtora," +
                    "SB.EX_FULLQ * B.Stk_SellPrice_3 * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Treta, ME.M_NAME " +
                    "From Doc D Left Outer Join SellBuy SB On(SB.Doc_Idnumb = D.Stk_idnumb) Left Outer Join Buy B on " +
                    "(B.Sellbuy_Idnumb = SB.stk_Idnumb) Left Outer Join Stocks6 S On(S.Stk_Idnumb = SB.Stk_Idnumb_stocks) " +
                    "Left Outer Join MEASURES ME On(S.STK_MEASUREIDNUMB = ME.M_IDNUMB) Left Outer Join Barcodes BC ON " +
                    "(BC.IdStocks=S.Stk_IdNumb and BC.MainCode = 1) LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = sb.STK_IDNUMB_STOCKS " +
                    "and SB_PRICES.SB_IDNUMB = :IDFIRM) LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME,STOCKS6.stk_name) stockName " +
                    "on (1=1)   left outer join GETBARCODEPRINT(d.stk_idnumb_selbuy, SB.stk_idnumb_stocks, BC.code) BC1 " +
                    "on (1=1)Where (D.Stk_idnumb = :STK_IDNUMB) and (BC.MainCode = 1) ";
                SQLText = SQLText + " and ((not (SB.recepta_id > 0)) or (SB.recepta_id is null))";
            }
            else
            {
                SQLText = "select BC1.CODE CODE, S.STK_PACKIDNUMB, S.KAT_NUMBER, StockName.out1 STK_Name, " +
                    "SB.VSign VSign, SB.Ex_FullQ Ex_FullQ, SB.Vid_Razpiska Vid_Razpiska,-SB.EX_FULLQ*S.BRUTO WEIGHT, " +
                    "S.STK_QUANTINPACK QINPACK, SB.SR_CENA_SDDS SR_CENA, S.STK_LASTBUYPRICE, SB.Stk_Sum Stk_Sum, " +
                    "S.Stk_SellPrice, S.STK_BASICBUYPRICE, S.Stk_SellPrice_2, S.Stk_SellPrice_3, GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) VCurs, " +
                    "SB.EX_FULLQ * S.STK_LASTBUYPRICE * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_BASICBUYPRICE," +
                    "SB.EX_FULLQ * S.STK_LASTBUYPRICE * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_LASTBUYPRICE," +
                    "SB.EX_FULLQ * SB.SR_CENA_SDDS * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Sredna," +
                    "SB.EX_FULLQ * SB.Stk_Sum * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Dostavna," +
                    "SB.EX_FULLQ * S.Stk_SellPrice * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Pyrva," +
                    "SB.EX_FULLQ * S.Stk_SellPrice_2 * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Vtora," +
                    "SB.EX_FULLQ * S.Stk_SellPrice_3 * GetVCurs(S.DBVALUTI_SELL, D.V2, D.V3, D.V4) Suma_Treta," +
                    "ReturnNotNull(SL.PDISCOUNT) PDISCOUNT, ME.M_NAME " +
                    "From Doc D Left Outer Join SellBuy SB On(SB.Doc_Idnumb = D.Stk_idnumb) Left Outer Join Sell SL " +
                    "on (SL.Sellbuy_Idnumb = SB.stk_Idnumb) Left Outer Join Stocks6 S On(S.Stk_Idnumb = SB.Stk_Idnumb_stocks) " +
                    "Left Outer Join MEASURES ME On(S.STK_MEASUREIDNUMB = ME.M_IDNUMB) Left Outer Join Barcodes BC ON " +
                    "(BC.IdStocks=S.Stk_IdNumb  and  BC.MainCode = 1) LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = sb.STK_IDNUMB_STOCKS " +
                    " and  SB_PRICES.SB_IDNUMB = :IDFIRM) LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME,STOCKS6.stk_name) stockName " +
                    "on (1=1)   left outer join GETBARCODEPRINT(d.stk_idnumb_selbuy, SB.stk_idnumb_stocks, BC.code) BC1 " +
                    "on (1=1)Where (D.Stk_idnumb = :STK_IDNUMB)  and  (BC.MainCode = 1) ";
                SQLText = SQLText + " and ((not (SB.recepta_id > 0)) or (SB.recepta_id is null))";
            }


            if (dataModule.SKSortByCode)
                SQLText = SQLText + " order by 1";

            Query.SqlText = SQLText;
            Query.AddParam(FbDbType.Integer, "STK_IDNUMB", MyPrintData.DOC_IDNUMB);
            Query.AddParam(FbDbType.Integer, "IDFIRM", MyPrintData.SelBuyID);

            TextPosition = 0;

            double TotalPriceInteger, TotalPackCountInt, TotalArtCountInPackInt, TotalWeightInt, Example2_Total;

            TotalPriceInteger = 0;
            TotalPackCountInt = 0;
            TotalArtCountInPackInt = 0;
            TotalWeightInt = 0;
            Example2_Total = 0;
            pdiscount = 0;

            ColumnName = string.Empty;
            TempStr = string.Empty;
            KATNumber = string.Empty;

            foreach (DataRow drow in Query.GetDataRows())
            {
                // Here the sign is applied after Floor: Ex_FullQ -25 with QINPACK 12 and QSign -1
                // gives -1 × Floor(-2.08) = 3 packs.
                if (GetDouble(drow, "QINPACK") != 0)
                {
                    PackCount = QSign * (int)Math.Floor(GetDouble(drow, "Ex_FullQ") / GetDouble(drow, "QINPACK"));
                    ArtCountInPack = ModFloat((QSign * GetDouble(drow, "Ex_FullQ")), GetDouble(drow, "QINPACK"));
                }
                else
                {
                    PackCount = 0;
                    ArtCountInPack = QSign * GetDouble(drow, "Ex_FullQ");
                }
                // взимаме процента отстъпка
                if (sktype != 2 & sktype != 4)
                    pdiscount = GetDouble(drow, "PDISCOUNT");
                // броим опаковките
                if (dataModule.PacksTotal)
                    IncCount(GetInt(drow, "STK_PACKIDNUMB"), Trunc(PackCount), packs);

                ColumnName = FormatSinglePriceCurrency(drow["VSIGN"].ToString());
                TempStr = FormatPriceCurrency(drow["VSIGN"].ToString());

                // Totals grow per row with the signed sum and quantity; for example, QSign -1 and
                // Ex_FullQ -4 add 4 to Example2_Total.
                TotalPriceInteger = TotalPriceInteger + QSign * GetDouble(drow, Sum_PriceName);
                Example2_Total = Example2_Total + QSign * GetDouble(drow, "Ex_FullQ");
                TotalPackCountInt = TotalPackCountInt + PackCount;
                TotalArtCountInPackInt = TotalArtCountInPackInt + ArtCountInPack;
                TotalWeightInt = TotalWeightInt + QSign * GetDouble(drow, "WEIGHT");

                // The code cell is KAT_NUMBER in catalogue mode, CODE in barcode mode, and a
                // running number from 1 otherwise.
                if (MyPrintData.BarcodeType == TNomer.nKatNumber)
                    KATNumber = drow["KAT_NUMBER"].ToString();
                else
                    if (MyPrintData.BarcodeType == TNomer.nBarcode)
                    KATNumber = drow["CODE"].ToString();
                else
                {
                    TextPosition = TextPosition + 1;
                    KATNumber = TextPosition.ToString();
                }

                // r1 collects the current item's cells in the order of the header cells in r0,
                // with "|" between cells.
                r1 = new List<string>();
                r1.Add(KATNumber);
                r1.Add("|");
                r1.Add(drow["Stk_Name"].ToString());
                if (dataModule.SKRazpiskaOtstypka && (sktype != 2 && sktype != 4))
                {
                    r1.Add("|");
                    r1.Add(FormatOther(pdiscount));
                }
                if (dataModule.PackColumns)
                {
                    r1.Add("|");
                    r1.Add(FormatOther(PackCount));
                    r1.Add("|");
                    r1.Add(FormatOther(ArtCountInPack));
                }
                r1.Add("|");
                r1.Add(FormatOther(QSign * GetDouble(drow, "Ex_FullQ")));
                // SKRazpiskaMeasure appends the measure name straight after the quantity text,
                // with no space.
                if (dataModule.SKRazpiskaMeasure)
                    r1[r1.Count - 1] = r1[r1.Count - 1] + drow["M_NAME"];
                if (dataModule.MeasureColumn)
                {
                    r1.Add("|");
                    r1.Add(FormatOther(QSign * GetDouble(drow, "WEIGHT")));
                }

                if (printPriceColumn)
                {
                    r1.Add("|");
                    r1.Add(string.Format(ColumnName, GetDouble(drow, Stk_PriceName)));
                    r1.Add("|");
                    r1.Add(string.Format(ColumnName, (QSign * GetDouble(drow, Sum_PriceName))));
                }
            }
            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Appends the totals cells to r1 in the column order of the row format, with empty
            // cells where a column has no total.
            r1.Add(string.Empty);
            r1.Add(string.Empty);
            r1.Add("Oбщи суми:");
            if (dataModule.PackColumns)
            {
                r1.Add(FormatOther(TotalPackCountInt));
                r1.Add("|");
                r1.Add(FormatOther(TotalArtCountInPackInt));
            }
            r1.Add("|");
            r1.Add(FormatOther(Example2_Total));
            if (dataModule.MeasureColumn)
            {
                r1.Add("|");
                r1.Add(FormatOther(TotalWeightInt));
            }
            if (printPriceColumn)
            {
                r1.Add("|");
                r1.Add(string.Empty);
                r1.Add(string.Empty);
                r1.Add(string.Format(TempStr, TotalPriceInteger));
            }
            Row = YSFormat(formatColumnNameString2, r1, dataModule.NewRowsStyle == 1);

            // Начертаваме чертата
            Row = DupeString("-", CharsPerRow);
            DosFile.Add(Row);

            // Same pack listing as in MakeDocValuesSkRazpiskaNew: one line per pack id found in
            // PACKNAMES, in Hashtable enumeration order.
            if (dataModule.PacksTotal)
            {
                // Начертаваме чертата
                Row = DupeString("-", CharsPerRow);
                DosFile.Add(Row);
                Row = YSFormat("%-10s%70s%", " Опаковки:", "");
                // Начертаваме чертата
                Row = DupeString("-", CharsPerRow);
                DosFile.Add(Row);

                Query.SqlText = "SELECT P.PN_NAME FROM PACKNAMES P WHERE P.PN_IDNUMB = :PACK_ID";
                foreach (DictionaryEntry entry in packs)
                {
                    QSign = (int)entry.Value;
                    Query.AddParam(FbDbType.Integer, "PACK_ID", int.Parse(entry.Key.ToString()));
                    DataSet DataSetProd = Query.GetDataSet();
                    if (DataSetProd.Tables[0].Rows.Count > 0)
                    {
                        Row = YSFormat("%-74s%1s%5s%",
                            DataSetProd.Tables[0].Rows[0]["PN_NAME"].ToString(), "|", QSign.ToString());
                        // Начертаваме чертата
                        Row = DupeString("-", CharsPerRow);
                        DosFile.Add(Row);
                    }

                }

                Row = DupeString(" ", CharsPerRow);
                DosFile.Add(Row);
            }
        }
    }
}
