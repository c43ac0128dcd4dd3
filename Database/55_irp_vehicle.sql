-- IRP mileage, weight groups and vehicles (019 Mileage, WeightGroup, Vehicle; 015 IRPDataLayer's DAOs, 016 services): the tables
-- as the DAOs read and write them, columns typed from the DTO members they fill.

-- The supplement's status (SUP_STAT_IND) is MCS_IR_SUP's alone: the vehicle searches join the two and name it unqualified.
CREATE TABLE dbo.MCS_IR_VEH_SUP (
    SRVC_TYPE_IND varchar(10) NULL,
    TMP_AUTH_F varchar(10) NULL,
    TEMP_AUTH_FEE_OVERRIDE_F varchar(10) NULL,
    ACCOUNT_NBR int NULL,
    FL_NBR int NULL,
    FL_EXP_CCYY int NULL,
    FL_EXP_MM int NULL,
    SUP_NBR int NULL,
    REG_ID int NULL,
    VEH_ID int NULL,
    SEQ_NBR int NULL,
    WAIVE_F varchar(10) NULL,
    PERSONALIZED_F varchar(10) NULL,
    NEW_PLATE_F varchar(10) NULL,
    TITLE_NBR varchar(255) NULL,
    PLATE_RETURN_F varchar(10) NULL,
    CAB_CARD_RETURN_F varchar(10) NULL,
    DEL_REASON_IND varchar(10) NULL,
    DELETE_DT datetime NULL,
    MCS_COMMENT varchar(4000) NULL,
    REFUND_IND varchar(10) NULL,
    NON_USE_F varchar(10) NULL,
    PLATE_RETURN_DT datetime NULL,
    BASE_JUR_CREDIT_WAIVE_F varchar(10) NULL,
    VEH_SUP_EFF_DT datetime NULL,
    SRVC_TRANS_ID int NULL,
    TMP_AUTH_DAYS_NBR smallint NULL,
    VIN_ID varchar(255) NULL,
    ADM_F varchar(10) NULL,
    ADVALOREM_F varchar(10) NULL,
    BACK_MONTH_Q varchar(255) NULL,
    BACK_WEIGHT_Q varchar(255) NULL,
    BCK_FEE_PENALTY_DT datetime NULL,
    CAB_CARD_F varchar(10) NULL,
    CAB_CARD_PRINT_F varchar(10) NULL,
    CHNG_OWNER_F varchar(10) NULL,
    CITATION_F varchar(10) NULL,
    CNTY_PLATE_NBR varchar(255) NULL,
    CNTY_PLATE_TYPE varchar(255) NULL,
    CNTY_WGT int NULL,
    CALRARIO_F varchar(10) NULL,
    CALRARIO_TRL_F varchar(10) NULL,
    CREATE_TS datetime NULL,
    CREATE_USERID varchar(255) NULL,
    CREDIT_MM_NBR int NULL,
    DISTINCTIVE_TAG_F varchar(10) NULL,
    FED_VEH_USE_TAX_F varchar(10) NULL,
    FEE_COMP_IND varchar(10) NULL,
    INV_ASSIGN_F varchar(10) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(255) NULL,
    MCO_F varchar(10) NULL,
    MCS150_F varchar(10) NULL,
    MFRM_PAY_ID varchar(255) NULL,
    MFRM_UPDT_F varchar(10) NULL,
    MORE_DOC_F varchar(10) NULL,
    NEW_STKR_F varchar(10) NULL,
    OLD_MFRM_PAY_ID varchar(255) NULL,
    OTHER_DOC_F varchar(10) NULL,
    OTHER_STATE_EXP_DT datetime NULL,
    OTHER_STATE_PLATE_NBR varchar(255) NULL,
    OVERRIDE_F varchar(10) NULL,
    REG_EXP_CCYYMM varchar(255) NULL,
    REG_MONTH_Q varchar(255) NULL,
    SAFE_F varchar(10) NULL,
    SALES_TAX_F varchar(10) NULL,
    SHORT_TERM_LEASE_F varchar(10) NULL,
    TFR_180_DAY_F varchar(10) NULL,
    TFR_FROM_AC_NBR int NULL,
    TFR_FROM_FL_CCYY int NULL,
    TFR_FROM_FL_MM int NULL,
    TFR_FROM_FL_NBR int NULL,
    TFR_FROM_SUP_NBR int NULL,
    TFR_PLATE_CCYY varchar(255) NULL,
    TFR_PLATE_NBR varchar(255) NULL,
    TFR_PLATE_TYPE varchar(255) NULL,
    TITLE_F varchar(10) NULL,
    TRL_FEE_INV_DT datetime NULL,
    RALROREL_SPECIAL_TRK_IND varchar(10) NULL,
    VEH_SRVC_TS datetime NULL,
    VEH_USED_F varchar(10) NULL,
    WGT_INCRS_F varchar(10) NULL,
    LESSEE_CUSTOMER varchar(255) NULL,
    LATE_PEN_F varchar(10) NULL,
    LIEN_HOLDER varchar(255) NULL,
    WORKSTATION_ID varchar(255) NULL,
    CNTY_CREDIT_AMT decimal(15,2) NULL,
    HORSE_POWER int NULL,
    LUGGAGE_F varchar(10) NULL,
    VIN_OVERRIDE_F varchar(10) NULL,
    LEASE_TYPE varchar(255) NULL,
    CNTY_PLATE_EXP_DT datetime NULL,
    CNTY_STATE_CREDIT_AMT decimal(15,2) NULL,
    CNTY_STATE_CREDIT_CON_AMT decimal(15,2) NULL,
    CNTY_STATE_AMT decimal(15,2) NULL,
    CNTY_FEE decimal(15,2) NULL,
    CALRARIO_SPTRUCK_F varchar(10) NULL,
    PURCH_DT_WITHIN_SUP_EFF_MMYY varchar(255) NULL,
    REMANUFACTURE_F varchar(10) NULL,
    WGT_GROUP_NBR int NULL,
    CHRG_RPL_VEH_PER_IND varchar(10) NULL,
    STKR_FEE_OVERRIDE_F varchar(10) NULL,
    EXISTING_PLATE_F varchar(10) NULL,
    EXISTING_PLATE_NBR varchar(255) NULL,
    FOR_REPORTING varchar(255) NULL,
    CHNG_SUP_EFF_DT_F varchar(10) NULL,
    OFFICE_ID varchar(255) NULL,
    HVUT_TYPE varchar(255) NULL,
    PLATE_FEE_OVERRIDE_F varchar(10) NULL,
    CAB_CARD_FEE_OVERRIDE_F varchar(10) NULL,
    STKR_ASSIGN_F varchar(10) NULL,
    CNTY_USE_TAX_EXEMPTION_F varchar(10) NULL,
    TAX_ADJ_AMT decimal(15,2) NULL,
    CNTY_CREDIT_CON_AMT decimal(15,2) NULL,
    ORI_VEH_INSP_FEE_AMT decimal(15,2) NULL,
    ORI_VEH_RINS_FEE_AMT decimal(15,2) NULL,
    ORI_VEH_LATE_INSP_FEE_AMT decimal(15,2) NULL,
    VEH_PARKING_FEE_AMT decimal(15,2) NULL,
    VEH_INSP_FEE_AMT decimal(15,2) NULL,
    VEH_RINS_FEE_AMT decimal(15,2) NULL,
    VEH_LATE_INSP_FEE_AMT decimal(15,2) NULL,
    VEH_INSP_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    VEH_RINS_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    VEH_LATE_INSP_FEE_AMT_OVERRIDE_F varchar(10) NULL,
    MLG int NULL,   -- int: the intrastate audit's vehicle grid reads it as one (Field<int>), the DAOs as long
    MLG_TYPE_IND varchar(10) NULL,
    COUNTY_CD varchar(255) NULL,
    HIGHWAY_DIST_CD varchar(255) NULL,
    OPERATION_TYPE_CD varchar(255) NULL,
    ACTUAL_MLG_VERIFIED_F varchar(10) NULL,
    PERMIT_NUMBER varchar(255) NULL,
    PERMIT_CREDIT_AMT decimal(15,2) NULL,
    PERMIT_CREDIT_CON_AMT decimal(15,2) NULL,
    PERMIT_ISSUE_DATE datetime NULL,
    PORT_LOCATION varchar(255) NULL,
    BADGE_NBR varchar(255) NULL,
    SECOND_PLATE_F varchar(10) NULL,
    SECOND_PLATE_FEE_OVERRIDE_F varchar(10) NULL,
    PVT_DEALER_F varchar(10) NULL,
    DEALER_NAME varchar(255) NULL,
    DEALER_PLATE_STATE varchar(255) NULL,
    PURCH_LOC varchar(255) NULL,
    HST_SALES_TYPE_IND varchar(10) NULL,
    HST_NBR int NULL,
    HST_SELL_DEALER_NBR int NULL,
    HST_SELL_DEALER_OVR_NBR int NULL,
    HST_BUYER_DEALER_NBR int NULL,
    HST_BUYER_DEALER_OVR_NBR int NULL,
    HST_EXEMPTION_CD varchar(255) NULL,
    CHRG_RPL_VEH_STKR_IND varchar(10) NULL,
    TAXABLE_M decimal(15,2) NULL,
    CAB_CARD_COMMENT varchar(255) NULL,
    SUP_TYPE_IND varchar(10) NULL,
    PLATE_NBR varchar(255) NULL,
    CAN int NULL,
    UID1 int NULL,
    ORIG_ACCOUNT_NBR int NULL,
    UNIT_NBR varchar(255) NULL,
    PLATE_TYPE_ID varchar(255) NULL,
    EXT_CHKSUM_NBR int NULL,
    EXT_PLATE_TYPE_IND varchar(10) NULL,
    EFFECTIVE_DT datetime NULL,
    FINE_DUE_DT datetime NULL,
    MO_IN_SER_NBR int NULL,
    LIC_ISSUE_DT datetime NULL
);
GO


-- The fleet's distance by jurisdiction (015 MileageDaoSql: the mileage step, its inquiry and view), one row per
-- jurisdiction and supplement; MLG_TYPE_IND the distance type (A actual, E estimated, E2 ...).
CREATE TABLE dbo.MCS_IR_MLG (
    ACCOUNT_NBR int NOT NULL,
    FL_NBR smallint NOT NULL,
    FL_EXP_CCYY smallint NOT NULL,
    FL_EXP_MM smallint NOT NULL,
    JUR varchar(2) NOT NULL,
    MLG bigint NULL,
    MLG_PERCENT decimal(9,5) NULL,
    MLG_PLAN_F varchar(1) NULL,
    MLG_EFF_CCYY smallint NULL,
    MLG_EFF_MM smallint NULL,
    SUP_NBR smallint NOT NULL,
    MLG_TYPE_IND varchar(2) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    OFFICE_ID varchar(10) NULL,
    WORKSTATION_ID varchar(50) NULL
);
GO

-- The distance page's types (MileageController.BindDistanceTypeDdl, DISTTYPE: its Distance Type and each row's type): the codes
-- the mileage checks total (A actual, E estimated, N no distance; names guesses).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('DISTTYPE', 'A', 'ACTUAL', 'REELLE', '2000-01-01', 'SYSTEM'),
('DISTTYPE', 'E', 'ESTIMATED', 'ESTIMEE', '2000-01-01', 'SYSTEM'),
('DISTTYPE', 'N', 'NO DISTANCE', 'AUCUNE DISTANCE', '2000-01-01', 'SYSTEM');
GO

