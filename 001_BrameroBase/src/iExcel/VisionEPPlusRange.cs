/*
 * Implements iRange on top of an EPPlus ExcelRange, turning the caller's strings, numbers and
 * colours into EPPlus style settings. Every member reads or writes the one wrapped range, its
 * Style or its Worksheet, and that range comes from the constructor or the Range setter. Width and
 * height setters walk every column or row the range spans, while their getters read only the first
 * one. Underline names are matched exactly as written, while border styles and alignments ignore
 * case. Each of the four border sides has one overload that also sets a colour and one that leaves
 * the colour alone.
 */
namespace iExcel
{
    using System;
    using System.Drawing;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;

    public class VisionEPPlusRange : iRange
    {
        #region range - Class Implementation
        /// <summary>
        /// The single EPPlus range that every member acts on; no member checks it for null before
        /// use.
        /// </summary>
        private ExcelRange _range;

        public VisionEPPlusRange(object range)
        {
            // The explicit cast throws InvalidCastException unless the argument is an ExcelRange.
            // A null argument passes the cast and leaves _range null, so the first later member
            // access throws NullReferenceException.
            _range = (ExcelRange)range;
        }

        public object Range
        {
            // Returns the raw ExcelRange as an object; the setter repoints this wrapper using the
            // same cast rules as the constructor.
            get { return _range; }
            set { _range = (ExcelRange)value; }
        }
        #endregion		

        #region Font Attributes Methods
        public double ColumnWidth {
            // Reads the width of the range's first column only; on B2:D5 that is column 2, even if
            // columns 3 and 4 differ.
            get => _range.Worksheet.Column(_range.Start.Column).Width;
            set {
                // Start and End are both inclusive, so on B2:D5 columns 2, 3 and 4 all get the
                // same width.
                for (int i = _range.Start.Column; i <= _range.End.Column; i++) {
                    _range.Worksheet.Column(i).Width = value;
                }
            }
        }

        public bool Font_Bold {
            // Like the other font members, this goes through the range's Style, so the setting
            // covers the whole range rather than a single cell.
            get { return _range.Style.Font.Bold; }
            set { _range.Style.Font.Bold = value; }
        }

