namespace Bramero.Base.Data {
    #region "Class dtSYUsers"
    /// <summary>
    /// Data dtSYUsers - Created by BrameroCodeGenerator on 24/11/2022 12:40:45
    /// </summary>
    public sealed class dtSYUsers {
        /// <summary>
        /// User ID
        /// </summary>
        public const string FName_UserID = "UserID";

        /// <summary>
        /// User's full name
        /// </summary>
        public const string FName_UserName = "UserName";

        /// <summary>
        /// User's password
        /// </summary>
        public const string FName_Password = "Password";

        /// <summary>
        /// User's personal security PIN number
        /// </summary>
        public const string FName_PIN = "PIN";

        /// <summary>
        /// User's signature picture
        /// </summary>
        public const string FName_UserSignature = "UserSignature";

        /// <summary>
        /// Is user administrator? Yes/No
        /// </summary>
        public const string FName_Admin = "Admin";

        /// <summary>
        /// Default balance for the user
        /// </summary>
        public const string FName_DefWorkerID = "DefWorkerID";

        /// <summary>
        /// Default module, that user can use.
        /// </summary>
        public const string FName_Module = "Module";

        /// <summary>
        /// Default balance center (Department) for the user.
        /// </summary>
        public const string FName_DepartmentID = "DepartmentID";

        /// <summary>
        /// Optional ASO ID for user.
        /// </summary>
        public const string FName_ASOID = "ASOID";

        /// <summary>
        /// User's email for sending messages. (optional variable)
        /// </summary>
        public const string FName_Email = "Email";

        /// <summary>
        /// Bit fields for working time tracking setup.
        /// 1-Include in working time tracking.
        /// 2-Lock out editing time records.
        /// 4-Always require reasons for editing time (for any time record).
        /// 8-isGateController (must be connected to TM device)
        /// </summary>
        public const string FName_ScheduleFlags = "ScheduleFlags";

        /// <summary>
        /// Inactive user? Yes/No
        /// </summary>
        public const string FName_NoActive = "NoActive";

        /// <summary>
        /// Default user group for this user.
        /// </summary>
        public const string FName_UserGroupID = "UserGroupID";

        /// <summary>
        /// Site ID
        /// </summary>
        public const string FName_SiteID = "SiteID";

        /// <summary>
        /// Bit fields for user's message rights
        /// 1-can reseive messages from system
        /// 2-can reseive SMS messages from system
        /// 4-can receive email messages from sstem
        /// </summary>
        public const string FName_MessageRights = "MessageRights";

        /// <summary>
        /// User's phone number seperated by , that has rights to reseive SMS messages from system.
        /// </summary>
        public const string FName_MessagePhone = "MessagePhone";

        /// <summary>
        /// User's email seperated by , that has rights to reseive Email messages from system.
        /// </summary>
        public const string FName_MessageEmail = "MessageEmail";

        /// <summary>
        /// Select user's default language.
        /// </summary>
        public const string FName_LangID = "LangID";

        /// <summary>
        /// Fixed URL for user's first screen after login.
        /// </summary>
        public const string FName_DefUrl = "DefUrl";

        /// <summary>
        /// Date when the password has been created for the last time. This inform system about need to change password, because it has passed 3 months and more since last password creatino.
        /// </summary>
        public const string FName_PasswordLastChange = "PasswordLastChange";

        /// <summary>
        /// Photo for this user  for optional identification.
        /// </summary>
        public const string FName_FileID = "FileID";

        /// <summary>
        /// User's internal phone number (4 digits).
        /// </summary>
        public const string FName_InternalPhoneNumber = "InternalPhoneNumber";

        /// <summary>
        /// Optional user's custom field 1.
        /// </summary>
        public const string FName_UserField1 = "UserField1";

        /// <summary>
        /// Optional user's custom field 2.
        /// </summary>
        public const string FName_UserField2 = "UserField2";

        /// <summary>
        /// Optional user's custom field 3.
        /// </summary>
        public const string FName_UserField3 = "UserField3";

        /// <summary>
        /// Optional user's custom field 4.
        /// </summary>
        public const string FName_UserField4 = "UserField4";

        /// <summary>
        /// Optional user's custom field 5.
        /// </summary>
        public const string FName_UserField5 = "UserField5";

        /// <summary>
        /// Optional user's custom field 6.
        /// </summary>
        public const string FName_UserField6 = "UserField6";

        /// <summary>
        /// Optional user's appl. UI skin ID
        /// </summary>
        public const string FName_SkinID = "SkinID";

        /// <summary>
        /// Section of programm, in which modification were made last time
        /// </summary>
        public const string FName_SectionID = "SectionID";

        /// <summary>
        /// Autorize type: ALL-All, B-By Balance Center, C-By Cost, ...
        /// </summary>
        public const string FName_AutorizeType = "AutorizeType";

        /// <summary>
        /// ID Tag optional determine current autorization.
        /// </summary>
        public const string FName_AutorizeTo = "AutorizeTo";

        /// <summary>
        /// Login information (IP numer, universal user AGENT strning from web browser, SITE ID, ...)
        /// </summary>
        public const string FName_LoginInfo = "LoginInfo";

        /// <summary>
        /// Read only permission
        /// </summary>
        public const string FName_ReadOnly = "ReadOnly";

        /// <summary>
        /// Specific access for application codes.
        /// </summary>
        public const string FName_AppCodesAccess = "AppCodesAccess";

        /// <summary>
        /// Customer ID
        /// </summary>
        public const string FName_CustomerID = "CustomerID";

        /// <summary>
        /// First page after login. This is specific page after login. It is ID of RPUReports.
        /// </summary>
        public const string FName_FirstLoginRedir = "FirstLoginRedir";

        /// <summary>
        /// First page after login is/isn't enabled.
        /// </summary>
        public const string FName_EnabledFirstLoginRedir = "EnabledFirstLoginRedir";

        /// <summary>
        /// Do not allow to login to system till this date.
        /// </summary>
        public const string FName_LockToDate = "LockToDate";

        /// <summary>
        /// Count of last failed logins.
        /// </summary>
        public const string FName_FailLoginsCount = "FailLoginsCount";

        /// <summary>
        /// Last login fail date.
        /// </summary>
        public const string FName_LockDate = "LockDate";

        /// <summary>
        /// BootrstrapTheme for GUI interface
        /// </summary>
        public const string Fname_BootstrapTheme = "BootstrapTheme";

        /// <summary>
        /// Determines whether main menu is fixed at top of the page during vertical scroll of the page content
        /// </summary>
        public const string FName_AffixMainMenu = "AffixMainMenu";

        private string pF_UserID;

        private string pF_UserName;

        private string pF_Password;

        private string pF_PIN;

        private string pF_UserSignature;

        private bool pF_Admin;

        private string pF_DefWorkerID;

        private string pF_Module;

        private string pF_DepartmentID;

        private string pF_ASOID;

        private string pF_Email;

        private int pF_ScheduleFlags;

        private bool pF_NoActive;

        private string pF_UserGroupID;

        private string pF_SiteID;

        private long pF_MessageRights;

        private string pF_MessagePhone;

        private string pF_MessageEmail;

        private string pF_LangID;

        private string pF_DefUrl;

        private System.DateTime pF_PasswordLastChange;

        private string pF_FileID;

        private int pF_InternalPhoneNumber;

