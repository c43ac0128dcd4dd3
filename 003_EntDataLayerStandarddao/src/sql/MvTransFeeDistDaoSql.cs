/*
 * Stores and reads rows of the MV_TRANS_FEE_DIST table, keyed by financial transaction, GL code
 * and fee type, and runs grouped sum queries over service-transaction fees by session and over fee
 * distributions by financial transaction. Each public method takes the same path: get a connection
 * from the injected IDao, create a command from one of the static SQL strings, fill parameters
 * through the IDao helpers, execute, and map any rows through one of the private rsTo... mappers.
 * The command and connection are released in finally on both the success and the failure path.
 * Failures are logged as fatal and rethrown as a new Exception that keeps the original as its
 * inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


/**
 * MvTransFeeDistDaoSql.cs
 * This sql dao class implements the MvTransFeeDist interface
 */
namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access object for fee distribution rows; every database call goes through the IDao held
    /// in _daoImpl, so the provider behind it decides the connection and parameter types.
    /// </summary>
    public class MvTransFeeDistDaoSql : BasicDao, MvTransFeeDistDao
    {
        /// <summary>
        /// The object needs an IDao before any method runs, because every method calls _daoImpl
        /// without a null check; the logger is tied to this type so log lines show where they came
        /// from.
        /// </summary>
        public MvTransFeeDistDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvTransFeeDistDaoSql));
            _isInitialized = true;
        }


        /**
        * Insert a MvTransFeeDistDto
        * @param mvTransFeeDistDto
        */
        public void insertMvTransFeeDistDto(MvTransFeeDistDto mvTransFeeDistDto)
        {
            logger.debug("Entering MvTransFeeDistDaoSql.insertMvTransFeeDistDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_TRANS_FEE_DIST);
                // The count passed here must equal the number of PopulateIDbDataParameter calls
                // below, since parms[index++] would run past the end of the array if one more
                // value were added without raising this 13.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 13);
                int index = 0;
                // Each value is tagged with the column's parameter name, so it lines up with the
                // matching @ placeholder in SQL_INSERT_MV_TRANS_FEE_DIST; the running index only
                // picks the next free slot in the array.
                _daoImpl.PopulateIDbDataParameter(parms[index++], "CREATE_TS", mvTransFeeDistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "CREATE_USERID", mvTransFeeDistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "FINANCIAL_TRANS", mvTransFeeDistDto.FinTransId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "GL_CD", mvTransFeeDistDto.GlCd);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_TS", mvTransFeeDistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_USERID", mvTransFeeDistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_FEE_AMT", mvTransFeeDistDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_FEE_PAID", mvTransFeeDistDto.SrvcFeePaid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_FEE_TYPE", mvTransFeeDistDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "WORKSTATION_ID", mvTransFeeDistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "OFFICE_ID", mvTransFeeDistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SESSION_NBR", mvTransFeeDistDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_TRANS_ID", mvTransFeeDistDto.SrvcTransId);
                // Parameters are attached only after all thirteen are filled, so the command never
                // runs with a partly built parameter set.
                _daoImpl.AddRange(cmd, parms);
                // A failure here, such as a duplicate key or a null in a required column, lands in
                // the catch block below rather than returning quietly.
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                // The whole DTO is serialized into the fatal log entry, so the failing row's
                // values can be seen without a debugger.
                logger.fatal("Exception in MvTransFeeDistDaoSql.insertMvTransFeeDistDto()-Data[" + SerializationUtil.InvokeMethods(mvTransFeeDistDto) + "]:" + ex.Message);
                // The wrapping exception adds the method name to the message and keeps the
                // provider's exception as InnerException, so callers can still reach the database
                // error.
                throw new System.Exception("Exception in MvTransFeeDistDaoSql.insertMvTransFeeDistDto():" + ex.Message, ex);
            }
            finally
            {
                // Both objects are released whether or not the insert succeeded; the null checks
                // cover a failure before the connection or command was created.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvTransFeeDistDaoSql.insertMvTransFeeDistDto()");
        }

        /**
         * Get the MvTransFeeDistDto
         * @param finTransId
         * @param glCd
         * @param srvcFeeType
         * @return the specified MvTransFeeDistDto
         */
        public MvTransFeeDistDto getMvTransFeeDistDto(int finTransId, string glCd, string srvcFeeType)
        {
            logger.debug("Entering MvTransFeeDistDaoSql.getMvTransFeeDistDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("finTransId", finTransId);
            paras.Add("glCd", glCd);
            paras.Add("srvcFeeType", srvcFeeType);
            // Stays null unless the query returns a row, so a caller gets null, not an exception,
            // when no row matches the three keys.
            var mvTransFeeDistDto = (MvTransFeeDistDto)null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_TRANS_FEE_DIST);
                // Three parameters match the three WHERE conditions of SQL_GET_MV_TRANS_FEE_DIST;
                // together they identify a single distribution row.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parms[index++], "FINANCIAL_TRANS", finTransId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "GL_CD", glCd);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();
                // Only the first row is read; if the keys ever matched more than one row, the rest
                // would be left unread and ignored.
                if (dr.Read())
                {
                    mvTransFeeDistDto = rsToDto(dr);
                }
            }
            catch (System.Exception ex)
            {
                // Only the three key values are logged, through the same dictionary built above
                // for that purpose.
                logger.fatal("Exception in MvTransFeeDistDaoSql.getMvTransFeeDistDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new System.Exception("Exception in MvTransFeeDistDaoSql.getMvTransFeeDistDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                // The reader is closed before the connection so that its resources are released
                // while the connection is still open.
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvTransFeeDistDaoSql.getMvTransFeeDistDto()");
            return mvTransFeeDistDto;
        }






        /**
         * Update the MvTransFeeDistDto
         * @param mvTransFeeDistDto
         */
        public void updateMvTransFeeDistDto(MvTransFeeDistDto mvTransFeeDistDto)
        {
            logger.debug("Entering MvTransFeeDistDaoSql.updateMvTransFeeDistDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_TRANS_FEE_DIST);
                // The update fills the same thirteen values as the insert but in a different
                // order; this works because each value carries its own parameter name.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 13);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parms[index++], "CREATE_TS", mvTransFeeDistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "CREATE_USERID", mvTransFeeDistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_TS", mvTransFeeDistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_USERID", mvTransFeeDistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_FEE_AMT", mvTransFeeDistDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_FEE_PAID", mvTransFeeDistDto.SrvcFeePaid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "WORKSTATION_ID", mvTransFeeDistDto.WorkstationId);
                // These three values are not updated; they feed the WHERE clause of
                // SQL_UPDATE_MV_TRANS_FEE_DIST and pick the row whose other ten columns get
                // overwritten. If no row matches, the update changes nothing and no error is
                // raised.
                _daoImpl.PopulateIDbDataParameter(parms[index++], "FINANCIAL_TRANS", mvTransFeeDistDto.FinTransId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "GL_CD", mvTransFeeDistDto.GlCd);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_FEE_TYPE", mvTransFeeDistDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "OFFICE_ID", mvTransFeeDistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SESSION_NBR", mvTransFeeDistDto.SessionNbr);
                // Carries the service transaction id into SET, so an update can move a
                // distribution row to a different service transaction.
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_TRANS_ID", mvTransFeeDistDto.SrvcTransId); /*Mantis 13402 */
                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvTransFeeDistDaoSql.updateMvTransFeeDistDto()-Data[" + SerializationUtil.InvokeMethods(mvTransFeeDistDto) + "]:" + ex.Message);
                throw new System.Exception("Exception in MvTransFeeDistDaoSql.updateMvTransFeeDistDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvTransFeeDistDaoSql.updateMvTransFeeDistDto()");
        }

        /**
         * Delete the MvTransFeeDistDto
         * @param finTransId
         * @param glCd
         * @param srvcFeeType
         */
        public void deleteMvTransFeeDistDto(int finTransId, string glCd, string srvcFeeType)
        {
            logger.debug("Entering MvTransFeeDistDaoSql.deleteMvTransFeeDistDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("finTransId", finTransId);
            paras.Add("glCd", glCd);
            paras.Add("srvcFeeType", srvcFeeType);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_TRANS_FEE_DIST);
                // Takes the same three keys as the get method; a delete that matches no row
                // finishes without error, because the affected row count is not checked.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parms[index++], "FINANCIAL_TRANS", finTransId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "GL_CD", glCd);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvTransFeeDistDaoSql.deleteMvTransFeeDistDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new System.Exception("Exception in MvTransFeeDistDaoSql.deleteMvTransFeeDistDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvTransFeeDistDaoSql.deleteMvTransFeeDistDto()");
        }


        /**
         * Get MvTransFeeDistDto from the resultset
         * @param dr
         * @return the MvTransFeeDistDto
         */
        private MvTransFeeDistDto rsToDto(IDataReader dr)
        {
            // Returns null only when no reader is passed; with a reader positioned on a row it
            // always builds a DTO from all thirteen columns.
            var mvTransFeeDistDto = (MvTransFeeDistDto)null;
            if (dr != null)
            {
                mvTransFeeDistDto = new MvTransFeeDistDto();
                // The column names read here must match those in SELECT * on MV_TRANS_FEE_DIST;
                // how a database null is turned into a value is left to the IDao getters.
                mvTransFeeDistDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvTransFeeDistDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvTransFeeDistDto.FinTransId = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                mvTransFeeDistDto.GlCd = _daoImpl.getStringValue(dr, "GL_CD");
                mvTransFeeDistDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvTransFeeDistDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvTransFeeDistDto.SrvcFeeAmt = _daoImpl.getDecimalValue(dr, "SRVC_FEE_AMT");
                mvTransFeeDistDto.SrvcFeePaid = _daoImpl.getDecimalValue(dr, "SRVC_FEE_PAID");
                mvTransFeeDistDto.SrvcFeeType = _daoImpl.getStringValue(dr, "SRVC_FEE_TYPE");
                mvTransFeeDistDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvTransFeeDistDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvTransFeeDistDto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
                mvTransFeeDistDto.SrvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID"); /*Mantis 13402 */
            }
            return mvTransFeeDistDto;
        }
        /// <summary>
        /// Gets the MvTransFeeDistDto by SessionIds
        /// </summary>
        /// <param name="sessionIds"></param>
        /// <returns></returns>
        public List<MvTransFeeDistDto> getMvTransFeeDtobySessionIds(List<int> sessionIds)
        {
            logger.debug("Entering MvTransFeeDistDaoSql().getMvTransFeeDtobySessionIds()");
            // Starts as an empty list, so a query with no matching rows returns an empty list,
            // never null.
            List<MvTransFeeDistDto> lstmvTransFeeDtos = new List<MvTransFeeDistDto>();
            MvTransFeeDistDto mvTransFeeDistDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            string SQL = "";
            try
            {
                // Session numbers are joined into one comma-separated string and pasted into the
                // SQL text instead of being bound as parameters, which is why the command below
                // gets zero parameters.
                var sessionns = StringUtil.getCommaSeparatedStringFromArray(sessionIds.ToArray());
                SQL = SQL_GET_TRANSFEEDTO;
                // When the joined string is empty, no IN filter is added and the query sums fees
                // over every session that meets the base conditions.
                if (sessionns.Length > 0)
                {
                    SQL = SQL + " AND MCT.SESSION_NBR IN (" + sessionns + ")";
                }

                /* Added as part of 2.1 Mantis Issue 14659: Mexican Remittance FF GL code has to be sum on all transactions instead of one */
                SQL += " group by MST.SRVC_TRANS_FEE_NM,MST.SRVC_TRANS_GL_CD ";

                // The SQL is complete only after the optional IN filter and the GROUP BY are
                // appended; the GROUP BY must come last because the base query ends inside its
                // WHERE clause.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL);
                // A zero-length parameter array is created and attached because every value is
                // already inlined in the SQL text.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 0);
                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();
                // Each result row is one fee name and GL code pair with its summed amount; for
                // example, fees of 5.00 and 3.50 sharing both values across the given sessions
                // come back as a single DTO with TOTAL 8.50.
                while (dr.Read())
                {
                    mvTransFeeDistDto = rstoDtoMvTransFee(dr);
                    lstmvTransFeeDtos.Add(mvTransFeeDistDto);
                }
            }
            catch (Exception ex)
            {
                // The exception itself is appended here, not the session list, so the log shows
                // the error and stack but not which sessions were requested.
                logger.fatal("Exception in MvTransFeeDistDaoSql().getMvTransFeeDtobySessionIds():" + ex);
                throw new Exception("Exception in MvTransFeeDistDaoSql().getMvTransFeeDtobySessionIds():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvTransFeeDistDaoSql().getMvTransFeeDtobySessionIds()");
            return lstmvTransFeeDtos;
        }
        /// <summary>
        /// Gets the MvTransFeeDistDto by SessionIds RUS
        /// </summary>
        /// <param name="sessionIds"></param>
        /// <returns></returns>
        public List<MvTransFeeDistDto> getMvTransFeeDistDtobySessionIdsRUS(List<int> sessionIds)
        {
            logger.debug("Entering MvTransFeeDistDaoSql().getMvTransFeeDistDtobySessionIdsRUS()");
            List<MvTransFeeDistDto> lstmvTransFeeDtos = new List<MvTransFeeDistDto>();
            MvTransFeeDistDto mvTransFeeDistDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            string SQL = "";
            try
            {
                // Builds the same optional session filter as getMvTransFeeDtobySessionIds, with
                // the ids inlined into the SQL text.
                var sessionns = StringUtil.getCommaSeparatedStringFromArray(sessionIds.ToArray());
                SQL = SQL_GET_TRANSFEEDTO_RUS;
                // An empty joined string again leaves out the IN clause, so only the fee name
                // condition below narrows the rows.
                if (sessionns.Length > 0)
                {
                    // The trailing space keeps the IN clause apart from the fee name condition
                    // appended next.
                    SQL = SQL + " AND MCT.SESSION_NBR IN (" + sessionns + ") ";
                }

                /* Restrict to the RUS fee and add the Group By clause for three fields:-
                 * 1.SRVC_TRANS_FEE_NM
                 * 2.SRVC_TRANS_GL_CD
                 * 3.SRVC_TRANS_ID
                 */
                SQL = SQL + ((@" and SRVC_TRANS_FEE_NM='RUS' group by MST.SRVC_TRANS_FEE_NM,MST.SRVC_TRANS_GL_CD,MST.SRVC_TRANS_ID"));

                // The final text is the base query, the optional session filter, the fee name
                // condition and a GROUP BY that also includes SRVC_TRANS_ID, so each service
                // transaction keeps its own total instead of being merged with the others.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 0);
                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Uses the mapper that also reads SRVC_TRANS_ID, since only this query selects
                    // that column.
                    mvTransFeeDistDto = rstoDtoMvTransFeeDist(dr);
                    lstmvTransFeeDtos.Add(mvTransFeeDistDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvTransFeeDistDaoSql().getMvTransFeeDistDtobySessionIdsRUS():" + ex);
                throw new Exception("Exception in MvTransFeeDistDaoSql().getMvTransFeeDistDtobySessionIdsRUS():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvTransFeeDistDaoSql().getMvTransFeeDistDtobySessionIdsRUS()");
            return lstmvTransFeeDtos;
        }

        /// <summary>
        /// Gets the FeeType List FromFinancialTrans
        /// </summary>
        /// <param name="finTransId"></param>
        /// <returns></returns>
        public List<FeeCodeDistibutionVO> getFeeTypeListFromFinancialTrans(int finTransId)
        {
            logger.debug("Entering MvTransFeeDistDaoSql().getFeeTypeListFromFinancialTrans()");
            // Starts empty, so a financial transaction with no matching rows returns an empty
            // list.
            List<FeeCodeDistibutionVO> feeCodelistXml = new List<FeeCodeDistibutionVO>();
            FeeCodeDistibutionVO feeCodeList = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_FFE_CODE_FROM_FIN_TRANS);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                // A single parameter is filled, and it feeds the FP.FINANCIAL_TRANS condition in
                // SQL_GET_FFE_CODE_FROM_FIN_TRANS.
                _daoImpl.PopulateIDbDataParameter(parms[0], "FINANCIAL_TRANS", finTransId);
                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();
                // Each row is one group of fee type, GL code, payment CAN and payment reference
                // id, with its summed fee amount.
                while (dr.Read())
                {
                    feeCodeList = rsToDtoFeeCode(dr);
                    feeCodelistXml.Add(feeCodeList);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvTransFeeDistDaoSql().getFeeTypeListFromFinancialTrans():" + ex);
                throw new Exception("Exception in MvTransFeeDistDaoSql().getFeeTypeListFromFinancialTrans():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvTransFeeDistDaoSql().getFeeTypeListFromFinancialTrans()");
            return feeCodelistXml;
        }
        /// <summary>
        /// Maps one row of the fee code query into a FeeCodeDistibutionVO; returns null only when
        /// no reader is passed.
        /// </summary>
        private FeeCodeDistibutionVO rsToDtoFeeCode(IDataReader dr)
        {
            var feeCodeDto = (FeeCodeDistibutionVO)null;
            if (dr != null)
            {
                feeCodeDto = new FeeCodeDistibutionVO();
                feeCodeDto.SrvcFeeAmt = _daoImpl.getDecimalValue(dr, "SRVC_FEE_AMT");
                // The GL code comes from the fee type table column FEE_GL_CD, not from the GL_CD
                // stored on the distribution row.
                feeCodeDto.GlCd = _daoImpl.getStringValue(dr, "FEE_GL_CD");
                feeCodeDto.FeeCode = _daoImpl.getStringValue(dr, "SRVC_FEE_TYPE");
                // The CAN and reference id come from the payment table joined in the query, so
                // they describe the payment tied to the financial transaction.
                feeCodeDto.Can = _daoImpl.getIntValue(dr, "PAY_CAN");
                feeCodeDto.PayRefId = _daoImpl.getIntValue(dr, "PAY_REF_ID");

            }
            return feeCodeDto;
        }
        /// <summary>
        /// Gets MVFinancialTransferDto by resultset
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private MvTransFeeDistDto rstoDtoMvTransFee(IDataReader dr)
        {
            var mvTransFeeDistDto = (MvTransFeeDistDto)null;
            if (dr != null)
            {
                mvTransFeeDistDto = new MvTransFeeDistDto();
                // The fee type field is filled from the service fee name, because the summary
                // query groups on SRVC_TRANS_FEE_NM rather than on a fee type column.
                mvTransFeeDistDto.SrvcFeeType = _daoImpl.getStringValue(dr, "SRVC_TRANS_FEE_NM");
                // Paid and amount both take the same summed TOTAL, so the two fields are always
                // equal on DTOs built here.
                mvTransFeeDistDto.SrvcFeePaid = _daoImpl.getDecimalValue(dr, "TOTAL");
                mvTransFeeDistDto.SrvcFeeAmt = _daoImpl.getDecimalValue(dr, "TOTAL");
                mvTransFeeDistDto.GlCd = _daoImpl.getStringValue(dr, "SRVC_TRANS_GL_CD");
            }
            return mvTransFeeDistDto;
        }
        /// <summary>
        /// Gets MVFinancialTransferDto by resultset
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private MvTransFeeDistDto rstoDtoMvTransFeeDist(IDataReader dr)
        {
            var mvTransFeeDistDto = (MvTransFeeDistDto)null;
            if (dr != null)
            {
                mvTransFeeDistDto = new MvTransFeeDistDto();
                mvTransFeeDistDto.SrvcFeeType = _daoImpl.getStringValue(dr, "SRVC_TRANS_FEE_NM");
                mvTransFeeDistDto.SrvcFeePaid = _daoImpl.getDecimalValue(dr, "TOTAL");
                mvTransFeeDistDto.SrvcFeeAmt = _daoImpl.getDecimalValue(dr, "TOTAL");
                mvTransFeeDistDto.GlCd = _daoImpl.getStringValue(dr, "SRVC_TRANS_GL_CD");
                // Reading this column from a result set that lacks it would fail, which is why the
                // other session query uses the mapper without this line.
                mvTransFeeDistDto.SrvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
            }
            return mvTransFeeDistDto;
        }

        /// <summary>
        /// Column list and placeholders stay in the same order, thirteen of each; a new column
        /// needs an entry in both lists and a matching PopulateIDbDataParameter call in the insert
        /// method.
        /// </summary>
        private static string SQL_INSERT_MV_TRANS_FEE_DIST = "Insert into " + SCHEMA_TRANS + ".MV_TRANS_FEE_DIST\r\n" +
            "            (CREATE_TS,\r\n" +
            "             CREATE_USERID,\r\n" +
            "             FINANCIAL_TRANS,\r\n" +
            "             GL_CD,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             SRVC_FEE_AMT,\r\n" +
            "             SRVC_FEE_PAID,\r\n" +
            "             SRVC_FEE_TYPE,\r\n" +
            "             WORKSTATION_ID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             SESSION_NBR,\r\n" +
            "             SRVC_TRANS_ID)\r\n" +
            "            values\r\n" +
            "            ( @CREATE_TS,\r\n" +
            "                    @CREATE_USERID,\r\n" +
            "                    @FINANCIAL_TRANS,\r\n" +
            "                    @GL_CD,\r\n" +
            "                    @LAST_UPD_TS,\r\n" +
            "                    @LAST_UPD_USERID,\r\n" +
            "                    @SRVC_FEE_AMT,\r\n" +
            "                    @SRVC_FEE_PAID,\r\n" +
            "                    @SRVC_FEE_TYPE,\r\n" +
            "                    @WORKSTATION_ID,\r\n" +
            "                    @OFFICE_ID,\r\n" +
            "                    @SESSION_NBR,\r\n" +
            "                    @SRVC_TRANS_ID)";

        /// <summary>
        /// Selects every column so that rsToDto can read all thirteen fields by name.
        /// </summary>
        private static string SQL_GET_MV_TRANS_FEE_DIST = "Select * from " + SCHEMA_TRANS + ".MV_TRANS_FEE_DIST\r\n" +
            "            where FINANCIAL_TRANS = @FINANCIAL_TRANS\r\n" +
            "              and GL_CD = @GL_CD\r\n" +
            "              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE";

        /// <summary>
        /// Ten columns are set, and the three key columns appear only in WHERE, so this statement
        /// never changes a row's key.
        /// </summary>
        private static string SQL_UPDATE_MV_TRANS_FEE_DIST = "Update " + SCHEMA_TRANS + ".MV_TRANS_FEE_DIST\r\n" +
            "            set CREATE_TS = @CREATE_TS,\r\n" +
            "                CREATE_USERID = @CREATE_USERID,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                SRVC_FEE_AMT = @SRVC_FEE_AMT,\r\n" +
            "                SRVC_FEE_PAID = @SRVC_FEE_PAID,\r\n" +
            "                WORKSTATION_ID = @WORKSTATION_ID,\r\n" +
            "                OFFICE_ID = @OFFICE_ID,\r\n" +
            "                SESSION_NBR = @SESSION_NBR,\r\n" +
            "                SRVC_TRANS_ID = @SRVC_TRANS_ID\r\n" +
            "            where FINANCIAL_TRANS = @FINANCIAL_TRANS\r\n" +
            "              and GL_CD = @GL_CD\r\n" +
            "              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE\r\n";
        /// <summary>
        /// Removes the rows matching all three keys; it does not touch the fee tables read by the
        /// session queries.
        /// </summary>
        private static string SQL_DELETE_MV_TRANS_FEE_DIST = "Delete from " + SCHEMA_TRANS + ".MV_TRANS_FEE_DIST\r\n" +
            "            where FINANCIAL_TRANS = @FINANCIAL_TRANS\r\n" +
            "              and GL_CD = @GL_CD\r\n" +
            "              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE";
        /// <summary>
        /// Joins service transactions to their fee rows and sums SRVC_FEE_AMT as TOTAL. The text
        /// ends inside the WHERE clause with no GROUP BY, so callers can append more AND conditions
        /// and must then add a GROUP BY matching the two selected non-aggregate columns.
        /// </summary>
        private static string SQL_GET_TRANSFEEDTO = "select MST.SRVC_TRANS_GL_CD,MST.SRVC_TRANS_FEE_NM,SUM(MST.SRVC_FEE_AMT)As TOTAL \r\n                from " +
                SCHEMA_TRANS + ".MCS_SRVC_TRANS MCT, " + SCHEMA_TRANS + ".MV_SRVC_TRANS_FEE MST \r\n" +
                "                where MCT.SRVC_TRANS_ID= MST.SRVC_TRANS_ID \r\n" +
                "                AND EXISTS (select MIN(SRVC_TRANS_ID) \r\n" +
                "                from " + SCHEMA_TRANS + ".MCS_SRVC_TRANS st where SESSION_NBR = MCT.SESSION_NBR and \r\n" +
                "                st.SRVC_TRANS_ID = MST.SRVC_TRANS_ID)";
        /// <summary>
        /// Same join and sum as SQL_GET_TRANSFEEDTO but also selects SRVC_TRANS_ID, so the caller's
        /// GROUP BY has to list that column as well.
        /// </summary>
        private static string SQL_GET_TRANSFEEDTO_RUS = "select MST.SRVC_TRANS_GL_CD,MST.SRVC_TRANS_FEE_NM,SUM(MST.SRVC_FEE_AMT)As TOTAL,MST.SRVC_TRANS_ID\r\n                from " +
                (SCHEMA_TRANS + ".MCS_SRVC_TRANS MCT, " + SCHEMA_TRANS + ".MV_SRVC_TRANS_FEE MST \r\n                where MCT.SRVC_TRANS_ID= MST.SRVC_TRANS_ID \r\n                AND EXISTS (select MIN(SRVC_TRANS_ID) \r\n                from ") + SCHEMA_TRANS + ".MCS_SRVC_TRANS st where SESSION_NBR = MCT.SESSION_NBR and \r\n" +
                "                st.SRVC_TRANS_ID = MST.SRVC_TRANS_ID)";
        /// <summary>
        /// Sums distribution amounts for one financial transaction, joined to its payment rows and
        /// to the fee type table. The subquery keeps, for each fee type and application type, only
        /// the row with the latest SRVC_FEE_TYPE_EFF_DT, so the GL code comes from the newest
        /// effective fee definition.
        /// </summary>
        private static string SQL_GET_FFE_CODE_FROM_FIN_TRANS = "SELECT FD.SRVC_FEE_TYPE,  fp.PAY_CAN,fp.PAY_REF_ID,\r\n" +
                                                                "                                                                   CF.FEE_GL_CD,\r\n" +
                                                                "                                                                   Sum(FD.SRVC_FEE_AMT) AS SRVC_FEE_AMT\r\n" +
                                                                "                                                            FROM " + SCHEMA_TRANS + " .MV_TRANS_FEE_DIST FD, " + SCHEMA_CD + ".CD_SRVC_FEE_TYPE CF, " + SCHEMA_TRANS + ". MV_FIN_PAY FP\r\n" +
                                                                "                                                            WHERE  FP.FINANCIAL_TRANS = FD.FINANCIAL_TRANS\r\n" +
                                                                "                                                                   AND FD.SRVC_FEE_TYPE = CF.SRVC_FEE_TYPE\r\n" +
                                                                "                                                                   AND FP.FINANCIAL_TRANS = @FINANCIAL_TRANS\r\n" +
                                                                "                                                                   AND CF.SRVC_FEE_TYPE_EFF_DT = (SELECT Max(SRVC_FEE_TYPE_EFF_DT)\r\n" +
                                                                "                                                                                                  FROM " + SCHEMA_CD + ".CD_SRVC_FEE_TYPE\r\n" +
                                                                "                                                                                                  WHERE  CF.SRVC_FEE_TYPE = SRVC_FEE_TYPE\r\n" +
                                                                "                                                                                                         AND CF.APP_TYPE = APP_TYPE)\r\n" +
                                                                "                                                            GROUP  BY FD.SRVC_FEE_TYPE,CF.FEE_GL_CD,fp.PAY_CAN,fp.PAY_REF_ID";
    }
}