-- The estimated distance chart (015 EstimatedMileageDaoSql: the AVD chart inquiry and the estimates of the mileage step),
-- by base jurisdiction, jurisdiction and effective date.
CREATE TABLE dbo.CD_ESTIMATED_JUR (
    BASE_JUR varchar(2) NOT NULL,
    JUR varchar(2) NOT NULL,
    EFF_DATE datetime NOT NULL,
    COUNTRY_CODE_IND varchar(1) NULL,
    ESTIMATED_MI bigint NULL,
    REN_EST_MI bigint NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    MLG_PERCENT decimal(9,5) NULL
);
GO

-- The fleet's weight groups (015 WeightGroupDaoSql: the weight group pages, the mileage step's check of the fleet's groups),
-- one row per group and supplement; MCS_IR_WGT the group's weight by jurisdiction.
CREATE TABLE dbo.MCS_IR_WGT_GROUP (
    ACCOUNT_NBR int NOT NULL,
    FL_NBR smallint NOT NULL,
    WGT_GROUP_NBR int NOT NULL,
    FL_EXP_CCYY smallint NOT NULL,
    FL_EXP_MM smallint NOT NULL,
    MAX_GROSS_WGT_LBS int NULL,
    OLD_MAX_GROSS_WGT_LBS int NULL,
    MAX_GROSS_WGT_KGS int NULL,
    OLD_MAX_GROSS_WGT_KGS int NULL,
    SUP_NBR smallint NOT NULL,
    WGT_GROUP_TYPE_IND varchar(10) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    OFFICE_ID varchar(10) NULL,
    WORKSTATION_ID varchar(50) NULL
);
GO
CREATE TABLE dbo.MCS_IR_WGT (
    ACCOUNT_NBR int NOT NULL,
    FL_NBR smallint NOT NULL,
    WGT_GROUP_NBR int NOT NULL,
    FL_EXP_CCYY smallint NOT NULL,
    FL_EXP_MM smallint NOT NULL,
    SUP_NBR smallint NOT NULL,
    JUR varchar(2) NOT NULL,
    WGT_LBS int NULL,
    OLD_WGT_LBS int NULL,
    WGT_KGS int NULL,
    OLD_WGT_KGS int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    OFFICE_ID varchar(10) NULL,
    WORKSTATION_ID varchar(50) NULL
);
GO

