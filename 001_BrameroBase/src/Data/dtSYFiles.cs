/*
 * Turns rows of file records (metadata plus an optional binary image) into typed objects and wraps
 * the SYFiles_* stored procedures that write, read and delete them. Rows come in through the
 * DataRow constructor, which copies each column named by an FName_ constant into a private backing
 * field. Objects go out through the DB_Update and DB_Update2 families, which map null strings and
 * DateTime.MinValue to DBNull, send @FileID2 as an input-output parameter, and return a new object
 * carrying the value read back for it. The read and remove methods pass one key and hand the
 * procedure name, the parameters and, for reads, this type to DataReader. The instance DB_Update
 * and DB_Update2 only forward the current property values to the static versions.
 */
using System;
using System.Data;
using Bramero.Base.Data;
using System.Data.SqlClient;
namespace Bramero.Base.Data
{
	/// <summary>
	/// Holds one file record as plain get/set pairs with no validation, so whatever is set here
	/// reaches the stored procedures unchanged, apart from the null and MinValue mapping done in
	/// the update methods.
	/// </summary>
	public sealed class dtSYFiles
	{
		/// <summary>
		/// Column names the constructor uses to index the DataRow, so each must match a column of
		/// any row turned into this type. Procedure parameter names are separate string literals
		/// further down, so renaming a constant does not rename its parameter.
		/// </summary>
		public const string FName_FileID = "FileID";
		public const string FName_FileName = "FileName";
		public const string FName_FileSize = "FileSize";
		public const string FName_img = "img";
		public const string FName_TableName = "TableName";
		public const string FName_ID = "ID";
		public const string FName_Alt = "Alt";
		public const string FName_FilePath = "FilePath";
		public const string FName_FileID2 = "FileID2";
		public const string FName_CreateDate = "CreateDate";
		public const string FName_Description = "Description";
		public const string FName_CREUSER = "CREUSER";
		public const string FName_FileContentType = "FileContentType";
		public const string FName_ImgWidth = "ImgWidth";
		public const string FName_ImgHeight = "ImgHeight";
		public const string FName_UPDDATE = "UPDDATE";
		public const string FName_UPDUSER = "UPDUSER";
		public const string FName_OrgFileID = "OrgFileID";
		public const string FName_IsPublic = "IsPublic";
		public const string FName_IsSignature = "IsSignature";
		public const string FName_SignatureName = "SignatureName";
		public const string FName_IsSignatureVeryfity = "IsSignatureVeryfity";
		public const string FName_FileBigID = "FileBigID";
		public const string FName_FileSmallID = "FileSmallID";
		public const string FName_HyperLink = "HyperLink";
		public const string FName_RSTATUS = "RSTATUS";
		public const string FName_SourceCode = "SourceCode";
		public const string FName_Description2 = "Description2";
		public const string FName_SourceCode2 = "SourceCode2";
		/// <summary>
		/// A column that is NULL, or is never reached when reading, leaves its field at the type
		/// default: 0, null, false or DateTime.MinValue.
		/// </summary>
		private int pF_FileID;
		private string pF_FileName;
		private int pF_FileSize;
		private byte[] pF_img;
		private string pF_TableName;
		private string pF_ID;
		private string pF_Alt;
		private string pF_FilePath;
		private string pF_FileID2;
		private DateTime pF_CreateDate;
		private string pF_Description;
		private string pF_CREUSER;
		private string pF_FileContentType;
		private int pF_ImgWidth;
		private int pF_ImgHeight;
		private DateTime pF_UPDDATE;
		private string pF_UPDUSER;
		private string pF_OrgFileID;
		private bool pF_IsPublic;
		private bool pF_IsSignature;
		private string pF_SignatureName;
		private bool pF_IsSignatureVeryfity;
		private string pF_FileBigID;
		private string pF_FileSmallID;
		private string pF_HyperLink;
		private int pF_RSTATUS;
		private string pF_SourceCode;
		private string pF_Description2;
		private string pF_SourceCode2;
		/// <summary>
		/// Copies one DataRow into the fields. Columns FileID through OrgFileID are read outside
		/// any try block, so a missing column or a value that fails to cast or parse throws out of
		/// the constructor.
		/// </summary>
		public dtSYFiles(DataRow Row)
		{
			if (Row[FName_FileID] != System.DBNull.Value)
			{
				// Goes through the string form, so any value whose ToString is a plain integer
				// works: an Int32 42 becomes "42" and then 42.
				pF_FileID = int.Parse(Row[FName_FileID].ToString());
			}
			if (Row[FName_FileName] != System.DBNull.Value)
			{
				// A direct cast, so the column must hold a string; any other stored type throws
				// InvalidCastException.
				pF_FileName = (string) Row[FName_FileName];
			}
			if (Row[FName_FileSize] != System.DBNull.Value)
			{
				pF_FileSize = int.Parse(Row[FName_FileSize].ToString());
			}
			if (Row[FName_img] != System.DBNull.Value)
			{
				// Keeps the same array object the row holds, not a copy, so changing its bytes
				// later also changes the row's value.
				pF_img = (byte[]) Row[FName_img];
			}
			if (Row[FName_TableName] != System.DBNull.Value)
			{
				pF_TableName = (string) Row[FName_TableName];
			}
			if (Row[FName_ID] != System.DBNull.Value)
			{
				pF_ID = (string) Row[FName_ID];
			}
			if (Row[FName_Alt] != System.DBNull.Value)
			{
				pF_Alt = (string) Row[FName_Alt];
			}
			if (Row[FName_FilePath] != System.DBNull.Value)
			{
				pF_FilePath = (string) Row[FName_FilePath];
			}
			if (Row[FName_FileID2] != System.DBNull.Value)
			{
				pF_FileID2 = (string) Row[FName_FileID2];
			}
			if (Row[FName_CreateDate] != System.DBNull.Value)
			{
				// Round-trips through ToString and DateTime.Parse under the current culture, so
				// only what the default format shows survives; the default format has no
				// fractional seconds.
				pF_CreateDate = DateTime.Parse(Row[FName_CreateDate].ToString());
			}
			if (Row[FName_Description] != System.DBNull.Value)
			{
				pF_Description = (string) Row[FName_Description];
			}
			if (Row[FName_CREUSER] != System.DBNull.Value)
			{
				pF_CREUSER = (string) Row[FName_CREUSER];
			}
			if (Row[FName_FileContentType] != System.DBNull.Value)
			{
				pF_FileContentType = (string) Row[FName_FileContentType];
			}
			if (Row[FName_ImgWidth] != System.DBNull.Value)
			{
				pF_ImgWidth = int.Parse(Row[FName_ImgWidth].ToString());
			}
			if (Row[FName_ImgHeight] != System.DBNull.Value)
			{
				pF_ImgHeight = int.Parse(Row[FName_ImgHeight].ToString());
			}
			if (Row[FName_UPDDATE] != System.DBNull.Value)
			{
				pF_UPDDATE = DateTime.Parse(Row[FName_UPDDATE].ToString());
			}
			if (Row[FName_UPDUSER] != System.DBNull.Value)
			{
				pF_UPDUSER = (string) Row[FName_UPDUSER];
			}
			if (Row[FName_OrgFileID] != System.DBNull.Value)
			{
				pF_OrgFileID = (string) Row[FName_OrgFileID];
			}
			// Columns from IsPublic onward are optional. If one is missing or fails to parse, the
			// exception is caught, reading stops there, and that field and every later one in this
			// block keep their defaults.
			try
			{
				if (Row[FName_IsPublic] != System.DBNull.Value)
				{
					// A bit column gives a Boolean whose ToString is "True", which parses to true.
					// An integer 1 would give "1", which bool.Parse rejects, ending the try block
					// at this point.
					pF_IsPublic = bool.Parse(Row[FName_IsPublic].ToString());
				}
				if (Row[FName_IsSignature] != System.DBNull.Value)
				{
					pF_IsSignature = bool.Parse(Row[FName_IsSignature].ToString());
				}
				if (Row[FName_SignatureName] != System.DBNull.Value)
				{
					pF_SignatureName = (string) Row[FName_SignatureName];
				}
				if (Row[FName_IsSignatureVeryfity] != System.DBNull.Value)
				{
					pF_IsSignatureVeryfity = bool.Parse(Row[FName_IsSignatureVeryfity].ToString());
				}
				if (Row[FName_FileBigID] != System.DBNull.Value)
				{
					pF_FileBigID = (string) Row[FName_FileBigID];
				}
				if (Row[FName_FileSmallID] != System.DBNull.Value)
				{
					pF_FileSmallID = (string) Row[FName_FileSmallID];
				}
				if (Row[FName_HyperLink] != System.DBNull.Value)
				{
					pF_HyperLink = (string) Row[FName_HyperLink];
				}
				if (Row[FName_RSTATUS] != System.DBNull.Value)
				{
					// Same string-to-int path as FileID, but a failure here only skips RSTATUS and
					// the three fields after it.
					pF_RSTATUS = int.Parse(Row[FName_RSTATUS].ToString());
				}
				if (Row[FName_SourceCode] != System.DBNull.Value)
				{
					pF_SourceCode = (string) Row[FName_SourceCode];
				}
				if (Row[FName_Description2] != System.DBNull.Value)
				{
					pF_Description2 = (string) Row[FName_Description2];
				}
				if (Row[FName_SourceCode2] != System.DBNull.Value)
				{
					pF_SourceCode2 = (string) Row[FName_SourceCode2];
				}
			}
			catch (Exception ex)
			{
			}
		}
		/// <summary>
		/// Leaves every field at its default; the update methods create their result objects
		/// through it and then fill them with object initializers.
		/// </summary>
		public dtSYFiles()
		{
		}
		/// <summary>
		/// Held as an int, while DB_Remove and DB_GetByID take the key as a string, so callers
		/// convert it themselves.
		/// </summary>
		public int F_FileID
		{
			get
			{
				return this.pF_FileID;
			}
			set
			{
				this.pF_FileID = value;
			}
		}
		public string F_FileName
		{
			get
			{
				return this.pF_FileName;
			}
			set
			{
				this.pF_FileName = value;
			}
		}
		public int F_FileSize
		{
			get
			{
				return this.pF_FileSize;
			}
			set
			{
				this.pF_FileSize = value;
			}
		}
		/// <summary>
		/// Returns and stores the array reference itself, so callers share the buffer with this
		/// object.
		/// </summary>
		public byte[] F_img
		{
			get
			{
				return this.pF_img;
			}
			set
			{
				this.pF_img = value;
			}
		}
		public string F_TableName
		{
			get
			{
				return this.pF_TableName;
			}
			set
			{
				this.pF_TableName = value;
			}
		}
		public string F_ID
		{
			get
			{
				return this.pF_ID;
			}
			set
			{
				this.pF_ID = value;
			}
		}
		public string F_Alt
		{
			get
			{
				return this.pF_Alt;
			}
			set
			{
				this.pF_Alt = value;
			}
		}
		public string F_FilePath
		{
			get
			{
				return this.pF_FilePath;
			}
			set
			{
				this.pF_FilePath = value;
			}
		}
		/// <summary>
		/// The key the *2 methods work with. The update methods set it only on the object they
		/// return, from the value the procedure writes back, never on the object they are called
		/// on.
		/// </summary>
		public string F_FileID2
		{
			get
			{
				return this.pF_FileID2;
			}
			set
			{
				this.pF_FileID2 = value;
			}
		}
		/// <summary>
		/// DateTime.MinValue here, for example on an object from the parameterless constructor, is
		/// sent to the procedures as NULL by the update methods.
		/// </summary>
		public DateTime F_CreateDate
		{
			get
			{
				return this.pF_CreateDate;
			}
			set
			{
				this.pF_CreateDate = value;
			}
		}
		public string F_Description
		{
			get
			{
				return this.pF_Description;
			}
			set
			{
				this.pF_Description = value;
			}
		}
		public string F_CREUSER
		{
			get
			{
				return this.pF_CREUSER;
			}
			set
			{
				this.pF_CREUSER = value;
			}
		}
		public string F_FileContentType
		{
			get
			{
				return this.pF_FileContentType;
			}
			set
			{
				this.pF_FileContentType = value;
			}
		}
		public int F_ImgWidth
		{
			get
			{
				return this.pF_ImgWidth;
			}
			set
			{
				this.pF_ImgWidth = value;
			}
		}
		public int F_ImgHeight
		{
			get
			{
				return this.pF_ImgHeight;
			}
			set
			{
				this.pF_ImgHeight = value;
			}
		}
		public DateTime F_UPDDATE
		{
			get
			{
				return this.pF_UPDDATE;
			}
			set
			{
				this.pF_UPDDATE = value;
			}
		}
		public string F_UPDUSER
		{
			get
			{
				return this.pF_UPDUSER;
			}
			set
			{
				this.pF_UPDUSER = value;
			}
		}
		public string F_OrgFileID
		{
			get
			{
				return this.pF_OrgFileID;
			}
			set
			{
				this.pF_OrgFileID = value;
			}
		}
		/// <summary>
		/// Booleans have no unset state: false is sent as false, never as NULL.
		/// </summary>
		public bool F_IsPublic
		{
			get
			{
				return this.pF_IsPublic;
			}
			set
			{
				this.pF_IsPublic = value;
			}
		}
		public bool F_IsSignature
		{
			get
			{
				return this.pF_IsSignature;
			}
			set
			{
				this.pF_IsSignature = value;
			}
		}
		public string F_SignatureName
		{
			get
			{
				return this.pF_SignatureName;
			}
			set
			{
				this.pF_SignatureName = value;
			}
		}
		public bool F_IsSignatureVeryfity
		{
			get
			{
				return this.pF_IsSignatureVeryfity;
			}
			set
			{
				this.pF_IsSignatureVeryfity = value;
			}
		}
		public string F_FileBigID
		{
			get
			{
				return this.pF_FileBigID;
			}
			set
			{
				this.pF_FileBigID = value;
			}
		}
		public string F_FileSmallID
		{
			get
			{
				return this.pF_FileSmallID;
			}
			set
			{
				this.pF_FileSmallID = value;
			}
		}
		public string F_HyperLink
		{
			get
			{
				return this.pF_HyperLink;
			}
			set
			{
				this.pF_HyperLink = value;
			}
		}
		/// <summary>
		/// Ints are always sent as their value, so an unset 0 reaches the procedure as 0, not NULL.
		/// </summary>
		public int F_RSTATUS
		{
			get
			{
				return this.pF_RSTATUS;
			}
			set
			{
				this.pF_RSTATUS = value;
			}
		}
		public string F_SourceCode
		{
			get
			{
				return this.pF_SourceCode;
			}
			set
			{
				this.pF_SourceCode = value;
			}
		}
		public string F_Description2
		{
			get
			{
				return this.pF_Description2;
			}
			set
			{
				this.pF_Description2 = value;
			}
		}
		public string F_SourceCode2
		{
			get
			{
				return this.pF_SourceCode2;
			}
			set
			{
				this.pF_SourceCode2 = value;
			}
		}


