/*
 * Reads and writes power-of-attorney rows in MCS_PWR_ATTORNEY. Each row is keyed by CAN, client
 * app type, fleet number, fleet expiration year, sequence number and PWR_SRVC_TS, so one sequence
 * can hold several timestamped versions. Each query or update method follows the same path: get a
 * connection from the injected IDao, build a command from one of the static SQL strings, bind
 * named parameters, execute, then close the reader and connection in finally. Reads map rows
 * through rsToDto and the insert binds through setStatement. fetchSeqNo computes the next SEQ_NBR,
 * which the caller must place in the DTO, because insertPwrOfAttorney writes whatever SEQ_NBR the
 * DTO already holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Holds no connection between calls: each method opens and closes its own, so calls are
    /// independent and nothing spans two of them in one transaction.
    /// </summary>
    public class PwrOfAttorneyDaoSql : BasicDao, PwrOfAttorneyDao
    {
        /// <summary>
        /// The column list and the VALUES list are in the same order as the sixteen parameters that
        /// setStatement binds, so adding a column means changing all three together.
        /// </summary>
        private static string INSERT_POWER_ATTORNEY = " INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_PWR_ATTORNEY 
            (CAN,CLIENT_APP_TYPE,FL_NBR,FL_EXP_CCYY,SEQ_NBR,PWR_SRVC_TS,ATTORNEY_NAME,ATTORNEY_PHONE,ATTORNEY_PHONE_EXT,
             ATTORNEY_STATUS_IND,ATTORNEY_STATUS_EFF_DT,LAST_UPD_TS,LAST_UPD_USERID, ATTORNEY_EMAIL, OFFICE_ID,WORKSTATION_ID)
             VALUES 
            ( @CAN, @CLIENT_APP_TYPE, @FL_NBR, @FL_EXP_CCYY, @SEQ_NBR, @PWR_SRVC_TS, @ATTORNEY_NAME, @ATTORNEY_PHONE, @ATTORNEY_PHONE_EXT,
				@ATTORNEY_STATUS_IND, @ATTORNEY_STATUS_EFF_DT, @LAST_UPD_TS, @LAST_UPD_USERID, @ATTORNEY_EMAIL, @OFFICE_ID, @WORKSTATION_ID)";

        /// <summary>
        /// Returns a single MAX value across every sequence of the fleet year; fetchSeqNo adds one
        /// to it.
        /// </summary>
        private static string FETCH_SEQ_NBR = " SELECT MAX(SEQ_NBR) SEQ_NBR1 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_PWR_ATTORNEY 
            WHERE CAN = @CAN 
             AND CLIENT_APP_TYPE = @CLIENT_APP_TYPE 
             AND FL_NBR = @FL_NBR 
             AND FL_EXP_CCYY = @FL_EXP_CCYY ";

        /// <summary>
        /// For each sequence, picks the row with the latest PWR_SRVC_TS and only then keeps it if
        /// its status is 'A'. For example, if seq 1 has an 'A' row at 09:00 and a 'D' row at 11:00,
        /// the 11:00 row is the latest, it fails the filter, and seq 1 is left out entirely rather
        /// than falling back to the 09:00 row.
        /// </summary>
        private static String SQL_GET_PWR_ATTORNEYS = " SELECT *" +
             " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_PWR_ATTORNEY A " +
                   @" WHERE CAN = @CAN              
                   AND CLIENT_APP_TYPE = @CLIENT_APP_TYPE 
                   AND FL_NBR = @FL_NBR 
                   AND FL_EXP_CCYY = @FL_EXP_CCYY" +
                     @" AND PWR_SRVC_TS = (SELECT MAX(PWR_SRVC_TS) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_PWR_ATTORNEY
                       WHERE CAN=A.CAN
                       AND CLIENT_APP_TYPE=A.CLIENT_APP_TYPE
                       AND FL_NBR=A.FL_NBR
                       AND FL_EXP_CCYY=A.FL_EXP_CCYY
                       AND SEQ_NBR=A.SEQ_NBR)
                   AND ATTORNEY_STATUS_IND='A'";

        /// <summary>
        /// Returns every stored version of every sequence, whatever its status, ordered by
        /// ATTORNEY_NAME rather than by sequence or time.
        /// </summary>
        private static string SQL_GET_PWR_ATTORNEYS_HIST = " SELECT *" +
             " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_PWR_ATTORNEY "+
                  @" WHERE CAN = @CAN              
                  AND CLIENT_APP_TYPE = @CLIENT_APP_TYPE 
                  AND FL_NBR = @FL_NBR 
                  AND FL_EXP_CCYY = @FL_EXP_CCYY ORDER BY ATTORNEY_NAME";

        /// <summary>
        /// Narrows to one SEQ_NBR and returns its latest version by PWR_SRVC_TS with no status
        /// filter, so a 'D' row can come back here.
        /// </summary>
        private static String GET_IF_PWR_ATTORNEY = "SELECT *" +
        " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_PWR_ATTORNEY A" +
        @" WHERE CAN = @CAN
                 AND FL_NBR = @FL_NBR
                 AND FL_EXP_CCYY = @FL_EXP_CCYY
                 AND SEQ_NBR = @SEQ_NBR
                 AND CLIENT_APP_TYPE = @CLIENT_APP_TYPE" +
                 @" AND PWR_SRVC_TS = (SELECT MAX(PWR_SRVC_TS) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_PWR_ATTORNEY
                     WHERE CAN=A.CAN
                     AND CLIENT_APP_TYPE=A.CLIENT_APP_TYPE
                     AND FL_NBR=A.FL_NBR
                     AND FL_EXP_CCYY=A.FL_EXP_CCYY 
                     AND SEQ_NBR=A.SEQ_NBR)";

        /// <summary>
        /// The history is taken as of the fleet history row B whose FL_SRVC_TS is passed in. The
        /// subquery correlates on SEQ_NBR but not on CLIENT_APP_TYPE. It picks, for each sequence
        /// of the fleet year, its own latest PWR_SRVC_TS that is at or before B.LAST_UPD_TS. For
        /// example, if seq 1 is at 09:00 and seq 2 is at 10:00, and B.LAST_UPD_TS is 12:00, both
        /// seq 1 and seq 2 rows match. Rows
        /// with status 'D' are excluded afterward. B comes from IftaSCHEMA_TRANS, not SCHEMA_TRANS,
        /// and joins on B.CAN.
        /// </summary>
        private static String GET_PWR_ATTRONEY_HIST = " SELECT A.CAN,A.CLIENT_APP_TYPE,A.FL_NBR,A.FL_EXP_CCYY,A.SEQ_NBR,A.PWR_SRVC_TS,A.ATTORNEY_EMAIL,A.OFFICE_ID,A.ATTORNEY_NAME,A.ATTORNEY_PHONE, " +
             @" A.ATTORNEY_PHONE_EXT,A.ATTORNEY_STATUS_IND,A.ATTORNEY_STATUS_EFF_DT,A.LAST_UPD_TS,A.LAST_UPD_USERID ,A.WORKSTATION_ID
             FROM " + SCHEMA_TRANS + ".MCS_PWR_ATTORNEY A ," + IftaSCHEMA_TRANS + ".MCS_IF_FL_HIST B " +
             @" WHERE A.CAN = B.CAN 
             AND A.FL_NBR = B.FL_NBR 
             AND A.FL_EXP_CCYY = B.FL_EXP_CCYY 
             AND A.PWR_SRVC_TS = (SELECT MAX(PWR_SRVC_TS) FROM " + SCHEMA_TRANS + @".MCS_PWR_ATTORNEY 
                                 WHERE PWR_SRVC_TS <= B.LAST_UPD_TS AND 
                                 CAN = B.CAN AND FL_NBR = B.FL_NBR AND 
                                 FL_EXP_CCYY = B.FL_EXP_CCYY AND SEQ_NBR=A.SEQ_NBR )
             AND A.ATTORNEY_STATUS_IND != 'D' 
             AND A.CAN = @CAN 
             AND A.FL_NBR = @FL_NBR
             AND A.FL_EXP_CCYY = @FL_EXP_CCYY
             AND A.CLIENT_APP_TYPE = @CLIENT_APP_TYPE
             AND B.FL_SRVC_TS = @FL_SRVC_TS ";

        /// <summary>
        /// Matches the full key including PWR_SRVC_TS, so it removes one version only and leaves
        /// the other versions of the same sequence in place.
        /// </summary>
        private static String DELETE_PWR_OF_ATTORNEY = "DELETE FROM " +
               SCHEMA_TRANS + @".MCS_PWR_ATTORNEY
             WHERE CAN= @CAN
                   AND CLIENT_APP_TYPE= @CLIENT_APP_TYPE
                   AND FL_NBR= @FL_NBR
                   AND FL_EXP_CCYY= @FL_EXP_CCYY
                   AND SEQ_NBR= @SEQ_NBR
                   AND PWR_SRVC_TS= @PWR_SRVC_TS";

        /// <summary>
        /// Works like GET_PWR_ATTRONEY_HIST, but the fleet history row B comes from MCS_IR_FL_HIST
        /// in SCHEMA_TRANS and is joined through B.ACCOUNT_NBR instead of B.CAN. The subquery again
        /// correlates on SEQ_NBR but not on CLIENT_APP_TYPE. Its column order differs from the IFTA
        /// query, which does not matter because rsToDto reads columns by name.
        /// </summary>
        private static String GET_PWR_ATTRONEY_HIST_FOR_IRP = " SELECT A.CAN,A.CLIENT_APP_TYPE,A.FL_NBR,A.FL_EXP_CCYY,A.OFFICE_ID,A.ATTORNEY_EMAIL,A.SEQ_NBR,A.PWR_SRVC_TS,A.ATTORNEY_NAME,A.ATTORNEY_PHONE, " +
             @" A.ATTORNEY_PHONE_EXT,A.ATTORNEY_STATUS_IND,A.ATTORNEY_STATUS_EFF_DT,A.LAST_UPD_TS,A.LAST_UPD_USERID,A.WORKSTATION_ID 
             FROM " + BasicDao.SCHEMA_TRANS + ".MCS_PWR_ATTORNEY A ," + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_HIST B " +
             @" WHERE A.CAN = B.ACCOUNT_NBR 
             AND A.FL_NBR = B.FL_NBR 
             AND A.FL_EXP_CCYY = B.FL_EXP_CCYY 
             AND A.PWR_SRVC_TS = (SELECT MAX(PWR_SRVC_TS) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_PWR_ATTORNEY 
                                 WHERE PWR_SRVC_TS <= B.LAST_UPD_TS AND 
                                 CAN = B.ACCOUNT_NBR AND FL_NBR = B.FL_NBR AND 
                                 FL_EXP_CCYY = B.FL_EXP_CCYY AND SEQ_NBR=A.SEQ_NBR)
             AND A.ATTORNEY_STATUS_IND != 'D' 
             AND A.CAN = @CAN 
             AND A.FL_NBR = @FL_NBR
             AND A.FL_EXP_CCYY = @FL_EXP_CCYY
             AND A.CLIENT_APP_TYPE = @CLIENT_APP_TYPE
             AND B.FL_SRVC_TS = @FL_SRVC_TS ";

        /// <summary>
        /// Removes every version of every sequence for the fleet year and app type. Its parameters
        /// carry an _IN suffix, so they must be bound under those names and not the plain column
        /// names used elsewhere.
        /// </summary>
        private static String SQL_DEL_PWR_ATTORNEY = "DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_PWR_ATTORNEY
                WHERE CAN = @CAN_IN
                AND FL_NBR = @FL_NBR_IN
                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                AND CLIENT_APP_TYPE = @CLIENT_APP_TYPE_IN";
        /// <summary>
        /// Every later call goes through the IDao passed here, for connections, commands, parameter
        /// binding and some column reads.
        /// </summary>
        public PwrOfAttorneyDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(PwrOfAttorneyDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns MAX(SEQ_NBR)+1 for the fleet year. For example, existing sequences 1, 2 and 5
        /// give 6. It returns 1 only when the reader yields no row at all. Reading and inserting
        /// are separate calls on separate connections.
        /// </summary>
        public short fetchSeqNo(int can, short fleetno, short fltyear, string apptype)
        {
            logger.debug("Entering PwrOfAttorneyDaoSql.fetchSeqNo()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            // This dictionary is only used to put the input values into the fatal log message; it
            // is never bound to the command.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("can", can);
            parameters.Add("fleetno", fleetno);
            parameters.Add("fltyear", fltyear);
            parameters.Add("apptype", apptype);
            short nextSeqNo = 1;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, FETCH_SEQ_NBR);
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(cStmt, 4);
                _daoImpl.PopulateIDbDataParameter(args[0], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(args[1], "FL_NBR", fleetno);
                _daoImpl.PopulateIDbDataParameter(args[2], "FL_EXP_CCYY", fltyear);
                _daoImpl.PopulateIDbDataParameter(args[3], "CLIENT_APP_TYPE", apptype);
                _daoImpl.AddRange(cStmt, args);
                rs = cStmt.ExecuteReader();
                if (rs.Read()) {
                    // The sum is computed as an int and then narrowed. A stored maximum of 32767
                    // gives 32768, which makes Convert.ToInt16 throw OverflowException; the catch
                    // below then wraps that error.
                    nextSeqNo = Convert.ToInt16(_daoImpl.getIntValue(rs, "SEQ_NBR1") + 1);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PwrOfAttorneyDaoSql.fetchSeqNo() -Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] Exception @ " + e.Message, e);
                // The original exception is kept as InnerException, but callers receive only the
                // base Exception type, so they cannot catch database errors by their specific
                // type.
                throw new Exception("Exception @ IPwrOfAttorneyDaoSql.fetchSeqNo() @ " + e.Message, e);
            }
            finally 
            {
                // The reader is closed before its connection, and both are closed on success and
                // on failure alike.
                if (rs != null) rs.Close();
                if (connection != null) {
                    connection.Close();
                }
            }
            logger.debug("Exiting PwrOfAttorneyDaoSql.fetchSeqNo()");
            return nextSeqNo;
        }

        /// <summary>
        /// Returns true once ExecuteNonQuery completes; any failure throws instead, so a false
        /// result never reaches the caller. The DTO must already carry its SEQ_NBR and PWR_SRVC_TS,
        /// which are part of the row key.
        /// </summary>
        public bool insertPwrOfAttorney(PwrOfAttorneyDto pwrOfAttorneyDto)
        {
            logger.debug("Entering in PwrOfAttorneyDaoSql.insertPwrOfAttorney()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            bool isInserted = false;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, INSERT_POWER_ATTORNEY);
                // Passing null as methodName selects the insert binding branch in setStatement;
                // any other value leaves the parameters unfilled.
                setStatement(null, cStmt, pwrOfAttorneyDto);
                cStmt.ExecuteNonQuery();
                isInserted = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PwrOfAttorneyDaoSql.insertPwrOfAttorney() - Exception @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.insertPwrOfAttorney() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending in PwrOfAttorneyDaoSql.insertPwrOfAttorney()");
            return isInserted;
        }


        /// <summary>
        /// Creates sixteen parameters and fills them in the INSERT column order from the DTO's
        /// getters and properties, then attaches them all to the command.
        /// </summary>
        public void setStatement(String methodName, IDbCommand cStmt,
                       PwrOfAttorneyDto pwrOfAttorneyDto)
        {
            // The count of 16 must match the number of Populate calls below; with fewer, args[i++]
            // would run past the end of the array.
            IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(cStmt, 16);
            int i = 0;
            if (methodName == null)
            {
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN",
                        pwrOfAttorneyDto.getCan());
                _daoImpl.PopulateIDbDataParameter(args[i++], "CLIENT_APP_TYPE",
                        pwrOfAttorneyDto.getClientAppType());
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_NBR",
                        pwrOfAttorneyDto.getFleetNo());
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_EXP_CCYY",
                        pwrOfAttorneyDto.getFleetYear());
                _daoImpl.PopulateIDbDataParameter(args[i++], "SEQ_NBR",
                        pwrOfAttorneyDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(args[i++], "PWR_SRVC_TS",
                        pwrOfAttorneyDto.getPwrSrvcTs());
                _daoImpl.PopulateIDbDataParameter(args[i++], "ATTORNEY_NAME",
                        pwrOfAttorneyDto.getAttroneyName());
                _daoImpl.PopulateIDbDataParameter(args[i++], "ATTORNEY_PHONE",
                        pwrOfAttorneyDto.getAttroneyPhone());
                _daoImpl.PopulateIDbDataParameter(args[i++], "ATTORNEY_PHONE_EXT",
                        pwrOfAttorneyDto.getAttroneyExt());
                _daoImpl.PopulateIDbDataParameter(args[i++], "ATTORNEY_STATUS_IND",
                        pwrOfAttorneyDto.getStatusInd());
                _daoImpl.PopulateIDbDataParameter(args[i++], "ATTORNEY_STATUS_EFF_DT",
                        pwrOfAttorneyDto.getStatusEffDate());
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_TS",
                        pwrOfAttorneyDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(args[i++], "LAST_UPD_USERID",
                        pwrOfAttorneyDto.getLastUpdUserId());
                // A null email is stored as an empty string, while OfficeId and WorkStationId are
                // passed through as they are.
                _daoImpl.PopulateIDbDataParameter(args[i++], "ATTORNEY_EMAIL",
                        (pwrOfAttorneyDto.AttorneyEmail != null ? pwrOfAttorneyDto.AttorneyEmail : string.Empty));
                _daoImpl.PopulateIDbDataParameter(args[i++], "OFFICE_ID",
                       pwrOfAttorneyDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(args[i++], "WORKSTATION_ID",
                   pwrOfAttorneyDto.WorkStationId);



            }
            // AddRange runs whether or not the branch above ran, so the command always receives
            // the full array of sixteen parameters.
            _daoImpl.AddRange(cStmt, args);
        }


        /// <summary>
        /// Returns the latest version of each sequence that is still active, using
        /// SQL_GET_PWR_ATTORNEYS. The list is empty, not null, when nothing matches.
        /// </summary>
        public List<PwrOfAttorneyDto> getPwrOfAttorneys(int can, int fltNo, int flExpYr, String appType)
        {
            logger.debug("entering PwrOfAttorneyDaoSql.getPwrOfAttorneys()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("can", can);
            parameters.Add("flNbr", fltNo);
            parameters.Add("flExpYr", flExpYr);
            parameters.Add("appType", appType);
            List<PwrOfAttorneyDto> power_attorneys = new List<PwrOfAttorneyDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_GET_PWR_ATTORNEYS);
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(cStmt, 4);
                int i = 0;
                // Parameters are bound by name, in an order that differs from their order in the
                // SQL text.
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN",
                        can);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_NBR",
                        fltNo);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_EXP_CCYY",
                        flExpYr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CLIENT_APP_TYPE",
                        appType);
                _daoImpl.AddRange(cStmt, args);
                rs = cStmt.ExecuteReader();
                // Each row becomes its own DTO, so the list has one entry per active sequence.
                while (rs.Read())
                {
                    PwrOfAttorneyDto pwrOfAttorneyDto = rsToDto(rs);
                    power_attorneys.Add(pwrOfAttorneyDto);
                }
            }
            catch (DbException e)
            {
                // The DbException branch and the general branch both log with the inputs and
                // rethrow a wrapped Exception; they differ only in the log text.
                logger.fatal("Exception in  PwrOfAttorneyDaoSql.getPwrOfAttorneys() -Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.getPwrOfAttorneys() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in PwrOfAttorneyDaoSql.getPwrOfAttorneys()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.getPwrOfAttorneys() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("exiting PwrOfAttorneyDaoSql.getPwrOfAttorneys()");
            return power_attorneys;
        }


        /// <summary>
        /// Every query passed here must return all sixteen columns read below, since each is looked
        /// up by name. A NULL key number becomes -1, a NULL date becomes DateTime.MinValue, and a
        /// NULL string becomes an empty string.
        /// </summary>
        private PwrOfAttorneyDto rsToDto(IDataReader rs)
        {
            PwrOfAttorneyDto pwrOfAttorneyDto = new PwrOfAttorneyDto();
            pwrOfAttorneyDto.setCan((rs["CAN"] == DBNull.Value) ? -1 : Convert.ToInt32(rs["CAN"]));
            pwrOfAttorneyDto.setFleetNo((rs["FL_NBR"] == DBNull.Value) ? (short)-1 : Convert.ToInt16(rs["FL_NBR"]));
            pwrOfAttorneyDto.setFleetYear((rs["FL_EXP_CCYY"] == DBNull.Value) ? (short)-1 : Convert.ToInt16(rs["FL_EXP_CCYY"]));
            pwrOfAttorneyDto.setLastUpdTs((rs["LAST_UPD_TS"] == DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
            pwrOfAttorneyDto.setLastUpdUserId((rs["LAST_UPD_USERID"] == DBNull.Value) ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
            pwrOfAttorneyDto.setClientAppType((rs["CLIENT_APP_TYPE"] == DBNull.Value) ? "" : Convert.ToString(rs["CLIENT_APP_TYPE"]));
            pwrOfAttorneyDto.setSeqNo((rs["SEQ_NBR"] == DBNull.Value) ? (short)-1 : Convert.ToInt16(rs["SEQ_NBR"]));
            pwrOfAttorneyDto.setAttroneyName((rs["ATTORNEY_NAME"] == DBNull.Value) ? "" : Convert.ToString(rs["ATTORNEY_NAME"]));
            pwrOfAttorneyDto.setAttroneyPhone((rs["ATTORNEY_PHONE"] == DBNull.Value) ? "" : Convert.ToString(rs["ATTORNEY_PHONE"]));
            pwrOfAttorneyDto.setAttroneyExt((rs["ATTORNEY_PHONE_EXT"] == DBNull.Value) ? "" : Convert.ToString(rs["ATTORNEY_PHONE_EXT"]));
            pwrOfAttorneyDto.setStatusInd((rs["ATTORNEY_STATUS_IND"] == DBNull.Value) ? "" : Convert.ToString(rs["ATTORNEY_STATUS_IND"]));
            pwrOfAttorneyDto.setStatusEffDate((rs["ATTORNEY_STATUS_EFF_DT"] == DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(rs["ATTORNEY_STATUS_EFF_DT"]));
            // PWR_SRVC_TS and WORKSTATION_ID are read through the IDao helpers rather than the
            // inline DBNull checks used for the other columns.
            pwrOfAttorneyDto.setPwrSrvcTs(_daoImpl.getDateTimeValue(rs, "PWR_SRVC_TS"));
            // Convert.ToString turns DBNull into an empty string, so a NULL email or office id
            // reaches the DTO as "" rather than null.
            pwrOfAttorneyDto.AttorneyEmail = Convert.ToString(rs["ATTORNEY_EMAIL"]);
            pwrOfAttorneyDto.OfficeId = Convert.ToString(rs["OFFICE_ID"]);
            pwrOfAttorneyDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");


            return pwrOfAttorneyDto;
        }


        /// <summary>
        /// Returns the latest version of one sequence, whatever its status, or null when no row
        /// matches.
        /// </summary>
        public PwrOfAttorneyDto getPwrOfAttorney(int can, int flNbr, int flExpYr, int seqno, String apptype)
        {
            logger.debug("entering PwrOfAttorneyDaoSql.getPwrOfAttorney()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            PwrOfAttorneyDto pwrOfAttorneyDto = null;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("can", can);
            parameters.Add("flNbr", flNbr);
            parameters.Add("flExpYr", flExpYr);
            parameters.Add("seqno", seqno);
            parameters.Add("apptype", apptype);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, GET_IF_PWR_ATTORNEY);
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(cStmt, 5);

                _daoImpl.PopulateIDbDataParameter(args[0], "CAN",
                        can);
                _daoImpl.PopulateIDbDataParameter(args[1], "FL_NBR",
                        flNbr);
                _daoImpl.PopulateIDbDataParameter(args[2], "FL_EXP_CCYY",
                        flExpYr);
                _daoImpl.PopulateIDbDataParameter(args[3], "SEQ_NBR",
                        seqno);
                _daoImpl.PopulateIDbDataParameter(args[4], "CLIENT_APP_TYPE",
                        apptype);
                _daoImpl.AddRange(cStmt, args);
                rs = cStmt.ExecuteReader();
                 // Only the first row is read; the MAX subquery normally leaves one row per key.
                 if (rs.Read())
                {
                    pwrOfAttorneyDto = rsToDto(rs);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  PwrOfAttorneyDaoSql.getPwrOfAttorney() -Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.getPwrOfAttorney() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in PwrOfAttorneyDaoSql.getPwrOfAttorney()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.getPwrOfAttorney() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("exiting PwrOfAttorneyDaoSql.getPwrOfAttorney()");
            return pwrOfAttorneyDto;
        }

        /// <summary>
        /// Returns the attorneys as they stood at the IFTA fleet history row chosen by srvcts,
        /// using GET_PWR_ATTRONEY_HIST. The list is empty when that history row or any qualifying
        /// attorney row is missing.
        /// </summary>
        public List<PwrOfAttorneyDto> getPwrOfAttorneysHistIfta(int can, int fltNo, int flExpYr, String appType, DateTime srvcts)
        {
            logger.debug("entering PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIfta()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("can", can);
            parameters.Add("flNbr", fltNo);
            parameters.Add("flExpYr", flExpYr);
            parameters.Add("appType", appType);
            parameters.Add("srvcts", srvcts);
            List<PwrOfAttorneyDto> power_attorneys = new List<PwrOfAttorneyDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, GET_PWR_ATTRONEY_HIST);
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(cStmt, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN",
                        can);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_NBR",
                        fltNo);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_EXP_CCYY",
                        flExpYr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CLIENT_APP_TYPE",
                        appType);
                // srvcts selects the history row B through B.FL_SRVC_TS; the time cutoff itself is
                // that row's LAST_UPD_TS, not srvcts.
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_SRVC_TS",
                        srvcts);
                _daoImpl.AddRange(cStmt, args);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    PwrOfAttorneyDto pwrOfAttorneyDto = rsToDto(rs);
                    power_attorneys.Add(pwrOfAttorneyDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIfta() -Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIfta() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIfta()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIfta() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("exiting PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIfta()");
            return power_attorneys;
        }

        /// <summary>
        /// Deletes one version identified by the full key. pwrSrvcTs must match the stored
        /// timestamp exactly, or nothing is deleted.
        /// </summary>
        public void deletePwrOfAttorney(int can, String clientAppType, short fltNbr, short fltExpYear, short seqNbr, DateTime pwrSrvcTs)
        {
            logger.debug("Entering in PwrOfAttorneyDaoSql.deletePwrOfAttorney()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, DELETE_PWR_OF_ATTORNEY);
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(cStmt, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN",
                        can);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CLIENT_APP_TYPE",
                        clientAppType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_NBR",
                        fltNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_EXP_CCYY",
                        fltExpYear);
                _daoImpl.PopulateIDbDataParameter(args[i++], "SEQ_NBR",
                        seqNbr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "PWR_SRVC_TS",
                        pwrSrvcTs);
                _daoImpl.AddRange(cStmt, args);
                // The affected-row count is ignored, so a delete that matches nothing completes
                // without any error.
                cStmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PwrOfAttorneyDaoSql.deletePwrOfAttorney() - Exception @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.deletePwrOfAttorney() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending in PwrOfAttorneyDaoSql.deletePwrOfAttorney()");
        }

        /// <summary>
        /// Same flow and parameters as getPwrOfAttorneysHistIfta, but it runs the IRP history
        /// query, so srvcts picks a row from MCS_IR_FL_HIST instead.
        /// </summary>
        public List<PwrOfAttorneyDto> getPwrOfAttorneysHistIrp(int can, int fltNo, int flExpYr, string appType, DateTime srvcts)
        {
            logger.debug("entering PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIrp()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("can", can);
            parameters.Add("flNbr", fltNo);
            parameters.Add("flExpYr", flExpYr);
            parameters.Add("appType", appType);
            parameters.Add("srvcts", srvcts);
            List<PwrOfAttorneyDto> power_attorneys = new List<PwrOfAttorneyDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, GET_PWR_ATTRONEY_HIST_FOR_IRP);
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(cStmt, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(args[i++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_EXP_CCYY", flExpYr);
                _daoImpl.PopulateIDbDataParameter(args[i++], "CLIENT_APP_TYPE", appType);
                _daoImpl.PopulateIDbDataParameter(args[i++], "FL_SRVC_TS", srvcts);
                _daoImpl.AddRange(cStmt, args);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    PwrOfAttorneyDto pwrOfAttorneyDto = rsToDto(rs);
                    power_attorneys.Add(pwrOfAttorneyDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIrp() -Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIrp() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIrp()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIrp() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("exiting PwrOfAttorneyDaoSql.getPwrOfAttorneysHistIrp()");
            return power_attorneys;
        }

        /// <summary>
        /// Clears every attorney row for the fleet year and app type in one statement. This method
        /// opens no reader, so only the connection is closed in finally.
        /// </summary>
        public void deleteAllPwrOfAttorney(int can, string appType, short flNbr, short flExpYear)
        {
            logger.debug("Entering PwrOfAttorneyDaoSql.deleteAllPwrOfAttorney()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_DEL_PWR_ATTORNEY);
                IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(cStmt, 4);

                // These names must keep the _IN suffix to match the placeholders in
                // SQL_DEL_PWR_ATTORNEY.
                _daoImpl.PopulateIDbDataParameter(args[0], "CAN_IN", can);
                _daoImpl.PopulateIDbDataParameter(args[1], "FL_NBR_IN", flNbr);
                _daoImpl.PopulateIDbDataParameter(args[2], "FL_EXP_CCYY_IN", flExpYear);
                _daoImpl.PopulateIDbDataParameter(args[3], "CLIENT_APP_TYPE_IN", appType);
                _daoImpl.AddRange(cStmt, args);

                // The statement runs without any row-count check, so an account with no attorney
                // rows returns normally.
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PwrOfAttorneyDaoSql.deleteAllPwrOfAttorney()" + e.Message, e);
                throw new Exception("Exception in PwrOfAttorneyDaoSql.deleteAllPwrOfAttorney()" + e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }
    }
}
