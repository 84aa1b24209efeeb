// Stand-in for Excel's object model: there is no Excel and no COM here. Only what the Excel agent calls;
// the workbooks are real .xls files, read and written through NPOI. Like Excel it takes Windows paths.
using System.IO;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        /// <summary>
        /// Only a field here that changes nothing, where Excel shows or hides its window by it.
        /// </summary>
        public bool Visible = true;
        public Workbooks Workbooks = new Workbooks();
    }

    public class Workbooks : List<Workbook>
    {
        public Workbook Open(string file)
        {
            Workbook workbook = new Workbook();
            file = Workbook.Local(file);
            using (FileStream stream = File.OpenRead(file))
                workbook.Sheets.book = new HSSFWorkbook(stream);
            workbook.Name = Path.GetFileName(file);
            workbook.workbooks = this;
            Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        public string Name;
        public Sheets Sheets = new Sheets();
        internal Workbooks workbooks;

        internal static string Local(string file)
        {
            return file.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void SaveAs(string file)
        {
            file = Local(file);
            using (FileStream stream = File.Create(file))
                Sheets.book.Write(stream);
            Name = Path.GetFileName(file);
        }

        public void Close(bool SaveChanges)
        {
            workbooks.Remove(this);
        }
    }

    public class Sheets
    {
        internal IWorkbook book;

        public Worksheet this[int index]
        {
            get { return new Worksheet { Cells = new Range { sheet = book.GetSheetAt(index - 1) } }; }
        }
    }

    public class Worksheet
    {
        public Range Cells;
    }

    public class Range
    {
        internal ISheet sheet;

        public object this[int row, int column]
        {
            set
            {
                IRow line = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
                // Values are stored as ToString text and null throws, where Excel clears the cell
                // on null.
                line.CreateCell(column - 1).SetCellValue(value.ToString());
            }
        }
    }
}