		/// <summary> 自動產生的資料更新方法，若資料不存在則新增
		/// </summary>
		public static dtSYFiles DB_Update(int _FileID, string _FileName, int _FileSize, byte[] _img, string _TableName, string _ID, string _Alt, string _FilePath, string _FileID2, DateTime _CreateDate, string _Description, string _CREUSER, string _FileContentType, int _ImgWidth, int _ImgHeight, DateTime _UPDDATE, string _UPDUSER, string _OrgFileID, bool _IsPublic, bool _IsSignature, string _SignatureName, bool _IsSignatureVeryfity, string _FileBigID, string _FileSmallID, string _HyperLink, int _RSTATUS, string _SourceCode, string _Description2, string _SourceCode2) {
			// Built by hand rather than with the (name, value) constructor because it must be
			// InputOutput: the procedure receives the caller's FileID2 and can write a key back
			// into the same parameter.
			SqlParameter __FileID2 = new SqlParameter();
			__FileID2.ParameterName = "@FileID2";
			__FileID2.Value = _FileID2;
			__FileID2.Direction = ParameterDirection.InputOutput;
			__FileID2.DbType = DbType.String;
			// Reserves room for a returned value of up to 50 characters.
			__FileID2.Size = 50;
			
			// Strings from FileName to SignatureName and the two dates go through null or MinValue
			// checks into DBNull. The ints, bools, _img and the strings from FileBigID on are
			// passed as they are; a C# null among those is not turned into DBNull, so ADO.NET
			// treats that parameter as not supplied. _FileID is not sent at all here; it only
			// comes back on the result.
			SqlParameter[] objParms = new SqlParameter[] {
				__FileID2,
				new SqlParameter("@FileName", _FileName==null?(object)System.DBNull.Value:_FileName),
				new SqlParameter("@FileSize", _FileSize),
				new SqlParameter("@img", _img),
				new SqlParameter("@TableName", _TableName==null?(object)System.DBNull.Value:_TableName),
				new SqlParameter("@ID", _ID==null?(object)System.DBNull.Value:_ID),
				new SqlParameter("@Alt", _Alt==null?(object)System.DBNull.Value:_Alt),
				new SqlParameter("@FilePath", _FilePath==null?(object)System.DBNull.Value:_FilePath),
				new SqlParameter("@CreateDate", _CreateDate==DateTime.MinValue?(object)System.DBNull.Value:_CreateDate),
				new SqlParameter("@Description", _Description==null?(object)System.DBNull.Value:_Description),
				new SqlParameter("@CREUSER", _CREUSER==null?(object)System.DBNull.Value:_CREUSER),
				new SqlParameter("@FileContentType", _FileContentType==null?(object)System.DBNull.Value:_FileContentType),
				new SqlParameter("@ImgWidth", _ImgWidth),
				new SqlParameter("@ImgHeight", _ImgHeight),
				new SqlParameter("@UPDDATE", _UPDDATE==DateTime.MinValue?(object)System.DBNull.Value:_UPDDATE),
				new SqlParameter("@UPDUSER", _UPDUSER==null?(object)System.DBNull.Value:_UPDUSER),
				new SqlParameter("@OrgFileID", _OrgFileID==null?(object)System.DBNull.Value:_OrgFileID),
				new SqlParameter("@IsPublic", _IsPublic),
				new SqlParameter("@IsSignature", _IsSignature),
				new SqlParameter("@SignatureName", _SignatureName==null?(object)System.DBNull.Value:_SignatureName),
				new SqlParameter("@IsSignatureVeryfity", _IsSignatureVeryfity),
				new SqlParameter("@FileBigID", _FileBigID),
				new SqlParameter("@FileSmallID", _FileSmallID),
				new SqlParameter("@HyperLink", _HyperLink),
				new SqlParameter("@RSTATUS", _RSTATUS),
				new SqlParameter("@SourceCode", _SourceCode),
				new SqlParameter("@Description2", _Description2),
				new SqlParameter("@SourceCode2", _SourceCode2)
				};
			// The returned collection is read below for the output value of @FileID2.
			SqlParameterCollection Param = DataReader.MSSQL_DB_Update("SYFiles_Update", objParms);
			// A new object is returned rather than this one being updated. FileID2 comes from the
			// procedure; every other property is the argument passed in. The cast to string throws
			// InvalidCastException if the procedure leaves @FileID2 NULL, because the value then
			// comes back as DBNull.
			return new dtSYFiles() {
				F_FileID = _FileID,
				F_FileName = _FileName,
				F_FileSize = _FileSize,
				F_img = _img,
				F_TableName = _TableName,
				F_ID = _ID,
				F_Alt = _Alt,
				F_FilePath = _FilePath,
				F_FileID2 = (string)Param["@FileID2"].Value,
				F_CreateDate = _CreateDate,
				F_Description = _Description,
				F_CREUSER = _CREUSER,
				F_FileContentType = _FileContentType,
				F_ImgWidth = _ImgWidth,
				F_ImgHeight = _ImgHeight,
				F_UPDDATE = _UPDDATE,
				F_UPDUSER = _UPDUSER,
				F_OrgFileID = _OrgFileID,
				F_IsPublic = _IsPublic,
				F_IsSignature = _IsSignature,
				F_SignatureName = _SignatureName,
				F_IsSignatureVeryfity = _IsSignatureVeryfity,
				F_FileBigID = _FileBigID,
				F_FileSmallID = _FileSmallID,
				F_HyperLink = _HyperLink,
				F_RSTATUS = _RSTATUS,
				F_SourceCode = _SourceCode,
				F_Description2 = _Description2,
				F_SourceCode2 = _SourceCode2
			};
		}


