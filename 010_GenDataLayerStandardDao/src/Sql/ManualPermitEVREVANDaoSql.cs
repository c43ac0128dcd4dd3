/*
 * Reads and updates handwritten permit rows and their fee distributions through the injected IDao,
 * which supplies connections, commands, named parameters and typed column readers. Each public
 * method opens its own connection, runs one statement and closes the reader, command and
 * connection in a finally block, so no connection or transaction is shared between calls.
 * updateDepIdMCSPermitHandwritten first calls getDepositIdNo to draw a number, then stamps it on
 * every row for a deposit date and bank code and returns it. The two read methods map each row
 * through rsToDto or rsToDtoEVREVAN into lists that stay empty when nothing matches. Failures are
 * logged as fatal and rethrown wrapped in DaoException or Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// _daoImpl, logger, _isInitialized and the schema prefixes are assigned or used here but not
    /// declared, so they come from BasicDao; every method goes through _daoImpl, so the constructor
    /// must have stored a working IDao first.
    /// </summary>
    public class ManualPermitEVREVANDaoSql : BasicDao, ManualPermitEVREVANDao
    {
        #region Fields
        /// <summary>
        /// Only a schema-qualified sequence name, handed as command text to CreateIDbCommand;
        /// getDepositIdNo then expects the reader to expose a column named "seq", so the name and
        /// that column have to stay in step.
        /// </summary>
        private static string SQL_GET_DEP_ID_NO = OOSCHEMA + ".SEQUENCE_MCS_PERMIT_HANDWRITTEN_DEP_ID";

        /// <summary>
        /// Picks the permits of one deposit date that are not yet in a batch, treating a null
        /// BATCH_ID and a zero BATCH_ID the same. Example: rows with BATCH_ID null, 0 and 7 on that
        /// date return the first two only. SELECT * is relied on by rsToDto, which reads columns by
        /// name.
        /// </summary>
        private static string GET_MCS_PERMIT_HANDWRITTEN_List = "SELECT * FROM " + OOSCHEMA_TRANS + ".MCS_PERMIT_HANDWRITTEN " +
                               "WHERE DEPOSIT_DT = @DEPOSIT_DT AND (BATCH_ID IS NULL OR BATCH_ID = 0)";

        /// <summary>
        /// Sets DEP_ID on every row with the given deposit date and bank code, not on a single
        /// permit, and with no batch filter, so rows already in a batch for that date and bank get
        /// the new number too.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_HANDWRITTEN = "UPDATE " + OOSCHEMA_TRANS + ".MCS_PERMIT_HANDWRITTEN" + @"
                                                         SET    DEP_ID =@DEP_ID
                                                         WHERE  DEPOSIT_DT =@DEPOSIT_DT AND BANK_CD=@BANK_CD
                                                         
";

        /// <summary>
        /// Rewrites one permit row found by the key JUR, PERMIT_CD and PERMIT_NBR; the key columns
        /// and the creation columns are not in the SET list, so they keep their stored values.
        /// </summary>
        private static string UPDATE_MCS_PERMIT_HANDWRITTEN = "UPDATE " + OOSCHEMA_TRANS + ".MCS_PERMIT_HANDWRITTEN" + @"
                                                                                           SET BANK_CD = @BANK_CD
                                                                                              ,ISSUED_BY = @ISSUED_BY
                                                                                              ,ISSUED_DT = @ISSUED_DT
                                                                                              ,DEPOSIT_DT = @DEPOSIT_DT
                                                                                              ,WGT = @WGT
                                                                                              ,TOTAL_FEE_AMT = @TOTAL_FEE_AMT
                                                                                              ,STATUS = @STATUS
                                                                                              ,BATCH_ID = @BATCH_ID
                                                                                              ,WORKSTATION_ID = @WORKSTATION_ID
                                                                                              ,LAST_UPD_TS = @LAST_UPD_TS
                                                                                              ,LAST_UPD_USERID = @LAST_UPD_USERID
                                                                                              ,OFFICE_ID = @OFFICE_ID
                                                                                              ,DEP_ID = @DEP_ID
                                                                                         WHERE JUR=@JUR AND PERMIT_CD=@PERMIT_CD AND PERMIT_NBR=@PERMIT_NBR";

        /// <summary>
        /// Joins each fee row of the permit (A) to its distribution rows by fee type (B) and to the
        /// GL code row (C), so one fee row yields one result row per matching distribution and a
        /// fee type with no distribution yields none. FINAL_AMT is FEE_AMT times DIST_PERCENTAGE
        /// cast to DECIMAL(9,2): a 100.00 fee with 0.35 gives 35.00. A.* adds the fee row's own
        /// columns that rsToDtoEVREVAN reads.
        /// </summary>
        private static string GET_EVREVAN_GL_DIST_BY_PEMRITNO_PERMITTYPE = "SELECT EVREVAN_ACCOUNT,"+
                                                                                   "EVREVAN_FUND,"+
                                                                                   "EVREVAN_ORG,"+
                                                                                   "EVREVAN_SUB_CLASS,"+
                                                                                   "Cast(( A.FEE_AMT * B.DIST_PERCENTAGE ) AS DECIMAL(9, 2)) AS FINAL_AMT,"+
                                                                                   "B.GL_CD,"+
                                                                                   @"A.*
                                                                            FROM   "+OOSCHEMA_TRANS+@".MCS_PERMIT_HANDWRITTEN_FEES A,
                                                                                   "+ SCHEMA_CD + @".CD_GL_CODE_SRVC_TYPE B,
                                                                                   " + SCHEMA_CD + @".CD_GL_CODE C
                                                                            WHERE  A.FEE_TYPE = B.SRVC_FEE_TYPE
                                                                                   AND B.GL_CD = C.GL_CD
                                                                                   AND PERMIT_NBR = @PERMIT_NBR
                                                                                   AND PERMIT_CD = @PERMIT_CD";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Stores the IDao the methods use and creates a logger tagged with this type before
        /// marking the instance initialized.
        /// </summary>
        public ManualPermitEVREVANDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(ManualPermitEVREVANDaoSql));
            _isInitialized = true;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Runs the sequence command and returns the "seq" value of the last row read, or 0 when
        /// the reader returns no rows; any exception, including a failed conversion, is logged and
        /// rethrown as DaoException.
        /// </summary>
        public int getDepositIdNo()
        {
            logger.debug("entering ManualPermitEVREVANDaoSql.getDepositIdNo()");

            int depid = 0;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DEP_ID_NO);
                rs = cmd.ExecuteReader();

                // Each row overwrites depid, so with several rows the last one wins; a DBNull
                // "seq" makes Convert.ToInt32 throw, which the catch below turns into
                // DaoException.
                while (rs.Read())
                {
                    depid = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception dex)
            {
                logger.fatal("Excepton ManualPermitEVREVANDaoSql.getDepositIdNo() - Exception @ " + dex);
                throw new DaoException("Exception @ ManualPermitEVREVANDaoSql.getDepositIdNo() @ " + dex.Message, dex);
            }
            finally
            {
                // Reader first, then command, then connection; each is checked for null because
                // any step in the try may have failed before it was assigned.
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending in ManualPermitEVREVANDaoSql.getDepositIdNo() ");

            return depid;
        }

        /// <summary>
        /// Returns a new list on every call, empty when no unbatched row has that deposit date.
        /// Only DbException is caught and wrapped; other exceptions, such as a failed column
        /// conversion in rsToDto, pass out unwrapped.
        /// </summary>
        public List<McsPermitHandWrittenDto> getMCSPermitHandwrittenByDepositDt(DateTime depositDt)
        {
            logger.debug("entering ManualPermitEVREVANDaoSql.getMCSPermitHandwrittenByDepositDt()");

            List<McsPermitHandWrittenDto> mcsPermitHandwritten_Dtos = new List<McsPermitHandWrittenDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<string, object> debugInfo = new Dictionary<string, object>();
            debugInfo.Add("depositDt", depositDt);


            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MCS_PERMIT_HANDWRITTEN_List);

                // One parameter, created directly on the command rather than through
                // CreateIDbDataParameter, and filled at index 0.
                IDbDataParameter[] paramArray = new IDbDataParameter[1];

                for (int i = 0; i < paramArray.Length; i++)
                {
                    paramArray[i] = cmd.CreateParameter();
                }

                int iParam = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam], "DEPOSIT_DT", depositDt);
                _daoImpl.AddRange(cmd, paramArray);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // rs is never null inside this loop, so rsToDto always returns a filled DTO
                    // and the list never holds null entries.
                    mcsPermitHandwritten_Dtos.Add(rsToDto(rs));
                }
            }
            catch (DbException dex)
            {
                logger.fatal("Exception in " + "ManualPermitEVREVANDaoSql.getMCSPermitHandwrittenByDepositDt() -Data[" + SerializationUtil.GiveStringOfParas(debugInfo) + "]" + " Exception @ " + dex.Message, dex);
                throw new DaoException("Exception @ ManualPermitEVREVANDaoSql.getMCSPermitHandwrittenByDepositDt() @ " + dex.Message, dex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("exiting ManualPermitEVREVANDaoSql.getMCSPermitHandwrittenByDepositDt()");

            return mcsPermitHandwritten_Dtos;
        }

        /*
        Method Name    : updateDepIdMCSPermitHandwritten
        Description    : To update the Dep ID of MCS_PERMIT_HANDWRITTEN for the input params
        */
        public int updateDepIdMCSPermitHandwritten(DateTime depositDt, string bankCode)
        {
            logger.debug("Entering ManualPermitEVREVANDaoSql.updateDepIdMCSPermitHandwritten()");
            // Stays 0 only if an exception is thrown, and then it is never returned, so a
            // successful call always returns the number drawn by getDepositIdNo.
            int depId = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // getDepositIdNo opens and closes its own connection before this one is opened, so
                // drawing the number and the update are two separate round trips with no shared
                // transaction.
                depId = getDepositIdNo();
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_PERMIT_HANDWRITTEN);
                // Three parameters filled in order through iParam, 0 to 2, and matched to the
                // statement by name.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int iParam = 0;

                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "DEP_ID", depId);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "DEPOSIT_DT", depositDt);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "BANK_CD", bankCode);
                _daoImpl.AddRange(cmd, paramArray);
                // The affected-row count is ignored, so a date and bank with no rows still
                // succeeds and returns the drawn number.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Everything is caught here, including a DaoException from getDepositIdNo, and
                // rethrown as a plain Exception with the original as inner exception.
                logger.fatal("Exception in ManualPermitEVREVANDaoSql.updateDepIdMCSPermitHandwritten():" + ex.Message);
                throw new Exception("Exception in ManualPermitEVREVANDaoSql.updateDepIdMCSPermitHandwritten():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ManualPermitEVREVANDaoSql.updateDepIdMCSPermitHandwritten()");
            return depId;
        }

        /// <summary>
        /// Writes the DTO's values back to the single row identified by Jur, Permitcd and
        /// PermitNbr; nothing is returned and the affected-row count is ignored, so a key that
        /// matches no row passes silently.
        /// </summary>
        public void updateMcsHandwrittenPermit(McsPermitHandWrittenDto mcsPermitHandwrittenDto)
        {
            logger.debug("Entering in ManualPermitEVREVANDaoSql.updateMcsHandwrittenPermit()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, UPDATE_MCS_PERMIT_HANDWRITTEN);
                // Nineteen slots filled at fixed indices 0 to 18; adding or removing a value means
                // changing this count and the indices together.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 19);

                _daoImpl.PopulateIDbDataParameter(paramArray[0], "JUR", mcsPermitHandwrittenDto.Jur);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "PERMIT_CD", mcsPermitHandwrittenDto.Permitcd);
                _daoImpl.PopulateIDbDataParameter(paramArray[2], "PERMIT_NBR", mcsPermitHandwrittenDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[3], "BANK_CD", mcsPermitHandwrittenDto.BankCd);
                _daoImpl.PopulateIDbDataParameter(paramArray[4], "ISSUED_BY", mcsPermitHandwrittenDto.IssuedBy);
                _daoImpl.PopulateIDbDataParameter(paramArray[5], "ISSUED_DT", mcsPermitHandwrittenDto.IssuedDt);
                _daoImpl.PopulateIDbDataParameter(paramArray[6], "DEPOSIT_DT", mcsPermitHandwrittenDto.DepositDt);
                _daoImpl.PopulateIDbDataParameter(paramArray[7], "WGT", mcsPermitHandwrittenDto.Wgt);
                _daoImpl.PopulateIDbDataParameter(paramArray[8], "TOTAL_FEE_AMT", mcsPermitHandwrittenDto.TotalFeeAmt);
                _daoImpl.PopulateIDbDataParameter(paramArray[9], "STATUS", mcsPermitHandwrittenDto.Status);
                _daoImpl.PopulateIDbDataParameter(paramArray[10], "BATCH_ID", mcsPermitHandwrittenDto.BatchID);
                _daoImpl.PopulateIDbDataParameter(paramArray[11], "WORKSTATION_ID", mcsPermitHandwrittenDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[12], "CREATE_TS", mcsPermitHandwrittenDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[13], "CREATE_USERID", mcsPermitHandwrittenDto.CreateUserId);
                _daoImpl.PopulateIDbDataParameter(paramArray[14], "LAST_UPD_TS", mcsPermitHandwrittenDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[15], "LAST_UPD_USERID", mcsPermitHandwrittenDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(paramArray[16], "SUPPORT_USERID", null);
                _daoImpl.PopulateIDbDataParameter(paramArray[17], "OFFICE_ID", mcsPermitHandwrittenDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[18], "DEP_ID", mcsPermitHandwrittenDto.DepId);

                _daoImpl.AddRange(cmd, paramArray);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The DTO's readable values are serialized into the log to identify the failing
                // row before the exception is rethrown as DaoException.
                logger.fatal("Exception ManualPermitEVREVANDaoSql.updateMcsHandwrittenPermit()-Data[" + SerializationUtil.InvokeMethods(mcsPermitHandwrittenDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ManualPermitEVREVANDaoSql.updateMcsHandwrittenPermit(): " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }

                // The exit message sits in finally, so it is logged on failure as well, after the
                // fatal entry.
                logger.debug("Exiting ManualPermitEVREVANDaoSql.updateMcsHandwrittenPermit()");
            }
        }

        /*
        Method Name    : getMvEvrevanGlDistDtosByPermitNoPermitCode
        Description    : To retrieve the MvEvrevanGlDist_Dto based on PermitNo and PermitCode.
        */
        public List<EVREVANManualPermitDto> getMvEvrevanGlDistDtosByPermitNoPermitCode(string permitNo, string permitCode)
        {
            // Returns one DTO per fee and distribution match, with the split amount already
            // computed by the query; an unknown permit, a permit without fees, or fees whose type
            // has no distribution all give an empty list.
            logger.debug("entering ManualPermitEVREVANDaoSql.getMvEvrevanGlDistDtosByPermitNoPermitCode()");

            List<EVREVANManualPermitDto> all_Dtos = new List<EVREVANManualPermitDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<string, object> debugInfo = new Dictionary<string, object>();
            debugInfo.Add("permitNo", permitNo);
            debugInfo.Add("permitCode", permitCode);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_EVREVAN_GL_DIST_BY_PEMRITNO_PERMITTYPE);

                // Two parameters, created directly on the command and filled by name for the
                // permit number and code.
                IDbDataParameter[] paramArray = new IDbDataParameter[2];

                for (int i = 0; i < paramArray.Length; i++)
                {
                    paramArray[i] = cmd.CreateParameter();
                }

                _daoImpl.PopulateIDbDataParameter(paramArray[0], "PERMIT_NBR", permitNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "PERMIT_CD", permitCode);
                _daoImpl.AddRange(cmd, paramArray);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    EVREVANManualPermitDto dto = new EVREVANManualPermitDto();
                    dto = rsToDtoEVREVAN(rs);
                    all_Dtos.Add(dto);
                }
            }
            catch (DbException dex)
            {
                // Both lookup values go into the log through debugInfo; only DbException is
                // wrapped, other exceptions pass out unchanged.
                logger.fatal("Exception in " + "ManualPermitEVREVANDaoSql.getMvEvrevanGlDistDtosByPermitNoPermitCode() -Data[" + SerializationUtil.GiveStringOfParas(debugInfo) + "]" + " Exception @ " + dex.Message, dex);
                throw new DaoException("Exception @ ManualPermitEVREVANDaoSql.getMvEvrevanGlDistDtosByPermitNoPermitCode() @ " + dex.Message, dex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("exiting ManualPermitEVREVANDaoSql.getMvEvrevanGlDistDtosByPermitNoPermitCode()");

            return all_Dtos;
        }

        /// <summary>
        /// Populates the respective MCS_PERMIT_HANDWRITTEN value to the respective MCS_PERMIT_HANDWRITTEN_Dto. 
        /// </summary>
        /// <param name="rs">Represents IDataReader rs which is to be converted to mcsPermitHandwritten_Dto</param>
        /// <returns>mcsPermitHandwritten_Dto</returns>
        private McsPermitHandWrittenDto rsToDto(IDataReader rs)
        {
            // Reads the current row only and never calls Read, so the caller must already have
            // advanced the reader; null is returned only when rs is null. Each column name must be
            // present in the SELECT * result.
            McsPermitHandWrittenDto mcsPermitHandwritten_Dto = null;

            if (rs != null)
            {
                mcsPermitHandwritten_Dto = new McsPermitHandWrittenDto();
                mcsPermitHandwritten_Dto.Jur = _daoImpl.getStringValue(rs, "JUR");
                mcsPermitHandwritten_Dto.Permitcd = _daoImpl.getStringValue(rs, "PERMIT_CD");
                mcsPermitHandwritten_Dto.PermitNbr = _daoImpl.getStringValue(rs, "PERMIT_NBR");
                mcsPermitHandwritten_Dto.BankCd = _daoImpl.getStringValue(rs, "BANK_CD");
                mcsPermitHandwritten_Dto.IssuedBy = _daoImpl.getStringValue(rs, "ISSUED_BY");
                mcsPermitHandwritten_Dto.IssuedDt = _daoImpl.getDateTimeValue(rs, "ISSUED_DT");
                mcsPermitHandwritten_Dto.TotalFeeAmt = _daoImpl.getDecimalValue(rs, "TOTAL_FEE_AMT");
                mcsPermitHandwritten_Dto.Status = _daoImpl.getStringValue(rs, "STATUS");
                mcsPermitHandwritten_Dto.Wgt = _daoImpl.getIntValue(rs, "WGT");
                mcsPermitHandwritten_Dto.DepositDt = _daoImpl.getDateTimeValue(rs, "DEPOSIT_DT");
                mcsPermitHandwritten_Dto.BatchID = _daoImpl.getIntValue(rs, "BATCH_ID");
                mcsPermitHandwritten_Dto.WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                mcsPermitHandwritten_Dto.CreateTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                mcsPermitHandwritten_Dto.CreateUserId = _daoImpl.getStringValue(rs, "CREATE_USERID");
                mcsPermitHandwritten_Dto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                mcsPermitHandwritten_Dto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                mcsPermitHandwritten_Dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                mcsPermitHandwritten_Dto.DepId = _daoImpl.getIntValue(rs, "DEP_ID");
            }

            return mcsPermitHandwritten_Dto;
        }

        /// <summary>
        /// Represents the value of MvSABHRSGLDist from IDataReader to EVREVANManualPermitDto. 
        /// </summary>
        /// <param name="rs">Represents IDataReader rs which is to be converted to EVREVANManualPermitDto</param>
        /// <returns>EVREVANManualPermitDto</returns>
        private EVREVANManualPermitDto rsToDtoEVREVAN(IDataReader rs)
        {
            // Maps the query's derived FINAL_AMT and GL_CD together with the account, fund, org
            // and sub-class values and the fee row's own columns from A.*; like rsToDto it reads
            // only the current row and returns null only for a null reader.
            EVREVANManualPermitDto evrevanFsManualPermitDto_Dto = null;

            if (rs != null)
            {
                evrevanFsManualPermitDto_Dto = new EVREVANManualPermitDto();
                evrevanFsManualPermitDto_Dto.EvrevanAccount = _daoImpl.getStringValue(rs, "EVREVAN_ACCOUNT");
                evrevanFsManualPermitDto_Dto.EvrevanFund = _daoImpl.getStringValue(rs, "EVREVAN_FUND");
                evrevanFsManualPermitDto_Dto.EvrevanOrg = _daoImpl.getStringValue(rs, "EVREVAN_ORG");
                evrevanFsManualPermitDto_Dto.EvrevanSubClass = _daoImpl.getStringValue(rs, "EVREVAN_SUB_CLASS");
                evrevanFsManualPermitDto_Dto.FinalAmt = _daoImpl.getDecimalValue(rs, "FINAL_AMT");
                evrevanFsManualPermitDto_Dto.GLCode = _daoImpl.getStringValue(rs, "GL_CD");
                evrevanFsManualPermitDto_Dto.Permitcd = _daoImpl.getStringValue(rs, "PERMIT_CD");
                evrevanFsManualPermitDto_Dto.PermitNbr = _daoImpl.getStringValue(rs, "PERMIT_NBR");
                evrevanFsManualPermitDto_Dto.FeeType = _daoImpl.getStringValue(rs, "FEE_TYPE");
                evrevanFsManualPermitDto_Dto.FeeSubType = _daoImpl.getStringValue(rs, "FEE_SUB_TYPE");
                evrevanFsManualPermitDto_Dto.FeeAmt = _daoImpl.getDecimalValue(rs, "FEE_AMT");
                evrevanFsManualPermitDto_Dto.WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                evrevanFsManualPermitDto_Dto.CreateTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                evrevanFsManualPermitDto_Dto.CreateUserId = _daoImpl.getStringValue(rs, "CREATE_USERID");
                evrevanFsManualPermitDto_Dto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                evrevanFsManualPermitDto_Dto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                evrevanFsManualPermitDto_Dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            }

            return evrevanFsManualPermitDto_Dto;
        }

        #endregion Methods
    }
}
