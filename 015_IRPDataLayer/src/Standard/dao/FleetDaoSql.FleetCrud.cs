/*
 * Reads, inserts, updates and deletes fleet rows through the shared _daoImpl helper, which
 * supplies connections, commands and parameters. Each public method opens its own connection,
 * builds a command from a SQL constant held elsewhere in the partial class and binds named
 * parameters. It then either maps reader rows into FleetDto or OrigApplFleetDto objects through
 * rsToDto and rsToOrigApplDto, or runs a non-query. insertFleet and updateFleet share
 * setStatement, so both commands receive the same 76 parameters. Failures are logged at fatal
 * level, with the inputs or the serialized DTO where the method collects them, and rethrown as a
 * plain Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao {
   public partial class FleetDaoSql : BasicDao, FleetDao {

      /// Used for setting the values to the insert and update statements.
      private void setStatement(String methodName, IDbCommand pStmt, FleetDto fleetDto) {
         // Parameters are bound only when methodName is null; any other value returns without
         // adding anything to the command. Both callers in this file, insertFleet and updateFleet,
         // pass null.
         if (null == methodName) {
            // The array size must equal the number of PopulateIDbDataParameter calls below, which
            // is 76. Adding a column without raising this count makes paramArray[i++] run past the
            // end and throw IndexOutOfRangeException.
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(pStmt, 76);
            // i is the running slot index, so the order of the calls below only decides which
            // array slot holds which value; the name passed with each value is what ties it to the
            // SQL.
            int i = 0;
            // Most parameter names are the column name plus the suffix _IN. Each name has to match
            // a placeholder in SQL_INS_FLT_TBL and SQL_FLEET_UPDATE exactly, so a name that has no
            // suffix further down must keep it that way unless the SQL text changes as well.
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.ACCOUNT_NBR + "_IN", fleetDto.getAccountNbr());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_NBR + "_IN", fleetDto.getFleetNbr());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_EXP_CCYY + "_IN", fleetDto.getFltExpYear());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_EXP_MM + "_IN", fleetDto.getFltExpMonth());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_EXP_DAY + "_IN", fleetDto.getFltExpDay());

            // A null, empty or whitespace-only DBA name is stored as a single space; otherwise the
            // trimmed value is stored. Example: "  ABC  " is sent as "ABC", and "   " is sent as "
            // ".
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_DBA_NAME + "_IN", (fleetDto.getDba() == null || fleetDto.getDba().Trim() == "") ? " " : fleetDto.getDba().Trim());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_PHONE + "_IN", fleetDto.getPhNbr());
            // A null bondholder flag becomes a single space, unlike the later string fields, which
            // fall back to string.Empty instead.
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.BONDHOLDER_F + "_IN", (fleetDto.getBondHolder() == null) ? " " : fleetDto.getBondHolder());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.NEXT_YR_BOND_F + "_IN", fleetDto.getNextYearBondF());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.WY_INTRA_ST_F + "_IN", fleetDto.getWyIntraStF());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.IFTA_MLG_F + "_IN", fleetDto.getIftaMileage());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.ALLOCATED_FL_F + "_IN", fleetDto.getAllocatedFltF());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_CONTACT_NAME + "_IN", fleetDto.getContactPerson());

            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_PHONE_EXT + "_IN", fleetDto.getExtension());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_FAX + "_IN", fleetDto.getFaxNbr());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_DBA_SHORT_NAME + "_IN", fleetDto.getDbaAcronym());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.TIN + "_IN", fleetDto.getTinNbr());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.TIN_TYPE + "_IN", fleetDto.getTinType());
            // A null registrant name is sent as an empty string rather than passed through as
            // null.
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.REGISTRANT_NAME + "_IN", (fleetDto.getRegistrationName() == null) ? string.Empty : fleetDto.getRegistrationName());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.REG_SHORT_NAME + "_IN", fleetDto.getRegAcronym());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.E_FILLER_F + "_IN", fleetDto.getEFillerF());
            // This parameter uses the bare EMAIL_ADDR column name with no _IN suffix, unlike its
            // neighbours.
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.EMAIL_ADDR, fleetDto.getEmailId());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.MCS_COMMENT + "_IN", fleetDto.getComment());

            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.USDOT_NBR + "_IN", fleetDto.getUsdotNbr());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_CARRIER_TYPE_IND + "_IN", fleetDto.getFltType());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.COMMODITY_CLASS_IND + "_IN", fleetDto.getCommodityClass());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_STATUS_IND + "_IN", fleetDto.getFltStatus());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.ABR_IND + "_IN", fleetDto.getAbrInd());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_EFF_DT + "_IN", fleetDto.getFltEffDate());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_STATUS_EFF_DT + "_IN", fleetDto.getFltStEffDate());

            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.RENEWAL_RCVD_DT + "_IN", fleetDto.getRenewalRecvDate());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.NO_QUARTERLY_PAYMENT_DT + "_IN", fleetDto.getNoQuartPaymentDt());
            // The last-update timestamp and user id are taken from the DTO as they are; this
            // method does not stamp them itself, so the caller must set them before insert or
            // update.
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.LAST_UPD_TS + "_IN", fleetDto.getLastUpTs());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.LAST_UPD_USERID + "_IN", fleetDto.getUserId());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.SRVC_PRVDR_ID + "_IN", fleetDto.getSrvcProviderId());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.TRAILER_F + "_IN", fleetDto.getTrailerFlag());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.PWR_OF_ATTORNEY_F + "_IN", fleetDto.getPowerOfAttorney());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.INS_COMPANY_NAME + "_IN", fleetDto.getInsuranceComName());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.INS_POLICY_NBR + "_IN", (fleetDto.getInsurancePolicyNo() == null) ? string.Empty : fleetDto.getInsurancePolicyNo());

            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.OLD_ACCOUNT_NBR + "_IN", fleetDto.getOldAccountNbr());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.OLD_FL_NBR + "_IN", fleetDto.getOldFltNbr());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FIRST_OPERATION_DT + "_IN", fleetDto.getFirstOperationDate());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.AUDIT_FLAG + "_IN", fleetDto.getAuditFlag());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.LAST_AUDIT_DT + "_IN", fleetDto.getLastAuditDate());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.NAIC_NO + "_IN", fleetDto.getNaicNbr());

            // From here on most names are bare column names without _IN. Three names are string
            // literals rather than fleetDBColumns members (LEGACY_DBA_CUST_ID, FL_VEH_COUNT,
            // FL_RIN), so they must be kept in step with the SQL text by hand.
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.COURIER_ACCT_NBR, fleetDto.CourierAcctNbr);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.COURIER_N, fleetDto.CourierN);
            // Null-to-empty substitution applies only to the fields written with the ?: pattern,
            // such as SrvcLocation. Other values, including dates such as InsExpDt and numbers
            // such as VehicleCount, are passed exactly as the DTO holds them.
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.SRVC_LOCATION, fleetDto.SrvcLocation != null ? fleetDto.SrvcLocation : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.INS_EXP_DT, fleetDto.InsExpDt);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.IFTA_ACCT_NBR, fleetDto.IftaAcctNbr);

            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.IFTA_NO_ACCT_F, fleetDto.IftaNoAcctF);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_CVOR, fleetDto.FlCvor);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.OFFICE_ID, fleetDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FL_CELL_NBR, fleetDto.FlCellNbr);
            // The parameter named LEGACY_DBA_CUST_ID is filled from FlGratisDbaCustId; the DTO
            // property and the parameter name do not share a name.
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LEGACY_DBA_CUST_ID", fleetDto.FlGratisDbaCustId);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.CRED_LANG_PREF, fleetDto.CredLangPref);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.UCR_PAID_IND, fleetDto.UCRInd != null ? fleetDto.UCRInd : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.CUSTOM_HARVEST_F, fleetDto.CustomHarvestF != null ? fleetDto.CustomHarvestF : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_VEH_COUNT", fleetDto.VehicleCount);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.AUDIT_POTENTIAL_F, fleetDto.AuditPotentialF != null ? fleetDto.AuditPotentialF : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.CMV_FL_TYPE, fleetDto.CMVFleetType != null ? fleetDto.CMVFleetType : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.FIRST_NAME, fleetDto.FirstName != null ? fleetDto.FirstName : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.MIDDLE_NAME, fleetDto.MiddleName != null ? fleetDto.MiddleName : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.LAST_NAME, fleetDto.LastName != null ? fleetDto.LastName : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.NAME_SUFFIX, fleetDto.NameSuffix != null ? fleetDto.NameSuffix : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.INS_EFF_DT, fleetDto.InsuranceEffDt);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.CASH_ONLY_F, fleetDto.CashOnlyF != null ? fleetDto.CashOnlyF : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.WORKSTATION_ID, fleetDto.WorkstationId != null ? fleetDto.WorkstationId : string.Empty);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.POA_EFF_DT, fleetDto.PoaEffDt);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.POA_EXP_DT, fleetDto.PoaExpDt);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.INS_COMPANY_CD, fleetDto.InsuaranceComCode != null ? fleetDto.InsuaranceComCode : string.Empty);

            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.MOBILE_IND, fleetDto.getMobileIND());
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.ACTUAL_MLG_VERIFIED_F, fleetDto.ActualDistanceVerified);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.SALES_TAX_EXEMPT_F, fleetDto.SalesTaxExemptF);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_RIN", fleetDto.FlFleetRin);
            _daoImpl.PopulateIDbDataParameter(paramArray[i++], FleetDto.fleetDBColumns.WITHIN_CITY_F + "_IN", fleetDto.getWithinCityF());
            // All 76 parameters are attached to the command in one call after they are filled, so
            // an exception during population leaves the command with none of them.
            _daoImpl.AddRange(pStmt, paramArray);
         }
      }

      /// Selects a list of non renewed fleets in a particular expiration year and month. Used for Report Module.
      public List<FleetDto> getFleetForNonRenewedReport(
                                                         short flExpYear
                                                       , short flExpMm
                                                       , string fltype
                                                       ) {
         logger.debug("Entering FleetDaoSql.getFleetForNonRenewedReport()");
         IDbConnection connection = null;
         IDbCommand statement = null;
         IDataReader rs = null;
         List<FleetDto> results = new List<FleetDto>();

         String sqlString = string.Empty;
         try {
            int paraCount = 0;
            // Three parameters are always created, including @fltype, even when the type filter
            // below is not appended to the SQL.
            paraCount = 3;
            sqlString = SQL_GET_NONRENEWED_FLEET;

            // The CMV fleet type condition is appended only when StringUtil.isNotBlank accepts
            // fltype. Example: fltype "A" adds AND F.CMV_FL_TYPE=@fltype, while null or "" leaves
            // the query unfiltered by type.
            if (StringUtil.isNotBlank(fltype)) {
               sqlString += " AND F.CMV_FL_TYPE=@fltype";
            }

            // The appended text begins with a closing parenthesis, which has to match one left
            // open by SQL_GET_NONRENEWED_FLEET. It then sorts the rows by expiry year, month,
            // account number and fleet number.
            sqlString +=
                         " )  ORDER BY FL_EXP_CCYY,FL_EXP_MM,ACCOUNT_NBR,FL_NBR";

            connection = _daoImpl.getDatabaseConnection();
            statement = _daoImpl.CreateIDbCommand(connection, sqlString);
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(statement, paraCount);
            // These parameters use bare column names with no _IN suffix, unlike most other queries
            // in this class, so they must match the placeholders of SQL_GET_NONRENEWED_FLEET as
            // written.
            _daoImpl.PopulateIDbDataParameter(paramArray[0], FleetDto.fleetDBColumns.FL_EXP_CCYY, flExpYear);
            _daoImpl.PopulateIDbDataParameter(paramArray[1], FleetDto.fleetDBColumns.FL_EXP_MM, flExpMm);
            _daoImpl.PopulateIDbDataParameter(paramArray[2], "fltype", fltype);
            _daoImpl.AddRange(statement, paramArray);

            rs = statement.ExecuteReader();

            // Every row is mapped by rsToDto, so a query with no matches gives an empty list,
            // never null.
            while (rs.Read()) {
               results.Add(rsToDto(rs));
            }
         }
         catch (Exception dae) {
            // The original exception is logged and kept as the inner exception of the rethrown
            // one, so callers see only the base Exception type with a prefixed message.
            logger.fatal("Exception in  FleetDaoSql.getFleetForNonRenewedReport() " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.getFleetForNonRenewedReport() @ " + dae.Message, dae);
         }
         finally {
            if (connection != null) connection.Close();
            if (rs != null) rs.Close();
            if (statement != null) statement.Dispose();
         }
         logger.debug("exiting FleetDaoSql.getFleetForNonRenewedReport()");
         return results;
      }

      /// Selects the fleet used in the original application. Used for Report Module.
      public List<OrigApplFleetDto> getFleetForOriginalApplication(short flExpYear) {
         logger.debug("Entering FleetDaoSql.getFleetForOriginalApplication()");
         List<OrigApplFleetDto> results = new List<OrigApplFleetDto>();
         IDbConnection dbConn = null;
         IDbCommand ps = null;
         IDataReader rs = null;

         try {
            // Only the expiry year is bound, under FL_EXP_CCYY_IN. Each row is mapped with
            // rsToOrigApplDto rather than rsToDto, and no rows yield an empty list.
            dbConn = _daoImpl.getDatabaseConnection();
            ps = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ORIG_APPL_FL);
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(ps, 1);
            _daoImpl.PopulateIDbDataParameter(paramArray[0], FleetDto.fleetDBColumns.FL_EXP_CCYY + "_IN", flExpYear);
            _daoImpl.AddRange(ps, paramArray);
            rs = ps.ExecuteReader();
            while (rs.Read()) {
               results.Add(rsToOrigApplDto(rs));
            }
         }
         catch (Exception dae) {
            // Only the exception message is logged here; the requested year is not included in the
            // log entry.
            logger.fatal("Exception in  FleetDaoSql.getFleetForOriginalApplication() " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.getFleetForOriginalApplication() @ " + dae.Message, dae);
         }
         finally {
            if (dbConn != null) dbConn.Close();
            if (rs != null) rs.Close();
            if (ps != null) ps.Dispose();
         }
         logger.debug("exiting FleetDaoSql.getFleetForOriginalApplication()");
         return results;
      }

      /// Used for inserting Fleet info for IRP
      public void insertFleet(FleetDto fleetDto) {
         logger.debug("Entering FleetDaoSql.insertFleet()");
         IDbConnection dbConn = null;
         IDbCommand ps = null;
         IDataReader rs = null;

         try {
            dbConn = _daoImpl.getDatabaseConnection();
            // The insert statement gets its whole parameter set from setStatement, and passing
            // null as methodName is what makes setStatement bind anything at all.
            ps = _daoImpl.CreateIDbCommand(dbConn, SQL_INS_FLT_TBL);
            setStatement(null, ps, fleetDto);
            // The affected-row count is discarded; a constraint violation or other database error
            // surfaces only through the catch below.
            ps.ExecuteNonQuery();
         }
         catch (Exception dae) {
            // The DTO is passed through SerializationUtil.InvokeMethods and included in the fatal
            // log text, so the failing record can be traced from the log.
            logger.fatal("Exception in  FleetDaoSql.insertFleet()-Data[" + SerializationUtil.InvokeMethods(fleetDto) + "] Exception @ " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.insertFleet() @ " + dae.Message, dae);
         }
         finally {
            if (dbConn != null) dbConn.Close();
            if (rs != null) rs.Close();
            if (ps != null) ps.Dispose();
         }
         logger.debug("Exiting FleetDaoSql.insertFleet()");
      }

      /// Used for fetching the Fleet Number
      public int fetchFleetNum(int accountNumber) {
         logger.debug("Entering FleetDaoSql.fetchFleetNum()");
         IDbConnection dbConn = null;
         IDbCommand ps = null;
         IDataReader rs = null;
         Dictionary<string, object> logDictionary = new Dictionary<string, object>();
         logDictionary.Add("accountNumber", accountNumber);
         // Starts at 1, so when the query returns no row the account gets fleet number 1.
         int fleetNumber = 1;

         try {
            dbConn = _daoImpl.getDatabaseConnection();
            ps = _daoImpl.CreateIDbCommand(dbConn, SQL_FET_MAX_FL_NBR);
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(ps, 1);
            _daoImpl.PopulateIDbDataParameter(paramArray[0], FleetDto.fleetDBColumns.ACCOUNT_NBR + "_IN", accountNumber);
            for (int i = 0; i < paramArray.Length; i++) {
               ps.Parameters.Add(paramArray[i]);
            }
            rs = ps.ExecuteReader();
            // Only the first row is read, and the next number is LAST_FL_NBR plus one. Example:
            // LAST_FL_NBR 3 gives 4.
            if (rs.Read()) {
               fleetNumber = (_daoImpl.getIntValue(rs, "LAST_FL_NBR") + 1);
            }
         }
         catch (Exception dae) {

            // The account number collected in logDictionary is rendered with GiveStringOfParas, so
            // the failing input appears in the log entry.
            logger.fatal("Exception in  FleetDaoSql.fetchFleetNum() -Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "] Exception @ " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.fetchFleetNum() @ " + dae.Message, dae);
         }
         finally {
            if (dbConn != null) dbConn.Close();
            if (rs != null) rs.Close();
            if (ps != null) ps.Dispose();
         }
         logger.debug("Exiting FleetDaoSql.fetchFleetNum()");
         return fleetNumber;
      }

      ///Fetches the fleet by account number, fleet number and fleet expiry year
      public FleetDto fetchFleet(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm) {
         FleetDto fleetDto = null;
         logger.debug("entering FleetDaoSql.fetchFleet()");
         IDbConnection dbConn = null;
         IDbCommand ps = null;
         IDataReader rs = null;
         Dictionary<string, object> logDictionary = new Dictionary<string, object>();
         logDictionary.Add("accountNbr", accountNbr);
         logDictionary.Add("fleetNbr", fleetNbr);
         logDictionary.Add("fleetExpCcYy", fleetExpCcYy);
         logDictionary.Add("fleetExpMm", fleetExpMm);
         // A local copy of the SQL is extended, so the shared SQL_FETCH_FLEET text stays unchanged
         // from one call to the next.
         string SQL_SEARCH_FLEET = SQL_FETCH_FLEET;

         try {
            // A month of 0 or less means any month: the FL_EXP_MM condition is not appended and
            // only three parameters are created. Example: fleetExpMm 6 gives four parameters and
            // the month condition, while 0 gives three and no month condition.
            if (fleetExpMm > 0) {
               SQL_SEARCH_FLEET = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(SQL_SEARCH_FLEET, " "
                   + FleetDto.fleetDBColumns.FL_EXP_MM + " = @" + FleetDto.fleetDBColumns.FL_EXP_MM + "_IN ");
            }
            dbConn = _daoImpl.getDatabaseConnection();
            ps = _daoImpl.CreateIDbCommand(dbConn, SQL_SEARCH_FLEET);
            int paraCount = 0;
            if (fleetExpMm > 0) {
               paraCount = 4;
            }
            else {
               paraCount = 3;
            }
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(ps, paraCount);
            _daoImpl.PopulateIDbDataParameter(paramArray[0], FleetDto.fleetDBColumns.ACCOUNT_NBR + "_IN", accountNbr);
            _daoImpl.PopulateIDbDataParameter(paramArray[1], FleetDto.fleetDBColumns.FL_NBR + "_IN", fleetNbr);
            _daoImpl.PopulateIDbDataParameter(paramArray[2], FleetDto.fleetDBColumns.FL_EXP_CCYY + "_IN", fleetExpCcYy);
            // The month parameter is filled only in the same case that created its slot, which
            // keeps the array size and the SQL placeholders in step.
            if (fleetExpMm > 0) {
               _daoImpl.PopulateIDbDataParameter(paramArray[3], FleetDto.fleetDBColumns.FL_EXP_MM + "_IN", fleetExpMm);
            }
            for (int i = 0; i < paramArray.Length; i++) {
               ps.Parameters.Add(paramArray[i]);
            }
            rs = ps.ExecuteReader();
            // Only the first matching row is mapped. The method returns null when nothing matches,
            // so callers must check for null.
            if (rs.Read()) {
               fleetDto = rsToDto(rs);
            }
         }
         catch (Exception dae) {

            logger.fatal("Exception in  FleetDaoSql.fetchFleet() -Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "] Exception @ " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.fetchFleet() @ " + dae.Message, dae);
         }
         finally {
            // Here the reader is closed first, then the command is disposed, and then the
            // connection is closed.
            if (rs != null) rs.Close();
            if (ps != null) ps.Dispose();
            if (dbConn != null) dbConn.Close();
         }
         logger.debug("exiting FleetDaoSql.fetchFleet()");
         return fleetDto;
      }

      ///Used to delete a fleet. Accepts account number, fleet number, fleet expiry year and fleet expiry month
      public void deleteFleet(int accountNumber, int fleetNumber, short fleetExpCcYY, short fleetExpMm) {
         IDbConnection dbConn = null;
         IDbCommand ps = null;
         Dictionary<string, object> logDictionary = new Dictionary<string, object>();
         logDictionary.Add("accountNumber", accountNumber);
         logDictionary.Add("fleetNumber", fleetNumber);
         logDictionary.Add("fleetExpCcYY", fleetExpCcYY);
         logDictionary.Add("fleetExpMm", fleetExpMm);

         logger.debug("Entering FleettDao.deleteFleet()");

         try {
            dbConn = _daoImpl.getDatabaseConnection();
            // All four key values are always bound, including the month, so unlike fetchFleet
            // there is no path where the month is optional.
            ps = _daoImpl.CreateIDbCommand(dbConn, SQL_FLEET_DELETE);
            int paramCount = 0;
            paramCount = 4;
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(ps, paramCount);
            _daoImpl.PopulateIDbDataParameter(paramArray[0], FleetDto.fleetDBColumns.ACCOUNT_NBR + "_IN", accountNumber);
            _daoImpl.PopulateIDbDataParameter(paramArray[1], FleetDto.fleetDBColumns.FL_NBR + "_IN", fleetNumber);
            _daoImpl.PopulateIDbDataParameter(paramArray[2], FleetDto.fleetDBColumns.FL_EXP_CCYY + "_IN", fleetExpCcYY);
            _daoImpl.PopulateIDbDataParameter(paramArray[3], FleetDto.fleetDBColumns.FL_EXP_MM + "_IN", fleetExpMm);
            for (int i = 0; i < paramArray.Length; i++) {
               ps.Parameters.Add(paramArray[i]);
            }
            // The count returned by ExecuteNonQuery is discarded, so a call that matches no rows
            // returns normally unless the SQL itself raises an error.
            ps.ExecuteNonQuery();
         }
         catch (Exception dae) {
            logger.fatal("Exception in  FleetDaoSql.deleteFleet() -Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "] Exception @ " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.deleteFleet() @ " + dae.Message, dae);
         }
         finally {
            if (dbConn != null) dbConn.Close();
            if (ps != null) ps.Dispose();
         }
         logger.debug("Exiting FleettDao.deleteFleet()");


      }

      ///Used for updating the fleet
      public void updateFleet(FleetDto fltDto) {
         IDbConnection dbConn = null;
         IDbCommand ps = null;
         logger.debug("Entering FleetDaoSql.updateFleet()");

         try {
            dbConn = _daoImpl.getDatabaseConnection();
            // The update receives exactly the same 76 parameters as the insert, so
            // SQL_FLEET_UPDATE must use the same placeholder names. Because nothing else is bound,
            // the row to change is identified only by key values carried inside fltDto.
            ps = _daoImpl.CreateIDbCommand(dbConn, SQL_FLEET_UPDATE);
            setStatement(null, ps, fltDto);
            ps.ExecuteNonQuery();
         }
         catch (Exception dae) {
            logger.fatal("Exception in  FleetDaoSql.updateFleet()-Data[" + SerializationUtil.InvokeMethods(fltDto) + "] Exception @ " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.updateFleet() @ " + dae.Message, dae);

         }
         finally {
            if (dbConn != null) dbConn.Close();
            if (ps != null) ps.Dispose();
         }
         logger.debug("Exiting FleetDaoSql.updateFleet()");
      }

      /// <summary>
      /// Returns every fleet for the account whose expiry year matches, across all months, as an
      /// array built from a list. No matches give an empty array rather than null.
      /// </summary>
      public FleetDto[] searchFleet(int accountNbr, short fleetExpCcYy) {
         logger.debug("entering FleetDaoSql.searchFleet()");
         IDbConnection dbConn = null;
         IDbCommand ps = null;
         IDataReader rs = null;
         // The inputs are collected before the try block so the catch can include them in the
         // fatal log entry.
         Dictionary<string, object> logDictionary = new Dictionary<string, object>();
         logDictionary.Add("accountNbr", accountNbr);
         logDictionary.Add("fleetExpCcYy", fleetExpCcYy);
         List<FleetDto> searchResultList = new List<FleetDto>();

         try {
            dbConn = _daoImpl.getDatabaseConnection();
            ps = _daoImpl.CreateIDbCommand(dbConn, SQL_SEARCH_FLEET_YEAR);
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(ps, 2);
            _daoImpl.PopulateIDbDataParameter(paramArray[0], FleetDto.fleetDBColumns.ACCOUNT_NBR + "_IN", accountNbr);
            _daoImpl.PopulateIDbDataParameter(paramArray[1], FleetDto.fleetDBColumns.FL_EXP_CCYY + "_IN", fleetExpCcYy);
            for (int i = 0; i < paramArray.Length; i++) {
               ps.Parameters.Add(paramArray[i]);
            }
            rs = ps.ExecuteReader();
            while (rs.Read()) {
               FleetDto fleetDto = rsToDto(rs);
               searchResultList.Add(fleetDto);
            }
         }
         catch (Exception dae) {

            logger.fatal("Exception in  FleetDaoSql.searchFleet() -Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "] Exception @ " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.searchFleet() @ " + dae.Message, dae);
         }
         finally {
            // The connection and reader are closed, then the command is disposed.
            if (dbConn != null) dbConn.Close();
            if (rs != null) rs.Close();
            if (ps != null) ps.Dispose();
         }
         logger.debug("exiting FleetDaoSql.searchFleet()");
         return searchResultList.ToArray();

      }

      ///Searches the fleet by account number, fleet expiry year and fleet expiry month.
      public FleetDto[] searchFleet(int accountNbr, short fleetExpCcYy, short fleetExpMm) {

         logger.debug("entering FleetDaoSql.searchFleet()");
         IDbConnection dbConn = null;
         IDbCommand ps = null;
         IDataReader rs = null;
         Dictionary<string, object> logDictionary = new Dictionary<string, object>();
         logDictionary.Add("accountNbr", accountNbr);
         logDictionary.Add("fleetExpCcYy", fleetExpCcYy);
         logDictionary.Add("fleetExpMm", fleetExpMm);
         List<FleetDto> searchResultList = new List<FleetDto>();

         try {
            dbConn = _daoImpl.getDatabaseConnection();
            // Unlike fetchFleet, the month is always bound here and SQL_SEARCH_FLEET_YEAR_MONTH is
            // used unchanged, so a month of 0 is sent to the database as is rather than meaning
            // any month.
            ps = _daoImpl.CreateIDbCommand(dbConn, SQL_SEARCH_FLEET_YEAR_MONTH);
            IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(ps, 3);
            _daoImpl.PopulateIDbDataParameter(paramArray[0], FleetDto.fleetDBColumns.ACCOUNT_NBR + "_IN", accountNbr);
            _daoImpl.PopulateIDbDataParameter(paramArray[1], FleetDto.fleetDBColumns.FL_EXP_CCYY + "_IN", fleetExpCcYy);
            _daoImpl.PopulateIDbDataParameter(paramArray[2], FleetDto.fleetDBColumns.FL_EXP_MM + "_IN", fleetExpMm);
            for (int i = 0; i < paramArray.Length; i++) {
               ps.Parameters.Add(paramArray[i]);
            }
            rs = ps.ExecuteReader();
            // All matching rows are returned, not just the first one as in fetchFleet.
            while (rs.Read()) {
               FleetDto fleetDto = rsToDto(rs);
               searchResultList.Add(fleetDto);
            }
         }
         catch (Exception dae) {
            logger.fatal("Exception in  FleetDaoSql.searchFleet() -Data[" + SerializationUtil.GiveStringOfParas(logDictionary) + "] Exception @ " + dae.Message, dae);
            throw new Exception("Exception @ FleetDaoSql.searchFleet() @ " + dae.Message, dae);
         }
         finally {
            if (dbConn != null) dbConn.Close();
            if (rs != null) rs.Close();
            if (ps != null) ps.Dispose();
         }
         logger.debug("exiting FleetDaoSql.searchFleet()");
         return searchResultList.ToArray();

      }
   }
}
