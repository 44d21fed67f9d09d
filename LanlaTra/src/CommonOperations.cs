namespace LanlaTra
{
    /// <summary>
    /// A scanned code with the mask it was read by and the quantity it stands for.
    /// </summary>
    public class BarcodeData
    {
        public string barcode;
        public string mask;
        public double quantity;

        public BarcodeData(string barcode, string mask, double quantity)
        {
            this.barcode = barcode;
            this.mask = mask;
            this.quantity = quantity;
        }
    }

    /// <summary>
    /// Barcode masks: one letter per character of the scanned code, 'B' for the article's code,
    /// 'Q' for the quantity, anything else for digits that are skipped. For example the mask
    /// "BBBBBBBQQQQQX" reads "2100123015009" as code "2100123" and quantity "01500".
    /// </summary>
    public static class CommonOperations
    {
        /// <summary>
        /// The characters of the code under the given mask letter; "" when the code does not fit
        /// the mask.
        /// </summary>
        public static string GetBarcodePart(string barcode, string mask, char part)
        {
            if (mask == null || barcode.Length != mask.Length) return "";
            string result = "";
            for (int i = 0; i < mask.Length; i++)
                if (mask[i] == part) result += barcode[i];
            return result;
        }

        /// <summary>
        /// Reads the quantity part of the code into quantity: thousandths for a measurable article,
        /// whole units otherwise. Returns false, leaving quantity as it was, when the mask has no
        /// quantity part or it is not a number.
        /// </summary>
        public static bool GetBarcodeQuantity(string barcode, string mask, bool measurable, ref double quantity)
        {
            string part = GetBarcodePart(barcode, mask, 'Q');
            int value;
            if (part == "" || !int.TryParse(part, out value)) return false;
            quantity = measurable ? value / 1000.0 : value;
            return true;
        }
    }
}