        private string pF_UserField1;

        private string pF_UserField2;

        private string pF_UserField3;

        private string pF_UserField4;

        private string pF_UserField5;

        private string pF_UserField6;

        private string pF_SkinID;

        private string pF_SectionID;

        private string pF_AutorizeType;

        private string pF_AutorizeTo;

        private string pF_LoginInfo;

        private bool pF_ReadOnly;

        private string pF_AppCodesAccess;

        private string pF_CustomerID;

        private string pF_FirstLoginRedir;

        private bool pF_EnabledFirstLoginRedir;

        private System.DateTime pF_LockToDate;

        private int pF_FailLoginsCount;

        private System.DateTime pF_LockDate;

        /// <summary>
        /// Builds the record from a row returned by the user procedures. A DBNull column leaves the
        /// field at its default: null for strings, false for bool, 0 for numbers, DateTime.MinValue
        /// for dates. Columns other than LoginInfo, BootstrapTheme and AffixMainMenu must exist in
        /// the row, or the indexer throws ArgumentException.
        /// </summary>
        public dtSYUsers(System.Data.DataRow Row) {
            if ((Row[FName_UserID] != System.DBNull.Value)) {
                // The direct cast needs the column to hold a string. Any other column type throws
                // InvalidCastException.
                this.pF_UserID = ((string)(Row[FName_UserID]));
            }
            if ((Row[FName_UserName] != System.DBNull.Value)) {
                this.pF_UserName = ((string)(Row[FName_UserName]));
            }
            if ((Row[FName_Password] != System.DBNull.Value)) {
                this.pF_Password = ((string)(Row[FName_Password]));
            }
            if ((Row[FName_PIN] != System.DBNull.Value)) {
                this.pF_PIN = ((string)(Row[FName_PIN]));
            }
            if ((Row[FName_UserSignature] != System.DBNull.Value)) {
                this.pF_UserSignature = ((string)(Row[FName_UserSignature]));
            }
            if ((Row[FName_Admin] != System.DBNull.Value)) {
                // Bit columns become "True" or "False" through ToString, which bool.Parse accepts.
                // A numeric column holding 1 or 0 would make it throw FormatException.
                this.pF_Admin = bool.Parse(Row[FName_Admin].ToString());
            }
            if ((Row[FName_DefWorkerID] != System.DBNull.Value)) {
                this.pF_DefWorkerID = ((string)(Row[FName_DefWorkerID]));
            }
            if ((Row[FName_Module] != System.DBNull.Value)) {
                this.pF_Module = ((string)(Row[FName_Module]));
            }
            if ((Row[FName_DepartmentID] != System.DBNull.Value)) {
                this.pF_DepartmentID = ((string)(Row[FName_DepartmentID]));
            }
            if ((Row[FName_ASOID] != System.DBNull.Value)) {
                this.pF_ASOID = ((string)(Row[FName_ASOID]));
            }
            if ((Row[FName_Email] != System.DBNull.Value)) {
                this.pF_Email = ((string)(Row[FName_Email]));
            }
            if ((Row[FName_ScheduleFlags] != System.DBNull.Value)) {
                this.pF_ScheduleFlags = int.Parse(Row[FName_ScheduleFlags].ToString());
            }
            if ((Row[FName_NoActive] != System.DBNull.Value)) {
                this.pF_NoActive = bool.Parse(Row[FName_NoActive].ToString());
            }
            if ((Row[FName_UserGroupID] != System.DBNull.Value)) {
                this.pF_UserGroupID = ((string)(Row[FName_UserGroupID]));
            }
            if ((Row[FName_SiteID] != System.DBNull.Value)) {
                this.pF_SiteID = ((string)(Row[FName_SiteID]));
            }
            if ((Row[FName_MessageRights] != System.DBNull.Value)) {
                this.pF_MessageRights = long.Parse(Row[FName_MessageRights].ToString());
            }
            if ((Row[FName_MessagePhone] != System.DBNull.Value)) {
                this.pF_MessagePhone = ((string)(Row[FName_MessagePhone]));
            }
            if ((Row[FName_MessageEmail] != System.DBNull.Value)) {
                this.pF_MessageEmail = ((string)(Row[FName_MessageEmail]));
            }
            if ((Row[FName_LangID] != System.DBNull.Value)) {
                this.pF_LangID = ((string)(Row[FName_LangID]));
            }
            if ((Row[FName_DefUrl] != System.DBNull.Value)) {
                this.pF_DefUrl = ((string)(Row[FName_DefUrl]));
            }
            if ((Row[FName_PasswordLastChange] != System.DBNull.Value)) {
                // The date goes through ToString and DateTime.Parse in the current culture. This
                // drops fractions of a second, for example 12:40:45.730 becomes 12:40:45. It also
                // depends on the thread culture reading back what it wrote.
                this.pF_PasswordLastChange = System.DateTime.Parse(Row[FName_PasswordLastChange].ToString());
            }
            if ((Row[FName_FileID] != System.DBNull.Value)) {
                this.pF_FileID = ((string)(Row[FName_FileID]));
            }
            if ((Row[FName_InternalPhoneNumber] != System.DBNull.Value)) {
                this.pF_InternalPhoneNumber = int.Parse(Row[FName_InternalPhoneNumber].ToString());
            }
            if ((Row[FName_UserField1] != System.DBNull.Value)) {
                this.pF_UserField1 = ((string)(Row[FName_UserField1]));
            }
            if ((Row[FName_UserField2] != System.DBNull.Value)) {
                this.pF_UserField2 = ((string)(Row[FName_UserField2]));
            }
            if ((Row[FName_UserField3] != System.DBNull.Value)) {
                this.pF_UserField3 = ((string)(Row[FName_UserField3]));
            }
            if ((Row[FName_UserField4] != System.DBNull.Value)) {
                this.pF_UserField4 = ((string)(Row[FName_UserField4]));
            }
            if ((Row[FName_UserField5] != System.DBNull.Value)) {
                this.pF_UserField5 = ((string)(Row[FName_UserField5]));
            }
            if ((Row[FName_UserField6] != System.DBNull.Value)) {
                this.pF_UserField6 = ((string)(Row[FName_UserField6]));
            }
            if ((Row[FName_SkinID] != System.DBNull.Value)) {
                this.pF_SkinID = ((string)(Row[FName_SkinID]));
            }
            if ((Row[FName_SectionID] != System.DBNull.Value)) {
                this.pF_SectionID = ((string)(Row[FName_SectionID]));
            }
            if ((Row[FName_AutorizeType] != System.DBNull.Value)) {
                this.pF_AutorizeType = ((string)(Row[FName_AutorizeType]));
            }
            if ((Row[FName_AutorizeTo] != System.DBNull.Value)) {
                this.pF_AutorizeTo = ((string)(Row[FName_AutorizeTo]));
            }
            // LoginInfo is read only when the result set includes that column, because not every
            // procedure returns it. It is checked by name first, so rows without it do not throw.
            if (((Row.Table.Columns[FName_LoginInfo] != null) 
                        && (Row[FName_LoginInfo] != System.DBNull.Value))) {
                this.pF_LoginInfo = ((string)(Row[FName_LoginInfo]));
            }
            if ((Row[FName_ReadOnly] != System.DBNull.Value)) {
                this.pF_ReadOnly = bool.Parse(Row[FName_ReadOnly].ToString());
            }
            if ((Row[FName_AppCodesAccess] != System.DBNull.Value)) {
                this.pF_AppCodesAccess = ((string)(Row[FName_AppCodesAccess]));
            }
            if ((Row[FName_CustomerID] != System.DBNull.Value)) {
                this.pF_CustomerID = ((string)(Row[FName_CustomerID]));
            }
            if ((Row[FName_FirstLoginRedir] != System.DBNull.Value)) {
                this.pF_FirstLoginRedir = ((string)(Row[FName_FirstLoginRedir]));
            }
            if ((Row[FName_EnabledFirstLoginRedir] != System.DBNull.Value)) {
                this.pF_EnabledFirstLoginRedir = bool.Parse(Row[FName_EnabledFirstLoginRedir].ToString());
            }
            if ((Row[FName_LockToDate] != System.DBNull.Value)) {
                this.pF_LockToDate = System.DateTime.Parse(Row[FName_LockToDate].ToString());
            }
            if ((Row[FName_FailLoginsCount] != System.DBNull.Value)) {
                this.pF_FailLoginsCount = int.Parse(Row[FName_FailLoginsCount].ToString());
            }
            if ((Row[FName_LockDate] != System.DBNull.Value)) {
                this.pF_LockDate = System.DateTime.Parse(Row[FName_LockDate].ToString());
            }
            // BootstrapTheme and AffixMainMenu are also optional columns. When missing, they keep
            // null and false.
            if (((Row.Table.Columns[Fname_BootstrapTheme] != null) 
                        && (Row[Fname_BootstrapTheme] != System.DBNull.Value))) {
                this.F_BootstrapTheme = ((string)(Row[Fname_BootstrapTheme]));
            }
            if (((Row.Table.Columns[FName_AffixMainMenu] != null) 
                        && (Row[FName_AffixMainMenu] != System.DBNull.Value))) {
                this.F_AffixMainMenu = bool.Parse(Row[FName_AffixMainMenu].ToString());
            }
        }

