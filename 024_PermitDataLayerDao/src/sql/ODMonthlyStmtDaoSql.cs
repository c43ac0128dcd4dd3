/*
 * Reads and writes rows of the coo.MCS_PERMIT_MONTHLY_STMT table through ADO.NET commands built
 * from fixed or assembled SQL text. Reader rows become ODMonthlyStmtDto objects, and DTO fields
 * become named parameters. Each database method gets a connection from the BasicDaoSql base,
 * creates a command, binds parameters where the SQL has placeholders and executes it. A finally
 * block then cancels or disposes the command and closes the connection. Search methods treat -1,
 * or a blank name, as "no filter", appending one AND clause and one parameter per supplied value
 * in the same order in two passes. Most reads keep only the row with the highest CONTROL_NBR for
 * an account, year and month, and any failure is logged and rethrown as DaoException.
 */
namespace PermitDataLayer.Dao.sql
{
    using GenUtil.Dto.OO;
    using GenUtil.Util;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Implements ODMonthlyStmtDao on top of BasicDaoSql, which supplies getDatabaseConnection,
    /// CreateDBCommand, CreateDBParameter, PopulateDBParameter and the typed getXxxValue reader
    /// helpers used throughout. The class has no instance fields, only static SQL text and a
    /// logger, so every call opens and closes its own connection.
    /// </summary>
    public class ODMonthlyStmtDaoSql : BasicDaoSql, ODMonthlyStmtDao
    {
        /// <summary>
        /// Shared by all instances; each method logs entry and exit at debug level and logs
        /// failures at fatal level before wrapping them.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODMonthlyStmtDaoSql));
        /// <summary>
        /// Sixteen columns and sixteen placeholders; insertMonthlyStmt must bind exactly these @
        /// names. CONTROL_NBR is taken from the DTO rather than generated by the database, so the
        /// caller must set it, for example from getMaxControlNbr.
        /// </summary>
        private static string SQL_INST_MONTHLYSTMT = " INSERT INTO coo.MCS_PERMIT_MONTHLY_STMT (ACCOUNT_NBR,INVOICE_CCYY,INVOICE_MM,CONTROL_NBR,TOTAL_AMT_DUE,STMT_DT,STMT_DELIVERY_TYPE,TOTAL_AMT_RECOVERED, PAYMENT_DT,PENALTY_M,DUE_DT,INTEREST_M,STMT_STATUS,MCS_COMMENT,LAST_UPD_TS,LAST_UPD_USERID) VALUES(@ACCOUNT_NBR,@INVOICE_CCYY,@INVOICE_MM,@CONTROL_NBR,@TOTAL_AMT_DUE,@STMT_DT,@STMT_DELIVERY_TYPE,@TOTAL_AMT_RECOVERED, @PAYMENT_DT,@PENALTY_M,@DUE_DT,@INTEREST_M,@STMT_STATUS,@MCS_COMMENT,@LAST_UPD_TS,@LAST_UPD_USERID)";
        /// <summary>
        /// Base text for getMonthlyStmtRecord; it already ends in a WHERE condition so optional "
        /// AND ..." filters and the control number subquery can be appended directly. Only statuses
        /// 'B' and 'P' are read.
        /// </summary>
        private static string SQL_FETCH_MONTHLY_STMT = " SELECT A.ACCOUNT_NBR,A.INVOICE_CCYY,A.INVOICE_MM,A.CONTROL_NBR,A.STMT_STATUS,A.STMT_DT,A.DUE_DT FROM coo .MCS_PERMIT_MONTHLY_STMT A  WHERE A.STMT_STATUS IN ('B','P') ";
        /// <summary>
        /// Joins each statement to its client and business rows by account number. The correlated
        /// subqueries keep only the highest CONTROL_NBR per account, year and month, the client row
        /// with the highest ACCOUNT_UID and the business row with the highest BUS_UID. Only status
        /// 'B' is read. The text ends in a condition so getMonthlyPaymentRecord can append more
        /// ANDs.
        /// </summary>
        private static string GET_MONTHLY_PAYMENT_RECORD = " SELECT A.ACCOUNT_NBR,A.INVOICE_CCYY,A.INVOICE_MM,A.CONTROL_NBR,A.STMT_STATUS,B.TIN,B.MCS_CAN,C.BUS_NAME FROM coo.MCS_PERMIT_MONTHLY_STMT A ,coo.MCS_PERMIT_CLIENT B ,coo.MCS_PERMIT_BUS_CLIENT C  WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND  B.ACCOUNT_NBR = C.ACCOUNT_NBR AND A.CONTROL_NBR= (SELECT MAX(CONTROL_NBR) FROM MCS_PERMIT_MONTHLY_STMT WHERE ACCOUNT_NBR=A.ACCOUNT_NBR AND INVOICE_CCYY= A.INVOICE_CCYY AND INVOICE_MM=A.INVOICE_MM) AND  B.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT  WHERE ACCOUNT_NBR = A.ACCOUNT_NBR) AND  C.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT  WHERE ACCOUNT_NBR = A.ACCOUNT_NBR) AND  A.STMT_STATUS IN ('B')";
        /// <summary>
        /// Maximum over every row in the table, regardless of account or invoice period.
        /// </summary>
        private static string GET_MAX_CONTROL_NBR = "SELECT MAX(CONTROL_NBR) FROM MCS_PERMIT_MONTHLY_STMT";
        /// <summary>
        /// Exact lookup on all four key columns; SELECT * returns every column, which rsToDto needs
        /// because it reads each one by name.
        /// </summary>
        private static string GET_MONTHLY_STMT_DETAILS = "SELECT * FROM MCS_PERMIT_MONTHLY_STMT WHERE ACCOUNT_NBR=@ACCOUNT_NBR\r\n            AND INVOICE_CCYY=@INVOICE_CCYY AND INVOICE_MM=@INVOICE_MM AND CONTROL_NBR=@CONTROL_NBR";
        /// <summary>
        /// Rewrites every non-key column; the four key columns appear only in the WHERE clause, so
        /// an update never changes which row the key names.
        /// </summary>
        private static string SQL_UPDATE_MONTHLY_STMT = " UPDATE coo.MCS_PERMIT_MONTHLY_STMT  SET  TOTAL_AMT_DUE = @TOTAL_AMT_DUE, STMT_DT = @STMT_DT, STMT_DELIVERY_TYPE = @STMT_DELIVERY_TYPE, TOTAL_AMT_RECOVERED = @TOTAL_AMT_RECOVERED, PAYMENT_DT = @PAYMENT_DT, PENALTY_M = @PENALTY_M, DUE_DT = @DUE_DT, INTEREST_M = @INTEREST_M, STMT_STATUS = @STMT_STATUS, MCS_COMMENT = @MCS_COMMENT, LAST_UPD_TS = @LAST_UPD_TS, LAST_UPD_USERID = @LAST_UPD_USERID WHERE ACCOUNT_NBR = @ACCOUNT_NBR  AND INVOICE_CCYY = @INVOICE_CCYY AND INVOICE_MM = @INVOICE_MM AND CONTROL_NBR = @CONTROL_NBR";
        /// <summary>
        /// Removes at most the rows matching all four key columns.
        /// </summary>
        private static string SQL_DELETE_MONTHLY_STMT = " DELETE  FROM coo.MCS_PERMIT_MONTHLY_STMT  WHERE  ACCOUNT_NBR = @ACCOUNT_NBR  AND INVOICE_CCYY = @INVOICE_CCYY  AND INVOICE_MM = @INVOICE_MM  AND CONTROL_NBR = @CONTROL_NBR";
        /// <summary>
        /// For one year and month, keeps each account's statement with the highest CONTROL_NBR and
        /// only if its status is 'B'. M.* returns all columns for rsToDto.
        /// </summary>
        private static string GET_MONTHLY_STMT = " SELECT M.* FROM coo.MCS_PERMIT_MONTHLY_STMT M  WHERE M.CONTROL_NBR = (SELECT MAX(P.CONTROL_NBR) FROM coo.MCS_PERMIT_MONTHLY_STMT P WHERE  P.ACCOUNT_NBR=M.ACCOUNT_NBR AND P.INVOICE_CCYY=M.INVOICE_CCYY AND P.INVOICE_MM=M.INVOICE_MM) AND  M.INVOICE_CCYY = @INVOICE_CCYY  AND M.INVOICE_MM = @INVOICE_MM  AND M.STMT_STATUS IN ('B')";
        private static string SQL_MONTHLY_STMT_EXITING_RECORD = "SELECT * FROM coo.MCS_PERMIT_MONTHLY_STMT \r\n                                    WHERE INVOICE_CCYY=@INVOICE_CCYY AND \r\n                                          INVOICE_MM=@INVOICE_MM AND \r\n                                          CONVERT(CHAR(10), STMT_DT, 101)=CONVERT(CHAR(10), @STMT_DT, 101) AND \r\n                                          CONTROL_NBR = (SELECT MAX(CONTROL_NBR) FROM coo.MCS_PERMIT_MONTHLY_STMT S\r\n                                                        WHERE S.INVOICE_CCYY=@INVOICE_CCYY AND \r\n                                                              S.INVOICE_MM=@INVOICE_MM) ";

