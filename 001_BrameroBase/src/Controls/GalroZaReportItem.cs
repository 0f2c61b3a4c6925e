using System;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Wykorzystana do definicji nowego wydruku/raportu
    /// </summary>
    [Serializable]
    public class GalroZaReportItem
    {
        /// <summary>
        /// Both fields start as "", so the fallback in GalroZaReportName applies to an item built with
        /// the empty or one-argument constructor.
        /// </summary>
        private string pReportName = "";
        private string pReportTitle = "";

        /// <summary>
        /// Konstrutor ustawiający nazwe raportu
        /// </summary>
        /// <param name="_ReportName">Nazwa wewnętrzna raportu</param>
        public GalroZaReportItem(string _ReportName)
        {
            // The constructors assign the fields directly and skip the property logic, so new
            // GalroZaReportItem("R1") keeps an empty title.
            pReportName = _ReportName;
        }

        /// <summary>
        /// pusty konstruktor
        /// </summary>
        public GalroZaReportItem()
        {
        }

        /// <summary>
        /// Konstrutor  ustawiający nazwę  i  tytuł   raportu
        /// </summary>
        /// <param name="_ReportName">Nazwa wewnętrzna raportu</param>
        /// <param name="_ReportTitle">nazwa zewnętrzna/tytuł raportu</param>
        public GalroZaReportItem(string _ReportName, string _ReportTitle)
        {
            pReportName = _ReportName;
            pReportTitle = _ReportTitle;
        }

        /// <summary>
        /// Pole - nazwa wewnętrzna raportu
        /// </summary>
        public string GalroZaReportName
        {
            get { return pReportName; }
            set
            {
                pReportName = value;
                // The title follows the name only while it is still "". Example: setting the name
                // to "R1" makes the title "R1", and later setting it to "R2" leaves the title as
                // "R1".
                if (pReportTitle == "")
                    pReportTitle = value;
            }
        }

        /// <summary>
        /// Pole - nazwa zewnętrzna/tytuł raportu
        /// </summary>
        public string GalroZaReportTitle
        {
            get { return pReportTitle; }
            set { pReportTitle = value; }
        }
    }
}
