/*
 * Reads the settings of a file upload control from an XML fragment and keeps them behind read-only
 * properties. The constructor first fills every field with a default, then wraps the fragment in
 * an <ad> root and lets setFromControlSource overwrite only those settings that have a matching
 * child element. GetFIData packs the parsed options together with a file id, a URL and a read-only
 * flag into a v4FileCropData object. After construction the values change only through SetDefault
 * or a further setFromControlSource call.
 */
namespace Bramero.Base.Controls_v4
{
    public class v4FileCropOptions
    {
        /// <summary>
        /// Each field matches an XML child element of the same name without the leading p. Fields
        /// that have no element keep what SetDefault put there.
        /// </summary>
        private string pAllowedTypes;
        private string pAllowedFiles;
        /// <summary>
        /// Starts at -1, which the SetDefault comment marks as undefined, and stays there unless
        /// the source gives a maxFileSize element.
        /// </summary>
        private int pMaxFileSize;
        private int pMaxFileCount;
        private bool pMultiple;
        private bool pDragDrop;
        private bool pAllowDuplicates;
        private bool pAutoSubmit;
        private bool pShowCancel;
        private bool pShowAbort;
        private bool pShowDone;
        private bool pShowDelete;
        private bool pShowDownload;
        private bool pShowError;
        private bool pShowStatusAfterSuccess;
        private bool pShowStatusAfterError;
        private bool pShowFileCounter;
        private string pFileCounterStyle;
        /// <summary>
        /// These three SQL texts default to empty strings and are stored exactly as read from
        /// InnerText, with XML entities already unescaped.
        /// </summary>
        private string pUploadSQL;
        private string pDisplaySQL;
        private string pDeleteSQL;
        /// <summary>
        /// The UI label and message texts below have no XML element in setFromControlSource, so
        /// only SetDefault sets them and the control source cannot override them.
        /// </summary>
        private string pDragDropStr;
        private string pUploadStr;
        private string pAbortStr;
        private string pCancelStr;
        private string pDeleteStr;
        private string pDoneStr;
        private string pMultiDragErrorStr;
        private string pExtErrorStr;
        private string pDuplicateErrorStr;
        private string pSizeErrorStr;
        private string pUploadErrorStr;
        private string pMaxFileCountErrorStr;
        private string pDownloadStr;
        private string pCustomErrorKeyStr;
        private string pDeleteConfirmStr;
        private string pDeleteConfirmTitleStr;
        private string pDeleteConfirmBtnOkStr;
        private string pDeleteConfirmBtnCancelStr;
        private string pDeleteConfirmCancelStr;
        /// <summary>
        /// The spelling of this field matches the element name that setFromControlSource reads,
        /// dragDropWidht, while the public property is spelled dragDropWidth.
        /// </summary>
        private int pDragDropWidht;
        private string pTitle;
        /// <summary>
        /// SetDefault does not assign this field, so it stays null unless the source has a
        /// tableName element.
        /// </summary>
        private string pTableName;



        /// <summary>
        /// All properties are getters only, so callers cannot change an options object once it is
        /// built.
        /// </summary>
        public string allowedTypes { get { return pAllowedTypes; } }
        public string allowedFiles { get { return pAllowedFiles; } }
        public int maxFileSize { get { return pMaxFileSize; } }
        public int maxFileCount { get { return pMaxFileCount; } }
        public bool multiple { get { return pMultiple; } }
        public bool dragDrop { get { return pDragDrop; } }
        public bool allowDuplicates { get { return pAllowDuplicates; } }
        public bool autoSubmit { get { return pAutoSubmit; } }
        public bool showCancel { get { return pShowCancel; } }
        public bool showAbort { get { return pShowAbort; } }
        public bool showDone { get { return pShowDone; } }
        public bool showDelete { get { return pShowDelete; } }
        public bool showDownload { get { return pShowDownload; } }
        public bool showError { get { return pShowError; } }
        public bool showStatusAfterSuccess { get { return pShowStatusAfterSuccess; } }
        public bool showStatusAfterError { get { return pShowStatusAfterError; } }
        public bool showFileCounter { get { return pShowFileCounter; } }
        public string fileCounterStyle { get { return pFileCounterStyle; } }
        public string uploadSQL { get { return pUploadSQL; } }
        public string displaySQL { get { return pDisplaySQL; } }
        public string deleteSQL { get { return pDeleteSQL; } }

