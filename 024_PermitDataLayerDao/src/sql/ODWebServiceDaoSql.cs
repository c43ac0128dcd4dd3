/*
 * Runs two read queries for permits: one by account number and one by permit number. Each query
 * joins the permit row to its highest-numbered supplement, that supplement's load dimensions and
 * its route. Both public methods follow the same sequence: get a connection, build a command with
 * one bound parameter, read rows, map each row through rsToDto, then release the reader, command
 * and connection in a finally block. Any failure is logged with the input value and rethrown as a
 * DaoException. The only shared state is the static logger and the two SQL strings.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
	/// <summary>
	/// Implements ODWebSerivceDao on BasicDaoSql, whose inherited helpers supply the connection,
	/// the command, the parameters and the typed column reads used below.
	/// </summary>
	public class ODWebServiceDaoSql : BasicDaoSql, ODWebSerivceDao 
	{
		/// <summary>
		/// Instance of logger
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(ODWebServiceDaoSql));

		//GET_PERMITS_FOR_CAN


        private static string GET_PERMITS_FOR_CAN = @"SELECT MPO.ACCOUNT_NBR,MPO.PERMIT_CD,MPO.PERMIT_CCYY,MPO.SEQ_NBR,MPOS.SUP_NBR,
                                                        MPO.PERMIT_NBR,MPO.PERMIT_EFF_DT,MPO.PERMIT_EXP_DT,MPO.PERMIT_CD,
                                                        MPOS.MCS_COMMENT,MPR.R_SEQ,MPO.TOTAL_AXLES,MPO.PERMIT_ISSUE_TS,MPO.OA_HEIGHT,
                                                        MPO.OA_LENGTH,MPO.OA_WIDTH,MPO.GROSS_WGT,MPOLD.AXLE_SPACING,MPOLD.AXLE_WGT
                                                         FROM MCS_PERMIT_ODOW MPO,MCS_PERMIT_ODOW_SUP MPOS,
                                                        MCS_PERMIT_ODOW_LOAD_DIM MPOLD,MCS_PERMIT_ROUTE MPR
                                                        WHERE MPO.ACCOUNT_NBR = MPOS.ACCOUNT_NBR AND
                                                        MPO.PERMIT_CD = MPOS.PERMIT_CD AND
                                                        MPO.PERMIT_CCYY = MPOS.PERMIT_CCYY AND
                                                        MPO.SEQ_NBR = MPOS.SEQ_NBR AND
                                                        MPOS.SUP_NBR = (SELECT MAX(S.SUP_NBR) FROM MCS_PERMIT_ODOW_SUP S
				                                                        WHERE S.ACCOUNT_NBR=MPO.ACCOUNT_NBR AND
						                                                        S.PERMIT_CD=MPO.PERMIT_CD AND
						                                                        S.PERMIT_CCYY=MPO.PERMIT_CCYY AND
						                                                        S.SEQ_NBR = MPO.SEQ_NBR) AND
                                                        MPOS.LD_UID = MPOLD.LD_UID AND
                                                        MPOS.ROUTE_UID = MPR.R_UID AND
                                                        MPO.ACCOUNT_NBR = @ACCOUNT_NBR";

        //GET_PERMITS_FOR_PERMIT_NBR
        private static string GET_PERMITS_FOR_PERMIT_NBR = @"SELECT MPO.ACCOUNT_NBR,MPO.PERMIT_CD,MPO.PERMIT_CCYY,MPO.SEQ_NBR,MPOS.SUP_NBR,
                                                            MPO.PERMIT_NBR,MPO.PERMIT_EFF_DT,MPO.PERMIT_EXP_DT,MPO.PERMIT_CD,
                                                            MPOS.MCS_COMMENT,MPR.R_SEQ,MPO.TOTAL_AXLES,MPO.PERMIT_ISSUE_TS,MPO.OA_HEIGHT,
                                                            MPO.OA_LENGTH,MPO.OA_WIDTH,MPO.GROSS_WGT,MPOLD.AXLE_SPACING,MPOLD.AXLE_WGT
                                                             FROM MCS_PERMIT_ODOW MPO,MCS_PERMIT_ODOW_SUP MPOS,
                                                            MCS_PERMIT_ODOW_LOAD_DIM MPOLD,MCS_PERMIT_ROUTE MPR
                                                            WHERE MPO.ACCOUNT_NBR = MPOS.ACCOUNT_NBR AND
                                                            MPO.PERMIT_CD = MPOS.PERMIT_CD AND
                                                            MPO.PERMIT_CCYY = MPOS.PERMIT_CCYY AND
                                                            MPO.SEQ_NBR = MPOS.SEQ_NBR AND
                                                            MPOS.SUP_NBR = (SELECT MAX(S.SUP_NBR) FROM MCS_PERMIT_ODOW_SUP S
				                                                            WHERE S.ACCOUNT_NBR=MPO.ACCOUNT_NBR AND
						                                                            S.PERMIT_CD=MPO.PERMIT_CD AND
						                                                            S.PERMIT_CCYY=MPO.PERMIT_CCYY AND
						                                                            S.SEQ_NBR = MPO.SEQ_NBR) AND
                                                            MPOS.LD_UID = MPOLD.LD_UID AND
                                                            MPOS.ROUTE_UID = MPR.R_UID AND
                                                            MPO.PERMIT_NBR = @PERMIT_NBR";     

		public ODWebServiceDaoSql()
        {

        }

        //To get Permits For CAN
        public List<ODWebServiceDto> getPermitsForCan(int accountNumber)
        {
            logger.debug("Entering ODWebServiceDaoDb2sp.getPermitsForCan()");
            List<ODWebServiceDto> odWebServiceList = new List<ODWebServiceDto>();
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            Dictionary<string, object> inputParam = new Dictionary<string, object>();
            // This dictionary is used only to format the log message in the catch block; the
            // parameter the query actually uses is bound separately below.
            inputParam.Add("ACCOUNT_NBR", accountNumber);

            try
            {
                connection = getDatabaseConnection();
                // The query keeps only the supplement whose SUP_NBR equals the maximum for the
                // same account, code, year and sequence. For example, if a permit has supplements
                // 0, 1 and 2, only the row with SUP_NBR 2 is joined to load dimensions and route.
                cStmt = CreateDBCommand(connection, GET_PERMITS_FOR_CAN);
                // One parameter slot is created because the SQL has a single placeholder,
                // @ACCOUNT_NBR; the name passed to PopulateDBParameter must match it.
                DbParameter[] param = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(param[0], "ACCOUNT_NBR", accountNumber);
                cStmt.Parameters.AddRange(param);
                rs = cStmt.ExecuteReader();
                // Each row read is mapped and appended, so an account with no matching permits
                // yields an empty list rather than null.
                while (rs.Read())
                {
                    odWebServiceList.Add(rsToDto(rs));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured in ODWebServiceDaoDb2sp.getPermitsForCan()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(inputParam) + "]: " + exp);
                // The original exception is kept as the inner exception, and the finally block
                // below still releases resources before the DaoException reaches the caller.
                throw new DaoException("Exception : ODWebServiceDaoDb2sp.getPermitsForCan() : " + exp.Message, exp);
            }
            finally
            {
                // Resources are released in reverse order of creation. The null checks cover
                // failures part way through: if CreateDBCommand throws, only the connection has
                // been assigned, and only it is closed.
                if (rs != null)
                {
                    rs.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("exiting ODWebServiceDaoDb2sp.getPermitsForCan()");
            return odWebServiceList;
        }

        /// <summary>
        /// Maps the row the reader is currently positioned on, so the caller must already have
        /// called Read() and got true. It returns null only when the reader itself is null.
        /// </summary>
        private ODWebServiceDto rsToDto(DbDataReader rs)
        {
            ODWebServiceDto odWebServiceDto = null;

            if (rs != null)
            {
                odWebServiceDto = new ODWebServiceDto();
                odWebServiceDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                // PERMIT_CD is read twice, here as the permit code and again below as PERMIT_TYPE,
                // so both fields always hold the same value.
                odWebServiceDto.setPermitCode(getStringValue(rs, "PERMIT_CD"));
                odWebServiceDto.setPermitSeqNbr(getIntValue(rs, "SEQ_NBR"));
                odWebServiceDto.setPermitYear(getShortValue(rs, "PERMIT_CCYY"));
                odWebServiceDto.setSuppNbr(getShortValue(rs, "SUP_NBR"));
                odWebServiceDto.setPERMIT_ID_NUMBER(getIntValue(rs, "PERMIT_NBR"));
                odWebServiceDto.setPERMIT_START_DATE(getDateTimeValue(rs, "PERMIT_EFF_DT"));
                odWebServiceDto.setPERMIT_EXPIRE_DATE(getDateTimeValue(rs, "PERMIT_EXP_DT"));
                odWebServiceDto.setPERMIT_TYPE(getStringValue(rs, "PERMIT_CD"));
                odWebServiceDto.setPERMIT_RESTRICTION(getStringValue(rs, "MCS_COMMENT"));
                // All four route fields (origin, destination, original origin and final
                // destination) are filled from the same R_SEQ column, so they are always equal for
                // a given row.
                odWebServiceDto.setORIGIN(getStringValue(rs, "R_SEQ"));
                odWebServiceDto.setDESTINATION(getStringValue(rs, "R_SEQ"));
                odWebServiceDto.setORIGINAL_ORIGIN(getStringValue(rs, "R_SEQ"));
                odWebServiceDto.setFINAL_DESTINATION(getStringValue(rs, "R_SEQ"));
                odWebServiceDto.setNUMBER_OF_AXLES(getIntValue(rs, "TOTAL_AXLES"));
                odWebServiceDto.setISSUE_DATE(getDateTimeValue(rs, "PERMIT_ISSUE_TS"));
                odWebServiceDto.setVEHICLE_LENGTH(getIntValue(rs, "OA_LENGTH"));
                odWebServiceDto.setVEHICLE_WIDTH(getIntValue(rs, "OA_WIDTH"));
                odWebServiceDto.setVEHICLE_HEIGHT(getIntValue(rs, "OA_HEIGHT"));
                odWebServiceDto.setVEHICLE_WEIGHT(getIntValue(rs, "GROSS_WGT"));
                // Axle weights and spacings are read as strings, not numbers, and are stored
                // exactly as the column returns them.
                odWebServiceDto.setVEHICLE_LOADS(getStringValue(rs, "AXLE_WGT"));
                odWebServiceDto.setVEHICLE_SPACING(getStringValue(rs, "AXLE_SPACING"));
            }
            return odWebServiceDto;
        }

        //getPermitsForPermitNumber
        public ODWebServiceDto getPermitsForPermitNumber(string permitNumber)
        {
            logger.debug("Entering ODWebServiceDaoDb2sp.getPermitsForPermitNumber()");
            // Stays null when no permit matches, which is how callers can tell that nothing was
            // found.
            ODWebServiceDto odWebServiceDto = null;
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            Dictionary<string, object> inputParam = new Dictionary<string, object>();
            inputParam.Add("PERMIT_NBR", permitNumber);

            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, GET_PERMITS_FOR_PERMIT_NBR);
                DbParameter[] param = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(param[0], "PERMIT_NBR", permitNumber);
                cStmt.Parameters.AddRange(param);
                rs = cStmt.ExecuteReader();
                // Each row read overwrites the previous result, so if the join produces several
                // rows, the DTO from the last row read is returned.
                while (rs.Read())
                {
                    odWebServiceDto = rsToDto(rs);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured in ODWebServiceDaoDb2sp.getPermitsForPermitNumber()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(inputParam) + "]: " + exp);
                throw new DaoException("Exception : ODWebServiceDaoDb2sp.getPermitsForPermitNumber() : " + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("exiting ODWebServiceDaoDb2sp.getPermitsForPermitNumber()");
            return odWebServiceDto;
        }

	}
}
