/*
 * Wraps a NativeExcel range behind the iRange interface so callers can read and write cell values,
 * formulas, sizes, fonts, fills, borders and alignment without touching NativeExcel types. The
 * single wrapped range is the only state, and every member reads or writes through it at the
 * moment of the call. Most properties pass values straight through. Underline, fill pattern,
 * border and alignment members turn caller strings into NativeExcel enum values, and the getters
 * turn enum values back into text with ToString. Unknown strings either reset to a fixed fallback
 * or are ignored, depending on the member.
 */
using NativeExcel;
using System;
using System.Drawing;
using System.Web;


namespace iExcel
{
    /// <summary>
    /// Most members are explicit iRange implementations, so they can be reached only through an
    /// iRange reference. AutoFit and the Border overloads are public methods on the class itself.
    /// No member validates input before handing it to the library, so range and format rules are
    /// whatever NativeExcel enforces.
    /// </summary>
    public class VisionNativeRange : iRange
    {
        /// <summary>
        /// The wrapped range that every member uses. No member checks it for null, so once it is
        /// null any property or method here throws NullReferenceException.
        /// </summary>
        private IRange _range;

        /// <summary>
        /// The argument is typed object so callers need no NativeExcel reference. The cast throws
        /// InvalidCastException for an object that is not an IRange. A null argument passes the
        /// cast and fails only on first use.
        /// </summary>
        public VisionNativeRange(object vRange)
        {
            _range = (IRange)vRange;
        }
    

        /// <summary>
        /// Exposes the wrapped range as object and lets it be swapped after construction. The
        /// setter uses the same cast as the constructor, so the same InvalidCastException and null
        /// rules apply. Later calls then act on the new range.
        /// </summary>
        object iRange.Range 
        {
            get { return _range; }
            set { _range = (IRange)value; }
        }
        
        /// <summary>
        /// Width and height are passed through unchanged. Any unit conversion or limit comes from
        /// the library, not from here.
        /// </summary>
        double iRange.ColumnWidth 
        {
            get { return _range.ColumnWidth; } 
            set { _range.ColumnWidth = value; } 
        }

        /// <summary>
        /// Formula and Value are typed object on both sides, so whatever the library accepts or
        /// returns, such as a string, a number or an array, passes through untouched.
        /// </summary>
        object iRange.Formula
        {
            get { return _range.Formula; }
            set { _range.Formula = value; }
        }

        /// <summary>
        /// The integer is handed to the library as is. This class gives no meaning to particular
        /// orientation numbers.
        /// </summary>
        int iRange.Orientation
        {
            get { return _range.Orientation; }
            set { _range.Orientation = value; }
        }

        double iRange.RowHeight 
        {
            get { return _range.RowHeight; } 
            set { _range.RowHeight = value; }
        }

        object iRange.Value 
        {
            get { return _range.Value;  }
            set { _range.Value = value; }
        }

        /// <summary>
        /// WrapText maps one to one onto the library flag.
        /// </summary>
        bool iRange.WrapText 
        {
            get { return _range.WrapText; }
            set { _range.WrapText = value; }
        }

        /// <summary>
        /// The Font_ properties flatten the library's Font sub-object into single names. Each get
        /// or set reads _range.Font again, so no font object is cached here.
        /// </summary>
        bool iRange.Font_Bold
        {
            get { return _range.Font.Bold; }
            set { _range.Font.Bold = value; }
        }

        /// <summary>
        /// Charset and Family are raw bytes passed through. Their meaning comes from the library
        /// and the file format.
        /// </summary>
        byte iRange.Font_Charset
        {
            get { return _range.Font.Charset; }
            set { _range.Font.Charset = value; }
        }

        /// <summary>
        /// Font_Color and Font_ColorIndex are separate pass-throughs. The wrapper does not keep
        /// them in step, so a caller that sets both relies on how the library resolves them.
        /// </summary>
        Color iRange.Font_Color
        {
            get { return _range.Font.Color; }
            set { _range.Font.Color = value; }
        }

        int iRange.Font_ColorIndex
        {
            get { return _range.Font.ColorIndex; }
            set { _range.Font.ColorIndex = value; }
        }

