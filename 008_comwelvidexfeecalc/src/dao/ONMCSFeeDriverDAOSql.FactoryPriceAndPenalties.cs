/*
 * Reads and writes the fee tables for vehicles. It looks up factory prices by body style, model
 * year and axle count, reads interest-rate periods for a date range, reads and writes per-vehicle
 * interest and admin-fee penalty rows, looks up admin fees by jurisdiction and date, reads
 * supplement-type and refund indicators, and logs a base-fee record through a stored procedure.
 * Every method follows one pattern: get a connection from getDatabaseConnectionSql, build a
 * command with a 1200-second timeout, create and name its parameters, execute it, map the result,
 * and release the reader, command and connection in finally through disConnect. Calls share no
 * state beyond the static logger and query strings, and each call opens its own connection, so the
 * methods can be called in any order.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace com.welvidex.feecalc.dao
{
    public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// Static logger shared by every method of this class, used for ENTRY/EXIT tracing, query
        /// text and exception logging.
        /// </summary>
        private static readonly com.welvidex.feecalc.util.ILog logger = com.welvidex.feecalc.util.LogFactory.getLog("com.welvidex.feecalc.dao.ONMCSFeeDriverDAOSql");
        /// <summary>
        /// A row matches when MW_BODY equals the body style, or when MW_BODY1 equals it and the
        /// axle count either equals INS_INIT_FLG_AXLES or lies within MIN_AXLE..MAX_AXLE inclusive;
        /// the model year must also match. For example, body "TR" with 3 axles matches a row whose
        /// MW_BODY1 is "TR" and whose axle range is 2..4.
        /// </summary>
        private static string COFACPRICEQUERY = "SELECT  CO_FACTORY_PRICE FROM IRP_FACTORY_PRICE " + "WHERE (MW_BODY = @BODY_STYLE or (MW_BODY1 = @BODY_STYLE and INS_INIT_FLG_AXLES =  @AXLES) or(MW_BODY1 = @BODY_STYLE and  @AXLES between MIN_AXLE and MAX_AXLE) or (MW_BODY1 = @BODY_STYLE and  @AXLES between MIN_AXLE and MAX_AXLE))" + " AND CO_MODEL_YEAR = @VEH_CCYY";
        /// <summary>
        /// Same matching rules as the CO query, run against IRP_NEW_FACT_PRICE and its
        /// NV_MODEL_YEAR column.
        /// </summary>
        private static string NVFACPRICEQUERY = "SELECT NV_FACTORY_PRICE FROM IRP_NEW_FACT_PRICE " + "WHERE (MW_BODY = @BODY_STYLE or (MW_BODY1 = @BODY_STYLE and INS_INIT_FLG_AXLES =  @AXLES) or(MW_BODY1 = @BODY_STYLE and  @AXLES between MIN_AXLE and MAX_AXLE))" + " AND NV_MODEL_YEAR = @VEH_CCYY";





        /// <summary>
        /// Returns CO_FACTORY_PRICE from the first row matching the body style, model year and axle
        /// count, or 0.0 when no row matches. The query has no ORDER BY, so when several rows
        /// match, the database decides which one is read first. A return of 0.0 cannot be told
        /// apart from a stored price of zero.
        /// </summary>
        public double getFacPriceCO(string vehType, int modelYear, int axles)
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;

            // Stays 0.0 unless a row is read, and this is the value returned on "not found".
            double result = 0.0d;

            logger.Debug("Query = " + COFACPRICEQUERY);

            try
            {
                // Each call opens its own connection, which the finally block hands back through
                // disConnect.
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = COFACPRICEQUERY;
                ps.CommandTimeout = 1200;

                // The parameters are created from the command, so they match its provider, and
                // they are named before any is added to the command.
                var param = new DbParameter[3];

                for (int i = 0; i < param.Length; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("BODY_STYLE");
                param[0].Value = vehType;

                param[1].ParameterName = this.getParameterString("VEH_CCYY");
                // The model year is bound as text, so 2015 is sent as "2015" for comparison with
                // CO_MODEL_YEAR.
                param[1].Value = Convert.ToString(modelYear);

                param[2].ParameterName = this.getParameterString("AXLES");
                // Convert.ToInt16 throws OverflowException for axle counts outside -32768..32767;
                // the generic handler below turns that into an Exception that names only the
                // query.
                param[2].Value = Convert.ToInt16(axles);


                for (int i = 0; i < param.Length; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                rs = ps.ExecuteReader();

                // Only the first row is read; any further matches are ignored.
                if (rs.Read())
                {
                    result = Convert.ToDouble(rs["CO_FACTORY_PRICE"]);
                    logger.Debug("CO_FACTORY_PRICE = " + result.ToString() + " FROM TABLE IRP_FACTORY_PRICE  ");
                }
            }
            catch (DbException dbe)
            {
                // Database errors are logged with their stack trace and rethrown as DbException,
                // so callers can still catch the provider's error type.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Any other failure is logged at Warn level and replaced by a plain Exception
                // whose message holds the query text; the original exception is not attached.
                throw new Exception("Exception while executing the query :: " + COFACPRICEQUERY);
            }
            finally
            {
                // Runs on success and on failure; rs, ps or con may still be null if the failure
                // came before they were assigned.
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// Mirror of getFacPriceCO against IRP_NEW_FACT_PRICE: the same parameters, binding and
        /// error handling, returning NV_FACTORY_PRICE from the first matching row, or 0.0 when none
        /// matches.
        /// </summary>
        public double getFacPriceNV(string vehType, int modelYear, int axles)
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;

            double result = 0.0d;

            logger.Debug("Query = " + NVFACPRICEQUERY);

            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = NVFACPRICEQUERY;
                ps.CommandTimeout = 1200;

                var param = new DbParameter[3];

                for (int i = 0; i < param.Length; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("BODY_STYLE");
                param[0].Value = vehType;

                param[1].ParameterName = this.getParameterString("VEH_CCYY");
                // Bound as text, as in the CO lookup, to compare with NV_MODEL_YEAR.
                param[1].Value = Convert.ToString(modelYear);

                param[2].ParameterName = this.getParameterString("AXLES");
                // Axle counts outside the Int16 range throw here and are rethrown as a generic
                // Exception.
                param[2].Value = Convert.ToInt16(axles);


                for (int i = 0; i < param.Length; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                rs = ps.ExecuteReader();

                if (rs.Read())
                {
                    result = Convert.ToDouble(rs["NV_FACTORY_PRICE"]);
                    logger.Debug("NV_FACTORY_PRICE =  " + result.ToString() + " FROM  IRP_NEW_FACT_PRICE ");
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + NVFACPRICEQUERY);
            }
            finally
            {
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// Sends one vehicle base-fee record to the stored procedure in INSERTVEHICLEBASEFEE. The
        /// fleet key (query id, carrier account, fleet, registration year/month, supplement) comes
        /// from the record's Query, and the fee amounts come from the record itself. The returned
        /// int is the count reported by ExecuteNonQuery, not the OUT_SQLCODE output parameter,
        /// which this method does not read.
        /// </summary>
        public int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // The record must carry a Query, because every key value below is read from it.
            Query query = record.getQuery();

            int result = 0;

            DbConnection con = null;
            DbCommand ps = null;

            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                // StoredProcedure command type: the procedure binds the 16 parameters by name.
                ps.CommandType = CommandType.StoredProcedure;
                ps.CommandText = INSERTVEHICLEBASEFEE;
                ps.CommandTimeout = 1200;

                var param = new DbParameter[16];

                for (int i = 0; i < 16; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("qid");
                param[0].Value = query.getQueryId();

                param[1].ParameterName = this.getParameterString("carrAcctNum");
                param[1].Value = query.getCarrierAccountNumber();

                param[2].ParameterName = this.getParameterString("fltNbr");
                param[2].Value = query.getFleetNumber();

                param[3].ParameterName = this.getParameterString("fleetExpCCYY");
                param[3].Value = query.getRegYear();

                param[4].ParameterName = this.getParameterString("fleetExpMM");
                param[4].Value = query.getRegMonth();

                param[5].ParameterName = this.getParameterString("supNbr");
                param[5].Value = query.getSupplementNumber();

                param[6].ParameterName = this.getParameterString("in_vinlist");
                // All vehicle ids go to the procedure as one string, built by getListAsString with
                // '|' as the separator.
                param[6].Value = this.getListAsString(record.getVehicleIds(), '|');

                param[7].ParameterName = this.getParameterString("IRP_FEE_2ND_M");
                // Money amounts are converted to decimal before binding, so the procedure receives
                // exact numeric values.
                param[7].Value = Convert.ToDecimal(record.getIrpFeeSecondM());

                param[8].ParameterName = this.getParameterString("TRAILER_FEE_F");
                // A null trailer-fee flag is sent as an empty string; the cast to object makes
                // this a reference null check whatever the getter's return type.
                param[8].Value = (object)record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag();

                param[9].ParameterName = this.getParameterString("PERMIT_CRD_FEE_M");
                param[9].Value = Convert.ToDecimal(record.getPermitCreditFeeM());

                param[10].ParameterName = this.getParameterString("ADVALOREM_TAX_M");
                param[10].Value = Convert.ToDecimal(record.getAdvaloremTaxM());

                param[11].ParameterName = this.getParameterString("BASE_M");
                param[11].Value = Convert.ToDecimal(record.getBaseM());

                param[12].ParameterName = this.getParameterString("BASE_EXTRA_M");
                param[12].Value = Convert.ToDecimal(record.getBaseExtraM());

                param[13].ParameterName = this.getParameterString("TAG_CREDIT_M");
                param[13].Value = Convert.ToDecimal(record.getTagCreditM());

                param[14].ParameterName = this.getParameterString("lastUpdtUserId");
                // Fixed user id recorded as the last updater for every row this method writes.
                param[14].Value = "FeeCalc";

                // The output parameter has no value, so its DbType and Direction must be set
                // before execution.
                param[15].ParameterName = this.getParameterString("OUT_SQLCODE");
                param[15].DbType = DbType.Int32;
                param[15].Direction = ParameterDirection.Output;

                for (int i = 0; i < 16; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                // The number of affected rows reported by the provider; the procedure's own result
                // code stays in the output parameter.
                result = ps.ExecuteNonQuery();
                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                // Logged and rethrown as DbException, as in the lookup methods.
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // No reader is opened for a non-query, so disConnect receives null for it.
                this.disConnect(null, ps, con);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + result.ToString());
            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// Returns every interest-rate period produced by GET_INTEREST_RETE for the start and end
        /// dates, one InterestReateObj per row with its begin date, end date and rate. It returns
        /// an empty array, never null, when nothing matches. Row order is whatever the query
        /// produces.
        /// </summary>
        public InterestReateObj[] logLatePenaltyOrInterestFee(DateTime startDate, DateTime endDate)
        {
            logger.Debug("ENTRY logLatePenaltyOrInterestFee in MCSFEEDRIVERDAOSQL");
            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;
            InterestReateObj[] dates = null;

            List<InterestReateObj> dateList = new List<InterestReateObj>();

            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = GET_INTEREST_RETE;
                ps.CommandTimeout = 1200;

                // The query uses each date placeholder separately, so the start date is bound
                // three times (RATE_BEGIN_DT_1..3) and the end date three times
                // (RATE_END_DT_1..3).
                var param = new DbParameter[6];

                for (int i = 0; i < 6; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("RATE_BEGIN_DT_1");
                param[0].Value = startDate;

                param[1].ParameterName = this.getParameterString("RATE_BEGIN_DT_2");
                param[1].Value = startDate;

                param[2].ParameterName = this.getParameterString("RATE_END_DT_1");
                param[2].Value = endDate;

                param[3].ParameterName = this.getParameterString("RATE_END_DT_2");
                param[3].Value = endDate;

                param[4].ParameterName = this.getParameterString("RATE_BEGIN_DT_3");
                param[4].Value = startDate;

                param[5].ParameterName = this.getParameterString("RATE_END_DT_3");
                param[5].Value = endDate;

                for (int i = 0; i < 6; i++)
                {
                    ps.Parameters.Add(param[i]);
                }
                rs = ps.ExecuteReader();


                // Reads every row, unlike the single-row lookups in this class.
                while (rs.Read())
                {
                    InterestReateObj iRate = new InterestReateObj();
                    // GetDateTime throws on a NULL date, and that failure reaches the caller as a
                    // generic Exception naming the query.
                    iRate.setIntStartDate(rs.GetDateTime(rs.GetOrdinal("rate_begin_dt")));
                    iRate.setIntEndDate(rs.GetDateTime(rs.GetOrdinal("rate_end_dt")));
                    iRate.setInterestRate(Convert.ToDouble(rs["rate"]));
                    dateList.Add(iRate);
                }

                dateList.TrimExcess();
            }
            catch (DbException dbe)
            {
                // Database errors are rethrown here without being logged first.
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Error("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GET_INTEREST_RETE);
            }
            finally
            {
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT logLatePenaltyOrInterestFee in MCSFEEDRIVERDAOSQL");
            // Built after the finally block, so the array is only produced when the query
            // completed.
            dates = dateList.ToArray();
            return dates;
        }

        //get Last Interest Full Assessment Date
        public LateInterestOrPenaltyRequest getVehInterestRecord(int can, int fleetNbr, int fleetExpYear,
                int fleetExpMonth, int supplement, string vehId)
        {
            logger.Debug("ENTRY getVehInterestRecord in MCSFEEDRIVERDAOSQL");
            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;
            LateInterestOrPenaltyRequest lateInterestOrPenaltyRequest = null;

            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = GET_VEH_INTEREST_RECORD;
                ps.CommandTimeout = 1200;

                // The six key values are bound in the order the placeholders are named; the same
                // key set is used by setVehInterestRecord and setVehSupFeePenalty.
                var param = new DbParameter[6];

                for (int i = 0; i < 6; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("ACCOUNT_NBR");
                param[0].Value = can;

                param[1].ParameterName = this.getParameterString("FL_NBR");
                param[1].Value = fleetNbr;

                param[2].ParameterName = this.getParameterString("FL_EXP_CCYY");
                param[2].Value = fleetExpYear;

                param[3].ParameterName = this.getParameterString("FL_EXP_MM");
                param[3].Value = fleetExpMonth;

                param[4].ParameterName = this.getParameterString("SUP_NBR");
                param[4].Value = supplement;

                param[5].ParameterName = this.getParameterString("VEH_ID");
                param[5].Value = vehId;

                for (int i = 0; i < 6; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                rs = ps.ExecuteReader();


                // Only the first matching row is used.
                if (rs.Read())
                {
                    lateInterestOrPenaltyRequest = new LateInterestOrPenaltyRequest();
                    // Each date is tested against DBNull before GetDateTime, which would otherwise
                    // throw on NULL.
                    lateInterestOrPenaltyRequest.setStartDt(rs["INT_BEGIN_DT"] == DBNull.Value ? DateTime.MinValue : rs.GetDateTime(rs.GetOrdinal("INT_BEGIN_DT")));
                    lateInterestOrPenaltyRequest.setEndDt(rs["INT_END_DT"] == DBNull.Value ? DateTime.MinValue : rs.GetDateTime(rs.GetOrdinal("INT_END_DT")));
                }

            }
            catch (DbException dbe)
            {
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Error("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GET_VEH_INTEREST_RECORD);
            }
            finally
            {
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT getVehInterestRecord in MCSFEEDRIVERDAOSQL");
            return lateInterestOrPenaltyRequest;
        }

        //Set Veh Interest
        public void setVehInterestRecord(LateInterestOrPenaltyRequest late)
        {
            logger.Debug("ENTRY setVehInterestRecord in MCSFEEDRIVERDAOSQL");
            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;


            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = SET_VEH_INTEREST_RECORD;
                ps.CommandTimeout = 1200;

                var param = new DbParameter[10];

                for (int i = 0; i < 10; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                // The first four parameters carry the values to write and the last six carry the
                // row key.
                param[0].ParameterName = this.getParameterString("INT_ADD_DAYS");
                param[0].Value = late.getIntAddDays();

                param[1].ParameterName = this.getParameterString("BASE_JUR_FEE_M");
                param[1].Value = late.getBaseJurFee();

                param[2].ParameterName = this.getParameterString("INT_M");
                param[2].Value = late.getIntMoney();

                param[3].ParameterName = this.getParameterString("INT_END_DT");
                param[3].Value = late.getEndDt();

                param[4].ParameterName = this.getParameterString("ACCOUNT_NBR");
                param[4].Value = late.getCan();

                param[5].ParameterName = this.getParameterString("FL_NBR");
                param[5].Value = late.getFleetNbr();

                param[6].ParameterName = this.getParameterString("FL_EXP_CCYY");
                param[6].Value = late.getFleetYear();

                param[7].ParameterName = this.getParameterString("FL_EXP_MM");
                param[7].Value = late.getFleetMonth();

                param[8].ParameterName = this.getParameterString("SUP_NBR");
                param[8].Value = late.getSupplement();

                param[9].ParameterName = this.getParameterString("VEH_ID");
                param[9].Value = late.getVehId();

                for (int i = 0; i < 10; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                // The count is logged at Debug level and not checked; zero means no row was
                // changed.
                int result = ps.ExecuteNonQuery();
                logger.Debug(" " + result.ToString());

            }
            catch (DbException dbe)
            {
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Error("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + SET_VEH_INTEREST_RECORD);
            }
            finally
            {
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT setVehInterestRecord in MCSFEEDRIVERDAOSQL");
        }

        /// <summary>
        /// Records an admin fee of the given type and amount for one vehicle through
        /// SET_VEH_PENALTY_RECORD, stamped with the current local time and a fixed user id. The
        /// result of the execution is not returned or checked, so a statement that changes no rows
        /// returns normally.
        /// </summary>
        public void setVehSupFeePenalty(int can, int fleetNbr, int fleetExpYear,
            int fleetExpMonth, int supplement, string vehId, string admFeeType, double admFeeMoney)
        {
            logger.Debug("ENTRY setVehSupFeePenalty in MCSFEEDRIVERDAOSQL");

            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;

            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = SET_VEH_PENALTY_RECORD;
                ps.CommandTimeout = 1200;

                var param = new DbParameter[10];

                for (int i = 0; i < 10; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("ACCOUNT_NBR");
                param[0].Value = can;

                param[1].ParameterName = this.getParameterString("FL_NBR");
                param[1].Value = fleetNbr;

                param[2].ParameterName = this.getParameterString("FL_EXP_CCYY");
                param[2].Value = fleetExpYear;

                param[3].ParameterName = this.getParameterString("FL_EXP_MM");
                param[3].Value = fleetExpMonth;

                param[4].ParameterName = this.getParameterString("SUP_NBR");
                param[4].Value = supplement;

                param[5].ParameterName = this.getParameterString("VEH_ID");
                param[5].Value = vehId;

                param[6].ParameterName = this.getParameterString("ADM_FEE_TYPE");
                param[6].Value = admFeeType;

                param[7].ParameterName = this.getParameterString("ADM_FEE_M");
                // The double amount is bound as is; the provider infers the database type from it.
                param[7].Value = admFeeMoney;

                param[8].ParameterName = this.getParameterString("LAST_UPD_TS");
                // DateTime.Now is local server time, taken when the parameters are built.
                param[8].Value = DateTime.Now;

                param[9].ParameterName = this.getParameterString("LAST_UPD_USERID");
                // "Fee Calc", with a space, is a different string from the "FeeCalc" user id
                // written by logVehicleBaseFee.
                param[9].Value = "Fee Calc";

                for (int i = 0; i < 10; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                int result = ps.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                throw dbe;
            }
            catch (Exception e)
            {
                // Unlike the other methods, this failure is logged only at Debug level before
                // being replaced by a generic Exception.
                logger.Debug("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + SET_VEH_PENALTY_RECORD);
            }
            finally
            {
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT setVehSupFeePenalty in MCSFEEDRIVERDAOSQL");
        }

        /// <summary>
        /// Reports whether at least one row exists in GET_ADMIN_FEE_PENALTY_RECORD for the vehicle
        /// key and fee type; no column values are read. It returns false when nothing matches and
        /// throws, rather than returning false, when the query fails.
        /// </summary>
        public bool getVehSupFee(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth,
            int supplement, string vehId, string feeType)
        {
            logger.Debug("ENTRY getVehSupFee in MCSFEEDRIVERDAOSQL");

            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;

            bool foundResults = false;

            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = GET_ADMIN_FEE_PENALTY_RECORD;
                ps.CommandTimeout = 1200;

                var param = new DbParameter[7];

                for (int i = 0; i < 7; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("ACCOUNT_NBR");
                param[0].Value = can;

                param[1].ParameterName = this.getParameterString("FL_NBR");
                param[1].Value = fleetNbr;

                param[2].ParameterName = this.getParameterString("FL_EXP_CCYY");
                param[2].Value = fleetExpYear;

                param[3].ParameterName = this.getParameterString("FL_EXP_MM");
                param[3].Value = fleetExpMonth;

                param[4].ParameterName = this.getParameterString("SUP_NBR");
                param[4].Value = supplement;

                // The fee type is bound before the vehicle id, in the order set for this command's
                // placeholders.
                param[5].ParameterName = this.getParameterString("ADM_FEE_TYPE");
                param[5].Value = feeType;

                param[6].ParameterName = this.getParameterString("VEH_ID");
                param[6].Value = vehId;

                for (int i = 0; i < 7; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                rs = ps.ExecuteReader();

                // One row is enough; its contents and any further rows are ignored.
                if (rs.Read())
                {
                    foundResults = true;
                }
            }
            catch (DbException dbe)
            {
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Error("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GET_ADMIN_FEE_PENALTY_RECORD);
            }
            finally
            {
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT getVehSupFee in MCSFEEDRIVERDAOSQL");
            return foundResults;
        }

        public double getAdminFees(string adminFeeType, string juris, DateTime date)
        {
            logger.Debug("ENTRY getAdminFees in MCSFEEDRIVERDAOSQL");
            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;
            double result = 0.0;

            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = GET_ADMIN_FEE;
                ps.CommandTimeout = 1200;

                var param = new DbParameter[4];

                for (int i = 0; i < 4; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("BASE_JUR");
                param[0].Value = juris;

                param[1].ParameterName = this.getParameterString("ADM_FEE_TYPE");
                param[1].Value = adminFeeType;

                param[2].ParameterName = this.getParameterString("SRVC_EFF_DT");
                // The same date is bound to both the effective-date and expiry-date placeholders,
                // so the query can test it against both columns.
                param[2].Value = date;

                param[3].ParameterName = this.getParameterString("SRVC_EXP_DT");
                param[3].Value = date;

                for (int i = 0; i < 4; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                rs = ps.ExecuteReader();

                if (rs.Read())
                {
                    result = Convert.ToDouble(rs["ADM_FEE_M"]);
                }
            }

            catch (DbException dbe)
            {
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Error("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GET_ADMIN_FEE);
            }
            finally
            {
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT getAdminFees in MCSFEEDRIVERDAO");
            return result;
        }

        /// <summary>
        /// Returns the SUP_TYPE_IND of the first row matching the request's COR UID and supplement
        /// number, or an empty string when no row matches. A NULL indicator makes GetString throw,
        /// which reaches the caller as a generic Exception.
        /// </summary>
        public string determineSupTypeForErrorCorrection(FeeRequest request)
        {
            logger.Debug("ENTRY determineSupTypeForErrorCorrection in MCSFEEDRIVERDAO");
            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;

            // Both key values are read from the request before any connection is opened, so a null
            // request fails before touching the database.
            int supNbr = request.getSupplementNumber();
            int corUid = request.getCorUid();
            string supTypeInd = "";

            try
            {
                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = E_DETERMINE_SUP_TYPE;
                ps.CommandTimeout = 1200;
                var param = new DbParameter[2];

                for (int i = 0; i < 2; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                param[0].ParameterName = this.getParameterString("COR_UID");
                param[0].Value = corUid;

                param[1].ParameterName = this.getParameterString("SUP_NBR");
                param[1].Value = supNbr;

                for (int i = 0; i < 2; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                rs = ps.ExecuteReader();


                if (rs.Read())
                {
                    supTypeInd = rs.GetString(rs.GetOrdinal("SUP_TYPE_IND"));
                }
            }
            catch (DbException dbe)
            {
                throw dbe;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + E_DETERMINE_SUP_TYPE);
            }
            finally
            {
                this.disConnect(rs, ps, con);
            }

            logger.Debug("EXIT E_DETERMINE_SUP_TYPE in MCSFEEDRIVERDAO");
            return supTypeInd;
        }

        /// <summary>
        /// Returns RECOMMEND_REFUND_F when it equals "Y"; otherwise returns FULL_FEE_F from the
        /// same row, and it returns an empty string when no row matches the query's COR UID. For
        /// example, RECOMMEND_REFUND_F "N" with FULL_FEE_F "Y" returns "Y", and both "N" returns
        /// "N".
        /// </summary>
        public String getAuditRefundIndicator(Query query)
        {

            logger.Debug("ENTRY getAuditRefundIndicator in MCSFEEDRIVERDAOSql");

            DbConnection con = null;
            DbCommand ps = null;
            DbDataReader rs = null;
            string refundIndicator = "";

            try
            {

                con = this.getDatabaseConnectionSql();
                ps = con.CreateCommand();
                ps.CommandType = CommandType.Text;
                ps.CommandText = E_GET_AUDIT_REFUND_INDICATOR;
                ps.CommandTimeout = 1200;

                var param = new DbParameter[2];

                for (int i = 0; i < 1; i++)
                {
                    param[i] = ps.CreateParameter();
                }

                // COR_UID is the only value this command takes.
                param[0].ParameterName = this.getParameterString("COR_UID");
                param[0].Value = query.getCorUid();
                for (int i = 0; i < 1; i++)
                {
                    ps.Parameters.Add(param[i]);
                }

                rs = ps.ExecuteReader();

                if (rs.Read())
                {
                    // ToString turns a NULL column (DBNull) into an empty string, so a NULL
                    // recommend flag also falls through to FULL_FEE_F.
                    refundIndicator = rs["RECOMMEND_REFUND_F"].ToString();
                    if (!StringUtils.equalsIgnoreCase("Y", refundIndicator)) //use full_fee_f when recommend_refund_f is not Y
                    {
                        // This can still be an empty string when FULL_FEE_F is NULL.
                        refundIndicator = rs["FULL_FEE_F"].ToString();
                    }
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + E_GET_AUDIT_REFUND_INDICATOR);

            }
            finally
            {
                this.disConnect(rs, ps, con);

            }

            logger.Debug("EXIT getAuditRefundIndicator in MCSFEEDRIVERDAO");
            return refundIndicator;
        }
    }
}