		/// <summary> 自動產生的資料更新方法，若資料不存在則新增
		/// </summary>
		public dtSYFiles DB_Update() {
			// Forwards every current property in declaration order. This object is left unchanged,
			// so the caller must keep the returned object to see the FileID2 set by the procedure.
			return DB_Update(F_FileID, F_FileName, F_FileSize, F_img, F_TableName, F_ID, F_Alt, F_FilePath, F_FileID2, F_CreateDate, F_Description, F_CREUSER, F_FileContentType, F_ImgWidth, F_ImgHeight, F_UPDDATE, F_UPDUSER, F_OrgFileID, F_IsPublic, F_IsSignature, F_SignatureName, F_IsSignatureVeryfity, F_FileBigID, F_FileSmallID, F_HyperLink, F_RSTATUS, F_SourceCode, F_Description2, F_SourceCode2);
		}


		/// <summary> 自動產生的刪除方法
		/// </summary>
		public static void DB_Remove(string _FileID) {
			// The single key is sent as a string under @FileID; null is not mapped to DBNull here.
			SqlParameter[] objParms = new SqlParameter[] {
				new SqlParameter("@FileID", _FileID),
				};
			// Returns nothing, so the caller cannot tell from this method whether a row matched.
			DataReader.MSSQL_DB_Remove("SYFiles_Remove", objParms);
		}


