/*
 * Shows one data row as a checkbox labelled from that row, paired with a hidden field that holds
 * the row's first column. Row must be set before the first access to Checked or Value, because
 * both build the children on demand.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

namespace Bramero.Base.Controls {
    [ToolboxData("<{0}:GalroZaCheckBoxListItem runat=server></{0}:GalroZaCheckBoxListItem>")]
    public class GalroZaCheckBoxListItem : System.Web.UI.WebControls.CompositeControl
        {
            private System.Web.UI.WebControls.CheckBox _chk;
            private System.Web.UI.WebControls.HiddenField _htx;
            public System.Data.DataRow Row;

            public GalroZaCheckBoxListItem()
            {
            }
        #region Method

            public bool Checked {
                get { EnsureChildControls(); return _chk.Checked; }
                set { EnsureChildControls(); _chk.Checked = value; }
            }

            public string Value {
                get { EnsureChildControls(); return _htx.Value; }
            }
            
                protected override void CreateChildControls() {
                    // Clearing first means a rebuild replaces the three children instead of adding
                    // a second set.
                    Controls.Clear();

                    //设置checkbox
                    _chk = new CheckBox();
                    _chk.ID = "chk";
                    _chk.EnableViewState = true;
                    // Column 1 gives the label when the table has more than one column, and column
                    // 0 otherwise; the hidden value is always column 0. A row ("A01", "Apple")
                    // shows Apple and yields A01.
                    _chk.Text = Row[Row.Table.Columns.Count > 1 ? 1 : 0].ToString();

                    // set textbox

                    _htx = new HiddenField();
                    _htx.ID = "htx";
                    _htx.EnableViewState = true;
                    _htx.Value = Row[0].ToString();


                    Controls.Add(new LiteralControl("<br/>"));
                    Controls.Add(_chk);
                    Controls.Add(_htx);
                }
        #endregion
    }
}
