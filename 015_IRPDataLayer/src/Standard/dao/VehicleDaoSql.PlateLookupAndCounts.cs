/*
 * Reads vehicle records from the database for several lookups: a single vehicle by plate number or
 * by temporary authority number, vehicle details for proof of prorate and for power units, vehicle
 * counts per weight group, and the grid page on which a given active vehicle falls. Each method
 * gets a connection and command from _daoImpl, binds named parameters, runs the query, maps the
 * columns into a DTO, DataSet or number, and closes what it opened in finally. The plate and TA
 * lookups also call _fleetDao.fetchFleet so that fleet status and vehicle status combine into one
 * display status. Every failure is logged and rethrown as a new Exception that keeps the original
 * as its inner exception. All but the page-number method put the inputs gathered in paramArgs into
 * the log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.DataLayer.Abstract.BasicDao;
using Constants = Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, VehicleDao
    {
        /// <summary>
        /// Runs SQL_FETCH_PLATE_DATA with the plate bound and maps each returned row into a new
        /// VehiclebyplateDto. Because the DTO is replaced on every row, the last row read is the
        /// one returned. Null is returned when no row matches.
        /// </summary>
        public Utility.Standard.Dto.IRP.VehiclebyplateDto getVehiclebyPlate(string plateno)
         {
            /*----------------
             Execute this Method as per new Master Plate search Condition.
             ------------------*/
            logger.debug("Entering VehicleDaoSql.getVehiclebyPlate()");
            IDbConnection connection = null;
            IDbCommand Statement = null;
            IDataReader resultset = null;
            VehiclebyplateDto vehiclesRecDto = null;
            // Used only to write the input values into the fatal log in the catch block.
            Dictionary<string, object> paramArgs = new Dictionary<string, object>();
            paramArgs.Add("plateno", plateno);
                 try
                {
                    connection = _daoImpl.getDatabaseConnection();
                    Statement = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_PLATE_DATA);
                    IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(Statement, 1);
                    // The parameter name given here has to match the placeholder used inside
                    // SQL_FETCH_PLATE_DATA.
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "PLATE_NBR", plateno);
                    for (int i = 0; i < iDbDataParameters.Length; i++)
                    {
                        Statement.Parameters.Add(iDbDataParameters[i]);
                    }
                    // The reader is kept in a local declared outside the try so that finally can
                    // close it even when mapping fails part way.
                    resultset = Statement.ExecuteReader();
                    while (resultset.Read())
                    {
                        vehiclesRecDto = new VehiclebyplateDto();
                        vehiclesRecDto.setBodyStyleInd(_daoImpl.getStringValue(resultset, "BODY_STYLE_IND"));
                        vehiclesRecDto.setFltExpCcYy(_daoImpl.getShortValue(resultset, "FL_EXP_CCYY"));
                        vehiclesRecDto.setModelCcYy(_daoImpl.getStringValue(resultset, "MODEL_CCYY"));
                        vehiclesRecDto.setModelMakeInd(_daoImpl.getStringValue(resultset, "MODEL_MAKE_IND"));
                        vehiclesRecDto.setPlateNbr(_daoImpl.getStringValue(resultset, "PLATE_NBR"));
                        vehiclesRecDto.setStkrNbr(_daoImpl.getStringValue(resultset, "STKR_NBR"));
                        vehiclesRecDto.setUnitNo(_daoImpl.getStringValue(resultset, "UNIT_NBR"));
                        vehiclesRecDto.setUnladenWgt(_daoImpl.getIntValue(resultset, "UNLADEN_WGT"));
                        vehiclesRecDto.setVin(_daoImpl.getStringValue(resultset, "VIN_ID"));
                        vehiclesRecDto.setAccountNo(_daoImpl.getIntValue(resultset, "ACCOUNT_NBR"));
                        vehiclesRecDto.setFleetNo(_daoImpl.getShortValue(resultset, "FL_NBR"));
                        vehiclesRecDto.setFleetexpMm(_daoImpl.getShortValue(resultset, "FL_EXP_MM"));
                        // The fleet is fetched once per row, using the account, fleet number and
                        // expiry year and month just read from that row, so the status chosen
                        // below depends on both the fleet record and the row.
                        FleetDto fleet = _fleetDao.fetchFleet(vehiclesRecDto.getAccountNo(), vehiclesRecDto.getFleetNo(), vehiclesRecDto.getFltExpCcYy(), vehiclesRecDto.getFleetexpMm());

                        // Status is chosen in this order. An active fleet ('A') defers to the
                        // vehicle row, fleet status 'S' or 'P' gives 'SUP', and 'C' gives 'DEL'.
                        // Any other fleet status leaves VehStsInd unset. For example, fleet 'A'
                        // with vehicle 'A' and registration 'SUP' gives 'USDOT SUP'.
                        if (StringUtil.equalsIgnoreCase(fleet.getFltStatus(), "A"))
                        {
                            String vehStatus = _daoImpl.getStringValue(resultset, "VEH_STATUS_IND");
                            String regStatusCode = _daoImpl.getStringValue(resultset, "REG_STATUS_CD");
                            // A null vehicle status, or any value other than 'A', takes the else
                            // branch and is shown as 'DEL'.
                            if (vehStatus != null && StringUtil.equalsIgnoreCase(vehStatus, "A"))
                            { // Active            
                                // The comparison ignores case, so a registration code of 'sup'
                                // also becomes 'USDOT SUP'.
                                if (StringUtil.equalsIgnoreCase(regStatusCode, "SUP"))
                                {
                                    vehiclesRecDto.setVehStsInd("USDOT SUP");
                                }
                                else
                                {
                                    // Any other registration status code is passed through
                                    // unchanged as the display status.
                                    vehiclesRecDto.setVehStsInd(regStatusCode);
                                }

                            }
                            else
                            {
                                vehiclesRecDto.setVehStsInd("DEL");
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(fleet.getFltStatus(), new string[] { "S", "P" }))
                        {
                            vehiclesRecDto.setVehStsInd("SUP");
                        }
                        else if (StringUtil.equalsIgnoreCase(fleet.getFltStatus(), "C"))
                        {
                            vehiclesRecDto.setVehStsInd("DEL");
                        }
                    }
                }
                catch (Exception e)
                {
                    // The log carries the plate from paramArgs. The rethrown exception prefixes
                    // the method name and keeps e as its inner exception for callers.
                    logger.fatal("Exception occured in VehicleDaoSql.getVehiclebyPlate()-Data[" + SerializationUtil.GiveStringOfParas(paramArgs) + "]" + e);
                    throw new Exception("Exception @ VehicleDaoSql.getVehiclebyPlate() @ " + e.Message, e);
                }
          finally {
                // Runs on both success and failure. Each close is guarded because a failure before
                // assignment leaves the variable null.
                if (connection != null)
                    connection.Close();
                if (resultset != null)
                    resultset.Close();
                if (Statement != null)
                    Statement.Dispose();
            }
                
        logger.debug("Ending VehicleDaoSql.getVehiclebyPlate()");
                return vehiclesRecDto;
           }
    
        /// <summary>
        /// Added to get the vehicle details entred against the TA number
        /// To be used while doing data entry for TA vehicles in New TA and NoP
        /// </summary>
        /// <param name="TANo"></param>
        /// <returns></returns>
        public VehiclebyplateDto getvehiclebyTANo( String TANo)
        {
        /*----------------
		          Execute this Method to get the Vehicle Details for the TA No entered in TA Enterprise
        -----------------*/
        logger.debug("Entering VehicleDaoSql.getvehiclebyTANo()");
        // Uses the same column mapping and status rules as getVehiclebyPlate, but the row comes
        // from SQL_FETCH_TANO_DATA keyed on the TA number. As there, the last matching row wins
        // and null means no match.
        IDbConnection connection = null;
        IDbCommand Statement = null;
        IDataReader resultset = null;
        VehiclebyplateDto vehiclesRecDto = null;

        Dictionary<string, object> paramArgs = new Dictionary<string, object>();
        paramArgs.Add("TANo", TANo);
        try
        {
            connection = _daoImpl.getDatabaseConnection();
            Statement = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_TANO_DATA);
            IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(Statement, 1);
            // Bound under TMP_AUTH_NBR, the placeholder that SQL_FETCH_TANO_DATA is expected to
            // use.
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "TMP_AUTH_NBR", TANo);
            for (int i = 0; i < iDbDataParameters.Length; i++)
            {
                Statement.Parameters.Add(iDbDataParameters[i]);
            }
            resultset = Statement.ExecuteReader();
            while (resultset.Read())
            {
                vehiclesRecDto = new VehiclebyplateDto();
                vehiclesRecDto.setBodyStyleInd(_daoImpl.getStringValue(resultset, "BODY_STYLE_IND"));
                vehiclesRecDto.setFltExpCcYy(_daoImpl.getShortValue(resultset, "FL_EXP_CCYY"));
                vehiclesRecDto.setModelCcYy(_daoImpl.getStringValue(resultset, "MODEL_CCYY"));
                vehiclesRecDto.setModelMakeInd(_daoImpl.getStringValue(resultset, "MODEL_MAKE_IND"));
                vehiclesRecDto.setPlateNbr(_daoImpl.getStringValue(resultset, "PLATE_NBR"));
                vehiclesRecDto.setStkrNbr(_daoImpl.getStringValue(resultset, "STKR_NBR"));
                vehiclesRecDto.setUnitNo(_daoImpl.getStringValue(resultset, "UNIT_NBR"));
                vehiclesRecDto.setUnladenWgt(_daoImpl.getIntValue(resultset, "UNLADEN_WGT"));
                vehiclesRecDto.setVin(_daoImpl.getStringValue(resultset, "VIN_ID"));
                vehiclesRecDto.setAccountNo(_daoImpl.getIntValue(resultset, "ACCOUNT_NBR"));
                vehiclesRecDto.setFleetNo(_daoImpl.getShortValue(resultset, "FL_NBR"));
                vehiclesRecDto.setFleetexpMm(_daoImpl.getShortValue(resultset, "FL_EXP_MM"));

                // The fleet key comes from the row just mapped. A fleet status of 'A' defers to
                // the vehicle status, 'S' or 'P' gives 'SUP', 'C' gives 'DEL', and any other value
                // leaves the status unset.
                FleetDto fleet = _fleetDao.fetchFleet(vehiclesRecDto.getAccountNo(), vehiclesRecDto.getFleetNo(), vehiclesRecDto.getFltExpCcYy(), vehiclesRecDto.getFleetexpMm());
                if (StringUtil.equalsIgnoreCase(fleet.getFltStatus(), "A"))
                {
                    String vehStatus = _daoImpl.getStringValue(resultset, "VEH_STATUS_IND");
                    String regStatusCode = _daoImpl.getStringValue(resultset, "REG_STATUS_CD");
                    // A null or non-'A' vehicle status under an active fleet is shown as 'DEL'.
                    if (vehStatus != null && StringUtil.equalsIgnoreCase(vehStatus, "A"))
                    { // Active            

                        if (StringUtil.equalsIgnoreCase(regStatusCode, "SUP"))
                        {
                            vehiclesRecDto.setVehStsInd("USDOT SUP");
                        }
                        else
                        {
                            vehiclesRecDto.setVehStsInd(regStatusCode);
                        }
                    }
                    else
                    {
                        vehiclesRecDto.setVehStsInd("DEL");
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(fleet.getFltStatus(), new string[] { "S", "P" }))
                {
                    vehiclesRecDto.setVehStsInd("SUP");
                }
                else if (StringUtil.equalsIgnoreCase(fleet.getFltStatus(), "C"))
                {
                    vehiclesRecDto.setVehStsInd("DEL");
                }
            }
        }
        catch (Exception e)
        {
            // The TA number from paramArgs goes into the fatal log before the wrapped rethrow.
            logger.fatal("Exception occured in VehicleDaoSql.getvehiclebyTANo()-Data[" + SerializationUtil.GiveStringOfParas(paramArgs) + "]" + e);
            throw new Exception("Exception @ VehicleDaoSql.getvehiclebyTANo() @ " + e.Message, e);
        }
        finally
        {
            if (connection != null)
                connection.Close();
            if (resultset != null)
                resultset.Close();
            if (Statement != null)
                Statement.Dispose();
        }
        logger.debug("Ending VehicleDaoSql.getvehiclebyTANo()");
        return vehiclesRecDto;
        }

       /// <summary>
       /// Returns the matching rows as a DataSet rather than a DTO, filled by a data adapter. The
       /// DataSet is created before the try, so a successful call never returns null even when
       /// nothing matches.
       /// </summary>
       public  DataSet getVehicleDsForProofOfProrate(String vinId)
        {
            logger.debug("Entering VehicleDaoSql.getVehicleDsForProofOfProrate()");
            IDbConnection connection = null;
            IDbCommand Statement = null;
            DataSet dsVehicleInfo = new DataSet();
            IDbDataAdapter dataAdapter = null;
            Dictionary<string, object> paramArgs = new Dictionary<string, object>();
            paramArgs.Add("vinId", vinId);
                
                try
                {
                    dataAdapter = _daoImpl.CreateIDbDataAdapter();
                    string sqlProrateGetVehQuery;
                    // The three constants are joined with no separator, so each fragment must
                    // carry its own spacing where it meets the next.
                    sqlProrateGetVehQuery = SQL_PRORATE_GET_VEH_DET1 + SQL_PRORATE_GET_VEH_DET2 + SQL_PRORATE_GET_VEH_DET3;
                    connection = _daoImpl.getDatabaseConnection();
                    Statement = _daoImpl.CreateIDbCommand(connection, sqlProrateGetVehQuery);
                    IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(Statement, 1);
                    // The VIN is trimmed before binding. A null vinId throws here, and that
                    // exception is caught and wrapped like any query failure.
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "VIN_ID", vinId.Trim());
                    for (int i = 0; i < iDbDataParameters.Length; i++)
                    {
                        Statement.Parameters.Add(iDbDataParameters[i]);
                    }
                    // Fill runs SelectCommand and loads the results. There is no reader to manage,
                    // so finally only disposes the command and closes the connection.
                    dataAdapter.SelectCommand = Statement;
                    dataAdapter.Fill(dsVehicleInfo);
                }
                catch (Exception exception)
                {
                    logger.fatal("Exception in  VehicleDaoSql.getVehicleDsForProofOfProrate - Data[" + SerializationUtil.GiveStringOfParas(paramArgs) + "]Exception @ " + exception);
                    throw new Exception("Exception @ VehicleDaoSql.getVehicleDsForProofOfProrate @ " + exception.Message, exception);
                }
            finally {
                if (null != connection)
                    connection.Close();

                if (null != Statement)
                    Statement.Dispose();
            }
            logger.debug("Exiting VehicleDaoSql.getVehicleDsForProofOfProrate");
            return dsVehicleInfo;
            }

