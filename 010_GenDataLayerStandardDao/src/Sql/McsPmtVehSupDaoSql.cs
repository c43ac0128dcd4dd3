/*
 * Stores and reads rows of the MCS_PMT_VEH_SUP table in the SCHEMA_TRANS schema, turning each row
 * into a McsPmtVehSupDto and back. Every public method takes the same path: get a connection from
 * the injected IDao, build a command from one of the static SQL strings, fill a fixed-size
 * parameter array, run the command, then release the reader, command and connection in a finally
 * block. A row is found by five key columns: ACCOUNT_NBR, FL_EXP_CCYY, FL_NBR, SUP_NBR and VEH_ID.
 * Some lookups leave out VEH_ID and take the row with the highest VEH_ID in the group instead.
 * Reads go through rsToDto, and each DbException is logged with the inputs and rethrown as
 * DaoException.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Keeps no state between calls, because each method opens and closes its own connection, so
    /// calls can come in any order. Only DbException is caught. Other exceptions pass through
    /// unwrapped and unlogged, such as a NullReferenceException from a null DTO or an
    /// IndexOutOfRangeException from a parameter count that doesn't match. The finally blocks still
    /// release resources in those cases.
    /// </summary>
    public class McsPmtVehSupDaoSql : BasicDao, McsPmtVehSupDao
    {

    /// <summary>
    /// The IDao kept here supplies every connection, command, parameter and typed column read the
    /// methods use, so it must be non-null before any call. _isInitialized is set last, after the
    /// logger exists.
    /// </summary>
    public McsPmtVehSupDaoSql(IDao daoImpl)
    {
        _daoImpl = daoImpl;
        logger = new AppLogger(typeof(McsPmtVehSupDaoSql));
        _isInitialized = true;
    }

    /// <summary>
    /// The column list and the VALUES list line up one to one, with 28 entries each. Adding a
    /// column means changing this string, the count of 28 given to CreateIDbDataParameter in
    /// insertMcsPmtVehSupDto, and its Populate calls, all together. SCHEMA_TRANS is joined in once,
    /// when the static field initialises.
    /// </summary>
    private static string SQL_INSERT_MCS_PMT_VEH_SUP = "Insert into " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
            (ACCOUNT_NBR,
             BODY_TYPE,
             CREATE_TS,
             CREATE_USERID,
             FL_EXP_CCYY,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MAKE,
             MODEL_CCYY,
             OFFICE_ID,
             OWNER_ADDR_LINE1,
             OWNER_ADDR_LINE2,
             OWNER_CITY,
             OWNER_CNTY,
             OWNER_COUNTRY,
             OWNER_JUR,
             OWNER_NAME,
             OWNER_ZIP,
             PLATE_NBR,
             REG_JUR,
             SUP_NBR,
             UNIT_NBR,
             UNLADEN_WGT,
             VEH_ID,
             VIN_ID,
             WORKSTATION_ID,VALID_ADDRESS_IND)
            values
            (@ACCOUNT_NBR,
             @BODY_TYPE,
             @CREATE_TS,
             @CREATE_USERID,
             @FL_EXP_CCYY,
             @FL_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @MAKE,
             @MODEL_CCYY,
             @OFFICE_ID,
             @OWNER_ADDR_LINE1,
             @OWNER_ADDR_LINE2,
             @OWNER_CITY,
             @OWNER_CNTY,
             @OWNER_COUNTRY,
             @OWNER_JUR,
             @OWNER_NAME,
             @OWNER_ZIP,
             @PLATE_NBR,
             @REG_JUR,
             @SUP_NBR,
             @UNIT_NBR,
             @UNLADEN_WGT,
             @VEH_ID,
             @VIN_ID,
             @WORKSTATION_ID,@VALID_ADDRESS_IND)";

    /// <summary>
    /// Matches on all five key columns, so it targets one vehicle row; getMcsPmtVehSupDto with
    /// vehId reads only the first row returned.
    /// </summary>
    private static string SQL_GET_MCS_PMT_VEH_SUP = "Select * from " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID";

    /// <summary>
    /// The five key columns appear only in WHERE, so an update never moves a row to another key.
    /// CREATE_TS and CREATE_USERID are in the SET list, so whatever the DTO holds replaces the
    /// stored creation values.
    /// </summary>
    private static string SQL_UPDATE_MCS_PMT_VEH_SUP = "Update " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
            set BODY_TYPE = @BODY_TYPE,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MAKE = @MAKE,
                MODEL_CCYY = @MODEL_CCYY,
                OFFICE_ID = @OFFICE_ID,
                OWNER_ADDR_LINE1 = @OWNER_ADDR_LINE1,
                OWNER_ADDR_LINE2 = @OWNER_ADDR_LINE2,
                OWNER_CITY = @OWNER_CITY,
                OWNER_CNTY = @OWNER_CNTY,
                OWNER_COUNTRY = @OWNER_COUNTRY,
                OWNER_JUR = @OWNER_JUR,
                OWNER_NAME = @OWNER_NAME,
                OWNER_ZIP = @OWNER_ZIP,
                PLATE_NBR = @PLATE_NBR,
                REG_JUR = @REG_JUR,
                UNIT_NBR = @UNIT_NBR,
                UNLADEN_WGT = @UNLADEN_WGT,
                VIN_ID = @VIN_ID,
                WORKSTATION_ID = @WORKSTATION_ID,
                VALID_ADDRESS_IND = @VALID_ADDRESS_IND
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID";

    /// <summary>
    /// Uses the same five-column key as the select and the update. A key with no matching row
    /// deletes nothing and raises no error.
    /// </summary>
    private static string SQL_DELETE_MCS_PMT_VEH_SUP = "Delete from " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID";

    /// <summary>
    /// The subquery finds the largest VEH_ID in the account, FL_EXP_CCYY, FL_NBR and SUP_NBR group,
    /// and the outer query returns that vehicle. Example: rows with VEH_ID 3, 7 and 9 in one group
    /// give the row with VEH_ID 9. In an empty group MAX yields NULL, the equality is never true,
    /// and no row comes back.
    /// </summary>
    private static string SQL_GET_MCS_PMT_VEH_SUP_DETAILS = "Select * from " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
            Where ACCOUNT_NBR = @ACCOUNT_NBR
                and FL_EXP_CCYY = @FL_EXP_CCYY
                and FL_NBR = @FL_NBR
                and SUP_NBR = @SUP_NBR
                and VEH_ID = (Select MAX(VEH_ID) from " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
                    Where ACCOUNT_NBR = @ACCOUNT_NBR
                        and FL_EXP_CCYY = @FL_EXP_CCYY
                        and FL_NBR = @FL_NBR
                        and SUP_NBR = @SUP_NBR)";


    /// <summary>
    /// Uses the same latest-vehicle rule as the details query, but narrowed to one VIN in both the
    /// outer query and the subquery. Example: VEH_ID 3 and 9 carry VIN A and VEH_ID 7 carries VIN
    /// B. Asking for A returns row 9 and asking for B returns row 7, even though 9 is the highest
    /// VEH_ID overall.
    /// </summary>
    private static string SQL_GET_MCS_PMT_VEH_SUP_BY_VIN = "Select * from " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
            Where ACCOUNT_NBR = @ACCOUNT_NBR
                and FL_EXP_CCYY = @FL_EXP_CCYY
                and FL_NBR = @FL_NBR
                and SUP_NBR = @SUP_NBR
                and VIN_ID = @VIN_ID
                and VEH_ID = (Select MAX(VEH_ID) from " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
                    Where ACCOUNT_NBR = @ACCOUNT_NBR
                        and FL_EXP_CCYY = @FL_EXP_CCYY
                        and FL_NBR = @FL_NBR
                        and SUP_NBR = @SUP_NBR
                        and VIN_ID = @VIN_ID)";

    private static string SQL_GET_MCS_PMT_VEH_SUP_DTOS_BY_VIN = "Select * from " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";

    /// <summary>
    /// Binds all 28 columns from the DTO and runs the insert. The DTO must carry the full key,
    /// VEH_ID included, because nothing here generates one.
    /// </summary>
    public void insertMcsPmtVehSupDto(McsPmtVehSupDto mcsPmtVehSupDto)
    {
        logger.debug("Entering McsPmtVehSupDaoSql.insertMcsPmtVehSupDto()");
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_PMT_VEH_SUP);
            // The array size must equal the number of PopulateIDbDataParameter calls below. One
            // call more than there are slots throws IndexOutOfRangeException, which this method
            // does not catch.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 28);
            int parameterIndex = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", (object)mcsPmtVehSupDto.AccountNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "BODY_TYPE", (object)mcsPmtVehSupDto.BodyType);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_TS", (object)mcsPmtVehSupDto.CreateTs);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_USERID", (object)mcsPmtVehSupDto.CreateUserid);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", (object)mcsPmtVehSupDto.FlExpCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", (object)mcsPmtVehSupDto.FlNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS", (object)mcsPmtVehSupDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID", (object)mcsPmtVehSupDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "MAKE", (object)mcsPmtVehSupDto.Make);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "MODEL_CCYY", (object)mcsPmtVehSupDto.ModelCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID", (object)mcsPmtVehSupDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_ADDR_LINE1", (object)mcsPmtVehSupDto.OwnerAddrLine1);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_ADDR_LINE2", (object)mcsPmtVehSupDto.OwnerAddrLine2);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_CITY", (object)mcsPmtVehSupDto.OwnerCity);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_CNTY", (object)mcsPmtVehSupDto.OwnerCnty);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_COUNTRY", (object)mcsPmtVehSupDto.OwnerCountry);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_JUR", (object)mcsPmtVehSupDto.OwnerJur);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_NAME", (object)mcsPmtVehSupDto.OwnerName);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_ZIP", (object)mcsPmtVehSupDto.OwnerZip);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "PLATE_NBR", (object)mcsPmtVehSupDto.PlateNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "REG_JUR", (object)mcsPmtVehSupDto.RegJur);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", (object)mcsPmtVehSupDto.SupNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UNIT_NBR", (object)mcsPmtVehSupDto.UnitNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UNLADEN_WGT", (object)mcsPmtVehSupDto.UnladenWgt);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VEH_ID", (object)mcsPmtVehSupDto.VehId);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VIN_ID", (object)mcsPmtVehSupDto.VinId);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID", (object)mcsPmtVehSupDto.WorkstationId);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VALID_ADDRESS_IND", (object)mcsPmtVehSupDto.ValidAddressInd);

            // Parameters are attached only after all of them are filled, so the command carries
            // the complete set when it runs.
            _daoImpl.AddRange(dbCmd, parameters);
            // The count of affected rows is not read; a failure shows up only as an exception.
            dbCmd.ExecuteNonQuery();
        }
        catch (DbException ex)
        {
            // Logs the whole DTO as rendered by SerializationUtil.InvokeMethods, then wraps the
            // provider exception so callers get a DaoException with the original as its inner
            // exception.
            logger.fatal("Exception in McsPmtVehSupDaoSql.insertMcsPmtVehSupDto()-Data[" + SerializationUtil.InvokeMethods((object)mcsPmtVehSupDto) + "]:" + ex.Message);
            throw new DaoException("Exception in McsPmtVehSupDaoSql.insertMcsPmtVehSupDto():" + ex.Message, (Exception)ex);
        }
        finally
        {
            // Runs on success and on failure. The null checks cover a failure before the
            // connection or command was assigned, for example when getDatabaseConnection throws.
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting McsPmtVehSupDaoSql.insertMcsPmtVehSupDto()");
    }

    /// <summary>
    /// Looks up one row by its full five-column key and returns null when no row matches.
    /// </summary>
    public McsPmtVehSupDto getMcsPmtVehSupDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr, int vehId)
    {
        logger.debug("Entering McsPmtVehSupDaoSql.getMcsPmtVehSupDto()");
        // The query does not use this dictionary; it exists so the catch block can log the inputs
        // that were passed in.
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("accountNbr", (object)accountNbr);
        param.Add("flExpCcyy", (object)flExpCcyy);
        param.Add("flNbr", (object)flNbr);
        param.Add("supNbr", (object)supNbr);
        param.Add("vehId", (object)vehId);
        McsPmtVehSupDto mcsPmtVehSupDto = (McsPmtVehSupDto)null;
        IDbConnection dbConn = (IDbConnection)null;
        IDbCommand dbCmd = (IDbCommand)null;
        IDataReader dr = (IDataReader)null;
        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_PMT_VEH_SUP);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
            int parameterIndex = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", (object)accountNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", (object)flExpCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", (object)flNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", (object)supNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VEH_ID", (object)vehId);

            _daoImpl.AddRange(dbCmd, parameters);
            dr = dbCmd.ExecuteReader();
            // Reads only the first row. Since the filter is the full key, any further rows are
            // ignored.
            if (dr.Read())
            {
                mcsPmtVehSupDto = this.rsToDto(dr);
            }
        }
        catch (DbException ex)
        {
            logger.fatal("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDto()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]:" + ex.Message);
            throw new DaoException("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDto():" + ex.Message, (Exception)ex);
        }
        finally
        {
            // Releases the command, then the reader, then the connection. Each is checked for null
            // because the reader stays null if ExecuteReader was never reached.
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting McsPmtVehSupDaoSql.getMcsPmtVehSupDto()");
        return mcsPmtVehSupDto;
    }


    /// <summary>
    /// This overload has no vehId. It returns the row with the highest VEH_ID for the given
    /// account, FL_EXP_CCYY, FL_NBR and SUP_NBR, or null when the group has no rows.
    /// </summary>
    public McsPmtVehSupDto getMcsPmtVehSupDto(Int32 accountNbr, Int16 flExpCcyy, Int16 flNbr, Int16 supNbr)
    {
        logger.debug("Entering McsPmtVehSupDaoSql.getMcsPmtVehSupDto()");
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("accountNbr", (object)accountNbr);
        param.Add("flExpCcyy", (object)flExpCcyy);
        param.Add("flNbr", (object)flNbr);
        param.Add("supNbr", (object)supNbr);

        McsPmtVehSupDto mcsPmtVehSupDto = (McsPmtVehSupDto)null;
        IDbConnection dbConn = (IDbConnection)null;
        IDbCommand dbCmd = (IDbCommand)null;
        IDataReader dr = (IDataReader)null;
        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_PMT_VEH_SUP_DETAILS);
            // Four parameters are enough because the details query reuses the same four names in
            // its subquery.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
            int parameterIndex = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", (object)accountNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", (object)flExpCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", (object)flNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", (object)supNbr);
            _daoImpl.AddRange(dbCmd, parameters);
            dr = dbCmd.ExecuteReader();
            if (dr.Read())
            {
                mcsPmtVehSupDto = this.rsToDto(dr);
            }
        }
        catch (DbException ex)
        {
            logger.fatal("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDto()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]:" + ex.Message);
            throw new DaoException("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDto():" + ex.Message, (Exception)ex);
        }
        finally
        {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting McsPmtVehSupDaoSql.getMcsPmtVehSupDto()");
        return mcsPmtVehSupDto;
    }

  /// <summary>
  /// Runs the same latest-vehicle query as the four-argument getMcsPmtVehSupDto and reads at most
  /// one row. The list returned is never null, and it holds either nothing or the single row with
  /// the highest VEH_ID in the group.
  /// </summary>
  public List<McsPmtVehSupDto> getMcsPmtVehSupDtos(Int32 accountNbr, Int16 flExpCcyy, Int16 flNbr, Int16 supNbr)
 {
        logger.debug("Entering McsPmtVehSupDaoSql.getMcsPmtVehSupDtos()");
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("accountNbr", (object)accountNbr);
        param.Add("flExpCcyy", (object)flExpCcyy);
        param.Add("flNbr", (object)flNbr);
        param.Add("supNbr", (object)supNbr);

        List<McsPmtVehSupDto> list = new List<McsPmtVehSupDto>();
        McsPmtVehSupDto mcsPmtVehSupDto = (McsPmtVehSupDto)null;
        IDbConnection dbConn = (IDbConnection)null;
        IDbCommand dbCmd = (IDbCommand)null;
        IDataReader dr = (IDataReader)null;
        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            // Uses the same SQL and the same four parameters as the single-row overload, so the
            // two methods select the same row.
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_PMT_VEH_SUP_DETAILS);
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
            int parameterIndex = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", (object)accountNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", (object)flExpCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", (object)flNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", (object)supNbr);
            _daoImpl.AddRange(dbCmd, parameters);
            dr = dbCmd.ExecuteReader();
            if (dr.Read())
            {
                mcsPmtVehSupDto = this.rsToDto(dr);
                list.Add(mcsPmtVehSupDto);
            }

        }
        catch (DbException ex)
        {
            logger.fatal("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDtos()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]:" + ex.Message);
            throw new DaoException("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDtos():" + ex.Message, (Exception)ex);
        }
        finally
        {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting McsPmtVehSupDaoSql.getMcsPmtVehSupDtos()");
        return list;
    }

    /// <summary>
    /// Returns the row with the highest VEH_ID for this VIN within the group, or null when nothing
    /// matches. A VIN that exists only under other account or FL values does not match.
    /// </summary>
    public McsPmtVehSupDto getMcsPmtVehSupDtoByVin(int accountNbr, short flExpCcyy, short flNbr, short supNbr, string vinId)
    {
        logger.debug("Entering McsPmtVehSupDaoSql.getMcsPmtVehSupDto()");
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("accountNbr", (object)accountNbr);
        param.Add("flExpCcyy", (object)flExpCcyy);
        param.Add("flNbr", (object)flNbr);
        param.Add("supNbr", (object)supNbr);
        param.Add("vinId", (object)vinId);
        McsPmtVehSupDto mcsPmtVehSupDto = (McsPmtVehSupDto)null;
        IDbConnection dbConn = (IDbConnection)null;
        IDbCommand dbCmd = (IDbCommand)null;
        IDataReader dr = (IDataReader)null;
        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_PMT_VEH_SUP_BY_VIN);
            // Five parameters: the four group keys plus VIN_ID, and each name is used in both the
            // outer query and the subquery.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
            int parameterIndex = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", (object)accountNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", (object)flExpCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", (object)flNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", (object)supNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VIN_ID", (object)vinId);

            _daoImpl.AddRange(dbCmd, parameters);
            dr = dbCmd.ExecuteReader();
            if (dr.Read())
            {
                mcsPmtVehSupDto = this.rsToDto(dr);
            }
        }
        catch (DbException ex)
        {
            logger.fatal("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDtoByVin()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]:" + ex.Message);
            throw new DaoException("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDtoByVin():" + ex.Message, (Exception)ex);
        }
        finally
        {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting McsPmtVehSupDaoSql.getMcsPmtVehSupDtoByVin()");
        return mcsPmtVehSupDto;
    }

    /// <summary>
    /// Writes every non-key column from the DTO onto the row picked by its five key fields. If no
    /// row has that key, nothing changes and no error is raised. To keep the stored creation
    /// values, load CreateTs and CreateUserid from the existing row first, for example through
    /// getMcsPmtVehSupDto, because the SET list overwrites them.
    /// </summary>
    public void updateMcsPmtVehSupDto(McsPmtVehSupDto mcsPmtVehSupDto)
    {
        logger.debug("Entering McsPmtVehSupDaoSql.updateMcsPmtVehSupDto()");
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_PMT_VEH_SUP);
            // 28 slots: 23 SET columns plus the 5 WHERE keys. Adding a SET column means raising
            // this count and adding one Populate call.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 28);
            int parameterIndex = 0;


            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "BODY_TYPE", (object)mcsPmtVehSupDto.BodyType);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_TS", (object)mcsPmtVehSupDto.CreateTs);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "CREATE_USERID", (object)mcsPmtVehSupDto.CreateUserid);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS", (object)mcsPmtVehSupDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID", (object)mcsPmtVehSupDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "MAKE", (object)mcsPmtVehSupDto.Make);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "MODEL_CCYY", (object)mcsPmtVehSupDto.ModelCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID", (object)mcsPmtVehSupDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_ADDR_LINE1", (object)mcsPmtVehSupDto.OwnerAddrLine1);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_ADDR_LINE2", (object)mcsPmtVehSupDto.OwnerAddrLine2);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_CITY", (object)mcsPmtVehSupDto.OwnerCity);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_CNTY", (object)mcsPmtVehSupDto.OwnerCnty);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_COUNTRY", (object)mcsPmtVehSupDto.OwnerCountry);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_JUR", (object)mcsPmtVehSupDto.OwnerJur);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_NAME", (object)mcsPmtVehSupDto.OwnerName);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OWNER_ZIP", (object)mcsPmtVehSupDto.OwnerZip);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "PLATE_NBR", (object)mcsPmtVehSupDto.PlateNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "REG_JUR", (object)mcsPmtVehSupDto.RegJur);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UNIT_NBR", (object)mcsPmtVehSupDto.UnitNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "UNLADEN_WGT", (object)mcsPmtVehSupDto.UnladenWgt);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VIN_ID", (object)mcsPmtVehSupDto.VinId);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID", (object)mcsPmtVehSupDto.WorkstationId);
            // These five key values from the DTO fill only the WHERE clause; they choose the row
            // to update and are not written to it.
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", (object)mcsPmtVehSupDto.AccountNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", (object)mcsPmtVehSupDto.FlExpCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", (object)mcsPmtVehSupDto.FlNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", (object)mcsPmtVehSupDto.SupNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VEH_ID", (object)mcsPmtVehSupDto.VehId);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VALID_ADDRESS_IND", (object)mcsPmtVehSupDto.ValidAddressInd);
            _daoImpl.AddRange(dbCmd, parameters);
            dbCmd.ExecuteNonQuery();
        }
        catch (DbException ex)
        {
            logger.fatal("Exception in McsPmtVehSupDaoSql.updateMcsPmtVehSupDto()-Data[" + SerializationUtil.InvokeMethods((object)mcsPmtVehSupDto) + "]:" + ex.Message);
            throw new DaoException("Exception in McsPmtVehSupDaoSql.updateMcsPmtVehSupDto():" + ex.Message, (Exception)ex);
        }
        finally
        {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting McsPmtVehSupDaoSql.updateMcsPmtVehSupDto()");
    }

    /// <summary>
    /// Removes the row with the given five-part key. Deleting a key that does not exist does
    /// nothing, because the affected-row count is ignored.
    /// </summary>
    public void deleteMcsPmtVehSupDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr, int vehId)
    {
        logger.debug("Entering McsPmtVehSupDaoSql.deleteMcsPmtVehSupDto()");
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("accountNbr", (object)accountNbr);
        param.Add("flExpCcyy", (object)flExpCcyy);
        param.Add("flNbr", (object)flNbr);
        param.Add("supNbr", (object)supNbr);
        param.Add("vehId", (object)vehId);
        IDbConnection dbConn = (IDbConnection)null;
        IDbCommand dbCmd = (IDbCommand)null;
        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_PMT_VEH_SUP);
            // Five slots, one for each key column in the delete's WHERE clause.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
            int parameterIndex = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", (object)accountNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", (object)flExpCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", (object)flNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", (object)supNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VEH_ID", (object)vehId);
            _daoImpl.AddRange(dbCmd, parameters);
            dbCmd.ExecuteNonQuery();
        }
        catch (DbException ex)
        {
            // Logs the key values from param, since this method has no DTO to serialise.
            logger.fatal("Exception in McsPmtVehSupDaoSql.deleteMcsPmtVehSupDto()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]:" + ex.Message);
            throw new DaoException("Exception in McsPmtVehSupDaoSql.deleteMcsPmtVehSupDto():" + ex.Message, (Exception)ex);
        }
        finally
        {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting McsPmtVehSupDaoSql.deleteMcsPmtVehSupDto()");
    }

    /// <summary>
    /// Builds a DTO from the reader's current row, so the caller must already have called Read and
    /// got true. Columns are read by name, so the column order of SELECT * does not matter. The
    /// getters follow the DTO types: int for ACCOUNT_NBR, UNLADEN_WGT and VEH_ID; short for
    /// FL_EXP_CCYY, FL_NBR and SUP_NBR; DateTime for the two timestamps; string for the rest,
    /// MODEL_CCYY included. It returns null only for a null reader, and no caller here passes one.
    /// </summary>
    private McsPmtVehSupDto rsToDto(IDataReader dr)
    {
        McsPmtVehSupDto mcsPmtVehSupDto = (McsPmtVehSupDto)null;
        if (dr != null)
        {
            mcsPmtVehSupDto = new McsPmtVehSupDto();
            mcsPmtVehSupDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
            mcsPmtVehSupDto.BodyType = _daoImpl.getStringValue(dr, "BODY_TYPE");
            mcsPmtVehSupDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
            mcsPmtVehSupDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
            mcsPmtVehSupDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
            mcsPmtVehSupDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
            mcsPmtVehSupDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
            mcsPmtVehSupDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            mcsPmtVehSupDto.Make = _daoImpl.getStringValue(dr, "MAKE");
            mcsPmtVehSupDto.ModelCcyy = _daoImpl.getStringValue(dr, "MODEL_CCYY");
            mcsPmtVehSupDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            mcsPmtVehSupDto.OwnerAddrLine1 = _daoImpl.getStringValue(dr, "OWNER_ADDR_LINE1");
            mcsPmtVehSupDto.OwnerAddrLine2 = _daoImpl.getStringValue(dr, "OWNER_ADDR_LINE2");
            mcsPmtVehSupDto.OwnerCity = _daoImpl.getStringValue(dr, "OWNER_CITY");
            mcsPmtVehSupDto.OwnerCnty = _daoImpl.getStringValue(dr, "OWNER_CNTY");
            mcsPmtVehSupDto.OwnerCountry = _daoImpl.getStringValue(dr, "OWNER_COUNTRY");
            mcsPmtVehSupDto.OwnerJur = _daoImpl.getStringValue(dr, "OWNER_JUR");
            mcsPmtVehSupDto.OwnerName = _daoImpl.getStringValue(dr, "OWNER_NAME");
            mcsPmtVehSupDto.OwnerZip = _daoImpl.getStringValue(dr, "OWNER_ZIP");
            mcsPmtVehSupDto.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
            mcsPmtVehSupDto.RegJur = _daoImpl.getStringValue(dr, "REG_JUR");
            mcsPmtVehSupDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
            mcsPmtVehSupDto.UnitNbr = _daoImpl.getStringValue(dr, "UNIT_NBR");
            mcsPmtVehSupDto.UnladenWgt = _daoImpl.getIntValue(dr, "UNLADEN_WGT");
            mcsPmtVehSupDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
            mcsPmtVehSupDto.VinId = _daoImpl.getStringValue(dr, "VIN_ID");
            mcsPmtVehSupDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            mcsPmtVehSupDto.ValidAddressInd = _daoImpl.getStringValue(dr, "VALID_ADDRESS_IND");
        }
        return mcsPmtVehSupDto;
    }
    /// <summary>
    /// Returns every row in the group, narrowed to one VIN when one is given, in whatever order the
    /// database returns them, since there is no ORDER BY. Unlike getMcsPmtVehSupDtoByVin, it does
    /// not limit the result to the highest VEH_ID. Example: with VEH_ID 3 and 9 on VIN A and 7 on
    /// VIN B, a blank vinId gives all three rows and "A" gives rows 3 and 9. The list is empty, not
    /// null, when nothing matches.
    /// </summary>
    public List<McsPmtVehSupDto> getMcsPmtVehSupDtoListByVin(int accountNbr, short flExpCcyy, short flNbr, short supNbr, string vinId)
    {
        logger.debug("Entering McsPmtVehSupDaoSql.getMcsPmtVehSupDtoListByVin()");
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("accountNbr", (object)accountNbr);
        param.Add("flExpCcyy", (object)flExpCcyy);
        param.Add("flNbr", (object)flNbr);
        param.Add("supNbr", (object)supNbr);
        param.Add("vinId", (object)vinId);

        List<McsPmtVehSupDto> mcsPmtVehSupDtoList = new List<McsPmtVehSupDto>();
        IDbConnection dbConn = (IDbConnection)null;
        IDbCommand dbCmd = (IDbCommand)null;
        IDataReader dr = (IDataReader)null;
        // sql and paramSize start from the four-key base and grow together, so the SQL text and
        // the parameter array always agree.
        string sql = SQL_GET_MCS_PMT_VEH_SUP_DTOS_BY_VIN;
        int paramSize = 4;
        try
        {
            // When StringUtil.isNotBlank accepts vinId, the VIN clause is added and paramSize
            // becomes 5; otherwise the query stays at four keys and paramSize stays 4.
            if (StringUtil.isNotBlank(vinId))
            {
                sql = sql + " and VIN_ID = @VIN_ID ";
                paramSize++;
            }

            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);
            // The array size comes from paramSize, not a fixed number, so it matches the Populate
            // calls whichever branch was taken.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, paramSize);
            int parameterIndex = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", (object)accountNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", (object)flExpCcyy);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", (object)flNbr);
            _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", (object)supNbr);
            // The same test as above guards this binding, so the VIN_ID slot is filled exactly
            // when the SQL refers to @VIN_ID. If the two tests drifted apart, the array and the
            // calls would stop matching.
            if (StringUtil.isNotBlank(vinId))
            {
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VIN_ID", (object)vinId);
            }

            _daoImpl.AddRange(dbCmd, parameters);
            dr = dbCmd.ExecuteReader();
            // Loops over every row, unlike the single-row lookups, and maps each one through
            // rsToDto before the reader is closed in finally.
            while (dr.Read())
            {
                McsPmtVehSupDto mcsPmtVehSupDto = this.rsToDto(dr);
                mcsPmtVehSupDtoList.Add(mcsPmtVehSupDto);
            }
        }
        catch (DbException ex)
        {
            // Logs the group keys and the vinId as given, including a blank one that added no
            // filter.
            logger.fatal("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDtoListByVin()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]:" + ex.Message);
            throw new DaoException("Exception in McsPmtVehSupDaoSql.getMcsPmtVehSupDtoListByVin():" + ex.Message, (Exception)ex);
        }
        finally
        {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting McsPmtVehSupDaoSql.getMcsPmtVehSupDtoListByVin()");
        return mcsPmtVehSupDtoList;
    }
}
}