        public string dragDropStr { get { return pDragDropStr; } }
        public string uploadStr { get { return pUploadStr; } }
        public string abortStr { get { return pAbortStr; } }
        public string cancelStr { get { return pCancelStr; } }
        public string deleteStr { get { return pDeleteStr; } }
        public string doneStr { get { return pDoneStr; } }
        public string multiDragErrorStr { get { return pMultiDragErrorStr; } }
        public string extErrorStr { get { return pExtErrorStr; } }
        public string duplicateErrorStr { get { return pDuplicateErrorStr; } }
        public string sizeErrorStr { get { return pSizeErrorStr; } }
        public string uploadErrorStr { get { return pUploadErrorStr; } }
        public string maxFileCountErrorStr { get { return pMaxFileCountErrorStr; } }
        public string downloadStr { get { return pDownloadStr; } }
        public string customErrorKeyStr { get { return pCustomErrorKeyStr; } }
        public string deleteConfirmStr { get { return pDeleteConfirmStr; } }
        public string deleteConfirmTitleStr { get { return pDeleteConfirmTitleStr; } }
        public string deleteConfirmBtnOkStr { get { return pDeleteConfirmBtnOkStr; } }
        public string deleteConfirmBtnCancelStr { get { return pDeleteConfirmBtnCancelStr; } }
        public string deleteConfirmCancelStr { get { return pDeleteConfirmCancelStr; } }
        public int dragDropWidth { get { return pDragDropWidht; } }
        public string Title { get { return pTitle; } }
        public string tableName { get { return pTableName; } }

        




        /// <summary>
        /// Builds a fully populated options object from a fragment of sibling elements, for example
        /// "&lt;maxFileCount&gt;3&lt;/maxFileCount&gt;&lt;multiple&gt;true&lt;/multiple&gt;", which
        /// sets pMaxFileCount to 3 and pMultiple to true and leaves the rest at their defaults.
        /// </summary>
        public v4FileCropOptions(string ControlSource)
        {
            // Defaults must be set before parsing, because setFromControlSource only touches the
            // settings whose elements are present.
            SetDefault();

            // Wrapping the fragment in a single root makes it a well-formed document and matches
            // the /ad/ prefix of every XPath used later. An empty or null ControlSource
            // concatenates to "<ad></ad>", which leaves only defaults.
            string sxml = "<ad>" + ControlSource + "</ad>";

            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            // Throws XmlException if the fragment is not well-formed, for example if an unescaped
            // < or & appears inside an SQL element, and no object is returned.
            xd.LoadXml(sxml);

            setFromControlSource(xd);


        }

