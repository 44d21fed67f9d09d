/*
 * Turns a scanned barcode string into a stock item, a quantity and a batch. Barcode_Struct loads
 * every layout row from BARCODE_STRUCT into Data. Each Barcode_information loads its prefix and an
 * ordered list of fixed-width segments from BARCODE_STRUCT_EX. Disassemble_Barcode tries the
 * layouts in turn; for one whose prefix starts the scan, it slices the string segment by segment
 * and looks the item code up in BARCODES joined to stocks6. If no layout gives a hit, the whole
 * string is looked up as a plain code. Layouts are reread from the database only when Refresh
 * runs.
 */
using System.Collections.Generic;
using System.Data;

namespace LanlaTra
{
    public class Barcode_Struct
    {
        /// <summary>
        /// Layouts in the order the BARCODE_STRUCT query returns them, which has no ORDER BY;
        /// Disassemble_Barcode tries them in this order and stops once one has found an item.
        /// </summary>
        public List<Barcode_information> Data;
        Global Dmodule;
        public Barcode_Struct(Global module)
        {
            Dmodule = module;
            Data = new List<Barcode_information>();
            // Construction queries the database at once, and each layout costs two more queries in
            // its own constructor.
            Refresh();
        }
        /// <summary>
        /// Clears before reloading, so if a query throws partway through, Data keeps only the
        /// layouts added before the failure.
        /// </summary>
        public void Refresh()
        {
            Data.Clear();
            QueryExecuter q = new QueryExecuter(Dmodule);

            q.SqlText = "Select STK_IDNUMB from BARCODE_STRUCT";
            DataSet ds = q.GetDataSet();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ysDataRow d = new ysDataRow(dr);
                Barcode_information barinfo = new Barcode_information(d["STK_IDNUMB"].AsInt(), Dmodule);
                Data.Add(barinfo);
            }
        }
        /// <summary>
        /// Starts from a miss: result false, Idstocks -1, Quantity 1, empty Partida. Example:
        /// prefix "21" with a 5-wide barcode segment then a 5-wide quantity segment, scan
        /// "211234500250". The item code "2112345" is looked up and the quantity text is "00250".
        /// That becomes 250 when STK_INTEGERQFLAG is "Y" and 0.25 otherwise.
        /// </summary>
        public Disassemble_info Disassemble_Barcode(string Barcode)
        {
            Disassemble_info res = new Disassemble_info();
            res.result = false;
            res.Quantity = 1;
            res.Idstocks = -1;
            res.Partida = "";
            // Quantity text is gathered across layouts and parsed only after the loop, because the
            // integer flag comes from the item lookup. Quantity and Partida are not reset between
            // layouts, so text read under an earlier matching prefix whose lookup failed stays
            // unless a later layout overwrites it.
            string Quantity = "";
            string Barcoder = "";
            foreach (Barcode_information stk_inform in Data)
            {
                // The hit check runs only before each layout, so the layout that found the item
                // still has all its later segments read.
                if (res.result == true)
                    break;
                // Guards the Substring below, which would throw if the prefix were longer than the
                // scan.
                if (Barcode.Length < stk_inform.Prefix.Length)
                    continue;
                if (stk_inform.Prefix == Barcode.Substring(0, stk_inform.Prefix.Length))
                {
                    // read_sim is the cursor into the scan; every known segment type advances it
                    // by its width, whether or not the segment fit.
                    int read_sim = stk_inform.Prefix.Length;
                    
                    for (int i = 0; i < stk_inform.Structure.Count; i++)
                    {
                        // A type value outside these four cases matches no branch and does not
                        // advance read_sim, so the next segment is read from the same position.
                        switch ((ts_typebarcode)stk_inform.Structure[i].type_barcode)
                        {
                            case ts_typebarcode.tsBarcode:
                                // True exactly when the whole segment fits, i.e. Length >=
                                // read_sim + count_simvol; a short scan skips the lookup and
                                // leaves result as it was.
                                if (Barcode.Length > read_sim + stk_inform.Structure[i].count_simvol - 1)
                                {
                                    // The code stored in BARCODES includes the prefix, so the
                                    // prefix is put back in front of the sliced characters.
                                    Barcoder = stk_inform.Prefix + Barcode.Substring((int)read_sim, (int)stk_inform.Structure[i].count_simvol);
                                    QueryExecuter q = new QueryExecuter(Dmodule);
                                    // Only the first returned row is used, and stock rows with
                                    // deleterow set are excluded.
                                    q.SqlText = "Select BC.IDSTOCKS,s.STK_NAME,s.STK_SELLPRICE,s.STK_SELLPRICE_2,s.STK_SELLPRICE_3,s.DEFAULTPARTIDA,s.STK_PARTIDA, s.STK_INTEGERQFLAG, s.ARTICLE_COLOR, s.ARTICLE_SIZE_STR from BARCODES BC inner join stocks6 s on(BC.idstocks = S.Stk_idnumb) where bc.Code = @CODE and (s.deleterow = 0)";
                                    q.AddParam(LanlaTra.WebReference.FbDbType.VarChar, "CODE", Barcoder);
                                    DataSet ds = q.GetDataSet();
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        ysDataRow d = new ysDataRow(ds.Tables[0].Rows[0]);
                                        res.result = true;
                                        res.Barcode = Barcoder;
                                        res.Idstocks = d["IDSTOCKS"].AsInt();
                                        res.name = d["STK_NAME"].AsString();
                                        res.priceWDDS1 = d["STK_SELLPRICE"].AsDouble();
                                        res.priceWDDS2 = d["STK_SELLPRICE_2"].AsDouble();
                                        res.priceWDDS3 = d["STK_SELLPRICE_3"].AsDouble();
                                        res.DEFAULTPARTIDA = d["DEFAULTPARTIDA"].AsString();
                                        res.STK_PARTIDA = d["STK_PARTIDA"].AsInt();
                                        res.STK_INTEGERQFLAG = d["STK_INTEGERQFLAG"].AsString();
                                        res.color = d["ARTICLE_COLOR"].AsString();
                                        res.size = d["ARTICLE_SIZE_STR"].AsString();
                                    }
                                    else
                                    {
                                        // A failed lookup does not end the loop; a later layout
                                        // with a matching prefix may still find the item.
                                        res.result = false;
                                        res.Idstocks = -1;
                                    }
                                }
                                read_sim += (int)stk_inform.Structure[i].count_simvol;
                                break;

                            case ts_typebarcode.tsQuantity:
                                if (Barcode.Length > read_sim + stk_inform.Structure[i].count_simvol - 1)
                                {
                                    Quantity = Barcode.Substring((int)read_sim, (int)stk_inform.Structure[i].count_simvol);
                                }
                                read_sim += (int)stk_inform.Structure[i].count_simvol;
                                break;

                            case ts_typebarcode.tsPartida:
                                // Unlike the other segments, a batch that runs past the end is cut
                                // to whatever remains. For example, cursor 7, width 6 and length
                                // 10 give the last 3 characters.
                                if (Barcode.Length > read_sim + stk_inform.Structure[i].count_simvol - 1)
                                    res.Partida = Barcode.Substring((int)read_sim, (int)stk_inform.Structure[i].count_simvol);
                                else
                                    if (read_sim < Barcode.Length)
                                        res.Partida = Barcode.Substring((int)read_sim, Barcode.Length - (int)read_sim);
                                read_sim += (int)stk_inform.Structure[i].count_simvol;
                                break;

                            case ts_typebarcode.tsOther:
                                read_sim += (int)stk_inform.Structure[i].count_simvol;
                                break;
                        }                       
                    }
                }
            }
            // Empty text keeps the default Quantity of 1.
            if (Quantity != "")
            {
                 try
                 {
                     // Integer items take the digits as a count; others are divided by 1000, so
                     // "01500" becomes 1.5. double.Parse follows the current culture.
                     if (res.STK_INTEGERQFLAG == "Y")
                         res.Quantity = int.Parse(Quantity);
                     else
                         res.Quantity = (double)double.Parse(Quantity) / 1000;
                 }
                 catch
                 {
                     // Non-numeric or overflowing text gives 0 instead of throwing.
                     res.Quantity = 0;
                 }
            }
            if (res.result == false)
            {
                // Fallback: the raw scan, with no prefix handling, is looked up as a plain code.
                // This branch fills the same fields as the segment path except STK_INTEGERQFLAG,
                // and Quantity keeps whatever was parsed above.
                Barcoder = Barcode;
                QueryExecuter q = new QueryExecuter(Dmodule);
                q.SqlText = "Select BC.IDSTOCKS,s.STK_NAME,s.STK_SELLPRICE,s.STK_SELLPRICE_2,s.STK_SELLPRICE_3,s.DEFAULTPARTIDA,s.STK_PARTIDA, s.STK_INTEGERQFLAG, s.ARTICLE_COLOR, s.ARTICLE_SIZE_STR from BARCODES BC inner join stocks6 s on(BC.idstocks = S.Stk_idnumb) where bc.Code = @CODE and (s.deleterow = 0)";
                q.AddParam(LanlaTra.WebReference.FbDbType.VarChar, "CODE", Barcoder);
                DataSet ds = q.GetDataSet();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ysDataRow d = new ysDataRow(ds.Tables[0].Rows[0]);
                    res.result = true;
                    res.Barcode = Barcoder;
                    res.Idstocks = d["IDSTOCKS"].AsInt();
                    res.name = d["STK_NAME"].AsString();
                    res.priceWDDS1 = d["STK_SELLPRICE"].AsDouble();
                    res.priceWDDS2 = d["STK_SELLPRICE_2"].AsDouble();
                    res.priceWDDS3 = d["STK_SELLPRICE_3"].AsDouble();
                    res.DEFAULTPARTIDA = d["DEFAULTPARTIDA"].AsString();
                    res.STK_PARTIDA = d["STK_PARTIDA"].AsInt();
                    res.color = d["ARTICLE_COLOR"].AsString();
                    res.size = d["ARTICLE_SIZE_STR"].AsString();
                }
                else
                {
                    res.result = false;
                    res.Idstocks = -1;
                }
            }
            return res;
        }
    }
    /// <summary>
    /// One layout: its prefix, its name and its segments ordered by NUMBER_ROW, the order in which
    /// Disassemble_Barcode reads them from left to right.
    /// </summary>
    public class Barcode_information
    {
        public List<TBARCODE_STRUCT_EX> Structure;
        public int primary_key = 0;
        public string Prefix = "";
        public string Name = "";
        /// <summary>
        /// When no BARCODE_STRUCT row has this id, the constructor returns early with primary_key
        /// 0, the field defaults and an empty Structure.
        /// </summary>
        public Barcode_information(int idnumb,Global gl)
        {
            Structure = new List<TBARCODE_STRUCT_EX>();
            QueryExecuter q = new QueryExecuter(gl);
            q.SqlText = "Select NAME_STRUCT,PREFIX_BARCODE from BARCODE_STRUCT where STK_IDNUMB = @STK_IDNUMB";
            q.AddParam(WebReference.FbDbType.Integer, "STK_IDNUMB", idnumb);
            DataSet ds = q.GetDataSet();
            if (ds.Tables[0].Rows.Count > 0)
            {
                ysDataRow d = new ysDataRow(ds.Tables[0].Rows[0]);
                primary_key = idnumb;
                Prefix = d["PREFIX_BARCODE"].AsString();
                Name = d["NAME_STRUCT"].AsString();
            }
            else
                return;
            q = new QueryExecuter(gl);
            // The NUMBER_ROW order matters, because segment widths are summed in this order to
            // find where each segment starts.
            q.SqlText = "Select COUNT_SIMVOL,TYPE_BARCODE from BARCODE_STRUCT_EX where BARCODE_STRUCT_IDNUMB = @BARCODE_STRUCT_IDNUMB order by NUMBER_ROW";
            q.AddParam(WebReference.FbDbType.Integer, "BARCODE_STRUCT_IDNUMB", idnumb);
            DataSet ds1 = q.GetDataSet();
            foreach (DataRow dr in ds1.Tables[0].Rows)
            {
                TBARCODE_STRUCT_EX row = new TBARCODE_STRUCT_EX();
                ysDataRow dr1 = new ysDataRow(dr);
                row.count_simvol = dr1["COUNT_SIMVOL"].AsShort();
                row.type_barcode = dr1["TYPE_BARCODE"].AsShort();
                Structure.Add(row);
            }
        }

    }
}
