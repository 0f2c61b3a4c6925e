/*
 * Represents one row of the report-chart table, with a chart's title, type, sheet position and
 * offsets, size, background and category settings, and wraps the stored procedures that save,
 * delete, read and search those rows. The DataRow constructor copies each non-null column into a
 * private field, and the properties pass those fields through unchanged. The static DB_ methods
 * build SqlParameter arrays and hand them, with a procedure name, to DataReader helpers, casting
 * read results to this type or to an array of it. DB_Update writes all twenty fields, takes the
 * key back from an in-out parameter and returns a new object built from its own arguments.
 * DB_GetByReportTable selects the charts for one ReportID and TableName pair.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Web;
namespace Bramero.Base.Data
{
	/// <summary>
	/// 報表圖表
	/// </summary>
	public sealed class dtSYS_ReportCharts
	{
		#region FieldName
		/// <summary>
		/// 報表圖表ID
		/// </summary>
		public const string FName_ReportChartID = "ReportChartID" ;
		/// <summary>
		/// 報表ID
		/// </summary>
		public const string FName_ReportID = "ReportID" ;
		/// <summary>
		/// 資料表
		/// </summary>
		public const string FName_TableName = "TableName" ;
		/// <summary>
		/// 標題
		/// </summary>
		public const string FName_Title = "Title" ;
		/// <summary>
		/// 類型
		/// </summary>
		public const string FName_Type = "Type" ;
		/// <summary>
		/// 起始列
		/// </summary>
		public const string FName_PositionRow = "PositionRow" ;
		/// <summary>
		/// 起始列偏移
		/// </summary>
		public const string FName_PositionRowOffset = "PositionRowOffset" ;
		/// <summary>
		/// 起始欄
		/// </summary>
		public const string FName_PositionCol = "PositionCol" ;
		/// <summary>
		/// 起始欄偏移
		/// </summary>
		public const string FName_PositionColOffset = "PositionColOffset" ;
		/// <summary>
		/// 圖片寬
		/// </summary>
		public const string FName_Width = "Width" ;
		/// <summary>
		/// 圖片高
		/// </summary>
		public const string FName_Height = "Height" ;
		/// <summary>
		/// 背景樣式(gradient,none)
		/// </summary>
		public const string FName_BgStyle = "BgStyle" ;
		/// <summary>
		/// 背景顏色
		/// </summary>
		public const string FName_BgColor = "BgColor" ;
		/// <summary>
		/// 類別使用靜態
		/// </summary>
		public const string FName_StaticCategories = "StaticCategories" ;
		/// <summary>
		/// 類別與X軸的位址
		/// </summary>
		public const string FName_CategoriesAddress = "CategoriesAddress" ;
		/// <summary>
		/// EXCEL公式(類別與X軸相同)
		/// </summary>
		public const string FName_CategoriesEx = "CategoriesEx" ;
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
		/// Key of the chart row; null until read or set, and sent to the save procedure as an
		/// in-out parameter whose returned value becomes the key of the object DB_Update returns.
		/// </summary>
		private string pF_ReportChartID ;
		private string pF_ReportID ;
		private string pF_TableName ;
		private string pF_Title ;
		private string pF_Type ;
		/// <summary>
		/// The start row is kept as text while its offset is an int; the two are read and saved
		/// side by side, and nothing in this class combines them.
		/// </summary>
		private string pF_PositionRow ;
		/// <summary>
		/// Offsets stay 0 when their column is DBNull and are then saved back as 0, because
		/// DB_Update sends ints as plain values.
		/// </summary>
		private int pF_PositionRowOffset ;
		private string pF_PositionCol ;
		private int pF_PositionColOffset ;
		/// <summary>
		/// Width and height default to 0 for a DBNull column; DB_Update always sends them as
		/// values, so an unset size is saved as 0, not as NULL.
		/// </summary>
		private int pF_Width ;
		private int pF_Height ;
		private string pF_BgStyle ;
		private string pF_BgColor ;
		/// <summary>
		/// Stays false for a DBNull column and is saved back as false, since a bool has no unset
		/// value.
		/// </summary>
		private bool pF_StaticCategories ;
		private string pF_CategoriesAddress ;
		/// <summary>
		/// Read and saved like the other strings: null when the column is DBNull, and sent as
		/// DBNull by DB_Update when null.
		/// </summary>
		private string pF_CategoriesEx ;
		/// <summary>
		/// DateTime.MinValue marks an absent date: the constructor leaves it for DBNull, and
		/// DB_Update and DB_Search send MinValue as DBNull, so a null date survives a read-and-save
		/// round trip.
		/// </summary>
		private DateTime pF_CREDATE ;
		private string pF_CREUSER ;
		private DateTime pF_UPDDATE ;
		private string pF_UPDUSER ;
		#endregion
		#region Constructor
		/// <summary>
		/// Every column named by the FName constants must be present in Row, or the indexer throws.
		/// DBNull columns are skipped and their fields keep defaults; string columns are cast
		/// directly, so a column holding another type throws InvalidCastException.
		/// </summary>
		public dtSYS_ReportCharts( DataRow Row )
		{
			if( Row[ FName_ReportChartID ] != System.DBNull.Value ) this.pF_ReportChartID = ( string )Row[ FName_ReportChartID ];
			if( Row[ FName_ReportID ] != System.DBNull.Value ) this.pF_ReportID = ( string )Row[ FName_ReportID ];
			if( Row[ FName_TableName ] != System.DBNull.Value ) this.pF_TableName = ( string )Row[ FName_TableName ];
			if( Row[ FName_Title ] != System.DBNull.Value ) this.pF_Title = ( string )Row[ FName_Title ];
			if( Row[ FName_Type ] != System.DBNull.Value ) this.pF_Type = ( string )Row[ FName_Type ];
			if( Row[ FName_PositionRow ] != System.DBNull.Value ) this.pF_PositionRow = ( string )Row[ FName_PositionRow ];
			// Integer columns go through ToString and int.Parse, so any integer type works and
			// negatives are kept, e.g. an offset of -2 reads as "-2" and becomes -2; fractional
			// text or a value outside the int range throws.
			if( Row[ FName_PositionRowOffset ] != System.DBNull.Value ) this.pF_PositionRowOffset = int.Parse( Row[ FName_PositionRowOffset ].ToString() );
			if( Row[ FName_PositionCol ] != System.DBNull.Value ) this.pF_PositionCol = ( string )Row[ FName_PositionCol ];
			if( Row[ FName_PositionColOffset ] != System.DBNull.Value ) this.pF_PositionColOffset = int.Parse( Row[ FName_PositionColOffset ].ToString() );
			// Same text round trip as the offsets, e.g. a stored width of 640 becomes "640" and
			// then 640.
			if( Row[ FName_Width ] != System.DBNull.Value ) this.pF_Width = int.Parse( Row[ FName_Width ].ToString() );
			if( Row[ FName_Height ] != System.DBNull.Value ) this.pF_Height = int.Parse( Row[ FName_Height ].ToString() );
			if( Row[ FName_BgStyle ] != System.DBNull.Value ) this.pF_BgStyle = ( string )Row[ FName_BgStyle ];
			if( Row[ FName_BgColor ] != System.DBNull.Value ) this.pF_BgColor = ( string )Row[ FName_BgColor ];
			// A SQL bit arrives as Boolean and its text "True" or "False" parses back; a numeric 1
			// would give "1", which bool.Parse rejects with FormatException.
			if( Row[ FName_StaticCategories ] != System.DBNull.Value ) this.pF_StaticCategories = bool.Parse( Row[ FName_StaticCategories ].ToString() );
			if( Row[ FName_CategoriesAddress ] != System.DBNull.Value ) this.pF_CategoriesAddress = ( string )Row[ FName_CategoriesAddress ];
			if( Row[ FName_CategoriesEx ] != System.DBNull.Value ) this.pF_CategoriesEx = ( string )Row[ FName_CategoriesEx ];
			// ToString and DateTime.Parse both use the current culture, and the default format has
			// no fractions of a second, so 10:15:30.250 comes back as 10:15:30.
			if( Row[ FName_CREDATE ] != System.DBNull.Value ) this.pF_CREDATE = DateTime.Parse( Row[ FName_CREDATE ].ToString() );
			if( Row[ FName_CREUSER ] != System.DBNull.Value ) this.pF_CREUSER = ( string )Row[ FName_CREUSER ];
			if( Row[ FName_UPDDATE ] != System.DBNull.Value ) this.pF_UPDDATE = DateTime.Parse( Row[ FName_UPDDATE ].ToString() );
			if( Row[ FName_UPDUSER ] != System.DBNull.Value ) this.pF_UPDUSER = ( string )Row[ FName_UPDUSER ];
		}
		/// <summary>
		/// Leaves all fields at defaults (null strings, 0, false, MinValue); DB_Update builds its
		/// result from it, and callers can fill its properties before saving.
		/// </summary>
		public dtSYS_ReportCharts()
		{
		}
		#endregion
		#region Properties
		/// <summary>
		/// 報表圖表ID
		/// </summary>
		public string F_ReportChartID
		{
			get{ return this.pF_ReportChartID ; }
			set{ this.pF_ReportChartID = value ;}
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
		/// 資料表
		/// </summary>
		public string F_TableName
		{
			get{ return this.pF_TableName ; }
			set{ this.pF_TableName = value ;}
		}
		/// <summary>
		/// 標題
		/// </summary>
		public string F_Title
		{
			get{ return this.pF_Title ; }
			set{ this.pF_Title = value ;}
		}
		/// <summary>
		/// 類型
		/// </summary>
		public string F_Type
		{
			get{ return this.pF_Type ; }
			set{ this.pF_Type = value ;}
		}
		/// <summary>
		/// 起始列
		/// </summary>
		public string F_PositionRow
		{
			get{ return this.pF_PositionRow ; }
			set{ this.pF_PositionRow = value ;}
		}
		/// <summary>
		/// 起始列偏移
		/// </summary>
		public int F_PositionRowOffset
		{
			get{ return this.pF_PositionRowOffset ; }
			set{ this.pF_PositionRowOffset = value ;}
		}
		/// <summary>
		/// 起始欄
		/// </summary>
		public string F_PositionCol
		{
			get{ return this.pF_PositionCol ; }
			set{ this.pF_PositionCol = value ;}
		}
		/// <summary>
		/// 起始欄偏移
		/// </summary>
		public int F_PositionColOffset
		{
			get{ return this.pF_PositionColOffset ; }
			set{ this.pF_PositionColOffset = value ;}
		}
		/// <summary>
		/// 圖片寬
		/// </summary>
		public int F_Width
		{
			get{ return this.pF_Width ; }
			set{ this.pF_Width = value ;}
		}
		/// <summary>
		/// 圖片高
		/// </summary>
		public int F_Height
		{
			get{ return this.pF_Height ; }
			set{ this.pF_Height = value ;}
		}
		/// <summary>
		/// 背景樣式(gradient,none)
		/// </summary>
		public string F_BgStyle
		{
			get{ return this.pF_BgStyle ; }
			set{ this.pF_BgStyle = value ;}
		}
		/// <summary>
		/// 背景顏色
		/// </summary>
		public string F_BgColor
		{
			get{ return this.pF_BgColor ; }
			set{ this.pF_BgColor = value ;}
		}
		/// <summary>
		/// 類別使用靜態
		/// </summary>
		public bool F_StaticCategories
		{
			get{ return this.pF_StaticCategories ; }
			set{ this.pF_StaticCategories = value ;}
		}
		/// <summary>
		/// 類別與X軸的位址
		/// </summary>
		public string F_CategoriesAddress
		{
			get{ return this.pF_CategoriesAddress ; }
			set{ this.pF_CategoriesAddress = value ;}
		}
		/// <summary>
		/// EXCEL公式(類別與X軸相同)
		/// </summary>
		public string F_CategoriesEx
		{
			get{ return this.pF_CategoriesEx ; }
			set{ this.pF_CategoriesEx = value ;}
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
		///  SYS_ReportCharts 回傳最後狀態
		/// </summary>
		/// <param name="_ReportChartID">0-50</param>
		/// <param name="_ReportID">100</param>
		/// <param name="_TableName">100</param>
		/// <param name="_Title">100</param>
		/// <param name="_Type">10</param>
		/// <param name="_PositionRow">10</param>
		/// <param name="_PositionRowOffset">ALL</param>
		/// <param name="_PositionCol">10</param>
		/// <param name="_PositionColOffset">ALL</param>
		/// <param name="_Width">ALL</param>
		/// <param name="_Height">ALL</param>
		/// <param name="_BgStyle">10</param>
		/// <param name="_BgColor">10</param>
		/// <param name="_StaticCategories">ALL</param>
		/// <param name="_CategoriesAddress">100</param>
		/// <param name="_CategoriesEx">1073741823</param>
		/// <param name="_CREDATE">ALL</param>
		/// <param name="_CREUSER">30 Database 預設值 suser_sname() </param>
		/// <param name="_UPDDATE">ALL</param>
		/// <param name="_UPDUSER">30 Database 預設值 suser_sname() </param>
		public static dtSYS_ReportCharts DB_Update( string _ReportChartID , string _ReportID , string _TableName , string _Title , string _Type , string _PositionRow , int _PositionRowOffset , string _PositionCol , int _PositionColOffset , int _Width , int _Height , string _BgStyle , string _BgColor , bool _StaticCategories , string _CategoriesAddress , string _CategoriesEx , DateTime _CREDATE , string _CREUSER , DateTime _UPDDATE , string _UPDUSER )
		{
			// The key is the only in-out parameter, a string of size 50 the procedure can
			// overwrite. Strings map null to DBNull, dates map MinValue to DBNull, and ints and
			// the bool are always sent; e.g. Width 400, Height 300, a null BgStyle and an unset
			// CREDATE send @Width 400, @Height 300, @BgStyle NULL and @CREDATE NULL.
			SqlParameter[] parameters = new SqlParameter[ 20 ] {
				new SqlParameter(){ParameterName="@ReportChartID" , Value=_ReportChartID , Direction=ParameterDirection.InputOutput , DbType=DbType.String , Size=50 },
				new SqlParameter("@ReportID" , ( object )_ReportID ?? DBNull.Value ) ,
				new SqlParameter("@TableName" , ( object )_TableName ?? DBNull.Value ) ,
				new SqlParameter("@Title" , ( object )_Title ?? DBNull.Value ) ,
				new SqlParameter("@Type" , ( object )_Type ?? DBNull.Value ) ,
				new SqlParameter("@PositionRow" , ( object )_PositionRow ?? DBNull.Value ) ,
				new SqlParameter("@PositionRowOffset" , _PositionRowOffset ) ,
				new SqlParameter("@PositionCol" , ( object )_PositionCol ?? DBNull.Value ) ,
				new SqlParameter("@PositionColOffset" , _PositionColOffset ) ,
				new SqlParameter("@Width" , _Width ) ,
				new SqlParameter("@Height" , _Height ) ,
				new SqlParameter("@BgStyle" , ( object )_BgStyle ?? DBNull.Value ) ,
				new SqlParameter("@BgColor" , ( object )_BgColor ?? DBNull.Value ) ,
				new SqlParameter("@StaticCategories" , _StaticCategories ) ,
				new SqlParameter("@CategoriesAddress" , ( object )_CategoriesAddress ?? DBNull.Value ) ,
				new SqlParameter("@CategoriesEx" , ( object )_CategoriesEx ?? DBNull.Value ) ,
				new SqlParameter("@CREDATE" , _CREDATE == DateTime.MinValue ? DBNull.Value : ( object )_CREDATE ) ,
				new SqlParameter("@CREUSER" , ( object )_CREUSER ?? DBNull.Value ) ,
				new SqlParameter("@UPDDATE" , _UPDDATE == DateTime.MinValue ? DBNull.Value : ( object )_UPDDATE ) ,
				new SqlParameter("@UPDUSER" , ( object )_UPDUSER ?? DBNull.Value )
			};
			SqlParameterCollection result ;
			// The helper runs the named procedure and returns the parameter collection, from which
			// the in-out key is read by name.
			result = DataReader.MSSQL_DB_Update( "SYS_ReportCharts_Update" , parameters ) ;
			dtSYS_ReportCharts BR = new dtSYS_ReportCharts();
			// Only the key comes from the database; the cast to string means a DBNull key written
			// back would throw InvalidCastException.
			BR.F_ReportChartID = ( string )result[ "@ReportChartID" ].Value;
			// The other nineteen properties are copied from the arguments and not read back, so
			// any value the database fills in itself, such as a column default, does not show in
			// the returned object.
			BR.F_ReportID = _ReportID ;
			BR.F_TableName = _TableName ;
			BR.F_Title = _Title ;
			BR.F_Type = _Type ;
			BR.F_PositionRow = _PositionRow ;
			BR.F_PositionRowOffset = _PositionRowOffset ;
			BR.F_PositionCol = _PositionCol ;
			BR.F_PositionColOffset = _PositionColOffset ;
			BR.F_Width = _Width ;
			BR.F_Height = _Height ;
			BR.F_BgStyle = _BgStyle ;
			BR.F_BgColor = _BgColor ;
			BR.F_StaticCategories = _StaticCategories ;
			BR.F_CategoriesAddress = _CategoriesAddress ;
			BR.F_CategoriesEx = _CategoriesEx ;
			BR.F_CREDATE = _CREDATE ;
			BR.F_CREUSER = _CREUSER ;
			BR.F_UPDDATE = _UPDDATE ;
			BR.F_UPDUSER = _UPDUSER ;
			return BR;
		}
		public dtSYS_ReportCharts DB_Update()
		{
			// Saves the current property values; this instance is left unchanged, so a newly
			// assigned key is found only on the returned object.
			return DB_Update( this.F_ReportChartID , this.F_ReportID , this.F_TableName , this.F_Title , this.F_Type , this.F_PositionRow , this.F_PositionRowOffset , this.F_PositionCol , this.F_PositionColOffset , this.F_Width , this.F_Height , this.F_BgStyle , this.F_BgColor , this.F_StaticCategories , this.F_CategoriesAddress , this.F_CategoriesEx , this.F_CREDATE , this.F_CREUSER , this.F_UPDDATE , this.F_UPDUSER );
		}
		/// <summary>
		///  SYS_ReportCharts 刪除 (無回傳)
		/// </summary>
		/// <param name="_ReportChartID">0-50</param>
		public static void DB_Remove( string _ReportChartID )
		{
			SqlParameter[] parameters = new SqlParameter[ 1 ] {
				new SqlParameter("@ReportChartID", _ReportChartID)
			};
			// Nothing is returned, so the caller cannot tell from here whether a row with that key
			// existed.
			DataReader.MSSQL_DB_Remove( "SYS_ReportCharts_Remove" , parameters ) ;
		}
		/// <summary>
		///  SYS_ReportCharts 傳回 dtSYS_ReportCharts 類別
		/// </summary>
		/// <param name="_ReportChartID">0-50</param>
		public static dtSYS_ReportCharts DB_GetByID( string _ReportChartID )
		{
			SqlParameter[] parameters = new SqlParameter[ 1 ] {
				new SqlParameter("@ReportChartID", _ReportChartID)
			};
			// The helper is given this type so it can produce instances of it; the cast means its
			// result must be a dtSYS_ReportCharts or null.
			return ( dtSYS_ReportCharts )DataReader.MSSQL_DB_GetRow( typeof( dtSYS_ReportCharts ) , "SYS_ReportCharts_GetByID" , parameters );
		}
		/// <summary>
		///  SYS_ReportCharts 傳回 dtSYS_ReportCharts 類別
		/// </summary>
		public static dtSYS_ReportCharts[] DB_Get()
		{
			// Takes no parameters and returns every row the procedure yields, cast to an array of
			// this type.
			return ( dtSYS_ReportCharts[] )DataReader.MSSQL_DB_Get( typeof( dtSYS_ReportCharts ) , "SYS_ReportCharts_Get" ) ;
		}
		/// <summary>
		///  SYS_ReportCharts 搜尋 傳回 dtSYS_ReportCharts Class
		/// </summary>
		/// <param name="_ReportChartID">0-50</param>
		/// <param name="_ReportID">100</param>
		/// <param name="_TableName">100</param>
		/// <param name="_Title">100</param>
		/// <param name="_Type">10</param>
		/// <param name="_PositionRow">10</param>
		/// <param name="_PositionRowOffset">ALL</param>
		/// <param name="_PositionCol">10</param>
		/// <param name="_PositionColOffset">ALL</param>
		/// <param name="_Width">ALL</param>
		/// <param name="_Height">ALL</param>
		/// <param name="_BgStyle">10</param>
		/// <param name="_BgColor">10</param>
		/// <param name="_StaticCategories">ALL</param>
		/// <param name="_CategoriesAddress">100</param>
		/// <param name="_CategoriesEx">1073741823</param>
		/// <param name="_CREDATE">ALL</param>
		/// <param name="_CREUSER">30 Database 預設值 suser_sname() </param>
		/// <param name="_UPDDATE">ALL</param>
		/// <param name="_UPDUSER">30 Database 預設值 suser_sname() </param>
		public static dtSYS_ReportCharts[] DB_Search( string _ReportChartID , string _ReportID , string _TableName , string _Title , string _Type , string _PositionRow , int _PositionRowOffset , string _PositionCol , int _PositionColOffset , int _Width , int _Height , string _BgStyle , string _BgColor , bool _StaticCategories , string _CategoriesAddress , string _CategoriesEx , DateTime _CREDATE , string _CREUSER , DateTime _UPDDATE , string _UPDUSER )
		{
			// Unlike DB_Update, strings are passed as given with no null-to-DBNull mapping; only
			// the two dates map MinValue to DBNull. The ints and the bool have no unset value, so
			// 0 and false are sent like any other value.
			SqlParameter[] parameters = new SqlParameter[ 20 ] {
				new SqlParameter("@ReportChartID",_ReportChartID) ,
				new SqlParameter("@ReportID",_ReportID) ,
				new SqlParameter("@TableName",_TableName) ,
				new SqlParameter("@Title",_Title) ,
				new SqlParameter("@Type",_Type) ,
				new SqlParameter("@PositionRow",_PositionRow) ,
				new SqlParameter("@PositionRowOffset",_PositionRowOffset) ,
				new SqlParameter("@PositionCol",_PositionCol) ,
				new SqlParameter("@PositionColOffset",_PositionColOffset) ,
				new SqlParameter("@Width",_Width) ,
				new SqlParameter("@Height",_Height) ,
				new SqlParameter("@BgStyle",_BgStyle) ,
				new SqlParameter("@BgColor",_BgColor) ,
				new SqlParameter("@StaticCategories",_StaticCategories) ,
				new SqlParameter("@CategoriesAddress",_CategoriesAddress) ,
				new SqlParameter("@CategoriesEx",_CategoriesEx) ,
				new SqlParameter("@CREDATE" , _CREDATE == DateTime.MinValue ? DBNull.Value : ( object )_CREDATE ) ,
				new SqlParameter("@CREUSER",_CREUSER) ,
				new SqlParameter("@UPDDATE" , _UPDDATE == DateTime.MinValue ? DBNull.Value : ( object )_UPDDATE ) ,
				new SqlParameter("@UPDUSER",_UPDUSER)
			};
			// The matching rows come back from the helper and are cast to an array of this type.
			return ( dtSYS_ReportCharts[] )DataReader.MSSQL_DB_Get( typeof( dtSYS_ReportCharts ) , "SYS_ReportCharts_Search" , parameters );
		}
		/// <summary>
		///  SYS_ReportCharts 搜尋 傳回 依ReportID TableName 的類別
		/// </summary>
		/// <param name="_ReportID">0-30</param>
		/// <param name="_TableName">0-30</param>
		public static dtSYS_ReportCharts[] DB_GetByReportTable( string _ReportID , string _TableName )
		{
			SqlParameter[] parameters = new SqlParameter[ 2 ] {
				new SqlParameter("@ReportID", _ReportID) , new SqlParameter("@TableName", _TableName)
			};
			// Both values are passed as given, with no null-to-DBNull mapping, and the procedure's
			// rows come back cast to an array of this type.
			return ( dtSYS_ReportCharts[] )DataReader.MSSQL_DB_Get( typeof( dtSYS_ReportCharts ) , "SYS_ReportCharts_GetByReportTable" , parameters );
		}
		#endregion
	}
}
