/*
 * Fills one fiscal stock line from a DataRow, choosing the printed name by record type and
 * document type, then copying quantities, DDS amounts, currency fields and the DDS group letter.
 * For RECORD_TYPE 1 the name comes from SECOND_STKNAME, STK_NAME or VOUCHERNAME. Other record
 * types use aODERSTOCKNAME when it is non-blank. RECORD_TYPE 2 then always takes TAX_NAME. The
 * group letter is forced into A–D with B as the fallback, and the discount is always reset to
 * zero.
 */
using System;
using System.Data;

namespace LanlaTra
{
    class TFiscalStockItem : TStockItem
    {
        /// <summary>
        /// Reads each column through the ysDataRow wrapper and writes fields that this class does
        /// not declare, so they belong to TStockItem. If RECORD_TYPE is 1 and STK_NAME is blank,
        /// StkName is left unassigned and keeps whatever value it had before the call.
        /// </summary>
        public void load(DataRow drow, TFactType aDoc_Type)
        {
            ysDataRow v_Row;
            v_Row = new ysDataRow(drow);
            STK_IDNUMB = v_Row["STK_IDNUMB"].AsInt();
            StkBarC = v_Row["StkBarC"].AsString();
            Warranty = v_Row["Warranty"].AsInt();
            if (v_Row["RECORD_TYPE"].AsInt() == 1)
            {
                if (v_Row["STK_NAME"].AsString().Trim() != "")
                {
                    // This first choice only survives for document types that reach the default
                    // branch below, and that branch overwrites it with STK_NAME anyway.
                    if (v_Row["SECOND_STKNAME"].AsString().Trim() != "") StkName = v_Row["SECOND_STKNAME"].AsString();
                    else StkName = v_Row["Stk_Name"].AsString();
                    // Invoice and pro-forma types print SECOND_STKNAME; when it is blank they
                    // keep the STK_NAME fallback chosen above.
                    switch (aDoc_Type)
                    {
                        case TFactType.cKasInvFull:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasInvSimple:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasCreInvFull:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasFreeProInvSimp:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasInvSimpleFree:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasInvFullFree:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasInvCreSimple:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cProInvoiceSimple:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cProInvoiceFull:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasFreeInvCreSimp:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasFreeInvCreFull:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        case TFactType.cKasFreeProInvFull:
                            StkName = v_Row["SECOND_STKNAME"].AsString();
                            break;
                        // A voucher takes VOUCHERNAME and is excluded from the blank-name fallback
                        // below, so it may end up with an empty name.
                        case TFactType.cKasVoucher:
                            StkName = v_Row["VOUCHERNAME"].AsString();
                            break;
                        default:
                            StkName = v_Row["STK_NAME"].AsString();
                            break;
                    }
                    // For example, a cKasInvFull row with a blank SECOND_STKNAME and STK_NAME
                    // "Milk" ends with StkName "Milk".
                    if (aDoc_Type != TFactType.cKasVoucher && StkName.Trim() == "") StkName = v_Row["Stk_Name"].AsString();
                }
            }
            else if (v_Row["aODERSTOCKNAME"].AsString().Trim() != "") StkName = v_Row["aODERSTOCKNAME"].AsString();
            // This runs after the branches above, so a type-2 row always ends with TAX_NAME, even
            // when it is empty.
            if (v_Row["RECORD_TYPE"].AsInt() == 2) StkName = v_Row["TAX_NAME"].AsString(); 
            Quantity = v_Row["Quantity"].AsDouble();
            QuantInPack = v_Row["QuantInPack"].AsDouble();
            NoDDS = v_Row["NoDDS"].AsDouble();
            OnlyDDS = v_Row["OnlyDDS"].AsDouble();
            WithDDS = v_Row["WithDDS"].AsDouble();
            Sum = v_Row["TotalSum"].AsDouble();
            // The row's discount is ignored, and PDiscount is zeroed for every line.
            PDiscount = 0;
            MainVIDNumb = v_Row["MainVIDNumb"].AsInt();
            VIDNumb = v_Row["VIDNumb"].AsInt();
            VCurs = v_Row["VCurs"].AsDouble();
            VSign = v_Row["VSign"].AsString();

            // The blank check trims the value but the first character is taken untrimmed. For
            // example, " A" yields ' ', which the switch below turns into 'B'.
            if (!v_Row["DDS_GRSIGN"].isNull() && v_Row["DDS_GRSIGN"].AsString().Trim() != "") DDSGroupID = v_Row["DDS_GRSIGN"].AsString().ToCharArray()[0];
            else DDSGroupID = Convert.ToChar("B");

            // The comparison is case-sensitive. Only uppercase A–D pass unchanged, so a lowercase
            // 'c' becomes 'B'.
            switch (DDSGroupID)
            {
                case 'A': DDSGroupID = 'A'; break;
                case 'B': DDSGroupID = 'B'; break;
                case 'C': DDSGroupID = 'C'; break;
                case 'D': DDSGroupID = 'D'; break;
                default: DDSGroupID = 'B'; break;
            }
            // The percent is read as stored and is not checked against the chosen group letter.
            DDSPercent = v_Row["DDS_GRPERCENT"].AsDouble();
        }
    }
}
