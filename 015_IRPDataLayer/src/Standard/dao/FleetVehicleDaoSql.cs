/*
 * Holds the SQL text for reading and writing fleet-vehicle rows (the MCS_IR_FL_VEH table, often
 * joined with the vehicle, registration, supplement and fleet tables). It also runs the insert and
 * single-row lookup for that table through an injected IDao. Each string field is a query whose
 * @-prefixed parameter names must be bound under exactly those names by whoever executes it. Both
 * methods follow the same sequence: get a connection from _daoImpl, build a command over fixed
 * SQL, create and fill a parameter array, attach it, execute, and release the connection, reader
 * and command in finally. Failures are logged with the inputs and rethrown wrapped, with the
 * original exception kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Data;
using System.Linq;
using static Utility.Standard.Dto.IRP.FleetVehicleDto;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql: BasicDao, FleetVehicleDao
    {

        private string FETCH_ACTIVE_VEHICLE = "SELECT A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, A.VEH_ID, A.SEQ_NBR, \r\n"
                                                +" D.VIN_ID, C.UNIT_NBR, C.PLATE_NBR,B.REG_ID,A.VEH_STATUS_IND\r\n"
                                                +" FROM "+SCHEMA_TRANS+".MCS_IR_FL_VEH A, "+ SCHEMA_TRANS+".MCS_IR_VEH_SUP B, "
                                                +SCHEMA_TRANS+".MCS_IR_REG C, "+SCHEMA_TRANS+".MCS_IR_VEH D\r\n"
                                                +" WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n"
                                                +" AND A.FL_NBR = B.FL_NBR \r\n"
                                                +" AND A.FL_EXP_CCYY = B.FL_EXP_CCYY \r\n"
                                                +" AND A.FL_EXP_MM = B.FL_EXP_MM \r\n"
                                                +" AND A.VEH_ID = B.VEH_ID \r\n"
                                                +" AND C.REG_ID= B.REG_ID \r\n"
                                                +" AND B.VEH_ID = D.VEH_ID \r\n"
                                                +" AND B.SEQ_NBR = D.SEQ_NBR \r\n"
                                                +" AND A.VEH_STATUS_IND = 'A' \r\n"
                                                +" AND A.ACCOUNT_NBR= @ACCOUNT_NBR_IN \r\n"
                                                +" AND A.FL_NBR = @FL_NBR_IN \r\n"
                                                +" AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n"
                                                +" AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n"
                                                +" AND A.VEH_ID NOT IN (SELECT VEH_ID FROM "+SCHEMA_TRANS+".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n"
                                                +" AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM = @FL_EXP_MM_IN \r\n"
                                                +" AND SUP_NBR = @SUP_NBR_IN)\r\n"
                                                +" AND B.SUP_NBR = (SELECT MAX(SUP_NBR) FROM "+SCHEMA_TRANS+".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n"
                                                +" AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM = @FL_EXP_MM_IN \r\n"
                                                +" AND SUP_NBR < @SUP_NBR_IN AND VEH_ID = B.VEH_ID)";

        /// <summary>
        /// Lists vehicles carried on supplement 0 of a fleet period whose supplement row has
        /// service type 'RWC', joined to the vehicle row with the same VEH_ID and SEQ_NBR and to
        /// the registration for VIN, unit and plate. Unlike FETCH_ACTIVE_VEHICLE, it does not read
        /// MCS_IR_FL_VEH, so vehicle status plays no part here.
        /// </summary>
        public string FETCH_ACTIVE_VEHICLE_FOR_RENEWAL = "SELECT A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, A.VEH_ID, A.SEQ_NBR, \r\n"
                                                        + " B.VIN_ID, C.UNIT_NBR, C.PLATE_NBR, A.REG_ID FROM "+SCHEMA_TRANS+".MCS_IR_VEH_SUP A, "+SCHEMA_TRANS+".MCS_IR_VEH B, "+SCHEMA_TRANS+".MCS_IR_REG C \r\n"
                                                        + " WHERE A.VEH_ID = B.VEH_ID \r\n"
                                                        + " AND A.SEQ_NBR = B.SEQ_NBR \r\n"
                                                        + " AND A.REG_ID = C.REG_ID \r\n"
                                                        + " AND A.SRVC_TYPE_IND ='RWC'"
                                                        + "AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n"
                                                        + " AND A.FL_NBR = @FL_NBR_IN \r\n"
                                                        + " AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n"
                                                        + " AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n"
                                                        + " AND A.SUP_NBR = 0";

        private string IS_VEHICLE_REGISTERED = "SELECT ACCOUNT_NBR,                           \r\n" +
                                               "                   FL_EXP_CCYY,                             \r\n" +
                                               "                   FL_EXP_MM,                               \r\n" +
                                               "                   FL_NBR,                                  \r\n" +
                                               "                   LAST_UPD_TS,                             \r\n" +
                                               "                   LAST_UPD_USERID,                         \r\n" +
                                               "                   REG_ID,                                  \r\n" +
                                               "                   SEQ_NBR,                                 \r\n" +
                                               "                   VEH_ID,                                  \r\n" +
                                               "                   VEH_SRVC_TS,                             \r\n" +
                                               "                   VEH_STATUS_IND                           \r\n" +
                                               "            FROM                                            \r\n" +
                                               "               " + SCHEMA_TRANS + ".MCS_IR_FL_VEH                 \r\n" +
                                               "             WHERE VEH_ID IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VIN_ID = @VIN_ID_IN)" +
                                               "             AND VEH_STATUS_IND = 'A'"; 

        private string VEHICLE_REGISTERED_IN_ANOTHER_ACCOUNT = "SELECT *                          \r\n" +
                                                               "            FROM                                            \r\n" +
                                                               "               " + SCHEMA_TRANS + ".MCS_IR_FL_VEH                 \r\n" +
                                                               "             WHERE ACCOUNT_NBR != @ACCOUNT_NBR_IN \r\n" +
                                                               "             AND VEH_ID IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VIN_ID = @VIN_ID)" +
                                                               "             AND (FL_EXP_CCYY > @VEH_EFF_CCYY_IN OR " +
                                                               "             (FL_EXP_CCYY = @VEH_EFF_CCYY_IN" +
                                                               "             AND FL_EXP_MM >= @VEH_EFF_MM_IN))" +
                                                               "             AND VEH_STATUS_IND = 'A'";

        /// <summary>
        /// Same VIN lookup as the query above, limited to the given account and with no expiry
        /// window, so active rows from every fleet period of that account match.
        /// </summary>
        private string VEHICLE_REGISTERED_IN_SAME_ACCOUNT_BY_VIN = "SELECT *                          \r\n" +
                                                              "            FROM                                            \r\n" +
                                                              "               " + SCHEMA_TRANS + ".MCS_IR_FL_VEH                 \r\n" +
                                                              "             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                                                              "             AND VEH_ID IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VIN_ID = @VIN_ID)" +
                                                              "             AND VEH_STATUS_IND = 'A'";

        /// <summary>
        /// Filters only on vehicle id and fleet expiry year. It has no account, month or status
        /// condition, so rows from any account and any status can match.
        /// </summary>
        String VEHICLE_REGISTERED_IN_SAME_ACCOUNT = "SELECT *                          \r\n" +
                                                          "            FROM                                            \r\n" +
                                                          "               " + SCHEMA_TRANS + ".MCS_IR_FL_VEH                 \r\n" +
                                                          "             WHERE VEH_ID = @VEH_ID_IN\r\n" +
                                                          "             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n";

        String VEHICLE_REGISTERED_IN_SAME_ACCOUNT_rep = "SELECT *                          \r\n" +
                                                        "            FROM                                            \r\n" +
                                                        "               " + SCHEMA_TRANS + ".MCS_IR_FL_VEH                 \r\n" +
                                                        "             WHERE ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                                                        "                AND VEH_ID = @VEH_ID_IN\r\n" +
                                                        "             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN"; 

        /// <summary>
        /// Checks whether one vehicle is active in the given account in a fleet whose expiry is not
        /// before the effective year and month. It uses the same year/month comparison as
        /// VEHICLE_REGISTERED_IN_ANOTHER_ACCOUNT.
        /// </summary>
        private string FETCH_ACTIVE_VEHICLES_IN_YEAR = "SELECT *                      \r\n" +
                                                         "            FROM                                           \r\n" +
                                                         "               " + SCHEMA_TRANS + ".MCS_IR_FL_VEH                \r\n" +
                                                         "            WHERE ACCOUNT_NBR=@ACCOUNT_NBR                 \r\n" +
                                                         "             AND (FL_EXP_CCYY > @VEH_EFF_CCYY_IN OR " +
                                                         "             (FL_EXP_CCYY = @VEH_EFF_CCYY_IN" +
                                                         "             AND FL_EXP_MM >= @VEH_EFF_MM_IN))" +
                                                         "             AND VEH_ID=@VEH_ID                            \r\n" +
                                                         "             AND VEH_STATUS_IND='A'";

        /// <summary>
        /// Matches on expiry year only, with no month test. The table is qualified with SCHEMA
        /// rather than SCHEMA_TRANS, so it reads whichever schema that constant names.
        /// </summary>
        private string GET_ACTIVE_VEHICLES_IN_YEAR = "SELECT *                      \r\n" +
                                                         "            FROM                                           \r\n" +
                                                         "               " + SCHEMA + ".MCS_IR_FL_VEH                \r\n" +
                                                         "            WHERE ACCOUNT_NBR=@ACCOUNT_NBR                 \r\n" +
                                                         "             AND FL_EXP_CCYY=@FL_EXP_CCYY                  \r\n" +
                                                         "             AND VEH_ID=@VEH_ID                            \r\n" +
                                                         "             AND VEH_STATUS_IND='A'";

        /// <summary>
        /// Lists the rows of one fleet period whose status is 'D' and adds WORKSTATION_ID to the
        /// column list. Parameter names here have no _IN suffix.
        /// </summary>
        private string FETCH_DELETED_VEHICLES = "SELECT ACCOUNT_NBR,              \r\n" +
                                                   "                   FL_EXP_CCYY,                \r\n" +
                                                   "                   FL_EXP_MM,                  \r\n" +
                                                   "                   FL_NBR,                     \r\n" +
                                                   "                   LAST_UPD_TS,                \r\n" +
                                                   "                   LAST_UPD_USERID,            \r\n" +
                                                   "                   REG_ID,                     \r\n" +
                                                   "                   SEQ_NBR,                    \r\n" +
                                                   "                   VEH_ID,                     \r\n" +
                                                   "                   VEH_SRVC_TS,                \r\n" +
                                                   "                   VEH_STATUS_IND,WORKSTATION_ID              \r\n" +
                                                   "            FROM                               \r\n" +
                                                   "               " + SCHEMA_TRANS +".MCS_IR_FL_VEH    \r\n" +
                                                   "            WHERE ACCOUNT_NBR= @ACCOUNT_NBR     \r\n" +
                                                   "             AND FL_NBR = @FL_NBR              \r\n" +
                                                   "             AND FL_EXP_CCYY= @FL_EXP_CCYY      \r\n" +
                                                   "             AND FL_EXP_MM= @FL_EXP_MM          \r\n" +
                                                   "             AND VEH_STATUS_IND='D'";

        private string FETCH_CURRENT_TA = " with TempEntries as (SELECT row_number() over (ORDER BY REG.TMP_AUTH_EFF_DT, FV.ACCOUNT_NBR ,FV.FL_NBR) ROW, FV.ACCOUNT_NBR,FV.FL_NBR,VS.SUP_NBR,REG.TMP_AUTH_NBR,REG.UNIT_NBR,REG.TMP_AUTH_EFF_DT,REG.TMP_AUTH_EXP_DT,SUP.SUP_STAT_IND,VEH.VIN_ID \r\n" +
                                         " FROM "+ SCHEMA_TRANS+".MCS_IR_FL_VEH FV, " + SCHEMA_TRANS + ".MCS_IR_REG REG, " + SCHEMA_TRANS + ".MCS_IR_VEH VEH, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_SUP SUP \r\n" +
                                         " WHERE FV.REG_ID= REG.REG_ID \r\n" +
                                         " AND FV.ACCOUNT_NBR= VS.ACCOUNT_NBR \r\n" +
                                         " AND FV.FL_NBR= VS.FL_NBR \r\n" +
                                         " AND FV.FL_EXP_CCYY=VS.FL_EXP_CCYY \r\n" +
                                         " AND FV.FL_EXP_MM = VS.FL_EXP_MM \r\n" +
                                         " AND FV.VEH_ID = VS.VEH_ID \r\n" +
                                         " AND VS.SUP_NBR = (SELECT MAX (A.SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_SUP B \r\n" +
                                         " WHERE A.ACCOUNT_NBR=B.ACCOUNT_NBR \r\n" +
                                         " AND A.FL_NBR= B.FL_NBR \r\n" +
                                         " AND A.FL_EXP_CCYY=B.FL_EXP_CCYY \r\n" +
                                         " AND A.FL_EXP_MM = B.FL_EXP_MM \r\n" +
                                         " AND A.SUP_NBR=B.SUP_NBR \r\n" +
                                         " AND FV.ACCOUNT_NBR= A.ACCOUNT_NBR \r\n" +
                                         " AND FV.FL_NBR= A.FL_NBR \r\n" +
                                         " AND FV.FL_EXP_CCYY=A.FL_EXP_CCYY \r\n" +
                                         " AND FV.FL_EXP_MM = A.FL_EXP_MM \r\n" +
                                         " AND A.VEH_ID= FV.VEH_ID \r\n" +
                                         " AND B.SUP_STAT_IND IN ('O','I')) \r\n" +
                                         " AND SUP.ACCOUNT_NBR=VS.ACCOUNT_NBR \r\n" +
                                         " AND SUP.FL_NBR=VS.FL_NBR \r\n" +
                                         " AND SUP.FL_EXP_CCYY=VS.FL_EXP_CCYY \r\n" +
                                         " AND SUP.FL_EXP_MM=VS.FL_EXP_MM \r\n" +
                                         " AND SUP.SUP_NBR=VS.SUP_NBR" +
                                         " AND VS.VEH_ID=VEH.VEH_ID \r\n" +
                                         " AND VS.SEQ_NBR=VEH.SEQ_NBR \r\n" +
                                         " AND REG.TMP_AUTH_NBR!='' \r\n" +
                                         " AND REG.TMP_AUTH_EFF_DT >= CAST( @FROMDATE AS DATETIME) ) select * from TempEntries where row between ( @PAGE_INDEX -1)* @PAGE_SIZE +1 AND @PAGE_INDEX* @PAGE_SIZE";

        /// <summary>
        /// Returns active rows for one vehicle id whose expiry year is the database server's
        /// current year or later, using the server clock rather than the caller's. SEQ_NBR
        /// descending puts the newest sequence first, so a caller reading one row gets the latest.
        /// </summary>
        private string FETCH_VEH_SUPP_DTO_VEH_ID = "select *from " +SCHEMA_TRANS + ".MCS_IR_FL_VEH where FL_EXP_CCYY >= year(getdate()) and VEH_ID= @VEH_ID and VEH_STATUS_IND='A' order by SEQ_NBR desc\r\n" + 
              "             ";

        private string GET_VEHICLE_OF_ACCOUNT_FOR_PARTICULAR_STATUS = $@"
                                                                        SELECT 
                                                                        	FL.ACCOUNT_NBR,
																								FL.FL_NBR,
																								FL.FL_EXP_CCYY,
																								FL.FL_EXP_MM,
																								VH.SUP_NBR,
                                                                        	R.OWNER_NAME,
																								R.TITLE_JUR,
																								R.GROSS_WGT_LBS,
																								R.PLATE_TYPE,
																								R.PURCH_DT,
                                                                        	FL.VEH_ID, 
                                                                        	V.VIN_ID, 
																								V.COLOR,
																								V.BODY_STYLE_IND,
																								V.AXLES,
																								V.SEATS,
																								V.UNLADEN_WGT,
																								V.COMBINED_AXLES,
																								V.FUEL_TYPE_IND,
																								V.MODEL_CCYY,
                                                                            V.MODEL_MAKE_IND,
                                                                            V.MODEL_MODEL_IND,
                                                                            R.REG_ID,
                                                                        	FL.VEH_STATUS_IND, 
                                                                        	R.REG_STATUS_CD, 
                                                                        	R.REG_EFF_DT, 
                                                                        	R.REG_ISSUE_DT, 
                                                                        	R.CAB_CARD_ISSUE_DT, 
                                                                        	R.CAB_CARD_NBR, 
                                                                        	R.TMP_AUTH_NBR, 
                                                                        	R.TMP_AUTH_ISSUE_DT,
                                                                        	R.TMP_AUTH_EXP_DT,
                                                                        	R.PLATE_NBR,
                                                                        	R.PLATE_CCYY,
                                                                        	R.STKR_NBR,
                                                                        	R.STKR_CCYY,
                                                                        	R.UNIT_NBR
                                                                        FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH FL 
                                                                         	INNER JOIN {SCHEMA_TRANS}.MCS_IR_VEH V
                                                                         	ON V.VEH_ID = FL.VEH_ID
																						    INNER JOIN {SCHEMA_TRANS}.MCS_IR_REG R
																								ON R.VEH_ID = FL.VEH_ID
																								INNER JOIN {SCHEMA_TRANS}.MCS_IR_VEH_SUP VH
																								ON VH.REG_ID = R.REG_ID
																								AND VH.SEQ_NBR = V.SEQ_NBR
                                                                            INNER JOIN {SCHEMA_TRANS}.MCS_IR_FL F
																								ON F.ACCOUNT_NBR = FL.ACCOUNT_NBR
																								AND F.FL_NBR = FL.FL_NBR
																								AND F.FL_EXP_CCYY = FL.FL_EXP_CCYY
																								AND F.FL_EXP_MM = FL.FL_EXP_MM
                                                                         WHERE 
                                                                            FL.ACCOUNT_NBR = @ACCOUNT_NBR                                                                            
                                                                            
                                                                            AND F.FL_STATUS_IND NOT IN ('I')                                                                     	
                                                                            AND R.ACCOUNT_NBR = FL.ACCOUNT_NBR
																						    	AND R.FL_NBR = FL.FL_NBR
																						    	AND R.FL_EXP_CCYY = FL.FL_EXP_CCYY
																						    	AND R.FL_EXP_MM = FL.FL_EXP_MM
																						    	AND R.SUP_NBR = (SELECT MAX(TR.SUP_NBR) FROM {SCHEMA_TRANS}.MCS_IR_REG TR 
																						    		WHERE TR.ACCOUNT_NBR = R.ACCOUNT_NBR
																						    		AND TR.FL_NBR = R.FL_NBR 
																						    		AND TR.FL_EXP_CCYY = R.FL_EXP_CCYY
																						    		AND TR.FL_EXP_MM = R.FL_EXP_MM
																						    		AND TR.VEH_ID = R.VEH_ID
																						    		)
                                                                                AND FL.VEH_STATUS_IND='A'
                                                                                {{0}}						    	
                                                                                AND FL.FL_EXP_CCYY BETWEEN @FROM_FL_EXP_CCYY AND @TO_FL_EXP_CCYY
																						    	AND FL.SEQ_NBR = (SELECT MAX(TFL.SEQ_NBR) FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH TFL 
                                                                         						WHERE 
                                                                         							TFL.ACCOUNT_NBR = FL.ACCOUNT_NBR
                                                                         							AND TFL.FL_NBR = FL.FL_NBR
                                                                         							AND TFL.FL_EXP_CCYY = FL.FL_EXP_CCYY
                                                                         							AND TFL.FL_EXP_MM = FL.FL_EXP_MM
                                                                         							AND TFL.VEH_ID = FL.VEH_ID
                                                                         							)
                                                                        ORDER BY 
                                                                            FL.ACCOUNT_NBR, 
                                                                            FL.FL_NBR, 
                                                                            FL.FL_EXP_CCYY DESC,    
                                                                            FL.FL_EXP_MM DESC, 
                                                                            VH.SUP_NBR DESC, 
                                                                            VH.VEH_ID DESC, 
                                                                            VH.SEQ_NBR DESC";




        private string GET_VINA_CHECK_VINS = "SELECT *                          \r\n" +
                              "            FROM                                            \r\n" +
                              "               " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FL \r\n" +
                              "                    WHERE " +
                              "                        FL.FL_EXP_CCYY = @FL_EXP_CCYY_IN" +
                              "                        AND FL.VEH_STATUS_IND = 'A' " ;


        /// <summary>
        /// Requires an IDao, which supplies connections, commands, parameters and typed column
        /// readers to every method here.
        /// </summary>
        public FleetVehicleDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            // The logger is created per instance and tagged with this type, so its debug and fatal
            // entries name FleetVehicleDaoSql.
            logger = new AppLogger(typeof(FleetVehicleDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one fleet-vehicle row from the DTO using the insert text in SQL_INS_Fl_VEH_TBL.
        /// It returns nothing, and the affected-row count is not checked.
        /// </summary>
        public void set(FleetVehicleDto fleetVehicleDto)
        {

            logger.debug("Entering FleetVehicleDaoSql.set()");
            // The handles are declared outside try so that finally can release whichever of them
            // was created before a failure.
            IDbConnection conn = null;

            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                // The command is bound to this connection. Whether the connection is already open
                // when it comes back from getDatabaseConnection is decided by the IDao.
                command = _daoImpl.CreateIDbCommand(conn, SQL_INS_Fl_VEH_TBL);

                // The array size must equal the number of values filled below. Adding a column
                // means raising the 13 and filling the new slot, or the unused slot or index error
                // breaks the insert.
                IDbDataParameter[] arParams = _daoImpl.CreateIDbDataParameter(command, 13);
                // Parameters are matched by the names given here, which must equal the
                // placeholders in SQL_INS_Fl_VEH_TBL. OfficeId and WorkStationId are read as
                // properties, while the other values come from getter methods.
                _daoImpl.PopulateIDbDataParameter(arParams[0], "ACCOUNT_NBR", fleetVehicleDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(arParams[1], "FL_NBR", fleetVehicleDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(arParams[2], "FL_EXP_CCYY", fleetVehicleDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(arParams[3], "FL_EXP_MM", fleetVehicleDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(arParams[4], "VEH_ID", fleetVehicleDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(arParams[5], "VEH_STATUS_IND", fleetVehicleDto.getVehStsInd());
                _daoImpl.PopulateIDbDataParameter(arParams[6], "VEH_SRVC_TS", fleetVehicleDto.getVehSrvcTs());
                _daoImpl.PopulateIDbDataParameter(arParams[7], "LAST_UPD_TS", fleetVehicleDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(arParams[8], "LAST_UPD_USERID", fleetVehicleDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(arParams[9], "SEQ_NBR", fleetVehicleDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(arParams[10], "REG_ID", fleetVehicleDto.getRegId());
                _daoImpl.PopulateIDbDataParameter(arParams[11], "OFFICE_ID", fleetVehicleDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(arParams[12], "WORKSTATION_ID", fleetVehicleDto.WorkStationId);
                // Parameters only take effect once AddRange attaches them to the command, so this
                // must come before execution.
                _daoImpl.AddRange(command, arParams);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the DTO contents, serialized by SerializationUtil.InvokeMethods, so the
                // failing row can be reproduced from the log.
                logger.fatal("end of FleetVehicleDaoSql.set()-Data[" + SerializationUtil.InvokeMethods(fleetVehicleDto) + "] Exception @ " + e.Message, e);

                // Wraps and rethrows with the original exception as the inner exception. Callers
                // see a failure and not a silent skip.
                throw new Exception("Exception @ FleetVehicleDaoSql.set() @ " + e.Message, e);
            }

            finally
            {
                // Runs on both success and failure. The null checks matter when the connection or
                // command was never created because an earlier step threw.
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();

            }

            // Reached only when the insert did not throw, since the catch always rethrows.
            logger.debug("exiting FleetVehicleDaoSql.set()");
           
        }
       
        /// <summary>
        /// Looks up one fleet-vehicle row by fleet period and vehicle id using SQL_GET_Fl_VEH. It
        /// returns null when no row matches.
        /// </summary>
        public FleetVehicleDto get(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, int vehId)
        {
            // Stays null unless a row is read, which is how callers tell "not found" apart from a
            // result.
            FleetVehicleDto fleetVehicleDto = null;
            logger.debug("Entering FleetVehicleDaoSql.get()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader myIDataReader = null;
            // The inputs dictionary is used only to describe the call in the error log. It is not
            // bound to the command.
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("accountNbr", accountNbr);
            inputs.Add("fleetNbr", fleetNbr);
            inputs.Add("fleetYear", fleetYear);
            inputs.Add("fleetExpMm", fleetExpMm);
            inputs.Add("vehId", vehId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_Fl_VEH);

                // Five parameters with the _IN suffix. Their names must match the placeholders in
                // SQL_GET_Fl_VEH.
                IDbDataParameter[] arParams = _daoImpl.CreateIDbDataParameter(command, 5);
                _daoImpl.PopulateIDbDataParameter(arParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arParams[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(arParams[2], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(arParams[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(arParams[4], "VEH_ID_IN", vehId);
                _daoImpl.AddRange(command, arParams);

                myIDataReader = command.ExecuteReader();
                // Only the first row is mapped. If the query returns several rows, the rest are
                // ignored and the result depends on the order the database returns them in.
                if (myIDataReader.Read())
                {
                    fleetVehicleDto = new FleetVehicleDto();
                    // Column values go through the typed IDao readers, so each column's type must
                    // fit the getter used. For example, FL_NBR is read as a short and VEH_ID as an
                    // int.
                    fleetVehicleDto.setAccountNo(_daoImpl.getIntValue(myIDataReader, "ACCOUNT_NBR"));
                    fleetVehicleDto.setFltNbr(_daoImpl.getShortValue(myIDataReader, "FL_NBR"));
                    fleetVehicleDto.setFltExpCcYy(_daoImpl.getShortValue(myIDataReader, "FL_EXP_CCYY"));
                    fleetVehicleDto.setFltExpMm(_daoImpl.getShortValue(myIDataReader, "FL_EXP_MM"));
                    fleetVehicleDto.setVehId(_daoImpl.getIntValue(myIDataReader, "VEH_ID"));
                    fleetVehicleDto.setVehStsInd(_daoImpl.getStringValue(myIDataReader, "VEH_STATUS_IND"));
                    fleetVehicleDto.setVehSrvcTs(_daoImpl.getDateTimeValue(myIDataReader, "VEH_SRVC_TS"));
                    fleetVehicleDto.setLastUpdTs(_daoImpl.getDateTimeValue(myIDataReader, "LAST_UPD_TS"));
                    fleetVehicleDto.setLastUpdUserId(_daoImpl.getStringValue(myIDataReader, "LAST_UPD_USERID"));
                    fleetVehicleDto.setSeqNo(_daoImpl.getIntValue(myIDataReader, "SEQ_NBR"));
                    fleetVehicleDto.setRegId(_daoImpl.getIntValue(myIDataReader, "REG_ID"));
                    // OFFICE_ID and WORKSTATION_ID must be present in the query's result set,
                    // because the reader looks them up by name.
                    fleetVehicleDto.OfficeId = _daoImpl.getStringValue(myIDataReader, "OFFICE_ID");
                    fleetVehicleDto.WorkStationId = _daoImpl.getStringValue(myIDataReader, "WORKSTATION_ID");
                }
            }
            catch (Exception e)
            {
                // Logs the lookup keys collected in inputs, then rethrows wrapped with the
                // original exception as the inner exception.
                logger.fatal("Exception occured in FleetVehicleDaoSql.get()-Data[" + SerializationUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);

                throw new Exception("Exception @ FleetVehicleDaoSql.get() @ " + e.Message, e);
            }
            finally
            {
                // Releases the connection, reader and command whether or not the read succeeded.
                // Any handle that was never created is skipped.
                if (conn != null)
                    conn.Close();
                if (myIDataReader != null)
                    myIDataReader.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("Exiting FleetVehicleDaoSql.get()");
            // Returns either the mapped DTO or null. Exceptions never reach this line because the
            // catch always rethrows.
            return fleetVehicleDto;

        }
    }
}
