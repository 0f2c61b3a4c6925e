/*
 * Maps rows of the SYMenus table, keyed by ModuleName plus MenuKey, to one object per row and runs
 * the table's stored procedures through the DataReader helper. The DataRow constructor turns one
 * result row into an instance. The read methods return either a single instance or an array cast
 * from the helper's result, and DB_GetVisibleMenusForUser and DB_GetAccess work on a raw DataTable
 * instead. DB_Update sends every field and builds its result from its own arguments plus the two
 * keys the procedure returns. No state is shared between calls: each static method makes one
 * helper call, and the instance DB_Update only forwards the current property values.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web.SessionState;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;

//------------------------------------- Local Classes   -------------------------

namespace Bramero.Base.Data
{
    /// <summary>Summary description for TABLE SYMenus
    /// FIELDS: 
    /// 			ModuleName=>System.String
    /// 			MenuKey=>System.String
    /// 			MenuCaption=>System.String
    /// 			MenuToolTip=>System.String
    /// 			IsGroup=>System.Boolean
    /// 			IsVisible=>System.Boolean
    /// 			GroupKey=>System.String
    /// 			IconKey=>System.String
    /// 			DisableInsert=>System.Boolean
    /// 			DisableEdit=>System.Boolean
    /// 			DisableDelete=>System.Boolean
    /// 			HTTPLink=>System.String
    /// 			ActionName=>System.String
    /// 			Orders=>System.Int32
    /// 			ToolTip=>System.String
    ///
    /// PRIMARY KEY: ModuleName,MenuKey
    ///</summary>
    public sealed class dtSYMenus
    {
        /// <summary>
        /// Column names the DataRow constructor indexes. A row handed to it that lacks any of these
        /// fifteen columns makes the indexer throw ArgumentException.
        /// </summary>
        public const string FName_ModuleName = "ModuleName";
        public const string FName_MenuKey = "MenuKey";
        public const string FName_MenuCaption = "MenuCaption";
        public const string FName_MenuToolTip = "MenuToolTip";
        public const string FName_IsGroup = "IsGroup";
        public const string FName_IsVisible = "IsVisible";
        public const string FName_GroupKey = "GroupKey";
        public const string FName_IconKey = "IconKey";
        public const string FName_DisableInsert = "DisableInsert";
        public const string FName_DisableEdit = "DisableEdit";
        public const string FName_DisableDelete = "DisableDelete";
        public const string FName_HTTPLink = "HTTPLink";
        public const string FName_ActionName = "ActionName";
        public const string FName_Orders = "Orders";
        public const string FName_ToolTip = "ToolTip";

        #region Row

        /// <summary>
        /// Copies one result row into the fields. A DBNull column is skipped, so the field keeps
        /// its default: null for strings, false for the flags and 0 for Orders. String columns are
        /// cast directly and throw InvalidCastException if they hold any other type.
        /// </summary>
        public dtSYMenus(System.Data.DataRow Row)
        {
            if (Row[FName_ModuleName] != System.DBNull.Value)
            {
                pF_ModuleName = (string) Row[FName_ModuleName];
            }

            if (Row[FName_MenuKey] != System.DBNull.Value)
            {
                pF_MenuKey = (string) Row[FName_MenuKey];
            }

            if (Row[FName_MenuCaption] != System.DBNull.Value)
            {
                pF_MenuCaption = (string) Row[FName_MenuCaption];
            }

            if (Row[FName_MenuToolTip] != System.DBNull.Value)
            {
                pF_MenuToolTip = (string) Row[FName_MenuToolTip];
            }

            if (Row[FName_IsGroup] != System.DBNull.Value)
            {
                // Flags go through ToString and bool.Parse. A bit column read as true gives "True"
                // and parses, but a column that comes back as the number 1 gives "1" and throws
                // FormatException.
                pF_IsGroup = bool.Parse(Row[FName_IsGroup].ToString());
            }

            if (Row[FName_IsVisible] != System.DBNull.Value)
            {
                pF_IsVisible = bool.Parse(Row[FName_IsVisible].ToString());
            }

            if (Row[FName_GroupKey] != System.DBNull.Value)
            {
                pF_GroupKey = (string) Row[FName_GroupKey];
            }

            if (Row[FName_IconKey] != System.DBNull.Value)
            {
                pF_IconKey = (string) Row[FName_IconKey];
            }

            if (Row[FName_DisableInsert] != System.DBNull.Value)
            {
                pF_DisableInsert = bool.Parse(Row[FName_DisableInsert].ToString());
            }

            if (Row[FName_DisableEdit] != System.DBNull.Value)
            {
                pF_DisableEdit = bool.Parse(Row[FName_DisableEdit].ToString());
            }

            if (Row[FName_DisableDelete] != System.DBNull.Value)
            {
                pF_DisableDelete = bool.Parse(Row[FName_DisableDelete].ToString());
            }

            if (Row[FName_HTTPLink] != System.DBNull.Value)
            {
                pF_HTTPLink = (string) Row[FName_HTTPLink];
            }

            if (Row[FName_ActionName] != System.DBNull.Value)
            {
                pF_ActionName = (string) Row[FName_ActionName];
            }

            if (Row[FName_Orders] != System.DBNull.Value)
            {
                // Orders is parsed from its text form, so an int column holding 7 gives "7" and
                // then 7. Any value whose text is not a plain integer, such as a fraction, throws
                // FormatException.
                pF_Orders = int.Parse(Row[FName_Orders].ToString());
            }

            if (Row[FName_ToolTip] != System.DBNull.Value)
            {
                pF_ToolTip = (string) Row[FName_ToolTip];
            }
        }

        /// <summary>
        /// Empty instance with all fields at their defaults, for setting properties by hand before
        /// calling the instance DB_Update.
        /// </summary>
        public dtSYMenus()
        {
        }

        /// <summary>
        /// Each pF_ field backs its F_ property with no checks. Nothing validates the key pair
        /// until DB_Update sends it.
        /// </summary>
        private string pF_ModuleName;

        public string F_ModuleName
        {
            get { return pF_ModuleName; }
            set { pF_ModuleName = value; }
        }

        private string pF_MenuKey;

        public string F_MenuKey
        {
            get { return pF_MenuKey; }
            set { pF_MenuKey = value; }
        }

        private string pF_MenuCaption;

        public string F_MenuCaption
        {
            get { return pF_MenuCaption; }
            set { pF_MenuCaption = value; }
        }

        private string pF_MenuToolTip;

        public string F_MenuToolTip
        {
            get { return pF_MenuToolTip; }
            set { pF_MenuToolTip = value; }
        }

        private bool pF_IsGroup;

        public bool F_IsGroup
        {
            get { return pF_IsGroup; }
            set { pF_IsGroup = value; }
        }

        private bool pF_IsVisible;

        public bool F_IsVisible
        {
            get { return pF_IsVisible; }
            set { pF_IsVisible = value; }
        }

        private string pF_GroupKey;

        public string F_GroupKey
        {
            get { return pF_GroupKey; }
            set { pF_GroupKey = value; }
        }

        private string pF_IconKey;

        public string F_IconKey
        {
            get { return pF_IconKey; }
            set { pF_IconKey = value; }
        }

        private bool pF_DisableInsert;

        public bool F_DisableInsert
        {
            get { return pF_DisableInsert; }
            set { pF_DisableInsert = value; }
        }

        private bool pF_DisableEdit;

        public bool F_DisableEdit
        {
            get { return pF_DisableEdit; }
            set { pF_DisableEdit = value; }
        }

        private bool pF_DisableDelete;

        public bool F_DisableDelete
        {
            get { return pF_DisableDelete; }
            set { pF_DisableDelete = value; }
        }

        private string pF_HTTPLink;

        public string F_HTTPLink
        {
            get { return pF_HTTPLink; }
            set { pF_HTTPLink = value; }
        }

        private string pF_ActionName;

        public string F_ActionName
        {
            get { return pF_ActionName; }
            set { pF_ActionName = value; }
        }

        private int pF_Orders;

        public int F_Orders
        {
            get { return pF_Orders; }
            set { pF_Orders = value; }
        }

        private string pF_ToolTip;

        public string F_ToolTip
        {
            get { return pF_ToolTip; }
            set { pF_ToolTip = value; }
        }

        #endregion

        #region Static DB Methods
        
        /// <summary>
        /// Update, returns the stored record
        /// </summary>
        public static dtSYMenus DB_Update(string _ModuleName, string _MenuKey, string _MenuCaption, 
            string _MenuToolTip, bool _IsGroup, bool _IsVisible, string _GroupKey, string _IconKey, 
            bool _DisableInsert, bool _DisableEdit, bool _DisableDelete, string _HTTPLink, 
            string _ActionName, int _Orders, string _ToolTip)
        {
            // One slot per column. Indexes 0 and 1 hold MenuKey and ModuleName, and the other
            // thirteen follow the column list.
            SqlParameter[] InsParams = new SqlParameter[15];
            SqlParameterCollection ParamsMethod;//returned values
            SqlParameter myParameter;

            //Key parameter
            myParameter = new SqlParameter();
            myParameter.ParameterName= "@MenuKey";
            myParameter.Value= _MenuKey;
            // InputOutput lets SYMenus_Update send a key value back, and the returned object takes
            // its MenuKey from that value rather than from the argument. Size 50 fixes the
            // parameter length used in both directions.
            myParameter.Direction = ParameterDirection.InputOutput;
            myParameter.DbType = DbType.String;
            myParameter.Size = 50;
            InsParams[0] = myParameter; //Set in array
            //Key parameter
            myParameter = new SqlParameter();
            myParameter.ParameterName= "@ModuleName";
            myParameter.Value= _ModuleName;
            myParameter.Direction = ParameterDirection.InputOutput;
            myParameter.DbType = DbType.String;
            myParameter.Size = 50;
            InsParams[1] = myParameter; //Set in array
            //regular parameters in list
            InsParams[2] = new SqlParameter("@MenuCaption", (_MenuCaption != null)? (object)_MenuCaption:System.DBNull.Value);
            InsParams[3] = new SqlParameter("@MenuToolTip", (_MenuToolTip != null)? (object)_MenuToolTip:System.DBNull.Value);
            InsParams[4] = new SqlParameter("@IsGroup", _IsGroup);
            InsParams[5] = new SqlParameter("@IsVisible", _IsVisible);
            InsParams[6] = new SqlParameter("@GroupKey", (_GroupKey != null)? (object)_GroupKey:System.DBNull.Value);
            InsParams[7] = new SqlParameter("@IconKey", (_IconKey != null)? (object)_IconKey:System.DBNull.Value);
            InsParams[8] = new SqlParameter("@DisableInsert", _DisableInsert);
            InsParams[9] = new SqlParameter("@DisableEdit", _DisableEdit);
            InsParams[10] = new SqlParameter("@DisableDelete", _DisableDelete);
            InsParams[11] = new SqlParameter("@HTTPLink", (_HTTPLink != null)? (object)_HTTPLink:System.DBNull.Value);
            InsParams[12] = new SqlParameter("@ActionName", (_ActionName != null)? (object)_ActionName:System.DBNull.Value);
            InsParams[13] = new SqlParameter("@Orders", _Orders);
            InsParams[14] = new SqlParameter("@ToolTip", (_ToolTip != null)? (object)_ToolTip:System.DBNull.Value);

            // The helper's returned parameter collection is where the two InputOutput keys are
            // read back from.
            ParamsMethod= DataReader.MSSQL_DB_Update("SYMenus_Update", InsParams); //Execute stored procedure
            
            // Only the two keys come from the database; every other property is copied from the
            // arguments. Any value the procedure changes or defaults is therefore not reflected
            // here. If either returned key is DBNull, its (string) cast throws
            // InvalidCastException.
            return new dtSYMenus
            {
                F_ModuleName= (string) ParamsMethod["@ModuleName"].Value,
                F_MenuKey= (string) ParamsMethod["@MenuKey"].Value,
                F_MenuCaption= _MenuCaption,
                F_MenuToolTip= _MenuToolTip,
                F_IsGroup= _IsGroup,
                F_IsVisible= _IsVisible,
                F_GroupKey= _GroupKey,
                F_IconKey= _IconKey,
                F_DisableInsert= _DisableInsert,
                F_DisableEdit= _DisableEdit,
                F_DisableDelete= _DisableDelete,
                F_HTTPLink= _HTTPLink,
                F_ActionName= _ActionName,
                F_Orders= _Orders,
                F_ToolTip= _ToolTip
                };
        }
        
        //Method no static del DB_Update
        public dtSYMenus DB_Update()
        {
            // Sends this instance's current values and returns the new object built by the static
            // overload. This instance is left unchanged, including its keys, even when the
            // procedure sends back different ones.
            return DB_Update(F_ModuleName,F_MenuKey,F_MenuCaption,F_MenuToolTip,F_IsGroup,F_IsVisible,F_GroupKey,F_IconKey,F_DisableInsert,F_DisableEdit,F_DisableDelete,F_HTTPLink,F_ActionName,F_Orders,F_ToolTip);
        }

        /// <summary>
        /// Remove by key
        /// </summary>
        public static void DB_Remove(string _MenuKey, string _ModuleName)
        {
            // Takes MenuKey first and ModuleName second, the reverse of DB_Update and the
            // constructor. Swapping the arguments sends each value under the other parameter name.
            DataReader.MSSQL_DB_Remove("SYMenus_Remove",
                new SqlParameter("@MenuKey", _MenuKey), 
                new SqlParameter("@ModuleName", _ModuleName)); 
        }

        /// <summary>
        /// Get a specific
        /// </summary>
        public static dtSYMenus DB_GetByID(string _MenuKey, string _ModuleName)
        {
            // Uses the same MenuKey-then-ModuleName argument order as DB_Remove. The helper
            // receives this type, and the cast requires it to return a dtSYMenus.
            return (dtSYMenus) DataReader.MSSQL_DB_GetRow(typeof(dtSYMenus),"SYMenus_GetByID",
                new SqlParameter("@MenuKey", _MenuKey), 
                new SqlParameter("@ModuleName", _ModuleName)); 
        }

        /// <summary>
        /// Get all the records
        /// </summary>
        public static dtSYMenus[] DB_Get()
        {
            // Reads every row SYMenus_Get returns. The cast succeeds only if the helper hands back
            // an actual dtSYMenus[], not a general object array.
            return (dtSYMenus[])DataReader.MSSQL_DB_Get (typeof(dtSYMenus), "SYMenus_Get"); //Stored procedure
        }
        
        /// <summary>
        /// Search By Example
        /// </summary>
        public static dtSYMenus[] DB_Search(string _ModuleName, string _MenuKey, string _MenuCaption, 
            string _MenuToolTip, bool _IsGroup, bool _IsVisible, string _GroupKey, string _IconKey, 
            bool _DisableInsert, bool _DisableEdit, bool _DisableDelete, string _HTTPLink, 
            string _ActionName, int _Orders, string _ToolTip)
        {
            // Unlike DB_Update, null strings are passed as they are rather than as DBNull. The
            // flags and Orders always carry a value, so false and 0 are sent like any other
            // criterion, and SYMenus_Search decides how each one is matched.
            SqlParameter[] Parameters= new SqlParameter[]{ new SqlParameter("@ModuleName", _ModuleName), 
                new SqlParameter("@MenuKey", _MenuKey), new SqlParameter("@MenuCaption", _MenuCaption), 
                new SqlParameter("@MenuToolTip", _MenuToolTip), new SqlParameter("@IsGroup", _IsGroup), 
                new SqlParameter("@IsVisible", _IsVisible), new SqlParameter("@GroupKey", _GroupKey), 
                new SqlParameter("@IconKey", _IconKey), new SqlParameter("@DisableInsert", _DisableInsert), 
                new SqlParameter("@DisableEdit", _DisableEdit), new SqlParameter("@DisableDelete", _DisableDelete), 
                new SqlParameter("@HTTPLink", _HTTPLink), new SqlParameter("@ActionName", _ActionName), 
                new SqlParameter("@Orders", _Orders), new SqlParameter("@ToolTip", _ToolTip)}; //Parameter collection
            
            return (dtSYMenus[])  DataReader.MSSQL_DB_Get(typeof(dtSYMenus), "SYMenus_Search", Parameters); //Execute stored procedure and convert to table
        }

        /// <summary>
        /// Remove by module name
        /// </summary>
        public static void DB_RemoveByModuleName(string _ModuleName)
        {
            // Sends only ModuleName, with no MenuKey, so the removal is scoped by module rather
            // than by a single row key.
            DataReader.MSSQL_DB_Remove("SYMenus_RemoveByModuleName",
                new SqlParameter("@ModuleName", _ModuleName)); 
        }
        
        /// <summary>
        /// GetVisibleGroup
        /// </summary>
        public static dtSYMenus[] DB_GetVisibleGroup(string _USERID_)
        {
            // The user is sent as @_USERID_, a name that must match the procedure's declaration
            // exactly. The ForUser methods below take GroupID, LangID, AppCode and DepID instead
            // of a user ID.
            return (dtSYMenus[])  DataReader.MSSQL_DB_Get(typeof(dtSYMenus), "SYMenus_GetVisibleGroup", new SqlParameter("@_USERID_", _USERID_)); 
        }

        /// <summary>
        /// GetVisibleItemsByGroup
        /// </summary>
        public static dtSYMenus[] DB_GetVisibleItemsByGroup(string _MenuKey, string _USERID_)
        {
            // Calls SYMenus_VisibleItemsByGroup, whose name lacks the Get found in the method
            // name. MenuKey selects the group and is sent together with @_USERID_.
            return (dtSYMenus[])  DataReader.MSSQL_DB_Get(typeof(dtSYMenus), "SYMenus_VisibleItemsByGroup", 
                new SqlParameter("@MenuKey", _MenuKey),
                new SqlParameter("@_USERID_", _USERID_)); 
        }

        /// <summary>
        /// GetVisibleGroupByModuleForUser
        /// </summary>
        public static dtSYMenus[] DB_GetVisibleGroupByModuleForUser(string _ModuleName, string _GroupID, string _LangID, string _AppCode, string _DepID)
        {
            // Filters by module plus GroupID, LangID, AppCode and DepID. DB_GetVisibleMenusForUser
            // takes the same five arguments in the same order, and
            // DB_GetVisibleItemsByGroupForUser takes them with a MenuKey inserted second.
            return (dtSYMenus[])  DataReader.MSSQL_DB_Get(typeof(dtSYMenus), "SYMenus_GetVisibleGroupByModuleForUser", 
                new SqlParameter("@GroupID", _GroupID),
                new SqlParameter("@ModuleName", _ModuleName),
                new SqlParameter("@LangID", _LangID),
                new SqlParameter("@AppCode", _AppCode),
                new SqlParameter("@DepID", _DepID)); 
        }

        /// <summary>
        /// GetVisibleItemsByGroupForUser
        /// </summary>
        public static dtSYMenus[] DB_GetVisibleItemsByGroupForUser(string _ModuleName, string _MenuKey, string _GroupID, string _LangID, string _AppCode, string _DepID)
        {
            return (dtSYMenus[])  DataReader.MSSQL_DB_Get(typeof(dtSYMenus), "SYMenus_GetVisibleItemsByGroupForUser", 
                new SqlParameter("@ModuleName", _ModuleName),
                new SqlParameter("@MenuKey", _MenuKey),
                new SqlParameter("@GroupID", _GroupID),
                new SqlParameter("@LangID", _LangID),
                new SqlParameter("@AppCode", _AppCode),
                new SqlParameter("@DepID", _DepID)); 
        }

        /// <summary>
        /// GetVisibleMenusForUser
        /// </summary>
        public static DataTable DB_GetVisibleMenusForUser(string _ModuleName, string _GroupID, string _LangID, string _AppCode, string _DepID)
        {
            // Returns the raw DataTable rather than dtSYMenus objects. No row goes through the
            // constructor's parsing, so callers read the columns by name themselves.
            return DataReader.MSSQL_DBDT_Get("SYMenus_GetVisibleMenusForUser", 
                new SqlParameter("@ModuleName", _ModuleName),
                new SqlParameter("@GroupID", _GroupID),
                new SqlParameter("@LangID", _LangID),
                new SqlParameter("@AppCode", _AppCode),
                new SqlParameter("@DepID", _DepID)); 
        }

        /// <summary>
        /// GetGroupsByModule
        /// </summary>
        public static dtSYMenus[] DB_GetGroupsByModule(string _ModuleName)
        {
            return (dtSYMenus[])  DataReader.MSSQL_DB_Get(typeof(dtSYMenus), "SYMenus_GetGroupsByModule", 
                new SqlParameter("@ModuleName", _ModuleName)); 
        }

        /// <summary>
        /// GetItemsByGroup
        /// </summary>
        public static dtSYMenus[] DB_GetItemsByGroup(string _ModuleName, string _MenuKey)
        {
            // Takes ModuleName first, unlike DB_Remove and DB_GetByID, even though it adds the
            // MenuKey parameter first.
            return (dtSYMenus[])  DataReader.MSSQL_DB_Get(typeof(dtSYMenus), "SYMenus_GetItemsByGroup", 
                new SqlParameter("@MenuKey", _MenuKey),
                new SqlParameter("@ModuleName", _ModuleName)); 
        }

        /// <summary>
        /// GetSorted
        /// </summary>
        public static dtSYMenus[] DB_GetSorted()
        {
            // Takes no arguments, so any ordering of the array comes from SYMenus_GetSorted and
            // the helper.
            return (dtSYMenus[])  DataReader.MSSQL_DB_Get(typeof(dtSYMenus), "SYMenus_GetSorted"); 
        }

        /// <summary>
        /// GetAccess
        /// </summary>
        public static bool[] DB_GetAccess(string _UserID, string _ModuleName, string _TabGroup, 
            string _FormID, string _MenuToolTip)
        {
            // DefaultView gives row-and-column indexing over the table the procedure returns.
            System.Data.DataView dvItems= DataReader.MSSQL_DBDT_Get("SYMenus_GetAccess", 
                new SqlParameter("@UserID", _UserID),
                new SqlParameter("@ModuleName", _ModuleName),
                new SqlParameter("@TabGroup", _TabGroup),
                new SqlParameter("@FormID", _FormID),
                new SqlParameter("@MenuToolTip", _MenuToolTip)).DefaultView;

            // Reads only the first row's first two columns, in column order, as bool. An empty
            // result makes dvItems[0] throw. A NULL or non-bit value in either column makes the
            // unboxing cast throw InvalidCastException.
            return new bool[2] {(bool) dvItems[0][0], (bool) dvItems[0][1]};
        }

        /// <summary>
        /// Copy Element
        /// </summary>
        public static void DB_CopyElement(string _MenuKey, string _ModuleName, 
            string _MenuKeyNew, string _MenuCaptionNew)
        {
            // Goes through the update helper but sends no InputOutput parameters and discards the
            // returned collection. The caller gets nothing back about the copied row.
            DataReader.MSSQL_DB_Update("SYMenus_CopyElement", 
                new SqlParameter("@MenuKey", _MenuKey),
                new SqlParameter("@ModuleName", _ModuleName),
                new SqlParameter("@MenuKeyNew", _MenuKeyNew),
                new SqlParameter("@MenuCaptionNew", _MenuCaptionNew));
                
        }


        #endregion
    }
}
