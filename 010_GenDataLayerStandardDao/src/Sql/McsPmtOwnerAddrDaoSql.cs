/*
 * Reads and writes rows of the MCS_PMT_OWNER_ADDR table through an injected IDao helper, moving
 * data between table rows and McsPmtOwnerAddrDto objects. A row is identified by CAN, FL_EXP_CCYY,
 * SUP_NBR and ADDR_TYPE together. Every public method follows the same sequence: open a connection
 * from the helper, build a command from one of the static SQL strings, fill a parameter array by
 * name, execute, and then dispose the command and close the connection in a finally block. Any
 * failure is logged at fatal level with the input data and rethrown as a DaoException. The two
 * read methods share rsToDto to turn the current reader row into a DTO.
 */
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{

    /// <summary>
    /// Implements McsPmtOwnerAddrDao on top of BasicDao, which supplies the _daoImpl, logger and
    /// _isInitialized members this class sets but does not declare, as well as the SCHEMA_TRANS
    /// prefix used in the SQL.
    /// </summary>
    public class McsPmtOwnerAddrDaoSql : BasicDao, McsPmtOwnerAddrDao
    {
        /// <summary>
        /// Inserts one full row using 20 named placeholders. This includes the four key columns, so
        /// inserting a key that already exists is handled entirely by the database. The schema
        /// prefix is joined in once, when the type is initialised.
        /// </summary>
        private static string SQL_INSERT_MCS_PMT_OWNER_ADDR = @"Insert into " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR
            (ADDR_LINE1,
             ADDR_LINE2,
             ADDR_TYPE,
             CAN,
             CITY,
             CITY_CD,
             COUNTRY,
             FL_EXP_CCYY,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             SUP_NBR,
             ZIP,
             ZIP_DPBC,
             WORKSTATION_ID,
             CNTY,
             CNTY_CD,
             ATTENTION,
             VALID_ADDRESS_IND)
            values
            (@ADDR_LINE1,@ADDR_LINE2,@ADDR_TYPE,@CAN,@CITY,@CITY_CD,@COUNTRY,@FL_EXP_CCYY,@JUR,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@SUP_NBR,@ZIP,@ZIP_DPBC,@WORKSTATION_ID,@CNTY,@CNTY_CD,@ATTENTION,@VALID_ADDRESS_IND)";

        /// <summary>
        /// Matches on the full four-column key, so it returns at most the row getMcsPmtOwnerAddrDto
        /// needs. The method reads only the first row even if more rows match.
        /// </summary>
        private static string SQL_GET_MCS_PMT_OWNER_ADDR = @"Select * from " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR
            where CAN =@CAN
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and SUP_NBR =@SUP_NBR
              and ADDR_TYPE=@ADDR_TYPE";

        /// <summary>
        /// Leaves out ADDR_TYPE from the key, so it returns every address type stored for one CAN,
        /// FL_EXP_CCYY and SUP_NBR combination.
        /// </summary>
        private static string SQL_GET_MCS_PMT_OWNER_ADDR_ALL = @"Select * from " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR
            where CAN =@CAN
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and SUP_NBR =@SUP_NBR";

        private static string SQL_UPDATE_MCS_PMT_OWNER_ADDR = @"Update " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR
            set ADDR_LINE1 =@ADDR_LINE1,
                ADDR_LINE2 =@ADDR_LINE2,
                ADDR_TYPE =@ADDR_TYPE,
                CITY =@CITY,
                CITY_CD =@CITY_CD,
                COUNTRY =@COUNTRY,
                JUR =@JUR,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OFFICE_ID =@OFFICE_ID,
                ZIP =@ZIP,
                ZIP_DPBC =@ZIP_DPBC,
                WORKSTATION_ID=@WORKSTATION_ID,
                CNTY=@CNTY,
                CNTY_CD=@CNTY_CD,
                ATTENTION = @ATTENTION,
                VALID_ADDRESS_IND = @VALID_ADDRESS_IND
            where CAN =@CAN
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and SUP_NBR =@SUP_NBR
              and ADDR_TYPE=@ADDR_TYPE";

        /// <summary>
        /// Removes at most the one row that matches the full key. If no row matches, nothing is
        /// deleted and no error is raised.
        /// </summary>
        private static string SQL_DELETE_MCS_PMT_OWNER_ADDR = @"Delete from " + SCHEMA_TRANS + @".MCS_PMT_OWNER_ADDR
            where CAN =@CAN
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and SUP_NBR =@SUP_NBR
              and ADDR_TYPE=@ADDR_TYPE";


        /// <summary>
        /// Calls the base constructor first and then stores the helper, creates a logger tagged
        /// with this type, and marks the instance as initialised. Every data method goes through
        /// _daoImpl, so it must be set here.
        /// </summary>
        public McsPmtOwnerAddrDaoSql(IDao daoImpl) : base()
        {

            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsPmtOwnerAddrDaoSql));
            _isInitialized = true;

        }

        /// <summary>
        /// Writes every DTO property as a new row. Null-valued properties are converted by
        /// PopulateIDbDataParameter in the helper. The row count returned by ExecuteNonQuery is
        /// discarded.
        /// </summary>
        public void insertMcsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddrDto)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.insertMcsPmtOwnerAddrDto()");
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_PMT_OWNER_ADDR);

                // Allocates exactly 20 parameters, one per placeholder in the insert SQL. Adding a
                // column means raising this count and adding another Populate call, or param[i++]
                // will run past the end of the array.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 20);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADDR_LINE1", mcsPmtOwnerAddrDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADDR_LINE2", mcsPmtOwnerAddrDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADDR_TYPE", mcsPmtOwnerAddrDto.AddrType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAN", mcsPmtOwnerAddrDto.Can);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CITY", mcsPmtOwnerAddrDto.City);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CITY_CD", mcsPmtOwnerAddrDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(param[i++], "COUNTRY", mcsPmtOwnerAddrDto.Country);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", mcsPmtOwnerAddrDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[i++], "JUR", mcsPmtOwnerAddrDto.Jur);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_TS", mcsPmtOwnerAddrDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID", mcsPmtOwnerAddrDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", mcsPmtOwnerAddrDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", mcsPmtOwnerAddrDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ZIP", mcsPmtOwnerAddrDto.Zip);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ZIP_DPBC", mcsPmtOwnerAddrDto.ZipDpbc);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mcsPmtOwnerAddrDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY", mcsPmtOwnerAddrDto.County);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_CD", mcsPmtOwnerAddrDto.CountyCd);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ATTENTION", mcsPmtOwnerAddrDto.AttnTo);
                _daoImpl.PopulateIDbDataParameter(param[i++], "VALID_ADDRESS_IND", mcsPmtOwnerAddrDto.ValidAddressInd);

                // Parameters are attached to the command only after all of them are filled, so the
                // command never runs with a partly populated set.
                _daoImpl.AddRange(command, param);
                command.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                // Serializes the whole DTO into the log line so the failing row's values appear
                // beside the error text before it is wrapped and rethrown.
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.insertMcsPmtOwnerAddrDto()-Data[" + SerializationUtil.InvokeMethods(mcsPmtOwnerAddrDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.insertMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure alike, so the connection taken from the helper is
                // released even when the insert throws.
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsPmtOwnerAddrDaoSql.insertMcsPmtOwnerAddrDto()");
        }



        /// <summary>
        /// Returns the DTO for the row matching the full key, or null when no row matches. The char
        /// addrType is passed straight into the ADDR_TYPE parameter, while the DTO's AddrType comes
        /// back as a string from rsToDto.
        /// </summary>
        public McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, short flExpCcyy, short supNbr, char addrType)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrDto()");

            // Key values are collected before the try block so the catch handler can log them with
            // GiveStringOfParas, even if the failure happens while the connection is being opened.
            var paraDic = new Dictionary<string, object>();
            paraDic.Add("can", can);
            paraDic.Add("flExpCcyy", flExpCcyy);
            paraDic.Add("supNbr", supNbr);
            paraDic.Add("addrType", addrType);


            McsPmtOwnerAddrDto mcsPmtOwnerAddrDto = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_PMT_OWNER_ADDR);

                // Four parameters, one each for the key placeholders in
                // SQL_GET_MCS_PMT_OWNER_ADDR.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADDR_TYPE", addrType);
                _daoImpl.AddRange(command, param);

                dr = command.ExecuteReader();
                // A single if rather than a loop, so only the first matching row is converted.
                // When the reader is empty, mcsPmtOwnerAddrDto stays null, and that null is what
                // the caller receives.
                if (dr.Read())
                {
                    mcsPmtOwnerAddrDto = this.rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrDto()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                // The reader is closed in the finally block, and the command is disposed just
                // before it, so both are released whether or not rsToDto succeeded.
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrDto()");
            return mcsPmtOwnerAddrDto;
        }

        /// <summary>
        /// Returns every address row for one CAN, FL_EXP_CCYY and SUP_NBR. For example, if CAN
        /// 1234, year 2024 and SUP_NBR 0 have rows with types A and B, the list holds two DTOs.
        /// </summary>
        public List<McsPmtOwnerAddrDto> getMcsPmtOwnerAddrList(int can, short flExpCcyy, short supNbr)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrList()");

            var paraDic = new Dictionary<string, object>();
            paraDic.Add("can", can);
            paraDic.Add("flExpCcyy", flExpCcyy);
            paraDic.Add("supNbr", supNbr);


            // The list is created before the query runs, so when nothing matches the caller gets
            // an empty list rather than null.
            List<McsPmtOwnerAddrDto> list = new List<McsPmtOwnerAddrDto>();
            McsPmtOwnerAddrDto mcsPmtOwnerAddrDto = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_PMT_OWNER_ADDR_ALL);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(command, param);

                dr = command.ExecuteReader();
                // Each Read moves to the next row, and rsToDto builds a new DTO from it. The list
                // therefore holds one independent object per row, in the order the reader returns
                // them.
                while (dr.Read())
                {
                    mcsPmtOwnerAddrDto = this.rsToDto(dr);
                    list.Add(mcsPmtOwnerAddrDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrList()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrList():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrList()");
            return list;
        }
        /// <summary>
        /// Overwrites the non-key columns of the row matching the DTO's key. If no row matches,
        /// ExecuteNonQuery affects nothing, and because its result is ignored, no error is raised.
        /// </summary>
        public void updateMcsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddrDto)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.updateMcsPmtOwnerAddrDto()");
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_PMT_OWNER_ADDR);

                // Again exactly 20 parameters. These are the 16 SET values plus CAN, FL_EXP_CCYY
                // and SUP_NBR for the WHERE clause, with ADDR_TYPE counted once because it serves
                // both.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 20);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADDR_LINE1", mcsPmtOwnerAddrDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADDR_LINE2", mcsPmtOwnerAddrDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADDR_TYPE", mcsPmtOwnerAddrDto.AddrType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CITY", mcsPmtOwnerAddrDto.City);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CITY_CD", mcsPmtOwnerAddrDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(param[i++], "COUNTRY", mcsPmtOwnerAddrDto.Country);
                _daoImpl.PopulateIDbDataParameter(param[i++], "JUR", mcsPmtOwnerAddrDto.Jur);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_TS", mcsPmtOwnerAddrDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID", mcsPmtOwnerAddrDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", mcsPmtOwnerAddrDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ZIP", mcsPmtOwnerAddrDto.Zip);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ZIP_DPBC", mcsPmtOwnerAddrDto.ZipDpbc);
                // The key parameters are filled in the middle of the array rather than in SQL
                // order. Each value is matched to its @-placeholder by the name given here, not by
                // its position.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAN", mcsPmtOwnerAddrDto.Can);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", mcsPmtOwnerAddrDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", mcsPmtOwnerAddrDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mcsPmtOwnerAddrDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY", mcsPmtOwnerAddrDto.County);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_CD", mcsPmtOwnerAddrDto.CountyCd);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ATTENTION", mcsPmtOwnerAddrDto.AttnTo);
                _daoImpl.PopulateIDbDataParameter(param[i++], "VALID_ADDRESS_IND", mcsPmtOwnerAddrDto.ValidAddressInd);
                _daoImpl.AddRange(command, param);
                // The row count is not checked, so the caller cannot tell an update that matched a
                // row from one that matched none.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.updateMcsPmtOwnerAddrDto()-Data[" + SerializationUtil.InvokeMethods(mcsPmtOwnerAddrDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.updateMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsPmtOwnerAddrDaoSql.updateMcsPmtOwnerAddrDto()");
        }
        /// <summary>
        /// Deletes by the full four-part key given as separate values rather than a DTO, so the
        /// failure log prints the key dictionary instead of a serialized object.
        /// </summary>
        public void deleteMcsPmtOwnerAddrDto(int can, short flExpCcyy, short supNbr, char addrType)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.deleteMcsPmtOwnerAddrDto()");

            var paraDic = new Dictionary<string, object>();
            paraDic.Add("can", can);
            paraDic.Add("flExpCcyy", flExpCcyy);
            paraDic.Add("supNbr", supNbr);
            paraDic.Add("addrType", addrType);


            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_PMT_OWNER_ADDR);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADDR_TYPE", addrType);
                _daoImpl.AddRange(command, param);

                // ExecuteNonQuery runs the delete. Its affected-row count is dropped, so deleting
                // a row that does not exist completes silently.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.deleteMcsPmtOwnerAddrDto()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.deleteMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsPmtOwnerAddrDaoSql.deleteMcsPmtOwnerAddrDto()");
        }


        /// <summary>
        /// Maps the reader's current row to a new DTO by column name, so the reader must already be
        /// on a row, which the callers ensure by calling Read first. The typed getters on the
        /// helper turn column values into the DTO's property types.
        /// </summary>
        private McsPmtOwnerAddrDto rsToDto(IDataReader dr)
        {
            McsPmtOwnerAddrDto mcsPmtOwnerAddrDto = null;
            // Guards only against a null reader, in which case the method returns null. A reader
            // that is not on a valid row is not detected here.
            if (dr != null)
            {
                mcsPmtOwnerAddrDto = new McsPmtOwnerAddrDto();
                mcsPmtOwnerAddrDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
                mcsPmtOwnerAddrDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
                mcsPmtOwnerAddrDto.AddrType = _daoImpl.getStringValue(dr, "ADDR_TYPE");
                // CAN and ZIP_DPBC are read as int, FL_EXP_CCYY and SUP_NBR as short, and
                // LAST_UPD_TS as DateTime. These types match the int and short key parameters
                // taken by the get and delete methods.
                mcsPmtOwnerAddrDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mcsPmtOwnerAddrDto.City = _daoImpl.getStringValue(dr, "CITY");
                mcsPmtOwnerAddrDto.CityCd = _daoImpl.getStringValue(dr, "CITY_CD");
                mcsPmtOwnerAddrDto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
                mcsPmtOwnerAddrDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsPmtOwnerAddrDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                mcsPmtOwnerAddrDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPmtOwnerAddrDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsPmtOwnerAddrDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsPmtOwnerAddrDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsPmtOwnerAddrDto.Zip = _daoImpl.getStringValue(dr, "ZIP");
                mcsPmtOwnerAddrDto.ZipDpbc = _daoImpl.getIntValue(dr, "ZIP_DPBC");
                mcsPmtOwnerAddrDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsPmtOwnerAddrDto.County = _daoImpl.getStringValue(dr, "CNTY");
                mcsPmtOwnerAddrDto.CountyCd = _daoImpl.getStringValue(dr, "CNTY_CD");
                mcsPmtOwnerAddrDto.AttnTo = _daoImpl.getStringValue(dr, "ATTENTION");
                // VALID_ADDRESS_IND is read back as a string, the same property the insert and
                // update methods write, so a row read here can be passed straight to
                // updateMcsPmtOwnerAddrDto.
                mcsPmtOwnerAddrDto.ValidAddressInd = _daoImpl.getStringValue(dr, "VALID_ADDRESS_IND");
            }
            return mcsPmtOwnerAddrDto;
        }
    }

}
