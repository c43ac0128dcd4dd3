/*
 * Reads and writes enterprise client records for a motor-carrier registration system through an
 * injected IDao. The IDao supplies every connection, command, parameter and typed column read.
 * Each method follows the same pattern: open a connection, build a command from a SQL string held
 * on the class, bind named parameters, then read rows into EntClientDto objects or execute a
 * non-query. Any failure is logged as fatal and rethrown wrapped with the method name. The finally
 * blocks close the reader and connection and dispose the command on both success and error. Some
 * detail methods also call business-client and address lookups by CAN and attach their results to
 * the returned DTO.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using System.Data;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /// <summary>
        /// Returns one row per CAN, the one with the highest UID1 for that CAN, and keeps it only
        /// if its CLIENT_APP_TYPE is 'F'. The subquery does not filter by type. If CAN 10 has rows
        /// UID1 3 ('F') and UID1 7 ('R'), the subquery picks 7, the outer filter rejects it, and
        /// CAN 10 is absent from the result.
        /// </summary>
        public String SQL_GET_ENT_CLIENT_DETAILS_FOR_REFUND =
             @"SELECT *
              FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT AS C
              WHERE  CLIENT_APP_TYPE = 'F'
                     AND UID1 = (SELECT Max(UID1) AS Expr1
                                 FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT AS MCS_CLIENT_1
                                 WHERE  CAN = C.CAN) 
              ";

        /// <summary>
        /// Joins each client's newest 'R' row in MCS_CLIENT (highest UID1 among that CAN's 'R'
        /// rows) to the newest MCS_BUS_CLIENT row for the same CAN, keeps only status 'A', and
        /// sorts by business name. A CAN with no MCS_BUS_CLIENT row drops out, because the comma
        /// join acts as an inner join.
        /// </summary>
        public String SQL_GET_ENT_CLIENT_DETAILS_FOR_REPORTING_SERVICE =
            @"SELECT *
            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT C,
                   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT B
            WHERE  B.CLIENT_APP_TYPE = 'R'
                   AND B.CLIENT_STATUS = 'A'
                   AND B.UID1 = (SELECT Max(UID1) AS Expr1
                                 FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT MCS_CLIENT_1
                                 WHERE  CAN = B.CAN
                                        AND MCS_CLIENT_1.CLIENT_APP_TYPE = 'R')
                   AND C.CAN = B.CAN
                   AND C.UID1 = (SELECT Max(UID1)
                                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                WHERE  CAN = C.CAN)
            ORDER  BY C.BUS_NAME 
            ";

        public String SQL_GET_ENT_CLIENT_DETAILS_FOR_REPORTING_SERVICE_CAN =
         @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT C," + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT B 
         WHERE B.CLIENT_STATUS = 'A' 
         AND B.UID1 = (SELECT MAX(UID1) AS Expr1 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT MCS_CLIENT_1 
         WHERE CAN = B.CAN ) 
         AND C.CAN=B.CAN AND C.UID1=(SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT 
         WHERE CAN = C.CAN) AND C.CAN= @CAN";

        public String SQL_INSERT_NSF_CHK = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_NSF_CHECK
           (UID1
           ,CUST_UID
           ,ACCOUNT_NBR
           ,CHECK_AMT
           ,CHECK_NBR
           ,CHECK_DT
           ,LAST_UPD_TS
           ,LAST_UPD_USERID
           ,WORKSTATION_ID

           ,OFFICE_ID)
     VALUES
(@UID1
           ,@CUST_UID
           ,@ACCOUNT_NBR
           ,@CHECK_AMT
           ,@CHECK_NBR
           ,@CHECK_DT
           ,@LAST_UPD_TS
           ,@LAST_UPD_USERID
           ,@WORKSTATION_ID
      
           ,@OFFICE_ID)";

        /// <summary>
        /// Stores the IDao that every method here uses for connections, commands, parameters and
        /// typed reads. It also creates a logger tagged with this type and marks the DAO as
        /// initialized.
        /// </summary>
        public EntClientDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(EntClientDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Runs the account-number sequence query and returns the "seq" column of its first row. It
        /// returns 0 when the query yields no row or a NULL value.
        /// </summary>
        public Int32 getAccNoSeq()
        {
            logger.debug("Entering EntClientDaoSql().getAccNoSeq()");
            Int32 accno = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_ACCOUNTNO_SEQ);
                dataReader = dbCmd.ExecuteReader();

                // Only the first row is read; any further rows the query returns are ignored.
                if (dataReader.Read())
                {
                    // A NULL becomes 0, so callers cannot tell a NULL from no row at all. A value
                    // of 1042 is returned as 1042. A value outside the Int32 range makes
                    // Convert.ToInt32 throw, and that exception reaches the catch below and is
                    // wrapped.
                    accno = dataReader["seq"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["seq"]);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql().getAccNoSeq():" + e);
                // The original exception is kept as the inner exception, so callers can still
                // inspect the database error.
                throw new Exception("Exception in EntClientDaoSql().getAccNoSeq():" + e.Message, e);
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
            logger.debug("Exiting EntClientDaoSql().getAccNoSeq()");
            return accno;
        }
        /// <summary>
        /// Works the same way as getAccNoSeq but runs the business-client UID sequence query, reads
        /// "seq" from the first row, and returns 0 for no row or NULL.
        /// </summary>
        public Int32 getBusClientUidSeq()
        {
            logger.debug("Entering EntClientDaoSql().getBusClientUidSeq()");
            Int32 uid = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_BUS_CLIENT_UID_SEQ);
                dataReader = dbCmd.ExecuteReader();

                if (dataReader.Read())
                {
                    uid = dataReader["seq"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["seq"]);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql().getBusClientUidSeq():" + e);
                throw new Exception("Exception in EntClientDaoSql().getBusClientUidSeq():" + e.Message, e);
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
            logger.debug("Exiting EntClientDaoSql().getBusClientUidSeq()");
            return uid;
        }

        /// <summary>
        /// Works the same way as getAccNoSeq but runs the address-client UID sequence query. It
        /// returns 0 when there is no row or the value is NULL.
        /// </summary>
        public Int32 getAddrClientUidSeq()
        {
            logger.debug("Entering EntClientDaoSql().getAddrClientUidSeq()");
            Int32 uid = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_ADDR_CLIENT_UID_SEQ);
                dataReader = dbCmd.ExecuteReader();

                if (dataReader.Read())
                {
                    uid = dataReader["seq"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["seq"]);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql().getAddrClientUidSeq():" + e);
                throw new Exception("Exception in EntClientDaoSql().getAddrClientUidSeq():" + e.Message, e);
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
            logger.debug("Exiting EntClientDaoSql().getAddrClientUidSeq()");
            return uid;
        }


        /**
         * API deletes a change of address notice from the owner address table
         */
        public Boolean deleteOwnerAdd(Int32 addUid)
        {
            // Deletes by the UID1 key passed in addUid, using the owner-address delete query.
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            Boolean success = false;

            logger.debug("Entering in EntClientDaoSql.deleteOwnerAdd()");

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DEL_IF_OWNER_ADDRESS);
                IDbDataParameter UID = dbCmd.CreateParameter();
                // The value is bound to a parameter named "UID1", so the delete statement must use
                // that parameter name.
                _daoImpl.PopulateIDbDataParameter(UID, "UID1", addUid);
                dbCmd.Parameters.Add(UID);

                dbCmd.ExecuteNonQuery();

                // This is set to true whenever ExecuteNonQuery returns, even if no row matched.
                // Because the catch rethrows, the method either returns true or throws.
                success = true;
            }
            catch (Exception e)
            {

                logger.fatal("Exception in  EntClientDaoSql.deleteOwnerAdd()-" + e.Message, e);
                // The exception is wrapped with this method's name and the original is kept as the
                // inner exception.
                throw new Exception("Exception in EntClientDaoSql.deleteOwnerAdd()-" + e.Message, e);

            }
            finally
            {
                // The command is disposed and the connection is closed here.
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();

            }

            logger.debug("Exiting from EntClientDaoSql.deleteOwnerAdd()");
            return success;
        }
        /**
        * search systems for tin duplicate check
        */
        public List<EntClientDto> searchTinEntClientDto(Int32 tin)
        {
            // Returns every client row matching the given TIN, mapped field by field into
            // EntClientDto. The list is empty, never null, when nothing matches.
            logger.debug("Entering of EntClientDaoSql.searchTinEntClientDto() ");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            List<EntClientDto> entClients = new List<EntClientDto>();

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SEARCH_TIN_DUP);
                IDbDataParameter temp = dbCmd.CreateParameter();
                // The TIN is bound as an Int32 under the name "TIN", which the duplicate-search
                // query must use.
                _daoImpl.PopulateIDbDataParameter(temp, "TIN", tin);
                dbCmd.Parameters.Add(temp);
                dataReader = dbCmd.ExecuteReader();

                // Each row gets its own DTO; no de-duplication is done here, so two rows sharing a
                // CAN give two entries.
                while (dataReader.Read())
                {
                    EntClientDto ecDto = new EntClientDto();
                    ecDto.setCan(_daoImpl.getIntValue(dataReader, "CAN"));
                    ecDto.setUid(_daoImpl.getIntValue(dataReader, "UID1"));
                    ecDto.setTinType(_daoImpl.getStringValue(dataReader, "TIN_TYPE"));
                    ecDto.setTin(_daoImpl.getIntValue(dataReader, "TIN"));
                    ecDto.setClientAppType(_daoImpl.getStringValue(dataReader, "CLIENT_APP_TYPE"));
                    ecDto.setClientStatus(_daoImpl.getStringValue(dataReader, "CLIENT_STATUS"));
                    ecDto.setUsdotNo(_daoImpl.getIntValue(dataReader, "DUP_CAN"));
                    ecDto.setClientType(_daoImpl.getStringValue(dataReader, "CLIENT_TYPE"));
                    ecDto.setUsdotNo(_daoImpl.getIntValue(dataReader, "USDOT_NBR"));
                    ecDto.setLastUpdTs(_daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS"));
                    ecDto.setLastUpdUserId(_daoImpl.getStringValue(dataReader, "LAST_UPD_USERID"));
                    ecDto.setComment(_daoImpl.getStringValue(dataReader, "MCS_COMMENT"));
                    ecDto.setIrpLegacyNbr(_daoImpl.getIntValue(dataReader, "LEGACY_IRP_NBR"));
                    ecDto.setRecordRetentionF(_daoImpl.getStringValue(dataReader, "RECORD_RETENTION_F"));
                    ecDto.setRetentionDate(_daoImpl.getDateTimeValue(dataReader, "RETENTION_DT"));
                    ecDto.setNSFFlag(_daoImpl.getStringValue(dataReader, "NSF_F"));
                    ecDto.CredLangPref = _daoImpl.getStringValue(dataReader, "CRED_LANG_PREF");
                    ecDto.OfficeId = _daoImpl.getStringValue(dataReader, "OFFICE_ID");
                    ecDto.OwnerRin = _daoImpl.getIntValue(dataReader, "OWNER_RIN");
                    ecDto.carrierType = _daoImpl.getStringValue(dataReader, "CARRIER_TYPE");
                    ecDto.regType = _daoImpl.getStringValue(dataReader, "REG_TYPE");
                    // Every DTO is added to the list in the order the reader returns the rows.
                    entClients.Add(ecDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  EntClientDaoSql.searchTinEntClientDto()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.searchTinEntClientDto()-" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();

            }
            logger.debug("Exiting from EntClientDaoSql.searchTinEntClientDto() ");
            // Returns the list built above; on failure nothing is returned because the exception
            // is rethrown.
            return entClients;
        }

        /**
         * search systems for GratisCustomerID duplicate check
         */
        public List<EntClientDto> searchGratisCustIDEntClientDto(long GratisCustomerID)
        {
            // Finds clients by their legacy customer ID and maps each row as searchTinEntClientDto
            // does. For each row it also fetches the business client for that CAN and attaches it.
            logger.debug("Entering of EntClientDaoSql.searchGratisCustIDEntClientDto() ");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            List<EntClientDto> entClients = new List<EntClientDto>();
            BusinessClientDto busClt = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SEARCH_GRATISCUSTID_DUP);
                IDbDataParameter temp = dbCmd.CreateParameter();
                // The ID is passed as a long and bound under "LEGACY_CUST_ID"; this is the only
                // search here that takes a 64-bit key.
                _daoImpl.PopulateIDbDataParameter(temp, "LEGACY_CUST_ID", GratisCustomerID);
                dbCmd.Parameters.Add(temp);
                dataReader = dbCmd.ExecuteReader();
                while (dataReader.Read())
                {
                    EntClientDto ecDto = new EntClientDto();
                    ecDto.setCan(_daoImpl.getIntValue(dataReader, "CAN"));
                    ecDto.setUid(_daoImpl.getIntValue(dataReader, "UID1"));
                    ecDto.setTinType(_daoImpl.getStringValue(dataReader, "TIN_TYPE"));
                    ecDto.setTin(_daoImpl.getIntValue(dataReader, "TIN"));
                    ecDto.setClientAppType(_daoImpl.getStringValue(dataReader, "CLIENT_APP_TYPE"));
                    ecDto.setClientStatus(_daoImpl.getStringValue(dataReader, "CLIENT_STATUS"));
                    ecDto.setUsdotNo(_daoImpl.getIntValue(dataReader, "DUP_CAN"));
                    ecDto.setClientType(_daoImpl.getStringValue(dataReader, "CLIENT_TYPE"));
                    ecDto.setUsdotNo(_daoImpl.getIntValue(dataReader, "USDOT_NBR"));
                    ecDto.setLastUpdTs(_daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS"));
                    ecDto.setLastUpdUserId(_daoImpl.getStringValue(dataReader, "LAST_UPD_USERID"));
                    ecDto.setComment(_daoImpl.getStringValue(dataReader, "MCS_COMMENT"));
                    ecDto.setIrpLegacyNbr(_daoImpl.getIntValue(dataReader, "LEGACY_IRP_NBR"));
                    ecDto.setRecordRetentionF(_daoImpl.getStringValue(dataReader, "RECORD_RETENTION_F"));
                    ecDto.setRetentionDate(_daoImpl.getDateTimeValue(dataReader, "RETENTION_DT"));
                    ecDto.setNSFFlag(_daoImpl.getStringValue(dataReader, "NSF_F"));
                    ecDto.CredLangPref = _daoImpl.getStringValue(dataReader, "CRED_LANG_PREF");
                    ecDto.OfficeId = _daoImpl.getStringValue(dataReader, "OFFICE_ID");
                    ecDto.OwnerRin = _daoImpl.getIntValue(dataReader, "OWNER_RIN");
                    ecDto.carrierType = _daoImpl.getStringValue(dataReader, "CARRIER_TYPE");
                    ecDto.regType = _daoImpl.getStringValue(dataReader, "REG_TYPE");
                    // The DTO is added before its business client is attached. Because the list
                    // holds the same reference, the attachment is still visible through the
                    // returned list.
                    entClients.Add(ecDto);

                    // Add the business name to the record
                    busClt = getBusinessClientDtoByCan(ecDto.can);
                    ecDto.setBussClient(busClt);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  EntClientDaoSql.searchGratisCustIDEntClientDto()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.searchGratisCustIDEntClientDto()-" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();

            }
            logger.debug("Exiting from EntClientDaoSql.searchGratisCustIDEntClientDto() ");
            return entClients;
        }

        /**
         * search systems for USDOT duplicate check
         */
        public List<EntClientDto> searchUSDOTEntClientDtos(Int32 usdot)
        {
            // Returns all clients with the given USDOT number. It maps the same columns as the TIN
            // search except the legacy IRP number, and it substitutes defaults for several
            // nullable columns.
            logger.debug("Entering of EntClientDaoSql @ searchUSDOTEntClientDtos()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            List<EntClientDto> entClients = new List<EntClientDto>();

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SEARCH_USDOT_LIST);
                IDbDataParameter temp = dbCmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(temp, "USDOT_NBR", usdot);
                dbCmd.Parameters.Add(temp);
                dataReader = dbCmd.ExecuteReader();
                while (dataReader.Read())
                {
                    EntClientDto ecDto = new EntClientDto();
                    ecDto.setCan(_daoImpl.getIntValue(dataReader, "CAN"));
                    ecDto.setUid(_daoImpl.getIntValue(dataReader, "UID1"));
                    ecDto.setTinType(_daoImpl.getStringValue(dataReader, "TIN_TYPE"));
                    ecDto.setTin(_daoImpl.getIntValue(dataReader, "TIN"));
                    // A NULL CLIENT_APP_TYPE becomes a single space rather than whatever
                    // getStringValue would return. Callers comparing against " " depend on this.
                    ecDto.setClientAppType(dataReader["CLIENT_APP_TYPE"] == DBNull.Value ? " " : _daoImpl.getStringValue(dataReader, "CLIENT_APP_TYPE"));
                    ecDto.setClientStatus(_daoImpl.getStringValue(dataReader, "CLIENT_STATUS"));
                    ecDto.setUsdotNo(_daoImpl.getIntValue(dataReader, "DUP_CAN"));
                    ecDto.setClientType(_daoImpl.getStringValue(dataReader, "CLIENT_TYPE"));
                    ecDto.setUsdotNo(_daoImpl.getIntValue(dataReader, "USDOT_NBR"));
                    ecDto.setLastUpdTs(_daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS"));
                    ecDto.setLastUpdUserId(_daoImpl.getStringValue(dataReader, "LAST_UPD_USERID"));
                    // A NULL comment also becomes a single space.
                    ecDto.setComment(dataReader["MCS_COMMENT"] == DBNull.Value ? " " : _daoImpl.getStringValue(dataReader, "MCS_COMMENT"));
                    // A NULL retention flag becomes an empty string, not a space; other values are
                    // converted with Convert.ToString directly.
                    ecDto.setRecordRetentionF(dataReader["RECORD_RETENTION_F"] == DBNull.Value ? "" : Convert.ToString(dataReader["RECORD_RETENTION_F"]));
                    // A NULL retention date becomes DateTime.MinValue, so callers can test for "no
                    // date" by comparing with that value.
                    ecDto.setRetentionDate(dataReader["RETENTION_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(dataReader, "RETENTION_DT"));
                    ecDto.setNSFFlag(_daoImpl.getStringValue(dataReader, "NSF_F"));
                    ecDto.CredLangPref = _daoImpl.getStringValue(dataReader, "CRED_LANG_PREF");
                    ecDto.OfficeId = _daoImpl.getStringValue(dataReader, "OFFICE_ID");
                    ecDto.OwnerRin = _daoImpl.getIntValue(dataReader, "OWNER_RIN");
                    ecDto.carrierType = _daoImpl.getStringValue(dataReader, "CARRIER_TYPE");
                    ecDto.regType = _daoImpl.getStringValue(dataReader, "REG_TYPE");
                    // Legacy IRP number is not read here, so those DTOs keep whatever default
                    // EntClientDto gives that field.
                    entClients.Add(ecDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  EntClientDaoSql.searchUSDOTEntClientDtos()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.searchUSDOTEntClientDtos()-" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();

            }
            logger.debug("Exiting from EntClientDaoSql.searchUSDOTEntClientDtos() ");
            return entClients;
        }

        /**
          * search systems for USDOT duplicate check
          */
        public EntClientDto searchUSDOTEntClientDao(Int32 usdot)
        {
            // Returns a single client for the USDOT number, using the SEARCH_USDOT query instead
            // of the list query. The null defaults are the same as in searchUSDOTEntClientDtos.
            logger.debug("Entering of EntClientDaoSql @ searchUSDOTEntClientDao()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            EntClientDto ecDto = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SEARCH_USDOT);
                IDbDataParameter temp = dbCmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(temp, "USDOT_NBR", usdot);
                dbCmd.Parameters.Add(temp);
                dataReader = dbCmd.ExecuteReader();
                // Only the first row is mapped. If several clients share the USDOT number, the
                // first one in the query's order wins.
                if (dataReader.Read())
                {
                    ecDto = new EntClientDto();
                    ecDto.setCan(_daoImpl.getIntValue(dataReader, "CAN"));
                    ecDto.setUid(_daoImpl.getIntValue(dataReader, "UID1"));
                    ecDto.setTinType(_daoImpl.getStringValue(dataReader, "TIN_TYPE"));
                    ecDto.setTin(_daoImpl.getIntValue(dataReader, "TIN"));
                    ecDto.setClientAppType(dataReader["CLIENT_APP_TYPE"] == DBNull.Value ? " " : _daoImpl.getStringValue(dataReader, "CLIENT_APP_TYPE"));
                    ecDto.setClientStatus(_daoImpl.getStringValue(dataReader, "CLIENT_STATUS"));
                    ecDto.setUsdotNo(_daoImpl.getIntValue(dataReader, "DUP_CAN"));
                    ecDto.setClientType(_daoImpl.getStringValue(dataReader, "CLIENT_TYPE"));
                    ecDto.setUsdotNo(_daoImpl.getIntValue(dataReader, "USDOT_NBR"));
                    ecDto.setLastUpdTs(_daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS"));
                    ecDto.setLastUpdUserId(_daoImpl.getStringValue(dataReader, "LAST_UPD_USERID"));
                    ecDto.setComment(dataReader["MCS_COMMENT"] == DBNull.Value ? " " : _daoImpl.getStringValue(dataReader, "MCS_COMMENT"));
                    ecDto.setRecordRetentionF(dataReader["RECORD_RETENTION_F"] == DBNull.Value ? "" : Convert.ToString(dataReader["RECORD_RETENTION_F"]));
                    ecDto.setRetentionDate(dataReader["RETENTION_DT"] == DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(dataReader, "RETENTION_DT"));
                    ecDto.setNSFFlag(_daoImpl.getStringValue(dataReader, "NSF_F"));
                    ecDto.CredLangPref = _daoImpl.getStringValue(dataReader, "CRED_LANG_PREF");
                    ecDto.OfficeId = _daoImpl.getStringValue(dataReader, "OFFICE_ID");
                    ecDto.OwnerRin = _daoImpl.getIntValue(dataReader, "OWNER_RIN");
                    ecDto.carrierType = _daoImpl.getStringValue(dataReader, "CARRIER_TYPE");
                    ecDto.regType = _daoImpl.getStringValue(dataReader, "REG_TYPE");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  EntClientDaoSql.searchUSDOTEntClientDao()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.searchUSDOTEntClientDao()-" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();

            }
            logger.debug("Exiting from EntClientDaoSql.searchUSDOTEntClientDao() ");
            // This is null when no row matched; callers must check before use.
            return ecDto;
        }


        /// <summary>
        /// Retrieves the CAN Account Infromation retrieveCANAct
        /// 
        /// </summary>
        /// <param name="CANNbr"></param>
        /// <returns>EntClientDto</returns>
        public EntClientDto getCANAccount(Int32 CANNbr)
        {
            // Loads a client by CAN through rsToEntClientDto and attaches its address list from
            // getAddrByCAN. It returns null when the CAN is not found.
            logger.debug("entering EntClientDaoSql.getCANAccount()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            EntClientDto entClientDto = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ENT_DETAIL);

                IDbDataParameter param1 = dbCmd.CreateParameter();
                // The CAN is bound under "CAN_IN", the name SQL_GET_ENT_DETAIL expects.
                _daoImpl.PopulateIDbDataParameter(param1, "CAN_IN", CANNbr);
                dbCmd.Parameters.Add(param1);

                dataReader = dbCmd.ExecuteReader();
                // Each returned row replaces entClientDto, so if the query yields more than one
                // row the last one is returned. The address lookup runs once per row.
                while (dataReader.Read())
                {
                    entClientDto = rsToEntClientDto(dataReader);
                    // The address lookup runs while this method's reader and connection are still
                    // open.
                    List<EntClientAddressDto> addrClientDto = getAddrByCAN(entClientDto.getCan());
                    entClientDto.setAddress(addrClientDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getCANAccount()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getCANAccount()-" + ex.Message, ex);
            }

            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();

            }

            logger.debug("Exiting from EntClientDaoSql @ getCANAccount()");
            return entClientDto;
        }


        /**
        * search systems for getEntDetalsByCAN
        */
        public EntClientDto getEntDetalsByCAN(int CAN)
        {
            // Loads a client by CAN, then attaches its business client and address list. It
            // returns null, with no extra lookups, when the CAN is not found.
            logger.debug("Entering in EntClientDaoSql.getEntDetalsByCAN()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            EntClientDto entClientDto = null;
            BusinessClientDto busClientDto = null;

            try
            {
                // The inner try reads the client and closes this method's reader, command and
                // connection before the business and address lookups run.
                try
                {
                    dbConn = _daoImpl.getDatabaseConnection();
                    dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ENT_DETAILS_BY_CAN);
                    // The parameter array is created through the IDao with a size of one and added
                    // with AddRange, instead of a single CreateParameter call.
                    IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                    _daoImpl.PopulateIDbDataParameter(param[0], "CAN", CAN);
                    _daoImpl.AddRange(dbCmd, param);
                    dataReader = dbCmd.ExecuteReader();

                    // Only the first matching row is used.
                    if (dataReader.Read())
                    {
                        entClientDto = rsToEntClientDto(dataReader);
                    }
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in EntClientDaoSql.getEntDetalsByCAN()-" + ex.Message, ex);
                    throw new Exception("Exception in EntClientDaoSql.getEntDetalsByCAN()-" + ex.Message, ex);
                }
                finally
                {
                    if (dataReader != null) dataReader.Close();
                    if (dbCmd != null) dbCmd.Dispose();
                    if (dbConn != null) dbConn.Close();
                }

                // The lookups use the CAN from the loaded row, which equals the CAN requested when
                // the query matches on it.
                if (entClientDto != null)
                {
                    busClientDto = getBusinessClientDtoByCan(entClientDto.can);
                    entClientDto.setBussClient(busClientDto);
                    List<EntClientAddressDto> addrClientDto = getAddrByCAN(entClientDto.getCan());
                    entClientDto.setAddress(addrClientDto);
                }
            }
            catch (Exception ex)
            {
                // An exception already wrapped by the inner catch is wrapped again here, so its
                // message carries this method's name twice.
                logger.fatal("Exception in EntClientDaoSql.getEntDetalsByCAN()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getEntDetalsByCAN()-" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting from EntClientDaoSql.getEntDetalsByCAN()");
            return entClientDto;
        }

        /**
      * search systems for getEntDetalsByCANAndLastUpdTs
      */
        public EntClientDto getEntDetalsByCANAndLastUpdTs(int CAN, DateTime LastUpdTs)
        {
            // Like getEntDetalsByCAN, but also matches on the given timestamp. It passes the same
            // LastUpdTs to the business-client and address lookups, so all three reads are
            // filtered by one value.
            logger.debug("Entering in EntClientDaoSql.getEntDetalsByCANAndLastUpdTs()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;
            EntClientDto entClientDto = null;
            BusinessClientDto busClientDto = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ENT_DETAILS_BY_CAN_AND_LAST_UPD_TS);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                _daoImpl.PopulateIDbDataParameter(param[0], "CAN", CAN);
                // The timestamp is bound under "LAST_UPD_TS". An exact DateTime match in the query
                // depends on the stored precision equalling the value passed.
                _daoImpl.PopulateIDbDataParameter(param[1], "LAST_UPD_TS", LastUpdTs);
                _daoImpl.AddRange(dbCmd, param);
                dataReader = dbCmd.ExecuteReader();

                if (dataReader.Read())
                {
                    // Only the first row is mapped; a null result means no row matched both the
                    // CAN and the timestamp.
                    entClientDto = rsToEntClientDto(dataReader);
                }

                if (entClientDto != null)
                {
                    // Unlike getEntDetalsByCAN, these lookups run inside the same try, while this
                    // method's reader and connection are still open.
                    busClientDto = getBusinessClientDtoByCanAndLastUpdTs(entClientDto.can, LastUpdTs);
                    entClientDto.setBussClient(busClientDto);
                    // The address list is the timestamp-filtered version and replaces any
                    // addresses set on the DTO by rsToEntClientDto.
                    List<EntClientAddressDto> addrClientDto = getAddrByCANAndLastUpdTs(entClientDto.getCan(), LastUpdTs);
                    entClientDto.setAddress(addrClientDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntClientDaoSql.getEntDetalsByCANAndLastUpdTs()-" + ex.Message, ex);
                throw new Exception("Exception in EntClientDaoSql.getEntDetalsByCANAndLastUpdTs()-" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                // The reader is closed, the command disposed and the connection closed.
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting from EntClientDaoSql.getEntDetalsByCANAndLastUpdTs()");
            // This is null when no client row matched; otherwise the DTO carries the business
            // client and address list from the two lookups above.
            return entClientDto;
        }

    }
}
