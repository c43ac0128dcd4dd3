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
-- ODOWConstants names), their definitions as the application reads them. BASE_JUR is the site's BaseJuris (OH, as 004's).
INSERT INTO coo.CD_PERMIT_TYPE (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PERMIT_NAME, PERMIT_NAME_F, PERMIT_DESC, PERMIT_EFF_DT, PERMIT_STAT_IND, TRANS_STAT_IND, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'SN01', 1, 'SINGLE TRIP OVERSIZE', 'DEPLACEMENT UNIQUE HORS NORMES', 'SINGLE TRIP OVERSIZE', '2000-01-01', 'A', 'C', '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 'ANNUAL OVERSIZE',      'ANNUEL HORS NORMES',             'ANNUAL OVERSIZE',      '2000-01-01', 'A', 'C', '2000-01-01', 'SYSTEM');
GO
-- 101 the permit category, 103 the permit document's report file (in the report folder's PermitReport/), 117 load and dimensions asked for, 153 the load panel (OPT-1: one load's details), 118 the
-- route drawn by automated routing after the load (a single trip's dates come from its route), 119 self-issuance: the type a carrier
-- applies for online (an external user's permit search refuses a type without it, GEN4282).
INSERT INTO coo.CD_PERMIT_DEF (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROP_ID, DEF_SEQ_NBR, PROP_VAL, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'SN01', 1, 101, 1, 'SINGLE', '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 101, 1, 'ANNUAL', '2000-01-01', 'SYSTEM'),
('OH', 'SN01', 1, 117, 1, 'Y', '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 117, 1, 'Y', '2000-01-01', 'SYSTEM'),
('OH', 'SN01', 1, 153, 1, 'OPT-1', '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 153, 1, 'OPT-1', '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 103, 1, 'AnnualPermit.rpt', '2000-01-01', 'SYSTEM'),
('OH', 'SN01', 1, 103, 1, 'SingleTripPermit.rpt', '2000-01-01', 'SYSTEM'),
('OH', 'SN01', 1, 118, 1, 'Y', '2000-01-01', 'SYSTEM'),
('OH', 'SN01', 1, 119, 1, 'Y', '2000-01-01', 'SYSTEM');
GO
-- One type of each of the other four categories (OOPMTCAT; codes of their families, as ODOWConstants names PR01, VC01
-- and SV01, and CF as the certificate queries compare; names: guesses), their definitions as those flows read them: the
-- project is loaded and routed as a single trip (117, 118), the VCE request loaded and verified (117), the SVC's details
-- taken on its SVC page (135) with the authorized movement it fills in (142/143, guesses), the certificate has neither
-- (153 NONE: no load panel, so no load or route checks); 155 the role whose users apply for it (004's menu finder).
INSERT INTO coo.CD_PERMIT_TYPE (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PERMIT_NAME, PERMIT_NAME_F, PERMIT_DESC, PERMIT_EFF_DT, PERMIT_STAT_IND, TRANS_STAT_IND, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'PR01', 1, 'PROJECT OVERSIZE',              'PROJET HORS NORMES',                 'PROJECT OVERSIZE',              '2000-01-01', 'A', 'C', '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 'CONVENTIONAL VCE',              'ECV CONVENTIONNELLE',                'CONVENTIONAL VCE',              '2000-01-01', 'A', 'C', '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 'SPECIAL VEHICLE CONFIGURATION', 'CONFIGURATION SPECIALE DE VEHICULE', 'SPECIAL VEHICLE CONFIGURATION', '2000-01-01', 'A', 'C', '2000-01-01', 'SYSTEM'),
('OH', 'CF01', 1, 'OVERSIZE CERTIFICATE',          'CERTIFICAT HORS NORMES',             'OVERSIZE CERTIFICATE',          '2000-01-01', 'A', 'C', '2000-01-01', 'SYSTEM');
GO
INSERT INTO coo.CD_PERMIT_DEF (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROP_ID, DEF_SEQ_NBR, PROP_VAL, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'PR01', 1, 101, 1, 'PROJECT', '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 101, 1, 'VCE', '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 101, 1, 'SVC', '2000-01-01', 'SYSTEM'),
('OH', 'CF01', 1, 101, 1, 'CERTIFICATE', '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 103, 1, 'ProjectPermit.rpt', '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 103, 1, 'VCEPermit.rpt', '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 103, 1, 'SVCPermit.rpt', '2000-01-01', 'SYSTEM'),
('OH', 'CF01', 1, 103, 1, 'Certificate.rpt', '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 117, 1, 'Y', '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 117, 1, 'Y', '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 118, 1, 'Y', '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 135, 1, 'Y', '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 142, 1, 'TRAVEL BETWEEN THE CARRIER''S YARD AND THE WORK SITE.', '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 143, 1, 'DEPLACEMENT ENTRE LA COUR DU TRANSPORTEUR ET LE CHANTIER.', '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 153, 1, 'OPT-1', '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 153, 1, 'OPT-1', '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 153, 1, 'NONE', '2000-01-01', 'SYSTEM'),
('OH', 'CF01', 1, 153, 1, 'NONE', '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 155, 1, 'ADMINISTRATOR', '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 155, 1, 'ADMINISTRATOR', '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 155, 1, 'ADMINISTRATOR', '2000-01-01', 'SYSTEM'),
('OH', 'CF01', 1, 155, 1, 'ADMINISTRATOR', '2000-01-01', 'SYSTEM');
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

-- An account's update (ODAccountServiceImpl.updateAccountDetail): the version it replaces is kept in the history
-- (ODAccountHistDaoSql), and the new version takes the next ACCOUNT_UID (the newest is the one in force; an account's
-- first version is 1, so the numbers start at 2). The history's HIST_UID comes from PERMIT_BUS_UID_SEQUENCE, as
-- getNewAccountHistUIDSeqId names it.
CREATE TABLE coo.MCS_PERMIT_CLIENT_HISTORY (
    ACCOUNT_NBR                 INT            NOT NULL,
    HIST_UID                    INT            NOT NULL,
    HISTORY_TS                  DATETIME       NULL,
    MCS_PERMIT_CLIENT_UID       INT            NULL,
    MCS_PERMIT_BUS_CLIENT_UID   INT            NULL,
    MCS_PERMIT_CLIENT_ADDR_UID  INT            NULL,
    MCS_PERMIT_REPORT_UID       INT            NULL,
    LAST_UPD_TS                 DATETIME       NULL,
    LAST_UPD_USERID             VARCHAR(30)    NULL,
    OFFICE_ID                   VARCHAR(10)    NULL
);
GO
CREATE SEQUENCE coo.PERMIT_AC_UID_SEQ AS INT START WITH 2 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_AC_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_AC_UID_SEQ AS ACCOUNT_UID;
END
GO
CREATE SEQUENCE coo.PERMIT_BUS_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_BUS_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_BUS_UID_SEQ AS UID;
END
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

-- A permit's supplements (the application and each later change): ODSupplementDaoSql. The permit's issue time, dates and
-- status are what 010 DashboardDaoSql GET_ACTIVE_PEMIT_DETS (the customer page's active permits) reads here; this version's
-- permit code keeps them on MCS_PERMIT_ODOW and writes none here.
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
    NBR_OF_IDENTICAL_PERMIT     SMALLINT       NULL,
    REFS_AN_PERMIT_NBR          VARCHAR(20)    NULL,
    CREATE_TS                   DATETIME       NULL,
    CREATE_USERID               VARCHAR(30)    NULL,
    LAST_UPD_TS                 DATETIME       NULL,
    LAST_UPD_USERID             VARCHAR(30)    NULL,
    OFFICE_ID                   VARCHAR(10)    NULL,
    PERMIT_ISSUE_TS             DATETIME       NULL,
    PERMIT_EFF_DT               DATETIME       NULL,
    PERMIT_EXP_DT               DATETIME       NULL,
    PERMIT_STATUS               VARCHAR(2)     NULL,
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

-- The special fields a permit type's screens show (PermitSpecialFieldDaoSql), by screen and user control.
CREATE TABLE coo.MCS_PERMIT_SPL_FIELD (
    BASE_JUR                CHAR(2)        NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_SEQ_NBR          INT            NOT NULL,
    SCREEN_ID               INT            NOT NULL,
    USERCONTROL_ID          INT            NOT NULL,
    SP_F_ID                 INT            NOT NULL,
    FIELD_NAME              VARCHAR(100)   NULL,
    FIELD_NAME_F            VARCHAR(100)   NULL,
    FIELD_STAT_IND          VARCHAR(1)     NULL,
    FIELD_DESC              VARCHAR(500)   NULL,
    FIELD_DESC_F            VARCHAR(500)   NULL,
    FIELD_TYPE              VARCHAR(30)    NULL,
    FIELD_VALD              VARCHAR(500)   NULL,
    FIELD_OPTIONS           VARCHAR(4000)  NULL,
    DEFAULT_VALUE           VARCHAR(500)   NULL,
    ROW_ID                  INT            NULL,
    COLUMN_ID               INT            NULL,
    TABLE_ID                INT            NULL,
    ENABLED_RULESETID       INT            NULL,
    ENABLED_RULESET_VERSION INT            NULL,
    VISIBLE_RULESETID       INT            NULL,
    VISIBLE_RULESET_VERSION INT            NULL,
    REQUIRE_RULESETID       INT            NULL,
    REQUIRE_RULESET_VERSION INT            NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_SPL_FIELD PRIMARY KEY (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, SCREEN_ID, USERCONTROL_ID, SP_F_ID)
);
GO

-- Code rows the load and dimension step names: the single load's description (UCSingleLoadDetails: T, C, O).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('LOADDESC', 'T', 'TOWING',    'REMORQUAGE',   '2000-01-01', 'SYSTEM'),
('LOADDESC', 'C', 'CARRYING',  'TRANSPORT',    '2000-01-01', 'SYSTEM'),
('LOADDESC', 'O', 'OPERATING', 'FONCTIONNEMENT', '2000-01-01', 'SYSTEM');
GO

-- The annual load details' categories and sub-categories (ALOADCAT, ALOADSCT: the permit definition of category AN and
-- its load step; OTR is the code's "other", ODOWConstants.ANNUAL_OTHER_LOAD_CAT/SUB_CAT).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ALOADCAT', 'EQP', 'EQUIPMENT', 'EQUIPEMENT', '2000-01-01', 'SYSTEM'),
('ALOADCAT', 'OTR', 'OTHER',     'AUTRE',      '2000-01-01', 'SYSTEM'),
('ALOADSCT', 'CRN', 'CRANE',     'GRUE',       '2000-01-01', 'SYSTEM'),
('ALOADSCT', 'OTR', 'OTHER',     'AUTRE',      '2000-01-01', 'SYSTEM');
GO

-- The single load's types (SLOADTYP) the code names (ODOWConstants.LoadTypeCodes: crane and boom dolly, other, and the
-- mobile crane and road building machine the VCE check compares), and those each permit type offers by load description
-- (properties 137 towing, 138 carrying, 139 operating: UCSingleLoadDetails lists them from the definition).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SLOADTYP', 'CND', 'CRANE AND BOOM DOLLY',   'GRUE ET DIABOLO DE FLECHE',    '2000-01-01', 'SYSTEM'),
('SLOADTYP', 'MCN', 'MOBILE CRANE',           'GRUE MOBILE',                  '2000-01-01', 'SYSTEM'),
('SLOADTYP', 'RBM', 'ROAD BUILDING MACHINE',  'MACHINE DE CONSTRUCTION ROUTIERE', '2000-01-01', 'SYSTEM'),
('SLOADTYP', 'OTR', 'OTHER',                  'AUTRE',                        '2000-01-01', 'SYSTEM');
GO
INSERT INTO coo.CD_PERMIT_DEF (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROP_ID, DEF_SEQ_NBR, PROP_VAL, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'SN01', 1, 137, 1, 'CND', '2000-01-01', 'SYSTEM'),
('OH', 'SN01', 1, 137, 2, 'OTR', '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 137, 1, 'CND', '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 137, 2, 'OTR', '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 139, 1, 'MCN', '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 137, 1, 'CND', '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 137, 2, 'OTR', '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 137, 1, 'CND', '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 137, 2, 'OTR', '2000-01-01', 'SYSTEM');
GO

-- The axles' equipment types (UCAxleDescription lists OEQUPTYP): steer, drive, steer-drive (ODOWConstants.AxleEquipmentType)
-- and other (ODOWConstants.OTHER_EQUIPMENTS, typed in).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OEQUPTYP', 'STA', 'STEER AXLE',       'ESSIEU DIRECTEUR',        '2000-01-01', 'SYSTEM'),
('OEQUPTYP', 'DRA', 'DRIVE AXLE',       'ESSIEU MOTEUR',           '2000-01-01', 'SYSTEM'),
('OEQUPTYP', 'SDA', 'STEER DRIVE AXLE', 'ESSIEU DIRECTEUR MOTEUR', '2000-01-01', 'SYSTEM'),
('OEQUPTYP', 'OTR', 'OTHER',            'AUTRE',                   '2000-01-01', 'SYSTEM');
GO

-- Comment types by application (CdsDaoSql CD_COMMENT), the comment box of the permit steps lists those of O/O ("O").
CREATE TABLE dbo.CD_COMMENT (
    APPLICATION_TYPE    VARCHAR(5)     NOT NULL,
    COMMENT_TYPE        VARCHAR(10)    NOT NULL,
    CD_DESC             VARCHAR(100)   NULL,
    CD_EFF_DT           DATETIME       NULL,
    CD_EXP_DT           DATETIME       NULL,
    DEL_ALLOWED         VARCHAR(1)     NULL,
    HIST_F              VARCHAR(1)     NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL,
    CONSTRAINT PK_CD_COMMENT PRIMARY KEY (APPLICATION_TYPE, COMMENT_TYPE)
);
GO
INSERT INTO dbo.CD_COMMENT (APPLICATION_TYPE, COMMENT_TYPE, CD_DESC, CD_EFF_DT, DEL_ALLOWED, HIST_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('O', 'PERMIT', 'PERMIT', '2000-01-01', 'Y', 'Y', '2000-01-01', 'SYSTEM');
GO
-- The comments' access levels (CommentView: P public, I internal).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ACSLVL', 'P', 'PUBLIC',   'PUBLIC',  '2000-01-01', 'SYSTEM'),
('ACSLVL', 'I', 'INTERNAL', 'INTERNE', '2000-01-01', 'SYSTEM');
GO

-- A supplement's load and dimensions (McsPermitOdowLoadDimDaoSql), joined from MCS_PERMIT_ODOW_SUP.LD_UID.
CREATE TABLE coo.MCS_PERMIT_ODOW_LOAD_DIM (
    LD_UID                       INT            NOT NULL PRIMARY KEY,
    AXLES                        SMALLINT       NULL,
    AXLE_SPACING                 VARCHAR(500)   NULL,
    AXLE_WGT                     VARCHAR(500)   NULL,
    MCS_COMMENT                  VARCHAR(500)   NULL,
    FNT_DECK_NOTUSED             DECIMAL(12,2)          NULL,
    FNT_DECK_USED                DECIMAL(12,2)          NULL,
    FNT_OH                       DECIMAL(12,2)          NULL,
    GROUP_WGT                    DECIMAL(12,2)          NULL,
    HOUSE_MOVE_LIC_NBR           VARCHAR(500)   NULL,
    HOUSE_MOVER_LIC              VARCHAR(500)   NULL,
    LAST_UPD_TS                  DATETIME       NULL,
    LAST_UPD_USERID              VARCHAR(30)    NULL,
    LD_CD                        VARCHAR(500)   NULL,
    LD_HEIGHT                    DECIMAL(12,2)          NULL,
    LD_LENGTH                    DECIMAL(12,2)          NULL,
    LD_MFG                       VARCHAR(500)   NULL,
    LD_WIDTH                     DECIMAL(12,2)          NULL,
    OTHER_LD                     VARCHAR(500)   NULL,
    RAR_DECK_NOTUSED             DECIMAL(12,2)          NULL,
    RAR_DECK_USED                DECIMAL(12,2)          NULL,
    RAR_OH                       DECIMAL(12,2)          NULL,
    SERIAL_NBR                   VARCHAR(500)   NULL,
    TOTAL_AXLE_SPACING           DECIMAL(12,2)          NULL,
    OFFICE_ID                    VARCHAR(500)   NULL,
    SPECIAL_WGT_F                VARCHAR(500)   NULL,
    CARRIERS_IDENTIFICATION      VARCHAR(500)   NULL,
    VCE_FILE_NBR                 VARCHAR(500)   NULL,
    UNIT_NBR_GROUP               VARCHAR(500)   NULL,
    VIN_GROUP                    VARCHAR(500)   NULL,
    PLATE_NBR_GROUP              VARCHAR(500)   NULL,
    MAKE                         VARCHAR(500)   NULL,
    MODEL_NBR                    VARCHAR(500)   NULL,
    VCE_AN_PERMIT_NBR            VARCHAR(500)   NULL,
    LD_DESC                      VARCHAR(500)   NULL,
    VEH_LENGTH                   DECIMAL(15,2)  NULL,
    TRAILER_WIDTH                DECIMAL(15,2)  NULL,
    TRAILER_LENGTH               DECIMAL(15,2)  NULL,
    LD_WEIGHT                    INT            NULL,
    MFG_RATING                   INT            NULL,
    BILL_LADING_NBR              VARCHAR(500)   NULL,
    GROSS_WEIGHT_HTA_F           VARCHAR(500)   NULL,
    REG_GROSS_VEH_WEIGHT         INT            NULL,
    OVER_ALL_LENGTH              DECIMAL(15,2)  NULL,
    OVER_ALL_WIDTH               DECIMAL(15,2)  NULL,
    OVER_ALL_HEIGHT              DECIMAL(15,2)  NULL,
    DISASSEMBLE_LOAD_F           VARCHAR(500)   NULL,
    ELRERIA_CARRIER_F            VARCHAR(500)   NULL,
    IRP_APPORTIONED_CABCARD_F    VARCHAR(500)   NULL,
    VCE_WEIGHT_TYPE              VARCHAR(500)   NULL,
    CODE_TYPE                    VARCHAR(500)   NULL,
    BOOM_F                       VARCHAR(500)   NULL,
    CNTR_WGT_F                   VARCHAR(500)   NULL,
    OUTRIGGER_F                  VARCHAR(500)   NULL,
    AUX_WINCH_F                  VARCHAR(500)   NULL,
    BOOM_SCOPED_F                VARCHAR(500)   NULL,
    BOOM_SCOPED                  VARCHAR(500)   NULL,
    CRANE_WGT_F                  VARCHAR(500)   NULL,
    CRANE_WGT_LOC                VARCHAR(500)   NULL,
    CRANE_WGT_DATE               DATETIME       NULL,
    NBR_OF_AXLE_PWR_UNT          INT            NULL,
    NO_OF_TIRES                  VARCHAR(500)   NULL,
    TIRE_WIDTH                   VARCHAR(500)   NULL,
    TIRE_RATING                  VARCHAR(500)   NULL,
    AXLE_UID                     INT            NULL,
    LOAD_CHART_UID               INT            NULL
);
GO

-- A supplement's route (McsPermitRouteDaoSql), by ROUTE_UID and its sequence.
CREATE TABLE coo.MCS_PERMIT_ROUTE (
    ETR_407_F                    VARCHAR(4000)   NULL,
    BRIDGES                      VARCHAR(4000)   NULL,
    CREATE_TS                    DATETIME       NULL,
    CREATE_USERID                VARCHAR(30)     NULL,
    DESTINATION                  VARCHAR(4000)   NULL,
    LAST_UPD_TS                  DATETIME       NULL,
    LAST_UPD_USERID              VARCHAR(30)     NULL,
    MUNCIPALITY_LIST             VARCHAR(4000)   NULL,
    OFFICE_ID                    VARCHAR(10)     NULL,
    ORIGIN                       VARCHAR(4000)   NULL,
    ROUTE_DETAILS                VARCHAR(4000)   NULL,
    ROUTE_DIRECTION              VARCHAR(4000)   NULL,
    ROUTE_REASON                 VARCHAR(4000)   NULL,
    ROUTE_STATUS                 VARCHAR(4000)   NULL,
    ROUTE_UID                    INT            NOT NULL,
    SEQ_NBR                      INT            NOT NULL,
    TEMP_BARRIERS                VARCHAR(4000)   NULL,
    TOTAL_DIST                   VARCHAR(4000)   NULL,
    TRACTOR_PLATE_NBR            VARCHAR(4000)   NULL,
    TRAILER_PLATE_NBR1           VARCHAR(4000)   NULL,
    TRAILER_PLATE_NBR2           VARCHAR(4000)   NULL,
    TRAILER_PLATE_NBR3           VARCHAR(4000)   NULL,
    TRANSPONDER_NBR              VARCHAR(4000)   NULL,
    VIA_POINTS                   VARCHAR(4000)   NULL,
    WARNINGS                     VARCHAR(4000)   NULL,
    BORDER_CROSSING_F            VARCHAR(4000)   NULL,
    TRAVEL_GTA_F                 VARCHAR(4000)   NULL,
    ROUTE_STATUS_DT              DATETIME       NULL,
    VIA_ROUTES                   VARCHAR(4000)   NULL,
    LANE_TYPE                    VARCHAR(4000)   NULL,
    VIA_ROUTES_REPLACED          VARCHAR(4000)   NULL,
    CONSTRAINT PK_MCS_PERMIT_ROUTE PRIMARY KEY (ROUTE_UID, SEQ_NBR)
);
GO

-- The load chart of a permit type (McsPermitLoadChartDaoSql; the load chart values join it for the load's names).
CREATE TABLE coo.MCS_PERMIT_LOAD_CHART (
    BASE_JUR                VARCHAR(2)     NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_SEQ_NBR          INT            NOT NULL,
    LOAD_ID                 INT            NOT NULL,
    LOAD_CATEGORY_E         VARCHAR(200)   NULL,
    LOAD_CATEGORY_F         VARCHAR(200)   NULL,
    LOAD_SUB_CATEGORY_E     VARCHAR(200)   NULL,
    LOAD_SUB_CATEGORY_F     VARCHAR(200)   NULL,
    LOAD_TYPE_E             VARCHAR(200)   NULL,
    LOAD_TYPE_F             VARCHAR(200)   NULL,
    EQUIP_TYPE_E            VARCHAR(200)   NULL,
    EQUIP_TYPE_F            VARCHAR(200)   NULL,
    ALLWD_HEIGHT            DECIMAL(10,2)  NULL,
    ALLWD_LENGTH            DECIMAL(10,2)  NULL,
    ALLWD_WIDTH_MULTI_LANE  DECIMAL(10,2)  NULL,
    ALLWD_WIDTH_TWO_LANE    DECIMAL(10,2)  NULL,
    HEIGHT_HTA_ONLY         VARCHAR(1)     NULL,
    LENGTH_HTA_ONLY         VARCHAR(1)     NULL,
    WIDTH_HTA_ONLY          VARCHAR(1)     NULL,
    WEIGHT_HTA_ONLY         VARCHAR(1)     NULL,
    WEIGHT_SPC_ONLY         VARCHAR(1)     NULL,
    WEIGHT_STD_ONLY         VARCHAR(1)     NULL,
    WEIGHT_ENH_ONLY         VARCHAR(1)     NULL,
    HEIGHT_FILLABLE_F       VARCHAR(1)     NULL,
    LENGTH_FILLABLE_F       VARCHAR(1)     NULL,
    WIDTH_FILLABLE_F        VARCHAR(1)     NULL,
    ALLW_AUTO_ISSUANCE      VARCHAR(1)     NULL,
    ALLW_AUTO_SELECTED      VARCHAR(1)     NULL,
    AUTHORIZING_LOAD_DESC_E VARCHAR(500)   NULL,
    AUTHORIZING_LOAD_DESC_F VARCHAR(500)   NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_LOAD_CHART PRIMARY KEY (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, LOAD_ID)
);
GO

-- The loads of an application (McsPermitLoadChartValDaoSql): one row per load under the supplement's LOAD_CHART_UID.
CREATE TABLE coo.MCS_PERMIT_LOAD_CHART_VAL (
    LOAD_CHART_UID          INT            NOT NULL,
    LOAD_ID                 INT            NOT NULL,
    ALLWD_HEIGHT            DECIMAL(10,2)  NULL,
    ALLWD_LENGTH            DECIMAL(10,2)  NULL,
    ALLWD_WIDTH_MULTI_LANE  DECIMAL(10,2)  NULL,
    ALLWD_WIDTH_TWO_LANE    DECIMAL(10,2)  NULL,
    HEIGHT_HTA_ONLY         VARCHAR(1)     NULL,
    LENGTH_HTA_ONLY         VARCHAR(1)     NULL,
    WIDTH_HTA_ONLY          VARCHAR(1)     NULL,
    WEIGHT_HTA_ONLY         VARCHAR(1)     NULL,
    WEIGHT_SPC_ONLY         VARCHAR(1)     NULL,
    WEIGHT_STD_ONLY         VARCHAR(1)     NULL,
    WEIGHT_ENH_ONLY         VARCHAR(1)     NULL,
    OTHER_LD_CAT            VARCHAR(200)   NULL,
    MAKE                    VARCHAR(100)   NULL,
    MODEL_NBR               VARCHAR(100)   NULL,
    SERIAL_NBR              VARCHAR(100)   NULL,
    UNIT_NBR                VARCHAR(100)   NULL,
    VIN                     VARCHAR(30)    NULL,
    NBR_OF_AXLE             INT            NULL,
    REAR_OVERHANG           DECIMAL(10,2)  NULL,
    LOAD_TYPE               VARCHAR(10)    NULL,
    LOAD_TYPE_QUANTITY      INT            NULL,
    VEHICLE_TYPE            VARCHAR(10)    NULL,
    AXLE_UID                INT            NULL,
    VCE_FILE_NBR            VARCHAR(30)    NULL,
    VCE_WEIGHT_TYPE         VARCHAR(10)    NULL,
    AUTHORIZING_LOAD_DESC_E VARCHAR(500)   NULL,
    AUTHORIZING_LOAD_DESC_F VARCHAR(500)   NULL,
    NBR_OF_AXLE_PWR_UNT     INT            NULL,
    NBR_OF_AXLE_BOOM_DLY    INT            NULL,
    CMV_F                   VARCHAR(1)     NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_LOAD_CHART_VAL PRIMARY KEY (LOAD_CHART_UID, LOAD_ID)
);
GO

-- The axles of an application (McsPermitAxleWgtDaoSql): one row per axle under its AXLE_UID.
CREATE TABLE coo.MCS_PERMIT_AXLE_WGT (
    AXLE_UID                INT            NOT NULL,
    AXLE_NBR                INT            NOT NULL,
    EQUIP_TYPE              VARCHAR(100)   NULL,
    NBR_OF_TIRES            INT            NULL,
    MFG_RATING              INT            NULL,
    TIRE_WIDTH              INT            NULL,
    TIRE_RATING             INT            NULL,
    REQ_WGT_PER_AXLE        INT            NULL,
    NORMAL_LOAD             INT            NULL,
    REDUCED_LOAD            INT            NULL,
    EXCEPTIONAL_LOAD        INT            NULL,
    INTER_AXLE_SPACING      DECIMAL(10,2)  NULL,
    NORMAL_PVMNT_FACT       DECIMAL(18,4)  NULL,
    NORMAL_BRDG_FACT        DECIMAL(18,4)  NULL,
    REDUCED_PVMNT_FACT      DECIMAL(18,4)  NULL,
    REDUCED_BRDG_FACT       DECIMAL(18,4)  NULL,
    EXCEPTIONAL_PVMT_FACT   DECIMAL(18,4)  NULL,
    EXCEPTIONAL_BRDG_FACT   DECIMAL(18,4)  NULL,
    ALL_PVMNT_WGT           DECIMAL(18,4)  NULL,
    ALL_BRDG_WGT            DECIMAL(18,4)  NULL,
    GROUP_INDICATOR         SMALLINT       NULL,
    GROUP_ALLOWABLE_WGT     DECIMAL(18,4)  NULL,
    N_AXLE_GROUP_RATIO      DECIMAL(18,4)  NULL,
    R_AXLE_GROUP_RATIO      DECIMAL(18,4)  NULL,
    E_AXLE_GROUP_RATIO      DECIMAL(18,4)  NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_AXLE_WGT PRIMARY KEY (AXLE_UID, AXLE_NBR)
);
GO

-- The axle, load chart and load/dimension numbers the save takes (getAxleUid, getLoadChartUid, getNextLoadDimensionUID
-- read the first column of the procedure's row).
CREATE SEQUENCE coo.PERMIT_AXLE_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_AXLE_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_AXLE_UID_SEQ AS AXLE_UID;
END
GO
CREATE SEQUENCE coo.PERMIT_LOAD_CHART_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_LOAD_CHART_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_LOAD_CHART_UID_SEQ AS LOAD_CHART_UID;
END
GO
CREATE SEQUENCE coo.PERMIT_VEH_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_VEH_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_VEH_UID_SEQ AS LD_UID;
END
GO

-- The bridge formula's result for an axle set (McsPermitBridgeCalcDaoSql): normal (N), reduced (R), exceptional (E) loads.
CREATE TABLE coo.MCS_PERMIT_BRIDGE_CALC (
    AXLE_UID                INT            NOT NULL,
    BASE_LENGTH             DECIMAL(18,4)  NULL,
    WHEEL_BASE_WIDTH        DECIMAL(18,4)  NULL,
    N_AGVWR                 DECIMAL(18,4)  NULL,
    N_ALLOWABLE_GVW         DECIMAL(18,4)  NULL,
    N_AXLE_NEAREST_COG      INT            NULL,
    N_ECCENTRICITY          DECIMAL(18,4)  NULL,
    N_EQUI_BEND_MOMENT      DECIMAL(18,4)  NULL,
    N_LEFT_SIDE_MOMENT      DECIMAL(18,4)  NULL,
    N_RIGHT_SIDE_MOMENT     DECIMAL(18,4)  NULL,
    N_TOTAL_GVW             INT            NULL,
    R_AGVWR                 DECIMAL(18,4)  NULL,
    R_ALLOWABLE_GVW         DECIMAL(18,4)  NULL,
    R_AXLE_NEAREST_COG      INT            NULL,
    R_ECCENTRICITY          DECIMAL(18,4)  NULL,
    R_EQUI_BEND_MOMENT      DECIMAL(18,4)  NULL,
    R_LEFT_SIDE_MOMENT      DECIMAL(18,4)  NULL,
    R_RIGHT_SIDE_MOMENT     DECIMAL(18,4)  NULL,
    R_TOTAL_GVW             INT            NULL,
    E_AGVWR                 DECIMAL(18,4)  NULL,
    E_ALLOWABLE_GVW         DECIMAL(18,4)  NULL,
    E_AXLE_NEAREST_COG      INT            NULL,
    E_ECCENTRICITY          DECIMAL(18,4)  NULL,
    E_EQUI_BEND_MOMENT      DECIMAL(18,4)  NULL,
    E_LEFT_SIDE_MOMENT      DECIMAL(18,4)  NULL,
    E_RIGHT_SIDE_MOMENT     DECIMAL(18,4)  NULL,
    E_TOTAL_GVW             INT            NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_BRIDGE_CALC PRIMARY KEY (AXLE_UID)
);
GO

-- The edits (rules) of a permit type by screen (McsPermitEditsDaoSql); a type without rows has no edits to run.
CREATE TABLE coo.MCS_PERMIT_EDITS (
    EDIT_ID                 INT            NOT NULL,
    EDIT_VERSION            INT            NOT NULL,
    EDIT_STATUS             VARCHAR(1)     NULL,
    EDIT_TYPE               VARCHAR(10)    NULL,
    PERMIT_CD               VARCHAR(10)    NULL,
    PERMIT_SEQ_NBR          INT            NULL,
    RULESET_ID              INT            NULL,
    RULESET_VERSION         INT            NULL,
    MESSAGE_E               VARCHAR(1000)  NULL,
    MESSAGE_F               VARCHAR(1000)  NULL,
    SCREEN_ID               INT            NULL,
    EDIT_LOGIC              VARCHAR(MAX)   NULL,
    EDIT_LOGIC_PARAMS       VARCHAR(MAX)   NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_EDITS PRIMARY KEY (EDIT_ID, EDIT_VERSION)
);
GO

-- The special field values entered on an application's steps (McsPermitSpecialFieldValueDaoSql), by screen, control
-- and field (coo.MCS_PERMIT_SPL_FIELD).
CREATE TABLE coo.MCS_PERMIT_SPL_FIELD_VAL (
    ACCOUNT_NBR             INT            NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_CCYY             SMALLINT       NOT NULL,
    PERMIT_MM               SMALLINT       NOT NULL,
    SUP_SEQ_NBR             INT            NOT NULL,
    SUP_NBR                 INT            NOT NULL,
    SCREEN_ID               INT            NOT NULL,
    USERCONTROL_ID          INT            NOT NULL,
    SP_F_ID                 INT            NOT NULL,
    ROW_ID                  INT            NOT NULL,
    FIELD_VAL               VARCHAR(4000)  NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_SPL_FIELD_VAL PRIMARY KEY (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SUP_SEQ_NBR, SUP_NBR, SCREEN_ID, USERCONTROL_ID, SP_F_ID, ROW_ID)
);
GO

-- The conditions linked to a permit type's definition (McsPermitCondLnkDefDaoSql); a type with none goes from load
-- and dimensions straight to verification. A condition without a rule group has no ruleset (the DTO's nullable RulesetId).
CREATE TABLE coo.MCS_PERMIT_COND_LNK_DEF (
    COND_ID                 INT            NOT NULL,
    COND_VERSION            INT            NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_SEQ_NBR          INT            NOT NULL,
    RULESET_ID              INT            NULL,
    RULESET_VERSION         INT            NULL,
    ORDER_NBR               INT            NULL,
    STATUS                  VARCHAR(1)     NULL,
    ALWAYS_INC              VARCHAR(1)     NULL,
    COND_LOGIC              VARCHAR(MAX)   NULL,
    COND_LOGIC_PARAMS       VARCHAR(MAX)   NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_COND_LNK_DEF PRIMARY KEY (COND_ID, COND_VERSION, PERMIT_CD, PERMIT_SEQ_NBR)
);
GO

-- A permit account's addresses (McsPermitAddrDaoSql): the newest ADDR_UID of each type is the one in force; the
-- permit details' view lists them.
CREATE TABLE coo.MCS_PERMIT_ADDR (
    ACCOUNT_NBR             INT            NOT NULL,
    ADDR_UID                INT            NOT NULL,
    ADDR_TYPE_IND           VARCHAR(2)     NULL,
    PERMIT_TYPE_IND         VARCHAR(2)     NULL,
    ADDR_LINE1              VARCHAR(100)   NULL,
    ADDR_LINE2              VARCHAR(100)   NULL,
    CITY                    VARCHAR(60)    NULL,
    CITY_CD                 VARCHAR(10)    NULL,
    CNTY                    VARCHAR(60)    NULL,
    CNTY_CD                 VARCHAR(10)    NULL,
    JUR                     VARCHAR(2)     NULL,
    COUNTRY                 VARCHAR(3)     NULL,
    ZIP                     VARCHAR(10)    NULL,
    ZIP_DEL_POINT           VARCHAR(5)     NULL,
    VALID_ADDRESS_IND       VARCHAR(1)     NULL,
    ADDR_EFF_DT             DATETIME       NULL,
    ADDR_EXP_DT             DATETIME       NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_ADDR PRIMARY KEY (ACCOUNT_NBR, ADDR_UID)
);
GO
-- The ADDR_UID of an address the account's update adds (McsPermitAddrDaoSql.getAddressUIDSeqId).
CREATE SEQUENCE coo.PERMIT_ADDR_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_ADDR_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_ADDR_UID_SEQ AS ADDR_UID;
END
GO

-- The transaction types an application shows (PMTTRNS, by ODOWConstants.PermitSupplementType's codes).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('PMTTRNS', 'APR', 'NEW PERMIT',     'NOUVEAU PERMIS',       '2000-01-01', 'SYSTEM'),
('PMTTRNS', 'CPR', 'AMEND PERMIT',   'MODIFIER LE PERMIS',   '2000-01-01', 'SYSTEM'),
('PMTTRNS', 'RWC', 'RENEW PERMIT',   'RENOUVELER LE PERMIS', '2000-01-01', 'SYSTEM'),
('PMTTRNS', 'REI', 'REINSTATEMENT',  'REMISE EN VIGUEUR',    '2000-01-01', 'SYSTEM'),
('PMTTRNS', 'RPT', 'REPLACEMENT',    'REMPLACEMENT',         '2000-01-01', 'SYSTEM'),
('PMTTRNS', 'HPT', 'HOLD PERMIT',    'SUSPENDRE LE PERMIS',  '2000-01-01', 'SYSTEM'),
('PMTTRNS', 'CPT', 'CANCEL PERMIT',  'ANNULER LE PERMIS',    '2000-01-01', 'SYSTEM'),
('PMTTRNS', 'VCE', 'NEW REQUEST',    'NOUVELLE DEMANDE',     '2000-01-01', 'SYSTEM');
GO

-- The delivery methods billing offers (ODELVMTH: electronic, pick-up, courier, mail, the codes its handlers switch on).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ODELVMTH', 'E', 'ELECTRONIC', 'ELECTRONIQUE', '2000-01-01', 'SYSTEM'),
('ODELVMTH', 'P', 'PICK UP',    'RAMASSAGE',    '2000-01-01', 'SYSTEM'),
('ODELVMTH', 'C', 'COURIER',    'MESSAGERIE',   '2000-01-01', 'SYSTEM'),
('ODELVMTH', 'M', 'MAIL',       'COURRIER',     '2000-01-01', 'SYSTEM');
GO

-- The application statuses (OOAPPSTS, ODOWConstants.ApplicationStatus's codes) the application's views show.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OOAPPSTS', 'A',  'APPROVED',      'APPROUVEE',     '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'C',  'CANCELLED',     'ANNULEE',       '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'CO', 'CORRECTED',     'CORRIGEE',      '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'D',  'DENIED',        'REFUSEE',       '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'F',  'FEEDBACK',      'RETROACTION',   '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'NS', 'NOT SUBMITTED', 'NON SOUMISE',   '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'P',  'PENDING',       'EN ATTENTE',    '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'R',  'REVIEW',        'EN REVISION',   '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'S',  'SUBMITTED',     'SOUMISE',       '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'ST', 'STALE DATED',   'PERIMEE',       '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'HL', 'HOLD',          'SUSPENDUE',     '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'IA', 'INACTIVE',      'INACTIVE',      '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'DL', 'DELETED',       'SUPPRIMEE',     '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'CM', 'COMPLETED',     'TERMINEE',      '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'PD', 'PAID',          'PAYEE',         '2000-01-01', 'SYSTEM');
GO
-- The web processing queue's statuses (ODOWConstants.WebprocessingStatus), which its pages list from OOAPPSTS.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OOAPPSTS', 'PEN', 'PENDING',    'EN ATTENTE', '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'INP', 'IN PROCESS', 'EN COURS',   '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'APR', 'APPROVED',   'APPROUVEE',  '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'CLS', 'CLOSED',     'FERMEE',     '2000-01-01', 'SYSTEM'),
('OOAPPSTS', 'DEN', 'DENIED',     'REFUSEE',    '2000-01-01', 'SYSTEM');
GO

-- The permit statuses (OOPMTSTS, ODOWConstants.PermitStatus's codes) the permit inquiry lists and its rows show; "A" stands
-- there twice (APPROVAL, AMENDED): one row, as a permit's.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OOPMTSTS', 'R',  'REVISED',               'REVISE',                   '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'H',  'HOLD',                  'SUSPENDU',                 '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'I',  'ISSUED',                'DELIVRE',                  '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'O',  'OPEN',                  'OUVERT',                   '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'P',  'PENDING',               'EN ATTENTE',               '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'A',  'AMENDED',               'MODIFIE',                  '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'C',  'CANCELLED',             'ANNULE',                   '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'D',  'DEACTIVATED',           'DESACTIVE',                '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'E',  'EXPIRED',               'EXPIRE',                   '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'T',  'TERMINATED',            'RESILIE',                  '2000-01-01', 'SYSTEM'),
('OOPMTSTS', 'DR', 'REQUEST TO DEACTIVATE', 'DEMANDE DE DESACTIVATION', '2000-01-01', 'SYSTEM');
GO

-- The documents kept for an application (McsDocumentRelCparsDaoSql): each links a document (DOC_NBR) to the
-- application's account, permit, year, month, sequence and supplement, by module.
CREATE TABLE coo.MCS_DOCUMENT_REL_CPARS (
    DOC_NBR                 INT            NOT NULL,
    ACCOUNT_NBR             INT            NOT NULL,
    PERMIT_CD               VARCHAR(10)    NULL,
    PERMIT_CCYY             SMALLINT       NULL,
    PERMIT_MM               SMALLINT       NULL,
    SEQ_NBR                 INT            NULL,
    SUP_NBR                 SMALLINT       NULL,
    PERMIT_NBR              VARCHAR(30)    NULL,
    VEH_ID                  INT            NULL,
    DOC_TYPE                VARCHAR(10)    NULL,
    MODULE_NAME             VARCHAR(30)    NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO
-- The status an application's document is kept outstanding in (021's document grid lists DOCSTAT with its row's status
-- selected; its rows start O, the document search lists O).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('DOCSTAT', 'O', 'OUTSTANDING', 'EN ATTENTE', '2000-01-01', 'SYSTEM');
GO

-- The documents a permit type's definition asks for (McsPermitDefDocDaoSql); MANDATORY_F holds the per-transaction
-- flags as the definition page writes them.
CREATE TABLE coo.MCS_PERMIT_DEF_DOC (
    BASE_JUR                VARCHAR(2)     NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_SEQ_NBR          INT            NOT NULL,
    DOC_ID                  INT            NOT NULL,
    DOC_NAME                VARCHAR(200)   NULL,
    DOC_DESC                VARCHAR(1000)  NULL,
    MANDATORY_F             VARCHAR(50)    NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_DEF_DOC PRIMARY KEY (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, DOC_ID)
);
GO

-- The files attached to an application (McsPermitAttachmentsDaoSql), by its account, permit, year, month, sequence
-- and supplement.
CREATE TABLE coo.MCS_PERMIT_ATTACHMENTS (
    ACCOUNT_NBR             INT            NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_CCYY             SMALLINT       NOT NULL,
    PERMIT_MM               SMALLINT       NOT NULL,
    SEQ_NBR                 INT            NOT NULL,
    SUP_NBR                 SMALLINT       NOT NULL,
    ATTACHMENT_ID           INT            NOT NULL,
    ATTACHMENT_NAME         VARCHAR(500)   NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CONSTRAINT PK_MCS_PERMIT_ATTACHMENTS PRIMARY KEY (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, ATTACHMENT_ID)
);
GO

-- The application's earlier states (ODPermitDaoSql's history): MCS_PERMIT_ODOW's columns with the time of the snapshot
-- (PERMIT_TS), written before a change of the permit.
CREATE TABLE coo.MCS_PERMIT_ODOW_HIST (
    ACCOUNT_NBR                  INT            NOT NULL,
    PERMIT_CD                    VARCHAR(10)    NOT NULL,
    PERMIT_CCYY                  SMALLINT       NOT NULL,
    SEQ_NBR                      INT            NOT NULL,
    PERMIT_TS                    DATETIME       NOT NULL,
    AC_UID                       INT            NULL,
    PERMIT_ISSUE_TS              DATETIME       NULL,
    PERMIT_EFF_DT                DATETIME       NULL,
    PERMIT_EXP_DT                DATETIME       NULL,
    PERMIT_STATUS                VARCHAR(2)     NULL,
    PERMIT_STATUS_DT             DATETIME       NULL,
    REQUESTOR_NAME               VARCHAR(100)   NULL,
    REQUEST_NBR                  INT            NULL,
    REQUEST_DT                   DATETIME       NULL,
    REQUEST_TYPE                 VARCHAR(10)    NULL,
    GROSS_WGT                    DECIMAL(12,2)  NULL,
    TOTAL_AXLES                  INT            NULL,
    CREATE_TS                    DATETIME       NULL,
    CREATE_USERID                VARCHAR(30)    NULL,
    ESCORT_F                     VARCHAR(1)     NULL,
    ISSUED_TO                    VARCHAR(100)   NULL,
    ISSUED_TO_LIMIT              VARCHAR(1)     NULL,
    ROUTING_REQUIRED_F           VARCHAR(1)     NULL,
    LAST_UPD_TS                  DATETIME       NULL,
    LAST_UPD_USERID              VARCHAR(30)    NULL,
    CONSECUTIVE_DAYS             VARCHAR(1)     NULL,
    LESSOR                       VARCHAR(100)   NULL,
    SAFETY_USDOT                 VARCHAR(30)    NULL,
    OFFICE_ID                    VARCHAR(10)    NULL,
    NBR_OF_IDENTICAL_PERMIT      INT            NULL,
    CRED_LANG_PREF               VARCHAR(1)     NULL,
    MAILING_ADDR_UID             INT            NULL,
    EXEMPTION_CODE               VARCHAR(10)    NULL,
    FARM_PLT_VEH_F               VARCHAR(1)     NULL,
    SRVC_LOCATION                VARCHAR(10)    NULL,
    PERMIT_APP_STATUS            VARCHAR(10)    NULL,
    ORIGINAL_APPLICATION_F       VARCHAR(1)     NULL,
    EVALUATION_ONLY_F            VARCHAR(1)     NULL,
    SUP_NBR                      INT            NULL,
    WEEKEND_TRAVEL_F             VARCHAR(1)     NULL,
    PERMIT_EFF_DT2               DATETIME       NULL,
    PERMIT_EXP_DT2               DATETIME       NULL,
    PERMIT_EFF_DT3               DATETIME       NULL,
    PERMIT_EXP_DT3               DATETIME       NULL,
    PERMIT_MM                    SMALLINT       NOT NULL,
    PERMIT_APP_STATUS_DT         DATETIME       NULL,
    CONTACT_UID                  INT            NULL,
    SRVC_PROVIDER_MAILING_ADDR_F VARCHAR(1)     NULL,
    CONSTRAINT PK_MCS_PERMIT_ODOW_HIST PRIMARY KEY (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, PERMIT_TS)
);
GO

-- The fee types a permit definition's fee logic is made of (CdPermitFeeTypeDaoSql): category, operation and GL account.
CREATE TABLE coo.CD_PERMIT_FEE_TYPE (
    BASE_JUR                VARCHAR(2)     NOT NULL,
    FEE_TYPE                VARCHAR(10)    NOT NULL,
    FEE_CAT                 VARCHAR(10)    NULL,
    FEE_OPR                 VARCHAR(10)    NULL,
    FEE_DESC_E              VARCHAR(200)   NULL,
    FEE_DESC_F              VARCHAR(200)   NULL,
    GL_AC_NBR               VARCHAR(30)    NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    CONSTRAINT PK_CD_PERMIT_FEE_TYPE PRIMARY KEY (BASE_JUR, FEE_TYPE)
);
GO

-- The fee types ODOWConstants.FeeTypePD names (fixed fees, FEE_OPR 'F'; FEE_CAT ODOWConstants.FeeCategory, F fee, T taxes); billing shows each fee under its description.
INSERT INTO coo.CD_PERMIT_FEE_TYPE (BASE_JUR, FEE_TYPE, FEE_CAT, FEE_OPR, FEE_DESC_E, FEE_DESC_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'AFE', 'F', 'F', 'ADMIN FEE EMAIL', 'FRAIS ADMINISTRATIFS COURRIEL', '2000-01-01', 'SYSTEM'),
('OH', 'AFF', 'F', 'F', 'ADMIN FEE FAX', 'FRAIS ADMINISTRATIFS TELECOPIEUR', '2000-01-01', 'SYSTEM'),
('OH', 'AMF', 'F', 'F', 'AMENDMENT', 'MODIFICATION', '2000-01-01', 'SYSTEM'),
('OH', 'HPT', 'F', 'F', 'HOLD', 'RETENUE', '2000-01-01', 'SYSTEM'),
('OH', 'NPF', 'F', 'F', 'NEW PERMIT', 'NOUVEAU PERMIS', '2000-01-01', 'SYSTEM'),
('OH', 'NFP', 'F', 'F', 'NEW FLEET PERMIT', 'NOUVEAU PERMIS DE PARC', '2000-01-01', 'SYSTEM'),
('OH', 'ODF', 'F', 'F', 'OVER DIMENSION', 'HORS NORMES', '2000-01-01', 'SYSTEM'),
('OH', 'RFF', 'F', 'F', 'REFUND', 'REMBOURSEMENT', '2000-01-01', 'SYSTEM'),
('OH', 'RNF', 'F', 'F', 'RENEWAL', 'RENOUVELLEMENT', '2000-01-01', 'SYSTEM'),
('OH', 'RLF', 'F', 'F', 'FLEET RENEWAL', 'RENOUVELLEMENT DE PARC', '2000-01-01', 'SYSTEM'),
('OH', 'RPF', 'F', 'F', 'REPLACEMENT', 'REMPLACEMENT', '2000-01-01', 'SYSTEM'),
('OH', 'RFP', 'F', 'F', 'FLEET REPLACEMENT', 'REMPLACEMENT DE PARC', '2000-01-01', 'SYSTEM'),
('OH', 'VCF', 'F', 'F', 'NEW REQUEST', 'NOUVELLE DEMANDE', '2000-01-01', 'SYSTEM'),
('OH', 'ADJ', 'F', 'F', 'ADJUSTMENT', 'AJUSTEMENT', '2000-01-01', 'SYSTEM'),
('OH', 'TXF', 'T', 'F', 'TAX FEE', 'TAXE', '2000-01-01', 'SYSTEM');
GO

-- A permit definition's fee logic (PermitDefFeeDaoSql): per fee type, a fixed admin fee or a calculation.
CREATE TABLE coo.MCS_PERMIT_DEF_FEE (
    BASE_JUR                VARCHAR(2)     NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_SEQ_NBR          INT            NOT NULL,
    FEE_TYPE                VARCHAR(10)    NOT NULL,
    FEE_CAL_LOGIC           VARCHAR(4000)  NULL,
    DEF_FEE_EFF_DT          DATETIME       NULL,
    DEF_FEE_EXP_DT          DATETIME       NULL,
    ADM_FEE                 DECIMAL(12,2)  NULL,
    FORMULA_FEE             DECIMAL(12,2)  NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO
-- The new-permit fee of the permit types (billing charges a new application its NPF, a VCE request its VCF; amounts guesses).
INSERT INTO coo.MCS_PERMIT_DEF_FEE (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, FEE_TYPE, FEE_CAL_LOGIC, DEF_FEE_EFF_DT, DEF_FEE_EXP_DT, ADM_FEE, FORMULA_FEE, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'SN01', 1, 'NPF', '', '2000-01-01', '2099-12-31', 45.00, 0, '2000-01-01', 'SYSTEM'),
('OH', 'AN01', 1, 'NPF', '', '2000-01-01', '2099-12-31', 250.00, 0, '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 'NPF', '', '2000-01-01', '2099-12-31', 150.00, 0, '2000-01-01', 'SYSTEM'),
('OH', 'VC01', 1, 'VCF', '', '2000-01-01', '2099-12-31', 120.00, 0, '2000-01-01', 'SYSTEM'),
('OH', 'SV01', 1, 'NPF', '', '2000-01-01', '2099-12-31', 90.00, 0, '2000-01-01', 'SYSTEM'),
('OH', 'CF01', 1, 'NPF', '', '2000-01-01', '2099-12-31', 60.00, 0, '2000-01-01', 'SYSTEM');
GO

-- The route numbers automated routing's saved routes take (McsPermitRouteDaoSql.getRouteUID reads the column "seq").
CREATE SEQUENCE coo.PERMIT_ROUTE_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_ROUTE_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_ROUTE_UID_SEQ AS seq;
END
GO

-- The approval work queue an application goes into when billed (ODWorkQueueDaoSql): one row per queue entry and cycle.
CREATE TABLE coo.MCS_WORK_QUEUE (
    QUEUE_ID                INT            NOT NULL,
    ACCOUNT_NBR             INT            NULL,
    QUEUE_TYPE              VARCHAR(50)    NULL,
    STATUS                  VARCHAR(10)    NULL,
    ALT_INDEX_TYPE          VARCHAR(50)    NULL,
    ALTERNATIVE_INDEX       VARCHAR(50)    NULL,
    QUEUE_AGENT             VARCHAR(30)    NULL,
    QUEUE_PRIORITY          INT            NULL,
    DUE_DATE                DATETIME       NULL,
    DUE_TIME                TIME           NULL,
    QUEUE_RECEIPT_ACK       VARCHAR(10)    NULL,
    WORKSTATION_ID          VARCHAR(30)    NULL,
    CREATE_USERID           VARCHAR(30)    NULL,
    CREATE_TS               DATETIME       NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    QUEUE_CYCLE             INT            NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    APPLICATION_NBR         INT            NULL,
    PERMIT_NBR              VARCHAR(30)    NULL,
    VCE_FILE_NBR            VARCHAR(30)    NULL,
    SRVC_LOC_ID             VARCHAR(10)    NULL,
    FINAL_DISPOSITION_TS    DATETIME       NULL,
    FR_INTERNAL_USER_F      VARCHAR(1)     NULL,
    QUEUE_HOLD_DAYS         INT            NULL,
    MCS_PRMT_JSON_UID       INT            NULL,
    IS_MODIFIED             VARCHAR(1)     NULL,
    RUN_NBR                 INT            NULL,
    UID1                    INT            NULL
);
GO
CREATE SEQUENCE coo.PERMIT_QUEUE_ID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
-- The next queue id (GetMaxQueueId reads the column "seq").
CREATE PROCEDURE coo.PERMIT_MAX_QUEUE_ID_SEQ_NBR
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_QUEUE_ID_SEQ AS seq;
END
GO

-- The application's summary as queued (McsPrmtJSonDataDaoSql), compared when it is queued again.
CREATE SEQUENCE coo.SEQ_MCS_PRMT_JSON_DATA__UID1 AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE coo.MCS_PRMT_JSON_DATA (
    UID1                    INT            NOT NULL PRIMARY KEY,
    JSON_DATA               VARCHAR(MAX)   NULL,
    MODULE                  VARCHAR(30)    NULL,
    CREATE_TS               DATETIME       NULL,
    CREATE_USERID           VARCHAR(30)    NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    WORKSTATION_ID          VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO

-- Why an application was queued (McsWorkQueueReasonsDaoSql).
CREATE TABLE coo.MCS_WORK_QUEUE_REASONS (
    QUEUE_ID                INT            NOT NULL,
    REASON_UID              INT            NOT NULL,
    REASON_EN_TEXT          VARCHAR(4000)  NULL,
    REASON_FR_TEXT          VARCHAR(4000)  NULL,
    REASON_VALUE            VARCHAR(100)   NULL,
    REASON_SEQ_NBR          INT            NULL,
    CREATE_TS               DATETIME       NULL,
    CREATE_USERID           VARCHAR(30)    NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO

-- Who a queue entry is assigned to (McsWorkQueueAssignDaoSql): approval order 0 the primary assignment.
CREATE TABLE coo.MCS_WORK_QUEUE_ASSIGN (
    QUEUE_ID                INT            NOT NULL,
    ASSIGN_ID               INT            NOT NULL,
    ASSIGN_TO_USER          VARCHAR(30)    NULL,
    ASSIGN_TO_GROUP         VARCHAR(50)    NULL,
    SRVC_LOC_ID             VARCHAR(10)    NULL,
    STATUS                  VARCHAR(10)    NULL,
    COMMENT_NBR             INT            NULL,
    APPROVAL_ORDER          INT            NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    CREATE_USERID           VARCHAR(30)    NULL,
    CREATE_TS               DATETIME       NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO

-- The queue entry as it was before each change (ODWorkQueueHistDaoSql: the approval's update writes it first).
CREATE TABLE coo.MCS_WORK_QUEUE_HISTORY (
    HISTORY_UID             INT            NOT NULL,
    QUEUE_UID               INT            NOT NULL,
    HISTORY_TS              DATETIME       NULL,
    ACCOUNT_NBR             INT            NULL,
    QUEUE_TYPE              VARCHAR(50)    NULL,
    STATUS                  VARCHAR(10)    NULL,
    ALT_INDEX_TYPE          VARCHAR(50)    NULL,
    ALTERNATIVE_INDEX       VARCHAR(50)    NULL,
    QUEUE_AGENT             VARCHAR(30)    NULL,
    QUEUE_PRIORITY          INT            NULL,
    DUE_DATE                DATETIME       NULL,
    QUEUE_RECEIPT_ACK       VARCHAR(10)    NULL,
    WORKSTATION_ID          VARCHAR(30)    NULL,
    CREATE_USERID           VARCHAR(30)    NULL,
    CREATE_TS               DATETIME       NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    APPLICATION_NBR         INT            NULL,
    PERMIT_NBR              VARCHAR(30)    NULL,
    VCE_FILE_NBR            VARCHAR(30)    NULL,
    SRVC_LOC_ID             VARCHAR(10)    NULL,
    FINAL_DISPOSITION_TS    DATETIME       NULL,
    FR_INTERNAL_USER_F      VARCHAR(1)     NULL,
    QUEUE_HOLD_DAYS         INT            NULL,
    QUEUE_CYCLE             INT            NULL,
    MCS_PRMT_JSON_UID       INT            NULL,
    IS_MODIFIED             VARCHAR(1)     NULL
);
GO

-- The assignment as it was before each change the approval saves (McsWorkQueueAssignHistDaoSql).
CREATE TABLE coo.MCS_WORK_QUEUE_ASSIGN_HIST (
    QUEUE_ID                INT            NOT NULL,
    ASSIGN_ID               INT            NOT NULL,
    HIST_UID                INT            NOT NULL,
    ASSIGN_TO_USER          VARCHAR(30)    NULL,
    ASSIGN_TO_GROUP         VARCHAR(50)    NULL,
    SRVC_LOC_ID             VARCHAR(10)    NULL,
    STATUS                  VARCHAR(10)    NULL,
    COMMENT_NBR             INT            NULL,
    APPROVAL_ORDER          INT            NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    CREATE_USERID           VARCHAR(30)    NULL,
    CREATE_TS               DATETIME       NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO

-- The notices a queue entry raises (ODQueueNotificationDaoSql).
CREATE TABLE coo.MCS_QUEUE_NOTIFICATION (
    NOTIFICATION_ID             INT            NOT NULL,
    QUEUE_UID                   INT            NULL,
    USER_ID                     VARCHAR(30)    NULL,
    USER_NAME                   VARCHAR(100)   NULL,
    NOTIFICATION_TYPE           VARCHAR(10)    NULL,
    NOTIFICATION_DATE           DATETIME       NULL,
    ALERT_NOTIFICATION_RECEIPT  VARCHAR(10)    NULL,
    EMAIL_ID                    VARCHAR(200)   NULL,
    WORKSTATION_ID              VARCHAR(30)    NULL,
    CREATE_USERID               VARCHAR(30)    NULL,
    CREATE_TS                   DATETIME       NULL,
    LAST_UPD_TS                 DATETIME       NULL,
    LAST_UPD_USERID             VARCHAR(30)    NULL,
    OFFICE_ID                   VARCHAR(10)    NULL
);
GO

-- The conditions catalogue (McsPermitConditionsDaoSql), by condition and version; a permit definition's conditions
-- link to it (MCS_PERMIT_COND_LNK_DEF).
CREATE TABLE coo.MCS_PERMIT_CONDITIONS (
    COND_ID                 INT            NOT NULL,
    COND_VERSION            INT            NOT NULL,
    EN_TEXT                 VARCHAR(4000)  NULL,
    FR_TEXT                 VARCHAR(4000)  NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    MANUAL_EDIT             VARCHAR(1)     NULL,
    NOTES                   VARCHAR(4000)  NULL,
    STATUS                  VARCHAR(10)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    CATEGORY                VARCHAR(10)    NULL,
    VARIABLE_F              VARCHAR(1)     NULL,
    REFER_COND_F            VARCHAR(1)     NULL,
    PRISM_COND_ID           VARCHAR(30)    NULL,
    CND_CATEGORY            VARCHAR(30)    NULL,
    CONSTRAINT PK_MCS_PERMIT_CONDITIONS PRIMARY KEY (COND_ID, COND_VERSION)
);
GO

-- An application's conditions as applied (McsPermitOdowCondDaoSql), per supplement, condition and version.
CREATE TABLE coo.MCS_PERMIT_ODOW_COND (
    ACCOUNT_NBR             INT            NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_CCYY             SMALLINT       NOT NULL,
    PERMIT_MM               SMALLINT       NOT NULL,
    SEQ_NBR                 INT            NOT NULL,
    SUP_NBR                 SMALLINT       NOT NULL,
    COND_ID                 INT            NOT NULL,
    COND_VERSION            INT            NOT NULL,
    COND_UID                INT            NOT NULL,
    CATEGORY                VARCHAR(10)    NULL,
    EN_TEXT                 VARCHAR(4000)  NULL,
    FR_TEXT                 VARCHAR(4000)  NULL,
    ESCORT_TYPE             VARCHAR(10)    NULL,
    COND_APPLY_F            VARCHAR(1)     NULL,
    WEIGHT_TYPE             VARCHAR(10)    NULL,
    NOTES                   VARCHAR(4000)  NULL,
    PRISM_COND_ID           VARCHAR(30)    NULL,
    CND_CATEGORY            VARCHAR(30)    NULL,
    ROW_SEQ_NBR             INT            NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO

-- The tags an application may carry (CdTagDaoSql), and those billing identified for a supplement (McsPermitTagDaoSql:
-- IdentifyAndInsertTags, from the permit tag rules).
CREATE TABLE coo.CD_TAG (
    TAG_UID                 INT            NOT NULL PRIMARY KEY,
    TAG_CODE                VARCHAR(30)    NULL,
    TAG_NAME                VARCHAR(100)   NULL,
    TAG_DESCRIPTION         VARCHAR(500)   NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    WORKSTATION_ID          VARCHAR(50)    NULL
);
GO

CREATE TABLE coo.MCS_PERMIT_TAG (
    ACCOUNT_NBR             INT            NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_CCYY             INT            NOT NULL,
    PERMIT_MM               INT            NOT NULL,
    SEQ_NBR                 INT            NOT NULL,
    SUP_NBR                 INT            NOT NULL,
    TAG_UID                 INT            NOT NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL,
    WORKSTATION_ID          VARCHAR(50)    NULL
);
GO

-- The permit approval's work group (WorkFlowEditMatrix.xml's ISSUER, the queues' default group, named as its
-- ODOWConstants.UserGroups key) as a role of O/O (MvRoleDaoSql.getRolesinApp: the approval's group list) and its issuer
-- (MvUserRoleDaoSql.getMvActiveUsersInRole: the group's user list, which the approval requires), who signs in on 004 as
-- ADMIN does (password checked against MV_USER_SECURITY) and is given the side bar's PERMITS and SIGN OFF.
INSERT INTO dbo.MV_ROLE (ROLE_ID, ROLE_NAME, ROLE_DESC, ROLE_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(60, 'ISSUER', 'PERMIT ISSUERS', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_APP_ROLE (ROLE_ID, APP_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(60, 'O/O', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_STATUS_IND, USER_BEGIN_DT, USER_LANG_PREF, LOGIN_ATTEMPT_COUNT, IS_FIRST_LOGIN_IND, ACCOUNT_NBR, OFFICE_ID, DEFAULT_LOC_ID, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ISSUER', 'PERMIT ISSUER', 'I', 'A', '2000-01-01', 'E', 0, 'N', 0, 'HQ', 'HQ', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ISSUER', 60, 'HQ', '2000-01-01', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, USER_PASSWORD, PASSWORD_RESET_REQ_F, USER_SECRET_QUESTION, USER_SECRET_ANSWER, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ISSUER', '2000-01-01', 'Issuer#2000', 'N', 'OFFICE', 'HQ', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 60, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID IN (10, 13, 30, 32);
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 60, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID IN (3, 10);
GO

-- The work queue's priorities (QPRIOR, ODOWConstants.QueuePriorities' keys), the approval's priority list.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('QPRIOR', '1', 'HIGH',   'HAUTE',   '2000-01-01', 'SYSTEM'),
('QPRIOR', '2', 'MEDIUM', 'MOYENNE', '2000-01-01', 'SYSTEM'),
('QPRIOR', '3', 'LOW',    'BASSE',   '2000-01-01', 'SYSTEM');
GO
-- The web processing queue's priorities (ODOWConstants.WebprocessingPriority), which its pages list from QPRIOR.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('QPRIOR', 'H', 'HIGH',      'HAUTE',     '2000-01-01', 'SYSTEM'),
('QPRIOR', 'L', 'LOW',       'BASSE',     '2000-01-01', 'SYSTEM'),
('QPRIOR', 'I', 'IMMEDIATE', 'IMMEDIATE', '2000-01-01', 'SYSTEM');
GO

-- An application's web submission (PermitWebProcessDaoSql: the approval's notice reads the submission of the approved
-- supplement; an application entered at the counter has none).
CREATE TABLE coo.MCS_PERMIT_WEB_PROCESS (
    ACCOUNT_NBR             INT            NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_CCYY             SMALLINT       NOT NULL,
    PERMIT_MM               SMALLINT       NOT NULL,
    SEQ_NBR                 INT            NOT NULL,
    SUP_NBR                 SMALLINT       NOT NULL,
    UID1                    INT            NOT NULL,
    CREATE_TS               DATETIME       NULL,
    IMAGEFILE               VARCHAR(500)   NULL,
    STATUS_IND              VARCHAR(10)    NULL,
    SUBMITTED_DT            DATETIME       NULL,
    WEB_USERID              VARCHAR(100)   NULL,
    SUP_TYPE_IND            VARCHAR(10)    NULL,
    PRIORITY_IND            VARCHAR(10)    NULL,
    SRVC_LOCATION           VARCHAR(10)    NULL,
    APPLICATION_NBR         INT            NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO

-- The web submission's UID1 (PermitWebProcessDaoSql.getUid reads the column seq; the record's insert).
CREATE SEQUENCE coo.MCS_PERMIT_WEB_PROC_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.MCS_PERMIT_WEB_PROC_UID_SEQUENCES
AS
BEGIN
    SELECT NEXT VALUE FOR coo.MCS_PERMIT_WEB_PROC_UID_SEQ AS seq;
END
GO

-- A service location's notice of web submissions waiting (McsWebNotificationDaoSql: 021's web processing submit sets NOTIFY_F Y
-- for the location a submission is made pending at, the pending list sets it N for the clerk's office).
CREATE TABLE dbo.MCS_WEB_NOTIFICATION (
    OFFICE_ID               VARCHAR(10)    NOT NULL,
    NOTIFY_F                VARCHAR(1)     NULL,
    CREATE_TS               DATETIME       NULL,
    CREATE_USERID           VARCHAR(30)    NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL
);
GO

-- The web processing pending list (the menu's function "Web Pending", ODOWFunctions; "PENDING_OO", the web processing submit
-- page's Back and Quit): 021 WebProcess/WebProcessingPending.aspx, granted to the administrator role. The submit page is reached
-- from the list's account (and from an internet user's billing); "Web Submit" is IRP's WEB SUBMIT (3832).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6540, 'Web Pending', '~/WebProcess/WebProcessingPending.aspx', 'N', '2000-01-01', 'SYSTEM'),
(6541, 'PENDING_OO',  '~/WebProcess/WebProcessingPending.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1, 6540, '2000-01-01', 'SYSTEM'), (1, 6541, '2000-01-01', 'SYSTEM');
GO

-- The escorted loads by type report (the menu's function "EscortedLoadsByType", its help key: 021 Report/WebForm1.aspx),
-- granted to the administrator role; its escort categories (ESCRTTYP, EscortType's codes).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6560, 'EscortedLoadsByType', '~/Report/WebForm1.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6560, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ESCRTTYP', 'OP', 'ELRERIA PROVINCIAL PUBLIC ESCORT', 'ESCORTE PUBLIQUE PROVINCIALE', '2000-01-01', 'SYSTEM'),
('ESCRTTYP', 'PR', 'PRIVATE ESCORT',                   'ESCORTE PRIVEE',               '2000-01-01', 'SYSTEM'),
('ESCRTTYP', 'PC', 'POLE CARS',                        'VOITURES A PERCHE',            '2000-01-01', 'SYSTEM');
GO

-- The fees billed on a supplement (ODSupplementFeeDaoSql: the bill of an approved application writes them).
CREATE TABLE coo.MCS_PERMIT_ODOW_SUP_FEE (
    ACCOUNT_NBR             INT            NOT NULL,
    PERMIT_CD               VARCHAR(10)    NOT NULL,
    PERMIT_CCYY             SMALLINT       NOT NULL,
    PERMIT_MM               SMALLINT       NOT NULL,
    SEQ_NBR                 INT            NOT NULL,
    SUP_NBR                 SMALLINT       NOT NULL,
    ADM_FEE_TYPE            VARCHAR(10)    NOT NULL,
    ADM_FEE_M               DECIMAL(12,2)  NULL,
    WAIVE_F                 VARCHAR(1)     NULL,
    ORI_FEE_M               DECIMAL(12,2)  NULL,
    GL_CD                   VARCHAR(30)    NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO

-- The number a paid permit is issued under (doStatusChange: the permit code's first two letters, the year, then the
-- next number of its category, getMaxPermitSeqNbr reading the first column of the procedure's row).
CREATE SEQUENCE coo.ANNUAL_PERMIT_NBR_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.ANNUAL_PERMIT_NBR_SEQ_NBR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.ANNUAL_PERMIT_NBR_SEQ AS PERMIT_SEQ_NBR;
END
GO
CREATE SEQUENCE coo.SINGLE_PERMIT_NBR_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.SINGLE_PERMIT_NBR_SEQ_NBR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.SINGLE_PERMIT_NBR_SEQ AS PERMIT_SEQ_NBR;
END
GO
CREATE SEQUENCE coo.PROJECT_PERMIT_NBR_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PROJECT_PERMIT_NBR_SEQ_NBR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PROJECT_PERMIT_NBR_SEQ AS PERMIT_SEQ_NBR;
END
GO
CREATE SEQUENCE coo.SVC_PERMIT_NBR_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.SVC_PERMIT_NBR_SEQ_NBR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.SVC_PERMIT_NBR_SEQ AS PERMIT_SEQ_NBR;
END
GO
CREATE SEQUENCE coo.CERTIFICATE_PERMIT_NBR_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.CERTIFICATE_PERMIT_NBR_SEQ_NBR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.CERTIFICATE_PERMIT_NBR_SEQ AS PERMIT_SEQ_NBR;
END
GO
CREATE SEQUENCE coo.VCE_NBR_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.VCE_NBR_SEQ_NBR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.VCE_NBR_SEQ AS PERMIT_SEQ_NBR;
END
GO

-- The permit carts handed to the common payment (024 McsCommonPayDaoSql, columns as it writes them, types from its DTO
-- McsCommonPayDto): the common payment's RemoveFromCartWebService.removeCart deletes a session's rows (REF_NBR); no
-- script created it, so every removal answered ExecStatusCode -1.
CREATE TABLE coo.MCS_COMMON_PAY (
    CAN                     INT            NULL,
    CART_ID                 INT            NULL,
    ELEC_DEL_DETAIL         VARCHAR(200)   NULL,
    ELEC_DEL_TYPE           VARCHAR(10)    NULL,
    INVOICE_NBR             INT            NOT NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    REF_NBR                 VARCHAR(50)    NULL,
    STATUS                  VARCHAR(10)    NULL
);
GO

-- The base jurisdiction's cities, counties and the zips joining them (024 CdsDaoSql: GetCityCntyCd, GetCntyCd,
-- CheckAddValidity; 021's two AutoCompleteService: the address lookups by zip or city and the city, county and zip
-- lists an autocomplete extender asks for). Columns as they read them, types from CdCityDetDto/CdCountyDetDto.
-- The agency's list; none given here.
CREATE TABLE coo.CD_CITY_DET (
    JUR                 CHAR(2)        NULL,
    CNTY_CD             VARCHAR(10)    NULL,
    CITY_CD             VARCHAR(10)    NOT NULL,
    EFF_DT              DATETIME       NULL,
    CITY_DESC           VARCHAR(50)    NULL,
    CITY_TIN            VARCHAR(20)    NULL,
    ADDR_LINE1          VARCHAR(50)    NULL,
    ADDR_LINE2          VARCHAR(50)    NULL,
    CONTACT_NAME        VARCHAR(50)    NULL,
    CONTACT_PHONE       VARCHAR(20)    NULL,
    CONTACT_PHONE_EXT   VARCHAR(10)    NULL,
    CONTACT_FAX         VARCHAR(20)    NULL,
    CONTACT_EMAIL       VARCHAR(100)   NULL,
    BANK_ROUT_NBR       VARCHAR(20)    NULL,
    BANK_AC_NBR         VARCHAR(30)    NULL,
    BANK_AC_NAME        VARCHAR(50)    NULL,
    BANK_AC_TYPE        VARCHAR(10)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO
CREATE TABLE coo.CD_CNTY_DET (
    JUR                 CHAR(2)        NULL,
    CNTY_CD             VARCHAR(10)    NOT NULL,
    EFF_DT              DATETIME       NULL,
    CNTY_DESC           VARCHAR(50)    NULL,
    CNTY_TIN            VARCHAR(20)    NULL,
    ADDR_LINE1          VARCHAR(50)    NULL,
    ADDR_LINE2          VARCHAR(50)    NULL,
    CONTACT_NAME        VARCHAR(50)    NULL,
    CONTACT_PHONE       VARCHAR(20)    NULL,
    CONTACT_PHONE_EXT   VARCHAR(10)    NULL,
    CONTACT_FAX         VARCHAR(20)    NULL,
    CONTACT_EMAIL       VARCHAR(100)   NULL,
    BANK_ROUT_NBR       VARCHAR(20)    NULL,
    BANK_AC_NBR         VARCHAR(30)    NULL,
    BANK_AC_NAME        VARCHAR(50)    NULL,
    BANK_AC_TYPE        VARCHAR(10)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO
CREATE TABLE coo.CD_CNTY_CITY_ZIP (
    ZIP                 VARCHAR(10)    NOT NULL,
    CITY_CD             VARCHAR(10)    NOT NULL,
    CNTY_CD             VARCHAR(10)    NOT NULL
);
GO

-- The return quarters by year (024 CdsDaoSql.GetQuaters/GetYear, 010 DashboardDaoSql; the AutoCompleteService's year
-- list and a year's quarters). Month-days as MMDD (CdQuaterDto). The agency's calendar; none given here.
CREATE TABLE dbo.CD_QTR (
    RETURN_YEAR         INT            NOT NULL,
    QTR_NBR             VARCHAR(2)     NOT NULL,
    QTRBEG_MM_DD        VARCHAR(4)     NULL,
    QTREND_MM_DD        VARCHAR(4)     NULL,
    QTRDUE_MM_DD        VARCHAR(4)     NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO

-- A permit's vehicles (024 ODVehicleDaoSql: one row per version UID of a vehicle VEH_ID; ODPermitVehDaoSql: the vehicles
-- of a permit's supplement AMENDMENT_NBR by unit). Columns as they write them, types from ODVehicleDto. The permit
-- revocation search (GetPermits.asmx GetPermitRevocationData) reads a permit's power unit (UNIT_NBR PU1 or TRP) by VIN
-- and licence; no script created them. 010 DashboardDaoSql GET_PEMIT_VEH_DETS (the customer page's permit vehicles) names the
-- version UID1: the same UID.
CREATE TABLE coo.MCS_PERMIT_VEH (
    VEH_ID              INT            NOT NULL,
    UID                 INT            NOT NULL,
    VIN_ID              VARCHAR(30)    NULL,
    ACCOUNT_NBR         INT            NULL,
    BODY_STYLE_IND      VARCHAR(10)    NULL,
    MODEL_MAKE_IND      VARCHAR(10)    NULL,
    MODEL_CCYY          VARCHAR(4)     NULL,
    FUEL_TYPE_IND       VARCHAR(5)     NULL,
    STATE_REGISTERED    VARCHAR(2)     NULL,
    VEH_OWNER           VARCHAR(100)   NULL,
    VEH_OWNER_TYPE_IND  VARCHAR(5)     NULL,
    PLATE_NBR           VARCHAR(20)    NULL,
    LICENSE_NBR         VARCHAR(20)    NULL,
    UNLADEN_WGT         INT            NULL,
    MAX_GROSS_WGT       INT            NULL,
    AXLES               SMALLINT       NULL,
    AXLE_WGT            INT            NULL,
    TYRE_SIZE           VARCHAR(20)    NULL,
    TITLE_NBR           VARCHAR(30)    NULL,
    TITLE_JUR           VARCHAR(2)     NULL,
    UNIT_NBR            VARCHAR(20)    NULL,
    DEALER_NAME         VARCHAR(100)   NULL,
    DEALER_PLATE_STATE  VARCHAR(2)     NULL,
    PLATE_EXP_DT        DATETIME       NULL,
    VEH_WIDTH           DECIMAL(12,2)  NULL,
    VEH_HEIGHT          DECIMAL(12,2)  NULL,
    VEH_LENGTH          DECIMAL(12,2)  NULL,
    USDOT_NBR           INT            NULL,
    TIN                 INT            NULL,
    IRP_VEH_IND         VARCHAR(1)     NULL,
    IRP_BASE_JUR        VARCHAR(2)     NULL,
    VEH_STATUS_IND      VARCHAR(2)     NULL,
    VEH_STATUS_EFF_DT   DATETIME       NULL,
    TH_INDICATOR        VARCHAR(1)     NULL,
    TH_DATE             DATETIME       NULL,
    MCSIP_STEP          DECIMAL(12,2)  NULL,
    POWER_UNIT_F        VARCHAR(1)     NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    UID1                AS UID,
    CONSTRAINT PK_MCS_PERMIT_VEH PRIMARY KEY (VEH_ID, UID)
);
GO
CREATE TABLE coo.MCS_PERMIT_ODOW_VEH (
    ACCOUNT_NBR         INT            NOT NULL,
    PERMIT_CD           VARCHAR(10)    NOT NULL,
    PERMIT_CCYY         SMALLINT       NOT NULL,
    SEQ_NBR             INT            NOT NULL,
    AMENDMENT_NBR       INT            NOT NULL,
    UNIT_NBR            VARCHAR(20)    NULL,
    VEH_ID              INT            NOT NULL,
    VEH_UID             INT            NULL,
    VEH_STATUS_IND      VARCHAR(2)     NULL,
    VEH_STATUS_EFF_DT   DATETIME       NULL,
    VEH_COMMENT         VARCHAR(500)   NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO
