/*
 * Reads and writes per-sample detail rows in MCS_AUDIT_SELECTION_CRITERIA_DTLS in the transaction
 * schema. Each row links an analysis id, a criteria id and a sample id to a weight, application,
 * workstation and update stamp. getNewAnalysisId draws a number from a database sequence that can
 * serve as the ANALYSIS_ID of rows inserted afterward. Most sample lookups keep only the newest
 * analysis by filtering on MAX(ANALYSIS_ID), and one also joins the criteria code table to add
 * names and descriptions. Every method gets its own connection through the injected IDao and
 * releases it in finally, so no connection or transaction spans two calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using EntDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements AuditSelectionCriteriaDtlsDao. Each SQL string is a static field placed near the
    /// methods that use it and built once from the BasicDao schema constants.
    /// </summary>
    public class AuditSelectionCriteriaDtlsDaoSql : BasicDao, AuditSelectionCriteriaDtlsDao
    {
        #region Constructors
        /// <summary>
        /// Stores the injected IDao used by every method and creates a logger for this type. A null
        /// daoImpl makes each later call fail on first use.
        /// </summary>
        public AuditSelectionCriteriaDtlsDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AuditSelectionCriteriaDtlsDaoSql));
            _isInitialized = true;
        }
        #endregion

        #region Inserts

        /// <summary>
        /// Writes one detail row built from the DTO's eight values in a single ExecuteNonQuery. The
        /// DTO must not be null, because its getters are called while binding. A null DTO therefore
        /// fails inside the try and is reported like any other failure.
        /// </summary>
        public void insertMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto)
        {

            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.insertMcsAuditSelectionCriteriaDtlsDto()");
            
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;

            try
            {
                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_AUDIT_SELECTION_CRITERIA_DTLS);
                // There are eight slots, one for each column in the insert list. Adding a column
                // means raising this count and adding both a populate call and a placeholder.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 8);
                int pos = 0;

                // Each parameter name matches an @ placeholder in
                // SQL_INSERT_MCS_AUDIT_SELECTION_CRITERIA_DTLS.
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "ANALYSIS_ID", mcsAuditSelectionCriteriaDtlsDto.getAnalysisId());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "APPLICATION", mcsAuditSelectionCriteriaDtlsDto.getApplication());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "CRITERIA_ID", mcsAuditSelectionCriteriaDtlsDto.getCriteriaId());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "LAST_UPD_TS", mcsAuditSelectionCriteriaDtlsDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "LAST_UPD_USERID", mcsAuditSelectionCriteriaDtlsDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "SAMPLE_ID", mcsAuditSelectionCriteriaDtlsDto.getSampleId());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "WGT", mcsAuditSelectionCriteriaDtlsDto.getWgt());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "WORKSTATION_ID", mcsAuditSelectionCriteriaDtlsDto.WorkStationId);

               _daoImpl.AddRange(dbCmd, parms);
                // The affected-row count is discarded, so success is signalled only by the absence
                // of an exception.
                dbCmd.ExecuteNonQuery();



            }
            catch (Exception e)
            {
                // SerializationUtil.InvokeMethods renders the DTO into the log so the values that
                // failed to insert can be inspected.
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.insertMcsAuditSelectionCriteriaDtlsDto()" + "-" +
                        "Data[" + SerializationUtil.InvokeMethods(mcsAuditSelectionCriteriaDtlsDto) + "]:" + e.Message);

                // The failure is rethrown as a plain Exception that keeps the original as
                // InnerException. The caller decides whether to retry.
                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.insertMcsAuditSelectionCriteriaDtlsDto()" + ":" + e.Message, e);
            }
            finally
            {
                // No reader is opened here, so only the command and the connection need releasing.
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.insertMcsAuditSelectionCriteriaDtlsDto()");

            return;

        }

        /// <summary>
        /// The column list and the values list run in the same order, ANALYSIS_ID through
        /// WORKSTATION_ID. Keep them aligned when editing.
        /// </summary>
        private static String SQL_INSERT_MCS_AUDIT_SELECTION_CRITERIA_DTLS = "Insert into " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CRITERIA_DTLS\r\n            (ANALYSIS_ID,\r\n             APPLICATION,\r\n             CRITERIA_ID,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             SAMPLE_ID,\r\n             WGT,WORKSTATION_ID)\r\n            values\r\n            ( @ANALYSIS_ID,\r\n\t\t\t\t@APPLICATION,\r\n\t\t\t\t@CRITERIA_ID,\r\n\t\t\t\t@LAST_UPD_TS,\r\n\t\t\t\t@LAST_UPD_USERID,\r\n\t\t\t\t@SAMPLE_ID,\r\n\t\t\t\t@WGT, @WORKSTATION_ID)";

        #endregion Inserts


        #region Updates
        /// <summary>
        /// Rewrites the application, timestamp, user, weight and workstation of the row identified
        /// by its analysis, criteria and sample ids. If no row has that combination, nothing
        /// changes and no error is raised.
        /// </summary>
        public void updateMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto)
        {

            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.updateMcsAuditSelectionCriteriaDtlsDto()");

            
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;

            try
            {
                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_AUDIT_SELECTION_CRITERIA_DTLS);
                // Eight slots: five for the SET columns and three for the WHERE key.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 8);
                int pos = 0;

                // The first four populate calls bind SET values and the next three bind the key.
                // The last call binds WORKSTATION_ID, which is also a SET column.
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "APPLICATION", mcsAuditSelectionCriteriaDtlsDto.getApplication());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "LAST_UPD_TS", mcsAuditSelectionCriteriaDtlsDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "LAST_UPD_USERID", mcsAuditSelectionCriteriaDtlsDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "WGT", mcsAuditSelectionCriteriaDtlsDto.getWgt());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "ANALYSIS_ID", mcsAuditSelectionCriteriaDtlsDto.getAnalysisId());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "CRITERIA_ID", mcsAuditSelectionCriteriaDtlsDto.getCriteriaId());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "SAMPLE_ID", mcsAuditSelectionCriteriaDtlsDto.getSampleId());
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "WORKSTATION_ID", mcsAuditSelectionCriteriaDtlsDto.WorkStationId);

               _daoImpl.AddRange(dbCmd, parms);
                dbCmd.ExecuteNonQuery();



            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.updateMcsAuditSelectionCriteriaDtlsDto()" + "-" +
                        "Data[" + SerializationUtil.InvokeMethods(mcsAuditSelectionCriteriaDtlsDto) + "]:" + e.Message);

                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.updateMcsAuditSelectionCriteriaDtlsDto()" + ":" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.updateMcsAuditSelectionCriteriaDtlsDto()");

            return;

        }

        /// <summary>
        /// Because all three ids sit in the WHERE clause, this method cannot change a row's
        /// analysis, criteria or sample id.
        /// </summary>
        private static String SQL_UPDATE_MCS_AUDIT_SELECTION_CRITERIA_DTLS = "Update " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CRITERIA_DTLS\r\n            set APPLICATION = @APPLICATION,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                WGT = @WGT,WORKSTATION_ID= @WORKSTATION_ID\r\n            where ANALYSIS_ID = @ANALYSIS_ID\r\n              and CRITERIA_ID = @CRITERIA_ID\r\n              and SAMPLE_ID = @SAMPLE_ID\r\n";
        #endregion Updates



        #region Selects
        /// <summary>
        /// Returns the first row of the given analysis, or null if there is none. An analysis can
        /// hold one row per criterion, and with no ORDER BY the database decides which row comes
        /// first.
        /// </summary>
        public McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int analysisId)
        {

            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDto()");

           
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("analysisId", analysisId);
            McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            try
            {
                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_AUDIT_SELECTION_CRITERIA_DTLS);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int pos = 0;

                // ANALYSIS_ID is bound as an int, matching the @ANALYSIS_ID placeholder.
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "ANALYSIS_ID", analysisId);

               _daoImpl.AddRange(dbCmd, parms);
               reader = dbCmd.ExecuteReader();

                // extract it from the result set.
                if (reader.Read())
                {
                    // Only this first row is mapped, and the reader is closed in finally without
                    // reading further rows.
                    mcsAuditSelectionCriteriaDtlsDto = rsToDto(reader);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDto()" + "-" +
                        "Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);

                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDto()" + ":" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDto()");

            return mcsAuditSelectionCriteriaDtlsDto;

        }

        /// <summary>
        /// Finds the detail for one criterion of one sample, taken from the newest analysis that
        /// recorded that pair. For example, rows for sample 7 and criterion 3 under analyses 10 and
        /// 12 return the analysis-12 row. A pair with no rows returns null.
        /// </summary>
        public McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int criteriaId, int sampleId)
        {

            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDto()");

            
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("criteriaId", criteriaId);
            paras.Add("sampleId", sampleId);
            McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            try
            {
                // The SQL string is copied to a local before the command is created from it.
                String sql = SQL_GET_AUDIT_SELECTION_CRITERIR_DTLS_DTO;

                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);
                // Two slots are enough even though the SQL uses each placeholder twice, because
                // both uses of a name refer to the same parameter.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int pos = 0;

                // Both ids are bound as decimals here, while the other lookups bind ints.
                // Convert.ToDecimal never fails for an int value.
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "CRITERIA_ID", Convert.ToDecimal(criteriaId));
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "SAMPLE_ID", Convert.ToDecimal(sampleId));
                _daoImpl.AddRange(dbCmd, parms);
               reader = dbCmd.ExecuteReader();

                // extract it from the result set.
                if (reader.Read())
                {
                    // The MAX subquery pins a single analysis. More than one row can come back
                    // only if several rows share that analysis, criteria and sample; in that case
                    // only the first is kept.
                    mcsAuditSelectionCriteriaDtlsDto = rsToDto(reader);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDto()" + "-" +
                        "Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);

                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDto()" + ":" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDto()");

            return mcsAuditSelectionCriteriaDtlsDto;

        }

        /// <summary>
        /// Returns every criterion row of the sample's newest analysis, sorted by CRITERIA_ID. The
        /// MAX is taken over all criteria of the sample, so a criterion recorded only in an older
        /// analysis is left out. For example, analysis 10 with criteria 1, 2 and 3 plus analysis 12
        /// with criteria 1 and 2 returns only the two analysis-12 rows.
        /// </summary>
        public List<McsAuditSelectionCriteriaDtlsDto> getMcsAuditSelectionCriteriaDtlsDtos(int sampleId)
        {

            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDtos()");

            
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("analysisId", sampleId);
            McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto = null;
            List<McsAuditSelectionCriteriaDtlsDto> mcsAuditSelectionCriteriaDtlsDtos = new List<McsAuditSelectionCriteriaDtlsDto>();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            try
            {
                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_AUDIT_SELECTION_CRITERIR_DTLS_DTO_LIST);
                // One slot, because @SAMPLE_ID appears twice in the SQL but is a single named
                // parameter.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int pos = 0;

                _daoImpl.PopulateIDbDataParameter(parms[pos++], "SAMPLE_ID", sampleId);

               _daoImpl.AddRange(dbCmd, parms);
               reader = dbCmd.ExecuteReader();

                // extract it from the result set.
                while (reader.Read())
                {
                    // Each row becomes a new DTO. The variable is only a temporary holder before
                    // the Add.
                    mcsAuditSelectionCriteriaDtlsDto = rsToDto(reader);
                    mcsAuditSelectionCriteriaDtlsDtos.Add(mcsAuditSelectionCriteriaDtlsDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDtos()" + "-" +
                        "Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);

                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDtos()" + ":" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDtlsDtos()");

            // A sample with no rows yields an empty list rather than null.
            return mcsAuditSelectionCriteriaDtlsDtos;

        }

        /// <summary>
        /// Uses the same newest-analysis filter as above, but joins the code table so each entry
        /// carries the criterion's name and description next to its weight. A detail row whose
        /// CRITERIA_ID has no match in the code table is dropped by the join. No ORDER BY is
        /// applied.
        /// </summary>
        public List<AuditselectionCriteriadetaildto> getMcsAuditSelectionCriteriaDetailsDtos(int sampleId)
        {
            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDetailsDtos()");

            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("analysisId", sampleId);
            AuditselectionCriteriadetaildto auditselectDto = null;
            List<AuditselectionCriteriadetaildto> crirteriaDetailsDtos = new List<AuditselectionCriteriadetaildto>();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn,SQL_AUDIT_SELECTION_DETAILS_DTO);
                // @SAMPLE_ID is used in both the outer filter and the subquery, and one parameter
                // serves both.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int pos = 0;

                _daoImpl.PopulateIDbDataParameter(parms[pos++], "SAMPLE_ID", sampleId);
               _daoImpl.AddRange(dbCmd, parms);
                reader = dbCmd.ExecuteReader();

                // extract it from the result set.
                while (reader.Read())
                {
                    // Columns are read one by one instead of through rsToDto because this query
                    // returns only four columns.
                    auditselectDto = new AuditselectionCriteriadetaildto();
                    auditselectDto.CriteriaId = _daoImpl.getIntValue(reader,"CRITERIA_ID");
                    // The detail weight WGT maps to Criteriaweightage; weights from the code table
                    // are not selected.
                    auditselectDto.Criteriaweightage = _daoImpl.getDecimalValue(reader,"WGT");
                    auditselectDto.CriteriaDescription = _daoImpl.getStringValue(reader, "DESCRIPTION");
                    // NAME1 and DESCRIPTION come from the code table alias CD.
                    auditselectDto.CriteriaName = _daoImpl.getStringValue(reader ,"NAME1");
                    crirteriaDetailsDtos.Add(auditselectDto);
                }

            }
            catch (DbException e)
            {
                // Only DbException is logged and wrapped here. Any other exception, such as one
                // thrown while reading a column, reaches the caller unlogged and unwrapped,
                // although finally still releases the resources.
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDetailsDtos()" + e.Message);

                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDetailsDtos()" + ":" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (reader != null) reader.Close();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.getMcsAuditSelectionCriteriaDetailsDtos()");

            return crirteriaDetailsDtos;
        }

        /// <summary>
        /// Maps the current reader row to a detail DTO, column by column. The three SELECT *
        /// lookups call it only after a successful Read. A null reader gives null.
        /// </summary>
        private McsAuditSelectionCriteriaDtlsDto rsToDto(IDataReader dr)
        {
            McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto = null;

            if (dr != null)
            {
                mcsAuditSelectionCriteriaDtlsDto = new McsAuditSelectionCriteriaDtlsDto();
                mcsAuditSelectionCriteriaDtlsDto.setAnalysisId(_daoImpl.getIntValue(dr, "ANALYSIS_ID"));
                mcsAuditSelectionCriteriaDtlsDto.setApplication(_daoImpl.getStringValue(dr, "APPLICATION"));
                mcsAuditSelectionCriteriaDtlsDto.setCriteriaId(_daoImpl.getIntValue(dr, "CRITERIA_ID"));
                mcsAuditSelectionCriteriaDtlsDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsAuditSelectionCriteriaDtlsDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                mcsAuditSelectionCriteriaDtlsDto.setSampleId(_daoImpl.getIntValue(dr, "SAMPLE_ID"));
                mcsAuditSelectionCriteriaDtlsDto.setWgt(_daoImpl.getDecimalValue(dr, "WGT"));
                // WorkStationId is set through a property, while the other seven values use setter
                // methods.
                mcsAuditSelectionCriteriaDtlsDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

            }

            return mcsAuditSelectionCriteriaDtlsDto;

        }


        #endregion Selects


        #region Deletes

        /// <summary>
        /// Deletes every detail row for the sample across all analyses and criteria, not just the
        /// newest analysis. A sample with no rows is not an error.
        /// </summary>
        public void deleteMcsAuditSelectionCriteriaDtlsDto(int sampleId)
        {

            logger.debug("Entering McsAuditSelectionCriteriaDtlsDaoSql.deleteMcsAuditSelectionCriteriaDtlsDto()");

            
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("sampleId", sampleId);
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;

            try
            {
                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();

                // set the SQL String and execute the query via a prepared statement object.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_AUDIT_SELECTION_CRITERIA_DTLS);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int pos = 0;

                // Only SAMPLE_ID is bound, so the delete has no analysis or criteria filter.
                _daoImpl.PopulateIDbDataParameter(parms[pos++], "SAMPLE_ID", sampleId);

               _daoImpl.AddRange(dbCmd, parms);
                dbCmd.ExecuteNonQuery();


            }
            catch (DbException e)
            {
                // As in the joined lookup, only DbException is logged and wrapped. Other
                // exceptions propagate as thrown.
                logger.fatal("Exception in McsAuditSelectionCriteriaDtlsDaoSql.deleteMcsAuditSelectionCriteriaDtlsDto()" + e.Message);

                throw new Exception("Exception in McsAuditSelectionCriteriaDtlsDaoSql.deleteMcsAuditSelectionCriteriaDtlsDto()" + ":" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting McsAuditSelectionCriteriaDtlsDaoSql.deleteMcsAuditSelectionCriteriaDtlsDto()");

            return;

        }

        /// <summary>
        /// SCHEMA_TRANS from BasicDao qualifies the detail table, which lives in a different schema
        /// from the code table.
        /// </summary>
        private static String SQL_DELETE_MCS_AUDIT_SELECTION_CRITERIA_DTLS = "Delete from " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CRITERIA_DTLS\r\n            where SAMPLE_ID = @SAMPLE_ID";
        #endregion Deletes

        #region SQL

        /// <summary>
        /// Has no MAX filter, so it matches the given analysis id directly, whatever the sample or
        /// criterion.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SELECTION_CRITERIA_DTLS = "Select * from " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CRITERIA_DTLS\r\n            where ANALYSIS_ID = @ANALYSIS_ID";

        /// <summary>
        /// The subquery limits the result to the highest ANALYSIS_ID recorded for this sample and
        /// criteria pair, so older analyses of the pair are never returned.
        /// </summary>
        private static string SQL_GET_AUDIT_SELECTION_CRITERIR_DTLS_DTO =
            "SELECT * FROM " + SCHEMA_TRANS +
            ".MCS_AUDIT_SELECTION_CRITERIA_DTLS WHERE SAMPLE_ID = @SAMPLE_ID AND " +
            "CRITERIA_ID = @CRITERIA_ID  AND ANALYSIS_ID = (SELECT MAX(ANALYSIS_ID) FROM " +
            SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CRITERIA_DTLS WHERE SAMPLE_ID = @SAMPLE_ID AND " +
            "CRITERIA_ID = @CRITERIA_ID)";

        /// <summary>
        /// The MAX is taken per sample only, and the outer ORDER BY gives the criteria rows a
        /// stable ascending order.
        /// </summary>
        private static String SQL_GET_AUDIT_SELECTION_CRITERIR_DTLS_DTO_LIST = "SELECT * FROM "
            + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CRITERIA_DTLS WHERE SAMPLE_ID = @SAMPLE_ID " +
            "AND ANALYSIS_ID = (SELECT MAX(ANALYSIS_ID) FROM " + SCHEMA_TRANS +
            ".MCS_AUDIT_SELECTION_CRITERIA_DTLS WHERE SAMPLE_ID = @SAMPLE_ID) ORDER BY CRITERIA_ID ASC ";

        /// <summary>
        /// Reads the next value of the database sequence and returns it as an int. Each call
        /// advances the sequence, whether or not the caller then inserts rows under the number.
        /// </summary>
        public int getNewAnalysisId()
        {
            logger.debug("Entering AuditSelectionCriteriaDtlsDaoSql.getNewAnalysisId()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            // The value 1 is returned only if the query yields no row at all.
            int analysisId = 1 ;
            try
            {
                // obtain the database connection
                dbConn = _daoImpl.getDatabaseConnection();
                // The query takes no parameters, so no parameter array is created or attached.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_ANALYSIS_Id);
                dbCmd.CommandText = SQL_ANALYSIS_Id;
                reader = dbCmd.ExecuteReader();
                while (reader.Read())
                {
                    // The value is read through its alias seq. Convert.ToInt32 throws
                    // OverflowException if the value is outside the int range, and that exception
                    // is caught below and rethrown wrapped.
                    analysisId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception e)
            {
                // Here the whole exception is logged in its string form, which includes the stack
                // trace, whereas other methods log only the message.
                logger.fatal("Exception in  AuditSelectionCriteriaDtlsDaoSql.getNewAnalysisId() - Exception : " + e);
                throw new Exception("Exception : AuditSelectionCriteriaDtlsDaoSql.getNewAnalysisId() : "
                + e.Message, e);
            }
            finally
            {
                // Here the reader is closed before the command is disposed.
                if (reader != null) reader.Close();
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting AuditSelectionCriteriaDtlsDaoSql.getNewAnalysisId()");

            return analysisId;

        }

        /// <summary>
        /// NEXT VALUE FOR is SQL Server sequence syntax. The AS seq alias is the column name read
        /// in getNewAnalysisId.
        /// </summary>
        private static String SQL_ANALYSIS_Id = "SELECT" +
        " NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS +
        ".SEQ_MCS_AUDIT_SELECTION_ANALYSIS__SAMPLE_ID AS seq";

        /// <summary>
        /// Joins the detail table dtls to the code table cd on CRITERIA_ID. The weight comes from
        /// the details, and the name and description come from the code table, limited to the
        /// sample's newest analysis.
        /// </summary>
        private static String SQL_AUDIT_SELECTION_DETAILS_DTO =
            "SELECT dtls.CRITERIA_ID , dtls.wgt , CD.DESCRIPTION ,CD.NAME1\r\n        FROM "
            + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CRITERIA_DTLS dtls , " + BasicDao.SCHEMA_CD +
            ".CD_AUDIT_SELECTION_CRITERIA cd\r\n\t\tWHERE " + "SAMPLE_ID = @SAMPLE_ID AND \r\n\t\t\t" +
            "dtls.CRITERIA_ID = CD.CRITERIA_ID AND\r\n\t\t\tANALYSIS_ID = (SELECT MAX(ANALYSIS_ID) " +
            "\r\n                            FROM " + SCHEMA_TRANS +
            ".MCS_AUDIT_SELECTION_CRITERIA_DTLS " +
            "\r\n\t\t\t\t\t\t\tWHERE SAMPLE_ID = @SAMPLE_ID)";
        #endregion SQL
    }
}
