/*
 * Turns shop documents into fixed-width text rows for a narrow receipt printer: receipts and open
 * bills, invoices, stock and warehouse vouchers, cash orders, warranty cards and turnover orders.
 * Each layout method builds its rows top to bottom through YSFormat, using printf-style patterns
 * whose widths mostly come from CharsPerRow. Most methods also add dash separators and blank feed
 * rows to DosFile directly. Item and tax tables come from private helpers that either run SQL
 * through the shared base.Query (SqlText, then AddParam, then GetDataRows) or walk
 * MedialStockList. The constructor stores the data module, EndLines and IsFiscalPrinter, which the
 * layouts read for firm data, the trailing feed and the choice of header.
 */
using System;
using System.Data;
using LanlaTra.WebReference;

namespace LanlaTra
{

    /// <summary>
    /// Lays out each document type as fixed-width text rows for a narrow receipt printer, sizing
    /// most columns from CharsPerRow. It reads figures from the shop database through base.Query
    /// and the data module. The unsupported document types throw.
    /// </summary>
    public class ISL3810Printer : DosPrint
    {
        /// <summary>
        /// Builds a closed receipt: the firm header (non-fiscal printers only), an optional
        /// duplicate banner, the desk and operator lines, the item table, the total and the closing
        /// line.
        /// </summary>
        public override void MakeVoucher()
        {
            // The firm name, address and tax IDs print only when the device is not fiscal. On a
            // fiscal printer the receipt starts at the duplicate banner or the desk line.
            if (!this.IsFiscalPrinter)
            {
                // Every firm-header row uses the same full-width pattern, so one value takes the
                // whole row. With 32 characters per row the pattern reads "%+32s". The values
                // follow in a fixed order: firm name, firm address, prodajba_sub_name,
                // prodajba_sub_firmaddr, then the two tax identifiers. On a fiscal printer none of
                // these six rows is formatted. The first row of the receipt is then the duplicate
                // banner, or else the desk and account line.
                string Pattern = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray = new string[1];
                StringArray[0] = this.dataModule.ObjInfo.FirmName;
                string StringTmp = this.YSFormat(Pattern, StringArray);
                string Pattern2 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray2 = new string[1];
                StringArray2[0] = this.dataModule.ObjInfo.FirmAddr;
                string StringTmp2 = this.YSFormat(Pattern2, StringArray2);
                string Pattern3 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray3 = new string[1];
                StringArray3[0] = this.dataModule.prodajba_sub_name;
                string StringTmp3 = this.YSFormat(Pattern3, StringArray3);
                string Pattern4 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray4 = new string[1];
                StringArray4[0] = this.dataModule.prodajba_sub_firmaddr;
                string StringTmp4 = this.YSFormat(Pattern4, StringArray4);
                string pattern = "%+" + base.CharsPerRow.ToString() + "s";
                string[] pattern2 = new string[1];
                // Trim removes spaces stored around the identifier, so padding from the database
                // column does not push the number away from its label or widen the value. In this
                // header only the two tax identifiers are trimmed. Firm name and addresses go in
                // exactly as the data module holds them, and so do the tax identifiers on the
                // invoices and vouchers further down.
                pattern2[0] = "ИД. N:" + this.dataModule.ObjInfo.FirmBulStat.Trim();
                string text = this.YSFormat(pattern, pattern2);
                string pattern3 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] pattern4 = new string[1];
                pattern4[0] = "ДДС/VAT N:" + this.dataModule.ObjInfo.FirmDanNumber.Trim();
                string text2 = this.YSFormat(pattern3, pattern4);
            }
            // When MedialIsDublicated is false no banner row is formatted, and the receipt goes
            // straight on with the desk and account line. The open bill in MakeMedial checks the
            // same flag and builds its banner with the same star arithmetic, so both layouts show
            // a reprint in the same way.
            if (base.MyPrintData.MedialIsDublicated)
            {
                string pattern5 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern6 = new string[1];
                // The banner is centred by padding both sides with the same number of stars. With
                // 32 chars per row, Trunc(16) - 4 = 12 stars, then 8 letters, then 12 stars,
                // filling exactly 32. An odd width leaves the line one short.
                pattern6[0] = base.DupeString("*", base.Trunc(base.CharsPerRow / 2) - 4) + "ДУБЛИКАТ" + base.DupeString("*", base.Trunc(base.CharsPerRow / 2) - 4);
                string text3 = this.YSFormat(pattern5, pattern6);
            }
            // The desk name takes CharsPerRow - 9 columns and the account takes the last 9, so the
            // two always add up to the row width. For 32 that is 23 + 9. The leading space keeps
            // the account from touching the desk name when the name fills its column.
            string Pattern5 = "%-" + (base.CharsPerRow - 9).ToString() + "s%-9s";
            string[] StringArray5 = new string[2];
            StringArray5[0] = base.MyPrintData.KasaName;
            StringArray5[1] = " " + base.MyPrintData.AccountName;
            string StringTmp5 = this.YSFormat(Pattern5, StringArray5);
            // The label keeps a fixed 14 columns and the operator name is right-aligned in the
            // rest, for example 14 + 18 at 32 columns.
            string Pattern6 = "%-14s%" + (base.CharsPerRow - 14).ToString() + "s";
            // The two parts always add up to CharsPerRow: 14 label columns plus CharsPerRow - 14
            // for the name. "Обслужва ви: " is 13 characters with its trailing space, so one free
            // column sits before the operator name slot. A name shorter than its slot is pushed to
            // the right edge of the row.
            string[] StringArray6 = new string[2];
            StringArray6[0] = "Обслужва ви: ";
            StringArray6[1] = base.MyPrintData.UserName;
            string StringTmp6 = this.YSFormat(Pattern6, StringArray6);
            // The receipt number goes on the left and the document number is right-aligned in a
            // fixed 14-column slot. A document number longer than 14 characters does not fit that
            // slot.
            string Pattern7 = "%-" + (base.CharsPerRow - 14).ToString() + "s%14s";
            string[] StringArray7 = new string[2];
            // MedialNumber is printed through its default ToString, with no padding and no leading
            // zeros. "Бележка N: " is 11 characters. At 32 columns the left slot has 18 columns,
            // which leaves 7 for the number before the right-hand document-number slot begins.
            StringArray7[0] = "Бележка N: " + base.MyPrintData.MedialNumber.ToString();
            // DocNumb passes through GlobalFunctions.ExchangeBlankChar here, in MakeSimpleInvoice
            // and in MakeInvoice. The warranty title and the number line in MakeDocument use
            // DocNumb as stored. Together with its "N: " prefix the converted number is
            // right-aligned in the 14-column slot at the end of the row.
            StringArray7[1] = "N: " + GlobalFunctions.ExchangeBlankChar(base.MyPrintData.DocNumb);
            base.Row = this.YSFormat(Pattern7, StringArray7);
            string Pattern8 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray8 = new string[1];
            // The custom format gives a two-digit day and month and a four-digit year, separated
            // by dots, then the suffix " г.". .NET copies characters that are not format
            // specifiers unchanged, so the letter and its dot print as they are. The date text is
            // therefore 13 characters, and after the 6-character "Дата: " label the row uses 19
            // columns and pads the rest.
            StringArray8[0] = "Дата: " + base.MyPrintData.PublishDate.ToString("dd.MM.yyyy г.");
            string StringTmp7 = this.YSFormat(Pattern8, StringArray8);
            // DupeString is called with "-" and CharsPerRow to build a separator row, and the
            // result is added to DosFile here. The rule sits between the header rows above and the
            // item table that MakeDocValues produces next. It is present whether or not the firm
            // header and the banner were formatted.
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // The item table comes after the header separator and before the total, so the total
            // always follows the last item row.
            this.MakeDocValues(this.FDocType);
            // The 12-column label slot holds "Обща сума:", which is 10 characters, so two spaces
            // are left before the amount column. The amount with V_SIGN appended is right-aligned
            // in the remaining CharsPerRow - 12 columns, which is 20 at a width of 32. The figure
            // therefore ends at the right edge, under the price column of the table.
            string Pattern9 = "%-12s%" + (base.CharsPerRow - 12).ToString() + "s";
            string[] StringArray9 = new string[2];
            StringArray9[0] = "Обща сума:";
            // ",0.00;,-0.00" groups thousands and keeps two decimals. The second section keeps the
            // minus sign on negative totals, so 1234.5 prints as 1,234.50 in the current culture
            // and -3 prints as -3.00.
            StringArray9[1] = string.Format("{0:,0.00;,-0.00}", base.MyPrintData.CashSum) + V_SIGN;
            string StringTmp8 = this.YSFormat(Pattern9, StringArray9);
            string pattern7 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern8 = new string[1];
            pattern8[0] = "ПРИКЛЮЧЕН БОН  www.possoft.example";
            base.Row = this.YSFormat(pattern7, pattern8);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // EndLines blank rows feed paper past the tear bar. With 0 no extra rows are added.
            for (int i = 0; i < this.EndLines; i++)
            {
                // Each feed row is a single space. The loop adds EndLines of them to DosFile
                // directly after the closing dash row. When EndLines is 0 or negative the loop
                // body never runs, and the receipt ends on the dash row.
                base.Row = " ";
                base.DosFile.Add(base.Row);
            }
        }

        /// <summary>
        /// Tax and proforma invoices share one layout and differ only through FDocType inside
        /// MakeInvoice.
        /// </summary>
        public override void MakeTaxInvoice()
        {
            // Inside MakeInvoice the argument only decides whether the ORIGINAL mark may print.
            // The value table reads FDocType on its own in MakeDocValuesTaxInvoice. That is where
            // the rounded per-rate VAT query and the tax-base lines are chosen, and only for
            // dtTaxInvoice. Passing FDocType here keeps both decisions tied to the same document
            // type.
            this.MakeInvoice(this.FDocType);
        }

        /// <summary>
        /// A proforma document takes the same MakeInvoice layout as a tax invoice. Unless FDocType
        /// is dtTaxInvoice, the value table uses the unrounded VAT query with the recipe filter in
        /// strSelect. It then prints neither the overall tax base nor the per-rate base and VAT
        /// rows, and goes from the item count to the amount due.
        /// </summary>
        public override void MakeProformaInvoice()
        {
            this.MakeInvoice(this.FDocType);
        }

        /// <summary>
        /// Simple invoice. It prints the supplier block without regard to the fiscal flag, and
        /// passes 1 to MakeDocValuesTaxInvoice so the zero-rate basis uses the NULLDDSCOMMENT_VOD
        /// text.
        /// </summary>
        public override void MakeSimpleInvoice()
        {
            // Unlike MakeInvoice, which takes its title from PDocLabel, this layout puts the fixed
            // word "ФАКТУРА" in the full-width title row. The same title is used whatever FDocType
            // holds, because nothing in this method reads the document type before the value
            // table.
            string pattern = "%+" + base.CharsPerRow.ToString() + "s";
            string[] pattern2 = new string[1];
            pattern2[0] = "ФАКТУРА";
            base.Row = this.YSFormat(pattern, pattern2);
            // The ORIGINAL mark needs both PrintOriginall and OriginalF to be true. If either one
            // is false, the layout goes straight from the title row to the number and date row,
            // and no blank row stands in for the missing mark.
            if (base.MyPrintData.PrintOriginall && base.MyPrintData.OriginalF)
            {
                string Pattern = "%+" + base.CharsPerRow.ToString() + "s%";
                string[] StringArray = new string[1];
                StringArray[0] = "ОРИГИНАЛ";
                string StringTmp = this.YSFormat(Pattern, StringArray);
            }
            // The number takes 14 columns and the date line takes the rest of the row.
            string Pattern2 = "%-14s%-" + (base.CharsPerRow - 14).ToString() + "s";
            string[] StringArray2 = new string[2];
            StringArray2[0] = "N" + GlobalFunctions.ExchangeBlankChar(base.MyPrintData.DocNumb);
            StringArray2[1] = "от дата : " + base.MyPrintData.PublishDate.ToString("dd.MM.yyyy г.");
            base.Row = this.YSFormat(Pattern2, StringArray2);
            // The width has no alignment flag, which in the printf convention these patterns
            // follow means right alignment. The "Дата на ВДС" line therefore ends at the right
            // edge of the row, while the supplier and client lines that follow are left-aligned
            // with "%-".
            string Pattern3 = "%" + base.CharsPerRow.ToString() + "s";
            string[] StringArray3 = new string[1];
            StringArray3[0] = "Дата на ВДС: " + base.MyPrintData.PublishDate.ToString("dd.MM.yyyy г.");
            base.Row = this.YSFormat(Pattern3, StringArray3);
            // The supplier block reads the firm info from the data module and takes the delivery
            // place from SubObject2 and SubAdress2. The client block further down has the same
            // shape and uses PrintPartnerInfo, SubObject1 and SubAdress1. Every line is one
            // left-aligned full-width value behind a fixed label, so a long value uses the full
            // row.
            string Pattern4 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray4 = new string[1];
            StringArray4[0] = "Доставчик :";
            base.Row = this.YSFormat(Pattern4, StringArray4);
            string Pattern5 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray5 = new string[1];
            // In this layout the supplier name, address and both tax identifiers print without
            // Trim, unlike the receipt header. Spaces stored in the database therefore reach the
            // printed row as they are.
            StringArray5[0] = "Фирма: " + this.dataModule.ObjInfo.FirmName;
            base.Row = this.YSFormat(Pattern5, StringArray5);
            string Pattern6 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray6 = new string[1];
            StringArray6[0] = "Адрес: " + this.dataModule.ObjInfo.FirmAddr;
            base.Row = this.YSFormat(Pattern6, StringArray6);
            string Pattern7 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray7 = new string[1];
            StringArray7[0] = "ИД. N: " + this.dataModule.ObjInfo.FirmBulStat;
            base.Row = this.YSFormat(Pattern7, StringArray7);
            string Pattern8 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray8 = new string[1];
            StringArray8[0] = "ДДС/VAT N: " + this.dataModule.ObjInfo.FirmDanNumber;
            base.Row = this.YSFormat(Pattern8, StringArray8);
            string Pattern9 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray9 = new string[1];
            StringArray9[0] = "М.сд.: " + base.MyPrintData.SubObject2;
            base.Row = this.YSFormat(Pattern9, StringArray9);
            string pattern9 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern10 = new string[1];
            pattern10[0] = "Адрес: " + base.MyPrintData.SubAdress2;
            base.Row = this.YSFormat(pattern9, pattern10);
            string pattern11 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern12 = new string[1];
            pattern12[0] = "Клиент :";
            base.Row = this.YSFormat(pattern11, pattern12);
            string pattern13 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern14 = new string[1];
            // The client fields are read from PrintPartnerInfo directly, without the IsValid check
            // that MakeDocument applies. The values print exactly as the partner object holds
            // them, and the four labels appear in every case.
            pattern14[0] = "Фирма: " + base.PrintPartnerInfo.SB_FIRMNAME;
            base.Row = this.YSFormat(pattern13, pattern14);
            string pattern15 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern16 = new string[1];
            pattern16[0] = "Адрес: " + base.PrintPartnerInfo.SB_FIRMADDR;
            base.Row = this.YSFormat(pattern15, pattern16);
            string pattern17 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern18 = new string[1];
            pattern18[0] = "ИД. N: " + base.PrintPartnerInfo.SB_FIRMBULSTAT;
            base.Row = this.YSFormat(pattern17, pattern18);
            string pattern19 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern20 = new string[1];
            pattern20[0] = "ДДС/VAT N: " + base.PrintPartnerInfo.SB_FIRMDANNUMB;
            base.Row = this.YSFormat(pattern19, pattern20);
            string pattern21 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern22 = new string[1];
            pattern22[0] = "М.сд.: " + base.MyPrintData.SubObject1;
            base.Row = this.YSFormat(pattern21, pattern22);
            string pattern23 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern24 = new string[1];
            pattern24[0] = "Адрес: " + base.MyPrintData.SubAdress1;
            base.Row = this.YSFormat(pattern23, pattern24);
            // The value table that follows opens with its own dash row and column header. It
            // prints the item rows, item count, amount due, amount in words and zero-rate basis
            // text. With index 1 that basis text ends with NULLDDSCOMMENT_VOD.
            base.Row = base.DupeString("-", base.CharsPerRow);
            // Index 1 selects the NULLDDSCOMMENT_VOD wording in the footer of the value table.
            this.MakeDocValuesTaxInvoice(1);
            // Fixed 17 + 1 + 14 = 32 columns, independent of CharsPerRow.
            string pattern25 = "%-17s%1s%14s";
            string[] pattern26 = new string[3];
            pattern26[0] = " Платено:";
            pattern26[1] = "|";
            pattern26[2] = "Обща сума: ";
            // This is the first row of a two-row payment box and holds the labels. The next row
            // puts the payment method under "Платено:" and the amount under "Обща сума: ", with
            // "|" in column 18 between them. Both rows use the same fixed 17 + 1 + 14 widths, so
            // the separators line up.
            base.Row = this.YSFormat(pattern25, pattern26);
            string paymentType;
            // PayType 0 means cash. Any other value, negative ones included, prints as bank
            // transfer.
            if (base.MyPrintData.PayType == 0)
            {
                paymentType = "в брой";
            }
            else
            {
                paymentType = "банков път";
            }
            string pattern27 = "%-17s%1s%14s";
            string[] pattern28 = new string[3];
            pattern28[0] = paymentType;
            pattern28[1] = "|";
            // MainValutaFmtShort is a composite format string from the base class, applied to
            // CashSum. The formatted amount then passes through ExchangeBlankChar and is
            // right-aligned in the 14-column slot, under the "Обща сума: " label of the row above.
            pattern28[2] = GlobalFunctions.ExchangeBlankChar(string.Format(base.MainValutaFmtShort, base.MyPrintData.CashSum));
            base.Row = this.YSFormat(pattern27, pattern28);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // The amount in words prints in a single full-width slot after "Словом: ". It is the
            // second amount-in-words row on this invoice, since the value table called above
            // already ends with the same kind of row.
            string pattern29 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern30 = new string[1];
            // The amount in words uses the unsigned currency sign V_SIGN and no sub-unit text.
            pattern30[0] = "Словом: " + GlobalFunctions.TransformNumberToString(base.MyPrintData.CashSum, V_SIGN, string.Empty);
            base.Row = this.YSFormat(pattern29, pattern30);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            string pattern31 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern32 = new string[1];
            // The receiver block prints SubMolName and SubMolEGN as stored, then a blank spacer
            // row and a dotted signature line. The author block after it has the same shape, with
            // UserName in place of the receiver name. Each dotted line is a fixed 26-character
            // string, whatever CharsPerRow is.
            pattern32[0] = "Получил стоката : ";
            base.Row = this.YSFormat(pattern31, pattern32);
            string pattern33 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern34 = new string[1];
            pattern34[0] = base.MyPrintData.SubMolName;
            base.Row = this.YSFormat(pattern33, pattern34);
            string pattern35 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern36 = new string[1];
            pattern36[0] = "ЕГН : " + base.MyPrintData.SubMolEGN;
            base.Row = this.YSFormat(pattern35, pattern36);
            base.Row = " ";
            base.DosFile.Add(base.Row);
            string pattern37 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern38 = new string[1];
            pattern38[0] = "Подпис : .................";
            base.Row = this.YSFormat(pattern37, pattern38);
            string pattern39 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern40 = new string[1];
            pattern40[0] = "Съставил документа : ";
            base.Row = this.YSFormat(pattern39, pattern40);
            string pattern41 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern42 = new string[1];
            pattern42[0] = base.MyPrintData.UserName;
            base.Row = this.YSFormat(pattern41, pattern42);
            base.Row = " ";
            base.DosFile.Add(base.Row);
            string pattern43 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern44 = new string[1];
            pattern44[0] = "Подпис : .................";
            base.Row = this.YSFormat(pattern43, pattern44);
            string pattern45 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern46 = new string[1];
            // GARVOVIK_ADDRESS_40 is a constant closing line shared by most layouts in this class.
            // Here it is left-aligned in a full-width slot, after the author's signature line and
            // before the feed rows.
            pattern46[0] = GARVOVIK_ADDRESS_40;
            base.Row = this.YSFormat(pattern45, pattern46);
            // EndLines comes from the constructor and is 0 when one of the shorter constructors
            // was used. In that case nothing is added after the closing line, and the document
            // ends on the constant row.
            for (int i = 0; i < this.EndLines; i++)
            {
                base.Row = " ";
                base.DosFile.Add(base.Row);
            }
        }

