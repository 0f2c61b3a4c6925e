/*
 * Wraps a control source string as a chart's options payload and bundles it with a URL and chart
 * ID into a v4CharJsData object.
 */
using Bramero.Base.BaseClass;
using System.Web;

namespace Bramero.Base.Controls_v4
{
    public class v4CharJsOptions
    {
        private string pData;
        public string data { get { return pData; } }

        /// <summary>
        /// SetDefault clears pData, which is then overwritten, so data equals ControlSource,
        /// including when that is null.
        /// </summary>
        public v4CharJsOptions(string ControlSource)
        {
            SetDefault();
            pData = ControlSource;
        }

        public void SetDefault()
        {
            pData = "";
        }

        public static v4CharJsData GetCharJsData(
            string _chartJsID,
            string _ControlSource,
            string _URL)
        {
            return new v4CharJsData()
            {
                options = new v4CharJsOptions(_ControlSource),
                URL = _URL,
                chartJsID = _chartJsID
            };
        }
    }
}
