-- IRP installments (payment plans), credentials (plates, stickers, cab cards, their assignment), the inventory lock
-- of an assignment, remanufactured plates and suspension letters (019 Payment, Installment, CredentialAssignment,
-- Reprint, BatchBillingCredential screens; 016's payment and credential services and 015's DAOs). Columns as the
-- DAOs read and write them.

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
    PENALTY_TWO_FEE_WAIVE_F varchar(255) NULL,
    SUP_STAT_IND varchar(255) NULL,
    QUAT_PAY_F varchar(255) NULL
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

