/*
 * Maps rows of the SYDocListSQLFD table, which hold per-field column layout and summary settings
 * for a document, to objects, and wraps the stored procedures that read and write that table. Data
 * comes in through the DataRow constructor, which copies each non-null column into a private field
 * and leaves the field at its type default when the column is DBNull. The static DB_ methods build
 * SqlParameter arrays and pass them, with a procedure name, to DataReader helpers, and the read
 * methods cast what the helper returns to this type or an array of it. DB_Update sends every
 * column, reads DocID and FieldID back from the procedure, and returns a new object, while the
 * instance DB_Update forwards the current property values to it. DocID and FieldID together pick
 * out one row, since DB_GetByID and DB_Remove send only those two.
 */
#pragma warning disable 1591

namespace Bramero.Base.Data {
    
    
    /// <summary>
    /// Template For Table Class SYDocListSQLFD
    /// </summary>
    public sealed class dtSYDocListSQLFD {
        
        // Database Field Name Mapping
        public const string FName_DocID = "DocID";
        
        /// <summary>
        /// These constants are the column names the DataRow constructor indexes, so each must match
        /// a column in the table the procedures return; the DataRow indexer throws
        /// ArgumentException for a name that is not among the row's columns, even when the value
        /// would be null.
        /// </summary>
        public const string FName_FieldID = "FieldID";
        
        public const string FName_Caption = "Caption";
        
        public const string FName_Width = "Width";
        
        public const string FName_Format = "Format";
        
        public const string FName_Visible = "Visible";
        
        public const string FName_Justification = "Justification";
        
        public const string FName_Calculate = "Calculate";
        
        public const string FName_Remarks = "Remarks";
        
        public const string FName_ColOrder = "ColOrder";
        
        public const string FName_FType = "FType";
        
        public const string FName_ColTop = "ColTop";
        
        public const string FName_ColLeft = "ColLeft";
        
        public const string FName_ColWidth = "ColWidth";
        
        public const string FName_ColHeight = "ColHeight";
        
        public const string FName_ColSetNmbr = "ColSetNmbr";
        
        public const string FName_ColBackColor = "ColBackColor";
        
        public const string FName_ColForeColor = "ColForeColor";
        
        public const string FName_ColBold = "ColBold";
        
        public const string FName_SumaryDisplayFormat = "SumaryDisplayFormat";
        
        public const string FName_SumaryType = "SumaryType";
        
        public const string FName_GroupSumaryDisplayFormat = "GroupSumaryDisplayFormat";
        
        public const string FName_GroupSumaryType = "GroupSumaryType";
        
        public const string FName_GroupSumaryColumnOnly = "GroupSumaryColumnOnly";
        #region Private Variables
        
		// Table Columns Private Variables
		private string pF_DocID ;
		/// <summary>
		/// Backing fields for the F_ properties, set by the DataRow constructor or by DB_Update; a
		/// column read as DBNull leaves its field null for strings, 0 for ints and false for bools,
		/// so a stored NULL cannot be told apart from those values afterwards.
		/// </summary>
		private string pF_FieldID ;
		private string pF_Caption ;
		private int pF_Width ;
		private string pF_Format ;
		private bool pF_Visible ;
		private string pF_Justification ;
		private string pF_Calculate ;
		private string pF_Remarks ;
		private int pF_ColOrder ;
		private string pF_FType ;
		private int pF_ColTop ;
		private int pF_ColLeft ;
		private int pF_ColWidth ;
		private int pF_ColHeight ;
		private int pF_ColSetNmbr ;
		private string pF_ColBackColor ;
		private string pF_ColForeColor ;
		private bool pF_ColBold ;
		private string pF_SumaryDisplayFormat ;
		private int pF_SumaryType ;
		private string pF_GroupSumaryDisplayFormat ;
		private int pF_GroupSumaryType ;
		private int pF_GroupSumaryColumnOnly ;
        #endregion


        #region Constructor
		        
