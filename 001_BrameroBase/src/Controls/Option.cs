/*
 * Parses a semicolon-separated list of NAME=arguments formatting instructions into sCmd entries,
 * which are appended to commands in input order. The Row/Col constructor puts those numbers into
 * each cell template through String.Format. It then resolves the result into numeric corners with
 * getExCell, which falls back to evalExpression for arithmetic parts. The single-argument
 * constructor keeps the cell part as raw text in StringCells and drops every entry that still
 * holds a {n} placeholder. Arguments after the cell part are separated by '|' and fill value and
 * value2, depending on the command.
 */
namespace Bramero.Base.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    public class Option
    {
        /// <summary>
        /// Filled by either constructor, with one entry per accepted instruction, in the order the
        /// instructions appear in the input string; nothing in this class reads or clears it
        /// afterwards.
        /// </summary>
        public List<sCmd> commands = new List<sCmd>();
        /// <summary>
        /// One parsed instruction. When IsStringCells is false the range is in row1/col1/row2/col2;
        /// when it is true those stay 0 and the range is the raw text in StringCells.
        /// </summary>
        public struct sCmd
        {
            public eCmd cmd;
            public int row1;
            public int col1;
            /// <summary>
            /// row2 and col2 are 0 when the cell part had no ':' second corner, so 0 here marks a
            /// single-cell target.
            /// </summary>
            public int row2;
            public int col2;
            /// <summary>
            /// First argument after the cell part; MERGE always gets an empty string.
            /// </summary>
            public string value;
            /// <summary>
            /// Second argument: the border commands read it unconditionally, VALUE falls back to
            /// "System.String" when it is absent, and the other commands leave it null.
            /// </summary>
            public string value2;
            /// <summary>
            /// False from the Row/Col constructor and true from the single-argument constructor,
            /// telling which of the two range forms is filled.
            /// </summary>
            public bool IsStringCells;
            /// <summary>
            /// Empty in the Row/Col form; in the other form it is the text before the first '|', or
            /// the whole text after '=' for MERGE.
            /// </summary>
            public string StringCells;
        }
        /// <summary>
        /// Instruction names are matched case-insensitively against these members by Enum.Parse, so
        /// "bgcolor" and "BGCOLOR" are the same; a name that is not a member makes the constructor
        /// throw ArgumentException.
        /// </summary>
        public enum eCmd
        {
            MERGE,
            FONTCOLOR,
            VALUE,
            BGCOLOR,
            BORDERTOP,
            BORDERRIGHT,
            BORDERBOTTOM,
            BORDERLEFT,
            BORDERINSIDE,
            FONTSIZE,
            FONT,
            BOLD,
            ITALIC,
            UNDERLINE,
            BORDERTOPCOLOR,
            BORDERRIGHTCOLOR,
            BORDERBOTTOMCOLOR,
            BORDERLEFTCOLOR,
            BORDERINSIDECOLOR

        }
        /// <summary>
        /// Selects which of the four coordinates getExCell extracts from a resolved cell string.
        /// </summary>
        private enum eExCell
        {
            ROW1,
            ROW2,
            COL1,
            COL2
        }

        /// <summary>
        /// The cell template is formatted with Col as {0} and Row as {1}. For example,
        /// "BGCOLOR={0}${1}:{0}+2${1}|Red" with Row 5 and Col 3 becomes "3$5:3+2$5", giving col1 3,
        /// row1 5, row2 5 and col2 from evaluating "3+2", with value "Red".
        /// </summary>
        public Option(string Option, int Row, int Col)
        {

            // Empty entries are dropped, so a trailing or doubled ';' adds no command.
            string[] _Aux = Option.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            for (int _count = 0; _count < _Aux.Length; _count++)
            {
                // An unknown name throws here and aborts the whole constructor, so the caller gets
                // no object at all, not one with some commands parsed.
                eCmd _cmd = (eCmd)Enum.Parse(typeof(eCmd), _Aux[_count].Split('=')[0], true);
                sCmd _sCmd = new sCmd();
                // Set explicitly so that consumers can tell this coordinate form from the
                // StringCells form.
                _sCmd.IsStringCells = false;
                _sCmd.StringCells = "";
                // An entry without '=' throws IndexOutOfRangeException, and any text after a
                // second '=' is dropped.
                string _complement = _Aux[_count].Split('=')[1];
                switch (_cmd)
                {
                    // Every case below takes its arguments from the '|' parts first, then
                    // overwrites _complement with the formatted cell template. Only part [0]
                    // therefore goes through String.Format, and the arguments are never formatted.
                    case eCmd.BGCOLOR:
                        _sCmd.cmd = _cmd;
                        // Part [1] is required; "BGCOLOR={0}$1" without a '|' throws
                        // IndexOutOfRangeException.
                        _sCmd.value = _complement.Split('|')[1];
                        // Literal braces in the template, or a placeholder index above 1, make
                        // String.Format throw FormatException.
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.FONTCOLOR:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.MERGE:
                        _sCmd.cmd = _cmd;
                        // MERGE takes no argument, so anything after a '|' is ignored.
                        _sCmd.value = "";
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.VALUE:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        // The third part is optional here. "VALUE={0}$1|Total" gives value "Total"
                        // and value2 "System.String", while "VALUE={0}$1|12|System.Int32" gives
                        // value2 "System.Int32".
                        _sCmd.value2 = (_complement.Split('|').Length > 2) ? _complement.Split('|')[2] : typeof(System.String).FullName ;
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERTOP:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        // Border commands need both a second and a third '|' part; with only two
                        // parts this indexer throws IndexOutOfRangeException.
                        _sCmd.value2 = _complement.Split('|')[2];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERRIGHT:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _sCmd.value2 = _complement.Split('|')[2];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERBOTTOM:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _sCmd.value2 = _complement.Split('|')[2];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERLEFT:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _sCmd.value2 = _complement.Split('|')[2];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERINSIDE:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _sCmd.value2 = _complement.Split('|')[2];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    // From here through the color cases only one argument is read, so any extra
                    // '|' parts are ignored.
                    case eCmd.FONTSIZE:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.FONT:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.ITALIC:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BOLD:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.UNDERLINE:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERRIGHTCOLOR:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERLEFTCOLOR:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERTOPCOLOR:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERBOTTOMCOLOR:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                    case eCmd.BORDERINSIDECOLOR:
                        _sCmd.cmd = _cmd;
                        _sCmd.value = _complement.Split('|')[1];
                        _complement = String.Format(_complement.Split('|')[0], Col, Row);
                        _sCmd.col1 = getExCell(_complement, eExCell.COL1);
                        _sCmd.row1 = getExCell(_complement, eExCell.ROW1);
                        _sCmd.col2 = getExCell(_complement, eExCell.COL2);
                        _sCmd.row2 = getExCell(_complement, eExCell.ROW2);
                        break;
                }
                // Added after the switch, so each entry yields exactly one sCmd.
                commands.Add(_sCmd);
            }
        }

        /// <summary>
        /// Builds commands without a Row/Col context. The cell part is stored verbatim in
        /// StringCells and never parsed into coordinates, so row1, col1, row2 and col2 keep their
        /// default 0.
        /// </summary>
        public Option(string Option)
        {

            string[] _Aux = Option.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            for (int _count = 0; _count < _Aux.Length; _count++)
            {
                // Matches a brace-enclosed number such as "{0}". Entries containing one are
                // templates that need Row/Col, so they are skipped before any parsing, and a
                // malformed templated entry does not throw here.
                Regex regex = new Regex("({)\\d+(})");
                if (!regex.IsMatch(_Aux[_count]))
                {
                    eCmd _cmd = (eCmd)Enum.Parse(typeof(eCmd), _Aux[_count].Split('=')[0], true);
                    sCmd _sCmd = new sCmd();
                    _sCmd.IsStringCells = true;
                    // Entries without '=' throw IndexOutOfRangeException here, just as in the
                    // Row/Col constructor.
                    string _complement = _Aux[_count].Split('=')[1];
                    switch (_cmd)
                    {
                        case eCmd.BGCOLOR:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.FONTCOLOR:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.MERGE:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = "";
                            // Unlike the other cases, MERGE keeps the whole text after '=' as its
                            // cell string, including any '|' parts.
                            _sCmd.StringCells = _complement;
                            break;
                        case eCmd.VALUE:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            // Same default as in the Row/Col form: without a third part, value2 is
                            // "System.String".
                            _sCmd.value2 = (_complement.Split('|').Length > 2) ? _complement.Split('|')[2] : typeof(System.String).FullName;
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERTOP:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            // As in the other constructor, a border entry with fewer than three
                            // '|' parts throws IndexOutOfRangeException.
                            _sCmd.value2 = _complement.Split('|')[2];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERRIGHT:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.value2 = _complement.Split('|')[2];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERBOTTOM:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.value2 = _complement.Split('|')[2];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERLEFT:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.value2 = _complement.Split('|')[2];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERINSIDE:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.value2 = _complement.Split('|')[2];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.FONTSIZE:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.FONT:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BOLD:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.ITALIC:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.UNDERLINE:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERBOTTOMCOLOR:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERTOPCOLOR:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERRIGHTCOLOR:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERLEFTCOLOR:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                        case eCmd.BORDERINSIDECOLOR:
                            _sCmd.cmd = _cmd;
                            _sCmd.value = _complement.Split('|')[1];
                            _sCmd.StringCells = _complement.Split('|')[0];
                            break;
                    }
                    // Only entries without placeholders reach this line, so commands can end up
                    // with fewer items than the split produced.
                    commands.Add(_sCmd);
                }
            }
        }

        /// <summary>
        /// Reads one coordinate from "col$row" or "col$row:col$row", where '$' separates column
        /// from row and ':' separates the two corners. Each part is first tried as a plain integer
        /// and otherwise passed to evalExpression. For "2$4:2*3$4" the result is COL1 2, ROW1 4,
        /// ROW2 4 and COL2 from evaluating "2*3".
        /// </summary>
        private int getExCell(string vStrToParse, eExCell eType)
        {
            string aux = "";
            // Holds the result for all four cases, columns included; it stays 0 in the default
            // branch.
            int _row = 0;
            switch (eType)
            {
                case eExCell.ROW1:
                    if (vStrToParse.Contains(":"))
                    {
                        // Split('$')[1] needs a '$' in the first corner; without one it throws
                        // IndexOutOfRangeException.
                        aux = vStrToParse.Split(':')[0].Split('$')[1];
                        if (!int.TryParse(aux, out _row))
                        {
                            // An empty row part fails TryParse and then fails evalExpression's
                            // pattern, so "3$" ends in FormatException.
                            _row = evalExpression(aux);
                        }
                    }
                    else
                    {
                        // A single-cell string must still contain '$', or this indexer throws.
                        aux = vStrToParse.Split('$')[1];
                        if (!int.TryParse(aux, out _row))
                        {
                            _row = evalExpression(aux);
                        }
                    }
                    break;
                case eExCell.ROW2:
                    if (vStrToParse.Contains(":"))
                    {
                        // The corner after ':' must also contain '$', or this indexer throws.
                        aux = vStrToParse.Split(':')[1].Split('$')[1];
                        if (!int.TryParse(aux, out _row))
                        {
                            _row = evalExpression(aux);
                        }
                    }
                    else
                    {
                        // With no second corner, 0 is returned.
                        _row = 0;
                    }
                    break;
                case eExCell.COL1:
                    if (vStrToParse.Contains(":"))
                    {
                        // Split('$')[0] never throws; without a '$' the whole corner text is taken
                        // as the column, though the matching ROW1 read would already have thrown.
                        aux = vStrToParse.Split(':')[0].Split('$')[0];
                        if (!int.TryParse(aux, out _row))
                        {
                            _row = evalExpression(aux);
                        }

                    }
                    else
                    {
                        aux =  vStrToParse.Split('$')[0];
                        if (!int.TryParse(aux, out _row))
                        {
                            _row = evalExpression(aux);
                        }
                    }
                    break;
                case eExCell.COL2:
                    if (vStrToParse.Contains(":"))
                    {
                        aux = vStrToParse.Split(':')[1].Split('$')[0];
                        if (!int.TryParse(aux, out _row))
                        {
                            _row = evalExpression(aux);
                        }
                    }
                    else
                    {
                        // A single cell has no second column, matching the ROW2 branch.
                        _row = 0;
                    }
                    break;
                default:
                    _row = 0;
                    break;
            }
            return _row;
        }

        /// <summary>
        /// Runs "return &lt;expr&gt;;" through ScriptNET and turns the result into an int. The
        /// pattern admits only digits, whitespace, + - * / % and parentheses, with at least one
        /// character. An empty string or any letter therefore raises FormatException before the
        /// script runs.
        /// </summary>
        private int evalExpression(string vExpr)
        {
            if (!Regex.IsMatch(vExpr, @"^[0-9\s\+\-\*/%\(\)]+$"))
            {
                throw new FormatException("Invalid cell expression: " + vExpr);
            }
            // The cast unboxes the script result, so a result that is not a boxed int throws
            // InvalidCastException.
            return (int)ScriptNET.Script.RunCode(" return " + vExpr + ";");
        }
    }
}
