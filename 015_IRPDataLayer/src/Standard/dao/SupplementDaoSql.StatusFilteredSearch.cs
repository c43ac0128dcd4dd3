/*
 * Runs parameterized SELECT queries against MCS_IR_SUP, or the statements held in the class's
 * query constants, and turns each returned row into a SupplementDto through rsToDto. Every method
 * follows the same path. It grows the SQL text with one condition per supplied filter and counts
 * the parameters those conditions need. It then opens a connection from _daoImpl, creates the
 * command, fills the parameter array in the same order the conditions were added, and reads the
 * rows. Two methods page their results through givePagedCount and givePaged, and they refresh a
 * ref total only when the caller passes -1. Failures are logged through logger.fatal and rethrown
 * wrapped in an Exception that keeps the original as its inner exception, while each finally block
 * closes whichever of the connection and reader was opened.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Returns one page of rows whose upper-cased SUP_STAT_IND is 'O'. accountNbr, fleetNo and
        /// fleetExpCcyy filter only when greater than zero, but suppNo filters when it is zero or
        /// more, so 0 is a real supplement number here but not a real account or fleet.
        /// currentindex and count are handed to givePaged, and totalCount is both read and written.
        /// </summary>
        public SupplementDto[] searchOpenSupplements(int accountNbr, short fleetNo, short fleetExpCcyy,
                short suppNo, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            IDbConnection conn = null; IDbCommand cmd = null; IDataReader rdr = null;
            SupplementDto dtoObj = null;
            ArrayList dtoList = new ArrayList();
            logger.debug("Entering  in SupplementDaoSql.searchOpenSupplements()");
            // Any value other than ASC sorts descending.
            string sortOrder = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            // paraDic is used only in the fatal log message, so the logged data shows the raw
            // arguments even for filters that were skipped.
            Dictionary<string, object> paraDic = new Dictionary<string, object> {
                    { "account_nbr", accountNbr },{ "fleet_no", fleetNo },{ "fleet_exp_ccyy", fleetExpCcyy },{ "supp_no", suppNo }
                };
            try
            {
                string sql = "";
                sql = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_SUP WHERE UPPER(SUP_STAT_IND) = 'O'";
                // paramCount must equal the number of placeholders added below, because
                // CreateIDbDataParameter sizes the array from it. For example, accountNbr 1001
                // with fleetNo 0, fleetExpCcyy 0 and suppNo 0 adds two conditions and gives
                // paramCount 2.
                int paramCount = 0;
                if (accountNbr > 0)
                {
                    // The result of concateSqlQuery replaces sql, so each later condition is
                    // joined onto text that already holds the status filter and the earlier
                    // conditions.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "ACCOUNT_NBR = @ACCOUNT_NBR_IN");
                    paramCount += 1;
                }

                if (fleetNo > 0)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "FL_NBR = @FL_NBR_IN");
                    paramCount += 1;
                }
                if (fleetExpCcyy > 0)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "FL_EXP_CCYY = @FL_EXP_CCYY_IN");
                    paramCount += 1;
                }

                if (suppNo > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "SUP_NBR = @SUP_NBR_IN");
                    paramCount += 1;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                // These blocks repeat the tests above in the same order. In the example,
                // ACCOUNT_NBR_IN takes slot 0 and SUP_NBR_IN slot 1. Changing one test without its
                // twin leaves a placeholder unbound or indexes past the end of the array.
                int paramArrayIndex = 0;
                if (accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArray[paramArrayIndex], "ACCOUNT_NBR_IN", accountNbr);
                    paramArrayIndex += 1;
                }

                //fleet no
                if (fleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArray[paramArrayIndex], "FL_NBR_IN", fleetNo);
                    paramArrayIndex += 1;
                }

                if (fleetExpCcyy > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArray[paramArrayIndex], "FL_EXP_CCYY_IN", fleetExpCcyy);
                    paramArrayIndex += 1;
                }

                if (suppNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArray[paramArrayIndex], "SUP_NBR_IN", suppNo);
                    paramArrayIndex += 1;
                }

                string ordBySql = "";
                if (!string.IsNullOrWhiteSpace(sortExpression))
                {
                    // Only word characters, dots, commas and whitespace survive, so a list such as
                    // "FL_NBR, SUP_NBR" passes unchanged while "SUP_NBR)" becomes "SUP_NBR". A
                    // null or empty expression adds no ORDER BY.
                    ordBySql += " ORDER BY " + Regex.Replace(sortExpression ?? "", @"[^\w.,\s]", "") + " " + sortOrder;
                }

                // A caller passes -1 to ask for a fresh count. Any other value is kept as the
                // total and the count query is skipped, which saves a round trip when paging
                // through the same search.
                if (totalCount == -1)
                {
                    // The count runs on sql before ordBySql is appended, so it sees only the
                    // filtered SELECT with no ORDER BY.
                    totalCount = _daoImpl.givePagedCount(conn, paramArray, sql);
                }

                sql += ordBySql;
                // givePaged receives the full text with the ORDER BY and also the ORDER BY alone,
                // together with the page index, page size and total. The command it returns
                // replaces the cmd created earlier and is the one executed. Here paramArray is
                // passed to givePaged rather than through AddRange.
                cmd = _daoImpl.givePaged(conn, paramArray, sql, currentindex, count, ordBySql, "", totalCount);
                rdr = cmd.ExecuteReader();

                // Rows are collected in the order the paged command returns them.
                while (rdr.Read())
                {
                    dtoObj = this.rsToDto(rdr);
                    dtoList.Add(dtoObj);
                }
            }
            catch (Exception e)
            {
                // Logs the serialized arguments with the exception, then throws a new Exception
                // carrying e as its inner exception, so callers see one exception type whatever
                // failed.
                logger.fatal("Exception occured in SupplementDaoSql.searchOpenSupplements()" + "-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]@ " + e);
                throw new Exception("Exception @ SupplementDaoSql.searchOpenSupplements() @ " + e.Message, e);
            }
            finally
            {
                // Both objects start null, so this block skips whichever one was never assigned
                // when an exception stops the try early.
                if (conn != null)
                    conn.Close();
                if (rdr != null)
                    rdr.Close();
            }
            // TrimToSize drops spare capacity. ToArray with typeof(SupplementDto) builds a typed
            // array, which the cast needs, and every element came from rsToDto. No rows gives an
            // empty array, not null.
            dtoList.TrimToSize();
            logger.debug("exiting SupplementDaoSql.searchOpenSupplements()");
            return (SupplementDto[])dtoList.ToArray(typeof(SupplementDto));
        }

        /// <summary>
        /// Load Overload to fetch the Supp for certain case
        /// </summary>
        public List<SupplementDto> fetchSupplementBySuppByStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string[] suppType, string[] suppStatus)
        {
            IDbConnection conn = null; IDbCommand cmd = null; IDataReader rdr = null;
            List<SupplementDto> suplist = new List<SupplementDto>();
            // Conditions are appended to FETCH_SUPPLEMENT_BY_SUPP_BY_STATUS with a leading AND, so
            // they extend whatever WHERE text that constant already holds.
            String selStmt = FETCH_SUPPLEMENT_BY_SUPP_BY_STATUS;
            try
            {
                logger.debug("Entering SupplementDaoSql.fetchSupplementBySuppByStatus()");
                // An empty type or status array adds no condition for that column, so every value
                // matches. A null array throws on Length inside the try and so surfaces as the
                // wrapped exception.
                if (suppType.Length > 0)
                    selStmt += " AND " + _daoImpl.addQueryArray("SUP_TYPE_IND", suppType, true);
                if (suppStatus.Length > 0)
                    selStmt += " AND " + _daoImpl.addQueryArray("SUP_STAT_IND", suppStatus, true);

                // paramCount starts at 1 for the ACCOUNT_NBR parameter that is always bound below.
                // The type and status conditions add nothing to it.
                int paramCount = 1;

                // -1 means no filter for each short argument, and any other value, including 0,
                // adds the condition. For example, fltNo 3 with fltExpYear -1 and fltExpMonth -1
                // gives paramCount 2.
                if (!(fltNo == -1))
                {
                    selStmt += " AND FL_NBR= @FL_NBR";
                    paramCount += 1;
                }
                if (!(fltExpYear == -1))
                {
                    selStmt += " AND FL_EXP_CCYY= @FL_EXP_CCYY";
                    paramCount += 1;
                }
                if (!(fltExpMonth == -1))
                {
                    selStmt += " AND FL_EXP_MM= @FL_EXP_MM";
                    paramCount += 1;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selStmt);
                var drparam = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int paramIndex = 0;
                // paramIndex++ uses the current slot and then advances it, so the bindings must
                // follow the order in which the conditions were appended.
                _daoImpl.PopulateIDbDataParameter(drparam[paramIndex++], "ACCOUNT_NBR", accountNo);

                if (!(fltNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex++], "FL_NBR", fltNo);
                }
                if (!(fltExpYear == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex++], "FL_EXP_CCYY", fltExpYear);
                }
                if (!(fltExpMonth == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex++], "FL_EXP_MM", fltExpMonth);
                }

                // AddRange attaches the filled parameters to the command before it runs.
                _daoImpl.AddRange(cmd, drparam);

                rdr = cmd.ExecuteReader();

                // This overload adds no ORDER BY, so rows come back in whatever order the
                // statement yields.
                while (rdr.Read())
                {
                    suplist.Add(rsToDto(rdr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql.fetchSupplementBySuppByStatus()@" + e.Message, e);
                throw new Exception("Exception in SupplementDaoSql.fetchSupplementBySuppByStatus()@" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rdr != null) rdr.Close();
            }
            logger.debug("Exiting SupplementDaoSql.fetchSupplementBySuppByStatus()");
            return suplist;
        }

        /// <summary>
        /// Performs the same search as the overload above, with two differences. The type and
        /// status conditions are appended even when their arrays are empty, and an ORDER BY built
        /// from sortExpression and sorDirection is always added.
        /// </summary>
        public List<SupplementDto> fetchSupplementBySuppByStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
        string[] suppType, string[] suppStatus, string sortExpression, SortDirection sorDirection)
        {
            IDbConnection conn = null; IDbCommand cmd = null; IDataReader rdr = null;
            List<SupplementDto> suplist = new List<SupplementDto>();
            string selStmt = FETCH_SUPPLEMENT_BY_SUPP_BY_STATUS;
            try
            {
                logger.debug("Entering SupplementDaoSql.fetchSupplementBySuppByStatus()");
                selStmt += " and " + _daoImpl.addQueryArray("sup_type_ind", suppType, true);
                selStmt += " and " + _daoImpl.addQueryArray("sup_stat_ind", suppStatus, true);

                string sortOrder = sorDirection == SortDirection.ASC ? "ASC" : " DESC";
                // As above, the account number always takes slot 0, and each optional filter that
                // is not -1 adds one slot.
                int paramCount = 1;
                if (!(fltNo == -1))
                {
                    selStmt += " and fl_nbr= @Fl_nbr";
                    paramCount += 1;
                }

                if (!(fltExpYear == -1))
                {
                    selStmt += " and fl_exp_ccyy= @Fl_exp_ccyy";
                    paramCount += 1;
                }
                if (!(fltExpMonth == -1))
                {
                    selStmt += " and fl_exp_mm= @Fl_exp_mm";
                    paramCount += 1;
                }

                // sortExpression goes through the same character filter as in
                // searchOpenSupplements before it is placed after ORDER BY, with the direction
                // after it.
                selStmt += " ORDER BY " + Regex.Replace(sortExpression ?? "", @"[^\w.,\s]", "") + " " + sortOrder;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selStmt);
                var drparam = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int paramIndex = 0;
                // The bindings use the same lower-case names, in the same order, as the
                // placeholders appended above.
                _daoImpl.PopulateIDbDataParameter(drparam[paramIndex++], "account_nbr", accountNo);

                if (!(fltNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex++], "fl_nbr", fltNo);
                }

                if (!(fltExpYear == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex++], "fl_exp_ccyy", fltExpYear);
                }
                if (!(fltExpMonth == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex++], "fl_exp_mm", fltExpMonth);
                }

                // Parameters are attached only after every slot is filled, so the array passed
                // holds exactly paramCount populated entries.
                _daoImpl.AddRange(cmd, drparam);

                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    suplist.Add(rsToDto(rdr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql.fetchSupplementBySuppByStatus()@" + e.Message, e);
                throw new Exception("Exception in SupplementDaoSql.fetchSupplementBySuppByStatus()@" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rdr != null) rdr.Close();
            }
            logger.debug("Exiting SupplementDaoSql.fetchSupplementBySuppByStatus()");
            return suplist;
        }

        /// <summary>
        /// Returns one page of FETCH_SUPP_FOR_PAY_CANCEL rows. Every filter, the account number
        /// included, is skipped when -1, so with all five at -1 the statement runs with no added
        /// conditions and paramCount is 0. pageNbr and pageSize go to givePaged, and totalNo
        /// behaves like totalCount in searchOpenSupplements.
        /// </summary>
        public List<SupplementDto> fetchSupplementForPaymentCancel(int accountNo, short fltNo, short fltExpYear,
        short fltExpMonth, short suppNo, string SortExpression, SortDirection SortDirection, int pageNbr, int pageSize, ref int totalNo)
        {
            string selStmt = FETCH_SUPP_FOR_PAY_CANCEL;
            IDbConnection conn = null; IDbCommand cmd = null; IDataReader rdr = null;
            List<SupplementDto> suplist = new List<SupplementDto>();
            string SortOrder = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            int paramCount = 0;
            try
            {
                logger.debug("Entering SupplementDaoSql.fetchSupplementForPaymentCancel()");

                // Each condition carries a trailing space, so the next appended " and" stays
                // separated from the previous placeholder.
                if (!(accountNo == -1))
                {
                    selStmt += " and ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paramCount += 1;
                }

                if (!(fltNo == -1))
                {
                    selStmt += " and FL_NBR= @FL_NBR ";
                    paramCount += 1;
                }
                if (!(fltExpYear == -1))
                {
                    selStmt += " and FL_EXP_CCYY= @FL_EXP_CCYY ";
                    paramCount += 1;
                }
                if (!(fltExpMonth == -1))
                {
                    selStmt += " and FL_EXP_MM = @FL_EXP_MM ";
                    paramCount += 1;
                }

                if (!(suppNo == -1))
                {
                    selStmt += " and SUP_NBR = @SUP_NBR ";
                    paramCount += 1;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selStmt);
                var drparam = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                // paramCount is reset and reused as the slot index. After the bindings it again
                // equals the number of parameters created.
                paramCount = 0;

                if (!(accountNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "ACCOUNT_NBR", accountNo);

                }
                if (!(fltNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "FL_NBR", fltNo);

                }
                if (!(fltExpYear == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "FL_EXP_CCYY", fltExpYear);
                }
                if (!(fltExpMonth == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "FL_EXP_MM", fltExpMonth);
                }

                if (!(suppNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "SUP_NBR", suppNo);
                }

                // Only -1 triggers givePagedCount on the filtered statement; otherwise the
                // caller's total is passed on unchanged.
                if (totalNo == -1)
                {
                    totalNo = _daoImpl.givePagedCount(conn, drparam, selStmt);
                }
                // Empty text goes to givePaged for its ordering argument, so no sort expression
                // from this method reaches it.
                cmd = _daoImpl.givePaged(conn, drparam, selStmt, pageNbr, pageSize, "", "", totalNo);

                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    suplist.Add(rsToDto(rdr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql.fetchSupplementForPaymentCancel()@" + e.Message, e);
                throw new Exception("Exception in SupplementDaoSql.fetchSupplementForPaymentCancel()@" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rdr != null) rdr.Close();
            }
            logger.debug("Exiting SupplementDaoSql.fetchSupplementForPaymentCancel()");
            return suplist;
        }

        /// <summary>
        /// Binds exactly two parameters, ACCOUNT_NBR_IN and FL_NBR_IN, to
        /// GET_SUPP_FOR_AUDIT_BY_MAX_YEAR. No -1 test is made, so both values are always sent.
        /// </summary>
        public SupplementDto getSuppForAuditByMaxYear(int accountNo, short FleetNo)
        {
            logger.debug("Entering SupplementDao.getSuppForAuditByMaxYear()");
            SupplementDto dtoObj = null;
            IDataReader rdr = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            // paraDic only feeds the log message written on failure.
            Dictionary<string, object> paraDic = new Dictionary<string, object> {
                {"accountNo",accountNo},{"FleetNo" , FleetNo}
            };
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_SUPP_FOR_AUDIT_BY_MAX_YEAR);
                IDbDataParameter[] sqlParam = _daoImpl.CreateIDbDataParameter(cmd, 2);

                _daoImpl.PopulateIDbDataParameter(sqlParam[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(sqlParam[1], "FL_NBR_IN", FleetNo);
                _daoImpl.AddRange(cmd, sqlParam);
                rdr = cmd.ExecuteReader();

                // Each row overwrites dtoObj, so the last row read is returned, and null is
                // returned when nothing matches.
                while (rdr.Read())
                {
                    dtoObj = this.rsToDto(rdr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in SupplementDaoSql.getSuppForAuditByMaxYear()" + "-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "] " + e);
                throw new Exception("Exception @ SupplementDaoSql.getSuppForAuditByMaxYear() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rdr != null)
                    rdr.Close();
            }
            logger.debug("Exiting SupplementDaoSql.getSuppForAuditByMaxYear()");
            return dtoObj;
        }

        /// <summary>
        /// Filters MCS_IR_SUP on accountNbr in every call. The fleet number, expiry year and
        /// supplement number are optional, with -1 meaning no filter, and non-empty type and status
        /// arrays narrow the result further.
        /// </summary>
        public List<SupplementDto> searchSupplementDtos(int accountNbr, short fltNbr, short fltExpYear, short supNbr, string[] suppType, string[] suppStatus)
        {
            IDbConnection conn = null; IDbCommand cmd = null; IDataReader rdr = null;
            List<SupplementDto> suplist = new List<SupplementDto>();
            // Starts at 1 because account_nbr is part of the base WHERE text and is always bound.
            int paramCount = 1;
            Dictionary<string, object> paraDic = new Dictionary<string, object>{
                {"accountNbr", accountNbr },{"fltNbr",fltNbr },{"fltExpYear",fltExpYear},{"supNbr",supNbr },{"suppType",suppType },{"suppStatus",suppStatus }
                };
            try
            {
                logger.debug("Entering SupplementDaoSql.searchSupplementDtos()");
                string selStmt = "Select * from " + SCHEMA_TRANS + ".MCS_IR_SUP where account_nbr= @Account_nbr";
                if (!(fltNbr == -1))
                {
                    selStmt += " and fl_nbr= @Fl_nbr";
                    paramCount += 1;
                }
                if (!(fltExpYear == -1))
                {
                    selStmt += " and fl_exp_ccyy= @Fl_exp_ccyy";
                    paramCount += 1;
                }
                if (!(supNbr == -1))
                {
                    selStmt += " and sup_nbr= @Sup_nbr";
                    paramCount += 1;
                }
                // The type and status conditions come from addQueryArray text and add no slots to
                // paramCount, so they are appended after the placeholder logic without changing
                // the array size.
                if (suppType.Length > 0)
                    selStmt += " and " + _daoImpl.addQueryArray("sup_type_ind", suppType, true);
                if (suppStatus.Length > 0)
                    selStmt += " and " + _daoImpl.addQueryArray("sup_stat_ind", suppStatus, true);

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selStmt);
                var drparam = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                // Reset to 0 so the same variable walks the slots in the order the conditions were
                // added.
                paramCount = 0;
                _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "account_nbr", accountNbr);

                if (!(fltNbr == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "fl_nbr", fltNbr);
                }
                if (!(fltExpYear == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "fl_exp_ccyy", fltExpYear);
                }
                if (!(supNbr == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramCount++], "sup_nbr", supNbr);
                }

                _daoImpl.AddRange(cmd, drparam);

                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    suplist.Add(rsToDto(rdr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql.searchSupplementDtos()@ Data [" + SerializationUtil.GiveStringOfParas(paraDic) + e.Message, e);
                throw new Exception("Exception in SupplementDaoSql.searchSupplementDtos()@" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rdr != null) rdr.Close();
            }
            logger.debug("Exiting SupplementDaoSql.searchSupplementDtos()");
            return suplist;
        }

        /// <summary>
        /// Binds all five values unconditionally to FEATCH_DEV_REC_FOR_SEC_HALF. -1 has no special
        /// meaning here, and it is sent as a value like any other.
        /// </summary>
        public SupplementDto CheckDEVForSecondHalf(int accountNbr, short fltNbr, short fltExpYear, short fltExpMnth, short supNbr)
        {
            logger.debug("Entering SupplementDao.CheckDEVForSecondHalf()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;
            SupplementDto supDto = null;
            List<SupplementDto> suppList = new List<SupplementDto>();
            Dictionary<string, object> paraDic = new Dictionary<string, object>{
                {"accountNbr", accountNbr },{"fltNbr",fltNbr },{"fltExpYear",fltExpYear},{"supNbr",supNbr },{"fltExpMnth",fltExpMnth }
                };

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FEATCH_DEV_REC_FOR_SEC_HALF);
                IDbDataParameter[] sqlParam = _daoImpl.CreateIDbDataParameter(cmd, 5);

                _daoImpl.PopulateIDbDataParameter(sqlParam[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParam[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParam[2], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(sqlParam[3], "FL_EXP_MM_IN", fltExpMnth);
                _daoImpl.PopulateIDbDataParameter(sqlParam[4], "SUP_NBR_IN", supNbr);
                _daoImpl.AddRange(cmd, sqlParam);
                rdr = cmd.ExecuteReader();

                // Each row replaces supDto, so the last row read is returned, and null when no row
                // matches.
                while (rdr.Read())
                {
                    supDto = new SupplementDto();
                    supDto = this.rsToDto(rdr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in SupplementDaoSql.CheckDEVForSecondHalf()" + "-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "] " + e);
                throw new Exception("Exception @ SupplementDaoSql.CheckDEVForSecondHalf() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rdr != null)
                    rdr.Close();
            }
            logger.debug("Exiting SupplementDaoSql.CheckDEVForSecondHalf()");
            return supDto;
        }

        /// <summary>
        /// Search the Supplment records to get the results for a particular fleet
        /// and Account.
        /// </summary>
        /// <param name="account_nbr">AN Account Number</param>
        /// <param name="fleet_no"> A fleet Number</param>
        /// <param name="fleet_exp_ccyy">A Fleet Expiration Year</param>
        /// <param name="supp_no">A Supplement Record NUmber</param>
        /// <param name="suppType"> Supp Type Indicator</param>
        /// <param name="suppStatus">Supp Status Indicator</param>
        /// <returns> Returns an Array of SupplementDto</returns>		
        public SupplementDto[] searchSupplements(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_Month, short supp_no, string[] suppType, string[] suppStatus)
        {
            // Searches MCS_IR_SUP with -1 meaning no filter for each of the five numeric
            // arguments. It excludes SUP_TYPE_IND 'AFF' on every call, optionally narrows by the
            // type and status arrays, and returns an array in a fixed order.
            logger.debug("entering SupplementDaoSql.searchSupplements()");
            IDbConnection conn = null; IDbCommand cmd = null; IDataReader rdr = null;
            List<SupplementDto> dtoRes = new List<SupplementDto>();
            Dictionary<string, object> paraDic = new Dictionary<string, object>{
            {"account_nbr",account_nbr},{"fleet_no",fleet_no },{"fleet_exp_ccyy", fleet_exp_ccyy},{"Fleet_Exp_Month", fleet_exp_Month},{"supp_no",supp_no},
                {"suppType",suppType}, {"suppStatus",suppStatus }
            };
            try
            {
                string selSql = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_SUP";
                // wherecls starts empty and becomes a single space once the first condition has
                // been added. It is the base text handed to concateSqlQuery, so the first call
                // sees empty text and later calls see a space. Each call's result is appended to
                // selSql.
                string wherecls = "";
                // paramCount sizes the array from the tests below, and paramIndex walks it in the
                // same order while binding.
                int paramCount = 0, paramIndex = 0;

                if (!(account_nbr == -1))
                {
                    selSql += ConcateSqlQueryUtil.concateSqlQuery(wherecls, "ACCOUNT_NBR = @ACCOUNT_NBR ");
                    wherecls = " ";
                    paramCount += 1;
                }
                if (!(fleet_no == -1))
                {
                    selSql += ConcateSqlQueryUtil.concateSqlQuery(wherecls, "FL_NBR = @FL_NBR ");
                    wherecls = " ";
                    paramCount += 1;
                }
                if (!(fleet_exp_ccyy == -1))
                {
                    selSql += ConcateSqlQueryUtil.concateSqlQuery(wherecls, "FL_EXP_CCYY = @FL_EXP_CCYY ");
                    wherecls = " ";
                    paramCount += 1;
                }
                if (!(fleet_exp_Month == -1))
                {
                    selSql += ConcateSqlQueryUtil.concateSqlQuery(wherecls, "FL_EXP_MM = @FL_EXP_MM ");
                    wherecls = " ";
                    paramCount += 1;
                }
                if (!(supp_no == -1))
                {
                    selSql += ConcateSqlQueryUtil.concateSqlQuery(wherecls, "SUP_NBR = @SUP_NBR ");
                    wherecls = " ";
                    paramCount += 1;
                }
                // The AFF exclusion is added after any numeric conditions and is present even when
                // all five numeric filters are -1.
                selSql += ConcateSqlQueryUtil.concateSqlQuery(wherecls, "SUP_TYPE_IND !='AFF'");
                if (suppType.Length > 0)
                    selSql += " AND " + _daoImpl.addQueryArray("SUP_TYPE_IND", suppType, true);
                if (suppStatus.Length > 0)
                    selSql += " AND " + _daoImpl.addQueryArray("SUP_STAT_IND", suppStatus, true);

                // Results are ordered by account, then expiry year descending, then fleet and
                // supplement number, whatever the caller passes.
                selSql += " ORDER BY ACCOUNT_NBR, FL_EXP_CCYY DESC, FL_NBR, SUP_NBR";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selSql);
                var drparam = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                if (!(account_nbr == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex], "ACCOUNT_NBR", account_nbr);
                    paramIndex += 1;
                }
                if (!(fleet_no == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex], "FL_NBR", fleet_no);
                    paramIndex += 1;
                }
                if (!(fleet_exp_ccyy == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex], "FL_EXP_CCYY", fleet_exp_ccyy);
                    paramIndex += 1;
                }
                if (!(fleet_exp_Month == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex], "FL_EXP_MM", fleet_exp_Month);
                    paramIndex += 1;
                }
                // SUP_NBR fills the last slot, so paramIndex is not advanced after it.
                if (!(supp_no == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(drparam[paramIndex], "SUP_NBR", supp_no);
                }

                _daoImpl.AddRange(cmd, drparam);
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    dtoRes.Add(rsToDto(rdr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in SupplementDaoSql.searchSupplements" + "-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]@ " + e);
                throw new Exception("Exception @ SupplementDaoSql.searchSupplements() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rdr != null)
                    rdr.Close();
            }
            logger.debug("exiting SupplementDaoSql.searchSupplements()");
            // No matching rows gives an empty array, not null.
            return dtoRes.ToArray();
        }

    }
}
