/*
 * Reads and writes rows of the MCS_CVIEW_DRIVER_19 table in the SCHEMA_TRANS schema and maps each
 * row to a McsCviewDriver19Dto. Each public method opens its own connection through the injected
 * IDao, builds a command with named parameters, runs it, and closes the command and connection in
 * a finally block. Most methods log the input and rethrow a DbException as a DaoException. Every
 * read goes through rsToDto. An insert whose Uid1 is 0 gets its key from getMaxId while holding a
 * static lock until the insert completes. The paged listing builds its SQL at call time by
 * formatting optional filters into SQL_T0019_XML and binds only the parameters those filters use.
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
    /// SQL implementation of McsCviewDriver19Dao over MCS_CVIEW_DRIVER_19, the IFTA carrier rows of
    /// the CVIEW T0019 export. Written after McsCviewDriver20DaoSql; the columns are those that
    /// CvIewDriverHistDaoSql copies from MCS_CVIEW_DRIVER_19 into its history table.
    /// </summary>
    public class McsCviewDriver19DaoSql : BasicDao, McsCviewDriver19Dao
    {
        /// <summary>
        /// The IDao passed in here supplies every connection, command, parameter array and typed
        /// column read in this class, so it must not be null.
        /// </summary>
        public McsCviewDriver19DaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            // The logger is created per instance and tagged with this type, so every Entering,
            // Exiting and fatal message below is attributed to this class.
            logger = new AppLogger(typeof(McsCviewDriver19DaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// The 33 placeholders match the 33 parameters that insertMcsCviewDriver19Dto fills, in the
        /// same order as the column list, with UID1 between SENDING_STATE and DBA_NAME. A column
        /// added here needs a matching placeholder, a PopulateIDbDataParameter call and a larger
        /// array size in the insert.
        /// </summary>
        private static string SQL_INSERT_MCS_CVIEW_DRIVER_19 = @"Insert into " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19
            (ADDR_TYPE_MAIL_CD,
             ADDR_TYPE_PHY_CD,
             CARRIER_ID_NUMBER,
             CREATE_TS,
             IFTA_ACCOUNT_NUMBER,
             IFTA_BASE_COUNTRY,
             IFTA_BASE_STATE,
             IFTA_EXPIRE_DT,
             IFTA_ISSUE_DT,
             IFTA_LICENSE_NUMBER,
             IFTA_NAME,
             IFTA_STATUS_CODE,
             IFTA_STATUS_DATE,
             IFTA_UPDATE_DATE,
             MAIL_CITY,
             MAIL_COUNTRY,
             MAIL_COUNTY,
             MAIL_STATE,
             MAIL_STREET_LINE_1,
             MAIL_STREET_LINE_2,
             MAIL_ZIP_CODE,
             NAME_TYPE,
             PHY_CITY,
             PHY_COUNTRY,
             PHY_COUNTY,
             PHY_STATE,
             PHY_STREET_LINE_1,
             PHY_STREET_LINE_2,
             PHY_ZIP_CODE,
             SENDING_STATE,
             UID1,
             DBA_NAME,
             XML_GEN_TS)
            values
            (@ADDR_TYPE_MAIL_CD,
             @ADDR_TYPE_PHY_CD,
             @CARRIER_ID_NUMBER,
             @CREATE_TS,
             @IFTA_ACCOUNT_NUMBER,
             @IFTA_BASE_COUNTRY,
             @IFTA_BASE_STATE,
             @IFTA_EXPIRE_DT,
             @IFTA_ISSUE_DT,
             @IFTA_LICENSE_NUMBER,
             @IFTA_NAME,
             @IFTA_STATUS_CODE,
             @IFTA_STATUS_DATE,
             @IFTA_UPDATE_DATE,
             @MAIL_CITY,
             @MAIL_COUNTRY,
             @MAIL_COUNTY,
             @MAIL_STATE,
             @MAIL_STREET_LINE_1,
             @MAIL_STREET_LINE_2,
             @MAIL_ZIP_CODE,
             @NAME_TYPE,
             @PHY_CITY,
             @PHY_COUNTRY,
             @PHY_COUNTY,
             @PHY_STATE,
             @PHY_STREET_LINE_1,
             @PHY_STREET_LINE_2,
             @PHY_ZIP_CODE,
             @SENDING_STATE,
             @UID1,
             @DBA_NAME,
             @XML_GEN_TS)";

        /// <summary>
        /// Select * means rsToDto reads columns by name, so the column order of the table does not
        /// matter to the mapping.
        /// </summary>
        private static string SQL_GET_MCS_CVIEW_DRIVER_19 = @"Select * from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19
            where UID1 = @UID1";

        /// <summary>
        /// The SET list leaves out UID1 and the key is used only in the WHERE clause, so an update
        /// can never change the key of a row. The 32 assignments plus the key give the 33
        /// parameters filled in updateMcsCviewDriver19Dto.
        /// </summary>
        private static string SQL_UPDATE_MCS_CVIEW_DRIVER_19 = @"Update " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19
            set ADDR_TYPE_MAIL_CD = @ADDR_TYPE_MAIL_CD,
                ADDR_TYPE_PHY_CD = @ADDR_TYPE_PHY_CD,
                CARRIER_ID_NUMBER = @CARRIER_ID_NUMBER,
                CREATE_TS = @CREATE_TS,
                IFTA_ACCOUNT_NUMBER = @IFTA_ACCOUNT_NUMBER,
                IFTA_BASE_COUNTRY = @IFTA_BASE_COUNTRY,
                IFTA_BASE_STATE = @IFTA_BASE_STATE,
                IFTA_EXPIRE_DT = @IFTA_EXPIRE_DT,
                IFTA_ISSUE_DT = @IFTA_ISSUE_DT,
                IFTA_LICENSE_NUMBER = @IFTA_LICENSE_NUMBER,
                IFTA_NAME = @IFTA_NAME,
                IFTA_STATUS_CODE = @IFTA_STATUS_CODE,
                IFTA_STATUS_DATE = @IFTA_STATUS_DATE,
                IFTA_UPDATE_DATE = @IFTA_UPDATE_DATE,
                MAIL_CITY = @MAIL_CITY,
                MAIL_COUNTRY = @MAIL_COUNTRY,
                MAIL_COUNTY = @MAIL_COUNTY,
                MAIL_STATE = @MAIL_STATE,
                MAIL_STREET_LINE_1 = @MAIL_STREET_LINE_1,
                MAIL_STREET_LINE_2 = @MAIL_STREET_LINE_2,
                MAIL_ZIP_CODE = @MAIL_ZIP_CODE,
                NAME_TYPE = @NAME_TYPE,
                PHY_CITY = @PHY_CITY,
                PHY_COUNTRY = @PHY_COUNTRY,
                PHY_COUNTY = @PHY_COUNTY,
                PHY_STATE = @PHY_STATE,
                PHY_STREET_LINE_1 = @PHY_STREET_LINE_1,
                PHY_STREET_LINE_2 = @PHY_STREET_LINE_2,
                PHY_ZIP_CODE = @PHY_ZIP_CODE,
                SENDING_STATE = @SENDING_STATE,
                DBA_NAME = @DBA_NAME,
                XML_GEN_TS = @XML_GEN_TS
            where UID1 = @UID1";

        /// <summary>
        /// Removes the row or rows with the given UID1. A UID1 that matches nothing deletes nothing
        /// and raises no error here.
        /// </summary>
        private static string SQL_DELETE_MCS_CVIEW_DRIVER_19 = @"Delete from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19
            where UID1 = @UID1";

        /// <summary>
        /// Despite the DELETE_FROM name, this statement is a TRUNCATE of the whole table with no
        /// parameters and no WHERE clause. It is used only by truncateMcsCviewDriver19.
        /// </summary>
        private static string DELETE_FROM_MCS_CVIEW_DRIVER_19 = @"TRUNCATE TABLE " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19";

        /// <summary>
        /// The latest row (highest UID1) for the IFTA account, carrier and licence number. The
        /// caller's tin is matched against IFTA_LICENSE_NUMBER, the number the T0019 export
        /// writes after the base jurisdiction.
        /// </summary>
        private static string SQL_GET_MCS_CVIEW_DRIVER_19_ACNO_USDOT = @"SELECT *
                                    FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19 T19
                                    WHERE  UID1 = (SELECT Max(UID1)
                                                   FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19
                                                   WHERE  T19.IFTA_ACCOUNT_NUMBER = IFTA_ACCOUNT_NUMBER
                                                          AND T19.CARRIER_ID_NUMBER = CARRIER_ID_NUMBER
                                                          AND T19.IFTA_LICENSE_NUMBER = IFTA_LICENSE_NUMBER)
                                           AND T19.IFTA_ACCOUNT_NUMBER = @IFTA_ACCOUNT_NUMBER
                                           AND T19.CARRIER_ID_NUMBER = @CARRIER_ID_NUMBER
                                           AND T19.IFTA_LICENSE_NUMBER = @IFTA_LICENSE_NUMBER ";

        /// <summary>
        /// Paged export listing: the latest row per account and carrier, numbered by account, rows
        /// LOWERLIMIT..UPPERLIMIT. Extra conditions go into {0} through string.Format.
        /// </summary>
        private static string SQL_T0019_XML = @"SELECT RESULT.*
                    FROM   (SELECT Row_number()  OVER (ORDER BY T19.IFTA_ACCOUNT_NUMBER ASC) ROW_NUM,
                                   T19.*
                            FROM   (SELECT *
                                FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19 T19
                                WHERE  UID1 = (SELECT Max(UID1)
                                               FROM  " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19
                                               WHERE  T19.IFTA_ACCOUNT_NUMBER = IFTA_ACCOUNT_NUMBER
                                                      AND T19.CARRIER_ID_NUMBER = CARRIER_ID_NUMBER {0}) )T19)RESULT
                    WHERE  RESULT.ROW_NUM BETWEEN @LOWERLIMIT AND @UPPERLIMIT ";

        /// <summary>
        /// MAX over the whole table returns one row even when the table is empty, and the column is
        /// aliased MAX_ID so getMaxId can read it by name.
        /// </summary>
        private static string GET_MAX_ID = @"SELECT MAX(UID1) AS MAX_ID FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_19";

        /// <summary>
        /// The lock is static, so it orders key assignment across every instance of this class in
        /// the process. It spans both the MAX query and the insert, so two callers in this process
        /// cannot both read the same maximum and insert the same UID1.
        /// </summary>
        private static readonly object uidAssignLock = new object();

        /// <summary>
        /// Inserts one row. A Uid1 of 0 means "assign the next number" (MAX(UID1)+1).
        /// </summary>
        public void insertMcsCviewDriver19Dto(McsCviewDriver19Dto mcsCviewDriver19Dto)
        {
            logger.debug("Entering McsCviewDriver19DaoSql.insertMcsCviewDriver19Dto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            bool uidLockTaken = false;
            try
            {
                // Only a Uid1 of exactly 0 asks for a generated key. Any other value, including a
                // negative one, is inserted as given, and the lock is not taken.
                if (mcsCviewDriver19Dto.Uid1 == 0)
                {
                    // The ref flag is set only once the lock is actually held, so the finally
                    // block releases it only when this call acquired it, even if Enter itself is
                    // interrupted.
                    Monitor.Enter(uidAssignLock, ref uidLockTaken);
                    // The generated key is written back into the caller's DTO before the insert
                    // runs. For example, if the highest UID1 is 41, the DTO's Uid1 becomes 42. The
                    // DTO keeps that value even if the insert then fails. getMaxId throws a plain
                    // Exception rather than a DbException, so its failure passes the catch below
                    // unwrapped, but the finally block still releases the lock.
                    mcsCviewDriver19Dto.Uid1 = getMaxId();
                }
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_CVIEW_DRIVER_19);

                // The array size must equal the number of PopulateIDbDataParameter calls that
                // follow, and parameterIndex walks it from 0 to 32.
                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 33);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "ADDR_TYPE_MAIL_CD", mcsCviewDriver19Dto.AddrTypeMailCd);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "ADDR_TYPE_PHY_CD", mcsCviewDriver19Dto.AddrTypePhyCd);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "CARRIER_ID_NUMBER", mcsCviewDriver19Dto.CarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "CREATE_TS", mcsCviewDriver19Dto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_ACCOUNT_NUMBER", mcsCviewDriver19Dto.IftaAccountNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_BASE_COUNTRY", mcsCviewDriver19Dto.IftaBaseCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_BASE_STATE", mcsCviewDriver19Dto.IftaBaseState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_EXPIRE_DT", mcsCviewDriver19Dto.IftaExpireDt);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_ISSUE_DT", mcsCviewDriver19Dto.IftaIssueDt);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_LICENSE_NUMBER", mcsCviewDriver19Dto.IftaLicenseNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_NAME", mcsCviewDriver19Dto.IftaName);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_STATUS_CODE", mcsCviewDriver19Dto.IftaStatusCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_STATUS_DATE", mcsCviewDriver19Dto.IftaStatusDate);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_UPDATE_DATE", mcsCviewDriver19Dto.IftaUpdateDate);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_CITY", mcsCviewDriver19Dto.MailCity);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_COUNTRY", mcsCviewDriver19Dto.MailCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_COUNTY", mcsCviewDriver19Dto.MailCounty);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STATE", mcsCviewDriver19Dto.MailState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STREET_LINE_1", mcsCviewDriver19Dto.MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STREET_LINE_2", mcsCviewDriver19Dto.MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_ZIP_CODE", mcsCviewDriver19Dto.MailZipCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "NAME_TYPE", mcsCviewDriver19Dto.NameType);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_CITY", mcsCviewDriver19Dto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_COUNTRY", mcsCviewDriver19Dto.PhyCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_COUNTY", mcsCviewDriver19Dto.PhyCounty);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STATE", mcsCviewDriver19Dto.PhyState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STREET_LINE_1", mcsCviewDriver19Dto.PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STREET_LINE_2", mcsCviewDriver19Dto.PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_ZIP_CODE", mcsCviewDriver19Dto.PhyZipCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "SENDING_STATE", mcsCviewDriver19Dto.SendingState);
                // UID1 is bound at this point to keep parameter order the same as the placeholder
                // order in SQL_INSERT_MCS_CVIEW_DRIVER_19.
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UID1", mcsCviewDriver19Dto.Uid1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "DBA_NAME", mcsCviewDriver19Dto.DBAName);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "XML_GEN_TS", mcsCviewDriver19Dto.XmlGenTs);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                // The lock, when taken, is still held while this statement runs. That is what lets
                // the next generated key see this row's UID1.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException dbException)
            {
                // The whole DTO is serialized into the fatal log entry, so the failed row's values
                // can be read from the log. The DaoException keeps the original DbException as its
                // inner exception.
                logger.fatal("Exception in McsCviewDriver19DaoSql.insertMcsCviewDriver19Dto()-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver19Dto) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver19DaoSql.insertMcsCviewDriver19Dto():" + dbException.Message, dbException);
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
                // The lock is released last, after the command and connection are closed, so the
                // inserted row is in place before another caller can read MAX(UID1).
                if (uidLockTaken)
                {
                    Monitor.Exit(uidAssignLock);
                }
            }
            logger.debug("Exiting McsCviewDriver19DaoSql.insertMcsCviewDriver19Dto()");
        }

        /// <summary>
        /// Returns null when no row has this UID1.
        /// </summary>
        public McsCviewDriver19Dto getMcsCviewDriver19Dto(int uid1)
        {
            logger.debug("Entering McsCviewDriver19DaoSql.getMcsCviewDriver19Dto()");
            // This dictionary is used only to write the input into the fatal log entry if the
            // query fails. It plays no part in building the command.
            var dbInputParameter = new Dictionary<string, object> { { "uid1", uid1 } };

            McsCviewDriver19Dto mcsCviewDriver19Dto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_CVIEW_DRIVER_19);

                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UID1", uid1);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                dbReader = dbCmd.ExecuteReader();
                // Only the first row read is mapped. If no row matches, the method returns null
                // instead of throwing.
                if (dbReader.Read())
                {
                    mcsCviewDriver19Dto = rsToDto(dbReader);
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.fatal("Exception in McsCviewDriver19DaoSql.getMcsCviewDriver19Dto()-Data[" + SerializationUtil.GiveStringOfParas(dbInputParameter) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver19DaoSql.getMcsCviewDriver19Dto():" + dbException.Message, dbException);
            }
            finally
            {
                // The cleanup checks each resource for null, so it also works when
                // getDatabaseConnection or CreateIDbCommand failed before the reader was opened.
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
            logger.debug("Exiting McsCviewDriver19DaoSql.getMcsCviewDriver19Dto()");
            return mcsCviewDriver19Dto;
        }

        /// <summary>
        /// Updates every column of the row whose UID1 matches the DTO's Uid1.
        /// </summary>
        public void updateMcsCviewDriver19Dto(McsCviewDriver19Dto mcsCviewDriver19Dto)
        {
            logger.debug("Entering McsCviewDriver19DaoSql.updateMcsCviewDriver19Dto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_CVIEW_DRIVER_19);

                // Same 33-parameter array as the insert, but UID1 is filled last because in
                // SQL_UPDATE_MCS_CVIEW_DRIVER_19 it appears only in the WHERE clause.
                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 33);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "ADDR_TYPE_MAIL_CD", mcsCviewDriver19Dto.AddrTypeMailCd);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "ADDR_TYPE_PHY_CD", mcsCviewDriver19Dto.AddrTypePhyCd);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "CARRIER_ID_NUMBER", mcsCviewDriver19Dto.CarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "CREATE_TS", mcsCviewDriver19Dto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_ACCOUNT_NUMBER", mcsCviewDriver19Dto.IftaAccountNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_BASE_COUNTRY", mcsCviewDriver19Dto.IftaBaseCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_BASE_STATE", mcsCviewDriver19Dto.IftaBaseState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_EXPIRE_DT", mcsCviewDriver19Dto.IftaExpireDt);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_ISSUE_DT", mcsCviewDriver19Dto.IftaIssueDt);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_LICENSE_NUMBER", mcsCviewDriver19Dto.IftaLicenseNumber);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_NAME", mcsCviewDriver19Dto.IftaName);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_STATUS_CODE", mcsCviewDriver19Dto.IftaStatusCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_STATUS_DATE", mcsCviewDriver19Dto.IftaStatusDate);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_UPDATE_DATE", mcsCviewDriver19Dto.IftaUpdateDate);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_CITY", mcsCviewDriver19Dto.MailCity);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_COUNTRY", mcsCviewDriver19Dto.MailCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_COUNTY", mcsCviewDriver19Dto.MailCounty);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STATE", mcsCviewDriver19Dto.MailState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STREET_LINE_1", mcsCviewDriver19Dto.MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_STREET_LINE_2", mcsCviewDriver19Dto.MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "MAIL_ZIP_CODE", mcsCviewDriver19Dto.MailZipCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "NAME_TYPE", mcsCviewDriver19Dto.NameType);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_CITY", mcsCviewDriver19Dto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_COUNTRY", mcsCviewDriver19Dto.PhyCountry);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_COUNTY", mcsCviewDriver19Dto.PhyCounty);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STATE", mcsCviewDriver19Dto.PhyState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STREET_LINE_1", mcsCviewDriver19Dto.PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_STREET_LINE_2", mcsCviewDriver19Dto.PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "PHY_ZIP_CODE", mcsCviewDriver19Dto.PhyZipCode);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "SENDING_STATE", mcsCviewDriver19Dto.SendingState);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "DBA_NAME", mcsCviewDriver19Dto.DBAName);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "XML_GEN_TS", mcsCviewDriver19Dto.XmlGenTs);
                // A Uid1 of 0 is not treated specially here. It simply targets the row with UID1
                // 0, and if no row has that key the update changes nothing without an error.
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UID1", mcsCviewDriver19Dto.Uid1);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                // The affected-row count is discarded, so callers cannot tell from this method
                // whether any row was updated.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.fatal("Exception in McsCviewDriver19DaoSql.updateMcsCviewDriver19Dto()-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver19Dto) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver19DaoSql.updateMcsCviewDriver19Dto():" + dbException.Message, dbException);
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
            logger.debug("Exiting McsCviewDriver19DaoSql.updateMcsCviewDriver19Dto()");
        }

        /// <summary>
        /// Deletes by key using SQL_DELETE_MCS_CVIEW_DRIVER_19 and returns nothing, so a key that
        /// matches no row looks the same to the caller as a successful delete.
        /// </summary>
        public void deleteMcsCviewDriver19Dto(int uid1)
        {
            logger.debug("Entering McsCviewDriver19DaoSql.deleteMcsCviewDriver19Dto()");
            var dbInputParameter = new Dictionary<string, object> { { "uid1", uid1 } };

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_CVIEW_DRIVER_19);

                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UID1", uid1);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                // The affected-row count is ignored, and only a DbException is wrapped as a
                // DaoException. Any other failure propagates as thrown.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.fatal("Exception in McsCviewDriver19DaoSql.deleteMcsCviewDriver19Dto()-Data[" + SerializationUtil.GiveStringOfParas(dbInputParameter) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver19DaoSql.deleteMcsCviewDriver19Dto():" + dbException.Message, dbException);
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
            logger.debug("Exiting McsCviewDriver19DaoSql.deleteMcsCviewDriver19Dto()");
        }

        /// <summary>
        /// Maps the reader's current row into a new DTO, reading each column by name through the
        /// IDao's typed getters. The caller must already have called Read and got true. The method
        /// returns null only when the reader itself is null.
        /// </summary>
        private McsCviewDriver19Dto rsToDto(IDataReader dr)
        {
            McsCviewDriver19Dto mcsCviewDriver19Dto = null;
            if (dr != null)
            {
                mcsCviewDriver19Dto = new McsCviewDriver19Dto();
                mcsCviewDriver19Dto.AddrTypeMailCd = _daoImpl.getStringValue(dr, "ADDR_TYPE_MAIL_CD");
                mcsCviewDriver19Dto.AddrTypePhyCd = _daoImpl.getStringValue(dr, "ADDR_TYPE_PHY_CD");
                // CARRIER_ID_NUMBER, IFTA_ACCOUNT_NUMBER, IFTA_LICENSE_NUMBER and UID1 are read as
                // int, while every address, name and code column is read as a string. A change to
                // a column's type in the table must be matched here.
                mcsCviewDriver19Dto.CarrierIdNumber = _daoImpl.getIntValue(dr, "CARRIER_ID_NUMBER");
                mcsCviewDriver19Dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsCviewDriver19Dto.IftaAccountNumber = _daoImpl.getIntValue(dr, "IFTA_ACCOUNT_NUMBER");
                mcsCviewDriver19Dto.IftaBaseCountry = _daoImpl.getStringValue(dr, "IFTA_BASE_COUNTRY");
                mcsCviewDriver19Dto.IftaBaseState = _daoImpl.getStringValue(dr, "IFTA_BASE_STATE");
                mcsCviewDriver19Dto.IftaExpireDt = _daoImpl.getDateTimeValue(dr, "IFTA_EXPIRE_DT");
                mcsCviewDriver19Dto.IftaIssueDt = _daoImpl.getDateTimeValue(dr, "IFTA_ISSUE_DT");
                mcsCviewDriver19Dto.IftaLicenseNumber = _daoImpl.getIntValue(dr, "IFTA_LICENSE_NUMBER");
                mcsCviewDriver19Dto.IftaName = _daoImpl.getStringValue(dr, "IFTA_NAME");
                mcsCviewDriver19Dto.IftaStatusCode = _daoImpl.getStringValue(dr, "IFTA_STATUS_CODE");
                mcsCviewDriver19Dto.IftaStatusDate = _daoImpl.getDateTimeValue(dr, "IFTA_STATUS_DATE");
                mcsCviewDriver19Dto.IftaUpdateDate = _daoImpl.getDateTimeValue(dr, "IFTA_UPDATE_DATE");
                mcsCviewDriver19Dto.MailCity = _daoImpl.getStringValue(dr, "MAIL_CITY");
                mcsCviewDriver19Dto.MailCountry = _daoImpl.getStringValue(dr, "MAIL_COUNTRY");
                mcsCviewDriver19Dto.MailCounty = _daoImpl.getStringValue(dr, "MAIL_COUNTY");
                mcsCviewDriver19Dto.MailState = _daoImpl.getStringValue(dr, "MAIL_STATE");
                mcsCviewDriver19Dto.MailStreetLine1 = _daoImpl.getStringValue(dr, "MAIL_STREET_LINE_1");
                mcsCviewDriver19Dto.MailStreetLine2 = _daoImpl.getStringValue(dr, "MAIL_STREET_LINE_2");
                mcsCviewDriver19Dto.MailZipCode = _daoImpl.getStringValue(dr, "MAIL_ZIP_CODE");
                mcsCviewDriver19Dto.NameType = _daoImpl.getStringValue(dr, "NAME_TYPE");
                mcsCviewDriver19Dto.PhyCity = _daoImpl.getStringValue(dr, "PHY_CITY");
                mcsCviewDriver19Dto.PhyCountry = _daoImpl.getStringValue(dr, "PHY_COUNTRY");
                mcsCviewDriver19Dto.PhyCounty = _daoImpl.getStringValue(dr, "PHY_COUNTY");
                mcsCviewDriver19Dto.PhyState = _daoImpl.getStringValue(dr, "PHY_STATE");
                mcsCviewDriver19Dto.PhyStreetLine1 = _daoImpl.getStringValue(dr, "PHY_STREET_LINE_1");
                mcsCviewDriver19Dto.PhyStreetLine2 = _daoImpl.getStringValue(dr, "PHY_STREET_LINE_2");
                mcsCviewDriver19Dto.PhyZipCode = _daoImpl.getStringValue(dr, "PHY_ZIP_CODE");
                mcsCviewDriver19Dto.SendingState = _daoImpl.getStringValue(dr, "SENDING_STATE");
                // Mapping UID1 back into the DTO lets a row read here be passed straight to
                // updateMcsCviewDriver19Dto or deleteMcsCviewDriver19Dto.
                mcsCviewDriver19Dto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mcsCviewDriver19Dto.DBAName = _daoImpl.getStringValue(dr, "DBA_NAME");
                mcsCviewDriver19Dto.XmlGenTs = _daoImpl.getDateTimeValue(dr, "XML_GEN_TS");
            }
            return mcsCviewDriver19Dto;
        }

        /// <summary>
        /// Empties the whole table; the result is what ExecuteNonQuery gives for TRUNCATE.
        /// </summary>
        public int truncateMcsCviewDriver19()
        {
            logger.debug("Entering McsCviewDriver19DaoSql.truncateMcsCviewDriver19()");
            IDbConnection databseConnection = null;
            IDbCommand idbCommand = null;
            int numberOfAccounts = 0;
            try
            {
                databseConnection = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(databseConnection, DELETE_FROM_MCS_CVIEW_DRIVER_19);
                // The value returned by ExecuteNonQuery is passed back unchanged to the caller.
                numberOfAccounts = idbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Unlike most methods here, this catch handles every Exception type, so any
                // failure of the truncate reaches the caller as a DaoException.
                logger.fatal("Exception in  McsCviewDriver19DaoSql.truncateMcsCviewDriver19() - Exception : " + ex.Message, ex);
                throw new DaoException("McsCviewDriver19DaoSql.truncateMcsCviewDriver19() : " + ex.Message, ex);
            }
            finally
            {
                if (idbCommand != null)
                {
                    idbCommand.Dispose();
                }
                if (databseConnection != null)
                {
                    databseConnection.Close();
                }
            }
            logger.debug("Exiting McsCviewDriver19DaoSql.truncateMcsCviewDriver19()");
            return numberOfAccounts;
        }

        /// <summary>
        /// The latest row for the account, carrier (USDOT) and licence number, or null.
        /// </summary>
        public McsCviewDriver19Dto getT0019DriverDtosByAccUsdot(int accountNbr, int usdotNbr, int tin)
        {
            logger.debug("Entering McsCviewDriver19DaoSql.getT0019DriverDtosByAccUsdot()");
            // The three inputs are logged under the caller's names, which differ from the column
            // names they are bound to below.
            var dbInputParameter = new Dictionary<string, object>
                                       {
                                           { "accountNbr", accountNbr },
                                           { "usdotNbr", usdotNbr },
                                           { "tin", tin }
                                       };

            McsCviewDriver19Dto mcsCviewDriver19Dto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                // The correlated subquery finds the highest UID1 among rows that share the outer
                // row's account, carrier and licence numbers. The outer filters then keep only the
                // group that matches the parameters. For example, if rows 5 and 9 both hold
                // account 100, carrier 200 and licence 300, only row 9 is returned.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_CVIEW_DRIVER_19_ACNO_USDOT);
                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 3);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_ACCOUNT_NUMBER", accountNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "CARRIER_ID_NUMBER", usdotNbr);
                // The tin argument is bound to IFTA_LICENSE_NUMBER, so a caller must pass the
                // licence number here.
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "IFTA_LICENSE_NUMBER", tin);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                dbReader = dbCmd.ExecuteReader();
                // At most one row is mapped. If the combination is not found, the method returns
                // null.
                if (dbReader.Read())
                {
                    mcsCviewDriver19Dto = rsToDto(dbReader);
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.fatal("Exception in McsCviewDriver19DaoSql.getT0019DriverDtosByAccUsdot()-Data[" + SerializationUtil.GiveStringOfParas(dbInputParameter) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver19DaoSql.getT0019DriverDtosByAccUsdot():" + dbException.Message, dbException);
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
            logger.debug("Exiting McsCviewDriver19DaoSql.getT0019DriverDtosByAccUsdot()");
            return mcsCviewDriver19Dto;
        }

        /// <summary>
        /// startIndex and endIndex are 1-based inclusive row numbers. The date filter applies only
        /// when both dates are set; with the ALL operation code only rows not yet exported are
        /// listed. DeletedFleetsOnly adds no filter of its own, as in the T0020 listing.
        /// </summary>
        public List<McsCviewDriver19Dto> getT0019DriverDtos(DateTime fromDate, DateTime toDate, int startIndex, int endIndex, bool DeletedFleetsOnly, string currentTransaction)
        {
            logger.debug("Entering McsCviewDriver19DaoSql.getT0019DriverDtos()");
            var dbInputParameter = new Dictionary<string, object>
                                       {
                                           { "fromDate", fromDate },
                                           { "toDate", toDate }
                                       };
            // In SQL_T0019_XML, the innermost query keeps, for each account and carrier pair, the
            // row with the highest UID1 that also passes the extra conditions. ROW_NUMBER then
            // numbers those rows ordered only by IFTA_ACCOUNT_NUMBER, and the outer query keeps
            // numbers LOWERLIMIT through UPPERLIMIT. The order of rows that share an account
            // number is not fixed by this query.
            string condition = SQL_T0019_XML;
            string condition2 = string.Empty;
            // DateTime.MinValue marks a date as unset, and the filter is added only when neither
            // date is MinValue. If only one date is given, no date filter is applied.
            if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
            {
                // The range includes fromDate and excludes toDate. For example, from 1 to 2 on the
                // same month covers exactly one day of CREATE_TS values. T19 here names the outer
                // row, so an outer row outside the range finds no maximum and drops out of the
                // listing.
                condition2 += " AND T19.CREATE_TS >= @FROM_DATE AND T19.CREATE_TS< @TO_DATE";
            }
            if (currentTransaction == Constants.CviewOperationCodes.ALL)
            {
                // XML_GEN_TS is unqualified, so by SQL scoping it refers to the inner table of the
                // subquery. The maximum UID1 is therefore taken only among rows not yet exported,
                // and a group whose latest row is already exported shows its latest unexported row
                // instead.
                condition2 += " AND (XML_GEN_TS ='' OR XML_GEN_TS IS NULL)";
            }
            // The filters are inserted into the {0} slot inside the correlated subquery's WHERE
            // clause. When neither filter applies, {0} becomes an empty string and the query lists
            // the latest row for every account and carrier pair.
            condition = string.Format(condition, condition2);

            List<McsCviewDriver19Dto> mcsCviewDriver19Dtos = new List<McsCviewDriver19Dto>();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, condition);
                // The parameter count must follow the same date test used to build the SQL. That
                // gives 4 parameters when both dates are set and 2 otherwise, so every placeholder
                // in the formatted text is bound.
                var numberOfParams = fromDate != DateTime.MinValue && toDate != DateTime.MinValue ? 4 : 2;
                IDbDataParameter[] sqlParameter = _daoImpl.CreateIDbDataParameter(dbCmd, numberOfParams);
                int parameterIndex = 0;
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "FROM_DATE", fromDate);
                    _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "TO_DATE", toDate);
                }
                // The paging limits are always bound after any date parameters. For example,
                // startIndex 1 and endIndex 50 return the first 50 numbered rows, and startIndex
                // 51 and endIndex 100 return the next 50.
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "LOWERLIMIT", startIndex);
                _daoImpl.PopulateIDbDataParameter(sqlParameter[parameterIndex++], "UPPERLIMIT", endIndex);
                _daoImpl.AddRange(dbCmd, sqlParameter);

                dbReader = dbCmd.ExecuteReader();
                // Every row in the page is mapped, and the list comes back empty rather than null
                // when nothing matches.
                while (dbReader.Read())
                {
                    mcsCviewDriver19Dtos.Add(rsToDto(dbReader));
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                // Only the two dates are written to the log. The paging limits, the flags and the
                // formatted SQL are not recorded.
                logger.fatal("Exception in McsCviewDriver19DaoSql.getT0019DriverDtos()-Data[" + SerializationUtil.GiveStringOfParas(dbInputParameter) + "]:" + dbException.Message);
                throw new DaoException("Exception in McsCviewDriver19DaoSql.getT0019DriverDtos():" + dbException.Message, dbException);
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
            logger.debug("Exiting McsCviewDriver19DaoSql.getT0019DriverDtos()");
            return mcsCviewDriver19Dtos;
        }

        /// <summary>
        /// The next UID1 to use: the current maximum plus one (0 on an empty table).
        /// </summary>
        public int getMaxId()
        {
            logger.debug("Entering McsCviewDriver19DaoSql.getMaxId()");
            IDbConnection databseConnection = null;
            IDbCommand idbCommand = null;
            IDataReader idbReader = null;

            // The starting value of -1 is used only if Read returns false. Since MAX always yields
            // one row, the result normally comes from MAX_ID plus one.
            int maxId = -1;
            try
            {
                databseConnection = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(databseConnection, GET_MAX_ID);
                idbReader = idbCommand.ExecuteReader();
                if (idbReader.Read())
                {
                    // On an empty table MAX_ID is NULL, so the result here depends on what
                    // getIntValue returns for a NULL column.
                    maxId = _daoImpl.getIntValue(idbReader, "MAX_ID");
                }
                // The increment happens here, so callers receive the next free key rather than the
                // current maximum. For example, if MAX_ID is 41, this method returns 42.
                maxId++;
            }
            catch (Exception dbException)
            {
                logger.fatal("Exception in McsCviewDriver19DaoSql.getMaxId()" + dbException.Message, dbException);
                // This method throws a plain Exception rather than a DaoException, so callers that
                // catch only DaoException will not catch a failure here.
                throw new Exception("Exception in McsCviewDriver19DaoSql.getMaxId()" + dbException.Message, dbException);
            }
            finally
            {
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
            logger.debug("Exiting McsCviewDriver19DaoSql.getMaxId()");
            return maxId;
        }
    }
}
