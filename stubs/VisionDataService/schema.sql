-- Stands in for the product's VisionData data service, which is absent here: the database behind
-- it on PostgreSQL. A table per data class (named from its procedure prefix, columns from its
-- FName_ constants in the types that its DataRow constructor casts to, the primary key that its
-- DB_GetByID takes), and a function for each procedure with its own meaning, written from its
-- callers. Plain _Get, _GetByID, _GetBy<Column>, _Search, _Update and _Remove, _Remove2,
-- _RemoveBy<Column> need no function: the service's generic rule serves them from the table
-- (Procedures.cs). Function arguments are named like the procedure's parameters without '@' (the
-- service matches them without regard to case); a procedure whose caller reads parameters back
-- (MSSQL_DB_Update) has them as INOUT.
-- Re-runnable: it drops schema public with all it holds and creates it anew (run.sh loads it at
-- every start).

SET client_min_messages = warning;
DROP SCHEMA IF EXISTS public CASCADE;
CREATE SCHEMA public;

-- dtSYUsers. Password holds the password as the data class saves it (DB_Update sends F_Password
-- as it is); SYUsers_LogIn compares it, or with PassIsEncrypted its MD5 in hex, the form of
-- Configure.getMd5Hash.
CREATE TABLE SYUsers (
    UserID text PRIMARY KEY,
    UserName text,
    Password text,
    PIN text,
    UserSignature text,
    Admin boolean NOT NULL DEFAULT false,
    DefWorkerID text,
    Module text,
    DepartmentID text,
    ASOID text,
    Email text,
    ScheduleFlags integer NOT NULL DEFAULT 0,
    NoActive boolean NOT NULL DEFAULT false,
    UserGroupID text,
    SiteID text,
    MessageRights bigint NOT NULL DEFAULT 0,
    MessagePhone text,
    MessageEmail text,
    LangID text,
    DefUrl text,
    PasswordLastChange timestamp,
    FileID text,
    InternalPhoneNumber integer NOT NULL DEFAULT 0,
    UserField1 text,
    UserField2 text,
    UserField3 text,
    UserField4 text,
    UserField5 text,
    UserField6 text,
    SkinID text,
    SectionID text,
    AutorizeType text,
    AutorizeTo text,
    LoginInfo text,
    ReadOnly boolean NOT NULL DEFAULT false,
    AppCodesAccess text,
    CustomerID text,
    FirstLoginRedir text,
    EnabledFirstLoginRedir boolean NOT NULL DEFAULT false,
    LockToDate timestamp,
    FailLoginsCount integer NOT NULL DEFAULT 0,
    LockDate timestamp,
    BootstrapTheme text,
    AffixMainMenu boolean NOT NULL DEFAULT false
);

-- dtSYUserMenu: a menu (group or item, by MenuKey in module ModuleCode) granted to UserID, which
-- is a user's ID or a user group's ID (SYUsers.UserGroupID).
CREATE TABLE SYUserMenu (
    UserID text NOT NULL,
    MenuKey text NOT NULL,
    ModuleCode text,
    DisableInsert boolean NOT NULL DEFAULT false,
    DisableEdit boolean NOT NULL DEFAULT false,
    DisableDelete boolean NOT NULL DEFAULT false,
    PRIMARY KEY (MenuKey, UserID)
);

-- dtSYUserActivity: a user's session.
CREATE TABLE SYUserActivity (
    ID serial PRIMARY KEY,
    UserID text,
    Login timestamp,
    SessionID text,
    lSid integer NOT NULL DEFAULT 0
);

-- dtSYSettings
CREATE TABLE SYSettings (
    KeyCode text NOT NULL,
    ModuleCode text NOT NULL,
    SettingValue text,
    Description text,
    Length integer NOT NULL DEFAULT 0,
    Type text,
    DataSource text,
    OrderBy integer NOT NULL DEFAULT 0,
    Visible boolean NOT NULL DEFAULT false,
    PRIMARY KEY (KeyCode, ModuleCode)
);

-- dtSYMenus: groups (IsGroup) and their items (GroupKey = the group's MenuKey); an item's
-- MenuToolTip is its address (GalroZaMenu links it).
CREATE TABLE SYMenus (
    ModuleName text NOT NULL,
    MenuKey text NOT NULL,
    MenuCaption text,
    MenuToolTip text,
    IsGroup boolean NOT NULL DEFAULT false,
    IsVisible boolean NOT NULL DEFAULT true,
    GroupKey text,
    IconKey text,
    DisableInsert boolean NOT NULL DEFAULT false,
    DisableEdit boolean NOT NULL DEFAULT false,
    DisableDelete boolean NOT NULL DEFAULT false,
    HTTPLink text,
    ActionName text,
    Orders integer NOT NULL DEFAULT 0,
    ToolTip text,
    PRIMARY KEY (ModuleName, MenuKey)
);

-- dtSYModules
CREATE TABLE SYModules (
    ModuleCode text PRIMARY KEY,
    ModuleDesc text,
    VerticalCaption text,
    INIFileName text,
    Orders double precision NOT NULL DEFAULT 0
);

-- dtSYUsers.DB_TrustIP_Check: a trusted address (AppCode '' for every application); Type is what
-- the check answers (non-zero: trusted).
CREATE TABLE SYTrustIP (
    IP text NOT NULL,
    AppCode text NOT NULL DEFAULT '',
    Type smallint NOT NULL DEFAULT 1,
    PRIMARY KEY (IP, AppCode)
);

-- dtSYUsers.DB_TrustBrowser_Check / _GetInfo: a trusted browser; UserAgent is a LIKE pattern
-- (AppCode '' for every application), CheckVersions what the check answers ('1' or '1,8'),
-- Description what GetInfo answers.
CREATE TABLE SYTrustBrowser (
    UserAgent text NOT NULL,
    AppCode text NOT NULL DEFAULT '',
    CheckVersions text NOT NULL DEFAULT '1',
    Description text,
    PRIMARY KEY (UserAgent, AppCode)
);

-- dtSYUsers.DB_AllowAuthCodeLogin / DB_CheckAuthCode: a code issued for a login; the product's
-- data server hands the code to the user by its own channel, here it is read from this table
-- (procedure SYAuthCodes_GetByID through the generic rule).
CREATE TABLE SYAuthCodes (
    CodeID text PRIMARY KEY DEFAULT gen_random_uuid()::text,
    UserID text NOT NULL,
    Code text NOT NULL,
    IP text,
    AppCode text,
    Created timestamp NOT NULL DEFAULT LOCALTIMESTAMP,
    Used boolean NOT NULL DEFAULT false
);

-- A setting's value as dtSYSettings.GetValue reads it (module 'VISION' when none is given).
CREATE OR REPLACE FUNCTION vd_setting(key text, fallback text) RETURNS text
LANGUAGE sql STABLE AS $$
    SELECT COALESCE((SELECT s.SettingValue FROM SYSettings s WHERE s.KeyCode = $1 AND s.ModuleCode = 'VISION'), $2)
$$;

-- Whether menu (module, key) is granted to id (a user, directly or through the user's group, or
-- a group).
CREATE OR REPLACE FUNCTION vd_menu_granted(module text, key text, id text) RETURNS boolean
LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM SYUserMenu um
                   WHERE um.MenuKey = $2 AND COALESCE(um.ModuleCode, '') IN ('', $1)
                     AND (um.UserID = $3 OR um.UserID = (SELECT u.UserGroupID FROM SYUsers u WHERE u.UserID = $3)))
