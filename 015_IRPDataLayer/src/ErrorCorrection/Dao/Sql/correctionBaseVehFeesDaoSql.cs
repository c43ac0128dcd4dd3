/*
 * Reads, deletes and updates rows of the MCS_IR_COR_BASE_VEH_FEES table in the SCHEMA_TRANS
 * schema, where a row is keyed by account, fleet, fleet expiry year and month, correction id,
 * supplement number and vehicle id. Every public method follows the same sequence: it gets a
 * connection from the injected IDao, builds a command from one of the static SQL strings, creates
 * and fills the parameter array, runs the command, and closes the connection, reader and command
 * in a finally block. Both read methods turn each current reader row into a
 * CorrectionBaseVehFeesDto through rsToDto. The update method uses setStatement to bind the DTO's
 * values. Any failure is logged at fatal level and rethrown as a new Exception that keeps the
 * original as its inner exception.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Data access object for corrected base vehicle fee rows. It keeps no per-call state, so each
    /// method opens and closes its own connection through the IDao helper given at construction.
    /// </summary>
    public class correctionBaseVehFeesDaoSql : BasicDao, CorrectionBaseVehFeesDao
    {
        //Constructor
        public correctionBaseVehFeesDaoSql(IDao daoImpl)
        {
            // _daoImpl, logger and _isInitialized are not declared in this class, so they come
            // from BasicDao; every method below depends on _daoImpl being set here.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(correctionBaseVehFeesDaoSql));
            _isInitialized = true;
        }


        /// <summary>
        /// Selects every supplement and vehicle row of one correction, matched on the five-column
        /// prefix of the key. getCorBaseVehFee adds a VEH_ID condition to this text when it needs
        /// one, so it must stay free of ORDER BY or other trailing clauses.
        /// </summary>
        private static string SQL_FETCH_ALL_COR_VEH_SUP_FEE = "SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_BASE_VEH_FEES a    
                           WHERE           a.ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             a.FL_NBR = @FL_NBR                                     
                           AND             a.FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             a.FL_EXP_MM = @FL_EXP_MM                               
                           AND             a.COR_UID= @COR_UID";

        /// <summary>
        /// Matches the full seven-column key (the five prefix columns plus SUP_NBR and VEH_ID), so
        /// at most one row is expected, and get reads only the first row.
        /// </summary>
        private static string SQL_FETCH_COR_VEH_SUP_FEE = "SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_BASE_VEH_FEES a    
                           WHERE           a.ACCOUNT_NBR = @ACCOUNT_NBR                           
                           AND             a.FL_NBR = @FL_NBR                                     
                           AND             a.FL_EXP_CCYY = @FL_EXP_CCYY                           
                           AND             a.FL_EXP_MM = @FL_EXP_MM                               
                           AND             a.COR_UID= @COR_UID
                           AND             a.SUP_NBR= @SUP_NBR
                           AND             a.VEH_ID= @VEH_ID";

        /// <summary>
        /// fetch the cor base vehicle fees
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="coruid"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public List<CorrectionBaseVehFeesDto> getCorBaseVehFee(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, int coruid, int vehId)
        {
            // The connection, command and reader start as null so the finally block can tell which
            // of them were actually created before an exception.
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<CorrectionBaseVehFeesDto> listOfCorBaseVehFees = new List<CorrectionBaseVehFeesDto>();
            // This dictionary is used only to put the inputs into the fatal log message; it does
            // not feed the query.
            Dictionary<string, Object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNo);
            parameters.Add("fltNbr", fleetNo);
            parameters.Add("fltExpMm", fltExpMonth);
            parameters.Add("fltExpCcYy", fltExpYear);
            parameters.Add("coruid", coruid);
            string sql = string.Empty;
            IDbDataParameter[] dbParams = null;
            logger.debug(@"Entering correctionBaseVehFeesDaoSql.getCorBaseVehFee()");
            try
            {
                // A vehId of zero or more narrows the result to that one vehicle, and any negative
                // value returns every vehicle of the correction. For example, vehId = 0 filters on
                // VEH_ID = 0, while vehId = -1 leaves the filter out.
                if (vehId > -1)
                {
                    // The appended condition needs a leading space because the base SQL ends
                    // directly after @COR_UID. It adds the @VEH_ID placeholder, which is the sixth
                    // parameter created below.
                    sql = SQL_FETCH_ALL_COR_VEH_SUP_FEE + "  AND A.VEH_ID = @VEH_ID ";
                }
                else
                {
                    sql = SQL_FETCH_ALL_COR_VEH_SUP_FEE;
                }


                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, sql);
                // The parameter count must match the placeholders in the chosen SQL text: six when
                // the vehicle filter was added, five otherwise. The same vehId > -1 test must be
                // used in all three places so that the SQL, the array size and the filling stay in
                // step.
                if (vehId > -1)
                {
                    dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 6);

                }
                else
                {
                    dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                }

                // col advances once per populate call, so the array is filled in call order. Each
                // name is the SQL placeholder without its @ prefix.
                int col = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "COR_UID", coruid);
                // This fills the sixth slot that exists only when the array was created with size
                // 6.
                if (vehId > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[col++], "VEH_ID", vehId);
                }
                _daoImpl.AddRange(pStmt, dbParams);
                // Every matching row becomes one DTO. If no rows match, the method returns an
                // empty list, not null.
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    listOfCorBaseVehFees.Add(rsToDto(rs));
                }

            }
            catch (Exception e)
            {
                // The logged data shows the five key values from the dictionary; vehId is not
                // among them.
                logger.fatal("Exception in  correctionBaseVehFeesDaoSql.getCorBaseVehFee() -Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] Exception @ " + e);
                // The new exception puts the method name before the original message and keeps the
                // original as InnerException, so callers can still reach the provider error.
                throw new Exception("Exception :CorrectionBaseVehFeesDaoSql.getCorBaseVehFee() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (pStmt != null)
                    pStmt.Dispose();
            }
            logger.debug(@"exiting correctionBaseVehFeesDaoSql.getCorBaseVehFee()");
            return listOfCorBaseVehFees;

        }

        /// <summary>
        /// fetch the base veh fees
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="coruid"></param>
        /// <param name="suppNbr"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public CorrectionBaseVehFeesDto get(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, int coruid, short suppNbr, int vehId)
        {
            // Resource handles start as null so that the finally block closes only what was
            // opened.
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            // Stays null when no row matches the full key, so callers must handle a null result.
            CorrectionBaseVehFeesDto correctionBaseVehFeesDto = null;
            Dictionary<string, Object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNo);
            parameters.Add("fltNbr", fleetNo);
            parameters.Add("fltExpMm", fltExpMonth);
            parameters.Add("fltExpCcYy", fltExpYear);
            parameters.Add("coruid", coruid);
            parameters.Add("suppNbr", suppNbr);
            parameters.Add("vehId", vehId);
            logger.debug(@"Entering correctionBaseVehFeesDaoSql.get()");
            try
            {
                // The SQL is fixed here, unlike in getCorBaseVehFee, because all seven key values
                // are always bound.
                string sql = SQL_FETCH_COR_VEH_SUP_FEE;
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, sql);
                // Seven parameters, one for each placeholder in SQL_FETCH_COR_VEH_SUP_FEE.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 7);
                int col = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "COR_UID", coruid);
                // SUP_NBR and VEH_ID are what set this lookup apart from the list query, making it
                // match a single supplement and vehicle.
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "SUP_NBR", suppNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[col++], "VEH_ID", vehId);
                _daoImpl.AddRange(pStmt, dbParams);
                rs = pStmt.ExecuteReader();
                // Only the first row is read. Because the WHERE clause covers the full key, any
                // further row is not mapped.
                if (rs.Read())
                {
                    correctionBaseVehFeesDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // Unlike the list query's log, this one includes suppNbr and vehId, because they
                // were added to the dictionary above.
                logger.fatal("Exception in  correctionBaseVehFeesDaoSql.get() -Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] Exception @ " + e);
                throw new Exception("Exception :CorrectionBaseVehFeesDaoSql.get() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (pStmt != null)
                    pStmt.Dispose();
            }
            logger.debug(@"exiting correctionBaseVehFeesDaoSql.get()");
            return correctionBaseVehFeesDto;
        }

        /// <summary>
        /// rs to CorrectionBaseVehFeesDto
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        private CorrectionBaseVehFeesDto rsToDto(IDataReader rs)
        {
            // rsToDto maps only the reader's current row and never calls Read, so the caller must
            // position the reader first. It returns null only when the reader itself is null.
            CorrectionBaseVehFeesDto corBaseVehFeesDto = null;
            if (rs != null)
            {
                corBaseVehFeesDto = new CorrectionBaseVehFeesDto();

                // Each getter reads a column by name from the current row, so a renamed or missing
                // column in the SELECT * result fails here. How null database values become values
                // here is decided by the IDao getters.
                corBaseVehFeesDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
                corBaseVehFeesDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                corBaseVehFeesDto.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                corBaseVehFeesDto.FltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                corBaseVehFeesDto.FltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                // SUP_NBR and VEH_ID are read from the row itself, so every DTO in the list result
                // carries its own supplement and vehicle even though the list query does not
                // filter on them.
                corBaseVehFeesDto.SupNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                corBaseVehFeesDto.VehId = _daoImpl.getIntValue(rs, "VEH_ID");
                corBaseVehFeesDto.BaseM = _daoImpl.getDecimalValue(rs, "BASE_M");
                corBaseVehFeesDto.BaseExtraM = _daoImpl.getDecimalValue(rs, "BASE_EXTRA_M");
                corBaseVehFeesDto.AdvaloremTaxM = _daoImpl.getDecimalValue(rs, "ADVALOREM_TAX_M");
                corBaseVehFeesDto.PermitCreditFeeM = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_FEE_M");
                // TRAILER_FEE_F is read as a string, not as a decimal like the money columns.
                corBaseVehFeesDto.TrailerFeeF = _daoImpl.getStringValue(rs, "TRAILER_FEE_F");
                // The audit columns (timestamp, user, office and, below, workstation) are mapped
                // along with the fee amounts, so a DTO read here can be passed straight back to
                // updateCorBaseVehicleFees.
                corBaseVehFeesDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                corBaseVehFeesDto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                corBaseVehFeesDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                corBaseVehFeesDto.BaseCntyRegM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_REG_M");
                corBaseVehFeesDto.BaseCntyRegCreditM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_REG_CREDIT_M");
                corBaseVehFeesDto.BaseCntyExcessCreditM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_EXCESS_CREDIT_M");
                corBaseVehFeesDto.BaseCreditM = _daoImpl.getDecimalValue(rs, "BASE_CREDIT_M");
                corBaseVehFeesDto.WeightFeeM = _daoImpl.getDecimalValue(rs, "WEIGHT_FEE_M");
                corBaseVehFeesDto.WeightCreditM = _daoImpl.getDecimalValue(rs, "WEIGHT_CREDIT_M");
                corBaseVehFeesDto.LightVehFeeM = _daoImpl.getDecimalValue(rs, "LIGHT_VEH_FEE_M");
                corBaseVehFeesDto.LightVehCreditM = _daoImpl.getDecimalValue(rs, "LIGHT_VEH_CREDIT_M");
                corBaseVehFeesDto.WeightExcessCreditM = _daoImpl.getDecimalValue(rs, "WEIGHT_EXCESS_CREDIT_M");
                corBaseVehFeesDto.AgeFeeM = _daoImpl.getDecimalValue(rs, "AGE_FEE_M");
                corBaseVehFeesDto.AgeCreditM = _daoImpl.getDecimalValue(rs, "AGE_CREDIT_M");
                corBaseVehFeesDto.BaseCntyExcessCreditM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_EXCESS_CREDIT_M");
                corBaseVehFeesDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                // The equal-highway, hybrid and electric amounts are read here but are not in the
                // UPDATE statement's SET list, so changing them on the DTO has no effect through
                // updateCorBaseVehicleFees.
                corBaseVehFeesDto.EqualHWYFeeM = _daoImpl.getDecimalValue(rs, "EQUAL_HWY_FEE_M");
                corBaseVehFeesDto.EqualHWYFeeCreditM = _daoImpl.getDecimalValue(rs, "EQUAL_HWY_FEE_CREDIT_M");
                corBaseVehFeesDto.HybridFeeM = _daoImpl.getDecimalValue(rs, "HYBRID_FEE_M");
                corBaseVehFeesDto.HybridCreditM = _daoImpl.getDecimalValue(rs, "HYBRID_CREDIT_M");
                corBaseVehFeesDto.ElectricFeeM = _daoImpl.getDecimalValue(rs, "ELECTRIC_FEE_M");
                corBaseVehFeesDto.ElectricCreditM = _daoImpl.getDecimalValue(rs, "ELECTRIC_CREDIT_M");
            }
            return corBaseVehFeesDto;
        }

        /// <summary>
        /// Deletes on the five-column prefix only, so it removes every supplement and vehicle row
        /// of the correction at once. Its placeholders carry an _IN suffix, which the populate
        /// calls must repeat.
        /// </summary>
        private static string SQL_DEL_COR_BASE_VEH_FEES = "DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_BASE_VEH_FEES
         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
         AND FL_NBR = @FL_NBR_IN 
         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
         AND FL_EXP_MM = @FL_EXP_MM_IN 
         AND COR_UID = @COR_UID_IN";

        /// <summary>
        /// delete CorBaseVehFees
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        public void deleteInitialCorBaseVehFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            // The reader handle is declared for the shared cleanup pattern, but a delete produces
            // no reader.
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            Dictionary<string, Object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("fltNbr", fltNbr);
            parameters.Add("fltExpCcYy", fltExpCcYy);
            parameters.Add("fltExpMm", fltExpMm);
            parameters.Add("corUid", corUid);
            logger.debug(@"Entering CorrectionOriginalBaseVehFeesDaoSql.deleteInitialCorBaseVehFees()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_BASE_VEH_FEES);
                // The array slots are filled by fixed index 0 to 4 rather than a running counter,
                // so a parameter added to the SQL needs both a larger count and a new index.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dbParams[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(pStmt, dbParams);

                // The affected-row count is discarded, so deleting zero rows completes without
                // error.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalBaseVehFeesDaoSql.deleteInitialCorBaseVehFees() -Data[" + SerializationUtil.GiveStringOfParas(parameters) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalBaseVehFeesDaoSql.deleteInitialCorBaseVehFees() @ " + e.Message, e);
            }
            finally
            {
                // Closing happens inside its own try, so an error while disposing the command or
                // closing the connection leaves the method in place of a normal return.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (pStmt != null)
                        pStmt.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logger.debug(@"Exiting CorrectionOriginalBaseVehFeesDaoSql.deleteInitialCorBaseVehFees()");
        }

        /// <summary>
        /// Updates exactly one key's row with fifteen SET columns. The seven WHERE columns match
        /// the full key used by get, so a DTO whose key fields match no row updates nothing,
        /// silently.
        /// </summary>
        private static string UPDATE_MCS_IR_COR_BASE_VEH_FEES = "UPDATE " + SCHEMA_TRANS + @".MCS_IR_COR_BASE_VEH_FEES
            SET     BASE_M = @BASE_M,
                    BASE_EXTRA_M = @BASE_EXTRA_M,
                    ADVALOREM_TAX_M = @ADVALOREM_TAX_M,                    
                    PERMIT_CREDIT_FEE_M = @PERMIT_CREDIT_FEE_M,
                    TRAILER_FEE_F = @TRAILER_FEE_F,
                    LAST_UPD_TS = @LAST_UPD_TS,
                    LAST_UPD_USERID = @LAST_UPD_USERID,
                    OFFICE_ID = @OFFICE_ID,
                    BASE_CREDIT_M = @BASE_CREDIT_M,
                    WEIGHT_FEE_M=@WEIGHT_FEE_M,
                   WEIGHT_CREDIT_M=@WEIGHT_CREDIT_M,
                    WEIGHT_EXCESS_CREDIT_M=@WEIGHT_EXCESS_CREDIT_M,
                    AGE_FEE_M=@AGE_FEE_M,
                    AGE_CREDIT_M=@AGE_CREDIT_M,
                    WORKSTATION_ID = @WORKSTATION_ID
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR 
                    AND FL_NBR = @FL_NBR 
                    AND FL_EXP_CCYY = @FL_EXP_CCYY 
                    AND FL_EXP_MM = @FL_EXP_MM 
                    AND COR_UID = @COR_UID
                    AND SUP_NBR = @SUP_NBR
                    AND VEH_ID = @VEH_ID";

        /// <summary>
        /// update the corrections base veh fees
        /// </summary>
        /// <param name="corBaseVehFeesDto"></param>
        public void updateCorBaseVehicleFees(CorrectionBaseVehFeesDto corBaseVehFeesDto)
        {
            // The reader handle is declared only to follow the shared cleanup pattern;
            // ExecuteNonQuery returns no reader.
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            logger.debug(@"Entering CorrectionBaseVehFeesDaoSql.updateCorBaseVehicleFees()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, UPDATE_MCS_IR_COR_BASE_VEH_FEES);
                // setStatement both creates and attaches all the parameters, so the command is
                // ready to run once it returns.
                setStatement(pStmt, corBaseVehFeesDto);
                // The affected-row count is not checked, so an update that matches no row is not
                // reported to the caller.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // This log carries no key values, because no parameter dictionary is built for the
                // update.
                logger.fatal("Exception in  CorrectionBaseVehFeesDaoSql.updateCorBaseVehicleFees(). Exception @ " + e);
                throw new Exception("Exception @ CorrectionBaseVehFeesDaoSql.updateCorBaseVehicleFees() @ " + e.Message, e);
            }
            finally
            {
                // The cleanup mirrors deleteInitialCorBaseVehFees, closing the command before the
                // connection, with any close error propagating to the caller.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (pStmt != null)
                        pStmt.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logger.debug(@"Exiting CorrectionBaseVehFeesDaoSql.updateCorBaseVehicleFees()");
        }

        /// <summary>
        /// sets the statement
        /// </summary>
        /// <param name="pStmt"></param>
        /// <param name="corBaseVehFeesDto"></param>
        private void setStatement(IDbCommand pStmt, CorrectionBaseVehFeesDto corBaseVehFeesDto)
        {
            // 22 is the seven key columns of the WHERE clause plus the fifteen SET columns. Adding
            // a column to UPDATE_MCS_IR_COR_BASE_VEH_FEES requires raising this count and adding
            // one populate call.
            IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(pStmt, 22);
            // The fill order here does not follow the SQL text (COR_UID is filled last), and the
            // placeholders are tied to values only by the name strings given below.
            int col = 0;
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "ACCOUNT_NBR", corBaseVehFeesDto.getAccountNbr());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_NBR", corBaseVehFeesDto.getFltNbr());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_EXP_CCYY", corBaseVehFeesDto.getFltExpCcYy());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "FL_EXP_MM", corBaseVehFeesDto.getFltExpMm());
            // SUP_NBR and VEH_ID come from the DTO, so the DTO must carry the supplement and
            // vehicle of the row being changed, as those read by rsToDto do.
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "SUP_NBR", corBaseVehFeesDto.getSupNbr());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "VEH_ID", corBaseVehFeesDto.getVehId());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "BASE_M", corBaseVehFeesDto.getBaseM());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "BASE_EXTRA_M", corBaseVehFeesDto.getBaseExtraM());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "ADVALOREM_TAX_M", corBaseVehFeesDto.getAdvaloremTaxM());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "PERMIT_CREDIT_FEE_M ", corBaseVehFeesDto.getPermitCreditFeeM());
            // A null trailer fee flag is sent as the string "0", so the column never receives a
            // null from this method.
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "TRAILER_FEE_F", corBaseVehFeesDto.getTrailerFeeF() ?? "0");
            // The timestamp and user id are written exactly as the DTO holds them; this method
            // does not set them itself.
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "LAST_UPD_TS", corBaseVehFeesDto.getLastUpdTs());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "LAST_UPD_USERID", corBaseVehFeesDto.getLastUpdUserId());
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "OFFICE_ID", corBaseVehFeesDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "BASE_CREDIT_M", corBaseVehFeesDto.BaseCreditM);
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "WEIGHT_FEE_M", corBaseVehFeesDto.WeightFeeM);
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "WEIGHT_CREDIT_M", corBaseVehFeesDto.WeightCreditM);
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "WEIGHT_EXCESS_CREDIT_M", corBaseVehFeesDto.WeightExcessCreditM);
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "AGE_FEE_M", corBaseVehFeesDto.AgeFeeM);
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "AGE_CREDIT_M", corBaseVehFeesDto.AgeCreditM);
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "WORKSTATION_ID", corBaseVehFeesDto.WorkStationId);
            // COR_UID completes the seven key values. Without it, the array would have an unfilled
            // slot.
            _daoImpl.PopulateIDbDataParameter(dbParams[col++], "COR_UID", corBaseVehFeesDto.getCorUid()); 
            
            // AddRange attaches the whole array to the command; the parameters have no effect
            // until this call is made.
            _daoImpl.AddRange(pStmt, dbParams);
        }
    }
}
