-- Routing (029 RoutingDataLayerDao, 031 RoutingServiceLayer's DataManager, 034's services): the tables their SQL
-- names, columns as the DAOs read and write them. 029 reads the per-route restriction sets through the GIS
-- connection (GeoDatabaseCELTICGIS) and writes them through MainDatabase; both name this one database here.

-- Restrictions found along one route (ROUTE_UID) and sequence (SEQ_NBR) of a permit.
CREATE TABLE dbo.MCS_PERMIT_LINE_RESTRICTIONS (
    ConStatus varchar(255),
    ContactInfo varchar(255),
    Create_TS datetime,
    Create_UserID varchar(255),
    Description varchar(255),
    Direction varchar(255),
    GVW float,
    Height float,
    HighwayName varchar(255),
    Last_Upd_TS datetime,
    Last_Upd_UserID varchar(255),
    Length float,
    LineName varchar(255),
    ManualReview int,
    OBJECTID int,
    OFFICE_ID varchar(255),
    Reason varchar(255),
    Region varchar(255),
    Restriction_Added int,
    Restriction_Eff_Dt datetime,
    Restriction_Exp_Dt datetime,
    ROUTE_UID int,
    SHAPE int,
    Status varchar(255),
    TotalLanes int,
    Warning int,
    WarningMsg varchar(255),
    Width float,
    SEQ_NBR int
);
GO

CREATE TABLE dbo.MCS_PERMIT_POINT_RESTRICTIONS (
    Constatus varchar(255),
    ContactInfo varchar(255),
    Create_TS datetime,
    Create_UserID varchar(255),
    Description varchar(255),
    Direction varchar(255),
    GVW float,
    Height float,
    HighwayName varchar(255),
    Last_Upd_TS datetime,
    Last_Upd_UserID varchar(255),
    Length float,
    ManualReview int,
    OBJECTID int,
    OFFICE_ID varchar(255),
    Reason varchar(255),
    Region varchar(255),
    Restriction_Added int,
    Restriction_Eff_Dt datetime,
    Restriction_Exp_Dt datetime,
    ROUTE_UID int,
    SHAPE int,
    Status varchar(255),
    TotalLanes int,
    Warning int,
    WarningMsg varchar(255),
    Width float,
    X float,
    Y float,
    SEQ_NBR int
);
GO

CREATE TABLE dbo.MCS_PERMIT_POLY_RESTRICTIONS (
    AreaName varchar(255),
    Constatus int,
    ContactInfo varchar(255),
    Create_TS datetime,
    Create_UserID varchar(255),
    Description varchar(255),
    Direction varchar(255),
    GVW float,
    Height float,
    HighwayName varchar(255),
    Last_Upd_TS datetime,
    Last_Upd_UserID varchar(255),
    Length float,
    ManualReview int,
    OBJECTID int,
    OFFICE_ID varchar(255),
    Reason varchar(255),
    Region varchar(255),
    Restriction_Added int,
    Restriction_Eff_Dt datetime,
    Restriction_Exp_Dt datetime,
    ROUTE_UID int,
    SHAPE int,
    Status varchar(255),
    TotalLanes int,
    Warning int,
    WarningMsg varchar(255),
    Width float,
    SEQ_NBR int
);
GO

