/*
 * Reads and writes rows of the CD_PMT_TYPE table in the SCHEMA_CD schema, with each row mapped to
 * a CdPmtTypeDto. Every public method follows the same sequence: get a connection from the
 * injected IDao, build a command from one of the static SQL strings, fill parameters through the
 * IDao helpers, execute, and then release the command, reader and connection in a finally block.
 * Both read methods map rows through rsToDto, so a column added to the table needs to be handled
 * there as well as in the insert and update statements. Database failures are logged with the
 * input data before being rethrown as wrapped exceptions.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;

namespace GenDataLayer.Standard.Dao.Sql
{
    public class CdPmtTypeDaoSql : BasicDao, CdPmtTypeDao
    {
        #region SQL

        #region SQL_INSERT_CD_PMT_TYPE
        /// <summary>
        /// Lists 13 columns and 13 matching named placeholders, so insertCdPmtTypeDto has to
        /// populate exactly 13 parameters with these names.
        /// </summary>
        private static String SQL_INSERT_CD_PMT_TYPE = "Insert into " + SCHEMA_CD + ".CD_PMT_TYPE\r\n            (ALLOWED_BODY_TYPE,\r\n             AMENDMENT_F,\r\n             DELETE_F,\r\n             DURATION,\r\n             DURATION_TYPE,\r\n             ISSUANCE_LIMIT,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             PERMIT_NAME_E,\r\n             PERMIT_NAME_F,\r\n             PERMIT_TYPE,\r\n             RENEWAL_F,\r\n             TYPE_ID)\r\n            values\r\n            (@ALLOWED_BODY_TYPE,\r\n             @AMENDMENT_F,\r\n             @DELETE_F,\r\n             @DURATION,\r\n             @DURATION_TYPE,\r\n             @ISSUANCE_LIMIT,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @PERMIT_NAME_E,\r\n             @PERMIT_NAME_F,\r\n             @PERMIT_TYPE,\r\n             @RENEWAL_F,\r\n             @TYPE_ID)";
        #endregion
        #region SQL_GET_CD_PMT_TYPE
        /// <summary>
        /// Filters on PERMIT_TYPE alone, while update and delete match on both PERMIT_TYPE and
        /// TYPE_ID, so this query can match more than one row.
        /// </summary>
        private static String SQL_GET_CD_PMT_TYPE = "SELECT * FROM " + SCHEMA_CD + ".CD_PMT_TYPE WHERE PERMIT_TYPE = @PERMIT_TYPE";
        #endregion
        #region SQL_UPDATE_CD_PMT_TYPE
        /// <summary>
        /// PERMIT_TYPE and TYPE_ID appear only in the WHERE clause, so an update selects the row by
        /// these two values and can never change them; the other 11 columns are overwritten with
        /// whatever the DTO holds.
        /// </summary>
        private static String SQL_UPDATE_CD_PMT_TYPE = "Update " + SCHEMA_CD + ".CD_PMT_TYPE\r\n            set ALLOWED_BODY_TYPE = @ALLOWED_BODY_TYPE,\r\n                AMENDMENT_F = @AMENDMENT_F,\r\n                DELETE_F = @DELETE_F,\r\n                DURATION = @DURATION,\r\n                DURATION_TYPE = @DURATION_TYPE,\r\n                ISSUANCE_LIMIT = @ISSUANCE_LIMIT,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                PERMIT_NAME_E = @PERMIT_NAME_E,\r\n                PERMIT_NAME_F = @PERMIT_NAME_F,\r\n                RENEWAL_F = @RENEWAL_F\r\n            where PERMIT_TYPE = @PERMIT_TYPE\r\n              and TYPE_ID = @TYPE_ID";
        #endregion
        #region SQL_DELETE_CD_PMT_TYPE
        private static String SQL_DELETE_CD_PMT_TYPE = "Delete from " + SCHEMA_CD + ".CD_PMT_TYPE\r\n            where PERMIT_TYPE = @PERMIT_TYPE\r\n              and TYPE_ID = @TYPE_ID";
        #endregion

        #region SQL_GET_ALL_PERMIT_TYPE
        /// <summary>
        /// The leading space is harmless, and getAllPermitType appends an optional WHERE clause and
        /// then an ORDER BY to this string.
        /// </summary>
        private static String SQL_GET_ALL_PERMIT_TYPE = " SELECT * FROM " + SCHEMA_CD + ".CD_PMT_TYPE";
        #endregion

        #endregion 

        #region Constructors
        /// <summary>
        /// Every method goes through daoImpl for connections, commands, parameters and column
        /// reads, so the instance cannot do anything without it; _daoImpl, logger and
        /// _isInitialized are inherited members set here.
        /// </summary>
        public CdPmtTypeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdPmtTypeDaoSql));
            _isInitialized = true;
        }
        #endregion

        #region Methods

        #region insertCdPmtTypeDto
		/// <summary>
		/// Inserts one row built from all 13 DTO properties and returns nothing, because the
		/// affected-row count from ExecuteNonQuery is discarded.
		/// </summary>
		public void insertCdPmtTypeDto(CdPmtTypeDto cdPmtTypeDto) 
        {
            logger.debug("Entering CdPmtTypeDaoSql.insertCdPmtTypeDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_CD_PMT_TYPE);
                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // With fewer slots, the thirteenth parasCount++ would index past the end of the
                // array, and with more slots the extra ones would be left unpopulated.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 13);
                var parasCount = 0;
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "ALLOWED_BODY_TYPE", cdPmtTypeDto.AllowedBodyType);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "AMENDMENT_F", cdPmtTypeDto.AmendmentF);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "DELETE_F", cdPmtTypeDto.DeleteF);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "DURATION", cdPmtTypeDto.Duration);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "DURATION_TYPE", cdPmtTypeDto.DurationType);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "ISSUANCE_LIMIT", cdPmtTypeDto.IssuanceLimit);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "LAST_UPD_TS", cdPmtTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "LAST_UPD_USERID", cdPmtTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "PERMIT_NAME_E", cdPmtTypeDto.PermitNameE);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "PERMIT_NAME_F", cdPmtTypeDto.PermitNameF);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "PERMIT_TYPE", cdPmtTypeDto.PermitType);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "RENEWAL_F", cdPmtTypeDto.RenewalF);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "TYPE_ID", cdPmtTypeDto.TypeId);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (DbException de)
            {
                // The whole DTO is serialized into the fatal log entry so the failing values can
                // be seen. Only DbException is caught here; any other exception passes up
                // unlogged, although the finally block still runs.
                logger.fatal("Exception in CdPmtTypeDaoSql.insertCdPmtTypeDto()-Data[" + SerializationUtil.InvokeMethods(cdPmtTypeDto) + "]:" + de.Message);
                throw new DaoException("Exception in CdPmtTypeDaoSql.insertCdPmtTypeDto():" + de.Message, de);
            }
            finally
            {
                // The command is disposed before the connection is closed, and the null checks
                // cover a failure that happens before either one is assigned.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdPmtTypeDaoSql.insertCdPmtTypeDto()");
		}
		#endregion

		#region getCdPmtTypeDto
		/// <summary>
		/// Returns the first row that matches permitType, or null when no row matches; any further
		/// rows from the reader are ignored.
		/// </summary>
		public CdPmtTypeDto getCdPmtTypeDto(string permitType) 
        {
            logger.debug("Entering CdPmtTypeDaoSql.getCdPmtTypeDto()");
            // The dictionary is only used to put the input into the log message if the query
            // fails.
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("permitType", permitType);
            CdPmtTypeDto cdPmtTypeDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr =  null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CD_PMT_TYPE);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                var parasCount = 0;
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "PERMIT_TYPE", permitType);
                _daoImpl.AddRange(cmd, paras);
                dr = cmd.ExecuteReader();
                // A single Read call means that at most one DTO is built, even if several rows
                // share the same PERMIT_TYPE.
                if (dr.Read())
                {
                    cdPmtTypeDto = rsToDto(dr);
                }
            }
            catch (DbException de)
            {
                logger.fatal("Exception in CdPmtTypeDaoSql.getCdPmtTypeDto()-Data[" + SerializationUtil.GiveStringOfParas(logParams) + "]:" + de.Message);
                throw new DaoException("Exception in CdPmtTypeDaoSql.getCdPmtTypeDto():" + de.Message, de);
            }
            finally
            {
                // The command is disposed first, then the reader is closed, then the connection is
                // closed; the null checks handle a failure that happens before the reader or
                // command exists.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdPmtTypeDaoSql.getCdPmtTypeDto()");
            return cdPmtTypeDto;
		}
		#endregion

		#region updateCdPmtTypeDto
  		/// <summary>
  		/// When no row matches the DTO's PermitType and TypeId, the statement affects zero rows and
  		/// the method returns normally, because the row count is not checked.
  		/// </summary>
  		public void updateCdPmtTypeDto(CdPmtTypeDto cdPmtTypeDto) 
        {
            logger.debug("Entering CdPmtTypeDaoSql.updateCdPmtTypeDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_CD_PMT_TYPE);
                // The parameters are filled in a different order from the insert, with RENEWAL_F
                // placed before the two key columns, but there are still 13 names and each one
                // matches a placeholder in SQL_UPDATE_CD_PMT_TYPE.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 13);
                var parasCount = 0;
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "ALLOWED_BODY_TYPE", cdPmtTypeDto.AllowedBodyType);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "AMENDMENT_F", cdPmtTypeDto.AmendmentF);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "DELETE_F", cdPmtTypeDto.DeleteF);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "DURATION", cdPmtTypeDto.Duration);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "DURATION_TYPE", cdPmtTypeDto.DurationType);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "ISSUANCE_LIMIT", cdPmtTypeDto.IssuanceLimit);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "LAST_UPD_TS", cdPmtTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "LAST_UPD_USERID", cdPmtTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "PERMIT_NAME_E", cdPmtTypeDto.PermitNameE);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "PERMIT_NAME_F", cdPmtTypeDto.PermitNameF);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "RENEWAL_F", cdPmtTypeDto.RenewalF);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "PERMIT_TYPE", cdPmtTypeDto.PermitType);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "TYPE_ID", cdPmtTypeDto.TypeId);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (DbException de)
            {
                logger.fatal("Exception in CdPmtTypeDaoSql.updateCdPmtTypeDto()-Data[" + SerializationUtil.InvokeMethods(cdPmtTypeDto) + "]:" + de.Message);
                throw new DaoException("Exception in CdPmtTypeDaoSql.updateCdPmtTypeDto():" + de.Message, de);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdPmtTypeDaoSql.updateCdPmtTypeDto()");
		}
		#endregion

		#region deleteCdPmtTypeDto
		/// <summary>
		/// Deletes the row identified by both key values; if nothing matches, the call returns
		/// silently because the affected-row count is ignored.
		/// </summary>
		public void deleteCdPmtTypeDto(string permitType, int typeId) 
        {
            logger.debug("Entering CdPmtTypeDaoSql.deleteCdPmtTypeDto()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("permitType", permitType);
            logParams.Add("typeId", typeId);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_CD_PMT_TYPE);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                var parasCount = 0;
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "PERMIT_TYPE", permitType);
                _daoImpl.PopulateIDbDataParameter(paras[parasCount++], "TYPE_ID", typeId);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (DbException de)
            {
                logger.fatal("Exception in CdPmtTypeDaoSql.deleteCdPmtTypeDto()-Data[" + SerializationUtil.GiveStringOfParas(logParams) + "]:" + de.Message);
                throw new DaoException("Exception in CdPmtTypeDaoSql.deleteCdPmtTypeDto():" + de.Message, de);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdPmtTypeDaoSql.deleteCdPmtTypeDto()");
		}
		#endregion

		#region getAllPermitType

         /// <summary>
         /// Returns every row ordered by PERMIT_TYPE, or only the rows that pass a caller-supplied
         /// condition on PERMIT_TYPE; when no row matches, the result is an empty list and never
         /// null.
         /// </summary>
         public List<CdPmtTypeDto> getAllPermitType(String whereClause) 
        {
        	logger.debug("Entering CdPmtTypeDaoSql.getAllPermitType()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
        	IDataReader dr = null;
            List<CdPmtTypeDto> rows = new List<CdPmtTypeDto>();
            String sqlString = SQL_GET_ALL_PERMIT_TYPE;
            try
            {
                // whereClause is placed directly after "WHERE PERMIT_TYPE", so the caller supplies
                // the operator and operand text. For example, "IN ('A','B')" produces " SELECT *
                // FROM <schema>.CD_PMT_TYPE WHERE PERMIT_TYPE IN ('A','B') ORDER BY PERMIT_TYPE",
                // while a null or blank value leaves out the WHERE part.
                if (StringUtil.isNotBlank(whereClause))
                {
                	sqlString = string.Format("{0} WHERE PERMIT_TYPE {1}", sqlString, whereClause);
                }	
                sqlString = string.Format("{0} ORDER BY PERMIT_TYPE", sqlString);

            	conn = _daoImpl.getDatabaseConnection();
            	cmd = _daoImpl.CreateIDbCommand(conn, sqlString);
            	// Unlike the other methods, this command has no parameters, so the finished
            	// sqlString is run exactly as it was built.
            	dr = cmd.ExecuteReader();
            	while (dr.Read())
            	{
            		rows.Add(rsToDto(dr));
            	}
            }
            catch (Exception e)
            {
                // This catch takes every exception, not only DbException, and rethrows it as a
                // plain Exception rather than a DaoException, so a caller that catches
                // DaoException will not catch failures from this method.
                logger.fatal("Exception in  CdPmtTypeDaoSql.getAllPermitType() - Exception @ " + e);
                throw new Exception("DbException @ CdPmtTypeDaoSql.getAllPermitType() @ "+e.Message, e);
            }
            finally
            {
                // The reader is closed before the command is disposed and before the connection is
                // closed.
                if (dr != null)
                	dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if(conn != null)
                	conn.Close();
            }
            logger.debug("Exiting CdPmtTypeDaoSql.getAllPermitType()");
            return rows;
        }
		#endregion

		#endregion

		#region Helper methods
        /// <summary>
        /// Builds a DTO from the reader's current row by column name, so the caller must already
        /// have advanced the reader with Read. A null reader gives null. DURATION, ISSUANCE_LIMIT
        /// and TYPE_ID are read as ints and LAST_UPD_TS as a DateTime, and the other columns are
        /// read as strings.
        /// </summary>
        private CdPmtTypeDto rsToDto(IDataReader dr) 
        {
        	CdPmtTypeDto cdPmtTypeDto = null;
            if (dr != null)
        	{
        		cdPmtTypeDto = new CdPmtTypeDto();
        		cdPmtTypeDto.AllowedBodyType = _daoImpl.getStringValue(dr, "ALLOWED_BODY_TYPE");
        		cdPmtTypeDto.AmendmentF = _daoImpl.getStringValue(dr, "AMENDMENT_F");
        		cdPmtTypeDto.DeleteF = _daoImpl.getStringValue(dr, "DELETE_F");
        		cdPmtTypeDto.Duration = _daoImpl.getIntValue(dr, "DURATION");
        		cdPmtTypeDto.DurationType = _daoImpl.getStringValue(dr, "DURATION_TYPE");
        		cdPmtTypeDto.IssuanceLimit = _daoImpl.getIntValue(dr, "ISSUANCE_LIMIT");
        		cdPmtTypeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
        		cdPmtTypeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
        		cdPmtTypeDto.PermitNameE = _daoImpl.getStringValue(dr, "PERMIT_NAME_E");
        		cdPmtTypeDto.PermitNameF = _daoImpl.getStringValue(dr, "PERMIT_NAME_F");
        		cdPmtTypeDto.PermitType = _daoImpl.getStringValue(dr, "PERMIT_TYPE");
        		cdPmtTypeDto.RenewalF = _daoImpl.getStringValue(dr, "RENEWAL_F");
        		cdPmtTypeDto.TypeId = _daoImpl.getIntValue(dr, "TYPE_ID");
        	}
        	return cdPmtTypeDto;
        }
		#endregion
	}
}
