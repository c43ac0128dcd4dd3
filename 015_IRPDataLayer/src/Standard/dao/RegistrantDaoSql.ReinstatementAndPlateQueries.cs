/*
 * Runs parameterised registrant queries for a fleet or supplement and maps every result row into a
 * RegistrantDto through rsToDto. Each method takes a connection from _daoImpl and builds a command
 * over an SQL constant, or over SQL it assembles at run time. It then fills a parameter array
 * whose size must equal the number of values bound, attaches the array with AddRange and reads the
 * rows. Four methods return every matching row as a list, while the two reinstatement lookups keep
 * only the first row or null. On any error the method logs a fatal message and rethrows a wrapped
 * Exception, and the finally block releases the connection, reader and command on both paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao
{
    public partial class RegistrantDaoSql : BasicDao, RegistrantDao
    {
        /// <summary>
        /// Returns RegistrantDTo of the very first plate of given active plate
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="suppNo"></param>
        /// <param name="noOfDays"></param>
        /// <param name="runDate"></param>
        /// <returns></returns>
        public List<RegistrantDto> getRegDtoFor2290Suspension(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int noOfDays, DateTime runDate)
        {
            logger.debug("Entering RegistrantDaoSql.getRegDtoFor2290Suspension()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<RegistrantDto> regDtos = new List<RegistrantDto>();

            // SQL_GET_OLDEST_REG_FOR_2290 is used as it stands, so the eight parameter names bound
            // below must match its placeholders.
            String sql = SQL_GET_OLDEST_REG_FOR_2290;

            //fatal data logging
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            // The arguments are copied here, before the try block, only so the catch can write
            // them into the fatal log; the gross weight bound later is not among them.
            paras.Add("accountNbr", accountNo);
            paras.Add("fltNbr", fleetNo);
            paras.Add("fleetExpYear", fleetExpYear);
            paras.Add("fleetExpMm", fleetExpMm);
            paras.Add("suppNo", suppNo);
            paras.Add("noOfDays", noOfDays);
            paras.Add("runDate", runDate);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The array holds exactly eight slots, one per call below, and tempParamCount
                // walks them in order, so adding or removing a binding means changing this size
                // too.
                IDbDataParameter[] idbParams = _daoImpl.CreateIDbDataParameter(cmd, 8);
                int tempParamCount = 0;
                _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "FL_EXP_MM", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "DAYS", noOfDays);
                // The gross weight comes from UtilSettings and is converted with Convert.ToInt32
                // inside the try, so a setting that does not convert is logged and rethrown just
                // like a query failure.
                _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "GROSS_WGT_LBS", Convert.ToInt32(UtilSettings.GVW54999));
                _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "RUNDATE", runDate);
                _daoImpl.AddRange(cmd, idbParams);
                // The parameters must be attached by AddRange before ExecuteReader runs, or the
                // placeholders in the query have no values.
                rs = cmd.ExecuteReader();
                // Every returned row becomes one DTO, kept in reader order; when nothing matches,
                // the method returns an empty list, not null.
                while (rs.Read())
                {
                    RegistrantDto regInfo = rsToDto(rs);
                    regDtos.Add(regInfo);
                }
            }
            catch (Exception ex)
            {
                // The original exception is passed as the inner exception, so callers can still
                // reach the underlying database error behind the generic message.
                logger.fatal("Exception in  RegistrantDaoSql.getRegDtoFor2290Suspension() -Data[" + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + ex);
                throw new Exception("Exception @ RegistrantDaoSql.getRegDtoFor2290Suspension() @ " + ex.Message, ex);
            }
            finally
            {
                // This runs on success and on failure alike; each object is checked for null
                // because the failure may happen before it was created.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.getRegDtoFor2290Suspension()");

            return regDtos;
        }

        /// <summary>
        /// This method is used by Vehicle Transfer module to check is there any other vehicle with same plate no
        /// as selected vehicle in that given fleet 
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flNbr"></param>
        /// <param name="flExpCCYY"></param>
        /// <param name="FlExpMM"></param>
        /// <param name="supNbr"></param>
        /// <param name="VIN"></param>
        /// <param name="PlateNo"></param>
        /// <returns></returns>
        //IRP v2.0.1.10 functionality to restrict vehicle transfer if same plate is used by two different vehicle
        public List<RegistrantDto> getSamePlateToOtherVehicle(int accountNbr, short flNbr, short flExpCCYY, short FlExpMM, int supNbr, string VIN, string PlateNo)
        {
            // The log and exception texts in this method carry the name
            // getActiveRegVehDTObyPlateno, so its entries appear in the logs under that name.
            logger.debug("Entering RegistrantDaoSql.getActiveRegVehDTObyPlateno()");

            List<RegistrantDto> returndtos = new List<RegistrantDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GETREGINOPENSUPPBYPLATE);
                // There are seven slots, filled by fixed index 0 to 6; VIN and PlateNo are bound
                // exactly as passed, without trimming.
                IDbDataParameter[] dataParas = _daoImpl.CreateIDbDataParameter(cmd, 7);
                _daoImpl.PopulateIDbDataParameter(dataParas[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParas[1], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dataParas[2], "FL_EXP_CCYY", flExpCCYY);
                _daoImpl.PopulateIDbDataParameter(dataParas[3], "FL_EXP_MM", FlExpMM);
                _daoImpl.PopulateIDbDataParameter(dataParas[4], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(dataParas[5], "VIN", VIN);
                _daoImpl.PopulateIDbDataParameter(dataParas[6], "PLATE_NBR", PlateNo);

                _daoImpl.AddRange(cmd, dataParas);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    RegistrantDto dto = new RegistrantDto();
                    dto = rsToDto(rs);

                    // After the shared mapping, VIN is set from the VIN_ID column, so each DTO
                    // carries the VIN_ID of its own row whatever rsToDto put there.
                    dto.VIN = _daoImpl.getStringValue(rs, "VIN_ID");

                    returndtos.Add(dto);
                }
            }

            catch (Exception ex)
            {
                // Unlike the other methods in this class, this log line records no argument
                // values, only the exception.
                logger.fatal("Exception in RegistrantDaoSql.getActiveRegVehDTObyPlateno():" + ex);
                throw new Exception("Exception in RegistrantDaoSql.getActiveRegVehDTObyPlateno():" + ex.Message, ex);
            }

            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }

            // The list holds one DTO per matching row and is empty when nothing matches.
            return returndtos;
        }

        /// <summary>
        /// To fetch Prorate->SaveRegistration previous registered Plate not sticker while adding SUD in middle of reg.
        /// </summary>
        /// <returns></returns>
        public List<RegistrantDto> getPreviousAllRegistrantDtos(int accountNbr, short fleetNumber, short flExpCcYy, short flExpMm, short supNbr)
        {
            List<RegistrantDto> regDtos = new List<RegistrantDto>();
            logger.debug("Entering RegistrantDaoSql.getPreviousAllRegistrantDtos()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            //fatal data logging
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNo", accountNbr);
            paras.Add("fleetNo", fleetNumber);
            paras.Add("fleetExpYear", flExpCcYy);
            paras.Add("fleetExpMm", flExpMm);
            paras.Add("suppNo", supNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_PREVIOUS_REG_WITH_PLATE takes the five fleet and supplement keys and nothing
                // else.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_PREVIOUS_REG_WITH_PLATE);
                // Parameters are bound by fixed index, and the names must match those used in
                // SQL_PREVIOUS_REG_WITH_PLATE.
                IDbDataParameter[] idbParams = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(idbParams[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(idbParams[1], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(idbParams[2], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(idbParams[3], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(idbParams[4], "SUP_NBR", supNbr);
                _daoImpl.AddRange(cmd, idbParams);
                rs = cmd.ExecuteReader();
                // All matching rows are kept in reader order; an empty list means no match was
                // found.
                while (rs.Read())
                {
                    RegistrantDto regInfo = rsToDto(rs);
                    regDtos.Add(regInfo);
                }
            }
            catch (Exception ex)
            {
                // The serialized arguments in the log let a failed call be traced back to the
                // fleet and supplement it was made for.
                logger.fatal("Exception in  RegistrantDaoSql.getPreviousAllRegistrantDtos() -Data[" + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + ex);
                throw new Exception("Exception @ RegistrantDaoSql.getPreviousAllRegistrantDtos() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getPreviousAllRegistrantDtos()");
            return regDtos;
        }

        /// <summary>
        /// This method is used to reinstate a vehicle from previous year.
        /// 1. if vin, plate and unit no is valid use that.
        /// OSMOSIS - 3490
        /// </summary>
        /// <returns>RegistrantDto</returns>
        public RegistrantDto GetRegDetailsForVehicleReinstatementForPreviousYear(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, String vin, String plateNo, String unitNo, short supplementNbr)
        {
            logger.debug("Entering RegistrantDaoSql.GetRegDetailsForVehicleReinstatementForPreviousYear()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            RegistrantDto regInfo = null;

            //fatal data logging
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNo", accountNo);
            paras.Add("fleetNo", fleetNo);
            paras.Add("fleetExpYear", fleetExpCcYy);
            paras.Add("fleetExpMm", fleetExpMm);
            paras.Add("vin", vin);
            paras.Add("plateNo", plateNo);
            paras.Add("unitNo", unitNo);
            paras.Add("supplementNbr", supplementNbr);

            try
            {
                //OSMOSIS - 3490
                String sql = String.Empty;
                int count = 0;
                // The base query is extended with one AND clause per filter that is set; a value
                // of -1 in any numeric argument means that filter is skipped, and count tracks how
                // many parameters will be bound.
                sql = GET_REG_DETAILS_FOR_VEHICLE_REINSTATEMENT;

                if (accountNo != -1)
                {
                    sql = sql + @" AND RF.ACCOUNT_NBR = @ACCOUNT_NBR";
                    count++;
                }

                if (fleetNo != -1)
                {
                    sql = sql + @" AND RF.FL_NBR = @FL_NBR";
                    count++;
                }

                if (fleetExpCcYy != -1)
                {
                    sql = sql + @" AND RF.FL_EXP_CCYY = @FL_EXP_CCYY";
                    count++;
                }

                if (fleetExpMm != -1)
                {
                    sql = sql + @" AND RF.FL_EXP_MM = @FL_EXP_MM";
                    count++;
                }

                // The supplement number only raises count and appends no clause, yet it is still
                // bound as SUP_NBR below, which keeps count equal to the number of values bound.
                if (supplementNbr != -1)
                {
                    count++;
                }

                // Only one identifier is used, in the order VIN, then plate, then unit number; a
                // later one is ignored whenever an earlier one is non-empty. The VIN is matched
                // through a subquery on MCS_IR_VEH in the SCHEMA_TRANS schema.
                if (!StringUtil.equalsIgnoreCase(vin, String.Empty))
                {
                    sql = sql + @" AND VS.VEH_ID IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE  VIN_ID = @VIN_ID) ";
                    count++;
                }
                else if (!StringUtil.equalsIgnoreCase(plateNo, String.Empty))
                {
                    sql = sql + @" AND R.PLATE_NBR= @PLATE_NBR ";
                    count++;
                }
                else if (!StringUtil.equalsIgnoreCase(unitNo, String.Empty))
                {
                    sql = sql + @" AND R.UNIT_NBR = @UNIT_NBR ";
                    count++;
                }
                // Rows come newest last update first, so the single row read below is the most
                // recently updated match.
                sql = sql + " Order by VS.LAST_UPD_TS desc ";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // For example, with fleetNo and supplementNbr both -1, the other three numbers set
                // and only plateNo non-empty, count is 4 and the bound parameters are ACCOUNT_NBR,
                // FL_EXP_CCYY, FL_EXP_MM and PLATE_NBR, in that order.
                IDbDataParameter[] idbParams = _daoImpl.CreateIDbDataParameter(cmd, count);
                int tempParamCount = 0;

                // These tests must mirror the ones that built the SQL exactly; otherwise
                // tempParamCount and count drift apart, and a slot is either left empty or indexed
                // past the end of the array.
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount], "ACCOUNT_NBR", accountNo);
                    tempParamCount++;
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount], "FL_NBR", fleetNo);
                    tempParamCount++;
                }

                if (fleetExpCcYy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount], "FL_EXP_CCYY", fleetExpCcYy);
                    tempParamCount++;
                }

                if (fleetExpMm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount], "FL_EXP_MM", fleetExpMm);
                    tempParamCount++;
                }

                if (supplementNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount], "SUP_NBR", supplementNbr);
                    tempParamCount++;
                }

                // Values are trimmed only here, after the emptiness checks above were made on the
                // untrimmed strings.
                if (!StringUtil.equalsIgnoreCase(vin, String.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount], "VIN_ID", vin.Trim());
                    tempParamCount++;
                }
                else if (!StringUtil.equalsIgnoreCase(plateNo, String.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount], "PLATE_NBR", plateNo.Trim());
                    tempParamCount++;
                }
                else if (!StringUtil.equalsIgnoreCase(unitNo, String.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount], "UNIT_NBR", unitNo.Trim());
                    tempParamCount++;
                }

                _daoImpl.AddRange(cmd, idbParams);

                rs = cmd.ExecuteReader();
                // Only the first row is mapped; if nothing matches, regInfo stays null and the
                // method returns null.
                if (rs.Read())
                {
                    regInfo = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  RegistrantDaoSql.GetRegDetailsForVehicleReinstatementForPreviousYear() -Data[" + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + ex);
                throw new Exception("Exception @ RegistrantDaoSql.GetRegDetailsForVehicleReinstatementForPreviousYear() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.GetRegDetailsForVehicleReinstatementForPreviousYear()");

            return regInfo;
        }

        /// <summary>
        /// This method is used by Vehicle Reinstatement to save reinstated vehicle into current fleet
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcYy"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="Searchparameters"></param>
        /// <param name="Searchflags"></param>
        /// <returns></returns>
        public RegistrantDto GetRegDetailsForVehicleReinstatement(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, 
                                                                        List<String> Searchparameters, String Searchflags)
        {
            logger.debug("Entering RegistrantDaoSql.GetRegDetailsForVehicleReinstatement()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            RegistrantDto regInfo = null;

            //fatal data logging
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNo", accountNo);
            paras.Add("fleetNo", fleetNo);
            paras.Add("fleetExpYear", fleetExpCcYy);
            paras.Add("fleetExpMm", fleetExpMm);
            paras.Add("nbr", Searchparameters);
            paras.Add("flag", Searchflags);

            try
            {
                //OSMOSIS - 4174
                var sql = String.Empty;
                // Searchflags is trimmed and read one character per filter, and character i pairs
                // with Searchparameters[i]. The list must have at least as many entries as the
                // trimmed flags, or the indexer throws and the error is logged and wrapped; a null
                // Searchflags also throws here.
                var charArr = Searchflags.Trim().ToCharArray();
                // The count is four fixed fleet parameters plus one slot per flag character. For
                // example, flags "VT" with parameters [a, b] gives a count of 6, with a VIN_ID
                // clause bound to a and a PLATE_NBR clause bound to b.
                var count = 4 + charArr.Length;
                string unitNbr = string.Empty, vehicleId = string.Empty, plateNo = string.Empty;
                sql = GET_REG_DETAILS_FOR_VEHICL_EREINSTATEMENT;
                for (int i = 0; i < charArr.Length; i++)
                {
                    // 'U' filters by unit number, 'V' by VIN through a subquery on MCS_IR_VEH, and
                    // 'T' by plate number. If a letter repeats, its clause is appended again and
                    // the variable keeps the later value.
                    if (charArr[i] == 'U')
                    {
                        sql += " AND R.UNIT_NBR = @UNIT_NBR ";
                        unitNbr = Searchparameters[i];

                    }
                    else if (charArr[i] == 'V')
                    {
                        sql = sql + " AND VS.VEH_ID IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE  VIN_ID = @VIN_ID) ";
                        vehicleId = Searchparameters[i];
                    }
                    else if (charArr[i] == 'T')
                    {
                        sql += " AND R.PLATE_NBR= @PLATE_NBR ";
                        plateNo = Searchparameters[i];
                    }
                }
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] idbParams = _daoImpl.CreateIDbDataParameter(cmd, count);
                // The first four slots always hold the fleet key, so unlike the previous-year
                // lookup this query cannot leave any of them out.
                _daoImpl.PopulateIDbDataParameter(idbParams[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(idbParams[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(idbParams[2], "FL_EXP_CCYY", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(idbParams[3], "FL_EXP_MM", fleetExpMm);
                int tempParamCount = 4;
                // This loop walks the flags in the same order as the SQL loop, so each bound value
                // lines up with its clause; for a repeated letter, the same final value is bound
                // once per occurrence.
                foreach (var searchflag in charArr)
                {
                    if (searchflag == 'U')
                        _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "UNIT_NBR", unitNbr.Trim());
                    else if (searchflag == 'V')
                        _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "VIN_ID", vehicleId.Trim());
                    else if (searchflag == 'T')
                        _daoImpl.PopulateIDbDataParameter(idbParams[tempParamCount++], "PLATE_NBR", plateNo.Trim());
                }
                _daoImpl.AddRange(cmd, idbParams);
                rs = cmd.ExecuteReader();
                // Only the first row is used, and this method appends no ORDER BY, so when several
                // rows match, which one is read first depends on the base query.
                if (rs.Read())
                {
                    regInfo = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  RegistrantDaoSql.GetRegDetailsForVehicleReinstatement() -Data[" + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + ex);
                throw new Exception("Exception @ RegistrantDaoSql.GetRegDetailsForVehicleReinstatement() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.GetRegDetailsForVehicleReinstatement()");

            return regInfo;
        }

        //OSMOSIS - 3675 - Issue while Printing plates 
        /// <summary>
        /// Get Sticker Number based on plate no. from the plate header.
        /// </summary>
        public List<RegistrantDto> getStickerNoBasedOnPlate(int accountNbr, short fleetNumber, short flExpCcYy, short flExpMm, short supNbr, String PlateNbr)
        {
            List<RegistrantDto> regDtos = new List<RegistrantDto>();
            logger.debug("Entering RegistrantDaoSql.getStickerNoBasedOnPlate()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            //fatal data logging
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNo", accountNbr);
            paras.Add("fleetNo", fleetNumber);
            paras.Add("fleetExpYear", flExpCcYy);
            paras.Add("fleetExpMm", flExpMm);
            paras.Add("suppNo", supNbr);
            paras.Add("plateNo", PlateNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_LATEST_STKR_FOR_PLATE);
                // PLATE_NBR sits in slot 3, before SUP_NBR, and is trimmed; a null PlateNbr throws
                // inside the try and is logged and wrapped.
                IDbDataParameter[] idbParams = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(idbParams[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(idbParams[1], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(idbParams[2], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(idbParams[3], "PLATE_NBR", PlateNbr.Trim());
                _daoImpl.PopulateIDbDataParameter(idbParams[4], "SUP_NBR", supNbr);
                _daoImpl.AddRange(cmd, idbParams);
                rs = cmd.ExecuteReader();
                // All matching rows are returned, each mapped by rsToDto; when nothing matches,
                // the list comes back empty.
                while (rs.Read())
                {
                    RegistrantDto regInfo = rsToDto(rs);
                    regDtos.Add(regInfo);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  RegistrantDaoSql.getStickerNoBasedOnPlate() -Data[" + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + ex);
                throw new Exception("Exception @ RegistrantDaoSql.getStickerNoBasedOnPlate() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getStickerNoBasedOnPlate()");
            return regDtos;
        }
    }
}
