-- Administration and correspondence (004 AdministrativeFunction, EmailManagement, CorrespondenceManagement; 010's
-- AlertDaoSql, LetterTemplateDaoSql, McsReportNotificationDaoSql; 003's MAlertDaoSql).

-- Alerts and announcements: MCS_ALERT (the shell's start script: the sign-in page lists the announcements); an
-- announcement is an ALERT_TYPE 'ANNOUNCEMENT' row, ALERT_LEVEL whom it is for (A all, I internal, E external, S the roles
-- in PROGRAM_TXN_DATA joined by '#'). Its key comes from this sequence.
CREATE SEQUENCE SEQ_MCS_ALERT__ALERT_ID AS INT START WITH 1 INCREMENT BY 1
GO

CREATE TABLE MCS_ALERT_MESSAGE (
    MESSAGE_ID          INT            NOT NULL PRIMARY KEY,
    ALERT_ID            INT            NOT NULL,
    LANGUAGE_PREFERENCE VARCHAR(2)     NULL,
    MESSAGES            NVARCHAR(4000) NULL
)
GO
CREATE SEQUENCE SEQ_MCS_ALERT_MESSAGE__MESSAGE_ID AS INT START WITH 1 INCREMENT BY 1
GO

-- The mobile alert types (the catalogue the alert notification page maintains) and each mobile user's choices.
CREATE TABLE MCS_MBL_ALERT (
    TYPE                VARCHAR(30)  NOT NULL PRIMARY KEY,
    NAME                VARCHAR(100) NULL,
    APPLICATION         VARCHAR(10)  NULL,
    ALLOW               CHAR(1)      NULL,
    EMAIL               CHAR(1)      NULL,
    MOBILE_NOTIFICATION CHAR(1)      NULL,
    TEXT_MESSAGE        CHAR(1)      NULL,
    WORKSTATION_ID      VARCHAR(50)  NULL,
    CREATE_TS           DATETIME     NULL,
    CREATE_USERID       VARCHAR(30)  NULL,
    LAST_UPD_TS         DATETIME     NULL,
    LAST_UPD_USERID     VARCHAR(30)  NULL,
    OFFICE_ID           VARCHAR(10)  NULL
)
GO

CREATE TABLE MCS_MBL_ALERT_HIST (
    UID1                INT          NOT NULL PRIMARY KEY,
    TYPE                VARCHAR(30)  NULL,
    NAME                VARCHAR(100) NULL,
    APPLICATION         VARCHAR(10)  NULL,
    ALLOW               CHAR(1)      NULL,
    EMAIL               CHAR(1)      NULL,
    MOBILE_NOTIFICATION CHAR(1)      NULL,
    TEXT_MESSAGE        CHAR(1)      NULL,
    WORKSTATION_ID      VARCHAR(50)  NULL,
    CREATE_TS           DATETIME     NULL,
    CREATE_USERID       VARCHAR(30)  NULL,
    LAST_UPD_TS         DATETIME     NULL,
    LAST_UPD_USERID     VARCHAR(30)  NULL,
    OFFICE_ID           VARCHAR(10)  NULL
)
GO
CREATE SEQUENCE SEQ_MCS_MBL_ALERT_HIST__UID1 AS INT START WITH 1 INCREMENT BY 1
GO

CREATE TABLE MCS_MBL_USER_ALERT (
    USER_ID         VARCHAR(100) NOT NULL,
    TYPE            VARCHAR(30)  NOT NULL,
    NAME            VARCHAR(100) NULL,
    APPLICATION     VARCHAR(10)  NULL,
    ALLOW           CHAR(1)      NULL,
    WORKSTATION_ID  VARCHAR(50)  NULL,
    CREATE_TS       DATETIME     NULL,
    CREATE_USERID   VARCHAR(30)  NULL,
    LAST_UPD_TS     DATETIME     NULL,
    LAST_UPD_USERID VARCHAR(30)  NULL,
    OFFICE_ID       VARCHAR(10)  NULL,
    PRIMARY KEY (USER_ID, TYPE)
)
GO

-- Letter and e-mail templates: one row per version; the file (XSLT) lies under the template folder the settings name.
CREATE TABLE LETTER_TEMPLATE (
    TEMPLATE_ID       VARCHAR(50)   NOT NULL,
    TEMPLATE_VERSION  INT           NOT NULL,
    TEMPLATE_TYPE     VARCHAR(10)   NOT NULL,
    TEMPLATE_CATEGORY VARCHAR(30)   NULL,
    TEMPLATE_STAT     VARCHAR(2)    NULL,
    DESCRIPTION       VARCHAR(500)  NULL,
    EFF_DT            DATETIME      NULL,
    EXP_DT            DATETIME      NULL,
    FILE_NAME         VARCHAR(200)  NULL,
    APPLICATION       VARCHAR(10)   NULL,
    COMMENT           VARCHAR(1000) NULL,
    CREATE_TS         DATETIME      NULL,
    CREATE_USERID     VARCHAR(30)   NULL,
    LAST_UPD_TS       DATETIME      NULL,
    LAST_UPD_USERID   VARCHAR(30)   NULL,
    OFFICE_ID         VARCHAR(10)   NULL,
    WORKSTATION_ID    VARCHAR(50)   NULL,
    PRIMARY KEY (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE)
)
GO

-- The mail 021's approval work queue sends its group when an application is queued (EmailTemplates/Workflow).
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('WFINTNEWQ', 1, 'E', 'A', 'WorkflowIntUsrNewInQ.xslt', 'Workflow_IntUsrNewInQ.xslt', 'O/O', GETDATE())
GO

-- The mail 026's post payment sends a paid permit's documents with (PaymentServiceImpl, doCredAssignEntries: PERMITVCETEMPLATE,
-- read whatever the delivery; with no row the permit's documents stopped there).
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('PERMITVCETEMPLATE', 1, 'E', 'A', 'Permit documents', 'PermitVCETemplate.xslt', 'O/O', GETDATE())
GO

-- The minimum escrow notice (API/ENTBatchProcess/executeMinimumEscrowNotificationBatchProcess: 005 EntClientQueryService.
-- sendNotificationForMinimumEscrow takes the file of the template MinimumEscrowNotification, under EmailTemplate's folder of
-- that name; with no row the batch stopped on an index error before reading any account).
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('MinimumEscrowNotification', 1, 'E', 'A', 'Minimum escrow notification', 'MinimumEscrowNotification.xslt', 'ENT', GETDATE())
GO

-- The notices 021's permit batches mail a permit's contact (020 BatchProcessServiceImpl.sendNotice: the template whose
-- DESCRIPTION is the batch's template text, its file under EmailTemplate's folder Permit/; with no row the first permit whose
-- contact has an e-mail address stopped the run): restriction, upcoming restriction, renewal, expiration reminder.
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS) VALUES
('RESTRICTION', 1, 'E', 'A', 'RESTRICTION', 'Permit_RestrictionNotification.xslt', 'O/O', GETDATE()),
('UPCRESTRICTIONEXP', 1, 'E', 'A', 'UpcRestrictionExp.xslt', 'Permit_UpcomingRestriction.xslt', 'O/O', GETDATE()),
('RENEWAL', 1, 'E', 'A', 'RENEWAL', 'Permit_RenewalNotice.xslt', 'O/O', GETDATE()),
('EXP_REMINDER_NOTICE', 1, 'E', 'A', 'EXP_REMINDER_NOTICE', 'Permit_ExpirationReminder.xslt', 'O/O', GETDATE())
GO

-- The mail 019's web processing sends the carrier when his web submission is approved (WebProcessingController.
-- sendWebProcessingEmail: 014 sendEmailForAllApp takes the newest version of WEB_PROC_APR, its file under EmailTemplate's folder
-- of that id; with no row the approval said 'The e-mail template WEB_PROC_APR is not found').
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('WEB_PROC_APR', 1, 'E', 'A', 'Web processing approved', 'WEB_PROC_APR_1.xslt', 'IRP', GETDATE())
GO

-- The mail 021's web processing sends the carrier when his web submission is denied (WebProcessingSubmit.email: the newest
-- WEBPROC, ODOWConstants.WEBP_ROCESS_DENIAL, its file under EmailTemplate's folder of that id; with no row the denial of a
-- carrier with an e-mail address ended on the error page after DEN was saved).
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('WEBPROC', 1, 'E', 'A', 'Web processing denied', 'WEBPROC_1.xslt', 'O/O', GETDATE())
GO

