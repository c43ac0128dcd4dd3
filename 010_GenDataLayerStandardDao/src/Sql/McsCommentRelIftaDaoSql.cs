/*
 * Reads and writes rows of the MCS_COMMENT_REL_IFTA table keyed by COMMENT_NBR (insert, single-row
 * read, full update, delete), and runs a filtered search that joins those rows to MCS_COMMENT.
 * Every method follows the same path: it gets a connection from the injected IDao, builds a
 * command from SQL text, creates a parameter array of a set size, fills the slots by name in
 * order, attaches them with AddRange and executes. A finally block then disposes the command and
 * closes the reader and connection. The four row methods log the input at fatal level on failure
 * and rethrow the error wrapped in a new Exception, while the search method rethrows without
 * logging. The constructor must run first because every method dereferences _daoImpl and logger.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;


namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Keeps no per-call state beyond the injected IDao and logger, so each call opens and closes
    /// its own connection and calls do not share a reader or command.
    /// </summary>
    public class McsCommentRelIftaDaoSql : BasicDao, McsCommentRelIftaDao
    {

        /// <summary>
        /// Stores the IDao that supplies connections, commands, parameters and typed column reads
        /// to every method. It also creates the logger and sets _isInitialized; none of these
        /// fields is declared in this class. Nothing checks daoImpl for null here, so a null would
        /// only surface as an exception inside the first method called.
        /// </summary>
        public McsCommentRelIftaDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsCommentRelIftaDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Lists sixteen columns and sixteen @-placeholders in the same order, with SCHEMA_TRANS
        /// (not declared in this class) placed in front of the table name. The \r\n breaks and
        /// spaces only format the text. COMMENT_NBR is supplied by the caller rather than produced
        /// by this statement. A new column has to be added to both lists, to the population calls
        /// in insertMcsCommentRelIftaDto, and to the array size passed there.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_REL_IFTA = "INSERT INTO\r\n" +
                                                                      "                                                                      " + SCHEMA_TRANS + ".MCS_COMMENT_REL_IFTA\r\n" +
                                                                      "                                                                      (\r\n" +
                                                                      "                                                                        COMMENT_NBR,\r\n" +
                                                                      "                                                                        ACCOUNT_NBR,\r\n" +
                                                                      "                                                                        FL_NBR,\r\n" +
                                                                      "                                                                        FL_EXP_CCYY,\r\n" +
                                                                      "                                                                        SUP_NBR,\r\n" +
                                                                      "                                                                        RETURN_YEAR,\r\n" +
                                                                      "                                                                        RETURN_QTR,\r\n" +
                                                                      "                                                                        FUEL_TYPE,\r\n" +
                                                                      "                                                                        AMENDMENT_NBR,\r\n" +
                                                                      "                                                                        COMMENT_TYPE,\r\n" +
                                                                      "                                                                        APPLICATION_TYPE,\r\n" +
                                                                      "                                                                        COMMENT_EXP_DT,\r\n" +
                                                                      "                                                                        WORKSTATION_ID,\r\n" +
                                                                      "                                                                        LAST_UPD_TS,\r\n" +
                                                                      "                                                                        LAST_UPD_USERID,\r\n" +
                                                                      "                                                                        OFFICE_ID\r\n" +
                                                                      "                                                                      )\r\n" +
                                                                      "                                                                      VALUES\r\n" +
                                                                      "                                                                      (\r\n" +
                                                                      "                                                                        @COMMENT_NBR,@ACCOUNT_NBR,@FL_NBR,@FL_EXP_CCYY,@SUP_NBR,@RETURN_YEAR,@RETURN_QTR,@FUEL_TYPE,@AMENDMENT_NBR,@COMMENT_TYPE,@APPLICATION_TYPE,@COMMENT_EXP_DT,@WORKSTATION_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID\r\n" +
                                                                      "                                                                      )";

        /// <summary>
        /// Inserts one row built from every field of the DTO. The affected-row count from
        /// ExecuteNonQuery is discarded, so the caller only learns of failure through an exception.
        /// </summary>
        public void insertMcsCommentRelIftaDto(McsCommentRelIftaDto mcsCommentRelIftaDto)
        {
            logger.debug("Entering McsCommentRelIftaDaoSql.insertMcsCommentRelIftaDto()");
            IDbConnection conn = null;
            IDbCommand comm = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_COMMENT_REL_IFTA);
                // The size 16 must equal the number of PopulateIDbDataParameter calls below. With
                // fewer slots, paras[count++] would run past the end of the array; with more, a
                // slot would reach AddRange without ever being populated.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 16);
                // count is a running index: each call uses its current value and then increments
                // it, so the lines below fill slots 0 to 15 in order, with COMMENT_NBR in paras[0]
                // and OFFICE_ID in paras[15].
                var count = 0;
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COMMENT_NBR", mcsCommentRelIftaDto.CommentNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "ACCOUNT_NBR", mcsCommentRelIftaDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FL_NBR", mcsCommentRelIftaDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FL_EXP_CCYY", mcsCommentRelIftaDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "SUP_NBR", mcsCommentRelIftaDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RETURN_YEAR", mcsCommentRelIftaDto.ReturnYear);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RETURN_QTR", mcsCommentRelIftaDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FUEL_TYPE", mcsCommentRelIftaDto.FuelType);
                // The DTO property is AmendNbr while the column is AMENDMENT_NBR, and
                // WorkStationId below feeds WORKSTATION_ID. The mapping is written out by hand, so
                // a rename on either side must be matched here.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "AMENDMENT_NBR", mcsCommentRelIftaDto.AmendNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COMMENT_TYPE", mcsCommentRelIftaDto.CommentType);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "APPLICATION_TYPE", mcsCommentRelIftaDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COMMENT_EXP_DT", mcsCommentRelIftaDto.CommentExpDt);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "WORKSTATION_ID", mcsCommentRelIftaDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_TS", mcsCommentRelIftaDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_USERID", mcsCommentRelIftaDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "OFFICE_ID", mcsCommentRelIftaDto.OfficeId);

                // Parameters are attached only after every slot is filled, and the statement runs
                // once on the connection opened above.
                _daoImpl.AddRange(comm, paras);
                comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the whole DTO, rendered by SerializationUtil.InvokeMethods, with the error
                // text. It then throws a plain Exception carrying the method name and the original
                // error as InnerException, so callers catch Exception rather than the provider's
                // exception type.
                logger.fatal("Exception in McsCommentRelIftaDaoSql.insertMcsCommentRelIftaDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentRelIftaDto) + "]:" + e.Message);
                throw new Exception("Exception in McsCommentRelIftaDaoSql.insertMcsCommentRelIftaDto():" + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure. The null checks cover a failure that happens
                // before the connection or command was created. The command is disposed before the
                // connection is closed.
                if (comm != null) { comm.Dispose(); }
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsCommentRelIftaDaoSql.insertMcsCommentRelIftaDto()");
        }

        /// <summary>
        /// Selects every column of rows whose COMMENT_NBR matches. rsToDto reads columns by name,
        /// so the table's column order does not matter.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_REL_IFTA = "Select * from " + SCHEMA_TRANS + ".MCS_COMMENT_REL_IFTA\r\n" +
                                  "            where COMMENT_NBR =@COMMENT_NBR";

        /// <summary>
        /// Returns the first matching row mapped to a DTO, or null when no row matches. Only one
        /// Read is done, so further rows with the same COMMENT_NBR are ignored.
        /// </summary>
        public McsCommentRelIftaDto getMcsCommentRelIftaDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelIftaDaoSql.getMcsCommentRelIftaDto()");
            // This dictionary is used only to render the argument into the log message if the
            // query fails.
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("commentNbr", commentNbr);
            McsCommentRelIftaDto returnValue = null;
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader dr = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_COMMENT_REL_IFTA);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 1);
                var count = 0;
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COMMENT_NBR", commentNbr);

                _daoImpl.AddRange(comm, paras);
                dr = comm.ExecuteReader();
                // A false Read leaves returnValue null, which is how a missing key reaches the
                // caller instead of an exception.
                if (dr.Read())
                {
                    returnValue = rsToDto(dr);
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentRelIftaDaoSql.getMcsCommentRelIftaDto()-Data[" + SerializationUtil.GiveStringOfParas(args) + "]:" + e.Message);
                throw new Exception("Exception in McsCommentRelIftaDaoSql.getMcsCommentRelIftaDto():" + e.Message, e);
            }
            finally
            {
                // Disposes the command, then closes the reader and the connection. The reader is
                // mapped to a DTO before this point, so nothing reads from it after cleanup.
                if (comm != null) { comm.Dispose(); }
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsCommentRelIftaDaoSql.getMcsCommentRelIftaDto()");
            return returnValue;
        }

        /// <summary>
        /// Overwrites all fifteen non-key columns of the rows whose COMMENT_NBR matches. A key with
        /// no row changes nothing, and this method reports no error for it.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_REL_IFTA = "UPDATE  " + SCHEMA_TRANS + ".MCS_COMMENT_REL_IFTA SET\r\n" +
                                                                   "                                                                   ACCOUNT_NBR      =@ACCOUNT_NBR\r\n" +
                                                                   "                                                                , FL_NBR           =@FL_NBR\r\n" +
                                                                   "                                                                , FL_EXP_CCYY      =@FL_EXP_CCYY\r\n" +
                                                                   "                                                                , SUP_NBR          =@SUP_NBR\r\n" +
                                                                   "                                                                , RETURN_YEAR      =@RETURN_YEAR\r\n" +
                                                                   "                                                                , RETURN_QTR       =@RETURN_QTR\r\n" +
                                                                   "                                                                , FUEL_TYPE        =@FUEL_TYPE\r\n" +
                                                                   "                                                                , AMENDMENT_NBR    =@AMENDMENT_NBR\r\n" +
                                                                   "                                                                , COMMENT_TYPE     =@COMMENT_TYPE\r\n" +
                                                                   "                                                                , APPLICATION_TYPE =@APPLICATION_TYPE\r\n" +
                                                                   "                                                                , COMMENT_EXP_DT   =@COMMENT_EXP_DT\r\n" +
                                                                   "                                                                , WORKSTATION_ID   =@WORKSTATION_ID\r\n" +
                                                                   "                                                                , LAST_UPD_TS      =@LAST_UPD_TS\r\n" +
                                                                   "                                                                , LAST_UPD_USERID  =@LAST_UPD_USERID\r\n" +
                                                                   "                                                                , OFFICE_ID        =@OFFICE_ID\r\n" +
                                                                   "                                                                WHERE\r\n" +
                                                                   "                                                                  COMMENT_NBR        =@COMMENT_NBR";

        /// <summary>
        /// Replaces the whole row with the DTO's values, so any field left at its default in the
        /// DTO is written as that default. Zero affected rows is not detected.
        /// </summary>
        public void updateMcsCommentRelIftaDto(McsCommentRelIftaDto mcsCommentRelIftaDto)
        {
            logger.debug("Entering McsCommentRelIftaDaoSql.updateMcsCommentRelIftaDto()");
            IDbConnection conn = null;
            IDbCommand comm = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_COMMENT_REL_IFTA);
                // The sixteen slots match the sixteen placeholders in the UPDATE text: fifteen in
                // SET plus COMMENT_NBR in WHERE.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 16);
                var count = 0;
                // Slots are filled in the same field order as the insert, with COMMENT_NBR first,
                // even though its placeholder comes last in the UPDATE text. Each slot carries its
                // name, so the slot order here does not follow the placeholder order.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COMMENT_NBR", mcsCommentRelIftaDto.CommentNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "ACCOUNT_NBR", mcsCommentRelIftaDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FL_NBR", mcsCommentRelIftaDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FL_EXP_CCYY", mcsCommentRelIftaDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "SUP_NBR", mcsCommentRelIftaDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RETURN_YEAR", mcsCommentRelIftaDto.ReturnYear);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RETURN_QTR", mcsCommentRelIftaDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FUEL_TYPE", mcsCommentRelIftaDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "AMENDMENT_NBR", mcsCommentRelIftaDto.AmendNbr);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COMMENT_TYPE", mcsCommentRelIftaDto.CommentType);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "APPLICATION_TYPE", mcsCommentRelIftaDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COMMENT_EXP_DT", mcsCommentRelIftaDto.CommentExpDt);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "WORKSTATION_ID", mcsCommentRelIftaDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_TS", mcsCommentRelIftaDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_USERID", mcsCommentRelIftaDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "OFFICE_ID", mcsCommentRelIftaDto.OfficeId);

                _daoImpl.AddRange(comm, paras);
                comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Same failure handling as the insert: the DTO is logged at fatal level and the
                // error is rethrown wrapped, with the original as InnerException.
                logger.fatal("Exception in McsCommentRelIftaDaoSql.updateMcsCommentRelIftaDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentRelIftaDto) + "]:" + e.Message);
                throw new Exception("Exception in McsCommentRelIftaDaoSql.updateMcsCommentRelIftaDto():" + e.Message, e);
            }
            finally
            {
                if (comm != null) { comm.Dispose(); }
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsCommentRelIftaDaoSql.updateMcsCommentRelIftaDto()");
        }

        /// <summary>
        /// Removes every row whose COMMENT_NBR matches. Only this relation table is touched;
        /// MCS_COMMENT is not changed here.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_REL_IFTA = "Delete from " + SCHEMA_TRANS + ".MCS_COMMENT_REL_IFTA\r\n" +
                                  "            where COMMENT_NBR =@COMMENT_NBR";

        /// <summary>
        /// A commentNbr with no matching row runs without error, and the affected-row count is not
        /// returned.
        /// </summary>
        public void deleteMcsCommentRelIftaDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelIftaDaoSql.deleteMcsCommentRelIftaDto()");
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("commentNbr", commentNbr);
            IDbConnection conn = null;
            IDbCommand comm = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_COMMENT_REL_IFTA);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 1);
                var count = 0;
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COMMENT_NBR", commentNbr);

                _daoImpl.AddRange(comm, paras);
                comm.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentRelIftaDaoSql.deleteMcsCommentRelIftaDto()-Data[" + SerializationUtil.GiveStringOfParas(args) + "]:" + e.Message);
                throw new Exception("Exception in McsCommentRelIftaDaoSql.deleteMcsCommentRelIftaDto():" + e.Message, e);
            }
            finally
            {
                if (comm != null) { comm.Dispose(); }
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsCommentRelIftaDaoSql.deleteMcsCommentRelIftaDto()");
        }

        /// <summary>
        /// Maps the reader's current row into a new DTO using the typed getters of the IDao:
        /// integer columns through getIntValue, text through getStringValue, and the two timestamps
        /// through getDateTimeValue. The caller must already have called Read and got true. A null
        /// reader gives a null DTO. How a database NULL becomes a value is decided by those
        /// getters, not here.
        /// </summary>
        private McsCommentRelIftaDto rsToDto(IDataReader dr)
        {

            McsCommentRelIftaDto returnValue = null;
            if (dr != null)
            {
                returnValue = new McsCommentRelIftaDto();
                returnValue.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                returnValue.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                returnValue.FlNbr = _daoImpl.getIntValue(dr, "FL_NBR");
                returnValue.FlExpCcyy = _daoImpl.getIntValue(dr, "FL_EXP_CCYY");
                returnValue.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                returnValue.ReturnYear = _daoImpl.getIntValue(dr, "RETURN_YEAR");
                returnValue.ReturnQtr = _daoImpl.getIntValue(dr, "RETURN_QTR");
                returnValue.FuelType = _daoImpl.getStringValue(dr, "FUEL_TYPE");
                returnValue.AmendNbr = _daoImpl.getIntValue(dr, "AMENDMENT_NBR");
                returnValue.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                returnValue.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                returnValue.CommentExpDt = _daoImpl.getDateTimeValue(dr, "COMMENT_EXP_DT");
                returnValue.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                returnValue.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                returnValue.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                returnValue.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return returnValue;
        }

        /// <summary>
        /// Joins MCS_COMMENT rows whose LOG_DEL is 'N' to their relation rows by COMMENT_NBR, and
        /// returns all comment columns plus the relation's COMMENT_TYPE. The text ends inside the
        /// ON condition, so every filter appended later with AND joins that condition. For an inner
        /// join this limits the rows the same way a WHERE clause would.
        /// </summary>
        private static string SQL_GET_COMMON_COMMENT_LIST = "SELECT  C.*,P.COMMENT_TYPE FROM " + SCHEMA_TRANS + ".MCS_COMMENT C INNER JOIN\r\n" +
            "        " + SCHEMA_TRANS + ".MCS_COMMENT_REL_IFTA P ON C.COMMENT_NBR = P.COMMENT_NBR AND C.LOG_DEL = 'N' ";
        /// <summary>
        /// Uses the DTO as a search template: each field holding a usable value adds one AND filter
        /// and one parameter. The result is a new list, empty when nothing matches, never null,
        /// ordered newest first.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForIfta(McsCommentRelIftaDto mcsCommentRelIftaDto)
        {

            List<CommentDtoVO> commentList = new List<CommentDtoVO>();
            CommentDtoVO commentDto = null;
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader dr = null;
            try
            {
                // parasCount counts the filters added so the parameter array built later has
                // exactly one slot per placeholder in finalQuery.
                int parasCount = 0;
                string finalQuery = "";
                finalQuery = SQL_GET_COMMON_COMMENT_LIST;
                // Numeric filters such as this one apply only when the value is above 0. A zero or
                // negative CommentNbr, AccountNbr, FlNbr, FlExpCcyy, ReturnYear or ReturnQtr means
                // no filter on that column.
                if (mcsCommentRelIftaDto.CommentNbr > 0)
                {
                    finalQuery += " AND P.COMMENT_NBR=@COMMENT_NBR";
                    parasCount++;
                }

                if (mcsCommentRelIftaDto.AccountNbr > 0)
                {
                    finalQuery += " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                    parasCount++;
                }

                if (mcsCommentRelIftaDto.FlNbr > 0)
                {
                    finalQuery += " AND P.FL_NBR=@FL_NBR";
                    parasCount++;
                }
                if (mcsCommentRelIftaDto.FlExpCcyy > 0)
                {
                    finalQuery += " AND P.FL_EXP_CCYY=@FL_EXP_CCYY";
                    parasCount++;
                }
                // SupNbr and AmendNbr use > -1 instead, so 0 is a real filter value and only -1 or
                // lower skips them. For example, SupNbr = 0 appends SUP_NBR=@SUP_NBR and raises
                // parasCount by one.
                if (mcsCommentRelIftaDto.SupNbr > -1)
                {
                    finalQuery += " AND P.SUP_NBR=@SUP_NBR ";
                    parasCount++;
                }
                if (mcsCommentRelIftaDto.ReturnYear > 0)
                {
                    finalQuery += " AND P.RETURN_YEAR =@RETURN_YEAR";
                    parasCount++;
                }
                if (mcsCommentRelIftaDto.ReturnQtr > 0)
                {
                    finalQuery += " AND P.RETURN_QTR=@RETURN_QTR";
                    parasCount++;
                }
                // FuelType is compared to "" without trimming, so a value made of spaces still
                // adds a filter. CommentType and ApplicationType are trimmed first, so whitespace
                // in those means no filter. Calling Trim requires both of those fields to be
                // non-null.
                if (mcsCommentRelIftaDto.FuelType != "")
                {
                    finalQuery += " AND P.FUEL_TYPE=@FUEL_TYPE";
                    parasCount++;
                }
                if (mcsCommentRelIftaDto.AmendNbr > -1)
                {
                    finalQuery += " AND P.AMENDMENT_NBR=@AMENDMENT_NBR";
                    parasCount++;
                }
                if (mcsCommentRelIftaDto.CommentType.Trim() != "")
                {
                    finalQuery += " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    parasCount++;
                }
                if (mcsCommentRelIftaDto.ApplicationType.Trim() != "")
                {
                    finalQuery += " AND P.APPLICATION_TYPE=@APPLICATION_TYPE";
                    parasCount++;
                }
                // Results are sorted by LAST_UPD_TS descending, so the newest comments come first
                // and receive the lowest row index below.
                finalQuery += " ORDER BY LAST_UPD_TS DESC";

                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, finalQuery);
                // Example: AccountNbr = 123, SupNbr = -1, AmendNbr = -1, every other number 0 and
                // every string empty. The query then gets only " AND P.ACCOUNT_NBR=@ACCOUNT_NBR",
                // parasCount is 1, and a one-slot array is created here.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, parasCount);

                // This second pass must test the same conditions in the same order as the first.
                // If the two drift apart, paras[parasIndex++] either runs past the array or leaves
                // a slot empty. Example: CommentNbr = 5 and SupNbr = 0, with the rest unset, gives
                // paras[0] = COMMENT_NBR and paras[1] = SUP_NBR.
                int parasIndex = 0;
                if (mcsCommentRelIftaDto.CommentNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "COMMENT_NBR", mcsCommentRelIftaDto.CommentNbr);
                }
                if (mcsCommentRelIftaDto.AccountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "ACCOUNT_NBR", mcsCommentRelIftaDto.AccountNbr);
                }
                if (mcsCommentRelIftaDto.FlNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "FL_NBR", mcsCommentRelIftaDto.FlNbr);
                }
                if (mcsCommentRelIftaDto.FlExpCcyy > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "FL_EXP_CCYY", mcsCommentRelIftaDto.FlExpCcyy);
                }
                if (mcsCommentRelIftaDto.SupNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "SUP_NBR", mcsCommentRelIftaDto.SupNbr);
                }
                if (mcsCommentRelIftaDto.ReturnYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "RETURN_YEAR", mcsCommentRelIftaDto.ReturnYear);
                }
                if (mcsCommentRelIftaDto.ReturnQtr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "RETURN_QTR", mcsCommentRelIftaDto.ReturnQtr);
                }
                if (mcsCommentRelIftaDto.FuelType != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "FUEL_TYPE", mcsCommentRelIftaDto.FuelType);
                }
                if (mcsCommentRelIftaDto.AmendNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "AMENDMENT_NBR", mcsCommentRelIftaDto.AmendNbr);
                }
                if (mcsCommentRelIftaDto.CommentType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "COMMENT_TYPE", mcsCommentRelIftaDto.CommentType);
                }
                if (mcsCommentRelIftaDto.ApplicationType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasIndex++], "APPLICATION_TYPE", mcsCommentRelIftaDto.ApplicationType);
                }
                _daoImpl.AddRange(comm, paras);
                dr = comm.ExecuteReader();
                // count gives each returned comment its zero-based position in the sorted result
                // through setTempRowIndex, so the newest row gets index 0.
                int count = 0;
                while (dr.Read())
                {
                    if (dr != null)
                    {
                        commentDto = new CommentDtoVO();
                        // Columns come from C.* and the joined P.COMMENT_TYPE and are read by
                        // name. COMMENT_TYPE therefore reflects the relation row, while the other
                        // fields reflect the MCS_COMMENT row.
                        commentDto.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                        commentDto.setCommentTxt(_daoImpl.getStringValue(dr, "COMMENT_TXT"));
                        commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                        commentDto.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                        commentDto.setLogDel(_daoImpl.getStringValue(dr, "LOG_DEL"));
                        commentDto.setAccessLevel(_daoImpl.getStringValue(dr, "ACCESS_LEVEL"));
                        commentDto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));
                        commentDto.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                        commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                        commentDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                        commentDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                        // OfficeId is assigned through a property while the other fields use
                        // setter methods. Both end up on the same CommentDtoVO instance added
                        // below.
                        commentDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                        commentDto.setTempRowIndex(count++);
                        commentList.Add(commentDto);
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this one rethrows the caught exception as it is, with
                // no fatal log and no wrapping, so callers receive the provider's own exception
                // type.
                throw e;
            }
            finally
            {
                // The cleanup order and null checks match getMcsCommentRelIftaDto. The list filled
                // so far is returned only when no exception occurred.
                if (comm != null) { comm.Dispose(); }
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            return commentList;

        }
    }
}