-- The fleet's vehicles (015 FleetVehicleDaoSql: the add vehicle step, the vehicle list, delete and the fleet's counts),
-- one row per vehicle and sequence in a fleet period; VEH_STATUS_IND A active, D deleted.
CREATE TABLE dbo.MCS_IR_FL_VEH (
    ACCOUNT_NBR int NOT NULL,
    FL_NBR smallint NOT NULL,
    FL_EXP_CCYY smallint NOT NULL,
    FL_EXP_MM smallint NOT NULL,
    VEH_ID int NOT NULL,
    SEQ_NBR int NOT NULL,
    REG_ID int NULL,
    VEH_STATUS_IND varchar(1) NULL,
    VEH_SRVC_TS datetime NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    OFFICE_ID varchar(10) NULL,
    WORKSTATION_ID varchar(50) NULL
);
GO

-- A page's unsaved screen kept for the session (015 TempFormDataDaoSql), one row per ID1: the vehicle page reached by a tab
-- (IrpMainTransTab, e.g. after the Distance tab the vehicle count's message clicks) looks its VEHICLE screen up.
CREATE TABLE dbo.MCS_IR_TEMP_FORM_DATA (
    ACCOUNT_NBR int NOT NULL,
    FL_NBR smallint NOT NULL,
    FL_EXP_CCYY smallint NOT NULL,
    FL_EXP_MM smallint NOT NULL,
    SUP_NBR smallint NOT NULL,
    FORM_NAME varchar(50) NOT NULL,
    ID1 varchar(100) NOT NULL,
    SCREEN_DATA varchar(max) NULL,
    TO_PROG varchar(50) NULL,
    FROM_PROG varchar(50) NULL,
    IRP_FUNCTION varchar(10) NULL,
    IRP_EDIT varchar(10) NULL,
    SUP_DESC varchar(255) NULL,
    SUP_STATUS varchar(10) NULL,
    TRANSACTION_ID bigint NULL,
    SESSION_NBR int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    OFFICE_ID varchar(10) NULL,
    WORKSTATION_ID varchar(50) NULL
);
GO

-- The weight group page's lists (WeightGroupController.FillDropDownList): the group types the code tests (P, T) and the
-- maximum gross weights it names (12000, 80000; the Canadian list's 37000, which the page looks up).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('WGTTYPE', 'P', 'POWER UNIT', 'VEHICULE MOTEUR', '2000-01-01', 'SYSTEM'),
('WGTTYPE', 'T', 'TRAILER', 'REMORQUE', '2000-01-01', 'SYSTEM'),
('MAXGWT', '12000', '12000', '12000', '2000-01-01', 'SYSTEM'),
('MAXGWT', '80000', '80000', '80000', '2000-01-01', 'SYSTEM'),
('CAMAXGWT', '37000', '37000', '37000', '2000-01-01', 'SYSTEM');
GO

-- Each jurisdiction's maximum weight and its effective date (CdJurDaoSql.getJurisDtoByJurisCodeAndEffDate: the weight
-- group step caps each jurisdiction's weight by it and finds no jurisdiction without it). CD_JUR is 01_start.sql's.
UPDATE dbo.CD_JUR SET MAX_WEIGHT = '80000', MAX_WGT_EFF_DT = '2000-01-01' WHERE MAX_WGT_EFF_DT IS NULL;
GO

-- The owner's address of a vehicle's registration (010 McsIrRegOwnerAddrDaoSql: the vehicle step writes it, one row per
-- registration and address type).
CREATE TABLE dbo.MCS_IR_REG_OWNER_ADDR (
    REG_ID int NOT NULL,
    ADDR_TYPE varchar(10) NOT NULL,
    ADDR_LINE1 varchar(100) NULL,
    ADDR_LINE2 varchar(100) NULL,
    CITY varchar(50) NULL,
    CITY_CD varchar(10) NULL,
    CNTY varchar(50) NULL,
    CNTY_CD varchar(10) NULL,
    COUNTRY varchar(10) NULL,
    JUR varchar(2) NULL,
    TOWNSHIP_ID varchar(10) NULL,
    TOWNSHIP_NAME varchar(50) NULL,
    ZIP varchar(10) NULL,
    ZIP_DPBC varchar(10) NULL,
    CITY_LIMIT_F varchar(1) NULL,
    VALID_ADDRESS_IND varchar(10) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    OFFICE_ID varchar(10) NULL,
    WORKSTATION_ID varchar(50) NULL
);
GO

-- The vehicle page's lists (VehicleController.fillDocumentDDl): the body styles of power units and trailers the code
-- filters by (Constants.PowerUnitFleetBodyTypes, TrailerFleetBodyTypes), the fuel types it names, and the sale types it
-- tests (I, taken off the list; N, R, D).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('BDYSTYL', 'BS', 'BUS', 'AUTOBUS', '2000-01-01', 'SYSTEM'),
('BDYSTYL', 'PC', 'PASSENGER CAR', 'VOITURE', '2000-01-01', 'SYSTEM'),
('BDYSTYL', 'TK', 'TRUCK', 'CAMION', '2000-01-01', 'SYSTEM'),
('BDYSTYL', 'TT', 'TRUCK TRACTOR', 'TRACTEUR ROUTIER', '2000-01-01', 'SYSTEM'),
('BDYSTYL', 'ST', 'SEMI-TRAILER', 'SEMI-REMORQUE', '2000-01-01', 'SYSTEM'),
('BDYSTYL', 'TR', 'TRAILER', 'REMORQUE', '2000-01-01', 'SYSTEM'),
('FUELTYPE', 'D', 'DIESEL', 'DIESEL', '2000-01-01', 'SYSTEM'),
('FUELTYPE', 'G', 'GAS', 'ESSENCE', '2000-01-01', 'SYSTEM'),
('HSTSLTYP', 'I', 'I', 'I', '2000-01-01', 'SYSTEM'),
('HSTSLTYP', 'N', 'N', 'N', '2000-01-01', 'SYSTEM'),
('HSTSLTYP', 'R', 'R', 'R', '2000-01-01', 'SYSTEM'),
('HSTSLTYP', 'D', 'D', 'D', '2000-01-01', 'SYSTEM');
GO

-- The vehicle page's colours and makes (VehicleController.fillDocumentDDl, COLOUR and VEHMAKE; the colour O it moves
-- to the end, the make UNK it takes off the list): with none, no vehicle could be given a colour and the step failed.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('COLOUR', 'BK', 'BLACK', 'NOIR', '2000-01-01', 'SYSTEM'),
('COLOUR', 'BL', 'BLUE', 'BLEU', '2000-01-01', 'SYSTEM'),
('COLOUR', 'RD', 'RED', 'ROUGE', '2000-01-01', 'SYSTEM'),
('COLOUR', 'WH', 'WHITE', 'BLANC', '2000-01-01', 'SYSTEM'),
('COLOUR', 'O', 'OTHER', 'AUTRE', '2000-01-01', 'SYSTEM'),
('VEHMAKE', 'FRHT', 'FREIGHTLINER', 'FREIGHTLINER', '2000-01-01', 'SYSTEM'),
('VEHMAKE', 'INTL', 'INTERNATIONAL', 'INTERNATIONAL', '2000-01-01', 'SYSTEM'),
('VEHMAKE', 'KW', 'KENWORTH', 'KENWORTH', '2000-01-01', 'SYSTEM'),
('VEHMAKE', 'UNK', 'UNKNOWN', 'INCONNU', '2000-01-01', 'SYSTEM');
GO

-- Factory prices by body style, model year and axles (015 FactoryPriceDaoSql reads and inserts them; the vehicle step
-- looks the vehicle's up, the fee SQL of 008 joins it).
CREATE TABLE dbo.MCS_IR_FACTORY_PRICE (
    BODY_STYLE varchar(2) NOT NULL,
    VEH_CCYY smallint NOT NULL,
    AXLES smallint NOT NULL,
    FACTORY_M int NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    OFFICE_ID varchar(10) NULL,
    WORKSTATION_ID varchar(50) NULL,
    PRIMARY KEY (BODY_STYLE, VEH_CCYY, AXLES)
);
GO

-- The vehicle and registration ids the vehicle step takes for a new vehicle (015 VehicleDaoSql.getNewVehId,
-- RegistrantDaoSql's SQL_REG_Id: NEXT VALUE FOR each).
CREATE SEQUENCE dbo.SEQ_MCS_IR_VEH__VEH_ID AS int START WITH 1 INCREMENT BY 1;
GO
CREATE SEQUENCE dbo.SEQ_MCS_IR_REG__REG_ID AS int START WITH 1 INCREMENT BY 1;
GO

-- The registration's plate sub type (015 RegistrantDaoSql: the registrant's read and update name it); the vehicle's
-- details opened from the vehicle list read the registration with it.
ALTER TABLE dbo.MCS_IR_REG ADD PLATE_SUB_TYPE varchar(10) NULL;
GO

-- A registration's owner address as an error correction keeps it (010 McsIrCorRegOwnerAddrDaoSql; the vehicle's details
-- read it for the registration shown, with or without a correction).
CREATE TABLE dbo.MCS_IR_COR_REG_OWNER_ADDR (
    COR_UID int NOT NULL,
    REG_ID int NOT NULL,
    ADDR_TYPE varchar(10) NOT NULL,
    ADDR_LINE1 varchar(100) NULL,
    ADDR_LINE2 varchar(100) NULL,
    CITY varchar(50) NULL,
    CITY_CD varchar(10) NULL,
    CNTY varchar(50) NULL,
    CNTY_CD varchar(10) NULL,
    COUNTRY varchar(10) NULL,
    JUR varchar(2) NULL,
    TOWNSHIP_ID varchar(10) NULL,
    TOWNSHIP_NAME varchar(50) NULL,
    ZIP varchar(10) NULL,
    ZIP_DPBC varchar(10) NULL,
    CITY_LIMIT_F varchar(1) NULL,
    VALID_ADDRESS_IND varchar(10) NULL,
    LAST_UPD_TS datetime NULL,
    LAST_UPD_USERID varchar(30) NULL,
    OFFICE_ID varchar(10) NULL,
    WORKSTATION_ID varchar(50) NULL
);
GO

-- The IRP menu's vehicle card (level-3 tab under the side-bar tab IRP, 12): the vehicle search (VehicleController,
-- VEHICLE_INQUIRY), the temporary authority inquiry (TA_INQUIRY), REPLACE PLATE (PageControllerForIRP's RTG: the
-- supplement search, a fleet picked, its replace tag page) and VEHICLE MAINTENANCE (VEHICLE_MAINTENANCE: the vehicles
-- found, a row's vehicle and its registration status); PageControllerForIRP keeps the context for the inquiries' names.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3301, 'VEHICLE INQUIRY', 'Vehicle;displayPage=VEHICLE_INQUIRY', 'N', '2000-01-01', 'SYSTEM'),
(3302, 'TA INQUIRY',      'Vehicle;displayPage=TA_INQUIRY',      'N', '2000-01-01', 'SYSTEM'),
(3303, 'REPLACE PLATE',   'Supplement;displayPage=SupplementSearch', 'N', '2000-01-01', 'SYSTEM'),
(3304, 'VEHICLE MAINTENANCE', 'Vehicle;displayPage=VEHICLE_MAINTENANCE', 'N', '2000-01-01', 'SYSTEM');
GO
-- REPLACE PLATE's supplement type (RTG), which the supplement inquiry, WIP and the cart name (SUPPTYPE).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('SUPPTYPE', 'RTG', 'REPLACE PLATE', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(3300, 'VEHICLE',         3, 12,   7, NULL, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3301, 'VEHICLE INQUIRY', 4, 3300, 1, 3301, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3302, 'TA INQUIRY',      4, 3300, 2, 3302, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3303, 'REPLACE PLATE',   4, 3300, 3, 3303, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(3304, 'VEHICLE MAINTENANCE', 4, 3300, 7, 3304, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 3300 AND 3319;
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 3300 AND 3319;
GO

