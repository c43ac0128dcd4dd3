/*
 * Reads and writes rows of the MCS_IR_COR_REG_OWNER_ADDR table through an injected IDao helper,
 * with one McsIrCorRegOwnerAddrDto standing for one row. Each public method follows the same path:
 * get a connection from the helper, build a command from one of the static SQL strings, create a
 * fixed number of parameters, fill them by name, attach them, execute, and release the command and
 * connection in a finally block. Insert and update send DTO fields; get and delete take only key
 * values, and get maps the first matching reader row back through rsToDto. Failures are logged at
 * fatal level and rethrown wrapped around the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;


namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// This class is used to MCS_IR_COR_REG_OWNER_ADDR Dao class for SQL.
    /// </summary>
    public class McsIrCorRegOwnerAddrDaoSql : BasicDao, McsIrCorRegOwnerAddrDao
    {
        /// <summary>
        /// Lists 21 columns and 21 matching named parameters; the count passed to
        /// CreateIDbDataParameter in insertMcsIrCorRegOwnerAddrDto must stay equal to this list, so
        /// adding a column means changing the SQL, the count and the populate calls together. The
        /// SCHEMA_TRANS prefix, taken from BasicDao, is joined in once when the static fields are
        /// initialized, and the embedded line breaks only format the statement.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_COR_REG_OWNER_ADDR =
            "Insert into " + SCHEMA_TRANS + ".MCS_IR_COR_REG_OWNER_ADDR\r\n" +
            "              (ADDR_LINE1,\r\n" +
            "             ADDR_LINE2,\r\n" +
            "             ADDR_TYPE,\r\n" +
            "             CITY,\r\n" +
            "             CITY_CD,\r\n" +
            "             CNTY,\r\n" +
            "             CNTY_CD,\r\n" +
            "             COR_UID,\r\n" +
            "             COUNTRY,\r\n" +
            "             JUR,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             REG_ID,\r\n" +
            "             ZIP,\r\n" +
            "             ZIP_DPBC, CITY_LIMIT_F,\r\n" +
            "             WORKSTATION_ID,\r\n" +
            "TOWNSHIP_ID,TOWNSHIP_NAME,VALID_ADDRESS_IND)\r\n" +
            "            values\r\n" +
            "            (@ADDR_LINE1,@ADDR_LINE2,@ADDR_TYPE,@CITY,@CITY_CD,@CNTY,@CNTY_CD,@COR_UID,@COUNTRY,@JUR,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@REG_ID,@ZIP,@ZIP_DPBC,@CITY_LIMIT_F,@WORKSTATION_ID,@TOWNSHIP_ID,@TOWNSHIP_NAME,@VALID_ADDRESS_IND)";

        /// <summary>
        /// Matches on ADDR_TYPE and REG_ID only, not on COR_UID, which the update and delete
        /// statements also use. If several rows share those two values, the caller gets whichever
        /// row the reader returns first. SELECT * is acceptable because rsToDto reads columns by
        /// name, not by position.
        /// </summary>
        private static string SQL_GET_MCS_IR_COR_REG_OWNER_ADDR =
            "Select * from " + SCHEMA_TRANS + ".MCS_IR_COR_REG_OWNER_ADDR\r\n" +
            "            where ADDR_TYPE =@ADDR_TYPE\r\n" +
            "              and REG_ID =@REG_ID";

        /// <summary>
        /// Sets 18 columns and filters on ADDR_TYPE, COR_UID and REG_ID, giving 21 parameters in
        /// all. The three key columns are absent from the SET list, so this statement can never
        /// change a row's key; changing one takes a delete followed by an insert.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_COR_REG_OWNER_ADDR =
            "Update " + SCHEMA_TRANS + ".MCS_IR_COR_REG_OWNER_ADDR\r\n" +
            "            set ADDR_LINE1 =@ADDR_LINE1,\r\n" +
            "                ADDR_LINE2 =@ADDR_LINE2,\r\n" +
            "                CITY =@CITY,\r\n" +
            "                CITY_CD =@CITY_CD,\r\n" +
            "                CNTY =@CNTY,\r\n" +
            "                CNTY_CD =@CNTY_CD,\r\n" +
            "                COUNTRY =@COUNTRY,\r\n" +
            "                JUR =@JUR,\r\n" +
            "                LAST_UPD_TS =@LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n" +
            "                OFFICE_ID =@OFFICE_ID,\r\n" +
            "                ZIP =@ZIP,\r\n" +
            "                ZIP_DPBC =@ZIP_DPBC,\r\n" +
            "                CITY_LIMIT_F =@CITY_LIMIT_F,\r\n" +
            "                WORKSTATION_ID=@WORKSTATION_ID,\r\n" +
            "                TOWNSHIP_ID=@TOWNSHIP_ID,\r\n" +
            "                TOWNSHIP_NAME=@TOWNSHIP_NAME,\r\n" +
            "                VALID_ADDRESS_IND=@VALID_ADDRESS_IND\r\n" +
            "            where ADDR_TYPE =@ADDR_TYPE\r\n" +
            "              and COR_UID =@COR_UID\r\n" +
            "              and REG_ID =@REG_ID\r\n";

        /// <summary>
        /// Uses the same three-column filter as the update, so the two statements address the same
        /// row for the same key values.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_COR_REG_OWNER_ADDR =
            "Delete from " + SCHEMA_TRANS + ".MCS_IR_COR_REG_OWNER_ADDR\r\n" +
            "            where ADDR_TYPE =@ADDR_TYPE\r\n" +
            "              and COR_UID =@COR_UID\r\n" +
            "              and REG_ID =@REG_ID";

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="daoImpl">daoImpl</param>
        public McsIrCorRegOwnerAddrDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            // The helper supplies connections, commands, parameters and typed reader access for
            // every method below, so it must be set before any of them runs.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrCorRegOwnerAddrDaoSql));
            // The _isInitialized flag comes from BasicDao and is set last, after the helper and
            // logger are both assigned.
            _isInitialized = true;
        }

        /// <summary>
        /// This method inserts a record to MCS_IR_COR_REG_OWNER_ADDR
        /// </summary>
        /// <param name="mcsIrCorRegOwnerAddrDto"></param>
        /// <exception cref="DaoException">thrown when a SQL Exception has occurred</exception>
        public void insertMcsIrCorRegOwnerAddrDto(McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto)
        {
            logger.debug("Entering McsIrRegCorOwnerAddrDaoSql.insertMcsIrCorRegOwnerAddrDto()");

            // Both are declared outside the try block so the finally block can release whatever
            // was created before a failure; either may still be null if getDatabaseConnection or
            // CreateIDbCommand threw.
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_COR_REG_OWNER_ADDR);

                // Creates exactly 21 slots. Each populate call below advances index with index++,
                // so a 22nd call would run past the array; that is why this count must match the
                // number of calls.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(command, 21);
                int index = 0;

                // Parameters are bound by name, which ties each one to its @-placeholder in the
                // SQL. Their order here follows the column list, but the names are what link
                // values to columns.
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ADDR_LINE1",
                    mcsIrCorRegOwnerAddrDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ADDR_LINE2",
                    mcsIrCorRegOwnerAddrDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ADDR_TYPE",
                    mcsIrCorRegOwnerAddrDto.AddressType);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CITY",
                    mcsIrCorRegOwnerAddrDto.City);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CITY_CD",
                    mcsIrCorRegOwnerAddrDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CNTY",
                    mcsIrCorRegOwnerAddrDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CNTY_CD",
                    mcsIrCorRegOwnerAddrDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "COR_UID",
                    mcsIrCorRegOwnerAddrDto.CorUid);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "COUNTRY",
                    mcsIrCorRegOwnerAddrDto.Country);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "JUR",
                    mcsIrCorRegOwnerAddrDto.Jur);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "LAST_UPD_TS",
                    mcsIrCorRegOwnerAddrDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "LAST_UPD_USERID",
                    mcsIrCorRegOwnerAddrDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "OFFICE_ID",
                    mcsIrCorRegOwnerAddrDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "REG_ID",
                    mcsIrCorRegOwnerAddrDto.RegId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ZIP",
                    mcsIrCorRegOwnerAddrDto.Zip);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ZIP_DPBC",
                    mcsIrCorRegOwnerAddrDto.ZipDpbc);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CITY_LIMIT_F",
                    mcsIrCorRegOwnerAddrDto.CityLimitF);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "WORKSTATION_ID",
                    mcsIrCorRegOwnerAddrDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "TOWNSHIP_ID",
                    mcsIrCorRegOwnerAddrDto.TownShipId);
                // The DTO property Township feeds the TOWNSHIP_NAME column, and rsToDto maps it
                // back the same way, so a rename must keep both sides in step.
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "TOWNSHIP_NAME",
                    mcsIrCorRegOwnerAddrDto.Township);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "VALID_ADDRESS_IND",
                    mcsIrCorRegOwnerAddrDto.ValidAddressInd);

                // Parameters only take effect once attached to the command; populating the array
                // alone leaves the command without them.
                _daoImpl.AddRange(command, sqlParams);

                // The affected-row count is ignored, so the method returns normally however many
                // rows the database reports.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log line includes the DTO contents produced by
                // SerializationUtil.InvokeMethods, so the failing values can be seen in the log,
                // while the rethrown message carries only the method name and the error text.
                logger.fatal("Exception in McsIrRegCorOwnerAddrDaoSql.insertMcsIrCorRegOwnerAddrDto()-Data[" +
                        SerializationUtil.InvokeMethods(mcsIrCorRegOwnerAddrDto) + "]:" + e.Message);
                // Wraps any exception, not only SQL errors, in a DaoException that keeps the
                // original as its inner exception. Because of the throw, the exit debug line below
                // is logged only on success.
                throw new DaoException("Exception in McsIrRegCorOwnerAddrDaoSql.insertMcsIrCorRegOwnerAddrDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed, and both steps run on
                // success as well as on failure.
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrRegCorOwnerAddrDaoSql.insertMcsIrCorRegOwnerAddrDto()");
        }

        /// <summary>
        /// This method returns MCS_IR_COR_REG_OWNER_ADDR record matching the primary key passed
        /// </summary>
        /// <param name="addrType"></param>
        /// <param name="regId"></param>
        /// <exception cref="Exception">thrown when a SQL Exception has occurred</exception>
        /// <returns>record matching the primary key passed</returns>
        public McsIrCorRegOwnerAddrDto getMcsIrCorRegOwnerAddrDto(string addrType, int regId)
        {
            logger.debug("Entering McsIrRegCorOwnerAddrDaoSql.getMcsIrCorRegOwnerAddrDto()");

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("addrType", addrType);
            parameters.Add("regId", regId);

            // Stays null when no row matches, so callers must check for null instead of expecting
            // an exception.
            McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto = null;

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_COR_REG_OWNER_ADDR);

                // Creates two slots, one for each placeholder in the select, filled in the same
                // order as the where clause.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(command, 2);
                int index = 0;

                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ADDR_TYPE", addrType);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "REG_ID", regId);

                _daoImpl.AddRange(command, sqlParams);

                // The reader is assigned to a variable declared outside the try block so the
                // finally block can close it even when reading or mapping fails.
                dr = command.ExecuteReader();
                // Only one Read is made: the first matching row is mapped, and any further rows
                // are left unread.
                if (dr.Read())
                {
                    mcsIrCorRegOwnerAddrDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this log line carries only the error message, not the
                // key values.
                logger.fatal("Exception in McsIrRegCorOwnerAddrDaoSql.getMcsIrCorRegOwnerAddrDto():" +
                        e.Message);
                // Rethrows as a plain Exception rather than a DaoException, so callers catching
                // DaoException will not catch failures from this method.
                throw new Exception("Exception in McsIrRegCorOwnerAddrDaoSql.getMcsIrCorRegOwnerAddrDto():" +
                        e.Message, e);
            }
            finally
            {
                // Release order here is command, then reader, then connection, and each step runs
                // only for objects that were actually created.
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrRegCorOwnerAddrDaoSql.getMcsIrCorRegOwnerAddrDto()");

            // Returns either a fully mapped DTO or null.
            return mcsIrCorRegOwnerAddrDto;
        }

        /// <summary>
        /// This method updates a record in MCS_IR_COR_REG_OWNER_ADDR
        /// </summary>
        /// <param name="mcsIrCorRegOwnerAddrDto"></param>
        /// <exception cref="DaoException">thrown when a SQL Exception has occurred</exception>
        public void updateMcsIrCorRegOwnerAddrDto(McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto)
        {
            logger.debug("Entering McsIrRegCorOwnerAddrDaoSql.updateMcsIrCorRegOwnerAddrDto()");

            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_COR_REG_OWNER_ADDR);

                // Creates 21 slots: 18 for the SET columns and 3 for the where clause.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(command, 21);
                int index = 0;

                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ADDR_LINE1",
                                  mcsIrCorRegOwnerAddrDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ADDR_LINE2",
                                  mcsIrCorRegOwnerAddrDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CITY",
                                  mcsIrCorRegOwnerAddrDto.City);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CITY_CD",
                                  mcsIrCorRegOwnerAddrDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CNTY",
                                  mcsIrCorRegOwnerAddrDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CNTY_CD",
                                  mcsIrCorRegOwnerAddrDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "COUNTRY",
                                  mcsIrCorRegOwnerAddrDto.Country);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "JUR",
                                  mcsIrCorRegOwnerAddrDto.Jur);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "LAST_UPD_TS",
                                  mcsIrCorRegOwnerAddrDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "LAST_UPD_USERID",
                                  mcsIrCorRegOwnerAddrDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "OFFICE_ID",
                                  mcsIrCorRegOwnerAddrDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ZIP",
                                  mcsIrCorRegOwnerAddrDto.Zip);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ZIP_DPBC",
                                  mcsIrCorRegOwnerAddrDto.ZipDpbc);
                // The three key parameters are filled between ZIP_DPBC and CITY_LIMIT_F, which
                // differs from the SQL text order. That works because each value is bound by
                // parameter name, as above.
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ADDR_TYPE",
                                  mcsIrCorRegOwnerAddrDto.AddressType);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "COR_UID",
                                  mcsIrCorRegOwnerAddrDto.CorUid);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "REG_ID",
                                  mcsIrCorRegOwnerAddrDto.RegId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "CITY_LIMIT_F",
                                  mcsIrCorRegOwnerAddrDto.CityLimitF);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "WORKSTATION_ID",
                                  mcsIrCorRegOwnerAddrDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "TOWNSHIP_ID",
                                  mcsIrCorRegOwnerAddrDto.TownShipId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "TOWNSHIP_NAME",
                                  mcsIrCorRegOwnerAddrDto.Township);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "VALID_ADDRESS_IND",
                                  mcsIrCorRegOwnerAddrDto.ValidAddressInd);


                _daoImpl.AddRange(command, sqlParams);

                // If no row matches the three keys, the statement affects zero rows and the method
                // still returns without error, because the count is ignored.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrRegCorOwnerAddrDaoSql.updateMcsIrCorRegOwnerAddrDto()-Data[" +
                        SerializationUtil.InvokeMethods(mcsIrCorRegOwnerAddrDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrRegCorOwnerAddrDaoSql.updateMcsIrCorRegOwnerAddrDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrRegCorOwnerAddrDaoSql.updateMcsIrCorRegOwnerAddrDto()");
        }

        /// <summary>
        /// This method deletes a record in MCS_IR_COR_REG_OWNER_ADDR
        /// </summary>
        /// <param name="addrType"></param>
        /// <param name="corUid"></param>
        /// <param name="regId"></param>
        /// <exception cref="DaoException">thrown when a SQL Exception has occurred</exception>
        public void deleteMcsIrCorRegOwnerAddrDto(string addrType, int corUid, int regId)
        {
            logger.debug("Entering McsIrCorRegOwnerAddrDaoSql.deleteMcsIrCorRegOwnerAddrDto()");

            // The dictionary keys repeat the argument names; the dictionary is only read when
            // building the log message in the catch block, so the key values show up in the fatal
            // log.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("addrType", addrType);
            parameters.Add("corUid", corUid);
            parameters.Add("regId", regId);

            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_COR_REG_OWNER_ADDR);

                // Creates three slots, one for each key column in the delete filter.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(command, 3);
                int index = 0;

                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "ADDR_TYPE", addrType);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(sqlParams[index++], "REG_ID", regId);

                _daoImpl.AddRange(command, sqlParams);

                // Deleting a key that does not exist affects zero rows and does not raise an error
                // here.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // SerializationUtil.GiveStringOfParas turns the key dictionary into the logged
                // data, since this method has no DTO to serialize.
                logger.fatal("Exception in McsIrRegCorOwnerAddrDaoSql.deleteMcsIrCorRegOwnerAddrDto()-Data[" +
                        SerializationUtil.GiveStringOfParas(parameters) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrRegCorOwnerAddrDaoSql.deleteMcsIrCorRegOwnerAddrDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrRegCorOwnerAddrDaoSql.deleteMcsIrCorRegOwnerAddrDto()");
        }

        /// <summary>
        /// This method populates MCS_IR_COR_REG_OWNER_ADDR record from the SQL resultset passed
        /// </summary>
        /// <param name="dr">SQL resultset containing MCS_IR_COR_REG_OWNER_ADDR record</param>
        /// <returns> MCS_IR_COR_REG_OWNER_ADDR record</returns>
        private McsIrCorRegOwnerAddrDto rsToDto(IDataReader dr)
        {
            // A null reader yields a null DTO rather than an exception; the only caller passes a
            // reader that has just returned true from Read.
            McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto = null;
            if (dr != null)
            {
                mcsIrCorRegOwnerAddrDto = new McsIrCorRegOwnerAddrDto();
                // Every column is read by name through the helper, so the mapping does not depend
                // on the column order SELECT * returns.
                mcsIrCorRegOwnerAddrDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
                mcsIrCorRegOwnerAddrDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
                mcsIrCorRegOwnerAddrDto.AddressType = _daoImpl.getStringValue(dr, "ADDR_TYPE");
                mcsIrCorRegOwnerAddrDto.City = _daoImpl.getStringValue(dr, "CITY");
                mcsIrCorRegOwnerAddrDto.CityCd = _daoImpl.getStringValue(dr, "CITY_CD");
                mcsIrCorRegOwnerAddrDto.Cnty = _daoImpl.getStringValue(dr, "CNTY");
                mcsIrCorRegOwnerAddrDto.CntyCd = _daoImpl.getStringValue(dr, "CNTY_CD");
                // COR_UID and REG_ID are read as int, matching the int key arguments of the get
                // and delete methods.
                mcsIrCorRegOwnerAddrDto.CorUid = _daoImpl.getIntValue(dr, "COR_UID");
                mcsIrCorRegOwnerAddrDto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
                mcsIrCorRegOwnerAddrDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                // LAST_UPD_TS is read as a date-time value, and ZIP_DPBC below as a short; the
                // typed getters must match how the DTO declares those properties.
                mcsIrCorRegOwnerAddrDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrCorRegOwnerAddrDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrCorRegOwnerAddrDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrCorRegOwnerAddrDto.RegId = _daoImpl.getIntValue(dr, "REG_ID");
                mcsIrCorRegOwnerAddrDto.Zip = _daoImpl.getStringValue(dr, "ZIP");
                mcsIrCorRegOwnerAddrDto.ZipDpbc = _daoImpl.getShortValue(dr, "ZIP_DPBC");
                mcsIrCorRegOwnerAddrDto.CityLimitF = _daoImpl.getStringValue(dr, "CITY_LIMIT_F");
                mcsIrCorRegOwnerAddrDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsIrCorRegOwnerAddrDto.TownShipId = _daoImpl.getStringValue(dr, "TOWNSHIP_ID");
                // TOWNSHIP_NAME maps to the Township property, mirroring the binding in the insert
                // and update methods.
                mcsIrCorRegOwnerAddrDto.Township = _daoImpl.getStringValue(dr, "TOWNSHIP_NAME");
                mcsIrCorRegOwnerAddrDto.ValidAddressInd = _daoImpl.getStringValue(dr, "VALID_ADDRESS_IND");
            }
            // Returns a fresh DTO for each call, so the caller owns it and no state is shared
            // between reads.
            return mcsIrCorRegOwnerAddrDto;
        }
    }
}