        public byte Font_Charset {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Color Font_Color {
            get { throw new NotImplementedException(); }
            // The setter hands the System.Drawing colour to EPPlus as an explicit font colour.
            set { _range.Style.Font.Color.SetColor(value); }
        }

        public int Font_ColorIndex {
            // Reads and writes the palette-index form of the font colour rather than a Color
            // value.
            get { return _range.Style.Font.Color.Indexed; }
            set { _range.Style.Font.Color.Indexed = value; }
        }

        public byte Font_Family {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool Font_Italic {
            get { return _range.Style.Font.Italic; }
            set { _range.Style.Font.Italic = value; }
        }

        public string Font_Name {
            get { return _range.Style.Font.Name; }
            set { _range.Style.Font.Name = value; }
        }

        public bool Font_OutlineFont {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool Font_Shadow {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Font_Size {
            // EPPlus keeps the size as a float. The getter widens it to double and the setter
            // narrows it with Convert.ToSingle, so 10.5 survives unchanged but a value like
            // 10.123456789 comes back rounded to float precision.
            get { return _range.Style.Font.Size; }
            set { _range.Style.Font.Size = Convert.ToSingle(value); }
        }

        public bool Font_Strikethrough {
            // The interface's Strikethrough name maps onto EPPlus's Strike flag.
            get { return _range.Style.Font.Strike; }
            set { _range.Style.Font.Strike = value; }
        }

        public bool Font_Subscript {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool Font_Superscript {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int Font_ThemeColor {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Font_TintAndShade {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Acepter valores: Single, Double, SingleAccounting, DoubleAccounting, None
        /// </summary>
        public string Font_Underline {
            // Returns the UnderLineType enum name, for example "SingleAccounting", which is one of
            // the names the setter accepts, so a read value can be written back; the UnderLine
            // flag is not consulted.
            get { return _range.Style.Font.UnderLineType.ToString(); }
            set {
                // Matching is exact and case-sensitive, unlike the border and alignment setters,
                // so "single" is not recognised. Every branch sets the UnderLine flag and
                // UnderLineType together so that the two agree.
                switch (value) {
                    case "Double":
                        _range.Style.Font.UnderLine = true;
                        _range.Style.Font.UnderLineType = ExcelUnderLineType.Double;
                        break;
                    case "DoubleAccounting":
                        _range.Style.Font.UnderLine = true;
                        _range.Style.Font.UnderLineType = ExcelUnderLineType.DoubleAccounting;
                        break;
                    case "None":
                        _range.Style.Font.UnderLine = false;
                        _range.Style.Font.UnderLineType = ExcelUnderLineType.None;
                        break;
                    case "Single":
                        _range.Style.Font.UnderLine = true;
                        _range.Style.Font.UnderLineType = ExcelUnderLineType.Single;
                        break;
                    case "SingleAccounting":
                        _range.Style.Font.UnderLine = true;
                        _range.Style.Font.UnderLineType = ExcelUnderLineType.SingleAccounting;
                        break;
                    // Unknown names turn underlining off just like "None" does. So does null,
                    // because a switch on a null string goes to default.
                    default:
                        _range.Style.Font.UnderLine = false;
                        _range.Style.Font.UnderLineType = ExcelUnderLineType.None;
                        break;
                }
            }
        }
        #endregion

        #region Property - Formula
        public object Formula {
            get { return _range.Formula; }
            // Stores value.ToString(), so a number is kept as its text form, and a null value
            // throws NullReferenceException before anything is written.
            set { _range.Formula = value.ToString(); }
        }
        #endregion		

        #region Property - Interior
        public Color Interior_Color {
            get { throw new NotImplementedException(); }
            set {
                // The pattern is made Solid before the colour is written, so the colour shows as a
                // plain fill, and any earlier pattern type on the range is replaced.
                _range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                _range.Style.Fill.BackgroundColor.SetColor(value);
            }
        }

        public int Interior_ColorIndex {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string Interior_Pattern {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Color Interior_PatternColor {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int Interior_PatternColorIndex {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int Interior_PatternThemeColor {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Interior_PatternTintAndShade {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int Interior_ThemeColor {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Interior_TintAndShade {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        #endregion

        #region Property - Orientation
        public int Orientation {
            // Text rotation collapses to two states: an angle of zero reads back as 0 and any
            // other angle as 1.
            get { return _range.Style.TextRotation == 0 ? 0 : 1; }
            // Any nonzero value writes a 90-degree rotation, so setting 45 stores 90 and then
            // reads back as 1, while setting 0 clears the rotation.
            set { _range.Style.TextRotation = value == 0 ? 0 : 90; }
        }
        #endregion		

        #region Rows, Columns
        public double RowHeight {
            // As with ColumnWidth, the getter reads only the range's first row while the setter
            // changes every row.
            get => _range.Worksheet.Row(_range.Start.Row).Height;
            set {
                // Rows from Start.Row to End.Row inclusive all get the same height; for A3:A6 that
                // is rows 3, 4, 5 and 6.
                for (int i = _range.Start.Row; i <= _range.End.Row; i++) {
                    _range.Worksheet.Row(i).Height = value;
                }
            }
        }
        #endregion

        #region Property - Text
        public object Value {
            // The value passes between caller and EPPlus unchanged in both directions; no
            // conversion happens here.
            get { return _range.Value; }
            set { _range.Value = value; }
        }

        public bool WrapText {
            get { return _range.Style.WrapText; }
            set { _range.Style.WrapText = value; }
        }
        #endregion

        #region Method - Merge
        public bool Merge()
        {
            // The value of an assignment expression is the value assigned, so this returns true
            // whenever the EPPlus Merge setter does not throw.
            return _range.Merge = true;
        }
        #endregion		

        #region Method - AutoFit
        public void AutoFit()
        {
            // Only column widths are fitted, over the range's columns and based on their content;
            // row heights stay as they are.
            _range.AutoFitColumns();
        }
        #endregion		

        #region Border Method
        /// <summary>
        /// The continuous line of the given weight: "0" or "thin" is Thin, "2" or "thick" is
        /// Thick, and any other weight is Medium.
        /// </summary>
        private static ExcelBorderStyle ContinuousStyle(string weight)
        {
            // A null weight is treated as an empty string, and ToLower makes "THIN" and "Thin"
            // match. For example, "1", "medium" and "" all give Medium.
            switch ((weight ?? "").ToLower())
            {
                case "0":
                case "thin":
                    return ExcelBorderStyle.Thin;
                case "2":
                case "thick":
                    return ExcelBorderStyle.Thick;
                default:
                    return ExcelBorderStyle.Medium;
            }
        }

        /// <summary>
        ///  Border weigth:
        ///  0 = Thin
        ///  1 = Medium
        ///  2 = Thick
        /// 
        ///  Border style:
        ///  LineStyleNone=0
        ///  Continuos=11
        ///  Dash=6
        ///  DashDot=3
        ///  DashDotDot=5
        ///  Dot=2
        ///  Double=12
        ///  SlantDashDot=9
        /// </summary>
        public void BorderTop(string weight, string style, Color color)
        {
            // A null or empty style leaves the border and its colour untouched. The colour is
            // applied only when a style is given. The weight is read for a continuous line only.
            if (style != null && style != "")
            {
                // Matching ignores case. "slantdashdot" and unknown names map to MediumDashDot or
                // Medium, so these borders come out heavier than the name suggests.
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.Dashed;
                        break;
                    case "continuous":
                        _range.Style.Border.Top.Style = ContinuousStyle(weight);
                        break;
                    case "dashdot":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.DashDot;
                        break;
                    case "dashdotdot":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.DashDotDot;
                        break;
                    case "dot":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.Dotted;
                        break;
                    case "double":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.Double;
                        break;
                    case "slantdashdot":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.MediumDashDot;
                        break;
                    case "linestylenone":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.None;
                        break;
                    default:
                        _range.Style.Border.Top.Style = ExcelBorderStyle.Medium;
                        break;
                }

                // The colour is written after the style, including for "linestylenone", so a side
                // whose style was just cleared still receives the given colour.
                _range.Style.Border.Top.Color.SetColor(color);
            }
        }

        /// <summary>
        /// Uses the same style mapping as the three-argument BorderTop but leaves the top border's
        /// existing colour as it is; a null or empty style changes nothing.
        /// </summary>
        public void BorderTop(string weight, string style)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.Dashed;
                        break;
                    case "continuous":
                        _range.Style.Border.Top.Style = ContinuousStyle(weight);
                        break;
                    case "dashdot":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.DashDot;
                        break;
                    case "dashdotdot":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.DashDotDot;
                        break;
                    case "dot":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.Dotted;
                        break;
                    case "double":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.Double;
                        break;
                    case "slantdashdot":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.MediumDashDot;
                        break;
                    case "linestylenone":
                        _range.Style.Border.Top.Style = ExcelBorderStyle.None;
                        break;
                    default:
                        _range.Style.Border.Top.Style = ExcelBorderStyle.Medium;
                        break;
                }
            }

        }

        /// <summary>
        /// Right-edge counterpart of BorderTop with a colour. It takes the same case-insensitive
        /// style names, reads the weight only for "continuous", and sets the colour only when a
        /// style is given.
        /// </summary>
        public void BorderRight(string weight, string style, Color color)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.Dashed;
                        break;
                    case "continuous":
                        _range.Style.Border.Right.Style = ContinuousStyle(weight);
                        break;
                    case "dashdot":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.DashDot;
                        break;
                    case "dashdotdot":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.DashDotDot;
                        break;
                    case "dot":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.Dotted;
                        break;
                    case "double":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.Double;
                        break;
                    case "slantdashdot":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.MediumDashDot;
                        break;
                    case "linestylenone":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.None;
                        break;
                    default:
                        _range.Style.Border.Right.Style = ExcelBorderStyle.Medium;
                        break;
                }

                _range.Style.Border.Right.Color.SetColor(color);
            }
        }

        /// <summary>
        /// Right-edge counterpart of the two-argument BorderTop; only the right border's style
        /// changes and its colour is kept.
        /// </summary>
        public void BorderRight(string weight, string style)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.Dashed;
                        break;
                    case "continuous":
                        _range.Style.Border.Right.Style = ContinuousStyle(weight);
                        break;
                    case "dashdot":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.DashDot;
                        break;
                    case "dashdotdot":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.DashDotDot;
                        break;
                    case "dot":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.Dotted;
                        break;
                    case "double":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.Double;
                        break;
                    case "slantdashdot":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.MediumDashDot;
                        break;
                    case "linestylenone":
                        _range.Style.Border.Right.Style = ExcelBorderStyle.None;
                        break;
                    default:
                        _range.Style.Border.Right.Style = ExcelBorderStyle.Medium;
                        break;
                }

            }
        }

        /// <summary>
        /// Left-edge version with a colour. For example, ("0", "Continuous", Color.Red) gives a
        /// thin red left border, because "0" maps to Thin through ContinuousStyle.
        /// </summary>
        public void BorderLeft(string weight, string style, Color color)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.Dashed;
                        break;
                    case "continuous":
                        _range.Style.Border.Left.Style = ContinuousStyle(weight);
                        break;
                    case "dashdot":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.DashDot;
                        break;
                    case "dashdotdot":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.DashDotDot;
                        break;
                    case "dot":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                        break;
                    case "double":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.Double;
                        break;
                    case "slantdashdot":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.MediumDashDot;
                        break;
                    case "linestylenone":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.None;
                        break;
                    default:
                        _range.Style.Border.Left.Style = ExcelBorderStyle.Medium;
                        break;
                }

                _range.Style.Border.Left.Color.SetColor(color);
            }
        }

        /// <summary>
        /// Left-edge version without a colour; the weight only matters when the style is
        /// "continuous", and every other name ignores it.
        /// </summary>
        public void BorderLeft(string weight, string style)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.Dashed;
                        break;
                    case "continuous":
                        _range.Style.Border.Left.Style = ContinuousStyle(weight);
                        break;
                    case "dashdot":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.DashDot;
                        break;
                    case "dashdotdot":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.DashDotDot;
                        break;
                    case "dot":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                        break;
                    case "double":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.Double;
                        break;
                    case "slantdashdot":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.MediumDashDot;
                        break;
                    case "linestylenone":
                        _range.Style.Border.Left.Style = ExcelBorderStyle.None;
                        break;
                    default:
                        _range.Style.Border.Left.Style = ExcelBorderStyle.Medium;
                        break;
                }
            }

        }