-- Delete vehicle's plate status of a deleted vehicle (VehicleController bindAllDropdowns, PLATSTAT; the status OTH the
-- validation names asks for a comment).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('PLATSTAT', 'OTH', 'OTHER', 'AUTRE', '2000-01-01', 'SYSTEM');
GO

-- ADD WITH TRANSFER VEHICLE's deletion reason of the vehicle it replaces (VehicleController bindAllDropdowns, PLDLTRSN; the
-- reason OTH the vehicle page's check names).
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('PLDLTRSN', 'OTH', 'OTHER', 'AUTRE', '2000-01-01', 'SYSTEM');
GO

-- Replace plate's reasons (VehicleController ReplacePlateReasonList, PLATDISP): the codes the code names (LILW, its
-- ReasonCodes constant; OTHR, which asks for a comment; RTND, an outside user's reason). The page's list was empty.
INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('PLATDISP', 'LILW', 'LOST, ILLEGIBLE OR WORN', 'PERDUE, ILLISIBLE OU USEE', '2000-01-01', 'SYSTEM'),
('PLATDISP', 'OTHR', 'OTHER', 'AUTRE', '2000-01-01', 'SYSTEM'),
('PLATDISP', 'RTND', 'RETURNED', 'RETOURNEE', '2000-01-01', 'SYSTEM');
GO

