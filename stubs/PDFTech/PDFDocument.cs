// Stand-in for the commercial PDFTech PDF library, which is not available here. It holds the
// members that Bramero.Base.Tools.PdfSign.SignPDF calls and hands the real work (reading the PDF,
// the visible signature field and the PKCS#7 signature) to iTextSharp.LGPLv2.Core.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text.pdf;

namespace PDFTech
{
    /// <summary>A PDF document that is loaded from a stream and saved, signed, to <see cref="FileName"/>.</summary>
    public class PDFDocument
    {
        /// <summary>The licence key the caller sets. It is only stored.</summary>
        public static string License { get; set; }

        private byte[] _source;
        private PDFDigitalSignature _signature;

        /// <summary>A new, empty document that <see cref="Save"/> writes to <paramref name="fileName"/>.</summary>
        public PDFDocument(string fileName)
        {
            FileName = fileName;
            Pages = new PDFPageCollection();
        }

        public string FileName { get; }

        /// <summary>The message of the last failed <see cref="Save"/>.</summary>
        public string Error { get; private set; }

        public PDFPageCollection Pages { get; }

        public PDFPage CurrentPage { get; private set; }

        /// <summary>Loads a PDF from the whole stream (from its start when it can seek) and makes its pages the pages of this document.</summary>
        public void LoadPdf(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            if (stream.CanSeek) stream.Position = 0;
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            byte[] bytes = copy.ToArray();

            var reader = new PdfReader(bytes);
            try
            {
                Pages.Clear();
                for (int n = 1; n <= reader.NumberOfPages; n++)
                    Pages.Add(new PDFPage(this, n));
            }
            finally
            {
                reader.Close();
            }
            _source = bytes;
            _signature = null;
            CurrentPage = Pages.Count > 0 ? Pages[0] : null;
        }

        /// <summary>Makes the page with the zero-based <paramref name="index"/> the current page.</summary>
        public void SetCurrentPage(int index)
        {
            if (index < 0 || index >= Pages.Count)
                throw new ArgumentOutOfRangeException(nameof(index), index, "The document has " + Pages.Count + " page(s).");
            CurrentPage = Pages[index];
        }

        /// <summary>
        /// Adds a visible digital signature made with <paramref name="certificate"/> (which must hold a private key)
        /// on <paramref name="page"/>. <paramref name="box"/> is in points, measured from the top left corner of the page.
        /// The signature is made by <see cref="Save"/>.
        /// </summary>
        public PDFDigitalSignature AddSignature(X509Certificate2 certificate, PDFPage page, RectangleF box)
        {
            if (certificate == null) throw new ArgumentNullException(nameof(certificate));
            if (page == null) throw new ArgumentNullException(nameof(page));
            if (page.Document != this || !Pages.Contains(page)) throw new ArgumentException("The page is not a page of this document.", nameof(page));
            if (_signature != null) throw new InvalidOperationException("The document already has a signature to make.");
            _signature = new PDFDigitalSignature(certificate, page, box);
            return _signature;
        }

        /// <summary>Writes the document, signed if a signature was added, to <see cref="FileName"/>. On failure returns false and sets <see cref="Error"/>.</summary>
        public bool Save()
        {
            Error = null;
            try
            {
                if (_source == null || Pages.Count == 0)
                    throw new InvalidOperationException("The document has no pages.");
                byte[] output = _signature == null ? _source : _signature.Sign(_source);
                File.WriteAllBytes(FileName, output);
                return true;
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return false;
            }
        }
    }

    /// <summary>A page of a <see cref="PDFDocument"/>.</summary>
    public class PDFPage
    {
        internal PDFPage(PDFDocument document, int number)
        {
            Document = document;
            Number = number;
        }

        internal PDFDocument Document { get; }

        /// <summary>The one-based page number in the PDF.</summary>
        internal int Number { get; }
    }

    /// <summary>The pages of a <see cref="PDFDocument"/>.</summary>
    public class PDFPageCollection
    {
        private readonly List<PDFPage> _pages = new List<PDFPage>();

        public int Count => _pages.Count;

        public void Clear() => _pages.Clear();

        internal PDFPage this[int index] => _pages[index];

        internal void Add(PDFPage page) => _pages.Add(page);

        internal bool Contains(PDFPage page) => _pages.Contains(page);
    }
}
