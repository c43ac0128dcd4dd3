/*
 * Reads, updates and deletes rows of the supplement table through the shared _daoImpl helper,
 * which supplies connections, builds commands and typed parameters, and reads typed column values
 * from a reader. Each method follows the same sequence: it records its inputs for logging, opens a
 * connection, creates a command from a SQL constant (searchSupplements assembles its SQL text at
 * run time instead), creates and fills a parameter array, attaches it with AddRange, and then
 * executes. Most readers map each row with rsToDto. getSupplementDtoFor and
 * searchPreviousSupplements set selected DTO fields themselves, so their results carry fewer
 * fields. The methods shown assign no fields, so they keep no state between calls and can be
 * called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for rows of MCS_IR_SUP, keyed by account, fleet, expiry year, expiry month and
    /// supplement number. Every method opens its own connection and closes it in finally. Failures
    /// are logged with the input values and rethrown as a new Exception that keeps the original as
    /// the inner exception.
    /// </summary>
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {










        /// <summary>
        /// Unlike the other single-row readers, this returns a new DTO even when no row matches,
        /// never null. Only the key fields, the type, the status and the session number are filled.
        /// </summary>
        public SupplementDto getSupplementDtoFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr)
        {
            logger.debug("Entering SupplementDao.getSupplementDtoFor()");
            SupplementDto supplementDto = new SupplementDto();
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand cs = null;
            // The dictionary is used only to build the log line in the catch block. Its keys are
            // this method's parameter names, not the SQL parameter names.
            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("account_Nbr", account_Nbr);
            logData.Add("fleet_Nbr", fleet_Nbr);
            logData.Add("fleet_Exp_CcYy", fleet_Exp_CcYy);
            logData.Add("fleet_Exp_Mm", fleet_Exp_Mm);
            logData.Add("supp_Nbr", supp_Nbr);
            try
            {
                // The connection is opened inside the try, so a failure to connect is also logged
                // and wrapped. conn then stays null, and finally skips closing it.
                conn = _daoImpl.getDatabaseConnection();
                cs = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPPLEMENT_TBL);
                // The array length must equal the number of Populate calls that follow, so index 4
                // is the last slot. A mismatch would leave a slot unfilled or go past the end of
                // the array.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 5);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_CCYY_IN", fleet_Exp_CcYy);
                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "FL_EXP_MM_IN", fleet_Exp_Mm);
                _daoImpl.PopulateIDbDataParameter(sqlParams[4], "SUP_NBR_IN", supp_Nbr);
                // AddRange must come after every Populate call and before ExecuteReader, because
                // the command runs with whatever parameters are attached when it executes.
                _daoImpl.AddRange(cs, sqlParams);
                // The reader depends on the command's connection, so all reading has to finish
                // inside the try, before finally closes that connection.
                rs = cs.ExecuteReader();

                // When nothing matches, the DTO stays in its default state, so callers cannot tell
                // "not found" from the returned object alone.
                if (rs.Read())
                {
                    // Only the current row is mapped. If the key matched more than one row, the
                    // rest are never read.
                    supplementDto.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    supplementDto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    supplementDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    supplementDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    supplementDto.setSuppNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));

                    // Any handling of database NULLs is left to the _daoImpl getters. This method
                    // makes no null checks of its own.
                    supplementDto.setSuppTypeInd(_daoImpl.getStringValue(rs, "SUP_TYPE_IND"));
                    supplementDto.setSuppStateInd(_daoImpl.getStringValue(rs, "SUP_STAT_IND"));
                    supplementDto.setSessionNbr(_daoImpl.getIntValue(rs, "SESSION_NBR"));

                }
            }
            catch (Exception e)
            {
                // The log line holds the serialized input values and the whole exception (e, not
                // only e.Message), so the stack trace appears in the log as well.
                logger.fatal("Exception occured at SupplementDaoSql.getSupplementDtoFor()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(logData) + "] @ " + e);
                // Callers see only the plain Exception type. The provider's original exception and
                // its details are reached through InnerException.
                throw new Exception("Exception @ SupplementDaoSql.getSupplementDtoFor() @ " + e.Message, e);
            }
            finally
            {
                // finally runs after both a normal return and the rethrow in catch. Each object is
                // null-checked because an earlier step may have thrown before that variable was
                // assigned.
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
            }
            logger.debug("Exiting SupplementDao.getSupplementDtoFor()");
            return supplementDto;
        }

        /// <summary>
        /// Returns the supplement with the highest SUP_NBR for the key, or null when there is none.
        /// Only the first row of the descending result is read.
        /// </summary>
        public SupplementDto getNextYearRenewalSupplement(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMm)
        {
            logger.debug("entering SupplementDaoSql.getNextYearRenewalSupplement()");
            // The variable starts as null and is replaced only when the reader yields a row. That
            // is how the null result for "no match" arises.
            SupplementDto supplementDto = null;
            IDbConnection conn = null;
            IDbCommand cs = null;
            IDataReader rs = null;

            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("accountNbr", accountNbr);
            logData.Add("fleetNo", fleetNo);
            logData.Add("fleetExpCcyy", fleetExpCcyy);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Only the four fleet key parts are bound. No supplement number is passed, because
                // the supplement is chosen from among all rows of that key.
                cs = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_FOR_NEXT_YEAR);
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 4);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_CCYY_IN", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.AddRange(cs, sqlParams);
                rs = cs.ExecuteReader();
                if (rs.Read())
                {
                    // rsToDto maps the row the reader is currently positioned on, so it may be
                    // called only after Read has returned true.
                    supplementDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.getNextYearRenewalSupplement() -Data[" + SerializationUtil.GiveStringOfParas(logData) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.getNextYearRenewalSupplement() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
            }

            // Appending a null DTO to a string adds nothing, so this log line is safe to build
            // when no row was found.
            logger.debug("exiting SupplementDaoSql.getNextYearRenewalSupplement()" + supplementDto);
            return supplementDto;
        }

        /// <summary>
        /// Returns every supplement for the account, fleet and expiry, and an empty array when none
        /// match. The parameters bind by name, so their order here does not have to follow the
        /// order in the SQL.
        /// </summary>
        public SupplementDto[] getSearchTreeSupplements(int acctNbr, short ccyy, short mm, short fltNbr)
        {
            logger.debug("entering SupplementDaoSql.getSearchTreeSupplements()");
            // The untyped ArrayList collects the rows and is turned into a typed array only at the
            // end.
            ArrayList supplementDtoList = new ArrayList();
            // Declared outside the loop so that the exit log can show the last DTO read. It stays
            // null when the query returned no rows.
            SupplementDto supplementDto = null;
            IDbConnection conn = null;
            IDbCommand cs = null;
            IDataReader rs = null;

            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("acctNbr", acctNbr);
            logData.Add("ccyy", ccyy);
            logData.Add("mm", mm);
            logData.Add("fltNbr", fltNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cs = _daoImpl.CreateIDbCommand(conn, SQL_GET_SEARCHTREE_SUPP);
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 4);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR_IN", acctNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_EXP_CCYY_IN", ccyy);
                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_MM_IN", mm);
                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "FL_NBR_IN", fltNbr);
                _daoImpl.AddRange(cs, sqlParams);
                rs = cs.ExecuteReader();

                // One DTO is added per row, in the order the reader returns the rows. No sorting
                // is done here.
                while (rs.Read())
                {
                    supplementDto = rsToDto(rs);
                    supplementDtoList.Add(supplementDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.getSearchTreeSupplements() -Data[" + SerializationUtil.GiveStringOfParas(logData) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.getSearchTreeSupplements() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
            }

            logger.debug("exiting SupplementDaoSql.getSearchTreeSupplements()" + supplementDto);
            // The cast is sound because only SupplementDto objects are added to the list.
            return (SupplementDto[])supplementDtoList.ToArray(typeof(SupplementDto));

        }

        /// <summary>
        /// Returns null when no row matches the full five-part key. The parameter names here carry
        /// no _IN suffix, to match SQL_FETCH_SUPPLEMENT_FOR.
        /// </summary>
        public SupplementDto getSupplement(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supp_no)
        {
            logger.debug("entering SupplementDaoSql.getSupplement()");
            SupplementDto supddto = null;
            IDbConnection conn = null;
            IDbCommand cs = null;
            IDataReader rs = null;

            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("account_nbr", account_nbr);
            logData.Add("fleet_no", fleet_no);
            logData.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            logData.Add("fleet_exp_mm", fleet_exp_mm);
            logData.Add("supp_no", supp_no);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cs = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_FOR);
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 5);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR", account_nbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_NBR", fleet_no);
                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_CCYY", fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "FL_EXP_MM", fleet_exp_mm);
                _daoImpl.PopulateIDbDataParameter(sqlParams[4], "SUP_NBR", supp_no);
                _daoImpl.AddRange(cs, sqlParams);
                rs = cs.ExecuteReader();
                // The full five-part key that the class summary gives as the row key is bound, so
                // a single Read is enough to find the row.
                if (rs.Read())
                {
                    supddto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.getSupplement() -Data[" + SerializationUtil.GiveStringOfParas(logData) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.getSupplement() @ " + e.Message, e);
            }
            finally
            {
                // Here the reader is closed before the command and the connection, the reverse of
                // most other methods in this class.
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("exiting SupplementDaoSql.getSupplement()" + supddto);
            return supddto;

        }


        /// <summary>
        /// The parameters come from setStatement, and their names must match the @ names in
        /// UPDATE_SUPPLEMENT_FOR_SQL. The method returns 0 whatever the row count.
        /// </summary>
        public int updateSupplementFor(SupplementDto supplementDto)
        {
            logger.debug("Entering at SupplementDaoSql.updateSupplementFor()");
            IDbConnection conn = null;
            // No logData dictionary is built here. Instead, the catch block serializes the whole
            // DTO with InvokeMethods.
            IDbCommand cs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // No CreateIDbDataParameter or AddRange call appears in this method, so
                // setStatement must leave the finished parameters attached to cs before
                // ExecuteNonQuery runs. Its first argument is passed as null.
                cs = _daoImpl.CreateIDbCommand(conn, UPDATE_SUPPLEMENT_FOR_SQL);
                setStatement(null, cs, supplementDto);
                int updatedCount = cs.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The full DTO is written into the message of the thrown exception, not the log
                // line, so callers that show that message also show every field.
                logger.fatal("Exception @ SupplementDaoSql.updateSupplementFor() @ " + e.Message, e);
                throw new Exception("Exception in  SupplementDaoSql.updateSupplementFor()-Data[" + SerializationUtil.InvokeMethods(supplementDto) + "] Exception @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (cs != null)
                {
                    cs.Dispose();
                }
            }
            logger.debug("Exiting from SupplementDaoSql.updateSupplementFor()");
            return 0;
        }


        /// <summary>
        /// Deletes at most the single row with the full key. A key that matches nothing removes no
        /// rows and raises no error.
        /// </summary>
        public void deleteSupplement(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {

            logger.debug("Entering SupplementDaoSql.deleteSupplement()");
            IDbConnection conn = null;
            IDbCommand cs = null;
            Int32 rowsDeleted = 0;

            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("accountNumber", accountNumber);
            logData.Add("fleetNumber", fleetNumber);
            logData.Add("fleetExpYear", fleetExpYear);
            logData.Add("fleetExpMonth", fleetExpMonth);
            logData.Add("suppNo", suppNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cs = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_SUPPLEMENT);
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 5);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(sqlParams[4], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(cs, sqlParams);
                rowsDeleted = cs.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // This log line records only e.Message, so the stack trace is not in the log. It
                // is still available on the inner exception of the exception rethrown below.
                logger.fatal("Exception occured in SupplementDaoSql.deleteSupplement()-Data[" + SerializationUtil.GiveStringOfParas(logData) + "] @" + e.Message);
                throw new Exception("Exception @ SupplementDaoSql.deleteSupplement() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (cs != null)
                {
                    cs.Dispose();
                }
            }
            logger.debug("Exiting SupplementDaoSql.deleteSupplement()");
        }



        /// <summary>
        /// A value of -1 leaves that column out of the filter. If all four are -1, no condition is
        /// added and every row of the table is returned, with an empty parameter array. Expiry
        /// month is never filtered here.
        /// </summary>
        public SupplementDto[] searchSupplements(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no)
        {
            logger.debug("entering SupplementDaoSql.searchSupplements()");

            ArrayList supplementdtoList = new ArrayList();
            IDbConnection conn = null;
            IDbCommand cs = null;
            IDataReader rs = null;


            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("account_nbr", account_nbr);
            logData.Add("fleet_no", fleet_no);
            logData.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            logData.Add("supp_no", supp_no);

            try
            {
                // SQL treats the line breaks and padding in the verbatim string as whitespace.
                // SCHEMA_TRANS puts the schema name in front of the table name. Input values are
                // never written into this text; they travel only as parameters.
                string sqlQuery = @"SELECT*                
                                                        
            FROM " + SCHEMA_TRANS + @".MCS_IR_SUP";

                string whrCls = "";
                int cnt = 0;
                // paramCnt counts the conditions while the SQL is built, and cnt is the write
                // index while the parameters are filled. Example: with account_nbr 1001, fleet_no
                // -1, fleet_exp_ccyy 2024 and supp_no 3, three conditions are appended (account,
                // year, supplement), paramCnt ends at 3, and slots 0, 1 and 2 are filled in that
                // order.
                int paramCnt = 0;

                // The conditions are appended in a fixed order: account, fleet, year, then
                // supplement number. The first call passes an empty string and the later calls
                // pass a space, so the helper can tell which condition comes first.
                if (account_nbr != -1)
                {
                    sqlQuery = sqlQuery + ConcateSqlQueryUtil.concateSqlQuery(whrCls, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    // The marker is set to a space after every condition, not only the first. That
                    // way any later condition sees a non-empty marker, whichever earlier filters
                    // were skipped.
                    whrCls = " ";
                    paramCnt++;
                }

                // -1 is the skip value for every filter, so a row whose fleet number is actually
                // -1 cannot be selected by this filter.
                if (fleet_no != -1)
                {
                    sqlQuery = sqlQuery + ConcateSqlQueryUtil.concateSqlQuery(whrCls, "FL_NBR = @FL_NBR_IN ");
                    whrCls = " ";
                    paramCnt++;
                }

                if (fleet_exp_ccyy != -1)
                {
                    sqlQuery = sqlQuery + ConcateSqlQueryUtil.concateSqlQuery(whrCls, "FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    whrCls = " ";
                    paramCnt++;
                }

                if (supp_no != -1)
                {
                    sqlQuery = sqlQuery + ConcateSqlQueryUtil.concateSqlQuery(whrCls, "SUP_NBR = @SUP_NBR_IN ");
                    whrCls = " ";
                    paramCnt++;
                }

                // The connection is opened only after the SQL text is complete. If building the
                // text throws, there is no connection yet and finally has nothing to close.
                conn = _daoImpl.getDatabaseConnection();

                // The command is built from the assembled text, so each combination of filters
                // gives a different statement text.
                cs = _daoImpl.CreateIDbCommand(conn, sqlQuery);


                // The array is sized to the number of conditions added above. The fill block below
                // must test the same -1 checks, or a slot is left empty or the index runs past the
                // end.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, paramCnt);


                // cnt walks the array in the same order the conditions were appended. The last
                // block does not increment it, since nothing follows.
                if (account_nbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[cnt], "ACCOUNT_NBR_IN", account_nbr);
                    cnt++;
                }

                if (fleet_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[cnt], "FL_NBR_IN", fleet_no);
                    cnt++;
                }

                if (fleet_exp_ccyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[cnt], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                    cnt++;
                }

                if (supp_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[cnt], "SUP_NBR_IN", supp_no);
                }

                _daoImpl.AddRange(cs, sqlParams);
                rs = cs.ExecuteReader();

                // Rows are mapped with rsToDto, so these results carry whatever fields that method
                // fills. searchPreviousSupplements fills only a few fields.
                while (rs.Read())
                {
                    SupplementDto supplementDto = rsToDto(rs);
                    supplementdtoList.Add(supplementDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in SupplementDaoSql.searchSupplements-Data[" + SerializationUtil.GiveStringOfParas(logData) + "]: " + e);
                throw new Exception("Exception @ SupplementDaoSql.searchSupplements() : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
            }
            // TrimToSize only shrinks the list's spare capacity. The returned array always has
            // exactly the rows read.
            supplementdtoList.TrimToSize();
            logger.debug("exiting SupplementDaoSql.searchSupplements()");
            return (SupplementDto[])supplementdtoList.ToArray(typeof(SupplementDto));

        }


        /// <summary>
        /// Returns null when nothing matches. Parameters are bound by name, so listing SUP_NBR_IN
        /// before FL_EXP_MM_IN does not matter.
        /// </summary>
        public SupplementDto searchSupplementsFor(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supp_no)
        {
            logger.debug("entering SupplementDaoSql.searchSupplementsFor()");

            SupplementDto supplementDto = null;
            IDbConnection conn = null;
            IDbCommand cs = null;
            IDataReader rs = null;

            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("account_nbr", account_nbr);
            logData.Add("fleet_no", fleet_no);
            logData.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            logData.Add("supp_no", supp_no);
            logData.Add("fleet_exp_mm", fleet_exp_mm);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // This uses the same five-part key as getSupplement, but binds the _IN parameter
                // names and runs SQL_FETCH_SUPPLEMENT instead of SQL_FETCH_SUPPLEMENT_FOR.
                cs = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT);
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 5);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_NBR_IN", fleet_no);
                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "SUP_NBR_IN", supp_no);
                _daoImpl.PopulateIDbDataParameter(sqlParams[4], "FL_EXP_MM_IN", fleet_exp_mm);
                _daoImpl.AddRange(cs, sqlParams);
                rs = cs.ExecuteReader();
                if (rs.Read())
                {
                    supplementDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.searchSupplementsFor() -Data[" + SerializationUtil.GiveStringOfParas(logData) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.searchSupplementsFor() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
            }

            logger.debug("exiting SupplementDaoSql.searchSupplementsFor()");
            return supplementDto;
        }


        /// <summary>
        /// Each DTO is filled with only the listed columns. The key fields and all other columns
        /// stay at their defaults, so callers should not read them from these results. An empty
        /// array means there is no earlier supplement.
        /// </summary>
        public SupplementDto[] searchPreviousSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short fltExpMm, short suppNo)
        {
            logger.debug("Entering in SupplementDaoSql.searchPreviousSupplements");
            IDbConnection conn = null;
            IDbCommand cs = null;
            IDataReader rs = null;
            SupplementDto supplementDto = null;
            ArrayList supplementDtoList = new ArrayList();




            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("accountNbr", accountNbr);
            logData.Add("fleetNo", fleetNo);
            logData.Add("fleetExpCcyy", fleetExpCcyy);
            logData.Add("fltExpMm", fltExpMm);
            logData.Add("suppNo", suppNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cs = _daoImpl.CreateIDbCommand(conn, SEARCH_PREVIOUS_SUPP);
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 5);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_CCYY_IN", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(sqlParams[4], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(cs, sqlParams);

                rs = cs.ExecuteReader();

                while (rs.Read())
                {
                    // A fresh DTO is made for each row. Reusing one object would leave every list
                    // entry pointing at the values of the last row.
                    supplementDto = new SupplementDto();
                    // Each column is read with the getter for its type. The column names used
                    // below must all appear in the result of SEARCH_PREVIOUS_SUPP.
                    Int16 sup_nbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                    supplementDto.setSuppNbr(sup_nbr);
                    String sup_type_ind = _daoImpl.getStringValue(rs, "SUP_TYPE_IND");
                    supplementDto.setSuppTypeInd(sup_type_ind);
                    String sup_stat_ind = _daoImpl.getStringValue(rs, "SUP_STAT_IND");
                    supplementDto.setSuppStateInd(sup_stat_ind);

                    // Each value passes straight from its reader getter to the DTO setter, with no
                    // conversion or defaulting in this method.
                    supplementDto.setPaymentD(_daoImpl.getDateTimeValue(rs, "PAYMENT_DT"));
                    supplementDto.setInvoiceNbrInd(_daoImpl.getIntValue(rs, "INVOICE_NBR"));
                    supplementDto.setSuppEffDate(_daoImpl.getDateTimeValue(rs, "SUP_EFF_DT"));
                    supplementDto.setAPPEAL_F(_daoImpl.getStringValue(rs, "APPEAL_F"));
                    supplementDto.setPaymentOption(_daoImpl.getStringValue(rs, "PAY_OPTION"));
                    supplementDtoList.Add(supplementDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.searchPreviousSupplements() -Data[" + SerializationUtil.GiveStringOfParas(logData) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.searchPreviousSupplements() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
            }
            supplementDtoList.TrimToSize();
            logger.debug("Ending from SupplementDaoSql.searchPreviousSupplements");
            return (SupplementDto[])supplementDtoList.ToArray(typeof(SupplementDto));
        }


        /// <summary>
        /// Returns the value computed by SQL_NEW_SUPP_NBR, or -1 if no row came back. The number is
        /// only read here, not reserved, so two callers for the same key can get the same value.
        /// </summary>
        public short getNewSupplementNbr(int accountNo, short fltNbr, short fleetExpYear, short fleetExpMonth)
        {
            logger.debug("entering SupplementDaoSql.getNewSupplementNbr()");

            IDbConnection conn = null;
            IDbCommand cs = null;
            IDataReader rs = null;
            // -1 stays the result when the query returns no row, so callers must check for it
            // before using the value as a supplement number.
            Int16 supNbr = -1;

            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("accountNo", accountNo);
            logData.Add("fltNbr", fltNbr);
            logData.Add("fleetExpYear", fleetExpYear);
            logData.Add("fleetExpMonth", fleetExpMonth);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cs = _daoImpl.CreateIDbCommand(conn, SQL_NEW_SUPP_NBR);
                // Only the four fleet key parts are bound. The supplement number is what the query
                // produces, so it is not an input.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 4);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.AddRange(cs, sqlParams);
                rs = cs.ExecuteReader();

                // A single Read is done. If more than one row came back, only the first would
                // count.
                if (rs.Read())
                {
                    // The value is read by the column name NEW_SUP_NBR, so SQL_NEW_SUPP_NBR must
                    // give its result that name.
                    supNbr = _daoImpl.getShortValue(rs, "NEW_SUP_NBR");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in SupplementDaoSql.getNewSupplementNbr()-Data[" + SerializationUtil.GiveStringOfParas(logData) + "] " + e);
                throw new Exception("Exception @ SupplementDaoSql.getNewSupplementNbr() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
            }
            logger.debug("exiting SupplementDaoSql.getNewSupplementNbr()");
            return supNbr;

        }

        /// <summary>
        /// Looks up by invoice number alone. If several supplements share the invoice, only the
        /// first row the database returns is used, and no order is given. Returns null when there
        /// is none.
        /// </summary>
        public SupplementDto getSupplement(int invoiceNbr)
        {
            logger.debug("entering SupplementDaoSql.getSupplement(int invoiceNbr)");
            SupplementDto supddto = null;
            IDbConnection conn = null;
            IDbCommand cs = null;
            IDataReader rs = null;

            Dictionary<string, object> logData = new Dictionary<string, object>();
            logData.Add("invoiceNbr", invoiceNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cs = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_FOR_INVOICE_NBR);
                // The array has a single slot because the invoice number is the only input.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cs, 1);
                // The name INV_NBR_IND_IN must match the placeholder used in
                // SQL_FETCH_SUPPLEMENT_FOR_INVOICE_NBR.
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "INV_NBR_IND_IN", invoiceNbr);

                _daoImpl.AddRange(cs, sqlParams);
                rs = cs.ExecuteReader();
                if (rs.Read())
                {
                    // This overload maps the row with the same rsToDto as the key-based
                    // getSupplement, so both overloads return DTOs with the same fields filled.
                    supddto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.getSupplement(int invoiceNbr) -Data[" + SerializationUtil.GiveStringOfParas(logData) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.getSupplement(int invoiceNbr) @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cs != null)
                {
                    cs.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting SupplementDaoSql.getSupplement(int invoiceNbr)");
            return supddto;
        }

    }
}
