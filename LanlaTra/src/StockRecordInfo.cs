/*
 * Represents one stock item with a group id, id, name and price, exposed read-only. Nothing here
 * assigns the fields, so they keep 0 or an empty name unless set elsewhere. Items compare by name,
 * which lets List.Sort order them alphabetically.
 */
namespace LanlaTra
{
using System;
using System.Windows.Forms;
using LanlaTra.WebReference;

public class StockRecordInfo : IComparable
{
    private int FGroupId = 0;
    private int FID = 0;
    private string FName = "";
    private double FPrice = 0.0;

    /// <summary>
    /// The cast throws for any other type, and a null argument fails on info.Name; string.CompareTo
    /// is culture-sensitive, so the order follows the current culture.
    /// </summary>
    int IComparable.CompareTo(object data)
    {
        StockRecordInfo info = (StockRecordInfo) data;
        return this.Name.CompareTo(info.Name);
    }

    /// <summary>
    /// Returns the bare name, so any code that displays items through ToString shows just the name.
    /// </summary>
    public override string ToString()
    {
        return this.FName;
    }

    public int GroupId
    {
        get
        {
            return this.FGroupId;
        }
    }

    public int ID
    {
        get
        {
            return this.FID;
        }
    }

    public string Name
    {
        get
        {
            return this.FName;
        }
    }

    public double Price
    {
        get
        {
            return this.FPrice;
        }
    }
}
}
