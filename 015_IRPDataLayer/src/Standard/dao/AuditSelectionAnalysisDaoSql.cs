/*
 * Writes rows to the MCS_AUDIT_SELECTION_ANALYSIS table, reads one back by analysis id and sample
 * id, and draws integer values from a database sequence. Each public method opens its own
 * connection through the injected IDao, builds a command with named parameters, runs it and
 * releases the connection and command in a finally block. Nothing is held open between calls.
 * Fetching a sequence value and inserting a row are separate calls, so they share no connection or
 * transaction. Any failure is logged together with its input data and rethrown as a plain
 * Exception that keeps the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public class AuditSelectionAnalysisDaoSql : BasicDao, AuditSelectionAnalysisDao
    {
        #region constructor
        /// <summary>
        /// Every database operation goes through daoImpl, which is stored before _isInitialized is
        /// set to true.
        /// </summary>
        public AuditSelectionAnalysisDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AuditSelectionAnalysisDaoSql));
            _isInitialized = true;
        }
        #endregion constructor

        #region sqls & constants ******************************
        /// <summary>
        /// The schema prefix is joined in once, when the type is initialised. The @ placeholders
        /// must match the parameter names given in insertAuditSelectionAnalysisDto.
        /// </summary>
        private static string SQL_INSERT_MCS_AUDIT_SELECTION_ANALYSIS =
            @"INSERT INTO " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_ANALYSIS
                                                                                      (ANALYSIS_ID,
                                                                                       ANALYSIS_NAME,
                                                                                       LAST_UPD_TS,
                                                                                       LAST_UPD_USERID,
                                                                                       SAMPLE_ID,WORKSTATION_ID)
                                                                          VALUES      ( @ANALYSIS_ID,
				@ANALYSIS_NAME,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@SAMPLE_ID, @WORKSTATION_ID) ";


        /// <summary>
        /// Filters on both ANALYSIS_ID and SAMPLE_ID. Select * is read by column name in rsToDto,
        /// so the column order does not matter.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SELECTION_ANALYSIS =
            @"Select * from " + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_ANALYSIS
            where ANALYSIS_ID = @ANALYSIS_ID
              and SAMPLE_ID = @SAMPLE_ID";

        /// <summary>
        /// Uses SCHEMA rather than SCHEMA_TRANS. Every execution consumes one sequence value, even
        /// if the caller then discards it.
        /// </summary>
        private static string AUDIT_CRITERIA_SEQ_NO = "VALUES NEXT VALUE FOR " + SCHEMA + ".ANA_ID_SEQ";

        #endregion sqls & constants ******************************

        /// <summary>
        /// Inserts a single row built from the DTO's six fields. The method returns nothing, so the
        /// caller must already have set the analysis id in the DTO.
        /// </summary>
        public void insertAuditSelectionAnalysisDto(AuditSelectionAnalysisDto AuditSelectionAnalysisDto)
        {
            logger.debug("Entering AuditSelectionAnalysisDaoSql.insertAuditSelectionAnalysisDto()");


            IDbConnection daoConnection = null;  // Connection is opened - in try & must be closed in finally
            IDbCommand daoCommand = null;         // Command is opened - in try & must be closed in finally
            IDataReader dr = null;                  // rs is opened - in try & must be closed in finally

            try
            {
                daoConnection = _daoImpl.getDatabaseConnection();

                daoCommand = _daoImpl.CreateIDbCommand(daoConnection, SQL_INSERT_MCS_AUDIT_SELECTION_ANALYSIS);

                // Exactly six parameters are created, one for each placeholder in the insert
                // statement. Adding a column means raising this count and adding one more populate
                // call.
                IDbDataParameter[] pars = _daoImpl.CreateIDbDataParameter(daoCommand, 6);
                int i = 0;
                // The post-increment i++ fills pars[0] through pars[5] in order. Each name binds
                // to the @ placeholder of the same name, not to its position.
                _daoImpl.PopulateIDbDataParameter(pars[i++], "ANALYSIS_ID", AuditSelectionAnalysisDto.getAnalysisId());
                _daoImpl.PopulateIDbDataParameter(pars[i++], "ANALYSIS_NAME", AuditSelectionAnalysisDto.getAnalysisNm());
                _daoImpl.PopulateIDbDataParameter(pars[i++], "LAST_UPD_TS",AuditSelectionAnalysisDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(pars[i++], "LAST_UPD_USERID", AuditSelectionAnalysisDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(pars[i++], "SAMPLE_ID", AuditSelectionAnalysisDto.getSampleId());
                _daoImpl.PopulateIDbDataParameter(pars[i++], "WORKSTATION_ID", AuditSelectionAnalysisDto.WorkStationId);

                _daoImpl.AddRange(daoCommand, pars);
 
                // Throws if the insert fails, for example when a constraint rejects the row. The
                // catch block below then reports it.
                daoCommand.ExecuteNonQuery();

            }
            catch (Exception dx)
            {
                // The log entry includes the DTO's values, serialized through SerializationUtil,
                // so the failing row can be seen without a debugger.
                logger.fatal("Exception in McsAuditSelectionAnalysisDaoSql.insertAuditSelectionAnalysisDto()-Data[" +
                    SerializationUtil.InvokeMethods(AuditSelectionAnalysisDto) + "]:" + dx.Message);
                // The wrap keeps dx as the inner exception, so callers still get the original
                // stack trace and message.
                throw new Exception("Exception in McsAuditSelectionAnalysisDaoSql.insertAuditSelectionAnalysisDto():" + dx.Message, dx);
            }
            finally
            {
                // Runs on both success and failure. Each handle is checked for null because an
                // exception may occur before it has been assigned.
                if (daoConnection != null) daoConnection.Close();
                if (daoCommand != null) daoCommand.Dispose();
                if (dr != null) dr.Close();
            }

            logger.debug("Exiting AuditSelectionAnalysisDaoSql.insertAuditSelectionAnalysisDto()");
            return;
        }

        /// <summary>
        /// Returns null when no row matches the pair of ids. When several rows match, only the
        /// first row the reader returns is mapped.
        /// </summary>
        public AuditSelectionAnalysisDto getAuditSelectionAnalysisDto(int analysisId, int sampleId)
        {
            logger.debug("Entering AuditSelectionAnalysisDaoSql.getAuditSelectionAnalysisDto()");

            //For Log data
            Dictionary<String, object> dataParams = new Dictionary<string, object>();
            dataParams.Add("analysisId", analysisId);
            dataParams.Add("sampleId", sampleId);

            AuditSelectionAnalysisDto dto = null;

            IDbConnection daoConnection = null;  // Connection is opened - in try & must be closed in finally
            IDbCommand daoCommand = null;         // Command is opened - in try & must be closed in finally
            IDataReader dr = null;                  // rs is opened - in try & must be closed in finally


            try
            {
                daoConnection = _daoImpl.getDatabaseConnection();

                daoCommand = _daoImpl.CreateIDbCommand(daoConnection, SQL_GET_MCS_AUDIT_SELECTION_ANALYSIS);

                // Two parameters are created, in the same order as the two placeholders in the
                // select statement.
                IDbDataParameter[] pars = _daoImpl.CreateIDbDataParameter(daoCommand, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(pars[i++], "ANALYSIS_ID", analysisId);
                _daoImpl.PopulateIDbDataParameter(pars[i++], "SAMPLE_ID", sampleId);

                _daoImpl.AddRange(daoCommand, pars);
 
                dr = daoCommand.ExecuteReader();

                // Read is called once, so at most one row is turned into a DTO. With no rows, dto
                // keeps its null value.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }


            }
            catch (Exception dx)
            {
                logger.fatal("Exception in McsAuditSelectionAnalysisDaoSql.getAuditSelectionAnalysisDto()-Data[" +
                    SerializationUtil.GiveStringOfParas(dataParams) + "]:" + dx.Message);
                throw new Exception("Exception in McsAuditSelectionAnalysisDaoSql.getAuditSelectionAnalysisDto():" + dx.Message, dx);
            }
            finally
            {
                if (daoConnection != null) daoConnection.Close();
                if (daoCommand != null) daoCommand.Dispose();
                if (dr != null) dr.Close();
            }

            logger.debug("Exiting AuditSelectionAnalysisDaoSql.getAuditSelectionAnalysisDto()");
            return dto;
        }

        /// <summary>
        /// Maps the reader's current row, so the caller must already have moved onto a row with
        /// Read. A null reader gives null instead of an exception.
        /// </summary>
        private AuditSelectionAnalysisDto rsToDto(IDataReader dr)
        {
            logger.debug("Entering AuditSelectionAnalysisDaoSql.rsToDto()");
            AuditSelectionAnalysisDto dto = null;

            if (dr != null)
            {
                dto = new AuditSelectionAnalysisDto();
              
                // Each field is read through daoImpl by column name. Null columns are therefore
                // handled by those helpers, not here.
                dto.setAnalysisId(_daoImpl.getIntValue(dr, "ANALYSIS_ID"));
                dto.setAnalysisNm(_daoImpl.getStringValue(dr, "ANALYSIS_NAME"));
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                dto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                dto.setSampleId(_daoImpl.getIntValue(dr, "SAMPLE_ID"));
                // WorkStationId is set as a property, while the other fields use setter methods.
                dto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            logger.debug("Exiting AuditSelectionAnalysisDaoSql.rsToDto()");
            return dto;
        }



        /// <summary>
        /// Returns the next value of ANA_ID_SEQ. If the query returns no row, the method returns 0.
        /// </summary>
        public int getNextAuditSequence()
        {
            logger.debug("Entering AuditSelectionAnalysisDaoSql.getNextAuditSequence()");

            int analysisID = 0;

            IDbConnection daoConnection = null;  // Connection is opened - in try & must be closed in finally
            IDbCommand daoCommand = null;         // Command is opened - in try & must be closed in finally
            IDataReader dr = null;                  // rs is opened - in try & must be closed in finally

            try
            {
                daoConnection = _daoImpl.getDatabaseConnection();
                daoCommand = _daoImpl.CreateIDbCommand(daoConnection, AUDIT_CRITERIA_SEQ_NO);

                // The sequence statement is run as a query with no parameters, and its value
                // arrives as the first column of the result.
                dr = daoCommand.ExecuteReader();
                // The loop keeps the last row seen. The statement is expected to yield a single
                // row, so this normally equals that row's value.
                while (dr.Read())
                {
                    // Convert.ToInt32 throws an OverflowException if the sequence value grows past
                    // Int32.MaxValue. That error is then wrapped by the catch below.
                    analysisID = Convert.ToInt32(dr[0]);
                }
            }
            catch (Exception x)
            {
                // There are no input parameters here, so only the exception message is logged.
                logger.fatal("Exception in McsAuditSelectionAnalysisDaoSql.getNextAuditSequence()" + x.Message);
                throw new Exception("Exception in McsAuditSelectionAnalysisDaoSql.getNextAuditSequence():" + x.Message, x);
            }
            finally
            {
                if (daoConnection != null) daoConnection.Close();
                if (daoCommand != null) daoCommand.Dispose();
                if (dr != null) dr.Close();
            }

            logger.debug("Exiting AuditSelectionAnalysisDaoSql.getNextAuditSequence()");
            return analysisID;

        }



    }
}
