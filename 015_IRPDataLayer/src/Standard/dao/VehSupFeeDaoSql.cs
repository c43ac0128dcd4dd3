/*
 * Reads and writes the per-vehicle administrative fee rows kept in MCS_IR_VEH_SUP_FEE, and runs
 * one report query that totals fees per user over a payment date range. Every method follows the
 * same path: it gets a connection from the injected IDao, builds a command from one of the static
 * SQL strings, sizes a parameter array, fills it slot by slot, attaches it and executes it.
 * Fee-row reads turn each row into a VehicleSuppFeeDto through rsToDto, while the report builds
 * DhbtfVo objects directly. Each call opens and closes its own connection, so the only state
 * shared between calls is _daoImpl and logger, set once in the constructor. Most methods log a
 * failure together with their inputs and rethrow a wrapping exception that keeps the original as
 * its inner exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace  IRPDataLayer.Standard.Dao
{
/// <summary>
/// Implements VehSupFeeDao on top of BasicDao; every statement goes through _daoImpl, so the SQL
/// here uses only @-named placeholders and the literal schema prefixes taken from BasicDao.
/// </summary>
public class VehSupFeeDaoSql : BasicDao, VehSupFeeDao
{
    /// <summary>
    /// Writes all fourteen columns of one fee row; insertVehicleSupplementFee must supply exactly
    /// one parameter for each of the fourteen placeholders listed in VALUES.
    /// </summary>
    private static string SQL_INS_VEH_SUPP_FEE_TBL = @" INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE 
                (ACCOUNT_NBR,
                 FL_NBR,
                 FL_EXP_CCYY,
                 FL_EXP_MM,
                 SUP_NBR,
                 VEH_ID,
                 ADM_FEE_TYPE,
                 ADM_FEE_M,
                 LAST_UPD_TS,
                 LAST_UPD_USERID,
                 OFFICE_ID, ORI_FEES_M , WAIVE_F,WORKSTATION_ID)
           VALUES(
                @ACCOUNT_NBR,
				@FL_NBR,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@SUP_NBR,
				@VEH_ID,
				@ADM_FEE_TYPE,
				@ADM_FEE_M,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@OFFICE_ID ,  @ORI_FEES_M , @WAIVE_F, @WORKSTATION_ID)";

    /// <summary>
    /// Picks out rows by seven columns (account, fleet, expiry year, expiry month, supplement,
    /// vehicle and fee type), the same seven that DELETE_VEH_SUPP_FEE and the update's WHERE clause
    /// use.
    /// </summary>
    private static String SQL_FETCH_VEH_SUP_FEE =
            @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE     
                           WHERE           ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             FL_NBR = @FL_NBR                                     
                           AND             FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             FL_EXP_MM = @FL_EXP_MM                               
                           AND             SUP_NBR = @SUP_NBR
                           AND              VEH_ID = @VEH_ID
                           AND              ADM_FEE_TYPE = @ADM_FEE_TYPE";

    /// <summary>
    /// Returns the vehicle's fee rows for one supplement, but drops any row whose matching
    /// MCS_IR_SUP_FEE row (same account, fleet, expiry, supplement and fee type) has WAIVE_F set to
    /// Y, S, D, M or O. The statement ends without a fee type filter so that one can be appended
    /// after the VEH_ID condition.
    /// </summary>
    private static String SQL_FETCH_VEH_SUP_FEE2 =
            @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE a    
                           WHERE  not exists (select 1 from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE B where B.ACCOUNT_NBR=a.ACCOUNT_NBR
and B.FL_NBR=a.FL_NBR and B.FL_EXP_CCYY=a.FL_EXP_CCYY and B.FL_EXP_MM=a.FL_EXP_MM
and B.SUP_NBR=a.SUP_NBR and B.ADM_FEE_TYPE=a.ADM_FEE_TYPE and B.WAIVE_F in ('Y','S','D','M','O'))
                           AND                 a.ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             a.FL_NBR = @FL_NBR                                     
                           AND             a.FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             a.FL_EXP_MM = @FL_EXP_MM                               
                           AND             a.SUP_NBR = @SUP_NBR
                           AND             a.VEH_ID = @VEH_ID";

    /// <summary>
    /// Removes the rows of a single vehicle for one fee type within one supplement.
    /// </summary>
    private static String DELETE_VEH_SUPP_FEE = @"DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE     
                           WHERE           ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             FL_NBR = @FL_NBR                                     
                           AND             FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             FL_EXP_MM = @FL_EXP_MM                               
                           AND             SUP_NBR = @SUP_NBR
                           AND              VEH_ID = @VEH_ID
                           AND              ADM_FEE_TYPE = @ADM_FEE_TYPE";

    /// <summary>
    /// Has no VEH_ID condition, so it removes the rows for the given fee type from every vehicle of
    /// the supplement at once.
    /// </summary>
    private static String DELETE_VEH_SUPP_FEE_FOR_FEE_TYPE = @"DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE     
                           WHERE           ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             FL_NBR = @FL_NBR                                     
                           AND             FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             FL_EXP_MM = @FL_EXP_MM                               
                           AND             SUP_NBR = @SUP_NBR
                           AND             ADM_FEE_TYPE = @ADM_FEE_TYPE";

    /// <summary>
    /// Report template with two subqueries joined on the user id. A sums ADM_FEE_M for fee type CHB
    /// per user, and B sums six MCS_IR_BASE_VEH_FEES columns per user. Both take supplements with
    /// status P, C or R whose PAYMENT_DT lies within the inclusive start–end range. The full outer
    /// join keeps a user found on only one side, leaving the other side's columns null. The {0}
    /// slot appears twice and receives the same optional filter in both subqueries.
    /// </summary>
    private static string SQL_DTO_FOR_DHBTF =
            @"Select * from 
                            (select   SUM(VSPF.ADM_FEE_M)AS TOTAL_CAB_CARD,SP.LAST_UPD_USERID AS AUSERID
                             from   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP SP , " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE VSPF -- MCS_IR_BASE_VEH_FEES MBF,
                             where 
                              VSPF.ACCOUNT_NBR = SP.ACCOUNT_NBR
                              AND VSPF.FL_NBR = SP.FL_NBR
                              AND VSPF.FL_EXP_CCYY = SP.FL_EXP_CCYY
                              AND VSPF.FL_EXP_MM = SP.FL_EXP_MM
                              AND VSPF.SUP_NBR = SP.SUP_NBR
                               AND VSPF.ADM_FEE_TYPE in ('CHB')
                                AND SP.SUP_STAT_IND in ('P','C','R') 
                                {0}
                                AND SP.PAYMENT_DT >= @PAYMENT_DT_START AND SP.PAYMENT_DT <= @PAYMENT_DT_END  						                        
                        GROUP  BY  SP.LAST_UPD_USERID)A FULL OUTER JOIN   
                    (select SUM(MBF.DHBTF_EMM_CR_M)AS DHBTF_EMM_CR_M,SUM(MBF.DHBTF_EMM_M) AS DHBTF_EMM_M,
                            SUM(MBF.DHBTF_REG_CR_M) AS DHBTF_REG_CR_M,SUM(MBF.DHBTF_REG_M) AS DHBTF_REG_M,
                            SUM(MBF.MTA_DIESEL_CR_M) AS MTA_DIESEL_CR_M, SUM(MBF.MTA_CR_M) AS MTA_CR_M,
                             SP.LAST_UPD_USERID AS BUSERID
                             from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_BASE_VEH_FEES MBF, " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP SP  -- MCS_IR_VEH_SUP_FEE VSPF 
                             where MBF.ACCOUNT_NBR=SP.ACCOUNT_NBR 
                            AND MBF.FL_EXP_CCYY=SP.FL_EXP_CCYY
                           AND MBF.FL_NBR = SP.FL_NBR
                              AND MBF.FL_EXP_CCYY = SP.FL_EXP_CCYY
                              AND MBF.FL_EXP_MM = SP.FL_EXP_MM
                             AND MBF.SUP_NBR = SP.SUP_NBR                           
                              AND MBF.FL_NBR=SP.FL_NBR AND MBF.FL_EXP_MM=SP.FL_EXP_MM 
                                AND MBF.SUP_NBR=SP.SUP_NBR
                                AND SP.SUP_STAT_IND in ('P','C','R') 
                                 {0}
                                AND SP.PAYMENT_DT >= @PAYMENT_DT_START AND SP.PAYMENT_DT <= @PAYMENT_DT_END 
                        GROUP  BY  SP.LAST_UPD_USERID)B
                         ON A.AUSERID = B.BUSERID
                        ";

    /// <summary>
    /// Returns every vehicle's fee rows for one supplement, with no fee type or waiver filter.
    /// </summary>
    private static string SQL_FETCH_VEH_SUP_FEES_DTOS = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE a    
                           WHERE  a.ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             a.FL_NBR = @FL_NBR                                     
                           AND             a.FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             a.FL_EXP_MM = @FL_EXP_MM                               
                           AND             a.SUP_NBR = @SUP_NBR";

    /// <summary>
    /// Overwrites seven value columns of one row, located by the same seven columns the fetch uses;
    /// the key columns themselves are never changed here.
    /// </summary>
    private static string SQL_UPDATE_MCS_IR_VEH_SUP_FEE = @"Update " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE
            set ADM_FEE_M = @ADM_FEE_M,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                ORI_FEES_M = @ORI_FEES_M,
                WAIVE_F = @WAIVE_F,WORKSTATION_ID= @WORKSTATION_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID
";

    /// <summary>
    /// Returns all fee types for a single vehicle of one supplement, including rows that
    /// SQL_FETCH_VEH_SUP_FEE2 would leave out as waived.
    /// </summary>
    private static string SQL_FETCH_VEH_SUP_FEE_FOR_VEHICLE = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE a    
                           WHERE  a.ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             a.FL_NBR = @FL_NBR                                     
                           AND             a.FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             a.FL_EXP_MM = @FL_EXP_MM                               
                           AND             a.SUP_NBR = @SUP_NBR
                           AND             a.VEH_ID = @VEH_ID";

    /// <summary>
    /// Matches on supplement and fee type across all vehicles, and reads the table under
    /// BasicDao.SCHEMA rather than BasicDao.SCHEMA_TRANS as the other statements do.
    /// </summary>
    private static string SQL_GET_VEH_SUP_FEE_TYPE = @"SELECT *
                                                           FROM   " + BasicDao.SCHEMA + @".MCS_IR_VEH_SUP_FEE
                                                           WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                                  AND FL_NBR = @FL_NBR
                                                                  AND FL_EXP_CCYY = @FL_EXP_CCYY
                                                                  AND FL_EXP_MM = @FL_EXP_MM
                                                                  AND SUP_NBR = @SUP_NBR
                                                                  AND ADM_FEE_TYPE = @ADM_FEE_TYPE 
                                                           ";
    /// <summary>
    /// Stores the IDao that every method relies on for connections, commands, parameters and typed
    /// column reads; _daoImpl, logger and _isInitialized are not declared in this class and come
    /// from BasicDao.
    /// </summary>
    public VehSupFeeDaoSql(IDao daoImpl)
    {
        this._daoImpl = daoImpl;
        logger = new AppLogger(typeof(VehSupFeeDaoSql));
        _isInitialized = true;
    }

    /// <summary>
    /// Inserts one fee row taken from the DTO. The connection is opened and closed inside this
    /// call, so nothing here ties several inserts into one unit.
    /// </summary>
    public void insertVehicleSupplementFee(VehicleSuppFeeDto vehSuppFeeDto)
    {
        logger.debug("Entering VehSupFeeDaoSql.insertVehicleSupplementFee()");
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        IDataReader rs = null;
        try
        {
            conn = _daoImpl.getDatabaseConnection();

            sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_INS_VEH_SUPP_FEE_TBL);
            // The count passed here must equal the number of Populate calls below, because i walks
            // the array from 0 to 13; adding a column means raising this number as well.
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 14);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", vehSuppFeeDto.AccountNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", vehSuppFeeDto.FltNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", vehSuppFeeDto.FltExpCcyy);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", vehSuppFeeDto.FltExpMm);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", vehSuppFeeDto.SuppNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "VEH_ID", vehSuppFeeDto.VehicleId);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_TYPE", vehSuppFeeDto.AdmFeeType);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_M", vehSuppFeeDto.AdmFeeM);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "LAST_UPD_TS", vehSuppFeeDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "LAST_UPD_USERID", vehSuppFeeDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "OFFICE_ID", vehSuppFeeDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ORI_FEES_M", vehSuppFeeDto.OrigAdmFeeM);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "WAIVE_F", vehSuppFeeDto.WaiveFlag);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "WORKSTATION_ID", vehSuppFeeDto.WorkStationId);
            _daoImpl.AddRange(sqlStatement, _params);
            // The affected-row count is discarded. A failure such as a duplicate row surfaces only
            // as an exception, which is then wrapped below.
            sqlStatement.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            // SerializationUtil.InvokeMethods renders the DTO's values into the log so the failed
            // row can be seen next to the exception.
            logger.fatal("Exception in  VehSupFeeDaoSql.insertVehicleSupplementFee() -Data[" +
            SerializationUtil.InvokeMethods(vehSuppFeeDto) + "] Exception @ " + e);
            throw new Exception("Exception @ VehSupFeeDaoSql.insertVehicleSupplementFee() @ " + e.Message, e);
        }
        finally
        {
            // The connection is closed even when the command could not be created, since each
            // reference is null-checked on its own.
            if (conn != null) conn.Close();
            if (rs != null) rs.Close();
            if (sqlStatement != null) sqlStatement.Dispose();
        }
        logger.debug("exiting VehSupFeeDaoSql.insertVehicleSupplementFee()");
    }

    /// <summary>
    /// Returns the row matching all seven columns, or null when none matches.
    /// </summary>
    public VehicleSuppFeeDto getVehicleSupplementFee(int accountNo, short fleetNo, short fltExpYear,
            short fltExpMonth, short supNbr, int vehicleId, String adminFeeType)
    {
        logger.debug("Entering VehSupFeeDaoSql.getVehicleSupplementFee()");
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        IDataReader rs = null;
        VehicleSuppFeeDto vehicleSuppFeeDto = null;
        // The dictionary is used only to write the inputs into the fatal log entry; the query
        // itself never reads it.
        var hashMap = new Dictionary<string, object>();
        hashMap.Add("accountNbr", accountNo);
        hashMap.Add("fltNbr", fleetNo);
        hashMap.Add("fltExpMm", fltExpMonth);
        hashMap.Add("fltExpCcYy", fltExpYear);
        hashMap.Add("supNbr", supNbr);
        hashMap.Add("vehicleId", vehicleId);
        hashMap.Add("adminFeeType", adminFeeType);
        try
        {
            conn = _daoImpl.getDatabaseConnection();
            sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_VEH_SUP_FEE);
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 7);
            _daoImpl.PopulateIDbDataParameter(_params[0], "ACCOUNT_NBR", accountNo);
            _daoImpl.PopulateIDbDataParameter(_params[1], "FL_NBR", fleetNo);
            // Slots are filled out of order (3 before 2), but each of the seven slots 0 to 6 gets
            // exactly one value before the loop below attaches them all.
            _daoImpl.PopulateIDbDataParameter(_params[3], "FL_EXP_MM", fltExpMonth);
            _daoImpl.PopulateIDbDataParameter(_params[2], "FL_EXP_CCYY", fltExpYear);
            _daoImpl.PopulateIDbDataParameter(_params[4], "SUP_NBR", supNbr);
            _daoImpl.PopulateIDbDataParameter(_params[5], "VEH_ID", vehicleId);
            _daoImpl.PopulateIDbDataParameter(_params[6], "ADM_FEE_TYPE", adminFeeType);

            for (int i = 0; i < _params.Length; i++)
            {
                sqlStatement.Parameters.Add(_params[i]);
            }
            rs = sqlStatement.ExecuteReader();
            // Each pass overwrites the previous result, so if several rows matched, the last one
            // read is returned.
            while (rs.Read())
            {
                vehicleSuppFeeDto = rsToDto(rs);
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in VehSupFeeDaoSql.getVehicleSupplementFee() -Data[" +
            SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
            throw new Exception("Exception :VehSupFeeDaoSql.getVehicleSupplementFee() @ " + e.Message, e);
        }
        finally
        {
            if (conn != null) conn.Close();
            if (rs != null) rs.Close();
            if (sqlStatement != null) sqlStatement.Dispose();
        }
        logger.debug("exiting VehSupFeeDaoSql.getVehicleSupplementFee()");
        return vehicleSuppFeeDto;
    }

    /// <summary>
    /// Returns the vehicle's fee rows that are not waived at supplement level, limited to the given
    /// fee types when any are passed.
    /// </summary>
    public List<VehicleSuppFeeDto> getVehicleSupplementFeeDtos(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr,
         int vehicleId, List<string> adminFeeTypes)
    {
        logger.debug("Entering VehSupFeeDaoSql.getVehicleSupplementFeeDtos()");
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        IDataReader rs = null;
        var vehicleSupFeeDtos = new List<VehicleSuppFeeDto>();
        var hashMap = new Dictionary<string, object>();
        hashMap.Add("accountNbr", accountNo);
        hashMap.Add("fltNbr", fleetNo);
        hashMap.Add("fltExpMm", fltExpMonth);
        hashMap.Add("fltExpCcYy", fltExpYear);
        hashMap.Add("supNbr", supNbr);
        hashMap.Add("vehicleId", vehicleId);
        hashMap.Add("adminFeeTypes", adminFeeTypes);
        try
        {
            string sqlStmt = SQL_FETCH_VEH_SUP_FEE2;
            // A null or empty list adds no fee type condition, so the query then returns every
            // unwaived fee type for the vehicle.
            if (adminFeeTypes != null)
            {
                if (adminFeeTypes.Count > 0)
                {
                    // The condition built by addQueryArray is added after the VEH_ID line, so it
                    // joins the WHERE clause with AND.
                    sqlStmt += _daoImpl.addQueryArray(" AND ADM_FEE_TYPE", adminFeeTypes.ToArray(), true);
                }
            }
            conn = _daoImpl.getDatabaseConnection();
            sqlStatement = _daoImpl.CreateIDbCommand(conn, sqlStmt);

            // Only the six key values go into this array; nothing in it carries the fee type
            // values added to the SQL text above.
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 6);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fltExpMonth);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fltExpYear);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", supNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "VEH_ID", vehicleId);
            _daoImpl.AddRange(sqlStatement, _params);
            rs = sqlStatement.ExecuteReader();
            // An empty result gives an empty list, never null.
            while (rs.Read())
            {
                vehicleSupFeeDtos.Add(rsToDto(rs));
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in  VehSupFeeDaoSql.getVehicleSupplementFeeDtos() -Data[" +
            SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
            throw new Exception("Exception :VehSupFeeDaoSql.getVehicleSupplementFeeDtos() @ " + e.Message, e);
        }
        finally
        {
            if (conn != null) conn.Close();
            if (rs != null) rs.Close();
            if (sqlStatement != null) sqlStatement.Dispose();
        }
        logger.debug("exiting VehSupFeeDaoSql.getVehicleSupplementFeeDtos()");
        return vehicleSupFeeDtos;
    }

    /// <summary>
    /// Copies one current reader row into a new DTO using typed column getters; it returns null
    /// only when the reader itself is null. The column names must match those returned by the
    /// SELECT * queries that call it.
    /// </summary>
    private VehicleSuppFeeDto rsToDto(IDataReader rs)
    {
        logger.debug("entering VehSupFeeDaoSql.rsToDto()");
        VehicleSuppFeeDto vehicleSupFeeDto = null;
        if (rs != null)
        {
            vehicleSupFeeDto = new VehicleSuppFeeDto();
            vehicleSupFeeDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
            vehicleSupFeeDto.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
            vehicleSupFeeDto.FltExpCcyy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            vehicleSupFeeDto.FltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            vehicleSupFeeDto.SuppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
            vehicleSupFeeDto.VehicleId = _daoImpl.getIntValue(rs, "VEH_ID");
            vehicleSupFeeDto.AdmFeeType = _daoImpl.getStringValue(rs, "ADM_FEE_TYPE");
            vehicleSupFeeDto.AdmFeeM = _daoImpl.getDecimalValue(rs, "ADM_FEE_M");
            vehicleSupFeeDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            vehicleSupFeeDto.LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            vehicleSupFeeDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            vehicleSupFeeDto.OrigAdmFeeM = _daoImpl.getDecimalValue(rs, "ORI_FEES_M");
            vehicleSupFeeDto.WaiveFlag = _daoImpl.getStringValue(rs, "WAIVE_F");
            vehicleSupFeeDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
        }
        logger.debug("exiting VehSupFeeDaoSql.rsToDto()");
        return vehicleSupFeeDto;
    }

    /// <summary>
    /// Deletes a single vehicle's row for one fee type. No error is raised when no row matches.
    /// </summary>
    public void deleteVehSuppFeeDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId, string adminFeeType)
    {
        logger.debug("Entering VehSupFeeDaoSql.deleteVehSuppFeeDto()");
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        var hashMap = new Dictionary<string, object>();
        hashMap.Add("accountNbr", accountNo);
        hashMap.Add("fltNbr", fleetNo);
        hashMap.Add("fltExpMm", fltExpMonth);
        hashMap.Add("fltExpCcYy", fltExpYear);
        hashMap.Add("supNbr", supNbr);
        hashMap.Add("vehicleId", vehicleId);
        hashMap.Add("adminFeeType", adminFeeType);
        try
        {
            conn = _daoImpl.getDatabaseConnection();
            sqlStatement = _daoImpl.CreateIDbCommand(conn, DELETE_VEH_SUPP_FEE);
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 7);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fltExpMonth);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fltExpYear);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", supNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "VEH_ID", vehicleId);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_TYPE", adminFeeType);
            _daoImpl.AddRange(sqlStatement, _params);
            // The row count is ignored, so deleting a row that does not exist completes normally.
            sqlStatement.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            logger.fatal("Exception in  VehSupFeeDaoSql.deleteVehSuppFeeDto() -Data[" +
            SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
            throw new Exception("Exception :VehSupFeeDaoSql.deleteVehSuppFeeDto() @ " + e.Message, e);
        }
        finally
        {
            if (conn != null) conn.Close();

            if (sqlStatement != null) sqlStatement.Dispose();
        }
        logger.debug("exiting VehSupFeeDaoSql.deleteVehSuppFeeDto()");
    }

    /// <summary>
    /// Overload without a vehicle id: it deletes the given fee type for every vehicle of the
    /// supplement through DELETE_VEH_SUPP_FEE_FOR_FEE_TYPE.
    /// </summary>
    public void deleteVehSuppFeeDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, String adminFeeType)
    {
        logger.debug("Entering VehSupFeeDaoOracle.deleteVehSuppFeeDto()");
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        var hashMap = new Dictionary<string, object>();
        hashMap.Add("accountNbr", accountNo);
        hashMap.Add("fltNbr", fleetNo);
        hashMap.Add("fltExpMm", fltExpMonth);
        hashMap.Add("fltExpCcYy", fltExpYear);
        hashMap.Add("supNbr", supNbr);
        hashMap.Add("adminFeeType", adminFeeType);
        try
        {
            conn = _daoImpl.getDatabaseConnection();
            sqlStatement = _daoImpl.CreateIDbCommand(conn, DELETE_VEH_SUPP_FEE_FOR_FEE_TYPE);
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 6);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fltExpMonth);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fltExpYear);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", supNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_TYPE", adminFeeType);
            _daoImpl.AddRange(sqlStatement, _params);
            sqlStatement.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            logger.fatal("Exception in  VehSupFeeDaoOracle.deleteVehSuppFeeDto() -Data[" +
            SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
            throw new Exception("Exception :VehSupFeeDaoOracle.deleteVehSuppFeeDto() @ " + e.Message, e);
        }
        finally
        {
            if (conn != null) conn.Close();

            if (sqlStatement != null) sqlStatement.Dispose();
        }
        logger.debug("exiting VehSupFeeDaoOracle.deleteVehSuppFeeDto()");
    }

    /// <summary>
    /// Builds one DhbtfVo per user row of the joined report for the payment date range, optionally
    /// narrowed to one supplement type and one user.
    /// </summary>
    public List<DhbtfVo> getVehSupFeeForDHBTF(DateTime startDate, DateTime endDate, string supplementType, 
         string userId)
    {
        logger.debug("Entering ClassName().getVehSupFeeForDHBTF()");
        List<DhbtfVo> classNameVo = new List<DhbtfVo>();
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        IDataReader rs = null;
        String sqlStmt = "";
        logger.debug("Entering  in FleetDaoSql.getVehSupFeeForDHBTF()");
        try
        {

            int j = 0;
            // j counts the optional filters so the parameter array can be sized to match. For
            // example, a supplement type of "A" with a blank userId gives j = 1, the filter " AND
            // SP.SUP_TYPE_IND = @SUP_TYPE_IND" and an array of 3.
            if (StringUtil.isNotBlank(supplementType))
            {
                sqlStmt += " AND SP.SUP_TYPE_IND = @SUP_TYPE_IND";
                j++;
            }

            if (StringUtil.isNotBlank(userId))
            {
                sqlStmt += " AND SP.LAST_UPD_USERID = @USER_ID";
                j++;
            }
            // Both {0} markers take the same argument, so each subquery gets the same filter. Any
            // literal brace later added to SQL_DTO_FOR_DHBTF would have to be doubled, or
            // String.Format would throw.
            sqlStmt = String.Format(SQL_DTO_FOR_DHBTF, sqlStmt);
            conn = _daoImpl.getDatabaseConnection();
            sqlStatement = _daoImpl.CreateIDbCommand(conn, sqlStmt);
            // The two date parameters always come first, followed by one slot for each optional
            // filter that was added to the text.
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, (2 + j));
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(_params[i++], "PAYMENT_DT_START", startDate);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "PAYMENT_DT_END", endDate);

            // These checks must repeat the conditions used to build the SQL text, or the array
            // would have an unfilled slot or too few slots for i.
            if (StringUtil.isNotBlank(supplementType))
            {
                _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_TYPE_IND", supplementType);
            }

            if (StringUtil.isNotBlank(userId))
            {
                _daoImpl.PopulateIDbDataParameter(_params[i++], "USER_ID", userId);
            }
            _daoImpl.AddRange(sqlStatement, _params);
            rs = sqlStatement.ExecuteReader();
            while (rs.Read())
            {

                DhbtfVo dhbtVoData = null;
                if (rs != null)
                {
                    dhbtVoData = new DhbtfVo();
                    // The sums are read as strings. A user present on only one side of the full
                    // outer join has nulls in the other side's columns, and the values stored then
                    // depend on getStringValue.
                    dhbtVoData.CabCardFee = _daoImpl.getStringValue(rs, "TOTAL_CAB_CARD");
                    dhbtVoData.CleanAirCrdt = _daoImpl.getStringValue(rs, "DHBTF_EMM_CR_M");
                    dhbtVoData.CleanAirFee = _daoImpl.getStringValue(rs, "DHBTF_EMM_M");
                    dhbtVoData.RegCredit = _daoImpl.getStringValue(rs, "DHBTF_REG_CR_M");
                    dhbtVoData.RegFee = _daoImpl.getStringValue(rs, "DHBTF_REG_M");
                    dhbtVoData.MtaDieselCrdt = _daoImpl.getStringValue(rs, "MTA_DIESEL_CR_M");
                    dhbtVoData.MtaCrdt = _daoImpl.getStringValue(rs, "MTA_CR_M");
                    // The user id is taken from AUSERID when the CHB side matched, otherwise from
                    // BUSERID, and is an empty string when both are null.
                    dhbtVoData.UserId = ((rs["AUSERID".Trim()]) == DBNull.Value ? ((rs["BUSERID".Trim()]) == DBNull.Value ? "" :
                        Convert.ToString(rs["BUSERID".Trim()])) : Convert.ToString(rs["AUSERID".Trim()]));
                }

                // Rows are added in the order the database returns them; the query has no ORDER
                // BY.
                classNameVo.Add(dhbtVoData);
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in ClassName().getVehSupFeeForDHBTF():" + ex);
            throw new Exception("Exception in ClassName().getVehSupFeeForDHBTF():" + ex.Message, ex);
        }
        finally
        {
            // This finally block disposes the command before closing the reader and the
            // connection; each step runs on its own null check.
            if (sqlStatement != null)
            {
                sqlStatement.Dispose();
            };
            if (rs != null)
            {
                rs.Close();
            };
            if (conn != null)
            {
                conn.Close();
            };
        }
        logger.debug("Exiting ClassName().getVehSupFeeForDHBTF()");
        return classNameVo;
    }

    /// <summary>
    /// Overload without vehicle id or fee types: it returns every vehicle's fee rows for the
    /// supplement, waived ones included.
    /// </summary>
    public List<VehicleSuppFeeDto> getVehicleSupplementFeeDtos(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr)
    {
        logger.debug("Entering VehSupFeeDaoSql.getVehicleSupplementFeeDtos()");
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        IDataReader rs = null;
        var vehicleSupFeeDtos = new List<VehicleSuppFeeDto>();
        var hashMap = new Dictionary<string, object>();
        hashMap.Add("accountNbr", accountNo);
        hashMap.Add("fltNbr", fleetNo);
        hashMap.Add("fltExpMm", fltExpMonth);
        hashMap.Add("fltExpCcYy", fltExpYear);
        hashMap.Add("supNbr", supNbr);
        try
        {
            string sqlStmt = SQL_FETCH_VEH_SUP_FEES_DTOS;
            conn = _daoImpl.getDatabaseConnection();
            sqlStatement = _daoImpl.CreateIDbCommand(conn, sqlStmt);
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 5);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fltExpMonth);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fltExpYear);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", supNbr);
            _daoImpl.AddRange(sqlStatement, _params);
            rs = sqlStatement.ExecuteReader();
            while (rs.Read())
            {
                vehicleSupFeeDtos.Add(rsToDto(rs));
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in  VehSupFeeDaoSql.getVehicleSupplementFeeDtos() -Data[" +
            SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
            throw new Exception("Exception :VehSupFeeDaoSql.getVehicleSupplementFeeDtos() @ " + e.Message, e);
        }
        finally
        {
            if (conn != null) conn.Close();
            if (rs != null) rs.Close();
            if (sqlStatement != null) sqlStatement.Dispose();
        }
        logger.debug("exiting VehSupFeeDaoSql.getVehicleSupplementFeeDtos()");
        return vehicleSupFeeDtos;
    }

    /// <summary>
    /// Updates the seven value columns of one row identified by the DTO's seven key fields.
    /// </summary>
    public void updateMcsIrVehSupFeeDto(VehicleSuppFeeDto mcsIrVehSupFeeDto)
    {
        logger.debug("Entering McsIrVehSupFeeDaoSql.updateMcsIrVehSupFeeDto()");
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        try
        {
            conn = _daoImpl.getDatabaseConnection();
            sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_VEH_SUP_FEE);
            // Fourteen slots cover seven SET values and seven WHERE values. WORKSTATION_ID is
            // filled last even though it sits among the SET columns, so the slot order does not
            // follow the order of the SQL text.
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 14);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_M", mcsIrVehSupFeeDto.AdmFeeM);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "LAST_UPD_TS", mcsIrVehSupFeeDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "LAST_UPD_USERID", mcsIrVehSupFeeDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "OFFICE_ID", mcsIrVehSupFeeDto.OfficeId);
            // A waiver set through WaiveF and OriFeesM (BillingCommandService) is written; otherwise
            // the OrigAdmFeeM and WaiveFlag values the reader filled are kept.
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ORI_FEES_M", mcsIrVehSupFeeDto.WaiveF != null ? mcsIrVehSupFeeDto.OriFeesM : mcsIrVehSupFeeDto.OrigAdmFeeM);
            // This uses the same WaiveF null test as the line above, so ORI_FEES_M and WAIVE_F
            // always switch between the two sources together.
            _daoImpl.PopulateIDbDataParameter(_params[i++], "WAIVE_F", mcsIrVehSupFeeDto.WaiveF ?? mcsIrVehSupFeeDto.WaiveFlag);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", mcsIrVehSupFeeDto.AccountNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_TYPE", mcsIrVehSupFeeDto.AdmFeeType);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", mcsIrVehSupFeeDto.FltExpCcyy);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", mcsIrVehSupFeeDto.FltExpMm);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", mcsIrVehSupFeeDto.FltNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", mcsIrVehSupFeeDto.SuppNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "VEH_ID", mcsIrVehSupFeeDto.VehicleId);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "WORKSTATION_ID", mcsIrVehSupFeeDto.WorkStationId);
            _daoImpl.AddRange(sqlStatement, _params);
            // When the key fields match no row, nothing is updated and no error is raised, because
            // the row count is discarded.
            sqlStatement.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            logger.fatal("Exception in McsIrVehSupFeeDaoSql.updateMcsIrVehSupFeeDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrVehSupFeeDto) +
                "]:" + e.Message);
            throw new Exception("Exception in McsIrVehSupFeeDaoSql.updateMcsIrVehSupFeeDto():" + e.Message, e);
        }
        finally
        {
            if (sqlStatement != null) sqlStatement.Dispose();
            if (conn != null) conn.Close();
        }
        logger.debug("Exiting McsIrVehSupFeeDaoSql.updateMcsIrVehSupFeeDto()");
    }

    /// <summary>
    /// Returns every fee row of one vehicle in one supplement, with no waiver filter; an empty list
    /// when none exist.
    /// </summary>
    public List<VehicleSuppFeeDto> getVehicleSupplementFeeDtosForVehicle(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr,
            int vehicleId)
    {
        logger.debug("Entering VehSupFeeDaoSql.getVehicleSupplementFeeDtosForVehicle()");
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        IDataReader rs = null;
        var vehicleSupFeeDtos = new List<VehicleSuppFeeDto>();
        var hashMap = new Dictionary<string, object>();
        hashMap.Add("accountNbr", accountNo);
        hashMap.Add("fltNbr", fleetNo);
        hashMap.Add("fltExpMm", fltExpMonth);
        hashMap.Add("fltExpCcYy", fltExpYear);
        hashMap.Add("supNbr", supNbr);
        hashMap.Add("vehicleId", vehicleId);
        try
        {
            string sqlStmt = SQL_FETCH_VEH_SUP_FEE_FOR_VEHICLE;
            conn = _daoImpl.getDatabaseConnection();
            sqlStatement = _daoImpl.CreateIDbCommand(conn, sqlStmt);
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 6);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNo);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fltExpMonth);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fltExpYear);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", supNbr);
            _daoImpl.PopulateIDbDataParameter(_params[i++], "VEH_ID", vehicleId);
            _daoImpl.AddRange(sqlStatement, _params);
            rs = sqlStatement.ExecuteReader();
            while (rs.Read())
            {
                vehicleSupFeeDtos.Add(rsToDto(rs));
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in  VehSupFeeDaoSql.getVehicleSupplementFeeDtosForVehicle() -Data[" +
            SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
            // Unlike the sibling readers, this method wraps the failure in DaoException rather
            // than Exception.
            throw new DaoException("Exception @VehSupFeeDaoSql.getVehicleSupplementFeeDtosForVehicle() @ " + e.Message, e);
        }
        finally
        {
            if (conn != null) conn.Close();
            if (rs != null) rs.Close();
            if (sqlStatement != null) sqlStatement.Dispose();
        }
        logger.debug("exiting VehSupFeeDaoSql.getVehicleSupplementFeeDtosForVehicle()");
        return vehicleSupFeeDtos;
    }

    /// <summary>
    /// Returns the rows of one fee type across all vehicles of a supplement.
    /// </summary>
    public List<VehicleSuppFeeDto> getVehSuppFeeListbyFeeType(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr,
            String adminFeeType)
    {
        logger.debug("Entering VehSupFeeDaoSql.getVehSuppFeeListbyFeeType()");
        List<VehicleSuppFeeDto> vehicleSupFeeDtoList = new List<VehicleSuppFeeDto>();
        IDbConnection conn = null;
        IDbCommand sqlStatement = null;
        IDataReader rs = null;
        try
        {
            conn = _daoImpl.getDatabaseConnection();
            // The parameter slots below are filled out of order (3 before 2), but all six slots 0
            // to 5 get a value before AddRange.
            sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_GET_VEH_SUP_FEE_TYPE);
            IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 6);
            _daoImpl.PopulateIDbDataParameter(_params[0], "ACCOUNT_NBR", accountNo);
            _daoImpl.PopulateIDbDataParameter(_params[1], "FL_NBR", fleetNo);
            _daoImpl.PopulateIDbDataParameter(_params[3], "FL_EXP_MM", fltExpMonth);
            _daoImpl.PopulateIDbDataParameter(_params[2], "FL_EXP_CCYY", fltExpYear);
            _daoImpl.PopulateIDbDataParameter(_params[4], "SUP_NBR", supNbr);
            _daoImpl.PopulateIDbDataParameter(_params[5], "ADM_FEE_TYPE", adminFeeType);
            _daoImpl.AddRange(sqlStatement, _params);
            rs = sqlStatement.ExecuteReader();
            while (rs.Read())
            {
                vehicleSupFeeDtoList.Add(rsToDto(rs));
            }
        }
        catch (DbException e)
        {
            logger.fatal("Exception in VehSupFeeDaoSql.getVehSuppFeeListbyFeeType():" + e);
            throw new DaoException("Exception in VehSupFeeDaoSql.getVehSuppFeeListbyFeeType():" + e.Message, e);
        }
        finally
        {
            if (conn != null) conn.Close();
            if (rs != null) rs.Close();
            if (sqlStatement != null) sqlStatement.Dispose();
        }
        logger.debug("Exiting VehSupFeeDaoSql.getVehSuppFeeListbyFeeType()");
        return vehicleSupFeeDtoList;
    }   
}
}
