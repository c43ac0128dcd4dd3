/*
 * Reads audit selection criteria records from the CD_AUDIT_SELECTION_CRITERIA table in the code
 * schema named by BasicDao, either a single record by criteria id or every record for an
 * application. Each public query gets its own connection from the injected IDao, binds one named
 * parameter, runs a reader and turns rows into DTOs through rsToDto. It then releases the command,
 * reader and connection in a finally block. Any failure is logged as fatal and rethrown as a plain
 * Exception that wraps the original, so callers see one exception type whatever was thrown inside.
 * Calls share no state apart from the IDao and logger set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EntDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements AuditSelectionCriteriaDao with its SQL text held in static fields at the bottom
    /// of the class. The class issues only SELECT statements.
    /// </summary>
    public class AuditSelectionCriteriaDaoSql : BasicDao, AuditSelectionCriteriaDao
    {
        #region Constructors
        /// <summary>
        /// Stores the injected IDao in the inherited _daoImpl field, which every method uses for
        /// connections, commands, parameters and typed column reads. It also creates a logger
        /// tagged with this type. A null daoImpl makes each later call fail on first use.
        /// </summary>
        public AuditSelectionCriteriaDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AuditSelectionCriteriaDaoSql));
            _isInitialized = true;
        }
        #endregion

        #region Selects
        /// <summary>
        /// Returns the first row whose CRITERIA_ID matches, or null when none does. Any further
        /// rows from the reader are ignored.
        /// </summary>
        public McsAuditSelectionCriteriaDto getMcsAuditSelectionCriteriaDto(int criteriaId)
        {

            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDto()");

           
            // paras is used only to show the input value in the fatal log line if the query fails.
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("criteriaId", criteriaId);
            McsAuditSelectionCriteriaDto mcsAuditSelectionCriteriaDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            try
            {
                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_AUDIT_SELECTION_CRITERIA);
                // The count passed here sizes the slots that the pos++ indexing below walks
                // through. Raise it whenever another parameter is populated.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int pos = 0;

                // The name CRITERIA_ID pairs with the @CRITERIA_ID placeholder in the SQL text.
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "CRITERIA_ID", criteriaId);

               _daoImpl.AddRange(dbCmd, parms);
               reader = dbCmd.ExecuteReader();

                // extract it from the result set.
                if (reader.Read())
                {
                    // rsToDto is reached only after Read returned true, so it always maps a real
                    // row here.
                    mcsAuditSelectionCriteriaDto = rsToDto(reader);
                }

            }
            catch (Exception e)
            {
                // The log line holds the method name, the serialized input from paras and the
                // original message, so a failing id can be traced.
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDto()" + "-" +
                        "Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);

                // The original exception is kept as InnerException, and the method name is
                // prefixed to the message.
                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDto()" + ":" + e.Message, e);
            }
            finally
            {
                // Cleanup runs on both success and failure. The null checks cover early failures:
                // for example, if getDatabaseConnection throws, all three objects are still null
                // and nothing is closed.
                if (dbCmd != null) dbCmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDto()");

            // Null here means no matching row, not an error, because errors leave through the
            // throw above.
            return mcsAuditSelectionCriteriaDto;

        }

        /// <summary>
        /// Collects every row whose APPLICATION equals the argument, in the order the reader
        /// returns them. An application with no rows yields an empty list, never null.
        /// </summary>
        public List<McsAuditSelectionCriteriaDto> getMcsAuditSelectionCriteriaDtos(String Application)
        {

            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtos()");

            
            // The list is created before the try, so the caller gets an empty list rather than
            // null when no rows match.
            List<McsAuditSelectionCriteriaDto> mcsAuditSelectionCriteriaDtos = new List<McsAuditSelectionCriteriaDto>();
            McsAuditSelectionCriteriaDto mcsAuditSelectionCriteriaDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            try
            {
                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_AUDIT_SELECTION_CRITERIA_DTOS);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int pos = 0;

            

                // APPLICATION pairs with the @APPLICATION placeholder. The value is bound as
                // passed, with no trimming or case change.
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "APPLICATION", Application);
                _daoImpl.AddRange(dbCmd, parms);
                reader = dbCmd.ExecuteReader();

                // extract it from the result set.
                while (reader.Read())
                {
                    // Each iteration maps the current row to a new DTO, so the list holds distinct
                    // instances.
                    mcsAuditSelectionCriteriaDto = rsToDto(reader);
                    mcsAuditSelectionCriteriaDtos.Add(mcsAuditSelectionCriteriaDto);
                }

            }
            catch (Exception e)
            {
                // Unlike the single-record lookup, this log line carries only the exception
                // message, not the application value.
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtos()" + e.Message);

                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtos()" + ":" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtos()");

            return mcsAuditSelectionCriteriaDtos;

        }

        /// <summary>
        /// Maps the current reader row to a new DTO one column at a time. Passing a null reader
        /// returns null.
        /// </summary>
        private McsAuditSelectionCriteriaDto rsToDto(IDataReader dr)
        {
            McsAuditSelectionCriteriaDto mcsAuditSelectionCriteriaDto = null;

            if (dr != null)
            {
                mcsAuditSelectionCriteriaDto = new McsAuditSelectionCriteriaDto();
                mcsAuditSelectionCriteriaDto.setCriteriaId(_daoImpl.getIntValue(dr, "CRITERIA_ID"));
                mcsAuditSelectionCriteriaDto.setDescription(_daoImpl.getStringValue(dr, "DESCRIPTION"));
                mcsAuditSelectionCriteriaDto.setHighWeight(_daoImpl.getDecimalValue(dr, "HIGH_WEIGHT"));
                mcsAuditSelectionCriteriaDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsAuditSelectionCriteriaDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                mcsAuditSelectionCriteriaDto.setLowWeight(_daoImpl.getDecimalValue(dr, "LOW_WEIGHT"));
                // The NAME1 column feeds the DTO's Name.
                mcsAuditSelectionCriteriaDto.setName(_daoImpl.getStringValue(dr, "NAME1"));

            }

            return mcsAuditSelectionCriteriaDto;

        }


        #endregion Selects

        #region SQL queries

        /// <summary>
        /// SCHEMA_CD comes from BasicDao and qualifies the table name. The embedded line break and
        /// spaces are only whitespace to SQL.
        /// </summary>
        private static String SQL_GET_MCS_AUDIT_SELECTION_CRITERIA = "Select * from " + SCHEMA_CD + ".CD_AUDIT_SELECTION_CRITERIA\r\n            where CRITERIA_ID = @CRITERIA_ID";
        private static String SQL_GET_MCS_AUDIT_SELECTION_CRITERIA_DTOS =
            "Select * from " + SCHEMA_CD + ".CD_AUDIT_SELECTION_CRITERIA where APPLICATION = @APPLICATION";

        #endregion SQL queries
    }
}
