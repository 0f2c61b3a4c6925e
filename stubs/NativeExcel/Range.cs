// Stand-in for the NativeExcel library, which is not available here; it hands the work to EPPlus.
// A range is a block of cells on one EPPlus worksheet. Reading a property of a block reads its
// first cell; writing one writes every cell of the block.
using System;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace NativeExcel
{
    public interface IRange
    {
        /// <summary>
        /// The indexers address the worksheet, whichever range they are called on: an A1-style
        /// address, one cell by row and column (from 1), two corner cells, or two corners by row
        /// and column.
        /// </summary>
        IRange this[string address] { get; }
        IRange this[int row, int column] { get; }
        IRange this[string cell1, string cell2] { get; }
        IRange this[int row1, int column1, int row2, int column2] { get; }

        object Value { get; set; }
        object Formula { get; set; }
        string NumberFormat { get; set; }
        double ColumnWidth { get; set; }
        double RowHeight { get; set; }
        bool WrapText { get; set; }
        int Orientation { get; set; }
        XlHAlign HorizontalAlignment { get; set; }
        XlVAlign VerticalAlignment { get; set; }
        IFont Font { get; }
        IInterior Interior { get; }
        IBorders Borders { get; }
        void Merge();
        void Autofit();
    }

    internal sealed class EpRange : IRange
    {
        private readonly ExcelRange _cells;

        public EpRange(ExcelRange cells)
        {
            _cells = cells;
        }

        internal ExcelRange Cells
        {
            get { return _cells; }
        }

        public IRange this[string address]
        {
            get { return new EpRange(_cells.Worksheet.Cells[address]); }
        }

        public IRange this[int row, int column]
        {
            get { return new EpRange(_cells.Worksheet.Cells[row, column]); }
        }

        public IRange this[string cell1, string cell2]
        {
            get { return new EpRange(_cells.Worksheet.Cells[cell1 + ":" + cell2]); }
        }

        public IRange this[int row1, int column1, int row2, int column2]
        {
            get { return new EpRange(_cells.Worksheet.Cells[row1, column1, row2, column2]); }
        }

        /// <summary>
        /// One cell gives its value; a block gives an object[,] of its values. Setting writes the
        /// value into every cell as a constant, even a string that starts with "=".
        /// </summary>
        public object Value
        {
            get { return _cells.Value; }
            set { _cells.Value = value; }
        }

        /// <summary>
        /// Reads "=" and the formula, or the cell's constant ("" when empty). Setting a string that
        /// starts with "=" writes a formula, anything else a constant. Formulas are not calculated
        /// here: Excel calculates them when it opens the file.
        /// </summary>
        public object Formula
        {
            get
            {
                string formula = _cells.Formula;
                if (!string.IsNullOrEmpty(formula))
                {
                    return "=" + formula;
                }
                return _cells.Value ?? "";
            }
            set
            {
                string text = value as string;
                if (text != null && text.StartsWith("="))
                {
                    _cells.Formula = text.Substring(1);
                }
                else
                {
                    _cells.Value = value;
                }
            }
        }

        public string NumberFormat
        {
            get { return _cells.Style.Numberformat.Format; }
            set { _cells.Style.Numberformat.Format = value; }
        }

        /// <summary>
        /// The width of the range's first column; setting it sets every column of the range.
        /// </summary>
        public double ColumnWidth
        {
            get { return _cells.Worksheet.Column(_cells.Start.Column).Width; }
            set
            {
                for (int column = _cells.Start.Column; column <= _cells.End.Column; column++)
                {
                    _cells.Worksheet.Column(column).Width = value;
                }
            }
        }

        /// <summary>
        /// The height of the range's first row in points; setting it sets every row of the range.
        /// </summary>
        public double RowHeight
        {
            get { return _cells.Worksheet.Row(_cells.Start.Row).Height; }
            set
            {
                for (int row = _cells.Start.Row; row <= _cells.End.Row; row++)
                {
                    _cells.Worksheet.Row(row).Height = value;
                }
            }
        }

        public bool WrapText
        {
            get { return _cells.Style.WrapText; }
            set { _cells.Style.WrapText = value; }
        }

        /// <summary>
        /// Text angle in degrees from -90 to 90, counter-clockwise positive; the file stores 91 to
        /// 180 for the downward angles. EPPlus 4.5 cannot write stacked text (255), so other
        /// values throw; a 255 read from a file is returned as it is.
        /// </summary>
        public int Orientation
        {
            get
            {
                int rotation = _cells.Style.TextRotation;
                return rotation > 90 && rotation <= 180 ? 90 - rotation : rotation;
            }
            set
            {
                if (value < -90 || value > 90)
                {
                    throw new ArgumentOutOfRangeException("value", value, "The text angle runs from -90 to 90 degrees.");
                }
                _cells.Style.TextRotation = value < 0 ? 90 - value : value;
            }
        }

        public XlHAlign HorizontalAlignment
        {
            get
            {
                switch (_cells.Style.HorizontalAlignment)
                {
                    case ExcelHorizontalAlignment.Left: return XlHAlign.xlHAlignLeft;
                    case ExcelHorizontalAlignment.Center: return XlHAlign.xlHAlignCenter;
                    case ExcelHorizontalAlignment.Right: return XlHAlign.xlHAlignRight;
                    case ExcelHorizontalAlignment.Fill: return XlHAlign.xlHAlignFill;
                    case ExcelHorizontalAlignment.Justify: return XlHAlign.xlHAlignJustify;
                    case ExcelHorizontalAlignment.Distributed: return XlHAlign.xlHAlignDistributed;
                    case ExcelHorizontalAlignment.CenterContinuous: return XlHAlign.xlHAlignCenterAcrossSelection;
                    default: return XlHAlign.xlHAlignGeneral;
                }
            }
            set
            {
                switch (value)
                {
                    case XlHAlign.xlHAlignLeft: _cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left; break;
                    case XlHAlign.xlHAlignCenter: _cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center; break;
                    case XlHAlign.xlHAlignRight: _cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Right; break;
                    case XlHAlign.xlHAlignFill: _cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Fill; break;
                    case XlHAlign.xlHAlignJustify: _cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Justify; break;
                    case XlHAlign.xlHAlignDistributed: _cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Distributed; break;
                    case XlHAlign.xlHAlignCenterAcrossSelection: _cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.CenterContinuous; break;
                    default: _cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.General; break;
                }
            }
        }

        public XlVAlign VerticalAlignment
        {
            get
            {
                switch (_cells.Style.VerticalAlignment)
                {
                    case ExcelVerticalAlignment.Top: return XlVAlign.xlVAlignTop;
                    case ExcelVerticalAlignment.Center: return XlVAlign.xlVAlignCenter;
                    case ExcelVerticalAlignment.Justify: return XlVAlign.xlVAlignJustify;
                    case ExcelVerticalAlignment.Distributed: return XlVAlign.xlVAlignDistributed;
                    default: return XlVAlign.xlVAlignBottom;
                }
            }
            set
            {
                switch (value)
                {
                    case XlVAlign.xlVAlignTop: _cells.Style.VerticalAlignment = ExcelVerticalAlignment.Top; break;
                    case XlVAlign.xlVAlignCenter: _cells.Style.VerticalAlignment = ExcelVerticalAlignment.Center; break;
                    case XlVAlign.xlVAlignJustify: _cells.Style.VerticalAlignment = ExcelVerticalAlignment.Justify; break;
                    case XlVAlign.xlVAlignDistributed: _cells.Style.VerticalAlignment = ExcelVerticalAlignment.Distributed; break;
                    default: _cells.Style.VerticalAlignment = ExcelVerticalAlignment.Bottom; break;
                }
            }
        }

        public IFont Font
        {
            get { return new EpFont(_cells.Style.Font); }
        }

        public IInterior Interior
        {
            get { return new EpInterior(_cells.Style.Fill); }
        }

        public IBorders Borders
        {
            get { return new EpBorders(_cells); }
        }

        /// <summary>
        /// Throws when the range overlaps a block that is already merged.
        /// </summary>
        public void Merge()
        {
            _cells.Merge = true;
        }

        /// <summary>
        /// Widens or narrows the range's columns to fit the text of the range's cells.
        /// </summary>
        public void Autofit()
        {
            _cells.AutoFitColumns();
        }
    }
}
