// Stand-in for the Script.NET interpreter (ScriptNET), which is not available here. Its callers
// only hand it arithmetic such as " return (3+4)*2;"; the stand-in evaluates whole-number
// arithmetic as C# does (int, division truncating toward zero, % as C#'s remainder) and any other
// expression with System.Data.DataTable.Compute.
using System;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ScriptNET
{
    public static class Script
    {
        /// <summary>
        /// Runs "return expression;" and gives the value: an expression of whole numbers as int,
        /// else a whole number as int and any other value as Compute gives it.
        /// </summary>
        public static object RunCode(string code)
        {
            string vExpression = code.Trim().TrimEnd(';').Trim();
            if (vExpression.StartsWith("return ", StringComparison.Ordinal))
                vExpression = vExpression.Substring(7);
            if (Regex.IsMatch(vExpression, @"^[0-9\s\+\-\*/%\(\)]+$"))
            {
                int vPos = 0;
                int vWhole = Sum(vExpression, ref vPos);
                if (Next(vExpression, ref vPos) != '\0')
                    throw new FormatException("Unexpected '" + vExpression[vPos] + "' in " + vExpression);
                return vWhole;
            }
            object vValue = new DataTable().Compute(vExpression, "");
            if (vValue is IConvertible && !(vValue is string) && !(vValue is bool))
            {
                decimal vNumber = Convert.ToDecimal(vValue);
                if (vNumber == decimal.Truncate(vNumber) && vNumber >= int.MinValue && vNumber <= int.MaxValue)
                    return (int)vNumber;
            }
            return vValue;
        }

        /// <summary>Terms joined by + and -, from vPos on.</summary>
        private static int Sum(string vText, ref int vPos)
        {
            int vValue = Product(vText, ref vPos);
            for (char vOp = Next(vText, ref vPos); vOp == '+' || vOp == '-'; vOp = Next(vText, ref vPos))
            {
                vPos++;
                int vRight = Product(vText, ref vPos);
                vValue = vOp == '+' ? vValue + vRight : vValue - vRight;
            }
            return vValue;
        }

        /// <summary>Factors joined by *, / and %, with C#'s int semantics.</summary>
        private static int Product(string vText, ref int vPos)
        {
            int vValue = Factor(vText, ref vPos);
            for (char vOp = Next(vText, ref vPos); vOp == '*' || vOp == '/' || vOp == '%'; vOp = Next(vText, ref vPos))
            {
                vPos++;
                int vRight = Factor(vText, ref vPos);
                vValue = vOp == '*' ? vValue * vRight : vOp == '/' ? vValue / vRight : vValue % vRight;
            }
            return vValue;
        }

        /// <summary>A number, a signed factor or an expression in parentheses.</summary>
        private static int Factor(string vText, ref int vPos)
        {
            char vChar = Next(vText, ref vPos);
            if (vChar == '-' || vChar == '+')
            {
                vPos++;
                int vValue = Factor(vText, ref vPos);
                return vChar == '-' ? -vValue : vValue;
            }
            if (vChar == '(')
            {
                vPos++;
                int vValue = Sum(vText, ref vPos);
                if (Next(vText, ref vPos) != ')')
                    throw new FormatException("Missing ')' in " + vText);
                vPos++;
                return vValue;
            }
            int vStart = vPos;
            while (vPos < vText.Length && char.IsDigit(vText[vPos]))
                vPos++;
            return int.Parse(vText.Substring(vStart, vPos - vStart), NumberStyles.None, CultureInfo.InvariantCulture);
        }

        /// <summary>The next character that is not white space ('\0' at the end); vPos moves to it.</summary>
        private static char Next(string vText, ref int vPos)
        {
            while (vPos < vText.Length && char.IsWhiteSpace(vText[vPos]))
                vPos++;
            return vPos < vText.Length ? vText[vPos] : '\0';
        }
    }
}

namespace ScriptNET.Runtime
{
    public static class RuntimeHost
    {
        /// <summary>The expressions above need no set-up.</summary>
        public static void Initialize()
        {
        }
    }
}