        /// <summary>
        /// Leaves every field at its default, so a save of a fresh instance sends NULL for strings
        /// and dates and false or 0 for the rest.
        /// </summary>
        public dtSYUsers() {
        }

        /// <summary>
        /// User ID
        /// </summary>
        public string F_UserID {
            get {
                return this.pF_UserID;
            }
            set {
                this.pF_UserID = value;
            }
        }

        /// <summary>
        /// User's full name
        /// </summary>
        public string F_UserName {
            get {
                return this.pF_UserName;
            }
            set {
                this.pF_UserName = value;
            }
        }

        /// <summary>
        /// User's password
        /// </summary>
        public string F_Password {
            get {
                return this.pF_Password;
            }
            set {
                this.pF_Password = value;
            }
        }

        /// <summary>
        /// User's personal security PIN number
        /// </summary>
        public string F_PIN {
            get {
                return this.pF_PIN;
            }
            set {
                this.pF_PIN = value;
            }
        }

        /// <summary>
        /// User's signature picture
        /// </summary>
        public string F_UserSignature {
            get {
                return this.pF_UserSignature;
            }
            set {
                this.pF_UserSignature = value;
            }
        }

        /// <summary>
        /// Is user administrator? Yes/No
        /// </summary>
        public bool F_Admin {
            get {
                return this.pF_Admin;
            }
            set {
                this.pF_Admin = value;
            }
        }

        /// <summary>
        /// Default balance for the user
        /// </summary>
        public string F_DefWorkerID {
            get {
                return this.pF_DefWorkerID;
            }
            set {
                this.pF_DefWorkerID = value;
            }
        }

        /// <summary>
        /// Default module, that user can use.
        /// </summary>
        public string F_Module {
            get {
                return this.pF_Module;
            }
            set {
                this.pF_Module = value;
            }
        }

        /// <summary>
        /// Default balance center (Department) for the user.
        /// </summary>
        public string F_DepartmentID {
            get {
                return this.pF_DepartmentID;
            }
            set {
                this.pF_DepartmentID = value;
            }
        }

        /// <summary>
        /// Optional ASO ID for user.
        /// </summary>
        public string F_ASOID {
            get {
                return this.pF_ASOID;
            }
            set {
                this.pF_ASOID = value;
            }
        }

        /// <summary>
        /// User's email for sending messages. (optional variable)
        /// </summary>
        public string F_Email {
            get {
                return this.pF_Email;
            }
            set {
                this.pF_Email = value;
            }
        }

        /// <summary>
        /// Bit fields for working time tracking setup.
        /// 1-Include in working time tracking.
        /// 2-Lock out editing time records.
        /// 4-Always require reasons for editing time (for any time record).
        /// 8-isGateController (must be connected to TM device)
        /// </summary>
        public int F_ScheduleFlags {
            get {
                return this.pF_ScheduleFlags;
            }
            set {
                this.pF_ScheduleFlags = value;
            }
        }

        /// <summary>
        /// Inactive user? Yes/No
        /// </summary>
        public bool F_NoActive {
            get {
                return this.pF_NoActive;
            }
            set {
                this.pF_NoActive = value;
            }
        }

        /// <summary>
        /// Default user group for this user.
        /// </summary>
        public string F_UserGroupID {
            get {
                return this.pF_UserGroupID;
            }
            set {
                this.pF_UserGroupID = value;
            }
        }

        /// <summary>
        /// Site ID
        /// </summary>
        public string F_SiteID {
            get {
                return this.pF_SiteID;
            }
            set {
                this.pF_SiteID = value;
            }
        }

        /// <summary>
        /// Bit fields for user's message rights
        /// 1-can reseive messages from system
        /// 2-can reseive SMS messages from system
        /// 4-can receive email messages from sstem
        /// </summary>
        public long F_MessageRights {
            get {
                return this.pF_MessageRights;
            }
            set {
                this.pF_MessageRights = value;
            }
        }

        /// <summary>
        /// User's phone number seperated by , that has rights to reseive SMS messages from system.
        /// </summary>
        public string F_MessagePhone {
            get {
                return this.pF_MessagePhone;
            }
            set {
                this.pF_MessagePhone = value;
            }
        }

        /// <summary>
        /// User's email seperated by , that has rights to reseive Email messages from system.
        /// </summary>
        public string F_MessageEmail {
            get {
                return this.pF_MessageEmail;
            }
            set {
                this.pF_MessageEmail = value;
            }
        }

        /// <summary>
        /// Select user's default language.
        /// </summary>
        public string F_LangID {
            get {
                return this.pF_LangID;
            }
            set {
                this.pF_LangID = value;
            }
        }

        /// <summary>
        /// Fixed URL for user's first screen after login.
        /// </summary>
        public string F_DefUrl {
            get {
                return this.pF_DefUrl;
            }
            set {
                this.pF_DefUrl = value;
            }
        }

        /// <summary>
        /// Date when the password has been created for the last time. This inform system about need to change password, because it has passed 3 months and more since last password creatino.
        /// </summary>
        public System.DateTime F_PasswordLastChange {
            get {
                return this.pF_PasswordLastChange;
            }
            set {
                this.pF_PasswordLastChange = value;
            }
        }

        /// <summary>
        /// Photo for this user  for optional identification.
        /// </summary>
        public string F_FileID {
            get {
                return this.pF_FileID;
            }
            set {
                this.pF_FileID = value;
            }
        }

