/*
 * Reads and writes fee-calculation data through stored procedures on the SQL connection from
 * getDatabaseConnectionSql. Three methods write rows: per-vehicle fees, hand-calculation steps,
 * and error-correction or audit fees. Three methods read data back: a hand-calculation key/value
 * map, one vehicle's fee record, and a jurisdiction-to-mileage map. Every call follows the same
 * sequence: open a connection, build a stored-procedure command with a 1200-second timeout, create
 * a fixed-size parameter array, name each parameter through getParameterString, add the parameters
 * in array order, execute, and release everything through disConnect in a finally block. The
 * methods share only the inherited logger and the procedure-name constants, so each call stands
 * alone and no call order is required.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace com.welvidex.feecalc.dao
{
    public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// Writes one per-vehicle fee row and returns the ExecuteNonQuery count as the provider
        /// reports it. The query keys come from record.getQuery(), which is read before the try
        /// block, so a null record throws NullReferenceException to the caller unwrapped, before
        /// any connection is opened.
        /// </summary>
        public int logVehicleFee(VehicleFeeRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRecord --> " + record);

            Query query = record.getQuery();

            int result = 0;
            DbConnection cn = null;
            DbCommand cmd = null;
            try
            {
                cn = getDatabaseConnectionSql();
                cmd = cn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = INSERTVEHICLEFEE;
                cmd.CommandTimeout = 1200;

                // The size 16 must match both loop bounds below. Adding a parameter means changing
                // the array size and both loops, or the extra parameter is never created or never
                // added.
                DbParameter[] parameters = new DbParameter[16];
                for (int i = 0; i < 16; ++i)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("qid");
                parameters[0].Value = query.getQueryId();

                parameters[1].ParameterName = getParameterString("carrAcctNum");
                parameters[1].Value = query.getCarrierAccountNumber();

                parameters[2].ParameterName = getParameterString("fltNbr");
                // Convert.ToInt16 throws OverflowException for values outside -32768..32767 (for
                // example, fleet number 40000). The generic catch below turns that into a plain
                // Exception that names only the procedure.
                parameters[2].Value = Convert.ToInt16(query.getFleetNumber());

                parameters[3].ParameterName = getParameterString("fleetExpCCYY");
                parameters[3].Value = Convert.ToInt16(query.getRegYear());

                parameters[4].ParameterName = getParameterString("fleetExpMM");
                parameters[4].Value = Convert.ToInt16(query.getRegMonth());

                parameters[5].ParameterName = getParameterString("supNbr");
                parameters[5].Value = Convert.ToInt16(query.getSupplementNumber());

                parameters[6].ParameterName = getParameterString("in_vinlist");
                // Every vehicle id is packed into one string parameter with '|' as the separator,
                // so the procedure receives the whole vehicle list in a single call.
                parameters[6].Value = getListAsString(record.getVehicleIds(), '|');

                parameters[7].ParameterName = getParameterString("juris");
                parameters[7].Value = record.getJurisdiction();

                parameters[8].ParameterName = getParameterString("fee_m");
                // Convert.ToDecimal on a double keeps at most 15 significant digits and throws
                // OverflowException for NaN, infinity or values beyond the decimal range.
                parameters[8].Value = Convert.ToDecimal(record.getFeeAmount());

                parameters[9].ParameterName = getParameterString("vech_full_m");
                parameters[9].Value = Convert.ToDecimal(record.getVehFullAmount());

                parameters[10].ParameterName = getParameterString("credit_m");
                parameters[10].Value = Convert.ToDecimal(record.getCreditAmount());

                parameters[11].ParameterName = getParameterString("credit_excess_m");
                parameters[11].Value = Convert.ToDecimal(record.getCreditExcessAmount());

                parameters[12].ParameterName = getParameterString("tax_fee_m");
                parameters[12].Value = Convert.ToDecimal(record.getTaxFeeAmount());

                parameters[13].ParameterName = getParameterString("tax_credit_m");
                parameters[13].Value = Convert.ToDecimal(record.getTaxCreditAmount());

                parameters[14].ParameterName = getParameterString("lastUpdtUserId");
                // Fixed user id stored as the last-update user on every row this method writes.
                parameters[14].Value = "FeeCalc";

                // The status parameter is declared Int32 and output-only, with no input value, so
                // the provider fills it after execution.
                parameters[15].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[15].DbType = DbType.Int32;
                parameters[15].Direction = ParameterDirection.Output;


                for (int i = 0; i < 16; ++i)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                // Parameters are bound under the names built by getParameterString. The array
                // order matters only for providers that bind by position.
                result = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }
            catch (DbException sqle)
            {
                // Provider errors are logged and rethrown with their original type, so callers can
                // catch DbException.
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                // Every other failure, such as a conversion overflow, becomes a generic Exception
                // carrying only the procedure name. The original exception text appears only in
                // this warning log.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEFEE);
            }
            finally
            {
                // There is no reader on this path, so null is passed in place of one; the command
                // and connection are still released on success and on failure.
                disConnect(null, cmd, cn);
            }
            logger.Debug(INSERTVEHICLEFEE + " :: " + result);
            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// Writes one hand-calculation step. The query keys, step, jurisdiction and '|'-joined
        /// vehicle ids are sent as scalars, and the record entries are flattened into four parallel
        /// delimited lists. Returns the ExecuteNonQuery count. A null record fails at getQuery()
        /// outside the try block.
        /// </summary>
        public int logHandcalc(HandCalcRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("HandCalcRecord --> " + record);

            Query query = record.getQuery();

            int result = 0;
            DbConnection cn = null;
            DbCommand cmd = null;
            try
            {
                cn = getDatabaseConnectionSql();
                cmd = cn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = INSERTHANDCALC;
                cmd.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[14];
                for (int i = 0; i < 14; ++i)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("queryId");
                parameters[0].Value = query.getQueryId();

                parameters[1].ParameterName = getParameterString("carrAcctNum");
                parameters[1].Value = query.getCarrierAccountNumber();

                parameters[2].ParameterName = getParameterString("fltNbr");
                parameters[2].Value = Convert.ToInt16(query.getFleetNumber());

                parameters[3].ParameterName = getParameterString("fleetExpCCYY");
                parameters[3].Value = Convert.ToInt16(query.getRegYear());

                parameters[4].ParameterName = getParameterString("fleetExpMM");
                parameters[4].Value = Convert.ToInt16(query.getRegMonth());

                parameters[5].ParameterName = getParameterString("supNbr");
                parameters[5].Value = Convert.ToInt16(query.getSupplementNumber());

                parameters[6].ParameterName = getParameterString("step");
                // The step is converted to Int16 like the key fields, so it is subject to the same
                // -32768..32767 overflow rule.
                parameters[6].Value = Convert.ToInt16(record.getStep());

                parameters[7].ParameterName = getParameterString("juris");
                parameters[7].Value = record.getJurisdiction();

                parameters[8].ParameterName = getParameterString("in_vinlist");
                parameters[8].Value = getListAsString(record.getVehicleIds(), '|');

                // The four buffers grow in step, so the i-th token in each list describes the same
                // entry. For example, the entries (X_FUELTYPE,"D",1,A) and (Y,"5",2,B) give
                // "X_FUELTYPE|Y|", "Diesel|5|", "1|2|" and "A|B|". An empty entry list yields four
                // empty strings.
                StringBuilder feeTypeBuffer = new StringBuilder();
                StringBuilder feetyVaLueBuffer = new StringBuilder();
                StringBuilder seqNoBuffer = new StringBuilder();
                StringBuilder includecomp = new StringBuilder();

                List<LogRecordEntry> recordEntries = record.getRecordEntries();
                LogRecordEntry recordEntry = null;
                // Entries are processed in list order, which fixes each token's position in all
                // four lists.
                for (int i = 0; i < recordEntries.Count; ++i)
                {
                    recordEntry = recordEntries[i];
                    String key = recordEntry.getKey();
                    String value = recordEntry.getValueAsString();
                    // The key suffix selects the decoding. Only the exact, case-sensitive codes G,
                    // D and P are expanded; any other value, including null, passes through
                    // unchanged.
                    if (key != null && (key.EndsWith("FUELTYPE") || key.EndsWith("FUEL_TYPE")))
                    {
                        if (value != null)
                        {
                            if ("G".Equals(value))
                            {
                                value = "Gas";
                            }
                            else if ("D".Equals(value))
                            {
                                value = "Diesel";
                            }
                            else if ("P".Equals(value))
                            {
                                value = "Propane";
                            }
                        }
                    }
                    else if (key != null && (key.EndsWith("VEHICLETYPE") || key.EndsWith("VEHICLE_TYPE")))
                    {
                        if (value != null)
                        {
                            if ("TT".Equals(value))
                            {
                                value = "Tractor Trailer";
                            }
                            else if ("TR".Equals(value))
                            {
                                value = "Tractor";
                            }
                            else if ("TK".Equals(value))
                            {
                                value = "Truck";
                            }
                            else if ("BS".Equals(value))
                            {
                                value = "Bus";
                            }
                        }
                    }

                    // Every token gets a trailing '|', including the last one. A null key or value
                    // appends nothing, which leaves an empty slot, and the position still lines
                    // up. Keys and values must not contain '|', because the separator is not
                    // escaped and a stray one would shift all later positions.
                    feeTypeBuffer.Append(key).Append("|");
                    feetyVaLueBuffer.Append(value).Append("|");
                    // The sequence number and record type are appended through their string forms.
                    seqNoBuffer.Append(recordEntry.getSequenceNumber()).Append("|");
                    includecomp.Append(recordEntry.getRecordType()).Append("|");
                }

                logger.Debug("FeeTypeBuffer :: " + feeTypeBuffer);


                parameters[9].ParameterName = getParameterString("in_typenamelist");
                parameters[9].Value = feeTypeBuffer.ToString();

                parameters[10].ParameterName = getParameterString("in_tylevaluelist");
                parameters[10].Value = feetyVaLueBuffer.ToString();

                parameters[11].ParameterName = getParameterString("in_sequencelist");
                parameters[11].Value = seqNoBuffer.ToString();

                // The description list carries each entry's record type, taken from the
                // includecomp buffer.
                parameters[12].ParameterName = getParameterString("in_descriptionlist");
                parameters[12].Value = includecomp.ToString();

                parameters[13].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[13].DbType = DbType.Int16;
                parameters[13].Direction = ParameterDirection.Output;

                for (int i = 0; i < 14; ++i)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                result = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);

            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTHANDCALC);
            }
            finally
            {
                disConnect(null, cmd, cn);
            }
            logger.Debug(INSERTHANDCALC + " :: " + result);
            logger.Debug("EXIT");
            return result;
        }
        /// <summary>
        /// Returns the key/value pairs the procedure yields for one carrier, fleet, expiry,
        /// supplement, jurisdiction and vehicle. A duplicate key in the result set makes
        /// Dictionary.Add throw ArgumentException, which surfaces as the generic Exception. No rows
        /// gives an empty map.
        /// </summary>
        public Dictionary<String, String> getHandCalcInfo(HandCalcDAORequest request)
        {
            logger.Debug("ENTRY");
            logger.Debug("getHandCalcJurisVinInfo --> " + request);

            Dictionary<String, String> hncalcMap = new Dictionary<String, String>();
            int result = 0;
            DbConnection cn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            try
            {
                cn = getDatabaseConnectionSql();
                cmd = cn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = GETHANDCALC_INFO;
                cmd.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[8];
                for (int i = 0; i < 8; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrierAcctNbr");
                parameters[0].Value = request.getCarrierAcctNumber();

                parameters[1].ParameterName = getParameterString("fltNbr");
                parameters[1].Value = Convert.ToInt16(request.getFleetNumber());

                parameters[2].ParameterName = getParameterString("fltExpCCYY");
                // The expiry year and month come from the request's own getters rather than from a
                // Query object, unlike the write methods.
                parameters[2].Value = Convert.ToInt16(request.getFleetExpCCYY());

                parameters[3].ParameterName = getParameterString("fltExpMM");
                parameters[3].Value = Convert.ToInt16(request.getFleetExpMM());

                parameters[4].ParameterName = getParameterString("supNbr");
                parameters[4].Value = Convert.ToInt16(request.getSupplementNumber());

                parameters[5].ParameterName = getParameterString("in_juris");
                parameters[5].Value = request.getJuris();

                parameters[6].ParameterName = getParameterString("in_vin_i");
                // The vehicle id is passed through unconverted, as a single value rather than a
                // '|'-joined list.
                parameters[6].Value = request.getVin();

                parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[7].DbType = DbType.Int32;
                parameters[7].Direction = ParameterDirection.Output;

                for (int i = 0; i < 8; ++i)
                {
                    cmd.Parameters.Add(parameters[i]);
                }

                // Rows are read by column position, not by name, so the procedure must return the
                // key in column 0 and the value in column 1. Convert.ToString turns each value,
                // including numbers, into a string.
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    hncalcMap.Add(Convert.ToString(rs.GetValue(0)), Convert.ToString(rs.GetValue(1)));
                }
                logger.Debug("Query Result = " + result);

            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GETHANDCALC_INFO);
            }
            finally
            {
                // Passing the reader lets disConnect release it together with the command and
                // connection.
                disConnect(rs, cmd, cn);
            }
            logger.Debug(GETHANDCALC_INFO + " :: " + result + " :: " + hncalcMap);
            logger.Debug("EXIT");
            return hncalcMap;


        }
        /// <summary>
        /// Returns the month of d1, from 1 to 12. A December date therefore gives 12.
        /// </summary>
        public int getMonth(DateTime d1)
        {
            int month = d1.Month;
            return month;
        }
        /// <summary>
        /// Returns the calendar year of d1, which DateTime limits to 1 through 9999.
        /// </summary>
        public int getYear(DateTime d1)
        {
            int year = d1.Year;
            return year;
        }
        /// <summary>
        /// Loads the fee fields for the vehicle id vehId under the query's fleet keys. Each row
        /// overwrites the record's scalar fields, so with several rows the record holds the last
        /// row's amounts, while every row's VEH_ID is collected into the vehicle list.
        /// </summary>
        public VehicleFeeRecord getVehicleFeeRecord(Query query, String vehId, String Juris)
        {

            logger.Debug("ENTRY");
            VehicleFeeRecord vehFeeRecord = new VehicleFeeRecord();

            DbConnection cn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            // These locals feed only the debug line below; the parameters read the query again
            // directly.
            int req_acct_num = query.getCarrierAccountNumber();
            int req_flt_nbr = query.getFleetNumber();
            int req_fleet_expCCYY = query.getRegYear();
            int req_fleet_expMM = query.getRegMonth();
            int req_supp_nbr = query.getSupplementNumber();
            logger.Debug("getFleetFee --> (accountNbr : " + req_acct_num + " fleetNbr : " + req_flt_nbr + " flteetExpCCYY : "
                    + req_fleet_expCCYY + " fleetExpMM : " + req_fleet_expMM + " supplementNbr : " + req_supp_nbr + ")");
            try
            {
                cn = getDatabaseConnectionSql();
                cmd = cn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = VEHICLE_FEE_INFO;
                cmd.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[7];
                for (int i = 0; i < 7; ++i)
                {
                    parameters[i] = cmd.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = query.getCarrierAccountNumber();


                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = Convert.ToInt16(query.getFleetNumber());

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = Convert.ToInt16(query.getRegMonth());

                // Month is added before year here, the reverse of the write methods. With named
                // binding this order has no effect.
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = Convert.ToInt16(query.getRegYear());


                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());


                parameters[5].ParameterName = getParameterString("vehId");
                // Convert.ToInt32 turns a null vehId into 0 and throws FormatException for
                // non-numeric text; that exception is then wrapped by the generic catch.
                parameters[5].Value = Convert.ToInt32(vehId);

                // The output status parameter is given -1 as its initial value before execution.
                int SQLCode = -1;
                parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[6].DbType = DbType.Int32;
                parameters[6].Direction = ParameterDirection.Output;
                parameters[6].Value = SQLCode;

                for (int i = 0; i < 7; ++i)
                {
                    cmd.Parameters.Add(parameters[i]);
                }

                rs = cmd.ExecuteReader();

                if (rs == null)
                {
                    throw new Exception("no Record found for query :" + query);
                }

                List<String> vehicleList = new List<String>();
                // With no rows the loop is skipped, and the record gets an empty vehicle list and
                // the query, while its other fields keep whatever the constructor set.
                while (rs != null && rs.Read())
                {

                    // The typed getters do no conversion. Each column must already have the
                    // matching type and be non-null, otherwise the reader throws and the generic
                    // catch wraps the error.
                    int veh_Id = rs.GetInt32(rs.GetOrdinal("VEH_ID"));

                    // Vehicle ids are stored as strings, which is the form getListAsString later
                    // joins for the write methods.
                    vehicleList.Add(veh_Id + "");

                    String jur = rs.GetString(rs.GetOrdinal("JURIS"));
                    vehFeeRecord.setJurisdiction(jur);

                    // The trailer fee is kept as a string and later passed through unconverted by
                    // logVehicleErrorCorrectionAuditFee.
                    String trailerFee = rs.GetString(rs.GetOrdinal("TRAILER_FEE_F"));
                    vehFeeRecord.setTrailerFeeAmount(trailerFee);


                    double irp_fee_m = rs.GetDouble(rs.GetOrdinal("IRP_FEE_M"));
                    vehFeeRecord.setFeeAmount(irp_fee_m);

                    double irp_fee_m2 = rs.GetDouble(rs.GetOrdinal("IRP_FEE_2ND_M"));
                    vehFeeRecord.setFeeAmount2(irp_fee_m2);

                    double veh_full_m = rs.GetDouble(rs.GetOrdinal("VEH_FULL_M"));
                    vehFeeRecord.setVehFullAmount(veh_full_m);

                    double credit_m = rs.GetDouble(rs.GetOrdinal("CREDIT_M"));
                    vehFeeRecord.setCreditAmount(credit_m);

                    double permitFee = rs.GetDouble(rs.GetOrdinal("PERMIT_FEE_M"));
                    vehFeeRecord.setPermitFeeAmount(permitFee);

                    double petmitCrdFee = rs.GetDouble(rs.GetOrdinal("PERMIT_CRD_FEE_M"));
                    vehFeeRecord.setPermitCreditFeeAmount(petmitCrdFee);

                    double baseAmount = rs.GetDouble(rs.GetOrdinal("BASE_M"));
                    vehFeeRecord.setBaseAmount(baseAmount);

                    double advalorem_tax = rs.GetDouble(rs.GetOrdinal("ADVALOREM_TAX_M"));
                    vehFeeRecord.setAdvanceTaxAmount(advalorem_tax);

                    double baseExtraAmount = rs.GetDouble(rs.GetOrdinal("BASE_EXTRA_M"));
                    vehFeeRecord.setBaseExtraAmount(baseExtraAmount);

                    logger.Debug("getVehicleFeeRecord --> (" + "vehicleList : " + vehicleList + " JURIS : " + jur +
                                    " TRAILER_FEE_F : " + trailerFee +
                                    " IRP_FEE_M : " + irp_fee_m + " IRP_FEE_2ND_M : " + irp_fee_m2 + " VEH_FULL_M : " + veh_full_m +
                                    " CREDIT_M : " + credit_m + " PERMIT_FEE_M : " + permitFee + " PERMIT_CRD_FEE_M : " + petmitCrdFee +
                                    " BASE_M : " + baseAmount + " ADVALOREM_TAX_M : " + advalorem_tax + " BASE_EXTRA_M : " + baseExtraAmount + ")");
                }

                // The vehicle list and query are attached only after every row has been read, so
                // the record is complete only when the method returns.
                vehFeeRecord.setVehicleIds(vehicleList);
                vehFeeRecord.setQuery(query);

            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + VEHICLE_FEE_INFO);
            }
            finally
            {
                disConnect(rs, cmd, cn);
            }
            logger.Debug("vehFeeRecord : " + vehFeeRecord);

            return vehFeeRecord;

        }
        /// <summary>
        /// Writes one error-correction or audit fee row carrying the full set of amounts that
        /// getVehicleFeeRecord loads, plus corUid from the query. Both ToString() and the record's
        /// own toString() are logged. A null record throws at the first log line, before the try
        /// block.
        /// </summary>
        public void logVehicleErrorCorrectionAuditFee(VehicleFeeRecord record)
        {
            logger.Debug("<<<<<<0>>>>>>Vehicle Error Correction/Audit Fee:" + record.ToString());
            logger.Debug("Vehicle Error Correction/Audit Fee:" + record.toString());
            logger.Debug("ENTRY");
            logger.Debug("Error Correcttion/Audit FeeRecord --> " + record);

            Query query = record.getQuery();

            int result = 0;
            DbConnection cn = null;
            DbCommand cmd = null;
            try
            {
                cn = getDatabaseConnectionSql();
                cmd = cn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = E_INSERTVEHICLE_ERR_CORRECTION_FEE;
                cmd.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[22];
                for (int i = 0; i < 22; ++i)
                {
                    parameters[i] = cmd.CreateParameter();
                }

                // Each pair sets the name on parameters[idx] and then the value through idx++, so
                // name and value land in the same slot. For example, the first pair fills slot 0
                // and leaves idx at 1. After the status parameter idx equals 22, which is why a
                // new parameter must also grow the array and both loop bounds.
                int idx = 0;
                parameters[idx].ParameterName = getParameterString("in_carrAcctNbr");
                parameters[idx++].Value = query.getCarrierAccountNumber();

                parameters[idx].ParameterName = getParameterString("in_fltNbr");
                parameters[idx++].Value = Convert.ToInt16(query.getFleetNumber());

                parameters[idx].ParameterName = getParameterString("in_flt_expCCYY");
                parameters[idx++].Value = Convert.ToInt16(query.getRegYear());


                parameters[idx].ParameterName = getParameterString("in_flt_expMM");
                parameters[idx++].Value = Convert.ToInt16(query.getRegMonth());

                parameters[idx].ParameterName = getParameterString("in_suppNbr");
                parameters[idx++].Value = Convert.ToInt16(query.getSupplementNumber());

                parameters[idx].ParameterName = getParameterString("in_vinlist");
                parameters[idx++].Value = getListAsString(record.getVehicleIds(), '|');


                parameters[idx].ParameterName = getParameterString("in_juris");
                parameters[idx++].Value = record.getJurisdiction();

                parameters[idx].ParameterName = getParameterString("in_irp_fee_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getFeeAmount());

                parameters[idx].ParameterName = getParameterString("in_veh_full_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getVehFullAmount());

                parameters[idx].ParameterName = getParameterString("in_credit_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getCreditAmount());

                parameters[idx].ParameterName = getParameterString("in_credit_excess_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getCreditExcessAmount());

                parameters[idx].ParameterName = getParameterString("in_tax_fee_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getTaxFeeAmount());

                parameters[idx].ParameterName = getParameterString("in_tax_credit_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getTaxCreditAmount());

                parameters[idx].ParameterName = getParameterString("in_trailer_fee_f");
                // The trailer fee is the only business field sent without conversion, because the
                // record holds it as a string.
                parameters[idx++].Value = record.getTrailerFeeAmount();

                parameters[idx].ParameterName = getParameterString("in_permit_fee_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getPermitFeeAmount());

                parameters[idx].ParameterName = getParameterString("in_permit_crd_fee_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getPermitCreditFeeAmount());

                parameters[idx].ParameterName = getParameterString("in_advalorem_tax_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getAdvanceTaxAmount());

                parameters[idx].ParameterName = getParameterString("in_base_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getBaseAmount());

                parameters[idx].ParameterName = getParameterString("in_base_extra_m");
                parameters[idx++].Value = Convert.ToDecimal(record.getBaseExtraAmount());

                parameters[idx].ParameterName = getParameterString("in_corUid");
                // corUid comes from the query, not the record, so the caller must set it on the
                // query that is attached to the record.
                parameters[idx++].Value = query.getCorUid();

                parameters[idx].ParameterName = getParameterString("in_last_updt_userid");
                parameters[idx++].Value = "FeeCalc";

                parameters[idx].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[idx].DbType = DbType.Int32;
                // The status parameter takes the final slot, index 21, and the post-increment here
                // brings idx to 22.
                parameters[idx++].Direction = ParameterDirection.Output;

                // The loop adds all 22 slots in order; the count must match the number of named
                // pairs above, or some parameters are never created or never added.
                for (int i = 0; i < 22; ++i)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                result = cmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + E_INSERTVEHICLE_ERR_CORRECTION_FEE);
            }
            finally
            {
                disConnect(null, cmd, cn);
            }
            logger.Debug(E_INSERTVEHICLE_ERR_CORRECTION_FEE + " :: " + result);
            logger.Debug("EXIT");
        }


        /// <summary>
        /// Returns each jurisdiction's mileage for the query's fleet keys. A repeated JURIS value
        /// makes Dictionary.Add throw ArgumentException, which the generic catch turns into a plain
        /// Exception. No rows gives an empty map.
        /// </summary>
        public Dictionary<String, int> getJurisMileageMap(Query query)
        {

            logger.Debug("ENTRY");
            Dictionary<String, int> map = new Dictionary<String, int>();


            DbConnection cn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int req_acct_num = query.getCarrierAccountNumber();
            int req_flt_nbr = query.getFleetNumber();
            int req_fleet_expCCYY = query.getRegYear();
            int req_fleet_expMM = query.getRegMonth();
            int req_supp_nbr = query.getSupplementNumber();
            // Supplement type and fee computation type are read only for the debug line; the
            // procedure receives just the five fleet keys below.
            String req_supp_type_code = query.getSupplementType();
            String req_fee_computation_type = query.getFeeComputationType();
            logger.Debug("getJurisMileageMap --> (accountNbr : " + req_acct_num + " fleetNbr : " + req_flt_nbr + " flteetExpCCYY : "
                    + req_fleet_expCCYY + " fleetExpMM : " + req_fleet_expMM + " supplementNbr : " + req_supp_nbr
                    + " supplementType : " + req_supp_type_code + " feeComputationType : " + req_fee_computation_type + ")");


            try
            {
                cn = getDatabaseConnectionSql();
                cmd = cn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = JURISDICTION_FEE_INFO;
                cmd.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[6];
                for (int i = 0; i < 6; ++i)
                {
                    parameters[i] = cmd.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = query.getCarrierAccountNumber();

                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = Convert.ToInt16(query.getFleetNumber());

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = Convert.ToInt16(query.getRegMonth());

                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = Convert.ToInt16(query.getRegYear());

                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());

                parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[5].DbType = DbType.Int32;
                parameters[5].Direction = ParameterDirection.Output;

                for (int i = 0; i < 6; ++i)
                {
                    cmd.Parameters.Add(parameters[i]);
                }

                rs = cmd.ExecuteReader();

                while (rs != null && rs.Read())
                {
                    // The columns are read by name. JURIS must be a non-null string and MILEAGE_Q
                    // a non-null int, because the typed getters do not convert.
                    String jurisdiction = rs.GetString(rs.GetOrdinal("JURIS"));
                    int mileage = rs.GetInt32(rs.GetOrdinal("MILEAGE_Q"));

                    map.Add(jurisdiction, mileage);
                    logger.Debug("getJurisMileageMap --> (JUR : " + jurisdiction + " MILEAGE_Q : " + mileage + ")");
                }
            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + JURISDICTION_FEE_INFO);
            }
            finally
            {
                // The reader, command and connection are all released here, including when a
                // duplicate key or a type mismatch aborts the loop.
                disConnect(rs, cmd, cn);
            }
            logger.Debug("getJurisMileageMap ==> " + map);

            return map;
        }
    }
}
