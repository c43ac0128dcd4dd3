/*
 * Maps rows of the coo.MCS_PERMIT_ADDR table to and from McsPermitAddrDto objects using
 * parameterized SQL text held in static strings. Every public method follows one pattern. It opens
 * a connection from the base class, builds a command and fills a parameter array sized to the
 * number of values bound. It then executes the command and releases the reader, command and
 * connection in a finally block. The read methods share rsToDto to turn the current reader row
 * into a DTO. A row is identified by ACCOUNT_NBR and ADDR_UID, and the insert does not generate
 * ADDR_UID, so callers must set it on the DTO first. Database failures are logged with the input
 * values and rethrown wrapped in DaoException.
 */
using System;
using System.Collections.Generic;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Dto.OO;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql {
    /// <summary>
    /// Implements McsPermitAddrDao on top of BasicDaoSql, whose helpers supply the connection,
    /// commands, parameters and typed column reads. The class keeps no per-instance state, only
    /// static statements and a static logger, so an instance carries nothing from one call to the
    /// next.
    /// </summary>
    public class McsPermitAddrDaoSql : BasicDaoSql, McsPermitAddrDao {
        //****************************************
        // Logger.
        //****************************************
        private static AppLogger logger = new AppLogger(typeof(McsPermitAddrDaoSql));
    
        
        //****************************************
        // SQL Statements.
        //****************************************
        private static string SQL_INSERT_MCS_PERMIT_ADDR = @"Insert into coo.MCS_PERMIT_ADDR
            (ACCOUNT_NBR,
             ADDR_EFF_DT,
             ADDR_EXP_DT,
             ADDR_LINE1,
             ADDR_LINE2,
             ADDR_TYPE_IND,
             ADDR_UID,
             CITY,
             CITY_CD,
             CNTY,
             CNTY_CD,
             COUNTRY,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PERMIT_TYPE_IND,
             VALID_ADDRESS_IND,
             ZIP,
             ZIP_DEL_POINT)
            values
            (@ACCOUNT_NBR,
             @ADDR_EFF_DT,
             @ADDR_EXP_DT,
             @ADDR_LINE1,
             @ADDR_LINE2,
             @ADDR_TYPE_IND,
             @ADDR_UID,
             @CITY,
             @CITY_CD,
             @CNTY,
             @CNTY_CD,
             @COUNTRY,
             @JUR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @PERMIT_TYPE_IND,
             @VALID_ADDRESS_IND,
             @ZIP,
             @ZIP_DEL_POINT)";
    
        /// <summary>
        /// Exact lookup on both key columns; the calling method reads at most the first returned
        /// row.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_ADDR = @"Select * from coo.MCS_PERMIT_ADDR
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADDR_UID = @ADDR_UID";
    
        /// <summary>
        /// ACCOUNT_NBR and ADDR_UID appear only in the WHERE clause, so an update cannot move a row
        /// to another account or uid. Each of the 18 other columns is set from the DTO on every
        /// call, so there is no partial update: a partly filled DTO replaces stored values instead
        /// of merging with them.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_ADDR = @"Update coo.MCS_PERMIT_ADDR
            set ADDR_EFF_DT = @ADDR_EFF_DT,
                ADDR_EXP_DT = @ADDR_EXP_DT,
                ADDR_LINE1 = @ADDR_LINE1,
                ADDR_LINE2 = @ADDR_LINE2,
                ADDR_TYPE_IND = @ADDR_TYPE_IND,
                CITY = @CITY,
                CITY_CD = @CITY_CD,
                CNTY = @CNTY,
                CNTY_CD = @CNTY_CD,
                COUNTRY = @COUNTRY,
                JUR = @JUR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                PERMIT_TYPE_IND = @PERMIT_TYPE_IND,
                VALID_ADDRESS_IND = @VALID_ADDRESS_IND,
                ZIP = @ZIP,
                ZIP_DEL_POINT = @ZIP_DEL_POINT
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADDR_UID = @ADDR_UID
";
    
        /// <summary>
        /// Removes the row matching both keys; the calling method ignores the affected-row count,
        /// so zero matches is not an error.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_ADDR = @"Delete from coo.MCS_PERMIT_ADDR
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADDR_UID = @ADDR_UID";
    
        /// <summary>
        /// The name of a stored procedure, not SQL text; getAddressUIDSeqId runs it with
        /// CommandType.StoredProcedure and reads a single scalar back.
        /// </summary>
        private static string PERMIT_ADDR_UID_SEQUENCE = "coo.PERMIT_ADDR_UID_SEQUENCE";

       
        /// <summary>
        /// For one account, a correlated MAX subquery keeps, for each ADDR_TYPE_IND, only the row
        /// with the highest ADDR_UID, and the results are ordered by ADDR_UID. Example: rows (uid
        /// 5, type M), (uid 9, type M) and (uid 7, type L) yield uid 7, then uid 9. Rows whose
        /// ADDR_TYPE_IND is NULL never match, because the equality in the subquery is not true for
        /// NULL, which leaves MAX NULL.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_ADDR_DTOS_BY_ACCOUNT_NBR = @"SELECT * FROM coo.MCS_PERMIT_ADDR A WHERE ADDR_UID = (SELECT MAX(ADDR_UID) FROM coo.MCS_PERMIT_ADDR
          WHERE ACCOUNT_NBR=A.ACCOUNT_NBR and ADDR_TYPE_IND=A.ADDR_TYPE_IND) AND ACCOUNT_NBR=@ACCOUNT_NBR ORDER BY A.ADDR_UID ";

        private static string SQL_GET_ADDRESS_DETAIL = @"     
        SELECT *FROM coo.MCS_PERMIT_ADDR A WHERE A.ACCOUNT_NBR=@ACCOUNT_NBR AND 
           A.ADDR_TYPE_IND=@ADDR_TYPE_IND AND A.ADDR_UID=(SELECT MAX(ADDR_UID) FROM 
      coo.MCS_PERMIT_ADDR WHERE ACCOUNT_NBR=A.ACCOUNT_NBR AND ADDR_TYPE_IND=A.ADDR_TYPE_IND
     AND ADDR_UID<=@ADDR_UID)";


        /// <summary>
        /// Filters on ADDR_UID alone, without the account number, and has no ORDER BY, so if
        /// several accounts share a uid, the database decides which row comes first.
        /// </summary>
        private static string SQL_GET_ADDRESS_BY_UID = @" SELECT * FROM coo.MCS_PERMIT_ADDR A WHERE       
          ADDR_UID=@ADDR_UID";
      
        //**********************************************
        // Methods that implement McsPermitAddrDao.
        //**********************************************
        public void insertMcsPermitAddrDto(McsPermitAddrDto mcsPermitAddrDto) {
            // Inserts one row, binding all 20 columns exactly as the DTO holds them, ADDR_UID and
            // LAST_UPD_TS included; the statement fills in nothing itself.
            logger.debug("Entering McsPermitAddrDaoSql.insertMcsPermitAddrDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_ADDR);
                // The size 20 must equal both the number of placeholders in the statement and the
                // number of PopulateDBParameter calls, because the i++ index walks the array.
                // Adding a column means changing the statement, this count and the calls together.
                DbParameter[] dbParams = CreateDBParameter(cmd, 20);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", mcsPermitAddrDto.AccountNbr);
                PopulateDBParameter(dbParams[i++], "ADDR_EFF_DT", mcsPermitAddrDto.AddrEffDt);
                PopulateDBParameter(dbParams[i++], "ADDR_EXP_DT", mcsPermitAddrDto.AddrExpDt);
                PopulateDBParameter(dbParams[i++], "ADDR_LINE1", mcsPermitAddrDto.AddrLine1);
                PopulateDBParameter(dbParams[i++], "ADDR_LINE2", mcsPermitAddrDto.AddrLine2);
                PopulateDBParameter(dbParams[i++], "ADDR_TYPE_IND", mcsPermitAddrDto.AddrTypeInd);
                PopulateDBParameter(dbParams[i++], "ADDR_UID", mcsPermitAddrDto.AddrUid);
                PopulateDBParameter(dbParams[i++], "CITY", mcsPermitAddrDto.City);
                PopulateDBParameter(dbParams[i++], "CITY_CD", mcsPermitAddrDto.CityCd);
                PopulateDBParameter(dbParams[i++], "CNTY", mcsPermitAddrDto.Cnty);
                PopulateDBParameter(dbParams[i++], "CNTY_CD", mcsPermitAddrDto.CntyCd);
                PopulateDBParameter(dbParams[i++], "COUNTRY", mcsPermitAddrDto.Country);
                PopulateDBParameter(dbParams[i++], "JUR", mcsPermitAddrDto.Jur);
                PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", mcsPermitAddrDto.LastUpdTs);
                PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", mcsPermitAddrDto.LastUpdUserid);
                PopulateDBParameter(dbParams[i++], "OFFICE_ID", mcsPermitAddrDto.OfficeId);
                PopulateDBParameter(dbParams[i++], "PERMIT_TYPE_IND", mcsPermitAddrDto.PermitTypeInd);
                PopulateDBParameter(dbParams[i++], "VALID_ADDRESS_IND", mcsPermitAddrDto.ValidAddressInd);
                PopulateDBParameter(dbParams[i++], "ZIP", mcsPermitAddrDto.Zip);
                PopulateDBParameter(dbParams[i++], "ZIP_DEL_POINT", mcsPermitAddrDto.ZipDelPoint);
                // Parameters are attached to the command only here, after every one of them has
                // been filled.
                cmd.Parameters.AddRange(dbParams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e) {
                // Only DbException is caught, so other exceptions leave without this log entry or
                // wrapping, although the finally block still runs. The DTO is passed to
                // StringUtil.InvokeMethods to build the log text.
                logger.fatal("Exception in McsPermitAddrDaoSql.insertMcsPermitAddrDto()-Data[" + StringUtil.InvokeMethods(mcsPermitAddrDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitAddrDaoSql.insertMcsPermitAddrDto():" + e.Message, e);
            }
            finally {
                // Runs on success and failure alike; the null checks cover a failure that happens
                // before the connection or command exists.
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsPermitAddrDaoSql.insertMcsPermitAddrDto()");
        }
    
        /// <summary>
        /// Returns the row for the account and uid pair, or null when no such row exists.
        /// </summary>
        public McsPermitAddrDto getMcsPermitAddrDto(int accountNbr, int addrUid) {
            logger.debug("Entering McsPermitAddrDaoSql.getMcsPermitAddrDto()");
            // These pairs serve only to describe the inputs in the failure log.
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("addrUid", addrUid);
            McsPermitAddrDto mcsPermitAddrDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_ADDR);
                DbParameter[] dbParams = CreateDBParameter(cmd, 2);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParams[i++], "ADDR_UID", addrUid);
                cmd.Parameters.AddRange(dbParams);
                dr = cmd.ExecuteReader();
                // A single Read: extra rows, if any, are ignored, and an empty result leaves the
                // return value null.
                if (dr.Read()) {
                    mcsPermitAddrDto = rsToDto(dr);
                }
            }
            catch (DbException e) {
                logger.fatal("Exception in McsPermitAddrDaoSql.getMcsPermitAddrDto()-Data[" + StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitAddrDaoSql.getMcsPermitAddrDto():" + e.Message, e);
            }
            finally {
                if (cmd != null) { cmd.Dispose(); }
                if (dr != null) { dr.Close(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsPermitAddrDaoSql.getMcsPermitAddrDto()");
            return mcsPermitAddrDto;
        }
    
        /// <summary>
        /// Overwrites the row identified by the DTO's AccountNbr and AddrUid. No row count is
        /// checked, so a DTO whose keys match nothing completes silently without changing anything.
        /// </summary>
        public void updateMcsPermitAddrDto(McsPermitAddrDto mcsPermitAddrDto) {
            logger.debug("Entering McsPermitAddrDaoSql.updateMcsPermitAddrDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_ADDR);
                DbParameter[] dbParams = CreateDBParameter(cmd, 20);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "ADDR_EFF_DT", mcsPermitAddrDto.AddrEffDt);
                PopulateDBParameter(dbParams[i++], "ADDR_EXP_DT", mcsPermitAddrDto.AddrExpDt);
                PopulateDBParameter(dbParams[i++], "ADDR_LINE1", mcsPermitAddrDto.AddrLine1);
                PopulateDBParameter(dbParams[i++], "ADDR_LINE2", mcsPermitAddrDto.AddrLine2);
                PopulateDBParameter(dbParams[i++], "ADDR_TYPE_IND", mcsPermitAddrDto.AddrTypeInd);
                PopulateDBParameter(dbParams[i++], "CITY", mcsPermitAddrDto.City);
                PopulateDBParameter(dbParams[i++], "CITY_CD", mcsPermitAddrDto.CityCd);
                PopulateDBParameter(dbParams[i++], "CNTY", mcsPermitAddrDto.Cnty);
                PopulateDBParameter(dbParams[i++], "CNTY_CD", mcsPermitAddrDto.CntyCd);
                PopulateDBParameter(dbParams[i++], "COUNTRY", mcsPermitAddrDto.Country);
                PopulateDBParameter(dbParams[i++], "JUR", mcsPermitAddrDto.Jur);
                PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", mcsPermitAddrDto.LastUpdTs);
                PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", mcsPermitAddrDto.LastUpdUserid);
                PopulateDBParameter(dbParams[i++], "OFFICE_ID", mcsPermitAddrDto.OfficeId);
                PopulateDBParameter(dbParams[i++], "PERMIT_TYPE_IND", mcsPermitAddrDto.PermitTypeInd);
                PopulateDBParameter(dbParams[i++], "VALID_ADDRESS_IND", mcsPermitAddrDto.ValidAddressInd);
                PopulateDBParameter(dbParams[i++], "ZIP", mcsPermitAddrDto.Zip);
                PopulateDBParameter(dbParams[i++], "ZIP_DEL_POINT", mcsPermitAddrDto.ZipDelPoint);
                // The key values are bound last, in WHERE-clause order; the 20 names split into 18
                // in SET and 2 in WHERE.
                PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", mcsPermitAddrDto.AccountNbr);
                PopulateDBParameter(dbParams[i++], "ADDR_UID", mcsPermitAddrDto.AddrUid);
                cmd.Parameters.AddRange(dbParams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e) {
                logger.fatal("Exception in McsPermitAddrDaoSql.updateMcsPermitAddrDto()-Data[" + StringUtil.InvokeMethods(mcsPermitAddrDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitAddrDaoSql.updateMcsPermitAddrDto():" + e.Message, e);
            }
            finally {
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsPermitAddrDaoSql.updateMcsPermitAddrDto()");
        }
    
        /// <summary>
        /// Deletes by the key pair; as with update, deleting a row that does not exist succeeds
        /// with no effect.
        /// </summary>
        public void deleteMcsPermitAddrDto(int accountNbr, int addrUid) {
            logger.debug("Entering McsPermitAddrDaoSql.deleteMcsPermitAddrDto()");
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("addrUid", addrUid);
            DbConnection conn = null;
            DbCommand cmd = null;
            try {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_ADDR);
                DbParameter[] dbParams = CreateDBParameter(cmd, 2);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParams[i++], "ADDR_UID", addrUid);
                cmd.Parameters.AddRange(dbParams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e) {
                logger.fatal("Exception in McsPermitAddrDaoSql.deleteMcsPermitAddrDto()-Data[" + StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitAddrDaoSql.deleteMcsPermitAddrDto():" + e.Message, e);
            }
            finally {
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsPermitAddrDaoSql.deleteMcsPermitAddrDto()");        
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name, so the caller must
        /// already have called Read and got true. The SELECT * statements supply all 20 columns
        /// read here, and a null reader yields null instead of an exception.
        /// </summary>
        private McsPermitAddrDto rsToDto(DbDataReader dr) {
            McsPermitAddrDto mcsPermitAddrDto = null;
            if (dr != null) {
                mcsPermitAddrDto = new McsPermitAddrDto();
                mcsPermitAddrDto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                mcsPermitAddrDto.AddrEffDt = getDateTimeValue(dr, "ADDR_EFF_DT");
                mcsPermitAddrDto.AddrExpDt = getDateTimeValue(dr, "ADDR_EXP_DT");
                mcsPermitAddrDto.AddrLine1 = getStringValue(dr, "ADDR_LINE1");
                mcsPermitAddrDto.AddrLine2 = getStringValue(dr, "ADDR_LINE2");
                mcsPermitAddrDto.AddrTypeInd = getStringValue(dr, "ADDR_TYPE_IND");
                mcsPermitAddrDto.AddrUid = getIntValue(dr, "ADDR_UID");
                mcsPermitAddrDto.City = getStringValue(dr, "CITY");
                mcsPermitAddrDto.CityCd = getStringValue(dr, "CITY_CD");
                mcsPermitAddrDto.Cnty = getStringValue(dr, "CNTY");
                mcsPermitAddrDto.CntyCd = getStringValue(dr, "CNTY_CD");
                mcsPermitAddrDto.Country = getStringValue(dr, "COUNTRY");
                mcsPermitAddrDto.Jur = getStringValue(dr, "JUR");
                mcsPermitAddrDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitAddrDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitAddrDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsPermitAddrDto.PermitTypeInd = getStringValue(dr, "PERMIT_TYPE_IND");
                mcsPermitAddrDto.ValidAddressInd = getStringValue(dr, "VALID_ADDRESS_IND");
                mcsPermitAddrDto.Zip = getStringValue(dr, "ZIP");
                mcsPermitAddrDto.ZipDelPoint = getStringValue(dr, "ZIP_DEL_POINT");
            }
            return mcsPermitAddrDto;
        }

        /// <summary>
        /// Runs the stored procedure named in PERMIT_ADDR_UID_SEQUENCE and returns the scalar as an
        /// int. The initial 1 is never returned, because every path either assigns the scalar or
        /// throws. Convert.ToInt32 turns a null scalar, which means no rows, into 0, while a DBNull
        /// value throws and is wrapped. Every Exception is caught here, unlike in the insert, get,
        /// update and delete methods.
        /// </summary>
        public int getAddressUIDSeqId() {
            
            logger.debug("Entering in McsPermitAddrDaoSql.getAddressUIDSeqId()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            int seqno = 1;
            try {
                conn = getDatabaseConnection();
                // The command is created directly on the connection and switched to
                // StoredProcedure, so its text is taken as a procedure name, and no parameters are
                // bound.
                cmd = conn.CreateCommand();
                cmd.CommandText = PERMIT_ADDR_UID_SEQUENCE;
                cmd.CommandType = CommandType.StoredProcedure;
                // ExecuteScalar reads the first column of the first row and ignores everything
                // else.
                seqno = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception ex) {
                logger.fatal("Exception in McsPermitAddrDaoSql.getAddressUIDSeqId():" + ex.Message, ex);
                throw new DaoException("Exception : McsPermitAddrDaoSql.getAddressUIDSeqId():" + ex.Message, ex);
            }
            finally {
                if (dr != null) { dr.Close(); }
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending of McsPermitAddrDaoSql.getAddressUIDSeqId()");
            return seqno;
        }

        /// <summary>
        /// Returns the newest address of each type for the account, as selected by the statement.
        /// The list is empty, not null, when the account has no addresses.
        /// </summary>
        public List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr) {
            logger.debug("Entering McsPermitAddrDaoSql.getMcsPermitAddrDtosByAccountNbr()");
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNbr", accountNbr);
            McsPermitAddrDto mcsPermitAddrDto = null;
            List<McsPermitAddrDto> mcsPermitAddrDtoList = new List<McsPermitAddrDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_ADDR_DTOS_BY_ACCOUNT_NBR);
                DbParameter[] dbParams = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                cmd.Parameters.AddRange(dbParams);
                dr = cmd.ExecuteReader();
                // Every row read becomes its own DTO; the statement already limits the rows to one
                // per address type, so no filtering happens here.
                while (dr.Read()) {
                    mcsPermitAddrDto = rsToDto(dr);
                    mcsPermitAddrDtoList.Add(mcsPermitAddrDto);
                }
            }
            catch (DbException e) {
                logger.fatal("Exception in McsPermitAddrDaoSql.getMcsPermitAddrDtosByAccountNbr()-Data[" + StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitAddrDaoSql.getMcsPermitAddrDtosByAccountNbr():" + e.Message, e);
            }
            finally {
                if (cmd != null) { cmd.Dispose(); }
                if (dr != null) {dr.Close();}
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsPermitAddrDaoSql.getMcsPermitAddrDtosByAccountNbr()");
            return mcsPermitAddrDtoList;
        }

        /// <summary>
        /// Returns the address of the given type that was current as of histUid, or null when no
        /// row of that type has a uid at or below histUid. Every Exception is caught, so any
        /// failure, even one outside the database provider, reaches the caller as DaoException.
        /// </summary>
        public McsPermitAddrDto getAddressDetail(int accountno, int histUid, string addresstype) {
            
                logger.debug("Entering in ODAccountDaoSql.getAddressDetail()");

               McsPermitAddrDto mcsPermitAddrDto = null;
               DbConnection conn = null;
               DbCommand cmd = null;
               DbDataReader dr = null;
               int i = 0;
               Dictionary<string, object> dataMap = new Dictionary<string, object>();
               dataMap.Add("accountno", accountno);
               dataMap.Add("histUid", histUid);
               dataMap.Add("addresstype", addresstype);
            
            try {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_ADDRESS_DETAIL);
                DbParameter[] dbParams = CreateDBParameter(cmd, 3);
                
                 PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", accountno);
                 // histUid is bound to the ADDR_UID placeholder, which the statement uses only as
                 // the upper bound inside the subquery.
                 PopulateDBParameter(dbParams[i++], "ADDR_UID", histUid);
                 PopulateDBParameter(dbParams[i++], "ADDR_TYPE_IND", addresstype);
                
                cmd.Parameters.AddRange(dbParams);
                dr = cmd.ExecuteReader();
                if (dr.Read()) {
                    mcsPermitAddrDto = new McsPermitAddrDto();
                    mcsPermitAddrDto = rsToDto(dr);
                }
            } catch (Exception ex) {
                logger.fatal("Exception in ODAccountDaoSql.getAddressDetail()-Data[" + StringUtil.GiveStringOfParas(dataMap) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getAddressDetail(): " + ex.Message, ex);
            } finally {
                if (dr != null) {
                    dr.Close();
                }
                if (cmd != null) {
                    cmd.Dispose();
                }
                if (conn != null) {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODAccountDaoSql.getAddressDetail()");
            return mcsPermitAddrDto;
        }
        /// <summary>
        /// Looks up an address by uid alone, across all accounts, and returns the first row read,
        /// or null when none matches. Like getAddressDetail, it wraps any Exception in
        /// DaoException.
        /// </summary>
        public McsPermitAddrDto getMcsPermitAddrDtoByUid(int Uid) {
            
                logger.debug("Entering in ODAccountDaoSql.getMcsPermitAddrDtoByUid()");

               McsPermitAddrDto mcsPermitAddrDto = null;
               DbConnection conn = null;
               DbCommand cmd = null;
               DbDataReader dr = null;
               int i = 0;
               Dictionary<string, object> dataMap = new Dictionary<string, object>();
               // Used only to describe the input in the failure log.
               dataMap.Add("Uid", Uid);
            
            try {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_ADDRESS_BY_UID);
                DbParameter[] dbParams = CreateDBParameter(cmd, 1);
                
                 PopulateDBParameter(dbParams[i++], "ADDR_UID", Uid);
                  
                cmd.Parameters.AddRange(dbParams);
                dr = cmd.ExecuteReader();
                if (dr.Read()) {
                    mcsPermitAddrDto = new McsPermitAddrDto();
                    mcsPermitAddrDto = rsToDto(dr);
                }
            } catch (Exception ex) {
                logger.fatal("Exception in ODAccountDaoSql.getMcsPermitAddrDtoByUid()-Data[" + StringUtil.GiveStringOfParas(dataMap) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getMcsPermitAddrDtoByUid(): " + ex.Message, ex);
            } finally {
                if (cmd!= null) {
                    cmd.Dispose();
                }
                if (dr != null) {
                    dr.Close();
                }
                if (conn != null) {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODAccountDaoSql.getMcsPermitAddrDtoByUid()");
            return mcsPermitAddrDto;
        }
    }
}