        /// <summary>
        /// User's internal phone number (4 digits).
        /// </summary>
        public int F_InternalPhoneNumber {
            get {
                return this.pF_InternalPhoneNumber;
            }
            set {
                this.pF_InternalPhoneNumber = value;
            }
        }

        /// <summary>
        /// Optional user's custom field 1.
        /// </summary>
        public string F_UserField1 {
            get {
                return this.pF_UserField1;
            }
            set {
                this.pF_UserField1 = value;
            }
        }

        /// <summary>
        /// Optional user's custom field 2.
        /// </summary>
        public string F_UserField2 {
            get {
                return this.pF_UserField2;
            }
            set {
                this.pF_UserField2 = value;
            }
        }

        /// <summary>
        /// Optional user's custom field 3.
        /// </summary>
        public string F_UserField3 {
            get {
                return this.pF_UserField3;
            }
            set {
                this.pF_UserField3 = value;
            }
        }

        /// <summary>
        /// Optional user's custom field 4.
        /// </summary>
        public string F_UserField4 {
            get {
                return this.pF_UserField4;
            }
            set {
                this.pF_UserField4 = value;
            }
        }

        /// <summary>
        /// Optional user's custom field 5.
        /// </summary>
        public string F_UserField5 {
            get {
                return this.pF_UserField5;
            }
            set {
                this.pF_UserField5 = value;
            }
        }

        /// <summary>
        /// Optional user's custom field 6.
        /// </summary>
        public string F_UserField6 {
            get {
                return this.pF_UserField6;
            }
            set {
                this.pF_UserField6 = value;
            }
        }

        /// <summary>
        /// Optional user's appl. UI skin ID
        /// </summary>
        public string F_SkinID {
            get {
                return this.pF_SkinID;
            }
            set {
                this.pF_SkinID = value;
            }
        }

        /// <summary>
        /// Section of programm, in which modification were made last time
        /// </summary>
        public string F_SectionID {
            get {
                return this.pF_SectionID;
            }
            set {
                this.pF_SectionID = value;
            }
        }

        /// <summary>
        /// Autorize type: ALL-All, B-By Balance Center, C-By Cost, ...
        /// </summary>
        public string F_AutorizeType {
            get {
                return this.pF_AutorizeType;
            }
            set {
                this.pF_AutorizeType = value;
            }
        }

        /// <summary>
        /// ID Tag optional determine current autorization.
        /// </summary>
        public string F_AutorizeTo {
            get {
                return this.pF_AutorizeTo;
            }
            set {
                this.pF_AutorizeTo = value;
            }
        }

        /// <summary>
        /// Read only permission
        /// </summary>
        public bool F_ReadOnly {
            get {
                return this.pF_ReadOnly;
            }
            set {
                this.pF_ReadOnly = value;
            }
        }

        /// <summary>
        /// Specific access for application codes.
        /// </summary>
        public string F_AppCodesAccess {
            get {
                return this.pF_AppCodesAccess;
            }
            set {
                this.pF_AppCodesAccess = value;
            }
        }

        /// <summary>
        /// Customer ID
        /// </summary>
        public string F_CustomerID {
            get {
                return this.pF_CustomerID;
            }
            set {
                this.pF_CustomerID = value;
            }
        }

        /// <summary>
        /// First page after login. This is specific page after login. It is ID of RPUReports.
        /// </summary>
        public string F_FirstLoginRedir {
            get {
                return this.pF_FirstLoginRedir;
            }
            set {
                this.pF_FirstLoginRedir = value;
            }
        }

        /// <summary>
        /// First page after login is/isn't enabled.
        /// </summary>
        public bool F_EnabledFirstLoginRedir {
            get {
                return this.pF_EnabledFirstLoginRedir;
            }
            set {
                this.pF_EnabledFirstLoginRedir = value;
            }
        }

        /// <summary>
        /// Do not allow to login to system till this date.
        /// </summary>
        public System.DateTime F_LockToDate {
            get {
                return this.pF_LockToDate;
            }
            set {
                this.pF_LockToDate = value;
            }
        }

        /// <summary>
        /// Count of last failed logins.
        /// </summary>
        public int F_FailLoginsCount {
            get {
                return this.pF_FailLoginsCount;
            }
            set {
                this.pF_FailLoginsCount = value;
            }
        }

        /// <summary>
        /// Last login fail date.
        /// </summary>
        public System.DateTime F_LockDate {
            get {
                return this.pF_LockDate;
            }
            set {
                this.pF_LockDate = value;
            }
        }

        /// <summary>
        /// BootrstrapTheme for GUI interface
        /// </summary>
        public string F_BootstrapTheme {
            // Auto-property with no backing pF_ field, unlike the generated fields above. It is
            // filled only by the constructor, and DB_Update never sends it.
            get;
            set;
        }

