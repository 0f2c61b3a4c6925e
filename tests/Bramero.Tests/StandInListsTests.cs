/*
 * Saves list, report, chart and print-out definitions through the dt data classes against the
 * service that StandIn.Use selects. The definitions are then read back through the settings
 * classes and getters built on them. Each test uses a fresh Guid-based key, so rows left by
 * earlier runs do not affect the reads. The chart test stores a chart and its series and lets
 * VisionEPPlusWorkSheet place them beside data written with AddSerie. It then saves the workbook
 * and opens the file with EPPlus to check what was written.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Bramero.Base.Controls;
using Bramero.Base.Data;
using iExcel;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using Xunit;

namespace Bramero.Tests
{
    public class StandInListsTests
    {
        [Fact]
        public void AListDefinitionIsSavedAndLoaded()
        {
            StandIn.Use();
            string vKey = "L" + Guid.NewGuid().ToString("N");
            // The assertion below reads back the SQL, the where clause, the two flags, the buttons
            // and the page size from this one positional call.
            dtSYDocListSQL.DB_Update(vKey, "SELECT * FROM Orders", "Closed = 0", "Date", null, null, null, true, false, "ADD,DEL", "Zamówienia", false, 25);
            new dtSYDocListSQLFD { F_DocID = vKey, F_FieldID = "Date", F_Caption = "Data", F_Width = 80, F_Visible = true, F_ColOrder = 2 }.DB_Update();
            // No is saved after Date but with ColOrder 1, so Fields is expected to come back
            // ordered by ColOrder: No first, then Date.
            new dtSYDocListSQLFD { F_DocID = vKey, F_FieldID = "No", F_Caption = "Numer", F_ColOrder = 1 }.DB_Update();
            // DB_Update on a filter returns the saved row carrying its new F_FilterID, which is
            // later compared with what Filters returns.
            string vFilter = new dtSYDocListFilters { F_DocTypeID = vKey, F_LabelText = "Od", F_LabelWidth = 50, F_FilterType = "D", F_Visible = true }.DB_Update().F_FilterID;
            string vCond = new dtSYDocListSQLCond { F_DocID = vKey, F_FieldID = "No", F_Operator = 1, F_Value1 = "5", F_ForeColor = "Red", F_FontBold = true }.DB_Update();
            new dtSYDocListSQLDV { F_DocID = vKey, F_FieldName = "Closed", F_FieldValue = "1", F_Display = "Tak" }.DB_Update();

            GalroZaListLightSettings vSettings = new GalroZaListLightSettings(vKey);
            dtSYDocListSQL vList = vSettings.List;
            Assert.Equal("SELECT * FROM Orders|Closed = 0|True|False|ADD,DEL|25", string.Join("|", vList.F_DocSQL, vList.F_DocSQLWhere, vList.F_NotAutoLoad, vList.F_AutoReload, vList.F_Buttons, vList.F_PageSize));
            Assert.Equal(new[] { "No Numer", "Date Data" }, vSettings.Fields.Select(f => f.F_FieldID + " " + f.F_Caption));
            Assert.Equal(vFilter + " Od 50", vSettings.Filters.Select(f => f.F_FilterID + " " + f.F_LabelText + " " + f.F_LabelWidth).Single());
            dtSYDocListSQLCond vRead = dtSYDocListSQLCond.DB_GetByID(vCond);
            Assert.Equal("No 1 5 Red True", string.Join(" ", vRead.F_FieldID, vRead.F_Operator, vRead.F_Value1, vRead.F_ForeColor, vRead.F_FontBold));
            // Both the value-row lookup and the search take only the list key here, and the search
            // is expected to find exactly one row.
            Assert.Equal("Closed Tak", dtSYDocListSQLDV.DB_GetByID(vKey).F_FieldName + " " + dtSYDocListSQLDV.DB_Search(vKey, null, null, null, null).Single().F_Display);
        }

        [Fact]
        public void AReportDefinitionIsSavedAndLoaded()
        {
            StandIn.Use();
            string vKey = "R" + Guid.NewGuid().ToString("N");
            // A null id lets DB_Update create the group and return it with its new
            // F_ReportGroupId.
            string vGroup = dtSYReportGroup.DB_Update(null, "Sprzedaż", null, 1, null, true, null).F_ReportGroupId;
            new dtSYReports { F_ReportID = vKey, F_ReportGroupID = vGroup, F_ReportName = "Obroty", F_IsVisible = true, F_OrderByClause = 1.5, F_Timeout = 30 }.DB_Update();
            new dtSYReportSelects { F_ReportID = vKey, F_TableName = "T1", F_SQLStmt = "SELECT 1", F_OrderBy = 2 }.DB_Update();
            // T2 has the lower F_OrderBy, so Selects is expected as T2 then T1; its F_MainObject
            // of T1 makes T1 the parent and T2 its child.
            new dtSYReportSelects { F_ReportID = vKey, F_TableName = "T2", F_SQLStmt = "SELECT 2", F_OrderBy = 1, F_MainObject = "T1" }.DB_Update();
            // Rows marked F_NoUsed, like T3 here and field Do below, are expected to be left out
            // of Selects and Fields.
            new dtSYReportSelects { F_ReportID = vKey, F_TableName = "T3", F_NoUsed = true }.DB_Update();
            new dtSYReportFields { F_ReportID = vKey, F_FieldID = "Od", F_Caption = "Od dnia", F_DefLength = 10.5 }.DB_Update();
            new dtSYReportFields { F_ReportID = vKey, F_FieldID = "Do", F_NoUsed = true }.DB_Update();
            // The map row is written by calling the stored procedure SYExMaps_Update directly with
            // its named parameters.
            DataReader.MSSQL_DB_Update("SYExMaps_Update", new SqlParameter("@ReportID", vKey), new SqlParameter("@TableName", "T1"), new SqlParameter("@Type", "SUM"), new SqlParameter("@FieldName", "Kwota"));
            dtSYReportGroup.DB_SetDefaultReport(vGroup, vKey);

            GalroZaReportSettings vSettings = new GalroZaReportSettings(vKey);
            Assert.Equal("Obroty 1.5 30 " + vGroup, string.Join(" ", vSettings.Report.F_ReportName, vSettings.Report.F_OrderByClause, vSettings.Report.F_Timeout, vSettings.Report.F_ReportGroupID));
            Assert.Equal(new[] { "T2", "T1" }, vSettings.Selects.Select(s => s.F_TableName));
            Assert.Equal("T1 T2", vSettings.getParentSelects().Single().F_TableName + " " + vSettings.getChildSelects("T1").Single().F_TableName);
            Assert.Equal("Od dnia 10.5", vSettings.Fields.Select(f => f.F_Caption + " " + f.F_DefLength).Single());
            Assert.Equal("Kwota", vSettings.getExMapsGetByType(vKey, "T1", "SUM").Single().F_FieldName);
            Assert.Equal(vKey, dtSYReportGroup.DB_GetDefaultReport(vKey));
            Assert.Equal(vKey, dtSYReports.DB_GetByReportGroupIDToUse(vGroup).Single().F_ReportID);

            // DB_Update returns the printout's name, and the true argument is expected back as
            // F_ExtendedWhere.
            string vPrint = dtSYPrintouts.DB_Update(vKey, "T1", "SELECT 3", null, null, null, true, null, null);
            Assert.True(dtSYPrintouts.DB_GetByReportName(vPrint).Single().F_ExtendedWhere);
            string vItem = dtSYAddPrintOuts.DB_Update(null, vKey, "Drukuj");
            // The second call passes vItem, so both buttons share one item key and come back
            // together in the order saved.
            dtSYAddPrintOuts.DB_Update(vItem, vPrint + "2", "Drukuj 2");
            Assert.Equal(new[] { "Drukuj", "Drukuj 2" }, dtSYAddPrintOuts.DB_GetByItemKey(vItem).Select(p => p.F_ButtonCaption));
        }

        [Fact]
        public void DeletesAndReportCopiesRunOnTheDataService()
        {
            StandIn.Use();
            string vUser = "u" + Guid.NewGuid().ToString("N"), vKey = "R" + Guid.NewGuid().ToString("N");
            new dtSYUsers { F_UserID = vUser, F_UserName = "Do usunięcia" }.DB_Update();
            // A null result from DB_GetByID after DB_Remove shows the delete reached the service.
            dtSYUsers.DB_Remove(vUser);
            Assert.Null(dtSYUsers.DB_GetByID(vUser));

            new dtSYReports { F_ReportID = vKey, F_ReportName = "Obroty", F_Timeout = 30 }.DB_Update();
            new dtSYReportSelects { F_ReportID = vKey, F_TableName = "T1", F_SQLStmt = "SELECT 1" }.DB_Update();
            new dtSYReportFields { F_ReportID = vKey, F_FieldID = "Od", F_Caption = "Od dnia" }.DB_Update();
            // After both copy calls, the copied report is expected to have the new group G2,
            // selects T1 and T2 that both use T1's SQL, and the original's single field.
            dtSYReports.DB_CopyReport(vKey, vKey + "C", "G2");
            dtSYReports.DB_CopySelect("T1", "T2", vKey, vKey + "C");
            GalroZaReportSettings vCopy = new GalroZaReportSettings(vKey + "C");
            Assert.Equal("Obroty 30 G2", vCopy.Report.F_ReportName + " " + vCopy.Report.F_Timeout + " " + vCopy.Report.F_ReportGroupID);
            Assert.Equal(new[] { "T1 SELECT 1", "T2 SELECT 1" }, vCopy.Selects.Select(s => s.F_TableName + " " + s.F_SQLStmt));
            Assert.Equal("Od dnia", vCopy.Fields.Single().F_Caption);
        }

        [Fact]
        public void PrintOutsAreCountedOnTheDataService()
        {
            StandIn.Use();
            // A null key makes DB_Update create a new item key, and the second call adds to that
            // key, so the count is 2.
            string vItem = dtSYAddPrintOuts.DB_Update(null, "P1", "Drukuj");
            dtSYAddPrintOuts.DB_Update(vItem, "P2", "Drukuj 2");
            Assert.Equal(2, dtSYAddPrintOuts.DB_GetCountByID(vItem));
        }

        [Fact]
        public void AStoredChartIsPlacedInAWorkbook()
        {
            StandIn.Use();
            string vKey = "R" + Guid.NewGuid().ToString("N");
            // DB_Update returns the chart row with its new F_ReportChartID, which is also the name
            // the saved drawing is looked up by.
            string vChart = new dtSYS_ReportCharts { F_ReportID = vKey, F_TableName = "T1", F_Title = "Obroty", F_Type = "ColumnClustered", F_PositionRow = "{2}-1", F_PositionCol = "{1}+1", F_Width = 400, F_Height = 200, F_CategoriesEx = "Miesiąc" }.DB_Update().F_ReportChartID;
            new dtSYS_ReportChartSeries { F_ReportChartID = vChart, F_LP = 2, F_SeriesName = "Koszty", F_FieldName = "Koszty", F_FirstHeader = true }.DB_Update();
            // The series are saved in reverse; LP 1 is expected to put Przychody first in the
            // chart.
            new dtSYS_ReportChartSeries { F_ReportChartID = vChart, F_LP = 1, F_SeriesName = "Przychody", F_FieldName = "Przychody", F_FirstHeader = true }.DB_Update();

            VisionEPPlusWorkBook vBook = new VisionEPPlusWorkBook();
            VisionEPPlusWorkSheet vSheet = new VisionEPPlusWorkSheet(vBook.AddWorkSheet());
            // The category column A and value columns B and C span rows 1 to 4; the chart's series
            // are expected to read B2:B4 and C2:C4 against A2:A4.
            vSheet.AddSerie(2, 1, 4, 1, "Miesiąc", SerieOrientation.Column);
            vSheet.AddSerie(1, 2, 4, 2, "Przychody", SerieOrientation.Column);
            vSheet.AddSerie(1, 3, 4, 3, "Koszty", SerieOrientation.Column);
            List<string> vCols = new List<string> { "Miesiąc", "Przychody", "Koszty" };
            // vCols goes by ref, so AddCharts may change the column list it is given.
            vSheet.AddCharts(new dtSYReportSelects { F_ReportID = vKey, F_TableName = "T1", StartColumn = 1, EndColumn = 3, StartRow = 1, EndRow = 4 }, ref vCols);
            string vFile = Path.Combine(Tools.NewFolder(), "r.xlsx");
            Assert.True(vBook.SaveAs(vFile, "xlsx"));

            using (ExcelPackage vPackage = new ExcelPackage(new FileInfo(vFile)))
            {
                // EPPlus worksheets are indexed from 1 here, and drawings are looked up by name,
                // so the chart must carry its F_ReportChartID as its name.
                ExcelChart vRead = (ExcelChart)vPackage.Workbook.Worksheets[1].Drawings[vChart];
                Assert.Equal("Obroty ColumnClustered 0 4", vRead.Title.Text + " " + vRead.ChartType + " " + vRead.From.Row + " " + vRead.From.Column);
                Assert.Equal(new[] { "Przychody 'Arkusz1'!B2:B4 'Arkusz1'!A2:A4", "Koszty 'Arkusz1'!C2:C4 'Arkusz1'!A2:A4" }, vRead.Series.Cast<ExcelChartSerie>().Select(s => s.Header + " " + s.Series + " " + s.XSeries));
            }
        }
    }
}
