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

-- Audit detail file (019 AuditController, page PAGE224; 016 AuditCommandService.AuditGenerateDetailFile): each auditor's
-- request line of a SFTPIA*.MOFREQST file kept (McsIrOnaudRequestDaoSql), the file itself logged (McsFileUploadDaoSql),
-- and the numbers the detail file's records take, each drawn by the procedure the DAO names (it reads column seq).
CREATE TABLE dbo.MCS_IR_ONAUD_REQUEST (
    UID              int           NOT NULL PRIMARY KEY,
    ACCOUNT_NBR      int           NOT NULL,
    CASE_NBR         varchar(7)    NULL,
    EXP_CCYY         smallint      NOT NULL,
    EXP_MM           smallint      NOT NULL,
    FL_NBR           smallint      NOT NULL,
    RECORD_TYPE      varchar(7)    NULL,
    REQUEST_DT       varchar(10)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    SUPPORT_USERID   varchar(50)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_ONAUD_REQUEST__UID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE dbo.MCS_FILE_UPLOAD (
    LOAD_ID          varchar(100)  NOT NULL PRIMARY KEY,
    FILE_NM          varchar(255)  NULL,
    FILE_PATH        varchar(500)  NULL,
    FILE_STAT_IND    varchar(1)    NULL,
    LOAD_DT          datetime      NULL,
    LOG_FILE_PATH    varchar(500)  NULL,
    UPLOAD_CD        varchar(20)   NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    END_TS           datetime      NULL,
    OFFICE_ID        varchar(10)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    SUPPORT_USERID   varchar(50)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_AUDIT_RESULT_CASE AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_IR_AUDIT_RESULT_CASE_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_IR_AUDIT_RESULT_CASE AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_AUDIT_RESULT_FILE AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_IR_AUDIT_RESULT_FILE_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_IR_AUDIT_RESULT_FILE AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_AUDIT_APP_VEH AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_IR_AUDIT_APP_VEH_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_IR_AUDIT_APP_VEH AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_APP AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_APP_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_APP AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_REGISTRANT AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_REGISTRANT_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_REGISTRANT AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_WEIGHT AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_WEIGHT_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_WEIGHT AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_VRS_REG AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_VRS_REG_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_VRS_REG AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_JURISH_WEGHT_GROUP AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_JURISH_WEGHT_GROUP_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_JURISH_WEGHT_GROUP AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_REG_JUR AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_REG_JUR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_REG_JUR AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_APP_JUR AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_APP_JUR_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_APP_JUR AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_APP_JUR_FEE AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_APP_JUR_FEE_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_APP_JUR_FEE AS seq;
END
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_DETIAL_RUN AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_AUDIT_DETIAL_RUN_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_AUDIT_DETIAL_RUN AS seq;
END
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

-- The audit card's samples in progress (019 AuditSelection AuditWIP): a sample found by its id, name, year or auditor.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(974, 'AUDIT SAMPLES IN PROGRESS', 'AuditSelection;displayPage=AuditWIP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(974, 'AUDIT SAMPLES IN PROGRESS', 4, 3820, 3, 974, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 974, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 974, '2000-01-01', 'SYSTEM');
GO

-- The audit card's letter of intent (019 Audit PAGE258): the letter for an account's IRP registration years, shown as a PDF.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(971, 'AUDIT LETTER OF INTENT', 'Audit;displayPage=PAGE258', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(971, 'AUDIT LETTER OF INTENT', 4, 3820, 4, 971, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 971, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 971, '2000-01-01', 'SYSTEM');
GO

-- The audit card's processing of the auditors' result files (019 Audit PAGE223: SFTPIA*.MOFRESLT under AuditProcessReadFile).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(972, 'AUDIT PROCESS', 'Audit;displayPage=PAGE223', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(972, 'AUDIT PROCESS', 4, 3820, 5, 972, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 972, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 972, '2000-01-01', 'SYSTEM');
GO

-- The audit card's audit of a fleet (019 Audit PAGE217, its review PAGE218: the audit opened, on to its distance; the function
-- PageControllerForIRP names AUDIT, as IRP function AUD).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(973, 'AUDIT', 'Audit;displayPage=PAGE217', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(973, 'AUDIT FLEET', 4, 3820, 6, 973, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 973, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 973, '2000-01-01', 'SYSTEM');
GO

-- The audit card's audit of an intrastate fleet (the same pages, PAGE217 and PAGE218, on to IntrastateAuditProcessing PAGE359):
-- the item's text is the session's IRP function until the search opens the audit (AUD), and the audit pages take the intrastate
-- way when it is the intrastate audit header (hdrIntastateAudit).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(976, 'INTRASTATE AUDIT', 'Audit;displayPage=PAGE217', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(976, 'INTRASTATE AUDIT', 4, 3820, 7, 976, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 976, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 976, '2000-01-01', 'SYSTEM');
GO
-- The intrastate fleet's fee kinds its audit's billing lists (BillingController.displayValueErrorCorr: the CMV fee types, APP_TYPE
-- with C, ELECTRIC, HYBRID and ACHD named; their amounts are the vehicles' computed fees, EntPaymentCommandService).
INSERT INTO dbo.CD_SRVC_FEE_TYPE (SRVC_FEE_TYPE, CD_DESC, SRVC_FEE_TYPE_EFF_DT, CD_EXP_DT, APP_TYPE, FEE_GL_CD, FEE_DISBURSE_CD, OVERRIDE_F, OR_SUPERVISOR_F, SRVC_FEE_AMT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('ELECTRIC', 'ELECTRIC VEHICLE FEE', '2000-01-01', '9999-12-31', 'C', '4100', 'S', 'N', 'N', 0.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('HYBRID',   'HYBRID VEHICLE FEE',   '2000-01-01', '9999-12-31', 'C', '4100', 'S', 'N', 'N', 0.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('ACHD',     'ACHD FEE',             '2000-01-01', '9999-12-31', 'C', '4100', 'S', 'N', 'N', 0.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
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
-- Its row numbers (McsIrWebProcessDocDaoSql GET_UID1_SEQ, read for each row a document upload inserts).
CREATE SEQUENCE dbo.SEQ_MCS_IR_WEB_PROCESS_DOC__UID1 AS int START WITH 1 INCREMENT BY 1;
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
-- WEB SUBMIT is the web user's menu item (role 2, below); an internal user reaches the submit page from PENDING (the
-- page takes the fleet's year from the pending row: opened from the menu it ended 500).
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3830 AND 3839 AND TAB_ID <> 3832;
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
-- An uploaded document's statuses (code table WPDOCS: Constants.WebprocessingDocStatus, Pending as each upload is saved and
-- Approved, which sends the document to the document management system; the data layer keeps them in upper case).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('WPDOCS', 'PENDING',  'PENDING',  '2000-01-01', 'SYSTEM'),
('WPDOCS', 'APPROVED', 'APPROVED', '2000-01-01', 'SYSTEM');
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
(3841, 'ERROR CORRECTION INQUIRY', 'ErrorCorrection;displayPage=ERRORCORRVEHICLEINQUIRY', 'N', '2000-01-01', 'SYSTEM'),
-- The correction of a vehicle (PageControllerForIRP's DO VEHICLE: function EOD at the vehicle level) starts on the
-- correction search (ERRORCORRECTIONSEARCH).
(3842, 'DO VEHICLE',               'ErrorCorrection;displayPage=ERRORCORRECTIONSEARCH', 'N', '2000-01-01', 'SYSTEM'),
-- The correction of a fleet's distance (DO DISTANCE: EOD at the mileage level) starts on the same search.
(3843, 'DO DISTANCE',              'ErrorCorrection;displayPage=ERRORCORRECTIONSEARCH', 'N', '2000-01-01', 'SYSTEM'),
-- The undo of a vehicle's change (UNDO VEHICLE: EOU at the vehicle level) starts on the same search.
(3844, 'UNDO VEHICLE',             'ErrorCorrection;displayPage=ERRORCORRECTIONSEARCH', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3840, 'ERROR CORRECTION',         3, 12,   11, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3841, 'ERROR CORRECTION INQUIRY', 4, 3840, 1,  3841, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3842, 'DO VEHICLE',               4, 3840, 2,  3842, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3843, 'DO DISTANCE',              4, 3840, 3,  3843, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3844, 'UNDO VEHICLE',             4, 3840, 4,  3844, 'IRP', 'N', '2000-01-01', 'SYSTEM');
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
    OLD_FL_NBR smallint NULL,
    ACTUAL_MLG_VERIFIED_F varchar(10) NULL,   -- as MCS_IR_FL's; CorrectionFleetDaoSql reads it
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
-- and 019 DocumentController's grid name, and HVUT, the form 2290 016's document code names (VehicleCommandService.getDocumentVos,
-- DocumentTrackingCommandService) and the web submission's lists read; no texts in the first commit, each stands as its code).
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
('VDOCTYP', 'B3CSF', 'B3CSF', 'B3CSF', '2000-01-01', 'SYSTEM'), ('VDOCTYP', 'OWGTS', 'OWGTS', 'OWGTS', '2000-01-01', 'SYSTEM'),
('VDOCTYP', 'HVUT', 'HVUT', 'HVUT', '2000-01-01', 'SYSTEM');
GO

-- The error correction's working copies (016 AuditCommandService.initialisedAudit: transferDataToCorOriginal copies the
-- fleet's supplements, vehicles, registrations, distances, weight groups and fees into them under the correction's COR_UID;
-- the ORI tables keep the before image, the others the after image the correction edits): each table's columns as the
-- DAO of its base table writes them (015 ErrorCorrection/Dao/Sql), and COR_UID.
-- MCS_IR_COR_SUP: the columns of dbo.MCS_IR_SUP, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_SUP (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    SUP_NBR                    smallint NULL,
    SUP_TYPE_IND               varchar(255) NULL,
    SUP_STAT_IND               varchar(255) NULL,
    FL_EXP_MM                  smallint NULL,
    INV_NBR_IND                int NULL,
    INVOICE_NBR                int NULL,
    FINANCIAL_TRANS            int NULL,
    SESSION_NBR                int NULL,
    SUP_NBR_XREF               smallint NULL,
    BUS_DT                     datetime NULL,
    EXTRACT_SMART_DT           datetime NULL,
    REG_SMART_DT               datetime NULL,
    BILL_RECEIPT_DT            datetime NULL,
    VEH_ID                     int NULL,
    SRVC_TYPE_IND              varchar(255) NULL,
    PAY_OPTION                 varchar(255) NULL,
    RPRNT_COMMENT              varchar(4000) NULL,
    ELEC_DELIVERY_TYPE         varchar(255) NULL,
    CREATE_USERID              varchar(255) NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    LAST_UPD_TS                datetime NULL,
    OLD_CARRIER_TYPE_IND       varchar(255) NULL,
    FIRST_HALF_YR_M            decimal(18,2) NULL,
    SECOND_HALF_YR_M           decimal(18,2) NULL,
    REMITTED_DT                datetime NULL,
    BATCH_CRED_F               varchar(255) NULL,
    CREATE_TS                  datetime NULL,
    UID1                       int NULL,
    PAYMENT_DT                 datetime NULL,
    SUP_EFF_DT                 datetime NULL,
    APPEAL_F                   varchar(255) NULL,
    NEW_SUP_NBR                smallint NULL,
    OFFICE_ID                  varchar(255) NULL,
    QUAT_PAY_F                 varchar(255) NULL,
    BASE_TRL_FEE_M             decimal(18,2) NULL,
    RPL_FEE_OVR_F              varchar(255) NULL,
    PENALTY_PERCENT            decimal(18,2) NULL,
    MAIL_F                     varchar(255) NULL,
    TMP_AUTH_F                 varchar(255) NULL,
    MCS150_F                   varchar(255) NULL,
    FED_VEH_USE_TAX_F          varchar(255) NULL,
    BATCH_FEE_F                varchar(255) NULL,
    VEH_Q                      smallint NULL,
    VEH_DEL_Q                  smallint NULL,
    VEH_AMEND_Q                smallint NULL,
    MLG_COMMENT                varchar(4000) NULL,
    CROSS_XREF                 int NULL,
    VEH_FTF_Q                  smallint NULL,
    ADVALOREM_F                varchar(255) NULL,
    NON_USE_F                  varchar(255) NULL,
    DUES_FEE_OVR_F             varchar(255) NULL,
    NONUSE_FEE_OVR_F           varchar(255) NULL,
    DIST_FEE_OVR_F             varchar(255) NULL,
    PENALTY_OVR_F              varchar(255) NULL,
    LATEPAY_PEN_OVR_F          varchar(255) NULL,
    TMP_AUTH_DAYS_NBR          smallint NULL,
    OLD_COMMDT_CLASS_IND       varchar(255) NULL,
    PAY_RECEIPT_DT             datetime NULL,
    INVOICE_DT                 datetime NULL,
    DELIN_LETTER_DT            datetime NULL,
    TVR_ISSUE_DT               datetime NULL,
    CAB_CARD_ISSUE_DT          datetime NULL,
    SHIPMENT_DT                datetime NULL,
    INVOICE_DELIVERY_F         varchar(255) NULL,
    MANUAL_ADJ_AMT             decimal(18,2) NULL,
    MANUAL_ADJ_REASON          varchar(4000) NULL,
    FEES_OVERRIDE_REASON       varchar(4000) NULL,
    SHIP_FEE_OVR_F             varchar(255) NULL,
    PREV_INVOICE_NBR           int NULL,
    PREV_INVOICE_DT            datetime NULL,
    APPEAL_DT                  datetime NULL,
    PICKUP_LOCATION            varchar(255) NULL,
    OVER_LEN_PMT_F             varchar(255) NULL,
    PWR_ATTORNEY_F             varchar(255) NULL,
    SRVC_LOCATION              varchar(255) NULL,
    CNTY_SMART_DT              datetime NULL,
    SALES_SMART_DT             datetime NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LEASE_CONTRACT_F           varchar(255) NULL,
    CASH_DR_ID                 int NULL,
    PSC_FORM_F                 varchar(255) NULL,
    INS_DOC_F                  varchar(255) NULL,
    EXCHG_RATE                 decimal(18,6) NULL,
    ONE_TIME_MAIL_F            varchar(255) NULL,
    PORT_LOCATION              varchar(255) NULL,
    BADGE_NBR                  varchar(255) NULL,
    CAB_CARD_F                 varchar(255) NULL,
    HUVT_F                     varchar(255) NULL,
    INVOICE_NBR_IND            varchar(255) NULL,
    UID                        int NULL
);
GO
-- MCS_IR_COR_ORI_SUP: the columns of dbo.MCS_IR_SUP, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_SUP (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    SUP_NBR                    smallint NULL,
    SUP_TYPE_IND               varchar(255) NULL,
    SUP_STAT_IND               varchar(255) NULL,
    FL_EXP_MM                  smallint NULL,
    INV_NBR_IND                int NULL,
    INVOICE_NBR                int NULL,
    FINANCIAL_TRANS            int NULL,
    SESSION_NBR                int NULL,
    SUP_NBR_XREF               smallint NULL,
    BUS_DT                     datetime NULL,
    EXTRACT_SMART_DT           datetime NULL,
    REG_SMART_DT               datetime NULL,
    BILL_RECEIPT_DT            datetime NULL,
    VEH_ID                     int NULL,
    SRVC_TYPE_IND              varchar(255) NULL,
    PAY_OPTION                 varchar(255) NULL,
    RPRNT_COMMENT              varchar(4000) NULL,
    ELEC_DELIVERY_TYPE         varchar(255) NULL,
    CREATE_USERID              varchar(255) NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    LAST_UPD_TS                datetime NULL,
    OLD_CARRIER_TYPE_IND       varchar(255) NULL,
    FIRST_HALF_YR_M            decimal(18,2) NULL,
    SECOND_HALF_YR_M           decimal(18,2) NULL,
    REMITTED_DT                datetime NULL,
    BATCH_CRED_F               varchar(255) NULL,
    CREATE_TS                  datetime NULL,
    UID1                       int NULL,
    PAYMENT_DT                 datetime NULL,
    SUP_EFF_DT                 datetime NULL,
    APPEAL_F                   varchar(255) NULL,
    NEW_SUP_NBR                smallint NULL,
    OFFICE_ID                  varchar(255) NULL,
    QUAT_PAY_F                 varchar(255) NULL,
    BASE_TRL_FEE_M             decimal(18,2) NULL,
    RPL_FEE_OVR_F              varchar(255) NULL,
    PENALTY_PERCENT            decimal(18,2) NULL,
    MAIL_F                     varchar(255) NULL,
    TMP_AUTH_F                 varchar(255) NULL,
    MCS150_F                   varchar(255) NULL,
    FED_VEH_USE_TAX_F          varchar(255) NULL,
    BATCH_FEE_F                varchar(255) NULL,
    VEH_Q                      smallint NULL,
    VEH_DEL_Q                  smallint NULL,
    VEH_AMEND_Q                smallint NULL,
    MLG_COMMENT                varchar(4000) NULL,
    CROSS_XREF                 int NULL,
    VEH_FTF_Q                  smallint NULL,
    ADVALOREM_F                varchar(255) NULL,
    NON_USE_F                  varchar(255) NULL,
    DUES_FEE_OVR_F             varchar(255) NULL,
    NONUSE_FEE_OVR_F           varchar(255) NULL,
    DIST_FEE_OVR_F             varchar(255) NULL,
    PENALTY_OVR_F              varchar(255) NULL,
    LATEPAY_PEN_OVR_F          varchar(255) NULL,
    TMP_AUTH_DAYS_NBR          smallint NULL,
    OLD_COMMDT_CLASS_IND       varchar(255) NULL,
    PAY_RECEIPT_DT             datetime NULL,
    INVOICE_DT                 datetime NULL,
    DELIN_LETTER_DT            datetime NULL,
    TVR_ISSUE_DT               datetime NULL,
    CAB_CARD_ISSUE_DT          datetime NULL,
    SHIPMENT_DT                datetime NULL,
    INVOICE_DELIVERY_F         varchar(255) NULL,
    MANUAL_ADJ_AMT             decimal(18,2) NULL,
    MANUAL_ADJ_REASON          varchar(4000) NULL,
    FEES_OVERRIDE_REASON       varchar(4000) NULL,
    SHIP_FEE_OVR_F             varchar(255) NULL,
    PREV_INVOICE_NBR           int NULL,
    PREV_INVOICE_DT            datetime NULL,
    APPEAL_DT                  datetime NULL,
    PICKUP_LOCATION            varchar(255) NULL,
    OVER_LEN_PMT_F             varchar(255) NULL,
    PWR_ATTORNEY_F             varchar(255) NULL,
    SRVC_LOCATION              varchar(255) NULL,
    CNTY_SMART_DT              datetime NULL,
    SALES_SMART_DT             datetime NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LEASE_CONTRACT_F           varchar(255) NULL,
    CASH_DR_ID                 int NULL,
    PSC_FORM_F                 varchar(255) NULL,
    INS_DOC_F                  varchar(255) NULL,
    EXCHG_RATE                 decimal(18,6) NULL,
    ONE_TIME_MAIL_F            varchar(255) NULL,
    PORT_LOCATION              varchar(255) NULL,
    BADGE_NBR                  varchar(255) NULL,
    CAB_CARD_F                 varchar(255) NULL,
    HUVT_F                     varchar(255) NULL,
    INVOICE_NBR_IND            varchar(255) NULL,
    UID                        int NULL
);
GO
-- MCS_IR_COR_VEH_SUP: the columns of dbo.MCS_IR_VEH_SUP, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_VEH_SUP (
    COR_UID                    int NOT NULL,
    SRVC_TYPE_IND              varchar(10) NULL,
    TMP_AUTH_F                 varchar(10) NULL,
    TEMP_AUTH_FEE_OVERRIDE_F   varchar(10) NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     int NULL,
    FL_EXP_CCYY                int NULL,
    FL_EXP_MM                  int NULL,
    SUP_NBR                    int NULL,
    REG_ID                     int NULL,
    VEH_ID                     int NULL,
    SEQ_NBR                    int NULL,
    WAIVE_F                    varchar(10) NULL,
    PERSONALIZED_F             varchar(10) NULL,
    NEW_PLATE_F                varchar(10) NULL,
    TITLE_NBR                  varchar(255) NULL,
    PLATE_RETURN_F             varchar(10) NULL,
    CAB_CARD_RETURN_F          varchar(10) NULL,
    DEL_REASON_IND             varchar(10) NULL,
    DELETE_DT                  datetime NULL,
    MCS_COMMENT                varchar(4000) NULL,
    REFUND_IND                 varchar(10) NULL,
    NON_USE_F                  varchar(10) NULL,
    PLATE_RETURN_DT            datetime NULL,
    BASE_JUR_CREDIT_WAIVE_F    varchar(10) NULL,
    VEH_SUP_EFF_DT             datetime NULL,
    SRVC_TRANS_ID              int NULL,
    TMP_AUTH_DAYS_NBR          smallint NULL,
    VIN_ID                     varchar(255) NULL,
    ADM_F                      varchar(10) NULL,
    ADVALOREM_F                varchar(10) NULL,
    BACK_MONTH_Q               varchar(255) NULL,
    BACK_WEIGHT_Q              varchar(255) NULL,
    BCK_FEE_PENALTY_DT         datetime NULL,
    CAB_CARD_F                 varchar(10) NULL,
    CAB_CARD_PRINT_F           varchar(10) NULL,
    CHNG_OWNER_F               varchar(10) NULL,
    CITATION_F                 varchar(10) NULL,
    CNTY_PLATE_NBR             varchar(255) NULL,
    CNTY_PLATE_TYPE            varchar(255) NULL,
    CNTY_WGT                   int NULL,
    CALRARIO_F                 varchar(10) NULL,
    CALRARIO_TRL_F             varchar(10) NULL,
    CREATE_TS                  datetime NULL,
    CREATE_USERID              varchar(255) NULL,
    CREDIT_MM_NBR              int NULL,
    DISTINCTIVE_TAG_F          varchar(10) NULL,
    FED_VEH_USE_TAX_F          varchar(10) NULL,
    FEE_COMP_IND               varchar(10) NULL,
    INV_ASSIGN_F               varchar(10) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    MCO_F                      varchar(10) NULL,
    MCS150_F                   varchar(10) NULL,
    MFRM_PAY_ID                varchar(255) NULL,
    MFRM_UPDT_F                varchar(10) NULL,
    MORE_DOC_F                 varchar(10) NULL,
    NEW_STKR_F                 varchar(10) NULL,
    OLD_MFRM_PAY_ID            varchar(255) NULL,
    OTHER_DOC_F                varchar(10) NULL,
    OTHER_STATE_EXP_DT         datetime NULL,
    OTHER_STATE_PLATE_NBR      varchar(255) NULL,
    OVERRIDE_F                 varchar(10) NULL,
    REG_EXP_CCYYMM             varchar(255) NULL,
    REG_MONTH_Q                varchar(255) NULL,
    SAFE_F                     varchar(10) NULL,
    SALES_TAX_F                varchar(10) NULL,
    SHORT_TERM_LEASE_F         varchar(10) NULL,
    TFR_180_DAY_F              varchar(10) NULL,
    TFR_FROM_AC_NBR            int NULL,
    TFR_FROM_FL_CCYY           int NULL,
    TFR_FROM_FL_MM             int NULL,
    TFR_FROM_FL_NBR            int NULL,
    TFR_FROM_SUP_NBR           int NULL,
    TFR_PLATE_CCYY             varchar(255) NULL,
    TFR_PLATE_NBR              varchar(255) NULL,
    TFR_PLATE_TYPE             varchar(255) NULL,
    TITLE_F                    varchar(10) NULL,
    TRL_FEE_INV_DT             datetime NULL,
    RALROREL_SPECIAL_TRK_IND   varchar(10) NULL,
    VEH_SRVC_TS                datetime NULL,
    VEH_USED_F                 varchar(10) NULL,
    WGT_INCRS_F                varchar(10) NULL,
    LESSEE_CUSTOMER            varchar(255) NULL,
    LATE_PEN_F                 varchar(10) NULL,
    LIEN_HOLDER                varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    CNTY_CREDIT_AMT            decimal(15,2) NULL,
    HORSE_POWER                int NULL,
    LUGGAGE_F                  varchar(10) NULL,
    VIN_OVERRIDE_F             varchar(10) NULL,
    LEASE_TYPE                 varchar(255) NULL,
    CNTY_PLATE_EXP_DT          datetime NULL,
    CNTY_STATE_CREDIT_AMT      decimal(15,2) NULL,
    CNTY_STATE_CREDIT_CON_AMT  decimal(15,2) NULL,
    CNTY_STATE_AMT             decimal(15,2) NULL,
    CNTY_FEE                   decimal(15,2) NULL,
    CALRARIO_SPTRUCK_F         varchar(10) NULL,
    PURCH_DT_WITHIN_SUP_EFF_MMYY varchar(255) NULL,
    REMANUFACTURE_F            varchar(10) NULL,
    WGT_GROUP_NBR              int NULL,
    CHRG_RPL_VEH_PER_IND       varchar(10) NULL,
    STKR_FEE_OVERRIDE_F        varchar(10) NULL,
    EXISTING_PLATE_F           varchar(10) NULL,
    EXISTING_PLATE_NBR         varchar(255) NULL,
    FOR_REPORTING              varchar(255) NULL,
    CHNG_SUP_EFF_DT_F          varchar(10) NULL,
    OFFICE_ID                  varchar(255) NULL,
    HVUT_TYPE                  varchar(255) NULL,
    PLATE_FEE_OVERRIDE_F       varchar(10) NULL,
    CAB_CARD_FEE_OVERRIDE_F    varchar(10) NULL,
    STKR_ASSIGN_F              varchar(10) NULL,
    CNTY_USE_TAX_EXEMPTION_F   varchar(10) NULL,
    TAX_ADJ_AMT                decimal(15,2) NULL,
    CNTY_CREDIT_CON_AMT        decimal(15,2) NULL,
    ORI_VEH_INSP_FEE_AMT       decimal(15,2) NULL,
    ORI_VEH_RINS_FEE_AMT       decimal(15,2) NULL,
    ORI_VEH_LATE_INSP_FEE_AMT  decimal(15,2) NULL,
    VEH_PARKING_FEE_AMT        decimal(15,2) NULL,
    VEH_INSP_FEE_AMT           decimal(15,2) NULL,
    VEH_RINS_FEE_AMT           decimal(15,2) NULL,
    VEH_LATE_INSP_FEE_AMT      decimal(15,2) NULL,
    VEH_INSP_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    VEH_RINS_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    VEH_LATE_INSP_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    MLG                        bigint NULL,
    MLG_TYPE_IND               varchar(10) NULL,
    COUNTY_CD                  varchar(255) NULL,
    HIGHWAY_DIST_CD            varchar(255) NULL,
    OPERATION_TYPE_CD          varchar(255) NULL,
    ACTUAL_MLG_VERIFIED_F      varchar(10) NULL,
    PERMIT_NUMBER              varchar(255) NULL,
    PERMIT_CREDIT_AMT          decimal(15,2) NULL,
    PERMIT_CREDIT_CON_AMT      decimal(15,2) NULL,
    PERMIT_ISSUE_DATE          datetime NULL,
    PORT_LOCATION              varchar(255) NULL,
    BADGE_NBR                  varchar(255) NULL,
    SECOND_PLATE_F             varchar(10) NULL,
    SECOND_PLATE_FEE_OVERRIDE_F varchar(10) NULL,
    PVT_DEALER_F               varchar(10) NULL,
    DEALER_NAME                varchar(255) NULL,
    DEALER_PLATE_STATE         varchar(255) NULL,
    PURCH_LOC                  varchar(255) NULL,
    HST_SALES_TYPE_IND         varchar(10) NULL,
    HST_NBR                    int NULL,
    HST_SELL_DEALER_NBR        int NULL,
    HST_SELL_DEALER_OVR_NBR    int NULL,
    HST_BUYER_DEALER_NBR       int NULL,
    HST_BUYER_DEALER_OVR_NBR   int NULL,
    HST_EXEMPTION_CD           varchar(255) NULL,
    CHRG_RPL_VEH_STKR_IND      varchar(10) NULL,
    TAXABLE_M                  decimal(15,2) NULL,
    CAB_CARD_COMMENT           varchar(255) NULL,
    SUP_TYPE_IND               varchar(10) NULL,
    SUP_STAT_IND               varchar(10) NULL,
    PLATE_NBR                  varchar(255) NULL,
    CAN                        int NULL,
    UID1                       int NULL,
    ORIG_ACCOUNT_NBR           int NULL,
    UNIT_NBR                   varchar(255) NULL,
    PLATE_TYPE_ID              varchar(255) NULL,
    EXT_CHKSUM_NBR             int NULL,
    EXT_PLATE_TYPE_IND         varchar(10) NULL,
    EFFECTIVE_DT               datetime NULL,
    FINE_DUE_DT                datetime NULL,
    MO_IN_SER_NBR              int NULL,
    LIC_ISSUE_DT               datetime NULL,
    PAYMENT_DT                 datetime NULL
);
GO
-- MCS_IR_COR_ORI_VEH_SUP: the columns of dbo.MCS_IR_VEH_SUP, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_VEH_SUP (
    COR_UID                    int NOT NULL,
    SRVC_TYPE_IND              varchar(10) NULL,
    TMP_AUTH_F                 varchar(10) NULL,
    TEMP_AUTH_FEE_OVERRIDE_F   varchar(10) NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     int NULL,
    FL_EXP_CCYY                int NULL,
    FL_EXP_MM                  int NULL,
    SUP_NBR                    int NULL,
    REG_ID                     int NULL,
    VEH_ID                     int NULL,
    SEQ_NBR                    int NULL,
    WAIVE_F                    varchar(10) NULL,
    PERSONALIZED_F             varchar(10) NULL,
    NEW_PLATE_F                varchar(10) NULL,
    TITLE_NBR                  varchar(255) NULL,
    PLATE_RETURN_F             varchar(10) NULL,
    CAB_CARD_RETURN_F          varchar(10) NULL,
    DEL_REASON_IND             varchar(10) NULL,
    DELETE_DT                  datetime NULL,
    MCS_COMMENT                varchar(4000) NULL,
    REFUND_IND                 varchar(10) NULL,
    NON_USE_F                  varchar(10) NULL,
    PLATE_RETURN_DT            datetime NULL,
    BASE_JUR_CREDIT_WAIVE_F    varchar(10) NULL,
    VEH_SUP_EFF_DT             datetime NULL,
    SRVC_TRANS_ID              int NULL,
    TMP_AUTH_DAYS_NBR          smallint NULL,
    VIN_ID                     varchar(255) NULL,
    ADM_F                      varchar(10) NULL,
    ADVALOREM_F                varchar(10) NULL,
    BACK_MONTH_Q               varchar(255) NULL,
    BACK_WEIGHT_Q              varchar(255) NULL,
    BCK_FEE_PENALTY_DT         datetime NULL,
    CAB_CARD_F                 varchar(10) NULL,
    CAB_CARD_PRINT_F           varchar(10) NULL,
    CHNG_OWNER_F               varchar(10) NULL,
    CITATION_F                 varchar(10) NULL,
    CNTY_PLATE_NBR             varchar(255) NULL,
    CNTY_PLATE_TYPE            varchar(255) NULL,
    CNTY_WGT                   int NULL,
    CALRARIO_F                 varchar(10) NULL,
    CALRARIO_TRL_F             varchar(10) NULL,
    CREATE_TS                  datetime NULL,
    CREATE_USERID              varchar(255) NULL,
    CREDIT_MM_NBR              int NULL,
    DISTINCTIVE_TAG_F          varchar(10) NULL,
    FED_VEH_USE_TAX_F          varchar(10) NULL,
    FEE_COMP_IND               varchar(10) NULL,
    INV_ASSIGN_F               varchar(10) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    MCO_F                      varchar(10) NULL,
    MCS150_F                   varchar(10) NULL,
    MFRM_PAY_ID                varchar(255) NULL,
    MFRM_UPDT_F                varchar(10) NULL,
    MORE_DOC_F                 varchar(10) NULL,
    NEW_STKR_F                 varchar(10) NULL,
    OLD_MFRM_PAY_ID            varchar(255) NULL,
    OTHER_DOC_F                varchar(10) NULL,
    OTHER_STATE_EXP_DT         datetime NULL,
    OTHER_STATE_PLATE_NBR      varchar(255) NULL,
    OVERRIDE_F                 varchar(10) NULL,
    REG_EXP_CCYYMM             varchar(255) NULL,
    REG_MONTH_Q                varchar(255) NULL,
    SAFE_F                     varchar(10) NULL,
    SALES_TAX_F                varchar(10) NULL,
    SHORT_TERM_LEASE_F         varchar(10) NULL,
    TFR_180_DAY_F              varchar(10) NULL,
    TFR_FROM_AC_NBR            int NULL,
    TFR_FROM_FL_CCYY           int NULL,
    TFR_FROM_FL_MM             int NULL,
    TFR_FROM_FL_NBR            int NULL,
    TFR_FROM_SUP_NBR           int NULL,
    TFR_PLATE_CCYY             varchar(255) NULL,
    TFR_PLATE_NBR              varchar(255) NULL,
    TFR_PLATE_TYPE             varchar(255) NULL,
    TITLE_F                    varchar(10) NULL,
    TRL_FEE_INV_DT             datetime NULL,
    RALROREL_SPECIAL_TRK_IND   varchar(10) NULL,
    VEH_SRVC_TS                datetime NULL,
    VEH_USED_F                 varchar(10) NULL,
    WGT_INCRS_F                varchar(10) NULL,
    LESSEE_CUSTOMER            varchar(255) NULL,
    LATE_PEN_F                 varchar(10) NULL,
    LIEN_HOLDER                varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    CNTY_CREDIT_AMT            decimal(15,2) NULL,
    HORSE_POWER                int NULL,
    LUGGAGE_F                  varchar(10) NULL,
    VIN_OVERRIDE_F             varchar(10) NULL,
    LEASE_TYPE                 varchar(255) NULL,
    CNTY_PLATE_EXP_DT          datetime NULL,
    CNTY_STATE_CREDIT_AMT      decimal(15,2) NULL,
    CNTY_STATE_CREDIT_CON_AMT  decimal(15,2) NULL,
    CNTY_STATE_AMT             decimal(15,2) NULL,
    CNTY_FEE                   decimal(15,2) NULL,
    CALRARIO_SPTRUCK_F         varchar(10) NULL,
    PURCH_DT_WITHIN_SUP_EFF_MMYY varchar(255) NULL,
    REMANUFACTURE_F            varchar(10) NULL,
    WGT_GROUP_NBR              int NULL,
    CHRG_RPL_VEH_PER_IND       varchar(10) NULL,
    STKR_FEE_OVERRIDE_F        varchar(10) NULL,
    EXISTING_PLATE_F           varchar(10) NULL,
    EXISTING_PLATE_NBR         varchar(255) NULL,
    FOR_REPORTING              varchar(255) NULL,
    CHNG_SUP_EFF_DT_F          varchar(10) NULL,
    OFFICE_ID                  varchar(255) NULL,
    HVUT_TYPE                  varchar(255) NULL,
    PLATE_FEE_OVERRIDE_F       varchar(10) NULL,
    CAB_CARD_FEE_OVERRIDE_F    varchar(10) NULL,
    STKR_ASSIGN_F              varchar(10) NULL,
    CNTY_USE_TAX_EXEMPTION_F   varchar(10) NULL,
    TAX_ADJ_AMT                decimal(15,2) NULL,
    CNTY_CREDIT_CON_AMT        decimal(15,2) NULL,
    ORI_VEH_INSP_FEE_AMT       decimal(15,2) NULL,
    ORI_VEH_RINS_FEE_AMT       decimal(15,2) NULL,
    ORI_VEH_LATE_INSP_FEE_AMT  decimal(15,2) NULL,
    VEH_PARKING_FEE_AMT        decimal(15,2) NULL,
    VEH_INSP_FEE_AMT           decimal(15,2) NULL,
    VEH_RINS_FEE_AMT           decimal(15,2) NULL,
    VEH_LATE_INSP_FEE_AMT      decimal(15,2) NULL,
    VEH_INSP_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    VEH_RINS_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    VEH_LATE_INSP_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    MLG                        bigint NULL,
    MLG_TYPE_IND               varchar(10) NULL,
    COUNTY_CD                  varchar(255) NULL,
    HIGHWAY_DIST_CD            varchar(255) NULL,
    OPERATION_TYPE_CD          varchar(255) NULL,
    ACTUAL_MLG_VERIFIED_F      varchar(10) NULL,
    PERMIT_NUMBER              varchar(255) NULL,
    PERMIT_CREDIT_AMT          decimal(15,2) NULL,
    PERMIT_CREDIT_CON_AMT      decimal(15,2) NULL,
    PERMIT_ISSUE_DATE          datetime NULL,
    PORT_LOCATION              varchar(255) NULL,
    BADGE_NBR                  varchar(255) NULL,
    SECOND_PLATE_F             varchar(10) NULL,
    SECOND_PLATE_FEE_OVERRIDE_F varchar(10) NULL,
    PVT_DEALER_F               varchar(10) NULL,
    DEALER_NAME                varchar(255) NULL,
    DEALER_PLATE_STATE         varchar(255) NULL,
    PURCH_LOC                  varchar(255) NULL,
    HST_SALES_TYPE_IND         varchar(10) NULL,
    HST_NBR                    int NULL,
    HST_SELL_DEALER_NBR        int NULL,
    HST_SELL_DEALER_OVR_NBR    int NULL,
    HST_BUYER_DEALER_NBR       int NULL,
    HST_BUYER_DEALER_OVR_NBR   int NULL,
    HST_EXEMPTION_CD           varchar(255) NULL,
    CHRG_RPL_VEH_STKR_IND      varchar(10) NULL,
    TAXABLE_M                  decimal(15,2) NULL,
    CAB_CARD_COMMENT           varchar(255) NULL,
    SUP_TYPE_IND               varchar(10) NULL,
    SUP_STAT_IND               varchar(10) NULL,
    PLATE_NBR                  varchar(255) NULL,
    CAN                        int NULL,
    UID1                       int NULL,
    ORIG_ACCOUNT_NBR           int NULL,
    UNIT_NBR                   varchar(255) NULL,
    PLATE_TYPE_ID              varchar(255) NULL,
    EXT_CHKSUM_NBR             int NULL,
    EXT_PLATE_TYPE_IND         varchar(10) NULL,
    EFFECTIVE_DT               datetime NULL,
    FINE_DUE_DT                datetime NULL,
    MO_IN_SER_NBR              int NULL,
    LIC_ISSUE_DT               datetime NULL,
    PAYMENT_DT                 datetime NULL
);
GO
-- MCS_IR_COR_VEH: the columns of dbo.MCS_IR_VEH, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_VEH (
    COR_UID                    int NOT NULL,
    VEH_ID                     int NULL,
    VIN_ID                     varchar(255) NULL,
    MODEL_CCYY                 varchar(10) NULL,
    AXLES                      int NULL,
    COMBINED_AXLES             int NULL,
    SEATS                      int NULL,
    UNLADEN_WGT                int NULL,
    COLOR                      varchar(255) NULL,
    MODEL_MAKE_IND             varchar(255) NULL,
    FUEL_TYPE_IND              varchar(255) NULL,
    BODY_STYLE_IND             varchar(255) NULL,
    VEH_SRVC_TS                datetime NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    SEQ_NBR                    int NULL,
    SHARED_F                   varchar(255) NULL,
    PHX_VEH_ID                 int NULL,
    CYLINDERS_N                int NULL,
    MODEL_MAKE_OTHER_DESC      varchar(255) NULL,
    LCS_VEHICLE_STATUS         varchar(255) NULL,
    MODEL_MODEL_IND            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    LCS_BODY_TYPE              varchar(255) NULL,
    NADA_IND                   varchar(255) NULL,
    WHEELBASE                  varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LCS_VEHICLE_BRAND          varchar(255) NULL
);
GO
-- MCS_IR_COR_ORI_VEH: the columns of dbo.MCS_IR_VEH, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_VEH (
    COR_UID                    int NOT NULL,
    VEH_ID                     int NULL,
    VIN_ID                     varchar(255) NULL,
    MODEL_CCYY                 varchar(10) NULL,
    AXLES                      int NULL,
    COMBINED_AXLES             int NULL,
    SEATS                      int NULL,
    UNLADEN_WGT                int NULL,
    COLOR                      varchar(255) NULL,
    MODEL_MAKE_IND             varchar(255) NULL,
    FUEL_TYPE_IND              varchar(255) NULL,
    BODY_STYLE_IND             varchar(255) NULL,
    VEH_SRVC_TS                datetime NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    SEQ_NBR                    int NULL,
    SHARED_F                   varchar(255) NULL,
    PHX_VEH_ID                 int NULL,
    CYLINDERS_N                int NULL,
    MODEL_MAKE_OTHER_DESC      varchar(255) NULL,
    LCS_VEHICLE_STATUS         varchar(255) NULL,
    MODEL_MODEL_IND            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    LCS_BODY_TYPE              varchar(255) NULL,
    NADA_IND                   varchar(255) NULL,
    WHEELBASE                  varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LCS_VEHICLE_BRAND          varchar(255) NULL
);
GO
-- MCS_IR_COR_REG: the columns of dbo.MCS_IR_REG, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_REG (
    COR_UID                    int NOT NULL,
    REG_ID                     int NULL,
    VEH_ID                     int NULL,
    FL_EXP_CCYY                int NULL,
    FL_EXP_MM                  int NULL,
    PLATE_TYPE                 varchar(255) NULL,
    PLATE_CCYY                 varchar(255) NULL,
    REG_STATUS_CD              varchar(255) NULL,
    STKR_TYPE                  varchar(255) NULL,
    CC_PERMANENT_F             varchar(255) NULL,
    STKR_CCYY                  varchar(255) NULL,
    GROSS_WGT_LBS              int NULL,
    LEGAL_WGT                  int NULL,
    OWNER_NAME                 varchar(255) NULL,
    TITLE_JUR                  varchar(255) NULL,
    PURCH_M_USD                decimal(18,2) NULL,
    LCS_PLATE_STATUS           varchar(255) NULL,
    FACTORY_M                  decimal(18,2) NULL,
    TIN                        int NULL,
    TIN_TYPE                   varchar(255) NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     int NULL,
    SUP_NBR                    int NULL,
    UNIT_NBR                   varchar(255) NULL,
    PLATE_NBR                  varchar(255) NULL,
    STKR_NBR                   varchar(255) NULL,
    TMP_AUTH_NBR               varchar(255) NULL,
    WGT_GROUP_NBR              varchar(255) NULL,
    TITLE_NBR                  varchar(255) NULL,
    USDOT_NBR                  varchar(255) NULL,
    REG_ISSUE_DT               datetime NULL,
    REG_EFF_DT                 datetime NULL,
    TMP_AUTH_ISSUE_DT          datetime NULL,
    TMP_AUTH_EFF_DT            datetime NULL,
    TMP_AUTH_EXP_DT            datetime NULL,
    PURCH_DT                   datetime NULL,
    FIRST_OPERATED_DT          datetime NULL,
    OUT_OF_STATE_DT            datetime NULL,
    DEALER_DT                  datetime NULL,
    LEASE_DT                   datetime NULL,
    CAB_CARD_ISSUE_DT          datetime NULL,
    SHIPMENT_DT                datetime NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    TRL_LST_FEE_CCYY           varchar(255) NULL,
    INS_COMPANY_NAME           varchar(255) NULL,
    INS_POLICY_NBR             varchar(255) NULL,
    INS_EXP_DT                 datetime NULL,
    NAIC_NO                    varchar(255) NULL,
    MCSIP_LEVEL                varchar(255) NULL,
    RG03_ERROR_CODE            varchar(255) NULL,
    LESSOR_CVOR                varchar(255) NULL,
    PERMIT_ISSUE_DT            datetime NULL,
    STICKER_ISSUE_DT           datetime NULL,
    PURCH_M_CAD                varchar(255) NULL,
    LEGACY_PLATE_STATUS        varchar(255) NULL,
    GROSS_WGT_KGS              varchar(255) NULL,
    CAB_CARD_NBR               varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    IFTA_ACCT_NBR              varchar(255) NULL,
    OVERWEIGHT_F               varchar(255) NULL,
    TRANSFERABLE_REG_F         varchar(255) NULL,
    TITLE_DOC_TYPE             varchar(255) NULL,
    BATCH_NBR                  varchar(255) NULL,
    TRANSACTION_TIME           varchar(255) NULL,
    LEGACY_TITLE_IND           varchar(255) NULL,
    OWNER_CUST_NBR             varchar(255) NULL,
    COMP_OWN_IND               varchar(255) NULL,
    REG_STATUS_DT              datetime NULL,
    RESTRICTED_PLATE_TYPE      varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LEGACY_SRVC_TRANS_ID       varchar(255) NULL,
    LEGACY_OWNER_CUST_ID       varchar(255) NULL,
    LEGACY_RGSTRNT_IND         varchar(255) NULL,
    CVIEW_CHECK_DT             datetime NULL,
    CVIEW_ERROR                varchar(255) NULL,
    SPL_PMT_F                  varchar(255) NULL,
    OWNER_PHONE                varchar(255) NULL,
    MSRP_M                     decimal(18,2) NULL,
    VEH_VERIFIED_DATE          varchar(255) NULL,
    PORT_LOCATION              varchar(255) NULL,
    BADGE_NBR                  varchar(255) NULL,
    VICN_NBR                   varchar(255) NULL,
    SSC_NBR                    varchar(255) NULL,
    MV1                        varchar(255) NULL,
    MV2                        varchar(255) NULL,
    SSC_DT                     datetime NULL,
    MV_ISSUE_DT                datetime NULL,
    OWNER_DBA_NAME             varchar(255) NULL,
    OWNER_RIN                  varchar(255) NULL,
    PROPERTY_TAX_OWNER         varchar(255) NULL,
    PROPERTY_TAX_TIN           varchar(255) NULL,
    PMCVI                      varchar(255) NULL,
    PMCVI_DT                   datetime NULL
);
GO
-- MCS_IR_COR_ORI_REG: the columns of dbo.MCS_IR_REG, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_REG (
    COR_UID                    int NOT NULL,
    REG_ID                     int NULL,
    VEH_ID                     int NULL,
    FL_EXP_CCYY                int NULL,
    FL_EXP_MM                  int NULL,
    PLATE_TYPE                 varchar(255) NULL,
    PLATE_CCYY                 varchar(255) NULL,
    REG_STATUS_CD              varchar(255) NULL,
    STKR_TYPE                  varchar(255) NULL,
    CC_PERMANENT_F             varchar(255) NULL,
    STKR_CCYY                  varchar(255) NULL,
    GROSS_WGT_LBS              int NULL,
    LEGAL_WGT                  int NULL,
    OWNER_NAME                 varchar(255) NULL,
    TITLE_JUR                  varchar(255) NULL,
    PURCH_M_USD                decimal(18,2) NULL,
    LCS_PLATE_STATUS           varchar(255) NULL,
    FACTORY_M                  decimal(18,2) NULL,
    TIN                        int NULL,
    TIN_TYPE                   varchar(255) NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     int NULL,
    SUP_NBR                    int NULL,
    UNIT_NBR                   varchar(255) NULL,
    PLATE_NBR                  varchar(255) NULL,
    STKR_NBR                   varchar(255) NULL,
    TMP_AUTH_NBR               varchar(255) NULL,
    WGT_GROUP_NBR              varchar(255) NULL,
    TITLE_NBR                  varchar(255) NULL,
    USDOT_NBR                  varchar(255) NULL,
    REG_ISSUE_DT               datetime NULL,
    REG_EFF_DT                 datetime NULL,
    TMP_AUTH_ISSUE_DT          datetime NULL,
    TMP_AUTH_EFF_DT            datetime NULL,
    TMP_AUTH_EXP_DT            datetime NULL,
    PURCH_DT                   datetime NULL,
    FIRST_OPERATED_DT          datetime NULL,
    OUT_OF_STATE_DT            datetime NULL,
    DEALER_DT                  datetime NULL,
    LEASE_DT                   datetime NULL,
    CAB_CARD_ISSUE_DT          datetime NULL,
    SHIPMENT_DT                datetime NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    TRL_LST_FEE_CCYY           varchar(255) NULL,
    INS_COMPANY_NAME           varchar(255) NULL,
    INS_POLICY_NBR             varchar(255) NULL,
    INS_EXP_DT                 datetime NULL,
    NAIC_NO                    varchar(255) NULL,
    MCSIP_LEVEL                varchar(255) NULL,
    RG03_ERROR_CODE            varchar(255) NULL,
    LESSOR_CVOR                varchar(255) NULL,
    PERMIT_ISSUE_DT            datetime NULL,
    STICKER_ISSUE_DT           datetime NULL,
    PURCH_M_CAD                varchar(255) NULL,
    LEGACY_PLATE_STATUS        varchar(255) NULL,
    GROSS_WGT_KGS              varchar(255) NULL,
    CAB_CARD_NBR               varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    IFTA_ACCT_NBR              varchar(255) NULL,
    OVERWEIGHT_F               varchar(255) NULL,
    TRANSFERABLE_REG_F         varchar(255) NULL,
    TITLE_DOC_TYPE             varchar(255) NULL,
    BATCH_NBR                  varchar(255) NULL,
    TRANSACTION_TIME           varchar(255) NULL,
    LEGACY_TITLE_IND           varchar(255) NULL,
    OWNER_CUST_NBR             varchar(255) NULL,
    COMP_OWN_IND               varchar(255) NULL,
    REG_STATUS_DT              datetime NULL,
    RESTRICTED_PLATE_TYPE      varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LEGACY_SRVC_TRANS_ID       varchar(255) NULL,
    LEGACY_OWNER_CUST_ID       varchar(255) NULL,
    LEGACY_RGSTRNT_IND         varchar(255) NULL,
    CVIEW_CHECK_DT             datetime NULL,
    CVIEW_ERROR                varchar(255) NULL,
    SPL_PMT_F                  varchar(255) NULL,
    OWNER_PHONE                varchar(255) NULL,
    MSRP_M                     decimal(18,2) NULL,
    VEH_VERIFIED_DATE          varchar(255) NULL,
    PORT_LOCATION              varchar(255) NULL,
    BADGE_NBR                  varchar(255) NULL,
    VICN_NBR                   varchar(255) NULL,
    SSC_NBR                    varchar(255) NULL,
    MV1                        varchar(255) NULL,
    MV2                        varchar(255) NULL,
    SSC_DT                     datetime NULL,
    MV_ISSUE_DT                datetime NULL,
    OWNER_DBA_NAME             varchar(255) NULL,
    OWNER_RIN                  varchar(255) NULL,
    PROPERTY_TAX_OWNER         varchar(255) NULL,
    PROPERTY_TAX_TIN           varchar(255) NULL,
    PMCVI                      varchar(255) NULL,
    PMCVI_DT                   datetime NULL
);
GO
-- MCS_IR_COR_MLG: the columns of dbo.MCS_IR_MLG, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_MLG (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    JUR                        varchar(2) NULL,
    MLG                        bigint NULL,
    MLG_PERCENT                decimal(9,5) NULL,
    MLG_PLAN_F                 varchar(1) NULL,
    MLG_EFF_CCYY               smallint NULL,
    MLG_EFF_MM                 smallint NULL,
    SUP_NBR                    smallint NULL,
    MLG_TYPE_IND               varchar(2) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(30) NULL,
    OFFICE_ID                  varchar(10) NULL,
    WORKSTATION_ID             varchar(50) NULL
);
GO
-- MCS_IR_COR_ORI_MLG: the columns of dbo.MCS_IR_MLG, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_MLG (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    JUR                        varchar(2) NULL,
    MLG                        bigint NULL,
    MLG_PERCENT                decimal(9,5) NULL,
    MLG_PLAN_F                 varchar(1) NULL,
    MLG_EFF_CCYY               smallint NULL,
    MLG_EFF_MM                 smallint NULL,
    SUP_NBR                    smallint NULL,
    MLG_TYPE_IND               varchar(2) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(30) NULL,
    OFFICE_ID                  varchar(10) NULL,
    WORKSTATION_ID             varchar(50) NULL
);
GO
-- MCS_IR_COR_WGT: the columns of dbo.MCS_IR_WGT, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_WGT (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    WGT_GROUP_NBR              int NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    JUR                        varchar(2) NULL,
    WGT_LBS                    int NULL,
    OLD_WGT_LBS                int NULL,
    WGT_KGS                    int NULL,
    OLD_WGT_KGS                int NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(30) NULL,
    OFFICE_ID                  varchar(10) NULL,
    WORKSTATION_ID             varchar(50) NULL
);
GO
-- MCS_IR_COR_ORI_WGT: the columns of dbo.MCS_IR_WGT, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_WGT (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    WGT_GROUP_NBR              int NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    JUR                        varchar(2) NULL,
    WGT_LBS                    int NULL,
    OLD_WGT_LBS                int NULL,
    WGT_KGS                    int NULL,
    OLD_WGT_KGS                int NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(30) NULL,
    OFFICE_ID                  varchar(10) NULL,
    WORKSTATION_ID             varchar(50) NULL
);
GO
-- MCS_IR_COR_WGT_GROUP: the columns of dbo.MCS_IR_WGT_GROUP, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_WGT_GROUP (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    WGT_GROUP_NBR              int NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    MAX_GROSS_WGT_LBS          int NULL,
    OLD_MAX_GROSS_WGT_LBS      int NULL,
    MAX_GROSS_WGT_KGS          int NULL,
    OLD_MAX_GROSS_WGT_KGS      int NULL,
    SUP_NBR                    smallint NULL,
    WGT_GROUP_TYPE_IND         varchar(10) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(30) NULL,
    OFFICE_ID                  varchar(10) NULL,
    WORKSTATION_ID             varchar(50) NULL
);
GO
-- MCS_IR_COR_ORI_WGT_GROUP: the columns of dbo.MCS_IR_WGT_GROUP, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_WGT_GROUP (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    WGT_GROUP_NBR              int NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    MAX_GROSS_WGT_LBS          int NULL,
    OLD_MAX_GROSS_WGT_LBS      int NULL,
    MAX_GROSS_WGT_KGS          int NULL,
    OLD_MAX_GROSS_WGT_KGS      int NULL,
    SUP_NBR                    smallint NULL,
    WGT_GROUP_TYPE_IND         varchar(10) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(30) NULL,
    OFFICE_ID                  varchar(10) NULL,
    WORKSTATION_ID             varchar(50) NULL
);
GO
-- MCS_IR_COR_VEH_FEE: the columns its DAO writes
CREATE TABLE dbo.MCS_IR_COR_VEH_FEE (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     int NULL,
    FL_EXP_CCYY                int NULL,
    FL_EXP_MM                  int NULL,
    SUP_NBR                    int NULL,
    VEH_ID                     int NULL,
    JUR                        varchar(2) NULL,
    IRP_FEE_M                  decimal(18,2) NULL,
    IRP_FEE_2ND_M              decimal(18,2) NULL,
    VEH_FULL_M                 decimal(18,2) NULL,
    CREDIT_M                   decimal(18,2) NULL,
    EXCESS_CREDIT_M            decimal(18,2) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(50) NULL,
    OFFICE_ID                  varchar(255) NULL,
    TAX_FEE_M                  decimal(18,2) NULL,
    TAX_CREDIT_M               decimal(18,2) NULL,
    WORKSTATION_ID             varchar(50) NULL,
    ADVALOREM_TAX_M            decimal(18,2) NULL,
    BASE_EXTRA_M               decimal(18,2) NULL,
    BASE_M                     decimal(18,2) NULL,
    PERMIT_CRD_FEE_M           decimal(18,2) NULL,
    PERMIT_FEE_M               decimal(18,2) NULL,
    TRAILER_FEE_F              varchar(255) NULL
);
GO
-- MCS_IR_COR_ORI_VEH_FEE: the columns its DAO writes
CREATE TABLE dbo.MCS_IR_COR_ORI_VEH_FEE (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     int NULL,
    FL_EXP_CCYY                int NULL,
    FL_EXP_MM                  int NULL,
    SUP_NBR                    int NULL,
    VEH_ID                     int NULL,
    JUR                        varchar(2) NULL,
    IRP_FEE_M                  decimal(18,2) NULL,
    IRP_FEE_2ND_M              decimal(18,2) NULL,
    VEH_FULL_M                 decimal(18,2) NULL,
    CREDIT_M                   decimal(18,2) NULL,
    EXCESS_CREDIT_M            decimal(18,2) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(50) NULL,
    OFFICE_ID                  varchar(255) NULL,
    TAX_FEE_M                  decimal(18,2) NULL,
    TAX_CREDIT_M               decimal(18,2) NULL,
    WORKSTATION_ID             varchar(50) NULL,
    ADVALOREM_TAX_M            decimal(18,2) NULL,
    BASE_EXTRA_M               decimal(18,2) NULL,
    BASE_M                     decimal(18,2) NULL,
    PERMIT_CRD_FEE_M           decimal(18,2) NULL,
    PERMIT_FEE_M               decimal(18,2) NULL,
    TRAILER_FEE_F              varchar(255) NULL
);
GO
-- MCS_IR_COR_SUP_FEE: the columns of dbo.MCS_IR_SUP_FEE, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_SUP_FEE (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    ADM_FEE_TYPE               varchar(255) NULL,
    WAIVE_F                    varchar(255) NULL,
    ADM_FEE_M                  decimal(18,2) NULL,
    LAST_UPD_TS                datetime NULL,
    ORI_FEE_M                  decimal(18,2) NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL
);
GO
-- MCS_IR_COR_VEH_SUP_FEE: the columns of dbo.MCS_IR_VEH_SUP_FEE, and COR_UID, ORI_FEE_M
CREATE TABLE dbo.MCS_IR_COR_VEH_SUP_FEE (
    COR_UID                    int NOT NULL,
    ADM_FEE_M                  decimal(18,2) NULL,
    VEH_ID                     int NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    ADM_FEE_TYPE               varchar(255) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    ORI_FEES_M                 decimal(18,2) NULL,
    WAIVE_F                    varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    ORI_FEE_M                  decimal(18,2) NULL
);
GO
-- MCS_IR_COR_ORI_VEH_SUP_FEE: the columns of dbo.MCS_IR_VEH_SUP_FEE, and COR_UID, ORI_FEE_M
CREATE TABLE dbo.MCS_IR_COR_ORI_VEH_SUP_FEE (
    COR_UID                    int NOT NULL,
    ADM_FEE_M                  decimal(18,2) NULL,
    VEH_ID                     int NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    ADM_FEE_TYPE               varchar(255) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    ORI_FEES_M                 decimal(18,2) NULL,
    WAIVE_F                    varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    ORI_FEE_M                  decimal(18,2) NULL
);
GO
-- MCS_IR_COR_ORI_VEH_SUP_FEE_EOU: the columns of dbo.MCS_IR_VEH_SUP_FEE, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_VEH_SUP_FEE_EOU (
    COR_UID                    int NOT NULL,
    ADM_FEE_M                  decimal(18,2) NULL,
    VEH_ID                     int NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    ADM_FEE_TYPE               varchar(255) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    ORI_FEES_M                 decimal(18,2) NULL,
    WAIVE_F                    varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL
);
GO
-- MCS_IR_COR_VEH_SPECIAL_FEES: the columns of dbo.MCS_IR_VEH_SPECIAL_FEES, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_VEH_SPECIAL_FEES (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    VEH_ID                     int NULL,
    JUR                        varchar(255) NULL,
    FEE_TYPE                   varchar(255) NULL,
    IRP_FEE_M                  decimal(18,2) NULL,
    CREDIT_M                   decimal(18,2) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL
);
GO
-- MCS_IR_COR_ORI_VEH_SPECIAL_FEES: the columns of dbo.MCS_IR_VEH_SPECIAL_FEES, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_VEH_SPECIAL_FEES (
    COR_UID                    int NOT NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    VEH_ID                     int NULL,
    JUR                        varchar(255) NULL,
    FEE_TYPE                   varchar(255) NULL,
    IRP_FEE_M                  decimal(18,2) NULL,
    CREDIT_M                   decimal(18,2) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL
);
GO
-- MCS_IR_COR_BASE_VEH_FEES: the columns of dbo.MCS_IR_BASE_VEH_FEES, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_BASE_VEH_FEES (
    COR_UID                    int NOT NULL,
    CMV_FEE                    float NULL,
    CLEAR_AIR_CR_M             float NULL,
    ACCOUNT_NBR                varchar(255) NULL,
    FL_NBR                     varchar(255) NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    varchar(255) NULL,
    VEH_ID                     int NULL,
    BASE_M                     decimal(18,2) NULL,
    WEIGHT_FEE_M               decimal(18,2) NULL,
    WEIGHT_CREDIT_M            decimal(18,2) NULL,
    CMV_CREDIT_M               decimal(18,2) NULL,
    DHBTF_EMM_CR_M             varchar(255) NULL,
    DHBTF_EMM_M                varchar(255) NULL,
    DHBTF_REG_CR_M             varchar(255) NULL,
    DHBTF_REG_M                varchar(255) NULL,
    MTA_DIESEL_CR_M            varchar(255) NULL,
    MTA_CR_M                   varchar(255) NULL,
    EQUAL_HWY_FEE_M            decimal(18,2) NULL,
    BASE_CNTY_REG_M            decimal(18,2) NULL,
    BASE_CREDIT_M              decimal(18,2) NULL,
    EQUAL_HWY_FEE_CREDIT_M     decimal(18,2) NULL,
    BASE_CNTY_REG_CREDIT_M     decimal(18,2) NULL,
    BASE_CNTY_EXCESS_CREDIT_M  decimal(18,2) NULL,
    BASE_EXTRA_M               decimal(18,2) NULL,
    TAG_CREDIT_FEE_M           decimal(18,2) NULL,
    LAST_UPD_TS                datetime NULL,
    LIGHT_VEH_FEE_M            float NULL,
    LIGHT_VEH_CREDIT_M         float NULL,
    ADVALOREM_TAX_M            decimal(18,2) NULL,
    PERMIT_CREDIT_FEE_M        decimal(18,2) NULL,
    IRP_FEE_2ND_M              decimal(18,2) NULL,
    TRAILER_FEE_F              varchar(255) NULL,
    AGE_CREDIT_M               float NULL,
    AGE_FEE_M                  float NULL,
    WEIGHT_EXCESS_CREDIT_M     decimal(18,2) NULL,
    HYBRID_FEE_M               float NULL,
    HYBRID_CREDIT_M            float NULL,
    ELECTRIC_FEE_M             float NULL,
    ELECTRIC_CREDIT_M          float NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL
);
GO
-- MCS_IR_COR_ORI_BASE_VEH_FEES: the columns of dbo.MCS_IR_BASE_VEH_FEES, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_ORI_BASE_VEH_FEES (
    COR_UID                    int NOT NULL,
    CMV_FEE                    float NULL,
    CLEAR_AIR_CR_M             float NULL,
    ACCOUNT_NBR                varchar(255) NULL,
    FL_NBR                     varchar(255) NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    varchar(255) NULL,
    VEH_ID                     int NULL,
    BASE_M                     decimal(18,2) NULL,
    WEIGHT_FEE_M               decimal(18,2) NULL,
    WEIGHT_CREDIT_M            decimal(18,2) NULL,
    CMV_CREDIT_M               decimal(18,2) NULL,
    DHBTF_EMM_CR_M             varchar(255) NULL,
    DHBTF_EMM_M                varchar(255) NULL,
    DHBTF_REG_CR_M             varchar(255) NULL,
    DHBTF_REG_M                varchar(255) NULL,
    MTA_DIESEL_CR_M            varchar(255) NULL,
    MTA_CR_M                   varchar(255) NULL,
    EQUAL_HWY_FEE_M            decimal(18,2) NULL,
    BASE_CNTY_REG_M            decimal(18,2) NULL,
    BASE_CREDIT_M              decimal(18,2) NULL,
    EQUAL_HWY_FEE_CREDIT_M     decimal(18,2) NULL,
    BASE_CNTY_REG_CREDIT_M     decimal(18,2) NULL,
    BASE_CNTY_EXCESS_CREDIT_M  decimal(18,2) NULL,
    BASE_EXTRA_M               decimal(18,2) NULL,
    TAG_CREDIT_FEE_M           decimal(18,2) NULL,
    LAST_UPD_TS                datetime NULL,
    LIGHT_VEH_FEE_M            float NULL,
    LIGHT_VEH_CREDIT_M         float NULL,
    ADVALOREM_TAX_M            decimal(18,2) NULL,
    PERMIT_CREDIT_FEE_M        decimal(18,2) NULL,
    IRP_FEE_2ND_M              decimal(18,2) NULL,
    TRAILER_FEE_F              varchar(255) NULL,
    AGE_CREDIT_M               float NULL,
    AGE_FEE_M                  float NULL,
    WEIGHT_EXCESS_CREDIT_M     decimal(18,2) NULL,
    HYBRID_FEE_M               float NULL,
    HYBRID_CREDIT_M            float NULL,
    ELECTRIC_FEE_M             float NULL,
    ELECTRIC_CREDIT_M          float NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL
);
GO
-- MCS_IR_COR_VEH_PMT_CREDIT: the columns of dbo.MCS_IR_VEH_PMT_CREDIT, and COR_UID
CREATE TABLE dbo.MCS_IR_COR_VEH_PMT_CREDIT (
    COR_UID                    int NOT NULL,
    PERMIT_CREDIT_CON_AMT      decimal(18,2) NULL,
    PERMIT_NUMBER              varchar(255) NULL,
    PERMIT_CREDIT_AMT          decimal(18,2) NULL,
    ACCOUNT_NBR                int NULL,
    FL_NBR                     smallint NULL,
    FL_EXP_CCYY                smallint NULL,
    FL_EXP_MM                  smallint NULL,
    SUP_NBR                    smallint NULL,
    VEH_ID                     int NULL,
    REG_ID                     int NULL,
    PERMIT_ISSUE_DATE          datetime NULL,
    WORKSTATION_ID             varchar(255) NULL,
    CREATE_TS                  datetime NULL,
    CREATE_USERID              varchar(255) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL
);
GO

-- Notices sent about a fleet's vehicles (015 FleetDaoSql: INSERT_MCS_NOTIFICATION_DETAILS writes them; the correction's
-- vehicle search asks getListOfUnVerifiedPermanentVehicle, which joins them to the registrations).
CREATE TABLE dbo.MCS_NOTIFICATION_DETAILS (
    NOTIFICATION_ID   int          NOT NULL PRIMARY KEY,
    NOTIFICATION_TYPE varchar(20)  NULL,
    NOTIFICATION_DATE datetime     NULL,
    ACCOUNT_NBR       int          NULL,
    FL_NBR            smallint     NULL,
    FL_EXP_CCYY       smallint     NULL,
    FL_EXP_MM         smallint     NULL,
    SUP_NBR           smallint     NULL,
    VEH_ID            int          NULL,
    VIN_ID            varchar(30)  NULL,
    CREATE_TS         datetime     NULL,
    CREATE_USERID     varchar(30)  NULL,
    WORKSTATION_ID    varchar(50)  NULL,
    SUPPORT_USERID    varchar(30)  NULL,
    OFFICE_ID         varchar(10)  NULL
);
GO
-- MCS_IR_USDOT_ADDR_CHANGE: a vehicle's changed safety (USDOT) address on a supplement, keyed by account, fleet,
-- expiry, supplement and USDOT number; columns as UsdotAddrChangeDaoSql reads and writes them, types from
-- UsdotAddrChangeDto (created by no script; the correction's save reads it for the corrected vehicle).
CREATE TABLE dbo.MCS_IR_USDOT_ADDR_CHANGE (
    ACCOUNT_NBR                int NOT NULL,
    FL_NBR                     smallint NOT NULL,
    FL_EXP_CCYY                smallint NOT NULL,
    FL_EXP_MM                  smallint NOT NULL,
    SUP_NBR                    smallint NOT NULL,
    USDOT_NBR                  int NOT NULL,
    ADDR_LINE_1                varchar(255) NULL,
    ADDR_LINE_2                varchar(255) NULL,
    CITY                       varchar(255) NULL,
    CITY_CD                    varchar(255) NULL,
    CNTY                       varchar(255) NULL,
    CNTY_CD                    varchar(255) NULL,
    JUR                        varchar(255) NULL,
    ZIP                        varchar(255) NULL,
    COUNTRY                    varchar(255) NULL,
    OFFICE_ID                  varchar(255) NULL,
    WORKSTATION_ID             varchar(255) NULL,
    LAST_UPD_TS                datetime NULL,
    LAST_UPD_USERID            varchar(255) NULL
);
GO

-- MCS_IR_AUDIT_FEE_ADJUSTMENT: an audit's fee adjustments of a supplement, one a reason and jurisdiction (McsIrAuditFeeAdjustmentDaoSql; the
-- correction's payment confirm reads them)
CREATE TABLE dbo.MCS_IR_AUDIT_FEE_ADJUSTMENT (
    ACCOUNT_NBR       int NOT NULL,
    FL_NBR            smallint NOT NULL,
    FL_EXP_CCYY       smallint NOT NULL,
    FL_EXP_MM         smallint NOT NULL,
    SUP_NBR           smallint NOT NULL,
    ADJUSTMENT_REASON varchar(10) NOT NULL,
    JUR               varchar(10) NOT NULL,
    COMMENT1          varchar(4000) NULL,
    FEE_DUE_M         decimal(18,2) NULL,
    INVOICE_DT        datetime NULL,
    INVOICE_NBR       int NULL,
    MLG               int NULL,
    MLG_PERCENT       decimal(18,4) NULL,
    CREATE_TS         datetime NULL,
    CREATE_USERID     varchar(30) NULL,
    LAST_UPD_TS       datetime NULL,
    LAST_UPD_USERID   varchar(30) NULL,
    OFFICE_ID         varchar(10) NULL,
    WORKSTATION_ID    varchar(50) NULL
);
GO

-- An audit's fee actions and its audited jurisdictions as the auditors' results give them (015 McsIrAuditfeesDaoSql,
-- McsIrAuditjurisdictionsDaoSql; types from McsIrAuditfeesDto, McsIrAuditjurisdictionsDto): the transmittal reports the
-- jurisdictions of the audits whose CLOSED fee action was released in its period.
CREATE TABLE dbo.MCS_IR_AUDITFEES (
    ID                 int NOT NULL PRIMARY KEY,
    AUDITID            int NULL,
    AUDITACTION        varchar(10) NULL,
    ARRIVALDATE        datetime NULL,
    BACKEDOUTIND       int NULL,
    CDNFEE             decimal(13,2) NULL,
    CDNINTEREST        decimal(13,2) NULL,
    CDNNCC             decimal(13,2) NULL,
    CDNPENALTY         decimal(13,2) NULL,
    CDNREFUND          decimal(13,2) NULL,
    CDNREFUNDDATE      datetime NULL,
    CDNREFUNDOFFICE    varchar(10) NULL,
    CDNREFUNDOPERATOR  varchar(30) NULL,
    CDNREFUNDSTATUS    varchar(10) NULL,
    CDNSMALLBALANCE    decimal(13,2) NULL,
    CDNTAX             decimal(13,2) NULL,
    DUPLICATEREFUNDIND int NULL,
    LASTCHANGEDATE     datetime NULL,
    MOFUPLOADDATE      datetime NULL,
    REGID              int NULL,
    RELATEDFEEID       int NULL,
    RELEASEDATE        datetime NULL,
    REOPENREASON       varchar(255) NULL,
    RIN                varchar(20) NULL,
    USFEE              decimal(13,2) NULL,
    USINTEREST         decimal(13,2) NULL,
    USREFUND           decimal(13,2) NULL,
    USREFUNDDATE       datetime NULL,
    USREFUNDOFFICE     varchar(10) NULL,
    USREFUNDOPERATOR   varchar(30) NULL,
    USREFUNDSTATUS     varchar(10) NULL,
    USSMALLBALANCE     decimal(13,2) NULL,
    USTAX              decimal(13,2) NULL,
    SUPPORT_USERID     varchar(30) NULL,
    WORKSTATION_ID     varchar(50) NULL
);
GO
CREATE TABLE dbo.MCS_IR_AUDITJURISDICTIONS (
    ID                 int NOT NULL PRIMARY KEY,
    AUDITID            int NULL,
    AUDITFEEID         int NULL,
    JURISDICTIONCODE   varchar(2) NULL,
    ADJUSTEDDISTANCE   int NULL,
    ADJUSTEDPRORATEPCT decimal(9,5) NULL,
    AUDITEDDISTANCE    int NULL,
    AUDITEDFEES        decimal(13,2) NULL,
    AUDITEDPRORATEPCT  decimal(9,5) NULL,
    AUDITEDTAX         decimal(13,2) NULL,
    LASTCHANGEDATE     datetime NULL,
    NETFEEDUE          decimal(13,2) NULL,
    NETTAXDUE          decimal(13,2) NULL,
    NETTOTALDUE        decimal(13,2) NULL,
    ORIGINALFEES       decimal(13,2) NULL,
    ORIGINALTAX        decimal(13,2) NULL,
    REFUNDDATE         datetime NULL,
    REFUNDOFFICE       varchar(10) NULL,
    REFUNDOPERATOR     varchar(30) NULL,
    REFUNDSTATUS       varchar(10) NULL,
    REGID              int NULL,
    REPORTEDDISTANCE   int NULL,
    REPORTEDPRORATEPCT decimal(9,5) NULL,
    RIN                varchar(20) NULL,
    SUPPORT_USERID     varchar(30) NULL,
    WORKSTATION_ID     varchar(50) NULL
);
GO

-- Audit selection (004/019 AuditSelectionController, 003 AuditSamplingDaoSql, AuditSelectionIrpDtlsDaoSql,
-- AuditSelectionIrpMlgDaoSql): a sample (its criteria, thresholds and status S/M/C/R/T), the IRP fleets its sampling run
-- selected from MCS_IR_MLG/MCS_IR_FL (one detail row each, sized L/M/S), and the fleets' mileage copied into the sample.
CREATE TABLE dbo.MCS_AUDIT_SAMPLING (
    SAMPLE_ID           int           NOT NULL PRIMARY KEY,
    SAMPLE_NAME         varchar(50)   NULL,
    APPLICATION         varchar(10)   NULL,
    AUDIT_CCYY          smallint      NULL,
    AUDITOR_NAME        varchar(50)   NULL,
    CNTY_CD             varchar(10)   NULL,
    FROM_CCYY           smallint      NULL,
    TO_CCYY             smallint      NULL,
    FROM_RETURN_QTR     smallint      NULL,
    TO_RETURN_QTR       smallint      NULL,
    FUEL_TYPE           varchar(10)   NULL,
    HIGH_THRES          int           NULL,
    LOW_THRES           int           NULL,
    HIGH_MPG            decimal(18,2) NULL,
    LOW_MPG             decimal(18,2) NULL,
    SAMPLE_STAT_DT      datetime      NULL,
    SAMPLE_STAT_IND     varchar(1)    NULL,
    SAMPLE_TYPE         varchar(1)    NULL,
    STRATIFICATION_PERC smallint      NULL,
    AVG_MIL_VEH         decimal(18,2) NULL,
    MAX_MLG_VEH         decimal(18,2) NULL,
    CREATE_TS           datetime      NULL,
    CREATE_USERID       varchar(30)   NULL,
    LAST_UPD_TS         datetime      NULL,
    LAST_UPD_USERID     varchar(30)   NULL,
    WORKSTATION_ID      varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_SAMPLING__SAMPLE_ID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE dbo.MCS_AUDIT_SELECTION_IRP_DTLS (
    DETAIL_ID                int           NOT NULL PRIMARY KEY,
    SAMPLE_ID                int           NOT NULL,
    ACCOUNT_NBR              int           NULL,
    FL_NBR                   smallint      NULL,
    FL_EXP_CCYY              smallint      NULL,
    FL_EXP_MM                smallint      NULL,
    CNTY_CD                  varchar(10)   NULL,
    SIZE_F                   varchar(1)    NULL,
    SELECTION_F              varchar(1)    NULL,
    MLG_Q                    bigint        NULL,
    TOTAL_MLG_Q              int           NULL,
    TOTAL_UNITS              int           NULL,
    BASE_FEES_AMT            decimal(18,2) NULL,
    BASE_MLG_PERCENT         decimal(9,5)  NULL,
    BASE_MLG_Q               int           NULL,
    BASE_PERCENT_LOWER_F     varchar(1)    NULL,
    LAST_AUDITED_CCYY        smallint      NULL,
    YEARS_AUDITED_CNT        int           NULL,
    PREV_YR_A_JUR_MTCH_CNT   int           NULL,
    PREV_YR_ADD_JUR_MTCH_CNT smallint      NULL,
    PREV_YR_E1_JUR_MTCH_CNT  int           NULL,
    PREV_YR_E2_JUR_MTCH_CNT  int           NULL,
    TOTAL_JUR_CNT            smallint      NULL,
    TOTAL_MD10_JUR_CNT       smallint      NULL,
    TOTAL_MD100_JUR_CNT      smallint      NULL,
    TOTAL_MD5_JUR_CNT        smallint      NULL,
    TOTAL_PD100_JUR_CNT      smallint      NULL,
    TOTAL_PWR_VEH_CNT        smallint      NULL,
    TOTAL_SAME_EST_JUR_CNT   int           NULL,
    TOTAL_YR_A_JUR_CNT       smallint      NULL,
    TOTAL_YR_ADD_JUR_CNT     smallint      NULL,
    TOTAL_YR_E1_JUR_CNT      smallint      NULL,
    TOTAL_YR_E2_JUR_CNT      smallint      NULL,
    TOTAL_YR_V10_ADD_JUR_CNT smallint      NULL,
    TOTAL_HIGH_MPG_CNT       int           NULL,
    TOTAL_LOW_MPG_CNT        int           NULL,
    TOTAL_STATIC_MPG_CNT     int           NULL,
    TOTAL_ZERO_FUEL_CNT      decimal(18,2) NULL,
    TOTAL_SAME_MLG_CNT       int           NULL,
    TOTAL_QTR_CNT            int           NULL,
    TOTAL_DISTINCT_JUR_CNT   int           NULL,
    TOTAL_REP_MLG_CNT        int           NULL,
    LAST_UPD_TS              datetime      NULL,
    LAST_UPD_USERID          varchar(30)   NULL,
    WORKSTATION_ID           varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_SELECTION_IRP_DTLS__DETAIL_ID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE dbo.MCS_AUDIT_SELECTION_IRP_MLG (
    SAMPLE_ID        int           NOT NULL,
    ACCOUNT_NBR      int           NOT NULL,
    FL_NBR           smallint      NOT NULL,
    FL_EXP_CCYY      smallint      NOT NULL,
    FL_EXP_MM        smallint      NULL,
    JUR              varchar(2)    NULL,
    ADD_JUR_F        varchar(1)    NULL,
    MLG              bigint        NULL,
    MLG_TYPE_IND     varchar(2)    NULL,
    PERCENTAGE1      decimal(9,5)  NULL,
    FUEL_TYPE        varchar(10)   NULL,
    RETURN_QTR       smallint      NULL,
    TAX_PAID_GALLONS decimal(18,2) NULL,
    TAXABLE_GALLONS  decimal(18,2) NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(30)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO

-- Audit selection's weighting (004 AuditSelection CRITERIA_SELECTION; 003 AuditSelectionCriteriaDaoSql, ...CriteriaDtlsDaoSql,
-- ...AnalysisDaoSql, ...CalcDtlsDaoSql): the criteria of an application, each analysis of a sample (the weights given to
-- the criteria) and each fleet's points per criterion. The IRP criteria are those the scoring names
-- (AuditSchedulingProcessCommandService.processCriteriaWeightage); their descriptions, which no part holds, are the names.
CREATE TABLE dbo.CD_AUDIT_SELECTION_CRITERIA (
    CRITERIA_ID     int           NOT NULL PRIMARY KEY,
    NAME1           varchar(50)   NULL,
    DESCRIPTION     varchar(100)  NULL,
    APPLICATION     varchar(10)   NULL,
    HIGH_WEIGHT     decimal(9,2)  NULL,
    LOW_WEIGHT      decimal(9,2)  NULL,
    LAST_UPD_TS     datetime      NULL,
    LAST_UPD_USERID varchar(30)   NULL
);
GO
INSERT INTO dbo.CD_AUDIT_SELECTION_CRITERIA (CRITERIA_ID, NAME1, DESCRIPTION, APPLICATION, HIGH_WEIGHT, LOW_WEIGHT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1,  'Identical Actual Dist',    'IDENTICAL ACTUAL DISTANCE',            'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(2,  'Identical Estimated Dist', 'IDENTICAL ESTIMATED DISTANCE',         'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(3,  'Mil div by 5',             'DISTANCE DIVISIBLE BY 5',              'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(4,  'Mil div by 10',            'DISTANCE DIVISIBLE BY 10',             'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(5,  'Mil div by 100',           'DISTANCE DIVISIBLE BY 100',            'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(6,  'Per div by 100',           'PERCENTAGE DIVISIBLE BY 100',          'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(7,  'Same Juris',               'SAME ADDED JURISDICTIONS',             'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(8,  'Add Jur 10 percent',       'ADDED JURISDICTIONS OVER 10 PERCENT',  'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(9,  'Act Mil equals Est Mil',   'ACTUAL DISTANCE EQUALS ESTIMATED',     'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(10, 'Audited Recently',         'AUDITED RECENTLY',                     'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(11, 'base jur % less',          'BASE JURISDICTION PERCENTAGE LOWER',   'IRP', 100, 0, '2000-01-01', 'SYSTEM'),
(12, 'mileage per veh ratio',    'DISTANCE PER VEHICLE RATIO',           'IRP', 100, 0, '2000-01-01', 'SYSTEM');
GO
CREATE TABLE dbo.MCS_AUDIT_SELECTION_ANALYSIS (
    ANALYSIS_ID     int          NOT NULL PRIMARY KEY,
    ANALYSIS_NAME   varchar(50)  NULL,
    SAMPLE_ID       int          NOT NULL,
    LAST_UPD_TS     datetime     NULL,
    LAST_UPD_USERID varchar(30)  NULL,
    WORKSTATION_ID  varchar(50)  NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_AUDIT_SELECTION_ANALYSIS__SAMPLE_ID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE dbo.MCS_AUDIT_SELECTION_CRITERIA_DTLS (
    ANALYSIS_ID     int           NOT NULL,
    CRITERIA_ID     int           NOT NULL,
    SAMPLE_ID       int           NOT NULL,
    APPLICATION     varchar(10)   NULL,
    WGT             decimal(9,2)  NULL,
    LAST_UPD_TS     datetime      NULL,
    LAST_UPD_USERID varchar(30)   NULL,
    WORKSTATION_ID  varchar(50)   NULL
);
GO
CREATE TABLE dbo.MCS_AUDIT_SELECTION_CALC_DTLS (
    ANALYSIS_ID     int            NOT NULL,
    APPLICATION     varchar(10)    NULL,
    CRITERIA_ID     int            NOT NULL,
    DETAIL_ID       int            NOT NULL,
    SAMPLE_ID       int            NOT NULL,
    UN_WGT_POINT    decimal(18,6)  NULL,
    WGT_POINT       decimal(18,6)  NULL,
    LAST_UPD_TS     datetime       NULL,
    LAST_UPD_USERID varchar(30)    NULL,
    WORKSTATION_ID  varchar(50)    NULL
);
GO

-- The office of external users' web submissions and payments: the submit page lists only office 986 for its service
-- location (WebSubmitController.bindAllDropDowns, as PaymentController gives external users 986 only); the agency's
-- WEB PROCESSING PENDING finds the submission under the office picked there. Its name a guess.
INSERT INTO dbo.CD_LOCATION (LOC_ID, LOC_NAME, OFF_TYPE, JUR, BUS_DAY_F, CD_EFF_DT, CD_EXP_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('986', 'EXTERNAL USERS', 'W', NULL, 'N', '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM');
GO
