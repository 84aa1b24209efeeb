/*
 * Base for query classes, holding an Oracle connection, a report-server client and an Excel agent;
 * the client, not the connection, runs the SQL.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Collections.Generic;

namespace WPFExcelReport
{
    public class BaseFunction
    {
        public OracleConnection OracleDB;
        public IntexReptServBLClient proxy;
        public OracleCommand orlReadCommand = new OracleCommand();
        public ExcelAgent exAgent;

        public BaseFunction()
        {
        }

        public BaseFunction(Dictionary<string, object> DicGlobalPara)
        {
            exAgent = new ExcelAgent();
        }

        /// <summary>
        /// Only CommandText reaches GetData, and proxy must be assigned before the call.
        /// </summary>
        public DataSet Connect2Proxy(OracleCommand orlCommand)
        {
            return proxy.GetData(orlCommand.CommandText);
        }
    }
}