-- The weight group inquiries on the IRP menu's vehicle card (WeightGroupController, displayPages WeightGroupInquiry: the
-- fleets' weight groups by account, fleet, expiry year or group; WeightGroupSupplementBaseInquiry: by supplement; nothing
-- else leads to them).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(978, 'WEIGHT GROUP INQUIRY', 'WeightGroup;displayPage=WeightGroupInquiry', 'N', '2000-01-01', 'SYSTEM'),
(979, 'WEIGHT GROUP SUPPLEMENT INQUIRY', 'WeightGroup;displayPage=WeightGroupSupplementBaseInquiry', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(978, 'WEIGHT GROUP INQUIRY', 4, 3300, 4, 978, 'IRP', 'N', '2000-01-01', 'SYSTEM'),
(979, 'WEIGHT GROUP SUPPLEMENT INQUIRY', 4, 3300, 5, 979, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 978, '2000-01-01', 'SYSTEM'), (1, 979, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 978, '2000-01-01', 'SYSTEM'), (1, 979, '2000-01-01', 'SYSTEM');
GO

-- VIN CORRECTION on the IRP menu's vehicle card (PageControllerForIRP's VCV: VehicleController's VIN_CORRECTION_SUPP_SEARCH,
-- a paid supplement picked, its vehicles, a vehicle's new VIN; nothing else leads to it).
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(975, 'VIN CORRECTION', 'Vehicle;displayPage=VIN_CORRECTION_SUPP_SEARCH', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(975, 'VIN CORRECTION', 4, 3300, 6, 975, 'IRP', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 975, '2000-01-01', 'SYSTEM');
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 975, '2000-01-01', 'SYSTEM');
GO
