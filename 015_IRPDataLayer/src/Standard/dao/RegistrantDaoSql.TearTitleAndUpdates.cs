/*
 * Reads and updates registrant, vehicle and fleet records for this data-access class. Each public
 * method gets a connection from _daoImpl, builds a command from a stored or assembled SQL string,
 * binds named parameters, then either maps reader rows into DTOs or runs an update. When nothing
 * matches, single-row lookups return null (getRegDetail, getRegDetailForIRP), a fresh empty DTO
 * (getRegistrantWithMaxSupNbr) or a default of 1 (the two sequence readers), and list queries
 * return an empty list. Rows are mapped by rsToDto or by one of the two narrower private mappers
 * here. Each public method logs any failure as fatal and rethrows it wrapped in a new Exception
 * that names the method, and it closes whichever of reader, command and connection it created in
 * finally.
 */
using System;
using System.Collections.Generic;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

using System.Data;

namespace IRPDataLayer.Standard.Dao
{
    public partial class RegistrantDaoSql : BasicDao, RegistrantDao
    {
        /// <summary>
        /// Looks up one registrant by financial transaction id through SQL_GET_MCS_IR_REG_DETAILS.
        /// Only the first row is mapped, by rsToDtoForReg, so the result carries just the fleet
        /// expiry year and owner name. It is null when no row matches.
        /// </summary>
        public RegistrantDto getRegDetail(int financialID)
        {
            logger.debug("Entering RegistrantDaoSql.getRegDetail()");
            RegistrantDto objRegistrationDto = null;

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dbReader = null;

            // The inputs are collected only so the fatal log can print them if the query fails;
            // they play no part in the query itself.
            Dictionary<String, Object> logMap = new Dictionary<string, object>();
            logMap.Add("financialID", financialID);

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, this.SQL_GET_MCS_IR_REG_DETAILS);
                // One parameter slot is created and then filled by name; the count passed here
                // must match the number of Populate calls that follow.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 1);

                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "FINANCIAL_TRANS", financialID);

                _daoImpl.AddRange(dbCommand, commandParameters);

                dbReader = dbCommand.ExecuteReader();

