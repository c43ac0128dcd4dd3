/*
 * Reads and writes rows of the MCS_COMMON_PAY table, identified by CAN, invoice number and session
 * reference number. All database work goes through the injected IDao, which supplies the
 * connections, commands and parameters and reads typed column values. Each public method opens its
 * own connection, builds a parameterized command from one of the static SQL strings, runs it, and
 * then disposes or closes the command, reader and connection in a finally block. Both read methods
 * pass each fetched row to rsToDto to build a McsCommonPayDto. Any exception raised inside a
 * public method's try block is logged as fatal and rethrown, wrapped with the method name in its
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql
{
    ///<summary>
    /// This class defines a Data Access Object specification for the MCS_COMMON_PAY table.
    /// </summary>
    public class McsCommonPayDaoSql : BasicDao,McsCommonPayDao
    {
        #region SQL-STATEMENTS

        /// <summary>
        /// The INSERT SQL statement to use to insert into the table MCS_COMMON_PAY.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMON_PAY = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_COMMON_PAY
                                                                (CAN,
                                                                 INVOICE_NBR,
                                                                 SESSION_REF_NBR,
                                                                 PAY_STAT_IND,
                                                                 CREATE_TS,
                                                                 CREATE_USERID,
                                                                 LAST_UPD_TS,
                                                                 LAST_UPD_USERID,
                                                                 WORKSTATION_ID,
                                                                 OFFICE_ID)
                                                    VALUES      (@CAN,
                                                                 @INVOICE_NBR,
                                                                 @SESSION_REF_NBR,
                                                                 @PAY_STAT_IND,
                                                                 @CREATE_TS,
                                                                 @CREATE_USERID,
                                                                 @LAST_UPD_TS,
                                                                 @LAST_UPD_USERID,
                                                                 @WORKSTATION_ID,
                                                                 @OFFICE_ID)";


        /// <summary>
        /// The correlated subquery finds the highest SESSION_REF_NBR for the outer row's CAN and
        /// invoice, so the outer query keeps only rows from that latest session. Conditions that
        /// getMcsCommonPayDto appends apply to the outer query only, after the latest session has
        /// already been chosen.
        /// </summary>
        private static string SQL_GET_MCS_COMMON_PAY = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_COMMON_PAY AS PAY
                                                        WHERE  PAY.SESSION_REF_NBR = (SELECT Max(SUB_PAY.SESSION_REF_NBR)
                                                                                  FROM " + SCHEMA_TRANS + @".MCS_COMMON_PAY AS SUB_PAY
                                                                                  WHERE  SUB_PAY.CAN = PAY.CAN AND SUB_PAY.INVOICE_NBR = PAY.INVOICE_NBR)
                                                               AND PAY.CAN = @CAN
                                                               AND PAY.INVOICE_NBR = @INVOICE_NBR";
        
        /// <summary>
        /// Returns every session's row for the CAN and invoice, with no ORDER BY, so rows arrive in
        /// whatever order the database produces.
        /// </summary>
        private static string SQL_GET_MCS_COMMON_PAY_DTOS = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_COMMON_PAY WHERE CAN = @CAN AND INVOICE_NBR = @INVOICE_NBR";
 
        
        /// <summary>
        /// The UPDATE SQL statement to use to update the table MCS_COMMON_PAY.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMON_PAY = @"UPDATE " + SCHEMA_TRANS + @".MCS_COMMON_PAY
                                                            SET    PAY_STAT_IND = @PAY_STAT_IND,
                                                                   LAST_UPD_TS = @LAST_UPD_TS,
                                                                   LAST_UPD_USERID = @LAST_UPD_USERID,
                                                                   WORKSTATION_ID = @WORKSTATION_ID,
                                                                   OFFICE_ID = @OFFICE_ID 
                                                            WHERE CAN = @CAN
                                                            AND INVOICE_NBR = @INVOICE_NBR
                                                            AND SESSION_REF_NBR = @SESSION_REF_NBR";

        #endregion SQL-STATEMENTS
        #region MCS_COMMON_PAY-QUERIES

        /// <summary>
        /// The constructor injects a database access implementation that
        /// conforms to the Dao interface.  Additionally, it instantiates
        /// the logger for use by the class.
        /// </summary>
        /// <param name="daoImpl"> The implementation of the Dao interface
        /// for use in accessing the database. </param>
        public McsCommonPayDaoSql(IDao daoImpl) { 
            // Every method reads _daoImpl and logger, so both must be set here before any call.
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(McsCommonPayDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// This method is invoked to insert the content of a MCS_COMMON_PAY dto into the
        /// database.  If errors are experienced, an exception is thrown.
        /// 
        /// @param mcsCommonPayDto  The MCS_COMMON_PAY Dto to insert into the table.  The Dto
        /// must be fully populated and validated prior to calling this method.
        /// </summary>
        public void insertMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto)
        {
            // The entry message is logged before any database work; the matching exit message at
            // the end is reached only on success, because the catch block rethrows.
            logger.debug("Entering McsCommonPayDaoSql.insertMcsCommonPayDto()");

            // Declared outside the try so that the finally block can release whatever was actually
            // created, even if a later step throws.
            IDbConnection con = null;
            IDbCommand comm = null;

            try {

                // Get connection and create command/parameters...
                con = this._daoImpl.getDatabaseConnection();
                // The command is bound to the connection just opened, and its text is the fixed
                // insert with ten named placeholders.
                comm = this._daoImpl.CreateIDbCommand(con, SQL_INSERT_MCS_COMMON_PAY);

                // The count of 10 matches the ten columns in the insert. Adding a column means
                // raising this count as well as adding one Populate call, or parms[iNdx++] will
                // run past the array.
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(comm, 10);
                int iNdx = 0;

                //Set parameters...
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "CAN", mcsCommonPayDto.Can);
                // iNdx advances once per call, so the order of these calls only decides which
                // array slot each parameter occupies. The names tie each value to its placeholder
                // in the SQL.
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "INVOICE_NBR", mcsCommonPayDto.InvoiceNbr);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "SESSION_REF_NBR", mcsCommonPayDto.SessionRefNbr);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "PAY_STAT_IND", mcsCommonPayDto.PayStatusInd);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "CREATE_TS", mcsCommonPayDto.CreateTs);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "CREATE_USERID", mcsCommonPayDto.CreateUserid);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "LAST_UPD_TS", mcsCommonPayDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "LAST_UPD_USERID", mcsCommonPayDto.LastUpdUserid);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "WORKSTATION_ID", mcsCommonPayDto.WorkstationId);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "OFFICE_ID", mcsCommonPayDto.OfficeId);
                // The parameters take effect only once they are attached here; ExecuteNonQuery
                // then runs the insert. Its affected-row count is discarded.
                this._daoImpl.AddRange(comm, parms);

                //Execute.
                comm.ExecuteNonQuery();
		    }
            catch (Exception e){
                // Only the message text is logged. The rethrown exception keeps the original as
                // its inner exception, so the stack trace is still available to callers.
                logger.fatal("Exception in McsCommonPayDaoSql.insertMcsCommonPayDto():" + e.Message);
                throw new Exception("Exception in McsCommonPayDaoSql.insertMcsCommonPayDto():" + e.Message, e);
            } finally {
                // These run on both success and failure. The null checks cover a failure before
                // the connection or command was assigned, for example when getDatabaseConnection
                // throws.
                if (comm != null) comm.Dispose();
                if (con != null) con.Close();
            }
            
            logger.debug("Exiting McsCommonPayDaoSql.insertMcsCommonPayDto()");
        }
        
        /// <summary>
        /// This method is invoked to update the content of a MCS_COMMON_PAY dto into the
        /// database.  If errors are experienced, an exception is thrown.
        /// 
        /// @param mcsCommonPayDto  The MCS_COMMON_PAY Dto to update in the table.  The Dto
        /// must be fully populated and validated prior to calling this method.
        /// </summary>
        public void updateMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto)
        {
            // The update matches on CAN, INVOICE_NBR and SESSION_REF_NBR together and leaves
            // CREATE_TS and CREATE_USERID as they were. If no row matches, the discarded row count
            // means the call returns without any error.
            logger.debug("Entering McsCommonPayDaoSql.updateMcsCommonPayDto()");

            IDbConnection con = null;
            IDbCommand comm = null;

            try {

                // Get connection and create command/parameters...
                con = this._daoImpl.getDatabaseConnection();
                // The connection and command are set up the same way as for the insert, but the
                // text is the static update statement.
                comm = this._daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_COMMON_PAY);

                // There are eight parameters, not ten, because the update statement has no
                // placeholders for the two creation columns.
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(comm, 8);
                int iNdx = 0;

                //Set parameters...
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "CAN", mcsCommonPayDto.Can);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "INVOICE_NBR", mcsCommonPayDto.InvoiceNbr);
                // SESSION_REF_NBR is used only in the WHERE clause to pick the row, so it is never
                // changed by this method.
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "SESSION_REF_NBR", mcsCommonPayDto.SessionRefNbr);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "PAY_STAT_IND", mcsCommonPayDto.PayStatusInd);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "LAST_UPD_TS", mcsCommonPayDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "LAST_UPD_USERID", mcsCommonPayDto.LastUpdUserid);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "WORKSTATION_ID", mcsCommonPayDto.WorkstationId);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "OFFICE_ID", mcsCommonPayDto.OfficeId);
                this._daoImpl.AddRange(comm, parms);

                // Execute.
                comm.ExecuteNonQuery();
		    }
            catch (Exception e) {
                logger.fatal("Exception in McsCommonPayDaoSql.updateMcsCommonPayDto():" + e.Message);
                throw new Exception("Exception in McsCommonPayDaoSql.updateMcsCommonPayDto():" + e.Message, e);
            } finally {
                if (comm != null) comm.Dispose();
                if (con != null) con.Close();
            }
            
            logger.debug("Exiting McsCommonPayDaoSql.updateMcsCommonPayDto()");
        }

        /// <summary>
        /// This method returns the MCS_COMMON_PAY row with the highest session reference
        /// number for the given CAN and invoice number, or null if there is none.
        /// Unless includeAllStatus is set, only rows with status 'I' or 'S' qualify;
        /// a non-blank sessionRefNbr further limits the row to that session.
        /// </summary>
        public McsCommonPayDto getMcsCommonPayDto(int can, int invoiceNbr, bool includeAllStatus = false, string sessionRefNbr = "") {
            
            logger.debug("Entering McsCommonPayDaoSql.getMcsCommonPayDto()");

            IDbConnection con = null;
            IDbCommand comm = null;
            IDataReader rs = null;

            McsCommonPayDto dto = null;

            try {
                // Concatenation builds a new string for each call, so appending conditions never
                // alters the shared static SQL text.
                string statement = SQL_GET_MCS_COMMON_PAY;
                if (!includeAllStatus)
                {
                    // By default only status values 'I' and 'S' qualify. Because this condition
                    // sits outside the subquery, a latest session with another status yields no
                    // row; the method does not fall back to an older session.
                    statement += " AND PAY_STAT_IND IN ('I','S')";
                }
                // The count starts at 2 for CAN and INVOICE_NBR. For example, sessionRefNbr "7"
                // raises it to 3, while the default blank value keeps it at 2.
                int parmCount = 2;
                if (StringUtil.isNotBlank(sessionRefNbr))
                {
                    // This also filters only the outer query. Asking for a session that is not the
                    // latest for the CAN and invoice therefore returns null.
                    statement += " AND SESSION_REF_NBR = @SESSION_REF_NBR";
                    parmCount++;
                }
                // Get connection and create command/parameters...
                con = this._daoImpl.getDatabaseConnection();
                comm = this._daoImpl.CreateIDbCommand(con, statement);

                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(comm, parmCount);
                int iNdx = 0;
                //Set parameters...
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "CAN", can);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "INVOICE_NBR", invoiceNbr);
                // This repeats the isNotBlank test from above. The two must stay identical, so
                // that the number of parameters created always matches the placeholders added to
                // the statement.
                if (StringUtil.isNotBlank(sessionRefNbr))
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "SESSION_REF_NBR", sessionRefNbr);
                }
                this._daoImpl.AddRange(comm, parms);
                rs = comm.ExecuteReader();
                // Only the first row the reader returns is mapped. If no row qualifies, dto stays
                // null, and that null is what the caller receives.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (Exception e) {
                logger.fatal("Exception in McsCommonPayDaoSql.getMcsCommonPayDto():" + e.Message);
                throw new Exception("Exception in McsCommonPayDaoSql.getMcsCommonPayDto():" + e.Message, e);
            } finally {
                // As in the write methods, each resource is released only if it was created, and
                // this runs whether or not the query threw.
                if (comm != null) comm.Dispose();
                // Release resources...
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }
            
            logger.debug("Exiting McsCommonPayDaoSql.getMcsCommonPayDto()");
            return (dto);
        }

        /// <summary>
        /// Reads each column by name from the reader's current row, which the caller has already
        /// advanced with Read. The names must match the columns returned by SELECT *. A new dto is
        /// returned for any non-null reader; null comes back only when the reader is null.
        /// </summary>
        private McsCommonPayDto rsToDto(IDataReader dr)
        {
            McsCommonPayDto dto = null;

            if (dr != null)
            {
                dto = new McsCommonPayDto();

                dto.Can = this._daoImpl.getIntValue(dr, "CAN");
                dto.InvoiceNbr = this._daoImpl.getIntValue(dr, "INVOICE_NBR");
                dto.SessionRefNbr = this._daoImpl.getStringValue(dr, "SESSION_REF_NBR");
                dto.PayStatusInd = this._daoImpl.getStringValue(dr, "PAY_STAT_IND");
                // Both timestamp columns are read with getDateTimeValue; the other non-key columns
                // are read as strings.
                dto.CreateTs = this._daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = this._daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.LastUpdTs = this._daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = this._daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.WorkstationId = this._daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.OfficeId = this._daoImpl.getStringValue(dr, "OFFICE_ID");
            }

            return dto;
        }
        
        /// <summary>
        /// This method returns a List of all MCS_COMMON_PAY Dtos for the given CAN
        /// and invoice number.
        /// </summary>
        public List<McsCommonPayDto> getMcsCommonPayDtos(int can, int invoiceNbr) {
            
            logger.debug("Entering McsCommonPayDaoSql.getMcsCommonPayDtos()");

            IDbConnection con = null;
            IDbCommand comm = null;
            IDataReader rs = null;

            // The list is created before the try block, so a query that matches nothing returns an
            // empty list rather than null.
            List<McsCommonPayDto> dtos = new List<McsCommonPayDto>();

            try {

                // Get connection and create command/parameters...
                con = this._daoImpl.getDatabaseConnection();
                comm = this._daoImpl.CreateIDbCommand(con, SQL_GET_MCS_COMMON_PAY_DTOS);
                // Two parameters are needed, because this statement filters only on CAN and
                // INVOICE_NBR, with no status or session condition.
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(comm, 2);

                int iNdx = 0;

                //Set parameters...
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "CAN", can);
                this._daoImpl.PopulateIDbDataParameter(parms[iNdx++], "INVOICE_NBR", invoiceNbr);
                this._daoImpl.AddRange(comm, parms);
                rs = comm.ExecuteReader();
                
                // Each row, from every session for the CAN and invoice, becomes its own dto
                // through rsToDto, in the order the reader returns them.
                while (rs.Read()){
                    dtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e) {
                logger.fatal("Exception in McsCommonPayDaoSql.getMcsCommonPayDtos():" + e.Message);
                throw new Exception("Exception in McsCommonPayDaoSql.getMcsCommonPayDtos():" + e.Message, e);
            } finally {
                if (comm != null) comm.Dispose();
                // Release resources...
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }
            
            logger.debug("Exiting McsCommonPayDaoSql.getMcsCommonPayDtos()");
            // The list is returned only when the query succeeded. On failure the exception
            // propagates instead, and no partial list is handed back.
            return dtos;
        }

        #endregion MCS_COMMON_PAY-QUERIES
    }
}