		/// <summary> 自動產生的查詢方法
		/// </summary>
		public static dtSYFiles DB_GetByID(string _FileID) {
			SqlParameter[] objParms = new SqlParameter[] {
				new SqlParameter("@FileID", _FileID),
				};
			// The direct cast means whatever DataReader returns must be a dtSYFiles or null; any
			// other object throws InvalidCastException.
			return (dtSYFiles) DataReader.MSSQL_DB_GetRow(typeof(dtSYFiles), "SYFiles_GetByID", objParms);
		}


		/// <summary> 自動產生才查詢方法
		/// </summary>
		public static dtSYFiles[] DB_Get() {
			// An empty array, so SYFiles_Get is called with no arguments at all.
			SqlParameter[] objParms = new SqlParameter[] {
				};
			// The result must be a dtSYFiles array for the cast to succeed.
			return (dtSYFiles[]) DataReader.MSSQL_DB_Get(typeof(dtSYFiles), "SYFiles_Get", objParms);
		}


		/// <summary> 依資料表名稱查詢的方法
		/// </summary>
		public static dtSYFiles[] DB_GetByTableName(string _TableName) {
			// Unlike the update methods, a null _TableName is passed as null rather than DBNull,
			// so the parameter counts as not supplied.
			SqlParameter[] objParms = new SqlParameter[] {
				new SqlParameter("@TableName", _TableName),
				};
			return (dtSYFiles[]) DataReader.MSSQL_DB_Get(typeof(dtSYFiles), "SYFiles_GetByTableName", objParms);
		}







