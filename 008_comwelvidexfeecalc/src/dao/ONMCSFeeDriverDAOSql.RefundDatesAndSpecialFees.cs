/*
 * Reads and writes fee-calculation data for one fleet registration through parameterised SQL text
 * commands. Each database method opens its own connection with getDatabaseConnectionSql and builds
 * a command from a query constant. It binds named parameters taken mostly from the Query object
 * (account, fleet, registration year and month, supplement number) and releases the reader,
 * command and connection through disConnect in a finally block. Audit and error-correction runs
 * use alternate queries keyed by the correction uid rather than by the account keys. Database
 * exceptions are rethrown, while other exceptions become a plain Exception whose message includes
 * a query constant.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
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
        /// Finds the supplement effective date (SUPP_EFF_D) for a vehicle added with transfer.
        /// Audit and error-correction runs query E_OLD_SUP_EFFDT_FOR_ADX by correction uid, vehicle
        /// and supplement. Other runs query OLD_SUP_EFFDT_FOR_ADX by account, fleet, year, month,
        /// vehicle and supplement. If an audit-type run finds no row, it retries with
        /// E_OLD_SUP_EFFDT_FOR_ADX_ORI on the same command. When nothing is found,
        /// DateTime.MinValue is returned.
        /// </summary>
        public DateTime getVehSupEffDtForAddWithTransfer(Query query, string vehId)
        {
            logger.Debug("ENTRY getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAOSql");
            DbConnection dbConnection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            DbDataReader rsOri = null;
            // DateTime.MinValue is the "not found" result, returned unchanged when neither query
            // yields a row.
            DateTime fltSupEffDt = DateTime.MinValue;

            // vehId is parsed before the try block, so a non-numeric string throws FormatException
            // straight to the caller without reaching the error log. A null string converts to 0.
            int vehid = Convert.ToInt32(vehId);
            int accountNo = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int regYear = query.getRegYear();
            int regMonth = query.getRegMonth();
            int supp = query.getSupplementNumber();
            int corUid = query.getCorUid();


            try
            {
                dbConnection = getDatabaseConnectionSql();
                cmd = dbConnection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                //These lines controlling flow for Error Correction / Audit
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    // The timeout is in seconds, 1200 being twenty minutes, and is set only on
                    // this branch. It stays in force if the fallback query later reuses this
                    // command.
                    cmd.CommandTimeout = 1200;
                    cmd.CommandText = E_OLD_SUP_EFFDT_FOR_ADX;
                    DbParameter[] dbParams = new DbParameter[5];
                    for (int i = 0; i < 5; i++)
                    {
                        dbParams[i] = cmd.CreateParameter();
                    }
                    // The correction uid and vehicle id are each bound twice, under _1 and _2
                    // names. Renaming a placeholder in the query text means renaming the matching
                    // parameter here.
                    dbParams[0].ParameterName = getParameterString("COR_UID_1");
                    dbParams[0].Value = query.getCorUid();

                    dbParams[1].ParameterName = getParameterString("VEH_ID_1");
                    dbParams[1].Value = vehid;

                    dbParams[2].ParameterName = getParameterString("COR_UID_2");
                    dbParams[2].Value = query.getCorUid();

                    dbParams[3].ParameterName = getParameterString("VEH_ID_2");
                    dbParams[3].Value = vehid;

                    dbParams[4].ParameterName = getParameterString("SUP_NBR");
                    dbParams[4].Value = supp;

                    for (int i = 0; i < 5; i++)
                    {
                        cmd.Parameters.Add(dbParams[i]);
                    }

                    rs = cmd.ExecuteReader();
                }
                else
                {
                    // This branch leaves the provider's default command timeout in place.
                    cmd.CommandText = OLD_SUP_EFFDT_FOR_ADX;

                    DbParameter[] dbParams = new DbParameter[11];
                    for (int i = 0; i < 11; i++)
                    {
                        dbParams[i] = cmd.CreateParameter();
                    }
                    // Account, fleet, year, month and vehicle are bound once under _1 names and
                    // again under _2 names, followed by the supplement number. The eleven slots
                    // must match the array size and both loop bounds.
                    dbParams[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                    dbParams[0].Value = accountNo;
                    dbParams[1].ParameterName = getParameterString("FL_NBR_1");
                    dbParams[1].Value = fleetNbr;
                    dbParams[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
                    dbParams[2].Value = regYear;
                    dbParams[3].ParameterName = getParameterString("FL_EXP_MM_1");
                    dbParams[3].Value = regMonth;
                    dbParams[4].ParameterName = getParameterString("VEH_ID_1");
                    dbParams[4].Value = vehid;

                    dbParams[5].ParameterName = getParameterString("ACCOUNT_NBR_2");
                    dbParams[5].Value = accountNo;
                    dbParams[6].ParameterName = getParameterString("FL_NBR_2");
                    dbParams[6].Value = fleetNbr;
                    dbParams[7].ParameterName = getParameterString("FL_EXP_CCYY_2");
                    dbParams[7].Value = regYear;
                    dbParams[8].ParameterName = getParameterString("FL_EXP_MM_2");
                    dbParams[8].Value = regMonth;
                    dbParams[9].ParameterName = getParameterString("VEH_ID_2");
                    dbParams[9].Value = vehid;
                    dbParams[10].ParameterName = getParameterString("SUP_NBR");
                    dbParams[10].Value = supp;

                    for (int i = 0; i < 11; i++)
                    {
                        cmd.Parameters.Add(dbParams[i]);
                    }
                    rs = cmd.ExecuteReader();
                }
                // Only the first row is used, and any further rows are ignored. A NULL SUPP_EFF_D
                // makes Convert.ToDateTime throw InvalidCastException, which the general catch
                // turns into the generic exception.
                if (rs.Read())
                {
                    fltSupEffDt = Convert.ToDateTime(rs["SUPP_EFF_D"]);
                }
                else
                {
                    // This if statement is added for Audit to find the Sup Eff Date in R01-Vehic_t table for 8th Supplement or so.
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                    {
                        // The first reader is closed before the command runs again, because the
                        // connection would otherwise still hold an open reader.
                        rs.Close();
                        // The command is reused without clearing its parameters, so the five
                        // parameters from the first query are still attached. That is why the new
                        // ones need distinct names (_3, _4, SUP_NBR_1), which keeps them from
                        // colliding with those already present.
                        cmd.CommandText = E_OLD_SUP_EFFDT_FOR_ADX_ORI;
                        DbParameter[] dbParams1 = new DbParameter[5];
                        for (int i = 0; i < 5; i++)
                        {
                            dbParams1[i] = cmd.CreateParameter();
                        }
                        dbParams1[0].ParameterName = getParameterString("COR_UID_3");
                        dbParams1[0].Value = query.getCorUid();

                        dbParams1[1].ParameterName = getParameterString("VEH_ID_3");
                        dbParams1[1].Value = vehid;

                        dbParams1[2].ParameterName = getParameterString("COR_UID_4");
                        dbParams1[2].Value = query.getCorUid();

                        dbParams1[3].ParameterName = getParameterString("VEH_ID_4");
                        dbParams1[3].Value = vehid;

                        dbParams1[4].ParameterName = getParameterString("SUP_NBR_1");
                        dbParams1[4].Value = supp;

                        for (int i = 0; i < 5; i++)
                        {
                            cmd.Parameters.Add(dbParams1[i]);
                        }

                        // The first reader is replaced here after being closed above. Only this
                        // second reader reaches disConnect in the finally block.
                        rs = cmd.ExecuteReader();


                        // If the fallback query also returns no row, the result stays
                        // DateTime.MinValue.
                        if (rs.Read())
                        {
                            fltSupEffDt = Convert.ToDateTime(rs["SUPP_EFF_D"]);
                        }
                    }
                }
            }
            catch (DbException e)
            {
                // Database errors are logged with the query object and the raw vehicle id string,
                // then rethrown to the caller.
                logger.Error("error in getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO:" + query + "-" + vehId, e);
                throw e;
            }
            catch (Exception e)
            {
                logger.Error("error in getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO:" + query + "-" + vehId, e);
                // Any other failure, including a cast error on SUPP_EFF_D, is replaced by a plain
                // Exception naming OLD_SUP_EFFDT_FOR_ADX. The original exception appears only in
                // the log.
                throw new Exception("Exception while executing the query :: " + OLD_SUP_EFFDT_FOR_ADX);
            }
            finally
            {
                // Runs on both success and failure, releasing whichever reader was open last, the
                // command and the connection.
                disConnect(rs, cmd, dbConnection);
            }
            logger.Debug("EXIT getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO");
            return fltSupEffDt;
        }

        /// <summary>
        /// Returns a flat list holding three strings for each row of GET_PAYMENT_TYPE: PAY_OPTION,
        /// SUP_TYPE_IND and SUP_NBR as text. For example, two rows give six entries, and row n
        /// starts at index 3n. With no rows, the list is empty rather than null. Rows are matched
        /// on account, fleet, expiry month and year (bound twice), the supplement number and the
        /// vehicle id.
        /// </summary>
        public List<String> getPaymentType(Query query, int vehid)
        {
            logger.Debug("ENTRY");
            String payOption = null;
            String suppTypeInd = null;
            String amountNotOwing = null;
            DbConnection dbConnection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            List<String> payOptionList = new List<String>();
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int flExpYear = query.getRegYear();
            int flExpMonth = query.getRegMonth();
            int supNbr = query.getSupplementNumber();
            // Holds SUP_NBR read as Int16. A stored value above 32767 makes Convert.ToInt16 throw
            // OverflowException, which surfaces as the generic exception.
            Int16 supNbrValue = 0;

            logger.Debug("getSupType --> (accountNbr : " + accountNo
                    + " fleetNbr : " + fleetNo + " flteetExpCCYY : " + flExpYear
                    + " fleetExpMM : " + flExpMonth + " supplementNbr : "
                    + supNbr + ")");

            try
            {
                dbConnection = getDatabaseConnectionSql();
                cmd = dbConnection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                DbParameter[] dbParams = null;
                // Ten parameters are bound at indexes 0 to 9. Adding one means raising this count
                // as well.
                int paramcnt = 10;
                cmd.CommandText = GET_PAYMENT_TYPE;
                // Set to twenty minutes, in seconds, before execution.
                cmd.CommandTimeout = 1200;

                dbParams = new DbParameter[paramcnt];

                for (int i = 0; i < paramcnt; i++)
                {
                    dbParams[i] = cmd.CreateParameter();
                }
                dbParams[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                dbParams[0].Value = accountNo;
                dbParams[1].ParameterName = getParameterString("FL_NBR_1");
                dbParams[1].Value = fleetNo;
                dbParams[2].ParameterName = getParameterString("FL_EXP_MM_1");
                dbParams[2].Value = flExpMonth;
                dbParams[3].ParameterName = getParameterString("FL_EXP_CCYY_1");
                dbParams[3].Value = flExpYear;
                dbParams[4].ParameterName = getParameterString("ACCOUNT_NBR_2");
                dbParams[4].Value = accountNo;
                dbParams[5].ParameterName = getParameterString("FL_NBR_2");
                dbParams[5].Value = fleetNo;
                dbParams[6].ParameterName = getParameterString("FL_EXP_CCYY_2");
                dbParams[6].Value = flExpYear;
                dbParams[7].ParameterName = getParameterString("FL_EXP_MM_2");
                dbParams[7].Value = flExpMonth;
                dbParams[8].ParameterName = getParameterString("SUP_NBR");
                dbParams[8].Value = supNbr;
                dbParams[9].ParameterName = getParameterString("VEH_ID");
                dbParams[9].Value = vehid;

                for (int i = 0; i < paramcnt; i++)
                {
                    cmd.Parameters.Add(dbParams[i]);
                }
                rs = cmd.ExecuteReader();

                // Each row appends exactly three entries in a fixed order, so callers must read
                // the list in strides of three.
                while (rs.Read() && rs != null)
                {
                    // GetString throws when PAY_OPTION or SUP_TYPE_IND is NULL, and the general
                    // catch then reports the generic query exception.
                    payOption = rs.GetString(rs.GetOrdinal("PAY_OPTION"));
                    payOptionList.Add(payOption);
                    suppTypeInd = rs.GetString(rs.GetOrdinal("SUP_TYPE_IND"));
                    payOptionList.Add(suppTypeInd);
                    supNbrValue = Convert.ToInt16(rs["SUP_NBR"]);
                    payOptionList.Add(supNbrValue.ToString());
                    logger.Debug("getPaymentType --> (GET_PAYMENT_TYPE : " + payOption + ")");
                }
            }
            catch (DbException e)
            {
                // Only the stack trace is logged before the database exception is rethrown.
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception x)
            {
                logger.Warn("Exception :: " + x);
                throw new Exception("Exception while executing the query :: " + GET_PAYMENT_TYPE);
            }
            finally
            {
                disConnect(rs, cmd, dbConnection);
            }
            return payOptionList;
        }

        /// <summary>
        /// Copies the plate return date and claim receipt date from GET_REFUND_DATE into
        /// vehiclebase instead of returning them. Rows are matched on account, fleet, month, year,
        /// supplement and the vinid string bound as VIN_IND. With several rows, the last row's
        /// dates win. With no rows, vehiclebase keeps whatever dates it already had.
        /// </summary>
        public void getRefundDates(Query query, String vinid, VehicleBase vehiclebase)
        {
            logger.Debug("ENTRY");
            DbConnection dbConnection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int flExpYear = query.getRegYear();
            int flExpMonth = query.getRegMonth();
            int supNbr = query.getSupplementNumber();

            logger.Debug("getSupType --> (accountNbr : " + accountNo
                    + " fleetNbr : " + fleetNo + " flteetExpCCYY : " + flExpYear
                    + " fleetExpMM : " + flExpMonth + " supplementNbr : "
                    + supNbr + ")");

            try
            {
                dbConnection = getDatabaseConnectionSql();
                cmd = dbConnection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 1200;
                DbParameter[] dbParams = null;
                // Six parameters, indexes 0 to 5, which must match both loops and the query's
                // placeholders.
                int paramcnt = 6;
                cmd.CommandText = GET_REFUND_DATE;
                dbParams = new DbParameter[paramcnt];
                for (int i = 0; i < paramcnt; i++)
                {
                    dbParams[i] = cmd.CreateParameter();
                }
                dbParams[0].ParameterName = getParameterString("ACCOUNT_NBR");
                dbParams[0].Value = accountNo;
                dbParams[1].ParameterName = getParameterString("FL_NBR");
                dbParams[1].Value = fleetNo;
                dbParams[2].ParameterName = getParameterString("FL_EXP_MM");
                dbParams[2].Value = flExpMonth;
                dbParams[3].ParameterName = getParameterString("FL_EXP_CCYY");
                dbParams[3].Value = flExpYear;
                dbParams[4].ParameterName = getParameterString("SUP_NBR");
                dbParams[4].Value = supNbr;
                dbParams[5].ParameterName = getParameterString("VIN_IND");
                dbParams[5].Value = vinid;
                for (int i = 0; i < paramcnt; i++)
                {
                    cmd.Parameters.Add(dbParams[i]);
                }
                rs = cmd.ExecuteReader();
                while (rs.Read() && rs != null)
                {
                    // A NULL column is stored as DateTime.MinValue instead of throwing. For
                    // example, a row with PLATE_RETURN_DT NULL and CLAIM_RECEIPT_DT set gives
                    // MinValue for the plate date and the real claim date.
                    vehiclebase.setPlateReturnDate(rs["PLATE_RETURN_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["PLATE_RETURN_DT"]));
                    vehiclebase.setClaimReceiptDate(rs["CLAIM_RECEIPT_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CLAIM_RECEIPT_DT"]));
                }
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception x)
            {
                logger.Warn("Exception :: " + x);
                throw new Exception("Exception while executing the query :: " + GET_REFUND_DATE);
            }
            finally
            {
                disConnect(rs, cmd, dbConnection);
            }
        }
        /// <summary>
        /// Runs SET_TRAILER_BILL_RECEIPT_DATE as a non-query, writing query.getBillReceiptDate() as
        /// TRL_FEE_INV_DT for one vehicle in the given fleet, year, month and supplement. The
        /// affected-row count is only logged, so a caller cannot tell whether zero rows matched.
        /// </summary>
        public void setTrailerBillReceiptDate(VehicleBase vehiclebase, Query query)
        {
            logger.Debug("ENTRY setTrailerBillReceiptDate in MCSFEEDRIVERDAOSQL");
            DbConnection dbConnection = null;
            DbCommand cmd = null;
            // No reader is ever opened here, so disConnect receives null for it.
            DbDataReader rs = null;

            try
            {
                dbConnection = getDatabaseConnectionSql();
                cmd = dbConnection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SET_TRAILER_BILL_RECEIPT_DATE;
                cmd.CommandTimeout = 1200;
                DbParameter[] dbParams = new DbParameter[7];
                for (int i = 0; i < 7; i++)
                {
                    dbParams[i] = cmd.CreateParameter();
                }
                dbParams[0].ParameterName = getParameterString("ACCOUNT_NBR");
                dbParams[0].Value = query.getCarrierAccountNumber();
                dbParams[1].ParameterName = getParameterString("FL_NBR");
                dbParams[1].Value = query.getFleetNumber();
                dbParams[2].ParameterName = getParameterString("FL_EXP_CCYY");
                dbParams[2].Value = query.getRegYear();
                dbParams[3].ParameterName = getParameterString("FL_EXP_MM");
                dbParams[3].Value = query.getRegMonth();
                dbParams[4].ParameterName = getParameterString("SUP_NBR");
                dbParams[4].Value = query.getSupplementNumber();
                dbParams[5].ParameterName = getParameterString("VEH_ID");
                dbParams[5].Value = vehiclebase.getVehicleId();
                dbParams[6].ParameterName = getParameterString("TRL_FEE_INV_DT");
                dbParams[6].Value = query.getBillReceiptDate();
                for (int i = 0; i < 7; i++)
                {
                    cmd.Parameters.Add(dbParams[i]);
                }
                // The returned count is the number of rows the statement affected, and it goes no
                // further than the debug log.
                int res_count = cmd.ExecuteNonQuery();
                logger.Debug(" " + res_count);
            }
            catch (DbException e)
            {
                // Unlike the other methods, database errors are rethrown here without being logged
                // first.
                throw e;
            }
            catch (Exception e)
            {
                logger.Error("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + SET_TRAILER_BILL_RECEIPT_DATE);
            }
            finally
            {
                disConnect(rs, cmd, dbConnection);
            }
            logger.Debug("EXIT setTrailerBillReceiptDate in MCSFEEDRIVERDAOSQL");


        }

        /// <summary>
        /// Returns true when IS_SECOND_HALF_EXIST yields at least one row for the fleet
        /// registration, given firstHalfSuppNbr bound as sup_nbr_xref and currentSuppNbr bound as
        /// sup_nbr. The supplement number comes from the argument rather than from the query
        /// object.
        /// </summary>
        public bool isSecondHalfExist(Query query, short firstHalfSuppNbr, short currentSuppNbr)
        {
            logger.Debug("ENTRY");
            DbConnection dbConnection = null;
            DbCommand cmd = null;
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int flExpYear = query.getRegYear();
            int flExpMonth = query.getRegMonth();
            DbDataReader rs = null;
            bool isSecondHalfExist = false;

            logger.Debug("getSupType --> (accountNbr : " + accountNo
                    + " fleetNbr : " + fleetNo + " flteetExpCCYY : " + flExpYear
                    + " fleetExpMM : " + flExpMonth + " firstHalfSuppNbr : "
                    + firstHalfSuppNbr + ")");

            try
            {
                dbConnection = getDatabaseConnectionSql();
                cmd = dbConnection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                DbParameter[] dbParams = null;
                int paramcnt = 6;
                cmd.CommandText = IS_SECOND_HALF_EXIST;
                cmd.CommandTimeout = 1200;
                dbParams = new DbParameter[paramcnt];
                for (int i = 0; i < paramcnt; i++)
                {
                    dbParams[i] = cmd.CreateParameter();
                }
                // These parameter names are lower case, unlike the other methods, and must match
                // the case the query text uses.
                dbParams[0].ParameterName = getParameterString("account_nbr");
                dbParams[0].Value = accountNo;
                dbParams[1].ParameterName = getParameterString("fl_nbr");
                dbParams[1].Value = fleetNo;
                dbParams[2].ParameterName = getParameterString("fl_exp_ccyy");
                dbParams[2].Value = flExpYear;
                dbParams[3].ParameterName = getParameterString("fl_exp_mm");
                dbParams[3].Value = flExpMonth;
                dbParams[4].ParameterName = getParameterString("sup_nbr_xref");
                dbParams[4].Value = firstHalfSuppNbr;
                dbParams[5].ParameterName = getParameterString("sup_nbr");
                dbParams[5].Value = currentSuppNbr;
                for (int i = 0; i < paramcnt; i++)
                {
                    cmd.Parameters.Add(dbParams[i]);
                }
                rs = cmd.ExecuteReader();
                // Only the existence of a row matters; no column is read.
                if (rs.Read())
                {
                    isSecondHalfExist = true;
                }
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception x)
            {
                logger.Warn("Exception :: " + x);
                throw new Exception("Exception while executing the query :: " + IS_SECOND_HALF_EXIST);
            }
            finally
            {
                disConnect(rs, cmd, dbConnection);
            }
            return isSecondHalfExist;
        }

        /// <summary>
        /// Returns a new one-element list containing AdminFeeTypesInFees.AdminFee without touching
        /// the database. Because each call builds a fresh list, a caller can change it without
        /// affecting later calls.
        /// </summary>
        public List<String> getAdminFeesForAJU()
        {
            logger.Debug("ENTRY");
            List<String> feeTypeList = new List<String>();
            feeTypeList.Add(AdminFeeTypesInFees.AdminFee);
            return feeTypeList;
        }

        /// <summary>
        /// Inserts one special-fee row for a vehicle through INSERTVEHICLESPECIALFEE and returns
        /// the affected-row count from ExecuteNonQuery. Any failure throws instead of returning, so
        /// a returned value always comes from a completed execution. Being virtual, it can be
        /// replaced in a subclass.
        /// </summary>
        public virtual int logVehicleSpecialFee(Query query, int vehicleId, string jur, string feeType, double feeM, double creditM, double excessCreditM)
        {
            logger.Debug("Entering logVehicleSpecialFee()");
            logger.Debug(string.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Vehicle Id: {5}, Jur: {6}, Fee Type: {7}, Fee M: {8}, Credit M: {9}",
                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), vehicleId, jur, feeType, feeM, creditM));
            // The affected-row count is returned and logged twice; it stays 0 only if execution
            // never finished, and in that case an exception is thrown instead.
            int i = 0;
            DbConnection dbConnection = null;
            DbCommand cmd = null;
            try
            {
                dbConnection = getDatabaseConnectionSql();
                cmd = dbConnection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = INSERTVEHICLESPECIALFEE;
                cmd.CommandTimeout = 1200;
                // Twelve parameters, indexes 0 to 11. The array size and both loop bounds must
                // change together.
                DbParameter[] dbParams = new DbParameter[12];
                for (int i1 = 0; i1 < 12; i1++)
                {
                    dbParams[i1] = cmd.CreateParameter();
                }
                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = query.getCarrierAccountNumber();
                dbParams[1].ParameterName = getParameterString("fltNbr");
                dbParams[1].Value = query.getFleetNumber();
                dbParams[2].ParameterName = getParameterString("fleetExpCCYY");
                dbParams[2].Value = query.getRegYear();
                dbParams[3].ParameterName = getParameterString("fleetExpMM");
                dbParams[3].Value = query.getRegMonth();
                dbParams[4].ParameterName = getParameterString("supNbr");
                dbParams[4].Value = query.getSupplementNumber();
                dbParams[5].ParameterName = getParameterString("vehicleId");
                dbParams[5].Value = vehicleId;
                dbParams[6].ParameterName = getParameterString("juris");
                dbParams[6].Value = jur;
                dbParams[7].ParameterName = getParameterString("feeType");
                dbParams[7].Value = feeType;
                dbParams[8].ParameterName = getParameterString("fee_m");
                dbParams[8].Value = feeM;
                dbParams[9].ParameterName = getParameterString("credit_m");
                dbParams[9].Value = creditM;
                dbParams[10].ParameterName = getParameterString("v_current_timestamp");
                // The audit timestamp comes from the application server's local clock, not the
                // database clock.
                dbParams[10].Value = DateTime.Now;
                dbParams[11].ParameterName = getParameterString("lastUpdtUserId");
                // Rows written by this method are stamped with the fixed user id "FeeCalc".
                dbParams[11].Value = "FeeCalc";
                for (int index = 0; index < 12; index++)
                {
                    cmd.Parameters.Add(dbParams[index]);
                }
                i = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + i.ToString());
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception x)
            {
                logger.Warn("Exception :: " + x);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                // No reader is used for the insert, so null is passed in its place.
                disConnect(null, cmd, dbConnection);
            }
            logger.Debug(INSERTVEHICLESPECIALFEE + " :: " + i.ToString());
            logger.Debug("Exiting logVehicleSpecialFee()");
            return i;
        }

        /// <summary>
        /// Inserts a special-fee row for audit or error-correction runs through
        /// E_INSERTVEHICLESPECIALFEE and returns the affected-row count. It binds the same values
        /// as logVehicleSpecialFee plus the correction uid, thirteen in all.
        /// </summary>
        public virtual int logVehicleErrorCorrectionAuditSpecialFee(Query query, int vehicleId, string jur, string feeType, double feeM, double creditM)
        {
            logger.Debug("Entering logVehicleErrorCorrectionAuditSpecialFee()");
            logger.Debug(string.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}, Fee M: {9}, Credit M: {10}",
                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), query.getCorUid(), vehicleId, jur, feeType, feeM, creditM));
            int i = 0;
            DbConnection dbConnection = null;
            DbCommand cmd = null;
            try
            {
                dbConnection = getDatabaseConnectionSql();
                cmd = dbConnection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = E_INSERTVEHICLESPECIALFEE;
                cmd.CommandTimeout = 1200;
                DbParameter[] dbParams = new DbParameter[13];
                for (int i1 = 0; i1 < 13; i1++)
                {
                    dbParams[i1] = cmd.CreateParameter();
                }
                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = query.getCarrierAccountNumber();
                dbParams[1].ParameterName = getParameterString("fltNbr");
                dbParams[1].Value = query.getFleetNumber();
                dbParams[2].ParameterName = getParameterString("fleetExpCCYY");
                dbParams[2].Value = query.getRegYear();
                dbParams[3].ParameterName = getParameterString("fleetExpMM");
                dbParams[3].Value = query.getRegMonth();
                // The correction uid sits at index 4, which shifts every later parameter one slot
                // above its place in logVehicleSpecialFee. For example, the vehicle id moves from
                // index 5 to index 6.
                dbParams[4].ParameterName = getParameterString("in_corUid");
                dbParams[4].Value = query.getCorUid();
                dbParams[5].ParameterName = getParameterString("supNbr");
                dbParams[5].Value = query.getSupplementNumber();
                dbParams[6].ParameterName = getParameterString("vehicleId");
                dbParams[6].Value = vehicleId;
                dbParams[7].ParameterName = getParameterString("juris");
                dbParams[7].Value = jur;
                dbParams[8].ParameterName = getParameterString("feeType");
                dbParams[8].Value = feeType;
                dbParams[9].ParameterName = getParameterString("fee_m");
                dbParams[9].Value = feeM;
                dbParams[10].ParameterName = getParameterString("credit_m");
                dbParams[10].Value = creditM;
                dbParams[11].ParameterName = getParameterString("v_current_timestamp");
                // As in the regular insert, the timestamp is the local time on the application
                // server.
                dbParams[11].Value = DateTime.Now;
                dbParams[12].ParameterName = getParameterString("lastUpdtUserId");
                dbParams[12].Value = "FeeCalc";
                for (int index = 0; index < 13; index++)
                {
                    cmd.Parameters.Add(dbParams[index]);
                }
                i = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + i.ToString());
            }
            catch (System.Data.Common.DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception x)
            {
                logger.Warn("Exception :: " + x);
                throw new Exception("Exception while executing the query :: " + E_INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                // Releases the command and connection whether the insert succeeded or threw; there
                // is no reader to close.
                disConnect(null, cmd, dbConnection);
            }
            logger.Debug(E_INSERTVEHICLESPECIALFEE + " :: " + i.ToString());
            logger.Debug("EXIT");
            return i;
        }
    }
}