CREATE TABLE dbo.MCS_PERMIT_PERMANENT_RESTRICTIONS (
    AT_MEASURE float,
    BMSID varchar(255),
    CLRS_ROUTE_ID varchar(255),
    EFFECTIVE_DATETIME datetime,
    ERRROR_TYPE varchar(255),
    FACILITY_CODE_1 varchar(255),
    FACILITY_CODE_2 varchar(255),
    FACILITY_CODE_3 varchar(255),
    FACILITY_CODE_4 varchar(255),
    FACILITY_CODE_5 varchar(255),
    FACILITY_CODE_6 varchar(255),
    FACILITY_CODE_7 varchar(255),
    FACILITY_CODE_8 varchar(255),
    GEOMETRY_UPDATE_DATETIME datetime,
    HWY_SFFIX varchar(255),
    HWY407_ID varchar(255),
    HWYDISTINTNM float,
    HWYINTNUM int,
    HWYSFFIX varchar(255),
    LANE_DIRECTION_1 varchar(255),
    LANE_DIRECTION_2 varchar(255),
    LANE_DIRECTION_3 varchar(255),
    LANE_DIRECTION_4 varchar(255),
    LANE_DIRECTION_5 varchar(255),
    LANE_DIRECTION_6 varchar(255),
    LANE_DIRECTION_7 varchar(255),
    LANE_DIRECTION_8 varchar(255),
    LANE_HORIZ_CLEARANCE_1 smallint,
    LANE_HORIZ_CLEARANCE_2 smallint,
    LANE_HORIZ_CLEARANCE_3 smallint,
    LANE_HORIZ_CLEARANCE_4 smallint,
    LANE_HORIZ_CLEARANCE_5 smallint,
    LANE_HORIZ_CLEARANCE_6 smallint,
    LANE_HORIZ_CLEARANCE_7 smallint,
    LANE_HORIZ_CLEARANCE_8 smallint,
    LANE_NUMBER_1 int,
    LANE_NUMBER_2 int,
    LANE_NUMBER_3 int,
    LANE_NUMBER_4 int,
    LANE_NUMBER_5 int,
    LANE_NUMBER_6 int,
    LANE_NUMBER_7 int,
    LANE_NUMBER_8 int,
    LANE_TYPE_CODE_1 varchar(255),
    LANE_TYPE_CODE_2 varchar(255),
    LANE_TYPE_CODE_3 varchar(255),
    LANE_TYPE_CODE_4 varchar(255),
    LANE_TYPE_CODE_5 varchar(255),
    LANE_TYPE_CODE_6 varchar(255),
    LANE_TYPE_CODE_7 varchar(255),
    LANE_TYPE_CODE_8 varchar(255),
    LANE_VERT_CLEARANCE_1 smallint,
    LANE_VERT_CLEARANCE_2 smallint,
    LANE_VERT_CLEARANCE_3 smallint,
    LANE_VERT_CLEARANCE_4 smallint,
    LANE_VERT_CLEARANCE_5 smallint,
    LANE_VERT_CLEARANCE_6 smallint,
    LANE_VERT_CLEARANCE_7 smallint,
    LANE_VERT_CLEARANCE_8 smallint,
    LATITUDE_DD float,
    LEVEL_AT_RESTR varchar(255),
    LOAD_CAPACITY_TYPE_1 varchar(255),
    LOAD_CAPACITY_TYPE_2 varchar(255),
    LOAD_CAPACITY_TYPE_3 varchar(255),
    LOAD_LEVEL_1 varchar(255),
    LOAD_LEVEL_2 varchar(255),
    LOAD_LEVEL_3 varchar(255),
    LOCATION_ACCURACY varchar(255),
    LONGITUDE_DD float,
    MAX_LOAD_LEVEL_RESTR_1 int,
    MAX_LOAD_LEVEL_RESTR_2 int,
    MAX_LOAD_LEVEL_RESTR_3 int,
    JALROTOR_AREA varchar(255),
    JALROTOR_REGION varchar(255),
    NUMBER_OF_LANES int,
    OBJECTID int,
    OGF_ID int,
    ORN_ROAD_NET_ELEMENT_ID int,
    OSCLIS_ID varchar(255),
    RESTR_TYPE varchar(255),
    RESTRICTION_TYPE varchar(255),
    ROUTE_UID smallint,
    SECTDSCRPT varchar(255),
    SIGN_ID varchar(255),
    SITE_NUMBER varchar(255),
    SITE_TYPE varchar(255),
    SYSTEM_DATETIME datetime,
    TOTAL_HORIZ_CLEARANCE smallint,
    VERIFICATION_STATUS_DATE datetime,
    VERIFICATION_STATUS_FLG varchar(255),
    SEQ_NBR int
);
GO

