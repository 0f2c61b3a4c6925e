-- Stands in for the product's VisionData data service, which is absent here: the database behind
-- it on PostgreSQL. A table per data class (named from its procedure prefix, columns from its
-- FName_ constants in the types that its DataRow constructor casts to, the primary key that its
-- DB_GetByID takes), and a function for each procedure with its own meaning, written from its
-- callers. Plain _Get, _GetByID, _GetBy<Column>, _Search and _Update need no function: the
-- service's generic rule serves them from the table (Procedures.cs). Function arguments are named
-- like the procedure's parameters without '@' (the service matches them without regard to case);
-- a procedure whose caller reads parameters back (MSSQL_DB_Update) has them as INOUT.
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
