using System.Web.UI;

// The embedded files of Controls/Resource that pages load through GetWebResourceUrl.
[assembly: WebResource("Bramero.Base.Controls.Resource.Calendar.png", "image/png")]
[assembly: WebResource("Bramero.Base.Controls.Resource.popup.png", "image/png")]
[assembly: WebResource("Bramero.Base.Controls.Resource.DropArrow.png", "image/png")]
[assembly: WebResource("Bramero.Base.Controls.Resource.drop_arrow.gif", "image/gif")]
[assembly: WebResource("Bramero.Base.Controls.Resource.GalroZaExcel.png", "image/png")]
[assembly: WebResource("Bramero.Base.Controls.Resource.CSJSRequestObject.js", "text/javascript")]
[assembly: WebResource("Bramero.Base.Controls.Resource.weeklycalendar.js", "text/javascript")]
[assembly: WebResource("Bramero.Base.Controls.Resource.calendar.css", "text/css")]
