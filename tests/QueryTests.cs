/*
 * Feeds a one-row UIData table of filter values to RENVAREXData.BuildRENVAREXData on a new
 * report-server client and checks the WASTAMM table it returns.
 */
using System.Data;
using System.Data.OracleClient;
using Xunit;
using WPFExcelReport;

public class QueryTests
{
    /// <summary>
    /// ExportTests also calls this, and each call makes its own new client.
    /// </summary>
    public static DataSet Query(string STAFF, string COLL, string ARTICLE, string CUSTOMER, string DESCR)
    {
        RENVAREXData data = new RENVAREXData();
        data.OracleDB = new OracleConnection();
        data.proxy = new IntexReptServBLClient();

        DataTable tableUI = new DataTable("UIData");
        tableUI.Columns.Add("STAFF", typeof(string));
        tableUI.Columns.Add("COLL", typeof(string));
        tableUI.Columns.Add("ARTICLE", typeof(string));
        tableUI.Columns.Add("CUSTOMER", typeof(string));
        tableUI.Columns.Add("DESCR", typeof(string));
        DataRow dwUI = tableUI.NewRow();
        dwUI["STAFF"] = STAFF;
        dwUI["COLL"] = COLL;
        dwUI["ARTICLE"] = ARTICLE;
        dwUI["CUSTOMER"] = CUSTOMER;
        dwUI["DESCR"] = DESCR;
        return data.BuildRENVAREXData(dwUI);
    }

    [Fact]
    public void FilterReturnsJustItsRowsDecoded()
    {
        // Collection 2011A with customer 1002 should give exactly two rows, each with readable
        // Chinese text in BEZ, STAFF and CUNAME.
        DataTable table = Query("AAAAAAAA", "2011A", "", "1002", "").Tables["WASTAMM"];
        Assert.Equal(2, table.Rows.Count);
        foreach (DataRow row in table.Rows)
        {
            Assert.Equal("RB1002", row["ARTICLE"]);
            Assert.Equal("全棉平纹", row["BEZ"]);
            Assert.Equal("李娜", row["STAFF"]);
            Assert.Equal("100CO", row["COMPOSITION"]);
            Assert.Equal("远东纺织贸易公司", row["CUNAME"]);
        }
    }

    [Fact]
    public void AnyValuesReturnEveryRowAndQuotesStayText()
    {
        // AAAAAAAA, AAAAA and 00000000 act as match-anything values and give all six rows; a STAFF
        // of O'Neil must be read as plain text, matching no row rather than throwing.
        Assert.Equal(6, Query("AAAAAAAA", "AAAAA", "", "00000000", "").Tables["WASTAMM"].Rows.Count);
        Assert.Empty(Query("O'Neil", "AAAAA", "", "00000000", "").Tables["WASTAMM"].Rows);
    }
}
