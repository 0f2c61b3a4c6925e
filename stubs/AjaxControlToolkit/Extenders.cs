// Stand-in for the AjaxControlToolkit extender controls, which cannot be had here. Each extender
// keeps the properties its callers set (in ViewState) and renders nothing: the client behaviours
// (callouts, completion lists, watermarks, popups, calendars, masks) are not provided.
using System.ComponentModel;
using System.Web.UI;
using AjaxControlToolkit.Design;

namespace AjaxControlToolkit
{
    /// <summary>Where a PopupControlExtender shows its popup, relative to the target.</summary>
    public enum PopupControlPopupPosition
    {
        /// <summary>
        /// Only Bottom exists here; the toolkit's enum also has Center, Top, Left and Right.
        /// </summary>
        Bottom
    }

    /// <summary>Where a CalendarExtender shows its calendar, relative to the target.</summary>
    public enum CalendarPosition
    {
        /// <summary>
        /// Only BottomLeft exists here; the toolkit's enum also has BottomRight, TopLeft, TopRight,
        /// Left and Right.
        /// </summary>
        BottomLeft
    }

    /// <summary>What a MaskedEditExtender's mask stands for; callers parse it from text.</summary>
    public enum MaskedEditType
    {
        None,
        Number,
        Date,
        Time,
        DateTime
    }

    /// <summary>
    /// Common part of the extenders: the ID of the control they extend, ViewState-backed
    /// properties, and no markup of their own.
    /// </summary>
    [Designer(typeof(ExtenderDesigner))]
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID
        {
            get { return Get("TargetControlID", ""); }
            set { ViewState["TargetControlID"] = value; }
        }

        protected T Get<T>(string key, T fallback)
        {
            object value = ViewState[key];
            return value == null ? fallback : (T)value;
        }

        /// <summary>
        /// Writes nothing and registers no script, whereas the toolkit's extenders attach a
        /// client-side behaviour to their target control.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    /// <summary>
    /// Has no properties of its own, unlike the toolkit's, which has settings such as Width and
    /// HighlightCssClass.
    /// </summary>
    public class ValidatorCalloutExtender : ExtenderControlBase
    {
    }

    public class AutoCompleteExtender : ExtenderControlBase
    {
        public string ServicePath { get { return Get("ServicePath", ""); } set { ViewState["ServicePath"] = value; } }
        public string ServiceMethod { get { return Get("ServiceMethod", ""); } set { ViewState["ServiceMethod"] = value; } }
        public bool FirstRowSelected { get { return Get("FirstRowSelected", false); } set { ViewState["FirstRowSelected"] = value; } }
        public bool UseContextKey { get { return Get("UseContextKey", false); } set { ViewState["UseContextKey"] = value; } }
        public string ContextKey { get { return Get("ContextKey", ""); } set { ViewState["ContextKey"] = value; } }
        /// <summary>
        /// Unset, this and the next two give 0 here; the toolkit defaults them to 3, 1000 and 10,
        /// and EnableCaching to true rather than false.
        /// </summary>
        public int MinimumPrefixLength { get { return Get("MinimumPrefixLength", 0); } set { ViewState["MinimumPrefixLength"] = value; } }
        public int CompletionInterval { get { return Get("CompletionInterval", 0); } set { ViewState["CompletionInterval"] = value; } }
        public int CompletionSetCount { get { return Get("CompletionSetCount", 0); } set { ViewState["CompletionSetCount"] = value; } }
        public bool EnableCaching { get { return Get("EnableCaching", false); } set { ViewState["EnableCaching"] = value; } }
        public string CompletionListCssClass { get { return Get("CompletionListCssClass", ""); } set { ViewState["CompletionListCssClass"] = value; } }
        public string CompletionListItemCssClass { get { return Get("CompletionListItemCssClass", ""); } set { ViewState["CompletionListItemCssClass"] = value; } }
        public string CompletionListHighlightedItemCssClass { get { return Get("CompletionListHighlightedItemCssClass", ""); } set { ViewState["CompletionListHighlightedItemCssClass"] = value; } }
        public string DelimiterCharacters { get { return Get("DelimiterCharacters", ""); } set { ViewState["DelimiterCharacters"] = value; } }
        public string OnClientPopulated { get { return Get("OnClientPopulated", ""); } set { ViewState["OnClientPopulated"] = value; } }
        public string OnClientItemSelected { get { return Get("OnClientItemSelected", ""); } set { ViewState["OnClientItemSelected"] = value; } }
    }

    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText { get { return Get("WatermarkText", ""); } set { ViewState["WatermarkText"] = value; } }
        public string WatermarkCssClass { get { return Get("WatermarkCssClass", ""); } set { ViewState["WatermarkCssClass"] = value; } }
    }

    public class PopupControlExtender : ExtenderControlBase
    {
        public string PopupControlID { get { return Get("PopupControlID", ""); } set { ViewState["PopupControlID"] = value; } }
        public PopupControlPopupPosition Position { get { return Get("Position", PopupControlPopupPosition.Bottom); } set { ViewState["Position"] = value; } }
    }

    public class CalendarExtender : ExtenderControlBase
    {
        public string CssClass { get { return Get("CssClass", ""); } set { ViewState["CssClass"] = value; } }
        public string PopupButtonID { get { return Get("PopupButtonID", ""); } set { ViewState["PopupButtonID"] = value; } }
        public string OnClientDateSelectionChanged { get { return Get("OnClientDateSelectionChanged", ""); } set { ViewState["OnClientDateSelectionChanged"] = value; } }
        public CalendarPosition PopupPosition { get { return Get("PopupPosition", CalendarPosition.BottomLeft); } set { ViewState["PopupPosition"] = value; } }
        public string Format { get { return Get("Format", ""); } set { ViewState["Format"] = value; } }
    }

    public class MaskedEditExtender : ExtenderControlBase
    {
        public string Mask { get { return Get("Mask", ""); } set { ViewState["Mask"] = value; } }
        public MaskedEditType MaskType { get { return Get("MaskType", MaskedEditType.None); } set { ViewState["MaskType"] = value; } }
        public bool MessageValidatorTip { get { return Get("MessageValidatorTip", false); } set { ViewState["MessageValidatorTip"] = value; } }
        public bool ClearMaskOnLostFocus { get { return Get("ClearMaskOnLostFocus", true); } set { ViewState["ClearMaskOnLostFocus"] = value; } }
    }
}
