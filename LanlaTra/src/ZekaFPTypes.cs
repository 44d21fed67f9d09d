/*
 * Holds the plain data types and the exception used by the fiscal printer code. StkInfo is one
 * sale line, and ZekaFP fills its Price with quantity × unit price rounded to two places.
 * ZekaFPResult reports a saved document file. ZekaDocumentException signals that a session print
 * left the document number unchanged or zero. The structs copy on assignment, so editing a copied
 * ZekaFPResult does not change the original.
 */
namespace LanlaTra {
    using System;

    public struct StkInfo
    {
        public string Name;        
        public double Quantity;
        public double Unit_Price;
        public double Price;

        public StkInfo(string name, double quantity, double unit_price, double price)
        {
                Name = name;                
                Quantity = quantity;
                Unit_Price = unit_price;
                Price = price;
        }
    }

    public struct ZekaFPResult
    {
        public string FileName;
        public double TotalSum;
        public bool IsOK;
        public bool Invoice;

        public ZekaFPResult(string fileName, double totalSum, bool isOK, bool invoice)
        {
            FileName = fileName;
            TotalSum = totalSum;
            IsOK = isOK;
            Invoice = invoice;
        }
    }

    public class ZekaDocumentException : Exception
    {
        public ZekaDocumentException() : 
            base()
        {
            
        }

        public ZekaDocumentException(string message):
            base(message)
        {
        }
    }
}
