/*
 * Moves rows of the MCS_COMMENT_REL_CPARS table in the OOSCHEMA_TRANS schema to and from
 * CommentRelCparsDto objects. It can insert, fetch, update and delete by COMMENT_NBR, and it can
 * list an account's rows with optional extra filters. Each method gets its own connection from the
 * injected IDao, builds a command from one of the static SQL strings, fills a parameter array
 * sized to the number of placeholders, and executes it. In finally it disposes the command and
 * closes the connection. Rows are turned into DTOs only by rsToDto. The single-row methods log
 * failures at fatal level with their input and rethrow them wrapped in DaoException, while the
 * list method rethrows without logging.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.OO;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Holds no state of its own between calls, so every method relies only on the inherited
    /// _daoImpl and logger that the constructor sets.
    /// </summary>
    public class CommentRelCparsDaoSql : BasicDao, CommentRelCparsDao
    {
        /// <summary>
        /// Lists fifteen columns and fifteen named placeholders in matching order, and
        /// insertMcsCommentRelCparsDto creates exactly 15 parameters. Adding or removing a column
        /// means changing the column list, the values list and that count together.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_REL_CPARS = "INSERT INTO " + OOSCHEMA_TRANS + ".MCS_COMMENT_REL_CPARS\r\n" +
            "            (ACCOUNT_NBR,\r\n" +
            "             APPLICATION_TYPE,\r\n" +
            "             COMMENT_EXP_DT,\r\n" +
            "             COMMENT_NBR,\r\n" +
            "             COMMENT_TYPE,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             PERMIT_CCYY,\r\n" +
            "             PERMIT_CD,\r\n" +
            "             PERMIT_NBR,\r\n" +
            "             SEQ_NBR,\r\n" +
            "             SUP_NBR,\r\n" +
            "             VEH_ID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             PERMIT_MM)\r\n" +
            "            values\r\n" +
            "            (@ACCOUNT_NBR,@APPLICATION_TYPE,@COMMENT_EXP_DT,@COMMENT_NBR,@COMMENT_TYPE,@LAST_UPD_TS,@LAST_UPD_USERID,@PERMIT_CCYY,@PERMIT_CD,@PERMIT_NBR,@SEQ_NBR,@SUP_NBR,@VEH_ID,@OFFICE_ID,@PERMIT_MM)";

        /// <summary>
        /// Selecting all columns is enough because rsToDto reads each column by name, so the column
        /// order in the table does not affect the mapping.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_REL_CPARS = "SELECT * FROM " + OOSCHEMA_TRANS + ".MCS_COMMENT_REL_CPARS\r\n" +
            "            where COMMENT_NBR =@COMMENT_NBR";

        /// <summary>
        /// Sets thirteen columns and filters on COMMENT_NBR, which makes fourteen placeholders to
        /// match the 14 parameters created in updateMcsCommentRelCparsDto. COMMENT_NBR and
        /// OFFICE_ID are not in the SET list, so an update never changes them.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_REL_CPARS = "UPDATE " + OOSCHEMA_TRANS + ".MCS_COMMENT_REL_CPARS\r\n" +
            "            set ACCOUNT_NBR =@ACCOUNT_NBR,\r\n" +
            "                APPLICATION_TYPE =@APPLICATION_TYPE,\r\n" +
            "                COMMENT_EXP_DT =@COMMENT_EXP_DT,\r\n" +
            "                COMMENT_TYPE =@COMMENT_TYPE,\r\n" +
            "                LAST_UPD_TS =@LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n" +
            "                PERMIT_CCYY =@PERMIT_CCYY,\r\n" +
            "                PERMIT_CD =@PERMIT_CD,\r\n" +
            "                PERMIT_NBR =@PERMIT_NBR,\r\n" +
            "                SEQ_NBR =@SEQ_NBR,\r\n" +
            "                SUP_NBR =@SUP_NBR,\r\n" +
            "                VEH_ID =@VEH_ID,\r\n" +
            "                PERMIT_MM =@PERMIT_MM\r\n" +
            "                where COMMENT_NBR =@COMMENT_NBR\r\n";

        /// <summary>
        /// Removes every row carrying the given COMMENT_NBR. If no row matches, the statement
        /// simply affects nothing.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_REL_CPARS = "Delete from " + OOSCHEMA_TRANS + ".MCS_COMMENT_REL_CPARS\r\n" +
            "            where COMMENT_NBR =@COMMENT_NBR";

        /// <summary>
        /// This is the base query for getCommentRelCparsList, which appends " AND ..." clauses to
        /// it. The string ends without whitespace, which is why each appended clause begins with a
        /// space.
        /// </summary>
        public static string GET_SQL_COMMENT_CPARS = "SELECT P.* FROM " + OOSCHEMA_TRANS + ".MCS_COMMENT_REL_CPARS P WHERE P.ACCOUNT_NBR=@ACCOUNT_NBR";

        // Constructor
        public CommentRelCparsDaoSql(IDao daoImpl)
        {
            // These three fields are not declared in this class, so they come from BasicDao. The
            // constructor must set them before any business method runs, because every method
            // dereferences _daoImpl and logger.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CommentRelCparsDaoSql));
            _isInitialized = true;
        }

        // Business methods
        public void insertMcsCommentRelCparsDto(CommentRelCparsDto mcsCommentRelCparsDto)
        {
            logger.debug("Entering McsCommentRelCparsDaoSql.insertMcsCommentRelCparsDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;

            try
            {
                // Each call opens a fresh connection, which the finally block closes whether the
                // insert succeeds or throws.
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_COMMENT_REL_CPARS);
                // The counter walks this array from index 0 to 14, one slot per
                // PopulateIDbDataParameter call below. A count that differs from the number of
                // calls would either leave a slot unfilled or index past the end of the array.
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(dbCmd, 15);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "ACCOUNT_NBR", mcsCommentRelCparsDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "APPLICATION_TYPE", mcsCommentRelCparsDto.getApplicationType());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "COMMENT_EXP_DT", mcsCommentRelCparsDto.getCommentExpDt());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "COMMENT_NBR", mcsCommentRelCparsDto.getCommentNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "COMMENT_TYPE", mcsCommentRelCparsDto.getCommentType());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "LAST_UPD_TS", mcsCommentRelCparsDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "LAST_UPD_USERID", mcsCommentRelCparsDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_CCYY", mcsCommentRelCparsDto.getPermitCcyy());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_CD", mcsCommentRelCparsDto.getPermitCd());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_NBR", mcsCommentRelCparsDto.getPermitNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "SEQ_NBR", mcsCommentRelCparsDto.getSeqNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "SUP_NBR", mcsCommentRelCparsDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "VEH_ID", mcsCommentRelCparsDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "OFFICE_ID", mcsCommentRelCparsDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_MM", mcsCommentRelCparsDto.PermitMm);
                _daoImpl.AddRange(dbCmd, dataParams);
                // The affected-row count is ignored, so the caller learns of failure only through
                // an exception.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                // The DTO's values are serialized into the log entry, and the original exception
                // is kept as the inner exception of the DaoException. Callers therefore see one
                // exception type whatever the provider threw.
                logger.fatal("Exception in McsCommentRelCparsDaoSql.insertMcsCommentRelCparsDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentRelCparsDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentRelCparsDaoSql.insertMcsCommentRelCparsDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover failures that happen before the command or connection was
                // created, such as getDatabaseConnection throwing.
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsCommentRelCparsDaoSql.insertMcsCommentRelCparsDto()");
        }


        /// <summary>
        /// Returns the first row whose COMMENT_NBR matches, or null when none does. Any further
        /// matching rows are never read.
        /// </summary>
        public CommentRelCparsDto getMcsCommentRelCparsDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelCparsDaoSql.getMcsCommentRelCparsDto()");

            // This dictionary is built only so the catch block can log the input value. It plays
            // no part in the query.
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("commentNbr", commentNbr);

            CommentRelCparsDto mcsCommentRelCparsDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_COMMENT_REL_CPARS);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "COMMENT_NBR", commentNbr);
                _daoImpl.AddRange(dbCmd, dataParams);
                rs = dbCmd.ExecuteReader();
                // Read is called once, so only the first row is mapped. When the result is empty
                // the method falls through with the DTO still null.
                if (rs.Read())
                {
                    mcsCommentRelCparsDto = this.rsToDto(rs);
                }

            }

            catch (System.Exception e)
            {
                logger.fatal("Exception in McsCommentRelCparsDaoSql.getMcsCommentRelCparsDto()-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentRelCparsDaoSql.getMcsCommentRelCparsDto():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                // By the time the reader is closed here, rsToDto has already copied the row into
                // the DTO, so the returned object does not depend on the reader or connection.
                if (rs != null)
                    rs.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsCommentRelCparsDaoSql.getMcsCommentRelCparsDto()");

            return mcsCommentRelCparsDto;
        }

        /// <summary>
        /// Finds the row through the DTO's comment number and overwrites the other columns named in
        /// the SQL. If no row has that number, nothing is changed and no error is raised.
        /// </summary>
        public void updateMcsCommentRelCparsDto(CommentRelCparsDto mcsCommentRelCparsDto)
        {
            logger.debug("Entering McsCommentRelCparsDaoSql.updateMcsCommentRelCparsDto()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_COMMENT_REL_CPARS);
                // Fourteen parameters match the UPDATE's placeholders. The DTO's OfficeId is not
                // bound because the statement never references OFFICE_ID.
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(dbCmd, 14);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "ACCOUNT_NBR", mcsCommentRelCparsDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "APPLICATION_TYPE", mcsCommentRelCparsDto.getApplicationType());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "COMMENT_EXP_DT", mcsCommentRelCparsDto.getCommentExpDt());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "COMMENT_TYPE", mcsCommentRelCparsDto.getCommentType());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "LAST_UPD_TS", mcsCommentRelCparsDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "LAST_UPD_USERID", mcsCommentRelCparsDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_CCYY", mcsCommentRelCparsDto.getPermitCcyy());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_CD", mcsCommentRelCparsDto.getPermitCd());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_NBR", mcsCommentRelCparsDto.getPermitNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "SEQ_NBR", mcsCommentRelCparsDto.getSeqNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "SUP_NBR", mcsCommentRelCparsDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "VEH_ID", mcsCommentRelCparsDto.getVehId());
                // COMMENT_NBR is bound here but is used only in the WHERE clause, so this value
                // selects the row rather than writing to it.
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "COMMENT_NBR", mcsCommentRelCparsDto.getCommentNbr());
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_MM", mcsCommentRelCparsDto.PermitMm);
                _daoImpl.AddRange(dbCmd, dataParams);
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in McsCommentRelCparsDaoSql.updateMcsCommentRelCparsDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentRelCparsDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentRelCparsDaoSql.updateMcsCommentRelCparsDto():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }


            logger.debug("Exiting McsCommentRelCparsDaoSql.updateMcsCommentRelCparsDto()");
        }


        /// <summary>
        /// Deletes by comment number, with the same connection handling and DaoException wrapping
        /// as the other single-row methods.
        /// </summary>
        public void deleteMcsCommentRelCparsDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelCparsDaoSql.deleteMcsCommentRelCparsDto()");

            // As in the fetch method, this dictionary exists only to put the input value into the
            // failure log.
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("commentNbr", commentNbr);
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_COMMENT_REL_CPARS);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "COMMENT_NBR", commentNbr);
                _daoImpl.AddRange(dbCmd, dataParams);
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in McsCommentRelCparsDaoSql.deleteMcsCommentRelCparsDto()-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]:" + e.Message);
                throw new DaoException("Exception in McsCommentRelCparsDaoSql.deleteMcsCommentRelCparsDto():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }


            logger.debug("Exiting McsCommentRelCparsDaoSql.deleteMcsCommentRelCparsDto()");
        }

        //Implements CommentRelCparsDao methods

        public List<CommentRelCparsDto> getCommentRelCparsList(int accountNbr, int permitYear, int seqNbr, int supNbr,
            string permitNbr, string permitCD, int vehId, short permitMm)
        {
            // Builds a query for one account and narrows it with each filter argument that is not
            // at its "unused" value. The unused value is 0 for permitYear, seqNbr, vehId and
            // permitMm, -1 for supNbr (so a supNbr of 0 is a real filter), "" for permitNbr, and
            // null or blank for permitCD. Returns an empty list when nothing matches.
            List<CommentRelCparsDto> commentCParsList = new List<CommentRelCparsDto>();
            CommentRelCparsDto commentCParsDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;
            try
            {
                // cnt starts at 1 for the mandatory ACCOUNT_NBR parameter and rises by one for
                // each clause appended below. For example, accountNbr 5, seqNbr 3, vehId 7, supNbr
                // -1 and every other filter unused gives the SEQ_NBR and VEH_ID clauses and cnt 3.
                // That sizes the array for ACCOUNT_NBR, SEQ_NBR and VEH_ID.
                int cnt = 1;
                string strSQL = GET_SQL_COMMENT_CPARS;

                // Build the filters here
                if (permitYear != 0)
                {
                    strSQL += " AND P.PERMIT_CCYY=@PERMIT_CCYY";
                    cnt++;
                }
                if (seqNbr != 0)
                {
                    strSQL += " AND P.SEQ_NBR=@SEQ_NBR";
                    cnt++;
                }
                if (supNbr != -1)
                {
                    strSQL += " AND P.SUP_NBR=@SUP_NBR";
                    cnt++;
                }
                // Only the exact empty string skips this filter. A null or all-space permitNbr
                // passes the test, adds the clause and is bound as the comparison value.
                if (permitNbr != "")
                {
                    strSQL += " AND P.PERMIT_NBR=@PERMIT_NBR";
                    cnt++;
                }
                // The trim is used only for the blank test. The untrimmed permitCD is what gets
                // bound below.
                if (permitCD != null && permitCD.Trim() != "")
                {
                    strSQL += " AND P.PERMIT_CD=@PERMIT_CD";
                    cnt++;
                }
                if (vehId != 0)
                {
                    strSQL += " AND P.VEH_ID=@VEH_ID";
                    cnt++;
                }

                if (permitMm != 0)
                {
                    strSQL += " AND P.PERMIT_MM =@PERMIT_MM";
                    cnt++;
                }

                // The connection is opened only after the SQL text is complete, so building the
                // filters never holds a connection.
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, strSQL);
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(dbCmd, cnt);
                int counter = 0;
                // ACCOUNT_NBR always takes slot 0, which is the slot that cnt's starting value of
                // 1 reserves.
                _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "ACCOUNT_NBR", accountNbr);
                // Each condition from here on must repeat the matching condition above exactly. If
                // the two sets differ, counter and cnt disagree, and a parameter either lacks a
                // slot or a slot is left unfilled.
                if (permitYear != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_CCYY", permitYear);
                }
                if (seqNbr != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "SEQ_NBR", seqNbr);
                }
                if (supNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "SUP_NBR", supNbr);
                }
                if (permitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_NBR", permitNbr);
                }
                if (permitCD != null && permitCD.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_CD", permitCD);
                }
                if (vehId != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "VEH_ID", vehId);
                }
                if (permitMm != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[counter++], "PERMIT_MM", permitMm);
                }
                _daoImpl.AddRange(dbCmd, dataParams);
                rs = dbCmd.ExecuteReader();
                // Each row the reader yields becomes a new DTO, added to the list in the order the
                // database returns rows. The query has no ORDER BY, so that order is not fixed.
                while (rs.Read())
                {
                    if (rs != null)
                    {
                        commentCParsDto = this.rsToDto(rs);
                        commentCParsList.Add(commentCParsDto);
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            return commentCParsList;
        }

        // Helper functions

        private CommentRelCparsDto rsToDto(IDataReader dr)
        {

            // Maps whatever row the reader is currently on, so the caller must already have called
            // Read and got true. It returns null only when the reader itself is null. Each column
            // is read through a typed getter on _daoImpl. OFFICE_ID is not read, so the returned
            // DTO's OfficeId is never set here.
            CommentRelCparsDto mcsCommentRelCparsDto = null;

            if (dr != null)
            {
                mcsCommentRelCparsDto = new CommentRelCparsDto();
                mcsCommentRelCparsDto.setAccountNbr(_daoImpl.getIntValue(dr, "ACCOUNT_NBR"));
                mcsCommentRelCparsDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                mcsCommentRelCparsDto.setCommentExpDt(_daoImpl.getDateTimeValue(dr, "COMMENT_EXP_DT"));
                mcsCommentRelCparsDto.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                mcsCommentRelCparsDto.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                mcsCommentRelCparsDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsCommentRelCparsDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                mcsCommentRelCparsDto.setPermitCcyy(_daoImpl.getIntValue(dr, "PERMIT_CCYY"));
                mcsCommentRelCparsDto.setPermitCd(_daoImpl.getStringValue(dr, "PERMIT_CD"));
                mcsCommentRelCparsDto.setPermitNbr(_daoImpl.getStringValue(dr, "PERMIT_NBR"));
                mcsCommentRelCparsDto.setSeqNbr(_daoImpl.getIntValue(dr, "SEQ_NBR"));
                mcsCommentRelCparsDto.setSupNbr(_daoImpl.getIntValue(dr, "SUP_NBR"));
                mcsCommentRelCparsDto.setVehId(_daoImpl.getIntValue(dr, "VEH_ID"));
                // PermitMm is read as a short, the same type as the permitMm filter argument of
                // getCommentRelCparsList.
                mcsCommentRelCparsDto.PermitMm = _daoImpl.getShortValue(dr, "PERMIT_MM");
            }

            return mcsCommentRelCparsDto;
        }
    }
}
