/*
 * Stores and reads rows of the MCS_CVIEW_DRIVER_20 table through a supplied IDao, which opens
 * connections, builds commands and parameters, and converts column values. Each public method
 * opens its own connection, runs one SQL statement from the static strings below, and releases the
 * command, reader and connection in a finally block, so no connection or transaction is shared
 * between calls. Every read passes through rsToDto, which maps the reader's current row into a
 * McsCviewDriver20Dto. An insert with a zero Uid1 takes a new key from getMaxId under a static
 * lock. getT0020DriverDtos pages through the latest row per account and carrier pair, with
 * optional date and XML-generation filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements McsCviewDriver20Dao on top of BasicDao, which supplies the SCHEMA_TRANS prefix
    /// used in every statement and the _daoImpl, logger and _isInitialized fields this class
    /// assigns but does not declare.
    /// </summary>
    public class McsCviewDriver20DaoSql : BasicDao, McsCviewDriver20Dao
    {
        /// <summary>
        /// Does no database work. It only stores the IDao that every later method calls. A null
        /// daoImpl would therefore fail at the first method call, not here.
        /// </summary>
        public McsCviewDriver20DaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsCviewDriver20DaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Lists 29 columns with matching placeholders. insertMcsCviewDriver20Dto creates exactly
        /// 29 parameters, so adding a column means changing the column list, the placeholder list
        /// and that count together. UID1 is written from the DTO, not generated by the database.
        /// </summary>
        private static string SQL_INSERT_MCS_CVIEW_DRIVER_20 = @"Insert into " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20
            (ADDR_TYPE_MAIL_CD,
             ADDR_TYPE_PHY_CD,
             CREATE_TS,
             IRP_ACCOUNT_NUMBER,
             IRP_ACCOUNT_TYPE,
             IRP_BASE_STATE,
             IRP_CARRIER_ID_NUMBER,
             IRP_STATUS_CODE,
             IRP_STATUS_DATE,
             IRP_UPDATE_DATE,
             LEGAL_NAME,
             MAIL_CITY,
             MAIL_COUNTRY,
             MAIL_COUNTY,
             MAIL_STATE,
             MAIL_STREET_LINE_1,
             MAIL_STREET_LINE_2,
             MAIL_ZIP_CODE,
             PHY_CITY,
             PHY_COUNTRY,
             PHY_COUNTY,
             PHY_STATE,
             PHY_STREET_LINE_1,
             PHY_STREET_LINE_2,
             PHY_ZIP_CODE,
             UID1,
             DBA_NAME,
             XML_GEN_TS,
             IDR_XML_GEN_TS)
            values
            (@ADDR_TYPE_MAIL_CD,
             @ADDR_TYPE_PHY_CD,
             @CREATE_TS,
             @IRP_ACCOUNT_NUMBER,
             @IRP_ACCOUNT_TYPE,
             @IRP_BASE_STATE,
             @IRP_CARRIER_ID_NUMBER,
             @IRP_STATUS_CODE,
             @IRP_STATUS_DATE,
             @IRP_UPDATE_DATE,
             @LEGAL_NAME,
             @MAIL_CITY,
             @MAIL_COUNTRY,
             @MAIL_COUNTY,
             @MAIL_STATE,
             @MAIL_STREET_LINE_1,
             @MAIL_STREET_LINE_2,
             @MAIL_ZIP_CODE,
             @PHY_CITY,
             @PHY_COUNTRY,
             @PHY_COUNTY,
             @PHY_STATE,
             @PHY_STREET_LINE_1,
             @PHY_STREET_LINE_2,
             @PHY_ZIP_CODE,
             @UID1,
             @DBA_NAME,
             @XML_GEN_TS,
             @IDR_XML_GEN_TS)";

        /// <summary>
        /// Looks up a row by key. getMcsCviewDriver20Dto maps only the first row returned, so any
        /// further rows with the same UID1 would be ignored.
        /// </summary>
        private static string SQL_GET_MCS_CVIEW_DRIVER_20 = @"Select * from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20
            where UID1 = @UID1";

        /// <summary>
        /// Overwrites every non-key column, including CREATE_TS, XML_GEN_TS and IDR_XML_GEN_TS,
        /// with the DTO's values. A caller must therefore pass a fully loaded DTO, or those columns
        /// take whatever the DTO holds. The 28 SET values plus UID1 in the WHERE clause make up the
        /// 29 parameters.
        /// </summary>
        private static string SQL_UPDATE_MCS_CVIEW_DRIVER_20 = @"Update " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20
            set ADDR_TYPE_MAIL_CD = @ADDR_TYPE_MAIL_CD,
                ADDR_TYPE_PHY_CD = @ADDR_TYPE_PHY_CD,
                CREATE_TS = @CREATE_TS,
                IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER,
                IRP_ACCOUNT_TYPE = @IRP_ACCOUNT_TYPE,
                IRP_BASE_STATE = @IRP_BASE_STATE,
                IRP_CARRIER_ID_NUMBER = @IRP_CARRIER_ID_NUMBER,
                IRP_STATUS_CODE = @IRP_STATUS_CODE,
                IRP_STATUS_DATE = @IRP_STATUS_DATE,
                IRP_UPDATE_DATE = @IRP_UPDATE_DATE,
                LEGAL_NAME = @LEGAL_NAME,
                MAIL_CITY = @MAIL_CITY,
                MAIL_COUNTRY = @MAIL_COUNTRY,
                MAIL_COUNTY = @MAIL_COUNTY,
                MAIL_STATE = @MAIL_STATE,
                MAIL_STREET_LINE_1 = @MAIL_STREET_LINE_1,
                MAIL_STREET_LINE_2 = @MAIL_STREET_LINE_2,
                MAIL_ZIP_CODE = @MAIL_ZIP_CODE,
                PHY_CITY = @PHY_CITY,
                PHY_COUNTRY = @PHY_COUNTRY,
                PHY_COUNTY = @PHY_COUNTY,
                PHY_STATE = @PHY_STATE,
                PHY_STREET_LINE_1 = @PHY_STREET_LINE_1,
                PHY_STREET_LINE_2 = @PHY_STREET_LINE_2,
                PHY_ZIP_CODE = @PHY_ZIP_CODE,
                DBA_NAME =@DBA_NAME,
                XML_GEN_TS = @XML_GEN_TS,
                IDR_XML_GEN_TS = @IDR_XML_GEN_TS
            where UID1 = @UID1
";

        /// <summary>
        /// Removes the single row with the given key. It is used by deleteMcsCviewDriver20Dto.
        /// </summary>
        private static string SQL_DELETE_MCS_CVIEW_DRIVER_20 = @"Delete from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20
            where UID1 = @UID1";

        /// <summary>
        /// Empties the whole table with TRUNCATE rather than a row-by-row DELETE, and takes no
        /// parameters.
        /// </summary>
        private static string DELETE_FROM_MCS_CVIEW_DRIVER_20 = @"TRUNCATE TABLE " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20";

        /// <summary>
        /// The correlated subquery picks, for the given account and carrier numbers, the row with
        /// the largest UID1 for that pair. Example: rows with UID1 5 and 9, both for account 100
        /// and carrier 200, yield only the UID1 9 row.
        /// </summary>
        private static string SQL_GET_MCS_CVIEW_DRIVER_20_ACNO_USDOT = @"SELECT *
                                    FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20 T20
                                    WHERE  UID1 = (SELECT Max(UID1)
                                                   FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20
                                                   WHERE  T20.IRP_ACCOUNT_NUMBER = IRP_ACCOUNT_NUMBER
                                                          AND T20.IRP_CARRIER_ID_NUMBER = IRP_CARRIER_ID_NUMBER)
                                           AND T20.IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER
                                           AND T20.IRP_CARRIER_ID_NUMBER = @IRP_CARRIER_ID_NUMBER ";

        private static string SQL_T0020_XML = @"SELECT RESULT.*
                    FROM   (SELECT Row_number()  OVER (ORDER BY T20.IRP_ACCOUNT_NUMBER ASC) ROW_NUM,
                                   T20.*
                            FROM   (SELECT *
                                FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20 T20
                                WHERE  UID1 = (SELECT Max(UID1)
                                               FROM  " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20
                                               WHERE  T20.IRP_ACCOUNT_NUMBER = IRP_ACCOUNT_NUMBER
                                                      AND T20.IRP_CARRIER_ID_NUMBER = IRP_CARRIER_ID_NUMBER {0}) )T20)RESULT
                    WHERE  RESULT.ROW_NUM BETWEEN @LOWERLIMIT AND @UPPERLIMIT ";

        /// <summary>
        /// Reads the largest key currently stored. getMaxId adds one to it to form a new key.
        /// </summary>
        private static string GET_MAX_ID = @"SELECT MAX(UID1) AS MAX_ID FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_20";

        /// <summary>
        /// Static, so it is shared by every instance in the process. Inserts that need a generated
        /// key therefore read the maximum and write their row one at a time.
        /// </summary>
        private static readonly object uidAssignLock = new object();

        /// <summary>
        /// Inserts one row built from the DTO, first assigning a key when Uid1 is zero. A
        /// DbException is logged together with the DTO's data and rethrown as DaoException. Other
        /// exception types pass through unwrapped, although the finally block still releases
        /// resources and the lock.
        /// </summary>
        public void insertMcsCviewDriver20Dto(McsCviewDriver20Dto mcsCviewDriver20Dto)
        {
            logger.debug("Entering McsCviewDriver20DaoSql.insertMcsCviewDriver20Dto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            bool uidLockTaken = false;
            try
            {
                // A zero Uid1 means no key has been assigned yet. The lock is taken before reading
                // the maximum and held until the finally block, after ExecuteNonQuery, so a second
                // insert cannot read the same maximum and reuse the key. Example: with a stored
                // maximum of 41 this row gets 42, and a waiting insert then sees 42 and gets 43.
                if (mcsCviewDriver20Dto.Uid1 == 0)
                {
                    // The ref flag records whether the lock was actually acquired, so the finally
                    // block releases it only in that case, including when getMaxId throws.
                    Monitor.Enter(uidAssignLock, ref uidLockTaken);
                    mcsCviewDriver20Dto.Uid1 = getMaxId();
                }
                // The connection is opened only after key assignment, so getMaxId uses its own
                // separate connection.
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_CVIEW_DRIVER_20);

                // The IDao allocates 29 parameter objects. Each PopulateIDbDataParameter call
                // below fills the next slot through the post-incremented index, so the number of
                // calls must equal this count.
                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 29);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "ADDR_TYPE_MAIL_CD", mcsCviewDriver20Dto.AddrTypeMailCd);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "ADDR_TYPE_PHY_CD", mcsCviewDriver20Dto.AddrTypePhyCd);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "CREATE_TS", mcsCviewDriver20Dto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_ACCOUNT_NUMBER", mcsCviewDriver20Dto.IrpAccountNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_ACCOUNT_TYPE", mcsCviewDriver20Dto.IrpAccountType);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_BASE_STATE", mcsCviewDriver20Dto.IrpBaseState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_CARRIER_ID_NUMBER", mcsCviewDriver20Dto.IrpCarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_STATUS_CODE", mcsCviewDriver20Dto.IrpStatusCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_STATUS_DATE", mcsCviewDriver20Dto.IrpStatusDate);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_UPDATE_DATE", mcsCviewDriver20Dto.IrpUpdateDate);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "LEGAL_NAME", mcsCviewDriver20Dto.LegalName);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_CITY", mcsCviewDriver20Dto.MailCity);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_COUNTRY", mcsCviewDriver20Dto.MailCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_COUNTY", mcsCviewDriver20Dto.MailCounty);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STATE", mcsCviewDriver20Dto.MailState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STREET_LINE_1", mcsCviewDriver20Dto.MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STREET_LINE_2", mcsCviewDriver20Dto.MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_ZIP_CODE", mcsCviewDriver20Dto.MailZipCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_CITY", mcsCviewDriver20Dto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_COUNTRY", mcsCviewDriver20Dto.PhyCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_COUNTY", mcsCviewDriver20Dto.PhyCounty);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STATE", mcsCviewDriver20Dto.PhyState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STREET_LINE_1", mcsCviewDriver20Dto.PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STREET_LINE_2", mcsCviewDriver20Dto.PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_ZIP_CODE", mcsCviewDriver20Dto.PhyZipCode);
                // Filled after the possible assignment above, so a generated key is the one
                // written to the database and is also left on the caller's DTO.
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UID1", mcsCviewDriver20Dto.Uid1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "DBA_NAME", mcsCviewDriver20Dto.DBAName);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "XML_GEN_TS", mcsCviewDriver20Dto.XmlGenTs);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IDR_XML_GEN_TS", mcsCviewDriver20Dto.IDRXmlGenTs);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                // The affected-row count is not checked; the insert counts as done unless an
                // exception is thrown.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException dbException)
            {
                // Serializes the whole DTO into the log message so the failing values can be seen.
                logger.fatal("Exception in McsCviewDriver20DaoSql.insertMcsCviewDriver20Dto()-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver20Dto) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver20DaoSql.insertMcsCviewDriver20Dto():" + dbException.Message, dbException);
            }
            finally
            {
                // The command is disposed before the connection is closed, and both checks allow
                // for failure before either was created.
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                // Released last, after the connection is closed, so the new key stays reserved
                // until the insert has fully finished.
                if (uidLockTaken)
                {
                    Monitor.Exit(uidAssignLock);
                }
            }
            logger.debug("Exiting McsCviewDriver20DaoSql.insertMcsCviewDriver20Dto()");
        }

        /// <summary>
        /// Returns the row with the given key, or null when no row matches.
        /// </summary>
        public McsCviewDriver20Dto getMcsCviewDriver20Dto(int uid1)
        {
            logger.debug("Entering McsCviewDriver20DaoSql.getMcsCviewDriver20Dto()");
            // This dictionary is used only to describe the input in the failure log.
            var dbInputParameter = new Dictionary<string, object> { { "uid1", uid1 } };

            McsCviewDriver20Dto mcsCviewDriver20Dto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_CVIEW_DRIVER_20);

                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UID1", uid1);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                dbReader = dbCmd.ExecuteReader();
                // Only the first row is mapped. rsToDto is called only while the reader is
                // positioned on that row.
                if (dbReader.Read())
                {
                    mcsCviewDriver20Dto = rsToDto(dbReader);
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                // The log records the input key rather than a DTO, since none was built.
                logger.fatal("Exception in McsCviewDriver20DaoSql.getMcsCviewDriver20Dto()-Data[" + SerializationUtil.GiveStringOfParas(dbInputParameter) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver20DaoSql.getMcsCviewDriver20Dto():" + dbException.Message, dbException);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                // The reader is closed in the finally block whether or not a row was found, and
                // before the connection is closed.
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsCviewDriver20DaoSql.getMcsCviewDriver20Dto()");
            return mcsCviewDriver20Dto;
        }

        /// <summary>
        /// Rewrites the row whose UID1 equals the DTO's Uid1. Unlike insert, no key is generated
        /// here, so a zero Uid1 matches only a row actually stored with key 0.
        /// </summary>
        public void updateMcsCviewDriver20Dto(McsCviewDriver20Dto mcsCviewDriver20Dto)
        {
            logger.debug("Entering McsCviewDriver20DaoSql.updateMcsCviewDriver20Dto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_CVIEW_DRIVER_20);

                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 29);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "ADDR_TYPE_MAIL_CD", mcsCviewDriver20Dto.AddrTypeMailCd);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "ADDR_TYPE_PHY_CD", mcsCviewDriver20Dto.AddrTypePhyCd);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "CREATE_TS", mcsCviewDriver20Dto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_ACCOUNT_NUMBER", mcsCviewDriver20Dto.IrpAccountNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_ACCOUNT_TYPE", mcsCviewDriver20Dto.IrpAccountType);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_BASE_STATE", mcsCviewDriver20Dto.IrpBaseState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_CARRIER_ID_NUMBER", mcsCviewDriver20Dto.IrpCarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_STATUS_CODE", mcsCviewDriver20Dto.IrpStatusCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_STATUS_DATE", mcsCviewDriver20Dto.IrpStatusDate);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_UPDATE_DATE", mcsCviewDriver20Dto.IrpUpdateDate);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "LEGAL_NAME", mcsCviewDriver20Dto.LegalName);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_CITY", mcsCviewDriver20Dto.MailCity);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_COUNTRY", mcsCviewDriver20Dto.MailCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_COUNTY", mcsCviewDriver20Dto.MailCounty);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STATE", mcsCviewDriver20Dto.MailState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STREET_LINE_1", mcsCviewDriver20Dto.MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STREET_LINE_2", mcsCviewDriver20Dto.MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_ZIP_CODE", mcsCviewDriver20Dto.MailZipCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_CITY", mcsCviewDriver20Dto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_COUNTRY", mcsCviewDriver20Dto.PhyCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_COUNTY", mcsCviewDriver20Dto.PhyCounty);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STATE", mcsCviewDriver20Dto.PhyState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STREET_LINE_1", mcsCviewDriver20Dto.PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STREET_LINE_2", mcsCviewDriver20Dto.PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_ZIP_CODE", mcsCviewDriver20Dto.PhyZipCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "DBA_NAME", mcsCviewDriver20Dto.DBAName);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "XML_GEN_TS", mcsCviewDriver20Dto.XmlGenTs);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UID1", mcsCviewDriver20Dto.Uid1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IDR_XML_GEN_TS", mcsCviewDriver20Dto.IDRXmlGenTs);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                // ExecuteNonQuery does not throw when no row matches, and its count is discarded,
                // so an unknown key changes nothing and raises no error.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException dbException)
            {
                // The full DTO is logged, as in insert, before the exception is wrapped in
                // DaoException.
                logger.fatal("Exception in McsCviewDriver20DaoSql.updateMcsCviewDriver20Dto()-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver20Dto) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver20DaoSql.updateMcsCviewDriver20Dto():" + dbException.Message, dbException);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsCviewDriver20DaoSql.updateMcsCviewDriver20Dto()");
        }

        /// <summary>
        /// Removes the row with the given key. A key with no row is a silent no-op, because the
        /// affected count is ignored.
        /// </summary>
        public void deleteMcsCviewDriver20Dto(int uid1)
        {
            logger.debug("Entering McsCviewDriver20DaoSql.deleteMcsCviewDriver20Dto()");
            var dbInputParameter = new Dictionary<string, object> { { "uid1", uid1 } };

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_CVIEW_DRIVER_20);

                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UID1", uid1);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                // One named parameter, UID1, feeds the WHERE clause of
                // SQL_DELETE_MCS_CVIEW_DRIVER_20.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException dbException)
            {
                // Logs the key through the dictionary built at the start, then wraps the failure
                // in DaoException.
                logger.fatal("Exception in McsCviewDriver20DaoSql.deleteMcsCviewDriver20Dto()-Data[" + SerializationUtil.GiveStringOfParas(dbInputParameter) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver20DaoSql.deleteMcsCviewDriver20Dto():" + dbException.Message, dbException);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsCviewDriver20DaoSql.deleteMcsCviewDriver20Dto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO, column by column, through the IDao's
        /// typed getters; a null reader yields null. The SELECT * queries of this class supply
        /// every column read here, and the paging query's extra ROW_NUM column is simply not read.
        /// Columns appear in a different order from the SQL, which is harmless because they are
        /// read by name.
        /// </summary>
        private McsCviewDriver20Dto rsToDto(IDataReader dr)
        {
            logger.debug("entering McsCviewDriver20DaoSql.rsToDto()");

            McsCviewDriver20Dto mcsCviewDriver20Dto = null;
            if (dr != null)
            {
                mcsCviewDriver20Dto = new McsCviewDriver20Dto();
                mcsCviewDriver20Dto.AddrTypeMailCd = _daoImpl.getStringValue(dr, "ADDR_TYPE_MAIL_CD");
                mcsCviewDriver20Dto.AddrTypePhyCd = _daoImpl.getStringValue(dr, "ADDR_TYPE_PHY_CD");
                mcsCviewDriver20Dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                // Account and carrier numbers are read as ints, matching the int arguments of
                // getT0020DriverDtosByAccUsdot.
                mcsCviewDriver20Dto.IrpAccountNumber = _daoImpl.getIntValue(dr, "IRP_ACCOUNT_NUMBER");
                mcsCviewDriver20Dto.IrpAccountType = _daoImpl.getStringValue(dr, "IRP_ACCOUNT_TYPE");
                mcsCviewDriver20Dto.IrpBaseState = _daoImpl.getStringValue(dr, "IRP_BASE_STATE");
                mcsCviewDriver20Dto.IrpCarrierIdNumber = _daoImpl.getIntValue(dr, "IRP_CARRIER_ID_NUMBER");
                mcsCviewDriver20Dto.IrpStatusCode = _daoImpl.getStringValue(dr, "IRP_STATUS_CODE");
                mcsCviewDriver20Dto.IrpStatusDate = _daoImpl.getDateTimeValue(dr, "IRP_STATUS_DATE");
                mcsCviewDriver20Dto.IrpUpdateDate = _daoImpl.getDateTimeValue(dr, "IRP_UPDATE_DATE");
                mcsCviewDriver20Dto.LegalName = _daoImpl.getStringValue(dr, "LEGAL_NAME");
                mcsCviewDriver20Dto.MailCity = _daoImpl.getStringValue(dr, "MAIL_CITY");
                mcsCviewDriver20Dto.MailCountry = _daoImpl.getStringValue(dr, "MAIL_COUNTRY");
                mcsCviewDriver20Dto.MailCounty = _daoImpl.getStringValue(dr, "MAIL_COUNTY");
                mcsCviewDriver20Dto.MailState = _daoImpl.getStringValue(dr, "MAIL_STATE");
                mcsCviewDriver20Dto.MailStreetLine1 = _daoImpl.getStringValue(dr, "MAIL_STREET_LINE_1");
                mcsCviewDriver20Dto.MailStreetLine2 = _daoImpl.getStringValue(dr, "MAIL_STREET_LINE_2");
                mcsCviewDriver20Dto.MailZipCode = _daoImpl.getStringValue(dr, "MAIL_ZIP_CODE");
                mcsCviewDriver20Dto.PhyCity = _daoImpl.getStringValue(dr, "PHY_CITY");
                mcsCviewDriver20Dto.PhyCountry = _daoImpl.getStringValue(dr, "PHY_COUNTRY");
                mcsCviewDriver20Dto.PhyCounty = _daoImpl.getStringValue(dr, "PHY_COUNTY");
                mcsCviewDriver20Dto.PhyState = _daoImpl.getStringValue(dr, "PHY_STATE");
                mcsCviewDriver20Dto.PhyStreetLine1 = _daoImpl.getStringValue(dr, "PHY_STREET_LINE_1");
                mcsCviewDriver20Dto.PhyStreetLine2 = _daoImpl.getStringValue(dr, "PHY_STREET_LINE_2");
                mcsCviewDriver20Dto.PhyZipCode = _daoImpl.getStringValue(dr, "PHY_ZIP_CODE");
                // The key is read back, so a DTO from this mapper can be passed straight to
                // updateMcsCviewDriver20Dto or deleteMcsCviewDriver20Dto.
                mcsCviewDriver20Dto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mcsCviewDriver20Dto.XmlGenTs = _daoImpl.getDateTimeValue(dr, "XML_GEN_TS");
                mcsCviewDriver20Dto.IDRXmlGenTs = _daoImpl.getDateTimeValue(dr, "IDR_XML_GEN_TS");
                mcsCviewDriver20Dto.DBAName = _daoImpl.getStringValue(dr, "DBA_NAME");
            }
            logger.debug("Exiting McsCviewDriver20DaoSql.rsToDto()");
            return mcsCviewDriver20Dto;
        }

        /// <summary>
        /// Empties the table and returns whatever ExecuteNonQuery reports for the TRUNCATE
        /// statement. Unlike most methods here, it catches every exception type and logs the
        /// exception object before rethrowing it as DaoException.
        /// </summary>
        public int truncateMcsCviewDriver20()
        {
            logger.debug("McsCviewDriver20DaoSql.truncateMcsCviewDriver20()");
            IDbConnection databseConnection = null;
            IDbCommand idbCommand = null;
            int numberOfAccounts = 0;
            try
            {

                databseConnection = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(databseConnection, DELETE_FROM_MCS_CVIEW_DRIVER_20);
                // No parameters are added, because the statement has no placeholders.
                numberOfAccounts = idbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  McsCviewDriver20DaoSql.truncateMcsCviewDriver20() - Exception : " + ex.Message, ex);
                throw new DaoException("McsCviewDriver20DaoSql.truncateMcsCviewDriver20() : " + ex.Message, ex);
            }
            finally
            {
                // Runs before cleanup on both success and failure. On success the exit message
                // after the finally block is logged as well.
                logger.debug("exiting McsCviewDriver20DaoSql.truncateMcsCviewDriver20() ");
                if (idbCommand != null)
                {
                    idbCommand.Dispose();
                }
                if (databseConnection != null)
                {
                    databseConnection.Close();
                }
            }
            logger.debug("Exiting McsCviewDriver20DaoSql.truncateMcsCviewDriver20()");
            return numberOfAccounts;
        }

        /// <summary>
        /// Returns the latest row, the one with the highest UID1, for the given account and carrier
        /// numbers, or null when the pair has no rows.
        /// </summary>
        public McsCviewDriver20Dto getT0020DriverDtosByAccUsdot(int accountNbr, int usdotNbr)
        {
            logger.debug("Entering McsCviewDriver20DaoSql.getT0020DriverDtosByAccUsdot()");
            var dbInputParameter = new Dictionary<string, object>
                                       {
                                           { "accountNbr", accountNbr },
                                           { "usdotNbr", usdotNbr }
                                       };

            McsCviewDriver20Dto mcsCviewDriver20Dto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_CVIEW_DRIVER_20_ACNO_USDOT);
                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int parameterIndex = 0;
                // The names match the placeholders of SQL_GET_MCS_CVIEW_DRIVER_20_ACNO_USDOT,
                // whose outer WHERE compares these values against the candidate row.
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_ACCOUNT_NUMBER", accountNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IRP_CARRIER_ID_NUMBER", usdotNbr);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                dbReader = dbCmd.ExecuteReader();
                // The query yields at most one row per call, because only the maximum UID1 for the
                // pair can match; only that row is mapped.
                if (dbReader.Read())
                {
                    mcsCviewDriver20Dto = rsToDto(dbReader);
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                // Both input numbers are logged on failure before the exception is wrapped in
                // DaoException.
                logger.fatal("Exception in McsCviewDriver20DaoSql.getT0020DriverDtosByAccUsdot()-Data[" + SerializationUtil.GiveStringOfParas(dbInputParameter) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver20DaoSql.getT0020DriverDtosByAccUsdot():" + dbException.Message, dbException);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsCviewDriver20DaoSql.getT0020DriverDtosByAccUsdot()");
            return mcsCviewDriver20Dto;

        }

        /// <summary>
        /// Returns one page of latest-per-pair rows. A date range applies only when both dates are
        /// set. When currentTransaction equals Constants.CviewOperationCodes.ALL, it keeps only
        /// rows whose XML_GEN_TS is empty or null, or whose IDR_XML_GEN_TS is when isForIDR is
        /// true.
        /// </summary>
        public List<McsCviewDriver20Dto> getT0020DriverDtos(DateTime fromDate, DateTime toDate, int startIndex, int endIndex,
            bool onlyDeletedAccounts, string currentTransaction, bool isForIDR)
        {
            logger.debug("Entering McsCviewDriver20DaoSql.getT0020DriverDtos()");
            // Only the two dates are logged on failure; the paging and filter arguments are left
            // out.
            var dbInputParameter = new Dictionary<string, object>
                                       {
                                           { "fromDate", fromDate },
                                           { "toDate", toDate }
                                       };
            // The SQL is built per call from the template, so the static string itself is never
            // changed.
            string condition = SQL_T0020_XML;
            string condition2 = string.Empty;
            // If either date is DateTime.MinValue the range is dropped entirely. The range is
            // half-open, from fromDate inclusive to toDate exclusive. Example: midnight of one day
            // to midnight of the next keeps exactly that day's rows.
            if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
            {

                // T20 refers to the outer row here, because the table inside MAX has no alias. An
                // out-of-range candidate therefore leaves MAX with no rows, UID1 = NULL never
                // holds, and the candidate is dropped.
                condition2 += " AND T20.CREATE_TS >= @FROM_DATE AND T20.CREATE_TS< @TO_DATE";
            }
            // The unqualified column resolves to the table inside MAX, so the latest row is chosen
            // among rows not yet marked as generated. The two ALL branches exclude each other
            // through isForIDR, so at most one XML filter is added.
            if (currentTransaction == Constants.CviewOperationCodes.ALL && !isForIDR)
            {
                condition2 += " AND (XML_GEN_TS ='' OR XML_GEN_TS IS NULL)";
            }
            if (currentTransaction == Constants.CviewOperationCodes.ALL && isForIDR)
            {
                condition2 += " AND (IDR_XML_GEN_TS ='' OR IDR_XML_GEN_TS IS NULL)";
            }
            // Inserts the accumulated filter text, possibly empty, at {0}. Only the fixed strings
            // above are formatted in; the dates and limits travel as parameters.
            condition = string.Format(condition, condition2);

            List<McsCviewDriver20Dto> mcsCviewDriver20Dtos = new List<McsCviewDriver20Dto>();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, condition);
                // This count must agree with the branch below: 4 when both date parameters are
                // added, otherwise just the two paging limits. Example: startIndex 1 and endIndex
                // 50 with no dates create 2 parameters and return at most rows 1 through 50.
                var numberOfParams = fromDate != DateTime.MinValue && toDate != DateTime.MinValue ? 4 : 2;
                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, numberOfParams);
                int parameterIndex = 0;
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    // These fill the @FROM_DATE and @TO_DATE placeholders, which exist in the SQL
                    // only when the same date test added them above.
                    _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "FROM_DATE", fromDate);
                    _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "TO_DATE", toDate);
                }
                // Both limits are inclusive, since they feed the BETWEEN clause. startIndex 51
                // with endIndex 100 therefore returns the second page of 50.
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "LOWERLIMIT", startIndex);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UPPERLIMIT", endIndex);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                dbReader = dbCmd.ExecuteReader();
                // Every row of the page is mapped. An empty page returns an empty list, never
                // null.
                while (dbReader.Read())
                {
                    mcsCviewDriver20Dtos.Add(rsToDto(dbReader));
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                // Failure is logged with the dates and wrapped in DaoException, so a partly filled
                // list is never returned.
                logger.fatal("Exception in McsCviewDriver20DaoSql.getT0020DriverDtos()-Data[" + SerializationUtil.GiveStringOfParas(dbInputParameter) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver20DaoSql.getT0020DriverDtos():" + dbException.Message, dbException);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsCviewDriver20DaoSql.getT0020DriverDtos()");
            return mcsCviewDriver20Dtos;

        }

        /// <summary>
        /// Returns one more than the largest stored UID1, for use as a new key. The lock is taken
        /// by insertMcsCviewDriver20Dto, not here. Failures of any type are logged and rethrown as
        /// a plain Exception rather than a DaoException.
        /// </summary>
        public int getMaxId()
        {
            logger.debug("Entering McsCviewDriver20DaoSql.getMaxId()");
            IDbConnection databseConnection = null;
            IDbCommand idbCommand = null;
            IDataReader idbReader = null;

            // Starts at -1 so that when the reader yields no row, the increment below gives 0.
            int maxId = -1;
            try
            {

                databseConnection = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(databseConnection, GET_MAX_ID);
                idbReader = idbCommand.ExecuteReader();
                if (idbReader.Read())
                {
                    // MAX_ID is the alias given to the aggregate in GET_MAX_ID.
                    maxId = _daoImpl.getIntValue(idbReader, "MAX_ID");
                }
                // Placed outside the if, so both paths add one. Example: a stored maximum of 41
                // returns 42, and a missing row returns 0.
                maxId++;
            }
            catch (Exception dbException)
            {
                // The exception object is logged with the message so its details reach the log.
                logger.fatal("Exception in McsCviewDriver20DaoSql.getMaxId()" + dbException.Message, dbException);
                throw new Exception("Exception in McsCviewDriver20DaoSql.getMaxId()" + dbException.Message, dbException);
            }
            finally
            {
                // Here the reader is closed before the command is disposed and the connection is
                // closed.
                if (idbReader != null)
                {
                    idbReader.Close();
                }
                if (idbCommand != null)
                {
                    idbCommand.Dispose();
                }
                if (databseConnection != null)
                {
                    databseConnection.Close();
                }
            }
            logger.debug("exiting McsCviewDriver20DaoSql.getMaxId()");
            return maxId;
        }
    }
}
