/*
 * Stores and reads rows of the MCS_PMT_DRIVER table in SCHEMA, and maps each row to and from a
 * PermitDriverDailyDto, working through an injected IDao that supplies connections, commands,
 * named parameters and typed column readers. Insert, fetch, update and delete of a single row are
 * keyed on UID1, and getMaxId supplies the next UID1 when an insert arrives with UID1 of zero. The
 * paged and lookup queries keep, for each group of related rows, only the row with the highest
 * UID1. Two further queries join the permit, supplement, vehicle, owner address and client tables
 * in SCHEMA_TRANS to build DTOs from transactional data, and a truncate empties the driver table.
 * Each public method opens its own connection and closes it in a finally block, so no connection,
 * command or reader is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// SQL-backed implementation of PermitDriverDailyDao. Every public method depends on _daoImpl
    /// and logger being assigned, which only the IDao constructor does here. The SQL texts below
    /// are static strings built once, when the type is initialized, by concatenating the SCHEMA and
    /// SCHEMA_TRANS constants and other static values.
    /// </summary>
    public class PermitDriverDaliyDaoSql : BasicDao, PermitDriverDailyDao
    {
        #region SQL DEFINITION
        /// <summary>
        /// Inserts one row across 29 columns. Each column has a same-named @ parameter, and
        /// insertPermitDriverDailyDto binds all 29 by name. Adding a column here needs a matching
        /// parameter there and a larger count passed to CreateIDbDataParameter.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_CVIEW_DRIVER = @"Insert into " + SCHEMA + @".MCS_PMT_DRIVER
            (UID1
           ,APP_TYPE
           ,ACCOUNT_NUMBER
           ,PERMIT_NUMBER
           ,PERMIT_TYPE
           ,PERMIT_START_DATE
           ,PERMIT_END_DATE
           ,PERMIT_STATUS
           ,ORIGIN
           ,DESTINATION
           ,USDOT
           ,TIN
           ,DBA_NAME
           ,REGISTRANT_NAME
           ,VIN
           ,PLATE_NBR
           ,PLATE_STATE
           ,VEH_TYPE
           ,VEH_MAKE
           ,VEH_CCYY
           ,VEH_UNIT_NBR
           ,STREET_ADDR
           ,CITY
           ,ZIP_CODE
           ,COUNTY
           ,STATE
           ,COMMENT
           ,CREATE_TS
           ,XML_GEN_TS)
     VALUES
           (@UID1
           ,@APP_TYPE
           ,@ACCOUNT_NUMBER
           ,@PERMIT_NUMBER
           ,@PERMIT_TYPE
           ,@PERMIT_START_DATE
           ,@PERMIT_END_DATE
           ,@PERMIT_STATUS
           ,@ORIGIN
           ,@DESTINATION
           ,@USDOT
           ,@TIN
           ,@DBA_NAME
           ,@REGISTRANT_NAME
           ,@VIN
           ,@PLATE_NBR
           ,@PLATE_STATE
           ,@VEH_TYPE
           ,@VEH_MAKE
           ,@VEH_CCYY
           ,@VEH_UNIT_NBR
           ,@STREET_ADDR
           ,@CITY
           ,@ZIP_CODE
           ,@COUNTY
           ,@STATE
           ,@COMMENT
           ,@CREATE_TS
           ,@XML_GEN_TS)";

        private static string SQL_GET_MCS_PERMIT_CVIEW_DRIVER = @"Select * from " + SCHEMA + @".MCS_PMT_DRIVER
            where UID1 = @UID1";

        /// <summary>
        /// Overwrites all 28 non-key columns of the row with the given UID1, including CREATE_TS
        /// and XML_GEN_TS. When no row has that UID1 the statement affects nothing, and the calling
        /// method does not check the affected count, so it returns normally.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_CVIEW_DRIVER = @"Update " + SCHEMA + @".MCS_PMT_DRIVER
             SET APP_TYPE = @APP_TYPE
                ,ACCOUNT_NUMBER = @ACCOUNT_NUMBER
                ,PERMIT_NUMBER = @PERMIT_NUMBER
                ,PERMIT_TYPE = @PERMIT_TYPE
                ,PERMIT_START_DATE = @PERMIT_START_DATE
                ,PERMIT_END_DATE = @PERMIT_END_DATE
                ,PERMIT_STATUS = @PERMIT_STATUS
                ,ORIGIN = @ORIGIN
                ,DESTINATION = @DESTINATION
                ,USDOT = @USDOT
                ,TIN = @TIN
                ,DBA_NAME = @DBA_NAME
                ,REGISTRANT_NAME = @REGISTRANT_NAME
                ,VIN = @VIN
                ,PLATE_NBR = @PLATE_NBR
                ,PLATE_STATE = @PLATE_STATE
                ,VEH_TYPE = @VEH_TYPE
                ,VEH_MAKE = @VEH_MAKE 
                ,VEH_CCYY = @VEH_CCYY
                ,VEH_UNIT_NBR = @VEH_UNIT_NBR
                ,STREET_ADDR = @STREET_ADDR
                ,CITY = @CITY
                ,ZIP_CODE = @ZIP_CODE
                ,COUNTY = @COUNTY
                ,STATE = @STATE
                ,COMMENT = @COMMENT
                ,CREATE_TS = @CREATE_TS
                ,XML_GEN_TS = @XML_GEN_TS
            where UID1 = @UID1
";

        private static string SQL_DELETE_MCS_PERMIT_CVIEW_DRIVER = @"Delete from " + SCHEMA + @".MCS_PMT_DRIVER
            where UID1 = @UID1";

        /// <summary>
        /// An aggregate with no GROUP BY always yields exactly one row. MAX_ID is NULL when the
        /// table is empty. getMaxId reads this value and adds one.
        /// </summary>
        private static string GET_MAX_ID = @"SELECT MAX(UID1) AS MAX_ID FROM " + SCHEMA + @".MCS_PMT_DRIVER";
        #endregion SQL DEFINITION

        /// <summary>
        /// The only constructor that makes the object usable. It stores the data access helper,
        /// creates a logger tagged with this type and marks the instance as initialized.
        /// </summary>
        public PermitDriverDaliyDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(PermitDriverDaliyDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Assigns nothing. An instance built this way has no _daoImpl or logger set by this class,
        /// and every method here uses both.
        /// </summary>
        public PermitDriverDaliyDaoSql()
        {
        }

        /// <summary>
        /// Writes one DTO as a new row. When its UID1 is zero it first takes a new UID1 from
        /// getMaxId and writes that back onto the DTO, so the caller can read the assigned key
        /// afterwards. Null string fields are stored as empty strings. CREATE_TS is stamped with
        /// the local time of the call.
        /// </summary>
        public void insertPermitDriverDailyDto(PermitDriverDailyDto permitDriverDailyDto)
        {
            logger.debug("Entering PermitDriverDalitySql.insertpermitDriverDailyDto()");
            IDbConnection oConnection = null;
            IDbCommand oCmdObj = null;

            try
            {
                // getMaxId runs on its own connection, opened and closed before this method opens
                // its connection. It throws a plain Exception, which the DbException handler below
                // does not catch, so that failure reaches the caller unwrapped.
                if (permitDriverDailyDto.UID1 == 0)
                    permitDriverDailyDto.UID1 = getMaxId();

                oConnection = _daoImpl.getDatabaseConnection();
                oCmdObj = _daoImpl.CreateIDbCommand(oConnection, SQL_INSERT_MCS_PERMIT_CVIEW_DRIVER);

                // Allocates exactly 29 parameter slots, one for each column of the insert. The
                // index j must reach 29 after the last Populate call. A missing call leaves an
                // unfilled slot, and an extra call runs past the array.
                IDbDataParameter[] workParams = _daoImpl.CreateIDbDataParameter(oCmdObj, 29);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "UID1", permitDriverDailyDto.UID1);
                // APP_TYPE is always the literal "CRS" on insert. The DTO's ApplicationType is not
                // read here.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "APP_TYPE", "CRS");
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "ACCOUNT_NUMBER", permitDriverDailyDto.AccountNbr == 0 ? 0 : permitDriverDailyDto.AccountNbr);
                // Each string field is replaced with "" when null, so those columns receive an
                // empty string and not a null. The integer fields are passed through with their
                // value unchanged, zero included.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_NUMBER", permitDriverDailyDto.PermitNbr == null ? "" : permitDriverDailyDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_TYPE", permitDriverDailyDto.PermitType == null ? "" : permitDriverDailyDto.PermitType);
                // Start and end dates are bound exactly as held by the DTO, with no substitution.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_START_DATE", permitDriverDailyDto.PermitStartDate);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_END_DATE", permitDriverDailyDto.PermitEndDate);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_STATUS", permitDriverDailyDto.PermitStatus == null ? "" : permitDriverDailyDto.PermitStatus);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "ORIGIN", permitDriverDailyDto.PermitOrigin == null ? "" : permitDriverDailyDto.PermitOrigin);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "DESTINATION", permitDriverDailyDto.PermitDestination == null ? "" : permitDriverDailyDto.PermitDestination);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "USDOT", permitDriverDailyDto.UsdotNbr == 0 ? 0 : permitDriverDailyDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "TIN", permitDriverDailyDto.TinNbr == 0 ? 0 : permitDriverDailyDto.TinNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "DBA_NAME", permitDriverDailyDto.DBAName == null ? "" : permitDriverDailyDto.DBAName);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "REGISTRANT_NAME", permitDriverDailyDto.RegistrantName == null ? "" : permitDriverDailyDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VIN", permitDriverDailyDto.Vin == null ? "" : permitDriverDailyDto.Vin);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PLATE_NBR", permitDriverDailyDto.PlateNbr == null ? "" : permitDriverDailyDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PLATE_STATE", permitDriverDailyDto.PlateState == null ? "" : permitDriverDailyDto.PlateState);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VEH_TYPE", permitDriverDailyDto.VehicleType == null ? "" : permitDriverDailyDto.VehicleType);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VEH_MAKE", permitDriverDailyDto.ModelMake == null ? "" : permitDriverDailyDto.ModelMake);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VEH_CCYY", permitDriverDailyDto.ModelCCYY == 0 ? 0 : permitDriverDailyDto.ModelCCYY);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VEH_UNIT_NBR", permitDriverDailyDto.VehicleUnitNbr == null ? "" : permitDriverDailyDto.VehicleUnitNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "STREET_ADDR", permitDriverDailyDto.StreetAddress == null ? "" : permitDriverDailyDto.StreetAddress);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "CITY", permitDriverDailyDto.City == null ? "" : permitDriverDailyDto.City);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "ZIP_CODE", permitDriverDailyDto.ZipCode == null ? "" : permitDriverDailyDto.ZipCode);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "COUNTY", permitDriverDailyDto.County == null ? "" : permitDriverDailyDto.County);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "STATE", permitDriverDailyDto.State == null ? "" : permitDriverDailyDto.State);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "COMMENT", permitDriverDailyDto.Comment == null ? "" : permitDriverDailyDto.Comment);
                // CREATE_TS comes from the local clock at insert time, whatever CreateTs the DTO
                // holds. XML_GEN_TS on the next line is taken from the DTO.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "CREATE_TS", DateTime.Now);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "XML_GEN_TS", permitDriverDailyDto.XmlGenerationTs);

                _daoImpl.AddRange(oCmdObj, workParams);
                // The count of affected rows is discarded. Success means only that no exception
                // was thrown.
                oCmdObj.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Database errors are logged at fatal level with the provider message and then
                // rethrown as a general Exception. The original exception is kept as the inner
                // exception, so callers see a different type but lose no detail.
                logger.fatal("Exception in PermitDriverDalitySql.insertPermitDriverDailyDto()" + e.Message);
                throw new Exception("Exception in PermitDriverDalitySql.insertPermitDriverDailyDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure. The command is disposed before the connection is
                // closed, and each is guarded because either may still be null if opening failed.
                if (oCmdObj != null)
                    oCmdObj.Dispose();
                if (oConnection != null)
                    oConnection.Close();
            }
            logger.debug("Exiting PermitDriverDalitySql.insertPermitDriverDailyDto()");
        }

        /// <summary>
        /// Loads the row with the given UID1 and returns null when no row matches. When rows do
        /// match, only the first one read is mapped, through rsToDto, which fills every column
        /// including UID1 and the two timestamps.
        /// </summary>
        public PermitDriverDailyDto getPermitDriverDailyDto(int uid1)
        {
            logger.debug("Entering PermitDriverDalitySql.getpermitDriverDailyDto()");
            Dictionary<string, object> debugInfo = new Dictionary<string, object>();
            debugInfo.Add("uid1", uid1);

            PermitDriverDailyDto oPermitDriverDailyDto = null;
            IDbConnection oConnection = null;
            IDbCommand oCmdObj = null;
            IDataReader dataReader = null;
            try
            {
                oConnection = _daoImpl.getDatabaseConnection();
                oCmdObj = _daoImpl.CreateIDbCommand(oConnection, SQL_GET_MCS_PERMIT_CVIEW_DRIVER);

                IDbDataParameter[] workParams = _daoImpl.CreateIDbDataParameter(oCmdObj, 1);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "UID1", uid1);

                _daoImpl.AddRange(oCmdObj, workParams);
                // The reader holds the result open on this command's connection until the finally
                // block closes it.
                dataReader = oCmdObj.ExecuteReader();

                // A single Read call decides between null and a mapped DTO. Any further rows with
                // the same UID1 are ignored.
                if (dataReader.Read())
                {
                    oPermitDriverDailyDto = rsToDto(dataReader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in PermitDriverDalitySql.getPermitDriverDailyDto()" + e.Message);
                throw new Exception("Exception in PermitDriverDalitySql.getPermitDriverDailyDto():" + e.Message, e);
            }
            finally
            {
                if (oCmdObj != null)
                    oCmdObj.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (oConnection != null)
                    oConnection.Close();
            }
            logger.debug("Exiting PermitDriverDalitySql.getPermitDriverDailyDto()");
            return oPermitDriverDailyDto;
        }

        /// <summary>
        /// Rewrites the row matching the DTO's UID1 with the DTO's values. The parameter list has
        /// the same 29 names as the insert, and the timestamp handling is reversed: CREATE_TS is
        /// taken from the DTO and XML_GEN_TS is stamped with the current time. A UID1 that matches
        /// no row changes nothing.
        /// </summary>
        public void updatePermitDriverDailyDto(PermitDriverDailyDto permitDriverDailyDto)
        {
            logger.debug("Entering PermitDriverDalitySql.updatePermitDriverDailyDto()");
            IDbConnection oConnection = null;
            IDbCommand oCmdObj = null;

            try
            {
                oConnection = _daoImpl.getDatabaseConnection();
                oCmdObj = _daoImpl.CreateIDbCommand(oConnection, SQL_UPDATE_MCS_PERMIT_CVIEW_DRIVER);

                IDbDataParameter[] workParams = _daoImpl.CreateIDbDataParameter(oCmdObj, 29);
                int j = 0;
                // UID1 is bound only for the WHERE clause. It is not in the SET list, so an update
                // cannot change a row's key.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "UID1", permitDriverDailyDto.UID1);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "APP_TYPE", "CRS");
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "ACCOUNT_NUMBER", permitDriverDailyDto.AccountNbr == 0 ? 0 : permitDriverDailyDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_NUMBER", permitDriverDailyDto.PermitNbr == null ? "" : permitDriverDailyDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_TYPE", permitDriverDailyDto.PermitType == null ? "" : permitDriverDailyDto.PermitType);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_START_DATE", permitDriverDailyDto.PermitStartDate);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_END_DATE", permitDriverDailyDto.PermitEndDate);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PERMIT_STATUS", permitDriverDailyDto.PermitStatus == null ? "" : permitDriverDailyDto.PermitStatus);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "ORIGIN", permitDriverDailyDto.PermitOrigin == null ? "" : permitDriverDailyDto.PermitOrigin);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "DESTINATION", permitDriverDailyDto.PermitDestination == null ? "" : permitDriverDailyDto.PermitDestination);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "USDOT", permitDriverDailyDto.UsdotNbr == 0 ? 0 : permitDriverDailyDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "TIN", permitDriverDailyDto.TinNbr == 0 ? 0 : permitDriverDailyDto.TinNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "DBA_NAME", permitDriverDailyDto.DBAName == null ? "" : permitDriverDailyDto.DBAName);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "REGISTRANT_NAME", permitDriverDailyDto.RegistrantName == null ? "" : permitDriverDailyDto.RegistrantName);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VIN", permitDriverDailyDto.Vin == null ? "" : permitDriverDailyDto.Vin);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PLATE_NBR", permitDriverDailyDto.PlateNbr == null ? "" : permitDriverDailyDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "PLATE_STATE", permitDriverDailyDto.PlateState == null ? "" : permitDriverDailyDto.PlateState);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VEH_TYPE", permitDriverDailyDto.VehicleType == null ? "" : permitDriverDailyDto.VehicleType);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VEH_MAKE", permitDriverDailyDto.ModelMake == null ? "" : permitDriverDailyDto.ModelMake);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VEH_CCYY", permitDriverDailyDto.ModelCCYY == 0 ? 0 : permitDriverDailyDto.ModelCCYY);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "VEH_UNIT_NBR", permitDriverDailyDto.VehicleUnitNbr == null ? "" : permitDriverDailyDto.VehicleUnitNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "STREET_ADDR", permitDriverDailyDto.StreetAddress == null ? "" : permitDriverDailyDto.StreetAddress);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "CITY", permitDriverDailyDto.City == null ? "" : permitDriverDailyDto.City);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "ZIP_CODE", permitDriverDailyDto.ZipCode == null ? "" : permitDriverDailyDto.ZipCode);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "COUNTY", permitDriverDailyDto.County == null ? "" : permitDriverDailyDto.County);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "STATE", permitDriverDailyDto.State == null ? "" : permitDriverDailyDto.State);
                // Unlike the other string fields, COMMENT is passed without substituting "" for
                // null. How a null value is bound is left to PopulateIDbDataParameter.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "COMMENT", permitDriverDailyDto.Comment);
                // CREATE_TS is written back from the DTO, so a DTO that did not come from rsToDto
                // carries whatever CreateTs it was given into the row.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "CREATE_TS", permitDriverDailyDto.CreateTs);
                // XML_GEN_TS is set to the local time of the update, not to the DTO's
                // XmlGenerationTs. After an update the row therefore has a non-null XML_GEN_TS,
                // and the pending-only filter in getPermitDriverDailyDtos will no longer select
                // it.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "XML_GEN_TS", DateTime.Now);

                _daoImpl.AddRange(oCmdObj, workParams);
                // As with insert, the affected row count is not inspected.
                oCmdObj.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in PermitDriverDalitySql.updatePermitDriverDailyDto()" + e.Message);
                throw new Exception("Exception in PermitDriverDalitySql.updatePermitDriverDailyDto():" + e.Message, e);
            }
            finally
            {
                if (oCmdObj != null)
                    oCmdObj.Dispose();
                if (oConnection != null)
                    oConnection.Close();
            }
            logger.debug("Exiting PermitDriverDalitySql.updatePermitDriverDailyDto()");
        }

        /// <summary>
        /// Deletes by UID1 on a fresh connection. A UID1 that matches nothing completes without
        /// error because the affected count is ignored.
        /// </summary>
        public void deletePermitDriverDailyDto(int uid1)
        {
            logger.debug("Entering PermitDriverDalitySql.deletepermitDriverDailyDto()");
            Dictionary<string, object> debugInfo = new Dictionary<string, object>();
            debugInfo.Add("uid1", uid1);

            IDbConnection oConnection = null;
            IDbCommand oCmdObj = null;
            try
            {
                oConnection = _daoImpl.getDatabaseConnection();
                oCmdObj = _daoImpl.CreateIDbCommand(oConnection, SQL_DELETE_MCS_PERMIT_CVIEW_DRIVER);

                IDbDataParameter[] workParams = _daoImpl.CreateIDbDataParameter(oCmdObj, 1);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "UID1", uid1);

                _daoImpl.AddRange(oCmdObj, workParams);

                // The delete commits as soon as the statement runs, since no transaction is opened
                // on this connection.
                oCmdObj.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in PermitDriverDalitySql.deletePermitDriverDailyDto()" + e.Message);
                throw new Exception("Exception in PermitDriverDalitySql.deletePermitDriverDailyDto():" + e.Message, e);
            }
            finally
            {
                if (oCmdObj != null)
                    oCmdObj.Dispose();
                if (oConnection != null)
                    oConnection.Close();
            }
            logger.debug("Exiting PermitDriverDalitySql.deletePermitDriverDailyDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row. The caller must already have called Read and
        /// received true. Every column of MCS_PMT_DRIVER is mapped by name, so the result set must
        /// include all 29 names. The joined queries further down fill their DTOs by hand instead,
        /// because their results have no UID1, APP_TYPE, CREATE_TS or XML_GEN_TS.
        /// </summary>
        private PermitDriverDailyDto rsToDto(IDataReader dr)
        {
            logger.debug("Entering PermitDriverDalitySql.rsToDto()");

            PermitDriverDailyDto oPermitDriverDailyDto = new PermitDriverDailyDto();
            // A null reader yields a DTO with default values, not null. The callers always pass a
            // reader that has just read a row.
            if (dr != null)
            {
                // Conversion from each database value, including DBNull, is left to the IDao
                // getters.
                oPermitDriverDailyDto.UID1 = _daoImpl.getIntValue(dr, "UID1");
                oPermitDriverDailyDto.ApplicationType = _daoImpl.getStringValue(dr, "APP_TYPE");
                oPermitDriverDailyDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NUMBER");
                oPermitDriverDailyDto.PermitNbr = _daoImpl.getStringValue(dr, "PERMIT_NUMBER");
                oPermitDriverDailyDto.PermitType = _daoImpl.getStringValue(dr, "PERMIT_TYPE");
                oPermitDriverDailyDto.PermitStartDate = _daoImpl.getDateTimeValue(dr, "PERMIT_START_DATE");
                oPermitDriverDailyDto.PermitEndDate = _daoImpl.getDateTimeValue(dr, "PERMIT_END_DATE");
                oPermitDriverDailyDto.PermitStatus = _daoImpl.getStringValue(dr, "PERMIT_STATUS");
                oPermitDriverDailyDto.PermitOrigin = _daoImpl.getStringValue(dr, "ORIGIN");
                oPermitDriverDailyDto.PermitDestination = _daoImpl.getStringValue(dr, "DESTINATION");
                oPermitDriverDailyDto.UsdotNbr = _daoImpl.getIntValue(dr, "USDOT");
                oPermitDriverDailyDto.TinNbr = _daoImpl.getIntValue(dr, "TIN");
                oPermitDriverDailyDto.DBAName = _daoImpl.getStringValue(dr, "DBA_NAME");
                oPermitDriverDailyDto.RegistrantName = _daoImpl.getStringValue(dr, "REGISTRANT_NAME");
                oPermitDriverDailyDto.Vin = _daoImpl.getStringValue(dr, "VIN");
                oPermitDriverDailyDto.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
                oPermitDriverDailyDto.PlateState = _daoImpl.getStringValue(dr, "PLATE_STATE");
                oPermitDriverDailyDto.VehicleType = _daoImpl.getStringValue(dr, "VEH_TYPE");
                oPermitDriverDailyDto.ModelMake = _daoImpl.getStringValue(dr, "VEH_MAKE");
                oPermitDriverDailyDto.ModelCCYY = _daoImpl.getIntValue(dr, "VEH_CCYY");
                oPermitDriverDailyDto.VehicleUnitNbr = _daoImpl.getStringValue(dr, "VEH_UNIT_NBR");
                oPermitDriverDailyDto.StreetAddress = _daoImpl.getStringValue(dr, "STREET_ADDR");
                oPermitDriverDailyDto.City = _daoImpl.getStringValue(dr, "CITY");
                oPermitDriverDailyDto.ZipCode = _daoImpl.getStringValue(dr, "ZIP_CODE");
                oPermitDriverDailyDto.County = _daoImpl.getStringValue(dr, "COUNTY");
                oPermitDriverDailyDto.State = _daoImpl.getStringValue(dr, "STATE");
                oPermitDriverDailyDto.Comment = _daoImpl.getStringValue(dr, "COMMENT");
                oPermitDriverDailyDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                oPermitDriverDailyDto.XmlGenerationTs = _daoImpl.getDateTimeValue(dr, "XML_GEN_TS");
            }

            logger.debug("exiting PermitDriverDalitySql.rsToDto()");
            return oPermitDriverDailyDto;
        }

        /// <summary>
        /// Returns one more than the highest UID1 in the table, for use as the next key. For
        /// example, with a highest UID1 of 41 it returns 42. Because the read and the later insert
        /// run on separate connections with no lock, the value is only as current as the moment of
        /// the SELECT.
        /// </summary>
        public int getMaxId()
        {
            logger.debug("Entering PermitDriverDalitySql.getMaxId()");

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            // Starts at -1 so that, if the reader yields no row at all, the increment below
            // returns 0.
            int MAX_ID = -1;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, GET_MAX_ID);
                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    // With an empty table MAX(UID1) is NULL, and the result then depends on how
                    // getIntValue converts DBNull.
                    MAX_ID = _daoImpl.getIntValue(reader, "MAX_ID");
                }
                // The increment is applied whether or not a row was read. A max of 41 gives 42,
                // and no row gives -1 + 1 = 0.
                MAX_ID++;
            }
            catch (Exception e)
            {
                // Unlike most methods here, this handler catches every exception type, not only
                // DbException, and rethrows it wrapped in a general Exception with the inner
                // exception kept.
                logger.fatal("Exception in PermitDriverDalitySql.getMaxId()" + e.Message, e);
                throw new Exception("Exception in PermitDriverDalitySql.getMaxId()" + e.Message, e);
            }
            finally
            {
                //close the rs
                if (reader != null)
                    reader.Close();
                // close the initiated cmd object
                if (cmd != null)
                    cmd.Dispose();
                //close the initiated connection
                if (connection != null)
                    connection.Close();
            }

            logger.debug("exiting PermitDriverDalitySql.getMaxId()");
            return MAX_ID;
        }

        private static string SQl_GET_PermitDriver_Daily = @"SELECT RESULT.*
                    FROM   (SELECT Row_number()  OVER (ORDER BY PD.ACCOUNT_NUMBER ASC) ROW_NUM,
                                   PD.*
                            FROM   (SELECT *
                                FROM " + SCHEMA + @".MCS_PMT_DRIVER PD
                                WHERE  UID1 = (SELECT Max(UID1)
                                               FROM  " + SCHEMA + @".MCS_PMT_DRIVER
                                               WHERE  PD.ACCOUNT_NUMBER = ACCOUNT_NUMBER
                                                      AND PD.VIN = VIN
                                                      AND PD.PERMIT_NUMBER = PERMIT_NUMBER {0}))PD)RESULT
WHERE  RESULT.ROW_NUM BETWEEN @LOWERLIMIT AND @UPPERLIMIT";
        /// <summary>
        /// Returns one page of the newest driver rows, with paging and filters set by the
        /// arguments. startIndex and endIndex are 1-based inclusive row numbers: 1 and 50 give up
        /// to 50 rows. A fromDate other than DateTime.MinValue turns on a CREATE_TS range from
        /// fromDate (inclusive) to toDate (exclusive). The XML_GEN_TS empty-or-null filter is added
        /// in ALL mode, and also whenever no fromDate is given.
        /// </summary>
        public List<PermitDriverDailyDto> getPermitDriverDailyDtos(DateTime fromDate, DateTime toDate, int startIndex, int endIndex, bool onlyDeletedFleets, string currentTransaction)
        {
            logger.debug("Entering PermitDriverDalitySql.getPermitDriverDailyDtos()");
            Dictionary<string, object> debugInfo = new Dictionary<string, object>();
            debugInfo.Add("fromDate", fromDate);
            debugInfo.Add("toDate", toDate);

            string sql = SQl_GET_PermitDriver_Daily;


            string strWhere = string.Empty;
            string strCrmAccountNbrs = string.Empty;

             // Plain string equality against the ALL mode. In this mode only rows whose XML_GEN_TS
             // is empty or null qualify.
             if (currentTransaction == PermitCviewDailyModes.ALL)
             {
                 strWhere += " AND (PD.XML_GEN_TS='' OR PD.XML_GEN_TS IS NULL)";
             }
             // The date range uses bound parameters, not literals. These are the two extra
             // parameters counted into argsCount below.
             if (fromDate != DateTime.MinValue)
             {
                 strWhere += " AND PD.CREATE_TS >= @FROM_DATE AND PD.CREATE_TS< @TO_DATE";
             }
             else
             {
                 // Assigns rather than appends, so with no fromDate the filter becomes just the
                 // XML_GEN_TS condition whatever the mode. For example: ALL with a fromDate gives
                 // both clauses, another mode with a fromDate gives only the date range, and
                 // MinValue in any mode gives only the XML_GEN_TS clause.
                 strWhere = " AND (PD.XML_GEN_TS='' OR PD.XML_GEN_TS IS NULL)";
             }
             // Only fixed text chosen above is spliced into the SQL. Every caller-supplied value
             // reaches the database as a parameter.
             sql = string.Format(sql, strWhere);

            List<PermitDriverDailyDto> permitDriverDailyDtos = new List<PermitDriverDailyDto>();
            IDbConnection oConnection = null;
            IDbCommand oCmdObj = null;
            IDataReader dataReader = null;

            try
            {
                oConnection = _daoImpl.getDatabaseConnection();
                oCmdObj = _daoImpl.CreateIDbCommand(oConnection, sql);

                // Four parameters when the date range is in the SQL (FROM_DATE, TO_DATE and the
                // two limits), otherwise two. This must match the Populate calls below exactly, or
                // the array is either left short or overrun.
                int argsCount = ((fromDate != DateTime.MinValue) ? 4 : 2);

                IDbDataParameter[] workParams = _daoImpl.CreateIDbDataParameter(oCmdObj, argsCount);
                int j = 0;
                if (fromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(workParams[j++], "FROM_DATE", fromDate);
                    _daoImpl.PopulateIDbDataParameter(workParams[j++], "TO_DATE", toDate);
                }
                // The limits are bound after any dates, so j is 2 or 0 here depending on whether
                // the date parameters were added.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "LOWERLIMIT", startIndex);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "UPPERLIMIT", endIndex);

                _daoImpl.AddRange(oCmdObj, workParams);
                dataReader = oCmdObj.ExecuteReader();


                // Maps every row of the page in the order the database returns it, which is the
                // outer query's order with no ORDER BY of its own.
                while (dataReader.Read())
                {
                    permitDriverDailyDtos.Add(rsToDto(dataReader));
                }
            }
            catch (DbException e)
            {
                // Only this and the account lookup log their arguments. SerializationUtil turns
                // the debug dictionary of fromDate and toDate into text for the log line.
                logger.fatal("Exception in PermitDriverDalitySql.getPermitDriverDailyDtos()-Data[" + SerializationUtil.GiveStringOfParas(debugInfo) + "]:" + e.Message);
                throw new Exception("Exception in PermitDriverDalitySql.getPermitDriverDailyDtos():" + e.Message, e);
            }
            finally
            {
                if (oCmdObj != null)
                    oCmdObj.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (oConnection != null)
                    oConnection.Close();
            }
            logger.debug("Exiting PermitDriverDalitySql.getPermitDriverDailyDtos()");
            return permitDriverDailyDtos;
        }

        /// <summary>
        /// Finds the latest row, by highest UID1, for one account, USDOT number and TIN, and
        /// matches the parameters against those same columns.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_CVIEW_DRIVER_ACNO_USDOT_TIN = @"SELECT *
                                                    FROM " + SCHEMA + @".MCS_PMT_DRIVER PD
                                                    WHERE  UID1 = (SELECT Max(UID1)
                                                                   FROM " + SCHEMA + @".MCS_PMT_DRIVER
                                                                   WHERE  PD.ACCOUNT_NUMBER = ACCOUNT_NUMBER
                                                                          AND PD.USDOT = USDOT
                                                                          AND PD.TIN = TIN)
                                                           AND PD.ACCOUNT_NUMBER = @ACCOUNT_NUMBER
                                                           AND PD.USDOT = @USDOT
                                                           AND PD.TIN = @TIN";

        /// <summary>
        /// Returns the newest row, by highest UID1, for the given account, USDOT number and TIN, or
        /// null when none exists. The three arguments are bound to the matching parameters of the
        /// query, and only the first row read is mapped, through rsToDto.
        /// </summary>
        public PermitDriverDailyDto getPermitDriverDtosByAccUsdot(int accountNbr, int usdotNbr, int tin)
        {
            logger.debug("Entering PermitDriverDalitySql.getPermitDriverDtosByAccUsdot()");
            Dictionary<string, object> debugInfo = new Dictionary<string, object>();
            debugInfo.Add("accountNbr", accountNbr);
            debugInfo.Add("usdotNbr", usdotNbr);

            PermitDriverDailyDto oPermitDriverDailyDto = null;
            IDbConnection oConnection = null;
            IDbCommand oCmdObj = null;
            IDataReader dataReader = null;
            try
            {
                oConnection = _daoImpl.getDatabaseConnection();
                oCmdObj = _daoImpl.CreateIDbCommand(oConnection, SQL_GET_MCS_PERMIT_CVIEW_DRIVER_ACNO_USDOT_TIN);

                // Exactly three parameter slots, for ACCOUNT_NUMBER, USDOT and TIN in that order.
                IDbDataParameter[] workParams = _daoImpl.CreateIDbDataParameter(oCmdObj, 3);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "ACCOUNT_NUMBER", accountNbr);
                // The value bound to @USDOT is the usdotNbr argument.
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "USDOT", usdotNbr);
                _daoImpl.PopulateIDbDataParameter(workParams[j++], "TIN", tin);

                _daoImpl.AddRange(oCmdObj, workParams);
                dataReader = oCmdObj.ExecuteReader();

                // The correlated MAX normally leaves one row per key. If two rows shared the same
                // highest UID1, only the first one read would be returned.
                if (dataReader.Read())
                {
                    oPermitDriverDailyDto = rsToDto(dataReader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in PermitDriverDalitySql.getPermitDriverDtosByAccUsdot()-Data[" + SerializationUtil.GiveStringOfParas(debugInfo) + "]:" + e.Message);
                throw new Exception("Exception in PermitDriverDalitySql.getPermitDriverDtosByAccUsdot():" + e.Message, e);
            }
            finally
            {
                if (oCmdObj != null)
                    oCmdObj.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (oConnection != null)
                    oConnection.Close();
            }
            logger.debug("Exiting PermitDriverDalitySql.getPermitDriverDtosByAccUsdot()");
            return oPermitDriverDailyDto;
        }

        #region PERMIT_CVIEW_DAILY_FUNCTIONS
        /// <summary>
        /// Builds DTOs straight from the transactional permit tables for supplements whose
        /// LAST_UPD_TS lies between runDateFrom and runDateTo, both ends inclusive. Only the
        /// columns the joined query supplies are mapped. UID1, ApplicationType, CreateTs and
        /// XmlGenerationTs stay at their DTO defaults, so the results are ready to pass to
        /// insertPermitDriverDailyDto, which assigns a new UID1 when it is zero.
        /// </summary>
        public PermitDriverDailyDto[] getPermitDriverDailyRunDateFromTo(DateTime runDateFrom, DateTime runDateTo)
        {
            logger.debug("Entering at PermitDriverDalitySql.getPermitDriverDailyRunDateFromTo()");

            IDataReader dataReader = null;
            List<PermitDriverDailyDto> mcs_permit_cviewsList = new List<PermitDriverDailyDto>();
            IDbConnection connection = null;
            IDbCommand cmd = null;



            Dictionary<string, object> debugParams = new Dictionary<string, object>();
            debugParams.Add("runDateFrom", runDateFrom);
            debugParams.Add("runDateTo", runDateTo);

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // PermitCviewDCmd is declared further down the class. Static fields are all
                // initialized before any instance method can run, so the order of declaration does
                // not matter here.
                cmd = _daoImpl.CreateIDbCommand(connection, PermitCviewDCmd);


                // DATE1 and DATE2 are the two bounds of the BETWEEN on PS.LAST_UPD_TS.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[j++], "DATE1", runDateFrom);
                _daoImpl.PopulateIDbDataParameter(parameters[j++], "DATE2", runDateTo);

                _daoImpl.AddRange(cmd, parameters);

                // The reader is not closed in this method's finally block. It is released only
                // through the command and connection cleanup.
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read())
                {

                    // A fresh DTO for each row. Fields with no matching column are left at their
                    // defaults.
                    PermitDriverDailyDto permitDriverDailyDto = new PermitDriverDailyDto();

                    // The Fleet_Nbr and SUP_Nbr columns in the result are never read. Only the
                    // aliases matching the DTO fields are mapped.
                    permitDriverDailyDto.AccountNbr = _daoImpl.getIntValue(dataReader, "ACCOUNT_NUMBER");
                    permitDriverDailyDto.PermitNbr = _daoImpl.getStringValue(dataReader, "PERMIT_NUMBER");
                    permitDriverDailyDto.PermitType = _daoImpl.getStringValue(dataReader, "PERMIT_TYPE");

                    permitDriverDailyDto.PermitStartDate = _daoImpl.getDateTimeValue(dataReader, "PERMIT_START_DATE");
                    permitDriverDailyDto.PermitEndDate = _daoImpl.getDateTimeValue(dataReader, "PERMIT_END_DATE");
                    permitDriverDailyDto.PermitStatus = _daoImpl.getStringValue(dataReader, "PERMIT_STATUS");
                    permitDriverDailyDto.PermitOrigin = _daoImpl.getStringValue(dataReader, "ORIGIN");
                    permitDriverDailyDto.PermitDestination = _daoImpl.getStringValue(dataReader, "DESTINATION");
                    permitDriverDailyDto.UsdotNbr = _daoImpl.getIntValue(dataReader, "USDOT");
                    permitDriverDailyDto.TinNbr = _daoImpl.getIntValue(dataReader, "TIN");
                    permitDriverDailyDto.DBAName = _daoImpl.getStringValue(dataReader, "DBA_NAME");
                    permitDriverDailyDto.RegistrantName = _daoImpl.getStringValue(dataReader, "REGISTRANT_NAME");
                    permitDriverDailyDto.Vin = _daoImpl.getStringValue(dataReader, "VIN");
                    permitDriverDailyDto.PlateNbr = _daoImpl.getStringValue(dataReader, "PLATE_NBR");
                    permitDriverDailyDto.PlateState = _daoImpl.getStringValue(dataReader, "PLATE_STATE");
                    permitDriverDailyDto.VehicleType = _daoImpl.getStringValue(dataReader, "VEH_TYPE");
                    permitDriverDailyDto.ModelMake = _daoImpl.getStringValue(dataReader, "VEH_MAKE");
                    permitDriverDailyDto.ModelCCYY = _daoImpl.getIntValue(dataReader, "VEH_CCYY");
                    permitDriverDailyDto.VehicleUnitNbr = _daoImpl.getStringValue(dataReader, "VEH_UNIT_NBR");
                    permitDriverDailyDto.StreetAddress = _daoImpl.getStringValue(dataReader, "STREET_ADDR");
                    permitDriverDailyDto.City = _daoImpl.getStringValue(dataReader, "CITY");
                    permitDriverDailyDto.ZipCode = _daoImpl.getStringValue(dataReader, "ZIP_CODE");
                    permitDriverDailyDto.County = _daoImpl.getStringValue(dataReader, "COUNTY");
                    permitDriverDailyDto.State = _daoImpl.getStringValue(dataReader, "STATE");
                    // COMMENT is always the empty string here, because the query selects the
                    // literal '' under that alias.
                    permitDriverDailyDto.Comment = _daoImpl.getStringValue(dataReader, "COMMENT");


                    mcs_permit_cviewsList.Add(permitDriverDailyDto);
                }
            }
            catch (Exception e)
            {
                // This handler catches every exception type. It logs the date range with the
                // message and rethrows a general Exception, keeping the original as the inner
                // exception.
                logger.fatal("Exception occured in PermitDriverDalitySql.getPermitDriverDailyRunDateFromTo()-Data[" + SerializationUtil.GiveStringOfParas(debugParams) + "] @ " + e.Message, e);
                throw new Exception("Exception @ PermitDriverDalitySql.getPermitDriverDailyRunDateFromTo() @ " + e.Message, e);
            }
            finally
            {
                // close connection
                if (connection != null)
                    connection.Close();

                // close cmd object
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting from PermitDriverDalitySql.getPermitDriverDailyRunDateFromTo()");

            // Returns an array, unlike the list returned by getPermitCVIEWecords, even though both
            // methods map their rows the same way.
            return mcs_permit_cviewsList.ToArray();
        }


        /// <summary>
        /// Joins each permit to its supplement, which must have SUP_STAT_IND 'C', to the vehicle
        /// supplement of the same account, fleet, fleet expiry year and supplement number, and to
        /// the owner address. It also joins the newest MCS_CLIENT row for the account, which must
        /// carry the permit's USDOT number, and the newest MCS_BUS_CLIENT row for the account. The
        /// address type is picked by a subquery over this owner's mailing rows: a mailing row with
        /// a non-blank ADDR_LINE1 selects the mailing address, and a blank one selects the physical
        /// address. The two conditions comparing PS with PP sit in the PVS join. With inner joins
        /// they filter the result just as if they were placed in the PS join.
        /// </summary>
        private static string PermitCviewDCmd = @"SELECT  
                                                    PP.FL_NBR AS Fleet_Nbr,
                                                    PP.SUP_NBR AS SUP_Nbr,
                                                    PVS.ACCOUNT_NBR as ACCOUNT_NUMBER,
                                                    PP.PERMIT_NBR AS PERMIT_NUMBER,
                                                    PS.PERMIT_TYPE AS PERMIT_TYPE,
                                                    PP.PERMIT_EFF_DT AS PERMIT_START_DATE,
                                                    PP.PERMIT_EXP_DT AS PERMIT_END_DATE,
                                                    PP.PERMIT_STATUS AS PERMIT_STATUS,
                                                    PP.ORIGIN AS ORIGIN,
                                                    PP.DESTINATION AS DESTINATION,
                                                    PP.USDOT_NO AS USDOT,
                                                    PVS.VIN_ID AS VIN,
                                                    PVS.PLATE_NBR AS PLATE_NBR,
                                                    PVS.REG_JUR AS PLATE_STATE,
                                                    PVS.BODY_TYPE AS VEH_TYPE,
                                                    PVS.MAKE AS VEH_MAKE,
                                                    PVS.MODEL_CCYY AS VEH_CCYY,
                                                    PVS.UNIT_NBR AS VEH_UNIT_NBR,
                                                    MC.TIN AS TIN,
                                                    MBC.DBA_NAME AS DBA_NAME,
                                                    MBC.BUS_NAME AS REGISTRANT_NAME,
                                                    POA.ADDR_LINE1 AS STREET_ADDR,
                                                    POA.CITY AS CITY,
                                                    POA.ZIP AS ZIP_CODE,
                                                    POA.CNTY AS COUNTY,
                                                    POA.JUR AS STATE,
                                                    '' AS COMMENT
                                                     FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PP
                                                     INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_SUP PS
                                                             ON PP.CAN = PS.CAN
                                                             AND PP.FL_NBR = PS.FL_NBR
                                                             AND PP.FL_EXP_CCYY = PS.FL_EXP_CCYY
                                                             AND PP.SUP_NBR = PS.SUP_NBR
                                                             AND PS.SUP_STAT_IND = 'C'
                                                     INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP PVS
                                                             ON PVS.ACCOUNT_NBR = PP.CAN
                                                             AND PVS.FL_NBR = PP.FL_NBR
                                                             AND PVS.FL_EXP_CCYY = PP.FL_EXP_CCYY
                                                             AND PVS.SUP_NBR = PP.SUP_NBR
                                                             AND PS.PERMIT_TYPE = PP.PERMIT_TYPE
                                                             and PS.INVOICE_NBR = PP.INVOICE_NBR
                                                     INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR POA
                                                                ON POA.CAN = PP.CAN
                                                                AND POA.SUP_NBR = PP.SUP_NBR
                                                                AND POA.FL_EXP_CCYY = PP.FL_EXP_CCYY
                                                                AND POA.ADDR_TYPE = (SELECT TOP 1 CASE WHEN ISNULL(TPO.ADDR_LINE1, '')  <> '' THEN '" + AddressTypeDbValues.MailingAdd + @"' ELSE '" + AddressTypeDbValues.PhysicalAdd + @"' END FROM " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR TPO 
																					WHERE 
																						TPO.CAN = POA.CAN 
																						AND TPO.SUP_NBR = POA.SUP_NBR 
																						AND TPO.FL_EXP_CCYY = POA.FL_EXP_CCYY 
																						AND TPO.ADDR_TYPE = '" + AddressTypeDbValues.MailingAdd + @"')
                                                     INNER JOIN " + SCHEMA_TRANS + @".MCS_CLIENT MC
                                                                ON MC.CAN = PP.CAN
                                                                        AND MC.USDOT_NBR = PP.USDOT_NO
                                                                   AND MC.UID1 = (Select MAX(C.UID1)             
                                                                                  FROM                                           
                                                                                  " + SCHEMA_TRANS + @".MCS_CLIENT C                               
                                                                                  WHERE C.CAN = MC.CAN) 
                                                     INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT MBC 
                                                                ON MBC.CAN = MC.CAN
                                                                AND MBC.UID1 = (Select MAX(D.UID1)             
                                                                                FROM                                           
                                                                                " + SCHEMA_TRANS + @".MCS_BUS_CLIENT D
                                                                                WHERE D.CAN = PS.CAN)
                                                     WHERE 
                                                     PS.LAST_UPD_TS BETWEEN @DATE1 AND @DATE2";

        /// <summary>
        /// Same column list and joins as PermitCviewDCmd, with no bound parameters. The window on
        /// PS.LAST_UPD_TS is built from GETDATE() plus one day, moved back and forward by
        /// BaseLineSuspendedVehicleYear years. With a setting of 2, it runs from two years before
        /// tomorrow's current time to two years after it. The setting is converted to text and
        /// joined into the SQL once, when the static field is initialized, so a later change to it
        /// does not affect this query until the type is initialized again.
        /// </summary>
        private static string PERMIT_CVIEW_GET_DATE = @"SELECT  
                                                    PP.FL_NBR AS Fleet_Nbr,
                                                    PP.SUP_NBR AS SUP_Nbr,
                                                    PVS.ACCOUNT_NBR as ACCOUNT_NUMBER,
                                                    PP.PERMIT_NBR AS PERMIT_NUMBER,
                                                    PS.PERMIT_TYPE AS PERMIT_TYPE,
                                                    PP.PERMIT_EFF_DT AS PERMIT_START_DATE,
                                                    PP.PERMIT_EXP_DT AS PERMIT_END_DATE,
                                                    PP.PERMIT_STATUS AS PERMIT_STATUS,
                                                    PP.ORIGIN AS ORIGIN,
                                                    PP.DESTINATION AS DESTINATION,
                                                    PP.USDOT_NO AS USDOT,
                                                    PVS.VIN_ID AS VIN,
                                                    PVS.PLATE_NBR AS PLATE_NBR,
                                                    PVS.REG_JUR AS PLATE_STATE,
                                                    PVS.BODY_TYPE AS VEH_TYPE,
                                                    PVS.MAKE AS VEH_MAKE,
                                                    PVS.MODEL_CCYY AS VEH_CCYY,
                                                    PVS.UNIT_NBR AS VEH_UNIT_NBR,
                                                    MC.TIN AS TIN,
                                                    MBC.DBA_NAME AS DBA_NAME,
                                                    MBC.BUS_NAME AS REGISTRANT_NAME,
                                                    POA.ADDR_LINE1 AS STREET_ADDR,
                                                    POA.CITY AS CITY,
                                                    POA.ZIP AS ZIP_CODE,
                                                    POA.CNTY AS COUNTY,
                                                    POA.JUR AS STATE,
                                                    '' AS COMMENT
                                                    FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PP
                                                    INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_SUP PS
                                                    	ON PS.CAN = PP.CAN
                                                    	AND PS.FL_NBR = PP.FL_NBR
                                                    	AND PS.FL_EXP_CCYY = PP.FL_EXP_CCYY
                                                    	AND PS.SUP_NBR = PP.SUP_NBR
                                                    	AND PS.PERMIT_TYPE = PP.PERMIT_TYPE
                                                    	and PS.INVOICE_NBR = PP.INVOICE_NBR
                                                    	AND PS.SUP_STAT_IND = 'C'
                                                    INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP PVS
                                                    	ON PVS.ACCOUNT_NBR = PP.CAN
                                                    	AND PVS.FL_NBR = PP.FL_NBR
                                                    	AND PVS.FL_EXP_CCYY = PP.FL_EXP_CCYY
                                                    	AND PVS.SUP_NBR = PP.SUP_NBR
                                                    INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR POA
                                                    ON POA.CAN = PVS.ACCOUNT_NBR
                                                        AND POA.SUP_NBR = PVS.SUP_NBR
                                                        AND POA.FL_EXP_CCYY = PVS.FL_EXP_CCYY
														AND POA.ADDR_TYPE = (SELECT TOP 1 CASE WHEN ISNULL(TPO.ADDR_LINE1, '')  <> '' THEN '" + AddressTypeDbValues.MailingAdd + @"' ELSE '" + AddressTypeDbValues.PhysicalAdd + @"' END FROM " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR TPO 
																					WHERE 
																						TPO.CAN = POA.CAN 
																						AND TPO.SUP_NBR = POA.SUP_NBR 
																						AND TPO.FL_EXP_CCYY = POA.FL_EXP_CCYY 
																						AND TPO.ADDR_TYPE = '" + AddressTypeDbValues.MailingAdd + @"')
                                                    INNER JOIN " + SCHEMA_TRANS + @".MCS_CLIENT MC
                                                    ON POA.CAN = MC.CAN
                                                        and MC.USDOT_NBR = PP.USDOT_NO
                                                        AND MC.UID1 = (Select MAX(C.UID1)             
                                                                    FROM                                           
                                                                    " + SCHEMA_TRANS + @".MCS_CLIENT C                               
                                                                    WHERE C.CAN = MC.CAN)
                                                    INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT MBC 
                                                    ON MBC.CAN = MC.CAN
                                                        AND MBC.UID1 = (Select MAX(D.UID1)             
                                                                    FROM                                           
                                                                    " + SCHEMA_TRANS + @".MCS_BUS_CLIENT D
                                                                    WHERE D.CAN = PS.CAN)
                                                    WHERE 
                                                    PS.LAST_UPD_TS BETWEEN (dateadd(year, -" + UtilSettings.BaseLineSuspendedVehicleYear.ToString() + @", GETDATE() + 1 )) AND (dateadd(year, " + UtilSettings.BaseLineSuspendedVehicleYear.ToString() + @", GETDATE() + 1 ))";




        /// <summary>
        /// Runs PERMIT_CVIEW_GET_DATE and maps each joined row into a new DTO, field for field as
        /// in getPermitDriverDailyRunDateFromTo. It returns an empty list when nothing falls in the
        /// window. UID1 and the timestamp fields stay at their defaults.
        /// </summary>
        public List<PermitDriverDailyDto> getPermitCVIEWecords()
        {
            logger.debug("Entering PermitDriverDalitySql.getPermitCVIEWecords()");

            List<PermitDriverDailyDto> testRecords = new List<PermitDriverDailyDto>();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // No parameters are created, because the whole date window is computed inside the
                // SQL text.
                cmd = _daoImpl.CreateIDbCommand(connection, PERMIT_CVIEW_GET_DATE);


                // The window moves with the database server's clock, so the same call can return
                // different rows on different days.
                dataReader = cmd.ExecuteReader();

                // The mapping below must stay in step with the aliases in PERMIT_CVIEW_GET_DATE. A
                // renamed alias breaks only the getter call that reads it.
                while (dataReader.Read())
                {
                    PermitDriverDailyDto permitDriverDailyDto = new PermitDriverDailyDto();
                    permitDriverDailyDto.AccountNbr = _daoImpl.getIntValue(dataReader, "ACCOUNT_NUMBER");
                    permitDriverDailyDto.PermitNbr = _daoImpl.getStringValue(dataReader, "PERMIT_NUMBER");
                    permitDriverDailyDto.PermitType = _daoImpl.getStringValue(dataReader, "PERMIT_TYPE");

                    permitDriverDailyDto.PermitStartDate = _daoImpl.getDateTimeValue(dataReader, "PERMIT_START_DATE");
                    permitDriverDailyDto.PermitEndDate = _daoImpl.getDateTimeValue(dataReader, "PERMIT_END_DATE");
                    permitDriverDailyDto.PermitStatus = _daoImpl.getStringValue(dataReader, "PERMIT_STATUS");
                    permitDriverDailyDto.PermitOrigin = _daoImpl.getStringValue(dataReader, "ORIGIN");
                    permitDriverDailyDto.PermitDestination = _daoImpl.getStringValue(dataReader, "DESTINATION");
                    permitDriverDailyDto.UsdotNbr = _daoImpl.getIntValue(dataReader, "USDOT");
                    permitDriverDailyDto.TinNbr = _daoImpl.getIntValue(dataReader, "TIN");
                    permitDriverDailyDto.DBAName = _daoImpl.getStringValue(dataReader, "DBA_NAME");
                    permitDriverDailyDto.RegistrantName = _daoImpl.getStringValue(dataReader, "REGISTRANT_NAME");
                    permitDriverDailyDto.Vin = _daoImpl.getStringValue(dataReader, "VIN");
                    permitDriverDailyDto.PlateNbr = _daoImpl.getStringValue(dataReader, "PLATE_NBR");
                    permitDriverDailyDto.PlateState = _daoImpl.getStringValue(dataReader, "PLATE_STATE");
                    permitDriverDailyDto.VehicleType = _daoImpl.getStringValue(dataReader, "VEH_TYPE");
                    permitDriverDailyDto.ModelMake = _daoImpl.getStringValue(dataReader, "VEH_MAKE");
                    permitDriverDailyDto.ModelCCYY = _daoImpl.getIntValue(dataReader, "VEH_CCYY");
                    permitDriverDailyDto.VehicleUnitNbr = _daoImpl.getStringValue(dataReader, "VEH_UNIT_NBR");
                    permitDriverDailyDto.StreetAddress = _daoImpl.getStringValue(dataReader, "STREET_ADDR");
                    permitDriverDailyDto.City = _daoImpl.getStringValue(dataReader, "CITY");
                    permitDriverDailyDto.ZipCode = _daoImpl.getStringValue(dataReader, "ZIP_CODE");
                    permitDriverDailyDto.County = _daoImpl.getStringValue(dataReader, "COUNTY");
                    permitDriverDailyDto.State = _daoImpl.getStringValue(dataReader, "STATE");
                    permitDriverDailyDto.Comment = _daoImpl.getStringValue(dataReader, "COMMENT");

                    // The rows are added in the order the database returns them. The query has no
                    // ORDER BY, so that order is not fixed.
                    testRecords.Add(permitDriverDailyDto);
                }
            }
            catch (DbException e)
            {
                // Only DbException is caught and wrapped here. Any other exception from mapping
                // leaves the method unwrapped, after the finally block has run.
                logger.fatal("Exception in PermitDriverDalitySql.getPermitCVIEWecords():" + e.Message);
                throw new Exception("Exception @ PermitDriverDalitySql.getPermitCVIEWecords() @ " + e.Message, e);
            }
            finally
            {
                // The command is disposed before the reader is closed, then the connection is
                // closed. Each step is skipped when its object was never created.
                if (cmd != null)
                    cmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting PermitDriverDalitySql.getPermitCVIEWecords()");

            return testRecords;
        }
        #endregion PERMIT_CVIEW_DAILY_FUNCTIONS

        #region Truncate
        /// <summary>
        /// TRUNCATE removes every row of the driver table in one statement, with no WHERE clause
        /// and no way to keep selected rows.
        /// </summary>
        private static string TRUNCATE_FROM_PERMIT_CVIEW_DRIVER = @"TRUNCATE TABLE " + SCHEMA + @".MCS_PMT_DRIVER";

        /// <summary>
        /// Empties MCS_PMT_DRIVER and returns the value ExecuteNonQuery reports for the TRUNCATE.
        /// Callers should not treat that value as the number of rows that were in the table. After
        /// it runs, getMaxId returns 1 more than whatever getIntValue yields for the NULL maximum
        /// of the now-empty table.
        /// </summary>
        public int truncatePermitCviewDriver()
        {
            logger.debug("PermitDriverDalitySql.truncatePermitCviewDriver()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            int noOfRowsImpacted = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, TRUNCATE_FROM_PERMIT_CVIEW_DRIVER);
                // The statement runs on its own connection with no transaction, so the table is
                // emptied as soon as the statement completes.
                noOfRowsImpacted = cmd.ExecuteNonQuery();
            }
            catch (Exception argException)
            {
                // Every exception type is logged at fatal level and rethrown as a general
                // Exception, with the original kept as the inner exception.
                logger.fatal("Exception in  PermitDriverDalitySql.truncatePermitCviewDriver() - Exception : " + argException.Message, argException);
                throw new Exception("Exception @ PermitDriverDalitySql.truncatePermitCviewDriver() @ " + argException.Message, argException);
            }
            finally
            {
                // This debug line is written from the finally block, on failure as well as
                // success. On success it is followed by a second exit message after the block.
                logger.debug("exiting PermitDriverDalitySql.truncatePermitCviewDriver() ");
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting PermitDriverDalitySql.truncatePermitCviewDriver()");
            // Zero is returned only if ExecuteNonQuery itself reported zero. A failure never
            // reaches this line, because the handler rethrows.
            return noOfRowsImpacted;
        }
        #endregion
    }
}
