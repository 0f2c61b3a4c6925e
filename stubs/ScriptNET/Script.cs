// Stand-in for the Script.NET interpreter (ScriptNET), which is not available here. Its callers
// only hand it arithmetic such as " return (3+4)*2;"; the stand-in evaluates that expression with
// System.Data.DataTable.Compute.
using System;
using System.Data;

namespace ScriptNET
{
    public static class Script
    {
        /// <summary>
        /// Runs "return expression;" and gives the value: a whole number as int, else as Compute
        /// gives it.
        /// </summary>
        public static object RunCode(string code)
        {
            string vExpression = code.Trim().TrimEnd(';').Trim();
            if (vExpression.StartsWith("return ", StringComparison.Ordinal))
                vExpression = vExpression.Substring(7);
            object vValue = new DataTable().Compute(vExpression, "");
            if (vValue is IConvertible && !(vValue is string) && !(vValue is bool))
            {
                decimal vNumber = Convert.ToDecimal(vValue);
                if (vNumber == decimal.Truncate(vNumber) && vNumber >= int.MinValue && vNumber <= int.MaxValue)
                    return (int)vNumber;
            }
            return vValue;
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
