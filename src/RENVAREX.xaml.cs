/*
 * Provides a query window that gathers five filter values from text boxes and passes them as one
 * row to RENVAREXData. It then shows the returned WASTAMM table in MasterDg. SetUp must run first:
 * it takes the Oracle connection and service proxy from the parameter dictionary, hands them to
 * the data object and builds the UIData schema whose row Window_Loaded creates. Query results are
 * kept in setUI, and the Excel button gives that set to RENVAREXReport, so an export holds
 * whatever the last query returned.
 */
using System;
using System.Data;
using System.Windows;
using ReflectionStudio.Core.Events;
using System.Windows.Controls;
using System.Data.OracleClient;
using System.Collections.Generic;
using ReflectionStudio.Core.Helpers;
using ReflectionStudio.Components.UserControls;
using Labs.Filtering;


namespace WPFExcelReport
{
    /// <summary>
    /// RENVAREX.xaml 的交互逻辑
    /// </summary>
    public partial class RENVAREX : DocumentBase
    {
        public OracleCommand orlReadCommand = new OracleCommand();
        public OracleConnection OracleDB;
        public DataSet setUI = new DataSet();
        public IntexReptServBLClient proxy;

        private Dictionary<string, object> dicParamater;
        public DataSet dsResult;

        private RENVAREXData m_Data;
        private RENVAREXData m_DataX;

        public DataSet dsParamaters;
        public DataRow dwABPOS;


        public INTEX.DataBase.Tools.INTEXDBC INTEXDBC;



        /// <summary>
        /// A single filter row made from tableUI's schema but never added to it. Window_Loaded
        /// creates it once and each query overwrites it. A query fired before loading finds it
        /// null, and the exception is only logged.
        /// </summary>
        private DataRow dwUI;
        private DataTable tableUI;

        public RENVAREX()
        {
            this.InitializeComponent();

            base.Name = "销售品种";

        }

        public override void SetUp(Dictionary<string, object> dicParamater)
        {
            base.SetUp(dicParamater);


            this.InitializeComponent();
            this.dicParamater = dicParamater;

            this.OracleDB = (OracleConnection)dicParamater["OracleDB"];
            this.proxy = (IntexReptServBLClient)dicParamater["proxy"];



            orlReadCommand = OracleDB.CreateCommand();
            orlReadCommand.Parameters.Add("OrdNum", OracleType.NVarChar).Value = "";

            this.m_Data = new RENVAREXData();
            this.m_Data.OracleDB = this.OracleDB;
            this.m_Data.proxy = proxy;

            INTEXDBC = new INTEX.DataBase.Tools.INTEXDBC(OracleDB,proxy);


            // These column names must match the ones GetVK02 reads from the row, because a DataRow
            // lookup by an unknown column name throws.
            tableUI = new DataTable("UIData");
            tableUI.Columns.Add("STAFF", typeof(string));
            tableUI.Columns.Add("COLL", typeof(string));
            tableUI.Columns.Add("ARTICLE", typeof(string));
            tableUI.Columns.Add("CUSTOMER", typeof(string));
            tableUI.Columns.Add("DESCR", typeof(string));


        }

        private void InitDataBinding()
        {

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {


                dwUI = tableUI.NewRow();

                this.InitDataBinding();
                this.txtSTAFF.Focus();
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);

            }

        }

        private void btnQuery_Click(object sender, EventArgs e)
        {

            try
            {
                DataSet setAR;

                string strSTAFF;
                string strCOLL;
                string strARTICLE;
                string strCUSTOMER;
                string strDESCR;

                using (LongOperation op = new LongOperation(this, "读取符合条件的记录"))
                {

                    setAR = new DataSet();
                    // Clearing and accepting changes empties the previous result but keeps the
                    // table schemas, so the merge below adds only the new rows rather than
                    // appending them to the old ones.
                    setUI.Clear();
                    setUI.AcceptChanges();

                    strSTAFF = this.txtSTAFF.Text.Trim();
                    strCOLL = this.txtCOLL.Text.Trim();
                    strARTICLE = this.txtARTICLE.Text.Trim();
                    strCUSTOMER = this.txtCUSTOMER.Text.Trim();
                    strDESCR = this.txtDESCR.Text.Trim();

                    // Empty staff, collection and customer fields become placeholder values that
                    // the SQL in GetVK02 tests for to switch that filter off. Article and
                    // description stay empty, which makes their LIKE patterns '%%', matching any
                    // non-null value.
                    if (strSTAFF == "")
                        strSTAFF = "AAAAAAAA";

                    if (strCOLL == "")
                        strCOLL = "AAAAA";

                    if (strCUSTOMER == "")
                        strCUSTOMER = "00000000";

                    //填充dwUI对象

                    dwUI["STAFF"] = strSTAFF;
                    dwUI["COLL"] = strCOLL;
                    dwUI["ARTICLE"] = strARTICLE;
                    dwUI["CUSTOMER"] = strCUSTOMER;
                    dwUI["DESCR"] = strDESCR;


                    setAR = this.m_Data.BuildRENVAREXData(dwUI);

                    setUI.Merge(setAR);

                    // When the search failed or returned no table, this lookup yields null and the
                    // grid shows no rows.
                    this.MasterDg.DataContext = setUI.Tables["WASTAMM"];
                }

            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);

            }

        }

        private void btnEXCEL_Click(object sender, RoutedEventArgs e)
        {

            // A new data object is created for each export. Its Excel application is hidden, and
            // its agent is handed to the report, which writes the workbook.
            m_DataX = new RENVAREXData(dicParamater);
            m_DataX.exAgent._app.Visible = false;
            m_DataX.OracleDB = this.OracleDB;
            m_DataX.proxy = this.proxy;

            RENVAREXReport m_Analyse = new RENVAREXReport(dicParamater);

            m_Analyse.dsSource = this.setUI;
            m_Analyse.PrintType = "OpenExcel";
            m_Analyse.exAgent = m_DataX.exAgent;



            m_Analyse.WriteExcelReport("OpenExcel");

        }

        private void txtART_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {

            if (e.Key != System.Windows.Input.Key.Return)
                return;

            // Both arguments are null because btnQuery_Click never reads them.
            btnQuery_Click(null, null);

        }

    }
}
