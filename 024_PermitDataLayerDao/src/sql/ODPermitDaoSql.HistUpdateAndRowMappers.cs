/*
 * Reads and writes oversize permit records, their history rows and permit search pages. Each
 * public method follows one pattern: it opens a connection with getDatabaseConnection, builds a
 * command with CreateDBCommand, sizes a parameter array with CreateDBParameter, fills each slot
 * with PopulateDBParameter, attaches the array and runs the command. It then closes the connection
 * in a finally block. Any failure is logged at fatal level with the method's inputs and rethrown
 * as a DaoException that wraps the cause. getDtoForMaxYear and getPermitDsForSearchPage build
 * their filter clauses at run time, and the private mappers turn the current reader row into DTOs;
 * getDtoForMaxYear calls rsToDto for each row.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;

#endregion

namespace PermitDataLayer.Dao.sql
{
    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        /// <summary>
        ///     Gets MAX (PERMIT_ISSUE_TS) by Invoice Number.
        /// </summary>
        /// <param name="invoiceNbr">invoiceNbr</param>
        /// <returns></returns>
        public List<ODSupplementDto> getIssueDateByInvoiceNbr(int invoiceNbr)
        {
            // The method returns one ODSupplementDto for each row that
            // SQL_GET_ISSUE_DATE_FROM_INVOICE_NBR yields. Each DTO has only ApplicationNbr and
            // PermitIssueTS set, and the rows are added in the order the reader returns them.
            logger.debug("Entering ODPermitDaoSql.getIssueDateByInvoiceNbr()");

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            // The list is created before the try block, so a query that matches nothing returns an
            // empty list rather than null.
            var issueDateList = new List<ODSupplementDto>();
            string SQL_CONVENTIONAL_VCE_BY_INVOICENBR = string.Empty;
            var paramInd = 0;
            try
            {
                // The connection is opened inside the try block. If opening fails, connection
                // stays null, the finally block skips it, and the error is reported as a
                // DaoException.
                connection = getDatabaseConnection();
                var noofparams = 1;
                SQL_CONVENTIONAL_VCE_BY_INVOICENBR = SQL_GET_ISSUE_DATE_FROM_INVOICE_NBR;
                // The local variable only holds the constant SQL text, so the command runs exactly
                // the shared query for this lookup.
                cmd = CreateDBCommand(connection, SQL_CONVENTIONAL_VCE_BY_INVOICENBR);
                var parameters = CreateDBParameter(cmd, noofparams);
                // The post-increment fills slot 0 and leaves paramInd at 1, which matches the one
                // parameter created.
                PopulateDBParameter(parameters[paramInd++], "INVOICE_NBR", invoiceNbr);

                // The filled parameter array must be attached before ExecuteReader. If it is not,
                // the INVOICE_NBR placeholder has no value when the query runs.
                cmd.Parameters.AddRange(parameters);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    ODSupplementDto issueDateDto = null;
                    // This check does not change the result. Rows are added only while Read
                    // succeeds.
                    if (rs != null)
                    {
                        issueDateDto = new ODSupplementDto();
                        // Columns are read by name, so the query's select list must include
                        // APPLICATION_NBR and PERMIT_ISSUE_TS under these exact names.
                        issueDateDto.ApplicationNbr = getIntValue(rs, "APPLICATION_NBR");
                        issueDateDto.PermitIssueTS = getDateTimeValue(rs, "PERMIT_ISSUE_TS");
                        issueDateList.Add(issueDateDto);
                    }
                }
            }
            catch (Exception ex)
            {
                var dataInfo = new Dictionary<string, object>();
                dataInfo.Add("FINANCIAL_TRANS", invoiceNbr);
                // The invoice number is logged under the key FINANCIAL_TRANS, so it can be traced
                // in the fatal log before the error is rethrown as a DaoException.
                logger.fatal("Excepton ODPermitDaoSql.getIssueDateByInvoiceNbr()-Data[" + StringUtil.GiveStringOfParas(dataInfo) + "]" + ex.Message, ex);
                // The original exception is passed as the inner exception, which keeps the
                // database error and its stack for the caller.
                throw new DaoException("Exception : ODPermitDaoSql.getIssueDateByInvoiceNbr() : " + ex.Message, ex);
            }
            finally
            {
                // Only the command and the connection are released. The reader is left to close
                // along with its connection.
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getIssueDateByInvoiceNbr()");
            // On success the list holds every row that was read. On failure this line is never
            // reached because the catch block rethrows.
            return
                issueDateList;
        }

        /// <summary>
        ///     Updates MCS_PERMIT_ODOW_HIST
        /// </summary>
        /// <param name="odPermitDto">ODPermitHistDto</param>
        public void updatePermitODOWHist(ODPermitHistDto odPermitDto)
        {
            // The method writes the DTO's key and status values through SQL_UPDATE_ODOW_HIST.
            // Nothing is returned, so the caller cannot tell whether any row matched the keys.
            logger.debug("Entering ODPermitDaoSql.updatePermitODOWHist()");

            DbConnection connection = null;
            DbCommand cmd = null;
               try
            {
                // Every value comes from odPermitDto, so a null DTO throws inside the try block
                // and is reported as a DaoException.
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_UPDATE_ODOW_HIST);
                // Twelve parameter slots are created, and each one is filled by its fixed
                // position.
                DbParameter[] parameters = CreateDBParameter(cmd, 12);
                // The names passed here must match the placeholders in SQL_UPDATE_ODOW_HIST. The
                // slot index only keeps each value in its own array position.
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", odPermitDto.getAccountNbr());
                PopulateDBParameter(parameters[1], "PERMIT_CD", odPermitDto.getPermitCD());
                PopulateDBParameter(parameters[2], "PERMIT_CCYY", odPermitDto.getPermitCCYY());
                PopulateDBParameter(parameters[3], "SEQ_NBR", odPermitDto.getSeqNbr());
                PopulateDBParameter(parameters[4], "PERMIT_TS", odPermitDto.PermitTs);
                PopulateDBParameter(parameters[5], "AC_UID", odPermitDto.getAccUID());
                PopulateDBParameter(parameters[6], "PERMIT_ISSUE_TS", odPermitDto.PermitIssueTS);
                // The status is trimmed before it is bound, so trailing spaces never reach the
                // column. Trim needs a non-null status, and a null one throws inside the try
                // block.
                PopulateDBParameter(parameters[7], "PERMIT_STATUS", odPermitDto.getPermitStatus().Trim());
                PopulateDBParameter(parameters[8], "PERMIT_STATUS_DT", odPermitDto.PermitStatusDT);
                PopulateDBParameter(parameters[9], "LAST_UPD_TS", odPermitDto.getLastUpdTs());
                PopulateDBParameter(parameters[10], "LAST_UPD_USERID", odPermitDto.getLastUpdUserId());
                PopulateDBParameter(parameters[11], "PERMIT_MM", odPermitDto.PermitMm);
                cmd.Parameters.AddRange(parameters);
                // The affected-row count from ExecuteNonQuery is discarded, so an update that
                // matches zero rows ends without an error.
                cmd.ExecuteNonQuery();
                
            }
            catch (Exception ex)
            {
                // The whole DTO is passed to StringUtil.InvokeMethods to build the data part of
                // the fatal log message. The original exception is then wrapped and rethrown.
                logger.fatal("Excepton ODPermitDaoSql.updatePermitODOWHist()-Data[" + StringUtil.InvokeMethods(odPermitDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.updatePermitODOWHist() : " + ex.Message, ex);
            }
            finally
            {
                // The command is cancelled rather than disposed here, and then the connection is
                // closed. Both steps are skipped when the object was never created.
                if (cmd != null)
                    cmd.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.updatePermitODOWHist()");
        }

        /// <summary>
        ///     delete the record based on the account number and permit year
        /// </summary>
        /// <param name="accountNumber">accountNumber</param>
        /// <param name="permityear">permityear</param>
        /// <param name="seqno">seqno</param>
        /// <param name="permitcode">permitcode</param>
        /// <param name="permitts">permitts</param>
        /// <param name="permitMm">permitMm</param>
        public void deletePermitOdowHist(int accountNumber, short permityear, int seqno, string permitcode, DateTime permitts, short permitMm)
        {
            // The delete always binds all six key values: account, permit code, year, sequence
            // number, permit timestamp and month. None of them is optional, so each must match the
            // target row exactly.
            logger.debug("Entering ODPermitDaoSql.deletePermitOdowHist()");
            DbConnection connection = null;
            DbCommand cmd = null;
            // The inputs are gathered before the try block so the catch block can log them when
            // the delete fails.
            var paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNumber", accountNumber);
            paramMap.Add("permitcode", permitcode);
            paramMap.Add("permityear", permityear);
            paramMap.Add("seqno", seqno);
            paramMap.Add("permitts", permitts);
            paramMap.Add("permitMm", permitMm);
            try
            {
                // Opening the connection inside the try block sends a connection failure through
                // the same logging and DaoException path as a failed delete.
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_DELETE_ODOW_HIST);
                // Six slots match the six PopulateDBParameter calls below. Adding a key column
                // means raising this count and filling the new slot.
                DbParameter[] parameters = CreateDBParameter(cmd, 6);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountNumber);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitcode);
                PopulateDBParameter(parameters[2], "PERMIT_CCYY", permityear);
                PopulateDBParameter(parameters[3], "SEQ_NBR", seqno);
                PopulateDBParameter(parameters[4], "PERMIT_TS", permitts);
                PopulateDBParameter(parameters[5], "PERMIT_MM", permitMm);
                cmd.Parameters.AddRange(parameters);
                // The affected-row count is not checked, so deleting a row that does not exist
                // completes silently.
                cmd.ExecuteNonQuery();
                   }
            catch (Exception ex)
            {
                // The map built before the try block gives the log the exact inputs of the failed
                // delete.
                logger.fatal("Exception occured in ODPermitDaoSql.deletePermitOdowHist()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "] :" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.deletePermitOdowHist() : " + ex.Message, ex);
            }
            finally
            {
                // The command is disposed and the connection closed whether or not the delete
                // succeeded.
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.deletePermitOdowHist()");
        }

        /// <summary>
        ///     Based on Given Account, Year and Permit type the Data will come from MCS_PERMIT_ODOW. Based on these values the the
        ///     Max of the Year and all the data for that Permit.
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="permityear">permityear</param>
        /// <param name="permittype">permittype</param>
        /// <returns></returns>
        public ODPermitDto[] getDtoForMaxYear(int accountNbr, short permityear, string permittype, string regName, short permitMm)
        {
            // The method builds a filter tail that is appended to GET_DTO_FOR_MAX_YEAR_SQL. Each
            // input that is set adds one condition, and rows are always limited to the three
            // individual oversize permit codes.
            logger.debug("Entering at ODPermitDaoSql.getDtoForMaxYear()");

            DbDataReader rs = null;
            DbConnection connection = null;
            DbCommand cmd = null;
            ODPermitDto permitDto = null;
            // Rows are collected in an untyped list and converted to an ODPermitDto array just
            // before the method returns, so no rows gives an empty array.
            var permitDtoList = new ArrayList();
            // The filter text starts empty, and each condition is appended with a leading AND, so
            // it extends the condition in the base query.
            var SQL_GETDTO_FOR_MAX_YEAR = "";
            // This map is used only for the fatal log message, and its keys are written as they
            // stand.
            var paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNbr", accountNbr);
            paramInfo.Add("fleetNumber", permityear);
            paramInfo.Add("fleetExpYear", permittype);
            paramInfo.Add("regName", regName);
            paramInfo.Add("permitMm", permitMm);
            try
            {
                connection = getDatabaseConnection();
                // paramInd counts the placeholders added to the SQL, and the parameter array is
                // sized from that count. Every new filter must raise the count and also fill one
                // parameter slot.
                int paramInd = 0;
                // Only -1 turns off the account filter. Any other value, including 0, is bound and
                // compared.
                if (accountNbr != -1)
                {
                    SQL_GETDTO_FOR_MAX_YEAR += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paramInd = paramInd + 1;
                }
                // A positive year is matched exactly. Zero or a negative year binds nothing and
                // switches to the latest-year subquery below.
                if (permityear > 0)
                {
                    SQL_GETDTO_FOR_MAX_YEAR += " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    paramInd = paramInd + 1;
                }
                else if (permityear <= 0)
                {
                    // The correlated subquery keeps only rows whose year is the highest for the
                    // same account, sequence number, permit code and month. For example, if one
                    // permit has rows for two years, only the rows of the later year are returned.
                    // It has no placeholder, so paramInd is not raised.
                    var sqlGetMaxYear = " AND A.PERMIT_CCYY=(SELECT MAX(B.PERMIT_CCYY)" +
                        "  FROM coo.MCS_PERMIT_ODOW  B  \r\n\t\t\t\t\t\t\t\t" +
                                " WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR" +
                        "  AND B.SEQ_NBR = A.SEQ_NBR  \r\n\t\t\t\t\t\t\t\t" +
                                " AND B.PERMIT_CD = A.PERMIT_CD and B.PERMIT_MM = A.PERMIT_MM )";
                    SQL_GETDTO_FOR_MAX_YEAR += sqlGetMaxYear;
                }
                // A blank permit type adds no code condition, so all three oversize codes appended
                // below stay in play.
                if (StringUtil.isNotBlank(permittype))
                {
                    SQL_GETDTO_FOR_MAX_YEAR += " AND A.PERMIT_CD = @PERMIT_CD ";
                    paramInd = paramInd + 1;
                }
                // The business name condition needs the business-name source in the base query.
                // The bound value becomes a prefix pattern when the slots are filled.
                if (!StringUtil.isBlank(regName) && (regName != null))
                {
                    SQL_GETDTO_FOR_MAX_YEAR += " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    paramInd = paramInd + 1;
                }
                // A month of zero or below adds no month condition, so rows from every month are
                // returned.
                if (permitMm > 0)
                {
                    SQL_GETDTO_FOR_MAX_YEAR += " AND A.PERMIT_MM = @PERMIT_MM ";
                    paramInd = paramInd + 1;
                }
                // Oversize Individual Permits - OAOD,OAOW,OAOO
                SQL_GETDTO_FOR_MAX_YEAR += "AND A.PERMIT_CD in ('OAOD','OAOW','OAOO')";

                // The full SQL text, base and filters, is logged at debug level before the command
                // is built, which shows exactly what was run.
                logger.debug("At ODPermitDaoSql.getDtoForMaxYear() - : " + GET_DTO_FOR_MAX_YEAR_SQL + SQL_GETDTO_FOR_MAX_YEAR);
                // The command text is the base query followed by the filters. That text has to be
                // final here, because the parameter array is created against this command.
                cmd = CreateDBCommand(connection, GET_DTO_FOR_MAX_YEAR_SQL + SQL_GETDTO_FOR_MAX_YEAR);

                // The array length must equal the number of placeholders built above. Any mismatch
                // fails when the command runs.
                DbParameter[] parameters = CreateDBParameter(cmd, paramInd);
                // parameterIndex walks the slots under the same conditions that raised paramInd,
                // so each filled slot lines up with one added placeholder.
                int parameterIndex = 0;
                if (accountNbr != -1)
                {
                    PopulateDBParameter(parameters[parameterIndex], "ACCOUNT_NBR", accountNbr);
                    parameterIndex = parameterIndex + 1;
                }
                // When the year is zero or below, no slot is filled, which matches the subquery
                // branch that added no placeholder.
                if (permityear > 0)
                {
                    PopulateDBParameter(parameters[parameterIndex], "PERMIT_CCYY", permityear);
                    parameterIndex = parameterIndex + 1;
                }
                if (StringUtil.isNotBlank(permittype))
                {
                    PopulateDBParameter(parameters[parameterIndex], "PERMIT_CD", permittype);
                    parameterIndex = parameterIndex + 1;
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[parameterIndex], "PERMIT_MM", permitMm);
                    parameterIndex = parameterIndex + 1;
                }
                if (!StringUtil.isBlank(regName) && (regName != null))
                {
                    // The business name is matched as a prefix, so "ACME" becomes "ACME%".
                    PopulateDBParameter(parameters[parameterIndex], "BUS_NAME", regName + "%");
                }
                cmd.Parameters.AddRange(parameters);
                // Each row read becomes one DTO through rsToDto, so the query must return every
                // column that the mapper reads by name.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    permitDto = rsToDto(rs);
                    // BUS_NAME is not part of rsToDto. It is set here, so the base query must
                    // select it in addition to the permit columns.
                    permitDto.setRegName(getStringValue(rs, "BUS_NAME"));
                    permitDtoList.Add(permitDto);
                }
            }
            catch (Exception ex)
            {
                // The input map is logged with the error, and the exception is then rethrown as a
                // DaoException with the cause kept.
                logger.fatal("Exception occured at ODPermitDaoSql.getDtoForMaxYear() -Data[" + StringUtil.GiveStringOfParas(paramInfo) + "] : " + ex.Message, ex);
                throw new DaoException("DbException : ODPermitDaoSql.getDtoForMaxYear() : " + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs in the order reader, command, connection. Each step is skipped if
                // that object was never created.
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Cancel();
                if (connection != null)
                    connection.Close();
            }
            // Trimming before the copy releases the unused capacity of the list.
            permitDtoList.TrimToSize();
            // The debug exit line is written only on success, because a failure rethrows from the
            // catch block.
            logger.debug("Exiting from ODPermitDaoSql.getDtoForMaxYear()");

            // The untyped ArrayList is turned into a typed array here. Every element must be an
            // ODPermitDto, or the conversion throws.
            return (ODPermitDto[])permitDtoList.ToArray(typeof(ODPermitDto));
        }

        /// <summary>
        ///     populate the ODPermitDto from the datareader
        /// </summary>
        /// <param name="rs">rs</param>
        /// <returns></returns>
        private ODPermitDto rsToDto(DbDataReader rs)
        {
            // The method copies one reader row into a new ODPermitDto, column by column. It
            // returns null only when the reader itself is null; otherwise every listed column must
            // be present in the query result.
            ODPermitDto permitDto = null;
            if ((rs != null))
            {
                // A fresh DTO is built for each call, so rows never share state even when the
                // caller reuses the reader in a loop.
                permitDto = new ODPermitDto();
                permitDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                permitDto.setPermitCD(getStringValue(rs, "PERMIT_CD"));
                permitDto.setPermitCCYY(getShortValue(rs, "PERMIT_CCYY"));
                permitDto.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
                permitDto.setAccUID(getIntValue(rs, "AC_UID"));
                permitDto.setPermitEffDT(getDateTimeValue(rs, "PERMIT_EFF_DT"));
                permitDto.setPermitExpDT(getDateTimeValue(rs, "PERMIT_EXP_DT"));
                permitDto.setPermitStatus(getStringValue(rs, "PERMIT_STATUS"));
                permitDto.setPermitStatusDT(getDateTimeValue(rs, "PERMIT_STATUS_DT"));
                permitDto.setRequesterName(getStringValue(rs, "REQUESTOR_NAME"));
                permitDto.setRequesterNbr(getIntValue(rs, "REQUEST_NBR"));
                permitDto.setRequestDt(getDateTimeValue(rs, "REQUEST_DT"));
                permitDto.setRequestType(getStringValue(rs, "REQUEST_TYPE"));
                permitDto.setGrossWGT(getDoubleValue(rs, "GROSS_WGT"));
                permitDto.setTotalAxles(getShortValue(rs, "TOTAL_AXLES"));
                permitDto.setEscortF(getStringValue(rs, "ESCORT_F"));
                permitDto.setIssueTo(getStringValue(rs, "ISSUED_TO"));
                permitDto.setIssueToLimit(getStringValue(rs, "ISSUED_TO_LIMIT"));
                permitDto.setRoutingReqF(getStringValue(rs, "ROUTING_REQUIRED_F"));
                permitDto.setIsConsecutiveDays(getStringValue(rs, "CONSECUTIVE_DAYS"));
                permitDto.setSafetyUsdot(getIntValue(rs, "SAFETY_USDOT"));
                permitDto.setLessorName(getStringValue(rs, "LESSOR"));
                permitDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
                permitDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                permitDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                permitDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                // From here the mapper uses property setters instead of set methods. The values
                // still come from the same row by column name.
                permitDto.OfficeId = getStringValue(rs, "OFFICE_ID");
                permitDto.IdenticalPermits = getIntValue(rs, "NBR_OF_IDENTICAL_PERMIT");
                permitDto.BilingualF = getStringValue(rs, "CRED_LANG_PREF");
                permitDto.MailingAddrUid = getIntValue(rs, "MAILING_ADDR_UID");
                permitDto.ExemptionCode = getStringValue(rs, "EXEMPTION_CODE");
                permitDto.FarmPltVehF = getStringValue(rs, "FARM_PLT_VEH_F");
                permitDto.SrvcLocation = getStringValue(rs, "SRVC_LOCATION");
                permitDto.PermitAppStatus = getStringValue(rs, "PERMIT_APP_STATUS");
                permitDto.OriginalApplicationF = getStringValue(rs, "ORIGINAL_APPLICATION_F");
                permitDto.EvaluationOnlyF = getStringValue(rs, "EVALUATION_ONLY_F");
                permitDto.SuppNbr = getShortValue(rs, "SUP_NBR");
                permitDto.WeekendTravelF = getStringValue(rs, "WEEKEND_TRAVEL_F");
                permitDto.PermitEffDt2 = getDateTimeValue(rs, "PERMIT_EFF_DT2");
                permitDto.PermitExpDt2 = getDateTimeValue(rs, "PERMIT_EXP_DT2");
                permitDto.PermitEffDt3 = getDateTimeValue(rs, "PERMIT_EFF_DT3");
                permitDto.PermitExpDt3 = getDateTimeValue(rs, "PERMIT_EXP_DT3");
                permitDto.PermitMm = getShortValue(rs, "PERMIT_MM");
                permitDto.AppStatusDate = getDateTimeValue(rs, "PERMIT_APP_STATUS_DT");
                // The issue timestamp is read here, so any query that feeds this mapper must
                // include PERMIT_ISSUE_TS.
                permitDto.setPermitIssueTS(getDateTimeValue(rs, "PERMIT_ISSUE_TS"));
                permitDto.ContactUid = getIntValue(rs, "CONTACT_UID");
                permitDto.SrvcProviderMailingAddF = getStringValue(rs, "SRVC_PROVIDER_MAILING_ADDR_F");
            }
            return permitDto;
        }

        /// <summary>
        ///     Populate Dto with data from reader object
        /// </summary>
        /// <param name="rs">rs</param>
        /// <returns></returns>
        private ODPermitHistDto rsToHistDto(DbDataReader rs)
        {
            // The method maps one reader row into a new ODPermitHistDto, and it returns null only
            // when the reader is null. Unlike rsToDto, it also reads PERMIT_TS, which identifies
            // the history row.
            ODPermitHistDto dto = null;
            if ((rs != null))
            {
                dto = new ODPermitHistDto();
                dto.AccountNbr = getIntValue(rs, "ACCOUNT_NBR");
                dto.PermitCD = getStringValue(rs, "PERMIT_CD");
                dto.PermitCCYY = getShortValue(rs, "PERMIT_CCYY");
                dto.SeqNbr = getIntValue(rs, "SEQ_NBR");
                // PERMIT_TS is one of the key values that deletePermitOdowHist and
                // updatePermitODOWHist bind, so this mapper supplies the value those methods need.
                dto.PermitTs = getDateTimeValue(rs, "PERMIT_TS");
                dto.AccUID = getIntValue(rs, "AC_UID");
                dto.PermitIssueTS = getDateTimeValue(rs, "PERMIT_ISSUE_TS");
                dto.PermitEffDT = getDateTimeValue(rs, "PERMIT_EFF_DT");
                dto.PermitExpDT = getDateTimeValue(rs, "PERMIT_EXP_DT");
                dto.PermitStatus = getStringValue(rs, "PERMIT_STATUS");
                dto.PermitStatusDT = getDateTimeValue(rs, "PERMIT_STATUS_DT");
                dto.RequesterName = getStringValue(rs, "REQUESTOR_NAME");
                dto.RequesterNbr = getIntValue(rs, "REQUEST_NBR");
                dto.RequestDt = getDateTimeValue(rs, "REQUEST_DT");
                dto.RequestType = getStringValue(rs, "REQUEST_TYPE");
                dto.GrossWGT = getDoubleValue(rs, "GROSS_WGT");
                dto.TotalAxles = getShortValue(rs, "TOTAL_AXLES");
                dto.EscortF = getStringValue(rs, "ESCORT_F");
                dto.IssueTo = getStringValue(rs, "ISSUED_TO");
                dto.IssueToLimit = getStringValue(rs, "ISSUED_TO_LIMIT");
                dto.RoutingReqF = getStringValue(rs, "ROUTING_REQUIRED_F");
                dto.IsConsecutiveDays = getStringValue(rs, "CONSECUTIVE_DAYS");
                dto.SafetyUsdot = getIntValue(rs, "SAFETY_USDOT");
                dto.LessorName = getStringValue(rs, "LESSOR");
                dto.IdenticalPermits = getIntValue(rs, "NBR_OF_IDENTICAL_PERMIT");
                dto.BilingualF = getStringValue(rs, "CRED_LANG_PREF");
                dto.MailingAddrUid = getIntValue(rs, "MAILING_ADDR_UID");
                dto.ExemptionCode = getStringValue(rs, "EXEMPTION_CODE");
                dto.FarmPltVehF = getStringValue(rs, "FARM_PLT_VEH_F");
                dto.SrvcLocation = getStringValue(rs, "SRVC_LOCATION");
                dto.PermitAppStatus = getStringValue(rs, "PERMIT_APP_STATUS");
                dto.OriginalApplicationF = getStringValue(rs, "ORIGINAL_APPLICATION_F");
                dto.CreateTS = getDateTimeValue(rs, "CREATE_TS");
                dto.CreateUserId = getStringValue(rs, "CREATE_USERID");
                dto.LastUpdTs = getDateTimeValue(rs, "LAST_UPD_TS");
                dto.LastUpdUserId = getStringValue(rs, "LAST_UPD_USERID");
                dto.OfficeId = getStringValue(rs, "OFFICE_ID");
                dto.EvaluationOnlyF = getStringValue(rs, "EVALUATION_ONLY_F");
                dto.SuppNbr = getShortValue(rs, "SUP_NBR");
                dto.WeekendTravelF = getStringValue(rs, "WEEKEND_TRAVEL_F");
                dto.PermitEffDt2 = getDateTimeValue(rs, "PERMIT_EFF_DT2");
                dto.PermitExpDt2 = getDateTimeValue(rs, "PERMIT_EXP_DT2");
                dto.PermitEffDt3 = getDateTimeValue(rs, "PERMIT_EFF_DT3");
                dto.PermitExpDt3 = getDateTimeValue(rs, "PERMIT_EXP_DT3");
                dto.PermitMm = getShortValue(rs, "PERMIT_MM");
                dto.AppStatusDate = getDateTimeValue(rs, "PERMIT_APP_STATUS_DT");
                dto.ContactUid = getIntValue(rs, "CONTACT_UID");
                dto.SrvcProviderMailingAddF = getStringValue(rs, "SRVC_PROVIDER_MAILING_ADDR_F");
            }
            return dto;
        }

        /// <summary>
        ///     This is used to retrieve the result of the permit odow
        /// </summary>
        /// <param name="rs">rs</param>
        /// <returns></returns>
        private ODPermitDto datareaderToDto(DbDataReader rs)
        {
            // The method maps a row that also holds dimensions, vehicle units and route points
            // into a new ODPermitDto. It returns null only when the reader is null.
            ODPermitDto permitDto = null;
            if ((rs != null))
            {
                permitDto = new ODPermitDto();
                permitDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                permitDto.setPermitCD(getStringValue(rs, "PERMIT_CD"));
                permitDto.setPermitCCYY(getShortValue(rs, "PERMIT_CCYY"));
                permitDto.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
                permitDto.setAccUID(getIntValue(rs, "AC_UID"));
                permitDto.setPermitStatusDT(getDateTimeValue(rs, "PERMIT_ISSUE_TS"));
                permitDto.setPermitEffDT(getDateTimeValue(rs, "PERMIT_EFF_DT"));
                permitDto.setPermitExpDT(getDateTimeValue(rs, "PERMIT_EXP_DT"));
                permitDto.setPermitStatus(getStringValue(rs, "PERMIT_STATUS"));
                // This line sets PermitStatusDT after it was set above from PERMIT_ISSUE_TS, so
                // this value is the one kept.
                permitDto.setPermitStatusDT(getDateTimeValue(rs, "PERMIT_STATUS_DT"));
                permitDto.setRequesterName(getStringValue(rs, "REQUESTOR_NAME"));
                permitDto.setRequesterNbr(getIntValue(rs, "REQUEST_NBR"));
                permitDto.setRequestDt(getDateTimeValue(rs, "REQUEST_DT"));
                permitDto.setRequestType(getStringValue(rs, "REQUEST_TYPE"));
                // Length, width and height are read as doubles from the OA_ columns, so the query
                // behind this mapper must select them.
                permitDto.setLength(getDoubleValue(rs, "OA_LENGTH"));
                permitDto.setWidth(getDoubleValue(rs, "OA_WIDTH"));
                permitDto.setHeight(getDoubleValue(rs, "OA_HEIGHT"));
                permitDto.setGrossWGT(getDoubleValue(rs, "GROSS_WGT"));
                permitDto.setVehUnits(getShortValue(rs, "TOTAL_VEH_UNITS"));
                permitDto.setTotalAxles(getShortValue(rs, "TOTAL_AXLES"));
                permitDto.setLdEntryPoint(getStringValue(rs, "LD_ENTRYPOINT"));
                // An empty origin is skipped, so the DTO keeps its default value rather than an
                // empty string.
                if (getStringValue(rs, "LD_STARTORIGIN") != "")
                {
                    var startorigin = getStringValue(rs, "LD_STARTORIGIN");
                    // Any # in the stored origin is turned into a comma before it is stored. For
                    // example, a stored value of "CITY#STATE" becomes "CITY,STATE".
                    if (getStringValue(rs, "LD_STARTORIGIN").Contains("#"))
                    {
                        startorigin = getStringValue(rs, "LD_STARTORIGIN").Replace('#', ',');
                    }
                    // The origin setter is called only for a non-empty value, so an empty column
                    // never overwrites the DTO's default.
                    permitDto.setLdStartOrigin(startorigin);
                }
                permitDto.setLdExitPoint(getStringValue(rs, "LD_EXITPOINT"));
                // An empty destination is handled the same way and leaves the default value in
                // place.
                if (getStringValue(rs, "LD_FINALDESTINATION") != "")
                {
                    var finaldestination = getStringValue(rs, "LD_FINALDESTINATION");
                    // The destination gets the same # to comma replacement as the origin, so "A#B"
                    // becomes "A,B".
                    if (getStringValue(rs, "LD_FINALDESTINATION").Contains("#"))
                    {
                        finaldestination = getStringValue(rs, "LD_FINALDESTINATION").Replace('#', ',');
                    }
                    permitDto.setLdFinalDestination(finaldestination);
                }
                permitDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
                permitDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                permitDto.setCombinedVehF(getStringValue(rs, "COMBINED_VEH_F"));
                permitDto.setEscortF(getStringValue(rs, "ESCORT_F"));
                permitDto.setIssueTo(getStringValue(rs, "ISSUED_TO"));
                permitDto.setIssueToLimit(getStringValue(rs, "ISSUED_TO_LIMIT"));
                permitDto.setIntraTravelAuthNbr(getStringValue(rs, "INTRASTATE_TRAVEL_AUTH_NBR"));
                permitDto.setSSRSExemptAuthNbr(getStringValue(rs, "SSRS_EXEMPT_AUTH_NBR"));
                permitDto.setInterStateTravelF(getStringValue(rs, "INTERSTATE_TRAVEL_F"));
                permitDto.setRoutingReqF(getStringValue(rs, "ROUTING_REQUIRED_F"));
                permitDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                permitDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                permitDto.setIsConsecutiveDays(getStringValue(rs, "CONSECUTIVE_DAYS"));
                permitDto.setLessorName(getStringValue(rs, "LESSOR"));
                permitDto.setSafetyUsdot(getIntValue(rs, "SAFETY_USDOT"));
                permitDto.setPermitIssueTS(getDateTimeValue(rs, "PERMIT_ISSUE_TS"));
                // The total distance is kept as a string, as getStringValue returns it, with no
                // numeric conversion.
                permitDto.setTotalDistance(getStringValue(rs, "TOTAL_DIST"));
                permitDto.SuppNbr = getShortValue(rs, "SUP_NBR");
                permitDto.PermitMm = getShortValue(rs, "PERMIT_MM");
                permitDto.ContactUid = getIntValue(rs, "CONTACT_UID");
                permitDto.SrvcProviderMailingAddF = getStringValue(rs, "SRVC_PROVIDER_MAILING_ADDR_F");
            }
            return permitDto;
        }

        /// <summary>
        /// Maps a search result row. PERMIT_EFF_DT is read as a string and then converted, while
        /// PERMIT_EXP_DT is read directly as a date.
        /// </summary>
        private ODPermitDto rsTosearchPermitDto(DbDataReader rs)
        {
            // The method builds a light ODPermitDto for search results, holding keys, permit
            // number, dates, supplement number and month. It returns null only when the reader is
            // null.
            ODPermitDto odPermitDto = null;
            if ((rs != null))
            {
                odPermitDto = new ODPermitDto();
                odPermitDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                odPermitDto.setPermitCD(getStringValue(rs, "PERMIT_CD"));
                odPermitDto.setPermitCCYY(getShortValue(rs, "PERMIT_CCYY"));
                odPermitDto.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
                odPermitDto.setAccUID(getIntValue(rs, "AC_UID"));
                // PERMIT_NBR is read here. The broader mappers above do not read it, so search
                // queries must select it.
                odPermitDto.PermitNbr = getStringValue(rs, "PERMIT_NBR");
                // The effective date goes through StringUtil.ConvertToDateTime, so its result
                // depends on the string format the query returns.
                odPermitDto.PermitEffDT = StringUtil.ConvertToDateTime(getStringValue(rs, "PERMIT_EFF_DT"));
                odPermitDto.setPermitExpDT(getDateTimeValue(rs, "PERMIT_EXP_DT"));
                odPermitDto.SuppNbr = getShortValue(rs, "SUP_NBR");
                odPermitDto.PermitMm = getShortValue(rs, "PERMIT_MM");
            }
            return odPermitDto;
        }

        /// <summary>
        /// Runs a paged, sortable search over permits, filtering by account, permit number, permit
        /// type, business name prefix and month. Each filter is added only when its input is set.
        /// The total row count is counted only when the caller passes -1 or 0 in totalCount; any
        /// other value is kept as it is, so later pages can reuse the count from the first call.
        /// permitNbr, permitCode and legalName must not be null, because they are trimmed without a
        /// null check.
        /// </summary>
        public DataSet getPermitDsForSearchPage(int accountNbr, string permitNbr, string permitCode, string legalName, short permitMm, int CurrentIndex, string SortExpression,
            ref int totalCount, int count, SortDirection sortDirection)
        {
            // The returned DataSet holds only the requested page of rows. totalCount is the only
            // value sent back through ref.
            logger.debug("Entering in ODPermitDaoSql.getPermitDsForSearchPage()");
            var paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNbr", accountNbr);
            paramInfo.Add("PermitNbr", permitNbr);
            paramInfo.Add("PermitCode", permitCode);
            paramInfo.Add("LegalName", legalName);
            paramInfo.Add("permitMm", permitMm);

            DbConnection connection = null;
            DbCommand cmd = null;
            // A new DataSet is created for each call and returned even when the search matches
            // nothing.
            var ValueDataSet = new DataSet();
            // The adapter is made from the provider factory named by getProviderName, so it
            // matches the connection's database provider.
            DbDataAdapter adapter = null;

            // Any value other than Ascending sorts in descending order.
            var strSortOrder = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            var paramInd = 0;
            var SQL_ODOWPERMIT_SEARCH = "";
            // The shared search SQL is the base, and each filter below appends one AND condition
            // to it.
            SQL_ODOWPERMIT_SEARCH += SQL_GET_DS_FOR_ANUAL_IN_PERMIT_ODOW;
            try
            {
                connection = getDatabaseConnection();
                // The adapter is created inside the try block, so an unknown provider name is
                // reported through the same DaoException path.
                adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                // Account numbers of 0 or below leave the search open to every account.
                if (accountNbr > 0)
                {
                    SQL_ODOWPERMIT_SEARCH += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paramInd = paramInd + 1;
                }
                // A blank or null legal name adds no business-name condition, so every business
                // name is included.
                if (!StringUtil.isBlank(legalName) && (legalName != null))
                {
                    SQL_ODOWPERMIT_SEARCH += " AND BC.BUS_NAME LIKE @BUS_NAME";
                    paramInd = paramInd + 1;
                }
                // The permit number is trimmed only for this test. The untrimmed value is what
                // gets bound later.
                if (!StringUtil.isBlank(permitNbr.Trim()))
                {
                    SQL_ODOWPERMIT_SEARCH += " AND B.PERMIT_NBR = @PERMIT_NBR  ";
                    paramInd = paramInd + 1;
                }
                if (!StringUtil.isBlank((permitCode).Trim()))
                {
                    // The self-propelled code widens the filter to four VCE application codes.
                    // These codes are written into the SQL text from constants, not sent as bound
                    // parameters.
                    if (StringUtil.equalsIgnoreCase(permitCode, ODOWConstants.VCECodes.SELF_PROPELLED_VCE_APPLICATION))
                    {
                        SQL_ODOWPERMIT_SEARCH += " AND A.PERMIT_CD IN ('" +
                            ODOWConstants.VCECodes.COVENTIONAL_VCE_APPLICATION + "','" +
                            ODOWConstants.VCECodes.MOBILE_CRANE_VCE_APPLICATION + "','" +
                            ODOWConstants.VCECodes.ROAD_BUILDING_MACHINE_VCE_APPLICATION + "','" +
                            ODOWConstants.VCECodes.SELF_PROPELLED_VCE_APPLICATION + "')  ";
                    }
                    else
                    {
                        SQL_ODOWPERMIT_SEARCH += " AND A.PERMIT_CD = @PERMIT_CD  ";
                    }
                    // paramInd rises by one for the permit-code filter in either branch.
                    paramInd = paramInd + 1;
                }
                   // A month of zero or below leaves the month unfiltered, the same rule that
                   // getDtoForMaxYear uses.
                   if (permitMm > 0)
                {
                    SQL_ODOWPERMIT_SEARCH += " AND A.PERMIT_MM = @PERMIT_MM ";
                    paramInd = paramInd + 1;
                }
                // The command is created only after all filter text is in place, so its SQL
                // matches the parameter count computed above.
                cmd = CreateDBCommand(connection, SQL_ODOWPERMIT_SEARCH);
                // The array length is the total that paramInd reached through the filter checks
                // above.
                DbParameter[] parameters = CreateDBParameter(cmd, paramInd);
                var paramIndex = 0;
                if (accountNbr > 0)
                {
                    // Each post-increment fills the next free slot, so slots are taken in the
                    // order these conditions run.
                    PopulateDBParameter(parameters[paramIndex++], "ACCOUNT_NBR", accountNbr);
                }
                if (!StringUtil.isBlank(permitNbr.Trim()))
                {
                   // The untrimmed permit number is bound, so spaces around it take part in the
                   // equality match.
                   PopulateDBParameter(parameters[paramIndex++], "PERMIT_NBR", permitNbr);
                }
                if (!StringUtil.isBlank((permitCode).Trim()))
                {
                   PopulateDBParameter(parameters[paramIndex++], "PERMIT_CD", permitCode);
                }
                if (legalName.Trim() != "")
                {
                  // Adding a trailing % makes this a prefix match. For example, "ACME" matches any
                  // business name that starts with "ACME".
                  PopulateDBParameter(parameters[paramIndex++], "BUS_NAME", legalName + "%");
                }
                if (permitMm > 0)
                {
                  PopulateDBParameter(parameters[paramIndex++], "PERMIT_MM", permitMm);
                }
                // Counting again only on -1 or 0 saves a second query when paging. The caller must
                // reset totalCount to -1 or 0 whenever the filters change, or the count will
                // describe an older search.
                if (totalCount == -1 || totalCount == 0)
                {
                    // givePagedCount receives the same connection, parameters and filtered SQL, so
                    // the count uses exactly the filters of this search.
                    totalCount = givePagedCount(connection, parameters, SQL_ODOWPERMIT_SEARCH);
                }
                // Paging and sorting are applied on top of the filtered SQL. CurrentIndex, count,
                // SortExpression and the ASC/DESC word are passed through to givePaged.
                adapter.SelectCommand = givePaged(connection, parameters, SQL_ODOWPERMIT_SEARCH, CurrentIndex, SortExpression, strSortOrder, count);
                // Fill runs the paged select command and loads its rows into ValueDataSet as a new
                // table.
                adapter.Fill(ValueDataSet);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitDaoSql.getPermitDsForSearchPage() -Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDsForSearchPage() : " + ex.Message, ex);
            }
            finally
            {
                // The connection is closed only if it is still open. A failure before the
                // connection opens leaves nothing to close.
                if (connection != null && connection.State != ConnectionState.Closed)
                    connection.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getPermitDsForVCEOverDimension()");
            // On success the caller gets the filled DataSet. On failure the catch block rethrows,
            // so no partial DataSet is returned.
            return ValueDataSet;
        }
    }
}
