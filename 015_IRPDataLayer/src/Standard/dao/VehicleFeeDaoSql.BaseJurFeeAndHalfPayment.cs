/*
 * Reads and deletes a fleet's vehicle fee records and returns fee, credit and half-payment amounts
 * for one fleet supplement. Every method follows the same path: it gets a connection from
 * _daoImpl, builds a command from a SQL constant (sometimes extended at run time), binds
 * parameters by position, runs it, maps the columns, and closes the reader, command and connection
 * in a finally block. Results come back as lists, arrays or ref parameters, depending on the
 * method. On any failure a method logs its inputs at fatal level and throws a new Exception
 * wrapping the message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleFeeDaoSql : BasicDao, VehicleFeeDao
    {
        /// <summary>
        /// Returns one BaseVehFeesDto per row of the base-jurisdiction fee query, grouped by
        /// jurisdiction and country code and ordered by country code. Only the key values that are
        /// set are added as filters, so zero or blank inputs widen the search rather than matching
        /// zero. An empty list means no rows matched.
        /// </summary>
        public List<BaseVehFeesDto> searchBaseJurFee(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin)
        {
            logger.debug("Entering VehicleFeeDaoSql searchBaseJurFee()");
            BaseVehFeesDto dtoRow = null;
            List<BaseVehFeesDto> dtoList = new List<BaseVehFeesDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            // Holds the fixed join conditions plus the optional filters, all built before the full
            // query is put together.
            string sQueryWhereClauseCore = "";
            string sQuery = "";
            // Counts the bound parameters so the array from CreateIDbDataParameter has exactly one
            // slot per placeholder. It must match the number of conditions added below plus the
            // BASE_JUR parameter.
            int parameterCount = 0;
            IDbCommand queryCommand = null;
            IDataReader queryReader = null;
            // Kept only for the fatal log message, so its keys need not match the SQL parameter
            // names.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("ACCOUNT_NBR", accountNbr);
            paras.Add("FLT_NBR", fleetNumber);
            paras.Add("FLT_EXP_CCYY", fleetExpYear);
            paras.Add("SUP_NBR", suppNo);
            paras.Add("VIN", vin);
            try
            {
                // Joins alias A to the supplement rows in C on all five fleet key columns. It also
                // drops supplements whose status indicator is 'O' or 'D'.
                sQueryWhereClauseCore += " WHERE A.ACCOUNT_NBR = C.ACCOUNT_NBR " + "AND A.FL_NBR = C.FL_NBR AND A.FL_EXP_CCYY= C.FL_EXP_CCYY AND A.FL_EXP_MM = C.FL_EXP_MM" + " AND A.SUP_NBR = C.SUP_NBR " + "AND C.SUP_STAT_IND NOT IN ('O','D') ";

                // Each optional filter is added here and bound again in the same order further
                // down. A condition added without its matching bind would shift every later
                // parameter into the wrong slot.
                if (accountNbr > 0)
                {
                    sQueryWhereClauseCore = ConcateSqlQueryUtil.concateSqlQuery(sQueryWhereClauseCore, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    parameterCount++;
                }
                if (fleetNumber > 0)
                {
                    sQueryWhereClauseCore = ConcateSqlQueryUtil.concateSqlQuery(sQueryWhereClauseCore, " A.FL_NBR = @FL_NBR ");
                    parameterCount++;
                }
                if (fleetExpYear > 0)
                {
                    sQueryWhereClauseCore = ConcateSqlQueryUtil.concateSqlQuery(sQueryWhereClauseCore, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    parameterCount++;
                }
                // Unlike the other numeric keys, zero is a valid supplement number and adds the
                // filter. A negative value is what skips it.
                if (suppNo >= 0)
                {
                    sQueryWhereClauseCore = ConcateSqlQueryUtil.concateSqlQuery(sQueryWhereClauseCore, " A.SUP_NBR = @SUP_NBR ");
                    parameterCount++;
                }
                // The VIN filter matches vehicles by ID through a subquery on MCS_IR_VEH. The
                // subquery compares against UPPER(VIN_ID), so the bound value is upper-cased to
                // match.
                if (StringUtil.isNotBlank(vin))
                {
                    sQueryWhereClauseCore = ConcateSqlQueryUtil.concateSqlQuery(sQueryWhereClauseCore, " A.VEH_ID IN (SELECT DISTINCT(VEH_ID) FROM  " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE UPPER(VIN_ID) = @VIN)");
                    parameterCount++;
                }
                // Adds the join to F on the fleet key and limits B to the configured base
                // jurisdiction. For that jurisdiction, only the code-table row with the latest
                // JUR_SRVC_TS is used.
                sQuery = SQL_GET_BASE_JUR_FEE1 + sQueryWhereClauseCore
                         + " AND C.ACCOUNT_NBR = F.ACCOUNT_NBR AND C.FL_NBR = F.FL_NBR AND C.FL_EXP_CCYY = F.FL_EXP_CCYY AND C.FL_EXP_MM = F.FL_EXP_MM"
                         + " AND B.JUR= @BASE_JUR AND B.JUR_SRVC_TS = (SELECT Max(JUR_SRVC_TS) from " + SCHEMA_CD + ".CD_JUR WHERE JUR=B.JUR) GROUP BY B.JUR ,B.COUNTRY_CODE_IND" +
                         " ORDER BY B.COUNTRY_CODE_IND ASC";
                // Counts the BASE_JUR parameter, which is always present, on top of the optional
                // ones.
                parameterCount++;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sQuery);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, parameterCount);

                // Binds values in the same order the conditions were added. For example,
                // accountNbr 501, fleetNumber 3, fleetExpYear 0, suppNo 0 and a blank vin give
                // three conditions plus BASE_JUR, so parameterCount is 4. The slots are then [0]
                // ACCOUNT_NBR, [1] FL_NBR, [2] SUP_NBR and [3] BASE_JUR, with no FL_EXP_CCYY.
                int index = 0;
                if (accountNbr > 0)
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                if (fleetNumber > 0)
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNumber);
                if (fleetExpYear > 0)
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetExpYear);
                if (suppNo >= 0)
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", suppNo);
                // The VIN is trimmed and upper-cased before binding, so any mix of case or
                // surrounding spaces still matches the UPPER(VIN_ID) comparison.
                if (StringUtil.isNotBlank(vin))
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "VIN", vin.ToUpper().Trim());
                // The base jurisdiction comes from UtilSettings, not from the caller, so every
                // call filters on the same configured jurisdiction.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BASE_JUR", UtilSettings.BaseJuris);
                foreach (IDbDataParameter queryParam in parameters)
                {
                    cmd.Parameters.Add(queryParam);
                }
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {

                    dtoRow = new BaseVehFeesDto();
                    // The key fields are copied from the input arguments, not read from the row.
                    // When a filter was skipped, the DTO therefore holds the 0 or negative value
                    // that was passed in.
                    dtoRow.AccountNbr = accountNbr;
                    dtoRow.FltNbr = fleetNumber;
                    dtoRow.FltExpCcYy = fleetExpYear;
                    dtoRow.SupNbr = suppNo;
                    // Each money column is read through getDecimalValue by column name, so the
                    // SELECT in SQL_GET_BASE_JUR_FEE1 must alias its columns with exactly these
                    // names.
                    dtoRow.BaseM = _daoImpl.getDecimalValue(reader, "BASE_M");
                    dtoRow.EqualHWYFeeM = _daoImpl.getDecimalValue(reader, "EQUAL_HWY_FEE_M");
                    dtoRow.BaseCntyRegM = _daoImpl.getDecimalValue(reader, "BASE_CNTY_REG_M");
                    dtoRow.BaseCreditM = _daoImpl.getDecimalValue(reader, "BASE_CREDIT_M");
                    dtoRow.EqualHWYFeeCreditM = _daoImpl.getDecimalValue(reader, "EQUAL_HWY_FEE_CREDIT_M");
                    dtoRow.BaseCntyRegCreditM = _daoImpl.getDecimalValue(reader, "BASE_CNTY_REG_CREDIT_M");
                    dtoRow.BaseCntyExcessCreditM = _daoImpl.getDecimalValue(reader, "BASE_CNTY_EXCESS_CREDIT_M");
                    dtoRow.BaseExtraM = _daoImpl.getDecimalValue(reader, "BASE_EXTRA_M");
                    dtoRow.WeightFeeM = _daoImpl.getDecimalValue(reader, "WEIGHT_FEE_M");
                    dtoRow.WeightCreditM = _daoImpl.getDecimalValue(reader, "WEIGHT_CREDIT_M");
                    dtoList.Add(dtoRow);
                }

            }
            catch (Exception e)
            {
                // Logs every input key, then rethrows with the original exception as the inner
                // exception so the database error is not lost.
                logger.fatal("Exception in VehicleFeeDaoSql searchBaseJurFee() -Data["
                               + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + e);
                throw new Exception("Exception :VehicleFeeDaoSql searchBaseJurFee() @ " + e.Message, e);
            }
            finally
            {
                /*
                 * Closing database connection
                 */
                if (reader != null)
                    reader.Close();
                if (queryReader != null)
                    queryReader.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (queryCommand != null)
                    queryCommand.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting VehicleFeeDaoSql searchBaseJurFee()");
            return dtoList;
        }

        /// <summary>
        /// Returns one entry per row of SQL_FETCH_UNIT_FEE_BY_UNIT_NBR, keyed by VEH_ID, for the
        /// fleet supplement given by all five key values. The result is a list of pairs rather than
        /// a dictionary, so a vehicle ID that appears on several rows yields several entries, in
        /// reader order.
        /// </summary>
        public List<KeyValuePair<int, decimal[]>> getUnitFeesDueByUnitNbr(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo)
        {
            logger.debug("Entring VehicleFeeDaoSql.getUnitFeesDueByUnitNbr()");

            IDbConnection connection = null;
            IDbCommand queryCommand = null;
            IDataReader queryReader = null;
            List<KeyValuePair<int, decimal[]>> result = new List<KeyValuePair<int, decimal[]>>();

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("clientNo", clientNo);
            paras.Add("fltNo", fltNo);
            paras.Add("fltExpMm", fltExpMm);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("supNo", supNo);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                queryCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_UNIT_FEE_BY_UNIT_NBR);
                // All five parameters are always bound. The expiry month is bound before the year,
                // which differs from the order of the method's arguments.
                IDbDataParameter[] queryParameters = _daoImpl.CreateIDbDataParameter(queryCommand, 5);

                _daoImpl.PopulateIDbDataParameter(queryParameters[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(queryParameters[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(queryParameters[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(queryParameters[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(queryParameters[4], "SUP_NBR_IN", supNo);
                foreach (IDbDataParameter queryParam in queryParameters)
                {
                    queryCommand.Parameters.Add(queryParam);
                }
                queryReader = queryCommand.ExecuteReader();

                while (queryReader.Read())
                {
                    // The array layout is fixed: [0] IRP fee in CAD, [1] credit in CAD, [2] IRP
                    // fee in USD, [3] credit in USD. Callers index into it by these positions.
                    KeyValuePair<int, decimal[]> resRow = new KeyValuePair<int, decimal[]>(
                        _daoImpl.getIntValue(queryReader, "VEH_ID"),
                        new decimal[] {
                            _daoImpl.getDecimalValue(queryReader, "IRP_FEE_M_CAD"),
                            _daoImpl.getDecimalValue(queryReader, "CREDIT_M_CAD"),
                            _daoImpl.getDecimalValue(queryReader, "IRP_FEE_M_USD"),
                            _daoImpl.getDecimalValue(queryReader, "CREDIT_M_USD")
                        }
                    );
                    result.Add(resRow);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception VehicleFeeDaoSql.getUnitFeesDueByUnitNbr()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]@ " + e);
                throw new Exception("Exception @ VehicleFeeDaoSql.getUnitFeesDueByUnitNbr() @ " + e.Message, e);
            }
            finally
            {
                /* Closing database connection */
                if (connection != null)
                    connection.Close();
                if (queryReader != null)
                    queryReader.Close();
                if (queryCommand != null)
                    queryCommand.Dispose();
            }
            logger.debug("exiting VehicleFeeDaoSql.getUnitFeesDueByUnitNbr()");
            return result;
        }

        /// <summary>
        /// Runs DELETE_BASE_VEHICLE_FEE for the fleet supplement named by all five key values. The
        /// row count from ExecuteNonQuery is ignored, so deleting nothing is not treated as an
        /// error.
        /// </summary>
        public void deleteBaseVehicleFee(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr)
        {
            logger.debug("Entering VehicleFeeDaoSql.deleteBaseVehicleFee()");
            IDbConnection connection = null;
            IDbCommand queryCommand = null;

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpYear", fltExpYear);
            paras.Add("fltExpMonth", fltExpMonth);
            paras.Add("supNbr", supNbr);

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                queryCommand = _daoImpl.CreateIDbCommand(connection, DELETE_BASE_VEHICLE_FEE);
                // The five parameters use lower-case names, unlike most other methods here, and
                // must match the placeholders in DELETE_BASE_VEHICLE_FEE.
                IDbDataParameter[] queryParameters = _daoImpl.CreateIDbDataParameter(queryCommand, 5);
                _daoImpl.PopulateIDbDataParameter(queryParameters[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(queryParameters[3], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(queryParameters[4], "sup_nbr", supNbr);

                foreach (IDbDataParameter queryParam in queryParameters)
                {
                    queryCommand.Parameters.Add(queryParam);
                }
                queryCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.deleteBaseVehicleFee() - Data[" + SerializationUtil.GiveStringOfParas(paras) + "] @ " + e.Message, e);
                throw new Exception("Exception in VehicleFeeDaoSql.deleteBaseVehicleFee() @ " + e.Message, e);
            }
            finally
            {
                /* Closing database connection */
                if (queryCommand != null)
                    queryCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting VehicleFeeDaoSql.deleteBaseVehicleFee()");
        }

        /// <summary>
        /// Returns the fee and credit totals per jurisdiction for one financial transaction. When
        /// the base jurisdiction is among the rows, it is placed first in the array and the other
        /// jurisdictions follow in reader order. baseJuris is used only to order the result in
        /// memory; it is not a SQL parameter.
        /// </summary>
        public VehicleFeeDto[] getJurisFeesWithFinancialTransIdExeptSrvcType(int financialTrans, String baseJuris, string[] srvcTypes)
        {
            logger.debug("Entering VehicleFeeDaoSql.getJurisFeesWithFinancialTransIdExeptSrvcType()");
            String sql = FETCH_JURIS_WITH_FINANCIAL_TRANS_EXEPT_SRVC_TYPE;

            IDbConnection connection = null;
            IDbCommand queryCommand = null;
            IDataReader queryReader = null;

            ArrayList queryResult = new ArrayList();

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("financialTrans", financialTrans);
            paras.Add("baseJuris", baseJuris);

            try
            {
                // Adds the service-type condition built by addQueryArray from srvcTypes. The GROUP
                // BY must come after it, because it closes the WHERE clause.
                sql = sql + " AND " + _daoImpl.addQueryArray("c.srvc_type_ind ", srvcTypes, false);
                sql += " group by a.jur";
                connection = _daoImpl.getDatabaseConnection();
                queryCommand = _daoImpl.CreateIDbCommand(connection, sql);
                // Only the financial transaction ID is bound as a parameter. The service types are
                // written into the SQL text by addQueryArray.
                IDbDataParameter[] queryParameters = _daoImpl.CreateIDbDataParameter(queryCommand, 1);

                _daoImpl.PopulateIDbDataParameter(queryParameters[0], "FINANCIAL_TRANS_IN", financialTrans);
                foreach (IDbDataParameter queryParam in queryParameters)
                {
                    queryCommand.Parameters.Add(queryParam);
                }
                queryReader = queryCommand.ExecuteReader();
                // count is the next insertion index. Because slot 0 is always taken, either by the
                // placeholder or by the base jurisdiction, count always equals the list length, so
                // each Insert appends at the end.
                int count = 1;
                bool isBaseJurFounded = false;
                // Reserves index 0 for the base jurisdiction with an empty placeholder DTO. A
                // base-jurisdiction row later overwrites it.
                queryResult.Add(new VehicleFeeDto());
                bool recordExists = false;
                while (queryReader.Read())
                {
                    recordExists = true;
                    VehicleFeeDto resDto = new VehicleFeeDto();
                    resDto.setJur(_daoImpl.getStringValue(queryReader, "JUR"));
                    resDto.IrpFeeM = _daoImpl.getDecimalValue(queryReader, "JURIS_FEE");
                    resDto.CreditM = _daoImpl.getDecimalValue(queryReader, "CREDIT_FEE");

                    // JUR is trimmed and compared without regard to case. If the base jurisdiction
                    // appeared on more than one row, the last one would occupy slot 0.
                    if (StringUtil.equalsIgnoreCase(resDto.getJur().Trim(), baseJuris))
                    {
                        isBaseJurFounded = true;
                        queryResult.RemoveAt(0);
                        queryResult.Insert(0, resDto);
                    }
                    else
                    {
                        // For example, rows XX, then the base jurisdiction, then YY give
                        // [placeholder, XX], then [base, XX], then [base, XX, YY].
                        queryResult.Insert(count++, resDto);
                    }
                }
                // Drops the placeholder when the base jurisdiction never appeared. [placeholder,
                // XX, YY] becomes [XX, YY], and with no rows at all the result is an empty array.
                if (!recordExists || !isBaseJurFounded)
                {
                    queryResult.RemoveAt(0); /* as a result no base jur has been found */
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getJurisFeesWithFinancialTransIdExeptSrvcType() -Data["
                            + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFeesWithFinancialTransIdExeptSrvcType() @ " + e.Message, e);
            }
            finally
            {
                /* Closing database connection */
                if (connection != null)
                    connection.Close();
                if (queryReader != null)
                    queryReader.Close();
                if (queryCommand != null)
                    queryCommand.Dispose();
            }
            logger.debug("Ending VehicleFeeDaoSql.getJurisFeesWithFinancialTransIdExeptSrvcType()");
            return (VehicleFeeDto[])queryResult.ToArray(typeof(VehicleFeeDto));
        }

        /// <summary>
        /// Reads base, CAD and USD fee and credit totals for one fleet supplement and jurisdiction
        /// into the ref arguments. The outputs are assigned only when the query returns a row.
        /// Otherwise the caller's values are left unchanged, so callers should set them before
        /// calling.
        /// </summary>
        public void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal cadallFee, ref decimal cadallCrdt, ref decimal usdallFee, ref decimal usdCreditM, Boolean axvInConvertedData)
        {
            logger.debug("Entering VehicleFeeDaoSql getVehiclesFees()");
            const string sLoggerErrormsg = "Exception in VehicleFeeDaoSql getVehiclesFees() -Data[";
            IDbConnection connection = null;
            IDbCommand queryCommand = null;
            IDataReader queryReader = null;
            string queryStatement = "";

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("fltExpMm", fltExpMm);
            paras.Add("supNbr", supNbr);
            paras.Add("baseJur", baseJur);
            paras.Add("baseFee", baseFee);
            paras.Add("baseCrdt", baseCrdt);
            paras.Add("allFee", cadallFee);
            paras.Add("allCrdt", cadallCrdt);
            try
            {
                // The service-type filter depends on two inputs: the converted-data flag passed in
                // and the VehicleWiseRefund setting.
                string vehWiseRfnd = UtilSettings.VehicleWiseRefund;
                // FETCH_VEH_FEE has three format placeholders. Filling them with empty strings
                // leaves every service type in.
                if (axvInConvertedData || vehWiseRfnd == "N")
                {
                    queryStatement = String.Format(FETCH_VEH_FEE, "", "", "");
                }
                else
                {
                    // In all other cases, each of the three placeholders gets a condition that
                    // excludes service type 'DEV'.
                    queryStatement = String.Format(FETCH_VEH_FEE, " AND VS.SRVC_TYPE_IND NOT IN ('DEV')", "AND VS.SRVC_TYPE_IND NOT IN ('DEV')", "AND VS.SRVC_TYPE_IND NOT IN ('DEV')");
                }
                connection = _daoImpl.getDatabaseConnection();
                queryCommand = _daoImpl.CreateIDbCommand(connection, queryStatement);
                // Six parameters are always bound, with JUR_IN carrying the jurisdiction passed
                // in.
                IDbDataParameter[] queryParameters = _daoImpl.CreateIDbDataParameter(queryCommand, 6);
                _daoImpl.PopulateIDbDataParameter(queryParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(queryParameters[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(queryParameters[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[5], "JUR_IN", baseJur);
                foreach (IDbDataParameter queryParam in queryParameters)
                {
                    queryCommand.Parameters.Add(queryParam);
                }
                queryReader = queryCommand.ExecuteReader();

                // Only the first row is read. Any further rows the query returns are ignored.
                if (queryReader.Read())
                {
                    baseFee = _daoImpl.getDecimalValue(queryReader, "BASEFEE");
                    baseCrdt = _daoImpl.getDecimalValue(queryReader, "BASECRDT");
                    cadallFee = _daoImpl.getDecimalValue(queryReader, "CADALLFEE");
                    cadallCrdt = _daoImpl.getDecimalValue(queryReader, "CADALLCRDT");
                    usdallFee = _daoImpl.getDecimalValue(queryReader, "USDALLFEE");
                    usdCreditM = _daoImpl.getDecimalValue(queryReader, "USDALLCRDT");
                } 
            }
            catch (Exception e)
            {
                logger.fatal(sLoggerErrormsg + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + e);
                throw new Exception("Exception :VehicleFeeDaoSql getVehiclesFees() @ " + e.Message, e);
            }
            finally
            {
                /* Closing database connection */
                if (connection != null)
                    connection.Close();
                if (queryReader != null)
                    queryReader.Close();
                if (queryCommand != null)
                    queryCommand.Dispose();

            }
            logger.debug("exiting VehicleFeeDaoSql getVehiclesFees()");
        }

        /// <summary>
        /// Reads base and all-jurisdiction fee and credit totals from
        /// GET_VEHICLE_FEES_ERROR_CORRECTION into the ref arguments. It uses the same six
        /// parameters as getVehiclesFees but fixed SQL with no service-type variation.
        /// </summary>
        public void getVehicleFeesErrorCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, String baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt)
        {
            logger.debug("Entering VehicleFeeDaoSql.getVehicleFeesErrorCorrection()");
            IDbConnection connection = null;
            IDbCommand queryCommand = null;
            IDataReader queryReader = null;

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("fltExpMm", fltExpMm);
            paras.Add("supNbr", supNbr);
            paras.Add("baseJur", baseJur);
            paras.Add("baseFee", baseFee);
            paras.Add("baseCrdt", baseCrdt);
            paras.Add("allFee", allFee);
            paras.Add("allCrdt", allCrdt);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                queryCommand = _daoImpl.CreateIDbCommand(connection, GET_VEHICLE_FEES_ERROR_CORRECTION);
                IDbDataParameter[] queryParameters = _daoImpl.CreateIDbDataParameter(queryCommand, 6);
                _daoImpl.PopulateIDbDataParameter(queryParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(queryParameters[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(queryParameters[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[5], "JUR_IN", baseJur);
                foreach (IDbDataParameter queryParam in queryParameters)
                {
                    queryCommand.Parameters.Add(queryParam);
                }
                queryReader = queryCommand.ExecuteReader();

                // As in getVehiclesFees, the four outputs are assigned only when a row exists, and
                // only that first row is read.
                if (queryReader.Read())
                {
                    baseFee = _daoImpl.getDecimalValue(queryReader, "BASEFEE");
                    baseCrdt = _daoImpl.getDecimalValue(queryReader, "BASECRDT");
                    allFee = _daoImpl.getDecimalValue(queryReader, "ALLFEE");
                    allCrdt = _daoImpl.getDecimalValue(queryReader, "ALLCRDT");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.getVehicleFeesErrorCorrection() -Data[" + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleFeeDaoSql.getVehicleFeesErrorCorrection() @ " + e.Message, e);
            }
            finally
            {
                /* Closing database connection */
                if (connection != null)
                    connection.Close();
                if (queryReader != null)
                    queryReader.Close();
                if (queryCommand != null)
                    queryCommand.Dispose();
            }
            logger.debug("exiting VehicleFeeDaoSql.getVehicleFeesErrorCorrection()");
        }

        /// <summary>
        /// Runs GET_HALF_PAYMENT_AMT for one fleet supplement and stores the first column of the
        /// first row in totalFeeAmt.
        /// </summary>
        public void getHalfPaymentAmount(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, ref decimal totalFeeAmt, ref decimal secondHalfAmt)
        {
            IDbConnection connection = null;
            IDbCommand queryCommand = null;
            IDataReader queryReader = null;

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpYear", fltExpYear);
            paras.Add("fltExpMonth", fltExpMonth);
            paras.Add("supNbr", supNbr);
            // The ref values are logged as they were when the call began, before any assignment.
            paras.Add("totalFeeAmt", totalFeeAmt);
            paras.Add("secondHalfAmt", secondHalfAmt);

            logger.debug("Entering VehicleFeeDaoSql.getHalfPaymentAmount()");
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                queryCommand = _daoImpl.CreateIDbCommand(connection, GET_HALF_PAYMENT_AMT);
                IDbDataParameter[] queryParameters = _daoImpl.CreateIDbDataParameter(queryCommand, 5);
                _daoImpl.PopulateIDbDataParameter(queryParameters[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(queryParameters[3], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(queryParameters[4], "sup_nbr", supNbr);
                foreach (IDbDataParameter queryParam in queryParameters)
                {
                    queryCommand.Parameters.Add(queryParam);
                }
                queryReader = queryCommand.ExecuteReader();
                // With no row, totalFeeAmt keeps the value the caller passed in.
                if (queryReader.Read())
                {
                    // The column is read by position, not by name, and a database NULL becomes
                    // 0.00. For example, a NULL sum gives 0.00 and a value of 125.50 gives 125.50.
                    totalFeeAmt = queryReader[0] == DBNull.Value ? 0.00m : Convert.ToDecimal(queryReader[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.getHalfPaymentAmount()- Data [" + SerializationUtil.GiveStringOfParas(paras) + "]@" + e.Message, e);
                throw new Exception("Exception in VehicleFeeDaoSql.getHalfPaymentAmount()@" + e.Message);
            }
            finally
            {
                /* Closing database connection */
                if (queryReader != null)
                    queryReader.Close();
                if (queryCommand != null)
                    queryCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting VehicleFeeDaoSql.getHalfPaymentAmount()");
        }

        /// <summary>
        /// Runs the second-half fee query for one fleet supplement with a filter chosen by
        /// feesType. The result signals only whether any row exists: a new BaseVehFeesDto when at
        /// least one row is read, otherwise null.
        /// </summary>
        public BaseVehFeesDto getBaseVehiclesFeesForSecondHalf(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, int feesType)
        {
            logger.debug("Entering  VehicleFeeDaoSql getBaseVehiclesFeesForSecondHalf()");
            BaseVehFeesDto dtoRow = null;

            IDbConnection connection = null;
            IDbCommand queryCommand = null;
            IDataReader queryReader = null;

            string queryStatement = "";

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("fltExpMm", fltExpMm);
            paras.Add("supNbr", supNbr);
            try
            {
                // feesType 1 uses FETCH_SECOND_HALF_AMT as it is, with no check against
                // deleted-vehicle fees.
                if (feesType == 1)
                {
                    queryStatement = FETCH_SECOND_HALF_AMT;
                }
                // feesType 2 keeps only rows for which the DELETED_VEHICLE_FEES subquery finds a
                // match.
                if (feesType == 2)
                {
                    queryStatement = FETCH_SECOND_HALF_AMT + " AND EXISTS " + DELETED_VEHICLE_FEES;
                }
                // feesType 3 is the opposite of type 2: it keeps only rows with no match in the
                // DELETED_VEHICLE_FEES subquery.
                if (feesType == 3)
                {
                    queryStatement = FETCH_SECOND_HALF_AMT + " AND NOT EXISTS" + DELETED_VEHICLE_FEES;
                }

                /* open database connection */
                connection = _daoImpl.getDatabaseConnection();

                /* open loaded statement */
                queryCommand = _daoImpl.CreateIDbCommand(connection, queryStatement);
                IDbDataParameter[] queryParameters = _daoImpl.CreateIDbDataParameter(queryCommand, 5);
                _daoImpl.PopulateIDbDataParameter(queryParameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(queryParameters[2], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(queryParameters[3], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(queryParameters[4], "SUP_NBR", supNbr);
                // AddRange attaches all five bound parameters at once, in the same way the loops
                // in the other methods do.
                _daoImpl.AddRange(queryCommand, queryParameters);

                /* execute the above prepared statement */
                queryReader = queryCommand.ExecuteReader();
                // No columns are copied, so the returned DTO's fields keep their defaults. Callers
                // can only check the result for null.
                if (queryReader.Read())
                {
                    dtoRow = new BaseVehFeesDto();
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql getBaseVehiclesFeesForSecondHalf() -Data["
                            + SerializationUtil.GiveStringOfParas(paras) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleFeeDaoSql getBaseVehiclesFeesForSecondHalf() @ " + e.Message, e);
            }
            finally
            {
                /* Closing database connection */
                if (connection != null)
                    connection.Close();
                if (queryReader != null)
                    queryReader.Close();
                if (queryCommand != null)
                    queryCommand.Dispose();
            }
            logger.debug("exiting VehicleFeeDaoSql getBaseVehiclesFeesForSecondHalf()");
            return dtoRow;
        }

    }
}
