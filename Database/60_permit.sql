-- 021 PermitWebApp and its layers (020 PermitServiceLayer, 024 PermitDataLayerDao, 023 OdFee): the permit tables,
-- sequences, procedures and the code rows their SQL names.

-- The query-string key row: 013 ServiceUtil.getCelticEncrypted/Decrypted (the hand-on token of RedirectBydb, the
-- actions of the menus) go on only when CD_TABLE_OF holds ENCKEY/TOKEN; CodeTableDaoSql reads its LAST_UPD_TS.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ENCKEY', 'TOKEN', 'Q0VMVElDRU5D', '2000-01-01', 'SYSTEM');
GO

-- Permit types, one row per version (PERMIT_SEQ_NBR); CdPermitTypesDaoSql reads the highest completed version
-- (TRANS_STAT_IND 'C') that is active (PERMIT_STAT_IND 'A') and in effect.
CREATE TABLE coo.CD_PERMIT_TYPE (
    BASE_JUR            CHAR(2)        NOT NULL,
    PERMIT_CD           VARCHAR(10)    NOT NULL,
    PERMIT_SEQ_NBR      INT            NOT NULL,
    PERMIT_NAME         VARCHAR(100)   NULL,
    PERMIT_NAME_F       VARCHAR(100)   NULL,
    PERMIT_DESC         VARCHAR(500)   NULL,
    PERMIT_EFF_DT       DATETIME       NULL,
    PERMIT_EXP_DT       DATETIME       NULL,
    PERMIT_STAT_IND     CHAR(1)        NULL,
    SECOND_SEQ_NBR      INT            NULL,
    THIRD_SEQ_NBR       INT            NULL,
    TRANS_STAT_IND      CHAR(1)        NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CONSTRAINT PK_CD_PERMIT_TYPE PRIMARY KEY (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR)
);
GO

-- A permit type's definition: one value per property (PROP_ID, ODOWConstants.PermitDefPropertyID) and version.
CREATE TABLE coo.CD_PERMIT_DEF (
    BASE_JUR            CHAR(2)        NOT NULL,
    PERMIT_CD           VARCHAR(10)    NOT NULL,
    PERMIT_SEQ_NBR      INT            NOT NULL,
    PROP_ID             INT            NOT NULL,
    DEF_SEQ_NBR         INT            NOT NULL,
    PROP_VAL            VARCHAR(4000)  NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    GENSVC_PERMIT_NAME  VARCHAR(100)   NULL,
    CONSTRAINT PK_CD_PERMIT_DEF PRIMARY KEY (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROP_ID, DEF_SEQ_NBR)
);
GO

