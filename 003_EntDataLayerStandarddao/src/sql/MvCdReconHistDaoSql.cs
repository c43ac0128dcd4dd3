/*
 * Stores and reads rows of the MV_CD_RECON_HIST table in the SCHEMA_TRANS schema through an
 * injected IDao, which supplies connections, commands, parameters and typed column reads. Each
 * public method opens its own connection, builds a parameterized command from a static SQL string
 * and runs it. It then disposes the command and closes the connection in a finally block, so no
 * connection is shared between calls. Rows are keyed by the pair RECON_ID and UID1: insert draws a
 * UID1 from a database sequence when the DTO carries 0, and the single-row read maps columns back
 * through rsToDto. Every failure is logged with the input data and rethrown as a plain Exception
 * that keeps the original as its inner exception.
 */
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvCdReconHistDao on top of BasicDao, whose _daoImpl, logger and _isInitialized
    /// fields the constructor sets; beyond these and the constant SQL strings the class holds no
    /// state, so its methods do not depend on call order.
    /// </summary>
    public class MvCdReconHistDaoSql : BasicDao, MvCdReconHistDao
    {
        /// <summary>
        /// Stores the given IDao, which every method uses for connections and commands, and marks
        /// the instance initialized only after the logger has been created.
        /// </summary>
        public MvCdReconHistDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvCdReconHistDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// The column list and the values list line up one to one, fifteen columns in all, matching
        /// the fifteen parameters insertMvCdReconHistDto creates; adding a column means changing
        /// this text, the parameter count and the populate calls together.
        /// </summary>
        private static string SQL_INSERT_MV_CD_RECON_HIST = "Insert into " + SCHEMA_TRANS + @".MV_CD_RECON_HIST
            (APPROVER_USERID,
             BUS_DT,
             CASH_DR_ID,
             CD_STAT_IND,
             CREATE_TS,
             CREATE_USERID,
             DEP_ID,
             HIST_TS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             RECON_ID,
             UID1,
             USER_ID,
             WORKSTATION_ID,OFFICE_ID)
            values
            ( @APPROVER_USERID,
                    @BUS_DT,
                    @CASH_DR_ID,
                    @CD_STAT_IND,
                    @CREATE_TS,
                    @CREATE_USERID,
                    @DEP_ID,
                    @HIST_TS,
                    @LAST_UPD_TS,
                    @LAST_UPD_USERID,
                    @RECON_ID,
                    @UID1,
                    @USER_ID,
                    @WORKSTATION_ID, @OFFICE_ID)";

        /// <summary>
        /// Inserts one history row from the DTO. A Uid of 0 is treated as unassigned and replaced
        /// by the next sequence value before the command is built; the value is written back onto
        /// the caller's DTO, so the caller can read the generated key afterwards. Any other Uid is
        /// inserted as given.
        /// </summary>
        public void insertMvCdReconHistDto(MvCdReconHistDto mvCdReconHistDto)
        {
            logger.debug("Entering MvCdReconHistDaoSql.insertMvCdReconHistDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                if(mvCdReconHistDto.Uid == 0)
                {
                    // The sequence is read on its own connection, opened and closed inside
                    // getCdReconHistUIdSeq, before this method opens the connection for the
                    // insert; if the sequence query returns no row the Uid stays 0.
                    mvCdReconHistDto.Uid = getCdReconHistUIdSeq();
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_CD_RECON_HIST);
                // The array size must equal the number of populate calls below; cnt advances once
                // per call, so with 15 slots the last call fills index 14 and a sixteenth call
                // would run past the end of the array.
                IDbDataParameter[] paras = (IDbDataParameter[])_daoImpl.CreateIDbDataParameter(cmd, 15);
                int cnt = 0;
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "APPROVER_USERID", mvCdReconHistDto.ApproverUserid);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "BUS_DT", mvCdReconHistDto.BusDt);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "CASH_DR_ID", mvCdReconHistDto.CashDrId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "CD_STAT_IND", mvCdReconHistDto.CdStatInd);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "CREATE_TS", mvCdReconHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "CREATE_USERID", mvCdReconHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "DEP_ID", mvCdReconHistDto.DepId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "HIST_TS", mvCdReconHistDto.HistTs);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "LAST_UPD_TS", mvCdReconHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "LAST_UPD_USERID", mvCdReconHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "RECON_ID", mvCdReconHistDto.ReconId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "UID1", mvCdReconHistDto.Uid);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "USER_ID", mvCdReconHistDto.UserId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "WORKSTATION_ID", mvCdReconHistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "OFFICE_ID", mvCdReconHistDto.OfficeId);
                // Parameters are attached only after all fifteen are populated; the affected-row
                // count from ExecuteNonQuery is not checked.
                _daoImpl.AddRange(cmd, paras);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log entry includes the DTO as rendered by SerializationUtil.InvokeMethods so
                // the failing values can be seen; the rethrow prefixes the method name to the
                // message and keeps the original as InnerException.
                logger.fatal("Exception in MvCdReconHistDaoSql.insertMvCdReconHistDto()-Data[" + SerializationUtil.InvokeMethods(mvCdReconHistDto) + "]:" + e.Message);
                throw new Exception("Exception in MvCdReconHistDaoSql.insertMvCdReconHistDto():" + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure; the null checks cover a failure raised before
                // the connection or command was created.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvCdReconHistDaoSql.insertMvCdReconHistDto()");
        }

        /// <summary>
        /// Uses the NEXT VALUE FOR syntax on the SEQ_MV_CD_RECON_HIST__UID1 sequence and aliases
        /// the result as seq so the reader can fetch it by that name.
        /// </summary>
        static string GET_CD_RECON_HIST_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_CD_RECON_HIST__UID1 AS seq";

        /// <summary>
        /// Returns the next UID1 value from the sequence, or 0 when the query yields no row;
        /// insertMvCdReconHistDto does not check the result again, so a returned 0 goes into the
        /// row unchanged.
        /// </summary>
        public int getCdReconHistUIdSeq()
        {
            logger.debug("Entering MvCdReconHistDaoSql.getCdReconHistUIdSeq()");
            int uId = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_CD_RECON_HIST_ID_SEQ);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Convert.ToInt32 accepts whatever numeric type the provider returns for the
                    // sequence; a value outside the int range makes it throw OverflowException,
                    // which the catch below logs and wraps.
                    uId = Convert.ToInt32(dr["seq"]);
                }

            }
            catch (Exception e)
            {
                // Unlike the other methods, this log line appends the whole exception rather than
                // only its message.
                logger.fatal("Exception in MvCdReconHistDaoSql.getCdReconHistUIdSeq():"+e);
                throw new Exception("Exception in MvCdReconHistDaoSql.getCdReconHistUIdSeq():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvCdReconHistDaoSql.getCdReconHistUIdSeq()");
            return uId;
        }

        /// <summary>
        /// Select * works with rsToDto because that method reads columns by name, so the column
        /// order in the table does not matter.
        /// </summary>
        private static string SQL_GET_MV_CD_RECON_HIST = "Select * from " + SCHEMA_TRANS + @".MV_CD_RECON_HIST
            where RECON_ID = @RECON_ID
              and UID1 = @UID1";

        /// <summary>
        /// Returns the row matching both keys, or null when none matches; if more than one row
        /// comes back, only the first is mapped. The data dictionary exists only so that a failure
        /// can log the two keys.
        /// </summary>
        public MvCdReconHistDto getMvCdReconHistDto(int reconId, int uid)
        {
            logger.debug("Entering MvCdReconHistDaoSql.getMvCdReconHistDto()");

            var data = new System.Collections.Generic.Dictionary<string, object>();
            data.Add("reconId", reconId);
            data.Add("uid", uid);

            MvCdReconHistDto mvCdReconHistDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_CD_RECON_HIST);
                IDbDataParameter[] paras = (IDbDataParameter[])_daoImpl.CreateIDbDataParameter(cmd, 2);
                int cnt = 0;
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "RECON_ID", reconId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "UID1", uid);
                _daoImpl.AddRange(cmd, paras);

                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // rsToDto reads the reader's current row, so it must be called only after a
                    // Read that returned true, as here.
                    mvCdReconHistDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconHistDaoSql.getMvCdReconHistDto()-Data["
                            + SerializationUtil.GiveStringOfParas(data) + "]:" + e.Message);
                throw new Exception("Exception in MvCdReconHistDaoSql.getMvCdReconHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvCdReconHistDaoSql.getMvCdReconHistDto()");
            return mvCdReconHistDto;
        }

        /// <summary>
        /// RECON_ID and UID1 appear only in the where clause, so an update never changes a row's
        /// keys. Every other column is overwritten, including CREATE_TS and CREATE_USERID, so the
        /// DTO must carry their existing values or they are replaced.
        /// </summary>
        private static string SQL_UPDATE_MV_CD_RECON_HIST = "Update " + SCHEMA_TRANS + @".MV_CD_RECON_HIST
            set APPROVER_USERID = @APPROVER_USERID,
                BUS_DT = @BUS_DT,
                CASH_DR_ID = @CASH_DR_ID,
                CD_STAT_IND = @CD_STAT_IND,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DEP_ID = @DEP_ID,
                HIST_TS = @HIST_TS,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                USER_ID = @USER_ID,
                WORKSTATION_ID = @WORKSTATION_ID,OFFICE_ID= @OFFICE_ID
            where RECON_ID = @RECON_ID
              and UID1 = @UID1