#region GetVehicleDtoForProofOfProrate()
/// <summary>
/// Loads one vehicle version, identified by vehicle id and sequence number, through
/// SQL_VEHICLE_DETAIL_PROOFOFPRORATE. Column mapping is left to rsToDto, and null is returned when
/// nothing matches.
/// </summary>
public VehicleDto GetVehicleDtoForProofOfProrate(int VehId, int SeqNo)  {
              logger.debug("Entering VehicleDaoSql.GetVehicleDtoForProofOfProrate()");
                   IDbConnection connection = null;
                    IDbCommand Statement = null;
                    IDataReader resultset = null;
                    VehicleDto dtoVehicle = null;
                  Dictionary<string, object> paramArgs = new Dictionary<string, object>();
                         paramArgs.Add("vehId",VehId);
                         paramArgs.Add("seqNo",SeqNo);
                        try {
                            connection = _daoImpl.getDatabaseConnection();
                            Statement = _daoImpl.CreateIDbCommand(connection, SQL_VEHICLE_DETAIL_PROOFOFPRORATE);
                            // Two slots are created, and they are filled in the same order as the
                            // placeholders VEH_ID_IN and SEQ_NBR_IN.
                            IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(Statement,2);
                            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0],"VEH_ID_IN",VehId);
                            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[1],"SEQ_NBR_IN",SeqNo);
                            
                            for (int i = 0; i < iDbDataParameters.Length; i++) {
                                Statement.Parameters.Add(iDbDataParameters[i]);
                            }
                            resultset = Statement.ExecuteReader();
                            // An if rather than a loop, so only the first row is mapped and any
                            // further rows are ignored.
                            if (resultset.Read()) {
                                dtoVehicle = rsToDto(resultset);
                            }
                        }
                        catch (Exception exception) {
                            logger.fatal("Exception in  VehicleDaoSql.GetVehicleDtoForProofOfProrate() -Data["+ SerializationUtil.GiveStringOfParas(paramArgs)+ "] Exception @ " + exception);
                            throw new Exception(
                                "Exception @ VehicleDaoSql.GetVehicleDtoForProofOfProrate() @ " + exception.Message, exception);
                        }
            finally{
                if (connection != null)
                    connection.Close();
                if (resultset != null)
                    resultset.Close();
                if (Statement != null)
                    Statement.Dispose();
                }
            logger.debug("Exiting VehicleDaoSql.GetVehicleDtoForProofOfProrate()");
                        return dtoVehicle;
                    }


        /// <summary>
        /// Retrieves the details of the powerUnits for a Proof of Prorate
        /// </summary>
        /// <param name="copyFromVehId"></param>
        /// <param name="copyFromSeqNbr"></param>
        /// <returns></returns>
        public VehicleDto fetchVehicleDetailsForPowerUnits(int copyFromVehId, int copyFromSeqNbr)
         {
        // Follows the same pattern as GetVehicleDtoForProofOfProrate, but runs
        // SQL_VEHICLE_DETAIL_FOR_POWERUNITS. The vehicle id and sequence number to copy from are
        // bound, the first row goes through rsToDto, and no match returns null.
        logger.debug("Entering VehicleDaoSql.fetchVehicleDetailsForPowerUnits()");
        IDbConnection connection = null;
        IDbCommand Statement = null;
        IDataReader resultset = null;
        VehicleDto dtoVehicle = null;

        Dictionary<string, object> paramArgs = new Dictionary<string, object>();
        paramArgs.Add("copyFromVehId", copyFromVehId);
        paramArgs.Add("copyFromSeqNbr", copyFromSeqNbr);
        try
        {
            connection = _daoImpl.getDatabaseConnection();
            Statement = _daoImpl.CreateIDbCommand(connection, SQL_VEHICLE_DETAIL_FOR_POWERUNITS);
            IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(Statement, 2);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "VEH_ID_IN", copyFromVehId);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[1], "SEQ_NBR_IN", copyFromSeqNbr);
            for (int i = 0; i < iDbDataParameters.Length; i++)
            {
                Statement.Parameters.Add(iDbDataParameters[i]);
            }
            resultset = Statement.ExecuteReader();
            if (resultset.Read())
            {
                dtoVehicle = rsToDto(resultset);
            }
        }
        catch (Exception exception)
        {
            logger.fatal("Exception in  VehicleDaoSql.fetchVehicleDetailsForPowerUnits() -Data[" + SerializationUtil.GiveStringOfParas(paramArgs) + "] Exception @ " + exception);
            throw new Exception(
                "Exception @ VehicleDaoSql.fetchVehicleDetailsForPowerUnits() @ " + exception.Message, exception);
        }
        finally
        {
            if (connection != null)
                connection.Close();
            if (resultset != null)
                resultset.Close();
            if (Statement != null)
                Statement.Dispose();
        }
        logger.debug("Exiting VehicleDaoSql.fetchVehicleDetailsForPowerUnits()");
        return dtoVehicle;
        }

        /// <summary>
        /// Retrieves the count of vehicles in the given Fleet with the given WgtGroupNo
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="wgtGroupNo"></param>
        /// <returns></returns>
        public int fetchVehicleCountsForWgtGrp(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int wgtGroupNo)
         {
        // Counts the vehicles for one fleet version and weight group. The five keys are bound to
        // SQL_VEHICLE_COUNT, and the NO_OF_VEH column of the first row is returned, or 0 when no
        // row comes back.
        logger.debug("Entering VehicleDaoSql.fetchVehicleCountsForWgtGrp()");
        IDbConnection connection = null;
        IDbCommand Statement = null;
        IDataReader resultset = null;
        // Starts at 0, which is the result whenever the query returns no row.
        int count = 0;

        Dictionary<string, object> paramArgs = new Dictionary<string, object>();
        paramArgs.Add("accountNbr", accountNbr);
        paramArgs.Add("fleetNo", fleetNo);
        paramArgs.Add("fleetExpYear", fleetExpYear);
        paramArgs.Add("fleetExpMonth", fleetExpMonth);
        paramArgs.Add("wgtGroupNo", wgtGroupNo);
        try
        {
            connection = _daoImpl.getDatabaseConnection();
            Statement = _daoImpl.CreateIDbCommand(connection, SQL_VEHICLE_COUNT);
            IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(Statement, 5);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "ACCOUNT_NBR", accountNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[1], "FL_NBR", fleetNo);
            // The expiry year and month are bound as short values, as they arrive, together with
            // the account and fleet number, to pick out one fleet version.
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[2], "FL_EXP_CCYY", fleetExpYear);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[3], "FL_EXP_MM", fleetExpMonth);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[4], "WGT_GROUP_NBR", wgtGroupNo);
            for (int i = 0; i < iDbDataParameters.Length; i++)
            {
                Statement.Parameters.Add(iDbDataParameters[i]);
            }
            resultset = Statement.ExecuteReader();
            if (resultset.Read())
            {
                // Reads the aliased count column. Only the first row is read, since a count query
                // is expected to return one.
                count = _daoImpl.getIntValue(resultset, "NO_OF_VEH");
            }
        }
        catch (Exception exception)
        {
            logger.fatal("Exception in  VehicleDaoSql.fetchVehicleCountsForWgtGrp() -Data[" + SerializationUtil.GiveStringOfParas(paramArgs) + "] Exception @ " + exception);
            throw new Exception(
                "Exception @ VehicleDaoSql.fetchVehicleCountsForWgtGrp() @ " + exception.Message, exception);
        }
        finally
        {
            if (connection != null)
                connection.Close();
            if (resultset != null)
                resultset.Close();
            if (Statement != null)
                Statement.Dispose();
        }


        logger.debug("Exiting VehicleDaoSql.fetchVehicleCountsForWgtGrp()");
        return count;
    }


