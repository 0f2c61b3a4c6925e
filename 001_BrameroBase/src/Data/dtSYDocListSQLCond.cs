/*
 * Maps one row of the SYDocListSQLCond data into a typed object and wraps the database calls for
 * it. Reads go through DataReader: DB_GetByID, DB_Get and DB_Search pass a procedure name and
 * SqlParameters, then cast the result to this class or to an array of it. The DataRow constructor
 * copies each non-null column into a private field. Writes go the other way: the instance
 * DB_Update hands those same fields to the static DB_Update, which builds the parameter list and
 * reads @ConditionID back. DB_Remove takes only the ConditionID.
 */
using System;
using System.Data;

namespace Bramero.Base.Data
{
	/// <summary>
	/// dtSYDocListSQLCond 的摘要说明.
	/// </summary>
	public sealed class dtSYDocListSQLCond
	{
		/// <summary>
		/// Column names read by the DataRow constructor; each must be present in any row passed to
		/// it, or the DataRow indexer throws.
		/// </summary>
		public const string FName_ConditionID= "ConditionID";
		public const string FName_DocID= "DocID";
		public const string FName_FieldID= "FieldID";
		public const string FName_Operator= "Operator";
		public const string FName_Value1= "Value1";
		public const string FName_Value1Type= "Value1Type";
		public const string FName_Value2= "Value2";
		public const string FName_Value2Type= "Value2Type";
		public const string FName_ForeColor= "ForeColor";
		public const string FName_BackColor= "BackColor";
		public const string FName_FontBold= "FontBold";
		
		#region 构造函数

		/// <summary>
		/// DBNull columns are skipped, so their fields keep their defaults: null for strings, 0 for
		/// Operator and false for FontBold. String columns are cast directly and must hold strings.
		/// </summary>
		public dtSYDocListSQLCond(DataRow Row)
		{
			if(Row[FName_ConditionID]!=System.DBNull.Value)	pF_ConditionID=(string)Row[FName_ConditionID];
			if(Row[FName_DocID]!=System.DBNull.Value)	pF_DocID=(string)Row[FName_DocID];
			if(Row[FName_FieldID]!=System.DBNull.Value)	pF_FieldID=(string)Row[FName_FieldID];
			// Operator goes through ToString and int.Parse, so either an integer column or numeric
			// text works; for example, a stored 3 becomes "3" and then 3.
			if(Row[FName_Operator]!=System.DBNull.Value)	pF_Operator=int.Parse(Row[FName_Operator].ToString());
			if(Row[FName_Value1]!=System.DBNull.Value)	pF_Value1=(string)Row[FName_Value1];
			if(Row[FName_Value1Type]!=System.DBNull.Value)	pF_Value1Type=(string)Row[FName_Value1Type];
			if(Row[FName_Value2]!=System.DBNull.Value)	pF_Value2=(string)Row[FName_Value2];
			if(Row[FName_Value2Type]!=System.DBNull.Value)	pF_Value2Type=(string)Row[FName_Value2Type];
			if(Row[FName_ForeColor]!=System.DBNull.Value)	pF_ForeColor=(string)Row[FName_ForeColor];
			if(Row[FName_BackColor]!=System.DBNull.Value)	pF_BackColor=(string)Row[FName_BackColor];
			// FontBold is read the same way; a bit column yields "True" or "False", which
			// bool.Parse accepts.
			if(Row[FName_FontBold]!=System.DBNull.Value)	pF_FontBold=bool.Parse(Row[FName_FontBold].ToString());
		}
		
		/// <summary>
		/// Leaves every field at its default; callers set the properties before calling the
		/// instance DB_Update.
		/// </summary>
		public dtSYDocListSQLCond()
		{		}
		#endregion

		#region 结构模板区域
		private String pF_ConditionID;
		public String F_ConditionID{ set{pF_ConditionID=value;} get{return pF_ConditionID;}}
		private String pF_DocID;
		public String F_DocID{ set{pF_DocID=value;} get{return pF_DocID;}}
		private String pF_FieldID;
		public String F_FieldID{ set{pF_FieldID=value;} get{return pF_FieldID;}}
		private int pF_Operator;
		public int F_Operator{ set{pF_Operator=value;} get{return pF_Operator;}}
		private String pF_Value1;
		public String F_Value1{ set{pF_Value1=value;} get{return pF_Value1;}}
		private String pF_Value1Type;
		public String F_Value1Type{ set{pF_Value1Type=value;} get{return pF_Value1Type;}}
		private String pF_Value2;
		public String F_Value2{ set{pF_Value2=value;} get{return pF_Value2;}}
		private String pF_Value2Type;
		public String F_Value2Type{ set{pF_Value2Type=value;} get{return pF_Value2Type;}}
		private String pF_ForeColor;
		public String F_ForeColor{ set{pF_ForeColor=value;} get{return pF_ForeColor;}}
		private String pF_BackColor;
		public String F_BackColor{ set{pF_BackColor=value;} get{return pF_BackColor;}}
		private bool pF_FontBold;
		public bool F_FontBold{ set{pF_FontBold=value;} get{return pF_FontBold;}} 
		#endregion
		
		#region 更新定义

