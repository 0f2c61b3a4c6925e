/*
 * Static helpers shared by the web layer: fixed format strings, spelling a money amount out in
 * Polish words, stripping HTML tags, and Base64 round-tripping for query strings. Also optional
 * JavaScript compression and reading typed values out of XML option fragments. NumByWords pads the
 * amount in grosze to a 15-digit string and calls PrintNumber once per three-digit group, from
 * miliardy down to grosze, joining the returned phrases. The QS Base64 pair marks encoded values
 * with a b| prefix so the decoder can pass through values that were never encoded. Each AdvOption
 * method parses its fragment anew; nothing is cached.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using Bramero.Base.Tools;

namespace Bramero.Base.BaseClass
{
    public sealed class Shareds
    {
       
        /// <summary>
        /// Custom .NET numeric format with two fixed decimals and at least one integer digit; the
        /// spaces are literal characters between digit placeholders, and CurrencyFormatNoSpace has
        /// the same shape without them.
        /// </summary>
        public static string CurrencyFormat { get { return "# ### ### ### ### ##0.00";}}
        
        public static string CurrencyFormatNoSpace { get { return "###############0.00"; }}

        public static string GridColumnOptionsName { get { return "_GROPTIONS"; }}


        /// <summary>
        /// Spells one three-digit group of the padded number in Polish and appends the unit word
        /// for vFormat: b, m, n, t, z or g (bilion, miliard, milion, tysiąc, złoty, grosz). vStart
        /// is the index of the group's hundreds digit; the g group ignores that digit and reads
        /// only the two after it. vreadpart picks the unit's form: 0 nothing read, 1 genitive
        /// plural (pięć tysięcy), 2 for a final 2-4 (dwa tysiące), 3 for a lone 1 (tysiąc).
        /// </summary>
        private static string PrintNumber(string vNumber, int vStart, string vFormat)
        {
            string v1 = "";
            string v2 = "";
            string v3 = "";
            string v4 = "";
            string s5 = "";
            string vreadpart = "";
            vFormat = vFormat.ToLower();
            // These zero checks parse the whole padded string, not just this group, so they fire
            // only when the entire amount is zero; NumByWords(0) then gives zero złotych zero
            // groszy while the m, n and t groups return empty.
            if (long.Parse(vNumber) == 0 && vFormat == "z")
                return "zero złotych";
            if (long.Parse(vNumber) == 0 && vFormat == "g")
                return "zero groszy";
            if (long.Parse(vNumber) == 0)
                return "";
            v1 = vNumber;
            vreadpart = "0";
            v3 = "";
            // In the grosze group the hundreds slot is forced to 0, because grosze occupy only the
            // last two digits.
            if (vFormat == "g")
                v4 = "0";
            else
                v4 = v1.Substring(vStart, 1);
            v2 = "";
            switch (v4)
            {
                case "9":
                    v2 = "dziewięćset";
                    vreadpart = "1";
                    break;
                case "8":
                    v2 = "osiemset";
                    vreadpart = "1";
                    break;
                case "7":
                    v2 = "siedemset";
                    vreadpart = "1";
                    break;
                case "6":
                    v2 = "sześćset";
                    vreadpart = "1";
                    break;
                case "5":
                    v2 = "pięćset";
                    vreadpart = "1";
                    break;
                case "4":
                    v2 = "czterysta";
                    vreadpart = "1";
                    break;
                case "3":
                    v2 = "trzysta";
                    vreadpart = "1";
                    break;
                case "2":
                    v2 = "dwieście";
                    vreadpart = "1";
                    break;
                case "1":
                    v2 = "sto";
                    vreadpart = "1";
                    break;
            }
            v3 = v2.Trim();
            v2 = "";
            v4 = v1.Substring(vStart + 1, 1);
            s5 = "0";
            switch (v4)
            {
                case "9":
                    v2 = "dziewięćdziesiąt";
                    vreadpart = "1";
                    break;
                case "8":
                    v2 = "osiemdziesiąt";
                    vreadpart = "1";
                    break;
                case "7":
                    v2 = "siedemdziesiąt";
                    vreadpart = "1";
                    break;
                case "6":
                    v2 = "sześćdziesiąt";
                    vreadpart = "1";
                    break;
                case "5":
                    v2 = "pięćdziesiąt";
                    vreadpart = "1";
                    break;
                case "4":
                    v2 = "czterdzieści";
                    vreadpart = "1";
                    break;
                case "3":
                    v2 = "trzydzieści";
                    vreadpart = "1";
                    break;
                case "2":
                    v2 = "dwadzieścia";
                    vreadpart = "1";
                    break;
                case "1":
                    // A tens digit of 1 sets s5 so the units digit below is read as a teen word
                    // that replaces dziesięć, e.g. digits 1 and 5 give piętnaście, not dziesięć
                    // pięć.
                    s5 = "1";
                    v2 = "dziesięć";
                    vreadpart = "1";
                    break;
            }
            v4 = v1.Substring(vStart + 2, 1);
            if (s5 == "1")
            {
                switch (v4)
                {
                    case "9":
                        v2 = "dziewiętnaście";
                        vreadpart = "1";
                        break;
                    case "8":
                        v2 = "osiemnaście";
                        vreadpart = "1";
                        break;
                    case "7":
                        v2 = "siedemnaście";
                        vreadpart = "1";
                        break;
                    case "6":
                        v2 = "szesnaście";
                        vreadpart = "1";
                        break;
                    case "5":
                        v2 = "piętnaście";
                        vreadpart = "1";
                        break;
                    case "4":
                        v2 = "czternaście";
                        vreadpart = "1";
                        break;
                    case "3":
                        v2 = "trzynaście";
                        vreadpart = "1";
                        break;
                    case "2":
                        v2 = "dwanaście";
                        vreadpart = "1";
                        break;
                    case "1":
                        v2 = "jedenaście";
                        vreadpart = "1";
                        break;
                }
                v3 = v3.Trim() + " " + v2.Trim();
            }
            else
            {
                v3 = v3.Trim() + " " + v2.Trim();
                v2 = "";
                switch (v4)
                {
                    case "9":
                        v2 = "dziewięć";
                        vreadpart = "1";
                        break;
                    case "8":
                        v2 = "osiem";
                        vreadpart = "1";
                        break;
                    case "7":
                        v2 = "siedem";
                        vreadpart = "1";
                        break;
                    case "6":
                        v2 = "sześć";
                        vreadpart = "1";
                        break;
                    case "5":
                        v2 = "pięć";
                        vreadpart = "1";
                        break;
                    case "4":
                        v2 = "cztery";
                        vreadpart = "2";
                        break;
                    case "3":
                        v2 = "trzy";
                        vreadpart = "2";
                        break;
                    case "2":
                        v2 = "dwa";
                        vreadpart = "2";
                        break;
                    case "1":
                        v2 = "jeden";
                        // A lone 1 with nothing before it in the group takes the singular unit
                        // (jeden tysiąc, form 3); after hundreds or tens, e.g. 21, it takes the
                        // genitive plural (dwadzieścia jeden tysięcy).
                        vreadpart = vreadpart != "0" ? "1" : "3";
                        break;
                    case "0":
                        // Only when the grosze group has no other digit does 0 produce the word
                        // zero, so 5.00 gives pięć złotych zero groszy.
                        if ((vreadpart == "0") && (vFormat == "g"))
                            v2 = "zero";
                        break;
                }
                v3 = v3.Trim() + " " + v2.Trim();
            }
            v2 = "";
            // An m, n or t group with nothing read (form 0) gets no unit word and contributes only
            // blanks. z and g fall to their default plural, so the currency word is written
            // whenever a group is reached.
            switch (vFormat)
            {
                case "b":
                    switch (vreadpart)
                    {
                        case "1":
                            v2 = "bilionów";
                            break;
                        case "2":
                            v2 = "biliony";
                            break;
                        case "3":
                            v2 = "bilion";
                            break;
                    }
                    break;
                case "m":
                    switch (vreadpart)
                    {
                        case "1":
                            v2 = "miliardów";
                            break;
                        case "2":
                            v2 = "miliardy";
                            break;
                        case "3":
                            v2 = "miliard";
                            break;
                    }
                    break;
                case "n":
                    switch (vreadpart)
                    {
                        case "1":
                            v2 = "milionów";
                            break;
                        case "2":
                            v2 = "miliony";
                            break;
                        case "3":
                            v2 = "milion";
                            break;
                    }
                    break;
                case "t":
                    switch (vreadpart)
                    {
                        case "1":
                            v2 = "tysięcy";
                            break;
                        case "2":
                            v2 = "tysiące";
                            break;
                        case "3":
                            v2 = "tysiąc";
                            break;
                    }
                    break;
                case "z":
                    switch (vreadpart)
                    {
                        case "2":
                            v2 = "złote";
                            break;
                        case "3":
                            v2 = "złoty";
                            break;
                        default:
                            v2 = "złotych";
                            break;
                    }
                    break;
                case "g":
                    switch (vreadpart)
                    {
                        case "2":
                            v2 = "grosze";
                            break;
                        case "3":
                            v2 = "grosz";
                            break;
                        default:
                            v2 = "groszy";
                            break;
                    }
                    break;
            }
            v3 = v3.Trim() + " " + v2.Trim();
            return v3;
        }
        /// <summary>
        /// Converts an amount to Polish words: 1234.56 gives jeden tysiąc dwieście trzydzieści
        /// cztery złote pięćdziesiąt sześć groszy, possibly with runs of blanks where empty groups
        /// were joined. A negative amount is prefixed with minus; for other amounts the result
        /// starts with a space.
        /// </summary>
        public static string NumByWords(decimal vNumber)
         {
            string vNum = "", vPart = "", vResult = "";
            int vStart = 0;

            if (vNumber < 0)
            {
                vResult = "minus";
                vNumber = vNumber * -1;
            }
            // Math.Round on a decimal uses banker's rounding by default, so 0.125 becomes 0.12 and
            // 0.135 becomes 0.14. The amount is then in whole grosze, e.g. 1234.56 gives 123456.
            vNumber = 100 * Math.Round(vNumber, 2);
            vNum = ((long)vNumber).ToString();
            vPart = "";
            // Left-pads with zeros to 15 characters: 123456 gets nine zeros, giving
            // 000000000123456. Index 0 is never read; 1-3 are miliardy, 4-6 millions, 7-9
            // thousands, 10-12 złoty and 13-14 grosze.
            for (vStart = 0; vStart <= 14 - vNum.Trim().Length; vStart++)
                vPart = vPart + "0";
            vNum = vPart + vNum.Trim();
            vPart = "";
            vPart = PrintNumber(vNum, 1, "m");
            vPart = vPart + " " + PrintNumber(vNum, 4, "n");
            vPart = vPart + " " + PrintNumber(vNum, 7, "t");
            vPart = vPart + " " + PrintNumber(vNum, 10, "z");
            // The grosze call starts at 12 so that PrintNumber's tens and units land on indexes 13
            // and 14; index 12 is the złoty units digit and is skipped in g mode.
            vPart = vPart + " " + PrintNumber(vNum, 12, "g");
            return vResult + " " + vPart.Trim();
        }

        /// <summary>
        /// Removes every &lt;...&gt; span with a lazy match that may cross line breaks through
        /// (.|\n). Text between tags stays, and entities such as &amp;amp; are left as they are;
        /// null gives an empty string.
        /// </summary>
        public static string RemoveHtmlTags(string text)
        {
            if(text!=null)
                return Regex.Replace(text, "<(.|\\n)*?>", string.Empty);
            return "";
        }



        /// <summary>
        /// UTF-8 bytes to standard Base64, which may contain +, / and = padding; null maps to an
        /// empty string rather than throwing.
        /// </summary>
        public static string Base64Encode(string str)   
        {
            if (str == null)    return "";
            return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(str));   
        }     
        /// <summary>
        /// The b| prefix lets Base64DecodeQS tell an encoded value from plain text passed in the
        /// same query-string parameter.
        /// </summary>
        public static string Base64EncodeQS(string str)
        {
            if (str == null) return "";
            return "b|"+Base64Encode(str);
        }
        public static string Base64Decode(string str)   
        {
            if (str == null) return "";
            // Query-string decoding turns + into a space, so spaces become + again first. Missing
            // = padding is then restored: a 10-character input has 10 % 4 = 2, so two = are
            // appended to reach 12. Invalid Base64 still throws FormatException.
            string txt = str.Trim().Replace(" ", "+");
            if (txt.Length % 4 > 0)
                txt = txt.PadRight(txt.Length + 4 - (txt.Length % 4), '=');
            byte[] byt = System.Convert.FromBase64String(txt);
            return System.Text.Encoding.UTF8.GetString(byt);
        }
        public static string Base64DecodeQS(string str)
        {
            if (str == null) return "";
            // Strings shorter than two characters, or without the b| prefix, come back unchanged;
            // b| alone decodes to an empty string.
            if (str.Length > 1)
            {
                if (str.Substring(0, 2) == "b|")
                {
                    str = str.Substring(2);
                    return Base64Decode(str);
                }
                else return str;
            }else return str;
        }

        public static string JSCompress(string JSScript)
        {
            // Returns the script unchanged while a debugger is attached or when the COMPRESS_JS
            // configuration switch is off; otherwise a new JSCompressor is created for each call.
            if (System.Diagnostics.Debugger.IsAttached == true || Configuration.Configure.COMPRESS_JS == false)
            {
                return JSScript;
            }
            else
            {
                // utworzoenie komprestora js
                Bramero.Base.Tools.JSCompressor jsc = new Bramero.Base.Tools.JSCompressor(true, false);
                return jsc.Compress(JSScript);
            }
        }

        #region FILE_IMAGE_BROWSER

        /// <summary>
        /// Values follow declaration order from 0 to 20, matching the trailing comments; inserting
        /// or reordering members changes the number of every later member.
        /// </summary>
        public enum eFIBSettings
        {
            FilePathSQL, //0
            MaxFileSize, //1
            AcceptFileTypes, //2
            AcceptFileExtensions, //3
            EnableImagesManager, //4
            OperationType, //5
            Ratio, //6
            FileType, //7
            MinWidth, //8
            MinHeight, //9
            MaxWidth, //10
            MaxHeight, //11
            X1, //12
            Y1, //13
            X2, //14
            Y2, //15
            BigImageWidth, //16
            BigImageHeight, //17
            SmallImageWidth, //18
            SmallImageHeight, //19
            Orientation //20

        }

        #endregion

        #region WEB RANGE DITOR SETTINGS

        public enum eWRDSettings
        {
            ToolbarSet, //0
            UserFilesPath //1
        }

        public enum eWRDSettings_UserFilesPathAttributes
        {
            useSQL //0
        }

        #endregion

        #region XQ_DialogFunctions
        /// <summary>
        /// Função responsável por retornar o valor de um determinado Option
        /// pode ser utilizado em qualquer página
        /// </summary>
        /// <typeparam name="T">Tipo do valor que será retornado</typeparam>
        /// <param name="_Option">Nome do Option desejado</param>
        /// <param name="_AdvOprionContext">Conteúdo do campo AD_OPTIONS que pode ser lido usando para isso a instrução
        /// XQ_DialogCommon.GetActionInfoFieldValue</param>
        /// <returns>Retorna um valor do tipo desejado</returns>
        public static T AdvOptionGet<T>(string _AdvOprionContext, string _Option)
        {
            object Value = new object();
            // Wrapping in an ad root lets the option text be a run of sibling elements, e.g.
            // <Size>5</Size><Mode>A</Mode>, which would not parse as a document on its own.
            string xml = "<ad>" + _AdvOprionContext + "</ad>";
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities referenced by the text are not fetched.
            xmlDoc.XmlResolver = null;
            // LoadXml runs before the try, so malformed option text throws XmlException to the
            // caller instead of producing a default value.
            xmlDoc.LoadXml(xml);
            try
            {
                // The absolute path /ad/name matches only top-level elements; a nested element is
                // not found here, unlike in AdvOptionElementExist.
                if (xmlDoc.DocumentElement.SelectSingleNode("/ad/" + _Option) != null)
                {
                    Value = xmlDoc.DocumentElement.SelectSingleNode("/ad/" + _Option).InnerText;
                    // Enums parse by name or number, ignoring case. Other types use
                    // Convert.ChangeType with the invariant culture, so <Size>1.5</Size> read as
                    // double gives 1.5 whatever the server's decimal separator.
                    if (typeof(T).IsEnum)
                    {
                        Value = (T)Enum.Parse(typeof(T), Value.ToString(), true);
                    }
                    else
                    {
                        Value = (T)Convert.ChangeType(Value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // A missing option or failed conversion yields null for string and otherwise
                    // Activator.CreateInstance(T, true): zero for numbers and enums, false for
                    // bool. A reference type without a parameterless constructor makes that call
                    // throw.
                    Value = null;
                    if (typeof(T) == System.Type.GetType("System.String"))
                        Value = null;
                    else
                        Value = (T)Activator.CreateInstance(typeof(T), true);
                }
            }
            catch (Exception)
            {
                Value = null;
                if (typeof(T) == System.Type.GetType("System.String"))
                    Value = null;
                else
                    Value = (T)Activator.CreateInstance(typeof(T), true);
            }
            finally
            {
                xmlDoc = null;
            }
            return (T)Value;
        }

        /// <summary>
        /// Função responsável por retornar o valor de uma tag XML de acordo com o Option (Tag raiz) e o atributo passado
        /// pode ser utilizado em qualquer página
        /// </summary>
        /// <typeparam name="T">Tipo do valor que será retornado</typeparam>
        /// <param name="_Option">Nome do Option desejado</param>
        /// <param name="_Attribute">Nome do Atributo</param>
        /// <param name="_AdvOprionContext">Conteúdo do campo AD_OPTIONS que pode ser utilizado no campo so dialog através da
        /// instrução XQ_DialogCommon.GetActionInfoFieldValue</param>
        /// <returns>Retorna um valor do tipo desejado</returns>
        public static T AdvOptionGetAttribute<T>(string _AdvOprionContext, string _Option, string _Attribute)
        {
            object Value = new object();
            string xml = "<ad>" + _AdvOprionContext + "</ad>";
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            try
            {
                // A missing element or attribute makes this chain throw NullReferenceException,
                // which the catch turns into the same default value as AdvOptionGet.
                Value = xmlDoc.DocumentElement.SelectSingleNode("/ad/" + _Option).Attributes[_Attribute].InnerText;
                if (typeof(T).IsEnum)
                {
                    Value = (T)Enum.Parse(typeof(T), Value.ToString(), true);
                }
                else
                {
                    Value = (T)Convert.ChangeType(Value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
                Value = null;
                if (typeof(T) == System.Type.GetType("System.String"))
                    Value = null;
                else
                    Value = (T)Activator.CreateInstance(typeof(T), true);
            }
            finally
            {
                xmlDoc = null;
            }
            return (T)Value;
        }

        /// <summary>
        /// Função que retorna true se o valor informado existe e false caso contrário
        /// </summary>
        /// <param name="_AdvOprionContext">Conteúdo do campo AD_OPTIONS que pode ser utilizado no campo so dialog através da
        /// instrução XQ_DialogCommon.GetActionInfoFieldValue</param>
        /// <param name="_Option">Nome do Option desejado</param>
        /// <returns>Retorna um valor do tipo bool</returns>
        public static bool AdvOptionElementExist(string _AdvOprionContext, string _Option)
        {
            string xml = "<ad>" + _AdvOprionContext + "</ad>";
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            try
            {
                // //name searches at any depth, so a nested element counts as present even though
                // AdvOptionGet would not read it.
                if (xmlDoc.SelectSingleNode("//" + _Option) != null)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Lets a script string be shortened in place, as Shareds.JSCompress does.
    /// </summary>
    public static class SharedsExtensions
    {
        public static string JSCompress(this string JSScript)
        {
            return Shareds.JSCompress(JSScript);
        }
    }
}
