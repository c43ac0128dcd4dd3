/*
 * Reads and writes rows of the MV_INVOICE_PAY table in the transaction schema, where each row ties
 * an invoice to a cart, a payment reference id, an optional financial transaction and a pay status
 * such as 'P' or 'U'. Every public method follows the same path: get a connection from the
 * injected IDao, build a command from one of the SQL strings below, fill named parameters through
 * the IDao helpers, execute, map rows through rsToDto, and release reader, command and connection
 * in a finally block. Apart from the IDao and logger set in the constructor, no connection or
 * state is kept between calls. Most failures are logged with the inputs and rethrown wrapped, with
 * the original as the inner exception.
 */
namespace GenDataLayer.Standard.Dao.Sql {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Interface;
    using Utility.Standard.Util;
    
    
    /// <summary>
    /// DataLayer Class for the table mv_invoice_pay
    /// </summary>
    /// <remarks>Date: 29/5/2018 4:17:33 PM</remarks>
    public class MvInvPayDaoSql : BasicDao, MvInvPayDao {
        
        /// <summary>
        /// Constrcutor of the DaoSql Class
        /// </summary>
        /// <param name="daoImpl">Instance of IDao</param>
        public MvInvPayDaoSql(IDao daoImpl) {
            // Every data method takes its connection, commands, parameters and column readers from
            // this IDao; a null here only shows up later, as a wrapped exception from the first
            // data call.
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(MvInvPayDaoSql));
            this._isInitialized = true;
        }
        
        #region Member Variables
        