		/// <summary> 自動產生的資料更新方法2，若資料不存在則新增
		/// </summary>
		public static dtSYFiles DB_Update2(string _FileID2, string _FileName, int _FileSize, string _FileContentType, byte[] _img, string _TableName, string _ID, string _Alt, string _Description, string _FilePath, int _FileID, string _CREUSER, int _ImgWidth, int _ImgHeight, DateTime _UPDDATE, string _UPDUSER, string _OrgFileID, bool _IsPublic, bool _IsSignature, string _SignatureName, bool _IsSignatureVeryfity, string _FileBigID, string _FileSmallID, string _HyperLink, int _RSTATUS, string _SourceCode, string _Description2, string _SourceCode2) {
			// Arguments come in a different order from DB_Update: FileID2 first, FileContentType
			// fourth, FileID eleventh. Many neighbours share a type (several strings, several
			// ints), so swapping two still compiles; match positions by name when calling. Unlike
			// DB_Update, @FileID is sent and @CreateDate is not.
			SqlParameter __FileID2 = new SqlParameter();
			__FileID2.ParameterName = "@FileID2";
			__FileID2.Value = _FileID2;
			__FileID2.Direction = ParameterDirection.InputOutput;
			__FileID2.DbType = DbType.String;
			__FileID2.Size = 50;

			// Both branches below assign this, so it is never null when the result is built.
			SqlParameterCollection Param = null;
			// With no image, the @Img parameter is left out of the list entirely, so no image
			// value is sent for this call.
			if (_img == null) {
			    SqlParameter[] objParms = new SqlParameter[] {
				    __FileID2,
				    new SqlParameter("@FileName", _FileName==null?(object)System.DBNull.Value:_FileName),
				    new SqlParameter("@FileSize", _FileSize),
				    new SqlParameter("@FileContentType", _FileContentType==null?(object)System.DBNull.Value:_FileContentType),
				    new SqlParameter("@TableName", _TableName==null?(object)System.DBNull.Value:_TableName),
				    new SqlParameter("@ID", _ID==null?(object)System.DBNull.Value:_ID),
				    new SqlParameter("@Alt", _Alt==null?(object)System.DBNull.Value:_Alt),
				    new SqlParameter("@Description", _Description==null?(object)System.DBNull.Value:_Description),
				    new SqlParameter("@FilePath", _FilePath==null?(object)System.DBNull.Value:_FilePath),
				    new SqlParameter("@FileID", _FileID),
				    new SqlParameter("@CREUSER", _CREUSER==null?(object)System.DBNull.Value:_CREUSER),
				    new SqlParameter("@ImgWidth", _ImgWidth),
				    new SqlParameter("@ImgHeight", _ImgHeight),
				    new SqlParameter("@UPDDATE", _UPDDATE==DateTime.MinValue?(object)System.DBNull.Value:_UPDDATE),
				    new SqlParameter("@UPDUSER", _UPDUSER==null?(object)System.DBNull.Value:_UPDUSER),
				    new SqlParameter("@OrgFileID", _OrgFileID==null?(object)System.DBNull.Value:_OrgFileID),
				    new SqlParameter("@IsPublic", _IsPublic),
				    new SqlParameter("@IsSignature", _IsSignature),
				    new SqlParameter("@SignatureName", _SignatureName==null?(object)System.DBNull.Value:_SignatureName),
				    new SqlParameter("@IsSignatureVeryfity", _IsSignatureVeryfity),
				    new SqlParameter("@FileBigID", _FileBigID),
				    new SqlParameter("@FileSmallID", _FileSmallID),
				    new SqlParameter("@HyperLink", _HyperLink),
				    new SqlParameter("@RSTATUS", _RSTATUS),
				    new SqlParameter("@SourceCode", _SourceCode),
				    new SqlParameter("@Description2", _Description2),
				    new SqlParameter("@SourceCode2", _SourceCode2)
				    };
				// Both branches call the same procedure and differ only in whether @Img is
				// present.
				Param = DataReader.MSSQL_DB_Update("SYFiles_Update2", objParms);
			} else {
			    // Here _img is non-null, so @Img carries its bytes; its position after
			    // @FileContentType does not matter because parameters are matched by name.
			    SqlParameter[] objParms = new SqlParameter[] {
				    __FileID2,
				    new SqlParameter("@FileName", _FileName==null?(object)System.DBNull.Value:_FileName),
				    new SqlParameter("@FileSize", _FileSize),
				    new SqlParameter("@FileContentType", _FileContentType==null?(object)System.DBNull.Value:_FileContentType),
				    new SqlParameter("@Img", _img==null?(object)System.DBNull.Value:_img),
				    new SqlParameter("@TableName", _TableName==null?(object)System.DBNull.Value:_TableName),
				    new SqlParameter("@ID", _ID==null?(object)System.DBNull.Value:_ID),
				    new SqlParameter("@Alt", _Alt==null?(object)System.DBNull.Value:_Alt),
				    new SqlParameter("@Description", _Description==null?(object)System.DBNull.Value:_Description),
				    new SqlParameter("@FilePath", _FilePath==null?(object)System.DBNull.Value:_FilePath),
				    new SqlParameter("@FileID", _FileID),
				    new SqlParameter("@CREUSER", _CREUSER==null?(object)System.DBNull.Value:_CREUSER),
				    new SqlParameter("@ImgWidth", _ImgWidth),
				    new SqlParameter("@ImgHeight", _ImgHeight),
				    new SqlParameter("@UPDDATE", _UPDDATE==DateTime.MinValue?(object)System.DBNull.Value:_UPDDATE),
				    new SqlParameter("@UPDUSER", _UPDUSER==null?(object)System.DBNull.Value:_UPDUSER),
				    new SqlParameter("@OrgFileID", _OrgFileID==null?(object)System.DBNull.Value:_OrgFileID),
				    new SqlParameter("@IsPublic", _IsPublic),
				    new SqlParameter("@IsSignature", _IsSignature),
				    new SqlParameter("@SignatureName", _SignatureName==null?(object)System.DBNull.Value:_SignatureName),
				    new SqlParameter("@IsSignatureVeryfity", _IsSignatureVeryfity),
				    new SqlParameter("@FileBigID", _FileBigID),
				    new SqlParameter("@FileSmallID", _FileSmallID),
				    new SqlParameter("@HyperLink", _HyperLink),
				    new SqlParameter("@RSTATUS", _RSTATUS),
				    new SqlParameter("@SourceCode", _SourceCode),
				    new SqlParameter("@Description2", _Description2),
				    new SqlParameter("@SourceCode2", _SourceCode2)
				    };
				Param = DataReader.MSSQL_DB_Update("SYFiles_Update2", objParms);
			}
			// As in DB_Update, FileID2 comes from the output parameter and throws
			// InvalidCastException if the procedure left it NULL; the other properties set here
			// come from the arguments.
			return new dtSYFiles() {
				F_FileID2 = (string)Param["@FileID2"].Value,
				F_FileName = _FileName,
				F_FileSize = _FileSize,
				F_FileContentType = _FileContentType,
				F_img = _img,
				F_TableName = _TableName,
				F_ID = _ID,
				F_Alt = _Alt,
				F_Description = _Description,
				F_FilePath = _FilePath,
				F_FileID = _FileID,
				F_CREUSER = _CREUSER,
				F_ImgWidth = _ImgWidth,
				F_ImgHeight = _ImgHeight,
				F_OrgFileID = _OrgFileID,
				F_FileBigID = _FileBigID,
				F_FileSmallID = _FileSmallID,
				F_HyperLink = _HyperLink,
				F_RSTATUS = _RSTATUS,
				F_SourceCode = _SourceCode,
				F_Description2 = _Description2,
				F_SourceCode2 = _SourceCode2
			};
		}