#endregion

#region fetchVehicleCountsForWgtGrp() Overloaded - D170599


       /// <summary>
       /// Retrieves the count of vehicles in the given Fleet with the given WgtGroupNo
       /// </summary>
       /// <param name="accountNbr"></param>
       /// <param name="fleetNo"></param>
       /// <param name="wgtGroupNo"></param>
       /// <returns></returns>
        public int fetchVehicleCountsForWgtGrp(int accountNbr, short fleetNo, int wgtGroupNo) 
       {
        // This overload leaves out the fleet expiry year and month and runs SQL_VEHICLE_COUNT_YEAR
        // with three keys, so which expiry periods are counted is decided by that statement rather
        // than by the caller. It returns 0 when no row comes back.
        logger.debug("Entering VehicleDaoSql.fetchVehicleCountsForWgtGrp()");
        IDbConnection connection = null;
        IDbCommand statement = null;
        IDataReader resultSet = null;
        int numVehicles = 0;

        Dictionary<string, object> paramArgs = new Dictionary<string, object>();
        paramArgs.Add("accountNbr", accountNbr);
        paramArgs.Add("fleetNo", fleetNo);
        paramArgs.Add("wgtGroupNo", wgtGroupNo);
        try
        {
            connection = _daoImpl.getDatabaseConnection();
            statement = _daoImpl.CreateIDbCommand(connection, SQL_VEHICLE_COUNT_YEAR);
            // Three slots are created and filled in order for account, fleet number and weight
            // group.
            IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(statement, 3);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "ACCOUNT_NBR", accountNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[1], "FL_NBR", fleetNo);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[2], "WGT_GROUP_NBR", wgtGroupNo);
            for (int i = 0; i < iDbDataParameters.Length; i++)
            {
                statement.Parameters.Add(iDbDataParameters[i]);
            }
            resultSet = statement.ExecuteReader();
            if (resultSet.Read())
            {
                numVehicles = _daoImpl.getIntValue(resultSet, "NO_OF_VEH");
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in  VehicleDaoSql.fetchVehicleCountsForWgtGrp() -Data[" + SerializationUtil.GiveStringOfParas(paramArgs) + "] Exception @ " + e);
            throw new Exception(
                "Exception @ VehicleDaoSql.fetchVehicleCountsForWgtGrp() @ " + e.Message, e);
        }
        finally
        {
            // This overload closes the reader, then the command, then the connection, the reverse
            // of the order in which they were opened.
            if (resultSet != null)
                resultSet.Close();
            if (statement != null)
                statement.Dispose();
            if (connection != null)
                connection.Close();
        }

        logger.debug("Exiting VehicleDaoSql.fetchVehicleCountsForWgtGrp()");

        return numVehicles;
    }
