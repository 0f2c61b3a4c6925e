/*
 * Wraps an EPPlus ExcelPackage behind iWorkbook. The package is either created empty or opened
 * from a path. Sheets are counted, added and fetched through the package's Workbook.Worksheets and
 * handed out as plain objects, which VisionEPPlusWorkSheet casts back to ExcelWorksheet.
 */
using System;
using Bramero.Tools;
using iExcel;
using OfficeOpenXml;
using System.IO;
using OfficeOpenXml.Table.PivotTable;
using OfficeOpenXml.Table;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing.Chart;
using Bramero.Base.Data;
using ScriptNET;

namespace iExcel
{
    public class VisionEPPlusWorkBook : iWorkbook
    {
        private ExcelPackage _workbook;
        private FileInfo newFile;

        public VisionEPPlusWorkBook()
        {
            _workbook = new OfficeOpenXml.ExcelPackage();
        }

        public VisionEPPlusWorkBook(string Path)
        {
            newFile = new FileInfo(Path);
            _workbook = new OfficeOpenXml.ExcelPackage(newFile);
        }

        /// <summary>
        /// Any exception while saving yields false instead of propagating; on success newFile
        /// refers to the saved file.
        /// </summary>
        public bool SaveAs(string FileName, string Format)
        {
            try
            {
                newFile = new FileInfo(FileName);
                _workbook.SaveAs(newFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public int WorkSheetCount
        {
            get
            {
                return _workbook.Workbook.Worksheets.Count;
            }
        }

        public object AddWorkSheet()
        {
            // The default name counts on from the current total, so with 2 sheets the new one is
            // named Arkusz3.
            return _workbook.Workbook.Worksheets.Add(string.Format("Arkusz{0}", _workbook.Workbook.Worksheets.Count + 1));
        }

        public object GetWorkSheet(int i)
        {
            return _workbook.Workbook.Worksheets[i];
        }

    }
}
