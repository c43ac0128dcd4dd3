/*
 * Reads and writes fleet fee data through database procedures, plus one text query for a factory
 * price. The three insert methods take the fleet key fields (carrier account, fleet number,
 * expiration year and month, supplement number) from the record's Query and call an insert
 * procedure. The read methods return hand-calc key/value pairs, a vehicle fee record, jurisdiction
 * mileage and a factory price. Every method runs the same sequence: get a connection, create a
 * command, build a fixed-size parameter array, add the parameters in index order, execute, then
 * release the reader, command and connection in finally through disConnect. Calls share no state
 * except the logger and the procedure-name constants, so they need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {

        /// <summary>
        /// Inserts the fee for one jurisdiction and vehicle list. The short parameters go through
        /// Convert.ToInt16, so a fleet number, year, month or supplement number outside
        /// -32768..32767 throws OverflowException. That is caught below and rethrown as a generic
        /// exception.
        /// </summary>
        public virtual int logVehicleFee(VehicleFeeRecord record)
        {

            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRecord --> " + record);

            // This line sits outside the try, so a null record throws a raw NullReferenceException
            // to the caller. A null Query instead fails on its first getter inside the try, and
            // that is rethrown as the generic exception.
            Query query = record.getQuery();

            int resultCount = 0;

            // These start as null outside the try so that finally can release whatever was created
            // before a failure. If getting the connection throws, disConnect receives null for
            // both.
            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {

                // Open is never called on this connection. The helper must therefore return one
                // that is already open, or ExecuteNonQuery throws InvalidOperationException and
                // the generic catch rewraps it.
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                // Because the command type is StoredProcedure, CommandText is the procedure name
                // held in the constant, not SQL text.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = INSERTVEHICLEFEE;

                // The literal 13 appears in the array size and in both loops. All three must
                // change together, or a slot is left null or an index runs past the array.
                DbParameter[] parameter = new DbParameter[13];

                for (int i = 0; i < 13; i++)
                {
                    // CreateParameter returns a parameter object of the command's own provider
                    // type, so the array can be added to this command's collection without
                    // conversion.
                    parameter[i] = cmd.CreateParameter();
                }

                // Each name goes through getParameterString and has to match a parameter that the
                // procedure declares. The query id is passed with its own type, with no
                // conversion.
                parameter[0].ParameterName = getParameterString("qid");                   //QUERY_ID
                parameter[0].Value = query.getQueryId();

                parameter[1].ParameterName = getParameterString("carrAcctNum");           //CARR_ACCT_N
                parameter[1].Value = query.getCarrierAccountNumber();

                parameter[2].ParameterName = getParameterString("fltNbr");                //FLT_N
                // Only the fleet-key numbers are narrowed to Int16. The account number above is
                // passed as returned by the query.
                parameter[2].Value = Convert.ToInt16(query.getFleetNumber());

                parameter[3].ParameterName = getParameterString("fleetExpCCYY");
                parameter[3].Value = Convert.ToInt16(query.getRegYear());

                parameter[4].ParameterName = getParameterString("fleetExpMM");
                parameter[4].Value = Convert.ToInt16(query.getRegMonth());

                parameter[5].ParameterName = getParameterString("supNbr");
                parameter[5].Value = Convert.ToInt16(query.getSupplementNumber());

                parameter[6].ParameterName = getParameterString("in_vinlist");            //VIN_I
                // The vehicle ids are joined with '|' into one string, and the procedure splits
                // them back apart.
                parameter[6].Value = getListAsString(record.getVehicleIds(), '|');

                parameter[7].ParameterName = getParameterString("juris");                 //JURIS_C
                parameter[7].Value = record.getJurisdiction();

                parameter[8].ParameterName = getParameterString("fee_m");
                // When the amount is a double, Convert.ToDecimal keeps at most 15 significant
                // digits and throws OverflowException for NaN or infinity. That exception ends up
                // as the generic exception below.
                parameter[8].Value = Convert.ToDecimal(record.getFeeAmount());

                parameter[9].ParameterName = getParameterString("vech_full_m");            //VEH_FULL_M
                parameter[9].Value = Convert.ToDecimal(record.getVehFullAmount());

                parameter[10].ParameterName = getParameterString("credit_m");              //CRD_M
                parameter[10].Value = Convert.ToDecimal(record.getCreditAmount());

                parameter[11].ParameterName = getParameterString("lastUpdtUserId");
                // The last-update user is always the fixed literal, never the caller's identity.
                parameter[11].Value = "FeeCalc";

                // OUT_SQLCODE is declared as an output with no input value. Nothing reads it back
                // after execution, so a nonzero code from the procedure leaves resultCount
                // unchanged.
                parameter[12].ParameterName = getParameterString("OUT_SQLCODE");
                parameter[12].DbType = DbType.Int32;
                parameter[12].Direction = ParameterDirection.Output;

                // Parameters are added in array index order, which is also the order they appear
                // in the command's collection.
                for (int i = 0; i < 13; i++)
                {
                    cmd.Parameters.Add(parameter[i]);
                }


                // Returns the rows affected as reported by the provider. A procedure that
                // suppresses row counts can make this -1.
                resultCount = cmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + resultCount);

            }
            catch (DbException dbe)
            {
                // Only the stack trace is logged at Error level. The exception message does not
                // appear in this log line.
                logger.Error(dbe.StackTrace);
                // Writing throw dbe resets the stack trace, which is why the trace is logged
                // first. Any non-database exception loses its original type and message, and only
                // the log keeps them.
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Failed Int16 or decimal conversions, a null Query and connection errors that are
                // not DbException all end up here. The new exception carries no inner exception.
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEFEE);
            }
            finally
            {
                // No reader is passed because ExecuteNonQuery opens none. The connection and
                // command are released even when the call fails.
                disConnect(null, cmd, conn);
            }

            // This line runs only on success, because both catch blocks rethrow.
            logger.Debug(INSERTVEHICLEFEE + " :: " + resultCount);
            logger.Debug("EXIT");

            // The value returned is the provider's affected-row count and may be -1 (see the
            // comment at ExecuteNonQuery).
            return resultCount;

        }
        /// <summary>
        /// Writes one hand-calculation step. The four list parameters are built in one pass over
        /// the record entries, so the Nth segment of each list belongs to the same entry; keep them
        /// appended together or the lists fall out of step.
        /// </summary>
        public int logHandcalc(HandCalcRecord record)
        {

            logger.Debug("ENTRY");
            logger.Debug("HandCalcRecord --> " + record);

            // As in logVehicleFee, a null record throws here outside the try, while a null Query
            // fails inside it and is rewrapped.
            Query query = record.getQuery();

            int resultCount = 0;

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {

                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = INSERTHANDCALC;

                // This method uses 14 parameters: the same fleet key as the vehicle-fee insert,
                // plus the step, the vehicle list and four parallel entry lists.
                DbParameter[] parameter = new DbParameter[14];
                for (int i = 0; i < 14; i++)
                {
                    parameter[i] = cmd.CreateParameter();
                }

                // This procedure names the id "queryId" where the vehicle-fee insert uses "qid".
                // Each name must match its own procedure.
                parameter[0].ParameterName = getParameterString("queryId");
                parameter[0].Value = query.getQueryId();

                parameter[1].ParameterName = getParameterString("carrAcctNum");
                parameter[1].Value = query.getCarrierAccountNumber();

                parameter[2].ParameterName = getParameterString("fltNbr");
                parameter[2].Value = Convert.ToInt16(query.getFleetNumber());

                parameter[3].ParameterName = getParameterString("fleetExpCCYY");
                parameter[3].Value = Convert.ToInt16(query.getRegYear());

                parameter[4].ParameterName = getParameterString("fleetExpMM");
                parameter[4].Value = Convert.ToInt16(query.getRegMonth());

                parameter[5].ParameterName = getParameterString("supNbr");
                parameter[5].Value = Convert.ToInt16(query.getSupplementNumber());

                parameter[6].ParameterName = getParameterString("step");
                // The step number is also narrowed to Int16, so a step above 32767 throws
                // OverflowException and fails the whole insert.
                parameter[6].Value = Convert.ToInt16(record.getStep());

                parameter[7].ParameterName = getParameterString("juris");
                parameter[7].Value = record.getJurisdiction();

                parameter[8].ParameterName = getParameterString("in_vinlist");
                // The vehicle ids are sent as one '|'-joined string, the same format used by the
                // vehicle-fee insert.
                parameter[8].Value = getListAsString(record.getVehicleIds(), '|');

                // Each buffer collects one column of the entries, so the procedure gets four
                // strings whose Nth segments describe the same entry.
                StringBuilder feetypenamebuffer = new StringBuilder();
                StringBuilder tylevOrValuebuffer = new StringBuilder();
                StringBuilder sequnecebuffer = new StringBuilder();
                StringBuilder descriptionbuffer = new StringBuilder();

                // A null entry list throws at Count inside the try and is reported as the generic
                // exception.
                List<LogRecordEntry> recordEntries = record.getRecordEntries();
                LogRecordEntry logRecordEntry = null;
                // If the record has no entries, all four lists are empty strings and the step is
                // still inserted.
                for (int i = 0; i < recordEntries.Count; i++)
                {
                    logRecordEntry = recordEntries[i];

                    // The value is taken as a string before any translation, so the translation
                    // below compares text codes only.
                    string key = logRecordEntry.getKey();
                    string value = logRecordEntry.getValueAsString();

                    // Only keys ending in FUELTYPE or FUEL_TYPE have their single-letter codes
                    // spelled out. The match is exact and case-sensitive, and any other code
                    // passes through unchanged.
                    if (key != null && (key.EndsWith("FUELTYPE") || key.EndsWith("FUEL_TYPE")))
                    {
                        if (value != null)
                        {
                            // Example: the key "VEH_FUEL_TYPE" with the value "D" is stored as
                            // "Diesel", while the value "d" or "X" is stored unchanged.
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
                        // This branch is reached only when the key did not match a fuel-type
                        // suffix. Example: the key "UNIT_VEHICLETYPE" with "TK" becomes "Truck",
                        // while "TX" stays "TX".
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

                    // Every segment ends with '|', including the last, so three entries give
                    // "A|B|C|". A null key or value still appends just the delimiter, which leaves
                    // an empty segment and keeps the four lists the same length.
                    feetypenamebuffer.Append(key).Append("|");
                    // The value list holds the translated label, not the raw code, whenever one of
                    // the mappings above matched.
                    tylevOrValuebuffer.Append(value).Append("|");
                    // The sequence number is appended through its string form. With two entries
                    // numbered 1 and 2, the list is "1|2|".
                    sequnecebuffer.Append(logRecordEntry.getSequenceNumber()).Append("|");
                    // The description list is filled from the record type of each entry, not from
                    // a separate description field.
                    descriptionbuffer.Append(logRecordEntry.getRecordType()).Append("|");
                }
                // Only the key list is logged. The other three lists can be checked only by
                // looking at the parameter values.
                logger.Debug("FeeTypeBuffer :: " + feetypenamebuffer);

                parameter[9].ParameterName = getParameterString("in_typenamelist");
                parameter[9].Value = feetypenamebuffer.ToString();

                parameter[10].ParameterName = getParameterString("in_tylevaluelist");
                parameter[10].Value = tylevOrValuebuffer.ToString();

                parameter[11].ParameterName = getParameterString("in_sequencelist");
                parameter[11].Value = sequnecebuffer.ToString();

                parameter[12].ParameterName = getParameterString("in_descriptionlist");
                parameter[12].Value = descriptionbuffer.ToString();

                parameter[13].ParameterName = getParameterString("OUT_SQLCODE");
                // This output is Int16, while the other procedures declare OUT_SQLCODE as Int32.
                // The type has to match what the procedure declares.
                parameter[13].DbType = DbType.Int16;
                // Only one output parameter is declared, and it is the last one added.
                parameter[13].Direction = ParameterDirection.Output;

                for (int i = 0; i < 14; i++)
                {
                    cmd.Parameters.Add(parameter[i]);
                }

                // The row count comes from ExecuteNonQuery. The output SQL code is never read
                // back, so the caller only sees a failure when an exception is thrown.
                resultCount = cmd.ExecuteNonQuery();

                // As in the vehicle-fee insert, this is the provider's affected-row count, which
                // the method returns unchanged.
                logger.Debug("Query Result = " + resultCount);

            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Errors from Int16 conversion or from a null entry list reach the caller only as
                // this message naming the procedure.
                throw new Exception("Exception while executing the query :: " + INSERTHANDCALC);
            }
            finally
            {
                // No reader was opened, so only the command and connection are handed over for
                // release.
                disConnect(null, cmd, conn);
            }

            logger.Debug(INSERTHANDCALC + " :: " + resultCount);
            logger.Debug("EXIT");

            return resultCount;
        }

        /// <summary>
        /// Returns the hand-calc key/value pairs for one fleet key, jurisdiction and VIN. The pairs
        /// come from the first two columns of the procedure's result rows.
        /// </summary>
        public Dictionary<string, string> getHandCalcInfo(HandCalcDAORequest request)
        {
            logger.Debug("ENTRY");
            logger.Debug("getHandCalcJurisVinInfo --> " + request);

            // The dictionary uses the default string comparer, which is case-sensitive, so keys
            // that differ only in case are kept as separate entries.
            Dictionary<string, string> handCalcInfo = new Dictionary<string, string>();

            int resultCount = 0;

            DbConnection conn = null;
            DbCommand cmd = null;
            // The reader is declared outside the try so finally can close it along with the
            // command and connection.
            DbDataReader reader = null;

            try
            {

                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = GETHANDCALC_INFO;

                DbParameter[] parameter = new DbParameter[8];
                for (int i = 0; i < 8; i++)
                {
                    parameter[i] = cmd.CreateParameter();
                }

                // These names differ from those of the insert procedures ("carrierAcctNbr",
                // "fltExpCCYY"), because each must match the parameters that this procedure
                // declares.
                parameter[0].ParameterName = getParameterString("carrierAcctNbr");
                parameter[0].Value = request.getCarrierAcctNumber();

                parameter[1].ParameterName = getParameterString("fltNbr");
                parameter[1].Value = Convert.ToInt16(request.getFleetNumber());

                parameter[2].ParameterName = getParameterString("fltExpCCYY");
                parameter[2].Value = Convert.ToInt16(request.getFleetExpCCYY());

                parameter[3].ParameterName = getParameterString("fltExpMM");
                parameter[3].Value = Convert.ToInt16(request.getFleetExpMM());

                parameter[4].ParameterName = getParameterString("supNbr");
                parameter[4].Value = Convert.ToInt16(request.getSupplementNumber());

                parameter[5].ParameterName = getParameterString("in_juris");
                parameter[5].Value = request.getJuris();

                parameter[6].ParameterName = getParameterString("in_vin_i");
                // Only one VIN is passed here, as a plain value, not as a '|'-joined list.
                parameter[6].Value = request.getVin();

                parameter[7].ParameterName = getParameterString("OUT_SQLCODE");
                parameter[7].DbType = DbType.Int32;
                parameter[7].Direction = ParameterDirection.Output;

                for (int i = 0; i < 8; i++)
                {
                    cmd.Parameters.Add(parameter[i]);
                }

                // Only the first result set is read. Any further result sets from the procedure
                // are never visited.
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Column 0 is the key and column 1 the value. Dictionary.Add throws on a
                    // repeated key, and that surfaces as the generic exception below, so the
                    // procedure must return distinct keys. Nulls from the database become empty
                    // strings.
                    handCalcInfo.Add(System.Convert.ToString(reader.GetValue(0)), System.Convert.ToString(reader.GetValue(1)));
                }
                // resultCount is never assigned in this method, so this always logs 0.
                logger.Debug("Query Result = " + resultCount);

            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GETHANDCALC_INFO);
            }
            finally
            {
                // Unlike the insert methods, a reader exists here, so it is passed for release
                // along with the command and connection.
                disConnect(reader, cmd, conn);
            }
            logger.Debug(GETHANDCALC_INFO + " :: " + resultCount + " :: " + handCalcInfo);
            logger.Debug("EXIT");

            // When the procedure returns no rows, the caller gets an empty dictionary, not null.
            return handCalcInfo;

        }

        /// <summary>
        /// Returns the month, one-based: a December date gives 12 and a January date gives 1.
        /// </summary>
        public int getMonth(DateTime d1)
        {
            int month_number = d1.Month;

            return month_number;
        }

        /// <summary>
        /// Returns the calendar year of the date, which DateTime keeps between 1 and 9999.
        /// </summary>
        public int getYear(DateTime d1)
        {
            int year_val = d1.Year;
            return year_val;
        }


        /// <summary>
        /// vehId must parse as an Int32, otherwise Convert throws and the failure is reported as
        /// the generic query exception. The scalar fields are overwritten on every row, so with
        /// several rows the record keeps only the last row's amounts and jurisdiction, while every
        /// row's VEH_ID is collected.
        /// </summary>
        public VehicleFeeRecord getVehicleFeeRecord(Query query, String vehId, String Juris)
        {
            logger.Debug("ENTRY");

            // The record is created up front but returned only when the whole read succeeds. Any
            // exception means no record reaches the caller.
            VehicleFeeRecord vehFeeRecord = new VehicleFeeRecord();

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            // These locals are used only in the debug line below. The parameters read the same
            // values again from the query.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            logger.Debug("getFleetFee --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");

            try
            {

                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = VEHICLE_FEE_INFO;

                DbParameter[] parameter = new DbParameter[7];
                for (int i = 0; i < 7; i++)
                {
                    parameter[i] = cmd.CreateParameter();
                }

                parameter[0].ParameterName = getParameterString("carrAcctNum");
                parameter[0].Value = query.getCarrierAccountNumber();

                parameter[1].ParameterName = getParameterString("fleetNum");
                parameter[1].Value = Convert.ToInt16(query.getFleetNumber());

                // The month is bound before the year here, unlike the insert procedures. The
                // parameters are named, but the order still has to match whatever binding the
                // provider uses.
                parameter[2].ParameterName = getParameterString("fleetMonth");
                parameter[2].Value = Convert.ToInt16(query.getRegMonth());

                parameter[3].ParameterName = getParameterString("fleetCCYY");
                parameter[3].Value = Convert.ToInt16(query.getRegYear());

                parameter[4].ParameterName = getParameterString("suppNum");
                parameter[4].Value = Convert.ToInt16(query.getSupplementNumber());

                parameter[5].ParameterName = getParameterString("vehId");
                // A null vehId converts to 0 rather than throwing. A string such as "12a" throws
                // FormatException, and "3000000000" throws OverflowException.
                parameter[5].Value = Convert.ToInt32(vehId);

                // This output holds the procedure's status code. Nothing reads it back after the
                // reader is consumed.
                int OUT_SQLCODE = -1;

                parameter[6].ParameterName = getParameterString("OUT_SQLCODE");
                parameter[6].DbType = DbType.Int32;
                parameter[6].Direction = ParameterDirection.Output;
                // Setting Value on an output-only parameter does not pass it to the procedure; it
                // only fixes the initial value, -1.
                parameter[6].Value = OUT_SQLCODE;

                for (int i = 0; i < 7; i++)
                {
                    cmd.Parameters.Add(parameter[i]);
                }

                // The rows are read through this reader. The output parameter is not available to
                // this code until the reader is closed.
                reader = cmd.ExecuteReader();

                if ( reader == null)
                {
                    throw new Exception("no Record found for query :" + query);
                }

                // The list collects the vehicle id of each row in the order the procedure returns
                // them.
                List<String> vehlst = new List<string>();
                // If no rows come back, the record is returned with an empty vehicle list and
                // default amounts rather than an error. GetString and GetDouble throw on a NULL
                // column, so the procedure must return non-null values for every column read here.
                while (reader != null && reader.Read())
                {
                    // The id is read as Int32 and stored as text, so 4711 becomes "4711", the same
                    // form that logVehicleFee later joins with '|'.
                    int vehId1 = reader.GetInt32(reader.GetOrdinal("VEH_ID"));
                    vehlst.Add("" + vehId1);

                    String juris = reader.GetString(reader.GetOrdinal("JURIS"));
                    vehFeeRecord.setJurisdiction(juris);

                    // The trailer fee is read as a string, and the record stores it in that form.
                    String TRAILER_FEE_F = reader.GetString(reader.GetOrdinal("TRAILER_FEE_F"));
                    vehFeeRecord.setTrailerFeeAmount(TRAILER_FEE_F);

                    double IRP_FEE_M = reader.GetDouble(reader.GetOrdinal("IRP_FEE_M"));
                    vehFeeRecord.setFeeAmount(IRP_FEE_M);

                    double IRP_FEE_2ND_M = reader.GetDouble(reader.GetOrdinal("IRP_FEE_2ND_M"));
                    vehFeeRecord.setFeeAmount2(IRP_FEE_2ND_M);

                    double VEH_FULL_M = reader.GetDouble(reader.GetOrdinal("VEH_FULL_M"));
                    vehFeeRecord.setVehFullAmount(VEH_FULL_M);

                    double CREDIT_M = reader.GetDouble(reader.GetOrdinal("CREDIT_M"));
                    vehFeeRecord.setCreditAmount(CREDIT_M);

                    double PERMIT_FEE_M = reader.GetDouble(reader.GetOrdinal("PERMIT_FEE_M"));
                    vehFeeRecord.setPermitFeeAmount(PERMIT_FEE_M);

                    double PERMIT_CRD_FEE_M = reader.GetDouble(reader.GetOrdinal("PERMIT_CRD_FEE_M"));
                    vehFeeRecord.setPermitCreditFeeAmount(PERMIT_CRD_FEE_M);

                    double BASE_M = reader.GetDouble(reader.GetOrdinal("BASE_M"));
                    vehFeeRecord.setBaseAmount(BASE_M);

                    double ADVALOREM_TAX_M = reader.GetDouble(reader.GetOrdinal("ADVALOREM_TAX_M"));
                    vehFeeRecord.setAdvanceTaxAmount(ADVALOREM_TAX_M);

                    double BASE_EXTRA_M = reader.GetDouble(reader.GetOrdinal("BASE_EXTRA_M"));
                    vehFeeRecord.setBaseExtraAmount(BASE_EXTRA_M);

                    // This logs once per row, so a result with many rows gives as many debug
                    // lines.
                    logger.Debug("getVehicleFeeRecord --> (vehicleList : " + vehlst + " JURIS : " + juris + " TRAILER_FEE_F : " + TRAILER_FEE_F + " IRP_FEE_M : " + IRP_FEE_M + " IRP_FEE_2ND_M : " + IRP_FEE_2ND_M + " VEH_FULL_M : " + VEH_FULL_M + " CREDIT_M : " + CREDIT_M + " PERMIT_FEE_M : " + PERMIT_FEE_M + " PERMIT_CRD_FEE_M : " + PERMIT_CRD_FEE_M + " BASE_M : " + BASE_M + " ADVALOREM_TAX_M : " + ADVALOREM_TAX_M + " BASE_EXTRA_M : " + BASE_EXTRA_M + ")");
                }

                // The id list is attached only after the loop, so it holds every row's id even
                // though the scalar fields keep only the last row's values.
                vehFeeRecord.setVehicleIds(vehlst);
                // The query is attached so that logVehicleFee and the error-correction insert can
                // read the fleet key back from this record.
                vehFeeRecord.setQuery(query);

            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The "no Record found" exception thrown above is also caught here, so the caller
                // sees only this generic message.
                throw new Exception("Exception while executing the query :: " + VEHICLE_FEE_INFO);
            }
            finally
            {
                // finally releases the reader, command and connection whether the read succeeds or
                // throws.
                disConnect(reader, cmd, conn);
            }

            logger.Debug("vehFeeRecord : " + vehFeeRecord);

            return vehFeeRecord;
        }

        /// <summary>
        /// The same fee fields plus the permit, ad valorem and base amounts, written to the
        /// error-correction/audit procedure. The result count is only logged, because the method
        /// returns nothing.
        /// </summary>
        public virtual void logVehicleErrorCorrectionAuditFee(VehicleFeeRecord record)
        {
            // The record's ToString and toString methods are both logged, so the log shows the
            // output of each.
            logger.Debug("<<<<<<0>>>>>>Vehicle Error Correction/Audit Fee:" + record.ToString());
            logger.Debug("Vehicle Error Correction/Audit Fee:" + record.toString());
            logger.Debug("ENTRY");
            logger.Debug("Error Correcttion/Audit FeeRecord --> " + record);

            // As in the other inserts, a null record fails here outside the try and is not
            // rewrapped.
            Query query = record.getQuery();

            int resultCount = 0;

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {

                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = E_INSERTVEHICLE_ERR_CORRECTION_FEE;

                // The 19 parameters are the fleet key, the vehicle list, the jurisdiction, nine
                // amounts, the correction user, the last-update user and the output code.
                DbParameter[] parameter = new DbParameter[19];

                for (int i = 0; i < 19; i++)
                {
                    parameter[i] = cmd.CreateParameter();
                }

                // This procedure takes no query id, unlike logVehicleFee, so rows written here are
                // not tied to a query id.
                parameter[0].ParameterName = getParameterString("in_carrAcctNbr");           //CARR_ACCT_N
                parameter[0].Value = query.getCarrierAccountNumber();

                parameter[1].ParameterName = getParameterString("in_fltNbr");                //FLT_N
                parameter[1].Value = Convert.ToInt16(query.getFleetNumber());

                parameter[2].ParameterName = getParameterString("in_flt_expCCYY");
                parameter[2].Value = Convert.ToInt16(query.getRegYear());

                parameter[3].ParameterName = getParameterString("in_flt_expMM");
                parameter[3].Value = Convert.ToInt16(query.getRegMonth());

                parameter[4].ParameterName = getParameterString("in_suppNbr");
                parameter[4].Value = Convert.ToInt16(query.getSupplementNumber());

                parameter[5].ParameterName = getParameterString("in_vinlist");            //VIN_I
                // The vehicle ids use the same '|'-joined form as the vehicle-fee insert.
                parameter[5].Value = getListAsString(record.getVehicleIds(), '|');

                parameter[6].ParameterName = getParameterString("in_juris");
                parameter[6].Value = record.getJurisdiction();


                parameter[7].ParameterName = getParameterString("in_irp_fee_m");
                // Every money field from here on goes through Convert.ToDecimal, so any NaN or
                // infinite double fails the whole insert.
                parameter[7].Value = Convert.ToDecimal(record.getFeeAmount());

                parameter[8].ParameterName = getParameterString("in_veh_full_m");
                parameter[8].Value = Convert.ToDecimal(record.getVehFullAmount());

                parameter[9].ParameterName = getParameterString("in_credit_m");
                parameter[9].Value = Convert.ToDecimal(record.getCreditAmount());

                parameter[10].ParameterName = getParameterString("in_trailer_fee_f");
                // The trailer fee flag is passed as a string without conversion, unlike the money
                // fields, which go through Convert.ToDecimal. A fractional double becomes an exact
                // decimal here, for example 12.5 becomes 12.5m.
                parameter[10].Value = record.getTrailerFeeAmount();

                parameter[11].ParameterName = getParameterString("in_permit_fee_m");
                parameter[11].Value = Convert.ToDecimal(record.getPermitFeeAmount());

                parameter[12].ParameterName = getParameterString("in_permit_crd_fee_m");
                parameter[12].Value = Convert.ToDecimal(record.getPermitCreditFeeAmount());

                parameter[13].ParameterName = getParameterString("in_advalorem_tax_m");
                parameter[13].Value = Convert.ToDecimal(record.getAdvanceTaxAmount());

                parameter[14].ParameterName = getParameterString("in_base_m");
                parameter[14].Value = Convert.ToDecimal(record.getBaseAmount());

                parameter[15].ParameterName = getParameterString("in_base_extra_m");
                parameter[15].Value = Convert.ToDecimal(record.getBaseExtraAmount());

                parameter[16].ParameterName = getParameterString("in_corUid");
                // The correction user id comes from the query, while the last-update user stays
                // the fixed literal.
                parameter[16].Value = query.getCorUid();

                parameter[17].ParameterName = getParameterString("in_last_updt_userid");
                // The last-update user is the same fixed literal used by the vehicle-fee insert.
                parameter[17].Value = "FeeCalc";

                parameter[18].ParameterName = getParameterString("OUT_SQLCODE");
                parameter[18].DbType = DbType.Int32;
                // The output code is the last of the 19 parameters and, as in the other inserts,
                // is never read back.
                parameter[18].Direction = ParameterDirection.Output;

                for (int i = 0; i < 19; i++)
                {
                    cmd.Parameters.Add(parameter[i]);
                }


                // The count is kept only for the debug lines, because the method returns nothing.
                resultCount = cmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + resultCount);

            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + E_INSERTVEHICLE_ERR_CORRECTION_FEE);
            }
            finally
            {
                // No reader was opened, so null is passed in its place.
                disConnect(null, cmd, conn);
            }

            logger.Debug(E_INSERTVEHICLE_ERR_CORRECTION_FEE + " :: " + resultCount);
            logger.Debug("EXIT");

            // Nothing is returned, so the caller learns of a failure only from an exception.
            return;

        }

        /// <summary>
        /// Maps each jurisdiction to its mileage for the fleet. A jurisdiction returned twice makes
        /// Add throw and fails the whole call. A NULL mileage fails GetInt32.
        /// </summary>
        public Dictionary<string, int> getJurisMileageMap(Query query)
        {
            // Builds a jurisdiction-to-mileage map from the rows returned by the procedure for one
            // fleet key.
            logger.Debug("ENTRY");

            Dictionary<string, int> jurisMileageMap = new Dictionary<string, int>();

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            // These values, including the supplement type and fee computation type, are read only
            // for the debug line. None of them is sent to the procedure except through the
            // parameters below.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            String supplementType = query.getSupplementType();
            String feeComputationType = query.getFeeComputationType();
            logger.Debug("getJurisMileageMap --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + " feeComputationType : " + feeComputationType + ")");

            try
            {

                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = JURISDICTION_FEE_INFO;

                // Six parameters: the five fleet-key fields and the output code. The supplement
                // and fee types are not sent.
                DbParameter[] parameter = new DbParameter[6];
                for (int i = 0; i < 6; i++)
                {
                    parameter[i] = cmd.CreateParameter();
                }

                parameter[0].ParameterName = getParameterString("carrAcctNum");
                parameter[0].Value = query.getCarrierAccountNumber();

                parameter[1].ParameterName = getParameterString("fleetNum");
                parameter[1].Value = Convert.ToInt16(query.getFleetNumber());

                parameter[2].ParameterName = getParameterString("fleetMonth");
                // The month comes before the year here, in the same order as the vehicle-fee
                // lookup.
                parameter[2].Value = Convert.ToInt16(query.getRegMonth());

                parameter[3].ParameterName = getParameterString("fleetCCYY");
                parameter[3].Value = Convert.ToInt16(query.getRegYear());

                parameter[4].ParameterName = getParameterString("suppNum");
                parameter[4].Value = Convert.ToInt16(query.getSupplementNumber());

                parameter[5].ParameterName = getParameterString("OUT_SQLCODE");
                parameter[5].DbType = DbType.Int32;
                parameter[5].Direction = ParameterDirection.Output;

                for (int i = 0; i < 6; i++)
                {
                    cmd.Parameters.Add(parameter[i]);
                }


                // The output code is declared but is not read once the rows have been consumed.
                reader = cmd.ExecuteReader();
                while (reader != null && reader.Read())
                {
                    // The jurisdiction is used as a case-sensitive key, so "ca" and "CA" would be
                    // stored as separate entries.
                    String juris = reader.GetString(reader.GetOrdinal("JURIS"));
                    int mileage = reader.GetInt32(reader.GetOrdinal("MILEAGE_Q"));
                    // Add throws on a repeated key. A repeat ends the loop, and the caller gets
                    // the generic exception, not a partial map.
                    jurisMileageMap.Add(juris, mileage);
                    logger.Debug("getJurisMileageMap --> (JUR : " + juris + " MILEAGE_Q : " + mileage + ")");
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
                throw new Exception("Exception while executing the query :: " + JURISDICTION_FEE_INFO);
            }
            finally
            {
                // The reader is released here even when Add or GetInt32 throws partway through the
                // rows.
                disConnect(reader, cmd, conn);
            }

            logger.Debug("getJurisMileageMap ==> " + jurisMileageMap);

            // When the procedure returns no rows, the method returns an empty map, not null.
            return jurisMileageMap;
        }
  
        /// <summary>
        /// Looks up the factory price for a body style, model year and axle count with a
        /// parameterized text query. It returns 0 when nothing matches.
        /// </summary>
        public double getFacPriceCO(String vehType, int modelYear, int axles)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            // The price stays 0 when the query returns no row, so the caller cannot tell "no
            // match" from a stored price of zero.
            double coFactPrice = 0;

            logger.Debug("Query = " + COFACPRICEQUERY);


            try
            {

                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                // Unlike the other methods, this one runs SQL text rather than a procedure, so the
                // parameter names must match the placeholders in the query constant.
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = COFACPRICEQUERY;

                DbParameter[] parameter = new DbParameter[3];
                for (int i = 0; i < parameter.Length; i++)
                {
                    parameter[i] = cmd.CreateParameter();
                }

                parameter[0].ParameterName = getParameterString("BODY_STYLE");
                parameter[0].Value = vehType;

                parameter[1].ParameterName = getParameterString("VEH_CCYY");
                // The model year is passed as text, so 2015 is sent as "2015".
                parameter[1].Value = Convert.ToString(modelYear);

                parameter[2].ParameterName = getParameterString("AXLES");
                // The axle count is narrowed to Int16, so a value outside -32768..32767 throws
                // OverflowException before the query runs.
                parameter[2].Value = Convert.ToInt16(axles);

                for (int i = 0; i < parameter.Length; i++)
                {
                    cmd.Parameters.Add(parameter[i]);
                }

                reader = cmd.ExecuteReader();
                // Only the first row is read. Any further matching rows are ignored, so the
                // query's ordering decides which price is used.
                if (reader.Read())
                {
                    coFactPrice = System.Convert.ToDouble(reader["CO_FACTORY_PRICE"]);
                    logger.Debug("CO_FACTORY_PRICE = " + coFactPrice + " FROM TABLE IRP_FACTORY_PRICE  ");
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
                // The message includes the SQL text itself, because the constant is the query
                // rather than a procedure name.
                throw new Exception("Exception while executing the query :: " + COFACPRICEQUERY);
            }
            finally
            {
                disConnect(reader, cmd, conn);
            }
            logger.Debug("EXIT");
            // The value returned is either the first row's price or the initial 0.
            return coFactPrice;
        }


    }
}