        public ODMonthlyStmtDaoSql()
        {
        }

        /// <summary>
        /// Maps the reader's current row to a DTO, so the caller must already have called Read. All
        /// sixteen columns are read by name, so the reader must come from a query returning them
        /// all, such as SELECT * or M.*; the narrower SELECTs below build their DTOs by hand
        /// instead. A null reader yields null.
        /// </summary>
        public ODMonthlyStmtDto rsToDto(DbDataReader rs)
        {
            ODMonthlyStmtDto dto = null;
            if (rs != null)
            {
                dto = new ODMonthlyStmtDto();
                dto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                dto.setComment(getStringValue(rs, "MCS_COMMENT"));
                dto.setControlNbr(getIntValue(rs, "CONTROL_NBR"));
                dto.setDueDt(getDateTimeValue(rs, "DUE_DT"));
                dto.setInterestAmt(getDoubleValue(rs, "INTEREST_M"));
                dto.setInvoiceYear(getIntValue(rs, "INVOICE_CCYY"));
                dto.setInvoiceMm(getIntValue(rs, "INVOICE_MM"));
                dto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                dto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                dto.setPaymentDt(getDateTimeValue(rs, "PAYMENT_DT"));
                dto.setPenaltyM(getDoubleValue(rs, "PENALTY_M"));
                dto.setStmt_Delivery_Type(getStringValue(rs, "STMT_DELIVERY_TYPE"));
                dto.setStmt_Dt(getDateTimeValue(rs, "STMT_DT"));
                dto.setStmt_Status(getStringValue(rs, "STMT_STATUS"));
                dto.setTotalAmt_Recovered(getDoubleValue(rs, "TOTAL_AMT_RECOVERED"));
                dto.setTotalAmtDue(getDoubleValue(rs, "TOTAL_AMT_DUE"));
            }
            return dto;
        }