        /// <summary>
        /// Sql to insert a record in the table mv_invoice_pay
        /// </summary>
        private static string SQL_INSERT_MV_INV_PAY = ("Insert into " 
                    + (BasicDao.SCHEMA_TRANS + (@".MV_INVOICE_PAY
            (CART_ID,
             CREATE_TS,
             CREATE_USERID,
             FINANCIAL_TRANS,
             INV_ID,
             INV_PAY_STAT,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PAY_REF_ID,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            (@CART_ID,@CREATE_TS,@CREATE_USERID,@FINANCIAL_TRANS,@INV_ID,@INV_PAY_STAT,@LAST_UPD_TS,@LAST_UPD_USERID,@PAY_REF_ID,@WORKSTATION_ID,@OFFICE_ID)")));
        
        /// <summary>
        /// Sql to get a record from the table mv_invoice_pay
        /// </summary>
        private static string SQL_GET_MV_INV_PAY = ("Select * from " 
                    + (BasicDao.SCHEMA_TRANS + (@".MV_INVOICE_PAY
            where INV_ID =@INV_ID
              and PAY_REF_ID =@PAY_REF_ID")));
        
        /// <summary>
        /// Sql to get a record from the table mv_invoice_pay
        /// </summary>
        private static string SQL_GET_MV_INV_AND_CART = ("Select * from " 
                    + (BasicDao.SCHEMA_TRANS + (@".MV_INVOICE_PAY
            where INV_ID =@INV_ID
              and CART_ID =@CART_ID")));
        
        /// <summary>
        /// Sql to update a record in the table mv_invoice_pay
        /// </summary>
        private static string SQL_UPDATE_MV_INV_PAY = ("Update " 
                    + (BasicDao.SCHEMA_TRANS + (@".MV_INVOICE_PAY
            set CART_ID =@CART_ID,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                FINANCIAL_TRANS =@FINANCIAL_TRANS,
                INV_PAY_STAT =@INV_PAY_STAT,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                WORKSTATION_ID =@WORKSTATION_ID,
                OFFICE_ID=@OFFICE_ID
            where INV_ID =@INV_ID
              and PAY_REF_ID =@PAY_REF_ID
")));
        
        /// <summary>
        /// Sql to delete a record from the table mv_invoice_pay
        /// </summary>
        private static string SQL_DELETE_MV_INV_PAY = ("Delete from " 
                    + (BasicDao.SCHEMA_TRANS + (@".MV_INVOICE_PAY
            where INV_ID =@INV_ID
              and PAY_REF_ID =@PAY_REF_ID")));
        
        /// <summary>
        /// Returns the rows of one cart that carry a financial transaction;
        /// getInvPayDtosGivenCartId may append a status clause, and the trailing space here plus
        /// the leading space of that clause keep the SQL words apart.
        /// </summary>
        private static string GET_INV_PAY_DTOS_GIVEN_CART_ID = ("SELECT * FROM " 
                    + (BasicDao.SCHEMA_TRANS + ".MV_INVOICE_PAY WHERE CART_ID =@CART_ID AND FINANCIAL_TRANS is not null "));
        
        /// <summary>
        /// A correlated subquery finds the earliest LAST_UPD_TS among the invoice's rows with
        /// status 'P' and returns the rows stamped with that time. For example, 'P' rows at 10:00
        /// and 11:00 give the 10:00 row. The outer query does not test the status, so any row of
        /// the invoice sharing that timestamp also matches. With no 'P' rows MIN is null, the
        /// equality fails and nothing is returned. The padding and \r\n pieces are only whitespace
        /// to the database.
        /// </summary>
        private string GET_PAY_INFO_FOR_TRANSMITTAL_FOREIGN_FEES_REPORT = ("SELECT A.*                           \r\n" 
                    + ("                    FROM                                                          \r\n" 
                    + ("                    " 
                    + (BasicDao.SCHEMA_TRANS + (".MV_INVOICE_PAY A                           \r\n" 
                    + ("                                  WHERE A.INV_ID =@INV_ID AND       \r\n" 
                    + ("                                  A.LAST_UPD_TS = (SELECT MIN(B.LAST_UPD_TS)      \r\n" 
                    + ("                                  FROM " 
                    + (BasicDao.SCHEMA_TRANS + (".MV_INVOICE_PAY B        \r\n" 
                    + ("                                  WHERE B.INV_ID = A.INV_ID AND\r\n" 
                    + "                                        B.INV_PAY_STAT = \'P\' )")))))))))));
        
        /// <summary>
        /// INV_PAY_REF_ID sequence for the funds transfer table.
        /// </summary>
        private static string GET_INV_PAY_REF_ID_SEQ = ("SELECT NEXT VALUE FOR " 
                    + (BasicDao.SCHEMA_TRANS + @".SEQ_MV_INVOICE_PAY__PAY_REF_ID AS seq"));
        
        /// <summary>
        /// Sql to get listing 
        /// </summary>
        private static String GET_PAY_REF_ID = ("SELECT DISTINCT(PAY_REF_ID) "
                    + (" FROM " + (BasicDao.SCHEMA_TRANS 
                    + (".MV_INVOICE_PAY " + (" WHERE CART_ID =@CART_ID " + (" AND PAY_REF_ID = (SELECT MAX(B.PAY_REF_ID) FROM " 
                    + (BasicDao.SCHEMA_TRANS + ".MV_INVOICE_PAY B " + " WHERE CART_ID =@CART_ID)")))))));
        
        /// <summary>
        /// Matches on the pay reference id alone, so rows of any status, invoice or cart come back.
        /// </summary>
        private static string GET_INV_PAY_DTOS = ("SELECT * FROM " 
                    + (BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY " + " WHERE  PAY_REF_ID =@PAY_REF_ID "));
        
        /// <summary>
        /// Selects only CART_ID and does not filter on status; with no ORDER BY, if several rows
        /// share the transaction, the row read first is whichever the database returns first.
        /// </summary>
        private static string SQL_GET_CART_ID = ("select CART_ID from " 
                    + (BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY where FINANCIAL_TRANS=@FINANCIAL_TRANS"));
        
        /// <summary>
        /// Only rows with status 'P' match; there is no ORDER BY, so when an invoice has several
        /// paid rows the one read first is not fixed.
        /// </summary>
        private static string SQL_GET_MV_INVOIVE_PAY_BY_INV_ID = ("Select * from " 
                    + (BasicDao.SCHEMA_TRANS + (@".MV_INVOICE_PAY
            where INV_ID =@INV_ID AND INV_PAY_STAT='P'")));
        
        /// <summary>
        /// The subquery takes MAX(financial_trans) over all the invoice's rows whatever their
        /// status, and the outer query also requires 'P'. Example: rows (fin 100, 'P') and (fin
        /// 105, 'U') give a max of 105, that row is not 'P', so nothing matches even though a paid
        /// row exists. MAX ignores nulls, so rows without a transaction never decide the result.
        /// </summary>
        private static string SQL_GET_MV_INVOIVE_PAY_BY_INV_ID_FOR_MAX_FINID = ("Select * from " 
                    + (BasicDao.SCHEMA_TRANS + (@".MV_INVOICE_PAY
            where INV_ID =@INV_ID AND INV_PAY_STAT='P' and financial_trans = (select max(financial_trans) from " 
                    + (BasicDao.SCHEMA_TRANS + ".MV_INVOICE_PAY P where P.INV_ID =@INV_ID)"))));
        
        /// <summary>
        /// No status or transaction filter, so every row of the invoice is returned, including rows
        /// whose FINANCIAL_TRANS is null.
        /// </summary>
        private static string GET_INV_PAY_DTOS_GIVEN_INV_ID = ("SELECT * FROM " 
                    + (BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY WHERE INV_ID =@INV_ID"));

        /// <summary>
        ///  Sql to get listing 
        /// </summary>
        private static string GET_INV_PAY_DTOS_BY_FINTRANS_ID_PAID_CANCEL = ("SELECT * FROM " 
                    + (BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS " + "AND INV_PAY_STAT IN ('P', 'U') "));
        
        #endregion

        /// <summary>
        /// Method to insert in table MV_INVOICE_PAY in datalayer layer.
        /// </summary>
        /// <param name="mvInvPayDto">mvInvPayDto</param>
        public void insertMvInvPayDto(MvInvPayDto mvInvPayDto) {
            this.logger.debug("Entering MvInvPayDaoSql.insertMvInvPayDto()");
            IDbConnection conn = null;
            IDbCommand ici = null;
            try {
                // Insert the record
                conn = this._daoImpl.getDatabaseConnection();
                // The statement text is fixed; all values reach the database only through the
                // parameters filled below.
                ici = this._daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_INV_PAY);
                // The 11 here must cover the eleven populate calls, because the index walks this
                // array by position; adding a column means changing the SQL, this count and the
                // populate list together.
                IDbDataParameter[] iDataParams = this._daoImpl.CreateIDbDataParameter(ici, 11);
                int iParameterIndex = 0;
                // Each name given is the SQL placeholder without its @ sign, so a name that
                // differs from the placeholder in SQL_INSERT_MV_INV_PAY leaves that placeholder
                // without a value.
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "CART_ID", mvInvPayDto.CartId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "CREATE_TS", mvInvPayDto.CreateTs);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "CREATE_USERID", mvInvPayDto.CreateUserid);
                // rsToDto reads this column with the nullable getter, so rows without a financial
                // transaction are an expected case.
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "FINANCIAL_TRANS", mvInvPayDto.FinTransId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "INV_ID", mvInvPayDto.InvId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "INV_PAY_STAT", mvInvPayDto.InvPayStat);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "LAST_UPD_TS", mvInvPayDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "LAST_UPD_USERID", mvInvPayDto.LastUpdUserid);
                // The insert does not draw a reference id itself; a caller that needs a new one
                // gets it from getInvPayRefIdSeq and sets it on the DTO first.
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "PAY_REF_ID", mvInvPayDto.PayRefId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "WORKSTATION_ID", mvInvPayDto.WorkstationId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "OFFICE_ID", mvInvPayDto.OfficeId);
                // Parameters must be attached before the command runs.
                this._daoImpl.AddRange(ici, iDataParams);
                // The affected-row count is not checked; a failed insert surfaces only as an
                // exception.
                ici.ExecuteNonQuery();
            }
            catch (Exception e) {
                // The log line carries the DTO's data as rendered by SerializationUtil, so a
                // failed insert can be traced to the values that caused it.
                this.logger.fatal("Exception in MvInvPayDaoSql.insertMvInvPayDto()" + ("-Data[" 
                                + (SerializationUtil.InvokeMethods(((object)(mvInvPayDto))) + ("]:" + e.Message))));
                // Callers see a plain Exception with a method prefix; the database error type,
                // such as a DbException, is available only through InnerException.
                throw new Exception(("Exception in MvInvPayDaoSql.insertMvInvPayDto():" + e.Message), e);
            }
            finally {
                // Cleanup runs on success and on failure; the null checks cover a failure before
                // the object existed, for example a connection error leaves ici null.
                if ((ici != null)) {
                    ici.Dispose();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            // Reached only when no exception was thrown.
            this.logger.debug("Exiting MvInvPayDaoSql.insertMvInvPayDto()");
        }

        /// <summary>
        /// Get a Dto with the given parameters from the datalayer
        /// </summary>
        /// <param name="invId">invId</param>
        /// <param name="payRefId">payRefId</param>
        /// <returns>MvInvPayDto</returns>
        public MvInvPayDto getMvInvPayDto(int invId, int payRefId) {
            this.logger.debug("Entering MvInvPayDaoSql.getMvInvPayDto()");
            // Used only to print the inputs in the failure log; the query takes its values from
            // the parameters below.
            Dictionary<string, object> iParamList = new Dictionary<string, object> {
                {
                    "invId", 
                    invId}, 
                {
                    "payRefId", 
                    payRefId}};
            // Stays null when no row matches, so a missing record comes back as null rather than
            // as an exception.
            MvInvPayDto dto = null;
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try {
                conn = this._daoImpl.getDatabaseConnection();
                ici = this._daoImpl.CreateIDbCommand(conn, SQL_GET_MV_INV_PAY);
                // Two parameters, one for each placeholder of the WHERE clause.
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 2);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "INV_ID", invId);
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "PAY_REF_ID", payRefId);
                this._daoImpl.AddRange(ici, iDb);
                // The invoice id and pay reference id pair is also the key used by update and
                // delete.
                dr = ici.ExecuteReader();
                // Only the first row is read; any further matching rows are ignored.
                if (dr.Read()) {
                    dto = this.rsToDto(dr);
                }
            }
            catch (Exception e) {
                this.logger.fatal("Exception in MvInvPayDaoSql.getMvInvPayDto()" + ("-Data[" 
                                + (SerializationUtil.GiveStringOfParas(iParamList) + ("]:" + e.Message))));
                throw new Exception(("Exception in MvInvPayDaoSql.getMvInvPayDto():" + e.Message), e);
            }
            finally {
                if ((ici != null)) {
                    ici.Dispose();
                }
                if ((dr != null)) {
                    dr.Close();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql.getMvInvPayDto()");
            // Null means no row had this invoice id and reference id.
            return dto;
        }
        
        /// <summary>
        /// Get a Dto with the given parameters from the datalayer
        /// </summary>
        /// <param name="invId">invId</param>
        /// <param name="cartId">cartId</param>
        /// <returns>MvInvPayDto</returns>
        public MvInvPayDto getMvInvPayDtoByInvAndCartI(int invId, int cartId) {
             // This method is same as getMvInvPayDto(,) but searches by cartId instead of payRefId.
            this.logger.debug("Entering MvInvPayDaoSql.getMvInvPayDtoByInvAndCartI()");
            // Used only to print the inputs in the failure log.
            Dictionary<string, object> iParamList = new Dictionary<string, object> {
                {
                    "invId", 
                    invId}, 
                {
                    "payRefId", 
                    cartId}};
            MvInvPayDto dto = null;
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try {
                conn = this._daoImpl.getDatabaseConnection();
                // Same shape as getMvInvPayDto, but the WHERE clause pairs INV_ID with CART_ID
                // instead of PAY_REF_ID.
                ici = this._daoImpl.CreateIDbCommand(conn, SQL_GET_MV_INV_AND_CART);
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 2);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "INV_ID", invId);
                // The cart id fills the CART_ID placeholder; the pay reference id plays no part in
                // this lookup.
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "CART_ID", cartId);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                // Only the first matching row is mapped; with no ORDER BY, which row that is is
                // not fixed when a cart holds the invoice more than once.
                if (dr.Read()) {
                    dto = this.rsToDto(dr);
                }
            }
            catch (Exception e) {
                this.logger.fatal("Exception in MvInvPayDaoSql.getMvInvPayDtoByInvAndCartI()" + ("-Data[" 
                                + (SerializationUtil.GiveStringOfParas(iParamList) + ("]:" + e.Message))));
                throw new Exception(("Exception in MvInvPayDaoSql.getMvInvPayDtoByInvAndCartI():" + e.Message), e);
            }
            finally {
                if ((ici != null)) {
                    ici.Dispose();
                }
                if ((dr != null)) {
                    dr.Close();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql.getMvInvPayDtoByInvAndCartI()");
            // Null when the invoice and cart have no row together.
            return dto;
        }
        
        /// <summary>
        /// Update a record in the table MV_INVOICE_PAY.
        /// </summary>
        /// <param name="mvInvPayDto">mvInvPayDto</param>
        public void updateMvInvPayDto(MvInvPayDto mvInvPayDto) {
            this.logger.debug("Entering MvInvPayDaoSql.updateMvInvPayDto()");
            IDbConnection conn = null;
            IDbCommand ipi = null;
            try {
                // Update the record
                conn = this._daoImpl.getDatabaseConnection();
                // The command is named ipi here, but the pattern is the same as the insert.
                ipi = this._daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_INV_PAY);
                // Eleven parameters: nine for the SET list and two for the WHERE clause.
                IDbDataParameter[] iDataParams = this._daoImpl.CreateIDbDataParameter(ipi, 11);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "CART_ID", mvInvPayDto.CartId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "CREATE_TS", mvInvPayDto.CreateTs);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "CREATE_USERID", mvInvPayDto.CreateUserid);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "FINANCIAL_TRANS", mvInvPayDto.FinTransId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "INV_PAY_STAT", mvInvPayDto.InvPayStat);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "LAST_UPD_TS", mvInvPayDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "LAST_UPD_USERID", mvInvPayDto.LastUpdUserid);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "WORKSTATION_ID", mvInvPayDto.WorkstationId);
                // INV_ID and PAY_REF_ID fill only the WHERE clause, so they choose the row and
                // this method can never change them; moving a row to another key takes a delete
                // and an insert.
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "INV_ID", mvInvPayDto.InvId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "PAY_REF_ID", mvInvPayDto.PayRefId);
                // OFFICE_ID is populated last although it sits in the SET list; the binding goes
                // by name, not by position in the SQL.
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "OFFICE_ID", mvInvPayDto.OfficeId);
                this._daoImpl.AddRange(ipi, iDataParams);
                // When no row has the key the update affects zero rows and returns normally,
                // because the count is discarded; a caller that must know the row existed has to
                // check first, for example with getMvInvPayDto.
                ipi.ExecuteNonQuery();
            }
            catch (Exception e) {
                // The failure log carries the full DTO, key fields included.
                this.logger.fatal("Exception in MvInvPayDaoSql.updateMvInvPayDto()" + ("-Data[" 
                                + (SerializationUtil.InvokeMethods(((object)(mvInvPayDto))) + ("]:" + e.Message))));
                throw new Exception(("Exception in MvInvPayDaoSql.updateMvInvPayDto():" + e.Message), e);
            }
            finally {
                if ((ipi != null)) {
                    ipi.Dispose();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql.updateMvInvPayDto()");
        }

        /// <summary>
        /// Deletes a record in the table MV_INVOICE_PAY from the datalayer.
        /// </summary>
        /// <param name="invId">invId</param>
        /// <param name="payRefId">payRefId</param>
        public void deleteMvInvPayDto(int invId, int payRefId) {
            this.logger.debug("Entering MvInvPayDaoSql.deleteMvInvPayDto()");
            // Used only to print the inputs in the failure log.
            Dictionary<string, object> iParamList = new Dictionary<string, object> {
                {
                    "invId", 
                    invId}, 
                {
                    "payRefId", 
                    payRefId}};
            IDbConnection conn = null;
            IDbCommand idi = null;
            try {
                // Delete the record
                conn = this._daoImpl.getDatabaseConnection();
                // The delete is keyed by the same pair as getMvInvPayDto and the update.
                idi = this._daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_INV_PAY);
                IDbDataParameter[] iDataParams = this._daoImpl.CreateIDbDataParameter(idi, 2);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "INV_ID", invId);
                this._daoImpl.PopulateIDbDataParameter(iDataParams[iParameterIndex++], "PAY_REF_ID", payRefId);
                this._daoImpl.AddRange(idi, iDataParams);
                // Deleting a pair that has no row affects nothing and returns without error; if
                // several rows share the pair, all of them are removed.
                idi.ExecuteNonQuery();
            }
            catch (Exception e) {
                this.logger.fatal("Exception in MvInvPayDaoSql.deleteMvInvPayDto()" + ("-Data[" 
                                + (SerializationUtil.GiveStringOfParas(iParamList) + ("]:" + e.Message))));
                // Wrapped the same way as the other write methods, with the database error kept as
                // InnerException.
                throw new Exception(("Exception in MvInvPayDaoSql.deleteMvInvPayDto():" + e.Message), e);
            }
            finally {
                if ((idi != null)) {
                    idi.Dispose();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql.deleteMvInvPayDto()");
        }
        
        /// <summary>
        /// Method to convert the database row (from table MV_INVOICE_PAY) to MvInvPayDto
        /// </summary>
        /// <param name="dr">IDataReader pointing to query results</param>
        /// <returns>MvInvPayDto</returns>
        private MvInvPayDto rsToDto(IDataReader dr) {
            // Null is returned only for a null reader; every caller here passes a reader after
            // Read() returned true, so in practice a DTO is always built.
            MvInvPayDto mvInvPayDto = null;
            if ((dr != null)) {
                mvInvPayDto = new MvInvPayDto();
                // Columns are read by name, so their order in the SELECT does not matter, but all
                // eleven must be present; the queries that use this method select * or A.*, which
                // supplies them.
                mvInvPayDto.CartId = this._daoImpl.getIntValue(dr, "CART_ID");
                mvInvPayDto.CreateTs = this._daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvInvPayDto.CreateUserid = this._daoImpl.getStringValue(dr, "CREATE_USERID");
                // The only column read with the nullable getter, matching the queries that test
                // FINANCIAL_TRANS for null.
                mvInvPayDto.FinTransId = this._daoImpl.getIntValueNullable(dr, "FINANCIAL_TRANS");
                mvInvPayDto.InvId = this._daoImpl.getIntValue(dr, "INV_ID");
                mvInvPayDto.InvPayStat = this._daoImpl.getStringValue(dr, "INV_PAY_STAT");
                mvInvPayDto.LastUpdTs = this._daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvInvPayDto.LastUpdUserid = this._daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvInvPayDto.PayRefId = this._daoImpl.getIntValue(dr, "PAY_REF_ID");
                mvInvPayDto.WorkstationId = this._daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvInvPayDto.OfficeId = this._daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return mvInvPayDto;
        }
        
        /// <summary>
        /// Get list of Invoice Pay Dtos for CartId
        /// </summary>
        /// <param name="cartId">cartId</param>
        /// <returns>List of MvInvPayDtos</returns>
        public List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId, bool statuschk = true) {
            this.logger.debug("Entering MvInvPayDaoSql().getInvPayDtosGivenCartId()");
            // Returned empty, never null, when the cart has no matching rows.
            List<MvInvPayDto> listInvPayDtos = new List<MvInvPayDto>();
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try {
                // The clause is appended to a local copy, so the static query stays unchanged
                // between calls. With statuschk true the text ends in "FINANCIAL_TRANS is not null
                // AND INV_PAY_STAT = 'P' ".
                string query = GET_INV_PAY_DTOS_GIVEN_CART_ID;
                // Defaults to true; passing false returns rows of any status, still limited to
                // rows that carry a financial transaction.
                if (statuschk) {
                    query += " AND INV_PAY_STAT = \'P\' ";
                }
                conn = this._daoImpl.getDatabaseConnection();
                ici = this._daoImpl.CreateIDbCommand(conn, query);
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 1);
                int iParameterIndex = 0;
                // One parameter, CART_ID, is the only placeholder; the appended status clause uses
                // a literal.
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "CART_ID", cartId);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                // Every matching row is mapped, in whatever order the database returns them.
                while (dr.Read()) {
                    listInvPayDtos.Add(this.rsToDto(dr));
                }
            }
            catch (Exception e) {
                // This log line holds the exception's full text but not the cart id or status flag
                // used.
                this.logger.fatal(("Exception in MvInvPayDaoSql().getInvPayDtosGivenCartId():" + e));
                throw new Exception(("Exception in MvInvPayDaoSql().getInvPayDtosGivenCartId():" + e.Message), e);
            }
            finally {
                if ((ici != null)) {
                    ici.Dispose();
                }
                if ((dr != null)) {
                    dr.Close();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql().getInvPayDtosGivenCartId()");
            return listInvPayDtos;
        }
        
        /// <summary>
        /// Method to get the INV_PAY_REF_ID sequence.
        /// </summary>
        /// <returns>Next value of the sequence</returns>
        public int getInvPayRefIdSeq() {
            this.logger.debug("Entering MvInvPayDaoSql.getInvPayRefIdSeq()");
            // Stays 0 if the query returns no row.
            int invPayRefId = 0;
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try {
                conn = this._daoImpl.getDatabaseConnection();
                // The sequence query takes no parameters, so none are created.
                ici = this._daoImpl.CreateIDbCommand(conn, GET_INV_PAY_REF_ID_SEQ);
                // Each execution advances the sequence even when the caller discards the value or
                // its later insert fails; used values are not handed out again, so reference ids
                // can have gaps.
                dr = ici.ExecuteReader();
                if (dr.Read()) {
                    // Read through the "seq" alias of the query; Convert.ToInt32 throws if the
                    // sequence value exceeds the int range, and that error is wrapped below like
                    // any other.
                    invPayRefId = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception e) {
                this.logger.fatal(("Exception in MvInvPayDaoSql.getInvPayRefIdSeq():" + e));
                throw new Exception(("Exception in MvInvPayDaoSql.getInvPayRefIdSeq():" + e.Message), e);
            }
            finally {
                // Here the reader is closed before the command is disposed.
                if ((dr != null)) {
                    dr.Close();
                }
                if ((ici != null)) {
                    ici.Dispose();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql.getInvPayRefIdSeq()");
            return invPayRefId;
        }
        
        /// <summary>
        /// Method to get max PayRefID for Given CartId
        /// </summary>        
        /// <param name="cartId">cartId</param>        
        public int getPayRefIdGivenCartId(int cartId) {
            this.logger.debug("Entering MvInvPayDaoSql().getPayRefIdGivenCartId()");
            // Stays 0 when the cart has no rows: MAX over nothing is null, so the outer equality
            // matches nothing and Read() returns false.
            int payRefId = 0;
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try {
                conn = this._daoImpl.getDatabaseConnection();
                // Example: cart 7 with rows whose PAY_REF_ID is 10, 10 and 12 gives 12 from the
                // subquery, and DISTINCT collapses the matching rows to one, so 12 is returned.
                ici = this._daoImpl.CreateIDbCommand(conn, GET_PAY_REF_ID);
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 1);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "CART_ID", cartId);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                if (dr.Read()) {
                    // Only one distinct value can come back, so reading a single row is enough.
                    payRefId = this._daoImpl.getIntValue(dr, "PAY_REF_ID");
                }
            }
            catch (Exception e) {
                this.logger.fatal(("Exception in MvInvPayDaoSql().getPayRefIdGivenCartId():" + e));
                throw new Exception(("Exception in MvInvPayDaoSql().getPayRefIdGivenCartId():" + e.Message), e);
            }
            finally {
                if ((ici != null)) {
                    ici.Dispose();
                }
                if ((dr != null)) {
                    dr.Close();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql().getPayRefIdGivenCartId()");
            return payRefId;
        }
        
        /// <summary>
        /// Get list of Invoice Pay Dtos for payRefId
        /// </summary>        
        /// <param name="payRefId">payRefId</param>        
        public List<MvInvPayDto> getInvPayDtosGivenPayRefId(int payRefId) {
            this.logger.debug("Entering MvInvPayDaoSql().getInvPayDtosGivenPayRefId()");
            // Returned empty, never null, when no row has the reference id.
            List<MvInvPayDto> listInvPayDtos = new List<MvInvPayDto>();
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try {
                conn = this._daoImpl.getDatabaseConnection();
                // Rows are matched on the reference id alone, so one reference id can yield rows
                // for several invoices.
                ici = this._daoImpl.CreateIDbCommand(conn, GET_INV_PAY_DTOS);
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 1);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "PAY_REF_ID", payRefId);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                // Every matching row is mapped, with no status filter applied.
                while (dr.Read()) {
                    listInvPayDtos.Add(this.rsToDto(dr));
                }
            }
            catch (Exception e) {
                this.logger.fatal(("Exception in MvInvPayDaoSql().getInvPayDtosGivenPayRefId():" + e));
                throw new Exception(("Exception in MvInvPayDaoSql().getInvPayDtosGivenPayRefId():" + e.Message), e);
            }
            finally {
                if ((ici != null)) {
                    ici.Dispose();
                }
                if ((dr != null)) {
                    dr.Close();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql().getInvPayDtosGivenPayRefId()");
            return listInvPayDtos;
        }
        
        /// <summary>
        /// Method to fetch CartId for Given finTransId
        /// </summary>        
        /// <param name="finTransId">finTransId</param>        
        public int getCartIdbyFinTran(int finTransId) {
            this.logger.debug("Entering MvInvPayDaoSql().getCartIdbyFinTran()");
            // Stays 0 when no row carries the transaction id.
            int cartId = 0;
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try {
                conn = this._daoImpl.getDatabaseConnection();
                ici = this._daoImpl.CreateIDbCommand(conn, SQL_GET_CART_ID);
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 1);
                int iParameterIndex = 0;
                // The parameter fills the FINANCIAL_TRANS placeholder of SQL_GET_CART_ID.
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "FINANCIAL_TRANS", finTransId);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                // Only the first row's cart id is used; other rows with the same transaction are
                // ignored.
                if (dr.Read()) {
                    cartId = this._daoImpl.getIntValue(dr, "CART_ID");
                }
            }
            catch (Exception e) {
                this.logger.fatal(("Exception in MvInvPayDaoSql().getCartIdbyFinTran():" + e));
                throw new Exception(("Exception in MvInvPayDaoSql().getCartIdbyFinTran():" + e.Message), e);
            }
            finally {
                if ((ici != null)) {
                    ici.Dispose();
                }
                if ((dr != null)) {
                    dr.Close();
                }
                if ((conn != null)) {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql().getCartIdbyFinTran()");
            return cartId;
        }

        /// <summary>
        /// Gets the invoice pay data transfer object.
        /// </summary>
        /// <param name="invID">invID</param>
        /// <returns>Transfer object</returns>
        public MvInvPayDto getMvInvPayByInvoiceID(int invID)
        {
            logger.debug("Entering MvInvPayDaoSql.getMvInvPayByInvoiceID()");
            // Stays null when the invoice has no row with status 'P'.
            MvInvPayDto mvInvPayDto = null;
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                // Filters on status 'P' inside the SQL, so unpaid rows of the invoice are never
                // seen here.
                ici = this._daoImpl.CreateIDbCommand(conn, SQL_GET_MV_INVOIVE_PAY_BY_INV_ID);
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 1);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "INV_ID", invID);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                // Only the first paid row is mapped; with no ORDER BY, which one is not fixed if
                // there are several.
                if (dr.Read())
                {
                    mvInvPayDto = this.rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvInvPayDaoSql.getMvInvPayByInvoiceID():" + e);
                // Unlike most methods here, failures are rethrown as DaoException.
                throw new DaoException("Exception in MvInvPayDaoSql.getMvInvPayByInvoiceID():" + e.Message, e);
            }
            finally
            {
                if (ici != null)
                {
                    ici.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting MvInvPayDaoSql.getMvInvPayByInvoiceID()");
            return mvInvPayDto;
        }

        /// <summary>
        /// Gets the invoice pay data transfer object.
        /// </summary>
        /// <param name="invID">invID</param>
        /// <returns>Transfer object</returns>
        public MvInvPayDto getMvInvPayByInvoiceIDForMaxFinID(int invID)
        {
            logger.debug("Entering MvInvPayDaoSql.getMvInvPayByInvoiceIDForMaxFinID()");
            // Stays null when the invoice's highest transaction row is not 'P', or the invoice has
            // no rows.
            MvInvPayDto mvInvPayDto = null;
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                // The status filter and the MAX subquery together decide the row; see the worked
                // example on the SQL string.
                ici = this._daoImpl.CreateIDbCommand(conn, SQL_GET_MV_INVOIVE_PAY_BY_INV_ID_FOR_MAX_FINID);
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 1);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "INV_ID", invID);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                // At most the first row is mapped; several rows can match only if they share the
                // maximum transaction id and are all 'P'.
                if (dr.Read())
                {
                    mvInvPayDto = this.rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvInvPayDaoSql.getMvInvPayByInvoiceIDForMaxFinID():" + e);
                // Failures are rethrown as DaoException, as in getMvInvPayByInvoiceID.
                throw new DaoException("Exception in MvInvPayDaoSql.getMvInvPayByInvoiceIDForMaxFinID():" + e.Message, e);
            }
            finally
            {
                if (ici != null)
                {
                    ici.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting MvInvPayDaoSql.getMvInvPayByInvoiceIDForMaxFinID()");
            return mvInvPayDto;
        }

        /// <summary>
        /// Get list of Invoice Pay Dtos for InvId
        /// </summary>        
        /// <param name="InvId">InvId</param>        
        public List<MvInvPayDto> getInvPayDtosListByInvId(int InvId)
        {
            this.logger.debug("Entering MvInvPayDaoSql().getInvPayDtosListByInvId()");
            // Returned empty, never null, when the invoice has no rows.
            List<MvInvPayDto> listInvPayDtos = new List<MvInvPayDto>();
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                // No status filter, so paid, unpaid and transaction-less rows all come back.
                ici = this._daoImpl.CreateIDbCommand(conn, GET_INV_PAY_DTOS_GIVEN_INV_ID);
                IDbDataParameter[] iDb = this._daoImpl.CreateIDbDataParameter(ici, 1);
                int iParameterIndex = 0;
                this._daoImpl.PopulateIDbDataParameter(iDb[iParameterIndex++], "INV_ID", InvId);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                // Every matching row is mapped, in the order the database returns them.
                while (dr.Read())
                {
                    listInvPayDtos.Add(this.rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                this.logger.fatal(("Exception in MvInvPayDaoSql().getInvPayDtosListByInvId():" + e));
                throw new Exception(("Exception in MvInvPayDaoSql().getInvPayDtosListByInvId():" + e.Message), e);
            }
            finally
            {
                if ((ici != null))
                {
                    ici.Dispose();
                }
                if ((dr != null))
                {
                    dr.Close();
                }
                if ((conn != null))
                {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql().getInvPayDtosListByInvId()");
            return listInvPayDtos;
        }

        /// <summary>
        /// Method to fetch getPaymentDetailForForeignFeesReport
        /// </summary>        
        /// <param name="invID">invID</param>        
        public MvInvPayDto getPaymentDetailForForeignFeesReport(int invID)
        {
            this.logger.debug("Entering in MvInvPayDaoSql.getPaymentDetailForForeignFeesReport()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            MvInvPayDto mvInvPayDto = null;
            // The key "invoiceNbr" is only a label in the failure log; the query parameter itself
            // is INV_ID.
            Dictionary<string, object> iParamList = new Dictionary<string, object>();
            iParamList.Add("invoiceNbr", invID);
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                 cmd = this._daoImpl.CreateIDbCommand(conn, GET_PAY_INFO_FOR_TRANSMITTAL_FOREIGN_FEES_REPORT);
                // Sets again the text already given to CreateIDbCommand and states plainly that it
                // is SQL text rather than a stored procedure.
                cmd.CommandText = GET_PAY_INFO_FOR_TRANSMITTAL_FOREIGN_FEES_REPORT;
                cmd.CommandType = CommandType.Text;
                // The parameter array is built by hand with cmd.CreateParameter rather than
                // through CreateIDbDataParameter.
                IDbDataParameter[] dataParams = new IDbDataParameter[1];
                dataParams[0] = cmd.CreateParameter();  //Initialize before populate
                this._daoImpl.PopulateIDbDataParameter(dataParams[0], "INV_ID", invID);
                this._daoImpl.AddRange(cmd, dataParams);
                // Only the first row is mapped; if several rows share the earliest paid timestamp,
                // which one comes first is not fixed.
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    mvInvPayDto = this.rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in fetching MvInvPayDaoSql.getPaymentDetailForForeignFeesReport()" + "-Data[" + SerializationUtil.GiveStringOfParas(iParamList) + "]" + e.Message, e);
                throw new DaoException("DbException : MvInvPayDaoSql.getPaymentDetailForForeignFeesReport() : " + e.Message, e);
            }
            catch (Exception e)
            {
                // Both handlers log the invoice id and wrap in DaoException; only the message
                // prefix tells database errors from others.
                this.logger.fatal("Exception in fetching MvInvPayDaoSql.getPaymentDetailForForeignFeesReport()" + "-Data[" + SerializationUtil.GiveStringOfParas(iParamList) + "]" + e.Message, e);
                throw new DaoException("Exception : MvInvPayDaoSql.getPaymentDetailForForeignFeesReport() : " + e.Message, e);
            }
            finally
            {
                // The reader is closed and the command disposed before the connection is closed.
                if (dr != null)
                {
                    dr.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            this.logger.debug("Ending MvInvPayDaoSql.getPaymentDetailForForeignFeesReport()");
            return mvInvPayDto;
        }
        /// <summary>
        /// Get list of Invoice Pay Dtos for operator board payments
        /// </summary>
        /// <param name="financialTransId">financialTransId</param>
        /// <returns>List of MvInvPayDtos</returns>
        public List<MvInvPayDto> getInvPayDtosByFinancialTransIdPaidorCancel(int financialTransId)
        {
            this.logger.debug("Entering MvInvPayDaoSql().getInvPayDtosByFinancialTransIdPaidorCancel()");
            // Returned empty, never null, when no row matches.
            List<MvInvPayDto> listInvPayDtos = new List<MvInvPayDto>();
            IDbConnection conn = null;
            IDbCommand ici = null;
            IDataReader dr = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                // Only rows with status 'P' or 'U' for the transaction are returned.
                ici = this._daoImpl.CreateIDbCommand(conn, GET_INV_PAY_DTOS_BY_FINTRANS_ID_PAID_CANCEL);
                // As in the foreign fees method, the single parameter is created straight from the
                // command.
                IDbDataParameter[] iDb = new IDbDataParameter[1];
                iDb[0] = ici.CreateParameter();
                this._daoImpl.PopulateIDbDataParameter(iDb[0], "FINANCIAL_TRANS", financialTransId);
                this._daoImpl.AddRange(ici, iDb);
                dr = ici.ExecuteReader();
                // Every matching row is mapped, with no defined order.
                while (dr.Read())
                {
                    listInvPayDtos.Add(this.rsToDto(dr));
                }
            }
            catch (DbException e)
            {
                this.logger.fatal("Exception in MvInvPayDaoSql().getInvPayDtosByFinancialTransIdPaidorCancel():" + e);
                throw new Exception("Exception in MvInvPayDaoSql().getInvPayDtosByFinancialTransIdPaidorCancel():" + e.Message, e);
            }
            finally
            {
                if (ici != null)
                {
                    ici.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            this.logger.debug("Exiting MvInvPayDaoSql().getInvPayDtosByFinancialTransIdPaidorCancel()");
            // The list may be empty but is never null.
            return listInvPayDtos;
        }
    }
}