        /// <summary>
        /// Determines whether main menu is fixed at top of the page during vertical scroll of the page content
        /// </summary>
        public bool F_AffixMainMenu {
            // Sent by DB_Update as @AffixMainMenu, but not by DB_Search.
            get;
            set;
        }
        #region "Last DataReader handlers - Created by BrameroCodeGenerator on 24/11/2022 12:40:46"
        /// <summary>
        /// Update SYUsers
        /// </summary>
        /// <returns>Data of modified row</returns>
        public static dtSYUsers DB_Update(string _UserID, string _UserName, string _Password, string _PIN, string _UserSignature, bool _Admin, string _DefWorkerID, string _Module, string _DepartmentID, string _ASOID, string _Email, int _ScheduleFlags, bool _NoActive, string _UserGroupID, string _SiteID, long _MessageRights, string _MessagePhone, string _MessageEmail, string _LangID, string _DefUrl, System.DateTime _PasswordLastChange, string _FileID, int _InternalPhoneNumber, string _UserField1, string _UserField2, string _UserField3, string _UserField4, string _UserField5, string _UserField6, string _SkinID, string _SectionID, string _AutorizeType, string _AutorizeTo, bool _ReadOnly, string _AppCodesAccess, string _CustomerID, string _FirstLoginRedir, bool _EnabledFirstLoginRedir, System.DateTime _LockToDate, int _FailLoginsCount, System.DateTime _LockDate, bool _AffixMainMenu) {
            // @UserID is sent as an input-output parameter, so the procedure can return a key
            // different from the one passed, such as a newly assigned ID. Line 991 reads that
            // value back into the result.
            System.Data.SqlClient.SqlParameter _UserID_CMD = new System.Data.SqlClient.SqlParameter();
            _UserID_CMD.ParameterName = "@UserID";
            _UserID_CMD.Value = _UserID;
            _UserID_CMD.Direction = System.Data.ParameterDirection.InputOutput;
            _UserID_CMD.DbType = System.Data.DbType.String;
            // Output is cut to 50 characters. A longer ID written by the procedure comes back
            // truncated.
            _UserID_CMD.Size = 50;
            // Null strings are sent as DBNull because a SqlParameter whose Value is null counts as
            // not supplied, and the procedure would use its own default. DateTime.MinValue is sent
            // as DBNull because it is below the lowest SQL Server datetime (year 1753). This
            // matches the constructor, which leaves MinValue for a NULL date column, so NULL dates
            // survive a read-then-save. LoginInfo and BootstrapTheme are never sent.
            System.Data.SqlClient.SqlParameterCollection _sqlCMDs = DataReader.MSSQL_DB_Update("SYUsers_Update", _UserID_CMD, new System.Data.SqlClient.SqlParameter("@UserName", (_UserName == null ? (object)System.DBNull.Value : (object)_UserName)), new System.Data.SqlClient.SqlParameter("@Password", (_Password == null ? (object)System.DBNull.Value : (object)_Password)), new System.Data.SqlClient.SqlParameter("@PIN", (_PIN == null ? (object)System.DBNull.Value : (object)_PIN)), new System.Data.SqlClient.SqlParameter("@UserSignature", (_UserSignature == null ? (object)System.DBNull.Value : (object)_UserSignature)), new System.Data.SqlClient.SqlParameter("@Admin", _Admin), new System.Data.SqlClient.SqlParameter("@DefWorkerID", (_DefWorkerID == null ? (object)System.DBNull.Value : (object)_DefWorkerID)), new System.Data.SqlClient.SqlParameter("@Module", (_Module == null ? (object)System.DBNull.Value : (object)_Module)), new System.Data.SqlClient.SqlParameter("@DepartmentID", (_DepartmentID == null ? (object)System.DBNull.Value : (object)_DepartmentID)), new System.Data.SqlClient.SqlParameter("@ASOID", (_ASOID == null ? (object)System.DBNull.Value : (object)_ASOID)), new System.Data.SqlClient.SqlParameter("@Email", (_Email == null ? (object)System.DBNull.Value : (object)_Email)), new System.Data.SqlClient.SqlParameter("@ScheduleFlags", _ScheduleFlags), new System.Data.SqlClient.SqlParameter("@NoActive", _NoActive), new System.Data.SqlClient.SqlParameter("@UserGroupID", (_UserGroupID == null ? (object)System.DBNull.Value : (object)_UserGroupID)), new System.Data.SqlClient.SqlParameter("@SiteID", (_SiteID == null ? (object)System.DBNull.Value : (object)_SiteID)), new System.Data.SqlClient.SqlParameter("@MessageRights", _MessageRights), new System.Data.SqlClient.SqlParameter("@MessagePhone", (_MessagePhone == null ? (object)System.DBNull.Value : (object)_MessagePhone)), new System.Data.SqlClient.SqlParameter("@MessageEmail", (_MessageEmail == null ? (object)System.DBNull.Value : (object)_MessageEmail)), new System.Data.SqlClient.SqlParameter("@LangID", (_LangID == null ? (object)System.DBNull.Value : (object)_LangID)), new System.Data.SqlClient.SqlParameter("@DefUrl", (_DefUrl == null ? (object)System.DBNull.Value : (object)_DefUrl)), new System.Data.SqlClient.SqlParameter("@PasswordLastChange", (_PasswordLastChange == System.DateTime.MinValue ? (object)System.DBNull.Value : (object)_PasswordLastChange)), new System.Data.SqlClient.SqlParameter("@FileID", (_FileID == null ? (object)System.DBNull.Value : (object)_FileID)), new System.Data.SqlClient.SqlParameter("@InternalPhoneNumber", _InternalPhoneNumber), new System.Data.SqlClient.SqlParameter("@UserField1", (_UserField1 == null ? (object)System.DBNull.Value : (object)_UserField1)), new System.Data.SqlClient.SqlParameter("@UserField2", (_UserField2 == null ? (object)System.DBNull.Value : (object)_UserField2)), new System.Data.SqlClient.SqlParameter("@UserField3", (_UserField3 == null ? (object)System.DBNull.Value : (object)_UserField3)), new System.Data.SqlClient.SqlParameter("@UserField4", (_UserField4 == null ? (object)System.DBNull.Value : (object)_UserField4)), new System.Data.SqlClient.SqlParameter("@UserField5", (_UserField5 == null ? (object)System.DBNull.Value : (object)_UserField5)), new System.Data.SqlClient.SqlParameter("@UserField6", (_UserField6 == null ? (object)System.DBNull.Value : (object)_UserField6)), new System.Data.SqlClient.SqlParameter("@SkinID", (_SkinID == null ? (object)System.DBNull.Value : (object)_SkinID)), new System.Data.SqlClient.SqlParameter("@SectionID", (_SectionID == null ? (object)System.DBNull.Value : (object)_SectionID)), new System.Data.SqlClient.SqlParameter("@AutorizeType", (_AutorizeType == null ? (object)System.DBNull.Value : (object)_AutorizeType)), new System.Data.SqlClient.SqlParameter("@AutorizeTo", (_AutorizeTo == null ? (object)System.DBNull.Value : (object)_AutorizeTo)), new System.Data.SqlClient.SqlParameter("@ReadOnly", _ReadOnly), new System.Data.SqlClient.SqlParameter("@AppCodesAccess", (_AppCodesAccess == null ? (object)System.DBNull.Value : (object)_AppCodesAccess)), new System.Data.SqlClient.SqlParameter("@CustomerID", (_CustomerID == null ? (object)System.DBNull.Value : (object)_CustomerID)), new System.Data.SqlClient.SqlParameter("@FirstLoginRedir", (_FirstLoginRedir == null ? (object)System.DBNull.Value : (object)_FirstLoginRedir)), new System.Data.SqlClient.SqlParameter("@EnabledFirstLoginRedir", _EnabledFirstLoginRedir), new System.Data.SqlClient.SqlParameter("@LockToDate", (_LockToDate == System.DateTime.MinValue ? (object)System.DBNull.Value : (object)_LockToDate)), new System.Data.SqlClient.SqlParameter("@FailLoginsCount", _FailLoginsCount), new System.Data.SqlClient.SqlParameter("@LockDate", (_LockDate == System.DateTime.MinValue ? (object)System.DBNull.Value : (object)_LockDate)), new System.Data.SqlClient.SqlParameter("@AffixMainMenu", _AffixMainMenu));
            // The returned object is built from the arguments, not reread from the database. Only
            // the UserID comes from the procedure, so values changed by the procedure itself, such
            // as defaults or triggers, are not seen. F_LoginInfo and F_BootstrapTheme stay unset
            // here.
            dtSYUsers _Current_dtSYUsers = new dtSYUsers();
            _Current_dtSYUsers.F_UserID = ((string)(_sqlCMDs["@UserID"].Value));
            _Current_dtSYUsers.F_UserName = _UserName;
            _Current_dtSYUsers.F_Password = _Password;
            _Current_dtSYUsers.F_PIN = _PIN;
            _Current_dtSYUsers.F_UserSignature = _UserSignature;
            _Current_dtSYUsers.F_Admin = _Admin;
            _Current_dtSYUsers.F_DefWorkerID = _DefWorkerID;
            _Current_dtSYUsers.F_Module = _Module;
            _Current_dtSYUsers.F_DepartmentID = _DepartmentID;
            _Current_dtSYUsers.F_ASOID = _ASOID;
            _Current_dtSYUsers.F_Email = _Email;
            _Current_dtSYUsers.F_ScheduleFlags = _ScheduleFlags;
            _Current_dtSYUsers.F_NoActive = _NoActive;
            _Current_dtSYUsers.F_UserGroupID = _UserGroupID;
            _Current_dtSYUsers.F_SiteID = _SiteID;
            _Current_dtSYUsers.F_MessageRights = _MessageRights;
            _Current_dtSYUsers.F_MessagePhone = _MessagePhone;
            _Current_dtSYUsers.F_MessageEmail = _MessageEmail;
            _Current_dtSYUsers.F_LangID = _LangID;
            _Current_dtSYUsers.F_DefUrl = _DefUrl;
            _Current_dtSYUsers.F_PasswordLastChange = _PasswordLastChange;
            _Current_dtSYUsers.F_FileID = _FileID;
            _Current_dtSYUsers.F_InternalPhoneNumber = _InternalPhoneNumber;
            _Current_dtSYUsers.F_UserField1 = _UserField1;
            _Current_dtSYUsers.F_UserField2 = _UserField2;
            _Current_dtSYUsers.F_UserField3 = _UserField3;
            _Current_dtSYUsers.F_UserField4 = _UserField4;
            _Current_dtSYUsers.F_UserField5 = _UserField5;
            _Current_dtSYUsers.F_UserField6 = _UserField6;
            _Current_dtSYUsers.F_SkinID = _SkinID;
            _Current_dtSYUsers.F_SectionID = _SectionID;
            _Current_dtSYUsers.F_AutorizeType = _AutorizeType;
            _Current_dtSYUsers.F_AutorizeTo = _AutorizeTo;
            _Current_dtSYUsers.F_ReadOnly = _ReadOnly;
            _Current_dtSYUsers.F_AppCodesAccess = _AppCodesAccess;
            _Current_dtSYUsers.F_CustomerID = _CustomerID;
            _Current_dtSYUsers.F_FirstLoginRedir = _FirstLoginRedir;
            _Current_dtSYUsers.F_EnabledFirstLoginRedir = _EnabledFirstLoginRedir;
            _Current_dtSYUsers.F_LockToDate = _LockToDate;
            _Current_dtSYUsers.F_FailLoginsCount = _FailLoginsCount;
            _Current_dtSYUsers.F_LockDate = _LockDate;
            _Current_dtSYUsers.F_AffixMainMenu = _AffixMainMenu;
            return _Current_dtSYUsers;
        }

