/*
 * Library-neutral interfaces for building Excel files: iExcelLib opens or creates an iWorkbook,
 * and a workbook adds and returns sheets and saves under a format name. An iWorkSheet gives iRange
 * objects by address or by row and column and adds series and charts. iRange flattens font,
 * interior, border and alignment settings into properties, and Series holds the same block,
 * orientation and name that AddSerie takes.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Collections.Generic;
using System.Drawing;

namespace iExcel
{
    public interface iExcelLib
    {
        iWorkbook OpenWorkbook(string Path);
        iWorkbook CreateWorkbook();
        iWorksheets Worksheets { get; set; }
    }
    /// <summary>
    /// A workbook of one Excel library; sheets are given back as the library's own objects.
    /// </summary>
    public interface iWorkbook
    {
        int WorkSheetCount { get; }
        object AddWorkSheet();
        object GetWorkSheet(int i);
        /// <summary>
        /// Reports success as a bool, and the format is given as a string.
        /// </summary>
        bool SaveAs(string FileName, string Format);
    }
    /// <summary>
    /// The sheets of a library; no library gives them out this way (VisionNativeExcel throws).
    /// </summary>
    public interface iWorksheets
    {
    }
    public interface iRange
    {
        void AutoFit();
        /// <summary>
        /// Each side has an overload with a colour and one without, and the BorderTopColor style
        /// properties expose the colour as well.
        /// </summary>
        void BorderTop(string weight, string style, System.Drawing.Color color);
        void BorderRight(string weight, string style, System.Drawing.Color color);
        void BorderLeft(string weight, string style, System.Drawing.Color color);
        void BorderBottom(string weight, string style, System.Drawing.Color color);
        void BorderTop(string weight, string style);
        void BorderRight(string weight, string style);
        void BorderLeft(string weight, string style);
        void BorderBottom(string weight, string style);
        System.Drawing.Color BorderTopColor { get; set; }
        System.Drawing.Color BorderLeftColor { get; set; }
        System.Drawing.Color BorderRightColor { get; set; }
        System.Drawing.Color BorderBottomColor { get; set; }
        bool Merge();
        object Range { get; set; }
        double ColumnWidth { get; set; }
        bool Font_Bold { get; set; }
        Byte Font_Charset { get; set; }
        System.Drawing.Color Font_Color { get; set; }
        /// <summary>
        /// Colour can be given as a Color or as an index, and likewise for the interior and its
        /// pattern.
        /// </summary>
        int Font_ColorIndex { get; set; }
        Byte Font_Family { get; set; }
        bool Font_Italic { get; set; }
        string Font_Name { get; set; }
        bool Font_OutlineFont { get; set; }
        bool Font_Shadow { get; set; }
        double Font_Size { get; set; }
        bool Font_Strikethrough { get; set; }
        bool Font_Subscript { get; set; }
        bool Font_Superscript { get; set; }
        int Font_ThemeColor { get; set; }
        double Font_TintAndShade { get; set; }
        string Font_Underline { get; set; }
        object Formula { get; set; }
        System.Drawing.Color Interior_Color { get; set; }
        int Interior_ColorIndex { get; set; }
        string Interior_Pattern { get; set; }
        System.Drawing.Color Interior_PatternColor { get; set; }
        int Interior_PatternColorIndex { get; set; }
        int Interior_PatternThemeColor { get; set; }
        double Interior_PatternTintAndShade { get; set; }
        int Interior_ThemeColor { get; set; }
        double Interior_TintAndShade { get; set; }
        int Orientation { get; set; }
        double RowHeight { get; set; }
        string NumberFormat { get; set; }
        string VerticalAlignment { get; set; }
        string HorizontalAlignment { get; set; }
        object Value { get; set; }
        bool WrapText { get; set; }
    }
    public interface iWorkSheet
    {
        string Name { get; set; }
        /// <summary>
        /// Four ways to address a range: one address, one cell by row and column, two corner
        /// addresses, or two corners by row and column.
        /// </summary>
        iRange Range(string range);
        iRange Range(int row, int col);
        iRange Range(string cell1, string cell2);
        iRange Range(int row1, int col1, int row2, int col2);
        void AddSerie(int row1, int col1, int row2, int col2, string Name, SerieOrientation Orientation);
        /// <summary>
        /// Cols is passed by ref, so an implementation can replace the caller's list.
        /// </summary>
        void AddCharts(Bramero.Base.Data.dtSYReportSelects Select, ref List<string> Cols);
    }
    /// <summary>
    /// Declared without a modifier, so it is internal and only this assembly can use it.
    /// </summary>
    struct Series
    {
        public int rowStart;
        public int rowEnd;
        public int colStart;
        public int colEnd;
        public SerieOrientation Orientation;
        public string Name;
    }
    public enum SerieOrientation { Column, Row }
}