        /// <summary>
        /// The dtStockVoucher constant only picks the title and the number line inside
        /// MakeDocument. Which item table prints, and whether the agent and seller block appears,
        /// follows FDocType instead. A caller that sets FDocType to another type gets a
        /// stock-voucher title over a different table.
        /// </summary>
        public override void MakeStockVoucher()
        {
            // Stock vouchers take their item rows from MakeDocValues. The body is shared with
            // warehouse vouchers through MakeDocument.
            this.MakeDocument(TDocumentType.dtStockVoucher);
            // After the shared body returns, EndLines single-space rows are appended as the paper
            // feed. MakeDocument itself adds no feed, so it belongs here in both voucher methods.
            for (int i = 0; i < this.EndLines; i++)
            {
                base.Row = " ";
                base.DosFile.Add(base.Row);
            }
        }

        /// <summary>
        /// dtSkladVoucher gives the warehouse title and takes the number from
        /// SpecialDocumentDetails.SkladVoucherNumber. When FDocType is also dtSkladVoucher, the
        /// value table comes from MakeDocValuesTaxInvoice. Its non-tax VAT query then keeps recipe
        /// lines and stock whose type is not 3.
        /// </summary>
        public override void MakeSkladVoucher()
        {
            this.MakeDocument(TDocumentType.dtSkladVoucher);
            for (int i = 0; i < this.EndLines; i++)
            {
                base.Row = " ";
                base.DosFile.Add(base.Row);
            }
        }

        public override void MakeTransferSkladVoucher()
        {
            // No layout exists for transfer vouchers on this printer. The call ends with a plain
            // System.Exception carrying this message before any row is formatted, so DosFile is
            // left as it was when the method was called.
            throw new Exception("The method or operation is not implemented.");
        }

        public override void MakeSkladVoucherNew()
        {
            // The new-style warehouse voucher throws the same plain System.Exception before any
            // row is formatted. Callers must catch it or keep this document type away from this
            // printer.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Prints one cash order per row returned. A document can yield several rows, because
        /// payments linked to it through OBVARZANO_PLASHTANE match as well as the document itself.
        /// </summary>
        public override void MakeKasOrder()
        {
            // SAFE_ID > 0 keeps only documents that move money through a safe. DISTINCT removes
            // the repeated rows that the LEFT JOIN to SAFEMONEY can produce for one document.
            base.Query.SqlText = "SELECT distinct D.SAFE_ID,D.P_DOCDATE, S.SAFECODE, D.KASOVORDERNUMB, D.SAFENOTE OSNOVANIE,S.SAFEVALUTA SAFEVALUTA, V.V_SING SAFESING, D.P_DOCTYPE,GOI.KASIEROUT KASIER,GOI.POLUCHATELOUT POLUCHATEL,GOI.VNOSITELOUT VNOSITEL,CALCULATEOTCHET(10, P_DOCTYPE, PAYTYPE, P_CASHNODDS, P_CASHDDS, P_CASHSUM, D.P_PAYSUM, EXTRAPAY_BANK, EXTRAPAY_REAL, D.STATUS) PRIHODSAFE,CALCULATEOTCHET(15, P_DOCTYPE, PAYTYPE, P_CASHNODDS, P_CASHDDS, P_CASHSUM, D.P_PAYSUM, EXTRAPAY_BANK, EXTRAPAY_REAL, D.STATUS) RAZHODSAFE FROM DOC D LEFT JOIN SELBUY SB ON (SB.STK_IDNUMB = D.STK_IDNUMB_SELBUY) LEFT JOIN KASADESCR KD ON (KD.SUB_ID = D.SUB_ID AND KD.KASA_ID = D.KAS_ID) LEFT JOIN SUBOBJ SO ON (SO.SUB_ID = D.SUB_ID) LEFT JOIN USERS U ON (U.USER_IDNUMB = D.USER_IDNUMB) LEFT JOIN SAFE S ON (D.SAFE_ID = S.STK_IDNUMB) LEFT JOIN SAFEMONEY SM ON (D.STK_IDNUMB = SM.DOC_IDNUMB) LEFT JOIN OBJECTS OBJ  ON (OBJ.OBJ_NAME IS NOT NULL) LEFT JOIN DBVALUTI V ON (V.V_IDNUMB = S.SAFEVALUTA) LEFT JOIN GETUSERNAMES(D.USER_IDNUMB, U.USER_NAME, OBJ.OBJ_USERNAME) GUN ON (1 = 1) LEFT JOIN GETORDERINFO(D.P_DOCTYPE,D.SAFE_ID,D.MOL,SB.SB_FIRMNAME,GUN.OUTNAME, SM.POLUCHATEL, SM.VNOSITEL, SM.KASIER) GOI ON (1 = 1) WHERE (D.STK_IDNUMB = @STK_IDNUMB OR D.OBVARZANO_PLASHTANE = @STK_IDNUMB) AND (D.SAFE_ID > 0)";
            // DOC_IDNUMB from MyPrintData is the only parameter. CALCULATEOTCHET is evaluated
            // twice per row, with codes 10 and 15 on the same document fields, and gives
            // PRIHODSAFE and RAZHODSAFE. The layout below only ever uses their difference. When no
            // row matches, the loop body never runs and only the EndLines feed is added.
            base.Query.AddParam(FbDbType.Integer, "stk_idnumb", base.MyPrintData.DOC_IDNUMB);
            // Each returned row prints one complete order, starting again from the organisation
            // block. A document with linked payments therefore yields several orders one after the
            // other. Incoming ones also get their counterfoil before the next order begins.
            foreach (DataRow dr in base.Query.GetDataRows())
            {
                // The three texts start empty for every row. This way a row with a zero difference
                // cannot inherit the title or labels of the order printed before it.
                string PrixodPrixod = string.Empty;
                string FirstLabel = string.Empty;
                string SecondLabel = string.Empty;
                // The sign of the income minus the outgoing decides the order type: positive gives
                // an incoming order, negative gives an outgoing one. When the two are equal all
                // three labels stay empty and the order prints without a title.
                if (this.GetDouble(dr, "PRIHODSAFE") - this.GetDouble(dr, "RAZHODSAFE") > 0.0)
                {
                    PrixodPrixod = "ПРИХОДЕН КАСОВ ОРДЕР ";
                    FirstLabel = "Да се приеме от:";
                    SecondLabel = "Вносител";
                }
                else if (this.GetDouble(dr, "PRIHODSAFE") - this.GetDouble(dr, "RAZHODSAFE") < 0.0)
                {
                    PrixodPrixod = "РАЗХОДЕН КАСОВ ОРДЕР ";
                    FirstLabel = "Да се изплатят на:";
                    SecondLabel = "Получател";
                }
                // The organisation name and tax identifiers come from the data module, not from
                // the query row. Every order printed from one document therefore shows the same
                // firm, whatever safe or payment the row belongs to.
                string Pattern = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray = new string[1];
                StringArray[0] = "Организация : ";
                base.Row = this.YSFormat(Pattern, StringArray);
                string Pattern2 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray2 = new string[1];
                StringArray2[0] = this.dataModule.ObjInfo.FirmName;
                base.Row = this.YSFormat(Pattern2, StringArray2);
                // The label slot is 10 columns wide. "ДДС/VAT N:" is exactly 10 characters, so its
                // value starts right after the colon. "ИД. N :" is 7 characters and leaves three
                // spaces before the identifier. The value slot takes the rest of the row, 22
                // columns at a width of 32.
                string Pattern3 = "%-10s%-" + (base.CharsPerRow - 10).ToString() + "s";
                string[] StringArray3 = new string[2];
                StringArray3[0] = "ИД. N :";
                StringArray3[1] = this.dataModule.ObjInfo.FirmBulStat;
                base.Row = this.YSFormat(Pattern3, StringArray3);
                string Pattern4 = "%-10s%-" + (base.CharsPerRow - 10).ToString() + "s";
                string[] StringArray4 = new string[2];
                StringArray4[0] = "ДДС/VAT N:";
                StringArray4[1] = this.dataModule.ObjInfo.FirmDanNumber;
                base.Row = this.YSFormat(Pattern4, StringArray4);
                // "Дата :" is 6 characters in a 7-column slot, which leaves one space before the
                // date. P_DocDate prints through the row value's own ToString, so its form depends
                // on the column type and the current culture, not on the dd.MM.yyyy pattern used
                // elsewhere. A NULL prints as an empty value because DBNull converts to an empty
                // string.
                string Pattern5 = "%-7s%-" + (base.CharsPerRow - 7).ToString() + "s";
                string[] StringArray5 = new string[2];
                StringArray5[0] = "Дата :";
                StringArray5[1] = dr["P_DocDate"].ToString();
                base.Row = this.YSFormat(Pattern5, StringArray5);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                // The title row joins the order type and its number in one full-width "%+" slot.
                // The safe code in the next row comes from SAFECODE of the joined SAFE row, which
                // is found through SAFE_ID on the document.
                string Pattern6 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray6 = new string[1];
                // The order number is appended after the type text, so an empty type (net zero)
                // leaves only " #n".
                StringArray6[0] = PrixodPrixod + " #" + dr["KasovOrderNumb"].ToString();
                base.Row = this.YSFormat(Pattern6, StringArray6);
                string Pattern7 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray7 = new string[1];
                StringArray7[0] = "Код на касата:" + dr["SafeCode"].ToString();
                base.Row = this.YSFormat(Pattern7, StringArray7);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                string Pattern8 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray8 = new string[1];
                // FirstLabel heads the names block, but both names follow it whatever the
                // direction: Vnositel first, then Poluchatel, each from the GETORDERINFO output
                // joined in the query. With a zero difference the label row is empty and the two
                // names still print.
                StringArray8[0] = FirstLabel;
                base.Row = this.YSFormat(Pattern8, StringArray8);
                string Pattern9 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray9 = new string[1];
                StringArray9[0] = dr["Vnositel"].ToString();
                base.Row = this.YSFormat(Pattern9, StringArray9);
                string pattern = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern2 = new string[1];
                pattern2[0] = dr["Poluchatel"].ToString();
                base.Row = this.YSFormat(pattern, pattern2);
                string pattern3 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern4 = new string[1];
                pattern4[0] = "за/срещу: ";
                base.Row = this.YSFormat(pattern3, pattern4);
                string pattern5 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern6 = new string[1];
                // Osnovanie is the SAFENOTE column aliased in the query. It prints as one
                // full-width row after the "за/срещу: " label. When the note is NULL the row is
                // blank, because DBNull converts to an empty string.
                pattern6[0] = dr["Osnovanie"].ToString();
                base.Row = this.YSFormat(pattern5, pattern6);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                string pattern7 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern8 = new string[1];
                // Abs prints the amount without a sign, because the order type already tells the
                // direction. For example, income 0 and outgoing 50 gives "Сума: 50.00" on an
                // outgoing order.
                pattern8[0] = "Сума: " + string.Format("{0:,0.00;,-0.00}", Math.Abs(this.GetDouble(dr, "PRIHODSAFE") - this.GetDouble(dr, "RAZHODSAFE")));
                base.Row = this.YSFormat(pattern7, pattern8);
                string pattern9 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern10 = new string[1];
                // Unlike the figure above, the words are built from the signed difference. An
                // outgoing order therefore passes a negative value to TransformNumberToString.
                pattern10[0] = "Словом : " + GlobalFunctions.TransformNumberToString(this.GetDouble(dr, "PRIHODSAFE") - this.GetDouble(dr, "RAZHODSAFE"), dr["SafeSing"].ToString(), string.Empty);
                base.Row = this.YSFormat(pattern9, pattern10);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                string pattern11 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern12 = new string[1];
                pattern12[0] = "Име на касиера :";
                base.Row = this.YSFormat(pattern11, pattern12);
                string pattern13 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern14 = new string[1];
                // The cashier name is the Kasier column from GETORDERINFO. The three signature
                // rows below use fixed dotted strings in place of names, each preceded by a blank
                // spacer row.
                pattern14[0] = dr["Kasier"].ToString();
                base.Row = this.YSFormat(pattern13, pattern14);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                string pattern15 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern16 = new string[1];
                pattern16[0] = "Касиер : ";
                base.Row = this.YSFormat(pattern15, pattern16);
                base.Row = " ";
                base.DosFile.Add(base.Row);
                string pattern17 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern18 = new string[1];
                pattern18[0] = "....................";
                base.Row = this.YSFormat(pattern17, pattern18);
                string pattern19 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern20 = new string[1];
                // SecondLabel names the second signer: "Вносител" on an incoming order and
                // "Получател" on an outgoing one. When the two figures cancel out, this row is
                // empty but the dotted line under it still prints.
                pattern20[0] = SecondLabel;
                base.Row = this.YSFormat(pattern19, pattern20);
                base.Row = " ";
                base.DosFile.Add(base.Row);
                string pattern21 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern22 = new string[1];
                pattern22[0] = "....................";
                base.Row = this.YSFormat(pattern21, pattern22);
                string pattern23 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern24 = new string[1];
                pattern24[0] = "Гл. счетоводител :";
                base.Row = this.YSFormat(pattern23, pattern24);
                base.Row = " ";
                base.DosFile.Add(base.Row);
                string pattern25 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern26 = new string[1];
                pattern26[0] = "....................";
                base.Row = this.YSFormat(pattern25, pattern26);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                string pattern27 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern28 = new string[1];
                // The constant closing line ends the order body. On an outgoing order it is
                // followed only by a blank row before the next order or the final feed, because
                // the counterfoil block below needs a positive difference.
                pattern28[0] = GARVOVIK_ADDRESS_40;
                base.Row = this.YSFormat(pattern27, pattern28);
                base.Row = " ";
                base.DosFile.Add(base.Row);
                // The counterfoil for the payer is printed only for incoming orders, below a
                // full-width underscore rule that marks where to cut.
                if (this.GetDouble(dr, "PRIHODSAFE") - this.GetDouble(dr, "RAZHODSAFE") > 0.0)
                {
                    // The underscore rule is built with DupeString like the dash rows and spans
                    // CharsPerRow. Everything after it up to the end of the branch is the
                    // counterfoil, which prints its own organisation, title, payer, basis, amount
                    // and signature lines.
                    base.Row = base.DupeString("_", base.CharsPerRow);
                    base.DosFile.Add(base.Row);
                    string pattern29 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern30 = new string[1];
                    pattern30[0] = "Организация : ";
                    base.Row = this.YSFormat(pattern29, pattern30);
                    string pattern31 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern32 = new string[1];
                    pattern32[0] = this.dataModule.ObjInfo.FirmName;
                    base.Row = this.YSFormat(pattern31, pattern32);
                    string pattern33 = "%+" + base.CharsPerRow.ToString() + "s";
                    string[] pattern34 = new string[1];
                    pattern34[0] = "КВИТАНЦИЯ";
                    base.Row = this.YSFormat(pattern33, pattern34);
                    string pattern35 = "%+" + base.CharsPerRow.ToString() + "s";
                    string[] pattern36 = new string[1];
                    // The counterfoil repeats KasovOrderNumb in its title, which ties it to the
                    // order printed above the underscore rule. Both the title and the "КВИТАНЦИЯ"
                    // row use a full-width "%+" slot.
                    pattern36[0] = "към приходен ордер #" + dr["KasovOrderNumb"].ToString();
                    base.Row = this.YSFormat(pattern35, pattern36);
                    base.Row = base.DupeString("-", base.CharsPerRow);
                    base.DosFile.Add(base.Row);
                    string pattern37 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern38 = new string[1];
                    pattern38[0] = "Получен от : ";
                    base.Row = this.YSFormat(pattern37, pattern38);
                    string pattern39 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern40 = new string[1];
                    pattern40[0] = dr["Vnositel"].ToString();
                    base.Row = this.YSFormat(pattern39, pattern40);
                    string pattern41 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern42 = new string[1];
                    pattern42[0] = "за/срещу:";
                    base.Row = this.YSFormat(pattern41, pattern42);
                    string pattern43 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern44 = new string[1];
                    pattern44[0] = dr["Osnovanie"].ToString();
                    base.Row = this.YSFormat(pattern43, pattern44);
                    base.Row = base.DupeString("-", base.CharsPerRow);
                    base.DosFile.Add(base.Row);
                    string pattern45 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern46 = new string[1];
                    // The counterfoil amount repeats the order body's computation: the absolute
                    // value of income minus outgoing, with two decimals. Inside this branch the
                    // difference is positive, so Abs leaves it unchanged, and 75.5 prints as
                    // 75.50.
                    pattern46[0] = "Сума: " + string.Format("{0:,0.00;,-0.00}", Math.Abs(this.GetDouble(dr, "PRIHODSAFE") - this.GetDouble(dr, "RAZHODSAFE")));
                    base.Row = this.YSFormat(pattern45, pattern46);
                    string pattern47 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern48 = new string[1];
                    // As in the order body, the words come from the signed difference. Here that
                    // value is always above zero, because this block runs only inside the positive
                    // branch, and the currency text is SafeSing from the safe's currency row.
                    pattern48[0] = "Словом : " + GlobalFunctions.TransformNumberToString(this.GetDouble(dr, "PRIHODSAFE") - this.GetDouble(dr, "RAZHODSAFE"), dr["SafeSing"].ToString(), string.Empty);
                    base.Row = this.YSFormat(pattern47, pattern48);
                    string pattern49 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern50 = new string[1];
                    pattern50[0] = "Име на касиера :";
                    base.Row = this.YSFormat(pattern49, pattern50);
                    base.Row = base.DupeString("-", base.CharsPerRow);
                    base.DosFile.Add(base.Row);
                    string pattern51 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern52 = new string[1];
                    // Label and value come from different columns: the cash-desk code label is
                    // followed by the order number, not the SAFECODE column used in the order
                    // body.
                    pattern52[0] = "Код на касата : " + dr["KasovOrderNumb"].ToString();
                    base.Row = this.YSFormat(pattern51, pattern52);
                    string pattern53 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern54 = new string[1];
                    pattern54[0] = "Дата : " + dr["P_DocDate"].ToString();
                    base.Row = this.YSFormat(pattern53, pattern54);
                    base.Row = " ";
                    base.DosFile.Add(base.Row);
                    string pattern55 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern56 = new string[1];
                    pattern56[0] = "Гл. счетоводител:  .............";
                    base.Row = this.YSFormat(pattern55, pattern56);
                    base.Row = " ";
                    base.DosFile.Add(base.Row);
                    string pattern57 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] pattern58 = new string[1];
                    pattern58[0] = "Касиер :           .............";
                    base.Row = this.YSFormat(pattern57, pattern58);
                    base.Row = base.DupeString("-", base.CharsPerRow);
                    base.DosFile.Add(base.Row);
                    // This line uses a fixed 78-column width instead of CharsPerRow.
                    string pattern59 = "%-78s";
                    string[] pattern60 = new string[1];
                    pattern60[0] = GARVOVIK_ADDRESS_40;
                    base.Row = this.YSFormat(pattern59, pattern60);
                }
            }
            // The feed follows the last order only, not each order. Orders from a document with
            // linked payments therefore print back to back, and only then come the trailing blank
            // rows.
            for (int i = 0; i < this.EndLines; i++)
            {
                base.Row = " ";
                base.DosFile.Add(base.Row);
            }
        }

