/*
 * Builds client-side JavaScript, as plain strings, for the popup button, image and link controls.
 * GetScript gives the click script: on the parent page it centres and opens ModalFormLink with
 * window.open or showModalDialog and writes any returned value back, while on the child form it
 * puts a value into window.returnValue and closes the window. GetStartupScript gives the child
 * form's load script, which copies values from the opener into its own fields. Parent and child
 * scripts must be built from the same ReturnToControl list so that both sides agree on field
 * positions.
 */
using System;
using Bramero.Base.Configuration;
using System.IO;
using System.Reflection;
using System.Text;

namespace Bramero.Base.Controls.Support
{
	public class ButtonScript
	{
        /// <summary>
        /// No shared script is produced; callers always get an empty string.
        /// </summary>
        public static string GetCommon()
        {
            return "";
        }	

		/// <summary>
		/// Each public overload reads the control's modal kind, form place, link, return control
		/// list and size and forwards them unchanged, so the three control types produce identical
		/// script for identical settings.
		/// </summary>
		public static string GetStartupScript(GalroZaButtonPopup b)
		{
			return GetStartupScript(b.GalroZaModalKind, b.GalroZaFormPlace, b.GalroZaModalFormLink, b.GalroZaReturnToControl, b.GalroZaModalHeight, b.GalroZaModalWidth);
		}

		public static string GetStartupScript(GalroZaImagePopup b)
		{
			return GetStartupScript(b.GalroZaModalKind, b.GalroZaFormPlace, b.GalroZaModalFormLink, b.GalroZaReturnToControl, b.GalroZaModalHeight, b.GalroZaModalWidth);
		}

		public static string GetStartupScript(GalroZaLinkPopup b)
		{
			return GetStartupScript(b.GalroZaModalKind, b.GalroZaFormPlace, b.GalroZaModalFormLink, b.GalroZaReturnToControl, b.GalroZaModalHeight, b.GalroZaModalWidth);
		}

		/// <summary>
		/// Child-side startup script; only modalKind, formPlace and ReturnToControl are read. On
		/// the Parent side every kind yields an empty string, and NoModal falls through the switch,
		/// also giving an empty string.
		/// </summary>
		private static string GetStartupScript(eModalKind modalKind, eFormPlace formPlace, string ModalFormLink, string ReturnToControl, int ModalHeight, int ModalWidth)
		{
			StringBuilder StartupScript = new StringBuilder();

			switch (modalKind)
			{
				case eModalKind.ModalSimple:
					if (formPlace == eFormPlace.Parent)
					{
						StartupScript.Append("");
					}
					else
					{
						// The child takes the opener from dialogArguments and copies a value from
						// the opener's document into the element named by ReturnToControl; the
						// getElementById call left open at the end of this statement is closed by
						// the next Append.
						StartupScript.Append("var w = dialogArguments;");
						StartupScript.Append("document.getElementById('").Append(ReturnToControl).Append("').value = w.document.getElementById(");
						StartupScript.Append("Request.QueryString(\"dialogArguments\")).value;");
					}
					break;
				case eModalKind.ModalAdvanced:
					if (formPlace == eFormPlace.Parent)
					{
						StartupScript.Append("");
					}
					else
					{
						StartupScript.Append("var w = dialogArguments;");
						StartupScript.Append("document.getElementById('").Append(ReturnToControl).Append("').value = w.document.getElementById(");
						StartupScript.Append("Request.QueryString(\"dialogArguments\")).value;");
					}
					break;
				case eModalKind.ModalAdvancedArr:
					if (formPlace == eFormPlace.Parent)
					{
						StartupScript.Append("");
					}
					else
					{
						StartupScript.Append("var w = dialogArguments;");
						// Positions count every comma-separated slot, empty ones included, so
						// indexes stay aligned with GetScript: for "a,,b" element a gets w.a0, b
						// gets w.a2, and the empty slot emits nothing.
						string[] s = ReturnToControl.Split(new char[] { ',' });
						StartupScript.Append("var arg = new Array();");
						int i = 0;
						foreach (string si in s)
						{
							if (si.Length > 0)
								StartupScript.Append("document.getElementById('").Append(si).Append("').value=w.a").Append(i).Append(";");
							i++;
						}
					}
					break;
			}

			return StartupScript.ToString();
		}

		public static string GetScript(GalroZaButtonPopup b)
		{
			return GetScript(b.GalroZaModalKind, b.GalroZaFormPlace, b.GalroZaModalFormLink, b.GalroZaReturnToControl, b.GalroZaModalHeight, b.GalroZaModalWidth);
		}

		public static string GetScript(GalroZaImagePopup b)
		{
			return GetScript(b.GalroZaModalKind, b.GalroZaFormPlace, b.GalroZaModalFormLink, b.GalroZaReturnToControl, b.GalroZaModalHeight, b.GalroZaModalWidth);
		}

		public static string GetScript(GalroZaLinkPopup b)
		{
			return GetScript(b.GalroZaModalKind, b.GalroZaFormPlace, b.GalroZaModalFormLink, b.GalroZaReturnToControl, b.GalroZaModalHeight, b.GalroZaModalWidth);
		}

