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
