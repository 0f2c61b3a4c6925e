/*
 * Maps rows of the SYReportFields table, keyed by a report and a field, to dtSYReportFields
 * objects and passes their values to named database procedures through DataReader. The DataRow
 * constructor loads a row, converting booleans and numbers through their text. It treats
 * Autopostback as optional in the source table. The F_ properties expose the fields. The static
 * DB_ methods build SqlParameter arrays and call DataReader. DB_Update returns a fresh object
 * whose two keys come from the procedure's output parameters. The instance DB_Update forwards the
 * current properties to it. Callers must watch the key order: DB_Update takes ReportID first,
 * while DB_Remove and DB_GetByID take FieldID first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
/// <summary>
/// Contiene la capa de acceso para la tabla SYReportFields.
/// </summary>
namespace Bramero.Base.Data {
  public sealed class dtSYReportFields {
    /// <summary>
    /// Column names read by the DataRow constructor; the DB_ methods use the same names, with an @
    /// prefix, as parameter names.
    /// </summary>
    public const string FName_ReportID = "ReportID";
    public const string FName_FieldID = "FieldID";
    public const string FName_Caption = "Caption";
    public const string FName_FieldType = "FieldType";
    public const string FName_RowSQL = "RowSQL";
    public const string FName_AllowEmpty = "AllowEmpty";
    public const string FName_EmptyValue = "EmptyValue";
    public const string FName_OrderByClause = "OrderByClause";
    public const string FName_DefLength = "DefLength";
    public const string FName_DefListHeight = "DefListHeight";
    public const string FName_SQLFieldToDisp = "SQLFieldToDisp";
    public const string FName_SQLFieldToKey = "SQLFieldToKey";
    public const string FName_HostFieldName = "HostFieldName";
    public const string FName_DefaultValue = "DefaultValue";
    public const string FName_Height = "Height";
    public const string FName_NoUsed = "NoUsed";
    public const string FName_Description = "Description";
    public const string FName_Autopostback = "Autopostback";
    /// <summary>
    /// Fields keep their type defaults (null, false or 0) when a column is DBNull, so a stored 0 or
    /// false looks the same as a missing value.
    /// </summary>
    private string pF_ReportID;
    private string pF_FieldID;
    private string pF_Caption;
    private string pF_FieldType;
    private string pF_RowSQL;
    private bool pF_AllowEmpty;
    private string pF_EmptyValue;
    private double pF_OrderByClause;
    private double pF_DefLength;
    private double pF_DefListHeight;
    private string pF_SQLFieldToDisp;
    private string pF_SQLFieldToKey;
    private string pF_HostFieldName;
    private string pF_DefaultValue;
    private int pF_Height;
    private bool pF_NoUsed;
    private string pF_Description;
    private bool pF_Autopostback;
    /// <summary>
    /// Copies each of the 18 columns only when it is not DBNull. Indexing a missing column by name
    /// throws ArgumentException, so every column except Autopostback must exist in the row's table.
    /// </summary>
    public dtSYReportFields(DataRow Row) {
      if (Row[FName_ReportID] != System.DBNull.Value) {
        this.pF_ReportID = (string)Row[FName_ReportID];
      }

      if (Row[FName_FieldID] != System.DBNull.Value) {
        this.pF_FieldID = (string)Row[FName_FieldID];
      }

      if (Row[FName_Caption] != System.DBNull.Value) {
        this.pF_Caption = (string)Row[FName_Caption];
      }

      if (Row[FName_FieldType] != System.DBNull.Value) {
        this.pF_FieldType = (string)Row[FName_FieldType];
      }

      if (Row[FName_RowSQL] != System.DBNull.Value) {
        this.pF_RowSQL = (string)Row[FName_RowSQL];
      }

      if (Row[FName_AllowEmpty] != System.DBNull.Value) {
        // A bit column gives "True" or "False" as text, which Boolean.Parse reads back; text such
        // as "1" would throw FormatException.
        this.pF_AllowEmpty = Boolean.Parse(Row[FName_AllowEmpty].ToString());
      }

      if (Row[FName_EmptyValue] != System.DBNull.Value) {
        this.pF_EmptyValue = (string)Row[FName_EmptyValue];
      }

      if (Row[FName_OrderByClause] != System.DBNull.Value) {
        // Numbers round-trip through text in the current culture. For example, 12.5 becomes "12,5"
        // under a comma-decimal culture, and Double.Parse reads it back as 12.5 under that same
        // culture.
        this.pF_OrderByClause = Double.Parse(Row[FName_OrderByClause].ToString());
      }

      if (Row[FName_DefLength] != System.DBNull.Value) {
        this.pF_DefLength = Double.Parse(Row[FName_DefLength].ToString());
      }

      if (Row[FName_DefListHeight] != System.DBNull.Value) {
        this.pF_DefListHeight = Double.Parse(Row[FName_DefListHeight].ToString());
      }

      if (Row[FName_SQLFieldToDisp] != System.DBNull.Value) {
        this.pF_SQLFieldToDisp = (string)Row[FName_SQLFieldToDisp];
      }

      if (Row[FName_SQLFieldToKey] != System.DBNull.Value) {
        this.pF_SQLFieldToKey = (string)Row[FName_SQLFieldToKey];
      }

      if (Row[FName_HostFieldName] != System.DBNull.Value) {
        this.pF_HostFieldName = (string)Row[FName_HostFieldName];
      }

      if (Row[FName_DefaultValue] != System.DBNull.Value) {
        this.pF_DefaultValue = (string)Row[FName_DefaultValue];
      }

      if (Row[FName_Height] != System.DBNull.Value) {
        // int.Parse needs whole-number text: "120" gives 120, while text with a decimal part
        // throws FormatException.
        this.pF_Height = int.Parse(Row[FName_Height].ToString());
      }

      if (Row[FName_NoUsed] != System.DBNull.Value) {
        this.pF_NoUsed = Boolean.Parse(Row[FName_NoUsed].ToString());
      }

      if (Row[FName_Description] != System.DBNull.Value) {
        this.pF_Description = (string)Row[FName_Description];
      }

      // Columns[...] returns null when the table lacks the column. The && then stops before the
      // row indexer, which would throw, so pF_Autopostback stays false.
      if (Row.Table.Columns[FName_Autopostback] != null && Row[FName_Autopostback] != System.DBNull.Value) {
        this.pF_Autopostback = Boolean.Parse(Row[FName_Autopostback].ToString());
      }
    }

    /// <summary>
    /// Leaves every field at its default; DB_Update uses it with an object initializer to build its
    /// result.
    /// </summary>
    public dtSYReportFields() {
    }

    public string F_ReportID {
      get {
        return this.pF_ReportID;
      }
      set {
        this.pF_ReportID = value;
      }
    }

    public string F_FieldID {
      get {
        return this.pF_FieldID;
      }
      set {
        this.pF_FieldID = value;
      }
    }

    public string F_Caption {
      get {
        return this.pF_Caption;
      }
      set {
        this.pF_Caption = value;
      }
    }

    public string F_FieldType {
      get {
        return this.pF_FieldType;
      }
      set {
        this.pF_FieldType = value;
      }
    }

    public string F_RowSQL {
      get {
        return this.pF_RowSQL;
      }
      set {
        this.pF_RowSQL = value;
      }
    }

    public bool F_AllowEmpty {
      get {
        return this.pF_AllowEmpty;
      }
      set {
        this.pF_AllowEmpty = value;
      }
    }

    public string F_EmptyValue {
      get {
        return this.pF_EmptyValue;
      }
      set {
        this.pF_EmptyValue = value;
      }
    }

    public double F_OrderByClause {
      get {
        return this.pF_OrderByClause;
      }
      set {
        this.pF_OrderByClause = value;
      }
    }

    public double F_DefLength {
      get {
        return this.pF_DefLength;
      }
      set {
        this.pF_DefLength = value;
      }
    }

    public double F_DefListHeight {
      get {
        return this.pF_DefListHeight;
      }
      set {
        this.pF_DefListHeight = value;
      }
    }

    public string F_SQLFieldToDisp {
      get {
        return this.pF_SQLFieldToDisp;
      }
      set {
        this.pF_SQLFieldToDisp = value;
      }
    }

    public string F_SQLFieldToKey {
      get {
        return this.pF_SQLFieldToKey;
      }
      set {
        this.pF_SQLFieldToKey = value;
      }
    }

    public string F_HostFieldName {
      get {
        return this.pF_HostFieldName;
      }
      set {
        this.pF_HostFieldName = value;
      }
    }

    public string F_DefaultValue {
      get {
        return this.pF_DefaultValue;
      }
      set {
        this.pF_DefaultValue = value;
      }
    }

    public int F_Height {
      get {
        return this.pF_Height;
      }
      set {
        this.pF_Height = value;
      }
    }

    public bool F_NoUsed {
      get {
        return this.pF_NoUsed;
      }
      set {
        this.pF_NoUsed = value;
      }
    }

    public string F_Description {
      get {
        return this.pF_Description;
      }
      set {
        this.pF_Description = value;
      }
    }

    public bool F_Autopostback {
      get {
        return this.pF_Autopostback;
      }
      set {
        this.pF_Autopostback = value;
      }
    }

    /// <summary>
    /// Sends all 18 values to SYReportFields_Update and returns a new object built from the reply.
    /// The arguments start with ReportID, then FieldID, the reverse of DB_Remove and DB_GetByID.
    /// </summary>
    public static dtSYReportFields DB_Update(string _ReportID, string _FieldID, string _Caption, string _FieldType, string _RowSQL, bool _AllowEmpty, string _EmptyValue, double _OrderByClause, double _DefLength, double _DefListHeight, string _SQLFieldToDisp, string _SQLFieldToKey, string _HostFieldName, string _DefaultValue, int _Height, bool _NoUsed, string _Description, bool _Autopostback) {
      SqlParameter[] parameter = new SqlParameter[18];
      // Both key parameters are InputOutput with Size 50; a string output parameter needs a Size
      // so the value the procedure writes back can be read after the call.
      SqlParameter parameter0 = new SqlParameter();
      parameter0.ParameterName = "@FieldID";
      parameter0.Value = _FieldID;
      parameter0.Direction = ParameterDirection.InputOutput;
      parameter0.DbType = DbType.String;
      parameter0.Size = 50;
      parameter[0] = parameter0;
      SqlParameter parameter1 = new SqlParameter();
      parameter1.ParameterName = "@ReportID";
      parameter1.Value = _ReportID;
      parameter1.Direction = ParameterDirection.InputOutput;
      parameter1.DbType = DbType.String;
      parameter1.Size = 50;
      parameter[1] = parameter1;
      // Null strings become DBNull.Value so the parameter is sent as SQL NULL; a SqlParameter
      // whose Value is null is not sent at all.
      parameter[2] = new SqlParameter("@Caption", _Caption != null ? (object)_Caption : System.DBNull.Value);
      parameter[3] = new SqlParameter("@FieldType", _FieldType != null ? (object)_FieldType : System.DBNull.Value);
      parameter[4] = new SqlParameter("@RowSQL", _RowSQL != null ? (object)_RowSQL : System.DBNull.Value);
      // Bool, double and int arguments are boxed, and their SQL type is inferred from the value;
      // they cannot be null, so no DBNull check is made.
      parameter[5] = new SqlParameter("@AllowEmpty", _AllowEmpty);
      parameter[6] = new SqlParameter("@EmptyValue", _EmptyValue != null ? (object)_EmptyValue : System.DBNull.Value);
      parameter[7] = new SqlParameter("@OrderByClause", _OrderByClause);
      parameter[8] = new SqlParameter("@DefLength", _DefLength);
      parameter[9] = new SqlParameter("@DefListHeight", _DefListHeight);
      parameter[10] = new SqlParameter("@SQLFieldToDisp", _SQLFieldToDisp != null ? (object)_SQLFieldToDisp : System.DBNull.Value);
      parameter[11] = new SqlParameter("@SQLFieldToKey", _SQLFieldToKey != null ? (object)_SQLFieldToKey : System.DBNull.Value);
      parameter[12] = new SqlParameter("@HostFieldName", _HostFieldName != null ? (object)_HostFieldName : System.DBNull.Value);
      parameter[13] = new SqlParameter("@DefaultValue", _DefaultValue != null ? (object)_DefaultValue : System.DBNull.Value);
      parameter[14] = new SqlParameter("@Height", _Height);
      parameter[15] = new SqlParameter("@NoUsed", _NoUsed);
      parameter[16] = new SqlParameter("@Description", _Description != null ? (object)_Description : System.DBNull.Value);
      parameter[17] = new SqlParameter("@Autopostback", _Autopostback);
      // The returned collection supplies the two key values read below.
      SqlParameterCollection outputParameters = DataReader.MSSQL_DB_Update("SYReportFields_Update", parameter);
      // Only ReportID and FieldID are read back from the database; the other properties are copied
      // from the arguments, so changes the procedure makes to them do not appear here. A NULL key
      // would arrive as DBNull and make its string cast throw InvalidCastException.
      return new dtSYReportFields(){F_ReportID = (string)outputParameters["@ReportID"].Value, F_FieldID = (string)outputParameters["@FieldID"].Value, F_Caption = (string)_Caption, F_FieldType = (string)_FieldType, F_RowSQL = (string)_RowSQL, F_AllowEmpty = (bool)_AllowEmpty, F_EmptyValue = (string)_EmptyValue, F_OrderByClause = (double)_OrderByClause, F_DefLength = (double)_DefLength, F_DefListHeight = (double)_DefListHeight, F_SQLFieldToDisp = (string)_SQLFieldToDisp, F_SQLFieldToKey = (string)_SQLFieldToKey, F_HostFieldName = (string)_HostFieldName, F_DefaultValue = (string)_DefaultValue, F_Height = (int)_Height, F_NoUsed = (bool)_NoUsed, F_Description = (string)_Description, F_Autopostback = (bool)_Autopostback};
    }

    /// <summary>
    /// Returns the new object and leaves this instance unchanged, even if the keys come back
    /// different.
    /// </summary>
    public dtSYReportFields DB_Update() {
      return DB_Update(this.F_ReportID, this.F_FieldID, this.F_Caption, this.F_FieldType, this.F_RowSQL, this.F_AllowEmpty, this.F_EmptyValue, this.F_OrderByClause, this.F_DefLength, this.F_DefListHeight, this.F_SQLFieldToDisp, this.F_SQLFieldToKey, this.F_HostFieldName, this.F_DefaultValue, this.F_Height, this.F_NoUsed, this.F_Description, this.F_Autopostback);
    }

    /// <summary>
    /// Both keys are sent, in FieldID-then-ReportID order, to SYReportFields_Remove.
    /// </summary>
    public static void DB_Remove(string _FieldID, string _ReportID) {
      SqlParameter[] parameters = new SqlParameter[2];
      parameters[0] = new SqlParameter("@FieldID", _FieldID);
      parameters[1] = new SqlParameter("@ReportID", _ReportID);
      DataReader.MSSQL_DB_Remove("SYReportFields_Remove", parameters);
    }

    /// <summary>
    /// Uses the same FieldID-first key pair as DB_Remove and casts DataReader's result to a single
    /// dtSYReportFields.
    /// </summary>
    public static dtSYReportFields DB_GetByID(string _FieldID, string _ReportID) {
      SqlParameter[] parameters = new SqlParameter[2];
      parameters[0] = new SqlParameter("@FieldID", _FieldID);
      parameters[1] = new SqlParameter("@ReportID", _ReportID);
      return (dtSYReportFields)DataReader.MSSQL_DB_GetRow(typeof(dtSYReportFields), "SYReportFields_GetByID", parameters);
    }

    /// <summary>
    /// Passes no parameters to SYReportFields_Get and returns the resulting array.
    /// </summary>
    public static dtSYReportFields[] DB_Get() {
      return (dtSYReportFields[])DataReader.MSSQL_DB_Get(typeof(dtSYReportFields), "SYReportFields_Get");
    }

    /// <summary>
    /// Unlike DB_Update, null strings are passed as-is here. The bool, double and int criteria
    /// always carry a value, false or 0 by default, so they are always part of the search.
    /// </summary>
    public static dtSYReportFields[] DB_Search(string _ReportID, string _FieldID, string _Caption, string _FieldType, string _RowSQL, bool _AllowEmpty, string _EmptyValue, double _OrderByClause, double _DefLength, double _DefListHeight, string _SQLFieldToDisp, string _SQLFieldToKey, string _HostFieldName, string _DefaultValue, int _Height, bool _NoUsed, string _Description, bool _Autopostback) {
      SqlParameter[] parameters = new SqlParameter[18];
      parameters[0] = new SqlParameter("@ReportID", _ReportID);
      parameters[1] = new SqlParameter("@FieldID", _FieldID);
      parameters[2] = new SqlParameter("@Caption", _Caption);
      parameters[3] = new SqlParameter("@FieldType", _FieldType);
      parameters[4] = new SqlParameter("@RowSQL", _RowSQL);
      parameters[5] = new SqlParameter("@AllowEmpty", _AllowEmpty);
      parameters[6] = new SqlParameter("@EmptyValue", _EmptyValue);
      parameters[7] = new SqlParameter("@OrderByClause", _OrderByClause);
      parameters[8] = new SqlParameter("@DefLength", _DefLength);
      parameters[9] = new SqlParameter("@DefListHeight", _DefListHeight);
      parameters[10] = new SqlParameter("@SQLFieldToDisp", _SQLFieldToDisp);
      parameters[11] = new SqlParameter("@SQLFieldToKey", _SQLFieldToKey);
      parameters[12] = new SqlParameter("@HostFieldName", _HostFieldName);
      parameters[13] = new SqlParameter("@DefaultValue", _DefaultValue);
      parameters[14] = new SqlParameter("@Height", _Height);
      parameters[15] = new SqlParameter("@NoUsed", _NoUsed);
      parameters[16] = new SqlParameter("@Description", _Description);
      parameters[17] = new SqlParameter("@Autopostback", _Autopostback);
      return (dtSYReportFields[])DataReader.MSSQL_DB_Get(typeof(dtSYReportFields), "SYReportFields_Search", parameters);
    }

    /// <summary>
    /// Returns the rows that SYReportFields_GetByReportID yields for one report as an array.
    /// </summary>
    public static dtSYReportFields[] DB_GetByReportID(string _ReportID) {
      SqlParameter[] parameters = new SqlParameter[1];
      parameters[0] = new SqlParameter("@ReportID", _ReportID);
      return (dtSYReportFields[])DataReader.MSSQL_DB_Get(typeof(dtSYReportFields), "SYReportFields_GetByReportID", parameters);
    }

    public static void DB_RemoveByReportID(string _ReportID) {
      SqlParameter[] parameters = new SqlParameter[1];
      parameters[0] = new SqlParameter("@ReportID", _ReportID);
      DataReader.MSSQL_DB_Remove("SYReportFields_RemoveByReportID", parameters);
    }

    /// <summary>
    /// Same single parameter as DB_GetByReportID; only the procedure name differs, so
    /// SYReportFields_GetByReportIDToUse decides which rows come back.
    /// </summary>
    public static dtSYReportFields[] DB_GetByReportIDToUse(string _ReportID) {
      SqlParameter[] parameters = new SqlParameter[1];
      parameters[0] = new SqlParameter("@ReportID", _ReportID);
      return (dtSYReportFields[])DataReader.MSSQL_DB_Get(typeof(dtSYReportFields), "SYReportFields_GetByReportIDToUse", parameters);
    }
  }
}
