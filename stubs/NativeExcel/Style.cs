// Stand-in for the NativeExcel library, which is not available here; it hands the work to EPPlus.
// Font, fill (Interior) and edge borders of a range, kept in the EPPlus cell styles. ColorIndex
// numbers the 56 colours of Excel's palette from 1; ThemeColor numbers theme colours the way
// Excel does (1 = dark 1/text, 2 = light 1/background, 3 = dark 2, 4 = light 2, 5 to 10 = accents,
// 11 and 12 = hyperlinks). EPPlus 4.5 can read a theme colour but not write one.
using System;
using System.Drawing;
using System.Globalization;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace NativeExcel
{
    public interface IFont
    {
        string Name { get; set; }
        double Size { get; set; }
        bool Bold { get; set; }
        bool Italic { get; set; }
        XlUnderlineStyle Underline { get; set; }
        bool Strikethrough { get; set; }
        bool Subscript { get; set; }
        bool Superscript { get; set; }
        Color Color { get; set; }
        int ColorIndex { get; set; }
        int ThemeColor { get; set; }
        double TintAndShade { get; set; }
        byte Family { get; set; }
        byte Charset { get; set; }
        bool OutlineFont { get; set; }
        bool Shadow { get; set; }
    }

    public interface IInterior
    {
        XlPattern Pattern { get; set; }
        Color Color { get; set; }
        int ColorIndex { get; set; }
        int ThemeColor { get; set; }
        double TintAndShade { get; set; }
        Color PatternColor { get; set; }
        int PatternColorIndex { get; set; }
        int PatternThemeColor { get; set; }
        double PatternTintAndShade { get; set; }
    }

    public interface IBorders
    {
        IBorder this[XlBordersIndex index] { get; }
    }

    public interface IBorder
    {
        XlLineStyle LineStyle { get; set; }
        XlBorderWeight Weight { get; set; }
        Color Color { get; set; }
    }

    /// <summary>
    /// Reads and writes an EPPlus colour as a System.Drawing colour, a palette index or a theme
    /// colour.
    /// </summary>
    internal static class Colors
    {
        /// <summary>
        /// Color.Empty when no colour is set.
        /// </summary>
        public static Color Get(ExcelColor color)
        {
            string argb = color.Rgb;
            if (string.IsNullOrEmpty(argb))
            {
                if (color.Indexed <= 0 && string.IsNullOrEmpty(color.Theme))
                {
                    return Color.Empty;
                }
                argb = color.LookupColor().TrimStart('#');
            }
            if (argb.Length == 6)
            {
                argb = "FF" + argb;
            }
            return Color.FromArgb(int.Parse(argb, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        public static void Set(ExcelColor color, Color value)
        {
            color.SetColor(value);
        }

        /// <summary>
        /// The file's palette has 8 leading entries, so palette colour n is stored as n + 7.
        /// 0 when the colour is not a palette colour.
        /// </summary>
        public static int GetIndex(ExcelColor color)
        {
            if (!string.IsNullOrEmpty(color.Rgb) || !string.IsNullOrEmpty(color.Theme))
            {
                return 0;
            }
            if (color.Indexed >= 8 && color.Indexed <= 63)
            {
                return color.Indexed - 7;
            }
            if (color.Indexed >= 1 && color.Indexed <= 7)
            {
                return color.Indexed + 1;
            }
            return 0;
        }

        public static void SetIndex(ExcelColor color, int index)
        {
            if (index < 1 || index > 56)
            {
                throw new ArgumentOutOfRangeException("index", index, "A palette colour is numbered from 1 to 56.");
            }
            color.Indexed = index + 7;
        }

        /// <summary>
        /// 0 when the colour is not a theme colour. The file numbers light 1, dark 1, light 2,
        /// dark 2, then the accents from 4; Excel numbers dark 1, light 1, dark 2, light 2 from 1.
        /// </summary>
        public static int GetTheme(ExcelColor color)
        {
            int theme;
            if (!int.TryParse(color.Theme, NumberStyles.Integer, CultureInfo.InvariantCulture, out theme))
            {
                return 0;
            }
            switch (theme)
            {
                case 0: return 2;
                case 1: return 1;
                case 2: return 4;
                case 3: return 3;
                default: return theme + 1;
            }
        }

        public static void SetTheme(ExcelColor color, int theme)
        {
            // The font, the fill colour and the pattern colour all come here, so every theme
            // colour setter throws in this stub, where NativeExcel sets the colour; reading a
            // theme colour still works through GetTheme.
            throw new NotSupportedException("EPPlus 4.5 cannot write a theme colour.");
        }

        public static double GetTint(ExcelColor color)
        {
            return (double)color.Tint;
        }

        public static void SetTint(ExcelColor color, double tint)
        {
            color.Tint = (decimal)tint;
        }
    }

    internal sealed class EpFont : IFont
    {
        private readonly ExcelFont _font;

        public EpFont(ExcelFont font)
        {
            _font = font;
        }

        public string Name
        {
            get { return _font.Name; }
            set { _font.Name = value; }
        }

        public double Size
        {
            get { return _font.Size; }
            set { _font.Size = (float)value; }
        }

        public bool Bold
        {
            get { return _font.Bold; }
            set { _font.Bold = value; }
        }

        public bool Italic
        {
            get { return _font.Italic; }
            set { _font.Italic = value; }
        }

        public XlUnderlineStyle Underline
        {
            get
            {
                switch (_font.UnderLineType)
                {
                    case ExcelUnderLineType.Single: return XlUnderlineStyle.xlUnderlineStyleSingle;
                    case ExcelUnderLineType.Double: return XlUnderlineStyle.xlUnderlineStyleDouble;
                    case ExcelUnderLineType.SingleAccounting: return XlUnderlineStyle.xlUnderlineStyleSingleAccounting;
                    case ExcelUnderLineType.DoubleAccounting: return XlUnderlineStyle.xlUnderlineStyleDoubleAccounting;
                    default: return XlUnderlineStyle.xlUnderlineStyleNone;
                }
            }
            set
            {
                switch (value)
                {
                    case XlUnderlineStyle.xlUnderlineStyleSingle: _font.UnderLineType = ExcelUnderLineType.Single; break;
                    case XlUnderlineStyle.xlUnderlineStyleDouble: _font.UnderLineType = ExcelUnderLineType.Double; break;
                    case XlUnderlineStyle.xlUnderlineStyleSingleAccounting: _font.UnderLineType = ExcelUnderLineType.SingleAccounting; break;
                    case XlUnderlineStyle.xlUnderlineStyleDoubleAccounting: _font.UnderLineType = ExcelUnderLineType.DoubleAccounting; break;
                    default: _font.UnderLineType = ExcelUnderLineType.None; break;
                }
            }
        }

        public bool Strikethrough
        {
            get { return _font.Strike; }
            set { _font.Strike = value; }
        }

        public bool Subscript
        {
            get { return _font.VerticalAlign == ExcelVerticalAlignmentFont.Subscript; }
            set { SetVerticalAlign(ExcelVerticalAlignmentFont.Subscript, value); }
        }

        public bool Superscript
        {
            get { return _font.VerticalAlign == ExcelVerticalAlignmentFont.Superscript; }
            set { SetVerticalAlign(ExcelVerticalAlignmentFont.Superscript, value); }
        }

        /// <summary>
        /// Switching one of subscript and superscript on switches the other off; switching it off
        /// leaves the other as it is.
        /// </summary>
        private void SetVerticalAlign(ExcelVerticalAlignmentFont align, bool on)
        {
            if (on)
            {
                _font.VerticalAlign = align;
            }
            else if (_font.VerticalAlign == align)
            {
                _font.VerticalAlign = ExcelVerticalAlignmentFont.None;
            }
        }

        public Color Color
        {
            get { return Colors.Get(_font.Color); }
            set { Colors.Set(_font.Color, value); }
        }

        public int ColorIndex
        {
            get { return Colors.GetIndex(_font.Color); }
            set { Colors.SetIndex(_font.Color, value); }
        }

        public int ThemeColor
        {
            get { return Colors.GetTheme(_font.Color); }
            set { Colors.SetTheme(_font.Color, value); }
        }

        public double TintAndShade
        {
            get { return Colors.GetTint(_font.Color); }
            set { Colors.SetTint(_font.Color, value); }
        }

        public byte Family
        {
            get { return (byte)_font.Family; }
            set { _font.Family = value; }
        }

        /// <summary>
        /// EPPlus 4.5 keeps no font charset, outline or shadow, so these throw.
        /// </summary>
        public byte Charset
        {
            // Each of these three properties throws on read as well as on write, so code that only
            // copies one font's settings to another also fails here, while NativeExcel keeps them
            // as ordinary font properties.
            get { throw Unsupported("charset"); }
            set { throw Unsupported("charset"); }
        }

        public bool OutlineFont
        {
            get { throw Unsupported("outline"); }
            set { throw Unsupported("outline"); }
        }

        public bool Shadow
        {
            get { throw Unsupported("shadow"); }
            set { throw Unsupported("shadow"); }
        }

        private static NotSupportedException Unsupported(string what)
        {
            return new NotSupportedException("EPPlus 4.5 does not keep a font " + what + ".");
        }
    }

    /// <summary>
    /// The cell fill. Color is the colour a solid fill shows (EPPlus's BackgroundColor, the
    /// file's fgColor) and PatternColor is EPPlus's PatternColor (the file's bgColor). Setting
    /// any colour of a cell that has no fill gives it a solid fill first.
    /// </summary>
    internal sealed class EpInterior : IInterior
    {
        private readonly ExcelFill _fill;

        public EpInterior(ExcelFill fill)
        {
            _fill = fill;
        }

        public XlPattern Pattern
        {
            get
            {
                switch (_fill.PatternType)
                {
                    case ExcelFillStyle.Solid: return XlPattern.xlPatternSolid;
                    case ExcelFillStyle.DarkGray: return XlPattern.xlPatternGray75;
                    case ExcelFillStyle.MediumGray: return XlPattern.xlPatternGray50;
                    case ExcelFillStyle.LightGray: return XlPattern.xlPatternGray25;
                    case ExcelFillStyle.Gray125: return XlPattern.xlPatternGray16;
                    case ExcelFillStyle.Gray0625: return XlPattern.xlPatternGray8;
                    case ExcelFillStyle.DarkHorizontal: return XlPattern.xlPatternHorizontal;
                    case ExcelFillStyle.DarkVertical: return XlPattern.xlPatternVertical;
                    case ExcelFillStyle.DarkDown: return XlPattern.xlPatternDown;
                    case ExcelFillStyle.DarkUp: return XlPattern.xlPatternUp;
                    case ExcelFillStyle.DarkGrid: return XlPattern.xlPatternChecker;
                    case ExcelFillStyle.DarkTrellis: return XlPattern.xlPatternSemiGray75;
                    case ExcelFillStyle.LightHorizontal: return XlPattern.xlPatternLightHorizontal;
                    case ExcelFillStyle.LightVertical: return XlPattern.xlPatternLightVertical;
                    case ExcelFillStyle.LightDown: return XlPattern.xlPatternLightDown;
                    case ExcelFillStyle.LightUp: return XlPattern.xlPatternLightUp;
                    case ExcelFillStyle.LightGrid: return XlPattern.xlPatternGrid;
                    case ExcelFillStyle.LightTrellis: return XlPattern.xlPatternCrissCross;
                    default: return XlPattern.xlPatternNone;
                }
            }
            set
            {
                switch (value)
                {
                    case XlPattern.xlPatternAutomatic: _fill.PatternType = ExcelFillStyle.Solid; break;
                    case XlPattern.xlPatternSolid: _fill.PatternType = ExcelFillStyle.Solid; break;
                    case XlPattern.xlPatternGray75: _fill.PatternType = ExcelFillStyle.DarkGray; break;
                    case XlPattern.xlPatternGray50: _fill.PatternType = ExcelFillStyle.MediumGray; break;
                    case XlPattern.xlPatternGray25: _fill.PatternType = ExcelFillStyle.LightGray; break;
                    case XlPattern.xlPatternGray16: _fill.PatternType = ExcelFillStyle.Gray125; break;
                    case XlPattern.xlPatternGray8: _fill.PatternType = ExcelFillStyle.Gray0625; break;
                    case XlPattern.xlPatternHorizontal: _fill.PatternType = ExcelFillStyle.DarkHorizontal; break;
                    case XlPattern.xlPatternVertical: _fill.PatternType = ExcelFillStyle.DarkVertical; break;
                    case XlPattern.xlPatternDown: _fill.PatternType = ExcelFillStyle.DarkDown; break;
                    case XlPattern.xlPatternUp: _fill.PatternType = ExcelFillStyle.DarkUp; break;
                    case XlPattern.xlPatternChecker: _fill.PatternType = ExcelFillStyle.DarkGrid; break;
                    case XlPattern.xlPatternSemiGray75: _fill.PatternType = ExcelFillStyle.DarkTrellis; break;
                    case XlPattern.xlPatternLightHorizontal: _fill.PatternType = ExcelFillStyle.LightHorizontal; break;
                    case XlPattern.xlPatternLightVertical: _fill.PatternType = ExcelFillStyle.LightVertical; break;
                    case XlPattern.xlPatternLightDown: _fill.PatternType = ExcelFillStyle.LightDown; break;
                    case XlPattern.xlPatternLightUp: _fill.PatternType = ExcelFillStyle.LightUp; break;
                    case XlPattern.xlPatternGrid: _fill.PatternType = ExcelFillStyle.LightGrid; break;
                    case XlPattern.xlPatternCrissCross: _fill.PatternType = ExcelFillStyle.LightTrellis; break;
                    default: _fill.PatternType = ExcelFillStyle.None; break;
                }
            }
        }

        private ExcelColor Back
        {
            get { return _fill.BackgroundColor; }
        }

        private ExcelColor Fore
        {
            get { return _fill.PatternColor; }
        }

        private void EnsureFill()
        {
            if (_fill.PatternType == ExcelFillStyle.None)
            {
                _fill.PatternType = ExcelFillStyle.Solid;
            }
        }

        public Color Color
        {
            get { return Colors.Get(Back); }
            set { EnsureFill(); Colors.Set(Back, value); }
        }

        public int ColorIndex
        {
            get { return Colors.GetIndex(Back); }
            set { EnsureFill(); Colors.SetIndex(Back, value); }
        }

        public int ThemeColor
        {
            get { return Colors.GetTheme(Back); }
            set { Colors.SetTheme(Back, value); }
        }

        public double TintAndShade
        {
            get { return Colors.GetTint(Back); }
            set { EnsureFill(); Colors.SetTint(Back, value); }
        }

        public Color PatternColor
        {
            get { return Colors.Get(Fore); }
            set { EnsureFill(); Colors.Set(Fore, value); }
        }

        public int PatternColorIndex
        {
            get { return Colors.GetIndex(Fore); }
            set { EnsureFill(); Colors.SetIndex(Fore, value); }
        }

        public int PatternThemeColor
        {
            get { return Colors.GetTheme(Fore); }
            set { Colors.SetTheme(Fore, value); }
        }

        public double PatternTintAndShade
        {
            get { return Colors.GetTint(Fore); }
            set { EnsureFill(); Colors.SetTint(Fore, value); }
        }
    }

    internal sealed class EpBorders : IBorders
    {
        private readonly ExcelRange _cells;

        public EpBorders(ExcelRange cells)
        {
            _cells = cells;
        }

        public IBorder this[XlBordersIndex index]
        {
            get { return new EpBorder(_cells, index); }
        }
    }

    /// <summary>
    /// One outer edge of the range: the top edge is the top border of the range's first row, and
    /// so on. The file keeps line style and weight as one border style, so setting either keeps
    /// the other. A slanted dash-dot line has no EPPlus style and throws NotSupportedException.
    /// </summary>
    internal sealed class EpBorder : IBorder
    {
        private readonly ExcelRange _cells;
        private readonly XlBordersIndex _index;

        public EpBorder(ExcelRange cells, XlBordersIndex index)
        {
            _cells = cells;
            _index = index;
        }

        private ExcelBorderItem Edge()
        {
            ExcelWorksheet sheet = _cells.Worksheet;
            int top = _cells.Start.Row, left = _cells.Start.Column;
            int bottom = _cells.End.Row, right = _cells.End.Column;
            switch (_index)
            {
                case XlBordersIndex.xlEdgeTop: return sheet.Cells[top, left, top, right].Style.Border.Top;
                case XlBordersIndex.xlEdgeBottom: return sheet.Cells[bottom, left, bottom, right].Style.Border.Bottom;
                case XlBordersIndex.xlEdgeLeft: return sheet.Cells[top, left, bottom, left].Style.Border.Left;
                default: return sheet.Cells[top, right, bottom, right].Style.Border.Right;
            }
        }

        public XlLineStyle LineStyle
        {
            get
            {
                switch (Edge().Style)
                {
                    case ExcelBorderStyle.None: return XlLineStyle.xlLineStyleNone;
                    case ExcelBorderStyle.Dashed:
                    case ExcelBorderStyle.MediumDashed: return XlLineStyle.xlDash;
                    case ExcelBorderStyle.DashDot:
                    case ExcelBorderStyle.MediumDashDot: return XlLineStyle.xlDashDot;
                    case ExcelBorderStyle.DashDotDot:
                    case ExcelBorderStyle.MediumDashDotDot: return XlLineStyle.xlDashDotDot;
                    case ExcelBorderStyle.Dotted: return XlLineStyle.xlDot;
                    case ExcelBorderStyle.Double: return XlLineStyle.xlDouble;
                    default: return XlLineStyle.xlContinuous;
                }
            }
            set { Edge().Style = Combine(value, Weight); }
        }

        public XlBorderWeight Weight
        {
            get
            {
                switch (Edge().Style)
                {
                    case ExcelBorderStyle.Hair: return XlBorderWeight.xlHairline;
                    case ExcelBorderStyle.Medium:
                    case ExcelBorderStyle.MediumDashed:
                    case ExcelBorderStyle.MediumDashDot:
                    case ExcelBorderStyle.MediumDashDotDot: return XlBorderWeight.xlMedium;
                    case ExcelBorderStyle.Thick:
                    case ExcelBorderStyle.Double: return XlBorderWeight.xlThick;
                    default: return XlBorderWeight.xlThin;
                }
            }
            set
            {
                XlLineStyle line = LineStyle;
                Edge().Style = Combine(line == XlLineStyle.xlLineStyleNone ? XlLineStyle.xlContinuous : line, value);
            }
        }

        /// <summary>
        /// EPPlus keeps a border colour only on a drawn edge, so colouring an edge without a line
        /// draws a thin continuous one first.
        /// </summary>
        public Color Color
        {
            get { return Colors.Get(Edge().Color); }
            set
            {
                if (Edge().Style == ExcelBorderStyle.None)
                {
                    Edge().Style = ExcelBorderStyle.Thin;
                }
                Colors.Set(Edge().Color, value);
            }
        }

        private static ExcelBorderStyle Combine(XlLineStyle line, XlBorderWeight weight)
        {
            bool heavy = weight == XlBorderWeight.xlMedium || weight == XlBorderWeight.xlThick;
            switch (line)
            {
                case XlLineStyle.xlLineStyleNone:
                    return ExcelBorderStyle.None;
                case XlLineStyle.xlContinuous:
                    switch (weight)
                    {
                        case XlBorderWeight.xlHairline: return ExcelBorderStyle.Hair;
                        case XlBorderWeight.xlMedium: return ExcelBorderStyle.Medium;
                        case XlBorderWeight.xlThick: return ExcelBorderStyle.Thick;
                        default: return ExcelBorderStyle.Thin;
                    }
                case XlLineStyle.xlDash:
                    return heavy ? ExcelBorderStyle.MediumDashed : ExcelBorderStyle.Dashed;
                case XlLineStyle.xlDashDot:
                    return heavy ? ExcelBorderStyle.MediumDashDot : ExcelBorderStyle.DashDot;
                case XlLineStyle.xlDashDotDot:
                    return heavy ? ExcelBorderStyle.MediumDashDotDot : ExcelBorderStyle.DashDotDot;
                case XlLineStyle.xlDot:
                    return ExcelBorderStyle.Dotted;
                case XlLineStyle.xlDouble:
                    return ExcelBorderStyle.Double;
                default:
                    throw new NotSupportedException("EPPlus 4.5 has no border style for " + line + ".");
            }
        }
    }
}