        byte iRange.Font_Family
        {
            get { return _range.Font.Family; }
            set { _range.Font.Family = value; }
        }

        bool iRange.Font_Italic
        {
            get { return _range.Font.Italic; }
            set { _range.Font.Italic = value; }
        }

        string iRange.Font_Name
        {
            get { return _range.Font.Name; }
            set { _range.Font.Name = value; }
        }

        /// <summary>
        /// OutlineFont and Shadow are stored as plain flags. This code does not check whether they
        /// have any visible effect.
        /// </summary>
        bool iRange.Font_OutlineFont
        {
            get { return _range.Font.OutlineFont; }
            set { _range.Font.OutlineFont = value; }
        }

        bool iRange.Font_Shadow
        {
            get { return _range.Font.Shadow; }
            set { _range.Font.Shadow = value; }
        }

        double iRange.Font_Size
        {
            get { return _range.Font.Size; }
            set { _range.Font.Size = value; }
        }

        bool iRange.Font_Strikethrough
        {
            get { return _range.Font.Strikethrough; }
            set { _range.Font.Strikethrough = value; }
        }

        /// <summary>
        /// Subscript and Superscript are set independently here. Any rule that one clears the other
        /// would have to come from the library.
        /// </summary>
        bool iRange.Font_Subscript
        {
            get { return _range.Font.Subscript; }
            set { _range.Font.Subscript = value; }
        }

        bool iRange.Font_Superscript
        {
            get { return _range.Font.Superscript; }
            set { _range.Font.Superscript = value; }
        }

        /// <summary>
        /// Theme colour and tint are passed through without range checks on the integer or the
        /// double.
        /// </summary>
        int iRange.Font_ThemeColor
        {
            get { return _range.Font.ThemeColor; }
            set { _range.Font.ThemeColor = value; }
        }

        double iRange.Font_TintAndShade
        {
            get { return _range.Font.TintAndShade; }
            set { _range.Font.TintAndShade = value; }
        }

        /// <summary>
        /// The getter returns the enum member name from ToString, such as "xlUnderlineStyleSingle".
        /// The setter accepts a different set of short names.
        /// </summary>
        string iRange.Font_Underline
        {
            get { return _range.Font.Underline.ToString();  }
            set 
            {
                // The match is exact and case-sensitive. "Accounting" selects single accounting. A
                // null value or any unlisted text, including "single" in lower case, falls to the
                // default and clears the underline to None instead of leaving it as it was.
                switch (value)
                {
                    case "Double":
                        _range.Font.Underline = XlUnderlineStyle.xlUnderlineStyleDouble;
                        break;
                    case "DoubleAccounting":           
                        _range.Font.Underline = XlUnderlineStyle.xlUnderlineStyleDoubleAccounting;
                        break;
                    case "None":                       
                        _range.Font.Underline = XlUnderlineStyle.xlUnderlineStyleNone;
                        break;
                    case "Single":                     
                        _range.Font.Underline = XlUnderlineStyle.xlUnderlineStyleSingle;
                        break;
                    case "Accounting":                 
                        _range.Font.Underline = XlUnderlineStyle.xlUnderlineStyleSingleAccounting;
                        break;
                    default:
                        _range.Font.Underline = XlUnderlineStyle.xlUnderlineStyleNone;
                        break;
                }

            }
        }

        /// <summary>
        /// Interior colour and colour index are independent pass-throughs, the same as the font
        /// pair.
        /// </summary>
        Color iRange.Interior_Color
        {
            get { return _range.Interior.Color; }
            set { _range.Interior.Color = value; }
        }

        int iRange.Interior_ColorIndex
        {
            get { return _range.Interior.ColorIndex; }
            set { _range.Interior.ColorIndex = value; }
        }

