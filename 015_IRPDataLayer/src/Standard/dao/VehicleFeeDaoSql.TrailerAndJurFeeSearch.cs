/*
 * Reads fee and credit totals for a fleet supplement from the database through the shared _daoImpl
 * helper, which supplies the connection, builds commands and parameters and reads typed column
 * values. Each method follows the same order: get a connection, create the command, fill an array
 * of named parameters, attach them, execute a reader and map rows into arrays or DTOs, then close
 * the connection, reader and command in a finally block. On any failure each method logs its input
 * values at fatal level and rethrows a new Exception that wraps the original. The two search
 * methods add filter conditions and parameters only for inputs that are set, so the number of
 * parameters depends on the arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleFeeDaoSql : BasicDao, VehicleFeeDao
    {
        /// <summary>
        /// Returns the Client's Jur fee Annual fees and Proration credit
        /// </summary> 
        /// <returns>decimal array</returns> 
        public decimal[] getTrailerFees(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo)
        {
            // The three handles start null so the finally block releases only what was actually
            // created before a failure.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            // Element 0 holds the annual fee (IRP_FEE_M) and element 1 the proration credit
            // (CREDIT_M); both stay 0 when the query returns no row.
            decimal[] trailerFees = new decimal[2];
            logger.debug("Entering VehicleFeeDaoSql.getTrailerFees()");
            // The input values are collected only so the catch block can write them into the fatal
            // log entry.
            Dictionary<String, Object> logParamMap = new Dictionary<String, Object>();
            logParamMap.Add("accountNo", accountNo);
            logParamMap.Add("fltNo", fltNo);
            logParamMap.Add("fltExpYear", fltExpYear);
            logParamMap.Add("fltExpMonth", fltExpMonth);
            logParamMap.Add("suppNo", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_TRAILER_FEES);
                // The helper is asked for exactly five parameters, one for each Populate call
                // below; changing the query's placeholders means changing this count and those
                // calls together.
                IDbDataParameter[] cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "account_nbr", accountNo);
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "fl_nbr", fltNo);
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(cmdParams[3], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(cmdParams[4], "sup_nbr", suppNo);

                for (int i = 0; i < cmdParams.Length; i++)
                {
                    cmd.Parameters.Add(cmdParams[i]);
                }

                dataReader = cmd.ExecuteReader();

                // Only the first row is read; any further rows are ignored, and with no row the
                // array keeps its zeros.
                if (dataReader.Read())
                {
                    trailerFees[0] = _daoImpl.getDecimalValue(dataReader, "IRP_FEE_M");
                    trailerFees[1] = _daoImpl.getDecimalValue(dataReader, "CREDIT_M");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton VehicleFeeDaoSql.getTrailerFees()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "]@ " + ex);
                // The new Exception keeps the original as its InnerException, so callers get one
                // exception type whatever the database error was.
                throw new Exception("Exception in VehicleFeeDaoSql.getTrailerFees()@" + ex.Message, ex);
            }
            finally
            {
                // This runs on both the success and the failure path, and each handle is checked
                // for null because the failure may happen before it is assigned.
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleFeeDaoSql.getTrailerFees()");
            return trailerFees;
        }

        /// <summary>
        /// Returns the Client's Jur fee Annual fees and Proration credit without refund amt
        /// </summary> 
        /// <returns>list of jurisdiction and fee pairs, base jurisdiction first</returns> 
        public List<KeyValuePair<string, decimal[]>> getJurisFeesWithOutRefundAmt(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo, string baseJuris, bool isAXVinConvertedData)
        {
            logger.debug("Entering VehicleFeeDaoSql.getJurisFeesWithOutRefundAmt()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            // Set when any row's jurisdiction matches baseJuris ignoring case; it triggers the
            // rebuild of the base entry after all rows are read.
            bool baseJurIsPresent = false;
            // A list rather than a dictionary keeps the row order of the query (ORDER BY A.JUR)
            // and lets the base jurisdiction sit at index 0.
            List<KeyValuePair<string, decimal[]>> JursCreditMap = new List<KeyValuePair<string, decimal[]>>();
            Dictionary<String, Object> logParamMap = new Dictionary<String, Object>();
            logParamMap.Add("clientNo", clientNo);
            logParamMap.Add("fltNo", fltNo);
            logParamMap.Add("fltExpMm", fltExpMm);
            logParamMap.Add("fltExpCcYy", fltExpCcYy);
            logParamMap.Add("supNo", supNo);
            logParamMap.Add("baseJuris", baseJuris);

            // The final SQL is built in two String.Format passes: the stored query supplies the
            // first {0}, and the WHERE tail appended below carries a second {0} that only the
            // second pass fills.
            string FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1;

            // For data that is not AX VIN converted, rows with service type DEV are excluded; for
            // converted data the placeholder becomes empty and DEV rows stay in.
            if (!isAXVinConvertedData)
            {
                FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1 = string.Format(FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT, " AND B.SRVC_TYPE_IND NOT IN ('DEV') ");
            }
            else
            {
                FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1 = string.Format(FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT, string.Empty);
            }

            // The tail is appended only after the first Format so that its {0} survives to the
            // second pass; a literal brace left in the first result would make the second Format
            // throw a FormatException.
            FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1 += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                                                    "                     AND A.FL_NBR = @FL_NBR_IN \r\n" +
                                                    "                     AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                                                    "                     AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                                                    "                     AND A.SUP_NBR= @SUP_NBR_IN\r\n" +
                                                    "                     {0}                     \r\n" +
                                                    "                     GROUP BY A.JUR ORDER BY A.JUR";

            // The same DEV choice is applied to the appended tail, so the stored query and the
            // tail filter on B.SRVC_TYPE_IND under the same flag.
            if (!isAXVinConvertedData)
            {
                FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1 = string.Format(FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1, " AND B.SRVC_TYPE_IND != 'DEV' ");
            }
            else
            {
                FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1 = string.Format(FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1, string.Empty);
            }

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_JURIS_FEE_WITH_OUT_REFUND_AMT1);
                // Five parameters, one for each @..._IN placeholder in the tail, each populated
                // under the placeholder's name.
                IDbDataParameter[] cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 5);

                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(cmdParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(cmdParams[4], "SUP_NBR_IN", supNo);

                for (int i = 0; i < cmdParams.Length; i++)
                {
                    cmd.Parameters.Add(cmdParams[i]);
                }

                dataReader = cmd.ExecuteReader();

                // Each row is one jurisdiction because the query groups by A.JUR; the value array
                // holds the fee first and the credit second, the same layout as the trailer fee
                // methods.
                while (dataReader.Read())
                {
                    string jur = _daoImpl.getStringValue(dataReader, "JUR");
                    decimal creditM = _daoImpl.getDecimalValue(dataReader, "CREDIT_M");
                    if (StringUtil.equalsIgnoreCase(jur, baseJuris))
                    {
                        baseJurIsPresent = true;
                    }
                    decimal[] jursCreditFee = { _daoImpl.getDecimalValue(dataReader, "IRP_FEE_M"), creditM};
                    KeyValuePair<string, decimal[]> jurisno = new KeyValuePair<string, decimal[]>(jur, jursCreditFee);

                    // A base jurisdiction row is inserted at the front, pushing earlier entries
                    // back; a row with a null JUR that does not match baseJuris is dropped.
                    if (StringUtil.equalsIgnoreCase(jurisno.Key, baseJuris))
                    {
                        JursCreditMap.Insert(0, jurisno);
                    }
                    else if (jurisno.Key != null)
                    {
                        JursCreditMap.Add(jurisno);
                    }

                }

                // All rows are now held in the list, so the database handles are released before
                // the reordering; the finally block runs these closes again and covers the
                // exception path.
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
                if (cmd != null)
                    cmd.Dispose();

                // Rebuilds the base entry under the caller's spelling of baseJuris. Example: rows
                // "AZ" (100, 10) and "ca" (200, 20) with baseJuris "CA" give [ca, AZ] after the
                // loop and [CA (200, 20), AZ (100, 10)] after this block.
                if (baseJurIsPresent)
                {
                    List<KeyValuePair<string, decimal[]>> customizeBaseJurList = new List<KeyValuePair<string, decimal[]>>();
                    decimal credit = 0.0m;

                    // This lookup and the removal below compare keys ignoring case, as the
                    // match against baseJuris above does.
                    var creditM = JursCreditMap.Where(x => StringUtil.equalsIgnoreCase(x.Key, baseJuris)).Select(y => y);


                    // LastOrDefault of the value array is the credit and FirstOrDefault is the
                    // fee; credit starts at 0.0m, so the sum equals the first matching entry's
                    // credit. A match exists because baseJurIsPresent was set by the same
                    // case-insensitive comparison.
                    credit = credit + creditM.FirstOrDefault().Value.LastOrDefault();
                    decimal[] jursCreditFee = { creditM.FirstOrDefault().Value.FirstOrDefault(), credit};

                    KeyValuePair<string, decimal[]> customizeJursCreditFee = new KeyValuePair<string, decimal[]>(baseJuris, jursCreditFee);

                    // Every entry matching baseJuris ignoring case is removed, then the single
                    // rebuilt entry is inserted at index 0, so the result holds exactly one base
                    // entry, in first place.
                    JursCreditMap = JursCreditMap.Where(x => !StringUtil.equalsIgnoreCase(x.Key, baseJuris)).ToList();
                    JursCreditMap.Insert(0, customizeJursCreditFee);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getJurisFeesWithOutRefundAmt() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] " +
                    "Exception @ " + ex);
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFeesWithOutRefundAmt() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Ending VehicleFeeDaoSql.getJurisFeesWithOutRefundAmt()");
            return JursCreditMap;
        }

        /// <summary>
        /// Returns the Client's Jur fee Annual fees and Proration credit without refund amt
        /// </summary> 
        /// <returns>decimal array</returns> 
        public decimal[] getTrailerFeesWithOutRefundAmt(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo)
        {
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            // Same layout as getTrailerFees: [0] annual fee, [1] credit, zeros when no row is
            // found.
            decimal[] trailerFees = new decimal[2];
            logger.debug("Entering VehicleFeeDaoSql.getTrailerFeesWithOutRefundAmt()");
            Dictionary<String, Object> logParamMap = new Dictionary<String, Object>();
            logParamMap.Add("accountNo", accountNo);
            logParamMap.Add("fltNo", fltNo);
            logParamMap.Add("fltExpYear", fltExpYear);
            logParamMap.Add("fltExpMonth", fltExpMonth);
            logParamMap.Add("suppNo", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // GET_TRAILER_FEES_WITH_OUT_REFUND_AMT takes the same five named parameters as
                // GET_TRAILER_FEES, so the binding below mirrors that method.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_TRAILER_FEES_WITH_OUT_REFUND_AMT);
                IDbDataParameter[] cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "account_nbr", accountNo);
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "fl_nbr", fltNo);
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(cmdParams[3], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(cmdParams[4], "sup_nbr", suppNo);

                for (int i = 0; i < cmdParams.Length; i++)
                {
                    cmd.Parameters.Add(cmdParams[i]);
                }

                dataReader = cmd.ExecuteReader();

                // Only the first row is used, as in getTrailerFees.
                if (dataReader.Read())
                {
                    trailerFees[0] = _daoImpl.getDecimalValue(dataReader, "IRP_FEE_M");
                    trailerFees[1] = _daoImpl.getDecimalValue(dataReader, "CREDIT_M");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception VehicleFeeDaoSql.getTrailerFeesWithOutRefundAmt()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "]@ " + ex);
                throw new Exception("Exception in VehicleFeeDaoSql.getTrailerFeesWithOutRefundAmt()@" + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleFeeDaoSql.getTrailerFeesWithOutRefundAmt()");
            return trailerFees;
        }

        /// <summary>
        /// This method search Jur Fee based upon parameters.
        /// </summary>
        /// <returns>VehicleFeeDto array</returns>
        public VehicleFeeDto[] searchJurFee(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin)
        {
            logger.debug("Entering VehicleFeeDaoSql searchJurFee()");
            VehicleFeeDto accountDetailDto = null;
            List< VehicleFeeDto > listird = new List< VehicleFeeDto >(); 
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            String sql1 = "";
            // Counts the optional conditions added below and sizes the parameter array, so each
            // condition block and its matching Populate block must use the same test.
            int params_count = 0;
            IDbCommand cmd1 = null;
            IDataReader dataReader1 = null;
            Dictionary<String, Object> logParamMap = new Dictionary<String, Object>();
            logParamMap.Add("accountNbr", accountNbr);
            logParamMap.Add("fltNbr", fleetNumber);
            logParamMap.Add("fltExpCcYy", fleetExpYear);
            logParamMap.Add("supNbr", suppNo);
            logParamMap.Add("vin", vin);
            try
            {
                //Building the query
                string vehicleFilterCond = " WHERE A.ACCOUNT_NBR = C.ACCOUNT_NBR AND A.FL_NBR = C.FL_NBR AND A.FL_EXP_CCYY= C.FL_EXP_CCYY AND A.FL_EXP_MM = C.FL_EXP_MM AND A.SUP_NBR = C.SUP_NBR AND C.SUP_STAT_IND NOT IN ('O','D') ";
                // An account number of 0 or less means no account filter; fleet number and expiry
                // year below follow the same rule.
                if (accountNbr > 0)
                {
                    vehicleFilterCond = ConcateSqlQueryUtil.concateSqlQuery(vehicleFilterCond, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    params_count++;
                }
                if (fleetNumber > 0)
                {
                    vehicleFilterCond = ConcateSqlQueryUtil.concateSqlQuery(vehicleFilterCond, " A.FL_NBR = @FL_NBR_IN ");
                    params_count++;
                }
                if (fleetExpYear > 0)
                {
                    vehicleFilterCond = ConcateSqlQueryUtil.concateSqlQuery(vehicleFilterCond, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    params_count++;
                }
                // The supplement filter applies at 0 and above, so supplement 0 is a real value
                // and only a negative number turns the filter off.
                if (suppNo >= 0)
                {
                    vehicleFilterCond = ConcateSqlQueryUtil.concateSqlQuery(vehicleFilterCond, " A.SUP_NBR = @SUP_NBR_IN ");
                    params_count++;
                }
                // Matches vehicles whose VIN, trimmed and upper-cased in SQL, equals the trimmed
                // parameter; the value is also upper-cased and trimmed in code before binding.
                if (StringUtil.isNotBlank(vin))
                {
                    vehicleFilterCond = ConcateSqlQueryUtil.concateSqlQuery(vehicleFilterCond, " A.VEH_ID in(SELECT DISTINCT(VEH_ID) FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH WHERE rtrim(ltrim(UPPER(VIN_ID))) = rtrim(ltrim(@VIN))  )  ");
                    params_count++;
                }
                conn = _daoImpl.getDatabaseConnection();
                // Joins the filter to tables C and F on the fleet key, takes the latest CD_JUR row
                // per jurisdiction by JUR_SRVC_TS, and returns one row per jurisdiction and
                // country code, sorted by country code.
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_FETCH_JUR_FEE1 +  vehicleFilterCond + " AND C.ACCOUNT_NBR = F.ACCOUNT_NBR AND C.FL_NBR = F.FL_NBR AND C.FL_EXP_CCYY = F.FL_EXP_CCYY AND C.FL_EXP_MM = F.FL_EXP_MM " +
                                               " AND A.JUR= B.JUR " +
                                               "and B.JUR_SRVC_TS = (select Max(JUR_SRVC_TS) from " + BasicDao.SCHEMA_CD + ".CD_JUR WHERE JUR=B.JUR) " +
                                               "GROUP BY B.JUR ,B.COUNTRY_CODE_IND order by B.COUNTRY_CODE_IND  ASc ");
                sql1 = ConcateSqlQueryUtil.concateSqlQuery(SQL_FETCH_JUR_FEE2 + sql1 + vehicleFilterCond, " A.JUR = @JUR GROUP BY A.JUR");
                // j walks the array in the same order the conditions were added; with all five
                // filters set, params_count is 5 and j ends at 5.
                IDbDataParameter[] cmdParams = _daoImpl.CreateIDbDataParameter(cmd, params_count);
                int j = 0;
                if ( accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter( cmdParams[j++], "ACCOUNT_NBR_IN", accountNbr);
                }
                if ( fleetNumber > 0)
                {
                    _daoImpl.PopulateIDbDataParameter( cmdParams[j++], "FL_NBR_IN", fleetNumber);
                }
                if ( fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParams[j++], "FL_EXP_CCYY_IN", fleetExpYear);
                }
                if ( suppNo >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParams[j++], "SUP_NBR_IN", suppNo);
                }
                if (StringUtil.isNotBlank(vin))
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParams[j++], "VIN", vin.ToUpper().Trim());
                }

                for (int i = 0; i < cmdParams.Length; i++)
                {
                    cmd.Parameters.Add(cmdParams[i]);
                }
                dataReader = cmd.ExecuteReader();
                int i1 = params_count = params_count + 1;
                while (dataReader.Read())
                {
                    // The key fields on each DTO come from the arguments, not from the row, so an
                    // unset filter such as fleetNumber 0 is stored as given.
                    accountDetailDto = new VehicleFeeDto();
                    accountDetailDto.setCarrierAcNbr( accountNbr);
                    accountDetailDto.setFltNbr( fleetNumber);
                    accountDetailDto.setFltExpCcYy ( fleetExpYear);
                    accountDetailDto.setSupNbr( suppNo);
                    accountDetailDto.setJur( _daoImpl.getStringValue(dataReader, "JUR"));
                    accountDetailDto.setCountryCodeInd( _daoImpl.getStringValue(dataReader, "COUNTRY_CODE_IND"));
                    accountDetailDto.IrpFeeM = _daoImpl.getDecimalValue(dataReader, "JURIS_FEE");
                    accountDetailDto.CreditM = _daoImpl.getDecimalValue(dataReader, "CREDIT_FEE");
                    accountDetailDto.ExcessCreditM = _daoImpl.getDecimalValue(dataReader, "Excess_credit");
                    // The full vehicle amount is fee minus credit for each row; JURIS_FEE 300 and
                    // CREDIT_FEE 120 give VehFullM 180.
                    accountDetailDto.VehFullM = _daoImpl.getDecimalValue(dataReader, "JURIS_FEE") - _daoImpl.getDecimalValue(dataReader, "CREDIT_FEE");
                    listird.Add( accountDetailDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleFeeDaoSql searchJurFee() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + ex);
                throw new Exception("Exception :VehicleFeeDaoSql searchJurFee() @ " + ex.Message, ex);
            }
            finally
            {
                // Readers are closed before their commands and the connection last; the null
                // checks cover failures before a handle is created.
                if (dataReader != null)
                    dataReader.Close();
                if (dataReader1 != null)
                    dataReader1.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (cmd1 != null)
                    cmd1.Dispose();
                if (conn != null)
                    conn.Close();

            }
            logger.debug("exiting VehicleFeeDaoSql searchJurFee()");
            return listird.ToArray();
        }

       
        /// <summary>
        /// Returns one BaseVehFeesDto per row of the base fee query filtered by the set arguments;
        /// each DTO carries the input keys and, when a second run of the same query returns a row,
        /// the BASE_M and BASE_CREDIT_M of the current outer row.
        /// </summary>
        public List<BaseVehFeesDto> searchBaseJurFeesForJur(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin)
        {
            // The optional conditions built below are appended to this stored query after two
            // spaces.
            String SQL = SQL_GET_BASE_JUR_FEE_FOR_JUR;
            logger.debug("Entering VehicleFeeDaoSql searchBaseJurFeesForJur()");
            BaseVehFeesDto baseVehFeesDto = null;
            List<BaseVehFeesDto> baseVehFees = new List<BaseVehFeesDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            String sql = "";
            // Sizes both the outer parameter array and each inner one, so the five tests here, in
            // the Populate block and inside the loop must stay identical.
            int params_count = 0;
            IDbCommand cmd1 = null;
            IDataReader dataReader1 = null;
            Dictionary<String, Object> logParamMap = new Dictionary<String, Object>();
            logParamMap.Add("ACCOUNT_NBR", accountNbr);
            logParamMap.Add("FLT_NBR", fleetNumber);
            logParamMap.Add("FLT_EXP_CCYY", fleetExpYear);
            logParamMap.Add("SUP_NBR", suppNo);
            logParamMap.Add("VIN", vin);
            try
            {
                //Building the query
                if (accountNbr > 0)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    params_count++;
                }
                if (fleetNumber > 0)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_NBR = @FL_NBR ");
                    params_count++;
                }
                if (fleetExpYear > 0)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    params_count++;
                }
                // As in searchJurFee, supplement 0 is filtered on and a negative value turns the
                // filter off.
                if (suppNo >= 0)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.SUP_NBR = @SUP_NBR ");
                    params_count++;
                }
                if (StringUtil.isNotBlank(vin))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.VEH_ID IN (SELECT DISTINCT(VEH_ID) FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH WHERE UPPER(VIN_ID) = @VIN)");
                    params_count++;
                }
                SQL = SQL + "  " + sql;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL);

                IDbDataParameter[] cmdParams = _daoImpl.CreateIDbDataParameter(cmd, params_count);
                int j = 0;
                if (accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParams[j++], "ACCOUNT_NBR", accountNbr);
                }
                if (fleetNumber > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParams[j++], "FL_NBR", fleetNumber);
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParams[j++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (suppNo >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParams[j++], "SUP_NBR", suppNo);
                }
                if (StringUtil.isNotBlank(vin))
                {
                    _daoImpl.PopulateIDbDataParameter(cmdParams[j++], "VIN", vin.ToUpper().Trim());
                }

                for (int i = 0; i < cmdParams.Length; i++)
                {
                    cmd.Parameters.Add(cmdParams[i]);
                }
                dataReader = cmd.ExecuteReader();
                // Kept so that each inner command gets a parameter array of the same size as the
                // outer command.
                int base_m_param_count = params_count;
                while (dataReader.Read())
                {
                    // The index restarts for each outer row because every row builds a fresh
                    // parameter array.
                    int baseCount = 0;
                    // The previous row's inner reader and command are released before a new pair
                    // is made, so at most one inner pair is open at a time; the finally block
                    // releases the last one.
                    if (dataReader1 != null)
                        dataReader1.Close();
                    if (cmd1 != null)
                        cmd1.Dispose();
                    // The inner command runs the same SQL on the same connection while the outer
                    // reader is still open, so the connection must allow more than one active
                    // reader.
                    cmd1 = _daoImpl.CreateIDbCommand(conn, SQL);

                    IDbDataParameter[] baseCmdParams = _daoImpl.CreateIDbDataParameter(cmd1, base_m_param_count);

                    if (accountNbr > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(baseCmdParams[baseCount++], "ACCOUNT_NBR", accountNbr);
                    }
                    if (fleetNumber > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(baseCmdParams[baseCount++], "FL_NBR", fleetNumber);
                    }
                    if (fleetExpYear > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(baseCmdParams[baseCount++], "FL_EXP_CCYY", fleetExpYear);
                    }
                    if (suppNo >= 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(baseCmdParams[baseCount++], "SUP_NBR", suppNo);
                    }
                    if (StringUtil.isNotBlank(vin))
                    {
                        _daoImpl.PopulateIDbDataParameter(baseCmdParams[baseCount++], "VIN", vin.ToUpper());
                    }
                    for (int i = 0; i < baseCmdParams.Length; i++)
                    {
                        cmd1.Parameters.Add(baseCmdParams[i]);
                    }

                    dataReader1 = cmd1.ExecuteReader();

                    // A DTO is added for every outer row; BaseM and BaseCreditM keep their
                    // defaults unless the inner query returns a row.
                    baseVehFeesDto = new BaseVehFeesDto();
                    baseVehFeesDto.AccountNbr = accountNbr;
                    baseVehFeesDto.FltNbr = fleetNumber;
                    baseVehFeesDto.FltExpCcYy = fleetExpYear;
                    baseVehFeesDto.SupNbr = suppNo;
                    if (dataReader1.Read())
                    {
                        // The amounts are read from the outer reader's current row; the inner
                        // reader only decides whether they are set.
                        baseVehFeesDto.BaseM = _daoImpl.getDecimalValue(dataReader, "BASE_M");
                        baseVehFeesDto.BaseCreditM = _daoImpl.getDecimalValue(dataReader, "BASE_CREDIT_M");
                    }
                    
                    baseVehFees.Add(baseVehFeesDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleFeeDaoSql searchBaseJurFeesForJur() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + ex);
                throw new Exception("Exception :VehicleFeeDaoSql searchBaseJurFeesForJur() @ " + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (dataReader1 != null)
                    dataReader1.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (cmd1 != null)
                    cmd1.Dispose();
                if (conn != null)
                    conn.Close();

            }
            logger.debug("exiting VehicleFeeDaoSql searchBaseJurFeesForJur()");
            return baseVehFees;
        }

    }
}
