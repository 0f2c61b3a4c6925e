// Stand-in for the NativeExcel library, which is not available here; it hands the work to EPPlus.
// Factory opens or creates a workbook; a workbook holds an EPPlus package, its sheets are EPPlus
// worksheets. Sheet indexes, like row and column numbers, start at 1.
using System;
using System.IO;
using OfficeOpenXml;

namespace NativeExcel
{
    public static class Factory
    {
        /// <summary>
        /// Reads an .xlsx file. A missing file throws FileNotFoundException; a file that is not an
        /// Office Open XML package (such as an old .xls) throws NotSupportedException.
        /// </summary>
        public static IWorkbook OpenWorkbook(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            if (bytes.Length < 2 || bytes[0] != (byte)'P' || bytes[1] != (byte)'K')
            {
                throw new NotSupportedException("Only .xlsx workbooks can be opened: " + path);
            }
            return new EpWorkbook(new ExcelPackage(new MemoryStream(bytes)));
        }

        /// <summary>
        /// A new workbook has no sheets; add one before saving.
        /// </summary>
        public static IWorkbook CreateWorkbook()
        {
            return new EpWorkbook(new ExcelPackage());
        }
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        void SaveAs(string fileName, XlFileFormat fileFormat);
    }

    public interface IWorksheets
    {
        int Count { get; }
        IWorksheet this[int index] { get; }
        IWorksheet Add();
    }

    public interface IWorksheet
    {
        string Name { get; set; }
        IRange Cells { get; }
    }

    internal sealed class EpWorkbook : IWorkbook
    {
        private readonly ExcelPackage _package;

        public EpWorkbook(ExcelPackage package)
        {
            _package = package;
        }

        public IWorksheets Worksheets
        {
            get { return new EpWorksheets(_package.Workbook.Worksheets); }
        }

        /// <summary>
        /// EPPlus writes only Office Open XML, so xlOpenXMLWorkbook is the one format saved; every
        /// other format throws NotSupportedException.
        /// </summary>
        public void SaveAs(string fileName, XlFileFormat fileFormat)
        {
            if (fileFormat != XlFileFormat.xlOpenXMLWorkbook)
            {
                throw new NotSupportedException("Only xlOpenXMLWorkbook (.xlsx) can be written, not " + fileFormat + ".");
            }
            _package.SaveAs(new FileInfo(fileName));
        }
    }

    internal sealed class EpWorksheets : IWorksheets
    {
        private readonly ExcelWorksheets _sheets;

        public EpWorksheets(ExcelWorksheets sheets)
        {
            _sheets = sheets;
        }

        public int Count
        {
            get { return _sheets.Count; }
        }

        public IWorksheet this[int index]
        {
            get
            {
                if (index < 1 || index > _sheets.Count)
                {
                    throw new ArgumentOutOfRangeException("index", index, "Sheets are numbered from 1 to " + _sheets.Count + ".");
                }
                return new EpWorksheet(_sheets[index]);
            }
        }

        /// <summary>
        /// Appends a sheet named "SheetN", N being the first free number from Count + 1 on.
        /// </summary>
        public IWorksheet Add()
        {
            int n = _sheets.Count + 1;
            while (_sheets["Sheet" + n] != null)
            {
                n++;
            }
            return new EpWorksheet(_sheets.Add("Sheet" + n));
        }
    }

    internal sealed class EpWorksheet : IWorksheet
    {
        private readonly ExcelWorksheet _sheet;

        public EpWorksheet(ExcelWorksheet sheet)
        {
            _sheet = sheet;
        }

        public string Name
        {
            get { return _sheet.Name; }
            set { _sheet.Name = value; }
        }

        /// <summary>
        /// All cells of the sheet; index it to get a cell or a block.
        /// </summary>
        public IRange Cells
        {
            get { return new EpRange(_sheet.Cells); }
        }
    }
}