        /// <summary>
        /// Public, so calling it again on an existing object resets every setting except
        /// pTableName, which it never assigns.
        /// </summary>
        public void SetDefault()
        {
            pAllowedTypes = "*";
            pAllowedFiles = "*";
            pMaxFileSize = -1; //undefined
            pMaxFileCount = 1;
            pMultiple = false;
            pDragDrop = false;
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
            pShowFileCounter = false;
            pFileCounterStyle = "). ";
            pUploadSQL = "";
            pDisplaySQL = "";
            pDeleteSQL = "";
            pDragDropStr = "<span><b>Drag & Drop Files</b></span>";
            pUploadStr = "Dodaj";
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
        /// Overwrites a setting only when its element exists, so the method can be applied on top
        /// of defaults or previous values. The paths are absolute, so a document whose root is not
        /// named ad matches nothing and changes nothing. When an element appears twice,
        /// SelectSingleNode returns the first one and that value wins.
        /// </summary>
        public void setFromControlSource(System.Xml.XmlDocument xd)
        {
            // InnerText joins the text of all descendant nodes, so markup nested inside an element
            // is flattened to plain text.
            if(xd.DocumentElement.SelectSingleNode("/ad/allowedTypes") != null)
            {
                 pAllowedTypes =   xd.DocumentElement.SelectSingleNode("/ad/allowedTypes").InnerText;
            }

            if (xd.DocumentElement.SelectSingleNode("/ad/allowedFiles") != null)
            {
                 pAllowedFiles =   xd.DocumentElement.SelectSingleNode("/ad/allowedFiles").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/maxFileSize") != null)
            {
                 // Convert.ToInt32 throws FormatException for non-numeric or empty text and
                 // OverflowException beyond the int range. Either exception ends parsing, and
                 // later elements are not read.
                 pMaxFileSize = System.Convert.ToInt32( xd.DocumentElement.SelectSingleNode("/ad/maxFileSize").InnerText );
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/maxFileCount") != null)
            {
                 pMaxFileCount = System.Convert.ToInt32(xd.DocumentElement.SelectSingleNode("/ad/maxFileCount").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/multiple") != null)
            {
                 // Convert.ToBoolean accepts only "true" or "false", in any case and with
                 // surrounding whitespace. Values such as "1" or "yes" throw FormatException.
                 pMultiple = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/multiple").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/dragDrop") != null)
            {
                 pDragDrop = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/dragDrop").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/allowDuplicates") != null)
            {
                 pAllowDuplicates = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/allowDuplicates").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/autoSubmit") != null)
            {
                 pAutoSubmit = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/autoSubmit").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showCancel") != null)
            {
                 pShowCancel = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showCancel").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showAbort") != null)
            {
                 pShowAbort = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showAbort").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDone") != null)
            {
                 pShowDone = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDone").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDelete") != null)
            {
                 pShowDelete = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDelete").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showDownload") != null)
            {
                 pShowDownload = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showDownload").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showError") != null)
            {
                 pShowError = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showError").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterSuccess") != null)
            {
                 pShowStatusAfterSuccess = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterSuccess").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterError") != null)
            {
                 pShowStatusAfterError = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showStatusAfterError").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/showFileCounter") != null)
            {
                 pShowFileCounter = System.Convert.ToBoolean(xd.DocumentElement.SelectSingleNode("/ad/showFileCounter").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/fileCounterStyle") != null)
            {
                 pFileCounterStyle = xd.DocumentElement.SelectSingleNode("/ad/fileCounterStyle").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/uploadSQL") != null)
            {
                 pUploadSQL = xd.DocumentElement.SelectSingleNode("/ad/uploadSQL").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/displaySQL") != null)
            {
                 pDisplaySQL = xd.DocumentElement.SelectSingleNode("/ad/displaySQL").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/deleteSQL") != null)
            {
                 pDeleteSQL = xd.DocumentElement.SelectSingleNode("/ad/deleteSQL").InnerText;
            }
            // Only an element spelled dragDropWidht is read here. An element named dragDropWidth
            // is ignored and the width stays at 400.
            if (xd.DocumentElement.SelectSingleNode("/ad/dragDropWidht") != null)
            {
                 pDragDropWidht = System.Convert.ToInt32( xd.DocumentElement.SelectSingleNode("/ad/dragDropWidht").InnerText);
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/Title") != null)
            {
                 pTitle = xd.DocumentElement.SelectSingleNode("/ad/Title").InnerText;
            }
            if (xd.DocumentElement.SelectSingleNode("/ad/tableName") != null)
            {
                 pTableName = xd.DocumentElement.SelectSingleNode("/ad/tableName").InnerText;
            }
        }

        public void SetTranslate()
        {
        }

        /// <summary>
        /// Parses a new options object on every call, so any XmlException or conversion exception
        /// from the constructor passes straight to the caller. The other three arguments are copied
        /// into the result unchanged.
        /// </summary>
        public static v4FileCropData GetFIData(string _FileID, string _URL, string _ControlSource, bool ReadOnly)
        {
            var o = new v4FileCropData()
            {
                fileID = _FileID,
                URL = _URL,
                options = new v4FileCropOptions(_ControlSource),
                ReadOnly = ReadOnly

            };
            return o;
        } 
    }

    /// <summary>
    /// Holds the values for one upload control instance in public fields with no checks. The
    /// options field is filled by GetFIData from the control source.
    /// </summary>
    public class v4FileCropData
    {
        public string fileID;
        public string URL;
        public v4FileCropOptions options;
        public bool ReadOnly;
    }

    
}