        /// <summary>
        /// Warranty card: the firm and client blocks, then only the serial-numbered items that have
        /// a warranty, then the signature lines.
        /// </summary>
        public override void MakeWarranty()
        {
            // The card opens with PublishDate in the same 13-character date form as the receipt.
            // The firm name, address and phone follow, each taken from the data module's ObjInfo.
            string Pattern = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray = new string[1];
            StringArray[0] = "Дата: " + base.MyPrintData.PublishDate.ToString("dd.MM.yyyy г.");
            string StringTmp = this.YSFormat(Pattern, StringArray);
            string pattern = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern2 = new string[1];
            pattern2[0] = this.dataModule.ObjInfo.FirmName;
            base.Row = this.YSFormat(pattern, pattern2);
            // The value column is CharsPerRow - 20 wide after a 10-column label, so these rows end
            // 10 columns short of the full width.
            string pattern3 = "%-10s%-" + (base.CharsPerRow - 20).ToString() + "s";
            string[] pattern4 = new string[2];
            pattern4[0] = "Адрес :";
            pattern4[1] = this.dataModule.ObjInfo.FirmAddr;
            base.Row = this.YSFormat(pattern3, pattern4);
            string pattern5 = "%-10s%-" + (base.CharsPerRow - 20).ToString() + "s";
            string[] pattern6 = new string[2];
            pattern6[0] = "Телефон : ";
            pattern6[1] = this.dataModule.ObjInfo.FirmPhone;
            base.Row = this.YSFormat(pattern5, pattern6);
            base.Row = " ";
            base.DosFile.Add(base.Row);
            string pattern7 = "%+" + base.CharsPerRow.ToString() + "s";
            string[] pattern8 = new string[1];
            pattern8[0] = "ГАРАНЦИОННА КАРТА #" + base.MyPrintData.DocNumb;
            base.Row = this.YSFormat(pattern7, pattern8);
            base.Row = " ";
            base.DosFile.Add(base.Row);
            // Client rows use the same 10 + (CharsPerRow - 20) split as the firm rows. "Клиент :"
            // is 8 characters and "Тел. : " is 7, so their values start two and three columns
            // after the labels.
            string pattern9 = "%-10s%-" + (base.CharsPerRow - 20).ToString() + "s";
            string[] pattern10 = new string[2];
            pattern10[0] = "Клиент :";
            // The client name and phone are read from PrintPartnerInfo directly, without the
            // IsValid check used in MakeDocument. Whatever the partner object holds is printed.
            pattern10[1] = base.PrintPartnerInfo.SB_FIRMNAME;
            base.Row = this.YSFormat(pattern9, pattern10);
            string pattern11 = "%-10s%-" + (base.CharsPerRow - 20).ToString() + "s";
            string[] pattern12 = new string[2];
            pattern12[0] = "Тел. : ";
            pattern12[1] = base.PrintPartnerInfo.SB_FIRMPHONE;
            base.Row = this.YSFormat(pattern11, pattern12);
            base.Row = " ";
            base.DosFile.Add(base.Row);
            // MakeDocValuesWarranty always prints its column header and two dash rows. A document
            // with no serial-numbered items under warranty still shows an empty table framed by
            // rules, followed by the signature lines.
            this.MakeDocValuesWarranty();
            base.Row = " ";
            base.DosFile.Add(base.Row);
            string pattern13 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern14 = new string[1];
            pattern14[0] = "   Клиент : ..................";
            base.Row = this.YSFormat(pattern13, pattern14);
            base.Row = " ";
            base.DosFile.Add(base.Row);
            string pattern15 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern16 = new string[1];
            pattern16[0] = "Доставчик : ..................";
            base.Row = this.YSFormat(pattern15, pattern16);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            string pattern17 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern18 = new string[1];
            pattern18[0] = GARVOVIK_ADDRESS_40;
            base.Row = this.YSFormat(pattern17, pattern18);
            for (int i = 0; i < this.EndLines; i++)
            {
                base.Row = " ";
                base.DosFile.Add(base.Row);
            }
        }