		/// <summary>
		/// Nulls in the optional string arguments become DBNull, so those columns are written as
		/// NULL; Operator and FontBold are value types and are always sent.
		/// </summary>
		public static String DB_Update(String _ConditionID,String _DocID,String _FieldID,int _Operator,String _Value1,String _Value1Type,String _Value2,String _Value2Type,String _ForeColor,String _BackColor,bool _FontBold)
		{
			System.Data.SqlClient.SqlParameter[] spcoll={
				new System.Data.SqlClient.SqlParameter("@ConditionID",_ConditionID),
				new System.Data.SqlClient.SqlParameter("@DocID",_DocID==null?System.DBNull.Value:(object)_DocID),
				new System.Data.SqlClient.SqlParameter("@FieldID",_FieldID==null?System.DBNull.Value:(object)_FieldID),
				new System.Data.SqlClient.SqlParameter("@Operator",_Operator),
				new System.Data.SqlClient.SqlParameter("@Value1",_Value1==null?System.DBNull.Value:(object)_Value1),
				new System.Data.SqlClient.SqlParameter("@Value1Type",_Value1Type==null?System.DBNull.Value:(object)_Value1Type),
				new System.Data.SqlClient.SqlParameter("@Value2",_Value2==null?System.DBNull.Value:(object)_Value2),
				new System.Data.SqlClient.SqlParameter("@Value2Type",_Value2Type==null?System.DBNull.Value:(object)_Value2Type),
				new System.Data.SqlClient.SqlParameter("@ForeColor",_ForeColor==null?System.DBNull.Value:(object)_ForeColor),
				new System.Data.SqlClient.SqlParameter("@BackColor",_BackColor==null?System.DBNull.Value:(object)_BackColor),
				new System.Data.SqlClient.SqlParameter("@FontBold",_FontBold)
			};
			// The first slot is rebuilt so ConditionID can come back out: as an InputOutput string
			// parameter of size 50, it carries the caller's value in and brings back whatever the
			// procedure leaves in it.
			spcoll[0]= new System.Data.SqlClient.SqlParameter("@ConditionID",_ConditionID);
			// 设置类型
			spcoll[0].Value=_ConditionID;
			spcoll[0].Direction=System.Data.ParameterDirection.InputOutput;
			spcoll[0].DbType=System.Data.DbType.String;
			spcoll[0].Size=50;
			// The returned string is the value of @ConditionID after the call, which need not
			// equal the argument passed in.
			return (String)DataReader.MSSQL_DB_Update("SYDocListSQLCond_Update",spcoll)["@ConditionID"].Value;
		}
		
		/// <summary>
		/// The result is not stored back into F_ConditionID; assign it yourself if the object is
		/// reused.
		/// </summary>
		public String DB_Update( )
		{
			return DB_Update(pF_ConditionID,pF_DocID,pF_FieldID,pF_Operator,pF_Value1,pF_Value1Type,pF_Value2,pF_Value2Type,pF_ForeColor,pF_BackColor,pF_FontBold);
		}
		#endregion

		#region 删除定义
		
        public static void DB_Remove(String _ConditionID)
		{
			System.Data.SqlClient.SqlParameter[] spcoll={
				new System.Data.SqlClient.SqlParameter("@ConditionID",_ConditionID)
			};
			DataReader.MSSQL_DB_Remove("SYDocListSQLCond_Remove",spcoll);
		}

		#endregion

		#region 查询定义
		
		public static dtSYDocListSQLCond DB_GetByID(String _ConditionID)
		{
			System.Data.SqlClient.SqlParameter[] spcoll={
				new System.Data.SqlClient.SqlParameter("@ConditionID",_ConditionID)
			};
			return (dtSYDocListSQLCond)DataReader.MSSQL_DB_GetRow(typeof(dtSYDocListSQLCond),"SYDocListSQLCond_GetByID",spcoll);
		}

		/// <summary>
		/// Takes no parameters and returns whatever set the named procedure yields, cast to an
		/// array of this class.
		/// </summary>
		public static dtSYDocListSQLCond[] DB_Get()
		{
			return (dtSYDocListSQLCond[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQLCond),"SYDocListSQLCond_Get");
		}

		/// <summary>
		/// Unlike DB_Update, this passes null strings to SqlParameter unchanged rather than as
		/// DBNull. Operator and FontBold cannot be left out, so every search sends a concrete
		/// number and flag.
		/// </summary>
		public static dtSYDocListSQLCond[] DB_Search(String _ConditionID,String _DocID,String _FieldID,int _Operator,String _Value1,String _Value1Type,String _Value2,String _Value2Type,String _ForeColor,String _BackColor,bool _FontBold)
		{
			System.Data.SqlClient.SqlParameter[] spcoll={
				new System.Data.SqlClient.SqlParameter("@ConditionID",_ConditionID),
				new System.Data.SqlClient.SqlParameter("@DocID",_DocID),
				new System.Data.SqlClient.SqlParameter("@FieldID",_FieldID),
				new System.Data.SqlClient.SqlParameter("@Operator",_Operator),
				new System.Data.SqlClient.SqlParameter("@Value1",_Value1),
				new System.Data.SqlClient.SqlParameter("@Value1Type",_Value1Type),
				new System.Data.SqlClient.SqlParameter("@Value2",_Value2),
				new System.Data.SqlClient.SqlParameter("@Value2Type",_Value2Type),
				new System.Data.SqlClient.SqlParameter("@ForeColor",_ForeColor),
				new System.Data.SqlClient.SqlParameter("@BackColor",_BackColor),
				new System.Data.SqlClient.SqlParameter("@FontBold",_FontBold)
			};
			return (dtSYDocListSQLCond[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQLCond),"SYDocListSQLCond_Search",spcoll);
		}

		#endregion
	}
}
