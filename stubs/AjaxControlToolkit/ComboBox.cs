// Stand-in for the AjaxControlToolkit ComboBox, which cannot be had here. It is a list control
// made of a text box, a button and a list of the options, rendered one after the other inside a
// span (Inline) or a div (Block). There is no client script: the list is shown as it is, and on
// postback the item whose text matches the text box becomes the selected one.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public enum ComboBoxRenderMode
    {
        Block,
        Inline
    }

    public class ComboBox : ListControl, INamingContainer
    {
        private TextBox textBox;
        private WebControl button;
        private BulletedList optionList;

        public TextBox TextBoxControl
        {
            get { EnsureChildControls(); return textBox; }
        }

        /// <summary>A &lt;button type="button"&gt; that renders the controls added to it.</summary>
        public WebControl ButtonControl
        {
            get { EnsureChildControls(); return button; }
        }

        /// <summary>The options, filled from Items when the control renders.</summary>
        public BulletedList OptionListControl
        {
            get { EnsureChildControls(); return optionList; }
        }

        public ComboBoxRenderMode RenderMode
        {
            get { object value = ViewState["RenderMode"]; return value == null ? ComboBoxRenderMode.Block : (ComboBoxRenderMode)value; }
            set { ViewState["RenderMode"] = value; }
        }

        protected override ControlCollection CreateControlCollection()
        {
            return new ControlCollection(this);
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            textBox = new TextBox { ID = "TextBox" };
            textBox.TextChanged += OnTextBoxChanged;
            button = new WebControl(HtmlTextWriterTag.Button) { ID = "Button" };
            button.Attributes["type"] = "button";
            optionList = new BulletedList { ID = "OptionList" };
            Controls.Add(textBox);
            Controls.Add(button);
            Controls.Add(optionList);
        }

        private void OnTextBoxChanged(object sender, EventArgs e)
        {
            ClearSelection();
            foreach (ListItem item in Items)
            {
                if (item.Text == textBox.Text)
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureChildControls();
            if (SelectedItem != null)
                textBox.Text = SelectedItem.Text;
            optionList.Items.Clear();
            foreach (ListItem item in Items)
                optionList.Items.Add(new ListItem(item.Text, item.Value));

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            if (CssClass.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            writer.RenderBeginTag(RenderMode == ComboBoxRenderMode.Inline ? HtmlTextWriterTag.Span : HtmlTextWriterTag.Div);
            RenderChildren(writer);
            writer.RenderEndTag();
        }
    }
}