$$;

-- ---------------------------------------------------------------------------------------------
-- SYUsers

-- LoginUser.OnLoging: the user's row for the right password, none otherwise. Each wrong password
-- of an existing, active user counts in FailLoginsCount (LockDate: the last failure); when
-- setting <AppCode>_WRONGLOGINLOCK_ENABLED is '1', the failure that reaches
-- <AppCode>_WRONGLOGINLOCK_TRYCOUNT (default 5) locks the account for 15 minutes (LockToDate),
-- during which no password logs in. A lock that has run out is cleared at the next try; a login
-- clears the count and stores LoginInfo.
CREATE OR REPLACE FUNCTION "SYUsers_LogIn"(UserID text, Pass text, OptionalInfo text DEFAULT NULL,
    OptionalInfo2 text DEFAULT NULL, AppCode text DEFAULT NULL, TokenID text DEFAULT NULL,
    SiteID text DEFAULT NULL, PassIsEncrypted boolean DEFAULT false)
RETURNS SETOF SYUsers LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    usr SYUsers;
BEGIN
    SELECT * INTO usr FROM SYUsers u WHERE u.UserID = UserID AND NOT u.NoActive;
    IF NOT FOUND THEN
        RETURN;
    END IF;
    IF usr.LockToDate IS NOT NULL AND usr.LockToDate <= LOCALTIMESTAMP THEN
        UPDATE SYUsers u SET LockToDate = NULL, FailLoginsCount = 0 WHERE u.UserID = usr.UserID;
        usr.LockToDate := NULL;
    END IF;
    IF usr.LockToDate IS NOT NULL THEN
        RETURN;
    END IF;
    IF (CASE WHEN COALESCE(PassIsEncrypted, false) THEN lower(md5(COALESCE(usr.Password, ''))) = lower(Pass)
             ELSE COALESCE(usr.Password, '') = COALESCE(Pass, '') END) THEN
        RETURN QUERY UPDATE SYUsers u
            SET FailLoginsCount = 0, LockToDate = NULL,
                LoginInfo = concat_ws(' ', OptionalInfo, OptionalInfo2)
            WHERE u.UserID = usr.UserID RETURNING u.*;
        RETURN;
    END IF;
    UPDATE SYUsers u SET FailLoginsCount = u.FailLoginsCount + 1, LockDate = LOCALTIMESTAMP,
        LockToDate = CASE WHEN vd_setting(COALESCE(AppCode, '') || '_WRONGLOGINLOCK_ENABLED', '0') = '1'
                           AND u.FailLoginsCount + 1 >= vd_setting(COALESCE(AppCode, '') || '_WRONGLOGINLOCK_TRYCOUNT', '5')::integer
                          THEN LOCALTIMESTAMP + interval '15 minutes' END
        WHERE u.UserID = usr.UserID;
END $$;

-- dtSYUsers.DB_ChangePassword: OK 1 done, -1 wrong old password (or no such user), -2 the new
-- password breaks the rules (empty, or the same as the old). Force <> 0 skips the old password
-- check (a reset).
CREATE OR REPLACE FUNCTION "SYUsers_ChangePassword"(INOUT OK smallint, UserID text, OldPass text,
    NewPass text, Force integer DEFAULT 0)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    current_pass text;
BEGIN
    SELECT COALESCE(u.Password, '') INTO current_pass FROM SYUsers u WHERE u.UserID = UserID;
    IF NOT FOUND OR (COALESCE(Force, 0) = 0 AND current_pass <> COALESCE(OldPass, '')) THEN
        OK := -1;
    ELSIF COALESCE(NewPass, '') = '' OR NewPass = current_pass THEN
        OK := -2;
    ELSE
        UPDATE SYUsers u SET Password = NewPass, PasswordLastChange = LOCALTIMESTAMP
            WHERE u.UserID = UserID;
        OK := 1;
    END IF;
END $$;

-- dtSYUsers.DB_AllowAuthCodeLogin: for the right password of an active user, a new six-digit code
-- for this IP; CodeID is its key (NULL otherwise).
CREATE OR REPLACE FUNCTION "SYUsers_AllowAuthCodeLogin"(INOUT CodeID text, UserID text, Pass text,
    IP text DEFAULT NULL, AppCode text DEFAULT NULL)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    CodeID := NULL;
    INSERT INTO SYAuthCodes (UserID, Code, IP, AppCode)
        SELECT u.UserID, lpad((floor(random() * 1000000))::integer::text, 6, '0'), IP, AppCode
        FROM SYUsers u
        WHERE u.UserID = UserID AND NOT u.NoActive AND COALESCE(u.Password, '') = COALESCE(Pass, '')
        RETURNING SYAuthCodes.CodeID INTO CodeID;
END $$;

-- dtSYUsers.DB_CheckAuthCode: OK 1 the code is right (and is used up), 2 right but issued for
-- another IP, 0 wrong, used or older than 10 minutes.
CREATE OR REPLACE FUNCTION "SYUsers_CheckAuthCode"(INOUT OK smallint, CodeID text, Code text,
    IP text DEFAULT NULL, UserID text DEFAULT NULL)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    ac SYAuthCodes;
BEGIN
    SELECT * INTO ac FROM SYAuthCodes a
        WHERE a.CodeID = CodeID AND a.Code = Code AND NOT a.Used
          AND (UserID IS NULL OR a.UserID = UserID)
          AND a.Created > LOCALTIMESTAMP - interval '10 minutes';
    IF NOT FOUND THEN
        OK := 0;
    ELSIF ac.IP IS NOT NULL AND ac.IP IS DISTINCT FROM IP THEN
        OK := 2;
    ELSE
        UPDATE SYAuthCodes a SET Used = true WHERE a.CodeID = ac.CodeID;
        OK := 1;
    END IF;
END $$;

-- ---------------------------------------------------------------------------------------------
-- SYTrustIP, SYTrustBrowser

