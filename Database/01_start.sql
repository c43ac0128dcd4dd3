-- The start of 004 and 019 (035 MvcApplicationInitUtil.initStringUtil -> 010 CdJurDaoSql.getAllJurisdictions) and the
-- first requests: the jurisdiction code table, the generic code table, the announcements the sign-in page lists and
-- the session table of the distributed session cache (035 StartupExtensions: AddDistributedSqlServerCache, dbo.SQLSessions).

-- Jurisdictions, one row per version (JUR, JUR_SRVC_TS); columns as CdJurDaoSql reads and writes them.
CREATE TABLE dbo.CD_JUR (
    JUR                 CHAR(2)       NOT NULL,
    JUR_SRVC_TS         DATETIME      NOT NULL,
    JUR_NAME            VARCHAR(50)   NULL,
    COUNTRY_CODE_IND    CHAR(1)       NULL,
    BASE_JUR_F          CHAR(1)       NULL,
    BONDHOLDER_F        CHAR(1)       NULL,
    CLEARINGHOUSE_F     CHAR(1)       NULL,
    ESTIMATED_MI        VARCHAR(10)   NULL,
    HEADING_1_TXT       VARCHAR(100)  NULL,
    HEADING_2_TXT       VARCHAR(100)  NULL,
    IFTA_JUR_F          CHAR(1)       NULL,
    IRP_JUR_F           CHAR(1)       NULL,
    EMAIL_ADDR          VARCHAR(100)  NULL,
    JUR_ADDR_LINE1      VARCHAR(50)   NULL,
    JUR_ADDR_LINE2      VARCHAR(50)   NULL,
    JUR_CITY            VARCHAR(30)   NULL,
    JUR_CONTACT_NAME    VARCHAR(50)   NULL,
    JUR_FAX             VARCHAR(20)   NULL,
    JUR_PHONE           VARCHAR(20)   NULL,
    JUR_ZIP             VARCHAR(10)   NULL,
    ADDR_TYPE_IND       CHAR(1)       NULL,
    ADDR_SRVC_TS        DATETIME      NULL,
    LAST_UPD_TS         DATETIME      NULL,
    LAST_UPD_USERID     VARCHAR(30)   NULL,
    MAX_WEIGHT          VARCHAR(10)   NULL,
    MAX_WGT_EFF_DT      DATETIME      NULL,
    PERMIT_F            CHAR(1)       NULL,
    PRISM_F             CHAR(1)       NULL,
    RECAP_F             CHAR(1)       NULL,
    REN_EST_MI          VARCHAR(10)   NULL,
    TIN                 VARCHAR(20)   NULL,
    VENDOR_NBR          INT           NULL,
    VENDOR_ID           VARCHAR(20)   NULL,
    ADDRESS_ID          INT           NULL,
    CONSTRAINT PK_CD_JUR PRIMARY KEY (JUR, JUR_SRVC_TS)
);
GO

