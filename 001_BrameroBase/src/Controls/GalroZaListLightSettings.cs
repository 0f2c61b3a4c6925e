using System.Web;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

using Bramero.Base.Data;

namespace Bramero.Base.Controls
{
    public class GalroZaListLightSettings
    {
        /// <summary>
        /// Struktura odwzorowująca SQL
        /// </summary>
        public dtSYDocListSQL List;
        /// <summary>
        /// Struktura odwzorowująca pola do wyświetlenia
        /// </summary>
        public dtSYDocListSQLFD[] Fields;
        /// <summary>
        /// Struktura odwzorowująca filtrów do wyświetlenia
        /// </summary>
        public dtSYDocListFilters[] Filters;

        /// <summary>
        /// konstrukto ustawiający wszystkie struktury na podstawie unikalnego klucza
        /// </summary>
        /// <param name="ListKey">Unikalny klucz listy</param>
        public GalroZaListLightSettings(string ListKey)
        {
            // Each part is loaded by its own call with the same ListKey. No call uses another's
            // result, so their order does not matter.
            this.List = dtSYDocListSQL.DB_GetByID(ListKey);
            this.Fields = dtSYDocListSQLFD.DB_GetByDocID(ListKey);
            this.Filters = dtSYDocListFilters.DB_GetByDocID(ListKey);
        }
    }
}
