-- IRP accounts and fleets (019 IRPAccount/Fleet, 015 IRPDataLayer AccountDao/FleetDao/SupplementDao, 016 services):
-- the tables as the DAOs read and write them, columns typed from the DTO members they fill.
-- Customer tables (MCS_CLIENT, MCS_BUS_CLIENT, ...) are 25_customer.sql's, the supplement (MCS_IR_SUP) 56_irp_billing.sql's;
-- sign-in and code tables 01/02.

CREATE TABLE dbo.MCS_IR_CLIENT (
    CAN int NULL,
    ACCOUNT_NBR int NULL,
    AC_STAT_IND varchar(10) NULL,
    NO_SUSP_F varchar(10) NULL,
    NO_LOCK_F varchar(10) NULL,
    AC_LOCK_F varchar(10) NULL,
    AC_STAT_EFF_DT datetime NULL,
    LAST_UPD_TS datetime NULL,
    BATCH_RENEWAL_F varchar(10) NULL,
    CMV_FL_TYPE varchar(255) NULL,
    MCS_COMMENT varchar(4000) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    NO_TEAR_DT datetime NULL,
    FEE_COMP_IND varchar(10) NULL,
    AC_PRIVACY_IND varchar(10) NULL,
    OFFICE_ID varchar(255) NULL,
    DESTROY_PLATE_IND varchar(10) NULL,
    EMAIL_IND varchar(10) NULL,
    AC_AUDIT_LOCK_F varchar(10) NULL,
    AC_PARENT_RIN_IND varchar(10) NULL,
    AC_TEAR_LOCK_F varchar(10) NULL,
    NO_SPLT_YR varchar(255) NULL,
    PRISM_OOS varchar(255) NULL,
    NO_TEAR varchar(255) NULL,
    AC_PARENT_RIN int NULL,
    CASH_ONLY_LAST_DT datetime NULL,
    CRED_LANG_PREF varchar(255) NULL,
    CASH_ONLY_F varchar(10) NULL,
    NO_PURGE_F varchar(10) NULL,
    CONTACT_SUPERVISOR_F varchar(10) NULL,
    AC_RETENTION_IND varchar(10) NULL,
    FAX_IND varchar(10) NULL,
    RETURN_NOTICE_F varchar(10) NULL,
    RETURN_NOTICE_DT datetime NULL,
    MCSIP_LEVEL varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    IFTA_ACCT_NBR varchar(255) NULL,
    RETURN_NOTICE_TYPE varchar(255) NULL,
    AC_LOCK_LP_F varchar(10) NULL,
    AC_LOCK_PAYMENT_PLAN_F varchar(10) NULL,
    SELF_ISSUANCE_INVENTORY varchar(255) NULL,
    AC_OTHER_LOCK_F varchar(10) NULL,
    BAD_CHECK_LAST_DT datetime NULL,
    NSF_F varchar(10) NULL,
    NSF_US_FLAG varchar(10) NULL
);
GO

CREATE TABLE dbo.MCS_IR_CLIENT_HIST (
    ACCOUNT_NBR int NULL,
    UID1 int NULL,
    AC_AUDIT_LOCK_F varchar(10) NULL,
    AC_PARENT_RIN_IND varchar(10) NULL,
    AC_LOCK_F varchar(10) NULL,
    AC_PRIVACY_IND varchar(10) NULL,
    AC_PARENT_RIN int NULL,
    AC_STAT_EFF_DT datetime NULL,
    AC_STAT_IND varchar(10) NULL,
    CASH_ONLY_LAST_DT datetime NULL,
    BATCH_RENEWAL_F varchar(10) NULL,
    CAN int NULL,
    CLIENT_SRVC_TS datetime NULL,
    CRED_LANG_PREF varchar(255) NULL,
    DESTROY_PLATE_IND varchar(10) NULL,
    EMAIL_IND varchar(10) NULL,
    FEE_COMP_IND varchar(10) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    MCS_COMMENT varchar(4000) NULL,
    NO_SPLT_YR varchar(255) NULL,
    NO_TEAR varchar(255) NULL,
    CASH_ONLY_F varchar(10) NULL,
    OFFICE_ID varchar(255) NULL,
    PRISM_OOS varchar(255) NULL,
    NO_LOCK_F varchar(10) NULL,
    NO_SUSP_F varchar(10) NULL,
    AC_TEAR_LOCK_F varchar(10) NULL,
    NO_TEAR_DT datetime NULL,
    NO_PURGE_F varchar(10) NULL,
    CONTACT_SUPERVISOR_F varchar(10) NULL,
    AC_RETENTION_IND varchar(10) NULL,
    FAX_IND varchar(10) NULL,
    RETURN_NOTICE_F varchar(10) NULL,
    RETURN_NOTICE_DT datetime NULL,
    MCSIP_LEVEL varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    IFTA_ACCT_NBR varchar(255) NULL,
    RETURN_NOTICE_TYPE varchar(255) NULL,
    AC_LOCK_LP_F varchar(10) NULL,
    AC_LOCK_PAYMENT_PLAN_F varchar(10) NULL,
    AC_OTHER_LOCK_F varchar(10) NULL,
    BAD_CHECK_LAST_DT datetime NULL,
    NSF_F varchar(10) NULL,
    NSF_US_FLAG varchar(10) NULL
);
GO

