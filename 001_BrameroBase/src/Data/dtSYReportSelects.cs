/*
 * Maps report select settings between ADO.NET rows and SQL Server calls. Each row is keyed by
 * ReportID plus TableName and carries query text, sheet placement and cell formatting such as
 * borders, colors and font. Rows arrive through the DataRow constructor. The static DB_Get*,
 * DB_GetBy* and DB_Search methods pass this type, a procedure name and SqlParameters to
 * DataReader, then cast what it returns to this type or an array of it. DB_Update goes the other
 * way: it turns the values into parameters, sends them, and builds a fresh instance from the
 * returned key and the values it sent. The trailing position properties are never read from or
 * written to the database, so they exist only in memory.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Bramero.Base.Data
{
    /// <summary>
    /// A sealed, mutable record with plain get/set properties; its key is the pair ReportID and
    /// TableName, since every by-ID, update and remove call passes both together.
    /// </summary>
    public sealed class dtSYReportSelects
    {
        /// <summary>
        /// Column names read by the DataRow constructor; the same spelling with an @ prefix is used
        /// for the parameters in DB_Update and DB_Search, so renaming a column means changing both
        /// the constant and those parameter names.
        /// </summary>
        public const string FName_ReportID = "ReportID";
        public const string FName_TableName = "TableName";
        public const string FName_SQLStmt = "SQLStmt";
        public const string FName_HostFieldName = "HostFieldName";
        public const string FName_Sheet = "Sheet";
        public const string FName_GlobalSett = "GlobalSett";
        public const string FName_BLeft = "BLeft";
        public const string FName_BTop = "BTop";
        public const string FName_BBottom = "BBottom";
        public const string FName_BRight = "BRight";
        public const string FName_ForeColor = "ForeColor";
        public const string FName_ForeColorAlt = "ForeColorAlt";
        public const string FName_Font = "Font";
        public const string FName_FontSize = "FontSize";
        public const string FName_BGColor = "BGColor";
        public const string FName_BGColorAlt = "BGColorAlt";
        public const string FName_SheetName = "SheetName";
        public const string FName_MainObject = "MainObject";
        public const string FName_OrderBy = "OrderBy";
        public const string FName_Dynamic = "Dynamic";
        public const string FName_DynamicStartPos = "DynamicStartPos";
        public const string FName_Description = "Description";
        public const string FName_BLeftWeight = "BLeftWeight";
        public const string FName_BTopWeight = "BTopWeight";
        public const string FName_BBottomWeight = "BBottomWeight";
        public const string FName_BRightWeight = "BRightWeight";
        public const string FName_BLeftLineStyle = "BLeftLineStyle";
        public const string FName_BTopLineStyle = "BTopLineStyle";
        public const string FName_BBottomLineStyle = "BBottomLineStyle";
        public const string FName_BRightLineStyle = "BRightLineStyle";
        public const string FName_TextQuantifier = "TextQuantifier";
        public const string FName_NoUsed = "NoUsed";
        /// <summary>
        /// ConditionWhere and ConditionReplace are the only two columns the DataRow constructor
        /// treats as optional in the source table.
        /// </summary>
        public const string FName_ConditionWhere = "ConditionWhere";
        public const string FName_ConditionReplace = "ConditionReplace";

        /// <summary>
        /// Backing fields keep their C# defaults until set: null for strings, 0 for ints, false for
        /// bools, which is also what a DBNull column leaves them as after the DataRow constructor.
        /// </summary>
        private string pF_ReportID;
        private string pF_TableName;
        private string pF_SQLStmt;
        private string pF_HostFieldName;
        private int pF_Sheet;
        private bool pF_GlobalSett;
        private bool pF_BLeft;
        private bool pF_BTop;
        private bool pF_BBottom;
        private bool pF_BRight;
        private string pF_ForeColor;
        private string pF_ForeColorAlt;
        private string pF_Font;
        private int pF_FontSize;
        private string pF_BGColor;
        private string pF_BGColorAlt;
        private string pF_SheetName;
        private string pF_MainObject;
        private int pF_OrderBy;
        private bool pF_Dynamic;
        private string pF_DynamicStartPos;
        private string pF_Description;
        private string pF_BLeftWeight;
        private string pF_BTopWeight;
        private string pF_BBottomWeight;
        private string pF_BRightWeight;
        private string pF_BLeftLineStyle;
        private string pF_BTopLineStyle;
        private string pF_BBottomLineStyle;
        private string pF_BRightLineStyle;
        private string pF_TextQuantifier;
        private bool pF_NoUsed;
        private string pF_ConditionWhere;
        private string pF_ConditionReplace;

        /// <summary>
        /// Copies each column of the row into its matching field, skipping DBNull so that field
        /// keeps its default. Every column except ConditionWhere and ConditionReplace must exist in
        /// Row.Table, because indexing a DataRow by an unknown column name throws
        /// ArgumentException.
        /// </summary>
        public dtSYReportSelects(DataRow Row)
        {
            // String columns are cast, not converted, so the column's values must be strings; any
            // other stored type throws InvalidCastException here.
            if (Row[FName_ReportID] != DBNull.Value) {
                pF_ReportID = (string)Row[FName_ReportID];
            }
            if (Row[FName_TableName] != DBNull.Value) {
                pF_TableName = (string)Row[FName_TableName];
            }
            if (Row[FName_SQLStmt] != DBNull.Value) {
                pF_SQLStmt = (string)Row[FName_SQLStmt];
            }
            if (Row[FName_HostFieldName] != DBNull.Value) {
                pF_HostFieldName = (string)Row[FName_HostFieldName];
            }
            if (Row[FName_Sheet] != DBNull.Value) {
                // Int columns go through ToString and Int32.Parse, so both a numeric column and a
                // text column holding digits work: a stored 3 becomes "3" and then 3, while text
                // that is not a whole number throws FormatException.
                pF_Sheet = Int32.Parse(Row[FName_Sheet].ToString());
            }
            if (Row[FName_GlobalSett] != DBNull.Value) {
                // Bool columns are parsed from text: a bit column gives "True" or "False", which
                // Boolean.Parse accepts, but a numeric 1 or 0 would give "1" or "0" and throw
                // FormatException.
                pF_GlobalSett = Boolean.Parse(Row[FName_GlobalSett].ToString());
            }
            if (Row[FName_BLeft] != DBNull.Value) {
                pF_BLeft = Boolean.Parse(Row[FName_BLeft].ToString());
            }
            if (Row[FName_BTop] != DBNull.Value) {
                pF_BTop = Boolean.Parse(Row[FName_BTop].ToString());
            }
            if (Row[FName_BBottom] != DBNull.Value) {
                pF_BBottom = Boolean.Parse(Row[FName_BBottom].ToString());
            }
            if (Row[FName_BRight] != DBNull.Value) {
                pF_BRight = Boolean.Parse(Row[FName_BRight].ToString());
            }
            if (Row[FName_ForeColor] != DBNull.Value) {
                pF_ForeColor = (string)Row[FName_ForeColor];
            }
            if (Row[FName_ForeColorAlt] != DBNull.Value) {
                pF_ForeColorAlt = (string)Row[FName_ForeColorAlt];
            }
            if (Row[FName_Font] != DBNull.Value) {
                pF_Font = (string)Row[FName_Font];
            }
            if (Row[FName_FontSize] != DBNull.Value) {
                pF_FontSize = Int32.Parse(Row[FName_FontSize].ToString());
            }
            if (Row[FName_BGColor] != DBNull.Value) {
                pF_BGColor = (string)Row[FName_BGColor];
            }
            if (Row[FName_BGColorAlt] != DBNull.Value) {
                pF_BGColorAlt = (string)Row[FName_BGColorAlt];
            }
            if (Row[FName_SheetName] != DBNull.Value) {
                pF_SheetName = (string)Row[FName_SheetName];
            }
            if (Row[FName_MainObject] != DBNull.Value) {
                pF_MainObject = (string)Row[FName_MainObject];
            }
            if (Row[FName_OrderBy] != DBNull.Value) {
                pF_OrderBy = Int32.Parse(Row[FName_OrderBy].ToString());
            }
            if (Row[FName_Dynamic] != DBNull.Value) {
                pF_Dynamic = Boolean.Parse(Row[FName_Dynamic].ToString());
            }
            if (Row[FName_DynamicStartPos] != DBNull.Value) {
                pF_DynamicStartPos = (string)Row[FName_DynamicStartPos];
            }
            if (Row[FName_Description] != DBNull.Value) {
                pF_Description = (string)Row[FName_Description];
            }
            if (Row[FName_BLeftWeight] != DBNull.Value) {
                pF_BLeftWeight = (string)Row[FName_BLeftWeight];
            }
            if (Row[FName_BTopWeight] != DBNull.Value) {
                pF_BTopWeight = (string)Row[FName_BTopWeight];
            }
            if (Row[FName_BBottomWeight] != DBNull.Value) {
                pF_BBottomWeight = (string)Row[FName_BBottomWeight];
            }
            if (Row[FName_BRightWeight] != DBNull.Value) {
                pF_BRightWeight = (string)Row[FName_BRightWeight];
            }
            if (Row[FName_BLeftLineStyle] != DBNull.Value) {
                pF_BLeftLineStyle = (string)Row[FName_BLeftLineStyle];
            }
            if (Row[FName_BTopLineStyle] != DBNull.Value) {
                pF_BTopLineStyle = (string)Row[FName_BTopLineStyle];
            }
            if (Row[FName_BBottomLineStyle] != DBNull.Value) {
                pF_BBottomLineStyle = (string)Row[FName_BBottomLineStyle];
            }
            if (Row[FName_BRightLineStyle] != DBNull.Value) {
                pF_BRightLineStyle = (string)Row[FName_BRightLineStyle];
            }
            if (Row[FName_TextQuantifier] != DBNull.Value) {
                pF_TextQuantifier = (string)Row[FName_TextQuantifier];
            }
            if (Row[FName_NoUsed] != DBNull.Value) {
                pF_NoUsed = Boolean.Parse(Row[FName_NoUsed].ToString());
            }
            // Columns[name] returns null for a missing column, and the && stops Row[...] from
            // being evaluated when it does, so rows from result sets without the condition columns
            // still load and leave these fields null.
            if (Row.Table.Columns[FName_ConditionWhere] != null && Row[FName_ConditionWhere] != DBNull.Value) {
                pF_ConditionWhere = (string)Row[FName_ConditionWhere];
            }
            if (Row.Table.Columns[FName_ConditionReplace] != null && Row[FName_ConditionReplace] != DBNull.Value) {
                pF_ConditionReplace = (string)Row[FName_ConditionReplace];
            }
        }

        /// <summary>
        /// Leaves every field at its default, including StartColumn and StartRow at int.MaxValue;
        /// DB_Update uses it through an object initializer to build its result.
        /// </summary>
        public dtSYReportSelects() {
        }

        #region Properties for fields
        /// <summary>
        /// Plain pass-through properties with no validation, so a caller can store any value,
        /// including null strings and negative numbers, and DB_Update sends them as they are.
        /// </summary>
        public string F_ReportID {
            get { return pF_ReportID; }
            set { pF_ReportID = value; }
        }
        public string F_TableName {
            get { return pF_TableName; }
            set { pF_TableName = value; }
        }
        public string F_SQLStmt {
            get { return pF_SQLStmt; }
            set { pF_SQLStmt = value; }
        }
        public string F_HostFieldName {
            get { return pF_HostFieldName; }
            set { pF_HostFieldName = value; }
        }
        public int F_Sheet {
            get { return pF_Sheet; }
            set { pF_Sheet = value; }
        }
        public bool F_GlobalSett {
            get { return pF_GlobalSett; }
            set { pF_GlobalSett = value; }
        }
        public bool F_BLeft {
            get { return pF_BLeft; }
            set { pF_BLeft = value; }
        }
        public bool F_BTop {
            get { return pF_BTop; }
            set { pF_BTop = value; }
        }
        public bool F_BBottom {
            get { return pF_BBottom; }
            set { pF_BBottom = value; }
        }
        public bool F_BRight {
            get { return pF_BRight; }
            set { pF_BRight = value; }
        }
        public string F_ForeColor {
            get { return pF_ForeColor; }
            set { pF_ForeColor = value; }
        }
        public string F_ForeColorAlt {
            get { return pF_ForeColorAlt; }
            set { pF_ForeColorAlt = value; }
        }
        public string F_Font {
            get { return pF_Font; }
            set { pF_Font = value; }
        }
        public int F_FontSize {
            get { return pF_FontSize; }
            set { pF_FontSize = value; }
        }
        public string F_BGColor {
            get { return pF_BGColor; }
            set { pF_BGColor = value; }
        }
        public string F_BGColorAlt {
            get { return pF_BGColorAlt; }
            set { pF_BGColorAlt = value; }
        }
        public string F_SheetName {
            get { return pF_SheetName; }
            set { pF_SheetName = value; }
        }
        public string F_MainObject {
            get { return pF_MainObject; }
            set { pF_MainObject = value; }
        }
        public int F_OrderBy {
            get { return pF_OrderBy; }
            set { pF_OrderBy = value; }
        }
        public bool F_Dynamic {
            get { return pF_Dynamic; }
            set { pF_Dynamic = value; }
        }
        public string F_DynamicStartPos {
            get { return pF_DynamicStartPos; }
            set { pF_DynamicStartPos = value; }
        }
        public string F_Description {
            get { return pF_Description; }
            set { pF_Description = value; }
        }
        public string F_BLeftWeight {
            get { return pF_BLeftWeight; }
            set { pF_BLeftWeight = value; }
        }
        public string F_BTopWeight {
            get { return pF_BTopWeight; }
            set { pF_BTopWeight = value; }
        }
        public string F_BBottomWeight {
            get { return pF_BBottomWeight; }
            set { pF_BBottomWeight = value; }
        }
        public string F_BRightWeight {
            get { return pF_BRightWeight; }
            set { pF_BRightWeight = value; }
        }
        public string F_BLeftLineStyle {
            get { return pF_BLeftLineStyle; }
            set { pF_BLeftLineStyle = value; }
        }
        public string F_BTopLineStyle {
            get { return pF_BTopLineStyle; }
            set { pF_BTopLineStyle = value; }
        }
        public string F_BBottomLineStyle {
            get { return pF_BBottomLineStyle; }
            set { pF_BBottomLineStyle = value; }
        }
        public string F_BRightLineStyle {
            get { return pF_BRightLineStyle; }
            set { pF_BRightLineStyle = value; }
        }
        public string F_TextQuantifier {
            get { return pF_TextQuantifier; }
            set { pF_TextQuantifier = value; }
        }
        public bool F_NoUsed {
            get { return pF_NoUsed; }
            set { pF_NoUsed = value; }
        }
        public string F_ConditionWhere {
            get { return pF_ConditionWhere; }
            set { pF_ConditionWhere = value; }
        }
        public string F_ConditionReplace {
            get { return pF_ConditionReplace; }
            set { pF_ConditionReplace = value; }
        }
        #endregion
        /// <summary>
        /// Saves one row through the SYReportSelects_Update procedure and returns a new instance
        /// describing it. The two key values travel as input-output parameters so the procedure can
        /// hand back the key it used. Every other field of the result is copied from the arguments,
        /// not re-read, so anything else the database changes is not reflected.
        /// </summary>
        public static dtSYReportSelects DB_Update(string _ReportID, string _TableName, string _SQLStmt, string _HostFieldName, int _Sheet, bool _GlobalSett
            , bool _BLeft, bool _BTop, bool _BBottom, bool _BRight, string _ForeColor, string _ForeColorAlt, string _Font
            , int _FontSize, string _BGColor, string _BGColorAlt, string _SheetName, string _MainObject, int _OrderBy
            , bool _Dynamic, string _DynamicStartPos, string _Description, string _BLeftWeight, string _BTopWeight
            , string _BBottomWeight, string _BRightWeight, string _BLeftLineStyle, string _BTopLineStyle, string _BBottomLineStyle
            , string _BRightLineStyle, string _TextQuantifier, bool _NoUsed
            , string _ConditionWhere, string _ConditionReplace
            ) {
            // InputOutput lets the returned collection carry a value back for @ReportID. String
            // output parameters need an explicit length, which is why DbType and Size 50 are set
            // on the two key parameters but not on the input-only ones below.
            SqlParameter sp_ReportID = new SqlParameter("@ReportID", _ReportID);
            sp_ReportID.Direction = ParameterDirection.InputOutput;
            sp_ReportID.DbType = DbType.String;
            sp_ReportID.Size = 50;
            SqlParameter sp_TableName = new SqlParameter("@TableName", _TableName);
            sp_TableName.Direction = ParameterDirection.InputOutput;
            sp_TableName.DbType = DbType.String;
            sp_TableName.Size = 50;
            // Null strings are swapped for DBNull.Value because a SqlParameter whose Value is null
            // is treated as not supplied, while DBNull sends SQL NULL. Ints and bools are value
            // types and always send a value, so a default 0 or false is stored as such, never as
            // NULL.
            SqlParameter[] sqlParams = new SqlParameter[] { 
				sp_ReportID
				, sp_TableName
				, new SqlParameter("@SQLStmt", _SQLStmt == null ? DBNull.Value : (object)_SQLStmt)
				, new SqlParameter("@HostFieldName", _HostFieldName == null ? DBNull.Value : (object)_HostFieldName)
				, new SqlParameter("@Sheet", _Sheet)
				, new SqlParameter("@GlobalSett", _GlobalSett)
				, new SqlParameter("@BLeft", _BLeft)
				, new SqlParameter("@BTop", _BTop)
				, new SqlParameter("@BBottom", _BBottom)
				, new SqlParameter("@BRight", _BRight)
				, new SqlParameter("@ForeColor", _ForeColor == null ? DBNull.Value : (object)_ForeColor)
				, new SqlParameter("@ForeColorAlt", _ForeColorAlt == null ? DBNull.Value : (object)_ForeColorAlt)
				, new SqlParameter("@Font", _Font == null ? DBNull.Value : (object)_Font)
				, new SqlParameter("@FontSize", _FontSize)
				, new SqlParameter("@BGColor", _BGColor == null ? DBNull.Value : (object)_BGColor)
				, new SqlParameter("@BGColorAlt", _BGColorAlt == null ? DBNull.Value : (object)_BGColorAlt)
				, new SqlParameter("@SheetName", _SheetName == null ? DBNull.Value : (object)_SheetName)
				, new SqlParameter("@MainObject", _MainObject == null ? DBNull.Value : (object)_MainObject)
				, new SqlParameter("@OrderBy", _OrderBy)
				, new SqlParameter("@Dynamic", _Dynamic)
				, new SqlParameter("@DynamicStartPos", _DynamicStartPos == null ? DBNull.Value : (object)_DynamicStartPos)
				, new SqlParameter("@Description", _Description == null ? DBNull.Value : (object)_Description)
				, new SqlParameter("@BLeftWeight", _BLeftWeight == null ? DBNull.Value : (object)_BLeftWeight)
				, new SqlParameter("@BTopWeight", _BTopWeight == null ? DBNull.Value : (object)_BTopWeight)
				, new SqlParameter("@BBottomWeight", _BBottomWeight == null ? DBNull.Value : (object)_BBottomWeight)
				, new SqlParameter("@BRightWeight", _BRightWeight == null ? DBNull.Value : (object)_BRightWeight)
				, new SqlParameter("@BLeftLineStyle", _BLeftLineStyle == null ? DBNull.Value : (object)_BLeftLineStyle)
				, new SqlParameter("@BTopLineStyle", _BTopLineStyle == null ? DBNull.Value : (object)_BTopLineStyle)
				, new SqlParameter("@BBottomLineStyle", _BBottomLineStyle == null ? DBNull.Value : (object)_BBottomLineStyle)
				, new SqlParameter("@BRightLineStyle", _BRightLineStyle == null ? DBNull.Value : (object)_BRightLineStyle)
				, new SqlParameter("@TextQuantifier", _TextQuantifier == null ? DBNull.Value : (object)_TextQuantifier)
				, new SqlParameter("@NoUsed", _NoUsed)
				, new SqlParameter("@ConditionWhere", _ConditionWhere == null ? DBNull.Value : (object)_ConditionWhere)
				, new SqlParameter("@ConditionReplace", _ConditionReplace == null ? DBNull.Value : (object)_ConditionReplace)
				
			};
            // The returned collection is read by parameter name just below, so "@ReportID" and
            // "@TableName" there must match the names used when building the array.
            SqlParameterCollection retParams = DataReader.MSSQL_DB_Update("SYReportSelects_Update", sqlParams);
            // A DBNull coming back for either key would fail the string cast with
            // InvalidCastException, so the procedure must return both keys as non-null text.
            return new dtSYReportSelects
            {
                F_ReportID = (string)retParams["@ReportID"].Value
				, F_TableName = (string)retParams["@TableName"].Value
				, F_SQLStmt = _SQLStmt
				, F_HostFieldName = _HostFieldName
				, F_Sheet = _Sheet
				, F_GlobalSett = _GlobalSett
				, F_BLeft = _BLeft
				, F_BTop = _BTop
				, F_BBottom = _BBottom
				, F_BRight = _BRight
				, F_ForeColor = _ForeColor
				, F_ForeColorAlt = _ForeColorAlt
				, F_Font = _Font
				, F_FontSize = _FontSize
				, F_BGColor = _BGColor
				, F_BGColorAlt = _BGColorAlt
				, F_SheetName = _SheetName
				, F_MainObject = _MainObject
				, F_OrderBy = _OrderBy
				, F_Dynamic = _Dynamic
				, F_DynamicStartPos = _DynamicStartPos
				, F_Description = _Description
				, F_BLeftWeight = _BLeftWeight
				, F_BTopWeight = _BTopWeight
				, F_BBottomWeight = _BBottomWeight
				, F_BRightWeight = _BRightWeight
				, F_BLeftLineStyle = _BLeftLineStyle
				, F_BTopLineStyle = _BTopLineStyle
				, F_BBottomLineStyle = _BBottomLineStyle
				, F_BRightLineStyle = _BRightLineStyle
				, F_TextQuantifier = _TextQuantifier
				, F_NoUsed = _NoUsed
				, F_ConditionWhere = _ConditionWhere
				, F_ConditionReplace = _ConditionReplace
                
            };
        }

        /// <summary>
        /// Saves this instance's current property values and returns the fresh object built by the
        /// static overload. This instance is not changed, so callers who need the returned key must
        /// use the result. Layout positions such as StartRow are not passed on and come back at
        /// their defaults.
        /// </summary>
        public dtSYReportSelects DB_Update()
        {
            // Arguments are positional and many share a type, so their order must follow the
            // static signature exactly; swapping two strings such as ForeColor and ForeColorAlt
            // would still compile and store each in the other's column.
            return DB_Update(F_ReportID, F_TableName, F_SQLStmt, F_HostFieldName, F_Sheet, F_GlobalSett
                , F_BLeft, F_BTop, F_BBottom, F_BRight, F_ForeColor, F_ForeColorAlt, F_Font
                , F_FontSize, F_BGColor, F_BGColorAlt, F_SheetName, F_MainObject, F_OrderBy
                , F_Dynamic, F_DynamicStartPos, F_Description, F_BLeftWeight, F_BTopWeight
                , F_BBottomWeight, F_BRightWeight, F_BLeftLineStyle, F_BTopLineStyle, F_BBottomLineStyle
                , F_BRightLineStyle, F_TextQuantifier, F_NoUsed
                , F_ConditionWhere, F_ConditionReplace
                );
        }

        /// <summary>
        /// Deletes by the two-part key. Unlike DB_Update, it passes the values without the
        /// null-to-DBNull swap, so a null key leaves that parameter unsupplied.
        /// </summary>
        public static void DB_Remove(string _ReportID, string _TableName) {
            DataReader.MSSQL_DB_Remove("SYReportSelects_Remove", new SqlParameter[] { new SqlParameter("@ReportID", _ReportID), new SqlParameter("@TableName", _TableName) });
        }

        /// <summary>
        /// Returns the single row for the key, cast from the object DataReader.MSSQL_DB_GetRow
        /// returns; a null result casts to null, while an object of another type would throw
        /// InvalidCastException.
        /// </summary>
        public static dtSYReportSelects DB_GetByID(string _ReportID, string _TableName) {
            return (dtSYReportSelects)DataReader.MSSQL_DB_GetRow(typeof(dtSYReportSelects), "SYReportSelects_GetByID"
                , new SqlParameter("@ReportID", _ReportID), new SqlParameter("@TableName", _TableName));
        }

        /// <summary>
        /// Fetches rows through the parameterless SYReportSelects_Get procedure and casts the
        /// result to an array of this type.
        /// </summary>
        public static dtSYReportSelects[] DB_Get() {
            return (dtSYReportSelects[])DataReader.MSSQL_DB_Get(typeof(dtSYReportSelects), "SYReportSelects_Get");
        }

        /// <summary>
        /// Runs SYReportSelects_Search with one parameter per field. Strings are passed without the
        /// null-to-DBNull swap used in DB_Update, so a null string leaves its parameter unsupplied.
        /// Ints and bools always carry a value, so each search includes Sheet, FontSize, OrderBy
        /// and every flag, even at 0 or false; how these filter rows is decided by the procedure.
        /// </summary>
        public static dtSYReportSelects[] DB_Search(string _ReportID, string _TableName, string _SQLStmt, string _HostFieldName, int _Sheet, bool _GlobalSett
            , bool _BLeft, bool _BTop, bool _BBottom, bool _BRight, string _ForeColor, string _ForeColorAlt, string _Font
            , int _FontSize, string _BGColor, string _BGColorAlt, string _SheetName, string _MainObject, int _OrderBy
            , bool _Dynamic, string _DynamicStartPos, string _Description, string _BLeftWeight, string _BTopWeight
            , string _BBottomWeight, string _BRightWeight, string _BLeftLineStyle, string _BTopLineStyle, string _BBottomLineStyle
            , string _BRightLineStyle, string _TextQuantifier, bool _NoUsed
            , string _ConditionWhere, string _ConditionReplace
            ) {
            SqlParameter[] sqlParams = new SqlParameter[] { 
				 new SqlParameter("@ReportID", _ReportID)
				, new SqlParameter("@TableName", _TableName)
				, new SqlParameter("@SQLStmt", _SQLStmt)
				, new SqlParameter("@HostFieldName", _HostFieldName)
				, new SqlParameter("@Sheet", _Sheet)
				, new SqlParameter("@GlobalSett", _GlobalSett)
				, new SqlParameter("@BLeft", _BLeft)
				, new SqlParameter("@BTop", _BTop)
				, new SqlParameter("@BBottom", _BBottom)
				, new SqlParameter("@BRight", _BRight)
				, new SqlParameter("@ForeColor", _ForeColor)
				, new SqlParameter("@ForeColorAlt", _ForeColorAlt)
				, new SqlParameter("@Font", _Font)
				, new SqlParameter("@FontSize", _FontSize)
				, new SqlParameter("@BGColor", _BGColor)
				, new SqlParameter("@BGColorAlt", _BGColorAlt)
				, new SqlParameter("@SheetName", _SheetName)
				, new SqlParameter("@MainObject", _MainObject)
				, new SqlParameter("@OrderBy", _OrderBy)
				, new SqlParameter("@Dynamic", _Dynamic)
				, new SqlParameter("@DynamicStartPos", _DynamicStartPos)
				, new SqlParameter("@Description", _Description)
				, new SqlParameter("@BLeftWeight", _BLeftWeight)
				, new SqlParameter("@BTopWeight", _BTopWeight)
				, new SqlParameter("@BBottomWeight", _BBottomWeight)
				, new SqlParameter("@BRightWeight", _BRightWeight)
				, new SqlParameter("@BLeftLineStyle", _BLeftLineStyle)
				, new SqlParameter("@BTopLineStyle", _BTopLineStyle)
				, new SqlParameter("@BBottomLineStyle", _BBottomLineStyle)
				, new SqlParameter("@BRightLineStyle", _BRightLineStyle)
				, new SqlParameter("@TextQuantifier", _TextQuantifier)
				, new SqlParameter("@NoUsed", _NoUsed)
				, new SqlParameter("@ConditionWhere", _ConditionWhere)
				, new SqlParameter("@ConditionReplace", _ConditionReplace)
				
			};
            // The array cast succeeds only if DataReader returns null or an array whose runtime
            // type is dtSYReportSelects[]; an object[] would throw InvalidCastException even if
            // every element were of this type.
            return (dtSYReportSelects[])DataReader.MSSQL_DB_Get(typeof(dtSYReportSelects), "SYReportSelects_Search", sqlParams);
        }

        /// <summary>
        /// Matches on ReportID alone, so it can return several rows, one for each table name stored
        /// under that report in the result.
        /// </summary>
        public static dtSYReportSelects[] DB_GetByReportID(string _ReportID) {
            return (dtSYReportSelects[])DataReader.MSSQL_DB_Get(typeof(dtSYReportSelects), "SYReportSelects_GetByReportID"
                , new SqlParameter("@ReportID", _ReportID)
                );
        }

        /// <summary>
        /// Deletes by ReportID alone through SYReportSelects_RemoveByReportID, so it can reach
        /// several rows under that report, whereas DB_Remove needs both key parts.
        /// </summary>
        public static void DB_RemoveByReportID(string _ReportID) {
            DataReader.MSSQL_DB_Remove("SYReportSelects_RemoveByReportID", new SqlParameter[] { 
				 new SqlParameter("@ReportID", _ReportID)
				
			});
        }

        /// <summary>
        /// LastPosition and the five Start/End properties below are not columns: the DataRow
        /// constructor does not read them and neither DB_Update overload sends them, so they live
        /// only as long as this object.
        /// </summary>
        private int pLastPosition;
        public int LastPosition
        {
            get
            {
                return pLastPosition;
            }
            set
            {
                pLastPosition = value;
            }
        }

        private int pStartPosition;
        public int StartPosition
        {
            get
            {
                return pStartPosition;
            }
            set
            {
                pStartPosition = value;
            }
        }

        /// <summary>
        /// Starts at 0, the counterpart of StartColumn's int.MaxValue: with Math.Max, max(0, 7)
        /// gives 7, so a running maximum replaces it on the first non-negative column.
        /// </summary>
        private int pEndColumn;
        public int EndColumn
        {
            get
            {
                return pEndColumn;
            }
            set
            {
                pEndColumn = value;
            }
        }

        /// <summary>
        /// Starts at int.MaxValue rather than 0, so a running minimum replaces it on the first real
        /// column: min(int.MaxValue, 4) gives 4. Until set, a reader sees int.MaxValue, not a
        /// usable column index.
        /// </summary>
        private int pStartColumn = int.MaxValue;
        public int StartColumn
        {
            get
            {
                return pStartColumn;
            }
            set
            {
                pStartColumn = value;
            }
        }

        /// <summary>
        /// Starts at 0 like EndColumn, so with Math.Max a row number such as 12 replaces it at
        /// once: max(0, 12) gives 12.
        /// </summary>
        private int pEndRow;
        public int EndRow
        {
            get
            {
                return pEndRow;
            }
            set
            {
                pEndRow = value;
            }
        }

        /// <summary>
        /// Starts at int.MaxValue like StartColumn, so min(int.MaxValue, 3) gives 3; until set, a
        /// reader sees int.MaxValue, not a usable row number.
        /// </summary>
        private int pStartRow = int.MaxValue;
        public int StartRow
        {
            get
            {
                return pStartRow;
            }
            set
            {
                pStartRow = value;
            }
        }

        /// <summary>
        /// Same two-part key lookup as DB_GetByID, but through the SYReportSelects_GetByIDToUse
        /// procedure; on the C# side only the procedure name differs, so any difference in which
        /// row comes back lies in the database.
        /// </summary>
        public static dtSYReportSelects DB_GetByIDToUse(string _ReportID, string _TableName)
        {
            return (dtSYReportSelects)DataReader.MSSQL_DB_GetRow(typeof(dtSYReportSelects), "SYReportSelects_GetByIDToUse", new SqlParameter("@ReportID", _ReportID), new SqlParameter("@TableName", _TableName)
            );
        }

        /// <summary>
        /// Same ReportID-only lookup as DB_GetByReportID, but through
        /// SYReportSelects_GetByReportIDToUse; the cast to dtSYReportSelects[] has the same
        /// array-type rule as the other list queries.
        /// </summary>
        public static dtSYReportSelects[] DB_GetByReportIDToUse(string _ReportID)
        {
            return (dtSYReportSelects[])DataReader.MSSQL_DB_Get(typeof(dtSYReportSelects), "SYReportSelects_GetByReportIDToUse", new SqlParameter("@ReportID", _ReportID)
            );
        }
    }
}
