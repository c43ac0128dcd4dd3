-- User management (004 UserManagement, Role, RegistrationCode, SelfRegistrationQueue; 014's user and role services,
-- 010's MvRole/MvUserRole/MvRoleFunction/MvRoleTab/MvAppRole/MvRoleWidget DAOs): what creating and changing users and
-- roles writes beside the sign-in tables (Database/02_security.sql): the history rows each change keeps and the
-- numbers new roles and history rows take.

-- A role's earlier versions (MvRoleDaoSql: each update copies the role here under the next UID1).
CREATE TABLE dbo.MV_ROLE_HIST (
    UID1             int           NOT NULL PRIMARY KEY,
    ROLE_ID          int           NOT NULL,
    ROLE_NAME        varchar(50)   NULL,
    ROLE_DESC        varchar(200)  NULL,
    ROLE_DISABLED_F  varchar(1)    NULL,
    DEFAULT_TAB_ID   int           NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO

-- A user's earlier role assignments (MvUserRoleDaoSql).
CREATE TABLE dbo.MV_USER_ROLE_HIST (
    UID1             int           NOT NULL PRIMARY KEY,
    USER_ID          varchar(100)  NOT NULL,
    ROLE_ID          int           NOT NULL,
    LOC_ID           varchar(10)   NULL,
    CD_EFF_DT        datetime      NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO

-- A role's earlier functions (MvRoleFunctionDaoSql).
CREATE TABLE dbo.MV_ROLE_FUNCTION_HIST (
    UID1             int           NOT NULL PRIMARY KEY,
    ROLE_ID          int           NOT NULL,
    FUNCTION_ID      int           NOT NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO

-- A role's earlier menu tabs (MvRoleTabDaoSql).
CREATE TABLE dbo.MV_ROLE_TAB_HIST (
    UID1             int           NOT NULL PRIMARY KEY,
    ROLE_ID          int           NOT NULL,
    TAB_ID           int           NOT NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO

-- A role's earlier dashboard widgets (MvRoleWidgetDaoSql).
CREATE TABLE dbo.MV_ROLE_WIDGET_HIST (
    UID1             int           NOT NULL PRIMARY KEY,
    ROLE_ID          int           NOT NULL,
    WIDGET_TYPE      varchar(50)   NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    SUPPORT_USERID   varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO

-- The override rights of a role per application (MvAppRoleDaoSql) and their earlier versions.
CREATE TABLE dbo.MV_APP_ROLE (
    ROLE_ID            int          NOT NULL,
    APP_ID             varchar(10)  NOT NULL,
    OVER_ALLOWED_F     varchar(1)   NULL,
    FEE_OVER_ALLOWED_F varchar(1)   NULL,
    CREATE_TS          datetime     NULL,
    CREATE_USERID      varchar(50)  NULL,
    LAST_UPD_TS        datetime     NULL,
    LAST_UPD_USERID    varchar(50)  NULL,
    OFFICE_ID          varchar(10)  NULL,
    WORKSTATION_ID     varchar(50)  NULL,
    CONSTRAINT PK_MV_APP_ROLE PRIMARY KEY (ROLE_ID, APP_ID)
);
GO

CREATE TABLE dbo.MV_APP_ROLE_HIST (
    UID1               int          NOT NULL PRIMARY KEY,
    ROLE_ID            int          NOT NULL,
    APP_ID             varchar(10)  NULL,
    OVER_ALLOWED_F     varchar(1)   NULL,
    FEE_OVER_ALLOWED_F varchar(1)   NULL,
    CREATE_TS          datetime     NULL,
    CREATE_USERID      varchar(50)  NULL,
    LAST_UPD_TS        datetime     NULL,
    LAST_UPD_USERID    varchar(50)  NULL,
    OFFICE_ID          varchar(10)  NULL,
    WORKSTATION_ID     varchar(50)  NULL
);
GO

-- The registration form's verification codes of a pending mobile user (003 MvMBLVerificationDaoSql: six random
-- digits, ended by END_TS when a new one is asked for).
CREATE TABLE dbo.MV_MBL_VERIFICATION (
    AUTH_CD        varchar(20)  NOT NULL,
    USER_ID        varchar(100) NOT NULL,
    START_TS       datetime     NULL,
    END_TS         datetime     NULL,
    CREATE_TS      datetime     NULL,
    CREATE_USERID  varchar(50)  NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MV_MBL_VERIFICATION__AUTH_CD AS int START WITH 100000 INCREMENT BY 1;
GO

-- New roles take their ROLE_ID here (MvRoleDaoSql.GET_ROLE_ID_SEQ); the roles of 02_security.sql keep their own
-- numbers below 1000.
CREATE SEQUENCE dbo.SEQ_MV_ROLE__ROLE_ID AS int START WITH 1000 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MV_ROLE_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MV_USER_ROLE_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MV_ROLE_FUNCTION_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MV_ROLE_TAB_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MV_ROLE_WIDGET_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MV_APP_ROLE_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

-- The user management card of the Enterprise home page (level 3 under ENTERPRISE, its items level 4), given to the
-- administrator; FUNCTION_TXT is the function the pages test (CREATE_USER, UPDATE_USER, ADD_ROLE, EDIT_ROLE, ...).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2001, 'CREATE_USER',             'UserManagement;displayPage=CreateUser',                  'N', '2000-01-01', 'SYSTEM'),
(2002, 'UPDATE_USER',             'UserManagement;displayPage=DisplayPage164',              'N', '2000-01-01', 'SYSTEM'),
(2003, 'MBL_CREATEUSER',          'UserManagement;displayPage=MobileCreateUser',            'N', '2000-01-01', 'SYSTEM'),
(2004, 'MBL_UPDATEUSER',          'UserManagement;displayPage=DisplayPage165',              'N', '2000-01-01', 'SYSTEM'),
(2005, 'ADD_ROLE',                'Role;displayPage=CreateRole',                            'N', '2000-01-01', 'SYSTEM'),
(2006, 'EDIT_ROLE',               'Role;displayPage=EditRoleSearch',                        'N', '2000-01-01', 'SYSTEM'),
(2007, 'USER_REPORT',             'UserManagement;displayPage=DisplayPage350',              'N', '2000-01-01', 'SYSTEM'),
(2008, 'ROLES_FUNCTION_REPORT',   'UserManagement;displayPage=DisplayPage350',              'N', '2000-01-01', 'SYSTEM'),
(2009, 'CHANGE PASSWORD',         'UserManagement;displayPage=DisplayPage168',              'N', '2000-01-01', 'SYSTEM'),
(2010, 'SELF_REGISTRATION_QUEUE', 'SelfRegistrationQueue;displayPage=SelfRegistrationQueue', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2000, 'USER MANAGEMENT',         3, 11,   4, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2001, 'CREATE USER',             4, 2000, 1, 2001, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2002, 'UPDATE USER',             4, 2000, 2, 2002, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2003, 'CREATE MOBILE USER',      4, 2000, 3, 2003, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2004, 'UPDATE MOBILE USER',      4, 2000, 4, 2004, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2005, 'ADD ROLE',                4, 2000, 5, 2005, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2006, 'EDIT ROLE',               4, 2000, 6, 2006, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2007, 'USER REPORT',             4, 2000, 7, 2007, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2008, 'ROLES AND FUNCTIONS REPORT', 4, 2000, 8, 2008, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2009, 'CHANGE PASSWORD',         4, 2000, 9, 2009, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2010, 'SELF REGISTRATION QUEUE', 4, 2000, 10, 2010, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 2000 AND 2010;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 2001 AND 2010;
GO

-- The role every mobile user gets (UserManagement's mobile user pages and the registration form look it up by the name
-- DRIVER); it has no menu.
INSERT INTO dbo.MV_ROLE (ROLE_ID, ROLE_NAME, ROLE_DESC, ROLE_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3, 'DRIVER', 'DRIVER', 'N', '2000-01-01', 'SYSTEM');
GO

-- The columns CdWidgetDaoSql and the roles and functions report read beyond those 02_security.sql creates (a widget
-- row without them fails every read of CD_WIDGET), and the dashboard widgets a role can be given: the role pages post
-- these lists and the save reads them (with none, saving a role fails). If 02_security.sql takes these columns in, the
-- ALTERs go.
ALTER TABLE dbo.CD_WIDGET ADD CD_DESC_F VARCHAR(100) NULL;
GO
ALTER TABLE dbo.CD_WIDGET ADD CREATE_TS DATETIME NULL;
GO
ALTER TABLE dbo.CD_WIDGET ADD CREATE_USERID VARCHAR(30) NULL;
GO
ALTER TABLE dbo.CD_WIDGET ADD LAST_UPD_TS DATETIME NULL;
GO
ALTER TABLE dbo.CD_WIDGET ADD LAST_UPD_USERID VARCHAR(30) NULL;
GO
ALTER TABLE dbo.CD_WIDGET ADD WORKSTATION_ID VARCHAR(50) NULL;
GO
ALTER TABLE dbo.MV_ROLE_WIDGET ADD SUPPORT_USERID VARCHAR(30) NULL;
GO
INSERT INTO dbo.CD_WIDGET (WIDGET_TYPE, CD_DESC, CD_DESC_F, VW_LOC, REF_INTERVAL, CD_EFF_DT, CD_EXP_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('DIS', 'DASHBOARD', 'TABLEAU DE BORD', 'U', 0, '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM'),
('CIN', 'CUSTOMER INFORMATION', 'INFORMATION CLIENT', 'C', 0, '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM');
GO
