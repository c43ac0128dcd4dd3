-- IRP supplements, their billing and fees (019 Supplement, WIP, UpdateSuppEffctDate, Billing, HandCalc, FeesSchedule,
-- JurisdictionFeeInquiry screens; 016's supplement and billing services, 015's supplement and fee DAOs and 008's fee
-- engine: its rate tables and procedures). Columns as the DAOs read and write them.

CREATE TABLE dbo.MCS_IR_SUP (
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    SUP_NBR smallint NULL,
    SUP_TYPE_IND varchar(255) NULL,
    SUP_STAT_IND varchar(255) NULL,
    FL_EXP_MM smallint NULL,
    INV_NBR_IND AS (INVOICE_NBR),
    INVOICE_NBR int NULL,
    FINANCIAL_TRANS int NULL,
    SESSION_NBR int NULL,
    SUP_NBR_XREF smallint NULL,
    BUS_DT datetime NULL,
    EXTRACT_SMART_DT datetime NULL,
    REG_SMART_DT datetime NULL,
    BILL_RECEIPT_DT datetime NULL,
    SRVC_TYPE_IND varchar(255) NULL,
    PAY_OPTION varchar(255) NULL,
    RPRNT_COMMENT varchar(4000) NULL,
    ELEC_DELIVERY_TYPE varchar(255) NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    OLD_CARRIER_TYPE_IND varchar(255) NULL,
    FIRST_HALF_YR_M decimal(18,2) NULL,
    SECOND_HALF_YR_M decimal(18,2) NULL,
    REMITTED_DT datetime NULL,
    BATCH_CRED_F varchar(255) NULL,
    CREATE_TS datetime NULL,
    UID1 int NULL,
    PAYMENT_DT datetime NULL,
    SUP_EFF_DT datetime NULL,
    APPEAL_F varchar(255) NULL,
    NEW_SUP_NBR smallint NULL,
    OFFICE_ID varchar(255) NULL,
    QUAT_PAY_F varchar(255) NULL,
    BASE_TRL_FEE_M decimal(18,2) NULL,
    RPL_FEE_OVR_F varchar(255) NULL,
    PENALTY_PERCENT decimal(18,2) NULL,
    MAIL_F varchar(255) NULL,
    TMP_AUTH_F varchar(255) NULL,
    MCS150_F varchar(255) NULL,
    FED_VEH_USE_TAX_F varchar(255) NULL,
    BATCH_FEE_F varchar(255) NULL,
    VEH_Q smallint NULL,
    VEH_DEL_Q smallint NULL,
    VEH_AMEND_Q smallint NULL,
    MLG_COMMENT varchar(4000) NULL,
    CROSS_XREF int NULL,
    VEH_FTF_Q smallint NULL,
    ADVALOREM_F varchar(255) NULL,
    NON_USE_F varchar(255) NULL,
    DUES_FEE_OVR_F varchar(255) NULL,
    NONUSE_FEE_OVR_F varchar(255) NULL,
    DIST_FEE_OVR_F varchar(255) NULL,
    PENALTY_OVR_F varchar(255) NULL,
    LATEPAY_PEN_OVR_F varchar(255) NULL,
    TMP_AUTH_DAYS_NBR smallint NULL,
    OLD_COMMDT_CLASS_IND varchar(255) NULL,
    PAY_RECEIPT_DT datetime NULL,
    INVOICE_DT datetime NULL,
    DELIN_LETTER_DT datetime NULL,
    TVR_ISSUE_DT datetime NULL,
    CAB_CARD_ISSUE_DT datetime NULL,
    SHIPMENT_DT datetime NULL,
    INVOICE_DELIVERY_F varchar(255) NULL,
    MANUAL_ADJ_AMT decimal(18,2) NULL,
    MANUAL_ADJ_REASON varchar(4000) NULL,
    FEES_OVERRIDE_REASON varchar(4000) NULL,
    SHIP_FEE_OVR_F varchar(255) NULL,
    PREV_INVOICE_NBR int NULL,
    PREV_INVOICE_DT datetime NULL,
    APPEAL_DT datetime NULL,
    PICKUP_LOCATION varchar(255) NULL,
    OVER_LEN_PMT_F varchar(255) NULL,
    PWR_ATTORNEY_F varchar(255) NULL,
    SRVC_LOCATION varchar(255) NULL,
    CNTY_SMART_DT datetime NULL,
    SALES_SMART_DT datetime NULL,
    WORKSTATION_ID varchar(255) NULL,
    LEASE_CONTRACT_F varchar(255) NULL,
    CASH_DR_ID int NULL,
    PSC_FORM_F varchar(255) NULL,
    INS_DOC_F varchar(255) NULL,
    EXCHG_RATE decimal(18,6) NULL,
    ONE_TIME_MAIL_F varchar(255) NULL,
    PORT_LOCATION varchar(255) NULL,
    BADGE_NBR varchar(255) NULL,
    CAB_CARD_F varchar(255) NULL,
    HUVT_F varchar(255) NULL,
    INVOICE_NBR_IND varchar(255) NULL,
    UID int NULL
);
GO

