/*
 * Queries the supplement and vehicle records of one fleet, keyed by account, fleet number and
 * expiration year and month, and turns the results into dtos, booleans, a status code or a
 * supplement number. Each method follows the same steps: it stores its inputs in a dictionary that
 * only the catch block reads, opens a connection through _daoImpl, builds a command from a
 * class-level SQL constant, binds named parameters in a fixed order, reads the first row or every
 * row, and closes everything in finally. Each call opens and closes its own connection, so no
 * connection or reader is shared between calls. Any failure is logged as fatal with the serialized
 * inputs and rethrown as a plain Exception that wraps the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
	public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
	{

		/// <summary>
		/// Used in Supplement screen Fetch button
		/// </summary>
		/// <param name="accNo"> Account Number </param>
		/// <param name="fltNo"> Fleet Number</param>
		/// <param name="flExpCcYy"> Fleet Expiration Year </param>
		/// <param name="suppNo"> Supplement Number </param>
		/// <returns> VehicleSupplementDto[] vehicle supplement Array </returns>
		public  VehicleSupplementDto[] fetchForCredencialAssignment(int accNo,  short fltNo,  short flExpCcYy, short fltExpMm, short suppNo)
		{
			logger.debug("Entering  VehicleSupplementDaoReal.fetchForCredencialAssignment()");
			
			// Collects one dto per result row in an untyped ArrayList, which is converted to a
			// typed array just before returning.
			ArrayList altSuppVehicles = new ArrayList();
			IDbConnection conn = null;			
			IDbCommand cmd = null;
			IDataReader reader = null;
			// The dictionary is read only by the catch block, which serializes it into the fatal
			// log entry so the failing inputs can be seen.
			Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
			paraMap.Add("accNo",accNo);
			paraMap.Add("fltNo", fltNo);
			paraMap.Add("flExpCcYy",flExpCcYy);
			paraMap.Add("fltExpMm",fltExpMm);
			paraMap.Add("suppNo",suppNo);


			try
			{
                // The connection comes from _daoImpl on each call and is closed in finally,
                // whether the read succeeds or throws.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_FOR_CREDENCIAL_ASSIGNMENT);
                // Four parameters are created and bound in order: account, fleet number,
                // expiration year and supplement number. The j counter walks the array, so each
                // Populate call fills the next slot.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 4);
				int j = 0;

                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN", accNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(cmd, paras);

                // ExecuteReader runs the query. rsToDto reads the columns of the current row, so
                // it is called only after Read has returned true.
                reader = cmd.ExecuteReader();

				// Every row becomes one dto. When there are no rows, the list stays empty and the
				// method returns a zero-length array rather than null.
				while (reader.Read())
				{
					VehicleSupplementDto dto = rsToDto(reader);
					altSuppVehicles.Add(dto);
				}
				
			}
			catch (Exception exp)
			{
				// Logs the inputs together with the exception, then throws a new Exception that
				// keeps the original as its inner exception, so its stack trace is preserved.
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchForCredencialAssignment() -Data["
					+ SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + exp);
				
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchForCredencialAssignment() @ " 
					+ exp.Message, exp);
			}
			finally
			{
				// Each object is checked for null because the failure may happen before it is
				// assigned. For example, if getDatabaseConnection throws, cmd and reader are still
				// null here.
				if (conn != null)
					conn.Close();
				if (reader != null)
					reader.Close();
				if (cmd != null)
					cmd.Dispose();
			}
			logger.debug("Exiting  VehicleSupplementDaoReal.fetchForCredencialAssignment()");
			// The cast is needed because ArrayList.ToArray(Type) returns a plain Array whose
			// element type is VehicleSupplementDto.
			return (VehicleSupplementDto[])(altSuppVehicles.ToArray(typeof(VehicleSupplementDto)));
		}

		/// <summary>
        /// Checks whether the vehicle was found on an earlier supplement and, if so, returns its vehicle supplement dto
		/// </summary>		

        public VehicleSupplementDto prevVehSupDtoForWtGrpNo(int accountNo,
            short fleetNo,
            short fleetExpYear,
            short fleetExpMonth,
            short supNbr,
          	int vehid, int seqNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNo()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
		    // Stays null unless the query returns a row, so a null return tells the caller that no
		    // earlier record matched.
		    VehicleSupplementDto voAddVSuppDto = null;
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("accountNo", accountNo);
            paraMap.Add("fleetNo", fleetNo);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("supNbr", supNbr);
			paraMap.Add("vehid",vehid);
			paraMap.Add("seqNo",seqNo);
		
			try
			{
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_DTO_FOR_WTGRPNO);

                // Eleven parameters in two groups. The _1 group carries account, fleet, expiration
                // year, month and vehicle id. The _2 group repeats those values and adds the
                // supplement number, which appears only there. seqNo goes only into the log
                // dictionary.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 11);
				int j = 0;
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_1", accountNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_1", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_1", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "VEH_ID_IN_1", vehid);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_2", accountNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_2", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_2", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_2", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "VEH_ID_IN_2", vehid);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "SUP_NBR_IN_2", supNbr);
				_daoImpl.AddRange(cmd, paras);

				reader = cmd.ExecuteReader();
				// Only the first row the query returns is mapped, and any further rows are
				// ignored.
				if (reader.Read())
				{
                    voAddVSuppDto = rsToDto(reader);
				}
			}
			catch (Exception exp)
			{
                logger.fatal("Exception in  VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNo() -Data["
					+ SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + exp);
				
                throw new Exception("Exception @ VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNo() @ "
					+ exp.Message, exp);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (reader != null)
					reader.Close();
				if (cmd != null)
					cmd.Dispose();
			}
            logger.debug("Exiting VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNo()");
            return voAddVSuppDto;
		}

        /// <summary>
        /// Same lookup as prevVehSupDtoForWtGrpNo, but it uses the renewal query and takes no
        /// supplement number. It returns the first row as a dto, or null when nothing matches, and
        /// seqNo is only logged.
        /// </summary>
        public VehicleSupplementDto prevVehSupDtoForWtGrpNoRenewal(int accountNo,
            short fleetNo,
            short fleetExpYear,
            short fleetExpMonth,
          	int vehid, int seqNo)
        {
            logger.debug("Entering VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNoRenewal()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            VehicleSupplementDto voAddVSuppDto = null;
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("accountNo", accountNo);
            paraMap.Add("fleetNo", fleetNo);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("vehid", vehid);
            paraMap.Add("seqNo", seqNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_DTO_FOR_WTGRPNO_RENEWAL);

                // The count must match the ten Populate calls below. With a smaller count,
                // paras[j++] would run past the end of the array and throw
                // IndexOutOfRangeException, which the catch would then wrap.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 10);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_1", accountNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_1", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_1", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "VEH_ID_IN_1", vehid);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_2", accountNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_2", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_2", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_2", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "VEH_ID_IN_2", vehid);
                _daoImpl.AddRange(cmd, paras);

                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    voAddVSuppDto = rsToDto(reader);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNoRenewal() -Data["
                    + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + exp);

                throw new Exception("Exception @ VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNoRenewal() @ "
                    + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNoRenewal()");
            return voAddVSuppDto;
        }

        /// <summary>
        /// Works out a renewal status code in two steps. First it reads the state indicator of the
        /// supplement found with type RWC. Only when that state is O does it run a second query to
        /// see whether the vehicle is already on it.
        /// </summary>
        public int fetchDualRenewalStatusForAddVehicle(int accountNbr, int fltNbr, int fltExpCcyy, int vehId)
        {
            logger.debug("inside VehicleDaoDb2sp.fetchDualRenewalStatusForAddVehicle()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            // An empty indicator matches none of the branches below. So when the first query
            // returns no row, the result stays at its default, RENEWAL_NOT_STARTED.
            String suppStateInd = "";
            int result = RENEWAL_NOT_STARTED;

            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fltNbr", fltNbr);
            paraMap.Add("fltExpCcyy", fltExpCcyy);
            paraMap.Add("vehId", vehId);

            try
            {
				SupplementDto dto = null;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, DUALRENEWAL);

                // Five parameters. The supplement type is always the fixed value "RWC" and is not
                // taken from the caller.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN", fltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "SUP_TYPE_IND_IN", "RWC");
                _daoImpl.PopulateIDbDataParameter(paras[j++], "VEH_ID_IN", vehId);
                _daoImpl.AddRange(cmd, paras);

                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                   	// The row is mapped by supplementDao.rsToDto into a SupplementDto, and only
                   	// its state indicator is used afterwards.
                   	dto = supplementDao.rsToDto(reader);
					suppStateInd = dto.getSuppStateInd();
                }

                // P or I, compared ignoring case, gives RENEWAL_PAID_OR_INVOICE. O leads to the
                // second query. Any other value, or no row at all, leaves the default.
                if (StringUtil.equalsIgnoreCaseOr(suppStateInd, "P", "I"))
                {
                    result = RENEWAL_PAID_OR_INVOICE;
                }
                else if (StringUtil.equalsIgnoreCase(suppStateInd, "O"))
                {
                    // Resets the parameter index and releases the first reader, command and
                    // connection before opening new ones, so the second query runs on a fresh
                    // connection. The finally block then closes only these second objects, because
                    // the variables are reassigned.
                    j = 0;
                    if (reader != null)
                        reader.Close();
                    if (cmd != null)
                        cmd.Dispose();

                    if (conn != null)
                        conn.Close();
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SEARCH_VEHICLE_IN_RENEWAL);

                    // Four parameters for the vehicle search: account, fleet, expiration year and
                    // vehicle id, with no supplement type.
                    paras = _daoImpl.CreateIDbDataParameter(cmd, 4);
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN", fltNbr);
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN", fltExpCcyy);
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "VEH_ID_IN", vehId);
                    _daoImpl.AddRange(cmd, paras);

                    reader = cmd.ExecuteReader();

                    // Only whether a row exists matters: any row gives RENEWAL_OPEN_VEH_FOUND and
                    // none gives RENEWAL_OPEN_VEH_NOT_FOUND. Example: state "o" plus one matching
                    // vehicle row returns RENEWAL_OPEN_VEH_FOUND.
                    if (reader.Read())
                    {
                        result = RENEWAL_OPEN_VEH_FOUND;
                    }
                    else
                    {
                        result = RENEWAL_OPEN_VEH_NOT_FOUND;
                    }
                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchDualRenewalStatusForAddVehicle() -Data["
                    + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + exp);

                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchDualRenewalStatusForAddVehicle() @ "
                    + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchDualRenewalStatusForAddVehicle()");
            return result;
        }

        /// <summary>
        /// Returns true when the count query reports a CNT above zero for this fleet key and
        /// supplement number. It returns false when the count is zero or no row comes back.
        /// </summary>
        public bool isAnyVehicleFoundInPreviousOpenSupp(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleSupplementDaoSql.isAnyVehicleFoundInPreviousOpenSupp()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            bool result = false;
          
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fleetNumber", fleetNumber);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("suppNo", suppNo);


            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_VEHICLE_OF_CURRENT_TO_PREVIOUS);
                // Fourteen parameters in three groups. The _1 and _3 groups carry account, fleet,
                // year, month and supplement number. The _2 group carries the same fleet key
                // without the supplement number.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 14);
                int j = 0;

                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_1", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_1", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_1", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "SUP_NBR_IN_1", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_2", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_2", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_2", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_2", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_3", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_3", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_3", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_3", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "SUP_NBR_IN_3", suppNo);
                _daoImpl.AddRange(cmd, paras);

                reader = cmd.ExecuteReader();

                // The result is read as a single row, and getIntValue takes the CNT column from it
                // by name.
                if (reader.Read())
                {
                    int cnt = _daoImpl.getIntValue(reader, "CNT");
                    result = (cnt > 0) ? true : false;
                }


            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.isAnyVehicleFoundInPreviousOpenSupp() -Data["
                    + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + exp);

                throw new Exception("Exception @ VehicleSupplementDaoSql.isAnyVehicleFoundInPreviousOpenSupp() @ "
                    + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDao.isAnyVehicleFoundInPreviousOpenSupp()");
            return result;
        }
        
        /// <summary>
        /// Same shape as the check above, but narrowed to one vehicle id. It returns true when CNT
        /// is above zero.
        /// </summary>
        public bool isVehicleFoundInPreviousOpenSupp(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo , int vehId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.isVehicleFoundInPreviousOpenSupp()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            bool result = false;
          
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fleetNumber", fleetNumber);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("suppNo", suppNo);
            paraMap.Add("vehId", vehId);


            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_VEHICLE_COUNT);
                // Ten parameters. The _1 group binds the fleet key with the vehicle id, and the _2
                // group binds the fleet key with the supplement number.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 10);
                int j = 0;

                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_1", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_1", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_1", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "VEH_ID_IN_1", vehId);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_2", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_2", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_2", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_2", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "SUP_NBR_IN_2", suppNo);
                _daoImpl.AddRange(cmd, paras);

                reader = cmd.ExecuteReader();

                // A CNT of 0, or an empty result, leaves result false. A CNT of 3 makes it true.
                if (reader.Read())
                {
                    int cnt = _daoImpl.getIntValue(reader, "CNT");
                    result = (cnt > 0) ? true : false;
                }


            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.isVehicleFoundInPreviousOpenSupp() -Data["
                    + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + exp);

                throw new Exception("Exception @ VehicleSupplementDaoSql.isVehicleFoundInPreviousOpenSupp() @ "
                    + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDao.isVehicleFoundInPreviousOpenSupp()");
            return result;
        }

        /// <summary>
        /// Same pattern as isVehicleFoundInPreviousOpenSupp, with a weight group number in place of
        /// the vehicle id.
        /// </summary>
        public bool isWeightGroupFoundInPreviousOpenSupp(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int weightGroupNbr)
        {
            logger.debug("Entering VehicleSupplementDaoSql.isWeightGroupFoundInPreviousOpenSupp()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            ArrayList liveTimes = new ArrayList();
            bool result = false;
           
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fleetNumber", fleetNumber);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("suppNo", suppNo);
            paraMap.Add("weightGroupNbr", weightGroupNbr);


            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_WEIGHT_COUNT);
                // The _1 group binds the weight group number and the _2 group binds the supplement
                // number, each alongside the full fleet key.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 10);
                int j = 0;

                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_1", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_1", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_1", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "WGT_GROUP_NBR_IN_1", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN_2", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN_2", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN_2", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN_2", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "SUP_NBR_IN_2", suppNo);
                _daoImpl.AddRange(cmd, paras);

                reader = cmd.ExecuteReader();

                // Only the first row is read. A count above zero sets true, and anything else
                // keeps false.
                if (reader.Read())
                {
                    int cnt = _daoImpl.getIntValue(reader, "CNT");
                    result = (cnt > 0) ? true : false;
                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.isWeightGroupFoundInPreviousOpenSupp() -Data["
                    + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + exp);

                throw new Exception("Exception @ VehicleSupplementDaoSql.isWeightGroupFoundInPreviousOpenSupp() @ "
                    + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDao.isWeightGroupFoundInPreviousOpenSupp()");
            return result;
        }

        /// <summary>
        /// Reads the TFR_FROM_SUP_NBR column for the current fleet and supplement, where the
        /// TFR_FROM parameters hold the old fleet number, year and month.
        /// </summary>
        public short fetchOldFleetSuppmentNbr(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, short oldFleetNumber, short oldFleetExpYear, short oldFleetExpMonth)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchOldFleetSuppmentNbr()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            ArrayList liveTimes = new ArrayList();
            // -1 is returned when the query yields no row, so a caller that receives -1 has no
            // matching supplement number.
            short suppNbr = -1;
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fleetNumber", fleetNumber);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("suppNo", suppNo);
            paraMap.Add("oldFleetNumber", oldFleetNumber);
            paraMap.Add("oldFleetExpYear", oldFleetExpYear);
            paraMap.Add("oldFleetExpMonth", oldFleetExpMonth);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_SUPPLEMENT_COUNT);
                // Eight parameters, each bound once: the current fleet key and supplement number,
                // followed by the old fleet number, year and month.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 8);
                int j = 0;

                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "TFR_FROM_FL_NBR_IN", oldFleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "TFR_FROM_FL_CCYY_IN", oldFleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "TFR_FROM_FL_MM_IN", oldFleetExpMonth);
                _daoImpl.AddRange(cmd, paras);

                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    // getShortValue reads the column by name from the first row only. Any later
                    // rows do not change the result.
                    suppNbr = _daoImpl.getShortValue(reader, "TFR_FROM_SUP_NBR");
                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchOldFleetSuppmentNbr() -Data["
                    + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + exp);

                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchOldFleetSuppmentNbr() @ "
                    + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDao.fetchOldFleetSuppmentNbr()");
            return suppNbr;
        }

	}
}