CREATE TABLE dbo.MCS_IR_FL (
    ACCOUNT_NBR int NULL,
    FL_NBR int NULL,
    FL_EXP_CCYY int NULL,
    FL_EXP_MM int NULL,
    FL_STATUS_IND varchar(10) NULL,
    FL_EFF_DT datetime NULL,
    FL_CARRIER_TYPE_IND varchar(10) NULL,
    CMV_FL_TYPE varchar(255) NULL,
    REGISTRANT_NAME varchar(255) NULL,
    TIN varchar(255) NULL,
    REG_SHORT_NAME varchar(255) NULL,
    USDOT_NBR int NULL,
    FL_DBA_NAME varchar(255) NULL,
    FL_EXP_DAY smallint NULL,
    FL_CONTACT_NAME varchar(255) NULL,
    FL_DBA_SHORT_NAME varchar(255) NULL,
    FL_PHONE varchar(255) NULL,
    FL_STATUS_EFF_DT datetime NULL,
    LAST_AUDIT_DT datetime NULL,
    FIRST_OPERATION_DT datetime NULL,
    LAST_UPD_TS datetime NULL,
    FL_FAX varchar(255) NULL,
    LAST_UPD_USERID varchar(255) NULL,
    BONDHOLDER_F varchar(10) NULL,
    NEXT_YR_BOND_F varchar(10) NULL,
    WY_INTRA_ST_F varchar(10) NULL,
    IFTA_MLG_F varchar(10) NULL,
    ALLOCATED_FL_F varchar(10) NULL,
    FL_PHONE_EXT varchar(255) NULL,
    TIN_TYPE varchar(255) NULL,
    E_FILLER_F varchar(10) NULL,
    EMAIL_ADDR varchar(255) NULL,
    MCS_COMMENT varchar(4000) NULL,
    COMMODITY_CLASS_IND varchar(10) NULL,
    ABR_IND varchar(10) NULL,
    RENEWAL_RCVD_DT datetime NULL,
    NO_QUARTERLY_PAYMENT_DT datetime NULL,
    SRVC_PRVDR_ID int NULL,
    TRAILER_F varchar(10) NULL,
    PWR_OF_ATTORNEY_F varchar(10) NULL,
    INS_COMPANY_NAME varchar(255) NULL,
    INS_POLICY_NBR varchar(255) NULL,
    OLD_ACCOUNT_NBR bigint NULL,
    OLD_FL_NBR smallint NULL,
    AUDIT_F varchar(10) NULL,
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
    FL_VEH_COUNT int NULL,
    AUDIT_POTENTIAL_F varchar(10) NULL,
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
    MOBILE_IND varchar(10) NULL,
    FL_RIN int NULL,
    WITHIN_CITY_F varchar(10) NULL,
    ACTUAL_MLG_VERIFIED_F varchar(10) NULL,
    SALES_TAX_EXEMPT_F varchar(10) NULL,
    CAN int NULL,
    ADDR_TYPE_IND varchar(10) NULL,
    APP_TYPE_IND varchar(10) NULL
);
GO

