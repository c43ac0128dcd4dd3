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
    UID1             int            NOT NULL,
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

-- The code tables the customer and user pages list (CodeTableDaoSql over CD_TABLE_OF of 01_start.sql), a row another
-- script already gave kept: customer status (MastersStatusCodes.AccStatusDescription), registrant/customer type (I an
-- individual, B a business), the parent number's kind (PARENT_RIN_IND C a CVOR, R a RIN), carrier type (C needs a USDOT
-- number, R may not have one), the TIN's kind (EntityType), the credential language (E/F), documents' status, override
-- reasons, the self-registration queue's status/applicant/request, yes and no.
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
    UNION ALL SELECT 'APPLIEDBYTP', 'C', 'CUSTOMER'
    UNION ALL SELECT 'APPLIEDBYTP', 'S', 'SERVICE PROVIDER'
    UNION ALL SELECT 'REQFOR', '1', 'CUSTOMER'
    UNION ALL SELECT 'REQFOR', '2', 'IRP ACCOUNT'
    UNION ALL SELECT 'YES&NO', 'Y', 'YES'
    UNION ALL SELECT 'YES&NO', 'N', 'NO'
) AS v
WHERE NOT EXISTS (SELECT 1 FROM dbo.CD_TABLE_OF c WHERE c.TABLE_NAME = v.TABLE_NAME AND c.TABLE_CD = v.TABLE_CD);
GO