		/// <summary>
		/// Builds an object from one result row by testing each column against DBNull before
		/// converting it, so a null column is skipped rather than cast. String columns are cast
		/// directly and throw InvalidCastException if the column holds some other type, while int
		/// and bool columns go through ToString and Parse, which accepts any value whose text
		/// parses.
		/// </summary>
		public dtSYDocListSQLFD(System.Data.DataRow Row) {
			if(Row[FName_DocID] != System.DBNull.Value) {
                pF_DocID = (string) Row[FName_DocID];
			}
			if(Row[FName_FieldID] != System.DBNull.Value) {
                pF_FieldID = (string) Row[FName_FieldID];
			}
			if(Row[FName_Caption] != System.DBNull.Value) {
                pF_Caption = (string) Row[FName_Caption];
			}
			if(Row[FName_Width] != System.DBNull.Value) {
                // int.Parse on the text of the value accepts any integer column type and also
                // integer text: a smallint 120 gives "120" and then 120, but a value whose text is
                // "12.5" throws FormatException and stops the whole constructor.
                pF_Width = int.Parse(Row[FName_Width].ToString());
			}
			if(Row[FName_Format] != System.DBNull.Value) {
                pF_Format = (string) Row[FName_Format];
			}
			if(Row[FName_Visible] != System.DBNull.Value) {
                // bool.Parse accepts only "True" or "False" in any letter case: a SQL bit arrives
                // as a Boolean whose text is "True" and parses, but an int column holding 1 gives
                // "1" and throws FormatException.
                pF_Visible = bool.Parse(Row[FName_Visible].ToString());
			}
			if(Row[FName_Justification] != System.DBNull.Value) {
                pF_Justification = (string) Row[FName_Justification];
			}
			if(Row[FName_Calculate] != System.DBNull.Value) {
                pF_Calculate = (string) Row[FName_Calculate];
			}
			if(Row[FName_Remarks] != System.DBNull.Value) {
                pF_Remarks = (string) Row[FName_Remarks];
			}
			if(Row[FName_ColOrder] != System.DBNull.Value) {
                // ColOrder is parsed the same way as Width, so a null ColOrder leaves 0, which
                // sorts alongside a stored 0.
                pF_ColOrder = int.Parse(Row[FName_ColOrder].ToString());
			}
			if(Row[FName_FType] != System.DBNull.Value) {
                pF_FType = (string) Row[FName_FType];
			}
			if(Row[FName_ColTop] != System.DBNull.Value) {
                pF_ColTop = int.Parse(Row[FName_ColTop].ToString());
			}
			if(Row[FName_ColLeft] != System.DBNull.Value) {
                pF_ColLeft = int.Parse(Row[FName_ColLeft].ToString());
			}
			if(Row[FName_ColWidth] != System.DBNull.Value) {
                pF_ColWidth = int.Parse(Row[FName_ColWidth].ToString());
			}
			if(Row[FName_ColHeight] != System.DBNull.Value) {
                pF_ColHeight = int.Parse(Row[FName_ColHeight].ToString());
			}
			if(Row[FName_ColSetNmbr] != System.DBNull.Value) {
                pF_ColSetNmbr = int.Parse(Row[FName_ColSetNmbr].ToString());
			}
			if(Row[FName_ColBackColor] != System.DBNull.Value) {
                pF_ColBackColor = (string) Row[FName_ColBackColor];
			}
			if(Row[FName_ColForeColor] != System.DBNull.Value) {
                pF_ColForeColor = (string) Row[FName_ColForeColor];
			}
			if(Row[FName_ColBold] != System.DBNull.Value) {
                pF_ColBold = bool.Parse(Row[FName_ColBold].ToString());
			}
			if(Row[FName_SumaryDisplayFormat] != System.DBNull.Value) {
                pF_SumaryDisplayFormat = (string) Row[FName_SumaryDisplayFormat];
			}
			if(Row[FName_SumaryType] != System.DBNull.Value) {
                pF_SumaryType = int.Parse(Row[FName_SumaryType].ToString());
			}
			if(Row[FName_GroupSumaryDisplayFormat] != System.DBNull.Value) {
                pF_GroupSumaryDisplayFormat = (string) Row[FName_GroupSumaryDisplayFormat];
			}
			if(Row[FName_GroupSumaryType] != System.DBNull.Value) {
                pF_GroupSumaryType = int.Parse(Row[FName_GroupSumaryType].ToString());
			}
			if(Row[FName_GroupSumaryColumnOnly] != System.DBNull.Value) {
                // GroupSumaryColumnOnly is read as an int through int.Parse, unlike ColBold and
                // Visible, so a bit column here would give "True" and throw FormatException.
                pF_GroupSumaryColumnOnly = int.Parse(Row[FName_GroupSumaryColumnOnly].ToString());
			}
		}
		
		/// <summary>
		/// Leaves every field at its default; DB_Update uses it to build the object it returns and
		/// then fills each property.
		/// </summary>
		public dtSYDocListSQLFD() {
		}        
        #endregion