-- The US ("U") and Canadian ("C") jurisdictions StringUtil keeps; IRP and IFTA members flagged Y.
INSERT INTO dbo.CD_JUR (JUR, JUR_NAME, COUNTRY_CODE_IND, IRP_JUR_F, IFTA_JUR_F, BASE_JUR_F, CLEARINGHOUSE_F, JUR_SRVC_TS, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('AL', 'ALABAMA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('AK', 'ALASKA', 'U', 'N', 'N', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('AZ', 'ARIZONA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('AR', 'ARKANSAS', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('CA', 'CALIFORNIA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('CO', 'COLORADO', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('CT', 'CONNECTICUT', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DE', 'DELAWARE', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DC', 'DISTRICT OF COLUMBIA', 'U', 'N', 'N', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('FL', 'FLORIDA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('GA', 'GEORGIA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('HI', 'HAWAII', 'U', 'N', 'N', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('ID', 'IDAHO', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('IL', 'ILLINOIS', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('IN', 'INDIANA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('IA', 'IOWA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('KS', 'KANSAS', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('KY', 'KENTUCKY', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('LA', 'LOUISIANA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('ME', 'MAINE', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('MD', 'MARYLAND', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('MA', 'MASSACHUSETTS', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('MI', 'MICHIGAN', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('MN', 'MINNESOTA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('MS', 'MISSISSIPPI', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('MO', 'MISSOURI', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('MT', 'MONTANA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NE', 'NEBRASKA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NV', 'NEVADA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NH', 'NEW HAMPSHIRE', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NJ', 'NEW JERSEY', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NM', 'NEW MEXICO', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NY', 'NEW YORK', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NC', 'NORTH CAROLINA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('ND', 'NORTH DAKOTA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('OH', 'OHIO', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('OK', 'OKLAHOMA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('OR', 'OREGON', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PA', 'PENNSYLVANIA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RI', 'RHODE ISLAND', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('SC', 'SOUTH CAROLINA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('SD', 'SOUTH DAKOTA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('TN', 'TENNESSEE', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('TX', 'TEXAS', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('UT', 'UTAH', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('VT', 'VERMONT', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('VA', 'VIRGINIA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('WA', 'WASHINGTON', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('WV', 'WEST VIRGINIA', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('WI', 'WISCONSIN', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('WY', 'WYOMING', 'U', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('AB', 'ALBERTA', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BC', 'BRITISH COLUMBIA', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('MB', 'MANITOBA', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NB', 'NEW BRUNSWICK', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NL', 'NEWFOUNDLAND AND LABRADOR', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NS', 'NOVA SCOTIA', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NT', 'NORTHWEST TERRITORIES', 'C', 'N', 'N', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('NU', 'NUNAVUT', 'C', 'N', 'N', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('ON', 'ONTARIO', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PE', 'PRINCE EDWARD ISLAND', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('QC', 'QUEBEC', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('SK', 'SASKATCHEWAN', 'C', 'Y', 'Y', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM'),
('YT', 'YUKON', 'C', 'N', 'N', 'N', 'N', '2000-01-01', '2000-01-01', 'SYSTEM');
GO

-- The generic code table (CodeTableDaoSql: TABLE_NAME, TABLE_CD and its English and French texts).
CREATE TABLE dbo.CD_TABLE_OF (
    TABLE_NAME          VARCHAR(30)   NOT NULL,
    TABLE_CD            VARCHAR(40)   NOT NULL,
    TABLE_E             VARCHAR(500)  NULL,
    TABLE_F             VARCHAR(500)  NULL,
    CD_EFF_DT           DATETIME      NULL,
    CD_EXP_DT           DATETIME      NULL,
    LAST_UPD_TS         DATETIME      NULL,
    LAST_UPD_USERID     VARCHAR(30)   NULL,
    CONSTRAINT PK_CD_TABLE_OF PRIMARY KEY (TABLE_NAME, TABLE_CD)
);
GO

-- Alerts and announcements (AlertDaoSql); the sign-in page lists the current announcements.
CREATE TABLE dbo.MCS_ALERT (
    ALERT_ID            INT           NOT NULL PRIMARY KEY,
    ALERT_TYPE          VARCHAR(30)   NULL,
    ALERT_LEVEL         VARCHAR(5)    NULL,
    EMAIL_STATUS        VARCHAR(10)   NULL,
    TEXT_STATUS         VARCHAR(10)   NULL,
    MOBILE_STATUS       VARCHAR(10)   NULL,
    CONTENT             VARCHAR(4000) NULL,
    ACCOUNT_NBR         INT           NULL,
    PROGRAM_TXN_DATA    VARCHAR(4000) NULL,
    APP_TYPE            VARCHAR(10)   NULL,
    MODULE_ID           VARCHAR(30)   NULL,
    EMAIL_FAIL_MESSAGE  VARCHAR(500)  NULL,
    TEXT_FAIL_MESSAGE   VARCHAR(500)  NULL,
    MOBILE_FAIL_MESSAGE VARCHAR(500)  NULL,
    EFF_DT              DATETIME      NULL,
    EXP_DT              DATETIME      NULL,
    CREATE_TS           DATETIME      NULL,
    CREATE_USERID       VARCHAR(30)   NULL,
    LAST_UPD_TS         DATETIME      NULL,
    LAST_UPD_USERID     VARCHAR(30)   NULL,
    OFFICE_ID           VARCHAR(10)   NULL,
    WORKSTATION_ID      VARCHAR(50)   NULL
);
GO

-- The session store of Microsoft.Extensions.Caching.SqlServer (the columns its SqlServerCache reads and writes).
CREATE TABLE dbo.SQLSessions (
    Id                          NVARCHAR(449)   NOT NULL PRIMARY KEY,
    Value                       VARBINARY(MAX)  NOT NULL,
    ExpiresAtTime               DATETIMEOFFSET  NOT NULL,
    SlidingExpirationInSeconds  BIGINT          NULL,
    AbsoluteExpiration          DATETIMEOFFSET  NULL
);
GO

-- The errors the pipeline's ErrorLoggingMiddleware writes (ExceptionLogsDaoSql), numbered from their sequence.
CREATE TABLE dbo.MCS_EXCEPTION_LOGS (
    LOG_ID              INT            NOT NULL PRIMARY KEY,
    APP_TYPE            VARCHAR(10)    NULL,
    LAST_PAGE_URL       VARCHAR(2000)  NULL,
    LOG_DETAIL          NVARCHAR(MAX)  NULL,
    LOG_SESSION_ID      VARCHAR(100)   NULL,
    LOG_USERID          VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MCS_EXCEPTION_LOGS__LOG_ID AS INT START WITH 1 INCREMENT BY 1;
GO

-- The thought of the day the Enterprise home page shows (McsTodaysThoughtsDaoSql: the row with the highest DAY_ID).
CREATE TABLE dbo.MCS_TODAYS_THOUGHTS (
    DAY_ID              INT            NOT NULL PRIMARY KEY,
    THOUGHT_TXT         VARCHAR(1000)  NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO
