/*
 * Reads and writes vehicle records for the IRP data layer through the shared IDao helper, and
 * holds SQL text for several vehicle lookups. Each public method follows the same pattern: it
 * opens a connection from _daoImpl, builds a command, binds named parameters, executes, maps at
 * most the first row through rsToDto, and closes everything in a finally block. Any failure is
 * logged as fatal along with the input values and rethrown as a plain Exception that wraps the
 * original. No connection or command is kept between calls, so methods may be called in any order.
 * Only the fleet DAO passed to the second constructor is held as state beyond the base fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {
        /// <summary>
        /// Stays null when the one-argument constructor is used, so code that reaches it must have
        /// been built through the two-argument constructor.
        /// </summary>
        private readonly FleetDao _fleetDao;
        /// <summary>
        /// Returns the vehicle columns for one vehicle in one supplement. Vehicle and supplement
        /// rows are matched on both VEH_ID and SEQ_NBR, so only the vehicle version tied to that
        /// supplement row comes back. The caller must bind the full supplement key (account, fleet,
        /// expiry year and month, supplement number) plus the vehicle id.
        /// </summary>
        private string FETCH_VEHICLE_DETAILS_BY_SUP = 
		@"SELECT 
            A.* FROM " + SCHEMA_TRANS + @".MCS_IR_VEH A, " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B
             WHERE A.VEH_ID = B.VEH_ID 
             AND A.SEQ_NBR = B.SEQ_NBR 
             AND B.ACCOUNT_NBR= @ACCOUNT_NBR 
             AND B.FL_NBR = @FL_NBR 
             AND B.FL_EXP_CCYY= @FL_EXP_CCYY 
             AND B.FL_EXP_MM = @FL_EXP_MM 
             AND B.SUP_NBR = @SUP_NBR 
             AND B.VEH_ID = @VEH_ID";

        /// <summary>
        /// Lists equipment under a USDOT number for one fleet expiry year. For each supplement
        /// vehicle it keeps only the row with the highest SEQ_NBR among rows whose service type is
        /// not in the excluded list, then joins that version to the vehicle, fleet and
        /// fleet-vehicle tables. Only fleet-vehicle rows with status 'A' survive, so a vehicle
        /// whose latest eligible version is not active drops out entirely.
        /// </summary>
        private string FETCH_EQUIPMENT_BY_USDOT = @"SELECT R.USDOT_NBR,
                    R.ACCOUNT_NBR,
                    R.FL_NBR,
                    V.VEH_ID,
                    F.CMV_FL_TYPE,
					F.fl_Carrier_type_ind,
                    V.MODEL_MAKE_IND,
                    V.BODY_STYLE_IND,
                    VS.FL_EXP_MM,
                    FV.FL_EXP_CCYY,
                    R.PLATE_NBR,
                    R.UNIT_NBR,
                    V.VIN_ID,
                    VS.SAFE_F,
                    F.REGISTRANT_NAME
                FROM " + SCHEMA_TRANS + @".MCS_IR_REG R
                    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
                        ON VS.REG_ID   = R.REG_ID
                            AND VS.SEQ_NBR =
                            (SELECT MAX(SEQ_NBR)
                                FROM " + SCHEMA_TRANS + @". MCS_IR_VEH_SUP
                                    WHERE ACCOUNT_NBR      =VS.ACCOUNT_NBR
                                    AND FL_NBR             =VS.FL_NBR
                                    AND FL_EXP_CCYY        =VS.FL_EXP_CCYY
                                    AND FL_EXP_MM          =VS.FL_EXP_MM
                                    AND SUP_NBR            = VS.SUP_NBR
                                    AND VEH_ID             =VS.VEH_ID
                                    AND SRVC_TYPE_IND NOT IN ('DEV','AXF','AFF','VCF')
                            )
                    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH V
                        ON V.VEH_ID   = VS.VEH_ID
                            AND V.SEQ_NBR = VS.SEQ_NBR
                    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL F
                        ON F.ACCOUNT_NBR  = VS.ACCOUNT_NBR
                        AND F.FL_NBR      = VS.FL_NBR
                        AND F.FL_EXP_CCYY = VS.FL_EXP_CCYY
                        AND F.FL_EXP_MM   = VS.FL_EXP_MM
                    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FV
                        ON FV.ACCOUNT_NBR     = F.ACCOUNT_NBR
                        AND FV.FL_NBR         = F.FL_NBR
                        AND FV.FL_EXP_CCYY    = F.FL_EXP_CCYY
                        AND FV.FL_EXP_MM      = F.FL_EXP_MM
                        AND FV.REG_ID         = VS.REG_ID
                        AND FV.SEQ_NBR        = VS.SEQ_NBR
                        AND FV.VEH_STATUS_IND = 'A'
                        WHERE R.USDOT_NBR = @USDOT_NBR
                        AND VS.FL_EXP_CCYY = @FL_EXP_CCYY";

        private string FETCH_LARGE_ACCOUNT_LIST = @"WITH flVeh AS (SELECT ACCOUNT_NBR , Count(*) AS NO_OF_VEHICLES
        FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
        WHERE FL_EXP_CCYY = @FL_EXP_CCYY AND VEH_STATUS_IND IN ('A','S') GROUP  BY ACCOUNT_NBR)
        SELECT busClient.*,Client.REG_TYPE, flVeh.* FROM flVeh, " + SCHEMA_TRANS + @".MCS_BUS_CLIENT busClient, " + SCHEMA_TRANS + @".MCS_CLIENT Client
        WHERE Client.UID1 IN (SELECT Max(UID1)FROM " + SCHEMA_TRANS + @".MCS_CLIENT WHERE  CAN = Client.CAN) AND Client.CAN = busClient.Can AND busClient.UID1 IN (SELECT Max(UID1)FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = busClient.CAN) 
        AND busClient.CAN = flVeh.ACCOUNT_NBR AND flVeh.NO_OF_VEHICLES >= @NO_OF_VEHICLES ORDER BY flVeh.ACCOUNT_NBR";

        /// <summary>
        /// Returns the latest version of the vehicle carrying a given PHX_VEH_ID. The subquery
        /// takes the maximum SEQ_NBR per VEH_ID. A row is returned only when that newest version
        /// itself holds the PHX_VEH_ID, so an id found only on an older sequence gives no result.
        /// </summary>
        private string FETCH_VEHICLE_DETAILS_BY_PHX_VEH_ID = @"SELECT 
            A.* FROM " + SCHEMA_TRANS +@".MCS_IR_VEH A
             WHERE A.PHX_VEH_ID = @PHX_VEH_ID
             AND       A.SEQ_NBR =                            
                (SELECT    MAX(B.SEQ_NBR)                         
                 FROM      " + SCHEMA_TRANS + @".MCS_IR_VEH B             
                 WHERE     B.VEH_ID = A.VEH_ID)";

        private string FETCH_VEHICLE_DETAIL_BY_VIN_FOR_IFTA = @"SELECT TOP 10 
       B.UNIT_NBR,
       C.VIN_ID,
       C.MODEL_CCYY,
       C.MODEL_MAKE_IND
FROM   " + SCHEMA_TRANS + @".MCS_IR_FL_VEH A,
       " + SCHEMA_TRANS + @".MCS_IR_REG B,
       " + SCHEMA_TRANS + @".MCS_IR_VEH C,
       " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP D,
       " + SCHEMA_TRANS + @".MCS_IR_FL F,
       " + SCHEMA_TRANS + @".MCS_CLIENT CL,
       " + SCHEMA_TRANS + @".MCS_IR_CLIENT AC
WHERE  A.VEH_ID = C.VEH_ID
       AND A.SEQ_NBR = C.SEQ_NBR
       AND A.REG_ID = B.REG_ID
       AND D.REG_ID = B.REG_ID
       AND D.ACCOUNT_NBR = B.ACCOUNT_NBR
       AND D.FL_NBR = B.FL_NBR
       AND D.FL_EXP_CCYY = B.FL_EXP_CCYY
       AND D.FL_EXP_MM = B.FL_EXP_MM
       AND D.SUP_NBR = (SELECT Max(VH.SUP_NBR)
                        FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VH
                               INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_SUP SU
                                       ON SU.ACCOUNT_NBR = VH.ACCOUNT_NBR
                                          AND SU.FL_NBR = VH.FL_NBR
                                          AND SU.FL_EXP_CCYY = VH.FL_EXP_CCYY
                                          AND SU.FL_EXP_MM = VH.FL_EXP_MM
                                          AND su.SUP_NBR = VH.SUP_NBR
                                          AND SU.SUP_STAT_IND NOT IN ( 'O' )
                        WHERE  VH.ACCOUNT_NBR = D.ACCOUNT_NBR
                               AND VH.FL_NBR = D.FL_NBR
                               AND VH.FL_EXP_CCYY = D.FL_EXP_CCYY
                               AND VH.FL_EXP_MM = D.FL_EXP_MM
                               AND VH.VEH_ID = D.VEH_ID)
       AND D.ACCOUNT_NBR = f.ACCOUNT_NBR
       AND F.FL_NBR = D.FL_NBR
       AND F.FL_EXP_CCYY = D.FL_EXP_CCYY
       AND F.FL_EXP_MM = D.FL_EXP_MM
       AND AC.ACCOUNT_NBR = F.ACCOUNT_NBR
       AND CL.CAN = AC.CAN
       AND CL.UID1 = (SELECT Max(UID1)
                      FROM  " + SCHEMA_TRANS + @".MCS_CLIENT
                      WHERE  CAN = CL.CAN)
       AND A.ACCOUNT_NBR = @ACCOUNT_NBR
       AND VEH_STATUS_IND = 'A'
       AND F.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)
                            FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
                            WHERE  ACCOUNT_NBR = F.ACCOUNT_NBR
                                   AND FL_NBR = F.FL_NBR)
       AND FL_CARRIER_TYPE_IND <> 'TRL'
       AND C.BODY_STYLE_IND IN ( 'BS', 'TK', 'MT', 'TR','TT' , 'WR' ) AND C.VIN_ID like @VIN_ID order by C.VIN_ID";

        /// <summary>
        /// Lists credit rows with the VIN, unit and plate of each vehicle. It takes no parameters,
        /// so it covers every credit row. The vehicle table is joined on VEH_ID alone, without
        /// SEQ_NBR, so each vehicle version can add a row; DISTINCT collapses only rows that are
        /// identical in every selected column.
        /// </summary>
        private string GET_GVW_DELETE_VEHICLE_INQUIRY = @"select DISTINCT v.VIN_ID,r.UNIT_NBR,r.PLATE_NBR, cr.* from  " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT cr,  " + SCHEMA_TRANS + @".MCS_IR_REG r,  " + SCHEMA_TRANS + @".MCS_IR_VEH v
                                                        where cr.ACCOUNT_NBR = r.ACCOUNT_NBR
                                                        and cr.FL_EXP_CCYY = r.FL_EXP_CCYY
                                                        and cr.FL_NBR = r.FL_NBR
                                                        and cr.FL_EXP_MM = r.FL_EXP_MM
                                                        and cr.SUP_NBR = r.SUP_NBR
                                                        and cr.VEH_ID = r.VEH_ID
                                                        and cr.VEH_ID = v.VEH_ID";
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="daoImpl"></param>
        public VehicleDaoSql(IDao daoImpl)
        {
            // Every data method gets its connections and commands from this helper, so it must be
            // set before any call.
            _daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(VehicleDaoSql));
            // Marks the instance as ready for the base class; the one-argument constructor sets
            // this on its own, and the two-argument one reaches it by chaining.
            _isInitialized = true;
        }

        /// <summary>
        /// Also takes the fleet DAO that the vehicle record methods look fleets up with.
        /// </summary>
        public VehicleDaoSql(IDao daoImpl, FleetDao fleetDao) : this(daoImpl)
        {
            // Runs after the chained constructor, so the base setup is already in place when the
            // fleet DAO is stored.
            _fleetDao = fleetDao;
        }

        public void insertVehicle(VehicleDto vehicleDto)
        {
            logger.debug("Entering VehicleDaoSql.insertVehicle()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, SQL_INS_VEH_TBL);
                // Hands the command and the DTO to setStatement, which is passed no connection,
                // before the insert runs; the insert depends on the values set up there.
                setStatement(null, stmt, vehicleDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the whole DTO by serializing it, so the failing row can be rebuilt from the
                // log; the original exception is kept as the inner exception of the rethrow.
                logger.fatal("Exception in  VehicleDaoSql.insertVehicle()" + "-Data[" + SerializationUtil.InvokeMethods(vehicleDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ VehicleDaoSql.insertVehicle() @ " + e.Message, e);
            }
            finally
            {
               
                // Each resource is checked for null because the failure may come before it was
                // assigned; the reader is never opened here.
                if (conn != null)
                    conn.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
            }
            logger.debug("exiting VehicleDaoSql.insertVehicle()");
        }

        /// <summary>
        /// Returns one more than the highest existing sequence number for a vehicle, or 1 when the
        /// query yields no row.
        /// </summary>
        public int getNextSeqNoInVehID(int vehId)
        {
            logger.debug("Entering VehicleDaoSql.getNextSeqNoInVehID()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // Default for a vehicle with no earlier versions: with no row read, the method returns
            // 1.
            int seqNo = 1;
            Dictionary<String, Object> paramValues = new Dictionary<String, Object>();
            // Kept only for the error log; the value that reaches the SQL is the bound VEH_ID_IN
            // parameter.
            paramValues.Add("vehId", vehId);
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, MAX_SEQ_IN_VEH);
                IDbDataParameter[] paramArray = this._daoImpl.CreateIDbDataParameter(stmt, 1);
                this._daoImpl.PopulateIDbDataParameter(paramArray[0], "VEH_ID_IN", vehId);
                stmt.Parameters.Add(paramArray[0]);

                rs = stmt.ExecuteReader();
                // Only the first row is read. For example, if it holds SEQ_NBR 3, the method
                // returns 4.
                if (rs.Read())
                {
                    seqNo = this._daoImpl.getIntValue(rs, "SEQ_NBR");
                    seqNo++;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleDaoSql.getNextSeqNoInVehID() -" + "Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleDaoSql.getNextSeqNoInVehID() @ " + e.Message, e);
            }
            finally
            {

                if (conn != null)
                    conn.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
            }
            logger.debug("Exiting VehicleDaoSql.getNextSeqNoInVehID()");
            return seqNo;
        }

        /// <summary>
        /// Reads a new vehicle id from the query's "seq" column; if the query returns no rows, the
        /// result is 1.
        /// </summary>
        public int getNewVehId()
        {
            logger.debug("Entering VehicleDaoSql.getNewVehId()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            int seqNo = 1;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, SQL_VEH_Id);
                rs = stmt.ExecuteReader();
                // Loops over every row but keeps only the last value read, so a single-row result
                // is expected.
                while (rs.Read())
                {
                    // Convert.ToInt32 throws on DBNull, so a null "seq" ends up as the wrapped
                    // exception below and not as a 0.
                    seqNo = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleDaoSql.getNewVehId() - Exception @ " + e);
                throw new Exception("Exception @ VehicleDaoSql.getNewVehId() @ " + e.Message, e);
            }
            finally
            {

                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("Exiting VehicleDaoSql.getNewVehId()");
            return seqNo;
        }

        /// <summary>
        /// Fetches one vehicle for a full supplement key plus vehicle id and maps the first row;
        /// returns null when nothing matches.
        /// </summary>
        public VehicleDto fetchVehicleDetailsRwc(int accountNo, short fltNo, short fltExpYy, short fltExpMm, int suppNo,
            int vehId)
        {
            logger.debug("Entering VehicleDaoSql.fetchVehicleDetailsRwc()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            VehicleDto vehicleDto = null;
            Dictionary<String, Object> paramValues = new Dictionary<String, Object>();
            paramValues.Add("accountNo", accountNo);
            paramValues.Add("fltNo", fltNo);
            paramValues.Add("fltExpYy", fltExpYy);
            paramValues.Add("fltExpMm", fltExpMm);
            paramValues.Add("suppNo", suppNo);
            paramValues.Add("vehId", vehId);
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, SQL_VEHICLE_DETAIL_RWC);
                // Six parameter slots are created up front, and the populate calls below fill them
                // by position, so the array size and the indexes must change together.
                IDbDataParameter[] paramArray = this._daoImpl.CreateIDbDataParameter(stmt, 6);
                this._daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNo);
                this._daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fltNo);
                this._daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fltExpYy);
                this._daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fltExpMm);
                this._daoImpl.PopulateIDbDataParameter(paramArray[4], "SUP_NBR_IN", suppNo);
                this._daoImpl.PopulateIDbDataParameter(paramArray[5], "VEH_ID_IN", vehId);

                // Parameters are added in array order after all six are populated; a parameter
                // left unpopulated would still be added.
                for (var length = 0; length < paramArray.Length; length++)
                {
                    stmt.Parameters.Add(paramArray[length]);
                }
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    // If several rows match, only the first one, in whatever order the query
                    // gives, is mapped; the rest are ignored.
                    vehicleDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in VehicleDaoSql.fetchVehicleDetailsRwc()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]"
                             + e);
                throw new Exception("Exception @ VehicleDaoSql.fetchVehicleDetailsRwc() @ " + e.Message, e);
            }
            finally
            {

                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("Exiting VehicleDaoSql.fetchVehicleDetailsRwc()");
            return vehicleDto;
        }

        /// <summary>
        /// Looks a vehicle up by VIN and returns the first mapped row, or null when none matches.
        /// </summary>
        public VehicleDto getVehicleDetails(string vinId)
        {
            logger.debug("Entering VehicleDaoSql.getVehicleDetails()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            VehicleDto vehicleDto = null;
            Dictionary<String, Object> paramValues = new Dictionary<String, Object>();
            // The log keeps the untrimmed VIN, while the query uses the trimmed one.
            paramValues.Add("vinId", vinId);
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, SQL_VEH_DETAILS);
                IDbDataParameter[] paramArray = this._daoImpl.CreateIDbDataParameter(stmt, 1);
                // Trimming makes padded input match stored VINs. A null vinId throws here inside
                // the try, so it surfaces as the wrapped exception, not as a null result.
                this._daoImpl.PopulateIDbDataParameter(paramArray[0], "VIN_ID_IN", vinId.Trim());
                for (var length = 0; length < paramArray.Length; length++)
                {
                    stmt.Parameters.Add(paramArray[length]);
                }

                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    vehicleDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in VehicleDaoSql.getVehicleDetails()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]"
                             + e);
                throw new Exception("Exception @ VehicleDaoSql.getVehicleDetails() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
            }
            logger.debug("Exiting VehicleDaoSql.getVehicleDetails()");
            return vehicleDto;
        }

        /// <summary>
        /// Loads a vehicle by id through SQL_VEH_ALL_DETAILS and returns the first mapped row or
        /// null; which version is picked depends on that query's ordering and filtering.
        /// </summary>
        public VehicleDto getAllVehicleDetails(int vehicleId)
        {
            logger.debug("Entering VehicleDaoSql.getAllVehicleDetails()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            VehicleDto vehicleDto = null;
            Dictionary<String, Object> paramValues = new Dictionary<String, Object>();
            paramValues.Add("vehicleId", vehicleId);
            try
            {

                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, SQL_VEH_ALL_DETAILS);
                IDbDataParameter[] paramArray = this._daoImpl.CreateIDbDataParameter(stmt, 1);
                this._daoImpl.PopulateIDbDataParameter(paramArray[0], "VEH_ID_IN", vehicleId);
                for (var length = 0; length < paramArray.Length; length++)
                {
                    stmt.Parameters.Add(paramArray[length]);
                }

                rs = stmt.ExecuteReader();
                // An id with no rows leaves vehicleDto null, so callers must check for null before
                // using the result.
                if (rs.Read())
                {
                    vehicleDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in VehicleDaoSql.getAllVehicleDetails()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]"
                             + e);
                throw new Exception("Exception @ VehicleDaoSql.getAllVehicleDetails() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("Exiting VehicleDaoSql.getAllVehicleDetails()");
            return vehicleDto;
        }

        /// <summary>
        /// Deletes one vehicle version, picked by both vehicle id and sequence number.
        /// </summary>
        public void remove(int vehicleId, int seqNo)
        {
            logger.debug("Entering VehicleDaoSql.remove()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<String, Object> paramValues = new Dictionary<String, Object>();
            paramValues.Add("vehicleId", vehicleId);
            paramValues.Add("seqNo", seqNo);
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, DEL_VEH_FOR);
                IDbDataParameter[] paramArray = this._daoImpl.CreateIDbDataParameter(stmt, 2);
                this._daoImpl.PopulateIDbDataParameter(paramArray[0], "VEH_ID_IN", vehicleId);
                this._daoImpl.PopulateIDbDataParameter(paramArray[1], "SEQ_NBR_IN", seqNo);
                for (var length = 0; length < paramArray.Length; length++)
                {
                    stmt.Parameters.Add(paramArray[length]);
                }

                // The affected row count is not checked, so deleting a version that does not exist
                // completes without error.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleDaoSql.remove() -" + "Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleDaoSql.remove() @ " + e.Message, e);
            }
            finally
            {

                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.remove()");
        }

        /// <summary>
        /// Reads one specific vehicle version by id and sequence number; the parameter names point
        /// to a source record that is then copied, but the method itself only reads.
        /// </summary>
        public VehicleDto fetchVehicleDetails(int copyFromVehId, int copyFromSeqNbr)
        {
            logger.debug("Entering VehicleDaoSql.fetchVehicleDetails()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            VehicleDto vehicleDto = null;
            Dictionary<String, Object> paramValues = new Dictionary<String, Object>();
            paramValues.Add("copyFromVehId", copyFromVehId);
            paramValues.Add("copyFromSeqNbr", copyFromSeqNbr);
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, SQL_VEHICLE_DETAIL);
                IDbDataParameter[] paramArray = this._daoImpl.CreateIDbDataParameter(stmt, 2);
                this._daoImpl.PopulateIDbDataParameter(paramArray[0], "VEH_ID_IN", copyFromVehId);
                this._daoImpl.PopulateIDbDataParameter(paramArray[1], "SEQ_NBR_IN", copyFromSeqNbr);
                for (var length = 0; length < paramArray.Length; length++)
                {
                    stmt.Parameters.Add(paramArray[length]);
                }

                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    vehicleDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in VehicleDaoSql.fetchVehicleDetails()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]"
                             + e);
                throw new Exception("Exception @ VehicleDaoSql.fetchVehicleDetails() @ " + e.Message, e);
            }
            finally
            {
                // This method closes the reader, then the command, then the connection.
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting VehicleDaoSql.fetchVehicleDetails()");
            return vehicleDto;
        }


        /// <summary>
        /// Updates a vehicle using the same setStatement binding as insertVehicle, so both
        /// statements must use parameter names that setStatement supplies.
        /// </summary>
        public void updateVehicle(VehicleDto vehicleDto)
        {
            logger.debug("Entering VehicleDaoSql.updateVehicle()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, UPDATE_VEH_TBL);
                setStatement(null, stmt, vehicleDto);
                // The affected row count is not checked, so a DTO whose key matches no row is a
                // silent no-op.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleDaoSql.updateVehicle()" + "-Data[" + SerializationUtil.InvokeMethods(vehicleDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ VehicleDaoSql.updateVehicle() @ " + e.Message, e);
            }
            finally
            {

                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.updateVehicle()");
        }


        /// <summary>
        /// Maps the current reader row into a selection DTO with account, fleet and expiry keys
        /// plus VIN, plate, unit and title numbers. The caller must already have moved the reader
        /// onto a row with Read.
        /// </summary>
        private VehicleSelectionDto rsToVechicleSelectionDto(IDataReader rs)
        {
            logger.debug("entering VehicleDaoSql.rsToVechicleSelectionDto()");
            VehicleSelectionDto vehicleSelectionDto = null;
            // A null reader gives a null result instead of an exception, so callers must handle
            // null.
            if (rs != null)
            {
                vehicleSelectionDto = new VehicleSelectionDto();
                vehicleSelectionDto.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                vehicleSelectionDto.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
                vehicleSelectionDto.setFltExpMonth(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                // The four-digit expiry year is read as a short, matching how the fetch methods
                // bind FL_EXP_CCYY.
                vehicleSelectionDto.setFltExpYear(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                vehicleSelectionDto.setVin(_daoImpl.getStringValue(rs, "VIN_ID"));
                vehicleSelectionDto.setPlateNo(_daoImpl.getStringValue(rs, "PLATE_NBR"));
                vehicleSelectionDto.setUnitNo(_daoImpl.getStringValue(rs, "UNIT_NBR"));
                vehicleSelectionDto.setTitleNo(_daoImpl.getStringValue(rs, "TITLE_NBR"));
            }
            logger.debug("exiting VehicleDaoSql.rsToVechicleSelectionDto()");
            return vehicleSelectionDto;
        }
    }
}
