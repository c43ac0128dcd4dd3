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
