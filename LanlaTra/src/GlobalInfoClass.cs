/*
 * Holds app-wide values: number formatting taken from the current culture, the office number read
 * from the database, and the AccessCheck form. The static constructor runs once, before first use
 * of the class. It builds CheckAccess from dataModule, then reads the first row of OBJECTS through
 * Global.DataSource to fill OfficeID. Assigning DataModule later rebuilds CheckAccess on the new
 * module.
 */
namespace LanlaTra
{
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using LanlaTra.WebReference;

public static class GlobalInfoClass
{
    private static Global dataModule = null;
    public static char decimalSeparator = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
    /// <summary>
    /// Built from the culture's separator at type load, so a culture whose separator is a period
    /// yields "0.00".
    /// </summary>
    public static string moneyFormat = ("0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "00");
    private static int officeID = 0;
    public static AccessCheck CheckAccess;

    static GlobalInfoClass()
    {
        // The form gets whatever dataModule holds at this point. A later DataModule assignment
        // replaces it with one built on the new module.
        CheckAccess = new AccessCheck(dataModule);
        // FIRST 1 limits the result to a single row, and only OFFICENUMBER is used from it.
        string cmdText = "SELECT FIRST 1 O.OBJ_FIRMNAME,O.OBJ_FIRMBULSTAT,O.OBJ_FIRMDANNUMBER,O.OFFICENUMBER FROM OBJECTS O";
        List<ParamInfo> paramsList = new List<ParamInfo>();
        DataSet set = Global.DataSource.GetTableDataParams(cmdText, paramsList);
        // With no rows, officeID keeps its initial 0, so OfficeID reads 0.
        if (set.Tables[0].Rows.Count > 0)
        {
            ysDataRow row = new ysDataRow(set.Tables[0].Rows[0]);
            officeID = row["OFFICENUMBER"].AsInt();
        }
    }

    public static int OfficeID
    {
        get
        {
            return officeID;
        }
    }

    public static Global DataModule
    {
        set
        {
            dataModule = value;
            CheckAccess = new AccessCheck(dataModule);
        }
    }
}
}
