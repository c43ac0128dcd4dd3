/*
 * Reads and writes rows of the MCS_IR_COR_REG table in the BasicDao.SCHEMA_TRANS schema, mapping
 * each row to and from a CorrectionRegistrantDto. Every public method follows one path: get a
 * connection from the injected IDao, build a command from one of the SQL strings kept in this
 * class, bind named parameters through the IDao, execute, then release reader, command and
 * connection in a finally block. Reads go through rsToDto, which pulls columns by name, while
 * insert and update both go through setStatement, which binds one shared parameter set. Failures
 * are logged at fatal level and rethrown as System.Exception with the original kept as the inner
 * exception. Each call gets and closes its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Implements CorrectionRegistrantDao on top of BasicDao. Apart from the SQL strings, the only
    /// per-instance state is what the constructor stores: the IDao used for every database step,
    /// the logger and the initialized flag, so one instance can serve successive calls without
    /// carrying row data between them.
    /// </summary>
    public class CorrectionRegistrantDaoSql : BasicDao, CorrectionRegistrantDao
    {
        /// <summary>
        /// Takes the IDao that supplies connections, commands, parameter objects and typed column
        /// reads for every method below; the object is ready to use as soon as this returns.
        /// </summary>
        public CorrectionRegistrantDaoSql(IDao daoImpl)
        {
            // Must not be null: the constructor does not check it, and each method calls it first
            // inside its try block, so a null here would surface only at the first call, as a
            // NullReferenceException wrapped in System.Exception by that method's catch block.
            _daoImpl = daoImpl;
            // The logger is named after this class, although several methods write messages under
            // other class names in their text.
            logger = new AppLogger(typeof(CorrectionRegistrantDaoSql));
            // Set unconditionally, since storing the IDao and creating the logger is the whole of
            // the set-up this class performs.
            _isInitialized = true;
        }
        /// <summary>
        /// Query that fetches the correction registrant rows
        /// for Vin Correction.
        /// </summary>
        private String FETCH_COR_REG_DTO_FOR_VIN_CORRECTION = "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_REG " +
            " where ACCOUNT_NBR = @ACCOUNT_NBR " +
            " and FL_NBR = @FL_NBR" +
            " and FL_EXP_CCYY = @FL_EXP_CCYY " +
            "     and FL_EXP_MM = @FL_EXP_MM " +
            " and SUP_NBR >= @SUP_NBR_FROM " +
            " and SUP_NBR < @SUP_NBR_TO" +
            " and COR_UID = @COR_UID " +
            " and VEH_ID = @VEH_ID";

        /// <summary>
        /// Loads the registrant row for one correction and registration pair using SQL_GET_COR_REG
        /// and its COR_UID_IN and REG_ID_IN placeholders. Returns the mapped DTO, or null when no
        /// row matches; nothing else is checked about the row.
        /// </summary>
        public CorrectionRegistrantDto get(Int32 corUid, Int32 regId)
        {
            logger.debug("Entering CorrectionRegistrantDaoSql.get()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            CorrectionRegistrantDto dto = null;

            // The two keys are collected only so the DbException branch can print them; the
            // general Exception branch below does not use this map.
            Dictionary<String, Object> logMap = new Dictionary<String, Object>();
            logMap.Add("corUid", corUid);
            logMap.Add("regId", regId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The command text comes from SQL_GET_COR_REG, so the parameter names bound next
                // must carry the _IN suffix that string uses.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_REG);

                // Asks the IDao for exactly two parameter slots; indexes 0 and 1 are filled by the
                // next two lines, and asking for more or fewer would leave a slot empty or cause
                // an index error.
                IDbDataParameter[] paramValue1 = _daoImpl.CreateIDbDataParameter(stmt, 2);
                _daoImpl.PopulateIDbDataParameter(paramValue1[0], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(paramValue1[1], "REG_ID_IN", regId);

                // Parameters are only attached to the command here, after both have been
                // populated, so the command never runs with half its values.
                _daoImpl.AddRange(stmt, paramValue1);

                rs = stmt.ExecuteReader();

                // Only one Read is made: if several rows matched, just the first the reader yields
                // is mapped, and if none matched dto stays null and null is returned.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (DbException se)
            {
                // DbException must be caught before Exception, since C# rejects a general catch
                // placed ahead of a more specific one. Database errors log the corUid and regId
                // values; the message is then rethrown with the DbException kept as inner
                // exception.
                logger.fatal("Exception in  CorrectionRegistrantDaoSql.get() -Data[" + SerializationUtil.GiveStringOfParas(logMap) + "] Exception @ " + se);

                throw new System.Exception("Exception @ CorrectionRegistrantDaoSql.get() @ " + se.Message, se);
            }
            catch (Exception e)
            {
                // Any other failure, including a NullReferenceException from a null IDao or
                // reader, is logged without the key values and rethrown wrapped in the same way.
                logger.fatal("Exception in  CorrectionRegistrantDaoSql.get() - Exception @ " + e);

                throw new System.Exception("Exception @ CorrectionRegistrantDaoSql.get() @ " + e.Message, e);
            }
            finally
            {
                // Releases in reverse order of creation: reader first, then command, then
                // connection. Each step is guarded because a failure part way through the try can
                // leave any of them still null.
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (conn != null) conn.Close();
                }
                catch (Exception cse)
                {
                    throw cse;
                }
            }

            // Reached only when the try block completed, since both catch blocks throw; a failed
            // call therefore logs a fatal entry but no exit entry.
            logger.debug("Exiting CorrectionRegistrantDaoSql.get()");
            return dto;
        }


        /// <summary>
        /// Inserts one MCS_IR_COR_REG row whose every column value comes from the DTO, including
        /// COR_UID and REG_ID, through the parameter set that setStatement binds. Logs under the
        /// McsIrCorRegDaoSql prefix.
        /// </summary>
        public void insertMcsIrCorRegDto(CorrectionRegistrantDto mcsIrCorRegDto)
        {
            logger.debug("Entering McsIrCorRegDaoSql.insertMcsIrCorRegDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_INSERT_MCS_IR_COR_REG pairs its column list with its VALUES list by
                // position, and setStatement supplies a value for every placeholder in that list
                // by name.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_COR_REG);
                // A null method name is what makes setStatement bind its parameters; any non-null
                // name leaves the command with no parameters and the execution below would fail
                // for lack of values.
                setStatement(null, stmt, mcsIrCorRegDto);
                // The affected-row count returned here is discarded, so the caller learns of a
                // problem only through an exception, such as a duplicate-key or constraint error
                // raised by the database.
                stmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                // Every failure, database or otherwise, lands in this single catch and is logged
                // with only the message text, then rethrown wrapped with the original as inner
                // exception.
                logger.fatal("Exception in McsIrCorRegDaoSql.insertMcsIrCorRegDto():" + se.Message);
                throw new System.Exception("Exception in McsIrCorRegDaoSql.insertMcsIrCorRegDto():" + se.Message, se);
            }
            finally
            {
                // No reader is opened by an insert, so only the command and connection need
                // releasing.
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCorRegDaoSql.insertMcsIrCorRegDto()");
        }

        /// <summary>
        /// This Method Will Fetch The McsIrCorRegDto By CorUid, RegId
        /// </summary>
        /// <param name="corUid">corUid</param>
        /// <param name="regId">regId</param>
        /// <returns>McsIrCorRegDto </returns>
        public CorrectionRegistrantDto getMcsIrCorRegDto(Int32 corUid, Int32 regId)
        {
            logger.debug("Entering McsIrCorRegDaoSql.getMcsIrCorRegDto()");
            CorrectionRegistrantDto mcsIrCorRegDto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                // Same lookup as get, but against SQL_GET_MCS_IR_COR_REG, whose placeholders are
                // COR_UID and REG_ID without the _IN suffix; the two methods return the same row
                // for the same keys and differ in logging.
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_COR_REG);
                IDbDataParameter[] paramValue = _daoImpl.CreateIDbDataParameter(stmt, 2);
                // paramNo is post-incremented, so the first call fills slot 0 and the second slot
                // 1; adding a parameter means raising the count of 2 passed to
                // CreateIDbDataParameter.
                int paramNo = 0;
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "REG_ID", regId);
                _daoImpl.AddRange(stmt, paramValue);
                rs = stmt.ExecuteReader();
                // One Read only: the first matching row is mapped, and with no match the method
                // returns null.
                if (rs.Read())
                {
                    mcsIrCorRegDto = rsToDto(rs);
                }
            }
            catch (Exception se)
            {

                // All exceptions go through this one branch and are logged with message only,
                // without the key values.
                logger.fatal("Exception in McsIrCorRegDaoSql.getMcsIrCorRegDto():" + se.Message);
                throw new System.Exception("Exception in McsIrCorRegDaoSql.getMcsIrCorRegDto():" + se.Message, se);
            }
            finally
            {
                // All three resources are released here whether or not the query succeeded, each
                // guarded against a null left by an early failure.
                if (stmt != null) stmt.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCorRegDaoSql.getMcsIrCorRegDto()");
            return mcsIrCorRegDto;
        }

        /// <summary>
        /// Rewrites the non-key columns of the row whose COR_UID and REG_ID equal the DTO's own
        /// getCorUid and getRegId values, using the full parameter set that setStatement binds.
        /// Logs under the McsIrCorRegDaoSql prefix.
        /// </summary>
        public void updateMcsIrCorRegDto(CorrectionRegistrantDto mcsIrCorRegDto)
        {
            logger.debug("Entering McsIrCorRegDaoSql.updateMcsIrCorRegDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_UPDATE_MCS_IR_COR_REG takes its WHERE keys from @COR_UID and @REG_ID_IN,
                // both bound by setStatement from the DTO, so this call can never change a row's
                // keys.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_COR_REG);
                // Binds the same parameter set as the insert; placeholders the UPDATE text does
                // not reference are simply left unused by the statement.
                setStatement(null, stmt, mcsIrCorRegDto);
                // If no row has the given keys, zero rows are affected and nothing here reports
                // it, because the count is discarded.
                stmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                // Every failure is logged with its message and rethrown wrapped, the original kept
                // as inner exception.
                logger.fatal("Exception in McsIrCorRegDaoSql.updateMcsIrCorRegDto():" + se.Message);
                throw new System.Exception("Exception in McsIrCorRegDaoSql.updateMcsIrCorRegDto():" + se.Message, se);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCorRegDaoSql.updateMcsIrCorRegDto()");
        }

        /// <summary>
        /// This Method Will Delete The McsIrCorRegDto
        /// </summary>
        /// <param name="corUid">corUid</param>
        /// <param name="regId">regId</param>
        public void deleteMcsIrCorRegDto(Int32 corUid, Int32 regId)
        {
            logger.debug("Entering McsIrCorRegDaoSql.deleteMcsIrCorRegDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                // Uses SQL_DELETE_MCS_IR_COR_REG, which removes at most the rows matching both
                // keys, unlike deleteInitialValues, which matches on COR_UID alone.
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_COR_REG);
                // Two slots, filled in order through the post-incremented paramNo with the plain
                // COR_UID and REG_ID names this statement expects.
                IDbDataParameter[] paramValue = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int paramNo = 0;
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "REG_ID", regId);
                _daoImpl.AddRange(stmt, paramValue);
                // A delete that matches nothing affects zero rows and is not reported as an error.
                stmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                // Any failure is logged with its message and rethrown wrapped, the original kept
                // as inner exception.
                logger.fatal("Exception in McsIrCorRegDaoSql.deleteMcsIrCorRegDto():" + se.Message);
                throw new System.Exception("Exception in McsIrCorRegDaoSql.deleteMcsIrCorRegDto():" + se.Message, se);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIrCorRegDaoSql.deleteMcsIrCorRegDto()");
        }

        /// <summary>
        /// This Method Will Build The McsIrCorRegDto Object from ResultSet
        /// </summary>
        /// <param name="dr">The ResultSet</param>
        /// <returns>McsIrCorRegDto</returns>
        private CorrectionRegistrantDto rsToDto(IDataReader dr)
        {
            CorrectionRegistrantDto dto = null;
            // A null reader yields a null DTO rather than an exception. Callers here only pass a
            // reader that has just returned true from Read, so the guard does not change their
            // results.
            if (dr != null)
            {
                // A fresh DTO is built for every row, so rows read in a loop never share an
                // object.
                dto = new CorrectionRegistrantDto();
                // Columns are read by name, not position, so the SELECT * queries above work
                // whatever the table's column order; each name used here must exist in the result
                // or the read fails.
                dto.setCorUid(_daoImpl.getIntValue(dr, "COR_UID"));
                dto.setRegId(_daoImpl.getIntValue(dr, "REG_ID"));
                dto.setVehId(_daoImpl.getIntValue(dr, "VEH_ID"));
                // The fleet-expiry year and month are read as short values, the same width used
                // for the FL_EXP_CCYY and FL_EXP_MM parameters in fetchCorRegDtoForVinCorrection.
                dto.setFltExpCcYy(_daoImpl.getShortValue(dr, "FL_EXP_CCYY"));
                dto.setFltExpMm(_daoImpl.getShortValue(dr, "FL_EXP_MM"));
                dto.setPlateType(_daoImpl.getStringValue(dr, "PLATE_TYPE"));
                dto.setPlateCcYy(_daoImpl.getStringValue(dr, "PLATE_CCYY"));
                dto.setRegSttsCd(_daoImpl.getStringValue(dr, "REG_STATUS_CD"));
                dto.setCcPermnentF(_daoImpl.getStringValue(dr, "CC_PERMANENT_F"));
                dto.setStkrCcYy(_daoImpl.getStringValue(dr, "STKR_CCYY"));
                // Column GROSS_WGT_LBS feeds setGrossWgtQ; setStatement writes that value back
                // through the GROSS_WGT_IN placeholder, which the INSERT and UPDATE both map onto
                // GROSS_WGT_LBS.
                dto.setGrossWgtQ(_daoImpl.getIntValue(dr, "GROSS_WGT_LBS"));
                // The kilogram weight is a separate column and property, read independently of the
                // pound figure above; nothing here converts one into the other.
                dto.GrossWgtKgs = _daoImpl.getIntValue(dr, "GROSS_WGT_KGS");
                dto.setLegalWgtQ(_daoImpl.getIntValue(dr, "LEGAL_WGT"));
                dto.setOwnerName(_daoImpl.getStringValue(dr, "OWNER_NAME"));
                dto.setTitleJur(_daoImpl.getStringValue(dr, "TITLE_JUR"));
                // Purchase amounts are read as decimals: USD here and CAD further down, each from
                // its own column.
                dto.PurchaseMUsd = _daoImpl.getDecimalValue(dr, "PURCH_M_USD");
                dto.setFactoryPrice(_daoImpl.getDecimalValue(dr, "FACTORY_M"));
                // TIN is read as an integer while its type code comes from TIN_TYPE as a string.
                dto.setTin(_daoImpl.getIntValue(dr, "TIN"));
                dto.setTaxIdType(_daoImpl.getStringValue(dr, "TIN_TYPE"));
                dto.setAccountNo(_daoImpl.getIntValue(dr, "ACCOUNT_NBR"));
                dto.setFleetNo(_daoImpl.getShortValue(dr, "FL_NBR"));
                dto.setSupNo(_daoImpl.getShortValue(dr, "SUP_NBR"));
                dto.setUnitNo(_daoImpl.getStringValue(dr, "UNIT_NBR"));
                dto.setPlateNbr(_daoImpl.getStringValue(dr, "PLATE_NBR"));
                dto.setStkrNbr(_daoImpl.getStringValue(dr, "STKR_NBR"));
                dto.setTmpAuthNbr(_daoImpl.getStringValue(dr, "TMP_AUTH_NBR"));
                dto.setWgtGrpNo(_daoImpl.getIntValue(dr, "WGT_GROUP_NBR"));
                dto.setTitleNo(_daoImpl.getStringValue(dr, "TITLE_NBR"));
                dto.setUsdotNo(_daoImpl.getIntValue(dr, "USDOT_NBR"));
                // From here on, date and timestamp columns are read through getDateTimeValue, and
                // whatever it returns for a database null is what the DTO receives.
                dto.setRegIssDt(_daoImpl.getDateTimeValue(dr, "REG_ISSUE_DT"));
                dto.setRegEffDt(_daoImpl.getDateTimeValue(dr, "REG_EFF_DT"));
                dto.setTmpAuthIssDt(_daoImpl.getDateTimeValue(dr, "TMP_AUTH_ISSUE_DT"));
                dto.setTmpAuthEffDt(_daoImpl.getDateTimeValue(dr, "TMP_AUTH_EFF_DT"));
                dto.setTmpAuthExpDt(_daoImpl.getDateTimeValue(dr, "TMP_AUTH_EXP_DT"));
                dto.setPurDt(_daoImpl.getDateTimeValue(dr, "PURCH_DT"));
                dto.setFirstOperatedDt(_daoImpl.getDateTimeValue(dr, "FIRST_OPERATED_DT"));
                dto.setOutOfStateDt(_daoImpl.getDateTimeValue(dr, "OUT_OF_STATE_DT"));
                dto.setDealerDt(_daoImpl.getDateTimeValue(dr, "DEALER_DT"));
                dto.setLeaseDt(_daoImpl.getDateTimeValue(dr, "LEASE_DT"));
                dto.setCabCardIssDt(_daoImpl.getDateTimeValue(dr, "CAB_CARD_ISSUE_DT"));
                dto.setShipmentDt(_daoImpl.getDateTimeValue(dr, "SHIPMENT_DT"));
                dto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                dto.setLastUpdUserId(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                dto.setTrlLstFeeCcYy(_daoImpl.getStringValue(dr, "TRL_LST_FEE_CCYY"));
                dto.setInsuranceComName(_daoImpl.getStringValue(dr, "INS_COMPANY_NAME"));
                dto.setInsurancePolicyNo(_daoImpl.getStringValue(dr, "INS_POLICY_NBR"));

                // The insurance expiry date is assigned through a property, not a setter, but is
                // mapped in the same way as the dates above.
                dto.InsuranceExpiryDate = _daoImpl.getDateTimeValue(dr, "INS_EXP_DT");
                dto.setMcsipLevel(_daoImpl.getStringValue(dr, "MCSIP_LEVEL"));
                dto.setRG03ErrorCode(_daoImpl.getIntValue(dr, "RG03_ERROR_CODE"));
                dto.LessorCvor = _daoImpl.getIntValue(dr, "LESSOR_CVOR");
                dto.PermitIssueDt = _daoImpl.getDateTimeValue(dr, "PERMIT_ISSUE_DT");
                dto.StickerIssueDt = _daoImpl.getDateTimeValue(dr, "STICKER_ISSUE_DT");
                dto.PurchaseMCad = _daoImpl.getDecimalValue(dr, "PURCH_M_CAD");
                // Columns with the LEGACY_ prefix fill properties whose names start with Gratis or
                // GA; setStatement writes those same properties back to the same LEGACY_ columns,
                // so the pairing holds both ways.
                dto.GratisPlateStatus = _daoImpl.getStringValue(dr, "LEGACY_PLATE_STATUS");
                dto.IftaAcctNbr = _daoImpl.getStringValue(dr, "IFTA_ACCT_NBR");
                dto.CabCardNbr = _daoImpl.getStringValue(dr, "CAB_CARD_NBR");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                dto.OverWeightideF = _daoImpl.getStringValue(dr, "OVERWEIGHT_F");
                dto.TransferableRegF = _daoImpl.getStringValue(dr, "TRANSFERABLE_REG_F");
                dto.TitleDocType = _daoImpl.getStringValue(dr, "TITLE_DOC_TYPE");
                dto.BatchNbr = _daoImpl.getStringValue(dr, "BATCH_NBR");
                dto.TransactionTime = _daoImpl.getStringValue(dr, "TRANSACTION_TIME");
                dto.RegStsDt = _daoImpl.getDateTimeValue(dr, "REG_STATUS_DT");
                // LEGACY_TITLE_IND lands in GATitleInd, and setStatement sends GATitleInd back to
                // LEGACY_TITLE_IND.
                dto.GATitleInd = _daoImpl.getStringValue(dr, "LEGACY_TITLE_IND");
                dto.CmpOwnInd = _daoImpl.getStringValue(dr, "COMP_OWN_IND");
                dto.OwnCustNbr = _daoImpl.getIntValue(dr, "OWNER_CUST_NBR");
                dto.RestrictedPlateType = _daoImpl.getStringValue(dr, "RESTRICTED_PLATE_TYPE");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.GratisSrvcTransId = _daoImpl.getIntValue(dr, "LEGACY_SRVC_TRANS_ID");
                dto.GratisOwnerCustId = _daoImpl.getIntValue(dr, "LEGACY_OWNER_CUST_ID");
                dto.GratisRgstrntInd = _daoImpl.getStringValue(dr, "LEGACY_RGSTRNT_IND");
                dto.CviewCheckDt = _daoImpl.getDateTimeValue(dr, "CVIEW_CHECK_DT");
                dto.CviewError = _daoImpl.getStringValue(dr, "CVIEW_ERROR");
                dto.SpecialPMTF = _daoImpl.getStringValue(dr, "SPL_PMT_F");
                // The OWNER_PHONE column maps to the OwnerPhoneNbr property.
                dto.OwnerPhoneNbr = _daoImpl.getStringValue(dr, "OWNER_PHONE");
                dto.PortLocation = _daoImpl.getStringValue(dr, "PORT_LOCATION");
                dto.BadgeNumber = _daoImpl.getStringValue(dr, "BADGE_NBR");
                dto.OwnerRin = _daoImpl.getIntValue(dr, "OWNER_RIN");
                // OWNER_DBA_NAME fills the OperatingAs property, which setStatement writes back
                // under the same column name.
                dto.OperatingAs = _daoImpl.getStringValue(dr, "OWNER_DBA_NAME");
                dto.PMCVI = _daoImpl.getStringValue(dr, "PMCVI");
                // Columns that setStatement writes but that are not named in this method, such as
                // NAIC_NO, STKR_TYPE, LCS_PLATE_STATUS, VICN_NBR, SSC_NBR, MV1, MV2 and the
                // property-tax fields, are not copied, so a DTO built here keeps those properties
                // as a new CorrectionRegistrantDto has them.
                dto.PMCVIDt = _daoImpl.getDateTimeValue(dr, "PMCVI_DT");
             }
            // Returns null only for a null reader; otherwise every column listed above has been
            // read.
            return dto;
        }

        //deleting ALL initial correction values, after final correction is succefully saved. 
        public void deleteInitialValues(int corUid)
        {
            // Removes every registrant row of one correction, whatever its REG_ID, in a single
            // statement.
            logger.debug("Entering CorrectionRegistrantDaoSql.deleteInitialValues()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            // The reader is declared only so the finally block matches the other methods; a delete
            // returns no result set, so it stays null.
            IDataReader rs = null;
            Dictionary<String, Object> logMap = new Dictionary<String, Object>();
            // The correction id is kept so the catch block can print it alongside the error.
            logMap.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_DEL_COR_REG_DETAILS filters on COR_UID alone, so one call may delete any
                // number of rows, including none.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_REG_DETAILS);

                // A single slot, filled with the COR_UID_IN name that SQL_DEL_COR_REG_DETAILS
                // expects.
                IDbDataParameter[] paramValue1 = _daoImpl.CreateIDbDataParameter(stmt, 1);
                _daoImpl.PopulateIDbDataParameter(paramValue1[0], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, paramValue1);
                // The number of deleted rows is discarded; a correction with no registrant rows
                // completes without error.
                stmt.ExecuteNonQuery();
            }

            catch (Exception e)
            {
                // Both database and other errors come here, logged with the corUid value and
                // rethrown wrapped with the original as inner exception.
                logger.fatal("Exception in  CorrectionRegistrantDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(logMap) + "]" + e.Message);
                throw new System.Exception("Exception @ CorrectionRegistrantDaoSql.deleteInitialValues()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionRegistrantDaoSql.deleteInitialValues()");
        }

        /// <summary>
        /// Populate the stmt with the column data of the dto object
        /// </summary>
        /// <param name="methodName">the name of the calling method</param>
        /// <param name="pStmt">the statement object to be populated</param>
        /// <param name="mcsIrCorRegDto">the dto that contains the data to be populated</param>
        private void setStatement(String methodName, IDbCommand pStmt, CorrectionRegistrantDto mcsIrCorRegDto)
        {
            // Binding happens only when methodName is null; both callers, the insert and the
            // update, pass null, and any other value leaves pStmt without parameters.
            if (methodName != null) { }//do nothing 
            else
            {
                // The array holds exactly 92 slots, matching the 92 Populate calls below one for
                // one. Adding a parameter without raising this number makes paramNo run past the
                // array's end and throws; removing one leaves a trailing slot never populated.
                IDbDataParameter[] paramValue = _daoImpl.CreateIDbDataParameter(pStmt, 92);
                int paramNo = 0;
                // COR_UID has no _IN suffix while most names in this first group do; each name
                // must match its placeholder in both SQL_INSERT_MCS_IR_COR_REG and
                // SQL_UPDATE_MCS_IR_COR_REG exactly, since the value is found by name.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "COR_UID", mcsIrCorRegDto.getCorUid());
                // REG_ID_IN serves as the inserted key value and as the UPDATE's WHERE key, so the
                // row an update touches is the one named by the DTO's own getRegId.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "REG_ID_IN", mcsIrCorRegDto.getRegId());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "VEH_ID_IN", mcsIrCorRegDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "FL_EXP_CCYY_IN", mcsIrCorRegDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "FL_EXP_MM_IN", mcsIrCorRegDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PLATE_TYPE_IN", mcsIrCorRegDto.getPlateType());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PLATE_CCYY_IN", mcsIrCorRegDto.getPlateCcYy());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "REG_STATUS_CD_IN", mcsIrCorRegDto.getRegSttsCd());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "CC_PERMANENT_F_IN", mcsIrCorRegDto.getCcPermnentF());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "STKR_CCYY_IN", mcsIrCorRegDto.getStkrCcYy());
                // The placeholder is GROSS_WGT_IN, not GROSS_WGT_LBS; both SQL strings map it onto
                // the GROSS_WGT_LBS column.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "GROSS_WGT_IN", mcsIrCorRegDto.getGrossWgtQ());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LEGAL_WGT_IN", mcsIrCorRegDto.getLegalWgtQ());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "OWNER_NAME_IN", mcsIrCorRegDto.getOwnerName());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TITLE_JUR_IN", mcsIrCorRegDto.getTitleJur());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PURCH_M_USD_IN", mcsIrCorRegDto.PurchaseMUsd);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "FACTORY_M_IN", mcsIrCorRegDto.getFactoryPrice());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TIN_IN", mcsIrCorRegDto.getTin());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TIN_TYPE_IN", mcsIrCorRegDto.getTaxIdType());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "ACCOUNT_NBR_IN", mcsIrCorRegDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "FL_NBR_IN", mcsIrCorRegDto.getFleetNo());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "SUP_NBR_IN", mcsIrCorRegDto.getSupNo());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "UNIT_NBR_IN", mcsIrCorRegDto.getUnitNo());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PLATE_NBR_IN", mcsIrCorRegDto.getPlateNbr());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "STKR_NBR_IN", mcsIrCorRegDto.getStkrNbr());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TMP_AUTH_NBR_IN", mcsIrCorRegDto.getTmpAuthNbr());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "WGT_GROUP_NBR_IN", mcsIrCorRegDto.getWgtGrpNo());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TITLE_NBR_IN", mcsIrCorRegDto.getTitleNo());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "USDOT_NBR_IN", mcsIrCorRegDto.getUsdotNo());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "REG_ISSUE_DT_IN", mcsIrCorRegDto.getRegIssDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "REG_EFF_DT_IN", mcsIrCorRegDto.getRegEffDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TMP_AUTH_ISSUE_DT_IN", mcsIrCorRegDto.getTmpAuthIssDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TMP_AUTH_EFF_DT_IN", mcsIrCorRegDto.getTmpAuthEffDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TMP_AUTH_EXP_DT_IN", mcsIrCorRegDto.getTmpAuthExpDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PURCH_DT_IN", mcsIrCorRegDto.getPurDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "FIRST_OPERATED_DT_IN", mcsIrCorRegDto.getFirstOperatedDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "OUT_OF_STATE_DT_IN", mcsIrCorRegDto.getOutOfStateDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "DEALER_DT_IN", mcsIrCorRegDto.getDealerDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LEASE_DT_IN", mcsIrCorRegDto.getLeaseDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "CAB_CARD_ISSUE_DT_IN", mcsIrCorRegDto.getCabCardIssDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "SHIPMENT_DT_IN", mcsIrCorRegDto.getShipmentDt());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LAST_UPD_TS_IN", mcsIrCorRegDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LAST_UPD_USERID_IN", mcsIrCorRegDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TRL_LST_FEE_CCYY_IN", mcsIrCorRegDto.getTrlLstFeeCcYy());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "INS_COMPANY_NAME_IN", mcsIrCorRegDto.getInsuranceComName());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "INS_POLICY_NBR_IN", mcsIrCorRegDto.getInsurancePolicyNo());
                // The NAIC number is bound here and written by both the INSERT and the UPDATE, but
                // rsToDto does not read it back.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "NAIC_NO_IN", mcsIrCorRegDto.getNaicNbr());
                // A null MCSIP level is sent as an empty string, so the column receives an empty
                // value rather than whatever null would map to.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "MCSIP_LEVEL_IN", mcsIrCorRegDto.getMcsipLevel() == null ? string.Empty : mcsIrCorRegDto.getMcsipLevel());
                // From this point most names drop the _IN suffix, and they still have to match the
                // placeholders spelled the same way in the SQL text.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "RG03_ERROR_CODE", mcsIrCorRegDto.getRG03ErrorCode());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LESSOR_CVOR", mcsIrCorRegDto.LessorCvor);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PERMIT_ISSUE_DT", mcsIrCorRegDto.PermitIssueDt);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "STICKER_ISSUE_DT", mcsIrCorRegDto.StickerIssueDt);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PURCH_M_CAD", mcsIrCorRegDto.PurchaseMCad);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LEGACY_PLATE_STATUS", mcsIrCorRegDto.GratisPlateStatus);
                // The kilogram weight is bound here, away from the pound weight near the top;
                // binding by name makes the position in this array irrelevant to which column it
                // fills.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "GROSS_WGT_KGS", mcsIrCorRegDto.GrossWgtKgs);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "CAB_CARD_NBR", mcsIrCorRegDto.CabCardNbr);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "OFFICE_ID", mcsIrCorRegDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "IFTA_ACCT_NBR", mcsIrCorRegDto.IftaAcctNbr);
                // INS_EXP_DT is bound next to the other late additions, though the INSERT lists
                // that column right after INS_POLICY_NBR; the name alone links the two.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "INS_EXP_DT", mcsIrCorRegDto.InsuranceExpiryDate);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "OVERWEIGHT_F", mcsIrCorRegDto.OverWeightideF);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TRANSFERABLE_REG_F", mcsIrCorRegDto.TransferableRegF);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TITLE_DOC_TYPE", mcsIrCorRegDto.TitleDocType);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "BATCH_NBR", mcsIrCorRegDto.BatchNbr);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "TRANSACTION_TIME", mcsIrCorRegDto.TransactionTime);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LEGACY_TITLE_IND", mcsIrCorRegDto.GATitleInd);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "OWNER_CUST_NBR", mcsIrCorRegDto.OwnCustNbr);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "COMP_OWN_IND", mcsIrCorRegDto.CmpOwnInd);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "REG_STATUS_DT", mcsIrCorRegDto.RegStsDt);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "RESTRICTED_PLATE_TYPE", mcsIrCorRegDto.RestrictedPlateType);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "WORKSTATION_ID", mcsIrCorRegDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LEGACY_SRVC_TRANS_ID", mcsIrCorRegDto.GratisSrvcTransId);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LEGACY_OWNER_CUST_ID", mcsIrCorRegDto.GratisOwnerCustId);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LEGACY_RGSTRNT_IND", mcsIrCorRegDto.GratisRgstrntInd);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "CVIEW_CHECK_DT", mcsIrCorRegDto.CviewCheckDt);
                // CVIEW_ERROR is cut only when it is longer than 1000 characters, and then to its
                // first 1000. A 1500-character message is stored as 1000 characters, a
                // 1000-character one is stored whole at 1000, and a null stays null so the column
                // receives no text.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "CVIEW_ERROR", mcsIrCorRegDto.CviewError == null ? null : mcsIrCorRegDto.CviewError.Length > 1000 ? mcsIrCorRegDto.CviewError.Substring(0, 1000) : mcsIrCorRegDto.CviewError);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "SPL_PMT_F", mcsIrCorRegDto.SpecialPMTF);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "OWNER_PHONE", mcsIrCorRegDto.OwnerPhoneNbr);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PORT_LOCATION", mcsIrCorRegDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "BADGE_NBR", mcsIrCorRegDto.BadgeNumber);
                // STKR_TYPE_IN and the two property-tax values that follow are placeholders only
                // in the INSERT; the UPDATE text does not name them, so an update leaves those
                // columns as they were inserted.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "STKR_TYPE_IN", mcsIrCorRegDto.getStkrType());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PROPERTY_TAX_OWNER_IN", mcsIrCorRegDto.getPropertyTaxOwn());
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PROPERTY_TAX_TIN_IN", mcsIrCorRegDto.getPropertyTaxTIN());
                // OWNER_RIN and the values from here to OWNER_DBA_NAME are likewise written only
                // by the INSERT; the UPDATE's SET list ends with BADGE_NBR, PMCVI and PMCVI_DT.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "OWNER_RIN", mcsIrCorRegDto.OwnerRin);
                // As with the MCSIP level, a null plate status is replaced by an empty string
                // before binding.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "LCS_PLATE_STATUS", mcsIrCorRegDto.LcsPlateStatus == null ? string.Empty : mcsIrCorRegDto.LcsPlateStatus);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "VICN_NBR", mcsIrCorRegDto.VICNNbr);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "SSC_NBR", mcsIrCorRegDto.SSCNbr);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "MV1", mcsIrCorRegDto.MV1);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "MV2", mcsIrCorRegDto.MV2);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "SSC_DT", mcsIrCorRegDto.SSCDt);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "MV_ISSUE_DT", mcsIrCorRegDto.MVIssueDt);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "OWNER_DBA_NAME", mcsIrCorRegDto.OperatingAs);
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PMCVI", mcsIrCorRegDto.PMCVI);
                // This is the 92nd call, which fills the last slot of the array created above.
                _daoImpl.PopulateIDbDataParameter(paramValue[paramNo++], "PMCVI_DT", mcsIrCorRegDto.PMCVIDt);

                // All 92 parameters are attached in one step, and only after every slot has been
                // filled.
                _daoImpl.AddRange(pStmt, paramValue);
            }
        }

        /// <summary>
        /// This Method Will Fetch MCS IR COR Reg for given matching 
        /// old VIN and  recp that not completed 
        /// from mcs_ir_cor_rec
        /// </summary>
        public CorrectionRegistrantDto[] fetchCorRegDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear,
            short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId)
        {
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // The list starts empty, so a query that matches no rows returns an empty array, not
            // null.
            List<CorrectionRegistrantDto> dtoArrayList = new List<CorrectionRegistrantDto>();

            // All eight search values are kept so a failure log shows the exact filter that was
            // applied.
            Dictionary<String, Object> logMap = new Dictionary<String, Object>();
            logMap.Add("accountNo", accountNo);
            logMap.Add("fltNo", fltNo);
            logMap.Add("fltExpMonth", fltExpMonth);
            logMap.Add("fltExpYear", fltExpYear);
            logMap.Add("supNoFrom", supNoFrom);
            logMap.Add("supNoTo", supNoTo);
            logMap.Add("corUid", corUid);
            logMap.Add("vehId", vehId);

            // Log entries for this method carry the CorrectionVehicleSupplementDaoSql prefix, so
            // they are found under that name, not this class's.
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchCorRegDtoForVinCorrection()");
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                // FETCH_COR_REG_DTO_FOR_VIN_CORRECTION matches every row of one fleet account,
                // fleet number and expiry month and year, correction id and vehicle id whose
                // supplement number lies in a range.
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_COR_REG_DTO_FOR_VIN_CORRECTION);

                // Eight slots, filled at fixed indexes 0 to 7 below; the count and the indexes
                // have to change together.
                IDbDataParameter[] paramValue1 = _daoImpl.CreateIDbDataParameter(stmt, 8);
                _daoImpl.PopulateIDbDataParameter(paramValue1[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramValue1[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(paramValue1[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paramValue1[3], "FL_EXP_MM", fltExpMonth);
                // The range is half-open: SUP_NBR >= supNoFrom and SUP_NBR < supNoTo. With from 2
                // and to 5, supplements 2, 3 and 4 match and 5 does not; with from equal to to,
                // nothing matches.
                _daoImpl.PopulateIDbDataParameter(paramValue1[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(paramValue1[5], "SUP_NBR_TO", supNoTo);
                // corUid and vehId narrow the result to one correction's rows for one vehicle, so
                // rows of other corrections with the same fleet data are excluded.
                _daoImpl.PopulateIDbDataParameter(paramValue1[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(paramValue1[7], "VEH_ID", vehId);
                _daoImpl.AddRange(stmt, paramValue1);
                rs = stmt.ExecuteReader();
                
                // Each row the reader yields is mapped through rsToDto in the reader's order; no
                // ORDER BY is given, so that order is the database's choice.
                while (rs.Read())
                {
                    dtoArrayList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // The exception itself is passed to the logger along with the filter values, then
                // rethrown wrapped with the original as inner exception.
                logger.fatal("Exception in CorrectionVehicleSupplementDaoSql.fetchCorRegDtoForVinCorrection()-Data[" +
                    SerializationUtil.GiveStringOfParas(logMap) + "]" + e.Message, e);
                throw new System.Exception("Exception in CorrectionVehicleSupplementDaoSql.fetchCorRegDtoForVinCorrection()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.fetchCorRegDtoForVinCorrection()");
            // The list is copied into a new array, so later changes to the returned array do not
            // touch the list built here.
            return dtoArrayList.ToArray();
        }

        /// <summary>
        /// Used by get; placeholders carry the _IN suffix, unlike SQL_GET_MCS_IR_COR_REG, which
        /// selects the same row with plain names.
        /// </summary>
        private static String SQL_GET_COR_REG = " SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_REG \r\n " +
           "            WHERE  COR_UID = @COR_UID_IN \r\n " +
           "                            And REG_ID = @REG_ID_IN ";

        private static String SQL_INSERT_MCS_IR_COR_REG = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_REG\r\n" +
               "                                                                        (COR_UID,\r\n" +
               "                                                                        REG_ID,\r\n" +
               "                               VEH_ID,\r\n" +
               "                               FL_EXP_CCYY,\r\n" +
               "                               FL_EXP_MM,\r\n" +
               "                               PLATE_TYPE,\r\n" +
               "                               PLATE_CCYY,\r\n" +
               "                               REG_STATUS_CD,\r\n" +
               "                               CC_PERMANENT_F,\r\n" +
               "                               STKR_CCYY,\r\n" +
               "                               GROSS_WGT_LBS,\r\n" +
               "                               LEGAL_WGT,\r\n" +
               "                               OWNER_NAME,\r\n" +
               "                               TITLE_JUR,\r\n" +
               "                               PURCH_M_USD,\r\n" +
               "                               FACTORY_M,\r\n" +
               "                               TIN,\r\n" +
               "                               TIN_TYPE,\r\n" +
               "                               ACCOUNT_NBR,\r\n" +
               "                               FL_NBR,\r\n" +
               "                               SUP_NBR,\r\n" +
               "                               UNIT_NBR,\r\n" +
               "                               PLATE_NBR,\r\n" +
               "                               STKR_NBR,\r\n" +
               "                               TMP_AUTH_NBR,\r\n" +
               "                               WGT_GROUP_NBR,\r\n" +
               "                               TITLE_NBR,\r\n" +
               "                               USDOT_NBR,\r\n" +
               "                               REG_ISSUE_DT,\r\n" +
               "                               REG_EFF_DT,\r\n" +
               "                               TMP_AUTH_ISSUE_DT,\r\n" +
               "                               TMP_AUTH_EFF_DT,\r\n" +
               "                               TMP_AUTH_EXP_DT,\r\n" +
               "                               PURCH_DT,\r\n" +
               "                               FIRST_OPERATED_DT,\r\n" +
               "                               OUT_OF_STATE_DT,\r\n" +
               "                               DEALER_DT,\r\n" +
               "                               LEASE_DT,\r\n" +
               "                               CAB_CARD_ISSUE_DT,\r\n" +
               "                               SHIPMENT_DT,\r\n" +
               "                               LAST_UPD_TS,\r\n" +
               "                               LAST_UPD_USERID,\r\n" +
               "                               TRL_LST_FEE_CCYY,\r\n" +
               "                               INS_COMPANY_NAME,\r\n" +
               "                               INS_POLICY_NBR,\r\n" +
               "                               INS_EXP_DT,                               \r\n" +
               "                               NAIC_NO,\r\n" +
               "                               MCSIP_LEVEL,\r\n" +
               "                               RG03_ERROR_CODE,\r\n" +
               "                               LESSOR_CVOR,\r\n" +
               "                               PERMIT_ISSUE_DT,\r\n" +
               "                               STICKER_ISSUE_DT,\r\n" +
               "                               PURCH_M_CAD,\r\n" +
               "                               LEGACY_PLATE_STATUS,\r\n" +
               "                               GROSS_WGT_KGS,\r\n" +
               "                               CAB_CARD_NBR,\r\n" +
               "                               OFFICE_ID,                                                                                          \r\n" +
               "                               IFTA_ACCT_NBR,                               \r\n" +
               "                               OVERWEIGHT_F,\r\n" +
               "                               TRANSFERABLE_REG_F,\r\n" +
               "                               TITLE_DOC_TYPE,                               \r\n" +
               "                               BATCH_NBR,\r\n" +
               "                               TRANSACTION_TIME,\r\n" +
               "                               LEGACY_TITLE_IND,\r\n" +
               "                               OWNER_CUST_NBR,\r\n" +
               "                               COMP_OWN_IND,\r\n" +
               "								REG_STATUS_DT,\r\n" +
               "                               RESTRICTED_PLATE_TYPE,\r\n" +
               "                               WORKSTATION_ID,\r\n" +
               "                               LEGACY_SRVC_TRANS_ID,\r\n" +
               "                               LEGACY_OWNER_CUST_ID,\r\n" +
               "                               LEGACY_RGSTRNT_IND,\r\n" +
               "                               CVIEW_CHECK_DT,\r\n" +
               "                               CVIEW_ERROR,\r\n" +
               "                               SPL_PMT_F,\r\n" +
               "                               OWNER_PHONE,\r\n" +
               "                               PORT_LOCATION,\r\n" +
               "                               BADGE_NBR,STKR_TYPE,PROPERTY_TAX_OWNER,PROPERTY_TAX_TIN,OWNER_RIN,LCS_PLATE_STATUS,VICN_NBR,SSC_NBR,MV1,MV2,SSC_DT,MV_ISSUE_DT,OWNER_DBA_NAME,\r\n" +
               "                               PMCVI,PMCVI_DT)\r\n" +
               "   VALUES     ( @COR_UID,\r\n" +
                           "				@REG_ID_IN,\r\n" +
                           "				@VEH_ID_IN,\r\n" +
                           "				@FL_EXP_CCYY_IN,\r\n" +
                           "				@FL_EXP_MM_IN,\r\n" +
                           "				@PLATE_TYPE_IN,\r\n" +
                           "				@PLATE_CCYY_IN,\r\n" +
                           "				@REG_STATUS_CD_IN,\r\n" +
                           "				@CC_PERMANENT_F_IN,\r\n" +
                           "				@STKR_CCYY_IN,\r\n" +
                           "				@GROSS_WGT_IN,\r\n" +
                           "				@LEGAL_WGT_IN,\r\n" +
                           "				@OWNER_NAME_IN,\r\n" +
                           "				@TITLE_JUR_IN,\r\n" +
                           "				@PURCH_M_USD_IN,\r\n" +
                           "				@FACTORY_M_IN,\r\n" +
                           "				@TIN_IN,\r\n" +
                           "				@TIN_TYPE_IN,\r\n" +
                           "				@ACCOUNT_NBR_IN,\r\n" +
                           "				@FL_NBR_IN,\r\n" +
                           "				@SUP_NBR_IN,\r\n" +
                           "				@UNIT_NBR_IN,\r\n" +
                           "				@PLATE_NBR_IN,\r\n" +
                           "				@STKR_NBR_IN,\r\n" +
                           "				@TMP_AUTH_NBR_IN,\r\n" +
                           "				@WGT_GROUP_NBR_IN,\r\n" +
                           "				@TITLE_NBR_IN,\r\n" +
                           "				@USDOT_NBR_IN,\r\n" +
                           "				@REG_ISSUE_DT_IN,\r\n" +
                           "				@REG_EFF_DT_IN,\r\n" +
                           "				@TMP_AUTH_ISSUE_DT_IN,\r\n" +
                           "				@TMP_AUTH_EFF_DT_IN,\r\n" +
                           "				@TMP_AUTH_EXP_DT_IN,\r\n" +
                           "				@PURCH_DT_IN,\r\n" +
                           "				@FIRST_OPERATED_DT_IN,\r\n" +
                           "				@OUT_OF_STATE_DT_IN,\r\n" +
                           "				@DEALER_DT_IN,\r\n" +
                           "				@LEASE_DT_IN,\r\n" +
                           "				@CAB_CARD_ISSUE_DT_IN,\r\n" +
                           "				@SHIPMENT_DT_IN,\r\n" +
                           "				@LAST_UPD_TS_IN,\r\n" +
                           "				@LAST_UPD_USERID_IN,\r\n" +
                           "				@TRL_LST_FEE_CCYY_IN,\r\n" +
                           "				@INS_COMPANY_NAME_IN,\r\n" +
                           "				@INS_POLICY_NBR_IN,\r\n" +
                           "				@INS_EXP_DT,\r\n" +
                           "				@NAIC_NO_IN,\r\n" +
                           "				@MCSIP_LEVEL_IN,\r\n" +
                           "				@RG03_ERROR_CODE,\r\n" +
                           "				@LESSOR_CVOR,\r\n" +
                           "				@PERMIT_ISSUE_DT,\r\n" +
                           "				@STICKER_ISSUE_DT,\r\n" +
                           "				@PURCH_M_CAD,\r\n" +
                           "				@LEGACY_PLATE_STATUS,\r\n" +
                           "				@GROSS_WGT_KGS,\r\n" +
                           "				@CAB_CARD_NBR,\r\n" +
                           "				@OFFICE_ID,\r\n" +
                           "				@IFTA_ACCT_NBR,\r\n" +
                           "				@OVERWEIGHT_F,\r\n" +
                           "				@TRANSFERABLE_REG_F,\r\n" +
                           "				@TITLE_DOC_TYPE,\r\n" +
                           "				@BATCH_NBR,\r\n" +
                           "				@TRANSACTION_TIME,\r\n" +
                           "				@LEGACY_TITLE_IND,\r\n" +
                           "				@OWNER_CUST_NBR,\r\n" +
                           "				@COMP_OWN_IND,\r\n" +
                           "				@REG_STATUS_DT,\r\n" +
                           "				@RESTRICTED_PLATE_TYPE,\r\n" +
                           "				@WORKSTATION_ID,\r\n" +
                           "				@LEGACY_SRVC_TRANS_ID,\r\n" +
                           "				@LEGACY_OWNER_CUST_ID,\r\n" +
                           "				@LEGACY_RGSTRNT_IND,\r\n" +
                           "				@CVIEW_CHECK_DT,\r\n" +
                           "				@CVIEW_ERROR,\r\n" +
                           "                @SPL_PMT_F,\r\n" +
                           "                @OWNER_PHONE,\r\n" +
                           "                @PORT_LOCATION,\r\n" +
                           "                @BADGE_NBR,@STKR_TYPE_IN,@PROPERTY_TAX_OWNER_IN,@PROPERTY_TAX_TIN_IN,@OWNER_RIN,@LCS_PLATE_STATUS,@VICN_NBR,@SSC_NBR,@MV1,@MV2,@SSC_DT,@MV_ISSUE_DT,@OWNER_DBA_NAME,\r\n" +
                           "                @PMCVI, @PMCVI_DT)";

        /// <summary>
        /// Used by getMcsIrCorRegDto; selects every column so rsToDto can read any of them by name.
        /// </summary>
        private static String SQL_GET_MCS_IR_COR_REG = "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_REG\r\n" +
            "            where COR_UID = @COR_UID\r\n" +
            "              and REG_ID = @REG_ID";

        /// <summary>
        /// COR_UID and REG_ID appear only in the WHERE clause, so an update can never move a row to
        /// other keys. The SET list stops at BADGE_NBR, PMCVI and PMCVI_DT, leaving columns such as
        /// STKR_TYPE, OWNER_RIN, VICN_NBR and OWNER_DBA_NAME as they were inserted; the order of
        /// the SET entries does not matter, only their names.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_COR_REG = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_REG\r\n" +
               "                SET    VEH_ID = @VEH_ID_IN,\r\n" +
               "                        FL_EXP_CCYY = @FL_EXP_CCYY_IN,\r\n" +
               "                        FL_EXP_MM = @FL_EXP_MM_IN,\r\n" +
               "                        PLATE_TYPE = @PLATE_TYPE_IN,\r\n" +
               "                        PLATE_CCYY = @PLATE_CCYY_IN,\r\n" +
               "                        REG_STATUS_CD = @REG_STATUS_CD_IN,\r\n" +
               "                        CC_PERMANENT_F = @CC_PERMANENT_F_IN,\r\n" +
               "                        STKR_CCYY = @STKR_CCYY_IN,\r\n" +
               "                        GROSS_WGT_LBS = @GROSS_WGT_IN,\r\n" +
               "                        GROSS_WGT_KGS = @GROSS_WGT_KGS,\r\n" +
               "                        LEGAL_WGT = @LEGAL_WGT_IN,\r\n" +
               "                        OWNER_NAME = @OWNER_NAME_IN,\r\n" +
               "                        TITLE_JUR = @TITLE_JUR_IN,\r\n" +
               "                        PURCH_M_USD = @PURCH_M_USD_IN,\r\n" +
               "                        FACTORY_M = @FACTORY_M_IN,\r\n" +
               "                        TIN = @TIN_IN,\r\n" +
               "                        TIN_TYPE = @TIN_TYPE_IN,\r\n" +
               "                        ACCOUNT_NBR = @ACCOUNT_NBR_IN,\r\n" +
               "                        FL_NBR = @FL_NBR_IN,\r\n" +
               "                        SUP_NBR = @SUP_NBR_IN,\r\n" +
               "                        UNIT_NBR = @UNIT_NBR_IN,\r\n" +
               "                        PLATE_NBR = @PLATE_NBR_IN,\r\n" +
               "                        STKR_NBR = @STKR_NBR_IN,\r\n" +
               "                        TMP_AUTH_NBR = @TMP_AUTH_NBR_IN,\r\n" +
               "                        WGT_GROUP_NBR = @WGT_GROUP_NBR_IN,\r\n" +
               "                        TITLE_NBR = @TITLE_NBR_IN,\r\n" +
               "                        USDOT_NBR = @USDOT_NBR_IN,\r\n" +
               "                        REG_ISSUE_DT = @REG_ISSUE_DT_IN,\r\n" +
               "                        REG_EFF_DT = @REG_EFF_DT_IN,\r\n" +
               "                        TMP_AUTH_ISSUE_DT = @TMP_AUTH_ISSUE_DT_IN,\r\n" +
               "                        TMP_AUTH_EFF_DT = @TMP_AUTH_EFF_DT_IN,\r\n" +
               "                        TMP_AUTH_EXP_DT = @TMP_AUTH_EXP_DT_IN,\r\n" +
               "                        PURCH_DT = @PURCH_DT_IN,\r\n" +
               "                        FIRST_OPERATED_DT = @FIRST_OPERATED_DT_IN,\r\n" +
               "                        OUT_OF_STATE_DT = @OUT_OF_STATE_DT_IN,\r\n" +
               "                        DEALER_DT = @DEALER_DT_IN,\r\n" +
               "                        LEASE_DT = @LEASE_DT_IN,\r\n" +
               "                        CAB_CARD_ISSUE_DT = @CAB_CARD_ISSUE_DT_IN,\r\n" +
               "                        SHIPMENT_DT = @SHIPMENT_DT_IN,\r\n" +
               "                        LAST_UPD_TS = @LAST_UPD_TS_IN,\r\n" +
               "                        LAST_UPD_USERID = @LAST_UPD_USERID_IN,\r\n" +
               "                        TRL_LST_FEE_CCYY = @TRL_LST_FEE_CCYY_IN,\r\n" +
               "                        INS_COMPANY_NAME = @INS_COMPANY_NAME_IN,\r\n" +
               "                        INS_POLICY_NBR = @INS_POLICY_NBR_IN,                                                \r\n" +
               "                        NAIC_NO = @NAIC_NO_IN,\r\n" +
               "                        MCSIP_LEVEL = @MCSIP_LEVEL_IN,\r\n" +
               "                        RG03_ERROR_CODE = @RG03_ERROR_CODE,\r\n" +
               "                        LESSOR_CVOR = @LESSOR_CVOR,\r\n" +
               "                        PERMIT_ISSUE_DT = @PERMIT_ISSUE_DT,\r\n" +
               "                        STICKER_ISSUE_DT = @STICKER_ISSUE_DT,\r\n" +
               "                        PURCH_M_CAD = @PURCH_M_CAD,\r\n" +
               "                        LEGACY_PLATE_STATUS = @LEGACY_PLATE_STATUS,                                                                        \r\n" +
               "                        IFTA_ACCT_NBR = @IFTA_ACCT_NBR,                        \r\n" +
               "                        CAB_CARD_NBR = @CAB_CARD_NBR,\r\n" +
               "                        OVERWEIGHT_F = @OVERWEIGHT_F,\r\n" +
               "                        TRANSFERABLE_REG_F = @TRANSFERABLE_REG_F,\r\n" +
               "                        TITLE_DOC_TYPE = @TITLE_DOC_TYPE,                                                \r\n" +
               "                        BATCH_NBR = @BATCH_NBR,\r\n" +
               "                        TRANSACTION_TIME = @TRANSACTION_TIME,\r\n" +
               "                        LEGACY_TITLE_IND= @LEGACY_TITLE_IND,\r\n" +
               "                        OWNER_CUST_NBR= @OWNER_CUST_NBR,\r\n" +
               "                        COMP_OWN_IND= @COMP_OWN_IND,\r\n" +
               "						REG_STATUS_DT = @REG_STATUS_DT,\r\n" +
               "                        RESTRICTED_PLATE_TYPE = @RESTRICTED_PLATE_TYPE,\r\n" +
               "                        WORKSTATION_ID = @WORKSTATION_ID,\r\n" +
               "                        OFFICE_ID= @OFFICE_ID,\r\n" +
               "                        INS_EXP_DT= @INS_EXP_DT,\r\n" +
               "                        LEGACY_SRVC_TRANS_ID= @LEGACY_SRVC_TRANS_ID,\r\n" +
               "                        LEGACY_OWNER_CUST_ID= @LEGACY_OWNER_CUST_ID,\r\n" +
               "                        LEGACY_RGSTRNT_IND= @LEGACY_RGSTRNT_IND,\r\n" +
               "                        CVIEW_CHECK_DT = @CVIEW_CHECK_DT,\r\n" +
               "                        CVIEW_ERROR = @CVIEW_ERROR,\r\n" +
               "                        SPL_PMT_F = @SPL_PMT_F,\r\n" +
               "                        OWNER_PHONE = @OWNER_PHONE,\r\n" +
               "                        PORT_LOCATION = @PORT_LOCATION,\r\n" +
               "                        BADGE_NBR = @BADGE_NBR,\r\n" +
               "                        PMCVI = @PMCVI,\r\n" +
               "                        PMCVI_DT = @PMCVI_DT\r\n" +
               "                 WHERE  COR_UID = @COR_UID\r\n" +
               "                    AND REG_ID = @REG_ID_IN ";

        /// <summary>
        /// Used by deleteMcsIrCorRegDto; both keys must match, so at most the rows of one
        /// correction and registration pair are removed.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_COR_REG = "Delete from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_REG\r\n" +
           "            where COR_UID = @COR_UID\r\n" +
           "              and REG_ID = @REG_ID";

        /// <summary>
        /// Used by deleteInitialValues; with only COR_UID in the filter, every registration row of
        /// that correction is removed at once.
        /// </summary>
        private static String SQL_DEL_COR_REG_DETAILS = " DELETE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_REG WHERE COR_UID = @COR_UID_IN ";

    }
}