        /// <summary>
        /// Update SYUsers
        /// </summary>
        /// <returns>Data of modified row</returns>
        public dtSYUsers DB_Update() {
            // Saves the current state of this instance. The result is a new object, so this
            // instance is not updated, not even with a UserID the procedure assigned.
            return DB_Update(this.F_UserID, this.F_UserName, this.F_Password, this.F_PIN, this.F_UserSignature, this.F_Admin, this.F_DefWorkerID, this.F_Module, this.F_DepartmentID, this.F_ASOID, this.F_Email, this.F_ScheduleFlags, this.F_NoActive, this.F_UserGroupID, this.F_SiteID, this.F_MessageRights, this.F_MessagePhone, this.F_MessageEmail, this.F_LangID, this.F_DefUrl, this.F_PasswordLastChange, this.F_FileID, this.F_InternalPhoneNumber, this.F_UserField1, this.F_UserField2, this.F_UserField3, this.F_UserField4, this.F_UserField5, this.F_UserField6, this.F_SkinID, this.F_SectionID, this.F_AutorizeType, this.F_AutorizeTo, this.F_ReadOnly, this.F_AppCodesAccess, this.F_CustomerID, this.F_FirstLoginRedir, this.F_EnabledFirstLoginRedir, this.F_LockToDate, this.F_FailLoginsCount, this.F_LockDate, this.F_AffixMainMenu);
        }

        /// <summary>
        /// Delete SYUsers
        /// </summary>
        /// <param name="_UserID">User ID</param>
        public static void DB_Remove(string _UserID) {
            // UserID is the only key sent. Whether linked records are removed is up to
            // SYUsers_Remove.
            DataReader.MSSQL_DB_Remove("SYUsers_Remove", new System.Data.SqlClient.SqlParameter("@UserID", _UserID));
        }

        /// <summary>
        /// GetByID SYUsers
        /// </summary>
        /// <param name="_UserID">User ID</param>
        /// <returns>Data of SYUsers row</returns>
        public static dtSYUsers DB_GetByID(string _UserID) {
            // The returned type is dtSYUsers, so the row reader is given the type used to build
            // the result. A missing user depends on what MSSQL_DB_GetRow returns for an empty
            // result.
            return ((dtSYUsers)(DataReader.MSSQL_DB_GetRow(typeof(dtSYUsers), "SYUsers_GetByID", new System.Data.SqlClient.SqlParameter("@UserID", _UserID))));
        }

        /// <summary>
        /// Get dtSYUsers
        /// </summary>
        /// <returns>List with information from parent Data Type</returns>
        public static dtSYUsers[] DB_Get() {
            System.Array _All_Rows = DataReader.MSSQL_DB_Get(typeof(dtSYUsers), "SYUsers_Get");
            // The cast through object succeeds only if the array returned is actually a
            // dtSYUsers[]. A plain DataRow[] would throw InvalidCastException.
            return ((dtSYUsers[])((object)(_All_Rows)));
        }

