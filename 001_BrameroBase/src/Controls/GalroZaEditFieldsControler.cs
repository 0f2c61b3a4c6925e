/*
 * Wraps an array of GalroZaEditField items. Count reports its length, or 0 while the array is
 * null, and Item returns the element at index 0.
 */
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls
{
    class GalroZaEditFieldsControler
    {
        public void Add(GalroZaEditField _EditField)
        {

        }

        public int Count()
        {
            if (pEditField != null)
            {
                return pEditField.Length;
            }
            return 0;
        }


        public GalroZaEditField Item
        {
            get
            {
                return pEditField[0];
            }
        }

        private GalroZaEditField[] pEditField;
    }
}