CREATE TABLE dbo.MCS_IR_SUP_FEE (
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    ADM_FEE_TYPE varchar(255) NULL,
    WAIVE_F varchar(255) NULL,
    ADM_FEE_M decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    ORI_FEE_M decimal(18,2) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_SUP_FEE_USD (
    ACCOUNT_NBR int NULL,
    ADM_FEE_M decimal(18,2) NULL,
    ADM_FEE_TYPE varchar(255) NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    FL_NBR smallint NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    ORI_FEE_M decimal(18,2) NULL,
    SUP_NBR smallint NULL,
    WAIVE_F varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_VEH_FEES (
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    VEH_ID int NULL,
    IRP_FEE_M decimal(18,2) NULL,
    CREDIT_M decimal(18,2) NULL,
    JUR varchar(255) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    EXCESS_CREDIT_M decimal(18,2) NULL,
    IRP_FEE_2ND_M decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    VEH_FULL_M decimal(18,2) NULL,
    OFFICE_ID varchar(255) NULL,
    TAX_FEE_M decimal(18,2) NULL,
    TAX_CREDIT_M decimal(18,2) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_BASE_VEH_FEES (
    CMV_FEE float NULL,
    CLEAR_AIR_CR_M float NULL,
    ACCOUNT_NBR varchar(255) NULL,
    FL_NBR varchar(255) NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR varchar(255) NULL,
    VEH_ID int NULL,
    BASE_M decimal(18,2) NULL,
    WEIGHT_FEE_M decimal(18,2) NULL,
    WEIGHT_CREDIT_M decimal(18,2) NULL,
    CMV_CREDIT_M decimal(18,2) NULL,
    DHBTF_EMM_CR_M varchar(255) NULL,
    DHBTF_EMM_M varchar(255) NULL,
    DHBTF_REG_CR_M varchar(255) NULL,
    DHBTF_REG_M varchar(255) NULL,
    MTA_DIESEL_CR_M varchar(255) NULL,
    MTA_CR_M varchar(255) NULL,
    EQUAL_HWY_FEE_M decimal(18,2) NULL,
    BASE_CNTY_REG_M decimal(18,2) NULL,
    BASE_CREDIT_M decimal(18,2) NULL,
    EQUAL_HWY_FEE_CREDIT_M decimal(18,2) NULL,
    BASE_CNTY_REG_CREDIT_M decimal(18,2) NULL,
    BASE_CNTY_EXCESS_CREDIT_M decimal(18,2) NULL,
    BASE_EXTRA_M decimal(18,2) NULL,
    TAG_CREDIT_FEE_M decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LIGHT_VEH_FEE_M float NULL,
    LIGHT_VEH_CREDIT_M float NULL,
    ADVALOREM_TAX_M decimal(18,2) NULL,
    PERMIT_CREDIT_FEE_M decimal(18,2) NULL,
    IRP_FEE_2ND_M decimal(18,2) NULL,
    TRAILER_FEE_F varchar(255) NULL,
    AGE_CREDIT_M float NULL,
    AGE_FEE_M float NULL,
    WEIGHT_EXCESS_CREDIT_M decimal(18,2) NULL,
    HYBRID_FEE_M float NULL,
    HYBRID_CREDIT_M float NULL,
    ELECTRIC_FEE_M float NULL,
    ELECTRIC_CREDIT_M float NULL,
    WORKSTATION_ID varchar(255) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_VEH_SUP_FEE (
    ADM_FEE_M decimal(18,2) NULL,
    VEH_ID int NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    ADM_FEE_TYPE varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    ORI_FEES_M decimal(18,2) NULL,
    WAIVE_F varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_VEH_SPECIAL_FEES (
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    VEH_ID int NULL,
    JUR varchar(255) NULL,
    FEE_TYPE varchar(255) NULL,
    IRP_FEE_M decimal(18,2) NULL,
    CREDIT_M decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_VEH_SPCL_FEES (
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    VEH_ID int NULL,
    JUR varchar(255) NULL,
    FEE_TYPE varchar(255) NULL,
    IRP_FEE_M decimal(18,2) NULL,
    CREDIT_M decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    EXCESS_CREDIT_M decimal(18,2) NULL,
    JURIS varchar(255) NULL,
    COUNTRY_CODE varchar(255) NULL,
    WEIGHT_GROUP_NBR smallint NULL,
    BACK_WEIGHT_Q int NULL,
    BACK_MONTH_Q int NULL,
    BCK_FEE_PENALTY_DT datetime NULL,
    STKR_FEE_OVERRIDE_F varchar(255) NULL,
    TEMP_AUTH_FEE_OVERRIDE_F varchar(255) NULL,
    CNTY_WGT int NULL,
    COUNTY_CD varchar(255) NULL,
    REG_ID int NULL,
    SEATS_Q int NULL,
    FACTORY_M float NULL,
    PURCHASE_D datetime NULL,
    GROSS_WEIGHT_Q int NULL,
    UNLADEN_WEIGHT_Q int NULL,
    MODEL_CCYY int NULL,
    AXLES_Q int NULL,
    COMBINED_AXLES int NULL,
    CAB_CARD_ISSUE_DT datetime NULL,
    XFR_FRM_FLT_NBR smallint NULL,
    SERVICE_TRANS_ID int NULL,
    LIEN_HOLDER varchar(255) NULL,
    NON_USE_F varchar(255) NULL,
    MLG int NULL,
    MLG_TYPE_IND varchar(255) NULL,
    OPERATION_TYPE_CD varchar(255) NULL,
    OWNER_NAME varchar(255) NULL,
    SECOND_PLATE_FEE_OVERRIDE_F varchar(255) NULL,
    PLATE_FEE_OVERRIDE_F varchar(255) NULL,
    CHRG_RPL_VEH_PER_IND varchar(255) NULL,
    CREDIT_MM_NBR smallint NULL
);
GO

CREATE TABLE dbo.MCS_IR_VEH_CREDIT (
    ACCOUNT_NBR varchar(255) NULL,
    FL_NBR varchar(255) NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    CON_SUP_NBR int NULL,
    CON_VEH_ID int NULL,
    ORIG_CRDT_M decimal(18,2) NULL,
    CRDT_START_DT datetime NULL,
    CRDT_END_DT datetime NULL,
    CON_CRDT_M decimal(18,2) NULL,
    CON_DT datetime NULL,
    JUR varchar(255) NULL,
    CRDT_STATUS_IND varchar(255) NULL,
    CRDT_TYPE_IND varchar(255) NULL,
    SUP_NBR varchar(255) NULL,
    VEH_ID int NULL,
    VEH_OWNER_NBR int NULL,
    CON_INVOICE_NBR int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    ORI_FEE_M decimal(18,2) NULL,
    ORI_VEH_ADD_DT datetime NULL,
    ORIG_INVOICE_NBR int NULL,
    REFUND_TRANS_ID int NULL,
    UID1 int NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_VEH_PMT_CREDIT (
    PERMIT_CREDIT_CON_AMT decimal(18,2) NULL,
    PERMIT_NUMBER varchar(255) NULL,
    PERMIT_CREDIT_AMT decimal(18,2) NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    VEH_ID int NULL,
    REG_ID int NULL,
    PERMIT_ISSUE_DATE datetime NULL,
    WORKSTATION_ID varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_VEH_REFUND_FEE (
    ACCOUNT_NBR int NULL,
    FL_NBR int NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    VIN_IND varchar(255) NULL,
    PLATE_RETURN_DT datetime NULL,
    CLAIM_RECEIPT_DT datetime NULL,
    VIN_ID varchar(255) NULL,
    REFUND_TRANS int NULL,
    PLATE_TYPE varchar(255) NULL,
    TIN varchar(255) NULL,
    UNIT_NBR varchar(255) NULL,
    PLATE_NBR varchar(255) NULL,
    DOC_TYPE_IND varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_STAG_RATE (
    IRP_FEE_TYPE varchar(255) NULL,
    VEH_TYPE varchar(255) NULL,
    AXLES_SEATS smallint NULL,
    CARRIER_TYPE varchar(255) NULL,
    COMMODITY_CLASS varchar(255) NULL,
    YEARS_IN_SRVC smallint NULL,
    JUR varchar(255) NULL,
    FEE_EFF_CCYYMM varchar(255) NULL,
    STAG_RATE_CHANGE_ID varchar(255) NULL,
    VEH_WGT int NULL,
    FEE_ADDED_TS datetime NULL,
    FEE_RATE_10_M decimal(18,2) NULL,
    FEE_RATE_11_M decimal(18,2) NULL,
    FEE_RATE_12_M decimal(18,2) NULL,
    FEE_RATE_1_M decimal(18,2) NULL,
    FEE_RATE_2_M decimal(18,2) NULL,
    FEE_RATE_3_M decimal(18,2) NULL,
    FEE_RATE_4_M decimal(18,2) NULL,
    FEE_RATE_5_M decimal(18,2) NULL,
    FEE_RATE_6_M decimal(18,2) NULL,
    FEE_RATE_7_M decimal(18,2) NULL,
    FEE_RATE_8_M decimal(18,2) NULL,
    FEE_RATE_9_M decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_STAG_FEE_CALC (
    JUR_CD varchar(255) NULL,
    CALC_CLASS varchar(255) NULL,
    CALC_CLASS_EFF_DT datetime NULL,
    STAG_RATE_CHANGE_F varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_IR_INT_RATE (
    RATE_BEGIN_DT datetime NULL,
    RATE_END_DT datetime NULL,
    RATE varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_EXCHG_RATE (
    COUNTRY_CD varchar(255) NULL,
    EFF_DT datetime NULL,
    EXCHG_RATE decimal(18,6) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- The service (administrative) fees a supplement is charged besides the apportioned fees (008's getAdminFees and 015's
-- GET_SERVICE_FEE by base jurisdiction, fee type and date; 010's AdminFeeDaoSql keeps them), the two of the base
-- jurisdiction the OH fee calculator names: BMV (every vehicle added or renewed) and TA (a temporary authority), and the
-- unladen weight permit's (UWT), which its report reads (005 GenerateUnladenWeightPmtReport).
CREATE TABLE dbo.MCS_SRVC_FEE (
    BASE_JUR varchar(2) NULL,
    ADM_FEE_TYPE varchar(10) NULL,
    SRVC_EFF_DT datetime NULL,
    SRVC_EXP_DT datetime NULL,
    ADM_FEE_M decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO
INSERT INTO dbo.MCS_SRVC_FEE (BASE_JUR, ADM_FEE_TYPE, SRVC_EFF_DT, SRVC_EXP_DT, ADM_FEE_M, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'BMV', '2000-01-01', '2099-12-31', 11.00, '2000-01-01', 'SYSTEM'),
('OH', 'TA', '2000-01-01', '2099-12-31', 15.00, '2000-01-01', 'SYSTEM'),
('OH', 'UWT', '2000-01-01', '2099-12-31', 20.00, '2000-01-01', 'SYSTEM');
GO

-- The supplements submitted for the agency's processing (015's WebProcessingDaoSql: the web process queue and dashboard; a
-- billed supplement's record is read for update when it is billed), one row per submission.
CREATE TABLE dbo.MCS_IR_WEB_PROCESS (
    UID1 int NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    SUP_TYPE_IND varchar(10) NULL,
    AMENDMENT_NBR int NULL,
    APP_TYPE_IND varchar(10) NULL,
    FUEL_TYPE varchar(10) NULL,
    IMAGEFILE varchar(4000) NULL,
    MCS_COMMENT varchar(4000) NULL,
    RETURN_QTR smallint NULL,
    RETURN_YEAR smallint NULL,
    STATUS_IND varchar(10) NULL,
    SUBMITTED_DT datetime NULL,
    WEB_USERID varchar(255) NULL,
    ASSIGNEE_USERID varchar(255) NULL,
    PRIORITY_IND varchar(10) NULL,
    SRVC_LOCATION varchar(255) NULL,
    CREATE_TS datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- The web process record's UID1 (McsIrWebProcessDaoSql.getUid, WebProcessingDaoSql; billing inserts the record).
CREATE SEQUENCE dbo.SEQ_MCS_IR_WEB_PROCESS__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

-- The supplement types (SUPPTYPE: the transaction codes 008's config names and the IRP menu sets) and supplement
-- statuses (SUPPSTS: O open, F finalized, I invoiced, P paid, C completed, R reinstated, D deleted; the codes the code compares) the screens show.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUPPTYPE', 'AAC', 'NEW REGISTRANT', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'AFL', 'NEW FLEET', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'AVE', 'ADD VEHICLE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'AJU', 'ADD JURISDICTION', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'DEV', 'DELETE VEHICLE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'CWT', 'WEIGHT CHANGE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'RWC', 'RENEWAL', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'RCC', 'REPLACE CAB CARD', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'O', 'OPEN', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'F', 'FINALIZED', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'I', 'INVOICED', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'P', 'PAID', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'C', 'COMPLETED', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'R', 'REINSTATED', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'D', 'DELETED', '2000-01-01', 'SYSTEM');
GO
-- The fee notice's report types (IRPTTYPE: billing and REPRINT INVOICE list them; the codes their handlers compare):
-- 1 the fee notice with its jurisdiction and administration fee pages, 2 also the unit page, 3 also the unit by
-- jurisdiction pages (REPRINT INVOICE's 4 and 5 repeat 2 and 3, billing prints none for them).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('IRPTTYPE', '1', 'BY JURISDICTION', '2000-01-01', 'SYSTEM'),
('IRPTTYPE', '2', 'BY JURISDICTION AND UNIT', '2000-01-01', 'SYSTEM'),
('IRPTTYPE', '3', 'BY JURISDICTION, UNIT AND UNIT BY JURISDICTION', '2000-01-01', 'SYSTEM');
GO

-- The IRP menu's supplement and fee cards (level-3 tabs under the side-bar tab IRP, 12), each item a function whose name
-- PageControllerForIRP turns into the transaction (ADD VEHICLE -> AVE, RENEWAL -> RWC, DELETE VEHICLE -> DEV).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3401, 'ADD VEHICLE',              'Supplement;displayPage=SupplementSearch',                    'N', '2000-01-01', 'SYSTEM'),
(3402, 'RENEWAL',                  'Supplement;displayPage=SupplementSearch',                    'N', '2000-01-01', 'SYSTEM'),
(3403, 'DELETE VEHICLE',           'Supplement;displayPage=SupplementSearch',                    'N', '2000-01-01', 'SYSTEM'),
(3404, 'SUPPLEMENT INQUIRY',       'Supplement;displayPage=SupplementInquirySearch',             'N', '2000-01-01', 'SYSTEM'),
(3405, 'WIP',                      'WIP;displayPage=WIP',                                        'N', '2000-01-01', 'SYSTEM'),
(3406, 'UPDATE EFFECTIVE DATE',    'UpdateSuppEffctDate;displayPage=UpdateSuppEffctDate',        'N', '2000-01-01', 'SYSTEM'),
(3407, 'CANCEL PAYMENT',           'Supplement;displayPage=CancelPaymentSearch',                 'N', '2000-01-01', 'SYSTEM'),
(3408, 'REINSTATEMENT',            'Supplement;displayPage=SupplementSearch',                    'N', '2000-01-01', 'SYSTEM'),
(3411, 'HAND CALCULATION',         'HandCalc;displayPage=HandCalCInput',                         'N', '2000-01-01', 'SYSTEM'),
(3412, 'FEES SCHEDULE',            'FeesSchedule;displayPage=FEES_SCHEDULE_INQUIRY',             'N', '2000-01-01', 'SYSTEM'),
(3413, 'JURISDICTION FEE INQUIRY', 'JurisdictionFeeInquiry;displayPage=JURISDICTION_FEE_INQUIRY', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3400, 'SUPPLEMENT',               3, 12,   3, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3401, 'ADD VEHICLE',              4, 3400, 1, 3401, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3402, 'RENEWAL',                  4, 3400, 2, 3402, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3403, 'DELETE VEHICLE',           4, 3400, 3, 3403, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3404, 'SUPPLEMENT INQUIRY',       4, 3400, 4, 3404, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3405, 'WORK IN PROGRESS',         4, 3400, 5, 3405, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3406, 'UPDATE EFFECTIVE DATE',    4, 3400, 6, 3406, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3407, 'CANCEL PAYMENT',           4, 3400, 7, 3407, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3408, 'REINSTATEMENT',            4, 3400, 8, 3408, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3410, 'FEES',                     3, 12,   4, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3411, 'HAND CALCULATION',         4, 3410, 1, 3411, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3412, 'FEES SCHEDULE',            4, 3410, 2, 3412, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3413, 'JURISDICTION FEE INQUIRY', 4, 3410, 3, 3413, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
-- The supplement card's functions that open their supplement on a paid fleet from the supplement search as ADD VEHICLE does,
-- named as PageControllerForIRP maps them (ADD JURISDICTION -> AJU, UPDATE WEIGHT GROUP -> CWT, COMBINED -> CMB).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3420, 'ADD JURISDICTION',    'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM'),
(3421, 'UPDATE WEIGHT GROUP', 'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM'),
(3422, 'COMBINED',            'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3420, 'ADD JURISDICTION',    4, 3400, 10, 3420, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3421, 'UPDATE WEIGHT GROUP', 4, 3400, 11, 3421, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3422, 'COMBINED',            4, 3400, 12, 3422, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3420 AND 3424;
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3420 AND 3424;
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUPPTYPE', 'CMB', 'COMBINED', '2000-01-01', 'SYSTEM');
GO
-- COMMENT INQUIRY: a fleet's comments by panel (SupplementController's CommentInquirySearch; nothing led to it).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(970, 'COMMENT INQUIRY', 'Supplement;displayPage=CommentInquirySearch', 'N', '2000-01-01', 'SYSTEM');
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(970, 'COMMENT INQUIRY', 4, 3400, 13, 970, 'IRP', 'N', '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 970, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 970, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3400 AND 3419;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3400 AND 3419;
GO
-- REINSTATEMENT (REI) opens its supplement from the supplement search as RENEWAL does; the search of completed
-- reinstatements whose details page backs one out is CANCEL_REINSTATEMENT (the IrpFunction 016's back-out checks).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(900, 'CANCEL_REINSTATEMENT', 'Supplement;displayPage=CancelFleetReinstatement', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(900, 'CANCEL REINSTATEMENT', 4, 3400, 9, 900, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 900, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 900, '2000-01-01', 'SYSTEM');
GO

-- 008's fee engine (MCSFeeDriverDAOSql): the procedures of a supplement's fee calculation, written from their callers
-- (the parameters each DAO method passes, the columns it reads back). The fleet (MCS_IR_FL), its supplements (MCS_IR_SUP),
-- the supplement's vehicles (MCS_IR_VEH_SUP with the vehicle row MCS_IR_VEH of the highest SEQ_NBR, as REPRINT_FEE_INFO
-- joins them, and its registration MCS_IR_REG: weight, purchase, plate), the fleet's distance by jurisdiction (MCS_IR_MLG) and its weight groups (MCS_IR_WGT_GROUP) in; the
-- computed fees (MCS_IR_VEH_FEES, MCS_IR_BASE_VEH_FEES, MCS_IR_VEH_SUP_FEE) out; the tables of the vehicle and mileage steps
-- are 55_irp_vehicle.sql's. The rates: MCS_IR_STAG_RATE.

-- getSupType: the supplement's type (SUPP_TYPE_I).
CREATE PROCEDURE dbo.GETSUPTYPE
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT SUP_TYPE_IND AS SUPP_TYPE_I
    FROM dbo.MCS_IR_SUP
    WHERE ACCOUNT_NBR = @carrAcctNum AND FL_NBR = @fleetNum AND FL_EXP_MM = @fleetMonth AND FL_EXP_CCYY = @fleetCCYY
      AND SUP_NBR = @suppNum;
END
GO

-- getFleetFee / getOldFleetFee: the fleet's carrier type and commodity class, the supplement's effective date and type.
CREATE PROCEDURE dbo.GETFLEETFEE
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT ISNULL(F.FL_CARRIER_TYPE_IND, '') AS FLT_CARRIER_TYPE_I,
           ISNULL(F.COMMODITY_CLASS_IND, '') AS COMMODITY_CLASS_I,
           ISNULL(S.SUP_EFF_DT, F.FL_EFF_DT) AS SUPP_EFF_D,
           ISNULL(F.FL_EFF_DT, S.SUP_EFF_DT) AS FL_EFF_DT,
           ISNULL(F.WY_INTRA_ST_F, 'N') AS WY_INTRA_ST_F,
           ISNULL(S.MAIL_F, 'N') AS MAIL_F,
           S.SUP_TYPE_IND AS SUPP_TYPE_I
    FROM dbo.MCS_IR_SUP S
    JOIN dbo.MCS_IR_FL F ON F.ACCOUNT_NBR = S.ACCOUNT_NBR AND F.FL_NBR = S.FL_NBR AND F.FL_EXP_CCYY = S.FL_EXP_CCYY
                        AND F.FL_EXP_MM = S.FL_EXP_MM
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @suppNum;
END
GO

-- getFleetToFleetInfo: the fleet a transferred or renewed fleet comes from (its vehicles' transfer-from keys).
CREATE PROCEDURE dbo.GETOLDFLEETFEE
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT DISTINCT TFR_FROM_AC_NBR, TFR_FROM_FL_NBR, TFR_FROM_FL_CCYY, TFR_FROM_FL_MM, ISNULL(TFR_FROM_SUP_NBR, 0) AS TFR_FROM_SUP_NBR
    FROM dbo.MCS_IR_VEH_SUP
    WHERE ACCOUNT_NBR = @carrAcctNum AND FL_NBR = @fleetNum AND FL_EXP_MM = @fleetMonth AND FL_EXP_CCYY = @fleetCCYY
      AND SUP_NBR = @suppNum AND TFR_FROM_FL_NBR IS NOT NULL;
END
GO

-- getOldFleetForCHC (a carrier type change, CFF): the fleet's carrier type and commodity class before the change (the fleet's
-- latest history row, the before image its save writes), the supplement's effective date.
CREATE PROCEDURE dbo.GETOLDFLEETFEE_CHC
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT TOP 1 ISNULL(H.FL_CARRIER_TYPE_IND, ISNULL(F.FL_CARRIER_TYPE_IND, '')) AS OLD_CARRIER_TYPE_I,
           ISNULL(H.COMMODITY_CLASS_IND, ISNULL(F.COMMODITY_CLASS_IND, '')) AS OLD_COMMDT_CLASS_I,
           ISNULL(S.SUP_EFF_DT, F.FL_EFF_DT) AS SUPP_EFF_D,
           ISNULL(F.FL_EFF_DT, S.SUP_EFF_DT) AS FL_EFF_DT,
           ISNULL(F.WY_INTRA_ST_F, 'N') AS WY_INTRA_ST_F
    FROM dbo.MCS_IR_SUP S
    JOIN dbo.MCS_IR_FL F ON F.ACCOUNT_NBR = S.ACCOUNT_NBR AND F.FL_NBR = S.FL_NBR AND F.FL_EXP_CCYY = S.FL_EXP_CCYY
                        AND F.FL_EXP_MM = S.FL_EXP_MM
    LEFT JOIN dbo.MCS_IR_FL_HIST H ON H.ACCOUNT_NBR = F.ACCOUNT_NBR AND H.FL_NBR = F.FL_NBR AND H.FL_EXP_CCYY = F.FL_EXP_CCYY
                        AND H.FL_EXP_MM = F.FL_EXP_MM
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @suppNum
    ORDER BY H.FL_SRVC_TS DESC, H.LAST_UPD_TS DESC;
END
GO

-- getJursidictionFee (JURIS, PERCENT_Q) and getJurisMileageMap (JURIS, MILEAGE_Q): the fleet's distance by jurisdiction,
-- the rows of the latest mileage entered up to this supplement.
CREATE PROCEDURE dbo.GETJURISFEE
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT M.JUR AS JURIS, CAST(ISNULL(M.MLG_PERCENT, 0) AS decimal(9,4)) AS PERCENT_Q, CAST(ISNULL(M.MLG, 0) AS int) AS MILEAGE_Q
    FROM dbo.MCS_IR_MLG M
    WHERE M.ACCOUNT_NBR = @carrAcctNum AND M.FL_NBR = @fleetNum AND M.FL_EXP_MM = @fleetMonth AND M.FL_EXP_CCYY = @fleetCCYY
      AND M.SUP_NBR = (SELECT MAX(M2.SUP_NBR) FROM dbo.MCS_IR_MLG M2
                       WHERE M2.ACCOUNT_NBR = @carrAcctNum AND M2.FL_NBR = @fleetNum AND M2.FL_EXP_MM = @fleetMonth
                         AND M2.FL_EXP_CCYY = @fleetCCYY AND M2.SUP_NBR <= @suppNum)
    ORDER BY M.JUR;
END
GO

-- The same for an add-jurisdiction supplement (its own rows hold the jurisdictions added).
CREATE PROCEDURE dbo.GETJURISFEE_ADJ
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    EXEC dbo.GETJURISFEE @carrAcctNum, @fleetNum, @fleetMonth, @fleetCCYY, @suppNum, @OUT_SQLCODE OUTPUT;
END
GO

-- getVehicles: the supplement's vehicles, rows startIndex..endIndex, with what each fee calculator reads of them.
CREATE PROCEDURE dbo.GETVEHICLES
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @startIndex int, @endIndex int,
    @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT * FROM (
    SELECT ROW_NUMBER() OVER (ORDER BY S.VEH_ID) AS ROW_NBR,
           ISNULL(V.BODY_STYLE_IND, '') AS BODY_STYLE_I,
           R.TRL_LST_FEE_CCYY,
           CAST(ISNULL(S.BACK_WEIGHT_Q, 0) AS int) AS BACK_WEIGHT_Q,
           CAST(ISNULL(S.BACK_MONTH_Q, 0) AS smallint) AS BACK_MONTH_Q,
           R.PLATE_NBR,
           ISNULL(S.ADM_F, 'N') AS ADM_F,
           S.TRL_FEE_INV_DT,
           R.STKR_TYPE,
           R.STKR_CCYY,
           ISNULL(CAST(S.CNTY_PLATE_NBR AS varchar(20)), '') AS CNTY_PLATE_NBR,
           ISNULL(S.CNTY_PLATE_TYPE, '') AS CNTY_PLATE_TYPE,
           S.CREDIT_MM_NBR,
           CAST(ISNULL(S.CNTY_WGT, 0) AS int) AS CNTY_WGT,
           CAST(S.VEH_ID AS int) AS VEH_ID,
           ISNULL(V.VIN_ID, '') AS VIN_I,
           ISNULL(S.PLATE_RETURN_F, 'N') AS PLATE_RETURNED_F,
           S.DELETE_DT,
           CAST(ISNULL(S.REG_ID, 0) AS int) AS REG_ID,
           CAST(ISNULL(V.SEATS, 0) AS smallint) AS SEATS_Q,
           R.FACTORY_M,
           CAST(ISNULL(R.PURCH_M_USD, 0) AS decimal(15,2)) AS PURCHASE_M,
           ISNULL(R.PURCH_DT, S.VEH_SUP_EFF_DT) AS PURCHASE_D,
           CAST(ISNULL(R.GROSS_WGT_LBS, 0) AS int) AS GROSS_WEIGHT_Q,
           CAST(ISNULL(V.UNLADEN_WGT, 0) AS int) AS UNLADEN_WEIGHT_Q,
           ISNULL(V.FUEL_TYPE_IND, '') AS FUEL_TYPE_I,
           V.MODEL_CCYY,
           CAST(ISNULL(V.AXLES, 0) AS smallint) AS AXLES_Q,
           CAST(ISNULL(V.COMBINED_AXLES, 0) AS smallint) AS COMBINED_AXLES,
           CAST(ISNULL(R.WGT_GROUP_NBR, 0) AS smallint) AS WEIGHT_GROUP_NBR,
           S.VEH_SUP_EFF_DT AS VEH_SUPP_EFF_D,
           ISNULL(S.CALRARIO_F, 'N') AS CALRARIO_F,
           ISNULL(S.CALRARIO_TRL_F, 'N') AS CALRARIO_TRL_F,
           ISNULL(S.RALROREL_SPECIAL_TRK_IND, 'N') AS RALROREL_SPECIAL_TRK_I,
           ISNULL(S.CALRARIO_SPTRUCK_F, 'N') AS CO_SPECIAL_TRUCK,
           ISNULL(S.MCO_F, 'N') AS MCO_F,
           ISNULL(S.CAB_CARD_F, 'N') AS CAB_CARD_F,
           CAST(ISNULL(S.TFR_FROM_FL_NBR, 0) AS smallint) AS XFR_FRM_FLT_NBR,
           ISNULL(CAST(S.TFR_PLATE_NBR AS varchar(20)), '') AS XFR_PLATE_NBR,
           ISNULL(S.SRVC_TYPE_IND, '') AS SERVICE_TYPE_I,
           CAST(ISNULL(S.SRVC_TRANS_ID, 0) AS int) AS SERVICE_TRANS_ID,
           ISNULL(S.PERSONALIZED_F, 'N') AS PERSONALIZED_F,
           ISNULL(S.DISTINCTIVE_TAG_F, 'N') AS DISTINCTIVE_TAG_F,
           ISNULL(S.CITATION_F, 'N') AS CITATION_F,
           ISNULL(S.CHNG_OWNER_F, 'N') AS CHNG_OWNER_F,
           ISNULL(S.NEW_PLATE_F, 'N') AS NEW_PLATE_F,
           ISNULL(S.TFR_PLATE_TYPE, '') AS XFR_PLATE_TYPE
    FROM dbo.MCS_IR_VEH_SUP S
    JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = S.VEH_ID
    LEFT JOIN dbo.MCS_IR_REG R ON R.REG_ID = S.REG_ID
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @suppNum
      AND ISNULL(S.SRVC_TYPE_IND, '') NOT IN ('AXF', 'VCF')   -- the vehicle an add with transfer replaces: its new vehicle's old one (GETOLDVEHICLE_ADX); a VIN correction's old VIN (its VCT the new), which has no fee operation either
      AND V.SEQ_NBR = (SELECT MAX(V2.SEQ_NBR) FROM dbo.MCS_IR_VEH V2
                       WHERE V2.VEH_ID = S.VEH_ID)
    ) R
    WHERE R.ROW_NBR BETWEEN @startIndex AND @endIndex
    ORDER BY R.ROW_NBR;
END
GO

-- getVehicles_FTF (a fleet-to-fleet transfer, XFF): the vehicles transferred onto this supplement, as getVehicles gives
-- them (the from-fleet's keys passed are not read: the vehicle's rows on this supplement carry its transfer-from fleet).
CREATE PROCEDURE dbo.GETVEHICLES_FTF
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @startIndex int, @endIndex int,
    @xfrFromfleetNum int, @xfrFromsupNum int, @xfrFromfleetMonth int, @xfrFromfleetCCYY int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    EXEC dbo.GETVEHICLES @carrAcctNum, @fleetNum, @fleetMonth, @fleetCCYY, @suppNum, @startIndex, @endIndex, @OUT_SQLCODE OUTPUT;
END
GO

CREATE PROCEDURE dbo.GETVEHICLES_ADJ
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @startIndex int, @endIndex int,
    @OUT_SQLCODE int OUTPUT
AS
BEGIN
    EXEC dbo.GETVEHICLES @carrAcctNum, @fleetNum, @fleetMonth, @fleetCCYY, @suppNum, @startIndex, @endIndex, @OUT_SQLCODE OUTPUT;
END
GO

-- The same for a carrier type change (CFF): the vehicles on its supplement, read as GETVEHICLES's rows.
CREATE PROCEDURE dbo.GETVEHICLES_CHC
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @startIndex int, @endIndex int,
    @OUT_SQLCODE int OUTPUT
AS
BEGIN
    EXEC dbo.GETVEHICLES @carrAcctNum, @fleetNum, @fleetMonth, @fleetCCYY, @suppNum, @startIndex, @endIndex, @OUT_SQLCODE OUTPUT;
END
GO

-- getJurisWeightMap: three result sets in this order: the weight group's maximum gross weight (its latest row: a group of
-- an earlier registration year stands, as WeightGroupDaoSql reads it), the jurisdictions that
-- take it (the fleet's mileage jurisdictions), the weights registered per jurisdiction (MCS_IR_WGT).
CREATE PROCEDURE dbo.GETALLWGTGROUP
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @wgtGrpNbr int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT TOP 1 CAST(W.MAX_GROSS_WGT_LBS AS int) AS MAX_GROSS_WEIGHT_Q
    FROM dbo.MCS_IR_WGT_GROUP W
    WHERE W.ACCOUNT_NBR = @carrAcctNum AND W.FL_NBR = @fleetNum AND W.WGT_GROUP_NBR = @wgtGrpNbr
      AND (W.FL_EXP_CCYY < @fleetCCYY OR (W.FL_EXP_CCYY = @fleetCCYY AND W.SUP_NBR <= @suppNum))
    ORDER BY W.FL_EXP_CCYY DESC, W.SUP_NBR DESC;
    SELECT DISTINCT M.JUR AS JURIS
    FROM dbo.MCS_IR_MLG M
    WHERE M.ACCOUNT_NBR = @carrAcctNum AND M.FL_NBR = @fleetNum AND M.FL_EXP_MM = @fleetMonth AND M.FL_EXP_CCYY = @fleetCCYY
      AND M.SUP_NBR <= @suppNum;
    SELECT G.JUR AS JURIS, CAST(ISNULL(G.WGT_LBS, 0) AS int) AS WEIGHT_Q
    FROM dbo.MCS_IR_WGT G
    WHERE G.ACCOUNT_NBR = @carrAcctNum AND G.FL_NBR = @fleetNum AND G.FL_EXP_MM = @fleetMonth AND G.FL_EXP_CCYY = @fleetCCYY
      AND G.WGT_GROUP_NBR = @wgtGrpNbr
      AND G.SUP_NBR = (SELECT MAX(G2.SUP_NBR) FROM dbo.MCS_IR_WGT G2
                       WHERE G2.ACCOUNT_NBR = @carrAcctNum AND G2.FL_NBR = @fleetNum AND G2.FL_EXP_MM = @fleetMonth
                         AND G2.FL_EXP_CCYY = @fleetCCYY AND G2.WGT_GROUP_NBR = @wgtGrpNbr AND G2.SUP_NBR <= @suppNum);
END
GO

-- getOldWgtGrpNbr: the vehicle's weight group in the supplement before this one (its registration's: the vehicle page
-- saves it on the registration).
CREATE PROCEDURE dbo.GETWGTGRPNBR
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @vehId int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT CAST(R.WGT_GROUP_NBR AS smallint) AS WEIGHT_GROUP_NBR
    FROM dbo.MCS_IR_VEH_SUP S JOIN dbo.MCS_IR_REG R ON R.REG_ID = S.REG_ID
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.VEH_ID = @vehId
      AND S.SUP_NBR = (SELECT MAX(S2.SUP_NBR) FROM dbo.MCS_IR_VEH_SUP S2
                       WHERE S2.ACCOUNT_NBR = @carrAcctNum AND S2.FL_NBR = @fleetNum AND S2.FL_EXP_MM = @fleetMonth
                         AND S2.FL_EXP_CCYY = @fleetCCYY AND S2.VEH_ID = @vehId AND S2.SUP_NBR < @suppNum);
END
GO

-- getOldJurisWeightMapForWgtChange (a weight change, CWT): the weight groups changed on this supplement, with each
-- jurisdiction's weight as it stood before it (its latest row of an earlier supplement).
CREATE PROCEDURE dbo.GETOLDWEIGHT
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT CAST(G.WGT_GROUP_NBR AS smallint) AS WEIGHT_GROUP_NBR, G.JUR AS JURIS, CAST(ISNULL(G.WGT_LBS, 0) AS int) AS OLD_WEIGHT_Q
    FROM dbo.MCS_IR_WGT G
    WHERE G.ACCOUNT_NBR = @carrAcctNum AND G.FL_NBR = @fleetNum AND G.FL_EXP_MM = @fleetMonth AND G.FL_EXP_CCYY = @fleetCCYY
      AND G.WGT_GROUP_NBR IN (SELECT C.WGT_GROUP_NBR FROM dbo.MCS_IR_WGT C
                              WHERE C.ACCOUNT_NBR = @carrAcctNum AND C.FL_NBR = @fleetNum AND C.FL_EXP_MM = @fleetMonth
                                AND C.FL_EXP_CCYY = @fleetCCYY AND C.SUP_NBR = @suppNum)
      AND G.SUP_NBR = (SELECT MAX(G2.SUP_NBR) FROM dbo.MCS_IR_WGT G2
                       WHERE G2.ACCOUNT_NBR = @carrAcctNum AND G2.FL_NBR = @fleetNum AND G2.FL_EXP_MM = @fleetMonth
                         AND G2.FL_EXP_CCYY = @fleetCCYY AND G2.WGT_GROUP_NBR = G.WGT_GROUP_NBR AND G2.JUR = G.JUR
                         AND G2.SUP_NBR < @suppNum)
    ORDER BY G.WGT_GROUP_NBR, G.JUR;
END
GO

-- getVehSupEffDtForWgtChange: the vehicle's effective date in the supplement before this one.
CREATE PROCEDURE dbo.GETOLDSUPEFFDT
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @vehId int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT S.VEH_SUP_EFF_DT AS SUPP_EFF_D
    FROM dbo.MCS_IR_VEH_SUP S
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.VEH_ID = @vehId
      AND S.SUP_NBR = (SELECT MAX(S2.SUP_NBR) FROM dbo.MCS_IR_VEH_SUP S2
                       WHERE S2.ACCOUNT_NBR = @carrAcctNum AND S2.FL_NBR = @fleetNum AND S2.FL_EXP_MM = @fleetMonth
                         AND S2.FL_EXP_CCYY = @fleetCCYY AND S2.VEH_ID = @vehId AND S2.SUP_NBR < @suppNum);
END
GO

-- getVehicleFeeList / getVehicleFeeRecord: the fees the vehicle was charged by jurisdiction in its supplement before this
-- one (what a credit is counted from).
CREATE PROCEDURE dbo.GETVEH_FEE_REC
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @vehId int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT CAST(F.VEH_ID AS int) AS VEH_ID, F.JUR AS JURIS,
           ISNULL(B.TRAILER_FEE_F, 'N') AS TRAILER_FEE_F,
           CAST(ISNULL(F.IRP_FEE_M, 0) AS decimal(18,2)) AS IRP_FEE_M,
           CAST(ISNULL(F.IRP_FEE_2ND_M, 0) AS decimal(18,2)) AS IRP_FEE_2ND_M,
           CAST(ISNULL(F.VEH_FULL_M, 0) AS decimal(18,2)) AS VEH_FULL_M,
           CAST(ISNULL(F.CREDIT_M, 0) AS decimal(18,2)) AS CREDIT_M,
           CAST(0 AS decimal(18,2)) AS PERMIT_FEE_M,
           CAST(ISNULL(B.PERMIT_CREDIT_FEE_M, 0) AS decimal(18,2)) AS PERMIT_CRD_FEE_M,
           CAST(ISNULL(B.BASE_M, 0) AS decimal(18,2)) AS BASE_M,
           CAST(ISNULL(B.ADVALOREM_TAX_M, 0) AS decimal(18,2)) AS ADVALOREM_TAX_M,
           CAST(ISNULL(B.BASE_EXTRA_M, 0) AS decimal(18,2)) AS BASE_EXTRA_M
    FROM dbo.MCS_IR_VEH_FEES F
    LEFT JOIN dbo.MCS_IR_BASE_VEH_FEES B ON B.ACCOUNT_NBR = F.ACCOUNT_NBR AND B.FL_NBR = F.FL_NBR AND B.FL_EXP_CCYY = F.FL_EXP_CCYY
                                        AND B.FL_EXP_MM = F.FL_EXP_MM AND B.SUP_NBR = F.SUP_NBR AND B.VEH_ID = F.VEH_ID
    WHERE F.ACCOUNT_NBR = @carrAcctNum AND F.FL_NBR = @fleetNum AND F.FL_EXP_MM = @fleetMonth AND F.FL_EXP_CCYY = @fleetCCYY
      AND F.VEH_ID = @vehId
      AND F.SUP_NBR = (SELECT MAX(F2.SUP_NBR) FROM dbo.MCS_IR_VEH_FEES F2
                       WHERE F2.ACCOUNT_NBR = @carrAcctNum AND F2.FL_NBR = @fleetNum AND F2.FL_EXP_MM = @fleetMonth
                         AND F2.FL_EXP_CCYY = @fleetCCYY AND F2.VEH_ID = @vehId AND F2.SUP_NBR < @suppNum);
END
GO

-- deleteFeeEntry: a new calculation starts from no fee rows of the supplement (of the one vehicle when a VIN is given).
CREATE PROCEDURE dbo.DELETE_FEE_ENTRY
    @accountNbr int, @fltNbr int, @fltExpMM int, @fltExpCCYY int, @suppNbr int, @OUT_SQLCODE int OUTPUT,
    @OUT_TABLE_NAME varchar(30) OUTPUT, @vin varchar(255)
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SET @OUT_TABLE_NAME = '';
    DELETE FROM dbo.MCS_IR_VEH_FEES
    WHERE ACCOUNT_NBR = @accountNbr AND FL_NBR = @fltNbr AND FL_EXP_MM = @fltExpMM AND FL_EXP_CCYY = @fltExpCCYY AND SUP_NBR = @suppNbr
      AND (@vin = '' OR VEH_ID IN (SELECT VEH_ID FROM dbo.MCS_IR_VEH WHERE VIN_ID = @vin));
    DELETE FROM dbo.MCS_IR_BASE_VEH_FEES
    WHERE ACCOUNT_NBR = @accountNbr AND FL_NBR = @fltNbr AND FL_EXP_MM = @fltExpMM AND FL_EXP_CCYY = @fltExpCCYY AND SUP_NBR = @suppNbr
      AND (@vin = '' OR VEH_ID IN (SELECT VEH_ID FROM dbo.MCS_IR_VEH WHERE VIN_ID = @vin));
    DELETE FROM dbo.MCS_IR_VEH_SUP_FEE
    WHERE ACCOUNT_NBR = @accountNbr AND FL_NBR = @fltNbr AND FL_EXP_MM = @fltExpMM AND FL_EXP_CCYY = @fltExpCCYY AND SUP_NBR = @suppNbr
      AND (@vin = '' OR VEH_ID IN (SELECT VEH_ID FROM dbo.MCS_IR_VEH WHERE VIN_ID = @vin));
END
GO

-- logVehicleFee: one jurisdiction's fee, full fee and credit, written for each vehicle of the '|'-joined id list.
CREATE PROCEDURE dbo.INSERTVEHICLEFEE
    @qid varchar(30), @carrAcctNum int, @fltNbr smallint, @fleetExpCCYY smallint, @fleetExpMM smallint, @supNbr smallint,
    @in_vinlist varchar(4000), @juris varchar(10), @fee_m decimal(18,2), @vech_full_m decimal(18,2), @credit_m decimal(18,2),
    @lastUpdtUserId varchar(255), @OUT_SQLCODE int OUTPUT
AS
BEGIN
    DECLARE @list varchar(4000) = @in_vinlist + '|';
    DECLARE @at int = CHARINDEX('|', @list);
    WHILE @at > 0
    BEGIN
        IF @at > 1
        BEGIN
            DELETE FROM dbo.MCS_IR_VEH_FEES
            WHERE ACCOUNT_NBR = @carrAcctNum AND FL_NBR = @fltNbr AND FL_EXP_CCYY = @fleetExpCCYY AND FL_EXP_MM = @fleetExpMM
              AND SUP_NBR = @supNbr AND VEH_ID = CAST(SUBSTRING(@list, 1, @at - 1) AS int) AND JUR = @juris;
            INSERT INTO dbo.MCS_IR_VEH_FEES (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, JUR, IRP_FEE_M,
                                             VEH_FULL_M, CREDIT_M, LAST_UPD_TS, LAST_UPD_USERID)
            VALUES (@carrAcctNum, @fltNbr, @fleetExpCCYY, @fleetExpMM, @supNbr, CAST(SUBSTRING(@list, 1, @at - 1) AS int), @juris,
                    @fee_m, @vech_full_m, @credit_m, GETDATE(), @lastUpdtUserId);
        END
        SET @list = SUBSTRING(@list, @at + 1, 4000);
        SET @at = CHARINDEX('|', @list);
    END
    SET @OUT_SQLCODE = 0;
END
GO

-- logVehicleBaseFee: the base jurisdiction's own amounts of each vehicle of the list.
CREATE PROCEDURE dbo.INSERTVEHICLEBASEFEE
    @qid varchar(30), @carrAcctNum int, @fltNbr int, @fleetExpCCYY int, @fleetExpMM int, @supNbr int, @in_vinlist varchar(4000),
    @IRP_FEE_2ND_M decimal(18,2), @TRAILER_FEE_F varchar(10), @PERMIT_CRD_FEE_M decimal(18,2), @ADVALOREM_TAX_M decimal(18,2),
    @BASE_M decimal(18,2), @BASE_EXTRA_M decimal(18,2), @TAG_CREDIT_M decimal(18,2), @lastUpdtUserId varchar(255),
    @OUT_SQLCODE int OUTPUT
AS
BEGIN
    DECLARE @list varchar(4000) = @in_vinlist + '|';
    DECLARE @at int = CHARINDEX('|', @list);
    WHILE @at > 0
    BEGIN
        IF @at > 1
        BEGIN
            DELETE FROM dbo.MCS_IR_BASE_VEH_FEES
            WHERE ACCOUNT_NBR = @carrAcctNum AND FL_NBR = @fltNbr AND FL_EXP_CCYY = @fleetExpCCYY AND FL_EXP_MM = @fleetExpMM
              AND SUP_NBR = @supNbr AND VEH_ID = CAST(SUBSTRING(@list, 1, @at - 1) AS int);
            INSERT INTO dbo.MCS_IR_BASE_VEH_FEES (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, TRAILER_FEE_F,
                                                  PERMIT_CREDIT_FEE_M, ADVALOREM_TAX_M, BASE_M, BASE_EXTRA_M, TAG_CREDIT_FEE_M,
                                                  LAST_UPD_TS, LAST_UPD_USERID)
            VALUES (@carrAcctNum, @fltNbr, @fleetExpCCYY, @fleetExpMM, @supNbr, CAST(SUBSTRING(@list, 1, @at - 1) AS int),
                    @TRAILER_FEE_F, @PERMIT_CRD_FEE_M, @ADVALOREM_TAX_M, @BASE_M, @BASE_EXTRA_M, @TAG_CREDIT_M, GETDATE(), @lastUpdtUserId);
        END
        SET @list = SUBSTRING(@list, @at + 1, 4000);
        SET @at = CHARINDEX('|', @list);
    END
    SET @OUT_SQLCODE = 0;
END
GO

-- logVehicleSuppFee: the supplement fees (administrative fee types and their amounts, '|'-joined in the same order) of each
-- vehicle of the list.
CREATE PROCEDURE dbo.INSERT_VEH_SUPPFEE
    @queryId varchar(30), @carrAcctNum int, @fltNbr int, @fleetExpCCYY int, @fleetExpMM int, @supNbr int, @in_vinlist varchar(4000),
    @feeTypeList varchar(4000), @feeRateList varchar(4000), @lastUpdtUserId varchar(255), @OUT_SQLCODE int OUTPUT
AS
BEGIN
    DECLARE @vehicles varchar(4000) = @in_vinlist + '|';
    DECLARE @at int = CHARINDEX('|', @vehicles);
    DECLARE @types varchar(4000);
    DECLARE @rates varchar(4000);
    DECLARE @t int;
    DECLARE @r int;
    WHILE @at > 0
    BEGIN
        IF @at > 1
        BEGIN
            SET @types = @feeTypeList + '|';
            SET @rates = @feeRateList + '|';
            SET @t = CHARINDEX('|', @types);
            SET @r = CHARINDEX('|', @rates);
            WHILE @t > 1 AND @r > 1
            BEGIN
                INSERT INTO dbo.MCS_IR_VEH_SUP_FEE (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, ADM_FEE_TYPE, ADM_FEE_M,
                                                    LAST_UPD_TS, LAST_UPD_USERID)
                VALUES (@carrAcctNum, @fltNbr, @fleetExpCCYY, @fleetExpMM, @supNbr, CAST(SUBSTRING(@vehicles, 1, @at - 1) AS int),
                        SUBSTRING(@types, 1, @t - 1), CAST(SUBSTRING(@rates, 1, @r - 1) AS decimal(18,2)), GETDATE(), @lastUpdtUserId);
                SET @types = SUBSTRING(@types, @t + 1, 4000);
                SET @rates = SUBSTRING(@rates, @r + 1, 4000);
                SET @t = CHARINDEX('|', @types);
                SET @r = CHARINDEX('|', @rates);
            END
        END
        SET @vehicles = SUBSTRING(@vehicles, @at + 1, 4000);
        SET @at = CHARINDEX('|', @vehicles);
    END
    SET @OUT_SQLCODE = 0;
END
GO

-- getStaggeredFeeRate: the rate row of the jurisdiction, fee type, vehicle type, axles/seats, carrier type, commodity class
-- and years in service in force at the effective month (the latest FEE_EFF_CCYYMM not after it), in the lightest weight
-- bracket (VEH_WGT, its upper bound) that holds the weight; FEE_RATE_k_M is the rate for 13 - k months.
CREATE PROCEDURE dbo.GetStaggeredInfo
    @in_juris varchar(10), @feetype varchar(10), @vehicletype varchar(10), @axels_seats smallint, @in_carrierType varchar(10),
    @in_commodityclass varchar(10), @in_yearsinservice smallint, @in_vehweight int, @in_effec_ccyymm varchar(6), @month int,
    @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT TOP 1 FEE_RATE_1_M, FEE_RATE_2_M, FEE_RATE_3_M, FEE_RATE_4_M, FEE_RATE_5_M, FEE_RATE_6_M, FEE_RATE_7_M, FEE_RATE_8_M,
                 FEE_RATE_9_M, FEE_RATE_10_M, FEE_RATE_11_M, FEE_RATE_12_M
    FROM dbo.MCS_IR_STAG_RATE R
    WHERE R.JUR = @in_juris AND R.IRP_FEE_TYPE = @feetype AND R.VEH_TYPE = @vehicletype AND R.AXLES_SEATS = @axels_seats
      AND R.CARRIER_TYPE = @in_carrierType AND R.COMMODITY_CLASS = @in_commodityclass AND R.YEARS_IN_SRVC = @in_yearsinservice
      AND R.VEH_WGT >= @in_vehweight
      AND R.FEE_EFF_CCYYMM = (SELECT MAX(R2.FEE_EFF_CCYYMM) FROM dbo.MCS_IR_STAG_RATE R2
                              WHERE R2.JUR = @in_juris AND R2.IRP_FEE_TYPE = @feetype AND R2.FEE_EFF_CCYYMM <= @in_effec_ccyymm)
    ORDER BY R.VEH_WGT;
END
GO

-- The same with the weight in kilograms (the rows of such a jurisdiction hold kilograms).
CREATE PROCEDURE dbo.GetStaggeredInfoForKgs
    @in_juris varchar(10), @feetype varchar(10), @vehicletype varchar(10), @axels_seats smallint, @in_carrierType varchar(10),
    @in_commodityclass varchar(10), @in_yearsinservice smallint, @in_vehweight int, @in_effec_ccyymm varchar(6), @month int,
    @OUT_SQLCODE int OUTPUT
AS
BEGIN
    EXEC dbo.GetStaggeredInfo @in_juris, @feetype, @vehicletype, @axels_seats, @in_carrierType, @in_commodityclass,
         @in_yearsinservice, @in_vehweight, @in_effec_ccyymm, @month, @OUT_SQLCODE OUTPUT;
END
GO

-- getStaggeredFeeChangeDate: the month the jurisdiction's rates last changed, not after the month given.
CREATE PROCEDURE dbo.GetStaggeredFeeChangeDate
    @in_jur varchar(10), @in_dateyyyymm varchar(6), @sql_err_code_out int OUTPUT, @out_dateyyyymm varchar(6) OUTPUT
AS
BEGIN
    SET @sql_err_code_out = 0;
    SELECT @out_dateyyyymm = ISNULL(MAX(FEE_EFF_CCYYMM), '0') FROM dbo.MCS_IR_STAG_RATE
    WHERE JUR = @in_jur AND FEE_EFF_CCYYMM <= @in_dateyyyymm;
END
GO

-- The staggered rates the fee engine (GetStaggeredInfo) and the fee schedule inquiry read, for the two jurisdictions of the
-- example fleets (OH, the base jurisdiction, and IN, its neighbour): the apportionable fee (CF) of a tractor (TT) for any axles, carrier
-- type and commodity class (0, A, A, 0 as the calculators ask), by the upper bound of its weight bracket; FEE_RATE_k_M is
-- the fee for 13 - k months (FEE_RATE_1_M the year's). IN also asks its improvement fee (IF) of a tractor up to 26000 lb, for 12
-- months, and its ownership tax (TF) of one above 11000 lb.
INSERT INTO dbo.MCS_IR_STAG_RATE (JUR, IRP_FEE_TYPE, VEH_TYPE, AXLES_SEATS, CARRIER_TYPE, COMMODITY_CLASS, YEARS_IN_SRVC, VEH_WGT,
    FEE_EFF_CCYYMM, FEE_RATE_1_M, FEE_RATE_2_M, FEE_RATE_3_M, FEE_RATE_4_M, FEE_RATE_5_M, FEE_RATE_6_M, FEE_RATE_7_M, FEE_RATE_8_M,
    FEE_RATE_9_M, FEE_RATE_10_M, FEE_RATE_11_M, FEE_RATE_12_M, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'CF', 'TT', 0, 'A', 'A', 0, 26000, '200001', 700.00, 641.67, 583.33, 525.00, 466.67, 408.33, 350.00, 291.67, 233.33, 175.00, 116.67, 58.33, '2000-01-01', 'SYSTEM'),
('OH', 'CF', 'TT', 0, 'A', 'A', 0, 54000, '200001', 1340.00, 1228.33, 1116.67, 1005.00, 893.33, 781.67, 670.00, 558.33, 446.67, 335.00, 223.33, 111.67, '2000-01-01', 'SYSTEM'),
('OH', 'CF', 'TT', 0, 'A', 'A', 0, 80000, '200001', 1700.00, 1558.33, 1416.67, 1275.00, 1133.33, 991.67, 850.00, 708.33, 566.67, 425.00, 283.33, 141.67, '2000-01-01', 'SYSTEM'),
('IN', 'CF', 'TT', 0, 'A', 'A', 0, 26000, '200001', 540.00, 495.00, 450.00, 405.00, 360.00, 315.00, 270.00, 225.00, 180.00, 135.00, 90.00, 45.00, '2000-01-01', 'SYSTEM'),
('IN', 'CF', 'TT', 0, 'A', 'A', 0, 54000, '200001', 840.00, 770.00, 700.00, 630.00, 560.00, 490.00, 420.00, 350.00, 280.00, 210.00, 140.00, 70.00, '2000-01-01', 'SYSTEM'),
('IN', 'CF', 'TT', 0, 'A', 'A', 0, 80000, '200001', 1100.00, 1008.33, 916.67, 825.00, 733.33, 641.67, 550.00, 458.33, 366.67, 275.00, 183.33, 91.67, '2000-01-01', 'SYSTEM'),
('IN', 'IF', 'TT', 0, 'A', 'A', 0, 80000, '200001', 30.00, 30.00, 30.00, 30.00, 30.00, 30.00, 30.00, 30.00, 30.00, 30.00, 30.00, 30.00, '2000-01-01', 'SYSTEM'),
('IN', 'TF', 'TT', 0, 'A', 'A', 0, 80000, '200001', 120.00, 110.00, 100.00, 90.00, 80.00, 70.00, 60.00, 50.00, 40.00, 30.00, 20.00, 10.00, '2000-01-01', 'SYSTEM');
GO
-- KY, the jurisdiction ADD JURISDICTION adds to the example fleet: its apportionable fee of any vehicle (AA, as its calculator
-- asks) up to 80000 lb, and its ad valorem tax rate (TR, per thousand of the purchase price) for vehicles up to 99 years in service.
INSERT INTO dbo.MCS_IR_STAG_RATE (JUR, IRP_FEE_TYPE, VEH_TYPE, AXLES_SEATS, CARRIER_TYPE, COMMODITY_CLASS, YEARS_IN_SRVC, VEH_WGT,
    FEE_EFF_CCYYMM, FEE_RATE_1_M, FEE_RATE_2_M, FEE_RATE_3_M, FEE_RATE_4_M, FEE_RATE_5_M, FEE_RATE_6_M, FEE_RATE_7_M, FEE_RATE_8_M,
    FEE_RATE_9_M, FEE_RATE_10_M, FEE_RATE_11_M, FEE_RATE_12_M, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('KY', 'CF', 'AA', 0, 'A', 'A', 0, 80000, '200001', 1200.00, 1100.00, 1000.00, 900.00, 800.00, 700.00, 600.00, 500.00, 400.00, 300.00, 200.00, 100.00, '2000-01-01', 'SYSTEM'),
('KY', 'TR', 'AA', 0, 'A', 'A', 0, 99, '200001', 5.00, 5.00, 5.00, 5.00, 5.00, 5.00, 5.00, 5.00, 5.00, 5.00, 5.00, 5.00, '2000-01-01', 'SYSTEM');
GO
-- CT, whose fees 019's VEHICLE_GVW_REPORT sums by gross weight (VehicleSupplementDaoSql GET_GVW_DATA_Ct): its apportionable fee
-- of any vehicle (AA, as its calculator asks) up to 80000 lb (guesses, as KY's).
INSERT INTO dbo.MCS_IR_STAG_RATE (JUR, IRP_FEE_TYPE, VEH_TYPE, AXLES_SEATS, CARRIER_TYPE, COMMODITY_CLASS, YEARS_IN_SRVC, VEH_WGT,
    FEE_EFF_CCYYMM, FEE_RATE_1_M, FEE_RATE_2_M, FEE_RATE_3_M, FEE_RATE_4_M, FEE_RATE_5_M, FEE_RATE_6_M, FEE_RATE_7_M, FEE_RATE_8_M,
    FEE_RATE_9_M, FEE_RATE_10_M, FEE_RATE_11_M, FEE_RATE_12_M, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('CT', 'CF', 'AA', 0, 'A', 'A', 0, 80000, '200001', 1500.00, 1375.00, 1250.00, 1125.00, 1000.00, 875.00, 750.00, 625.00, 500.00, 375.00, 250.00, 125.00, '2000-01-01', 'SYSTEM');
GO

-- The denial fees of a supplement (McsDenialFeeDetailDaoSql; the payment's receipt reads them by account, fleet year,
-- fleet and supplement: generatePaymentDetailWithDenial).
CREATE TABLE dbo.MCS_DENIAL_FEE_DETAIL (
    ACCOUNT_NBR int NULL,
    ADM_FEE_TYPE varchar(255) NULL,
    CMCS_DENIAL_STATUS varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    CURRENCY_TYPE varchar(255) NULL,
    FL_EXP_CCYY smallint NULL,
    FL_NBR smallint NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    SRVC_TRANS_ID int NULL,
    SUP_NBR smallint NULL,
    UID smallint NULL,
    XML_ACCOUNT varchar(255) NULL,
    XML_ADMIN_AMOUNT decimal(18,2) NULL,
    XML_AMOUNT decimal(18,2) NULL,
    XML_AUTHORITY varchar(255) NULL,
    XML_DENIAL_FEE_TYPE_DESC varchar(255) NULL,
    XML_DENIAL_TYPE varchar(255) NULL,
    XML_EFFECTIVE_DT varchar(255) NULL,
    XML_IDENTIFIER_TYPE1 varchar(255) NULL,
    XML_IDENTIFIER_TYPE2 varchar(255) NULL,
    XML_IDENTIFIER_TYPE3 varchar(255) NULL,
    XML_IDENTIFIER_TYPE4 varchar(255) NULL,
    XML_NSF_NOTIF_DT varchar(255) NULL,
    XML_PENALTY_AMOUNT decimal(18,2) NULL,
    XML_REFERENCE varchar(255) NULL,
    SUPPORT_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- The fee engine's hand log (008 Processor logs each vehicle's calculation step when feecalc-config's hand-calc-enabled
-- is set; 019's HAND CALCULATION reads it back): one row per vehicle of the step's list and entry of the step (the key,
-- its value, the entry's sequence and record type, '|'-joined in the same order by logHandcalc).
CREATE TABLE dbo.MCS_IR_HAND_CALC_LOG (
    QUERY_ID varchar(30) NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    SUP_NBR smallint NULL,
    STEP_NBR smallint NULL,
    JUR varchar(10) NULL,
    VEH_ID varchar(30) NULL,
    SEQ_NBR int NULL,
    TYPE_NAME varchar(255) NULL,
    TYPE_VALUE varchar(4000) NULL,
    RECORD_TYPE varchar(255) NULL,
    LAST_UPD_TS datetime NULL
);
GO

-- logHandcalc: the step's entries for each vehicle of the list; a new calculation of the supplement's vehicle and
-- jurisdiction replaces the rows of the same step.
CREATE PROCEDURE dbo.INSERTHANDCALC
    @queryId varchar(30), @carrAcctNum int, @fltNbr smallint, @fleetExpCCYY smallint, @fleetExpMM smallint, @supNbr smallint,
    @step smallint, @juris varchar(10), @in_vinlist varchar(4000), @in_typenamelist varchar(max), @in_tylevaluelist varchar(max),
    @in_sequencelist varchar(max), @in_descriptionlist varchar(max), @OUT_SQLCODE smallint OUTPUT
AS
BEGIN
    DECLARE @vehicles varchar(4000) = @in_vinlist + '|';
    DECLARE @at int = CHARINDEX('|', @vehicles);
    DECLARE @vehicle varchar(30), @names varchar(max), @values varchar(max), @sequences varchar(max), @types varchar(max),
            @n int, @v int, @s int, @t int;
    WHILE @at > 0
    BEGIN
        IF @at > 1
        BEGIN
            SET @vehicle = SUBSTRING(@vehicles, 1, @at - 1);
            DELETE FROM dbo.MCS_IR_HAND_CALC_LOG
            WHERE ACCOUNT_NBR = @carrAcctNum AND FL_NBR = @fltNbr AND FL_EXP_CCYY = @fleetExpCCYY AND FL_EXP_MM = @fleetExpMM
              AND SUP_NBR = @supNbr AND JUR = @juris AND VEH_ID = @vehicle AND STEP_NBR = @step;
            SET @names = @in_typenamelist;
            SET @values = @in_tylevaluelist;
            SET @sequences = @in_sequencelist;
            SET @types = @in_descriptionlist;
            SET @n = CHARINDEX('|', @names);
            SET @v = CHARINDEX('|', @values);
            SET @s = CHARINDEX('|', @sequences);
            SET @t = CHARINDEX('|', @types);
            WHILE @n > 0
            BEGIN
                INSERT INTO dbo.MCS_IR_HAND_CALC_LOG (QUERY_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, STEP_NBR, JUR, VEH_ID,
                                                      SEQ_NBR, TYPE_NAME, TYPE_VALUE, RECORD_TYPE, LAST_UPD_TS)
                VALUES (@queryId, @carrAcctNum, @fltNbr, @fleetExpCCYY, @fleetExpMM, @supNbr, @step, @juris, @vehicle,
                        CAST(SUBSTRING(@sequences, 1, @s - 1) AS int), SUBSTRING(@names, 1, @n - 1), SUBSTRING(@values, 1, @v - 1),
                        SUBSTRING(@types, 1, @t - 1), GETDATE());
                SET @names = SUBSTRING(@names, @n + 1, LEN(@names));
                SET @values = SUBSTRING(@values, @v + 1, LEN(@values) + 1);
                SET @sequences = SUBSTRING(@sequences, @s + 1, LEN(@sequences));
                SET @types = SUBSTRING(@types, @t + 1, LEN(@types));
                SET @n = CHARINDEX('|', @names);
                SET @v = CHARINDEX('|', @values);
                SET @s = CHARINDEX('|', @sequences);
                SET @t = CHARINDEX('|', @types);
            END
        END
        SET @vehicles = SUBSTRING(@vehicles, @at + 1, 4000);
        SET @at = CHARINDEX('|', @vehicles);
    END
    SET @OUT_SQLCODE = 0;
END
GO

-- getHandCalcJurisVinInfo: the jurisdictions and vehicles the supplement's hand log holds (VIN_I: the vehicle's id, which
-- getVinMapping turns into its VIN).
CREATE PROCEDURE dbo.GETHNDCLCJVINFO
    @carrierAcctNbr int, @fltNbr int, @fltExpCCYY int, @fltExpMM int, @supNbr int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT DISTINCT JUR AS JURIS, VEH_ID AS VIN_I
    FROM dbo.MCS_IR_HAND_CALC_LOG
    WHERE ACCOUNT_NBR = @carrierAcctNbr AND FL_NBR = @fltNbr AND FL_EXP_CCYY = @fltExpCCYY AND FL_EXP_MM = @fltExpMM AND SUP_NBR = @supNbr
    ORDER BY JUR, VEH_ID;
END
GO

-- getHandCalcLogRecords: one jurisdiction's and vehicle's entries (sequence, key, value, record type), in step order.
CREATE PROCEDURE dbo.GETHANDCALC_INFO
    @carrierAcctNbr int, @fltNbr int, @fltExpCCYY int, @fltExpMM int, @supNbr int, @in_juris varchar(10), @in_vin_i varchar(30),
    @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT SEQ_NBR, TYPE_NAME, TYPE_VALUE, RECORD_TYPE
    FROM dbo.MCS_IR_HAND_CALC_LOG
    WHERE ACCOUNT_NBR = @carrierAcctNbr AND FL_NBR = @fltNbr AND FL_EXP_CCYY = @fltExpCCYY AND FL_EXP_MM = @fltExpMM AND SUP_NBR = @supNbr
      AND JUR = @in_juris AND VEH_ID = @in_vin_i
    ORDER BY STEP_NBR, SEQ_NBR;
END
GO

-- getOldVehicles_AMF (an amended vehicle's fees, CVF): the vehicle as it stood before this supplement (its row in the
-- fleet's latest earlier supplement), in three result sets in this order: its service flags, its vehicle record
-- (the sequence that row names), its registration's price, weight and sticker.
CREATE PROCEDURE dbo.GETOLDVEHICLE_AMF
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @vehId int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    DECLARE @oldSup int = (SELECT MAX(S.SUP_NBR) FROM dbo.MCS_IR_VEH_SUP S
                           WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth
                             AND S.FL_EXP_CCYY = @fleetCCYY AND S.VEH_ID = @vehId AND S.SUP_NBR < @suppNum);
    SELECT ISNULL(S.SRVC_TYPE_IND, '') AS SERVICE_TYPE_I, S.TRL_FEE_INV_DT,
           ISNULL(S.CALRARIO_F, 'N') AS CALRARIO_F, ISNULL(S.CALRARIO_TRL_F, 'N') AS CALRARIO_TRL_F, ISNULL(S.ADM_F, 'N') AS ADM_F,
           ISNULL(S.RALROREL_SPECIAL_TRK_IND, 'N') AS RALROREL_SPECIAL_TRK_I, ISNULL(S.CALRARIO_SPTRUCK_F, 'N') AS CO_SPECIAL_TRUCK,
           ISNULL(S.MCO_F, 'N') AS MCO_F, ISNULL(S.PLATE_RETURN_F, 'N') AS PLATE_RETURNED_F,
           ISNULL(S.VEH_SRVC_TS, S.VEH_SUP_EFF_DT) AS VEH_SERVICE_TS,
           ISNULL(S.PERSONALIZED_F, 'N') AS PERSONALIZED_F, ISNULL(S.DISTINCTIVE_TAG_F, 'N') AS DISTINCTIVE_TAG_F,
           ISNULL(S.CITATION_F, 'N') AS CITATION_F, ISNULL(S.CHNG_OWNER_F, 'N') AS CHNG_OWNER_F,
           ISNULL(S.NEW_PLATE_F, 'N') AS NEW_PLATE_F, ISNULL(S.TFR_PLATE_TYPE, '') AS XFR_PLATE_TYPE,
           ISNULL(CAST(S.TFR_PLATE_NBR AS varchar(20)), '') AS XFR_PLATE_NBR
    FROM dbo.MCS_IR_VEH_SUP S
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @oldSup AND S.VEH_ID = @vehId;
    SELECT ISNULL(V.VIN_ID, '') AS VIN_I, CAST(ISNULL(V.UNLADEN_WGT, 0) AS int) AS UNLADEN_WEIGHT_Q,
           ISNULL(V.FUEL_TYPE_IND, '') AS FUEL_TYPE_I, V.MODEL_CCYY, CAST(ISNULL(V.AXLES, 0) AS smallint) AS AXLES_Q,
           ISNULL(V.BODY_STYLE_IND, '') AS BODY_STYLE_I, CAST(ISNULL(V.SEATS, 0) AS smallint) AS SEATS_Q,
           CAST(ISNULL(V.COMBINED_AXLES, 0) AS smallint) AS COMBINED_AXLES_Q
    FROM dbo.MCS_IR_VEH_SUP S
    JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = S.VEH_ID AND V.SEQ_NBR = S.SEQ_NBR
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @oldSup AND S.VEH_ID = @vehId;
    SELECT R.STKR_TYPE, R.STKR_CCYY, S.VEH_SUP_EFF_DT AS VEH_SUPP_EFF_D, R.FACTORY_M,
           CAST(ISNULL(R.PURCH_M_USD, 0) AS decimal(15,2)) AS PURCHASE_M, ISNULL(R.PURCH_DT, S.VEH_SUP_EFF_DT) AS PURCHASE_D,
           CAST(ISNULL(R.GROSS_WGT_LBS, 0) AS int) AS GROSS_WEIGHT_Q, CAST(ISNULL(R.WGT_GROUP_NBR, 0) AS smallint) AS WEIGHT_GROUP_NBR,
           ISNULL(V.BODY_STYLE_IND, '') AS BODY_STYLE_IND, R.TRL_LST_FEE_CCYY
    FROM dbo.MCS_IR_VEH_SUP S
    JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = S.VEH_ID AND V.SEQ_NBR = S.SEQ_NBR
    LEFT JOIN dbo.MCS_IR_REG R ON R.REG_ID = S.REG_ID
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @oldSup AND S.VEH_ID = @vehId;
END
GO

-- getJurisWeightMap of the vehicle's old weight group (an amendment's credit): as GETALLWGTGROUP, as the weight groups,
-- distance and weights stood in the supplements before this one.
CREATE PROCEDURE dbo.GET_OLD_ALLWGTGROUP_AUDIT
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @wgtGrpNbr int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    DECLARE @oldSup int = @suppNum - 1;
    EXEC dbo.GETALLWGTGROUP @carrAcctNum, @fleetNum, @fleetMonth, @fleetCCYY, @oldSup, @wgtGrpNbr, @OUT_SQLCODE OUTPUT;
END
GO

-- getOldVehicles_ADX (an add with transfer vehicle's credit, AXV): the vehicle it replaces, its AXF row on the supplement,
-- saved in the same service transaction as the new vehicle's AXT row; three result sets as GETOLDVEHICLE_AMF's, each with
-- the vehicle's id.
CREATE PROCEDURE dbo.GETOLDVEHICLE_ADX
    @carrAcctNum int, @fleetNum int, @fleetMonth int, @fleetCCYY int, @suppNum int, @srvcTransId int, @OUT_SQLCODE int OUTPUT
AS
BEGIN
    SET @OUT_SQLCODE = 0;
    SELECT S.VEH_ID, ISNULL(S.SRVC_TYPE_IND, '') AS SERVICE_TYPE_I, S.TRL_FEE_INV_DT, S.VEH_SUP_EFF_DT AS VEH_SUPP_EFF_D,
           ISNULL(S.CALRARIO_F, 'N') AS CALRARIO_F, ISNULL(S.CALRARIO_TRL_F, 'N') AS CALRARIO_TRL_F, ISNULL(S.ADM_F, 'N') AS ADM_F,
           ISNULL(S.RALROREL_SPECIAL_TRK_IND, 'N') AS RALROREL_SPECIAL_TRK_I, ISNULL(S.CALRARIO_SPTRUCK_F, 'N') AS CO_SPECIAL_TRUCK,
           ISNULL(S.MCO_F, 'N') AS MCO_F, ISNULL(S.PLATE_RETURN_F, 'N') AS PLATE_RETURNED_F,
           ISNULL(S.VEH_SRVC_TS, S.VEH_SUP_EFF_DT) AS VEH_SERVICE_TS,
           ISNULL(S.PERSONALIZED_F, 'N') AS PERSONALIZED_F, ISNULL(S.DISTINCTIVE_TAG_F, 'N') AS DISTINCTIVE_TAG_F,
           ISNULL(S.CITATION_F, 'N') AS CITATION_F, ISNULL(S.CHNG_OWNER_F, 'N') AS CHNG_OWNER_F,
           ISNULL(S.NEW_PLATE_F, 'N') AS NEW_PLATE_F, ISNULL(S.TFR_PLATE_TYPE, '') AS XFR_PLATE_TYPE,
           ISNULL(CAST(S.TFR_PLATE_NBR AS varchar(20)), '') AS XFR_PLATE_NBR
    FROM dbo.MCS_IR_VEH_SUP S
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @suppNum AND S.SRVC_TRANS_ID = @srvcTransId AND S.SRVC_TYPE_IND = 'AXF';
    SELECT S.VEH_ID, ISNULL(V.VIN_ID, '') AS VIN_I, CAST(ISNULL(V.UNLADEN_WGT, 0) AS int) AS UNLADEN_WEIGHT_Q,
           ISNULL(V.FUEL_TYPE_IND, '') AS FUEL_TYPE_I, V.MODEL_CCYY, CAST(ISNULL(V.AXLES, 0) AS smallint) AS AXLES_Q,
           ISNULL(V.BODY_STYLE_IND, '') AS BODY_STYLE_I, CAST(ISNULL(V.SEATS, 0) AS smallint) AS SEATS_Q,
           CAST(ISNULL(V.COMBINED_AXLES, 0) AS smallint) AS COMBINED_AXLES_Q
    FROM dbo.MCS_IR_VEH_SUP S
    JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = S.VEH_ID AND V.SEQ_NBR = S.SEQ_NBR
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @suppNum AND S.SRVC_TRANS_ID = @srvcTransId AND S.SRVC_TYPE_IND = 'AXF';
    SELECT S.VEH_ID, R.STKR_TYPE, R.STKR_CCYY, R.FACTORY_M,
           CAST(ISNULL(R.PURCH_M_USD, 0) AS decimal(15,2)) AS PURCHASE_M, ISNULL(R.PURCH_DT, S.VEH_SUP_EFF_DT) AS PURCHASE_D,
           CAST(ISNULL(R.GROSS_WGT_LBS, 0) AS int) AS GROSS_WEIGHT_Q, CAST(ISNULL(R.WGT_GROUP_NBR, 0) AS smallint) AS WEIGHT_GROUP_NBR
    FROM dbo.MCS_IR_VEH_SUP S
    LEFT JOIN dbo.MCS_IR_REG R ON R.REG_ID = S.REG_ID
    WHERE S.ACCOUNT_NBR = @carrAcctNum AND S.FL_NBR = @fleetNum AND S.FL_EXP_MM = @fleetMonth AND S.FL_EXP_CCYY = @fleetCCYY
      AND S.SUP_NBR = @suppNum AND S.SRVC_TRANS_ID = @srvcTransId AND S.SRVC_TYPE_IND = 'AXF';
END
GO
