using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using encodewin1251;
using ysutils;

namespace LanlaTra
{
    /// <summary>
    /// Helpers shared by the screens and the printers: grid column widths kept in the options
    /// folder, numbered output files, and amounts in words.
    /// </summary>
    public static class GlobalFunctions
    {
        /// <summary>
        /// Column widths of every table style of the grid, kept in GridColumns.xml, one section per
        /// grid key.
        /// </summary>
        public static void LoadGridColumnProp(DataGrid grid, string key, string optionsPath)
        {
            XmlIniClass ini = new XmlIniClass(optionsPath + "\\GridColumns.xml");
            foreach (DataGridTableStyle ts in grid.TableStyles)
                foreach (DataGridColumnStyle cs in ts.GridColumnStyles)
                    cs.Width = ini.ReadInt(key, ts.MappingName + "." + cs.MappingName, cs.Width);
        }

        public static void SaveGridColumnProp(DataGrid grid, string key, string optionsPath)
        {
            XmlIniClass ini = new XmlIniClass(optionsPath + "\\GridColumns.xml");
            foreach (DataGridTableStyle ts in grid.TableStyles)
                foreach (DataGridColumnStyle cs in ts.GridColumnStyles)
                    ini.WriteInt(key, ts.MappingName + "." + cs.MappingName, cs.Width);
        }

        /// <summary>
        /// "dir\YSCashZeka.inp" gives the first of dir\YSCashZeka1.inp ... YSCashZeka999.inp that
        /// does not exist yet.
        /// </summary>
        public static string GetNextFreeFileName(string fileName)
        {
            string name = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
            string ext = Path.GetExtension(fileName);
            for (int i = 1; i < 1000; i++)
                if (!File.Exists(name + i + ext))
                    return name + i + ext;
            return fileName;
        }

        /// <summary>
        /// Writes the lines in Windows-1251, or in the DOS code page when dosPage is set, each
        /// ending with CR LF.
        /// </summary>
        public static void SaveEncodedStringCollectionToFile(IEnumerable<string> lines, string fileName, bool dosPage = false)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                foreach (string s in lines)
                {
                    byte[] b = dosPage ? encode_win1251.StrMinus(s + "\r\n") : encode_win1251.GetByte(s + "\r\n");
                    fs.Write(b, 0, b.Length);
                }
        }

        public static string SaveEncodedStringCollectionToFile_Ex(IEnumerable<string> lines, string baseName, string ext, bool dosPage)
        {
            string fileName = GetNextFreeFileName(baseName + ext);
            SaveEncodedStringCollectionToFile(lines, fileName, dosPage);
            return fileName;
        }

        /// <summary>
        /// Printers take no non-breaking spaces (the group separator of some cultures): they become
        /// plain blanks.
        /// </summary>
        public static string ExchangeBlankChar(string s)
        {
            return s.Replace('\u00A0', ' ');
        }

        static readonly string[] units = { "", "един", "два", "три", "четири", "пет", "шест", "седем", "осем", "девет",
            "десет", "единадесет", "дванадесет", "тринадесет", "четиринадесет", "петнадесет", "шестнадесет", "седемнадесет", "осемнадесет", "деветнадесет" };
        static readonly string[] tens = { "", "", "двадесет", "тридесет", "четиридесет", "петдесет", "шестдесет", "седемдесет", "осемдесет", "деветдесет" };
        static readonly string[] hundreds = { "", "сто", "двеста", "триста", "четиристотин", "петстотин", "шестстотин", "седемстотин", "осемстотин", "деветстотин" };

        static void AddTriple(List<string> words, int n, bool feminine)
        {
            if (n / 100 > 0) words.Add(hundreds[n / 100]);
            n %= 100;
            if (n >= 20) { words.Add(tens[n / 10]); n %= 10; }
            if (n > 0) words.Add(feminine && n <= 2 ? (n == 1 ? "една" : "две") : units[n]);
        }

        /// <summary>
        /// The amount in Bulgarian words: 123.45 with "лв." gives "сто двадесет и три лв. и 45 ст.";
        /// subSign names the hundredths ("ст." when empty).
        /// </summary>
        public static string TransformNumberToString(double amount, string sign, string subSign)
        {
            long cents = (long)Math.Round(Math.Abs(amount) * 100);
            long whole = cents / 100;
            List<string> words = new List<string>();
            int millions = (int)(whole / 1000000), thousands = (int)(whole / 1000 % 1000);
            if (millions == 1) words.Add("един милион");
            else if (millions > 1) { AddTriple(words, millions, false); words.Add("милиона"); }
            if (thousands == 1) words.Add("хиляда");
            else if (thousands > 1) { AddTriple(words, thousands, true); words.Add("хиляди"); }
            int before = words.Count;
            AddTriple(words, (int)(whole % 1000), false);
            if (words.Count == 0) words.Add("нула");
            else if (words.Count > before && words.Count > 1) words.Insert(words.Count - 1, "и");
            return (amount < 0 ? "минус " : "") + string.Join(" ", words) + " " + sign + " и " + (cents % 100).ToString("00") + " " + (subSign == "" ? "ст." : subSign);
        }
    }
}