        /// <summary>
        /// Binds all sixteen DTO values and runs the insert. Nothing is returned; a duplicate key
        /// or any other database error surfaces as DaoException.
        /// </summary>
        public void insertMonthlyStmt(ODMonthlyStmtDto oDMonthlyStmtDto)
        {
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.insertMonthlyStmt()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            try
            {
                databaseConnection = getDatabaseConnection();
                command = CreateDBCommand(databaseConnection, SQL_INST_MONTHLYSTMT);
                // 0x10 sizes the array for the sixteen values bound below. Adding a column means
                // raising this count, adding a placeholder and adding a PopulateDBParameter call;
                // otherwise the index runs past the array or a placeholder stays unbound.
                DbParameter[] parameterValues = CreateDBParameter(command, 0x10);
                int index = 0;
                // The binding order differs from the column order in the INSERT text; each
                // parameter carries its own name, which must match an @ placeholder exactly.
                PopulateDBParameter(parameterValues[index++], "ACCOUNT_NBR", oDMonthlyStmtDto.getAccountNbr());
                PopulateDBParameter(parameterValues[index++], "MCS_COMMENT", oDMonthlyStmtDto.getComment());
                PopulateDBParameter(parameterValues[index++], "CONTROL_NBR", oDMonthlyStmtDto.getControlNbr());
                PopulateDBParameter(parameterValues[index++], "DUE_DT", oDMonthlyStmtDto.getDueDt());
                PopulateDBParameter(parameterValues[index++], "INTEREST_M", oDMonthlyStmtDto.getInterestAmt());
                PopulateDBParameter(parameterValues[index++], "INVOICE_MM", oDMonthlyStmtDto.getInvoiceMm());
                PopulateDBParameter(parameterValues[index++], "INVOICE_CCYY", oDMonthlyStmtDto.getInvoiceYear());
                PopulateDBParameter(parameterValues[index++], "LAST_UPD_TS", oDMonthlyStmtDto.getLastUpdTs());
                PopulateDBParameter(parameterValues[index++], "LAST_UPD_USERID", oDMonthlyStmtDto.getLastUpdUserId());
                PopulateDBParameter(parameterValues[index++], "PAYMENT_DT", oDMonthlyStmtDto.getPaymentDt());
                PopulateDBParameter(parameterValues[index++], "PENALTY_M", oDMonthlyStmtDto.getPenaltyM());
                PopulateDBParameter(parameterValues[index++], "STMT_DELIVERY_TYPE", oDMonthlyStmtDto.getStmt_Delivery_Type());
                PopulateDBParameter(parameterValues[index++], "STMT_DT", oDMonthlyStmtDto.getStmt_Dt());
                PopulateDBParameter(parameterValues[index++], "STMT_STATUS", oDMonthlyStmtDto.getStmt_Status());
                PopulateDBParameter(parameterValues[index++], "TOTAL_AMT_RECOVERED", oDMonthlyStmtDto.getTotalAmt_Recovered());
                PopulateDBParameter(parameterValues[index++], "TOTAL_AMT_DUE", oDMonthlyStmtDto.getTotalAmtDue());
                // Parameters are attached only after every slot has been populated.
                command.Parameters.AddRange(parameterValues);
                command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                // The log line includes the DTO's data as rendered by StringUtil.InvokeMethods.
                // The rethrow keeps the original exception as the inner exception, so callers
                // catch one exception type and still reach the cause.
                logger.fatal("Exception ODMonthlyStmtDaoDb2sp.insertMonthlyStmt()-Data[" + StringUtil.InvokeMethods(oDMonthlyStmtDto) + "] Exception :" + exception.Message, exception);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.insertMonthlyStmt() : " + exception.Message, exception);
            }
            finally
            {
                // Runs on success and on failure alike. The connection is closed at the end of
                // every call, so nothing is held open between calls.
                if (command != null)
                {
                    command.Cancel();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.insertMonthlyStmt()");
        }

        /// <summary>
        /// Returns status 'B' or 'P' statements whose CONTROL_NBR equals the highest one among rows
        /// matching the same optional filters; -1 skips a filter. The subquery is not tied to the
        /// outer row. With accountno 100 and the other two at -1, the result is account 100's rows
        /// at its highest B/P control number. With all three at -1, only rows carrying the
        /// table-wide highest B/P control number are returned. An empty array comes back when
        /// nothing matches.
        /// </summary>
        public ODMonthlyStmtDto[] getMonthlyStmtRecord(int accountno, int invoiceyear, int invoicemm)
        {
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.getMonthlyStmtRecord()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            ODMonthlyStmtDto item = null;
            ArrayList monthlyStmts = new ArrayList();
            // Used only to describe the inputs in the fatal log entry.
            Dictionary<string, object> paraDictionary = new Dictionary<string, object>();
            paraDictionary.Add("accountno", accountno);
            paraDictionary.Add("invoiceyear", invoiceyear);
            paraDictionary.Add("invoicemm", invoicemm);
            int conditionCount = 0;
            string cmdText = SQL_FETCH_MONTHLY_STMT;
            try
            {
                databaseConnection = getDatabaseConnection();
                // Opened here and closed after the optional filters; it receives the same filters
                // as the outer query.
                string controlNbrSubquery = " AND A.CONTROL_NBR = (SELECT MAX(CONTROL_NBR) FROM coo.MCS_PERMIT_MONTHLY_STMT  WHERE STMT_STATUS IN ('B','P') ";
                // Each filter goes into both the outer WHERE and the subquery, so the maximum is
                // taken over the same subset. The @ACCOUNT_NBR name appears twice but is bound
                // once, because one named parameter serves every occurrence.
                if (accountno != -1)
                {
                    cmdText = cmdText + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR";
                    controlNbrSubquery = controlNbrSubquery + " AND ACCOUNT_NBR = @ACCOUNT_NBR";
                    conditionCount++;
                }
                if (invoiceyear != -1)
                {
                    cmdText = cmdText + " AND A.INVOICE_CCYY = @INVOICE_CCYY";
                    controlNbrSubquery = controlNbrSubquery + " AND INVOICE_CCYY = @INVOICE_CCYY";
                    conditionCount++;
                }
                if (invoicemm != -1)
                {
                    cmdText = cmdText + " AND A.INVOICE_MM = @INVOICE_MM";
                    controlNbrSubquery = controlNbrSubquery + " AND INVOICE_MM = @INVOICE_MM";
                    conditionCount++;
                }
                controlNbrSubquery = controlNbrSubquery + ")";
                cmdText = cmdText + controlNbrSubquery;
                command = CreateDBCommand(databaseConnection, cmdText);
                int index = 0;
                // conditionCount equals the number of distinct parameters appended above. These
                // three tests must repeat the earlier ones in the same order, so that index fills
                // exactly that many slots.
                DbParameter[] paraArray = CreateDBParameter(command, conditionCount);
                if (accountno != -1)
                {
                    PopulateDBParameter(paraArray[index++], "ACCOUNT_NBR", accountno);
                }
                if (invoiceyear != -1)
                {
                    PopulateDBParameter(paraArray[index++], "INVOICE_CCYY", invoiceyear);
                }
                if (invoicemm != -1)
                {
                    PopulateDBParameter(paraArray[index++], "INVOICE_MM", invoicemm);
                }
                command.Parameters.AddRange(paraArray);
                // Only seven columns are selected, so the DTO is filled by hand; rsToDto would ask
                // for columns the reader does not have.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    item = new ODMonthlyStmtDto();
                    item.setAccountNbr(getIntValue(reader, "ACCOUNT_NBR"));
                    item.setInvoiceYear(getIntValue(reader, "INVOICE_CCYY"));
                    item.setInvoiceMm(getIntValue(reader, "INVOICE_MM"));
                    item.setControlNbr(getIntValue(reader, "CONTROL_NBR"));
                    item.setStmt_Status(getStringValue(reader, "STMT_STATUS"));
                    item.setStmt_Dt(getDateTimeValue(reader, "STMT_DT"));
                    item.setDueDt(getDateTimeValue(reader, "DUE_DT"));
                    monthlyStmts.Add(item);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception ODMonthlyStmtDaoDb2sp.getMonthlyStmtRecord()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "] Exception :" + exception.Message, exception);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.getMonthlyStmtRecord() : " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Cancel();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            // ToArray with the element type produces a typed array; this works because only
            // ODMonthlyStmtDto objects are added.
            monthlyStmts.TrimToSize();
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.getMonthlyStmtRecord()");
            return (ODMonthlyStmtDto[]) monthlyStmts.ToArray(typeof(ODMonthlyStmtDto));
        }

        /// <summary>
        /// Search with up to six optional filters: -1 skips accountno, invoiceyear, invoicemm, can
        /// or tin, and a blank registrantname skips the name. Each result also carries the client's
        /// TIN and MCS_CAN and the business name from the joined tables. An empty array comes back
        /// when nothing matches.
        /// </summary>
        public ODMonthlyStmtDto[] getMonthlyPaymentRecord(int accountno, int invoiceyear, int invoicemm, int can, int tin, string registrantname)
        {
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.getMonthlyPaymentRecord()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            ODMonthlyStmtDto item = null;
            ArrayList monthlyStmts = new ArrayList();
            Dictionary<string, object> paraDictionary = new Dictionary<string, object>();
            paraDictionary.Add("accountno", accountno);
            paraDictionary.Add("invoiceyear", invoiceyear);
            paraDictionary.Add("invoicemm", invoicemm);
            paraDictionary.Add("can", can);
            paraDictionary.Add("tin", tin);
            paraDictionary.Add("registrantname", registrantname);
            int conditionCount = 0;
            string cmdText = GET_MONTHLY_PAYMENT_RECORD;
            try
            {
                databaseConnection = getDatabaseConnection();
                if (accountno != -1)
                {
                    cmdText = cmdText + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR";
                    conditionCount++;
                }
                if (invoiceyear != -1)
                {
                    cmdText = cmdText + " AND A.INVOICE_CCYY = @INVOICE_CCYY";
                    conditionCount++;
                }
                if (invoicemm != -1)
                {
                    cmdText = cmdText + " AND A.INVOICE_MM = @INVOICE_MM";
                    conditionCount++;
                }
                if (can != -1)
                {
                    cmdText = cmdText + " AND B.MCS_CAN = @MCS_CAN ";
                    conditionCount++;
                }
                if (tin != -1)
                {
                    cmdText = cmdText + " AND B.TIN = @TIN ";
                    conditionCount++;
                }
                // The same StringUtil.isNotBlank test is repeated when binding, so the clause and
                // its parameter are either both present or both absent.
                if (StringUtil.isNotBlank(registrantname))
                {
                    cmdText = cmdText + " AND C.BUS_NAME LIKE @BUS_NAME ";
                    conditionCount++;
                }
                // Unlike getMonthlyStmtRecord, no extra control number subquery is needed, because
                // the base text already picks the latest control number per account, year and
                // month.
                command = CreateDBCommand(databaseConnection, cmdText);
                int index = 0;
                DbParameter[] paraArray = CreateDBParameter(command, conditionCount);
                if (accountno != -1)
                {
                    PopulateDBParameter(paraArray[index++], "ACCOUNT_NBR", accountno);
                }
                if (invoiceyear != -1)
                {
                    PopulateDBParameter(paraArray[index++], "INVOICE_CCYY", invoiceyear);
                }
                if (invoicemm != -1)
                {
                    PopulateDBParameter(paraArray[index++], "INVOICE_MM", invoicemm);
                }
                if (can != -1)
                {
                    PopulateDBParameter(paraArray[index++], "MCS_CAN", can);
                }
                if (tin != -1)
                {
                    PopulateDBParameter(paraArray[index++], "TIN", tin);
                }
                if (StringUtil.isNotBlank(registrantname))
                {
                    // The appended % turns the filter into a prefix match: "Acme" becomes "Acme%",
                    // matching "Acme Hauling" but not "The Acme". Any % or _ the caller types is
                    // still treated as a LIKE wildcard.
                    PopulateDBParameter(paraArray[index++], "BUS_NAME", registrantname + "%");
                }
                command.Parameters.AddRange(paraArray);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    item = new ODMonthlyStmtDto();
                    item.setAccountNbr(getIntValue(reader, "ACCOUNT_NBR"));
                    item.setInvoiceYear(getIntValue(reader, "INVOICE_CCYY"));
                    item.setInvoiceMm(getIntValue(reader, "INVOICE_MM"));
                    item.setControlNbr(getIntValue(reader, "CONTROL_NBR"));
                    item.setStmt_Status(getStringValue(reader, "STMT_STATUS"));
                    // TIN and MCS_CAN are read as integers, matching the int filters this method
                    // accepts for them.
                    item.setTIN(getIntValue(reader, "TIN"));
                    item.setRegistraNtname(getStringValue(reader, "BUS_NAME"));
                    item.setCan(getIntValue(reader, "MCS_CAN"));
                    monthlyStmts.Add(item);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception ODMonthlyStmtDaoDb2sp.getMonthlyPaymentRecord()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "] Exception :" + exception.Message, exception);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.getMonthlyPaymentRecord() : " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Cancel();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            monthlyStmts.TrimToSize();
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.getMonthlyPaymentRecord()");
            return (ODMonthlyStmtDto[]) monthlyStmts.ToArray(typeof(ODMonthlyStmtDto));
        }

        /// <summary>
        /// Returns one more than the largest CONTROL_NBR in the table, for use as the next control
        /// number. With a maximum of 41 it returns 42; on an empty table MAX yields NULL, which
        /// maps to 0, so the result is 1.
        /// </summary>
        public int getMaxControlNbr()
        {
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.getMaxControlNbr()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            int nextControlNbr = 0;
            try
            {
                databaseConnection = getDatabaseConnection();
                command = CreateDBCommand(databaseConnection, GET_MAX_CONTROL_NBR);
                // The DBNull check turns the NULL from MAX on an empty table into 0 before
                // Convert.ToInt32.
                nextControlNbr = Convert.ToInt32(command.ExecuteScalar() != DBNull.Value ? command.ExecuteScalar() : 0);
                nextControlNbr++;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in ODMonthlyStmtDaoDb2sp.getMaxControlNbr()-Data[] " + exception);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.getMaxControlNbr() : " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.getMaxControlNbr()");
            return nextControlNbr;
        }

        /// <summary>
        /// Loads one statement by its full key through rsToDto. The result is null when no row
        /// matches; if several rows matched, the last one read would be returned.
        /// </summary>
        public ODMonthlyStmtDto getMonthlyStmtDetails(int accountNbr, int invoiceCCYY, int invoiceMM, int controlNbr)
        {
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.getMonthlyStmtDetails()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            ODMonthlyStmtDto dto = null;
            Dictionary<string, object> paraDictionary = new Dictionary<string, object>();
            paraDictionary.Add("accountNo", accountNbr);
            paraDictionary.Add("invoiceCCYY", invoiceCCYY);
            paraDictionary.Add("invoiceMM", invoiceMM);
            paraDictionary.Add("controlNbr", controlNbr);
            try
            {
                databaseConnection = getDatabaseConnection();
                command = CreateDBCommand(databaseConnection, GET_MONTHLY_STMT_DETAILS);
                DbParameter[] parameterValues = CreateDBParameter(command, 4);
                PopulateDBParameter(parameterValues[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(parameterValues[1], "INVOICE_CCYY", invoiceCCYY);
                PopulateDBParameter(parameterValues[2], "INVOICE_MM", invoiceMM);
                PopulateDBParameter(parameterValues[3], "CONTROL_NBR", controlNbr);
                command.Parameters.AddRange(parameterValues);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    dto = new ODMonthlyStmtDto();
                    dto = this.rsToDto(reader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception ODMonthlyStmtDaoDb2sp.getMonthlyStmtDetails()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + exception.Message, exception);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.getMonthlyStmtDetails() : " + exception.Message, exception);
            }
            finally
            {
                // The reader is closed first, then the command and the connection.
                if (reader != null)
                {
                    reader.Close();
                }
                if (command != null)
                {
                    command.Cancel();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.getMonthlyStmtDetails()");
            return dto;
        }

        /// <summary>
        /// Writes every DTO field back to the row identified by the DTO's four key values. The
        /// method returns 0 whatever the number of rows updated, including when no row matches.
        /// </summary>
        public int updateMonthlyStmt(ODMonthlyStmtDto oDMonthlyStmtDto)
        {
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.updateMonthlyStmt()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            try
            {
                databaseConnection = getDatabaseConnection();
                command = CreateDBCommand(databaseConnection, SQL_UPDATE_MONTHLY_STMT);
                // As in insertMonthlyStmt, 0x10 covers the four key parameters plus twelve updated
                // columns.
                DbParameter[] parameterValues = CreateDBParameter(command, 0x10);
                int index = 0;
                PopulateDBParameter(parameterValues[index++], "ACCOUNT_NBR", oDMonthlyStmtDto.getAccountNbr());
                PopulateDBParameter(parameterValues[index++], "INVOICE_CCYY", oDMonthlyStmtDto.getInvoiceYear());
                PopulateDBParameter(parameterValues[index++], "INVOICE_MM", oDMonthlyStmtDto.getInvoiceMm());
                PopulateDBParameter(parameterValues[index++], "CONTROL_NBR", oDMonthlyStmtDto.getControlNbr());
                PopulateDBParameter(parameterValues[index++], "TOTAL_AMT_DUE", oDMonthlyStmtDto.getTotalAmtDue());
                PopulateDBParameter(parameterValues[index++], "STMT_DT", oDMonthlyStmtDto.getStmt_Dt());
                PopulateDBParameter(parameterValues[index++], "STMT_DELIVERY_TYPE", oDMonthlyStmtDto.getStmt_Delivery_Type());
                PopulateDBParameter(parameterValues[index++], "TOTAL_AMT_RECOVERED", oDMonthlyStmtDto.getTotalAmt_Recovered());
                PopulateDBParameter(parameterValues[index++], "PAYMENT_DT", oDMonthlyStmtDto.getPaymentDt());
                PopulateDBParameter(parameterValues[index++], "PENALTY_M", oDMonthlyStmtDto.getPenaltyM());
                PopulateDBParameter(parameterValues[index++], "DUE_DT", oDMonthlyStmtDto.getDueDt());
                PopulateDBParameter(parameterValues[index++], "INTEREST_M", oDMonthlyStmtDto.getInterestAmt());
                PopulateDBParameter(parameterValues[index++], "MCS_COMMENT", oDMonthlyStmtDto.getComment());
                PopulateDBParameter(parameterValues[index++], "STMT_STATUS", oDMonthlyStmtDto.getStmt_Status());
                PopulateDBParameter(parameterValues[index++], "LAST_UPD_TS", oDMonthlyStmtDto.getLastUpdTs());
                PopulateDBParameter(parameterValues[index++], "LAST_UPD_USERID", oDMonthlyStmtDto.getLastUpdUserId());
                command.Parameters.AddRange(parameterValues);
                command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception ODMonthlyStmtDaoDb2sp.updateMonthlyStmt()-Data[" + StringUtil.InvokeMethods(oDMonthlyStmtDto) + "] Exception :" + exception.Message, exception);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.updateMonthlyStmt() : " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Cancel();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.updateMonthlyStmt()");
            return 0;
        }

        /// <summary>
        /// Deletes by full key. ExecuteNonQuery's row count is ignored, so a key that matches
        /// nothing completes without error.
        /// </summary>
        public void deleteOdowMonthlyStmt(int accountno, int invoiceyear, int invoicemm, int controlno)
        {
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.deleteOdowMonthlyStmt()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            Dictionary<string, object> paraDictionary = new Dictionary<string, object>();
            paraDictionary.Add("accountno", accountno);
            paraDictionary.Add("invoiceyear", invoiceyear);
            paraDictionary.Add("invoicemm", invoicemm);
            paraDictionary.Add("controlno", controlno);
            try
            {
                databaseConnection = getDatabaseConnection();
                command = CreateDBCommand(databaseConnection, SQL_DELETE_MONTHLY_STMT);
                DbParameter[] parameterValues = CreateDBParameter(command, 4);
                PopulateDBParameter(parameterValues[0], "ACCOUNT_NBR", accountno);
                PopulateDBParameter(parameterValues[1], "INVOICE_CCYY", invoiceyear);
                PopulateDBParameter(parameterValues[2], "INVOICE_MM", invoicemm);
                PopulateDBParameter(parameterValues[3], "CONTROL_NBR", controlno);
                command.Parameters.AddRange(parameterValues);
                command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in ODMonthlyStmtDaoDb2sp.deleteOdowMonthlyStmt()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "] :" + exception.Message);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.deleteOdowMonthlyStmt(): " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.deleteOdowMonthlyStmt()");
        }

        /// <summary>
        /// Returns full DTOs, read through rsToDto, for the latest status 'B' statement of each
        /// account in the given year and month. The result is an empty array when none exist.
        /// </summary>
        public ODMonthlyStmtDto[] getMonthlyStmt(int invoiceCCYY, int invoiceMM)
        {
            List<ODMonthlyStmtDto> monthlyStmts = new List<ODMonthlyStmtDto>();
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.getMonthlyStmt()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            Dictionary<string, object> paraDictionary = new Dictionary<string, object>();
            paraDictionary.Add("invoiceCCYY", invoiceCCYY);
            paraDictionary.Add("invoiceMM", invoiceMM);
            try
            {
                databaseConnection = getDatabaseConnection();
                command = CreateDBCommand(databaseConnection, GET_MONTHLY_STMT);
                DbParameter[] parameterValues = CreateDBParameter(command, 2);
                PopulateDBParameter(parameterValues[0], "INVOICE_CCYY", invoiceCCYY);
                PopulateDBParameter(parameterValues[1], "INVOICE_MM", invoiceMM);
                command.Parameters.AddRange(parameterValues);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    ODMonthlyStmtDto item = this.rsToDto(reader);
                    monthlyStmts.Add(item);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception ODMonthlyStmtDaoDb2sp.getMonthlyStmt()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + exception.Message, exception);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.getMonthlyStmt() : " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Cancel();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.getMonthlyStmt()");
            return monthlyStmts.ToArray();
        }

        /// <summary>
        /// Counts the rows that getDSForReprintStatement can return across all its pages. It uses
        /// the same joins and optional filters, so a change to one query's conditions must be made
        /// in the other too, or the counts stop matching the pages. A value of -1 skips a numeric
        /// filter, and a blank or null regName skips the name filter.
        /// </summary>
        public int getDSForReprintStatementCount(int accountNo, int invoiceYr, int invoiceMonth, int can, int tin, string regName)
        {
            logger.debug("Entering in ODPermitDaoDb2sp.getDSForReprintStatementCount()");
            DbDataReader reader = null;
            DbConnection databaseConnection = null;
            DbCommand command = null;
            int recordCount = 0;
            Dictionary<string, object> paraDictionary = new Dictionary<string, object>();
            paraDictionary.Add("accountno", accountNo);
            paraDictionary.Add("invoiceYear", invoiceYr);
            paraDictionary.Add("invoiceMonth", invoiceMonth);
            paraDictionary.Add("tin", tin);
            paraDictionary.Add("regName", regName);
            try
            {
                int paramIndex = 0;
                int conditionCount = 0;
                databaseConnection = getDatabaseConnection();
                // The alias RecordCount is what the reader looks up below.
                string selectClause = " SELECT COUNT(*) AS RecordCount";
                // Joins each statement to the client row with the highest ACCOUNT_UID and the
                // business row with the highest BUS_UID for its account. It keeps statuses 'B' and
                // 'P', and only the highest CONTROL_NBR per account, year and month.
                string fromAndWhere = " FROM coo.MCS_PERMIT_MONTHLY_STMT A, coo.MCS_PERMIT_CLIENT B, coo.MCS_PERMIT_BUS_CLIENT BC WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR  AND B.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT  WHERE ACCOUNT_NBR = A.ACCOUNT_NBR) AND A.STMT_STATUS IN('B','P')  AND BC.ACCOUNT_NBR = A.ACCOUNT_NBR  AND BC.BUS_UID = (SELECT MAX(BUS_UID) FROM MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = A.ACCOUNT_NBR) AND A.CONTROL_NBR = (SELECT MAX(CONTROL_NBR) FROM coo.MCS_PERMIT_MONTHLY_STMT S  WHERE A.ACCOUNT_NBR = S.ACCOUNT_NBR  AND A.INVOICE_CCYY = S.INVOICE_CCYY  AND A.INVOICE_MM = S.INVOICE_MM)";
                if (accountNo != -1)
                {
                    fromAndWhere = fromAndWhere + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    conditionCount++;
                }
                if (invoiceYr != -1)
                {
                    fromAndWhere = fromAndWhere + " AND A.INVOICE_CCYY = @INVOICE_CCYY ";
                    conditionCount++;
                }
                if (invoiceMonth != -1)
                {
                    fromAndWhere = fromAndWhere + " AND A.INVOICE_MM = @INVOICE_MM ";
                    conditionCount++;
                }
                if (can != -1)
                {
                    fromAndWhere = fromAndWhere + " AND B.MCS_CAN = @MCS_CAN ";
                    conditionCount++;
                }
                if (tin != -1)
                {
                    fromAndWhere = fromAndWhere + " AND B.TIN = @TIN ";
                    conditionCount++;
                }
                // Both tests must agree with the binding block below so that the clause and the
                // BUS_NAME parameter appear together.
                if (!StringUtil.isBlank(regName) && (regName != null))
                {
                    fromAndWhere = fromAndWhere + " AND BC.BUS_NAME LIKE @BUS_NAME";
                    conditionCount++;
                }
                string cmdText = selectClause + fromAndWhere;
                command = CreateDBCommand(databaseConnection, cmdText);
                DbParameter[] parameterValues = CreateDBParameter(command, conditionCount++);
                if (accountNo != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "ACCOUNT_NBR", accountNo);
                }
                if (invoiceYr != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "INVOICE_CCYY", invoiceYr);
                }
                if (invoiceMonth != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "INVOICE_MM", invoiceMonth);
                }
                if (can != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "MCS_CAN", can);
                }
                if (tin != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "TIN", tin);
                }
                if (!StringUtil.isBlank(regName) && (regName != null))
                {
                    // The name is bound as a prefix pattern, so "Acme" becomes "Acme%".
                    PopulateDBParameter(parameterValues[paramIndex++], "BUS_NAME", regName + "%");
                }
                command.Parameters.AddRange(parameterValues);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // COUNT(*) returns one row; the DBNull guard still falls back to 0.
                    recordCount = reader["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(reader["RecordCount"]);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in ODPermitDaoDb2sp.getDSForReprintStatementCount()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]: " + exception);
                throw new DaoException("Exception : ODPermitDaoDb2sp.getDSForReprintStatementCount() : " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            return recordCount;
        }

        /// <summary>
        /// Returns one page of reprint candidates as a DataSet. Rows are sorted by the chosen
        /// column and direction and numbered with ROW_NUMBER, and the page is sliced by those
        /// numbers. SortDirection.Ascending (0) gives ASC, and any other value gives DESC. The
        /// filters behave as in getDSForReprintStatementCount, which gives the matching total.
        /// </summary>
        public DataSet getDSForReprintStatement(int accountNo, int invoiceYr, int invoiceMonth, int can, int tin, string regName, string sortexpression, SortDirection direction, int pagesize, int pageindex)
        {
            logger.debug("Entering in ODPermitDaoDb2sp.getDSForReprintStatement()");
            DataSet dataSet = new DataSet();
            DbConnection databaseConnection = null;
            DbCommand command = null;
            string sortOrder = ((int) direction) == 0 ? "ASC" : "DESC";
            // Column names cannot be bound as parameters, so the sort column is joined into the
            // ORDER BY text. A value matched by StringUtil.equalsIgnoreCaseOr against these lists
            // gets its table alias, and any other value is replaced by BC.BUS_NAME.
            if (StringUtil.equalsIgnoreCaseOr(sortexpression, new string[] { "ACCOUNT_NBR", "INVOICE_CCYY", "INVOICE_MM", "CONTROL_NBR" }))
            {
                sortexpression = "A." + sortexpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(sortexpression, new string[] { "TIN" }))
            {
                sortexpression = "B." + sortexpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(sortexpression, new string[] { "BUS_NAME" }))
            {
                sortexpression = "BC." + sortexpression;
            }
            else
            {
                sortexpression = "BC.BUS_NAME";
            }
            Dictionary<string, object> paraDictionary = new Dictionary<string, object>();
            paraDictionary.Add("accountno", accountNo);
            paraDictionary.Add("invoiceYr", invoiceYr);
            paraDictionary.Add("invoiceMonth", invoiceMonth);
            paraDictionary.Add("tin", tin);
            paraDictionary.Add("pageindex", pageindex);
            paraDictionary.Add("pagesize", pagesize);
            paraDictionary.Add("regName", regName);
            try
            {
                // ROW_NUMBER numbers the filtered rows in sort order inside the TempEntries CTE.
                // The outer SELECT then keeps one page, and the Row column is returned with the
                // data.
                string selectClause = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + sortOrder + ")Row,A.ACCOUNT_NBR,A.INVOICE_CCYY,A.INVOICE_MM,A.CONTROL_NBR,B.TIN,BC.BUS_NAME";
                string fromAndWhere = " FROM coo.MCS_PERMIT_MONTHLY_STMT A, coo.MCS_PERMIT_CLIENT B, coo.MCS_PERMIT_BUS_CLIENT BC WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR  AND B.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT  WHERE ACCOUNT_NBR = A.ACCOUNT_NBR) AND A.STMT_STATUS IN('B','P')  AND BC.ACCOUNT_NBR = A.ACCOUNT_NBR  AND BC.BUS_UID = (SELECT MAX(BUS_UID) FROM MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = A.ACCOUNT_NBR) AND A.CONTROL_NBR = (SELECT MAX(CONTROL_NBR) FROM coo.MCS_PERMIT_MONTHLY_STMT S  WHERE A.ACCOUNT_NBR = S.ACCOUNT_NBR  AND A.INVOICE_CCYY = S.INVOICE_CCYY  AND A.INVOICE_MM = S.INVOICE_MM)";
                int paramIndex = 0;
                int conditionCount = 0;
                DbDataAdapter adapter = null;
                databaseConnection = getDatabaseConnection();
                // The adapter comes from the provider factory named by getProviderName, so it
                // matches the provider type of the connection and commands.
                adapter = DbProviderFactories.GetFactory(this.getProviderName()).CreateDataAdapter();
                if (accountNo != -1)
                {
                    fromAndWhere = fromAndWhere + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    conditionCount++;
                }
                if (invoiceYr != -1)
                {
                    fromAndWhere = fromAndWhere + " AND A.INVOICE_CCYY = @INVOICE_CCYY ";
                    conditionCount++;
                }
                if (invoiceMonth != -1)
                {
                    fromAndWhere = fromAndWhere + " AND A.INVOICE_MM = @INVOICE_MM ";
                    conditionCount++;
                }
                if (can != -1)
                {
                    fromAndWhere = fromAndWhere + " AND B.MCS_CAN = @MCS_CAN ";
                    conditionCount++;
                }
                if (tin != -1)
                {
                    fromAndWhere = fromAndWhere + " AND B.TIN = @TIN ";
                    conditionCount++;
                }
                if (!StringUtil.isBlank(regName) && (regName != null))
                {
                    fromAndWhere = fromAndWhere + " AND BC.BUS_NAME LIKE @BUS_NAME";
                    conditionCount++;
                }
                // The window covers rows (PageIndex - 1) * PageSize + 1 through PageIndex *
                // PageSize, with PageIndex counted from 1. PageIndex 3 with PageSize 10 gives rows
                // 21 to 30. PageIndex 0 gives rows -9 to 0, so the page is empty.
                string pagedSql = selectClause + fromAndWhere + " )SELECT *  FROM TempEntries WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                command = CreateDBCommand(databaseConnection, pagedSql);
                // The two extra slots are for PageIndex and PageSize, which are always bound last,
                // after whichever filters apply.
                DbParameter[] parameterValues = CreateDBParameter(command, conditionCount + 2);
                if (accountNo != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "ACCOUNT_NBR", accountNo);
                }
                if (invoiceYr != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "INVOICE_CCYY", invoiceYr);
                }
                if (invoiceMonth != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "INVOICE_MM", invoiceMonth);
                }
                if (can != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "MCS_CAN", can);
                }
                if (tin != -1)
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "TIN", tin);
                }
                if (!StringUtil.isBlank(regName) && (regName != null))
                {
                    PopulateDBParameter(parameterValues[paramIndex++], "BUS_NAME", regName + "%");
                }
                PopulateDBParameter(parameterValues[paramIndex++], "PageIndex", pageindex);
                PopulateDBParameter(parameterValues[paramIndex++], "PageSize", pagesize);
                adapter.SelectCommand = command;
                command.Parameters.AddRange(parameterValues);
                // Fill runs the command and loads the page into a table in the DataSet; no rows
                // gives an empty table rather than an error.
                adapter.Fill(dataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in ODPermitDaoDb2sp.getDSForReprintStatement()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]: " + exception);
                throw new DaoException("Exception : ODPermitDaoDb2sp.getDSForReprintStatement() : " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoDb2sp.getDSForReprintStatement()");
            return dataSet;
        }

