/*
 * Reads the browser window size that a page posts back in the form fields window_width and
 * window_height, reachable anywhere through HttpContext.Current.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Bramero.Base.BaseClass
{
	public class PageSize
	{
		public const string WindowWidthInputName = "window_width";
		public const string WindowHeightInputName = "window_height";

		public static int WindowWidth
		{
			get
			{
				// A missing or empty field yields -1 as a not-posted marker. A non-integer value
				// such as 12px throws ArgumentException instead.
				if (String.IsNullOrEmpty(HttpContext.Current.Request.Form[WindowWidthInputName]))
				{
					return -1;
				}
				int width;
				if (!Int32.TryParse(HttpContext.Current.Request.Form[WindowWidthInputName], out width))
				{
					throw new ArgumentException("Nie można skonwertować szerokości okna na liczbę całkowitą");
				}
				return width;
			}
		}
		public static int WindowHeight
		{
			get
			{
				// Same rules as WindowWidth, applied to the height field.
				if (String.IsNullOrEmpty(HttpContext.Current.Request.Form[WindowHeightInputName]))
				{
					return -1;
				}
				int height;
				if (!Int32.TryParse(HttpContext.Current.Request.Form[WindowHeightInputName], out height))
				{
					throw new ArgumentException("Nie można skonwertować wysokości okna na liczbę całkowitą");
				}
				return height;
			}
		}
	}
}
