using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Globalization;
using System.Web;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Cấu hình mỗi trường của gridview
    /// </summary>
    [Serializable]
    public class GalroZaGridColumn : IComparable<GalroZaGridColumn>
    {
        public string FieldName = "";                   // Tên trường 
        public string HeaderText = "";                  // Tên trường hiển thị trên grid
        public Unit HeaderWidth = new Unit(50);         // Chiều rộng cột
        public bool AllowSorting = false;                // Sắp xếp dữ liệu true | false
        public bool AllowFilter = false;                 // Lọc dữ liệu true | false
        public int ColumnIndex = -1;                    // Vị trí cột từ trái sang

        public string FieldType = "";                   // Kiểu dữ liệu cột 
        public string DataFormatString = "";            // Định dạng dữ liệu
        public HorizontalAlign Align = HorizontalAlign.Left;

        public string NullDisplayText = String.Empty;

        //----------------------------
        // Sửat dữ liệu trực tiếp
        //----------------------------
        public bool AllowEdit = false;                  // Cho sửa đổi dữ liệu
        public bool UnboundColumn = false;              // Không truy vấn và kiểm tra 
        public string ValidateReq = "";                 // Kiểm tra cột có bắt buộc hay không
        public bool HtmlEncode = false;                 // Mã hóa HTML dữ liệu hiển thị
        public string Tooltip = "";                     // Tooltip

        public string JS_OnChange = "";
        public string JS_OnClick = "";
        public string JS_OnFocus = "";
        public string JS_OnDblClick = "";
        public string JS_OnKeyUp = "";
        public string JS_OnBlur = "";

        // Nhiều loại giá trị ứng với mỗi editor
        // Gán giá trị cho mỗi editor
        // DropDownList[key->value]
        public List<string> Values;

        // Các loại ordit áp dụng cho mỗi CỘT => không thay đổi sau mỗi lần dữ liệu thay đổi
        public List<string> Editors;

        // Không tạo cache khi like
        public bool NoCache = false;

        /// <summary>
        /// Dành cho Grid kép - không dùng r_status để join trong truy vấn
        /// </summary>
        public bool NoUseRSTATUS = false;

        public bool JSRegControl = false;

        public string HeaderTextOrientation = "";                 // Orientation of text "", "90", "180", "270"

        // Hướng text: 0.Thường, 90.Quay đúng, 180.Quay ngược, 270.Dựng thẳng 
        // Hướng viết tắt: NM, Q, CD, D

        public GalroZaGridColumn() { }

        /// <summary>
        /// Hệ thống dữ liệu của GalroZaGridColumn
        /// </summary>
        /// <param name="vFieldName">Tên trường</param>
        /// <param name="vHeaderText">Tiêu đề</param>
        /// <param name="vHeaderWith">Chiều rộng cột</param>
        /// <param name="vColumnIndex"> vị trí cột</param>
        public GalroZaGridColumn(string vFieldName, string vHeaderText, double vHeaderWith, int vColumnIndex)
        {
            FieldName = vFieldName;
            HeaderText = vHeaderText;
            HeaderWidth = new Unit(vHeaderWith);
            ColumnIndex = vColumnIndex;
        }
        /// <summary>
        /// Gán giá trị cho Editor tương ứng
        /// </summary>
        /// <param name="ClientID"></param>
        public void AddNextControl(string ClientID)
        {
            // Editors has no initializer; it is created here on first use.
            if (Editors == null) Editors = new List<string>();
            Editors.Add(ClientID);
        }
        /// <summary>
        /// Mỗi Editor tương ứng định danh dữ liệu
        /// </summary>
        /// <param name="Value"></param>
        public void AddNexValue(string Value)
        {
            // Values has no initializer; it is created here on first use.
            if (Values == null) Values = new List<string>();
            Values.Add(Value);
        }

        /// <summary>
        /// Định dạng giá trị
        /// </summary>
        /// <param name="dataValue"></param>
        /// <returns></returns>
        public string FormatDataValue(Object dataValue)
        {
            if (dataValue != null)
            {
                string sRet = dataValue.ToString();
                string align = DataFormatString;
                int nLen = sRet.Length;

                // With a non-empty DataFormatString, encoding happens before formatting; if
                // HtmlEncode is set, the encoded string, not the raw value, is passed to
                // String.Format.
                if (DataFormatString != "")
                {
                    if (nLen > 0)
                    {
                        if (HtmlEncode)
                        {
                            sRet = HttpUtility.HtmlEncode(sRet);
                        }
                    }

                    // An empty ToString result shows NullDisplayText even when a format string is
                    // set.
                    if (nLen == 0)
                    {
                        return NullDisplayText;
                    }

                    if (align.Length == 0)
                    {
                        return sRet;
                    }

                    if (HtmlEncode)
                    {
                        // The encoded text is formatted as a string, so numeric or date format
                        // specifiers in DataFormatString do not apply to it.
                        return String.Format(CultureInfo.CurrentCulture, align, sRet);
                    }

                    return String.Format(CultureInfo.CurrentCulture, align, dataValue);
                }
                else
                {
                    // Without a format string, an empty ToString result shows NullDisplayText, the
                    // same as a null value.
                    if (nLen == 0)
                    {
                        return NullDisplayText;
                    }

                    // In this branch DataFormatString is empty, so align is empty too and this
                    // format never runs.
                    if (!String.IsNullOrEmpty(align))
                    {
                        sRet = String.Format(CultureInfo.CurrentCulture, align, dataValue);
                    }

                    // Encoding here runs after any formatting, so format output is encoded along
                    // with the value.
                    if (!String.IsNullOrEmpty(sRet))
                    {
                        if (HtmlEncode)
                        {
                            sRet = HttpUtility.HtmlEncode(sRet);
                        }
                    }
                    return sRet;
                }
            }

            // A null value shows NullDisplayText; DBNull is not null and reaches the branches
            // above.
            return NullDisplayText;
        }

        #region IComparable<GalroZaGridColumn> Members

        public int CompareTo(GalroZaGridColumn other)
        {
            // Columns order by ColumnIndex ascending; two columns with equal indexes compare as
            // equal, and the default index of -1 sorts before them all.
            return ColumnIndex - other.ColumnIndex;
        }

        #endregion
    }
}
