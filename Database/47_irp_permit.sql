-- IRP permits issued on the Enterprise side (004 IRPPermitController through 014's permit services and 010's
-- PermitDaoSql, McsPmtVehSupDaoSql, McsPmtSupFeeDaoSql, McsPmtOwnerAddrDaoSql, CdPmtTypeDaoSql). The permit supplement
-- itself, MCS_PMT_SUP, is 40_payment.sql's.

-- The permit types (CdPmtTypeDaoSql: the details page's permit type list, renewal flag, duration).
CREATE TABLE dbo.CD_PMT_TYPE (
    TYPE_ID             INT           NULL,
    PERMIT_TYPE         VARCHAR(10)   NOT NULL PRIMARY KEY,
    PERMIT_NAME_E       VARCHAR(100)  NULL,
    PERMIT_NAME_F       VARCHAR(100)  NULL,
    ALLOWED_BODY_TYPE   VARCHAR(500)  NULL,
    AMENDMENT_F         VARCHAR(1)    NULL,
    DELETE_F            VARCHAR(1)    NULL,
    RENEWAL_F           VARCHAR(1)    NULL,
    DURATION            INT           NULL,
    DURATION_TYPE       VARCHAR(10)   NULL,
    ISSUANCE_LIMIT      INT           NULL,
    LAST_UPD_TS         DATETIME      NULL,
    LAST_UPD_USERID     VARCHAR(30)   NULL
);
GO

-- A permit (PermitDaoSql): one per permit number and type, tied to the supplement that issued it.
CREATE TABLE dbo.MCS_PMT_PERMIT (
    PERMIT_NBR              VARCHAR(30)   NOT NULL,
    PERMIT_TYPE             VARCHAR(10)   NOT NULL,
    PERMIT_CCYY             INT           NULL,
    CAN                     INT           NULL,
    FL_NBR                  INT           NULL,
    FL_EXP_CCYY             INT           NULL,
    SUP_NBR                 INT           NULL,
    INVOICE_NBR             INT           NULL,
    PERMIT_ISSUE_TS         DATETIME      NULL,
    REQUESTOR               VARCHAR(100)  NULL,
    PERMIT_EFF_DT           DATETIME      NULL,
    PERMIT_EXP_DT           DATETIME      NULL,
    LESSOR                  VARCHAR(100)  NULL,
    CREATE_TS               DATETIME      NULL,
    CREATE_USERID           VARCHAR(30)   NULL,
    LAST_UPD_TS             DATETIME      NULL,
    LAST_UPD_USERID         VARCHAR(30)   NULL,
    OFFICE_ID               VARCHAR(10)   NULL,
    ID_VIEWED               VARCHAR(10)   NULL,
    IDENTIFICATION_DETAILS  VARCHAR(100)  NULL,
    DISABLED_VEH_ID         INT           NULL,
    WORKSTATION_ID          VARCHAR(50)   NULL,
    USDOT_NO                INT           NULL,
    EMAIL_ADDR              VARCHAR(100)  NULL,
    FAX                     VARCHAR(30)   NULL,
    ORIGIN                  VARCHAR(100)  NULL,
    DESTINATION             VARCHAR(100)  NULL,
    DURATION                VARCHAR(30)   NULL,
    NUM_OF_PERMITS          INT           NULL,
    HAND_ISSUED_F           VARCHAR(1)    NULL,
    HAND_ISSUED_NBR         VARCHAR(30)   NULL,
    EXEMPTION_TYPE          VARCHAR(30)   NULL,
    COMMODITY               VARCHAR(100)  NULL,
    CITATION_NBR            VARCHAR(30)   NULL,
    DRIVER_NAME             VARCHAR(100)  NULL,
    OVERWEIGHT_AMT          INT           NULL,
    OVERWEIGHT_TYPE         VARCHAR(30)   NULL,
    PERMIT_STATUS           VARCHAR(10)   NULL,
    PREVIOUS_PERMIT_NBR     VARCHAR(30)   NULL,
    MANIFEST_NBR            VARCHAR(30)   NULL,
    EPA_NBR                 VARCHAR(30)   NULL,
    SHIPPING_NAME           VARCHAR(100)  NULL,
    BADGE_NBR               INT           NULL,
    PERMIT_LOC_ID           INT           NULL,
    VENDOR_F                VARCHAR(1)    NULL,
    WGT_INCREASED_TO        INT           NULL
);
GO

-- The permit account of a customer (PermitClientDaoSql: a permit's client row, one per account sequence).
CREATE TABLE dbo.MCS_PMT_CLIENT (
    CAN                 INT           NULL,
    AC_SEQ_NBR          INT           NULL,
    AC_TYPE             VARCHAR(10)   NULL,
    AC_STAT_IND         VARCHAR(10)   NULL,
    AC_STAT_EFF_DT      DATETIME      NULL,
    MCS_COMMENT         VARCHAR(4000) NULL,
    OFFICE_ID           VARCHAR(10)   NULL,
    SUPPORT_USERID      VARCHAR(30)   NULL,
    WORKSTATION_ID      VARCHAR(50)   NULL,
    LAST_UPD_TS         DATETIME      NULL,
    LAST_UPD_USERID     VARCHAR(30)   NULL
);
GO

-- The permit numbers (PermitDaoSql.getNewPermitNbr).
CREATE SEQUENCE dbo.SEQ_MCS_PMT_PERMIT__PERMIT_NBR AS INT START WITH 1000001 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MCS_PMT_PERMIT__TEMP_BREAKDOWN_PERMIT AS INT START WITH 1 INCREMENT BY 1;
GO

-- The vehicle of a permit supplement (McsPmtVehSupDaoSql).
CREATE TABLE dbo.MCS_PMT_VEH_SUP (
    ACCOUNT_NBR         INT           NULL,
    FL_NBR              SMALLINT      NULL,
    FL_EXP_CCYY         SMALLINT      NULL,
    SUP_NBR             SMALLINT      NULL,
    VEH_ID              INT           NULL,
    VIN_ID              VARCHAR(30)   NULL,
    UNIT_NBR            VARCHAR(30)   NULL,
    PLATE_NBR           VARCHAR(30)   NULL,
    REG_JUR             VARCHAR(5)    NULL,
    BODY_TYPE           VARCHAR(10)   NULL,
    MAKE                VARCHAR(30)   NULL,
    MODEL_CCYY          VARCHAR(10)   NULL,
    UNLADEN_WGT         INT           NULL,
    OWNER_NAME          VARCHAR(100)  NULL,
    OWNER_ADDR_LINE1    VARCHAR(100)  NULL,
    OWNER_ADDR_LINE2    VARCHAR(100)  NULL,
    OWNER_CITY          VARCHAR(50)   NULL,
    OWNER_CNTY          VARCHAR(50)   NULL,
    OWNER_JUR           VARCHAR(5)    NULL,
    OWNER_ZIP           VARCHAR(15)   NULL,
    OWNER_COUNTRY       VARCHAR(5)    NULL,
    VALID_ADDRESS_IND   VARCHAR(1)    NULL,
    OFFICE_ID           VARCHAR(10)   NULL,
    WORKSTATION_ID      VARCHAR(50)   NULL,
    CREATE_TS           DATETIME      NULL,
    CREATE_USERID       VARCHAR(30)   NULL,
    LAST_UPD_TS         DATETIME      NULL,
    LAST_UPD_USERID     VARCHAR(30)   NULL
);
GO

-- The fees of a permit supplement (McsPmtSupFeeDaoSql).
CREATE TABLE dbo.MCS_PMT_SUP_FEE (
    ACCOUNT_NBR         INT           NULL,
    FL_NBR              SMALLINT      NULL,
    FL_EXP_CCYY         SMALLINT      NULL,
    SUP_NBR             SMALLINT      NULL,
    ADM_FEE_TYPE        VARCHAR(30)   NULL,
    ADM_FEE_M           DECIMAL(18,2) NULL,
    ORI_FEE_M           DECIMAL(18,2) NULL,
    WAIVE_F             VARCHAR(1)    NULL,
    OFFICE_ID           VARCHAR(10)   NULL,
    WORKSTATION_ID      VARCHAR(50)   NULL,
    LAST_UPD_TS         DATETIME      NULL,
    LAST_UPD_USERID     VARCHAR(30)   NULL
);
GO

-- The owner's addresses of a permit supplement (McsPmtOwnerAddrDaoSql).
CREATE TABLE dbo.MCS_PMT_OWNER_ADDR (
    CAN                 INT           NULL,
    FL_EXP_CCYY         SMALLINT      NULL,
    SUP_NBR             SMALLINT      NULL,
    ADDR_TYPE           VARCHAR(1)    NULL,
    ADDR_LINE1          VARCHAR(100)  NULL,
    ADDR_LINE2          VARCHAR(100)  NULL,
    CITY                VARCHAR(50)   NULL,
    CITY_CD             VARCHAR(10)   NULL,
    CNTY                VARCHAR(50)   NULL,
    CNTY_CD             VARCHAR(10)   NULL,
    JUR                 VARCHAR(5)    NULL,
    ZIP                 VARCHAR(15)   NULL,
    ZIP_DPBC            VARCHAR(10)   NULL,
    COUNTRY             VARCHAR(5)    NULL,
    ATTENTION           VARCHAR(100)  NULL,
    VALID_ADDRESS_IND   VARCHAR(1)    NULL,
    OFFICE_ID           VARCHAR(10)   NULL,
    WORKSTATION_ID      VARCHAR(50)   NULL,
    LAST_UPD_TS         DATETIME      NULL,
    LAST_UPD_USERID     VARCHAR(30)   NULL
);
GO

-- The IRP vehicles and their registrations (015's VehicleDaoSql and RegistrantDaoSql; no script creates them yet): the
-- permit details check the permit's VIN against the IRP vehicles (getVehicleDtoByVinOrPlateNo, through 019's API) and
-- offer the VIN override when it is not registered. Columns as the DAOs insert and read them; the IRP vehicle area
-- (55_irp_vehicle.sql) may take them over.
CREATE TABLE dbo.MCS_IR_VEH (
    VEH_ID int NULL,
    VIN_ID varchar(255) NULL,
    MODEL_CCYY varchar(10) NULL,
    AXLES int NULL,
    COMBINED_AXLES int NULL,
    SEATS int NULL,
    UNLADEN_WGT int NULL,
    COLOR varchar(255) NULL,
    MODEL_MAKE_IND varchar(255) NULL,
    FUEL_TYPE_IND varchar(255) NULL,
    BODY_STYLE_IND varchar(255) NULL,
    VEH_SRVC_TS datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    SEQ_NBR int NULL,
    SHARED_F varchar(255) NULL,
    PHX_VEH_ID int NULL,
    CYLINDERS_N int NULL,
    MODEL_MAKE_OTHER_DESC varchar(255) NULL,
    LCS_VEHICLE_STATUS varchar(255) NULL,
    MODEL_MODEL_IND varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    LCS_BODY_TYPE varchar(255) NULL,
    NADA_IND varchar(255) NULL,
    WHEELBASE varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    LCS_VEHICLE_BRAND varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_REG (
    REG_ID int NULL,
    VEH_ID int NULL,
    FL_EXP_CCYY int NULL,
    FL_EXP_MM int NULL,
    PLATE_TYPE varchar(255) NULL,
    PLATE_CCYY varchar(255) NULL,
    REG_STATUS_CD varchar(255) NULL,
    STKR_TYPE varchar(255) NULL,
    CC_PERMANENT_F varchar(255) NULL,
    STKR_CCYY varchar(255) NULL,
    GROSS_WGT_LBS int NULL,
    LEGAL_WGT int NULL,
    OWNER_NAME varchar(255) NULL,
    TITLE_JUR varchar(255) NULL,
    PURCH_M_USD decimal(18,2) NULL,
    LCS_PLATE_STATUS varchar(255) NULL,
    FACTORY_M decimal(18,2) NULL,
    TIN int NULL,
    TIN_TYPE varchar(255) NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR int NULL,
    SUP_NBR int NULL,
    UNIT_NBR varchar(255) NULL,
    PLATE_NBR varchar(255) NULL,
    STKR_NBR varchar(255) NULL,
    TMP_AUTH_NBR varchar(255) NULL,
    WGT_GROUP_NBR varchar(255) NULL,
    TITLE_NBR varchar(255) NULL,
    USDOT_NBR varchar(255) NULL,
    REG_ISSUE_DT datetime NULL,
    REG_EFF_DT datetime NULL,
    TMP_AUTH_ISSUE_DT datetime NULL,
    TMP_AUTH_EFF_DT datetime NULL,
    TMP_AUTH_EXP_DT datetime NULL,
    PURCH_DT datetime NULL,
    FIRST_OPERATED_DT datetime NULL,
    OUT_OF_STATE_DT datetime NULL,
    DEALER_DT datetime NULL,
    LEASE_DT datetime NULL,
    CAB_CARD_ISSUE_DT datetime NULL,
    SHIPMENT_DT datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    TRL_LST_FEE_CCYY varchar(255) NULL,
    INS_COMPANY_NAME varchar(255) NULL,
    INS_POLICY_NBR varchar(255) NULL,
    INS_EXP_DT datetime NULL,
    NAIC_NO varchar(255) NULL,
    MCSIP_LEVEL varchar(255) NULL,
    RG03_ERROR_CODE varchar(255) NULL,
    LESSOR_CVOR varchar(255) NULL,
    PERMIT_ISSUE_DT datetime NULL,
    STICKER_ISSUE_DT datetime NULL,
    PURCH_M_CAD varchar(255) NULL,
    LEGACY_PLATE_STATUS varchar(255) NULL,
    GROSS_WGT_KGS varchar(255) NULL,
    CAB_CARD_NBR varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    IFTA_ACCT_NBR varchar(255) NULL,
    OVERWEIGHT_F varchar(255) NULL,
    TRANSFERABLE_REG_F varchar(255) NULL,
    TITLE_DOC_TYPE varchar(255) NULL,
    BATCH_NBR varchar(255) NULL,
    TRANSACTION_TIME varchar(255) NULL,
    LEGACY_TITLE_IND varchar(255) NULL,
    OWNER_CUST_NBR varchar(255) NULL,
    COMP_OWN_IND varchar(255) NULL,
    REG_STATUS_DT datetime NULL,
    RESTRICTED_PLATE_TYPE varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    LEGACY_SRVC_TRANS_ID varchar(255) NULL,
    LEGACY_OWNER_CUST_ID varchar(255) NULL,
    LEGACY_RGSTRNT_IND varchar(255) NULL,
    CVIEW_CHECK_DT datetime NULL,
    CVIEW_ERROR varchar(255) NULL,
    SPL_PMT_F varchar(255) NULL,
    OWNER_PHONE varchar(255) NULL,
    MSRP_M decimal(18,2) NULL,
    VEH_VERIFIED_DATE varchar(255) NULL,
    PORT_LOCATION varchar(255) NULL,
    BADGE_NBR varchar(255) NULL,
    VICN_NBR varchar(255) NULL,
    SSC_NBR varchar(255) NULL,
    MV1 varchar(255) NULL,
    MV2 varchar(255) NULL,
    SSC_DT datetime NULL,
    MV_ISSUE_DT datetime NULL,
    OWNER_DBA_NAME varchar(255) NULL,
    OWNER_RIN varchar(255) NULL,
    PROPERTY_TAX_OWNER varchar(255) NULL,
    PROPERTY_TAX_TIN varchar(255) NULL,
    PMCVI varchar(255) NULL,
    PMCVI_DT datetime NULL
);
GO

-- Permit types the details page offers (the codes GetPermitFullName names), and the fees their fee types charge
-- (PermitSupFeeQueryService.getFeeTypeByPermitType: the type itself, W30 by weight).
INSERT INTO dbo.CD_PMT_TYPE (TYPE_ID, PERMIT_TYPE, PERMIT_NAME_E, PERMIT_NAME_F, AMENDMENT_F, DELETE_F, RENEWAL_F, DURATION, DURATION_TYPE, ISSUANCE_LIMIT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1, 'FTP', 'FUEL PERMIT',                   'PERMIS DE CARBURANT',       'Y', 'Y', 'N', 10, 'D', 0, '2000-01-01', 'SYSTEM'),
(2, 'CVT', 'COMBINATION VEHICLE PERMIT',    'PERMIS VEHICULE COMBINE',   'Y', 'Y', 'N', 10, 'D', 0, '2000-01-01', 'SYSTEM'),
(3, 'W30', 'TWIP30 WEIGHT INCREASE PERMIT', 'PERMIS AUGMENTATION POIDS', 'Y', 'Y', 'Y', 30, 'D', 0, '2000-01-01', 'SYSTEM'),
(4, 'UWT', 'UNLADEN PERMIT',                'PERMIS SANS CHARGE',        'Y', 'Y', 'Y', 30, 'D', 0, '2000-01-01', 'SYSTEM'),
-- the annual permits whose renewal notices the renewal notice reprint and batch print (HAP, HMP; names as WIPPermitQueryService's)
(5, 'HAP', 'HAZARDOUS WASTE ANNUAL PERMIT',   'PERMIS ANNUEL DECHETS DANGEREUX', 'Y', 'Y', 'Y', 1, 'Y', 0, '2000-01-01', 'SYSTEM'),
(6, 'HMP', 'HAZARDOUS MATERIALS ENDORSEMENT', 'MENTION MATIERES DANGEREUSES',    'Y', 'Y', 'Y', 1, 'Y', 0, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_SRVC_FEE_TYPE (SRVC_FEE_TYPE, CD_DESC, SRVC_FEE_TYPE_EFF_DT, CD_EXP_DT, APP_TYPE, FEE_GL_CD, FEE_DISBURSE_CD, OVERRIDE_F, OR_SUPERVISOR_F, SRVC_FEE_AMT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('FTP',   'FUEL PERMIT',                  '2000-01-01', '9999-12-31', 'P', '4100', 'S', 'N', 'N', 35.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('CVT',   'COMBINATION VEHICLE PERMIT',   '2000-01-01', '9999-12-31', 'P', '4100', 'S', 'N', 'N', 50.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('W30_1', 'WEIGHT INCREASE TO 80000',     '2000-01-01', '9999-12-31', 'P', '4100', 'S', 'N', 'N', 75.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UWT',   'UNLADEN PERMIT',               '2000-01-01', '9999-12-31', 'P', '4100', 'S', 'N', 'N', 20.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 -- the unladen weight permit's amendment and renewal (getFeeTypeByPermitType names them <type>_U, <type>_R); amounts as the permit's
 ('UWT_U', 'UNLADEN PERMIT UPDATE',        '2000-01-01', '9999-12-31', 'P', '4100', 'S', 'N', 'N', 20.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UWT_R', 'UNLADEN PERMIT RENEWAL',       '2000-01-01', '9999-12-31', 'P', '4100', 'S', 'N', 'N', 20.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_GL_CODE_SRVC_TYPE (SRVC_FEE_TYPE, GL_CD, DIST_PERCENTAGE, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('FTP', '4100', 100, '2000-01-01', 'SYSTEM'),
 ('CVT', '4100', 100, '2000-01-01', 'SYSTEM'),
 ('W30_1', '4100', 100, '2000-01-01', 'SYSTEM'),
 ('UWT', '4100', 100, '2000-01-01', 'SYSTEM'),
 ('UWT_U', '4100', 100, '2000-01-01', 'SYSTEM'),
 ('UWT_R', '4100', 100, '2000-01-01', 'SYSTEM');
GO

-- The permit types the inquiry's type list offers (code table PMTTYPE) and the permit statuses its grid names (PMTSTATUS:
-- A active, I inactive (replaced by an update), D deleted, R renewed).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('PMTTYPE', 'FTP', 'FUEL PERMIT', 'PERMIS DE CARBURANT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PMTTYPE', 'CVT', 'COMBINATION VEHICLE PERMIT', 'PERMIS VEHICULE COMBINE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PMTTYPE', 'W30', 'TWIP30 WEIGHT INCREASE PERMIT', 'PERMIS AUGMENTATION POIDS', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PMTTYPE', 'UWT', 'UNLADEN PERMIT', 'PERMIS SANS CHARGE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PMTSTATUS', 'A', 'ACTIVE', 'ACTIF', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PMTSTATUS', 'I', 'INACTIVE', 'INACTIF', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PMTSTATUS', 'D', 'DELETED', 'SUPPRIME', '2000-01-01', '2000-01-01', 'SYSTEM'),
('PMTSTATUS', 'R', 'RENEWED', 'RENOUVELE', '2000-01-01', '2000-01-01', 'SYSTEM');
GO

-- The menu: the Enterprise home page's IRP PERMITS card (level 3 under ENTERPRISE, its items level 4). The function's
-- name becomes the session's IrpFunction and SupplementDesc ("_" read as " "), the tab's its SupplementDescHeader
-- (IRPUNLADENWGTPERMIT: the permit issued from the account the search page asks for).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4701, 'IRPUNLADENWGTPERMIT',        'IRPPermit;displayPage=PERMITSEARCH',            'N', '2000-01-01', 'SYSTEM'),
(4702, 'IRPPERMITINQUIRY',           'IRPPermit;displayPage=PERMITINQUIRYSEARCHPAGE', 'N', '2000-01-01', 'SYSTEM'),
(4703, 'IRPUPDATEPERMIT',            'IRPPermit;displayPage=PERMITAMENDMENTSEARCH',   'N', '2000-01-01', 'SYSTEM'),
(4704, 'IRPRENEWALPERMIT',           'IRPPermit;displayPage=PERMITAMENDMENTSEARCH',   'N', '2000-01-01', 'SYSTEM'),
(4705, 'IRPBULKRENEWALPERMIT',       'IRPPermit;displayPage=PERMITBULKRENEWALSEARCH', 'N', '2000-01-01', 'SYSTEM'),
(4706, 'PermitReprint',              'IRPPermit;displayPage=PERMITREPRINTSEARCH',     'N', '2000-01-01', 'SYSTEM'),
(4707, 'PermitReprintRenewalNotice', 'IRPPermit;displayPage=PERMANENTRENEWALNOTICE',  'N', '2000-01-01', 'SYSTEM'),
(4708, 'PERMIT_WIP',                 'IRPPermit;displayPage=WORKINPROGRESS',          'N', '2000-01-01', 'SYSTEM'),
(4709, 'HandWrittenPermitReport',    'IRPPermit;displayPage=HANDWRITTENPERMITREPORT', 'N', '2000-01-01', 'SYSTEM'),
(4710, 'CANCEL_PERMIT_PAYMENT',      'IRPPermit;displayPage=CANCELPAYMENT',           'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4700, 'IRP PERMITS',                 3, 11,   6, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4701, 'UNLADEN WEIGHT PERMIT',       4, 4700, 1, 4701, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4702, 'PERMIT INQUIRY',              4, 4700, 2, 4702, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4703, 'UPDATE PERMIT',               4, 4700, 3, 4703, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4704, 'RENEW PERMIT',                4, 4700, 4, 4704, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4705, 'BULK RENEWAL',                4, 4700, 5, 4705, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4706, 'REPRINT PERMIT',              4, 4700, 6, 4706, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4707, 'REPRINT RENEWAL NOTICE',      4, 4700, 7, 4707, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4708, 'PERMIT WIP',                  4, 4700, 8, 4708, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4709, 'HANDWRITTEN PERMIT REPORT',   4, 4700, 9, 4709, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4710, 'CANCEL PERMIT PAYMENT',       4, 4700, 10, 4710, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 4700 AND 4710;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 4700 AND 4710;
GO
