/*
 * Tests that two iExcel workbook wrappers, one over EPPlus and one over NativeExcel, write the
 * same values, formula, styles and merge to an xlsx file. Fill writes through the iWorkSheet
 * interface. AssertSaved reads the saved file with EPPlus, so each workbook test must save before
 * it calls AssertSaved. The last two tests build Option command strings, fill the column and row
 * placeholders, evaluate the arithmetic and apply each command to an EPPlus sheet.
 */
using System.Drawing;
using System.IO;
using Bramero.Base.Controls;
using iExcel;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Xunit;

namespace Bramero.Tests
{
    public class ExcelTests
    {
        // Values, a formula, fonts, a fill, borders and a merge through the iExcel interfaces.
        private static void Fill(iWorkSheet vSheet, string vFormula)
        {
            vSheet.Name = "Dane";
            vSheet.Range("A1").Value = "Suma";
            // The number form takes row then column, so (2, 1) is A2, as the check on A2 in
            // AssertSaved confirms.
            vSheet.Range(2, 1).Value = 2;
            // The four-number form is (row1, col1, row2, col2); equal corners make it the single
            // cell A3.
            vSheet.Range(3, 1, 3, 1).Value = 3;
            vSheet.Range("A4").Formula = vFormula;
            iRange vHead = vSheet.Range("A1");
            vHead.Font_Bold = true;
            vHead.Font_Italic = true;
            vHead.Font_Size = 14;
            vHead.Font_Name = "Arial";
            vHead.Font_Underline = "Single";
            vHead.Font_Color = Color.Red;
            vHead.Interior_Color = Color.Yellow;
            vHead.BorderBottom("thin", "dash", Color.Blue);
            // Merge reports success as a bool; the NativeExcel test checks that a cell inside this
            // merged block reports false.
            Assert.True(vSheet.Range("B1", "C2").Merge());
        }

        private static void AssertSaved(string vFile)
        {
            // EPPlus reads the file whichever library wrote it, so these checks test the stored
            // workbook and not the wrapper.
            using (ExcelPackage vPackage = new ExcelPackage(new FileInfo(vFile)))
            {
                ExcelWorksheet vSheet = vPackage.Workbook.Worksheets["Dane"];
                Assert.Equal("Suma", vSheet.Cells["A1"].Value);
                // The values are compared as doubles, so the check does not depend on which
                // numeric type the cell holds after reading.
                Assert.Equal(2d, System.Convert.ToDouble(vSheet.Cells["A2"].Value));
                Assert.Equal(3d, System.Convert.ToDouble(vSheet.Cells["A3"].Value));
                Assert.Equal("SUM(A2:A3)", vSheet.Cells["A4"].Formula);
                // The formula is computed here so the check does not rely on a result cached in
                // the file; 2 + 3 gives 5.
                vSheet.Calculate();
                Assert.Equal(5d, System.Convert.ToDouble(vSheet.Cells["A4"].Value));
                ExcelStyle vStyle = vSheet.Cells["A1"].Style;
                Assert.True(vStyle.Font.Bold && vStyle.Font.Italic && vStyle.Font.UnderLine);
                Assert.Equal(14f, vStyle.Font.Size);
                Assert.Equal("Arial", vStyle.Font.Name);
                // Colors are stored as ARGB hex: opaque alpha FF, then FF0000 for red; yellow and
                // blue follow the same pattern.
                Assert.Equal("FFFF0000", vStyle.Font.Color.Rgb);
                // Setting Interior_Color alone produces a solid fill pattern.
                Assert.Equal(ExcelFillStyle.Solid, vStyle.Fill.PatternType);
                Assert.Equal("FFFFFF00", vStyle.Fill.BackgroundColor.Rgb);
                Assert.Equal(ExcelBorderStyle.Dashed, vStyle.Border.Bottom.Style);
                Assert.Equal("FF0000FF", vStyle.Border.Bottom.Color.Rgb);
                Assert.Equal(new[] { "B1:C2" }, vSheet.MergedCells);
            }
        }

        [Fact]
        public void EPPlusWorkbookWritesCellsAndStylesToXlsx()
        {
            string vFile = Path.Combine(Tools.NewFolder(), "a.xlsx");
            VisionEPPlusWorkBook vBook = new VisionEPPlusWorkBook();
            ExcelWorksheet vSheet = (ExcelWorksheet)vBook.AddWorkSheet();
            // EPPlus takes a formula without the leading "=" that NativeExcel (like Excel) wants.
            Fill(new VisionEPPlusWorkSheet(vSheet), "SUM(A2:A3)");
            // Weight 0 with a continuous line is a thin border.
            new VisionEPPlusWorkSheet(vSheet).Range("A2").BorderTop("0", "continuous");
            // This checks the border in memory, before the save.
            Assert.Equal(ExcelBorderStyle.Thin, vSheet.Cells["A2"].Style.Border.Top.Style);
            Assert.True(vBook.SaveAs(vFile, "XLSX"));
            AssertSaved(vFile);

            iWorkbook vOpened = new VisionEPPlusWorkBook(vFile);
            Assert.Equal(1, vOpened.WorkSheetCount);
            // Adding a sheet to the reopened one-sheet workbook gives it the name Arkusz2.
            Assert.Equal("Arkusz2", ((ExcelWorksheet)vOpened.AddWorkSheet()).Name);
            // Index 1 returns the first sheet, the one Fill wrote.
            Assert.Equal("Suma", new VisionEPPlusWorkSheet(vOpened.GetWorkSheet(1)).Range("A1").Value);
        }