		/// <summary> 自動產生的資料更新方法2，若資料不存在則新增
		/// </summary>
		public static dtSYFiles DB_Update2(string _FileID2, string _FileName, int _FileSize, string _FileContentType, byte[] _img, string _TableName, string _ID, string _Alt, string _Description, string _FilePath, int _FileID, string _CREUSER, int _ImgWidth, int _ImgHeight, DateTime _UPDDATE, string _UPDUSER, string _OrgFileID, bool _IsPublic, bool _IsSignature, string _SignatureName, bool _IsSignatureVeryfity) {
			// Shorter overload for the same SYFiles_Update2 procedure. Its parameter list stops at
			// @IsSignatureVeryfity, so FileBigID through SourceCode2 are neither sent nor set on
			// the result. The two overloads differ only in parameter count, which is how the
			// compiler picks between them.
			SqlParameter __FileID2 = new SqlParameter();
			__FileID2.ParameterName = "@FileID2";
			__FileID2.Value = _FileID2;
			__FileID2.Direction = ParameterDirection.InputOutput;
			__FileID2.DbType = DbType.String;
			__FileID2.Size = 50;

			SqlParameterCollection Param = null;
			// Same split as the longer overload: with no image, @Img is omitted.
			if (_img == null) {
			    SqlParameter[] objParms = new SqlParameter[] {
				    __FileID2,
				    new SqlParameter("@FileName", _FileName==null?(object)System.DBNull.Value:_FileName),
				    new SqlParameter("@FileSize", _FileSize),
				    new SqlParameter("@FileContentType", _FileContentType==null?(object)System.DBNull.Value:_FileContentType),
				    new SqlParameter("@TableName", _TableName==null?(object)System.DBNull.Value:_TableName),
				    new SqlParameter("@ID", _ID==null?(object)System.DBNull.Value:_ID),
				    new SqlParameter("@Alt", _Alt==null?(object)System.DBNull.Value:_Alt),
				    new SqlParameter("@Description", _Description==null?(object)System.DBNull.Value:_Description),
				    new SqlParameter("@FilePath", _FilePath==null?(object)System.DBNull.Value:_FilePath),
				    new SqlParameter("@FileID", _FileID),
				    new SqlParameter("@CREUSER", _CREUSER==null?(object)System.DBNull.Value:_CREUSER),
				    new SqlParameter("@ImgWidth", _ImgWidth),
				    new SqlParameter("@ImgHeight", _ImgHeight),
				    new SqlParameter("@UPDDATE", _UPDDATE==DateTime.MinValue?(object)System.DBNull.Value:_UPDDATE),
				    new SqlParameter("@UPDUSER", _UPDUSER==null?(object)System.DBNull.Value:_UPDUSER),
				    new SqlParameter("@OrgFileID", _OrgFileID==null?(object)System.DBNull.Value:_OrgFileID),
				    new SqlParameter("@IsPublic", _IsPublic),
				    new SqlParameter("@IsSignature", _IsSignature),
				    new SqlParameter("@SignatureName", _SignatureName==null?(object)System.DBNull.Value:_SignatureName),
				    new SqlParameter("@IsSignatureVeryfity", _IsSignatureVeryfity)
				    };
				// @FileID2 is the same InputOutput object, so its written-back value is read from
				// the returned collection below.
				Param = DataReader.MSSQL_DB_Update("SYFiles_Update2", objParms);
			} else {
			    SqlParameter[] objParms = new SqlParameter[] {
				    __FileID2,
				    new SqlParameter("@FileName", _FileName==null?(object)System.DBNull.Value:_FileName),
				    new SqlParameter("@FileSize", _FileSize),
				    new SqlParameter("@FileContentType", _FileContentType==null?(object)System.DBNull.Value:_FileContentType),
				    new SqlParameter("@Img", _img==null?(object)System.DBNull.Value:_img),
				    new SqlParameter("@TableName", _TableName==null?(object)System.DBNull.Value:_TableName),
				    new SqlParameter("@ID", _ID==null?(object)System.DBNull.Value:_ID),
				    new SqlParameter("@Alt", _Alt==null?(object)System.DBNull.Value:_Alt),
				    new SqlParameter("@Description", _Description==null?(object)System.DBNull.Value:_Description),
				    new SqlParameter("@FilePath", _FilePath==null?(object)System.DBNull.Value:_FilePath),
				    new SqlParameter("@FileID", _FileID),
				    new SqlParameter("@CREUSER", _CREUSER==null?(object)System.DBNull.Value:_CREUSER),
				    new SqlParameter("@ImgWidth", _ImgWidth),
				    new SqlParameter("@ImgHeight", _ImgHeight),
				    new SqlParameter("@UPDDATE", _UPDDATE==DateTime.MinValue?(object)System.DBNull.Value:_UPDDATE),
				    new SqlParameter("@UPDUSER", _UPDUSER==null?(object)System.DBNull.Value:_UPDUSER),
				    new SqlParameter("@OrgFileID", _OrgFileID==null?(object)System.DBNull.Value:_OrgFileID),
				    new SqlParameter("@IsPublic", _IsPublic),
				    new SqlParameter("@IsSignature", _IsSignature),
				    new SqlParameter("@SignatureName", _SignatureName==null?(object)System.DBNull.Value:_SignatureName),
				    new SqlParameter("@IsSignatureVeryfity", _IsSignatureVeryfity)
				    };
				Param = DataReader.MSSQL_DB_Update("SYFiles_Update2", objParms);
			}
			// The result holds the returned FileID2 and the passed values listed here; properties
			// not assigned keep their defaults from the parameterless constructor.
			return new dtSYFiles() {
				F_FileID2 = (string)Param["@FileID2"].Value,
				F_FileName = _FileName,
				F_FileSize = _FileSize,
				F_FileContentType = _FileContentType,
				F_img = _img,
				F_TableName = _TableName,
				F_ID = _ID,
				F_Alt = _Alt,
				F_Description = _Description,
				F_FilePath = _FilePath,
				F_FileID = _FileID,
				F_CREUSER = _CREUSER,
				F_ImgWidth = _ImgWidth,
				F_ImgHeight = _ImgHeight,
				F_OrgFileID = _OrgFileID
			};
		}


