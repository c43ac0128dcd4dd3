/*
 * Reads and writes rows of the CD_SRVC_FEE_TYPE code table. Each row is keyed by fee type plus
 * effective date and carries an amount, an optional expiry date and audit columns. Every public
 * method follows one pattern: get a connection and command from the injected IDao, bind named
 * parameters through it, run one SQL statement, map any rows through rsToDto, and release the
 * reader, command and connection in a finally block. The lookups differ mainly in how they pick a
 * row in time: the latest effective date overall, rows active on today's date, rows active at the
 * database clock, or the amount active on a date the caller gives. Failures are logged and
 * rethrown with the method name in the message, and the original exception is kept as the inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Title        : CdSrvcFeeTypeDaoSql<br>
    /// Description  : This class provides all data access operation on table Cd_Srvc_Fee_Type<br>
    /// </summary>
    public class CdSrvcFeeTypeDaoSql : BasicDao, CdSrvcFeeTypeDao
    {

        /// <summary>
        /// The column list and the values list hold the same 15 columns in the same order, both key
        /// columns included. insertCdSrvcFeeTypeDto binds exactly 15 parameters whose names match
        /// these placeholders, so adding a column means changing both lists and the parameter count
        /// together.
        /// </summary>
        private static string SQL_INSERT_CD_SRVC_FEE_TYPE = @"Insert into " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE
            (APP_TYPE,
             CD_DESC,
             CD_EXP_DT,
             CREATE_TS,
             CREATE_USERID,
             FEE_DISBURSE_CD,
             FEE_GL_CD,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OR_SUPERVISOR_F,
             OVERRIDE_F,
             SRVC_FEE_AMT,
             SRVC_FEE_TYPE,
             SRVC_FEE_TYPE_EFF_DT,
             WORKSTATION_ID)
            values
            (@APP_TYPE,@CD_DESC,@CD_EXP_DT,@CREATE_TS,@CREATE_USERID,@FEE_DISBURSE_CD,@FEE_GL_CD,@LAST_UPD_TS,@LAST_UPD_USERID,@OR_SUPERVISOR_F,@OVERRIDE_F,@SRVC_FEE_AMT,@SRVC_FEE_TYPE,@SRVC_FEE_TYPE_EFF_DT,@WORKSTATION_ID)";

        private static string SQL_GET_CD_SRVC_FEE_TYPE = @"Select * from " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE
            where SRVC_FEE_TYPE =@SRVC_FEE_TYPE";

        /// <summary>
        /// Sets every non-key column, including CREATE_TS and CREATE_USERID, from the caller's DTO.
        /// The row is matched on the fee type and effective date pair, so neither key column can be
        /// changed through this statement.
        /// </summary>
        private static string SQL_UPDATE_CD_SRVC_FEE_TYPE = @"Update " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE
            set APP_TYPE =@APP_TYPE,
                CD_DESC =@CD_DESC,
                CD_EXP_DT =@CD_EXP_DT,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                FEE_DISBURSE_CD =@FEE_DISBURSE_CD,
                FEE_GL_CD =@FEE_GL_CD,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OR_SUPERVISOR_F =@OR_SUPERVISOR_F,
                OVERRIDE_F =@OVERRIDE_F,
                SRVC_FEE_AMT =@SRVC_FEE_AMT,
                WORKSTATION_ID =@WORKSTATION_ID
            where SRVC_FEE_TYPE =@SRVC_FEE_TYPE
              and SRVC_FEE_TYPE_EFF_DT =@SRVC_FEE_TYPE_EFF_DT
";

        /// <summary>
        /// Both key columns are matched, so one call removes a single dated version of a fee type
        /// rather than its whole history.
        /// </summary>
        private static string SQL_DELETE_CD_SRVC_FEE_TYPE = @"Delete from " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE
            where SRVC_FEE_TYPE =@SRVC_FEE_TYPE
              and SRVC_FEE_TYPE_EFF_DT =@SRVC_FEE_TYPE_EFF_DT";

        private static string SQL_GET_DTO_LIST = @"Select * from " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE A
                WHERE SRVC_FEE_TYPE_EFF_DT <= @CURRENT_DATE  and (CD_EXP_DT >= @CURRENT_DATE or CD_EXP_DT IS NULL)
                    AND SRVC_FEE_TYPE_EFF_DT = (Select Max(SRVC_FEE_TYPE_EFF_DT) from " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE
                    WHERE SRVC_FEE_TYPE_EFF_DT <= @CURRENT_DATE  and (CD_EXP_DT >= @CURRENT_DATE or CD_EXP_DT IS NULL)
                        AND SRVC_FEE_TYPE = A.SRVC_FEE_TYPE)";

        /// <summary>
        /// Returns every row with no date filter, grouped by fee type, with the newest effective
        /// date first within each type.
        /// </summary>
        private static string SQL_GET_DTO_LISTs = @"Select * from " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE order by SRVC_FEE_TYPE ,SRVC_FEE_TYPE_EFF_DT desc";

        private string SQL_SELECT_IRP_ADMIN_FEE_BY_TYPE_CD = @" SELECT *         
                 FROM " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE                        
                 WHERE SRVC_FEE_TYPE =@SRVC_FEE_TYPE AND       
                                   SRVC_FEE_TYPE_EFF_DT = (SELECT MAX(SRVC_FEE_TYPE_EFF_DT) 
                 FROM " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE                         
                 WHERE SRVC_FEE_TYPE =@SRVC_FEE_TYPE)";

        /// <summary>
        /// Filters on the database's CURRENT_TIMESTAMP rather than a date passed from the
        /// application, so the time of day takes part. An expiry stored at midnight of the current
        /// day no longer matches once that day has begun.
        /// </summary>
        private static string GET_CURRENT_DATE_CD_SRVC_FEE_TYPE = @" SELECT *  FROM " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE  WHERE  SRVC_FEE_TYPE =@SRVC_FEE_TYPE and SRVC_FEE_TYPE_EFF_DT <= CURRENT_TIMESTAMP  and (CD_EXP_DT >= CURRENT_TIMESTAMP or CD_EXP_DT IS NULL) ";

        /// <summary>
        /// The old expiry date is part of the WHERE clause, so the row changes only if its stored
        /// CD_EXP_DT still equals the value the caller read. In SQL, a NULL stored expiry never
        /// equals a parameter, so a row with no expiry is not touched by this statement.
        /// </summary>
        private static string UPDATE_FEES_AND_EXP_DATE = @"UPDATE " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE SET SRVC_FEE_AMT =@SRVC_FEE_AMT,
                                       CD_EXP_DT =@CD_EXP_DT_NEW                                                                 
                                WHERE 
                                SRVC_FEE_TYPE =@SRVC_FEE_TYPE AND
                                SRVC_FEE_TYPE_EFF_DT =@SRVC_FEE_TYPE_EFF_DT AND
                                CD_EXP_DT =@CD_EXP_DT";

        private static string UPDATE_FEES = @"UPDATE " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE     
                                SET SRVC_FEE_AMT  =@SRVC_FEE_AMT , 
                                    FEE_GL_CD=@FEE_GL_CD, 
                              CD_EXP_DT =@CD_EXP_DT                                                                
                                WHERE SRVC_FEE_TYPE =@SRVC_FEE_TYPE AND 
                                SRVC_FEE_TYPE_EFF_DT =@SRVC_FEE_TYPE_EFF_DT AND 
                                     CD_EXP_DT =@OLD_SRVC_EXP_DT";

        /// <summary>
        /// Targets the row or rows of the fee type whose CD_EXP_DT equals the greatest expiry for
        /// that type. MAX ignores NULLs, so rows with no expiry are never targeted. If every row of
        /// the type has a NULL expiry, the subquery yields NULL and nothing is updated.
        /// </summary>
        private static string UPDATE_FEES_AT_ADD = @"UPDATE " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE  
                                SET CD_EXP_DT =@CD_EXP_DT,
                                LAST_UPD_TS =@LAST_UPD_TS,
                                LAST_UPD_USERID =@LAST_UPD_USERID                        
                                WHERE SRVC_FEE_TYPE =@SRVC_FEE_TYPE AND 
                                      CD_EXP_DT = (SELECT MAX(CD_EXP_DT)                                   
                                      FROM " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE WHERE SRVC_FEE_TYPE =@SRVC_FEE_TYPE)";

        /// <summary>
        /// Selects the amounts of rows whose effective date is on or before the given date and
        /// whose expiry is on or after it or NULL, meaning open-ended. Overlapping versions can
        /// make more than one row match.
        /// </summary>
        private String GetServiceRateForDate = @"SELECT SRVC_FEE_AMT                            
                                                   FROM                                      
                                            " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE A                      
                                                   where SRVC_FEE_TYPE=@SRVC_FEE_TYPE AND            
                                                   @FEE_TYPE_EFF_DT >= SRVC_FEE_TYPE_EFF_DT AND (@FEE_TYPE_EFF_DT <= CD_EXP_DT OR CD_EXP_DT IS NULL)";
        /// <summary>
        /// Constructor that instatiates the <CODE>IDao</CODE> implementation class.
        /// </summary>
        /// <param name="daoImpl">instance of the dao layer implementation.</param>
        public CdSrvcFeeTypeDaoSql(IDao daoImpl)
        {
            // Every method gets its connections, commands, parameters and typed column reads from
            // this IDao, so the choice of database provider lives entirely in the injected
            // implementation.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdSrvcFeeTypeDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Function to insert into CdSrvcFeeType
        /// </summary>
        /// <param name="cdSrvcFeeTypeDto"> value object.</param>
        public void insertCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto)
        {
            logger.debug("Entering CdSrvcFeeTypeDaoSql.insertCdSrvcFeeTypeDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_CD_SRVC_FEE_TYPE);
                // The array is sized to 15 and filled through index1++. The count must equal the
                // number of Populate calls below, because one more call would index past the end
                // of the array and throw.
                IDbDataParameter[] dbParams1 = _daoImpl.CreateIDbDataParameter(command, 15);
                int index1 = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "APP_TYPE", cdSrvcFeeTypeDto.ApplicationType);
                // CD_DESC is the only value bound through PopulateDBParameterNoCase on insert.
                // updateCdSrvcFeeTypeDto binds the same column through PopulateIDbDataParameter.
                _daoImpl.PopulateDBParameterNoCase(dbParams1[index1++], "CD_DESC", cdSrvcFeeTypeDto.CdDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "CD_EXP_DT", cdSrvcFeeTypeDto.CdExpDt);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "CREATE_TS", cdSrvcFeeTypeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "CREATE_USERID", cdSrvcFeeTypeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "FEE_DISBURSE_CD", cdSrvcFeeTypeDto.FeeDisburseCd);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "FEE_GL_CD", cdSrvcFeeTypeDto.FeeGlCd);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "LAST_UPD_TS", cdSrvcFeeTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "LAST_UPD_USERID", cdSrvcFeeTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "OR_SUPERVISOR_F", cdSrvcFeeTypeDto.OrSupervisorF);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "OVERRIDE_F", cdSrvcFeeTypeDto.OverrideF);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_AMT", cdSrvcFeeTypeDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE", cdSrvcFeeTypeDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE_EFF_DT", cdSrvcFeeTypeDto.SrvcFeeTypeEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "WORKSTATION_ID", cdSrvcFeeTypeDto.WorkstationId);
                _daoImpl.AddRange(command, dbParams1);
                // The affected-row count is not read. A failed insert surfaces only as an
                // exception from the provider.
                command.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql.insertCdSrvcFeeTypeDto():" + ex.Message);
                // The provider's exception is wrapped with the method name and kept as the inner
                // exception, so callers catching it still reach the original database error.
                throw new Exception("Exception in CdSrvcFeeTypeDaoSql.insertCdSrvcFeeTypeDto():" + ex.Message, ex);
            }
            finally
            {
                // The connection is closed on every path, so this class holds no connection
                // between calls and begins no transaction spanning several of its methods.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting CdSrvcFeeTypeDaoSql.insertCdSrvcFeeTypeDto()");

        }

        /// <summary>
        /// Function to Get the CdSrvcFeeTypeDto
        /// </summary>
        /// <param name="srvcFeeType">the primary key.</param>
        /// <returns>CdSrvcFeeTypeDto</returns>
        public CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(String srvcFeeType)
        {
            logger.debug("Entering CdSrvcFeeTypeDaoSql.getCdSrvcFeeTypeDto()");
            CdSrvcFeeTypeDto dto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // Uses the latest-effective-date query, not a date-filtered one. The result is the
                // newest version of the fee type even when it is not yet in effect or has expired.
                command = _daoImpl.CreateIDbCommand(connection, SQL_SELECT_IRP_ADMIN_FEE_BY_TYPE_CD);
                IDbDataParameter[] dbParams1 = _daoImpl.CreateIDbDataParameter(command, 1);
                int index1 = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(command, dbParams1);
                rs = command.ExecuteReader();

                // Only the first row is mapped. When no row matches, dto stays null and null is
                // returned.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql.getCdSrvcFeeTypeDto():" + ex.Message);
                throw new Exception("Exception in CdSrvcFeeTypeDaoSql.getCdSrvcFeeTypeDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting CdSrvcFeeTypeDaoSql.getCdSrvcFeeTypeDto()");
            return dto;
        }

        /// <summary>
        /// Function to Update the CdSrvcFeeTypeDto
        /// </summary>
        /// <param name="cdSrvcFeeTypeDto"> value object.</param>
        public void updateCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto)
        {
            logger.debug("Entering CdSrvcFeeTypeDaoSql.updateCdSrvcFeeTypeDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_CD_SRVC_FEE_TYPE);
                // The 15 parameters cover the 13 SET columns plus the two key columns used in the
                // WHERE clause.
                IDbDataParameter[] dbParams1 = _daoImpl.CreateIDbDataParameter(command, 15);
                int index1 = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "APP_TYPE", cdSrvcFeeTypeDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "CD_DESC", cdSrvcFeeTypeDto.CdDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "CD_EXP_DT", cdSrvcFeeTypeDto.CdExpDt);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "CREATE_TS", cdSrvcFeeTypeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "CREATE_USERID", cdSrvcFeeTypeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "FEE_DISBURSE_CD", cdSrvcFeeTypeDto.FeeDisburseCd);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "FEE_GL_CD", cdSrvcFeeTypeDto.FeeGlCd);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "LAST_UPD_TS", cdSrvcFeeTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "LAST_UPD_USERID", cdSrvcFeeTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "OR_SUPERVISOR_F", cdSrvcFeeTypeDto.OrSupervisorF);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "OVERRIDE_F", cdSrvcFeeTypeDto.OverrideF);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_AMT", cdSrvcFeeTypeDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "WORKSTATION_ID", cdSrvcFeeTypeDto.WorkstationId);
                // The key values are bound last. They locate the row to change and are not
                // themselves updated.
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE", cdSrvcFeeTypeDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE_EFF_DT", cdSrvcFeeTypeDto.SrvcFeeTypeEffDt);
                _daoImpl.AddRange(command, dbParams1);
                // If no row has this fee type and effective date, zero rows are affected and the
                // method returns normally without raising an error.
                command.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql.updateCdSrvcFeeTypeDto():" + ex.Message);
                throw new Exception("Exception in CdSrvcFeeTypeDaoSql.updateCdSrvcFeeTypeDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting CdSrvcFeeTypeDaoSql.updateCdSrvcFeeTypeDto()");
        }

        /// <summary>Function to Delete the CdSrvcFeeType
        /// </summary>
        /// <param name="srvcFeeType">the primary key.</param>
        /// <param name="srvcFeeTypeEffDt">the primary key.</param>
        public void deleteCdSrvcFeeTypeDto(String srvcFeeType, DateTime srvcFeeTypeEffDt)
        {
            logger.debug("Entering CdSrvcFeeTypeDaoSql.deleteCdSrvcFeeTypeDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_CD_SRVC_FEE_TYPE);
                IDbDataParameter[] dbParams1 = _daoImpl.CreateIDbDataParameter(command, 2);
                int index1 = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE", srvcFeeType);
                // The effective date must equal the stored value exactly, including any time part,
                // or no row is deleted and no error is raised.
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE_EFF_DT", srvcFeeTypeEffDt);
                _daoImpl.AddRange(command, dbParams1);
                command.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql.deleteCdSrvcFeeTypeDto():" + ex.Message);
                throw new Exception("Exception in CdSrvcFeeTypeDaoSql.deleteCdSrvcFeeTypeDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting CdSrvcFeeTypeDaoSql.deleteCdSrvcFeeTypeDto()");

        }

        
        /// <summary>
        /// Copies one row of the reader's current position into a new DTO, reading each column by
        /// name through the IDao's typed getters. The result is null only when the reader itself is
        /// null. It is shared by every lookup method except GetSrvcRate, which reads just the
        /// amount column directly.
        /// </summary>
        private CdSrvcFeeTypeDto rsToDto(IDataReader dr)
        {
            CdSrvcFeeTypeDto dto = null;
            if (dr != null)
            {
                dto = new CdSrvcFeeTypeDto();
                dto.CdDesc = _daoImpl.getStringValue(dr, "CD_DESC");
                dto.CdExpDt = _daoImpl.getDateTimeValue(dr, "CD_EXP_DT");
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.FeeDisburseCd = _daoImpl.getStringValue(dr, "FEE_DISBURSE_CD");
                dto.FeeGlCd = _daoImpl.getStringValue(dr, "FEE_GL_CD");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.OrSupervisorF = _daoImpl.getStringValue(dr, "OR_SUPERVISOR_F");
                dto.OverrideF = _daoImpl.getStringValue(dr, "OVERRIDE_F");
                // The amount is read as a decimal so money values keep their exact scale rather
                // than passing through a floating-point type.
                dto.SrvcFeeAmt= _daoImpl.getDecimalValue(dr, "SRVC_FEE_AMT");
                dto.SrvcFeeType = _daoImpl.getStringValue(dr, "SRVC_FEE_TYPE");
                dto.SrvcFeeTypeEffDt = _daoImpl.getDateTimeValue(dr, "SRVC_FEE_TYPE_EFF_DT");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.ApplicationType = _daoImpl.getStringValue(dr, "APP_TYPE");
            }
            return dto;
        }

        /// <summary>
        /// Function to Get the CdSrvcFeeTypeDto List
        /// </summary>
        /// <returns>List of CdSrvcFeeTypeDto</returns>
        public List<CdSrvcFeeTypeDto> getCdSrvcFeeTypeDtoList()
        {
            logger.debug("Entering CdSrvcFeeTypeDaoSql().getCdSrvcFeeTypeDtoList()");
            List<CdSrvcFeeTypeDto> list = new List<CdSrvcFeeTypeDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;

            try
            {
                // The date part only, at midnight on the application server's clock. A row
                // effective later today compares as greater than this value and is therefore
                // excluded until tomorrow.
                DateTime now = System.DateTime.Now.Date;
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_DTO_LIST);
                IDbDataParameter[] dbParams1 = _daoImpl.CreateIDbDataParameter(command, 1);
                int index1 = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "CURRENT_DATE", now);
                _daoImpl.AddRange(command, dbParams1);
                command.ExecuteNonQuery();

                rs = command.ExecuteReader();

                // Each row becomes one DTO. With no active rows the method returns an empty list,
                // not null.
                while (rs.Read())
                {
                    list.Add(rsToDto(rs));
                }
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql().getCdSrvcFeeTypeDtoList():" + ex?.ToString());
                // Failures here are rethrown as DaoException, not the plain Exception used by the
                // single-row lookups.
                throw new DaoException("Exception in CdSrvcFeeTypeDaoSql().getCdSrvcFeeTypeDtoList():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting CdSrvcFeeTypeDaoSql().getCdSrvcFeeTypeDtoList()");
            return list;
        }

        /// <summary>
        /// Function to Get the CdSrvcFeeTypeDto List
        /// </summary>
        /// <returns>List of CdSrvcFeeTypeDto</returns>
        public List<CdSrvcFeeTypeDto> getAllCdSrvcFeeTypeDtoList()
        {
            logger.debug("Entering CdSrvcFeeTypeDaoSql().getAllCdSrvcFeeTypeDtoList()");
            List<CdSrvcFeeTypeDto> list = new List<CdSrvcFeeTypeDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // This query takes no parameters, so none are created or added before execution.
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_DTO_LISTs);
                rs = command.ExecuteReader();

                while (rs.Read())
                {
                    list.Add(rsToDto(rs));
                }
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql().getAllCdSrvcFeeTypeDtoList():" + ex?.ToString());
                throw new DaoException("Exception in CdSrvcFeeTypeDaoSql().getAllCdSrvcFeeTypeDtoList():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting CdSrvcFeeTypeDaoSql().getAllCdSrvcFeeTypeDtoList()");
            return list;
        }

        /// <summary>
        /// Function to Get the CdSrvcFeeTypeDto for the current date
        /// </summary>
        /// <returns>CdSrvcFeeTypeDto</returns>
        public CdSrvcFeeTypeDto getForCurrentDate(String srvcFeeType)
        {
            logger.debug("Entering CdSrvcFeeTypeDaoSql().getForCurrentDate()");
            // The DTO starts as a new empty instance. When no row is active, the caller receives
            // that empty object rather than null and must check its fields to tell the two cases
            // apart.
            CdSrvcFeeTypeDto dto = new CdSrvcFeeTypeDto();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_CURRENT_DATE_CD_SRVC_FEE_TYPE);
                IDbDataParameter[] dbParams1 = _daoImpl.CreateIDbDataParameter(command, 1);
                int index1 = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(command, dbParams1);
                rs = command.ExecuteReader();

                // The query has no ORDER BY, so if several versions are active at once, whichever
                // row the database returns first is used.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql().getForCurrentDate():" + ex?.ToString());
                throw new Exception("Exception in CdSrvcFeeTypeDaoSql().getForCurrentDate():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting CdSrvcFeeTypeDaoSql().getForCurrentDate()");
            return dto;
        }

        /// <summary>
        /// Function to get Record By Admin Fee Type
        /// </summary>
        /// <param name="feetype"></param>
        /// <returns></returns>
        public CdSrvcFeeTypeDto FetchRecordByAdminFeeType(string feetype)
        {
            logger.debug("Entering in CdSrvcFeeTypeDaoSql.FetchRecordByAdminFeeType() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            CdSrvcFeeTypeDto cdSrvcFeeTypeDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_SELECT_IRP_ADMIN_FEE_BY_TYPE_CD);

                // The single parameter is built directly on the command, with its name formed by
                // getParameterString. It is used once for both placeholders in
                // SQL_SELECT_IRP_ADMIN_FEE_BY_TYPE_CD.
                IDbDataParameter[] dbParamIDbDataParameter = new IDbDataParameter[1];
                dbParamIDbDataParameter[0] = command.CreateParameter();
                dbParamIDbDataParameter[0].ParameterName = _daoImpl.getParameterString("SRVC_FEE_TYPE");
                dbParamIDbDataParameter[0].Value = feetype;

                _daoImpl.AddRange(command, dbParamIDbDataParameter);

                reader = command.ExecuteReader();

                // The loop overwrites the DTO on each row, so when two rows tie on the greatest
                // effective date the last one read is returned. With no rows the result is null.
                while (reader.Read())
                {
                    cdSrvcFeeTypeDto = rsToDto(reader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql.FetchRecordByAdminFeeType()-" + exception.Message, exception);
                throw new DaoException("Exception in CdSrvcFeeTypeDaoSql.FetchRecordByAdminFeeType()-" + exception.Message, exception);
            }
            finally
            {
                // The reader, command and connection are all released here.
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of CdSrvcFeeTypeDaoSql.FetchRecordByAdminFeeType() ");
            return cdSrvcFeeTypeDto;
        }

        /// <summary>
        /// Method updates the service fee amount and sets a new expiry date
        /// </summary>
        /// <param name="cdSrvcFeeTypeDto"></param>
        /// <param name="SrvcExpDt"></param>
        public void updateAdminFeesForServiceFeebySrviceExpDate(CdSrvcFeeTypeDto cdSrvcFeeTypeDto, DateTime SrvcExpDt)
        {
            logger.debug("Entering in CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, UPDATE_FEES_AND_EXP_DATE);

                // Five parameters are bound. CD_EXP_DT_NEW carries the new expiry written by the
                // SET clause, while CD_EXP_DT carries the DTO's current expiry and is used only to
                // find the row.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 5);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SRVC_FEE_AMT", cdSrvcFeeTypeDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EXP_DT_NEW", SrvcExpDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SRVC_FEE_TYPE", cdSrvcFeeTypeDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SRVC_FEE_TYPE_EFF_DT", cdSrvcFeeTypeDto.SrvcFeeTypeEffDt);
                // The DTO's CdExpDt must hold the expiry currently stored in the table, not the
                // new one, or the WHERE clause matches nothing and zero rows change.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EXP_DT", cdSrvcFeeTypeDto.CdExpDt);
                _daoImpl.AddRange(command, dbParams);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() - Exception :input: " + ex?.ToString());
                throw new DaoException("Exception : CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() : " + ex.Message, ex);
            }
            finally
            {
                // Cleanup is wrapped in its own try. An exception raised while closing is logged
                // and thrown as a DaoException from the finally block, which in C# replaces any
                // exception already propagating from the catch above.
                try
                {
                    if (reader != null)
                        reader.Close();
                    if (command != null)
                        command.Dispose();
                    if (connection != null)
                        connection.Close();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() - Exception :input: " + e?.ToString());
                    throw new DaoException("Exception : CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() : " + e.Message, e);
                }
            }
            logger.debug("Ending of CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() ");

        }

        /// <summary>
        /// update Admin Fee At Add,Update, delete Service Fee
        /// </summary>
        /// <param name="cdSrvcFeeTypeDto"></param>
        /// <param name="functionType"></param>
        public void updateAdminFeesForServiceFee(CdSrvcFeeTypeDto cdSrvcFeeTypeDto, string functionType)
        {
            logger.debug("Entering in CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFee() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                // The function type is compared to "Add" without regard to case. Every other value
                // takes the fee-and-GL update branch.
                if (StringUtil.equalsIgnoreCase(functionType, "Add"))
                {
                    connection = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(connection, UPDATE_FEES_AT_ADD);

                    IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 4);
                    // The Add branch binds only the new expiry, the audit columns and the fee
                    // type. The amount and GL code of the targeted row are left as they are.
                    _daoImpl.PopulateIDbDataParameter(dbParams[0], "CD_EXP_DT", cdSrvcFeeTypeDto.CdExpDt);
                    _daoImpl.PopulateIDbDataParameter(dbParams[1], "LAST_UPD_USERID", cdSrvcFeeTypeDto.LastUpdUserid);
                    _daoImpl.PopulateIDbDataParameter(dbParams[2], "LAST_UPD_TS", cdSrvcFeeTypeDto.LastUpdTs);
                    _daoImpl.PopulateIDbDataParameter(dbParams[3], "SRVC_FEE_TYPE", cdSrvcFeeTypeDto.SrvcFeeType);
                    _daoImpl.AddRange(command, dbParams);
                }
                else
                {
                    connection = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(connection, UPDATE_FEES);

                    // The six parameters update the amount, GL code and expiry of the row
                    // identified by fee type, effective date and previous expiry.
                    IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 6);
                    _daoImpl.PopulateIDbDataParameter(dbParams[0], "SRVC_FEE_AMT", cdSrvcFeeTypeDto.SrvcFeeAmt);
                    _daoImpl.PopulateIDbDataParameter(dbParams[1], "SRVC_FEE_TYPE", cdSrvcFeeTypeDto.SrvcFeeType);
                    _daoImpl.PopulateIDbDataParameter(dbParams[2], "SRVC_FEE_TYPE_EFF_DT", cdSrvcFeeTypeDto.SrvcFeeTypeEffDt);
                    _daoImpl.PopulateIDbDataParameter(dbParams[3], "CD_EXP_DT", cdSrvcFeeTypeDto.CdExpDt);
                    // OldSrvcExpDate must be the expiry currently stored on the row. If it
                    // differs, or the stored value is NULL, the update matches zero rows and
                    // returns without error.
                    _daoImpl.PopulateIDbDataParameter(dbParams[4], "OLD_SRVC_EXP_DT", cdSrvcFeeTypeDto.OldSrvcExpDate);
                    _daoImpl.PopulateIDbDataParameter(dbParams[5], "FEE_GL_CD", cdSrvcFeeTypeDto.FeeGlCd);
                    _daoImpl.AddRange(command, dbParams);
                }
                // Both branches share this single execution. The number of rows changed is not
                // checked, so a mismatch in either branch goes unnoticed here.
                command.ExecuteNonQuery();            
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFee() - Exception :input: " + ex?.ToString());
                throw new DaoException("Exception : CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFee() : " + ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (reader != null)
                        reader.Close();
                    if (command != null)
                        command.Dispose();
                    if (connection != null)
                        connection.Close();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFee() - Exception :input: " + e?.ToString());
                    throw new DaoException("Exception : CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFee() : " + e.Message, e);
                }
            }
            logger.debug("Ending of CdSrvcFeeTypeDaoSql.updateAdminFeesForServiceFee() ");
        }

        /// <summary>
        /// Function to Get the service fee amount for given date
        /// </summary>
        /// <returns>decimal</returns>
        public decimal GetSrvcRate(String srvcFeeType,DateTime date)
        {
            logger.debug("Entering CdSrvcFeeTypeDaoSql().GetSrvcRate()");
            CdSrvcFeeTypeDto dto = new CdSrvcFeeTypeDto();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            // Starts at zero, so a fee type with no row active on the date yields 0.
            Decimal SrvcFeeAmt=0;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GetServiceRateForDate);
                IDbDataParameter[] dbParams1 = _daoImpl.CreateIDbDataParameter(command, 2);
                int index1 = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.PopulateIDbDataParameter(dbParams1[index1++], "FEE_TYPE_EFF_DT", date);
                _daoImpl.AddRange(command, dbParams1);
                rs = command.ExecuteReader();

                while (rs.Read())
                {
                    // Each matching row overwrites the amount, so with overlapping versions the
                    // last row read wins. A NULL amount becomes 0. Example: a row effective day 10
                    // with a NULL expiry and an amount of 25.00, queried for day 50, passes both
                    // date tests and returns 25.00. Queried for day 5, the same row fails the
                    // effective-date test and the method returns 0.
                    SrvcFeeAmt = (rs["SRVC_FEE_AMT"] == System.DBNull.Value) ? new Decimal(0) : Convert.ToDecimal(rs["SRVC_FEE_AMT"]);
                }
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in CdSrvcFeeTypeDaoSql().GetSrvcRate():" + ex?.ToString());
                throw new Exception("Exception in CdSrvcFeeTypeDaoSql().GetSrvcRate():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting CdSrvcFeeTypeDaoSql().GetSrvcRate()");
            // A returned 0 can mean no active row, a NULL amount or a stored zero amount. The
            // method does not distinguish these cases.
            return SrvcFeeAmt;
        }

    }
}