-- The mails to a mobile user (004 UserManagementController.SendInvitationMail, the invitation; 005 MRegistrationCommandService,
-- the registration form's verification code): version 1 of each, its file under EmailTemplate's folder of that id (shipped in
-- 004_EntMvc/src/EntMvc/Core/Templates/EmailTemplate); with no row the registration form stopped after storing the code.
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS) VALUES
('MobileInvitation', 1, 'E', 'A', 'Mobile user invitation', 'MobileInvitation.xslt', 'ENT', GETDATE()),
('MobileSendVerificationCode', 1, 'E', 'A', 'Mobile registration verification code', 'MobileSendVerificationCode.xslt', 'ENT', GETDATE())
GO

-- A user's registration code mail (004 UserManagementController.GenerateAndSendRegistrationCode, CREATE/UPDATE USER's register
-- button, and RegistrationCodeController): version 1, its file under EmailTemplate's folder of that id (shipped in
-- 004_EntMvc/src/EntMvc/Core/Templates/EmailTemplate); with no row the page said the template was not found after the code was saved.
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('SSORegistrationCode', 1, 'E', 'A', 'User registration code', 'SSORegistrationCode_1.xslt', 'ENT', GETDATE())
GO

-- The mail of a forgotten password given with the user's e-mail (004 UserManagementController.ForgotPassword_Proceed: the new
-- password through 014 sendEmailForAllApp, template Customer, its file <id>_<version> under EmailTemplate's folder of that id
-- (the folder MailSender takes from the name), shipped in
-- 004_EntMvc/src/EntMvc/Core/Templates/EmailTemplate); with no row the password was changed and the page said 'The e-mail
-- template Customer is not found: no e-mail is sent.'.
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('Customer', 1, 'E', 'A', 'Forgotten password', 'Customer_1.xslt', 'ENT', GETDATE())
GO

-- The mail a report goes out with when e-mail is its delivery (the user report's E - EMAIL: 004 UserManagementController, 014
-- sendEmailForAllApp, template TemplateVersion, the report attached), its file shipped beside Customer's; with no row the
-- page said 'The e-mail template TemplateVersion is not found: no e-mail is sent.'.
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('TemplateVersion', 1, 'E', 'A', 'Report by e-mail', 'TemplateVersion_1.xslt', 'ENT', GETDATE())
GO
-- The mail 019's certified cheque report goes out with when e-mail is its delivery (AdminController, 014 sendEmailForAllApp,
-- template Template, the report attached), its file under 019's EmailTemplate folder of that id; with no row the page said
-- 'The e-mail template Template is not found: no e-mail is sent.'.
INSERT INTO LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS)
VALUES ('Template', 1, 'E', 'A', 'Report by e-mail', 'Template_1.xslt', 'IRP', GETDATE())
GO

-- Who receives which report or notice (sender/recipient management); a batch's mail goes to the newest row of its template.
CREATE TABLE MCS_REPORT_NOTIFICATION (
    UID1                   INT          NOT NULL,
    UID                    INT          NULL,
    APPLICATION            VARCHAR(10)  NULL,
    REPORTNAME             VARCHAR(100) NULL,
    REPORT_DESC            VARCHAR(500) NULL,
    REPORT_OWNER           VARCHAR(100) NULL,
    REPORT_RECIPIENT_EMAIL VARCHAR(500) NULL,
    REPORT_SENDER_EMAIL    VARCHAR(200) NULL,
    TEMPLATE_ID            VARCHAR(50)  NULL,
    TEMPLATE_TYPE          VARCHAR(10)  NULL,
    TEMPLATE_VERSION       INT          NULL,
    CREATE_TS              DATETIME     NULL,
    CREATE_USERID          VARCHAR(30)  NULL,
    LAST_UPD_TS            DATETIME     NULL,
    LAST_UPD_USERID        VARCHAR(30)  NULL,
    OFFICE_ID              VARCHAR(10)  NULL,
    WORKSTATION_ID         VARCHAR(50)  NULL
)
GO

