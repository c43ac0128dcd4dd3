-- Escrow, bonds, refunds and AAVT: the menu that leads to their screens and the code tables they list.
-- The tables they read and write are created where their first users are: MV_CUST_CR_ESCROW and MCS_REFUND_TRANS in
-- 40_payment.sql, MCS_BOND in 25_customer.sql.

-- The menu (the Enterprise home page's ESCROW AND BONDS card, level 3 under ENTERPRISE, its items level 4). PVMenu hands the
-- function's name on as the session's IrpFunction: the escrow deposit page lists its application and escrow types by it
-- (ESCROW_DEPOSIT, BOND_DEPOSIT), the bond pages switch between a new bond and an update by it (NEW_BOND, UPDATE_BOND).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4501, 'ESCROW_DEPOSIT', 'Payment;displayPage=Escrow',      'N', '2000-01-01', 'SYSTEM'),
(4502, 'NEW_BOND',       'BondMgmt;displayPage=BondMgmt',   'N', '2000-01-01', 'SYSTEM'),
(4503, 'UPDATE_BOND',    'BondMgmt;displayPage=BondMgmt',   'N', '2000-01-01', 'SYSTEM'),
(4504, 'ESCROW_REFUND',  'Payment;displayPage=EscrowRefund', 'N', '2000-01-01', 'SYSTEM'),
(4505, 'BOND_INQUIRY',   'BondMgmt;displayPage=BondInquiry', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4500, 'ESCROW AND BONDS', 3, 11,   6, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4501, 'ESCROW DEPOSIT',   4, 4500, 1, 4501, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4502, 'NEW BOND',         4, 4500, 2, 4502, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4503, 'UPDATE BOND',      4, 4500, 3, 4503, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4504, 'ESCROW TO REFUND', 4, 4500, 4, 4504, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(4505, 'BOND INQUIRY',     4, 4500, 5, 4505, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 4500 AND 4599;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 4500 AND 4599;
GO

-- The bond pages' lists (BondMgmtController.BindDropDownValues) and the values the code names: the license a bond is for
-- (IRP, IFTA, O/O and PRMT checked against their client tables, CNG/LPG against the fuel tax locations), the bond's kind
-- (SRT, CSH, COD, ILC), its reason (IRP, IFTA, BP, LTF: LTF needs the period dates) and its status (a new bond is PST,
-- a deleted one DEL).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('LICENSETYPE', 'IRP',  'IRP',  'IRP',  '2000-01-01', '2000-01-01', 'SYSTEM'),
('LICENSETYPE', 'IFTA', 'IFTA', 'IFTA', '2000-01-01', '2000-01-01', 'SYSTEM'),
('LICENSETYPE', 'O/O',  'OVERSIZE/OVERWEIGHT', 'HORS NORMES', '2000-01-01', '2000-01-01', 'SYSTEM'),
('LICENSETYPE', 'CNG',  'CNG',  'GNC',  '2000-01-01', '2000-01-01', 'SYSTEM'),
('LICENSETYPE', 'LPG',  'LPG',  'GPL',  '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDTYPE', 'SRT', 'SURETY BOND', 'CAUTIONNEMENT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDTYPE', 'CSH', 'CASH BOND', 'DEPOT EN ESPECES', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDTYPE', 'COD', 'CERTIFICATE OF DEPOSIT', 'CERTIFICAT DE DEPOT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDTYPE', 'ILC', 'IRREVOCABLE LETTER OF CREDIT', 'LETTRE DE CREDIT IRREVOCABLE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDRSN', 'IRP',  'IRP',  'IRP',  '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDRSN', 'IFTA', 'IFTA', 'IFTA', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDRSN', 'BP',   'BAD PAYMENT HISTORY', 'MAUVAIS HISTORIQUE DE PAIEMENT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDRSN', 'LTF',  'LATE FILING', 'PRODUCTION TARDIVE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDSTAT', 'PST', 'POSTED', 'AFFICHE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('BONDSTAT', 'DEL', 'DELETED', 'SUPPRIME', '2000-01-01', '2000-01-01', 'SYSTEM');
GO

-- The escrow and bond pay types the escrow and bond deposit pages offer (PaymentController.bindAppType names them: the
-- escrow of each program UIESCIRP, UIESCIFT, UIESCPMT, UIESCLPG, UIESCCNG, UIESCENT; the bond deposits UIBNDIFT,
-- UIBNDPMT, UIBNDCNG, UIBNDLPG); held in escrow, so not counted into the bank deposit. An escrow's description is its deposit
-- invoice's (Constants.EscrowDepositDic); the paid invoice's PRE-PAID makes its pending escrow available (005 PaymentCommandService).
INSERT INTO dbo.CD_PAY_TYPE (PAY_TYPE, PAY_TYPE_DESC, PAY_TYPE_DESC_F, CD_EFF_DT, CD_EXP_DT, CURRENCY_TYPE, ALLOW_AMT_RETURN_F, MAX_AMT_RETURN, SKIP_BANK_DEPOSIT_F, WEB_USE_F, PRIORITY_ORDER, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('UIESCIRP', 'IRP ESCROW PRE-PAID', 'DEPOT IRP', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 20, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIESCIFT', 'IFTA ESCROW PRE-PAID', 'DEPOT IFTA', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 21, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIESCPMT', 'PERMIT ESCROW PRE-PAID', 'DEPOT PERMIS', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 22, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIESCLPG', 'LPG ESCROW PRE-PAID', 'DEPOT GPL', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 23, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIESCCNG', 'CNG ESCROW PRE-PAID', 'DEPOT GNC', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 24, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIESCENT', 'ENTERPRISE ESCROW PRE-PAID', 'DEPOT ENTREPRISE', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 25, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIBNDIFT', 'IFTA BOND', 'CAUTION IFTA', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 30, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIBNDPMT', 'PERMIT BOND', 'CAUTION PERMIS', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 31, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIBNDCNG', 'CNG BOND', 'CAUTION GNC', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 32, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIBNDLPG', 'LPG BOND', 'CAUTION GPL', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 33, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO

-- The IRP stored credit's pay types (016 PaymentQueryService.CheckStoredCreditForBackOut, the IRP cancel payment's check:
-- CIISC the credit stored, UIISC the credit used, whose description its refusal names).
INSERT INTO dbo.CD_PAY_TYPE (PAY_TYPE, PAY_TYPE_DESC, PAY_TYPE_DESC_F, CD_EFF_DT, CD_EXP_DT, CURRENCY_TYPE, ALLOW_AMT_RETURN_F, MAX_AMT_RETURN, SKIP_BANK_DEPOSIT_F, WEB_USE_F, PRIORITY_ORDER, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('CIISC', 'IRP STORED CREDIT', 'CREDIT IRP', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 40, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIISC', 'IRP STORED CREDIT USED', 'CREDIT IRP UTILISE', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 41, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO

-- The refund's number (McsRefundTransDaoSql.getNewRefundTransId; MCS_REFUND_TRANS is in 40_payment.sql).
CREATE SEQUENCE dbo.SEQ_MCS_REFUND_TRANS__REFUND_TRANS AS int START WITH 1 INCREMENT BY 1;
GO

-- Refund approval (RefundController RefundApprovalDetail, then RefundApprovalView): its menu item, the statuses a refund
-- goes through (RFNDSTS: PEN asked for, APP approved, DEN denied, PYD paid, MAN manual, CRD credited), the refund's
-- application (RFNDTYPE: I an IRP refund, O any other, as the escrow to refund writes them), its reason (RFNDRSCD, the
-- codes of Constants.RefundReasonCd) and why it was denied (DENRSCD).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4506, 'REFUND_APPROVAL', 'Refund;displayPage=RefundApprovalDetail', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4506, 'REFUND APPROVAL', 4, 4500, 6, 4506, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4506, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4506, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('RFNDSTS', 'PEN', 'PENDING', 'EN ATTENTE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDSTS', 'APP', 'APPROVED', 'APPROUVE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDSTS', 'DEN', 'DENIED', 'REFUSE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDSTS', 'PYD', 'PAID', 'PAYE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDSTS', 'MAN', 'MANUAL', 'MANUEL', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDSTS', 'CRD', 'CREDITED', 'CREDITE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDTYPE', 'I', 'IRP', 'IRP', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDTYPE', 'O', 'OTHER', 'AUTRE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDRSCD', 'PREPAID', 'PRE-PAID', 'PREPAYE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDRSCD', 'STORED_CREDIT', 'STORED CREDIT', 'CREDIT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDRSCD', 'OVER_PAYMENT', 'OVER PAYMENT', 'TROP PAYE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('RFNDRSCD', 'OTHER', 'OTHER', 'AUTRE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DENRSCD', 'NOBAL', 'NO BALANCE TO REFUND', 'AUCUN SOLDE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DENRSCD', 'OWED', 'AMOUNT OWED ON ACCOUNT', 'MONTANT DU', '2000-01-01', '2000-01-01', 'SYSTEM');
GO

-- Bond deposit (PaymentController BondDeposit, then BondDepositView): a cash bond's amount deposited as escrow of its pay
-- type (UIBNDIFT, UIBNDPMT, UIBNDCNG, UIBNDLPG); PVMenu hands BOND_DEPOSIT on as the function the page lists them by.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4507, 'BOND_DEPOSIT', 'Payment;displayPage=BondDeposit', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4507, 'BOND DEPOSIT', 4, 4500, 7, 4507, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4507, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4507, '2000-01-01', 'SYSTEM');
GO

-- The bond report search (BondMgmtController BondReportSearch: expiring bonds, revoked carriers with a bond, bond balance).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4508, 'BOND_REPORT', 'BondMgmt;displayPage=BondReportSearch', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4508, 'BOND REPORTS', 4, 4500, 8, 4508, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4508, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4508, '2000-01-01', 'SYSTEM');
GO

-- The refund inquiry (RefundController RefundInquiry: refunds by account, status, invoice and status dates).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4510, 'REFUND_INQUIRY', 'Refund;displayPage=RefundInquiry', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4510, 'REFUND INQUIRY', 4, 4500, 10, 4510, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4510, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4510, '2000-01-01', 'SYSTEM');
GO

-- AAVT management (AavtManagementController): a jurisdiction's AAVT transmittal received and deposited, by transmittal
-- month and batch (McsAavtDepositDaoSql); its menu item.
CREATE TABLE dbo.MCS_AAVT_DEPOSIT (
    UID1                   int           NOT NULL PRIMARY KEY,
    JUR_CD                 char(2)       NOT NULL,
    BATCH_NBR              smallint      NOT NULL,
    TRANSMITTAL_FROM_DT    datetime      NOT NULL,
    TRANSMITTAL_TO_DT      datetime      NOT NULL,
    CHECK_NO               varchar(10)   NULL,
    CHECK_RECIEVE_DT       datetime      NULL,
    CHECK_AMT              decimal(14,2) NULL,
    REG_PERC               decimal(5,2)  NULL,
    FOREIGN_JUR_POST_DT    datetime      NULL,
    TRANSMITTAL_RECIEVE_DT datetime      NULL,
    TRANSMITTAL_AMT        decimal(14,2) NULL,
    REG_AMT                decimal(14,2) NULL,
    AAVT_AMT               decimal(14,2) NULL,
    CREATE_TS              datetime      NULL,
    CREATE_USERID          varchar(50)   NULL,
    LAST_UPD_TS            datetime      NULL,
    LAST_UPD_USERID        varchar(50)   NULL,
    OFFICE_ID              varchar(10)   NULL,
    WORKSTATION_ID         varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_AAVT_DEPOSIT__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4509, 'AAVT_MANAGEMENT', 'AavtManagement;displayPage=Displayed_AavtManagement', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(4509, 'AAVT MANAGEMENT', 4, 4500, 9, 4509, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4509, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 4509, '2000-01-01', 'SYSTEM');
GO

-- The IFTA accounts (one row per account sequence; the newest AC_SEQ_NBR is the account as it stands). Nothing else creates
-- it: the IFTA credit removal batch (MvCustCrEscrowDaoSql FETCH_DATA_FOR_IFTA_ESC_REMOVE) takes the accounts holding IFTA
-- escrow (UIESCIFT) from it; columns as CustomerMergeDaoSql, McsBondDaoSql, EntClientDaoSql and CviewDailyDaoSql read them.
CREATE TABLE dbo.MCS_IF_CLIENT (
    CAN               int           NOT NULL,
    AC_SEQ_NBR        int           NOT NULL,
    AC_STAT_IND       varchar(1)    NULL,
    AC_STAT_EFF_DT    datetime      NULL,
    PRV_IF_LIC_F      varchar(1)    NULL,
    PRV_IF_JUR        varchar(2)    NULL,
    PRV_IF_JUR_CCYY   smallint      NULL,
    PRV_IF_SUSP_F     varchar(1)    NULL,
    PRV_IF_JUR_SUSP   varchar(2)    NULL,
    PRV_JUR_SUSP_CCYY smallint      NULL,
    MCS_COMMENT       varchar(1000) NULL,
    OLD_ACCOUNT_NBR   int           NULL,
    NO_PURGE_F        varchar(1)    NULL,
    CREATE_TS         datetime      NULL,
    CREATE_USERID     varchar(50)   NULL,
    LAST_UPD_TS       datetime      NULL,
    LAST_UPD_USERID   varchar(50)   NULL,
    OFFICE_ID         varchar(10)   NULL,
    WORKSTATION_ID    varchar(50)   NULL,
    PRIMARY KEY (CAN, AC_SEQ_NBR)
);
GO

-- The operation modes of the escrow batches (the approved refunds and IFTA credit removal batches; the batch page lists the
-- latter's by OPRMODE): R a report only, U the update the services switch on.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OPRMODE', 'R', 'REPORT', 'RAPPORT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('OPRMODE', 'U', 'UPDATE', 'MISE A JOUR', '2000-01-01', '2000-01-01', 'SYSTEM');
GO
