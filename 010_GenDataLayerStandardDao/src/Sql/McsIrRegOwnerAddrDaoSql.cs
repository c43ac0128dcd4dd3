/*
 * Stores and loads owner address rows in the MCS_IR_REG_OWNER_ADDR table, where each row is found
 * by the pair REG_ID and ADDR_TYPE. Insert, get, update and delete all follow the same steps: get
 * a connection from the injected IDao, build a command from one of the static SQL strings, fill a
 * parameter array by name, run it, then dispose the command and close the connection in finally.
 * The get path hands the first matching row to rsToDto, which copies its columns into a
 * McsIrRegOwnerAddrDto. The _daoImpl and logger fields are set once by the constructor and shared
 * by every method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access object for owner address rows, built on the BasicDao base and implementing
    /// McsIrRegOwnerAddrDao; every database call is delegated to the IDao held in _daoImpl.
    /// </summary>
    public class McsIrRegOwnerAddrDaoSql : BasicDao, McsIrRegOwnerAddrDao
    {
        /// <summary>
        /// Twenty columns and twenty @ placeholders. Each placeholder name must match a name passed
        /// to PopulateIDbDataParameter in insertMcsIrRegOwnerAddrDto, and the count must match the
        /// array size of 20 created there.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_REG_OWNER_ADDR = "Insert into "+BasicDao.SCHEMA_TRANS+@".MCS_IR_REG_OWNER_ADDR
            (ADDR_TYPE,
             ADDR_LINE1,
             ADDR_LINE2,
             CITY,
             CITY_CD,
             CNTY,
             CNTY_CD,
             COUNTRY,
             JUR,
             TOWNSHIP_ID,
             TOWNSHIP_NAME,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             REG_ID,
             ZIP,
             ZIP_DPBC,CITY_LIMIT_F,
             WORKSTATION_ID,
             VALID_ADDRESS_IND)
            values
            (@ADDR_TYPE,@ADDR_LINE1,@ADDR_LINE2,@CITY,@CITY_CD,@CNTY,@CNTY_CD,@COUNTRY,@JUR,@TOWNSHIP_ID,@TOWNSHIP_NAME,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@REG_ID,@ZIP,@ZIP_DPBC,@CITY_LIMIT_F,@WORKSTATION_ID,@VALID_ADDRESS_IND)";

        /// <summary>
        /// Selects every column, but rsToDto reads values by column name, so any column it does not
        /// ask for is ignored.
        /// </summary>
        private static string SQL_GET_MCS_IR_REG_OWNER_ADDR = "Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG_OWNER_ADDR
            where ADDR_TYPE =@ADDR_TYPE
              and REG_ID =@REG_ID";

        /// <summary>
        /// REG_ID and ADDR_TYPE appear only in the WHERE clause, so this statement can never change
        /// a row's key. With 18 SET columns plus the 2 key columns, the statement needs 20
        /// parameters, matching the array in updateMcsIrRegOwnerAddrDto.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_REG_OWNER_ADDR = "Update " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG_OWNER_ADDR
            set ADDR_LINE1 =@ADDR_LINE1,
                ADDR_LINE2 =@ADDR_LINE2,
                CITY =@CITY,
                CITY_CD =@CITY_CD,
                CNTY =@CNTY,
                CNTY_CD =@CNTY_CD,
                COUNTRY =@COUNTRY,
                JUR =@JUR,
                TOWNSHIP_ID=@TOWNSHIP_ID,
                TOWNSHIP_NAME=@TOWNSHIP_NAME,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OFFICE_ID =@OFFICE_ID,
                ZIP =@ZIP,
                ZIP_DPBC =@ZIP_DPBC,
                CITY_LIMIT_F =@CITY_LIMIT_F,
                WORKSTATION_ID=@WORKSTATION_ID,
                VALID_ADDRESS_IND=@VALID_ADDRESS_IND
            where REG_ID =@REG_ID AND ADDR_TYPE=@ADDR_TYPE
";

        /// <summary>
        /// Deletes every row matching the REG_ID and ADDR_TYPE pair; this is usually one row when
        /// the pair is the key.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_REG_OWNER_ADDR = "Delete from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG_OWNER_ADDR
            where REG_ID =@REG_ID
                and ADDR_TYPE =@ADDR_TYPE";



        /// <summary>
        /// Each method goes through daoImpl for connections, commands, parameters and typed reads,
        /// so the same SQL runs against whatever provider that IDao wraps.
        /// </summary>
        public McsIrRegOwnerAddrDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrRegOwnerAddrDaoSql));
            // Flag inherited from BasicDao, set only after the IDao and the logger are in place.
            _isInitialized = true;
        }


        /// <summary>
        /// Writes one new row from the DTO. Any error from the connection, the parameter setup or
        /// the execute is logged together with the DTO's data and rethrown as a DaoException.
        /// </summary>
        public void insertMcsIrRegOwnerAddrDto(McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto)
        {
            logger.debug("Entering McsIrRegOwnerAddrDaoSql.insertMcsIrRegOwnerAddrDto()");
            IDbConnection connection = null;
            IDbCommand stmt = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_IR_REG_OWNER_ADDR);

                // The array holds exactly 20 slots and i advances once per Populate call. If a
                // column is added without raising this count, the extra pArray[i++] throws
                // IndexOutOfRangeException, and that is caught and wrapped like any other failure.
                IDbDataParameter[] pArray = _daoImpl.CreateIDbDataParameter(stmt, 20);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ADDR_TYPE", mcsIrRegOwnerAddrDto.AddressType);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ADDR_LINE1", mcsIrRegOwnerAddrDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ADDR_LINE2", mcsIrRegOwnerAddrDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CITY", mcsIrRegOwnerAddrDto.City);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CITY_CD", mcsIrRegOwnerAddrDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CNTY", mcsIrRegOwnerAddrDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CNTY_CD", mcsIrRegOwnerAddrDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "COUNTRY", mcsIrRegOwnerAddrDto.Country);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "JUR", mcsIrRegOwnerAddrDto.Jur);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "TOWNSHIP_ID", mcsIrRegOwnerAddrDto.TownShipId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "TOWNSHIP_NAME", mcsIrRegOwnerAddrDto.Township);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "LAST_UPD_TS", mcsIrRegOwnerAddrDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "LAST_UPD_USERID", mcsIrRegOwnerAddrDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "OFFICE_ID", mcsIrRegOwnerAddrDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "REG_ID", mcsIrRegOwnerAddrDto.RegId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ZIP", mcsIrRegOwnerAddrDto.Zip);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ZIP_DPBC", mcsIrRegOwnerAddrDto.ZipDpbc);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CITY_LIMIT_F", mcsIrRegOwnerAddrDto.CityLimitF);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "WORKSTATION_ID", mcsIrRegOwnerAddrDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "VALID_ADDRESS_IND", mcsIrRegOwnerAddrDto.ValidAddressInd);

                // Parameters are attached to the command only after all 20 are filled, so none are
                // added to the command until every value has been populated.
                _daoImpl.AddRange(stmt, pArray);

                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // SerializationUtil.InvokeMethods turns the DTO's values into text, so the log
                // shows the row that failed to save.
                logger.fatal("Exception in McsIrRegOwnerAddrDaoSql.insertMcsIrRegOwnerAddrDto()" + "-Data[" + SerializationUtil.InvokeMethods((Object)mcsIrRegOwnerAddrDto) + "]:" + e.Message);
                // The original exception is kept as the inner exception, so its stack trace
                // reaches the caller.
                throw new DaoException("Exception in McsIrRegOwnerAddrDaoSql.insertMcsIrRegOwnerAddrDto():" + e.Message, e);
            }
            finally
            {
                // Runs on both the success path and the failure path, so the connection from
                // getDatabaseConnection is closed even when the insert throws.
                if (stmt != null) stmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrRegOwnerAddrDaoSql.insertMcsIrRegOwnerAddrDto()");
        }

        /// <summary>
        /// Returns null when no row matches addrType and regId. When several rows match, only the
        /// first one the reader returns is mapped.
        /// </summary>
        public McsIrRegOwnerAddrDto getMcsIrRegOwnerAddrDto(string addrType, int regId)
        {
            logger.debug("Entering McsIrRegOwnerAddrDaoSql.getMcsIrRegOwnerAddrDto()");
            McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto = null;
            IDbConnection connection = null;
            IDbCommand stmt = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_IR_REG_OWNER_ADDR);

                // Two slots, one for each key column in the WHERE clause of
                // SQL_GET_MCS_IR_REG_OWNER_ADDR.
                IDbDataParameter[] pArray = _daoImpl.CreateIDbDataParameter(stmt, 2);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ADDR_TYPE", addrType);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "REG_ID", regId);
   
                _daoImpl.AddRange(stmt, pArray);

                dr = stmt.ExecuteReader();
                // A single Read moves the reader to the first row, and rsToDto needs the reader
                // already positioned there to read its columns.
                if (dr.Read())
                {
                    mcsIrRegOwnerAddrDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrRegOwnerAddrDaoSql.getMcsIrRegOwnerAddrDto():" + e.Message);
                // This method wraps failures in a plain Exception, while insert, update and delete
                // use DaoException, so a caller that catches only DaoException will not catch
                // errors from this read.
                throw new Exception("Exception in McsIrRegOwnerAddrDaoSql.getMcsIrRegOwnerAddrDto():" + e.Message, e);
            }
            finally
            {
                // The command, the reader and the connection are each released only if they were
                // created, so a failure partway through the try does not cause a null dereference
                // here.
                if (stmt != null) stmt.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting McsIrRegOwnerAddrDaoSql.getMcsIrRegOwnerAddrDto()");
            return mcsIrRegOwnerAddrDto;
        }

        /// <summary>
        /// Finds the target row by the DTO's RegId and AddressType, then overwrites the other 18
        /// columns with the DTO's values, including nulls or defaults.
        /// </summary>
        public void updateMcsIrRegOwnerAddrDto(McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto)
        {
            logger.debug("Entering McsIrRegOwnerAddrDaoSql.updateMcsIrRegOwnerAddrDto()");
            IDbConnection connection = null;
            IDbCommand stmt = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_IR_REG_OWNER_ADDR);

                IDbDataParameter[] pArray = _daoImpl.CreateIDbDataParameter(stmt, 20);
                int i = 0;

                // Each value is placed by the name given here, so its position in the array does
                // not have to follow the order of columns in the SQL text; REG_ID, for example, is
                // filled between ZIP_DPBC and CITY_LIMIT_F.
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ADDR_TYPE", mcsIrRegOwnerAddrDto.AddressType);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ADDR_LINE1", mcsIrRegOwnerAddrDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ADDR_LINE2", mcsIrRegOwnerAddrDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CITY", mcsIrRegOwnerAddrDto.City);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CITY_CD", mcsIrRegOwnerAddrDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CNTY", mcsIrRegOwnerAddrDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CNTY_CD", mcsIrRegOwnerAddrDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "COUNTRY", mcsIrRegOwnerAddrDto.Country);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "JUR", mcsIrRegOwnerAddrDto.Jur);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "TOWNSHIP_ID", mcsIrRegOwnerAddrDto.TownShipId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "TOWNSHIP_NAME", mcsIrRegOwnerAddrDto.Township);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "LAST_UPD_TS", mcsIrRegOwnerAddrDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "LAST_UPD_USERID", mcsIrRegOwnerAddrDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "OFFICE_ID", mcsIrRegOwnerAddrDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ZIP", mcsIrRegOwnerAddrDto.Zip);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ZIP_DPBC", mcsIrRegOwnerAddrDto.ZipDpbc);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "REG_ID", mcsIrRegOwnerAddrDto.RegId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "CITY_LIMIT_F", mcsIrRegOwnerAddrDto.CityLimitF);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "WORKSTATION_ID", mcsIrRegOwnerAddrDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "VALID_ADDRESS_IND", mcsIrRegOwnerAddrDto.ValidAddressInd);

                _daoImpl.AddRange(stmt, pArray);

                // The affected-row count is discarded, so updating a RegId and AddressType pair
                // that has no row finishes without any error.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the whole DTO before wrapping, as the insert does, so the values that
                // failed can be seen.
                logger.fatal("Exception in McsIrRegOwnerAddrDaoSql.updateMcsIrRegOwnerAddrDto()" + "-Data[" + SerializationUtil.InvokeMethods((Object)mcsIrRegOwnerAddrDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrRegOwnerAddrDaoSql.updateMcsIrRegOwnerAddrDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsIrRegOwnerAddrDaoSql.updateMcsIrRegOwnerAddrDto()");
        }

        /// <summary>
        /// Removes the rows for regId and addrType. Deleting a pair that does not exist returns
        /// normally, because the affected-row count is not checked.
        /// </summary>
        public void deleteMcsIrRegOwnerAddrDto(int regId, String addrType)
        {
            logger.debug("Entering McsIrRegOwnerAddrDaoSql.deleteMcsIrRegOwnerAddrDto()");
            // This dictionary is used only in the failure log. It holds regId but not addrType, so
            // a logged failure shows only the registration id.
            Dictionary<String, Object> pairs = new Dictionary<string, object>();
            pairs.Add("regId",regId);

            IDbConnection connection = null;
            IDbCommand stmt = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MCS_IR_REG_OWNER_ADDR);
                IDbDataParameter[] pArray = _daoImpl.CreateIDbDataParameter(stmt, 2);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "REG_ID", regId);
                _daoImpl.PopulateIDbDataParameter(pArray[i++], "ADDR_TYPE", addrType);
                _daoImpl.AddRange(stmt, pArray);

                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // GiveStringOfParas formats the dictionary for the log message, because this
                // method has no DTO to serialize.
                logger.fatal("Exception in McsIrRegOwnerAddrDaoSql.deleteMcsIrRegOwnerAddrDto()" + "-Data[" + SerializationUtil.GiveStringOfParas(pairs) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrRegOwnerAddrDaoSql.deleteMcsIrRegOwnerAddrDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting McsIrRegOwnerAddrDaoSql.deleteMcsIrRegOwnerAddrDto()");
        }


        /// <summary>
        /// Copies the reader's current row into a new DTO; a null reader produces null. Most
        /// columns go through getStringValue. LAST_UPD_TS is read as a DateTime, REG_ID as an int
        /// and ZIP_DPBC as a short, so those properties must keep matching types.
        /// </summary>
        private McsIrRegOwnerAddrDto rsToDto(IDataReader dr)
        {
            McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto = null;
            if (dr != null)
            {
                mcsIrRegOwnerAddrDto = new McsIrRegOwnerAddrDto();
                mcsIrRegOwnerAddrDto.AddressType = _daoImpl.getStringValue(dr, "ADDR_TYPE");
                mcsIrRegOwnerAddrDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
                mcsIrRegOwnerAddrDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
                mcsIrRegOwnerAddrDto.City = _daoImpl.getStringValue(dr, "CITY");
                mcsIrRegOwnerAddrDto.CityCd = _daoImpl.getStringValue(dr, "CITY_CD");
                mcsIrRegOwnerAddrDto.Cnty = _daoImpl.getStringValue(dr, "CNTY");
                mcsIrRegOwnerAddrDto.CntyCd = _daoImpl.getStringValue(dr, "CNTY_CD");
                mcsIrRegOwnerAddrDto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
                mcsIrRegOwnerAddrDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                mcsIrRegOwnerAddrDto.TownShipId = _daoImpl.getStringValue(dr, "TOWNSHIP_ID");
                mcsIrRegOwnerAddrDto.Township = _daoImpl.getStringValue(dr, "TOWNSHIP_NAME");
                mcsIrRegOwnerAddrDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrRegOwnerAddrDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrRegOwnerAddrDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrRegOwnerAddrDto.RegId = _daoImpl.getIntValue(dr, "REG_ID");
                mcsIrRegOwnerAddrDto.Zip = _daoImpl.getStringValue(dr, "ZIP");
                // ZIP_DPBC is read through getShortValue, so the column's values must fit the
                // short range of -32768 to 32767.
                mcsIrRegOwnerAddrDto.ZipDpbc = _daoImpl.getShortValue(dr, "ZIP_DPBC");
                mcsIrRegOwnerAddrDto.CityLimitF = _daoImpl.getStringValue(dr, "CITY_LIMIT_F");
                mcsIrRegOwnerAddrDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsIrRegOwnerAddrDto.ValidAddressInd = _daoImpl.getStringValue(dr, "VALID_ADDRESS_IND");
            }
            return mcsIrRegOwnerAddrDto;
        }


    }
}
