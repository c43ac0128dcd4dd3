/*
 * Reads and deletes vehicle fee rows for a fleet through parameterized commands built by _daoImpl.
 * A fleet is keyed by account number, fleet number, fleet expiry month and year and, for most
 * calls, a supplement number. Every method follows one pattern: open a connection, create a
 * command from a SQL constant, fill a fixed-size parameter array slot by slot, attach it, then
 * either read rows into DTOs or run a non-query. Each call opens and releases its own connection,
 * so no state is carried between calls and they can be made in any order. Failures are logged with
 * the call's inputs and rethrown wrapped, with the original kept as the inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleFeeDaoSql : BasicDao, VehicleFeeDao
    {
        /// <summary>
        /// Looks up the fee and credit for one jurisdiction of a fleet and returns them in a new
        /// VehicleFeeDto, or null when the query yields no row. Only the first row is read; any
        /// further rows are ignored.
        /// </summary>
        public VehicleFeeDto getJurisFeesForAudit(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, string juris)
        {
            logger.debug("Entring VehicleFeeDaoSql.getJurisFeesForAudit()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            VehicleFeeDto dto = null;
            // These inputs are serialized into the fatal log entry only; they play no part in
            // building the query.
            var debugData = new Dictionary<string, object>
            {
                {"clientNo", clientNo},
                {"fltNo", fltNo},
                {"fltExpMm", fltExpMm},
                {"fltExpCcYy", fltExpCcYy},
                {"juris", juris},
            };

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_JURIS_FEE_FOR_AUDIT);
                // Five slots are created and each is filled by index below; the slot count must
                // match the number of PopulateIDbDataParameter calls, because the loop attaches
                // every slot in the array whether it was filled or not.
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR", clientNo);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[4], "JUR_IN", juris);
                
                // Attaches the populated parameters in array order, so the slot index, not the
                // order of the Populate calls, decides each parameter's position on the command.
                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }
                
                rs = stmt.ExecuteReader();
                
                // A single Read means a result with several rows still yields one DTO, taken from
                // whichever row the SQL returns first.
                if (rs.Read())
                {
                    dto = new VehicleFeeDto();
                    // The jurisdiction comes from the argument, not from the row, so the DTO
                    // echoes exactly what the caller passed, including its case and spacing.
                    dto.setJur(juris);
                    // JURIS_FEE is stored in VehFullM here, whereas
                    // getJurisFeesWithFinancialTransId stores a column of the same name in
                    // IrpFeeM, so callers of this method must read VehFullM.
                    dto.VehFullM = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                    dto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_FEE");
                }
            }
                    
            catch (Exception e)
            {
                // Logs the inputs and the full exception text, then throws a new Exception whose
                // message is prefixed with the method name and whose InnerException is the
                // original; callers see the base Exception type and must unwrap it to reach the
                // specific error.
                logger.fatal("Exception in  VehicleFeeDaoSql.getJurisFeesForAudit() -Data["
                + SerializationUtil.GiveStringOfParas(debugData) +"] Exception @ " + e);
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFeesForAudit() @ " + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike; each resource is released only if it was
                // created, so a failure while opening the connection leaves the null checks to
                // skip the reader and command.
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                
            }

            logger.debug("Ending VehicleFeeDaoSql.getJurisFeesForAudit()");
            
            // Null signals that no row matched; callers must check for it before use.
            return dto;
        }

        /// <summary>
        /// Returns one pair per row of the unit fee query: the key is VEH_ID and the value is a
        /// two-element array holding IRP_FEE_M at index 0 and CREDIT_M at index 1. A list rather
        /// than a dictionary is used, so a vehicle id appearing on several rows yields several
        /// entries in query order; no rows yields an empty list, never null.
        /// </summary>
        public List<KeyValuePair<int, decimal[]>> getUnitFeesDue(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo)
        {
            logger.debug("Entring VehicleFeeDaoSql.getUnitFeesDue()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            var responseValues = new List<KeyValuePair<int, decimal[]>>();

            var debugData = new Dictionary<string, object>
            {
                {"clientNo", clientNo},
                {"fltNo", fltNo},
                {"fltExpMm", fltExpMm},
                {"fltExpCcYy", fltExpCcYy},
                {"supNo", supNo},
            };

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_UNIT_FEE);
                // Slot 2 takes the month and slot 3 the year here, the same order as
                // getJurisFeesForAudit and the opposite of the delete methods.
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", supNo);

                
                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }
                
                // The loop reads until the reader is exhausted, so every returned row becomes one
                // entry.
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // Example: a row with VEH_ID 42, IRP_FEE_M 120.50 and CREDIT_M 20.00 becomes
                    // the pair 42 -> [120.50, 20.00].
                    var responseValue = new KeyValuePair<int, decimal[]>(_daoImpl.getIntValue(rs, "VEH_ID"),
                        new[] { _daoImpl.getDecimalValue(rs, "IRP_FEE_M"), 
                            _daoImpl.getDecimalValue(rs, "CREDIT_M") }
                    );
                    responseValues.Add(responseValue);
                }

            }
                    
            catch (Exception e)
            {
                logger.fatal("Excepton VehicleFeeDaoSql.getUnitFeesDue()-Data["
                + SerializationUtil.GiveStringOfParas(debugData) + "]@ " + e);
                // Because the list is returned only after the try completes, a failure partway
                // through reading discards the entries collected so far.
                throw new Exception("Exception @ VehicleFeeDaoSql.getUnitFeesDue() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                
            }
            logger.debug("exiting VehicleFeeDaoSql.getUnitFeesDue()");
            return responseValues;
        	
        }

        /// <summary>
        /// Returns the jurisdiction fees tied to one financial transaction, with the base
        /// jurisdiction's row moved to index 0 and all other rows after it in the order the query
        /// returned them. baseJuris is never sent to the database; it only decides the ordering of
        /// the result.
        /// </summary>
        public VehicleFeeDto[] getJurisFeesWithFinancialTransId(int financialTrans, string baseJuris)
        {
            logger.debug("Entering VehicleFeeDaoSql.getJurisFeesWithFinancialTransId()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList arrDto = new ArrayList();
            var debugData = new Dictionary<string, object>
            {
                {"financialTrans", financialTrans},
                {"baseJuris", baseJuris},
            };
            
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_JURIS_WITH_FINANCIAL_TRANS);
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 1);
                _daoImpl.PopulateIDbDataParameter(paras[0], "FINANCIAL_TRANS_IN", financialTrans);
                
                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }

                rs = stmt.ExecuteReader();
                
                // index marks where the next non-base row goes; it starts at 1 because slot 0 is
                // held by a placeholder DTO until a base row turns up.
                int index = 1;
                bool baseJuriFound = false;
                // Placeholder reserving slot 0 for the base jurisdiction. Example: rows A, B
                // (base) and C give [ph, A], then [B, A] once B replaces the placeholder, then [B,
                // A, C].
                arrDto.Add(new VehicleFeeDto());
                bool atleastOneRow = false;
                while (rs.Read())
                {
                    // Set again on every row, but only its final value is read after the loop.
                    atleastOneRow = true;
                    var dto = new VehicleFeeDto();
                    dto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                    // JURIS_FEE lands in IrpFeeM and CREDIT_FEE in CreditM for each row.
                    dto.IrpFeeM = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                    dto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_FEE");
                    
                    //put the base jurisdiction in first element
                    if (StringUtil.equalsIgnoreCase(dto.getJur().Trim(), baseJuris))
                    {
                        // Only the row's JUR is trimmed before the comparison, so baseJuris must
                        // arrive without padding to match. If several rows match, each one
                        // replaces the previous one in slot 0, so only the last of them survives.
                        baseJuriFound = true;
                        arrDto.RemoveAt(0);
                        arrDto.Insert(0, dto);
                    }
                    else
                    {
                        // Inserting at index++ keeps non-base rows in query order after slot 0,
                        // whether or not the base row has already been seen.
                        arrDto.Insert(index++, dto);
                    }
                }
                
                // Drops the placeholder when no base row replaced it, so the array never holds the
                // empty DTO; with no rows at all the result is an empty array. Example: rows A and
                // C with no base match give [ph, A, C], trimmed to [A, C].
                if (!atleastOneRow || !baseJuriFound)
                {
                    arrDto.RemoveAt(0);
                }
            }
                    
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getJurisFeesWithFinancialTransId() -Data["
                + SerializationUtil.GiveStringOfParas(debugData) +"] Exception @ " + e);
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFeesWithFinancialTransId() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                
            }

            logger.debug("Ending VehicleFeeDaoSql.getJurisFeesWithFinancialTransId()");
            
            // ToArray with the element type yields a real VehicleFeeDto[], which makes the cast
            // valid; it holds because only VehicleFeeDto instances are ever added to the list.
            return (VehicleFeeDto[])arrDto.ToArray(typeof(VehicleFeeDto));
        }

        /// <summary>
        /// Fetches the fee row for one vehicle in one jurisdiction of a fleet supplement and maps
        /// it through rsToDto, the same mapper getDetailsForAudit uses. Returns null when no row
        /// matches and ignores any rows beyond the first. The parameter list takes the year before
        /// the month, but the slots below put the month at 2 and the year at 3.
        /// </summary>
        public VehicleFeeDto getVehicleFeeForTransmittal(int accountNbr, short fltNbr, short fltExpCcYy,
            short fltExpMm, short supNbr, int vehId, string jur)
        {
            logger.debug("Entering VehicleFeeDaoSql.getVehicleFeeForTransmittal()");
            VehicleFeeDto dto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            var debugData = new Dictionary<string, object>
            {
                {"accountNbr", accountNbr},
                {"fltNbr", fltNbr},
                {"fltExpMm", fltExpMm},
                {"fltExpCcYy", fltExpCcYy},
                {"supNbr", supNbr},
                {"vehId", vehId},
                {"jur", jur},
            };

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FEE_FOR_TRANSMITTAL);
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 7);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(paras[5], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(paras[6], "JUR_IN", jur);
                // Attaches the whole array in one call, where the other methods loop over it and
                // add each parameter in turn.
                _daoImpl.AddRange(stmt, paras);
                
                rs = stmt.ExecuteReader();
                
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
                    
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleFeeDaoSql getVehicleFeeForTransmittal() -Data["
                + SerializationUtil.GiveStringOfParas(debugData) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleFeeDaoSql getVehicleFeeForTransmittal() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                
            }
            logger.debug("exiting VehicleFeeDaoSql getVehicleFeeForTransmittal()");
            return dto;
        }

        /// <summary>
        /// Returns every fee row for a fleet supplement, each mapped by rsToDto, in the order the
        /// query returns them; an empty result gives a zero-length array, not null.
        /// </summary>
        public VehicleFeeDto[] getDetailsForAudit(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
            short suppNbr)
        {
            logger.debug("Entering VehicleFeeDaoSql getDetailsForAudit()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            var arrDtoList = new ArrayList();
            var debugData = new Dictionary<string, object>
            {
                {"accountNbr", accountNbr},
                {"fltNbr", fltNbr},
                {"fltExpMm", fltExpMm},
                {"fltExpCcYy", fltExpCcYy},
                {"supNbr", suppNbr},
            };

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FEE_FOR_AUDIT);

                var paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNbr);
                // Slots are filled out of index order here: slot 3 receives the month and slot 2
                // the year. This matches the delete methods and getJurisFeesForVehSupp rather than
                // getUnitFeesDue, and because the array is attached by index, it is the order the
                // command receives.
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", suppNbr);
                
                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }
                
                rs = stmt.ExecuteReader();
                
                while (rs.Read())
                {
                    var dto = rsToDto(rs);
                    arrDtoList.Add(dto);
                }
                
            }
                    
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleFeeDaoSql getDetailsForAudit() -Data["
                + SerializationUtil.GiveStringOfParas(debugData) + "] Exception @ " + e);
                throw new Exception("Exception :VehicleFeeDaoSql getDetailsForAudit() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                
            }
            logger.debug("exiting VehicleFeeDaoSql getDetailsForAudit()");
            return (VehicleFeeDto[])arrDtoList.ToArray(typeof(VehicleFeeDto));
        
        }

        /// <summary>
        /// Deletes the vehicle fee rows of a fleet supplement with a non-query command. The
        /// affected row count is discarded, so a delete that matches nothing is not reported as an
        /// error.
        /// </summary>
        public void deleteAllVehicleFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering at SuppFeeDaoDb2sp.deleteAllVehicleFee()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            var debugData = new Dictionary<string, object>
            {
                {"accountNumber", accountNumber},
                {"fleetNumber", fleetNumber},
                {"fleetExpMonth", fleetExpMonth},
                {"fleetExpYear", fleetExpYear},
                {"suppNo", suppNo},
            };
            
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, DELETE_ALL_VEH_FEE_SQL);
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fleetNumber);
                // The year goes in slot 2 and the month in slot 3, following this method's own
                // parameter order of year before month.
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", suppNo);

                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }

                // The count returned by ExecuteNonQuery is not checked.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SuppFeeDaoDb2sp.deleteAllVehicleFee() -Data[" 
                + SerializationUtil.GiveStringOfParas(debugData) +"] Exception @ " + e);
                throw new Exception("Exception @ SuppFeeDaoDb2sp.deleteAllVehicleFee() @ " + e.Message, e);
            }
            finally
            {
                // A non-query opens no reader, so only the connection and the command need
                // releasing.
                if (conn != null) { conn.Close(); }
                if (stmt != null) { stmt.Dispose(); }
            }
            logger.debug("Exiting from suppFeeDaoDb2sp.deleteAllVehicleFee()");
        }

        /// <summary>
        /// Performs the same delete as deleteAllVehicleFee, narrowed to one vehicle by VEH_ID_IN,
        /// which is a sixth parameter placed in slot 5.
        /// </summary>
        public void deleteVehicleFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int vehId)
        {
            logger.debug("Entering at SuppFeeDaoDb2sp.deleteVehicleFee()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            var debugData = new Dictionary<string, object>
            {
                {"accountNumber", accountNumber},
                {"fleetNumber", fleetNumber},
                {"fleetExpMonth", fleetExpMonth},
                {"fleetExpYear", fleetExpYear},
                {"suppNo", suppNo},
                {"vehId", vehId},
            };

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, DELETE_VEH_FEE_SQL);
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[5], "VEH_ID_IN", vehId);

                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }
                
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SuppFeeDaoDb2sp.deleteVehicleFee() -Data[" 
                + SerializationUtil.GiveStringOfParas(debugData) +"] Exception @ " + e);
                throw new Exception("Exception @ SuppFeeDaoDb2sp.deleteVehicleFee() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (stmt != null) { stmt.Dispose(); }
            }
            logger.debug("Exiting from suppFeeDaoDb2sp.deleteVehicleFee()");
        }

        /// <summary>
        /// Deletes the supplement fee rows of a fleet supplement, optionally narrowed by a clause
        /// on ADM_FEE_TYPE built from admFeeTypesToExclude. The array must not be null: reading
        /// Length on null throws inside the try, so it is logged and rethrown wrapped like any
        /// database failure.
        /// </summary>
        public void deleteAllVehicleSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, 
                                    short suppNo, string[] admFeeTypesToExclude )
        {
            logger.debug("Entering at SuppFeeDaoDb2sp.deleteAllVehicleSuppFee()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            // The fee-type array is left out of the logged data, so a failure log shows only the
            // key fields.
            var debugData = new Dictionary<string, object>
            {
                {"accountNumber", accountNumber},
                {"fleetNumber", fleetNumber},
                {"fleetExpMonth", fleetExpMonth},
                {"fleetExpYear", fleetExpYear},
                {"suppNo", suppNo},
            };

            try
            {
                // The statement text is completed before the command is created, because
                // CreateIDbCommand receives the final SQL.
                var sqlToUse = DELETE_ALL_VEH_SUP_FEE_SQL;

                // With an empty array the base statement runs unchanged, so every supplement fee
                // row for the key is deleted.
                if (admFeeTypesToExclude.Length > 0)
                {
                    // addQueryArray receives the column name with a leading AND, the type codes
                    // and false; its returned text is appended directly, so the base SQL must end
                    // where an extra AND condition can follow.
                    sqlToUse += _daoImpl.addQueryArray(" AND ADM_FEE_TYPE", admFeeTypesToExclude, false);
                }

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sqlToUse);
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", suppNo);

                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }

                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SuppFeeDaoDb2sp.deleteAllVehicleSuppFee() -Data["
                + SerializationUtil.GiveStringOfParas(debugData) + "] Exception @ " + e);
                throw new Exception("Exception @ SuppFeeDaoDb2sp.deleteAllVehicleSuppFee() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (stmt != null) { stmt.Dispose(); }
            }
            logger.debug("Exiting from suppFeeDaoDb2sp.deleteAllVehicleSuppFee()");
        }

        /// <summary>
        /// Deletes the supplement fee rows of one vehicle, selected by VEH_ID_IN in slot 5. Unlike
        /// deleteAllVehicleSuppFee, it applies no fee-type filter.
        /// </summary>
        public void deleteVehicleSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int vehId)
        {
            logger.debug("Entering at SuppFeeDaoDb2sp.deleteVehicleSuppFee()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            var debugData = new Dictionary<string, object>
            {
                {"accountNumber", accountNumber},
                {"fleetNumber", fleetNumber},
                {"fleetExpMonth", fleetExpMonth},
                {"fleetExpYear", fleetExpYear},
                {"suppNo", suppNo},
                {"vehId", vehId},
            };

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, DELETE_VEH_SUP_FEE_SQL);
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[5], "VEH_ID_IN", vehId);

                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }
                
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SuppFeeDaoDb2sp.deleteVehicleSuppFee() -Data["
                + SerializationUtil.GiveStringOfParas(debugData) + "] Exception @ " + e);
                throw new Exception("Exception @ SuppFeeDaoDb2sp.deleteVehicleSuppFee() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (stmt != null) { stmt.Dispose(); }
            }
            logger.debug("Exiting from suppFeeDaoDb2sp.deleteVehicleSuppFee()");
        }

        /// <summary>
        /// Returns the administrative fee type and amount of every row the supplement fee query
        /// yields, as VehicleSuppFeeDto objects in query order. No rows gives an empty array.
        /// </summary>
        public VehicleSuppFeeDto[] getJurisFeesForVehSupp(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo)
        {
            logger.debug("Entering from VehicleFeeDaoSql.getJurisFeesForVehSupp()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            ArrayList arrDto = new ArrayList();
            
            var debugData = new Dictionary<string, object>
            {
                {"clientNo", clientNo},
                {"fltNo", fltNo},
                {"fltExpMm", fltExpMm},
                {"fltExpCcYy", fltExpCcYy},
                {"supNo", supNo},
            };
            
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_JURIS_FEE_FOR_VEH_SUP);
                var paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNo);
                // Here the year goes into slot 2 and the month into slot 3, although the method's
                // own parameter list names the month first.
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", supNo);
                
                for (int i = 0; i < paras.Length; i++)
                {
                    stmt.Parameters.Add(paras[i]);
                }
                
                rs = stmt.ExecuteReader();
                
                while (rs.Read())
                {
                    VehicleSuppFeeDto dto = new VehicleSuppFeeDto();
                    dto.setAdmFeeType(_daoImpl.getStringValue(rs, "ADM_FEE_TYPE"));
                    dto.setAdmFeeM(_daoImpl.getDecimalValue(rs, "ADM_FEE_M"));
                    arrDto.Add(dto);
                }
            }
                    
            catch(Exception e)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getJurisFeesForVehSupp() -Data[" 
                            + SerializationUtil.GiveStringOfParas(debugData) +"] Exception @ " + e);
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFeesForVehSupp() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
                
            }
            logger.debug("Exiting from VehicleFeeDaoSql.getJurisFeesForVehSupp()");
            // Uses the same typed ToArray conversion as getJurisFeesWithFinancialTransId, which is
            // valid because only VehicleSuppFeeDto instances are added to the list.
            return (VehicleSuppFeeDto[])arrDto.ToArray(typeof(VehicleSuppFeeDto));
        }
    }
}
