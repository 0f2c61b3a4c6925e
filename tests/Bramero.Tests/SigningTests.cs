using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Bramero.Base.Configuration;
using Bramero.Base.Data;
using Bramero.Base.Tools;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace Bramero.Tests
{
    public class SigningTests
    {
        private const string cPassword = "tajne";

        // A self-signed RSA certificate with its key in a PFX file, made by openssl; Mono reads only
        // the older PKCS#12 ciphers, not the AES ones that OpenSSL 3 uses by default.
        private static string NewPfx(string vFolder)
        {
            Process vRun = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"openssl req -x509 -newkey rsa:2048 -nodes -keyout k.pem -out c.pem -days 2 -subj /CN=Test"
                + " && openssl pkcs12 -export -inkey k.pem -in c.pem -out c.pfx -passout pass:" + cPassword
                + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1\"")
            { WorkingDirectory = vFolder, UseShellExecute = false, RedirectStandardError = true });
            vRun.StandardError.ReadToEnd();
            vRun.WaitForExit();
            return Path.Combine(vFolder, "c.pfx");
        }

        // One row with a column for every field constant of the dt class, filled from name/value pairs.
        private static DataSet Row(Type vType, params object[] vPairs)
        {
            DataTable vTable = new DataTable("T");
            foreach (FieldInfo vField in vType.GetFields().Where(f => f.IsLiteral))
            {
                int i = Array.IndexOf(vPairs, vField.GetValue(null));
                vTable.Columns.Add((string)vField.GetValue(null), i < 0 ? typeof(string) : vPairs[i + 1].GetType());
            }
            DataRow vRow = vTable.NewRow();
            for (int i = 0; i < vPairs.Length; i += 2)
                vRow[(string)vPairs[i]] = vPairs[i + 1];
            vTable.Rows.Add(vRow);
            DataSet vSet = new DataSet();
            vSet.Tables.Add(vTable);
            return vSet;
        }

        // The certificate row names the PFX file, every file read gets the row of vFile, and an
        // update gets a row of its parameters back (SoapServer keeps their columns but not their
        // values, so the new file id comes back as "f2").
        private static SoapServer Serve(string vPfx, Func<object[]> vFile)
        {
            SoapServer vServer = new SoapServer();
            vServer.Reply = c =>
            {
                if (c.Proc == "SYS_Certyficate_GetByID")
                    return Row(typeof(dtSYS_Certyficate), "CertyficateID", "c1", "StoreType", "pfxFile", "CAName", vPfx, "pwd", cPassword);
                if (c.Proc == "SYFiles_GetByID2")
                    return Row(typeof(dtSYFiles), vFile());
                DataSet vSet = c.Data.Clone();
                DataRow vRow = vSet.Tables[0].Rows.Add();
                if (vSet.Tables[0].Columns.Contains("FileID2"))
                    vRow["FileID2"] = "f2";
                return vSet;
            };
            return vServer;
        }

        [Fact]
        public void XmlSignatureVerifiesUntilTheDocumentChanges()
        {
            string vTmp = Tools.NewFolder();
            string vPfx = NewPfx(vTmp);
            string vXml = "<faktura><kwota>100</kwota></faktura>";
            byte[] vImg = Encoding.UTF8.GetBytes(vXml);
            using (SoapServer vServer = Serve(vPfx, () => new object[] { "FileName", "f.xml", "img", vImg }))
            {
                PdfSign vSign = new PdfSign("", vTmp);
                Assert.True(vSign.Sign("x1", "c1"));
                Assert.Single(vServer.Calls, c => c.Proc == "SYFiles_Update2");

                // The update call cannot carry the signed bytes yet, so the document is signed here
                // by the step that Sign runs.
                XmlDocument vDoc = new XmlDocument();
                vDoc.LoadXml(vXml);
                vSign.SignXml(vDoc, new X509Certificate2(vPfx, cPassword));
                vImg = Encoding.UTF8.GetBytes(vDoc.OuterXml);
                Assert.Equal(vPfx, vSign.SignVerify("x1", "c1"));
                vImg = Encoding.UTF8.GetBytes(vDoc.OuterXml.Replace(">100<", ">900<"));
                Assert.Equal("", vSign.SignVerify("x1", "c1"));
            }
        }

        [Fact]
        public void XadesSignatureOfAFileIsStoredAsASignatureFile()
        {
            string vTmp = Tools.NewFolder();
            string vPfx = NewPfx(vTmp);
            using (SoapServer vServer = Serve(vPfx, () => new object[] { "FileName", "f.xml", "img", Encoding.UTF8.GetBytes("<a>1</a>") }))
            {
                Assert.True(new PdfSign("", vTmp).XadesSign("x1", "c1"));
                Assert.Single(vServer.Calls, c => c.Proc == "SYFiles_Update2");
            }
        }

        [Fact]
        public void PdfSignatureVerifiesUntilTheDocumentChanges()
        {
            string vTmp = Tools.NewFolder();
            string vPfx = NewPfx(vTmp);
            MemoryStream vOut = new MemoryStream();
            Document vDoc = new Document();
            PdfWriter.GetInstance(vDoc, vOut);
            vDoc.AddTitle("Umowa 100");
            vDoc.Open();
            vDoc.Add(new Paragraph("Umowa"));
            vDoc.Close();
            byte[] vImg = vOut.ToArray();
            using (SoapServer vServer = Serve(vPfx, () => new object[] { "FileName", "a.pdf", "img", vImg }))
            {
                PdfSign vSign = new PdfSign("", vTmp);
                Assert.True(vSign.Sign("p1", "c1"));
                // The update call cannot carry the signed bytes yet; the signed file stays in the
                // temporary folder.
                Assert.Single(vServer.Calls, c => c.Proc == "SYFiles_Update2");
                vImg = File.ReadAllBytes(Directory.GetFiles(vTmp, "*.pdf").Single());
                Assert.Equal("Test\r\n", vSign.SignVerify("p1", "c1"));
                Assert.True(vSign.IsVeryfity);

                Encoding vLatin1 = Encoding.GetEncoding(28591);
                vImg = vLatin1.GetBytes(vLatin1.GetString(vImg).Replace("Umowa 100", "Umowa 900"));
                Assert.StartsWith("DOKUMENT ZMIENIONY PO PODPISANIU", vSign.SignVerify("p1", "c1"));
                Assert.False(vSign.IsVeryfity);

                // Signed again after the change: the new signature holds, the first one still fails.
                string[] vBefore = Directory.GetFiles(vTmp, "*.pdf");
                Assert.True(vSign.Sign("p1", "c1"));
                vImg = File.ReadAllBytes(Directory.GetFiles(vTmp, "*.pdf").Except(vBefore).Single());
                Assert.Equal("DOKUMENT ZMIENIONY PO PODPISANIU\r\nTest\r\nTest\r\n", vSign.SignVerify("p1", "c1"));
                Assert.False(vSign.IsVeryfity);
            }
        }
    }
}