        /// <summary>
        /// Search dtSYUsers
        /// </summary>
        /// <returns>List with information from parent Data Type</returns>
        public static dtSYUsers[] DB_Search(string _UserID, string _UserName, string _Password, string _PIN, string _UserSignature, bool _Admin, string _DefWorkerID, string _Module, string _DepartmentID, string _ASOID, string _Email, int _ScheduleFlags, bool _NoActive, string _UserGroupID, string _SiteID, long _MessageRights, string _MessagePhone, string _MessageEmail, string _LangID, string _DefUrl, System.DateTime _PasswordLastChange, string _FileID, int _InternalPhoneNumber, string _UserField1, string _UserField2, string _UserField3, string _UserField4, string _UserField5, string _UserField6, string _SkinID, string _SectionID, string _AutorizeType, string _AutorizeTo, bool _ReadOnly, string _AppCodesAccess, string _CustomerID, string _FirstLoginRedir, bool _EnabledFirstLoginRedir, System.DateTime _LockToDate, int _FailLoginsCount, System.DateTime _LockDate) {
            // Unlike DB_Update, null strings are passed as they are. A null Value counts as not
            // supplied, so the procedure's defaults apply to those filters. Bool and numeric
            // filters are always sent, so false and 0 are real search values and not "any".
            System.Data.SqlClient.SqlParameter[] SQL_Parameters = new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@UserID", _UserID),
                    new System.Data.SqlClient.SqlParameter("@UserName", _UserName),
                    new System.Data.SqlClient.SqlParameter("@Password", _Password),
                    new System.Data.SqlClient.SqlParameter("@PIN", _PIN),
                    new System.Data.SqlClient.SqlParameter("@UserSignature", _UserSignature),
                    new System.Data.SqlClient.SqlParameter("@Admin", _Admin),
                    new System.Data.SqlClient.SqlParameter("@DefWorkerID", _DefWorkerID),
                    new System.Data.SqlClient.SqlParameter("@Module", _Module),
                    new System.Data.SqlClient.SqlParameter("@DepartmentID", _DepartmentID),
                    new System.Data.SqlClient.SqlParameter("@ASOID", _ASOID),
                    new System.Data.SqlClient.SqlParameter("@Email", _Email),
                    new System.Data.SqlClient.SqlParameter("@ScheduleFlags", _ScheduleFlags),
                    new System.Data.SqlClient.SqlParameter("@NoActive", _NoActive),
                    new System.Data.SqlClient.SqlParameter("@UserGroupID", _UserGroupID),
                    new System.Data.SqlClient.SqlParameter("@SiteID", _SiteID),
                    new System.Data.SqlClient.SqlParameter("@MessageRights", _MessageRights),
                    new System.Data.SqlClient.SqlParameter("@MessagePhone", _MessagePhone),
                    new System.Data.SqlClient.SqlParameter("@MessageEmail", _MessageEmail),
                    new System.Data.SqlClient.SqlParameter("@LangID", _LangID),
                    new System.Data.SqlClient.SqlParameter("@DefUrl", _DefUrl),
                    new System.Data.SqlClient.SqlParameter("@PasswordLastChange", (_PasswordLastChange == System.DateTime.MinValue ? (object)System.DBNull.Value : (object)_PasswordLastChange)),
                    new System.Data.SqlClient.SqlParameter("@FileID", _FileID),
                    new System.Data.SqlClient.SqlParameter("@InternalPhoneNumber", _InternalPhoneNumber),
                    new System.Data.SqlClient.SqlParameter("@UserField1", _UserField1),
                    new System.Data.SqlClient.SqlParameter("@UserField2", _UserField2),
                    new System.Data.SqlClient.SqlParameter("@UserField3", _UserField3),
                    new System.Data.SqlClient.SqlParameter("@UserField4", _UserField4),
                    new System.Data.SqlClient.SqlParameter("@UserField5", _UserField5),
                    new System.Data.SqlClient.SqlParameter("@UserField6", _UserField6),
                    new System.Data.SqlClient.SqlParameter("@SkinID", _SkinID),
                    new System.Data.SqlClient.SqlParameter("@SectionID", _SectionID),
                    new System.Data.SqlClient.SqlParameter("@AutorizeType", _AutorizeType),
                    new System.Data.SqlClient.SqlParameter("@AutorizeTo", _AutorizeTo),
                    new System.Data.SqlClient.SqlParameter("@ReadOnly", _ReadOnly),
                    new System.Data.SqlClient.SqlParameter("@AppCodesAccess", _AppCodesAccess),
                    new System.Data.SqlClient.SqlParameter("@CustomerID", _CustomerID),
                    new System.Data.SqlClient.SqlParameter("@FirstLoginRedir", _FirstLoginRedir),
                    new System.Data.SqlClient.SqlParameter("@EnabledFirstLoginRedir", _EnabledFirstLoginRedir),
                    new System.Data.SqlClient.SqlParameter("@LockToDate", (_LockToDate == System.DateTime.MinValue ? (object)System.DBNull.Value : (object)_LockToDate)),
                    new System.Data.SqlClient.SqlParameter("@FailLoginsCount", _FailLoginsCount),
                    new System.Data.SqlClient.SqlParameter("@LockDate", (_LockDate == System.DateTime.MinValue ? (object)System.DBNull.Value : (object)_LockDate))};
            // The same array cast rule as in DB_Get applies to the search result.
            System.Array All_Rows = DataReader.MSSQL_DB_Get(typeof(dtSYUsers), "SYUsers_Search", SQL_Parameters);
            return ((dtSYUsers[])((object)(All_Rows)));
        }

        /// <summary>
        /// Read-only: this value is filled only from a row that has a LoginInfo column, and no
        /// procedure here writes it.
        /// </summary>
        public string F_LoginInfo {
            get {
                return this.pF_LoginInfo;
            }
        }

        /// <summary>
        /// User Login
        /// </summary>
        /// <returns>Logged in user row</returns>
        public static dtSYUsers DB_Login(string _UserID, string _Pass, string _OptionalInfo, string _OptionalInfo2, string _AppCode, string _TokenID, string _SiteID) {
            // Login goes through a row lookup. The password and the two optional info strings are
            // handed to SYUsers_LogIn as they are, and the procedure decides success. A returned
            // row is the logged-in user.
            return ((dtSYUsers)(DataReader.MSSQL_DB_GetRow(typeof(dtSYUsers), "SYUsers_LogIn", new System.Data.SqlClient.SqlParameter("@UserID", _UserID), new System.Data.SqlClient.SqlParameter("@Pass", _Pass), new System.Data.SqlClient.SqlParameter("@OptionalInfo", _OptionalInfo), new System.Data.SqlClient.SqlParameter("@OptionalInfo2", _OptionalInfo2), new System.Data.SqlClient.SqlParameter("@AppCode", _AppCode), new System.Data.SqlClient.SqlParameter("@TokenID", _TokenID), new System.Data.SqlClient.SqlParameter("@SiteID", _SiteID))));
        }

        /// <summary>
        /// User Login
        /// </summary>
        /// <returns>Logged in user row</returns>
        public static dtSYUsers DB_Login(string _UserID, string _Pass, string _OptionalInfo, string _OptionalInfo2, string _AppCode, string _TokenID, string _SiteID, bool _PassIsEncrypted) {
            // Same as the shorter overload but also sends @PassIsEncrypted. The shorter overload
            // leaves that parameter unsent, so the procedure's own default applies.
            return ((dtSYUsers)(DataReader.MSSQL_DB_GetRow(typeof(dtSYUsers), "SYUsers_LogIn", new System.Data.SqlClient.SqlParameter("@UserID", _UserID), new System.Data.SqlClient.SqlParameter("@Pass", _Pass), new System.Data.SqlClient.SqlParameter("@OptionalInfo", _OptionalInfo), new System.Data.SqlClient.SqlParameter("@OptionalInfo2", _OptionalInfo2), new System.Data.SqlClient.SqlParameter("@AppCode", _AppCode), new System.Data.SqlClient.SqlParameter("@TokenID", _TokenID), new System.Data.SqlClient.SqlParameter("@SiteID", _SiteID), new System.Data.SqlClient.SqlParameter("@PassIsEncrypted", _PassIsEncrypted))));
        }

        /// <summary>
        /// Change user's password.
        /// </summary>
        /// <returns>1-OK, -1-Wrong old password, -2-Password does not suit to rules</returns>
        public static int DB_ChangePassword(string _UserID, string _OldPass, string _NewPass, int _ForceChange) {
            System.Data.SqlClient.SqlParameter _OK = new System.Data.SqlClient.SqlParameter();
            _OK.ParameterName = "@OK";
            _OK.Value = 0;
            _OK.Direction = System.Data.ParameterDirection.InputOutput;
            // @OK is an input-output Int16 that starts at 0. The documented results are 1, -1 and
            // -2, and 0 comes back if the procedure never assigns it. A NULL output makes
            // int.Parse throw.
            _OK.DbType = System.Data.DbType.Int16;
            // _ForceChange is sent as @Force. Any meaning besides 0 belongs to the procedure.
            System.Data.SqlClient.SqlParameterCollection _sqlCMDs = DataReader.MSSQL_DB_Update("SYUsers_ChangePassword", _OK, new System.Data.SqlClient.SqlParameter("@UserID", _UserID), new System.Data.SqlClient.SqlParameter("@OldPass", _OldPass), new System.Data.SqlClient.SqlParameter("@NewPass", _NewPass), new System.Data.SqlClient.SqlParameter("@Force", _ForceChange));
            return int.Parse(_sqlCMDs["@OK"].Value.ToString());
        }

