/*
 * Minifies JavaScript in one left-to-right pass. Compress sorts each position into a comment,
 * white space or a token, and copies each token whole. A token is a string, template or regex
 * literal, a kept comment, or otherwise one character. The gap before a token becomes nothing, a
 * space or a line break. StartsRegex looks back at the output written so far, so its result
 * depends on what has already been emitted.
 */
using System.Text;

namespace Bramero.Base.Tools
{
    /// <summary>
    /// Shortens JavaScript: drops comments and the white space that no token needs, leaving
    /// strings and regular expressions as they are. Line breaks stay unless RemoveLineBreaks is
    /// set, so that code that leaves out semicolons keeps working.
    /// </summary>
    public class JSCompressor
    {
        private readonly bool mRemoveComments;
        private readonly bool mRemoveLineBreaks;

        public JSCompressor(bool RemoveComments, bool RemoveLineBreaks)
        {
            mRemoveComments = RemoveComments;
            mRemoveLineBreaks = RemoveLineBreaks;
        }

        public string Compress(string Script)
        {
            if (string.IsNullOrEmpty(Script))
                return Script;
            StringBuilder vOut = new StringBuilder(Script.Length);
            bool vSpace = false, vBreak = false;
            int i = 0;
            while (i < Script.Length)
            {
                char c = Script[i];
                char n = i + 1 < Script.Length ? Script[i + 1] : '\0';
                int vStart = i;
                if (c == '/' && (n == '/' || n == '*') && mRemoveComments)
                {
                    // A line comment ends before its '\n', which is then read as white space; an
                    // unclosed comment runs to the end of the text.
                    int vEnd = n == '/' ? Script.IndexOf('\n', i) : Script.IndexOf("*/", i + 2);
                    i = vEnd < 0 ? Script.Length : (n == '/' ? vEnd : vEnd + 2);
                    vSpace = true;
                    vBreak |= Script.IndexOf('\n', vStart, i - vStart) >= 0;
                    continue;
                }
                if (char.IsWhiteSpace(c))
                {
                    vSpace = true;
                    vBreak |= c == '\n' || c == '\r';
                    i++;
                    continue;
                }
                // Quotes and backticks start a literal, and so does a slash when StartsRegex finds
                // that no value ends before it; the slash in "a / b" falls through to a
                // one-character token.
                if (c == '"' || c == '\'' || c == '`' || (c == '/' && StartsRegex(vOut)))
                    i = SkipLiteral(Script, i, c);
                else if (c == '/' && (n == '/' || n == '*'))
                    i = n == '/' ? LineEnd(Script, i) : CommentEnd(Script, i);
                else
                    i++;
                // Nothing is written before the first token, so leading white space and comments
                // vanish; a line break takes precedence over a space unless RemoveLineBreaks is
                // set.
                if (vOut.Length > 0)
                {
                    if (vBreak && !mRemoveLineBreaks)
                        vOut.Append('\n');
                    else if (vSpace && NeedsSpace(vOut[vOut.Length - 1], c))
                        vOut.Append(' ');
                }
                vSpace = vBreak = false;
                vOut.Append(Script, vStart, i - vStart);
            }
            return vOut.ToString();
        }

        private static bool IsWord(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '\\' || c > 127;
        }

        /// <summary>A space stays between two word characters and where "+ +" or "- -" would join.</summary>
        private static bool NeedsSpace(char vBefore, char vAfter)
        {
            // "a + +b" becomes "a+ +b": only the '+' followed by '+' keeps its space.
            return (IsWord(vBefore) && IsWord(vAfter)) || ((vBefore == '+' || vBefore == '-') && vBefore == vAfter);
        }

        /// <summary>A slash starts a regular expression where a value cannot end before it.</summary>
        private static bool StartsRegex(StringBuilder vOut)
        {
            int j = vOut.Length - 1;
            // An empty output or a trailing operator means no value ends here, as after '=' in "x
            // = /a/"; ')' and ']' are not in the list, so "(a) / b" is division.
            if (j < 0 || "(,=:[!&|?{};+-*%<>~^\n".IndexOf(vOut[j]) >= 0)
                return true;
            int k = j;
            // Otherwise the trailing word decides: after "return" in "return /x/" the slash starts
            // a regex, after a name or a number it is division.
            while (k >= 0 && IsWord(vOut[k]))
                k--;
            string vWord = vOut.ToString(k + 1, j - k);
            return vWord == "return" || vWord == "typeof" || vWord == "case" || vWord == "in" || vWord == "new" || vWord == "throw" || vWord == "else" || vWord == "void" || vWord == "delete";
        }

        private static int SkipLiteral(string s, int i, char vQuote)
        {
            bool vClass = false;
            for (i++; i < s.Length; i++)
            {
                // A backslash skips the next character, so \" or \/ does not close the literal.
                if (s[i] == '\\')
                    i++;
                else if (vQuote == '/' && s[i] == '[')
                    vClass = true;
                else if (vQuote == '/' && s[i] == ']')
                    vClass = false;
                else if (s[i] == vQuote && !vClass)
                    return i + 1;
            }
            // An unclosed literal runs to the end of the text.
            return s.Length;
        }

        /// <summary>
        /// When comments are kept, each one is copied as a single token, so quotes inside it are
        /// not read as strings.
        /// </summary>
        private static int LineEnd(string s, int i)
        {
            int vEnd = s.IndexOf('\n', i);
            return vEnd < 0 ? s.Length : vEnd;
        }

        private static int CommentEnd(string s, int i)
        {
            int vEnd = s.IndexOf("*/", i + 2);
            return vEnd < 0 ? s.Length : vEnd + 2;
        }
    }
}
