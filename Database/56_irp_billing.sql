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
    INV_NBR_IND int NULL,
    INVOICE_NBR int NULL,
    FINANCIAL_TRANS int NULL,
    SESSION_NBR int NULL,
    SUP_NBR_XREF smallint NULL,
    REG_SMART_DT datetime NULL,
    BILL_RECEIPT_DT datetime NULL,
    VEH_ID int NULL,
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

-- The supplement types (SUPPTYPE: the transaction codes 008's config names and the IRP menu sets) and supplement
-- statuses (SUPPSTS: I in progress, O invoiced, P paid, C completed, R reinstated, D deleted) the screens show.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUPPTYPE', 'AAC', 'NEW REGISTRANT', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'AFL', 'NEW FLEET', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'AVE', 'ADD VEHICLE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'AJU', 'ADD JURISDICTION', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'DEV', 'DELETE VEHICLE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'CWT', 'WEIGHT CHANGE', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'RWC', 'RENEWAL', '2000-01-01', 'SYSTEM'),
('SUPPTYPE', 'RCC', 'REPLACE CAB CARD', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'I', 'IN PROGRESS', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'O', 'INVOICED', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'P', 'PAID', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'C', 'COMPLETED', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'R', 'REINSTATED', '2000-01-01', 'SYSTEM'),
('SUPPSTS', 'D', 'DELETED', '2000-01-01', 'SYSTEM');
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
(3408, 'REINSTATEMENT',            'Supplement;displayPage=CancelFleetReinstatement',            'N', '2000-01-01', 'SYSTEM'),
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
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3400 AND 3419;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3400 AND 3419;
GO