        /// <summary>
        /// The getter returns the current pattern's enum member name through ToString.
        /// </summary>
        string iRange.Interior_Pattern
        {
            get { return _range.Interior.Pattern.ToString(); }
            set
            {
                // The setter expects full enum member names and matches them exactly and
                // case-sensitively. For example, "xlPatternGray50" sets that pattern. Null,
                // "gray50" or "XLPATTERNSOLID" all reach the default and set xlPatternNone, which
                // removes any existing pattern.
                switch (value)
                {
                    case "xlPatternAutomatic":
                        _range.Interior.Pattern = XlPattern.xlPatternAutomatic;
                        break;
                    case "xlPatternChecker":
                        _range.Interior.Pattern = XlPattern.xlPatternChecker;
                        break;
                    case "xlPatternCrissCross":
                        _range.Interior.Pattern = XlPattern.xlPatternCrissCross;
                        break;
                    case "xlPatternDown":
                        _range.Interior.Pattern = XlPattern.xlPatternDown;
                        break;
                    case "xlPatternGray16":
                        _range.Interior.Pattern = XlPattern.xlPatternGray16;
                        break;
                    case "xlPatternGray25":
                        _range.Interior.Pattern = XlPattern.xlPatternGray25;
                        break;
                    case "xlPatternGray50":
                        _range.Interior.Pattern = XlPattern.xlPatternGray50;
                        break;
                    case "xlPatternGray75":
                        _range.Interior.Pattern = XlPattern.xlPatternGray75;
                        break;
                    case "xlPatternGray8":
                        _range.Interior.Pattern = XlPattern.xlPatternGray8;
                        break;
                    case "xlPatternGrid":
                        _range.Interior.Pattern = XlPattern.xlPatternGrid;
                        break;
                    case "xlPatternHorizontal":
                        _range.Interior.Pattern = XlPattern.xlPatternHorizontal;
                        break;
                    case "xlPatternLightDown":
                        _range.Interior.Pattern = XlPattern.xlPatternLightDown;
                        break;
                    case "xlPatternLightHorizontal":
                        _range.Interior.Pattern = XlPattern.xlPatternLightHorizontal;
                        break;
                    case "xlPatternLightUp":
                        _range.Interior.Pattern = XlPattern.xlPatternLightUp;
                        break;
                    case "xlPatternLightVertical":
                        _range.Interior.Pattern = XlPattern.xlPatternLightVertical;
                        break;
                    case "xlPatternNone":
                        _range.Interior.Pattern = XlPattern.xlPatternNone;
                        break;
                    case "xlPatternSemiGray75":
                        _range.Interior.Pattern = XlPattern.xlPatternSemiGray75;
                        break;
                    case "xlPatternSolid":
                        _range.Interior.Pattern = XlPattern.xlPatternSolid;
                        break;
                    case "xlPatternUp":
                        _range.Interior.Pattern = XlPattern.xlPatternUp;
                        break;
                    case "xlPatternVertical":
                        _range.Interior.Pattern = XlPattern.xlPatternVertical;
                        break;
                    default:
                        _range.Interior.Pattern = XlPattern.xlPatternNone;
                        break;
                }
            }
        }

        /// <summary>
        /// Pattern colour, colour index, theme colour and tint are passed through unchanged for the
        /// pattern drawn over the interior fill.
        /// </summary>
        Color iRange.Interior_PatternColor
        {
            get { return _range.Interior.PatternColor; }
            set { _range.Interior.PatternColor = value; }
        }

        int iRange.Interior_PatternColorIndex
        {
            get { return _range.Interior.PatternColorIndex; }
            set { _range.Interior.PatternColorIndex = value; }
        }

        int iRange.Interior_PatternThemeColor
        {
            get { return _range.Interior.PatternThemeColor; }
            set { _range.Interior.PatternThemeColor = value; }
        }

        double iRange.Interior_PatternTintAndShade
        {
            get { return _range.Interior.PatternTintAndShade; }
            set { _range.Interior.PatternTintAndShade = value; }
        }

        /// <summary>
        /// The interior theme colour and tint go to the fill itself, not to the pattern.
        /// </summary>
        int iRange.Interior_ThemeColor
        {
            get { return _range.Interior.ThemeColor; }
            set { _range.Interior.ThemeColor = value; }
        }

        double iRange.Interior_TintAndShade
        {
            get { return _range.Interior.TintAndShade; }
            set { _range.Interior.TintAndShade = value; }
        }

