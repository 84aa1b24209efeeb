/*
 * Drives one Excel application through a current workbook and sheet: Open, then SetCurrentSheet
 * with a 1-based index, then DataTableToExcel, Save and Close; workbook and sheet stay null until
 * the first two calls.
 */
using System;
using System.IO;
using Microsoft.Office.Interop.Excel;

namespace WPFExcelReport
{
    public class ExcelAgent
    {
        public Application _app = new Application();
        public string Company;
        public string strExcelFile;
        public string FileName;

        private Workbook workbook;
        private Worksheet sheet;

        public void Open(string path)
        {
            workbook = _app.Workbooks.Open(path);
        }

        /// <summary>
        /// Closes unsaved the first open workbook named name plus any extension, such as Report.xls
        /// for "Report".
        /// </summary>
        public void CheckWorkBook(string name)
        {
            foreach (Workbook open in _app.Workbooks)
            {
                if (Path.GetFileNameWithoutExtension(open.Name) == name)
                {
                    open.Close(false);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets FileName to name in the temp folder, the path Save uses when given "".
        /// </summary>
        public void CreateNewSheet(string name, string standard, string ordernumer, string KRS, string x)
        {
            FileName = Path.Combine(Path.GetTempPath(), name);
        }

        public void SetCurrentSheet(int index)
        {
            sheet = (Worksheet)workbook.Sheets[index];
        }

        /// <summary>
        /// Table cell [i, j] goes to sheet cell (row + i, col + j), so row 3, col 1 starts at A3.
        /// </summary>
        public void DataTableToExcel(System.Data.DataTable table, int row, int col)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    sheet.Cells[row + i, col + j] = table.Rows[i][j].ToString();
                }
            }
        }

        public void Save(string file)
        {
            workbook.SaveAs(file == "" ? FileName : file);
        }

        public void Close()
        {
            if (workbook != null)
                workbook.Close(false);
            // Nulled so that a second Close does nothing.
            workbook = null;
        }
    }
}