        /// <summary>
        /// Change user's password.
        /// </summary>
        /// <returns>1-OK, -1-Wrong old password, -2-Password does not suit to rules</returns>
        public static int DB_ChangePassword(string _UserID, string _OldPass, string _NewPass) {
            // Sends 0 for @Force.
            return DB_ChangePassword(_UserID, _OldPass, _NewPass, 0);
        }

        /// <summary>
        /// Get by UserGroupID dtSYUsers
        /// </summary>
        /// <returns>List with information from parent Data Type</returns>
        public static dtSYUsers[] DB_GetByUserGroupID(string _UserGroupID) {
            // The array cast rule from DB_Get applies. A null group ID is sent as a parameter with
            // no value, so the procedure default applies.
            System.Array _All_Rows = DataReader.MSSQL_DB_Get(typeof(dtSYUsers), "SYUsers_GetByUserGroupID", new System.Data.SqlClient.SqlParameter("@UserGroupID", _UserGroupID));
            return ((dtSYUsers[])((object)(_All_Rows)));
        }

        /// <summary>
        /// Allow Credentials login for AuthCode
        /// </summary>
        /// <returns>CodeID</returns>
        public static string DB_AllowAuthCodeLogin(string _UserID, string _Password, string _IP, string _AppCode) {
            System.Data.SqlClient.SqlParameter _CodeID = new System.Data.SqlClient.SqlParameter();
            _CodeID.ParameterName = "@CodeID";
            // @CodeID starts as DBNull. If the procedure leaves it NULL, ToString on DBNull gives
            // an empty string, so callers get "" and not null when no code was issued.
            _CodeID.Value = System.DBNull.Value;
            _CodeID.Direction = System.Data.ParameterDirection.InputOutput;
            _CodeID.DbType = System.Data.DbType.String;
            // Codes longer than 50 characters come back truncated.
            _CodeID.Size = 50;
            System.Data.SqlClient.SqlParameterCollection _sqlCMDs = DataReader.MSSQL_DB_Update("SYUsers_AllowAuthCodeLogin", _CodeID, new System.Data.SqlClient.SqlParameter("@UserID", _UserID), new System.Data.SqlClient.SqlParameter("@Pass", _Password), new System.Data.SqlClient.SqlParameter("@IP", _IP), new System.Data.SqlClient.SqlParameter("@AppCode", _AppCode));
            return _sqlCMDs["@CodeID"].Value.ToString();
        }

        /// <summary>
        /// Check AuthCode
        /// </summary>
        /// <returns>1-OK - Login correct, 2-Specified user is not allowed for this IP.</returns>
        public static int DB_CheckAuthCode(string _CodeID, string _Code, string _IP, string _UserID) {
            System.Data.SqlClient.SqlParameter _OK = new System.Data.SqlClient.SqlParameter();
            _OK.ParameterName = "@OK";
            _OK.Value = 0;
            _OK.Direction = System.Data.ParameterDirection.InputOutput;
            // Output starts at 0, so 0 means the procedure set no result. Other values besides the
            // documented 1 and 2 are passed through.
            _OK.DbType = System.Data.DbType.Int16;
            // The parameters are sent in a different order from the method arguments. Binding is
            // by name, so the order does not matter.
            System.Data.SqlClient.SqlParameterCollection _sqlCMDs = DataReader.MSSQL_DB_Update("SYUsers_CheckAuthCode", _OK, new System.Data.SqlClient.SqlParameter("@CodeID", _CodeID), new System.Data.SqlClient.SqlParameter("@UserID", _UserID), new System.Data.SqlClient.SqlParameter("@Code", _Code), new System.Data.SqlClient.SqlParameter("@IP", _IP));
            return int.Parse(_sqlCMDs["@OK"].Value.ToString());
        }

        /// <summary>
        /// Check if IP is trusted.
        /// </summary>
        /// <returns>If output integer value differet from zero - relevant IP is trusted.</returns>
        public static int DB_TrustIP_Check(string _IP, string _AppCode) {
            if ((_IP.Length < 7)) {
                _IP = "127.0.0.1";
            }
            System.Data.SqlClient.SqlParameter _Type = new System.Data.SqlClient.SqlParameter();
            _Type.ParameterName = "@Type";
            _Type.Value = 0;
            _Type.Direction = System.Data.ParameterDirection.InputOutput;
            _Type.DbType = System.Data.DbType.Int16;
            // @Type is an input-output Int16 that starts at 0. If the procedure does not assign
            // it, the method returns 0, which callers read as "not trusted". A NULL output turns
            // into an empty string and makes int.Parse throw.
            System.Data.SqlClient.SqlParameterCollection _sqlCMDs = DataReader.MSSQL_DB_Update("SYTrustIP_Check", _Type, new System.Data.SqlClient.SqlParameter("@IP", _IP), new System.Data.SqlClient.SqlParameter("@AppCode", _AppCode));
            // Any non-zero value means trusted. The number itself is passed through unchanged.
            return int.Parse(_sqlCMDs["@Type"].Value.ToString());
        }

        /// <summary>
        /// Check if browser is trusted.
        /// </summary>
        /// <returns>If output value could be '1' - autocheck differences only MajorVersion. If output value could be '1,8' - autocheck differences MajorVersion and MinorVersion. If output value is empty string - this browser is not trusted.</returns>
        public static string DB_TrustBrowser_Check(string _UserAgent, string _AppCode) {
            System.Data.SqlClient.SqlParameter _Output = new System.Data.SqlClient.SqlParameter();
            _Output.ParameterName = "@Output";
            // @Output starts as an empty string, and empty means "not trusted". A procedure that
            // never assigns it therefore reports the browser as untrusted.
            _Output.Value = "";
            _Output.Direction = System.Data.ParameterDirection.InputOutput;
            _Output.DbType = System.Data.DbType.String;
            // Results longer than 1000 characters are cut off, which can split the comma-separated
            // version list.
            _Output.Size = 1000;
            System.Data.SqlClient.SqlParameterCollection _sqlCMDs = DataReader.MSSQL_DB_Update("SYTrustBrowser_Check", _Output, new System.Data.SqlClient.SqlParameter("@UserAgent", _UserAgent), new System.Data.SqlClient.SqlParameter("@AppCode", _AppCode));
            return _sqlCMDs["@Output"].Value.ToString();
        }

        /// <summary>
        /// Check if browser is trusted.
        /// </summary>
        /// <returns>String with description for this user agent.
        /// ReasonToNotTrust - If output value in begining is 'ReasonToNotTrust="Your browser is new."' - this browser is not defined.</returns>
        public static string DB_TrustBrowser_GetInfo(string _UserAgent) {
            System.Data.SqlClient.SqlParameter _Output = new System.Data.SqlClient.SqlParameter();
            _Output.ParameterName = "@Output";
            // Starts empty. The returned description is limited to 1000 characters, and a NULL
            // output becomes an empty string through DBNull.ToString.
            _Output.Value = "";
            _Output.Direction = System.Data.ParameterDirection.InputOutput;
            _Output.DbType = System.Data.DbType.String;
            _Output.Size = 1000;
            System.Data.SqlClient.SqlParameterCollection _sqlCMDs = DataReader.MSSQL_DB_Update("SYTrustBrowser_GetInfo", _Output, new System.Data.SqlClient.SqlParameter("@UserAgent", _UserAgent));
            return _sqlCMDs["@Output"].Value.ToString();
        }
        #endregion
    }
    #endregion
}
