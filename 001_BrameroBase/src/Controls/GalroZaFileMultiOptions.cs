/*
 * Holds the settings for the multi-file upload widget, read from an XML fragment. The constructor
 * first resets every field to its default through SetDefault, wraps the fragment in an ad root
 * element and loads it with no XmlResolver. setFromControlSource then overwrites only the fields
 * whose element is present. Properties expose the fields read-only, so values change only through
 * these two public methods. GetFIMData bundles a parsed option set with a control ID, URL and
 * read-only flag into a GalrozaFileMultiData.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Web;
using System.Data.SqlClient;


namespace Bramero.Base.Controls
{
    /// <summary>
    /// Each p-prefixed field backs one get-only property with the matching camelCase name.
    /// </summary>
    public class GalroZaFileMultiOptions
    {
        /// <summary>
        /// These field initializers repeat the values set in SetDefault; a changed default has to
        /// be changed in both places to stay consistent.
        /// </summary>
        private string pAllowedTypes = "*";
        private string pAllowedFiles = "*";
        /// <summary>
        /// -1 is the value that maxFileSize and maxFileCount keep when the XML has no such element.
        /// </summary>
        private int pMaxFileSize = -1;
        private int pMaxFileCount = -1;
        /// <summary>
        /// Every flag defaults to true except pShowDone, which starts false.
        /// </summary>
        private bool pMultiple = true;
        private bool pDragDrop = true;
        private bool pAllowDuplicates = true;
        private bool pAutoSubmit = true;
        private bool pShowCancel = true;
        private bool pShowAbort = true;
        private bool pShowDone = false;
        private bool pShowDelete = true;
        private bool pShowDownload = true;
        private bool pShowError = true;
        private bool pShowStatusAfterSuccess = true;
        private bool pShowStatusAfterError = true;
        private bool pShowFileCounter = true;
        /// <summary>
        /// The same "). " separator that GalroZaFileMulti writes after each number in its download
        /// list.
        /// </summary>
        private string pFileCounterStyle = "). ";
        /// <summary>
        /// The three SQL texts are empty unless the XML provides them, and are then taken verbatim
        /// from the element text.
        /// </summary>
        private string pUploadSQL = "";
        private string pDisplaySQL = "";
        private string pDeleteSQL = "";
        /// <summary>
        /// None of the texts from pDragDropStr through pDeleteConfirmCancelStr is read by
        /// setFromControlSource, so they always hold the values set here and in SetDefault.
        /// </summary>
        private string pDragDropStr = "<span><b>Drag & Drop Files</b></span>";
        private string pUploadStr = "Przeglądaj";
        private string pAbortStr = "Przerwij";
        private string pCancelStr = "Anuluj";
        private string pDeleteStr = "Usuń";
        private string pDoneStr = "Gotowe";
        private string pMultiDragErrorStr = "=Drag &amp; Drop nie dostępne";
        private string pExtErrorStr = "Nie właściwy typ pliku. Dozwolone rozszerzenia: ";
        private string pDuplicateErrorStr = "Plik jest już dodany";
        private string pSizeErrorStr = "Przekroczono maksymalną wielkość pliku. Dozwolona wielkość: ";
        private string pUploadErrorStr = "Błąd wysyłania";
        private string pMaxFileCountErrorStr = " Przekroczono ilość plików do wysłania. Maksymalna ilość:";
        private string pDownloadStr = "Pobierz";
        private string pCustomErrorKeyStr = "jquery-upload-file-error";
        private string pDeleteConfirmStr = "Czy na pewno chcesz usunąć plik?";
        private string pDeleteConfirmTitleStr = "Potwierdzenie";
        private string pDeleteConfirmBtnOkStr = "Usuń";
        private string pDeleteConfirmBtnCancelStr = "Anuluj";
        private string pDeleteConfirmCancelStr = "Usuwanie zostało anulowane";
        /// <summary>
        /// The field is spelled Widht, and the XML element that sets it uses the same spelling,
        /// dragDropWidht, while the property is named dragDropWidth.
        /// </summary>
        private int pDragDropWidht = 400;
        private string pTitle = "Dodaj pliki klikając w \"...\"";


        public string allowedTypes
        {
            get
            {
                return this.pAllowedTypes;
            }
        }
        public string allowedFiles
        {
            get
            {
                return this.pAllowedFiles;
            }
        }
        public int maxFileSize
        {
            get
            {
                return this.pMaxFileSize;
            }
        }
        public int maxFileCount
        {
            get
            {
                return this.pMaxFileCount;
            }
        }
        public bool multiple
        {
            get
            {
                return this.pMultiple;
            }
        }
        public bool dragDrop
        {
            get
            {
                return this.pDragDrop;
            }
        }
        public bool allowDuplicates
        {
            get
            {
                return this.pAllowDuplicates;
            }
        }
        public bool autoSubmit
        {
            get
            {
                return this.pAutoSubmit;
            }
        }
        public bool showCancel
        {
            get
            {
                return this.pShowCancel;
            }
        }
        public bool showAbort
        {
            get
            {
                return this.pShowAbort;
            }
        }
        public bool showDone
        {
            get
            {
                return this.pShowDone;
            }
        }
        public bool showDelete
        {
            get
            {
                return this.pShowDelete;
            }
        }
        public bool showDownload
        {
            get
            {
                return this.pShowDownload;
            }
        }
        public bool showError
        {
            get
            {
                return this.pShowError;
            }
        }
        public bool showStatusAfterSuccess
        {
            get
            {
                return this.pShowStatusAfterSuccess;
            }
        }
        public bool showStatusAfterError
        {
            get
            {
                return this.pShowStatusAfterError;
            }
        }
        public bool showFileCounter
        {
            get
            {
                return this.pShowFileCounter;
            }
        }
        public string fileCounterStyle
        {
            get
            {
                return this.pFileCounterStyle;
            }
        }
        public string uploadSQL
        {
            get
            {
                return this.pUploadSQL;
            }
        }
        public string displaySQL
        {
            get
            {
                return this.pDisplaySQL;
            }
        }
        public string deleteSQL
        {
            get
            {
                return this.pDeleteSQL;
            }
        }
        public string dragDropStr
        {
            get
            {
                return this.pDragDropStr;
            }
        }
        public string uploadStr
        {
            get
            {
                return this.pUploadStr;
            }
        }
        public string abortStr
        {
            get
            {
                return this.pAbortStr;
            }
        }
        public string cancelStr
        {
            get
            {
                return this.pCancelStr;
            }
        }
        public string deleteStr
        {
            get
            {
                return this.pDeleteStr;
            }
        }
        public string doneStr
        {
            get
            {
                return this.pDoneStr;
            }
        }
        public string multiDragErrorStr
        {
            get
            {
                return this.pMultiDragErrorStr;
            }
        }
        public string extErrorStr
        {
            get
            {
                return this.pExtErrorStr;
            }
        }
        public string duplicateErrorStr
        {
            get
            {
                return this.pDuplicateErrorStr;
            }
        }
        public string sizeErrorStr
        {
            get
            {
                return this.pSizeErrorStr;
            }
        }
        public string uploadErrorStr
        {
            get
            {
                return this.pUploadErrorStr;
            }
        }
        public string maxFileCountErrorStr
        {
            get
            {
                return this.pMaxFileCountErrorStr;
            }
        }
        public string downloadStr
        {
            get
            {
                return this.pDownloadStr;
            }
        }
        public string customErrorKeyStr
        {
            get
            {
                return this.pCustomErrorKeyStr;
            }
        }
        public string deleteConfirmStr
        {
            get
            {
                return this.pDeleteConfirmStr;
            }
        }
        public string deleteConfirmTitleStr
        {
            get
            {
                return this.pDeleteConfirmTitleStr;
            }
        }
        public string deleteConfirmBtnOkStr
        {
            get
            {
                return this.pDeleteConfirmBtnOkStr;
            }
        }
        public string deleteConfirmBtnCancelStr
        {
            get
            {
                return this.pDeleteConfirmBtnCancelStr;
            }
        }
        public string deleteConfirmCancelStr
        {
            get
            {
                return this.pDeleteConfirmCancelStr;
            }
        }
        public int dragDropWidth
        {
            get
            {
                return this.pDragDropWidht;
            }
        }
        public string Title
        {
            get
            {
                return this.pTitle;
            }
        }

        /// <summary>
        /// For example, ControlSource
        /// "&lt;maxFileCount&gt;3&lt;/maxFileCount&gt;&lt;multiple&gt;false&lt;/multiple&gt;"
        /// yields maxFileCount 3 and multiple false, with everything else at its default; an empty
        /// or null source becomes "&lt;ad&gt;&lt;/ad&gt;" and gives all defaults.
        /// </summary>
        public GalroZaFileMultiOptions(string ControlSource)
        {
            SetDefault();

            
            // Wrapping the source in a single ad root lets it list several sibling elements, which
            // LoadXml would reject without one root; malformed XML, or an unescaped & or < in the
            // source, makes LoadXml throw.
            string s = "<ad>" + ControlSource + "</ad>";
            XmlDocument xd = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the source are not
            // fetched.
            xd.XmlResolver = null;
            xd.LoadXml(s);


            setFromControlSource(xd);
        }

        /// <summary>
        /// Public, so a caller can reset an instance later; after a reset the XML values are gone
        /// until setFromControlSource is called again with the document.
        /// </summary>
        public void SetDefault()
        {
            pAllowedTypes = "*";
            pAllowedFiles = "*";
            pMaxFileSize = -1;
            pMaxFileCount = -1;
            pMultiple = true;
            pDragDrop = true;
            pAllowDuplicates = true;
            pAutoSubmit = true;
            pShowCancel = true;
            pShowAbort = true;
            pShowDone = false;
            pShowDelete = true;
            pShowDownload = true;
            pShowError = true;
            pShowStatusAfterSuccess = true;
            pShowStatusAfterError = true;
            pShowFileCounter = true;
            pFileCounterStyle = "). ";
            pUploadSQL = "";
            pDisplaySQL = "";
            pDeleteSQL = "";
            pDragDropStr = "<span><b>Drag & Drop Files</b></span>";
            pUploadStr = "Przeglądaj";
            pAbortStr = "Przerwij";
            pCancelStr = "Anuluj";
            pDeleteStr = "Usuń";
            pDoneStr = "Gotowe";
            pMultiDragErrorStr = "=Drag &amp; Drop nie dostępne";
            pExtErrorStr = "Nie właściwy typ pliku. Dozwolone rozszerzenia: ";
            pDuplicateErrorStr = "Plik jest już dodany";
            pSizeErrorStr = "Przekroczono maksymalną wielkość pliku. Dozwolona wielkość: ";
            pUploadErrorStr = "Błąd wysyłania";
            pMaxFileCountErrorStr = " Przekroczono ilość plików do wysłania. Maksymalna ilość:";
            pDownloadStr = "Pobierz";
            pCustomErrorKeyStr = "jquery-upload-file-error";
            pDeleteConfirmStr = "Czy na pewno chcesz usunąć plik?";
            pDeleteConfirmTitleStr = "Potwierdzenie";
            pDeleteConfirmBtnOkStr = "Usuń";
            pDeleteConfirmBtnCancelStr = "Anuluj";
            pDeleteConfirmCancelStr = "Usuwanie zostało anulowane";
            pDragDropWidht = 400;
            pTitle = "Dodaj pliki klikając w \"...\"";

            
        }

        /// <summary>
        /// Each setting is looked up by an absolute /ad/name path, so only direct children of the
        /// root count, names are case-sensitive and the first match wins. An absent element keeps
        /// the current value. Element text is used as is for strings, Convert.ToInt32 for numbers
        /// and Convert.ToBoolean for flags. A bad value, such as "10MB" for maxFileSize or "1" for
        /// multiple, throws and leaves the settings read before it already changed.
        /// </summary>
        public void setFromControlSource(XmlDocument xd)
        {
            if (xd.DocumentElement.SelectSingleNode("/ad/allowedTypes") != null)
                pAllowedTypes = xd.DocumentElement.SelectSingleNode("/ad/allowedTypes").InnerText;
            if (xd.DocumentElement.SelectSingleNode("/ad/allowedFiles") != null)
                pAllowedFiles = xd.DocumentElement.SelectSingleNode("/ad/allowedFiles").InnerText;
            // Numbers beyond the int range throw an OverflowException, and an empty element throws
            // a FormatException.
            if (xd.DocumentElement.SelectSingleNode("/ad/maxFileSize") != null)
                pMaxFileSize = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/maxFileSize").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/maxFileCount") != null)
                pMaxFileCount = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/maxFileCount").InnerText);
            // Boolean text follows Boolean.Parse, so "true" and "False" are accepted in any letter
            // case, but digits are not.
            if (xd.DocumentElement.SelectSingleNode("/ad/multiple") != null)
                pMultiple = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/multiple").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/dragDrop") != null)
                pDragDrop = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/dragDrop").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/allowDuplicates") != null)
                pAllowDuplicates = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/allowDuplicates").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/autoSubmit") != null)
                pAutoSubmit = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/autoSubmit").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showCancel") != null)
                pShowCancel = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showCancel").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showAbort") != null)
                pShowAbort = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showAbort").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showDone") != null)
                pShowDone = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDone").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showDelete") != null)
                pShowDelete = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDelete").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showDownload") != null)
                pShowDownload = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDownload").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showError") != null)
                pShowError = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showError").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterSuccess") != null)
                pShowStatusAfterSuccess = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterSuccess").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterError") != null)
                pShowStatusAfterError = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterError").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/showFileCounter") != null)
                pShowFileCounter = Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showFileCounter").InnerText);
            if (xd.DocumentElement.SelectSingleNode("/ad/fileCounterStyle") != null)
                pFileCounterStyle = xd.DocumentElement.SelectSingleNode("/ad/fileCounterStyle").InnerText;
            if (xd.DocumentElement.SelectSingleNode("/ad/uploadSQL") != null)
                pUploadSQL = xd.DocumentElement.SelectSingleNode("/ad/uploadSQL").InnerText;
            if (xd.DocumentElement.SelectSingleNode("/ad/displaySQL") != null)
                pDisplaySQL = xd.DocumentElement.SelectSingleNode("/ad/displaySQL").InnerText;
            if (xd.DocumentElement.SelectSingleNode("/ad/deleteSQL") != null)
                pDeleteSQL = xd.DocumentElement.SelectSingleNode("/ad/deleteSQL").InnerText;
            // The element must be spelled dragDropWidht to be read.
            if (xd.DocumentElement.SelectSingleNode("/ad/dragDropWidht") != null)
                pDragDropWidht = Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/dragDropWidht").InnerText);
            // Title is matched with its capital T, unlike the camelCase element names above.
            if (xd.DocumentElement.SelectSingleNode("/ad/Title") != null)
                pTitle = xd.DocumentElement.SelectSingleNode("/ad/Title").InnerText;


        }

        public void SetTranslate()
        {
        }

        /// <summary>
        /// Parses _ControlSource through the constructor, so the same XML and conversion errors
        /// surface here, then packs the result with the ID, URL and read-only flag into a new
        /// GalrozaFileMultiData.
        /// </summary>
        public static GalrozaFileMultiData GetFIMData(string _FileMultiID, string _URL, string _ControlSource, bool ReadOnly)
        {
            return new GalrozaFileMultiData { fileMultiID = _FileMultiID, URL = _URL, options = new GalroZaFileMultiOptions(_ControlSource), ReadOnly = ReadOnly };
        }


    }
}