		/// <summary>
		/// Click script builder. For the Parent form place the emitted code opens the child and,
		/// when ReturnToControl is set, writes the result back; otherwise it stores a value in
		/// window.returnValue and calls window.close(). NoModal ignores form place and
		/// ReturnToControl.
		/// </summary>
		private static string GetScript(eModalKind modalKind, eFormPlace formPlace, string ModalFormLink, string ReturnToControl, int ModalHeight, int ModalWidth)
		{
			StringBuilder Script = new StringBuilder();

			switch (modalKind)
			{
				case eModalKind.ModalSimple:
					if (formPlace == eFormPlace.Parent)
					{
						// The centring arithmetic runs in the browser: with ModalHeight 400 on a
						// screen 1000 pixels high the emitted t is 1000/2-400/2 = 300, and l is
						// worked out the same way from ModalWidth.
						Script.Append("var t=((screen.height)/2)-(").Append(ModalHeight).Append("/2);");
						Script.Append("var l=((screen.width)/2)-(").Append(ModalWidth).Append("/2);");
						Script.Append("var strReturnValue = window.open('");
						Script.Append(ModalFormLink);
						// Uses '&' when the link already has a query string and '?' otherwise; in
						// this mode the separator is added even when there is no return control.
						if (ModalFormLink.IndexOf('?') > -1)
							Script.Append("&");
						else
							Script.Append("?");
						// With a return control the URL gets dialogArguments set from that
						// element's current value, and the same value is passed again as the
						// second window.open argument.
						if (ReturnToControl.Length > 0)
							Script.Append("dialogArguments='+getElementById('").Append(ReturnToControl).Append("').value,");
						else
							Script.Append("\',");
						if (ReturnToControl.Length > 0)
							Script.Append("getElementById('").Append(ReturnToControl).Append("').value");
						else
							Script.Append("''");
						Script.Append(", 'top='+ t +',left='+ l +',width=").Append(ModalWidth)
							  .Append(",height=").Append(ModalHeight)
							  .Append(",scrollbars=yes,menubar=no,resizable=yes,directories=no,status=no,titlebar=no,toolbar=no');");

						if (ReturnToControl.Length > 0)
						{
							Script.Append("if(strReturnValue != undefined)");
							Script.Append("{");
							Script.Append("getElementById('").Append(ReturnToControl).Append("').value=strReturnValue;");
							Script.Append("}");
						}
					}
					else
					{
						// ReturnToControl is inserted as a bare script expression followed by
						// .value, not looked up with getElementById, so it has to resolve as a
						// name in the child page.
						if (ReturnToControl != "")
						{
							Script.Append("var strReturnValue = ").Append(ReturnToControl).Append(".value;\n");
							Script.Append("window.returnValue=strReturnValue;\n");
						}
						Script.Append("window.close()");
					}
					break;
				case eModalKind.ModalAdvanced:
					if (formPlace == eFormPlace.Parent)
					{
						// A link starting with a single quote is taken as already quoted script
						// text, so no opening quote is added here and no closing quote is added
						// later.
						bool ModalFormLinkQuots = false;
						if (ModalFormLink.Length > 0)
							if (ModalFormLink.Substring(0, 1) == "'")
								ModalFormLinkQuots = true;

						Script.Append("var t=((screen.height)/2)-(").Append(ModalHeight).Append("/2);");
						Script.Append("var l=((screen.width)/2)-(").Append(ModalWidth).Append("/2);");
						Script.Append("var strReturnValue = window.open(");
						if (!ModalFormLinkQuots) Script.Append("'");
						Script.Append(ModalFormLink);
						if (ModalFormLink.IndexOf('?') > -1)
						{
							if (ReturnToControl.Length > 0) Script.Append("&");
						}
						else
						{
							if (ReturnToControl.Length > 0) Script.Append("?");
						}
						// Here the return control's name itself, not its value, goes into the URL,
						// and the current window object is passed as the second argument.
						if (ReturnToControl.Length > 0)
							Script.Append("dialogArguments=").Append(ReturnToControl).Append("',");
						else
						{
							if (!ModalFormLinkQuots) Script.Append("'");
							Script.Append(",");
						}
						if (ReturnToControl.Length > 0)
							Script.Append("window");
						else
							Script.Append("''");
						Script.Append(", 'top='+ t +',left='+ l +',width=").Append(ModalWidth)
							  .Append(",height=").Append(ModalHeight)
							  .Append(",scrollbars=yes,menubar=no,resizable=yes,directories=no,status=no,titlebar=no,toolbar=no');");

						if (ReturnToControl.Length > 0)
						{
							Script.Append("if(strReturnValue != undefined)");
							Script.Append("{");
							Script.Append("strReturnValue = strReturnValue.replace('top=0', 'top=100');");
							Script.Append("getElementById('").Append(ReturnToControl).Append("').value=strReturnValue;");
							Script.Append("}");
						}
					}
					else
					{
						if (ReturnToControl != "")
						{
							Script.Append("var strReturnValue = ").Append(ReturnToControl).Append(".value;\n");
							Script.Append("window.returnValue=strReturnValue;\n");
						}
						Script.Append("window.close()");
					}
					break;
				case eModalKind.ModalAdvancedArr:
					if (formPlace == eFormPlace.Parent)
					{
						// ModalFormLinkQuots1 marks a link ending with a single quote; only then
						// is a '?' appended to a link without a query string.
						bool ModalFormLinkQuots = false;
						bool ModalFormLinkQuots1 = false;
						if (ModalFormLink.Length > 0)
							if (ModalFormLink.Substring(0, 1) == "'")
								ModalFormLinkQuots = true;
						if (ModalFormLink.Substring(ModalFormLink.Length - 1, 1) == "'")
							ModalFormLinkQuots1 = true;
						if (ReturnToControl.Length > 0)
						{
							// Packs each listed element's current value into arg as a0, a1, …;
							// empty slots emit nothing but still use up an index, matching the
							// unpacking below and the child's GetStartupScript.
							string[] s = ReturnToControl.Split(new char[] { ',' });
							Script.Append("var arg = new Array();");
							int i = 0;
							foreach (string si in s)
							{
								if (si.Length > 0)
								{
									Script.Append("arg.a").Append(i).Append("=getElementById('").Append(si).Append("').value;");
								}
								i++;
							}
						}
						Script.Append("var t=((screen.height)/2)-(").Append(ModalHeight).Append("/2);");
						Script.Append("var l=((screen.width)/2)-(").Append(ModalWidth).Append("/2);");
						// showModalDialog blocks until the child closes and returns its
						// window.returnValue, which the child side of this mode sets to its own
						// arg object.
						Script.Append("var rarg = showModalDialog(");
						if (!ModalFormLinkQuots) Script.Append("'");
						Script.Append(ModalFormLink);
						// StringBuilder.Replace acts on everything built so far, which holds no
						// other '?' unless an element id does; with link x.aspx?id=1 and ids a,b
						// the URL becomes x.aspx?dialogArguments=a,b&id=1.
						if (ModalFormLink.IndexOf('?') > -1)
							Script.Replace("?", "?dialogArguments=" + ReturnToControl + "&");
						else
						{
							if (ReturnToControl.Length > 0)
								if (ModalFormLinkQuots1) Script.Append("?");
						}
						if (ReturnToControl.Length > 0)
							Script.Append(",");
						else
						{
							if (!ModalFormLinkQuots) Script.Append("'");
							Script.Append(",");
						}
						if (ReturnToControl.Length > 0)
							Script.Append("arg");
						else
							Script.Append("''");
						Script.Append(", 'top='+ t +',left='+ l +',width=").Append(ModalWidth)
							  .Append(",height=").Append(ModalHeight)
							  .Append(",scrollbars=yes,menubar=no,resizable=yes,directories=no,status=no,titlebar=no,toolbar=no');");
						if (ReturnToControl.Length > 0)
						{
							Script.Append("if(rarg != undefined)");
							Script.Append("{");
							string[] s = ReturnToControl.Split(new char[] { ',' });
							int i = 0;
							foreach (string si in s)
							{
								if (si.Length > 0)
									Script.Append("getElementById('").Append(si).Append("').value=rarg.a").Append(i).Append(";");
								i++;
							}
							Script.Append("}");
						}
					}
					else
					{
						if (ReturnToControl != "")
						{
							string[] s = ReturnToControl.Split(new char[] { ',' });
							Script.Append("var arg = new Array();");
							int i = 0;
							foreach (string si in s)
							{
								if (si.Length > 0)
								{
									Script.Append("arg.a").Append(i).Append("=getElementById('").Append(si).Append("').value;");
								}
								i++;
							}
							Script.Append("window.returnValue=arg;\n");
						}
						Script.Append("window.close()");
					}
					break;
				case eModalKind.NoModal:
					Script.Append("var sw = screen.width;var sh = screen.height;");
					Script.Append("var t = (sh/2) - (").Append(ModalHeight).Append("/2);");
					Script.Append("var l = (sw/2) - (").Append(ModalWidth).Append("/2);");
					Script.Append("window.open('").Append(ModalFormLink)
						  .Append("', '', 'top=' + t + ',left=' + l + ',width=")
						  .Append(ModalWidth).Append(",height=").Append(ModalHeight)
						  .Append(",scrollbars=1,menubar=0,resizable=1,directories=0,status=0,titlebar=0,toolbar=0');");

					break;
			}

			return Script.ToString();
		}

		/// <summary>
		/// Reads a manifest resource of the assembly that contains ButtonScript and returns its
		/// full text; resourceName must be the exact manifest name. When no such resource exists
		/// GetManifestResourceStream returns null and the StreamReader constructor throws
		/// ArgumentNullException.
		/// </summary>
		public static string GetEmbeddedContent(string resourceName)
		{
			Assembly assembly = Assembly.GetAssembly(typeof(ButtonScript));
			Stream stream = assembly.GetManifestResourceStream(resourceName);
			StreamReader sr = new StreamReader(stream);
			string sBuffer = sr.ReadToEnd();
			return sBuffer;
		}
	}
}
