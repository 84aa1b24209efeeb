// Stand-in for the report server's client: no report server and no Oracle database can be had here.
// It runs each SQL for real on an in-memory SQLite database filled from seed.sql, which keeps its
// Chinese text as GB2312 bytes read as ISO-8859-1, the charset of the real database.
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Globalization;
using Mono.Data.Sqlite;

namespace WPFExcelReport
{
    public class IntexReptServBLClient
    {
        private SqliteConnection db = new SqliteConnection("Data Source=:memory:");

        static IntexReptServBLClient()
        {
            SqliteFunction.RegisterFunction(typeof(Nvl));
            SqliteFunction.RegisterFunction(typeof(Decode));
            SqliteFunction.RegisterFunction(typeof(ToNumber));
        }

        public IntexReptServBLClient()
        {
            string seed = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.sql"));
            db.Open();
            SqliteCommand command = db.CreateCommand();
            command.CommandText = Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.GetEncoding("gb2312").GetBytes(seed));
            command.ExecuteNonQuery();
        }

        public DataSet GetData(string sql)
        {
            DataSet set = new DataSet();
            SqliteCommand command = db.CreateCommand();
            command.CommandText = sql.Replace("(+)", "");
            new SqliteDataAdapter(command).Fill(set);
            return set;
        }

        // Oracle reads '' as NULL.
        [SqliteFunction(Name = "nvl", Arguments = 2, FuncType = FunctionType.Scalar)]
        class Nvl : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return Convert.ToString(args[0]) == "" ? args[1] : args[0];
            }
        }

        [SqliteFunction(Name = "decode", Arguments = 4, FuncType = FunctionType.Scalar)]
        class Decode : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return Convert.ToString(args[0]) == Convert.ToString(args[1]) ? args[2] : args[3];
            }
        }

        // The number comes back as text, as the grid shows it: Oracle finds CUSTOMER = '1001' true, SQLite never
        // finds a number equal to a text. NULL or '' gives '', which || passes over as Oracle's does its NULL.
        [SqliteFunction(Name = "to_number", Arguments = 1, FuncType = FunctionType.Scalar)]
        class ToNumber : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                string text = Convert.ToString(args[0], CultureInfo.InvariantCulture).Trim();
                return text == "" ? "" : decimal.Parse(text, CultureInfo.InvariantCulture).ToString("0.##########", CultureInfo.InvariantCulture);
            }
        }
    }
}
