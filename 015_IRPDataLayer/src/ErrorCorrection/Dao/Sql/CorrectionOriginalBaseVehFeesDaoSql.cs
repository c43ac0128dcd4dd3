/*
 * Reads and writes rows of the MCS_IR_COR_ORI_BASE_VEH_FEES table in the SCHEMA_TRANS schema, each
 * holding fee and credit amounts selected by account, fleet, fleet expiry year and month,
 * supplement number, vehicle id and correction id. Every public method follows one pattern: open a
 * connection through the injected IDao, build a command from an SQL string field, bind named
 * parameters, execute, then dispose the command and close the connection in finally. Insert and
 * update share setStatement to bind the 33 row values, and the three read methods share rsToDto to
 * turn a reader row into a CorrectionBaseVehFeesDto. Failures are logged with the input values and
 * rethrown wrapped in a new Exception. No state is kept between calls beyond the IDao and logger
 * set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Implements CorrectionOriginalBaseVehFeesDao on top of whatever IDao is passed in; opening
    /// connections, creating and filling parameters and reading typed column values are all
    /// delegated to that object, so this class itself holds only SQL text and the mapping between
    /// table columns and DTO members.
    /// </summary>
    public class CorrectionOriginalBaseVehFeesDaoSql : BasicDao, CorrectionOriginalBaseVehFeesDao
    {
        /// <summary>
        /// _daoImpl, logger and _isInitialized are not declared in this class, so they come from
        /// BasicDao. A null IDao is not rejected here; it shows up later as an exception from the
        /// first method called, which that method's catch then logs and wraps.
        /// </summary>
        public CorrectionOriginalBaseVehFeesDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionOriginalBaseVehFeesDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Method Insert.
        /// </summary>
        /// <param name="originalBaseVehFeesDto"></param>
        /// 
        
        private static String SQL_IN_ORI_BASE_VEH_FEES = "INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_BASE_VEH_FEES\r\n" +
            "           (COR_UID\r\n" +
            "           ,ACCOUNT_NBR\r\n" +
            "           ,FL_NBR\r\n" +
            "           ,FL_EXP_CCYY\r\n" +
            "           ,FL_EXP_MM\r\n" +
            "           ,SUP_NBR\r\n" +
            "           ,VEH_ID\r\n" +
            "           ,BASE_M\r\n" +
            "           ,BASE_EXTRA_M\r\n" +
            "           ,ADVALOREM_TAX_M\r\n" +
            "           ,WEIGHT_FEE_M\r\n" +
            "           ,WEIGHT_CREDIT_M\r\n" +
            "           ,PERMIT_CREDIT_FEE_M\r\n" +
            "           ,TRAILER_FEE_F\r\n" +
            "           ,LAST_UPD_TS\r\n" +
            "           ,LAST_UPD_USERID\r\n" +
            "           ,OFFICE_ID\r\n" +
            "           ,BASE_CREDIT_M\r\n" +
            "           ,AGE_CREDIT_M\r\n" +
            "           ,AGE_FEE_M\r\n" +
            "           ,WEIGHT_EXCESS_CREDIT_M\r\n" +
            "           ,LIGHT_VEH_FEE_M\r\n" +
            "           ,LIGHT_VEH_CREDIT_M\r\n" +
            "            ,BASE_CNTY_EXCESS_CREDIT_M\r\n" +
            "            ,BASE_CNTY_REG_M\r\n" +
            "            ,BASE_CNTY_REG_CREDIT_M  \r\n" +
            "            ,EQUAL_HWY_FEE_M\r\n" +
            "            ,EQUAL_HWY_FEE_CREDIT_M\r\n" +
            "            ,HYBRID_FEE_M\r\n" +
            "            ,HYBRID_CREDIT_M\r\n" +
            "            ,ELECTRIC_FEE_M\r\n" +
            "            ,ELECTRIC_CREDIT_M\r\n" +
            "           ,WORKSTATION_ID)\r\n" +
            "     VALUES\r\n" +
            "           ( @COR_UID\r\n" +
            "           , @ACCOUNT_NBR\r\n" +
            "           , @FL_NBR\r\n" +
            "           , @FL_EXP_CCYY\r\n" +
            "           , @FL_EXP_MM\r\n" +
            "           , @SUP_NBR\r\n" +
            "           , @VEH_ID\r\n" +
            "           , @BASE_M\r\n" +
            "           , @BASE_EXTRA_M\r\n" +
            "           , @ADVALOREM_TAX_M\r\n" +
            "           , @WEIGHT_FEE_M\r\n" +
            "           , @WEIGHT_CREDIT_M\r\n" +
            "           , @PERMIT_CREDIT_FEE_M\r\n" +
            "           , @TRAILER_FEE_F\r\n" +
            "           , @LAST_UPD_TS\r\n" +
            "           , @LAST_UPD_USERID\r\n" +
            "           , @OFFICE_ID\r\n" +
            "           , @BASE_CREDIT_M\r\n" +
            "           , @AGE_CREDIT_M\r\n" +
            "           , @AGE_FEE_M\r\n" +
            "           , @WEIGHT_EXCESS_CREDIT_M\r\n" +
            "           , @LIGHT_VEH_FEE_M\r\n" +
            "           , @LIGHT_VEH_CREDIT_M\r\n" +
            "            ,@BASE_CNTY_EXCESS_CREDIT_M\r\n" +
            "            ,@BASE_CNTY_REG_M\r\n" +
            "            ,@BASE_CNTY_REG_CREDIT_M  \r\n" +
            "            ,@EQUAL_HWY_FEE_M\r\n" +
            "            ,@EQUAL_HWY_FEE_CREDIT_M\r\n" +
            "            ,@HYBRID_FEE_M\r\n" +
            "            ,@HYBRID_CREDIT_M\r\n" +
            "            ,@ELECTRIC_FEE_M\r\n" +
            "            ,@ELECTRIC_CREDIT_M\r\n" +
            "           , @WORKSTATION_ID)";



        /// <summary>
        /// Writes one new row built entirely from the DTO through SQL_IN_ORI_BASE_VEH_FEES. All 33
        /// column values, including COR_UID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR
        /// and VEH_ID, come from the DTO through setStatement, so the caller must fill those fields
        /// first. Any failure, including one the database raises for the insert itself, is logged
        /// with the DTO's contents and rethrown as a new Exception.
        /// </summary>
        public void insert(CorrectionBaseVehFeesDto originalBaseVehFeesDto)
        {
            logger.debug("Entering CorrectionOriginalBaseVehFeesDaoSql.insert()");

            IDbConnection conn = null;
            IDbCommand insert = null;
            IDataReader rs = null;
            try
            {
                // Each call opens its own connection and closes it in finally; no transaction is
                // started in this method, so the insert is not grouped with other calls made
                // through this class.
                conn = _daoImpl.getDatabaseConnection();
                insert = _daoImpl.CreateIDbCommand(conn, SQL_IN_ORI_BASE_VEH_FEES);

                // A null methodName selects the only branch of setStatement that binds parameters;
                // any other value would leave the command with none.
                setStatement(null, insert, originalBaseVehFeesDto);
                // The affected-row count returned here is discarded, so the method reports nothing
                // about how many rows were written.
                insert.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // SerializationUtil.InvokeMethods renders the DTO so the values that failed appear
                // in the log, with the exception text appended after the data.
                logger.fatal("Exception in  CorrectionOriginalBaseVehFeesDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(originalBaseVehFeesDto) + "]" + e); 
                 // Callers receive a plain Exception whose Message starts with this method's name
                 // followed by the original message, and whose InnerException is the original
                 // exception.
                 throw new Exception("Exception @ CorrectionOriginalBaseVehFeesDaoSql.insert() @ " + e.Message, e);
            }
            finally
            {
                // This cleanup runs after success and after failure. If one of these calls throws,
                // the inner catch rethrows it, and under C# rules an exception leaving a finally
                // block replaces any exception already propagating from the catch above.
                try
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (insert != null)
                    {
                        // The command is disposed before its connection is closed.
                        insert.Dispose();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            // Reached only on success; a failure leaves through the throw in the catch without
            // writing this line.
            logger.debug("Exiting CorrectionOriginalBaseVehFeesDaoSql.insert()");
        }
      
        /// <summary>
        /// Binds the full set of 33 named values from the DTO onto pStmt and is used by both insert
        /// and update. The order of the Populate lines differs from the column order in the SQL
        /// texts, so what ties each value to its placeholder is the name string, which must match
        /// the @ name exactly. Adding a column means changing the SQL, the count passed to
        /// CreateIDbDataParameter and the Populate lines together; a count smaller than the number
        /// of Populate calls makes parms[i++] run past the end of an array of that length.
        /// </summary>
        private void setStatement(String methodName, IDbCommand pStmt, CorrectionBaseVehFeesDto correctionBaseVehFeesDto)
        {

            int i;
            // Only a null methodName binds anything; for any other value the method returns
            // without adding parameters. Both callers in this class pass null.
            if (methodName == null)
            {
                // 33 equals both the number of Populate calls below and the number of columns
                // listed in SQL_IN_ORI_BASE_VEH_FEES.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(pStmt, 33);
                // i advances once per call, so each line takes the next slot; reordering the lines
                // is harmless because binding goes by name, but removing one leaves the last slot
                // unfilled.
                i = 0;
                // COR_UID is read through the getCorUid() method while the other values use
                // properties; rsToDto fills it through the matching setCorUid.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "COR_UID", correctionBaseVehFeesDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", correctionBaseVehFeesDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", correctionBaseVehFeesDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", correctionBaseVehFeesDto.FltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", correctionBaseVehFeesDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", correctionBaseVehFeesDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "VEH_ID", correctionBaseVehFeesDto.VehId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BASE_M", correctionBaseVehFeesDto.BaseM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BASE_EXTRA_M", correctionBaseVehFeesDto.BaseExtraM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ADVALOREM_TAX_M", correctionBaseVehFeesDto.AdvaloremTaxM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PERMIT_CREDIT_FEE_M", correctionBaseVehFeesDto.PermitCreditFeeM);
                // TRAILER_FEE_F sits among the amount columns but is bound and read back as a
                // string.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TRAILER_FEE_F", correctionBaseVehFeesDto.TrailerFeeF);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BASE_CREDIT_M", correctionBaseVehFeesDto.BaseCreditM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WEIGHT_FEE_M", correctionBaseVehFeesDto.WeightFeeM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WEIGHT_CREDIT_M", correctionBaseVehFeesDto.WeightCreditM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WEIGHT_EXCESS_CREDIT_M", correctionBaseVehFeesDto.WeightExcessCreditM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "AGE_FEE_M", correctionBaseVehFeesDto.AgeFeeM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "AGE_CREDIT_M", correctionBaseVehFeesDto.AgeCreditM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LIGHT_VEH_FEE_M", correctionBaseVehFeesDto.LightVehFeeM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LIGHT_VEH_CREDIT_M", correctionBaseVehFeesDto.LightVehCreditM);
                // WORKSTATION_ID and the audit columns that follow are bound exactly as the DTO
                // holds them; nothing here stamps the current time or user, so LAST_UPD_TS and
                // LAST_UPD_USERID hold whatever the caller set.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", correctionBaseVehFeesDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", correctionBaseVehFeesDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", correctionBaseVehFeesDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", correctionBaseVehFeesDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BASE_CNTY_EXCESS_CREDIT_M", correctionBaseVehFeesDto.BaseCntyExcessCreditM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BASE_CNTY_REG_M", correctionBaseVehFeesDto.BaseCntyRegM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BASE_CNTY_REG_CREDIT_M", correctionBaseVehFeesDto.BaseCntyRegCreditM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "EQUAL_HWY_FEE_M", correctionBaseVehFeesDto.EqualHWYFeeM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "EQUAL_HWY_FEE_CREDIT_M", correctionBaseVehFeesDto.EqualHWYFeeCreditM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "HYBRID_FEE_M", correctionBaseVehFeesDto.HybridFeeM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "HYBRID_CREDIT_M", correctionBaseVehFeesDto.HybridCreditM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ELECTRIC_FEE_M", correctionBaseVehFeesDto.ElectricFeeM);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ELECTRIC_CREDIT_M", correctionBaseVehFeesDto.ElectricCreditM);

                // AddRange attaches every filled parameter at once; until this call pStmt carries
                // none of them.
                _daoImpl.AddRange(pStmt, parms);
            }


        }

        /// <summary>
        /// Method deleteInitialValues.
        /// </summary>
        /// <param name="accountNbr">int</param>
        /// <param name="fltNbr">short</param>
        /// <param name="fltExpCcYy">short</param>
        /// <param name="fltExpMm">short</param>
        /// <param name="corUid">int</param>
        ///
        private static String SQL_DEL_ORI_MLG_DETAILS = "DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_BASE_VEH_FEES\r\n" +
            "         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
            "         AND FL_NBR = @FL_NBR_IN \r\n" +
            "         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
            "         AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
            "         AND COR_UID = @COR_UID_IN";

        /// <summary>
        /// Deletes every row for one account, fleet, expiry year and month and correction id,
        /// across all SUP_NBR and VEH_ID values, because neither of those columns appears in the
        /// WHERE clause of SQL_DEL_ORI_MLG_DETAILS. A delete that matches no row finishes without
        /// error. The placeholders carry an _IN suffix, so the names populated below must keep that
        /// suffix.
        /// </summary>
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionOriginalBaseVehFeesDaoSql.deleteInitialValues()");

            IDbConnection conn = null;
            IDbCommand delete = null;
            IDataReader rs = null;
            // The dictionary serves only the failure log. Its keys are the argument names, not the
            // SQL parameter names, and all five differ, so Add does not throw for a duplicate key.
            Dictionary<String, Object> paramNameValue = new Dictionary<String, Object>();
            paramNameValue.Add("accountNbr", accountNbr);
            paramNameValue.Add("fltNbr", fltNbr);
            paramNameValue.Add("fltExpCcYy", fltExpCcYy);
            paramNameValue.Add("fltExpMm", fltExpMm);
            paramNameValue.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                delete = _daoImpl.CreateIDbCommand(conn, SQL_DEL_ORI_MLG_DETAILS);

                // Slots 0 to 4 are written by fixed index, so the count of 5 must stay equal to
                // the number of Populate lines.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(delete, 5);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(delete, parms);

                // The number of rows removed is not examined.
                delete.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // GiveStringOfParas renders the dictionary built before the try, so the log shows
                // the five key values that were used.
                logger.fatal("Exception in  CorrectionOriginalBaseVehFeesDaoSql.deleteInitialValues() -Data[" + SerializationUtil.GiveStringOfParas(paramNameValue) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalBaseVehFeesDaoSql.deleteInitialValues() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (delete != null)
                    {
                        delete.Dispose();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logger.debug("Exiting CorrectionOriginalBaseVehFeesDaoSql.deleteInitialValues()");
        }
        /// <summary>
        /// 
        /// Method : getCorOriBaseVehFee
        /// 
        /// Method get.
        /// </summary>
        /// <param name="accountNo">int</param>
        /// <param name="fleetNo">short</param>
        /// <param name="fltExpYear">short</param>
        /// <param name="fltExpMonth">short</param>
        /// <param name="coruid">int</param>
        /// 
        /// <returns>List of CorrectionBaseVehFeesDto</returns>
        /// 
        private static String SQL_FETCH_ALL_COR_VEH_SUP_FEE = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_BASE_VEH_FEES A    \r\n" +
                           "                           WHERE           A.ACCOUNT_NBR = @ACCOUNT_NBR                           \r\n" +
                           "                           AND             A.FL_NBR = @FL_NBR                                     \r\n" +
                           "                           AND             A.FL_EXP_CCYY = @FL_EXP_CCYY                           \r\n" +
                           "                           AND             A.FL_EXP_MM = @FL_EXP_MM                               \r\n" +
                           "                           AND             A.COR_UID= @COR_UID";
        /// <summary>
        /// Returns every row for one account, fleet, expiry year and month and correction id, each
        /// mapped through rsToDto, in whatever order the database yields them, since
        /// SQL_FETCH_ALL_COR_VEH_SUP_FEE has no ORDER BY. No match gives an empty list, never null.
        /// The signature takes year before month while the binding below lists month first; each
        /// value goes under its own @ name, so the order of those lines does not matter.
        /// </summary>
        public List<CorrectionBaseVehFeesDto> getCorOriBaseVehFee(int accountNo, short fleetNo,
                                                         short fltExpYear, short fltExpMonth, int coruid)
        {
            logger.debug("Entering CorrectionBaseVehFeesDtoSql.getCorOriBaseVehFee()");

            IDbConnection conn = null;
            IDbCommand select = null;
            IDataReader rs = null;
            // Created before the try, so a reader that yields no rows still returns an empty list.
            List<CorrectionBaseVehFeesDto> correctionBaseVehFeesDto = new List<CorrectionBaseVehFeesDto>();
            Dictionary<String, Object> paramNameValue = new Dictionary<String, Object>();
            paramNameValue.Add("accountNbr", accountNo);
            paramNameValue.Add("fltNbr", fleetNo);
            paramNameValue.Add("fltExpMm", fltExpMonth);
            paramNameValue.Add("fltExpCcYy", fltExpYear);
            paramNameValue.Add("coruid", coruid);
            try
            {
                String selectSql = SQL_FETCH_ALL_COR_VEH_SUP_FEE;

                conn = _daoImpl.getDatabaseConnection();
                select = _daoImpl.CreateIDbCommand(conn, selectSql);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(select, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "COR_UID", coruid);
                _daoImpl.AddRange(select, parms);

                // The reader is consumed completely inside the try, before the finally closes
                // anything.
                rs = select.ExecuteReader();
                while (rs.Read())
                {
                    // Each row becomes a new DTO, so the list holds one independent object per
                    // matching row.
                    correctionBaseVehFeesDto.Add(rsToDto(rs));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionBaseVehFeesDtoSql.getCorOriBaseVehFee() -Data[" + SerializationUtil.GiveStringOfParas(paramNameValue) + "] Exception @ " + e);
                throw new Exception("Exception :CorrectionBaseVehFeesDtoSql.getCorOriBaseVehFee() @ " + e.Message, e);
            }
            finally
            {
                // These three cleanup calls have no inner try; if one of them throws, the calls
                // after it are skipped and that exception leaves the method.
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (select != null)
                {
                    select.Dispose();
                }
            }
            logger.debug("exiting CorrectionBaseVehFeesDtoSql.getCorOriBaseVehFee()");

            return correctionBaseVehFeesDto;
        }

        /// <summary>
        /// The same filter as SQL_FETCH_ALL_COR_VEH_SUP_FEE plus SUP_NBR and VEH_ID, which narrows
        /// the match to one supplement and one vehicle id within the correction.
        /// </summary>
        private static String SQL_FETCH_COR_VEH_SUP_FEE = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_BASE_VEH_FEES A    \r\n" +
                           "                           WHERE           A.ACCOUNT_NBR = @ACCOUNT_NBR                           \r\n" +
                           "                           AND             A.FL_NBR = @FL_NBR                                     \r\n" +
                           "                           AND             A.FL_EXP_CCYY = @FL_EXP_CCYY                           \r\n" +
                           "                           AND             A.FL_EXP_MM = @FL_EXP_MM                               \r\n" +
                           "                           AND             A.COR_UID= @COR_UID\r\n" +
                           "                           AND             A.SUP_NBR= @SUP_NBR\r\n" +
                           "                           AND             A.VEH_ID= @VEH_ID";
        /// <summary>
        /// Returns the first row matching all seven values, or null when none matches, so callers
        /// must check for null. With no ORDER BY in the query, if several rows match, which one
        /// comes first is up to the database. suppNbr is a short and vehId an int, the same types
        /// rsToDto uses for SUP_NBR and VEH_ID.
        /// </summary>
        public CorrectionBaseVehFeesDto get(int accountNo, short fleetNo,
                                                         short fltExpYear, short fltExpMonth, int coruid, short suppNbr,int vehId)
        {
            logger.debug("Entering CorrectionOriginalBaseVehFeesDaoSql.get()");

            IDbConnection conn = null;
            IDbCommand select = null;
            IDataReader rs = null;
            // Stays null unless the reader yields a row.
            CorrectionBaseVehFeesDto correctionBaseVehFeesDto = null;
            Dictionary<String, Object> paramNameValue = new Dictionary<String, Object>();
            paramNameValue.Add("accountNbr", accountNo);
            paramNameValue.Add("fltNbr", fleetNo);
            paramNameValue.Add("fltExpMm", fltExpMonth);
            paramNameValue.Add("fltExpCcYy", fltExpYear);
            paramNameValue.Add("coruid", coruid);
            paramNameValue.Add("suppNbr", suppNbr);
            paramNameValue.Add("vehid", vehId);
            try
            {
                String selectSql = SQL_FETCH_COR_VEH_SUP_FEE;

                conn = _daoImpl.getDatabaseConnection();
                select = _daoImpl.CreateIDbCommand(conn, selectSql);

                // Seven slots, one for each placeholder in SQL_FETCH_COR_VEH_SUP_FEE and each
                // Populate call below.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(select, 7);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "COR_UID", coruid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", suppNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "VEH_ID", vehId);
                _daoImpl.AddRange(select, parms);

                rs = select.ExecuteReader();
                // if rather than while: at most one row is mapped, and any further rows are left
                // unread and dropped when the reader closes.
                if (rs.Read())
                {
                    correctionBaseVehFeesDto = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalBaseVehFeesDaoSql.get() -Data[" + SerializationUtil.GiveStringOfParas(paramNameValue) + "] Exception @ " + e);
                throw new Exception("Exception :CorrectionOriginalBaseVehFeesDaoSql.get() @ " + e.Message, e);
            }
            finally
            {
                // As in getCorOriBaseVehFee, a throw from one of these calls skips the calls after
                // it.
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (select != null)
                {
                    select.Dispose();
                }
            }
            logger.debug("exiting CorrectionOriginalBaseVehFeesDaoSql.get()");

            return correctionBaseVehFeesDto;
        }

        /// <summary>
        /// Sets every non-key column from its parameter; the seven columns in the WHERE clause, the
        /// same seven SQL_FETCH_COR_VEH_SUP_FEE filters on, pick the row and are never changed.
        /// Because the key values come from the same DTO as the new values, a DTO whose key fields
        /// were altered updates a different row or none.
        /// </summary>
        private static String SQL_UP_COR_ORI_BASE_VEH_FEE = "UPDATE " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_BASE_VEH_FEES \r\n" +
            "           SET                         \r\n" +
            "            BASE_M = @BASE_M\r\n" +
            "           ,BASE_EXTRA_M = @BASE_EXTRA_M\r\n" +
            "           ,ADVALOREM_TAX_M = @ADVALOREM_TAX_M\r\n" +
            "           ,WEIGHT_FEE_M = @WEIGHT_FEE_M\r\n" +
            "           ,WEIGHT_CREDIT_M = @WEIGHT_CREDIT_M\r\n" +
            "           ,PERMIT_CREDIT_FEE_M = @PERMIT_CREDIT_FEE_M\r\n" +
            "           ,TRAILER_FEE_F = @TRAILER_FEE_F\r\n" +
            "           ,LAST_UPD_TS = @LAST_UPD_TS\r\n" +
            "           ,LAST_UPD_USERID = @LAST_UPD_USERID\r\n" +
            "           ,OFFICE_ID = @OFFICE_ID\r\n" +
            "           ,BASE_CREDIT_M = @BASE_CREDIT_M          \r\n" +
            "           ,WEIGHT_EXCESS_CREDIT_M = @WEIGHT_EXCESS_CREDIT_M\r\n" +
            "           ,LIGHT_VEH_FEE_M = @LIGHT_VEH_FEE_M\r\n" +
            "           ,LIGHT_VEH_CREDIT_M = @LIGHT_VEH_CREDIT_M\r\n" +
            "           ,AGE_FEE_M=@AGE_FEE_M\r\n" +
            "           ,AGE_CREDIT_M=@AGE_CREDIT_M\r\n" +
            "           ,BASE_CNTY_EXCESS_CREDIT_M = @BASE_CNTY_EXCESS_CREDIT_M\r\n" +
            "           ,BASE_CNTY_REG_M = @BASE_CNTY_REG_M\r\n" +
            "           ,BASE_CNTY_REG_CREDIT_M = @BASE_CNTY_REG_CREDIT_M\r\n" +
            "           ,EQUAL_HWY_FEE_M = @EQUAL_HWY_FEE_M\r\n" +
            "           ,EQUAL_HWY_FEE_CREDIT_M = @EQUAL_HWY_FEE_CREDIT_M\r\n" +
            "           ,HYBRID_FEE_M = @HYBRID_FEE_M\r\n" +
            "           ,HYBRID_CREDIT_M = @HYBRID_CREDIT_M\r\n" +
            "           ,ELECTRIC_FEE_M = @ELECTRIC_FEE_M\r\n" +
            "           ,ELECTRIC_CREDIT_M = @ELECTRIC_CREDIT_M\r\n" +
            "           ,WORKSTATION_ID = @WORKSTATION_ID\r\n" +
            "           WHERE \r\n" +
            "           ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
            "           AND FL_NBR = @FL_NBR\r\n" +
            "           AND FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
            "           AND FL_EXP_MM = @FL_EXP_MM\r\n" +
            "           AND SUP_NBR = @SUP_NBR\r\n" +
            "           AND VEH_ID = @VEH_ID \r\n" +
            "           AND COR_UID = @COR_UID ";
        /// <summary>
        /// Overwrites the row identified by the DTO's key fields with the DTO's other values. When
        /// no row matches, ExecuteNonQuery affects nothing and the method returns normally, since
        /// the count is not examined.
        /// </summary>
        public void update(CorrectionBaseVehFeesDto correctionOriginalBaseVehicleFeeDto)
        {
            logger.debug("Entering CorrectionOriginalBaseVehFeesDaoSql.update()");

            IDbConnection conn = null;
            IDbCommand update = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                update = _daoImpl.CreateIDbCommand(conn, SQL_UP_COR_ORI_BASE_VEH_FEE);

                // Reuses the insert parameter set, which also carries the key values the WHERE
                // clause needs. Every parameter is referenced either in the SET list or in the
                // WHERE clause.
                setStatement(null, update, correctionOriginalBaseVehicleFeeDto);
                update.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is serialized into the log, key fields included, so the row the
                // update aimed at can be identified.
                logger.fatal("Exception in  CorrectionOriginalBaseVehFeesDaoSql.update() -Data[" + SerializationUtil.InvokeMethods(correctionOriginalBaseVehicleFeeDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalBaseVehFeesDaoSql.update() @ " + e.Message, e);
            }
            finally
            {
                // Same cleanup as in insert: an exception from these calls is rethrown and
                // replaces any exception already leaving the catch.
                try
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (update != null)
                    {
                        update.Dispose();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logger.debug("Exiting CorrectionOriginalBaseVehFeesDaoSql.update()");
        }

        /// <summary>
        /// Selects rows for one account, fleet, expiry year and month, correction id and vehicle id
        /// whose SUP_NBR lies in the half-open range from SUP_NBR_FROM up to but not including
        /// SUP_NBR_TO. For example, from 3 and to 5 matches supplements 3 and 4 but not 5; equal
        /// bounds, or a lower bound above the upper, match nothing. Unlike the static SQL strings
        /// above, this is an instance field, built once for each object.
        /// </summary>
        private String FETCH_COR_ORI_BASE_VEH_FEE_DTO_FOR_VIN_CORRECTION = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_BASE_VEH_FEES \r\n" +
            "             where ACCOUNT_NBR = @ACCOUNT_NBR  \r\n" +
            "             and FL_NBR = @FL_NBR  \r\n" +
            "             and FL_EXP_CCYY = @FL_EXP_CCYY  \r\n" +
            "             and FL_EXP_MM = @FL_EXP_MM  \r\n" +
            "             and SUP_NBR >= @SUP_NBR_FROM  \r\n" +
            "             and SUP_NBR < @SUP_NBR_TO  \r\n" +
            "             and COR_UID = @COR_UID  \r\n" +
            "             and VEH_ID = @VEH_ID";

        /// <summary>
        /// Runs that range query and returns every matching row, mapped through rsToDto, as an
        /// array; no match gives an empty array rather than null. The row order is whatever the
        /// database returns, since the query has no ORDER BY.
        /// </summary>
        public CorrectionBaseVehFeesDto[] fetchCorOriBaseVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo,
            int corUid, int vehId)
        {
            IDbConnection conn = null;
            IDbCommand select = null;
            IDataReader rs = null;
            List<CorrectionBaseVehFeesDto> corBaseVehFeesDto = new List<CorrectionBaseVehFeesDto>();
            // Used only for the failure log; the keys repeat the argument names.
            Dictionary<String, Object> paramNameValue = new Dictionary<String, Object>();
            paramNameValue.Add("accountNo", accountNo);
            paramNameValue.Add("fltNo", fltNo);
            paramNameValue.Add("fltExpYear", fltExpYear);
            paramNameValue.Add("fltExpMonth", fltExpMonth);
            paramNameValue.Add("supNoFrom", supNoFrom);
            paramNameValue.Add("supNoTo", supNoTo);
            paramNameValue.Add("corUid", corUid);
            paramNameValue.Add("vehId", vehId);
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.fetchCorOriBaseVehFeeDtoForVinCorrection()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                select = _daoImpl.CreateIDbCommand(conn, FETCH_COR_ORI_BASE_VEH_FEE_DTO_FOR_VIN_CORRECTION);

                // Eight slots written by fixed index 0 to 7, one for each placeholder; the count
                // and the indexes must change together.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(select, 8);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(parms[5], "SUP_NBR_TO", supNoTo);
                _daoImpl.PopulateIDbDataParameter(parms[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(parms[7], "VEH_ID", vehId);
                _daoImpl.AddRange(select, parms);

                rs = select.ExecuteReader();
                // Every row in the supplement range is collected, unlike get, which keeps only the
                // first.
                while (rs.Read())
                {
                    corBaseVehFeesDto.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this log call puts e.Message in the text and passes
                // the exception itself as a second argument.
                logger.fatal("Exception in CorrectionOriginalVehicleFeeDaoSql.fetchCorOriBaseVehFeeDtoForVinCorrection()" + "-" + "Data[" + SerializationUtil.GiveStringOfParas(paramNameValue) + "]" + e.Message, e);
                throw new Exception("Exception in CorrectionOriginalVehicleFeeDaoSql.fetchCorOriBaseVehFeeDtoForVinCorrection()" + "@" + e.Message, e);
            }
            finally
            {
                // always close the rs
                if (rs != null) rs.Close();
                if (select != null) select.Dispose();
                // always close the connection
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.fetchCorOriBaseVehFeeDtoForVinCorrection()");
            // ToArray copies the list into a new array of the current length.
            return corBaseVehFeesDto.ToArray();
        }

        /// <summary>
        /// Uses the same WHERE clause as FETCH_COR_ORI_BASE_VEH_FEE_DTO_FOR_VIN_CORRECTION, so a
        /// delete with a given set of arguments removes exactly the rows a fetch with those
        /// arguments would return, with the same half-open rule for the supplement bounds.
        /// </summary>
        private String DELETE_COR_ORI_BASE_VEH_FEE_DTO_FOR_VIN_CORRECTION = "Delete " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_BASE_VEH_FEES \r\n" +
            "             where ACCOUNT_NBR = @ACCOUNT_NBR  \r\n" +
            "             and FL_NBR = @FL_NBR  \r\n" +
            "             and FL_EXP_CCYY = @FL_EXP_CCYY  \r\n" +
            "             and FL_EXP_MM = @FL_EXP_MM  \r\n" +
            "             and SUP_NBR >= @SUP_NBR_FROM  \r\n" +
            "             and SUP_NBR < @SUP_NBR_TO  \r\n" +
            "             and COR_UID = @COR_UID  \r\n" +
            "             and VEH_ID = @VEH_ID";
        /// <summary>
        /// Removes every row in that supplement range for the given key; matching no row is not an
        /// error. No reader is opened, so the cleanup only disposes the command and closes the
        /// connection.
        /// </summary>
        public void deleteCorOriBaseVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo,
            int corUid, int vehId)
        {
            IDbConnection conn = null;
            IDbCommand select = null;
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.deleteCorOriBaseVehFeeDtoForVinCorrection()");
            Dictionary<String, Object> paramNameValue = new Dictionary<String, Object>();
            paramNameValue.Add("accountNo", accountNo);
            paramNameValue.Add("fltNo", fltNo);
            paramNameValue.Add("fltExpYear", fltExpYear);
            paramNameValue.Add("fltExpMonth", fltExpMonth);
            paramNameValue.Add("supNoFrom", supNoFrom);
            paramNameValue.Add("supNoTo", supNoTo);
            paramNameValue.Add("corUid", corUid);
            paramNameValue.Add("vehId", vehId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                select = _daoImpl.CreateIDbCommand(conn, DELETE_COR_ORI_BASE_VEH_FEE_DTO_FOR_VIN_CORRECTION);

                // Same eight named slots, in the same order, as the fetch method uses.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(select, 8);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(parms[5], "SUP_NBR_TO", supNoTo);
                _daoImpl.PopulateIDbDataParameter(parms[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(parms[7], "VEH_ID", vehId);
                _daoImpl.AddRange(select, parms);

                // The removed-row count is discarded, so callers cannot tell whether anything was
                // deleted.
                select.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CorrectionOriginalVehicleFeeDaoSql.deleteCorOriBaseVehFeeDtoForVinCorrection()" + "-" + "Data[" + SerializationUtil.GiveStringOfParas(paramNameValue) + "]" + e.Message, e);
                throw new Exception("Exception in CorrectionOriginalVehicleFeeDaoSql.deleteCorOriBaseVehFeeDtoForVinCorrection()" + "@" + e.Message, e);
            }
            finally
            {
                // Disposal happens before the connection closes; if Dispose throws, Close is
                // skipped.
                if (select != null) select.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.deleteCorOriBaseVehFeeDtoForVinCorrection()");
        }

        /// <summary>
        /// 
        /// Method : rsToDto
        /// 
        /// Method Creates the CorrectionBaseVehFeesDto using the information contained in the result set.        
        /// </summary>
        /// <param name="rs"></param>        
        private CorrectionBaseVehFeesDto rsToDto(IDataReader rs)
        {
            // Maps the current row of an open reader to a new DTO, so the caller must already have
            // called Read and got true. Columns are looked up by name, so the column order
            // produced by SELECT * does not matter, but each name used here must match the table.
            // How database nulls turn into values is left to the typed getters on _daoImpl. A null
            // reader returns null, though every caller in this class passes a reader it has just
            // read from.
            if (rs != null)
            {
                // A new object for each row, so DTOs returned by the list and array methods do not
                // share state.
                CorrectionBaseVehFeesDto correctionBaseVehFeesDto = new CorrectionBaseVehFeesDto();
                correctionBaseVehFeesDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
                correctionBaseVehFeesDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                // Fleet number, expiry year, expiry month and supplement number are read as shorts
                // and account, correction id and vehicle id as ints, matching the parameter types
                // of the query methods.
                correctionBaseVehFeesDto.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                correctionBaseVehFeesDto.FltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                correctionBaseVehFeesDto.FltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                correctionBaseVehFeesDto.SupNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                correctionBaseVehFeesDto.VehId = _daoImpl.getIntValue(rs, "VEH_ID");
                correctionBaseVehFeesDto.BaseM = _daoImpl.getDecimalValue(rs, "BASE_M");
                correctionBaseVehFeesDto.BaseExtraM = _daoImpl.getDecimalValue(rs, "BASE_EXTRA_M");
                correctionBaseVehFeesDto.AdvaloremTaxM = _daoImpl.getDecimalValue(rs, "ADVALOREM_TAX_M");
                correctionBaseVehFeesDto.PermitCreditFeeM = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_FEE_M");
                // Read as a string, the same type setStatement binds for TRAILER_FEE_F.
                correctionBaseVehFeesDto.TrailerFeeF = _daoImpl.getStringValue(rs, "TRAILER_FEE_F");
                correctionBaseVehFeesDto.BaseCreditM = _daoImpl.getDecimalValue(rs, "BASE_CREDIT_M");
                correctionBaseVehFeesDto.WeightFeeM = _daoImpl.getDecimalValue(rs, "WEIGHT_FEE_M");
                correctionBaseVehFeesDto.WeightCreditM = _daoImpl.getDecimalValue(rs, "WEIGHT_CREDIT_M");
                correctionBaseVehFeesDto.WeightExcessCreditM = _daoImpl.getDecimalValue(rs, "WEIGHT_EXCESS_CREDIT_M");
                correctionBaseVehFeesDto.AgeFeeM = _daoImpl.getDecimalValue(rs, "AGE_FEE_M");
                correctionBaseVehFeesDto.AgeCreditM = _daoImpl.getDecimalValue(rs, "AGE_CREDIT_M");
                correctionBaseVehFeesDto.LightVehFeeM = _daoImpl.getDecimalValue(rs, "LIGHT_VEH_FEE_M");
                correctionBaseVehFeesDto.LightVehCreditM = _daoImpl.getDecimalValue(rs, "LIGHT_VEH_CREDIT_M");
                // WORKSTATION_ID, LAST_UPD_USERID and OFFICE_ID are read as strings and
                // LAST_UPD_TS as a date-time, so a row read here can be passed straight back to
                // update with the same types.
                correctionBaseVehFeesDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                correctionBaseVehFeesDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                correctionBaseVehFeesDto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                correctionBaseVehFeesDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                // The county, highway, hybrid and electric amounts map one to one onto the columns
                // of the same names in the insert and update statements, so a DTO read here and
                // passed to update writes them back unchanged.
                correctionBaseVehFeesDto.BaseCntyExcessCreditM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_EXCESS_CREDIT_M");
                correctionBaseVehFeesDto.BaseCntyRegM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_REG_M");
                correctionBaseVehFeesDto.BaseCntyRegCreditM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_REG_CREDIT_M");
                correctionBaseVehFeesDto.EqualHWYFeeM = _daoImpl.getDecimalValue(rs, "EQUAL_HWY_FEE_M");
                correctionBaseVehFeesDto.EqualHWYFeeCreditM = _daoImpl.getDecimalValue(rs, "EQUAL_HWY_FEE_CREDIT_M");
                correctionBaseVehFeesDto.HybridFeeM = _daoImpl.getDecimalValue(rs, "HYBRID_FEE_M");
                correctionBaseVehFeesDto.HybridCreditM = _daoImpl.getDecimalValue(rs, "HYBRID_CREDIT_M");
                correctionBaseVehFeesDto.ElectricFeeM = _daoImpl.getDecimalValue(rs, "ELECTRIC_FEE_M");
                correctionBaseVehFeesDto.ElectricCreditM = _daoImpl.getDecimalValue(rs, "ELECTRIC_CREDIT_M");
                return correctionBaseVehFeesDto;
            }
            else
            {
                return null;
            }

        }
    }
}
