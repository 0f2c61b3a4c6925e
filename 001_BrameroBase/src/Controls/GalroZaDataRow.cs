/*
 * Builds the data rows of a grid as an ITemplate. InstantiateIn adds an empty TableRow, and the
 * cells are filled only when that row is data-bound. At that point each column with a positive
 * HeaderWidth gets a cell. The cell holds a fixed-width div, 15px high, that clips the field value
 * and contains it HTML-encoded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Đối tượng Row của GalroZaGridView
    /// </summary>
    public class GalroZaDataRow : ITemplate
    {
        private List<GalroZaGridColumn> pColumn;
        private string ParentClientID = "";
        public GalroZaDataRow() { }
        /// <summary>
        /// tr_DataBinding loops over pColumn, so this overload is the one that supplies the columns
        /// the row renders.
        /// </summary>
        public GalroZaDataRow(List<GalroZaGridColumn> column, string ClientID)
        {
            pColumn = column;
            ParentClientID = ClientID;
        }
        public void InstantiateIn(Control container)
        {
            TableRow container1 = new TableRow();
            
            // Cells are built at DataBinding rather than here, because the row's data item can
            // only be read once binding runs.
            container1.DataBinding += new EventHandler(tr_DataBinding);
            container.Controls.Add(container1);
        }

        private void tr_DataBinding(object sender, EventArgs e)
        {
            int index = 0;
            TableRow tr = (TableRow)sender;
            tr.Attributes.Add("style", "cursor:pointer;");

            // The naming container is cast to RepeaterItem, so this template must be instantiated
            // inside a RepeaterItem.
            RepeaterItem row = (RepeaterItem)tr.NamingContainer;

            // Vòng lặp cho mỗi cột
            foreach (GalroZaGridColumn column in this.pColumn)
            {
                // Vị trí đặt mỗi điều khiển
                index = index + 1;
                // Giỏ lại bằng nhau
                index = index + 1;

                // Columns with zero or negative width produce no cell at all, so the cell count
                // can be lower than pColumn.Count.
                if (column.HeaderWidth.Value > 0)
                {
                    TableCell cell = new TableCell();
                    cell.Width = new Unit(column.HeaderWidth.Value);

                    // Cho vào DIV
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append("<div style=\"width:");
                    sb.Append(column.HeaderWidth.Value.ToString());
                    sb.Append("px; height:15px; overflow:hidden;\" >");

                    object DataItem = DataBinder.Eval(row.DataItem, column.FieldName);
                    // With DataFormatString "N2" and value 1234.5, the format string becomes
                    // "{0:N2}", giving "1,234.50" under an en-US culture. DBNull values skip
                    // formatting.
                    if (column.DataFormatString != null && column.DataFormatString != "" &&
                        DataItem != System.DBNull.Value)
                    {
                        sb.Append(HttpUtility.HtmlEncode(string.Format("{0:" + column.DataFormatString + "}", DataItem)));
                    }
                    else
                    {
                        sb.Append(HttpUtility.HtmlEncode(DataBinder.Eval(row.DataItem, column.FieldName)));
                    }

                    sb.Append("</div>");
                    Literal label = new Literal();
                    label.Text = sb.ToString();
                    cell.Controls.Add(label);

                    tr.Cells.Add(cell);
                }
            }
        }
    }
}