-- dtSYUsers.DB_TrustIP_Check: Type of the address's row for this application (or for all), 0
-- when it is not trusted.
CREATE OR REPLACE FUNCTION "SYTrustIP_Check"(INOUT Type smallint, IP text, AppCode text DEFAULT NULL)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    Type := COALESCE((SELECT t.Type FROM SYTrustIP t
                      WHERE t.IP = IP AND t.AppCode IN ('', COALESCE(AppCode, ''))
                      ORDER BY t.AppCode DESC LIMIT 1), 0);
END $$;

-- dtSYUsers.DB_TrustBrowser_Check: CheckVersions of the first row whose pattern the user agent
-- matches ('' when none: not trusted).
CREATE OR REPLACE FUNCTION "SYTrustBrowser_Check"(INOUT Output text, UserAgent text, AppCode text DEFAULT NULL)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    Output := COALESCE((SELECT b.CheckVersions FROM SYTrustBrowser b
                        WHERE UserAgent LIKE b.UserAgent AND b.AppCode IN ('', COALESCE(AppCode, ''))
                        ORDER BY b.AppCode DESC, length(b.UserAgent) DESC LIMIT 1), '');
END $$;

-- dtSYUsers.DB_TrustBrowser_GetInfo: the description of the user agent's browser, or
-- ReasonToNotTrust="Your browser is new." when none is defined.
CREATE OR REPLACE FUNCTION "SYTrustBrowser_GetInfo"(INOUT Output text, UserAgent text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    Output := COALESCE((SELECT COALESCE(b.Description, '') FROM SYTrustBrowser b
                        WHERE UserAgent LIKE b.UserAgent
                        ORDER BY length(b.UserAgent) DESC LIMIT 1),
                       'ReasonToNotTrust="Your browser is new."');
END $$;

-- ---------------------------------------------------------------------------------------------
-- SYUserActivity (LoginUser: OnLoging, RefreshAutorization, OnLogOff, ValidateLogin)

-- Status 1 when the user has an activity in this session, 0 otherwise.
CREATE OR REPLACE FUNCTION "SYUserActivity_CheckActivity"(UserID text, SessionID text, INOUT Status integer DEFAULT 0)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    Status := CASE WHEN EXISTS (SELECT 1 FROM SYUserActivity a WHERE a.UserID = UserID AND a.SessionID = SessionID)
                   THEN 1 ELSE 0 END;
END $$;

-- The licence server's seat check. As its stand-in it always answers Status 2: no free licence
-- (LoginUser refuses the login with it only when Configure.AdvancedUserControl is on). No
-- activity is recorded.
CREATE OR REPLACE FUNCTION "SYUserActivity_AutorizeActivity"(INOUT Status integer, UserID text, SessionID text)
LANGUAGE plpgsql AS $$
BEGIN
    Status := 2;
END $$;

-- Marks the user's activity in this session as alive now.
CREATE OR REPLACE FUNCTION "SYUserActivity_RefreshActivity"(UserID text, SessionID text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE SYUserActivity a SET Login = LOCALTIMESTAMP WHERE a.UserID = UserID AND a.SessionID = SessionID;
END $$;

-- Ends the user's activity in this session (log-off, or a new login in the same session);
-- OptionalInfo is stored as the user's LoginInfo.
CREATE OR REPLACE FUNCTION "SYUserActivity_UnautorizeActivity"(UserID text, SessionID text, OptionalInfo text DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM SYUserActivity a WHERE a.UserID = UserID AND a.SessionID = SessionID;
    IF OptionalInfo IS NOT NULL THEN
        UPDATE SYUsers u SET LoginInfo = OptionalInfo WHERE u.UserID = UserID;
    END IF;
END $$;

-- ---------------------------------------------------------------------------------------------
-- SYUserMenu

-- dtSYUserMenu.DB_Copy: the menus granted to UserID in module ModuleCode, granted also to
-- UserIDCopy in module ModuleCodeCopy (with the same flags).
CREATE OR REPLACE FUNCTION "SYUserMenu_Copy"(UserID text, ModuleCode text, UserIDCopy text, ModuleCodeCopy text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO SYUserMenu (UserID, MenuKey, ModuleCode, DisableInsert, DisableEdit, DisableDelete)
        SELECT UserIDCopy, um.MenuKey, ModuleCodeCopy, um.DisableInsert, um.DisableEdit, um.DisableDelete
        FROM SYUserMenu um WHERE um.UserID = UserID AND um.ModuleCode IS NOT DISTINCT FROM ModuleCode
    ON CONFLICT ON CONSTRAINT syusermenu_pkey DO UPDATE SET ModuleCode = EXCLUDED.ModuleCode,
        DisableInsert = EXCLUDED.DisableInsert, DisableEdit = EXCLUDED.DisableEdit, DisableDelete = EXCLUDED.DisableDelete;
END $$;

-- ---------------------------------------------------------------------------------------------
-- SYMenus. "Visible" menus: IsVisible and granted (vd_menu_granted) to the user (or, for the
-- ...ForUser procedures, to the group GroupID). LangID, AppCode and DepID are taken and not used
-- (the menus have one language and no department rights here). Order: Orders, then MenuKey.

CREATE OR REPLACE FUNCTION "SYMenus_GetVisibleGroup"(_USERID_ text)
RETURNS SETOF SYMenus LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYMenus m
    WHERE m.IsGroup AND m.IsVisible AND vd_menu_granted(m.ModuleName, m.MenuKey, $1)
    ORDER BY m.ModuleName, m.Orders, m.MenuKey
$$;

CREATE OR REPLACE FUNCTION "SYMenus_VisibleItemsByGroup"(MenuKey text, _USERID_ text)
RETURNS SETOF SYMenus LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYMenus m
    WHERE NOT m.IsGroup AND m.IsVisible AND m.GroupKey = $1
      AND vd_menu_granted(m.ModuleName, m.MenuKey, $2)
    ORDER BY m.Orders, m.MenuKey
$$;

CREATE OR REPLACE FUNCTION "SYMenus_GetVisibleGroupByModuleForUser"(ModuleName text, GroupID text,
    LangID text DEFAULT NULL, AppCode text DEFAULT NULL, DepID text DEFAULT NULL)
RETURNS SETOF SYMenus LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYMenus m
    WHERE m.ModuleName = $1 AND m.IsGroup AND m.IsVisible
      AND vd_menu_granted(m.ModuleName, m.MenuKey, $2)
    ORDER BY m.Orders, m.MenuKey
$$;

CREATE OR REPLACE FUNCTION "SYMenus_GetVisibleItemsByGroupForUser"(ModuleName text, MenuKey text, GroupID text,
    LangID text DEFAULT NULL, AppCode text DEFAULT NULL, DepID text DEFAULT NULL)
RETURNS SETOF SYMenus LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYMenus m
    WHERE m.ModuleName = $1 AND NOT m.IsGroup AND m.IsVisible AND m.GroupKey = $2
      AND vd_menu_granted(m.ModuleName, m.MenuKey, $3)
    ORDER BY m.Orders, m.MenuKey
$$;

-- The visible groups of the module, each followed by its visible items.
CREATE OR REPLACE FUNCTION "SYMenus_GetVisibleMenusForUser"(ModuleName text, GroupID text,
    LangID text DEFAULT NULL, AppCode text DEFAULT NULL, DepID text DEFAULT NULL)
RETURNS SETOF SYMenus LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYMenus m
    LEFT JOIN SYMenus g ON g.ModuleName = m.ModuleName AND g.MenuKey = m.GroupKey AND g.IsGroup
    WHERE m.ModuleName = $1 AND m.IsVisible AND vd_menu_granted(m.ModuleName, m.MenuKey, $2)
      AND (m.IsGroup OR (g.IsVisible AND vd_menu_granted(g.ModuleName, g.MenuKey, $2)))
    ORDER BY COALESCE(g.Orders, m.Orders), COALESCE(g.MenuKey, m.MenuKey), m.IsGroup DESC, m.Orders, m.MenuKey
$$;

-- dtSYMenus.DB_GetAccess: one row of two flags, whether the user may insert and edit on the
-- form: its menu (MenuKey = FormID, or MenuToolTip = the form's address; in group TabGroup when
-- given) granted to the user and neither the menu nor the grant disabling it. False, false when
-- no such menu is granted.
CREATE OR REPLACE FUNCTION "SYMenus_GetAccess"(UserID text, ModuleName text, TabGroup text DEFAULT NULL,
    FormID text DEFAULT NULL, MenuToolTip text DEFAULT NULL)
RETURNS TABLE (AllowInsert boolean, AllowEdit boolean) LANGUAGE sql STABLE AS $$
    SELECT COALESCE(bool_or(NOT (m.DisableInsert OR um.DisableInsert)), false),
           COALESCE(bool_or(NOT (m.DisableEdit OR um.DisableEdit)), false)
    FROM SYMenus m
    JOIN SYUserMenu um ON um.MenuKey = m.MenuKey AND COALESCE(um.ModuleCode, '') IN ('', m.ModuleName)
    WHERE m.ModuleName = $2 AND (m.MenuKey = $4 OR m.MenuToolTip = $5)
      AND (COALESCE($3, '') = '' OR m.GroupKey = $3)
      AND (um.UserID = $1 OR um.UserID = (SELECT u.UserGroupID FROM SYUsers u WHERE u.UserID = $1))
$$;

-- All menus: by module, each group followed by its items.
CREATE OR REPLACE FUNCTION "SYMenus_GetSorted"()
RETURNS SETOF SYMenus LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYMenus m
    LEFT JOIN SYMenus g ON g.ModuleName = m.ModuleName AND g.MenuKey = m.GroupKey AND g.IsGroup
    ORDER BY m.ModuleName, COALESCE(g.Orders, m.Orders), COALESCE(g.MenuKey, m.MenuKey), m.IsGroup DESC, m.Orders, m.MenuKey
$$;

CREATE OR REPLACE FUNCTION "SYMenus_GetGroupsByModule"(ModuleName text)
RETURNS SETOF SYMenus LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYMenus m WHERE m.ModuleName = $1 AND m.IsGroup ORDER BY m.Orders, m.MenuKey
$$;

CREATE OR REPLACE FUNCTION "SYMenus_GetItemsByGroup"(MenuKey text, ModuleName text)
RETURNS SETOF SYMenus LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYMenus m
    WHERE m.ModuleName = $2 AND m.GroupKey = $1 AND NOT m.IsGroup ORDER BY m.Orders, m.MenuKey
$$;

-- dtSYMenus.DB_CopyElement: a copy of menu (ModuleName, MenuKey) as MenuKeyNew with caption
-- MenuCaptionNew.
CREATE OR REPLACE FUNCTION "SYMenus_CopyElement"(MenuKey text, ModuleName text, MenuKeyNew text, MenuCaptionNew text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO SYMenus (ModuleName, MenuKey, MenuCaption, MenuToolTip, IsGroup, IsVisible, GroupKey, IconKey,
                         DisableInsert, DisableEdit, DisableDelete, HTTPLink, ActionName, Orders, ToolTip)
        SELECT m.ModuleName, MenuKeyNew, MenuCaptionNew, m.MenuToolTip, m.IsGroup, m.IsVisible, m.GroupKey, m.IconKey,
               m.DisableInsert, m.DisableEdit, m.DisableDelete, m.HTTPLink, m.ActionName, m.Orders, m.ToolTip
        FROM SYMenus m WHERE m.ModuleName = ModuleName AND m.MenuKey = MenuKey;
END $$;

-- =============================================================================================
-- Lists (GalroZaListLightSettings): dtSYDocListSQL, dtSYDocListSQLFD, dtSYDocListFilters,
-- dtSYDocListSQLCond, dtSYDocListSQLDV.

CREATE TABLE SYDocListSQL (
    DocType text PRIMARY KEY,
    DocSQL text,
    DocSQLWhere text,
    DocSQLOrderBy text,
    Comment text,
    DocSQLGroupBy text,
    DocSQLIDValue text,
    NotAutoLoad boolean NOT NULL DEFAULT false,
    AutoReload boolean NOT NULL DEFAULT false,
    Buttons text,
    Caption text,
    GroupOn boolean NOT NULL DEFAULT false,
    PageSize integer NOT NULL DEFAULT 0
);

-- A list's columns (DocID = the list's DocType).
CREATE TABLE SYDocListSQLFD (
    DocID text NOT NULL,
    FieldID text NOT NULL,
    Caption text,
    Width integer NOT NULL DEFAULT 0,
    Format text,
    Visible boolean NOT NULL DEFAULT true,
    Justification text,
    Calculate text,
    Remarks text,
    ColOrder integer NOT NULL DEFAULT 0,
    FType text,
    ColTop integer NOT NULL DEFAULT 0,
    ColLeft integer NOT NULL DEFAULT 0,
    ColWidth integer NOT NULL DEFAULT 0,
    ColHeight integer NOT NULL DEFAULT 0,
    ColSetNmbr integer NOT NULL DEFAULT 0,
    ColBackColor text,
    ColForeColor text,
    ColBold boolean NOT NULL DEFAULT false,
    SumaryDisplayFormat text,
    SumaryType integer NOT NULL DEFAULT 0,
    GroupSumaryDisplayFormat text,
    GroupSumaryType integer NOT NULL DEFAULT 0,
    GroupSumaryColumnOnly integer NOT NULL DEFAULT 0,
    PRIMARY KEY (DocID, FieldID)
);

-- A list's filter fields (DocTypeID = the list's DocType).
CREATE TABLE SYDocListFilters (
    FilterID text PRIMARY KEY,
    DocTypeID text,
    LabelText text,
    LabelWidth bigint NOT NULL DEFAULT 0,
    FilterType text,
    FilterWidth bigint NOT NULL DEFAULT 0,
    DefaultValue text,
    FilterOrder integer NOT NULL DEFAULT 0,
    Visible boolean NOT NULL DEFAULT true,
    Roles text,
    DataSource text
);

-- A list's colouring conditions.
CREATE TABLE SYDocListSQLCond (
    ConditionID text PRIMARY KEY,
    DocID text,
    FieldID text,
    Operator integer NOT NULL DEFAULT 0,
    Value1 text,
    Value1Type text,
    Value2 text,
    Value2Type text,
    ForeColor text,
    BackColor text,
    FontBold boolean NOT NULL DEFAULT false
);

-- A list's display value (keyed by DocID alone, as its DB_GetByID and DB_Remove take it).
CREATE TABLE SYDocListSQLDV (
    DocID text PRIMARY KEY,
    FieldName text,
    FieldValue text,
    Display text,
    Remarks text
);

-- The list's columns in their display order.
CREATE OR REPLACE FUNCTION "SYDocListSQLFD_GetByDocID"(DocID text)
RETURNS SETOF SYDocListSQLFD LANGUAGE sql STABLE AS $$
    SELECT f.* FROM SYDocListSQLFD f WHERE f.DocID = $1 ORDER BY f.ColOrder, f.FieldID
$$;

-- The list's filters (their DocTypeID is the list's DocID) in their order.
CREATE OR REPLACE FUNCTION "SYDocListFilters_GetByDocID"(DocID text)
RETURNS SETOF SYDocListFilters LANGUAGE sql STABLE AS $$
    SELECT f.* FROM SYDocListFilters f WHERE f.DocTypeID = $1 ORDER BY f.FilterOrder, f.FilterID
$$;

-- =============================================================================================
-- Reports (GalroZaReportSettings, the report charts of VisionEPPlusWorkSheet.AddCharts):
-- dtSYReports, dtSYReportGroup, dtSYReportSelects, dtSYReportFields, dtSYExMaps, dtSYPrintouts,
-- dtSYAddPrintOuts, dtSYS_ReportCharts, dtSYS_ReportChartSeries. A select or field with NoUsed,
-- and a report that is not IsVisible, is left out of the *ToUse reads.

CREATE TABLE SYReports (
    ReportID text PRIMARY KEY,
    ReportGroupID text,
    ReportName text,
    VisibilityFlags text,
    OrderByClause double precision NOT NULL DEFAULT 0,
    ReportCaption text,
    IsVisible boolean NOT NULL DEFAULT true,
    ReportType text,
    DescAdmin text,
    DescUser text,
    ConnType text,
    RptFileID integer NOT NULL DEFAULT 0,
    FileInDB boolean NOT NULL DEFAULT false,
    OutputType text,
    RptFileID2 text,
    Timeout integer NOT NULL DEFAULT 0,
    AdvOptions text
);

CREATE TABLE SYReportGroup (
    ReportGroupId text PRIMARY KEY,
    ReportGroupName text,
    VisibilityFlags text,
    OrderByClause double precision NOT NULL DEFAULT 0,
    MenuItemID text,
    IsVisible boolean NOT NULL DEFAULT true,
    DefaultReport text
);

-- A report's query (one per sheet section, TableName names it).
CREATE TABLE SYReportSelects (
    ReportID text NOT NULL,
    TableName text NOT NULL,
    SQLStmt text,
    HostFieldName text,
    Sheet integer NOT NULL DEFAULT 0,
    GlobalSett boolean NOT NULL DEFAULT false,
    BLeft boolean NOT NULL DEFAULT false,
    BTop boolean NOT NULL DEFAULT false,
    BBottom boolean NOT NULL DEFAULT false,
    BRight boolean NOT NULL DEFAULT false,
    ForeColor text,
    ForeColorAlt text,
    Font text,
    FontSize integer NOT NULL DEFAULT 0,
    BGColor text,
    BGColorAlt text,
    SheetName text,
    MainObject text,
    OrderBy integer NOT NULL DEFAULT 0,
    Dynamic boolean NOT NULL DEFAULT false,
    DynamicStartPos text,
    Description text,
    BLeftWeight text,
    BTopWeight text,
    BBottomWeight text,
    BRightWeight text,
    BLeftLineStyle text,
    BTopLineStyle text,
    BBottomLineStyle text,
    BRightLineStyle text,
    TextQuantifier text,
    NoUsed boolean NOT NULL DEFAULT false,
    ConditionWhere text,
    ConditionReplace text,
    PRIMARY KEY (ReportID, TableName)
);

-- A report's parameter field.
CREATE TABLE SYReportFields (
    ReportID text NOT NULL,
    FieldID text NOT NULL,
    Caption text,
    FieldType text,
    RowSQL text,
    AllowEmpty boolean NOT NULL DEFAULT false,
    EmptyValue text,
    OrderByClause double precision NOT NULL DEFAULT 0,
    DefLength double precision NOT NULL DEFAULT 0,
    DefListHeight double precision NOT NULL DEFAULT 0,
    SQLFieldToDisp text,
    SQLFieldToKey text,
    HostFieldName text,
    DefaultValue text,
    Height integer NOT NULL DEFAULT 0,
    NoUsed boolean NOT NULL DEFAULT false,
    Description text,
    Autopostback boolean NOT NULL DEFAULT false,
    PRIMARY KEY (ReportID, FieldID)
);

-- A report's export map: one per field of a select (GalroZaReportSettings.getExMapsByName finds
-- it by report, table and field; dtSYExMaps has no DB_GetByID).
CREATE TABLE SYExMaps (
    ReportID text NOT NULL,
    TableName text NOT NULL,
    Type text,
    FieldName text NOT NULL,
    PRIMARY KEY (ReportID, TableName, FieldName)
);

CREATE TABLE SYPrintouts (
    RptName text PRIMARY KEY,
    RptTable text,
    RptSQL text,
    RptWhere text,
    RptOrderBy text,
    RptGroupBy text,
    ExtendedWhere boolean NOT NULL DEFAULT false,
    Remarks text,
    VisibilityFlags text
);

-- An item's additional printouts: DB_GetByItemKey (procedure SYAddPrintOuts_GetByID) gives them
-- as an array and DB_GetCountByID counts them, so an item has several, one per printout name.
CREATE TABLE SYAddPrintOuts (
    ItemKey text NOT NULL,
    PrintOutName text NOT NULL,
    ButtonCaption text,
    PRIMARY KEY (ItemKey, PrintOutName)
);

-- A chart placed by VisionEPPlusWorkSheet.AddCharts under the select (ReportID, TableName).
CREATE TABLE SYS_ReportCharts (
    ReportChartID text PRIMARY KEY,
    ReportID text,
    TableName text,
    Title text,
    Type text,
    PositionRow text,
    PositionRowOffset integer NOT NULL DEFAULT 0,
    PositionCol text,
    PositionColOffset integer NOT NULL DEFAULT 0,
    Width integer NOT NULL DEFAULT 0,
    Height integer NOT NULL DEFAULT 0,
    BgStyle text,
    BgColor text,
    StaticCategories boolean NOT NULL DEFAULT false,
    CategoriesAddress text,
    CategoriesEx text,
    CREDATE timestamp,
    CREUSER text,
    UPDDATE timestamp,
    UPDUSER text
);

-- A chart's series; LP is its place in the chart.
CREATE TABLE SYS_ReportChartSeries (
    ReportChartSeriesID text PRIMARY KEY,
    ReportChartID text,
    TableName text,
    ReportID text,
    LP integer NOT NULL DEFAULT 0,
    SeriesName text,
    FieldName text,
    FirstHeader boolean NOT NULL DEFAULT false,
    CREDATE timestamp,
    CREUSER text,
    UPDDATE timestamp,
    UPDUSER text
);

-- The visible reports of the group whose name or caption holds Filtr (all when it is empty).
CREATE OR REPLACE FUNCTION "SYReports_GetByReportGroupID"(ReportGroupID text, Filtr text DEFAULT NULL)
RETURNS SETOF SYReports LANGUAGE sql STABLE AS $$
    SELECT r.* FROM SYReports r
    WHERE r.ReportGroupID = $1
      AND (COALESCE($2, '') = '' OR concat_ws(' ', r.ReportName, r.ReportCaption) ILIKE '%' || $2 || '%')
    ORDER BY r.OrderByClause, r.ReportID
$$;

CREATE OR REPLACE FUNCTION "SYReports_GetByReportGroupIDToUse"(ReportGroupID text)
RETURNS SETOF SYReports LANGUAGE sql STABLE AS $$
    SELECT r.* FROM SYReports r WHERE r.ReportGroupID = $1 AND r.IsVisible ORDER BY r.OrderByClause, r.ReportID
$$;

-- The group ReportGroupId (every group when it is empty) when its name holds Filtr (or Filtr is
-- empty).
CREATE OR REPLACE FUNCTION "SYReportGroup_GetGroupsByID"(ReportGroupId text, Filtr text DEFAULT NULL)
RETURNS SETOF SYReportGroup LANGUAGE sql STABLE AS $$
    SELECT g.* FROM SYReportGroup g
    WHERE (COALESCE($1, '') = '' OR g.ReportGroupId = $1)
      AND (COALESCE($2, '') = '' OR g.ReportGroupName ILIKE '%' || $2 || '%')
    ORDER BY g.OrderByClause, g.ReportGroupId
$$;

-- ReportID becomes the default report of group ReportGroupId.
CREATE OR REPLACE FUNCTION "SYReportGroup_SetDefaultReport"(ReportGroupId text, ReportID text)
RETURNS void LANGUAGE sql AS $$
    UPDATE SYReportGroup SET DefaultReport = $2 WHERE ReportGroupId = $1
$$;

-- One row: the default report of the group that report ReportID belongs to (NULL when there is
-- none).
CREATE OR REPLACE FUNCTION "SYReportGroup_GetDefaultReport"(ReportID text)
RETURNS TABLE (DefaultReport text) LANGUAGE sql STABLE AS $$
    SELECT (SELECT g.DefaultReport FROM SYReportGroup g JOIN SYReports r ON r.ReportGroupID = g.ReportGroupId
            WHERE r.ReportID = $1)
$$;

CREATE OR REPLACE FUNCTION "SYReportSelects_GetByIDToUse"(ReportID text, TableName text)
RETURNS SETOF SYReportSelects LANGUAGE sql STABLE AS $$
    SELECT s.* FROM SYReportSelects s WHERE s.ReportID = $1 AND s.TableName = $2 AND NOT s.NoUsed
$$;

CREATE OR REPLACE FUNCTION "SYReportSelects_GetByReportIDToUse"(ReportID text)
RETURNS SETOF SYReportSelects LANGUAGE sql STABLE AS $$
    SELECT s.* FROM SYReportSelects s WHERE s.ReportID = $1 AND NOT s.NoUsed ORDER BY s.OrderBy, s.TableName
$$;

CREATE OR REPLACE FUNCTION "SYReportFields_GetByReportIDToUse"(ReportID text)
RETURNS SETOF SYReportFields LANGUAGE sql STABLE AS $$
    SELECT f.* FROM SYReportFields f WHERE f.ReportID = $1 AND NOT f.NoUsed ORDER BY f.OrderByClause, f.FieldID
$$;

-- The report's export maps, except those of a select marked NoUsed.
CREATE OR REPLACE FUNCTION "SYExMaps_GetByReportIDToUse"(ReportID text)
RETURNS SETOF SYExMaps LANGUAGE sql STABLE AS $$
    SELECT m.* FROM SYExMaps m
    LEFT JOIN SYReportSelects s ON s.ReportID = m.ReportID AND s.TableName = m.TableName
    WHERE m.ReportID = $1 AND NOT COALESCE(s.NoUsed, false)
    ORDER BY m.TableName, m.FieldName
$$;

-- dtSYAddPrintOuts.DB_GetCountByID: the number of the item's printouts.
CREATE OR REPLACE FUNCTION "SYAddPrintOuts_GetCountByID"(ItemKey text)
RETURNS integer LANGUAGE sql STABLE AS $$
    SELECT count(*)::integer FROM SYAddPrintOuts p WHERE p.ItemKey = $1
$$;

-- dtSYReports.DB_CopyReport: report ReportID, with its selects and fields, again as NewReportID in
-- group ReportGroupID.
CREATE OR REPLACE FUNCTION "SYReports_CopyReport"(ReportID text, NewReportID text, ReportGroupID text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO SYReports SELECT (jsonb_populate_record(r, jsonb_build_object('reportid', $2, 'reportgroupid', $3))).*
    FROM SYReports r WHERE r.ReportID = $1;
    INSERT INTO SYReportSelects SELECT (jsonb_populate_record(s, jsonb_build_object('reportid', $2))).*
    FROM SYReportSelects s WHERE s.ReportID = $1;
    INSERT INTO SYReportFields SELECT (jsonb_populate_record(f, jsonb_build_object('reportid', $2))).*
    FROM SYReportFields f WHERE f.ReportID = $1
$$;

-- dtSYReports.DB_CopySelect: select TableName of report ReportID again as NewTableName of report
-- NewReportID.
CREATE OR REPLACE FUNCTION "SYReports_CopySelect"(TableName text, NewTableName text, ReportID text, NewReportID text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO SYReportSelects SELECT (jsonb_populate_record(s, jsonb_build_object('reportid', $4, 'tablename', $2))).*
    FROM SYReportSelects s WHERE s.ReportID = $3 AND s.TableName = $1
$$;

-- dtSYReports.DB_CopyField: field FieldID of report ReportID again as NewFieldID of report
-- NewReportID.
CREATE OR REPLACE FUNCTION "SYReports_CopyField"(FieldID text, NewFieldID text, ReportID text, NewReportID text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO SYReportFields SELECT (jsonb_populate_record(f, jsonb_build_object('reportid', $4, 'fieldid', $2))).*
    FROM SYReportFields f WHERE f.ReportID = $3 AND f.FieldID = $1
$$;

-- The charts of a select, in the order they were made.
CREATE OR REPLACE FUNCTION "SYS_ReportCharts_GetByReportTable"(ReportID text, TableName text)
RETURNS SETOF SYS_ReportCharts LANGUAGE sql STABLE AS $$
    SELECT c.* FROM SYS_ReportCharts c WHERE c.ReportID = $1 AND c.TableName = $2
    ORDER BY c.CREDATE NULLS LAST, c.ReportChartID
$$;

-- A chart's series by LP.
CREATE OR REPLACE FUNCTION "SYS_ReportChartSeries_GetByReportChartID"(ReportChartID text)
RETURNS SETOF SYS_ReportChartSeries LANGUAGE sql STABLE AS $$
    SELECT s.* FROM SYS_ReportChartSeries s WHERE s.ReportChartID = $1 ORDER BY s.LP, s.ReportChartSeriesID
$$;

-- =============================================================================================
-- Files (the file controls, PdfSign): dtSYFiles. FileID is the numeric key; FileID2 the key that
-- the controls and DB_Update2 use (the product writes it as an upper-case GUID).

CREATE TABLE SYFiles (
    FileID serial PRIMARY KEY,
    FileName text,
    FileSize integer NOT NULL DEFAULT 0,
    img bytea,
    TableName text,
    ID text,
    Alt text,
    FilePath text,
    FileID2 text NOT NULL UNIQUE DEFAULT upper(gen_random_uuid()::text),
    CreateDate timestamp DEFAULT LOCALTIMESTAMP,
    Description text,
    CREUSER text,
    FileContentType text,
    ImgWidth integer NOT NULL DEFAULT 0,
    ImgHeight integer NOT NULL DEFAULT 0,
    UPDDATE timestamp,
    UPDUSER text,
    OrgFileID text,
    IsPublic boolean NOT NULL DEFAULT false,
    IsSignature boolean NOT NULL DEFAULT false,
    SignatureName text,
    IsSignatureVeryfity boolean NOT NULL DEFAULT false,
    FileBigID text,
    FileSmallID text,
    HyperLink text,
    RSTATUS integer NOT NULL DEFAULT 0,
    SourceCode text,
    Description2 text,
    SourceCode2 text
);

-- dtSYFiles.DB_Update2: inserts the file (FileID2 empty: a new upper-case GUID) or updates the
-- one of that FileID2. Img, and the seven columns that only the longer overload sends, keep their
-- stored value when they are not sent or are null (SqlClient does not send a parameter whose value
-- is null); CreateDate is the time of the insert. FileID is taken and not used: the numeric key
-- stays the table's own.
CREATE OR REPLACE FUNCTION "SYFiles_Update2"(INOUT FileID2 text, FileName text DEFAULT NULL,
    FileSize integer DEFAULT 0, FileContentType text DEFAULT NULL, Img bytea DEFAULT NULL,
    TableName text DEFAULT NULL, ID text DEFAULT NULL, Alt text DEFAULT NULL,
    Description text DEFAULT NULL, FilePath text DEFAULT NULL, FileID integer DEFAULT 0,
    CREUSER text DEFAULT NULL, ImgWidth integer DEFAULT 0, ImgHeight integer DEFAULT 0,
    UPDDATE timestamp DEFAULT NULL, UPDUSER text DEFAULT NULL, OrgFileID text DEFAULT NULL,
    IsPublic boolean DEFAULT false, IsSignature boolean DEFAULT false, SignatureName text DEFAULT NULL,
    IsSignatureVeryfity boolean DEFAULT false, FileBigID text DEFAULT NULL, FileSmallID text DEFAULT NULL,
    HyperLink text DEFAULT NULL, RSTATUS integer DEFAULT NULL, SourceCode text DEFAULT NULL,
    Description2 text DEFAULT NULL, SourceCode2 text DEFAULT NULL)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF COALESCE(FileID2, '') = '' THEN
        FileID2 := upper(gen_random_uuid()::text);
    END IF;
    INSERT INTO SYFiles AS f (FileID2, FileName, FileSize, FileContentType, img, TableName, ID, Alt, Description,
            FilePath, CREUSER, ImgWidth, ImgHeight, UPDDATE, UPDUSER, OrgFileID, IsPublic, IsSignature,
            SignatureName, IsSignatureVeryfity, FileBigID, FileSmallID, HyperLink, RSTATUS, SourceCode,
            Description2, SourceCode2)
        VALUES (FileID2, FileName, COALESCE(FileSize, 0), FileContentType, Img, TableName, ID, Alt, Description,
            FilePath, CREUSER, COALESCE(ImgWidth, 0), COALESCE(ImgHeight, 0), UPDDATE, UPDUSER, OrgFileID,
            COALESCE(IsPublic, false), COALESCE(IsSignature, false), SignatureName, COALESCE(IsSignatureVeryfity, false),
            FileBigID, FileSmallID, HyperLink, COALESCE(RSTATUS, 0), SourceCode, Description2, SourceCode2)
    ON CONFLICT ON CONSTRAINT syfiles_fileid2_key DO UPDATE SET FileName = EXCLUDED.FileName, FileSize = EXCLUDED.FileSize,
        FileContentType = EXCLUDED.FileContentType, img = COALESCE(Img, f.img), TableName = EXCLUDED.TableName,
        ID = EXCLUDED.ID, Alt = EXCLUDED.Alt, Description = EXCLUDED.Description, FilePath = EXCLUDED.FilePath,
        CREUSER = EXCLUDED.CREUSER, ImgWidth = EXCLUDED.ImgWidth, ImgHeight = EXCLUDED.ImgHeight,
        UPDDATE = EXCLUDED.UPDDATE, UPDUSER = EXCLUDED.UPDUSER, OrgFileID = EXCLUDED.OrgFileID,
        IsPublic = EXCLUDED.IsPublic, IsSignature = EXCLUDED.IsSignature, SignatureName = EXCLUDED.SignatureName,
        IsSignatureVeryfity = EXCLUDED.IsSignatureVeryfity, FileBigID = COALESCE(FileBigID, f.FileBigID),
        FileSmallID = COALESCE(FileSmallID, f.FileSmallID), HyperLink = COALESCE(HyperLink, f.HyperLink),
        RSTATUS = COALESCE(RSTATUS, f.RSTATUS), SourceCode = COALESCE(SourceCode, f.SourceCode),
        Description2 = COALESCE(Description2, f.Description2), SourceCode2 = COALESCE(SourceCode2, f.SourceCode2);
END $$;

CREATE OR REPLACE FUNCTION "SYFiles_GetByID2"(FileID2 text)
RETURNS SETOF SYFiles LANGUAGE sql STABLE AS $$
    SELECT f.* FROM SYFiles f WHERE f.FileID2 = $1
$$;

-- The file's row with a null img (every column is there: the DataRow constructor reads img).
CREATE OR REPLACE FUNCTION "SYFiles_GetByID2WithoutData"(FileID2 text)
RETURNS SETOF SYFiles LANGUAGE plpgsql STABLE AS $$
DECLARE
    f SYFiles;
BEGIN
    FOR f IN SELECT * FROM SYFiles s WHERE s.FileID2 = $1 LOOP
        f.img := NULL;
        RETURN NEXT f;
    END LOOP;
END $$;

-- =============================================================================================
-- Signing (PdfSign): dtSYS_Certyficate. StoreType is a PdfSign.eCertificateStore name (pfxFile:
-- CAName is the PFX file's path and pwd its password).

CREATE TABLE SYS_Certyficate (
    CertyficateID text PRIMARY KEY,
    IsActive boolean NOT NULL DEFAULT true,
    UserID text,
    DateFrom timestamp,
    DateTo timestamp,
    StoreType text,
    CAName text,
    pwd text,
    SignReason text,
    SignContactInfo text,
    SignLocation text,
    SignCaption text,
    SignText text,
    IsSql boolean NOT NULL DEFAULT false,
    PublicKey text,
    SignTop integer NOT NULL DEFAULT 0,
    SignLeft integer NOT NULL DEFAULT 0,
    SignHeight integer NOT NULL DEFAULT 0,
    SignWidth integer NOT NULL DEFAULT 0,
    SignFontSize integer NOT NULL DEFAULT 0,
    SignFontName text,
    SignFontColor text,
    CREUSER text,
    CREDATE timestamp,
    UPDUSER text,
    UPDDATE timestamp,
    CertFileID text
);

-- =============================================================================================
-- Errors: dtSYS_Errors.DB_Add and dtSYReports.DB_ErrorAdd (procedure VS_Errors_Add).

CREATE TABLE VS_Errors (
    ErrorID serial PRIMARY KEY,
    Title text,
    ErrSource text,
    ErrMessage text,
    FormID text,
    UserID text,
    DepID text,
    QS text,
    CREDATE timestamp NOT NULL DEFAULT LOCALTIMESTAMP
);

CREATE OR REPLACE FUNCTION "VS_Errors_Add"(Title text, ErrSource text, ErrMessage text, FormID text DEFAULT NULL,
    UserID text DEFAULT NULL, DepID text DEFAULT NULL, QS text DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO VS_Errors (Title, ErrSource, ErrMessage, FormID, UserID, DepID, QS) VALUES ($1, $2, $3, $4, $5, $6, $7)
$$;

-- =============================================================================================
-- Add-ins (AddinManager): dtVS_Addins (the DLL: Path, relative to the caller's
-- ServerAbsolutePath unless it has a drive letter, and AddinName, the class), dtVS_AddinsMethod
-- (a method of it that may be called; Params names its parameters in the order of the command's
-- arguments), dtVS_AddinsReturn (a call's serialized result under its TranID). An add-in or
-- method that is not IsActive counts as not registered.

CREATE TABLE VS_Addins (
    ID text PRIMARY KEY,
    IsActive boolean NOT NULL DEFAULT true,
    AddinName text,
    Path text,
    CREDATE timestamp,
    CREUSER text,
    UPDDATE timestamp,
    UPDUSER text
);

CREATE TABLE VS_AddinsMethod (
    AddinID text NOT NULL,
    Method text NOT NULL,
    Params text,
    Description text,
    IsActive boolean NOT NULL DEFAULT true,
    CREDATE timestamp,
    CREUSER text,
    UPDDATE timestamp,
    UPDUSER text,
    PRIMARY KEY (AddinID, Method)
);

CREATE TABLE VS_AddinsReturn (
    TranID text PRIMARY KEY,
    AddinID text,
    Method text,
    Params text,
    ReturnValue text,
    CREDATE timestamp,
    CREUSER text,
    UPDDATE timestamp,
    UPDUSER text
);

CREATE OR REPLACE FUNCTION "VS_Addins_GetByID"(ID text)
RETURNS SETOF VS_Addins LANGUAGE sql STABLE AS $$
    SELECT a.* FROM VS_Addins a WHERE a.ID = $1 AND a.IsActive
$$;

CREATE OR REPLACE FUNCTION "VS_AddinsMethod_GetByID"(AddinID text, Method text)
RETURNS SETOF VS_AddinsMethod LANGUAGE sql STABLE AS $$
    SELECT m.* FROM VS_AddinsMethod m WHERE m.AddinID = $1 AND m.Method = $2 AND m.IsActive
$$;

-- The result of call TranID (empty: a new GUID), stored or replaced; a replaced one keeps its
-- CREDATE and CREUSER. CREDATE defaults to now.
CREATE OR REPLACE FUNCTION "VS_AddinsReturn_Update"(INOUT TranID text, AddinID text, Method text, Params text,
    ReturnValue text, CREDATE timestamp DEFAULT NULL, CREUSER text DEFAULT NULL, UPDDATE timestamp DEFAULT NULL,
    UPDUSER text DEFAULT NULL)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF COALESCE(TranID, '') = '' THEN
        TranID := gen_random_uuid()::text;
    END IF;
    INSERT INTO VS_AddinsReturn AS r (TranID, AddinID, Method, Params, ReturnValue, CREDATE, CREUSER, UPDDATE, UPDUSER)
        VALUES (TranID, AddinID, Method, Params, ReturnValue, COALESCE(CREDATE, LOCALTIMESTAMP), CREUSER, UPDDATE, UPDUSER)
    ON CONFLICT ON CONSTRAINT vs_addinsreturn_pkey DO UPDATE SET AddinID = EXCLUDED.AddinID, Method = EXCLUDED.Method, Params = EXCLUDED.Params,
        ReturnValue = EXCLUDED.ReturnValue, UPDDATE = COALESCE(EXCLUDED.UPDDATE, LOCALTIMESTAMP), UPDUSER = EXCLUDED.UPDUSER;
END $$;