-- The menu's ways to the announcements and the e-mail templates (the administrator's role, under the Enterprise home
-- page's card); the function text is the IrpFunction the pages test (EMAILCREATETEMP, UPDATE_ANNOUNCEMENT).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(850, 'ANNOUNCEMENT', 'AdministrativeFunction;displayPage=Announcement', 'N', '2000-01-01', 'SYSTEM'),
(851, 'UPDATE_ANNOUNCEMENT', 'AdministrativeFunction;displayPage=AnnouncementSearch', 'N', '2000-01-01', 'SYSTEM'),
(852, 'EMAILCREATETEMP', 'EmailManagement;displayPage=EMAILCREATETEMPLATE', 'N', '2000-01-01', 'SYSTEM'),
(853, 'EMAILEDITTEMP', 'EmailManagement;displayPage=EMAILSEARCHTEMPLATE', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(850, 'ANNOUNCEMENT', 4, 100, 85, 850, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(851, 'UPDATE ANNOUNCEMENT', 4, 100, 86, 851, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(852, 'CREATE EMAIL TEMPLATE', 4, 100, 87, 852, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(853, 'EMAIL TEMPLATE SEARCH', 4, 100, 88, 853, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM CD_TAB WHERE TAB_ID BETWEEN 850 AND 853
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM CD_FUNCTION WHERE FUNCTION_ID BETWEEN 850 AND 853
GO

-- The applications a letter or e-mail template belongs to (LTAPP: ENT, and the IRP, IFTA, FTAX, O/O and IST codes the
-- template pages name).
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('LTAPP', 'ENT', 'ENTERPRISE', 'ENTERPRISE', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'IRP', 'IRP', 'IRP', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'IFTA', 'IFTA', 'IFTA', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'FTAX', 'FUEL TAX', 'FUEL TAX', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'O/O', 'OVERSIZE/OVERWEIGHT', 'OVERSIZE/OVERWEIGHT', GETDATE(), 'SYSTEM'),
 ('LTAPP', 'IST', 'IST', 'IST', GETDATE(), 'SYSTEM')
GO

-- Admin reports (004 AdminReport): the ledger report (its IrpFunction ENT_LEDGER: summary/detail by payment date) and the
-- miscellaneous fee report, under the Enterprise home page's card for the administrator's role.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(854, 'ENT_LEDGER', 'AdminReport;displayPage=GeneralLedgerSummaryUpdate', 'N', '2000-01-01', 'SYSTEM'),
(855, 'MISCELLANEOUS_FEE_REPORT', 'AdminReport;displayPage=MiscellaneousFeeReportDispersementDistribution', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(854, 'LEDGER REPORT', 4, 100, 89, 854, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(855, 'MISCELLANEOUS FEE REPORT', 4, 100, 90, 855, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM CD_TAB WHERE TAB_ID BETWEEN 854 AND 855
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM CD_FUNCTION WHERE FUNCTION_ID BETWEEN 854 AND 855
GO
-- The ledger page's second report, the summary of web payments (IrpFunction WEB_SUMMARY), beside LEDGER REPORT; its
-- report types (ENTWEBSUM: S suspense, U unpaid, P paid, A all three).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(868, 'WEB_SUMMARY', 'AdminReport;displayPage=GeneralLedgerSummaryUpdate', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(868, 'WEB SUMMARY', 4, 100, 89, 868, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 868, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 868, '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('ENTWEBSUM', 'S', 'SUSPENSE', 'SUSPENS', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('ENTWEBSUM', 'U', 'UNPAID', 'IMPAYE', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('ENTWEBSUM', 'P', 'PAID', 'PAYE', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('ENTWEBSUM', 'A', 'ALL', 'TOUS', '2000-01-01', '2000-01-01', 'SYSTEM')
GO

-- The ledger report types the report's handler switches on (ENTLDR: S summary, D detail, R SOAR, A all) and the Excel
-- delivery (DELTYPE X) the report pages keep beside display, e-mail and print.
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('ENTLDR', 'S', 'LEDGER SUMMARY', 'SOMMAIRE DU GRAND LIVRE', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('ENTLDR', 'D', 'LEDGER DETAIL', 'DETAIL DU GRAND LIVRE', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('ENTLDR', 'R', 'SOAR', 'SOAR', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('ENTLDR', 'A', 'ALL', 'TOUS', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('DELTYPE', 'X', 'EXCEL', 'EXCEL', '2000-01-01', '2000-01-01', 'SYSTEM')
GO

-- TVR codes (004 AdministrativeFunction TVRCode, 010's CdTVRCodeDaoSql): one letter per year and month; MONTH holds the
-- TVRMONTH code (the month's number), whose text is the month's name the page sorts the list by.
CREATE TABLE CD_TVR_CODE (
    CODE            VARCHAR(1)  NOT NULL,
    MONTH           VARCHAR(2)  NOT NULL,
    YEAR            SMALLINT    NOT NULL,
    CREATE_TS       DATETIME    NULL,
    CREATE_USERID   VARCHAR(30) NULL,
    LAST_UPD_TS     DATETIME    NULL,
    LAST_UPD_USERID VARCHAR(30) NULL,
    WORKSTATION_ID  VARCHAR(50) NULL,
    PRIMARY KEY (YEAR, MONTH)
)
GO
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('TVRMONTH', '1', 'January', 'Janvier', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '2', 'February', 'Fevrier', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '3', 'March', 'Mars', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '4', 'April', 'Avril', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '5', 'May', 'Mai', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '6', 'June', 'Juin', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '7', 'July', 'Juillet', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '8', 'August', 'Aout', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '9', 'September', 'Septembre', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '10', 'October', 'Octobre', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '11', 'November', 'Novembre', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('TVRMONTH', '12', 'December', 'Decembre', '2000-01-01', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(856, 'TVR_CODE', 'AdministrativeFunction;displayPage=TVRCode', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(856, 'TVR CODES', 4, 100, 91, 856, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 856, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 856, '2000-01-01', 'SYSTEM')
GO

-- Client support: the exception report (the logs MCS_EXCEPTION_LOGS holds, by id, dates or user; a log opened shows its
-- exceptions).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(857, 'EXCEPTION_REPORT', 'ClientSupport;displayPage=ExceptionReport', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(857, 'EXCEPTION REPORT', 4, 100, 92, 857, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 857, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 857, '2000-01-01', 'SYSTEM')
GO

-- Administrative fees (004 AdministrativeFunction AdministrativeFees: a fee type's new amount from a date, over
-- CD_SRVC_FEE_TYPE): the kinds of fee the page offers (FEETYPE: ADM administrative fee, EXR exchange rate) and its menu row.
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('FEETYPE', 'ADM', 'ADMINISTRATIVE FEE', 'FRAIS ADMINISTRATIFS', '2000-01-01', '2000-01-01', 'SYSTEM'),
 ('FEETYPE', 'EXR', 'EXCHANGE RATE', 'TAUX DE CHANGE', '2000-01-01', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(858, 'ADMINISTRATIVE_FEES', 'AdministrativeFunction;displayPage=AdministrativeFees', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(858, 'ADMINISTRATIVE FEES', 4, 100, 93, 858, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 858, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 858, '2000-01-01', 'SYSTEM')
GO

-- The escrow reports (004 AdminReport AdminReportsEscrowActivityReport: the escrow's daily summary, detail and pre-paid
-- deposit reports) under the same card.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(859, 'ESCROW_REPORTS', 'AdminReport;displayPage=AdminReportsEscrowActivityReport', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(859, 'ESCROW REPORTS', 4, 100, 94, 859, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 859, '2000-01-01', 'SYSTEM')
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 859, '2000-01-01', 'SYSTEM')
GO

-- Alert notification (004 AdministrativeFunction AlertNotification): the mobile alert types its page sets (the TYPE
-- values AdministrativeFunctionController switches on), none allowed yet, and its menu item.
INSERT INTO MCS_MBL_ALERT (TYPE, NAME, APPLICATION, ALLOW, EMAIL, MOBILE_NOTIFICATION, TEXT_MESSAGE, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('ACC_STATUS', 'IRP ACCOUNT STATUS', 'IRP', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('CRED_DWNLD', 'CREDENTIAL DOWNLOAD', 'IRP', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('FL_STATUS', 'FLEET STATUS', 'IRP', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('RWL_NOTICE', 'RENEWAL NOTICE', 'IRP', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('SUSPENSION', 'SUSPENSION', 'IRP', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('VEH_STATUS', 'VEHICLE STATUS', 'IRP', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('PRMT_ACC_STATUS', 'PERMIT ACCOUNT STATUS', 'O/O', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('PMT_STATUS', 'PERMIT STATUS', 'O/O', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('TRN_STATUS', 'PERMIT TRANSACTION STATUS', 'O/O', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM'),
('REST_NOTIFICATION', 'RESTRICTION NOTIFICATION', 'O/O', 'N', 'N', 'N', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(860, 'ALERT_NOTIFICATION', 'AdministrativeFunction;displayPage=AlertNotification', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(860, 'ALERT NOTIFICATION', 4, 100, 95, 860, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 860, '2000-01-01', 'SYSTEM')
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 860, '2000-01-01', 'SYSTEM')
GO

-- The transaction log inquiry (004 TransactionLogInquiry: the logged row images of an IRP fleet, an IRP permit or an O/O
-- permit) under the same card.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(861, 'TRANSACTION_LOG_INQUIRY', 'TransactionLogInquiry;displayPage=TransactionLogInquiry', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(861, 'TRANSACTION LOG INQUIRY', 4, 100, 96, 861, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 861, '2000-01-01', 'SYSTEM')
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 861, '2000-01-01', 'SYSTEM')
GO

-- The service provider account list report (004 AdminReport ServiceProviderAccountListReport: the IRP fleets a service
-- provider reports for) under the same card.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(862, 'SERVICE_PROVIDER_ACCOUNT_LIST', 'AdminReport;displayPage=ServiceProviderAccountListReport', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(862, 'SERVICE PROVIDER ACCOUNT LIST', 4, 100, 97, 862, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 862, '2000-01-01', 'SYSTEM')
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 862, '2000-01-01', 'SYSTEM')
GO

-- Ad hoc queries (004 AdHoc, 003's AdHocDaoSql): a user's saved SELECTs by nickname (ID the next of MAX(ID), as the
-- command service takes it), and the menu item to the page under the same card.
CREATE TABLE MCS_AD_HOC (
    ID                  INT            NOT NULL PRIMARY KEY,
    USER_ID             VARCHAR(30)    NOT NULL,
    SQL_QUERY           NVARCHAR(4000) NULL,
    NICK_NAME           VARCHAR(100)   NOT NULL,
    OFFICE_ID           VARCHAR(10)    NULL,
    LAST_UPD_TS         DATETIME       NULL,
    LAST_UPD_USERID     VARCHAR(30)    NULL,
    WORKSTATION_ID      VARCHAR(50)    NULL
)
GO
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(863, 'ADHOC', 'AdHoc;displayPage=AdHoc', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(863, 'AD HOC QUERY', 4, 100, 98, 863, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 863, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 863, '2000-01-01', 'SYSTEM')
GO

-- Fee code distribution (004 AdminReport FeeCodesDistributionAR2724Dispersement: a deposit of a date picked, its fees by
-- fee code as a PDF): the report types its handler switches on (FEECODE: D detail, S summary, any other both; C here) and
-- its menu item, whose function text is the IrpFunction the handler tests.
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('FEECODE', 'D', 'DETAIL', 'DETAIL', GETDATE(), 'SYSTEM'),
 ('FEECODE', 'S', 'SUMMARY', 'SOMMAIRE', GETDATE(), 'SYSTEM'),
 ('FEECODE', 'C', 'DETAIL AND SUMMARY', 'DETAIL ET SOMMAIRE', GETDATE(), 'SYSTEM')
GO
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(864, 'FEE_CODE_DISTRIBUTION', 'AdminReport;displayPage=FeeCodesDistributionAR2724Dispersement', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(864, 'FEE CODE DISTRIBUTION', 4, 100, 99, 864, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 864, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 864, '2000-01-01', 'SYSTEM')
GO
-- The same screen's second function, the closed payment batch report of a deposit (AdminReportController's CLOSED_PAYMENT_BATCH).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(982, 'CLOSED_PAYMENT_BATCH', 'AdminReport;displayPage=FeeCodesDistributionAR2724Dispersement', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(982, 'CLOSED PAYMENT BATCH', 4, 100, 99, 982, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 982, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 982, '2000-01-01', 'SYSTEM')
GO

-- Cancelled payment fee code report (004 AdminReport CancelPaymentFeecodeDistributionReport, the daily receipts report's
-- view AdminDailyRecieptReportView: the payments cancelled between two dates, their fees by fee code as a PDF): its menu item.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(865, 'CANCEL_PAYMENT_FEE_CODE_DISTRIBUTION', 'AdminReport;displayPage=CancelPaymentFeecodeDistributionReport', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(865, 'CANCELLED PAYMENT FEE CODES', 4, 100, 100, 865, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 865, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 865, '2000-01-01', 'SYSTEM')
GO

-- Open business period batch (004 API/ENTBatchProcess/executeOpenBusinessPeriodBatch, the batch page's OPEN BUSINESS
-- PERIOD): its execution modes (OBPCD), numbered as the batch reads them (Constants OpenBusinessPeriodModes): hold the
-- location's open drawers, close the business day and open the next, both.
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('OBPCD', '1', 'HOLD CASH DRAWERS', 'HOLD CASH DRAWERS', GETDATE(), 'SYSTEM'),
 ('OBPCD', '2', 'MANAGE BUSINESS DAY', 'MANAGE BUSINESS DAY', GETDATE(), 'SYSTEM'),
 ('OBPCD', '3', 'ALL', 'ALL', GETDATE(), 'SYSTEM')
GO

-- Internet cash drawer batch (004 API/ENTBatchProcess/executeInternetCashDrawerBatchProcess, the batch page's INTERNET
-- CASH DRAWER): its execution modes (INETCD), numbered as the batch reads them (Constants InternetCashDrawerExecutionModes,
-- the steps as its service's summary numbers them); the controller reads each code's text.
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('INETCD', '1', 'HOLD', 'HOLD', GETDATE(), 'SYSTEM'),
 ('INETCD', '2', 'RECONCILE', 'RECONCILE', GETDATE(), 'SYSTEM'),
 ('INETCD', '3', 'DEPOSIT', 'DEPOSIT', GETDATE(), 'SYSTEM'),
 ('INETCD', '4', 'MANAGE BUSINESS DAY', 'MANAGE BUSINESS DAY', GETDATE(), 'SYSTEM'),
 ('INETCD', '5', 'INITIALIZE', 'INITIALIZE', GETDATE(), 'SYSTEM'),
 ('INETCD', '6', 'ALL', 'ALL', GETDATE(), 'SYSTEM')
GO

-- Permit CVIEW daily and baseline batches (the batch page's PERMIT CVIEW DAILY / BASELINE): their operation modes (PRMTDAILY,
-- PRMTBSLN), the codes their services switch on (Constants PermitwOperationCodeDic, PermitCviewDailyModes).
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('PRMTDAILY', '1', 'INITIALIZE DATA', 'INITIALIZE DATA', GETDATE(), 'SYSTEM'),
 ('PRMTDAILY', '2', 'GENERATE XML', 'GENERATE XML', GETDATE(), 'SYSTEM'),
 ('PRMTDAILY', '3', 'ALL', 'ALL', GETDATE(), 'SYSTEM'),
 ('PRMTBSLN', '1', 'INITIALIZE DATA', 'INITIALIZE DATA', GETDATE(), 'SYSTEM'),
 ('PRMTBSLN', '2', 'GENERATE XML', 'GENERATE XML', GETDATE(), 'SYSTEM'),
 ('PRMTBSLN', '3', 'ALL', 'ALL', GETDATE(), 'SYSTEM')
GO

-- Client support: the application log (the log files of a server the settings name, Applogpath; a file picked is shown).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(866, 'APPLICATION_LOG', 'ClientSupport;displayPage=ApplicationLog', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(866, 'APPLICATION LOG', 4, 100, 101, 866, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 866, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 866, '2000-01-01', 'SYSTEM')
GO

-- Client support: data defect management (ClientSupport DataDefectManagement, DataDefectManagementSearch): the operations
-- its list offers (ENTOPTCODE, the codes Datadefect_Proceed switches on; UPD_REG and UPD_CRED_PAY only for the role the
-- setting PreRequisitesDBAndInterfaceInfo names); each runs the statement Config.xml's DataDefect scope holds under its code.
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('ENTOPTCODE', 'CONV_CAN_SUP', 'CANCEL SUPPLEMENT', 'CANCEL SUPPLEMENT', '2000-01-01', 'SYSTEM'),
 ('ENTOPTCODE', 'CONV_CAN_OPN', 'CANCEL OPEN SUPPLEMENT', 'CANCEL OPEN SUPPLEMENT', '2000-01-01', 'SYSTEM'),
 ('ENTOPTCODE', 'CONV_CAN_INV', 'CANCEL INVOICE', 'CANCEL INVOICE', '2000-01-01', 'SYSTEM'),
 ('ENTOPTCODE', 'CONV_WEB_PRO', 'MOVE TO WEB PROCESSING', 'MOVE TO WEB PROCESSING', '2000-01-01', 'SYSTEM'),
 ('ENTOPTCODE', 'UPD_REG', 'UPDATE REGISTRANT USDOT/TIN', 'UPDATE REGISTRANT USDOT/TIN', '2000-01-01', 'SYSTEM'),
 ('ENTOPTCODE', 'UPD_CRED_PAY', 'UPDATE CARD PAYMENT', 'UPDATE CARD PAYMENT', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(892, 'DATA_DEFECT_MANAGEMENT', 'ClientSupport;displayPage=DataDefectManagement', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(892, 'DATA DEFECT MANAGEMENT', 4, 100, 103, 892, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 892, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 892, '2000-01-01', 'SYSTEM')
GO

-- Client support: the screenshots users send from 019's pages (General/saveScreenShot: the image's file and the browser's
-- details, McsClientSupportDaoSql), listed, shown and deleted by 004's screenshot report (its IrpFunction SCREENSHOTS).
CREATE TABLE MCS_CLIENT_SUPPORT (
    UID1                 INT           NOT NULL PRIMARY KEY,
    CAN                  INT           NULL,
    IMAGE_PATH           VARCHAR(500)  NULL,
    BROWSER_INFO         VARCHAR(500)  NULL,
    ADOBE_READER_INFO    VARCHAR(500)  NULL,
    POPUP_BLOCKER_INFO_F VARCHAR(10)   NULL,
    PROGRAM_TXN_DATA     VARCHAR(500)  NULL,
    DELETE_STAT_IND      VARCHAR(20)   NULL,
    SUPPORT_USERID       VARCHAR(30)   NULL,
    OFFICE_ID            VARCHAR(10)   NULL,
    WORKSTATION_ID       VARCHAR(50)   NULL,
    CREATE_TS            DATETIME      NULL,
    CREATE_USERID        VARCHAR(30)   NULL,
    LAST_UPD_TS          DATETIME      NULL,
    LAST_UPD_USERID      VARCHAR(30)   NULL
)
GO
CREATE SEQUENCE SEQ_MCS_CLIENT_SUPPORT__UID1 AS INT START WITH 1 INCREMENT BY 1
GO
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(867, 'SCREENSHOTS', 'ClientSupport;displayPage=ScreenShotReport', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(867, 'SCREENSHOTS', 4, 100, 102, 867, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 867, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 867, '2000-01-01', 'SYSTEM')
GO

-- Account card payment report (004 AdminReport CreditCardReport, its view AccountCCPaymentReportSearch: the web card payments
-- of a date range, cart or invoice with their carts' invoices, as a PDF or an Excel file): its menu item.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(880, 'CC_PAYMENT_REPORT', 'AdminReport;displayPage=CreditCardReport', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(880, 'CARD PAYMENT REPORT', 4, 100, 110, 880, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 880, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 880, '2000-01-01', 'SYSTEM')
GO

-- Report search page (004 AdminReport ManualSearchReport, its view REPORT_SEARCH_PAGE: the audit manual permit report, each
-- user's ready permit inventory by type as a PDF): its menu item, and the inventory types the report lists (INVTYPE: the
-- keys its writer names, CC, GV, ST, TM and TMQ; their texts, which no part holds, are the keys).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(881, 'MANUAL_PERMIT_REPORT', 'AdminReport;displayPage=ManualSearchReport', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(881, 'AUDIT MANUAL PERMIT REPORT', 4, 100, 111, 881, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 881, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 881, '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('INVTYPE', 'CC', 'CC', 'CC', GETDATE(), 'SYSTEM'),
 ('INVTYPE', 'GV', 'GV', 'GV', GETDATE(), 'SYSTEM'),
 ('INVTYPE', 'ST', 'ST', 'ST', GETDATE(), 'SYSTEM'),
 ('INVTYPE', 'TM', 'TM', 'TM', GETDATE(), 'SYSTEM'),
 ('INVTYPE', 'TMQ', 'TMQ', 'TMQ', GETDATE(), 'SYSTEM')
GO

-- Letter template review (004 CorrespondenceManagement ReviewReportTemplatePage, the templates found, and its detail page
-- ReportReviewTemplatePage, a template's status or file changed): its menu item, the function the detail page tests
-- (REPORTEDITTEMP).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(882, 'REPORTEDITTEMP', 'CorrespondenceManagement;displayPage=ReviewReportTemplatePage', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(882, 'REVIEW LETTER TEMPLATE', 4, 100, 112, 882, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 882, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 882, '2000-01-01', 'SYSTEM')
GO
-- The letter template upload (004 CorrespondenceManagement CreateReportTemplate: a template's file saved and its fields read
-- through the report application), the way a letter template comes in.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(883, 'CREATE LETTER TEMPLATE', 'CorrespondenceManagement;displayPage=CreateReportTemplate', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(883, 'CREATE LETTER TEMPLATE', 4, 100, 113, 883, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 883, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 883, '2000-01-01', 'SYSTEM')
GO
-- The letter template categories the template pages read (LTCAT): ADM, the category of the letters the free-form letter's
-- search lists (its text, which no part holds, is the code), and ADB, whose templates are Adobe forms (template type P; the
-- review page compares its text with 'ADOBE FORMS').
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
 ('LTCAT', 'ADM', 'ADM', 'ADM', GETDATE(), 'SYSTEM'),
 ('LTCAT', 'ADB', 'ADOBE FORMS', 'ADOBE FORMS', GETDATE(), 'SYSTEM')
GO

-- Audit selection (004 AuditSelection): the sampling run (AUDIT_SAMPLING: a sample's criteria, the IRP fleets it selects)
-- and the samples in progress (AUDIT_WIP), under the Enterprise home page's card for the administrator's role.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(890, 'AUDIT_SAMPLING', 'AuditSelection;displayPage=AUDIT_SAMPLING', 'N', '2000-01-01', 'SYSTEM'),
(891, 'AUDIT_WIP', 'AuditSelection;displayPage=AUDIT_WIP', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(890, 'AUDIT SAMPLING', 4, 100, 120, 890, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(891, 'AUDIT SAMPLES IN PROGRESS', 4, 100, 121, 891, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM CD_TAB WHERE TAB_ID BETWEEN 890 AND 891
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM CD_FUNCTION WHERE FUNCTION_ID BETWEEN 890 AND 891
GO
-- The IFTA/IRP invoice (004 AdministrativeFunction IftaIrpInvoice: an account's IRP audit invoices from 019's service API
-- and its IFTA invoices from the IFTA application's): its menu item.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(896, 'IFTA_IRP_INVOICE', 'AdministrativeFunction;displayPage=IftaIrpInvoice', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(896, 'IFTA/IRP INVOICE', 4, 100, 116, 896, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 896, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 896, '2000-01-01', 'SYSTEM')
GO
-- User activity reports (004 AdminReport ReportsFTAFuelTaxReports, its page _AdminFleetReport: the function text USER
-- ACTIVITY the handler compares with, the report type, period, office and application of MCS_USER_ACTIVITY): its menu item
-- and the report types it offers (USERACTV: the codes btnProceedClick and showHideDetails name).
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(930, 'USER ACTIVITY', 'AdminReport;displayPage=ReportsFTAFuelTaxReports', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(930, 'USER ACTIVITY', 4, 100, 130, 930, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 930, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 930, '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, CD_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('USERACTV', 'ADO', 'ADMINISTRATIVE OVERRIDES', 'DEROGATIONS ADMINISTRATIVES', '2000-01-01', '2000-01-01', 'SYSTEM'),
('USERACTV', 'DTL', 'DETAILS OF A USER', 'DETAILS D''UN UTILISATEUR', '2000-01-01', '2000-01-01', 'SYSTEM'),
('USERACTV', 'PCD', 'PAYMENT CANCELLATIONS', 'ANNULATIONS DE PAIEMENT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('USERACTV', 'SIN', 'SUMMARY FOR A USER', 'SOMMAIRE D''UN UTILISATEUR', '2000-01-01', '2000-01-01', 'SYSTEM'),
('USERACTV', 'DBC', 'DETAILS BY CUSTOMER', 'DETAILS PAR CLIENT', '2000-01-01', '2000-01-01', 'SYSTEM'),
('USERACTV', 'DLS', 'DAILY SUMMARY', 'SOMMAIRE QUOTIDIEN', '2000-01-01', '2000-01-01', 'SYSTEM'),
('USERACTV', 'SEU', 'SUMMARY FOR EXTERNAL USERS', 'SOMMAIRE DES UTILISATEURS EXTERNES', '2000-01-01', '2000-01-01', 'SYSTEM'),
('USERACTV', 'SIU', 'SUMMARY FOR INTERNAL USERS', 'SOMMAIRE DES UTILISATEURS INTERNES', '2000-01-01', '2000-01-01', 'SYSTEM'),
('USERACTV', 'CVI', 'CVISN ACTIVITY', 'ACTIVITE CVISN', '2000-01-01', '2000-01-01', 'SYSTEM');
GO
-- The deposit financial summary and the bank deposit control (the same page as USER ACTIVITY: UserActivityReport and
-- btnProceedClick choose them by the function texts, the second compared in mixed case as written): their menu items.
INSERT INTO CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(960, 'DEPOSIT FINANCIAL SUMMARY', 'AdminReport;displayPage=ReportsFTAFuelTaxReports', 'N', '2000-01-01', 'SYSTEM'),
(961, 'Bank Deposit Control', 'AdminReport;displayPage=ReportsFTAFuelTaxReports', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(960, 'DEPOSIT FINANCIAL SUMMARY', 4, 100, 131, 960, 'ENT', 'N', '2000-01-01', 'SYSTEM'),
(961, 'BANK DEPOSIT CONTROL', 4, 100, 132, 961, 'ENT', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 960, '2000-01-01', 'SYSTEM'), (1, 961, '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 960, '2000-01-01', 'SYSTEM'), (1, 961, '2000-01-01', 'SYSTEM')
GO
-- The supervisor role 019's SuperRoles names (CustomRoles.Supervisor: the IRP payment cancel, the ledger report's office,
-- the TA extension, the blank shipping reprint): the administrator's tabs and functions, and a user holding it at the head office.
INSERT INTO MV_ROLE (ROLE_ID, ROLE_NAME, ROLE_DESC, ROLE_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (4, 'SUPERVISOR', 'SUPERVISOR', 'N', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) SELECT 4, TAB_ID, '2000-01-01', 'SYSTEM' FROM MV_ROLE_TAB WHERE ROLE_ID = 1
GO
INSERT INTO MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) SELECT 4, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM MV_ROLE_FUNCTION WHERE ROLE_ID = 1
GO
INSERT INTO MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_STATUS_IND, USER_BEGIN_DT, USER_LANG_PREF, LOGIN_ATTEMPT_COUNT, IS_FIRST_LOGIN_IND, ACCOUNT_NBR, OFFICE_ID, DEFAULT_LOC_ID, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUPER', 'COUNTER SUPERVISOR', 'I', 'A', '2000-01-01', 'E', 0, 'N', 0, 'HQ', 'HQ', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, USER_PASSWORD, PASSWORD_RESET_REQ_F, USER_SECRET_QUESTION, USER_SECRET_ANSWER, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUPER', '2000-01-01', 'Super#2000', 'N', 'OFFICE', 'HQ', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM')
GO
INSERT INTO MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES ('SUPER', 4, 'HQ', '2000-01-01', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM')
GO
-- The shipped internal users (this supervisor, ISSUER, STATUSAPI, BATCHRESUB) get their user id as mainframe user id, as the
-- administrator is given his (50_irp_account.sql) and CREATE USER gives each new user one: the RMS batch posts a payment or credit
-- under the last character of its user's (RMSServiceImpl), and the credit of a payment SUPER cancels is his.
UPDATE dbo.MV_USER SET MAINFRAME_USERID = USER_ID WHERE USER_TYPE = 'I' AND MAINFRAME_USERID IS NULL;
GO
-- The menu finder (CdTabDaoSql.searchAvailableMenusBySearchString) searches TAB_DESC, the ENT and IRP tabs' own names.
UPDATE dbo.CD_TAB SET TAB_DESC = TAB_NAME WHERE TAB_DESC IS NULL AND APPLICATION_TYPE IN ('ENT', 'IRP');
GO
-- The applications of the roles' tabs: the role pages show a role's tabs of the applications MV_APP_ROLE gives it (as
-- the role's save writes them); without these, EDIT ROLE drew ADMINISTRATOR and the other roles made here with no tab
-- assigned, and saving one unchanged took its menus away.
INSERT INTO dbo.MV_APP_ROLE (ROLE_ID, APP_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT DISTINCT R.ROLE_ID, T.APPLICATION_TYPE, '2000-01-01', 'SYSTEM' FROM dbo.MV_ROLE_TAB R JOIN dbo.CD_TAB T ON T.TAB_ID = R.TAB_ID
WHERE NOT EXISTS (SELECT 1 FROM dbo.MV_APP_ROLE A WHERE A.ROLE_ID = R.ROLE_ID AND A.APP_ID = T.APPLICATION_TYPE);
GO
-- VERSION_INFO's list (003 McsUserActivityDaoSql.getDatabaseChangeLog: the code tables' and the transactions' change log,
-- both served from this one table): a row for each script that made this data file, applied when it ran (RELEASE_ID the
-- script's place, VERSION_NBR 1.0: guesses).
CREATE TABLE DATABASECHANGELOG (
    RELEASE_ID      INT           NOT NULL PRIMARY KEY,
    DATE_APPLIED    DATETIME      NOT NULL,
    APPLICATION_CD  VARCHAR(10)   NOT NULL,
    VERSION_NBR     VARCHAR(20)   NOT NULL,
    SCRIPT_NAME     VARCHAR(100)  NOT NULL,
    RELEASE_NOTES   VARCHAR(500)  NULL,
    LAST_UPD_TS     DATETIME      NOT NULL,
    LAST_UPD_USERID VARCHAR(30)   NOT NULL
)
GO
INSERT INTO DATABASECHANGELOG (RELEASE_ID, DATE_APPLIED, APPLICATION_CD, VERSION_NBR, SCRIPT_NAME, RELEASE_NOTES, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(1,  GETDATE(), 'ENT', '1.0', '01_start.sql',          'The start of 004 and 019: jurisdictions, code tables, sessions', GETDATE(), 'SYSTEM'),
(2,  GETDATE(), 'ENT', '1.0', '02_security.sql',       'Sign-in and the shell: offices, roles, users, the menu', GETDATE(), 'SYSTEM'),
(3,  GETDATE(), 'ENT', '1.0', '20_users.sql',          'User management', GETDATE(), 'SYSTEM'),
(4,  GETDATE(), 'ENT', '1.0', '25_customer.sql',       'Customers', GETDATE(), 'SYSTEM'),
(5,  GETDATE(), 'ENT', '1.0', '30_cashdrawer.sql',     'Cash drawer, business day and inventory', GETDATE(), 'SYSTEM'),
(6,  GETDATE(), 'ENT', '1.0', '40_payment.sql',        'Cart, payments, fees, cancellations and receipts', GETDATE(), 'SYSTEM'),
(7,  GETDATE(), 'ENT', '1.0', '45_escrow.sql',         'Escrow, bonds, refunds and AAVT', GETDATE(), 'SYSTEM'),
(8,  GETDATE(), 'ENT', '1.0', '47_irp_permit.sql',     'IRP permits issued on the Enterprise side', GETDATE(), 'SYSTEM'),
(9,  GETDATE(), 'IRP', '1.0', '50_irp_account.sql',    'IRP accounts and fleets', GETDATE(), 'SYSTEM'),
(10, GETDATE(), 'IRP', '1.0', '55_irp_vehicle.sql',    'IRP mileage, weight groups and vehicles', GETDATE(), 'SYSTEM'),
(11, GETDATE(), 'IRP', '1.0', '56_irp_billing.sql',    'IRP supplements, their billing and fees', GETDATE(), 'SYSTEM'),
(12, GETDATE(), 'IRP', '1.0', '57_irp_credentials.sql', 'IRP installments and credentials', GETDATE(), 'SYSTEM'),
(13, GETDATE(), 'IRP', '1.0', '58_irp_documents.sql',  'IRP documents, web submissions, error correction and audits', GETDATE(), 'SYSTEM'),
(14, GETDATE(), 'IRP', '1.0', '59_irp_admin.sql',      'IRP administration and batch processes', GETDATE(), 'SYSTEM'),
(15, GETDATE(), 'O/O', '1.0', '60_permit.sql',         'Permits', GETDATE(), 'SYSTEM'),
(16, GETDATE(), 'O/O', '1.0', '65_permit_admin.sql',   'Permit administration, inquiries, reports and batches', GETDATE(), 'SYSTEM'),
(17, GETDATE(), 'O/O', '1.0', '70_routing.sql',        'Routing', GETDATE(), 'SYSTEM'),
(18, GETDATE(), 'ENT', '1.0', '80_batch.sql',          'Batch processes', GETDATE(), 'SYSTEM'),
(19, GETDATE(), 'ENT', '1.0', '85_admin.sql',          'Administration and correspondence', GETDATE(), 'SYSTEM')
GO
