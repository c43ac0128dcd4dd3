/*
 * Reads and writes rows of the MV_FIN_PAY table and runs several summary queries over it and the
 * invoice, web payment, reconciliation and supplement tables. Every method runs on its own: it
 * gets a connection from the injected IDao, builds a command from one of the static SQL strings,
 * fills and attaches parameters, and then reads with a data reader, a data adapter or
 * ExecuteNonQuery. It closes the reader, command and connection in a finally block. Failures are
 * logged at fatal level and rethrown as a new Exception that keeps the original as its inner
 * exception. Row-to-DTO mapping goes through rsToDto, which is shared by every single-row and list
 * lookup of MV_FIN_PAY. insertMvFinPayDto calls getfinTransIdSeq first when the DTO has no
 * FINANCIAL_TRANS key.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.Mobile;
using System.Data;
using System.Data.Common;

namespace EntDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Implements the MvFinPayDao contract on top of BasicDao, which supplies SCHEMA_TRANS,
	/// SCHEMA_CD and the fields set in the constructor. Between calls the class keeps only the IDao
	/// and the logger, so methods share no open connection or transaction. Each call commits on its
	/// own as far as this code goes.
	/// </summary>
	public class MvFinPayDaoSql : BasicDao, MvFinPayDao
    {
        #region Sql's

        /// <summary>
        /// Column list and values list must stay in the same order and have the same count, 20
        /// each. insertMvFinPayDto fills exactly 20 parameters whose names match these @
        /// placeholders. Adding a column means changing this string, the parameter count and the
        /// population code together.
        /// </summary>
        private static string SQL_INSERT_MV_FIN_PAY = "Insert into " + SCHEMA_TRANS + ".MV_FIN_PAY\r\n            " +
           "(CASH_DR_ID,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             ESCROW_NBR,\r\n             FIN_PAY_AMT_CAD,\r\n             FIN_PAY_AMT_USD,\r\n             FIN_PAY_DT,\r\n             FIN_PAY_TRANS_DT,\r\n             FINANCIAL_TRANS,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             PAY_CAN,\r\n             PAY_REF_ID,\r\n             RECON_ID,\r\n             SESSION_NBR,\r\n             SRVC_TRANS_ID,\r\n             WORKSTATION_ID,\r\n            ELEC_DEL_TYPE_IND,\r\n            PRINTER_NAME)\r\n            values\r\n            ( @CASH_DR_ID,\r\n                    @CREATE_TS,\r\n                    @CREATE_USERID,\r\n                    @ESCROW_NBR,\r\n                    @FIN_PAY_AMT_CAD,\r\n                    @FIN_PAY_AMT_USD,\r\n                    @FIN_PAY_DT,\r\n                    @FIN_PAY_TRANS_DT,\r\n                    @FINANCIAL_TRANS,\r\n                    @LAST_UPD_TS,\r\n                    @LAST_UPD_USERID,\r\n                    @OFFICE_ID,\r\n                    @PAY_CAN,\r\n                    @PAY_REF_ID,\r\n                    @RECON_ID,\r\n                    @SESSION_NBR,\r\n                    @SRVC_TRANS_ID,\r\n                    @WORKSTATION_ID,\r\n                    @ELEC_DEL_TYPE_IND,\r\n                    @PRINTER_NAME)";

        /// <summary>
        /// Matches on FINANCIAL_TRANS only. Several rows can share one value, and getMvFinPayDto
        /// keeps only the first row the reader returns.
        /// </summary>
        private static string SQL_GET_MV_FIN_PAY = "Select * from " + SCHEMA_TRANS + ".MV_FIN_PAY\r\n            where FINANCIAL_TRANS = @FINANCIAL_TRANS";

        /// <summary>
        /// The three WHERE columns (FINANCIAL_TRANS, SESSION_NBR, SRVC_TRANS_ID) are not in the SET
        /// list, so an update cannot change them. A DTO whose three keys match no row updates
        /// nothing and raises no error.
        /// </summary>
        private static string SQL_UPDATE_MV_FIN_PAY = "Update " + SCHEMA_TRANS + ".MV_FIN_PAY\r\n" +
            "                                                                  set CASH_DR_ID = @CASH_DR_ID,\r\n" +
            "                                                                      CREATE_TS = @CREATE_TS,\r\n" +
            "                                                                      CREATE_USERID = @CREATE_USERID,\r\n" +
            "                                                                      ESCROW_NBR = @ESCROW_NBR,\r\n" +
            "                                                                      FIN_PAY_AMT_CAD = @FIN_PAY_AMT_CAD,\r\n" +
            "                                                                      FIN_PAY_AMT_USD = @FIN_PAY_AMT_USD,\r\n" +
            "                                                                      FIN_PAY_DT = @FIN_PAY_DT,\r\n" +
            "                                                                      FIN_PAY_TRANS_DT = @FIN_PAY_TRANS_DT,\r\n" +
            "                                                                      LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                                                                      LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                                                                      OFFICE_ID = @OFFICE_ID,\r\n" +
            "                                                                      PAY_CAN = @PAY_CAN,\r\n" +
            "                                                                      PAY_REF_ID = @PAY_REF_ID,\r\n" +
            "                                                                      RECON_ID = @RECON_ID,\r\n" +
            "                                                                      WORKSTATION_ID = @WORKSTATION_ID,\r\n" +
            "                                                                      ELEC_DEL_TYPE_IND= @ELEC_DEL_TYPE_IND,\r\n" +
            "                                                                      PRINTER_NAME= @PRINTER_NAME\r\n" +
            "                                                                     where FINANCIAL_TRANS = @FINANCIAL_TRANS\r\n" +
            "                                                                    and SESSION_NBR = @SESSION_NBR\r\n" +
            "                                                                    and SRVC_TRANS_ID = @SRVC_TRANS_ID\r\n" +
            "                                                      ";

        /// <summary>
        /// Removes every MV_FIN_PAY row with the given FINANCIAL_TRANS, not just one, because no
        /// other column narrows the match.
        /// </summary>
        private static string SQL_DELETE_MV_FIN_PAY = "Delete from " + SCHEMA_TRANS + ".MV_FIN_PAY\r\n            where FINANCIAL_TRANS = @FINANCIAL_TRANS";

        /// <summary>
        /// Draws the next value from a database sequence. Each execution consumes a number even if
        /// the following insert fails, so keys can have gaps.
        /// </summary>
        private static string GET_FIN_TRANS_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_FIN_PAY__FINANCIAL_TRANS AS seq";

        /// <summary>
        /// COALESCE turns an empty match into 0, so getFloatAmt and getFloatAmtUsd return 0 rather
        /// than a database null when a reconciliation has no rows of TXN_TYPE 'A' for the pay type.
        /// </summary>
        private static string GET_FLOAT_AMT = "SELECT COALESCE(SUM(AMT),0) AMT "
                                                     + " FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE WHERE RECON_ID = @RECON_ID AND TXN_TYPE = 'A' AND PAY_TYPE= @PAY_TYPE ";

        /// <summary>
        /// Computes A.Total minus D.PSAMT for one reconciliation. A sums FIN_PAY_AMT_CAD over
        /// MV_FIN_PAY rows that have a matching MV_INVOICE_PAY row on both FINANCIAL_TRANS and
        /// PAY_REF_ID with status outside 'U','D'. D sums MV_FIN_PAY_METHOD amounts for four fixed
        /// pay types over the distinct qualifying transactions. For example, Total 1000 and PSAMT
        /// 150 give AMT 850. A.Total is not wrapped in COALESCE, so with no qualifying rows AMT
        /// comes back as a database null.
        /// </summary>
        private static string SQL_GET_PAY_REC_AMT_FROM_TRAN = "(select (A.Total-D.PSAMT)as AMT from ( SELECT SUM(FIN_PAY_AMT_CAD) as Total FROM  " + SCHEMA_TRANS + ".MV_FIN_PAY FIN\r\n" +
            "\t\t\t\t\t\tWHERE RECON_ID=@RECON_ID AND EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY PAY WHERE FIN.FINANCIAL_TRANS= PAY.FINANCIAL_TRANS\r\n               AND PAY.PAY_REF_ID=FIN.PAY_REF_ID\r\n               AND PAY.INV_PAY_STAT NOT IN ('U','D' )))A,\r\n" +
            "                    (SELECT COALESCE(SUM(FPM.PAY_AMT),0) AS PSAMT\r\n                      FROM " + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD FPM,\r\n                        (SELECT DISTINCT FP2.FINANCIAL_TRANS AS FINANCIAL_TRANS\r\n                        FROM " + SCHEMA_TRANS + " .MV_FIN_PAY FP2\r\n                        WHERE RECON_ID=@RECON_ID AND EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY IP WHERE FP2.FINANCIAL_TRANS = IP.FINANCIAL_TRANS\r\n                       AND IP.INV_PAY_STAT NOT  IN ('U','D' ))) AS FIP\r\n" +
            "                      WHERE FPM.FINANCIAL_TRANS = FIP.FINANCIAL_TRANS\r\n                      AND FPM.PAY_TYPE IN ('CIIPR','CIISC','CIOSC','CIOPR'))D)";

        /// <summary>
        /// Sums MV_FIN_PAY_METHOD.PAY_AMT for one pay type across MV_FIN_PAY rows of the
        /// reconciliation whose transaction has an invoice pay row outside status 'U','D'. The
        /// result is aliased FIN_PAY_AMT_CAD even though it is a method amount, and getFinPayAmt
        /// reads it by that alias. The SUM has no COALESCE, so no matching rows yields a database
        /// null.
        /// </summary>
        private static string SQL_GET_FIN_PAY_AMT = "SELECT SUM(F2.PAY_AMT) AS FIN_PAY_AMT_CAD FROM " + SCHEMA_TRANS + ".MV_FIN_PAY F1, " + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD F2, \r\n" +
           "\t\t\t\t\t\t\t\t\t (SELECT   Distinct FP.FINANCIAL_TRANS AS FINANCIAL_TRANS FROM " + SCHEMA_TRANS + ".MV_FIN_PAY FP," + SCHEMA_TRANS + ".MV_INVOICE_PAY IP WHERE FP.FINANCIAL_TRANS = IP.FINANCIAL_TRANS AND IP.INV_PAY_STAT NOT IN ('U','D'))  C " +
           " WHERE F1.RECON_ID = @RECON_ID AND  F1.FINANCIAL_TRANS = F2.FINANCIAL_TRANS AND "
                                                     + " F1.FINANCIAL_TRANS = C.FINANCIAL_TRANS AND "
                                                     + " F2.PAY_TYPE = @PAY_TYPE ";

        /// <summary>
        /// MAX over the reconciliation's rows returns one row even when none match, with
        /// FINANCIAL_TRANS null in that case.
        /// </summary>
        private static string SQL_GET_MAX_FIN_TRANS_ID = "SELECT MAX(FINANCIAL_TRANS) as FINANCIAL_TRANS FROM " + SCHEMA_TRANS + ".MV_FIN_PAY "
                                                             + " WHERE "
                                                             + " RECON_ID = @RECON_ID ";

        /// <summary>
        /// USD counterpart of the transaction-only receipt query, with two differences. A joins
        /// invoice pay rows directly rather than through EXISTS, so a payment row is counted once
        /// for each matching invoice pay row. Both A and D keep only invoice pay rows whose INV_ID
        /// is the highest for their PAY_REF_ID. D subtracts the four fixed USD pay types. The
        /// result column is AMTUSD.
        /// </summary>
        private static string SQL_GET_PAY_REC_AMT_USD_FROM_TRAN = "(select (A.Total-D.PSAMT)as AMTUSD from ( SELECT SUM(FIN_PAY_AMT_USD) as Total FROM  " + SCHEMA_TRANS + ".MV_FIN_PAY FIN," + SCHEMA_TRANS + ".MV_INVOICE_PAY PAY " +
            "\r\n\t\t\t\t\t\tWHERE FIN.FINANCIAL_TRANS= PAY.FINANCIAL_TRANS AND PAY.PAY_REF_ID=FIN.PAY_REF_ID AND PAY.INV_ID= (SELECT MAX(INV_ID) FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY WHERE PAY_REF_ID=PAY.PAY_REF_ID)\r\n" +
            "\t\t\t\t\t\tAND PAY.INV_PAY_STAT NOT IN ('U','D') AND RECON_ID= @RECON_ID)A,\r\n" +
            "                    (SELECT COALESCE(SUM(FPM.PAY_AMT),0) AS PSAMT\r\n                      FROM " + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD FPM,\r\n                        (SELECT DISTINCT FP2.FINANCIAL_TRANS AS FINANCIAL_TRANS\r\n                        FROM " + SCHEMA_TRANS + " .MV_FIN_PAY FP2,\r\n                          " + SCHEMA_TRANS + " .MV_INVOICE_PAY IP\r\n                        WHERE FP2.FINANCIAL_TRANS = IP.FINANCIAL_TRANS\r\n                                AND IP.INV_ID= (SELECT MAX(INV_ID) FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY WHERE PAY_REF_ID=IP.PAY_REF_ID)\r\n" +
            "                        AND IP.INV_PAY_STAT NOT  IN ('U','D')AND RECON_ID= @RECON_ID ) FIP\r\n" +
            "                      WHERE FPM.FINANCIAL_TRANS = FIP.FINANCIAL_TRANS\r\n                      AND FPM.PAY_TYPE IN ('UIOPR','UIOSC','UIIPR','UIISC'))D)";

        /// <summary>
        /// The innermost query takes the largest PAY_REF_ID recorded for the cart. The middle query
        /// returns that same value, once, through DISTINCT, so the equality compares against a
        /// single value. Payment rows are then limited to the given reconciliation. A cart with no
        /// invoice pay rows gives a null MAX, which matches nothing.
        /// </summary>
        private static string GET_FIN_PAY_GIVEN_CART_ID_RECON_ID = "SELECT A.* "
                                                                             + "FROM " + SCHEMA_TRANS + ".MV_FIN_PAY A "
                                                                             + "WHERE A.RECON_ID = @RECON_ID "
                                                                             + "AND A.PAY_REF_ID = "
                                                                             + "(SELECT DISTINCT(B.PAY_REF_ID) FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY B "
                                                                             + "WHERE B.CART_ID = @CART_ID "
                                                                             + "AND B.PAY_REF_ID = "
                                                                             + "(SELECT MAX(C.PAY_REF_ID) FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY C "
                                                                             + "WHERE C.CART_ID = @CART_ID))";

        /// <summary>
        /// Returns every MCS_IR_SUP column for one invoice number; getDetailFromMcsIrSup loads the
        /// result into a DataSet.
        /// </summary>
        private static string GET_MCS_IR_SUP = "SELECT * "
                                                                             + "FROM " + SCHEMA_TRANS + ".MCS_IR_SUP "
                                                                             + "WHERE INVOICE_NBR = @INVOICE_NBR";

        /// <summary>
        /// Returns every MCS_INVOICE column for one invoice number; getDetailFromMcsInvoice loads
        /// the result into a DataSet.
        /// </summary>
        private static string GET_MCS_INVOICE = "SELECT * "
                                                                             + "FROM " + SCHEMA_TRANS + ".MCS_INVOICE "
                                                                             + "WHERE INVOICE_NBR = @INVOICE_NBR";

        /// <summary>
        /// Lookup by PAY_REF_ID. getMvFinPayDtoByPayRefId keeps only the first returned row if
        /// several share the reference.
        /// </summary>
        private static string SQL_GET_MV_FIN_PAY_DTO = "Select * from " + SCHEMA_TRANS + ".MV_FIN_PAY\r\n            where PAY_REF_ID = @PAY_REF_ID";

        /// <summary>
        /// Selects payment rows whose FINANCIAL_TRANS appears among MCS_IR_SUP rows with the given
        /// FL_EXP_CCYY. The year is bound as whatever string the caller passes.
        /// </summary>
        private static string SQL_GET_MV_FIN_PAY_DTO_BY_DT = "SELECT *\r\n" +
            "                                                               FROM   " + SCHEMA_TRANS + ".MV_FIN_PAY\r\n" +
            "                                                               WHERE  FINANCIAL_TRANS IN (SELECT DISTINCT( FINANCIAL_TRANS )\r\n" +
            "                                                                                          FROM  " + SCHEMA_TRANS + ".MCS_IR_SUP SUP\r\n" +
            "                                                                                          WHERE  FINANCIAL_TRANS = SUP.FINANCIAL_TRANS\r\n" +
            "                                                                                                 AND SUP.FL_EXP_CCYY = @FL_EXP_CCYY) \r\n" +
            "                                                               ";

        /// <summary>
        /// Joins payment, web payment, invoice pay, invoice, supplement, fleet and code-table rows
        /// for one account. Only rows pass where the web payment status is 'P', the invoice pay
        /// status is 'P', BU_CODE is 'Y' and the code table entry is under 'SUPPTYPE'. The fleet
        /// join matches on account, fleet number, expiry year and month together. The selected
        /// column names are the ones getPaymentHistoryForMobile reads by name.
        /// </summary>
        private static string SQL_GET_PAYMENT_HIST_FOR_MOBILE = "SELECT S.ACCOUNT_NBR, S.FL_NBR, S.FL_EXP_CCYY, S.FL_EXP_MM, S.SUP_NBR, S.INVOICE_NBR, S.SUP_TYPE_IND, I.INVOICE_AMT_DUE_USD, WP.RECEIVE_TS, WP.AUTH_CD, C.TABLE_E, F.CMV_FL_TYPE\r\n" +
            "                FROM   " + SCHEMA_TRANS + ".MV_FIN_PAY FP,\r\n" +
            "                       " + SCHEMA_TRANS + ".MV_WEB_PAY WP,\r\n" +
            "                       " + SCHEMA_TRANS + ".MV_INVOICE_PAY IP,\r\n" +
            "                       " + SCHEMA_TRANS + ".MCS_INVOICE I,\r\n" +
            "                       " + SCHEMA_TRANS + ".MCS_IR_SUP S,\r\n" +
            "                       " + SCHEMA_TRANS + ".MCS_IR_FL F,\r\n" +
             "                       " + SCHEMA_CD + ".CD_TABLE_OF C\r\n" +
            "                WHERE  FP.PAY_REF_ID = WP.PAY_REF_ID\r\n" +
            "                       AND FP.FINANCIAL_TRANS = IP.FINANCIAL_TRANS\r\n" +
            "                       AND FP.PAY_REF_ID = IP.PAY_REF_ID\r\n" +
            "                       AND IP.INV_ID = I.INVOICE_NBR\r\n" +
            "                       AND IP.INV_ID = S.INVOICE_NBR\r\n" +
            "                       AND S.ACCOUNT_NBR = F.ACCOUNT_NBR\r\n" +
            "                       AND S.FL_NBR = F.FL_NBR\r\n" +
            "                       AND S.FL_EXP_CCYY = F.FL_EXP_CCYY\r\n" +
            "                       AND S.FL_EXP_MM = F.FL_EXP_MM\r\n" +
            "                       AND S.SUP_TYPE_IND = C.TABLE_CD\r\n" +
            "                       AND WP.PAY_STAT_IND = 'P'\r\n" +
            "                       AND IP.INV_PAY_STAT = 'P'\r\n" +
             "                       AND WP.BU_CODE = 'Y'\r\n" +
            "                       AND C.TABLE_NAME = 'SUPPTYPE'\r\n\t                   AND S.ACCOUNT_NBR= @ACCOUNT_NBR";

        /// <summary>
        /// Returns all payment rows tied to one CASH_DR_ID; the caller collects them into a list.
        /// </summary>
        private static string SQL_GET_MV_FIN_PAY_DTOS_USING_CASH_DR_ID = "SELECT *\r\n" +
            "                                                               FROM   " + SCHEMA_TRANS + ".MV_FIN_PAY\r\n" +
            "                                                               WHERE  CASH_DR_ID = @CASH_DR_ID";
        #endregion

        /// <summary>
        /// All data access goes through the supplied IDao, which creates connections, commands,
        /// parameters and adapters and converts column values. This class never talks to a provider
        /// type directly.
        /// </summary>
        public MvFinPayDaoSql(IDao daoImpl)
        {
			// Must be set before any method runs, because every method dereferences it first.
			_daoImpl = daoImpl;
			// Logger is scoped to this class so that the entry, exit and fatal messages below
			// carry its type.
			logger = new AppLogger(typeof(MvFinPayDaoSql));
			// Marks the instance ready once the IDao and logger are in place.
			_isInitialized = true;
		}

        /// <summary>
        /// This method will persist the MvFinPayDto into the database.
        /// Inputs : MvFinPayDto mvFinPayDto
        /// Outputs: void
        /// Exceptions: Exception, when there is a data access error.
        /// </summary>
        public void insertMvFinPayDto(MvFinPayDto mvFinPayDto)
        {
            // Persists one payment row. It fills the key from the sequence when needed, binds all
            // 20 columns and executes the insert on a fresh connection. The DTO is changed in
            // place, so after return the caller sees the FinTransId that was used.
            logger.debug("Entering MvFinPayDaoSql.insertMvFinPayDto()");

            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;

            try
            {
                // Zero is treated as "no key yet". Any nonzero FinTransId is inserted as given, so
                // a duplicate key surfaces as a database error wrapped below.
                if (mvFinPayDto.FinTransId == 0)
                {

                    // Runs on its own connection, which is opened and closed before the insert's
                    // connection. The sequence number is therefore consumed even if the insert
                    // later fails. If the sequence query returns no row, getfinTransIdSeq yields 0
                    // and the row is inserted with key 0.
                    mvFinPayDto.FinTransId = getfinTransIdSeq();

                }

                iDbConn = this._daoImpl.getDatabaseConnection();

                // Builds the command around the fixed insert text. Only values travel as
                // parameters; no DTO value is concatenated into the SQL.
                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, SQL_INSERT_MV_FIN_PAY);
                // The array size must equal the number of PopulateIDbDataParameter calls below
                // (20). One extra call would index past the end and throw
                // IndexOutOfRangeException, which the catch then wraps.
                IDbDataParameter[] insertParms = this._daoImpl.CreateIDbDataParameter(iDbCmd, 20);

                // x advances once per column, so each value lands in the next free slot of
                // insertParms.
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "CASH_DR_ID", mvFinPayDto.CashDrId);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "CREATE_TS", mvFinPayDto.CreateTs);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "CREATE_USERID", mvFinPayDto.CreateUserid);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "ESCROW_NBR", mvFinPayDto.EscrowNbr);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "FIN_PAY_AMT_CAD", mvFinPayDto.FinPayAmtCad);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "FIN_PAY_AMT_USD", mvFinPayDto.FinPayAmtUsd);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "FIN_PAY_DT", mvFinPayDto.FinPayDt);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "FIN_PAY_TRANS_DT", mvFinPayDto.FinPayTransDt);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "FINANCIAL_TRANS", mvFinPayDto.FinTransId);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "LAST_UPD_TS", mvFinPayDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "LAST_UPD_USERID", mvFinPayDto.LastUpdUserid);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "OFFICE_ID", mvFinPayDto.OfficeId);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "PAY_CAN", mvFinPayDto.PayCan);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "PAY_REF_ID", mvFinPayDto.PayRefId);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "RECON_ID", mvFinPayDto.ReconId);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "SESSION_NBR", mvFinPayDto.SessionNbr);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "SRVC_TRANS_ID", mvFinPayDto.SrvcTransId);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "WORKSTATION_ID", mvFinPayDto.WorkstationId);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "ELEC_DEL_TYPE_IND", mvFinPayDto.ElecDelTypeInd);
                this._daoImpl.PopulateIDbDataParameter(insertParms[x++], "PRINTER_NAME", mvFinPayDto.PrinterName);


                // Parameters are attached only after all are filled, so the command never runs
                // with a partial set.
                this._daoImpl.AddRange(iDbCmd, insertParms);
                // The affected-row count is ignored; success means only that no exception was
                // thrown.
                iDbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the whole DTO through SerializationUtil so the failing values are recorded,
                // and adds the provider's message.
                logger.fatal("Exception in MvFinPayDaoSql.insertMvFinPayDto()-Data[" + SerializationUtil.InvokeMethods(mvFinPayDto) + "]:" + e.Message);
                // Rethrows as a plain Exception carrying the original as inner exception, so
                // callers catch Exception rather than provider-specific types.
                throw new Exception("Exception in MvFinPayDaoSql.insertMvFinPayDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike. Either object may still be null if the
                // failure happened before it was created, which is why each is checked.
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.insertMvFinPayDto()");
            return;
        }

        /// <summary>
        /// This method will retrieve the Sequence value .
        /// Inputs : None
        /// Outputs: Returns the sequence value.
        /// Exceptions: Exception, when there is a data access error.
        /// </summary>
        public int getfinTransIdSeq()
        {
            // Reads the next sequence value with a single-row query. Only insertMvFinPayDto calls
            // it here, but it is public, so outside callers draw from the same sequence.
            logger.debug("Entering MvFinPayDaoSql.getfinTransIdSeq()");
            // Stays 0 if the reader returns no row.
            int finTransIdSeq = 0;
            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;

            IDataReader dataReader = null;
            try
            {
                iDbConn = this._daoImpl.getDatabaseConnection();

                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, GET_FIN_TRANS_ID_SEQ);
                dataReader = iDbCmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // Convert.ToInt32 throws OverflowException once the sequence value exceeds
                    // int.MaxValue; the catch wraps that like any other failure.
                    finTransIdSeq = Convert.ToInt32(dataReader["seq"]);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql.getfinTransIdSeq():" + e);
                throw new Exception("Exception in MvFinPayDaoSql.getfinTransIdSeq():" + e.Message, e);
            }
            finally
            {
                // The reader is closed before the command and connection, matching the order in
                // which they were opened.
                if (dataReader != null)
                    dataReader.Close();
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.getfinTransIdSeq()");
            // Returns 0 only when no row was read. A real sequence value is whatever the database
            // produced.
            return finTransIdSeq;
        }

        /// <summary>
        /// This method will retrieve the MvFinPayDto from the database.
        /// Inputs : int finTransId
        /// Outputs: Returns a MvFinPayDto.
        /// Exceptions: Exception, when there is a data access error.
        /// </summary>
        public MvFinPayDto getMvFinPayDto(int finTransId)
        {
            // Looks up one payment row by FINANCIAL_TRANS and returns null when none exists. Only
            // the first row is mapped when several share the key.
            logger.debug("Entering MvFinPayDaoSql.getMvFinPayDto()");
            // The dictionary exists only to log the input key in the fatal message if the query
            // fails.
            Dictionary<string, object> dictParas = new Dictionary<string, object>();
            dictParas.Add("finTransId", finTransId);

            MvFinPayDto mvFinPayDto = null;

            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;

            IDataReader dataReader = null;
            try
            {
                iDbConn = this._daoImpl.getDatabaseConnection();

                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, SQL_GET_MV_FIN_PAY);
                // One parameter for the single FINANCIAL_TRANS placeholder.
                IDbDataParameter[] getParms = this._daoImpl.CreateIDbDataParameter(iDbCmd, 1);

                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(getParms[x++], "FINANCIAL_TRANS", finTransId);

                this._daoImpl.AddRange(iDbCmd, getParms);
                dataReader = iDbCmd.ExecuteReader();
                // Read is called once, so any further rows with the same key are left unread.
                if (dataReader.Read())
                {
                    // rsToDto reads the row the reader currently points at, which is why it comes
                    // after Read returned true.
                    mvFinPayDto = rsToDto(dataReader);
                }
            }
            catch (Exception e)
            {
                // GiveStringOfParas formats the finTransId entry collected above into the log
                // line.
                logger.fatal("Exception in MvFinPayDaoSql.getMvFinPayDto()-Data[" + SerializationUtil.GiveStringOfParas(dictParas) + "]:" + e.Message);
                throw new Exception("Exception in MvFinPayDaoSql.getMvFinPayDto():" + e.Message, e);
            }
            finally
            {
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.getMvFinPayDto()");
            // Null means "not found"; callers must check before using the result.
            return mvFinPayDto;
        }

        /// <summary>
        /// This method will update the MvFinPayDto into the database.
        /// Inputs : MvFinPayDto mvFinPayDto
        /// Outputs: void
        /// Exceptions: Exception, when there is a data access error.
        /// </summary>
        public void updateMvFinPayDto(MvFinPayDto mvFinPayDto)
        {
            // Rewrites the mutable columns of one row identified by the DTO's FinTransId,
            // SessionNbr and SrvcTransId. All 17 SET columns are overwritten, including CREATE_TS
            // and CREATE_USERID, so the DTO must carry their current values or they are replaced.
            logger.debug("Entering MvFinPayDaoSql.updateMvFinPayDto()");

            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;


            try
            {
                iDbConn = this._daoImpl.getDatabaseConnection();

                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, SQL_UPDATE_MV_FIN_PAY);
                // Twenty parameters: 17 for the SET list and 3 for the WHERE clause. The count
                // must match the Populate calls that follow.
                IDbDataParameter[] updateParms = this._daoImpl.CreateIDbDataParameter(iDbCmd, 20);

                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "CASH_DR_ID", mvFinPayDto.CashDrId);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "CREATE_TS", mvFinPayDto.CreateTs);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "CREATE_USERID", mvFinPayDto.CreateUserid);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "ESCROW_NBR", mvFinPayDto.EscrowNbr);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "FIN_PAY_AMT_CAD", mvFinPayDto.FinPayAmtCad);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "FIN_PAY_AMT_USD", mvFinPayDto.FinPayAmtUsd);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "FIN_PAY_DT", mvFinPayDto.FinPayDt);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "FIN_PAY_TRANS_DT", mvFinPayDto.FinPayTransDt);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "LAST_UPD_TS", mvFinPayDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "LAST_UPD_USERID", mvFinPayDto.LastUpdUserid);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "OFFICE_ID", mvFinPayDto.OfficeId);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "PAY_CAN", mvFinPayDto.PayCan);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "PAY_REF_ID", mvFinPayDto.PayRefId);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "RECON_ID", mvFinPayDto.ReconId);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "WORKSTATION_ID", mvFinPayDto.WorkstationId);
                // Placed among the SET values in this list but bound to the WHERE placeholder
                // @FINANCIAL_TRANS. Each value is tied to its placeholder by the name given here.
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "FINANCIAL_TRANS", mvFinPayDto.FinTransId);

                // SESSION_NBR and SRVC_TRANS_ID feed only the WHERE clause, so changing them on
                // the DTO retargets the update instead of changing the stored values.
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "SESSION_NBR", mvFinPayDto.SessionNbr);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "SRVC_TRANS_ID", mvFinPayDto.SrvcTransId);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "ELEC_DEL_TYPE_IND", mvFinPayDto.ElecDelTypeInd);
                this._daoImpl.PopulateIDbDataParameter(updateParms[x++], "PRINTER_NAME", mvFinPayDto.PrinterName);


                this._daoImpl.AddRange(iDbCmd, updateParms);
                // No check of the row count: an update that matches nothing returns normally.
                iDbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql.updateMvFinPayDto()-Data[" + SerializationUtil.InvokeMethods(mvFinPayDto) + "]:" + e.Message);
                throw new Exception("Exception in MvFinPayDaoSql.updateMvFinPayDto():" + e.Message, e);
            }
            finally
            {
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.updateMvFinPayDto()");
            return;
        }

        /// <summary>
        /// This method will delete the MvFinPayDto from the database.
        /// Inputs : int finTransId
        /// Outputs: Returns the void.
        /// Exceptions: Exception, when there is a data access error.
        /// </summary>
        public void deleteMvFinPayDto(int finTransId)
        {
            // Deletes by FINANCIAL_TRANS alone, so every row with that key is removed. A key with
            // no rows completes without error.
            logger.debug("Entering MvFinPayDaoSql.deleteMvFinPayDto()");
            // Kept only for the fatal log message.
            Dictionary<string, object> dictParas = new Dictionary<string, object>();
            dictParas.Add("finTransId", finTransId);

            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;

            try
            {
                iDbConn = this._daoImpl.getDatabaseConnection();

                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, SQL_DELETE_MV_FIN_PAY);
                IDbDataParameter[] deleteParms = this._daoImpl.CreateIDbDataParameter(iDbCmd, 1);

                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(deleteParms[x++], "FINANCIAL_TRANS", finTransId);

                this._daoImpl.AddRange(iDbCmd, deleteParms);
                // The number of deleted rows is not returned to the caller.
                iDbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql.deleteMvFinPayDto()-Data[" + SerializationUtil.GiveStringOfParas(dictParas) + "]:" + e.Message);
                throw new Exception("Exception in MvFinPayDaoSql.deleteMvFinPayDto():" + e.Message, e);
            }
            finally
            {
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.deleteMvFinPayDto()");
            return;
        }

        /// <summary>
        /// Worker method to create instance of MvFinPayDto 
        /// from the IDataReader passed in.
        /// Inputs: IDataReader
        /// Outputs: Returns MvFinPayDto.
        /// </summary>
        private MvFinPayDto rsToDto(IDataReader dr)
        {
            // Maps the reader's current row to a new MvFinPayDto, reading each column by name
            // through the IDao helpers. Every query passed to it selects all MV_FIN_PAY columns,
            // so each name below exists in the result.
            MvFinPayDto mvFinPayDto = null;

            // A null reader yields null; otherwise a DTO is always created, even if individual
            // values convert to defaults.
            if (dr != null)
            {
                mvFinPayDto = new MvFinPayDto();

                // Integer, date, decimal and string columns each use the matching IDao getter;
                // null handling depends on those getters.
                mvFinPayDto.CashDrId = this._daoImpl.getIntValue(dr, "CASH_DR_ID");
                mvFinPayDto.CreateTs = this._daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvFinPayDto.CreateUserid = this._daoImpl.getStringValue(dr, "CREATE_USERID");
                mvFinPayDto.EscrowNbr = this._daoImpl.getIntValue(dr, "ESCROW_NBR");
                mvFinPayDto.FinPayAmtCad = this._daoImpl.getDecimalValue(dr, "FIN_PAY_AMT_CAD");
                mvFinPayDto.FinPayAmtUsd = this._daoImpl.getDecimalValue(dr, "FIN_PAY_AMT_USD");
                mvFinPayDto.FinPayDt = this._daoImpl.getDateTimeValue(dr, "FIN_PAY_DT");
                mvFinPayDto.FinPayTransDt = this._daoImpl.getDateTimeValue(dr, "FIN_PAY_TRANS_DT");
                // FINANCIAL_TRANS is read back into FinTransId, so a fetched DTO can be passed
                // straight to updateMvFinPayDto or deleteMvFinPayDto.
                mvFinPayDto.FinTransId = this._daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                mvFinPayDto.LastUpdTs = this._daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvFinPayDto.LastUpdUserid = this._daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvFinPayDto.OfficeId = this._daoImpl.getStringValue(dr, "OFFICE_ID");
                mvFinPayDto.PayCan = this._daoImpl.getIntValue(dr, "PAY_CAN");
                mvFinPayDto.PayRefId = this._daoImpl.getIntValue(dr, "PAY_REF_ID");
                mvFinPayDto.ReconId = this._daoImpl.getIntValue(dr, "RECON_ID");

                // SessionNbr and SrvcTransId are the other two parts of the update key.
                mvFinPayDto.SessionNbr = this._daoImpl.getIntValue(dr, "SESSION_NBR");
                mvFinPayDto.SrvcTransId = this._daoImpl.getIntValue(dr, "SRVC_TRANS_ID");

                mvFinPayDto.WorkstationId = this._daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvFinPayDto.ElecDelTypeInd = this._daoImpl.getStringValue(dr, "ELEC_DEL_TYPE_IND");
                mvFinPayDto.PrinterName = this._daoImpl.getStringValue(dr, "PRINTER_NAME");
                
            }

            return mvFinPayDto;
        }

        /// <summary>
        /// Sums MV_CD_RECON_PAY_TYPE amounts of TXN_TYPE 'A' for one reconciliation and one
        /// caller-given pay type. Because of COALESCE the result is 0 when nothing matches, not a
        /// database null.
        /// </summary>
        public decimal getFloatAmt(int reconId, String pay_type)
        {

            logger.debug("Entering MvFinPayDaoSql().getFloatAmt()");

            // Remains 0 if the reader returns no row, though the aggregate query always returns
            // one.
            Decimal AMT = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {

                dbConn = this._daoImpl.getDatabaseConnection();
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, GET_FLOAT_AMT);
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "RECON_ID", reconId);
                // The pay type is bound as a parameter, so any string can be passed; an unknown
                // code simply sums nothing.
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "PAY_TYPE", pay_type);

                this._daoImpl.AddRange(dbCmd, parms);
                dataReader = dbCmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // Reads the aliased column AMT from the single aggregate row.
                    AMT = _daoImpl.getDecimalValue(dataReader, "AMT");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql().getFloatAmt():" + e);
                throw new Exception("Exception in MvFinPayDaoSql().getFloatAmt():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql().getFloatAmt()");
            return AMT;
        }

        /// <summary>
        /// Same query and flow as getFloatAmt, with the pay type fixed to the literal below instead
        /// of supplied by the caller.
        /// </summary>
        public decimal getFloatAmtUsd(int reconId)
        {
            logger.debug("Entering MvFinPayDaoSql().getFloatAmtUsd()");
            Decimal AMT = 0;
            // This fixed code is the only thing that separates this method from getFloatAmt.
            String pay_type = "UICSH";

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                // Reuses GET_FLOAT_AMT, so both methods change together if that query changes.
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, GET_FLOAT_AMT);

                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "RECON_ID", reconId);
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "PAY_TYPE", pay_type);
                this._daoImpl.AddRange(dbCmd, parms);

                dataReader = dbCmd.ExecuteReader();
                if (dataReader.Read())
                {
                    AMT = _daoImpl.getDecimalValue(dataReader, "AMT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql().getFloatAmtUsd():" + e);
                throw new Exception("Exception in MvFinPayDaoSql().getFloatAmtUsd():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql().getFloatAmtUsd()");
            return AMT;

        }

        /// <summary>
        /// Computes a reconciliation balance as FAMT + RAAMT - RWAMT - PSAMT for one currency. For
        /// example, payments 500, TXN_TYPE 'A' adjustments 100, TXN_TYPE 'M' or 'H' entries 50 and
        /// pay-method amounts 20 give 500 + 100 - 50 - 20 = 530. Each term is wrapped in COALESCE,
        /// so missing rows count as 0.
        /// </summary>
        public decimal getPayRecAmt(int reconId, String currencyType)
        {
            logger.debug("Entering MvFinPayDaoSql().getPayRecAmt()");

            Decimal finalAmt = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            // Both fragments are chosen from fixed literals below and then concatenated into the
            // SQL. currencyType itself is never concatenated; it is bound as @CURRENCY_TYPE.
            String amtType = "";
            String payTypeCd = "";
            // Exact, case-sensitive match. Any value other than "CAD", including "cad" or "USD",
            // takes the USD branch. A null currencyType throws NullReferenceException here, before
            // the try, so that error is not logged or wrapped.
            if (currencyType.Equals("CAD"))
            {
                amtType = "FP.FIN_PAY_AMT_CAD";
                payTypeCd = "'CIOPR','CIOSC','CIIPR','CIISC'";
            }
            else
            {
                // The USD branch swaps both the summed payment column and the four pay-method
                // codes subtracted in D.
                amtType = "FP.FIN_PAY_AMT_USD";
                payTypeCd = "'UIOPR','UIOSC','UIIPR','UIISC'";
            }

            // A sums the chosen payment column over the reconciliation's transactions with an
            // invoice pay row outside status 'U','D'. B adds TXN_TYPE 'A' amounts, and C subtracts
            // TXN_TYPE 'M' or 'H' amounts, both filtered by the pay type's currency. C joins only
            // the CD_PAY_TYPE row with the latest CD_EFF_DT, while B joins every CD_PAY_TYPE row
            // for the pay type. D subtracts method amounts of the branch's four codes.
            string GET_REC_AMT = "SELECT (A.FAMT + B.RAAMT-C.RWAMT-D.PSAMT) AS AMT " 
                               + "FROM (SELECT COALESCE(SUM(" + amtType + "),0) AS FAMT " 
                               + "FROM " + SCHEMA_TRANS + ".MV_FIN_PAY FP,"
                               + "(SELECT Distinct FP2.FINANCIAL_TRANS AS FINANCIAL_TRANS "
                               + "FROM " + SCHEMA_TRANS + ".MV_FIN_PAY FP2, " + SCHEMA_TRANS + ".MV_INVOICE_PAY IP "
                               + "WHERE FP2.FINANCIAL_TRANS = IP.FINANCIAL_TRANS "
                               + "AND IP.INV_PAY_STAT NOT IN ('U','D'))  FIP "
                               + "WHERE FP.RECON_ID = @RECON_ID "
                               + " AND FIP.FINANCIAL_TRANS = FP.FINANCIAL_TRANS)A,"
                               + "(SELECT COALESCE(SUM(R.AMT),0) AS RAAMT FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE R, " + SCHEMA_CD + ".CD_PAY_TYPE P "
                               + "WHERE R.RECON_ID = @RECON_ID AND R.TXN_TYPE = 'A' AND R.PAY_TYPE=P.PAY_TYPE AND P.CURRENCY_TYPE= @CURRENCY_TYPE)B,"
                               + "(SELECT COALESCE(SUM(R1.AMT),0) AS RWAMT FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE R1, " + SCHEMA_CD + ".CD_PAY_TYPE P1 "
                               + "WHERE R1.RECON_ID = @RECON_ID AND R1.TXN_TYPE IN ('M','H') AND R1.PAY_TYPE=P1.PAY_TYPE "
                               + "  and P1.CD_EFF_DT = (SELECT MAX(CD_EFF_DT) FROM "+SCHEMA_CD+".CD_PAY_TYPE WHERE PAY_TYPE = R1.PAY_TYPE ) "
                               + "AND P1.CURRENCY_TYPE= @CURRENCY_TYPE)C,\r\n"
                               +
                               "                          (SELECT COALESCE(SUM(FPM.PAY_AMT),0) AS PSAMT\r\n" +
                               "                          FROM " + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD FPM,\r\n" +
                               "                            (SELECT DISTINCT FP2.FINANCIAL_TRANS AS FINANCIAL_TRANS\r\n" +
                               "                            FROM " + SCHEMA_TRANS + ".MV_FIN_PAY FP2,\r\n" +
                               "                              " + SCHEMA_TRANS + ".MV_INVOICE_PAY IP\r\n" +
                               "                            WHERE FP2.FINANCIAL_TRANS = IP.FINANCIAL_TRANS\r\n" +
                               "                            AND IP.INV_PAY_STAT NOT  IN ('U','D')\r\n" +
                               "                            and FP2.RECON_ID= @RECON_ID\r\n" +
                               "                            )  FIP\r\n" +
                               "                          WHERE FPM.FINANCIAL_TRANS = FIP.FINANCIAL_TRANS AND FPM.PAY_TYPE IN ( " + payTypeCd + " ))D";
                                
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, GET_REC_AMT);
                // Two parameters. @RECON_ID appears several times in the text and @CURRENCY_TYPE
                // twice, yet each is bound only once here.
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "RECON_ID", reconId);
                // Binds the caller's currency string to the currency filters in B and C. It must
                // match CD_PAY_TYPE.CURRENCY_TYPE values to contribute anything.
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "CURRENCY_TYPE", currencyType);

                this._daoImpl.AddRange(dbCmd, parms);
                dataReader = dbCmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // The query yields a single row, so this read runs once and takes the combined
                    // AMT.
                    finalAmt = _daoImpl.getDecimalValue(dataReader, "AMT");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql().getPayRecAmt():" + e);
                throw new Exception("Exception in MvFinPayDaoSql().getPayRecAmt():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting MvFinPayDaoSql().getPayRecAmt()");
            return finalAmt;
        }

        /// <summary>
        /// CAD-only receipt amount drawn purely from payment transactions: total payments minus the
        /// four CAD pay-method amounts, with no reconciliation-table adjustments, unlike
        /// getPayRecAmt.
        /// </summary>
        public decimal getPayRecAmtForTransOnly(int reconId)
        {

            logger.debug("Entering MvFinPayDaoSql().getPayRecAmtForTransOnly()");

            // Stays 0 only if no row is read. A database null from the uncoalesced Total goes
            // through getDecimalValue instead.
            Decimal finalAmt = 0.0m;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                // Runs the fixed query with @RECON_ID as its only placeholder.
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, SQL_GET_PAY_REC_AMT_FROM_TRAN);
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "RECON_ID", reconId);

                this._daoImpl.AddRange(dbCmd, parms);
                dataReader = dbCmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // Column name AMT must match the alias in SQL_GET_PAY_REC_AMT_FROM_TRAN.
                    finalAmt = _daoImpl.getDecimalValue(dataReader, "AMT");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql().getPayRecAmtForTransOnly():" + e);
                throw new Exception("Exception in MvFinPayDaoSql().getPayRecAmtForTransOnly():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting MvFinPayDaoSql().getPayRecAmtForTransOnly()");
            return finalAmt;

        }

        /// <summary>
        /// Returns the summed MV_FIN_PAY_METHOD amount for one pay type within a reconciliation,
        /// limited to transactions with an active invoice pay row. The pay type is passed through
        /// unchanged as a parameter.
        /// </summary>
        public decimal getFinPayAmt(int reconId, String PayType)
        {
            logger.debug("Entering MvFinPayDaoSql().getFinPayAmt()");

            Decimal finalAmt = 0.0m;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                // SQL_GET_FIN_PAY_AMT needs exactly @RECON_ID and @PAY_TYPE, matching the two
                // parameters below.
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, SQL_GET_FIN_PAY_AMT);

                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "RECON_ID", reconId);
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "PAY_TYPE", PayType);

                this._daoImpl.AddRange(dbCmd, parms);
                dataReader = dbCmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // Reads the alias FIN_PAY_AMT_CAD. When nothing matches, the SUM is a database
                    // null and the result is whatever getDecimalValue returns for it.
                    finalAmt = _daoImpl.getDecimalValue(dataReader, "FIN_PAY_AMT_CAD");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql().getFinPayAmt():" + e);
                throw new Exception("Exception in MvFinPayDaoSql().getFinPayAmt():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting MvFinPayDaoSql().getFinPayAmt()");
            return finalAmt;

        }

        /// <summary>
        /// This method will Max of FinTransId by RecId.
        /// Inputs : reconId
        /// Outputs: Returns int value.
        /// </summary>
        public int getMaxFinTransIdByRecId(int reconId)
        {
            // Returns the highest FINANCIAL_TRANS recorded for a reconciliation. The result
            // depends on getIntValue's handling of the null that MAX produces when the
            // reconciliation has no rows.
            logger.debug("Entering MvFinPayDaoSql().getMaxFinTransIdByRecId()");

            // Stays 0 only if the reader returns no row, which an aggregate query does not do.
            int FinTransId = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, SQL_GET_MAX_FIN_TRANS_ID);

                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "RECON_ID", reconId);

                this._daoImpl.AddRange(dbCmd, parms);
                dataReader = dbCmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // Reads the column through the IDao helper rather than casting, so a database
                    // null goes through getIntValue's conversion.
                    FinTransId = _daoImpl.getIntValue(dataReader, "FINANCIAL_TRANS");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql().getMaxFinTransIdByRecId():" + e);
                throw new Exception("Exception in MvFinPayDaoSql().getMaxFinTransIdByRecId():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting ClassName().getMaxFinTransIdByRecId()");
            return FinTransId;

        }

        /// <summary>
        /// USD receipt amount from transactions only: A.Total of FIN_PAY_AMT_USD minus the four USD
        /// pay-method amounts. Only invoice pay rows with the highest INV_ID per payment reference
        /// are considered.
        /// </summary>
        public decimal getPayRecAmtUsdForTransOnly(int reconId)
        {

            logger.debug("Entering MvFinPayDaoSql().getPayRecAmtUsdForTransOnly()");

            // Stays 0 only if no row is read.
            Decimal finalAmt = 0.0m;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                // Binds a single @RECON_ID, although the query text uses it in both A and D.
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, SQL_GET_PAY_REC_AMT_USD_FROM_TRAN);
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "RECON_ID", reconId);

                this._daoImpl.AddRange(dbCmd, parms);
                dataReader = dbCmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // Reads AMTUSD, the alias specific to the USD query; reading AMT here would
                    // fail.
                    finalAmt = _daoImpl.getDecimalValue(dataReader, "AMTUSD");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql().getPayRecAmtUsdForTransOnly():" + e);
                throw new Exception("Exception in MvFinPayDaoSql().getPayRecAmtUsdForTransOnly():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting MvFinPayDaoSql().getPayRecAmtUsdForTransOnly()");
            return finalAmt;

        }

        /// <summary>
        /// Finds the payment row for the latest payment reference of a cart within one
        /// reconciliation. Returns null when the cart has no invoice pay rows or that reference has
        /// no row in the reconciliation. Despite returning a single DTO, the query can match
        /// several rows, and only the first is mapped.
        /// </summary>
        public MvFinPayDto getFinPayDtosByRecIdCartId(int reconId, int cartId)
        {
            MvFinPayDto mvFinPayDto = null;
            logger.debug("Entering MvFinPayDaoSql().getFinPayDtosByRecIdCartId()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                // The query uses @CART_ID twice and @RECON_ID once; both are bound once by name
                // below.
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, GET_FIN_PAY_GIVEN_CART_ID_RECON_ID);

                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "RECON_ID", reconId);
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "CART_ID", cartId);

                this._daoImpl.AddRange(dbCmd, parms);
                dataReader = dbCmd.ExecuteReader();

                // A single Read keeps only the first matching row.
                if (dataReader.Read())
                {
                    mvFinPayDto = rsToDto(dataReader);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching MvFinPayDaoSql.getFinPayDtosByRecIdCartId() from database.", e);
                throw new Exception("Exception while  MvFinPayDaoSql.getFinPayDtosByRecIdCartId() from database." + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql().getFinPayDtosByRecIdCartId()");
            return mvFinPayDto;
        }

        /// <summary>
        /// Loads all MCS_IR_SUP rows for one invoice number into a new DataSet through an
        /// IDbDataAdapter. The adapter opens and reads the result itself, so no data reader is
        /// used. An empty result gives a DataSet with an empty table.
        /// </summary>
        public DataSet getDetailFromMcsIrSup(int invoiceNbr)
        {
            // Created before the try, so a failure still leaves this method with a throw rather
            // than a partially filled return.
            DataSet ds = new DataSet();
            logger.debug("Entering MvFinPayDaoSql().getDetailFromMcsIrSup()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            IDbDataAdapter adapter = null;

            try
            {
                // The adapter comes from the IDao so that it matches the connection's provider.
                adapter = this._daoImpl.CreateIDbDataAdapter();
                dbConn = this._daoImpl.getDatabaseConnection();
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, GET_MCS_IR_SUP);

                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "INVOICE_NBR", invoiceNbr);

                this._daoImpl.AddRange(dbCmd, parms);
                // Fill runs the command attached as SelectCommand and adds a table to ds holding
                // every row.
                adapter.SelectCommand = (dbCmd);
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching MvFinPayDaoSql.getDetailFromMcsIrSup() from database.", e);
                throw new Exception("Exception while  MvFinPayDaoSql.getDetailFromMcsIrSup() from database." + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql().getDetailFromMcsIrSup()");
            return ds;
        }

        /// <summary>
        /// Same flow as getDetailFromMcsIrSup, against MCS_INVOICE. Returns the invoice rows for
        /// the given number as a DataSet.
        /// </summary>
        public DataSet getDetailFromMcsInvoice(int invoiceNbr)
        {
            DataSet ds = new DataSet();
            logger.debug("Entering MvFinPayDaoSql().getDetailFromMcsInvoice()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            IDbDataAdapter adapter = null;

            try
            {
                adapter = this._daoImpl.CreateIDbDataAdapter();
                dbConn = this._daoImpl.getDatabaseConnection();
                // Only the SQL text differs from getDetailFromMcsIrSup; the parameter name
                // INVOICE_NBR is the same.
                dbCmd = this._daoImpl.CreateIDbCommand(dbConn, GET_MCS_INVOICE);

                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[x++], "INVOICE_NBR", invoiceNbr);

                this._daoImpl.AddRange(dbCmd, parms);
                adapter.SelectCommand = (dbCmd);
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching MvFinPayDaoSql.getDetailFromMcsInvoice() from database.", e);
                throw new Exception("Exception while  MvFinPayDaoSql.getDetailFromMcsInvoice() from database." + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql().getDetailFromMcsInvoice()");
            return ds;
        }

        /// <summary>
        /// Looks up one payment row by PAY_REF_ID. Returns null when none exists and maps only the
        /// first row when several share the reference.
        /// </summary>
        public MvFinPayDto getMvFinPayDtoByPayRefId(int payRefId)
        {

            logger.debug("Entering MvFinPayDaoSql.getMvFinPayDtoByPayRefId()");


            MvFinPayDto mvFinPayDto = null;

            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;

            IDataReader dataReader = null;
            try
            {
                iDbConn = this._daoImpl.getDatabaseConnection();

                // Binds the reference to the single @PAY_REF_ID placeholder.
                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, SQL_GET_MV_FIN_PAY_DTO);
                IDbDataParameter[] getParms = this._daoImpl.CreateIDbDataParameter(iDbCmd, 1);

                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(getParms[x++], "PAY_REF_ID", payRefId);

                this._daoImpl.AddRange(iDbCmd, getParms);
                dataReader = iDbCmd.ExecuteReader();
                // Read once, so extra rows with the same reference are ignored.
                if (dataReader.Read())
                {
                    mvFinPayDto = rsToDto(dataReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql.getMvFinPayDtoByPayRefId():" + e);
                throw new Exception("Exception in MvFinPayDaoSql.getMvFinPayDtoByPayRefId():" + e.Message, e);
            }
            finally
            {
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.getMvFinPayDtoByPayRefId()");
            return mvFinPayDto;
        }

        /// <summary>
        /// Collects every payment row whose transaction appears in supplement rows for the given
        /// fleet expiry year. The list is empty, never null, when nothing matches.
        /// </summary>
        public List<MvFinPayDto> getMvFinPayDtoByExpDt(string fleetExpyear)
        {

            logger.debug("Entering MvFinPayDaoSql.getMvFinPayDtoByExpDt()");

            // Created before the query so an empty result still returns a usable list.
            List<MvFinPayDto> mvFinPayDtos = new List<MvFinPayDto>();

            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;

            IDataReader dataReader = null;
            try
            {
                iDbConn = this._daoImpl.getDatabaseConnection();

                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, SQL_GET_MV_FIN_PAY_DTO_BY_DT);
                IDbDataParameter[] getParms = this._daoImpl.CreateIDbDataParameter(iDbCmd, 1);

                int x = 0;
                // Bound as a string, so the caller must pass the year in the form stored in
                // FL_EXP_CCYY.
                this._daoImpl.PopulateIDbDataParameter(getParms[x++], "FL_EXP_CCYY", fleetExpyear);

                this._daoImpl.AddRange(iDbCmd, getParms);
                dataReader = iDbCmd.ExecuteReader();
                // Loops until the reader is exhausted, mapping each row with rsToDto in database
                // order.
                while (dataReader.Read())
                {
                    MvFinPayDto mvFinPayDto = rsToDto(dataReader);
                    mvFinPayDtos.Add(mvFinPayDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql.getMvFinPayDtoByExpDt():" + e);
                throw new Exception("Exception in MvFinPayDaoSql.getMvFinPayDtoByExpDt():" + e.Message, e);
            }
            finally
            {
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.getMvFinPayDtoByExpDt()");
            return mvFinPayDtos;
        }

        /// <summary>
        /// Builds payment history lines for one account from the seven-table join. Numbers are
        /// formatted for display, and two supplement types get a fixed description for intrastate
        /// fleets. Only DbException is caught and wrapped here; any other exception thrown while
        /// reading leaves the method unwrapped.
        /// </summary>
        public List<MPaymentHistDto> getPaymentHistoryForMobile(int accountNbr)
        {
            logger.debug("Entering MvFinPayDaoSql.getPaymentHistoryForMobile()");

            // Returned empty, not null, when the account has no qualifying payments.
            List<MPaymentHistDto> paymentHistDtos = new List<MPaymentHistDto>();

            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;

            IDataReader dataReader = null;
            try
            {
                iDbConn = this._daoImpl.getDatabaseConnection();

                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, SQL_GET_PAYMENT_HIST_FOR_MOBILE);
                IDbDataParameter[] getParms = this._daoImpl.CreateIDbDataParameter(iDbCmd, 1);

                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(getParms[x++], "ACCOUNT_NBR", accountNbr);

                this._daoImpl.AddRange(iDbCmd, getParms);
                dataReader = iDbCmd.ExecuteReader();
                // One MPaymentHistDto is created for each joined row, so a payment linked to
                // several rows appears several times.
                while (dataReader.Read())
                {
                    MPaymentHistDto paymentHistDto = new MPaymentHistDto();

                    paymentHistDto.AccountNbr = this._daoImpl.getIntValue(dataReader, "ACCOUNT_NBR");
                    // Pads to at least three digits: fleet 7 becomes "007", and 1234 stays "1234".
                    paymentHistDto.FleetNbr = this._daoImpl.getIntValue(dataReader, "FL_NBR").ToString("000");
                    // Supplement numbers are read as short and padded the same way: 12 becomes
                    // "012".
                    paymentHistDto.SuppNbr = this._daoImpl.getShortValue(dataReader, "SUP_NBR").ToString("000");
                    paymentHistDto.InvoiceNbr = this._daoImpl.getIntValue(dataReader, "INVOICE_NBR");
                    paymentHistDto.SuppType = this._daoImpl.getStringValue(dataReader, "SUP_TYPE_IND");
                    paymentHistDto.SuppTypeDesc = this._daoImpl.getStringValue(dataReader, "TABLE_E");
                    // The displayed payment amount is the invoice's USD amount due, not a
                    // MV_FIN_PAY amount.
                    paymentHistDto.PaymentAmt = this._daoImpl.getDecimalValue(dataReader, "INVOICE_AMT_DUE_USD");
                    paymentHistDto.PaymentDt = this._daoImpl.getDateTimeValue(dataReader, "RECEIVE_TS");
                    paymentHistDto.AuthCd = this._daoImpl.getStringValue(dataReader, "AUTH_CD");
                    // Used only to decide whether to override the description; it is not stored on
                    // the DTO.
                    String cmvTypeInd = this._daoImpl.getStringValue(dataReader, "CMV_FL_TYPE");
                    // Only rows whose fleet type equals Constants.CMV_FLEET_TYPES.INTRASTATE can
                    // override the code-table description read from TABLE_E.
                    if (cmvTypeInd == Constants.CMV_FLEET_TYPES.INTRASTATE)
                    {
                        // For "AFL" the code-table text is replaced by the fixed upper-case
                        // description.
                        if (paymentHistDto.SuppType.Equals("AFL"))
                        {
                            paymentHistDto.SuppTypeDesc = "NEW INTRASTATE FLEET".ToUpper();
                        }

                        // "AAC" is checked separately; a row cannot match both codes, so at most
                        // one replacement applies.
                        if (paymentHistDto.SuppType.Equals("AAC"))
                        {
                            paymentHistDto.SuppTypeDesc = "NEW INTRASTATE ACCOUNT".ToUpper();
                        }
                    }
                    paymentHistDtos.Add(paymentHistDto);
                }
            }
            catch (DbException e)
            {
                // Logs and wraps provider errors the same way as the other methods, keeping the
                // original exception as inner.
                logger.fatal("Exception in MvFinPayDaoSql.getPaymentHistoryForMobile():" + e);
                throw new Exception("Exception in MvFinPayDaoSql.getPaymentHistoryForMobile():" + e.Message, e);
            }
            finally
            {
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.getPaymentHistoryForMobile()");
            return paymentHistDtos;
        }

        /// <summary>
        /// Returns all payment rows recorded for one CASH_DR_ID in reader order, or an empty list
        /// when there are none.
        /// </summary>
        public List<MvFinPayDto> getFinPayDtosUsingCashDrId(int cashDrId) {

            logger.debug("Entering MvFinPayDaoSql.getFinPayDtosUsingCashDrId()");

            // Created up front so the method returns an empty list rather than null when no rows
            // match.
            List<MvFinPayDto> mvFinPayDtos = new List<MvFinPayDto>();

            IDbConnection iDbConn = null;
            IDbCommand iDbCmd = null;

            IDataReader dataReader = null;

            try
            {
                iDbConn = this._daoImpl.getDatabaseConnection();

                iDbCmd = this._daoImpl.CreateIDbCommand(iDbConn, SQL_GET_MV_FIN_PAY_DTOS_USING_CASH_DR_ID);
                IDbDataParameter[] getParms = this._daoImpl.CreateIDbDataParameter(iDbCmd, 1);

                int x = 0;
                this._daoImpl.PopulateIDbDataParameter(getParms[x++], "CASH_DR_ID", cashDrId);

                this._daoImpl.AddRange(iDbCmd, getParms);
                dataReader = iDbCmd.ExecuteReader();
                // Each row is mapped independently by rsToDto and appended, so the list holds one
                // DTO per matching row.
                while (dataReader.Read())
                {
                    MvFinPayDto mvFinPayDto = rsToDto(dataReader);
                    mvFinPayDtos.Add(mvFinPayDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvFinPayDaoSql.getFinPayDtosUsingCashDrId():" + e);
                throw new Exception("Exception in MvFinPayDaoSql.getFinPayDtosUsingCashDrId():" + e.Message, e);
            }
            finally
            {
                if (iDbCmd != null)
                    iDbCmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (iDbConn != null)
                    iDbConn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.getFinPayDtosUsingCashDrId()");
            return mvFinPayDtos;
        }
    }
}
