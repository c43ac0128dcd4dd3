/*
 * Stores correction fleet records in the MCS_IR_COR_FL table under the SCHEMA_TRANS schema and
 * reads them back as CorrectionFleetDto objects. insert binds 74 DTO values to SQL_IN_COR_Fl.
 * update hands its command to setStatement, which binds the same values plus ACTUAL_MLG_VERIFIED_F
 * for UPDATE_IN_COR_Fl. getCorrFlDetails runs SQL_GET_COR_FL and maps the first matching row
 * through rsToDto, and deleteInitialValues removes every row carrying a given COR_UID. Each public
 * method takes a connection from the injected IDao and closes it in a finally block; on failure it
 * logs its input at fatal level and rethrows a wrapping Exception.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
	/// <summary>
	/// Implements CorrectionFleetDao on top of BasicDao. All database work goes through the IDao
	/// held in _daoImpl, and the four SQL texts are static strings at the bottom of the class, each
	/// built once by concatenating SCHEMA_TRANS with the table name.
	/// </summary>
	public class CorrectionFleetDaoSql : BasicDao, CorrectionFleetDao
    {
        /// <summary>
        /// Every method relies on the IDao given here to get connections, build commands and
        /// parameters, and read columns. If null is passed, each call fails inside its try block,
        /// and that failure is logged and rethrown wrapped like any other error.
        /// </summary>
        public CorrectionFleetDaoSql(IDao daoImpl)
        {
            // _daoImpl, logger and _isInitialized are not declared in this class, so they come
            // from BasicDao. The instance keeps this IDao for its whole life and nothing in the
            // class reassigns it.
            _daoImpl = daoImpl;
            // The logger is tagged with this type, so the debug and fatal messages below are
            // attributed to CorrectionFleetDaoSql.
            logger = new AppLogger(typeof(CorrectionFleetDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        ///  This method does insertCorrectionFleet data
        /// </summary>
        /// <param name="correctionFleetDto"></param>

        public void insert(CorrectionFleetDto correctionFleetDto)
        {
            logger.debug("Entering CorrectionFleetDaoSql.insert()");
            // The connection, command and reader are declared outside the try so the finally block
            // can release whatever was created before a failure. Null means that step was never
            // reached.
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            try
            {
                // The connection comes from the IDao and is closed in the finally block before the
                // method returns, whether the insert succeeds or not.
                conn = _daoImpl.getDatabaseConnection();
                // SQL_IN_COR_Fl names 74 columns and 74 @ placeholders. Every parameter built
                // below must carry one of those placeholder names, and none may be left unbound.
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_IN_COR_Fl);

                // The count passed here must equal the number of Populate calls below: ipara runs
                // from 0 to 73 and ends at 74. To add a column, raise this count, add a Populate
                // call, and add the column and its placeholder to SQL_IN_COR_Fl. If the array
                // holds fewer entries than there are calls, the extra index throws
                // IndexOutOfRangeException.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(pStmt, 74);

                // ipara is post-incremented in every call, so the array order follows the call
                // order. That order already differs from the column order in SQL_IN_COR_Fl:
                // LAST_UPD_TS_IN is bound before SRVC_PRVDR_ID_IN but listed after it. Matching
                // therefore rests on the parameter names, not their positions.
                int ipara = 0;
                // COR_UID is the only insert parameter without the _IN suffix. It matches the
                // @COR_UID placeholder in SQL_IN_COR_Fl, whereas the select and delete statements
                // use COR_UID_IN.
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "COR_UID", correctionFleetDto.getCorUid());

                // ACCOUNT_NBR_IN, FL_NBR_IN, FL_EXP_CCYY_IN, FL_EXP_MM_IN and COR_UID form the key
                // that getCorrFlDetails and update later filter on. Most values below pass through
                // unchanged. The DBA name is trimmed, and becomes a single space when null or
                // blank: "  Acme " becomes "Acme", and "   " becomes " ". A null bond holder flag
                // also becomes a single space, and the other null-checked strings become
                // string.Empty.
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "ACCOUNT_NBR_IN", correctionFleetDto.getAccountNbr());
                //2
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_NBR_IN", correctionFleetDto.getFleetNbr());
                //3
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_EXP_CCYY_IN", correctionFleetDto.getFltExpYear());
                //4
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_EXP_MM_IN", correctionFleetDto.getFltExpMonth());
                //5
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_EXP_DAY_IN", correctionFleetDto.getFltExpDay());
                //6
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_DBA_NAME_IN", correctionFleetDto.getDba() == null || (correctionFleetDto.getDba().Trim()) == "" ? " " : correctionFleetDto.getDba().Trim());
                //7
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_PHONE_IN", correctionFleetDto.getPhNbr());
                //8
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "BONDHOLDER_F_IN", correctionFleetDto.getBondHolder() == null ? (object)" " : correctionFleetDto.getBondHolder());
                //9
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "NEXT_YR_BOND_F_IN", correctionFleetDto.getNextYearBondF());
                //10
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "WY_INTRA_ST_F_IN", correctionFleetDto.getWyIntraStF());
                //11
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "IFTA_MLG_F_IN", correctionFleetDto.getIftaMileage());
                //12
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "ALLOCATED_FL_F_IN", correctionFleetDto.getAllocatedFltF());
                //13
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_CONTACT_NAME_IN", correctionFleetDto.getContactPerson());
                //14
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_PHONE_EXT_IN", correctionFleetDto.getExtension());
                //15
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_FAX_IN", correctionFleetDto.getFaxNbr());
                //16
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_DBA_SHORT_NAME_IN", correctionFleetDto.getDbaAcronym());
                //17
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "TIN_IN", correctionFleetDto.getTinNbr());
                //18
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "TIN_TYPE_IN", correctionFleetDto.getTinType());
                //19
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "REGISTRANT_NAME_IN", correctionFleetDto.getRegistrationName() == null ? (object)string.Empty : correctionFleetDto.getRegistrationName());
                //20
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "REG_SHORT_NAME_IN", correctionFleetDto.getRegAcronym());
                //21
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "E_FILLER_F_IN", correctionFleetDto.getEFillerF());
                // EMAIL_ADDR has no _IN suffix and matches the @EMAIL_ADDR placeholder used by
                // both the insert and the update text. From COURIER_ACCT_NBR onward, values are
                // read through DTO properties instead of get methods, with the same binding rules.
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "EMAIL_ADDR", correctionFleetDto.getEmailId());
                //22
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "MCS_COMMENT_IN", correctionFleetDto.getComment());
                //23
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "USDOT_NBR_IN", correctionFleetDto.getUsdotNbr());
                //24
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_CARRIER_TYPE_IND_IN", correctionFleetDto.getFltType());
                //25
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "COMMODITY_CLASS_IND_IN", correctionFleetDto.getCommodityClass());
                //26
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_STATUS_IND_IN", correctionFleetDto.getFltStatus());
                //27
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "ABR_IND_IN", correctionFleetDto.getAbrInd());
                //28
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_EFF_DT_IN", correctionFleetDto.getFltEffDate());
                //29
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_STATUS_EFF_DT_IN", correctionFleetDto.getFltStEffDate());
                //30
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "RENEWAL_RCVD_DT_IN", correctionFleetDto.getRenewalRecvDate());
                //31
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "NO_QUARTERLY_PAYMENT_DT_IN", correctionFleetDto.getNoQuartPaymentDt());
                //32
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LAST_UPD_TS_IN", correctionFleetDto.getLastUpTs());
                //33
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LAST_UPD_USERID_IN", correctionFleetDto.getUserId());
                //34
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "SRVC_PRVDR_ID_IN", correctionFleetDto.getSrvcProviderId());
                //35
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "TRAILER_F_IN", correctionFleetDto.getTrailerFlag());
                //36
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "PWR_OF_ATTORNEY_F_IN", correctionFleetDto.getPowerOfAttorney());
                //37
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_COMPANY_NAME_IN", correctionFleetDto.getInsuranceComName());
                //38
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_POLICY_NBR_IN", correctionFleetDto.getInsurancePolicyNo() == null ? (object)string.Empty : correctionFleetDto.getInsurancePolicyNo());
                //39
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "OLD_ACCOUNT_NBR_IN", correctionFleetDto.getOldAccountNbr());
                //40
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "OLD_FL_NBR_IN", correctionFleetDto.getOldFltNbr());
                //41
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FIRST_OPERATION_DT_IN", correctionFleetDto.getFirstOperationDate());
                //42
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "AUDIT_FLAG_IN", correctionFleetDto.getAuditFlag());
                //43
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LAST_AUDIT_DT_IN", correctionFleetDto.getLastAuditDate());
                //44
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "NAIC_NO_IN", correctionFleetDto.getNaicNbr());
                //45
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "COURIER_ACCT_NBR", correctionFleetDto.CourierAcctNbr);
                //46
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "COURIER_N", correctionFleetDto.CourierN);
                //47
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "SRVC_LOCATION", correctionFleetDto.SrvcLocation);
                //48
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_EXP_DT", correctionFleetDto.InsExpDt);
                //49
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "IFTA_ACCT_NBR", correctionFleetDto.IftaAcctNbr);
                //50
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "IFTA_NO_ACCT_F", correctionFleetDto.IftaNoAcctF);
                //51
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_CVOR", correctionFleetDto.FlCvor);
                //52
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "OFFICE_ID", correctionFleetDto.OfficeId);
                //53
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_CELL_NBR", correctionFleetDto.FlCellNbr);
                //54
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LEGACY_DBA_CUST_ID", correctionFleetDto.FlGratisDbaCustId);
                //55
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "CRED_LANG_PREF", correctionFleetDto.CredLangPref);
                //56
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "UCR_PAID_IND", correctionFleetDto.UCRInd == null ? (object)string.Empty : correctionFleetDto.UCRInd);
                //57
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "CUSTOM_HARVEST_F", correctionFleetDto.CustomHarvestF == null ? (object)string.Empty : correctionFleetDto.CustomHarvestF);
                //58
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "SALES_TAX_EXEMPT_F", correctionFleetDto.SalesTaxExemptF == null ? (object)string.Empty : correctionFleetDto.SalesTaxExemptF);
                //59
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_VEH_COUNT", correctionFleetDto.VehicleCount);
                //60
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "AUDIT_POTENTIAL_F", correctionFleetDto.AuditPotentialF == null ? (object)string.Empty : correctionFleetDto.AuditPotentialF);
                //61
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "CMV_FL_TYPE", correctionFleetDto.CMVFleetType == null ? (object)string.Empty : correctionFleetDto.CMVFleetType);
                //62
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FIRST_NAME", correctionFleetDto.FirstName == null ? (object)string.Empty : correctionFleetDto.FirstName);
                //63
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "MIDDLE_NAME", correctionFleetDto.MiddleName == null ? (object)string.Empty : correctionFleetDto.MiddleName);
                //64
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LAST_NAME", correctionFleetDto.LastName == null ? (object)string.Empty : correctionFleetDto.LastName);
                //65
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "NAME_SUFFIX", correctionFleetDto.NameSuffix == null ? (object)string.Empty : correctionFleetDto.NameSuffix);
                //66
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_EFF_DT", correctionFleetDto.InsuranceEffDt);
                //67
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "CASH_ONLY_F", correctionFleetDto.CashOnlyF == null ? (object)string.Empty : correctionFleetDto.CashOnlyF);
                //68
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "WORKSTATION_ID", correctionFleetDto.WorkstationId == null ? (object)string.Empty : correctionFleetDto.WorkstationId);
                //69
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "POA_EFF_DT", correctionFleetDto.PoaEffDt);
                //70
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "POA_EXP_DT", correctionFleetDto.PoaExpDt);
                //71
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_COMPANY_CD", correctionFleetDto.InsuaranceComCode);
                //72
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_RIN", correctionFleetDto.getFlRin());
                //73
                _daoImpl.AddRange(pStmt, sqlParams);
                // AddRange on the line above attaches the filled parameters; without it the
                // placeholders would have no values. ExecuteNonQuery returns the affected row
                // count, which is ignored here, so a failed insert, such as one that breaks a
                // table constraint, shows up only as the exception caught below.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                // The log line includes text that SerializationUtil.InvokeMethods builds from the
                // DTO, so the values that failed to insert can be read from the log. This call
                // runs before the wrapping exception is thrown.
                logger.fatal("Exception in  CorrectionFleetDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(correctionFleetDto) + "] Exception @ " + se);
                // Callers receive a plain Exception whose message names this method and whose
                // InnerException holds the original error. A caller that needs the provider's
                // exception type must unwrap InnerException.
                throw new Exception("Exception @ CorrectionFleetDaoSql.insert() @ " + se.Message, se);
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection. Each is null-checked because the try may have stopped before
                // creating it; for example, if getDatabaseConnection throws, pStmt is still null.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (pStmt != null)
                        pStmt.Dispose();
                    if (conn != null)
                        conn.Close();

                }
                catch (Exception se1)
                {
                    // An error raised while releasing is rethrown. If that happens while the
                    // wrapped exception from the catch block is already propagating, the release
                    // error replaces it and reaches the caller instead.
                    throw se1;
                }
            }
            // Reached only when both the insert and the cleanup complete without an exception.
            logger.debug("Exiting CorrectionWeightDaoDb2sp.insert()");
        }

        /// <summary>
        /// Binds the 75 parameters of UPDATE_IN_COR_Fl to pStmt. Parameters are built only when
        /// methodName is null; for any other value the method returns with pStmt unchanged. update,
        /// the only caller in this class, passes null, so the full set is bound there.
        /// </summary>
        private void setStatement(String methodName, IDbCommand pStmt, CorrectionFleetDto fleetDto)
        {
            
            // string.Equals(methodName, null) is true only when methodName is null, so the empty
            // first branch takes every non-null name.
            if (!string.Equals(methodName, null))
            {
            }
            else
            {
                // 75 is one more than insert uses. The set is the same 74 values plus
                // ACTUAL_MLG_VERIFIED_F, which appears in UPDATE_IN_COR_Fl but not in
                // SQL_IN_COR_Fl. The count must match the 75 Populate calls below, after which
                // ipara ends at 75.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(pStmt, 75);

                int ipara = 0;
                // Each value gets the same null handling as in insert, so inserting and then
                // updating with the same DTO writes identical text for the DBA name, the bond
                // holder flag and the fields that default to string.Empty. COR_UID fills the
                // @COR_UID placeholder in the WHERE clause of UPDATE_IN_COR_Fl.
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "COR_UID", fleetDto.getCorUid());

                //1
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "ACCOUNT_NBR_IN", fleetDto.getAccountNbr());
                //2
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_NBR_IN", fleetDto.getFleetNbr());
                //3
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_EXP_CCYY_IN", fleetDto.getFltExpYear());
                //4
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_EXP_MM_IN", fleetDto.getFltExpMonth());
                //5
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_EXP_DAY_IN", fleetDto.getFltExpDay());
                //6
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_DBA_NAME_IN", fleetDto.getDba() == null || (fleetDto.getDba().Trim()) == "" ? " " : fleetDto.getDba().Trim());
                //7
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_PHONE_IN", fleetDto.getPhNbr());
                //8
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "BONDHOLDER_F_IN", fleetDto.getBondHolder() == null ? (object)" " : fleetDto.getBondHolder());
                //9
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "NEXT_YR_BOND_F_IN", fleetDto.getNextYearBondF());
                //10
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "WY_INTRA_ST_F_IN", fleetDto.getWyIntraStF());
                //11
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "IFTA_MLG_F_IN", fleetDto.getIftaMileage());
                //12
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "ALLOCATED_FL_F_IN", fleetDto.getAllocatedFltF());
                //13
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_CONTACT_NAME_IN", fleetDto.getContactPerson());
                //14
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_PHONE_EXT_IN", fleetDto.getExtension());
                //15
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_FAX_IN", fleetDto.getFaxNbr());
                //16
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_DBA_SHORT_NAME_IN", fleetDto.getDbaAcronym());
                //17
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "TIN_IN", fleetDto.getTinNbr());
                //18
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "TIN_TYPE_IN", fleetDto.getTinType());
                //19
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "REGISTRANT_NAME_IN", fleetDto.getRegistrationName() == null ? (object)string.Empty : fleetDto.getRegistrationName());
                //20
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "REG_SHORT_NAME_IN", fleetDto.getRegAcronym());
                //21
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "E_FILLER_F_IN", fleetDto.getEFillerF());
                // The key values bound above (ACCOUNT_NBR_IN, FL_NBR_IN, FL_EXP_CCYY_IN,
                // FL_EXP_MM_IN and COR_UID) appear only in the WHERE clause of UPDATE_IN_COR_Fl.
                // An update therefore cannot move a row to a different key. All other values,
                // including EMAIL_ADDR here, go into the SET list.
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "EMAIL_ADDR", fleetDto.getEmailId());
                //22
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "MCS_COMMENT_IN", fleetDto.getComment());
                //23
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "USDOT_NBR_IN", fleetDto.getUsdotNbr());
                //24
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_CARRIER_TYPE_IND_IN", fleetDto.getFltType());
                //25
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "COMMODITY_CLASS_IND_IN", fleetDto.getCommodityClass());
                //26
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_STATUS_IND_IN", fleetDto.getFltStatus());
                //27
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "ABR_IND_IN", fleetDto.getAbrInd());
                //28
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_EFF_DT_IN", fleetDto.getFltEffDate());
                //29
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_STATUS_EFF_DT_IN", fleetDto.getFltStEffDate());
                //30
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "RENEWAL_RCVD_DT_IN", fleetDto.getRenewalRecvDate());
                //31
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "NO_QUARTERLY_PAYMENT_DT_IN", fleetDto.getNoQuartPaymentDt());
                //32
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LAST_UPD_TS_IN", fleetDto.getLastUpTs());
                //33
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LAST_UPD_USERID_IN", fleetDto.getUserId());
                //34
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "SRVC_PRVDR_ID_IN", fleetDto.getSrvcProviderId());
                //35
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "TRAILER_F_IN", fleetDto.getTrailerFlag());
                //36
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "PWR_OF_ATTORNEY_F_IN", fleetDto.getPowerOfAttorney());
                //37
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_COMPANY_NAME_IN", fleetDto.getInsuranceComName());
                //38
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_POLICY_NBR_IN", fleetDto.getInsurancePolicyNo() == null ? (object)string.Empty : fleetDto.getInsurancePolicyNo());
                //39
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "OLD_ACCOUNT_NBR_IN", fleetDto.getOldAccountNbr());
                //40
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "OLD_FL_NBR_IN", fleetDto.getOldFltNbr());
                //41
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FIRST_OPERATION_DT_IN", fleetDto.getFirstOperationDate());
                //42
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "AUDIT_FLAG_IN", fleetDto.getAuditFlag());
                //43
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LAST_AUDIT_DT_IN", fleetDto.getLastAuditDate());
                //44
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "NAIC_NO_IN", fleetDto.getNaicNbr());
                //45
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "COURIER_ACCT_NBR", fleetDto.CourierAcctNbr);
                //46
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "COURIER_N", fleetDto.CourierN);
                //47
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "SRVC_LOCATION", fleetDto.SrvcLocation);
                //48
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_EXP_DT", fleetDto.InsExpDt);
                //49
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "IFTA_ACCT_NBR", fleetDto.IftaAcctNbr);
                //50
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "IFTA_NO_ACCT_F", fleetDto.IftaNoAcctF);
                //51
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_CVOR", fleetDto.FlCvor);
                //52
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "OFFICE_ID", fleetDto.OfficeId);
                //53
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_CELL_NBR", fleetDto.FlCellNbr);
                //54
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LEGACY_DBA_CUST_ID", fleetDto.FlGratisDbaCustId);
                //55
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "CRED_LANG_PREF", fleetDto.CredLangPref);
                //56
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "UCR_PAID_IND", fleetDto.UCRInd == null ? (object)string.Empty : fleetDto.UCRInd);
                //57
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "CUSTOM_HARVEST_F", fleetDto.CustomHarvestF == null ? (object)string.Empty : fleetDto.CustomHarvestF);
                //58
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "SALES_TAX_EXEMPT_F", fleetDto.SalesTaxExemptF == null ? (object)string.Empty : fleetDto.SalesTaxExemptF);
                //59
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_VEH_COUNT", fleetDto.VehicleCount);
                //60
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "AUDIT_POTENTIAL_F", fleetDto.AuditPotentialF == null ? (object)string.Empty : fleetDto.AuditPotentialF);
                //61
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "CMV_FL_TYPE", fleetDto.CMVFleetType == null ? (object)string.Empty : fleetDto.CMVFleetType);
                //62
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FIRST_NAME", fleetDto.FirstName == null ? (object)string.Empty : fleetDto.FirstName);
                //63
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "MIDDLE_NAME", fleetDto.MiddleName == null ? (object)string.Empty : fleetDto.MiddleName);
                //64
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "LAST_NAME", fleetDto.LastName == null ? (object)string.Empty : fleetDto.LastName);
                //65
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "NAME_SUFFIX", fleetDto.NameSuffix == null ? (object)string.Empty : fleetDto.NameSuffix);
                //66
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_EFF_DT", fleetDto.InsuranceEffDt);
                //67
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "CASH_ONLY_F", fleetDto.CashOnlyF == null ? (object)string.Empty : fleetDto.CashOnlyF);
                //68
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "WORKSTATION_ID", fleetDto.WorkstationId == null ? (object)string.Empty : fleetDto.WorkstationId);
                //69
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "POA_EFF_DT", fleetDto.PoaEffDt);
                //70
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "POA_EXP_DT", fleetDto.PoaExpDt);
                //71
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "INS_COMPANY_CD", fleetDto.InsuaranceComCode);
                //72
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "ACTUAL_MLG_VERIFIED_F", fleetDto.ActualDistanceVerified);
                //73
                _daoImpl.PopulateIDbDataParameter(sqlParams[ipara++], "FL_RIN", fleetDto.getFlRin());
                //74  

                _daoImpl.AddRange(pStmt, sqlParams);
            }
        }

        /// <summary>
        ///  This method returns CorrectionFleetDto when accountNbr, fltNbr, fltExpCcYy, fltExpMm values are passed
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        /// <return></return>
        public CorrectionFleetDto getCorrFlDetails(int accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, int corUid)
        {
            // Looks up one correction fleet row by its five key values and maps it to a DTO; the
            // return value is null when nothing matches.
            logger.debug("Entering CorrectionFleetDaoSql.getCorrFlDetails()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            // Stays null unless a row is read, and that null is what the caller receives when the
            // key matches nothing.
            CorrectionFleetDto correctionFleetDto = null;
            // hmap collects the five arguments only for the failure log line built with
            // SerializationUtil.GiveStringOfParas; it is never sent to the database.
            Dictionary<string, object> hmap = new Dictionary<string, object>();
            hmap.Add("accountNbr", accountNbr);
            hmap.Add("fltNbr", fltNbr);
            hmap.Add("fltExpCcYy", fltExpCcYy);
            hmap.Add("fltExpMm", fltExpMm);
            hmap.Add("corUid", corUid);
            try
            {
                // As in the other methods, the connection is taken here and closed in the finally
                // block.
                conn = _daoImpl.getDatabaseConnection();
                // SQL_GET_COR_FL selects every column of the rows that match all five keys.
                // rsToDto then reads columns by name, so the column order returned by SELECT *
                // does not matter.
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_FL);

                // Exactly five parameters, filled by fixed index instead of a counter. Each name
                // must match a placeholder in SQL_GET_COR_FL.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "ACCOUNT_NBR_IN", accountNbr);

                _daoImpl.PopulateIDbDataParameter(sqlParams[1], "FL_NBR_IN", fltNbr);

                _daoImpl.PopulateIDbDataParameter(sqlParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);

                _daoImpl.PopulateIDbDataParameter(sqlParams[3], "FL_EXP_MM_IN", fltExpMm);

                // The name is COR_UID_IN here, not COR_UID as in insert and update, because
                // SQL_GET_COR_FL names its placeholder @COR_UID_IN.
                _daoImpl.PopulateIDbDataParameter(sqlParams[4], "COR_UID_IN", corUid);

                _daoImpl.AddRange(pStmt, sqlParams);
                // The reader depends on the open connection and command, so it is fully consumed
                // inside the try, before the finally block closes all three.
                rs = pStmt.ExecuteReader();

                // Only the first row is mapped. If the key matches several rows, the rest are
                // ignored; if it matches none, Read returns false and correctionFleetDto stays
                // null.
                if (rs.Read())
                {
                    correctionFleetDto = rsToDto(rs);

                }
            }
            catch (Exception se)
            {
                // Unlike insert, this log line appends only se.Message, so the stack trace of the
                // original error appears only through the wrapped InnerException.
                logger.fatal("Exception in  CorrectionFleetDaoSql.getCorrFlDetails()-Data[" + SerializationUtil.GiveStringOfParas(hmap) + "]" + se.Message);
                throw new Exception("Exception @ CorrectionFleetDaoSql.getCorrFlDetails()@" + se.Message, se);
            }
            finally
            {

                // The cleanup here has no try of its own, so an error from Close or Dispose
                // propagates directly from the finally block.
                if (rs != null)
                    rs.Close();
                if (pStmt != null)
                    pStmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionFleetDaoSql.getCorrFlDetails()");
            // Either the DTO mapped from the first matching row or null, so callers must check for
            // null before using it.
            return correctionFleetDto;
        }

        /// <summary>
        /// Copies the current row of dr into a new CorrectionFleetDto, reading each column by name
        /// through the IDao getters. The caller must have already positioned dr on a row with Read.
        /// The phone, fax and e-mail values get extra handling; every other column is copied as
        /// returned, and FlFleetRin is set from FlRin at the end.
        /// </summary>
        private CorrectionFleetDto rsToDto(IDataReader dr)
        {
            CorrectionFleetDto correctionFleetDto = null;
            // A null reader yields a null result without any column being read.
            if (dr != null)
            {
                correctionFleetDto = new CorrectionFleetDto();
                // COR_UID is read as an int, the same type that getCorrFlDetails and
                // deleteInitialValues accept for it.
                correctionFleetDto.setCorUid(_daoImpl.getIntValue( dr, "COR_UID"));
                int accountNbr = _daoImpl.getIntValue( dr, "ACCOUNT_NBR");
                correctionFleetDto.setAccountNbr(accountNbr);
                // The fleet number and the expiry year, month and day are read as shorts, matching
                // the Int16 parameters of getCorrFlDetails. Reading them with a different helper
                // could fail when the reader converts the column.
                short fleetNbr = _daoImpl.getShortValue( dr, "FL_NBR");
                correctionFleetDto.setFleetNbr(fleetNbr);
                Int16 fltExpYear =_daoImpl.getShortValue( dr, "FL_EXP_CCYY");
                correctionFleetDto.setFltExpYear(fltExpYear);
                Int16 fltExpMonth =_daoImpl.getShortValue( dr, "FL_EXP_MM");
                correctionFleetDto.setFltExpMonth(fltExpMonth);
                DateTime fltEffDate = _daoImpl.getDateTimeValue(dr, "FL_EFF_DT");
                correctionFleetDto.setFltEffDate(fltEffDate);
                Int16 fltExpDay =_daoImpl.getShortValue( dr, "FL_EXP_DAY");
                correctionFleetDto.setFltExpDay(fltExpDay);


                string fltType = "";

                // Because columns are read by name, the order of reads in this method does not
                // have to follow the table's column order.
                fltType =_daoImpl.getStringValue( dr, "FL_CARRIER_TYPE_IND");

                correctionFleetDto.setFltType(fltType);


                string commoClassIn = "";

                commoClassIn =_daoImpl.getStringValue( dr, "COMMODITY_CLASS_IND");

                correctionFleetDto.setCommodityClass(commoClassIn);


                string dba = "";

                dba =_daoImpl.getStringValue( dr, "FL_DBA_NAME");

                correctionFleetDto.setDba(dba);


                string fltStatus = "";

                fltStatus =_daoImpl.getStringValue( dr, "FL_STATUS_IND");

                correctionFleetDto.setFltStatus(fltStatus);


                string phNbr = "";

                phNbr =_daoImpl.getStringValue( dr, "FL_PHONE");

                // The phone is kept, trimmed, only when it is longer than 7 characters; a shorter
                // or null value becomes an empty string. For example, "5551234567" (10 characters)
                // is kept, while "555123" (6) is replaced by "". The length test runs before
                // trimming, so leading or trailing spaces count toward the 7.
                if (phNbr != null && phNbr.Length > 7)
                {
                    correctionFleetDto.setPhNbr(phNbr.Trim());
                }
                else
                {
                    correctionFleetDto.setPhNbr("");
                }
                // The status effective date goes through getDateTimeValue, as do the other date
                // columns read below.
                DateTime fltStEffDate =_daoImpl.getDateTimeValue( dr, "FL_STATUS_EFF_DT");

                correctionFleetDto.setFltStEffDate(fltStEffDate);

                string bondHolder = "";

                bondHolder = _daoImpl.getStringValue(dr, "BONDHOLDER_F");

                // The bond holder flag is stored as read. The single-space default applies only on
                // the way into the database, in insert and setStatement.
                correctionFleetDto.setBondHolder(bondHolder);
                correctionFleetDto.setNextYearBondF(_daoImpl.getStringValue( dr, "NEXT_YR_BOND_F"));

                correctionFleetDto.setWyIntraStF(_daoImpl.getStringValue( dr, "WY_INTRA_ST_F"));


                string iftaMlgF = "";

                iftaMlgF =_daoImpl.getStringValue( dr, "IFTA_MLG_F");

                correctionFleetDto.setIftaMileage(iftaMlgF);


                correctionFleetDto.setAllocatedFltF(_daoImpl.getStringValue( dr, "ALLOCATED_FL_F"));


                string contactPerson = "";

                contactPerson = _daoImpl.getStringValue(dr, "FL_CONTACT_NAME");

                correctionFleetDto.setContactPerson(contactPerson);
                // The extension is stored as returned, with no trimming.
                String extension = _daoImpl.getStringValue(dr, "FL_PHONE_EXT");
                correctionFleetDto.setExtension(extension);
                string fax = "";
                // The fax column is read twice, once to test it and once to store it. If its
                // trimmed text equals the four letters null, the DTO gets an empty string; any
                // other value is stored untrimmed.
                if (_daoImpl.getStringValue( dr, "FL_FAX").Trim() != "null")
                    fax =_daoImpl.getStringValue( dr, "FL_FAX");

                correctionFleetDto.setFaxNbr(fax);


                correctionFleetDto.setDbaAcronym(_daoImpl.getStringValue( dr, "FL_DBA_SHORT_NAME"));

                // FL_CVOR is assigned to FlCvor here and again further down from the same column,
                // so both reads give the DTO the same value.
                int cvor = _daoImpl.getIntValue( dr, "FL_CVOR");
                correctionFleetDto.FlCvor = cvor;

                // The USDOT and TIN numbers are read as ints; insert and update bind whatever
                // getUsdotNbr and getTinNbr return for them.
                int usdotNbr = _daoImpl.getIntValue( dr, "USDOT_NBR");

                correctionFleetDto.setUsdotNbr(usdotNbr);


                int tin =_daoImpl.getIntValue( dr, "TIN");

                correctionFleetDto.setTinNbr(tin);


                string tinType =_daoImpl.getStringValue( dr, "TIN_TYPE");
                correctionFleetDto.setTinType(tinType);


                string registrantName = "";

                // The registrant name is read here but stored later through setRegistrationName,
                // after the e-mail and ABR fields. The order has no effect because each setter
                // touches a separate field.
                registrantName =_daoImpl.getStringValue( dr, "REGISTRANT_NAME");

                correctionFleetDto.setRegAcronym(_daoImpl.getStringValue( dr, "REG_SHORT_NAME"));
                correctionFleetDto.setRenewalRecvDate(_daoImpl.getDateTimeValue( dr, "RENEWAL_RCVD_DT"));

                correctionFleetDto.setEFillerF(_daoImpl.getStringValue( dr, "E_FILLER_F"));
                correctionFleetDto.setNoQuartPaymentDt(_daoImpl.getDateTimeValue( dr, "NO_QUARTERLY_PAYMENT_DT"));


                string email = "";

                email =_daoImpl.getStringValue( dr, "EMAIL_ADDR");

                // The e-mail value is trimmed before it is stored, so any surrounding spaces in
                // the column do not reach the DTO.
                correctionFleetDto.setEmailId(email.Trim());

                correctionFleetDto.setAbrInd(_daoImpl.getStringValue( dr, "ABR_IND"));

                correctionFleetDto.setRegistrationName(registrantName);


                string comment = "";

                comment = _daoImpl.getStringValue(dr, "MCS_COMMENT");

                correctionFleetDto.setComment(comment);


                correctionFleetDto.setUserId(_daoImpl.getStringValue( dr, "LAST_UPD_USERID"));
                // The update timestamp is stored with setLastUpdTs, while insert and setStatement
                // bind the value returned by getLastUpTs.
                correctionFleetDto.setLastUpdTs(_daoImpl.getDateTimeValue( dr, "LAST_UPD_TS"));
                correctionFleetDto.setSrvcProviderId(_daoImpl.getIntValue( dr, "SRVC_PRVDR_ID"));
                correctionFleetDto.setTrailerFlag(_daoImpl.getStringValue( dr, "TRAILER_F"));
                correctionFleetDto.setPowerOfAttorney(_daoImpl.getStringValue( dr, "PWR_OF_ATTORNEY_F"));

                // OLD_ACCOUNT_NBR is read with getLongValue, whereas ACCOUNT_NBR is read with
                // getIntValue, so the two account numbers use different numeric types on the DTO.
                correctionFleetDto.setOldAccountNbr(_daoImpl.getLongValue( dr, "OLD_ACCOUNT_NBR"));
                correctionFleetDto.setOldFltNbr(_daoImpl.getShortValue( dr, "OLD_FL_NBR"));

                correctionFleetDto.setInsuranceComName(_daoImpl.getStringValue( dr, "INS_COMPANY_NAME"));
                // The column is named INS_POLCY_NBR, matching the column lists of the insert and
                // update statements, while the parameter that writes it is named
                // INS_POLICY_NBR_IN.
                correctionFleetDto.setInsurancePolicyNo(_daoImpl.getStringValue( dr, "INS_POLCY_NBR"));

                correctionFleetDto.setFirstOperationDate(_daoImpl.getDateTimeValue( dr, "FIRST_OPERATION_DT"));
                correctionFleetDto.setLastAuditDate(_daoImpl.getDateTimeValue( dr, "LAST_AUDIT_DT"));
                // The column is AUDIT_F; insert and setStatement bind it through a parameter named
                // AUDIT_FLAG_IN.
                correctionFleetDto.setAuditFlag(_daoImpl.getStringValue( dr, "AUDIT_F"));
                correctionFleetDto.setNaicNbr(_daoImpl.getIntValue( dr, "NAIC_NO"));
                // From here on, values are assigned straight to DTO properties; these are the same
                // properties that insert and setStatement read when binding.
                correctionFleetDto.CourierAcctNbr = _daoImpl.getStringValue( dr, "COURIER_ACCT_NBR");
                correctionFleetDto.CourierN = _daoImpl.getStringValue( dr, "COURIER_N");
                correctionFleetDto.SrvcLocation = _daoImpl.getStringValue( dr, "SRVC_LOCATION");
                correctionFleetDto.InsExpDt = _daoImpl.getDateTimeValue( dr, "INS_EXP_DT");
                correctionFleetDto.IftaAcctNbr = _daoImpl.getStringValue( dr, "IFTA_ACCT_NBR");
                correctionFleetDto.IftaNoAcctF = _daoImpl.getStringValue( dr, "IFTA_NO_ACCT_F");
                correctionFleetDto.FlCvor = _daoImpl.getIntValue( dr, "FL_CVOR");
                correctionFleetDto.OfficeId = _daoImpl.getStringValue( dr, "OFFICE_ID");
                correctionFleetDto.FlCellNbr = _daoImpl.getStringValue( dr, "FL_CELL_NBR");
                // LEGACY_DBA_CUST_ID is stored in FlGratisDbaCustId, the same property that insert
                // and setStatement bind to the LEGACY_DBA_CUST_ID parameter.
                correctionFleetDto.FlGratisDbaCustId = _daoImpl.getIntValue( dr, "LEGACY_DBA_CUST_ID");
                correctionFleetDto.CredLangPref = _daoImpl.getStringValue( dr, "CRED_LANG_PREF");
                // UCR_PAID_IND and the flags that follow are stored as returned. The string.Empty
                // default for null applies only when writing.
                correctionFleetDto.UCRInd = _daoImpl.getStringValue( dr, "UCR_PAID_IND");
                correctionFleetDto.CustomHarvestF = _daoImpl.getStringValue( dr, "CUSTOM_HARVEST_F");
                correctionFleetDto.SalesTaxExemptF = _daoImpl.getStringValue( dr, "SALES_TAX_EXEMPT_F");
                correctionFleetDto.VehicleCount = _daoImpl.getIntValue( dr, "FL_VEH_COUNT");
                correctionFleetDto.AuditPotentialF = _daoImpl.getStringValue( dr, "AUDIT_POTENTIAL_F");
                correctionFleetDto.CMVFleetType = _daoImpl.getStringValue( dr, "CMV_FL_TYPE");
                correctionFleetDto.FirstName =_daoImpl.getStringValue( dr, "FIRST_NAME");
                correctionFleetDto.MiddleName = _daoImpl.getStringValue( dr, "MIDDLE_NAME");
                correctionFleetDto.LastName = _daoImpl.getStringValue( dr, "LAST_NAME");
                correctionFleetDto.NameSuffix = _daoImpl.getStringValue( dr, "NAME_SUFFIX");
                correctionFleetDto.InsuranceEffDt = _daoImpl.getDateTimeValue( dr, "INS_EFF_DT");
                correctionFleetDto.CashOnlyF = _daoImpl.getStringValue( dr, "CASH_ONLY_F");
                correctionFleetDto.WorkstationId = _daoImpl.getStringValue( dr, "WORKSTATION_ID");
                correctionFleetDto.PoaEffDt = _daoImpl.getDateTimeValue( dr, "POA_EFF_DT");
                correctionFleetDto.PoaExpDt = _daoImpl.getDateTimeValue( dr, "POA_EXP_DT");
                correctionFleetDto.InsuaranceComCode = _daoImpl.getStringValue( dr, "INS_COMPANY_CD");
                // ACTUAL_MLG_VERIFIED_F is read back here and written by update, but SQL_IN_COR_Fl
                // does not include it. A freshly inserted row therefore holds whatever the table
                // supplies for that column until its first update.
                correctionFleetDto.ActualDistanceVerified = _daoImpl.getStringValue( dr, "ACTUAL_MLG_VERIFIED_F");
                correctionFleetDto.setFlRin(_daoImpl.getIntValue( dr, "FL_RIN"));
                // FlFleetRin is copied from FlRin after setFlRin has been called with the FL_RIN
                // value. This line must stay after that call to pick up the value just read.
                correctionFleetDto.FlFleetRin = correctionFleetDto.FlRin;
            }
            // Null only when dr was null; otherwise every field listed above has been filled from
            // the row.
            return correctionFleetDto;
        }


        /// <summary>
        ///  This method does update to Correction CorrectionFleetDto 
        /// </summary>
        /// <param name="correctionFleetDto"></param>
        public void update(CorrectionFleetDto correctionFleetDto)
        {
            // Rewrites every non-key column of the row identified by the DTO's account number,
            // COR_UID, expiry year and month, and fleet number.
            logger.debug("Entering CorrectionFleetDaoSql.update correction fleet()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            try
            {
                // As in the other methods, the connection is taken here and closed in the finally
                // block.
                conn = _daoImpl.getDatabaseConnection();
                // UPDATE_IN_COR_Fl matches on ACCOUNT_NBR, COR_UID, FL_EXP_CCYY, FL_EXP_MM and
                // FL_NBR taken from the DTO, so those values must equal the ones the row was
                // stored with.
                pStmt = _daoImpl.CreateIDbCommand(conn, UPDATE_IN_COR_Fl);
                // Passing null makes setStatement bind all 75 parameters. A non-null name would
                // leave the command with no parameters, and executing it would then fail on the
                // unbound placeholders.
                setStatement(null, pStmt, correctionFleetDto);
                // The affected row count is discarded, so an update whose key matches no row
                // completes without error and changes nothing.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                // As in insert, the whole DTO is written to the log through
                // SerializationUtil.InvokeMethods before the wrapping exception is thrown.
                logger.fatal("Exception in  CorrectionFleetDaoSql.update correction fleet()-Data[" + SerializationUtil.InvokeMethods(correctionFleetDto) + "]" + se.Message);
                throw new Exception("Exception @ CorrectionFleetDaoSql.update correction fleet()@" + se.Message, se);
            }
            finally
            {

                if (rs != null)
                    rs.Close();
                // Release happens in the same order as in the other methods: command before
                // connection.
                if (pStmt != null)
                    pStmt.Dispose();
                if (conn != null)
                    conn.Close();

            }
            logger.debug("Exiting CorrectionWeightDaoDb2sp.update correction fleet()");
        }

        /// <summary>
        ///  This method does delete data corUid passed
        /// </summary>
        /// <param name="corUid"></param>
        public void deleteInitialValues(int corUid)
        {
            // Deletes every correction fleet row that carries the given COR_UID, whatever its
            // account, fleet or expiry values.
            logger.debug("Entering CorrectionFleetDaoSql.deleteInitialValues()");
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            // hmap holds the argument only for the failure log line; it is never sent to the
            // database.
            Dictionary<string, object> hmap = new Dictionary<string, object>();
            hmap.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_DEL_COR_FL filters on COR_UID alone, so every row for that correction is
                // removed in one statement. A COR_UID with no rows deletes nothing and raises no
                // error.
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_FL);
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(pStmt, 1);
                // The name COR_UID_IN matches the @COR_UID_IN placeholder in SQL_DEL_COR_FL.
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "COR_UID_IN", corUid);



                _daoImpl.AddRange(pStmt, sqlParams);
                // The count of deleted rows is not returned, so callers cannot tell how many rows
                // were removed.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  CorrectionFleetDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(hmap) + "]" + se.Message);
                throw new Exception("Exception @ CorrectionFleetDaoSql.deleteInitialValues()@" + se.Message, se);
            }
            finally
            {

                if (rs != null)
                    rs.Close();
                if (pStmt != null)
                    pStmt.Dispose();
                if (conn != null)
                    conn.Close();

            }
            logger.debug("Exiting CorrectionFleetDaoSql.deleteInitialValues()");
        }

        private static string SQL_IN_COR_Fl =
        @"Insert into " + SCHEMA_TRANS + @".MCS_IR_COR_FL
            (COR_UID,
            ACCOUNT_NBR,
            FL_NBR,
            FL_EXP_CCYY,
            FL_EXP_MM,
            FL_EXP_DAY,
            FL_DBA_NAME,
            FL_PHONE,
            BONDHOLDER_F,
            NEXT_YR_BOND_F,
            WY_INTRA_ST_F,
            IFTA_MLG_F,
            ALLOCATED_FL_F,
            FL_CONTACT_NAME,
            FL_PHONE_EXT,
            FL_FAX,
            FL_DBA_SHORT_NAME,
            TIN,
            TIN_TYPE,
            REGISTRANT_NAME,
            REG_SHORT_NAME,
            E_FILLER_F,
            EMAIL_ADDR,
            MCS_COMMENT,
            USDOT_NBR,
            FL_CARRIER_TYPE_IND,
            COMMODITY_CLASS_IND,
            FL_STATUS_IND,
            ABR_IND,
            FL_EFF_DT,
            FL_STATUS_EFF_DT,
            RENEWAL_RCVD_DT,
            NO_QUARTERLY_PAYMENT_DT,
            SRVC_PRVDR_ID,
            TRAILER_F,
            PWR_OF_ATTORNEY_F,
            INS_COMPANY_NAME,
            INS_POLCY_NBR,
            OLD_ACCOUNT_NBR,
            OLD_FL_NBR,
            LAST_UPD_TS,
            LAST_UPD_USERID,
            FIRST_OPERATION_DT,
            AUDIT_F,
            LAST_AUDIT_DT,
            NAIC_NO,
            COURIER_ACCT_NBR,
            COURIER_N,
            SRVC_LOCATION,
            INS_EXP_DT,
            IFTA_ACCT_NBR,
            IFTA_NO_ACCT_F,
            FL_CVOR,
            OFFICE_ID,
            FL_CELL_NBR,
            LEGACY_DBA_CUST_ID,
            CRED_LANG_PREF,
            UCR_PAID_IND,
            CUSTOM_HARVEST_F,
            SALES_TAX_EXEMPT_F,
            FL_VEH_COUNT,
            AUDIT_POTENTIAL_F,
            CMV_FL_TYPE,
            FIRST_NAME,
            MIDDLE_NAME,
            LAST_NAME,
            NAME_SUFFIX,
            INS_EFF_DT,
            CASH_ONLY_F,
            WORKSTATION_ID,
            POA_EFF_DT,
            POA_EXP_DT,INS_COMPANY_CD,
            FL_RIN)
            values
            ( @COR_UID,
				@ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@FL_EXP_DAY_IN,
				@FL_DBA_NAME_IN,
				@FL_PHONE_IN,
				@BONDHOLDER_F_IN,
				@NEXT_YR_BOND_F_IN,
				@WY_INTRA_ST_F_IN,
				@IFTA_MLG_F_IN,
				@ALLOCATED_FL_F_IN,
				@FL_CONTACT_NAME_IN,
				@FL_PHONE_EXT_IN,
				@FL_FAX_IN,
				@FL_DBA_SHORT_NAME_IN,
				@TIN_IN,
				@TIN_TYPE_IN,
				@REGISTRANT_NAME_IN,
				@REG_SHORT_NAME_IN,
				@E_FILLER_F_IN,
				@EMAIL_ADDR,
				@MCS_COMMENT_IN,
				@USDOT_NBR_IN,
				@FL_CARRIER_TYPE_IND_IN,
				@COMMODITY_CLASS_IND_IN,
				@FL_STATUS_IND_IN,
				@ABR_IND_IN,
				@FL_EFF_DT_IN,
				@FL_STATUS_EFF_DT_IN,
				@RENEWAL_RCVD_DT_IN,
				@NO_QUARTERLY_PAYMENT_DT_IN,
				@SRVC_PRVDR_ID_IN,
				@TRAILER_F_IN,
				@PWR_OF_ATTORNEY_F_IN,
				@INS_COMPANY_NAME_IN,
				@INS_POLICY_NBR_IN,
				@OLD_ACCOUNT_NBR_IN,
				@OLD_FL_NBR_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@FIRST_OPERATION_DT_IN,
				@AUDIT_FLAG_IN,
				@LAST_AUDIT_DT_IN,
				@NAIC_NO_IN,
				@COURIER_ACCT_NBR,
				@COURIER_N,
				@SRVC_LOCATION,
				@INS_EXP_DT,
				@IFTA_ACCT_NBR,
				@IFTA_NO_ACCT_F,
				@FL_CVOR,
				@OFFICE_ID,
				@FL_CELL_NBR,
				@LEGACY_DBA_CUST_ID,
				@CRED_LANG_PREF,
				@UCR_PAID_IND,
				@CUSTOM_HARVEST_F,
				@SALES_TAX_EXEMPT_F,
				@FL_VEH_COUNT,
				@AUDIT_POTENTIAL_F,
				@CMV_FL_TYPE,
				@FIRST_NAME,
				@MIDDLE_NAME,
				@LAST_NAME,
				@NAME_SUFFIX,
				@INS_EFF_DT,
				@CASH_ONLY_F,
				
				@WORKSTATION_ID,
				@POA_EFF_DT,
				@POA_EXP_DT, @INS_COMPANY_CD,
                @FL_RIN)";

        /// <summary>
        /// Returns every column of the rows that match all five key columns. New table columns
        /// therefore arrive without changing this text, but rsToDto uses only the names it asks
        /// for.
        /// </summary>
        private static string SQL_GET_COR_FL = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_FL 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                 AND FL_NBR = @FL_NBR_IN 
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                 AND FL_EXP_MM = @FL_EXP_MM_IN 
                 AND COR_UID = @COR_UID_IN ";


        private static String UPDATE_IN_COR_Fl = "Update " + SCHEMA_TRANS + @".MCS_IR_COR_FL
                   SET    NO_QUARTERLY_PAYMENT_DT = @NO_QUARTERLY_PAYMENT_DT_IN,
                        ABR_IND = @ABR_IND_IN,
                        FL_EFF_DT = @FL_EFF_DT_IN,
                        FL_EXP_DAY = @FL_EXP_DAY_IN,
                        FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND_IN,
                        COMMODITY_CLASS_IND = @COMMODITY_CLASS_IND_IN,
                        FL_DBA_NAME = @FL_DBA_NAME_IN,
                        FL_STATUS_IND = @FL_STATUS_IND_IN,
                        FL_PHONE = @FL_PHONE_IN,
                        FL_STATUS_EFF_DT = @FL_STATUS_EFF_DT_IN,
                        BONDHOLDER_F = @BONDHOLDER_F_IN,
                        NEXT_YR_BOND_F = @NEXT_YR_BOND_F_IN,
                        WY_INTRA_ST_F = @WY_INTRA_ST_F_IN,
                        IFTA_MLG_F = @IFTA_MLG_F_IN,
                        ALLOCATED_FL_F = @ALLOCATED_FL_F_IN,
                        FL_CONTACT_NAME = @FL_CONTACT_NAME_IN,
                        FL_PHONE_EXT = @FL_PHONE_EXT_IN,
                        FL_FAX = @FL_FAX_IN,
                        FL_DBA_SHORT_NAME = @FL_DBA_SHORT_NAME_IN,
                        USDOT_NBR = @USDOT_NBR_IN,
                        TIN = @TIN_IN,
                        TIN_TYPE = @TIN_TYPE_IN,
                        REGISTRANT_NAME = @REGISTRANT_NAME_IN,
                        REG_SHORT_NAME = @REG_SHORT_NAME_IN,
                        E_FILLER_F = @E_FILLER_F_IN,
                        EMAIL_ADDR = @EMAIL_ADDR,
                        MCS_COMMENT = @MCS_COMMENT_IN,
                        LAST_UPD_TS = @LAST_UPD_TS_IN,
                        LAST_UPD_USERID = @LAST_UPD_USERID_IN,
                        SRVC_PRVDR_ID = @SRVC_PRVDR_ID_IN,
                        TRAILER_F = @TRAILER_F_IN,
                        PWR_OF_ATTORNEY_F = @PWR_OF_ATTORNEY_F_IN,
                        INS_COMPANY_NAME = @INS_COMPANY_NAME_IN,
                        INS_POLCY_NBR = @INS_POLICY_NBR_IN,
                        RENEWAL_RCVD_DT = @RENEWAL_RCVD_DT_IN,
                        OLD_ACCOUNT_NBR = @OLD_ACCOUNT_NBR_IN,
                        OLD_FL_NBR = @OLD_FL_NBR_IN,
                        FIRST_OPERATION_DT = @FIRST_OPERATION_DT_IN,
                        LAST_AUDIT_DT = @LAST_AUDIT_DT_IN,
                        AUDIT_F = @AUDIT_FLAG_IN,
                        NAIC_NO = @NAIC_NO_IN,
                        COURIER_ACCT_NBR = @COURIER_ACCT_NBR,
                        COURIER_N = @COURIER_N,
                        SRVC_LOCATION = @SRVC_LOCATION,
                        INS_EXP_DT = @INS_EXP_DT,
                        IFTA_ACCT_NBR = @IFTA_ACCT_NBR,
                        IFTA_NO_ACCT_F = @IFTA_NO_ACCT_F,
                        FL_CVOR = @FL_CVOR,
                        OFFICE_ID = @OFFICE_ID,
                        FL_CELL_NBR = @FL_CELL_NBR,
                        LEGACY_DBA_CUST_ID = @LEGACY_DBA_CUST_ID,
                        CRED_LANG_PREF = @CRED_LANG_PREF,
                        UCR_PAID_IND = @UCR_PAID_IND,
                        CUSTOM_HARVEST_F= @CUSTOM_HARVEST_F,
                        SALES_TAX_EXEMPT_F= @SALES_TAX_EXEMPT_F,
                        FL_VEH_COUNT= @FL_VEH_COUNT,
                        AUDIT_POTENTIAL_F= @AUDIT_POTENTIAL_F,
                        CMV_FL_TYPE= @CMV_FL_TYPE,
                        FIRST_NAME = @FIRST_NAME,
                        MIDDLE_NAME = @MIDDLE_NAME,
                        LAST_NAME = @LAST_NAME,
                        NAME_SUFFIX = @NAME_SUFFIX,
                        INS_EFF_DT = @INS_EFF_DT,
                        CASH_ONLY_F = @CASH_ONLY_F,
                        
                        WORKSTATION_ID = @WORKSTATION_ID,
                        POA_EFF_DT= @POA_EFF_DT,
                        POA_EXP_DT= @POA_EXP_DT,
                        INS_COMPANY_CD = @INS_COMPANY_CD,
                        ACTUAL_MLG_VERIFIED_F = @ACTUAL_MLG_VERIFIED_F,
                        FL_RIN=@FL_RIN
                        where ACCOUNT_NBR = @ACCOUNT_NBR_IN
                          and COR_UID = @COR_UID
                          and FL_EXP_CCYY = @FL_EXP_CCYY_IN
                          and FL_EXP_MM = @FL_EXP_MM_IN
                          and FL_NBR = @FL_NBR_IN";

        /// <summary>
        /// Deletes by COR_UID alone; no other condition narrows which rows are removed.
        /// </summary>
        private static String SQL_DEL_COR_FL = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_FL WHERE COR_UID = @COR_UID_IN ";
    }
}
