/*
 * Checks static helpers on fixed inputs: Polish amounts in words, marked base64 for query strings,
 * tag stripping, option XML reading and week numbers. It also covers JavaScript compression,
 * checked by running both scripts under node, and salted hashing and base64 coding. Further tests
 * cover the connection test against a local TDS server, item lists kept in session, an XML
 * parameter file, a serializable hashtable, and helpers that read the current request's query,
 * referer and browser.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Xml.Serialization;
using Bramero.Base.BaseClass;
using Bramero.Base.Configuration;
using Bramero.Base.Tools;
using Xunit;

namespace Bramero.Tests
{
    public class BaseHelpersTests
    {
        [Fact]
        public void SharedsWriteAmountsCodeQueryValuesAndReadOptions()
        {
            // Splitting with RemoveEmptyEntries and rejoining turns any run of spaces into one, so
            // only the words are compared.
            Func<decimal, string> vWords = d => string.Join(" ", Shareds.NumByWords(d).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            // The noun follows Polish number agreement: 1234 ends in 4 and takes "złote", while
            // 2012021, ending in 21, and the round 1000 take "złotych". The grosze part is written
            // even when it is zero.
            Assert.Equal("jeden tysiąc dwieście trzydzieści cztery złote pięćdziesiąt sześć groszy", vWords(1234.56m));
            Assert.Equal("minus dwa miliony dwanaście tysięcy dwadzieścia jeden złotych zero groszy", vWords(-2012021m));
            Assert.Equal("jeden tysiąc złotych zero groszy", vWords(1000m));
            Assert.Equal("zero złotych zero groszy", vWords(0m));

            // The encoded form carries a "b|" marker. Decoding still works after the padding is
            // cut and '+' is turned into spaces, as happens when the value passes through a query
            // string; text without the marker comes back unchanged.
            string vCoded = Shareds.Base64EncodeQS("zażółć?&=");
            Assert.StartsWith("b|", vCoded);
            Assert.Equal("zażółć?&=", Shareds.Base64DecodeQS(vCoded.TrimEnd('=').Replace('+', ' ')));
            Assert.Equal("plain", Shareds.Base64DecodeQS("plain"));
            // Tags go with their attributes, even when a tag spans lines, while the newline
            // between tags is kept.
            Assert.Equal("a b\nc", Shareds.RemoveHtmlTags("<p class=\"x\">a <b>b</b>\n<br\n/>c</p>"));

            string vOptions = "<Width>12.5</Width><Mode>second</Mode><Col name=\"ID\" size=\"7\"><Sub>1</Sub></Col>";
            // Element text is converted to the requested type, and enum names match in any case.
            // Text that cannot be converted gives the type's default (Mode gives 0). An element
            // nested inside another is not read, though AdvOptionElementExist finds it.
            Assert.Equal(12.5m, Shareds.AdvOptionGet<decimal>(vOptions, "Width"));
            Assert.Equal(DayOfWeek.Monday, Shareds.AdvOptionGet<DayOfWeek>("<D>monday</D>", "D"));
            Assert.Equal(0, Shareds.AdvOptionGet<int>(vOptions, "Mode"));
            Assert.Null(Shareds.AdvOptionGet<string>(vOptions, "Sub"));
            Assert.Equal(7, Shareds.AdvOptionGetAttribute<int>(vOptions, "Col", "size"));
            Assert.Null(Shareds.AdvOptionGetAttribute<string>(vOptions, "Col", "none"));
            Assert.True(Shareds.AdvOptionElementExist(vOptions, "Sub"));
            Assert.False(Shareds.AdvOptionElementExist(vOptions, "None"));

            // The first date is a Sunday that still counts as week 53 of the previous year; the
            // next day, a Monday, starts week 1.
            Assert.Equal(53, DateTimeTool.weekNumber(new DateTime(2021, 1, 3)));
            Assert.Equal(1, DateTimeTool.weekNumber(new DateTime(2021, 1, 4)));
        }

        /// <summary>What node prints for the script.</summary>
        private static string Node(string vScript)
        {
            // Runs the script from a new folder under node and returns standard output followed by
            // standard error. A script broken by compression therefore yields different text
            // instead of an exception.
            string vFile = Path.Combine(Tools.NewFolder(), "s.js");
            File.WriteAllText(vFile, vScript);
            Process vNode = Process.Start(new ProcessStartInfo("node", vFile) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string vOut = vNode.StandardOutput.ReadToEnd() + vNode.StandardError.ReadToEnd();
            vNode.WaitForExit();
            return vOut;
        }

        [Fact]
        public void JSCompressShortensScriptThatStillRuns()
        {
            // Each line sets a trap for a compressor: "//" inside strings, a comment spanning
            // lines, and a regex with an escaped slash and a slash inside a class. Others are
            // chained division and "+ +1" and "- -1", which must not fuse into ++ or --. Lines
            // also end without semicolons, so "var t = i" followed by "++i" relies on the line
            // break.
            string vScript = "// licznik wywołań\n"
                + "var url = \"http://example.com//path\"; /* blok\n   komentarza */\n"
                + "var re = /a\\/b[/]c/g\n"
                + "var half = 10 / 2 / 5, i = 1\n"
                + "var j = i + +1, k = i - -1\n"
                + "var s = 'it\\'s // no comment'\n"
                + "var t = i\n++i\n"
                + "function f(a) {\n    // zamiana\n    return a.replace(re, \"-\") + \" \" + url + \" \" + s\n}\n"
                + "console.log(f(\"xa/b/cx\"), half, i, j, k, t, typeof re)\n";
            string vShort = Shareds.JSCompress(vScript);
            Assert.True(vShort.Length < vScript.Length - 50, vShort);
            Assert.DoesNotContain("licznik", vShort);
            Assert.DoesNotContain("zamiana", vShort);
            // Traced: f gives "x-x" then the url and s. half = 10/2/5 = 1 and i is 2 after ++i. j
            // = 1+1 = 2 and k = 1-(-1) = 2, both computed before ++i. t keeps 1, and typeof a
            // regex is "object".
            Assert.Equal("x-x http://example.com//path it's // no comment 1 2 2 2 1 object\n", Node(vScript));
            Assert.Equal(Node(vScript), Node(vShort));

            // With compression switched off, the extension returns the very same string instance,
            // which Assert.Same checks by reference.
            Configure.COMPRESS_JS = false;
            try
            {
                Assert.Same(vScript, vScript.JSCompress());
            }
            finally
            {
                Configure.COMPRESS_JS = true;
            }
        }

        [Fact]
        public void HashingAndCoddingGoBothWays()
        {
            // Hashing with a null salt gives a different result each time, yet VerifyHash accepts
            // it, so the salt picked must be stored inside the hash. A wrong password or algorithm
            // fails, and an explicit salt verifies too.
            string vHash = Hashing.ComputeHash("hasło", Hashing.hashType.SHA256, null);
            Assert.NotEqual(vHash, Hashing.ComputeHash("hasło", Hashing.hashType.SHA256, null));
            Assert.True(Hashing.VerifyHash("hasło", Hashing.hashType.SHA256, vHash));
            Assert.False(Hashing.VerifyHash("haslo", Hashing.hashType.SHA256, vHash));
            Assert.False(Hashing.VerifyHash("hasło", Hashing.hashType.SHA512, vHash));
            Assert.True(Hashing.VerifyHash("hasło", Hashing.hashType.MD5, Hashing.ComputeHash("hasło", Hashing.hashType.MD5, new byte[] { 1, 2, 3 })));

            Assert.Equal("xbzDs8WCdw==", Codding.base64Encode("żółw"));
            Assert.Equal("żółw", Codding.base64Decode("xbzDs8WCdw=="));
            Assert.StartsWith("Error in base64Decode", Assert.Throws<Exception>(() => Codding.base64Decode("x!")).Message);
        }

        [Fact]
        public void ConfigureTestsConnectionHashesAndKeepsItemsInSession()
        {
            Configure.ConnectionType = eConnectionType.SQLClient;
            // A connection test against the local TDS server succeeds after exactly one login.
            // Loopback port 1 below has no server there, and the test expects false rather than an
            // exception.
            using (TdsServer vServer = new TdsServer())
            {
                Configure.ConnectionStringMSSQL = "Data Source=" + vServer.Server + ";Initial Catalog=Vision;User ID=sa;Password=x;Connect Timeout=5";
                Assert.True(Configure.ConnectionTest());
                Assert.Single(vServer.Logins);
            }
            Configure.ConnectionStringMSSQL = "Data Source=127.0.0.1,1;User ID=sa;Password=x;Connect Timeout=2";
            Assert.False(Configure.ConnectionTest());
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Configure.getMd5Hash("abc"));

            using (new LoginTests.Request(""))
            {
                HttpSessionState vSession = HttpContext.Current.Session;
                // Adding key "a" a second time replaces its value; an unknown key or another list
                // name gives null.
                Configure.SimpleItemAdd("SEL", "a", 1, vSession);
                Configure.SimpleItemAdd("SEL", "b", "x", vSession);
                Configure.SimpleItemAdd("SEL", "a", 2, vSession);
                Assert.Equal(2, Configure.SimpleItemGetValue("SEL", "a", vSession));
                Assert.Equal("x", Configure.SimpleItemGetValue("SEL", "b", vSession));
                Assert.Null(Configure.SimpleItemGetValue("SEL", "c", vSession));
                Assert.Null(Configure.SimpleItemGetValue("REP", "a", vSession));
            }
        }

        [Fact]
        public void XmlParametersAndHashtableRoundTrip()
        {
            string vFile = Path.Combine(Tools.NewFolder(), "p.xml");
            File.WriteAllText(vFile, "<P><Row><Od>2024-01-01</Od></Row></P>");
            XMLParameters vParams = new XMLParameters(vFile);
            Assert.Equal("2024-01-01", vParams.GetValue("Od"));
            Assert.Null(vParams.GetValue("Do"));
            // SetValue adds an element the row lacks, and GetSource returns the XML that is
            // written back and read again.
            vParams.SetValue("Do", "2024-12-31");
            File.WriteAllText(vFile, vParams.GetSource());
            vParams = new XMLParameters(vFile);
            Assert.Equal("2024-01-01|2024-12-31", vParams.GetValue("Od") + "|" + vParams.GetValue("Do"));
            File.WriteAllText(vFile, "<P/>");
            vParams = new XMLParameters(vFile);
            // On a root with no row, the value is still stored, and the number 5 reads back as the
            // string "5".
            vParams.SetValue("X", 5);
            File.WriteAllText(vFile, vParams.GetSource());
            Assert.Equal("5", new XMLParameters(vFile).GetValue("X"));

            XmlSerializableHashtable vTable = new XmlSerializableHashtable();
            vTable.Add("a", "1 < 2");
            vTable.Add(7, "siedem");
            XmlSerializer vSerializer = new XmlSerializer(typeof(XmlSerializableHashtable[]));
            StringWriter vXml = new StringWriter();
            // The empty table between two full ones checks that reading stops at each table's end,
            // giving counts of 2, 0, 2. The int key 7 comes back as the string "7".
            vSerializer.Serialize(vXml, new[] { vTable, new XmlSerializableHashtable(), vTable });
            XmlSerializableHashtable[] vRead = (XmlSerializableHashtable[])vSerializer.Deserialize(new StringReader(vXml.ToString()));
            Assert.Equal(new[] { 2, 0, 2 }, Array.ConvertAll(vRead, t => t.Count));
            Assert.Equal("1 < 2|siedem", vRead[2]["a"] + "|" + vRead[2]["7"]);
        }

        [Fact]
        public void RequestHelpersReadWindowSizeRefererAndBrowser()
        {
            using (LoginTests.Request vRequest = new LoginTests.Request("window_width=1024&window_height="))
            {
                // An empty window_height gives -1, and a non-numeric width, below, throws
                // ArgumentException.
                Assert.Equal(1024, PageSize.WindowWidth);
                Assert.Equal(-1, PageSize.WindowHeight);
                WebTool vTool = new WebTool(vRequest.App);
                // The referer is /Lista.aspx?ID=7&WN=x%20y; the lookup ignores the key's case and
                // returns the value still URL-encoded.
                Assert.Equal("x%20y", vTool.RefererQS("wn"));
                Assert.Null(vTool.RefererQS("none"));
                Assert.Equal("/Lista.aspx?ID=7&WN=x%20y", vTool.RefererPath);
                Assert.Equal("WinNT|127.0.0.1", vTool.Platform + "|" + vTool.IPFrom);
                Assert.StartsWith("Mozilla/4.0", vTool.UserAgent);

                HttpRequest vHttp = vRequest.App.Request;
                Assert.True(BrowserInfo.IE8(vHttp));
                Assert.False(BrowserInfo.IE7(vHttp));
                Assert.True(BrowserInfo.Browser(vHttp, BrowserInfo.eBrowsers.IE, 8));
                Assert.False(BrowserInfo.Browser(vHttp, BrowserInfo.eBrowsers.Firefox));
                Assert.True(BrowserInfo.Chrome(vHttp));
            }
            using (new LoginTests.Request("window_width=wide"))
                Assert.Throws<ArgumentException>(() => PageSize.WindowWidth);
        }
    }
}
