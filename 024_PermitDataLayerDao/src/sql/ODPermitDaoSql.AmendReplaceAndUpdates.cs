/*
 * Reads and writes permit rows through named-parameter SQL commands, with each method opening its
 * own connection via getDatabaseConnection and closing it in a finally block. The three search
 * methods start from a base SQL constant and append one AND fragment for each criterion that is
 * supplied, counting them as they go. A second pass then fills exactly that many parameters, and
 * each row is mapped with rsTosearchPermitDto. The two single-record lookups map rows with rsToDto
 * and return null when nothing matches, while the three updates copy ODPermitDto fields into a
 * fixed-size parameter array and run a non-query. Every failure is logged and rethrown wrapped, as
 * a plain Exception in updateMcsPermitOdowDto and as DaoException in the other methods.
 */
using GenUtil;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        /**
          * Method to update for the Existing permits
          * @param mcsPermitOdowDto
          */
        public void updateMcsPermitOdowDto(ODPermitDto mcsPermitOdowDto)
        {

            // Writes every column of the permit row from the DTO in a single UPDATE. The DTO
            // supplies both the new values and the key columns (ACCOUNT_NBR, PERMIT_CCYY,
            // PERMIT_CD, SEQ_NBR, PERMIT_MM), so the DTO must already carry the key of an existing
            // row. The method returns nothing, so the caller cannot tell whether any row matched.
            logger.debug("Entering McsPermitOdowDaoSql.updateMcsPermitOdowDto()");

            // Both start as null so the finally block can tell whether each one was ever created
            // before releasing it.
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {
                con = getDatabaseConnection();

                // SQL_UPDATE_MCS_PERMIT_ODOW must reference each of the parameter names bound
                // below, using the @NAME form seen in the search methods.
                cmd = CreateDBCommand(con, SQL_UPDATE_MCS_PERMIT_ODOW);
                // The array size of 47 must equal the number of PopulateDBParameter calls that
                // follow. An extra call would index past the end and throw, and a missing call
                // would leave an unpopulated parameter in the array.
                DbParameter[] parameters = CreateDBParameter(cmd, 47);
                // index is post-incremented on every call, so each call fills the next free slot
                // and the slot order simply follows the order of the calls below.
                int index = 0;

                PopulateDBParameter(parameters[index++], "AC_UID", mcsPermitOdowDto.AccUID);
                PopulateDBParameter(parameters[index++], "CRED_LANG_PREF", mcsPermitOdowDto.BilingualF);
                PopulateDBParameter(parameters[index++], "CONSECUTIVE_DAYS", mcsPermitOdowDto.IsConsecutiveDays);
                // Creation fields are rewritten from the DTO as well, so the DTO must hold the
                // values originally read, or the row's creation stamp changes.
                PopulateDBParameter(parameters[index++], "CREATE_TS", mcsPermitOdowDto.CreateTS);
                PopulateDBParameter(parameters[index++], "CREATE_USERID", mcsPermitOdowDto.CreateUserId);
                PopulateDBParameter(parameters[index++], "ESCORT_F", mcsPermitOdowDto.EscortF);
                PopulateDBParameter(parameters[index++], "EXEMPTION_CODE", mcsPermitOdowDto.ExemptionCode);
                PopulateDBParameter(parameters[index++], "FARM_PLT_VEH_F", mcsPermitOdowDto.FarmPltVehF);
                PopulateDBParameter(parameters[index++], "GROSS_WGT", mcsPermitOdowDto.GrossWGT);
                PopulateDBParameter(parameters[index++], "NBR_OF_IDENTICAL_PERMIT", mcsPermitOdowDto.IdenticalPermits);
                PopulateDBParameter(parameters[index++], "ISSUED_TO", mcsPermitOdowDto.IssueTo);
                PopulateDBParameter(parameters[index++], "ISSUED_TO_LIMIT", mcsPermitOdowDto.IssueToLimit);
                // The last-update stamp and user come from the DTO rather than being generated
                // here, so the caller is responsible for setting them before the call.
                PopulateDBParameter(parameters[index++], "LAST_UPD_TS", mcsPermitOdowDto.LastUpdTs);
                PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", mcsPermitOdowDto.LastUpdUserId);
                PopulateDBParameter(parameters[index++], "LESSOR", mcsPermitOdowDto.LessorName);
                PopulateDBParameter(parameters[index++], "MAILING_ADDR_UID", mcsPermitOdowDto.MailingAddrUid);
                PopulateDBParameter(parameters[index++], "OFFICE_ID", mcsPermitOdowDto.OfficeId);
                PopulateDBParameter(parameters[index++], "PERMIT_APP_STATUS", mcsPermitOdowDto.PermitAppStatus);
                PopulateDBParameter(parameters[index++], "PERMIT_EFF_DT", mcsPermitOdowDto.PermitEffDT);
                PopulateDBParameter(parameters[index++], "PERMIT_EXP_DT", mcsPermitOdowDto.PermitExpDT);
                PopulateDBParameter(parameters[index++], "PERMIT_ISSUE_TS", mcsPermitOdowDto.PermitIssueTS);
                PopulateDBParameter(parameters[index++], "PERMIT_STATUS", mcsPermitOdowDto.PermitStatus);
                PopulateDBParameter(parameters[index++], "PERMIT_STATUS_DT", mcsPermitOdowDto.PermitStatusDT);
                PopulateDBParameter(parameters[index++], "REQUEST_DT", mcsPermitOdowDto.RequestDt);
                PopulateDBParameter(parameters[index++], "REQUEST_NBR", mcsPermitOdowDto.RequesterNbr);
                PopulateDBParameter(parameters[index++], "REQUEST_TYPE", mcsPermitOdowDto.RequestType);
                PopulateDBParameter(parameters[index++], "REQUESTOR_NAME", mcsPermitOdowDto.RequesterName);
                PopulateDBParameter(parameters[index++], "ROUTING_REQUIRED_F", mcsPermitOdowDto.RoutingReqF);
                PopulateDBParameter(parameters[index++], "SAFETY_USDOT", mcsPermitOdowDto.SafetyUsdot);
                PopulateDBParameter(parameters[index++], "SRVC_LOCATION", mcsPermitOdowDto.SrvcLocation);
                PopulateDBParameter(parameters[index++], "TOTAL_AXLES", mcsPermitOdowDto.TotalAxles);
                PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", mcsPermitOdowDto.AccountNbr);
                // From here to SEQ_NBR are the values the other update methods in this class take
                // as their WHERE keys; here they are read from the DTO like any other column.
                PopulateDBParameter(parameters[index++], "PERMIT_CCYY", mcsPermitOdowDto.PermitCCYY);
                PopulateDBParameter(parameters[index++], "PERMIT_CD", mcsPermitOdowDto.PermitCD);
                PopulateDBParameter(parameters[index++], "SEQ_NBR", mcsPermitOdowDto.SeqNbr);
                PopulateDBParameter(parameters[index++], "ORIGINAL_APPLICATION_F", mcsPermitOdowDto.OriginalApplicationF);
                PopulateDBParameter(parameters[index++], "EVALUATION_ONLY_F", mcsPermitOdowDto.EvaluationOnlyF);
                PopulateDBParameter(parameters[index++], "SUP_NBR", mcsPermitOdowDto.SuppNbr);
                PopulateDBParameter(parameters[index++], "WEEKEND_TRAVEL_F", mcsPermitOdowDto.WeekendTravelF);
                // The second and third effective/expiry date pairs are bound as plain columns next
                // to the first pair, with no check of their order or overlap.
                PopulateDBParameter(parameters[index++], "PERMIT_EFF_DT2", mcsPermitOdowDto.PermitEffDt2);
                PopulateDBParameter(parameters[index++], "PERMIT_EXP_DT2", mcsPermitOdowDto.PermitExpDt2);
                PopulateDBParameter(parameters[index++], "PERMIT_MM", mcsPermitOdowDto.PermitMm);
                PopulateDBParameter(parameters[index++], "PERMIT_APP_STATUS_DT", mcsPermitOdowDto.AppStatusDate);
                PopulateDBParameter(parameters[index++], "CONTACT_UID", mcsPermitOdowDto.ContactUid);
                PopulateDBParameter(parameters[index++], "SRVC_PROVIDER_MAILING_ADDR_F", mcsPermitOdowDto.SrvcProviderMailingAddF);
                PopulateDBParameter(parameters[index++], "PERMIT_EFF_DT3", mcsPermitOdowDto.PermitEffDt3);
                PopulateDBParameter(parameters[index++], "PERMIT_EXP_DT3", mcsPermitOdowDto.PermitExpDt3);

                // The parameters are attached only after all 47 are populated, so a failure while
                // filling them leaves the command without parameters and it never runs.
                cmd.Parameters.AddRange(parameters);
                // The returned row count is discarded, so an UPDATE that matches no row completes
                // silently.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                // Only DbException is caught here. Any other exception, such as an index error
                // while filling the array, escapes without this log entry. The log line dumps the
                // whole DTO via InvokeMethods to show the exact data that was sent.
                logger.fatal("Exception in McsPermitOdowDaoSql.updateMcsPermitOdowDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(mcsPermitOdowDto) + "]:" + dbex.Message);
                // Wraps the error in a plain Exception, not DaoException as the other methods do,
                // while keeping the DbException as the inner exception.
                throw new Exception("Exception in McsPermitOdowDaoSql.updateMcsPermitOdowDto():" + dbex.Message, dbex);

            }
            finally
            {
                // This method disposes the command, whereas the other methods in this class call
                // Cancel on it instead.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (con != null) { con.Close(); }

            }
            // This exit log is reached only on success, because the catch block rethrows.
            logger.debug("Exiting McsPermitOdowDaoSql.updateMcsPermitOdowDto()");
        }

        /// <summary>
        /// Method to search Permits based Record for the given Search Criteria
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="permitYear"></param>
        /// <param name="permitNo"></param>
        /// <returns></returns>
        public List<ODPermitDto> getDtoForAmendProcess(int accountNo, int permitYear, String permitNo, DateTime currentDate, String regName, short permitMm)
        {
            // Searches permits using the account, year, permit number, an expiry cut-off, a
            // business-name prefix and a month, each applied only when supplied. An int or short
            // counts as supplied when above zero, and a date when later than DateTime.MinValue.
            // The result is a new list, empty when no rows match; it is never null.
            logger.debug("Entering ODPermitDaoSql.getDtoForAmendProcess()");

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            List<ODPermitDto> list = new List<ODPermitDto>();
            // Collects the raw inputs only so the catch block can log them; this dictionary plays
            // no part in building the query.
            Dictionary<String, Object> searchCriteria = new Dictionary<String, Object>();
            searchCriteria.Add("accountNo", accountNo);
            searchCriteria.Add("permitYear", permitYear);
            searchCriteria.Add("permitNo", permitNo);
            searchCriteria.Add("currentDate", currentDate);
            searchCriteria.Add("regName", regName);
            searchCriteria.Add("permitMm", permitMm);
            try
            {
                con = getDatabaseConnection();
                // paraNo counts the fragments appended below and later sizes the parameter array.
                // Example: accountNo 1234, permitYear 2023, permitNo "", currentDate MinValue,
                // regName null and permitMm 0 gives two fragments and paraNo 2.
                int paraNo = 0;
                String sql = SQL_FETCH_PERMITRECORD_FOR_AMEND_PERMIT;
                // Zero or a negative number means "any account". The same rule holds for year and
                // month below, so a caller that passes 0 widens the search rather than matching
                // zero.
                if (accountNo > 0)
                {
                    sql += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paraNo++;
                }
                if (permitYear > 0)
                {
                    sql += " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    paraNo++;
                }
                // Only the empty string skips this filter. A null permitNo is not equal to "" in
                // C#, so the filter is still added.
                if (permitNo != "")
                {
                    sql += "AND B.PERMIT_NBR = @PERMIT_NBR  ";
                    paraNo++;
                }
                // Passing default(DateTime), which is DateTime.MinValue, turns off the expiry
                // cut-off. Any later date keeps only permits whose PERMIT_EXP_DT is on or after
                // it.
                if (currentDate > DateTime.MinValue)
                {
                    sql += "AND A.PERMIT_EXP_DT >= @PERMIT_EXP_DT ";
                    paraNo++;
                }
                // isBlank already handles the blank case, and the extra null check additionally
                // requires a real string before the LIKE filter is added.
                if (!GenUtil.Util.StringUtil.isBlank(regName) && regName != null)
                {
                    sql += " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    paraNo++;
                }
                if (permitMm > 0)
                {
                    sql += " AND A.PERMIT_MM = @PERMIT_MM ";
                    paraNo++;
                }
                // At this point the SQL text holds exactly paraNo @-placeholders, which is the
                // count the parameter array must match.
                cmd = CreateDBCommand(con, sql);
                DbParameter[] parameters = CreateDBParameter(cmd, paraNo);
                // The second pass must use the same conditions as the first, so that paraCounter
                // ends equal to paraNo and every slot is filled. If a condition differs between
                // the passes, the array is either overrun or left with an empty slot.
                int paraCounter = 0;
                if (accountNo > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "ACCOUNT_NBR", accountNo);
                    paraCounter++;
                }
                if (permitYear > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_CCYY", permitYear);
                    paraCounter++;
                }
                if (permitNo != "")
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_NBR", permitNo);
                    paraCounter++;
                }
                if (currentDate > DateTime.MinValue)
                {
                    // The date is bound as a DateTime value, so no culture-specific text format is involved.
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_EXP_DT", currentDate);
                    paraCounter++;
                }
                // Month and business name are filled in the opposite order to the order in which
                // their fragments were appended. This relies on the parameters being matched by
                // name and not by position.
                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_MM", permitMm);
                    paraCounter++;
                }
                if (!GenUtil.Util.StringUtil.isBlank(regName) && regName != null)
                {
                    // Appending "%" makes the LIKE a prefix match: regName "ACME" becomes "ACME%",
                    // which matches "ACME HAULING" but not "NEW ACME".
                    PopulateDBParameter(parameters[paraCounter++], "BUS_NAME", regName + "%");
                }
                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();

                // Every matching row is added in the order the database returns it; this method
                // applies no sorting or de-duplication of its own.
                while (dr.Read())
                {
                    ODPermitDto odPermitDto = this.rsTosearchPermitDto(dr);
                    // setRegName reads a BUS_NAME column from each row, so the base query must
                    // select it whether or not the name filter was applied.
                    odPermitDto.setRegName(getStringValue(dr, "BUS_NAME"));
                    list.Add(odPermitDto);
                }
            }
            catch (Exception ex)
            {
                // Catches every exception, not only DbException, and logs the search inputs from
                // the dictionary along with the stack trace.
                logger.fatal("Excepton ODPermitDaoSql.getDtoForAmendProcess()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                // Callers receive DaoException with the original exception attached as inner.
                throw new DaoException("Exception : ODPermitDaoSql.getDtoForAmendProcess() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    // The command is cancelled rather than disposed, and closing the connection
                    // afterwards ends the reader's use of it.
                    cmd.Cancel();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getDtoForAmendProcess()");
            // Because the catch block rethrows, a list is returned only when the query succeeds,
            // even if it is empty.
            return list;
        }



        /// <summary>
        /// Method to fetch SearchPermitCriteria for the Amend Permit
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="permitYear"></param>
        /// <param name="permitNo"></param>
        /// <returns></returns>
        public List<ODPermitDto> getDtoForAmendProcess(int accountNo, int permitYear, String permitNo, short permitMm)
        {
            // Overload with no expiry date and no business-name filter. It starts from a different
            // base query, SQL_FETCH_PERMIT_RECORDS_FOR_AMEND_PERMIT, and does not set the
            // registered name on the results. Its filters follow the same rules as the
            // six-argument version.
            logger.debug("Entering ODPermitDaoSql.getDtoForAmendProcess()");

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            List<ODPermitDto> list = new List<ODPermitDto>();
            Dictionary<String, Object> searchCriteria = new Dictionary<String, Object>();
            searchCriteria.Add("accountNo", accountNo);
            searchCriteria.Add("permitYear", permitYear);
            searchCriteria.Add("permitNo", permitNo);
            
            searchCriteria.Add("permitMm", permitMm);
            try
            {
                con = getDatabaseConnection();
                int paraNo = 0;
                String sql = SQL_FETCH_PERMIT_RECORDS_FOR_AMEND_PERMIT;
                if (accountNo > 0)
                {
                    sql += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paraNo++;
                }
                if (permitYear > 0)
                {
                    sql += " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    paraNo++;
                }
                // As in the other overload, only "" skips this filter, so a null permitNo still
                // adds it.
                if (permitNo != "")
                {
                    sql += "AND B.PERMIT_NBR = @PERMIT_NBR  ";
                    paraNo++;
                }
                if (permitMm > 0)
                {
                    sql += " AND A.PERMIT_MM = @PERMIT_MM ";
                    paraNo++;
                }
                cmd = CreateDBCommand(con, sql);
                // With every criterion left empty (0, 0, "", 0), paraNo is 0 and the base query
                // runs unfiltered with an empty parameter array.
                DbParameter[] parameters = CreateDBParameter(cmd, paraNo);
                int paraCounter = 0;
                if (accountNo > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "ACCOUNT_NBR", accountNo);
                    paraCounter++;
                }
                if (permitYear > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_CCYY", permitYear);
                    paraCounter++;
                }
                if (permitNo != "")
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_NBR", permitNo);
                    paraCounter++;
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_MM", permitMm);
                    paraCounter++;
                }
                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // The rows are mapped without reading BUS_NAME, so the base query need not
                    // select that column and RegName stays as rsTosearchPermitDto leaves it.
                    ODPermitDto odPermitDto = this.rsTosearchPermitDto(dr);
                    
                    list.Add(odPermitDto);
                }
            }
            catch (Exception ex)
            {
                // Logs the four search inputs before wrapping the failure in DaoException.
                logger.fatal("Excepton ODPermitDaoSql.getDtoForAmendProcess()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getDtoForAmendProcess() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getDtoForAmendProcess()");
            return list;
        }

        /// <summary>
        /// Method to fetch the Permit for the replace Permit Process
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="permitYear"></param>
        /// <param name="permitNo"></param>
        /// <param name="regName"></param>
        /// <param name="permitType"></param>
        /// <returns></returns>
        public List<ODPermitDto> getDtoForReplacePermitProcess(int accountNo, int permitYear, String permitNo, String regName, String permitType, short permitMm)
        {
            // Searches for permits to replace, starting from FETCH_LATEST_PERMIT_SUP_RECORD. It
            // uses the same optional filters as the amend search, plus a permit-code filter and
            // minus the expiry date. It returns a list that may be empty but is never null.
            logger.debug("Entering in ODPermitDaoSql.getDtoForReplacePermitProcess()");

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            List<ODPermitDto> list = new List<ODPermitDto>();
            Dictionary<String, Object> searchCriteria = new Dictionary<String, Object>();
            searchCriteria.Add("accountNo", accountNo);
            searchCriteria.Add("permitYear", permitYear);
            searchCriteria.Add("permitNo", permitNo);
            searchCriteria.Add("permitType", permitType);
            searchCriteria.Add("regName", regName);
            searchCriteria.Add("permitMm", permitMm);

            try
            {
                con = getDatabaseConnection();
                int paraNo = 0;
                // Every appended fragment begins with AND, so this base query must already end
                // inside a WHERE clause to which those fragments can attach.
                String sql = FETCH_LATEST_PERMIT_SUP_RECORD;

                if (accountNo > 0)
                {
                    sql += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paraNo++;
                }
                if (permitYear > 0)
                {
                    sql += " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    paraNo++;
                }
                if (permitNo != "")
                {
                    sql += "AND B.PERMIT_NBR = @PERMIT_NBR  ";
                    paraNo++;
                }
                // The permit-code filter uses isNotBlank, so a null, empty or blank permitType
                // leaves PERMIT_CD unrestricted.
                if (GenUtil.Util.StringUtil.isNotBlank(permitType))
                {
                    sql += " AND A.PERMIT_CD = @PERMIT_CD ";
                    paraNo++;
                }
                // The extra null check adds nothing beyond the blank test, but it must stay
                // identical to the check in the second pass so that the parameter count still
                // matches.
                if (!GenUtil.Util.StringUtil.isBlank(regName) && regName != null)
                {
                    sql += " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    paraNo++;
                }
                if (permitMm > 0)
                {
                    sql += " AND A.PERMIT_MM = @PERMIT_MM ";
                    paraNo++;
                }
                cmd = CreateDBCommand(con, sql);
                // Example: permitYear 2024, permitType "OS" and every other input empty gives two
                // fragments, so the array has two slots, filled below as PERMIT_CCYY and then
                // PERMIT_CD.
                DbParameter[] parameters = CreateDBParameter(cmd, paraNo);
                int paraCounter = 0;
                if (accountNo > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "ACCOUNT_NBR", accountNo);
                    paraCounter++;
                }
                if (permitYear > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_CCYY", permitYear);
                    paraCounter++;
                }
                if (permitNo != "")
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_NBR", permitNo);
                    paraCounter++;
                }
                // This must use the same isNotBlank test as the append step, or the array would be
                // sized for one number of parameters and filled with another.
                if (GenUtil.Util.StringUtil.isNotBlank(permitType))
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_CD", permitType);
                    paraCounter++;
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[paraCounter], "PERMIT_MM", permitMm);
                    paraCounter++;
                }
                if (!GenUtil.Util.StringUtil.isBlank(regName) && regName != null)
                {
                    // The post-increment on this last parameter leaves paraCounter equal to
                    // paraNo, matching the other branches.
                    PopulateDBParameter(parameters[paraCounter++], "BUS_NAME", regName + "%");
                }
                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    ODPermitDto odPermitDto = this.rsTosearchPermitDto(dr);
                    // This base query must expose BUS_NAME, because every mapped row copies it
                    // into the DTO's registered name.
                    odPermitDto.setRegName(getStringValue(dr, "BUS_NAME"));
                    list.Add(odPermitDto);
                }
            }
            catch (Exception ex)
            {
                // On failure, the search inputs, including permitType, are logged before the
                // DaoException is thrown.
                logger.fatal("Excepton ODPermitDaoSql.getDtoForReplacePermitProcess()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getDtoForReplacePermitProcess() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getDtoForReplacePermitProcess()");
            return list;
        }

        /// <summary>
        /// Runs SQL_UPDATE_ASYNC_TB with 42 parameters. Account, permit code, year, sequence and
        /// month come from the arguments, and every other value comes from the DTO. It always
        /// returns 0 when it completes; any failure is thrown as DaoException instead.
        /// </summary>
        public int UpdateForAsyncUpdate(int accountno, String permitcode, Int16 permityear,
            int seqno, ODPermitDto oDPermitDto, short permitMm)
        {
            logger.debug("Entering ODPermitDaoSql.UpdateForAsyncUpdate()");

            DbConnection con = null;
            DbCommand cmd = null;

            try
            {
                con = getDatabaseConnection();

                cmd = CreateDBCommand(con, SQL_UPDATE_ASYNC_TB);

                // 42 must equal the number of PopulateDBParameter and PopulateDBParameterToUpper
                // calls below. The comment line inside the list does not count as a call.
                DbParameter[] parameters = CreateDBParameter(cmd, 42);
                int index = 0;

                PopulateDBParameter(parameters[index++], "AC_UID", oDPermitDto.getAccUID());
                // SEQ_NBR is taken from the seqno argument, not from the DTO, so the DTO's own
                // sequence number is ignored here.
                PopulateDBParameter(parameters[index++], "SEQ_NBR", seqno);
                PopulateDBParameter(parameters[index++], "CREATE_TS", oDPermitDto.getCreateTS());
                PopulateDBParameter(parameters[index++], "CREATE_USERID", oDPermitDto.getCreateUserId());
                PopulateDBParameter(parameters[index++], "LAST_UPD_TS", oDPermitDto.getLastUpdTs());
                PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", oDPermitDto.getLastUpdUserId());
                // Trim is called on the status directly, so a null status raises an exception
                // here, which the catch block then wraps in DaoException.
                PopulateDBParameter(parameters[index++], "PERMIT_STATUS", oDPermitDto.getPermitStatus().Trim());
                PopulateDBParameter(parameters[index++], "REQUEST_TYPE", oDPermitDto.getRequestType());
                //Where condition             
                PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", accountno);
                // The permit code and year come from the arguments. permityear is an Int16, so it
                // is bound as a short rather than as the int used by the search methods.
                PopulateDBParameter(parameters[index++], "PERMIT_CD", permitcode);
                PopulateDBParameter(parameters[index++], "PERMIT_CCYY", permityear);
                PopulateDBParameter(parameters[index++], "PERMIT_ISSUE_TS", oDPermitDto.getPermitIssueTS());
                PopulateDBParameter(parameters[index++], "PERMIT_EFF_DT", oDPermitDto.getPermitEffDT());
                PopulateDBParameter(parameters[index++], "PERMIT_EXP_DT", oDPermitDto.getPermitExpDT());
                PopulateDBParameter(parameters[index++], "PERMIT_STATUS_DT", oDPermitDto.getPermitStatusDT());
                // REQUESTOR_NAME is bound through the ToUpper variant. Like LESSOR, FARM_PLT_VEH_F
                // and ORIGINAL_APPLICATION_F further down, it reaches this table upper-cased,
                // while updateMcsPermitOdowDto writes these values exactly as given.
                PopulateDBParameterToUpper(parameters[index++], "REQUESTOR_NAME", oDPermitDto.getRequesterName());
                PopulateDBParameter(parameters[index++], "REQUEST_NBR", oDPermitDto.getRequesterNbr());
                PopulateDBParameter(parameters[index++], "REQUEST_DT", oDPermitDto.getRequestDt());
                PopulateDBParameter(parameters[index++], "GROSS_WGT", oDPermitDto.getGrossWGT());
                PopulateDBParameter(parameters[index++], "TOTAL_AXLES", oDPermitDto.getTotalAxles());
                PopulateDBParameter(parameters[index++], "ESCORT_F", oDPermitDto.getEscortF());
                PopulateDBParameter(parameters[index++], "ISSUED_TO", oDPermitDto.getIssueTo());
                PopulateDBParameter(parameters[index++], "ISSUED_TO_LIMIT", oDPermitDto.getIssueToLimit());
                PopulateDBParameter(parameters[index++], "ROUTING_REQUIRED_F", oDPermitDto.getRoutingReqF());
                PopulateDBParameterToUpper(parameters[index++], "LESSOR", oDPermitDto.getLessorName());
                PopulateDBParameter(parameters[index++], "SAFETY_USDOT", oDPermitDto.getSafetyUsdot());
                PopulateDBParameter(parameters[index++], "CONSECUTIVE_DAYS", oDPermitDto.getIsConsecutiveDays());
                PopulateDBParameter(parameters[index++], "OFFICE_ID", oDPermitDto.OfficeId);
                PopulateDBParameter(parameters[index++], "NBR_OF_IDENTICAL_PERMIT", oDPermitDto.IdenticalPermits);
                PopulateDBParameter(parameters[index++], "CRED_LANG_PREF", oDPermitDto.BilingualF);
                PopulateDBParameter(parameters[index++], "MAILING_ADDR_UID", oDPermitDto.MailingAddrUid);
                PopulateDBParameter(parameters[index++], "EXEMPTION_CODE", oDPermitDto.ExemptionCode);
                PopulateDBParameterToUpper(parameters[index++], "FARM_PLT_VEH_F", oDPermitDto.FarmPltVehF);
                PopulateDBParameter(parameters[index++], "SRVC_LOCATION", oDPermitDto.SrvcLocation);
                PopulateDBParameter(parameters[index++], "PERMIT_APP_STATUS", oDPermitDto.PermitAppStatus);
                PopulateDBParameterToUpper(parameters[index++], "ORIGINAL_APPLICATION_F", oDPermitDto.OriginalApplicationF);
                PopulateDBParameter(parameters[index++], "EVALUATION_ONLY_F", oDPermitDto.EvaluationOnlyF);
                PopulateDBParameter(parameters[index++], "SUP_NBR", oDPermitDto.SuppNbr);
                // PERMIT_MM comes from the permitMm argument, not from the DTO, just like the
                // other key values.
                PopulateDBParameter(parameters[index++], "PERMIT_MM", permitMm);
                PopulateDBParameter(parameters[index++], "PERMIT_APP_STATUS_DT", oDPermitDto.AppStatusDate);
                PopulateDBParameter(parameters[index++], "CONTACT_UID", oDPermitDto.ContactUid);
                PopulateDBParameter(parameters[index++], "SRVC_PROVIDER_MAILING_ADDR_F", oDPermitDto.SrvcProviderMailingAddF);

                cmd.Parameters.AddRange(parameters);

                // The affected-row count is dropped, and the method returns 0 whether or not a row
                // was updated.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Logs the full DTO via InvokeMethods together with the stack trace; the separate
                // key arguments are not included in this log line.
                logger.fatal("Excepton ODPermitDaoSql.UpdateForAsyncUpdate()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(oDPermitDto) + "] Exception :" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.UpdateForAsyncUpdate() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    // Cancels and closes the command and connection in the same way as the search
                    // methods, on both the success and the failure paths.
                    cmd.Cancel();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.UpdateForAsyncUpdate()");
            return 0;
        }

        /// <summary>
        /// Updates only the application status, its status date and the last-update stamp of the
        /// row identified by the five key arguments, and always returns 0 when it completes. Every
        /// other column of the DTO is ignored.
        /// </summary>
        public int UpdateForWorkflow(int accountno, String permitcode, Int16 permityear,
                int seqno, ODPermitDto oDPermitDto, short permitMm)
        {
            logger.debug("Entering ODPermitDaoSql.UpdateForWorkflow()");
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_UPDATE_FOR_WORKFLOW);
                // Nine parameters in total: three values to set, the five key columns and the
                // status date, matching the nine calls below.
                DbParameter[] parameters = CreateDBParameter(cmd, 9);
                int index = 0;
                // The audit stamp and user are taken from the DTO, so the caller must refresh them
                // before calling.
                PopulateDBParameter(parameters[index++], "LAST_UPD_TS", oDPermitDto.getLastUpdTs());
                PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", oDPermitDto.getLastUpdUserId());
                PopulateDBParameter(parameters[index++], "PERMIT_APP_STATUS", oDPermitDto.PermitAppStatus);
                // The key values come from the arguments, so the DTO's own AccountNbr, PermitCD
                // and SeqNbr do not choose the row here.
                PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", accountno);
                PopulateDBParameter(parameters[index++], "PERMIT_CD", permitcode);
                PopulateDBParameter(parameters[index++], "PERMIT_CCYY", permityear);
                PopulateDBParameter(parameters[index++], "SEQ_NBR", seqno);
                PopulateDBParameter(parameters[index++], "PERMIT_MM", permitMm);
                PopulateDBParameter(parameters[index++], "PERMIT_APP_STATUS_DT", oDPermitDto.AppStatusDate);

                cmd.Parameters.AddRange(parameters);
                // As in the other updates, zero affected rows is not reported.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The DTO dump and stack trace are logged before the failure is wrapped in
                // DaoException.
                logger.fatal("Excepton ODPermitDaoSql.UpdateForWorkflow()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(oDPermitDto) + "] Exception :" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.UpdateForWorkflow() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.UpdateForWorkflow()");
            return 0;
        }

        /// <summary>
        /// Fetches one permit by account, code, year, sequence and month using five fixed
        /// parameters. It returns null when no row matches, and if several rows match it returns
        /// the last one.
        /// </summary>
        public ODPermitDto getPermitDto(int accountNo, String permitCode, int year, int seqNo, short permitMm)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitDto()");

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            // dto stays null unless the reader yields at least one row, and that null is what
            // callers receive for "not found".
            ODPermitDto dto = null;

            Dictionary<String, Object> searchCriteria = new Dictionary<String, Object>();
            searchCriteria.Add("accountNo", accountNo);
            searchCriteria.Add("permitCode", permitCode);
            searchCriteria.Add("year", year);
            searchCriteria.Add("seqNo", seqNo);
            searchCriteria.Add("permitMm", permitMm);
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_PERMIT_DTO);
                // The parameters are placed by fixed index here, since the query always has
                // exactly these five placeholders.
                DbParameter[] parameters = CreateDBParameter(cmd, 5);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[2], "PERMIT_CCYY", year);
                PopulateDBParameter(parameters[3], "SEQ_NBR", seqNo);
                PopulateDBParameter(parameters[4], "PERMIT_MM", permitMm);
                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();

                // Each row replaces dto, so only the final row read survives; with a unique key,
                // at most one row is expected.
                while (dr.Read())
                {
                    dto = this.rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                // Logs the five key inputs and wraps the failure, keeping it as the inner
                // exception.
                logger.fatal("Excepton ODPermitDaoSql.getPermitDto()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDto() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getPermitDto()");
            // The result is null for "not found" and a mapped DTO otherwise; failures never reach
            // this line because the catch block rethrows.
            return dto;
        }

        /// <summary>
        /// Fetches a permit by account number and permit number. It returns null when no row
        /// matches, and the last row read when several match.
        /// </summary>
        public ODPermitDto getPermitDtoByPermitNbr(int accountNo, String permitNbr)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitDtoByPermitNbr()");

            Dictionary<String, Object> searchCriteria = new Dictionary<String, Object>();
            searchCriteria.Add("accountNo", accountNo);
            searchCriteria.Add("permitNbr", permitNbr);

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            ODPermitDto dto = null;

            // nbrParms and index move together: the two post-incremented calls leave index at 2,
            // which equals the array size.
            int nbrParms = 2;
            int index = 0;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_PERMIT_DTO_BY_PERMIT_NBR);
                DbParameter[] parameters = CreateDBParameter(cmd, nbrParms);
                PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(parameters[index++], "PERMIT_NBR", permitNbr);
                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();

                // As in getPermitDto, each row overwrites dto, so duplicate permit numbers under
                // one account yield the last row read.
                while (dr.Read())
                {
                    dto = this.rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other catch blocks, this log call passes only the message and does
                // not include the exception object.
                logger.fatal("Excepton ODPermitDaoSql.getPermitDtoByPermitNbr()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message);
                // The DaoException thrown here has a fixed message and no inner exception, so the
                // original error is visible only through the log line above.
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtoByPermitNbr() : ");
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (con != null) { con.Close(); }
            }

            logger.debug("Exiting ODPermitDaoSql.getPermitDtoByPermitNbr()");
            // Returns null when the permit number is not found under the account.
            return dto;
        }

    }
}
