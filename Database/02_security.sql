-- Sign-in and the shell: offices, roles, users and their passwords, the menu (tabs and functions) each role is given,
-- the one-time hand-on rows between the apps and the single-session rows. Columns as the 010/009 DAOs read and write
-- them (CdLocationDaoSql, MvRoleDaoSql, MvUserDaoSql, MvUserSecurityDaoSql, MvUserRoleDaoSql, CdTabDaoSql,
-- CdFunctionDaoSql, MvRoleTabDaoSql, MvRoleFunctionDaoSql, MvUserWidgetDaoSql, MvRoleWidgetDaoSql, MvUserSessionDaoSql,
-- McsSessionSerializeDaoSql, McsSessionActivityDaoSql).

-- The offices (CdLocationDaoSql), as the cash-drawer script first wrote it; here because the sign-in reads it and its
-- rows come before the scripts of the areas.
CREATE TABLE dbo.CD_LOCATION (
    LOC_NAME varchar(255) NULL,
    LOC_ID varchar(255) NULL,
    CNTY_CD varchar(255) NULL,
    ADDRESS varchar(4000) NULL,
    BUS_CLOSE_TIME time NULL,
    BUS_START_TIME time NULL,
    BUS_DAY_F varchar(255) NULL,
    CASH_DRWR_INIT_AMT_CAD decimal(18,2) NULL,
    CASH_DRWR_INIT_AMT_USD decimal(18,2) NULL,
    CD_EFF_DT datetime NULL,
    CD_EXP_DT datetime NULL,
    CITY varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DEN_LOG varchar(255) NULL,
    EMAIL varchar(255) NULL,
    INVT_MGT_IND varchar(255) NULL,
    JUR varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    REGION varchar(255) NULL,
    OBS_F varchar(255) NULL,
    OFF_TYPE varchar(255) NULL,
    POST_CD varchar(255) NULL,
    WEEK_DAY varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    PHONE_NO varchar(255) NULL,
    BU_NBR int NULL,
    CNTY_NAME varchar(255) NULL,
    CONTACT_NAME varchar(255) NULL,
    PRINTER_NAME varchar(255) NULL,
    BNK_CODE varchar(255) NULL,
    ASSIGN_TO_GROUP varchar(255) NULL,
    ASSIGN_TO_USER varchar(255) NULL,
    SRVC_LOC_ID varchar(255) NULL,
    STATUS varchar(255) NULL,
    COMMENT_NBR int NULL,
    APPROVAL_ORDER int NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_ROLE (
    ROLE_ID             INT            NOT NULL PRIMARY KEY,
    ROLE_NAME           VARCHAR(50)    NOT NULL,
    ROLE_DESC           VARCHAR(100)   NULL,
    ROLE_DISABLED_F     CHAR(1)        NULL,
    DEFAULT_TAB_ID      INT            NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL
);
GO

CREATE TABLE dbo.MV_USER (
    USER_ID             VARCHAR(100)   NOT NULL PRIMARY KEY,
    USER_NAME           VARCHAR(100)   NULL,
    USER_TYPE           CHAR(1)        NULL,
    USER_STATUS_IND     CHAR(1)        NULL,
    USER_STATUS_TS      DATETIME       NULL,
    USER_BEGIN_DT       DATETIME       NULL,
    USER_END_DT         DATETIME       NULL,
    USER_EMAIL          VARCHAR(100)   NULL,
    PS_USER_EMAIL       VARCHAR(100)   NULL,
    USER_PREFER         VARCHAR(30)    NULL,
    USER_LANG_PREF      CHAR(1)        NULL,
    LOGIN_ATTEMPT_COUNT INT            NULL,
    IS_FIRST_LOGIN_IND  CHAR(1)        NULL,
    ACCOUNT_NBR         INT            NULL,
    USER_EXISTS_F       CHAR(1)        NULL,
    ADDR_LINE1          VARCHAR(50)    NULL,
    ADDR_LINE2          VARCHAR(50)    NULL,
    CITY                VARCHAR(50)    NULL,
    CNTY_CD             VARCHAR(10)    NULL,
    CNTY                VARCHAR(50)    NULL,
    COUNTRY             VARCHAR(10)    NULL,
    JUR                 CHAR(2)        NULL,
    POST_CD             VARCHAR(10)    NULL,
    DEFAULT_PRINTER     VARCHAR(100)   NULL,
    REPORTING_SRVC_ID   VARCHAR(30)    NULL,
    MAINFRAME_USERID    VARCHAR(30)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    PERM_ISSUE_LOC_ID   VARCHAR(10)    NULL,
    DEFAULT_LOC_ID      VARCHAR(10)    NULL,
    USER_PROFILE_IMAGE  VARCHAR(500)   NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL
);
GO

-- One row per password a user has had (PASSWORD_EFF_TS); the newest is the one checked.
CREATE TABLE dbo.MV_USER_SECURITY (
    USER_ID              VARCHAR(100)   NOT NULL,
    PASSWORD_EFF_TS      DATETIME       NOT NULL,
    USER_PASSWORD        VARCHAR(200)   NULL,
    PASSWORD_EXP_DT      DATETIME       NULL,
    PASSWORD_RESET_REQ_F CHAR(1)        NULL,
    USER_SECRET_QUESTION VARCHAR(200)   NULL,
    USER_SECRET_ANSWER   VARCHAR(200)   NULL,
    SSO_REG_CODE         VARCHAR(50)    NULL,
    SSO_REG_CODE_EXP_DT  DATETIME       NULL,
    SSO_OID              VARCHAR(100)   NULL,
    SSO_TYPE             VARCHAR(10)    NULL,
    CREATE_TS            DATETIME       NULL,
    CREATE_USERID        VARCHAR(30)    NULL,
    LAST_UPD_TS          DATETIME       NULL,
    LAST_UPD_USERID      VARCHAR(30)    NULL,
    WORKSTATION_ID       VARCHAR(50)    NULL,
    OFFICE_ID            VARCHAR(10)    NULL,
    CONSTRAINT PK_MV_USER_SECURITY PRIMARY KEY (USER_ID, PASSWORD_EFF_TS)
);
GO

CREATE TABLE dbo.MV_USER_ROLE (
    USER_ID             VARCHAR(100)   NOT NULL,
    ROLE_ID             INT            NOT NULL,
    LOC_ID              VARCHAR(10)    NOT NULL,
    CD_EFF_DT           DATETIME       NOT NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CONSTRAINT PK_MV_USER_ROLE PRIMARY KEY (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT)
);
GO

-- The menu: tabs by application (ENT, IRP, O/O ...) and level (0-2 the side bar, 3-4 the cards of the home pages),
-- each opening a function; FUNCTION_URL is "Controller;displayPage=PAGE" (PageControllerForEnterprise.redirectToPage).
CREATE TABLE dbo.CD_FUNCTION (
    FUNCTION_ID         INT            NOT NULL PRIMARY KEY,
    FUNCTION_TXT        VARCHAR(100)   NOT NULL,
    FUNCTION_URL        VARCHAR(500)   NULL,
    TARGET              VARCHAR(30)    NULL,
    FEE_RELATED_IND     CHAR(1)        NULL,
    FUNCTION_DISABLED_F CHAR(1)        NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL
);
GO

CREATE TABLE dbo.CD_TAB (
    TAB_ID              INT            NOT NULL PRIMARY KEY,
    TAB_NAME            VARCHAR(100)   NOT NULL,
    TAB_NAME_F          VARCHAR(100)   NULL,
    TAB_DESC            VARCHAR(200)   NULL,
    TAB_LEVEL           INT            NOT NULL,
    TAB_PARENT          INT            NOT NULL,
    TAB_SEQ_NBR         INT            NULL,
    FUNCTION_ID         INT            NULL,
    APPLICATION_TYPE    VARCHAR(10)    NOT NULL,
    TAB_DISABLED_F      CHAR(1)        NULL,
    TAB_EFF_DT          DATETIME       NULL,
    TAB_EXP_DT          DATETIME       NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL
);
GO

CREATE TABLE dbo.MV_ROLE_TAB (
    ROLE_ID             INT            NOT NULL,
    TAB_ID              INT            NOT NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CONSTRAINT PK_MV_ROLE_TAB PRIMARY KEY (ROLE_ID, TAB_ID)
);
GO

CREATE TABLE dbo.MV_ROLE_FUNCTION (
    ROLE_ID             INT            NOT NULL,
    FUNCTION_ID         INT            NOT NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CONSTRAINT PK_MV_ROLE_FUNCTION PRIMARY KEY (ROLE_ID, FUNCTION_ID)
);
GO

-- Dashboard widgets: the kinds (VW_LOC U for the user's, C for the customer's), those a role is given, a user's own.
CREATE TABLE dbo.CD_WIDGET (
    WIDGET_TYPE         VARCHAR(10)    NOT NULL PRIMARY KEY,
    CD_DESC             VARCHAR(100)   NULL,
    VW_LOC              CHAR(1)        NULL,
    REF_INTERVAL        INT            NULL,
    CD_EFF_DT           DATETIME       NULL,
    CD_EXP_DT           DATETIME       NULL
);
GO

CREATE TABLE dbo.MV_ROLE_WIDGET (
    ROLE_ID             INT            NOT NULL,
    WIDGET_TYPE         VARCHAR(10)    NOT NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CONSTRAINT PK_MV_ROLE_WIDGET PRIMARY KEY (ROLE_ID, WIDGET_TYPE)
);
GO

CREATE TABLE dbo.MV_USER_WIDGET (
    USER_ID             VARCHAR(100)   NOT NULL,
    WIDGET_TYPE         VARCHAR(10)    NOT NULL,
    LOC_ID              INT            NULL,
    VIS_F               CHAR(1)        NULL,
    POS_ORDER           INT            NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CONSTRAINT PK_MV_USER_WIDGET PRIMARY KEY (USER_ID, WIDGET_TYPE)
);
GO

-- The session of a signed-in user when only one is allowed (AllowSingleSessionForUser).
CREATE TABLE dbo.MV_USER_SESSION (
    USER_ID             VARCHAR(100)   NOT NULL PRIMARY KEY,
    SESSION_ID          VARCHAR(100)   NULL,
    SESSN_GUID          VARCHAR(50)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    CREATE_TS           DATETIME       NULL,
    LAST_ACCESS_TS      DATETIME       NULL
);
GO

-- The one-time hand-on between the apps: 035 BasePageController.RedirectBydb writes the serialized session under a
-- user token (MCSToken); the receiving app (ServiceUtil.ValidateCommunicationString) reads it and deletes it.
CREATE TABLE dbo.MCS_SESSION_SERIALIZE (
    USER_TOKEN          VARCHAR(150)   NOT NULL PRIMARY KEY,
    SESSION             NVARCHAR(MAX)  NULL,
    LAST_UPD_TS         DATETIME       NULL
);
GO

-- The transactions a user has open (supplement locking), released at sign-off.
CREATE TABLE dbo.MCS_SESSION_ACTIVITY (
    SESSION_NBR         INT            NOT NULL PRIMARY KEY,
    ACCOUNT_NBR         INT            NULL,
    APP_TYPE            VARCHAR(10)    NULL,
    FL_NBR              INT            NULL,
    FL_EXP_CCYY         INT            NULL,
    FL_EXP_MM           INT            NULL,
    SUP_NBR             INT            NULL,
    PERMIT_CD           VARCHAR(10)    NULL,
    BATCH_ID            INT            NULL,
    STATUS              VARCHAR(10)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL
);
GO

-- The user activity log (ActivityLogDaoSql): sign-on and each transaction step, numbered from its sequence.
CREATE TABLE dbo.MCS_USER_ACTIVITY (
    USER_ACTIVITY_UID   BIGINT         NULL,
    USER_ID             VARCHAR(100)   NULL,
    USER_TS             DATETIME       NULL,
    ACTIVITY_CODE       VARCHAR(100)   NULL,
    ACTIVITY_DETAILS    VARCHAR(4000)  NULL,
    APPLICATION_TYPE    VARCHAR(10)    NULL,
    WEB_USER            CHAR(1)        NULL,
    IP_ADDR             VARCHAR(50)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    ACCOUNT_NBR         INT            NULL,
    FL_NBR              INT            NULL,
    FL_EXP_CCYY         INT            NULL,
    FL_EXP_MM           INT            NULL,
    SUP_NBR             INT            NULL,
    VEH_ID              VARCHAR(30)    NULL,
    FUEL_TYPE           VARCHAR(10)    NULL,
    PERMIT_CD           VARCHAR(10)    NULL,
    PERMIT_CCYY         SMALLINT       NULL,
    PERMIT_MM           SMALLINT       NULL,
    SEQ_NBR             INT            NULL,
    PERMIT_SEQ_NBR      INT            NULL,
    APPLICATION_NBR     INT            NULL,
    PERMIT_NBR          VARCHAR(30)    NULL,
    PERMIT_CATEGORY     VARCHAR(30)    NULL,
    KEY_NAME            VARCHAR(100)   NULL,
    KEY_IDX             VARCHAR(100)   NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MCS_USER_ACTIVITY__USER_ACTIVITY_UID AS BIGINT START WITH 1 INCREMENT BY 1;
GO

-- Rows: the head office (OFF_TYPE I, an internal office: 019's office lists and reports keep types I/B(/W/O); getCdLocationDtoList's type plays no part,
-- every office comes back), the office of external users (Config.xml WebUserLocation) and an office that issues permits
-- (OFF_TYPE P, the permit issue locations a user is given); a permit office (OFF_TYPE O: 021's service locations, e.g. the account
-- details'; its name a guess), and 021's own permit office 61 (ODOWConstants.SrvcLocation.St_Catharines: the office of
-- internal users' renewed permits, web users' pick-up and web submissions, the permit view's fallback; type O as they
-- filter it, in Ontario as the permit view shows its address). The two permit offices are of one region (code table REGNOO:
-- 021's daily production revenue counts only payments at offices of type O or W that have one; its name a guess), coded as
-- the base jurisdiction (BaseJuris OH): 021's daily ledger keeps the offices whose region is the base jurisdiction.
INSERT INTO dbo.CD_LOCATION (LOC_ID, LOC_NAME, OFF_TYPE, JUR, REGION, BUS_DAY_F, CD_EFF_DT, CD_EXP_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('HQ',  'HEAD OFFICE', 'I', NULL, NULL, 'Y', '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM'),
('WEB', 'WEB',         'W', NULL, NULL, 'N', '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM'),
('PIO', 'PERMIT ISSUE OFFICE', 'P', NULL, NULL, 'N', '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM'),
('PO',  'PERMIT OFFICE',       'O', NULL, 'OH', 'N', '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM'),
('61',  'ST CATHARINES',       'O', 'ON', 'OH', 'N', '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM');
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('REGNOO', 'OH', 'CENTRAL', 'CENTRAL', '2000-01-01', 'SYSTEM');
GO

-- Roles: the agency's staff (internal users, type I) and the carriers' users (types W and E).
INSERT INTO dbo.MV_ROLE (ROLE_ID, ROLE_NAME, ROLE_DESC, ROLE_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1, 'ADMINISTRATOR', 'ADMINISTRATOR', 'N', '2000-01-01', 'SYSTEM'),
(2, 'WEB USER',      'WEB USER',      'N', '2000-01-01', 'SYSTEM');
GO

-- Functions: the shell's own pages and the ways into the other applications.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1,  'ENTERPRISE',              'General;displayPage=Default',                            'N', '2000-01-01', 'SYSTEM'),
(2,  'IRP',                     'General;displayPage=Default',                            'N', '2000-01-01', 'SYSTEM'),
(3,  'O/O',                     'General;displayPage=Default',                            'N', '2000-01-01', 'SYSTEM'),
(4,  'SUPPORT',                 'Support;displayPage=ContactInfo',                        'N', '2000-01-01', 'SYSTEM'),
(5,  'CONTACT_INFO',            'Support;displayPage=ContactInfo',                        'N', '2000-01-01', 'SYSTEM'),
(6,  'VERIFY_PREREQUISITES',    'VerifyPrerequisites;displayPage=EPVR',                   'N', '2000-01-01', 'SYSTEM'),
(7,  'VERSION_INFO',            'VersionInfo;displayPage=VersionInfo',                    'N', '2000-01-01', 'SYSTEM'),
(8,  'CHANGE_LOCATION',         'UserManagement;displayPage=ChangeLocation',              'N', '2000-01-01', 'SYSTEM'),
(9,  'IRP_FUNCTIONS_DASHBOARD', 'Dashboard;displayPage=DASHBOARD',                        'N', '2000-01-01', 'SYSTEM'),
(10, 'SIGN OFF',                'PVMenu;displayPage=PROCESS_REQUEST',                     'N', '2000-01-01', 'SYSTEM'),
(11, 'Finish',                  'PVMenu;displayPage=PROCESS_REQUEST',                     'N', '2000-01-01', 'SYSTEM'),
(12, 'PERMIT_LOCATION',         'Location;displayPage=PERMIT_LOCATION',                   'N', '2000-01-01', 'SYSTEM'),
(13, 'ADD_LOCATION',            'Location;displayPage=LOCATION',                          'N', '2000-01-01', 'SYSTEM'),
(14, 'SEARCH_LOCATION',         'Location;displayPage=LOCATION_SEARCH',                   'N', '2000-01-01', 'SYSTEM');
GO

-- Tabs of ENT: the side bar (SERVICES with the applications, SUPPORT, and SIDEBAR_TABS, the profile menu) and the
-- cards of the Enterprise home page (level 3 under the ENTERPRISE tab, level 4 its items). WEB PROCESSING is the tab
-- whose level-2 children make the web-processing menu (ApplicationQueryService looks it up by name); no role has it.
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(10,  'SERVICES',                1, 0,   1, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(11,  'ENTERPRISE',              2, 10,  1, 1,    'ENT', 'N', '2000-01-01', 'SYSTEM'),
(12,  'IRP',                     2, 10,  2, 2,    'ENT', 'N', '2000-01-01', 'SYSTEM'),
(13,  'PERMITS',                 2, 10,  3, 3,    'ENT', 'N', '2000-01-01', 'SYSTEM'),
(20,  'SUPPORT',                 1, 0,   2, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(21,  'CONTACT INFORMATION',     2, 20,  1, 5,    'ENT', 'N', '2000-01-01', 'SYSTEM'),
(22,  'VERIFY PREREQUISITES',    2, 20,  2, 6,    'ENT', 'N', '2000-01-01', 'SYSTEM'),
(23,  'VERSION INFORMATION',     2, 20,  3, 7,    'ENT', 'N', '2000-01-01', 'SYSTEM'),
(30,  'SIDEBAR_TABS',            1, 0,   3, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(31,  'CHANGE LOCATION',         2, 30,  1, 8,    'ENT', 'N', '2000-01-01', 'SYSTEM'),
(32,  'SIGN OFF',                2, 30,  2, 10,   'ENT', 'N', '2000-01-01', 'SYSTEM'),
(40,  'WEB PROCESSING',          1, 0,   4, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(100, 'HOME',                    3, 11,  1, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(101, 'IRP FUNCTIONS DASHBOARD', 4, 100, 1, 9,    'ENT', 'N', '2000-01-01', 'SYSTEM'),
(102, 'PERMIT ISSUE LOCATION',   4, 100, 2, 12,   'ENT', 'N', '2000-01-01', 'SYSTEM'),
(103, 'ADD LOCATION',            4, 100, 3, 13,   'ENT', 'N', '2000-01-01', 'SYSTEM'),
(104, 'SEARCH LOCATION',         4, 100, 4, 14,   'ENT', 'N', '2000-01-01', 'SYSTEM');
GO

-- The administrator gets every tab and function above; the web users the applications, support and sign-off.
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID <> 40;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION;
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 2, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID IN (10, 11, 12, 13, 20, 21, 22, 30, 32);
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 2, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID IN (1, 2, 3, 4, 5, 6, 10, 11);
GO

-- Sign-in users, one per user type the sign-in tells apart (UserQueryService.AuthenticateUser): I an internal user at
-- the head office, W a carrier's web user and E an external agent, both at the web office with an account number.
-- Their authentication type is T (AuthenticationForInternalUser names no type): the password is checked against
-- MV_USER_SECURITY. A secret question and answer are set, or the first sign-in goes to the reset-password page.
INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_STATUS_IND, USER_BEGIN_DT, USER_LANG_PREF, LOGIN_ATTEMPT_COUNT, IS_FIRST_LOGIN_IND, ACCOUNT_NBR, OFFICE_ID, DEFAULT_LOC_ID, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ADMIN',   'AGENCY ADMINISTRATOR', 'I', 'A', '2000-01-01', 'E', 0, 'N', 0,       'HQ',  'HQ',  '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('WEBUSER', 'CARRIER WEB USER',     'W', 'A', '2000-01-01', 'E', 0, 'N', 1000001, 'WEB', 'WEB', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('AGENT',   'EXTERNAL AGENT',       'E', 'A', '2000-01-01', 'E', 0, 'N', 1000002, 'WEB', 'WEB', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, USER_PASSWORD, PASSWORD_RESET_REQ_F, USER_SECRET_QUESTION, USER_SECRET_ANSWER, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ADMIN',   '2000-01-01', 'Admin#2000', 'N', 'OFFICE', 'HQ',  '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('WEBUSER', '2000-01-01', 'Web#2000',   'N', 'OFFICE', 'WEB', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('AGENT',   '2000-01-01', 'Agent#2000', 'N', 'OFFICE', 'WEB', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ADMIN',   1, 'HQ',  '2000-01-01', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('WEBUSER', 2, 'WEB', '2000-01-01', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('AGENT',   2, 'WEB', '2000-01-01', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