CREATE TABLE dbo.MCS_PERMIT_ESCORT_RESTRICTIONS (
    OFFICIAL_STREET_NAME varchar(255),
    CLRS_ROUTE_ID varchar(255),
    CREATE_TS datetime,
    CREATE_USERID varchar(255),
    DIRECTION_OF_TRAFFIC_FLOW varchar(255),
    EFFECTIVE_DATETIME datetime,
    ESCWIDTHREQ float,
    EVENT_ID int,
    FROM_MEASURE smallint,
    LAST_UPD_TS datetime,
    LAST_UPD_USERID varchar(255),
    OBJECTID int,
    OFFICEID varchar(255),
    ORN_ROAD_NET_ELEMENT_ID int,
    ROAD_CLASS varchar(255),
    ROUTE_NAME_1 varchar(255),
    ROUTE_NAME_2 varchar(255),
    ROUTE_NAME_3 varchar(255),
    ROUTE_NAME_4 varchar(255),
    ROUTE_NUMBER_1 varchar(255),
    ROUTE_NUMBER_2 varchar(255),
    ROUTE_NUMBER_3 varchar(255),
    ROUTE_UID int,
    SYSTEM_DATETIME datetime,
    TO_MEASURE smallint,
    SEQ_NBR int
);
GO

CREATE TABLE dbo.MCS_PERMIT_SEASONAL_RESTRICTIONS (
    CLRS_ROUTE_ID varchar(255),
    CREATE_TS datetime,
    CREATE_USERID varchar(255),
    EFFECTIVE_DATETIME datetime,
    EVENT_ID int,
    FROM_MEASURE decimal(18,4),
    GEONAME varchar(255),
    LAST_UPD_TS datetime,
    LAST_UPD_USERID varchar(255),
    LRB varchar(255),
    JALROTOR_AREA varchar(255),
    JALROTOR_REGION varchar(255),
    OBJECTID int,
    OFFICEID varchar(255),
    OFFICIAL_STREET_NAME varchar(255),
    ORN_ROAD_NET_ELEMENT_ID int,
    REDUCED_LOAD_RESTR_ZONE_NAME varchar(255),
    RESTR_LOAD_LOC_DESCR varchar(255),
    ROUTE_UID int,
    SCHEDULE int,
    SEAS_HWY_LOAD_RESTR_TYPE varchar(255),
    SYSTEM_DATETIME datetime,
    TO_MEASURE decimal(18,4),
    SEQ_NBR int
);
GO

-- The GIS layers of temporary restrictions (032 GetUpcomingRestrictionsExpiration reads those expiring on a day).
CREATE TABLE dbo.ON_LINE_RESTRICTION (
    ConStatus varchar(255),
    ContactInfo varchar(255),
    Create_TS datetime,
    Create_UserID varchar(255),
    Description varchar(255),
    Direction varchar(255),
    GVW float,
    Height float,
    HighwayName varchar(255),
    Last_Upd_TS datetime,
    Last_Upd_UserID varchar(255),
    Length float,
    LineName varchar(255),
    ManualReview int,
    OBJECTID int,
    Reason varchar(255),
    Region varchar(255),
    Restriction_Added int,
    Restriction_Eff_Dt datetime,
    Restriction_Exp_Dt datetime,
    SHAPE int,
    Status varchar(255),
    TotalLanes int,
    Warning int,
    WarningMsg varchar(255),
    Width float
);
GO

CREATE TABLE dbo.ON_POINT_RESTRICTION (
    ConStatus varchar(255),
    ContactInfo varchar(255),
    Create_TS datetime,
    Create_UserID varchar(255),
    Description varchar(255),
    Direction varchar(255),
    GVW float,
    Height float,
    HighwayName varchar(255),
    Last_Upd_TS datetime,
    Last_Upd_UserID varchar(255),
    Length float,
    ManualReview int,
    OBJECTID int,
    Reason varchar(255),
    Region varchar(255),
    Restriction_Added int,
    Restriction_Eff_Dt datetime,
    Restriction_Exp_Dt datetime,
    SHAPE int,
    Status varchar(255),
    TotalLanes int,
    Warning int,
    WarningMsg varchar(255),
    Width float,
    X float,
    Y float
);
GO

