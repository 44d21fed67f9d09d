/*
 * Fetches one document's till data from the data source and copies it, field by field, into the
 * TExtraKasaData held in extraData, which the caller reads afterwards. GetExtraDataFromDoc is the
 * entry point: it reports failure as false and shows any server or conversion error in a message
 * box. Only the printPaySumOnly flag changes which sums are copied.
 */
using System;
using System.Windows.Forms;
using LanlaTra.WebReference;

namespace LanlaTra
{
    public class ExtraDataClass
    {
        /// <summary>
        /// Created once in the constructor and overwritten by each successful conversion; after a
        /// failed call it keeps the previous document's values.
        /// </summary>
        public TExtraKasaData extraData;

        public ExtraDataClass()
        {
            extraData = new TExtraKasaData();
        }

        public bool GetExtraDataFromDoc(Int64 docID, bool printPaySumOnly)
        {
            TExtraKasaData_Server ed2 = Global.DataSource.GetDocInfo(docID);
            // Missing document info returns false without showing a message.
            if (ed2 == null) return false;
            try
            {
                return ConvertExtraData(ed2, printPaySumOnly);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        private bool ConvertExtraData(TExtraKasaData_Server ed2, bool printPaySumOnly)
        {
            try
            {
                // A Round of -10 marks a server-side error whose text is in ResultMsg. It is
                // thrown before any field is copied, so extraData is left untouched.
                if (ed2.Round == -10)
                    throw new Exception(ed2.ResultMsg);

                extraData.CashSum = ed2.CashSum;
                extraData.CashSumFirstV = ed2.CashSumFirstV;
                extraData.CashSumSecondV = ed2.CashSumSecondV;
                extraData.CashSumThirdV = ed2.CashSumThirdV;
                extraData.CashSumFourthV = ed2.CashSumFourthV;
                extraData.SignFirstV = ed2.SignFirstV;
                extraData.SignSecondV = ed2.SignSecondV;
                extraData.SignThirdV = ed2.SignThirdV;
                extraData.SignFourthV = ed2.SignFourthV;
                extraData.CashDDS = ed2.CashDDS;
                extraData.CashByBasicSell = ed2.CashByBasicSell;
                extraData.ResultMsg = ed2.ResultMsg;
                extraData.Invoice = ed2.Invoice;
                extraData.InvoiceNumb = ed2.InvoiceNumb;
                extraData.FirmName = ed2.FirmName;
                extraData.DanNumb = ed2.DanNumb;
                extraData.Mol = ed2.Mol;
                extraData.Resto = ed2.Resto;
                // With printPaySumOnly set, PaySum, AddPaySum and PaySumNoResto all take the
                // server's PaySum; without it they take CashSum, AddPaySum and 0. Example: PaySum
                // 20, CashSum 50 and AddPaySum 30 give 20/20/20 with the flag and 50/30/0 without
                // it.
                extraData.PaySum = printPaySumOnly ? ed2.PaySum : ed2.CashSum;
                extraData.UserName = ed2.UserName;
                extraData.Round = ed2.Round;
                extraData.ShowDatecsDiscount = ed2.ShowDatecsDiscount;
                extraData.AddPayType = ed2.AddPayType;
                extraData.AddPaySum = printPaySumOnly ? ed2.PaySum : ed2.AddPaySum;
                extraData.PayType = ed2.PayType;
                extraData.ObjectFirmName = ed2.ObjectFirmName;
                extraData.ClientAddress = ed2.ClientAddress;
                extraData.NonFiscalCopiesCount = ed2.NonFiscalCopiesCount;
                extraData.NeedConfirmation = ed2.NeedConfirmation;
                extraData.Predplateno = ed2.Predplateno;
                extraData.PaySumNoResto = printPaySumOnly ? ed2.PaySum : 0.00;  
                extraData.FiscalPrint = ed2.FiscalPrint;
                extraData.Firm_IdNumber = ed2.Firm_IdNumber;
                extraData.DDS_Percent_B = ed2.DDS_Percent_B;
                extraData.FirmDanNumber = ed2.FirmDanNumber;
            }
            catch(Exception e)
            {
                // Wrapped again with only the message, which GetExtraDataFromDoc then shows to the
                // user.
                throw new Exception(e.Message);
            }
            return true;
        }
    }
}
