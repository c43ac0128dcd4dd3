/*
 * Reads and writes rows of the MCS_IR_CLR_CUST table and runs two read-only queries that join it
 * with related fee, error and comment tables. Every method gets its own connection and command
 * from the injected IDao, binds named parameters through it, runs the statement, and closes what
 * it opened in a finally block, so no connection state is shared between calls. Inserts take a new
 * CRS account number from a database sequence when the DTO has none, and single-row reads map the
 * first row through rsToDto. The paged search builds its WHERE clause from optional filters,
 * checks the caller's sort text against a pattern, and hands the finished query to IDao paging
 * helpers.
 */
#region Using...

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

#endregion

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for clearing customers, implementing McsIrClrCustDao on top of BasicDao; the
    /// _daoImpl, logger and _isInitialized fields it sets are not declared here and come from the
    /// base class.
    /// </summary>
    public class McsIrClrCustDaoSql : BasicDao, McsIrClrCustDao
    {
        #region Sql Queries...

        /// <summary>
        /// Inserts one customer row with 27 named columns; the number of placeholders here must
        /// equal the size of the parameter array built in insertMcsIrClrCustDto, and each
        /// placeholder name must match the name bound there.
        /// </summary>
        private static readonly string SQL_INSERT_MCS_IR_CLR_CUST = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST
            (CH_ACCOUNT_NBR,
             COMMENT_REF_ID,
             CREATE_TS,
             CREATE_USERID,
             CRS_ACCOUNT_NBR,
             DBA_NAME,
             BASE_JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LEGAL_NAME,
             MA_ADDR_LINE1,
             MA_ADDR_LINE2,
             MA_CITY,
             MA_JUR,
             MA_ZIP,
             OFFICE_ID,
             PH_ADDR_LINE1,
             PH_ADDR_LINE2,
             PH_CITY,
             PH_COUNTY,
             PH_JUR,
             PH_ZIP,
             RECORD_STATUS,
             TIN,
             USDOT,
             WORKSTATION_ID,
             PHONE)
            values
            (@CH_ACCOUNT_NBR,
             @COMMENT_REF_ID,
             @CREATE_TS,
             @CREATE_USERID,
             @CRS_ACCOUNT_NBR,
             @DBA_NAME,
             @BASE_JUR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LEGAL_NAME,
             @MA_ADDR_LINE1,
             @MA_ADDR_LINE2,
             @MA_CITY,
             @MA_JUR,
             @MA_ZIP,
             @OFFICE_ID,
             @PH_ADDR_LINE1,
             @PH_ADDR_LINE2,
             @PH_CITY,
             @PH_COUNTY,
             @PH_JUR,
             @PH_ZIP,
             @RECORD_STATUS,
             @TIN,
             @USDOT,
             @WORKSTATION_ID,
             @PHONE)";


        /// <summary>
        /// Fetches a customer by CRS_ACCOUNT_NBR; SELECT * means rsToDto depends on the table's
        /// column names, not on their position.
        /// </summary>
        private static readonly string SQL_GET_MCS_IR_CLR_CUST = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST
            where CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR";


        /// <summary>
        /// Rewrites every column except CRS_ACCOUNT_NBR, which is the match key, so CH_ACCOUNT_NBR
        /// can be changed by an update while the CRS number can not.
        /// </summary>
        private static readonly string SQL_UPDATE_MCS_IR_CLR_CUST = @"Update " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST
            set COMMENT_REF_ID = @COMMENT_REF_ID,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                CH_ACCOUNT_NBR = @CH_ACCOUNT_NBR,
                DBA_NAME = @DBA_NAME,
                BASE_JUR = @BASE_JUR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LEGAL_NAME = @LEGAL_NAME,
                MA_ADDR_LINE1 = @MA_ADDR_LINE1,
                MA_ADDR_LINE2 = @MA_ADDR_LINE2,
                MA_CITY = @MA_CITY,
                MA_JUR = @MA_JUR,
                MA_ZIP = @MA_ZIP,
                OFFICE_ID = @OFFICE_ID,
                PH_ADDR_LINE1 = @PH_ADDR_LINE1,
                PH_ADDR_LINE2 = @PH_ADDR_LINE2,
                PH_CITY = @PH_CITY,
                PH_COUNTY = @PH_COUNTY,
                PH_JUR = @PH_JUR,
                PH_ZIP = @PH_ZIP,
                RECORD_STATUS = @RECORD_STATUS,
                TIN = @TIN,
                USDOT = @USDOT,
                WORKSTATION_ID = @WORKSTATION_ID,
                PHONE = @PHONE
            where CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR
";

        /// <summary>
        /// Deletes by CH_ACCOUNT_NBR rather than by the CRS number used for reads and updates, so
        /// every row that shares that CH account number is removed, whatever its BASE_JUR.
        /// </summary>
        private static readonly string SQL_DELETE_MCS_IR_CLR_CUST = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST
            where CH_ACCOUNT_NBR = @CH_ACCOUNT_NBR";

        /// <summary>
        /// Draws the next value of the table's CRS account sequence; each execution uses up a
        /// value, even when the insert that follows fails.
        /// </summary>
        private static readonly string GET_ACCOUNTNO_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_CLR_CUST__CRS_ACCOUNT_NBR AS seq";

        /// <summary>
        /// Looks a customer up by base jurisdiction and CH account number together.
        /// </summary>
        private static readonly string SQL_GET_MCS_IR_CLR_CUST_BY_JUR_AC = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST
            where BASE_JUR = @BASE_JUR AND CH_ACCOUNT_NBR = @CH_ACCOUNT_NBR";

        /// <summary>
        /// Base query for the upload search: customers joined to their fee rows on account number,
        /// CRS number and jurisdiction, with a left join to error rows that only matches errors
        /// whose IS_CORRECTED flag is 'N'. The text ends inside the WHERE clause, so optional
        /// filters are appended to it and GROUP BY and ORDER BY are added last.
        /// </summary>
        private static readonly string SQL_GET_DATA_FOR_CH_UPLOAD_SEARCH = @"SELECT CUST.BASE_JUR, 
                                                                    CUST.CH_ACCOUNT_NBR, 
                                                                    CUST.CRS_ACCOUNT_NBR, 
                                                                    FEE.FL_NBR,
                                                                    FEE.FL_EXP_CCYY,
                                                                    FEE.FL_EXP_MM,
                                                                    FEE.SUP_NBR,
                                                                    FEE.SUP_EFF_DT, 
                                                                    FEE.PAYMENT_DT 
                                                             FROM    " + SCHEMA_TRANS +
                                                                     @".MCS_IR_CLR_CUST CUST, 
                                                                     " + SCHEMA_TRANS +
                                                                    @".MCS_IR_CLR_FEE FEE 
                                                                    left join  " +
                                                                    SCHEMA_TRANS +
                                                                    @".MCS_IR_CLR_ERRORS ERR 
                                                                           ON ERR.CRS_ACCOUNT_NBR = FEE.CRS_ACCOUNT_NBR 
                                                                              AND ERR.CH_ACCOUNT_NBR = FEE.ACCOUNT_NBR 
                                                                              AND ERR.FL_NBR = FEE.FL_NBR 
                                                                              AND ERR.FL_EXP_CCYY = FEE.FL_EXP_CCYY 
                                                                              AND ERR.PAYMENT_DT = FEE.PAYMENT_DT 
                                                                              AND ERR.SUP_NBR = FEE.SUP_NBR 
                                                                              AND ERR.JUR = FEE.JUR 
                                                                              AND ERR.IS_CORRECTED = 'N' 
                                                             WHERE  FEE.ACCOUNT_NBR = CUST.CH_ACCOUNT_NBR 
                                                                    AND FEE.CRS_ACCOUNT_NBR = CUST.CRS_ACCOUNT_NBR 
                                                                    AND FEE.JUR = CUST.BASE_JUR ";

        /// <summary>
        /// Customer report query: customers whose PH_COUNTY is 'M', each left-joined to its
        /// comments of type 'CHUPLD'; a customer with no such comment still appears with a null
        /// Comment, and one with several comments appears once per comment.
        /// </summary>
        private static readonly string SQL_GET_DATA_FOR_CUSTOMER_REPORT = @"SELECT CRS_ACCOUNT_NBR as CRSAccountNo, 
                                                                           TIN, 
                                                                           USDOT, 
                                                                           CO.COMMENT_TXT as Comment 
                                                                    FROM   " + SCHEMA_TRANS +
                                                                    @".MCS_IR_CLR_CUST C 
                                                                           LEFT JOIN " +
                                                                    SCHEMA_TRANS +
                                                                    @".MCS_COMMENT_REL_IRP CR 
                                                                             ON C.CRS_ACCOUNT_NBR = CR.ACCOUNT_NBR 
                                                                                AND CR.COMMENT_TYPE = 'CHUPLD' 
                                                                           LEFT JOIN " +
                                                                    SCHEMA_TRANS +
                                                                    @".MCS_COMMENT CO 
                                                                             ON CO.COMMENT_NBR = CR.COMMENT_NBR 
                                                                                AND CR.COMMENT_TYPE = 'CHUPLD' 
                                                                    WHERE  C.PH_COUNTY = 'M' ";

        #endregion

        /// <summary>
        /// Accepts only a comma-separated list of names made of letters, digits, underscores, dots
        /// and square brackets, each optionally followed by ASC or DESC in any case. For example
        /// "CUST.TIN desc, FEE.FL_NBR" matches, while any text containing a semicolon, quote,
        /// parenthesis or extra words does not.
        /// </summary>
        private static readonly Regex SORT_EXPRESSION_PATTERN = new Regex(
            @"^\s*[A-Za-z0-9_\.\[\]]+(\s+(ASC|DESC))?(\s*,\s*[A-Za-z0-9_\.\[\]]+(\s+(ASC|DESC))?)*\s*$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Sort used when the caller's expression is null or fails SORT_EXPRESSION_PATTERN.
        /// </summary>
        private static readonly string DEFAULT_SORT_EXPRESSION = "CUST.CRS_ACCOUNT_NBR";

        /// <summary>
        /// Stores the IDao that supplies connections, commands, parameters and readers for every
        /// method, and creates the logger the methods write to.
        /// </summary>
        public McsIrClrCustDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrClrCustDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns the next CRS account number from the sequence on a separate connection, or 0
        /// when the query returns no row or a null value.
        /// </summary>
        private int getAccNoSeq()
        {
            logger.debug("Entering McsIrClrCustDaoSql().getAccNoSeq()");
            int seqNo = 0;
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, GET_ACCOUNTNO_SEQ);
                dr = cmd.ExecuteReader();
                // The sequence query yields a single row, so only the first row is read.
                if (dr.Read())
                {
                    seqNo = dr["seq"] == DBNull.Value ? 0 : Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrClrCustDaoSql().getAccNoSeq():" + e);
                // Any failure, database or not, is logged and rethrown as a plain Exception that
                // wraps the original.
                throw new Exception("Exception in McsIrClrCustDaoSql().getAccNoSeq():" + e.Message, e);
            }
            finally
            {
                // Cleanup runs on success and on failure; the null checks cover the case where an
                // earlier step threw before the object was created.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsIrClrCustDaoSql().getAccNoSeq()");
            return seqNo;
        }

        /// <summary>
        /// Inserts one customer from the DTO, first assigning a CRS account number when it has
        /// none; database errors are logged with the DTO's values and rethrown as DaoException.
        /// </summary>
        public void insertMcsIrClrCustDto(McsIrClrCustDto mcsIrClrCustDto)
        {
            logger.debug("Entering McsIrClrCustDaoSql.insertMcsIrClrCustDto()");

            IDbConnection connection = null;
            IDbCommand cmd = null;

            try
            {
                // Zero marks a DTO without a CRS account number. The new value is written back
                // into the caller's DTO, so the caller can read the key after the insert; errors
                // from getAccNoSeq are plain Exceptions and are not caught by the DbException
                // handler below.
                if (mcsIrClrCustDto.CrsAccountNbr == 0)
                {
                    mcsIrClrCustDto.CrsAccountNbr = getAccNoSeq();
                }

                // The connection is opened only after the sequence call has closed its own, so the
                // two steps never hold two connections at once.
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_IR_CLR_CUST);

                // Array size 27 must equal the number of Populate calls below; iparam advances by
                // one per call, so adding a column means adding both a placeholder and a call and
                // raising this count.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 27);
                int iparam = 0;

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CH_ACCOUNT_NBR", mcsIrClrCustDto.ChAccountNbr);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "COMMENT_REF_ID", mcsIrClrCustDto.CommentRefId);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CREATE_TS", mcsIrClrCustDto.CreateTs);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CREATE_USERID", mcsIrClrCustDto.CreateUserid);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CRS_ACCOUNT_NBR", mcsIrClrCustDto.CrsAccountNbr);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "DBA_NAME", mcsIrClrCustDto.DbaName);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "BASE_JUR", mcsIrClrCustDto.BaseJur);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "LAST_UPD_TS", mcsIrClrCustDto.LastUpdTs);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "LAST_UPD_USERID", mcsIrClrCustDto.LastUpdUserid);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "LEGAL_NAME", mcsIrClrCustDto.LegalName);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_ADDR_LINE1", mcsIrClrCustDto.MaAddrLine1);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_ADDR_LINE2", mcsIrClrCustDto.MaAddrLine2);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_CITY", mcsIrClrCustDto.MaCity);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_JUR", mcsIrClrCustDto.MaJur);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_ZIP", mcsIrClrCustDto.MaZip);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "OFFICE_ID", mcsIrClrCustDto.OfficeId);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_ADDR_LINE1", mcsIrClrCustDto.PhAddrLine1);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_ADDR_LINE2", mcsIrClrCustDto.PhAddrLine2);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_CITY", mcsIrClrCustDto.PhCity);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_COUNTY", mcsIrClrCustDto.PhCounty);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_JUR", mcsIrClrCustDto.PhJur);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_ZIP", mcsIrClrCustDto.PhZip);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "RECORD_STATUS", mcsIrClrCustDto.RecordStatus);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "TIN", mcsIrClrCustDto.Tin);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "USDOT", mcsIrClrCustDto.Usdot);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "WORKSTATION_ID", mcsIrClrCustDto.WorkstationId);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PHONE", mcsIrClrCustDto.Phone);

                // Parameters are attached only after all of them are filled.
                _daoImpl.AddRange(cmd, param);


                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // AppUtil.InvokeMethods turns the DTO into text so the logged message shows the
                // data that failed.
                logger.fatal("Exception in McsIrClrCustDaoSql.insertMcsIrClrCustDto()-Data[" + AppUtil.InvokeMethods(mcsIrClrCustDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustDaoSql.insertMcsIrClrCustDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsIrClrCustDaoSql.insertMcsIrClrCustDto()");
        }

        /// <summary>
        /// Returns the customer with the given CRS account number, or null when no row matches.
        /// </summary>
        public McsIrClrCustDto getMcsIrClrCustDto(int CRSAccountNbr)
        {
            logger.debug("Entering McsIrClrCustDaoSql.getMcsIrClrCustDto()");

            Dictionary<string, object> input = new Dictionary<string, object>();
            // This dictionary exists only to print the input in the error log.
            input.Add("CRSAccountNbr", CRSAccountNbr);

            McsIrClrCustDto mcsIrClrCustDto = null;
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_IR_CLR_CUST);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int iparam = 0;

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CRS_ACCOUNT_NBR", CRSAccountNbr);
                _daoImpl.AddRange(cmd, param);

                dr = cmd.ExecuteReader();

                // Only the first row is mapped; any further rows are ignored.
                if (dr.Read())
                {
                    mcsIrClrCustDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                // DbExceptions are logged with the input values and rethrown as DaoException;
                // other exception types pass through unwrapped, though the finally block still
                // releases the reader, command and connection.
                logger.fatal("Exception in McsIrClrCustDaoSql.getMcsIrClrCustDto()-Data[" + SerializationUtil.GiveStringOfParas(input) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustDaoSql.getMcsIrClrCustDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting McsIrClrCustDaoSql.getMcsIrClrCustDto()");
            return mcsIrClrCustDto;
        }

        /// <summary>
        /// Returns the customer matching both the jurisdiction, compared with BASE_JUR, and the CH
        /// account number, or null when none matches; only the first row is mapped.
        /// </summary>
        public McsIrClrCustDto getMcsIrClrCustDto(string foreignJur
                                                  , int ChAccountNbr)
        {
            logger.debug("Entering McsIrClrCustDaoSql.getMcsIrClrCustDto()");

            Dictionary<string, object> input = new Dictionary<string, object>();
            input.Add("foreignJur", foreignJur);
            input.Add("crsAccountNbr", ChAccountNbr);

            McsIrClrCustDto mcsIrClrCustDto = null;
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_IR_CLR_CUST_BY_JUR_AC);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int iparam = 0;

                // The jurisdiction string is bound as given, so a null or differently cased value
                // decides the match in the database.
                _daoImpl.PopulateIDbDataParameter(param[iparam++], "BASE_JUR", foreignJur);
                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CH_ACCOUNT_NBR", ChAccountNbr);
                _daoImpl.AddRange(cmd, param);

                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    mcsIrClrCustDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrCustDaoSql.getMcsIrClrCustDto()-Data[" + SerializationUtil.GiveStringOfParas(input) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustDaoSql.getMcsIrClrCustDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting McsIrClrCustDaoSql.getMcsIrClrCustDto()");
            return mcsIrClrCustDto;
        }

        /// <summary>
        /// Overwrites every stored column of the row whose CRS_ACCOUNT_NBR equals the DTO's, using
        /// all DTO fields; fields left at default values overwrite the stored ones, and no row
        /// changes when the number matches nothing.
        /// </summary>
        public void updateMcsIrClrCustDto(McsIrClrCustDto mcsIrClrCustDto)
        {
            logger.debug("Entering McsIrClrCustDaoSql.updateMcsIrClrCustDto()");

            IDbConnection connection = null;
            IDbCommand cmd = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_IR_CLR_CUST);

                // 27 parameters, one per SET column plus the CRS number used in the WHERE clause;
                // the count and the Populate calls must stay in step.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 27);
                int iparam = 0;

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "COMMENT_REF_ID", mcsIrClrCustDto.CommentRefId);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CREATE_TS", mcsIrClrCustDto.CreateTs);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CREATE_USERID", mcsIrClrCustDto.CreateUserid);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CRS_ACCOUNT_NBR", mcsIrClrCustDto.CrsAccountNbr);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "DBA_NAME", mcsIrClrCustDto.DbaName);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "BASE_JUR", mcsIrClrCustDto.BaseJur);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "LAST_UPD_TS", mcsIrClrCustDto.LastUpdTs);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "LAST_UPD_USERID", mcsIrClrCustDto.LastUpdUserid);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "LEGAL_NAME", mcsIrClrCustDto.LegalName);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_ADDR_LINE1", mcsIrClrCustDto.MaAddrLine1);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_ADDR_LINE2", mcsIrClrCustDto.MaAddrLine2);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_CITY", mcsIrClrCustDto.MaCity);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_JUR", mcsIrClrCustDto.MaJur);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "MA_ZIP", mcsIrClrCustDto.MaZip);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "OFFICE_ID", mcsIrClrCustDto.OfficeId);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_ADDR_LINE1", mcsIrClrCustDto.PhAddrLine1);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_ADDR_LINE2", mcsIrClrCustDto.PhAddrLine2);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_CITY", mcsIrClrCustDto.PhCity);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_COUNTY", mcsIrClrCustDto.PhCounty);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_JUR", mcsIrClrCustDto.PhJur);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PH_ZIP", mcsIrClrCustDto.PhZip);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "RECORD_STATUS", mcsIrClrCustDto.RecordStatus);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "TIN", mcsIrClrCustDto.Tin);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "USDOT", mcsIrClrCustDto.Usdot);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "WORKSTATION_ID", mcsIrClrCustDto.WorkstationId);

                // CH_ACCOUNT_NBR is bound here even though it sits near the top of the SET list,
                // because parameters are matched by name rather than by position in the SQL.
                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CH_ACCOUNT_NBR", mcsIrClrCustDto.ChAccountNbr);

                _daoImpl.PopulateIDbDataParameter(param[iparam++], "PHONE", mcsIrClrCustDto.Phone);

                _daoImpl.AddRange(cmd, param);


                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrCustDaoSql.updateMcsIrClrCustDto()-Data[" + AppUtil.InvokeMethods(mcsIrClrCustDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustDaoSql.updateMcsIrClrCustDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsIrClrCustDaoSql.updateMcsIrClrCustDto()");
        }

        /// <summary>
        /// Deletes every customer row with the given CH account number; a number that matches
        /// nothing deletes nothing and raises no error.
        /// </summary>
        public void deleteMcsIrClrCustDto(int chAccountNbr)
        {
            logger.debug("Entering McsIrClrCustDaoSql.deleteMcsIrClrCustDto()");

            Dictionary<string, object> input = new Dictionary<string, object>();
            input.Add("chAccountNbr", chAccountNbr);

            IDbConnection connection = null;
            IDbCommand cmd = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MCS_IR_CLR_CUST);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int iparam = 0;

                // One parameter for the single placeholder in SQL_DELETE_MCS_IR_CLR_CUST.
                _daoImpl.PopulateIDbDataParameter(param[iparam++], "CH_ACCOUNT_NBR", chAccountNbr);
                _daoImpl.AddRange(cmd, param);

                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrCustDaoSql.deleteMcsIrClrCustDto()-Data[" + SerializationUtil.GiveStringOfParas(input) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustDaoSql.deleteMcsIrClrCustDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsIrClrCustDaoSql.deleteMcsIrClrCustDto()");
        }

        /// <summary>
        /// Runs the paged upload search and returns one page of rows in a DataSet. An int filter of
        /// -1 and a blank string filter each mean that filter is left out; any other value,
        /// including 0, adds a condition. totalCount is passed by reference: the count query runs
        /// only when the caller passes -1, so later pages can pass back the total from the first
        /// call.
        /// </summary>
        public DataSet getCHUploadSearchtDS(int month,
                                            int year,
                                            string recordStatus,
                                            string errCode,
                                            string base_jur,
                                            int CHAccount,
                                            int CRSAccount,
                                            int tin,
                                            int usdotno,
                                            int currentindex,
                                            string sortExpression,
                                            SortDirection SortDirection,
                                            int count,
                                            ref int totalCount)
        {
            DataSet dataSet = new DataSet();

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDbDataAdapter dataAdapter = null;

            logger.debug("Entering  in McsIrClrCustDaoSql.getCHUploadSearchtDS()");
            // The direction is not appended to the ORDER BY text built here; it is handed to
            // givePaged with the sort expression.
            string sortDire = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            try
            {
                // The sort text is concatenated into the SQL rather than bound, so it is replaced
                // by the default unless it matches SORT_EXPRESSION_PATTERN.
                sortExpression = safeSortExpression(sortExpression);

                // Grouping on every selected column turns the many rows produced when several
                // uncorrected errors match one fee row into a single row.
                string orderBy = "GROUP BY CUST.BASE_JUR,CUST.CH_ACCOUNT_NBR,CUST.CRS_ACCOUNT_NBR,FEE.FL_NBR,FEE.FL_EXP_CCYY,FEE.FL_EXP_MM,FEE.SUP_NBR,FEE.SUP_EFF_DT,FEE.PAYMENT_DT ";

                string sQuery = SQL_GET_DATA_FOR_CH_UPLOAD_SEARCH;
                int pid = 0;
                // Counts the conditions added below so the parameter array can be sized exactly
                // before anything is bound.
                int noOfParametersToBePaassed = 0;
                dataAdapter = _daoImpl.CreateIDbDataAdapter();

                // First of two matching blocks: the tests here and in the binding section below
                // must use the same conditions in the same order, because pid fills the array by
                // position. For example, month 3, year -1 and base_jur "X" give a count of 2, with
                // MONTH in param[0] and BASE_JUR in param[1].
                if (month != -1)
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " month(FEE.PAYMENT_DT) = @MONTH ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                if (year != -1)
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " year(FEE.PAYMENT_DT) = @YEAR ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                // StringUtil.isNotBlank decides whether a string filter applies, so an empty or
                // blank status, error code or jurisdiction adds no condition.
                if (StringUtil.isNotBlank(recordStatus))
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " CUST.RECORD_STATUS = @RECORD_STATUS ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                // Compared against the left-joined error row; fee rows with no uncorrected error
                // have a null ERROR_IND and so drop out whenever an error code is given.
                if (StringUtil.isNotBlank(errCode))
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " ERR.ERROR_IND = @ERROR_IND ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                if (StringUtil.isNotBlank(base_jur))
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " CUST.BASE_JUR = @BASE_JUR ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                if (CRSAccount != -1)
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " CUST.CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                if (CHAccount != -1)
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " CUST.CH_ACCOUNT_NBR = @CH_ACCOUNT_NBR ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                // The placeholder is named TIN_IN, and the binding below must use the same name.
                if (tin != -1)
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " CUST.TIN = @TIN_IN ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                if (usdotno != -1)
                {
                    sQuery = ConcateSqlQueryUtil.concateSqlQuery(sQuery, " CUST.USDOT = @USDOT ");
                    noOfParametersToBePaassed = noOfParametersToBePaassed + 1;
                }

                // GROUP BY and ORDER BY go after all filters, so every condition has to be added
                // before this point.
                sQuery = sQuery + orderBy;
                // With no valid sort from the caller this yields "ORDER BY CUST.CRS_ACCOUNT_NBR".
                sQuery = sQuery + "ORDER BY " + sortExpression;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sQuery);
                // Sized to the number of conditions counted above; with no filters this is an
                // empty array.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, noOfParametersToBePaassed);

                // Binding pass that mirrors the conditions above; pid ends equal to
                // noOfParametersToBePaassed.
                if (month != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "MONTH", month);
                    pid++;
                }

                if (year != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "YEAR", year);
                    pid++;
                }

                if (StringUtil.isNotBlank(recordStatus))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "RECORD_STATUS", recordStatus);
                    pid++;
                }

                if (StringUtil.isNotBlank(errCode))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "ERROR_IND", errCode);
                    pid++;
                }

                if (StringUtil.isNotBlank(base_jur))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "BASE_JUR", base_jur);
                    pid++;
                }

                if (CRSAccount != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "CRS_ACCOUNT_NBR", CRSAccount);
                    pid++;
                }

                if (CHAccount != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "CH_ACCOUNT_NBR", CHAccount);
                    pid++;
                }

                if (tin != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "TIN_IN", tin);
                    pid++;
                }

                if (usdotno != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[pid], "USDOT", usdotno);
                    pid++;
                }

                // The same parameters and finished query are used for the count, so the total
                // reflects the applied filters.
                if (totalCount == -1)
                    totalCount = _daoImpl.givePagedCount(connection, param, sQuery);

                // givePaged builds the command for the page starting at currentindex with count
                // rows, from the same query, parameters, sort and total; Fill then runs it into
                // the DataSet.
                dataAdapter.SelectCommand = _daoImpl.givePaged(connection, param, sQuery, currentindex, count, sortExpression, sortDire, totalCount);
                dataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                // Every exception is logged and rethrown as a plain Exception wrapping the
                // original, not as DaoException.
                logger.fatal("Exception in  McsIrClrCustDaoSql.getCHUploadSearchtDS()           @ " + e.Message, e);
                throw new Exception("Exception @ McsIrClrCustDaoSql.getCHUploadSearchtDS() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting McsIrClrCustDaoSql.getCHUploadSearchtDS()");
            return dataSet;
        }

        /// <summary>
        /// Returns the caller's sort expression when it matches SORT_EXPRESSION_PATTERN, otherwise
        /// DEFAULT_SORT_EXPRESSION; a null or empty string also gets the default.
        /// </summary>
        private static string safeSortExpression(string sortExpression)
        {
            if (sortExpression != null && SORT_EXPRESSION_PATTERN.IsMatch(sortExpression))
                return sortExpression;
            return DEFAULT_SORT_EXPRESSION;
        }

        ///<summary>
        /// get the dataset for CustomerReport
        ///</summary>
        ///<returns>   
        /// DataSet     
        ///</returns>
        public DataSet getDatasetForCustomerReport()
        {
            // Takes no parameters and fills the DataSet with every row the fixed report query
            // returns, with no paging.
            logger.debug("Entering ClearFeeDao.getDatasetForCustomerReport()");

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDbDataAdapter dataAdapter = null;
            DataSet dataSet = new DataSet();
            string sQuery = SQL_GET_DATA_FOR_CUSTOMER_REPORT;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sQuery);
                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                // The adapter runs the command directly, so the result columns are the aliases
                // CRSAccountNo, TIN, USDOT and Comment.
                dataAdapter.SelectCommand = cmd;
                dataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown as a plain Exception wrapping the original.
                logger.fatal("Excepton ClearFeeDaoSql.getDatasetForCustomerReport() - Exception @ " + e);
                throw new Exception("Exception @ ClearFeeDaoSql.getDatasetForCustomerReport() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting ClearFeeDao.getDatasetForCustomerReport()");
            return dataSet;
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO; the caller must have called Read first,
        /// and null is returned only when the reader itself is null.
        /// </summary>
        private McsIrClrCustDto rsToDto(IDataReader dr)
        {
            McsIrClrCustDto mcsIrClrCustDto = null;
            // A null check on the reader, not on the row, so a reader with no current row is not
            // caught here.
            if (dr != null)
            {
                mcsIrClrCustDto = new McsIrClrCustDto();
                // Each value goes through an IDao helper chosen by column type: int for account
                // numbers, comment reference, TIN and USDOT, DateTime for the two timestamps,
                // string for the rest.
                mcsIrClrCustDto.ChAccountNbr = _daoImpl.getIntValue(dr, "CH_ACCOUNT_NBR");
                mcsIrClrCustDto.CommentRefId = _daoImpl.getIntValue(dr, "COMMENT_REF_ID");
                mcsIrClrCustDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIrClrCustDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsIrClrCustDto.CrsAccountNbr = _daoImpl.getIntValue(dr, "CRS_ACCOUNT_NBR");
                mcsIrClrCustDto.DbaName = _daoImpl.getStringValue(dr, "DBA_NAME");
                mcsIrClrCustDto.BaseJur = _daoImpl.getStringValue(dr, "BASE_JUR");
                mcsIrClrCustDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrClrCustDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrClrCustDto.LegalName = _daoImpl.getStringValue(dr, "LEGAL_NAME");
                mcsIrClrCustDto.MaAddrLine1 = _daoImpl.getStringValue(dr, "MA_ADDR_LINE1");
                mcsIrClrCustDto.MaAddrLine2 = _daoImpl.getStringValue(dr, "MA_ADDR_LINE2");
                mcsIrClrCustDto.MaCity = _daoImpl.getStringValue(dr, "MA_CITY");
                mcsIrClrCustDto.MaJur = _daoImpl.getStringValue(dr, "MA_JUR");
                mcsIrClrCustDto.MaZip = _daoImpl.getStringValue(dr, "MA_ZIP");
                mcsIrClrCustDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrClrCustDto.PhAddrLine1 = _daoImpl.getStringValue(dr, "PH_ADDR_LINE1");
                mcsIrClrCustDto.PhAddrLine2 = _daoImpl.getStringValue(dr, "PH_ADDR_LINE2");
                mcsIrClrCustDto.PhCity = _daoImpl.getStringValue(dr, "PH_CITY");
                mcsIrClrCustDto.PhCounty = _daoImpl.getStringValue(dr, "PH_COUNTY");
                mcsIrClrCustDto.PhJur = _daoImpl.getStringValue(dr, "PH_JUR");
                mcsIrClrCustDto.PhZip = _daoImpl.getStringValue(dr, "PH_ZIP");
                mcsIrClrCustDto.RecordStatus = _daoImpl.getStringValue(dr, "RECORD_STATUS");
                // TIN and USDOT are read as ints, matching the int tin and usdotno filters of the
                // upload search.
                mcsIrClrCustDto.Tin = _daoImpl.getIntValue(dr, "TIN");
                mcsIrClrCustDto.Usdot = _daoImpl.getIntValue(dr, "USDOT");
                mcsIrClrCustDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsIrClrCustDto.Phone = _daoImpl.getStringValue(dr, "PHONE");
            }
            return mcsIrClrCustDto;
        }
    }
}
