/*
 * Holds the sums, payment and invoice details, firm data and print options of one cash operation
 * as public fields, with no logic tying them together. It is a class rather than a struct, so
 * instances are passed and shared by reference, unlike the structs in DataStructures.cs.
 */
using LanlaTra.Static;

namespace meltavan
{
    public class TExtraKasaData_Server
    {
        public double CashSum;
        public double CashSumFirstV;
        public double CashSumSecondV;
        public double CashSumThirdV;
        public double CashSumFourthV;
        public string SignFirstV;
        public string SignSecondV;
        public string SignThirdV;
        public string SignFourthV;
        public double CashDDS;
        public double CashByBasicSell;
        public string ResultMsg;
        public bool Invoice;
        public string InvoiceNumb;
        public string FirmName;
        public string DanNumb;
        public string Mol;
        public double Resto;
        public double PaySum;
        public string UserName;
        public int Round;
        public bool ShowDatecsDiscount;
        public short AddPayType;
        public double AddPaySum;
        /// <summary>
        /// PayType and AddPayType are short values, while their sums are doubles.
        /// </summary>
        public short PayType;
        public string ObjectFirmName;
        public string ClientAddress;
        public int NonFiscalCopiesCount;
        public bool NeedConfirmation;//дали е нужно допълнително потвърждение от оператора
        public double Predplateno;
        public double PaySumNoResto;
        public bool FiscalPrint;
        public string Firm_IdNumber;
        public double DDS_Percent_B;
        public string FirmDanNumber;
    }
}
