/*
 * Reads and writes rows of the MCS_IR_COR_ORI_VEH_FEE table in the transaction schema, where each
 * row is identified by account, fleet, fleet expiry year and month, correction UID, supplement,
 * vehicle and jurisdiction. Every public method follows the same path: it gets a connection and a
 * command from the injected IDao, builds named parameters, runs one SQL statement held in a field
 * of this class, and releases the reader, command and connection in a finally block. Insert and
 * update share setStatement for their 25 parameters. The row readers share rsToDto to turn a row
 * into a CorrectionVehicleFeeDto. Failures are logged with the input values and rethrown wrapped
 * in a new Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using DTO = Utility.Standard.Dto.IRP;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{

    /// <summary>
    /// Implements CorrectionOriginalVehicleFeeDao on top of BasicDao and keeps no per-call state in
    /// fields, so all values come in through method arguments and go out through return values.
    /// </summary>
    public class CorrectionOriginalVehicleFeeDaoSql : BasicDao, CorrectionOriginalVehicleFeeDao
    {
        /// <summary>
        /// The IDao passed here supplies every connection, command, parameter array and typed
        /// column read used below. The logger is tagged with this type, and _isInitialized is set
        /// once both are in place.
        /// </summary>
        public CorrectionOriginalVehicleFeeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionOriginalVehicleFeeDaoSql));
            _isInitialized = true;
        }


        /// <summary>
        /// This method inserts record(s) to the corresponding table.
        /// </summary>
        /// <param name="accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, vehId,
        /// jur, lastUpdTs, lastUpdUserId, creditM, irpFee2ndM, irpFeeM, officeId, vehFullM, excessCreditM, taxFeeM,
        /// taxCreditM, WorkStationId">Params needed to insert record</param>
        public void insert(CorrectionVehicleFeeDto correctionOriginalVehicleFeeDto)
        {
            // Each call adds one row built from the DTO, and nothing here checks whether a row
            // with the same key values already exists.
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.insert()");

            // The three handles start as null so the finally block can tell which of them were
            // created before a failure.
            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            try
            {
                // The connection is obtained for this one statement and closed in the finally
                // block below, so separate calls to this class run as separate statements.
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_IN_COR_ORI_VEH_FEE);
                // The null method name selects the only branch of setStatement, which adds all 25
                // parameters; any other name would leave the command without parameters.
                setStatement(null, pStmt, correctionOriginalVehicleFeeDto);
                // The affected-row count returned by ExecuteNonQuery is discarded.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log line serializes the DTO through SerializationUtil.InvokeMethods so the
                // failing values are recorded. The original exception is then wrapped in a plain
                // Exception whose message names this method and whose inner exception keeps the
                // cause.
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(correctionOriginalVehicleFeeDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.insert() @ " + e.Message, e);
            }
            finally
            {
                // Closing runs in reader, command, connection order, each step only if that handle
                // was created. An exception thrown while closing replaces any exception already
                // leaving the try block.
                try
                {
                    if (rs != null) rs.Close();
                    if (pStmt != null) pStmt.Dispose();
                    if (pConn != null) pConn.Close();
                }
                catch (Exception sqlExp)
                {
                    throw sqlExp;
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.insert()");

        }

        /// <summary>
        /// Binds the 25 input parameters shared by the insert and update statements. The counter i
        /// advances once per populate call, so the size passed to CreateIDbDataParameter must equal
        /// the number of populate lines: adding a column means raising 25 and adding a line, or an
        /// index runs out of range or a parameter is left unfilled.
        /// </summary>
        private void setStatement(string methodname, IDbCommand pStmt, CorrectionVehicleFeeDto correctionVehicleFeeDto)
        {
            // Both callers pass null; a non-null method name adds no parameters at all.
            if (methodname == null)
            {

                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 25);

                int i = 0;

                // These lines follow the DTO rather than the column order of the insert text, and
                // each name must match a placeholder in the SQL apart from its @ sign.
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "COR_UID_IN", correctionVehicleFeeDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "ACCOUNT_NBR_IN", correctionVehicleFeeDto.CarrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "FL_NBR_IN", correctionVehicleFeeDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "FL_EXP_CCYY_IN", correctionVehicleFeeDto.FltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "FL_EXP_MM_IN", correctionVehicleFeeDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "SUP_NBR_IN", correctionVehicleFeeDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "VEH_ID_IN", correctionVehicleFeeDto.VehId);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "JUR_IN", correctionVehicleFeeDto.Jur);
                // The timestamp and user id are taken from the DTO, so the caller sets the audit
                // stamp before calling insert or update.
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "LAST_UPD_TS_IN", correctionVehicleFeeDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "LAST_UPD_USERID_IN", correctionVehicleFeeDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "CREDIT_M_IN", correctionVehicleFeeDto.CreditM);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "IRP_FEE_2ND_M_IN", correctionVehicleFeeDto.IrpFee2ndM);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "IRP_FEE_M_IN", correctionVehicleFeeDto.IrpFeeM);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "OFFICE_ID_IN", correctionVehicleFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "VEH_FULL_M_IN", correctionVehicleFeeDto.VehFullM);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "EXCESS_CREDIT_M_IN", correctionVehicleFeeDto.ExcessCreditM);
                // TAX_FEE_M and TAX_CREDIT_M are always bound as 0.0, so both insert and update
                // store zero in these two columns whatever the DTO holds.
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "TAX_FEE_M_IN", 0.0);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "TAX_CREDIT_M_IN", 0.0);
                // WORKSTATION_ID and the six values after it use names without the _IN suffix,
                // matching the placeholders in both SQL texts.
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "WORKSTATION_ID", correctionVehicleFeeDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "ADVALOREM_TAX_M", correctionVehicleFeeDto.getAdvaloremTaxM());
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "BASE_EXTRA_M", correctionVehicleFeeDto.getBaseExtraM());
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "BASE_M", correctionVehicleFeeDto.getBaseM());
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "PERMIT_CRD_FEE_M", correctionVehicleFeeDto.getPermitCrdFeeM());
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "PERMIT_FEE_M", correctionVehicleFeeDto.getPermitFeeM());
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "TRAILER_FEE_F", correctionVehicleFeeDto.getTrailerFeeF());


                // AddRange attaches the filled array to the command; before this call the command
                // carries none of these parameters.
                _daoImpl.AddRange(pStmt, dataParam);
            }
        }

        /// <summary>
        /// Static field built once from SCHEMA_TRANS and the table name. It lists 25 columns and 25
        /// placeholders in matching positions, so a new column needs an entry at the same place in
        /// both lists and a new parameter in setStatement.
        /// </summary>
        private static string SQL_IN_COR_ORI_VEH_FEE = @" INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
                  (COR_UID,
            ACCOUNT_NBR,
            FL_NBR,
            FL_EXP_CCYY,
            FL_EXP_MM,
            SUP_NBR,
            VEH_ID,
            JUR,
            IRP_FEE_M,
            IRP_FEE_2ND_M,
            VEH_FULL_M,
            CREDIT_M,
            EXCESS_CREDIT_M,
            LAST_UPD_TS,
            LAST_UPD_USERID,
            OFFICE_ID,
            TAX_FEE_M,
            TAX_CREDIT_M,WORKSTATION_ID,
            ADVALOREM_TAX_M,BASE_EXTRA_M,BASE_M,PERMIT_CRD_FEE_M,PERMIT_FEE_M,TRAILER_FEE_F)
     VALUES
           ( @COR_UID_IN,
				@ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@VEH_ID_IN,
				@JUR_IN,
				@IRP_FEE_M_IN,
				@IRP_FEE_2ND_M_IN,
				@VEH_FULL_M_IN,
				@CREDIT_M_IN,
				@EXCESS_CREDIT_M_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@OFFICE_ID_IN,
				@TAX_FEE_M_IN,
				@TAX_CREDIT_M_IN, @WORKSTATION_ID,
				@ADVALOREM_TAX_M, @BASE_EXTRA_M, @BASE_M, @PERMIT_CRD_FEE_M, @PERMIT_FEE_M, @TRAILER_FEE_F)";

        /// <summary>
        /// This method updates record(s) to the corresponding talbe.
        /// </summary>
        /// <param name="accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, vehId, jur, lastUpdTs, 
        /// lastUpdUserId, creditM, irpFee2ndM, irpFeeM, officeId, vehFullM, excessCreditM, taxFeeM,
        /// taxCreditM, WorkStationId">Params needed to update record</param>
        public void update(CorrectionVehicleFeeDto correctionOriginalVehicleFeeDto)
        {
            // Shares the 25 parameters of setStatement. The key fields go to the WHERE clause and
            // the rest to SET, so the DTO must carry the key of the row to change as well as its
            // new amounts.
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.update()");

            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                // All 25 parameters from setStatement appear in the update text: 17 in SET and 8
                // in WHERE.
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_UP_COR_ORI_VEH_FEE);
                setStatement(null, pStmt, correctionOriginalVehicleFeeDto);
                // A key that matches no row leaves the table unchanged and the method still
                // returns normally, because the affected-row count is not checked.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.update() -Data[" + SerializationUtil.InvokeMethods(correctionOriginalVehicleFeeDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.update() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (pStmt != null) pStmt.Dispose();
                    if (pConn != null) pConn.Close();
                }
                catch (Exception sqlExp)
                {
                    throw sqlExp;
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.update()");

        }

        /// <summary>
        /// SET writes every non-key column. Because setStatement always binds zero for the two tax
        /// columns, each update resets TAX_FEE_M and TAX_CREDIT_M to zero. Only rows matching all
        /// eight key values are changed.
        /// </summary>
        private static string SQL_UP_COR_ORI_VEH_FEE = @" UPDATE " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE SET 
                        CREDIT_M = @CREDIT_M_IN,
                        IRP_FEE_2ND_M = @IRP_FEE_2ND_M_IN,  
                        IRP_FEE_M = @IRP_FEE_M_IN,  
                        OFFICE_ID= @OFFICE_ID_IN,
                        VEH_FULL_M = @VEH_FULL_M_IN, 
                        EXCESS_CREDIT_M = @EXCESS_CREDIT_M_IN,
                        TAX_FEE_M = @TAX_FEE_M_IN,
                        TAX_CREDIT_M = @TAX_CREDIT_M_IN,
                        WORKSTATION_ID= @WORKSTATION_ID,
                        LAST_UPD_TS = @LAST_UPD_TS_IN,  
                        LAST_UPD_USERID = @LAST_UPD_USERID_IN,
                        ADVALOREM_TAX_M = @ADVALOREM_TAX_M,
                        BASE_EXTRA_M = @BASE_EXTRA_M,
                        BASE_M = @BASE_M,
                        PERMIT_CRD_FEE_M = @PERMIT_CRD_FEE_M,
                        PERMIT_FEE_M = @PERMIT_FEE_M,
                        TRAILER_FEE_F = @TRAILER_FEE_F
                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                             AND FL_NBR = @FL_NBR_IN  
                             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                             AND FL_EXP_MM = @FL_EXP_MM_IN  
                             AND COR_UID = @COR_UID_IN  
                             AND SUP_NBR = @SUP_NBR_IN  
                             AND VEH_ID = @VEH_ID_IN  
                             AND JUR = @JUR_IN ";

        /// <summary>
        /// This method deletes record(s) from the corresponding table.
        /// </summary>
        /// <param name="accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr">Params needed to delete record</param>
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId, string jur)
        {
            // Removes the rows matching all eight key values, the same key used by update and get.
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.delete()");

            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            // queryParams is read only by the catch block, where it is turned into text for the
            // log; it plays no part in the SQL.
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams.Add("accountNbr", accountNbr);
            queryParams.Add("fltNbr", fltNbr);
            queryParams.Add("fltExpCcYy", fltExpCcYy);
            queryParams.Add("fltExpMm", fltExpMm);
            queryParams.Add("corUid", corUid);
            queryParams.Add("suppNbr", suppNbr);
            queryParams.Add("vehId", vehId);
            queryParams.Add("jur", jur);

            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_DEL_COR_ORI_VEH_FEE);

                // Eight parameters are created and filled by fixed index 0 to 7, so the count must
                // grow with any new index.
                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 8);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(dataParam[5], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[6], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(dataParam[7], "JUR_IN", jur);

                _daoImpl.AddRange(pStmt, dataParam);
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // GiveStringOfParas is used on the dictionary here because this method has no DTO
                // to serialize.
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.delete() -Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.delete() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (pStmt != null) pStmt.Dispose();
                    if (pConn != null) pConn.Close();
                }
                catch (Exception sqlExp)
                {
                    throw sqlExp;
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.delete()");

        }

        /// <summary>
        /// Same eight-column WHERE clause as the update and get statements.
        /// </summary>
        private static string SQL_DEL_COR_ORI_VEH_FEE = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                 AND FL_NBR = @FL_NBR_IN  
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                 AND FL_EXP_MM = @FL_EXP_MM_IN  
                 AND COR_UID = @COR_UID_IN  
                 AND SUP_NBR = @SUP_NBR_IN  
                 AND VEH_ID = @VEH_ID_IN  
                 AND JUR = @JUR_IN ";

        /// 
        /// <summary>
        /// This method delets after Initial details as part of Audit Screen Submit
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        /// 
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            // Removes every row of the correction for this account, fleet and expiry, whatever the
            // supplement, vehicle or jurisdiction, because only five key columns are filtered.
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.deleteInitialValues()");

            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams.Add("accountNbr", accountNbr);
            queryParams.Add("fltNbr", fltNbr);
            queryParams.Add("fltExpCcYy", fltExpCcYy);
            queryParams.Add("fltExpMm", fltExpMm);
            queryParams.Add("corUid", corUid);

            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_DEL_COR_ORI_VEH_FEE_DETAILS);

                // Five parameters, one for each key column in the WHERE clause.
                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 5);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "COR_UID_IN", corUid);

                _daoImpl.AddRange(pStmt, dataParam);
                // A correction with no rows is not an error; the statement simply removes nothing.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.deleteInitialValues() -Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.deleteInitialValues() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (pStmt != null) pStmt.Dispose();
                    if (pConn != null) pConn.Close();
                }
                catch (Exception sqlExp)
                {
                    throw sqlExp;
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.deleteInitialValues()");

        }

        /// <summary>
        /// Filters on five key columns only, leaving SUP_NBR, VEH_ID and JUR open.
        /// </summary>
        private static string SQL_DEL_COR_ORI_VEH_FEE_DETAILS = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
                WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                AND FL_NBR = @FL_NBR_In  
                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                AND FL_EXP_MM = @FL_EXP_MM_IN  
                AND COR_UID = @COR_UID_IN ";
        /// <summary>
        /// This method gets records from corresponding table.
        /// </summary>
        /// <param name="accountNbr, fltNbr, fltExpCcYy, fltExpMm, jur">Params needed to get record</param>
        /// <returns>CorrectionVehicleFeeDto</returns>
        public CorrectionVehicleFeeDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId, string jur)
        {
            // Returns null when no row matches. When several rows match, only the first row read
            // is mapped.
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.get()");

            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            CorrectionVehicleFeeDto correctionOriginalVehicleFeeDto = null;

            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams.Add("accountNbr", accountNbr);
            queryParams.Add("fltNbr", fltNbr);
            queryParams.Add("fltExpCcYy", fltExpCcYy);
            queryParams.Add("fltExpMm", fltExpMm);
            queryParams.Add("corUid", corUid);
            queryParams.Add("suppNbr", suppNbr);
            queryParams.Add("vehId", vehId);
            queryParams.Add("jur", jur);
            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_GET_COR_ORI_VEH_FEE);

                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 8);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(dataParam[5], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[6], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(dataParam[7], "JUR_IN", jur);

                _daoImpl.AddRange(pStmt, dataParam);
                // The reader stays open while rsToDto reads from it and is closed in finally after
                // the DTO is built.
                rs = pStmt.ExecuteReader();
                // if rather than while: at most one row is turned into a DTO.
                if (rs.Read())
                {
                    // rsToDto reads the current row, which Read has just advanced to.
                    correctionOriginalVehicleFeeDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.get() -Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.get() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (pStmt != null) pStmt.Dispose();
                    if (pConn != null) pConn.Close();
                }
                catch (Exception sqlExp)
                {
                    throw sqlExp;
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.get()");

            // A null result means no row matched the eight key values.
            return correctionOriginalVehicleFeeDto;
        }

        /// <summary>
        /// SELECT * lets rsToDto read each column it needs by name, so every column rsToDto asks
        /// for must exist in the table.
        /// </summary>
        private static string SQL_GET_COR_ORI_VEH_FEE = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                 AND FL_NBR = @FL_NBR_IN  
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                 AND FL_EXP_MM = @FL_EXP_MM_IN  
                 AND COR_UID = @COR_UID_IN  
                 AND SUP_NBR = @SUP_NBR_IN  
                 AND VEH_ID = @VEH_ID_IN  
                 AND JUR = @JUR_IN ";

        /// <summary>
        /// This method does the conversion of IDataReader to dto.
        /// </summary>
        /// <param name="rs">IDataReader containing records</param>
        /// <returns>dto object</returns>
        public CorrectionVehicleFeeDto rsToDto(IDataReader rs)
        {
            // Maps the reader's current row to a new DTO, so the caller must already have called
            // Read and got true. A null reader yields a DTO left at its defaults rather than null.
            // TAX_FEE_M and TAX_CREDIT_M are not read into the DTO.
            CorrectionVehicleFeeDto correctionVehicleFeeDto = new CorrectionVehicleFeeDto();

            if (rs != null)
            {
                // Each typed getter reads one column by name through the IDao, and the getter must
                // fit the column type, such as getShortValue for the short key parts.
                correctionVehicleFeeDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
                correctionVehicleFeeDto.setCarrierAcNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                correctionVehicleFeeDto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                correctionVehicleFeeDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                correctionVehicleFeeDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                correctionVehicleFeeDto.setSupNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                correctionVehicleFeeDto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
                correctionVehicleFeeDto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                correctionVehicleFeeDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                correctionVehicleFeeDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                correctionVehicleFeeDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_M");
                correctionVehicleFeeDto.IrpFee2ndM = _daoImpl.getDecimalValue(rs, "IRP_FEE_2ND_M");
                correctionVehicleFeeDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "IRP_FEE_M");
                correctionVehicleFeeDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                correctionVehicleFeeDto.VehFullM = _daoImpl.getDecimalValue(rs, "VEH_FULL_M");
                correctionVehicleFeeDto.ExcessCreditM = _daoImpl.getDecimalValue(rs, "EXCESS_CREDIT_M");
                correctionVehicleFeeDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                correctionVehicleFeeDto.setAdvaloremTaxM(_daoImpl.getDecimalValue(rs, "ADVALOREM_TAX_M"));
                correctionVehicleFeeDto.setBaseExtraM(_daoImpl.getDecimalValue(rs, "BASE_EXTRA_M"));
                correctionVehicleFeeDto.setBaseM(_daoImpl.getDecimalValue(rs, "BASE_M"));
                correctionVehicleFeeDto.setPermitCrdFeeM(_daoImpl.getDecimalValue(rs, "PERMIT_CRD_FEE_M"));
                correctionVehicleFeeDto.setPermitFeeM(_daoImpl.getDecimalValue(rs, "PERMIT_FEE_M"));
                // TRAILER_FEE_F is read as a string, unlike the decimal amounts above it.
                correctionVehicleFeeDto.setTrailerFeeF(_daoImpl.getStringValue(rs, "TRAILER_FEE_F"));
            }
            return correctionVehicleFeeDto;
        }


        /// <summary>
        /// This method gets records from corresponding table.
        /// </summary>
        /// <param name="accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid, vehId">Params needed to get record</param>
        /// <returns>CorrectionVehicleFeeDto</returns>
        public CorrectionVehicleFeeDto[] getFeesDetailsForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, int vehId)
        {
            // Returns all rows of one vehicle in one correction, across every supplement and
            // jurisdiction.
            logger.debug("Entering getFeesDetailsForVehicle()");

            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            // Rows collect in a list that is copied to an array at the end, so the result is empty
            // rather than null when nothing matches.
            List<CorrectionVehicleFeeDto> list = new List<CorrectionVehicleFeeDto>();

            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams.Add("accountNbr", accountNbr);
            queryParams.Add("fltNbr", fltNbr);
            queryParams.Add("fltExpCcYy", fltExpCcYy);
            queryParams.Add("fltExpMm", fltExpMm);
            queryParams.Add("corUid", corUid);
            queryParams.Add("vehId", vehId);
            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_FETCH_FEE_FOR_AUDIT);

                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 6);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(dataParam[5], "VEH_ID_IN", vehId);

                _daoImpl.AddRange(pStmt, dataParam);
                rs = pStmt.ExecuteReader();

                // Each row is mapped through rsToDto in reader order. The query has no ORDER BY,
                // so the order is whatever the database returns.
                while (rs.Read())
                {
                    CorrectionVehicleFeeDto correctionOriginalVehicleFeeDto = rsToDto(rs);
                    list.Add(correctionOriginalVehicleFeeDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.getFeesDetailsForVehicle() -Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.getFeesDetailsForVehicle() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (pStmt != null) pStmt.Dispose();
                    if (pConn != null) pConn.Close();
                }
                catch (Exception sqlExp)
                {
                    throw sqlExp;
                }
            }
            logger.debug("exiting getFeesDetailsForVehicle()");

            return list.ToArray();
        }

        /// <summary>
        /// Six-column filter with no SUP_NBR or JUR condition.
        /// </summary>
        private static string SQL_FETCH_FEE_FOR_AUDIT = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
     AND FL_NBR = @FL_NBR_IN 
     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
     AND FL_EXP_MM = @FL_EXP_MM_IN 
     AND COR_UID = @COR_UID_IN 
     AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// This method deletes record(s) from the corresponding table.
        /// </summary>
        /// <param name="accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, vehId">Params needed to delete record</param>
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId)
        {
            // Overload without a jurisdiction: removes the rows of one vehicle in one supplement
            // for every jurisdiction at once.
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.delete()");

            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            var queryParams = new Dictionary<string, object>();
            queryParams.Add("accountNbr", accountNbr);
            queryParams.Add("fltNbr", fltNbr);
            queryParams.Add("fltExpCcYy", fltExpCcYy);
            queryParams.Add("fltExpMm", fltExpMm);
            queryParams.Add("corUid", corUid);
            queryParams.Add("suppNbr", suppNbr);
            queryParams.Add("vehId", vehId);

            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_DEL_COR_ORI_VEH_FEE_AllJur);

                // Seven parameters; JUR_IN is absent because SQL_DEL_COR_ORI_VEH_FEE_AllJur has no
                // jurisdiction filter.
                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 7);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(dataParam[5], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[6], "VEH_ID_IN", vehId);
                _daoImpl.AddRange(pStmt, dataParam);

                // Any number of rows, including none, may be removed, and the count is not
                // returned.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.delete() -Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.delete() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (pStmt != null) pStmt.Dispose();
                    if (pConn != null) pConn.Close();
                }
                catch (Exception sqlExp)
                {
                    throw sqlExp;
                }
            }

            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.delete()");

        }

        /// <summary>
        /// Same filter as SQL_DEL_COR_ORI_VEH_FEE without the JUR condition.
        /// </summary>
        private static string SQL_DEL_COR_ORI_VEH_FEE_AllJur = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
         AND FL_NBR = @FL_NBR_IN  
         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
         AND FL_EXP_MM = @FL_EXP_MM_IN  
         AND COR_UID = @COR_UID_IN  
         AND SUP_NBR = @SUP_NBR_IN  
         AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// This method gets records from corresponding table.
        /// </summary>
        /// <param name="accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid, baseJuris">Params needed to get record</param>
        /// <returns>CorrectionVehicleFeeDto[]</returns>
        public CorrectionVehicleFeeDto[] getJurisFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string baseJuris)
        {

            // Returns one summary DTO per jurisdiction, holding the summed IRP fee and credit of
            // the correction across all supplements and vehicles. Only JUR, VehFullM and CreditM
            // are set; the other fields keep their defaults.
            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            List<CorrectionVehicleFeeDto> list = new List<CorrectionVehicleFeeDto>();

            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams.Add("accountNbr", accountNbr);
            queryParams.Add("fltNbr", fltNbr);
            queryParams.Add("fltExpCcYy", fltExpCcYy);
            queryParams.Add("fltExpMm", fltExpMm);
            queryParams.Add("corUid", corUid);
            queryParams.Add("baseJuris", baseJuris);
            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_FETCH_JURIS_FEE);

                // The names here have no _IN suffix because SQL_FETCH_JURIS_FEE uses @ACCOUNT_NBR
                // and similar placeholders.
                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 5);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "COR_UID", corUid);

                _daoImpl.AddRange(pStmt, dataParam);

                // Each reader row holds one jurisdiction's totals, so the array gets one entry per
                // distinct JUR value.
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    var fees = new CorrectionVehicleFeeDto();
                    fees.setJur(_daoImpl.getStringValue(rs, "JUR"));
                    // The summed IRP fee is stored in VehFullM here, while getJurisFeesBySup
                    // stores the same kind of sum in IrpFeeM, so callers must read the matching
                    // property.
                    fees.VehFullM = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                    fees.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_FEE");


                    // The jurisdiction is trimmed before it is compared with
                    // Constants.UtilSettings.BaseJuris, so a padded JUR value still matches. The
                    // base row goes to index 0 and the others are appended in reader order: rows
                    // read as A, base, B come out as base, A, B.
                    if (fees.getJur().Trim() == Constants.UtilSettings.BaseJuris)
                    {
                        list.Insert(0, fees);
                    }
                    else
                    {
                        list.Add(fees);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.getJurisFees() -Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.getJurisFees() @ " + e.Message, e);
            }
            finally
            {
                // These closes are not wrapped in an inner try, so a failure while closing
                // propagates directly.
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
                if (pConn != null) pConn.Close();
            }
            // The array keeps the base-first order built in the loop.
            return list.ToArray();
        }

        /// <summary>
        /// Groups by JUR and sums IRP_FEE_M and CREDIT_M over every supplement and vehicle of the
        /// correction, giving one row per jurisdiction.
        /// </summary>
        private static string SQL_FETCH_JURIS_FEE = @" SELECT JUR,SUM(IRP_FEE_M) as JURIS_FEE, SUM(CREDIT_M) as CREDIT_FEE, SUM(BASE_EXTRA_M) as BASE_EXTRA_AMT 
        FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
        WHERE ACCOUNT_NBR = @ACCOUNT_NBR 
             AND FL_NBR = @FL_NBR 
             AND FL_EXP_CCYY = @FL_EXP_CCYY 
             AND FL_EXP_MM = @FL_EXP_MM
                 AND COR_UID = @COR_UID
         GROUP BY JUR";
        /// <summary>
        /// This method gets records from corresponding table.
        /// </summary>
        /// <param name="accountNbr, fltNbr, fltExpCcYy, fltExpMm, suppNo, corUid, baseJuris">Params needed to get record</param>
        /// <returns>CorrectionVehicleFeeDto[]</returns>
        public CorrectionVehicleFeeDto[] getJurisFeesBySup(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNo, int corUid, string baseJuris)
        {

            // Same summary as getJurisFees but limited to one supplement through the extra SUP_NBR
            // filter.
            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            List<CorrectionVehicleFeeDto> list = new List<CorrectionVehicleFeeDto>();

            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams.Add("accountNbr", accountNbr);
            queryParams.Add("fltNbr", fltNbr);
            queryParams.Add("fltExpCcYy", fltExpCcYy);
            queryParams.Add("fltExpMm", fltExpMm);
            queryParams.Add("suppNo", suppNo);
            queryParams.Add("corUid", corUid);
            queryParams.Add("baseJuris", baseJuris);
            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, SQL_FETCH_JURIS_FEE_SUP);

                // Six parameters: the five used by getJurisFees plus SUP_NBR, placed at index 4.
                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 6);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(dataParam[5], "COR_UID", corUid);


                _daoImpl.AddRange(pStmt, dataParam);

                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    var fees = new CorrectionVehicleFeeDto();
                    fees.setJur(_daoImpl.getStringValue(rs, "JUR"));
                    // IrpFeeM, not VehFullM as in getJurisFees, receives the summed fee here.
                    fees.IrpFeeM = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                    fees.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_FEE");

                    // Base jurisdiction first, the rest in reader order, as in getJurisFees.
                    if (fees.getJur().Trim() == Constants.UtilSettings.BaseJuris)
                    {
                        list.Insert(0, fees);
                    }
                    else
                    {
                        list.Add(fees);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalVehicleFeeDaoSql.getJurisFeesBySup() -Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalVehicleFeeDaoSql.getJurisFeesBySup() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
                if (pConn != null) pConn.Close();
            }

            return list.ToArray();
        }

        /// <summary>
        /// Grouped by JUR like SQL_FETCH_JURIS_FEE, with an added SUP_NBR condition.
        /// </summary>
        private static string SQL_FETCH_JURIS_FEE_SUP = @" SELECT JUR,SUM(IRP_FEE_M) as JURIS_FEE, SUM(CREDIT_M) as CREDIT_FEE, SUM(BASE_EXTRA_M) as BASE_EXTRA_AMT 
         FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE  
         WHERE ACCOUNT_NBR = @ACCOUNT_NBR  
             AND FL_NBR = @FL_NBR  
             AND FL_EXP_CCYY = @FL_EXP_CCYY  
             AND FL_EXP_MM = @FL_EXP_MM  
             AND SUP_NBR = @SUP_NBR  
                 AND COR_UID = @COR_UID  
         GROUP BY JUR";

        /// <summary>
        /// Returns every row for one vehicle of a correction whose supplement number lies in the
        /// half-open range from supNoFrom up to but not including supNoTo. For example, bounds 2
        /// and 5 match supplements 2, 3 and 4. Equal bounds, or supNoTo below supNoFrom, match
        /// nothing and give an empty array.
        /// </summary>
        public CorrectionVehicleFeeDto[] fetchCorOriVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId)
        {
            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;

            List<CorrectionVehicleFeeDto> list = new List<CorrectionVehicleFeeDto>();

            Dictionary<string, object> queryParams = new Dictionary<string, object>();

            queryParams.Add("accountNo", accountNo);
            queryParams.Add("fltNo", fltNo);
            queryParams.Add("fltExpYear", fltExpYear);
            queryParams.Add("fltExpMonth", fltExpMonth);
            queryParams.Add("supNoFrom", supNoFrom);
            queryParams.Add("supNoTo", supNoTo);
            queryParams.Add("corUid", corUid);
            queryParams.Add("vehId", vehId);

            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.fetchCorOriVehFeeDtoForVinCorrection()");

            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, FETCH_COR_ORI_VEH_FEE_DTO_FOR_VIN_CORRECTION);

                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 8);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(dataParam[5], "SUP_NBR_TO", supNoTo);
                _daoImpl.PopulateIDbDataParameter(dataParam[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(dataParam[7], "VEH_ID", vehId);

                _daoImpl.AddRange(pStmt, dataParam);

                rs = pStmt.ExecuteReader();

                while (rs.Read())
                {
                    // rsToDto maps the whole row, so each DTO carries every column it reads.
                    list.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // This log call passes the exception as a separate argument and appends only its
                // message to the text.
                logger.fatal("Exception in CorrectionOriginalVehicleFeeDaoSql.fetchCorOriVehFeeDtoForVinCorrection()-Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "]" + e.Message, e);
                throw new Exception("Exception in CorrectionOriginalVehicleFeeDaoSql.fetchCorOriVehFeeDtoForVinCorrection()@" + e.Message, e);

            }
            finally
            {
                if (rs != null) rs.Close();
                if (pStmt != null) pStmt.Dispose();
                if (pConn != null) pConn.Close();
            }

            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.fetchCorOriVehFeeDtoForVinCorrection()");
            return list.ToArray();
        }
        /// <summary>
        /// Instance field rather than static, so the string is built for each DAO instance. The
        /// lower supplement bound uses &gt;= and the upper bound uses &lt;.
        /// </summary>
        private string FETCH_COR_ORI_VEH_FEE_DTO_FOR_VIN_CORRECTION = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
             where ACCOUNT_NBR = @ACCOUNT_NBR  
             and FL_NBR = @FL_NBR  
             and FL_EXP_CCYY = @FL_EXP_CCYY  
             and FL_EXP_MM = @FL_EXP_MM  
             and SUP_NBR >= @SUP_NBR_FROM  
             and SUP_NBR < @SUP_NBR_TO  
             and COR_UID = @COR_UID  
             and VEH_ID = @VEH_ID";
        /// <summary>
        /// Deletes the same rows that fetchCorOriVehFeeDtoForVinCorrection returns for the same
        /// arguments, because both statements use the same filter. Calling the fetch first shows
        /// what this call will remove.
        /// </summary>
        public void deleteCorOriVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId)
        {
            IDbConnection pConn = null;
            IDbCommand pStmt = null;
            logger.debug("Entering CorrectionOriginalVehicleFeeDaoSql.deleteCorOriVehFeeDtoForVinCorrection()");

            Dictionary<string, object> queryParams = new Dictionary<string, object>();

            queryParams.Add("accountNo", accountNo);
            queryParams.Add("fltNo", fltNo);
            queryParams.Add("fltExpYear", fltExpYear);
            queryParams.Add("fltExpMonth", fltExpMonth);
            queryParams.Add("supNoFrom", supNoFrom);
            queryParams.Add("supNoTo", supNoTo);
            queryParams.Add("corUid", corUid);
            queryParams.Add("vehId", vehId);
            try
            {
                pConn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(pConn, DELETE_COR_ORI_VEH_FEE_DTO_FOR_VIN_CORRECTION);

                // The eight parameters and names mirror the fetch method, so the two stay in step
                // only if both are edited together.
                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(pStmt, 8);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(dataParam[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dataParam[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dataParam[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(dataParam[5], "SUP_NBR_TO", supNoTo);
                _daoImpl.PopulateIDbDataParameter(dataParam[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(dataParam[7], "VEH_ID", vehId);

                _daoImpl.AddRange(pStmt, dataParam);

                // All rows in the supplement range are removed in one statement, and the count is
                // not returned.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CorrectionOriginalVehicleFeeDaoSql.deleteCorOriVehFeeDtoForVinCorrection()-Data[" + SerializationUtil.GiveStringOfParas(queryParams) + "]" + e.Message, e);
                throw new Exception("Exception in CorrectionOriginalVehicleFeeDaoSql.deleteCorOriVehFeeDtoForVinCorrection()@" + e.Message, e);

            }
            finally
            {
                // The command is disposed and the connection closed here. No reader is opened in this method.
                if (pStmt != null) pStmt.Dispose();
                if (pConn != null) pConn.Close();
            }

            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoSql.deleteCorOriVehFeeDtoForVinCorrection()");
        }
        /// <summary>
        /// Written as DELETE without FROM, which SQL Server accepts. The WHERE clause copies the
        /// fetch statement above, including the half-open supplement range.
        /// </summary>
        private string DELETE_COR_ORI_VEH_FEE_DTO_FOR_VIN_CORRECTION = @"Delete " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_FEE 
             where ACCOUNT_NBR = @ACCOUNT_NBR  
             and FL_NBR = @FL_NBR  
             and FL_EXP_CCYY = @FL_EXP_CCYY  
             and FL_EXP_MM = @FL_EXP_MM  
             and SUP_NBR >= @SUP_NBR_FROM  
             and SUP_NBR < @SUP_NBR_TO  
             and COR_UID = @COR_UID  
             and VEH_ID = @VEH_ID";
    }
}
