using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Klasa zmiennej typu GalroZaEditField to klasa pośrednia pomiędzy któąś z jej kontrolek a tym jaki typ danej ma zostać wyświetlony , edytowany czy zapisany.
    /// </summary>
    public class GalroZaEditField
    {
        /// <summary>
        /// ID tego pola , używane na przykład do GalrozaSetFieldsEnable , GalroZaSetFieldsText oraz dokonywanie alertu w TForm
        /// </summary>
        public string GalroZaFieldName
        {
            get
            {
                // Defaults to "_fieldName" until it is set.
                return pFieldName;
            }
            // There is no validation here; null and "" are stored as given.
            set
            {
                pFieldName = value;
            }
        }

        /// <summary>
        /// Tekst na buttonie wyboru np Wybierz Kodownik
        /// </summary>
        public string GalroZaSelectButtonCaption
        {
            get
            {
                return pSelectButtonCaption;
            }
            set
            {
                pSelectButtonCaption = value;
            }
        }

        /// <summary>
        /// Wyświetlany tekst na TextBoxie, domyślnie to co przypisana jest bindowana w wysweitlanej kojece
        /// </summary>
        public string GalroZaFieldText
        {
            get
            {
                return pFieldText;
            }
            set
            {
                pFieldText = value;
            }
        }

        /// <summary>
        /// Ukryty w Text boksie klucz, raczej ID
        /// </summary>
        public string GalroZaFieldKey
        {
            get
            {
                return pFieldKey;
            }
            set
            {
                pFieldKey = value;
            }
        }

        /// <summary>
        /// Szerokość w Form kontrolki
        /// </summary>
        public System.Web.UI.WebControls.Unit GalroZaFieldWidth
        {
            // Defaults to 20 pixels when never set.
            get
            {
                return pFieldWidth;
            }
            set
            {
                pFieldWidth = value;
            }
        }

        /// <summary>
        /// GalroZaCaption lub GalroZaSelect
        /// </summary>
        public EditFieldType GalroZaEditFieldType
        {
            get
            {
                return pEditFieldType;
            }
            set
            {
                pEditFieldType = value;
            }
        }


        /// <summary>
        /// These defaults apply until set: an empty text and key, a 20px width and the caption
        /// "Wybierz". pEditFieldType starts at the enum's zero value.
        /// </summary>
        private string pFieldName = "_fieldName";
        private string pFieldText = "";
        private Unit pFieldWidth = new Unit("20px");
        private string pFieldKey = "";
        private string pSelectButtonCaption = "Wybierz";
        /// <summary>
        /// Starts at -1. Nothing in this class changes it.
        /// </summary>
        internal int ind = -1;
        private EditFieldType pEditFieldType;
    }

}