        /// <summary>
        /// Any exception from the library's Merge is caught and discarded, and the caller only gets
        /// false. This code does not undo any partial change the library made before throwing.
        /// </summary>
        bool iRange.Merge()
        {
            try
            {
                _range.Merge();
                return true;        
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// AutoFit is public on the class and forwards to the library's Autofit, which has
        /// different casing. Callers holding only an iRange reference cannot reach it unless the
        /// interface declares it.
        /// </summary>
        public void AutoFit()
        {
            _range.Autofit();
        }

        /// <summary>
        /// Sets the top edge in a fixed order: colour always, then line style if a style string is
        /// given, then weight if a weight string is given. For example, BorderTop("THIN", "",
        /// Color.Red) makes the top edge red and thin and keeps its current line style.
        /// </summary>
        public void BorderTop(string weight, string style, Color color)
        {
            // The colour is written before the style and weight checks, so it changes even when
            // both strings are null or empty.
            _range.Borders[XlBordersIndex.xlEdgeTop].Color = color;

            // A null or empty style means "keep the current line style". Only non-empty text
            // reaches the switch.
            if (style != null && style != "")
            {
                // Matching ignores case via ToLower. Any non-empty unlisted style, such as
                // "solid", falls to the default and becomes continuous instead of being ignored.
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDash;
                        break;
                    case "continuous":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                        break;
                    case "dashdot":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDashDot;
                        break;
                    case "dashdotdot":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDashDotDot;
                        break;
                    case "dot":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDot;
                        break;
                    case "double":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDouble;
                        break;
                    case "slantdashdot":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlSlantDashDot;
                        break;
                    case "linestylenone":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                        break;
                }
            }


            // A null or empty weight keeps the current weight. Unlisted text, such as "heavy",
            // falls to the default and becomes medium.
            if (weight != null && weight != "")
            {
                switch (weight.ToLower())
                {
                    case "hairline":
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlHairline;
                        break;
                    case "medium":
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                        break;
                    case "thin":
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                        break;
                    case "thick":
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThick;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }

        }

        /// <summary>
        /// This overload uses the same style and weight rules as the three-argument BorderTop but
        /// never touches the edge colour. For example, ("thick", "dot") gives a dotted thick top
        /// edge in whatever colour it already had.
        /// </summary>
        public void BorderTop(string weight, string style)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDash;
                        break;
                    case "continuous":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                        break;
                    case "dashdot":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDashDot;
                        break;
                    case "dashdotdot":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDashDotDot;
                        break;
                    case "dot":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDot;
                        break;
                    case "double":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDouble;
                        break;
                    case "slantdashdot":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlSlantDashDot;
                        break;
                    case "linestylenone":
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                        break;
                }
            }

            if (weight != null && weight != "")
            {
                switch (weight.ToLower())
                {
                    case "hairline":
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlHairline;
                        break;
                    case "medium":
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                        break;
                    case "thin":
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                        break;
                    case "thick":
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThick;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }


        }

        /// <summary>
        /// Right-edge version of the colour, style and weight sequence. For example, ("Hairline",
        /// "DashDot", Color.Blue) gives a blue hairline dash-dot right border.
        /// </summary>
        public void BorderRight(string weight, string style, Color color)
        {
            _range.Borders[XlBordersIndex.xlEdgeRight].Color = color;

            // An empty style keeps the right edge's current style, while an unlisted non-empty
            // style becomes continuous.
            if (style != null && style != "")
            {

                switch (style.ToLower())
                {
                    case "dash":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDash;
                        break;
                    case "continuous":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
                        break;
                    case "dashdot":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDashDot;
                        break;
                    case "dashdotdot":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDashDotDot;
                        break;
                    case "dot":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDot;
                        break;
                    case "double":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDouble;
                        break;
                    case "slantdashdot":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlSlantDashDot;
                        break;
                    case "linestylenone":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
                        break;
                }
            }

            // An empty weight keeps the current weight, while an unlisted one becomes medium.
            if (weight != null && weight != "")
            {
                switch (weight.ToLower())
                {
                    case "hairline":
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlHairline;
                        break;
                    case "medium":
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                        break;
                    case "thin":
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                        break;
                    case "thick":
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThick;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }


        }

        /// <summary>
        /// Right edge without a colour change. For example, ("", "linestylenone") removes the line
        /// style and leaves weight and colour alone, because the empty weight skips the weight
        /// switch.
        /// </summary>
        public void BorderRight(string weight, string style)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDash;
                        break;
                    case "continuous":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
                        break;
                    case "dashdot":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDashDot;
                        break;
                    case "dashdotdot":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDashDotDot;
                        break;
                    case "dot":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDot;
                        break;
                    case "double":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlDouble;
                        break;
                    case "slantdashdot":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlSlantDashDot;
                        break;
                    case "linestylenone":
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
                        break;
                }
            }

