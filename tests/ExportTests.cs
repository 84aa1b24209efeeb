/*
 * Tests the export end to end: a data object supplies the Excel agent, the report writer borrows
 * it, QueryTests results are written twice, and the saved .xls is read back through NPOI.
 */
using System;
using System.IO;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using WPFExcelReport;

public class ExportTests
{
    [Fact]
    public void ExportWritesQueryRowsUnderTheTemplate()
    {
        Dictionary<string, object> dicParamater = new Dictionary<string, object>();
        dicParamater["Company"] = "EVBEREL";
        dicParamater["ExcelFile"] = @"EVBEREL\EVBERELReport.xls";
        // A fresh GUID folder per run keeps files from earlier runs out of the checks, and it is
        // removed at the end.
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        dicParamater["ROOTDRIVE"] = root;

        RENVAREXData m_DataX = new RENVAREXData(dicParamater);
        // Keeps Excel's window hidden while the test runs.
        m_DataX.exAgent._app.Visible = false;
        RENVAREXReport m_Analyse = new RENVAREXReport(dicParamater);
        // From here both objects share one agent and so one Excel application.
        m_Analyse.exAgent = m_DataX.exAgent;
        // The second export of the day replaces the first one's file.
        m_Analyse.dsSource = QueryTests.Query("AAAAAAAA", "AAAAA", "", "00000000", "");
        m_Analyse.WriteExcelReport("Test");
        m_Analyse.dsSource = QueryTests.Query("AAAAAAAA", "2012B", "", "00000000", "");
        m_Analyse.WriteExcelReport("Test");

        ISheet sheet;
        using (FileStream stream = File.OpenRead(m_Analyse.filename))
            sheet = new HSSFWorkbook(stream).GetSheetAt(0);
        // LastRowNum is zero-based, so 3 means rows 0 to 3: the two template rows and two data
        // rows from the 2012B query, not the six rows of the first query.
        Assert.Equal("品种资料", sheet.GetRow(0).GetCell(0).StringCellValue);
        Assert.Equal("客户颜色", sheet.GetRow(1).GetCell(20).StringCellValue);
        Assert.Equal(3, sheet.LastRowNum);
        Assert.Equal("TW2001", sheet.GetRow(2).GetCell(1).StringCellValue);
        Assert.Equal("65PES35CO", sheet.GetRow(3).GetCell(12).StringCellValue);
        Assert.Equal("红", sheet.GetRow(3).GetCell(20).StringCellValue);
        // The name carries today's yyyyMMdd date, so a same-day export reuses it.
        Assert.EndsWith("品种资料" + DateTime.Now.ToString("yyyyMMdd") + ".xls", m_Analyse.filename);

        // An export whose template can't be opened keeps the earlier report.
        string path = ReflectionStudio.Core.PathHelper.ApplicationPath;
        // ApplicationPath is static and seen by other tests, so it is restored right after the
        // export.
        ReflectionStudio.Core.PathHelper.ApplicationPath = root;
        m_Analyse.WriteExcelReport("Test");
        ReflectionStudio.Core.PathHelper.ApplicationPath = path;
        Assert.True(File.Exists(m_Analyse.filename));
        Directory.Delete(root, true);
    }
}