CREATE TABLE dbo.MCS_IR_FL_HIST (
    ABR_IND varchar(10) NULL,
    ACCOUNT_NBR int NULL,
    ALLOCATED_FL_F varchar(10) NULL,
    BONDHOLDER_F varchar(10) NULL,
    COMMODITY_CLASS_IND varchar(10) NULL,
    FL_CARRIER_TYPE_IND varchar(10) NULL,
    FL_CONTACT_NAME varchar(255) NULL,
    FL_DBA_NAME varchar(255) NULL,
    FL_DBA_SHORT_NAME varchar(255) NULL,
    FL_EFF_DT datetime NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_DAY smallint NULL,
    FL_EXP_MM smallint NULL,
    FL_FAX varchar(255) NULL,
    FL_NBR smallint NULL,
    FL_PHONE varchar(255) NULL,
    FL_PHONE_EXT varchar(255) NULL,
    FL_SRVC_TS datetime NULL,
    FL_STATUS_EFF_DT datetime NULL,
    FL_STATUS_IND varchar(10) NULL,
    GRACE_DT datetime NULL,
    IFTA_MLG_F varchar(10) NULL,
    EMAIL_ADDR varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    MCS_COMMENT varchar(4000) NULL,
    NEXT_YEAR_BOND_F varchar(10) NULL,
    PWR_OF_ATTORNEY_F varchar(10) NULL,
    REGISTRANT_NAME varchar(255) NULL,
    REG_SHORT_NAME varchar(255) NULL,
    RENEWAL_RCVD_DT datetime NULL,
    SRVC_PRVDR_ID int NULL,
    TIN int NULL,
    TIN_TYPE varchar(255) NULL,
    TRAILER_F varchar(10) NULL,
    USDOT_NBR int NULL,
    E_FILLER_F varchar(10) NULL,
    WY_INTRA_STATE_F varchar(10) NULL,
    INS_COMPANY_NAME varchar(255) NULL,
    INS_POLICY_NBR varchar(255) NULL,
    OLD_ACCOUNT_NBR bigint NULL,
    OLD_FL_NBR smallint NULL,
    FIRST_OPERATION_DT datetime NULL,
    LAST_AUDIT_DT datetime NULL,
    AUDIT_F varchar(10) NULL,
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
    CUSTOM_HARVEST_F varchar(10) NULL,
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
    MOBILE_IND varchar(10) NULL,
    ACTUAL_MLG_VERIFIED_F varchar(10) NULL,
    FL_RIN int NULL
);
GO

