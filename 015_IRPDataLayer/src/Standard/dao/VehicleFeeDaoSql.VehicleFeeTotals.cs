/*
 * Reads fee and credit amounts for one fleet supplement from the database, keyed by account
 * number, fleet number, fleet expiry year and month, and supplement number, with some methods
 * adding a vehicle, jurisdiction or correction key. Every method runs the same sequence: record
 * its inputs in a dictionary used only for error logging, open a connection through _daoImpl,
 * build a command from a SQL constant or a formatted variant of one, bind its parameters, execute
 * a reader, map the rows, and release the resources in finally. The methods share no state with
 * one another beyond the inherited _daoImpl and logger, so they can be called in any order. Any
 * failure is logged as fatal with the serialized inputs and rethrown as a new Exception that wraps
 * the original.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleFeeDaoSql : BasicDao, VehicleFeeDao
    {











        /// <summary>
        /// Returns the JURIS_FEE column of the first row that FETCH_VEH_FEES_FOR_PENALTY yields for
        /// one vehicle in one supplement, filtered by base jurisdiction. If the query yields no
        /// rows, the method returns the initial 0. Any rows after the first are never read.
        /// </summary>
        public decimal getVehFeesForPenalty(int accountNo, short fltNbr, short fltExpYear, short fltExpMnth, short suppNbr, int vehId, String baseJur)
        {
            logger.debug("Entering at VehicleFeeDaoSql.getVehFeesForPenalty()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;

            decimal irpFee = 0;

            // The keys are distinct literals, so Add cannot throw on a duplicate. The dictionary
            // is serialized only when the catch block logs a failure.
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("accountNo", accountNo);
            inputs.Add("fltNbr", fltNbr);
            inputs.Add("fltExpMnth", fltExpMnth);
            inputs.Add("fltExpYear", fltExpYear);
            inputs.Add("suppNbr", suppNbr);
            inputs.Add("vehId", vehId);
            inputs.Add("baseJur", baseJur);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                // This is the first of seven parameters. Each one is created empty here and then
                // filled by name and value below, so the array length must match the number of
                // PopulateIDbDataParameter calls.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, FETCH_VEH_FEES_FOR_PENALTY);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 7);

                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fltExpMnth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(dbParams[6], "JUR_IN", baseJur);

                // The parameters are added in array order. If the provider binds by position, this
                // order must match the placeholders in the SQL text, not the order of the C#
                // arguments.
                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();

                // Read is called once, so only a single row is taken. If the query returns
                // nothing, irpFee stays 0, which callers cannot tell apart from a real zero fee.
                if (dbReader.Read())
                {
                    irpFee = _daoImpl.getDecimalValue(dbReader, "JURIS_FEE");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getVehFeesForPenalty() -Data["
                    + SerializationUtil.GiveStringOfParas(inputs)
                    + "] Exception @ " + ex);
                // The original exception is kept as InnerException, and its message is added to
                // the new text so it still shows when only Message is logged.
                throw new Exception("Exception @ VehicleFeeDaoSql.getVehFeesForPenalty() @ "
                    + ex.Message, ex);
            }
            finally
            {
                // Each object is null-checked because the failure can happen before it is
                // assigned. For example, if getDatabaseConnection throws, both dbCmd and dbReader
                // are still null.
                if (dbConn != null)
                {
                    dbConn.Close();
                }

                if (dbReader != null)
                {
                    dbReader.Close();
                }

                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            logger.debug("Exiting from VehicleFeeDaoSql.getVehFeesForPenalty()");
            return irpFee;
        }

        /// <summary>
        /// Returns the CREDIT column of the first row that GET_DALATEDVEH_CREDIT yields for a
        /// supplement, or 0.00 when there are no rows. Unlike most queries here, its parameter
        /// names have no _IN suffix, so the SQL constant must use these exact names.
        /// </summary>
        public decimal getDeletedvehCredit(int accountNo, short fltNo, short fltExpYear, short fltExpMnth, short suppNo)
        {
            logger.debug("Entering in VehicleFeeDaoSql.getDeletedvehCredit()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            decimal credit = 0.00M;

            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("accountNo", accountNo);
            inputs.Add("fltNo", fltNo);
            inputs.Add("fltExpMnth", fltExpMnth);
            inputs.Add("fltExpYear", fltExpYear);
            inputs.Add("suppNo", suppNo);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_DALATEDVEH_CREDIT);
                // Five parameters are bound, covering account, fleet, expiry year, expiry month
                // and supplement. No vehicle key is bound, so the query works on the whole
                // supplement.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 5);

                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM", fltExpMnth);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR", suppNo);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();

                // Only the first row is read. If the query returns several credit rows, the rest
                // are ignored rather than summed.
                if (dbReader.Read())
                {
                    credit = _daoImpl.getDecimalValue(dbReader, "CREDIT");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getDeletedvehCredit() -Data["
                + SerializationUtil.GiveStringOfParas(inputs)
                + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleFeeDaoSql.getDeletedvehCredit() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }

            logger.debug("Exiting from VehicleFeeDaoSql.getDeletedvehCredit()");
            return credit;
        }

        /// <summary>
        /// Returns the TOTAL column of the first row of a fee query whose text depends on
        /// contryCode and flag, and on a global setting that controls whether credit is shown. If
        /// no row comes back, the method returns 0.00. The flag argument picks the query, but it is
        /// not written to the logged inputs.
        /// </summary>
        public decimal getVehiclesFeesAllOne(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, String contryCode, String flag)
        {
            logger.debug("Entering VehicleFeeDaoSql getVehiclesFeesAllOne()");

            decimal vehicleFeesAllOne = 0.00M;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;

            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("accountNbr", accountNbr);
            inputs.Add("fltNbr", fltNbr);
            inputs.Add("fltExpCcYy", fltExpCcYy);
            inputs.Add("fltExpMm", fltExpMm);
            inputs.Add("supNbr", supNbr);
            inputs.Add("contryCode", contryCode);

            try
            {
                // The query is chosen as follows. contryCode "U" with flag "Y" uses
                // SQL_FETCH_VEH_FEES_ALL_ONE with credit shown. contryCode "U" with any other
                // flag, including null, uses SQL_FWTCH_VEH_FEE_ALL_ONE_FLAG with no credit. Every
                // other code, including null, uses SQL_FETCH_VEH_FEES_ALL_ONE with credit shown.
                String query = String.Empty;
                bool displayCredit = false;

                // The == comparison on strings is ordinal and case-sensitive, so a lowercase "u"
                // or a padded " U" falls into the else branch.
                if (contryCode == "U")
                {
                    if (flag == "Y")
                    {
                        query = SQL_FETCH_VEH_FEES_ALL_ONE;
                        displayCredit = true;
                    }
                    else
                    {
                        query = SQL_FWTCH_VEH_FEE_ALL_ONE_FLAG;
                    }
                }
                else
                {
                    query = SQL_FETCH_VEH_FEES_ALL_ONE;
                    displayCredit = true;
                }

                // This step runs only when displayCredit is true. When it is false, the query text
                // is used exactly as selected, with no String.Format call, so braces in that
                // constant are not treated as placeholders.
                if (Constants.DisplayDeleteVehicleCredit && displayCredit)
                {
                    // String.Format puts the plain credit column in place of {0} in the selected
                    // query. Any other literal braces in that query text would make String.Format
                    // throw a FormatException, which ends up in the catch block.
                    query = String.Format(query, "VF.CREDIT_M ");
                }
                else if (displayCredit)
                {
                    // Without the global setting, the credit column is replaced by a CASE
                    // expression. It gives 0 for DEV supplements, gives 0 for RWC supplements
                    // whose vehicle service type is DEV, and otherwise gives VF.CREDIT_M.
                    query = String.Format(query, "CASE SUP.SUP_TYPE_IND\r\n" +
                                                                     "                                              WHEN 'DEV' THEN 0\r\n\t" +
                                                                     "                                              WHEN 'RWC' THEN CASE VS.SRVC_TYPE_IND \r\n\t\t\t" +
                                                                     "                                                    \t\t\tWHEN 'DEV' THEN 0 \r\n\t\t\t" +
                                                                     "                                                    \t\t\tELSE VF.CREDIT_M \r\n\t\t\t" +
                                                                     "                                                    \t\t END\r\n\t" +
                                                                     "                                              ELSE VF.CREDIT_M \r\n" +
                                                                     "                                              END");
                    // This appends a filter that drops rows whose service type or supplement type
                    // is DEV. The text is concatenated directly onto the end of the formatted
                    // query.
                    query += "AND VS.SRVC_TYPE_IND !='DEV' AND SUP.SUP_TYPE_IND != 'DEV'";
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, query);
                // Six parameters are bound, and the country code is passed to the query as
                // COUNTRY_CODE_IND. Expiry month is bound before expiry year here, which is the
                // reverse of the penalty query above.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 6);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "COUNTRY_CODE_IND", contryCode);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();
                // Only the first row's TOTAL is taken. An empty result leaves the 0.00 default in
                // place.
                if (dbReader.Read())
                    vehicleFeesAllOne = _daoImpl.getDecimalValue(dbReader, "TOTAL");
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql getVehiclesFeesAllOne() -Data["
                    + SerializationUtil.GiveStringOfParas(inputs)
                    + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleFeeDaoSql getVehiclesFeesAllOne() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            logger.debug("exiting VehicleFeeDaoSql getVehiclesFeesAllOne()");
            return vehicleFeesAllOne;
        }

        /// <summary>
        /// Returns one VehicleFeeDto per row of SQL_FETCH_VEH_FEE_REFUND_BILLING. The result is an
        /// empty array, never null, when the query finds nothing.
        /// </summary>
        public VehicleFeeDto[] getVehiclesFeesForRefundBilling(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr)
        {
            logger.debug("Entering VehicleFeeDaoSql getVehiclesFeesForRefundBilling()");
            VehicleFeeDto vehicleFees = null;
            List<VehicleFeeDto> vehicleFeeList = new List<VehicleFeeDto>();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("accountNbr", accountNbr);
            inputs.Add("fltNbr", fltNbr);
            inputs.Add("fltExpCcYy", fltExpCcYy);
            inputs.Add("fltExpMm", fltExpMm);
            inputs.Add("supNbr", supNbr);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_VEH_FEE_REFUND_BILLING);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();
                // Every row gets a new DTO. The five key fields are copied from the method
                // arguments rather than read from the row, so all entries share the same account,
                // fleet, expiry and supplement values.
                while (dbReader.Read())
                {
                    vehicleFees = new VehicleFeeDto();
                    vehicleFees.setCarrierAcNbr(accountNbr);
                    vehicleFees.setFltNbr(fltNbr);
                    vehicleFees.setFltExpCcYy(fltExpCcYy);
                    vehicleFees.setFltExpMm(fltExpMm);
                    vehicleFees.setSupNbr(supNbr);
                    vehicleFees.setJur(_daoImpl.getStringValue(dbReader, "JUR"));
                    vehicleFees.setVehId(_daoImpl.getIntValue(dbReader, "VEH_ID"));
                    // IRP_FEE_M and CREDIT_M are read with getDecimalValue, so how a database null
                    // is mapped depends on that helper.
                    vehicleFees.IrpFeeM = (_daoImpl.getDecimalValue(dbReader, "IRP_FEE_M"));
                    vehicleFees.CreditM = (_daoImpl.getDecimalValue(dbReader, "CREDIT_M"));
                    vehicleFeeList.Add(vehicleFees);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql getVehiclesFeesForRefundBilling() -Data["
                    + SerializationUtil.GiveStringOfParas(inputs)
                    + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleFeeDaoSql getVehiclesFeesForRefundBilling() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            logger.debug("exiting VehicleFeeDaoSql getVehiclesFeesForRefundBilling()");
            // ToArray copies the list, so the returned array keeps the order in which the reader
            // delivered the rows.
            return vehicleFeeList.ToArray();
        }


        /// <summary>
        /// Uses the same row-to-DTO mapping as getVehiclesFeesForRefundBilling, but runs against
        /// SQL_FETCH_VEH_FEE. Any change to the column mapping usually has to be made in both
        /// methods.
        /// </summary>
        public VehicleFeeDto[] getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr)
        {
            logger.debug("Entering VehicleFeeDaoSql getVehiclesFees()");
            VehicleFeeDto vehicleFees = null;
            List<VehicleFeeDto> vehicleFeeList = new List<VehicleFeeDto>();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("accountNbr", accountNbr);
            inputs.Add("fltNbr", fltNbr);
            inputs.Add("fltExpCcYy", fltExpCcYy);
            inputs.Add("fltExpMm", fltExpMm);
            inputs.Add("supNbr", supNbr);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_VEH_FEE);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();
                // Each row becomes a new DTO with the key fields taken from the arguments, and
                // JUR, VEH_ID, IRP_FEE_M and CREDIT_M taken from the row. For example, three rows
                // give an array of three DTOs in reader order.
                while (dbReader.Read())
                {
                    vehicleFees = new VehicleFeeDto();
                    vehicleFees.setCarrierAcNbr(accountNbr);
                    vehicleFees.setFltNbr(fltNbr);
                    vehicleFees.setFltExpCcYy(fltExpCcYy);
                    vehicleFees.setFltExpMm(fltExpMm);
                    vehicleFees.setSupNbr(supNbr);
                    vehicleFees.setJur(_daoImpl.getStringValue(dbReader, "JUR"));
                    vehicleFees.setVehId(_daoImpl.getIntValue(dbReader, "VEH_ID"));
                    vehicleFees.IrpFeeM = (_daoImpl.getDecimalValue(dbReader, "IRP_FEE_M"));
                    vehicleFees.CreditM = (_daoImpl.getDecimalValue(dbReader, "CREDIT_M"));
                    vehicleFeeList.Add(vehicleFees);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleFeeDaoSql getVehiclesFees() -Data["
                    + SerializationUtil.GiveStringOfParas(inputs)
                    + "] Exception @ " + ex);
                throw new Exception("Exception :VehicleFeeDaoSql getVehiclesFees() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            logger.debug("exiting VehicleFeeDaoSql getVehiclesFees()");
            return vehicleFeeList.ToArray();
        }
        /// <summary>
        /// Binds the same five supplement keys as getVehiclesFees and runs SQL_FETCH_BASE_VEH_FEE.
        /// It returns null when the query yields no rows.
        /// </summary>
        public BaseVehFeesDto getBaseVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr)
        {
            logger.debug("Entering  VehicleFeeDaoSql getBaseVehiclesFees()");
            BaseVehFeesDto baseVehicleFees = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("accountNbr", accountNbr);
            inputs.Add("fltNbr", fltNbr);
            inputs.Add("fltExpCcYy", fltExpCcYy);
            inputs.Add("fltExpMm", fltExpMm);
            inputs.Add("supNbr", supNbr);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_BASE_VEH_FEE);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();
                while (dbReader.Read())
                {
                    baseVehicleFees = new BaseVehFeesDto();
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleFeeDaoSql getBaseVehiclesFees() -Data["
                    + SerializationUtil.GiveStringOfParas(inputs)
                    + "] Exception @ " + ex);
                throw new Exception("Exception :VehicleFeeDaoSql getBaseVehiclesFees() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            logger.debug("exiting VehicleFeeDaoSql getBaseVehiclesFees()");
            return baseVehicleFees;
        }

        /// <summary>
        /// Returns the IRP_SECONDHALF_M column from SQL_FETCH_BASE_VEH_SECOND_HALF_FEE, or 0.0 when
        /// no rows come back.
        /// </summary>
        public decimal getBaseVehiclesSecondHalfFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr)
        {
            logger.debug("Entering  VehicleFeeDaoSql getBaseVehiclesSecondHalfFees()");
            List<BaseVehFeesDto> baseVehicleFees = new List<BaseVehFeesDto>();
            decimal VhclIrpFeeM = 0.0M;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("accountNbr", accountNbr);
            inputs.Add("fltNbr", fltNbr);
            inputs.Add("fltExpCcYy", fltExpCcYy);
            inputs.Add("fltExpMm", fltExpMm);
            inputs.Add("supNbr", supNbr);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_BASE_VEH_SECOND_HALF_FEE);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNbr);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();
                // The loop overwrites the value on every row instead of adding to it, so the last
                // row wins. For example, rows holding 10 and then 25 return 25.
                while (dbReader.Read())
                {
                    VhclIrpFeeM = _daoImpl.getDecimalValue(dbReader, "IRP_SECONDHALF_M");
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleFeeDaoSql getBaseVehiclesSecondHalfFees() -Data["
                    + SerializationUtil.GiveStringOfParas(inputs)
                    + "] Exception @ " + ex);
                throw new Exception("Exception :VehicleFeeDaoSql getBaseVehiclesSecondHalfFees() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            logger.debug("exiting VehicleFeeDaoSql getBaseVehiclesSecondHalfFees()");
            return VhclIrpFeeM;
        }

        /// <summary>
        /// Returns the fee and credit pair for each jurisdiction of one vehicle in one supplement,
        /// with the base jurisdiction moved to the front. Each value array holds IRP_FEE_M at index
        /// 0 and CREDIT_M at index 1.
        /// </summary>
        public List<KeyValuePair<String, decimal[]>> getFeeByVehId(int
            clientNo, short fltNo, short fltExpCcYy, short fltExpMm, short supNo,
            int vehId, String suppType)
        {
            logger.debug("Entring VehicleFeeDaoSql.getFeeByVehId()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;

            List<KeyValuePair<String, decimal[]>>
                vehIdFeeCredits = new List<KeyValuePair<String, decimal[]>>();

            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("clientNo", clientNo);
            inputs.Add("fltNo", fltNo);
            inputs.Add("fltExpMm", fltExpMm);
            inputs.Add("fltExpCcYy", fltExpCcYy);
            inputs.Add("supNo", supNo);
            inputs.Add("vehId", vehId);

            String sqlQuery = String.Empty;

            try
            {
                // The query is expected to hold a {0} slot. For a DEV supplement it gets a single
                // space, so no service-type filter applies. For any other type it gets a clause
                // that drops rows whose service type is DEV.
                sqlQuery = GET_FEE_BY_VEH_ID;
                // The comparison ignores case, so "dev" and "Dev" also count as a DEV supplement
                // and keep the DEV service rows.
                if (StringUtil.equalsIgnoreCase(suppType, "DEV"))
                {
                    sqlQuery = String.Format(sqlQuery, " ");
                }
                else
                {
                    sqlQuery = String.Format(sqlQuery, " AND B.SRVC_TYPE_IND NOT IN ('DEV') ");
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sqlQuery);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 6);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[5], "VEH_ID_IN", vehId);

                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();

                while (dbReader.Read())
                {
                    // A new two-element array is created for each row, so the pairs never share
                    // storage.
                    decimal[] feeAndCreditM = { _daoImpl.getDecimalValue(dbReader, "IRP_FEE_M"),
                                                        _daoImpl.getDecimalValue(dbReader, "CREDIT_M")};
                    String jur = _daoImpl.getStringValue(dbReader, "JUR");
                    KeyValuePair<String, decimal[]> pair = new KeyValuePair<string, decimal[]>(jur, feeAndCreditM);

                    // The configured base jurisdiction is inserted at index 0 and every other
                    // jurisdiction is appended. For example, rows CA, AZ and NV with base AZ
                    // produce AZ, CA, NV. If several rows match the base jurisdiction, the last
                    // one read ends up first.
                    if (StringUtil.equalsIgnoreCase(pair.Key,
                        Constants.UtilSettings.BaseJuris))
                    {
                        vehIdFeeCredits.Insert(0, pair);
                    }
                    else if (pair.Key != null)
                    {
                        vehIdFeeCredits.Add(pair);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton VehicleFeeDaoSql.getFeeByVehId()-Data["
                    + SerializationUtil.GiveStringOfParas(inputs) + "]@ " + ex);
                throw new Exception("Exception @ VehicleFeeDaoSql.getFeeByVehId() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            logger.debug("exiting VehicleFeeDaoSql.getFeeByVehId()");
            return vehIdFeeCredits;
        }
        /// <summary>
        /// Returns the fee and credit for one jurisdiction under an error correction, or null when
        /// no row matches. The signature takes expiry month before expiry year, unlike the other
        /// methods in this class, so callers must pass the arguments in that order.
        /// </summary>
        public VehicleFeeDto getJurisFeesForErrorCorrection(int clientNo,
            short fltNo, short fltExpMm, short fltExpCcYy, short suppNbr,
            String juris, int corUid)
        {
            logger.debug("Enter in @ VehicleFeeDaoSql.getJurisFeesForErrorCorrection()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dbReader = null;
            VehicleFeeDto feeDetails = null;
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("clientNo", clientNo);
            inputs.Add("fltNo", fltNo);
            inputs.Add("fltExpMm", fltExpMm);
            inputs.Add("fltExpCcYy", fltExpCcYy);
            inputs.Add("suppNbr", suppNbr);
            inputs.Add("juris", juris);
            inputs.Add("corUid", corUid);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, FETCH_JURIS_FEE_FOR_EC);
                // Only the correction id, supplement number and jurisdiction are bound. The id and
                // supplement number are each bound twice under separate names, COR_UID and
                // COR_UID1, SUP_NBR and SUP_NBR1, because the query uses each value in two places.
                // The account, fleet and expiry arguments are only logged.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "SUP_NBR", suppNbr);
                // The jurisdiction is upper-cased for matching. A null juris throws here, and that
                // exception is caught, logged and rethrown wrapped.
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "JUR", juris.ToUpper());
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "COR_UID1", corUid);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "SUP_NBR1", suppNbr);
                for (int i = 0; i < dbParams.Length; i++)
                {
                    dbCmd.Parameters.Add(dbParams[i]);
                }

                dbReader = dbCmd.ExecuteReader();

                if (dbReader.Read())
                {
                    feeDetails = new VehicleFeeDto();
                    // The DTO keeps the jurisdiction exactly as the caller passed it, not the
                    // upper-cased form that was sent to the query.
                    feeDetails.setJur(juris);
                    feeDetails.IrpFeeM = (_daoImpl.getDecimalValue(dbReader, "JURIS_FEE"));
                    feeDetails.CreditM = (_daoImpl.getDecimalValue(dbReader, "CREDIT_FEE"));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception VehicleFeeDaoSql.getJurisFeesForErrorCorrection()-Data["
                    + SerializationUtil.GiveStringOfParas(inputs) + "]@ " + ex);
                // This message includes GetBaseException(), the innermost exception in string
                // form, where the other methods use only the outer Message.
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFeesForErrorCorrection() @ "
                    + ex.GetBaseException(), ex);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            logger.debug("Exit from @ VehicleFeeDaoSql.getJurisFeesForErrorCorrection()");
            return feeDetails;
        }
    }
}