        /// <summary>
        /// Open bill for a table or account: the items kept in MedialStockList, the previous
        /// balance and the new running total.
        /// </summary>
        public override void MakeMedial()
        {
            if (!this.IsFiscalPrinter)
            {
                // This is the same firm header as the closed receipt, except that CaptionText is
                // inserted between the firm address and prodajba_sub_name. Here the firm name,
                // address and sub-object values go in without Trim, and the tax identifiers are
                // not part of this header at all.
                string Pattern = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray = new string[1];
                StringArray[0] = this.dataModule.ObjInfo.FirmName;
                string StringTmp = this.YSFormat(Pattern, StringArray);
                string Pattern2 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray2 = new string[1];
                StringArray2[0] = this.dataModule.ObjInfo.FirmAddr;
                string StringTmp2 = this.YSFormat(Pattern2, StringArray2);
                string Pattern3 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray3 = new string[1];
                StringArray3[0] = base.MyPrintData.CaptionText;
                string StringTmp3 = this.YSFormat(Pattern3, StringArray3);
                string Pattern4 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray4 = new string[1];
                StringArray4[0] = this.dataModule.prodajba_sub_name;
                string StringTmp4 = this.YSFormat(Pattern4, StringArray4);
                string Pattern5 = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray5 = new string[1];
                StringArray5[0] = this.dataModule.prodajba_sub_firmaddr;
                string StringTmp5 = this.YSFormat(Pattern5, StringArray5);
            }
            // The banner uses the same star arithmetic as on the closed receipt: at 32 columns, 12
            // stars, the 8-letter word and 12 stars. A bill printed with MedialIsDublicated false
            // has no banner and starts its body at the desk and account line.
            if (base.MyPrintData.MedialIsDublicated)
            {
                string pattern = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern2 = new string[1];
                pattern2[0] = base.DupeString("*", base.Trunc(base.CharsPerRow / 2) - 4) + "ДУБЛИКАТ" + base.DupeString("*", base.Trunc(base.CharsPerRow / 2) - 4);
                string text = this.YSFormat(pattern, pattern2);
            }
            // The desk name gets CharsPerRow - 9 columns and the account the last 9, so the two
            // always add up to the row width, 23 + 9 at 32. The account carries a leading space so
            // it never touches a desk name that fills its slot.
            string pattern3 = "%-" + (base.CharsPerRow - 9).ToString() + "s%-9s";
            string[] pattern4 = new string[2];
            pattern4[0] = base.MyPrintData.KasaName;
            pattern4[1] = " " + base.MyPrintData.AccountName;
            string text2 = this.YSFormat(pattern3, pattern4);
            // "Обслужва ви :" is 13 characters in a 14-column slot. The operator name is
            // right-aligned in the remaining CharsPerRow - 14 columns. The receipt uses "Обслужва
            // ви: ", which is also 13 characters, so both layouts place the name the same way.
            string pattern5 = "%-14s%" + (base.CharsPerRow - 14).ToString() + "s";
            string[] pattern6 = new string[2];
            pattern6[0] = "Обслужва ви :";
            pattern6[1] = base.MyPrintData.UserName;
            string text3 = this.YSFormat(pattern5, pattern6);
            string pattern7 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern8 = new string[1];
            // The current time is used, not the document's publish date, because the bill is still
            // open when printed.
            pattern8[0] = "Дата: " + DateTime.Now.ToString("dd.MM.yyyy г.");
            string text4 = this.YSFormat(pattern7, pattern8);
            // The bill number is shown only when it is positive. Zero or a negative number hides
            // the line.
            if (base.MyPrintData.MedialNumber > 0)
            {
                // The bill number row uses the same "Бележка N : " text as the print-place ticket.
                // It is left-aligned in a full-width slot, unlike the closed receipt, where the
                // number shares its row with the document number.
                string pattern9 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] pattern10 = new string[1];
                pattern10[0] = "Бележка N : " + base.MyPrintData.MedialNumber.ToString();
                string text5 = this.YSFormat(pattern9, pattern10);
            }
            // This dash row is added directly. It separates the header from whatever follows: the
            // item table, the balance lines, or, for an empty bill, the overall total.
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // The item table is skipped entirely when the list is empty, so no column header is
            // printed.
            if (this.MedialStockList.Count > 0)
            {
                this.MakeDocValuesMedial();
            }
            // The balance and new-sum lines appear when the paid amount or the open difference is
            // non-zero beyond 1e-5, or when there are items. A bill with nothing paid, nothing
            // open and no items shows only the overall sum.
            if (base.CompareValue(base.MyPrintData.PaySum, 0.0, 1E-05) != 0.0 || base.CompareValue(base.MyPrintData.CashSum - base.MyPrintData.PaySum, 0.0, 1E-05) != 0.0 || this.MedialStockList.Count != 0)
            {
                // The amount takes the last 8 columns. Longer amounts, such as "1,234.56" plus a
                // currency sign, exceed that slot.
                string pattern11 = "%-" + (base.CharsPerRow - 8).ToString() + "s%8s";
                string[] pattern12 = new string[2];
                pattern12[0] = " Салдо: ";
                // The balance row shows PaySum, and the new-sum row shows CashSum minus PaySum.
                // For CashSum 30 and PaySum 12 the two rows show 12.00 and 18.00, and the total
                // row below shows 30.00, each followed by V_SIGN. A negative difference keeps its
                // minus through the second format section.
                pattern12[1] = string.Format("{0:,0.00;,-0.00}", base.MyPrintData.PaySum) + V_SIGN;
                string text6 = this.YSFormat(pattern11, pattern12);
                string pattern13 = "%-" + (base.CharsPerRow - 8).ToString() + "s%8s";
                string[] pattern14 = new string[2];
                pattern14[0] = " Нова сума на сметката:";
                pattern14[1] = string.Format("{0:,0.00;,-0.00}", base.MyPrintData.CashSum - base.MyPrintData.PaySum) + V_SIGN;
                string text7 = this.YSFormat(pattern13, pattern14);
            }
            // The overall total is outside the condition above, so it prints on every open bill,
            // including one with no items and nothing paid. It uses the same 8-column right-hand
            // slot as the balance rows.
            string pattern15 = "%-" + (base.CharsPerRow - 8).ToString() + "s%8s";
            string[] pattern16 = new string[2];
            pattern16[0] = " Обща сума на сметката: ";
            pattern16[1] = string.Format("{0:,0.00;,-0.00}", base.MyPrintData.CashSum) + V_SIGN;
            string text8 = this.YSFormat(pattern15, pattern16);
            string pattern17 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern18 = new string[1];
            // This row marks the bill as still open, in place of the closed-receipt text that
            // MakeVoucher prints. A dash rule and the constant closing line follow before the
            // feed.
            pattern18[0] = "НЕПРИКЛЮЧЕН БОН";
            string text9 = this.YSFormat(pattern17, pattern18);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            string pattern19 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] pattern20 = new string[1];
            pattern20[0] = GARVOVIK_ADDRESS_40;
            string text10 = this.YSFormat(pattern19, pattern20);
            for (int i = 0; i < this.EndLines; i++)
            {
                base.Row = " ";
                base.DosFile.Add(base.Row);
            }
        }

        /// <summary>
        /// Bill for one print place, for example a kitchen or bar ticket. Nothing at all is printed
        /// when FPPIdNumb matches no row in PRINTPLACES.
        /// </summary>
        public override void MakePrintPlaceMedial()
        {
            // The print place is looked up by FPPIdNumb. Only the first returned row is read, and
            // this layout uses only its PP_PRINTPLACE column.
            base.Query.SqlText = "Select pp.PP_PRINTPLACE, pp.PP_Devcode, pp.PP_DevName, pp.PP_DEVID \r\nfrom printplaces pp where pp.PP_IDNUMB = @PP_IDNUMB";
            base.Query.AddParam(FbDbType.Integer, "PP_IDNUMB", this.FPPIdNumb);
            DataSet DS = base.Query.GetDataSet();
            // The whole ticket, feed rows included, sits inside this branch. When no print place
            // matches FPPIdNumb, the method returns without adding any row to DosFile.
            if (DS.Tables[0].Rows.Count > 0)
            {
                ysDataRow DR = new ysDataRow(DS.Tables[0].Rows[0]);
                // PrintPlaceName is stored in a field, so it stays set after the method returns.
                // It is also the first row of the ticket, in a full-width "%+" slot.
                this.PrintPlaceName = DR["PP_PRINTPLACE"].AsString();
                string Pattern = "%+" + base.CharsPerRow.ToString() + "s";
                string[] StringArray = new string[1];
                StringArray[0] = this.PrintPlaceName;
                string StringTmp = this.YSFormat(Pattern, StringArray);
                string Pattern2 = "%-" + (base.CharsPerRow - 9).ToString() + "s%-9s";
                string[] StringArray2 = new string[2];
                StringArray2[0] = base.MyPrintData.KasaName;
                StringArray2[1] = " " + base.MyPrintData.AccountName;
                string StringTmp2 = this.YSFormat(Pattern2, StringArray2);
                // The clamp keeps the width in the pattern at least 1, so a row narrower than 10
                // chars never produces a zero or negative width.
                int MaxLength = base.CharsPerRow - 9;
                if (MaxLength < 1)
                {
                    MaxLength = 1;
                }
                // "Оператор:" is exactly 9 characters, so the "%+9s" slot holds it with no
                // padding. At 32 columns the operator name is right-aligned in the remaining 23
                // columns, which the clamp above keeps at least 1 wide.
                string Pattern3 = "%+9s%" + MaxLength.ToString() + "s";
                string[] StringArray3 = new string[2];
                StringArray3[0] = "Оператор:";
                StringArray3[1] = base.MyPrintData.UserName;
                string StringTmp3 = this.YSFormat(Pattern3, StringArray3);
                string Pattern4 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray4 = new string[1];
                // Like the open bill, the ticket carries the current date rather than PublishDate,
                // in the same 13-character form.
                StringArray4[0] = "Дата: " + DateTime.Now.ToString("dd.MM.yyyy г.");
                string StringTmp4 = this.YSFormat(Pattern4, StringArray4);
                // The number row appears only for a positive MedialNumber. Zero or a negative
                // value leaves the date row directly above the dash rule.
                if (base.MyPrintData.MedialNumber > 0)
                {
                    string Pattern5 = "%-" + base.CharsPerRow.ToString() + "s";
                    string[] StringArray5 = new string[1];
                    StringArray5[0] = "Бележка N : " + base.MyPrintData.MedialNumber.ToString();
                    string StringTmp5 = this.YSFormat(Pattern5, StringArray5);
                }
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                // With an empty MedialStockList, nothing follows the dash row except the feed,
                // because the place total and the open-bill line are printed inside
                // MakeDocValuesPPMedial. MakeMedial, by contrast, prints its overall total
                // regardless of the list.
                if (this.MedialStockList.Count > 0)
                {
                    // Only items whose PP_IDNUMB equals FPPIdNumb are printed, and the total is
                    // summed from those items alone.
                    this.MakeDocValuesPPMedial();
                }
                // Unlike most layouts here, the ticket has no constant closing line. The feed rows
                // come right after the open-bill rule that MakeDocValuesPPMedial adds, or after
                // the header rule when the list is empty.
                for (int i = 0; i < this.EndLines; i++)
                {
                    base.Row = " ";
                    base.DosFile.Add(base.Row);
                }
            }
        }

        /// <summary>
        /// Turnover cash order. All widths are fixed at 40 columns and do not follow CharsPerRow.
        /// The order has no trailing EndLines feed.
        /// </summary>
        public override void MakeKasovOrderOborot()
        {
            // Every pattern in this order has a fixed width that does not follow CharsPerRow. The
            // three title rows use "%+40s", and the data rows split exactly 40 columns between
            // label and value.
            string pattern = "%+40s";
            string[] pattern2 = new string[1];
            pattern2[0] = "КАСОВ ОРДЕР";
            string text = this.YSFormat(pattern, pattern2);
            string pattern3 = "%+40s";
            string[] pattern4 = new string[1];
            pattern4[0] = "ОТЧИТАНЕ НА ОБОРОТ";
            string text2 = this.YSFormat(pattern3, pattern4);
            string pattern5 = "%+40s";
            string[] pattern6 = new string[1];
            pattern6[0] = "Дата:" + DateTime.Now.ToString("dd.MM.yyyy г.");
            string text3 = this.YSFormat(pattern5, pattern6);
            // A one-column format with an empty value gives a spacer row.
            string pattern7 = "%1s";
            string[] pattern8 = new string[1];
            pattern8[0] = string.Empty;
            string text4 = this.YSFormat(pattern7, pattern8);
            // Each label slot is exactly as long as its label, so every value starts right after
            // the colon. "Сума:" is 5 + 35, "Отчел:" 6 + 34, "Старо салдо:" 12 + 28, "Ново салдо:"
            // 11 + 29, "Получил:" 8 + 32 and "Оператор:" 9 + 31, each pair adding up to 40.
            string pattern9 = "%+5s%-35s";
            string[] pattern10 = new string[2];
            pattern10[0] = "Сума:";
            // This order formats its amounts with MainValutaFmt, while the invoice layouts use
            // MainValutaFmtShort. Both are composite format strings taken from the base class and
            // applied here to CashSum.
            pattern10[1] = string.Format(base.MainValutaFmt, base.MyPrintData.CashSum);
            string text5 = this.YSFormat(pattern9, pattern10);
            string pattern11 = "%-1s";
            string[] pattern12 = new string[1];
            pattern12[0] = string.Empty;
            string text6 = this.YSFormat(pattern11, pattern12);
            // The person who reported comes from SubObject1 and the receiver two rows later from
            // SubObject2, both printed as stored in MyPrintData.
            string pattern13 = "%-6s%-34s";
            string[] pattern14 = new string[2];
            pattern14[0] = "Отчел:";
            pattern14[1] = base.MyPrintData.SubObject1;
            string text7 = this.YSFormat(pattern13, pattern14);
            string pattern15 = "%+12s%-28s";
            string[] pattern16 = new string[2];
            pattern16[0] = "Старо салдо:";
            pattern16[1] = string.Format(base.MainValutaFmt, base.MyPrintData.OldSaldoSafe);
            string text8 = this.YSFormat(pattern15, pattern16);
            // The old and new balances are printed as OldSaldoSafe and NewSaldoSafe supply them.
            // The layout does no arithmetic with these values or with CashSum.
            string pattern17 = "%+11s%-29s";
            string[] pattern18 = new string[2];
            pattern18[0] = "Ново салдо:";
            pattern18[1] = string.Format(base.MainValutaFmt, base.MyPrintData.NewSaldoSafe);
            string text9 = this.YSFormat(pattern17, pattern18);
            string pattern19 = "%-1s";
            string[] pattern20 = new string[1];
            pattern20[0] = string.Empty;
            string text10 = this.YSFormat(pattern19, pattern20);
            string pattern21 = "%-8s%-32s";
            string[] pattern22 = new string[2];
            pattern22[0] = "Получил:";
            pattern22[1] = base.MyPrintData.SubObject2;
            string text11 = this.YSFormat(pattern21, pattern22);
            string pattern23 = "%-1s";
            string[] pattern24 = new string[1];
            pattern24[0] = string.Empty;
            string text12 = this.YSFormat(pattern23, pattern24);
            string pattern25 = "%-9s%-31s";
            string[] pattern26 = new string[2];
            pattern26[0] = "Оператор:";
            pattern26[1] = base.MyPrintData.UserName;
            string text13 = this.YSFormat(pattern25, pattern26);
            string pattern27 = "%-1s";
            string[] pattern28 = new string[1];
            pattern28[0] = string.Empty;
            string text14 = this.YSFormat(pattern27, pattern28);
            // The closing constant uses a 38-column slot, two columns fewer than the 40 used by
            // the other rows. No feed rows follow, so the order ends on this line.
            string pattern29 = "%-38s";
            string[] pattern30 = new string[1];
            pattern30[0] = GARVOVIK_ADDRESS_40;
            string text15 = this.YSFormat(pattern29, pattern30);
        }

        /// <summary>
        /// Rounds through decimal to K places. Decimal.Round uses banker's rounding, so 2.345
        /// becomes 2.34 and 2.355 becomes 2.36. NaN, infinity or values beyond the decimal range
        /// make Convert.ToDecimal throw OverflowException.
        /// </summary>
        public static double RealToCurr_Ex(double Value, int K)
        {
            // Convert.ToDecimal keeps about 15 significant digits, so the binary error of the
            // double is dropped before rounding. For example 4.975, stored as 4.97499999…, becomes
            // decimal 4.975 and rounds to 4.98. The tie 0.125 goes to the even digit and gives
            // 0.12.
            return Convert.ToDouble(Decimal.Round(Convert.ToDecimal(Value), K));
        }

        /// <summary>
        /// Item table for receipts and stock vouchers. It picks the column layout from the document
        /// type and the quantity-width setting, chooses the query by type and grouping, then prints
        /// one row (or two in sum mode) per item.
        /// </summary>
        private void MakeDocValues(TDocumentType DocType)
        {
            // Patern formats the item rows and Patern2 the column header. Price is set again for
            // every row below, from the column that the document type selects.
            string Patern = string.Empty;
            string Patern2 = string.Empty;
            double Price = 0.0;
            // partNumber is an SQL string literal ('') that gets spliced into the SQLConst
            // templates through string.Format, so it must stay valid SQL.
            this.partNumber = "''";
            // Receipts have two layouts, chosen by MedialPrintQuantSpace: 0 gives a 5-column
            // quantity and any other value a 7-column one. Every other document type shares the
            // single 6-column layout in the else branch.
            if (DocType == TDocumentType.dtVoucher)
            {
                if (base.MyPrintData.MedialPrintQuantSpace == 0)
                {
                    // Receipt columns are name, '|', 5-column quantity, '|', 6-column price. At 32
                    // columns: 19 + 1 + 5 + 1 + 6 = 32. The wider quantity variant below gives 17
                    // + 1 + 7 + 1 + 6.
                    Patern = "%-" + (base.CharsPerRow - 13).ToString() + "s%1s%5s%1s%6s";
                    // Patern2 only left-aligns the same widths for the header row. Keeping the
                    // widths equal to Patern keeps the header over its columns.
                    Patern2 = "%-" + (base.CharsPerRow - 13).ToString() + "s%1s%-5s%1s%-6s";
                }
                else
                {
                    Patern = "%-" + (base.CharsPerRow - 15).ToString() + "s%1s%7s%1s%6s";
                    Patern2 = "%-" + (base.CharsPerRow - 15).ToString() + "s%1s%-7s%1s%-6s";
                }
            }
            else
            {
                // Other document types use 6 + 6 for quantity and price, so the name gets
                // CharsPerRow - 14 columns.
                Patern = "%-" + (base.CharsPerRow - 14).ToString() + "s%1s%6s%1s%6s";
                Patern2 = "%-" + (base.CharsPerRow - 14).ToString() + "s%1s%-6s%1s%-6s";
            }
            // The column header exists only in the one-line-per-item mode. The two-line sum mode
            // prints no header.
            if (base.MyPrintData.PrintStockSum == 0)
            {
                // " К-во" is 5 characters and "  Цена" is 6. In the default receipt layout each
                // fills its slot exactly, so the leading spaces place the words at the right edge
                // even though Patern2 left-aligns every column.
                string pattern = Patern2;
                string[] pattern2 = new string[5];
                pattern2[0] = "Наименование";
                pattern2[1] = "|";
                pattern2[2] = " К-во";
                pattern2[3] = "|";
                pattern2[4] = "  Цена";
                string text = this.YSFormat(pattern, pattern2);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
            }
            // Every type except the stock voucher uses the inline receipt query. Stock vouchers
            // build their SQL from SQLConst templates, chosen by the grouping setting and by the
            // kind of code to show.
            if (DocType != TDocumentType.dtStockVoucher)
            {
                // Receipt items are summed per barcode, name, unit and price. EX_FULLQ is negated,
                // so sales stored as negative quantities print as positive. Rows with a non-zero
                // recepta_id are excluded, and only main barcodes are joined.
                base.Query.SqlText = "select BC1.CODE code, StockName.OUT1 STK_NAME, M.m_name, Sum(-SB.EX_FULLQ) EX_FULLQ, SB.stk_price_nodds, SB.stk_sum, SB.price_withdds, sb.VSIGN from sellbuy sb LEFT OUTER JOIN DOC DOC ON(DOC.STK_IDNUMB = SB.DOC_IDNUMB)LEFT JOIN stocks6 s on (sb.stk_idnumb_stocks = s.stk_idnumb) LEFT JOIN barcodes BC ON (BC.idstocks = SB.stk_idnumb_stocks AND BC.maincode = 1) LEFT JOIN measures M ON (M.m_idnumb = S.stk_measureidnumb) LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = sb.STK_IDNUMB_STOCKS AND SB_PRICES.SB_IDNUMB = @IDFIRM) LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME, s.stk_name) StockName on (1=1)   left outer join GETBARCODEPRINT(doc.stk_idnumb_selbuy, sb.stk_idnumb_stocks, BC.code) BC1 on (1=1)where sb.doc_idnumb = @DOC_IDNUMB and ((sb.recepta_id = 0) or (sb.recepta_id is null)) group By BC1.code , StockName.OUT1 , M.m_name, SB.stk_price_nodds, SB.stk_sum, SB.price_withdds, sb.VSIGN ";
            }
            else
            {
                // For stock vouchers the SQLConst template receives the code column: none ('' with
                // an empty group-by slot), the barcode, or the catalogue number. The third slot
                // must end in ", " because it is prepended to the GROUP BY list.
                if (base.MyPrintData.GroupStocks == TGroupStocks.gsGroupStocks)
                {
                    if (base.MyPrintData.BarcodeType == TNomer.nNomer)
                    {
                        QueryExecuter Query = base.Query;
                        string VoucherInGroupsSQL = SQLConst.VoucherInGroupsSQL;
                        object[] objArray = new object[3];
                        objArray[0] = "''";
                        objArray[1] = this.partNumber;
                        objArray[2] = "/**/";
                        Query.SqlText = string.Format(VoucherInGroupsSQL, objArray);
                    }
                    else if (base.MyPrintData.BarcodeType == TNomer.nBarcode)
                    {
                        QueryExecuter Query2 = base.Query;
                        string VoucherInGroupsSQL2 = SQLConst.VoucherInGroupsSQL;
                        object[] objArray2 = new object[3];
                        objArray2[0] = " BC1.code ";
                        objArray2[1] = this.partNumber;
                        objArray2[2] = " BC1.code , ";
                        Query2.SqlText = string.Format(VoucherInGroupsSQL2, objArray2);
                    }
                    else
                    {
                        QueryExecuter Query3 = base.Query;
                        string VoucherInGroupsSQL3 = SQLConst.VoucherInGroupsSQL;
                        object[] objArray3 = new object[3];
                        objArray3[0] = " STOCKS6.KAT_NUMBER ";
                        objArray3[1] = this.partNumber;
                        objArray3[2] = " STOCKS6.KAT_NUMBER , ";
                        Query3.SqlText = string.Format(VoucherInGroupsSQL3, objArray3);
                    }
                }
                else
                {
                    // Ungrouped stock vouchers use a template with a single slot, which receives
                    // only partNumber. BarcodeType is not consulted in this branch.
                    QueryExecuter Query4 = base.Query;
                    string VoucherNoGroupsSQL = SQLConst.VoucherNoGroupsSQL;
                    object[] objArray4 = new object[1];
                    objArray4[0] = this.partNumber;
                    Query4.SqlText = string.Format(VoucherNoGroupsSQL, objArray4);
                }
            }
            // Both parameters are added whichever query was chosen, with IDFIRM being the partner
            // used for partner-specific item names.
            base.Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", base.MyPrintData.DOC_IDNUMB);
            base.Query.AddParam(FbDbType.Integer, "IDFIRM", base.MyPrintData.SelBuyID);
            // Each returned row becomes one item row, or two rows in sum mode. An empty result
            // leaves only the header (when printed) and the closing dash row.
            foreach (DataRow dr in base.Query.GetDataRows())
            {
                // The price column depends on the query that ran. Receipt rows choose between the
                // VAT-inclusive and the net field, while stock-voucher rows always read
                // STK_SUM_SELL.
                if (DocType != TDocumentType.dtStockVoucher)
                {
                    // A "Y" flag means stk_sum already includes VAT and is printed as the price.
                    // Any other value prints the price without VAT.
                    if (dr["price_withdds"].ToString() == "Y")
                    {
                        Price = this.GetDouble(dr, "stk_sum");
                    }
                    else
                    {
                        Price = this.GetDouble(dr, "stk_price_nodds");
                    }
                }
                else
                {
                    // The stock-voucher templates expose the selling price as STK_SUM_SELL.
                    Price = this.GetDouble(dr, "STK_SUM_SELL");
                }
                // PrintStockSum 1 selects the two-row sum layout. Any other value keeps the
                // single-row layout, while the header above prints only for 0.
                if (base.MyPrintData.PrintStockSum == 1)
                {
                    Patern = "%-" + base.CharsPerRow.ToString() + "s";
                    // In sum mode the name takes a full row of its own. The final flag is passed
                    // as NewRowsStyle == 1.
                    base.Row = this.YSFormat(Patern, new string[]
					{
						dr["stk_name"].ToString()
					}, base.MyPrintData.NewRowsStyle == 1);
                    // The second row puts quantity, "*", price, "=" and total into 8 + 2 + 7 + 2 +
                    // (CharsPerRow - 19) columns, which always sums to CharsPerRow. At 32 columns
                    // the total gets 13.
                    Patern = "%8s%2s%7s%2s%" + (base.CharsPerRow - 19).ToString() + "s";
                    string[] array = new string[5];
                    // Quantities keep up to three decimals and drop trailing zeros, so 2.5 prints
                    // as 2.5, 3 as 3 and 0.1234 as 0.123. Prices and totals always keep two
                    // decimals, and the negative sections keep a leading minus.
                    array[0] = string.Format("{0:,0.###;,-0.###}", this.GetDouble(dr, "ex_fullq"));
                    array[1] = "*";
                    array[2] = string.Format("{0:,0.00;,-0.00}", Price);
                    array[3] = "=";
                    // The line total is rounded to 2 places by RealToCurr_Ex. For example, 2.5 ×
                    // 1.99 = 4.975 prints as 4.98.
                    array[4] = string.Format("{0:,0.00;,-0.00}", RealToCurr_Ex(this.GetDouble(dr, "ex_fullq") * Price, 2));
                    base.Row = this.YSFormat(Patern, array, base.MyPrintData.NewRowsStyle == 1);
                }
                else
                {
                    // In single-row mode the row holds the name, a separator, the quantity, a
                    // separator and the price, in the columns chosen above. The price is per unit,
                    // and no line total is shown in this mode.
                    base.Row = this.YSFormat(Patern, new string[]
					{
						dr["stk_name"].ToString(),
						"|",
						string.Format("{0:,0.###;,-0.###}", this.GetDouble(dr, "ex_fullq")),
						"|",
						string.Format("{0:,0.00;,-0.00}", Price)
					}, base.MyPrintData.NewRowsStyle == 1);
                }
            }
            // The closing dash row prints in both modes and also after an empty result. In
            // MakeVoucher the total row therefore always sits below a rule.
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
        }

        /// <summary>
        /// Value table and VAT summary for invoices and vouchers. Index 1 only changes which
        /// zero-rate basis text closes the table.
        /// </summary>
        private void MakeDocValuesTaxInvoice(int Index)
        {
            // partNumber is reset to the SQL literal '' before the templates are filled. A value
            // left in the field by an earlier call cannot reach this query.
            this.partNumber = "''";
            string strSelect = string.Empty;
            double ExFullQs = 0.0;
            double OtlProc = 0.0;
            string ndsName = string.Empty;
            DataRowCollection TaxesDS = null;
            // Warehouse vouchers select recipe lines or non-type-3 stock. Every other type
            // excludes recipe lines. This filter reaches only the non-tax VAT query below.
            if (this.FDocType != TDocumentType.dtSkladVoucher)
            {
                // For every type except warehouse vouchers, lines with a recipe id are left out,
                // and a NULL recipe id counts as none. The filter is spliced into the non-tax VAT
                // query only. The item query above and the tax-invoice VAT query have their own
                // conditions.
                strSelect = " and ((sellbuy.recepta_id = 0) or (sellbuy.recepta_id is null)) ";
            }
            else
            {
                // Warehouse vouchers keep lines that carry a recipe id, and also stock whose
                // stk_type is not 3.
                strSelect = "  and ((sellbuy.recepta_id <>0) or (stocks6.stk_type <> 3)) ";
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // Name plus three 6-column figures with separators. At 32 columns: 11 + 1 + 6 + 1 + 6
            // + 1 + 6 = 32.
            string Pattern = "%+" + (base.CharsPerRow - 21).ToString() + "s%1s%+6s%1s%+6s%1s%+6s";
            // The header uses "%+" for every column. The item rows below use "%-" for the name and
            // plain widths for the three figures, so the header alignment differs from that of the
            // data under it.
            string[] StringArray = new string[7];
            StringArray[0] = "Име";
            StringArray[1] = "|";
            StringArray[2] = "К-во";
            StringArray[3] = "|";
            StringArray[4] = "Цена";
            StringArray[5] = "|";
            StringArray[6] = "Сума";
            base.Row = this.YSFormat(Pattern, StringArray);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // These column expressions are passed into positional slots of the SQLConst templates.
            // Their order must match the {n} placeholders there.
            string sREALS_SBASIC = " SELLBUY.BAZOVA_SDDS ";
            string sREALS_S = " SELLBUY.STK_SUM ";
            string sSECOND_STKNAME = " STOCKS6.SECOND_STKNAME ";
            if (this.MyPrintData.GroupStocks == TGroupStocks.gsGroupStocks)
            {
                QueryExecuter Query = base.Query;
                string aGlobalGroupInvoiceSimpleSQL = SQLConst.aGlobalGroupInvoiceSimpleSQL;
                object[] objArray = new object[10];
                objArray[0] = "' '";
                objArray[1] = sREALS_SBASIC;
                objArray[2] = sREALS_S;
                objArray[3] = sREALS_SBASIC;
                objArray[4] = sREALS_S;
                objArray[5] = sSECOND_STKNAME;
                objArray[6] = this.partNumber;
                objArray[7] = "/**/";
                objArray[8] = sREALS_S;
                objArray[9] = sREALS_SBASIC;
                Query.SqlText = string.Format(aGlobalGroupInvoiceSimpleSQL, objArray);
            }
            else
            {
                // The normal template receives the same column expressions as slots 1 to 6 of the
                // grouped one, shifted to start at index 0. It has no code slot and no group-by
                // slot.
                QueryExecuter Query2 = base.Query;
                string aGlobalNormalInvoiceSimpleSQL = SQLConst.aGlobalNormalInvoiceSimpleSQL;
                object[] objArray2 = new object[6];
                objArray2[0] = sREALS_SBASIC;
                objArray2[1] = sREALS_S;
                objArray2[2] = sREALS_SBASIC;
                objArray2[3] = sREALS_S;
                objArray2[4] = sSECOND_STKNAME;
                objArray2[5] = this.partNumber;
                Query2.SqlText = string.Format(aGlobalNormalInvoiceSimpleSQL, objArray2);
            }
            base.Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", this.MyPrintData.DOC_IDNUMB);
            base.Query.AddParam(FbDbType.Integer, "IDFIRM", this.MyPrintData.SelBuyID);

            // Every returned row prints at least one line. The quantity and discount totals are
            // collected in ExFullQs and OtlProc for the footer.
            foreach (DataRow dr in base.Query.GetDataRows())
            {
                // In discount mode the basic (pre-discount) price and total are printed, and the
                // discount is reported once in the footer.
                if (this.FShowOtstypkaFact)
                {
                    // The name is left-aligned in CharsPerRow - 21 columns and the three figures
                    // are right-aligned in 6 columns each. Discount mode shows stk_sum_basic and
                    // total_basic in place of the selling figures.
                    string Pattern7 = "%-" + (base.CharsPerRow - 21).ToString() + "s%1s%6s%1s%6s%1s%6s";
                    string[] StringArray7 = new string[7];
                    StringArray7[0] = dr["stk_name"].ToString();
                    StringArray7[1] = "|";
                    StringArray7[2] = string.Format("{0:,0.###;,-0.###}", this.GetDouble(dr, "ex_fullq"));
                    StringArray7[3] = "|";
                    // Unit prices keep between two and four decimals, so 1.5 prints as 1.50 and
                    // 1.23456 as 1.2346. Totals keep exactly two decimals.
                    StringArray7[4] = string.Format("{0:,0.00##;,-0.00##}", this.GetDouble(dr, "stk_sum_basic"));
                    StringArray7[5] = "|";
                    StringArray7[6] = string.Format("{0:,0.00;,-0.00}", this.GetDouble(dr, "total_basic"));
                    base.Row = this.YSFormat(Pattern7, StringArray7, base.MyPrintData.NewRowsStyle == 1);
                }
                else
                {
                    // With BasicSellActive set, each item is followed by a discount row. That row
                    // shows the difference between the selling and basic price and between the two
                    // totals.
                    if (this.GetInt(dr, "BasicSellActive") == 0)
                    {
                        string Pattern8 = "%-" + (base.CharsPerRow - 21).ToString() + "s%1s%6s%1s%6s%1s%6s";
                        string[] StringArray8 = new string[7];
                        StringArray8[0] = dr["stk_name"].ToString();
                        StringArray8[1] = "|";
                        StringArray8[2] = string.Format("{0:,0.###;,-0.###}", this.GetDouble(dr, "ex_fullq"));
                        StringArray8[3] = "|";
                        StringArray8[4] = string.Format("{0:,0.00##;,-0.00##}", this.GetDouble(dr, "stk_sum_sell"));
                        StringArray8[5] = "|";
                        StringArray8[6] = string.Format("{0:,0.00;,-0.00}", this.GetDouble(dr, "total_sell"));
                        string StringTmp8 = this.YSFormat(Pattern8, StringArray8, base.MyPrintData.NewRowsStyle == 1);
                    }
                    else
                    {
                        string Pattern9 = "%-" + (base.CharsPerRow - 21).ToString() + "s%1s%6s%1s%6s%1s%6s";
                        string[] StringArray9 = new string[7];
                        StringArray9[0] = dr["stk_name"].ToString();
                        StringArray9[1] = "|";
                        StringArray9[2] = string.Format("{0:,0.###;,-0.###}", this.GetDouble(dr, "ex_fullq"));
                        StringArray9[3] = "|";
                        StringArray9[4] = string.Format("{0:,0.00##;,-0.00##}", this.GetDouble(dr, "stk_sum_sell"));
                        StringArray9[5] = "|";
                        StringArray9[6] = string.Format("{0:,0.00;,-0.00}", this.GetDouble(dr, "total_sell"));
                        string StringTmp9 = this.YSFormat(Pattern9, StringArray9, base.MyPrintData.NewRowsStyle == 1);
                        string Pattern10 = "%-" + (base.CharsPerRow - 21).ToString() + "s%1s%6s%1s%6s%1s%6s";
                        string[] StringArray10 = new string[7];
                        StringArray10[0] = "Отстъпка";
                        StringArray10[1] = "|";
                        StringArray10[2] = string.Format("{0:,0.###;,-0.###}", this.GetDouble(dr, "ex_fullq"));
                        StringArray10[3] = "|";
                        // The discount row repeats the quantity and shows the unit and total
                        // differences as selling minus basic. For selling 9.00, basic 10.00 and
                        // quantity 2 it shows -1.00 and -2.00.
                        StringArray10[4] = string.Format("{0:,0.00##;,-0.00##}", this.GetDouble(dr, "stk_sum_sell") - this.GetDouble(dr, "stk_sum_basic"));
                        StringArray10[5] = "|";
                        StringArray10[6] = string.Format("{0:,0.00;,-0.00}", this.GetDouble(dr, "TOTAL_SELL") - this.GetDouble(dr, "TOTAL_BASIC"));
                        string StringTmp10 = this.YSFormat(Pattern10, StringArray10, base.MyPrintData.NewRowsStyle == 1);
                    }
                }
                // Quantities and discounts are accumulated over every row, whichever layout
                // printed it.
                ExFullQs += this.GetDouble(dr, "ex_fullq");
                OtlProc += this.GetDouble(dr, "TOTAL_SELL") - this.GetDouble(dr, "TOTAL_BASIC");
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // Tax invoices round the gross and net per VAT rate to 2 places and take VAT as their
            // difference. Other types sum the net unrounded and apply VAT only where STK_WITHDDS
            // is set.
            if (this.FDocType == TDocumentType.dtTaxInvoice)
            {
                // For each VAT rate, STK_DDS_SUM is the net sum times the rate divided by 100,
                // rounded to 2 places, and STK_SUM_NETO is the rounded gross sum minus that VAT.
                // For gross 12.00, net 10.00 and 20 percent the result is VAT 2.00 and base 10.00.
                // Only recipe-free lines enter, whatever strSelect holds.
                base.Query.SqlText = "SELECT sellbuy.STK_DDS, ROUNDMONEY_EX1( sum( ReturnNotNull(ReturnNotNullInt(STOCKS6.BASICSELLACTIVE) * SELLBUY.BAZOVA_SDDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS /   GETCURS(1,DOC.V2,DOC.V3,DOC.V4))+ ReturnNotNull(1-ReturnNotNullInt(STOCKS6.BASICSELLACTIVE))*SELLBUY.STK_SUM * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4) ) , 2) - ROUNDMONEY_EX1( sum( ReturnNotNull(ReturnNotNullInt(STOCKS6.BASICSELLACTIVE) * SELLBUY.BAZOVA_BEZDDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4)) + ReturnNotNull(1-ReturnNotNullInt(STOCKS6.BASICSELLACTIVE))*SELLBUY.STK_PRICE_NODDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4) ) * sellbuy.STK_DDS / 100 , 2) STK_SUM_NETO, ROUNDMONEY_EX1( sum( ReturnNotNull(ReturnNotNullInt(STOCKS6.BASICSELLACTIVE) * SELLBUY.BAZOVA_BEZDDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4)) + ReturnNotNull(1-ReturnNotNullInt(STOCKS6.BASICSELLACTIVE))*SELLBUY.STK_PRICE_NODDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4) ) * sellbuy.STK_DDS / 100 , 2) STK_DDS_SUM FROM SELLBUY LEFT JOIN STOCKS6 ON (STOCKS6.STK_IDNUMB = SELLBUY.STK_IDNUMB_STOCKS AND SELLBUY.RECORD_TYPE = 1) LEFT JOIN SELL ON (SELL.SELLBUY_IDNUMB = SELLBUY.STK_IDNUMB) LEFT JOIN DOC ON (DOC.STK_IDNUMB = @DOC_IDNUMB) LEFT JOIN OBJECTS ON (1 = 1) WHERE SELLBUY.DOC_IDNUMB = @DOC_IDNUMB and (SELLBUY.RECEPTA_ID = 0 or SELLBUY.RECEPTA_ID is null) group by sellbuy.STK_DDS , Doc.P_CASHDDS ";
            }
            else
            {
                // The non-tax query leaves the net unrounded and multiplies the VAT by
                // STRTOCBOOL(STK_WITHDDS). It also groups by that flag, so one rate can appear in
                // two rows. strSelect supplies the recipe filter chosen at the start of the
                // method.
                base.Query.SqlText = "SELECT sellbuy.STK_DDS, sum( ( STOCKS6.BASICSELLACTIVE * SELLBUY.BAZOVA_BEZDDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4))+ ( (1-STOCKS6.BASICSELLACTIVE)*SELLBUY.STK_PRICE_NODDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4)) )  STK_SUM_NETO, sum( ( STOCKS6.BASICSELLACTIVE * SELLBUY.BAZOVA_BEZDDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4))+ ( (1-STOCKS6.BASICSELLACTIVE)*SELLBUY.STK_PRICE_NODDS * -SELLBUY.EX_FULLQ * SELLBUY.VCURS / GETCURS(1,DOC.V2,DOC.V3,DOC.V4)) ) * STRTOCBOOL(SELLBUY.STK_WITHDDS) * sellbuy.STK_DDS / 100 STK_DDS_SUM FROM SELLBUY LEFT JOIN STOCKS6 ON (STOCKS6.STK_IDNUMB = SELLBUY.STK_IDNUMB_STOCKS AND SELLBUY.RECORD_TYPE = 1) LEFT JOIN SELL ON (SELL.SELLBUY_IDNUMB = SELLBUY.STK_IDNUMB) LEFT JOIN DOC ON (DOC.STK_IDNUMB = @DOC_IDNUMB) LEFT JOIN OBJECTS ON (1 = 1) WHERE SELLBUY.DOC_IDNUMB = @DOC_IDNUMB " + strSelect + "group by sellbuy.STK_DDS, SELLBUY.STK_WITHDDS ";
            }
            // The parameter name's case differs from the SQL text. It still binds because the same
            // DOC_IDNUMB name is used.
            base.Query.AddParam(FbDbType.Integer, "Doc_idnumb", this.MyPrintData.DOC_IDNUMB);
            // stkSum collects the VAT amounts and ndsVal the net amounts, over all rate rows
            // returned by the query above.
            double stkSum = 0.0;
            double ndsVal = 0.0;
            string ndsStr = string.Empty;
            TaxesDS = base.Query.GetDataRows();
            foreach (DataRow dr in TaxesDS)
            {
                // The names are crossed: stkSum takes stk_dds_sum and ndsVal takes STK_SUM_NETO.
                // The residue and the tax base below both subtract stkSum as the VAT total.
                stkSum += this.GetDouble(dr, "stk_dds_sum");
                ndsVal += this.GetDouble(dr, "STK_SUM_NETO");
            }
            // The remainder after VAT and net is treated as a rounding residue. It is kept only in
            // the range -0.03 to aCompareValue, otherwise it is zeroed. For example, 12.00 - 2.00
            // - 9.99 = 0.01 is kept.
            double SumOtDDS = this.MyPrintData.CashSum - stkSum - ndsVal;
            if (SumOtDDS < -0.03 || SumOtDDS > aCompareValue)
            {
                SumOtDDS = 0.0;
            }
            // ValToPrint is the tax base shown under the item count. It is CashSum minus all VAT,
            // and in discount mode minus OtlProc as well. With CashSum 12.00 and VAT 2.00 it is
            // 10.00.
            double ValToPrint;
            if (this.FShowOtstypkaFact)
            {
                // In discount mode the tax base also excludes the accumulated discount.
                ValToPrint = this.MyPrintData.CashSum - stkSum - OtlProc;
            }
            else
            {
                ValToPrint = this.MyPrintData.CashSum - stkSum;
            }
            // Footer rows pair an 18-column label with a value right-aligned in CharsPerRow - 18
            // columns, 14 at a width of 32. The item count uses the three-decimal quantity format,
            // not a currency format.
            string Pattern11 = "%-18s%" + (base.CharsPerRow - 18).ToString() + "s";
            string[] StringArray11 = new string[2];
            StringArray11[0] = " Общо артикули: ";
            StringArray11[1] = string.Format("{0:,0.###;,-0.###}", ExFullQs);
            string StringTmp11 = this.YSFormat(Pattern11, StringArray11);
            // The overall tax base prints only for tax invoices. Other types go from the item
            // count straight to the discount line or to the rule.
            if (this.FDocType == TDocumentType.dtTaxInvoice)
            {
                string pattern = "%-18s%" + (base.CharsPerRow - 18).ToString() + "s";
                string[] pattern2 = new string[2];
                pattern2[0] = " Данъчна основа: ";
                pattern2[1] = string.Format(base.MainValutaFmtShort, ValToPrint);
                string text = this.YSFormat(pattern, pattern2);
            }
            // The discount line needs discount mode and a non-zero OtlProc. A sum of exactly 0.0
            // hides it.
            if (this.FShowOtstypkaFact && OtlProc != 0.0)
            {
                string pattern3 = "%-18s%" + (base.CharsPerRow - 18).ToString() + "s";
                string[] pattern4 = new string[2];
                pattern4[0] = " Отстъпка: ";
                pattern4[1] = string.Format(base.MainValutaFmtShort, OtlProc);
                string text2 = this.YSFormat(pattern3, pattern4);
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // The per-rate block is limited to tax invoices. Each rate gets its own VAT row and
            // rule, and with several rates also a base row.
            if (this.FDocType == TDocumentType.dtTaxInvoice)
            {
                ndsVal = 0.0;
                // Each rate's base starts from its own net.
                // The rounding residue is added only to the first rate's base.
                ndsVal = SumOtDDS;
                foreach (DataRow dr in TaxesDS)
                {
                    // ndsVal starts from the residue for the first rate and from 0 for every later
                    // one, then adds that rate's net. With a residue of 0.01 and nets 10.00 and
                    // 5.00, the bases print as 10.01 and 5.00.
                    ndsVal += this.GetDouble(dr, "Stk_Sum_Neto");
                    ndsName = dr["stk_dds"].ToString() + "%";
                    // The per-rate base line prints only when there is more than one VAT rate.
                    // With a single rate only the rate and its VAT amount appear.
                    if (TaxesDS.Count > 1)
                    {
                        // The per-rate base uses a 19-column label, one column more than the other
                        // footer rows. Its value gets CharsPerRow - 19 columns.
                        string Pattern12 = "%-19s%" + (base.CharsPerRow - 19).ToString() + "s";
                        string[] StringArray12 = new string[2];
                        StringArray12[0] = " Данъчна основа:";
                        StringArray12[1] = string.Format(base.MainValutaFmtShort, ndsVal);
                        string StringTmp12 = this.YSFormat(Pattern12, StringArray12);
                    }
                    // The rate label is built from the stk_dds column plus "%". If stk_dds prints
                    // as 20, the label reads " Данъчна ст.20%:", which is 16 characters in the
                    // 18-column slot.
                    string Pattern2 = "%-18s%" + (base.CharsPerRow - 18).ToString() + "s";
                    string[] StringArray2 = new string[2];
                    StringArray2[0] = " Данъчна ст." + ndsName + ":";
                    StringArray2[1] = string.Format(base.MainValutaFmtShort, this.GetDouble(dr, "stk_dds_sum"));
                    string StringTmp2 = this.YSFormat(Pattern2, StringArray2);
                    ndsVal += this.GetDouble(dr, "stk_dds_sum");
                    base.Row = base.DupeString("-", base.CharsPerRow);
                    base.DosFile.Add(base.Row);
                    // Clears the base, so the residue reaches only the base printed for the first
                    // rate.
                    ndsVal = 0.0;
                }
            }
            // The amount due is CashSum as given, not a sum of the rows above. Rounding in the
            // per-rate figures therefore does not change it.
            string Pattern3 = "%-18s%" + (base.CharsPerRow - 18).ToString() + "s";
            string[] StringArray3 = new string[2];
            StringArray3[0] = " Сума за плащане: ";
            StringArray3[1] = string.Format(base.MainValutaFmtShort, this.MyPrintData.CashSum);
            string StringTmp3 = this.YSFormat(Pattern3, StringArray3);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // The words use V_SIGN and no sub-unit text, the same call that MakeSimpleInvoice and
            // MakeDocument make for their own amount-in-words rows.
            string Pattern4 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray4 = new string[1];
            StringArray4[0] = "Словом: " + GlobalFunctions.TransformNumberToString(this.MyPrintData.CashSum, V_SIGN, string.Empty);
            string StringTmp4 = this.YSFormat(Pattern4, StringArray4);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // Index 1 shows the VOD wording. Otherwise a VAT-registered firm gets the label alone,
            // and an unregistered one gets the NULLDDSCOMMENT text.
            if (Index == 1)
            {
                // Index 1 comes only from MakeSimpleInvoice. The parameterless overload passes 0,
                // so the tax, proforma and voucher layouts use the registration-based choice
                // below.
                string Pattern5 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray5 = new string[1];
                StringArray5[0] = "Основание за прилагане на нулева ставка /основание за неначисляване на данъка : " + this.dataModule.ObjInfo.NULLDDSCOMMENT_VOD;
                string StringTmp5 = this.YSFormat(Pattern5, StringArray5);
            }
            else if (this.dataModule.ObjInfo.DDS_REGISTRATION == 1)
            {
                string Pattern6 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray6 = new string[1];
                StringArray6[0] = "Основание за прилагане на нулева ставка /основание за неначисляване на данъка : ";
                string StringTmp6 = this.YSFormat(Pattern6, StringArray6);
            }
            else
            {
                string Pattern7 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray7 = new string[1];
                StringArray7[0] = "Основание за прилагане на нулева ставка /основание за неначисляване на данъка : " + this.dataModule.ObjInfo.NULLDDSCOMMENT;
                string StringTmp7 = this.YSFormat(Pattern7, StringArray7);
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
        }

        /// <summary>
        /// The parameterless form is called by MakeInvoice and MakeDocument. Index 0 lets the
        /// VAT-registration flag decide the closing basis text.
        /// </summary>
        private void MakeDocValuesTaxInvoice()
        {
            this.MakeDocValuesTaxInvoice(0);
        }

        /// <summary>
        /// Lists serial-numbered items (STK_SNFLAG 10) that have a positive warranty, one row per
        /// serial number through SELLBUY_NOMER.
        /// </summary>
        private void MakeDocValuesWarranty()
        {
            string Patern;
            string Patern2;

            // Below 40 columns the serial column is 10 wide and the name gets CharsPerRow - 16.
            // From 40 up, the serial is 20 wide and the name gets CharsPerRow - 26. For example,
            // 32 gives 16 + 1 + 10 + 1 + 4.
            if (base.CharsPerRow < 40)
            {
                // At 32 columns the name gets 16, and the header pattern beside it uses the same
                // widths with "%+" columns.
                Patern = "%-" + (base.CharsPerRow - 16).ToString() + "s%1s%-10s%1s%4s";
                Patern2 = "%+" + (base.CharsPerRow - 16).ToString() + "s%1s%+10s%1s%+4s";
            }
            else
            {
                Patern = "%-" + (base.CharsPerRow - 26).ToString() + "s%1s%-20s%1s%4s";
                Patern2 = "%+" + (base.CharsPerRow - 26).ToString() + "s%1s%+20s%1s%+4s";
            }
            // The LEFT JOIN to SELLBUY_NOMER gives one row per recorded serial number. The
            // STK_SNFLAG and STK_WARRANTY conditions in WHERE drop rows without a matching stock
            // record. The printed name comes from GETNOTEMPTY over the SB_PRICES name for IDFIRM
            // and the stock name.
            base.Query.SqlText = "select n.NOMER, stockName.out1 stk_name, s6.STK_WARRANTY from sellbuy sb LEFT JOIN stocks6 s6 on (s6.STK_IDNUMB = sb.STK_IDNUMB_STOCKS) LEFT JOIN SELLBUY_NOMER sbn on (sbn.SELLBUY_IDNUMB = sb.STK_IDNUMB) LEFT JOIN NOMERA n on (n.ID = sbn.NOMERA_ID) LEFT JOIN SB_PRICES ON (SB_PRICES.STK_IDNUMB = sb.STK_IDNUMB_STOCKS AND SB_PRICES.SB_IDNUMB = @IDFIRM) LEFT JOIN GETNOTEMPTY(SB_PRICES.STK_NAME,s6.stk_name) StockName on (1=1) where (sb.doc_idnumb = @doc_idnumb) and ((sb.recepta_id = 0) or (sb.recepta_id is null)) and (s6.STK_SNFLAG = 10) and (s6.STK_WARRANTY > 0)";
            base.Query.AddParam(FbDbType.Integer, "doc_idnumb", this.MyPrintData.DOC_IDNUMB);
            base.Query.AddParam(FbDbType.Integer, "idfirm", this.MyPrintData.SelBuyID);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // The header is formatted with Patern2's "%+" columns and sits between two dash rows.
            // It prints even when the query returns nothing.
            string pattern = Patern2;
            string[] pattern2 = new string[5];
            pattern2[0] = "Име";
            pattern2[1] = "|";
            pattern2[2] = "Сер. номер";
            pattern2[3] = "|";
            pattern2[4] = "Гар.";
            base.Row = this.YSFormat(pattern, pattern2);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            foreach (DataRow dr in base.Query.GetDataRows())
            {
                // The warranty column shows STK_WARRANTY as raw text in a 4-column slot. The
                // serial number goes into the 10- or 20-column slot chosen by the row width.
                base.Row = this.YSFormat(Patern, new string[]
				{
					dr["Stk_Name"].ToString(),
					"|",
					dr["nomer"].ToString(),
					"|",
					dr["Stk_warranty"].ToString()
				}, base.MyPrintData.NewRowsStyle == 1);
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
        }

        /// <summary>
        /// Item rows for an open bill, taken from MedialStockList instead of the database. The
        /// price shown is WithDDS.
        /// </summary>
        private void MakeDocValuesMedial()
        {
            string Patern;
            string Patern2;
            // The width rule matches the receipt table: MedialPrintQuantSpace 0 gives 5 quantity
            // columns and any other value gives 7. The header pattern here uses "%+" where the
            // receipt header uses "%-".
            if (base.MyPrintData.MedialPrintQuantSpace == 0)
            {
                Patern = "%-" + (base.CharsPerRow - 13).ToString() + "s%1s%5s%1s%6s";
                Patern2 = "%+" + (base.CharsPerRow - 13).ToString() + "s%1s%+5s%1s%+6s";
            }
            else
            {
                Patern = "%-" + (base.CharsPerRow - 15).ToString() + "s%1s%7s%1s%6s";
                Patern2 = "%+" + (base.CharsPerRow - 15).ToString() + "s%1s%+7s%1s%+6s";
            }
            if (base.MyPrintData.PrintStockSum == 0)
            {
                string pattern = Patern2;
                string[] pattern2 = new string[5];
                pattern2[0] = "Наименование";
                pattern2[1] = "|";
                pattern2[2] = " К-во";
                pattern2[3] = "|";
                pattern2[4] = "  Цена";
                string text = this.YSFormat(pattern, pattern2);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
            }
            // Items come from MedialStockList in list order. Nothing is grouped or summed here, so
            // repeated items print as separate rows.
            for (int i = 0; i < this.MedialStockList.Count; i++)
            {
                if (base.MyPrintData.PrintStockSum == 1)
                {
                    Patern = "%-" + base.CharsPerRow.ToString() + "s";
                    base.Row = this.YSFormat(Patern, new string[]
					{
						this.MedialStockList[i].StkName
					}, base.MyPrintData.NewRowsStyle == 1);
                    Patern = "%8s%2s%7s%2s%" + (base.CharsPerRow - 19).ToString() + "s";
                    string[] array = new string[5];
                    array[0] = string.Format("{0:,0.###;,-0.###}", this.MedialStockList[i].Quantity);
                    array[1] = "*";
                    array[2] = string.Format("{0:,0.00;,-0.00}", this.MedialStockList[i].WithDDS);
                    array[3] = "=";
                    // As on receipts, the line total is rounded to 2 places per item.
                    array[4] = string.Format("{0:,0.00;,-0.00}", RealToCurr_Ex(this.MedialStockList[i].Quantity * this.MedialStockList[i].WithDDS, 2));
                    base.Row = this.YSFormat(Patern, array, base.MyPrintData.NewRowsStyle == 1);
                }
                else
                {
                    // Single-row mode prints the WithDDS unit price with two decimals and no line
                    // total.
                    string fmt = "{0:,0.00;,-0.00}";
                    string a = this.YSFormat(Patern, new string[]
					{
						this.MedialStockList[i].StkName,
						"|",
						string.Format("{0:,0.###;,-0.###}", this.MedialStockList[i].Quantity),
						"|",
						string.Format(fmt, this.MedialStockList[i].WithDDS)
					}, base.MyPrintData.NewRowsStyle == 1);
                }
            }
            // The closing rule follows the last item in both modes. MakeMedial prints its balance
            // and total rows after it.
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
        }

        /// <summary>
        /// Like MakeDocValuesMedial, but restricted to the current print place. It also adds the
        /// total and the open-bill line for that place.
        /// </summary>
        private void MakeDocValuesPPMedial()
        {
            string Patern;
            string Patern2;
            if (base.MyPrintData.MedialPrintQuantSpace == 0)
            {
                Patern = "%-" + (base.CharsPerRow - 13).ToString() + "s%1s%5s%1s%6s";
                Patern2 = "%+" + (base.CharsPerRow - 13).ToString() + "s%1s%+5s%1s%+6s";
            }
            else
            {
                Patern = "%-" + (base.CharsPerRow - 15).ToString() + "s%1s%7s%1s%6s";
                Patern2 = "%+" + (base.CharsPerRow - 15).ToString() + "s%1s%+7s%1s%+6s";
            }
            // TotalSum adds WithDDS times Quantity for every matching item, in either layout. It
            // feeds the place total printed after the items.
            double TotalSum = 0.0;
            if (base.MyPrintData.PrintStockSum == 0)
            {
                string pattern = Patern2;
                string[] pattern2 = new string[5];
                pattern2[0] = "Наименование";
                pattern2[1] = "|";
                pattern2[2] = " К-во";
                pattern2[3] = "|";
                pattern2[4] = "  Цена";
                string text = this.YSFormat(pattern, pattern2);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
            }
            for (int i = 0; i < this.MedialStockList.Count; i++)
            {
                // Only items whose PP_IDNUMB equals FPPIdNumb are printed or counted. A bill whose
                // items all belong to other places leaves only the frame and a 0.00 total.
                if (this.MedialStockList[i].PP_IDNUMB == this.FPPIdNumb)
                {
                    if (base.MyPrintData.PrintStockSum == 1)
                    {
                        Patern = "%-" + base.CharsPerRow.ToString() + "s";
                        base.Row = this.YSFormat(Patern, new string[]
						{
							this.MedialStockList[i].StkName
						}, base.MyPrintData.NewRowsStyle == 1);
                        Patern = "%8s%2s%7s%2s%" + (base.CharsPerRow - 19).ToString() + "s";
                        string[] array = new string[5];
                        array[0] = string.Format("{0:,0.###;,-0.###}", this.MedialStockList[i].Quantity);
                        array[1] = "*";
                        array[2] = string.Format("{0:,0.00;,-0.00}", this.MedialStockList[i].WithDDS);
                        array[3] = "=";
                        array[4] = string.Format("{0:,0.00;,-0.00}", RealToCurr_Ex(this.MedialStockList[i].Quantity * this.MedialStockList[i].WithDDS, 2));
                        base.Row = this.YSFormat(Patern, array, base.MyPrintData.NewRowsStyle == 1);
                        // TotalSum adds the unrounded products, so it can differ by a cent from
                        // the sum of the rounded line totals shown above.
                        TotalSum += this.MedialStockList[i].WithDDS * this.MedialStockList[i].Quantity;
                    }
                    else
                    {
                        string fmt = "{0:,0.00;,-0.00}";
                        string a = this.YSFormat(Patern, new string[]
						{
							this.MedialStockList[i].StkName,
							"|",
							string.Format("{0:,0.###;,-0.###}", this.MedialStockList[i].Quantity),
							"|",
							string.Format(fmt, this.MedialStockList[i].WithDDS)
						}, base.MyPrintData.NewRowsStyle == 1);
                        TotalSum += this.MedialStockList[i].WithDDS * this.MedialStockList[i].Quantity;
                    }
                }
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            string Pattern = "%-" + (base.CharsPerRow - 8).ToString() + "s%8s";
            string[] StringArray = new string[2];
            StringArray[0] = " Обща сума на сметката: ";
            // The place total is formatted with two decimals plus V_SIGN and right-aligned in the
            // last 8 columns. It always follows the closing rule.
            StringArray[1] = string.Format("{0:,0.00;,-0.00}", TotalSum) + V_SIGN;
            string StringTmp2 = this.YSFormat(Pattern, StringArray);
            string Pattern2 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray2 = new string[1];
            StringArray2[0] = "НЕПРИКЛЮЧЕН БОН";
            string StringTmp3 = this.YSFormat(Pattern2, StringArray2);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
        }

        /// <summary>
        /// Shared body for stock and warehouse vouchers. The header, supplier and client blocks,
        /// value table, payment and signature lines depend on the type and on the order flag.
        /// </summary>
        private void MakeDocument(TDocumentType DocType)
        {
            string DocName = string.Empty;
            switch (DocType)
            {
                case TDocumentType.dtStockVoucher:
                    DocName = "СТОКОВА РАЗПИСКА";
                    break;
                case TDocumentType.dtSkladVoucher:
                    DocName = "СКЛАДОВА РАЗПИСКА";
                    break;
            }
            // The order flag overrides the type name. A type outside the two cases otherwise
            // leaves the title empty.
            if (base.MyPrintData.Doc_IsOrder)
            {
                DocName = "ЗАЯВКА";
            }
            string Pattern = "%+" + base.CharsPerRow.ToString() + "s";
            string[] StringArray = new string[1];
            StringArray[0] = DocName;
            base.Row = this.YSFormat(Pattern, StringArray);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // Stock vouchers print DocNumb as stored after "N", while warehouse vouchers use
            // SpecialDocumentDetails.SkladVoucherNumber. Both put the number in 12 columns and the
            // date in CharsPerRow - 12. Any other type prints no number row.
            switch (DocType)
            {
                case TDocumentType.dtStockVoucher:
                    {
                        string Pattern2 = "%-12s%-" + (base.CharsPerRow - 12).ToString() + "s";
                        string[] StringArray2 = new string[2];
                        StringArray2[0] = "N" + base.MyPrintData.DocNumb;
                        StringArray2[1] = "Дата: " + base.MyPrintData.PublishDate.ToString("dd.MM.yyyy г.");
                        string StringTmp2 = this.YSFormat(Pattern2, StringArray2);
                        break;
                    }
                case TDocumentType.dtSkladVoucher:
                    {
                        string Pattern3 = "%-12s%-" + (base.CharsPerRow - 12).ToString() + "s";
                        string[] StringArray3 = new string[2];
                        // Warehouse vouchers print their own voucher number from
                        // SpecialDocumentDetails, not DocNumb.
                        StringArray3[0] = "N" + base.SpecialDocumentDetails.SkladVoucherNumber.ToString();
                        StringArray3[1] = "Дата: " + base.MyPrintData.PublishDate.ToString("dd.MM.yyyy г.");
                        string StringTmp3 = this.YSFormat(Pattern3, StringArray3);
                        break;
                    }
            }
            // On a fiscal printer the supplier block and its leading rule are skipped, so a single
            // rule separates the number line from the client block.
            if (!this.IsFiscalPrinter)
            {
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                string Pattern4 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray4 = new string[1];
                StringArray4[0] = "Доставчик :";
                base.Row = this.YSFormat(Pattern4, StringArray4);
                string Pattern5 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray5 = new string[1];
                StringArray5[0] = "Фирма: " + this.dataModule.ObjInfo.FirmName;
                base.Row = this.YSFormat(Pattern5, StringArray5);
                string Pattern6 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray6 = new string[1];
                StringArray6[0] = "Адрес: " + this.dataModule.ObjInfo.FirmAddr;
                base.Row = this.YSFormat(Pattern6, StringArray6);
                string Pattern7 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray7 = new string[1];
                StringArray7[0] = "ИД. N: " + this.dataModule.ObjInfo.FirmBulStat;
                base.Row = this.YSFormat(Pattern7, StringArray7);
                string Pattern8 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray8 = new string[1];
                StringArray8[0] = "ДДС/VAT N: " + this.dataModule.ObjInfo.FirmDanNumber;
                base.Row = this.YSFormat(Pattern8, StringArray8);
                string Pattern9 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray9 = new string[1];
                StringArray9[0] = "М.сд.: " + base.MyPrintData.SubObject2;
                base.Row = this.YSFormat(Pattern9, StringArray9);
                string Pattern10 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray10 = new string[1];
                StringArray10[0] = "Адрес: " + base.MyPrintData.SubAdress2;
                base.Row = this.YSFormat(Pattern10, StringArray10);
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            string Pattern11 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray11 = new string[1];
            StringArray11[0] = "Клиент :";
            base.Row = this.YSFormat(Pattern11, StringArray11);
            string SB_FIRMNAME;
            // Each client field prints empty when the partner info is not valid, so the labels
            // still appear without data.
            if (base.PrintPartnerInfo.IsValid())
            {
                SB_FIRMNAME = base.PrintPartnerInfo.SB_FIRMNAME;
            }
            else
            {
                SB_FIRMNAME = string.Empty;
            }
            string Pattern12 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray12 = new string[1];
            StringArray12[0] = "Фирма: " + SB_FIRMNAME;
            base.Row = this.YSFormat(Pattern12, StringArray12);
            // Orders show only the client firm name. The address, IDs and delivery place are
            // skipped.
            if (!base.MyPrintData.Doc_IsOrder)
            {
                string SB_FIRMADDR;
                if (base.PrintPartnerInfo.IsValid())
                {
                    SB_FIRMADDR = base.PrintPartnerInfo.SB_FIRMADDR;
                }
                else
                {
                    SB_FIRMADDR = string.Empty;
                }
                string Pattern13 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray13 = new string[1];
                StringArray13[0] = "Адрес: " + SB_FIRMADDR;
                base.Row = this.YSFormat(Pattern13, StringArray13);
                string SB_FIRMBULSTAT;
                if (base.PrintPartnerInfo.IsValid())
                {
                    // The identifier line joins INICIAL and SB_FIRMBULSTAT with a space. The
                    // invoice layouts print SB_FIRMBULSTAT on its own.
                    SB_FIRMBULSTAT = base.PrintPartnerInfo.INICIAL + " " + base.PrintPartnerInfo.SB_FIRMBULSTAT;
                }
                else
                {
                    SB_FIRMBULSTAT = string.Empty;
                }
                string Pattern14 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray14 = new string[1];
                StringArray14[0] = "ИД. N: " + SB_FIRMBULSTAT;
                base.Row = this.YSFormat(Pattern14, StringArray14);
                string SB_FIRMDANNUMB;
                if (base.PrintPartnerInfo.IsValid())
                {
                    SB_FIRMDANNUMB = base.PrintPartnerInfo.SB_FIRMDANNUMB;
                }
                else
                {
                    SB_FIRMDANNUMB = string.Empty;
                }
                string Pattern15 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray15 = new string[1];
                StringArray15[0] = "ДДС/VAT N: " + SB_FIRMDANNUMB;
                base.Row = this.YSFormat(Pattern15, StringArray15);
                // The delivery place and its address come from MyPrintData. They are still blanked
                // together with the partner fields when IsValid is false.
                string m_sd;
                if (base.PrintPartnerInfo.IsValid())
                {
                    m_sd = base.MyPrintData.SubObject1;
                }
                else
                {
                    m_sd = string.Empty;
                }
                string Pattern16 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray16 = new string[1];
                StringArray16[0] = "М.сд.: " + m_sd;
                base.Row = this.YSFormat(Pattern16, StringArray16);
                string steSubAdress;
                if (base.PrintPartnerInfo.IsValid())
                {
                    steSubAdress = base.MyPrintData.SubAdress1;
                }
                else
                {
                    steSubAdress = string.Empty;
                }
                string Pattern17 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray17 = new string[1];
                StringArray17[0] = "Адрес: " + steSubAdress;
                base.Row = this.YSFormat(Pattern17, StringArray17);
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // The item table is chosen by FDocType, not by the DocType argument.
            if (this.FDocType == TDocumentType.dtStockVoucher)
            {
                this.MakeDocValues(this.FDocType);
            }
            else
            {
                this.MakeDocValuesTaxInvoice();
            }
            // 10 + 1 + 10 columns, with the amount right-aligned in the remaining CharsPerRow -
            // 21.
            string Pattern18 = "%-10s%1s%10s%" + (base.CharsPerRow - 21).ToString() + "s";
            // The amount uses two decimals without V_SIGN. At 32 columns the figure has 11
            // columns.
            string[] StringArray18 = new string[4];
            StringArray18[0] = " Платено:";
            StringArray18[1] = "|";
            StringArray18[2] = "Обща сума:";
            StringArray18[3] = string.Format("{0:,0.00;,-0.00}", base.MyPrintData.CashSum);
            base.Row = this.YSFormat(Pattern18, StringArray18);
            string payType;
            if (base.MyPrintData.PayType == 0)
            {
                payType = "в брой";
            }
            else
            {
                payType = "банков път";
            }
            // The second row puts the payment method under "Платено:" and leaves the two
            // right-hand slots empty, so only the separator marks them.
            string Pattern19 = "%-10s%1s%10s%" + (base.CharsPerRow - 21).ToString() + "s";
            string[] StringArray19 = new string[4];
            StringArray19[0] = payType;
            StringArray19[1] = "|";
            StringArray19[2] = string.Empty;
            StringArray19[3] = string.Empty;
            base.Row = this.YSFormat(Pattern19, StringArray19);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            string Pattern20 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray20 = new string[1];
            StringArray20[0] = "Словом: " + GlobalFunctions.TransformNumberToString(base.MyPrintData.CashSum, V_SIGN, string.Empty);
            base.Row = this.YSFormat(Pattern20, StringArray20);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            // An order skips the agent and seller section, the due date and all signature blocks.
            // It goes from the amount in words straight to the closing line.
            if (!base.MyPrintData.Doc_IsOrder)
            {
                if (this.FDocType == TDocumentType.dtStockVoucher)
                {
                    // The agent and seller sections appear only when their names are non-empty. A
                    // closing rule follows if either one printed.
                    if (base.SpecialDocumentDetails.AgentName != string.Empty)
                    {
                        string Pattern21 = "%-" + base.CharsPerRow.ToString() + "s";
                        string[] StringArray21 = new string[1];
                        StringArray21[0] = "Търговски представител: ";
                        string StringTmp21 = this.YSFormat(Pattern21, StringArray21);
                        string Pattern22 = "%-" + base.CharsPerRow.ToString() + "s";
                        string[] StringArray22 = new string[1];
                        StringArray22[0] = base.SpecialDocumentDetails.AgentName;
                        string StringTmp22 = this.YSFormat(Pattern22, StringArray22);
                    }
                    // A null name is not equal to string.Empty, so it also prints the label row.
                    if (base.SpecialDocumentDetails.SellerName != string.Empty)
                    {
                        string Pattern23 = "%-" + base.CharsPerRow.ToString() + "s";
                        string[] StringArray23 = new string[1];
                        StringArray23[0] = "Пласьор: ";
                        string StringTmp23 = this.YSFormat(Pattern23, StringArray23);
                        string Pattern24 = "%-" + base.CharsPerRow.ToString() + "s";
                        string[] StringArray24 = new string[1];
                        StringArray24[0] = base.SpecialDocumentDetails.SellerName;
                        string StringTmp24 = this.YSFormat(Pattern24, StringArray24);
                    }
                    if (base.SpecialDocumentDetails.AgentName != string.Empty || base.SpecialDocumentDetails.SellerName != string.Empty)
                    {
                        base.Row = base.DupeString("-", base.CharsPerRow);
                        base.DosFile.Add(base.Row);
                    }
                }
                // The due date is looked up only for stock vouchers that are not orders, and is
                // omitted when none is stored.
                if (DocType == TDocumentType.dtStockVoucher)
                {
                    // LoadPayDate reuses base.Query. It runs after the item table's rows have been
                    // read and replaces that SQL with its own.
                    string payDate = this.LoadPayDate(base.MyPrintData.DOC_IDNUMB);
                    if (payDate != string.Empty)
                    {
                        string Pattern25 = "%-" + base.CharsPerRow.ToString() + "s";
                        string[] StringArray25 = new string[1];
                        StringArray25[0] = "Дата на падеж: " + payDate;
                        base.Row = this.YSFormat(Pattern25, StringArray25);
                    }
                }
                string Pattern26 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray26 = new string[1];
                StringArray26[0] = "Получил стоката : ";
                base.Row = this.YSFormat(Pattern26, StringArray26);
                string Pattern27 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray27 = new string[1];
                StringArray27[0] = base.MyPrintData.SubMolName;
                base.Row = this.YSFormat(Pattern27, StringArray27);
                string Pattern28 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray28 = new string[1];
                StringArray28[0] = "ЕГН : " + base.MyPrintData.SubMolEGN;
                base.Row = this.YSFormat(Pattern28, StringArray28);
                base.Row = " ";
                base.DosFile.Add(base.Row);
                string Pattern29 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray29 = new string[1];
                StringArray29[0] = "Подпис : .................";
                base.Row = this.YSFormat(Pattern29, StringArray29);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                string Pattern30 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray30 = new string[1];
                StringArray30[0] = "Съставил документа : ";
                base.Row = this.YSFormat(Pattern30, StringArray30);
                string Pattern31 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray31 = new string[1];
                StringArray31[0] = base.MyPrintData.UserName;
                base.Row = this.YSFormat(Pattern31, StringArray31);
                base.Row = " ";
                base.DosFile.Add(base.Row);
                string Pattern32 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray32 = new string[1];
                StringArray32[0] = "Подпис : .................";
                base.Row = this.YSFormat(Pattern32, StringArray32);
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
            }
            // The closing constant ends both orders and normal vouchers. The feed rows are added
            // afterwards by the calling method.
            string Pattern33 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray33 = new string[1];
            StringArray33[0] = GARVOVIK_ADDRESS_40;
            base.Row = this.YSFormat(Pattern33, StringArray33);
        }

        /// <summary>
        /// Returns the first stored last-pay day as dd.MM.yyyy, or an empty string when no row
        /// exists or parsing fails. Parsing follows the current culture.
        /// </summary>
        private string LoadPayDate(int Doc_Idnumb)
        {
            base.Query.SqlText = "SELECT OTL.LASTPAYDAY from OTLOZENOPLASHTANE OTL WHERE OTL.DOC_IDNUMB = @DOC_IDNUMB";
            base.Query.AddParam(FbDbType.Integer, "DOC_IDNUMB", Doc_Idnumb);
            DataRowCollection DRS = base.Query.GetDataRows();
            // A DataRow returns DBNull, never null, for an SQL NULL, so a NULL LASTPAYDAY passes
            // this check. Its ToString is empty, DateTime.Parse then throws, and the catch returns
            // an empty string.
            if (DRS.Count > 0 && DRS[0]["LASTPAYDAY"] != null)
            {
                try
                {
                    // If the document has several rows, only the first is used. The result follows
                    // the same dd.MM.yyyy г. pattern as the other dates.
                    DateTime LastDate = DateTime.Parse(DRS[0]["LASTPAYDAY"].ToString());
                    return LastDate.ToString("dd.MM.yyyy г.");
                }
                catch
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Common layout for tax, proforma and simple invoices. The title comes from PDocLabel, and
        /// the ORIGINAL mark is shown only when both original flags are set.
        /// </summary>
        private void MakeInvoice(TDocumentType InvoiceType)
        {
            // The title is PDocLabel from MyPrintData, so this one layout serves every invoice
            // kind, each with its own caption.
            string Pattern = "%+" + base.CharsPerRow.ToString() + "s";
            string[] StringArray = new string[1];
            StringArray[0] = base.MyPrintData.PDocLabel;
            string StringTmp = this.YSFormat(Pattern, StringArray);

            // All three invoice types reach the same ORIGINAL check. Any other type passed in
            // skips it.
            switch (InvoiceType)
            {
                case TDocumentType.dtSimpleInvoice:
                case TDocumentType.dtTaxInvoice:
                case TDocumentType.dtProformaInvoice:
                    if (base.MyPrintData.PrintOriginall && base.MyPrintData.OriginalF)
                    {
                        string Pattern2 = "%+" + base.CharsPerRow.ToString() + "s%";
                        string[] StringArray2 = new string[1];
                        StringArray2[0] = "ОРИГИНАЛ";
                        string StringTmp2 = this.YSFormat(Pattern2, StringArray2);
                    }
                    break;
                default:
                    break;
            }
            // The number takes 12 columns and the date is right-aligned in the remaining width.
            string Pattern3 = "%-12s%" + (base.CharsPerRow - 12).ToString() + "s";
            string[] StringArray3 = new string[2];
            StringArray3[0] = "N" + GlobalFunctions.ExchangeBlankChar(base.MyPrintData.DocNumb);
            StringArray3[1] = "Дата: " + base.MyPrintData.PublishDate.ToString("dd.MM.yyyy г.");
            base.Row = this.YSFormat(Pattern3, StringArray3);
            string Pattern4 = "%" + base.CharsPerRow.ToString() + "s";
            string[] StringArray4 = new string[1];
            StringArray4[0] = "Дата на ВДС: " + base.MyPrintData.PublishDate.ToString("dd.MM.yyyy г.");
            base.Row = this.YSFormat(Pattern4, StringArray4);
            // This is the same supplier block as in MakeSimpleInvoice, but printed only on
            // non-fiscal printers. The client block after the rule prints in every case.
            if (!this.IsFiscalPrinter)
            {
                base.Row = base.DupeString("-", base.CharsPerRow);
                base.DosFile.Add(base.Row);
                string Pattern5 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray5 = new string[1];
                StringArray5[0] = "Доставчик :";
                base.Row = this.YSFormat(Pattern5, StringArray5);
                string Pattern6 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray6 = new string[1];
                StringArray6[0] = "Фирма: " + this.dataModule.ObjInfo.FirmName;
                base.Row = this.YSFormat(Pattern6, StringArray6);
                string Pattern7 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray7 = new string[1];
                StringArray7[0] = "Адрес: " + this.dataModule.ObjInfo.FirmAddr;
                base.Row = this.YSFormat(Pattern7, StringArray7);
                string Pattern8 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray8 = new string[1];
                StringArray8[0] = "ИД. N: " + this.dataModule.ObjInfo.FirmBulStat;
                base.Row = this.YSFormat(Pattern8, StringArray8);
                string Pattern9 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray9 = new string[1];
                StringArray9[0] = "ДДС/VAT N: " + this.dataModule.ObjInfo.FirmDanNumber;
                base.Row = this.YSFormat(Pattern9, StringArray9);
                string Pattern10 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray10 = new string[1];
                StringArray10[0] = "М.сд.: " + base.MyPrintData.SubObject2;
                base.Row = this.YSFormat(Pattern10, StringArray10);
                string Pattern11 = "%-" + base.CharsPerRow.ToString() + "s";
                string[] StringArray11 = new string[1];
                StringArray11[0] = "Адрес: " + base.MyPrintData.SubAdress2;
                base.Row = this.YSFormat(Pattern11, StringArray11);
            }
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            string Pattern12 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray12 = new string[1];
            StringArray12[0] = "Клиент :";
            base.Row = this.YSFormat(Pattern12, StringArray12);
            string Pattern13 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray13 = new string[1];
            StringArray13[0] = "Фирма: " + base.PrintPartnerInfo.SB_FIRMNAME;
            base.Row = this.YSFormat(Pattern13, StringArray13);
            string Pattern14 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray14 = new string[1];
            StringArray14[0] = "Адрес: " + base.PrintPartnerInfo.SB_FIRMADDR;
            base.Row = this.YSFormat(Pattern14, StringArray14);
            string Pattern15 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray15 = new string[1];
            StringArray15[0] = "ИД. N: " + base.PrintPartnerInfo.SB_FIRMBULSTAT;
            base.Row = this.YSFormat(Pattern15, StringArray15);
            string Pattern16 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray16 = new string[1];
            StringArray16[0] = "ДДС/VAT N: " + base.PrintPartnerInfo.SB_FIRMDANNUMB;
            base.Row = this.YSFormat(Pattern16, StringArray16);
            string Pattern17 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray17 = new string[1];
            StringArray17[0] = "М.сд.: " + base.MyPrintData.SubObject1;
            base.Row = this.YSFormat(Pattern17, StringArray17);
            string Pattern18 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray18 = new string[1];
            StringArray18[0] = "Адрес: " + base.MyPrintData.SubAdress1;
            base.Row = this.YSFormat(Pattern18, StringArray18);
            base.Row = base.DupeString("-", base.CharsPerRow);
            // The parameterless table call selects the closing text from the VAT registration. The
            // tax-base lines inside depend on FDocType being dtTaxInvoice.
            this.MakeDocValuesTaxInvoice();
            string ValHelp = string.Empty;
            if (base.MyPrintData.PayType == 0)
            {
                ValHelp = "в брой";
            }
            else
            {
                ValHelp = "банков път";
            }
            // Unlike the simple invoice, this box has no amount column. The amount due and the
            // words already appear at the end of the value table.
            string Pattern19 = "%-10s%1s%-" + (base.CharsPerRow - 11).ToString() + "s";
            string[] StringArray19 = new string[3];
            StringArray19[0] = " Платено:";
            StringArray19[1] = "|";
            StringArray19[2] = ValHelp;
            base.Row = this.YSFormat(Pattern19, StringArray19);
            base.Row = base.DupeString("-", base.CharsPerRow);
            base.DosFile.Add(base.Row);
            string Pattern20 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray20 = new string[1];
            StringArray20[0] = "Получил стоката : ";
            base.Row = this.YSFormat(Pattern20, StringArray20);
            string Pattern21 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray21 = new string[1];
            StringArray21[0] = base.MyPrintData.SubMolName;
            base.Row = this.YSFormat(Pattern21, StringArray21);
            string Pattern22 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray22 = new string[1];
            StringArray22[0] = "ЕГН : " + base.MyPrintData.SubMolEGN;
            base.Row = this.YSFormat(Pattern22, StringArray22);
            base.Row = " ";
            base.DosFile.Add(base.Row);
            string Pattern23 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray23 = new string[1];
            StringArray23[0] = "Подпис : .................";
            base.Row = this.YSFormat(Pattern23, StringArray23);
            string Pattern24 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray24 = new string[1];
            StringArray24[0] = "Съставил документа : ";
            base.Row = this.YSFormat(Pattern24, StringArray24);
            string Pattern25 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray25 = new string[1];
            StringArray25[0] = base.MyPrintData.UserName;
            base.Row = this.YSFormat(Pattern25, StringArray25);
            base.Row = " ";
            base.DosFile.Add(base.Row);
            string Pattern26 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray26 = new string[1];
            StringArray26[0] = "Подпис : .................";
            base.Row = this.YSFormat(Pattern26, StringArray26);
            string Pattern27 = "%-" + base.CharsPerRow.ToString() + "s";
            string[] StringArray27 = new string[1];
            StringArray27[0] = GARVOVIK_ADDRESS_40;
            base.Row = this.YSFormat(Pattern27, StringArray27);
            for (int i = 0; i < this.EndLines; i++)
            {
                base.Row = " ";
                base.DosFile.Add(base.Row);
            }
        }

        /// <summary>
        /// dModule is kept as the data module for firm info and print-place lookups. EndRows sets
        /// the trailing feed rows, and bIsFiscalPrinter suppresses the firm headers.
        /// </summary>
        public ISL3810Printer(Global dModule, string sPrintDirectory, int CharWidth, bool bDosPage, int EndRows, bool bIsFiscalPrinter)
            : base(dModule, sPrintDirectory, CharWidth, bDosPage)
        {
            // The base constructor runs first with the same data module, print directory, width
            // and page flag. These three fields are then set for the layouts in this class.
            this.dataModule = dModule;
            // EndRows is stored without a check. Zero or a negative value makes every trailing
            // feed loop add nothing.
            this.EndLines = EndRows;
            // IsFiscalPrinter is read by MakeVoucher, MakeMedial, MakeDocument and MakeInvoice to
            // skip their firm or supplier header rows.
            this.IsFiscalPrinter = bIsFiscalPrinter;
        }

        /// <summary>
        /// Defaults to no trailing feed and a non-fiscal printer.
        /// </summary>
        public ISL3810Printer(Global dModule, string sPrintDirectory, int CharWidth, bool bDosPage) : this(dModule, sPrintDirectory, CharWidth, bDosPage, 0, false)
        {
        }

        /// <summary>
        /// Defaults bDosPage to true.
        /// </summary>
        public ISL3810Printer(Global dModule, string sPrintDirectory, int CharWidth) : this(dModule, sPrintDirectory, CharWidth, true)
        {
        }

        public override void MakeConsignmentProt()
        {
            // Consignment protocols have no layout for this printer and end in a plain
            // System.Exception.
            throw new Exception("The method or operation is not implemented.");
        }

        public override void MakeKasaNote()
        {
            // Cash notes throw the same plain System.Exception before any row is formatted.
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
