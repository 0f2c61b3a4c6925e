/*
 * Maps rows of the SYPrintouts table to dtSYPrintouts objects and sends their values to named
 * database procedures through the DataReader helper. A DataRow passed to the constructor fills the
 * private fields, and the F_ properties expose them for reading and writing. The static DB_
 * methods build SqlParameter arrays named after the FName_ columns and hand them, with a procedure
 * name, to DataReader. The instance DB_Update forwards the current property values to the static
 * overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;
/// <summary>
/// Contiene la capa de acceso para la tabla SYPrintouts.
/// </summary>
namespace Bramero.Base.Data {
  public sealed class dtSYPrintouts {
    /// <summary>
    /// Column names read by the DataRow constructor; the DB_ methods use the same names, prefixed
    /// with @, as parameter names.
    /// </summary>
    public const string FName_RptName = "RptName";
    public const string FName_RptTable = "RptTable";
    public const string FName_RptSQL = "RptSQL";
    public const string FName_RptWhere = "RptWhere";
    public const string FName_RptOrderBy = "RptOrderBy";
    public const string FName_RptGroupBy = "RptGroupBy";
    public const string FName_ExtendedWhere = "ExtendedWhere";
    public const string FName_Remarks = "Remarks";
    public const string FName_VisibilityFlags = "VisibilityFlags";
    /// <summary>
    /// Fields keep their defaults, null for strings and false for pF_ExtendedWhere, whenever the
    /// matching column is DBNull.
    /// </summary>
    private string pF_RptName;
    private string pF_RptTable;
    private string pF_RptSQL;
    private string pF_RptWhere;
    private string pF_RptOrderBy;
    private string pF_RptGroupBy;
    private bool pF_ExtendedWhere;
    private string pF_Remarks;
    private string pF_VisibilityFlags;
    /// <summary>
    /// Copies each column only when it is not DBNull. Indexing a DataRow by a name its table lacks
    /// throws ArgumentException, so all nine columns must exist. A (string) cast throws
    /// InvalidCastException if the column holds another type.
    /// </summary>
    public dtSYPrintouts(DataRow Row) {
      if (Row[FName_RptName] != System.DBNull.Value) {
        this.pF_RptName = (string)Row[FName_RptName];
      }

      if (Row[FName_RptTable] != System.DBNull.Value) {
        this.pF_RptTable = (string)Row[FName_RptTable];
      }

      if (Row[FName_RptSQL] != System.DBNull.Value) {
        this.pF_RptSQL = (string)Row[FName_RptSQL];
      }

      if (Row[FName_RptWhere] != System.DBNull.Value) {
        this.pF_RptWhere = (string)Row[FName_RptWhere];
      }

      if (Row[FName_RptOrderBy] != System.DBNull.Value) {
        this.pF_RptOrderBy = (string)Row[FName_RptOrderBy];
      }

      if (Row[FName_RptGroupBy] != System.DBNull.Value) {
        this.pF_RptGroupBy = (string)Row[FName_RptGroupBy];
      }

      if (Row[FName_ExtendedWhere] != System.DBNull.Value) {
        // Converts through text: a bit column gives "True" or "False", which Boolean.Parse reads
        // back; text such as "1" would throw FormatException.
        this.pF_ExtendedWhere = Boolean.Parse(Row[FName_ExtendedWhere].ToString());
      }

      if (Row[FName_Remarks] != System.DBNull.Value) {
        this.pF_Remarks = (string)Row[FName_Remarks];
      }

      if (Row[FName_VisibilityFlags] != System.DBNull.Value) {
        this.pF_VisibilityFlags = (string)Row[FName_VisibilityFlags];
      }
    }

    /// <summary>
    /// Leaves every field at its default, for callers that set the properties before calling the
    /// instance DB_Update.
    /// </summary>
    public dtSYPrintouts() {
    }

    public string F_RptName {
      get {
        return this.pF_RptName;
      }
      set {
        this.pF_RptName = value;
      }
    }

    public string F_RptTable {
      get {
        return this.pF_RptTable;
      }
      set {
        this.pF_RptTable = value;
      }
    }

    public string F_RptSQL {
      get {
        return this.pF_RptSQL;
      }
      set {
        this.pF_RptSQL = value;
      }
    }

    public string F_RptWhere {
      get {
        return this.pF_RptWhere;
      }
      set {
        this.pF_RptWhere = value;
      }
    }

    public string F_RptOrderBy {
      get {
        return this.pF_RptOrderBy;
      }
      set {
        this.pF_RptOrderBy = value;
      }
    }

    public string F_RptGroupBy {
      get {
        return this.pF_RptGroupBy;
      }
      set {
        this.pF_RptGroupBy = value;
      }
    }

    public bool F_ExtendedWhere {
      get {
        return this.pF_ExtendedWhere;
      }
      set {
        this.pF_ExtendedWhere = value;
      }
    }

    public string F_Remarks {
      get {
        return this.pF_Remarks;
      }
      set {
        this.pF_Remarks = value;
      }
    }

    public string F_VisibilityFlags {
      get {
        return this.pF_VisibilityFlags;
      }
      set {
        this.pF_VisibilityFlags = value;
      }
    }

    public static string DB_Update(string _RptName, string _RptTable, string _RptSQL, string _RptWhere, string _RptOrderBy, string _RptGroupBy, bool _ExtendedWhere, string _Remarks, string _VisibilityFlags) {
      SqlParameter[] parameter = new SqlParameter[9];
      // Built by hand because it is InputOutput; a string output parameter needs an explicit Size,
      // here 50, so the value written back can be read.
      SqlParameter parameter0 = new SqlParameter();
      parameter0.ParameterName = "@RptName";
      parameter0.Value = _RptName;
      parameter0.Direction = ParameterDirection.InputOutput;
      parameter0.DbType = DbType.String;
      parameter0.Size = 50;
      parameter[0] = parameter0;
      // The name/value constructor infers the SQL type from each value; null strings are passed
      // unchanged.
      parameter[1] = new SqlParameter("@RptTable", _RptTable);
      parameter[2] = new SqlParameter("@RptSQL", _RptSQL);
      parameter[3] = new SqlParameter("@RptWhere", _RptWhere);
      parameter[4] = new SqlParameter("@RptOrderBy", _RptOrderBy);
      parameter[5] = new SqlParameter("@RptGroupBy", _RptGroupBy);
      parameter[6] = new SqlParameter("@ExtendedWhere", _ExtendedWhere);
      parameter[7] = new SqlParameter("@Remarks", _Remarks);
      parameter[8] = new SqlParameter("@VisibilityFlags", _VisibilityFlags);
      return (string)DataReader.MSSQL_DB_Update("SYPrintouts_Update", parameter)["@RptName"].Value;
    }

    /// <summary>
    /// The returned name is not written back into F_RptName, so a caller that needs it must assign
    /// it.
    /// </summary>
    public string DB_Update() {
      return DB_Update(this.F_RptName, this.F_RptTable, this.F_RptSQL, this.F_RptWhere, this.F_RptOrderBy, this.F_RptGroupBy, this.F_ExtendedWhere, this.F_Remarks, this.F_VisibilityFlags);
    }

    public static void DB_Remove(string _RptName) {
      DataReader.MSSQL_DB_Remove("SYPrintouts_Remove", new SqlParameter("@RptName", _RptName));
    }

    /// <summary>
    /// Casts DataReader's result for SYPrintouts_GetByID to a single dtSYPrintouts.
    /// </summary>
    public static dtSYPrintouts DB_GetByID(string _RptName) {
      return (dtSYPrintouts)DataReader.MSSQL_DB_GetRow(typeof(dtSYPrintouts), "SYPrintouts_GetByID", new SqlParameter("@RptName", _RptName));
    }

    public static dtSYPrintouts[] DB_Get() {
      return (dtSYPrintouts[])DataReader.MSSQL_DB_Get(typeof(dtSYPrintouts), "SYPrintouts_Get");
    }

    /// <summary>
    /// Every argument becomes a criterion; _ExtendedWhere is a bool, so it is always sent as true
    /// or false.
    /// </summary>
    public static dtSYPrintouts[] DB_Search(string _RptName, string _RptTable, string _RptSQL, string _RptWhere, string _RptOrderBy, string _RptGroupBy, bool _ExtendedWhere, string _Remarks, string _VisibilityFlags) {
      SqlParameter[] parameters = new SqlParameter[9];
      parameters[0] = new SqlParameter("@RptName", _RptName);
      parameters[1] = new SqlParameter("@RptTable", _RptTable);
      parameters[2] = new SqlParameter("@RptSQL", _RptSQL);
      parameters[3] = new SqlParameter("@RptWhere", _RptWhere);
      parameters[4] = new SqlParameter("@RptOrderBy", _RptOrderBy);
      parameters[5] = new SqlParameter("@RptGroupBy", _RptGroupBy);
      parameters[6] = new SqlParameter("@ExtendedWhere", _ExtendedWhere);
      parameters[7] = new SqlParameter("@Remarks", _Remarks);
      parameters[8] = new SqlParameter("@VisibilityFlags", _VisibilityFlags);
      return (dtSYPrintouts[])DataReader.MSSQL_DB_Get(typeof(dtSYPrintouts), "SYPrintouts_Search", parameters);
    }

    /// <summary>
    /// Unlike DB_GetByID, returns an array of the rows that SYPrintouts_GetByReportName yields for
    /// the name.
    /// </summary>
    public static dtSYPrintouts[] DB_GetByReportName(string _RptName) {
      return (dtSYPrintouts[])DataReader.MSSQL_DB_Get(typeof(dtSYPrintouts), "SYPrintouts_GetByReportName", new SqlParameter("@RptName", _RptName));
    }
  }
}
