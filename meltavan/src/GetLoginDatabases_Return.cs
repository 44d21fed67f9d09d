/*
 * Wraps a list of login database entries with an error text as one result; the list becomes an
 * array only when it is non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace meltavan
{
    public class GetLoginDatabases_Return
    {
        public LoginDatabasesInfo[] DatabaseInfo = null;
        public string Error = String.Empty;
        public GetLoginDatabases_Return(List<LoginDatabasesInfo> databasesInfo, string error)
        {
            if (databasesInfo != null) DatabaseInfo = databasesInfo.ToArray();
            // Stores the argument as given, so a null error replaces the empty-string default.
            Error = error;
        }

        public GetLoginDatabases_Return()
        {
        }
    }

}
