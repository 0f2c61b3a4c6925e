/*
 * Loads one report's definition, selects, fields and ex-maps when constructed. Every later lookup
 * then scans these arrays in memory, with no further database call. Selects form a hierarchy
 * through F_MainObject: entries with an empty or null value are the roots, and children are found
 * by an F_MainObject equal to a table name.
 */
using System.Linq;
using System.Web;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

using Bramero.Base.Data;
using NativeExcel;
using OfficeOpenXml;
using System.Collections.Generic;

namespace Bramero.Base.Controls
{
    public class GalroZaReportSettings
    {
        public dtSYReportFields[] Fields;

        public dtSYReports Report;

        public dtSYReportSelects[] Selects;

        public dtSYExMaps[] ExMaps;

        public GalroZaReportSettings(string _ReportName)
        {

            Report = dtSYReports.DB_GetByID(_ReportName);
            Selects = dtSYReportSelects.DB_GetByReportIDToUse(_ReportName);
            Fields = dtSYReportFields.DB_GetByReportIDToUse(_ReportName);
            ExMaps = dtSYExMaps.DB_GetByReportIDToUse(_ReportName);
        }
        /// <summary>
        /// Returns every map matching report, table and type, in array order, or an empty array
        /// when none matches.
        /// </summary>
        public dtSYExMaps[] getExMapsGetByType(string vReportID, string vTableName, string vType)
        {
            List<dtSYExMaps> v = new List<dtSYExMaps>();
            foreach (dtSYExMaps t in this.ExMaps)
            {
                if (t.F_ReportID == vReportID && t.F_TableName == vTableName && t.F_Type == vType)
                {
                    v.Add(t);
                }
            }
            return v.ToArray();

        }
        /// <summary>
        /// Returns the first map matching report, table and field name, or null when none matches;
        /// any later duplicate is never reached.
        /// </summary>
        public dtSYExMaps getExMapsByName(string vReportID, string vTableName, string vFieldName)
        {

            foreach (dtSYExMaps t in this.ExMaps)
            {
                if (t.F_ReportID == vReportID && t.F_TableName == vTableName && t.F_FieldName == vFieldName)
                {
                    return t;
                }
            }
            return null;
        }
        /// <summary>
        /// A select is a root when its F_MainObject is null or "".
        /// </summary>
        public dtSYReportSelects[] getParentSelects()
        {
            List<dtSYReportSelects> v = new List<dtSYReportSelects>();
            foreach (dtSYReportSelects tmpSelect in this.Selects)
            {
                if (tmpSelect.F_MainObject == "" || tmpSelect.F_MainObject == null)
                {
                    v.Add(tmpSelect);
                }
            }
            return v.ToArray();
        }
        /// <summary>
        /// Compares with ==, so the match is ordinal and case-sensitive; a table name that differs
        /// only in case finds no children.
        /// </summary>
        public dtSYReportSelects[] getChildSelects(string vTableName)
        {
            List<dtSYReportSelects> v = new List<dtSYReportSelects>();
            foreach (dtSYReportSelects tmpSelect in this.Selects)
            {
                if (tmpSelect.F_MainObject == vTableName)
                {
                    v.Add(tmpSelect);
                }
            }
            return v.ToArray();
        }
    }
}