        /// <summary>
        /// Bottom-edge version with a colour. For example, ("2", "Continuous", Color.Black) lowers
        /// the style to "continuous", ContinuousStyle("2") returns Thick, and the result is a thick
        /// black bottom border.
        /// </summary>
        public void BorderBottom(string weight, string style, Color color)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.Dashed;
                        break;
                    case "continuous":
                        _range.Style.Border.Bottom.Style = ContinuousStyle(weight);
                        break;
                    case "dashdot":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.DashDot;
                        break;
                    case "dashdotdot":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.DashDotDot;
                        break;
                    case "dot":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
                        break;
                    case "double":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.Double;
                        break;
                    case "slantdashdot":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.MediumDashDot;
                        break;
                    case "linestylenone":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.None;
                        break;
                    default:
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
                        break;
                }

                _range.Style.Border.Bottom.Color.SetColor(color);
            }
        }

        /// <summary>
        /// Bottom-edge version without a colour. ("0", "DOT") gives Dotted, since case is ignored
        /// and the weight is read only for "continuous".
        /// </summary>
        public void BorderBottom(string weight, string style)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.Dashed;
                        break;
                    case "continuous":
                        _range.Style.Border.Bottom.Style = ContinuousStyle(weight);
                        break;
                    case "dashdot":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.DashDot;
                        break;
                    case "dashdotdot":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.DashDotDot;
                        break;
                    case "dot":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
                        break;
                    case "double":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.Double;
                        break;
                    case "slantdashdot":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.MediumDashDot;
                        break;
                    case "linestylenone":
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.None;
                        break;
                    default:
                        _range.Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
                        break;
                }
            }
        }
        #endregion Méthodes

        #region Alignment Methods and Properties
        string iRange.NumberFormat
        {
            // This explicit interface member is reachable only through an iRange reference. The
            // format code string, such as "0.00", passes to EPPlus unchanged in both directions.
            get { return _range.Style.Numberformat.Format;}
            set { _range.Style.Numberformat.Format = value;}
        }

        /// <summary>
        /// Aligns text vertically to the top, center or bottom.
        ///  
        /// values: Top, Center and Bottom
        /// </summary>
        string iRange.VerticalAlignment
        {
            // Returns the EPPlus enum name, which may be a value the setter below does not accept.
            get { return _range.Style.VerticalAlignment.ToString(); }
            set
            {
                // Null, empty and unrecognised names leave the current alignment unchanged,
                // because the switch has no default branch; "CENTER" and "center" both match.
                if (value != null && value != "")
                {
                    switch (value.ToLower())
                    {
                        case "top":
                            _range.Style.VerticalAlignment = ExcelVerticalAlignment.Top;
                            break;
                        case "center":
                            _range.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                            break;
                        case "bottom":
                            _range.Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Aligns text horizontally to the left (xlLeft), center (xlCenter), or right (xlRight).
        ///  
        /// values: Left, Center and Right
        /// </summary>
        string iRange.HorizontalAlignment
        {
            // The getter can return names such as "General" that the setter does not recognise, so
            // a read value cannot always be written back.
            get { return _range.Style.HorizontalAlignment.ToString(); }
            set
            {
                // As with vertical alignment, case is ignored, and null, empty or unknown values
                // change nothing.
                if (value != null && value != "")
                {
                    switch (value.ToLower())
                    {
                        case "left":
                            _range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                            break;
                        case "center":
                            _range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                            break;
                        case "right":
                            _range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                            break;
                    }
                }
            }
        }
        #endregion Alignment Methods and Properties

        #region Border Colors 
        Color iRange.BorderTopColor
        {
            get { throw new NotImplementedException(); }
            // Sets only the top border colour and leaves its style alone, which pairs with the
            // two-argument BorderTop that sets a style and keeps the colour.
            set { _range.Style.Border.Top.Color.SetColor(value);}
        }

        Color iRange.BorderLeftColor
        {
            get { throw new NotImplementedException(); }
            // Left-edge counterpart of BorderTopColor; only the colour is set.
            set { _range.Style.Border.Left.Color.SetColor(value); }
        }

        Color iRange.BorderRightColor
        {
            get { throw new NotImplementedException(); }
            // Right-edge counterpart of BorderTopColor; only the colour is set.
            set { _range.Style.Border.Right.Color.SetColor(value); }
        }

        Color iRange.BorderBottomColor
        {
            get { throw new NotImplementedException(); }
            // Bottom-edge counterpart of BorderTopColor; only the colour is set.
            set { _range.Style.Border.Bottom.Color.SetColor(value); }
        }
        #endregion
    }
}
