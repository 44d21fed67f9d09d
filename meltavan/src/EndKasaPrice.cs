/*
 * Carries the inputs for closing one cash document as a flat set of public fields, with no methods
 * or checks. Apart from bankID, no field has an initializer, so anything a caller leaves unset
 * keeps the C# default: 0 for numbers, null for strings, '\0' for IN_WARPRINT and
 * DateTime.MinValue for the two dates. The numbered groups CASHSUM, CASHDDS and PAYSUM each come
 * in four parallel slots, with the unsuffixed name as the first.
 */
using System;

namespace meltavan
{
    public class EndKasaPrice
    {
        /// <summary>
        /// The only field with an initializer; 0 equals its default anyway.
        /// </summary>
        public int bankID = 0;
        public int IN_KASAID;
        public int IN_SUBID;
        public int IN_KASAIDNUMB;
        public int IN_DOCTYPE;
        public int IN_STKIDNUMB_SELBUY;
        public int IN_USER_IDNUMB;
        /// <summary>
        /// First of four parallel amount slots; IN_CASHDDS and IN_PAYSUM below use the same
        /// numbering, so slot 3 of one group lines up with slot 3 of the others.
        /// </summary>
        public double IN_CASHSUM;
        public double IN_CASHSUM2;
        public double IN_CASHSUM3;
        public double IN_CASHSUM4;
        public double IN_CASHDDS;
        public double IN_CASHDDS2;
        public double IN_CASHDDS3;
        public double IN_CASHDDS4;
        public double IN_PAYSUM;
        public double IN_PAYSUM2;
        public double IN_PAYSUM3;
        public double IN_PAYSUM4;
        public short IN_S_TO_K;
        public int IN_PAYTYPE;
        public short IN_PAYMENTTYPE;
        /// <summary>
        /// Strings here start as null, not empty, so code reading them must allow for null.
        /// </summary>
        public string IN_SB_SUBMOLNAME;
        /// <summary>
        /// A char field: unset it holds '\0', not a space or a letter.
        /// </summary>
        public char IN_WARPRINT;
        public int IN_DOCSUBTYPE;
        public short IN_ALLOWNEGATIVEQ;
        public short IN_ALLOWNEGATIVEFQ;
        public int ACT_PCNAME;
        public string PCNAME;
        public string IN_PRICENOTE;
        public string IN_CHKPRICEAFTERNOW;
        public int DISTRIB_ID;
        public int OBJECT_ID;
        public int IN_DOCUMENT_Q;
        public double IN_PAYEDINBONUSPOINTS;
        public int IN_SELECTEDSHIFT;
        public int SENDTOUSER_ID;
        public int PLASIOR_ID;
        public double IN_LIZINGDOCNUMB;
        public double IN_LIZING_PERCENTOSKYPIAVANE;
        public int IN_LIZINGSESSIONID;
        public string IN_ADDPAYTYPENUMBER;
        public string IN_ADDPAYTYPECLIENTNAME;
        public string IN_ADDPAYTYPEBANKNAME;
        public string IN_ADDPAYTYPEEXPDATE;
        public double IN_LIZINGOVERPAYSUM;
        public double IN_LIZINGOVERPAYPERCENT;
        public short IN_ALLOWOUTDATE;
        /// <summary>
        /// Defaults to DateTime.MinValue when not assigned, as does IN_LASTPAYDAY.
        /// </summary>
        public DateTime IN_OUTDOCDATE;
        public short IN_CALCAVGBUY;
        public short IN_ADDPAYTYPE;
        public double IN_ADDPAYSUM;
        public short IN_SENDTOPLASIOR;
        public DateTime IN_LASTPAYDAY;
        public short IN_SEPARATESTORNOINVOICE;
        public string IN_METRO_IN_STOCKNUMBER;
        public string IN_METRO_NUMB_ORDER;
        public string IN_METRO_NUMB_POST;
        public string IN_METRO_PYLN_NOM;
        public string IN_STOCK_OPERATION_IN_CHARGE;
        public short IN_CLIENT_INVOICE_TYPE;
        public int IN_STK_IDNUMB_EDIT_DOCUMENT;
        public int IN_ACTIVE_KAS_ACCOUNT;
        public int IN_PAYTYPE_INFO;
        public int IN_CHECK_DOKUMENT;
        public int in_ReserveStock_subid;
        public int in_id_hotelroom;
        /// <summary>
        /// Int16 is the same type as short used by the other flag fields.
        /// </summary>
        public Int16 in_hotel_finish;
        public double IN_CASH_WITH_DDS;
        public double IN_CASH_NO_DDS;
        public double IN_CASH_DDS;




    
    }
}