		/// <summary> 自動產生的刪除方法2
		/// </summary>
		public static void DB_Remove2(string _FileID2) {
			// Deletes by the string key FileID2 instead of FileID, through SYFiles_Remove2.
			SqlParameter[] objParms = new SqlParameter[] {
				new SqlParameter("@FileID2", _FileID2),
				};
			DataReader.MSSQL_DB_Remove("SYFiles_Remove2", objParms);
		}


		/// <summary> 自動產生的查詢方法2
		/// </summary>
		public static dtSYFiles DB_GetByID2(string _FileID2) {
			SqlParameter[] objParms = new SqlParameter[] {
				new SqlParameter("@FileID2", _FileID2),
				};
			// Same lookup and cast rules as DB_GetByID, keyed by FileID2.
			return (dtSYFiles) DataReader.MSSQL_DB_GetRow(typeof(dtSYFiles), "SYFiles_GetByID2", objParms);
		}


		/// <summary> 自動產生的查詢方法2 -- 查詢資料但不包括影像資料(img)欄位的資料以便加速查詢速度
		/// </summary>
		public static dtSYFiles DB_GetByID2WithoutData(string _FileID2) {
			SqlParameter[] objParms = new SqlParameter[] {
				new SqlParameter("@FileID2", _FileID2),
				};
			// Same call shape and cast as DB_GetByID2, against the SYFiles_GetByID2WithoutData
			// procedure.
			return (dtSYFiles) DataReader.MSSQL_DB_GetRow(typeof(dtSYFiles), "SYFiles_GetByID2WithoutData", objParms);
		}


		/// <summary> 以目前的欄位值呼叫資料更新方法2
		/// </summary>
		public dtSYFiles DB_Update2() {
			// Forwards the current properties to the longer DB_Update2 overload. If F_img is null,
			// for example on an object whose image was never loaded, the branch without @Img is
			// taken. This object is left unchanged; use the returned one.
			return DB_Update2(F_FileID2, F_FileName, F_FileSize, F_FileContentType, F_img, F_TableName, F_ID, F_Alt, F_Description, F_FilePath, F_FileID, F_CREUSER, F_ImgWidth, F_ImgHeight, F_UPDDATE, F_UPDUSER, F_OrgFileID, F_IsPublic, F_IsSignature, F_SignatureName, F_IsSignatureVeryfity, F_FileBigID, F_FileSmallID, F_HyperLink, F_RSTATUS, F_SourceCode, F_Description2, F_SourceCode2);
		}
	}
}
