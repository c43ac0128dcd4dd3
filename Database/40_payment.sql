-- Cart, payments, fees, cancellations and receipts (004 MaintainCart, CartPayment, Payment, MiscellaneousFee,
-- CancelPayment, CancelCreditCardPayment, Reprint, ElectronicPayment, PaymentCollection screens; 005's payment, cart and
-- web payment services, 010/014's cart, invoice, miscellaneous fee and fee code DAOs). Columns as the DAOs read and write them.

CREATE TABLE dbo.MV_CART (
    CART_ID int NULL,
    CART_STAT_IND varchar(255) NULL,
    CART_EXP_DT datetime NULL,
    CART_TS datetime NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    ESCROW_LCK_NBR int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LOC_ID varchar(255) NULL,
    PAYER_CAN int NULL,
    USER_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    MULTIPLE_INV_ALLOWED_F varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    CAN int NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_CART__CART_ID AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_CART_INVOICE_PAY (
    CART_PAY_AMT_USD decimal(18,2) NULL,
    CART_ID int NULL,
    INV_ID int NULL,
    CART_PAY_AMT_CAD decimal(18,2) NULL,
    RECT_DT datetime NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DEP_INV_ID int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    POST_PAY_F varchar(255) NULL,
    PRIORITY_ID int NULL,
    RETURN_URL varchar(4000) NULL,
    VALID_DT datetime NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    UNDER_OVER_PAY_ALLOW_F varchar(255) NULL,
    UTILIZE_ESCROW_F varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_CART_SRVC_FEE (
    CART_ID int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    INV_ID int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    SRVC_TRANS_FEE_NM varchar(255) NULL,
    FEE_M decimal(18,2) NULL,
    SRVC_TRANS_GL_CD varchar(255) NULL,
    SRVC_TRANS_ID int NULL,
    STATUS_IND varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_FIN_PAY (
    FINANCIAL_TRANS int NULL,
    CASH_DR_ID int NULL,
    FIN_PAY_DT datetime NULL,
    OFFICE_ID varchar(255) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    PAY_CAN int NULL,
    PAY_REF_ID int NULL,
    RECON_ID int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    ESCROW_NBR int NULL,
    FIN_PAY_AMT_CAD decimal(18,2) NULL,
    FIN_PAY_AMT_USD decimal(18,2) NULL,
    FIN_PAY_TRANS_DT datetime NULL,
    LAST_UPD_TS datetime NULL,
    SESSION_NBR int NULL,
    SRVC_TRANS_ID int NULL,
    WORKSTATION_ID varchar(255) NULL,
    ELEC_DEL_TYPE_IND varchar(255) NULL,
    PRINTER_NAME varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_FIN_PAY__FINANCIAL_TRANS AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_FIN_PAY_METHOD (
    PAY_REF_NBR varchar(255) NULL,
    PAY_AMT decimal(18,2) NULL,
    PAY_TYPE varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    FINANCIAL_TRANS int NULL,
    UID int NULL,
    UID1 varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

-- A payment method's row number (UID1): the DAO runs the procedure and reads its "seq".
CREATE SEQUENCE dbo.SEQ_MV_FIN_PAY_METHOD__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.MV_FIN_PAY_METHOD_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MV_FIN_PAY_METHOD__UID1 AS seq;
END
GO

CREATE TABLE dbo.MV_INVOICE_PAY (
    FINANCIAL_TRANS int NULL,
    INV_ID int NULL,
    INV_PAY_STAT varchar(255) NULL,
    CART_ID int NULL,
    PAY_REF_ID int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_INVOICE_PAY__PAY_REF_ID AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_INVOICE_PAY_CANCEL (
    INV_ID int NULL,
    CANCEL_DT datetime NULL,
    FINANCIAL_TRANS int NULL,
    APP_TYPE varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    SUPPORT_USERID varchar(255) NULL,
    OFFICE_ID int NULL,
    WORKSTATION_ID varchar(255) NULL,
    SESSION_NBR int NULL,
    SRVC_TRANS_ID int NULL,
    PROGRAM_TXT_DATA varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_SRVC_TRANS_DIST (
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    INV_ID int NULL,
    SESSION_NBR int NULL,
    SRVC_TRANS_ID int NULL,
    FINANCIAL_TRANS int NULL,
    SRVC_TRANS_FEE_NM varchar(255) NULL,
    SRVC_TRANS_GL_CD varchar(255) NULL,
    SRVC_FEE_AMT decimal(18,2) NULL,
    SRVC_TRANS_DT datetime NULL,
    WORKSTATION_ID varchar(255) NULL,
    SUPPORT_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_SRVC_TRANS_FEE (
    SRVC_TRANS_GL_CD varchar(255) NULL,
    SRVC_TRANS_FEE_NM varchar(255) NULL,
    SRVC_FEE_AMT decimal(18,2) NULL,
    SRVC_TRANS_ID int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    OR_AMT decimal(18,2) NULL,
    OR_AUTH varchar(255) NULL,
    OVER_F varchar(255) NULL,
    SRVC_TRANS_DT datetime NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_TRANS_FEE_DIST (
    SRVC_FEE_AMT decimal(18,2) NULL,
    FINANCIAL_TRANS int NULL,
    GL_CD varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    SRVC_FEE_PAID decimal(18,2) NULL,
    SRVC_FEE_TYPE varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    SESSION_NBR int NULL,
    SRVC_TRANS_ID int NULL
);
GO

CREATE TABLE dbo.MV_EVREVAN_GL_DIST (
    FINANCIAL_TRANS int NULL,
    GL_AMT decimal(18,2) NULL,
    GL_CD varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    OPEN_ITEM_KEY varchar(255) NULL,
    SENT_REFERENCE_ID int NULL,
    SESSION_NBR int NULL,
    SRVC_FEE_TYPE varchar(255) NULL,
    SRVC_TRANS_ID int NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_WEB_PAY (
    RECEIVE_TS datetime NULL,
    AUTH_CD varchar(255) NULL,
    PAY_REF_ID int NULL,
    PAY_STAT_IND varchar(255) NULL,
    BU_CODE varchar(255) NULL,
    WEB_PAY_UID int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    FINANCIAL_TRANS int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    PAY_AMT decimal(18,2) NULL,
    PAY_TYPE varchar(255) NULL,
    SEND_TS datetime NULL,
    SETTLE_DT datetime NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    CREDIT_CARD_MASK_NBR varchar(255) NULL,
    TRANSACTION_ID varchar(255) NULL,
    PROD_NAME varchar(255) NULL,
    CARRIER_NAME varchar(255) NULL,
    POST_BACK varchar(255) NULL,
    TOKEN varchar(255) NULL,
    TOT_PAY_AMT decimal(18,2) NULL,
    CARD_TYPE varchar(255) NULL,
    CARD_EXP_MM_CCYY varchar(255) NULL,
    INTERFACE_TYPE varchar(255) NULL,
    TRACE_NUMBER varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_WEB_PAY__WEB_PAY_UID AS int START WITH 1 INCREMENT BY 1;
GO

-- The gateway answers' row numbers (McsOnMpgResponseDaoSql: NEXT VALUE FOR it, as MCS_ON_MPG_RESPONSE.UID).
CREATE SEQUENCE dbo.SEQ_MCS_ON_MPG_RESPONSE__UID AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_WEB_PAY_CHILD (
    WEB_PAY_UID int NULL,
    PAY_TYPE varchar(255) NULL,
    PAY_AMT decimal(18,2) NULL,
    PAY_STAT_IND varchar(255) NULL,
    AUTH_CD varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

-- The card gateway's answers (McsOnMpgResponseDaoSql; types from McsOnMpgResponseDto): the card payment report
-- (MvCustCrEscrowDaoSql GET_DATASET_FOR_CC_PAYMENT_DATA) reads a declined payment's result and message by its transaction.
CREATE TABLE dbo.MCS_ON_MPG_RESPONSE (
    UID int NOT NULL PRIMARY KEY,
    ACCESSID varchar(255) NULL,
    ACCESSPASSWORD varchar(255) NULL,
    AMOUNT decimal(18,2) NULL,
    AUTH_CD varchar(255) NULL,
    CARD_HOLDERNAME varchar(255) NULL,
    CARD_NBR varchar(255) NULL,
    CARD_TYPE varchar(255) NULL,
    CODE1 varchar(255) NULL,
    CODE2 varchar(255) NULL,
    CODE3 varchar(255) NULL,
    CONFIRMATION_NBR varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    EFF_DT datetime NULL,
    ENCODED_MESSAGE varchar(max) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    MESSAGE2 varchar(255) NULL,
    OPERTATION_NAMETYPE varchar(255) NULL,
    PROVIDER varchar(255) NULL,
    PROVIDER_URL varchar(255) NULL,
    REF_NBR varchar(255) NULL,
    RESULT1 varchar(255) NULL,
    RESULT2 varchar(255) NULL,
    RESULT3 varchar(255) NULL,
    TERMINAL_ID varchar(255) NULL,
    TRANSACTION_ID varchar(255) NULL,
    TXNDATETIME datetime NULL
);
GO

CREATE TABLE dbo.MCS_INVOICE (
    PROGRAM_AREA varchar(255) NULL,
    PROGRAM_TXN_DATA varchar(4000) NULL,
    INVOICE_NBR int NULL,
    CAN int NULL,
    INVOICE_DT datetime NULL,
    INVOICE_AMT_DUE_USD decimal(18,2) NULL,
    BATCH_F varchar(255) NULL,
    INVOICE_STATUS varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    SESSION_NBR int NULL,
    INVOICE_ADJ_AMT_CAD decimal(18,2) NULL,
    INVOICE_ADJ_AMT_USD decimal(18,2) NULL,
    INVOICE_AMT_DUE_CAD decimal(18,2) NULL,
    INVOICE_AMT_DUE_ROUNDED_USD decimal(18,2) NULL,
    OFFICE_ID varchar(255) NULL,
    ORIGINAL_INVOICE_AMT_CAD decimal(18,2) NULL,
    ORIGINAL_INVOICE_AMT_USD decimal(18,2) NULL,
    WORKSTATION_ID varchar(255) NULL,
    SUPPORT_USERID varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MCS_INVOICE__INVOICE_NBR AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MCS_MISCELLANEOUS (
    ACCOUNT_NBR int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    INVOICE_NBR int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    SESSION_NBR int NULL,
    RECEIPT_DT datetime NULL,
    TRANSACTION_ID int NULL,
    ELEC_DEL_TYPE varchar(255) NULL,
    ELEC_DEL_DETAIL varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_MISCELLANEOUS_FEE (
    SRVC_FEE_TYPE varchar(255) NULL,
    QUANTITY int NULL,
    SRVC_FEE_AMT decimal(18,2) NULL,
    FEE_AMT decimal(18,2) NULL,
    ADJUSTMENT decimal(18,2) NULL,
    ACCOUNT_NBR int NULL,
    SESSION_NBR int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    TRANSACTION_ID int NULL
);
GO

CREATE TABLE dbo.MCS_SRVC_TRANS (
    SESSION_NBR int NULL,
    SRVC_TRANS_ID int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MCS_SRVC_TRANS__SRVC_TRANS_ID AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MCS_TRANS_LOG (
    SRVC_TRANS_ID int NULL,
    TRANS_LOG_UID int NULL,
    DB2_TABLE_NAME varchar(255) NULL,
    CONTROL_RECORD_F varchar(255) NULL,
    ROW_IMAGE_TXT nvarchar(max) NULL,
    TABLE_ACTION_IND varchar(255) NULL,
    ROW_IMAGE_TYPE_IND varchar(255) NULL,
    PROGRAM_GROUP_IND varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    LOG_SRVC_TS datetime NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MCS_TRANS_LOG__TRANS_LOG_UID AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_CUST_CR_ESCROW (
    ESCROW_NBR int NULL,
    INV_ID int NULL,
    ESCROW_PAY_TYPE varchar(255) NULL,
    CAN int NULL,
    ESCROW_STAT_IND varchar(255) NULL,
    CR_AMT_CUR decimal(18,2) NULL,
    FINANCIAL_TRANS int NULL,
    REFUND_IND varchar(255) NULL,
    ESCROW_REASON varchar(4000) NULL,
    PRE_PAY_SESSION_NBR int NULL,
    APP_TYPE varchar(255) NULL,
    CR_AMT_PREV decimal(18,2) NULL,
    CR_DT datetime NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    PAY_REF_ID int NULL,
    PRE_PAY_IND varchar(255) NULL,
    SESSION_NBR int NULL,
    SRVC_TRANS_ID int NULL,
    TRANS_DT datetime NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_CUST_CR_ESCROW__ESCROW_NBR AS int START WITH 1 INCREMENT BY 1;
GO

-- A permit supplement (the permit program's; no one else creates it): the payment reads it for every invoice it takes,
-- to name the invoice's program (new, updated permit) and its dates.
CREATE TABLE dbo.MCS_PMT_SUP (
    PERMIT_TYPE varchar(255) NULL,
    CAN int NULL,
    FL_NBR int NULL,
    FL_EXP_CCYY int NULL,
    SUP_NBR int NULL,
    SUP_STAT_IND varchar(255) NULL,
    INVOICE_NBR int NULL,
    SUP_TYPE_IND varchar(255) NULL,
    SUP_EFF_DT datetime NULL,
    SESSION_NBR int NULL,
    FINANCIAL_TRANS int NULL,
    BILL_DT datetime NULL,
    ORIG_INVOICE_NBR int NULL,
    ORIG_INVOICE_DT datetime NULL,
    INVOICE_DT datetime NULL,
    PAYMENT_DT datetime NULL,
    TRIP_PERMIT_TYPE varchar(255) NULL,
    PERMIT_COUNT int NULL,
    START_PERMIT_NBR varchar(255) NULL,
    END_PERMIT_NBR varchar(255) NULL,
    SHIPMENT_DT datetime NULL,
    SUP_COMMENT varchar(4000) NULL,
    INVOICE_GENERATED_F varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    ELEC_DEL_TYPE varchar(255) NULL,
    ELEC_DEL_DTL varchar(255) NULL,
    CASH_DR_ID int NULL,
    OWNERSHIP_F varchar(255) NULL,
    SUPPORT_USERID varchar(255) NULL
);
GO


-- A refund of a payment (the refunds own its rows; no one else creates it): the cancellation of a payment
-- looks for refunds of its financial transaction first.
CREATE TABLE dbo.MCS_REFUND_TRANS (
    REFUND_STATUS_DT datetime NULL,
    FINANCIAL_TRANS int NULL,
    REFUND_TRANS int NULL,
    REFUND_STATUS_IND varchar(255) NULL,
    AP_DISTRIBUTION_DT datetime NULL,
    REFUND_TYPE_IND varchar(255) NULL,
    REFUND_M_USD decimal(18,2) NULL,
    ESCROW_NBR int NULL,
    REFUND_M_CAD decimal(18,2) NULL,
    REFUND_APPV_USERID varchar(255) NULL,
    CREATE_TS datetime NULL,
    DEN_REASON_CD varchar(4000) NULL,
    LAST_UPD_TS datetime NULL,
    TRANS_TYPE_IND varchar(255) NULL,
    REASON_CD varchar(4000) NULL,
    APPLY_REFUND_FEE_F varchar(255) NULL,
    WARRANT_NBR varchar(255) NULL,
    DUPLICATE_F varchar(255) NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- A cart's batch sent to RMS, per request type (028's McsRmsBatchDao writes it; the cart DAO's IsCartInsertedIntoRMS
-- reads it under the cart id: the cancellation of a permit's payment asks it first).
CREATE TABLE dbo.MCS_RMS_BATCH (
    CMCS_ID int NULL,
    FIN_PAY_DT datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    RECORD_COUNT int NULL,
    REQUEST_TYPE varchar(255) NULL,
    SCAN_NBR int NULL,
    STATUS varchar(255) NULL
);
GO


CREATE TABLE dbo.CD_SRVC_FEE_TYPE (
    FEE_GL_CD varchar(255) NULL,
    CD_DESC varchar(4000) NULL,
    SRVC_FEE_TYPE varchar(255) NULL,
    SRVC_FEE_TYPE_EFF_DT datetime NULL,
    APP_TYPE varchar(255) NULL,
    CD_EXP_DT datetime NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    FEE_DISBURSE_CD varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OR_SUPERVISOR_F varchar(255) NULL,
    OVERRIDE_F varchar(255) NULL,
    SRVC_FEE_AMT decimal(18,2) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.CD_GL_CODE (
    EVREVAN_ORG varchar(255) NULL,
    EVREVAN_ACCOUNT varchar(255) NULL,
    GL_CD varchar(255) NULL,
    CD_EFF_DT datetime NULL,
    CD_EXP_DT datetime NULL,
    GL_CD_DESC varchar(4000) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    EVREVAN_DESC varchar(4000) NULL,
    EVREVAN_FUND varchar(255) NULL,
    EVREVAN_SUB_CLASS varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.CD_GL_CODE_SRVC_TYPE (
    SRVC_FEE_TYPE varchar(255) NULL,
    GL_CD varchar(255) NULL,
    DIST_PERCENTAGE decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.CD_APP (
    APP_ID varchar(10) NULL,
    APP_DESC varchar(255) NULL,
    APP_DISABLED_F varchar(1) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- The applications an invoice's PROGRAM_AREA names (the cart lists an invoice only with its application).
INSERT INTO dbo.CD_APP (APP_ID, APP_DESC, APP_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('ENT', 'ENTERPRISE', 'N', '2000-01-01', 'SYSTEM'),
 ('IRP', 'IRP', 'N', '2000-01-01', 'SYSTEM'),
 ('IFTA', 'IFTA', 'N', '2000-01-01', 'SYSTEM'),
 ('O/O', 'PERMITS', 'N', '2000-01-01', 'SYSTEM');
GO

-- The miscellaneous fees (APP_TYPE holds "M": the fee screen lists these) and the GL codes their fees post to.
INSERT INTO dbo.CD_SRVC_FEE_TYPE (SRVC_FEE_TYPE, CD_DESC, SRVC_FEE_TYPE_EFF_DT, CD_EXP_DT, APP_TYPE, FEE_GL_CD, FEE_DISBURSE_CD, OVERRIDE_F, OR_SUPERVISOR_F, SRVC_FEE_AMT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('DUPRC', 'DUPLICATE RECEIPT', '2000-01-01', '9999-12-31', 'M', '4100', 'S', 'N', 'N', 5.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('RCHKF', 'RETURNED CHECK FEE', '2000-01-01', '9999-12-31', 'M', '4200', 'S', 'N', 'N', 25.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 -- IRP's administration fee (MCS_SRVC_FEE BMV, each billed vehicle's MCS_IR_VEH_SUP_FEE row): the vehicle-by-GL export's GL code
 ('BMV',   'IRP ADMINISTRATION FEE', '2000-01-01', '9999-12-31', 'M', '4100', 'S', 'N', 'N', 11.00, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_GL_CODE (GL_CD, GL_CD_DESC, CD_EFF_DT, CD_EXP_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('4100', 'MISCELLANEOUS SERVICE FEES', '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM'),
 ('4200', 'RETURNED CHECK FEES', '2000-01-01', '9999-12-31', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_GL_CODE_SRVC_TYPE (SRVC_FEE_TYPE, GL_CD, DIST_PERCENTAGE, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('DUPRC', '4100', 100, '2000-01-01', 'SYSTEM'),
 ('RCHKF', '4200', 100, '2000-01-01', 'SYSTEM');
GO
-- The menu that leads to the screens (the Enterprise home page's PAYMENTS card, level 3 under ENTERPRISE, its items
-- level 4). PVMenu hands the function's name on as the session's IrpFunction and, "_" read as " ", its SupplementDesc
-- (MISCELLANEOUS_FEE gives the "MISCELLANEOUS FEE" the fee search proceeds on).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2701, 'MISCELLANEOUS_FEE',         'MiscellaneousFee;displayPage=MISC_FEE_SEARCH',                  'N', '2000-01-01', 'SYSTEM'),
(2702, 'MISC_FEE_INQUIRY',          'MiscellaneousFee;displayPage=MISCELLANEOUS_FEE_INQUIRY_SEARCH', 'N', '2000-01-01', 'SYSTEM'),
(2703, 'MISC_WIP',                  'MiscellaneousFee;displayPage=MISC_FEE_WIP',                     'N', '2000-01-01', 'SYSTEM'),
(2704, 'MISC_FEE_REPRINT',          'MiscellaneousFee;displayPage=MISC_FEE_REPRINT',                 'N', '2000-01-01', 'SYSTEM'),
(2705, 'CART_PAYMENT',              'CartPayment;displayPage=Cart_Payment',                          'N', '2000-01-01', 'SYSTEM'),
(2706, 'POST_PAYMENT_SEARCH',       'Payment;displayPage=PostPaymentSearch',                         'N', '2000-01-01', 'SYSTEM'),
(2707, 'ACCOUNT_CREDIT_INQUIRY',    'Payment;displayPage=EscrowInquiry',                             'N', '2000-01-01', 'SYSTEM'),
(2708, 'IRP_PREPAYMENT',            'Payment;displayPage=EscrowDeposit',                             'N', '2000-01-01', 'SYSTEM'),
(2709, 'CANCEL_PAYMENT',            'CancelPayment;displayPage=CancelPaymentDisplay',                'N', '2000-01-01', 'SYSTEM'),
(2710, 'CANCEL_POS_PAYMENT',        'CancelCreditCardPayment;displayPage=CancelPosPaidPayment',      'N', '2000-01-01', 'SYSTEM'),
(2711, 'REPRINT_PAYMENT_RECEIPT',   'Reprint;displayPage=ReprintPaymentReceipt',                     'N', '2000-01-01', 'SYSTEM'),
(2712, 'REPRINT_DEPOSIT_STATEMENT', 'Reprint;displayPage=ReprintDepositStatement',                   'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2700, 'PAYMENTS',                  3, 11,   4, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2701, 'MISCELLANEOUS FEE',         4, 2700, 1, 2701, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2702, 'MISCELLANEOUS FEE INQUIRY', 4, 2700, 2, 2702, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2703, 'MISCELLANEOUS FEE WIP',     4, 2700, 3, 2703, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2704, 'MISCELLANEOUS FEE REPRINT', 4, 2700, 4, 2704, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2705, 'CART PAYMENT',              4, 2700, 5, 2705, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2706, 'POST PAYMENT',              4, 2700, 6, 2706, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2707, 'ACCOUNT CREDIT INQUIRY',    4, 2700, 7, 2707, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2708, 'IRP PRE-PAYMENT',           4, 2700, 8, 2708, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2709, 'CANCEL PAYMENT',            4, 2700, 9, 2709, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2710, 'CANCEL CARD PAYMENT',       4, 2700, 10, 2710, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2711, 'REPRINT PAYMENT RECEIPT',   4, 2700, 11, 2711, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2712, 'REPRINT DEPOSIT STATEMENT', 4, 2700, 12, 2712, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 2700 AND 2712;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 2700 AND 2712;
GO
-- The web user (role 2) pays his invoices from the cart: the PAYMENTS card's CART PAYMENT (the card payment of
-- PaymentCollection's web path, the gateway's return page).
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (2, 2700, '2000-01-01', 'SYSTEM'), (2, 2705, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (2, 2705, '2000-01-01', 'SYSTEM');
GO
-- Where a receipt or invoice goes (DELTYPE): shown (D), e-mailed (E), printed (P), faxed (F); the payment collection adds
-- its own "M" (e-mail with the PDF).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('DELTYPE', 'D', 'DISPLAY', 'AFFICHER', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DELTYPE', 'E', 'EMAIL', 'COURRIEL', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DELTYPE', 'P', 'PRINT', 'IMPRIMER', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DELTYPE', 'F', 'FAX', 'TELECOPIE', '2000-01-01', '2000-01-01', 'SYSTEM');
GO
