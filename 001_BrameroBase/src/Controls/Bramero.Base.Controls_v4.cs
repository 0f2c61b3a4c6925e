/*
 * A web control that acts as a per-instance registry. It holds public lists of script strings and
 * option objects for date pickers, file uploads, masks, validators, grids, trees and similar
 * widgets. Callers fill these lists by adding to the fields directly or through the three add
 * methods. Only the two validator methods drop null entries.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Data.Sql;
using System.Security.Cryptography;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Bramero.Base.Controls_v4;
using Bramero.Base.Controls.Support;


namespace Bramero.Base.Controls
{
    /// <summary>
    /// ToolboxData sets the tag a designer inserts for this control, and ToolboxBitmap takes its
    /// icon from a resource tied to the GalroZaLookAndFeel type.
    /// </summary>
    [ToolboxData("<{0}:GalroZaLookAndFeel4 runat=server />"), ToolboxBitmap(typeof(GalroZaLookAndFeel), "Resource.GalroZaLookAndFeel.bmp")]
    public class GalroZaLookAndFeel4 : Control
    {
        /// <summary>
        /// Scripts are kept in the order they were added, and nothing removes duplicates.
        /// </summary>
        public List<string> ScriptToReady = new List<string>();
        public List<string> Scripts = new List<string>();
        /// <summary>
        /// Every list is created empty with each instance. Because the fields are public, code that
        /// adds to them directly skips the null checks in the add methods.
        /// </summary>
        public List<v4ControlOptions> Controls_DatePicker = new List<v4ControlOptions>();
        public List<v4ControlOptions> Controls_DateTimePicker = new List<v4ControlOptions>();
        public List<v4FileMultiData> v4FIMList = new List<v4FileMultiData>();
        public List<v4FileData> v4FI2List = new List<v4FileData>();
        public List<v4FileCropData> v4FICList = new List<v4FileCropData>();
        public List<string> Controls_ColorPicker = new List<string>();
        public List<string> Controls_Numeric = new List<string>();
        public List<v4ControlOptions> Controls_InputMask = new List<v4ControlOptions>();
        public List<v4ControlOptions> Controls_Validator = new List<v4ControlOptions>();
        public List<v4ControlOptions> Controls_FireValidator = new List<v4ControlOptions>();
        public List<v4ControlOptions> Controls_MainGrid = new List<v4ControlOptions>();
        public List<v4ControlOptions> Controls_MainTree = new List<v4ControlOptions>();
        public List<v4ControlOptions> Controls_Word = new List<v4ControlOptions>();
        public List<v4ControlOptions> Shortcut = new List<v4ControlOptions>();
        public List<v4ControlOptions> Controls_Select2 = new List<v4ControlOptions>();
        public List<v4CharJsData> v4CharJsData = new List<v4CharJsData>();

        public string BootstrapTheme { get; set; }

        /// <summary>
        /// This method stores null or repeated scripts as given, unlike the validator methods
        /// below.
        /// </summary>
        public void AddScriptToReady(string script)
        {
            ScriptToReady.Add(script);
        }

        /// <summary>
        /// A null cv is silently ignored. Any other value is appended, even when the same object is
        /// already in the list.
        /// </summary>
        public void addValidator(v4ControlOptions cv)
        {
            if (cv != null)
            {
                Controls_Validator.Add(cv);
            }
        }

        /// <summary>
        /// This follows the same null rule as addValidator but fills the separate
        /// Controls_FireValidator list.
        /// </summary>
        public void addFireValidator(v4ControlOptions cv)
        {
            if (cv != null)
            {
                Controls_FireValidator.Add(cv);
            }
        }
    }
}