                // Read is called once, so any further matching rows are ignored and the first one
                // the database returns wins.
                if (dbReader.Read())
                {
                    objRegistrationDto = rsToDtoForReg((dbReader));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  RegistrantDaoSql.getRegDetail() -Data["
                        + SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + exception);
                // The wrapper keeps the original as InnerException, so callers see this method's
                // name in the message and can still reach the provider error underneath.
                throw new Exception("Exception @ RegistrantDaoSql.getRegDetail() @ " + exception.Message, exception);
            }
            finally
            {
                // Each resource is released only if it was created, so a failure while getting the
                // connection leaves the others null and they are skipped.
                if (dbConnection != null)
                    dbConnection.Close();
                if (dbReader != null)
                    dbReader.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.getRegDetail()");
            return objRegistrationDto;
        }

       
        /// <summary>
        /// Finds the registrant for one vehicle on one supplement of a fleet, identified by
        /// account, fleet number, fleet expiry year and month, supplement number and VIN, using
        /// SQL_GET_MCS_IR_REG_DETAIL_REFUND. It returns owner name, vehicle id and DBA name from
        /// the first row, or null if none matches.
        /// </summary>
        public RegistrantDto getRegDetailForIRP(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, short suppNo, string vinInd)
        {
            logger.debug("Entering RegistrantDaoSql.getRegDetailForIRP()");
            RegistrantDto objRegistrationDto = null;

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dbReader = null;

            Dictionary<String, Object> logMap = new Dictionary<string, object>();
            logMap.Add("accountNo", accountNo);
            logMap.Add("fleetNo", fleetNo);
            logMap.Add("fleetExpYear", fleetExpCcYy);
            logMap.Add("fleetExpMm", fleetExpMm);
            logMap.Add("suppNo", suppNo);
            logMap.Add("vinInd", vinInd);

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, this.SQL_GET_MCS_IR_REG_DETAIL_REFUND);
                // Six slots are filled in the same order as the method's arguments; adding a
                // condition to the SQL means raising this count and adding a matching Populate
                // call.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 6);

                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(commandParameters[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(commandParameters[2], "FL_EXP_CCYY", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParameters[3], "FL_EXP_MM", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(commandParameters[4], "SUP_NBR", suppNo);
                // The VIN is trimmed before binding, so padded input such as " 1ABC " is matched
                // as "1ABC". A null vinInd throws here inside the try and surfaces as the wrapped
                // exception.
                _daoImpl.PopulateIDbDataParameter(commandParameters[5], "VIN_ID", vinInd.Trim());

                _daoImpl.AddRange(dbCommand, commandParameters);

                dbReader = dbCommand.ExecuteReader();

                // As in getRegDetail, only the first matching row is mapped, here with the
                // IR-specific mapper.
                if (dbReader.Read())
                {
                    objRegistrationDto = rsToDtoForRegForIRP((dbReader));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  RegistrantDaoSql.getRegDetailForIRP() -Data["
                        + SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + exception);
                throw new Exception("Exception @ RegistrantDaoSql.getRegDetailForIRP() @ " + exception.Message, exception);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (dbReader != null)
                    dbReader.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.getRegDetailForIRP()");
            return objRegistrationDto;
        }

        /// <summary>
        /// Maps the current reader row into a new RegistrantDto holding owner name, vehicle id and
        /// OWNER_DBA_NAME as OperatingAs. The caller must already have advanced the reader with
        /// Read. A null reader yields null instead of an empty DTO.
        /// </summary>
        private RegistrantDto rsToDtoForRegForIRP(IDataReader rs)
        {
            logger.debug("Entering RegistrantDaoSql.rsToDtoForRegForIRP()");
            RegistrantDto objRegistrantDto = null;

            if (rs != null)
            {
                objRegistrantDto = new RegistrantDto();

                string ownerName = _daoImpl.getStringValue(rs, "OWNER_NAME");
                objRegistrantDto.setOwnerName(ownerName);
                int vehId = _daoImpl.getIntValue(rs, "VEH_ID");
                objRegistrantDto.setVehId(vehId);
                String operatingAs = _daoImpl.getStringValue(rs, "OWNER_DBA_NAME");
                objRegistrantDto.OperatingAs = operatingAs;
            }
            logger.debug("Exiting RegistrantDaoSql.rsToDtoForRegForIRP()");
            return objRegistrantDto;
        }

         /// <summary>
         /// Maps the current row into a RegistrantDto with only the fleet expiry year, read as a
         /// short, and the owner name set; every other field keeps its default. A null reader
         /// yields null.
         /// </summary>
         private RegistrantDto rsToDtoForReg(IDataReader rs)
         {
             logger.debug("Entering RegistrantDaoSql.rsToDtoForReg()");
             RegistrantDto objRegistrantDto = null;

             if (rs != null)
             {
                 objRegistrantDto = new RegistrantDto();

                 Int16 expYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                 objRegistrantDto.setFltExpCcYy(expYear);
                 string ownerName = _daoImpl.getStringValue(rs, "OWNER_NAME");
                 objRegistrantDto.setOwnerName(ownerName);
             }
             logger.debug("Exiting RegistrantDaoSql.rsToDtoForReg()");
             return objRegistrantDto;
         }


        /// <summary>
        /// Returns every registrant row whose unit number is already used on a vehicle supplement
        /// of the given fleet and expiry. The results can be narrowed to supplements with given
        /// statuses and vehicles with given service types. An empty list means the unit number is
        /// not in use under those filters.
        /// </summary>
        public List<RegistrantDto> unitNoExists(int accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth,
            String unitNbr, String[] suppStatus, String[] srvcTypeInd)
        {
            IDbConnection dbConnection        = null;
            IDbCommand    dbCommand           = null;
            IDataReader   dbReader            = null;
            // Starts empty, so a query with no matches returns an empty list rather than null.
            List<RegistrantDto> registrantDtos = new List<RegistrantDto>();

            Dictionary<String, Object> logMap = new Dictionary<string, object>();
            logMap.Add("accountNbr", accountNbr);
            logMap.Add("fltNbr", fltNbr);
            logMap.Add("fltExpYear", fltExpYear);
            logMap.Add("fltExpMonth", fltExpMonth);
            logMap.Add("unitNbr", unitNbr);
            logMap.Add("suppStatus", suppStatus);
            logMap.Add("srvcTypeInd", srvcTypeInd);

            try
            {
                logger.debug("Entering RegistrantDaoSql.unitNoExists()");
                // The IN subquery is left open at the end of this text. It ties each VEH_SUP row
                // to its own SUP row, and the optional status filter below must land inside it.
                String query = @"SELECT REG.*
                  FROM "+ SCHEMA_TRANS + ".MCS_IR_REG REG, "
                                 +  SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
                                   WHERE VS.ACCOUNT_NBR= @ACCOUNT_NBR
                                     AND VS.FL_NBR= @FL_NBR
                                     AND VS.FL_EXP_CCYY= @FL_EXP_CCYY
                                     AND VS.FL_EXP_MM= @FL_EXP_MM
                                     AND REG.UNIT_NBR= @UNIT_NBR
                                     AND VS.REG_ID=REG.REG_ID
                                     AND VS.SUP_NBR IN (SELECT SUP_NBR FROM " 
                                                               + SCHEMA_TRANS + @".MCS_IR_SUP
                                                            WHERE ACCOUNT_NBR=VS.ACCOUNT_NBR
                                                                AND FL_NBR=VS.FL_NBR
                                                                AND FL_EXP_CCYY=VS.FL_EXP_CCYY
                                                                AND FL_EXP_MM=VS.FL_EXP_MM
                                                                AND SUP_NBR=VS.SUP_NBR";

                // An empty suppStatus array adds no status condition, so every supplement status
                // passes. A null array throws on Length and is reported through the wrapper below.
                if (suppStatus.Length > 0)
                {
                    query += " and " + _daoImpl.addQueryArray("sup_stat_ind", suppStatus, true);
                }
                // This parenthesis closes the IN subquery. It must come after the optional status
                // filter and before the service-type filter, which applies to the outer VS rows
                // instead.
                query += ")";

                // In the same way, an empty srvcTypeInd array leaves the service type
                // unrestricted.
                if (srvcTypeInd.Length > 0)
                {
                    query += " and " + _daoImpl.addQueryArray("vs.srvc_type_ind", srvcTypeInd, true);
                }

                dbConnection = _daoImpl.getDatabaseConnection();

                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, query);
                // Only the five fixed values are bound as parameters; the status and service-type
                // lists are already written into the SQL text by addQueryArray.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 5);

                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(commandParameters[3], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(commandParameters[4], "unit_nbr", unitNbr);

                _daoImpl.AddRange(dbCommand, commandParameters);

                dbReader = dbCommand.ExecuteReader();

                while (dbReader.Read())
                {
                    // Every matching row is mapped with rsToDto, so a unit number used under
                    // several supplements produces several entries.
                    registrantDtos.Add(rsToDto(dbReader));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in RegistrantDaoSql.unitNoExists() - Data ["
                        + SerializationUtil.GiveStringOfParas(logMap) + "]@" + exception.Message, exception);
                throw new Exception("Exception in RegistrantDaoSql.unitNoExists()@" + exception.Message, exception);
            }
            finally
            {
                if (dbReader != null)
                    dbReader.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
            }

            logger.debug("Exiting RegistrantDaoSql.unitNoExists()");
            return registrantDtos;
        }

        
        #region Vehicle Tear Insert
        /// <summary>
        /// Runs GET_TEAR_NBR_SEQ with no parameters and returns the first column of the first row
        /// as an int. If the query returns no row, the result stays at its starting value of 1.
        /// </summary>
        public int getTEARNbrSeq()
        {
            logger.debug("Entering RegistrantDaoSql.getTEARNbrSeq()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader rs = null;
            int result = 1;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, RegistrantDaoSql.GET_TEAR_NBR_SEQ);
                rs = dbCommand.ExecuteReader();
                if (rs.Read())
                {
                    // The value is converted rather than cast, so a numeric column of another
                    // type, for example a decimal 42, comes back as the int 42.
                    result = Convert.ToInt32(rs.GetValue(0));
                }
            }

            catch (Exception exception)
            {
                logger.fatal("Exception in RegistrantDaoSql.getTEARNbrSeq()@" + exception.Message, exception);
                throw new Exception("Exception in RegistrantDaoSql.getTEARNbrSeq()@" + exception.Message, exception);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (rs != null)
                    rs.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.getTEARNbrSeq()");
            return result;
        }
        #endregion Vehicle Tear Insert

        #region Vehicle Title Section
        /// <summary>
        /// This method used to fetch records from REG table for title_no and fl_exp_ccyy.
        /// </summary>
        /// <param name="titleNo">title_no</param>
        /// <param name="year">fl_exp_ccyy</param>
        /// <returns></returns>
        public List<RegistrantDto> getTitleNoFromRegTable(String titleNo, Int16 year)
        {
            logger.debug("Entering RegistrantDaoSql.getTitleNoFromRegTable()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader rs = null;
            // Starts empty. Every row matching both the title number and the expiry year is added,
            // so several registrations can come back, and the list stays empty when none match.
            List<RegistrantDto> result = new List<RegistrantDto>();

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, RegistrantDaoSql.GET_TITLE_NO);
                // TITLE_NBR and FL_EXP_CCYY are the only two values bound to GET_TITLE_NO, and
                // their names must match the SQL.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);

                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "TITLE_NBR", titleNo);
                _daoImpl.PopulateIDbDataParameter(commandParameters[1], "FL_EXP_CCYY", year);

                _daoImpl.AddRange(dbCommand, commandParameters);

                rs = dbCommand.ExecuteReader();

                while (rs.Read())
                {
                    result.Add(rsToDto(rs));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in RegistrantDaoSql.getTitleNoFromRegTable()@" + exception.Message, exception);
                throw new Exception("Exception in RegistrantDaoSql.getTitleNoFromRegTable()@" + exception.Message, exception);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (rs != null)
                    rs.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.getTitleNoFromRegTable()");
            return result;
        }

        #endregion Vehicle Title Section

        #region Vehicle Selection

        /// <summary>
        /// This method is used to verify the active vehicles for same plate.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="VinId"></param>
        /// <param name="plateNbr"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="fltExpMm"></param>
        /// <returns>List of VehicleSelectionDto</returns>
        public List<VehicleSelectionDto> getActiveVehiclesForSamePlate(int accountNbr, String VinId, String plateNbr, Int16 fltExpYr, Int16 fltExpMm)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getActiveVehiclesForSamePlate()");

            // Starts empty, so no other active vehicle on the plate gives an empty list rather
            // than null.
            List<VehicleSelectionDto> vehicleDtoList = new List<VehicleSelectionDto>();            

            IDbConnection          dbConnection         = null;
            IDbCommand             dbCommand            = null;
            IDataReader            dbReader             = null;


            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, GET_ACTIVE_VEHICLES_PLATE);

                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 5);

                // iParam advances after each fill, so the five values occupy slots 0 to 4 in the
                // order VIN, plate, account, expiry year, expiry month. Inserting a parameter
                // means shifting the later ones and raising the count of five above.
                int iParam = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[iParam++], "VIN_ID", VinId);
                _daoImpl.PopulateIDbDataParameter(commandParameters[iParam++], "PLATE_NBR", plateNbr);                
                _daoImpl.PopulateIDbDataParameter(commandParameters[iParam++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[iParam++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[iParam++], "FL_EXP_MM", fltExpMm);

                _daoImpl.AddRange(dbCommand, commandParameters);                

                dbReader = dbCommand.ExecuteReader();

                while (dbReader.Read())
                { 
                    // Each row becomes a fresh VehicleSelectionDto holding only account, fleet
                    // number, expiry year, VIN and unit number. The expiry month is used as a
                    // filter but is not read back into the DTO.
                    var vehicleSelectionDto           = new VehicleSelectionDto();
                    
                    int accountNo1                  = _daoImpl.getIntValue(dbReader,"ACCOUNT_NBR");
                    vehicleSelectionDto.setAccountNo(accountNo1);
                    vehicleSelectionDto.FleetNo     = _daoImpl.getShortValue(dbReader, "FL_NBR");
                    vehicleSelectionDto.FltExpYear  = _daoImpl.getShortValue(dbReader,"FL_EXP_CCYY");
                    vehicleSelectionDto.Vin         = _daoImpl.getStringValue(dbReader,"VIN_ID");
                    vehicleSelectionDto.UnitNo      = _daoImpl.getStringValue(dbReader,"UNIT_NBR");

                    vehicleDtoList.Add(vehicleSelectionDto);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in RegistrantDaoSql.getActiveVehiclesForSamePlate():" + exp);
                throw new Exception("Exception in RegistrantDaoSql.getActiveVehiclesForSamePlate():" + exp.Message, exp);

            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dbReader != null)
                    dbReader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }

            logger.debug("Exiting RegistrantDaoSql.getActiveVehiclesForSamePlate()");

            return vehicleDtoList;
        }

        #endregion Vehicle Selection

        #region Vehicle Update

        /// <summary>
        /// This method is used to fetch the registrants for a plate.
        /// </summary>
        public List<RegistrantDto> getActiveRegVehDTObyPlateno(String PlateNo, String VehicleStatus)
        {
            logger.debug("Entering RegistrantDaoSql.getActiveRegVehDTObyPlateno()");

            // Starts empty, so a plate with no registrations returns an empty list.
            List<RegistrantDto> regVehDtosList                = new List<RegistrantDto>();            

            IDbConnection       dbConnection                  = null;
            IDbCommand          dbCommand                     = null;
            IDataReader         dbReader                      = null;
            // getRegVehDTOquery must contain the text ORDER, and its first occurrence marks the
            // cut. If it is absent, IndexOf gives -1 and Substring throws, which is caught and
            // rethrown below.
            try
            {
                // The query without its own ORDER BY, so the filter goes before it (concateSqlQuery adds the AND itself).
                String imSql = getRegVehDTOquery.Substring(0, getRegVehDTOquery.IndexOf("ORDER"));

                // Any non-blank VehicleStatus adds an active-only filter. That filter compares
                // VEH_STATUS_IND with the literal 'A', not with the value passed in, and a blank
                // or null status keeps vehicles of every status.
                if (StringUtil.isNotBlank(VehicleStatus))
                {
                    imSql = ConcateSqlQueryUtil.concateSqlQuery(imSql, "VEH.VEH_STATUS_IND = 'A'");
                }
                
                // The sort is added back after the filter, so the rows with the newest fleet
                // expiry year come first.
                imSql                                       = imSql + " ORDER  BY VEH.FL_EXP_CCYY DESC ";

                dbConnection                                = _daoImpl.getDatabaseConnection();

                dbCommand                                   = _daoImpl.CreateIDbCommand(dbConnection, imSql);

                IDbDataParameter[] commandParameters        = _daoImpl.CreateIDbDataParameter(dbCommand, 1);

                // Plateno is the only bound value; the status condition is literal SQL and needs
                // no parameter.
                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "Plateno", PlateNo);

                _daoImpl.AddRange(dbCommand, commandParameters);   

                dbReader                                    = dbCommand.ExecuteReader();

                while (dbReader.Read())
                {                    
                    var registrantDto                       = new RegistrantDto();

                    registrantDto                           = rsToDto(dbReader);                    
                    // VIN_ID is read from the same row and set on the DTO after rsToDto has mapped
                    // the rest.
                    registrantDto.VIN                       = _daoImpl.getStringValue(dbReader, "VIN_ID");

                    regVehDtosList.Add(registrantDto);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in RegistrantDaoSql.getActiveRegVehDTObyPlateno():" + exp);
                throw new Exception("Exception in RegistrantDaoSql.getActiveRegVehDTObyPlateno():" + exp.Message, exp);

            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dbReader != null)
                    dbReader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }

            return regVehDtosList;
        }
        
        #endregion Vehicle Update

        #region Vehicle Tear Suspension

        /// <summary>
        /// This method will retrive all the active registrants for receipt of TEAR and Suspension for the given account number and fleet number
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="fleetNo">fleetNo</param>
        /// <returns>List of RegistrantDto objects</returns>
        public List<RegistrantDto> getRegistrationDtoForTearSusp(int accountNo, Int16 fleetNo)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getRegistrationDtoForTearSusp()");

            // Starts empty, so an account with no active vehicles returns an empty list.
            List<RegistrantDto> registrantDtoList = new List<RegistrantDto>();

            IDbConnection dbConnection = null;

            IDbCommand dbCommand = null;

            IDataReader dataReader = null;

            string aQuery = "";
            try
            {
                aQuery = GET_ACTIVE_VEH_4_TEAR_SUSP;
                // GET_ACTIVE_VEH_4_TEAR_SUSP holds a {0} slot. A positive fleetNo fills it with a
                // fleet-number condition, while zero or a negative value fills it with nothing, so
                // all of the account's fleets are returned.
                aQuery = String.Format(aQuery, fleetNo > 0 ? "AND FLV.FL_NBR = @FL_NBR" : "");
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, aQuery);
                // The slot count follows the same test. Fleet number 3 gives two parameters,
                // ACCOUNT_NBR then FL_NBR, and fleet number 0 gives ACCOUNT_NBR alone, so the SQL
                // text and the parameter list always agree.
                int numParam = (fleetNo > 0 ? 2 : 1);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(dbCommand, numParam);

                int paramCount = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[paramCount++], "ACCOUNT_NBR", accountNo);
                if (fleetNo > 0) _daoImpl.PopulateIDbDataParameter(commandParameters[paramCount++], "FL_NBR", fleetNo);
                _daoImpl.AddRange(dbCommand, commandParameters);

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Every returned row is mapped with rsToDto and kept in query order.
                    registrantDtoList.Add(rsToDto(dataReader));

                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in RegistrantDaoSql.getRegistrationDtoForTearSusp():" + exception);