CREATE TABLE dbo.MCS_FL_ADDR (
    ADDR_LINE1 varchar(255) NULL,
    CITY varchar(255) NULL,
    JUR varchar(255) NULL,
    ZIP varchar(255) NULL,
    ZIP_DPBC varchar(255) NULL,
    CAN int NULL,
    FL_NBR int NULL,
    FL_EXP_CCYY int NULL,
    FL_EXP_MM int NULL,
    UID1 int NULL,
    ADDR_TYPE_IND varchar(10) NULL,
    APP_TYPE_IND varchar(10) NULL,
    CNTY_CD varchar(255) NULL,
    CNTY varchar(255) NULL,
    ACCOUNT_NBR int NULL,
    ADDR_LINE2 varchar(255) NULL,
    ADDR_SRVC_TS datetime NULL,
    VALID_ADDRESS_IND varchar(10) NULL,
    COUNTRY varchar(255) NULL,
    VEH_STATUS_IND varchar(10) NULL,
    CITY_CD varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    DELIVER_IND varchar(10) NULL,
    ATTENTION varchar(255) NULL,
    SUP_NBR int NULL,
    SUP_TYPE_IND varchar(10) NULL,
    SUP_STAT_IND varchar(10) NULL,
    FL_CARRIER_TYPE_IND varchar(10) NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MCS_IR_CLIENT__ACCOUNT_NBR AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MCS_FL_ADDR__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

-- The code tables of the account page (CD_TABLE_OF of 01_start.sql): the account statuses the code tests (A, I, S, L, P)
-- and the document statuses of its proof-of-residency box (Constants.DocumentStatus, the letters the given SQL compares
-- DOC_STAT_IND with and 018's ODOWConstants.DocStatus names; O OUTSTANDING is 60_permit.sql's row).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('IACCSTS', 'A', 'ACTIVE',               'ACTIF',              '2000-01-01', 'SYSTEM'),
('IACCSTS', 'I', 'INACTIVE',             'INACTIF',            '2000-01-01', 'SYSTEM'),
('IACCSTS', 'L', 'LOCKED',               'VERROUILLE',         '2000-01-01', 'SYSTEM'),
('IACCSTS', 'P', 'SUSPENDED - PAYMENT',  'SUSPENDU - PAIEMENT','2000-01-01', 'SYSTEM'),
('IACCSTS', 'S', 'SUSPENDED',            'SUSPENDU',           '2000-01-01', 'SYSTEM'),
('DOCSTAT', 'N', 'NOT REQUIRED',     'NON REQUIS',       '2000-01-01', 'SYSTEM'),
('DOCSTAT', 'C', 'COLLECTED',        'RECUEILLI',        '2000-01-01', 'SYSTEM'),
('DOCSTAT', 'S', 'SYSTEM COLLECTED', 'RECUEILLI PAR LE SYSTEME', '2000-01-01', 'SYSTEM');
GO

-- The fleet statuses (FLTSTS) the supplement pages' fleet grid and the fleet reports describe MCS_IR_FL.FL_STATUS_IND by:
-- A (a new fleet, the queries' active fleets), C (SQL_CLOSE_FLEET), I (left out of the vehicle queries), P (the suspension).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('FLTSTS', 'A', 'ACTIVE',              'ACTIF',              '2000-01-01', 'SYSTEM'),
('FLTSTS', 'C', 'CLOSED',              'FERME',              '2000-01-01', 'SYSTEM'),
('FLTSTS', 'I', 'INACTIVE',            'INACTIF',            '2000-01-01', 'SYSTEM'),
('FLTSTS', 'P', 'SUSPENDED - PAYMENT', 'SUSPENDU - PAIEMENT','2000-01-01', 'SYSTEM');
GO

-- The fleet page's lists: an IRP fleet's types (FLTTYPE: Constants.FleetTypes, 008's CarrierTypes codes), an intrastate
-- fleet's (FLTTYPEI: Constants.CMVFleetTypes, 008's IntrastateFleetTypes codes) and the commodity class it names.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('FLTTYPE', 'FOR', 'FOR HIRE',        'POUR COMPTE D''AUTRUI',   '2000-01-01', 'SYSTEM'),
('FLTTYPE', 'FHR', 'FOR HIRE RENTAL', 'LOCATION POUR COMPTE D''AUTRUI', '2000-01-01', 'SYSTEM'),
('FLTTYPE', 'PVT', 'PRIVATE',         'PRIVE',                   '2000-01-01', 'SYSTEM'),
('FLTTYPE', 'TRL', 'TRAILER',         'REMORQUE',                '2000-01-01', 'SYSTEM'),
('FLTTYPEI', 'FFF', 'FULL FEE FLEET',          'PARC A PLEIN TARIF',      '2000-01-01', 'SYSTEM'),
('FLTTYPEI', 'FFP', 'FULL FEE POWER',          'TRACTEURS A PLEIN TARIF', '2000-01-01', 'SYSTEM'),
('FLTTYPEI', 'FPF', 'FOREIGN POWER FLEET',     'PARC DE TRACTEURS ETRANGERS', '2000-01-01', 'SYSTEM'),
('FLTTYPEI', 'ATF', 'ANNUAL TRAILER FLEET',    'PARC DE REMORQUES ANNUEL', '2000-01-01', 'SYSTEM'),
('FLTTYPEI', 'PTF', 'PERMANENT TRAILER FLEET', 'PARC DE REMORQUES PERMANENT', '2000-01-01', 'SYSTEM'),
('FLTTYPEI', 'RTF', 'RENTAL TRAILER FLEET',    'PARC DE REMORQUES DE LOCATION', '2000-01-01', 'SYSTEM'),
('FLTTYPEI', 'LFT', 'LOGO FLEET',              'PARC LOGO',               '2000-01-01', 'SYSTEM'),
('COMMCLS', 'A', 'ALL COMMODITIES', 'TOUTES MARCHANDISES', '2000-01-01', 'SYSTEM');
GO

-- The IRP menu (CD_TAB/CD_FUNCTION of 02_security.sql): the cards of the IRP home page are level-3 tabs of application
-- IRP under the ENT side-bar tab IRP (12), their items level-4 tabs naming a function; PageControllerForIRP sends a
-- menu pick to the function's URL ("Controller;displayPage=Page") and sets the transaction the name stands for.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3201, 'NEW ACCOUNT',    'IRPAccount;displayPage=IRPAccountSearch',       'N', '2000-01-01', 'SYSTEM'),
(3202, 'ACCOUNTINQUIRY', 'IRPAccount;displayPage=AccountInquiry',         'N', '2000-01-01', 'SYSTEM'),
(3203, 'UPDATE ACCOUNT', 'IRPAccount;displayPage=IRPAccountUpdateSearch', 'N', '2000-01-01', 'SYSTEM'),
(3211, 'NEW FLEET',      'Fleet;displayPage=FleetSearch',                 'N', '2000-01-01', 'SYSTEM'),
(3212, 'FLEETINQUIRY',   'Fleet;displayPage=FleetInquiry',                'N', '2000-01-01', 'SYSTEM'),
(3213, 'UPDATE FLEET',   'Fleet;displayPage=UpdateFleetSearch',           'N', '2000-01-01', 'SYSTEM'),
(3214, 'DISTANCE ENQUIRY', 'Mileage;displayPage=MileageInquiry',          'N', '2000-01-01', 'SYSTEM'),
(3215, 'NEW INTRASTATE FLEET', 'Fleet;displayPage=FleetSearch',           'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3200, 'ACCOUNT',         3, 12,   1, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3201, 'NEW ACCOUNT',     4, 3200, 1, 3201, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3202, 'ACCOUNT INQUIRY', 4, 3200, 2, 3202, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3203, 'UPDATE ACCOUNT',  4, 3200, 3, 3203, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3210, 'FLEET',           3, 12,   2, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3211, 'NEW FLEET',       4, 3210, 1, 3211, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3212, 'FLEET INQUIRY',   4, 3210, 2, 3212, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3213, 'UPDATE FLEET',    4, 3210, 3, 3213, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3214, 'DISTANCE INQUIRY', 4, 3210, 4, 3214, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3215, 'NEW INTRASTATE FLEET', 4, 3210, 5, 3215, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3200 AND 3219;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3200 AND 3219;
GO
CREATE TABLE dbo.MCS_COMMENT_REL_IRP (
    ACCOUNT_NBR int NULL,
    COMMENT_NBR int NULL,
    COMMENT_TYPE varchar(4000) NULL,
    APPLICATION_TYPE varchar(255) NULL,
    COMMENT_EXP_DT datetime NULL,
    FL_EXP_CCYY int NULL,
    FL_EXP_MM int NULL,
    FL_NBR int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    SUP_NBR int NULL,
    VEH_ID int NULL,
    WGT_GROUP_NBR int NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL
);
GO

CREATE TABLE dbo.CD_COUNTY (
    CNTY_ABBR varchar(255) NULL,
    HUT_CNTY_CD int NULL,
    CNTY_NAME varchar(255) NULL,
    CAN int NULL,
    FL_NBR int NULL,
    FL_EXP_CCYY int NULL,
    FL_EXP_MM int NULL,
    ADDR_TYPE_IND varchar(10) NULL,
    APP_TYPE_IND varchar(10) NULL,
    ADDR_SRVC_TS datetime NULL,
    FIPS_CNTY_CD int NULL,
    FIPS_JUR_CD int NULL,
    CD_EFF_DT datetime NULL,
    CD_EXP_DT datetime NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    ADDRESS varchar(255) NULL,
    CITY varchar(255) NULL,
    POST_CD varchar(255) NULL,
    JUR varchar(255) NULL,
    VENDER_ACC int NULL
);
GO

CREATE TABLE dbo.MCS_IR_CLIENT_AUDIT_PERCENT (
    ACCOUNT_NBR int NULL,
    FL_EXP_CCYY smallint NULL,
    FL_EXP_MM smallint NULL,
    FL_NBR smallint NULL,
    SUP_NBR smallint NULL,
    INVOICE_DT datetime NULL,
    PERCENT_ASSESSED decimal(15,2) NULL,
    ADJUSTMENT_REASON varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL
);
GO

CREATE TABLE dbo.MCS_PWR_ATTORNEY (
    CAN int NULL,
    CLIENT_APP_TYPE varchar(255) NULL,
    FL_NBR int NULL,
    FL_EXP_CCYY int NULL,
    SEQ_NBR int NULL,
    PWR_SRVC_TS datetime NULL,
    ATTORNEY_NAME varchar(255) NULL,
    ATTORNEY_PHONE varchar(255) NULL,
    ATTORNEY_PHONE_EXT varchar(255) NULL,
    ATTORNEY_STATUS_IND varchar(10) NULL,
    ATTORNEY_STATUS_EFF_DT datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    ATTORNEY_EMAIL varchar(255) NULL,
    OFFICE_ID varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    FL_SRVC_TS datetime NULL
);
GO

-- The IRP account and fleet steps check that the signed-in user has a mainframe user id (MvUserQueryService.validateUserInfo,
-- ENTUSER25): the administrator of 02_security.sql gets his user id as one.
UPDATE dbo.MV_USER SET MAINFRAME_USERID = USER_ID WHERE USER_ID = 'ADMIN';
GO

-- The supplement card's (CD_TAB 3400, 56_irp_billing.sql) fleet changes: PageControllerForIRP turns CHANGE DBA NAME into
-- CFN and CHANGE CARRIER TYPE into CFF; the supplement search opens the supplement and goes on to the fleet page.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3430, 'CHANGE DBA NAME',     'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM'),
(3431, 'CHANGE CARRIER TYPE', 'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3430, 'CHANGE DBA NAME',     4, 3400, 10, 3430, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3431, 'CHANGE CARRIER TYPE', 4, 3400, 11, 3431, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 3430, '2000-01-01', 'SYSTEM'), (1, 3431, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 3430, '2000-01-01', 'SYSTEM'), (1, 3431, '2000-01-01', 'SYSTEM');
GO
