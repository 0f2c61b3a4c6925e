/*
 * Signs and verifies files stored as dtSYFiles records, using the file extension to pick PDF or
 * XML handling. The constructor assigns process-wide settings (the messaging assembly and the SQL
 * connection string) and the temp folder, so it must run before any database call. Sign and
 * SignVerify dispatch on the extension: PDFs are signed with PDFTech and checked with iTextSharp,
 * other files are loaded as XML and given an enveloped XML-DSig signature, and XadesSign and
 * XadesVerifySign handle detached XAdES signatures. A dtSYS_Certyficate record's store type picks
 * how the certificate is found, and signed output is saved as a new record or written over the
 * source record.
 */
using System;

namespace Bramero.Base.Tools
{
    public class PdfSign
    {
        /// <summary>
        /// Written only by SignVerifyPDF. It is reset to false on every call and becomes true only
        /// when the PDF has at least one signature and every one passes its data check. It is
        /// instance state, so it reflects only the most recent call.
        /// </summary>
        public bool IsVeryfity;

        /// <summary>
        /// Folder for the temporary files written while signing and verifying. XadesVerifySign
        /// expects it to be the same folder that XadesSign used.
        /// </summary>
        private string TMPPath = "";
        /// <summary>
        /// Both settings are assigned through type names, not this instance, so each new instance
        /// replaces them for all code in the process that reads them.
        /// </summary>
        public PdfSign(string vConnectionString, string vTMPPath)
        {
            Bramero.Tools.Messaging.Messages.MyAssembly = System.Reflection.Assembly.GetEntryAssembly();
            Bramero.Base.Configuration.Configure.ConnectionStringMSSQL = vConnectionString;
            TMPPath = vTMPPath;
        }
        /// <summary>
        /// Returns false when either record is missing. For a file ending in .pdf (in any letter
        /// case) it returns SignPDF's result. For any other file it returns true once xmlSign
        /// finishes, and any exception from xmlSign goes to the caller.
        /// </summary>
        public bool Sign(string vFileID2, string vCertyficateID, bool vOverwrite = false)
        {
            var cert = Base.Data.dtSYS_Certyficate.DB_GetByID(vCertyficateID);
            var file = Base.Data.dtSYFiles.DB_GetByID2(vFileID2);
            if (cert != null && file != null)
            {
                if (System.IO.Path.GetExtension(file.F_FileName).ToLower() == ".pdf")
                {
                    // Blank or zero record fields are replaced with defaults: an empty store type
                    // becomes Store, empty texts become "", and a zero width, height or font size
                    // becomes 333, 133 or 8. An empty colour becomes "Red". Left and top map 0 to
                    // 0, so they pass through unchanged. For example, width 0 and height 50 give a
                    // box 333 wide and 50 high.
                    return SignPDF(vFileID2, string.IsNullOrEmpty(cert.F_StoreType) ? eCertificateStore.Store : cert.F_StoreType_, cert.F_CAName, string.IsNullOrEmpty(cert.F_pwd) ? "" : cert.F_pwd, string.IsNullOrEmpty(cert.F_SignReason) ? "" : cert.F_SignReason, string.IsNullOrEmpty(cert.F_SignContactInfo) ? "" : cert.F_SignContactInfo, string.IsNullOrEmpty(cert.F_SignLocation) ? "" : cert.F_SignLocation, string.IsNullOrEmpty(cert.F_SignCaption) ? "" : cert.F_SignCaption, string.IsNullOrEmpty(cert.F_SignText) ? "" : cert.F_SignText, cert.F_SignLeft == 0 ? 0 : cert.F_SignLeft, cert.F_SignTop == 0 ? 0 : cert.F_SignTop, cert.F_SignWidth == 0 ? 333 : cert.F_SignWidth, cert.F_SignHeight == 0 ? 133 : cert.F_SignHeight, cert.F_SignFontSize == 0 ? 8 : cert.F_SignFontSize, string.IsNullOrEmpty(cert.F_SignFontColor) ? "Red" : cert.F_SignFontColor, vOverwrite);
                }
                else
                {
                    // The record's store type goes to xmlSign as it is, without the empty-to-Store
                    // default used for PDFs.
                    xmlSign(file, cert, vOverwrite);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns "" when the file record is missing. For PDFs the certificate id is ignored and
        /// the result is the signer-name text from SignVerifyPDF. For other files it is the
        /// certificate's F_CAName when the XML signature checks out.
        /// </summary>
        public string SignVerify(string fileID2, string vCertyficateID)
        {
            var file = Base.Data.dtSYFiles.DB_GetByID2(fileID2);

            if (file != null)
            {
                if (System.IO.Path.GetExtension(file.F_FileName).ToLower() == ".pdf")
                {
                    return SignVerifyPDF(file);
                }
                else
                {
                    // If this record is missing, reading its store type inside SignVerifyXML
                    // throws within that method's try block. No key is found, so the check fails
                    // and the result is "".
                    var cert = Base.Data.dtSYS_Certyficate.DB_GetByID(vCertyficateID);
                    return SignVerifyXML(file, cert);
                }
            }
            return "";
        }
        /// <summary>
        /// Returns true only when a certificate was resolved and the signed PDF was saved and
        /// stored. A missing file record, an unresolved certificate or a failed save each return
        /// false.
        /// </summary>
        public bool SignPDF(string vFileID2, eCertificateStore vStoreType, string vCertificateLocate, string vCertificatePassword, string Reason, string ContactInfo, string Location, string Caption, string Text, int x, int y, int width, int height, int FontSize, string FontColor, bool vOverwrite = false)
        {
            bool result = false;
            PDFTech.PDFDocument.License = "YOUR-PDFTECH-LICENSE-KEY";

            // The GUID's hyphens become underscores. The same id names the temp file and, when not
            // overwriting, becomes F_FileID2 of the new record.
            string idOut = Guid.NewGuid().ToString().Replace('-','_');
            string tempAssemlyOut = System.IO.Path.Combine(TMPPath, string.Format("{0}.pdf", idOut));
            // Records the temp output path in the error table as a trace entry before any signing
            // work starts.
            _ = Bramero.Base.Data.dtSYS_Errors.DB_Add("PdfSign.Sign 1", "", tempAssemlyOut);

            // Makes sure the temp folder exists so that nOut.Save can write to the path.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(tempAssemlyOut));
            // The document is tied to the temp output path from the start, and Save later writes
            // there. Any pages it holds are cleared before the stored PDF is loaded.
            var nOut = new PDFTech.PDFDocument(tempAssemlyOut);
            if (nOut.Pages.Count > 0)
                nOut.Pages.Clear();

            var file = Base.Data.dtSYFiles.DB_GetByID2(vFileID2);
            if (file != null)
            {
                // The stored PDF bytes are copied into a memory stream for LoadPdf.
                byte[] imgo = file.F_img;
                var mstream = new System.IO.MemoryStream();
                mstream.Write(imgo, 0, imgo.Length);

                nOut.LoadPdf(mstream);

                // The signature is always placed on the first page, at index 0.
                nOut.SetCurrentPage(0);
                var page = nOut.CurrentPage;
                System.Security.Cryptography.X509Certificates.X509Certificate2 findCertificateSGW = null;
                try
                {
                    // For pfxFile, F_CAName is the PFX path and the password opens it. For Store,
                    // the name is looked up by common name. For dbFile and any other value, no
                    // certificate is set. An exception while loading also leaves it null, which
                    // skips signing.
                    switch (vStoreType)
                    {
                        case eCertificateStore.pfxFile:
                            findCertificateSGW = new System.Security.Cryptography.X509Certificates.X509Certificate2(vCertificateLocate, vCertificatePassword);
                            break;
                        case eCertificateStore.Store:
                            findCertificateSGW = FindCertificate(vCertificateLocate);
                            break;
                        case eCertificateStore.dbFile:
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {

                }

                if (findCertificateSGW != null)
                {
                    PDFTech.PDFDigitalSignature anotation = nOut.AddSignature(findCertificateSGW, page, new System.Drawing.RectangleF(x, y, width, height));
                    anotation.Reason = Reason;
                    anotation.Box.Inflate(20, 20);
                    anotation.ContactInfo = ContactInfo;
                    anotation.Location = Location;
                    anotation.Caption = Caption;
                    // FromHtml accepts both colour names such as "Red" and hex forms such as
                    // "#FF0000".
                    anotation.SetFont("Helvetica", FontSize, PDFTech.PDFFontStyles.Normal, PDFTech.Charset.Default, System.Drawing.ColorTranslator.FromHtml(FontColor));
                    anotation.Text = Text;
                    // The Print flag is added to the existing flags so the signature's appearance
                    // also shows up when the page is printed.
                    anotation.Flags = anotation.Flags | PDFTech.AnnotationFlag.Print;

                    // Save writes to tempAssemlyOut. The signed bytes are then read back from that
                    // file to be stored in the database.
                    if (nOut.Save())
                    {

                        using (var stream = new System.IO.FileStream(tempAssemlyOut, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            var imgi = new byte[stream.Length];
                            stream.Read(imgi, 0, (int)stream.Length);
                            // Overwrite replaces the bytes and size of the source record, keeping
                            // its id and retagging it PDF_SIGNED. Otherwise a new record with id
                            // idOut and the same file name is added.
                            if (vOverwrite)
                            {
                                file.F_FileSize = int.Parse(stream.Length.ToString());
                                file.F_img = imgi;
                                file.F_TableName = "PDF_SIGNED";
                                file.DB_Update2();
                            }
                            else
                            {
                                var nFile = new Base.Data.dtSYFiles()
                                {
                                    F_FileID2 = idOut,
                                    F_FileName = file.F_FileName,
                                    F_img = imgi,
                                    F_FileSize = int.Parse(stream.Length.ToString()),
                                    F_TableName = "PDF_SIGNED",
                                    F_ID = "",
                                    F_FileContentType = "",
                                    F_Alt = "",
                                    F_Description = "",
                                };
                                _ = nFile.DB_Update2();
                            }
                        }
                        result = true;
                    }
                    else
                    {
                        // The library's file name and error text go into two separate log entries,
                        // and the result stays false.
                        _ = Bramero.Base.Data.dtSYS_Errors.DB_Add("PdfSign.Sign 3a", nOut.FileName, "");
                        _ = Bramero.Base.Data.dtSYS_Errors.DB_Add("PdfSign.Sign 3b", "", nOut.Error);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns null when the file is null or the PDF has no signatures. Otherwise it returns
        /// one line per signature name, with a warning line before each signer whose data check
        /// fails. For example, with signer A passing and B failing, the text is "A", the warning,
        /// then "B", and IsVeryfity ends false.
        /// </summary>
        public string SignVerifyPDF(Base.Data.dtSYFiles file)
        {
            string dest2 = null;
            // Reset first so a result from an earlier call cannot carry over.
            IsVeryfity = false;
            if (file != null)
            {
                var id = Guid.NewGuid().ToString();
                string myTempFileName = System.IO.Path.Combine(TMPPath, string.Format("{0}.pdf", id));
                byte[] img = file.F_img;
                var myTempFile = new System.IO.FileStream(myTempFileName, System.IO.FileMode.Create);
                myTempFile.Write(img, 0, img.Length);
                myTempFile.Close();
                // The signature fields are read straight from the in-memory bytes of the record.
                iTextSharp.text.pdf.AcroFields af = new iTextSharp.text.pdf.PdfReader(file.F_img).AcroFields;
                // PDF文件负责签名所有的名字列表
                System.Collections.Generic.IList<string> names = af.GetSignatureNames();
                // With no signatures, IsVeryfity stays false and the method returns null.
                if (names.Count > 0)
                {
                    // The document is verified only when every signature is.
                    IsVeryfity = true;
                    // 每一个签名
                    foreach (string element in names)
                    {
                        // 判断证书覆盖整个文件还是文件的一部分
                        bool fildCover = af.SignatureCoversWholeDocument(element);

                        // 取得签名域
                        iTextSharp.text.pdf.PdfPkcs7 pk = af.VerifySignature(element);

                        var cal = pk.SignDate;
                        var pkc = pk.Certificates;

                        // If any one signature fails this check, the whole document is marked
                        // unverified, while the remaining names are still listed.
                        bool _signDataOk = pk.Verify(); // Validity of document data
                        if (_signDataOk == false)
                        {
                            dest2 += $"DOKUMENT ZMIENIONY PO PODPISANIU\r\n{pk.SignName}\r\n";
                            IsVeryfity = false;
                        }
                        else
                        {
                            dest2 += $"{pk.SignName}\r\n";
                        }
                    }
                }
            }
            return dest2;
        }
        /// <summary>
        /// Loads the stored bytes as XML, appends an enveloped signature through SignXml, and
        /// stores the re-serialized document tagged XML_SIGNED. Like SignPDF, it either overwrites
        /// the source record or adds a new one under the GUID id.
        /// </summary>
        private void xmlSign(Base.Data.dtSYFiles file, Base.Data.dtSYS_Certyficate cer, bool vOverwrite)
        {
            string id = Guid.NewGuid().ToString().Replace('-', '_');
            var fileName = System.IO.Path.Combine(TMPPath, string.Format("{0}.xml", id));
            byte[] img = file.F_img;
            var mstream = new System.IO.MemoryStream();
            mstream.Write(img, 0, img.Length);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // Write leaves the stream at its end, so the stream is rewound here or Load would find
            // no content.
            mstream.Position = 0;
            // Set before Load so whitespace nodes are kept. The signature digest covers them, so
            // SignVerifyXML loads the document the same way.
            doc.PreserveWhitespace = true;
            doc.Load(mstream);
            System.Security.Cryptography.X509Certificates.X509Certificate2 findCertificateSGW = null;
            try
            {
                switch (cer.F_StoreType_)
                {
                    case eCertificateStore.pfxFile:
                        findCertificateSGW = new System.Security.Cryptography.X509Certificates.X509Certificate2(cer.F_CAName, cer.F_pwd);
                        break;
                    case eCertificateStore.Store:
                        findCertificateSGW = FindCertificate(cer.F_CAName);
                        break;
                    case eCertificateStore.dbFile:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

            }

            // SignXml throws when no certificate was resolved, so an unresolved certificate makes
            // the call fail here and the error reaches Sign's caller.
            SignXml(doc, findCertificateSGW);


            var mstreamo = new System.IO.MemoryStream();
            doc.Save(mstreamo);
            mstreamo.Flush();
            // The stream is rewound after Save so the full serialized document can be copied into
            // imgo.
            mstreamo.Position = 0;
            byte[] imgo = new byte[mstreamo.Length];
            mstreamo.Read(imgo, 0, (int)mstreamo.Length);
            if (vOverwrite)
            {
                file.F_FileSize = Convert.ToInt32(mstreamo.Length.ToString());
                file.F_img = imgo;
                file.F_TableName = "XML_SIGNED";
                file.DB_Update2();
            }
            else
            {
                var nFile = new Base.Data.dtSYFiles()
                {
                    F_FileID2 = id,
                    F_FileName = file.F_FileName,
                    F_img = imgo,
                    F_FileSize = int.Parse(mstreamo.Length.ToString()),
                    F_TableName = "XML_SIGNED",
                    F_ID = "",
                    F_FileContentType = "",
                    F_Alt = "",
                    F_Description = "",
                };
                _ = nFile.DB_Update2();
            }
        }
        // Sign an XML document.
        public void SignXml(System.Xml.XmlDocument xmlDoc, System.Security.Cryptography.X509Certificates.X509Certificate2 x509)
        {
            // Check arguments.
            if (xmlDoc == null)
                throw new ArgumentException("xmlDoc");
            // An explicit cast follows, so a private key of any other RSA implementation raises
            // InvalidCastException.
            if (x509 == null)
                throw new ArgumentException("Key");

            System.Security.Cryptography.RSACryptoServiceProvider certPrivKey = (System.Security.Cryptography.RSACryptoServiceProvider)x509.PrivateKey;

            // Create a SignedXml object.
            System.Security.Cryptography.Xml.SignedXml signedXml = new System.Security.Cryptography.Xml.SignedXml(xmlDoc)
            {

                // Add the key to the SignedXml document.
                SigningKey = certPrivKey
            };

            // Create a reference to be signed.
            System.Security.Cryptography.Xml.Reference reference = new System.Security.Cryptography.Xml.Reference();
            // An empty Uri refers to the whole containing document. The enveloped transform then
            // removes the Signature element before digesting, so appending that element afterwards
            // does not break the digest.
            reference.Uri = "";
            reference.AddTransform(new System.Security.Cryptography.Xml.XmlDsigEnvelopedSignatureTransform());

            // Add the reference to the SignedXml object.
            signedXml.AddReference(reference);

            // Create a KeyInfo node.
            System.Security.Cryptography.Xml.KeyInfo keyInfo = new System.Security.Cryptography.Xml.KeyInfo();
            // Only the RSA public key value (modulus and exponent) is placed in KeyInfo. The
            // certificate itself is not included.
            keyInfo.AddClause(new System.Security.Cryptography.Xml.RSAKeyValue((System.Security.Cryptography.RSA)certPrivKey));

            signedXml.KeyInfo = keyInfo;

            // Compute the signature.
            signedXml.ComputeSignature();

            // Get the XML representation of the signature and save
            // it to an XmlElement object.
            System.Xml.XmlElement xmlDigitalSignature = signedXml.GetXml();

            // Append the element to the XML document.
            xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));

        }
        /// <summary>
        /// Loads the XML the same way xmlSign does and resolves the certificate from the record. It
        /// returns F_CAName when the signature checks out and "" when it does not. The no-signature
        /// exception from verifyXML goes to the caller.
        /// </summary>
        private string SignVerifyXML(Base.Data.dtSYFiles file, Base.Data.dtSYS_Certyficate cer)
        {
            byte[] img = file.F_img;
            var mstream = new System.IO.MemoryStream();
            mstream.Write(img, 0, img.Length);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            mstream.Position = 0;
            doc.PreserveWhitespace = true;
            doc.Load(mstream);
            System.Security.Cryptography.X509Certificates.X509Certificate2 findCertificateSGW = null;
            try
            {
                switch (cer.F_StoreType_)
                {
                    case eCertificateStore.pfxFile:
                        findCertificateSGW = new System.Security.Cryptography.X509Certificates.X509Certificate2(cer.F_CAName, cer.F_pwd);
                        break;
                    case eCertificateStore.Store:
                        findCertificateSGW = FindCertificate(cer.F_CAName);
                        break;
                    case eCertificateStore.dbFile:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

            }

            // A false result here covers both a bad signature and a certificate that could not be
            // resolved.
            if (verifyXML(doc, findCertificateSGW))
            {
                if (cer == null)
                {
                    return ".";
                }
                return cer.F_CAName;
            }
            return "";
        }
        /// <summary>
        /// Only the first matching Signature element is checked. CheckSignature with true checks
        /// only the cryptographic signature against the certificate's key and does not validate the
        /// certificate chain.
        /// </summary>
        private bool verifyXML(System.Xml.XmlDocument Doc, System.Security.Cryptography.X509Certificates.X509Certificate2 Key)
        {
            // Check arguments.
            if (Doc == null)
                throw new ArgumentException("Doc");

            // Create a new SignedXml object and pass it
            // the XML document class.
            System.Security.Cryptography.Xml.SignedXml signedXml = new System.Security.Cryptography.Xml.SignedXml(Doc);

            // Find the "Signature" node and create a new
            // XmlNodeList object.
            System.Xml.XmlNodeList nodeList = Doc.GetElementsByTagName("Signature");
            // GetElementsByTagName matches the qualified name, so a signature written with a ds:
            // prefix is only found by this second lookup.
            if (nodeList.Count <= 0)
            {
                nodeList = Doc.GetElementsByTagName("ds:Signature");
            }
            // Throw an exception if no signature was found.
            if (nodeList.Count <= 0)
            {
                throw new System.Security.Cryptography.CryptographicException("Verification failed: No Signature was found in the document.");
            }

            // Load the first <signature> node.
            signedXml.LoadXml((System.Xml.XmlElement)nodeList[0]);

            // Check the signature and return the result.
            if (Key == null)
            {
                // The signature node is loaded first, so a document with no signature still throws
                // even when no key is available.
                return false;
            }

            return signedXml.CheckSignature(Key, true);
        }
        /// <summary>
        /// Writes the source bytes to TMPPath under their stored file name, deleting any file
        /// already there, and points the reference at that path. The result is a detached signature
        /// stored as a separate record. Every failure, including a null certificate or file, is
        /// caught and returns false.
        /// </summary>
        public bool XadesSign(string vFileID2, string vCertyficateID, bool vOverwrite = false)
        {
            bool result = false;
            try
            {
                var cert = getCertificate(vCertyficateID);
                var file = Base.Data.dtSYFiles.DB_GetByID2(vFileID2);

                var fileName = System.IO.Path.Combine(TMPPath, file.F_FileName);
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.CreateNew))
                {
                    fs.Write(file.F_img, 0, file.F_img.Length);
                    fs.Flush();
                }

                var signedXml = new Microsoft.Xades.XadesSignedXml();
                System.Security.Cryptography.Xml.Reference reference = new System.Security.Cryptography.Xml.Reference();

                reference.Uri = fileName;

                // Only files ending in .xml get canonicalized before digesting. Other files are
                // digested as raw bytes.
                if (reference.Uri.ToLower().EndsWith(".xml"))
                {
                    reference.AddTransform(new System.Security.Cryptography.Xml.XmlDsigC14NTransform());
                }


                signedXml.AddReference(reference);

                // The cast requires an RSACryptoServiceProvider key, and any other key type throws
                // into the outer catch.
                System.Security.Cryptography.RSACryptoServiceProvider key = (System.Security.Cryptography.RSACryptoServiceProvider)cert.PrivateKey;
                signedXml.SigningKey = key;

                System.Security.Cryptography.Xml.KeyInfo keyInfo = new System.Security.Cryptography.Xml.KeyInfo();
                // Unlike SignXml, this KeyInfo carries the certificate as well. XadesVerifySign
                // reads the signer from this X509Data clause.
                keyInfo.AddClause(new System.Security.Cryptography.Xml.KeyInfoX509Data(cert));
                keyInfo.AddClause(new System.Security.Cryptography.Xml.RSAKeyValue(key));

                signedXml.KeyInfo = keyInfo;

                // An exception while building the qualifying properties is caught, and signing
                // then goes on without adding the XAdES object.
                try
                {

                    signedXml.Signature.Id = Guid.NewGuid().ToString();
                    // Create the XadesObject and add it to the signature
                    Microsoft.Xades.XadesObject xadesObject = new Microsoft.Xades.XadesObject();
                    xadesObject.Id = "XadesObject";
                    // The target is "#" plus the GUID set as the signature id, which ties the
                    // qualifying properties to this Signature element.
                    xadesObject.QualifyingProperties.Target = "#" + signedXml.Signature.Id;
                    // Add the certificate as signed property
                    Microsoft.Xades.Cert xadesSignedCert = new Microsoft.Xades.Cert();
                    xadesSignedCert.IssuerSerial.X509IssuerName = cert.IssuerName.Name;
                    xadesSignedCert.IssuerSerial.X509SerialNumber = cert.SerialNumber;
                    // GetCertHash returns a SHA-1 hash of the certificate, which matches the
                    // algorithm declared here.
                    xadesSignedCert.CertDigest.DigestMethod.Algorithm = "http://www.w3.org/2000/09/xmldsig#sha1";
                    xadesSignedCert.CertDigest.DigestValue = cert.GetCertHash();
                    xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.SigningCertificate.CertCollection.Add(xadesSignedCert);
                    // Set the signing time
                    xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.SigningTime = System.DateTime.Now;
                    xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignaturePolicyIdentifier.SignaturePolicyImplied = true;
                    signedXml.AddXadesObject(xadesObject);
                }
                catch (Exception ex)
                {
                }


                // Must run after every reference, key and XAdES object has been added, because
                // they all go into the signed content.
                signedXml.ComputeSignature();

                //  Set a new GUID for the signature value ID.
                signedXml.SignatureValueId = Guid.NewGuid().ToString();

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.PreserveWhitespace = true;
                // Only the Signature element is serialized, so the stored output holds the
                // signature without the signed data.
                doc.LoadXml(signedXml.GetXml().OuterXml);

                // The output name appends .xades to the full name, so "a.xml" becomes
                // "a.xml.xades".
                var fileNameOut = $"{fileName}.xades";

                using (System.IO.MemoryStream fs = new System.IO.MemoryStream())
                {
                    doc.Save(fs);
                    fs.Flush();
                    fs.Position = 0;
                    byte[] img = new byte[fs.Length];
                    fs.Read(img, 0, (int)fs.Length);

                    // F_OrgFileID links the signature back to the source record, and
                    // XadesVerifySign follows this link. The record starts out marked verified and
                    // stores the certificate subject as the signer name.
                    var nFile = new Base.Data.dtSYFiles()
                    {
                        F_FileID2 = Guid.NewGuid().ToString(),
                        F_FileName = System.IO.Path.GetFileName(fileNameOut),
                        F_img = img,
                        F_FileSize = Convert.ToInt32(fs.Length),
                        F_TableName = "XADES_SIGNED",
                        F_ID = "",
                        F_FileContentType = "",
                        F_Alt = "",
                        F_Description = "",

                        F_OrgFileID = file.F_FileID2,
                        F_IsSignature = true,
                        F_IsSignatureVeryfity = true,
                        F_SignatureName = cert.Subject,
                        F_CreateDate = System.DateTime.Now,
                    };
                    _ = nFile.DB_Update2();
                }
                result = true;



            }
            catch (Exception ex)
            {

            }
            return result;
        }
        /// <summary>
        /// Returns false when the record has no F_OrgFileID or when any step throws. Both files are
        /// written to TMPPath under their stored names because the signature's reference names the
        /// source file by its full temp path, so the source must reappear at the same path it had
        /// at signing.
        /// </summary>
        public bool XadesVerifySign(string vFileID2)
        {
            bool result = false;
            try
            {
                var fileSign = Base.Data.dtSYFiles.DB_GetByID2(vFileID2);
                Base.Data.dtSYFiles file;
                if (fileSign.F_OrgFileID != null && fileSign.F_OrgFileID.Length > 0)
                {
                    file = Base.Data.dtSYFiles.DB_GetByID2(fileSign.F_OrgFileID);
                }
                else
                {
                    return false;
                }
                var fileName = System.IO.Path.Combine(TMPPath, fileSign.F_FileName);
                var fileNameOrg = System.IO.Path.Combine(TMPPath, file.F_FileName);
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.CreateNew))
                {
                    fs.Write(fileSign.F_img, 0, fileSign.F_img.Length);
                    fs.Flush();
                }
                if (System.IO.File.Exists(fileNameOrg))
                {
                    System.IO.File.Delete(fileNameOrg);
                }
                using (System.IO.FileStream fs = new System.IO.FileStream(fileNameOrg, System.IO.FileMode.CreateNew))
                {
                    fs.Write(file.F_img, 0, file.F_img.Length);
                    fs.Flush();
                }

                // Load the XML document
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.Load(fileName);

                // Create a new signed and verify it
                var signedXml = new Microsoft.Xades.XadesSignedXml(xmlDoc.DocumentElement);
                // The first lookup uses the qualified name. The namespace-aware lookup finds a
                // prefixed Signature. If neither finds one, nl[0] is null, LoadXml throws and the
                // result is false.
                var nl = xmlDoc.GetElementsByTagName("Signature");
                if (nl.Count == 0)
                {
                    nl = xmlDoc.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#");
                }
                signedXml.LoadXml((System.Xml.XmlElement)nl[0]);

                // XOR clears the ValidateAgainstSchema bit from AllChecks, so every other check
                // still runs.
                Microsoft.Xades.XadesCheckSignatureMasks xadesMasks = Microsoft.Xades.XadesCheckSignatureMasks.AllChecks ^ Microsoft.Xades.XadesCheckSignatureMasks.ValidateAgainstSchema;
                // The signer is taken from the first certificate of the first X509Data clause.
                // First throws when there is none, which leaves the record unchanged and returns
                // false.
                var signCer = (System.Security.Cryptography.X509Certificates.X509Certificate)System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<System.Security.Cryptography.Xml.KeyInfoX509Data>(signedXml.KeyInfo)).Certificates[0];
                fileSign.F_SignatureName = signCer.Subject;
                result = signedXml.XadesCheckSignature(xadesMasks);

                // The record is updated with the outcome even when the check fails.
                fileSign.F_IsSignatureVeryfity = result;
                fileSign.DB_Update2();
            }
            catch (Exception ex)
            {

            }
            return result;
        }

        /// <summary>
        /// In every switch shown here, dbFile and unknown values resolve to no certificate. pfxFile
        /// reads F_CAName as a file path with F_pwd as its password, and Store looks up F_CAName by
        /// common name.
        /// </summary>
        public enum eCertificateStore
        {
            dbFile,
            pfxFile,
            Store
        }

        /// <summary>
        /// Returns null when the record lookup or certificate loading throws.
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 getCertificate(string vCertificateFileID2)
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 result = null;

            try
            {
                var cert = Base.Data.dtSYS_Certyficate.DB_GetByID(vCertificateFileID2);
                result = getCertificate(cert);
            }
            catch (Exception ex)
            {

            }
            return result;
        }
        /// <summary>
        /// Uses the same store-type rules as the switches in SignPDF, xmlSign and SignVerifyXML. A
        /// null record throws inside the try block and yields null.
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 getCertificate(Base.Data.dtSYS_Certyficate vCertificate)
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 result = null;

            try
            {
                switch (vCertificate.F_StoreType_)
                {
                    case eCertificateStore.pfxFile:
                        result = new System.Security.Cryptography.X509Certificates.X509Certificate2(vCertificate.F_CAName, vCertificate.F_pwd);
                        break;
                    case eCertificateStore.Store:
                        result = FindCertificate(vCertificate.F_CAName);
                        break;
                    case eCertificateStore.dbFile:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

            }
            return result;
        }
        /// <summary>
        /// Searches the personal store at the given location, then once at CurrentUser if nothing
        /// matched. The recursion stops there because CurrentUser is never searched again.
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 FindCertificate(string vCertificateName, System.Security.Cryptography.X509Certificates.StoreLocation vStoreLocation = System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine)
        {
            System.Security.Cryptography.X509Certificates.X509Store objX509Store = new System.Security.Cryptography.X509Certificates.X509Store(vStoreLocation);
            objX509Store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);

            System.Security.Cryptography.X509Certificates.X509Certificate2Collection fcollection = objX509Store.Certificates;

            System.Security.Cryptography.X509Certificates.X509Certificate2 fcollect = null;

            foreach (var fc in fcollection)
            {
                // A plain substring test, so "CN=Ann" also matches a subject containing "CN=Anna".
                // The first match in store order wins, and validity dates and private keys are not
                // looked at.
                if (fc.Subject.IndexOf(String.Format("CN={0}", vCertificateName)) != -1)
                {
                    fcollect = fc;
                    break;
                }
            }
            objX509Store.Close();

            if (fcollect == null && vStoreLocation != System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser)
            {
                fcollect = FindCertificate(vCertificateName, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            }

            return fcollect;
        }

    }
}
