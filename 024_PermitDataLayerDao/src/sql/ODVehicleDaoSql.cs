/*
 * Reads and writes vehicle rows in coo.MCS_PERMIT_VEH, and reads from the related permit, client,
 * business-client and IR tables, through ADO.NET commands built with the connection and parameter
 * helpers inherited from BasicDaoSql. A vehicle is stored as several rows that share a VEH_ID and
 * differ by UID. Most queries keep only the row whose UID is the highest for its vehicle, so
 * callers see the latest version unless they ask for an exact VEH_ID and UID pair. Search methods
 * start from a fixed SQL text, append one AND clause per supplied filter, and then bind one named
 * parameter per clause in a second pass that must follow the same order. Rows become ODVehicleDto
 * objects either through rsToDto or through narrower hand mappings, while paged inquiries return
 * DataSets cut from a ROW_NUMBER common table expression. Each querying method opens its own
 * connection, releases it in a finally block, and logs its inputs before rethrowing a failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements ODVehicleDao on top of BasicDaoSql. The SQL texts are kept as fields, and the
    /// methods below either run them as they stand or extend them with filter clauses before
    /// running them.
    /// </summary>
    public class ODVehicleDaoSql : BasicDaoSql, ODVehicleDao
    {
        /// <summary>
        /// A single logger is shared by all instances. Every method writes entry and exit debug
        /// lines through it, and writes a fatal line with the input values before it rethrows a
        /// failure.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODVehicleDaoSql));

        /// <summary>
        /// This is the name of a stored procedure, not a SELECT. getNewVehicleSeqId runs it with
        /// CommandType.StoredProcedure and reads the scalar it returns as the next VEH_ID.
        /// </summary>
        private static String PERMIT_VEH_ID_SEQUENCE = "coo.PERMIT_VEH_ID_SEQUENCE";

        /// <summary>
        /// MAX(UID)+1 over one vehicle's rows gives the UID for that vehicle's next version. For
        /// example, existing UIDs 1, 2 and 3 give NEW_UID 4. When the vehicle has no rows, MAX
        /// yields NULL and the sum is NULL as well.
        /// </summary>
        private static String PERMIT_VEH_UID_SEQUENCE = "SELECT MAX(UID)+1 AS NEW_UID FROM coo.MCS_PERMIT_VEH WHERE VEH_ID=@VEH_ID";

        /// <summary>
        /// Returns rows for a VIN where UID is the highest among rows that share the same VEH_ID
        /// and account, which means one latest version per vehicle and account. getVehicleByVIN may
        /// append an account filter after the subquery's closing parenthesis, so that filter lands
        /// in the outer WHERE clause.
        /// </summary>
        private static String VEHICLE_INFORMATION_BY_VIN = "SELECT * FROM MCS_PERMIT_VEH A WHERE VIN_ID=@VIN_ID\r\n\t\t\t\t   AND UID= (SELECT MAX(UID) FROM MCS_PERMIT_VEH where VEH_ID = A.VEH_ID\r\n                   AND ACCOUNT_NBR=A.ACCOUNT_NBR)";
        /// <summary>
        /// The nested subqueries work from the inside out. The innermost finds the highest VEH_ID
        /// among the account's rows that carry this unit number, the middle one takes that
        /// vehicle's highest UID, and the outer query returns the unit's row at that UID. For
        /// example, if vehicles 40 and 55 both carry unit 12, vehicle 55 is chosen, and if its UIDs
        /// are 1 and 2, the row with UID 2 comes back.
        /// </summary>
        private static String VEHICLE_INFORMATION_BY_UNIT_NBR = "SELECT * FROM MCS_PERMIT_VEH WHERE UNIT_NBR=@UNIT_NBR \r\n                                                        AND ACCOUNT_NBR=@ACCOUNT_NBR \r\n                                                        AND UID= (SELECT MAX(UID) FROM MCS_PERMIT_VEH \r\n                                                        WHERE VEH_ID=(SELECT MAX(VEH_ID) FROM MCS_PERMIT_VEH \r\n                                                        WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND UNIT_NBR=@UNIT_NBR) )";
        /// <summary>
        /// Requires an exact match on account, LICENSE_NBR and VIN, and keeps the latest version of
        /// each vehicle within that account. The value compared with LICENSE_NBR is bound through
        /// the parameter named PLATE_NBR_IN.
        /// </summary>
        public static String GET_SQL_BY_ACCOUNTNBR_FOR_INQUIRY = @"SELECT *
                                                            FROM 
	                                                          MCS_PERMIT_VEH A
                                                          WHERE 
      	                                                     A.ACCOUNT_NBR = @ACCOUNT_NBR_IN

                                                             AND A.LICENSE_NBR = @PLATE_NBR_IN

                                                             AND A.VIN_ID = @VIN_ID_IN
	                                                      AND 
		                                                      A.UID = (Select MAX(UID) FROM MCS_PERMIT_VEH WHERE VEH_ID = A.VEH_ID AND ACCOUNT_NBR = A.ACCOUNT_NBR)";
        /// <summary>
        /// Defines the common table expression tempdata, which numbers the account's latest vehicle
        /// rows from 1 in VIN_ID order. It has no final SELECT of its own, so it is always
        /// concatenated with TREE3 or TREE4, which supply that SELECT.
        /// </summary>
        private static String SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1 = "WITH tempdata AS (SELECT ROW_NUMBER() OVER(ORDER BY VS.VIN_ID) row,VS.VEH_ID,VS.VIN_ID,VS.LICENSE_NBR FROM coo.MCS_PERMIT_VEH VS WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN  AND VS.UID =( SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID = VS.VEH_ID))";
        /// <summary>
        /// Counts the same row set that tempdata numbers, because it uses the same account filter
        /// and the same latest-UID test. The total therefore equals the highest row number the tree
        /// queries can return.
        /// </summary>
        private static String SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE2 = " SELECT COUNT(*) TOTALRECORDS FROM coo.MCS_PERMIT_VEH VS WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN  AND VS.UID =( SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID = VS.VEH_ID)";
        /// <summary>
        /// Integer division rounds STARTINDEX down to a multiple of COUNT, so the window is the
        /// whole block that contains the start index. With STARTINDEX 25 and COUNT 10, 25/10 is 2,
        /// which selects rows 21 to 30. STARTINDEX 30 gives 3 and selects rows 31 to 40. COUNT must
        /// be non-zero because it is a divisor.
        /// </summary>
        private static String SQL_GET_SUPP_FOR_TREE3 = " select * from tempdata where row between ((@STARTINDEX /@COUNT)*@COUNT + 1) and ((@STARTINDEX/@COUNT)*@COUNT + @COUNT)";

        /// <summary>
        /// Returns the row number of one VIN within tempdata. Combined with the TREE3 window, this
        /// lets a caller work out which block contains a given vehicle.
        /// </summary>
        private static String SQL_GET_SUPP_FOR_TREE4 = " select row from TEMPDATA where VIN_ID=@VIN_ID";
        /// <summary>
        /// Returns every latest-version row of one account, with one row per VEH_ID.
        /// </summary>
        private static String SQL_FETCH_VEH_DETAILS = " SELECT * FROM coo.MCS_PERMIT_VEH A WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR  AND A.UID = (SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID=A.VEH_ID)";
        /// <summary>
        /// Selects latest-version rows by VIN alone, so the result can include vehicles from
        /// different accounts that carry the same VIN.
        /// </summary>
        private static String SQL_GET_ACCOUNTS_FOR_VIN = " SELECT * FROM coo.MCS_PERMIT_VEH A WHERE A.VIN_ID = @VIN_ID AND A.UID = (SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID=A.VEH_ID)";
        /// <summary>
        /// Reads one exact version by VEH_ID and UID, with no latest-version test. It can therefore
        /// return an older version of a vehicle.
        /// </summary>
        private static String SQL_FETCH_SINGLE_RECORD = " SELECT * FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID = @VEH_ID  AND UID = @UID ";

        /// <summary>
        /// Joins the IR vehicle (A), vehicle supplement (B) and registration (C) tables. For each
        /// account, FL_NBR and vehicle, B is narrowed to the highest FL_EXP_CCYY and then to the
        /// highest SUP_NBR within that year. The text ends on a complete condition, so
        /// fetchVinUnitTitledetailfromIrp appends its filters and an ORDER BY, and TOP 1 then
        /// applies to that ordering.
        /// </summary>
        private static String SQL_FETCH_DETAILS_FROM_IRP = " SELECT TOP 1 A.VIN_ID,A.FUEL_TYPE_IND,A.MODEL_CCYY,A.MODEL_MAKE_IND,A.BODY_STYLE_IND, B.DEALER_NAME,B.DEALER_PLATE_STATE,C.TITLE_NBR,C.UNIT_NBR,A.UNLADEN_WGT,B.OTHER_STATE_PLATE_NBR,B.DEALER_PLATE_STATE, B.OTHER_STATE_EXP_DT,B.PVT_DEALER_F,C.TITLE_JUR,C.LESSOR_NAME,C.GROSS_WGT,C.TIN,C.USDOT_NBR FROM coo.MCS_IR_VEH A,coo.MCS_IR_VEH_SUP B, coo.MCS_IR_REG C " +

              " WHERE A.VEH_ID = B.VEH_ID " +

              " AND A.SEQ_NBR = B.SEQ_NBR " +

              " AND B.REG_ID = C.REG_ID " +

              " AND B.FL_EXP_CCYY = (SELECT MAX(FL_EXP_CCYY) FROM coo.MCS_IR_VEH_SUP " +

              " WHERE ACCOUNT_NBR = B.ACCOUNT_NBR " +

              " AND FL_NBR = B.FL_NBR " +

              " AND VEH_ID = B.VEH_ID ) " +

              " AND B.SUP_NBR = (SELECT MAX(SUP_NBR) FROM coo.MCS_IR_VEH_SUP " +

              " WHERE ACCOUNT_NBR = B.ACCOUNT_NBR " +

              " AND FL_NBR = B.FL_NBR " +

              " AND FL_EXP_CCYY = B.FL_EXP_CCYY " +

              " AND VEH_ID = B.VEH_ID ) ";


        /// <summary>
        /// Counts the latest-version rows of one account by wrapping the per-vehicle latest-row
        /// query in a derived table named COUNT_VEHICLE.
        /// </summary>
        private static String NO_OF_VEHICLES = "SELECT COUNT(*) AS VEH_CNT FROM (SELECT * FROM coo.MCS_PERMIT_VEH A WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR  AND A.UID = (SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID=A.VEH_ID)) AS COUNT_VEHICLE";

        /// <summary>
        /// Joins client (A), business client (B) and vehicle (V), keeping the highest ACCOUNT_UID,
        /// BUS_UID and UID for each. All three are tied to the same account number.
        /// getVehicleDtoForAccCanUsdotVin appends its optional filters after the last condition.
        /// </summary>
        private static String SQL_GET_DTO_FOR_ACC_CAN_USDOT_VIN =
    "SELECT A.ACCOUNT_NBR ,A.MCS_CAN ,A.USDOT_NBR,B.BUS_NAME,V.VIN_ID FROM coo.MCS_PERMIT_CLIENT A ,coo.MCS_PERMIT_BUS_CLIENT B ,coo.MCS_PERMIT_VEH V WHERE \r\n                    A.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE \r\n                    ACCOUNT_NBR=A.ACCOUNT_NBR) AND B.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT\r\n                    WHERE ACCOUNT_NBR=B.ACCOUNT_NBR) AND V.UID = (SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH WHERE\r\n                    VEH_ID=V.VEH_ID) AND A.ACCOUNT_NBR=B.ACCOUNT_NBR AND A.ACCOUNT_NBR = V.ACCOUNT_NBR ";

        /// <summary>
        /// Without appended filters, this returns the latest version of every vehicle in the table.
        /// fetchVehicleForCopy narrows it by VIN, license and title.
        /// </summary>
        private static String SQL_GET_DTO_FOR_COPY_VEH = "SELECT * FROM coo.MCS_PERMIT_VEH V \r\n                        WHERE V.UID=(SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH WHERE VEH_ID=V.VEH_ID)";

        /// <summary>
        /// Returns V.* together with the account number, CAN and business name, each taken from the
        /// latest version of its own table. Because V.* also carries ACCOUNT_NBR, the result has
        /// two columns with that name.
        /// </summary>
        private static String SQL_FOR_GET_VEH = "SELECT V.*,B.ACCOUNT_NBR,B.MCS_CAN, BC.BUS_NAME FROM MCS_PERMIT_VEH V , MCS_PERMIT_CLIENT B, MCS_PERMIT_BUS_CLIENT BC WHERE \r\n        V.ACCOUNT_NBR=B.ACCOUNT_NBR AND V.UID=(SELECT MAX(UID) FROM MCS_PERMIT_VEH WHERE VEH_ID=V.VEH_ID) AND \r\n        BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = B.ACCOUNT_NBR) AND\r\n        B.ACCOUNT_UID=(SELECT MAX(ACCOUNT_UID) FROM MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR=B.ACCOUNT_NBR)";

        /// <summary>
        /// Returns the account's latest-version rows whose POWER_UNIT_F is 'T'.
        /// </summary>
        private static String SQL_FETCH_TRAILER_VEH_DETAILS = " SELECT * FROM coo.MCS_PERMIT_VEH A WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR  AND A.UID = (SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID=A.VEH_ID) AND A.POWER_UNIT_F='T'";

        /// <summary>
        /// Returns the account's latest-version rows whose POWER_UNIT_F is 'P'.
        /// </summary>
        private static String SQL_FETCH_POWER_VEH_DETAILS = " SELECT * FROM coo.MCS_PERMIT_VEH A WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR  AND A.UID = (SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID=A.VEH_ID) AND A.POWER_UNIT_F='P'";

        /// <summary>
        /// Joins on OV.VEH_ID and OV.VEH_UID = V.UID. The vehicle data is therefore the exact
        /// version recorded on that permit amendment, which may not be the vehicle's latest
        /// version. The select list is narrower than the table, which is why its reader is mapped
        /// by hand.
        /// </summary>
        private static String SQL_GET_VEH_FOR_LOAD_DIMENSION =
            "SELECT V.VIN_ID,V.BODY_STYLE_IND,V.MODEL_MAKE_IND,V.MODEL_CCYY,V.STATE_REGISTERED,\r\n            V.PLATE_NBR,V.LICENSE_NBR,V.AXLES,V.UNIT_NBR,V.VEH_WIDTH,V.VEH_HEIGHT,V.VEH_LENGTH,V.Power_Unit_F FROM coo.MCS_PERMIT_VEH V,coo.MCS_PERMIT_ODOW_VEH OV \r\n            WHERE OV.ACCOUNT_NBR=@ACCOUNT_NBR AND OV.PERMIT_CD=@PERMIT_CD AND OV.PERMIT_CCYY=@PERMIT_CCYY AND \r\n            OV.SEQ_NBR=@SEQ_NBR AND OV.AMENDMENT_NBR=@AMENDMENT_NBR AND OV.VEH_ID=V.VEH_ID AND OV.VEH_UID=V.UID";

        /// <summary>
        /// This is the base text for the power-unit search. It covers POWER_UNIT_F 'P' with
        /// VEH_STATUS_IND 'A', and getPUVehicleByAccNbr appends the filter clauses plus the
        /// latest-UID and latest-BUS_UID conditions.
        /// </summary>
        public string GET_POWER_UNIT_DETAILS = " SELECT P.*, BC.BUS_NAME FROM coo.MCS_PERMIT_VEH AS P, coo.MCS_PERMIT_BUS_CLIENT AS BC\r\n               WHERE P.POWER_UNIT_F = 'P' AND P.VEH_STATUS_IND='A'";

        /// <summary>
        /// This is the same search as GET_POWER_UNIT_DETAILS, but it also requires a
        /// MCS_PERMIT_VEH_CONFIG row with STATUS 'A' for the same vehicle version. It is used when
        /// isFromVehConfig is true.
        /// </summary>
        public string GET_POWER_UNIT_DETAILS1 = " SELECT P.*, BC.BUS_NAME FROM coo.MCS_PERMIT_VEH AS P, coo.MCS_PERMIT_BUS_CLIENT AS BC, coo.MCS_PERMIT_VEH_CONFIG AS VC\r\n               WHERE P.POWER_UNIT_F = 'P' AND P.VEH_STATUS_IND='A' AND VC.VEH_ID = P.VEH_ID AND VC.VEH_UID = P.UID AND VC.STATUS = 'A'";

        /// <summary>
        /// This is the base text for the escort search. It covers POWER_UNIT_F 'E' with
        /// VEH_STATUS_IND 'A', and getEscortVehicleByAccNbr adds the filters and the latest-version
        /// conditions.
        /// </summary>
        public string GET_ESCORT_VEHICLE_DETAILS = " SELECT P.*, BC.BUS_NAME FROM coo.MCS_PERMIT_VEH AS P, coo.MCS_PERMIT_BUS_CLIENT AS BC\r\n               WHERE P.POWER_UNIT_F = 'E' AND P.VEH_STATUS_IND='A'";


        /// <summary>
        /// Links the permit header (A) to its supplements (B) and to permit vehicles (C), matching
        /// C.AMENDMENT_NBR to B.SUP_NBR, and then to the exact vehicle version (D) and the latest
        /// business name. It keeps only supplements whose SUP_STAT_IND is 'C', and only vehicles
        /// whose POWER_UNIT_F is 'P' or whose permit unit number is 'TRP'.
        /// </summary>
        public string ANNUAL_VEHICLE_INFORMATION =
            @"SELECT A.ACCOUNT_NBR, A.PERMIT_NBR, A.PERMIT_CD,
            A.PERMIT_CCYY,A.SEQ_NBR, A.PERMIT_STATUS, A.PERMIT_EFF_DT, A.PERMIT_EXP_DT, 
            A.PERMIT_ISSUE_TS, B.SUP_NBR, B.SUP_TYPE_IND, D.VIN_ID, A.SAFETY_USDOT,
            D.LICENSE_NBR , D.UNIT_NBR, D.UNLADEN_WGT,D.MODEL_CCYY,D.VEH_ID,D.UID, BC.BUS_NAME
            FROM coo.MCS_PERMIT_ODOW A,
            coo.MCS_PERMIT_ODOW_SUP B,
            coo.MCS_PERMIT_ODOW_VEH C, 
            coo.MCS_PERMIT_VEH D,
            coo.MCS_PERMIT_BUS_CLIENT BC
            WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR AND
	        B.PERMIT_CD = A.PERMIT_CD AND B.PERMIT_CCYY = A.PERMIT_CCYY AND
	        B.SEQ_NBR = A.SEQ_NBR AND C.ACCOUNT_NBR = A.ACCOUNT_NBR AND
            C.PERMIT_CD = A.PERMIT_CD AND C.PERMIT_CCYY = A.PERMIT_CCYY AND
            C.SEQ_NBR = A.SEQ_NBR AND C.AMENDMENT_NBR = B.SUP_NBR AND
            C.VEH_ID = D.VEH_ID AND C.VEH_UID = D.UID AND 
            (D.POWER_UNIT_F = 'P' OR C.UNIT_NBR = 'TRP') AND 
            B.SUP_STAT_IND='C' AND
            B.ACCOUNT_NBR = BC.ACCOUNT_NBR AND
            BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT 
					      WHERE ACCOUNT_NBR = B.ACCOUNT_NBR)";

        /// <summary>
        /// Rewrites one exact row in place, identified by VEH_ID and UID, and does not create a new
        /// version. Every listed column is overwritten, so a DTO field left at its default replaces
        /// the stored value.
        /// </summary>
        private static String SQL_UPDATE_VEH =
            @"UPDATE MCS_PERMIT_VEH
                                           SET VIN_ID = @VIN_ID
                                              ,ACCOUNT_NBR = @ACCOUNT_NBR
                                              ,BODY_STYLE_IND = @BODY_STYLE_IND
                                              ,MODEL_MAKE_IND = @MODEL_MAKE_IND
                                              ,MODEL_CCYY = @MODEL_CCYY
                                              ,FUEL_TYPE_IND = @FUEL_TYPE_IND
                                              ,STATE_REGISTERED = @STATE_REGISTERED
                                              ,VEH_OWNER = @VEH_OWNER
                                              ,VEH_OWNER_TYPE_IND = @VEH_OWNER_TYPE_IND
                                              ,PLATE_NBR = @PLATE_NBR
                                              ,LICENSE_NBR = @LICENSE_NBR
                                              ,UNLADEN_WGT = @UNLADEN_WGT
                                              ,MAX_GROSS_WGT = @MAX_GROSS_WGT
                                              ,AXLES = @AXLES
                                              ,AXLE_WGT = @AXLE_WGT
                                              ,TYRE_SIZE = @TYRE_SIZE
                                              ,TITLE_NBR = @TITLE_NBR
                                              ,TITLE_JUR = @TITLE_JUR
                                              ,DEALER_NAME = @DEALER_NAME
                                              ,DEALER_PLATE_STATE = @DEALER_PLATE_STATE
                                              ,PLATE_EXP_DT = @PLATE_EXP_DT
                                              ,VEH_WIDTH = @VEH_WIDTH
                                              ,VEH_HEIGHT = @VEH_HEIGHT
                                              ,VEH_LENGTH = @VEH_LENGTH
                                              ,USDOT_NBR = @USDOT_NBR
                                              ,TIN = @TIN
                                              ,IRP_VEH_IND = @IRP_VEH_IND
                                              ,IRP_BASE_JUR = @IRP_BASE_JUR
                                              ,VEH_STATUS_IND = @VEH_STATUS_IND
                                              ,VEH_STATUS_EFF_DT = @VEH_STATUS_EFF_DT
                                              ,TH_INDICATOR = @TH_INDICATOR
                                              ,TH_DATE = @TH_DATE
                                              ,MCSIP_STEP = @MCSIP_STEP
                                              ,POWER_UNIT_F = @POWER_UNIT_F
                                              ,LAST_UPD_TS = @LAST_UPD_TS
                                              ,LAST_UPD_USERID = @LAST_UPD_USERID
                                         WHERE VEH_ID = @VEH_ID
                                               AND UID = @UID";

        /// <summary>
        /// The subquery finds the highest UID among rows that match all four values, and the outer
        /// query returns the rows that carry that UID. Rows are matched by account, VIN, unit
        /// number and plate together, not by any one of them alone.
        /// </summary>
        private static String GET_VEH_BY_AC_VIN_UNIT_PLATE =
            @"SELECT * FROM MCS_PERMIT_VEH
              WHERE UID IN 
                (SELECT MAX(UID) FROM MCS_PERMIT_VEH
                 WHERE VIN_ID = @VIN_ID_IN
                 AND UNIT_NBR = @UNIT_NBR_IN
                 AND PLATE_NBR = @PLATE_NBR_IN
                 AND ACCOUNT_NBR = @ACCOUNT_NBR_IN)";

        /// <summary>
        /// Returns the latest version of one vehicle, where latest is measured among that vehicle's
        /// rows in the same account.
        /// </summary>
        public static String GET_VEH_BY_ACCOUNT_VEH_ID =
            @"SELECT * FROM coo.MCS_PERMIT_VEH A
              WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
              AND VEH_ID = @VEH_ID_IN
              AND A.UID IN 
                (SELECT MAX(UID) FROM MCS_PERMIT_VEH
                  WHERE VEH_ID = A.VEH_ID AND ACCOUNT_NBR=A.ACCOUNT_NBR)";

        /// <summary>
        /// Returns the latest version of every vehicle. getVehicleDtosfromVinUnitNoLicence appends
        /// only the filters it is given, so with none it returns the whole table.
        /// </summary>
        private static String GET_VEH_FROM_VIN_UNIT_PLATE =
            @"SELECT V.* FROM coo.MCS_PERMIT_VEH V WHERE V.UID=(SELECT MAX(UID) FROM MCS_PERMIT_VEH WHERE VEH_ID=V.VEH_ID)";

        /// <summary>
        /// The constructor holds no state and needs no setup, because every method acquires its own
        /// connection.
        /// </summary>
        public ODVehicleDaoSql()
        {
        }

        /// <summary>
        /// Keeps only letters, digits, underscores and dots, so that a sort column or field name
        /// can be spliced into ORDER BY or MAX() as a plain, possibly dotted, name. For example,
        /// "A.PLATE_NBR" is kept as it is, while "VIN_ID desc;--" becomes "VIN_IDdesc". Null comes
        /// back as null and an empty string stays empty.
        /// </summary>
        private static String toSqlIdentifier(String name)
        {
            if (name == null)
                return null;
            return Regex.Replace(name, "[^A-Za-z0-9_.]", "");
        }

        /// <summary>
        /// Runs the stored procedure named in PERMIT_VEH_ID_SEQUENCE and returns its scalar as a
        /// new VEH_ID. A DBNull result maps to 0. The result is meant to feed an insertVehicle call
        /// for a new vehicle.
        /// </summary>
        public int getNewVehicleSeqId()
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getNewVehicleSeqId()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            int permitVehId = 1;

            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = dbConn.CreateCommand();
                sqlStr.CommandText = PERMIT_VEH_ID_SEQUENCE;
                sqlStr.CommandType = CommandType.StoredProcedure;
                // A DBNull result gives 0. Any other value is converted with Convert.ToInt32,
                // which also turns a null reference into 0.
                permitVehId = (sqlStr.ExecuteScalar() == DBNull.Value) ? 0 : Convert.ToInt32(sqlStr.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODVehicleDaoDb2sp.getNewVehicleSeqId():" + e.Message, e);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getNewVehicleSeqId():" + e.Message, e);
            }
            finally
            {
                // The reader, command and connection are released in this order on both the normal
                // path and the failure path. The connection is closed last because the other two
                // depend on it.
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Ending ODVehicleDaoDb2sp.getNewVehicleSeqId()");
            return permitVehId;
        }

        /// <summary>
        /// Returns the UID for a new version of the vehicle VehID, read from the NEW_UID column of
        /// PERMIT_VEH_UID_SEQUENCE. The value -1 remains only if the reader yields no row. Paired
        /// with the current VEH_ID, the result is meant to be passed to insertVehicle to add a
        /// version.
        /// </summary>
        public int getNewVehicleUIDSeqId(int VehID)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getNewVehicleUIDSeqId()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            int permitVehId = -1;

            // Data collects the inputs only so that a failure log can show them. It plays no part
            // in the query.
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("VehID", VehID);
            try
            {
                dbConn = getDatabaseConnection();

                sqlStr = CreateDBCommand(dbConn, PERMIT_VEH_UID_SEQUENCE);
                DbParameter[] paras = CreateDBParameter(sqlStr, 1);
                PopulateDBParameter(paras[0], "VEH_ID", VehID);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    // The aggregate returns a single row, so this loop runs once and assigns that
                    // row's NEW_UID.
                    permitVehId = getIntValue(rs, "NEW_UID");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODVehicleDaoDb2sp.getNewVehicleUIDSeqId()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + e.Message, e);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getNewVehicleUIDSeqId():" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Ending ODVehicleDaoDb2sp.getNewVehicleUIDSeqId()");
            return permitVehId;
        }

        /// <summary>
        /// Finds the latest version of a vehicle by VIN. When accountNo is greater than 0, the
        /// search is limited to that account. Otherwise it spans all accounts and returns whichever
        /// matching row the reader yields first. Returns null when nothing matches.
        /// </summary>
        public ODVehicleDto getVehicleByVIN(String VIN, int accountNo)
        {
            logger.debug("entering ODVehicleDaoDb2sp.getVehicleByVIN()");
            ODVehicleDto odvehDto = null;
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("VIN", VIN);
            Data.Add("accountNo", accountNo);
            int idx = 1; //For counting the where condition variables
            try
            {
                String sqlQuery = VEHICLE_INFORMATION_BY_VIN;

                // The clause is appended after the subquery's closing parenthesis, so the
                // unqualified ACCOUNT_NBR refers to the outer table A. An accountNo of 0 or less
                // leaves the VIN as the only filter.
                if (accountNo > 0)
                {
                    sqlQuery += " AND ACCOUNT_NBR=@ACCOUNT_NBR";
                    idx += 1;
                }

                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, sqlQuery);
                DbParameter[] paras = CreateDBParameter(sqlStr, idx);

                int idx1 = 0;
                // The VIN always takes the first slot. The optional account parameter follows it,
                // so the slots line up with the idx count above: 1 parameter without an account
                // and 2 with one.
                PopulateDBParameter(paras[idx1++], "VIN_ID", VIN); 

                if (accountNo > 0)
                {
                    PopulateDBParameter(paras[idx1++], "ACCOUNT_NBR", accountNo);
                }

                sqlStr.Parameters.AddRange(paras);

                rs = sqlStr.ExecuteReader();

                // Only the first row is mapped. The query has no ORDER BY, so when a VIN exists in
                // several accounts, the database decides which row comes first.
                if (rs.Read())
                {
                    odvehDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.getVehicleByVIN()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getVehicleByVIN() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting ODVehicleDaoDb2sp.getVehicleByVIN()");
            return odvehDto;
        }

        /// <summary>
        /// Looks up a vehicle by unit number within one account. Both values are always bound. When
        /// several vehicles share the unit, VEHICLE_INFORMATION_BY_UNIT_NBR picks the highest
        /// VEH_ID. Returns null when no row matches.
        /// </summary>
        public ODVehicleDto getVehicleByUnitNbr(String unitNbr, int accountNo)
        {
            logger.debug("entering ODVehicleDaoDb2sp.getVehicleByUnitNbr()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            ODVehicleDto odvehDto = null;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("unitNbr", unitNbr);
            Data.Add("accountNo", accountNo);
            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, VEHICLE_INFORMATION_BY_UNIT_NBR);
                DbParameter[] paras = CreateDBParameter(sqlStr, 2);
                PopulateDBParameter(paras[0], "UNIT_NBR", unitNbr);
                PopulateDBParameter(paras[1], "ACCOUNT_NBR", accountNo);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();

                if (rs.Read())
                {
                    odvehDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.getVehicleByUnitNbr()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getVehicleByUnitNbr() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting ODVehicleDaoDb2sp.getVehicleByUnitNbr()");
            return odvehDto;
        }

        /// <summary>
        /// Returns one page of the vehicle inquiry as a DataSet. The rows come from a ROW_NUMBER
        /// common table expression over latest vehicle, client and business-name rows, narrowed by
        /// whichever filters are present and ordered by the caller's sort column and direction.
        /// Pages are numbered from 1, and the result carries only the columns named in the select
        /// clause plus Row.
        /// </summary>
        public DataSet getDsVehicleDtosForInquiry(int AccNo, int can, String LicenseNo, String Modelyr,
           String VinId, int UsDotNo, String TitleNo, String plateno, String unitNbr, String regName, String sortexpression, SortDirection direction, int pagesize, int pageindex)
        {
            logger.debug("Entering in ODVehicleDaoDb2sp.getDsVehicleDtosForInquiry()");
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("AccNo", AccNo);
            Data.Add("Can", can);
            Data.Add("LicenseNo", LicenseNo);
            Data.Add("Modelyr", Modelyr);
            Data.Add("VinId", VinId);
            Data.Add("UsDotNo", UsDotNo);
            Data.Add("TitleNo", TitleNo);
            Data.Add("plateno", plateno);
            Data.Add("unitNbr", unitNbr);
            Data.Add("sortexpression", sortexpression);
            Data.Add("direction", direction);
            Data.Add("pageindex", pageindex);
            Data.Add("pagesize", pagesize);
            Data.Add("regName", regName);
            DbConnection connection = null;

            DbCommand sqlStr = null;
            DataSet ds = new DataSet();
            // SortDirection.Ascending maps to ASC. Every other value, including Descending, maps
            // to DESC.
            var sortdir = direction == SortDirection.Ascending ? "ASC" : "DESC";

            // The sort name is reduced to a bare identifier before it is spliced into ORDER BY.
            // ACCOUNT_NBR, PLATE_NBR and VIN_ID are then qualified with A, so that they refer to
            // the vehicle table even where a joined table has a column of the same name. For
            // example, "vin_id" becomes "A.vin_id".
            sortexpression = toSqlIdentifier(sortexpression);
            if (StringUtil.equalsIgnoreCaseOr(sortexpression, new string[] { "ACCOUNT_NBR","PLATE_NBR", "VIN_ID" }))
            {
                sortexpression = "A." + sortexpression;
            }
            var sql = "";
            // ROW_NUMBER assigns Row according to the chosen sort. The page is cut by the outer
            // SELECT that is appended after the common table expression is closed.
            var selectClause = @"WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + sortdir + ") Row,A.ACCOUNT_NBR,A.LICENSE_NBR,A.VIN_ID,A.UNIT_NBR,BC.BUS_NAME ";
             // The base joins keep the latest ACCOUNT_UID for the client, the latest BUS_UID for
             // the business name, and the latest UID for each vehicle within its account. They
             // also link vehicle and client by account number.
             string fromAndWhere = " FROM coo.MCS_PERMIT_VEH A,coo.MCS_PERMIT_CLIENT B,coo.MCS_PERMIT_BUS_CLIENT BC WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND  BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = B.ACCOUNT_NBR) AND b.account_uid = (select max(account_uid) from mcs_permit_client where account_nbr = b.account_nbr)  AND A.UID = (SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH  WHERE VEH_ID = A.VEH_ID and ACCOUNT_NBR=A.ACCOUNT_NBR)";
            
            try
            {
                connection = getDatabaseConnection();
                // The data adapter comes from the provider factory named by getProviderName, so it
                // matches the connection's provider.
                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                int paradd = 0;
                // Here an AccNo or can of 0 is still used as a filter value, and only a negative
                // number skips the filter. paradd counts the clauses so the parameter array can be
                // sized before any value is bound.
                if (AccNo >= 0)
                {
                    fromAndWhere = fromAndWhere + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paradd++;
                }

                if (can >= 0)
                {
                    fromAndWhere = fromAndWhere + " AND B.MCS_CAN = @MCS_CAN ";
                    paradd++;
                }

                if (!StringUtil.isBlank(LicenseNo) && LicenseNo != null)
                {
                    fromAndWhere = fromAndWhere + " AND A.LICENSE_NBR = @LICENSE_NBR ";
                    paradd++;
                }

                if (!StringUtil.isBlank(Modelyr) && Modelyr != null)
                {
                    fromAndWhere = fromAndWhere + " AND A.MODEL_CCYY = @MODEL_CCYY";
                    paradd++;
                }

                if (!StringUtil.isBlank(VinId) && VinId != null)
                {
                    fromAndWhere = fromAndWhere + "  AND A.VIN_ID = @VIN_ID";
                    paradd++;
                }

                // The USDOT filter is applied only for values greater than 0, and it is matched
                // against the client table, not the vehicle row.
                if (UsDotNo > 0)
                {
                    fromAndWhere = fromAndWhere + " AND B.USDOT_NBR = @USDOT_NBR ";
                    paradd++;
                }

                if (!StringUtil.isBlank(TitleNo) && TitleNo != null)
                {
                    fromAndWhere = fromAndWhere + " AND A.TITLE_NBR = @TITLE_NBR";
                    paradd++;
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    fromAndWhere = fromAndWhere + " AND A.PLATE_NBR = @PLATE_NBR";
                    paradd++;
                }

                if (StringUtil.isNotBlank(unitNbr))
                {
                    fromAndWhere = fromAndWhere + " AND A.UNIT_NBR = @UNIT_NBR";
                    paradd++;
                }

                // BUS_NAME is matched with LIKE so that the bound value can carry a trailing
                // wildcard. That wildcard is added in the binding pass below.
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    fromAndWhere = fromAndWhere + " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    paradd++;
                }

                // The closing parenthesis ends the TempEntries common table expression, and the
                // paging SELECT follows it.
                sql = selectClause + fromAndWhere + ")";

                // Row numbers start at 1. For example, PageIndex 3 with PageSize 10 gives rows 21
                // to 30. PageIndex 0 gives rows -9 to 0, which is an empty page.
                sql = sql + " SELECT *  FROM TempEntries  WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                sqlStr = CreateDBCommand(connection, sql);
                // The two paging parameters are always present and are bound last, after any
                // optional filters.
                paradd = paradd + 2;
                DbParameter[] paras = CreateDBParameter(sqlStr, paradd);

                // This second pass must visit the filters in the same order, under the same
                // conditions, as the text-building pass. Otherwise a value lands in the wrong slot
                // or the array runs out of slots.
                int parasCounter = 0;
                if (AccNo >= 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "ACCOUNT_NBR", AccNo);
                }

                if (can >= 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "MCS_CAN", can);
                }
                 // License, VIN, plate and unit values are bound through
                 // PopulateDBParameterToUpper, while model year, title and business name use the
                 // plain PopulateDBParameter.
                 if (LicenseNo != null && LicenseNo.Length > 0)
                {
                    PopulateDBParameterToUpper(paras[parasCounter++], "LICENSE_NBR", LicenseNo);
                }

                if (Modelyr != null && Modelyr.Length > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "MODEL_CCYY", Modelyr);
                }

                if (VinId != null && VinId.Length > 0)
                {
                    PopulateDBParameterToUpper(paras[parasCounter++], "VIN_ID", VinId);
                }

                if (UsDotNo > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "USDOT_NBR", UsDotNo);
                }

                if (TitleNo != null && TitleNo.Length > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "TITLE_NBR", TitleNo);
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    PopulateDBParameterToUpper(paras[parasCounter++], "PLATE_NBR", plateno);
                }

                if (StringUtil.isNotBlank(unitNbr))
                {
                    PopulateDBParameterToUpper(paras[parasCounter++], "UNIT_NBR", unitNbr);
                }

                if (regName != null && regName.Length > 0)
                {
                    // Appending "%" turns the name into a prefix match. For example, "North"
                    // matches every business name that starts with "North".
                    PopulateDBParameter(paras[parasCounter++], "BUS_NAME", regName + "%");
                }
                PopulateDBParameter(paras[parasCounter++], "PageIndex", pageindex);
                PopulateDBParameter(paras[parasCounter++], "PageSize", pagesize);
                sqlStr.Parameters.AddRange(paras);
                da.SelectCommand = sqlStr;
                // Fill loads the single result set, the requested page, into a new table in ds.
                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.getDsVehicleDtosForInquiry()-Data[" + StringUtil.GiveStringOfParas(Data) + "] : " + e.Message, e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getDsVehicleDtosForInquiry() : " + e.Message, e);
            }
            finally
            {
                // The connection is closed only if it is not already closed. The command and
                // adapter are left to the garbage collector.
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }

            }
            logger.debug("Ending in ODVehicleDaoDb2sp.getDsVehicleDtosForInquiry() ");
            return ds;
        }
        /// <summary>
        /// Counts the rows the inquiry would return without paging, so a caller can size its pager.
        /// It uses the same joins and latest-version tests as the paged query. Here each numeric
        /// filter applies only when it is greater than 0, and the value is read from the
        /// RecordCount column.
        /// </summary>
        public int getVehicleDtosCountForInquiry(int AccNo, int can, String LicenseNo, String Modelyr,
          String VinId, int UsDotNo, String TitleNo, String plateno, String unitNbr, String regName)
        {
            logger.debug("Entering in ODVehicleDaoDb2sp.getVehicleDtosCountForInquiry()");
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accno", AccNo);
            Data.Add("can", can);
            Data.Add("licenseno", LicenseNo);
            Data.Add("modelyr", Modelyr);
            Data.Add("vinid", VinId);
            Data.Add("usdotno", UsDotNo);
            Data.Add("titleno", TitleNo);
            Data.Add("plateno", plateno);
            Data.Add("unitNbr", unitNbr);
            Data.Add("regName", regName);
            DbConnection connection = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            int totalrecords = 0;
            String countsql = "SELECT COUNT (*) AS RecordCount FROM  .MCS_PERMIT_VEH A, .MCS_PERMIT_CLIENT B, .MCS_PERMIT_BUS_CLIENT BC " + " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.UID =(SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH " +
                " WHERE VEH_ID = A.VEH_ID AND ACCOUNT_NBR = A.ACCOUNT_NBR) and  BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = B.ACCOUNT_NBR) AND b.account_uid = (select max(account_uid) from .mcs_permit_client where account_nbr = b.account_nbr)";
            String sql = string.Empty;

            try
            {
                connection = getDatabaseConnection();
                int paracount = 0;
                // A numeric filter of 0 or less is skipped here. Each clause added to countsql
                // raises paracount, so the parameter array can be sized to match.
                if (AccNo > 0)
                {
                    countsql = countsql + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paracount++;
                }

                if (can > 0)
                {
                    countsql = countsql + "AND B.MCS_CAN = @MCS_CAN ";
                    paracount++;
                }

                if (StringUtil.isNotBlank(LicenseNo))
                {
                    countsql = countsql + " AND A.LICENSE_NBR = @LICENSE_NBR ";
                    paracount++;
                }

                if (StringUtil.isNotBlank(Modelyr))
                {
                    countsql = countsql + " AND A.MODEL_CCYY = @MODEL_CCYY ";
                    paracount++;
                }

                if (StringUtil.isNotBlank(VinId))
                {
                    countsql = countsql + " AND A.VIN_ID = @VIN_ID ";
                    paracount++;
                }

                if (UsDotNo > 0)
                {
                    countsql = countsql + " AND A.USDOT_NBR = @USDOT_NBR ";
                    paracount++;
                }

                if (StringUtil.isNotBlank(TitleNo))
                {
                    countsql = countsql + " AND A.TITLE_NBR = @TITLE_NBR ";
                    paracount++;
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    countsql = countsql + " AND A.PLATE_NBR = @PLATE_NBR ";
                    paracount++;
                }
                 if (StringUtil.isNotBlank(unitNbr))
                {
                    countsql = countsql + " AND A.UNIT_NBR = @UNIT_NBR ";
                    paracount++;
                }
                // The blank test decides whether the LIKE clause is added, and the binding pass
                // below appends the "%" prefix wildcard.
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    countsql = countsql + " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    paracount++;
                }
                sql = countsql;
                sqlStr = CreateDBCommand(connection, sql);

                // The parameter array is created with exactly paracount slots, and the filters are
                // then bound into them in clause order.
                DbParameter[] paras = CreateDBParameter(sqlStr, paracount);

                int parasCounter = 0;
                if (AccNo > 0)
                {
                    PopulateDBParameter(paras[parasCounter], "ACCOUNT_NBR", AccNo);
                    parasCounter++;
                }

                if (can > 0)
                {
                    PopulateDBParameter(paras[parasCounter], "MCS_CAN", can);
                    parasCounter++;
                }

                if (StringUtil.isNotBlank(LicenseNo))
                {
                    PopulateDBParameter(paras[parasCounter], "LICENSE_NBR", LicenseNo);
                    parasCounter++;
                }

                if (StringUtil.isNotBlank(Modelyr))
                {
                    PopulateDBParameter(paras[parasCounter], "MODEL_CCYY", Modelyr);
                    parasCounter++;
                }

                if (StringUtil.isNotBlank(VinId))
                {
                    PopulateDBParameter(paras[parasCounter], "VIN_ID", VinId);
                    parasCounter++;
                }

                if (UsDotNo > 0)
                {
                    PopulateDBParameter(paras[parasCounter], "USDOT_NBR", UsDotNo);
                    parasCounter++;
                }

                if (StringUtil.isNotBlank(TitleNo))
                {
                    PopulateDBParameter(paras[parasCounter], "TITLE_NBR", TitleNo);
                    parasCounter++;
                }

                if (StringUtil.isNotBlank(plateno))
                {
                    PopulateDBParameter(paras[parasCounter], "PLATE_NBR", plateno);
                    parasCounter++;
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    PopulateDBParameter(paras[parasCounter], "UNIT_NBR", unitNbr);
                    parasCounter++;
                }
                if (regName != null && regName.Length > 0)
                {
                    PopulateDBParameter(paras[parasCounter], "BUS_NAME", regName + "%");
                    parasCounter++;
                }
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    // COUNT returns a single row, so this loop runs once. A DBNull value would map
                    // to 0.
                    totalrecords = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (DbException db)
            {
                logger.fatal("Exception in ODVehicleDaoDb2sp.getVehicleDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(Data) + "] Exception : " + db.Message, db);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getVehicleDtosCountForInquiry() : " + db.Message, db);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODVehicleDaoDb2sp.getVehicleDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(Data) + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getVehicleDtosCountForInquiry() : " + e.Message, e);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }

            }
            return totalrecords;
        }

        /// <summary>
        /// Returns the latest version of a vehicle that matches an account, a license number
        /// (passed as plateno) and a VIN, all of which are required. Only the first row is mapped,
        /// and null means no match.
        /// </summary>
        public ODVehicleDto getVehicleDetailsByAccountNbrLicenseVINForInquiry(int accountno, String plateno, String vin)
        {
            logger.debug("Entering in ODVehicleDaoDb2sp.getVehicleDetailsByAccountNbrLicenseVINForInquiry()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            ODVehicleDto vehDto = null;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountno", accountno);
            Data.Add("licenseno", plateno);
            Data.Add("vin", vin);

            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, GET_SQL_BY_ACCOUNTNBR_FOR_INQUIRY);
                DbParameter[] paras = CreateDBParameter(sqlStr, 3);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR_IN", accountno);
                PopulateDBParameter(paras[1], "PLATE_NBR_IN", plateno);
                PopulateDBParameter(paras[2], "VIN_ID_IN", vin);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                if (rs.Read())
                {
                    vehDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODVehicleDaoDb2sp.getVehicleDetailsByAccountNbrLicenseVINForInquiry())-Data[" + StringUtil.GiveStringOfParas(Data) + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getVehicleDetailsByAccountNbrLicenseVINForInquiry() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (dbConn != null)
                    dbConn.Close();
            }
            return vehDto;
        }


        /// <summary>
        /// Returns the 1-based position of a VIN in the account's vehicle list ordered by VIN_ID. A
        /// caller can use this position as STARTINDEX for fetchVehicleDetailsForInquiryTree, which
        /// returns the block containing that vehicle. Returns 0 when the VIN is not in the account.
        /// </summary>
        public int fetchVehicleDetailsIndexForInquiryTree(int accountNbr, String Vin)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.fetchVehicleDetailsIndexForInquiryTree()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            int rowno = 0;
            // The two texts form one statement: the tempdata common table expression followed by
            // the SELECT that returns that VIN's row number.
            String sql = SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1 + SQL_GET_SUPP_FOR_TREE4;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNbr", accountNbr);

            Data.Add("Vin", Vin);
            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, sql);
                DbParameter[] paras = CreateDBParameter(sqlStr, 2);
                int idx1 = 0;
                PopulateDBParameter(paras[idx1++], "ACCOUNT_NBR_IN", accountNbr);
                PopulateDBParameter(paras[idx1++], "VIN_ID", Vin);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                // If the VIN appears on more than one row, the loop keeps the last row number it
                // reads.
                while (rs.Read())
                {
                    rowno = Convert.ToInt32(rs["row"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.fetchVehicleDetailsIndexForInquiryTree()-Data[" + StringUtil.GiveStringOfParas(Data) + "] : " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.fetchVehicleDetailsIndexForInquiryTree() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODVehicleDaoDb2sp.fetchVehicleDetailsIndexForInquiryTree()");
            return rowno;

        }


        /// <summary>
        /// Returns the number of latest-version vehicles in the account, which is the same number
        /// as the highest row number in the tree's tempdata list.
        /// </summary>
        public int fetchVehicleDetailsCountForInquiryTree(int accountNbr)
        {
            logger.debug("Entering in ODVehicleDaoDb2sp.fetchVehicleDetailsCountForInquiryTree()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            int count = 0;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNbr", accountNbr);
            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE2);
                DbParameter[] paras = CreateDBParameter(sqlStr, 1);
                int idx1 = 0;
                PopulateDBParameter(paras[idx1++], "ACCOUNT_NBR_IN", accountNbr);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    count = Convert.ToInt32(rs["TOTALRECORDS"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.fetchVehicleDetailsCountForInquiryTree()-Data[" + StringUtil.GiveStringOfParas(Data) + "] : " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.fetchVehicleDetailsCountForInquiryTree() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODVehicleDaoDb2sp.fetchVehicleDetailsCountForInquiryTree()");
            return count;
        }

        /// <summary>
        /// Returns one block of the account's VIN-ordered vehicle list. The columns are the row
        /// number, VEH_ID, VIN_ID and LICENSE_NBR. The block is chosen by rounding startIndex down
        /// to a multiple of count, as shown on SQL_GET_SUPP_FOR_TREE3.
        /// </summary>
        public DataSet fetchVehicleDetailsForInquiryTree(int accountNbr, int startIndex, int count)
        {
            logger.debug("Entering in ODVehicleDaoDb2sp.fetchVehicleDetailsForInquiryTree()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            String sql = SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1 + SQL_GET_SUPP_FOR_TREE3;
            DataSet vehdtoSet = new DataSet();
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNbr", accountNbr);
            Data.Add("startIndex", startIndex);
            Data.Add("count", count);
            try
            {
                // The connection is fetched in the closed state. DbDataAdapter.Fill opens a closed
                // connection itself and closes it again afterwards.
                dbConn = getClosedDatabaseConnection();
                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                sqlStr = CreateDBCommand(dbConn, sql);
                DbParameter[] paras = CreateDBParameter(sqlStr, 3);
                int idx1 = 0;
                PopulateDBParameter(paras[idx1++], "ACCOUNT_NBR_IN", accountNbr);
                PopulateDBParameter(paras[idx1++], "STARTINDEX", startIndex);
                PopulateDBParameter(paras[idx1++], "COUNT", count);
                sqlStr.Parameters.AddRange(paras);
                da.SelectCommand = sqlStr;
                da.Fill(vehdtoSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.fetchVehicleDetailsForInquiryTree()-Data[" + StringUtil.GiveStringOfParas(Data) + "] : " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.fetchVehicleDetailsForInquiryTree() : " + e.Message, e);
            }
            finally
            {
                // Here the command is disposed instead of cancelled, and then the connection is
                // closed.
                if (sqlStr != null)
                {
                    sqlStr.Dispose();
                }

                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODVehicleDaoDb2sp.fetchVehicleDetailsForInquiryTree()");
            return vehdtoSet;

        }
        /// <summary>
        /// Returns every latest-version vehicle of the account as a typed array, which is empty
        /// when the account has none. Each row passes through rsToDto.
        /// </summary>
        public ODVehicleDto[] getVehicleDetails(int accountno)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getVehicleDetails()");
            ArrayList vehlist = new ArrayList();
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountno", accountno);
            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, SQL_FETCH_VEH_DETAILS);
                DbParameter[] paras = CreateDBParameter(sqlStr, 1);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR", accountno);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    ODVehicleDto vehdto = rsToDto(rs);
                    vehlist.Add(vehdto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.getVehicleDetails()-Data[" + StringUtil.GiveStringOfParas(Data) + "]: " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getVehicleDetails() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            // TrimToSize and then ToArray(typeof(ODVehicleDto)) build an Array of the right
            // element type. The cast converts it to ODVehicleDto[].
            vehlist.TrimToSize();
            logger.debug("exiting ODVehicleDaoDb2sp.getVehicleDetails()");
            return (ODVehicleDto[])vehlist.ToArray(typeof(ODVehicleDto));

        }
        /// <summary>
        /// Returns the latest version of every vehicle that carries the VIN.
        /// SQL_GET_ACCOUNTS_FOR_VIN filters by VIN only, so the results can belong to several
        /// accounts. accountno appears only in the failure log.
        /// </summary>
        public ODVehicleDto[] getVehicleDetails(int accountno, string Vin)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getVehicleDetails()");
            ArrayList vehlist = new ArrayList();
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountno", accountno);
            Data.Add("Vin", Vin);
            try
            {
                dbConn =  getDatabaseConnection();
                String sql = "";
                sql = SQL_GET_ACCOUNTS_FOR_VIN;
                sqlStr = CreateDBCommand(dbConn, sql);
                int idx1 = 0;
                DbParameter[] paras = CreateDBParameter(sqlStr, 1);
                PopulateDBParameter(paras[idx1++], "VIN_ID", Vin);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    ODVehicleDto vehdto = rsToDto(rs);
                    vehlist.Add(vehdto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.getVehicleDetails()-Data[" + StringUtil.GiveStringOfParas(Data) + "]: " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getVehicleDetails() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            vehlist.TrimToSize();
            logger.debug("exiting ODVehicleDaoDb2sp.getVehicleDetails()");
            return (ODVehicleDto[])vehlist.ToArray(typeof(ODVehicleDto));

        }
        /// <summary>
        /// Reads one exact version by VEH_ID and UID, which may be an older version of the vehicle.
        /// Returns null when that pair does not exist.
        /// </summary>
        public ODVehicleDto getVehicleSingleRecord(int VehId, int Uid)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getVehicleSingleRecord()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            ODVehicleDto vehdto = null;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("VehId", VehId);
            Data.Add("Uid", Uid);
            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, SQL_FETCH_SINGLE_RECORD);
                DbParameter[] paras = CreateDBParameter(sqlStr, 2);
                PopulateDBParameter(paras[0], "VEH_ID", VehId);
                PopulateDBParameter(paras[1], "UID", Uid);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                if (rs.Read())
                {
                    vehdto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.getVehicleSingleRecord()-Data[" + StringUtil.GiveStringOfParas(Data) + "]: " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getVehicleSingleRecord() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            return vehdto;
        }

        /// <summary>
        /// Prefills a vehicle DTO from the IR tables, using any combination of VIN, unit number and
        /// title number. Filters left blank are skipped. After the latest-supplement conditions,
        /// the newest VEH_SUP_EFF_DT wins, and the method returns null when no row matches.
        /// </summary>
        public ODVehicleDto fetchVinUnitTitledetailfromIrp(String Vin, String Unitno, String Titleno)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.fetchVinUnitTitledetailfromIrp()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            ODVehicleDto vehdto = null;

            String sql = "";
            sql = SQL_FETCH_DETAILS_FROM_IRP;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("Vin", Vin);
            Data.Add("Unitno", Unitno);
            Data.Add("Titleno", Titleno);

            try
            {
                dbConn = getDatabaseConnection();
                int paracount = 0;
                // Each non-blank input adds a clause and one parameter slot. With all three inputs
                // blank, no filter is added and TOP 1 picks from every vehicle in the IR tables.
                if (StringUtil.isNotBlank(Vin))
                {
                    sql = sql + " AND A.VIN_ID = @VIN_ID ";
                    paracount++;
                }
                if (StringUtil.isNotBlank(Unitno))
                {
                    sql = sql + " AND C.UNIT_NBR = @UNIT_NBR ";
                    paracount++;
                }
                if (StringUtil.isNotBlank(Titleno))
                {
                    sql = sql + " AND C.TITLE_NBR = @TITLE_NBR ";
                    paracount++;
                }
                // ORDER BY has to follow every WHERE clause, so it is appended only after the
                // optional filters.
                sql = sql + " ORDER BY B.VEH_SUP_EFF_DT DESC";
                sqlStr = CreateDBCommand(dbConn, sql);
                int parasCounter = 0;
                // The binding pass repeats the isNotBlank tests in the same order, so each value
                // lands in the slot counted for its clause. With paracount 0, the array is empty
                // and no parameters are added.
                DbParameter[] paras = CreateDBParameter(sqlStr, paracount);
                if (StringUtil.isNotBlank(Vin))
                {
                    PopulateDBParameter(paras[parasCounter++], "VIN_ID", Vin);
                }
                if (StringUtil.isNotBlank(Unitno))
                {
                    PopulateDBParameter(paras[parasCounter++], "UNIT_NBR", Unitno);
                }
                if (StringUtil.isNotBlank(Titleno))
                {
                    PopulateDBParameter(paras[parasCounter++], "TITLE_NBR", Titleno);
                }
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                // IR column names differ from the permit table. LESSOR_NAME becomes the vehicle
                // owner, GROSS_WGT becomes the maximum gross weight, PVT_DEALER_F becomes the
                // owner type, OTHER_STATE_PLATE_NBR becomes the plate number, and
                // DEALER_PLATE_STATE fills both the dealer plate state and the registered state.
                if (rs.Read())
                {
                    vehdto = new ODVehicleDto();
                    vehdto.setVIN(getStringValue(rs, "VIN_ID"));
                    vehdto.setUSDOTNo(getIntValue(rs, "USDOT_NBR"));
                    vehdto.setTIN(getIntValue(rs, "TIN"));
                    vehdto.setFuelTypeInd(getStringValue(rs, "FUEL_TYPE_IND"));
                    vehdto.setModelCcYy(getStringValue(rs, "MODEL_CCYY"));
                    vehdto.setModelMakeInd(getStringValue(rs, "MODEL_MAKE_IND"));
                    vehdto.setBodyStyleInd(getStringValue(rs, "BODY_STYLE_IND"));
                    vehdto.setDealerName(getStringValue(rs, "DEALER_NAME"));
                    vehdto.setDealerPltState(getStringValue(rs, "DEALER_PLATE_STATE"));
                    vehdto.setTitleNumber(getStringValue(rs, "TITLE_NBR"));
                    vehdto.setUnitNumber(getStringValue(rs, "UNIT_NBR"));
                    vehdto.setUnladenWeight(getIntValue(rs, "UNLADEN_WGT"));
                    vehdto.setTitleJur(getStringValue(rs, "TITLE_JUR"));
                    vehdto.setVehicleOwner(getStringValue(rs, "LESSOR_NAME"));
                    vehdto.setMaxGrossWeight(getIntValue(rs, "GROSS_WGT"));
                    vehdto.setVehicleOwnerTypeInd(getStringValue(rs, "PVT_DEALER_F"));
                    vehdto.setPlateNumber(getStringValue(rs, "OTHER_STATE_PLATE_NBR"));
                    // The plate expiry date comes from OTHER_STATE_EXP_DT, which matches the plate
                    // number taken from OTHER_STATE_PLATE_NBR.
                    vehdto.setPltExpDate(getDateTimeValue(rs, "OTHER_STATE_EXP_DT"));
                    vehdto.setRegisteredState(getStringValue(rs, "DEALER_PLATE_STATE"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.fetchVinUnitTitledetailfromIrp()-Data[" + StringUtil.GiveStringOfParas(Data) + "]: " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.fetchVinUnitTitledetailfromIrp() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            return vehdto;
        }

        /// <summary>
        /// Maps the current row of a reader to a full ODVehicleDto and returns null for a null
        /// reader. The row must carry every MCS_PERMIT_VEH column read here, which is why the
        /// queries used with this method select V.* or *. Queries with narrower select lists map
        /// their fields by hand.
        /// </summary>
        public ODVehicleDto rsToDto(DbDataReader rs)
        {
            ODVehicleDto odVehDto = null;

            if (rs != null)
            {
                odVehDto = new ODVehicleDto();
                odVehDto.setTIN(getIntValue(rs, "TIN"));
                odVehDto.setVehID(getIntValue(rs, "VEH_ID"));
                odVehDto.setVehUID(getIntValue(rs, "UID"));
                odVehDto.setVIN(getStringValue(rs, "VIN_ID"));
                odVehDto.setAccountNo(getIntValue(rs, "ACCOUNT_NBR"));

                odVehDto.setBodyStyleInd(getStringValue(rs, "BODY_STYLE_IND"));
                odVehDto.setModelMakeInd(getStringValue(rs, "MODEL_MAKE_IND"));
                odVehDto.setModelCcYy(getStringValue(rs, "MODEL_CCYY"));
                odVehDto.setFuelTypeInd(getStringValue(rs, "FUEL_TYPE_IND"));
                odVehDto.setRegisteredState(getStringValue(rs, "STATE_REGISTERED"));
                odVehDto.setVehicleOwner(getStringValue(rs, "VEH_OWNER"));
                // The owner-type, TH indicator and power-unit flags are trimmed, so that they
                // compare equal to short literals such as 'P' even if the stored value carries
                // trailing spaces.
                odVehDto.setVehicleOwnerTypeInd(getStringValue(rs, "VEH_OWNER_TYPE_IND").Trim());
                odVehDto.setPlateNumber(getStringValue(rs, "PLATE_NBR"));
                odVehDto.setLicenceNumber(getStringValue(rs, "LICENSE_NBR"));
                odVehDto.setUnladenWeight(getIntValue(rs, "UNLADEN_WGT"));
                odVehDto.setMaxGrossWeight(getIntValue(rs, "MAX_GROSS_WGT"));
                odVehDto.setNumberOfAxle(getShortValue(rs, "AXLES"));
                odVehDto.setAxlesWeight(getIntValue(rs, "AXLE_WGT"));
                odVehDto.setTyreSize(getStringValue(rs, "TYRE_SIZE"));
                odVehDto.setTitleNumber(getStringValue(rs, "TITLE_NBR"));
                odVehDto.setUnitNumber(getStringValue(rs, "UNIT_NBR"));
                odVehDto.setTitleJur(getStringValue(rs, "TITLE_JUR"));
                odVehDto.setDealerName(getStringValue(rs, "DEALER_NAME"));
                odVehDto.setDealerPltState(getStringValue(rs, "DEALER_PLATE_STATE"));
                // Date columns are read with getDateTimeValue, and the width, height and length
                // measures with getDoubleValue. AXLES is read as a short to match setNumberOfAxle.
                odVehDto.setPltExpDate(getDateTimeValue(rs, "PLATE_EXP_DT"));
                odVehDto.setVehWidth(getDoubleValue(rs, "VEH_WIDTH"));
                odVehDto.setVehHeight(getDoubleValue(rs, "VEH_HEIGHT"));
                odVehDto.setVehLength(getDoubleValue(rs, "VEH_LENGTH"));
                odVehDto.setUSDOTNo(getIntValue(rs, "USDOT_NBR"));
                odVehDto.setIRPVehInd(getStringValue(rs, "IRP_VEH_IND"));
                odVehDto.setIRPBaseJur(getStringValue(rs, "IRP_BASE_JUR"));
                odVehDto.setVehStatusInd(getStringValue(rs, "VEH_STATUS_IND"));
                odVehDto.setVehStatusEffDt(getDateTimeValue(rs, "VEH_STATUS_EFF_DT"));
                odVehDto.setTHInd(getStringValue(rs, "TH_INDICATOR").Trim());
                odVehDto.setTHDate(getDateTimeValue(rs, "TH_DATE"));
                odVehDto.setMCSIPStep(getDoubleValue(rs, "MCSIP_STEP"));
                odVehDto.setPowerUnitF(getStringValue(rs, "POWER_UNIT_F").Trim());
                odVehDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odVehDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                odVehDto.setTIN(getIntValue(rs, "TIN"));
                odVehDto.setUnitNumber(getStringValue(rs, "UNIT_NBR"));
                
            }
            return odVehDto;
        }

        /// <summary>
        /// Returns how many latest-version vehicles the account holds. COUNT always returns one
        /// row, so the initial -1 is replaced by the count, which is 0 for an account without
        /// vehicles.
        /// </summary>
        public int getNoOFVehicles(int accountNumber)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getNoOFVehicles()");
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            int noOfVehicles = -1;

            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNumber", accountNumber);

            try
            {
                dbConn = getDatabaseConnection();

                sqlStr = CreateDBCommand(dbConn, NO_OF_VEHICLES);
                DbParameter[] paras = CreateDBParameter(sqlStr, 1);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR", accountNumber);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    // getINTValue reads VEH_CNT and turns a DBNull value into 0.
                    noOfVehicles = getINTValue(rs, "VEH_CNT");
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in  ODVehicleDaoDb2sp.getNoOFVehicles()-Data[" + StringUtil.GiveStringOfParas(Data) + "] Exception : " + e);
                throw new DaoException("DbException : ODVehicleDaoDb2sp.getNoOFVehicles() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            return noOfVehicles;
        }

        /// <summary>
        /// Returns the named column as an int, with DBNull mapped to 0. The name is trimmed before
        /// lookup, so " VEH_CNT " and "VEH_CNT" read the same column. A name that is not in the row
        /// makes the reader's indexer throw.
        /// </summary>
        public int getINTValue(DbDataReader rs, string fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return Convert.ToInt32(rs[fieldName.Trim()]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Inserts one complete vehicle row, taking VEH_ID and UID from the DTO. A new vehicle can
        /// take its VEH_ID from getNewVehicleSeqId, and a new version of an existing vehicle can
        /// take its UID from getNewVehicleUIDSeqId.
        /// </summary>
        public void insertVehicle(ODVehicleDto odVehicleDto)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.insertVehicle()");
            DbConnection dbConn = null;
            DbCommand pstmt = null;
            try
            {
                dbConn = getDatabaseConnection();
                pstmt = CreateDBCommand(dbConn, INSERT_VEHICLE);
                addPara(pstmt, odVehicleDto);
                pstmt.ExecuteNonQuery();
            }
            catch (DbException de)
            {
                // Database errors propagate as their original DbException without a log line.
                // Every other failure is logged together with the DTO's values and is then wrapped
                // in a DaoException.
                throw de;
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODVehicleDaoDb2sp.insertVehicle()-Data[" + StringUtil.InvokeMethods(odVehicleDto) + "]" + e.Message, e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.insertVehicle() : " + e.Message, e);
            }
            finally
            {
                if (pstmt != null)
                {
                    pstmt.Cancel();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting ODVehicleDaoDb2sp.insertVehicle()");
        }

        /// <summary>
        /// Lists 39 columns, each with a named placeholder of the same name. addPara fills exactly
        /// these 39 names, so adding or removing a column requires changing both places together.
        /// </summary>
        private string INSERT_VEHICLE = "INSERT INTO coo.MCS_PERMIT_VEH (VEH_ID,UID,VIN_ID,ACCOUNT_NBR,\r\n        BODY_STYLE_IND,MODEL_MAKE_IND,MODEL_CCYY,FUEL_TYPE_IND,STATE_REGISTERED,VEH_OWNER,VEH_OWNER_TYPE_IND,\r\n        PLATE_NBR,LICENSE_NBR,UNLADEN_WGT,MAX_GROSS_WGT,AXLES,AXLE_WGT,TYRE_SIZE,TITLE_NBR,TITLE_JUR,UNIT_NBR,DEALER_NAME,\r\n        DEALER_PLATE_STATE,PLATE_EXP_DT,VEH_WIDTH,VEH_HEIGHT,VEH_LENGTH,USDOT_NBR,TIN,IRP_VEH_IND,IRP_BASE_JUR,\r\n        VEH_STATUS_IND,VEH_STATUS_EFF_DT,TH_INDICATOR,TH_DATE,MCSIP_STEP,POWER_UNIT_F,LAST_UPD_TS,LAST_UPD_USERID) \r\n        VALUES (@VEH_ID,@UID,@VIN_ID,@ACCOUNT_NBR,@BODY_STYLE_IND,@MODEL_MAKE_IND,@MODEL_CCYY,@FUEL_TYPE_IND,\r\n        @STATE_REGISTERED,@VEH_OWNER,@VEH_OWNER_TYPE_IND,@PLATE_NBR,@LICENSE_NBR,@UNLADEN_WGT,@MAX_GROSS_WGT,\r\n        @AXLES,@AXLE_WGT,@TYRE_SIZE,@TITLE_NBR,@TITLE_JUR,@UNIT_NBR,@DEALER_NAME,@DEALER_PLATE_STATE,@PLATE_EXP_DT,\r\n        @VEH_WIDTH,@VEH_HEIGHT,@VEH_LENGTH,@USDOT_NBR,@TIN,@IRP_VEH_IND,@IRP_BASE_JUR,@VEH_STATUS_IND,@VEH_STATUS_EFF_DT\r\n        ,@TH_INDICATOR,@TH_DATE,@MCSIP_STEP,@POWER_UNIT_F,@LAST_UPD_TS,@LAST_UPD_USERID)";

        /// <summary>
        /// Builds the 39 named parameters from the DTO's values and attaches them to the command.
        /// insertVehicle and updateVehicle both use this method.
        /// </summary>
        private void addPara(DbCommand pstmt, ODVehicleDto odVehicleDto)
        {
            DbParameter[] paras = CreateDBParameter(pstmt, 39);
            PopulateDBParameter(paras[0], "VEH_ID", odVehicleDto.getVehID());
            PopulateDBParameter(paras[1], "UID", odVehicleDto.getVehUID());
            // VIN, make, owner, plate, license and unit number are bound through
            // PopulateDBParameterToUpper. Every other field is bound through PopulateDBParameter.
            PopulateDBParameterToUpper(paras[2], "VIN_ID", odVehicleDto.getVIN());
            PopulateDBParameter(paras[3], "ACCOUNT_NBR", odVehicleDto.getAccountNo());
            PopulateDBParameter(paras[4], "BODY_STYLE_IND", odVehicleDto.getBodyStyleInd());
            PopulateDBParameterToUpper(paras[5], "MODEL_MAKE_IND", odVehicleDto.getModelMakeInd());
            PopulateDBParameter(paras[6], "MODEL_CCYY", odVehicleDto.getModelCcYy());
            PopulateDBParameter(paras[7], "FUEL_TYPE_IND", odVehicleDto.getFuelTypeInd());
            PopulateDBParameter(paras[8], "STATE_REGISTERED", odVehicleDto.getRegisteredState());
            PopulateDBParameterToUpper(paras[9], "VEH_OWNER", odVehicleDto.getVehicleOwner());
            PopulateDBParameter(paras[10], "VEH_OWNER_TYPE_IND", odVehicleDto.getVehicleOwnerTypeInd());
            PopulateDBParameterToUpper(paras[11], "PLATE_NBR", odVehicleDto.getPlateNumber());
            PopulateDBParameterToUpper(paras[12], "LICENSE_NBR", odVehicleDto.getLicenseNumber());
            PopulateDBParameter(paras[13], "UNLADEN_WGT", odVehicleDto.getUnladenWeight());
            PopulateDBParameter(paras[14], "MAX_GROSS_WGT", odVehicleDto.getMaxGrossWeight());
            PopulateDBParameter(paras[15], "AXLES", odVehicleDto.getNumberOfAxle());
            PopulateDBParameter(paras[16], "AXLE_WGT", odVehicleDto.getAxlesWeight());
            PopulateDBParameter(paras[17], "TYRE_SIZE", odVehicleDto.getTyreSize());
            PopulateDBParameter(paras[18], "TITLE_NBR", odVehicleDto.getTitleNumber());
            PopulateDBParameter(paras[19], "TITLE_JUR", odVehicleDto.getTitleJur());
            PopulateDBParameter(paras[20], "DEALER_NAME", odVehicleDto.getDealerName());
            PopulateDBParameter(paras[21], "DEALER_PLATE_STATE", odVehicleDto.getDealerPltState());
            PopulateDBParameter(paras[22], "PLATE_EXP_DT", odVehicleDto.getPltExpDate());
            PopulateDBParameter(paras[23], "VEH_WIDTH", odVehicleDto.getVehWidth());
            PopulateDBParameter(paras[24], "VEH_HEIGHT", odVehicleDto.getVehHeight());
            PopulateDBParameter(paras[25], "VEH_LENGTH", odVehicleDto.getVehLength());
            PopulateDBParameter(paras[26], "USDOT_NBR", odVehicleDto.getUSDOTNo());
            PopulateDBParameter(paras[27], "TIN", odVehicleDto.getTIN());
            PopulateDBParameter(paras[28], "IRP_VEH_IND", odVehicleDto.getIRPVehInd());
            PopulateDBParameter(paras[29], "IRP_BASE_JUR", odVehicleDto.getIRPBaseJur());
            PopulateDBParameter(paras[30], "VEH_STATUS_IND", odVehicleDto.getVehStatusInd());
            PopulateDBParameter(paras[31], "VEH_STATUS_EFF_DT", odVehicleDto.getVehStatusEffDt());
            PopulateDBParameter(paras[32], "TH_INDICATOR", odVehicleDto.getTHInd());
            PopulateDBParameter(paras[33], "TH_DATE", odVehicleDto.getTHDate());
            PopulateDBParameter(paras[34], "MCSIP_STEP", odVehicleDto.getMCSIPStep());
            PopulateDBParameter(paras[35], "POWER_UNIT_F", odVehicleDto.getPowerUnitF());
            PopulateDBParameter(paras[36], "LAST_UPD_TS", odVehicleDto.getLastUpdTs());
            PopulateDBParameter(paras[37], "LAST_UPD_USERID", odVehicleDto.getLastUpdUserId());
            // UNIT_NBR takes the last slot even though its column comes earlier in the INSERT
            // list. Each value is identified by its parameter name, not by its position.
            PopulateDBParameterToUpper(paras[38], "UNIT_NBR", odVehicleDto.getUnitNumber());
            pstmt.Parameters.AddRange(paras);
        }
        /// <summary>
        /// Looks up account number, CAN, USDOT number, business name and VIN by any mix of those
        /// keys. A numeric key of 0 or less, and a VIN of "", are skipped. When several rows match,
        /// the DTO from the last row read is returned, and null is returned when none match.
        /// </summary>
        public ODVehicleDto getVehicleDtoForAccCanUsdotVin(int accountNumber, int clientNumber, int usdotNumber, string VIN)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getVehicleDtoForAccCanUsdotVin()");
            DbConnection conn = null;

            DbDataReader rs = null;
            DbCommand sqlStr = null;
            ODVehicleDto dto = null;
            ODAccountDto odaccdto = null;
            int paracount = 0;
            int parasCounter = 0;
            String query = "";
            query = SQL_GET_DTO_FOR_ACC_CAN_USDOT_VIN;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNumber", accountNumber);
            Data.Add("clientNumber", clientNumber);
            Data.Add("usdotNumber", usdotNumber);
            Data.Add("VIN", VIN);
          
            try
            {
                conn = getDatabaseConnection();
                sqlStr = conn.CreateCommand();
                if (accountNumber > 0)
                {
                    query = query + " AND A.ACCOUNT_NBR=@ACCOUNT_NBR ";
                    paracount++;
                }
                if (clientNumber > 0)
                {
                    query = query + " AND A.MCS_CAN=@MCS_CAN ";
                    paracount++;
                }
                if (usdotNumber > 0)
                {
                    query = query + " AND A.USDOT_NBR=@USDOT_NBR ";
                    paracount++;
                }

                // The VIN test compares only against "", so a null VIN still adds the clause and
                // is bound as the parameter value.
                if (VIN != "")
                {
                    query = query + " AND V.VIN_ID=@VIN_ID";
                    paracount++;
                }
                DbParameter[] paras = CreateDBParameter(sqlStr, paracount);
               
                if (accountNumber > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "ACCOUNT_NBR", accountNumber);
                }
                if (clientNumber > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "MCS_CAN", clientNumber);
                }
                if (usdotNumber > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "USDOT_NBR", usdotNumber);
                }
                if (VIN != "")
                {
                    PopulateDBParameter(paras[parasCounter++], "VIN_ID", VIN);
                }
                // CommandText is set only after every clause has been appended, because the
                // command is created before the query text is complete.
                sqlStr.CommandText = query;
                
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                
                while (rs.Read())
                {
                    // Each row creates a new vehicle DTO and account DTO. The CAN and business
                    // name go on the account DTO, which is attached to the vehicle DTO.
                    odaccdto = new ODAccountDto();
                    dto = new ODVehicleDto();
                    odaccdto.setCarrierName(getStringValue(rs,"BUS_NAME"));
                    odaccdto.setCAN(getIntValue(rs,"MCS_CAN"));
                    dto.setAccountNo(getIntValue(rs,"ACCOUNT_NBR"));
                    dto.setUSDOTNo(getIntValue(rs, "USDOT_NBR"));
                    dto.setVIN(getStringValue(rs, "VIN_ID"));
                    dto.setODAccountDto(odaccdto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  ODVehicleDaoDb2sp.getVehicleDtoForAccCanUsdotVin()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getVehicleDtoForAccCanUsdotVin()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting from ODVehicleDaoDb2sp.getVehicleDtoForAccCanUsdotVin() ");
            return dto;
        }

        /// <summary>
        /// Returns a vehicle's latest version for copying, found by any mix of VIN, license number
        /// and title number. Each argument equal to "" is skipped. When several rows match, the
        /// last row read is returned, and null is returned when none match.
        /// </summary>
        public ODVehicleDto fetchVehicleForCopy(String vin, String licenseNo, String titleNo)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.fetchVehicleForCopy()");
            DbConnection conn = null;

            DbDataReader rs = null;
            DbCommand sqlStr = null;
            ODVehicleDto dto = null;
            int paracount = 0;
            int parasCounter = 0;
            String query = "";
            query = SQL_GET_DTO_FOR_COPY_VEH;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("vin", vin);
            Data.Add("licenseNo", licenseNo);
            Data.Add("titleNo", titleNo);

            try
            {
                conn = getDatabaseConnection();
                sqlStr = conn.CreateCommand();
                // With all three arguments empty, no filter is added and the loop below walks the
                // latest version of every vehicle in the table.
                if (vin != "")
                {
                    query = query + " AND V.VIN_ID=@VIN_ID ";
                    paracount++;
                }
                if (licenseNo != "")
                {
                    query = query + " AND V.LICENSE_NBR=@LICENSE_NBR ";
                    paracount++;
                }
                if (titleNo != "")
                {
                    query = query + " AND V.TITLE_NBR=@TITLE_NBR ";
                    paracount++;
                }
                DbParameter[] paras = CreateDBParameter(sqlStr, paracount);
                if (vin != "")
                {
                    PopulateDBParameter(paras[parasCounter++], "VIN_ID", vin);
                }
                if (licenseNo != "")
                {
                    PopulateDBParameter(paras[parasCounter++], "LICENSE_NBR", licenseNo);
                }

                if (titleNo != "")
                {
                    PopulateDBParameter(paras[parasCounter++], "TITLE_NBR", titleNo);
                }
                sqlStr.CommandText = query;
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                   // The new DTO is replaced at once by the object that rsToDto returns.
                   dto = new ODVehicleDto();
                   dto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  ODVehicleDaoDb2sp.fetchVehicleForCopy()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.fetchVehicleForCopy()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting from ODVehicleDaoDb2sp.fetchVehicleForCopy() ");
            return dto;
        }

        /// <summary>
        /// Searches active power units, with POWER_UNIT_F 'P' and VEH_STATUS_IND 'A', by optional
        /// account, VIN, model year, business-name prefix and license number. Each match is
        /// returned with its business name. When isFromVehConfig is true, the search starts from
        /// GET_POWER_UNIT_DETAILS1, which also requires an active configuration row.
        /// </summary>
        public ODVehicleDto[] getPUVehicleByAccNbr(int accountNbr, String vin, int year, String regName, Boolean isFromVehConfig, string plateNo)
        {
            DbConnection dbConnection = null; DbCommand dbCommand = null; DbDataReader rs = null;
            ODVehicleDto vehDto = new ODVehicleDto();
            List<ODVehicleDto> vehList = new List<ODVehicleDto>();
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("vin", vin);
            Data.Add("accountNbr", accountNbr);
            Data.Add("year", year);
            Data.Add("regName", regName);
            Data.Add("plateNo", plateNo);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = dbConnection.CreateCommand();
                if (isFromVehConfig)
                {
                    GET_POWER_UNIT_DETAILS = GET_POWER_UNIT_DETAILS1;
                }
                // Each filter appends its clause through ConcateSqlQueryUtil.concateSqlQuery and
                // attaches its own one-element parameter array. Clause and value are therefore
                // added together, and no shared counter has to stay in step.
                if (accountNbr > 0)
                {
                    GET_POWER_UNIT_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_POWER_UNIT_DETAILS, "P.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                    dbCommand.Parameters.AddRange(paras);
                }
                // vin.Length is read directly, so callers pass "" rather than null to skip the VIN
                // filter. A null VIN would fail here and would be rethrown through the catch
                // below.
                if (vin.Length > 0)
                {
                    GET_POWER_UNIT_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_POWER_UNIT_DETAILS, "P.VIN_ID = @VIN_ID_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "VIN_ID_IN", vin);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (year > 0)
                {
                    GET_POWER_UNIT_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_POWER_UNIT_DETAILS, "P.MODEL_CCYY = @MODEL_CCYY_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "MODEL_CCYY_IN", year);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    GET_POWER_UNIT_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_POWER_UNIT_DETAILS, "BC.BUS_NAME LIKE  @BUS_NAME ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "BUS_NAME", regName + "%");
                    dbCommand.Parameters.AddRange(paras);
                }
                if (StringUtil.isNotBlank(plateNo))
                {
                    GET_POWER_UNIT_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_POWER_UNIT_DETAILS, "P.LICENSE_NBR = @LICENSE_NBR_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "LICENSE_NBR_IN", plateNo);
                    dbCommand.Parameters.AddRange(paras);
                }
                // The latest-version test here is per account, VIN, model year and power-unit
                // flag, not per VEH_ID. BUS_UID is limited to the account's highest value, so each
                // vehicle carries the current business name.
                dbCommand.CommandText = GET_POWER_UNIT_DETAILS + " AND P.UID = (SELECT MAX(V.UID) FROM MCS_PERMIT_VEH AS V WHERE V.ACCOUNT_NBR = P.ACCOUNT_NBR AND V.VIN_ID = P.VIN_ID AND V.MODEL_CCYY = P.MODEL_CCYY AND V.POWER_UNIT_F = P.POWER_UNIT_F) AND BC.BUS_UID = (SELECT MAX(BUS_UID) FROM MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = P.ACCOUNT_NBR)";
                dbCommand.CommandType = CommandType.Text;
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    vehDto = rsToDto(rs);
                    // The business name is read from the same row and attached with setRegName
                    // after rsToDto has mapped the vehicle columns.
                    vehDto.setRegName(getStringValue(rs, "BUS_NAME"));
                    vehList.Add(vehDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal(" Exception in ODVehicleDaoDb2sp.getPUVehicleByAccNbr()-Data[" + StringUtil.GiveStringOfParas(Data) + "] " + ex.Message, ex);
                // Unlike most methods here, failures are wrapped in a plain Exception, not a
                // DaoException.
                throw new Exception("Error while fetching ODVehicleDaoDb2sp().getPUVehicleByAccNbr() " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting ODVehicleDaoDb2sp.getPUVehicleByAccNbr()");
            return vehList.ToArray();
        }

        /// <summary>
        /// Returns the account's latest-version rows whose POWER_UNIT_F is 'T', as a typed array
        /// that is empty when there are none.
        /// </summary>
        public ODVehicleDto[] getTrailerVehicleDetails(int accountno)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getTrailerVehicleDetails()");
            ArrayList vehlist = new ArrayList();
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountno", accountno);
            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, SQL_FETCH_TRAILER_VEH_DETAILS);
                DbParameter[] paras = CreateDBParameter(sqlStr, 1);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR", accountno);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    ODVehicleDto vehdto = rsToDto(rs);
                    vehlist.Add(vehdto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.getTrailerVehicleDetails()-Data[" + StringUtil.GiveStringOfParas(Data) + "]: " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getTrailerVehicleDetails() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            vehlist.TrimToSize();
            logger.debug("exiting ODVehicleDaoDb2sp.getTrailerVehicleDetails()");
            return (ODVehicleDto[])vehlist.ToArray(typeof(ODVehicleDto));
        }

        /// <summary>
        /// Returns the account's latest-version rows whose POWER_UNIT_F is 'P', as a typed array
        /// that is empty when there are none.
        /// </summary>
        public ODVehicleDto[] getPowerUnitVehicleDetails(int accountno)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getPowerUnitVehicleDetails()");
            ArrayList vehlist = new ArrayList();
            DbConnection dbConn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountno", accountno);
            try
            {
                dbConn = getDatabaseConnection();
                sqlStr = CreateDBCommand(dbConn, SQL_FETCH_POWER_VEH_DETAILS);
                DbParameter[] paras = CreateDBParameter(sqlStr, 1);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR", accountno);
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    ODVehicleDto vehdto = rsToDto(rs);
                    vehlist.Add(vehdto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODVehicleDaoDb2sp.getPowerUnitVehicleDetails()-Data[" + StringUtil.GiveStringOfParas(Data) + "]: " + e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.getPowerUnitVehicleDetails() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (sqlStr != null)
                    sqlStr.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            vehlist.TrimToSize();
            logger.debug("exiting ODVehicleDaoDb2sp.getPowerUnitVehicleDetails()");
            return (ODVehicleDto[])vehlist.ToArray(typeof(ODVehicleDto));

        }

        /// <summary>
        /// Lists latest-version vehicles together with their account number, CAN and current
        /// business name. Each numeric filter applies when it is greater than 0, while business
        /// name and license apply when they are non-blank. Every vehicle DTO carries an
        /// ODAccountDto built from the same row, and an empty list means no match.
        /// </summary>
        public List<ODVehicleDto> getListOfVeh(int accountNumber, int usdotNumber, int clientNumber,String regName, string plateNo)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getListOfVeh()");
            DbConnection conn = null;
            
            DbDataReader rs = null;
            DbCommand sqlStr = null;
            List<ODVehicleDto> vehList = new List<ODVehicleDto>();
            int paracount = 0;
            int parasCounter = 0;
            String query = "";
            query = SQL_FOR_GET_VEH;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNumber", accountNumber);
            Data.Add("usdotNumber", usdotNumber);
            Data.Add("clientNumber", clientNumber);
            Data.Add("regName", regName);
            Data.Add("plateNo", plateNo);

            try
            {
                conn = getDatabaseConnection();
                sqlStr = conn.CreateCommand();
                if (accountNumber > 0)
                {
                    query = query + " AND B.ACCOUNT_NBR=@ACCOUNT_NBR ";
                    paracount++;
                }
                if (clientNumber > 0)
                {
                    query = query + " AND B.MCS_CAN=@MCS_CAN ";
                    paracount++;
                }
                if (usdotNumber > 0)
                {
                    query = query + " AND B.USDOT_NBR=@USDOT_NBR ";
                    paracount++;
                }
                // The business-name clause is tested with isBlank plus a null check, but its
                // binding below is tested with a null check and Length. Both passes must keep
                // adding the same clauses in the same order.
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    query = query + " AND BC.BUS_NAME LIKE @BUS_NAME_IN ";
                    paracount++;
                }
                if (StringUtil.isNotBlank(plateNo))
                {
                    query = query + " AND V.LICENSE_NBR=@LICENSE_NBR";
                    paracount++;
                }
                DbParameter[] paras = CreateDBParameter(sqlStr, paracount);
                if (accountNumber > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "ACCOUNT_NBR", accountNumber);
                }
                if (clientNumber > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "MCS_CAN", clientNumber);
                }
                if (usdotNumber > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "USDOT_NBR", usdotNumber);
                }
                if (regName != null && regName.Length > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "BUS_NAME_IN", regName + "%");
                }
                if (StringUtil.isNotBlank(plateNo))
                {
                    PopulateDBParameter(paras[parasCounter++], "LICENSE_NBR", plateNo);
                }
                sqlStr.Parameters.AddRange(paras);
                sqlStr.CommandText = query;
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    ODVehicleDto odveDto = new ODVehicleDto();
                    ODAccountDto odAccountDto = new ODAccountDto();
                    // The account DTO is filled from the joined row. CAN comes from the client
                    // table, and TIN and USDOT_NBR come from the vehicle columns.
                    odAccountDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                    odAccountDto.setCAN(getIntValue(rs, "MCS_CAN"));
                    odAccountDto.setTIN(getIntValue(rs, "TIN"));
                    odAccountDto.setUSDOTNo(getIntValue(rs, "USDOT_NBR"));
                    // rsToDto replaces the empty DTO created above. The account DTO, unit number,
                    // business name and license number are then set on the object that rsToDto
                    // returned.
                    odveDto = rsToDto(rs);
                    odveDto.setODAccountDto(odAccountDto);
                    odveDto.setUnitNumber(getStringValue(rs, "UNIT_NBR"));
                    odveDto.setRegName(getStringValue(rs, "BUS_NAME"));
                    odveDto.setLicenceNumber(getStringValue(rs, "LICENSE_NBR"));
                    vehList.Add(odveDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  ODVehicleDaoDb2sp.getListOfVeh()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getListOfVeh()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return vehList;
        }



        /// <summary>
        /// Counts latest-version vehicles joined to their latest client row, so a caller can size
        /// the pager for getListOfVehInDataSet. The tin argument is compared with C.ACCOUNT_NBR.
        /// Each filter applies only when it is greater than 0.
        /// </summary>
        public int getListOfVehCountInDataSet(int can, int tin, int usdot)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getListOfVehCountInDataSet()");
            DbConnection conn = null;

            DbDataReader rs = null;
            DbCommand sqlStr = null;
            DbParameter[] paras = null;
            int paracount = 0;
            int parasCounter = 0;
            int totalrecords = -1;
            // The joins and latest-version tests match the ones in getListOfVehInDataSet, so this
            // count agrees with the rows that method pages through when both get the same filters.
            String countsql = "SELECT COUNT (*) AS RECORDCOUNT " + 
                                    " FROM  MCS_PERMIT_VEH A , MCS_PERMIT_CLIENT C " +
                                    " WHERE A.UID =(SELECT MAX(UID) FROM MCS_PERMIT_VEH WHERE VEH_ID = A.VEH_ID) AND " +
                                    " C.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM MCS_PERMIT_CLIENT " +
                                     "  WHERE ACCOUNT_NBR = C.ACCOUNT_NBR) AND C.ACCOUNT_NBR=A.ACCOUNT_NBR";
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("can", can);
            Data.Add("tin", tin);
            Data.Add("usdot", usdot);
            try
            {
                conn = getDatabaseConnection();
                if (can > 0)
                {
                    countsql += " AND C.MCS_CAN=@MCS_CAN";
                    paracount++;
                }
                if (tin > 0)
                {
                    countsql += " AND C.ACCOUNT_NBR=@ACCOUNT_NBR";
                    paracount++;  
                }
                if (usdot > 0)
                {
                    countsql += " AND C.USDOT_NBR=@USDOT_NBR";
                    paracount++;
                }
                sqlStr = CreateDBCommand(conn,countsql);
                paras = CreateDBParameter(sqlStr, paracount);
                if (can > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "MCS_CAN", can);
                }
                if (tin > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "ACCOUNT_NBR", tin);
                }
                if (usdot > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "USDOT_NBR", usdot); 
                }
                sqlStr.Parameters.AddRange(paras);
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    // COUNT returns one row, so the initial -1 is replaced by the count. DBNull
                    // would map to 0.
                    totalrecords = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  ODVehicleDaoDb2sp.getListOfVehCountInDataSet()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getListOfVehCountInDataSet()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return totalrecords;
        }

        /// <summary>
        /// Returns one page of latest-version vehicles together with their client's CAN, filtered
        /// like getListOfVehCountInDataSet and ordered by a column of the vehicle table. A blank
        /// sort name falls back to ACCOUNT_NBR. Pages are numbered from 1.
        /// </summary>
        public DataSet getListOfVehInDataSet(int can, int tin, int usdot, String sortexpression, SortDirection direction, int pagesize,
            int pageindex)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getListOfVehInDataSet()");
            DbConnection conn = null;
            DbCommand sqlStr = null;
            DataSet ds = new DataSet();
            int paracount = 0;
            int parasCounter = 0;
            String strSort = direction == SortDirection.Ascending ? "ASC" : "DESC";
            // Trim is called on sortexpression directly, so it must not be null. A blank value
            // becomes ACCOUNT_NBR.
            if (StringUtil.isBlank(sortexpression.Trim()))
            {
                sortexpression = "ACCOUNT_NBR";
            }
            // The sanitized name is prefixed with V., so the sort always applies to a vehicle
            // column. For example, "MODEL_MAKE_IND" becomes ORDER BY V.MODEL_MAKE_IND.
            String selectClause = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY V." + toSqlIdentifier(sortexpression) + " " + strSort + ")Row,V.ACCOUNT_NBR , V.VEH_ID," +
                "V.UID,V.VIN_ID,V.MODEL_MAKE_IND,B.MCS_CAN";
            string fromAndWhere = " FROM coo.MCS_PERMIT_VEH V , coo.MCS_PERMIT_CLIENT B\r\n                WHERE V.UID =(SELECT MAX(UID) FROM coo.MCS_PERMIT_VEH WHERE VEH_ID = V.VEH_ID)\r\n                AND B.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE \r\n                ACCOUNT_NBR = B.ACCOUNT_NBR) AND B.ACCOUNT_NBR=V.ACCOUNT_NBR ";
            String sql = "";


            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("can", can);
            Data.Add("tin", tin);
            Data.Add("usdot", usdot);
            Data.Add("sortexpression", sortexpression);
            Data.Add("direction", direction);
            try
            {
                conn = getDatabaseConnection();
                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                if (can > 0)
                {
                    fromAndWhere += " AND B.MCS_CAN=@MCS_CAN";
                    paracount++;
                }
                if (tin > 0)
                {
                    fromAndWhere += " AND B.ACCOUNT_NBR=@ACCOUNT_NBR";
                    paracount++;
                }
                if (usdot > 0)
                {
                    fromAndWhere += " AND B.USDOT_NBR=@USDOT_NBR";
                    paracount++;
                }
                sql = selectClause + fromAndWhere + ")";
                
                 // The paging works as in the inquiry above. For example, PageIndex 2 with
                 // PageSize 25 keeps rows 26 to 50.
                 sql += " SELECT *  FROM TempEntries  WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";

                sqlStr = CreateDBCommand(conn, sql);
                // The two paging parameters are bound after the optional filters, in the last two
                // slots.
                paracount += 2;
                DbParameter[] paras = CreateDBParameter(sqlStr, paracount);
                if (can > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "MCS_CAN", can);
                }
                if (tin > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "ACCOUNT_NBR", tin);
                }
                if (usdot > 0)
                {
                    PopulateDBParameter(paras[parasCounter++], "USDOT_NBR", usdot);
                }
                PopulateDBParameter(paras[parasCounter++], "PageIndex", pageindex);
                PopulateDBParameter(paras[parasCounter++], "PageSize", pagesize);
                sqlStr.Parameters.AddRange(paras);
                da.SelectCommand = sqlStr;
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  ODVehicleDaoDb2sp.getListOfVehInDataSet()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getListOfVehInDataSet()-" + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// Returns the vehicles listed on one permit amendment, in the version recorded on that
        /// permit. Only the fields that SQL_GET_VEH_FOR_LOAD_DIMENSION selects are filled:
        /// identity, registration, unit, axles, dimensions and the power-unit flag.
        /// </summary>
        public List<ODVehicleDto> getVehiclesForLoadDimension(int accountNo, string permitCd, int year, int seqNo, int suppNo)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getVehiclesForLoadDimension()");
            DbConnection conn = null;
           
            DbDataReader rs = null;
            DbCommand sqlStr = null;
            List<ODVehicleDto> vehicles = new List<ODVehicleDto>();
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNo", accountNo);
            Data.Add("permitCd", permitCd);
            Data.Add("year", year);
            Data.Add("seqNo", seqNo);
            Data.Add("suppNo", suppNo);
           
            try
            {
                conn = getDatabaseConnection();
                sqlStr = conn.CreateCommand();
                DbParameter[] paras = CreateDBParameter(sqlStr, 5);
               
                PopulateDBParameter(paras[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(paras[1], "PERMIT_CD", permitCd);
                PopulateDBParameter(paras[2], "PERMIT_CCYY", year);
                PopulateDBParameter(paras[3], "SEQ_NBR", seqNo);
                // suppNo is bound to AMENDMENT_NBR. All five keys are required, so a permit with
                // no matching amendment yields an empty list.
                PopulateDBParameter(paras[4], "AMENDMENT_NBR", suppNo);

                sqlStr.Parameters.AddRange(paras);
                sqlStr.CommandText = SQL_GET_VEH_FOR_LOAD_DIMENSION;
                rs = sqlStr.ExecuteReader();
                while (rs.Read())
                {
                    ODVehicleDto odveDto = new ODVehicleDto();
                    odveDto.setVIN(getStringValue(rs, "VIN_ID"));
                    odveDto.setBodyStyleInd(getStringValue(rs, "BODY_STYLE_IND"));
                    odveDto.setModelMakeInd(getStringValue(rs, "MODEL_MAKE_IND"));
                    odveDto.setModelCcYy(getStringValue(rs, "MODEL_CCYY"));
                    odveDto.setRegisteredState(getStringValue(rs,"STATE_REGISTERED"));
                    odveDto.setPlateNumber(getStringValue(rs,"PLATE_NBR"));
                    odveDto.setLicenceNumber(getStringValue(rs,"LICENSE_NBR"));
                    odveDto.setUnitNumber(getStringValue(rs, "UNIT_NBR"));
                    odveDto.setNumberOfAxle(getShortValue(rs, "AXLES"));
                    odveDto.setVehHeight(getDoubleValue(rs, "VEH_HEIGHT"));
                    odveDto.setVehWidth(getDoubleValue(rs, "VEH_WIDTH"));
                    odveDto.setVehLength(getDoubleValue(rs, "VEH_LENGTH"));
                    // The column is read under the same spelling, Power_Unit_F, that the select
                    // list uses.
                    odveDto.setPowerUnitF(getStringValue(rs, "Power_Unit_F"));
                    vehicles.Add(odveDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  ODVehicleDaoDb2sp.getVehiclesForLoadDimension()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getVehiclesForLoadDimension()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return vehicles;
        }

        /// <summary>
        /// Overwrites one existing row in place, identified by the DTO's VEH_ID and UID, using the
        /// same parameter set as insertVehicle. No new version is created.
        /// </summary>
        public void updateVehicle(ODVehicleDto odVehicleDto)
        {
            logger.debug("Entering in ODVehicleDaoDb2sp.updateVehicle()");
            DbConnection dbConn = null;
            DbCommand pstmt = null;
            try
            {
                dbConn = getDatabaseConnection();
                pstmt = CreateDBCommand(dbConn, SQL_UPDATE_VEH);
                addPara(pstmt, odVehicleDto);
                pstmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in ODVehicleDaoDb2sp.updateVehicle()-Data[" + StringUtil.InvokeMethods(odVehicleDto) + "]" + e.Message, e);
                throw new DaoException("Exception : ODVehicleDaoDb2sp.updateVehicle() : " + e.Message, e);
            }
            finally
            {
                if (pstmt != null)
                {
                    pstmt.Cancel();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Ending of ODVehicleDaoDb2sp.updateVehicle()");
        }

        /// <summary>
        /// Returns the largest value of one vehicle column among the vehicles on a permit
        /// amendment. The values come from the exact versions recorded on that amendment. For
        /// example, widths of 8.5 and 10 give 10.0, and an amendment with no vehicles gives 0.0.
        /// </summary>
        public double getMaxVehWidthHeight(string fieldName, int accountNo, string permitCd, int year, int seqNo, int suppNo)
        {
            double retValue = 0.0;
            logger.debug("Entering ODVehicleDaoDb2sp.getMaxVehWidthHeight()");
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("fieldName", fieldName);
            Data.Add("accountNo", accountNo);
            Data.Add("permitCd", permitCd);
            Data.Add("year", year);
            Data.Add("seqNo", seqNo);
            Data.Add("suppNo", suppNo);
            DbConnection conn = null;
            DbCommand sqlStr = null;
            DbDataReader rs = null;

            // fieldName is reduced to a bare identifier before it is spliced into MAX(V.…). The
            // result is read from the alias W as a single scalar.
            string sqlQuery =
                "SELECT MAX(V." + toSqlIdentifier(fieldName) + ") W FROM MCS_PERMIT_VEH V,MCS_PERMIT_ODOW_VEH OV " +
                "WHERE OV.ACCOUNT_NBR=@ACCOUNT_NBR AND OV.PERMIT_CD=@PERMIT_CD AND OV.PERMIT_CCYY=@PERMIT_CCYY AND OV.SEQ_NBR=@SEQ_NBR"+
                " AND OV.AMENDMENT_NBR=@AMENDMENT_NBR AND OV.VEH_ID=V.VEH_ID AND OV.VEH_UID=V.UID";

            try
            {
                conn = getDatabaseConnection();
                sqlStr = CreateDBCommand(conn, sqlQuery);
                DbParameter[] paras = CreateDBParameter(sqlStr, 5);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(paras[1], "PERMIT_CD", permitCd);
                PopulateDBParameter(paras[2], "PERMIT_CCYY", year);
                PopulateDBParameter(paras[3], "SEQ_NBR", seqNo);
                PopulateDBParameter(paras[4], "AMENDMENT_NBR", suppNo);
                sqlStr.Parameters.AddRange(paras);
                // An amendment with no vehicle rows makes MAX return NULL, which arrives as DBNull
                // and becomes 0.0.
                retValue = sqlStr.ExecuteScalar() == DBNull.Value ? 0.0d : Convert.ToDouble(sqlStr.ExecuteScalar());          
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODVehicleDaoDb2sp.getMaxVehWidthHeight()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + e.Message, e);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getMaxVehWidthHeight():" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (sqlStr != null)
                {
                    sqlStr.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending ODVehicleDaoDb2sp.getMaxVehWidthHeight()");
            return retValue;
        }
        /// <summary>
        /// Finds the latest row that matches account, VIN, unit number and plate all together. All
        /// four are bound even when they are empty, and the method returns null when no row
        /// matches.
        /// </summary>
        public ODVehicleDto getVehicleByAccVinUnitPlate(int accountNbr, string vin, string unitNbr, string plateNbr)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getVehicleByAccVinUnitPlate()");
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNbr", accountNbr);
            Data.Add("vin", vin);
            Data.Add("unitNbr", unitNbr);
            Data.Add("plateNbr", plateNbr);
            ODVehicleDto vehDto = null;
            DbCommand dbCmd = null;
            DbConnection dbConn=null;
            DbDataReader dbReader = null;

            try
            {

                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, GET_VEH_BY_AC_VIN_UNIT_PLATE);
                DbParameter[] paras = CreateDBParameter(dbCmd, 4);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                PopulateDBParameter(paras[1], "PLATE_NBR_IN", plateNbr);
                PopulateDBParameter(paras[2], "UNIT_NBR_IN", unitNbr);
                PopulateDBParameter(paras[3], "VIN_ID_IN", vin);
                dbCmd.Parameters.AddRange(paras);
                dbReader = dbCmd.ExecuteReader();
                if(dbReader.Read())
                    vehDto = rsToDto(dbReader);
            }
            catch (DaoException de)
            {
                logger.fatal("DbException in ODVehicleDaoDb2sp.getVehicleByAccVinUnitPlate() -Data["+StringUtil.GiveStringOfParas(Data)+"]" 
                    + de.Message, de);
                throw new DaoException("DbException in ODVehicleDaoDb2sp.getVehicleByAccVinUnitPlate()" + de.Message, de);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODVehicleDaoDb2sp.getVehicleByAccVinUnitPlate()-Data["+StringUtil.GiveStringOfParas(Data)+"]"
                    + e.Message, e);
                throw new Exception("Exception in ODVehicleDaoDb2sp.getVehicleByAccVinUnitPlate()" + e.Message, e);
            }
            finally
            {
                if (dbReader != null) 
                    dbReader.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting from ODVehicleDaoDb2sp.getVehicleByAccVinUnitPlate()");
            return vehDto;
        }

        /// <summary>
        /// Returns the latest version of one vehicle within one account, or null when the account
        /// does not hold that VEH_ID.
        /// </summary>
        public ODVehicleDto getVehByAccountVehId(int accountNbr, int vehId)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getVehByAccountVehId()");
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNbr", accountNbr);
            Data.Add("vehId", vehId);
            ODVehicleDto vehDto = null;
            DbCommand dbCmd = null;
            DbConnection dbConn = null;
            DbDataReader dbReader = null;
            try
            {
                dbConn = getDatabaseConnection();

                dbCmd = CreateDBCommand(dbConn, GET_VEH_BY_ACCOUNT_VEH_ID);
                DbParameter[] paras = CreateDBParameter(dbCmd, 2);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                PopulateDBParameter(paras[1], "VEH_ID_IN", vehId);
                dbCmd.Parameters.AddRange(paras);
                dbReader = dbCmd.ExecuteReader();
                if (dbReader.Read())
                    vehDto = rsToDto(dbReader);
            }
            catch (DbException de)
            {
                logger.fatal("DbException in ODVehicleDaoDb2sp.getVehByAccountVehId()-Data[" + StringUtil.GiveStringOfParas(Data) + "]"
                    + de.Message, de);
                throw new DaoException("DbException in ODVehicleDaoDb2sp.getVehByAccountVehId()" + de.Message, de);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODVehicleDaoDb2sp.getVehByAccountVehId()-Data[" + StringUtil.GiveStringOfParas(Data) + "]"
                    + e.Message, e);
                throw new Exception("Exception in ODVehicleDaoDb2sp.getVehByAccountVehId()" + e.Message, e);
            }
            finally
            {
                if (dbReader != null)
                    dbReader.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting from ODVehicleDaoDb2sp.getVehByAccountVehId()");
            return vehDto;
        }

        /// <summary>
        /// Searches active escort vehicles, with POWER_UNIT_F 'E' and VEH_STATUS_IND 'A', by
        /// optional account, VIN, model year, license number and business-name prefix. Each match
        /// carries the current business name. A failure surfaces as a plain Exception.
        /// </summary>
        public GenUtil.Dto.OO.ODVehicleDto[] getEscortVehicleByAccNbr(int accountNbr, String vin, int year, String regName, string plateNo)
        {
            logger.debug("Entering ODVehicleDaoDb2sp.getEscortVehicleByAccNbr()");
            DbConnection dbConnection = null; DbCommand dbCommand = null; DbDataReader rs = null;
            ODVehicleDto vehDto = new ODVehicleDto();
            List<ODVehicleDto> vehList = new List<ODVehicleDto>();
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("vin", vin);
            Data.Add("accountNbr", accountNbr);
            Data.Add("year", year);
            Data.Add("regName", regName);
            Data.Add("plateNo", plateNo);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = dbConnection.CreateCommand();
                if (accountNbr > 0)
                {
                    GET_ESCORT_VEHICLE_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_ESCORT_VEHICLE_DETAILS, "P.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                    dbCommand.Parameters.AddRange(paras);
                }
                // vin.Length is read directly, so callers pass "" rather than null to skip the VIN
                // filter.
                if (vin.Length > 0)
                {
                    GET_ESCORT_VEHICLE_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_ESCORT_VEHICLE_DETAILS, "P.VIN_ID = @VIN_ID_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "VIN_ID_IN", vin);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (year > 0)
                {
                    GET_ESCORT_VEHICLE_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_ESCORT_VEHICLE_DETAILS, "P.MODEL_CCYY = @MODEL_CCYY_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "MODEL_CCYY_IN", year);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (StringUtil.isNotBlank(plateNo))
                {
                    GET_ESCORT_VEHICLE_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_ESCORT_VEHICLE_DETAILS, "P.LICENSE_NBR = @LICENSE_NBR ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "LICENSE_NBR", plateNo);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    GET_ESCORT_VEHICLE_DETAILS = ConcateSqlQueryUtil.concateSqlQuery(GET_ESCORT_VEHICLE_DETAILS, "BC.BUS_NAME LIKE @BUS_NAME");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "BUS_NAME", regName + "%");
                    dbCommand.Parameters.AddRange(paras);
                }
                // The latest version is chosen per account and VIN. The business-client row is
                // tied to the vehicle's account and limited to its highest BUS_UID.
                dbCommand.CommandText = GET_ESCORT_VEHICLE_DETAILS + " AND P.UID = (SELECT MAX(V.UID) FROM MCS_PERMIT_VEH AS V WHERE V.ACCOUNT_NBR = P.ACCOUNT_NBR AND V.VIN_ID = P.VIN_ID) AND BC.ACCOUNT_NBR = P.ACCOUNT_NBR AND BC.BUS_UID = (SELECT MAX(BUS_UID) FROM MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = P.ACCOUNT_NBR)";
                dbCommand.CommandType = CommandType.Text;
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    vehDto = rsToDto(rs);
                    vehDto.setRegName(getStringValue(rs, "BUS_NAME"));
                    vehList.Add(vehDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal(" Exception in ODVehicleDaoDb2sp.getEscortVehicleByAccNbr()-Data[" + StringUtil.GiveStringOfParas(Data) + "] " + ex.Message, ex);
                throw new Exception("Error while fetching ODVehicleDaoDb2sp().getEscortVehicleByAccNbr() " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting ODVehicleDaoDb2sp.getEscortVehicleByAccNbr()");
            return vehList.ToArray();
        }

        /// <summary>
        /// Lists vehicles on permit supplements whose SUP_STAT_IND is 'C', keeping power units and
        /// permit units numbered 'TRP'. The rows can be filtered by account, VIN, model year,
        /// permit number, permit code, license number and business-name prefix. Each row is mapped
        /// by rsToDtoTemp together with the permit number and the business name.
        /// </summary>
        public ODVehicleDto[] getAnnualVehicleInfo(int accountNbr, int permitNo, String vin, int year, String permitCD, String regName, string plateNo)
        {
            DbConnection dbConnection = null; DbCommand dbCommand = null; DbDataReader rs = null;
            ODVehicleDto vehDto = new ODVehicleDto();
            List<ODVehicleDto> vehList = new List<ODVehicleDto>();
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("vin", vin);
            Data.Add("accountNbr", accountNbr);
            Data.Add("year", year);
            Data.Add("permitNo", permitNo);
            Data.Add("regName", regName);
            Data.Add("plateNo", plateNo);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = dbConnection.CreateCommand();
                if (accountNbr > 0)
                {
                    ANNUAL_VEHICLE_INFORMATION = ConcateSqlQueryUtil.concateSqlQuery(ANNUAL_VEHICLE_INFORMATION, "A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (vin.Length > 0)
                {
                    ANNUAL_VEHICLE_INFORMATION = ConcateSqlQueryUtil.concateSqlQuery(ANNUAL_VEHICLE_INFORMATION, "D.VIN_ID = @VIN_ID_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "VIN_ID_IN", vin);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (year > 0)
                {
                    ANNUAL_VEHICLE_INFORMATION = ConcateSqlQueryUtil.concateSqlQuery(ANNUAL_VEHICLE_INFORMATION, "D.MODEL_CCYY = @MODEL_CCYY_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "MODEL_CCYY_IN", year);
                    dbCommand.Parameters.AddRange(paras);
                }
                // Permit number and permit code are matched against the permit header, while VIN,
                // model year and license number are matched against the vehicle version linked to
                // the permit.
                if (permitNo > 0)
                {
                    ANNUAL_VEHICLE_INFORMATION = ConcateSqlQueryUtil.concateSqlQuery(ANNUAL_VEHICLE_INFORMATION, "A.PERMIT_NBR = @PERMIT_NBR_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "PERMIT_NBR_IN", permitNo);
                    dbCommand.Parameters.AddRange(paras);
                }
                // permitCD.Length is read directly, so callers pass "" rather than null to skip
                // this filter, as they do for vin.
                if (permitCD.Length > 0)
                {
                    ANNUAL_VEHICLE_INFORMATION = ConcateSqlQueryUtil.concateSqlQuery(ANNUAL_VEHICLE_INFORMATION, "A.PERMIT_CD = @PERMIT_CD_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "PERMIT_CD_IN", permitCD);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (StringUtil.isNotBlank(plateNo))
                {
                    ANNUAL_VEHICLE_INFORMATION = ConcateSqlQueryUtil.concateSqlQuery(ANNUAL_VEHICLE_INFORMATION, "D.LICENSE_NBR = @LICENSE_NBR_IN ");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "LICENSE_NBR_IN", plateNo);
                    dbCommand.Parameters.AddRange(paras);
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    ANNUAL_VEHICLE_INFORMATION = ConcateSqlQueryUtil.concateSqlQuery(ANNUAL_VEHICLE_INFORMATION, "BC.BUS_NAME LIKE @BUS_NAME");
                    DbParameter[] paras = CreateDBParameter(dbCommand, 1);
                    PopulateDBParameter(paras[0], "BUS_NAME", regName + "%");
                    dbCommand.Parameters.AddRange(paras);
                }
                dbCommand.CommandText = ANNUAL_VEHICLE_INFORMATION;
                dbCommand.CommandType = CommandType.Text;
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    // ANNUAL_VEHICLE_INFORMATION selects only some vehicle columns, so it cannot
                    // be mapped through rsToDto. rsToDtoTemp reads just the columns that this
                    // query returns.
                    vehDto = rsToDtoTemp(rs);
                    vehDto.setRegName(getStringValue(rs, "BUS_NAME"));
                    vehList.Add(vehDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal(" Exception in ODVehicleDaoDb2sp.getAnnualVehicleInfo()-Data[" + StringUtil.GiveStringOfParas(Data) + "] " + ex.Message, ex);
                throw new Exception("Error while fetching ODVehicleDaoDb2sp().getAnnualVehicleInfo() " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting ODVehicleDaoDb2sp.getAnnualVehicleInfo()");
            return vehList.ToArray();
        }
        /// <summary>
        /// Maps the narrow row of the annual query: vehicle identity and version, VIN, account,
        /// model year, license, unladen weight, unit number and the permit number. It returns null
        /// for a null reader.
        /// </summary>
        public ODVehicleDto rsToDtoTemp(DbDataReader rs)
        {
            ODVehicleDto odVehDto = null;

            if (rs != null)
            {
                odVehDto = new ODVehicleDto();
                odVehDto.setVehID(getIntValue(rs, "VEH_ID"));
                odVehDto.setVehUID(getIntValue(rs, "UID"));
                odVehDto.setVIN(getStringValue(rs, "VIN_ID"));
                odVehDto.setAccountNo(getIntValue(rs, "ACCOUNT_NBR"));
                odVehDto.setModelCcYy(getStringValue(rs, "MODEL_CCYY"));
                odVehDto.setLicenceNumber(getStringValue(rs, "LICENSE_NBR"));
                odVehDto.setUnladenWeight(getIntValue(rs, "UNLADEN_WGT"));
                odVehDto.setUnitNumber(getStringValue(rs, "UNIT_NBR"));
                // PERMIT_NBR comes from the permit header in the joined row and is stored on the
                // vehicle DTO through setPermitNoTemp.
                odVehDto.setPermitNoTemp(getIntValue(rs, "PERMIT_NBR"));
            }
            return odVehDto;
        }

        /// <summary>
        /// Lists latest-version vehicles by any mix of account, license number, unit number and
        /// VIN. Blank text and an account of 0 or less are skipped. Each DTO gets an ODAccountDto
        /// that holds only the account number, and with no filters at all every vehicle's latest
        /// version is returned.
        /// </summary>
        public ODVehicleDto[] getVehicleDtosfromVinUnitNoLicence(int accountNo, string vin, string unitNo, string plateNo)
        {
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            List<ODVehicleDto> listOfVeh = new List<ODVehicleDto>();
            int count = 0;
            int paracount = 0;
            Dictionary<string, object> Data = new Dictionary<string, object>();
            Data.Add("accountNo", accountNo);
            Data.Add("vin", vin);
            Data.Add("unitNo", unitNo);
            Data.Add("plateNo", plateNo);
            String query = GET_VEH_FROM_VIN_UNIT_PLATE;

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = dbConnection.CreateCommand();

                if (accountNo > 0)
                {
                    query += " AND V.ACCOUNT_NBR=@ACCOUNT_NBR";
                    paracount++;
                }
                if (StringUtil.isNotBlank(plateNo))
                {
                    query += " AND V.LICENSE_NBR=@LICENSE_NBR";
                    paracount++;
                }
                if (StringUtil.isNotBlank(unitNo))
                {
                    query += " AND V.UNIT_NBR=@UNIT_NBR";
                    paracount++;
                }
                if (StringUtil.isNotBlank(vin))
                {
                    query += " AND V.VIN_ID=@VIN_ID";
                    paracount++;
                }
                // The binding pass repeats the four tests in the same order, so count walks the
                // same slots that paracount reserved.
                DbParameter[] paras = CreateDBParameter(dbCommand, paracount);
                if (accountNo > 0)
                {
                    PopulateDBParameter(paras[count++], "ACCOUNT_NBR", accountNo);
                }
                if (StringUtil.isNotBlank(plateNo))
                {
                    // License, unit number and VIN are bound through PopulateDBParameterToUpper,
                    // while the account number is bound as it is.
                    PopulateDBParameterToUpper(paras[count++], "LICENSE_NBR", plateNo);
                }
                if (StringUtil.isNotBlank(unitNo))
                {
                    PopulateDBParameterToUpper(paras[count++], "UNIT_NBR", unitNo);
                }
                if (StringUtil.isNotBlank(vin))
                {
                    PopulateDBParameterToUpper(paras[count++], "VIN_ID", vin);

                }
                dbCommand.Parameters.AddRange(paras);
                dbCommand.CommandText = query;
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    ODVehicleDto odVehDto = new ODVehicleDto();
                    ODAccountDto odAccountDto = new ODAccountDto();
                    odAccountDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));

                    // rsToDto replaces the new DTO. The account DTO and the unit and license
                    // values are then set on the object that rsToDto returned.
                    odVehDto = rsToDto(rs);
                    odVehDto.setODAccountDto(odAccountDto);
                    odVehDto.setUnitNumber(getStringValue(rs, "UNIT_NBR"));
                    odVehDto.setLicenceNumber(getStringValue(rs, "LICENSE_NBR"));
                    listOfVeh.Add(odVehDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  ODVehicleDaoDb2sp.getVehicleDtosfromVinUnitNoLicence()-Data[" + StringUtil.GiveStringOfParas(Data) + "]" + ex.Message, ex);
                throw new DaoException("Exception in ODVehicleDaoDb2sp.getVehicleDtosfromVinUnitNoLicence()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            return listOfVeh.ToArray();
        }
    }
}
