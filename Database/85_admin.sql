-- Administration and correspondence (004 AdministrativeFunction, EmailManagement, CorrespondenceManagement; 010's
-- AlertDaoSql, LetterTemplateDaoSql, McsReportNotificationDaoSql; 003's MAlertDaoSql).

-- Alerts and announcements: MCS_ALERT (the shell's start script: the sign-in page lists the announcements); an
-- announcement is an ALERT_TYPE 'ANNOUNCEMENT' row, ALERT_LEVEL whom it is for (A all, I internal, E external, S the roles
-- in PROGRAM_TXN_DATA joined by '#'). Its key comes from this sequence.
CREATE SEQUENCE SEQ_MCS_ALERT__ALERT_ID AS INT START WITH 1 INCREMENT BY 1
GO

CREATE TABLE MCS_ALERT_MESSAGE (
    MESSAGE_ID          INT            NOT NULL PRIMARY KEY,
    ALERT_ID            INT            NOT NULL,
    LANGUAGE_PREFERENCE VARCHAR(2)     NULL,
    MESSAGES            NVARCHAR(4000) NULL
)
GO
CREATE SEQUENCE SEQ_MCS_ALERT_MESSAGE__MESSAGE_ID AS INT START WITH 1 INCREMENT BY 1
GO

-- The mobile alert types (the catalogue the alert notification page maintains) and each mobile user's choices.
CREATE TABLE MCS_MBL_ALERT (
    TYPE                VARCHAR(30)  NOT NULL PRIMARY KEY,
    NAME                VARCHAR(100) NULL,
    APPLICATION         VARCHAR(10)  NULL,
    ALLOW               CHAR(1)      NULL,
    EMAIL               CHAR(1)      NULL,
    MOBILE_NOTIFICATION CHAR(1)      NULL,
    TEXT_MESSAGE        CHAR(1)      NULL,
    WORKSTATION_ID      VARCHAR(50)  NULL,
    CREATE_TS           DATETIME     NULL,
    CREATE_USERID       VARCHAR(30)  NULL,
    LAST_UPD_TS         DATETIME     NULL,
    LAST_UPD_USERID     VARCHAR(30)  NULL,
    OFFICE_ID           VARCHAR(10)  NULL
)
GO

CREATE TABLE MCS_MBL_ALERT_HIST (
    UID1                INT          NOT NULL PRIMARY KEY,
    TYPE                VARCHAR(30)  NULL,
    NAME                VARCHAR(100) NULL,
    APPLICATION         VARCHAR(10)  NULL,
    ALLOW               CHAR(1)      NULL,
    EMAIL               CHAR(1)      NULL,
    MOBILE_NOTIFICATION CHAR(1)      NULL,
    TEXT_MESSAGE        CHAR(1)      NULL,
    WORKSTATION_ID      VARCHAR(50)  NULL,
    CREATE_TS           DATETIME     NULL,
    CREATE_USERID       VARCHAR(30)  NULL,
    LAST_UPD_TS         DATETIME     NULL,
    LAST_UPD_USERID     VARCHAR(30)  NULL,
    OFFICE_ID           VARCHAR(10)  NULL
)
GO
CREATE SEQUENCE SEQ_MCS_MBL_ALERT_HIST__UID1 AS INT START WITH 1 INCREMENT BY 1
GO

CREATE TABLE MCS_MBL_USER_ALERT (
    USER_ID         VARCHAR(100) NOT NULL,
    TYPE            VARCHAR(30)  NOT NULL,
    NAME            VARCHAR(100) NULL,
    APPLICATION     VARCHAR(10)  NULL,
    ALLOW           CHAR(1)      NULL,
    WORKSTATION_ID  VARCHAR(50)  NULL,
    CREATE_TS       DATETIME     NULL,
    CREATE_USERID   VARCHAR(30)  NULL,
    LAST_UPD_TS     DATETIME     NULL,
    LAST_UPD_USERID VARCHAR(30)  NULL,
    OFFICE_ID       VARCHAR(10)  NULL,
    PRIMARY KEY (USER_ID, TYPE)
)
GO

-- Letter and e-mail templates: one row per version; the file (XSLT) lies under the template folder the settings name.
CREATE TABLE LETTER_TEMPLATE (
    TEMPLATE_ID       VARCHAR(50)   NOT NULL,
    TEMPLATE_VERSION  INT           NOT NULL,
    TEMPLATE_TYPE     VARCHAR(10)   NOT NULL,
    TEMPLATE_CATEGORY VARCHAR(30)   NULL,
    TEMPLATE_STAT     VARCHAR(2)    NULL,
    DESCRIPTION       VARCHAR(500)  NULL,
    EFF_DT            DATETIME      NULL,
    EXP_DT            DATETIME      NULL,
    FILE_NAME         VARCHAR(200)  NULL,
    APPLICATION       VARCHAR(10)   NULL,
    COMMENT           VARCHAR(1000) NULL,
    CREATE_TS         DATETIME      NULL,
    CREATE_USERID     VARCHAR(30)   NULL,
    LAST_UPD_TS       DATETIME      NULL,
    LAST_UPD_USERID   VARCHAR(30)   NULL,
    OFFICE_ID         VARCHAR(10)   NULL,
    WORKSTATION_ID    VARCHAR(50)   NULL,
    PRIMARY KEY (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE)
)
GO

-- Who receives which report or notice (sender/recipient management); a batch's mail goes to the newest row of its template.
CREATE TABLE MCS_REPORT_NOTIFICATION (
    UID1                   INT          NOT NULL,
    UID                    INT          NULL,
    APPLICATION            VARCHAR(10)  NULL,
    REPORTNAME             VARCHAR(100) NULL,
    REPORT_DESC            VARCHAR(500) NULL,
    REPORT_OWNER           VARCHAR(100) NULL,
    REPORT_RECIPIENT_EMAIL VARCHAR(500) NULL,
    REPORT_SENDER_EMAIL    VARCHAR(200) NULL,
    TEMPLATE_ID            VARCHAR(50)  NULL,
    TEMPLATE_TYPE          VARCHAR(10)  NULL,
    TEMPLATE_VERSION       INT          NULL,
    CREATE_TS              DATETIME     NULL,
    CREATE_USERID          VARCHAR(30)  NULL,
    LAST_UPD_TS            DATETIME     NULL,
    LAST_UPD_USERID        VARCHAR(30)  NULL,
    OFFICE_ID              VARCHAR(10)  NULL,
    WORKSTATION_ID         VARCHAR(50)  NULL
)
GO

-- The menu's ways to the announcements and the e-mail templates (the administrator's role, under the Enterprise home
-- page's card); the function text is the IrpFunction the pages test (EMAILCREATETEMP, UPDATE_ANNOUNCEMENT).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(850, 'ANNOUNCEMENT', 'AdministrativeFunction;displayPage=Announcement', 'N', '2000-01-01', 'SYSTEM'),
(851, 'UPDATE_ANNOUNCEMENT', 'AdministrativeFunction;displayPage=AnnouncementSearch', 'N', '2000-01-01', 'SYSTEM'),
(852, 'EMAILCREATETEMP', 'EmailManagement;displayPage=EMAILCREATETEMPLATE', 'N', '2000-01-01', 'SYSTEM'),
(853, 'EMAILEDITTEMP', 'EmailManagement;displayPage=EMAILSEARCHTEMPLATE', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(850, 'ANNOUNCEMENT', 4, 100, 85, 850, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(851, 'UPDATE ANNOUNCEMENT', 4, 100, 86, 851, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(852, 'CREATE EMAIL TEMPLATE', 4, 100, 87, 852, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(853, 'EMAIL TEMPLATE SEARCH', 4, 100, 88, 853, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM CD_TAB WHERE TAB_ID BETWEEN 850 AND 853
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM CD_FUNCTION WHERE FUNCTION_ID BETWEEN 850 AND 853
GO

-- The applications a letter or e-mail template belongs to (LTAPP: ENT, and the IRP, IFTA, FTAX, O/O and IST codes the
-- template pages name).
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('LTAPP', 'ENT', 'ENTERPRISE', 'ENTERPRISE', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'IRP', 'IRP', 'IRP', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'IFTA', 'IFTA', 'IFTA', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'FTAX', 'FUEL TAX', 'FUEL TAX', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'O/O', 'OVERSIZE/OVERWEIGHT', 'OVERSIZE/OVERWEIGHT', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'IST', 'IST', 'IST', GETDATE(), 'SYSTEM')
GO
