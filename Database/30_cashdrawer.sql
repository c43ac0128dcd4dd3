-- Cash drawer, business day and inventory (004 CashDrawer, BusinessDay and Inventory screens; 005's cash drawer and
-- business day services, 003's MvCashDr/MvCdRecon/MvDeposit/MvDen/MvBusinessDay DAOs, 010's McsInventory and the
-- code tables they read: CD_PAY_TYPE, CD_INVENTORY, CD_HOLIDAY). Columns as the DAOs read and write them.

CREATE TABLE dbo.MV_BUSINESS_DAY (
    START_TS datetime NULL,
    END_TS datetime NULL,
    LOC_ID varchar(255) NULL,
    BUS_DT datetime NULL,
    BUS_FL_AMT_CAD decimal(18,2) NULL,
    BUS_FL_AMT_USD decimal(18,2) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    STATUS_IND varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_CASH_DR (
    BANK_CD varchar(255) NULL,
    CASH_DR_ID int NULL,
    BUS_DT datetime NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DR_STAT varchar(255) NULL,
    END_FL_AMT_CAD decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LOC_ID varchar(255) NULL,
    START_FL_AMT_CAD decimal(18,2) NULL,
    USER_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    END_FL_AMT_USD decimal(18,2) NULL,
    START_FL_AMT_USD decimal(18,2) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_CASH_DR__CASH_DR_ID AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_CASH_DR_HIST (
    BUS_DT datetime NULL,
    CASH_DR_ID int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DR_STAT varchar(255) NULL,
    END_FL_AMT_CAD decimal(18,2) NULL,
    HIST_TS datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LOC_ID varchar(255) NULL,
    START_FL_AMT_CAD decimal(18,2) NULL,
    UID1 int NULL,
    USER_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    END_FL_AMT_USD decimal(18,2) NULL,
    START_FL_AMT_USD decimal(18,2) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_CASH_DR_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_CD_RECON (
    CASH_DR_ID int NULL,
    DEP_ID int NULL,
    RECON_ID int NULL,
    LAST_UPD_TS datetime NULL,
    BUS_DT datetime NULL,
    APPROVER_USERID varchar(255) NULL,
    CD_STAT_IND varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    USER_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_CD_RECON__RECON_ID AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_CD_RECON_HIST (
    APPROVER_USERID varchar(255) NULL,
    BUS_DT datetime NULL,
    CASH_DR_ID int NULL,
    CD_STAT_IND varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DEP_ID int NULL,
    HIST_TS datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    RECON_ID int NULL,
    UID1 int NULL,
    USER_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID int NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_CD_RECON_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_CD_RECON_PAY_TYPE (
    RECON_ID int NULL,
    TXN_TYPE varchar(255) NULL,
    PAY_TYPE varchar(255) NULL,
    AMT decimal(18,2) NULL,
    ADJ_AMT decimal(18,2) NULL,
    ADJ_REASON varchar(4000) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    MAX_FIN_TXN_ID int NULL,
    TOT_SYS_AMT decimal(18,2) NULL,
    UPD_CNT smallint NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_DENOMINATION (
    BILL_CNT int NULL,
    BILL_COIN varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DEN_TOT decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    PAY_TYPE varchar(255) NULL,
    RECON_ID int NULL,
    UPD_CNT smallint NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_DEPOSIT (
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DEP_STAT_IND varchar(255) NULL,
    DEPOSIT_DT date NULL,
    END_FL_AMT_CAD decimal(18,2) NULL,
    END_FL_AMT_USD decimal(18,2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LOC_ID varchar(255) NULL,
    BUS_DT datetime NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    DEP_ID int NULL,
    DEP_STAT_SEQ_NBR int NULL,
    EVREVAN_ACCOUNTING_DT datetime NULL,
    EVREVAN_BATCH_ID int NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_DEPOSIT__DEP_ID AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_DEPOSIT_DENOMINATION (
    BILL_CNT int NULL,
    BILL_COIN varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DEN_TOT decimal(18,2) NULL,
    DEPO_ID int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    PAY_TYPE varchar(255) NULL,
    UPD_CNT smallint NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_DEPOSIT_HIST (
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DEP_ID int NULL,
    DEPOSIT_DT datetime NULL,
    END_FL_AMT_CAD decimal(18,2) NULL,
    END_FL_AMT_USD decimal(18,2) NULL,
    HIST_TS datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LOC_ID varchar(255) NULL,
    BUS_DT datetime NULL,
    UID1 int NULL,
    WORKSTATION_ID varchar(255) NULL,
    OFFICE_ID int NULL,
    DEP_STAT_IND varchar(255) NULL,
    EVREVAN_ACCOUNTING_DT datetime NULL,
    EVREVAN_BATCH_ID int NULL,
    END_FL_AMT decimal(18,2) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_DEPOSIT_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MV_DEPOSIT_PAY_TYPE (
    TOTAL_RECON_AMT_CAD decimal(18,2) NULL,
    TOTAL_DEPOSIT_AMT_CAD decimal(18,2) NULL,
    TOTAL_RECON_AMT_USD decimal(18,2) NULL,
    TOTAL_DEPOSIT_AMT_USD decimal(18,2) NULL,
    DEP_ID int NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    PAY_TYPE varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.MV_DEPOSIT_PAY_TYPE_HIST (
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    DEP_ID int NULL,
    HIST_TS datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    PAY_TYPE varchar(255) NULL,
    TOTAL_DEPOSIT_AMT_CAD decimal(18,2) NULL,
    TOTAL_DEPOSIT_AMT_USD decimal(18,2) NULL,
    TOTAL_RECON_AMT_CAD decimal(18,2) NULL,
    TOTAL_RECON_AMT_USD decimal(18,2) NULL,
    UID1 int NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MV_DEPOSIT_PAY_TYPE_HIST__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

CREATE TABLE dbo.MCS_INVENTORY (
    ACCOUNT_NBR int NULL,
    FL_NBR smallint NULL,
    FL_EXP_CCYY smallint NULL,
    SUP_NBR smallint NULL,
    PROD_TYPE varchar(255) NULL,
    PROD_STATUS_IND varchar(255) NULL,
    PROD_EXP_CCYY smallint NULL,
    PLATE_ISSUE_LOC_IND varchar(255) NULL,
    PROD_ISSUE_DT datetime NULL,
    PROD_CNTL_NBR varchar(255) NULL,
    USER_ID_INV varchar(255) NULL,
    APP_TYPE varchar(255) NULL,
    FL_EXP_MM smallint NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    STATUS_EFF_DT datetime NULL,
    UNIT_NBR_IND varchar(255) NULL,
    VEH_ID int NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    GROUP_ID int NULL,
    PROD_SUB_TYPE varchar(255) NULL
);
GO

-- The IFTA application's supplements (its schema; this back office writes none), as the inventory reports join them to
-- the inventory issued on them (010 McsInventoryDaoSql generateUserDetailReport, the decal report) and the dashboards'
-- pending transactions list the open ones (010 DashboardDaoSql getPendingTransactionForWIP).
CREATE TABLE dbo.MCS_IF_SUP (
    CAN              int           NOT NULL,
    FL_NBR           smallint      NOT NULL,
    FL_EXP_CCYY      smallint      NOT NULL,
    SUP_NBR          smallint      NOT NULL,
    IFTA_DECAL_NBR   varchar(20)   NULL,
    START_DECAL_NBR  varchar(20)   NULL,
    END_DECAL_NBR    varchar(20)   NULL,
    SUP_TYPE_IND     varchar(5)    NULL,
    SUP_STAT_IND     varchar(2)    NULL,
    INVOICE_NBR      int           NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO

CREATE TABLE dbo.MCS_INVENTORY_BATCH (
    INV_UID varchar(255) NULL,
    ORDER_DATE datetime NULL,
    ORDER_NUMBER varchar(255) NULL,
    INV_BEGIN varchar(255) NULL,
    INV_END varchar(255) NULL,
    INVENTORY_TYPE varchar(255) NULL,
    LOGO varchar(255) NULL,
    LEGENDS varchar(255) NULL,
    FORMAT varchar(255) NULL,
    INV_STATUS varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- An inventory batch line's number (INV_UID): the inventory batch runs the procedure for each line of its file and reads
-- its "seq" (OnlineBatchProcessDaoSql.getInventoryBatchUIdNo).
CREATE SEQUENCE dbo.SEQ_MCS_INVENTORY_BATCH__INV_UID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE dbo.SEQUENCE_INVENTORY_BATCH_UID
AS
BEGIN
    SELECT NEXT VALUE FOR dbo.SEQ_MCS_INVENTORY_BATCH__INV_UID AS seq;
END
GO

CREATE TABLE dbo.CD_INVENTORY (
    APP_TYPE varchar(255) NULL,
    INVENTORY_TYPE varchar(255) NULL,
    VEH_YEAR_INTERVAL int NULL,
    BASE_YEAR smallint NULL,
    YEAR_INTERVAL smallint NULL,
    PREFIX_REGEX varchar(255) NULL,
    SUFFIX_REGEX varchar(255) NULL,
    START_RANGE varchar(255) NULL,
    END_RANGE varchar(255) NULL,
    PREFIX_DISABLE_F varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL
);
GO

CREATE TABLE dbo.CD_PAY_TYPE (
    CURRENCY_TYPE varchar(255) NULL,
    PAY_TYPE varchar(255) NULL,
    PAY_TYPE_DESC varchar(4000) NULL,
    CD_EFF_DT datetime NULL,
    PAY_TYPE_DESC_F varchar(4000) NULL,
    PRIORITY_ORDER int NULL,
    ALLOW_AMT_RETURN_F varchar(255) NULL,
    CD_EXP_DT datetime NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LOC_ID varchar(255) NULL,
    MAX_AMT_RETURN decimal(18,2) NULL,
    SKIP_BANK_DEPOSIT_F varchar(255) NULL,
    WEB_USE_F varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- The banks the drawers are deposited in (the hold and deposit reports print the bank).
CREATE TABLE dbo.CD_BANKS (
    ACCOUNT_NBR varchar(255) NULL,
    BANK_CD varchar(255) NULL,
    BANK_NAME varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    LOCATION varchar(255) NULL,
    RECON_BY varchar(255) NULL,
    EFF_DT datetime NULL,
    EXP_DT datetime NULL
);
GO


INSERT INTO dbo.CD_BANKS (BANK_CD, BANK_NAME, ACCOUNT_NBR, LOCATION, RECON_BY, EFF_DT, EXP_DT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('B1', 'FIRST STATE BANK', '000123456', 'HQ', 'HQ', '2000-01-01', NULL, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO

CREATE TABLE dbo.CD_HOLIDAY (
    HOL_DT datetime NULL,
    HOL_NAME varchar(255) NULL,
    OBS_DT datetime NULL,
    APP_TYPE varchar(255) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

-- The pay types the cash drawer, the cart payment and the deposit read (newest row per type, by PRIORITY_ORDER):
-- the cash types (UICSH, CICSH: the drawer's float, change given up to MAX_AMT_RETURN), cheques, card and web types
-- (not counted into the bank deposit), the escrow and pre-payment types the payment collection names.
-- Cash, cheque and certified funds are described as the bank deposit control's sums compare them ('Cash', 'Cheque',
-- 'Certified Funds'). Two cheque types: UICHQ the cheque the deposit side reads (the drawer's and the deposit statement's
-- cheque details, the RMS posting's CH), UICHK the check the ledger, the closed payment batch and the payment page's
-- bad-check and cash-only rules read.
INSERT INTO dbo.CD_PAY_TYPE (PAY_TYPE, PAY_TYPE_DESC, PAY_TYPE_DESC_F, CD_EFF_DT, CD_EXP_DT, CURRENCY_TYPE, ALLOW_AMT_RETURN_F, MAX_AMT_RETURN, SKIP_BANK_DEPOSIT_F, WEB_USE_F, PRIORITY_ORDER, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('UICSH', 'Cash', 'ESPECES', '2000-01-01', '9999-12-31', 'USD', 'Y', 100.00, 'N', 'N', 1, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UICHK', 'Check', 'CHEQUE', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'N', 'N', 2, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UICEF', 'Certified Funds', 'FONDS CERTIFIES', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'N', 'N', 10, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UICHQ', 'Cheque', 'CHEQUE', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'N', 'N', 11, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIMOR', 'MONEY ORDER', 'MANDAT', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'N', 'N', 3, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UICRD', 'CREDIT CARD', 'CARTE DE CREDIT', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'Y', 4, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIDEC', 'DEBIT CARD', 'CARTE DE DEBIT', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'Y', 5, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIECH', 'E-CHECK', 'CHEQUE ELECTRONIQUE', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'Y', 6, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIEFT', 'EFT', 'TEF', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 7, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIIPR', 'IRP PRE-PAYMENT', 'PREPAIEMENT IRP', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 8, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
 ('UIOPR', 'OVERPAYMENT', 'TROP-PERCU', '2000-01-01', '9999-12-31', 'USD', 'N', 0, 'Y', 'N', 9, '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
-- The menu that leads to the screens (the Enterprise home page's FINANCE and INVENTORY cards, level 3 under ENTERPRISE,
-- their items level 4). PVMenu hands the function's name on as the session's IrpFunction, which the screens switch on.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2601, 'OPEN_BUSINESS_DAY',         'BusinessDay;displayPage=BusinessDay',                 'N', '2000-01-01', 'SYSTEM'),
(2602, 'UPDATE_BUSINESS_DAY',       'BusinessDay;displayPage=BusinessDay',                 'N', '2000-01-01', 'SYSTEM'),
(2603, 'CASH_DRAWER_INITIALIZE',    'CashDrawer;displayPage=CashDrawerInitialization',     'N', '2000-01-01', 'SYSTEM'),
(2604, 'CASH_DRAWER_HOLD',          'CashDrawer;displayPage=Hold_MaintainCashDrawer',      'N', '2000-01-01', 'SYSTEM'),
(2605, 'CASH_DRAWER_MAINTAIN',      'CashDrawer;displayPage=Hold_MaintainCashDrawer',      'N', '2000-01-01', 'SYSTEM'),
(2606, 'RECONCILE',                 'CashDrawer;displayPage=ReconcileCashDrawerSearch',    'N', '2000-01-01', 'SYSTEM'),
(2607, 'RECONCILE_ADJUSTMENT',      'CashDrawer;displayPage=ReconcileCashDrawerSearch',    'N', '2000-01-01', 'SYSTEM'),
(2608, 'CASH_DR_INQUIRY',           'CashDrawer;displayPage=CashDrawerInquiry',            'N', '2000-01-01', 'SYSTEM'),
(2609, 'CASH_DR_DEPOSIT',           'CashDrawer;displayPage=CashDrawerDeposit',            'N', '2000-01-01', 'SYSTEM'),
(2610, 'DEPOSIT_SEARCH',            'CashDrawer;displayPage=DepositSearch',                'N', '2000-01-01', 'SYSTEM'),
(2611, 'ADJUST_DISCARD_DEPOSIT',    'CashDrawer;displayPage=AdjustDepositCashDrawer',      'N', '2000-01-01', 'SYSTEM'),
(2612, 'PUSH_CASH_DRAWER',          'CashDrawer;displayPage=PushCashDrawerToParent',       'N', '2000-01-01', 'SYSTEM'),
(2613, 'TRANSACTION_INQUIRY',       'CashDrawer;displayPage=CashDrawerTransInquiry',       'N', '2000-01-01', 'SYSTEM'),
(2620, 'NEW INVENTORY',             'Inventory;displayPage=Inventory',                     'N', '2000-01-01', 'SYSTEM'),
(2621, 'ASSIGN INVENTORY',          'Inventory;displayPage=Inventory',                     'N', '2000-01-01', 'SYSTEM'),
(2622, 'UPDATE INVENTORY',          'Inventory;displayPage=Inventory',                     'N', '2000-01-01', 'SYSTEM'),
(2623, 'STATUS INQUIRY',            'Inventory;displayPage=StatusInquiry',                 'N', '2000-01-01', 'SYSTEM'),
(2624, 'INVENTORY INQUIRY',         'Inventory;displayPage=InventoryInquiry',              'N', '2000-01-01', 'SYSTEM'),
(2625, 'ISSUED_INVENTORY_REPORT',   'Inventory;displayPage=InventoryReportSearch',         'N', '2000-01-01', 'SYSTEM'),
(2626, 'INVENTORY_COUNT_REPORT',    'Inventory;displayPage=InventoryReportSearch',         'N', '2000-01-01', 'SYSTEM'),
(2627, 'DAILY_USAGE_REPORT',        'Inventory;displayPage=InventoryReportSearch',         'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2600, 'FINANCE',                   3, 11,   2, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2601, 'OPEN BUSINESS DAY',         4, 2600, 1, 2601, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2602, 'UPDATE BUSINESS DAY',       4, 2600, 2, 2602, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2603, 'INITIALIZE CASH DRAWER',    4, 2600, 3, 2603, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2604, 'HOLD CASH DRAWER',          4, 2600, 4, 2604, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2605, 'MAINTAIN CASH DRAWER',      4, 2600, 5, 2605, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2606, 'RECONCILE CASH DRAWER',     4, 2600, 6, 2606, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2607, 'RECONCILE ADJUSTMENT',      4, 2600, 7, 2607, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2608, 'CASH DRAWER INQUIRY',       4, 2600, 8, 2608, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2609, 'DEPOSIT',                   4, 2600, 9, 2609, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2610, 'DEPOSIT SEARCH',            4, 2600, 10, 2610, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2611, 'ADJUST OR DISCARD DEPOSIT', 4, 2600, 11, 2611, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2612, 'PUSH TO PARENT',            4, 2600, 12, 2612, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2613, 'TRANSACTION INQUIRY',       4, 2600, 13, 2613, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2619, 'INVENTORY',                 3, 11,   3, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2620, 'RECEIVE INVENTORY',         4, 2619, 1, 2620, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2621, 'ASSIGN INVENTORY',          4, 2619, 2, 2621, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2622, 'UPDATE INVENTORY',          4, 2619, 3, 2622, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2623, 'STATUS INQUIRY',            4, 2619, 4, 2623, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2624, 'INVENTORY INQUIRY',         4, 2619, 5, 2624, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2625, 'ISSUED INVENTORY REPORT',   4, 2619, 6, 2625, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2626, 'INVENTORY COUNT REPORT',    4, 2619, 7, 2626, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2627, 'DAILY USAGE REPORT',        4, 2619, 8, 2627, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
-- The administrator (role 1) gets them.
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 2600 AND 2627;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 2600 AND 2627;
GO
-- Code tables the screens list: the drawer's statuses (DRSTAT: the inquiry's status choice), the inventory's statuses
-- (INVSTAT: the codes InventoryStatus and the inventory SQL name) and IRP's inventory types (IRPINVTYPE).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('DRSTAT', 'O', 'OPEN', 'OUVERT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DRSTAT', 'H', 'HOLD', 'EN ATTENTE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DRSTAT', 'R', 'RECONCILED', 'RAPPROCHE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('DRSTAT', 'C', 'CLOSED', 'FERME', '2000-01-01', '2000-01-01', 'SYSTEM'),
('INVSTAT', 'IST', 'IN STOCK', 'EN STOCK', '2000-01-01', '2000-01-01', 'SYSTEM'),
('INVSTAT', 'RDY', 'READY', 'PRET', '2000-01-01', '2000-01-01', 'SYSTEM'),
('INVSTAT', 'ALO', 'ALLOCATED', 'ATTRIBUE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('INVSTAT', 'BAK', 'BACK TO INVENTORY', 'RETOUR EN STOCK', '2000-01-01', '2000-01-01', 'SYSTEM'),
('INVSTAT', 'STO', 'STOLEN', 'VOLE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('INVSTAT', 'DAM', 'DAMAGED', 'ENDOMMAGE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('INVSTAT', 'VOI', 'VOID', 'ANNULE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('IRPINVTYPE', 'PLT', 'PLATE', 'PLAQUE', '2000-01-01', '2000-01-01', 'SYSTEM'),
-- The plate types the IRP credential assignment draws with the shipped base (016 CredencialAssignment.getPlateType: a trailer
-- body TR single plates, other bodies, a truck tractor TT among them, double).
('IRPINVTYPE', 'SINGLE_PLATES', 'SINGLE PLATES', 'PLAQUES SIMPLES', '2000-01-01', '2000-01-01', 'SYSTEM'),
('IRPINVTYPE', 'DOUBLE_PLATES', 'DOUBLE PLATES', 'PLAQUES DOUBLES', '2000-01-01', '2000-01-01', 'SYSTEM');
GO
-- The inventory the screens receive and assign (CD_INVENTORY: an application's inventory types, the screens' application
-- and type lists): IRP plates, a two-letter prefix (@@) and numbers 1 to 99999.
INSERT INTO dbo.CD_INVENTORY (APP_TYPE, INVENTORY_TYPE, VEH_YEAR_INTERVAL, BASE_YEAR, YEAR_INTERVAL, PREFIX_REGEX, SUFFIX_REGEX, START_RANGE, END_RANGE, PREFIX_DISABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('IRP', 'PLT', 0, 0, 0, '@@', '', '1', '99999', 'N', '2000-01-01', 'SYSTEM'),
('IRP', 'SINGLE_PLATES', 0, 0, 0, '@@', '', '1', '99999', 'N', '2000-01-01', 'SYSTEM'),
('IRP', 'DOUBLE_PLATES', 0, 0, 0, '@@', '', '1', '99999', 'N', '2000-01-01', 'SYSTEM');
GO

-- The e-mail notices queued for the notification batch (CorrespondenceCommandService.insertForEmailNotification: an open
-- business period's mail among them, PEND when not sent at once); the batch sends every one not SENT, ERROR or FAIL and
-- writes back its status (LetterNotificationDaoSql). Created nowhere else. NOTIFICATION_ID is left to the database on insert.
CREATE SEQUENCE dbo.SEQ_LETTER_NOTIFICATION__NOTIFICATION_ID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE TABLE dbo.LETTER_NOTIFICATION (
    LETTER_ID           int            NOT NULL,
    NOTIFICATION_TYPE   varchar(10)    NOT NULL,
    NOTIFICATION_ID     int            NOT NULL DEFAULT (NEXT VALUE FOR dbo.SEQ_LETTER_NOTIFICATION__NOTIFICATION_ID),
    NOTIFICATION_TARGET varchar(255)   NULL,
    ACCOUNT_NBR         int            NULL,
    FL_NBR              smallint       NULL,
    FL_EXP_CCYY         smallint       NULL,
    FL_EXP_MM           smallint       NULL,
    SUP_NBR             smallint       NULL,
    EMAIL_TEMPLATE_ID   varchar(50)    NULL,
    NOTIFY_PARAMETERS   varchar(max)   NULL,
    NOTIFY_STATUS       varchar(10)    NULL,
    NOTIFY_DT           datetime       NULL,
    ATTACH_PATH         varchar(1000)  NULL,
    LOCATION_OF_RECORD  varchar(255)   NULL,
    WORKSTATION_ID      varchar(50)    NULL,
    LAST_UPD_TS         datetime       NULL,
    LAST_UPD_USERID     varchar(50)    NULL,
    OFFICE_ID           varchar(10)    NULL,
    CAN                 int            NULL     -- the DAO's row reader takes CAN from every query of the table; a letter's notice is saved with its letter's CAN
);
GO

-- Sender/recipient management (004 EmailManagement SENDERRECIPIENT: who sends and receives a report's or notice's mail,
-- saved as a new N version of its template and a MCS_REPORT_NOTIFICATION row): the ENT report types its list offers
-- (ENTMDULE: the module ids 004/005 pass to CorrespondenceQueryService.sendEmail for ENT) and its menu item under the
-- administrator's card.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ENTMDULE', 'PrePaid', 'PRE-PAID CREDIT USED', 'CREDIT PREPAYE UTILISE', '2000-01-01', '2000-01-01', 'SYSTEM'),
('ENTMDULE', 'PrePaidForOO', 'PRE-PAID CREDIT LOW', 'CREDIT PREPAYE BAS', '2000-01-01', '2000-01-01', 'SYSTEM'),
('ENTMDULE', 'ExistingCustomerMerge', 'CUSTOMER MERGE', 'FUSION DE CLIENTS', '2000-01-01', '2000-01-01', 'SYSTEM'),
('ENTMDULE', 'UpdateAccountNo', 'ACCOUNT NUMBER UPDATE', 'MISE A JOUR DU NUMERO DE COMPTE', '2000-01-01', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2630, 'SENDERRECIPIENT', 'EmailManagement;displayPage=SENDERRECIPIENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2630, 'SENDER RECIPIENT MANAGEMENT', 4, 100, 120, 2630, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 2630, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 2630, '2000-01-01', 'SYSTEM');
GO

-- Letters (004 CorrespondenceManagement; 010's LetterDaoSql, LetterFieldValueDaoSql, TemplateFieldsDaoSql,
-- LetterCdFieldDaoSql; created nowhere else): the fields a letter template may name (LETTER_CD_FIELD, the catalogue
-- CorrespondenceQueryService reads labels and ids from), the fields of each template version (TEMPLATE_FIELDS; FREE_ENTRY_F Y
-- those the free-form letter page asks for), a letter generated (LETTER: its key is the identity the insert reads back
-- with SCOPE_IDENTITY; CAN from its CU_CUSTOMER_NO field) and its values (LETTER_FIELD_VALUE, TABLE_ID/ROW_ID 0 for a single
-- value).
CREATE TABLE dbo.LETTER_CD_FIELD (
    FIELD_ID        varchar(30)   NOT NULL PRIMARY KEY,
    FIELD_LABEL     varchar(100)  NOT NULL,
    FIELD_DESC      varchar(200)  NULL,
    FIELD_CATEGORY  varchar(50)   NULL,
    FIELD_TYPE      varchar(10)   NULL,
    FREE_ENTRY_F    char(1)       NULL,
    CREATE_TS       datetime      NULL,
    CREATE_USERID   varchar(30)   NULL,
    LAST_UPD_TS     datetime      NULL,
    LAST_UPD_USERID varchar(30)   NULL
);
GO
CREATE TABLE dbo.TEMPLATE_FIELDS (
    TEMPLATE_ID      varchar(50)  NOT NULL,
    TEMPLATE_VERSION int          NOT NULL,
    TEMPLATE_TYPE    varchar(10)  NULL,
    FIELD_ID         varchar(30)  NOT NULL,
    TABLE_ID         int          NOT NULL DEFAULT 0,
    FREE_ENTRY_F     char(1)      NULL,
    OFFICE_ID        varchar(10)  NULL,
    WORKSTATION_ID   varchar(50)  NULL,
    LAST_UPD_TS      datetime     NULL,
    LAST_UPD_USERID  varchar(30)  NULL
);
GO
CREATE TABLE dbo.LETTER (
    LETTER_ID        int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TEMPLATE_ID      varchar(50)  NULL,
    TEMPLATE_VERSION int          NULL,
    TEMPLATE_TYPE    varchar(10)  NULL,
    CAN              int          NULL,
    RECORD_ID        int          NULL,
    BATCH_IND        char(1)      NULL,
    LETTER_STAT      varchar(2)   NULL,
    OFFICE_ID        varchar(10)  NULL,
    CREATE_TS        datetime     NULL,
    LAST_UPD_TS      datetime     NULL,
    LAST_UPD_USERID  varchar(30)  NULL
);
GO
CREATE TABLE dbo.LETTER_FIELD_VALUE (
    LETTER_ID       int           NOT NULL,
    FIELD_ID        varchar(30)   NOT NULL,
    TABLE_ID        int           NOT NULL DEFAULT 0,
    ROW_ID          int           NOT NULL DEFAULT 0,
    VALUE           varchar(4000) NULL,
    OFFICE_ID       varchar(10)   NULL,
    CREATE_TS       datetime      NULL,
    LAST_UPD_TS     datetime      NULL,
    LAST_UPD_USERID varchar(30)   NULL
);
GO
-- The field the letter service names (CU_CUSTOMER_NO: the account a letter is for).
INSERT INTO dbo.LETTER_CD_FIELD (FIELD_ID, FIELD_LABEL, FIELD_DESC, FIELD_CATEGORY, FIELD_TYPE, FREE_ENTRY_F, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('1', 'CU_CUSTOMER_NO', 'CUSTOMER NUMBER', 'CUSTOMER', 'N', 'Y', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
-- The free-form letter's way from the menu: the template search (CorrespondenceManagement TemplateSearchPage), whose
-- grid leads to the letter page of the template picked.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2631, 'FREE_FORM_LETTER', 'CorrespondenceManagement;displayPage=TemplateSearchPage', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2631, 'FREE FORM LETTER', 4, 100, 121, 2631, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 2631, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 2631, '2000-01-01', 'SYSTEM');
GO
-- The letters of a customer (CorrespondenceManagement ViewLetters: by letter id or account); the function text is the
-- IrpFunction the page compares with its header's text (hdrViewLetter) to offer display first.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2632, 'VIEW LETTER', 'CorrespondenceManagement;displayPage=ViewLetters', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2632, 'VIEW LETTERS', 4, 100, 122, 2632, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 2632, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 2632, '2000-01-01', 'SYSTEM');
GO
-- The notification recipients of the letters (CorrespondenceManagement NotificationReceipents: the deliveries written
-- after a letter is rendered, by letter id, account or date).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2633, 'NOTIFICATION RECIPIENTS', 'CorrespondenceManagement;displayPage=NotificationReceipents', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2633, 'NOTIFICATION RECIPIENTS', 4, 100, 123, 2633, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 2633, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 2633, '2000-01-01', 'SYSTEM');
GO
