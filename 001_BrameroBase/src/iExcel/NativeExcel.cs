/*
 * Adapts the NativeExcel library to the program's iExcelLib, iWorkbook and iWorkSheet interfaces.
 * VisionNativeExcel hands out VisionNativeWorkbook objects. Each of these holds one library
 * workbook, either opened from a path or created empty through the library's Factory. A worksheet
 * leaves the workbook as a plain object from AddWorkSheet or GetWorkSheet, and a caller wraps it
 * by passing it to the VisionNativeWorkSheet constructor. Cell selections from a sheet are wrapped
 * in VisionNativeRange, and SaveAs turns a format name into the library's XlFileFormat before
 * writing.
 */
namespace iExcel
{
    using System;
    using System.Collections.Generic;
    using Bramero.Base.Data;
    using NativeExcel;

    #region Excel library

    public class VisionNativeExcel : iExcelLib
    {
        /// <summary>
        /// Each call builds a separate wrapper around a newly opened workbook, and nothing is
        /// shared between calls.
        /// </summary>
        public iWorkbook OpenWorkbook(string Path)
        {
            return new VisionNativeWorkbook(Path);
        }

        public iWorkbook CreateWorkbook()
        {
            return new VisionNativeWorkbook();
        }

        iWorksheets iExcelLib.Worksheets
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
    }

    public class VisionNativeWorkbook : iWorkbook
    {
        /// <summary>
        /// Set by whichever constructor ran and used by every member; all reads and writes go
        /// straight to this library workbook.
        /// </summary>
        private IWorkbook _book;

        public VisionNativeWorkbook(string Path)
        {
            _book = Factory.OpenWorkbook(Path);
        }

        public VisionNativeWorkbook()
        {
            _book = Factory.CreateWorkbook();
        }

        int iWorkbook.WorkSheetCount 
        {
            get { return _book.Worksheets.Count; }
        }

        /// <summary>
        /// Returns the new sheet untyped; pass it to the VisionNativeWorkSheet constructor to use
        /// it through iWorkSheet.
        /// </summary>
        public object AddWorkSheet()
        {
            return _book.Worksheets.Add();
        }

        /// <summary>
        /// The index goes unchanged to the library's Worksheets indexer, so its base and its range
        /// checks are the library's.
        /// </summary>
        public object GetWorkSheet(int i)
        {
            return _book.Worksheets[i];
        }

        /// <param name="Format">
        /// xlCSV, xlExcel5, xlExcel97, xlHtml, xlNormal, xlOpenXMLWorkbook,
        /// xlText, xlUnicodeCSV, xlUnicodeText, CSV, XLS, XLSX
        /// Default = xlExcel97
        /// </param>
        public bool SaveAs(string FileName, string Format)
        {
            // Any exception thrown while mapping or saving is swallowed, so the caller only ever
            // sees false.
            try
            {
                XlFileFormat File;

                // Names match case-sensitively: "XLSX" gives xlOpenXMLWorkbook, but "xlsx", a null
                // name and any unknown name fall to the default xlExcel97.
                switch (Format)
                {
                    case "xlCSV":
                        File = XlFileFormat.xlCSV;
                        break;
                    case "xlExcel5":
                        File = XlFileFormat.xlExcel5;
                        break;
                    case "xlExcel97":
                        File = XlFileFormat.xlExcel97;
                        break;
                    case "xlHtml":
                        File = XlFileFormat.xlHtml;
                        break;
                    case "xlNormal":
                        File = XlFileFormat.xlNormal;
                        break;
                    case "xlOpenXMLWorkbook":
                        File = XlFileFormat.xlOpenXMLWorkbook;
                        break;
                    case "xlText":
                        File = XlFileFormat.xlText;
                        break;
                    case "xlUnicodeCSV":
                        File = XlFileFormat.xlUnicodeCSV;
                        break;
                    case "xlUnicodeText":
                        File = XlFileFormat.xlUnicodeText;
                        break;
                    case "CSV":
                        File = XlFileFormat.xlCSV;
                        break;
                    case "XLS":
                        File = XlFileFormat.xlExcel97;
                        break;
                    case "XLSX":
                        File = XlFileFormat.xlOpenXMLWorkbook;
                        break;
                    default:
                        File = XlFileFormat.xlExcel97;
                        break;
                }

                _book.SaveAs(FileName, File);
            }
            catch {
                return false;
            }
            return true;
        }
    }

    public class VisionNativeWorkSheet : iWorkSheet
    {
        public IWorksheet _sheet;

        public VisionNativeWorkSheet(object sheet)
        {
            // The cast throws InvalidCastException for anything that is not an IWorksheet; a null
            // sheet passes the cast and fails on first use.
            _sheet = (IWorksheet)sheet;
        }

        public string Name
        {
            get { return _sheet.Name; }
            set { _sheet.Name = value; }
        }

        public iRange Range(string range)
        {
            // Each Range overload wraps the result of the sheet's Cells indexer for one address,
            // one row and column pair, two corner addresses, or two corner row and column pairs.
            return new VisionNativeRange(_sheet.Cells[range]);
        }

        public iRange Range(int row, int col)
        {
            return new VisionNativeRange(_sheet.Cells[row, col]);
        }

        public iRange Range(string cell1, string cell2)
        {
            return new VisionNativeRange(_sheet.Cells[cell1, cell2]);
        }

        public iRange Range(int row1, int col1, int row2, int col2)
        {
            return new VisionNativeRange(_sheet.Cells[row1, col1, row2, col2]);
        }

        public void AddSerie(int row1, int col1, int row2, int col2, string Name, SerieOrientation Orientation)
        {
        }

        public void AddCharts(dtSYReportSelects Select, ref List<string> Cols)
        {
        } 
    }

    #endregion Class Implementation
}
