using System.Collections.Generic;
using System.Data;

namespace LanlaTra
{
    /// <summary>
    /// Runs one parameterized query through the data module's data source. Setting SqlText and
    /// each execution start a new parameter list, so one object can run several queries in turn.
    /// </summary>
    public class QueryExecuter
    {
        private Global dataModule;
        private string sqlText = "";
        private List<WebReference.ParamInfo> paramsList = new List<WebReference.ParamInfo>();

        public QueryExecuter(Global dModule)
        {
            dataModule = dModule;
        }

        public string SqlText
        {
            get { return sqlText; }
            set { sqlText = value; paramsList.Clear(); }
        }

        public void AddParam(WebReference.FbDbType type, string name, object value)
        {
            paramsList.Add(new WebReference.ParamInfo { paramType = type, paramName = name, paramValue = value });
        }

        public DataSet GetDataSet()
        {
            try
            {
                return Global.DataSource.GetTableDataParams(sqlText, paramsList);
            }
            finally
            {
                paramsList = new List<WebReference.ParamInfo>();
            }
        }

        public DataRowCollection GetDataRows()
        {
            return GetDataSet().Tables[0].Rows;
        }
    }
}