        // Public Properties
        public string F_DocID {
            // Each property reads or writes its backing field with no checks, and changing a
            // property does not touch the database until the instance DB_Update is called.
            get {
                return this.pF_DocID;
            }
            set {
                this.pF_DocID = value;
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
        
        public int F_Width {
            get {
                return this.pF_Width;
            }
            set {
                this.pF_Width = value;
            }
        }
        
        public string F_Format {
            get {
                return this.pF_Format;
            }
            set {
                this.pF_Format = value;
            }
        }
        
        /// <summary>
        /// False both when the row stored false and when the Visible column was NULL, because the
        /// constructor skips nulls.
        /// </summary>
        public bool F_Visible {
            get {
                return this.pF_Visible;
            }
            set {
                this.pF_Visible = value;
            }
        }
        
        public string F_Justification {
            get {
                return this.pF_Justification;
            }
            set {
                this.pF_Justification = value;
            }
        }
        
        public string F_Calculate {
            get {
                return this.pF_Calculate;
            }
            set {
                this.pF_Calculate = value;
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
        
        public int F_ColOrder {
            get {
                return this.pF_ColOrder;
            }
            set {
                this.pF_ColOrder = value;
            }
        }
        
        public string F_FType {
            get {
                return this.pF_FType;
            }
            set {
                this.pF_FType = value;
            }
        }
        
        public int F_ColTop {
            get {
                return this.pF_ColTop;
            }
            set {
                this.pF_ColTop = value;
            }
        }
        
        public int F_ColLeft {
            get {
                return this.pF_ColLeft;
            }
            set {
                this.pF_ColLeft = value;
            }
        }
        
        public int F_ColWidth {
            get {
                return this.pF_ColWidth;
            }
            set {
                this.pF_ColWidth = value;
            }
        }
        
        public int F_ColHeight {
            get {
                return this.pF_ColHeight;
            }
            set {
                this.pF_ColHeight = value;
            }
        }
        
        public int F_ColSetNmbr {
            get {
                return this.pF_ColSetNmbr;
            }
            set {
                this.pF_ColSetNmbr = value;
            }
        }
        
        public string F_ColBackColor {
            get {
                return this.pF_ColBackColor;
            }
            set {
                this.pF_ColBackColor = value;
            }
        }
        
        public string F_ColForeColor {
            get {
                return this.pF_ColForeColor;
            }
            set {
                this.pF_ColForeColor = value;
            }
        }
        
        public bool F_ColBold {
            get {
                return this.pF_ColBold;
            }
            set {
                this.pF_ColBold = value;
            }
        }
        
        public string F_SumaryDisplayFormat {
            get {
                return this.pF_SumaryDisplayFormat;
            }
            set {
                this.pF_SumaryDisplayFormat = value;
            }
        }
        
        public int F_SumaryType {
            get {
                return this.pF_SumaryType;
            }
            set {
                this.pF_SumaryType = value;
            }
        }
        
        public string F_GroupSumaryDisplayFormat {
            get {
                return this.pF_GroupSumaryDisplayFormat;
            }
            set {
                this.pF_GroupSumaryDisplayFormat = value;
            }
        }
        
        public int F_GroupSumaryType {
            get {
                return this.pF_GroupSumaryType;
            }
            set {
                this.pF_GroupSumaryType = value;
            }
        }
        
        /// <summary>
        /// Stays an int to match how the constructor parses the column, so callers compare it with
        /// numbers rather than use it as a flag.
        /// </summary>
        public int F_GroupSumaryColumnOnly {
            get {
                return this.pF_GroupSumaryColumnOnly;
            }
            set {
                this.pF_GroupSumaryColumnOnly = value;
            }
        }

        #region Database Methods

		/// <summary>
        /// Update or Insert a record into SYDocListSQLFD table
		/// </summary>
        public static dtSYDocListSQLFD DB_Update(
                    string _DocID, 
                    string _FieldID, 
                    string _Caption, 
                    int _Width, 
                    string _Format, 
                    bool _Visible, 
                    string _Justification, 
                    string _Calculate, 
                    string _Remarks, 
                    int _ColOrder, 
                    string _FType, 
                    int _ColTop, 
                    int _ColLeft, 
                    int _ColWidth, 
                    int _ColHeight, 
                    int _ColSetNmbr, 
                    string _ColBackColor, 
                    string _ColForeColor, 
                    bool _ColBold, 
                    string _SumaryDisplayFormat, 
                    int _SumaryType, 
                    string _GroupSumaryDisplayFormat, 
                    int _GroupSumaryType, 
                    int _GroupSumaryColumnOnly){
            
            // The parameter order matters, because DocID and FieldID are adjusted below as s[0]
            // and s[1]. Nullable string fields map null to DBNull.Value so the procedure receives
            // SQL NULL, while DocID and FieldID are passed as given. Ints and bools always carry a
            // value, so 0 and false are written rather than NULL.
            System.Data.SqlClient.SqlParameter[] s = {
                new System.Data.SqlClient.SqlParameter("@DocID", _DocID), 
                new System.Data.SqlClient.SqlParameter("@FieldID", _FieldID), 
                new System.Data.SqlClient.SqlParameter("@Caption", ( _Caption == null ? (object) System.DBNull.Value : _Caption)), 
                new System.Data.SqlClient.SqlParameter("@Width", _Width), 
                new System.Data.SqlClient.SqlParameter("@Format", ( _Format == null ? (object) System.DBNull.Value : _Format)), 
                new System.Data.SqlClient.SqlParameter("@Visible", _Visible), 
                new System.Data.SqlClient.SqlParameter("@Justification", ( _Justification == null ? (object) System.DBNull.Value : _Justification)), 
                new System.Data.SqlClient.SqlParameter("@Calculate", ( _Calculate == null ? (object) System.DBNull.Value : _Calculate)), 
                new System.Data.SqlClient.SqlParameter("@Remarks", ( _Remarks == null ? (object) System.DBNull.Value : _Remarks)), 
                new System.Data.SqlClient.SqlParameter("@ColOrder", _ColOrder), 
                new System.Data.SqlClient.SqlParameter("@FType", ( _FType == null ? (object) System.DBNull.Value : _FType)), 
                new System.Data.SqlClient.SqlParameter("@ColTop", _ColTop), 
                new System.Data.SqlClient.SqlParameter("@ColLeft", _ColLeft), 
                new System.Data.SqlClient.SqlParameter("@ColWidth", _ColWidth), 
                new System.Data.SqlClient.SqlParameter("@ColHeight", _ColHeight), 
                new System.Data.SqlClient.SqlParameter("@ColSetNmbr", _ColSetNmbr), 
                new System.Data.SqlClient.SqlParameter("@ColBackColor", ( _ColBackColor == null ? (object) System.DBNull.Value : _ColBackColor)), 
                new System.Data.SqlClient.SqlParameter("@ColForeColor", ( _ColForeColor == null ? (object) System.DBNull.Value : _ColForeColor)), 
                new System.Data.SqlClient.SqlParameter("@ColBold", _ColBold), 
                new System.Data.SqlClient.SqlParameter("@SumaryDisplayFormat", ( _SumaryDisplayFormat == null ? (object) System.DBNull.Value : _SumaryDisplayFormat)), 
                new System.Data.SqlClient.SqlParameter("@SumaryType", _SumaryType), 
                new System.Data.SqlClient.SqlParameter("@GroupSumaryDisplayFormat", ( _GroupSumaryDisplayFormat == null ? (object) System.DBNull.Value : _GroupSumaryDisplayFormat)), 
                new System.Data.SqlClient.SqlParameter("@GroupSumaryType", _GroupSumaryType), 
                new System.Data.SqlClient.SqlParameter("@GroupSumaryColumnOnly", _GroupSumaryColumnOnly)};
            // DocID and FieldID become InputOutput so the procedure can hand keys back through the
            // same parameters, and they are read from the returned collection below. Setting
            // DbType String and Size 50 fixes their type and length explicitly, since an output
            // parameter needs a declared size to carry variable-length text back.
            s[0].Direction = System.Data.ParameterDirection.InputOutput;
            s[0].DbType = System.Data.DbType.String;
            s[0].Size = 50;
            s[1].Direction = System.Data.ParameterDirection.InputOutput;
            s[1].DbType = System.Data.DbType.String;
            s[1].Size = 50;
            // The helper runs the named procedure with these parameters and returns the parameter
            // collection, which is how the output key values reach this method.
            System.Data.SqlClient.SqlParameterCollection spc = DataReader.MSSQL_DB_Update("SYDocListSQLFD_Update", s);
            dtSYDocListSQLFD r = new dtSYDocListSQLFD();
            // The key values come from the procedure's output parameters, not from the arguments;
            // if the procedure leaves an output NULL, Value is DBNull and this string cast throws
            // InvalidCastException.
            r.F_DocID = (string) spc["@DocID"].Value;
            r.F_FieldID = (string) spc["@FieldID"].Value;
            // All fields after the keys are copied from the arguments rather than read back, so
            // the returned object shows exactly what was sent, nulls included, and no other value
            // the procedure may set is reflected here.
            r.F_Caption = _Caption;
            r.F_Width = _Width;
            r.F_Format = _Format;
            r.F_Visible = _Visible;
            r.F_Justification = _Justification;
            r.F_Calculate = _Calculate;
            r.F_Remarks = _Remarks;
            r.F_ColOrder = _ColOrder;
            r.F_FType = _FType;
            r.F_ColTop = _ColTop;
            r.F_ColLeft = _ColLeft;
            r.F_ColWidth = _ColWidth;
            r.F_ColHeight = _ColHeight;
            r.F_ColSetNmbr = _ColSetNmbr;
            r.F_ColBackColor = _ColBackColor;
            r.F_ColForeColor = _ColForeColor;
            r.F_ColBold = _ColBold;
            r.F_SumaryDisplayFormat = _SumaryDisplayFormat;
            r.F_SumaryType = _SumaryType;
            r.F_GroupSumaryDisplayFormat = _GroupSumaryDisplayFormat;
            r.F_GroupSumaryType = _GroupSumaryType;
            r.F_GroupSumaryColumnOnly = _GroupSumaryColumnOnly;
            return r;
        }
		
		/// <summary>
        /// Update or Insert a record into SYDocListSQLFD table
		/// </summary>
        public dtSYDocListSQLFD DB_Update() {
            // Sends the current property values through the static DB_Update and returns the new
            // object it builds; this instance is not updated, so a caller needing keys returned by
            // the procedure must take them from the result.
            return DB_Update(
                    this.F_DocID, 
                    this.F_FieldID, 
                    this.F_Caption, 
                    this.F_Width, 
                    this.F_Format, 
                    this.F_Visible, 
                    this.F_Justification, 
                    this.F_Calculate, 
                    this.F_Remarks, 
                    this.F_ColOrder, 
                    this.F_FType, 
                    this.F_ColTop, 
                    this.F_ColLeft, 
                    this.F_ColWidth, 
                    this.F_ColHeight, 
                    this.F_ColSetNmbr, 
                    this.F_ColBackColor, 
                    this.F_ColForeColor, 
                    this.F_ColBold, 
                    this.F_SumaryDisplayFormat, 
                    this.F_SumaryType, 
                    this.F_GroupSumaryDisplayFormat, 
                    this.F_GroupSumaryType, 
                    this.F_GroupSumaryColumnOnly);
		}
				
		/// <summary>
        /// Remove a record from the SYDocListSQLFD table based on the its primary keys
		/// </summary>
		public static void DB_Remove(string _DocID, string _FieldID){
			// Only the two key values are sent, passed as given without the DBNull mapping
			// DB_Update applies to nullable strings.
			System.Data.SqlClient.SqlParameter[] s = { new System.Data.SqlClient.SqlParameter("@DocID", _DocID),new System.Data.SqlClient.SqlParameter("@FieldID", _FieldID)};
			DataReader.MSSQL_DB_Remove("SYDocListSQLFD_Remove", s);
		}
		
		/// <summary>
        /// Get a Table Class by its primary keys from table SYDocListSQLFD
		/// </summary>
		public static dtSYDocListSQLFD DB_GetByID(string _DocID, string _FieldID){
			// Uses the same two keys as DB_Remove; the helper is given this type and the procedure
			// name, and its result is cast to a single object.
			System.Data.SqlClient.SqlParameter[] s = { new System.Data.SqlClient.SqlParameter("@DocID", _DocID),new System.Data.SqlClient.SqlParameter("@FieldID", _FieldID)};
			return (dtSYDocListSQLFD) DataReader.MSSQL_DB_GetRow(typeof(dtSYDocListSQLFD), "SYDocListSQLFD_GetByID", s);
		}

		/// <summary>
        /// Get all Row from table SYDocListSQLFD
		/// </summary>
		public static dtSYDocListSQLFD[] DB_Get(){
			// Sends no parameters, so the procedure alone decides which rows come back; the
			// helper's result is cast to an array of this type.
			return (dtSYDocListSQLFD[]) DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQLFD), "SYDocListSQLFD_Get");
		}
		
		/// <summary>
        /// Search from table SYDocListSQLFD
		/// </summary>
        public static dtSYDocListSQLFD[] DB_Search(
            string _DocID, 
            string _FieldID, 
            string _Caption, 
            int _Width, 
            string _Format, 
            bool _Visible, 
            string _Justification, 
            string _Calculate, 
            string _Remarks, 
            int _ColOrder, 
            string _FType, 
            int _ColTop, 
            int _ColLeft, 
            int _ColWidth, 
            int _ColHeight, 
            int _ColSetNmbr, 
            string _ColBackColor, 
            string _ColForeColor, 
            bool _ColBold, 
            string _SumaryDisplayFormat, 
            int _SumaryType, 
            string _GroupSumaryDisplayFormat, 
            int _GroupSumaryType, 
            int _GroupSumaryColumnOnly){
                
			// Unlike DB_Update, no null is mapped to DBNull here, and the ints and bools always
			// carry a value, so every search sends 0 or false for those columns when the caller
			// passes them, and the procedure receives all 24 parameters on every call.
			System.Data.SqlClient.SqlParameter[] s = 
                { 
                    new System.Data.SqlClient.SqlParameter("@DocID", _DocID), 
                    new System.Data.SqlClient.SqlParameter("@FieldID", _FieldID), 
                    new System.Data.SqlClient.SqlParameter("@Caption", _Caption), 
                    new System.Data.SqlClient.SqlParameter("@Width", _Width), 
                    new System.Data.SqlClient.SqlParameter("@Format", _Format), 
                    new System.Data.SqlClient.SqlParameter("@Visible", _Visible), 
                    new System.Data.SqlClient.SqlParameter("@Justification", _Justification), 
                    new System.Data.SqlClient.SqlParameter("@Calculate", _Calculate), 
                    new System.Data.SqlClient.SqlParameter("@Remarks", _Remarks), 
                    new System.Data.SqlClient.SqlParameter("@ColOrder", _ColOrder), 
                    new System.Data.SqlClient.SqlParameter("@FType", _FType), 
                    new System.Data.SqlClient.SqlParameter("@ColTop", _ColTop), 
                    new System.Data.SqlClient.SqlParameter("@ColLeft", _ColLeft), 
                    new System.Data.SqlClient.SqlParameter("@ColWidth", _ColWidth), 
                    new System.Data.SqlClient.SqlParameter("@ColHeight", _ColHeight), 
                    new System.Data.SqlClient.SqlParameter("@ColSetNmbr", _ColSetNmbr), 
                    new System.Data.SqlClient.SqlParameter("@ColBackColor", _ColBackColor), 
                    new System.Data.SqlClient.SqlParameter("@ColForeColor", _ColForeColor), 
                    new System.Data.SqlClient.SqlParameter("@ColBold", _ColBold), 
                    new System.Data.SqlClient.SqlParameter("@SumaryDisplayFormat", _SumaryDisplayFormat), 
                    new System.Data.SqlClient.SqlParameter("@SumaryType", _SumaryType), 
                    new System.Data.SqlClient.SqlParameter("@GroupSumaryDisplayFormat", _GroupSumaryDisplayFormat), 
                    new System.Data.SqlClient.SqlParameter("@GroupSumaryType", _GroupSumaryType), 
                    new System.Data.SqlClient.SqlParameter("@GroupSumaryColumnOnly", _GroupSumaryColumnOnly)};
			// Runs through the same array-returning helper as DB_Get, with the search parameters
			// added, and casts its result the same way.
			return (dtSYDocListSQLFD[]) DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQLFD), "SYDocListSQLFD_Search", s);
		}

		/// <summary>
        /// Remove all records with DocID in the SYDocListSQLFD table 
		/// </summary>
        public static void DB_RemoveByDocID(string _DocID){
			// Sends only DocID, so every row of that document is removed through one procedure,
			// whatever its FieldID.
			System.Data.SqlClient.SqlParameter[] s = { new System.Data.SqlClient.SqlParameter("@DocID", _DocID)};
			DataReader.MSSQL_DB_Remove("SYDocListSQLFD_RemoveByDocID", s);
		}

		/// <summary>
        /// Get all Row with DocID from the SYDocListSQLFD table 
		/// </summary>
        public static dtSYDocListSQLFD[] DB_GetByDocID(string _DocID){
			// The per-document counterpart of DB_Get: only DocID is sent, and the array holds each
			// field row the procedure returns for that document.
			System.Data.SqlClient.SqlParameter[] s = { new System.Data.SqlClient.SqlParameter("@DocID", _DocID)};
			return (dtSYDocListSQLFD[]) DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQLFD), "SYDocListSQLFD_GetByDocID", s);
		}        

        #endregion
    }
}

#pragma warning restore 1591