CREATE TABLE dbo.ON_POLY_RESTRICTION (
    ConStatus int,
    ContactInfo varchar(255),
    Create_TS datetime,
    Create_UserID varchar(255),
    Description varchar(255),
    Direction varchar(255),
    GVW float,
    Height float,
    HighwayName varchar(255),
    Last_Upd_TS datetime,
    Last_Upd_UserID varchar(255),
    Length float,
    Areaname varchar(255),
    ManualReview int,
    OBJECTID int,
    Reason varchar(255),
    Region varchar(255),
    Restriction_Added int,
    Restriction_Eff_Dt datetime,
    Restriction_Exp_Dt datetime,
    SHAPE int,
    Status varchar(255),
    TotalLanes int,
    Warning int,
    WarningMsg varchar(255),
    Width float
);
GO

-- The GIS street network and its intersections (034 RouteService: GetdistinctRoadIds, GetIntersectionJunctionIdList).
-- The map client writes the WHERE clause of GetdistinctRoadIds; it names columns of this layer (guess: the street
-- name and route number, as the intersections layer has them).
CREATE TABLE dbo.ONSTREETNETWORK (
    OBJECTID int,
    ROAD_ID int,
    STREET_NAME varchar(255),
    ROUTE_NUMBER varchar(255)
);
GO

CREATE TABLE dbo.ONINTERSECTIONS (
    OBJECTID int,
    OBJECTID_1 int,
    JUNCTION_ID float,
    JUNCTION_TYPE varchar(255),
    DIRECTION_TXT varchar(255),
    ROAD_CLASS_NBR float,
    Shape int,
    STREET_NAME varchar(255),
    ALT_STREET_NAME varchar(255),
    ALT_STREET_NAME1 varchar(255),
    ALT_STREET_NAME2 varchar(255),
    ALT_STREET_NAME3 varchar(255),
    ALT_STREET_NAME4 varchar(255),
    ALT_STREET_NAME5 varchar(255),
    ALT_STREET_NAME6 varchar(255),
    ALT_STREET_NAME7 varchar(255),
    ALT_STREET_NAME8 varchar(255),
    ROUTE_NUMBER varchar(255),
    ROUTE_NUMBER1 varchar(255),
    ROUTE_NUMBER2 varchar(255)
);
GO

-- The GIS name layers 034's AutoCompleteService lists from (cities, counties, routes).
CREATE TABLE dbo.PellavelCity_PL (
    OBJECTID int,
    Name varchar(255)
);
GO

CREATE TABLE dbo.Pellavel_CountyFC (
    OBJECTID int,
    Name varchar(255)
);
GO

CREATE TABLE dbo.StreetsLayer_CreateRoutes2 (
    OBJECTID int,
    Name varchar(255)
);
GO

