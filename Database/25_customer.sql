-- Customers (004 Customer, CustomerMerge, ClientSelect, Census, Dashboard's customer 360; 003's EntClientDao,
-- 010's CustomerMergeDao/PrismCensusDao). A customer is versioned: each change adds a row under the next UID1 of its
-- CAN, the newest (MAX(UID1)) being the current one.

-- The client row (EntClientDaoSql.saveAccount, rsToEntClientDto).
CREATE TABLE dbo.MCS_CLIENT (
    CAN                      int           NOT NULL,
    UID1                     int           NOT NULL,
    TIN_TYPE                 varchar(1)    NULL,
    TIN                      int           NULL,
    CLIENT_APP_TYPE          varchar(10)   NULL,
    CLIENT_STATUS            varchar(1)    NULL,
    CLIENT_TYPE              varchar(1)    NULL,
    DUP_CAN                  int           NULL,
    USDOT_NBR                int           NULL,
    USDOT_TYPE_F             varchar(1)    NULL,
    CARRIER_TYPE             varchar(10)   NULL,
    REG_TYPE                 varchar(10)   NULL,
    LEGACY_IRP_NBR           int           NULL,
    LEGACY_CUST_ID           bigint        NULL,
    INFO_FRM_LEGACY_F        varchar(1)    NULL,
    BANKRPTCY_F              varchar(1)    NULL,
    BANKRPTCY_START_DT       datetime      NULL,
    BANKRPTCY_END_DT         datetime      NULL,
    CASH_ONLY_F              varchar(1)    NULL,
    BAD_CHECK_LAST_DT        datetime      NULL,
    IF_PENALTY_WAIVED_YR_QTR varchar(10)   NULL,
    IR_LAST_WAIVED_DT        datetime      NULL,
    REFUND_TO_ESCROW_F       varchar(1)    NULL,
    ESCROW_ALLOWED_F         varchar(1)    NULL,
    CONTACT_SUPERVISOR_F     varchar(1)    NULL,
    RECORD_RETENTION_F       varchar(1)    NULL,
    RETENTION_DT             datetime      NULL,
    NSF_F                    varchar(1)    NULL,
    PARENT_RIN               int           NULL,
    PARENT_RIN_IND           varchar(1)    NULL,
    OWNER_RIN                int           NULL,
    CRED_LANG_PREF           varchar(10)   NULL,
    NSC                      varchar(20)   NULL,
    NSC_EXMPT_NBR            varchar(20)   NULL,
    PRE_PAID_F               varchar(1)    NULL,
    MCS_COMMENT              varchar(4000) NULL,
    BOND_M                   decimal(15,2) NULL,
    BOND_NBR                 varchar(30)   NULL,
    BOND_EXP_DT              datetime      NULL,
    CONTACT_TITLE            varchar(50)   NULL,
    MIN_ESCROW_BAL_M         decimal(15,2) NULL,
    OFFICE_ID                varchar(10)   NULL,
    WORKSTATION_ID           varchar(50)   NULL,
    LAST_UPD_TS              datetime      NULL,
    LAST_UPD_USERID          varchar(50)   NULL,
    CONSTRAINT PK_MCS_CLIENT PRIMARY KEY (CAN, UID1)
);
GO

-- The business (name, contact) row of a client version (saveEntBussDto, rstoBusDto).
CREATE TABLE dbo.MCS_BUS_CLIENT (
    CAN                int           NOT NULL,
    UID1               int           NOT NULL,
    BUS_NAME           varchar(200)  NULL,
    BUS_SHORT_NAME     varchar(50)   NULL,
    BUS_TYPE           varchar(10)   NULL,
    DBA_NAME           varchar(200)  NULL,
    DBA_SHORT_NAME     varchar(50)   NULL,
    FIRST_NAME         varchar(50)   NULL,
    MIDDLE_NAME        varchar(50)   NULL,
    LAST_NAME          varchar(50)   NULL,
    NAME_SUFFIX        varchar(10)   NULL,
    DOB                datetime      NULL,
    GENDER             varchar(1)    NULL,
    CONTACT_NAME       varchar(100)  NULL,
    EMAIL_ADDR         varchar(100)  NULL,
    BUS_PHONE          varchar(20)   NULL,
    BUS_PHONE_EXT      varchar(10)   NULL,
    BUS_FAX            varchar(20)   NULL,
    CELL_PHONE         varchar(20)   NULL,
    CELL_PHONE_CARRIER varchar(20)   NULL,
    E_FILER_F          varchar(1)    NULL,
    NAME_CHNG_COND_F   varchar(1)    NULL,
    DOCS_COLLECTED     varchar(1)    NULL,
    SRVC_PRVDR_ID      int           NULL,
    AP_VENDOR_ID       varchar(20)   NULL,
    AP_VENDOR_ADDR_SEQ int           NULL,
    IRP_JUR            varchar(2)    NULL,
    IFTA_JUR           varchar(2)    NULL,
    MOBILE_IND         varchar(1)    NULL,
    OFFICE_ID          varchar(10)   NULL,
    WORKSTATION_ID     varchar(50)   NULL,
    LAST_UPD_TS        datetime      NULL,
    LAST_UPD_USERID    varchar(50)   NULL,
    CONSTRAINT PK_MCS_BUS_CLIENT PRIMARY KEY (CAN, UID1)
);
GO

-- The physical (P) and mailing (M) addresses of a client (setAddress, rsToAddrDto).
CREATE TABLE dbo.MCS_CLIENT_ADDR (
    CAN               int           NOT NULL,
    UID1              int           NOT NULL,
    APP_TYPE_IND      varchar(5)    NULL,
    ADDR_TYPE         varchar(1)    NULL,
    ATTENTION         varchar(100)  NULL,
    ADDR_LINE1        varchar(100)  NULL,
    ADDR_LINE2        varchar(100)  NULL,
    CITY              varchar(50)   NULL,
    CITY_CD           varchar(10)   NULL,
    CNTY              varchar(50)   NULL,
    CNTY_CD           varchar(10)   NULL,
    JUR               varchar(2)    NULL,
    ZIP               varchar(10)   NULL,
    ZIP_DEL_POINT     varchar(5)    NULL,
    COUNTRY           varchar(5)    NULL,
    VALID_ADDRESS_IND varchar(1)    NULL,
    ADDR_EFF_DT       datetime      NULL,
    ADDR_EXP_DT       datetime      NULL,
    OFFICE_ID         varchar(10)   NULL,
    WORKSTATION_ID    varchar(50)   NULL,
    LAST_UPD_TS       datetime      NULL,
    LAST_UPD_USERID   varchar(50)   NULL,
    CONSTRAINT PK_MCS_CLIENT_ADDR PRIMARY KEY (UID1)
);
GO

-- Returned checks of a customer (the NSF rows of the customer details).
CREATE TABLE dbo.MCS_NSF_CHECK (
    UID1            int           NOT NULL,
    CUST_UID        int           NULL,
    ACCOUNT_NBR     int           NULL,
    CHECK_AMT       decimal(15,2) NULL,
    CHECK_NBR       varchar(20)   NULL,
    CHECK_DT        datetime      NULL,
    OFFICE_ID       varchar(10)   NULL,
    WORKSTATION_ID  varchar(50)   NULL,
    LAST_UPD_TS     datetime      NULL,
    LAST_UPD_USERID varchar(50)   NULL,
    CONSTRAINT PK_MCS_NSF_CHECK PRIMARY KEY (UID1)
);
GO

CREATE SEQUENCE dbo.SEQ_MCS_CLIENT__CAN AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MCS_BUS_CLIENT__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MCS_CLIENT_ADDR__UID1 AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MCS_NSF_CHECK__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

-- The customer-version record each save adds (EntClientDaoSql.saveAccountHist passes CAN, LAST_UPD_TS and
-- LAST_UPD_USERID and reads nothing back; the versions themselves are the MCS_CLIENT rows).
CREATE PROCEDURE dbo.INSERT_ENT_ACCOUNT_HIST
    @CAN int = NULL,
    @LAST_UPD_TS datetime = NULL,
    @LAST_UPD_USERID varchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    RETURN 0;
END
GO

-- Customers' own registration requests (McsSelfRegistrationDaoSql): the self-registration queue lists them and the new
-- customer search refuses a TIN with a pending one.
CREATE TABLE dbo.MCS_SELF_REGISTRATION (
    SELF_REG_UID1      int           NOT NULL PRIMARY KEY,
    TIN                int           NULL,
    USDOT_NBR          int           NULL,
    REG_TYPE           varchar(5)    NULL,
    REQUEST_TYPE       varchar(10)   NULL,
    STATUS_IND         varchar(1)    NULL,
    BUSS_NAME          varchar(200)  NULL,
    BUSS_TYPE          varchar(10)   NULL,
    DBA_NAME           varchar(200)  NULL,
    CONTACT_NAME       varchar(100)  NULL,
    EMAIL_ADDR         varchar(100)  NULL,
    BUS_PHONE          varchar(20)   NULL,
    BUS_PHONE_EXT      varchar(10)   NULL,
    BUS_FAX            varchar(20)   NULL,
    CELL_PHONE         varchar(20)   NULL,
    CELL_PHONE_CARRIER varchar(20)   NULL,
    CRED_LANG_PREF     varchar(10)   NULL,
    SRVC_PRVDR_F       varchar(1)    NULL,
    SRVC_PRVDR_ID      int           NULL,
    INS_COMPANY_NAME   varchar(100)  NULL,
    INS_POLICY_NBR     varchar(50)   NULL,
    INS_EXP_DT         datetime      NULL,
    COMB_LIABILITY     decimal(15,2) NULL,
    CREATE_TS          datetime      NULL,
    CREATE_USERID      varchar(50)   NULL,
    LAST_UPD_TS        datetime      NULL,
    LAST_UPD_USERID    varchar(50)   NULL,
    OFFICE_ID          varchar(10)   NULL,
    WORKSTATION_ID     varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_SELF_REGISTRATION__SELF_REG_UID1 AS int START WITH 1 INCREMENT BY 1;
GO

-- Comments (010 CommentDaoSql, CommentHistDaoSql, CommentRelCommonDaoSql): the text and its access level; the customer's
-- comments are tied to it through MCS_COMMENT_REL_COMMON (COMMENT_IDX = the CAN, COMMENT_IDX_TYPE 'CAN'), their
-- earlier versions kept in MCS_COMMENT_HIST.
CREATE TABLE dbo.MCS_COMMENT (
    COMMENT_NBR      int            NOT NULL PRIMARY KEY,
    APPLICATION_TYPE varchar(10)    NULL,
    ACCESS_LEVEL     varchar(10)    NULL,
    COMMENT_TXT      varchar(4000)  NULL,
    DEL_ALLOWED      varchar(1)     NULL,
    LOG_DEL          varchar(1)     NULL,
    LAST_UPD_TS      datetime       NULL,
    LAST_UPD_USERID  varchar(50)    NULL,
    OFFICE_ID        varchar(10)    NULL,
    WORKSTATION_ID   varchar(50)    NULL
);
GO
CREATE TABLE dbo.MCS_COMMENT_HIST (
    COMMENT_NBR      int            NOT NULL,
    HIST_TS          datetime       NOT NULL,
    UID1             int            NOT NULL DEFAULT 0, -- 009 CommentHistDaoSql (021's comments) writes UID alone
    UID              int            NULL,
    APPLICATION_TYPE varchar(10)    NULL,
    ACCESS_LEVEL     varchar(10)    NULL,
    COMMENT_TXT      varchar(4000)  NULL,
    DEL_ALLOWED      varchar(1)     NULL,
    LOG_DEL          varchar(1)     NULL,
    LAST_UPD_TS      datetime       NULL,
    LAST_UPD_USERID  varchar(50)    NULL,
    OFFICE_ID        varchar(10)    NULL,
    WORKSTATION_ID   varchar(50)    NULL,
    CONSTRAINT PK_MCS_COMMENT_HIST PRIMARY KEY (COMMENT_NBR, HIST_TS, UID1)
);
GO
CREATE TABLE dbo.MCS_COMMENT_REL_COMMON (
    COMMENT_NBR      int            NOT NULL,
    COMMENT_IDX      varchar(50)    NOT NULL,
    COMMENT_IDX_TYPE varchar(20)    NOT NULL,
    COMMENT_TYPE     varchar(20)    NULL,
    APPLICATION_TYPE varchar(10)    NULL,
    COMMENT_EXP_DT   datetime       NULL,
    LAST_UPD_TS      datetime       NULL,
    LAST_UPD_USERID  varchar(50)    NULL,
    OFFICE_ID        varchar(10)    NULL,
    WORKSTATION_ID   varchar(50)    NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_COMMENT__COMMENT_NBR AS int START WITH 1 INCREMENT BY 1;
GO

-- Physical addresses a customer may not give (EntClientDaoSql.getInvalidPhysicalAddresses: the customer details
-- refuse a physical address listed here); none listed.
CREATE TABLE dbo.MCS_CLIENT_INVALID_PADDR (
    ADDR_LINE        varchar(100)  NULL,
    CITY             varchar(50)   NULL,
    JUR              varchar(2)    NULL,
    ZIP              varchar(10)   NULL,
    ADDR_TYPE        varchar(1)    NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO

-- The events the customer pages log (McsEventLogDaoSql: an inquiry, an override), numbered MAX(UID1) + 1.
CREATE TABLE dbo.MCS_EVENT_LOG (
    UID1               int            NOT NULL PRIMARY KEY,
    EVENT_TYPE         varchar(50)    NULL,
    EVENT_TS           datetime       NULL,
    EVENTDATA          varchar(4000)  NULL,
    APPLICATION_TYPE   varchar(10)    NULL,
    ACCOUNT_NBR        int            NULL,
    FL_NBR             smallint       NULL,
    FL_EXP_CCYY        smallint       NULL,
    FL_EXP_MM          smallint       NULL,
    SUP_NBR            smallint       NULL,
    SUP_TYPE           varchar(10)    NULL,
    VEH_ID             int            NULL,
    VIN_I              varchar(30)    NULL,
    WGT_GROUP_NBR      int            NULL,
    PLATE_NBR          varchar(20)    NULL,
    CAB_CARD_NBR       varchar(20)    NULL,
    STKR_NBR           varchar(20)    NULL,
    REG_ID             varchar(20)    NULL,
    PERMIT_NBR         varchar(20)    NULL,
    OO_PERMIT_NBR      varchar(20)    NULL,
    OO_APPLICATION_NBR varchar(20)    NULL,
    FEE_TYPE           varchar(20)    NULL,
    FEE_AMOUNT         decimal(15,2)  NULL,
    REPRINT_F          varchar(1)     NULL,
    CREATE_TS          datetime       NULL,
    CREATE_USERID      varchar(50)    NULL,
    OFFICE_ID          varchar(10)    NULL,
    WORKSTATION_ID     varchar(50)    NULL
);
GO

-- The contacts of a customer version (024 McsPermitContactsDaoSql, reached through 026's OOService: the customer
-- details list them, a service provider's are kept there), under the permit schema its SQL names.
CREATE TABLE coo.MCS_PERMIT_CONTACTS (
    CONTACT_UID      int           NOT NULL,
    ACCOUNT_NBR      int           NULL,
    ACCOUNT_UID      int           NULL,
    CONTACT_TYPE_IND varchar(5)    NULL,
    CONTACT_NAME     varchar(100)  NULL,
    BUS_PHONE        varchar(20)   NULL,
    BUS_PHONE_EXT    varchar(10)   NULL,
    CELL_PHONE       varchar(20)   NULL,
    FAX              varchar(20)   NULL,
    EMAIL_ID         varchar(100)  NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL
);
GO

-- The surety bonds of a customer (010 McsBondDaoSql; the customer update refuses a change of TIN, USDOT or name while
-- the customer has one), numbered from their sequence.
CREATE TABLE dbo.MCS_BOND (
    UID1             int           NOT NULL PRIMARY KEY,
    CAN              int           NULL,
    TIN              int           NULL,
    USDOT_NBR        int           NULL,
    LEGAL_NAME       varchar(200)  NULL,
    DBA              varchar(200)  NULL,
    BOND_NBR         varchar(30)   NULL,
    BOND_TYPE        varchar(10)   NULL,
    BOND_AMOUNT      decimal(15,2) NULL,
    BOND_EFF_DATE    datetime      NULL,
    BOND_EXP_DATE    datetime      NULL,
    BOND_PRD_FRM_DT  datetime      NULL,
    BOND_PRD_TO_DT   datetime      NULL,
    BOND_REASON      varchar(200)  NULL,
    BOND_STATUS      varchar(5)    NULL,
    BOND_STATUS_DATE datetime      NULL,
    BANK_NAME        varchar(100)  NULL,
    ESCROW_NBR       varchar(30)   NULL,
    INV_ID           int           NULL,
    LICENSE_TYPE     varchar(10)   NULL,
    LOCATION_NO      varchar(10)   NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO

CREATE SEQUENCE dbo.SEQ_MCS_BOND__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

-- The fuel tax accounts (one row per account sequence; the newest AC_SEQ_NBR is the account as it stands). Nothing here
-- opens one; a CNG/LPG bond's deposit asks whether the customer has a fuel tax account (McsBondDaoSql CHK_ACCOUNT_FOR_FUEL_TAX),
-- and the customer merge and dashboard read it; columns as those read them.
CREATE TABLE dbo.MCS_FT_CLIENT (
    CAN               int           NOT NULL,
    AC_SEQ_NBR        int           NOT NULL,
    AC_STAT_IND       varchar(1)    NULL,
    AC_STAT_EFF_DT    datetime      NULL,
    MCS_COMMENT       varchar(1000) NULL,
    LAST_UPD_TS       datetime      NULL,
    LAST_UPD_USERID   varchar(50)   NULL,
    OFFICE_ID         varchar(10)   NULL,
    PRIMARY KEY (CAN, AC_SEQ_NBR)
);
GO

-- A bond as it stood before each update (BondMgmtController.BondViewProceed writes it; the bond inquiry's history reads it).
CREATE TABLE dbo.MCS_BOND_HISTORY (
    UID1             int           NOT NULL PRIMARY KEY,
    BOND_UID         int           NULL,
    CAN              int           NULL,
    TIN              int           NULL,
    USDOT_NBR        int           NULL,
    LEGAL_NAME       varchar(200)  NULL,
    DBA              varchar(200)  NULL,
    BOND_NBR         varchar(30)   NULL,
    BOND_TYPE        varchar(10)   NULL,
    BOND_AMOUNT      decimal(15,2) NULL,
    BOND_EFF_DT      datetime      NULL,
    BOND_EXP_DT      datetime      NULL,
    BOND_PRD_FRM_DT  datetime      NULL,
    BOND_PRD_TO_DT   datetime      NULL,
    BOND_REASON      varchar(200)  NULL,
    BOND_STATUS      varchar(5)    NULL,
    BOND_STATUS_DT   datetime      NULL,
    BANK_NAME        varchar(100)  NULL,
    ESCROW_NBR       varchar(30)   NULL,
    INV_ID           int           NULL,
    LICENSE_TYPE     varchar(10)   NULL,
    LOCATION_NO      varchar(10)   NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_BOND_HISTORY__UID1 AS int START WITH 1 INCREMENT BY 1;
GO

-- The code tables the customer and user pages list (CodeTableDaoSql over CD_TABLE_OF of 01_start.sql), a row another
-- script already gave kept: customer status (MastersStatusCodes.AccStatusDescription), registrant/customer type (I an
-- individual, B a business), the parent number's kind (PARENT_RIN_IND C a CVOR, R a RIN), carrier type (C needs a USDOT
-- number, R may not have one), the TIN's kind (EntityType), the credential language (E/F), documents' status, override
-- reasons, the self-registration queue's status, applicant (ClientType's Customer, and S the service provider as MCS_CLIENT holds it, as the queue's grid and
-- filter name them) and request (C, A, S: the queue's filter), yes and no, the census carrier's target or history (the
-- carrier and vehicle grids' T-TARGET, H_HISTORY).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID)
SELECT v.TABLE_NAME, v.TABLE_CD, v.TABLE_E, v.TABLE_E, '2000-01-01', '2000-01-01', 'SYSTEM'
FROM (
    SELECT 'ENTCLSTS' AS TABLE_NAME, 'A' AS TABLE_CD, 'ACTIVE' AS TABLE_E
    UNION ALL SELECT 'ENTCLSTS', 'C', 'CLOSED'
    UNION ALL SELECT 'ENTCLSTS', 'I', 'INACTIVE'
    UNION ALL SELECT 'ENTCLSTS', 'R', 'REVOKED'
    UNION ALL SELECT 'ENTCLSTS', 'S', 'SUSPENDED'
    UNION ALL SELECT 'REGTYP', 'I', 'INDIVIDUAL'
    UNION ALL SELECT 'REGTYP', 'B', 'BUSINESS'
    UNION ALL SELECT 'CUSTMTYP', 'I', 'INDIVIDUAL'
    UNION ALL SELECT 'CUSTMTYP', 'B', 'BUSINESS'
    UNION ALL SELECT 'CVORIND', 'C', 'CVOR'
    UNION ALL SELECT 'CVORIND', 'R', 'RIN'
    UNION ALL SELECT 'CARRTYP', 'C', 'CARRIER'
    UNION ALL SELECT 'CARRTYP', 'R', 'REGISTRANT ONLY'
    UNION ALL SELECT 'ENTITYTYP', 'E', 'EMPLOYER IDENTIFICATION NUMBER'
    UNION ALL SELECT 'ENTITYTYP', 'S', 'SOCIAL SECURITY NUMBER'
    UNION ALL SELECT 'LANGPREF', 'E', 'ENGLISH'
    UNION ALL SELECT 'LANGPREF', 'F', 'FRENCH'
    UNION ALL SELECT 'DOCSTAT', 'R', 'RECEIVED'
    UNION ALL SELECT 'DOCSTAT', 'P', 'PENDING'
    UNION ALL SELECT 'OVRRDRSN', 'S', 'SUPERVISOR APPROVAL'
    UNION ALL SELECT 'SRAPPSTS', 'P', 'PENDING'
    UNION ALL SELECT 'SRAPPSTS', 'A', 'APPROVED'
    UNION ALL SELECT 'SRAPPSTS', 'R', 'REJECTED'
    UNION ALL SELECT 'APPLIEDBYTP', 'Customer', 'CUSTOMER'
    UNION ALL SELECT 'APPLIEDBYTP', 'S', 'SERVICE PROVIDER'
    UNION ALL SELECT 'REQFOR', 'C', 'CUSTOMER'
    UNION ALL SELECT 'REQFOR', 'A', 'ACCOUNT'
    UNION ALL SELECT 'REQFOR', 'S', 'SERVICE PROVIDER'
    UNION ALL SELECT 'YES&NO', 'Y', 'YES'
    UNION ALL SELECT 'YES&NO', 'N', 'NO'
    UNION ALL SELECT 'TARGETHIST', 'T', 'TARGET'
    UNION ALL SELECT 'TARGETHIST', 'H', 'HISTORY'
) AS v
WHERE NOT EXISTS (SELECT 1 FROM dbo.CD_TABLE_OF c WHERE c.TABLE_NAME = v.TABLE_NAME AND c.TABLE_CD = v.TABLE_CD);
GO

-- The customer card of the Enterprise home page (CD_TAB/CD_FUNCTION of 02_security.sql: level 3 under ENTERPRISE, its
-- items level 4), given to the administrator. FUNCTION_TXT is the function the pages test (webContext.IrpFunction:
-- "New Client", "Update Customer", NEW_CLIENT_WITHOUT_TIN_USDOT, CLIENTINQUIRY, CUSTOMER_MERGE, CUST_DASHBOARD).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2501, 'New Client',                   'Customer;displayPage=CustomerSearch',           'N', '2000-01-01', 'SYSTEM'),
(2502, 'NEW_CLIENT_WITHOUT_TIN_USDOT', 'Customer;displayPage=CustomerWithoutTIN_USDOT', 'N', '2000-01-01', 'SYSTEM'),
(2503, 'Update Customer',              'Customer;displayPage=CustomerUpdateSearch',     'N', '2000-01-01', 'SYSTEM'),
(2504, 'CLIENTINQUIRY',                'Customer;displayPage=CustomerInquiry',          'N', '2000-01-01', 'SYSTEM'),
(2505, 'CUST_DASHBOARD',               'Dashboard;displayPage=CUSTOMER_360',            'N', '2000-01-01', 'SYSTEM'),
(2506, 'CUSTOMER_MERGE',               'CustomerMerge;displayPage=CUSTOMER_MERGE',      'N', '2000-01-01', 'SYSTEM'),
(2507, 'CARRIER_SEARCH',               'Census;displayPage=CARRIER_SEARCH',             'N', '2000-01-01', 'SYSTEM'),
(2508, 'CENSUS_SEARCH',                'Census;displayPage=CENSUS_SEARCH',              'N', '2000-01-01', 'SYSTEM'),
(2509, 'VEHICLE_SEARCH',               'Census;displayPage=VEHICLE_SEARCH',             'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2500, 'CUSTOMER',                     3, 11,   3, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2501, 'NEW CUSTOMER',                 4, 2500, 1, 2501, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2502, 'NEW CUSTOMER WITHOUT TIN/USDOT', 4, 2500, 2, 2502, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2503, 'UPDATE CUSTOMER',              4, 2500, 3, 2503, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2504, 'CUSTOMER INQUIRY',             4, 2500, 4, 2504, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2505, 'CUSTOMER 360',                 4, 2500, 5, 2505, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2506, 'CUSTOMER MERGE',               4, 2500, 6, 2506, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2507, 'CARRIER SEARCH',               4, 2500, 7, 2507, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2508, 'CENSUS',                       4, 2500, 8, 2508, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2509, 'VEHICLE SEARCH',               4, 2500, 9, 2509, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 2500 AND 2509;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 2501 AND 2509;
GO

-- The client select of a web user or service provider (ClientSelectController: the customers whose fleets or permits
-- report through him, EntClientDaoSql.getReportingServiceCustomers), a card of the Enterprise home page for the web
-- users' role; the administrator gets it too.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2510, 'CLIENT_SELECT', 'ClientSelect;displayPage=ClientSelect', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(2510, 'CLIENT',        3, 11,   4, NULL, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(2511, 'CLIENT SELECT', 4, 2510, 1, 2510, 'ENT', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT R.ROLE_ID, T.TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.MV_ROLE R, dbo.CD_TAB T WHERE R.ROLE_ID IN (1, 2) AND T.TAB_ID IN (2510, 2511);
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT ROLE_ID, 2510, '2000-01-01', 'SYSTEM' FROM dbo.MV_ROLE WHERE ROLE_ID IN (1, 2);
GO

-- The service providers of the client select's union beside the IRP fleets' (MCS_IR_FL.SRVC_PRVDR_ID): an IFTA fleet's
-- (its CAN) and a permit account's (024 McsPermitSrvcProviderDaoSql, versioned by UID, under the permit schema). The IFTA
-- fleet's status (FL_STATUS_IND) is what 003 SQL_GET_CAN_ACCOUNT reads for the customer details' IFTA tab.
CREATE TABLE dbo.MCS_IF_FL (
    CAN              int           NOT NULL,
    FL_NBR           smallint      NOT NULL,
    FL_EXP_CCYY      smallint      NOT NULL,
    FL_STATUS_IND    varchar(1)    NULL,
    SRVC_PRVDR_ID    int           NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO
-- The IFTA application's tax returns and audits (its own schema, kept by it; none here is written by this back office): what
-- the customer details' IFTA tab and the customer 360 read of an account (010 DashboardDaoSql GET_TOTAL_OUTSTANDING_DUE_FOR_IFTA,
-- GET_IFTA_OUTSTANDING_BALANCE_INFO(_AUDIT), GET_IFTA_DELINQUENT_INFO; 004 CustomerController's widget grids) and the
-- dashboards' pending transactions (getPendingTransactionForWIP) read of an account, their columns; the web summary's
-- (010 MvWebPayDaoSql) FINANCIAL_TRANS and AUDIT_UID of a return.
CREATE TABLE dbo.MCS_IF_TAX_RETURN (
    CAN              int           NOT NULL,
    FL_NBR           smallint      NOT NULL,
    RETURN_YEAR      smallint      NOT NULL,
    RETURN_QTR       smallint      NOT NULL,
    FUEL_TYPE        varchar(2)    NOT NULL,
    AMENDMENT_NBR    smallint      NULL,
    RETURN_TYPE_IND  varchar(4)    NULL,
    RETURN_STATUS    varchar(4)    NULL,
    INVOICE_NBR      int           NULL,
    INVOICED_DT      datetime      NULL,
    LAST_CALC_DT     datetime      NULL,
    FINANCIAL_TRANS  int           NULL,
    AUDIT_UID        int           NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO
CREATE TABLE dbo.MCS_IF_TAX_RETURN_STATUS (
    CAN              int           NOT NULL,
    FL_NBR           smallint      NOT NULL,
    RETURN_YEAR      smallint      NOT NULL,
    RETURN_QTR       smallint      NOT NULL,
    FUEL_TYPE        varchar(2)    NOT NULL,
    QTR_STATUS       varchar(4)    NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO
CREATE TABLE dbo.MCS_IF_TAX_RETURN_AUDIT (
    CAN              int           NOT NULL,
    FL_NBR           smallint      NOT NULL,
    FROM_RETURN_YEAR smallint      NULL,
    FROM_RETURN_QTR  smallint      NULL,
    TO_RETURN_YEAR   smallint      NULL,
    TO_RETURN_QTR    smallint      NULL,
    FUEL_TYPE        varchar(2)    NULL,
    AUDIT_STATUS     varchar(4)    NULL,
    INVOICE_NBR      int           NULL,
    AUDIT_UID        int           NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL
);
GO
-- A carrier's IFTA distance by jurisdiction and quarter of a reporting year (015 IFTAMileageDaoSql, filled by the IFTA
-- distance batch, 016 IFTAMileageCommandService, from the IFTA application's returns; 019's IRP_IFTA_REPORT reads it).
CREATE TABLE dbo.MCS_IF_MLG (
    TIN               int          NOT NULL,
    REG_YEAR_CCYY     smallint     NOT NULL,
    JUR_CD            varchar(2)   NOT NULL,
    CAN               int          NULL,
    Q1_MLG_TOTAL      int          NULL,
    Q2_MLG_TOTAL      int          NULL,
    Q3_MLG_TOTAL      int          NULL,
    Q4_MLG_TOTAL      int          NULL,
    Q1_TXBL_MLG_TOTAL int          NULL,
    Q2_TXBL_MLG_TOTAL int          NULL,
    Q3_TXBL_MLG_TOTAL int          NULL,
    Q4_TXBL_MLG_TOTAL int          NULL,
    LAST_UPD_TS       datetime     NULL,
    LAST_UPD_USERID   varchar(50)  NULL,
    OFFICE_ID         varchar(10)  NULL,
    WORKSTATION_ID    varchar(50)  NULL
);
GO
CREATE TABLE coo.MCS_PERMIT_SRVC_PROVIDER (
    ACCOUNT_NBR       int          NOT NULL,
    UID               int          NOT NULL,
    SRVC_PRVDR_ID     int          NULL,
    PWR_OF_ATTORNEY_F char(1)      NULL,
    SPROVIDER_EFF_DT  datetime     NULL,
    SPROVIDER_EXP_DT  datetime     NULL,
    LAST_UPD_TS       datetime     NULL,
    LAST_UPD_USERID   varchar(50)  NULL,
    OFFICE_ID         varchar(10)  NULL
);
GO
-- The numbers a permit account's update gives its contacts and its service providers (McsPermitContactsDaoSql
-- getContactUidSeqId, McsPermitSrvcProviderDaoSql getSrvcPrvcUIDSeqId).
CREATE SEQUENCE coo.MCS_PERMIT_CONTACTS_CONTACT_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.MCS_PERMIT_CONTACTS_CONTACT_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.MCS_PERMIT_CONTACTS_CONTACT_UID_SEQ AS CONTACT_UID;
END
GO
CREATE SEQUENCE coo.PERMIT_SRVC_PRVDR_UID_SEQ AS INT START WITH 1 INCREMENT BY 1;
GO
CREATE PROCEDURE coo.PERMIT_SRVC_PRVDR_UID_SEQUENCE
AS
BEGIN
    SELECT NEXT VALUE FOR coo.PERMIT_SRVC_PRVDR_UID_SEQ AS UID;
END
GO

-- Documents (010 McsDocumentDaoSql, McsDocumentRelIrpDaoSql): a document kept in the document system (DOC_REF_NBR),
-- and what it belongs to: the customer's own (MODULE_NAME 'CST', no fleet) or a fleet, supplement or vehicle of it.
CREATE TABLE dbo.MCS_DOCUMENT (
    DOC_NBR          int           NOT NULL,
    ACCOUNT_NBR      int           NULL,
    APPLICATION_TYPE varchar(10)   NULL,
    DOC_REF_NBR      bigint        NULL,
    DOC_STAT_IND     varchar(5)    NULL,
    QUEUE_ID         varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO
CREATE TABLE dbo.MCS_DOCUMENT_REL_IRP (
    DOC_NBR          int           NOT NULL,
    ACCOUNT_NBR      int           NULL,
    DOC_TYPE         varchar(10)   NULL,
    MODULE_NAME      varchar(10)   NULL,
    FL_NBR           smallint      NULL,
    FL_EXP_CCYY      smallint      NULL,
    FL_EXP_MM        smallint      NULL,
    SUP_NBR          smallint      NULL,
    VEH_ID           int           NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    OFFICE_ID        varchar(10)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO
CREATE SEQUENCE dbo.SEQ_MCS_DOCUMENT__DOC_NBR AS int START WITH 1 INCREMENT BY 1;
GO

-- The safety (PRISM) census the census pages search, show and add to (PrismCensusDaoSql): the census of carriers by
-- USDOT number, the carriers' target history and their vehicles. A carrier's TARGET_HIST_DT is its day (the file load
-- stamps its run; the grid's link and the carrier view find him by the day alone).
CREATE TABLE dbo.MCS_IR_PRISM_CENSUS (
    US_DOT_NBR        int           NOT NULL PRIMARY KEY,
    FILE_TYPE         varchar(5)    NULL,
    RECORD_TYPE       varchar(5)    NULL,
    ICC_NBR1          varchar(10)   NULL,
    ICC_NBR2          varchar(10)   NULL,
    ICC_NBR3          varchar(10)   NULL,
    TIN_TYP           varchar(2)    NULL,
    TIN_NBR           varchar(9)    NULL,
    LEGAL_NAME        varchar(120)  NULL,
    DBA_NAME          varchar(120)  NULL,
    PHYS_STREET       varchar(60)   NULL,
    PHYS_CITY         varchar(40)   NULL,
    PHYS_STATE_CD     varchar(2)    NULL,
    PHYS_ZIP_CD       varchar(10)   NULL,
    PHYS_COUNTY_CD    varchar(5)    NULL,
    OFF_PHONE_NBR     varchar(15)   NULL,
    MAIL_STREET       varchar(60)   NULL,
    MAIL_CITY         varchar(40)   NULL,
    MAIL_STATE_CD     varchar(2)    NULL,
    MAIL_ZIP_CD       varchar(10)   NULL,
    MAIL_COUNTY_CD    varchar(5)    NULL,
    CARRIER_STATUS_CD varchar(2)    NULL,
    CREATED_DT        datetime      NULL,
    ADDED_DT          datetime      NULL,
    UPDATED_DT        datetime      NULL,
    USER_ID           varchar(50)   NULL,
    CARRIER_TYPE      varchar(2)    NULL,
    INTERSTATE        varchar(1)    NULL,
    INTERSTATE_HAZ    varchar(1)    NULL,
    INTRASTATE        varchar(1)    NULL,
    INTRASTATE_HAZ    varchar(1)    NULL,
    MCSIP_STEP        varchar(5)    NULL,
    MCSIP_DT          datetime      NULL,
    SAFESTAT_SCORE    varchar(10)   NULL,
    SAFESTAT_DATE     datetime      NULL,
    NAME_ALPHA        varchar(120)  NULL,
    MCS150_UPD_DATE   datetime      NULL,
    LAST_UPD_TS       datetime      NULL,
    LAST_UPD_USERID   varchar(50)   NULL,
    WORKSTATION_ID    varchar(50)   NULL
);
GO
CREATE TABLE dbo.MCS_IR_PRISM_CARRIER (
    US_DOT_NBR            int           NOT NULL,
    TARGET_HIST_DT        date          NOT NULL,
    TARGET_HIST_IND       varchar(2)    NULL,
    FILE_TYPE             varchar(5)    NULL,
    RECORD_TYP            varchar(5)    NULL,
    MCSIP_FLAG            varchar(1)    NULL,
    LEGAL_NAME            varchar(120)  NULL,
    DBA_NAME              varchar(120)  NULL,
    PHYS_STREET           varchar(60)   NULL,
    PHYS_CITY             varchar(40)   NULL,
    PHYS_COUNTY_CD        varchar(5)    NULL,
    PHYS_STATE_CD         varchar(2)    NULL,
    PHYS_ZIP_CD           varchar(10)   NULL,
    MCSIP_STEP            varchar(5)    NULL,
    MCSIP_STEP_DT         datetime      NULL,
    SAFE_STAT_IND         varchar(2)    NULL,
    SAFE_STAT_DT          datetime      NULL,
    TIN_TYP               varchar(2)    NULL,
    TIN                   int           NULL,
    CREATED_DT            datetime      NULL,
    MCMIS_LAST_UPD_DT     datetime      NULL,
    MCMIS_LAST_UPD_USERID varchar(50)   NULL,
    LAST_UPD_TS           datetime      NULL,
    LAST_UPD_USERID       varchar(50)   NULL,
    WORKSTATION_ID        varchar(50)   NULL,
    CONSTRAINT PK_MCS_IR_PRISM_CARRIER PRIMARY KEY (US_DOT_NBR, TARGET_HIST_DT)
);
GO
CREATE TABLE dbo.MCS_IR_PRISM_VEH (
    US_DOT_NBR          int           NOT NULL,
    VIN                 varchar(25)   NOT NULL,
    PLATE_NBR           varchar(15)   NOT NULL,
    REG_JUR             varchar(2)    NOT NULL,
    FILE_TYPE           varchar(5)    NULL,
    RECORD_TYPE         varchar(5)    NULL,
    REG_EFFECTIVE_DT    datetime      NULL,
    REG_EXPIRY_DT       datetime      NULL,
    MAKE                varchar(10)   NULL,
    MODEL_YEAR          int           NULL,
    CAR_FILE_CREATED_DT datetime      NULL,
    VEH_FILE_CREATED_DT datetime      NULL,
    TARGET_HIST_IND     varchar(2)    NULL,
    TARGET_HIST_DT      datetime      NULL,
    LAST_UPD_TS         datetime      NULL,
    LAST_UPD_USERID     varchar(50)   NULL,
    WORKSTATION_ID      varchar(50)   NULL
);
GO

-- The cities and their postal codes (010 CdCityDaoSql, CdPostalCityDaoSql): with AddressValidationType N, a customer's
-- address in the base jurisdiction is checked against them (CRS create and update: CodeTableQueryService
-- checkZipAndCityValidity, ENTCLT131 when the zip is not the city's). The agency's list; none given here.
CREATE TABLE dbo.CD_CITY (
    CITY_CD_UID      int           NOT NULL,
    CITY             varchar(50)   NOT NULL,
    JUR              char(2)       NULL,
    CD_EFF_DT        datetime      NOT NULL,
    CD_EXP_DT        datetime      NULL,
    LAT              decimal(10,6) NULL,
    LON              decimal(10,6) NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO
CREATE TABLE dbo.CD_POSTAL_CITY (
    CITY_CD_UID      int           NOT NULL,
    POSTAL_CD        varchar(10)   NOT NULL,
    JUR              char(2)       NULL,
    CNTY_CD          int           NULL,
    CD_EFF_DT        datetime      NOT NULL,
    CREATE_TS        datetime      NULL,
    CREATE_USERID    varchar(50)   NULL,
    LAST_UPD_TS      datetime      NULL,
    LAST_UPD_USERID  varchar(50)   NULL,
    WORKSTATION_ID   varchar(50)   NULL
);
GO
