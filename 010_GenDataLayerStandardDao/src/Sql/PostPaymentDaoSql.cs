/*
 * Runs post-payment searches over the cart, invoice-payment, invoice and business-client tables,
 * and returns the rows either as PostPaymentSearchDto lists or, for the paged search, as a
 * DataSet. The filtered searches start from a fixed SQL string held in a static field. They append
 * an " AND ..." condition for each search field the caller has set and count the bind parameters
 * those conditions need. They then ask the IDao given to the constructor for a connection, a
 * command and a parameter array of that size, and fill the array in the same order. Rows are
 * mapped by the shared rsToDtoPostDto, and any caller-supplied sort column goes through
 * getSortColumn before it reaches ORDER BY. Every public method logs a failure and rethrows it as
 * a DaoException, and closes its connection in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// SQL data-access implementation of PostPaymentDao. It builds each query by string
    /// concatenation on a BasicDao base, and all database work goes through the IDao held in
    /// _daoImpl.
    /// </summary>
    public class PostPaymentDaoSql : BasicDao, PostPaymentDao
    {
        /// <summary>
        /// Sets the fields inherited from BasicDao: the IDao that supplies connections, commands
        /// and parameters, a logger bound to this type, and the initialized flag. No connection is
        /// opened here; each method opens its own and closes it before returning.
        /// </summary>
        public PostPaymentDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(PostPaymentDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Checks a sort column before it is concatenated into ORDER BY, because the column name
        /// cannot be sent as a bind parameter.
        /// </summary>
        private static string getSortColumn(string sortExpression)
        {
            // When StringUtil.isBlank reports the input blank, it is returned unchanged, and the
            // callers then add no ORDER BY at all.
            if (StringUtil.isBlank(sortExpression)) return sortExpression;
            string column = sortExpression.Trim();
            // Accepts only word characters, optionally in dot-separated parts. For example,
            // "C.CART_ID" and "CART_ID" pass, while "C.CART_ID DESC" fails because of the space
            // and "C.CART_ID;" fails because of the semicolon. The direction is kept separate in
            // the callers' sortOrder.
            if (!Regex.IsMatch(column, @"^\w+(\.\w+)*$"))
            {
                throw new ArgumentException("Invalid sort expression.");
            }
            return column;
        }

        /// <summary>
        /// Returns the invoices on carts that match the search DTO, optionally limited to invoices
        /// that have an IR or permit supplement in one of the given statuses, sorted by the given
        /// column. The result is an empty list, never null, when nothing matches.
        /// </summary>
        public List<PostPaymentSearchDto> getPostPaymentVobyInvoiceid(SessionContext context, PostPaymentSearchDto PostpaymentDto, List<string> supplementstatus, List<string> taxreturnstatus, bool isFromPostPayment = false,
                                                                    string SortExpression = "C.CART_ID", SortDirection SortDirection = SortDirection.DESC)
        {
            logger.debug("Entering PostPaymentDaoSql().getPostPaymentVobyInvoiceid()");
            List<PostPaymentSearchDto> lst = new List<PostPaymentSearchDto>();

            // Any SortDirection value other than ASC is treated as DESC.
            String sortOrder = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            String sortClause = "";

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                // Validation runs inside the try, so an ArgumentException for a bad sort column
                // reaches the caller wrapped in a DaoException.
                SortExpression = getSortColumn(SortExpression);
                // paramPos counts the placeholders added to the SQL. It must equal the number of
                // PopulateIDbDataParameter calls below, because the parameter array is created
                // with exactly that length.
                int paramPos = 0;
                String whereClause = "";

                String sqlQuery = null;

                // The status codes are inlined into the SQL through
                // getCommaSeparatedStringFromArray, not bound as parameters, so they add nothing
                // to paramPos. An invoice qualifies if either the IR supplement table or the
                // permit supplement table has a matching row. An empty list adds no condition, and
                // a null list throws inside the try and comes back as a DaoException.
                if (supplementstatus.Count > 0)
                {
                    whereClause += " AND ( EXISTS (SELECT 1\r\n" 
                                 + "                     FROM   " + SCHEMA + ".MCS_IR_SUP\r\n" 
                                 + "                     WHERE  INVOICE_NBR = IP.INV_ID\r\n"
                                 + "                            AND SUP_STAT_IND IN (" + StringUtil.getCommaSeparatedStringFromArray(supplementstatus.ToArray()) + "))";
                    whereClause += "               OR EXISTS (SELECT 1\r\n" 
                                 + "                         FROM   " + OOSCHEMA + ".MCS_PERMIT_ODOW_SUP\r\n"
                                 + "                         WHERE  INVOICE_NBR = IP.INV_ID\r\n"
                                 + "                                AND SUP_STAT_IND IN  (" + StringUtil.getCommaSeparatedStringFromArray(supplementstatus.ToArray()) + ")))";
                }
                // Zero or a negative cart id means the filter is not set. The same "> 0" test on
                // the other numeric fields marks them unset as well.
                if (PostpaymentDto.CartId > 0)
                {
                    whereClause += " AND IP.CART_ID =@CART_ID ";
                    paramPos++;
                }
                // DateTime.MinValue marks an unset payment date. A set date becomes a half-open
                // range [PaymentDt, PaymentDt + 1 day). A midnight value matches every receipt on
                // that calendar day, while a value with a time of day matches the following 24
                // hours instead. The range needs two placeholders, hence += 2.
                if (PostpaymentDto.PaymentDt != DateTime.MinValue)
                {
                    whereClause += " AND IP.RECT_DT >=@RECT_DT and IP.RECT_DT < @RECT_DT_NEXT_DAY";
                    paramPos += 2;
                }
                if (PostpaymentDto.InvoiceNbr > 0)
                {
                    whereClause += " AND IP.INV_ID =@INV_ID ";
                    paramPos++;
                }
                if (PostpaymentDto.AccountNo > 0)
                {
                    whereClause += " AND  BC.CAN=@ACCOUNT_NBR";
                    paramPos++;
                }
                // The LIKE operand is bound as a parameter. Its pattern text comes from
                // getNameSearchWildCard when the parameters are filled below.
                if (StringUtil.isNotBlank(PostpaymentDto.LegalName))
                {
                    whereClause += " AND BC.BUS_NAME LIKE @NAME1 ";
                    paramPos++;
                }
                if (StringUtil.isNotBlank(PostpaymentDto.Accname2))
                {
                    whereClause += " AND BC.DBA_NAME LIKE @NAME2 ";
                    paramPos++;
                }

                // The ORDER BY is built only from the validated column and the fixed ASC/DESC
                // word. A blank SortExpression leaves the result unordered.
                if (!StringUtil.isBlank(SortExpression))
                {
                    sortClause = " ORDER BY " + SortExpression + " " + sortOrder;
                }

                // The base query ends with a complete WHERE condition, which lets each appended
                // fragment start with " AND". The sort clause must come last.
                sqlQuery = SQL_PostPaymentVo + whereClause + sortClause;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                // The array length is fixed by paramPos. The blocks that follow must repeat the
                // conditions above in the same order, so each placeholder gets exactly one slot.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, paramPos);

                // i walks the parameter array. Each condition that added a placeholder advances it
                // by the same amount it added to paramPos, so after the last block i equals
                // paramPos.
                int i = 0;
                if (PostpaymentDto.CartId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "CART_ID", PostpaymentDto.CartId);
                }
                if (PostpaymentDto.PaymentDt != DateTime.MinValue)
                {
                    // Binds the same two bounds the SQL range expects: the start value as given,
                    // and the start plus one day as the exclusive end.
                    _daoImpl.PopulateIDbDataParameter(param[i++], "RECT_DT", PostpaymentDto.PaymentDt);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "RECT_DT_NEXT_DAY", PostpaymentDto.PaymentDt.AddDays(1));
                }
                if (PostpaymentDto.InvoiceNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "INV_ID", PostpaymentDto.InvoiceNbr);
                }
                if (PostpaymentDto.AccountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", PostpaymentDto.AccountNo);
                }
                if (StringUtil.isNotBlank(PostpaymentDto.LegalName))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "NAME1", _daoImpl.getNameSearchWildCard(PostpaymentDto.LegalName));
                }
                if (StringUtil.isNotBlank(PostpaymentDto.Accname2))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "NAME2", _daoImpl.getNameSearchWildCard(PostpaymentDto.Accname2));
                }
                // Attaches only the filled parameters to the command. When no filter is set, the
                // array is empty and the base query runs as is.
                _daoImpl.AddRange(cmd, param);

                dr = cmd.ExecuteReader();
                // Each row is turned into a new DTO by rsToDtoPostDto, in the order the reader
                // returns them, which is the ORDER BY order when one was added.
                while (dr.Read())
                {
                    lst.Add(rsToDtoPostDto(dr));
                }
            }
            catch (Exception E)
            {
                // Logs the full exception and rethrows a DaoException that keeps the original as
                // its inner exception. Validation, SQL and mapping failures therefore all reach
                // the caller as the same type.
                logger.fatal("Exception in PostPaymentDaoSql().getPostPaymentVobyInvoiceid():" + E);
                throw new DaoException("Exception in PostPaymentDaoSql().getPostPaymentVobyInvoiceid():" + E.Message, E);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting PostPaymentDaoSql().getPostPaymentVobyInvoiceid()");

            return lst;
        }
        /// <summary>
        /// Base query for getPostPaymentVobyInvoiceid. BC.CAN is selected explicitly before *,
        /// ahead of the other CAN columns the wildcard brings in. Only the business-client row with
        /// the highest UID1 for its CAN is joined, so a client with several rows yields one row per
        /// invoice. The client must be the invoice's account and also the cart's owner or payer.
        /// Carts with CART_STAT_IND 'D' are excluded, and only invoices with status 'P' are kept.
        /// </summary>
        private static String SQL_PostPaymentVo = "Select BC.CAN, * from " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY IP, "
                                                        + SCHEMA_TRANS + ".MV_CART C,\r\n"
                                                        + "        " + SCHEMA_TRANS + ".MCS_BUS_CLIENT BC, " +
                                                   SCHEMA_TRANS + ".MCS_INVOICE I\r\n"
                                                   + "        WHERE IP.CART_ID=C.CART_ID\r\n"
                                                   + "        AND IP.INV_ID=I.INVOICE_NBR\r\n"
                                                   + "        AND BC.CAN=I.CAN AND (BC.CAN = C.CAN OR BC.CAN = C.PAYER_CAN) AND (C.CAN = I.CAN OR C.PAYER_CAN = I.CAN)  \r\n"
                                                   + "        AND BC.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS +
                                                   ".MCS_BUS_CLIENT WHERE CAN=BC.CAN)\r\n"
                                                   + "        AND C.CART_STAT_IND !='D' AND I.INVOICE_STATUS = 'P'";

        /// <summary>
        /// Copies the current reader row into a new PostPaymentSearchDto, looking each value up by
        /// column name through the IDao getters. Every query that uses this mapper must therefore
        /// return columns under these names. Fields the row does not carry, such as Accname2, are
        /// left at their defaults.
        /// </summary>
        private PostPaymentSearchDto rsToDtoPostDto(IDataReader dr)
        {
            PostPaymentSearchDto vo = null;

            // Returns null only when no reader is passed. The callers always pass an open reader
            // positioned on a row.
            if (dr != null)
            {
                vo = new PostPaymentSearchDto();

                vo.InvoiceNbr = _daoImpl.getIntValue(dr, "INVOICE_NBR");
                vo.TransactionStatus = _daoImpl.getStringValue(dr, "INVOICE_STATUS");
                vo.TransactionType = _daoImpl.getStringValue(dr, "PROGRAM_TXN_DATA");
                vo.PaymentDt = _daoImpl.getDateTimeValue(dr, "RECT_DT");
                vo.AccountNo = _daoImpl.getIntValue(dr, "CAN");
                vo.ApplicationType = _daoImpl.getStringValue(dr, "PROGRAM_AREA");
                vo.LegalName = _daoImpl.getStringValue(dr, "BUS_NAME");
                vo.CartStatus = _daoImpl.getStringValue(dr, "CART_STAT_IND");
                vo.CartId = _daoImpl.getIntValue(dr, "CART_ID");
                vo.InVoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
                vo.PriorityId = _daoImpl.getIntValue(dr, "PRIORITY_ID");
            }

            return vo;
        }

        /// <summary>
        /// Returns invoices on carts that have a permit supplement in status 'P' for an original
        /// permit application, filtered by the set DTO fields. Results are sorted newest cart first
        /// and then by priority within a cart.
        /// </summary>
        public List<PostPaymentSearchDto> getOOPostPaymentVobyInvoiceid(PostPaymentSearchDto PostpaymentDto)
        {
            logger.debug("Entering PostPaymentDaoSql().getOOPostPaymentVobyInvoiceid()");
            List<PostPaymentSearchDto> lst = new List<PostPaymentSearchDto>();

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                int paramPos = 0;
                // whereClause starts with a space so the base query, which ends in whitespace, can
                // be followed directly by the " AND" fragments.
                String whereClause = " ";
                // The order is fixed here. This method takes no sort argument, so nothing from the
                // caller reaches ORDER BY.
                String sortorder = " ORDER BY C.CART_ID Desc, IP.PRIORITY_ID ";
                String sqlQuery = null;

                if (PostpaymentDto.CartId > 0)
                {
                    whereClause += " AND IP.CART_ID =@CART_ID ";
                    paramPos++;
                }
                if (PostpaymentDto.PaymentDt != DateTime.MinValue)
                {
                    whereClause += " AND IP.RECT_DT >=@RECT_DT and IP.RECT_DT < @RECT_DT_NEXT_DAY";
                    paramPos += 2;
                }
                if (PostpaymentDto.InvoiceNbr > 0)
                {
                    whereClause += " AND IP.INV_ID =@INV_ID ";
                    paramPos++;
                }
                if (PostpaymentDto.AccountNo > 0)
                {
                    // Here the account number is matched against the permit supplement's
                    // ACCOUNT_NBR. That column is the one the base query joins to BC.CAN.
                    whereClause += " AND  S.ACCOUNT_NBR=@ACCOUNT_NBR";
                    paramPos++;
                }
                if (StringUtil.isNotBlank(PostpaymentDto.LegalName))
                {
                    // This method names its legal-name placeholder BUS_NAME rather than NAME1. The
                    // populate call below must use the same name. There is no DBA-name filter in
                    // this search.
                    whereClause += " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    paramPos++;
                }
             
                // The filters go between the base query and the fixed ORDER BY.
                sqlQuery = SQL_OO_PostPaymentVo + whereClause + sortorder;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, paramPos);

                int i = 0;
                // Filled in the same order and under the same conditions as the SQL fragments
                // above, so the parameter count and the placeholders line up.
                if (PostpaymentDto.CartId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "CART_ID", PostpaymentDto.CartId);
                }
                if (PostpaymentDto.PaymentDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "RECT_DT", PostpaymentDto.PaymentDt);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "RECT_DT_NEXT_DAY", PostpaymentDto.PaymentDt.AddDays(1));
                }
                if (PostpaymentDto.InvoiceNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "INV_ID", PostpaymentDto.InvoiceNbr);
                }
                if (PostpaymentDto.AccountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", PostpaymentDto.AccountNo);
                }
                if (StringUtil.isNotBlank(PostpaymentDto.LegalName))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "BUS_NAME", _daoImpl.getNameSearchWildCard(PostpaymentDto.LegalName));
                }

                _daoImpl.AddRange(cmd, param);

                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lst.Add(rsToDtoPostDto(dr));
                }
            }
            catch (Exception E)
            {
                logger.fatal("Exception in PostPaymentDaoSql().getOOPostPaymentVobyInvoiceid():" + E);
                throw new DaoException("Exception in PostPaymentDaoSql().getOOPostPaymentVobyInvoiceid():" + E.Message, E);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting ClassName().getOOPostPaymentVobyInvoiceid()");

            return lst;
        }
        /// <summary>
        /// Base query for the permit search. It joins the permit supplement S to its permit P on
        /// all four key columns: account, permit code, permit year and sequence. It keeps only
        /// permits flagged as original applications and supplements in status 'P'. The business
        /// client is matched on S.ACCOUNT_NBR, and only its highest-UID row is used. The string
        /// ends in whitespace so that appended " AND" fragments stay separate.
        /// </summary>
        private static String SQL_OO_PostPaymentVo = "Select * from " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY IP, "
                                                        + SCHEMA_TRANS + ".MV_CART C, " + OOSCHEMA_TRANS + ".MCS_PERMIT_ODOW_SUP S, "
                                                        + OOSCHEMA_TRANS + ".MCS_PERMIT_ODOW P, "
                                                        + SCHEMA_TRANS + ".MCS_BUS_CLIENT BC, " 
                                                        + SCHEMA_TRANS + ".MCS_INVOICE I\r\n"
                                                   + "        WHERE IP.CART_ID=C.CART_ID\r\n"
                                                   + "        AND IP.INV_ID=S.INVOICE_NBR\r\n"
                                                   + "        AND IP.INV_ID=I.INVOICE_NBR\r\n"
                                                   + "        AND BC.CAN=S.ACCOUNT_NBR\r\n"
                                                   + "        AND BC.UID = (SELECT MAX(UID) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN=BC.CAN)\r\n"
                                                   + "        AND S.SUP_STAT_IND='P' \r\n"
                                                   + "        AND S.ACCOUNT_NBR = P.ACCOUNT_NBR\r\n"
                                                   + "        AND S.PERMIT_CD = P.PERMIT_CD\r\n"
                                                   + "        AND S.PERMIT_CCYY = P.PERMIT_CCYY\r\n"
                                                   + "        AND S.SEQ_NBR = P.SEQ_NBR\r\n"
                                                   + "        AND P.ORIGINAL_APPLICATION_F = 'Y'\r\n"
                                                   + "        ";

        /// <summary>
        /// Returns distinct rows for carts in status 'P' whose most recent payment reference
        /// reconciles to a record with no deposit id, with their invoices, the business-client name
        /// and the receipt date, filtered by the set DTO fields and sorted newest cart first.
        /// </summary>
        public List<PostPaymentSearchDto> getPostPaymentVobyInvoiceidForTitle(PostPaymentSearchDto PostpaymentDto)
        {
            logger.debug("Entering PostPaymentDaoSql().getPostPaymentVobyInvoiceidForTitle()");
            List<PostPaymentSearchDto> lst = new List<PostPaymentSearchDto>();

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                int paramPos = 0;
                String whereClause = " ";
                // A fixed descending order on the cart alias of the title query. No caller input
                // reaches this ORDER BY.
                String sortorder = " ORDER BY A.CART_ID Desc";
                String sqlQuery = null;

                if (PostpaymentDto.CartId > 0)
                {
                    // The title query aliases the invoice-payment table as INV_PAY, not IP, so its
                    // filter fragments differ from the other searches even though the parameter
                    // names match.
                    whereClause += " AND INV_PAY.CART_ID =@CART_ID ";
                    paramPos++;
                }
                if (PostpaymentDto.PaymentDt != DateTime.MinValue)
                {
                    whereClause += " AND INV_PAY.RECT_DT >=@RECT_DT and INV_PAY.RECT_DT < @RECT_DT_NEXT_DAY";
                    paramPos += 2;
                }
                if (PostpaymentDto.InvoiceNbr > 0)
                {
                    whereClause += " AND INV_PAY.INV_ID =@INV_ID ";
                    paramPos++;
                }
                if (PostpaymentDto.AccountNo > 0)
                {
                    whereClause += " AND  BC.CAN=@ACCOUNT_NBR";
                    paramPos++;
                }
                if (StringUtil.isNotBlank(PostpaymentDto.LegalName))
                {
                    whereClause += " AND BC.BUS_NAME LIKE @NAME1 ";
                    paramPos++;
                }
                if (StringUtil.isNotBlank(PostpaymentDto.Accname2))
                {
                    whereClause += " AND BC.DBA_NAME LIKE @NAME2 ";
                    paramPos++;
                }

                // The base query ends in a complete condition, so the " AND" filters can follow it
                // directly, with the fixed sort last.
                sqlQuery = SQL_PostPaymentVo_Title + whereClause + sortorder;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, paramPos);

                int i = 0;
                // The same condition chain as the SQL fragments, so each of the paramPos slots is
                // filled exactly once.
                if (PostpaymentDto.CartId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "CART_ID", PostpaymentDto.CartId);
                }
                if (PostpaymentDto.PaymentDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "RECT_DT", PostpaymentDto.PaymentDt);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "RECT_DT_NEXT_DAY", PostpaymentDto.PaymentDt.AddDays(1));
                }
                if (PostpaymentDto.InvoiceNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "INV_ID", PostpaymentDto.InvoiceNbr);
                }
                if (PostpaymentDto.AccountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", PostpaymentDto.AccountNo);
                }
                if (StringUtil.isNotBlank(PostpaymentDto.LegalName))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "NAME1", _daoImpl.getNameSearchWildCard(PostpaymentDto.LegalName));
                }
                if (StringUtil.isNotBlank(PostpaymentDto.Accname2))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "NAME2", _daoImpl.getNameSearchWildCard(PostpaymentDto.Accname2));
                }

                _daoImpl.AddRange(cmd, param);

                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lst.Add(rsToDtoPostDto(dr));
                }
            }
            catch (Exception E)
            {
                logger.fatal("Exception in PostPaymentDaoSql().getPostPaymentVobyInvoiceidForTitle():" + E);
                throw new DaoException("Exception in PostPaymentDaoSql().getPostPaymentVobyInvoiceidForTitle():" + E.Message, E);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting PostPaymentDaoSql().getPostPaymentVobyInvoiceidForTitle()");

            return lst;
        }

        /// <summary>
        /// Base query for the title search. For each cart A, the innermost subquery finds the
        /// highest PAY_REF_ID in MV_INVOICE_PAY. MV_FIN_PAY turns that reference into
        /// reconciliation ids, and the row qualifies only if some MV_CD_RECON record with one of
        /// those ids has a null DEP_ID. The invoice's session must have status 'P' and the cart
        /// CART_STAT_IND 'P'. DISTINCT removes the duplicates the unjoined recon table would
        /// otherwise multiply.
        /// </summary>
        private static String SQL_PostPaymentVo_Title = @"Select distinct A.*, INV.INVOICE_NBR, INV.INVOICE_STATUS, INV.PROGRAM_TXN_DATA,  INV.CAN, INV.PROGRAM_AREA, BC.BUS_NAME, INV.INVOICE_DT, INV_PAY.RECT_DT from " + SCHEMA_TRANS + ".MV_CART A,  " + SCHEMA_TRANS + @".MV_CD_RECON B, 
    				" + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY INV_PAY, 
    				" + SCHEMA_TRANS + @".MCS_INVOICE INV, 
    				" + SCHEMA + @".MV_SESSION SES,
                    " + SCHEMA_TRANS + @".MCS_BUS_CLIENT BC
    				 WHERE B.RECON_ID IN  
    					(SELECT C.RECON_ID FROM  " + SCHEMA_TRANS + @".MV_FIN_PAY C  
    					WHERE C.PAY_REF_ID=  
    						(SELECT DISTINCT(D.PAY_REF_ID) FROM " + SCHEMA_TRANS + @".MV_INVOICE_PAY D  
    						WHERE D.CART_ID= A.CART_ID AND D.PAY_REF_ID=  
    							(SELECT MAX(H.PAY_REF_ID) FROM  " + SCHEMA_TRANS + @".MV_INVOICE_PAY H  
    							WHERE H.CART_ID = A.CART_ID))) 
					 AND INV_PAY.INV_ID = INV.INVOICE_NBR 
					 AND INV_PAY.CART_ID = A.CART_ID
                     AND BC.CAN=INV.CAN      
                     AND BC.UID = (SELECT MAX(UID) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN=BC.CAN)
					 AND SES.SESSN_ID = INV.SESSION_NBR 
					 AND SES.SESSN_STATUS = 'P' 		
					 AND B.DEP_ID is NULL 
					 AND A.CART_STAT_IND = 'P'";
        /// <summary>
        /// Paged post-payment search. It builds one SQL string from status fragments chosen by
        /// role, the application flags in Constants and isFromPostPayment, plus the DTO filters. It
        /// then fills a DataSet with one page from givePaged. totalCount is in/out: pass -1 to have
        /// the total row count computed and written back, or pass a known count to skip that query.
        /// </summary>
        public DataSet getPostPaymentDtosSearch(SessionContext context, int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, PostPaymentSearchDto postPaymentDto, List<string> supplementStatus, ref int totalCount, bool isFromPostPayment = false)
        {
            logger.debug("Entering in PostPaymentDaoSql.getPostPaymentDtosSearch()");
            DataSet dataset = new DataSet();

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDbDataAdapter adapter = null;

            // Anything other than ASC sorts descending. The same word is used in the ORDER BY and
            // passed to givePaged.
            String sortOrder = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            Dictionary<string, object> extraParams = new Dictionary<string, object>();
            extraParams.Add("CurrentIndex", CurrentIndex);
            extraParams.Add("BlockSize", BlockSize);
            extraParams.Add("SortExpression", SortExpression);
            extraParams.Add("SortDirection", SortDirection);
            extraParams.Add("AccountNo", postPaymentDto.AccountNo);
            extraParams.Add("CartId", postPaymentDto.CartId);
            extraParams.Add("LegalName", postPaymentDto.LegalName);
            extraParams.Add("PaymentDt", postPaymentDto.PaymentDt);

            try
            {
                // Validated inside the try, so a rejected column surfaces as a DaoException.
                SortExpression = getSortColumn(SortExpression);
                String sqlSelect = " ";
                String SqlPaymentStatus = string.Empty;
                // For roles other than the service provider, an invoice passes the IR test when it
                // has no IR supplement or has one in a listed status. The cart must be in status
                // 'P' and the invoice in status 'P'.
                if (!StringUtil.equalsIgnoreCase(context.Role, CustomRoles.ServiceProvider))
                {
                    // Condition added to display issued and payment in progress invoices
                    SqlPaymentStatus = " AND C.CART_STAT_IND = 'P' AND (NOT EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP WHERE INVOICE_NBR = IP.INV_ID)\r\n"
                                    + "\t\t\t            OR EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP WHERE INVOICE_NBR = IP.INV_ID AND SUP_STAT_IND IN ("
                                    + StringUtil.getCommaSeparatedStringFromArray(supplementStatus.ToArray())
                                    + ")) AND  I.INVOICE_STATUS = 'P')";
                }
                else
                {
                    // Condition added to display issued and payment in progress invoices
                    SqlPaymentStatus = " AND C.CART_STAT_IND = 'P' AND(NOT EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP WHERE INVOICE_NBR = IP.INV_ID) \r\n"
                                + "                                OR EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP WHERE INVOICE_NBR = IP.INV_ID AND SUP_STAT_IND IN ("
                                + StringUtil.getCommaSeparatedStringFromArray(supplementStatus.ToArray())
                                + ") AND FL_NBR IN(SELECT FL_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_FL WHERE ACCOUNT_NBR = I.CAN AND SRVC_PRVDR_ID = " + context.SrvcProviderCan.ToString() + "))"
                                + " AND  I.INVOICE_STATUS = 'P')";

                    // Adds the same ownership test for payment plans. Here the supplement status
                    // list is matched against PAY_PLAN_STATUS.
                    SqlPaymentStatus = SqlPaymentStatus + " AND (NOT EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_PAYMENT_PLAN WHERE INVOICE_NBR = IP.INV_ID) \r\n"
                                + "                                OR EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_PAYMENT_PLAN WHERE INVOICE_NBR = IP.INV_ID AND PAY_PLAN_STATUS IN ("
                                + StringUtil.getCommaSeparatedStringFromArray(supplementStatus.ToArray())
                                + ")  AND FL_NBR IN(SELECT FL_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_FL WHERE ACCOUNT_NBR = I.CAN AND SRVC_PRVDR_ID = " + context.SrvcProviderCan.ToString() + "  ))"
                                + "  AND  I.INVOICE_STATUS = 'P')";

                    // Escrow rows with reason 'DEPST' must be in one of the two paymentStatusInd
                    // values named here, and must be on an account served by this provider.
                    // Invoices with no such escrow row pass.
                    SqlPaymentStatus = SqlPaymentStatus + " AND (NOT EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MV_CUST_CR_ESCROW WHERE INV_ID = IP.INV_ID AND ESCROW_REASON ='DEPST')\r\n"
                                + "                                OR EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MV_CUST_CR_ESCROW WHERE INV_ID = IP.INV_ID AND ESCROW_REASON ='DEPST' AND ESCROW_STAT_IND IN ('" + Constants.paymentStatusInd.AVIALABLE + "','" + Constants.paymentStatusInd.Consumed + "') "
                                + "AND CAN IN(SELECT ACCOUNT_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_FL WHERE ACCOUNT_NBR = I.CAN AND SRVC_PRVDR_ID = " + context.SrvcProviderCan.ToString() + "  ))"
                                + "  AND  I.INVOICE_STATUS = 'P') ";

                    // Miscellaneous-charge rows must be on an account that has a fleet under this
                    // provider. Invoices with no miscellaneous row pass.
                    SqlPaymentStatus = SqlPaymentStatus + " AND (NOT EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_MISCELLANEOUS WHERE INVOICE_NBR = IP.INV_ID) \r\n"
                                + "                                OR  EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_MISCELLANEOUS WHERE INVOICE_NBR = IP.INV_ID AND ACCOUNT_NBR IN(SELECT ACCOUNT_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_FL WHERE ACCOUNT_NBR = I.CAN AND SRVC_PRVDR_ID = " + context.SrvcProviderCan.ToString() + "  ))"
                                + "  AND  I.INVOICE_STATUS = 'P')";
                }

                // Condition added to display issued and payment in progress invoices and process status = P(Pending)
                string sqlIftaTaxReturnStatus = " AND (NOT EXISTS (SELECT 1 FROM " + IftaSCHEMA_TRANS + ".MCS_IF_SUP WHERE INVOICE_NBR = IP.INV_ID)\r\n"
                                + "\t\t\t            OR EXISTS (SELECT 1 FROM " + IftaSCHEMA_TRANS + ".MCS_IF_SUP WHERE INVOICE_NBR = IP.INV_ID AND SUP_STAT_IND IN ("
                                + StringUtil.getCommaSeparatedStringFromArray(supplementStatus.ToArray())
                                + ")) AND  I.INVOICE_STATUS = 'P') AND (NOT EXISTS (SELECT 1 FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN WHERE INVOICE_NBR = IP.INV_ID)\r\n"
                                + "\t\t\t            OR EXISTS (SELECT 1 FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN WHERE INVOICE_NBR = IP.INV_ID AND RETURN_STATUS IN ('PART','PAID','CLOS'))" +
                                " AND (I.INVOICE_STATUS in ('I','P') AND I.PROGRAM_AREA = 'IFTA'))"; ;

                // An invoice passes the fuel-tax test only if it has no fuel-tax return or has one
                // in PART, PAID or CLOS. It must also have status 'I' or 'P' and program area
                // 'FTAX'.
                string sqlFuelTaxReturnStatus = " AND (NOT EXISTS (SELECT 1 FROM " + FuelTaxSCHEMA_TRANS + ".MCS_FT_TAX_RETURN WHERE INVOICE_NBR = IP.INV_ID)\r\n"
                                + "\t\t\t            OR EXISTS (SELECT 1 FROM " + FuelTaxSCHEMA_TRANS + ".MCS_FT_TAX_RETURN WHERE INVOICE_NBR = IP.INV_ID AND RETURN_STATUS IN ('PART','PAID','CLOS'))" +
                                " AND (I.INVOICE_STATUS in ('I','P') AND I.PROGRAM_AREA = 'FTAX'))"; ;

                // Condition added to display issued and payment in progress invoices and process status = P(Pending)
                string SqlBatchPaymentStatus = " AND C.CART_STAT_IND = 'P' AND (NOT EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_PMT_SUP WHERE INVOICE_NBR = IP.INV_ID)\r\n"
                                            + "\t\t\t            OR EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_PMT_SUP WHERE INVOICE_NBR = IP.INV_ID AND SUP_STAT_IND IN ("
                                            + StringUtil.getCommaSeparatedStringFromArray(supplementStatus.ToArray())
                                            + ")) AND  I.INVOICE_STATUS = 'P'";

                bool isServiceProvider = StringUtil.equalsIgnoreCase(context.Role, CustomRoles.ServiceProvider);
                if (isServiceProvider)
                {
                    // Only for the service-provider role does the batch-payment test also require
                    // that the invoice-payment row was last updated by the current user. This adds
                    // a placeholder that is counted and filled further down.
                    SqlBatchPaymentStatus += " AND IP.LAST_UPD_USERID = @LAST_UPD_USERID";
                }

                // Closes the group opened at the start of SqlBatchPaymentStatus. It must run after
                // the optional user-id condition, or that condition would sit outside the group.
                SqlBatchPaymentStatus += ")";

                // Condition added to display issued and payment in progress invoices and process status = P(Pending)
                string SqlOOPaymentStatus = " AND C.CART_STAT_IND = 'P' AND (NOT EXISTS (SELECT 1 FROM " + OOSCHEMA_TRANS + ".MCS_PERMIT_ODOW_SUP WHERE INVOICE_NBR = IP.INV_ID)\r\n"
                                            + "\t\t\t            OR EXISTS (SELECT 1 FROM " + OOSCHEMA_TRANS + ".MCS_PERMIT_ODOW_SUP WHERE INVOICE_NBR = IP.INV_ID AND SUP_STAT_IND IN ("
                                            + StringUtil.getCommaSeparatedStringFromArray(supplementStatus.ToArray())
                                            + ")) AND  I.INVOICE_STATUS = 'P')";

                // The adapter is created before the SQL is final. Its SelectCommand is set later
                // from givePaged.
                adapter = _daoImpl.CreateIDbDataAdapter();
                String sqlOrder = "";
                int paramPos = 0;
                bool addUserIdParam = false;
                // When the status list is empty, no status fragment is added at all and only the
                // DTO filters restrict the base query.
                if (supplementStatus.Count > 0)
                {
                    // The post-payment path uses a single IR supplement test: non-'D' cart,
                    // invoice status 'P', and an IR supplement in a listed status. The
                    // application-flag fragments are skipped.
                    if (isFromPostPayment)
                    {
                        sqlSelect = sqlSelect + " AND C.CART_STAT_IND != 'D' AND I.INVOICE_STATUS = 'P' AND EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP WHERE INVOICE_NBR = IP.INV_ID AND SUP_STAT_IND IN ("
                                         + StringUtil.getCommaSeparatedStringFromArray(supplementStatus.ToArray()) + "))";
                    }
                    else
                    {
                        // Each application present in Constants adds its own fragment. The
                        // fragments are ANDed, so an invoice must pass the test of every enabled
                        // application.
                        if (Constants.IsIRPAppPresent)
                        {
                            sqlSelect += SqlPaymentStatus;
                        }
                        if (Constants.IsFuelTaxAppPresent)
                        {
                            sqlSelect += sqlFuelTaxReturnStatus;
                        }
                        if (Constants.IsPermitAppPresent)
                        {
                            sqlSelect += SqlOOPaymentStatus;
                        }
                        if (Constants.IsEnterprisePermitPresent)
                        {
                            sqlSelect += SqlBatchPaymentStatus;
                            // addUserIdParam and the extra count are set under exactly the
                            // conditions that put @LAST_UPD_USERID into the SQL. The parameter
                            // array size and the placeholders therefore agree.
                            if (isServiceProvider)
                            {
                                addUserIdParam = true;
                                paramPos++;
                            }
                        }
                    }
                }

                // From here the filters match the other searches, with IP as the invoice-payment
                // alias and BC.CAN for the account.
                if (postPaymentDto.CartId > 0)
                {
                    sqlSelect += " AND IP.CART_ID =@CART_ID ";
                    paramPos++;
                }
                if (postPaymentDto.PaymentDt != DateTime.MinValue)
                {
                    sqlSelect += " AND IP.RECT_DT >=@RECT_DT and IP.RECT_DT < @RECT_DT_NEXT_DAY";
                    paramPos += 2;
                }
                if (postPaymentDto.InvoiceNbr > 0)
                {
                    sqlSelect += " AND IP.INV_ID =@INV_ID ";
                    paramPos++;
                }
                if (postPaymentDto.AccountNo > 0)
                {
                    sqlSelect += " AND  BC.CAN =@ACCOUNT_NBR";
                    paramPos++;
                }
                if (StringUtil.isNotBlank(postPaymentDto.LegalName))
                {
                    sqlSelect += " AND BC.BUS_NAME LIKE @NAME1 ";
                    paramPos++;
                }
                if (StringUtil.isNotBlank(postPaymentDto.Accname2))
                {
                    sqlSelect += " AND BC.DBA_NAME LIKE @NAME2 ";
                    paramPos++;
                }
                // First and last name filters exist only in this paged search. Each adds one LIKE
                // placeholder.
                if (StringUtil.isNotBlank(postPaymentDto.FirstName))
                {
                    sqlSelect += " AND BC.FIRST_NAME LIKE @FIRST_NAME ";
                    paramPos++;
                }
                if (StringUtil.isNotBlank(postPaymentDto.LastName))
                {
                    sqlSelect += " AND BC.LAST_NAME LIKE @LAST_NAME ";
                    paramPos++;
                }

                // ORDER BY is built from the validated column only. The same column is also handed
                // to givePaged.
                if (!StringUtil.isBlank(SortExpression))
                {
                    sqlOrder = sqlOrder + " ORDER BY " + SortExpression + " " + sortOrder;
                }

                // Fragments are appended to a base query that ends in a complete condition, so
                // each one starts with " AND".
                String sqlQuery = SQL_GET_POST_PAYMENT_VO + sqlSelect + sqlOrder;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                // Sized by paramPos, which now includes the optional user-id slot.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, paramPos);

                int i = 0;
                // The user-id parameter takes slot 0 when present. The DTO filters follow in the
                // same order as their SQL fragments.
                if (addUserIdParam)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID", context.UserId);
                }
                if (postPaymentDto.CartId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "CART_ID", postPaymentDto.CartId);
                }
                if (postPaymentDto.PaymentDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "RECT_DT", postPaymentDto.PaymentDt);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "RECT_DT_NEXT_DAY", postPaymentDto.PaymentDt.AddDays(1));
                }
                if (postPaymentDto.InvoiceNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "INV_ID", postPaymentDto.InvoiceNbr);
                }
                if (postPaymentDto.AccountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", postPaymentDto.AccountNo);
                }
                if (StringUtil.isNotBlank(postPaymentDto.LegalName))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "NAME1", _daoImpl.getNameSearchWildCard(postPaymentDto.LegalName));
                }
                if (StringUtil.isNotBlank(postPaymentDto.Accname2))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "NAME2", _daoImpl.getNameSearchWildCard(postPaymentDto.Accname2));
                }
                if (StringUtil.isNotBlank(postPaymentDto.FirstName))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "FIRST_NAME", _daoImpl.getNameSearchWildCard(postPaymentDto.FirstName));
                }
                if (StringUtil.isNotBlank(postPaymentDto.LastName))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_NAME", _daoImpl.getNameSearchWildCard(postPaymentDto.LastName));
                }
                // -1 means the caller has no total yet. givePagedCount runs over the same SQL and
                // parameters and writes the total back through the ref argument. Any other value
                // is passed on unchanged.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, param, sqlQuery);
                }

                // givePaged builds the command for one page from the full query, the parameters,
                // CurrentIndex, the block size from Constants.UtilSettings, the sort and the
                // total. That command becomes the adapter's SelectCommand.
                adapter.SelectCommand = _daoImpl.givePaged(connection, param, sqlQuery, CurrentIndex, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                    SortExpression, sortOrder, totalCount);
                // Fill runs the page command and loads its rows into the DataSet returned to the
                // caller.
                adapter.Fill(dataset);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in PostPaymentDaoSql.getPostPaymentDtosSearch() @ " + ex.Message, ex);
                throw new DaoException("Exception @ PostPaymentDaoSql.getPostPaymentDtosSearch() @ " + ex.Message, ex);
            }
            finally
            {
                // The connection is closed even when counting, paging or filling fails. The
                // DaoException from the catch still propagates.
                if (connection != null) connection.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Existing of PostPaymentDaoSql.getPostPaymentDtosSearch()");
            return dataset;
        }

        /// <summary>
        /// Base query for the paged search. It selects named columns, including BC.BUS_NAME a
        /// second time as NAME. It keeps only the highest-UID1 row of both MCS_BUS_CLIENT and
        /// MCS_CLIENT for the invoice's account, so each invoice-payment row appears once per cart
        /// rather than once per client history row.
        /// </summary>
        private static String SQL_GET_POST_PAYMENT_VO = "SELECT IP.CART_ID, C.CART_STAT_IND, IP.RECT_DT, IP.INV_ID, BC.CAN, BC.BUS_NAME,BC.DBA_NAME, BC.FIRST_NAME,BC.MIDDLE_NAME,BC.LAST_NAME,BC.NAME_SUFFIX,\r\n"
                                                       + "        CL.REG_TYPE, I.INVOICE_NBR, I.PROGRAM_AREA, I.INVOICE_DT, I.INVOICE_STATUS ,I.PROGRAM_TXN_DATA,BC.BUS_NAME AS NAME        \r\n"
                                                       + "        FROM " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY IP, " + SCHEMA_TRANS + ".MV_CART C, " + SCHEMA_TRANS +
                                                       ".MCS_BUS_CLIENT BC,  " + SCHEMA_TRANS + ".MCS_CLIENT CL," + SCHEMA_TRANS + ".MCS_INVOICE I\r\n"
                                                       + "        WHERE IP.CART_ID = C.CART_ID\r\n"
                                                       + "        AND IP.INV_ID = I.INVOICE_NBR\r\n"
                                                       + "        AND BC.CAN = I.CAN      \r\n"
                                                       + "        AND BC.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT WHERE CAN=BC.CAN)\r\n"
                                                       + "        AND CL.CAN=I.CAN\r\n"
                                                       + "        AND CL.UID1 =(SELECT MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN=BC.CAN) ";

        /// <summary>
        /// Returns every row of the fixed post-payment list query as DTOs. The method takes no
        /// filters or sort, and the result is an empty list when no row qualifies.
        /// </summary>
        public List<PostPaymentSearchDto> getPostPaymentDtosSearch()
        {
            logger.debug("Entering in PostPaymentDaoSql.getPostPaymentDtosSearch()");
            List<PostPaymentSearchDto> PostPaymentDtosSearch = new List<PostPaymentSearchDto>();

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                String sqlQuery = SQL_GET_POST_PAYMENT_LIST;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                Int16 paramCount = 0;

                // The query has no placeholders, so a zero-length parameter array is requested.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, paramCount);

                // Each row is mapped by rsToDtoPostDto in the order the database returns them,
                // since the query has no ORDER BY.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    PostPaymentDtosSearch.Add(rsToDtoPostDto(dr));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in PostPaymentDaoSql.getPostPaymentDtosSearch() @ " + ex.Message, ex);
                throw new DaoException("Exception @ PostPaymentDaoSql.getPostPaymentDtosSearch() @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Existing of PostPaymentDaoSql.getPostPaymentDtosSearch()");
            return PostPaymentDtosSearch;
        }

        /// <summary>
        /// Fixed list query. It requires an IR supplement in status 'P' or 'I' that is not
        /// batch-credited, a financial transaction linked through MV_INVOICE_PAY, the highest-UID1
        /// business-client row, and a cart not in Constants.CartStatus.DELETED. It excludes
        /// invoices whose PROGRAM_TXN_DATA ends with DEPOSIT or PREPAYMENT: a value such as
        /// "X_DEPOSIT" is dropped, while "DEPOSIT_X" is kept.
        /// </summary>
        private static String SQL_GET_POST_PAYMENT_LIST = @"SELECT *
                                                                FROM   " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY IP,
                                                                       " + SCHEMA_TRANS + @".MV_CART C,
                                                                       " + SCHEMA_TRANS + @".MCS_BUS_CLIENT BC,
                                                                       " + SCHEMA_TRANS + @".MCS_INVOICE I,
                                                                	   " + SCHEMA_TRANS + @".MCS_IR_SUP S,
                                                                       " + SCHEMA_TRANS + @".MV_INVOICE_PAY INP,
                                                                       " + SCHEMA_TRANS + @".MV_FIN_PAY FIN
                                                                WHERE  IP.CART_ID = C.CART_ID
                                                                      AND IP.INV_ID = I.INVOICE_NBR
                                                                       AND BC.CAN = I.CAN
                                                                       AND INP.CART_ID = C.CART_ID
                                                                	   AND INP.INV_ID = I.INVOICE_NBR
                                                                	   AND S.INVOICE_NBR = I.INVOICE_NBR
                                                                	   AND S.SUP_STAT_IND IN ('P', 'I')
                                                                	   AND S.BATCH_CRED_F != 'Y'
                                                                       AND INP.FINANCIAL_TRANS = FIN.FINANCIAL_TRANS
                                                                       AND BC.UID1 = (SELECT Max(UID1)
                                                                                      FROM   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                                                      WHERE  CAN = BC.CAN)
                                                                       AND C.CART_STAT_IND != '" + Constants.CartStatus.DELETED + @"'
                                                                       AND ( I.PROGRAM_TXN_DATA NOT LIKE '%DEPOSIT'
                                                                             AND I.PROGRAM_TXN_DATA NOT LIKE '%PREPAYMENT' ) ";
    }
}