            if (weight != null && weight != "")
            {
                switch (weight.ToLower())
                {
                    case "hairline":
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlHairline;
                        break;
                    case "medium":
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                        break;
                    case "thin":
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                        break;
                    case "thick":
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThick;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }

        }

        /// <summary>
        /// Left-edge version of the colour, style and weight sequence. The colour is always
        /// written, even when both strings are empty.
        /// </summary>
        public void BorderLeft(string weight, string style, Color color)
        {
            _range.Borders[XlBordersIndex.xlEdgeLeft].Color = color;

            // Null or empty keeps the style, and an unlisted value becomes continuous.
            if (style != null && style != "")
            {

                switch (style.ToLower())
                {
                    case "dash":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDash;
                        break;
                    case "continuous":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlContinuous;
                        break;
                    case "dashdot":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDashDot;
                        break;
                    case "dashdotdot":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDashDotDot;
                        break;
                    case "dot":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDot;
                        break;
                    case "double":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDouble;
                        break;
                    case "slantdashdot":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlSlantDashDot;
                        break;
                    case "linestylenone":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlContinuous;
                        break;
                }

            }
            // Null or empty keeps the weight, and an unlisted value becomes medium. For example,
            // "Thin" lower-cases to "thin" and selects xlThin.
            if (weight != null && weight != "")
            {
                switch (weight.ToLower())
                {
                    case "hairline":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlHairline;
                        break;
                    case "medium":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;
                        break;
                    case "thin":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                        break;
                    case "thick":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThick;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }

   


        }

        /// <summary>
        /// Left edge without a colour change, using the same string rules. For example, (null,
        /// "DOUBLE") sets a double line and keeps the weight.
        /// </summary>
        public void BorderLeft(string weight, string style)
        {
            if (style != null && style != "")
            {

                switch (style.ToLower())
                {
                    case "dash":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDash;
                        break;
                    case "continuous":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlContinuous;
                        break;
                    case "dashdot":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDashDot;
                        break;
                    case "dashdotdot":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDashDotDot;
                        break;
                    case "dot":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDot;
                        break;
                    case "double":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlDouble;
                        break;
                    case "slantdashdot":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlSlantDashDot;
                        break;
                    case "linestylenone":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlContinuous;
                        break;
                }

            }
            if (weight != null && weight != "")
            {
                switch (weight.ToLower())
                {
                    case "hairline":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlHairline;
                        break;
                    case "medium":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;
                        break;
                    case "thin":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                        break;
                    case "thick":
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThick;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }
        }

        /// <summary>
        /// Bottom-edge version of the colour, style and weight sequence.
        /// </summary>
        public void BorderBottom(string weight, string style, Color color)
        {
            
            // The colour is set first and unconditionally. For example, ("", "", Color.Black) only
            // recolours the bottom edge.
            _range.Borders[XlBordersIndex.xlEdgeBottom].Color = color;

            // Null or empty keeps the style, and an unlisted value becomes continuous.
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDash;
                        break;
                    case "continuous":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                        break;
                    case "dashdot":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDashDot;
                        break;
                    case "dashdotdot":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDashDotDot;
                        break;
                    case "dot":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDot;
                        break;
                    case "double":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDouble;
                        break;
                    case "slantdashdot":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlSlantDashDot;
                        break;
                    case "linestylenone":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                        break;
                }
            }
            // Null or empty keeps the weight, and an unlisted value becomes medium.
            if (weight != null && weight != "")
            {
                switch (weight.ToLower())
                {
                    case "hairline":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlHairline;
                        break;
                    case "medium":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                        break;
                    case "thin":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                        break;
                    case "thick":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThick;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }
        }

        /// <summary>
        /// Bottom edge without a colour change. For example, ("medium", "slantDashDot") matches
        /// both cases after ToLower and sets a medium slanted dash-dot line.
        /// </summary>
        public void BorderBottom(string weight, string style)
        {
            if (style != null && style != "")
            {
                switch (style.ToLower())
                {
                    case "dash":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDash;
                        break;
                    case "continuous":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                        break;
                    case "dashdot":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDashDot;
                        break;
                    case "dashdotdot":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDashDotDot;
                        break;
                    case "dot":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDot;
                        break;
                    case "double":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlDouble;
                        break;
                    case "slantdashdot":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlSlantDashDot;
                        break;
                    case "linestylenone":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                        break;
                }
            }
            if (weight != null && weight != "")
            {
                switch (weight.ToLower())
                {
                    case "hairline":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlHairline;
                        break;
                    case "medium":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                        break;
                    case "thin":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                        break;
                    case "thick":
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThick;
                        break;
                    default:
                        _range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }
        }
        
        /// <summary>
        /// The format string is passed to the library without checks. Its syntax is whatever the
        /// library accepts.
        /// </summary>
        string iRange.NumberFormat
        {
            get { return _range.NumberFormat; }
            set { _range.NumberFormat = value; }
        }

        /// <summary>
        /// The getter returns the enum member name from ToString, while the setter takes short
        /// words. Reading a value and writing it back therefore does not hit a case.
        /// </summary>
        string iRange.VerticalAlignment
        {
            get { return _range.VerticalAlignment.ToString(); }
            set 
            {
                // Null, empty or unrecognised text, such as "middle", leaves the current alignment
                // unchanged. This differs from the pattern and underline setters, which reset on
                // unknown input. Matching ignores case, so "Center" and "CENTER" both select
                // centre.
                if (value != null && value != "")
                {
                    switch (value.ToLower())
                    {
                        case "top":
                            _range.VerticalAlignment = XlVAlign.xlVAlignTop;
                            break;
                        case "center":
                            _range.VerticalAlignment = XlVAlign.xlVAlignCenter;
                            break;
                        case "bottom":
                            _range.VerticalAlignment = XlVAlign.xlVAlignBottom;
                            break;
                        default:
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// The getter returns the enum member name. The setter only recognises the short words
        /// below.
        /// </summary>
        string iRange.HorizontalAlignment 
        {
            get { return _range.HorizontalAlignment.ToString(); }
            set 
            {
                // Null, empty or other text, such as "justify", leaves the alignment as it was.
                // "left", "center" and "right" are matched regardless of case.
                if (value != null && value != "")
                {
                    switch (value.ToLower())
                    {
                        case "left":
                            _range.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                            break;
                        case "center":
                            _range.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                            break;
                        case "right":
                            _range.HorizontalAlignment = XlHAlign.xlHAlignRight;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same top edge that BorderTop colours. Calling the two-argument BorderTop and
        /// then setting this writes the same three values as the three-argument overload, with the
        /// colour written last instead of first.
        /// </summary>
        Color iRange.BorderTopColor
        {
            get { return _range.Borders[XlBordersIndex.xlEdgeTop].Color; }
            set { _range.Borders[XlBordersIndex.xlEdgeTop].Color = value; }
        }

        /// <summary>
        /// Left-edge colour alone, the same edge used by BorderLeft.
        /// </summary>
        Color iRange.BorderLeftColor
        {
            get { return _range.Borders[XlBordersIndex.xlEdgeLeft].Color; }
            set { _range.Borders[XlBordersIndex.xlEdgeLeft].Color = value; }
        }

        /// <summary>
        /// Right-edge colour alone, the same edge used by BorderRight.
        /// </summary>
        Color iRange.BorderRightColor
        {
            get { return _range.Borders[XlBordersIndex.xlEdgeRight].Color; }
            set { _range.Borders[XlBordersIndex.xlEdgeRight].Color = value; }
        }

        /// <summary>
        /// Bottom-edge colour alone, the same edge used by BorderBottom.
        /// </summary>
        Color iRange.BorderBottomColor
        {
            get { return _range.Borders[XlBordersIndex.xlEdgeBottom].Color; }
            set { _range.Borders[XlBordersIndex.xlEdgeBottom].Color = value; }
        }
    }

   
}
