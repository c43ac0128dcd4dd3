-- 021 PermitWebApp's administration, inquiries, reports and batches: the rows 60_permit.sql does not hold.

-- The permit categories (PermitConstant.PERMIT_CATEGORY's codes; a definition's property 101 holds the description,
-- ODOWConstants.PermitCategory's names): the definition inquiry's category list, the production reports' categories.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OOPMTCAT', 'AN', 'ANNUAL',      '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'SN', 'SINGLE',      '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'PR', 'PROJECT',     '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'SV', 'SVC',         '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'VC', 'VCE',         '2000-01-01', 'SYSTEM'),
('OOPMTCAT', 'CF', 'CERTIFICATE', '2000-01-01', 'SYSTEM');
GO
-- The permit documents made for an account (McsOoCredAssignDaoSql): a reprint's Generate writes one row per permit
-- printed (DOC_TYPE RPT), its UID from the procedure getNextUid calls. Columns as the DAO writes them, types from McsOoCredAssignDto.
CREATE TABLE coo.MCS_OO_CRED_ASSIGN (
    UID                 INT            NOT NULL PRIMARY KEY,
    ACCOUNT_NBR         INT            NULL,
    PERMIT_CD           VARCHAR(10)    NULL,
    PERMIT_CCYY         SMALLINT       NULL,
    PERMIT_MM           SMALLINT       NULL,
    SEQ_NBR             INT            NULL,
    SUP_NBR             SMALLINT       NULL,
    PERMIT_NBR          VARCHAR(20)    NULL,
    DOC_TYPE            VARCHAR(10)    NULL,
    DOC_REF_NBR_1       VARCHAR(100)   NULL,
    DOC_REF_NBR_2       VARCHAR(100)   NULL,
    STATUS              VARCHAR(10)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    CREATE_TS           DATETIME       NULL,
    CREATE_USERID       VARCHAR(30)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO
CREATE SEQUENCE coo.MCS_OO_CRED_ASSIGN_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.MCS_OO_CRED_ASSIGN_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.MCS_OO_CRED_ASSIGN_UID_SEQ AS UID;
END
GO

-- The permit inquiry (the menu's function "~PERMITENQUIRY": PageControllerForPermit looks up the page by the "~"-prefixed
-- key and hands the pop-up's session that function; 021 Supplement/TransactionEnquiry.aspx reads it), granted to the
-- administrator role as the other areas' functions are.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6510, '~PERMITENQUIRY', '~/Supplement/TransactionEnquiry.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6510, '2000-01-01', 'SYSTEM');
GO

-- The ledger report (the menu's function "LedgerReport", ParmitPageActions.LedgerReport: PageControllerForPermit looks up
-- its page by the key; 021 Ledger_Report/LedgerReport.aspx, its report types the LEDREP rows), granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6511, 'LedgerReport', '~/Ledger_Report/LedgerReport.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6511, '2000-01-01', 'SYSTEM');
GO

-- The production reports (the menu's function "ProductionRevenueSearch": 021 Reports/ProductionRevenueSearch.aspx) and their
-- types (PRDRPT, ODOWConstants.ReportType's codes the page's Proceed switches on), granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6512, 'ProductionRevenueSearch', '~/Reports/ProductionRevenueSearch.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6512, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('PRDRPT', 'PPD', 'PERMIT PRODUCTION DETAIL',          '2000-01-01', 'SYSTEM'),
('PRDRPT', 'PPS', 'PERMIT PRODUCTION SUMMARY',         '2000-01-01', 'SYSTEM'),
('PRDRPT', 'PRS', 'PERMIT PRODUCTION REVENUE SUMMARY', '2000-01-01', 'SYSTEM');
GO

-- The transactions revenue report (the menu's function "TransactionsRevenue", its help key: 021 Reports/TransactionsRevenue.aspx),
-- granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6513, 'TransactionsRevenue', '~/Reports/TransactionsRevenue.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6513, '2000-01-01', 'SYSTEM');
GO

-- The daily production revenue report (the menu's function "DailyProductionRevenueSearch", its help key: 021
-- Reports/DailyProductionRevenueSearch.aspx), granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6514, 'DailyProductionRevenueSearch', '~/Reports/DailyProductionRevenueSearch.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6514, '2000-01-01', 'SYSTEM');
GO

-- The monitoring workflow report (the menu's function "MonitoringWorkflow", its help key: 021 Reports/MonitoringWorkflowSearch.aspx)
-- and its types (WRKFLREP, ODOWConstants.ReportType's codes the page switches on), granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6515, 'MonitoringWorkflow', '~/Reports/MonitoringWorkflowSearch.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6515, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('WRKFLREP', 'PIS', 'PERMIT ISSUANCE SUMMARY',                   '2000-01-01', 'SYSTEM'),
('WRKFLREP', 'PWD', 'PERMIT APPLICATION WORKFLOW QUEUE DETAILS', '2000-01-01', 'SYSTEM');
GO
-- The user types the reports' "Submitted By [Internal/Web]" reads (USERTYPE: MV_USER.USER_TYPE of the application's creator).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('USERTYPE', 'I', 'INTERNAL', '2000-01-01', 'SYSTEM'),
('USERTYPE', 'W', 'WEB',      '2000-01-01', 'SYSTEM');
GO

-- The application-status API (021 ApplicationStatusController: ValidateUserCredentials asks whether one of the caller's
-- roles is granted the function whose URL is "application-status"), granted to the administrator role (a guess).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6530, 'ApplicationStatusApi', 'application-status', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6530, '2000-01-01', 'SYSTEM');
GO
-- Its caller STATUSAPI (password Status#2000), of the administrator role; USER_PASSWORD holds the Base64 of the password,
-- as 009's MvUserSecurityDaoSql reads it outside the password encryption phase.
INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_STATUS_IND, USER_BEGIN_DT, USER_LANG_PREF, LOGIN_ATTEMPT_COUNT, IS_FIRST_LOGIN_IND, ACCOUNT_NBR, OFFICE_ID, DEFAULT_LOC_ID, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('STATUSAPI', 'APPLICATION STATUS CALLER', 'I', 'A', '2000-01-01', 'E', 0, 'N', 0, 'HQ', 'HQ', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, USER_PASSWORD, PASSWORD_RESET_REQ_F, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('STATUSAPI', '2000-01-01', 'U3RhdHVzIzIwMDA=', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('STATUSAPI', 1, 'HQ', '2000-01-01', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');
GO

-- The document search (the menu's function "UpdateDocumentOO", its help key: 021 Documents/DocumentSearch.aspx: the permits
-- with documents outstanding), granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6531, 'UpdateDocumentOO', '~/Documents/DocumentSearch.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6531, '2000-01-01', 'SYSTEM');
GO

-- Permit definition administration: the general page (the menu's function "PermitDefGeneral", its help key and the
-- definition tabs' first step: 021 Permit/PermitDefinitionGeneral.aspx), granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6550, 'PermitDefGeneral', '~/Permit/PermitDefinitionGeneral.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6550, '2000-01-01', 'SYSTEM');
GO
-- Its lists: a definition's status (OPMTSTS, ODOWConstants.Status; a new one is A) and its duration units (OPDDUR: D days,
-- M months, the first letter of the unit a saved duration "<number> <unit>" is read back by).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OPMTSTS', 'A', 'ACTIVE',   '2000-01-01', 'SYSTEM'),
('OPMTSTS', 'I', 'INACTIVE', '2000-01-01', 'SYSTEM'),
('OPDDUR',  'D', 'DAYS',     '2000-01-01', 'SYSTEM'),
('OPDDUR',  'M', 'MONTHS',   '2000-01-01', 'SYSTEM');
GO
-- The document types its document collection offers (OODOCTYP): the two the code names (ODOWConstants SVC_DOCUMENTS,
-- OTHER), whose numbered documents (SVDOC1, OTHR1) share their entry.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OODOCTYP', 'SVDOC', 'SVC DOCUMENTS', '2000-01-01', 'SYSTEM'),
('OODOCTYP', 'OTHR',  'OTHER',         '2000-01-01', 'SYSTEM');
GO
-- Its special fields (the fields a permit type adds to the application's screens): the screens (OOSCR, ODOWConstants
-- PermitScreens; billing is not offered), each screen's sections in a code table named after the screen (PermitSections;
-- which screen holds which section is read from their names), the field types the page compares (OSPFTYPE: D drop-down
-- values, T text, L label, C check box, R table, G group), statuses (OSPFSTS: the application reads A) and data types
-- (OSPFDTYP: D date, MTR decimals, E whole numbers, T text).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OOSCR',    'PMTSCR',  'PERMIT',             '2000-01-01', 'SYSTEM'),
('OOSCR',    'LDMSCR',  'LOAD AND DIMENSION', '2000-01-01', 'SYSTEM'),
('OOSCR',    'ROTSCR',  'ROUTING',            '2000-01-01', 'SYSTEM'),
('OOSCR',    'BILSCR',  'BILLING',            '2000-01-01', 'SYSTEM'),
('OOSCR',    'SVCSCR',  'SVC',                '2000-01-01', 'SYSTEM'),
('OOSCR',    'AXLESCR', 'AXLE',               '2000-01-01', 'SYSTEM'),
('PMTSCR',   'PMTDET',  'PERMIT DETAILS',     '2000-01-01', 'SYSTEM'),
('LDMSCR',   'LDDET',   'LOAD DETAILS',       '2000-01-01', 'SYSTEM'),
('LDMSCR',   'DIMDET',  'DIMENSION DETAILS',  '2000-01-01', 'SYSTEM'),
('AXLESCR',  'AXLDET',  'AXLE DETAILS',       '2000-01-01', 'SYSTEM'),
('SVCSCR',   'SVCDET',  'SVC DETAILS',        '2000-01-01', 'SYSTEM'),
('OSPFTYPE', 'D',       'DROP DOWN',          '2000-01-01', 'SYSTEM'),
('OSPFTYPE', 'T',       'TEXT',               '2000-01-01', 'SYSTEM'),
('OSPFTYPE', 'L',       'LABEL',              '2000-01-01', 'SYSTEM'),
('OSPFTYPE', 'C',       'CHECK BOX',          '2000-01-01', 'SYSTEM'),
('OSPFTYPE', 'R',       'TABLE',              '2000-01-01', 'SYSTEM'),
('OSPFTYPE', 'G',       'GROUP',              '2000-01-01', 'SYSTEM'),
('OSPFSTS',  'A',       'ACTIVE',             '2000-01-01', 'SYSTEM'),
('OSPFSTS',  'I',       'INACTIVE',           '2000-01-01', 'SYSTEM'),
('OSPFDTYP', 'T',       'TEXT',               '2000-01-01', 'SYSTEM'),
('OSPFDTYP', 'D',       'DATE',               '2000-01-01', 'SYSTEM'),
('OSPFDTYP', 'MTR',     'DECIMAL',            '2000-01-01', 'SYSTEM'),
('OSPFDTYP', 'E',       'NUMBER',             '2000-01-01', 'SYSTEM');
GO
-- A permit type's rule lines (McsPermitRuleDaoSql): each line of a ruleset version (a special field's, an edit's or a
-- condition's rule), its parameter, operator and value; the complete definition (the general page's Done) looks up the
-- lines it carries forward. Each RULE_ID from PERMIT_RULE_ID_SEQUENCE.
CREATE TABLE coo.MCS_PERMIT_RULE (
    RULE_ID             INT            NOT NULL PRIMARY KEY,
    RULESET_ID          INT            NULL,
    RULESET_VERSION     INT            NULL,
    GROUP_ID            INT            NULL,
    RULE_SEQ            INT            NULL,
    PARAM_ID            INT            NULL,
    PARAM_JOIN          VARCHAR(10)    NULL,
    PARAM_OPER          INT            NULL,
    PARAM_VALUE         VARCHAR(500)   NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO
CREATE SEQUENCE coo.MCS_PERMIT_RULE_ID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_RULE_ID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.MCS_PERMIT_RULE_ID_SEQ AS RULE_ID;
END
GO
-- A permit type's rule parameters (McsPermitRuleparamDaoSql): the first version of a new permit code gets its static
-- ones (BILINGUAL_F), each PARAM_ID from PERMIT_RULEPARAM_ID_SEQUENCE.
CREATE TABLE coo.MCS_PERMIT_RULEPARAM (
    PARAM_ID            INT            NOT NULL PRIMARY KEY,
    PARAM_NAME          VARCHAR(100)   NULL,
    PARAM_DESC          VARCHAR(200)   NULL,
    PARAM_TYPE          VARCHAR(10)    NULL,
    DATA_TYPE           VARCHAR(20)    NULL,
    PARAM_CATEGORY      VARCHAR(10)    NULL,
    PERMIT_CD           VARCHAR(10)    NULL,
    PERMIT_SEQ_NBR      INT            NULL,
    STATUS              VARCHAR(10)    NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL
);
GO
CREATE SEQUENCE coo.MCS_PERMIT_RULEPARAM_ID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_RULEPARAM_ID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.MCS_PERMIT_RULEPARAM_ID_SEQ AS PARAM_ID;
END
GO

-- The permit cancellation's search (the function "CANCELLATION_OO", ODOWConstants.PermitSupplementType.PERMIT_CANCEL, which
-- 021 Supplement/TransactionSearch.aspx switches on: the permits found by account, legal name, permit number, type, year or
-- expiry), granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6580, 'CANCELLATION_OO', '~/Supplement/TransactionSearch.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6580, '2000-01-01', 'SYSTEM');
GO

-- The permit site's own menu (application type O/O): 004's sign-in builds the user's PermitMenu from the role's O/O tabs
-- (UserQueryService.loadMenu: populateMenuInformation "O/O", generateMenuByRole) and hands it on with the session; 021's
-- pop-up pages (McsPageForPopUps, e.g. the permit inquiry) open only when their page is in it. Level 1 the menu, 2 the
-- application, 3 its groups, 4 the items with their functions (the menu finder's depth), granted to the administrator role.
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6580, 'PERMITS',                  'PERMITS',                  1, 0,    1, NULL, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6581, 'OVERSIZE/OVERWEIGHT',      'OVERSIZE/OVERWEIGHT',      2, 6580, 1, NULL, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6582, 'INQUIRY',                  'INQUIRY',                  3, 6581, 1, NULL, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6583, 'REPORTS',                  'REPORTS',                  3, 6581, 2, NULL, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6584, 'ADMINISTRATION',           'ADMINISTRATION',           3, 6581, 3, NULL, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6585, 'PERMIT INQUIRY',           'PERMIT INQUIRY',           4, 6582, 1, 6510, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6586, 'DOCUMENT SEARCH',          'DOCUMENT SEARCH',          4, 6582, 2, 6531, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6587, 'LEDGER REPORT',            'LEDGER REPORT',            4, 6583, 1, 6511, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6588, 'PRODUCTION REVENUE',       'PRODUCTION REVENUE',       4, 6583, 2, 6512, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6589, 'TRANSACTIONS REVENUE',     'TRANSACTIONS REVENUE',     4, 6583, 3, 6513, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6590, 'DAILY PRODUCTION REVENUE', 'DAILY PRODUCTION REVENUE', 4, 6583, 4, 6514, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6591, 'MONITORING WORKFLOW',      'MONITORING WORKFLOW',      4, 6583, 5, 6515, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6592, 'WEB PENDING',              'WEB PENDING',              4, 6584, 1, 6540, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6593, 'PERMIT DEFINITION',        'PERMIT DEFINITION',        4, 6584, 2, 6550, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6594, 'MAINTENANCE',              'MAINTENANCE',              3, 6581, 4, NULL, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6595, 'CANCEL PERMIT',            'CANCEL PERMIT',            4, 6594, 1, 6580, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 6580 AND 6595;
GO

-- A new OS/OW application (the functions "NewPermit-<permit type>", which 013's PageControllerForPermit hands to the permit
-- search with that type: ParmitPageActions.NewPermit; 004's pick reads the row's page) on the permit menu's NEW PERMIT group,
-- one item for each shipped type, granted to the administrator role. The search page being their page, McsPage now lets
-- only a role holding one of them use it (GEN41 otherwise).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6571, 'NewPermit-SN01', '~/Permit/PermitSearchPage.aspx', 'N', '2000-01-01', 'SYSTEM'),
(6572, 'NewPermit-AN01', '~/Permit/PermitSearchPage.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1, 6571, '2000-01-01', 'SYSTEM'), (1, 6572, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6571, 'NEW PERMIT',           'NEW PERMIT',           3, 6581, 0, NULL, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6572, 'SINGLE TRIP OVERSIZE', 'SINGLE TRIP OVERSIZE', 4, 6571, 1, 6571, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6573, 'ANNUAL OVERSIZE',      'ANNUAL OVERSIZE',      4, 6571, 2, 6572, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1, 6571, '2000-01-01', 'SYSTEM'), (1, 6572, '2000-01-01', 'SYSTEM'), (1, 6573, '2000-01-01', 'SYSTEM');
GO
-- The types of the other four categories (60_permit.sql), each with its item on the NEW PERMIT group, granted to the
-- administrator role as SN01/AN01.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6575, 'NewPermit-PR01', '~/Permit/PermitSearchPage.aspx', 'N', '2000-01-01', 'SYSTEM'),
(6576, 'NewPermit-VC01', '~/Permit/PermitSearchPage.aspx', 'N', '2000-01-01', 'SYSTEM'),
(6577, 'NewPermit-SV01', '~/Permit/PermitSearchPage.aspx', 'N', '2000-01-01', 'SYSTEM'),
(6578, 'NewPermit-CF01', '~/Permit/PermitSearchPage.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1, 6575, '2000-01-01', 'SYSTEM'), (1, 6576, '2000-01-01', 'SYSTEM'), (1, 6577, '2000-01-01', 'SYSTEM'), (1, 6578, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6575, 'PROJECT OVERSIZE',              'PROJECT OVERSIZE',              4, 6571, 3, 6575, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6576, 'CONVENTIONAL VCE',              'CONVENTIONAL VCE',              4, 6571, 4, 6576, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6577, 'SPECIAL VEHICLE CONFIGURATION', 'SPECIAL VEHICLE CONFIGURATION', 4, 6571, 5, 6577, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(6578, 'OVERSIZE CERTIFICATE',          'OVERSIZE CERTIFICATE',          4, 6571, 6, 6578, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1, 6575, '2000-01-01', 'SYSTEM'), (1, 6576, '2000-01-01', 'SYSTEM'), (1, 6577, '2000-01-01', 'SYSTEM'), (1, 6578, '2000-01-01', 'SYSTEM');
GO
-- The carrier's own online application (web user role, 2): the single trip, whose definition lets a carrier apply (119).
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (2, 6571, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2, 6580, '2000-01-01', 'SYSTEM'), (2, 6581, '2000-01-01', 'SYSTEM'), (2, 6571, '2000-01-01', 'SYSTEM'), (2, 6572, '2000-01-01', 'SYSTEM');
GO

-- The permit definition inquiry (a pop-up, McsPageForPopUps: it opens only when the session's permit menu lists its page),
-- on the permit menu's INQUIRY group under the "~"-prefixed function of the pop-ups ("~PERMITDEFINQUIRY", a name given
-- here as "~PERMITENQUIRY"'s), granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6574, '~PERMITDEFINQUIRY', '~/Permit/PermitDefinitionInquirySearch.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6574, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6574, 'PERMIT DEFINITION INQUIRY', 'PERMIT DEFINITION INQUIRY', 4, 6582, 4, 6574, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6574, '2000-01-01', 'SYSTEM');
GO

-- The account search (the function "UpdateAccSearch", ParmitPageActions.UpdateAccSearch, which 021 Account/AccountSearch.aspx
-- switches on: an existing account found by account number, NSC number, CVOR or legal name, opened in its details), on the
-- permit menu's INQUIRY group, granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6581, 'UpdateAccSearch', '~/Account/AccountSearch.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6581, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6596, 'ACCOUNT SEARCH', 'ACCOUNT SEARCH', 4, 6582, 3, 6581, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6596, '2000-01-01', 'SYSTEM');
GO
-- A new permit account (the function "APR", ODOWConstants.ODOWFunctions.NEW_ACCOUNT, which the account search and details
-- switch on: a customer of 004 found, its account details saved as a permit account), on the permit menu's NEW PERMIT
-- group, granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6597, 'APR', '~/Account/AccountSearch.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6597, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6597, 'NEW ACCOUNT', 'NEW ACCOUNT', 4, 6571, 0, 6597, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 6597, '2000-01-01', 'SYSTEM');
GO

-- The reprints (the functions "ReprintPermitSearch" and "ReprintRenewalNoticeSearch", which 021 Reprint/ReprintPermit.aspx
-- switches on, ODOWConstants' REPRINT_RENEWAL page), on the permit menu's MAINTENANCE group, granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(986, 'ReprintPermitSearch',        '~/Reprint/ReprintPermit.aspx', 'N', '2000-01-01', 'SYSTEM'),
(987, 'ReprintRenewalNoticeSearch', '~/Reprint/ReprintPermit.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 986, '2000-01-01', 'SYSTEM'), (1, 987, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(986, 'REPRINT PERMIT',         'REPRINT PERMIT',         4, 6594, 2, 986, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(987, 'REPRINT RENEWAL NOTICE', 'REPRINT RENEWAL NOTICE', 4, 6594, 3, 987, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 986, '2000-01-01', 'SYSTEM'), (1, 987, '2000-01-01', 'SYSTEM');
GO

-- The workflow dimension configuration (the function "WorkFlowDimensionConfiguration", its display page; 021
-- Permit/WorkFlowDimensionConfiguration.aspx, ODOWConstants.WORKFLOW_DIMENSION_CONFIGURATION: the queues' hold days and
-- work groups, and each work group's rights, kept in WorkFlowEditMatrix.xml), on the permit menu's ADMINISTRATION group,
-- granted to the issuer's role: the page lists the groups of the signed-in role's work group (WorkFlowEditMatrix.xml's
-- ISSUER), with the menu's PERMITS, OVERSIZE/OVERWEIGHT and ADMINISTRATION above it.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6570, 'WorkFlowDimensionConfiguration', '~/Permit/WorkFlowDimensionConfiguration.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (60, 6570, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(6570, 'WORKFLOW DIMENSION', 'WORKFLOW DIMENSION', 4, 6584, 3, 6570, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 60, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID IN (6580, 6581, 6584, 6570);
GO

-- The account details' address types (ODOWConstants.AddressType: the physical address and the page's three mailing types)
-- and permit account status (the status the new account takes, "A").
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OADDRTYP', 'P',  'PHYSICAL',  '2000-01-01', 'SYSTEM'),
('OADDRTYP', 'M1', 'MAILING 1', '2000-01-01', 'SYSTEM'),
('OADDRTYP', 'M2', 'MAILING 2', '2000-01-01', 'SYSTEM'),
('OADDRTYP', 'M3', 'MAILING 3', '2000-01-01', 'SYSTEM'),
('OACCSTS',  'A',  'ACTIVE',    '2000-01-01', 'SYSTEM');
GO

-- The O/O batch console (the function "BatchProcess", its help key: 021 BatchProcesses/BatchProcess.aspx: a batch's
-- reports and logs, and its Batch Enquiry, the batch process inquiry), on the permit menu's ADMINISTRATION group,
-- granted to the administrator role.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3440, 'BatchProcess', '~/BatchProcesses/BatchProcess.aspx', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 3440, '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3440, 'BATCH PROCESS', 'BATCH PROCESS', 4, 6584, 4, 3440, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 3440, '2000-01-01', 'SYSTEM');
GO
-- The definition inquiry's fees and logic (FeesVo): the fee operations (ODOWConstants.FeeOperation), the fee categories
-- (ODOWConstants.FeeCategory) and the fee types (as CD_PERMIT_FEE_TYPE names them: the fee logic page adds a fee of each).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('FEEOPR', 'F', 'FIXED', 'FIXE', '2000-01-01', 'SYSTEM'),
('FEEOPR', 'D', 'DYNAMIC', 'DYNAMIQUE', '2000-01-01', 'SYSTEM'),
('FEEOPR', 'A', 'ADMIN', 'ADMINISTRATIF', '2000-01-01', 'SYSTEM'),
('FEECAT', 'F', 'FEE', 'FRAIS', '2000-01-01', 'SYSTEM'),
('FEECAT', 'T', 'TAXES', 'TAXES', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'AFE', 'ADMIN FEE EMAIL', 'FRAIS ADMINISTRATIFS COURRIEL', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'AFF', 'ADMIN FEE FAX', 'FRAIS ADMINISTRATIFS TELECOPIEUR', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'AMF', 'AMENDMENT', 'MODIFICATION', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'HPT', 'HOLD', 'RETENUE', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'NPF', 'NEW PERMIT', 'NOUVEAU PERMIS', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'NFP', 'NEW FLEET PERMIT', 'NOUVEAU PERMIS DE PARC', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'ODF', 'OVER DIMENSION', 'HORS NORMES', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'RFF', 'REFUND', 'REMBOURSEMENT', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'RNF', 'RENEWAL', 'RENOUVELLEMENT', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'RLF', 'FLEET RENEWAL', 'RENOUVELLEMENT DE PARC', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'RPF', 'REPLACEMENT', 'REMPLACEMENT', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'RFP', 'FLEET REPLACEMENT', 'REMPLACEMENT DE PARC', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'VCF', 'NEW REQUEST', 'NOUVELLE DEMANDE', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'ADJ', 'ADJUSTMENT', 'AJUSTEMENT', '2000-01-01', 'SYSTEM'),
('FEETYPE', 'TXF', 'TAX FEE', 'TAXE', '2000-01-01', 'SYSTEM');
GO
-- The condition categories (OCONDCAT): a definition's conditions are standard (S), non-standard (N) or ad hoc (A), as the
-- conditions page's load tabs split them (UCConditionLoad).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OCONDCAT', 'S', 'STANDARD', 'STANDARD', '2000-01-01', 'SYSTEM'),
('OCONDCAT', 'N', 'NON-STANDARD', 'NON STANDARD', '2000-01-01', 'SYSTEM'),
('OCONDCAT', 'A', 'AD HOC', 'AD HOC', '2000-01-01', 'SYSTEM');
GO
-- A new condition's number (McsPermitConditionsDaoSql.getPERMIT_CONDITIONS_ID_SEQUENCE reads the first column), after the
-- shipped conditions 1 and 2 (60_permit.sql).
CREATE SEQUENCE coo.PERMIT_CONDITIONS_ID_SEQ AS INT START WITH 3 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_CONDITIONS_ID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_CONDITIONS_ID_SEQ AS seq;
END
GO
