/*
 * Writes the current query result to an Excel workbook named with the day's date and saves it in a
 * result folder. WriteExcelReport sets the template and destination folder. ServerShareFile then
 * calls CreateFile, which opens the template through exAgent, adds a sheet, fills it from dsSource
 * via FillInExcelData, saves and closes it. ServerShareFile next moves that file into the folder
 * and can open it in Excel. The window assigns dsSource and exAgent before calling
 * WriteExcelReport.
 */
using System;
using System.IO;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Data.OracleClient;
using System.Collections.Generic;
using ReflectionStudio.Core.Events;

namespace WPFExcelReport
{
    class RENVAREXReport : BaseReport
    {
        public OracleCommand orlReadCommand = new OracleCommand();
        public OracleConnection OracleDB;
        public DataSet setUI = new DataSet();
        public IntexReptServBLClient proxy;

        private Dictionary<string, object> dicParamater;
        public DataSet dsResult;

        private string CellName = "";
        private string CellValue = "";

        Dictionary<string, int> qpplan = new Dictionary<string, int>();

        private string ABPAUFFKRS;
        private string ABPAUFFLFD;
        private string ABPAUFFPOS;

        private string DocType;
        private string strCompany;
        private string strExcelFile;
                    
        public RENVAREXReport()
        {
        }

        /// <summary>
        /// The Company and ExcelFile keys must exist, or the dictionary indexer throws. Root is the
        /// base folder that WriteExcelReport passes to SetFolder.
        /// </summary>
        public RENVAREXReport(Dictionary<string, object> dicParamater)
            : base(dicParamater)
        {
            this.strCompany = dicParamater["Company"].ToString().Trim();
            this.strExcelFile = dicParamater["ExcelFile"].ToString().Trim();
            if (dicParamater.ContainsKey("ROOTDRIVE"))
            {
                Root = dicParamater["ROOTDRIVE"].ToString();
            }
            else
            {
                Root = @"C:\IntexReport";
            }

        }
             
        public void FillInExcelData(DataSet setSoruce, int xStart = 2, int yStart = 1)
        {
            try
            {
                DataTable tabAR = setSoruce.Tables["WASTAMM"];                

                // This table decides which result columns are exported and in what order. Merge
                // with MissingSchemaAction.Ignore brings over only columns named here, so columns
                // such as BEZ, PRDGRP or VAANEUBEN are dropped.
                DataTable tableEX = new DataTable();

                tableEX.Columns.Add("COLLECTION", typeof( string ));
                tableEX.Columns.Add("ARTICLE", typeof( string ));
                tableEX.Columns.Add("DESCR", typeof( string ));
                tableEX.Columns.Add("VALIDWID", typeof( string ));
                tableEX.Columns.Add("WIDTH", typeof( string ));
                tableEX.Columns.Add("GSQM", typeof(string));
                tableEX.Columns.Add("GS", typeof( string ));
                tableEX.Columns.Add("PRDNAME", typeof( string ));
                tableEX.Columns.Add("ARTNAME", typeof( string ));
                tableEX.Columns.Add("LABELNAME", typeof( string ));
                tableEX.Columns.Add("BRANDNAME", typeof( string ));
                tableEX.Columns.Add("STRNAME", typeof( string ));
                tableEX.Columns.Add("COMPOSITION", typeof(string));
                tableEX.Columns.Add("FINISHING", typeof( string ));
                tableEX.Columns.Add("STAFF", typeof( string ));
                tableEX.Columns.Add("COLOR", typeof( string ));
                tableEX.Columns.Add("CUSTOMER", typeof( string ));
                tableEX.Columns.Add("CUNAME", typeof( string ));
                tableEX.Columns.Add("KDART", typeof( string ));
                tableEX.Columns.Add("KDARTBEZ", typeof( string ));
                tableEX.Columns.Add("KDARTCOLOR", typeof(string));

                tableEX.Merge(tabAR,false,MissingSchemaAction.Ignore);

                exAgent.DataTableToExcel(tableEX, xStart, yStart);
                
            }

            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
        }


        public override void WriteExcelReport(string fileType)
        {
            try
            {

                // These assignments replace the Company and ExcelFile values read in the
                // constructor, so every export uses this fixed template folder whatever the
                // parameters say.
                strCompany = @"EVBEREL";
                strExcelFile = @"EVBEREL\EVBERELReport.xls";


                this.Standard = "VA";

                TemplatePath = Path.Combine(ReflectionStudio.Core.PathHelper.ApplicationPath, @"Report\EVBEREL\EVBERELReport.xls");


                destfolder = SetFolder(Root, @"品种资料");

                // The stamp is the year followed by a zero-padded month and day, so month 3 gives
                // "03". Running the export twice on one day produces the same name.
                string timenow = DateTime.Now.Year.ToString() +
                DateTime.Now.Month.ToString("00") +
                DateTime.Now.Day.ToString("00")
                ;

                string ordernumer = @"品种资料" + timenow;

                exAgent.CheckWorkBook(ordernumer);

                ServerShareFile("", year, month, ordernumer, fileType);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

        }

        private void ServerShareFile(string KRS, string year, string month, string ordernumer, string fileType)
        {
            string srcfile = "";

            try
            {

                filename = destfolder + @"\" + ordernumer + @".xls";

                srcfile = CreateFile(ordernumer);


                // An earlier file with the same name is deleted first because File.Move throws
                // when the destination exists. A second export on the same day therefore replaces
                // the first.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                File.Move(srcfile, filename);

                if (fileType == "OpenExcel")
                {
                    System.Diagnostics.Process.Start("EXCEL.EXE", filename);
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

            finally
            {

                // After a successful move the source no longer exists, so this only removes a file
                // left behind by a failed step. srcfile stays empty when CreateFile threw, and
                // File.Exists returns false for an empty path.
                if (File.Exists(srcfile))
                {
                    File.Delete(srcfile);
                }
            }
        }

        private string CreateFile(string orderno)
        {
            string Filename = "";

            try
            {
                string KRS ="";

                exAgent.Open(TemplatePath);

                exAgent.Company = strCompany;
                exAgent.strExcelFile = strExcelFile;
                exAgent.CreateNewSheet(orderno + ".xls", this.Standard, orderno, KRS, "");

                Filename = exAgent.FileName;

                exAgent.SetCurrentSheet(1);

                FillInExcelData(dsSource, 3, 1);

                exAgent.Save("");
                exAgent.Close();

            }
            catch (Exception ex)
            {
                // Excel is closed before rethrowing, so ServerShareFile logs the error and skips
                // the move.
                Tracer.Error(ex.StackTrace, ex);
                exAgent.Close();
                throw;
            }

            return Filename;
        }

    }
}
