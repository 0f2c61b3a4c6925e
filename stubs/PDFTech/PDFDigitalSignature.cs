// Stand-in for the commercial PDFTech PDF library, which is not available here: the visible digital
// signature of a PDFDocument. It hands the work to iTextSharp.LGPLv2.Core (PdfStamper.CreateSignature,
// PdfSignatureAppearance, PdfPkcs7): a detached PKCS#7 signature (adbe.pkcs7.detached, SHA-256) made
// with the private key of the X509Certificate2 through System.Security.Cryptography.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.util;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Security;
using Rectangle = iTextSharp.text.Rectangle;

namespace PDFTech
{
    /// <summary>Flags of the signature's widget annotation; the values are the annotation flag bits of the PDF format.</summary>
    [Flags]
    public enum AnnotationFlag
    {
        Print = 4,
    }

    /// <summary>Style of the font of the signature text.</summary>
    [Flags]
    public enum PDFFontStyles
    {
        Normal = 0,
    }

    /// <summary>Character set of the font of the signature text.</summary>
    public enum Charset
    {
        /// <summary>Windows ANSI (code page 1252).</summary>
        Default = 0,
    }

    /// <summary>A visible digital signature added by <see cref="PDFDocument.AddSignature"/>; it is made when the document is saved.</summary>
    public class PDFDigitalSignature
    {
        private const int ContentsSize = 8192;

        private readonly X509Certificate2 _certificate;
        private readonly PDFPage _page;
        private string _fontName = BaseFont.HELVETICA;
        private float _fontSize = 8;
        private PDFFontStyles _fontStyle = PDFFontStyles.Normal;
        private Charset _charset = Charset.Default;
        private System.Drawing.Color _fontColor = System.Drawing.Color.Black;

        internal PDFDigitalSignature(X509Certificate2 certificate, PDFPage page, RectangleF box)
        {
            _certificate = certificate;
            _page = page;
            Box = box;
        }

        /// <summary>
        /// The rectangle of the signature on its page, in points from the top left corner of the page.
        /// A field, so that calls such as <c>Box.Inflate(20, 20)</c> change it in place.
        /// </summary>
        public RectangleF Box;

        public string Reason { get; set; }
        public string ContactInfo { get; set; }
        public string Location { get; set; }

        /// <summary>The first line(s) of the visible text.</summary>
        public string Caption { get; set; }

        /// <summary>The visible text below the caption. When both are empty the text says who signed, when, why and where.</summary>
        public string Text { get; set; }

        public AnnotationFlag Flags { get; set; }

        public void SetFont(string fontName, float size, PDFFontStyles style, Charset charset, System.Drawing.Color color)
        {
            _fontName = fontName;
            _fontSize = size;
            _fontStyle = style;
            _charset = charset;
            _fontColor = color;
        }

        /// <summary>Returns the PDF <paramref name="source"/> with this signature added as an incremental update.</summary>
        internal byte[] Sign(byte[] source)
        {
            if (!_certificate.HasPrivateKey)
                throw new InvalidOperationException("The certificate has no private key.");
            RSA key = _certificate.GetRSAPrivateKey();
            if (key == null)
                throw new NotSupportedException("Only certificates with an RSA key can sign.");

            // 1. An empty signature field with the box and the flags asked for.
            string fieldName;
            byte[] withField;
            var reader = new PdfReader(source);
            using (var output = new MemoryStream())
            {
                var stamper = new PdfStamper(reader, output, '\0', true);
                fieldName = NewFieldName(reader.AcroFields);
                var field = PdfFormField.CreateSignature(stamper.Writer);
                field.FieldName = fieldName;
                field.SetWidget(ToPdfRectangle(reader.GetPageSize(_page.Number)), PdfAnnotation.HighlightInvert);
                field.Flags = (int)Flags;
                stamper.AddAnnotation(field, _page.Number);
                stamper.Close();
                reader.Close();
                withField = output.ToArray();
            }

            // 2. The signature in that field.
            var chain = new[] { DotNetUtilities.FromX509Certificate(_certificate) };
            reader = new PdfReader(withField);
            using (var output = new MemoryStream())
            {
                var stamper = PdfStamper.CreateSignature(reader, output, '\0', null, true);
                var appearance = stamper.SignatureAppearance;
                appearance.SetVisibleSignature(fieldName);
                appearance.SetCrypto(null, chain, null, null);
                appearance.SignDate = DateTime.Now;
                appearance.Reason = Reason;
                appearance.Location = Location;
                appearance.Contact = ContactInfo;
                appearance.Acro6Layers = true;
                appearance.Layer2Font = FontFactory.GetFont(_fontName, Encoding(_charset), false, _fontSize, (int)_fontStyle, new BaseColor(_fontColor));
                string text = string.Join("\n", new[] { Caption, Text }.Where(s => !string.IsNullOrEmpty(s)));
                if (text.Length > 0)
                    appearance.Layer2Text = text;

                var dictionary = new PdfSignature(PdfName.AdobePpklite, PdfName.AdbePkcs7Detached)
                {
                    Date = new PdfDate(appearance.SignDate),
                    Name = PdfPkcs7.GetSubjectFields(chain[0]).GetField("CN") ?? _certificate.Subject,
                };
                if (!string.IsNullOrEmpty(Reason)) dictionary.Reason = Reason;
                if (!string.IsNullOrEmpty(Location)) dictionary.Location = Location;
                if (!string.IsNullOrEmpty(ContactInfo)) dictionary.Contact = ContactInfo;
                appearance.CryptoDictionary = dictionary;

                var exclusions = new NullValueDictionary<PdfName, int>();
                exclusions[PdfName.Contents] = ContentsSize * 2 + 2;
                appearance.PreClose(exclusions);

                byte[] hash;
                using (var sha = SHA256.Create())
                    hash = sha.ComputeHash(appearance.RangeStream);
                var pkcs7 = new PdfPkcs7(null, chain, null, "SHA256", false);
                byte[] attributes = PdfPkcs7.GetAuthenticatedAttributeBytes(hash, appearance.SignDate, null);
                byte[] signature = key.SignData(attributes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                pkcs7.SetExternalDigest(signature, null, "RSA");
                byte[] encoded = pkcs7.GetEncodedPkcs7(hash, appearance.SignDate);
                if (encoded.Length > ContentsSize)
                    throw new InvalidOperationException("The signature does not fit into the space kept for it.");

                var contents = new byte[ContentsSize];
                Array.Copy(encoded, contents, encoded.Length);
                var update = new PdfDictionary();
                update.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
                appearance.Close(update);
                reader.Close();
                return output.ToArray();
            }
        }

        // Box is measured from the top left corner of the page, the PDF from the bottom left one.
        private Rectangle ToPdfRectangle(Rectangle page)
        {
            float left = page.Left + Box.Left;
            float top = page.Top - Box.Top;
            return new Rectangle(left, top - Box.Height, left + Box.Width, top);
        }

        private static string NewFieldName(AcroFields fields)
        {
            for (int n = 1; ; n++)
            {
                string name = "Signature" + n;
                if (fields.GetFieldItem(name) == null)
                    return name;
            }
        }

        private static string Encoding(Charset charset)
        {
            switch (charset)
            {
                case Charset.Default:
                    return BaseFont.WINANSI;
                default:
                    throw new ArgumentOutOfRangeException(nameof(charset), charset, null);
            }
        }
    }
}
