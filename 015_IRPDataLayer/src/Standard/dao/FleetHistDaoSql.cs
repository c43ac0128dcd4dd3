/*
 * Reads and writes fleet history rows in the MCS_IR_FL_HIST table of the SCHEMA_TRANS schema. It
 * inserts one row from a FleetHistDto, pages, counts and lists the rows of one fleet expiry
 * period, and fetches one row by service timestamp: an exact DateTime, a formatted timestamp
 * string, or the latest or next-earlier row. It also deletes one row or a whole period. Every
 * public method gets its own connection and command from the IDao passed to the constructor, binds
 * named parameters and runs the SQL, then closes the connection and disposes the command in a
 * finally block. Every reader row is turned into a DTO by the shared rsToDto mapper. Each failure
 * is logged as fatal along with the call's inputs and rethrown as a plain Exception that keeps the
 * original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Interface;


namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Holds no per-call state: the only fields used are the inherited _daoImpl and logger, which
    /// are assigned once in the constructor. Every method opens and closes its own connection, so
    /// calls do not share a connection or a transaction.
    /// </summary>
    public class FleetHistDaoSql : BasicDao, FleetHistDao
    {
        /// <summary>
        /// Use this constructor for any instance that will touch the database, because every method
        /// below dereferences both _daoImpl and logger. The IDao supplies connections, commands,
        /// parameters, adapters and the typed column readers that rsToDto uses.
        /// </summary>
        public FleetHistDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(FleetHistDaoSql));
            // Set to true only here; the parameterless constructor leaves it untouched.
            _isInitialized = true;
        }
        /// <summary>
        /// Assigns nothing. Every method in this class calls logger and _daoImpl, so an instance
        /// built this way needs both set by some other means before any call.
        /// </summary>
        public FleetHistDaoSql()
        {

        }
		/// <summary>
		/// Names 74 columns and 74 @-placeholders in the same order. The static initializer
		/// concatenates SCHEMA_TRANS into the text once, when the type is first used. Adding a
		/// column here means adding a placeholder here, a matching Populate call in setFleetHist,
		/// and raising the array size there from 74.
		/// </summary>
		private static string SQL_SET_FLEET_HIST = "INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_FL_HIST
                                      (ABR_IND,
                                       ACCOUNT_NBR,
                                       ALLOCATED_FL_F,
                                       BONDHOLDER_F,
                                       COMMODITY_CLASS_IND,
                                       FL_CARRIER_TYPE_IND,
                                       FL_CONTACT_NAME,
                                       FL_DBA_NAME,
                                       FL_DBA_SHORT_NAME,
                                       FL_EFF_DT,
                                       FL_EXP_CCYY,
                                       FL_EXP_DAY,
                                       FL_EXP_MM,
                                       FL_FAX,
                                       FL_NBR,
                                       FL_PHONE,
                                       FL_PHONE_EXT,
                                       FL_SRVC_TS,
                                       FL_STATUS_EFF_DT,
                                       FL_STATUS_IND,
                                       GRACE_DT,
                                       IFTA_MLG_F,
                                       EMAIL_ADDR,
                                       LAST_UPD_TS,
                                       LAST_UPD_USERID,
                                       MCS_COMMENT,
                                       NEXT_YEAR_BOND_F,
                                       PWR_OF_ATTORNEY_F,
                                       REGISTRANT_NAME,
                                       REG_SHORT_NAME,
                                       RENEWAL_RCVD_DT,
                                       SRVC_PRVDR_ID,
                                       TIN,
                                       TIN_TYPE,
                                       TRAILER_F,
                                       USDOT_NBR,
                                       E_FILLER_F,
                                       WY_INTRA_STATE_F,
                                       INS_COMPANY_NAME,
                                       INS_POLICY_NBR,
                                       OLD_ACCOUNT_NBR,
                                       OLD_FL_NBR,
                                       FIRST_OPERATION_DT,
                                       LAST_AUDIT_DT,
                                       AUDIT_F,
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
                                       CUSTOM_HARVEST_F,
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
                                       POA_EXP_DT,INS_COMPANY_CD,MOBILE_IND,ACTUAL_MLG_VERIFIED_F,FL_RIN)
                          VALUES      ( @ABR_IND,
				@ACCOUNT_NBR,
				@ALLOCATED_FL_F,
				@BONDHOLDER_F,
				@COMMODITY_CLASS_IND,
				@FL_CARRIER_TYPE_IND,
				@FL_CONTACT_NAME,
				@FL_DBA_NAME,
				@FL_DBA_SHORT_NAME,
				@FL_EFF_DT,
				@FL_EXP_CCYY,
				@FL_EXP_DAY,
				@FL_EXP_MM,
				@FL_FAX,
				@FL_NBR,
				@FL_PHONE,
				@FL_PHONE_EXT,
				@FL_SRVC_TS,
				@FL_STATUS_EFF_DT,
				@FL_STATUS_IND,
				@GRACE_DT,
				@IFTA_MLG_F,
				@EMAIL_ADDR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@MCS_COMMENT,
				@NEXT_YEAR_BOND_F,
				@PWR_OF_ATTORNEY_F,
				@REGISTRANT_NAME,
				@REG_SHORT_NAME,
				@RENEWAL_RCVD_DT,
				@SRVC_PRVDR_ID,
				@TIN,
				@TIN_TYPE,
				@TRAILER_F,
				@USDOT_NBR,
				@E_FILLER_F,
				@WY_INTRA_STATE_F,
				@INS_COMPANY_NAME,
				@INS_POLICY_NBR,
				@OLD_ACCOUNT_NBR,
				@OLD_FL_NBR,
				@FIRST_OPERATION_DT,
				@LAST_AUDIT_DT,
				@AUDIT_F,
				@NAIC_NO,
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
				@CUSTOM_HARVEST_F,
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
				@POA_EXP_DT, @INS_COMPANY_CD,@MOBILE_IND,@ACTUAL_MLG_VERIFIED_F,@FL_RIN)";


        
        /// <summary>
        /// Inserts exactly one history row built from the DTO, through a single ExecuteNonQuery. It
        /// returns nothing and does not check the affected-row count. A duplicate key or a
        /// constraint violation therefore reaches the caller only as the wrapped exception.
        /// </summary>
        public void setFleetHist(FleetHistDto fleetHistDto)
        {
            logger.debug("Entering FleetHistDaoSql.setFleetHist()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                // The connection and the command both come from the IDao, so the database provider
                // and the connection string are decided there, not in this class.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_SET_FLEET_HIST);

                // The array length must equal the number of Populate calls below. If one more call
                // is added without raising 74, dataParameters[j++] throws
                // IndexOutOfRangeException. That exception is caught by the general handler and
                // rethrown like any other failure.
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 74);  
                int j = 0;
                // Parameters are filled in a different order from the column list in
                // SQL_SET_FLEET_HIST, so each one is matched to its placeholder by the name passed
                // here, never by its position. j only walks the array from index 0 to index 73.
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "ACCOUNT_NBR", fleetHistDto.getAccountNumber()); 
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_NBR", fleetHistDto.getFleetNumber());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_EXP_CCYY", fleetHistDto.getFltExpYear());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_EXP_MM", fleetHistDto.getFltExpMonth());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_SRVC_TS", fleetHistDto.getFleetServiseTs());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_EXP_DAY", fleetHistDto.getFltExpDay());
                // A null DBA name is stored as an empty string rather than handed on as null.
                // REGISTRANT_NAME at 206 and several later name and flag fields follow the same
                // rule.
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_DBA_NAME", fleetHistDto.getDba()==null? string.Empty : fleetHistDto.getDba());
                // A null bondholder flag becomes a single space, not an empty string. This is the
                // one field whose null replacement differs from the others.
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "BONDHOLDER_F", fleetHistDto.getBondHolder() == null ? " " : fleetHistDto.getBondHolder());
                // Values without a null check, such as this one, go to PopulateIDbDataParameter
                // exactly as the DTO returns them. How a null is then sent depends on the IDao
                // implementation.
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "NEXT_YEAR_BOND_F", fleetHistDto.getNextYearBondF());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "WY_INTRA_STATE_F", fleetHistDto.getWyIntraStF());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "IFTA_MLG_F", fleetHistDto.getIftaMileage());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "ALLOCATED_FL_F", fleetHistDto.getAllocatedFltF());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_CONTACT_NAME", fleetHistDto.getContactPerson());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_PHONE", fleetHistDto.getPhoneNumber());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_PHONE_EXT", fleetHistDto.getExtension());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_FAX", fleetHistDto.getFaxNumber());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_DBA_SHORT_NAME", fleetHistDto.getDbaAcronym());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "TIN", fleetHistDto.getTinNumber());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "TIN_TYPE", fleetHistDto.getTinType());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "REGISTRANT_NAME", fleetHistDto.getRegistrationName()==null? string.Empty : fleetHistDto.getRegistrationName());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "REG_SHORT_NAME", fleetHistDto.getRegAcronym());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "E_FILLER_F", fleetHistDto.getEFillerF());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "EMAIL_ADDR", fleetHistDto.getEmailAddress());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "MCS_COMMENT", fleetHistDto.getComment());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "USDOT_NBR", fleetHistDto.getUsdotNumber());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_CARRIER_TYPE_IND", fleetHistDto.getFleetType());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "COMMODITY_CLASS_IND", fleetHistDto.getCommodityClass()); 
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_STATUS_IND", fleetHistDto.getFleetStatus());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "ABR_IND", fleetHistDto.getAbrInd());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_EFF_DT", fleetHistDto.getFleetEffectiveDate());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_STATUS_EFF_DT", fleetHistDto.getStatusEffectiveDate());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "RENEWAL_RCVD_DT", fleetHistDto.getRenewalRecvD());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "GRACE_DT", fleetHistDto.getGraceD());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "LAST_UPD_TS", fleetHistDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "LAST_UPD_USERID", fleetHistDto.getUserId());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "SRVC_PRVDR_ID", fleetHistDto.getSrvcProviderId());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "TRAILER_F", fleetHistDto.getTrailerf());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "PWR_OF_ATTORNEY_F", fleetHistDto.getPwrOfAttorney());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "INS_COMPANY_NAME", fleetHistDto.getInsuranceComName());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "INS_POLICY_NBR", fleetHistDto.getInsurancePolicyNo());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "OLD_ACCOUNT_NBR", fleetHistDto.getOldAccountNbr());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "OLD_FL_NBR", fleetHistDto.getOldFltNbr());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FIRST_OPERATION_DT", fleetHistDto.getFirstOperationDate());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "LAST_AUDIT_DT", fleetHistDto.getLastAuditDate());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "AUDIT_F", fleetHistDto.getAuditFlag());
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "NAIC_NO", fleetHistDto.getNaicNbr());
                // From here on, most values are read through DTO properties instead of get
                // methods. Only FL_RIN at 260 goes back to a getter.
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "COURIER_ACCT_NBR", fleetHistDto.CourierAcctNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "COURIER_N", fleetHistDto.CourierN);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "SRVC_LOCATION", fleetHistDto.SrvcLocation);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "INS_EXP_DT", fleetHistDto.InsExpDt);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "IFTA_ACCT_NBR", fleetHistDto.IftaAcctNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "IFTA_NO_ACCT_F", fleetHistDto.IftaNoAcctF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_CVOR", fleetHistDto.FlCvor);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "OFFICE_ID", fleetHistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_CELL_NBR", fleetHistDto.FlCellNbr);
                // The LEGACY_DBA_CUST_ID column is filled from the DTO's FlGratisDbaCustId
                // property. rsToDto reads the same column back into that same property.
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "LEGACY_DBA_CUST_ID", fleetHistDto.FlGratisDbaCustId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "CRED_LANG_PREF", fleetHistDto.CredLangPref);
                // CUSTOM_HARVEST_F, AUDIT_POTENTIAL_F, CMV_FL_TYPE, the four name parts,
                // CASH_ONLY_F and WORKSTATION_ID all turn null into an empty string. The date
                // fields around them, INS_EFF_DT, POA_EFF_DT and POA_EXP_DT, are passed through
                // unchanged.
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "CUSTOM_HARVEST_F", fleetHistDto.CustomHarvestF == null ? string.Empty : fleetHistDto.CustomHarvestF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_VEH_COUNT", fleetHistDto.VehicleCount);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "AUDIT_POTENTIAL_F", fleetHistDto.AuditPotentialF == null ? string.Empty : fleetHistDto.AuditPotentialF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "CMV_FL_TYPE", fleetHistDto.CMVFleetType == null ? string.Empty : fleetHistDto.CMVFleetType);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FIRST_NAME", fleetHistDto.FirstName == null ? string.Empty : fleetHistDto.FirstName);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "MIDDLE_NAME", fleetHistDto.MiddleName == null ? string.Empty : fleetHistDto.MiddleName);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "LAST_NAME", fleetHistDto.LastName == null ? string.Empty : fleetHistDto.LastName);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "NAME_SUFFIX", fleetHistDto.NameSuffix == null ? string.Empty : fleetHistDto.NameSuffix);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "INS_EFF_DT", fleetHistDto.InsuranceEffDt);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "CASH_ONLY_F", fleetHistDto.CashOnlyF == null ? string.Empty : fleetHistDto.CashOnlyF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "WORKSTATION_ID", fleetHistDto.WorkstationId == null ? string.Empty : fleetHistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "POA_EFF_DT", fleetHistDto.PoaEffDt);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "POA_EXP_DT", fleetHistDto.PoaExpDt);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "INS_COMPANY_CD", fleetHistDto.InsuaranceComCode);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "MOBILE_IND", fleetHistDto.MobileIND);
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "ACTUAL_MLG_VERIFIED_F", fleetHistDto.ActualDistanceVerified);
                // This is the 74th parameter, which leaves j at 74 and equal to the array length.
                _daoImpl.PopulateIDbDataParameter(dataParameters[j++], "FL_RIN", fleetHistDto.getFlRin());

                // The parameters must be attached before execution. Leaving AddRange out would
                // send the statement with no values for its placeholders.
                _daoImpl.AddRange(cmd, dataParameters);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // A provider error is logged as fatal with the DTO rendered by
                // SerializationUtil.InvokeMethods, so the failing row's data reaches the log
                // together with the provider's message.
                logger.fatal("Exception occured in FleetHistDaoSql.setFleetHist()" +
                    "-Data[" + SerializationUtil.InvokeMethods(fleetHistDto) +"] " +
                    "Exception@" + e.Message, e);
                // The rethrow wraps the DbException in a plain Exception with the original as its
                // inner exception. Callers therefore cannot catch DbException directly and must
                // inspect InnerException.
                throw new Exception("Exception @FleetHistDaoSql.setFleetHist() @" + e.Message, e);
            }
            catch (Exception e)
            {
                // Catches non-provider failures in the same way: an index overflow in the
                // parameter array, a null DTO, or a failure inside the IDao helpers. It produces
                // the same log text and the same wrapping.
                logger.fatal("Exception occured in FleetHistDaoSql.setFleetHist()" +
                    "-Data[" + SerializationUtil.InvokeMethods(fleetHistDto) + "] " +
                    "Exception@" + e.Message, e);
                throw new Exception("Exception @FleetHistDaoSql.setFleetHist() @" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure. The connection is closed before the reader and
                // the command are released. The null checks matter because a failure in
                // getDatabaseConnection leaves conn and cmd null.
                if(conn!=null)
                    conn.Close();
                if(dr!=null)
                    dr.Close();
                if(cmd!=null)
                    cmd.Dispose();
            }
            // Reached only on success, because both catch blocks rethrow.
            logger.debug("Exiting FleetHistDaoSql.setFleetHist()");
        }

        /// <summary>
        /// Maps the reader's current row into a new FleetHistDto. It does not call Read itself, so
        /// callers must have advanced the reader to a row first. A null reader returns null, and
        /// every other input produces a DTO with all fields set from the row. Columns are looked up
        /// by name through the IDao's typed getters, so this mapper works with the SELECT * queries
        /// below whatever their column order.
        /// </summary>
        private FleetHistDto rsToDto(IDataReader rs)
        {
            logger.debug("entering FleetHistDaoSql.rsToDto()");
            FleetHistDto histDto = null;
            if (rs != null)
            {
                histDto = new FleetHistDto();
                histDto.setAbrInd(_daoImpl.getStringValue(rs,"ABR_IND"));
                // ACCOUNT_NBR is read as an int, while OLD_ACCOUNT_NBR at 350 is read as a long.
                // The two account numbers therefore travel in different numeric types.
                int value = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                histDto.setAccountNumber(value);
                histDto.setAllocatedFltF(_daoImpl.getStringValue(rs, "ALLOCATED_FL_F"));
                string bndStr ="";
                bndStr = _daoImpl.getStringValue(rs, "BONDHOLDER_F");
                histDto.setBondHolder(bndStr);
                string comment = "";
                comment = _daoImpl.getStringValue(rs, "MCS_COMMENT");
                histDto.setComment(comment);
                string commodClass = "";
                commodClass = _daoImpl.getStringValue(rs, "COMMODITY_CLASS_IND");
                histDto.setCommodityClass(commodClass);
                string contactPerson = "";
                contactPerson = _daoImpl.getStringValue(rs, "FL_CONTACT_NAME");
                histDto.setContactPerson(contactPerson);
                string dba="";
                dba = _daoImpl.getStringValue(rs, "FL_DBA_NAME");
                histDto.setDba(dba);
                histDto.setDbaAcronym(_daoImpl.getStringValue(rs,"FL_DBA_SHORT_NAME"));
                string em = "";
                em = _daoImpl.getStringValue(rs, "EMAIL_ADDR");
                // The e-mail address is the only plain string column that is trimmed on every
                // read. Phone is trimmed only when kept, and fax is trimmed only for the
                // comparison.
                histDto.setEmailAddress(em.Trim());
                string ext = _daoImpl.getStringValue(rs, "FL_PHONE_EXT");
                histDto.setExtension(ext);
                string fa = "";
                // The trimmed text is compared with the four-letter word null, which turns a
                // stored text null into an empty fax number. Any other value is kept as read,
                // untrimmed; the column is read twice for this.
                if (_daoImpl.getStringValue(rs, "FL_FAX").Trim() != "null")
                    fa = _daoImpl.getStringValue(rs, "FL_FAX");
                histDto.setFaxNumber(fa);
                DateTime flEffDate = _daoImpl.getDateTimeValue(rs, "FL_EFF_DT");
                histDto.setFleetEffectiveDate(flEffDate);
                // FL_NBR and the three expiry parts at 338 to 342 are read as short, matching the
                // Int16 key parameters taken by the single-row lookups and the deletes.
                short value2 = _daoImpl.getShortValue(rs, "FL_NBR");
                histDto.setFleetNumber(value2);
                histDto.setFleetServiseTs(_daoImpl.getDateTimeValue(rs, "FL_SRVC_TS"));
                string flStatus="";
                flStatus = _daoImpl.getStringValue(rs, "FL_STATUS_IND");
                histDto.setFleetStatus(flStatus);
                string flType = "";
                flType = _daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND");
                histDto.setFleetType(flType);
                // The expiry date is kept as three separate shorts (day, month and four-digit
                // year), never combined into a DateTime.
                short day = _daoImpl.getShortValue(rs, "FL_EXP_DAY");
                histDto.setFltExpDay(day);
                short month = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                histDto.setFltExpMonth(month);
                short year = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                histDto.setFltExpYear(year);
                histDto.setGraceD(_daoImpl.getDateTimeValue(rs, "GRACE_DT"));
                string iftaMlg = "";
                iftaMlg = _daoImpl.getStringValue(rs, "IFTA_MLG_F");
                histDto.setIftaMileage(iftaMlg);
                histDto.setInsuranceComName(_daoImpl.getStringValue(rs,"INS_COMPANY_NAME"));
                histDto.setInsurancePolicyNo(_daoImpl.getStringValue(rs,"INS_POLICY_NBR"));
                // OLD_ACCOUNT_NBR and OLD_FL_NBR are copied as read, with no check against the
                // current account and fleet numbers.
                histDto.setOldAccountNbr(_daoImpl.getLongValue(rs,"OLD_ACCOUNT_NBR"));
                histDto.setOldFltNbr(_daoImpl.getShortValue(rs,"OLD_FL_NBR"));
                histDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs,"LAST_UPD_TS"));
                histDto.setNextYearBondF(_daoImpl.getStringValue(rs,"NEXT_YEAR_BOND_F"));

                histDto.setFirstOperationDate(_daoImpl.getDateTimeValue(rs, "FIRST_OPERATION_DT"));
                histDto.setLastAuditDate(_daoImpl.getDateTimeValue(rs, "LAST_AUDIT_DT"));
                histDto.setAuditFlag(_daoImpl.getStringValue(rs, "AUDIT_F"));
                histDto.setNaicNbr(_daoImpl.getIntValue(rs, "NAIC_NO"));
				histDto.CredLangPref=_daoImpl.getStringValue(rs,"CRED_LANG_PREF");

                string phone = "";
                phone = _daoImpl.getStringValue(rs, "FL_PHONE");
                // A phone value is kept, trimmed, only if it is longer than 7 characters before
                // trimming; anything else becomes empty. For example, an 8-character value
                // survives, while a 7-character value becomes an empty string.
                if (phone != null && phone.Length > 7)
                {
                    histDto.setPhoneNumber(phone.Trim());
                }
                else
                {
                    histDto.setPhoneNumber("");
                }
                histDto.setPwrOfAttorney(_daoImpl.getStringValue(rs,"PWR_OF_ATTORNEY_F"));
                histDto.setRegAcronym(_daoImpl.getStringValue(rs,"REG_SHORT_NAME"));
                string reg = "";
                reg = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                histDto.setRegistrationName(reg);
                histDto.setRenewalRecvD(_daoImpl.getDateTimeValue(rs, "RENEWAL_RCVD_DT"));
                histDto.setSrvcProviderId(_daoImpl.getIntValue(rs,"SRVC_PRVDR_ID"));
                DateTime statusEffDate = _daoImpl.getDateTimeValue(rs, "FL_STATUS_EFF_DT");
                histDto.setStatusEffectiveDate(statusEffDate);
                // TIN is read as an int, like USDOT_NBR below. This matches the numeric values
                // that setFleetHist binds through getTinNumber and getUsdotNumber.
                int tin = _daoImpl.getIntValue(rs, "TIN");
                histDto.setTinNumber(tin);
                string tinType = _daoImpl.getStringValue(rs, "TIN_TYPE");
                histDto.setTinType(tinType);
                histDto.setTrailerf(_daoImpl.getStringValue(rs,"TRAILER_F"));
                int usdotNbr = _daoImpl.getIntValue(rs, "USDOT_NBR");
                histDto.setUsdotNumber(usdotNbr);
                histDto.setUserId(_daoImpl.getStringValue(rs,"LAST_UPD_USERID"));
                histDto.setEFillerF(_daoImpl.getStringValue(rs,"E_FILLER_F"));
                histDto.setWyIntraStF(_daoImpl.getStringValue(rs,"WY_INTRA_STATE_F"));
                histDto.setAllocatedFltF(_daoImpl.getStringValue(rs,"ALLOCATED_FL_F"));
                histDto.FlCellNbr = _daoImpl.getStringValue(rs, "FL_CELL_NBR");
                histDto.FlCvor = _daoImpl.getIntValue(rs, "FL_CVOR");
                histDto.CourierAcctNbr = _daoImpl.getStringValue(rs, "COURIER_ACCT_NBR");
                histDto.CourierN = _daoImpl.getStringValue(rs, "COURIER_N");
                histDto.IftaNoAcctF = _daoImpl.getStringValue(rs, "IFTA_NO_ACCT_F");
                histDto.IftaAcctNbr = _daoImpl.getStringValue(rs, "IFTA_ACCT_NBR");
                histDto.InsExpDt = _daoImpl.getDateTimeValue(rs, "INS_EXP_DT");
                // LEGACY_DBA_CUST_ID is read back into FlGratisDbaCustId, the same pairing
                // setFleetHist uses when writing.
                histDto.FlGratisDbaCustId = _daoImpl.getIntValue(rs, "LEGACY_DBA_CUST_ID");
                histDto.SrvcLocation = _daoImpl.getStringValue(rs, "SRVC_LOCATION");
                histDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                histDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                histDto.CustomHarvestF = _daoImpl.getStringValue(rs, "CUSTOM_HARVEST_F");
                histDto.VehicleCount = _daoImpl.getIntValue(rs, "FL_VEH_COUNT");
                histDto.AuditPotentialF = _daoImpl.getStringValue(rs, "AUDIT_POTENTIAL_F");
                histDto.CMVFleetType = _daoImpl.getStringValue(rs, "CMV_FL_TYPE");
                histDto.FirstName = _daoImpl.getStringValue(rs, "FIRST_NAME");
                histDto.MiddleName = _daoImpl.getStringValue(rs, "MIDDLE_NAME");
                histDto.LastName = _daoImpl.getStringValue(rs, "LAST_NAME");
                histDto.NameSuffix = _daoImpl.getStringValue(rs, "NAME_SUFFIX");
                histDto.InsuranceEffDt = _daoImpl.getDateTimeValue(rs, "INS_EFF_DT");
                histDto.CashOnlyF = _daoImpl.getStringValue(rs, "CASH_ONLY_F");
                histDto.PoaEffDt = _daoImpl.getDateTimeValue(rs, "POA_EFF_DT");
                histDto.PoaExpDt = _daoImpl.getDateTimeValue(rs, "POA_EXP_DT");
                histDto.MobileIND = _daoImpl.getStringValue(rs, "MOBILE_IND");
                histDto.ActualDistanceVerified = _daoImpl.getStringValue(rs, "ACTUAL_MLG_VERIFIED_F");
                // FL_RIN is the last column mapped, matching its place as the final parameter of
                // the insert.
                histDto.setFlRin(_daoImpl.getIntValue(rs, "FL_RIN"));

            }
            logger.debug("exiting FleetHistDaoSql.rsToDto()");
            // Null only when rs was null; otherwise a filled DTO.
            return histDto;

        }

        #region INQUIRY TREE
        /// <summary>
        /// This CTE numbers the period's rows by FL_SRVC_TS, newest first, so rnum 1 is the latest
        /// service timestamp. Rows with equal timestamps get an order the database picks. It yields
        /// only rnum, LAST_UPD_TS and FL_SRVC_TS, and it is usable only when joined with the
        /// TREE2_NEW text that follows it.
        /// </summary>
        private static string SQL_FETCH_FLEET_HIST_INQUIRY_TREE1_NEW = "WITH TEMPDATA AS("
           + "SELECT row_number() over (ORDER BY FL_SRVC_TS DESC) rnum,LAST_UPD_TS,FL_SRVC_TS "
           + "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_HIST "
            + "WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN "
                    + "AND FL_NBR= @FL_NBR_IN "
                    + "AND FL_EXP_CCYY= @FL_EXP_CCYY_IN "
                    + "AND FL_EXP_MM= @FL_EXP_MM_IN )";
        /// <summary>
        /// Selects one 1-based page of the numbered rows. For example, STARTINDEX 2 and COUNT 10
        /// give rnum 11 to 20. STARTINDEX 0 gives a range of 1 minus COUNT up to 0, and COUNT 0
        /// gives 1 to 0, so both return no rows.
        /// </summary>
        private static string SQL_FETCH_FLEET_HIST_INQUIRY_TREE2_NEW =
            "select * from TEMPDATA "
           + "where rnum between ( @STARTINDEX - 1) * ( @COUNT) + 1 and ( @STARTINDEX) * ( @COUNT)";

        private static string SQL_FETCH_FLEET_HIST_INQUIRY_TREE1 =
                     "SELECT LAST_UPD_TS,FL_SRVC_TS "
            + "         FROM " + SCHEMA_TRANS + ".MCS_IR_FL_HIST "
            + "                WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN "
                    + "AND FL_NBR= @FL_NBR_IN "
                    + "AND FL_EXP_CCYY= @FL_EXP_CCYY_IN "
                    + "AND FL_EXP_MM= @FL_EXP_MM_IN ORDER BY FL_SRVC_TS DESC";

        /// <summary>
        /// Counts the rows with the same four-key filter as the paging query. The result column is
        /// aliased COUNT, and fetchFleetHistCountForInquiryTree reads it back by that name.
        /// </summary>
        private static string SQL_FETCH_FLEET_HIST_INQUIRY_TREE2 =
                        "SELECT COUNT(*) COUNT FROM " + SCHEMA_TRANS + ".MCS_IR_FL_HIST "
                   + "        WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN "
                   + "        AND FL_NBR= @FL_NBR_IN "
                   + "        AND FL_EXP_CCYY= @FL_EXP_CCYY_IN "
                   + "        AND FL_EXP_MM= @FL_EXP_MM_IN";

        /// <summary>
        /// Returns every column of every history row for one fleet expiry period, newest service
        /// timestamp first, for the list built by getHistFleets.
        /// </summary>
        private static string SQL_FETCH_FLEET_HIST = "SELECT *"
                        + "                FROM                                            "
                         + "               " + SCHEMA_TRANS + ".MCS_IR_FL_HIST                  "
                        + "                 WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN              "
                        + "                 AND FL_NBR= @FL_NBR_IN                          "
                        + "                 AND FL_EXP_CCYY= @FL_EXP_CCYY_IN                "
                        + "                 AND FL_EXP_MM= @FL_EXP_MM_IN                    "
                        + "                 ORDER BY FL_SRVC_TS DESC";
        /// <summary>
        /// Returns one page of service and update timestamps for the fleet period as a DataSet
        /// filled by a data adapter. Callers pair it with fetchFleetHistCountForInquiryTree to know
        /// how many pages exist. A page past the end yields no rows rather than an error.
        /// </summary>
        public DataSet fetchFleetHistForInquiryTree(Int32 acctNbr, Int32 fltYy, Int32 fltMm, Int32 fltNbr, int startIndex, int count)
        {
            logger.debug("entering FleetHistDaoSql.fetchFleetHistForInquiryTree()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            DataSet dsForTree = new DataSet();
            IDbDataAdapter da = null;


            // This dictionary exists only so the catch block can log the inputs. It plays no part
            // in the query.
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("acctNbr", acctNbr);
            paraList.Add("fltYy", fltYy);
            paraList.Add("fltMm", fltMm);
            paraList.Add("fltNbr", fltNbr);
            paraList.Add("startIndex", startIndex);
            paraList.Add("count", count);

            // The CTE text and the paging SELECT are joined into one batch, because the TEMPDATA
            // name exists only inside a single statement.
            string fetchQuery = SQL_FETCH_FLEET_HIST_INQUIRY_TREE1_NEW + SQL_FETCH_FLEET_HIST_INQUIRY_TREE2_NEW;

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, fetchQuery);

                // Six parameters: the four period keys shared with the other queries, plus
                // STARTINDEX and COUNT for the rnum range.
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", acctNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fltYy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fltMm);
                _daoImpl.PopulateIDbDataParameter(dataParameters[4], "STARTINDEX", startIndex);
                _daoImpl.PopulateIDbDataParameter(dataParameters[5], "COUNT", count);


                _daoImpl.AddRange(cmd, dataParameters);

                // The adapter runs the command itself, so no reader is opened here. Fill puts the
                // result into a table inside dsForTree.
                da.SelectCommand = cmd;
                da.Fill(dsForTree);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetHistDaoSql.fetchFleetHistForInquiryTree()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" +
                    "@" + e.Message, e);
                // Every failure, whether from the provider or not, goes through this single catch
                // and comes back wrapped with the original as its inner exception.
                throw new Exception("Exception @ FleetHistDaoSql.fetchFleetHistForInquiryTree() @ " + e.Message, e);
            }
            finally
            {
                // The adapter is not closed here, only the connection and the command.
                if (conn != null)
                    conn.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting FleetHistDaoSql.fetchFleetHistForInquiryTree()");
            return dsForTree;

        }

        /// <summary>
        /// Returns the number of history rows for the fleet period, which is the total that the
        /// paged inquiry-tree query walks through. It reads the single COUNT row with a reader and
        /// returns 0 if no row is read.
        /// </summary>
        public int fetchFleetHistCountForInquiryTree(Int32 acctNbr, Int32 fltYy, Int32 fltMm, Int32 fltNbr)
        {
            logger.debug("entering FleetHistDaoSql.fetchFleetHistCountForInquiryTree()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int count = 0;

            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("acctNbr", acctNbr);
            paraList.Add("fltYy", fltYy);
            paraList.Add("fltMm", fltMm);
            paraList.Add("fltNbr", fltNbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FLEET_HIST_INQUIRY_TREE2);

                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", acctNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fltYy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fltMm);
                _daoImpl.AddRange(cmd, dataParameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // Convert.ToInt32 accepts whichever numeric type the provider returns for
                    // COUNT(*).
                    count = Convert.ToInt32(rs["COUNT"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetHistDaoSql.fetchFleetHistCountForInquiryTree()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" +
                    "@" + e.Message, e);
                throw new Exception("Exception @ FleetHistDaoSql.fetchFleetHistCountForInquiryTree() @ " + e.Message, e);
            }
            finally
            {           
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting FleetHistDaoSql.fetchFleetHistCountForInquiryTree()");
            return count;

        }

        /// <summary>
        /// Loads every history row of the fleet period as full DTOs, newest service timestamp
        /// first. No rows gives an empty array, never null.
        /// </summary>
        public FleetHistDto[] getHistFleets(Int32 acctNbr, Int32 fltYy, Int32 fltMm, Int32 fltNbr)
        {
            logger.debug("entering FleetHistDaoSql.getHistFleets()");

            FleetHistDto histDto = null;

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;
            ArrayList histDtos = new ArrayList();

            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("acctNbr", acctNbr);
            paraList.Add("fltYy", fltYy);
            paraList.Add("fltMm", fltMm);
            paraList.Add("fltNbr", fltNbr);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_FLEET_HIST);

                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
                _daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", acctNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fltYy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fltMm);

                _daoImpl.AddRange(dbCmd, dataParameters);

                rs = dbCmd.ExecuteReader();
                // rsToDto runs once per row the reader returns, and the ArrayList keeps the
                // database's order.
                while (rs.Read())
                {
                    histDto = rsToDto(rs);
                    histDtos.Add(histDto);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetHistDaoSql.getHistFleets()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" +
                    "@" + e.Message, e);
                throw new Exception("Exception @ FleetHistDaoSql.getHistFleets() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            histDtos.TrimToSize();
            logger.debug("exiting FleetHistDaoSql.getHistFleets()");
            // ToArray with typeof(FleetHistDto) produces a typed array from the untyped list. The
            // cast is valid because only rsToDto results are added.
            return (FleetHistDto[])histDtos.ToArray(typeof(FleetHistDto));
        }
        #endregion
        #region GET FLEET HISTORY
        /// <summary>
        /// Matches one row by the four period keys plus an exact FL_SRVC_TS equality, so the
        /// DateTime passed in must match the stored value exactly.
        /// </summary>
        private static string SQL_GET_FLEET_HIST = "SELECT *"
                     + "             "
                     + "                FROM                                             "
                     + "               " + SCHEMA_TRANS + ".MCS_IR_FL_HIST                    "
                     + "                 WHERE  ACCOUNT_NBR= @ACCOUNT_NBR_IN              "
                     + "                         AND FL_NBR= @FL_NBR_IN                   "
                     + "                         AND FL_EXP_CCYY= @FL_EXP_CCYY_IN         "
                     + "                         AND FL_EXP_MM= @FL_EXP_MM_IN             "
                     + "                         AND FL_SRVC_TS = @FL_SRVC_TS_IN";

        /// <summary>
        /// Returns the history row whose service timestamp equals fleetSerTs exactly, or null if
        /// none matches.
        /// </summary>
        public FleetHistDto getFleetHistry(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpCcYy, Int16 fleetExpMm, DateTime fleetSerTs)
        {
            logger.debug("entering FleetHistDaoSql.getFleetHistry()");

            FleetHistDto fltHistDto = null;

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;

            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("accountNumber", accountNumber);
            paraList.Add("fleetNumber", fleetNumber);
            paraList.Add("fleetExpCcYy", fleetExpCcYy);
            paraList.Add("fleetExpMm", fleetExpMm);
            paraList.Add("fleetSerTs", fleetSerTs);

            try
            {
                string sql = SQL_GET_FLEET_HIST;
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);

                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParameters[4], "FL_SRVC_TS_IN", fleetSerTs);

                _daoImpl.AddRange(dbCmd, dataParameters);

                rs = dbCmd.ExecuteReader();
                // Only the first row is mapped, so if the five keys match more than one row, the
                // rest are ignored.
                if (rs.Read())
                {
                    fltHistDto = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetHistDaoSql.getFleetHistry()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" +
                    "@" + e.Message, e);
                throw new Exception("Exception @ FleetHistDaoSql.getFleetHistry() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            logger.debug("exiting FleetHistDaoSql.getFleetHistry()");
            return fltHistDto;
        }
        #endregion
        #region GET FLEET HISTORY (FOR INQUIRY)
        /// <summary>
        /// Compares the timestamp as text: SQL Server's CONVERT style 21 renders FL_SRVC_TS as
        /// yyyy-mm-dd hh:mi:ss.mmm. The parameter must therefore be a string in exactly that form,
        /// with three fractional digits.
        /// </summary>
        private static string SQL_GET_FLEET_HIST_INQUIRY = "SELECT *"
                    + "                         "
                     + "                FROM                                             "
                     + "               " + SCHEMA_TRANS + ".MCS_IR_FL_HIST                    "
                     + "                 WHERE  ACCOUNT_NBR= @ACCOUNT_NBR_IN              "
                     + "                 AND FL_NBR= @FL_NBR_IN                           "
                     + "                 AND FL_EXP_CCYY= @FL_EXP_CCYY_IN                 "
                     + "                 AND FL_EXP_MM= @FL_EXP_MM_IN                     "
                     + "                 AND convert(VARCHAR,FL_SRVC_TS, 21)=@FL_SRVC_TS";

        /// <summary>
        /// The subquery finds the largest FL_SRVC_TS of the period, and the outer query returns the
        /// row or rows carrying it. The {0} slot is filled by string.Format, either with an extra
        /// upper-bound condition or with nothing. If no row qualifies, MAX is NULL, the equality
        /// fails and no row comes back.
        /// </summary>
        private static string SQL_GET_FLEET_PREV_HIST_INQUIRY = "SELECT *"
                     + "                         "
                     + "                FROM                                             "
                     + "               " + SCHEMA_TRANS + ".MCS_IR_FL_HIST                    "
                     + "                 WHERE  ACCOUNT_NBR= @ACCOUNT_NBR_IN              "
                     + "                 AND FL_NBR= @FL_NBR_IN                           "
                     + "                 AND FL_EXP_CCYY= @FL_EXP_CCYY_IN                 "
                     + "                 AND FL_EXP_MM= @FL_EXP_MM_IN                     "
                     + "                 AND FL_SRVC_TS =(SELECT MAX(FL_SRVC_TS) FROM " + SCHEMA_TRANS + ".MCS_IR_FL_HIST "
                     + "                 WHERE  ACCOUNT_NBR= @ACCOUNT_NBR_IN              "
                     + "                 AND FL_NBR= @FL_NBR_IN                           "
                     + "                 AND FL_EXP_CCYY= @FL_EXP_CCYY_IN                 "
                     + "                 AND FL_EXP_MM= @FL_EXP_MM_IN  {0}  ) ";

        /// <summary>
        /// Looks up one history row by a service timestamp given as a string, for example one that
        /// came from a screen. Returns null if no row matches.
        /// </summary>
        public FleetHistDto getFleetHistryforInquiry(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpCcYy, Int16 fleetExpMm, string fleetSerTs)
        {
            logger.debug("entering FleetHistDaoSql.getFleetHistryforInquiry()");

            FleetHistDto fltHistDto = null;

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;

            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("accountNumber", accountNumber);
            paraList.Add("fleetNumber", fleetNumber);
            paraList.Add("fleetExpCcYy", fleetExpCcYy);
            paraList.Add("fleetExpMm", fleetExpMm);
            paraList.Add("fleetSerTs", fleetSerTs);

            try
            {
                string sql = SQL_GET_FLEET_HIST_INQUIRY;
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);

                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMm);
                // Drops the last three characters before comparing, so the input must carry three
                // more characters than style 21 output. For example, a 26-character value with six
                // fractional digits becomes 23 characters. An input under three characters makes
                // Substring throw, and a null input throws too; both are rethrown wrapped by the
                // catch below.
                _daoImpl.PopulateIDbDataParameter(dataParameters[4], "FL_SRVC_TS", fleetSerTs.Substring(0, fleetSerTs.Length - 3));

                _daoImpl.AddRange(dbCmd, dataParameters);

                rs = dbCmd.ExecuteReader();
                if (rs.Read())
                {
                    fltHistDto = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetHistDaoSql.getFleetHistryforInquiry()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" +
                    "@" + e.Message, e);
                throw new Exception("Exception @ FleetHistDaoSql.getFleetHistryforInquiry() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            logger.debug("exiting FleetHistDaoSql.getFleetHistryforInquiry()");
            return fltHistDto;
        }


        /// <summary>
        /// With a timestamp, returns the latest row strictly earlier than it, that is, the previous
        /// history entry. Without one, returns the period's latest row. In both cases it returns
        /// null when no such row exists.
        /// </summary>
        public FleetHistDto getFleetHistryforInquiryByFlSrvcTs(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpCcYy, Int16 fleetExpMm, DateTime? fleetSerTs)
        {
            logger.debug("entering FleetHistDaoSql.getFleetHistryforInquiryByFlSrvcTs()");

            FleetHistDto fltHistDto = null;

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;

            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("accountNumber", accountNumber);
            paraList.Add("fleetNumber", fleetNumber);
            paraList.Add("fleetExpCcYy", fleetExpCcYy);
            paraList.Add("fleetExpMm", fleetExpMm);
            paraList.Add("fleetSerTs", fleetSerTs);
            // Starts at the four key parameters and rises to five only when the timestamp
            // condition is added, so the parameter array always fits the SQL text exactly.
            int paramCount = 4;

            try
            {
                string sql = SQL_GET_FLEET_PREV_HIST_INQUIRY;
                if (fleetSerTs.HasValue)
                {
                    // The upper bound sits inside the MAX subquery, so the result is the row just
                    // before fleetSerTs, never a row at or after it.
                    sql = string.Format(SQL_GET_FLEET_PREV_HIST_INQUIRY, "AND FL_SRVC_TS < @FL_SRVC_TS");
                    paramCount++;
                }
                else
                {
                    // An empty fill leaves the subquery with only the four keys, so MAX picks the
                    // newest row of the period.
                    sql = string.Format(SQL_GET_FLEET_PREV_HIST_INQUIRY, "");
                }
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);

                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(dbCmd, paramCount);
                _daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMm);
                // Filled only on the same condition that added @FL_SRVC_TS to the SQL, which keeps
                // the names in the parameter array and the names in the text in step.
                if (fleetSerTs.HasValue)
                    _daoImpl.PopulateIDbDataParameter(dataParameters[4], "FL_SRVC_TS", fleetSerTs.Value);


                _daoImpl.AddRange(dbCmd, dataParameters);

                rs = dbCmd.ExecuteReader();
                if (rs.Read())
                {
                    fltHistDto = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetHistDaoSql.getFleetHistryforInquiryByFlSrvcTs()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" +
                    "@" + e.Message, e);
                throw new Exception("Exception @ FleetHistDaoSql.getFleetHistryforInquiryByFlSrvcTs() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            logger.debug("exiting FleetHistDaoSql.getFleetHistryforInquiryByFlSrvcTs()");
            return fltHistDto;
        }
        #endregion

        /// <summary>
        /// Deletes the single history row that matches the four period keys and an exact service
        /// timestamp.
        /// </summary>
        private static string SQL_REMOVE_FLEET_HIST = " DELETE  "
                     + "                     FROM " + SCHEMA_TRANS + ".MCS_IR_FL_HIST "
                     + "                     WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN "
                     + "                     AND FL_NBR= @FL_NBR_IN "
                     + "                     AND FL_EXP_CCYY= @FL_EXP_CCYY_IN "
                     + "                     AND FL_EXP_MM= @FL_EXP_MM_IN "
                     + "                     AND FL_SRVC_TS =@FL_SRVC_TS_IN ";

        /// <summary>
        /// Removes at most the rows whose timestamp equals fleetSerTs exactly. Matching nothing is
        /// not an error, and no row count is returned.
        /// </summary>
        public void removeFleetHist(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpCcYy, Int16 fleetExpMm, DateTime fleetSerTs)
        {
            logger.debug("entering FleetHistDaoSql.removeFleetHist()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;

            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("accountNumber", accountNumber);
            paraList.Add("fleetNumber", fleetNumber);
            paraList.Add("fleetExpCcYy", fleetExpCcYy);
            paraList.Add("fleetExpMm", fleetExpMm);
            paraList.Add("fleetSerTs", fleetSerTs);

            try
            {
                string sql = SQL_REMOVE_FLEET_HIST;
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);

                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
                _daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(dataParameters[4], "FL_SRVC_TS_IN", fleetSerTs);

                _daoImpl.AddRange(dbCmd, dataParameters);

                // The affected-row count returned here is ignored.
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetHistDaoSql.removeFleetHist()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" +
                    "@" + e.Message, e);
                throw new Exception("Exception @ FleetHistDaoSql.removeFleetHist() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            logger.debug("exiting FleetHistDaoSql.removeFleetHist()");
        }

        /// <summary>
        /// Has no timestamp condition, so it deletes every history row of the fleet expiry period.
        /// </summary>
        private static string SQL_REMOVE_FLEET_HIST2 = " DELETE  "
                     + "                     FROM " + SCHEMA_TRANS + ".MCS_IR_FL_HIST "
                     + "                     WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN "
                     + "                     AND FL_NBR= @FL_NBR_IN "
                     + "                     AND FL_EXP_CCYY= @FL_EXP_CCYY_IN "
                     + "                     AND FL_EXP_MM= @FL_EXP_MM_IN";
        /// <summary>
        /// This overload wipes the whole history of one account, fleet number and expiry year and
        /// month. It uses the same log and exception text as the single-row overload, so the two
        /// can only be told apart in the log by the parameters listed.
        /// </summary>
        public void removeFleetHist(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpCcYy, Int16 fleetExpMm)
        {
            logger.debug("entering FleetHistDaoSql.removeFleetHist()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;

            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("accountNumber", accountNumber);
            paraList.Add("fleetNumber", fleetNumber);
            paraList.Add("fleetExpCcYy", fleetExpCcYy);
            paraList.Add("fleetExpMm", fleetExpMm);

            try
            {

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_REMOVE_FLEET_HIST2);

                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
                _daoImpl.PopulateIDbDataParameter(dataParameters[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dataParameters[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[3], "FL_EXP_MM_IN", fleetExpMm);

                _daoImpl.AddRange(dbCmd, dataParameters);

                // Runs as a single statement, so every matching row is removed by one DELETE. An
                // empty period deletes nothing and raises no error.
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetHistDaoSql.removeFleetHist()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" +
                    "@" + e.Message, e);
                throw new Exception("Exception @ FleetHistDaoSql.removeFleetHist() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            logger.debug("exiting FleetHistDaoSql.removeFleetHist()");
        }
    }
}
