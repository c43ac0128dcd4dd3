/*
 * Reads client, account, address, invoice and escrow data from the database and turns the rows
 * into DTOs or a paged DataSet. Every query method follows the same path: open a connection
 * through the shared _daoImpl helper, build a command and its parameters, run it, map the row or
 * rows, then close reader, command and connection in a finally block. The rs-to-DTO mappers take a
 * reader already positioned on a row and copy named columns into a new DTO; getCANAccountIFTA and
 * getCANAccountFTAX call them after a successful Read. Failures are logged as fatal and rethrown
 * as a new Exception that keeps the original as its inner exception.
 */
namespace EntDataLayer.Standard.Dao.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using EntDataLayer.Standard.Dao;
    using System.Data.Common;
    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;
    using Utility.Standard.Dto.IFTA;
    using Utility.Standard.Dto.FTAX;

    /// <summary>
    /// EntClientDaoSql
    /// </summary>
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        #region Mappers

        /// <summary>
        /// Copies one IRP account row into a new AccountDto, or returns null when the reader itself
        /// is null. The caller must already have called Read on the reader. Strings are stored
        /// exactly as the _daoImpl getters return them, with no trimming or null-to-empty
        /// conversion, unlike the FTAX and IFTA mappers below.
        /// </summary>
        public AccountDto rsToIRPAccountDto(IDataReader rs)
        {
            AccountDto irpAccountDto = null;
            // A null reader gives a null result rather than an exception, so callers must check
            // the return value.
            if (rs != null)
            {
                irpAccountDto = new AccountDto();
                irpAccountDto.Can = _daoImpl.getIntValue(rs, "CAN");
                irpAccountDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                irpAccountDto.AcStatusInd = _daoImpl.getStringValue(rs, "AC_STAT_IND");
                irpAccountDto.FeeCompInd = _daoImpl.getStringValue(rs, "FEE_COMP_IND");
                irpAccountDto.AcPrivacyInd = _daoImpl.getStringValue(rs, "AC_PRIVACY_IND");
                irpAccountDto.DestroyPlateInd = _daoImpl.getStringValue(rs, "DESTROY_PLATE_IND");
                irpAccountDto.Comment = _daoImpl.getStringValue(rs, "ACT_COMMENT");
                irpAccountDto.AcStatEffDt = _daoImpl.getDateTimeValue(rs, "AC_STAT_EFF_DT");
                irpAccountDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "ACT_TS");
                irpAccountDto.LastUpdUserId = _daoImpl.getStringValue(rs, "ACT_USERID");
                irpAccountDto.EmailInd = _daoImpl.getStringValue(rs, "EMAIL_IND");
                irpAccountDto.BatchRenewalF = _daoImpl.getStringValue(rs, "BATCH_RENEWAL_F");
                irpAccountDto.NoSplitYear = _daoImpl.getStringValue(rs, "NO_SPLT_YR");
                irpAccountDto.PrismOos = _daoImpl.getStringValue(rs, "PRISM_OOS");
                irpAccountDto.NoTear = _daoImpl.getStringValue(rs, "NO_TEAR");
                irpAccountDto.AcLockF = _daoImpl.getStringValue(rs, "AC_LOCK_F");
                irpAccountDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                irpAccountDto.AuditLockF = _daoImpl.getStringValue(rs, "AC_AUDIT_LOCK_F");
                irpAccountDto.AcParentRinInd = _daoImpl.getStringValue(rs, "AC_PARENT_RIN_IND");
                // The parent RIN number goes into AcRin, while the indicator that qualifies it is
                // read into AcParentRinInd just above.
                irpAccountDto.AcRin = _daoImpl.getIntValue(rs, "AC_PARENT_RIN");
                irpAccountDto.CashOnlyLastDt = _daoImpl.getDateTimeValue(rs, "CASH_ONLY_LAST_DT");
                irpAccountDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                irpAccountDto.CashOnlyF = _daoImpl.getStringValue(rs, "CASH_ONLY_F");
                irpAccountDto.NoLockF = _daoImpl.getStringValue(rs, "NO_LOCK_F");
                irpAccountDto.SuspensionF = _daoImpl.getStringValue(rs, "NO_SUSP_F");
                irpAccountDto.TearSusF = _daoImpl.getStringValue(rs, "AC_TEAR_LOCK_F");
                irpAccountDto.TearSusDate = _daoImpl.getDateTimeValue(rs, "NO_TEAR_DT");
                irpAccountDto.NoPurgeF = _daoImpl.getStringValue(rs, "NO_PURGE_F");
                irpAccountDto.ContactSupervisorF = _daoImpl.getStringValue(rs, "CONTACT_SUPERVISOR_F");
                irpAccountDto.AcRetenInd = _daoImpl.getStringValue(rs, "AC_RETENTION_IND");
                irpAccountDto.FaxInd = _daoImpl.getStringValue(rs, "FAX_IND");
                irpAccountDto.ReturnNoticeF = _daoImpl.getStringValue(rs, "RETURN_NOTICE_F");
                irpAccountDto.ReturnDate = _daoImpl.getDateTimeValue(rs, "RETURN_NOTICE_DT");
                irpAccountDto.MCSIP_LEVEL = _daoImpl.getStringValue(rs, "MCSIP_LEVEL");
                irpAccountDto.IFTAAccountNo = _daoImpl.getStringValue(rs, "IFTA_ACCT_NBR");
                irpAccountDto.AccountLockLatePF = _daoImpl.getStringValue(rs, "AC_LOCK_LP_F");
                irpAccountDto.ReturnNoticeType = _daoImpl.getStringValue(rs, "RETURN_NOTICE_TYPE");
                irpAccountDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }
            return irpAccountDto;
        }
        #endregion Mappers

        /// <summary>
        /// Builds and runs a paged escrow inquiry over available escrow records joined to the
        /// newest business client and client rows per CAN. Optional filters are added only for
        /// positive numbers and non-blank strings. totalCount is passed by reference: -1 asks for a
        /// fresh row count, and any other value is reused as given. The tin, ownerRin, nscExcmp,
        /// cvor-as-CAN and other inputs that are zero or blank add no filter, so calling with every
        /// filter empty returns all available escrow rows, one page at a time.
        /// </summary>
        public DataSet getDsClientDtoForEscrowInq(int can, int tin, int cvor, int parentRin, int ownerRin, string legalnm,
        string nscNo, string nscExcmp, int currentindex, string sortExpression, SortDirection sortDirection,
            int count, ref int totalCount)
        {
            logger.debug("Entering in EntClientDaoSql.getDsClientDtoForEscrowInq()");

            IDbConnection conn = null;
            IDbCommand comm = null;

            // Only SortDirection.ASC maps to "ASC"; every other value sorts descending.
            string sortD = (sortDirection.Equals(SortDirection.ASC)) ? "ASC" :
                "DESC";

            // The IRP columns are added to the select list only when the IRP application is
            // present, and the matching LEFT OUTER JOIN on MCS_IR_SUP is added under the same test
            // below, so the two must stay in step.
            string selectClauseIrpPlateBrandAppl = "     SELECT e.*,c.BUS_NAME,c.DBA_NAME,cl.USDOT_NBR,cl.PARENT_RIN,cl.NSC,cl.TIN";

            if (Constants.IsIRPAppPresent)
            {
                selectClauseIrpPlateBrandAppl += ",s.FL_NBR,s.FL_EXP_CCYY,s.FL_EXP_MM,s.SUP_NBR";
            }
            // The correlated MAX(UID1) subquery keeps only the newest MCS_CLIENT row per CAN, so a
            // CAN with several client versions yields one joined row rather than one per version.
            selectClauseIrpPlateBrandAppl += " FROM     " + SCHEMA_TRANS + @".MV_CUST_CR_ESCROW e
                                INNER JOIN  " + SCHEMA_TRANS + @".MCS_BUS_CLIENT c
                                ON e.CAN = c.CAN
                                INNER JOIN " + SCHEMA_TRANS + @".MCS_CLIENT cl
                                on e.CAN= cl.CAN and c.CAN = cl.CAN and cl.UID1 = (select MAX(UID1)  from " + SCHEMA_TRANS + @".MCS_CLIENT where CAN=cl.CAN)";

            if (Constants.IsIRPAppPresent)
            {

                selectClauseIrpPlateBrandAppl += "LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_IR_SUP s
                     ON e.PRE_PAY_SESSION_NBR = s.SESSION_NBR and  c.CAN = s.ACCOUNT_NBR";
            }
            // Only escrow rows with status 'AVL' are returned, and the business client row is
            // narrowed to its newest UID1 in the same way as the client row.
            selectClauseIrpPlateBrandAppl += @" WHERE  e.ESCROW_STAT_IND='AVL'
                        AND c.UID1 = (SELECT Max(UID1)
                          FROM    " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                              WHERE  CAN = c.CAN) ";

            IDbDataAdapter da = null;
            DataSet ds = new DataSet();
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();

                // The optional filter text starts as a single space and is grown by
                // ConcateSqlQueryUtil.concateSqlQuery, one fragment per supplied filter.
                string sqlClauseIfaAppl = " ";
                string sqlClauseIrpPlateBrandAppl = sqlClauseIfaAppl;

                // no counts the filters added, and becomes the size of the parameter array created
                // later, so every fragment added here needs exactly one matching parameter
                // populated below.
                int no = 0;
                if (can > 0)
                {
                    sqlClauseIrpPlateBrandAppl = ConcateSqlQueryUtil.concateSqlQuery(sqlClauseIrpPlateBrandAppl, " cl.CAN = @CAN ");
                    no++;
                }

                if (cvor > 0)
                {
                    // The cvor value is matched against PARENT_RIN only for rows whose
                    // PARENT_RIN_IND is 'C', and uses its own parameter name so it can be combined
                    // with the parentRin filter without a name clash.
                    sqlClauseIrpPlateBrandAppl = ConcateSqlQueryUtil.concateSqlQuery(sqlClauseIrpPlateBrandAppl, " cl.PARENT_RIN_IND='C' AND cl.PARENT_RIN=@PARENT_RIN_C ");
                    no++;
                }
                if (tin > 0)
                {
                    sqlClauseIrpPlateBrandAppl = ConcateSqlQueryUtil.concateSqlQuery(sqlClauseIrpPlateBrandAppl, " cl.TIN= @TIN ");
                    no++;
                }
                if (StringUtil.isNotBlank(legalnm))
                {
                    // The business name is matched with LIKE; the value bound later is upper-cased
                    // and passed through getNameSearchWildCard.
                    sqlClauseIrpPlateBrandAppl = ConcateSqlQueryUtil.concateSqlQuery(sqlClauseIrpPlateBrandAppl, " C.BUS_NAME LIKE @BUS_NAME");
                    no++;
                }

                if (parentRin > 0)
                {
                    sqlClauseIrpPlateBrandAppl = ConcateSqlQueryUtil.concateSqlQuery(sqlClauseIrpPlateBrandAppl, "  cl.PARENT_RIN=@PARENT_RIN ");
                    no++;
                }

                if (StringUtil.isNotBlank(nscNo))
                {
                    sqlClauseIrpPlateBrandAppl = ConcateSqlQueryUtil.concateSqlQuery(sqlClauseIrpPlateBrandAppl, "cl.NSC like @NSC");
                    no++;
                }

                // Only an empty string is replaced by the default sort column CAN; a null
                // sortExpression is passed on unchanged.
                if (sortExpression == "")
                {
                    sortExpression = "CAN";
                }

                // The full SQL is the fixed select and join text followed by the optional filters,
                // and it is used for both the count query and the paged query.
                string whereClause = selectClauseIrpPlateBrandAppl + sqlClauseIrpPlateBrandAppl;
                conn = _daoImpl.getDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, whereClause);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(comm, no);

                // j walks the parameter array in the same order the filters were appended above:
                // CAN, PARENT_RIN_C, TIN, BUS_NAME, PARENT_RIN, NSC. With can=5 and tin=9 only, no
                // is 2, param[0] gets CAN and param[1] gets TIN.
                int j = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "CAN", can);
                }

                if (cvor > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "PARENT_RIN_C", cvor);
                }

                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "TIN", tin);
                }

                if (StringUtil.isNotBlank(legalnm))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "BUS_NAME", _daoImpl.getNameSearchWildCard(legalnm.ToUpper()));

                }

                if (parentRin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "PARENT_RIN", parentRin);
                }
                if (StringUtil.isNotBlank(nscNo))
                {
                    // The NSC value is upper-cased but, unlike the business name, is not wrapped
                    // in wildcards here, so any LIKE pattern must be supplied by the caller.
                    _daoImpl.PopulateIDbDataParameter(param[j++], "NSC", nscNo.ToUpper());
                }

                // The count query runs only when the caller passes -1, which lets later page
                // requests skip it by passing back the total they already received.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, param, whereClause);
                }
                IDbDataParameter[] dataparam = param;
                // givePaged builds the select command for the page that starts at currentindex
                // with count rows, sorted by sortExpression and sortD, and is given the total row
                // count as well.
                da.SelectCommand = _daoImpl.givePaged(conn, dataparam, whereClause, currentindex, count,
                sortExpression, sortD, totalCount);
                // Fill runs the paged command and loads the result into a new table in ds; the
                // adapter opens the connection itself if needed.
                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in EntClientDaoSql.getDsClientDtoForEscrowInq() @ " + e.Message, e);
                // The new exception keeps e as its inner exception, so the original stack trace
                // stays available to callers.
                throw new Exception("Exception @ EntClientDaoSql.getDsClientDtoForEscrowInq() @ " + e.Message, e);
            }
            finally
            {
                /* Disconnect the connection object */
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending in EntClientDaoSql.getDsClientDtoForEscrowInq() ");

            return ds;
        }

        /// <summary>
        /// Loads the program area, amount due, adjustment amount and invoice date for one invoice
        /// number, returning null when no row matches. The number arrives as a string and is
        /// converted to an int before binding, so a non-numeric value fails inside the try block
        /// and is rethrown wrapped like a database error.
        /// </summary>
        public EntInvoiceDto fetchInvoiceDetails(String invoiceNo)
        {

            logger.debug("entering EntClientDaoSql.fetchInvoiceDetails()");

            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            EntInvoiceDto invoice = null;
            // This dictionary is used only to put the input value into the fatal log message when
            // the query fails.
            Dictionary<string, object> ht = new Dictionary<string, object>();
            ht.Add("invoiceNo", invoiceNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, FETCH_INVOICE_DETAILS);
                IDbDataParameter parameter = comm.CreateParameter();
                // Convert.ToInt32 turns a null string into 0, so a null invoice number queries
                // invoice 0 instead of throwing.
                _daoImpl.PopulateIDbDataParameter(parameter, "INVOICE_NBR", Convert.ToInt32(invoiceNo));
                comm.Parameters.Add(parameter);
                rs = comm.ExecuteReader();

                // Only the first row is read; any further rows for the same invoice number are
                // ignored.
                if (rs.Read())
                {
                    invoice = new EntInvoiceDto();
                    invoice.ProgramArea = _daoImpl.getStringValue(rs, "PROGRAM_AREA");
                    invoice.InvoiceAmtDueUsd = _daoImpl.getDecimalValue(rs, "INVOICE_AMT_DUE_USD");
                    invoice.InvoiceAdjAmtUsd = _daoImpl.getDecimalValue(rs, "INVOICE_ADJ_AMT_USD");
                    invoice.InvoiceDt = _daoImpl.getDateTimeValue(rs, "INVOICE_DT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton EntClientDaoSql.fetchInvoiceDetails()-Data[" + SerializationUtil.GiveStringOfParas(ht) + "] Exception @ " + e.Message, e);
                // Unlike most methods here, the rethrown message carries the full text of the base
                // exception, not just the outer message.
                throw new Exception("Exception @ EntClientDaoSql.fetchInvoiceDetails() @ " + e.GetBaseException()?.ToString(), e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting EntClientDaoSql.fetchInvoiceDetails()");

            return invoice;
        }

        ///<summary>
        /// Returns the EntClientAddressDto
        /// </summary>
        public EntClientAddressDto getAddrByCANOnAddressType(int CANNbr, String addressType)
        {
            logger.debug("Entering in EntClientDaoSql.getAddrByCANOnAddressType()");

            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            EntClientAddressDto clientAddrDto = null;

            try
            {
                // The dictionary is filled but not used further in this method.
                Dictionary<string, object> ht = new Dictionary<string, object>();
                ht.Add("CANNbr", CANNbr);
                ht.Add("addressType", addressType);


                conn = _daoImpl.getDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDR_FOR_CLIENT);

                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(comm, 2);

                _daoImpl.PopulateIDbDataParameter(parameter[0], "CAN_IN", CANNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "ADDR_TYPE", addressType);

                _daoImpl.AddRange(comm, parameter);

                rs = comm.ExecuteReader();
                // An empty EntClientAddressDto is created before the read, so when no address
                // matches the method returns that empty object, never null, and callers must test
                // its fields rather than test for null.
                clientAddrDto = new EntClientAddressDto();
                if (rs.Read())
                {
                    // rsToAddrDto maps the first matching row; only one address is returned even
                    // if several rows match.
                    clientAddrDto = rsToAddrDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.getAddrByCANOnAddressType()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.getAddrByCANOnAddressType()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.getAddrByCANOnAddressType()");
            return clientAddrDto;
        }
        #region IFTA
        /// <summary>
        /// Fetches the IFTA account for a CAN and maps it through rsToDtoIFTA, returning null when
        /// no row is found.
        /// </summary>
        public IfClientDto getCANAccountIFTA(int CANNbr)
        {
            logger.debug("Entering in EntClientDaoSql.getCANAccountIFTA()");

            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            IfClientDto clientDto = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_GET_CAN_ACCOUNT);
                // A one-element array is built by hand and passed to AddRange, which attaches the
                // parameter to the command.
                IDbDataParameter[] parameter = new IDbDataParameter[1];

                parameter[0] = comm.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter[0], "CAN_IN", CANNbr);

                _daoImpl.AddRange(comm, parameter);

                rs = comm.ExecuteReader();

                // The first row alone is mapped, and rsToDtoIFTA replaces the object created on
                // the line before.
                if (rs.Read())
                {
                    clientDto = new IfClientDto();
                    clientDto = rsToDtoIFTA(rs);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton EntClientDaoSql.getCANAccountIFTA() - Exception : " + e?.ToString());
                throw new Exception("Exception in EntClientDaoSql.getCANAccountIFTA()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of EntClientDaoSql.getCANAccountIFTA() - Exception : " + e?.ToString(), e);
                throw new Exception("Exception in EntClientDaoSql.getCANAccountIFTA()-" + e.Message, e);
            }
            finally
            {

                // This debug line runs in the finally block, so it is written on both the success
                // path and the failure path, before the resources are closed.
                logger.debug("exiting EntClientDaoSql.getCANAccountIFTA()");
                if (rs != null)
                    rs.Close();
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getCANAccountIFTA()");
            return clientDto;
        }


        #endregion IFTA

        #region FTAX
        /// <summary>
        /// Fetches the FTAX account for a CAN and maps it through rsToDtoFTAX, returning null when
        /// no row matches. The flow, including the two catch blocks and the finally logging,
        /// mirrors getCANAccountIFTA, with SQL_GET_CAN_ACCOUNT_FTAX as the query.
        /// </summary>
        public FtClientDto getCANAccountFTAX(int CANNbr)
        {
            logger.debug("Entering in EntClientDaoSql.getCANAccountFTAX()");

            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            FtClientDto clientDto = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_GET_CAN_ACCOUNT_FTAX);
                IDbDataParameter[] parameter = new IDbDataParameter[1];

                parameter[0] = comm.CreateParameter();
                // The parameter is named CAN_IN, the same name the IFTA and address queries use
                // for the account number.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "CAN_IN", CANNbr);

                _daoImpl.AddRange(comm, parameter);

                rs = comm.ExecuteReader();

                if (rs.Read())
                {
                    clientDto = new FtClientDto();
                    clientDto = rsToDtoFTAX(rs);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton EntClientDaoSql.getCANAccountFTAX() - Exception : " + e?.ToString());
                throw new Exception("Exception in EntClientDaoSql.getCANAccountFTAX()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of IfClientDaoSql.getCANAccountFTAX() - Exception : " + e?.ToString(), e);
                throw new Exception("Exception in EntClientDaoSql.getAddrByCANOnAddressType()-" + e.Message, e);
            }
            finally
            {

                // As in the IFTA method, this runs on both the success path and the failure path.
                logger.debug("exiting EntClientDaoSql.getCANAccountFTAX()");
                if (rs != null)
                    rs.Close();
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getCANAccountFTAX()");
            return clientDto;
        }


        #endregion FTAX

        /// <summary>
        /// Copies one FTAX account row into a new FtClientDto, or returns null for a null reader.
        /// Every string column is trimmed and a null string becomes "", so callers never see null
        /// in AcStatusInd, LastUpdUserId, OfficeId or WorkstationId. Number and date values are
        /// stored as the getters return them.
        /// </summary>
        public FtClientDto rsToDtoFTAX(IDataReader rs)
        {
            FtClientDto ftClientDto = null;
            if (rs != null)
            {
                ftClientDto = new FtClientDto();
                Int32 canNbr = _daoImpl.getIntValue(rs, "CAN");
                ftClientDto.Can = canNbr;
                int accountSeq = _daoImpl.getIntValue(rs, "AC_SEQ_NBR");
                ftClientDto.AccountSeq = accountSeq;
                string acStatusInd = _daoImpl.getStringValue(rs, "AC_STAT_IND");
                // For example, an AC_STAT_IND value of "A  " is stored as "A", and a null value is
                // stored as "".
                ftClientDto.AcStatusInd = (acStatusInd == null) ? "" : acStatusInd.Trim();
                DateTime acStatEffDt = _daoImpl.getDateTimeValue(rs, "AC_STAT_EFF_DT");
                ftClientDto.AcStatEffDt = acStatEffDt;
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                ftClientDto.LastUpdTs = lastUpdTs;
                string lastUpdtUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                ftClientDto.LastUpdUserId = (lastUpdtUserId == null) ? "" : lastUpdtUserId.Trim();
                string officeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                ftClientDto.OfficeId = (officeId == null) ? "" : officeId.Trim();
                string workstation = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                ftClientDto.WorkstationId = (workstation == null) ? "" : workstation.Trim();
            }
            return ftClientDto;
        }

        /// <summary>
        /// Copies one IFTA account row into a new IfClientDto, or returns null for a null reader.
        /// As with the FTAX mapper, string columns are trimmed and null becomes "", while the year
        /// columns are read as shorts and the dates are copied as returned.
        /// </summary>
        public IfClientDto rsToDtoIFTA(IDataReader rs)
        {
            IfClientDto ifClientDto = null;
            if (rs != null)
            {
                ifClientDto = new IfClientDto();
                Int32 canNbr = _daoImpl.getIntValue(rs, "CAN");
                ifClientDto.Can = canNbr;
                int accountSeq = _daoImpl.getIntValue(rs, "AC_SEQ_NBR");
                ifClientDto.AccountSeq = accountSeq;
                string acStatusInd = _daoImpl.getStringValue(rs, "AC_STAT_IND");
                ifClientDto.AcStatusInd = (acStatusInd == null) ? "" : acStatusInd.Trim();
                string prvIfLicF = _daoImpl.getStringValue(rs, "PRV_IF_LIC_F");
                ifClientDto.PrvIfLic = (prvIfLicF == null) ? "" : prvIfLicF.Trim();
                string prvIfJr = _daoImpl.getStringValue(rs, "PRV_IF_JUR");
                ifClientDto.PrvIfJurLic = (prvIfJr == null) ? "" : prvIfJr.Trim();
                ifClientDto.PrvIfJurLicYr = _daoImpl.getShortValue(rs, "PRV_IF_JUR_CCYY");
                string prvIfSusF = _daoImpl.getStringValue(rs, "PRV_IF_SUSP_F");
                ifClientDto.PrvIfSus = (prvIfSusF == null) ? "" : prvIfSusF.Trim();
                // PrvIfJurSus is filled from the FL_STATUS_IND column, not from a PRV_JUR column.
                string prvJrSuspInd = _daoImpl.getStringValue(rs, "FL_STATUS_IND");
                ifClientDto.PrvIfJurSus = (prvJrSuspInd == null) ? "" : prvJrSuspInd.Trim();
                ifClientDto.PrvIfJurSusYr = _daoImpl.getShortValue(rs, "PRV_JUR_SUSP_CCYY");
                // The comment is held as an object and converted with ToString before trimming; a
                // null value still becomes "".
                Object mCSCommet = _daoImpl.getStringValue(rs, "MCS_COMMENT");
                ifClientDto.Comment = (mCSCommet == null) ? "" : mCSCommet.ToString().Trim();
                DateTime acStatEffDt = _daoImpl.getDateTimeValue(rs, "AC_STAT_EFF_DT");
                ifClientDto.AcStatEffDt = acStatEffDt;
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                ifClientDto.LastUpdTs = lastUpdTs;
                string lastUpdtUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                ifClientDto.LastUpdUserId = (lastUpdtUserId == null) ? "" : lastUpdtUserId.Trim();
                string officeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                ifClientDto.OfficeId = (officeId == null) ? "" : officeId.Trim();
                string workstation = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                ifClientDto.WorkstationId = (workstation == null) ? "" : workstation.Trim();
            }
            return ifClientDto;
        }

        /// <summary>
        /// Finds the first client matching the given service provider and client filters, using a
        /// base query chosen by appType. Returns null when no row matches. Each positive number
        /// adds one filter and one parameter, and zero or negative values are left out.
        /// </summary>
        public EntClientDto getClientDtoForIrpForSrvcPrvdr(int srvcPrvdrId, int can, int usdot,
         int tin, string appType)
        {
            logger.debug("Entering in EntClientDaoSql.getClientDtoForIrpForSrvcPrvdr()");

            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            EntClientDto clientDto = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                string strQuery = string.Empty;

                // appType is compared without regard to case: "IRP", "IFTA" and "O/O" each select
                // their own base query. Any other value leaves the query as the empty string.
                if (StringUtil.equalsIgnoreCase(appType, "IRP"))
                {
                    strQuery = SQL_GET_DETAILS_FOR_IRP_FOR_SRVC;
                }

                if (StringUtil.equalsIgnoreCase(appType, "IFTA"))
                {
                    strQuery = SQL_GET_DETAILS_FOR_IFTA_FOR_SRVC;
                }

                if (StringUtil.equalsIgnoreCase(appType, "O/O"))
                {
                    strQuery = SQL_GET_DETAILS_FOR_PRMT_FOR_SRVC;
                }

                // no counts the filters, and the parameter array is created with that size, so the
                // appended clauses and the populated parameters must stay in the same order and
                // number.
                int no = 0;
                if (can > 0)
                {
                    // Each filter is appended with a leading AND to the end of the chosen base
                    // query.
                    strQuery = strQuery + " AND C.CAN=@CAN";
                    no++;
                }

                if (usdot > 0)
                {
                    strQuery = strQuery + " AND C.USDOT_NBR=@USDOT_NBR";
                    no++;
                }

                if (tin > 0)
                {
                    strQuery = strQuery + " AND C.TIN=@TIN";
                    no++;
                }

                if (srvcPrvdrId > 0)
                {
                    strQuery = strQuery + " AND F.SRVC_PRVDR_ID=@SRVC_PRVDR_ID";
                    no++;
                }

                comm = _daoImpl.CreateIDbCommand(conn, strQuery);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(comm, no);

                // Parameters are filled in the order CAN, USDOT_NBR, TIN, SRVC_PRVDR_ID. With
                // can=5, usdot=0, tin=7 and srvcPrvdrId=0, no is 2, so param[0] is CAN and
                // param[1] is TIN.
                int j = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "CAN", can);
                }

                if (usdot > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "USDOT_NBR", usdot);
                }

                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "TIN", tin);
                }

                if (srvcPrvdrId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "SRVC_PRVDR_ID", srvcPrvdrId);
                }

                _daoImpl.AddRange(comm, param);
                rs = comm.ExecuteReader();

                // Only the first matching row is mapped through rsToEntClientDto; any further rows
                // are ignored.
                if (rs.Read())
                {
                    clientDto = rsToEntClientDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton EntClientDaoSql.getClientDtoForIrpForSrvcPrvdr() - Exception : " + e?.ToString());
                throw new Exception("Exception in EntClientDaoSql.getClientDtoForIrpForSrvcPrvdr()-" + e.Message, e);
            }
            finally
            {

                logger.debug("exiting EntClientDaoSql.getClientDtoForIrpForSrvcPrvdr()");
                if (rs != null)
                    rs.Close();
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getClientDtoForIrpForSrvcPrvdr()");
            return clientDto;
        }

        ///<summary>
        /// Returns the ClientDto List for valid TIN in client
        /// </summary>
        public List<EntClientDto> searchTinEntClientDtoWithAllStatus(int tin)
        {
            logger.debug("Entering of EntClientDaoSql.searchTinEntClientDtoWithAllStatus() ");

            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            // The list is created before the query, so callers get an empty list when no rows
            // match, and a failure throws instead of returning a partial list.
            List<EntClientDto> lstClientDto = new List<EntClientDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, SEARCH_TIN_DUP_FOR_ALL_STATUS);

                IDbDataParameter parameter = comm.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "TIN", tin);
                comm.Parameters.Add(parameter);

                rs = comm.ExecuteReader();

                // Each row becomes its own EntClientDto and is added to the list in the order the
                // reader returns them.
                while (rs.Read())
                {
                    var clientDto = new EntClientDto();
                    clientDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                    clientDto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                    clientDto.setTinType(_daoImpl.getStringValue(rs, "TIN_TYPE"));
                    clientDto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                    clientDto.setClientAppType(_daoImpl.getStringValue(rs, "CLIENT_APP_TYPE"));
                    clientDto.setClientStatus(_daoImpl.getStringValue(rs, "CLIENT_STATUS"));
                    // setUsdotNo is called here with DUP_CAN and again two lines below with
                    // USDOT_NBR, so the value left on the DTO is the one read from USDOT_NBR.
                    clientDto.setUsdotNo(_daoImpl.getIntValue(rs, "DUP_CAN"));
                    clientDto.setClientType(_daoImpl.getStringValue(rs, "CLIENT_TYPE"));
                    clientDto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    clientDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                    clientDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                    clientDto.setComment(_daoImpl.getStringValue(rs, "MCS_COMMENT"));
                    clientDto.setIrpLegacyNbr(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                    clientDto.setRecordRetentionF(_daoImpl.getStringValue(rs, "RECORD_RETENTION_F"));
                    clientDto.setRetentionDate(_daoImpl.getDateTimeValue(rs, "RETENTION_DT"));
                    clientDto.setNSFFlag(_daoImpl.getStringValue(rs, "NSF_F"));
                    // From here on the values are set through properties and fields instead of
                    // setter methods; the reading works the same way.
                    clientDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                    clientDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    clientDto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");
                    clientDto.carrierType = _daoImpl.getStringValue(rs, "CARRIER_TYPE");
                    clientDto.regType = _daoImpl.getStringValue(rs, "REG_TYPE");
                    lstClientDto.Add(clientDto);
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.searchTinEntClientDtoWithAllStatus()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.searchTinEntClientDtoWithAllStatus()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (comm != null)
                    comm.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting from EntClientDaoSql.searchTinEntClientDtoWithAllStatus() ");

            return lstClientDto;
        }


    }
}
