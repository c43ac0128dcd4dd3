/*
 * Reads and writes rows of the MCS_IR_REMANUFACTURED_PLATE table in the SCHEMA_TRANS schema,
 * mapping each row to and from a McsIrRemanufacturedPlateDto one column at a time. Each data
 * method opens its own connection through the injected IDao, builds a command from one of the
 * static SQL strings, binds named parameters, runs it and closes the connection in a finally
 * block. All reads share rsToDto to turn the reader's current row into a DTO, and the status
 * update uses setStatement for its parameter binding. Inserts hold a lock shared by every
 * instance, so a UID generated by getMaxId as the table maximum plus one is used before another
 * insert here can read the maximum. Three of the queries pick, for a key of account, FL number, FL
 * expiry year, supplement and vehicle id, only the row with the highest UID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    ///         McsIrRemanufacturedPlate DAO Interface Implementation
    /// </summary>
    public class McsIrRemanufacturedPlateDaoSql : BasicDao, McsIrRemanufacturedPlateDao
    {
        /// <summary>
        ///         Overloaded constructor for McsIrRemanufacturedPlateDaoSql.       
        ///         <param name="daoImpl">The Interface value.</param>
        /// </summary>
        public McsIrRemanufacturedPlateDaoSql(IDao daoImpl)
        {
            // These three assignments set fields inherited from BasicDao. Every data method
            // reaches the database only through _daoImpl, for connections, commands, parameters
            // and typed column reads, so a null daoImpl makes every later call fail.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrRemanufacturedPlateDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Lists all 21 columns, UID included, so the key always comes from the DTO, either set by
        /// the caller or filled in by getMaxId. The column list and the values list are in the same
        /// order. Like the other SQL strings, it is concatenated once when the type initializes,
        /// with SCHEMA_TRANS from the base class as the schema prefix.
        /// </summary>
        private static String SQL_INSERT_MCS_IR_REMANUFACTURED_PLATE = 
            "Insert into " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE
            (ACCOUNT_NBR,
             BATCH_DATE,
             CREATE_TS,
             CREATE_USERID,
             FL_DBA_NAME,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PAYMENT_DATE,
             PLATE_NBR,
             REGISTRANT_NAME,
             SENT_IN_BATCH,
             SEQ_NBR,
             STATUS,
             SUP_NBR,
             UID,
             UNIT_NBR,
             VEH_ID)
            values
            (@ACCOUNT_NBR,
             @BATCH_DATE,
             @CREATE_TS,
             @CREATE_USERID,
             @FL_DBA_NAME,
             @FL_EXP_CCYY,
             @FL_EXP_MM,
             @FL_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @PAYMENT_DATE,
             @PLATE_NBR,
             @REGISTRANT_NAME,
             @SENT_IN_BATCH,
             @SEQ_NBR,
             @STATUS,
             @SUP_NBR,
             @UID,
             @UNIT_NBR,
             @VEH_ID)";

        /// <summary>
        /// Looks up by UID alone. getMcsIrRemanufacturedPlateDto reads only the first row this
        /// returns.
        /// </summary>
        private static String SQL_GET_MCS_IR_REMANUFACTURED_PLATE = 
            "Select * from " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE
            where UID = @UID";

        private static String SQL_UPDATE_MCS_IR_REMANUFACTURED_PLATE =
            "Update " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                BATCH_DATE = @BATCH_DATE,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                FL_DBA_NAME = @FL_DBA_NAME,
                FL_EXP_CCYY = @FL_EXP_CCYY,
                FL_EXP_MM = @FL_EXP_MM,
                FL_NBR = @FL_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                PAYMENT_DATE = @PAYMENT_DATE,
                PLATE_NBR = @PLATE_NBR,
                REGISTRANT_NAME = @REGISTRANT_NAME,
                SENT_IN_BATCH = @SENT_IN_BATCH,
                SEQ_NBR = @SEQ_NBR,
                STATUS = @STATUS,
                SUP_NBR = @SUP_NBR,
                UID = @UID,
                UNIT_NBR = @UNIT_NBR,
                VEH_ID = @VEH_ID
            where UID = @UID";

        private static String SQL_DELETE_MCS_IR_REMANUFACTURED_PLATE = 
            "Delete from " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE
            where UID = @UID";

        /// <summary>
        /// An aggregate with no GROUP BY, so it returns a single row whose one column is named
        /// MAX_ID, which getMaxId reads by that name.
        /// </summary>
        private static String GET_MAX_ID = "SELECT MAX(UID) AS MAX_ID FROM " + SCHEMA_TRANS + ".MCS_IR_REMANUFACTURED_PLATE";

        private static String SQL_GET_MCS_IR_REMANUFACTURED_PLATE_CSVFILE = 
            "Select * from " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE a
            where a.PAYMENT_DATE >= @FrompaymentDate AND a.PAYMENT_DATE< @ToPaymentDate 
AND a.STATUS='" + Constants.RemanufacturalStatusInd.PENDING + "' AND a.SENT_IN_BATCH='N' AND a." + @"UID = ( SELECT MAX(uid) FROM " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE sb WHERE sb.ACCOUNT_NBR = a.ACCOUNT_NBR
          AND sb.FL_NBR = a.FL_NBR
          AND sb.FL_EXP_CCYY = a.FL_EXP_CCYY
          AND sb.SUP_NBR = a.SUP_NBR
          AND sb.VEH_ID = a.VEH_ID
AND sb.STATUS='" + Constants.RemanufacturalStatusInd.PENDING + "' AND sb.SENT_IN_BATCH='N') ORDER BY ACCOUNT_NBR DESC";

        /// <summary>
        /// Changes only the batch, audit and status columns. The WHERE clause needs account,
        /// vehicle id, sequence number and UID all to match, so a DTO whose account, vehicle or
        /// sequence differs from the stored row with that UID updates nothing.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_REMANUFACTURED_PLATE_After = 
            "Update " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE
            set BATCH_DATE = @BATCH_DATE,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                SENT_IN_BATCH = @SENT_IN_BATCH,
                STATUS = @STATUS WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND VEH_ID=@VEH_ID AND SEQ_NBR=@SEQ_NBR AND UID= @UID";

        /// <summary>
        /// Static, so one lock object is shared by every instance of this class. Only
        /// insertMcsIrRemanufacturedPlateDto takes it.
        /// </summary>
        private static readonly object insertLock = new object();

        /// <summary>
        ///         Method that inserts a McsIrRemanufacturedPlateDto object.
        ///         <param name="mcsIrRemanufacturedPlateDto">The McsIrRemanufacturedPlateDto value.</param>
        /// </summary>
        public void insertMcsIrRemanufacturedPlateDto(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.insertMcsIrRemanufacturedPlateDto()");
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            // Monitor.Enter sets lockTaken to true only once the lock is actually held. The
            // finally block therefore calls Monitor.Exit only when the lock was acquired, even if
            // an exception is thrown in between.
            bool lockTaken = false;
            try
            {
                // A zero UID means the caller wants one assigned: the next id is taken as
                // MAX(UID)+1 on a separate connection before the insert. Inserts through this
                // class are serialized, so two in this process do not read the same maximum. A non-zero UID
                // is inserted as given.
                Monitor.Enter(insertLock, ref lockTaken);
                // The DTO is changed in place, so when the method returns, the caller's object
                // carries the UID that was assigned.
                if(mcsIrRemanufacturedPlateDto.Uid.Equals(0)) mcsIrRemanufacturedPlateDto.Uid = getMaxId();
                // This connection is opened only after getMaxId has used and closed its own.
                // Reading the maximum and inserting therefore run on different connections, and
                // the lock is all that keeps the two steps together.
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_INSERT_MCS_IR_REMANUFACTURED_PLATE);       
         
                // The count of 21 must match the placeholders in the insert SQL. Each parameter is
                // given the name of its placeholder, and paramIndex walks the array from 0 to 20.
                // Adding or removing a column means changing the SQL lists, this count and the
                // populate calls together.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 21);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "ACCOUNT_NBR", mcsIrRemanufacturedPlateDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "BATCH_DATE", mcsIrRemanufacturedPlateDto.BatchDate);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "CREATE_TS", mcsIrRemanufacturedPlateDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "CREATE_USERID", mcsIrRemanufacturedPlateDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_DBA_NAME", mcsIrRemanufacturedPlateDto.FlDbaName);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_EXP_CCYY", mcsIrRemanufacturedPlateDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_EXP_MM", mcsIrRemanufacturedPlateDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_NBR", mcsIrRemanufacturedPlateDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "LAST_UPD_TS", mcsIrRemanufacturedPlateDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "LAST_UPD_USERID", mcsIrRemanufacturedPlateDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "OFFICE_ID", mcsIrRemanufacturedPlateDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "PAYMENT_DATE", mcsIrRemanufacturedPlateDto.PaymentDate);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "PLATE_NBR", mcsIrRemanufacturedPlateDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "REGISTRANT_NAME", mcsIrRemanufacturedPlateDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SENT_IN_BATCH", mcsIrRemanufacturedPlateDto.SentInBatch);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SEQ_NBR", mcsIrRemanufacturedPlateDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "STATUS", mcsIrRemanufacturedPlateDto.Status);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SUP_NBR", mcsIrRemanufacturedPlateDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UID", mcsIrRemanufacturedPlateDto.Uid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UNIT_NBR", mcsIrRemanufacturedPlateDto.UnitNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "VEH_ID", mcsIrRemanufacturedPlateDto.VehId);
                _daoImpl.AddRange(cStmt, dbParms);
                // The affected-row count is not checked.
                cStmt.ExecuteNonQuery();
            }
            catch (DbException sqlExp)
            {
                // Only DbException is translated into a DaoException, with the original as the
                // inner exception. Anything else passes through unchanged, including the plain
                // Exception that getMaxId throws. The finally block still closes the connection
                // and releases the lock.
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.insertMcsIrRemanufacturedPlateDto() - " + 
                                             "Exception @ " + sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.insertMcsIrRemanufacturedPlateDto():" +
                                                              sqlExp.Message, sqlExp);
            }
            finally
            {
                // The connection is closed before the lock is released. An insert waiting on the
                // lock therefore reads MAX(UID) only after this insert has executed.
                if (rs != null) rs.Close();
                if (dbConn != null) dbConn.Close();
                if (lockTaken) Monitor.Exit(insertLock);
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.insertMcsIrRemanufacturedPlateDto()");            
        }

        /// <summary>
        ///         Method that gets a McsIrRemanufacturedPlateDto object based upon it's primary keys.
        ///         <param name="uid">The uid value.</param>
        ///         <return>McsIrRemanufacturedPlateDto[A McsIrRemanufacturedPlateDto object that meets the given criteria].</return>
        /// </summary>
        public McsIrRemanufacturedPlateDto getMcsIrRemanufacturedPlateDto(Int32 uid)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufacturedPlateDto()");
            Dictionary<string, object> logDebugInfo = new Dictionary<string, object>();
            McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto = null;
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_GET_MCS_IR_REMANUFACTURED_PLATE);

                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UID", uid);
                _daoImpl.AddRange(cStmt, dbParms);
                // ExecuteReader runs the lookup, and only the first row is read.
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    // The DTO stays null unless a row is read, so callers get null for an unknown
                    // UID and must check for it.
                    mcsIrRemanufacturedPlateDto = rsToDto(rs); 
                }
            }
            catch (DbException sqlExp)
            {
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufacturedPlateDto()@" + sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufacturedPlateDto():" +
                                                              sqlExp.Message, sqlExp);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufacturedPlateDto()");
            return mcsIrRemanufacturedPlateDto;
        }

        /// <summary>
        ///         Method that updates a McsIrRemanufacturedPlateDto object.
        ///         <param name="mcsIrRemanufacturedPlateDto">The McsIrRemanufacturedPlateDto value.</param>
        /// </summary>
        public void updateMcsIrRemanufacturedPlateDto(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDto()");
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_UPDATE_MCS_IR_REMANUFACTURED_PLATE);

                // Same 21 fields as the insert, but UID is bound last here. Each parameter carries
                // its placeholder's name, which is how the values are matched to the SET list and
                // the WHERE clause.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 21);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "ACCOUNT_NBR", mcsIrRemanufacturedPlateDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "BATCH_DATE", mcsIrRemanufacturedPlateDto.BatchDate);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "CREATE_TS", mcsIrRemanufacturedPlateDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "CREATE_USERID", mcsIrRemanufacturedPlateDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_DBA_NAME", mcsIrRemanufacturedPlateDto.FlDbaName);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_EXP_CCYY", mcsIrRemanufacturedPlateDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_EXP_MM", mcsIrRemanufacturedPlateDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_NBR", mcsIrRemanufacturedPlateDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "LAST_UPD_TS", mcsIrRemanufacturedPlateDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "LAST_UPD_USERID", mcsIrRemanufacturedPlateDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "OFFICE_ID", mcsIrRemanufacturedPlateDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "PAYMENT_DATE", mcsIrRemanufacturedPlateDto.PaymentDate);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "PLATE_NBR", mcsIrRemanufacturedPlateDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "REGISTRANT_NAME", mcsIrRemanufacturedPlateDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SENT_IN_BATCH", mcsIrRemanufacturedPlateDto.SentInBatch);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SEQ_NBR", mcsIrRemanufacturedPlateDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "STATUS", mcsIrRemanufacturedPlateDto.Status);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SUP_NBR", mcsIrRemanufacturedPlateDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UNIT_NBR", mcsIrRemanufacturedPlateDto.UnitNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "VEH_ID", mcsIrRemanufacturedPlateDto.VehId);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UID", mcsIrRemanufacturedPlateDto.Uid);
                _daoImpl.AddRange(cStmt, dbParms);
                // A UID with no stored row updates nothing silently, because the affected-row
                // count is ignored.
                cStmt.ExecuteNonQuery();
            }
            catch (DbException sqlExp)
            {
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDto()@" + sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDto():" +
                                                              sqlExp.Message, sqlExp);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDto()");
        }

        /// <summary>
        ///         Method that deletes a McsIrRemanufacturedPlateDto object based upon it's primary keys.
        ///         <param name="uid">The uid value.</param>
        /// </summary>
        public void deleteMcsIrRemanufacturedPlateDto(Int32 uid)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.deleteMcsIrRemanufacturedPlateDto()");
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_DELETE_MCS_IR_REMANUFACTURED_PLATE);

                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UID", uid);
                _daoImpl.AddRange(cStmt, dbParms);
                // Deleting a UID that does not exist affects no rows and raises no error.
                cStmt.ExecuteNonQuery();
            }
            catch (DbException sqlExp)
            {
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.deleteMcsIrRemanufacturedPlateDto()@" + sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.deleteMcsIrRemanufacturedPlateDto():" +
                                                              sqlExp.Message, sqlExp);
            }
            finally
            {
                if (cStmt != null) cStmt.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.deleteMcsIrRemanufacturedPlateDto()");
        }

        /// <summary>
        /// Convert ResultSet into a McsIrRemanufacturedPlateDto Object.
        /// </summary>
        /// <param name="dr">The dr value.</param>
        /// <returns>McsIrRemanufacturedPlateDto.</returns>
        private McsIrRemanufacturedPlateDto rsToDto(IDataReader dr)
        {
            // Reads the reader's current row without advancing it, so the caller must already have
            // called Read() and got true. Numeric columns go through getIntValue, dates through
            // getDateTimeValue and text through getStringValue. Changing a column's type means
            // changing its getter here too. The result is null only when the reader itself is
            // null.
            McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto = null;
            if (dr != null)
            {
                mcsIrRemanufacturedPlateDto = new McsIrRemanufacturedPlateDto();
                mcsIrRemanufacturedPlateDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsIrRemanufacturedPlateDto.BatchDate = _daoImpl.getDateTimeValue(dr, "BATCH_DATE");
                mcsIrRemanufacturedPlateDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIrRemanufacturedPlateDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsIrRemanufacturedPlateDto.FlDbaName = _daoImpl.getStringValue(dr, "FL_DBA_NAME");
                mcsIrRemanufacturedPlateDto.FlExpCcyy = _daoImpl.getIntValue(dr, "FL_EXP_CCYY");
                mcsIrRemanufacturedPlateDto.FlExpMm = _daoImpl.getIntValue(dr, "FL_EXP_MM");
                mcsIrRemanufacturedPlateDto.FlNbr = _daoImpl.getIntValue(dr, "FL_NBR");
                mcsIrRemanufacturedPlateDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrRemanufacturedPlateDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrRemanufacturedPlateDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrRemanufacturedPlateDto.PaymentDate = _daoImpl.getDateTimeValue(dr, "PAYMENT_DATE");
                mcsIrRemanufacturedPlateDto.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
                mcsIrRemanufacturedPlateDto.RegistrantName = _daoImpl.getStringValue(dr, "REGISTRANT_NAME");
                mcsIrRemanufacturedPlateDto.SentInBatch = _daoImpl.getStringValue(dr, "SENT_IN_BATCH");
                mcsIrRemanufacturedPlateDto.SeqNbr = _daoImpl.getIntValue(dr, "SEQ_NBR");
                mcsIrRemanufacturedPlateDto.Status = _daoImpl.getStringValue(dr, "STATUS");
                mcsIrRemanufacturedPlateDto.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                mcsIrRemanufacturedPlateDto.Uid = _daoImpl.getIntValue(dr, "UID");
                mcsIrRemanufacturedPlateDto.UnitNbr = _daoImpl.getStringValue(dr, "UNIT_NBR");
                mcsIrRemanufacturedPlateDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
            }
            return mcsIrRemanufacturedPlateDto;
        }

        /// <summary>
        /// Computes a candidate UID from the current table maximum. Called outside the insert lock,
        /// it reserves nothing: the value is only a reading of the maximum at that moment.
        /// </summary>
        public Int32 getMaxId()
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.getMaxId()");
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            // The start value of -1 is incremented after the read. If a row is read, the result is
            // MAX_ID + 1, so a maximum of 41 gives 42. If no row is read, the result is 0.
            Int32 maxId = -1;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.GET_MAX_ID);
                // The statement has no parameters, so none are created or bound before it runs.
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    maxId = _daoImpl.getIntValue(rs, "MAX_ID");
                }
                maxId++;
            }
            catch (Exception rbtExp)
            {
                // Catches every exception type, not only DbException. It logs the exception and
                // rethrows it wrapped in a plain Exception rather than a DaoException, so callers
                // that catch only DaoException do not catch failures from here.
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.getMaxId()" + rbtExp.Message, rbtExp);
                throw new Exception("Exception in McsIrRemanufacturedPlateDaoSql.getMaxId()" + rbtExp.Message, rbtExp);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("exiting McsIrRemanufacturedPlateDaoSql.getMaxId()");
            return maxId;
        }

        /// <summary>
        /// Builds the list of rows for the CSV extract from
        /// SQL_GET_MCS_IR_REMANUFACTURED_PLATE_CSVFILE. The list is empty, not null, when nothing
        /// matches.
        /// </summary>
        public List<McsIrRemanufacturedPlateDto> getMcsIrRemanufacturedPlateDtoForCSVFile(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufacturedPlateDtoForCSVFile()");
            List<McsIrRemanufacturedPlateDto> mcsIrRemanufacturedPlateDtos = new List<McsIrRemanufacturedPlateDto>();
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            // The two dates are collected only so the fatal log message can show which range
            // failed.
            Dictionary<string, object> logDebugInfo = new Dictionary<string, object>();
            logDebugInfo.Add("fromDate", fromDate);
            logDebugInfo.Add("toDate", toDate);
            IDataReader rs = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_GET_MCS_IR_REMANUFACTURED_PLATE_CSVFILE);

                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 2);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FrompaymentDate", fromDate);
                // fromDate is passed unchanged, time of day included, while toDate is cut to its
                // date and moved forward one day to give an exclusive upper bound. For example, a
                // toDate of 15:30 on day D becomes 00:00 on day D+1, so payments later on D are
                // still included. A fromDate of 09:00 on day C leaves out payments made earlier on
                // C.
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "ToPaymentDate", toDate.Date.AddDays(1));
                _daoImpl.AddRange(cStmt, dbParms);
                rs = cStmt.ExecuteReader();
                // Each row becomes a new DTO, in the order of ORDER BY ACCOUNT_NBR DESC. Rows with
                // the same account come back in whatever order the database chooses.
                while (rs.Read())
                {
                    mcsIrRemanufacturedPlateDtos.Add(rsToDto(rs)); 
                }
            }
            catch (DbException sqlExp)
            {
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufacturedPlateDtoForCSVFile()" +
                                             "-Data[" + SerializationUtil.GiveStringOfParas(logDebugInfo) + "]:" +
                                             sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufacturedPlateDtoForCSVFile():" +
                                                              sqlExp.Message, sqlExp);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufacturedPlateDtoForCSVFile()");
            return mcsIrRemanufacturedPlateDtos;
        }

        /// <summary>
        ///         Method that updates a McsIrRemanufacturedPlateDto object.
        ///         <param name="mcsIrRemanufacturedPlateDto">The McsIrRemanufacturedPlateDto value.</param>
        /// </summary>
        public void updateMcsIrRemanufacturedPlatesenttobatchprocessDto(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlatesenttobatchprocessDto()");
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_UPDATE_MCS_IR_REMANUFACTURED_PLATE_After);

                // Ten parameters: six for the SET list and four for the WHERE clause. They are
                // bound by placeholder name, in an order different from the SQL text.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 10);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "ACCOUNT_NBR", mcsIrRemanufacturedPlateDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "BATCH_DATE", mcsIrRemanufacturedPlateDto.BatchDate);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "LAST_UPD_TS", mcsIrRemanufacturedPlateDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "LAST_UPD_USERID", mcsIrRemanufacturedPlateDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "OFFICE_ID", mcsIrRemanufacturedPlateDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SENT_IN_BATCH", mcsIrRemanufacturedPlateDto.SentInBatch);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "STATUS", mcsIrRemanufacturedPlateDto.Status);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UID", mcsIrRemanufacturedPlateDto.Uid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "VEH_ID", mcsIrRemanufacturedPlateDto.VehId);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SEQ_NBR", mcsIrRemanufacturedPlateDto.SeqNbr);
                _daoImpl.AddRange(cStmt, dbParms);
                // The affected-row count is ignored, so a DTO whose key fields match no row
                // updates nothing silently.
                cStmt.ExecuteNonQuery();
            }
            catch (DbException sqlExp)
            {
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlatesenttobatchprocessDto()@" + sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlatesenttobatchprocessDto():" +
                                                              sqlExp.Message, sqlExp);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDto()");
        }

        /// <summary>
        /// The outer query and the subquery both filter on the same five key values with no status
        /// condition. The result is therefore the row or rows carrying the highest UID for that
        /// key, whatever their status. Each named placeholder appears in both parts, and one
        /// parameter per name is bound.
        /// </summary>
        private static String SQL_GET_MCS_IR_REMANUFACTURED_VEH_DATA =
            @"
SELECT *
FROM " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE
WHERE ACCOUNT_NBR = @ACCOUNT_NBR
      AND FL_NBR = @FL_NBR
      AND FL_EXP_CCYY = @FL_EXP_CCYY
      AND SUP_NBR = @SUP_NBR
      AND VEH_ID = @VEH_ID
 AND UID =
(
    SELECT MAX(uid)
    FROM " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE sb
    WHERE sb.ACCOUNT_NBR = @ACCOUNT_NBR
          AND sb.FL_NBR = @FL_NBR
          AND sb.FL_EXP_CCYY = @FL_EXP_CCYY
          AND sb.SUP_NBR = @SUP_NBR
          AND sb.VEH_ID = @VEH_ID
)";

        /// <summary>
        /// FL number, FL expiry year and supplement number are taken as Int16, while account and
        /// vehicle id are Int32. Returns an empty list when the key has no rows.
        /// </summary>
        public List<McsIrRemanufacturedPlateDto> getMcsIrRemanufactureDataBasedOnVeh(Int32 accNo, Int16 flNo, 
            Int16 flExpCcyy, Int16 suppNo, Int32 vehId)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufactureDataBasedOnVeh()");
            Dictionary<string, object> logDebugInfo = new Dictionary<string, object>();
            
            List<McsIrRemanufacturedPlateDto> mcsIrRemanufacturedPlateDtos = new List<McsIrRemanufacturedPlateDto>();
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_GET_MCS_IR_REMANUFACTURED_VEH_DATA);

                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 5);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "ACCOUNT_NBR", accNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_NBR", flNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "VEH_ID", vehId);
                _daoImpl.AddRange(cStmt, dbParms);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    mcsIrRemanufacturedPlateDtos.Add(rsToDto(rs));
                }
            }
            catch (DbException sqlExp)
            {
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufactureDataBasedOnVeh()@" + sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufactureDataBasedOnVeh():" +
                                                         sqlExp.Message, sqlExp);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufactureDataBasedOnVeh()");
            return mcsIrRemanufacturedPlateDtos;
        }

        /// <summary>
        /// Only the subquery is limited to the PENDING and SENT statuses; the outer query has no
        /// status filter and needs UID to equal that maximum. For example, a key with UID 5 pending
        /// and UID 8 in some other status returns row 5. A key with no pending or sent row returns
        /// nothing.
        /// </summary>
        private static String SQL_GET_MCS_IR_REMANUFACTURED_VEH_DATA_FOR_INQUIRY =
           @"
SELECT *
FROM " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE R
WHERE R.ACCOUNT_NBR = @ACCOUNT_NBR
      AND R.FL_NBR = @FL_NBR
      AND R.FL_EXP_CCYY = @FL_EXP_CCYY
      AND R.SUP_NBR = @SUP_NBR
      AND R.VEH_ID = @VEH_ID
 AND UID =
(
    SELECT MAX(uid)
    FROM " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE sb
    WHERE sb.ACCOUNT_NBR = @ACCOUNT_NBR
          AND sb.FL_NBR = @FL_NBR
          AND sb.FL_EXP_CCYY = @FL_EXP_CCYY
          AND sb.SUP_NBR = @SUP_NBR
          AND sb.VEH_ID = @VEH_ID
 AND STATUS in ('" + Constants.RemanufacturalStatusInd.PENDING + 
 "','" + Constants.RemanufacturalStatusInd.SENT + "'))";

        /// <summary>
        /// Runs the same way as getMcsIrRemanufactureDataBasedOnVeh, but against the inquiry query.
        /// Rows whose status is neither pending nor sent therefore cannot be chosen as the latest.
        /// </summary>
        public List<McsIrRemanufacturedPlateDto> getMcsIrRemanufactureDataBasedOnVehForInquiry(Int32 accNo, Int16 flNo,
            Int16 flExpCcyy, Int16 suppNo, Int32 vehId)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufactureDataBasedOnVehForInquiry()");
            Dictionary<string, object> logDebugInfo = new Dictionary<string, object>();

            List<McsIrRemanufacturedPlateDto> mcsIrRemanufacturedPlateDtos = new List<McsIrRemanufacturedPlateDto>();
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_GET_MCS_IR_REMANUFACTURED_VEH_DATA_FOR_INQUIRY);

                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 5);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "ACCOUNT_NBR", accNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_NBR", flNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "VEH_ID", vehId);
                _daoImpl.AddRange(cStmt, dbParms);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    mcsIrRemanufacturedPlateDtos.Add(rsToDto(rs));
                }
            }
            catch (DbException sqlExp)
            {
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufactureDataBasedOnVehForInquiry()@" + sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufactureDataBasedOnVehForInquiry():" +
                                                         sqlExp.Message, sqlExp);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.getMcsIrRemanufactureDataBasedOnVehForInquiry()");
            return mcsIrRemanufacturedPlateDtos;
        }

        /// <summary>
        /// Sets status, the audit columns and office. It needs all five key columns and UID to
        /// match the DTO, so a DTO that differs from the stored row in any of them updates nothing.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_REMANUFACTURED_PLATE_STATUS =
            "Update " + SCHEMA_TRANS + @".MCS_IR_REMANUFACTURED_PLATE
            set 
                STATUS = @STATUS,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID
WHERE ACCOUNT_NBR = @ACCOUNT_NBR
      AND FL_NBR = @FL_NBR
      AND FL_EXP_CCYY = @FL_EXP_CCYY
      AND SUP_NBR = @SUP_NBR
      AND VEH_ID = @VEH_ID
      AND UID = @UID";
        /// <summary>
        ///         Method that updates the status of a McsIrRemanufacturedPlateDto object.
        ///         <param name="mcsIrRemanufacturedPlateDto">The McsIrRemanufacturedPlateDto value.</param>
        /// </summary>
        public void updateMcsIrRemanufacturedPlateDtoStatus(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto)
        {
            logger.debug("Entering McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDtoStatus()");
            IDbConnection dbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(dbConn, McsIrRemanufacturedPlateDaoSql.SQL_UPDATE_MCS_IR_REMANUFACTURED_PLATE_STATUS);
                // Passing null makes setStatement bind all 21 DTO fields by name. The status
                // statement refers to ten of those names: STATUS, LAST_UPD_TS, LAST_UPD_USERID,
                // OFFICE_ID, the five key columns and UID.
                setStatement(null, cStmt, mcsIrRemanufacturedPlateDto);
                // Runs the command that setStatement filled. The affected-row count is not
                // checked.
                cStmt.ExecuteNonQuery();
            }
            catch (DbException sqlExp)
            {
                logger.fatal("Exception in McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDtoStatus()@" + sqlExp.Message);
                throw new DaoException("Exception in McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDtoStatus():" +
                                                              sqlExp.Message, sqlExp);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRemanufacturedPlateDaoSql.updateMcsIrRemanufacturedPlateDtoStatus()");
        }

        /// <summary>
        ///         Method that sets a statement
        ///         <param name="methodName">The method name value.</param>
        ///         <param name="cStmt">The cStmt value.</param>
        ///         <param name="mcsIrRemanufacturedPlateDto">The McsIrRemanufacturedPlateDto value.</param>
        /// </summary>
        private void setStatement(string methodName, IDbCommand cStmt, McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto)
        {
            if (methodName != null)
            {
            }
            else
            {
                // With a null methodName, which is the only value passed in this class, this
                // builds 21 parameters in the same order as updateMcsIrRemanufacturedPlateDto, UID
                // last, and adds them to the given command. The caller must create the command
                // first and then executes it itself.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cStmt, 21);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "ACCOUNT_NBR", mcsIrRemanufacturedPlateDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "BATCH_DATE", mcsIrRemanufacturedPlateDto.BatchDate);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "CREATE_TS", mcsIrRemanufacturedPlateDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "CREATE_USERID", mcsIrRemanufacturedPlateDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_DBA_NAME", mcsIrRemanufacturedPlateDto.FlDbaName);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_EXP_CCYY", mcsIrRemanufacturedPlateDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_EXP_MM", mcsIrRemanufacturedPlateDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "FL_NBR", mcsIrRemanufacturedPlateDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "LAST_UPD_TS", mcsIrRemanufacturedPlateDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "LAST_UPD_USERID", mcsIrRemanufacturedPlateDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "OFFICE_ID", mcsIrRemanufacturedPlateDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "PAYMENT_DATE", mcsIrRemanufacturedPlateDto.PaymentDate);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "PLATE_NBR", mcsIrRemanufacturedPlateDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "REGISTRANT_NAME", mcsIrRemanufacturedPlateDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SENT_IN_BATCH", mcsIrRemanufacturedPlateDto.SentInBatch);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SEQ_NBR", mcsIrRemanufacturedPlateDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "STATUS", mcsIrRemanufacturedPlateDto.Status);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "SUP_NBR", mcsIrRemanufacturedPlateDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UNIT_NBR", mcsIrRemanufacturedPlateDto.UnitNbr);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "VEH_ID", mcsIrRemanufacturedPlateDto.VehId);
                _daoImpl.PopulateIDbDataParameter(dbParms[paramIndex++], "UID", mcsIrRemanufacturedPlateDto.Uid);
                _daoImpl.AddRange(cStmt, dbParms);
            }
        }    
    }
}
