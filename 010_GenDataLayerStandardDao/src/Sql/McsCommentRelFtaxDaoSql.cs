/*
 * Maps rows of the MCS_COMMENT_REL_FTAX table, which ties a comment number to account, location,
 * return period, fuel and amendment values, to McsCommentRelFtaxDto objects through the IDao
 * helper passed to the constructor. Insert, get, update and delete each follow the same steps:
 * take a connection from that helper, bind named parameters into one of the SQL constants, run the
 * command, and close what they opened in a finally block. Calls share no connection or transaction
 * state. Failures in those four methods are logged with the input data and rethrown, wrapped with
 * the method name. The search method joins link rows to MCS_COMMENT, appends one condition for
 * each filled filter field, and returns CommentDtoVO rows, newest first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    //Data access for TABLE  MCS_COMMENT_REL_FTAX 

    public class McsCommentRelFtaxDaoSql : BasicDao, McsCommentRelFtaxDao
    {

        #region Constants		
        /// <summary>
        /// The column list and the value placeholders follow the same order, 17 of each.
        /// insertMcsCommentRelFtaxDto creates exactly 17 parameters, so adding or removing a column
        /// here means changing that count and the matching populate call together. SCHEMA_TRANS is
        /// joined in when the type is initialized, so the statement text is fixed from then on.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_REL_FTAX = @"INSERT INTO
                                                                      " + SCHEMA_TRANS + @".MCS_COMMENT_REL_FTAX
                                                                      (
                                                                        COMMENT_NBR,
                                                                        ACCOUNT_NBR,
                                                                        LOC_NBR,
                                                                        LOC_EXP_CCYY,LOC_EXP_MM,
                                                                        SUP_NBR,
                                                                        RETURN_YEAR,
                                                                        RETURN_QTR,
                                                                        FUEL_TYPE,
                                                                        AMENDMENT_NBR,
                                                                        COMMENT_TYPE,
                                                                        APPLICATION_TYPE,
                                                                        COMMENT_EXP_DT,
                                                                        WORKSTATION_ID,
                                                                        LAST_UPD_TS,
                                                                        LAST_UPD_USERID,
                                                                        OFFICE_ID
                                                                      )
                                                                      VALUES
                                                                      (
                                                                        @COMMENT_NBR,@ACCOUNT_NBR,@LOC_NBR,@LOC_EXP_CCYY,@LOC_EXP_MM,@SUP_NBR,@RETURN_YEAR,@RETURN_QTR,@FUEL_TYPE,@AMENDMENT_NBR,@COMMENT_TYPE,@APPLICATION_TYPE,@COMMENT_EXP_DT,@WORKSTATION_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID
                                                                      )";


        /// <summary>
        /// Selects every column of the link row with the given COMMENT_NBR. rsToDto reads columns
        /// by name, so the column order that the asterisk returns does not matter.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_REL_FTAX = @"Select * from " + SCHEMA_TRANS + @".MCS_COMMENT_REL_FTAX
            where COMMENT_NBR =@COMMENT_NBR";


        /// <summary>
        /// Sets all 16 non-key columns from the DTO and uses COMMENT_NBR only in the WHERE clause,
        /// so this statement cannot change the key itself.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_REL_FTAX = @"UPDATE  " + SCHEMA_TRANS + @".MCS_COMMENT_REL_FTAX SET
                                                                   ACCOUNT_NBR      =@ACCOUNT_NBR
                                                                , LOC_NBR           =@LOC_NBR
                                                                , LOC_EXP_CCYY      =@LOC_EXP_CCYY
                                                                , LOC_EXP_MM      =@LOC_EXP_MM
                                                                , SUP_NBR          =@SUP_NBR
                                                                , RETURN_YEAR      =@RETURN_YEAR
                                                                , RETURN_QTR       =@RETURN_QTR
                                                                , FUEL_TYPE        =@FUEL_TYPE
                                                                , AMENDMENT_NBR    =@AMENDMENT_NBR
                                                                , COMMENT_TYPE     =@COMMENT_TYPE
                                                                , APPLICATION_TYPE =@APPLICATION_TYPE
                                                                , COMMENT_EXP_DT   =@COMMENT_EXP_DT
                                                                , WORKSTATION_ID   =@WORKSTATION_ID
                                                                , LAST_UPD_TS      =@LAST_UPD_TS
                                                                , LAST_UPD_USERID  =@LAST_UPD_USERID
                                                                , OFFICE_ID        =@OFFICE_ID
                                                                WHERE
                                                                  COMMENT_NBR        =@COMMENT_NBR";


        /// <summary>
        /// Removes only link rows. The MCS_COMMENT row that the search query joins to is not
        /// touched by this statement.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_REL_FTAX = @"Delete from " + SCHEMA_TRANS + @".MCS_COMMENT_REL_FTAX
            where COMMENT_NBR =@COMMENT_NBR";


        /// <summary>
        /// Joins comments to their link rows and keeps only comments whose LOG_DEL is 'N'. There is
        /// no WHERE clause: getCommentDtosForFtax appends its filters as further AND terms of this
        /// ON condition, which for an inner join selects the same rows a WHERE would.
        /// P.COMMENT_TYPE is selected beside C.* so each result row carries the link row's comment
        /// type.
        /// </summary>
        private static string SQL_GET_COMMON_COMMENT_LIST = @"SELECT  C.*,P.COMMENT_TYPE FROM " + SCHEMA_TRANS + @".MCS_COMMENT C INNER JOIN
        " + SCHEMA_TRANS + @".MCS_COMMENT_REL_FTAX P ON C.COMMENT_NBR = P.COMMENT_NBR AND C.LOG_DEL = 'N' ";





        #endregion Constants



        #region Constructors
        /// <summary>
        /// Public Constructor 
        /// </summary>
        public McsCommentRelFtaxDaoSql(IDao daoImpl)
        {
            // _daoImpl, logger and _isInitialized are not declared in this class, so they come
            // from BasicDao. Every method below uses _daoImpl for connections, commands,
            // parameters and typed column reads, so it must not be null. Otherwise the first
            // helper call in each method throws.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsCommentRelFtaxDaoSql));
            _isInitialized = true;
        }

        #endregion Constructors

        #region Methods


        /// <summary>
        /// This method will insert the row into table MCS_COMMENT_REL_FTAX
        /// </summary>
        /// <param name="mcsCommentRelFtaxDto">Object of type McsCommentRelFtaxDto</param>
        public void insertMcsCommentRelFtaxDto(McsCommentRelFtaxDto mcsCommentRelFtaxDto)
        {
            // Entry and exit are logged at debug level. The exit line is skipped when an exception
            // leaves the method, because the catch block rethrows before reaching it.
            logger.debug("Entering McsCommentRelFtaxDaoSql.insertMcsCommentRelFtaxDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                // Each call takes its own connection, and the finally block closes it whether or
                // not the insert succeeds. This method does not group several inserts into one
                // transaction.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_COMMENT_REL_FTAX);
                // Allocates 17 parameters, one per placeholder. Each populate call below fills the
                // next slot through parameterIndex++, so slot order follows the column order of
                // the INSERT, and every slot is given its placeholder's name.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 17);
                int parameterIndex = 0;

                ///Insert The IDbDataParameter
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_NBR", mcsCommentRelFtaxDto.CommentNbr);
                // Values are taken from the DTO as they are, with no defaulting or range checks in
                // this method. Zero, empty or default dates are written as given.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", mcsCommentRelFtaxDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_NBR", mcsCommentRelFtaxDto.LocNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_EXP_CCYY", mcsCommentRelFtaxDto.LocExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_EXP_MM", mcsCommentRelFtaxDto.LocExpMM);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", mcsCommentRelFtaxDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "RETURN_YEAR", mcsCommentRelFtaxDto.ReturnYear);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "RETURN_QTR", mcsCommentRelFtaxDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FUEL_TYPE", mcsCommentRelFtaxDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "AMENDMENT_NBR", mcsCommentRelFtaxDto.AmendNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_TYPE", mcsCommentRelFtaxDto.CommentType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "APPLICATION_TYPE", mcsCommentRelFtaxDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_EXP_DT", mcsCommentRelFtaxDto.CommentExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID", mcsCommentRelFtaxDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS", mcsCommentRelFtaxDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID", mcsCommentRelFtaxDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID", mcsCommentRelFtaxDto.OfficeId);
                // The parameter array is attached only after every slot is filled, and the
                // statement runs once. Its affected-row count is not used.
                _daoImpl.AddRange(cmd, parameters); cmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                // Serializes the whole DTO with SerializationUtil.InvokeMethods so the failing
                // values show in the log. The new exception keeps the original as InnerException
                // and puts the method name before its message.
                logger.fatal("Exception in McsCommentRelFtaxDaoSql.insertMcsCommentRelFtaxDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentRelFtaxDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsCommentRelFtaxDaoSql.insertMcsCommentRelFtaxDto():" + ex.Message, ex);
            }
            finally { if (cmd != null) cmd.Dispose(); if (conn != null) conn.Close(); }
            logger.debug("Exiting McsCommentRelFtaxDaoSql.insertMcsCommentRelFtaxDto()");
        }

        /// <summary>
        /// This method will  return Dto MCS_COMMENT_REL_FTAX object based on PK
        /// </summary>
        /// <returns>McsCommentRelFtaxDto</returns>
        /// <param name="commentNbr">Table Key</param>
        public McsCommentRelFtaxDto getMcsCommentRelFtaxDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelFtaxDaoSql.getMcsCommentRelFtaxDto()");
            Dictionary<string, object> parameterMap = new Dictionary<string, object>();
            // parameterMap is built only for the failure log below. The query binds commentNbr
            // through the command parameter, not through this map.
            parameterMap.Add("commentNbr", commentNbr);
            McsCommentRelFtaxDto mcsCommentRelFtaxDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_COMMENT_REL_FTAX);
                // One parameter for the single @COMMENT_NBR placeholder.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int parameterIndex = 0;

                //Insert The IDbDataParameter
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_NBR", commentNbr);
                _daoImpl.AddRange(cmd, parameters);
                reader = cmd.ExecuteReader();
                // Only the first row is read. When nothing matches, mcsCommentRelFtaxDto stays
                // null and is returned as null, so callers must check for null before using the
                // result.
                if (reader.Read())
                {
                    mcsCommentRelFtaxDto = this.rsToDto(reader);
                }
            }
            catch (Exception ex)
            {
                // The failure log shows the requested key from parameterMap. The rethrow wraps the
                // original exception the same way the insert does.
                logger.fatal("Exception in McsCommentRelFtaxDaoSql.getMcsCommentRelFtaxDto()-Data[" + SerializationUtil.GiveStringOfParas(parameterMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsCommentRelFtaxDaoSql.getMcsCommentRelFtaxDto():" + ex.Message, ex);
            }
            finally { if (cmd != null) cmd.Dispose(); if (reader != null) reader.Close(); if (conn != null) conn.Close(); }
            logger.debug("Exiting McsCommentRelFtaxDaoSql.getMcsCommentRelFtaxDto()");
            // By this point the finally block has closed the reader and connection. The returned
            // DTO holds copied values and no link to the database.
            return mcsCommentRelFtaxDto;
        }




        /// <summary>
        /// This method will update the row into table MCS_COMMENT_REL_FTAX
        /// </summary>
        /// <param name="mcsCommentRelFtaxDto">Object of type McsCommentRelFtaxDto</param>
        public void updateMcsCommentRelFtaxDto(McsCommentRelFtaxDto mcsCommentRelFtaxDto)
        {
            logger.debug("Entering McsCommentRelFtaxDaoSql.updateMcsCommentRelFtaxDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                // Same connection-per-call pattern as the insert: a fresh connection each time,
                // closed in finally.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_COMMENT_REL_FTAX);
                // 17 parameters again: the 16 SET columns plus COMMENT_NBR in the WHERE clause.
                // COMMENT_NBR fills slot 0 although its placeholder comes last in the statement
                // text. Each slot is given its placeholder's name.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 17);
                int parameterIndex = 0;

                ///Insert The IDbDataParameter
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_NBR", mcsCommentRelFtaxDto.CommentNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", mcsCommentRelFtaxDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_NBR", mcsCommentRelFtaxDto.LocNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_EXP_CCYY", mcsCommentRelFtaxDto.LocExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_EXP_MM", mcsCommentRelFtaxDto.LocExpMM);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", mcsCommentRelFtaxDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "RETURN_YEAR", mcsCommentRelFtaxDto.ReturnYear);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "RETURN_QTR", mcsCommentRelFtaxDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FUEL_TYPE", mcsCommentRelFtaxDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "AMENDMENT_NBR", mcsCommentRelFtaxDto.AmendNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_TYPE", mcsCommentRelFtaxDto.CommentType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "APPLICATION_TYPE", mcsCommentRelFtaxDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_EXP_DT", mcsCommentRelFtaxDto.CommentExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID", mcsCommentRelFtaxDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS", mcsCommentRelFtaxDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID", mcsCommentRelFtaxDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID", mcsCommentRelFtaxDto.OfficeId);
                _daoImpl.AddRange(cmd, parameters);
                // The affected-row count is not used, so a comment number with no link row
                // completes without error.
                cmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                // Logs the full DTO and wraps the exception with this method's name, as the insert
                // does.
                logger.fatal("Exception in McsCommentRelFtaxDaoSql.updateMcsCommentRelFtaxDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentRelFtaxDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsCommentRelFtaxDaoSql.updateMcsCommentRelFtaxDto():" + ex.Message, ex);
            }
            finally { if (cmd != null) cmd.Dispose(); if (conn != null) conn.Close(); }
            logger.debug("Exiting McsCommentRelFtaxDaoSql.updateMcsCommentRelFtaxDto()");
        }


        /// <summary>
        /// This method will DELETE Dto MCS_COMMENT_REL_FTAX from the table based on PK
        /// </summary>
        /// <param name="commentNbr">Table Key</param>
        public void deleteMcsCommentRelFtaxDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelFtaxDaoSql.deleteMcsCommentRelFtaxDto()");
            Dictionary<string, object> parameterMap = new Dictionary<string, object>();
            // parameterMap is used only to print the key in the failure log.
            parameterMap.Add("commentNbr", commentNbr);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_COMMENT_REL_FTAX);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int parameterIndex = 0;

                //Insert The IDbDataParameter
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_NBR", commentNbr);
                _daoImpl.AddRange(cmd, parameters);
                // Deletes every row with this COMMENT_NBR. A number with no row deletes nothing
                // and raises no error in this code.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelFtaxDaoSql.deleteMcsCommentRelFtaxDto()-Data[" + SerializationUtil.GiveStringOfParas(parameterMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsCommentRelFtaxDaoSql.deleteMcsCommentRelFtaxDto():" + ex.Message, ex);
            }
            finally { if (cmd != null) cmd.Dispose(); if (conn != null) conn.Close(); }
            logger.debug("Exiting McsCommentRelFtaxDaoSql.deleteMcsCommentRelFtaxDto()");

        }






        /// <summary>
        /// This method will return Dto MCS_COMMENT_REL_FTAX object from the IDataReader passed
        /// </summary>
        /// <param name="dr">IDataReader</param>
        /// <returns>McsCommentRelFtaxDto</returns>
        private McsCommentRelFtaxDto rsToDto(IDataReader dr)
        {
            // Works on the reader's current row, so the caller must already have called Read and
            // got true. A null reader returns null rather than throwing.
            McsCommentRelFtaxDto mcsCommentRelFtaxDto = null;
            if (dr != null)
            {
                mcsCommentRelFtaxDto = new McsCommentRelFtaxDto();
                // Each column is read by name, and the _daoImpl getter chosen for it (int, string
                // or DateTime) must suit the DTO property it fills. How a NULL column value is
                // turned into a property value is decided by those getters, not here.
                mcsCommentRelFtaxDto.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                mcsCommentRelFtaxDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsCommentRelFtaxDto.LocNbr = _daoImpl.getIntValue(dr, "LOC_NBR");
                mcsCommentRelFtaxDto.LocExpCcyy = _daoImpl.getIntValue(dr, "LOC_EXP_CCYY");
                mcsCommentRelFtaxDto.LocExpMM = _daoImpl.getIntValue(dr, "LOC_EXP_MM");
                mcsCommentRelFtaxDto.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                mcsCommentRelFtaxDto.ReturnYear = _daoImpl.getIntValue(dr, "RETURN_YEAR");
                mcsCommentRelFtaxDto.ReturnQtr = _daoImpl.getIntValue(dr, "RETURN_QTR");
                mcsCommentRelFtaxDto.FuelType = _daoImpl.getStringValue(dr, "FUEL_TYPE");
                mcsCommentRelFtaxDto.AmendNbr = _daoImpl.getIntValue(dr, "AMENDMENT_NBR");
                mcsCommentRelFtaxDto.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                mcsCommentRelFtaxDto.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                mcsCommentRelFtaxDto.CommentExpDt = _daoImpl.getDateTimeValue(dr, "COMMENT_EXP_DT");
                mcsCommentRelFtaxDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsCommentRelFtaxDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsCommentRelFtaxDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsCommentRelFtaxDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");

            }
            return mcsCommentRelFtaxDto;
        }

        /// <summary>
        /// This method will return List of CommentDtoVO objects matching the filled fields of the Dto passed
        /// </summary>
        /// <param name="mcsCommentRelFtaxDto">Filter values</param>
        /// <returns>List of Dto</returns>
        public List<CommentDtoVO> getCommentDtosForFtax(McsCommentRelFtaxDto mcsCommentRelFtaxDto)
        {

            // The list starts empty and is returned even when no row matches, so callers get an
            // empty list, never null.
            List<CommentDtoVO> commentList = new List<CommentDtoVO>();
            CommentDtoVO commentDtoVO = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                // parameterCount counts the conditions appended in this first pass and later sizes
                // the parameter array. The second pass below must test the same fields, with the
                // same conditions, in the same order, or slots and placeholders fall out of step.
                int parameterCount = 0;

                String sqlGetCommonCommentList = SQL_GET_COMMON_COMMENT_LIST;

                // A numeric filter counts as filled only when it is greater than zero, so zero or
                // a negative value leaves that column unfiltered. Example: AccountNbr 1234 and
                // LocNbr 0 add only " AND P.ACCOUNT_NBR=@ACCOUNT_NBR" and raise parameterCount to
                // 1.
                if (mcsCommentRelFtaxDto.CommentNbr > 0)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.COMMENT_NBR=@COMMENT_NBR";
                    parameterCount++;
                }

                if (mcsCommentRelFtaxDto.AccountNbr > 0)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                    parameterCount++;

                }

                if (mcsCommentRelFtaxDto.LocNbr > 0)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.LOC_NBR=@LOC_NBR";
                    parameterCount++;
                }

                if (mcsCommentRelFtaxDto.LocExpCcyy > 0)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.LOC_EXP_CCYY=@LOC_EXP_CCYY";
                    parameterCount++;
                }

                if (mcsCommentRelFtaxDto.LocExpMM > 0)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.LOC_EXP_MM=@LOC_EXP_MM";
                    parameterCount++;
                }

                if (mcsCommentRelFtaxDto.SupNbr > 0)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.SUP_NBR=@SUP_NBR ";
                    parameterCount++;

                }

                if (mcsCommentRelFtaxDto.ReturnYear > 0)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.RETURN_YEAR =@RETURN_YEAR";
                    parameterCount++;

                }
                if (mcsCommentRelFtaxDto.ReturnQtr > 0)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.RETURN_QTR=@RETURN_QTR";
                    parameterCount++;

                }
                // FuelType is compared with the empty string without trimming, unlike CommentType
                // and ApplicationType below. A value made only of spaces still adds the filter,
                // and so does a null FuelType, since null differs from "".
                if (mcsCommentRelFtaxDto.FuelType != "")
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.FUEL_TYPE=@FUEL_TYPE";
                    parameterCount++;

                }

                // AmendNbr uses -1 as its no-filter value instead of 0, so amendment number 0 is a
                // real filter. AmendNbr 0 adds " AND P.AMENDMENT_NBR=@AMENDMENT_NBR" and a
                // parameter; AmendNbr -1 adds nothing.
                if (mcsCommentRelFtaxDto.AmendNbr > -1)
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.AMENDMENT_NBR=@AMENDMENT_NBR";
                    parameterCount++;

                }

                // The blank test trims the value, but the parameter below binds CommentType
                // untrimmed. Trim is called on the value directly, so a null CommentType throws,
                // and the catch block rethrows that exception.
                if (mcsCommentRelFtaxDto.CommentType.Trim() != "")
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    parameterCount++;

                }

                // Same trimmed blank test as CommentType. A null ApplicationType likewise throws
                // before any query runs.
                if (mcsCommentRelFtaxDto.ApplicationType.Trim() != "")
                {
                    sqlGetCommonCommentList = sqlGetCommonCommentList + " AND P.APPLICATION_TYPE=@APPLICATION_TYPE";
                    parameterCount++;

                }

                // Rows come newest first by LAST_UPD_TS. This order also decides the temp row
                // index each row receives below.
                sqlGetCommonCommentList = sqlGetCommonCommentList + " ORDER BY LAST_UPD_TS DESC";

                // The connection is opened only after the SQL text is fully built.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlGetCommonCommentList);
                // Sized from the first pass. With no filled filters, parameterCount is 0 and the
                // query keeps only the join and the LOG_DEL check, returning every comment with
                // LOG_DEL 'N' that has a link row.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, parameterCount);
                int parameterIndex = 0;
                // Mirrors the first pass, so each parameterIndex++ lands in the slot reserved for
                // that filter. Example: CommentNbr 0, AccountNbr 1234, SupNbr 7, AmendNbr -1 and
                // blank strings give parameterCount 2, with ACCOUNT_NBR in slot 0 and SUP_NBR in
                // slot 1.
                if (mcsCommentRelFtaxDto.CommentNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_NBR", mcsCommentRelFtaxDto.CommentNbr);//Insert The IDbDataParameter
                }

                if (mcsCommentRelFtaxDto.AccountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", mcsCommentRelFtaxDto.AccountNbr);
                }

                if (mcsCommentRelFtaxDto.LocNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_NBR", mcsCommentRelFtaxDto.LocNbr);
                }

                if (mcsCommentRelFtaxDto.LocExpCcyy > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_EXP_CCYY", mcsCommentRelFtaxDto.LocExpCcyy);
                }

                if (mcsCommentRelFtaxDto.LocExpMM > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LOC_EXP_MM", mcsCommentRelFtaxDto.LocExpMM);
                }
                if (mcsCommentRelFtaxDto.SupNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", mcsCommentRelFtaxDto.SupNbr);
                }

                if (mcsCommentRelFtaxDto.ReturnYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "RETURN_YEAR", mcsCommentRelFtaxDto.ReturnYear);
                }
                if (mcsCommentRelFtaxDto.ReturnQtr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "RETURN_QTR", mcsCommentRelFtaxDto.ReturnQtr);
                }
                if (mcsCommentRelFtaxDto.FuelType != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FUEL_TYPE", mcsCommentRelFtaxDto.FuelType);
                }

                if (mcsCommentRelFtaxDto.AmendNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "AMENDMENT_NBR", mcsCommentRelFtaxDto.AmendNbr);
                }

                if (mcsCommentRelFtaxDto.CommentType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COMMENT_TYPE", mcsCommentRelFtaxDto.CommentType);
                }

                if (mcsCommentRelFtaxDto.ApplicationType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "APPLICATION_TYPE", mcsCommentRelFtaxDto.ApplicationType);
                }


                _daoImpl.AddRange(cmd, parameters);
                reader = cmd.ExecuteReader();
                // Numbers the rows from 0 in the order they are read, which is newest first.
                int index = 0;

                while (reader.Read())
                {
                    if (reader != null)
                    {
                        commentDtoVO = new CommentDtoVO();
                        // Every value is read by column name from the joined row of MCS_COMMENT
                        // columns plus the link row's COMMENT_TYPE.
                        commentDtoVO.setCommentNbr(_daoImpl.getIntValue(reader, "COMMENT_NBR"));
                        commentDtoVO.setCommentTxt(_daoImpl.getStringValue(reader, "COMMENT_TXT"));
                        commentDtoVO.setApplicationType(_daoImpl.getStringValue(reader, "APPLICATION_TYPE"));
                        commentDtoVO.setDelAllowed(_daoImpl.getStringValue(reader, "DEL_ALLOWED"));
                        commentDtoVO.setLogDel(_daoImpl.getStringValue(reader, "LOG_DEL"));
                        commentDtoVO.setAccessLevel(_daoImpl.getStringValue(reader, "ACCESS_LEVEL"));
                        commentDtoVO.setWorkstationId(_daoImpl.getStringValue(reader, "WORKSTATION_ID"));
                        commentDtoVO.setCommentType(_daoImpl.getStringValue(reader, "COMMENT_TYPE"));
                        commentDtoVO.setApplicationType(_daoImpl.getStringValue(reader, "APPLICATION_TYPE"));
                        commentDtoVO.setLastUpdTs(_daoImpl.getDateTimeValue(reader, "LAST_UPD_TS"));
                        commentDtoVO.setLastUpdUserid(_daoImpl.getStringValue(reader, "LAST_UPD_USERID"));
                        commentDtoVO.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                        // Records the row's position within this result, not a database value. The
                        // first row read gets 0, the next gets 1, and so on.
                        commentDtoVO.setTempRowIndex(index++);

                        commentList.Add(commentDtoVO);
                    }
                }

            }
            catch (Exception ex)
            {
                // Unlike the other public methods, this one neither logs a failure nor adds its
                // method name. The caught exception object is thrown again unchanged.
                throw ex;
            }
            finally { if (cmd != null) cmd.Dispose(); if (reader != null) reader.Close(); if (conn != null) conn.Close(); }
            // Reached only after the finally block has closed the reader, command and connection.
            // The list holds one CommentDtoVO per matching row, in LAST_UPD_TS descending order.
            return commentList;
        }

        #endregion
    }

}