-- Two permit types to apply for, one single-trip and one annual (the codes of the SN and AN families
-- ODOWConstants names), their definitions as the application reads them. BASE_JUR is the site's BaseJuris (blank).
INSERT INTO coo.CD_PERMIT_TYPE (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PERMIT_NAME, PERMIT_NAME_F, PERMIT_DESC, PERMIT_EFF_DT, PERMIT_STAT_IND, TRANS_STAT_IND, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('', 'SN01', 1, 'SINGLE TRIP OVERSIZE', 'DEPLACEMENT UNIQUE HORS NORMES', 'SINGLE TRIP OVERSIZE', '2000-01-01', 'A', 'C', '2000-01-01', 'SYSTEM'),
('', 'AN01', 1, 'ANNUAL OVERSIZE',      'ANNUEL HORS NORMES',             'ANNUAL OVERSIZE',      '2000-01-01', 'A', 'C', '2000-01-01', 'SYSTEM');
GO
-- 101 the permit category.
INSERT INTO coo.CD_PERMIT_DEF (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROP_ID, DEF_SEQ_NBR, PROP_VAL, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('', 'SN01', 1, 101, 1, 'SINGLE', '2000-01-01', 'SYSTEM'),
('', 'AN01', 1, 101, 1, 'ANNUAL', '2000-01-01', 'SYSTEM');
GO

-- Permit accounts (ODAccountDaoSql): one row per version (ACCOUNT_UID) of a customer's (MCS_CLIENT.CAN) permit
-- account, ACCOUNT_NBR being the customer's CAN.
CREATE TABLE coo.MCS_PERMIT_CLIENT (
    ACCOUNT_NBR         INT            NOT NULL,
    ACCOUNT_UID         INT            NOT NULL,
    MCS_CAN             INT            NULL,
    MCS_CLIENT_UID      INT            NULL,
    TIN_TYPE            VARCHAR(1)     NULL,
    TIN                 INT            NULL,
    PERMIT_APP_TYPE     VARCHAR(10)    NULL,
    AC_STAT_IND         VARCHAR(1)     NULL,
    AC_STAT_EFF_DT      DATETIME       NULL,
    USDOT_NBR           INT            NULL,
    MCS_COMMENT         VARCHAR(500)   NULL,
    VOID_F              VARCHAR(1)     NULL,
    VOID_REASON         VARCHAR(100)   NULL,
    BLANKET_F           VARCHAR(1)     NULL,
    PRE_ISSUE_F         VARCHAR(1)     NULL,
    OTHER_VIOLATION_F   VARCHAR(1)     NULL,
    VOID_DT             DATETIME       NULL,
    MONTHLY_BILL        VARCHAR(1)     NULL,
    REFUND_TO_ESCROW_F  VARCHAR(1)     NULL,
    ESCROW_ALLOWED_F    VARCHAR(1)     NULL,
    BATCH_F             VARCHAR(1)     NULL,
    COURIER_ACCT_NBR    VARCHAR(30)    NULL,
    COURIER_N           VARCHAR(100)   NULL,
    COURIER_PHONE       VARCHAR(20)    NULL,
    COURIER_PHONE_EXT   VARCHAR(10)    NULL,
    CRED_LANG_PREF      VARCHAR(1)     NULL,
    EMAIL_IND           VARCHAR(1)     NULL,
    EXEMPTION_TYPE      VARCHAR(10)    NULL,
    NSF_F               VARCHAR(1)     NULL,
    BAD_CHECK_LAST_DT   DATETIME       NULL,
    SRVC_LOCATION       VARCHAR(10)    NULL,
    PREPAID_THRESHOLD   DECIMAL(12,2)  NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_CLIENT PRIMARY KEY (ACCOUNT_NBR, ACCOUNT_UID)
);
GO

-- The permit account search (ODAccountDaoSql.getClientDetails) reads the customer's bond flag beside the bond
-- number, amount and expiry 25_customer.sql gives MCS_CLIENT.
ALTER TABLE dbo.MCS_CLIENT ADD BOND_F VARCHAR(1) NULL;
GO

-- An OS/OW permit application, one row per permit (account, type, year, month, sequence): ODPermitDaoSql.
CREATE TABLE coo.MCS_PERMIT_ODOW (
    ACCOUNT_NBR                  INT            NOT NULL,
    PERMIT_CD                    VARCHAR(10)    NOT NULL,
    PERMIT_CCYY                  SMALLINT       NOT NULL,
    PERMIT_MM                    SMALLINT       NOT NULL,
    SEQ_NBR                      INT            NOT NULL,
    SUP_NBR                      INT            NULL,
    AC_UID                       INT            NULL,
    PERMIT_ISSUE_TS              DATETIME       NULL,
    PERMIT_EFF_DT                DATETIME       NULL,
    PERMIT_EXP_DT                DATETIME       NULL,
    PERMIT_EFF_DT2               DATETIME       NULL,
    PERMIT_EXP_DT2               DATETIME       NULL,
    PERMIT_EFF_DT3               DATETIME       NULL,
    PERMIT_EXP_DT3               DATETIME       NULL,
    PERMIT_STATUS                VARCHAR(2)     NULL,
    PERMIT_STATUS_DT             DATETIME       NULL,
    REQUESTOR_NAME               VARCHAR(100)   NULL,
    REQUEST_NBR                  INT            NULL,
    REQUEST_DT                   DATETIME       NULL,
    REQUEST_TYPE                 VARCHAR(10)    NULL,
    GROSS_WGT                    DECIMAL(12,2)  NULL,
    TOTAL_AXLES                  INT            NULL,
    ESCORT_F                     VARCHAR(1)     NULL,
    ISSUED_TO                    VARCHAR(100)   NULL,
    ISSUED_TO_LIMIT              VARCHAR(1)     NULL,
    ROUTING_REQUIRED_F           VARCHAR(1)     NULL,
    CONSECUTIVE_DAYS             VARCHAR(1)     NULL,
    LESSOR                       VARCHAR(100)   NULL,
    SAFETY_USDOT                 VARCHAR(30)    NULL,
    NBR_OF_IDENTICAL_PERMIT      INT            NULL,
    CRED_LANG_PREF               VARCHAR(1)     NULL,
    MAILING_ADDR_UID             INT            NULL,
    EXEMPTION_CODE               VARCHAR(10)    NULL,
    FARM_PLT_VEH_F               VARCHAR(1)     NULL,
    SRVC_LOCATION                VARCHAR(10)    NULL,
    PERMIT_APP_STATUS            VARCHAR(10)    NULL,
    PERMIT_APP_STATUS_DT         DATETIME       NULL,
    ORIGINAL_APPLICATION_F       VARCHAR(1)     NULL,
    EVALUATION_ONLY_F            VARCHAR(1)     NULL,
    WEEKEND_TRAVEL_F             VARCHAR(1)     NULL,
    CONTACT_UID                  INT            NULL,
    SRVC_PROVIDER_MAILING_ADDR_F VARCHAR(1)     NULL,
    CREATE_TS                    DATETIME       NULL,
    CREATE_USERID                VARCHAR(30)    NULL,
    LAST_UPD_TS                  DATETIME       NULL,
    LAST_UPD_USERID              VARCHAR(30)    NULL,
    OFFICE_ID                    VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_ODOW PRIMARY KEY (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR)
);
GO

-- A permit's supplements (the application and each later change): ODSupplementDaoSql.
CREATE TABLE coo.MCS_PERMIT_ODOW_SUP (
    ACCOUNT_NBR                 INT            NOT NULL,
    PERMIT_CD                   VARCHAR(10)    NOT NULL,
    PERMIT_CCYY                 SMALLINT       NOT NULL,
    PERMIT_MM                   SMALLINT       NOT NULL,
    SEQ_NBR                     INT            NOT NULL,
    SUP_NBR                     INT            NOT NULL,
    SUP_TYPE_IND                VARCHAR(5)     NULL,
    SUP_STAT_IND                VARCHAR(2)     NULL,
    STATUS_EFF_DT               DATETIME       NULL,
    SUP_EFF_DT                  DATETIME       NULL,
    FINANCIAL_TRANS             INT            NULL,
    SESSION_NBR                 INT            NULL,
    BILL_DT                     DATETIME       NULL,
    INVOICE_NBR                 INT            NULL,
    INVOICE_DT                  DATETIME       NULL,
    ADMIN_FEE_AMT               DECIMAL(12,2)  NULL,
    WAIVER_F                    VARCHAR(1)     NULL,
    PAYMENT_MODE                VARCHAR(5)     NULL,
    PAYMENT_DT                  DATETIME       NULL,
    SHIPMENT_DT                 DATETIME       NULL,
    DELIVERY_TYPE               VARCHAR(10)    NULL,
    DELIVERY_TYPE_VALUE         VARCHAR(100)   NULL,
    LPD_INSURANCE_F             VARCHAR(1)     NULL,
    FINANCIAL_STATEMENT_F       VARCHAR(1)     NULL,
    TARIFF_F                    VARCHAR(1)     NULL,
    MC_ID_REPORT_F              VARCHAR(1)     NULL,
    SAFETY_SELF_CERT_F          VARCHAR(1)     NULL,
    LD_UID                      INT            NULL,
    ROUTE_UID                   INT            NULL,
    TRIP_PERMIT                 VARCHAR(10)    NULL,
    PERMIT_COUNT                INT            NULL,
    START_PERMIT_NBR            VARCHAR(20)    NULL,
    END_PERMIT_NBR              VARCHAR(20)    NULL,
    MCS_COMMENT                 VARCHAR(500)   NULL,
    QUEUE_ID                    INT            NULL,
    DELIVERY_METHOD             VARCHAR(10)    NULL,
    COURIER_N                   VARCHAR(100)   NULL,
    COURIER_ACCT_NBR            VARCHAR(30)    NULL,
    COURIER_PHONE               VARCHAR(20)    NULL,
    COURIER_PHONE_EXT           VARCHAR(10)    NULL,
    PICKUP_LOCATION             VARCHAR(10)    NULL,
    PERMIT_SEQ_NBR              INT            NULL,
    APPLICATION_NBR             INT            NULL,
    INDVIDUAL_FEE               DECIMAL(12,2)  NULL,
    PERMIT_NBR                  VARCHAR(20)    NULL,
    GENSVC_PERMIT_NAME          VARCHAR(100)   NULL,
    FLEET_PERMIT_F              VARCHAR(1)     NULL,
    TOW_TRUCK_CERTIFICATE_PATH  VARCHAR(500)   NULL,
    AUTH_MVNT_E                 VARCHAR(4000)  NULL,
    AUTH_MVNT_F                 VARCHAR(4000)  NULL,
    HOLD_START_DATE             DATETIME       NULL,
    HOLD_END_DATE               DATETIME       NULL,
    SRVC_PROVIDER_CAN           INT            NULL,
    NO_OF_LOADS                 INT            NULL,
    FARM_PLATE_NBR              VARCHAR(20)    NULL,
    PRV_NBR_PUR_PERMIT          INT            NULL,
    NO_ACTIVE_PERMITS_PRV_YEAR  INT            NULL,
    CREATE_TS                   DATETIME       NULL,
    CREATE_USERID               VARCHAR(30)    NULL,
    LAST_UPD_TS                 DATETIME       NULL,
    LAST_UPD_USERID             VARCHAR(30)    NULL,
    OFFICE_ID                   VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_ODOW_SUP PRIMARY KEY (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR)
);
GO

-- The request and application numbers a new application takes (getMaxRequestNbr, getApplicationNbrSequence read
-- the first column of the procedure's row).
CREATE SEQUENCE coo.MCS_PERMIT_ODOW_REQUEST_NBR_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE coo.MCS_PERMIT_ODOW_APPLICATION_NBR_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.MCS_PERMIT_ODOW_REQUEST_NBR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.MCS_PERMIT_ODOW_REQUEST_NBR_SEQ AS REQUEST_NBR;
END
GO
CREATE PROCEDURE coo.MCS_PERMIT_ODOW_APPLICATION_NBR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.MCS_PERMIT_ODOW_APPLICATION_NBR_SEQ AS APPLICATION_NBR;
END
GO

-- The session numbers TransLog stamps every logged change with (009 SessionNbrDaoSql): no other script has them.
CREATE SEQUENCE dbo.SEQ_MCS_SESSION__SESSION_NBR AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE dbo.MCS_SESSION (
    SESSION_NBR         INT            NOT NULL PRIMARY KEY,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL
);
GO

-- Comments' link to a permit (009 CommentRelCparsDaoSql), beside 25_customer.sql's MCS_COMMENT.
CREATE TABLE coo.MCS_COMMENT_REL_CPARS (
    COMMENT_NBR         INT            NOT NULL,
    ACCOUNT_NBR         INT            NULL,
    APPLICATION_TYPE    VARCHAR(10)    NULL,
    COMMENT_TYPE        VARCHAR(10)    NULL,
    COMMENT_EXP_DT      DATETIME       NULL,
    PERMIT_CD           VARCHAR(10)    NULL,
    PERMIT_CCYY         SMALLINT       NULL,
    PERMIT_MM           SMALLINT       NULL,
    SEQ_NBR             INT            NULL,
    SUP_NBR             INT            NULL,
    PERMIT_NBR          VARCHAR(20)    NULL,
    VEH_ID              INT            NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL
);
GO
