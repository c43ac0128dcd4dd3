/*
 * Reads, inserts and deletes vehicle special fee rows, and fetches per-jurisdiction fee and credit
 * totals. Each method opens its own connection from _daoImpl, binds its inputs as named
 * parameters, runs one of the class's SQL constants and closes everything in finally. The two list
 * fetches share rsToMcsIrVehSpecialFeesDto to turn each reader row into a McsIrVehSpecialFeesDto,
 * while the totals fetch reads only two decimal columns from the first row. No state is kept
 * between calls apart from the inherited _daoImpl and logger, so the methods can be called in any
 * order. Errors are logged with the input values and rethrown wrapped, with the original kept as
 * the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using System.Data.SqlClient;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleFeeDaoSql : BasicDao, VehicleFeeDao
    {
        // /////////////////////////////////////////////////////////////////////////////////////
        //                                        SQL SECTION
        // /////////////////////////////////////////////////////////////////////////////////////





        /// <summary>
        /// for reprint transmittal
        /// populate the vehicle special fee dtos of the version in the fleet file,
        /// corresponding to the fleet in the argument
        /// ordered by time stamp
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns>McsIrVehSpecialFeesDto</returns>
        /// <exception cref="DaoException">if an error occurs populating the dto array</exception>
        public List<McsIrVehSpecialFeesDto> getVehicleSpecialFeeForTransmittal(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, int vehId, string jur)
        {
            logger.debug("Entering VehicleFeeDaoSql.getVehicleSpecialFeeForTransmittal()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            // Starts empty and is returned as is when no row matches, so callers get an empty
            // list, never null.
            List<McsIrVehSpecialFeesDto> vehSpecialFeeDtoList = new List<McsIrVehSpecialFeesDto>(); 
            // Copies of the inputs, used only to serialize into the fatal log message if the query
            // fails; these keys are not the SQL parameter names.
            Dictionary<string, object> paraDet = new Dictionary<string, object>();
            paraDet.Add("accountNbr", accountNbr);
            paraDet.Add("fltNbr", fltNbr);
            paraDet.Add("fltExpMm", fltExpMm);
            paraDet.Add("fltExpCcYy", fltExpCcYy);
            paraDet.Add("supNbr", supNbr);
            paraDet.Add("vehId", vehId);
            paraDet.Add("jur", jur);

            try
            {
                // A fresh connection is opened on every call; no connection is kept between calls
                // in this class.
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_SPECIAL_FEE_FOR_TRANSMITTAL);
                // Seven slots, one per value bound below; the count has to match the indices 0 to
                // 6 used by the PopulateIDbDataParameter calls.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 7);
                // Values are bound under the _IN names, which the SQL text has to use as its
                // placeholders; here the month is bound before the year.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "JUR_IN", jur);
                _daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();

                // Each row is mapped into its own dto in reader order, so the list keeps whatever
                // order the query returns.
                while (dr.Read())
                {
                    McsIrVehSpecialFeesDto vehFeeDto = rsToMcsIrVehSpecialFeesDto(dr);
                    vehSpecialFeeDtoList.Add(vehFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.getVehicleSpecialFeeForTransmittal() - Data[" + SerializationUtil.GiveStringOfParas(paraDet) + "] Exception @ " + e?.ToString());
                throw new DaoException("Exception in VehicleFeeDaoSql.getVehicleSpecialFeeForTransmittal(): " + e.Message, e);
            }
            finally
            {   
                // Runs on success and on failure; each close is guarded because an early exception
                // leaves later objects unassigned, e.g. a failed connection leaves dr and command
                // null.
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
            }

            logger.debug("Exiting VehicleFeeDaoSql.getVehicleSpecialFeeForTransmittal()");
            // Reached only when no exception occurred.
            return vehSpecialFeeDtoList;
        }

        /// <summary>
        /// For submit processing delete refreshesh  method
        /// Delete special fee details for all vehicles based on the argument
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <exception cref="DaoException">If there are any sql / db exceptions</exception>
        public void deleteAllVehicleSpecialFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            // Deletes with one statement the special fee rows matched by the five fleet-version
            // keys; no vehicle or jurisdiction value is bound, and matching zero rows raises no
            // error.
            logger.debug("Entering at VehicleFeeDaoSql.deleteAllVehicleSpecialFee()");
            IDbConnection connection = null;
            IDbCommand command = null;
            Dictionary<string, object> paraDet = new Dictionary<string, object>();
            paraDet.Add("accountNumber", accountNumber);
            paraDet.Add("fleetNumber", fleetNumber);
            paraDet.Add("fleetExpMonth", fleetExpMonth);
            paraDet.Add("fleetExpYear", fleetExpYear);
            paraDet.Add("suppNo", suppNo);

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, DELETE_ALL_VEH_SPECIAL_FEE_SQL);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(command, parameters);

                // The affected row count is discarded, so the caller cannot tell how many rows
                // were removed.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Unlike the fetch methods, this log line carries only the inputs; the exception
                // text reaches the caller through the DaoException message.
                logger.fatal("Exception in VehicleFeeDaoSql.deleteAllVehicleSpecialFee() - Data[" + SerializationUtil.GiveStringOfParas(paraDet) + "]");
                throw new DaoException("Exception in VehicleFeeDaoSql.deleteAllVehicleSpecialFee(): " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("Exiting from VehicleFeeDaoSql.deleteAllVehicleSpecialFee()");
        }

        /// <summary>
        /// Populate vehicle special fees
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="suppNbr"></param>
        /// <returns></returns>
        public McsIrVehSpecialFeesDto[] getVehSpecialFeesDtos(int accountNbr, short fltNbr
            , short fltExpCcYy, short fltExpMm, short suppNbr)
        {
            // Same read path as getVehicleSpecialFeeForTransmittal, but keyed only by the fleet
            // version with no vehicle or jurisdiction, and returned as an array built from the
            // list.
            logger.debug("Entering VehicleFeeDaoSql.getVehSpecialFeesDtos()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            List<McsIrVehSpecialFeesDto> vehSpecialFeeDtoList = new List<McsIrVehSpecialFeesDto>();
            Dictionary<string, object> paraDet = new Dictionary<string, object>();
            paraDet.Add("accountNbr", accountNbr);
            paraDet.Add("fltNbr", fltNbr);
            paraDet.Add("fltExpMm", fltExpMm);
            paraDet.Add("fltExpCcYy", fltExpCcYy);
            paraDet.Add("supNbr", suppNbr);

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_VEH_SPEC_FEES);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                // Slots are filled out of call order: the year goes into slot 2 and the month into
                // slot 3, so each of slots 0 to 4 is still set exactly once.
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNbr);
                _daoImpl.AddRange(command, parameters);

                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    McsIrVehSpecialFeesDto vehSpecialFeeDto = rsToMcsIrVehSpecialFeesDto(dr);
                    vehSpecialFeeDtoList.Add(vehSpecialFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.getVehSpecialFeesDtos() - Data[" + SerializationUtil.GiveStringOfParas(paraDet) + "] Exception @ " + e?.ToString());
                throw new DaoException("Exception @VehicleFeeDaoSql.getVehSpecialFeesDtos(): " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
            }

            logger.debug("Exiting VehicleFeeDaoSql.getVehSpecialFeesDtos()");
            // ToArray builds a new array, which is empty when no row matched.
            return vehSpecialFeeDtoList.ToArray();
        }

        /// <summary>
        /// Insert McsIrVehSpecialFeesDto
        /// </summary>
        /// <param name="mcsIrCorVehSpecialFeesDto"></param>
        public void insertMcsIrVehSpecialFeesDto(McsIrVehSpecialFeesDto mcsIrCorVehSpecialFeesDto)
        {
            // Inserts one row with all twelve columns taken from the dto, including LAST_UPD_TS
            // and LAST_UPD_USERID, which are written exactly as the dto holds them and are not set
            // here.
            logger.debug("Entering McsIrCorVehSpecialFeesDaoSql.insertMcsIrVehSpecialFeesDto()");

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_IR_COR_VEH_SPECIAL_FEES);
                // Twelve slots; i advances after each bind, so slots 0 to 11 follow the column
                // order below, and adding or removing a column means changing this count as well.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 12);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsIrCorVehSpecialFeesDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREDIT_M", mcsIrCorVehSpecialFeesDto.CreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FEE_TYPE", mcsIrCorVehSpecialFeesDto.FeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsIrCorVehSpecialFeesDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsIrCorVehSpecialFeesDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsIrCorVehSpecialFeesDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "IRP_FEE_M", mcsIrCorVehSpecialFeesDto.IrpFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "JUR", mcsIrCorVehSpecialFeesDto.Jur);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsIrCorVehSpecialFeesDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsIrCorVehSpecialFeesDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsIrCorVehSpecialFeesDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", mcsIrCorVehSpecialFeesDto.VehId);
                _daoImpl.AddRange(command, parameters);

                // A null dto throws at the first property read inside try and so goes to the catch
                // below.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCorVehSpecialFeesDaoSql.insertMcsIrVehSpecialFeesDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrCorVehSpecialFeesDto) + "]:" + e.Message);
                // Rethrown as a plain Exception, not DaoException, with the original kept as the
                // inner exception, so handlers that catch only DaoException will not see it.
                throw new Exception("Exception in McsIrCorVehSpecialFeesDaoSql.insertMcsIrVehSpecialFeesDto():" + e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (command != null)
                    command.Dispose();
            }
            logger.debug("Exiting McsIrCorVehSpecialFeesDaoSql.insertMcsIrVehSpecialFeesDto()");
        }

        /// <summary>
        /// Maps the reader's current row into a new dto through the typed getters of _daoImpl,
        /// reading twelve columns by name, so the query's select list has to supply all of them.
        /// The caller must already have advanced the reader with Read. The method returns null only
        /// when the reader itself is null.
        /// </summary>
        private McsIrVehSpecialFeesDto rsToMcsIrVehSpecialFeesDto(IDataReader dr)
        {
            logger.debug("entering McsIrCorVehSpecialFeesDaoSql.rsToMcsIrVehSpecialFeesDto()");

            McsIrVehSpecialFeesDto mcsIrCorVehSpecialFeesDto = null;

            if (dr != null)
            {
                mcsIrCorVehSpecialFeesDto = new McsIrVehSpecialFeesDto();
                mcsIrCorVehSpecialFeesDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsIrCorVehSpecialFeesDto.CreditM = _daoImpl.getDecimalValue(dr, "CREDIT_M");
                mcsIrCorVehSpecialFeesDto.FeeType = _daoImpl.getStringValue(dr, "FEE_TYPE");
                mcsIrCorVehSpecialFeesDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsIrCorVehSpecialFeesDto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                mcsIrCorVehSpecialFeesDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                mcsIrCorVehSpecialFeesDto.IrpFeeM = _daoImpl.getDecimalValue(dr, "IRP_FEE_M");
                mcsIrCorVehSpecialFeesDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                mcsIrCorVehSpecialFeesDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrCorVehSpecialFeesDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrCorVehSpecialFeesDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsIrCorVehSpecialFeesDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
            }
            logger.debug("exiting McsIrCorVehSpecialFeesDaoSql.rsToMcsIrVehSpecialFeesDto()");
            return mcsIrCorVehSpecialFeesDto;
        }

        /// <summary>
        /// for reprint transmittal
        /// sum the vehicle special fees and credits of the version in the fleet file,
        /// corresponding to the fleet and jurisdiction in the argument
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns>VehicleFeeDto</returns>
        /// <exception cref="DaoException">if an error occurs populating the dto</exception>
        public VehicleFeeDto getVehicleFeeForTransmittalAllVeh(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string jur)
        {
            // Builds a VehicleFeeDto that holds only IrpFeeM and CreditM, read from the JURIS_FEE
            // and CREDIT_FEE columns, for one jurisdiction across every vehicle of the fleet
            // version.
            logger.debug("Entering VehicleFeeDaoSql.getVehicleFeeForTransmittalAllVeh()");

            // Stays null unless a row is read, so callers receive null for a fleet or jurisdiction
            // the query does not match.
            VehicleFeeDto lVehicleFeeDto = null;
            IDbConnection lConnection = null;
            IDbCommand lCommand = null;
            IDataReader lDataReader = null;

            Dictionary<string, object> paraDet = new Dictionary<string, object>();
            paraDet.Add("accountNbr", accountNbr);
            paraDet.Add("fltNbr", fltNbr);
            paraDet.Add("fltExpMm", fltExpMm);
            paraDet.Add("fltExpCcYy", fltExpCcYy);
            paraDet.Add("supNbr", supNbr);
            paraDet.Add("jur", jur);

            try
            {
                lConnection = _daoImpl.getDatabaseConnection();
                lCommand = _daoImpl.CreateIDbCommand(lConnection, SQL_FETCH_FEE_FOR_TRANSMITTAL_ALL_VEH);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(lCommand, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "JUR_IN", jur);

                // The six parameters are added one by one directly to lCommand.Parameters instead
                // of through _daoImpl.AddRange.
                for (int i = 0; i < parameters.Length; i++)
                {
                   lCommand.Parameters.Add(parameters[i]);
                }

                lDataReader = lCommand.ExecuteReader();

                // Only the first row is read and any further rows are ignored; e.g. if the query
                // returned two rows, the second pair of totals would be dropped.
                if (lDataReader.Read())
                {
                    lVehicleFeeDto = new VehicleFeeDto();
                    lVehicleFeeDto.IrpFeeM = _daoImpl.getDecimalValue(lDataReader, "JURIS_FEE");
                    lVehicleFeeDto.CreditM = _daoImpl.getDecimalValue(lDataReader, "CREDIT_FEE");
                }
            }
            catch (DbException dbe)
            {
                // Database errors are caught first so that the message labels them as DbException;
                // every other error falls to the general handler, and both end as DaoException.
                logger.fatal("Exception in VehicleFeeDaoSql getVehicleFeeForTransmittalAllVeh() -Data[" + SerializationUtil.GiveStringOfParas(paraDet) + "] Exception @ " + dbe?.ToString());
                throw new DaoException("DbException @ VehicleFeeDaoSql getVehicleFeeForTransmittalAllVeh() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql getVehicleFeeForTransmittalAllVeh() -Data[" + SerializationUtil.GiveStringOfParas(paraDet) + "] Exception @ " + e?.ToString());
                throw new DaoException("Exception @VehicleFeeDaoSql  getVehicleFeeForTransmittalAllVeh() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed first, then the reader, and the command is cancelled
                // before it is disposed.
                if (lConnection != null)
                    lConnection.Close();
                if (lDataReader != null)
                    lDataReader.Close();
                if (lCommand != null)
                {
                    lCommand.Cancel();
                    lCommand.Dispose();
                }
            }

            logger.debug("exiting VehicleFeeDaoSql getVehicleFeeForTransmittalAllVeh()");
            return lVehicleFeeDto;
        }
    }
}
