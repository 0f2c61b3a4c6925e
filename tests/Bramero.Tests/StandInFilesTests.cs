/*
 * Tests the dtSYFiles file store and the controls built on it, starting from a helper that saves a
 * record together with its content. The tests read files back with and without their bytes. They
 * render six file controls and count the links and size labels. They post crop events that leave
 * an image in two linked records. They sign stored PDF and XML files with a certificate made by
 * openssl and registered through a stored procedure. Each file gets a new GUID name, so records
 * from other runs never match.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Web.UI;
using System.Xml;
using Bramero.Base.Controls;
using Bramero.Base.Controls_v4;
using Bramero.Base.Data;
using Bramero.Base.Tools;
using Xunit;

namespace Bramero.Tests
{
    public class StandInFilesTests
    {
        // Stores a file with its content, as the upload does.
        private static dtSYFiles Save(string vName, byte[] vData, string vType = "text/plain", int vWidth = 0, int vHeight = 0)
        {
            StandIn.Use();
            // The size argument is the byte count, so the five-byte array reads back with size 5.
            // Width and height are passed only for images, as in the 200 by 100 crop test.
            return dtSYFiles.DB_Update2(null, vName, vData.Length, vType, vData, "T", "1", "", "", "", 0, "u1", vWidth, vHeight, DateTime.MinValue, null, null, false, false, null, false);
        }

        [Fact]
        public void FilesAreSavedAndReadBackWithAndWithoutTheirContent()
        {
            // Values at both ends of the byte range show that the content comes back unchanged.
            byte[] vData = { 0, 1, 2, 250, 255 };
            dtSYFiles vSaved = Save(Guid.NewGuid() + ".bin", vData);
            Assert.Equal(vData, dtSYFiles.DB_GetByID2(vSaved.F_FileID2).F_img);
            // This read leaves F_img null but still fills in the name and size.
            dtSYFiles vLight = dtSYFiles.DB_GetByID2WithoutData(vSaved.F_FileID2);
            Assert.Null(vLight.F_img);
            Assert.Equal(vSaved.F_FileName + " 5", vLight.F_FileName + " " + vLight.F_FileSize);
            vLight.F_Description = "d";
            // Saving a record that was read without data must keep the stored bytes, as the next
            // read shows.
            vLight.DB_Update2();
            dtSYFiles vAgain = dtSYFiles.DB_GetByID2(vSaved.F_FileID2);
            Assert.Equal(vData, vAgain.F_img);
            Assert.Equal("d", vAgain.F_Description);
        }

        [Fact]
        public void FileControlsShowAStoredFileInAPage()
        {
            // 2048 zero bytes divided by 1024 gives the label "[2.00&nbsp;KB]" counted below.
            string vID = Save(Guid.NewGuid() + ".pdf", new byte[2048]).F_FileID2;
            dtSYFiles vFile = dtSYFiles.DB_GetByID2WithoutData(vID);
            string vHtml = WebForm.Run(p =>
            {
                p.Form1.Controls.Add(new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1" });
                p.Form1.Controls.Add(new GalroZaFile { ID = "f1", GetFilePage = "GetFile.aspx?O=D", GalroZaValue = vID });
                p.Form1.Controls.Add(new GalroZaFile2 { ID = "f2", GetFilePage = "GetFile.aspx?O=D", GalroZaValue = vID });
                p.Form1.Controls.Add(new GalroZaFile3 { ID = "f3", GetFilePage = "GetFile.aspx?O=D", GalroZaValue = vID });
                GalroZaFileMulti vMulti = new GalroZaFileMulti { ID = "f4", GetFilePage = "GetFile.aspx?O=D", GalroZaValue = vID };
                vMulti.ItemAdd(new GalroZaFileMultiValue { name = vFile.F_FileName, fileID = vFile.F_FileID2, fileSize = vFile.F_FileSize.ToString() });
                // The v4 controls get their options through fileData and their files through
                // ItemAdd, not through GalroZaValue.
                v4File vV4 = new v4File { ID = "f5", GetFilePage = "GetFile.aspx?O=D", fileData = v4FileOptions.GetFIData("f5", "'u'", "", false) };
                vV4.ItemAdd(new v4FileValue { name = vFile.F_FileName, fileID = vFile.F_FileID2, fileSize = vFile.F_FileSize.ToString() });
                v4FileMulti vV4Multi = new v4FileMulti { ID = "f6", GetFilePage = "GetFile.aspx?O=D", fileData = v4FileMultiOptions.GetFIMData("f6", "'u'", "", false) };
                vV4Multi.ItemAdd(new v4FileMultiValue { name = vFile.F_FileName, fileID = vFile.F_FileID2, fileSize = vFile.F_FileSize.ToString() });
                p.Form1.Controls.Add(vMulti);
                p.Form1.Controls.Add(vV4);
                p.Form1.Controls.Add(vV4Multi);
            });
            // Splitting on the token gives one more piece than there are matches. For example,
            // "a>x</a>b>x</a>" split on ">x</a>" gives 3 pieces, so 2 matches.
            Func<string, int> vCount = t => vHtml.Split(new[] { t }, StringSplitOptions.None).Length - 1;
            // All six controls link the file name, but only three of them print the size label.
            Assert.Equal(6, vCount(">" + vFile.F_FileName + "</a>"));
            Assert.Equal(3, vCount("[2.00&nbsp;KB]"));
        }

        [Fact]
        public void CropControlsCropAStoredImageIntoItsBigAndSmallRecords()
        {
            // Decodes image bytes and reports them as "WxH", so the stored sizes can be checked
            // against the real pixels.
            Func<byte[], string> vSize = b => { using (Image vImage = Image.FromStream(new MemoryStream(b))) return vImage.Width + "x" + vImage.Height; };
            // The same post and checks run for both crop controls, and the factory builds a new
            // control for each page.
            foreach (Func<Control> vCrop in new Func<Control>[] { () => new GalroZaFileCrop { ID = "c" }, () => new v4FileCrop { ID = "c", fileData = v4FileCropOptions.GetFIData("c", "'u'", "", false) } })
            {
                MemoryStream vPng = new MemoryStream();
                using (Bitmap vBitmap = new Bitmap(200, 100))
                    vBitmap.Save(vPng, ImageFormat.Png);
                string vID = Save(Guid.NewGuid() + ".png", vPng.ToArray(), "image/png", 200, 100).F_FileID2;
                // The crop controls read the posted file id from Request.Form.
                WebForm.Post(p => p.Form1.Controls.Add(vCrop()), "", "c_h", vID, "__EVENTTARGET", "c", "__EVENTARGUMENT", "0$0$50$50$50$50");
                // The record under the posted id ends at 100x100, both in its fields and in its
                // decoded bytes. Its F_FileBigID record links back through F_FileSmallID and holds
                // 50x50.
                dtSYFiles vSmall = dtSYFiles.DB_GetByID2(vID);
                dtSYFiles vBig = dtSYFiles.DB_GetByID2(vSmall.F_FileBigID);
                Assert.Equal("100x100 100x100 " + vID + " 50x50 50x50", vSmall.F_ImgWidth + "x" + vSmall.F_ImgHeight + " " + vSize(vSmall.F_img) + " "
                    + vBig.F_FileSmallID + " " + vBig.F_ImgWidth + "x" + vBig.F_ImgHeight + " " + vSize(vBig.F_img));
            }
        }

        [Fact]
        public void PdfSignSignsStoredFilesWithACertificateRecordAndVerifiesThem()
        {
            string vFolder = Tools.NewFolder();
            // Makes a self-signed RSA key and certificate with CN=Bramero, then packs them into
            // c.pfx with password pw. The -legacy option asks for the older PKCS#12 encryption.
            foreach (string vArgs in new[] { "req -x509 -newkey rsa:2048 -nodes -keyout k.pem -out c.pem -days 2 -subj /CN=Bramero",
                "pkcs12 -export -legacy -in c.pem -inkey k.pem -out c.pfx -passout pass:pw" })
                Process.Start(new ProcessStartInfo("openssl", vArgs) { WorkingDirectory = vFolder, UseShellExecute = false }).WaitForExit();
            MemoryStream vPdf = new MemoryStream();
            // Builds a one-paragraph PDF in memory to sign.
            iTextSharp.text.Document vDoc = new iTextSharp.text.Document();
            iTextSharp.text.pdf.PdfWriter.GetInstance(vDoc, vPdf);
            vDoc.Open();
            vDoc.Add(new iTextSharp.text.Paragraph("Umowa"));
            vDoc.Close();
            StandIn.Use();
            string vCert = Guid.NewGuid().ToString();
            // The certificate record is keyed by a new GUID, with the pfx path and password, and
            // Sign and SignVerify find the certificate through that id.
            DataReader.MSSQL_DB_Update("SYS_Certyficate_Update", new SqlParameter("@CertyficateID", vCert), new SqlParameter("@StoreType", "pfxFile"),
                new SqlParameter("@CAName", Path.Combine(vFolder, "c.pfx")), new SqlParameter("@pwd", "pw"));
            PdfSign vSign = new PdfSign("", vFolder);
            // Finds the signed copy in a table by its file name, or by the id of the original
            // file, which is how the XAdES copy is found.
            Func<string, string, dtSYFiles> vSigned = (t, n) => Array.Find(dtSYFiles.DB_GetByTableName(t), f => f.F_FileName == n || f.F_OrgFileID == n);

            dtSYFiles vFile = Save(Guid.NewGuid() + ".pdf", vPdf.ToArray(), "application/pdf");
            Assert.True(vSign.Sign(vFile.F_FileID2, vCert));
            // PDF verification returns the signer's name followed by CRLF, while XML verification
            // below returns the pfx path.
            Assert.Equal("Bramero\r\n", vSign.SignVerify(vSigned("PDF_SIGNED", vFile.F_FileName).F_FileID2, vCert));
            Assert.True(vSign.IsVeryfity);

            vFile = Save(Guid.NewGuid() + ".xml", Encoding.UTF8.GetBytes("<umowa><strona>A</strona></umowa>"));
            Assert.True(vSign.Sign(vFile.F_FileID2, vCert));
            Assert.Equal(Path.Combine(vFolder, "c.pfx"), vSign.SignVerify(vSigned("XML_SIGNED", vFile.F_FileName).F_FileID2, vCert));
            // The stored file verifies as stored, with no help from this code.
            XmlDocument vStored = new XmlDocument { PreserveWhitespace = true };
            // PreserveWhitespace keeps the text exactly as it was digested. Called with no key,
            // CheckSignature uses the key in the signature's KeyInfo.
            vStored.Load(new MemoryStream(vSigned("XML_SIGNED", vFile.F_FileName).F_img));
            SignedXml vCheck = new SignedXml(vStored);
            vCheck.LoadXml((XmlElement)vStored.GetElementsByTagName("Signature")[0]);
            Assert.True(vCheck.CheckSignature());

            // The XAdES copy is found through its F_OrgFileID, which holds the id of the source
            // XML file.
            Assert.True(vSign.XadesSign(vFile.F_FileID2, vCert));
            string vXades = vSigned("XADES_SIGNED", vFile.F_FileID2).F_FileID2;
            Assert.True(vSign.XadesVerifySign(vXades));
            // Verification also sets the flag on the stored record.
            Assert.True(dtSYFiles.DB_GetByID2(vXades).F_IsSignatureVeryfity);
        }
    }
}