        [Fact]
        public void NativeExcelWorkbookWritesCellsAndStylesToXlsx()
        {
            string vFolder = Tools.NewFolder();
            iWorkbook vBook = new VisionNativeExcel().CreateWorkbook();
            Fill(new VisionNativeWorkSheet(vBook.AddWorkSheet()), "=SUM(A2:A3)");
            Assert.True(vBook.SaveAs(Path.Combine(vFolder, "a.xlsx"), "XLSX"));
            // The spelling "xlOpenXMLWorkbook" is accepted like "XLSX".
            Assert.True(vBook.SaveAs(Path.Combine(vFolder, "b.xlsx"), "xlOpenXMLWorkbook"));
            // Any other name means Excel 97, which the library behind it cannot write.
            Assert.False(vBook.SaveAs(Path.Combine(vFolder, "c.xlsx"), "xlsx"));
            // Only b.xlsx is checked with EPPlus; a.xlsx is reopened below through NativeExcel.
            AssertSaved(Path.Combine(vFolder, "b.xlsx"));

            iWorkbook vOpened = new VisionNativeExcel().OpenWorkbook(Path.Combine(vFolder, "a.xlsx"));
            Assert.Equal(1, vOpened.WorkSheetCount);
            iWorkSheet vSheet = new VisionNativeWorkSheet(vOpened.GetWorkSheet(1));
            Assert.Equal("Suma", vSheet.Range("A1").Value);
            // Read back through NativeExcel, the formula keeps its leading "=".
            Assert.Equal("=SUM(A2:A3)", vSheet.Range("A4").Formula);
            Assert.False(vSheet.Range("C2").Merge());
        }

        [Fact]
        public void OptionCellExpressionsUseWholeNumberArithmetic()
        {
            // As in C#: 17/4 is 4 and 6%4 is 2.
            Option.sCmd vCmd = new Option("VALUE=({0}%4)$({1}/4)|x", 17, 6).commands[0];
            // The constructor takes the row before the column, so {0} is 6 and {1} is 17: 6%4
            // gives column 2 and 17/4 gives row 4.
            Assert.Equal("2 4", vCmd.col1 + " " + vCmd.row1);
        }

        [Fact]
        public void OptionCommandsFormatAnEPPlusSheet()
        {
            VisionEPPlusWorkBook vBook = new VisionEPPlusWorkBook();
            ExcelWorksheet vRaw = (ExcelWorksheet)vBook.AddWorkSheet();
            iWorkSheet vSheet = new VisionEPPlusWorkSheet(vRaw);
            // {0} is the column and {1} the row handed in; arithmetic on them is evaluated.
            Option vOption = new Option("VALUE={0}$({1}+1)|Razem;MERGE={0}$({1}+1):({0}+2)$({1}+1);BGCOLOR={0}$({1}+1):({0}+2)$({1}+1)|#00FF00;bold={0}$({1}+1)|true", 5, 2);
            // The form with named cells skips commands that still hold placeholders.
            vOption.commands.AddRange(new Option("FONTSIZE=A1|16;VALUE={0}$1|x;VALUE=A1|Tytul").commands);
            foreach (Option.sCmd vCmd in vOption.commands)
            {
                // Named cells take priority; otherwise a zero row2 marks a single cell, and any
                // other value marks a rectangle.
                iRange vRange = vCmd.IsStringCells ? vSheet.Range(vCmd.StringCells)
                    : vCmd.row2 == 0 ? vSheet.Range(vCmd.row1, vCmd.col1) : vSheet.Range(vCmd.row1, vCmd.col1, vCmd.row2, vCmd.col2);
                switch (vCmd.cmd)
                {
                    case Option.eCmd.VALUE: vRange.Value = vCmd.value; break;
                    case Option.eCmd.MERGE: vRange.Merge(); break;
                    case Option.eCmd.BGCOLOR: vRange.Interior_Color = ColorTranslator.FromHtml(vCmd.value); break;
                    case Option.eCmd.BOLD: vRange.Font_Bold = bool.Parse(vCmd.value); break;
                    case Option.eCmd.FONTSIZE: vRange.Font_Size = double.Parse(vCmd.value); break;
                }
            }

            // The first option yields four commands and the second yields two, because VALUE={0}$1
            // is dropped: 4 + 2 = 6.
            Assert.Equal(6, vOption.commands.Count);
            // With row 5 and column 2 passed in, {0}$({1}+1) is column 2, row 6, which is B6;
            // ({0}+2) extends the merge and fill to D6.
            Assert.Equal("Razem", vRaw.Cells["B6"].Value);
            Assert.Equal(new[] { "B6:D6" }, vRaw.MergedCells);
            Assert.Equal("FF00FF00", vRaw.Cells["D6"].Style.Fill.BackgroundColor.Rgb);
            Assert.True(vRaw.Cells["B6"].Style.Font.Bold);
            Assert.Equal("Tytul", vRaw.Cells["A1"].Value);
            Assert.Equal(16f, vRaw.Cells["A1"].Style.Font.Size);
        }
    }
}
