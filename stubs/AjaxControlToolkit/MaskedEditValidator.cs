// Stand-in for the AjaxControlToolkit MaskedEditValidator, which cannot be had here. It is a
// plain server-side validator: it keeps the messages its callers set and checks only whether the
// validated control is empty (against IsValidEmpty); the mask itself is not checked.
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class MaskedEditValidator : BaseValidator
    {
        private bool emptyFailed;

        /// <summary>ID of the MaskedEditExtender whose mask this validator goes with.</summary>
        public string ControlExtender
        {
            get { return (string)ViewState["ControlExtender"] ?? ""; }
            set { ViewState["ControlExtender"] = value; }
        }

        public string InvalidValueMessage
        {
            get { return (string)ViewState["InvalidValueMessage"] ?? ""; }
            set { ViewState["InvalidValueMessage"] = value; }
        }

        public string EmptyValueMessage
        {
            get { return (string)ViewState["EmptyValueMessage"] ?? ""; }
            set { ViewState["EmptyValueMessage"] = value; }
        }

        /// <summary>Whether an empty value passes; true unless set.</summary>
        public bool IsValidEmpty
        {
            get { object value = ViewState["IsValidEmpty"]; return value == null || (bool)value; }
            set { ViewState["IsValidEmpty"] = value; }
        }

        protected override bool EvaluateIsValid()
        {
            string value = GetControlValidationValue(ControlToValidate);
            emptyFailed = string.IsNullOrWhiteSpace(value) && !IsValidEmpty;
            return !emptyFailed;
        }

        /// <summary>After an empty value has failed, the text shown is EmptyValueMessage when one is set.</summary>
        public override string Text
        {
            get { return emptyFailed && EmptyValueMessage.Length > 0 ? EmptyValueMessage : base.Text; }
            set { base.Text = value; }
        }
    }
}