                throw new Exception("Exception in RegistrantDaoSql.getRegistrationDtoForTearSusp():" + exception.Message, exception);

            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }

            logger.debug("Exiting RegistrantDaoSql.getRegistrationDtoForTearSusp()");

            return registrantDtoList;
        }
        #endregion

        #region TraceNo

        /// <summary>
        /// Reads a new case number from SQL_SEQ_NO through its seq column. The loop keeps the value
        /// of the last row read, and when the query returns nothing the result is 1.
        /// </summary>
        public int getNewCaseNo()
        {
            logger.debug("Entering RegistrantDaoSql.getNewCaseNo()");

            IDbConnection dbConnection = null;
            IDbCommand    dbCommand    = null;
            IDataReader   dbReader     = null;
            var           result       = 1;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand    = _daoImpl.CreateIDbCommand(dbConnection, SQL_SEQ_NO);
                dbReader     = dbCommand.ExecuteReader();
                while (dbReader.Read())
                {
                    // The column is read by name, so SQL_SEQ_NO must return a column aliased seq,
                    // or the indexer throws and the wrapper reports it.
                    result = Convert.ToInt32(dbReader["seq"]);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  RegistrantDaoSql.getNewCaseNo() - Exception @ " + exception);
                throw new Exception("Exception @ RegistrantDaoSql.getNewCaseNo() @ " + exception.Message, exception);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (dbReader != null)
                    dbReader.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.getNewCaseNo()");
            return result;
        }
        #endregion TraceNo

        #region Update Registrant with Safety Id and Usdot Nbr

        /// <summary>
        /// This method is used to update RegistrantDto fields
        /// </summary>
        /// <param name="registrantDto"></param>
        public void updateRegistrantForSafetyUsdot(RegistrantDto registrantDto)
        {
            logger.debug("Entering RegistrantDaoSql.updateRegistrantForSafetyUsdot()");

            IDbConnection dbConnection = null;
            IDbCommand    dbCommand    = null;
            IDataReader   dataReader   = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                // This method binds no parameters itself; it passes the command and the DTO to
                // setStatement, with a null first argument, before execution.
                dbCommand    = _daoImpl.CreateIDbCommand(dbConnection, UPDATE_CHANGE_ON_USDOT);

                setStatement(null, dbCommand, registrantDto);

                // The affected row count is discarded, so an update that matches no row completes
                // without error.
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  RegistrantDaoSql.updateRegistrantForSafetyUsdot() - Exception @ " + exception);
                throw new Exception("Exception @ RegistrantDaoSql.updateRegistrantForSafetyUsdot() @ " + exception.Message, exception);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();

                if (dataReader != null)
                    dataReader.Close();

                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.updateRegistrantForSafetyUsdot()");
        }
        #endregion Update Registrant with Safety Id and Usdot Nbr


        #region Update Registrant for CC Permanent_F 
            
        /// <summary>
        /// This method is used to update RegistrantDto fields
        /// </summary>
        /// <param name="registrantDto"></param>
        public void updateRegistrantForCCPermanentF(RegistrantDto registrantDto)
        {
            logger.debug("Entering RegistrantDaoSql.updateRegistrantForCCPermanentF()");

            IDbConnection dbConnection = null;
            IDbCommand    dbCommand    = null;
            IDataReader   dataReader   = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                // As with the USDOT update, nothing is bound here. The command for
                // UPDATE_CC_PERMANENT_F is handed to setStatement together with the DTO.
                dbCommand    = _daoImpl.CreateIDbCommand(dbConnection, UPDATE_CC_PERMANENT_F);

                setStatement(null, dbCommand, registrantDto);

                // The row count is ignored here too, so a caller cannot tell from this method
                // whether any row changed.
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  RegistrantDaoSql.updateRegistrantForCCPermanentF() - Exception @ " + exception);
                throw new Exception("Exception @ RegistrantDaoSql.updateRegistrantForCCPermanentF() @ " + exception.Message, exception);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();

                if (dataReader != null)
                    dataReader.Close();

                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.updateRegistrantForCCPermanentF()");
        }
        #endregion Update Registrant for CC Permanent_F 
    

        #region Registrant Maxsup

        /// <summary>
        /// Runs GET_REGISTRANT_FOR_MAX_SUP for one vehicle id within a fleet and expiry, and maps
        /// rows with rsToDto. The loop overwrites resultDto on each row, so with several rows the
        /// last one read is returned. With no rows the caller gets the empty RegistrantDto created
        /// up front, never null.
        /// </summary>
        public RegistrantDto getRegistrantWithMaxSupNbr(int accountNbr, short fleetNumber,  short fleetExpCcYy,
                                                short fleetExpMm,int vehId)
        {
            logger.debug("Entering RegistrantDaoSql.getRegistrantWithMaxSupNbr()");
            IDbConnection dbConnection = null;
            IDbCommand    dbCommand    = null;
            IDataReader   dbReader     = null;

            var           resultDto    = new RegistrantDto();
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand    = _daoImpl.CreateIDbCommand(dbConnection, GET_REGISTRANT_FOR_MAX_SUP);

                // These parameter names carry an _IN suffix, unlike the other queries in this
                // class, and must match the names used in GET_REGISTRANT_FOR_MAX_SUP.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 5);

                _daoImpl.PopulateIDbDataParameter(commandParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(commandParameters[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(commandParameters[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(commandParameters[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(commandParameters[4], "VEH_ID_IN", vehId);
                _daoImpl.AddRange(dbCommand, commandParameters);
                dbReader     = dbCommand.ExecuteReader();
                while (dbReader.Read())
                {
                    resultDto = rsToDto(dbReader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in  RegistrantDaoSql.getRegistrantWithMaxSupNbr() - Exception @ " + exception);
                throw new Exception("SQLException @ RegistrantDaoSql.getRegistrantWithMaxSupNbr() @ " + exception.Message, exception);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (dbReader != null)
                    dbReader.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("exiting RegistrantDaoSql.getRegistrantWithMaxSupNbr()");
            return resultDto;
        }
        #endregion Registrant Maxsup

    }
}