#endregion


       /// <summary>
       /// Gets the pageno for a vhle in Active status. 
       /// Added on 19/12 for FTF Duplicate Ac Nos - vehSeqDtl to be edited can be on page other than first.
       /// </summary>
       /// <param name="SortExpression"></param>
       /// <param name="SortDirection"></param>
       /// <param name="accountNbr"></param>
       /// <param name="fleetNo"></param>
       /// <param name="fleetExpYear"></param>
       /// <param name="fleetExpMonth"></param>
       /// <param name="suppNo"></param>
       /// <param name="oldFleetNo"></param>
       /// <param name="OldFleetExpYear"></param>
       /// <param name="OldFleetExpMonth"></param>
       /// <param name="unitNbr"></param>
       /// <param name="vin"></param>
       /// <param name="plateNbr"></param>
       /// <param name="regstatus"></param>
       /// <param name="pageSize"></param>
       /// <returns></returns>
        public int fetchActiveVehiclePageNoForFTF(String SortExpression, SortDirection SortDirection, int accountNbr, 
            short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, short oldFleetNo, 
            short OldFleetExpYear, short OldFleetExpMonth, String unitNbr, String vin, String plateNbr, String[] regstatus, int pageSize)
        {
       
        // Finds the page on which a matching active power-unit vehicle appears, in a grid of
        // pageSize rows sorted by SortExpression and SortDirection. Vehicles in the current fleet
        // version that are listed on supplement suppNo of the old fleet version are left out, and
        // registration statuses can be excluded. Rows are numbered with row_number in a CTE, the
        // number of the row matching the unit, VIN and plate filters is read, and that number is
        // turned into a page. 0 is returned when no row matches.
        IDbConnection connection = null;
        IDbCommand statement = null;
        IDataReader resultSet = null;
        int pageNo = 0;
        // Starts at 9 for the fixed parameters: four for the current fleet and five for the
        // supplement subquery. It grows by one for each status and filter placeholder added below,
        // so the array gets one slot per placeholder.
        int paraIndex = 9;

        Dictionary<string, object> paramArgs = new Dictionary<string, object>();

        paramArgs.Add("accountNo", accountNbr);
        paramArgs.Add("fleetNo", fleetNo);
        paramArgs.Add("fleetExpYear", fleetExpYear);
        paramArgs.Add("fltExpMm", fleetExpMonth);
        paramArgs.Add("supNbr", suppNo);
        paramArgs.Add("oldFleetNo", oldFleetNo);
        paramArgs.Add("oldFleetExpYear", OldFleetExpYear);
        paramArgs.Add("oldFleetExpMonth", OldFleetExpMonth);
        paramArgs.Add("unitNbr", unitNbr);
        paramArgs.Add("vin", vin);
        paramArgs.Add("plateNbr", plateNbr);
        paramArgs.Add("SortExpression", SortExpression);
        paramArgs.Add("SortDirection", SortDirection);
        // Any direction other than ASCENDING becomes DESC.
        String spSortDirn = SortDirection == SortDirection.ASCENDING ? "ASC" : "DESC";
        if (SortExpression != null)
            SortExpression = Regex.Replace(SortExpression, @"[^A-Za-z0-9_.]", "");
        // UNIT_NBR and PLATE_NBR get the R. prefix and VIN_ID gets the V. prefix, matching the
        // tables these columns are read from in the CTE. The match ignores case but keeps the text
        // as given, so 'plate_nbr' becomes 'R.plate_nbr'. Any other expression is used unchanged.
        if (StringUtil.equalsIgnoreCaseOr(SortExpression, new string[] { "UNIT_NBR", "PLATE_NBR" }))
        {
            SortExpression = "R." + SortExpression;
        }
        else if (StringUtil.equalsIgnoreCaseOr(SortExpression, new string[] { "VIN_ID" }))
        {
            SortExpression = "V." + SortExpression;
        }

        logger.debug("Entering VehicleDaoSql.fetchActiveVehiclePageNoForFTF()");
        try
        {
            // The CTE joins fleet vehicles (A) to registrations (R) on REG_ID and to vehicles (V)
            // on VEH_ID and SEQ_NBR. It keeps rows with VEH_STATUS_IND 'A' and a body style in
            // Constants.PowerUnitFleetBodyTypes, and drops vehicle ids found in MCS_IR_VEH_SUP for
            // the old fleet key and supplement number.
            String SQL_Veh_PageNoQuery = "with TempEntries as " +
                 "(Select row_number() over(order by " + SortExpression + " " + spSortDirn + ") as row1, " +
                 "R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,V.* " +
                 "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A ," + SCHEMA_TRANS + ". MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_VEH V " +
                 "WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                 " AND A.FL_NBR = @FL_NBR_IN " +
                 " AND A.FL_EXP_CCYY= @FL_EXP_CCYY_IN " +
                 " AND A.FL_EXP_MM= @FL_EXP_MM_IN " +
                 " AND A.VEH_STATUS_IND='A' AND A.REG_ID=R.REG_ID " +
                 " AND A.VEH_ID NOT IN " +
                 " ( SELECT B.VEH_ID " +
                 " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B " +
                 " WHERE B.ACCOUNT_NBR = @ACCOUNT_NBR2_IN " +
                 " AND B.FL_NBR = @FL_NBR2_IN " +
                 " AND B.FL_EXP_CCYY= @FL_EXP_CCYY2_IN " +
                 " AND B.FL_EXP_MM= @FL_EXP_MM2_IN " +
                 " AND B.SUP_NBR= @SUP_NBR2_IN) " +
                 " AND  V.BODY_STYLE_IND IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ") AND A.VEH_ID=V.VEH_ID AND A.SEQ_NBR=V.SEQ_NBR ";

            // Each excluded status gets its own numbered placeholder. With two statuses the text
            // reads 'not in (@REG_STATUS0_IN,@REG_STATUS1_IN,' until the trailing comma is cut.
            if (regstatus != null && regstatus.Length > 0)
            {
                SQL_Veh_PageNoQuery += " AND R.REG_STATUS_CD not in (";
                for (int statusIndex = 0; statusIndex < regstatus.Length; statusIndex++)
                {
                    SQL_Veh_PageNoQuery += "@REG_STATUS" + statusIndex + "_IN,";
                    paraIndex++;
                }
                // Removes the comma left after the last placeholder before the list is closed.
                SQL_Veh_PageNoQuery = SQL_Veh_PageNoQuery.Substring(0, SQL_Veh_PageNoQuery.Length - 1);
                SQL_Veh_PageNoQuery += ")";
            }
            // Closes the parenthesis opened after 'TempEntries as', ending the CTE whether or not
            // the status clause was added.
            SQL_Veh_PageNoQuery += ")";
            // Tracks whether a condition has been written yet, so that only the second and later
            // filters are preceded by AND.
            bool isFirstInsert = true;
            string SQL_Veh_SearchCondition = "SELECT row1 " +
                " FROM TempEntries " +
                " WHERE ";
            // An empty string skips that filter. For example, with no unit but a VIN and plate,
            // the text becomes 'WHERE VIN_ID = @VIN_ID_IN AND PLATE_NBR = @PLATE_NBR_IN'.
            if (unitNbr != "")
            {
                SQL_Veh_SearchCondition += " UNIT_NBR = @UNIT_NBR_IN ";
                paraIndex++;
                isFirstInsert = false;
            }
            if (vin != "")
            {
                SQL_Veh_SearchCondition += isFirstInsert ? " VIN_ID = @VIN_ID_IN "
                    : " AND VIN_ID = @VIN_ID_IN ";
                paraIndex++;
                isFirstInsert = false;
            }
            if (plateNbr != "")
            {
                SQL_Veh_SearchCondition += isFirstInsert ? " PLATE_NBR = @PLATE_NBR_IN "
                    : " AND PLATE_NBR = @PLATE_NBR_IN ";
                paraIndex++;
                isFirstInsert = false;
            }

            SQL_Veh_PageNoQuery += SQL_Veh_SearchCondition;

            connection = _daoImpl.getDatabaseConnection();
            statement = _daoImpl.CreateIDbCommand(connection, SQL_Veh_PageNoQuery);
            // One slot per placeholder. With two statuses plus VIN and plate filters, that is 9 +
            // 2 + 2 = 13 slots.
            IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(statement, paraIndex);

            // Reset to 0 so it now works as the fill position. Values must be filled in the same
            // order in which the placeholders were counted, because slots are assigned one after
            // another.
            paraIndex = 0;
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "ACCOUNT_NBR_IN", accountNbr);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "FL_NBR_IN", fleetNo);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "FL_EXP_CCYY_IN", fleetExpYear);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "FL_EXP_MM_IN", fleetExpMonth);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "ACCOUNT_NBR2_IN", accountNbr);
            // The subquery takes its fleet number, expiry year and month from the old fleet
            // arguments, while its account number is the same one used in the CTE.
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "FL_NBR2_IN", oldFleetNo);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "FL_EXP_CCYY2_IN", OldFleetExpYear);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "FL_EXP_MM2_IN", OldFleetExpMonth);
            _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "SUP_NBR2_IN", suppNo);
            // A null array adds no status parameters, and an empty array loops zero times. Null
            // entries are bound as empty strings.
            if (regstatus != null)
            {
                for (int statusIndex = 0; statusIndex < regstatus.Length; statusIndex++)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "REG_STATUS" + statusIndex + "_IN", regstatus[statusIndex] ?? "");
                }
            }
            if (unitNbr != "")
            {
                // The test above uses the untrimmed value, so a value of only spaces still adds
                // the filter and is bound as an empty string.
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "UNIT_NBR_IN", unitNbr.Trim());
            }
            if (vin != "")
            {
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "VIN_ID_IN", vin.Trim());
            }
            if (plateNbr != "")
            {
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[paraIndex++], "PLATE_NBR_IN", plateNbr.Trim());
            }
            for (int i = 0; i < iDbDataParameters.Length; i++)
            {
                statement.Parameters.Add(iDbDataParameters[i]);
            }
            resultSet = statement.ExecuteReader();
            if (resultSet.Read())
            {
                // The page is (row1 - 1) / pageSize, truncated, plus 1, computed in decimal. Row
                // 23 with a pageSize of 10 gives 2.2, truncated to 2, so page 3. Row 20 gives 1.9,
                // so page 2. A pageSize of 0 raises a division error, which the catch wraps.
                pageNo = (int)(Math.Truncate((decimal.Parse(_daoImpl.getIntValue(resultSet, "ROW1").ToString()) - decimal.One) / decimal.Parse(pageSize.ToString())) + decimal.One);
            }
        }
        catch (Exception e)
        {
            // Unlike the other methods, this log records only the message and exception, not the
            // inputs gathered in paramArgs.
            logger.fatal("Exception in VehicleDaoSql.fetchActiveVehiclePageNoForFTF()@" + e.Message, e);
            throw new Exception("Exception in VehicleDaoSql.fetchActiveVehiclePageNoForFTF()()@" + e.Message, e);
        }
        finally
        {
            // Closes the reader, then the command, then the connection, each only if it was
            // created before any failure.
            if (resultSet != null)
                resultSet.Close();
                if (statement != null)
                    statement.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting VehicleDaoSql.fetchActiveVehiclePageNoForFTF()");
            return pageNo;
        }
    }
}
