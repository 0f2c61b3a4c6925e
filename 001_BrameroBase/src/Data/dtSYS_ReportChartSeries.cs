/*
 * Represents one row of the chart-series table as a typed object and wraps the stored procedures
 * that save, delete, read and search those rows. Rows come in through the DataRow constructor,
 * which copies each non-null column into a private field. The properties only read and write those
 * fields. The static DB_ methods build SqlParameter arrays and pass them, with a procedure name,
 * to DataReader helpers; read results are cast to this type or to an array of it. DB_Update writes
 * every field, reads the key back from an in-out parameter and returns a new object, so callers
 * set properties, call the instance DB_Update and then use its return value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Web;
namespace Bramero.Base.Data
{
	/// <summary>
	/// 報表圖表序列
	/// </summary>
	public sealed class dtSYS_ReportChartSeries
	{
		#region FieldName
		/// <summary>
		/// 報表圖表序列ID
		/// </summary>
		public const string FName_ReportChartSeriesID = "ReportChartSeriesID" ;
		/// <summary>
		/// 報表圖表ID
		/// </summary>
		public const string FName_ReportChartID = "ReportChartID" ;
		/// <summary>
		/// 資料表
		/// </summary>
		public const string FName_TableName = "TableName" ;
		/// <summary>
		/// 報表ID
		/// </summary>
		public const string FName_ReportID = "ReportID" ;
		/// <summary>
		/// 排序
		/// </summary>
		public const string FName_LP = "LP" ;
		/// <summary>
		/// 姓名
		/// </summary>
		public const string FName_SeriesName = "SeriesName" ;
		/// <summary>
		/// 欄位
		/// </summary>
		public const string FName_FieldName = "FieldName" ;
		/// <summary>
		/// 起始欄的文字為標題
		/// </summary>
		public const string FName_FirstHeader = "FirstHeader" ;
		/// <summary>
		/// 26 Database 預設值 getdate() 
		/// </summary>
		public const string FName_CREDATE = "CREDATE" ;
		/// <summary>
		/// 30 Database 預設值 suser_sname() 
		/// </summary>
		public const string FName_CREUSER = "CREUSER" ;
		/// <summary>
		/// 26 Database 預設值 getdate() 
		/// </summary>
		public const string FName_UPDDATE = "UPDDATE" ;
		/// <summary>
		/// 30 Database 預設值 suser_sname() 
		/// </summary>
		public const string FName_UPDUSER = "UPDUSER" ;
		#endregion
		#region Field
		/// <summary>
		/// Key of the series row; null until it is read from a row or set, and sent to the save
		/// procedure as an in-out parameter whose returned value becomes the key of the object
		/// DB_Update returns.
		/// </summary>
		private string pF_ReportChartSeriesID ;
		private string pF_ReportChartID ;
		private string pF_TableName ;
		private string pF_ReportID ;
		/// <summary>
		/// Sort order; stays 0 when the column is DBNull, so a missing value and a stored 0 look
		/// the same here and both are saved back as 0.
		/// </summary>
		private int pF_LP ;
		private string pF_SeriesName ;
		private string pF_FieldName ;
		/// <summary>
		/// Stays false when the column is DBNull, and false is then written back on save, because a
		/// bool has no unset value.
		/// </summary>
		private bool pF_FirstHeader ;
		/// <summary>
		/// DateTime.MinValue marks an absent date: the constructor leaves it there for DBNull, and
		/// DB_Update and DB_Search turn MinValue back into DBNull, so a null date survives a
		/// read-and-save round trip.
		/// </summary>
		private DateTime pF_CREDATE ;
		private string pF_CREUSER ;
		private DateTime pF_UPDDATE ;
		private string pF_UPDUSER ;
		#endregion
		#region Constructor
		/// <summary>
		/// Every column named by the FName constants must exist in Row, or the indexer throws. A
		/// DBNull column is skipped and its field keeps its default; string columns are cast
		/// directly, so a column of another type throws InvalidCastException.
		/// </summary>
		public dtSYS_ReportChartSeries( DataRow Row )
		{
			if( Row[ FName_ReportChartSeriesID ] != System.DBNull.Value ) this.pF_ReportChartSeriesID = ( string )Row[ FName_ReportChartSeriesID ];
			if( Row[ FName_ReportChartID ] != System.DBNull.Value ) this.pF_ReportChartID = ( string )Row[ FName_ReportChartID ];
			if( Row[ FName_TableName ] != System.DBNull.Value ) this.pF_TableName = ( string )Row[ FName_TableName ];
			if( Row[ FName_ReportID ] != System.DBNull.Value ) this.pF_ReportID = ( string )Row[ FName_ReportID ];
			// Reading through ToString and int.Parse accepts any integer column type, e.g. a
			// smallint 3 becomes "3" and then 3; text with a fractional part or outside the int
			// range throws.
			if( Row[ FName_LP ] != System.DBNull.Value ) this.pF_LP = int.Parse( Row[ FName_LP ].ToString() );
			if( Row[ FName_SeriesName ] != System.DBNull.Value ) this.pF_SeriesName = ( string )Row[ FName_SeriesName ];
			if( Row[ FName_FieldName ] != System.DBNull.Value ) this.pF_FieldName = ( string )Row[ FName_FieldName ];
			// A SQL bit arrives as Boolean, whose text "True" or "False" parses back; a numeric
			// column holding 1 would give "1", which bool.Parse rejects with FormatException.
			if( Row[ FName_FirstHeader ] != System.DBNull.Value ) this.pF_FirstHeader = bool.Parse( Row[ FName_FirstHeader ].ToString() );
			// The date passes through text: ToString and DateTime.Parse both use the current
			// culture, and the default format drops fractions of a second, so 10:15:30.250 comes
			// back as 10:15:30.
			if( Row[ FName_CREDATE ] != System.DBNull.Value ) this.pF_CREDATE = DateTime.Parse( Row[ FName_CREDATE ].ToString() );
			if( Row[ FName_CREUSER ] != System.DBNull.Value ) this.pF_CREUSER = ( string )Row[ FName_CREUSER ];
			if( Row[ FName_UPDDATE ] != System.DBNull.Value ) this.pF_UPDDATE = DateTime.Parse( Row[ FName_UPDDATE ].ToString() );
			if( Row[ FName_UPDUSER ] != System.DBNull.Value ) this.pF_UPDUSER = ( string )Row[ FName_UPDUSER ];
		}
		/// <summary>
		/// Leaves every field at its default (null strings, 0, false, MinValue); DB_Update builds
		/// its result from it, and callers can fill its properties before saving.
		/// </summary>
		public dtSYS_ReportChartSeries()
		{
		}
		#endregion
		#region Properties
		/// <summary>
		/// 報表圖表序列ID
		/// </summary>
		public string F_ReportChartSeriesID
		{
			get{ return this.pF_ReportChartSeriesID ; }
			set{ this.pF_ReportChartSeriesID = value ;}
		}
		/// <summary>
		/// 報表圖表ID
		/// </summary>
		public string F_ReportChartID
		{
			get{ return this.pF_ReportChartID ; }
			set{ this.pF_ReportChartID = value ;}
		}
		/// <summary>
		/// 資料表
		/// </summary>
		public string F_TableName
		{
			get{ return this.pF_TableName ; }
			set{ this.pF_TableName = value ;}
		}
		/// <summary>
		/// 報表ID
		/// </summary>
		public string F_ReportID
		{
			get{ return this.pF_ReportID ; }
			set{ this.pF_ReportID = value ;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int F_LP
		{
			get{ return this.pF_LP ; }
			set{ this.pF_LP = value ;}
		}
		/// <summary>
		/// 姓名
		/// </summary>
		public string F_SeriesName
		{
			get{ return this.pF_SeriesName ; }
			set{ this.pF_SeriesName = value ;}
		}
		/// <summary>
		/// 欄位
		/// </summary>
		public string F_FieldName
		{
			get{ return this.pF_FieldName ; }
			set{ this.pF_FieldName = value ;}
		}
		/// <summary>
		/// 起始欄的文字為標題
		/// </summary>
		public bool F_FirstHeader
		{
			get{ return this.pF_FirstHeader ; }
			set{ this.pF_FirstHeader = value ;}
		}
		/// <summary>
		/// 26 Database 預設值 getdate() 
		/// </summary>
		public DateTime F_CREDATE
		{
			get{ return this.pF_CREDATE ; }
			set{ this.pF_CREDATE = value ;}
		}
		/// <summary>
		/// 30 Database 預設值 suser_sname() 
		/// </summary>
		public string F_CREUSER
		{
			get{ return this.pF_CREUSER ; }
			set{ this.pF_CREUSER = value ;}
		}
		/// <summary>
		/// 26 Database 預設值 getdate() 
		/// </summary>
		public DateTime F_UPDDATE
		{
			get{ return this.pF_UPDDATE ; }
			set{ this.pF_UPDDATE = value ;}
		}
		/// <summary>
		/// 30 Database 預設值 suser_sname() 
		/// </summary>
		public string F_UPDUSER
		{
			get{ return this.pF_UPDUSER ; }
			set{ this.pF_UPDUSER = value ;}
		}
		#endregion
		#region Static Function
		/// <summary>
		///  SYS_ReportChartSeries 回傳最後狀態
		/// </summary>
		/// <param name="_ReportChartSeriesID">0-50</param>
		/// <param name="_ReportChartID">100</param>
		/// <param name="_TableName">100</param>
		/// <param name="_ReportID">100</param>
		/// <param name="_LP">ALL</param>
		/// <param name="_SeriesName">100</param>
		/// <param name="_FieldName">100</param>
		/// <param name="_FirstHeader">ALL</param>
		/// <param name="_CREDATE">ALL</param>
		/// <param name="_CREUSER">30 Database 預設值 suser_sname() </param>
		/// <param name="_UPDDATE">ALL</param>
		/// <param name="_UPDUSER">30 Database 預設值 suser_sname() </param>
		public static dtSYS_ReportChartSeries DB_Update( string _ReportChartSeriesID , string _ReportChartID , string _TableName , string _ReportID , int _LP , string _SeriesName , string _FieldName , bool _FirstHeader , DateTime _CREDATE , string _CREUSER , DateTime _UPDDATE , string _UPDUSER )
		{
			// The key is the only in-out parameter, typed as a string of size 50 so the procedure
			// can write a key back. Other strings turn null into DBNull, dates turn MinValue into
			// DBNull, and the int and bool are always sent as values; e.g. an object whose CREDATE
			// was never set sends NULL for @CREDATE.
			SqlParameter[] parameters = new SqlParameter[ 12 ] {
				new SqlParameter(){ParameterName="@ReportChartSeriesID" , Value=_ReportChartSeriesID , Direction=ParameterDirection.InputOutput , DbType=DbType.String , Size=50 },
				new SqlParameter("@ReportChartID" , ( object )_ReportChartID ?? DBNull.Value ) ,
				new SqlParameter("@TableName" , ( object )_TableName ?? DBNull.Value ) ,
				new SqlParameter("@ReportID" , ( object )_ReportID ?? DBNull.Value ) ,
				new SqlParameter("@LP" , _LP ) ,
				new SqlParameter("@SeriesName" , ( object )_SeriesName ?? DBNull.Value ) ,
				new SqlParameter("@FieldName" , ( object )_FieldName ?? DBNull.Value ) ,
				new SqlParameter("@FirstHeader" , _FirstHeader ) ,
				new SqlParameter("@CREDATE" , _CREDATE == DateTime.MinValue ? DBNull.Value : ( object )_CREDATE ) ,
				new SqlParameter("@CREUSER" , ( object )_CREUSER ?? DBNull.Value ) ,
				new SqlParameter("@UPDDATE" , _UPDDATE == DateTime.MinValue ? DBNull.Value : ( object )_UPDDATE ) ,
				new SqlParameter("@UPDUSER" , ( object )_UPDUSER ?? DBNull.Value )
			};
			SqlParameterCollection result ;
			// The helper runs the named procedure and returns the parameter collection, from which
			// the in-out key is read by name.
			result = DataReader.MSSQL_DB_Update( "SYS_ReportChartSeries_Update" , parameters ) ;
			dtSYS_ReportChartSeries BR = new dtSYS_ReportChartSeries();
			// Only the key is taken from the database; it is cast to string, so a DBNull written
			// back by the procedure would throw InvalidCastException.
			BR.F_ReportChartSeriesID = ( string )result[ "@ReportChartSeriesID" ].Value;
			// All other properties are copied from the arguments, not read back, so any value the
			// database fills in itself, such as a column default, does not show in the returned
			// object.
			BR.F_ReportChartID = _ReportChartID ;
			BR.F_TableName = _TableName ;
			BR.F_ReportID = _ReportID ;
			BR.F_LP = _LP ;
			BR.F_SeriesName = _SeriesName ;
			BR.F_FieldName = _FieldName ;
			BR.F_FirstHeader = _FirstHeader ;
			BR.F_CREDATE = _CREDATE ;
			BR.F_CREUSER = _CREUSER ;
			BR.F_UPDDATE = _UPDDATE ;
			BR.F_UPDUSER = _UPDUSER ;
			return BR;
		}
		/// <summary>
		/// Saves the current property values; this instance is not changed, so a key assigned by
		/// the procedure is found only on the returned object.
		/// </summary>
		public dtSYS_ReportChartSeries DB_Update()
		{
			return DB_Update( this.F_ReportChartSeriesID , this.F_ReportChartID , this.F_TableName , this.F_ReportID , this.F_LP , this.F_SeriesName , this.F_FieldName , this.F_FirstHeader , this.F_CREDATE , this.F_CREUSER , this.F_UPDDATE , this.F_UPDUSER );
		}
		/// <summary>
		///  SYS_ReportChartSeries 刪除 (無回傳)
		/// </summary>
		/// <param name="_ReportChartSeriesID">0-50</param>
		public static void DB_Remove( string _ReportChartSeriesID )
		{
			SqlParameter[] parameters = new SqlParameter[ 1 ] {
				new SqlParameter("@ReportChartSeriesID", _ReportChartSeriesID)
			};
			// Nothing is returned, so the caller cannot tell from here whether a row with that key
			// existed.
			DataReader.MSSQL_DB_Remove( "SYS_ReportChartSeries_Remove" , parameters ) ;
		}
		/// <summary>
		///  SYS_ReportChartSeries 傳回 dtSYS_ReportChartSeries 類別
		/// </summary>
		/// <param name="_ReportChartSeriesID">0-50</param>
		public static dtSYS_ReportChartSeries DB_GetByID( string _ReportChartSeriesID )
		{
			SqlParameter[] parameters = new SqlParameter[ 1 ] {
				new SqlParameter("@ReportChartSeriesID", _ReportChartSeriesID)
			};
			// The helper is given this type so it can produce instances of it; the cast means its
			// result must be a dtSYS_ReportChartSeries or null.
			return ( dtSYS_ReportChartSeries )DataReader.MSSQL_DB_GetRow( typeof( dtSYS_ReportChartSeries ) , "SYS_ReportChartSeries_GetByID" , parameters );
		}
		/// <summary>
		///  SYS_ReportChartSeries 傳回 dtSYS_ReportChartSeries 類別
		/// </summary>
		public static dtSYS_ReportChartSeries[] DB_Get()
		{
			// Takes no parameters and returns every row the procedure yields, cast to an array of
			// this type.
			return ( dtSYS_ReportChartSeries[] )DataReader.MSSQL_DB_Get( typeof( dtSYS_ReportChartSeries ) , "SYS_ReportChartSeries_Get" ) ;
		}
		/// <summary>
		///  SYS_ReportChartSeries 搜尋 傳回 dtSYS_ReportChartSeries Class
		/// </summary>
		/// <param name="_ReportChartSeriesID">0-50</param>
		/// <param name="_ReportChartID">100</param>
		/// <param name="_TableName">100</param>
		/// <param name="_ReportID">100</param>
		/// <param name="_LP">ALL</param>
		/// <param name="_SeriesName">100</param>
		/// <param name="_FieldName">100</param>
		/// <param name="_FirstHeader">ALL</param>
		/// <param name="_CREDATE">ALL</param>
		/// <param name="_CREUSER">30 Database 預設值 suser_sname() </param>
		/// <param name="_UPDDATE">ALL</param>
		/// <param name="_UPDUSER">30 Database 預設值 suser_sname() </param>
		public static dtSYS_ReportChartSeries[] DB_Search( string _ReportChartSeriesID , string _ReportChartID , string _TableName , string _ReportID , int _LP , string _SeriesName , string _FieldName , bool _FirstHeader , DateTime _CREDATE , string _CREUSER , DateTime _UPDDATE , string _UPDUSER )
		{
			// Unlike DB_Update, strings are passed as given without mapping null to DBNull; only
			// the two dates map MinValue to DBNull. LP and FirstHeader have no unset value, so 0
			// and false are sent like any other value.
			SqlParameter[] parameters = new SqlParameter[ 12 ] {
				new SqlParameter("@ReportChartSeriesID",_ReportChartSeriesID) ,
				new SqlParameter("@ReportChartID",_ReportChartID) ,
				new SqlParameter("@TableName",_TableName) ,
				new SqlParameter("@ReportID",_ReportID) ,
				new SqlParameter("@LP",_LP) ,
				new SqlParameter("@SeriesName",_SeriesName) ,
				new SqlParameter("@FieldName",_FieldName) ,
				new SqlParameter("@FirstHeader",_FirstHeader) ,
				new SqlParameter("@CREDATE" , _CREDATE == DateTime.MinValue ? DBNull.Value : ( object )_CREDATE ) ,
				new SqlParameter("@CREUSER",_CREUSER) ,
				new SqlParameter("@UPDDATE" , _UPDDATE == DateTime.MinValue ? DBNull.Value : ( object )_UPDDATE ) ,
				new SqlParameter("@UPDUSER",_UPDUSER)
			};
			return ( dtSYS_ReportChartSeries[] )DataReader.MSSQL_DB_Get( typeof( dtSYS_ReportChartSeries ) , "SYS_ReportChartSeries_Search" , parameters );
		}
		/// <summary>
		///  SYS_ReportChartSeries 搜尋 傳回 依ReportChartID 的類別
		/// </summary>
		/// <param name="_ReportChartID">0-50</param>
		public static dtSYS_ReportChartSeries[] DB_GetByReportChartID( string _ReportChartID )
		{
			SqlParameter[] parameters = new SqlParameter[ 1 ] {
				new SqlParameter("@ReportChartID", _ReportChartID)
			};
			// Selects series rows by one ReportChartID, the same key name that dtSYS_ReportCharts
			// uses for its rows.
			return ( dtSYS_ReportChartSeries[] )DataReader.MSSQL_DB_Get( typeof( dtSYS_ReportChartSeries ) , "SYS_ReportChartSeries_GetByReportChartID" , parameters );
		}
		#endregion
	}
}
