/*
 * Builds the parameter dictionary, sets up a RENVAREX document with it and runs that document as
 * the content of a WPF window.
 */
using System;
using System.Windows;
using System.Data.OracleClient;
using System.Collections.Generic;

namespace WPFExcelReport
{
    public class Program
    {
        /// <summary>
        /// WPF needs a single-threaded apartment thread; without this attribute, creating the
        /// Window throws.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Dictionary<string, object> dicParamater = new Dictionary<string, object>();
            dicParamater["OracleDB"] = new OracleConnection();
            dicParamater["proxy"] = new IntexReptServBLClient();
            dicParamater["Company"] = "EVBEREL";
            dicParamater["ExcelFile"] = @"EVBEREL\EVBERELReport.xls";

            RENVAREX document = new RENVAREX();
            document.SetUp(dicParamater);
            new Application().Run(new Window { Title = document.Name, Content = document });
        }
    }
}