";
        /// <summary>
        /// Updates the row whose RECON_ID and UID1 match the DTO; when no row matches, nothing
        /// changes and no error is raised, because the affected-row count is ignored. Unlike
        /// insert, this method does not replace a Uid of 0.
        /// </summary>
        public void updateMvCdReconHistDto(MvCdReconHistDto mvCdReconHistDto)
        {
            logger.debug("Entering MvCdReconHistDaoSql.updateMvCdReconHistDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_CD_RECON_HIST);
                // Again fifteen slots; the populate order here differs from the order of
                // placeholders in the SQL text, with RECON_ID and UID1 near the end, and each call
                // passes the placeholder's name.
                IDbDataParameter[] paras = (IDbDataParameter[])_daoImpl.CreateIDbDataParameter(cmd, 15);
                int cnt = 0;
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "APPROVER_USERID", mvCdReconHistDto.ApproverUserid);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "BUS_DT", mvCdReconHistDto.BusDt);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "CASH_DR_ID", mvCdReconHistDto.CashDrId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "CD_STAT_IND", mvCdReconHistDto.CdStatInd);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "CREATE_TS", mvCdReconHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "CREATE_USERID", mvCdReconHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "DEP_ID", mvCdReconHistDto.DepId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "HIST_TS", mvCdReconHistDto.HistTs);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "LAST_UPD_TS", mvCdReconHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "LAST_UPD_USERID", mvCdReconHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "USER_ID", mvCdReconHistDto.UserId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "WORKSTATION_ID", mvCdReconHistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "RECON_ID", mvCdReconHistDto.ReconId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "UID1", mvCdReconHistDto.Uid);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "OFFICE_ID", mvCdReconHistDto.OfficeId);
                _daoImpl.AddRange(cmd, paras);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconHistDaoSql.updateMvCdReconHistDto()-Data[" + SerializationUtil.InvokeMethods(mvCdReconHistDto) + "]:" + e.Message);
                throw new Exception("Exception in MvCdReconHistDaoSql.updateMvCdReconHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvCdReconHistDaoSql.updateMvCdReconHistDto()");
        }

        private static string SQL_DELETE_MV_CD_RECON_HIST = "Delete from " + SCHEMA_TRANS + @".MV_CD_RECON_HIST
            where RECON_ID = @RECON_ID
              and UID1 = @UID1";
        /// <summary>
        /// Deletes the row matching both keys; a pair that matches no row leaves the table
        /// unchanged without raising an error. The dictionary mirrors the two arguments only for
        /// the failure log.
        /// </summary>
        public void deleteMvCdReconHistDto(int reconId, int uid)
        {
            logger.debug("Entering MvCdReconHistDaoSql.deleteMvCdReconHistDto()");

            var data = new System.Collections.Generic.Dictionary<string, object>();
            data.Add("reconId", reconId);
            data.Add("uid", uid);

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_CD_RECON_HIST);
                IDbDataParameter[] paras = (IDbDataParameter[])_daoImpl.CreateIDbDataParameter(cmd, 2);
                int cnt = 0;
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "RECON_ID", reconId);
                _daoImpl.PopulateIDbDataParameter(paras[cnt++], "UID1", uid);
                _daoImpl.AddRange(cmd, paras);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconHistDaoSql.deleteMvCdReconHistDto()-Data["
                            + SerializationUtil.GiveStringOfParas(data) + "]:" + e.Message);
                throw new Exception("Exception in MvCdReconHistDaoSql.deleteMvCdReconHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvCdReconHistDaoSql.deleteMvCdReconHistDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row through the IDao typed getters, reading each
        /// column by name; a null reader gives a null result instead of an exception. How a
        /// database NULL maps into each property is decided by those getters, not here.
        /// </summary>
        private MvCdReconHistDto rsToDto(IDataReader dr)
        {
            MvCdReconHistDto dto = null;
            if (dr != null)
            {
                dto = new MvCdReconHistDto();
                dto.ApproverUserid = _daoImpl.getStringValue(dr, "APPROVER_USERID");
                dto.BusDt = _daoImpl.getDateTimeValue(dr, "BUS_DT");
                dto.CashDrId = _daoImpl.getIntValue(dr, "CASH_DR_ID");
                dto.CdStatInd = _daoImpl.getStringValue(dr, "CD_STAT_IND");
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.DepId = _daoImpl.getIntValue(dr, "DEP_ID");
                dto.HistTs = _daoImpl.getDateTimeValue(dr, "HIST_TS");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.ReconId = _daoImpl.getIntValue(dr, "RECON_ID");
                dto.Uid = _daoImpl.getIntValue(dr, "UID1");
                dto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return dto;
        }
    }
}
