/*
 * Has the same shape as the condition record: one row of DocID, FieldName, FieldValue, Display and
 * Remarks, filled from a DataRow or sent to the database through DataReader. The instance
 * DB_Update forwards its fields to the static one, which returns @DocID as it stands after the
 * call. DB_Remove, DB_GetByID and DB_Search all work from DocID, with the search also taking the
 * other fields.
 */
using System;
using System.Data;

namespace Bramero.Base.Data
{
	/// <summary>
	/// dtSYDocListSQLDV 的摘要说明.
	/// </summary>
	public sealed class dtSYDocListSQLDV
	{
		/// <summary>
		/// Column names read by the DataRow constructor; a row that lacks any of them makes the
		/// indexer throw.
		/// </summary>
		public const string FName_DocID= "DocID";
		public const string FName_FieldName= "FieldName";
		public const string FName_FieldValue= "FieldValue";
		public const string FName_Display= "Display";
		public const string FName_Remarks= "Remarks";
		
		#region 构造函数

		/// <summary>
		/// Every column is cast straight to string, so each must be a string column or DBNull; a
		/// DBNull column leaves its field null.
		/// </summary>
		public dtSYDocListSQLDV(DataRow Row)
		{
			if(Row[FName_DocID]!=System.DBNull.Value)	pF_DocID=(string)Row[FName_DocID];
			if(Row[FName_FieldName]!=System.DBNull.Value)	pF_FieldName=(string)Row[FName_FieldName];
			if(Row[FName_FieldValue]!=System.DBNull.Value)	pF_FieldValue=(string)Row[FName_FieldValue];
			if(Row[FName_Display]!=System.DBNull.Value)	pF_Display=(string)Row[FName_Display];
			if(Row[FName_Remarks]!=System.DBNull.Value)	pF_Remarks=(string)Row[FName_Remarks];
		}
		
		public dtSYDocListSQLDV()
		{		}
		#endregion

		#region 结构模板区域
		private String pF_DocID;
		public String F_DocID{ set{pF_DocID=value;} get{return pF_DocID;}}
		private String pF_FieldName;
		public String F_FieldName{ set{pF_FieldName=value;} get{return pF_FieldName;}}
		private String pF_FieldValue;
		public String F_FieldValue{ set{pF_FieldValue=value;} get{return pF_FieldValue;}}
		private String pF_Display;
		public String F_Display{ set{pF_Display=value;} get{return pF_Display;}}
		private String pF_Remarks;
		public String F_Remarks{ set{pF_Remarks=value;} get{return pF_Remarks;}} 
		#endregion
		
		#region 更新定义

		public static String DB_Update(String _DocID,String _FieldName,String _FieldValue,String _Display,String _Remarks)
		{
			// Null arguments are turned into DBNull here, as in
			// dtSYDocListSQLCond.DB_Update.
			System.Data.SqlClient.SqlParameter[] spcoll={
				new System.Data.SqlClient.SqlParameter("@DocID",_DocID),
				new System.Data.SqlClient.SqlParameter("@FieldName",_FieldName==null?System.DBNull.Value:(object)_FieldName),
				new System.Data.SqlClient.SqlParameter("@FieldValue",_FieldValue==null?System.DBNull.Value:(object)_FieldValue),
				new System.Data.SqlClient.SqlParameter("@Display",_Display==null?System.DBNull.Value:(object)_Display),
				new System.Data.SqlClient.SqlParameter("@Remarks",_Remarks==null?System.DBNull.Value:(object)_Remarks)
			};
			// DocID is rebuilt as an InputOutput string parameter of size 50 so the update can
			// return it; a null DocID is sent as DBNull.
			spcoll[0]= new System.Data.SqlClient.SqlParameter("@DocID",_DocID);
			// 设置类型
			spcoll[0].Value=_DocID==null?System.DBNull.Value:(object)_DocID;
			spcoll[0].Size=50;
			spcoll[0].Direction=System.Data.ParameterDirection.InputOutput;
			spcoll[0].DbType=System.Data.DbType.String;
			// Returns the @DocID value as it stands after the call, cast to String.
			return (String)DataReader.MSSQL_DB_Update("SYDocListSQLDV_Update",spcoll)["@DocID"].Value;
		}
		
		public String DB_Update( )
		{
			// The returned DocID is not written back into F_DocID.
			return DB_Update(pF_DocID,pF_FieldName,pF_FieldValue,pF_Display,pF_Remarks);
		}
		#endregion

		#region 删除定义
		
        /// <summary>
        /// Removal is keyed by DocID alone; FieldName is not passed.
        /// </summary>
        public static void DB_Remove(String _DocID)
		{
			System.Data.SqlClient.SqlParameter[] spcoll={
				new System.Data.SqlClient.SqlParameter("@DocID",_DocID)
			};
			DataReader.MSSQL_DB_Remove("SYDocListSQLDV_Remove",spcoll);
		}

		#endregion

		#region 查询定义
		
		public static dtSYDocListSQLDV DB_GetByID(String _DocID)
		{
			System.Data.SqlClient.SqlParameter[] spcoll={
				new System.Data.SqlClient.SqlParameter("@DocID",_DocID)
			};
			return (dtSYDocListSQLDV)DataReader.MSSQL_DB_GetRow(typeof(dtSYDocListSQLDV),"SYDocListSQLDV_GetByID",spcoll);
		}

		/// <summary>
		/// Takes no parameters and returns the whole result of the Get procedure, cast to an array
		/// of this class.
		/// </summary>
		public static dtSYDocListSQLDV[] DB_Get()
		{
			return (dtSYDocListSQLDV[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQLDV),"SYDocListSQLDV_Get");
		}

		/// <summary>
		/// Null strings are passed to SqlParameter as they are, not converted to DBNull as
		/// DB_Update does.
		/// </summary>
		public static dtSYDocListSQLDV[] DB_Search(String _DocID,String _FieldName,String _FieldValue,String _Display,String _Remarks)
		{
			System.Data.SqlClient.SqlParameter[] spcoll={
				new System.Data.SqlClient.SqlParameter("@DocID",_DocID),
				new System.Data.SqlClient.SqlParameter("@FieldName",_FieldName),
				new System.Data.SqlClient.SqlParameter("@FieldValue",_FieldValue),
				new System.Data.SqlClient.SqlParameter("@Display",_Display),
				new System.Data.SqlClient.SqlParameter("@Remarks",_Remarks)
			};
			return (dtSYDocListSQLDV[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQLDV),"SYDocListSQLDV_Search",spcoll);
		}

		#endregion
	}
}
