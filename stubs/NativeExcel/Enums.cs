// Stand-in for the NativeExcel library, which is not available here; it hands the work to EPPlus.
// The enumerations that the project's wrappers name. The members are the ones the wrappers use,
// plus the alignments a cell can already have (General is every cell's default), so that reading
// an alignment always has a member to return.
namespace NativeExcel
{
    public enum XlFileFormat
    {
        xlCSV,
        xlExcel5,
        xlExcel97,
        xlHtml,
        xlNormal,
        xlOpenXMLWorkbook,
        xlText,
        xlUnicodeCSV,
        xlUnicodeText
    }

    public enum XlUnderlineStyle
    {
        xlUnderlineStyleNone,
        xlUnderlineStyleSingle,
        xlUnderlineStyleDouble,
        xlUnderlineStyleSingleAccounting,
        xlUnderlineStyleDoubleAccounting
    }

    public enum XlPattern
    {
        xlPatternAutomatic,
        xlPatternChecker,
        xlPatternCrissCross,
        xlPatternDown,
        xlPatternGray16,
        xlPatternGray25,
        xlPatternGray50,
        xlPatternGray75,
        xlPatternGray8,
        xlPatternGrid,
        xlPatternHorizontal,
        xlPatternLightDown,
        xlPatternLightHorizontal,
        xlPatternLightUp,
        xlPatternLightVertical,
        xlPatternNone,
        xlPatternSemiGray75,
        xlPatternSolid,
        xlPatternUp,
        xlPatternVertical
    }

    public enum XlBordersIndex
    {
        xlEdgeTop,
        xlEdgeLeft,
        xlEdgeRight,
        xlEdgeBottom
    }

    public enum XlLineStyle
    {
        xlLineStyleNone,
        xlContinuous,
        xlDash,
        xlDashDot,
        xlDashDotDot,
        xlDot,
        xlDouble,
        xlSlantDashDot
    }

    public enum XlBorderWeight
    {
        xlHairline,
        xlThin,
        xlMedium,
        xlThick
    }

    public enum XlHAlign
    {
        xlHAlignGeneral,
        xlHAlignLeft,
        xlHAlignCenter,
        xlHAlignRight,
        xlHAlignFill,
        xlHAlignJustify,
        xlHAlignDistributed,
        xlHAlignCenterAcrossSelection
    }

    public enum XlVAlign
    {
        xlVAlignTop,
        xlVAlignCenter,
        xlVAlignBottom,
        xlVAlignJustify,
        xlVAlignDistributed
    }
}
