-- 019's documents, carriers' web submissions, error correction and audits (DocumentController, WebSubmitController,
-- WebProcessingController, ErrorCorrectionController, AuditController, AuditSelectionController,
-- IntrastateAuditProcessingController): the tables, procedures and rows these jobs need that no other script creates.

-- The IRP menu's document cards (level-3 tabs under the side-bar tab IRP, 12; 50_irp_account.sql says how a pick is led).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3801, 'DOCUMENT TRACKING',    'Document;displayPage=DocumentTrackingSearch',    'N', '2000-01-01', 'SYSTEM'),
(3802, 'SUPPLEMENT DOCUMENTS', 'Document;displayPage=SupplementDocumentsSearch', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3800, 'DOCUMENTS',            3, 12,   8, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3801, 'DOCUMENT TRACKING',    4, 3800, 1, 3801, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3802, 'SUPPLEMENT DOCUMENTS', 4, 3800, 2, 3802, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3800 AND 3819;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3800 AND 3819;
GO

-- The supporting documents a supplement's document page offers to add (code table BLDOCTYP; the supplement documents
-- search counts SP1-SP5 as the supplement's own documents).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('BLDOCTYP', 'SP1', 'SUPPORTING DOCUMENT 1', 'DOCUMENT JUSTIFICATIF 1', '2000-01-01', 'SYSTEM'),
('BLDOCTYP', 'SP2', 'SUPPORTING DOCUMENT 2', 'DOCUMENT JUSTIFICATIF 2', '2000-01-01', 'SYSTEM'),
('BLDOCTYP', 'SP3', 'SUPPORTING DOCUMENT 3', 'DOCUMENT JUSTIFICATIF 3', '2000-01-01', 'SYSTEM'),
('BLDOCTYP', 'SP4', 'SUPPORTING DOCUMENT 4', 'DOCUMENT JUSTIFICATIF 4', '2000-01-01', 'SYSTEM'),
('BLDOCTYP', 'SP5', 'SUPPORTING DOCUMENT 5', 'DOCUMENT JUSTIFICATIF 5', '2000-01-01', 'SYSTEM');
GO

-- Audit selection (019 AuditController, page PAGE222; 016 AuditCommandService.auditSelection through McsIrAuditHdrDaoSql):
-- the run's "001" header and a "002" detail per fleet selected, numbered from their sequences.
CREATE TABLE dbo.MCS_IR_AUDIT_SUMMARY_HEADER (
    RUN_NBR          int           NOT NULL PRIMARY KEY,
    DESCRIPTION      varchar(100)  NULL,
    RECORD_COUNT     int           NULL,
    RECORD_TYPE      varchar(3)    NULL,
    OFFICE_ID        varchar(10)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_AUDIT_SUMMARY_HEADER__RUN_NBR AS int START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE dbo.MCS_IR_AUDIT_SUMMARY_DETAIL (
    UID              int           NOT NULL PRIMARY KEY,
    RUN_NBR          int           NOT NULL,
    ACCOUNT_NBR      int           NOT NULL,
    FL_NBR           smallint      NOT NULL,
    FL_EXP_CCYY      smallint      NOT NULL,
    FL_EXP_MM        smallint      NOT NULL,
    FL_DBA_NAME      varchar(100)  NULL,
    REGISTRANT_NAME  varchar(100)  NULL,
    IFTA_ACCT_NBR    varchar(20)   NULL,
    TIN              int           NULL,
    NO_OF_VEH        int           NULL,
    REQUIREMENT_CCYY smallint      NULL,
    RECORD_TYPE      varchar(3)    NULL,
    OFFICE_ID        varchar(10)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_AUDIT_SUMMARY_DETAIL__UID AS int START WITH 1 INCREMENT BY 1;
GO

-- The IRP menu's audit card: the audit selection of the fleets expiring in a month, and the audit detail file.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3821, 'AUDIT SELECTION',   'Audit;displayPage=PAGE222', 'N', '2000-01-01', 'SYSTEM'),
(3822, 'AUDIT DETAIL FILE', 'Audit;displayPage=PAGE224', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3820, 'AUDIT',             3, 12,   9, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3821, 'AUDIT SELECTION',   4, 3820, 1, 3821, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3822, 'AUDIT DETAIL FILE', 4, 3820, 2, 3822, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3820 AND 3829;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3820 AND 3829;
GO

-- A carrier's web-submission uploads (019 WebSubmitController.UploadFiles, WebProcessingController; 015
-- McsIrWebProcessDocDaoSql): a row per file a web user uploads for a supplement, the file kept under the upload folder.
CREATE TABLE dbo.MCS_IR_WEB_PROCESS_DOC (
    UID1             int           NOT NULL,
    ACCOUNT_NBR      int           NOT NULL,
    FL_EXP_CCYY      smallint      NOT NULL,
    FL_EXP_MM        smallint      NOT NULL,
    FL_NBR           smallint      NOT NULL,
    SUP_NBR          smallint      NOT NULL,
    DOC_TYPE         varchar(10)   NULL,
    VIN_ID           varchar(30)   NULL,
    FILE_NAME        varchar(255)  NULL,
    PATH             varchar(1000) NULL,
    DOC_STATUS       varchar(10)   NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO

-- A carrier's web user starts a supplement from the IRP menu (NEW ACCOUNT, 50_irp_account.sql's card 3200: the account
-- and its first fleet, supplement 000): the web users' role (2) is given that card and its item; the fleet's save then
-- makes the supplement's web process record (status INP), which the web user submits to the agency's queue.
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2, 3200, '2000-01-01', 'SYSTEM'),
(2, 3201, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2, 3201, '2000-01-01', 'SYSTEM');
GO

-- The IRP menu's web-processing card: the queue of the carriers' submissions (PENDING: WebProcessingController's SR_Submitted_WP; the item's name is the function the queue's submit reads).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3831, 'PENDING',         'WebProcessing;displayPage=SR_Submitted_WP', 'N', '2000-01-01', 'SYSTEM'),
(3832, 'WEB SUBMIT',      'WebSubmit;displayPage=WebSubmit',           'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3830, 'WEB PROCESSING',  3, 12,   10, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3831, 'PENDING',         4, 3830, 1,  3831, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3832, 'WEB SUBMIT',      4, 3830, 2,  3832, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3830 AND 3839;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3830 AND 3839;
GO
-- The carrier's web user submits its supplement from the same card (WEB SUBMIT: the submit page of WebSubmitController).
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2, 3830, '2000-01-01', 'SYSTEM'),
(2, 3832, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2, 3832, '2000-01-01', 'SYSTEM');
GO

-- The web process record's statuses (code table QUEUESTAT; the codes WebSubmitController, WebProcessingController and
-- 016's WebProcessingCommandService compare): in process, pending, review, approved, closed, denied.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('QUEUESTAT', 'INP', 'IN PROCESS', '2000-01-01', 'SYSTEM'),
('QUEUESTAT', 'PEN', 'PENDING',    '2000-01-01', 'SYSTEM'),
('QUEUESTAT', 'RVW', 'REVIEW',     '2000-01-01', 'SYSTEM'),
('QUEUESTAT', 'APR', 'APPROVED',   '2000-01-01', 'SYSTEM'),
('QUEUESTAT', 'CLS', 'CLOSED',     '2000-01-01', 'SYSTEM'),
('QUEUESTAT', 'DEN', 'DENIED',     '2000-01-01', 'SYSTEM');
GO

-- The web process record as it was before each change (014 McsIrWebProcessingCommandService.updateMcsIrWebProcessDto
-- through 010's McsIrWebProcessHistDaoSql): one row per update, the columns the DAO inserts (MCS_IR_WEB_PROCESS's types).
CREATE TABLE dbo.MCS_IR_WEB_PROCESS_HIST (
    ACCOUNT_NBR int NULL,
    AMENDMENT_NBR int NULL,
    APP_TYPE_IND varchar(10) NULL,
    CREATE_TS datetime NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    FL_NBR smallint NULL,
    FUEL_TYPE varchar(10) NULL,
    IMAGEFILE varchar(4000) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    MCS_COMMENT varchar(4000) NULL,
    OFFICE_ID varchar(255) NULL,
    PRIORITY_IND varchar(10) NULL,
    RETURN_QTR smallint NULL,
    RETURN_YEAR smallint NULL,
    SRVC_LOCATION varchar(255) NULL,
    STATUS_IND varchar(10) NULL,
    SUBMITTED_DT datetime NULL,
    SUP_NBR smallint NULL,
    SUP_TYPE_IND varchar(10) NULL,
    UID1 int NULL,
    WEB_USERID varchar(255) NULL,
    ASSIGNEE_USERID varchar(255) NULL
);
GO

-- The renewal notifications a supplement carries (015 McsIrRwcNotificationDaoSql; the web-processing queue counts them per
-- row): UID given by the database, the columns the DAO inserts and reads.
CREATE TABLE dbo.MCS_IR_RWC_NOTIFICATION (
    UID              int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ACCOUNT_NBR      int           NOT NULL,
    FL_NBR           smallint      NOT NULL,
    FL_EXP_CCYY      smallint      NOT NULL,
    FL_EXP_MM        smallint      NOT NULL,
    SUP_NBR          smallint      NOT NULL,
    MODULE           varchar(50)   NULL,
    NOTIFICATION_TXT varchar(4000) NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    WORKSTATION_ID   varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO

-- The IRP menu's error-correction card: the inquiry of an account's corrections (ErrorCorrectionController,
-- ERRORCORRVEHICLEINQUIRY; PageControllerForIRP keeps the context for ERROR CORRECTION INQUIRY).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3841, 'ERROR CORRECTION INQUIRY', 'ErrorCorrection;displayPage=ERRORCORRVEHICLEINQUIRY', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3840, 'ERROR CORRECTION',         3, 12,   11, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3841, 'ERROR CORRECTION INQUIRY', 4, 3840, 1,  3841, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3840 AND 3849;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3840 AND 3849;
GO

-- An error correction (015 CorrectionDaoSql: 016 AuditCommandService.initialisedAudit writes it when a completed
-- supplement is taken for correction; its correction supplement is the MCS_IR_SUP row whose UID1 is COR_UID) and the
-- fleet as the correction holds it (CorrectionFleetDaoSql); the inquiry of an account's corrections joins the three.
CREATE TABLE dbo.MCS_IR_CORRECTION (
    ACCOUNT_NBR         int           NOT NULL,
    FL_NBR              smallint      NOT NULL,
    FL_EXP_CCYY         smallint      NOT NULL,
    FL_EXP_MM           smallint      NOT NULL,
    COR_UID             int           NOT NULL PRIMARY KEY,
    COR_PERSON          varchar(100)  NULL,
    MCS_COMMENT         varchar(4000) NULL,
    RECOMMEND_REFUND_F  varchar(1)    NULL,
    FULL_FEE_F          varchar(1)    NULL,
    SUP_NBR             smallint      NULL,
    COR_SUP_NBR         smallint      NULL,
    COR_TYPE_IND        varchar(10)   NULL,
    COR_DT              datetime      NULL,
    COR_RESULT_ENTRY_DT datetime      NULL,
    MLG_FROM_DT         datetime      NULL,
    MLG_TO_DT           datetime      NULL,
    CREATE_TS           datetime      NULL,
    CREATE_USERID       varchar(50)   NULL,
    LAST_UPD_TS         datetime      NULL,
    LAST_UPD_USERID     varchar(50)   NULL,
    OPERATION_TYPE      varchar(20)   NULL,
    OFFICE_ID           varchar(10)   NULL,
    AUDIT_REFUND_F      varchar(1)    NULL,
    AUD_FEE_F           varchar(1)    NULL,
    CASE_NBR            varchar(50)   NULL,
    AUDITOR_PHONE_NBR   varchar(20)   NULL,
    AUDITOR_PHONE_EXT   varchar(10)   NULL,
    WORKSTATION_ID      varchar(50)   NULL,
    AUDIT_APPROVAL_DT   datetime      NULL,
    AUDIT_APPROVAL_F    varchar(1)    NULL,
    ADMIN_APPROVAL_DT   datetime      NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_CORRECTION__COR_UID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE dbo.MCS_IR_COR_FL (
    COR_UID int NOT NULL,
    ACCOUNT_NBR int NOT NULL,
    FL_NBR smallint NOT NULL,
    FL_EXP_CCYY smallint NOT NULL,
    FL_EXP_MM smallint NOT NULL,
    FL_EXP_DAY smallint NULL,
    FL_DBA_NAME varchar(255) NULL,
    FL_PHONE varchar(255) NULL,
    BONDHOLDER_F varchar(10) NULL,
    NEXT_YR_BOND_F varchar(10) NULL,
    WY_INTRA_ST_F varchar(10) NULL,
    IFTA_MLG_F varchar(10) NULL,
    ALLOCATED_FL_F varchar(10) NULL,
    FL_CONTACT_NAME varchar(255) NULL,
    FL_PHONE_EXT varchar(255) NULL,
    FL_FAX varchar(255) NULL,
    FL_DBA_SHORT_NAME varchar(255) NULL,
    TIN varchar(255) NULL,
    TIN_TYPE varchar(255) NULL,
    REGISTRANT_NAME varchar(255) NULL,
    REG_SHORT_NAME varchar(255) NULL,
    E_FILLER_F varchar(10) NULL,
    EMAIL_ADDR varchar(255) NULL,
    MCS_COMMENT varchar(4000) NULL,
    USDOT_NBR int NULL,
    FL_CARRIER_TYPE_IND varchar(10) NULL,
    COMMODITY_CLASS_IND varchar(10) NULL,
    FL_STATUS_IND varchar(10) NULL,
    ABR_IND varchar(10) NULL,
    FL_EFF_DT datetime NULL,
    FL_STATUS_EFF_DT datetime NULL,
    RENEWAL_RCVD_DT datetime NULL,
    NO_QUARTERLY_PAYMENT_DT datetime NULL,
    SRVC_PRVDR_ID int NULL,
    TRAILER_F varchar(10) NULL,
    PWR_OF_ATTORNEY_F varchar(10) NULL,
    INS_COMPANY_NAME varchar(255) NULL,
    INS_POLCY_NBR varchar(255) NULL,
    OLD_ACCOUNT_NBR bigint NULL,
    OLD_FLT_NBR smallint NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    FIRST_OPERATION_DT datetime NULL,
    AUDIT_F varchar(10) NULL,
    LAST_AUDIT_DT datetime NULL,
    NAIC_NO int NULL,
    COURIER_ACCT_NBR varchar(255) NULL,
    COURIER_N varchar(255) NULL,
    SRVC_LOCATION varchar(255) NULL,
    INS_EXP_DT datetime NULL,
    IFTA_ACCT_NBR varchar(255) NULL,
    IFTA_NO_ACCT_F varchar(10) NULL,
    FL_CVOR int NULL,
    OFFICE_ID varchar(255) NULL,
    FL_CELL_NBR varchar(255) NULL,
    LEGACY_DBA_CUST_ID int NULL,
    CRED_LANG_PREF varchar(255) NULL,
    UCR_PAID_IND varchar(10) NULL,
    CUSTOM_HARVEST_F varchar(10) NULL,
    SALES_TAX_EXEMPT_F varchar(10) NULL,
    FL_VEH_COUNT int NULL,
    AUDIT_POTENTIAL_F varchar(10) NULL,
    CMV_FL_TYPE varchar(255) NULL,
    FIRST_NAME varchar(255) NULL,
    MIDDLE_NAME varchar(255) NULL,
    LAST_NAME varchar(255) NULL,
    NAME_SUFFIX varchar(255) NULL,
    INS_EFF_DT datetime NULL,
    CASH_ONLY_F varchar(10) NULL,
    WORKSTATION_ID varchar(255) NULL,
    POA_EFF_DT datetime NULL,
    POA_EXP_DT datetime NULL,
    INS_COMPANY_CD varchar(255) NULL,
    FL_RIN int NULL
);
GO

-- The document tracking page's working rows (015 DocuTempDaoSql; 016 DocumentTrackingService): a row per vehicle of the
-- session's supplement with each vehicle document's status under its code.
CREATE TABLE dbo.MCS_IR_DOC_TEMP (
    SESSION_NBR       int           NULL,
    PAGE_NBR          int           NULL,
    SR_NBR            int           NULL,
    ACCOUNT_NBR       int           NULL,
    FL_NBR            smallint      NULL,
    FL_EXP_CCYY       smallint      NULL,
    FL_EXP_MM         smallint      NULL,
    SUP_NBR           smallint      NULL,
    VEH_ID            int           NULL,
    VIN_ID            varchar(30)   NULL,
    UNIT_NBR          varchar(20)   NULL,
    PLATE_NBR         varchar(20)   NULL,
    TITLE_NBR         varchar(30)   NULL,
    TITLE_JUR         varchar(10)   NULL,
    ADVALOREM_F       varchar(10)   NULL,
    CAB_CARD_RETURN_F varchar(10)   NULL,
    FED_VEH_USE_TAX_F varchar(10)   NULL,
    MCS150_F          varchar(10)   NULL,
    MCS_COMMENT       varchar(4000) NULL,
    MORE_DOC_F        varchar(10)   NULL,
    NON_USE_F         varchar(10)   NULL,
    OVERRIDE_F        varchar(10)   NULL,
    PLATE_RETURN_F    varchar(10)   NULL,
    SALES_TAX_F       varchar(10)   NULL,
    TITLE_F           varchar(10)   NULL,
    UPDATE_F          varchar(10)   NULL,
    DELETE_DT         datetime      NULL,
    DEL_REASON_IND    varchar(10)   NULL,
    OFFICE_ID         varchar(10)   NULL,
    LAPV varchar(20) NULL, BOSL varchar(20) NULL, LSAGR varchar(20) NULL, LRELS varchar(20) NULL, OPOAT varchar(20) NULL,
    OVPOS varchar(20) NULL, OPPOS varchar(20) NULL, OOSP varchar(20) NULL, OSSCF varchar(20) NULL, EMTST varchar(20) NULL,
    ONVIS varchar(20) NULL, OOPRV varchar(20) NULL, OTLE varchar(20) NULL, OCFO varchar(20) NULL, OPCNL varchar(20) NULL,
    OSTIN varchar(20) NULL, SRLV6 varchar(20) NULL, OCSTF varchar(20) NULL, IRPPL varchar(20) NULL, PLCRP varchar(20) NULL,
    PRSZP varchar(20) NULL, STFMG varchar(20) NULL, STRNU varchar(20) NULL, ADENS varchar(20) NULL, B3CSF varchar(20) NULL,
    OWGTS varchar(20) NULL
);
GO

-- A vehicle's documents the tracking page keeps (code table VDOCTYP: the codes 016 VehicleCommandService.updateDocuTrackingDetails
-- and 019 DocumentController's grid name; no texts in the first commit, each stands as its code).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('VDOCTYP', 'LAPV', 'LAPV', 'LAPV', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'BOSL', 'BOSL', 'BOSL', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'OPOAT', 'OPOAT', 'OPOAT', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'OOSP', 'OOSP', 'OOSP', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'OSSCF', 'OSSCF', 'OSSCF', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'EMTST', 'EMTST', 'EMTST', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'ONVIS', 'ONVIS', 'ONVIS', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'OOPRV', 'OOPRV', 'OOPRV', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'OTLE', 'OTLE', 'OTLE', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'OCFO', 'OCFO', 'OCFO', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'OPCNL', 'OPCNL', 'OPCNL', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'LRELS', 'LRELS', 'LRELS', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'SRLV6', 'SRLV6', 'SRLV6', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'OCSTF', 'OCSTF', 'OCSTF', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'IRPPL', 'IRPPL', 'IRPPL', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'PLCRP', 'PLCRP', 'PLCRP', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'PRSZP', 'PRSZP', 'PRSZP', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'STFMG', 'STFMG', 'STFMG', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'STRNU', 'STRNU', 'STRNU', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'ADENS', 'ADENS', 'ADENS', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'B3CSF', 'B3CSF', 'B3CSF', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'OWGTS', 'OWGTS', 'OWGTS', '2000-01-01', 'SYSTEM');
GO
