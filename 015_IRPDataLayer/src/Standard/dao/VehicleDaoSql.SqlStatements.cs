using System;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;


namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {
        /// <summary>
        /// This variable holds the query to insert the Vehicle details.
        /// </summary>
        private static String SQL_INS_VEH_TBL = " INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_VEH(                 \r\n" +
                        "                        VEH_ID,                                                                        \r\n" +
                        "                        VIN_ID,                                                                        \r\n" +
                        "                        SEQ_NBR,                                                                       \r\n" +
                        "                        MODEL_CCYY,                                                                    \r\n" +
                        "                        AXLES,                                                                         \r\n" +
                        "                        COMBINED_AXLES,                                                                \r\n" +
                        "                        SEATS,                                                                         \r\n" +
                        "                        UNLADEN_WGT,                                                                   \r\n" +
                        "                        COLOR,                                                                         \r\n" +
                        "                        MODEL_MAKE_IND,                                                                \r\n" +
                        "                        FUEL_TYPE_IND,                                                                 \r\n" +
                        "                        BODY_STYLE_IND,                                                                \r\n" +
                        "                        VEH_SRVC_TS,                                                                   \r\n" +
                        "                        LAST_UPD_TS,                                                                   \r\n" +
                        "                        LAST_UPD_USERID,                                                               \r\n" +
                        "                        SHARED_F,                                                                      \r\n" +
                        "                        PHX_VEH_ID,\r\n" +
                        "                        CYLINDERS_N,\r\n" +
                        "                        MODEL_MAKE_OTHER_DESC,\r\n" +
                        "                        LCS_VEHICLE_STATUS,\r\n" +
                        "                        MODEL_MODEL_IND,\r\n" +
                        "                        OFFICE_ID, \r\n" +
                        "                        LCS_BODY_TYPE,\r\n" +
                        "                        NADA_IND,\r\n" +
                        "                        WHEELBASE,WORKSTATION_ID,\r\n" +
                        "                        LCS_VEHICLE_BRAND)                                                                    \r\n" +
                        "         VALUES( @VEH_ID_IN,\r\n" +
						"				@VIN_ID_IN,\r\n" +
						"				@SEQ_NBR_IN,\r\n" +
						"				@MODEL_CCYY_IN,\r\n" +
						"				@AXLES_IN,\r\n" +
						"				@COMBINED_AXLES_IN,\r\n" +
						"				@SEATS_IN,\r\n" +
						"				@UNLADEN_WGT_IN,\r\n" +
						"				@COLOR_IN,\r\n" +
						"				@MODEL_MAKE_IND_IN,\r\n" +
						"				@FUEL_TYPE_IND_IN,\r\n" +
						"				@BODY_STYLE_IND_IN,\r\n" +
						"				@VEH_SRVC_TS_IN,\r\n" +
						"				@LAST_UPD_TS_IN,\r\n" +
						"				@LAST_UPD_USERID_IN,\r\n" +
						"				@SHARED_F_IN,\r\n" +
						"				@PHX_VEH_ID_IN,\r\n" +
						"				@CYLINDERS_N_IN,\r\n" +
						"				@MODEL_MAKE_OTHER_DESC_IN,\r\n" +
						"				@LCS_VEHICLE_STATUS_IN,\r\n" +
						"				@MODEL_MODEL_IND_IN,\r\n" +
						"				@OFFICE_ID_IN,\r\n" +
						"				@LCS_BODY_TYPE_IN,\r\n" +
						"				@NADA_IND,\r\n" +
						"				@WHEELBASE, @WORKSTATION_ID,\r\n" +
						"                @LCS_VEHICLE_BRAND)";

        /// <summary>
        /// This variable holds the query to maximum sequence number in Vehicle details.
        /// </summary>
        private static String MAX_SEQ_IN_VEH = " SELECT     MAX(SEQ_NBR) AS SEQ_NBR                       \r\n" +
                                                "                                                FROM                                                       \r\n" +
                                                "                                                  " + SCHEMA_TRANS + ".MCS_IR_VEH                               \r\n" +
                                                "                                                WHERE      VEH_ID = @VEH_ID_IN";
        /// <summary>
        /// This variable holds the query to select the Vehicle Id for vehicle details.
        /// </summary>
        private static String SQL_VEH_Id = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_VEH__VEH_ID AS seq";


        /// <summary>
        /// This variable holds the query to select the  vehicle detail.
        /// </summary>
        private static String SQL_VEHICLE_DETAIL_RWC = " SELECT \r\n" +
        "        B.*                                                                                 \r\n" +
        "         FROM          " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A,                                               \r\n" +
        "                       " + SCHEMA_TRANS + ".MCS_IR_VEH B                                                     \r\n" +
        "         WHERE                                                                                        \r\n" +
        "                       A.VEH_ID = B.VEH_ID                                                            \r\n" +
        "         AND           A.SEQ_NBR =  B.SEQ_NBR                                                         \r\n" +
        "         AND           A.ACCOUNT_NBR = @ACCOUNT_NBR_IN                                                 \r\n" +
        "         AND           A.FL_NBR = @FL_NBR_IN                                                           \r\n" +
        "         AND           A.FL_EXP_CCYY = @FL_EXP_CCYY_IN                                                 \r\n" +
        "         AND           A.FL_EXP_MM = @FL_EXP_MM_IN                                                     \r\n" +
        "         AND           A.SUP_NBR = @SUP_NBR_IN                                                         \r\n" +
        "         AND           A.VEH_ID = @VEH_ID_IN                                                           \r\n" +
        "         AND           A.SRVC_TYPE_IND != 'RWC'";

        /// <summary>
        /// This variable holds the query to select the vehicle detail.
        /// </summary>
        private static String SQL_VEH_DETAILS = "SELECT \r\n" +
            "            A.*     \r\n" +
            "                FROM      " + SCHEMA_TRANS + ".MCS_IR_VEH A             \r\n" +
            "                WHERE     A.VIN_ID = @VIN_ID_IN    \r\n" +
            "                 AND       A.SEQ_NBR =                            \r\n" +
            "                (SELECT    MAX(B.SEQ_NBR)                         \r\n" +
            "                 FROM      " + SCHEMA_TRANS + ".MCS_IR_VEH B             \r\n" +
            "                 WHERE     B.VIN_ID = A.VIN_ID)";

        /// <summary>
        /// This variable holds the query to select the vehicle detail.
        /// </summary>
        private static String SQL_VEH_ALL_DETAILS = " SELECT A.*                                            \r\n" +
                        "                 FROM      " + SCHEMA_TRANS + ".MCS_IR_VEH A                    \r\n" +
                        "                 WHERE     A.VEH_ID = @VEH_ID_IN                          \r\n" +
                        "                 AND       A.SEQ_NBR =                                    \r\n" +
                        "                (SELECT    MAX(B.SEQ_NBR)                                 \r\n" +
                        "                 FROM      " + SCHEMA_TRANS + ".MCS_IR_VEH B                    \r\n" +
                        "                 WHERE     B.VEH_ID = A.VEH_ID)";
        /// <summary>
        /// This variable holds the query to delete the vehicle detail.
        /// </summary>
        private static String DEL_VEH_FOR = " DELETE                                             \r\n" +
                        "                 FROM      " + SCHEMA_TRANS + ".MCS_IR_VEH                  \r\n" +
                        "                 WHERE     VEH_ID = @VEH_ID_IN                        \r\n" +
                        "                 AND       SEQ_NBR = @SEQ_NBR_IN";

        /// <summary>
        /// This variable holds the query to update vehicle details.
        /// </summary>		
        private static String UPDATE_VEH_TBL = "UPDATE " + SCHEMA_TRANS + ".MCS_IR_VEH SET \r\n" +
                                                     "MODEL_CCYY = @MODEL_CCYY_IN , \r\n" +
                                                     "AXLES = @AXLES_IN ,\r\n" +
                                                     "COMBINED_AXLES = @COMBINED_AXLES_IN, \r\n" +
                                                     "SEATS = @SEATS_IN, \r\n" +
                                                     "UNLADEN_WGT = @UNLADEN_WGT_IN, \r\n" +
                                                     "COLOR = @COLOR_IN, \r\n" +
                                                     "MODEL_MAKE_IND = @MODEL_MAKE_IND_IN, \r\n" +
                                                     "FUEL_TYPE_IND = @FUEL_TYPE_IND_IN, \r\n" +
                                                     "BODY_STYLE_IND = @BODY_STYLE_IND_IN, \r\n" +
                                                     "VEH_SRVC_TS = @VEH_SRVC_TS_IN, \r\n" +
                                                     "LAST_UPD_TS = @LAST_UPD_TS_IN, \r\n" +
                                                     "LAST_UPD_USERID = @LAST_UPD_USERID_IN, \r\n" +
                                                     "SHARED_F = @SHARED_F_IN, \r\n" +
                                                     "PHX_VEH_ID= @PHX_VEH_ID_IN,\r\n" +
                                                     "LCS_BODY_TYPE= @LCS_BODY_TYPE_IN,\r\n" +
                                                     "MODEL_MAKE_OTHER_DESC= @MODEL_MAKE_OTHER_DESC_IN,\r\n" +
                                                     "LCS_VEHICLE_STATUS= @LCS_VEHICLE_STATUS_IN,\r\n" +
                                                     "CYLINDERS_N= @CYLINDERS_N_IN,\r\n" +
                                                     "OFFICE_ID= @OFFICE_ID_IN,\r\n" +
                                                     "NADA_IND= @NADA_IND,\r\n" +
                                                     "WHEELBASE= @WHEELBASE,\r\n" +
                                                     "MODEL_MODEL_IND= @MODEL_MODEL_IND_IN,WORKSTATION_ID= @WORKSTATION_ID,\r\n" +
                                                     "LCS_VEHICLE_BRAND=@LCS_VEHICLE_BRAND\r\n" +
                                                     "WHERE  \r\n" +
                                                     "VEH_ID = @VEH_ID_IN AND \r\n" +
                                                     "VIN_ID = @VIN_ID_IN AND  \r\n" +
                                                     "SEQ_NBR = @SEQ_NBR_IN ";
        /// <summary>
        /// This variable holds the query to select the vehicle detail.
        /// </summary>
        private static String SQL_VEHICLE_DETAIL = " SELECT *                           \r\n" +
                "                FROM " + SCHEMA_TRANS + ".MCS_IR_VEH    \r\n" +
                "                WHERE      VEH_ID = @VEH_ID_IN        \r\n" +
                "                AND        SEQ_NBR = @SEQ_NBR_IN";

        /// <summary>
        /// This variable holds the query to fetch the vehicle details of a supplement using account, fleet and supplement numbers as input.
        /// </summary>
        private static String FETCH_VIN_ID = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_VEH A," + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B \r\n" +
                                "                                WHERE B.ACCOUNT_NBR = @ACCOUNT_NBR \r\n" +
                                "                                AND B.FL_NBR = @FL_NBR \r\n" +
                                "                                AND B.FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
                                "                                AND B.FL_EXP_MM = @FL_EXP_MM \r\n" +
                                "                                AND B.SUP_NBR = @SUP_NBR \r\n" +
								"								AND A.VEH_ID = B.VEH_ID \r\n" +
								"								AND A.SEQ_NBR = B.SEQ_NBR";

        /// <summary>
        /// This variable used to holds the select query to get vehicle details by using vehicle id.
        /// </summary>
        private static String SQL_VEH_ALL_DETAILS_FOR_AUDIT_REPORT = "SELECT *                                 \r\n" +
                        "                        FROM          " + SCHEMA_TRANS + ".MCS_IR_VEH                          \r\n" +
                        "                        WHERE         VEH_ID = @VEH_ID                                   \r\n" +
                        "                        AND           SEQ_NBR =                                          \r\n" +
                        "                        ( SELECT      MAX(SEQ_NBR)                                       \r\n" +
                        "                        FROM          " + SCHEMA_TRANS + ".MCS_IR_VEH                          \r\n" +
                        "                        WHERE         VEH_ID = @VEH_ID)";

        /// <summary>
        /// This variable used to holds the select query to get the active vehicle details based on account number.
        /// </summary>
        private static String SQL_FETCH_FEIN_DATA = " SELECT V.VIN_ID,V.MODEL_CCYY,V.MODEL_MAKE_IND,V.BODY_STYLE_IND, \r\n" +
               "V.UNLADEN_WGT,R.PLATE_NBR,R.TITLE_NBR,R.USDOT_NBR,R.UNIT_NBR,R.STKR_NBR,R.TITLE_JUR ,FV.ACCOUNT_NBR, \r\n" +
               "FV.VEH_STATUS_IND,FV.FL_EXP_CCYY\r\n" +
               "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH V ," + SCHEMA_TRANS + ".MCS_IR_REG R ," + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV \r\n" +
               "WHERE R.REG_ID = FV.REG_ID \r\n" +
               "AND V.SEQ_NBR = FV.SEQ_NBR \r\n" +
               "AND FV.VEH_ID = V.VEH_ID \r\n" +
               "AND FV.VEH_STATUS_IND = 'A'\r\n" +
               "AND FV.ACCOUNT_NBR = @ACCOUNT_NBR";
        /// <summary>
        /// This variable used to holds the select query to get the Vehicle details based Plate number.
        /// </summary>
        private static String SQL_FETCH_PLATE_DATA = " SELECT V.VIN_ID,V.MODEL_CCYY,V.MODEL_MAKE_IND,              \r\n" +
                     "V.BODY_STYLE_IND, V.UNLADEN_WGT,R.PLATE_NBR,R.UNIT_NBR,R.STKR_NBR,FV.ACCOUNT_NBR,           \r\n" +
                     "FV.VEH_STATUS_IND,FV.FL_EXP_CCYY,FV.FL_NBR,FV.FL_EXP_MM,R.REG_STATUS_CD                     \r\n" +
                "FROM    " + SCHEMA_TRANS + ".MCS_IR_VEH V,                                                             \r\n" +
                        "       " + SCHEMA_TRANS + ".MCS_IR_REG R ,                                                            \r\n" +
                        "       " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV                                                          \r\n" +
                "WHERE       R.VEH_ID = FV.VEH_ID                                                                 \r\n" +
                "AND         R.REG_ID = FV.REG_ID                                                                 \r\n" +
                "AND         V.SEQ_NBR = FV.SEQ_NBR                                                               \r\n" +
                "AND         FV.VEH_ID = V.VEH_ID                                                                 \r\n" +
                "AND         R.REG_ID = (SELECT MAX(C.REG_ID)                                                     \r\n" +
                "FROM    " + SCHEMA_TRANS + ".MCS_IR_REG C,                                                             \r\n" +
                        "       " + SCHEMA_TRANS + ".MCS_IR_FL_VEH D                                                           \r\n" +
                "WHERE       C.REG_ID = D.REG_ID                                                                  \r\n" +
                "AND         C.PLATE_NBR = @PLATE_NBR AND         D.FL_EXP_CCYY =                                                                      \r\n" +
                "(SELECT     MAX(B.FL_EXP_CCYY)                                                                   \r\n" +
                "FROM    " + SCHEMA_TRANS + ".MCS_IR_REG A ,                                                            \r\n" +
                        "       " + SCHEMA_TRANS + ".MCS_IR_FL_VEH B                                                           \r\n" +
                "WHERE       A.REG_ID = B.REG_ID                                                                  \r\n" +
                "AND         A.PLATE_NBR = @PLATE_NBR))";

        /// <summary>
        /// This variable used to holds the select query to get the Vehicle details based temporary authorization number.
        /// </summary>
        public static String SQL_FETCH_TANO_DATA = " SELECT V.VIN_ID,V.MODEL_CCYY,V.MODEL_MAKE_IND,V.BODY_STYLE_IND,\r\n" +
               "V.UNLADEN_WGT,R.PLATE_NBR,R.UNIT_NBR,R.STKR_NBR,FV.ACCOUNT_NBR,                            \r\n" +
               "FV.VEH_STATUS_IND,FV.FL_EXP_CCYY,FV.FL_NBR,FV.FL_EXP_MM,R.REG_STATUS_CD                    \r\n" +
               "FROM        " + SCHEMA_TRANS + ".MCS_IR_VEH V,                                                   \r\n" +
                           "       " + SCHEMA_TRANS + ".MCS_IR_REG R ,                                                  \r\n" +
                           "       " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV                                                \r\n" +
               "WHERE       V.VEH_ID = FV.VEH_ID AND                                                       \r\n" +
                           "V.SEQ_NBR = FV.SEQ_NBR AND                                                     \r\n" +
                           "FV.REG_ID = R.REG_ID AND                                                       \r\n" +
                           "R.TMP_AUTH_NBR = @TMP_AUTH_NBR AND                                             \r\n" +
                           "FV.FL_EXP_CCYY =(SELECT MAX(FL_EXP_CCYY) FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH\r\n" +
               "WHERE       REG_ID = FV.REG_ID)                                                            \r\n" +
               "ORDER BY    FV.LAST_UPD_TS DESC";

        /// <summary>
        /// This variable used to holds the first part of the select query to get the prorate vehicle details based on VIN.
        /// </summary>
        private static String SQL_PRORATE_GET_VEH_DET1 = "SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.SUP_NBR,    \r\n" +
                           "A.VEH_ID,B.VEH_STATUS_IND,B.REG_ID,B.SEQ_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_FL_VEH B                                                          \r\n" +
               "WHERE       A.VEH_ID IN                                                                             \r\n" +
               "(SELECT     VEH_ID FROM  " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE trim(VIN_ID)=trim( @VIN_ID))";

        /// <summary>
        /// This variable used to holds the expiration year condition of the select query to get the prorate vehicle details based on VIN.
        /// </summary>
        private static String SQL_PRORATE_GET_VEH_DET2 = "AND A.FL_EXP_CCYY=(SELECT MAX(FV.FL_EXP_CCYY )       \r\n" +
        "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV, MCS_IR_VEH_SUP VS, MCS_IR_SUP S WHERE                              \r\n" +
                                "FV.VEH_ID IN                                                                 \r\n" +
            "(SELECT             VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH  WHERE trim(VIN_ID)= trim( @VIN_ID) )                \r\n" +
            "AND                 FV.ACCOUNT_NBR=VS.ACCOUNT_NBR AND                                            \r\n" +
                                "FV.FL_NBR=VS.FL_NBR AND FV.FL_EXP_CCYY=VS.FL_EXP_CCYY                        \r\n" +
            "AND                 FV.VEH_ID=VS.VEH_ID AND FV.SEQ_NBR=VS.SEQ_NBR AND                            \r\n" +
                                "FV.ACCOUNT_NBR=S.ACCOUNT_NBR AND FV.FL_NBR=S.FL_NBR                          \r\n" +
            "AND                 FV.FL_EXP_CCYY=S.FL_EXP_CCYY AND VS.SUP_NBR=S.SUP_NBR AND                    \r\n" +
                                "S.SUP_STAT_IND IN ('P','C','R'))";
        /// <summary>
        /// This variable used to holds the supplement condition of the select query to get the prorate vehicle details based on VIN.
        /// </summary>
        private static String SQL_PRORATE_GET_VEH_DET3 = "AND A.ACCOUNT_NBR = B.ACCOUNT_NBR\r\n" +
                                                        "AND A.FL_NBR = B.FL_NBR\r\n" +
                                                        "AND A.FL_EXP_CCYY = B.FL_EXP_CCYY\r\n" +
                                                        "AND A.VEH_ID=B.VEH_ID\r\n\r\n" +
                                                        "AND A.SUP_NBR = (SELECT MAX(C.SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP C," + SCHEMA_TRANS + ".MCS_IR_SUP D\r\n" +
                                                         "WHERE\r\n" +
                                                        "C.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n" +
                                                        "AND C.FL_NBR = A.FL_NBR\r\n" +
                                                        "AND C.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
                                                        "AND C.ACCOUNT_NBR = D.ACCOUNT_NBR\r\n" +
                                                        "AND C.FL_NBR = D.FL_NBR\r\n" +
                                                        "AND C.FL_EXP_CCYY = D.FL_EXP_CCYY\r\n" +
                                                        "AND C.SUP_NBR=D.SUP_NBR\r\n" +
                                                        "AND C.VEH_ID = A.VEH_ID\r\n" +
                                                         "AND D.SUP_STAT_IND IN ('P', 'C', 'R') )";

        /// <summary>
        /// This variable used to holds the select query to get the  Vehicle details based on Vehicle Id.
        /// </summary>
        private static String SQL_VEHICLE_DETAIL_PROOFOFPRORATE = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_VEH                          \r\n" +
                                        "WHERE \r\n" +
                                      "VEH_ID = @VEH_ID_IN                                \r\n" +
             "AND                      SEQ_NBR = @SEQ_NBR_IN";

        /// <summary>
        /// This variable used to holds the select query to get the Power Unit vehicle details.
        /// </summary>
        private static String SQL_VEHICLE_DETAIL_FOR_POWERUNITS = " SELECT*                 \r\n" +
                       "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH                            \r\n" +
                                    "WHERE VEH_ID = @VEH_ID_IN                                  \r\n" +
                                    "AND SEQ_NBR = @SEQ_NBR_IN                                \r\n" +
                                    "AND BODY_STYLE_IND in ('TT','TR','TK', 'MT','BS','PS','WR')";

        /// <summary>
        /// This variable used to holds the select query to get the Vehicle Count.
        /// </summary>
        private static String SQL_VEHICLE_COUNT = " SELECT COUNT(*) AS NO_OF_VEH \r\n" +
              "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_REG B \r\n" +
              "WHERE A.ACCOUNT_NBR= @ACCOUNT_NBR AND A.FL_NBR= @FL_NBR AND A.FL_EXP_CCYY= @FL_EXP_CCYY AND A.FL_EXP_MM= @FL_EXP_MM \r\n" +
                 "AND A.REG_ID=B.REG_ID  AND A.VEH_STATUS_IND='A' AND B.WGT_GROUP_NBR= @WGT_GROUP_NBR ";
        /// <summary>
        /// This variable used to holds the select query to get the Vehicle Count for company with same weight group.
        /// </summary>
        private static String SQL_VEHICLE_COUNT_YEAR = " SELECT COUNT(*) AS NO_OF_VEH \r\n" +
              "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_REG B \r\n" +
              "WHERE A.ACCOUNT_NBR= @ACCOUNT_NBR AND A.FL_NBR= @FL_NBR\r\n" +
                 "AND A.REG_ID=B.REG_ID  AND A.VEH_STATUS_IND='A' AND B.WGT_GROUP_NBR= @WGT_GROUP_NBR\r\n" +
                 "AND A.FL_EXP_CCYY=(SELECT MAX(C.FL_EXP_CCYY) from " + SCHEMA_TRANS + ".MCS_IR_FL_VEH C, " + SCHEMA_TRANS + ".MCS_IR_REG D\r\n" +
                    "WHERE C.REG_ID=D.REG_ID AND C.ACCOUNT_NBR=A.ACCOUNT_NBR AND C.FL_NBR=A.FL_NBR AND D.WGT_GROUP_NBR=B.WGT_GROUP_NBR)";

        #region REPORT
        /// <summary>
        /// This variable used for holds the query to get data and  title status report.
        /// </summary>
        private static String GET_DATA_TITLE_STATUS_REPORT = "SELECT A.VIN_ID,\r\n" +
          "  C.PLATE_NBR,\r\n" +
          "  C.TITLE_NBR,\r\n" +
          "  B.ACCOUNT_NBR,\r\n" +
          "  B.FL_NBR,\r\n" +
          "  B.FL_EXP_CCYY,\r\n" +
          "  B.FL_EXP_MM,\r\n" +
          "  C.UNIT_NBR\r\n" +
          "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH A, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C\r\n" +
          "WHERE A.VEH_ID   =B.VEH_ID\r\n" +
          "AND B.REG_ID     =C.REG_ID\r\n" +
          "AND B.FL_EXP_CCYY=C.FL_EXP_CCYY\r\n" +
          "AND C.FL_EXP_CCYY= @YEAR";
        /// <summary>
        /// This variable used to holds the query to count the supplement fees of a fee type paid in an office within a period.
        /// </summary>
        private static String SQL_TOTAL_VEH = "SELECT Count(*) as Total\r\n" +
                                                "FROM   " + SCHEMA_TRANS + ".MCS_IR_SUP_FEE SF,\r\n" +
                                                       "       " + SCHEMA_TRANS + ".MCS_IR_SUP S\r\n" +
                                                "WHERE  S.ACCOUNT_NBR = SF.ACCOUNT_NBR\r\n" +
                                                       "AND S.FL_NBR = SF.FL_NBR\r\n" +
                                                       "AND S.FL_EXP_CCYY = SF.FL_EXP_CCYY\r\n" +
                                                       "AND S.FL_EXP_MM = SF.FL_EXP_MM\r\n" +
                                                       "AND S.SUP_NBR = SF.SUP_NBR\r\n" +
                                                       "AND SF.ADM_FEE_TYPE = @FeesType\r\n" +
                                                       "AND S.SUP_STAT_IND IN ( 'P', 'C', 'R' )\r\n" +
                                                       "AND S.PAYMENT_DT >= @StartDate\r\n" +
                                                       "AND S.PAYMENT_DT < @EndDate\r\n" +
                                                       "AND S.OFFICE_ID = @OfficeID \r\n" +
                                                "";
        /// <summary>
        /// This variable used to holds the query to get the total fee amount based on fee type.
        /// </summary>
        private static String SQL_TOTAL_VEHFEES_FEESTYPE = "SELECT Sum(SF.ADM_FEE_M) AS Total\r\n" +
                                                             "FROM   " + SCHEMA_TRANS + ".MCS_IR_SUP_FEE SF,\r\n" +
                                                                    "       " + SCHEMA_TRANS + ".MCS_IR_SUP S\r\n" +
                                                             "WHERE  S.ACCOUNT_NBR = SF.ACCOUNT_NBR\r\n" +
                                                                    "AND S.FL_NBR = SF.FL_NBR\r\n" +
                                                                    "AND S.FL_EXP_CCYY = SF.FL_EXP_CCYY\r\n" +
                                                                    "AND S.FL_EXP_MM = SF.FL_EXP_MM\r\n" +
                                                                    "AND S.SUP_NBR = SF.SUP_NBR\r\n" +
                                                                    "AND SF.ADM_FEE_TYPE = @FeesType\r\n" +
                                                                    "AND S.SUP_STAT_IND IN ( 'P', 'C', 'R' )\r\n" +
                                                                    "AND S.PAYMENT_DT >= @StartDate\r\n" +
                                                                    "AND S.PAYMENT_DT < @EndDate\r\n" +
                                                                    "AND S.OFFICE_ID = @OfficeID \r\n" +
                                                             "";
        /// <summary>
        /// This variable used to holds the query to get the total Vehicles for County.
        /// </summary>
        private static String SQL_COUNTY_AMT_VEHICLES = "SELECT C.CNTY_NAME         CountyName,\r\n" +
                     "Sum(VehCount)       NoOfVehicles,\r\n" +
                     "Sum(D.ADM_FEE_M) CountyFee\r\n" +
              "FROM " + SCHEMA_TRANS + ".MCS_IR_SUP_FEE D,\r\n" +
                     "" + SCHEMA_TRANS + ".MCS_IR_SUP S,\r\n" +
                     "(SELECT Count(Veh_ID) AS VEHCOUNT,\r\n" +
                             "ACCOUNT_NBR,\r\n" +
                             "FL_NBR,\r\n" +
                             "FL_EXP_MM,\r\n" +
                             "FL_EXP_CCYY,\r\n" +
                             "SUP_NBR\r\n" +
                      "FROM   MCS_IR_VEH_SUP\r\n" +
                      "WHERE CNTY_USE_TAX_EXEMPTION_F = 'N'\r\n" +
                      "GROUP  BY ACCOUNT_NBR,\r\n" +
                                "FL_NBR,\r\n" +
                                "FL_EXP_MM,\r\n" +
                                "FL_EXP_CCYY,\r\n" +
                                "SUP_NBR) VS,\r\n" +
                     "" + SCHEMA_CD + ".CD_COUNTY C\r\n" +
              "WHERE  D.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
                     "AND D.FL_NBR = S.FL_NBR\r\n" +
                     "AND D.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n" +
                     "AND D.FL_EXP_MM=S.FL_EXP_MM\r\n" +
                     "AND D.SUP_NBR=S.SUP_NBR\r\n" +
                     "{0}\r\n" +
                     "AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
                     "AND VS.FL_NBR = S.FL_NBR\r\n" +
                     "AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n" +
                     "AND VS.FL_EXP_MM = S.FL_EXP_MM\r\n" +
                     "AND VS.SUP_NBR = S.SUP_NBR\r\n" +
                     "AND C.HUT_CNTY_CD = Substring(D.ADM_FEE_TYPE, 4, 3)\r\n" +
                     "AND S.PAYMENT_DT >= @FromDate\r\n" +
                     "AND S.PAYMENT_DT < @ToDate\r\n" +
              "GROUP  BY C.CNTY_NAME \r\n" +
              "";
        /// <summary>
        /// This variable used to holds the query to get the county use tax report.
        /// </summary>
        private static String SQL_COUNTY_USE_TAX = "SELECT CNTY_NAME,\r\n" +
                                                            "Count(ADM_FEE_TYPE) NoOfItems,\r\n" +
                                                            "Sum(S.ADM_FEE_M)    AMOUNT,\r\n" +
                                                            "CNTY_ABBR\r\n" +
                                                     "FROM   " + SCHEMA_TRANS + ".MCS_IR_SUP_FEE S,\r\n" +
                                                            "" + SCHEMA_CD + ".CD_COUNTY\r\n" +
                                                     "WHERE  ADM_FEE_TYPE LIKE 'HUT%'\r\n" +
                                                            "AND S.LAST_UPD_TS >= @FROMDATE\r\n" +
                                                            "AND S.LAST_UPD_TS < @TODATE\r\n" +
                                                            "AND HUT_CNTY_CD = Substring(S.ADM_FEE_TYPE, 4, 4)\r\n" +
                                                     "GROUP  BY CNTY_ABBR,\r\n" +
                                                               "CNTY_NAME \r\n" +
                                                     "";


        #endregion REPORT
        /// <summary>
        /// This variable used to holds the query to get the unladen weight.
        /// </summary>
        private static String GET_UNLADEN_WEIGHT = "SELECT *\r\n" +
                "FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n" +
                       "       " + SCHEMA_TRANS + ".MCS_IR_REG R,\r\n" +
                       "       " + SCHEMA_TRANS + ".MCS_IR_VEH V\r\n" +
                "WHERE  VS.REG_ID = R.REG_ID\r\n" +
                       "AND VS.VEH_ID = V.VEH_ID\r\n" +
                       "AND VS.SEQ_NBR = V.SEQ_NBR\r\n" +
                       "AND VS.ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                       "AND R.WGT_GROUP_NBR = @WGT_GROUP_NBR\r\n" +
                       "AND VS.FL_NBR = @FL_NBR\r\n" +
                       "AND VS.FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
                       "AND VS.FL_EXP_MM = @FL_EXP_MM";
        /// <summary>
        /// This variable used to holds the query to get the county fee transmittal.
        /// </summary>
        private static String SQL_COUNTY_FEES_TRANSMITTAL = "SELECT Sum(ADM_FEE_M) AS COUNTY_FEES_TRANS\r\n" +
                                                              "FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP_FEE\r\n" +
                                                              "WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                                                                     "AND FL_NBR = @FL_NBR_IN\r\n" +
                                                                     "AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
                                                                     "AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
                                                                     "AND SUP_NBR = @SUP_NBR_IN \r\n" +
                                                              "";


        /// <summary>
        /// This variable used to holds the select query to get the Vehicle details based VIN number.
        /// </summary>
        public static String SQL_FETCH_VIN_DATA = "SELECT *\r\n" +
                                                    "FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH V,\r\n" +
                                                           "       " + SCHEMA_TRANS + ".MCS_IR_REG R,\r\n" +
                                                           "       " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV\r\n" +
                                                    "WHERE  V.VEH_ID = FV.VEH_ID\r\n" +
                                                           "AND V.SEQ_NBR = FV.SEQ_NBR\r\n" +
                                                           "AND FV.REG_ID = R.REG_ID\r\n" +
                                                           "AND V.VIN_ID = @VIN_ID\r\n" +
                                                           "AND FV.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)\r\n" +
                                                                                 "FROM   " + SCHEMA_TRANS + ".MCS_IR_FL_VEH\r\n" +
                                                                                 "WHERE  VEH_ID = FV.VEH_ID)\r\n" +
                                                    "ORDER  BY FV.LAST_UPD_TS DESC \r\n" +
                                                    "";

        /// <summary>
        /// This variable used to holds the select query to get the Vehicle details based VIN or Plate number.
        /// </summary>
        private static String SQL_FETCH_VEHINFO_BY_VIN_OR_PLATE = "SELECT V.*,R.PURCH_DT,R.MSRP_M\r\n" +
                                                                                      "FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH V,\r\n" +
                                                                                             "" + SCHEMA_TRANS + ".MCS_IR_REG R ,\r\n" +
										                                                     "" + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS\r\n" +
                                                                                      "WHERE  V.VEH_ID = R.VEH_ID AND\r\n" +
                                                                                            "V.VEH_ID = VS.VEH_ID AND\r\n" +
                                                                                            "V.SEQ_NBR = VS.SEQ_NBR AND\r\n" +
                                                              "R.REG_ID = VS.REG_ID AND\r\n" +
                                                              "";

        /// <summary>
        /// This variable used to holds the select query to get the active vehicle details based on VIN and expiration year.
        /// </summary>
        private static String SQL_GET_VEH_IF_IN_IRP = "SELECT V.VIN_ID,\r\n" +
                                                        "V.VEH_ID,\r\n" +
                                                        "V.SEQ_NBR,\r\n" +
                                                        "FL.ACCOUNT_NBR,\r\n" +
                                                        "FL.FL_NBR,\r\n" +
                                                        "FL.FL_EXP_CCYY,\r\n" +
                                                        "FL.FL_EXP_MM from " + SCHEMA_TRANS + ".MCS_IR_VEH V, " + SCHEMA_TRANS + ".MCS_IR_FL F, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FL\r\n" +
                                                                    "where V.VEH_ID = FL.VEH_ID \r\n" +
                                                                    "AND FL.ACCOUNT_NBR = F.ACCOUNT_NBR\r\n" +
                                                                    "AND FL.FL_NBR = F.FL_NBR\r\n" +
                                                                    "AND FL.FL_EXP_MM = F.FL_EXP_MM\r\n" +
                                                                    "AND FL.FL_EXP_CCYY = F.FL_EXP_CCYY \r\n" +
                                                                    "AND F.CMV_FL_TYPE     = 'I'                                                                   \r\n" +
                                                                    "AND V.SEQ_NBR = FL.SEQ_NBR\r\n" +
                                                                    "AND FL.VEH_STATUS_IND = 'A'\r\n" +
                                                                    "AND V.VIN_ID = @VIN_ID\r\n" +
                                                                    "AND FL.FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
                                                                    "ORDER BY V.LAST_UPD_TS DESC";

        /// <summary>
        /// This variable used to holds the select query to get the Vehicle details based POLK.
        /// </summary>
        private static String SQL_GET_VEH_POLK = "SELECT FV.FL_EXP_CCYY, FV.ACCOUNT_NBR, FV.FL_NBR,F.FL_DBA_NAME, F.REGISTRANT_NAME,FAM.ADDR_LINE1, FAM.ADDR_LINE2, FAM.CITY, FAM.JUR, FAM.ZIP,FAP.ADDR_LINE1, FAP.ADDR_LINE2, FAP.CITY, FAP.JUR, FAP.ZIP,R.PLATE_NBR, R.UNIT_NBR,V.MODEL_CCYY, V.MODEL_MAKE_IND,V.VIN_ID,V.AXLES,V.FUEL_TYPE_IND,V.UNLADEN_WGT,CONVERT(VARCHAR(10),R.PURCH_DT,101) as Purch_dt,R.PURCH_M_USD,case when len(convert(varchar(2), DATEPART(MM,F.FL_EFF_DT))) < 2 then '0'+ convert(varchar(2), DATEPART(MM,F.FL_EFF_DT))	else convert(varchar(2), DATEPART(MM,F.FL_EFF_DT)) end as Month_Part\r\n" +
    "FROM   " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_FL F\r\n" +
			"ON FV.ACCOUNT_NBR = F.ACCOUNT_NBR\r\n" +
       "AND FV.FL_NBR = F.FL_NBR\r\n" +
       "AND FV.FL_EXP_CCYY = F.FL_EXP_CCYY\r\n" +
       "AND FV.FL_EXP_MM = F.FL_EXP_MM\r\n" +
       "INNER JOIN  " + SCHEMA_TRANS + ".MCS_IR_REG R \r\n" +
			"ON   FV.REG_ID = R.REG_ID\r\n" +
		"INNER JOIN  " + SCHEMA_TRANS + ".MCS_IR_VEH V\r\n" +
			"ON   FV.VEH_ID = V.VEH_ID\r\n" +
				"AND FV.SEQ_NBR = V.SEQ_NBR \r\n" +
		"INNER JOIN " + SCHEMA_TRANS + ".MCS_FL_ADDR FAP \r\n" +
			"ON F.ACCOUNT_NBR = FAP.CAN \r\n" +
       "AND F.FL_NBR = FAP.FL_NBR \r\n" +
       "AND F.FL_EXP_CCYY = FAP.FL_EXP_CCYY \r\n" +
       "AND F.FL_EXP_MM = FAP.FL_EXP_MM\r\n" +
       "AND FAP.ADDR_TYPE_IND='P'\r\n" +
       "AND FAP.UID1= (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_FL_ADDR WHERE CAN = FAP.CAN \r\n" +
       "AND FL_NBR = FAP.FL_NBR \r\n" +
       "AND FL_EXP_CCYY = FAP.FL_EXP_CCYY \r\n" +
       "AND FL_EXP_MM = FAP.FL_EXP_MM\r\n" +
       "AND ADDR_TYPE_IND=FAP.ADDR_TYPE_IND)\r\n" +
       "LEFT OUTER JOIN " + SCHEMA_TRANS + ".MCS_FL_ADDR FAM\r\n" +
       "ON  F.ACCOUNT_NBR = FAM.CAN \r\n" +
       "AND F.FL_NBR = FAM.FL_NBR \r\n" +
       "AND F.FL_EXP_CCYY = FAM.FL_EXP_CCYY \r\n" +
       "AND F.FL_EXP_MM = FAM.FL_EXP_MM\r\n" +
       "AND FAM.ADDR_TYPE_IND='M'\r\n" +
       "AND FAM.UID1= (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_FL_ADDR WHERE CAN = FAM.CAN \r\n" +
       "AND FL_NBR = FAM.FL_NBR \r\n" +
       "AND FL_EXP_CCYY = FAM.FL_EXP_CCYY \r\n" +
       "AND FL_EXP_MM = FAM.FL_EXP_MM\r\n" +
       "AND ADDR_TYPE_IND=FAM.ADDR_TYPE_IND)\r\n" +
    "WHERE   FV.VEH_STATUS_IND ='A' ";

        /// <summary>
        /// This variable used to holds the select query to get the  owner address detail.
        /// </summary>           
        private static String SQL_GET_OWNER_ADDRESSES = "SELECT REG_ID, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTRY FROM " + SCHEMA_TRANS + ".MCS_IR_REG_OWNER_ADDR WHERE ADDR_TYPE=@ADDR_TYPE AND REG_ID IN(SELECT Max(REG_ID) from " + SCHEMA_TRANS + ".MCS_IR_REG WHERE OWNER_NAME = @OWNER_NAME\r\n" +
                                                    "AND ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                                                    "AND FL_NBR = @FL_NBR\r\n" +
                                                    "AND FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
                                                    "AND FL_EXP_MM = @FL_EXP_MM\r\n" +
                                                    "AND SUP_NBR = @SUP_NBR\r\n" +
                                                    "AND VEH_ID = @VEH_ID)";


        /// <summary>
        /// This variable used to holds the select query to get the  owner address detail.
        /// </summary>
        private static String SQL_GET_OWNER_NAMES_RELATED1 = "SELECT ADDR_LINE1,CITY,JUR,ZIP,CNTY\r\n" +
                "FROM   " + SCHEMA_TRANS + ".MCS_IR_REG_OWNER_ADDR\r\n" +
                "WHERE  ADDR_TYPE='O' and REG_ID IN(SELECT Max(REG_ID)\r\n" +
                                 "FROM   " + SCHEMA_TRANS + ".MCS_IR_REG\r\n" +
                                 "WHERE  OWNER_NAME = @OWNERNAME)";

		/// <summary>
        /// This variable used to holds the select query to get the Vehicle details based on the last digits of the VIN number.
        /// </summary>
        public static String SQL_FETCH_VIN_DATA_LAST_4_DIGIT = "SELECT *\r\n" +
                                                    "FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH V,\r\n" +
                                                           "       " + SCHEMA_TRANS + ".MCS_IR_REG R,\r\n" +
                                                           "       " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV\r\n" +
                                                    "WHERE  V.VEH_ID = FV.VEH_ID\r\n" +
                                                           "AND V.SEQ_NBR = FV.SEQ_NBR\r\n" +
                                                           "AND FV.REG_ID = R.REG_ID\r\n" +
                                                           "AND R.ACCOUNT_NBR = @ACCOUNT_NBR    \r\n" +
                                                           "AND V.VIN_ID like ('%{0}')\r\n" +
                                                           "AND FV.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)\r\n" +
                                                                                 "FROM   " + SCHEMA_TRANS + ".MCS_IR_FL_VEH\r\n" +
                                                                                 "WHERE  VEH_ID = FV.VEH_ID)\r\n" +
                                                    "ORDER  BY FV.LAST_UPD_TS DESC \r\n" +
                                                    "";
        /// <summary>
        /// This variable used to holds the select query to get the Vehicle details based VIN or Plate number for reinstatement.
        /// </summary>
        private static String SQL_FETCH_VEHINFO_BY_VIN_OR_PLATE_FOR_REINSTATEMENT = "SELECT V.*, R.PURCH_DT, R.MSRP_M\r\n" +
                                                                                        "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH V,\r\n" +
                                                                                             "" + SCHEMA_TRANS + ".MCS_IR_REG R ,\r\n" +
                                                                                             "" + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS\r\n" +
                                                                                        "WHERE V.VEH_ID       = R.VEH_ID\r\n" +
                                                                                        "AND V.VEH_ID         = VS.VEH_ID\r\n" +
                                                                                        "AND V.SEQ_NBR        = VS.SEQ_NBR\r\n" +
                                                                                        "AND R.REG_ID         = VS.REG_ID ";
    }
}
