/*
 * Reads and writes rows of the MCS_IR_COR_VEH_SUP_FEE table. Each row is one fee type for one
 * vehicle on a supplement within a correction, keyed by COR_UID, account, fleet number, fleet
 * expiry year and month, supplement number, vehicle and fee type. Each public method opens its own
 * connection from the injected IDao, builds a parameterized command from one of the static SQL
 * strings, runs it, and closes the connection, reader and command in a finally block, so calls
 * share no state beyond the IDao and logger set in the constructor. Read methods turn rows into
 * CorrectionVehicleSuppFeeDto objects through rsToDto, except the fee-total query, which fills
 * only the type and amount. Every failure is logged with the call's inputs and rethrown as a plain
 * Exception wrapping the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Implements CorrectionVehicleSuppFeeDao on top of BasicDao, whose _daoImpl, logger,
    /// _isInitialized and SCHEMA_TRANS members this class uses without declaring them.
    /// </summary>
    public class CorrectionVehicleSuppFeeDaoSql : BasicDao, CorrectionVehicleSuppFeeDao
    {
        /// <summary>
        /// Inserts one full row. The fifteen column names, the fifteen @ names and the fifteen
        /// parameters built in insertCorrVehicleSupplementFee must stay in step, so adding a column
        /// means changing all three. SCHEMA_TRANS is read when the static fields are initialized,
        /// so the schema prefix is fixed for the life of the type.
        /// </summary>
        private static String SQL_INS_COR_VEH_SUPP_FEE_TBL = " INSERT INTO " +

   SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP_FEE 
                (COR_UID,
                 ACCOUNT_NBR,
                 FL_NBR,
                 FL_EXP_CCYY,
                 FL_EXP_MM,
                 SUP_NBR,
                 VEH_ID,
                 ADM_FEE_TYPE,
                 ADM_FEE_M,
                 LAST_UPD_TS,
                 LAST_UPD_USERID,
                 OFFICE_ID, ORI_FEE_M , WAIVE_F,WORKSTATION_ID)
           VALUES( @COR_UID,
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
				@OFFICE_ID ,  @ORI_FEE_M , @WAIVE_F, @WORKSTATION_ID)";

        /// <summary>
        /// Looks up a row by the full eight-part key for getCorrVehicleSupplementFee; because of
        /// SELECT *, rsToDto relies on every column it reads being present in the table.
        /// </summary>
        private static String SQL_FETCH_COR_VEH_SUP_FEE = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP_FEE     
                           WHERE           ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             FL_NBR = @FL_NBR                                     
                           AND             FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             FL_EXP_MM = @FL_EXP_MM                               
                           AND             SUP_NBR = @SUP_NBR
                           AND              VEH_ID = @VEH_ID
                           AND              ADM_FEE_TYPE = @ADM_FEE_TYPE
                           AND              COR_UID= @COR_UID";

        /// <summary>
        /// Returns the rows for one vehicle on one supplement, minus any whose fee type is waived
        /// at supplement level: the NOT EXISTS drops a vehicle row when MCS_IR_COR_SUP_FEE holds a
        /// row with the same account, fleet, expiry, supplement and fee type and WAIVE_F = 'Y'. The
        /// subquery does not compare COR_UID, so a waiver row under any correction id excludes the
        /// fee. Example: vehicle rows of types A and B, with a waived A row at supplement level,
        /// return only B. No fee-type filter is written here; getCorrVehicleSupplementFeeDtos
        /// appends one when it is given types.
        /// </summary>
        private static String SQL_FETCH_COR_VEH_SUP_FEE2 = "SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP_FEE a    
                           WHERE  not exists (select 1 from " + SCHEMA_TRANS + @".MCS_IR_COR_SUP_FEE where ACCOUNT_NBR=a.ACCOUNT_NBR
and FL_NBR=a.FL_NBR and FL_EXP_CCYY=a.FL_EXP_CCYY and FL_EXP_MM=a.FL_EXP_MM
and SUP_NBR=a.SUP_NBR and ADM_FEE_TYPE=a.ADM_FEE_TYPE and WAIVE_F='Y')
                           AND                 a.ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             a.FL_NBR = @FL_NBR                                     
                           AND             a.FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             a.FL_EXP_MM = @FL_EXP_MM                               
                           AND             a.SUP_NBR = @SUP_NBR
                           AND             a.VEH_ID = @VEH_ID
                           AND             a.COR_UID= @COR_UID";

        /// <summary>
        /// Deletes on the same eight columns as SQL_FETCH_COR_VEH_SUP_FEE, so it removes exactly
        /// the rows that lookup would return.
        /// </summary>
        private static String DELETE_VEH_SUPP_FEE = @"DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP_FEE     
                           WHERE           ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             FL_NBR = @FL_NBR                                     
                           AND             FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             FL_EXP_MM = @FL_EXP_MM                               
                           AND             SUP_NBR = @SUP_NBR
                           AND              VEH_ID = @VEH_ID
                           AND              ADM_FEE_TYPE = @ADM_FEE_TYPE
                           AND              COR_UID= @COR_UID";
        //Code for Late Penalty fees
        private static String FETCH_CORR_JURIS_FEE_FOR_VEH_SUP = " SELECT ADM_FEE_TYPE, SUM(ADM_FEE_M) as ADM_FEE_M" + @"
                    FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP_FEE VSF, " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP VS
                    WHERE
                    VSF.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                    AND VSF.FL_NBR = @FL_NBR_IN
                    AND VSF.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                    AND VSF.FL_EXP_MM = @FL_EXP_MM_IN
                    AND VSF.SUP_NBR = @SUP_NBR_IN
                    AND VSF.COR_UID = @COR_UID_IN
                    AND VSF.ACCOUNT_NBR=VS.ACCOUNT_NBR
                    AND VSF.FL_NBR=VS.FL_NBR
                    AND VSF.FL_EXP_CCYY=VS.FL_EXP_CCYY
                    AND VSF.FL_EXP_MM=VS.FL_EXP_MM
                    AND VSF.SUP_NBR=VS.SUP_NBR
                    AND VSF.VEH_ID=VS.VEH_ID
                    AND VSF.COR_UID = VS.COR_UID
                    AND (VSF.ADM_FEE_TYPE NOT IN ('LV1','LV2','LV3','LV4') OR VS.LATE_PEN_F != 'Y')
 GROUP BY ADM_FEE_TYPE";

        /// <summary>
        /// Returns every fee row of a supplement in a correction across all vehicles and fee types,
        /// with no waiver exclusion; getAllCorrVehicleSupplementFeeDtos uses it.
        /// </summary>
        private static String SQL_FETCH_ALL_COR_VEH_SUP_FEE = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP_FEE a    
                           WHERE           a.ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             a.FL_NBR = @FL_NBR                                     
                           AND             a.FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             a.FL_EXP_MM = @FL_EXP_MM                               
                           AND             a.SUP_NBR = @SUP_NBR                          
                           AND             a.COR_UID= @COR_UID";

        /// <summary>
        /// The IDao supplies the connections, commands, parameters and typed column reads for every
        /// method; _isInitialized is set only after both it and the logger are assigned.
        /// </summary>
        public CorrectionVehicleSuppFeeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionVehicleSuppFeeDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Writes one row from the DTO; the correction id comes from getCorUid() while the other
        /// fields come from properties. No check is made for an existing row with the same key
        /// before inserting.
        /// </summary>
        public void insertCorrVehicleSupplementFee(CorrectionVehicleSuppFeeDto CorrVehSuppFeeDto)
        {
            logger.debug("Entering CorrectionVehicleSuppFeeDaoSql.insertCorrVehicleSupplementFee()");
            // Locals start as null so the finally block can tell which resources were created
            // before a failure; dr is never assigned in this method.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INS_COR_VEH_SUPP_FEE_TBL);
                // The count of 15 must equal the number of PopulateIDbDataParameter calls below;
                // one more call without raising it indexes past the array and throws
                // IndexOutOfRangeException, which the general catch then wraps.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 15);
                int cntr = 0;

                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "COR_UID", CorrVehSuppFeeDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "ACCOUNT_NBR", CorrVehSuppFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_NBR", CorrVehSuppFeeDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_EXP_CCYY", CorrVehSuppFeeDto.FltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_EXP_MM", CorrVehSuppFeeDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "SUP_NBR", CorrVehSuppFeeDto.SuppNbr);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "VEH_ID", CorrVehSuppFeeDto.VehicleId);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "ADM_FEE_TYPE", CorrVehSuppFeeDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "ADM_FEE_M", CorrVehSuppFeeDto.AdmFeeM);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "LAST_UPD_TS", CorrVehSuppFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "LAST_UPD_USERID", CorrVehSuppFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "OFFICE_ID", CorrVehSuppFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "ORI_FEE_M", CorrVehSuppFeeDto.OrigAdmFeeM);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "WAIVE_F", CorrVehSuppFeeDto.WaiveFlag);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "WORKSTATION_ID", CorrVehSuppFeeDto.WorkStationId);
                // Parameters are attached only after all are filled; the affected-row count from
                // ExecuteNonQuery is not used.
                _daoImpl.AddRange(cmd, parms);

                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // A database error and any other error are handled alike: the DTO is serialized
                // into the log through SerializationUtil.InvokeMethods and rethrown as Exception
                // with the original as inner, so callers cannot catch DbException directly.
                logger.fatal("Exception in  CorrectionVehicleSuppFeeDaoSql.insertCorrVehicleSupplementFee() -Data[" + Utility.Standard.Util.SerializationUtil.InvokeMethods(CorrVehSuppFeeDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionVehicleSuppFeeDaoSql.insertCorrVehicleSupplementFee() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionVehicleSuppFeeDaoSql.insertCorrVehicleSupplementFee() -Data[" + Utility.Standard.Util.SerializationUtil.InvokeMethods(CorrVehSuppFeeDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionVehicleSuppFeeDaoSql.insertCorrVehicleSupplementFee() @ " + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the connection from getDatabaseConnection is
                // released even when the insert throws; each reference is null-checked because the
                // failure may come before it is assigned.
                if (conn != null)
                    conn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                
            }
            logger.debug("exiting CorrectionVehicleSuppFeeDaoSql.insertCorrVehicleSupplementFee()");
        }

        /// <summary>
        /// Returns the row for the exact eight-part key, or null when none matches.
        /// </summary>
        public CorrectionVehicleSuppFeeDto getCorrVehicleSupplementFee(int accountNo, short fleetNo, short fltExpYear,
            short fltExpMonth, short supNbr, int vehicleId, String adminFeeType, int coruid)
        {
            logger.debug("Entering CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFee()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            CorrectionVehicleSuppFeeDto CorrVehSuppFeeDto = null;

            // myMap holds the inputs only so the catch blocks can write them to the log; it plays
            // no part in the query.
            Dictionary<String, Object> myMap = new Dictionary<string, object>();
            myMap.Add("accountNbr", accountNo);
            myMap.Add("fltNbr", fleetNo);
            myMap.Add("fltExpMm", fltExpMonth);
            myMap.Add("fltExpCcYy", fltExpYear);
            myMap.Add("supNbr", supNbr);
            myMap.Add("vehicleId", vehicleId);
            myMap.Add("adminFeeType", adminFeeType);
            myMap.Add("coruid", coruid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_COR_VEH_SUP_FEE);
                // Parameters are placed by fixed index, so the out-of-order FL_EXP_MM and
                // FL_EXP_CCYY lines still fill slots 3 and 2; each of slots 0 to 7 is filled once.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 8);

                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parms[5], "VEH_ID", vehicleId);
                _daoImpl.PopulateIDbDataParameter(parms[6], "ADM_FEE_TYPE", adminFeeType);
                _daoImpl.PopulateIDbDataParameter(parms[7], "COR_UID", coruid);
                for (int i = 0; i < parms.Length; i++)
                {
                    cmd.Parameters.Add(parms[i]);
                }

                dr = cmd.ExecuteReader();
                // When several rows match, each Read overwrites the previous DTO, so the last row
                // read is returned; with no rows, the null set at the start is returned.
                while (dr.Read())
                {
                    CorrVehSuppFeeDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                // The logged data comes from myMap through GiveStringOfParas, not from the bound
                // parameters.
                logger.fatal("Exception in CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFee() -Data[" + SerializationUtil.GiveStringOfParas(myMap) + "] Exception @ " + e);
                throw new Exception("Exception :CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFee() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFee() -Data[" + SerializationUtil.GiveStringOfParas(myMap) + "] Exception @ " + e);
                throw new Exception("Exception :CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFee() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFee()");
            return CorrVehSuppFeeDto;
        }

        /// <summary>
        /// Returns the non-waived fee rows for one vehicle, optionally narrowed to the given fee
        /// types; an empty list, not null, comes back when nothing matches.
        /// </summary>
        public List<CorrectionVehicleSuppFeeDto> getCorrVehicleSupplementFeeDtos(int accountNo, short fleetNo,
            short fltExpYear, short fltExpMonth, short supNbr, int vehicleId, List<String> adminFeeTypes, int coruid)
        {
            logger.debug("Entering CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFeeDtos()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            List<CorrectionVehicleSuppFeeDto> list = new List<CorrectionVehicleSuppFeeDto>();

            Dictionary<String, Object> myMap = new Dictionary<string, object>();
            myMap.Add("accountNbr", accountNo);
            myMap.Add("fltNbr", fleetNo);
            myMap.Add("fltExpMm", fltExpMonth);
            myMap.Add("fltExpCcYy", fltExpYear);
            myMap.Add("supNbr", supNbr);
            myMap.Add("vehicleId", vehicleId);
            myMap.Add("adminFeeTypes", adminFeeTypes);
            myMap.Add("coruid", coruid);
            try
            {
                String SQL_FETCH2 = SQL_FETCH_COR_VEH_SUP_FEE2;

                // A null or empty adminFeeTypes adds no fee-type clause, so every non-waived fee
                // type for the vehicle is returned. Otherwise, the clause text built by
                // _daoImpl.addQueryArray is appended after the fixed WHERE conditions, before the
                // command is created.
                if (adminFeeTypes != null)
                {
                    if (adminFeeTypes.Count > 0)
                    {
                        SQL_FETCH2 += _daoImpl.addQueryArray(" AND ADM_FEE_TYPE", adminFeeTypes.ToArray(), true);
                    }
                }
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH2);
                // Only seven parameters are created: ADM_FEE_TYPE gets none here, since any
                // fee-type filter comes from the appended clause text.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 7);

                int cntr = 0;
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "VEH_ID", vehicleId);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "COR_UID", coruid);

                _daoImpl.AddRange(cmd, parms);

                // Each row becomes a DTO through rsToDto, in the order the reader returns them.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    list.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // This method has a single catch, so database and other errors are logged and
                // wrapped the same way.
                logger.fatal("Exception in  CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFeeDtos() -Data[" + SerializationUtil.GiveStringOfParas(myMap) + "] Exception @ " + e);
                throw new Exception("Exception :CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFeeDtos() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting CorrectionVehicleSuppFeeDaoSql.getCorrVehicleSupplementFeeDtos()");
            return list;
        }

        /// <summary>
        /// Copies one reader row into a new DTO by column name through the typed getters of
        /// _daoImpl; the caller must already have moved the reader onto a row with Read. A null
        /// reader gives null.
        /// </summary>
        private CorrectionVehicleSuppFeeDto rsToDto(IDataReader rs)
        {
            CorrectionVehicleSuppFeeDto myDto = null;
            if (rs != null)
            {
                myDto = new CorrectionVehicleSuppFeeDto();

                // COR_UID goes through setCorUid while the rest use properties, mirroring the
                // getCorUid call in the insert.
                myDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
                myDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                myDto.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                myDto.FltExpCcyy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                myDto.FltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                myDto.SuppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                myDto.VehicleId = _daoImpl.getIntValue(rs, "VEH_ID");
                myDto.AdmFeeType = _daoImpl.getStringValue(rs, "ADM_FEE_TYPE");
                myDto.AdmFeeM = _daoImpl.getDecimalValue(rs, "ADM_FEE_M");
                myDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                myDto.LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                myDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                myDto.OrigAdmFeeM = _daoImpl.getDecimalValue(rs, "ORI_FEE_M");
                myDto.WaiveFlag = _daoImpl.getStringValue(rs, "WAIVE_F");
                myDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

            }
            return myDto;
        }
        /**
  * This function deleted a CORRECTIONVEHSUPPFEE dto 
  */
        public void deleteCorrVehSuppFeeDto(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth,
                    Int16 supNbr, Int32 vehicleId, String adminFeeType, Int32 coruid)
        {
            // Removes the rows matching all eight key values. The count from ExecuteNonQuery is
            // discarded, so a key with no rows completes without error.
            logger.debug("Entering CorrectionVehicleSuppFeeDaoSql.deleteCorrVehSuppFeeDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            Dictionary<String, Object> myMap = new Dictionary<String, Object>();
            myMap.Add("accountNbr", accountNo);
            myMap.Add("fltNbr", fleetNo);
            myMap.Add("fltExpMm", fltExpMonth);
            myMap.Add("fltExpCcYy", fltExpYear);
            myMap.Add("supNbr", supNbr);
            myMap.Add("vehicleId", vehicleId);
            myMap.Add("adminFeeType", adminFeeType);
            myMap.Add("coruid", coruid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, DELETE_VEH_SUPP_FEE);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 8);
                int cntr = 0;

                // The names bound here must match the @ names in DELETE_VEH_SUPP_FEE; the order of
                // the calls only decides which array slot each parameter occupies.
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "VEH_ID", vehicleId);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "ADM_FEE_TYPE", adminFeeType);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "COR_UID", coruid);
                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionVehicleSuppFeeDaoSql.deleteCorrVehSuppFeeDto() -Data[" + SerializationUtil.GiveStringOfParas(myMap) + "] Exception @ " + e);
                throw new Exception("Exception :CorrectionVehicleSuppFeeDaoSql.deleteCorrVehSuppFeeDto() @ " + e.Message, e);
            }
            finally
            {
                // No reader is used here, so only the connection and command are released.
                if (conn != null)
                    conn.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting CorrectionVehicleSuppFeeDaoSql.deleteCorrVehSuppFeeDto()");
        }
        //Code for Late Penalty fees

        public CorrectionVehicleSuppFeeDto[] getCorrectionJurisFeesForVehSupp(int clientNo, short fltNo, short fltExpMm,
            short fltExpCcYy, short supNo, int coruid)
        {
            // Totals ADM_FEE_M per fee type over every vehicle on the supplement in this
            // correction, joining each fee row to its vehicle row in MCS_IR_COR_VEH_SUP on the
            // full vehicle key, so fee rows without a vehicle row are not counted. Late-penalty
            // types LV1 to LV4 are left out for vehicles whose LATE_PEN_F is 'Y'. Example: vehicle
            // 1, flagged 'Y' with LV1 10.00 and fee X 5.00, and vehicle 2, flagged 'N' with LV1
            // 7.00, give LV1 7.00 and X 5.00.
            logger.debug("Entering from CorrectionVehicleSuppFeeDaoSql.getCorrectionJurisFeesForVehSupp()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            ArrayList retValue = new ArrayList();
            Dictionary<String, Object> myMap = new Dictionary<String, Object>();
            myMap.Add("clientNo", clientNo);
            myMap.Add("fltNo", fltNo);
            myMap.Add("fltExpMm", fltExpMm);
            myMap.Add("fltExpCcYy", fltExpCcYy);
            myMap.Add("supNo", supNo);
            myMap.Add("coruid", coruid);


            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_CORR_JURIS_FEE_FOR_VEH_SUP);
                // The _IN suffixes match this query's parameter names, which differ from the other
                // queries. Slots 2 and 3 take year then month, although the method signature takes
                // month before year, unlike the other lookups.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(parms[5], "COR_UID_IN", coruid);
                for (int i = 0; i < parms.Length; i++)
                {
                    cmd.Parameters.Add(parms[i]);
                }

                dr = cmd.ExecuteReader();
                // Each grouped row yields a DTO with only the fee type and summed amount set; the
                // key fields, vehicle id and flags stay at their defaults.
                while (dr.Read())
                {
                    CorrectionVehicleSuppFeeDto myDTO = new CorrectionVehicleSuppFeeDto();
                    myDTO.setAdmFeeType(_daoImpl.getStringValue(dr, "ADM_FEE_TYPE"));
                    myDTO.setAdmFeeM(_daoImpl.getDecimalValue(dr, "ADM_FEE_M"));
                    retValue.Add(myDTO);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  CorrectionVehicleSuppFeeDaoSql.getCorrectionJurisFeesForVehSupp() -Data[" + SerializationUtil.GiveStringOfParas(myMap) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionVehicleSuppFeeDaoSql.getCorrectionJurisFeesForVehSupp() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionVehicleSuppFeeDaoSql.getCorrectionJurisFeesForVehSupp() -ata[" + SerializationUtil.GiveStringOfParas(myMap) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionVehicleSuppFeeDaoSql.getCorrectionJurisFeesForVehSupp() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting from CorrectionVehicleSuppFeeDaoSql.getCorrectionJurisFeesForVehSupp()");
            // The untyped ArrayList is converted to a typed array; with no rows the result is an
            // empty array.
            return (CorrectionVehicleSuppFeeDto[])retValue.ToArray(typeof(CorrectionVehicleSuppFeeDto));
        }

        /// <summary>
        /// Returns every fee row for the supplement in this correction, across all vehicles and fee
        /// types, including types waived at supplement level.
        /// </summary>
        public CorrectionVehicleSuppFeeDto[] getAllCorrVehicleSupplementFeeDtos(int accountNo, short fleetNo,
               short fltExpYear, short fltExpMonth, short supNbr, int coruid)
        {
            logger.debug("Entering CorrectionVehicleSuppFeeDaoSql.getAllCorrVehicleSupplementFeeDtos()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            ArrayList retValue = new ArrayList();

            Dictionary<String, Object> myMap = new Dictionary<string, object>();
            myMap.Add("accountNbr", accountNo);
            myMap.Add("fltNbr", fleetNo);
            myMap.Add("fltExpMm", fltExpMonth);
            myMap.Add("fltExpCcYy", fltExpYear);
            myMap.Add("supNbr", supNbr);
            myMap.Add("coruid", coruid);
            try
            {
                 // The query is used unchanged; unlike getCorrVehicleSupplementFeeDtos, no
                 // fee-type clause is appended.
                 String SQL_FETCH2 = SQL_FETCH_ALL_COR_VEH_SUP_FEE;

                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH2);
                // Six parameters for the six key columns; VEH_ID and ADM_FEE_TYPE are not bound
                // because this query does not filter on them.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 6);

                int cntr = 0;
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parms[cntr++], "COR_UID", coruid);
                _daoImpl.AddRange(cmd, parms);

                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // rsToDto reads every column, so each entry is a full DTO, unlike the totals
                    // from getCorrectionJurisFeesForVehSupp.
                    retValue.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // Any failure, including a database error, is logged with the six inputs and
                // rethrown wrapped, with the original as inner exception.
                logger.fatal("Exception in  CorrectionVehicleSuppFeeDaoSql.getAllCorrVehicleSupplementFeeDtos() -Data[" + SerializationUtil.GiveStringOfParas(myMap) + "] Exception @ " + e);
                throw new Exception("Exception :CorrectionVehicleSuppFeeDaoSql.getAllCorrVehicleSupplementFeeDtos() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting CorrectionVehicleSuppFeeDaoSql.getAllCorrVehicleSupplementFeeDtos()");
            // Returns an empty array, never null, when nothing matches.
            return (CorrectionVehicleSuppFeeDto[])retValue.ToArray(typeof(CorrectionVehicleSuppFeeDto));
        }
    }
}
