/*
 * Holds a chart's control-source string as read-only data and bundles it, with a URL and chart id,
 * into a GalrozaCharJsData through the static GetCharJsData factory.
 */
using System;

namespace Bramero.Base.Controls
{
    public class GalroZaCharJsOptions
    {
        private String pData;


        public String data
        {
            get
            {
                return this.pData;
            }
        }

        public GalroZaCharJsOptions(String ControlSource)
        {

            // SetDefault empties the data first and the constructor then sets it to ControlSource,
            // so a null argument leaves data null.
            SetDefault();
            pData = ControlSource;
        }

        public void SetDefault()
        {
            pData = "";
        }


        public static GalrozaCharJsData GetCharJsData(String _chartJsID, String _ControlSource, String _URL)
        {
            GalrozaCharJsData chartJsData = new GalrozaCharJsData()
            {
                options = new GalroZaCharJsOptions(_ControlSource),
                URL = _URL,
                chartJsID = _chartJsID
            };
            return chartJsData;
        }

    }

}
