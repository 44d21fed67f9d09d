/*
 * XmlIniClass loads the XML file once per instance and keeps it as an XmlDocument. Reads look up
 * section and key elements without creating them. Every write creates whatever is missing and
 * saves the whole document. The typed reads parse text with the invariant culture and fall back to
 * the given default when the text is missing or does not parse. ysDataRow looks columns up by
 * name, exactly first and then case-insensitively, and ysValue turns null or DBNull into 0, "" or
 * DateTime.MinValue.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ysutils
{
    /// <summary>
    /// Settings kept as an XML file of sections and keys:
    /// &lt;ini&gt;&lt;section name="s"&gt;&lt;key name="k"&gt;value&lt;/key&gt;&lt;/section&gt;&lt;/ini&gt;.
    /// Every Write saves the file at once; a missing file or key reads as the default.
    /// </summary>
    public class XmlIniClass
    {
        readonly string fileName;
        /// <summary>
        /// One document per instance: an instance sees the file as it was when it was built, not
        /// later changes made by other instances.
        /// </summary>
        readonly XmlDocument doc = new XmlDocument();

        public XmlIniClass(string fileName)
        {
            this.fileName = fileName;
            // A missing file gives an empty <ini> root in memory; the file is written only by the
            // first Write.
            if (File.Exists(fileName))
                doc.Load(fileName);
            else
                doc.AppendChild(doc.CreateElement("ini"));
        }

        /// <summary>
        /// With create false, returns null when the section or the key is missing. With true, it
        /// appends a missing section or key. SelectSingleNode takes the first match, so if a name
        /// is repeated, the first element wins.
        /// </summary>
        XmlElement Key(string section, string key, bool create)
        {
            XmlElement sec = (XmlElement)doc.DocumentElement.SelectSingleNode("section[@name=" + Quote(section) + "]");
            if (sec == null)
            {
                if (!create) return null;
                sec = doc.CreateElement("section");
                sec.SetAttribute("name", section);
                doc.DocumentElement.AppendChild(sec);
            }
            XmlElement k = (XmlElement)sec.SelectSingleNode("key[@name=" + Quote(key) + "]");
            if (k == null && create)
            {
                k = doc.CreateElement("key");
                k.SetAttribute("name", key);
                sec.AppendChild(k);
            }
            return k;
        }

        static string Quote(string s)
        {
            // Builds an XPath string literal: a name containing an apostrophe is wrapped in double
            // quotes (O'Neil gives "O'Neil"), any other name in single quotes.
            return s.Contains("'") ? "\"" + s + "\"" : "'" + s + "'";
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            XmlElement k = Key(section, key, false);
            return k == null ? defaultValue : k.InnerText;
        }

        public void WriteString(string section, string key, string value)
        {
            // A null value is stored as empty text.
            Key(section, key, true).InnerText = value ?? "";
            // GetFullPath resolves a relative name against the current directory, so the folder
            // that gets created is the one Save writes into.
            string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            doc.Save(fileName);
        }

        public int ReadInt(string section, string key, int defaultValue)
        {
            int v;
            // A missing key reaches TryParse as null, which fails and gives the default. "12" and
            // " -3 " parse, but "1 2" and "" give the default.
            return int.TryParse(ReadString(section, key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public void WriteInt(string section, string key, int value)
        {
            WriteString(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        public double ReadFloat(string section, string key, double defaultValue)
        {
            double v;
            // Invariant culture means "3.5" parses, while "3,5" fails and gives the default.
            return double.TryParse(ReadString(section, key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public void WriteFloat(string section, string key, double value)
        {
            WriteString(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        public bool ReadBool(string section, string key, bool defaultValue)
        {
            bool v;
            // bool.TryParse ignores case, so the "True"/"False" that WriteBool writes, or "true",
            // read back; any other text gives the default.
            return bool.TryParse(ReadString(section, key, null), out v) ? v : defaultValue;
        }

        public void WriteBool(string section, string key, bool value)
        {
            WriteString(section, key, value.ToString());
        }
    }
}

namespace LanlaTra
{
    /// <summary>
    /// A DataRow read by column name, whatever the case of the name; a null or a missing column
    /// reads as 0, "" or DateTime.MinValue.
    /// </summary>
    public class ysDataRow
    {
        readonly DataRow row;

        public ysDataRow(DataRow row)
        {
            this.row = row;
        }

        public ysValue this[string column]
        {
            get
            {
                // IndexOf is tried first. If it finds nothing, a case-insensitive scan takes the
                // first column whose name matches, so "code" finds "CODE". A column found by
                // neither way reads as null.
                DataColumnCollection cols = row.Table.Columns;
                int i = cols.IndexOf(column);
                if (i < 0)
                    foreach (DataColumn c in cols)
                        if (string.Equals(c.ColumnName, column, StringComparison.OrdinalIgnoreCase)) { i = c.Ordinal; break; }
                return new ysValue(i < 0 ? null : row[i]);
            }
        }
    }

    /// <summary>
    /// Holds a raw cell value. Non-null values go through Convert, so a string "12" gives 12 from
    /// AsInt, and text that Convert cannot read throws.
    /// </summary>
    public struct ysValue
    {
        readonly object value;

        public ysValue(object value)
        {
            this.value = value;
        }

        public bool isNull()
        {
            // DBNull counts as null, so database NULLs and missing columns read alike.
            return value == null || value is DBNull;
        }

        public int AsInt()
        {
            return isNull() ? 0 : Convert.ToInt32(value);
        }

        public short AsShort()
        {
            return isNull() ? (short)0 : Convert.ToInt16(value);
        }

        public double AsDouble()
        {
            return isNull() ? 0 : Convert.ToDouble(value);
        }

        public string AsString()
        {
            return isNull() ? "" : Convert.ToString(value);
        }

        public DateTime AsDateTime()
        {
            // DateTime.MinValue marks "no date", the same way 0 and "" do for the other types.
            return isNull() ? DateTime.MinValue : Convert.ToDateTime(value);
        }
    }
}