        /// <summary>
        /// Finds the statement for the given year and month whose STMT_DT falls on the same
        /// calendar day as stmtDt. Matching is limited to rows carrying the highest CONTROL_NBR in
        /// that whole year and month. The result is null when nothing matches, and the last row
        /// read when several do.
        /// </summary>
        public ODMonthlyStmtDto getMonthlyStmtDto(int invoiceCCYY, int invoiceMM, DateTime stmtDt)
        {
            new List<ODMonthlyStmtDto>();
            logger.debug("Entering ODMonthlyStmtDaoDb2sp.getMonthlyStmtDto()");
            DbConnection databaseConnection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            ODMonthlyStmtDto dto = null;
            Dictionary<string, object> paraDictionary = new Dictionary<string, object>();
            paraDictionary.Add("invoiceCCYY", invoiceCCYY);
            paraDictionary.Add("invoiceMM", invoiceMM);
            paraDictionary.Add("stmtDt", stmtDt);
            try
            {
                databaseConnection = getDatabaseConnection();
                command = CreateDBCommand(databaseConnection, SQL_MONTHLY_STMT_EXITING_RECORD);
                DbParameter[] parameterValues = CreateDBParameter(command, 3);
                PopulateDBParameter(parameterValues[0], "INVOICE_CCYY", invoiceCCYY);
                PopulateDBParameter(parameterValues[1], "INVOICE_MM", invoiceMM);
                // The full DateTime is bound; the time part is dropped only by the CONVERT in the
                // SQL text.
                PopulateDBParameter(parameterValues[2], "STMT_DT", stmtDt);
                command.Parameters.AddRange(parameterValues);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Each row read replaces the previous DTO, so only the last row survives.
                    dto = this.rsToDto(reader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception ODMonthlyStmtDaoDb2sp.getMonthlyStmtDto()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + exception.Message, exception);
                throw new DaoException("Exception : ODMonthlyStmtDaoDb2sp.getMonthlyStmtDto() : " + exception.Message, exception);
            }
            finally
            {
                if (command != null)
                {
                    command.Cancel();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting ODMonthlyStmtDaoDb2sp.getMonthlyStmtDto()");
            return dto;
        }
    }
}
