/*
 * Writes, reads and deletes audit selection analysis rows keyed by analysis id and sample id,
 * issuing parameterized SQL through an injected IDao that supplies connections, commands,
 * parameters and typed column readers. New ids come from getNextAuditSequence, which draws from a
 * database sequence, while insertAuditSelectionAnalysisDto writes whatever id the DTO already
 * carries. getAuditSelectionAnalysisDto maps a matching row back through rsToDto, and
 * deleteMcsAuditSelectionAnalysisDto clears every row of a sample. Each public method opens its
 * own connection and closes it in a finally block, so no connection or transaction is shared
 * between calls. Caught failures are logged as fatal and rethrown as a plain Exception wrapping
 * the original.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Dynamic;


namespace EntDataLayer.Standard.Dao.Sql {

    /// <summary>
    /// Implementation of AuditSelectionAnalysisDao for Ent Data Layer
    /// </summary>
    public class AuditSelectionAnalysisDaoSql : BasicDao, AuditSelectionAnalysisDao {

        //INSERT STATEMENTS
        private static String SQL_INSERT_MCS_AUDIT_SELECTION_ANALYSIS = "INSERT INTO " + SCHEMA_TRANS + $".MCS_AUDIT_SELECTION_ANALYSIS\n" +
                                                                        "(ANALYSIS_ID,\n" +
                                                                        " ANALYSIS_NAME,\n" +
                                                                        " LAST_UPD_TS,\n" +
                                                                        " LAST_UPD_USERID,\n" +
                                                                        " SAMPLE_ID,WORKSTATION_ID)\n" +
                                                                        "\t\t\t\t\t  VALUES      ( @ANALYSIS_ID,\n" +
                                                                        "\t\t\t\t@ANALYSIS_NAME,\n" +
                                                                        "\t\t\t\t@LAST_UPD_TS,\n" +
                                                                        "\t\t\t\t@LAST_UPD_USERID,\n" +
                                                                        "\t\t\t\t@SAMPLE_ID, @WORKSTATION_ID) ";

        //SELECT STATEMENTS
        private static String SQL_GET_MCS_AUDIT_SELECTION_ANALYSIS = "Select * from " + SCHEMA_TRANS + $".MCS_AUDIT_SELECTION_ANALYSIS\n" +
            "            where ANALYSIS_ID = @ANALYSIS_ID\n" +
            "              and SAMPLE_ID = @SAMPLE_ID";

        /// <summary>
        /// Draws a fresh value from the ANA_ID_SEQ sequence, qualified with SCHEMA rather than the
        /// SCHEMA_TRANS used by the table statements; every execution advances the sequence, so a
        /// value fetched but never inserted is skipped for good.
        /// </summary>
        private static String AUDIT_CRITERIA_SEQ_NO = "VALUES NEXT VALUE FOR " + SCHEMA + ".ANA_ID_SEQ";

        //DELETE STATEMENTS
        private static String SQL_DELETE_MCS_AUDIT_SELECTION_ANALYSIS = $"Delete from " + SCHEMA_TRANS + $".MCS_AUDIT_SELECTION_ANALYSIS\n" +
            "            where SAMPLE_ID = @SAMPLE_ID";
        /// <summary>
        /// Keeps the IDao that every method uses for connections, commands and column reads, and
        /// marks the instance initialized; no connection is opened here.
        /// </summary>
        public AuditSelectionAnalysisDaoSql(IDao daoImpl) {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(AuditSelectionAnalysisDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Inserts a Mcs Audit Selection analysis DTO into the database
        /// </summary>
        /// <param name="AuditSelectionAnalysisDto">AuditSelectionAnalysisDto object to insert into the database</param>
        public void insertAuditSelectionAnalysisDto(AuditSelectionAnalysisDto AuditSelectionAnalysisDto) {


            logger.debug($"Entering AuditSelectionAnalysisDaoSql.insertAuditSelectionAnalysisDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_AUDIT_SELECTION_ANALYSIS);
                // Six slots, one per @ placeholder in the insert statement; adding or removing a
                // column means changing this count and the populate calls together, or an index
                // falls outside the array or a slot is left unpopulated.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(stmt, 6);
                int paramCount = 0;
                // The post-increment walks the slots in order, so ANALYSIS_ID lands in param[0],
                // ANALYSIS_NAME in param[1] and so on up to WORKSTATION_ID in param[5]; each name
                // matches its @ placeholder.
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "ANALYSIS_ID", AuditSelectionAnalysisDto.getAnalysisId());
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "ANALYSIS_NAME", AuditSelectionAnalysisDto.getAnalysisNm());
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "LAST_UPD_TS", AuditSelectionAnalysisDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "LAST_UPD_USERID", AuditSelectionAnalysisDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "SAMPLE_ID", AuditSelectionAnalysisDto.getSampleId());
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "WORKSTATION_ID", AuditSelectionAnalysisDto.WorkStationId);

                // Parameters must be attached before execution; the row count returned by
                // ExecuteNonQuery is ignored, so the method does not check that a row was written.
                _daoImpl.AddRange(stmt, param);
                stmt.ExecuteNonQuery();
            } catch (Exception e) {
                // The log includes the DTO's data as rendered by SerializationUtil.InvokeMethods,
                // and the rethrown Exception keeps the original as InnerException, so callers
                // still reach the database error's details.
                logger.fatal("Exception in McsAuditSelectionAnalysisDaoSql.insertAuditSelectionAnalysisDto()" +
                    "-Data[" + SerializationUtil.InvokeMethods(AuditSelectionAnalysisDto) + "]:" + e.Message);
                throw new Exception("Exception in McsAuditSelectionAnalysisDaoSql.insertAuditSelectionAnalysisDto():" + e.Message, e);

            } finally {
                // Runs whether or not the insert succeeded, so the connection is released even
                // when the exception is rethrown.
                if (conn != null) conn.Close();
                if (stmt != null) stmt.Dispose();
                if (rs != null) rs.Close();
            }
            // Reached only on success; on failure the exception leaves before this exit line is
            // logged.
            logger.debug($"Exiting AuditSelectionAnalysisDaoSql.insertAuditSelectionAnalysisDto()");
        }

        /// <summary>
        /// Retrieves the AuditSelectionAnalysisDto for the given analysis and sample
        /// </summary>
        /// <param name="analysisId">Analysis Id to look up</param>
        /// <param name="sampleId">Sample Id to look up</param>
        /// <returns>The matching AuditSelectionAnalysisDto, or null if none exists</returns>
        public AuditSelectionAnalysisDto getAuditSelectionAnalysisDto(int analysisId, int sampleId) {
            logger.debug($"Entering AuditSelectionAnalysisDaoSql.getAuditSelectionAnalysisDto()");

            // Collected only for the failure log below; the query itself binds the arguments
            // directly.
            Dictionary<string, object> parasListForLog = new Dictionary<string, object>();
            parasListForLog.Add("analysisId", analysisId);
            parasListForLog.Add("sampleId", sampleId);

            AuditSelectionAnalysisDto AuditSelectionAnalysisDto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_AUDIT_SELECTION_ANALYSIS);
                // Two slots for the two @ placeholders; the WHERE clause needs both ids to match,
                // so the same analysis id under another sample finds nothing.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int paramCount = 0;
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "ANALYSIS_ID", analysisId);
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "SAMPLE_ID", sampleId);
                _daoImpl.AddRange(stmt, param);
                rs = stmt.ExecuteReader();

                // Only the first row is mapped; when no row matches, the DTO stays null and null
                // is what the caller receives as the not-found result.
                if (rs.Read()) {
                    AuditSelectionAnalysisDto = rsToDto(rs);
                }
            } catch (Exception e) {
                logger.fatal("Exception in McsAuditSelectionAnalysisDaoSql.getAuditSelectionAnalysisDto()-" +
                    "Data[" + SerializationUtil.GiveStringOfParas(parasListForLog) + "]:" + e.Message);
                throw new Exception("Exception in McsAuditSelectionAnalysisDaoSql.getAuditSelectionAnalysisDto():" + e.Message, e);

            } finally {
                if (conn != null) conn.Close();
                if (stmt != null) stmt.Dispose();
                if (rs != null) rs.Close();
            }
            logger.debug($"Exiting AuditSelectionAnalysisDaoSql.getAuditSelectionAnalysisDto()");
            return AuditSelectionAnalysisDto;
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO column by column, so it must be called
        /// only after Read() has returned true; a null reader gives null rather than an exception.
        /// Each column is looked up by name from the Select * result.
        /// </summary>
        private AuditSelectionAnalysisDto rsToDto(IDataReader dr) {
            AuditSelectionAnalysisDto AuditSelectionAnalysisDto = null;
            if (dr != null) {
                AuditSelectionAnalysisDto = new AuditSelectionAnalysisDto();
                AuditSelectionAnalysisDto.setAnalysisId(_daoImpl.getIntValue(dr, "ANALYSIS_ID"));
                AuditSelectionAnalysisDto.setAnalysisNm(_daoImpl.getStringValue(dr, "ANALYSIS_NAME"));
                AuditSelectionAnalysisDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                AuditSelectionAnalysisDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                AuditSelectionAnalysisDto.setSampleId(_daoImpl.getIntValue(dr, "SAMPLE_ID"));
                AuditSelectionAnalysisDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return AuditSelectionAnalysisDto;
        }

        /// <summary>
        /// Obtains the next Analysis ID to use when inserting
        /// an Analysis.
        /// </summary>
        /// <returns>Next Analysis Id</returns>
        public int getNextAuditSequence() {
            logger.debug($"Entering AuditSelectionAnalysisDaoSql.getNextAuditSequence()");
            // Stays 0 if the statement returns no row, so 0 comes back rather than an error.
            int auditSequenceNo = 0;

            IDbConnection conn = null;
            IDbCommand stat = null;
            IDataReader rs = null;

            try {
                conn = _daoImpl.getDatabaseConnection();
                stat = _daoImpl.CreateIDbCommand(conn, AUDIT_CRITERIA_SEQ_NO);
                rs = stat.ExecuteReader();
                // The sequence statement yields one row, and the loop keeps the value of the last
                // row read; Convert.ToInt32 throws OverflowException if the value exceeds the int
                // range, which the catch wraps like any other failure.
                while (rs.Read()) {
                    auditSequenceNo = Convert.ToInt32(rs[0]);
                }
            } catch (Exception e) {
                logger.fatal("Exception in McsAuditSelectionAnalysisDaoSql.getNextAuditSequence()" + e.Message);
                throw new Exception("Exception in McsAuditSelectionAnalysisDaoSql.getNextAuditSequence():" + e.Message, e);
            } finally {
                if (conn != null) conn.Close();
                if (stat != null) stat.Dispose();
                if (rs != null) rs.Close();
            }
            logger.debug($"Exiting AuditSelectionAnalysisDaoSql.getNextAuditSequence()");
            return auditSequenceNo;
        }


        /// <summary>
        /// Delete the McsAuditSelectionAnalysisDto entries of a sample
        /// </summary>
        /// <param name="sampleId">Sample Id whose entries are deleted from the database</param>
        public void deleteMcsAuditSelectionAnalysisDto(int sampleId) {

            logger.debug($"Entering McsAuditSelectionAnalysisDaoSql.deleteMcsAuditSelectionAnalysisDto()");

            Dictionary<string, object> parasListForLog = new Dictionary<string, object>();
            parasListForLog.Add("sampleId", sampleId);

            IDbConnection conn = null;
            IDbCommand stat = null;
            try {
                conn = _daoImpl.getDatabaseConnection();
                // Removes every row of the sample whatever its analysis id; a sample with no rows
                // is not an error, since the affected-row count is ignored.
                stat = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_AUDIT_SELECTION_ANALYSIS);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(stat, 1);
                int paramCount = 0;
                _daoImpl.PopulateIDbDataParameter(param[paramCount++], "SAMPLE_ID", sampleId);

                _daoImpl.AddRange(stat, param);
                stat.ExecuteNonQuery();
            } catch (DbException e) {
                logger.fatal("Exception in McsAuditSelectionAnalysisDaoSql.deleteMcsAuditSelectionAnalysisDto()" + e.Message);
                throw new Exception("Exception in McsAuditSelectionAnalysisDaoSql.deleteMcsAuditSelectionAnalysisDto():" + e.Message , e);
            } finally {
                if (stat != null) stat.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug($"Exiting McsAuditSelectionAnalysisDaoSql.deleteMcsAuditSelectionAnalysisDto()");
        }
    }
}
