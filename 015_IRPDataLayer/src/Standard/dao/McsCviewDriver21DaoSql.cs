/*
 * Reads and writes rows of the MCS_CVIEW_DRIVER_21 table in the SCHEMA_TRANS schema, mapping each
 * row to and from a McsCviewDriver21Dto. Every public method opens its own connection through the
 * injected IDao, builds a command from a static SQL string, binds values with
 * CreateIDbDataParameter and PopulateIDbDataParameter, and closes the command, reader and
 * connection in a finally block. Every read of table rows goes through rsToDto, so the
 * column-to-property mapping sits in one place. Inserts with a Uid1 of 0 take their key from
 * getMaxId under a static lock, and the lookup and listing queries treat the highest UID1 for an
 * account, fleet and expiry date as the current row. Caught errors are logged and rethrown as
 * DaoException, except in getMaxId, which throws a plain Exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using System.Data;
using System.Data.Common;
using System.Threading;
using static Utility.Standard.Util.Constants;
using Model = Utility.Standard.Dto.IRP;
using Utility.Standard.Util;


namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements McsCviewDriver21Dao on top of BasicDao; apart from the fields set in the
    /// constructor, the only state shared between calls is the static lock used when assigning new
    /// keys.
    /// </summary>
    public class McsCviewDriver21DaoSql : BasicDao, McsCviewDriver21Dao
    {
        /// <summary>
        /// Stores the IDao used for every connection, command and parameter in this class, creates
        /// a logger tagged with this type and marks the instance initialized; these fields are not
        /// declared in this class, so they are inherited. The IDao is not checked, so a null
        /// argument only shows up as a NullReferenceException on the first database call.
        /// </summary>
        public McsCviewDriver21DaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new Utility.Standard.Util.AppLogger(typeof(McsCviewDriver21DaoSql));
             _isInitialized = true;
        }


        private static string SQL_INSERT_MCS_CVIEW_DRIVER_21 = @"Insert into " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21
            (ADDR_TYPE_MAIL_CD,
             ADDR_TYPE_PHY_CD,
             CREATE_TS,
             FLEET_EFF_DATE,
             FLEET_EXPIRE_DATE,
             FLEET_NUMBER,
             FLEET_STATUS_CODE,
             FLEET_STATUS_DATE,
             FLEET_UPDATE_DATE,
             IRP_ACCOUNT_NUMBER,
             IRP_ACCOUNT_TYPE,
             IRP_CARRIER_ID_NUMBER,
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
             FLT_TYPE,
             STATUS,
             IDR_XML_GEN_TS)
            values
            (@ADDR_TYPE_MAIL_CD,
             @ADDR_TYPE_PHY_CD,
             @CREATE_TS,
             @FLEET_EFF_DATE,
             @FLEET_EXPIRE_DATE,
             @FLEET_NUMBER,
             @FLEET_STATUS_CODE,
             @FLEET_STATUS_DATE,
             @FLEET_UPDATE_DATE,
             @IRP_ACCOUNT_NUMBER,
             @IRP_ACCOUNT_TYPE,
             @IRP_CARRIER_ID_NUMBER,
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
             @FLT_TYPE,
             @STATUS,
             @IDR_XML_GEN_TS)";


        /// <summary>
        /// Fetches rows by UID1; getMcsCviewDriver21Dto maps only the first row this returns.
        /// </summary>
        private static string SQL_GET_MCS_CVIEW_DRIVER_21 = @"Select * from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21
            where UID1 = @UID1";


        /// <summary>
        /// Overwrites every column except UID1, which serves only to locate the row; a UID1 that
        /// matches no row changes nothing and raises no error.
        /// </summary>
        private static string SQL_UPDATE_MCS_CVIEW_DRIVER_21 = @"Update " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21
            set ADDR_TYPE_MAIL_CD = @ADDR_TYPE_MAIL_CD,
                ADDR_TYPE_PHY_CD = @ADDR_TYPE_PHY_CD,
                CREATE_TS = @CREATE_TS,
                FLEET_EFF_DATE = @FLEET_EFF_DATE,
                FLEET_EXPIRE_DATE = @FLEET_EXPIRE_DATE,
                FLEET_NUMBER = @FLEET_NUMBER,
                FLEET_STATUS_CODE = @FLEET_STATUS_CODE,
                FLEET_STATUS_DATE = @FLEET_STATUS_DATE,
                FLEET_UPDATE_DATE = @FLEET_UPDATE_DATE,
                IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER,
                IRP_ACCOUNT_TYPE = @IRP_ACCOUNT_TYPE,
                IRP_CARRIER_ID_NUMBER = @IRP_CARRIER_ID_NUMBER,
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
                XML_GEN_TS = @XML_GEN_TS,
                FLT_TYPE =@FLT_TYPE,
                DBA_NAME =@DBA_NAME,
                STATUS=@STATUS,
                IDR_XML_GEN_TS = @IDR_XML_GEN_TS
            where UID1 = @UID1
";


        /// <summary>
        /// Deletes by UID1; no error is raised when no row matches.
        /// </summary>
        private static string SQL_DELETE_MCS_CVIEW_DRIVER_21 = @"Delete from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21
            where UID1 = @UID1";

        /// <summary>
        /// Empties the whole table in one statement with no WHERE clause; only
        /// truncateMcsCviewDriver21 uses it.
        /// </summary>
        private static string DELETE_FROM_MCS_CVIEW_DRIVER_21 = @"TRUNCATE TABLE " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21";

        /// <summary>
        /// Static, so every instance in the process shares it; it spans both the read of MAX(UID1)
        /// and the insert that uses the value, so two inserts in this process cannot both read the
        /// same maximum and write the same UID1.
        /// </summary>
        private static readonly object uidAssignLock = new object();

        public void insertMcsCviewDriver21Dto(Model.McsCviewDriver21Dto mcsCviewDriver21Dto)
        {
            logger.debug("Entering McsCviewDriver21DaoSql.insertMcsCviewDriver21Dto()");

            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            // Records whether this call acquired the lock, so the finally block releases it only
            // when it is held; inserts with a non-zero Uid1 never take it.
            bool uidLockTaken = false;
            try
            { 
                // A Uid1 of 0 marks a new row, and it gets MAX(UID1)+1 read in a separate
                // connection just before the insert; the lock is held until the insert is done.
                // A non-zero Uid1 is inserted unchanged.
                if(mcsCviewDriver21Dto.Uid1 == 0)
                {
                    // Monitor.Enter sets uidLockTaken to true once the lock is held, which is the
                    // flag the finally block checks before calling Monitor.Exit, so the lock is
                    // released even if getMaxId throws.
                    Monitor.Enter(uidAssignLock, ref uidLockTaken);
                    // Example: with a highest UID1 of 41 the new row gets 42, and the Dto passed
                    // in is changed in place, so the caller sees the assigned key afterwards.
                    // getMaxId throws a plain Exception rather than a DbException, so a failure
                    // here skips the catch below and reaches the caller unwrapped, having been
                    // logged inside getMaxId.
                    mcsCviewDriver21Dto.Uid1 = getMaxId();
                }
                 
                // The insert uses a fresh connection, separate from the one getMaxId opened and
                // already closed.
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_INSERT_MCS_CVIEW_DRIVER_21);

                // Exactly 33 parameters are created and ipara1 walks them in order; the populate
                // calls below must also number 33, otherwise the index runs past the array when
                // there are too many or leaves entries unfilled when there are too few.
                IDbDataParameter[] aidbdtparam3 = _daoImpl.CreateIDbDataParameter(cmd, 33);
                int ipara1 = 0;
                // The values are filled in a different order from the column list in the SQL; each
                // entry carries the name of the placeholder it fills.
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "ADDR_TYPE_MAIL_CD", mcsCviewDriver21Dto.AddrTypeMailCd);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "ADDR_TYPE_PHY_CD", mcsCviewDriver21Dto.AddrTypePhyCd);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "CREATE_TS", mcsCviewDriver21Dto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLEET_EFF_DATE", mcsCviewDriver21Dto.FleetEffDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLEET_EXPIRE_DATE", mcsCviewDriver21Dto.FleetExpireDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLEET_NUMBER", mcsCviewDriver21Dto.FleetNumber);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLEET_STATUS_CODE", mcsCviewDriver21Dto.FleetStatusCode);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLEET_STATUS_DATE", mcsCviewDriver21Dto.FleetStatusDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLEET_UPDATE_DATE", mcsCviewDriver21Dto.FleetUpdateDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "IRP_ACCOUNT_NUMBER", mcsCviewDriver21Dto.IrpAccountNumber);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "IRP_ACCOUNT_TYPE", mcsCviewDriver21Dto.IrpAccountType);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "IRP_CARRIER_ID_NUMBER", mcsCviewDriver21Dto.IrpCarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "LEGAL_NAME", mcsCviewDriver21Dto.LegalName);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "MAIL_CITY", mcsCviewDriver21Dto.MailCity);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "MAIL_COUNTRY", mcsCviewDriver21Dto.MailCountry);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "MAIL_COUNTY", mcsCviewDriver21Dto.MailCounty);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "MAIL_STATE", mcsCviewDriver21Dto.MailState);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "MAIL_STREET_LINE_1", mcsCviewDriver21Dto.MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "MAIL_STREET_LINE_2", mcsCviewDriver21Dto.MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "MAIL_ZIP_CODE", mcsCviewDriver21Dto.MailZipCode);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "PHY_CITY", mcsCviewDriver21Dto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "PHY_COUNTRY", mcsCviewDriver21Dto.PhyCountry);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "PHY_COUNTY", mcsCviewDriver21Dto.PhyCounty);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "PHY_STATE", mcsCviewDriver21Dto.PhyState);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "PHY_STREET_LINE_1", mcsCviewDriver21Dto.PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "PHY_STREET_LINE_2", mcsCviewDriver21Dto.PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "PHY_ZIP_CODE", mcsCviewDriver21Dto.PhyZipCode);
                // Holds either the caller's non-zero key or the value just assigned from getMaxId.
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "UID1", mcsCviewDriver21Dto.Uid1);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "XML_GEN_TS", mcsCviewDriver21Dto.XmlGenTs);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLT_TYPE", mcsCviewDriver21Dto.FleetType);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "DBA_NAME", mcsCviewDriver21Dto.DBAName);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "STATUS", mcsCviewDriver21Dto.Status);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "IDR_XML_GEN_TS", mcsCviewDriver21Dto.IDRXmlGenTs);
                _daoImpl.AddRange(cmd,aidbdtparam3);
                // The affected-row count is not returned; database failures arrive as DbException
                // and are handled below.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // The log line includes the Dto's properties as rendered by
                // SerializationUtil.InvokeMethods, so the failing input is visible, and the
                // rethrown DaoException keeps the original exception as its inner exception.
                logger.fatal("Exception in McsCviewDriver21DaoSql.insertMcsCviewDriver21Dto()-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver21Dto) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCviewDriver21DaoSql.insertMcsCviewDriver21Dto():" + dbe.Message, dbe);
            }
            finally
            {
                // Runs on success and on failure: the command is disposed, the connection closed,
                // and only then the UID lock released, so no other insert in the process can read
                // MAX(UID1) before this row is written or abandoned.
                if (cmd != null)
                   cmd.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
                if (uidLockTaken)
                    Monitor.Exit(uidAssignLock);
            }

            logger.debug("Exiting McsCviewDriver21DaoSql.insertMcsCviewDriver21Dto()");
        }




        /// <summary>
        /// Returns the row with the given UID1 mapped by rsToDto, or null when no row matches; the
        /// reader is advanced only once, so only the first match is mapped.
        /// </summary>
        public Model.McsCviewDriver21Dto getMcsCviewDriver21Dto(int uid1)
        {
            logger.debug("Entering McsCviewDriver21DaoSql.getMcsCviewDriver21Dto()");
            // paramsInfo only describes the inputs in the failure log.
            var paramsInfo = new Dictionary<string, object>();
            paramsInfo.Add("uid1", uid1);

            Model.McsCviewDriver21Dto rowEntry = null;
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection,SQL_GET_MCS_CVIEW_DRIVER_21);

                IDbDataParameter[] aidbdtparam3 = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int ipara1 = 0;
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "UID1", uid1);
                _daoImpl.AddRange(cmd , aidbdtparam3);
                dr = cmd.ExecuteReader();
                // On an empty result Read returns false, rowEntry stays null, and null is what the
                // caller receives.
                if (dr.Read())
                {
                    rowEntry = rsToDto(dr);
                }

            }
            catch (DbException dbe)
            {
                // Only DbException is caught; other exception types pass through unwrapped, though
                // the finally block still closes everything.
                logger.fatal("Exception in McsCviewDriver21DaoSql.getMcsCviewDriver21Dto()-Data[" + SerializationUtil.GiveStringOfParas(paramsInfo) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCviewDriver21DaoSql.getMcsCviewDriver21Dto():" + dbe.Message, dbe);
            }
            finally
            {
                // Each object is checked for null because an earlier step may have thrown before
                // it was assigned.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }


            logger.debug("Exiting McsCviewDriver21DaoSql.getMcsCviewDriver21Dto()");
            return rowEntry;
        }



        /// <summary>
        /// Writes every column of the Dto back to the row whose UID1 equals Dto.Uid1; properties
        /// the caller left unset replace the stored values with whatever they hold, so a Dto read
        /// through getMcsCviewDriver21Dto and then changed keeps the other columns intact.
        /// </summary>
        public void updateMcsCviewDriver21Dto(Model.McsCviewDriver21Dto mcsCviewDriver21Dto)
        {
            logger.debug("Entering McsCviewDriver21DaoSql.updateMcsCviewDriver21Dto()");

            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_UPDATE_MCS_CVIEW_DRIVER_21);

                // 33 parameters: the 32 SET values plus UID1 for the WHERE clause; this count and
                // the populate calls below must stay in step.
                IDbDataParameter[] aidbdtparam3 = _daoImpl.CreateIDbDataParameter(cmd, 33);
                int ipara2 = 0;
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "ADDR_TYPE_MAIL_CD", mcsCviewDriver21Dto.AddrTypeMailCd);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "ADDR_TYPE_PHY_CD", mcsCviewDriver21Dto.AddrTypePhyCd);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "CREATE_TS", mcsCviewDriver21Dto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "FLEET_EFF_DATE", mcsCviewDriver21Dto.FleetEffDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "FLEET_EXPIRE_DATE", mcsCviewDriver21Dto.FleetExpireDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "FLEET_NUMBER", mcsCviewDriver21Dto.FleetNumber);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "FLEET_STATUS_CODE", mcsCviewDriver21Dto.FleetStatusCode);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "FLEET_STATUS_DATE", mcsCviewDriver21Dto.FleetStatusDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "FLEET_UPDATE_DATE", mcsCviewDriver21Dto.FleetUpdateDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "IRP_ACCOUNT_NUMBER", mcsCviewDriver21Dto.IrpAccountNumber);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "IRP_ACCOUNT_TYPE", mcsCviewDriver21Dto.IrpAccountType);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "IRP_CARRIER_ID_NUMBER", mcsCviewDriver21Dto.IrpCarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "LEGAL_NAME", mcsCviewDriver21Dto.LegalName);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "MAIL_CITY", mcsCviewDriver21Dto.MailCity);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "MAIL_COUNTRY", mcsCviewDriver21Dto.MailCountry);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "MAIL_COUNTY", mcsCviewDriver21Dto.MailCounty);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "MAIL_STATE", mcsCviewDriver21Dto.MailState);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "MAIL_STREET_LINE_1", mcsCviewDriver21Dto.MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "MAIL_STREET_LINE_2", mcsCviewDriver21Dto.MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "MAIL_ZIP_CODE", mcsCviewDriver21Dto.MailZipCode);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "PHY_CITY", mcsCviewDriver21Dto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "PHY_COUNTRY", mcsCviewDriver21Dto.PhyCountry);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "PHY_COUNTY", mcsCviewDriver21Dto.PhyCounty);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "PHY_STATE", mcsCviewDriver21Dto.PhyState);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "PHY_STREET_LINE_1", mcsCviewDriver21Dto.PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "PHY_STREET_LINE_2", mcsCviewDriver21Dto.PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "PHY_ZIP_CODE", mcsCviewDriver21Dto.PhyZipCode);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "XML_GEN_TS", mcsCviewDriver21Dto.XmlGenTs);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "FLT_TYPE", mcsCviewDriver21Dto.FleetType);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "DBA_NAME", mcsCviewDriver21Dto.DBAName);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "STATUS", mcsCviewDriver21Dto.Status);
                // UID1 is bound only to find the row; the SQL never changes it.
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "UID1", mcsCviewDriver21Dto.Uid1);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara2++], "IDR_XML_GEN_TS", mcsCviewDriver21Dto.IDRXmlGenTs);
                _daoImpl.AddRange(cmd,aidbdtparam3);
                // The affected-row count is dropped, so updating a missing row returns normally.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsCviewDriver21DaoSql.updateMcsCviewDriver21Dto()-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver21Dto) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCviewDriver21DaoSql.updateMcsCviewDriver21Dto():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                   cmd.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
            }

                logger.debug("Exiting McsCviewDriver21DaoSql.updateMcsCviewDriver21Dto()");
        }



        /// <summary>
        /// Removes the row with the given UID1 using a single bound parameter; a key that does not
        /// exist completes without error.
        /// </summary>
        public void deleteMcsCviewDriver21Dto(int uid1)
        {

            logger.debug("Entering McsCviewDriver21DaoSql.deleteMcsCviewDriver21Dto()");

            var paramsInfo = new Dictionary<string, object>();
            paramsInfo.Add("uid1", uid1);

            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection,SQL_DELETE_MCS_CVIEW_DRIVER_21);

                IDbDataParameter[] aidbdtparam5 = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int ipara1 = 0;
                _daoImpl.PopulateIDbDataParameter(aidbdtparam5[ipara1++], "UID1", uid1);
                _daoImpl.AddRange(cmd,aidbdtparam5);
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsCviewDriver21DaoSql.deleteMcsCviewDriver21Dto()-Data[" + SerializationUtil.GiveStringOfParas(paramsInfo) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCviewDriver21DaoSql.deleteMcsCviewDriver21Dto():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                   cmd.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
            }

            logger.debug("Exiting McsCviewDriver21DaoSql.deleteMcsCviewDriver21Dto()");


        }



        /// <summary>
        /// Maps the reader's current row to a new Dto by column name, so it must only be called
        /// after dr.Read() has returned true. It works for any SELECT that returns all the table's
        /// columns, including the paged result of GET_T0021_DRIVER_DTOS, whose extra ROW_NUM column
        /// is never read.
        /// </summary>
        private Model.McsCviewDriver21Dto rsToDto(IDataReader dr)
        {
            logger.debug("entering McsCviewDriver21DaoSql.rsToDto()");

            Model.McsCviewDriver21Dto mcsCviewDriver21Dto = null;
            // A null reader yields null rather than an exception; that is the only case in which
            // this returns null.
            if (dr != null)
            {
                mcsCviewDriver21Dto = new Model.McsCviewDriver21Dto();
                // Conversions, including how a NULL column becomes a value, are left to the IDao
                // getters; FLEET_NUMBER is read as a short and the account and carrier numbers as
                // int, the same types the lookup methods bind.
                mcsCviewDriver21Dto.AddrTypeMailCd = _daoImpl.getStringValue(dr, "ADDR_TYPE_MAIL_CD");
                mcsCviewDriver21Dto.AddrTypePhyCd = _daoImpl.getStringValue(dr, "ADDR_TYPE_PHY_CD");
                mcsCviewDriver21Dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsCviewDriver21Dto.FleetEffDate = _daoImpl.getDateTimeValue(dr, "FLEET_EFF_DATE");
                mcsCviewDriver21Dto.FleetExpireDate = _daoImpl.getDateTimeValue(dr, "FLEET_EXPIRE_DATE");
                mcsCviewDriver21Dto.FleetNumber = _daoImpl.getShortValue(dr, "FLEET_NUMBER");
                mcsCviewDriver21Dto.FleetStatusCode = _daoImpl.getStringValue(dr, "FLEET_STATUS_CODE");
                mcsCviewDriver21Dto.FleetStatusDate = _daoImpl.getDateTimeValue(dr, "FLEET_STATUS_DATE");
                mcsCviewDriver21Dto.FleetUpdateDate = _daoImpl.getDateTimeValue(dr, "FLEET_UPDATE_DATE");
                mcsCviewDriver21Dto.IrpAccountNumber = _daoImpl.getIntValue(dr, "IRP_ACCOUNT_NUMBER");
                mcsCviewDriver21Dto.IrpAccountType = _daoImpl.getStringValue(dr, "IRP_ACCOUNT_TYPE");
                mcsCviewDriver21Dto.IrpCarrierIdNumber = _daoImpl.getIntValue(dr, "IRP_CARRIER_ID_NUMBER");
                mcsCviewDriver21Dto.LegalName = _daoImpl.getStringValue(dr, "LEGAL_NAME");
                mcsCviewDriver21Dto.MailCity = _daoImpl.getStringValue(dr, "MAIL_CITY");
                mcsCviewDriver21Dto.MailCountry = _daoImpl.getStringValue(dr, "MAIL_COUNTRY");
                mcsCviewDriver21Dto.MailCounty = _daoImpl.getStringValue(dr, "MAIL_COUNTY");
                mcsCviewDriver21Dto.MailState = _daoImpl.getStringValue(dr, "MAIL_STATE");
                mcsCviewDriver21Dto.MailStreetLine1 = _daoImpl.getStringValue(dr, "MAIL_STREET_LINE_1");
                mcsCviewDriver21Dto.MailStreetLine2 = _daoImpl.getStringValue(dr, "MAIL_STREET_LINE_2");
                mcsCviewDriver21Dto.MailZipCode = _daoImpl.getStringValue(dr, "MAIL_ZIP_CODE");
                mcsCviewDriver21Dto.PhyCity = _daoImpl.getStringValue(dr, "PHY_CITY");
                mcsCviewDriver21Dto.PhyCountry = _daoImpl.getStringValue(dr, "PHY_COUNTRY");
                mcsCviewDriver21Dto.PhyCounty = _daoImpl.getStringValue(dr, "PHY_COUNTY");
                mcsCviewDriver21Dto.PhyState = _daoImpl.getStringValue(dr, "PHY_STATE");
                mcsCviewDriver21Dto.PhyStreetLine1 = _daoImpl.getStringValue(dr, "PHY_STREET_LINE_1");
                mcsCviewDriver21Dto.PhyStreetLine2 = _daoImpl.getStringValue(dr, "PHY_STREET_LINE_2");
                mcsCviewDriver21Dto.PhyZipCode = _daoImpl.getStringValue(dr, "PHY_ZIP_CODE");
                // Uid1 is read back from the row, so a Dto obtained here can go straight to
                // updateMcsCviewDriver21Dto, or its key to deleteMcsCviewDriver21Dto.
                mcsCviewDriver21Dto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mcsCviewDriver21Dto.XmlGenTs = _daoImpl.getDateTimeValue(dr, "XML_GEN_TS");
                mcsCviewDriver21Dto.FleetType = _daoImpl.getStringValue(dr, "FLT_TYPE");
                mcsCviewDriver21Dto.DBAName = _daoImpl.getStringValue(dr, "DBA_NAME");
                mcsCviewDriver21Dto.Status = _daoImpl.getStringValue(dr, "STATUS");
                mcsCviewDriver21Dto.IDRXmlGenTs = _daoImpl.getDateTimeValue(dr, "IDR_XML_GEN_TS");

            }
            logger.debug("exiting McsCviewDriver21DaoSql.rsToDto()");
            return mcsCviewDriver21Dto;
        }


        //*******************************************
        // McsCviewDriver21DaoSql.truncateMcsCviewDriver21 method
        //******************************************

        public int truncateMcsCviewDriver21()
        {

            // Removes every row with the TRUNCATE statement and returns whatever ExecuteNonQuery
            // reports for it, which is not necessarily the number of rows removed.
            logger.debug("McsCviewDriver21DaoSql.truncateMcsCviewDriver21()");

            IDbConnection dbConnection = null;
            IDbCommand cmd = null;

            // Stays 0 if the statement never runs.
            int count = 0;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, DELETE_FROM_MCS_CVIEW_DRIVER_21);
                count = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Every exception type is caught, logged with the exception object, and rethrown
                // as DaoException with the original as inner exception.
                logger.fatal("Exception in  McsCviewDriver21DaoSql.truncateMcsCviewDriver21() - Exception : " + ex.Message, ex);
                throw new DaoException("McsCviewDriver21DaoSql.truncateMcsCviewDriver21() : " + ex.Message, ex);
            }
            finally
            {
                logger.debug("exiting McsCviewDriver21DaoSql.truncateMcsCviewDriver21() ");
                if (cmd != null)
                    cmd.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("exiting McsCviewDriver21DaoSql.truncateMcsCviewDriver21()");
            return count;
        }

        //*********************************************************
        //McsCviewDriver21DaoSql.getT0021DriverDtosByFltDetails
        //*********************************************************
        /// <summary>
        /// This returns the latest Dto for the given fleet details
        /// </summary>

        private static string GET_T0021_DRIVER_DTO_BY_FLT_DETAILS = @"SELECT *
                                FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21 T21
                                WHERE  UID1 = (SELECT Max(UID1)
                                               FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21
                                               WHERE  T21.IRP_ACCOUNT_NUMBER = IRP_ACCOUNT_NUMBER
                                                      AND T21.FLEET_NUMBER = FLEET_NUMBER
                                                      AND T21.FLEET_EXPIRE_DATE = FLEET_EXPIRE_DATE)
                                       AND T21.IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER
                                       AND T21.FLEET_NUMBER = @FLEET_NUMBER
                                       AND T21.FLEET_EXPIRE_DATE = @FLEET_EXPIRE_DATE ";


        /// <summary>
        /// Returns, for one account number, fleet number and exact expiry date, the row with the
        /// highest UID1 among matching rows, or null when none match; with keys assigned by
        /// getMaxId, the highest is the last inserted. Example: rows with UID1 5 and 9 for the same
        /// account, fleet and expiry give the row with UID1 9, while a row with a different expiry
        /// date does not match at all.
        /// </summary>
        public Model.McsCviewDriver21Dto getT0021DriverDtosByFltDetails(int accountNbr, short fltNbr, DateTime flExpD)
        {
            logger.debug("Entering McsCviewDriver21DaoSql.getT0021DriverDtosByFltDetails()");

            var paramsInfo = new Dictionary<string, object>();
            paramsInfo.Add("accountNbr", accountNbr);
            paramsInfo.Add("fltNbr", fltNbr);
            paramsInfo.Add("flExpD", flExpD);

            Model.McsCviewDriver21Dto rowEntry = null;
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                // The correlated subquery limits each row to the MAX(UID1) of its own account,
                // fleet and expiry group, and the outer filters then select the requested group.
                cmd = _daoImpl.CreateIDbCommand(dbConnection,GET_T0021_DRIVER_DTO_BY_FLT_DETAILS);
                IDbDataParameter[] aidbdtparam3 = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int ipara1 = 0;
                // fltNbr is bound as a short and flExpD as a DateTime; the expiry must equal the
                // stored value exactly, time of day included, to match.
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++],"IRP_ACCOUNT_NUMBER", accountNbr);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLEET_NUMBER", fltNbr);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FLEET_EXPIRE_DATE", flExpD);
                _daoImpl.AddRange(cmd , aidbdtparam3);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    rowEntry = rsToDto(dr);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsCviewDriver21DaoSql.getT0021DriverDtosByFltDetails()-Data[" + SerializationUtil.GiveStringOfParas(paramsInfo) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCviewDriver21DaoSql.getT0021DriverDtosByFltDetails():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting McsCviewDriver21DaoSql.getT0021DriverDtosByFltDetails()");
            return rowEntry;
        }

        /// <summary>
        /// Paged list of current rows, one per account and fleet: the innermost subquery finds the
        /// latest FLEET_EXPIRE_DATE for the pair, with {0} adding an optional limit on
        /// B.FLEET_EFF_DATE, and the next subquery keeps the highest UID1 at that expiry. Rows with
        /// STATUS 'D' are dropped, while a NULL STATUS counts as '' and is kept, and {1} appends
        /// more filters on T21A. ROW_NUMBER orders by account, fleet and expiry, and BETWEEN
        /// includes both limits, so limits of 1 and 50 return up to 50 rows.
        /// </summary>
        private static string GET_T0021_DRIVER_DTOS = @"SELECT RESULT.*
                                                FROM   (SELECT Row_number()
                                                                 OVER (
                                                                   ORDER BY T21.IRP_ACCOUNT_NUMBER,
                                                                   T21.FLEET_NUMBER, 
                                                                   T21.FLEET_EXPIRE_DATE ASC) ROW_NUM,
                                                               T21.*
                                                        FROM   (SELECT *
                                                                FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21 T21A
                                                                WHERE  UID1 = (SELECT Max(UID1)
                                                                               FROM  " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21
                                                                               WHERE  T21A.IRP_ACCOUNT_NUMBER = IRP_ACCOUNT_NUMBER
                                                                                      AND T21A.FLEET_NUMBER = FLEET_NUMBER
                                                                                      AND T21A.FLEET_EXPIRE_DATE = FLEET_EXPIRE_DATE
                                                                                      AND FLEET_EXPIRE_DATE = (SELECT Max(FLEET_EXPIRE_DATE)
                                                                                                                 FROM   " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21 B
                                                                                                                 WHERE  T21A.IRP_ACCOUNT_NUMBER = B.IRP_ACCOUNT_NUMBER
                                                                                                                        AND T21A.FLEET_NUMBER = B.FLEET_NUMBER
                                                                                                                        {0})) 
                                                                                      AND ISNULL(T21A.STATUS,'') !='D' {1})T21)RESULT
                                                WHERE  RESULT.ROW_NUM BETWEEN @LOWERLIMIT AND @UPPERLIMIT"; 

        /// <summary>
        /// Builds and runs GET_T0021_DRIVER_DTOS with filters chosen from the arguments and
        /// settings, and returns the mapped rows at positions startIndex through endIndex, or an
        /// empty list when none fall in that range. The date filter applies only when both dates
        /// differ from DateTime.MinValue. When currentTransaction equals CviewOperationCodes.ALL,
        /// only rows not yet generated are listed: IDR_XML_GEN_TS is checked when isForIDR is true,
        /// and XML_GEN_TS otherwise.
        /// </summary>
        public List<Model.McsCviewDriver21Dto> getT0021DriverDtos(DateTime fromDate, DateTime toDate, Int32 startIndex, Int32 endIndex, bool onlyDeleted, string currentTransaction,bool isForIDR)
        {
            logger.debug("Entering McsCviewDriver21DaoSql.getT0021DriverDtos()");

            // Only the dates are recorded for the failure log; the paging and filter arguments are
            // not.
            var paramsInfo = new Dictionary<string, object>();
            paramsInfo.Add("fromDate", fromDate);
            paramsInfo.Add("toDate", toDate);

            // Still holds the {0} and {1} placeholders; the SQL is runnable only after the
            // string.Format further down.
            string sql = GET_T0021_DRIVER_DTOS;
            List<Model.McsCviewDriver21Dto> result = new List<Model.McsCviewDriver21Dto>();
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                // The parameter count must match what is filled in below: 4 only when both dates
                // are set, otherwise 2 for the row limits. The @FROM_DATE/@TO_DATE filter below
                // is added under the same condition, so every named parameter is bound.
                int iTotalParam = (fromDate != DateTime.MinValue && toDate != DateTime.MinValue) ? 4 : 2;
                // sWhere collects the text for {1}, which filters T21A rows, and strTemp the text
                // for {0}, which goes inside the max-expiry subquery on alias B; each piece begins
                // with AND so it can follow the conditions already there.
                string sWhere = string.Empty;
                string strTemp = string.Empty;
                // When the setting is N, in any letter case, trailer fleets are left out; the
                // fleet type value is written into the SQL text, not bound as a parameter.
                if (StringUtil.equalsIgnoreCase(UtilSettings.ALLOW_TRAILERS_IN_CVIEW_SAFER, "N"))
                {
                    sWhere += " AND T21A.FLT_TYPE !='" + FleetTypes.Trailer + "'"; 
                }
                // The two ALL checks differ only in isForIDR, so at most one of them adds a
                // clause; the single & in the second evaluates both operands, which for bools
                // gives the same result as &&.
                if (currentTransaction == CviewOperationCodes.ALL && !isForIDR)
                {
                    // A row counts as not yet generated when its timestamp is NULL or compares
                    // equal to an empty string.
                    sWhere += " AND (T21A.XML_GEN_TS='' OR T21A.XML_GEN_TS IS NULL)";
                }
                if (currentTransaction == CviewOperationCodes.ALL & isForIDR)
                {
                    sWhere += " AND (T21A.IDR_XML_GEN_TS='' OR T21A.IDR_XML_GEN_TS IS NULL)";
                }
                int ipara1 = 0;
                IDbDataParameter[] aidbdtparam3;
                // The date clause keeps rows whose effective date falls in [fromDate, toDate), or
                // whose create timestamp falls in that range, with {0} inside the second branch.
                // Example: fromDate at the start of one day and toDate at the start of the next
                // selects that whole day and nothing of the next one.
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    sWhere += " AND (T21A.FLEET_EFF_DATE >= @FROM_DATE AND T21A.FLEET_EFF_DATE < @TO_DATE " +
                                          " OR (T21A.CREATE_TS >=@FROM_DATE AND T21A.CREATE_TS <@TO_DATE {0}))";
                    string futureEffSameDay = string.Empty;
                    // Unless same-day future effective dates are allowed, rows picked by create
                    // time must also be effective already; when they are allowed, the placeholder
                    // is filled with nothing.
                    if (!StringUtil.equalsIgnoreCase(UtilSettings.ALLOW_FUTURE_EFF_ON_SAME_DAY, "Y"))
                    {
                        futureEffSameDay = " AND T21A.FLEET_EFF_DATE <= GETDATE()";
                    }
                    // This Format fills the {0} in the date clause now, before sWhere is passed as
                    // an argument to the template, so no placeholder is left in the final SQL.
                    sWhere = String.Format(sWhere, futureEffSameDay);
                }

                // The same setting also narrows the innermost max-expiry search, so only rows
                // effective no later than the grace period in days from now count when choosing
                // the latest expiry. Example: a grace period of 3 yields B.FLEET_EFF_DATE <=
                // (GETDATE()+3), so a renewal that becomes effective in 5 days does not yet
                // replace the current expiry.
                if (!StringUtil.equalsIgnoreCase(UtilSettings.ALLOW_FUTURE_EFF_ON_SAME_DAY, "Y"))
                {
                    // The setting is converted by StringUtil.ConvertToInt and written into the SQL
                    // as text; what a missing or non-numeric value produces is up to that helper.
                    Int32 futureGP = StringUtil.ConvertToInt(UtilSettings.FUTURE_EFF_GRACE_PERIOD);
                    strTemp += " AND B.FLEET_EFF_DATE <= (GETDATE()+" + futureGP.ToString() + ") ";
                }

                // {0} receives strTemp and {1} receives sWhere; either may be empty, which leaves
                // the base query unchanged at that spot.
                sql = string.Format(sql, strTemp, sWhere);
                cmd = _daoImpl.CreateIDbCommand(dbConnection,sql);

                // iTotalParam came from the same date test that added the clause, so the array
                // holds exactly the parameters filled below.
                aidbdtparam3 = _daoImpl.CreateIDbDataParameter(cmd, iTotalParam);
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FROM_DATE", fromDate);
                    _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "TO_DATE", toDate);
                }
                // The paging limits are always bound and are compared inclusively with ROW_NUM,
                // which starts at 1.
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "LOWERLIMIT", startIndex);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "UPPERLIMIT", endIndex);

                _daoImpl.AddRange(cmd,aidbdtparam3);
                dr = cmd.ExecuteReader();
                // Every row in the page is mapped. The outer query has no ORDER BY, so ROW_NUM
                // decides which rows are in the page, while the order they are read in is left to
                // the database.
                while (dr.Read())
                {
                    result.Add(rsToDto(dr));
                }
            }
            catch (Exception dbe)
            {
                // This method catches every exception type, so failures while building the SQL
                // text are also wrapped in DaoException.
                logger.fatal("Exception in McsCviewDriver21DaoSql.getT0021DriverDtos()-Data[" + SerializationUtil.GiveStringOfParas(paramsInfo) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCviewDriver21DaoSql.getT0021DriverDtos():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsCviewDriver21DaoSql.getT0021DriverDtos()");
            return result;
        }



        //*********************************************************
        //McsCviewDriver21DaoSql.getMaxId
        //*********************************************************
        /// <summary>
        /// GET Max ID
        /// </summary>

        private static string GET_MAX_ID = @"SELECT MAX(UID1) AS MAX_ID FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21";
        
        /// <summary>
        /// Returns one more than the highest UID1 in the table and opens its own connection for the
        /// read; insertMcsCviewDriver21Dto calls it while holding uidAssignLock. Example: a highest
        /// UID1 of 41 returns 42.
        /// </summary>
        public int getMaxId()
        {
            logger.debug("Entering McsCviewDriver21DaoSql.getMaxId()");
           
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // id starts at -1, so the method returns 0 if no row is read. SELECT MAX always yields
            // one row, so the value normally comes from getIntValue, and what that returns for the
            // NULL of an empty table is up to IDao.
            int id = -1;

            try
            {
                // The connection and the command are created on one line; the command runs without
                // parameters.
                dbConnection = _daoImpl.getDatabaseConnection();                cmd = _daoImpl.CreateIDbCommand(dbConnection,GET_MAX_ID);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    id = _daoImpl.getIntValue(dr, "MAX_ID");
                }
                // The increment runs after the read either way, so the result is the next key and
                // never the current maximum.
                id = id + 1;
            }
            catch (Exception dbe)
            {
                logger.fatal("Exception in McsCviewDriver21DaoSql.getMaxId()" + dbe.Message,dbe);
                // Unlike the other methods, failures are rethrown as a plain Exception rather than
                // DaoException, so callers that catch only DaoException will not catch this one.
                throw new Exception("Exception in McsCviewDriver21DaoSql.getMaxId()" + dbe.Message,dbe); 
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("exiting McsCviewDriver21DaoSql.getMaxId()");
            return id;
        }


        

        /// <summary>
        /// Selects every row for one account and fleet whose expiry equals the latest expiry stored
        /// for that pair; several rows can share that expiry, one per UID1, and no ORDER BY is
        /// given.
        /// </summary>
        private static string SQL_GET_MCS_CVIEW_DRIVER_21_Fleet = @"SELECT *
                                                                    FROM   " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21
                                                                    WHERE  IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER
                                                                           AND FLEET_NUMBER = @FLEET_NUMBER
                                                                           AND Fleet_expire_date = (SELECT Max(Fleet_expire_date)
                                                                                                    FROM   " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21 t1
                                                                                                    WHERE  t1.IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER
                                                                                                           AND t1.FLEET_NUMBER = @FLEET_NUMBER) ";

        /// <summary>
        /// Getting Dto by  maximum expiry year
        /// </summary>
        /// <param name="account_nbr"></param>
        /// <param name="fleet_nbr"></param>
        public Model.McsCviewDriver21Dto getMcsCviewDriver21DtobyMaxExpYear(int account_nbr, short fleet_nbr)
        {
            // Returns the first row from SQL_GET_MCS_CVIEW_DRIVER_21_Fleet, or null when the
            // account and fleet have no rows; which of several rows at the latest expiry comes
            // first is left to the database.
            logger.debug("Entering McsCviewDriver21DaoSql.getMcsCviewDriver21DtobyMaxExpYear()");

            var paramsInfo = new Dictionary<string, object>();
            paramsInfo.Add("IRP_ACCOUNT_NUMBER", account_nbr);
            paramsInfo.Add("FLEET_NUMBER", fleet_nbr);

            Model.McsCviewDriver21Dto rowEntry = null;
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection,SQL_GET_MCS_CVIEW_DRIVER_21_Fleet);
                // Two parameters cover four placeholders, because @IRP_ACCOUNT_NUMBER and
                // @FLEET_NUMBER each appear in the outer query and again in the subquery.
                IDbDataParameter[] aidbdtparam3 = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int ipara1 = 0;
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++],"IRP_ACCOUNT_NUMBER", account_nbr);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++],"FLEET_NUMBER", fleet_nbr);
                _daoImpl.AddRange(cmd , aidbdtparam3);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    rowEntry = rsToDto(dr);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsCviewDriver21DaoSql.getMcsCviewDriver21DtobyMaxExpYear()-Data[" + SerializationUtil.GiveStringOfParas(paramsInfo) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCviewDriver21DaoSql.getMcsCviewDriver21DtobyMaxExpYear():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting McsCviewDriver21DaoSql.getMcsCviewDriver21DtobyMaxExpYear()");
            return rowEntry;
        }

        private static string SQL_GET_DUPLICATE_FLEET_FROM_DRIVER_21 = @"SELECT *
                                                                        FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21 A
                                                                        WHERE  ( ( A.FLEET_EFF_DATE >= @FROM_DATE
                                                                                   AND A.FLEET_EFF_DATE < @TO_DATE )
                                                                                  OR ( A.CREATE_TS >= @FROM_DATE
                                                                                       AND A.CREATE_TS < @TO_DATE
                                                                                       AND A.FLEET_EFF_DATE <= Getdate() ) )
                                                                               AND EXISTS (SELECT 1
                                                                                           FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_21
                                                                                           WHERE  IRP_ACCOUNT_NUMBER = A.IRP_ACCOUNT_NUMBER
                                                                                                  AND FLEET_NUMBER = A.FLEET_NUMBER
                                                                                                  AND FLEET_EXPIRE_DATE > A.FLEET_EXPIRE_DATE
                                                                                                  AND ( ( FLEET_EFF_DATE >= @FROM_DATE
                                                                                                          AND FLEET_EFF_DATE < @TO_DATE )
                                                                                                         OR ( CREATE_TS >= @FROM_DATE
                                                                                                              AND CREATE_TS < @TO_DATE
                                                                                                              AND FLEET_EFF_DATE <= Getdate() ) ))";
        /// <summary>
        /// Gets the list of duplicate fleet records
        /// </summary>
        public List<Model.McsCviewDriver21Dto> getDuplicateFleetRecordsFromDriverTable(DateTime fromDate, DateTime toDate)
        {
            // Returns every row that SQL_GET_DUPLICATE_FLEET_FROM_DRIVER_21 finds superseded
            // within the window, or an empty list; each date is bound once by name, though it is
            // used in both the outer and the inner conditions.
            logger.debug("Entering McsCviewDriver21DaoSql.getDuplicateFleetRecordsFromDriverTable()");

            var paramsInfo = new Dictionary<string, object>();
            paramsInfo.Add("FROM_DATE", fromDate);
            paramsInfo.Add("TO_DATE", toDate);
            List<Model.McsCviewDriver21Dto> result = new List<Model.McsCviewDriver21Dto>();
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection,SQL_GET_DUPLICATE_FLEET_FROM_DRIVER_21);
                IDbDataParameter[] aidbdtparam3 = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int ipara1 = 0;
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "FROM_DATE", fromDate);
                _daoImpl.PopulateIDbDataParameter(aidbdtparam3[ipara1++], "TO_DATE", toDate);
                _daoImpl.AddRange(cmd , aidbdtparam3);
                dr = cmd.ExecuteReader();
                // Every matching row is mapped, so a fleet appears more than once when it has
                // several older rows in the window.
                while(dr.Read())
                {
                    result.Add(rsToDto(dr));
                }
            }
            catch (Exception dbe)
            {
                // Every exception type is caught here, logged with the two dates and wrapped in
                // DaoException.
                logger.fatal("Exception in McsCviewDriver21DaoSql.getDuplicateFleetRecordsFromDriverTable()-Data[" + SerializationUtil.GiveStringOfParas(paramsInfo) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCviewDriver21DaoSql.getDuplicateFleetRecordsFromDriverTable():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("exiting McsCviewDriver21DaoSql.getDuplicateFleetRecordsFromDriverTable()");
            return result;
        }

    }
}
