-- IRP installments (payment plans), credentials (plates, stickers, cab cards, their assignment), the inventory lock
-- of an assignment, remanufactured plates and suspension letters (019 Payment, Installment, CredentialAssignment,
-- Reprint, BatchBillingCredential screens; 016's payment and credential services and 015's DAOs). Columns as the
-- DAOs read and write them.

-- No DAO reads or writes SUP_STAT_IND or QUAT_PAY_F here (the supplement's, MCS_IR_SUP): with them the given quarterly
-- supplement inquiry's unqualified names were ambiguous (the comment inquiry of a billed fleet ended 500).
CREATE TABLE dbo.MCS_IR_PAYMENT_PLAN (
    PAY_PLAN_STATUS varchar(255) NULL,
    INVOICE_NBR int NULL,
    PLAN_NBR smallint NULL,
    LAST_UPD_TS datetime NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    PAY_DUE_DT datetime NULL,
    PAY_RECIEPT_DT datetime NULL,
    PAY_DATE datetime NULL,
    BASE_JUR_REG_FEE_M decimal(18,2) NULL,
    SRVC_TRANS_ID int NULL,
    SESSION_NBR int NULL,
    FINANCIAL_TRANS int NULL,
    AMOUNT_DUE decimal(18,2) NULL,
    REINSTANTEMENT_FEE decimal(18,2) NULL,
    PENALTY_ONE_FEE decimal(18,2) NULL,
    PENALTY_TWO_FEE decimal(18,2) NULL,
    LAST_PENALTY_CALC_DATE datetime NULL,
    DISTRIBUTION_DATE datetime NULL,
    CREDIT_M decimal(18,2) NULL,
    AMT_PAID decimal(18,2) NULL,
    CREATE_USERID varchar(255) NULL,
    CREATE_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    ORI_REINSTATEMENT_FEE decimal(18,2) NULL,
    ORI_PENALTY_ONE_FEE decimal(18,2) NULL,
    ORI_PENALTY_TWO_FEE decimal(18,2) NULL,
    REINSTATEMENT_FEE_WAIVE_F varchar(255) NULL,
    PENALTY_ONE_FEE_WAIVE_F varchar(255) NULL,
    PENALTY_TWO_FEE_WAIVE_F varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_CRED_ASSIGN (
    ACCOUNT_NBR int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DOC_REF_NBR varchar(255) NULL,
    DOC_TYPE varchar(255) NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    FL_NBR smallint NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    MV1 varchar(255) NULL,
    MV2 varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    PERMIT_NBR varchar(255) NULL,
    PLATE_NBR varchar(255) NULL,
    STATUS varchar(255) NULL,
    STKR_NBR varchar(255) NULL,
    SUP_NBR smallint NULL,
    SYS_VIN int NULL,
    UID int NULL,
    UNIT_NBR varchar(255) NULL,
    VEH_ID int NULL,
    VIN varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_INVENTORY_LOCK (
    OFFICE_ID varchar(255) NULL,
    REG_FL_TYPE varchar(255) NULL,
    LOCK_FLAG varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    SUP_NBR smallint NULL,
    FL_EXP_MM smallint NULL,
    SUPPORT_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_REMANUFACTURED_PLATE (
    ACCOUNT_NBR int NULL,
    BATCH_DATE datetime NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    FL_DBA_NAME varchar(255) NULL,
    FL_EXP_CCYY int NULL,
    FL_EXP_MM int NULL,
    FL_NBR int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    PAYMENT_DATE datetime NULL,
    PLATE_NBR varchar(255) NULL,
    REGISTRANT_NAME varchar(255) NULL,
    SENT_IN_BATCH varchar(255) NULL,
    SEQ_NBR int NULL,
    STATUS varchar(255) NULL,
    SUP_NBR int NULL,
    UID int NULL,
    UNIT_NBR varchar(255) NULL,
    VEH_ID int NULL
);
GO

CREATE TABLE dbo.MCS_IR_SUSP_LETTERS (
    ACCOUNT_NBR int NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    FL_NBR smallint NULL,
    SUP_NBR smallint NULL,
    INVOICE_NBR int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LETTER_DT datetime NULL,
    LETTER_TYPE varchar(255) NULL,
    LETTER_VARIABLE1 varchar(255) NULL,
    LETTER_VARIABLE2 varchar(255) NULL,
    LETTER_VARIABLE3 varchar(255) NULL,
    LETTER_VARIABLE4 varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    TOTAL_AMT_DUE decimal(18,2) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- The IRP menu's payment and credential cards (level-3 tabs under the side-bar tab IRP, 12); PageControllerForIRP sets
-- the transaction of REPRINT INVOICE, REPRINT CAB CARD and REPRINT TEAR from their names.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3501, 'INSTALLMENT',             'Installment;displayPage=Installment_Search',                   'N', '2000-01-01', 'SYSTEM'),
(3502, 'BATCH BILLING',           'BatchBillingCredential;displayPage=BatchBillingBatchCredential', 'N', '2000-01-01', 'SYSTEM'),
(3511, 'REPRINT INVOICE',         'Reprint;displayPage=REPRINT_INVOICE',                          'N', '2000-01-01', 'SYSTEM'),
(3512, 'REPRINT CAB CARD',        'Reprint;displayPage=REPRINT_CABCARD',                          'N', '2000-01-01', 'SYSTEM'),
(3513, 'REPRINT TEAR',            'Reprint;displayPage=REPRINT_TA',                               'N', '2000-01-01', 'SYSTEM'),
(3514, 'REPRINT SHIPPING',        'Reprint;displayPage=REPRINT_SHIPPING',                         'N', '2000-01-01', 'SYSTEM'),
(3515, 'REPRINT SUSPENSION',      'Reprint;displayPage=REPRINT_SUSPENSION',                       'N', '2000-01-01', 'SYSTEM'),
(3516, 'REPRINT DELETED VEHICLE', 'Reprint;displayPage=REPRINT_DELETE_VEH',                       'N', '2000-01-01', 'SYSTEM'),
(3517, 'REPRINT MV1 MV2',         'Reprint;displayPage=REPRINT_MV1MV2',                           'N', '2000-01-01', 'SYSTEM'),
(3518, 'REPRINT VEHICLE PERMIT',  'Reprint;displayPage=REPRINT_VEHICLE_PERMIT',                   'N', '2000-01-01', 'SYSTEM'),
(3519, 'REPRINT RENEWAL NOTICE',  'Reprint;displayPage=RENEWSELECTION',                           'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3500, 'PAYMENT',                 3, 12,   5, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3501, 'INSTALLMENT',             4, 3500, 1, 3501, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3502, 'BATCH BILLING',           4, 3500, 2, 3502, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3510, 'CREDENTIALS',             3, 12,   6, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3511, 'REPRINT INVOICE',         4, 3510, 1, 3511, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3512, 'REPRINT CAB CARD',        4, 3510, 2, 3512, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3513, 'REPRINT TA',              4, 3510, 3, 3513, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3514, 'REPRINT SHIPPING',        4, 3510, 4, 3514, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3515, 'REPRINT SUSPENSION',      4, 3510, 5, 3515, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3516, 'REPRINT DELETED VEHICLE', 4, 3510, 6, 3516, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3517, 'REPRINT MV1 MV2',         4, 3510, 7, 3517, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3518, 'REPRINT VEHICLE PERMIT',  4, 3510, 8, 3518, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3519, 'REPRINT RENEWAL NOTICE',  4, 3510, 9, 3519, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3500 AND 3519;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3500 AND 3519;
GO

-- The supplements queued for batch billing and batch credentials (010's BatchDaoSql: the billing page reads the
-- supplement's latest batch, the batch billing/credential pages queue one), one row per batch.
CREATE TABLE dbo.MCS_BATCH (
    BATCH_ID int NULL,
    BATCH_ACTION_IND varchar(10) NULL,
    INPUT_PARAM varchar(4000) NULL,
    STATUS varchar(10) NULL,
    SUBMITTED_DT datetime NULL,
    DESCRIPTION varchar(4000) NULL,
    SUBMITTED_BY varchar(255) NULL,
    BATCH_START datetime NULL,
    BATCH_END datetime NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    OFFICE_ID varchar(255) NULL,
    RESTARTABLE varchar(10) NULL,
    SUPPORT_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL
);
GO
-- A batch's queue statuses (BCSTAT: BATCH BILLING's queue status list, which the search filters MCS_BATCH.STATUS by; A ALL
-- filters none): the letters the code writes and compares (the billing page queues N; 010's batch run takes P and F;
-- BatchBillingCredential's texts PENDING, FAILED, COMPLETED, DELETED, RUNNING, CANCEL BILL). N's word is a guess.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('BCSTAT', 'A', 'ALL', '2000-01-01', 'SYSTEM'),
('BCSTAT', 'N', 'QUEUED', '2000-01-01', 'SYSTEM'),
('BCSTAT', 'P', 'PENDING', '2000-01-01', 'SYSTEM'),
('BCSTAT', 'R', 'RUNNING', '2000-01-01', 'SYSTEM'),
('BCSTAT', 'C', 'COMPLETED', '2000-01-01', 'SYSTEM'),
('BCSTAT', 'F', 'FAILED', '2000-01-01', 'SYSTEM'),
('BCSTAT', 'X', 'DELETED', '2000-01-01', 'SYSTEM'),
('BCSTAT', 'B', 'CANCEL BILL', '2000-01-01', 'SYSTEM');
GO

-- The vehicles whose registration the licensing system refused when their credentials were assigned (PhxRegFailDaoSql;
-- the credential assignment lists them: CredencialAssignment.DoDocNPlate).
CREATE TABLE dbo.MCS_IR_PHX_REG_FAIL (
    ACCOUNT_NBR int NULL,
    ENTRY_DT datetime NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    FL_NBR smallint NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    MCS_COMMENT varchar(4000) NULL,
    OPERATION_TYPE varchar(255) NULL,
    PAY_REF_NBR int NULL,
    PHX_RG_CODE varchar(255) NULL,
    REG_STATUS varchar(255) NULL,
    REG_STATUS_DT datetime NULL,
    RG_ERROR_CODE varchar(255) NULL,
    RG_ERROR_DESC varchar(4000) NULL,
    SUP_NBR smallint NULL,
    TIN int NULL,
    UID1 int NULL,
    USDOT_NBR int NULL,
    VEH_ID int NULL,
    VIN_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_PHX_REG_FAIL__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

-- getTEARNbrSeq (015 RegistrantDaoSql): the next temporary authority number (PaymentQueryService.getTvrNo puts the expiry
-- year's last two digits before it, padded to six digits), one drawn per call, read by position.
CREATE SEQUENCE dbo.SEQ_MCS_IR_REG__TMP_AUTH_NBR AS int START WITH 1 INCREMENT BY 1;
GO

-- getUidSeq (015 McsIrCredAssignDaoSql): the next credential document row's UID (insertMcsIrCredAssignDto), read as column seq.
CREATE SEQUENCE dbo.SEQ_MCS_IR_CRED_ASSIGN_UID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_IR_CRED_ASSIGN_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_IR_CRED_ASSIGN_UID AS seq;
END
GO

-- getCabCardSequence (015 McsIrCredAssignDaoSql): the next cab card number, one drawn per call, read as column seq.
CREATE SEQUENCE dbo.SEQ_MCS_IR_CABCARD AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_IR_CABCARD_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_IR_CABCARD AS seq;
END
GO

-- 015 McsIrSalesTaxDaoSql: a vehicle's MV1/MV2 sales tax record, written at the credential assignment (InsertSalesTaxDetails)
-- and read by REPRINT MV1 MV2's search (VehicleSupplementDaoSql fetchvehiclesupplementforreprintMV1MV2); columns as the
-- insert and update name them, types from McsIrSalesTaxDto. The next UID: procedure MCS_IR_SALES_TAX_DETAIL_SEQUENCE, read as SEQ.
CREATE TABLE dbo.MCS_IR_SALES_TAX_DETAIL (
    UID int NOT NULL PRIMARY KEY,
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    VEH_ID int NULL,
    SEQ_NBR int NULL,
    VIN varchar(255) NULL,
    PLATE_NBR varchar(255) NULL,
    BUYER_ADDR varchar(255) NULL,
    BUYER_CITY varchar(255) NULL,
    BUYER_JUR varchar(255) NULL,
    BUYER_NAME varchar(255) NULL,
    BUYER_POSTCODE varchar(255) NULL,
    BUYER_REG_TYPE_IND varchar(255) NULL,
    BUYER_RIN int NULL,
    FUEL_TYPE_IND varchar(255) NULL,
    GL_CODE varchar(255) NULL,
    HST_BUYER_DEALER_NBR int NULL,
    HST_BUYER_DEALER_OVR_NBR int NULL,
    HST_EXEMPTION_CD varchar(255) NULL,
    HST_SALES_TYPE_IND varchar(255) NULL,
    HST_SELL_DEALER_NBR int NULL,
    HST_SELL_DEALER_OVR_NBR int NULL,
    LCS_BODY_TYPE varchar(255) NULL,
    LCS_VEHICLE_STATUS varchar(255) NULL,
    MAKE_IND varchar(255) NULL,
    MODEL_IND varchar(255) NULL,
    MV_NBR varchar(255) NULL,
    MV_TYPE varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    OPERATOR_ID varchar(255) NULL,
    PAY_RECEIPT_DT datetime NULL,
    PURCH_LOC varchar(255) NULL,
    REC_STAT_IND varchar(255) NULL,
    RECORD_ID int NULL,
    SALES_TAX_RSN varchar(255) NULL,
    SELL_PRICE decimal(18,2) NULL,
    SELLER_ADDR varchar(255) NULL,
    SELLER_CITY varchar(255) NULL,
    SELLER_JUR varchar(255) NULL,
    SELLER_NAME varchar(255) NULL,
    SELLER_POSTCODE varchar(255) NULL,
    SELLER_REG_TYPE_IND varchar(255) NULL,
    SELLER_RIN int NULL,
    SUP_EFF_DT datetime NULL,
    TAX_AMT decimal(18,2) NULL,
    TAX_RATE_IND varchar(255) NULL,
    VEH_CCYY varchar(255) NULL,
    VEH_CLASS_IND varchar(255) NULL,
    LEASE_IND varchar(255) NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_SALES_TAX_DETAIL__UID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MCS_IR_SALES_TAX_DETAIL_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_IR_SALES_TAX_DETAIL__UID AS SEQ;
END
GO

-- The supplement card's vehicle amendments and transfers (tabs under SUPPLEMENT, 3400): each function's name is the one
-- PageControllerForIRP turns into its transaction (ADD WITH TRANSFER VEHICLE -> AXV, AMEND VEHICLE WITH FEE -> CVF,
-- AMEND VEHICLE WITHOUT FEE -> CVN, FLEET TO FLEET TRANSFER -> XFF), with their supplement types.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUPPTYPE', 'AXV', 'ADD WITH TRANSFER VEHICLE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'CVF', 'AMEND VEHICLE WITH FEE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'CVN', 'AMEND VEHICLE WITHOUT FEE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'XFF', 'FLEET TO FLEET TRANSFER', '2000-01-01', 'SYSTEM');
GO
-- An audit's supplement (AUD, SupplementDaoSql's audit suspension branch): the audit warning and lock letters (016
-- GenerateReport) print its type's text; missing, the letter ended on a null code-table row.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUPPTYPE', 'AUD', 'AUDIT', '2000-01-01', 'SYSTEM');
GO
-- The makes an amended vehicle's page lists (VehicleController.VehicleDtoToMainPnl reads MAKEP; as VEHMAKE's).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('MAKEP', 'FRHT', 'FREIGHTLINER', 'FREIGHTLINER', '2000-01-01', 'SYSTEM'),
('MAKEP', 'INTL', 'INTERNATIONAL', 'INTERNATIONAL', '2000-01-01', 'SYSTEM'),
('MAKEP', 'KW', 'KENWORTH', 'KENWORTH', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3425, 'ADD WITH TRANSFER VEHICLE', 'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM'),
(3426, 'AMEND VEHICLE WITH FEE',    'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM'),
(3427, 'AMEND VEHICLE WITHOUT FEE', 'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM'),
(3428, 'FLEET TO FLEET TRANSFER',   'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3425, 'ADD WITH TRANSFER VEHICLE', 4, 3400, 25, 3425, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3426, 'AMEND VEHICLE WITH FEE',    4, 3400, 26, 3426, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3427, 'AMEND VEHICLE WITHOUT FEE', 4, 3400, 27, 3427, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3428, 'FLEET TO FLEET TRANSFER',   4, 3400, 28, 3428, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3425 AND 3429;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3425 AND 3429;
GO
-- REPRINT SUSPENSION's letter types (ReprintController reads LETTERTYP and compares WRNG and LOCK, the LETTER_VARIABLE1
-- the suspension batch writes on its warning and lock letters).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('LETTERTYP', 'WRNG', 'WARNING', '2000-01-01', 'SYSTEM'),
('LETTERTYP', 'LOCK', 'LOCK', '2000-01-01', 'SYSTEM');
GO
-- The suspension batch's letter types (the batch page's SUSLIST list; SuspensionCommandService.generateTearSuspension
-- switches on these codes): warning and lock letters of unpaid, audit, 2290 and installment supplements. (REPRINT
-- SUSPENSION adds INSTPRO1 and INSTP1Qn to its own copy of this list only for an ID base jurisdiction, which would
-- clash with these rows.)
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUSLIST', 'SUSPRO1', 'LOCKING WARNING NOTICE', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'SUSPRO2', 'ACCOUNT LOCKED NOTICE', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'AUDPRO1', 'AUDIT WARNING NOTICE', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'AUDPRO2', 'AUDIT LOCKED NOTICE', '2000-01-01', 'SYSTEM'),
('SUSLIST', '2290PRO1', '2290 WARNING NOTICE', '2000-01-01', 'SYSTEM'),
('SUSLIST', '2290PRO2', '2290 LOCKED NOTICE', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTPRO1', 'INSTALLMENT WARNING NOTICE', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTPRO2', 'INSTALLMENT LOCKED NOTICE', '2000-01-01', 'SYSTEM'),
-- the installment letters' own types, INSTP1Qn (warning) and INSTP2Qn (lock) of plan n, which the batch writes and
-- REPRINT SUSPENSION's grid names from this list
('SUSLIST', 'INSTP1Q1', 'INSTALLMENT WARNING NOTICE - QUARTER 1', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTP1Q2', 'INSTALLMENT WARNING NOTICE - QUARTER 2', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTP1Q3', 'INSTALLMENT WARNING NOTICE - QUARTER 3', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTP1Q4', 'INSTALLMENT WARNING NOTICE - QUARTER 4', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTP2Q1', 'INSTALLMENT LOCKED NOTICE - QUARTER 1', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTP2Q2', 'INSTALLMENT LOCKED NOTICE - QUARTER 2', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTP2Q3', 'INSTALLMENT LOCKED NOTICE - QUARTER 3', '2000-01-01', 'SYSTEM'),
('SUSLIST', 'INSTP2Q4', 'INSTALLMENT LOCKED NOTICE - QUARTER 4', '2000-01-01', 'SYSTEM');
GO
-- An installment's late charges (016 GenerateReport's installment letters and EntPaymentCommandService's late installment
-- payment read them): the reinstatement fee (RINST; the letter takes it as a miscellaneous fee, APP_TYPE containing M, the
-- payment page by the fleet's CMV type, I for IRP) and the two penalties, percentages of the installment due, for an IRP
-- fleet. The amounts are guesses.
INSERT INTO dbo.CD_SRVC_FEE_TYPE (SRVC_FEE_TYPE, CD_DESC, SRVC_FEE_TYPE_EFF_DT, CD_EXP_DT, APP_TYPE, FEE_GL_CD, FEE_DISBURSE_CD, OVERRIDE_F, OR_SUPERVISOR_F, SRVC_FEE_AMT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('RINST',     'REINSTATEMENT FEE',          '2000-01-01', '9999-12-31', 'MI', '4100', 'S', 'N', 'N', 25.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('INSPNLTY1', 'INSTALLMENT LATE PENALTY 1', '2000-01-01', '9999-12-31', 'I', '4100', 'S', 'N', 'N', 5.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('INSPNLTY2', 'INSTALLMENT LATE PENALTY 2', '2000-01-01', '9999-12-31', 'I', '4100', 'S', 'N', 'N', 5.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