-- The routing functions the permit site's menu hands on to RoutingMain (013 PageControllerForAutomatedRouting looks
-- up their page by the function text it receives: "~" + the menu key for the envelope and restriction enquiries),
-- granted to the administrator role as the other areas' functions are.
INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(7000, '~ENVELOPE_DELETE',     '~/AutomatedRouting/DeleteEnvelope.aspx',        'N', '2000-01-01', 'SYSTEM'),
(7001, '~ENVELOPE_INQUIRY',    '~/AutomatedRouting/DeleteEnvelope.aspx',        'N', '2000-01-01', 'SYSTEM'),
(7002, '~RESTRICTION_ENQUIRY', '~/AutomatedRouting/RestrictionManagement.aspx', 'N', '2000-01-01', 'SYSTEM'),
(7003, 'ENVELOPE_CREATE',      '~/AutomatedRouting/Routing.aspx',               'N', '2000-01-01', 'SYSTEM'),
(7004, 'TempRestrictionReport', '~/Restriction/RestrictionReportEnquiry.aspx',  'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_FUNCTION WHERE FUNCTION_ID BETWEEN 7000 AND 7004;
GO
-- The envelope and restriction enquiries on the permit menu (a ROUTING group): 034's pop-up pages (McsPageForPopUps)
-- open only when the session's permit menu lists their page.
INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_DESC, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES
(7000, 'ROUTING',             'ROUTING',             3, 6581, 5, NULL, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(7001, 'ENVELOPE INQUIRY',    'ENVELOPE INQUIRY',    4, 7000, 1, 7001, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(7002, 'ENVELOPE DELETE',     'ENVELOPE DELETE',     4, 7000, 2, 7000, 'O/O', 'N', '2000-01-01', 'SYSTEM'),
(7003, 'RESTRICTION ENQUIRY', 'RESTRICTION ENQUIRY', 4, 7000, 3, 7002, 'O/O', 'N', '2000-01-01', 'SYSTEM');
GO
INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID)
SELECT 1, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.CD_TAB WHERE TAB_ID BETWEEN 7000 AND 7003;
GO

-- The one-time tokens a step hands on to automated routing with (SecurityTokenDaoSql; NEWID() values, status A).
CREATE TABLE coo.MCS_SECURITY_TOKEN (
    TOKEN_ID                VARCHAR(50)    NOT NULL PRIMARY KEY,
    USER_ID                 VARCHAR(30)    NULL,
    TOKEN_STAT_IND          VARCHAR(1)     NULL,
    LAST_UPD_TS             DATETIME       NULL,
    LAST_UPD_USERID         VARCHAR(30)    NULL,
    OFFICE_ID               VARCHAR(10)    NULL
);
GO

-- The single trip's and the project's HTA weight option (CD_PERMIT_DEF property 147, ODOWConstants HTA_WEIGHT_OPTION): OPT-1, its load
-- held to the legal overall dimensions (Config.xml OVERALL_*) when its conditions are drawn up from its route.
INSERT INTO coo.CD_PERMIT_DEF (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROP_ID, DEF_SEQ_NBR, PROP_VAL, LAST_UPD_TS, LAST_UPD_USERID) VALUES
('OH', 'SN01', 1, 147, 1, 'OPT-1', '2000-01-01', 'SYSTEM'),
('OH', 'PR01', 1, 147, 1, 'OPT-1', '2000-01-01', 'SYSTEM');
GO

-- The conditions the single trip's conditions page draws up (McsPermitOdowCondService.executeRuleForDefaultCondSelection
-- reads SN01's links, definition sequence 1, with their catalogue rows): a standard condition, which every single trip
-- carries (category S), and a non-standard one the clerk may add (category N, off until chosen). No rule set (0): the
-- agency's rule sets are its own data. Texts: guess, of the kind a permit prints.
INSERT INTO coo.MCS_PERMIT_CONDITIONS (COND_ID, COND_VERSION, EN_TEXT, FR_TEXT, NOTES, STATUS, CATEGORY, VARIABLE_F, REFER_COND_F, PRISM_COND_ID, CND_CATEGORY, MANUAL_EDIT, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID) VALUES
(1, 1, 'TRAVEL IS PERMITTED ONLY ON THE ROUTE SHOWN ON THIS PERMIT.', 'LE DEPLACEMENT N''EST PERMIS QUE SUR L''ITINERAIRE INDIQUE SUR CE PERMIS.', '', 'A', 'S', 'N', 'N', 'ROUTE', 'GENERAL', 'N', '2000-01-01', 'SYSTEM', 'HQ'),
(2, 1, 'A PILOT VEHICLE SHALL ACCOMPANY THE LOAD.', 'UN VEHICULE PILOTE DOIT ACCOMPAGNER LE CHARGEMENT.', '', 'A', 'N', 'N', 'N', 'PILOT', 'ESCORT', 'N', '2000-01-01', 'SYSTEM', 'HQ');
GO
INSERT INTO coo.MCS_PERMIT_COND_LNK_DEF (COND_ID, COND_VERSION, PERMIT_CD, PERMIT_SEQ_NBR, RULESET_ID, RULESET_VERSION, ORDER_NBR, STATUS, ALWAYS_INC, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID) VALUES
(1, 1, 'SN01', 1, 0, 0, 1, 'A', 'Y', '2000-01-01', 'SYSTEM', 'HQ'),
(2, 1, 'SN01', 1, 0, 0, 2, 'A', 'N', '2000-01-01', 'SYSTEM', 'HQ');
GO
