/*
 * Reads fleet, address, vehicle, mileage, IFTA mileage, IFTA tax-return and IFTA fleet rows for
 * audit selection, and turns each result row into a DTO or value object. Most public methods
 * follow one sequence: get a connection from the injected IDao, build a command from a static SQL
 * string (sometimes with optional clauses spliced in), size and fill a parameter array whose
 * length must equal the placeholders bound, execute a reader, map rows through a private helper,
 * and close resources in finally. Each public method logs a failure at fatal level and rethrows it
 * wrapped in a plain Exception that keeps the original as its inner exception. Calls share no
 * state beyond the IDao and logger set in the constructor and the static SQL templates.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using EntDataLayer.Standard.Dao;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;

using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;

using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements AuditSelectionMiscellaneousDao on top of BasicDao, from which it uses the
    /// _daoImpl, logger and _isInitialized fields and the SCHEMA_TRANS and IftaSCHEMA_TRANS schema
    /// prefixes.
    /// </summary>
    public class AuditSelectionMiscellaneousDaoSql : BasicDao, AuditSelectionMiscellaneousDao
    {
        /// <summary>
        /// Every query method dereferences _daoImpl for connections, commands, parameters and typed
        /// column reads, so a null argument fails only at the first query; _isInitialized is set to
        /// true unconditionally.
        /// </summary>
        public AuditSelectionMiscellaneousDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AuditSelectionMiscellaneousDaoSql));
            _isInitialized = true;
        }

        #region AddressDaoSql

       
        /// <summary>
        /// Matches address rows for one fleet period. The type indicator is a LIKE prefix match;
        /// application type, fleet number and month must be equal; the expiry year is only an upper
        /// bound, so rows from earlier years also qualify. ORDER BY ADDR_SRVC_TS DESC puts the
        /// newest service timestamp first.
        /// </summary>
        private static string SQL_GET_ADDRESS_DETAIL =
            @"SELECT *
            FROM                                              "+ SCHEMA_TRANS+@".MCS_FL_ADDR
                       WHERE CAN = @CAN_IN AND ADDR_TYPE_IND LIKE @ADDR_TYPE_IND_IN " +
                       " AND APP_TYPE_IND= @APP_TYPE_IND_IN AND FL_NBR= @FL_NBR_IN " +
                       " AND FL_EXP_CCYY<= @FL_EXP_CCYY_IN " +
                       " AND FL_EXP_MM = @FL_EXP_MM " +
                       " ORDER BY ADDR_SRVC_TS DESC ";
       
/// <summary>
/// Returns only the first row of the ordered result, which is the address with the newest
/// ADDR_SRVC_TS, or null when nothing matches. Example: addrType "P", year Y and month 6 return the
/// newest row whose ADDR_TYPE_IND starts with P, for month 6 of Y or of any earlier year.
/// </summary>
public AddressDto getAddressDetail(int accountNbr, short flNbr, 
		short flExpYr, short flExpMM, string addrType, string appTypeInd)
		{
			logger.debug("Entering in AddressDaoSql.getAddressDetail()");
			
            AddressDto addressDto = null;

            IDbConnection dbConn = null;

            IDbCommand command = null;

            IDataReader rs = null;
            try
            {

                // Each call opens its own connection, and the finally block closes it on every
                // path.
                dbConn = _daoImpl.getDatabaseConnection();
                
                command = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_ADDRESS_DETAIL);

                // The array size must equal the six placeholders in SQL_GET_ADDRESS_DETAIL, and
                // slots 0 to 5 are filled in the same order below.
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, 6);

                _daoImpl.PopulateIDbDataParameter(vars[0], "CAN_IN", accountNbr);
	            // Appending % turns the LIKE into a prefix match. An empty addrType matches every
	            // address type, and so does a null one, because C# string concatenation treats
	            // null as empty and the pattern becomes just "%".
	            _daoImpl.PopulateIDbDataParameter(vars[1], "ADDR_TYPE_IND_IN", addrType+"%");
	            _daoImpl.PopulateIDbDataParameter(vars[2], "APP_TYPE_IND_IN", appTypeInd);
	            _daoImpl.PopulateIDbDataParameter(vars[3], "FL_NBR_IN", flNbr);
	            // FL_EXP_CCYY_IN is compared with <=, so this year is the latest accepted rather
	            // than the only one.
	            _daoImpl.PopulateIDbDataParameter(vars[4], "FL_EXP_CCYY_IN", flExpYr);
	            // This parameter is named FL_EXP_MM without the _IN suffix to match the @FL_EXP_MM
	            // placeholder in the SQL, so renaming one requires renaming the other.
	            _daoImpl.PopulateIDbDataParameter(vars[5], "FL_EXP_MM", flExpMM);


                _daoImpl.AddRange(command, vars);
                rs = command.ExecuteReader();

                // An if rather than a while: the later, older rows in the ordered result are never
                // read.
                if (rs.Read()) 
                {
                    addressDto = new AddressDto();
                    addressDto = rsToDto(rs);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AddressDaoSql.getAddressDetail() - Exception @ " + exception.ToString());
                // The new message carries only the inner message text, and the full original
                // exception stays available as InnerException.
                throw new Exception("Exception @ AddressDaoSql.getAddressDetail() @ " + exception.Message, exception);
            }
            finally
            {
                // The reader is closed before its connection.
                if (rs != null) rs.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Ending of AddressDaoSql.getAddressDetail()");
			return addressDto;
		}

        #endregion AddressDaoSql
        #region Utilities From AddressDaoSql

		/// <summary>
		/// Copies one address row into a new AddressDto. Codes, address lines, city, county code,
		/// JUR and ZIP are trimmed, and null becomes an empty string. COUNTRY, CNTY,
		/// VALID_ADDRESS_IND, LAST_UPD_USERID, OFFICE_ID and WORKSTATION_ID are stored exactly as
		/// the helper returns them, untrimmed.
		/// </summary>
		private AddressDto rsToDto(IDataReader rs) 
        {
			AddressDto dto = new AddressDto();
			
            dto.AccountNbr = _daoImpl.getIntValue(rs,"CAN");
			string appTypeInd = _daoImpl.getStringValue(rs,"APP_TYPE_IND");
            dto.AppInd = (appTypeInd == null ? "" : appTypeInd.Trim());
			dto.Uid1 = _daoImpl.getIntValue(rs, "UID1");
			string addrTypeInd = _daoImpl.getStringValue(rs,"ADDR_TYPE_IND");
			dto.TypeInd = (addrTypeInd == null ? "" : addrTypeInd.Trim());
			dto.ServiceTs = _daoImpl.getDateTimeValue(rs, "ADDR_SRVC_TS");
			dto.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
			dto.FltExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
			dto.FltExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
			string addrLine1 = _daoImpl.getStringValue(rs,"ADDR_LINE1");
			dto.Line1 = (addrLine1 == null ? "" : addrLine1.Trim());
			string addrLine2 = _daoImpl.getStringValue(rs,"ADDR_LINE2");
			dto.Line2 = (addrLine2 == null ? "" : addrLine2.Trim());
			string cityCd = _daoImpl.getStringValue(rs,"CITY_CD");
			dto.CityCd = (cityCd == null ? "" : cityCd.Trim());
			string city =  _daoImpl.getStringValue(rs,"CITY");
			dto.CityDesc = (city == null ? "" : city.Trim());
			string cntyCd  = _daoImpl.getStringValue(rs,"CNTY_CD");
			dto.CountyCode = (cntyCd == null ? "" : cntyCd.Trim());
			string jur = _daoImpl.getStringValue(rs,"JUR");
			dto.JUR = (jur == null ? "" : jur.Trim());
			string zip = _daoImpl.getStringValue(rs,"ZIP");
			dto.ZIP = (zip == null ? "" : zip.Trim());
			dto.Country = _daoImpl.getStringValue(rs,"COUNTRY");
			dto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
			dto.LastUpdUserId = _daoImpl.getStringValue(rs,"LAST_UPD_USERID");
			dto.CountyDesc = _daoImpl.getStringValue(rs,"CNTY");
			dto.ValidAddressInd = _daoImpl.getStringValue(rs,"VALID_ADDRESS_IND");
            dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            dto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
			return dto;
		}        
        
        #endregion Utilities
		
        #region FleetDaoSql

        /// <summary>
        /// Holds only the SELECT and FROM, with no WHERE or ORDER BY; getFleetDtoForMaxYear appends
        /// the conditions it builds. The alias a is used by every appended condition and by the
        /// A.-prefixed sort column.
        /// </summary>
        private static string GET_FLEET_DTO_FOR_MAX_YEAR_SQL =
            " SELECT a.* \r\n                 FROM " + SCHEMA_TRANS + ".MCS_IR_FL a " ;
        
/// <summary>
/// Returns all MCS_IR_FL rows matching the supplied filters as an array, which is empty when
/// nothing matches. A filter applies only when its argument is set: accountNbr other than -1, and
/// fleetNumber, fleetExpYear and fleetExpMonth greater than zero. Without an expiry year, each
/// fleet is restricted to its own latest expiry year.
/// </summary>
public FleetDto[] getFleetDtoForMaxYear(int accountNbr, short fleetNumber, 
		short fleetExpYear, short fleetExpMonth, string sortExpression, SortDirection sortDirection)
		{
			logger.debug("Entering at FleetDaoSql.getFleetDtoForMaxYear()");
			IDataReader rs = null;
			IDbConnection dbConn = null;
			IDbCommand command = null;
			FleetDto fleetDtoObj=null;
			ArrayList fleetDtoList = new ArrayList();
			string strSQLQuery = "";
			// Removes every character other than letters, digits and underscore before the column
			// name is spliced into SQL text. Example: "FL_EXP_CCYY desc" becomes "
			// A.FL_EXP_CCYYdesc". A null or all-symbol expression leaves just " A.", and then no
			// ORDER BY is added.
			string sortColumn = " A." + Regex.Replace(sortExpression ?? "", "[^A-Za-z0-9_]", "");
			// Any value other than SortDirection.ASC sorts descending.
			string dirColumn = sortDirection == SortDirection.ASC?"ASC":"DESC";
			// Holds the filter values only so the fatal log message can show them.
			Dictionary<string,object> dictionaryData = new Dictionary<string,object>();
			dictionaryData.Add("accountNbr",accountNbr);
            dictionaryData.Add("fleetNumber",fleetNumber);
            dictionaryData.Add("fleetExpYear",fleetExpYear);
            dictionaryData.Add("fleetExpMonth",fleetExpMonth);
			try
			{
				// Counts only the conditions that add a placeholder. It sizes the parameter array,
				// so it must match the number of slots filled in the second pass below.
				int lengthOfParameter = 0;
				if(!(accountNbr == -1))
				{
					strSQLQuery = ConcateSqlQueryUtil.concateSqlQuery(strSQLQuery," a.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
					lengthOfParameter = lengthOfParameter + 1;
				}
				if(fleetNumber>0)
				{
					strSQLQuery = ConcateSqlQueryUtil.concateSqlQuery(strSQLQuery," a.FL_NBR = @FL_NBR_IN ");
					lengthOfParameter = lengthOfParameter + 1;
				}
                if (fleetExpYear > 0)
                {
                    strSQLQuery = ConcateSqlQueryUtil.concateSqlQuery(strSQLQuery, " a.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    lengthOfParameter = lengthOfParameter + 1;
                }
                else
                {
                    // This branch binds no placeholder. A correlated subquery picks the maximum
                    // FL_EXP_CCYY for the same account and fleet, so each fleet contributes only
                    // rows of its latest year, and lengthOfParameter is not incremented.
                    strSQLQuery = ConcateSqlQueryUtil.concateSqlQuery(strSQLQuery, " a.FL_EXP_CCYY=(select max(FL_EXP_CCYY) FROM "+SCHEMA_TRANS+".MCS_IR_FL b where b.ACCOUNT_NBR=a.ACCOUNT_NBR  and b.FL_NBR=a.FL_NBR) ");
                }
				if(fleetExpMonth>0)
				{
					strSQLQuery = ConcateSqlQueryUtil.concateSqlQuery(strSQLQuery," a.FL_EXP_MM = @FL_EXP_MM_IN ");
					lengthOfParameter = lengthOfParameter + 1;
				}
				// sortColumn equals the bare prefix exactly when the cleaned sort expression was
				// empty.
				if (sortColumn != " A.")
					strSQLQuery = strSQLQuery + " order by " +  sortColumn +" "+ dirColumn;
                dbConn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConn, GET_FLEET_DTO_FOR_MAX_YEAR_SQL + strSQLQuery);
                // Example: accountNbr 100, fleetNumber 0, fleetExpYear 0 and fleetExpMonth 6 add
                // the account, latest-year and month conditions. Only two of those have
                // placeholders, so the array has two slots.
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, lengthOfParameter);
				// Slots are filled in the same order and under the same tests that added the
				// conditions; in the example above, ACCOUNT_NBR_IN goes to slot 0 and FL_EXP_MM_IN
				// to slot 1. Changing a test in one pass but not the other misaligns the names or
				// indexes past the array.
				int parameterCounter = 0;
				if(!(accountNbr == -1))
				{
                    _daoImpl.PopulateIDbDataParameter(vars[parameterCounter], "ACCOUNT_NBR_IN", accountNbr);
					parameterCounter++;
				}
				if(fleetNumber>0)
				{
                    _daoImpl.PopulateIDbDataParameter(vars[parameterCounter], "FL_NBR_IN", fleetNumber);
					parameterCounter++;
				}
				if(fleetExpYear>0)
				{
                    _daoImpl.PopulateIDbDataParameter(vars[parameterCounter], "FL_EXP_CCYY_IN", fleetExpYear);
					parameterCounter++;
				}
				if(fleetExpMonth>0)
				{
                    _daoImpl.PopulateIDbDataParameter(vars[parameterCounter], "FL_EXP_MM_IN", fleetExpMonth);
					parameterCounter++;
				}
				// Adds every filled slot to the command's parameter collection.
				for (int i = 0; i < vars.Length; i++)
                {
                    command.Parameters.Add(vars[i]);
                }
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    // Each row becomes its own FleetDto, and the list keeps the database order.
                    fleetDtoObj = rsToDtoFleet(rs);
                    fleetDtoList.Add(fleetDtoObj);
                }
			}
			catch(Exception e)
			{
				// The serialized filter values are part of the log entry, so the failing
				// combination can be seen.
				logger.fatal("Exception occured in FleetDaoSql.getFleetDtoForMaxYear()-Data[" + SerializationUtil.GiveStringOfParas(dictionaryData) + "] @ " + e.Message, e);
				throw new Exception ("Exception @ FleetDaoSql.getFleetDtoForMaxYear() @ " + e.Message,e);
			}
			finally
			{
				if(dbConn != null)dbConn.Close();
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
			}
			// TrimToSize only drops spare list capacity. ToArray with typeof(FleetDto) produces a
			// typed array, empty when no rows were read.
			fleetDtoList.TrimToSize();
			logger.debug("Exiting from FleetDaoSql.getFleetDtoForMaxYear()");
            return (FleetDto[])fleetDtoList.ToArray(typeof(FleetDto));
		}
	
        /// <summary>
        /// Builds a FleetDto from the current row of an MCS_IR_FL result, returning null only when
        /// rs itself is null. getFleetDtoForMaxYear, fetchFleetDtoPreviousYear, fetchFleetDto and
        /// getFleetDtoForAuditSelectionAddIrpAccount all call it, so every column read here must
        /// exist in each of their SELECT * results.
        /// </summary>
        private FleetDto rsToDtoFleet(IDataReader rs)
		{
			FleetDto fleetDto = null;
			if(rs!=null)
			{
				fleetDto = new FleetDto();
				//Accountnumber
                int accountnbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
				fleetDto.setAccountNbr(accountnbr);
				//fleet number
                short fleetnbr = _daoImpl.getShortValue(rs, "FL_NBR");
                fleetDto.setFleetNbr(fleetnbr);
				//fleet expiry year
                short expyear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
				fleetDto.setFltExpYear(expyear);
				//fleet expiry month
                short expmonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
				fleetDto.setFltExpMonth(expmonth);
				//fleet eff date 
                DateTime fleeteffdate = _daoImpl.getDateTimeValue(rs, "FL_EFF_DT");
				fleetDto.setFltEffDate(fleeteffdate);
				//fleet expiry day
                short fleetexpday = _daoImpl.getShortValue(rs, "FL_EXP_DAY");
				fleetDto.setFltExpDay(fleetexpday);
				//fleet type
				string flcarriertypeind = "";
                flcarriertypeind = _daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND");
				fleetDto.setFltType(flcarriertypeind);
				//commodity class
				string commclass = "";
                commclass = _daoImpl.getStringValue(rs, "COMMODITY_CLASS_IND");
				fleetDto.setCommodityClass(commclass);
				//dba
				string dbaName = "";
                dbaName = _daoImpl.getStringValue(rs, "FL_DBA_NAME");
				fleetDto.setDba(dbaName);
				//Fleet status
				string flStatus = "";
                flStatus = _daoImpl.getStringValue(rs, "FL_STATUS_IND");
				fleetDto.setFltStatus(flStatus);
				//Phone
				string phoneno = ""; 
                phoneno = _daoImpl.getStringValue(rs, "FL_PHONE");
				// The phone is kept, trimmed, only when the raw value is longer than seven
				// characters; shorter or null values become an empty string. Example: a
				// seven-character value is dropped, and a ten-character value is kept.
				if (phoneno!=null && phoneno.Length > 7)
				{
					fleetDto.setPhNbr(phoneno.Trim());
				}
				else
				{
					fleetDto.setPhNbr("");
				}
				//Status eff date
                DateTime stEffDate = _daoImpl.getDateTimeValue(rs, "FL_STATUS_EFF_DT");
				fleetDto.setFltStEffDate(stEffDate);
				//bondholder			
				string bondHolder = "";
                bondHolder = _daoImpl.getStringValue(rs, "BONDHOLDER_F");
				fleetDto.setBondHolder(bondHolder);
                fleetDto.setNextYearBondF(_daoImpl.getStringValue(rs, "NEXT_YR_BOND_F"));
                fleetDto.setWyIntraStF(_daoImpl.getStringValue(rs, "WY_INTRA_ST_F"));
				//itfaMileage
				string iftaMileage  = "";
                iftaMileage = _daoImpl.getStringValue(rs, "IFTA_MLG_F");
				fleetDto.setIftaMileage(iftaMileage);
				//Allocated Fleet
                fleetDto.setAllocatedFltF(_daoImpl.getStringValue(rs, "ALLOCATED_FL_F"));
                //Fleet contact
				string fltContactName = "";
                fltContactName = _daoImpl.getStringValue(rs, "FL_CONTACT_NAME");
				fleetDto.setContactPerson(fltContactName);
				//fleet extension
                string phoneExtension = _daoImpl.getStringValue(rs, "FL_PHONE_EXT");
				fleetDto.setExtension(phoneExtension);
				//fax no
				string faxNo = "";
                // FL_FAX is kept unless its trimmed text is the literal word null, compared
                // case-sensitively, in which case the fax becomes an empty string.
                if (!(_daoImpl.getStringValue(rs, "FL_FAX").Trim() == "null"))
                {
                    faxNo = _daoImpl.getStringValue(rs, "FL_FAX");
                }
				fleetDto.setFaxNbr(faxNo);
                fleetDto.setDbaAcronym(_daoImpl.getStringValue(rs, "FL_DBA_SHORT_NAME"));
                int flCvor = _daoImpl.getIntValue(rs, "FL_CVOR");
                fleetDto.FlCvor=flCvor;
                int usdotNbr = _daoImpl.getIntValue(rs, "USDOT_NBR");
                fleetDto.setUsdotNbr(usdotNbr);
				int tinNbr = _daoImpl.getIntValue(rs, "TIN");
				fleetDto.setTinNbr(tinNbr);
                string tinType = _daoImpl.getStringValue(rs, "TIN_TYPE");
                fleetDto.setTinType(tinType);
				// The registrant name is read here but stored later through setRegistrationName.
				string registrantName = "";
                registrantName = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                fleetDto.setRegAcronym(_daoImpl.getStringValue(rs, "REG_SHORT_NAME"));
                fleetDto.setRenewalRecvDate(_daoImpl.getDateTimeValue(rs, "RENEWAL_RCVD_DT"));
                fleetDto.setEFillerF(_daoImpl.getStringValue(rs, "E_FILLER_F"));
                fleetDto.setNoQuartPaymentDt(_daoImpl.getDateTimeValue(rs, "NO_QUARTERLY_PAYMENT_DT"));
                string emailId = "";
                emailId = _daoImpl.getStringValue(rs, "EMAIL_ADDR");
				// Unlike most string columns in this method, EMAIL_ADDR is trimmed before it is
				// stored.
				fleetDto.setEmailId(emailId.Trim());
                fleetDto.setAbrInd(_daoImpl.getStringValue(rs, "ABR_IND"));
				fleetDto.setRegistrationName(registrantName);
				string comments = "";
                comments = _daoImpl.getStringValue(rs, "MCS_COMMENT");
				fleetDto.setComment(comments);
                fleetDto.setUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                fleetDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                fleetDto.setSrvcProviderId(_daoImpl.getIntValue(rs, "SRVC_PRVDR_ID"));
                fleetDto.setTrailerFlag(_daoImpl.getStringValue(rs, "TRAILER_F"));
                fleetDto.setPowerOfAttorney(_daoImpl.getStringValue(rs, "PWR_OF_ATTORNEY_F"));
                // OLD_ACCOUNT_NBR is read as a long, whereas ACCOUNT_NBR is read as an int.
                fleetDto.setOldAccountNbr(_daoImpl.getLongValue(rs, "OLD_ACCOUNT_NBR"));
                fleetDto.setOldFltNbr(_daoImpl.getShortValue(rs, "OLD_FL_NBR"));
                fleetDto.setInsuranceComName(_daoImpl.getStringValue(rs, "INS_COMPANY_NAME"));
                fleetDto.setInsurancePolicyNo(_daoImpl.getStringValue(rs, "INS_POLICY_NBR"));
                fleetDto.setFirstOperationDate(_daoImpl.getDateTimeValue(rs, "FIRST_OPERATION_DT"));
                fleetDto.setLastAuditDate(_daoImpl.getDateTimeValue(rs, "LAST_AUDIT_DT"));
                fleetDto.setAuditFlag(_daoImpl.getStringValue(rs, "AUDIT_F"));
                fleetDto.setNaicNbr(_daoImpl.getIntValue(rs, "NAIC_NO"));
                fleetDto.CourierAcctNbr = _daoImpl.getStringValue(rs, "COURIER_ACCT_NBR");
                fleetDto.CourierN = _daoImpl.getStringValue(rs, "COURIER_N");
                fleetDto.SrvcLocation = _daoImpl.getStringValue(rs, "SRVC_LOCATION");
                fleetDto.InsExpDt = _daoImpl.getDateTimeValue(rs, "INS_EXP_DT");
                fleetDto.IftaAcctNbr = _daoImpl.getStringValue(rs, "IFTA_ACCT_NBR");
                fleetDto.IftaNoAcctF = _daoImpl.getStringValue(rs, "IFTA_NO_ACCT_F");
                fleetDto.FlCvor = _daoImpl.getIntValue(rs, "FL_CVOR");  
                fleetDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID"); 
                fleetDto.FlCellNbr = _daoImpl.getStringValue(rs, "FL_CELL_NBR"); 
                fleetDto.FlGratisDbaCustId = _daoImpl.getIntValue(rs, "LEGACY_DBA_CUST_ID"); 
                fleetDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                fleetDto.UCRInd = _daoImpl.getStringValue(rs, "UCR_PAID_IND");
                fleetDto.CustomHarvestF = _daoImpl.getStringValue(rs, "CUSTOM_HARVEST_F"); 
                fleetDto.VehicleCount = _daoImpl.getIntValue(rs, "FL_VEH_COUNT");
                fleetDto.AuditPotentialF = _daoImpl.getStringValue(rs, "AUDIT_POTENTIAL_F");
                fleetDto.CMVFleetType = _daoImpl.getStringValue(rs, "CMV_FL_TYPE");
                fleetDto.FirstName = _daoImpl.getStringValue(rs, "FIRST_NAME");
                fleetDto.MiddleName = _daoImpl.getStringValue(rs, "MIDDLE_NAME");
                fleetDto.LastName = _daoImpl.getStringValue(rs, "LAST_NAME");
                fleetDto.NameSuffix = _daoImpl.getStringValue(rs, "NAME_SUFFIX");
                fleetDto.InsuranceEffDt =  _daoImpl.getDateTimeValue(rs, "INS_EFF_DT");
                fleetDto.CashOnlyF = _daoImpl.getStringValue(rs, "CASH_ONLY_F");
                fleetDto.WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                fleetDto.PoaEffDt = _daoImpl.getDateTimeValue(rs, "POA_EFF_DT");
                fleetDto.PoaExpDt = _daoImpl.getDateTimeValue(rs, "POA_EXP_DT");//added for  POA Date on Nov 30 2012
                fleetDto.InsuaranceComCode = _daoImpl.getStringValue(rs, "INS_COMPANY_CD");
			}		
			return fleetDto;
		}

        /// <summary>
        /// Selects fleet periods before the given one: any month of the two preceding expiry years,
        /// or an earlier month of the same year. Sorting by year and then month, both descending,
        /// puts the closest earlier period first. Example: year Y and month 6 admit months 1 to 5
        /// of Y plus all of Y-1 and Y-2, but exclude Y-3 and months 6 to 12 of Y.
        /// </summary>
        private static string FETCH_FLEET_SQL_PREVIOUS_YEAR =
            " SELECT *  FROM "+ SCHEMA_TRANS+".MCS_IR_FL "+
            " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN "+
            " AND FL_NBR = @FL_NBR_IN "+
            " AND (FL_EXP_CCYY in ( @FL_EXP_CCYY_IN - 1, @FL_EXP_CCYY_IN - 2) OR (FL_EXP_CCYY= @FL_EXP_CCYY_IN and FL_EXP_MM < @FL_EXP_MM_IN)) order by FL_EXP_CCYY desc, FL_EXP_MM desc";
        
/// <summary>
/// Returns only the first row, which is the most recent earlier period, or null when none exists.
/// </summary>
public FleetDto fetchFleetDtoPreviousYear(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm)
		{
			logger.debug("entering FleetDaoDb2sp.fetchFleetDtoPreviousYear()");
			
            FleetDto fleetDto = null;
            IDbConnection dbConn = null;
            IDbCommand command = null;
            IDataReader rs = null;
			Dictionary<string, Object> dictionaryData = new Dictionary<string,object>();
            dictionaryData.Add("accountNbr", accountNbr);
            dictionaryData.Add("fleetNbr",fleetNbr);
            dictionaryData.Add("fleetExpCcYy",fleetExpCcYy);
            dictionaryData.Add("fleetExpMm",fleetExpMm);
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConn, FETCH_FLEET_SQL_PREVIOUS_YEAR);
				// Four slots are needed: FL_EXP_CCYY_IN appears three times in the SQL but is a
				// single named parameter.
				IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, 4);
                _daoImpl.PopulateIDbDataParameter(vars[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(vars[1], "FL_NBR_IN", fleetNbr);
				_daoImpl.PopulateIDbDataParameter(vars[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
				_daoImpl.PopulateIDbDataParameter(vars[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.AddRange(command, vars);
                rs = command.ExecuteReader();
                // Only the first row is mapped, and the remaining rows of the reader are ignored.
                if (rs.Read())
                {
                    fleetDto = rsToDtoFleet(rs);
                }
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception occured in FleetDaoDb2sp.fetchFleetDtoPreviousYear()-Data["
                                + SerializationUtil.GiveStringOfParas(dictionaryData) + "]" + sqlException.Message, sqlException);
                throw new Exception("SQLException : FleetDaoDb2sp.fetchFleetDtoPreviousYear() : " + sqlException.Message, sqlException);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
                if (dbConn != null) dbConn.Close();
            }
			logger.debug("exiting FleetDaoDb2sp.fetchFleetDtoPreviousYear()");
            return fleetDto;
		}

        /// <summary>
        /// Base query for one account, fleet and expiry year. fetchFleetDto may append a month
        /// condition after the last placeholder.
        /// </summary>
        private static string FLEET_DETAIL_DTO = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_FL A WHERE  FL_EXP_CCYY=(SELECT MAX(B.FL_EXP_CCYY) \r\n              FROM " + SCHEMA_TRANS + ".MCS_IR_FL  B\r\n              WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR \r\n              AND B.FL_NBR = A.FL_NBR \r\n              AND B.FL_EXP_CCYY = A.FL_EXP_CCYY )\r\n              AND ACCOUNT_NBR= @ACCOUNT_NBR AND FL_NBR= @FL_NBR AND FL_EXP_CCYY= @FL_EXP_CCYY";
        
/// <summary>
/// Returns the fleet row for an account, fleet and expiry year, optionally narrowed by month. A
/// fleetExpMm of -1 means any month, and any other value, including 0, is appended as a literal.
/// The loop reads to the end, so when several months match the last row read wins, and no ORDER BY
/// fixes which row that is.
/// </summary>
public FleetDto fetchFleetDto( int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm )
		{
			logger.debug("entering FleetDaoSql.fetchFleetDto()");
			
            FleetDto fleetDto = null;
            IDbConnection dbConn = null;
            IDbCommand command = null;
            IDataReader rs = null;
		 	Dictionary<string, Object> dictionaryData = new Dictionary<string,object>();
            dictionaryData.Add("accountNbr",accountNbr);
            dictionaryData.Add("fleetNbr",fleetNbr);
            dictionaryData.Add("fleetExpCcYy",fleetExpCcYy);
            dictionaryData.Add("fleetExpMm",fleetExpMm);
            try
            {
                String sqlQuery = FLEET_DETAIL_DTO;
                // The month is a short, so ToString yields only digits and, for negatives, a minus
                // sign in the literal.
                if (!(fleetExpMm == -1))
                    sqlQuery = sqlQuery + " AND FL_EXP_MM = " + fleetExpMm.ToString();

                dbConn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConn, sqlQuery);
                // Three slots are needed because the month is a literal, not a parameter, and does
                // not change the count.
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, 3);
				_daoImpl.PopulateIDbDataParameter(vars[0], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(vars[1], "FL_NBR", fleetNbr);
				_daoImpl.PopulateIDbDataParameter(vars[2], "FL_EXP_CCYY", fleetExpCcYy);
                for (int i = 0; i < vars.Length; i++)
                {
                    command.Parameters.Add(vars[i]);
                }
                rs = command.ExecuteReader();

                // Each row read replaces the previous result.
                while (rs.Read())
                {
                    fleetDto = rsToDtoFleet(rs);
                }
            }
            catch (Exception sqlException)
            {
				logger.fatal("Exception in  FleetDaoSql.fetchFleetDto() -Data[" + 
					SerializationUtil.GiveStringOfParas(dictionaryData) + "] Exception @ " + sqlException.Message, sqlException);
                throw new Exception("Exception @ FleetDaoSql.fetchFleetDto() @ " + sqlException.Message,sqlException);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
                if (dbConn != null) dbConn.Close();
            }
			logger.debug("exiting FleetDaoSql.fetchFleetDto()");
            return fleetDto;
		}

        #endregion FleetDaoSql
        #region FleetVehicleDaoSql

        /// <summary>
        /// Selects only rows with VEH_STATUS_IND 'A' for the exact account, fleet, year and month.
        /// The explicit column list must include every column fetchActiveVehicle reads, because no
        /// SELECT * is used.
        /// </summary>
        private static string SQL_FETCH_ACTIVE_VEH = @"SELECT ACCOUNT_NBR,                           
                           FL_EXP_CCYY,                             
                           FL_EXP_MM,                               
                           FL_NBR,                                  
                           LAST_UPD_TS,                             
                           LAST_UPD_USERID,                         
                           REG_ID,                                  
                           SEQ_NBR,                                 
                           VEH_ID,                                  
                           VEH_SRVC_TS,                             
                           VEH_STATUS_IND ,WORKSTATION_ID                          
                    FROM                                            
                           "+SCHEMA_TRANS+@".MCS_IR_FL_VEH             
                    WHERE  VEH_STATUS_IND ='A'                      
                    AND    ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                    AND    FL_NBR = @FL_NBR_IN                       
                    AND    FL_EXP_CCYY = @FL_EXP_CCYY_IN             
                    AND    FL_EXP_MM = @FL_EXP_MM_IN";
        
/// <summary>
/// Maps each active vehicle row inline into a FleetVehicleDto and returns them in reader order,
/// since the query has no ORDER BY. The array is empty when nothing matches.
/// </summary>
public FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, 
		short fleetExpYear, short fleetExpMonth)
		{
			logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicle()");	
			
            IDbConnection dbConn = null;
            IDbCommand command = null;
            IDataReader rs = null;

            ArrayList fleetVehDtoList = new ArrayList();
            
			Dictionary<String, Object> dictionaryData = new Dictionary<String, Object>();
            dictionaryData.Add("accountNo",accountNo);
            dictionaryData.Add("fleetNo",fleetNo);
            dictionaryData.Add("fleetExpYear",fleetExpYear);
            dictionaryData.Add("fleetExpMonth",fleetExpMonth);
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_ACTIVE_VEH);
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, 4);
				_daoImpl.PopulateIDbDataParameter(vars[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(vars[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(vars[2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(vars[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.AddRange(command, vars);
                rs = command.ExecuteReader();
                // Each FleetVehicleDto is created inside the loop, so no instance is shared
                // between rows.
                while (rs.Read())
                {
                    FleetVehicleDto fleetVehDto = new FleetVehicleDto();
					int accNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
					fleetVehDto.setAccountNo(accNo);
					short fltNo = _daoImpl.getShortValue(rs, "FL_NBR");
					fleetVehDto.setFltNbr(fltNo);
                    short fltExpCCYr = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
					fleetVehDto.setFltExpCcYy(fltExpCCYr);
                    short fltExpMn = _daoImpl.getShortValue(rs, "FL_EXP_MM");
					fleetVehDto.setFltExpMm(fltExpMn);
                    int vehId = _daoImpl.getIntValue(rs, "VEH_ID");
					fleetVehDto.setVehId(vehId);
					string vehStIn = _daoImpl.getStringValue(rs, "VEH_STATUS_IND");
					fleetVehDto.setVehStsInd(vehStIn);
					DateTime vehSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
					fleetVehDto.setVehSrvcTs(vehSrvcTs);
					DateTime lastUpTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					fleetVehDto.setLastUpdTs(lastUpTs);
					string luid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					fleetVehDto.setLastUpdUserId(luid);
					int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
					fleetVehDto.setSeqNo(seqNo);
					int regId = _daoImpl.getIntValue(rs, "REG_ID");
					fleetVehDto.setRegId(regId);
                    fleetVehDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                    fleetVehDtoList.Add(fleetVehDto);
                }
            }
            catch (Exception sqlException)
            {
				logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicle() -Data[" + SerializationUtil.GiveStringOfParas(dictionaryData) + "]@ " + sqlException.Message, sqlException);
                throw  new Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicle() @ " + sqlException.Message,sqlException);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
                if (dbConn != null) dbConn.Close();
            }
			logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicle()");
            // ToArray with typeof(FleetVehicleDto) produces a typed array from the untyped list.
            return (FleetVehicleDto[])fleetVehDtoList.ToArray(typeof(FleetVehicleDto));	
		}

        #endregion FleetVehicleDaoSql
        #region MileageDaoSql

        /// <summary>
        /// There is no month filter, so mileage for every month of the fleet year is returned,
        /// ordered by JUR.
        /// </summary>
        private static string SOL_FETCH_MILEAGE_INFORMATION =
        " SELECT *                                   \r\n               FROM " + SCHEMA_TRANS + ".MCS_IR_MLG                          \r\n               WHERE                                                   \r\n                   ACCOUNT_NBR = @ACCOUNT_NBR_IN                       \r\n                   AND FL_NBR = @FL_NBR_IN                             \r\n                   AND FL_EXP_CCYY= @FL_EXP_CCYY_IN order by JUR";
        
/// <summary>
/// Returns the fleet year's mileage rows as an array. A row is skipped if rsToDtoMileage returns
/// null, but with the non-null reader used here the helper always builds a DTO.
/// </summary>
public MileageDto[] getMileageInformation(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy)
		{
			logger.debug("Entering MileageDaoSql.getMileageInformation()");
			ArrayList mileageList = new ArrayList();
			IDataReader rs = null;
            IDbConnection dbConn = null;
            IDbCommand command = null;
            
			Dictionary<String, Object> dictionaryData = new Dictionary<String, Object>();
            dictionaryData.Add("account_Nbr", account_Nbr);
            dictionaryData.Add("fleet_Nbr", fleet_Nbr);
            dictionaryData.Add("flt_Exp_Yy", flt_Exp_Yy);
            
			try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConn, SOL_FETCH_MILEAGE_INFORMATION);
				IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, 3);
				_daoImpl.PopulateIDbDataParameter(vars[0], "ACCOUNT_NBR_IN", account_Nbr);
				_daoImpl.PopulateIDbDataParameter(vars[1], "FL_NBR_IN", fleet_Nbr);
				_daoImpl.PopulateIDbDataParameter(vars[2], "FL_EXP_CCYY_IN", flt_Exp_Yy);
				for (int i = 0; i < vars.Length; i++)
				{
					command.Parameters.Add(vars[i]);
				}
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    MileageDto mlgDto = rsToDtoMileage(rs);
                    if (mlgDto == null)
                        continue;
                    mileageList.Add(mlgDto);
                }
            }
            catch (Exception sqlException)
            {
				logger.fatal("Exception in  MileageDaoSql.getMileageInformation() -Data[" + SerializationUtil.GiveStringOfParas(dictionaryData) + "] Exception @ " + sqlException.Message, sqlException);
				throw new Exception ("Exception @ MileageDaoSql.getMileageInformation() @ "+ sqlException.Message,sqlException);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
                if (dbConn != null) dbConn.Close();
            }
			mileageList.TrimToSize();
			logger.debug("Exiting MileageDaoSql.getMileageInformation()");
            return (MileageDto[])mileageList.ToArray(typeof(MileageDto));
		}
        
		/// <summary>
		/// Maps one MCS_IR_MLG row. MLG is read as a long and MLG_PERCENT as a decimal, while
		/// MLG_EFF_CCYY and MLG_EFF_MM are read as strings.
		/// </summary>
		private MileageDto rsToDtoMileage(IDataReader rs)
		{
			MileageDto mlgDto = null;
			
			if (rs != null)
			{
				mlgDto = new MileageDto();
				int acctNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
				mlgDto.setAccountNumber(acctNo);
				short flNo = _daoImpl.getShortValue(rs, "FL_NBR");
				mlgDto.setFleetNumber(flNo);
				short flExpYr = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
				mlgDto.setFltExpYear(flExpYr);
				short flExpMn = _daoImpl.getShortValue(rs, "FL_EXP_MM");
				mlgDto.setFltExpMonth(flExpMn);
				string jur = _daoImpl.getStringValue(rs, "JUR");
				mlgDto.setJur(jur);
				long mlg = _daoImpl.getLongValue(rs, "MLG");
				mlgDto.setMileageNumber(mlg);
				decimal mlgPercent = _daoImpl.getDecimalValue(rs, "MLG_PERCENT");
				mlgDto.setMileagePercentage(mlgPercent);
				string mlgPlanFg = _daoImpl.getStringValue(rs, "MLG_PLAN_F");
				mlgDto.setMileagePlan(mlgPlanFg);
				string mlgCcYy = _daoImpl.getStringValue(rs, "MLG_EFF_CCYY");
				mlgDto.setMileageEffYear(mlgCcYy);
				string mlgMonth = _daoImpl.getStringValue(rs, "MLG_EFF_MM");
				mlgDto.setMileageEffMonth(mlgMonth);
				short supNo = _daoImpl.getShortValue(rs, "SUP_NBR");
				mlgDto.setSuppNumber(supNo);
				string mlgTypeInd = _daoImpl.getStringValue(rs, "MLG_TYPE_IND");
				mlgDto.setMileageType(mlgTypeInd);
                // MileageTypeString keeps only the first character of MLG_TYPE_IND, which is read
                // a second time for this. Substring(0,1) requires the value to have at least one
                // character.
                mlgDto.MileageTypeString = _daoImpl.getStringValue(rs, "MLG_TYPE_IND").Substring(0,1);
				DateTime lastUpdTS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
				mlgDto.setLastUpdTs(lastUpdTS);
				string lastUpdUid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
				mlgDto.setLastUpdUserId(lastUpdUid);
                mlgDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID"); 
                mlgDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
			}
			return mlgDto;
		}

        #endregion MileageDaoSql
		
		#region AuditReportDaoSql

        /// <summary>
        /// The inner query joins vehicle supplements that have an adding service type to the audit
        /// selection detail rows whose DETAIL_ID is in the {0} list, matching account, fleet and
        /// month. The year window depends on the detail's expiry month: CCYY-2 to CCYY-1 for months
        /// 9 to 12, otherwise CCYY-3 to CCYY-2. Example: a detail expiring in month 10 of Y covers
        /// Y-2 and Y-1, and one expiring in month 3 of Y covers Y-3 and Y-2. The outer query joins
        /// the registration, weight-group and vehicle tables for unit, weight and VIN.
        /// </summary>
        private static string GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2 =
            "SELECT   A.ACCOUNT_NBR,\r\n" +
            "       A.FL_NBR,\r\n" +
            "       A.FL_EXP_MM,\r\n" +
            "       A.FL_EXP_CCYY,\r\n" +
            "       A.VEH_ID,\r\n" +
            "       A.VEH_SUP_EFF_DT,\r\n" +
            "       B.UNIT_NBR,\r\n" +
            "       B.USDOT_NBR,\r\n" +
            "       c.MAX_GROSS_WGT_LBS,\r\n" +
            "       v.VIN_ID,\r\n" +
            "       v.MODEL_CCYY,\r\n" +
            "       v.BODY_STYLE_IND,\r\n" +
            "       v.MODEL_MAKE_IND,\r\n" +
            "       v.FUEL_TYPE_IND,\r\n" +
            "       (SELECT  top 1  VEH_SUP_EFF_DT\r\n" +
            "        FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS\r\n" +
            "        WHERE  VS.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n" +
            "               AND VS.FL_NBR = A.FL_NBR\r\n" +
            "               AND VS.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
            "               AND VS.FL_EXP_MM = A.FL_EXP_MM\r\n" +
            "               AND VS.VEH_ID = A.VEH_ID\r\n" +
            "               AND VS.SUP_NBR = (SELECT Max(A.SUP_NBR)\r\n" +
            "                                 FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A,\r\n" +
            "                                        " + SCHEMA_TRANS + ".MCS_IR_SUP B\r\n" +
            "                                 WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR\r\n" +
            "                                        AND A.FL_NBR = B.FL_NBR\r\n" +
            "                                        AND A.FL_EXP_CCYY = B.FL_EXP_CCYY\r\n" +
            "                                        AND A.FL_EXP_MM = B.FL_EXP_MM\r\n" +
            "                                        AND A.SUP_NBR = B.SUP_NBR\r\n" +
            "                                        AND A.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n" +
            "                                        AND A.FL_NBR = VS.FL_NBR\r\n" +
            "                                        AND A.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n" +
            "                                        AND A.FL_EXP_MM = VS.FL_EXP_MM\r\n" +
            "                                        AND A.VEH_ID = VS.VEH_ID\r\n" +
            "                                        AND A.SRVC_TYPE_IND IN ( 'AVE', 'RWC', 'AAC', 'AFL',\r\n" +
            "                                                                 'RNC', 'AXT', 'VCT', 'AFT' )\r\n" +
            "                                        AND B.SUP_STAT_IND NOT IN ( 'O' ))) added_date,\r\n" +
            "       (SELECT top 1 VEH_SUP_EFF_DT\r\n" +
            "        FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
            "        WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR\r\n" +
            "               AND FL_NBR = A.FL_NBR\r\n" +
            "               AND FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
            "               AND FL_EXP_MM = A.FL_EXP_MM\r\n" +
            "               AND VEH_ID = A.VEH_ID\r\n" +
            "               AND SRVC_TYPE_IND = 'DEV' order by VEH_SUP_EFF_DT desc )                                   delete_date\r\n" +
            "FROM   (SELECT veh_sup.ACCOUNT_NBR,\r\n" +
            "               veh_sup.FL_NBR,\r\n" +
            "               veh_sup.FL_EXP_CCYY,\r\n" +
            "               veh_sup.FL_EXP_MM,\r\n" +
            "               veh_sup.VEH_ID,\r\n" +
            "               veh_sup.REG_ID,\r\n" +
            "               veh_sup.SEQ_NBR,\r\n" +
            "               veh_sup.VEH_SUP_EFF_DT,\r\n" +
            "               Dense_Rank()\r\n" +
            "                 OVER(\r\n" +
            "                   PARTITION BY veh_sup.ACCOUNT_NBR, veh_sup.FL_NBR, veh_sup.FL_EXP_CCYY, veh_sup.FL_EXP_MM\r\n" +
            "                   ORDER BY veh_sup.VEH_ID ) AS RANK\r\n" +
            "        FROM   " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_IRP_DTLS IRP,\r\n" +
            "               " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP veh_sup\r\n" +
            "        WHERE  DETAIL_ID IN ({0} )\r\n" +
            "               AND veh_sup.ACCOUNT_NBR = IRP.ACCOUNT_NBR\r\n" +
            "               AND veh_sup.FL_NBR = IRP.FL_NBR\r\n" +
            "               AND veh_sup.FL_EXP_MM = IRP.FL_EXP_MM\r\n" +
            "               AND veh_sup.FL_EXP_CCYY >= ( CASE\r\n" +
            "                            WHEN IRP.FL_EXP_MM IN ( 9, 10, 11, 12 ) THEN IRP.FL_EXP_CCYY - 2\r\n" +
            "                            ELSE IRP.FL_EXP_CCYY - 3\r\n" +
            "                          END )\r\n" +
            "\t\t\t  AND veh_sup.FL_EXP_CCYY <= ( CASE\r\n" +
            "                                WHEN IRP.FL_EXP_MM IN ( 9, 10, 11, 12 ) THEN IRP.FL_EXP_CCYY - 1\r\n" +
            "                                ELSE IRP.FL_EXP_CCYY - 2\r\n" +
            "                              END )\r\n" +
            "               \r\n" +
            "               AND veh_sup.SRVC_TYPE_IND IN ( 'RWC', 'AVE', 'AXT', 'RNC',\r\n" +
            "                                              'AFL', 'AAC', 'AFT' )) AS A , \r\n" +
            SCHEMA_TRANS + ".MCS_IR_REG B,\r\n" +
            SCHEMA_TRANS + ".MCS_IR_WGT_GROUP c,\r\n" +
            SCHEMA_TRANS + ".MCS_IR_VEH v\r\n" +
            "WHERE  RANK <= @COUNT \r\n" +
            "AND   A.REG_ID = B.REG_ID\r\n" +
            "       AND A.ACCOUNT_NBR = C.ACCOUNT_NBR\r\n" +
            "       AND A.FL_NBR = C.FL_NBR\r\n" +
            "       AND B.WGT_GROUP_NBR = C.WGT_GROUP_NBR\r\n" +
            "       AND A.VEH_ID = v.VEH_ID\r\n" +
            "       AND A.SEQ_NBR = v.SEQ_NBR\r\n" +
            "       \r\n" +
            "ORDER  BY ACCOUNT_NBR,\r\n" +
            "          FL_EXP_CCYY,\r\n" +
            "          UNIT_NBR ASC";
        
public List<AuditReportVO> getVehicleDetailForAuditReport(int SampleId, List<int> detailIdlist, int noOfSampleVehicle)
		{
			List<AuditReportVO> auditReportList = new List<AuditReportVO>();
			logger.debug("Entering FleetVehicleDaoDb2sp.getVehicleDetailForAuditReport()");
			
            IDbConnection dbConn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            AuditReportVO auditReportVO = null;
			
			// A local copy is formatted, so the static template keeps its {0} placeholder for
			// later calls.
			string SQL_GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2 = GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2;
			
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
			    // The detail ids are joined with commas and written into the IN list as text, not
			    // as parameters. Because they are ints, only digits and minus signs appear. An
			    // empty list leaves IN ( ), which SQL Server rejects, and the error surfaces as
			    // the wrapped exception.
			    SQL_GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2 = string.Format(SQL_GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2, string.Join(",", detailIdlist));
                command = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2);
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, 1);
				// @COUNT is the only parameter. Ranks start at 1, so a count of zero or less keeps
				// no rows.
				_daoImpl.PopulateIDbDataParameter(vars[0], "COUNT", noOfSampleVehicle);
		        _daoImpl.AddRange(command, vars);
                rs = command.ExecuteReader();
                while (rs.Read())
                {
					auditReportVO = new AuditReportVO();
					auditReportVO.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR")); //account nbr
					auditReportVO.setFleetNo(_daoImpl.getIntValue(rs, "FL_NBR")); //fleet nbr
					auditReportVO.setFleetExpYr(_daoImpl.getIntValue(rs, "FL_EXP_CCYY")); //fleet exp yr
					auditReportVO.setFleetExpMm(_daoImpl.getIntValue(rs, "FL_EXP_MM")); //fleet exp mon
					auditReportVO.setUnitNo(_daoImpl.getStringValue(rs, "UNIT_NBR")); //unit No
					// The added and deleted dates are read as strings through getStringValue, not
					// as DateTime values.
					auditReportVO.setAddedDate(_daoImpl.getStringValue(rs, "ADDED_DATE"));
					auditReportVO.setDeletedDate(_daoImpl.getStringValue(rs, "DELETE_DATE")); // DELETED_DATE
					auditReportVO.setVin(_daoImpl.getStringValue(rs, "VIN_ID")); //VIN
					auditReportVO.setWeight(_daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS")); //WEIGHT
					auditReportVO.setUsDotNbr(_daoImpl.getIntValue(rs, "USDOT_NBR")); //USdot
					auditReportVO.setModelYr(_daoImpl.getStringValue(rs, "MODEL_CCYY")); //YEAR
					auditReportVO.setType(_daoImpl.getStringValue(rs, "BODY_STYLE_IND")); //TYPE
					auditReportVO.setMake(_daoImpl.getStringValue(rs, "MODEL_MAKE_IND")); //MAKE
					auditReportVO.setFuelTypeInd(_daoImpl.getStringValue(rs, "FUEL_TYPE_IND"));
					auditReportList.Add(auditReportVO);
                }
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception occured in FleetVehicleDaoDb2sp.getVehicleDetailForAuditReport()", sqlException);
                throw new Exception("SQLException : FleetVehicleDaoDb2sp.getVehicleDetailForAuditReport() : " + sqlException.Message, sqlException); 
            }
            finally
            {
                if (dbConn != null) dbConn.Close();
                if (rs != null) rs.Close();
            }
			logger.debug("Exiting FleetVehicleDaoDb2sp.getVehicleDetailForAuditReport()");
            return auditReportList;
		}
		
		#endregion AuditReportDaoSql
		#region Audit Selection : Code copied
		
		#region IfMlgDaoSql
		//Fetch IFTA MILEAGE details for the Fleet to be Renewed

		// Added queries for getIfMlgDetailsForRenewal function
        private static string SQL_IFTA_MLG_IRP_FOR_RENEWAL =  "SELECT CAN, " +     
                                    "       JUR_CD, " +                                 
                                    "       LAST_UPD_TS, " +                            
                                    "       LAST_UPD_USERID, " +                        
                                    "       Q1_MLG_TOTAL, " +                           
                                    "       Q2_MLG_TOTAL, " +                           
                                    "       Q3_MLG_TOTAL, " +                           
                                    "       Q4_MLG_TOTAL, " +                           
                                    "       REG_YEAR_CCYY, " +                          
                                    "       TIN " +                               
                                    "FROM  " +                                          
                                    "" + IftaSCHEMA_TRANS + ".MCS_IF_MLG " +                        
                                    " WHERE REG_YEAR_CCYY BETWEEN ( @REG_YEAR_CCYY - 3) AND ( @REG_YEAR_CCYY - 1)";

/// <summary>
/// Returns IFTA mileage rows whose REG_YEAR_CCYY is one to three years before regExpYr, optionally
/// restricted to a CAN and a TIN when each is greater than zero. Zero or a negative value means no
/// restriction. Example: regExpYr Y, can 0 and tin 7 match rows for years Y-3, Y-2 and Y-1 for TIN
/// 7 across all CANs, sorted by JUR_CD and then newest year first.
/// </summary>
public IfMileageDto[] getIfMlgDetailsForRenewal(int tin, short regExpYr, int can)
		{
			logger.debug("Entering IfMileageDaoSql.getIfMlgDetailsForRenewal()");
			List<IfMileageDto> ifMileageList = new List<IfMileageDto>();
            IDbConnection dbConn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            IfMileageDto ifMileageDto = null;
            // Starts at 1 for @REG_YEAR_CCYY, which is always bound and is used twice in the SQL
            // under one name.
            int parameterCount = 1;
            string sqlQuery = SQL_IFTA_MLG_IRP_FOR_RENEWAL;
            try
            {
                if (can > 0)
                {
                    sqlQuery += " AND CAN = @CAN ";
                    parameterCount++;
                }
                if (tin > 0)
                {
                    sqlQuery += " AND TIN = @TIN ";
                    parameterCount++;
                }
                dbConn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConn, sqlQuery);
                // ORDER BY is appended after the command was created, so CommandText is reassigned
                // on the next line to include it. Optional clauses must be added before this line.
                sqlQuery += "ORDER BY JUR_CD, REG_YEAR_CCYY DESC";
                command.CommandText = sqlQuery;
                command.CommandType = CommandType.Text;
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, parameterCount);
                int count = 0;
                // Slots are filled in the order year, CAN, TIN, under the same tests that raised
                // parameterCount.
                _daoImpl.PopulateIDbDataParameter(vars[count++], "REG_YEAR_CCYY", regExpYr);
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(vars[count++], "CAN", can);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(vars[count++], "TIN", tin);
                }
                _daoImpl.AddRange(command, vars);
                rs = command.ExecuteReader();
                // Each row goes through rsToDtoifMileage, and the list keeps the query's sort
                // order.
                while (rs.Read())
                {
                    ifMileageDto = rsToDtoifMileage(rs);
                    ifMileageList.Add(ifMileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  IfMileageDaoSql.getIfMlgDetailsForRenewal() - Exception : " + e.ToString());
                throw new Exception("Exception : IfMileageDaoSql.getIfMlgDetailsForRenewal() : " + e.Message, e);
            }
            finally
            {
                // Errors while closing are wrapped and thrown from finally. If the try block had
                // already thrown, this new exception replaces the one in flight.
                try
                {
                    if (rs != null) rs.Close();
                    if (dbConn != null) dbConn.Close();
                }
                catch (Exception closeException)
                {
                    throw new Exception("SQLException : IfMileageDaoSql.getIfMlgDetailsForRenewal() : " + closeException.Message, closeException);
                }
            }
			logger.debug("Exiting IfMlgDao.getIfMlgDetailsForRenewal()");
            return ifMileageList.ToArray();
		}

        /// <summary>
        /// Maps one MCS_IF_MLG row, reading the four quarterly mileage totals as ints.
        /// </summary>
        private IfMileageDto rsToDtoifMileage(IDataReader rs)
        {
            IfMileageDto ifMileageDto = new IfMileageDto();
            ifMileageDto.TIN = _daoImpl.getIntValue(rs, "TIN");
            ifMileageDto.Reg_YR_CCYY = _daoImpl.getIntValue(rs, "REG_YEAR_CCYY");
            ifMileageDto.JurCode = _daoImpl.getStringValue(rs, "JUR_CD");
            ifMileageDto.Can = _daoImpl.getIntValue(rs, "CAN");
            ifMileageDto.Q1TotalMil = _daoImpl.getIntValue(rs, "Q1_MLG_TOTAL");
            ifMileageDto.Q2TotalMil = _daoImpl.getIntValue(rs, "Q2_MLG_TOTAL");
            ifMileageDto.Q3TotalMil = _daoImpl.getIntValue(rs, "Q3_MLG_TOTAL");
            ifMileageDto.Q4TotalMil = _daoImpl.getIntValue(rs, "Q4_MLG_TOTAL");
            ifMileageDto.LastUpdatedDate = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            ifMileageDto.LastUpdateUserID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            return ifMileageDto;
        }
                                    	
		#endregion IfMlgDaoSql
		
		#region IfTaxReturnDaoDb2sp
		
        /// <summary>
        /// Selects jurisdiction lines for one CAN, fleet and return year, with quarters in the
        /// inclusive BETWEEN range and only where SURCHARGE_F is 'N'. For each quarter and fuel
        /// type, it keeps only the highest amendment among returns whose status is not OPEN or
        /// CALC. {0} holds an optional fuel-type condition, so the string must pass through
        /// string.Format before use.
        /// </summary>
        private static string SELECT_IF_TAX_RETURN_JUR = "SELECT * " +
        "FROM   " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN_JUR Jur " +
        "WHERE  CAN = @CAN " +
        "       AND FL_NBR = @FL_NBR " +
        "       {0}      " +
        "       AND RETURN_YEAR = @RETURN_YEAR " +
        "       AND RETURN_QTR BETWEEN @RETURN_QTR_FROM AND @RETURN_QTR_TO and SURCHARGE_F='N'        " +
        "        AND AMENDMENT_NBR =  (SELECT Max(amendment_nbr) " +
        "                            FROM   " + IftaSCHEMA_TRANS + ".mcs_if_tax_return tax " +
        "                            WHERE  tax.can = Jur.can " +
        "                                   AND tax.fl_nbr = Jur.fl_nbr " +
        "                                   AND tax.return_year = Jur.return_year " +
        "                                   AND tax.return_qtr = Jur.return_qtr " +
        "                                   AND tax.fuel_type = Jur.fuel_type " +
        "                                   and tax.RETURN_STATUS NOT IN('OPEN','CALC') " +
        "                                   )  ";
        
/// <summary>
/// A fueltype of exactly "ALL", compared case-sensitively, drops the fuel filter, and any other
/// value filters FUEL_TYPE. A null fueltype throws inside the try and is rethrown wrapped. Example:
/// quarters 1 to 4 cover the whole return year, while a from-quarter greater than the to-quarter
/// returns nothing.
/// </summary>
public List<IfTaxReturnJurisDto> SelectTaxReturnJuris(int can, int fleet, int returnyear, int returnqtrfrom, int returnqtrto, string fueltype)
		{
			string sqlTaxType = SELECT_IF_TAX_RETURN_JUR;
            IDbConnection dbConn = null;
            IDbCommand cmd = null;
            IDataReader read = null;
			logger.debug("Entering in IfTaxReturnDaoDb2sp.SelectTaxReturnJuris()");
            List<IfTaxReturnJurisDto> jurisDtos = new List<IfTaxReturnJurisDto>();

            try
            {
                // Five placeholders are always present, and the fuel-type condition makes six.
                int parameterCount = 5;
                if (!fueltype.Equals("ALL"))
                {
                    sqlTaxType = string.Format(sqlTaxType, "AND FUEL_TYPE = @FUEL_TYPE");
                    parameterCount++;
                }
                else
                    sqlTaxType = string.Format(sqlTaxType, "");
                dbConn = _daoImpl.getDatabaseConnection();

                // The command comes directly from the connection rather than from
                // _daoImpl.CreateIDbCommand, so CommandText and CommandType are set explicitly.
                cmd = dbConn.CreateCommand();
                cmd.CommandText = sqlTaxType;
                cmd.CommandType = CommandType.Text;
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(cmd, parameterCount);

                // Slots are filled in the order of the fixed placeholders, with the fuel type last
                // and only under the same test that raised parameterCount.
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(vars[count++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(vars[count++], "FL_NBR", fleet);
                _daoImpl.PopulateIDbDataParameter(vars[count++], "RETURN_YEAR", returnyear);
                _daoImpl.PopulateIDbDataParameter(vars[count++], "RETURN_QTR_FROM", returnqtrfrom);
                _daoImpl.PopulateIDbDataParameter(vars[count++], "RETURN_QTR_TO", returnqtrto);
                if (!fueltype.Equals("ALL"))
                {
                    _daoImpl.PopulateIDbDataParameter(vars[count++], "FUEL_TYPE", fueltype);
                }
                _daoImpl.AddRange(cmd, vars);

                read = cmd.ExecuteReader();

                // Each row is converted by FillJurisDtoFromReader and added in reader order.
                while (read.Read())
                {
                    jurisDtos.Add(FillJurisDtoFromReader(read));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception : IfTaxReturnDaoDb2sp.SelectTaxReturnJuris()"+e.Message, e);
                throw new Exception("Exception : IfTaxReturnDaoDb2sp.SelectTaxReturnJuris() : " + e.Message, e);
            }
            finally
            {
                if (dbConn != null) dbConn.Close();
            }
			logger.debug("Ending in IfTaxReturnDaoDb2sp.SelectTaxReturnJuris()");
		    return jurisDtos;
		}
		
		/// <summary>
		/// Reads columns by name through the reader indexer, turning DBNull into 0, an empty string
		/// or DateTime.MinValue. After mapping, a database NULL cannot be told apart from a real
		/// zero or empty value. Because the method is protected, derived classes can reuse it on
		/// readers with the same columns.
		/// </summary>
		protected IfTaxReturnJurisDto FillJurisDtoFromReader(IDataReader read)
        {
            IfTaxReturnJurisDto tempItem = new IfTaxReturnJurisDto();

            tempItem.CAN = read["CAN"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["CAN"]);

            tempItem.FL_NBR = read["FL_NBR"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["FL_NBR"]);

            tempItem.RETURN_YEAR = read["RETURN_YEAR"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["RETURN_YEAR"]);

            tempItem.RETURN_QTR = read["RETURN_QTR"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["RETURN_QTR"]);

            tempItem.FUEL_TYPE = read["FUEL_TYPE"] == System.DBNull.Value ? "" : Convert.ToString(read["FUEL_TYPE"]);

            tempItem.AMENDMENT_NBR = read["AMENDMENT_NBR"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["AMENDMENT_NBR"]);

            tempItem.JUR = read["JUR"] == System.DBNull.Value ? "" : Convert.ToString(read["JUR"]);

            tempItem.RATE_EFF_DT = read["RATE_EFF_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["RATE_EFF_DT"]);

            tempItem.SURCHARGE_F = read["SURCHARGE_F"] == System.DBNull.Value ? "" : Convert.ToString(read["SURCHARGE_F"]);

            tempItem.TOTAL_MILES = read["TOTAL_MILES"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["TOTAL_MILES"]);

            tempItem.TOTAL_TAX_MILES = read["TOTAL_TAX_MILES"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["TOTAL_TAX_MILES"]);

            tempItem.TAXABLE_GALLONS = read["TAXABLE_GALLONS"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["TAXABLE_GALLONS"]);

            tempItem.TAX_PAID_GALLONS = read["TAX_PAID_GALLONS"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["TAX_PAID_GALLONS"]);

            tempItem.NET_GALLONS = read["NET_GALLONS"] == System.DBNull.Value ? (int)0 : Convert.ToInt32(read["NET_GALLONS"]);

            // Money columns become decimal, and the literal 0 converts implicitly to decimal in
            // the DBNull case.
            tempItem.CALC_TAX_AMT_DUE = read["CALC_TAX_AMT_DUE"] == System.DBNull.Value ? 0 : Convert.ToDecimal(read["CALC_TAX_AMT_DUE"]);

            tempItem.CALC_INT_DUE = read["CALC_INT_DUE"] == System.DBNull.Value ? 0 : Convert.ToDecimal(read["CALC_INT_DUE"]);

            tempItem.PRV_TAX_AMT_DUE = read["PRV_TAX_AMT_DUE"] == System.DBNull.Value ? 0 : Convert.ToDecimal(read["PRV_TAX_AMT_DUE"]);

            tempItem.PRV_INT_AMT_DUE = read["PRV_INT_AMT_DUE"] == System.DBNull.Value ? 0 : Convert.ToDecimal(read["PRV_INT_AMT_DUE"]);

            tempItem.RTN_TAX_AMT_DUE = read["RTN_TAX_AMT_DUE"] == System.DBNull.Value ? 0 : Convert.ToDecimal(read["RTN_TAX_AMT_DUE"]);

            tempItem.RTN_INT_AMT_DUE = read["RTN_INT_AMT_DUE"] == System.DBNull.Value ? 0 : Convert.ToDecimal(read["RTN_INT_AMT_DUE"]);

            tempItem.ORI_RTN_INT_AMT_DUE = read["ORI_RTN_INT_AMT_DUE"] == System.DBNull.Value ? 0 : Convert.ToDecimal(read["ORI_RTN_INT_AMT_DUE"]);

            tempItem.WAIVE_INT_F = read["WAIVE_INT_F"] == System.DBNull.Value ? "" : Convert.ToString(read["WAIVE_INT_F"]);

            tempItem.LAST_UPD_TS = read["LAST_UPD_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(read["LAST_UPD_TS"]);

            tempItem.LAST_UPD_USERID = read["LAST_UPD_USERID"] == System.DBNull.Value ? "" : Convert.ToString(read["LAST_UPD_USERID"]);

            return tempItem;
        }
		#endregion IfTaxReturnDaoDb2sp
		
		#endregion Audit Selection
        #region AddAccountDaoSql

        private static string SQL_GET_FLEET_TO_ADD_ACCOUNT_FOR_AUDIT_SELECTION =
            " SELECT * FROM                                     \r\n" +
            "               "+ SCHEMA_TRANS+".MCS_IR_FL A                   \r\n" +
            "             WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN           \r\n" +
            "             AND A.FL_NBR = @FL_NBR_IN                       \r\n" +
            "             AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "             AND ( SELECT COUNT(*) AS mlgTemp FROM\r\n" +
            "                  "+ SCHEMA_TRANS+".MCS_FL_ADDR FL\r\n" +
            "                    WHERE FL.CAN = A.ACCOUNT_NBR\r\n" +
            "                    AND FL.FL_NBR = A.FL_NBR\r\n" +
            "                    AND FL.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
            "                    {0}\r\n" +
            "                    AND FL.ADDR_TYPE_IND = 'P'\r\n" +
            "                    AND FL.APP_TYPE_IND  = 'I'\r\n" +
            "                ) > 0\r\n" +
            "            AND EXISTS \r\n" +
            "                ( SELECT 1 FROM  "+ SCHEMA_TRANS+".MCS_IR_SUP SUP \r\n" +
            "                               WHERE SUP.ACCOUNT_NBR = A. ACCOUNT_NBR\r\n" +
            "                                  AND SUP.FL_NBR = A.FL_NBR \r\n" +
            "                                  AND SUP.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
            "                                  AND SUP.SUP_NBR = 0\r\n" +
            "                                  AND SUP.SUP_TYPE_IND ='RWC' \r\n" +
            "                                  AND SUP.SUP_STAT_IND IN ('C','P','R')\r\n" +
            "              )\r\n" +
            "            AND NOT EXISTS \r\n" +
            "                (SELECT 1 FROM "+ SCHEMA_TRANS+".MCS_IR_SUP SUP \r\n" +
            "\t\t\t\t\tWHERE SUP.ACCOUNT_NBR = A.ACCOUNT_NBR \r\n" +
            "\t\t\t\t\tAND SUP.FL_NBR = A.FL_NBR \r\n" +
            "\t\t\t\t\tAND SUP.FL_EXP_CCYY >= (YEAR(GETDATE()) - @AUDITED_WITHIN_YEAR) \r\n" +
            "                    AND SUP.FL_EXP_CCYY < YEAR(GETDATE())\r\n" +
            "\t\t\t\t\tAND SUP.SUP_TYPE_IND IN ('AUD') \r\n" +
            "\t\t\t\t\tAND SUP.SUP_STAT_IND IN ('C','P','R')\r\n" +
            "\t\t\t\t) ";
        
/// <summary>
/// Returns the first qualifying fleet row, or null when the fleet year fails any condition of the
/// query.
/// </summary>
public FleetDto getFleetDtoForAuditSelectionAddIrpAccount(int accountNbr, short fltNbr, short fltExpYear, McsAuditSamplingDto mcsAuditSamplingDto)
		{
            FleetDto fleetDto=null;
			logger.debug("entering FleetDaoSql.getFleetDtoForAuditSelectionAddIrpAccount()");
			
            IDbConnection dbConn = null;
            IDbCommand command = null;
            IDataReader rs = null;
			Dictionary<string, Object> dictionaryData = new Dictionary<string, Object>();
            dictionaryData.Add("accountNbr", accountNbr);
            dictionaryData.Add("fltNbr", fltNbr);
            dictionaryData.Add("fltExpYear", fltExpYear);
            dictionaryData.Add("mcsAuditSamplingDto", mcsAuditSamplingDto);
			
			string sqlQueryFleetDto = SQL_GET_FLEET_TO_ADD_ACCOUNT_FOR_AUDIT_SELECTION;
            try
            {
                int parameterSize = 0;
                int parameterCount = 0;
                // The look-back in years comes from Constants.IrpSettings, not from
                // mcsAuditSamplingDto.
                int limitPostalAudit = Constants.IrpSettings.AuditedtWithinYear;
                // A county code of "ALL", compared case-insensitively, removes the county
                // condition and its parameter, giving four slots; any other value is bound as
                // CNTY_CD_IN, giving five.
                if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                {
                    sqlQueryFleetDto = string.Format(sqlQueryFleetDto,"AND FL.CNTY_CD = @CNTY_CD_IN");
                    parameterSize = 5;
                }
                else
				{
                    // A single space fills {0}, so no brace placeholder is left in the SQL.
                    sqlQueryFleetDto = string.Format(sqlQueryFleetDto," ");
					parameterSize = 4;
                }
                dbConn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConn, sqlQueryFleetDto);
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, parameterSize);
                // Slots are filled in the order account, fleet, year, optional county, then
                // look-back, and parameterSize above must match that count.
                _daoImpl.PopulateIDbDataParameter(vars[parameterCount++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(vars[parameterCount++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(vars[parameterCount++], "FL_EXP_CCYY_IN", fltExpYear);
                if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                    _daoImpl.PopulateIDbDataParameter(vars[parameterCount++], "CNTY_CD_IN", mcsAuditSamplingDto.getCntyCd());
                _daoImpl.PopulateIDbDataParameter(vars[parameterCount++], "AUDITED_WITHIN_YEAR", limitPostalAudit);
                for (int i = 0; i < vars.Length; i++)
                {
                    command.Parameters.Add(vars[i]);
                }
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    fleetDto = rsToDtoFleet(rs);
                }
            }
            catch (Exception sqlException)
            {
				logger.fatal("Exception in  FleetDaoSql.getFleetDtoForAuditSelectionAddIrpAccount() -Data[" + SerializationUtil.GiveStringOfParas(dictionaryData) + "] Exception @ " + sqlException.Message, sqlException);
                throw new Exception("Exception @ FleetDaoSql.getFleetDtoForAuditSelectionAddIrpAccount() @ " + sqlException.Message, sqlException);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
                if (dbConn != null) dbConn.Close();
            }
			logger.debug("exiting FleetDaoSql.getFleetDtoForAuditSelectionAddIrpAccount()");
            return fleetDto;
		}

        #endregion AddAccountDaoSql

        #region FleetDaoSql
        private static string IFTA_FLEET_DETAIL_DTO =  "SELECT * FROM " + IftaSCHEMA_TRANS + ".MCS_IF_FL A WHERE  FL_EXP_CCYY=(SELECT MAX(B.FL_EXP_CCYY) \r\n              FROM " + IftaSCHEMA_TRANS + ".MCS_IF_FL  B\r\n              WHERE B.CAN = A.CAN \r\n              AND B.FL_NBR = A.FL_NBR \r\n              AND B.FL_EXP_CCYY = A.FL_EXP_CCYY )\r\n              AND CAN= @ACCOUNT_NBR AND FL_NBR= @FL_NBR AND FL_EXP_CCYY= @FL_EXP_CCYY";
/// <summary>
/// Returns the IFTA fleet row for a CAN, fleet and expiry year, or null when none exists. The loop
/// reads every row, so if several match, the last one read is returned.
/// </summary>
public IfFleetDto fetchIFTAFleetDto(int accountNbr, short fleetNbr, short fleetExpCcYy)
		{
			logger.debug("entering FleetDaoSql.fetchIFTAFleetDto()");
			
            IfFleetDto fleetDto = null;
            IDbConnection dbConn = null;
            IDbCommand command = null;
            IDataReader rs = null;
		 	Dictionary<string, Object> dictionaryData = new Dictionary<string,object>();
            dictionaryData.Add("accountNbr",accountNbr);
            dictionaryData.Add("fleetNbr",fleetNbr);
            dictionaryData.Add("fleetExpCcYy",fleetExpCcYy);
            try
            {
                String sqlQuery = IFTA_FLEET_DETAIL_DTO;

                dbConn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConn, sqlQuery);
                IDbDataParameter[] vars = _daoImpl.CreateIDbDataParameter(command, 3);
				_daoImpl.PopulateIDbDataParameter(vars[0], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(vars[1], "FL_NBR", fleetNbr);
				_daoImpl.PopulateIDbDataParameter(vars[2], "FL_EXP_CCYY", fleetExpCcYy);
                for (int i = 0; i < vars.Length; i++)
                {
                    command.Parameters.Add(vars[i]);
                }
                rs = command.ExecuteReader();

                // Each row read replaces the previous result.
                while (rs.Read())
                {
                    fleetDto = rsToIFTAFleetDto(rs);
                }
            }
            catch (Exception sqlException)
            {
				logger.fatal("Exception in  FleetDaoSql.fetchIFTAFleetDto() -Data[" + SerializationUtil.GiveStringOfParas(dictionaryData) + "] Exception @ " + sqlException.Message, sqlException);
                throw new Exception("Exception @ FleetDaoSql.fetchIFTAFleetDto() @ " + sqlException.Message,sqlException);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
                if (dbConn != null) dbConn.Close();
            }
			logger.debug("exiting FleetDaoSql.fetchIFTAFleetDto()");
            return fleetDto;
		}
        /// <summary>
        /// Maps one MCS_IF_FL row. A missing CAN, USDOT_NBR or TIN becomes -1, while other missing
        /// numbers become 0, so callers can test those three for -1. Missing strings become empty
        /// and missing dates DateTime.MinValue. FL_CELL_NBR is stored as FlAltPhone.
        /// </summary>
        private IfFleetDto rsToIFTAFleetDto( IDataReader rs )
        {
            IfFleetDto fleetDto = new IfFleetDto();
            fleetDto.Can = rs["CAN"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["CAN"]);
            fleetDto.FlNbr = rs["FL_NBR"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["FL_NBR"]);
            fleetDto.FlExpCcyy = rs["FL_EXP_CCYY"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["FL_EXP_CCYY"]);
            fleetDto.FlEffDt = rs["FL_EFF_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["FL_EFF_DT"]);
            fleetDto.FlStatusInd = rs["FL_STATUS_IND"] == System.DBNull.Value ? "" : Convert.ToString(rs["FL_STATUS_IND"]);
            fleetDto.FlStatusEffDt = rs["FL_STATUS_EFF_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["FL_STATUS_EFF_DT"]);
            fleetDto.FlContactName = rs["FL_CONTACT_NAME"] == System.DBNull.Value ? "" : Convert.ToString(rs["FL_CONTACT_NAME"]);
            fleetDto.FlPhone = rs["FL_PHONE"] == System.DBNull.Value ? "" : Convert.ToString(rs["FL_PHONE"]);
            fleetDto.FlPhoneExt = rs["FL_PHONE_EXT"] == System.DBNull.Value ? "" : Convert.ToString(rs["FL_PHONE_EXT"]);
            fleetDto.FlAltPhone = rs["FL_CELL_NBR"] == System.DBNull.Value ? "" : Convert.ToString(rs["FL_CELL_NBR"]);
            fleetDto.FlFax = rs["FL_FAX"] == System.DBNull.Value ? "" : Convert.ToString(rs["FL_FAX"]);
            fleetDto.InternetAddr = rs["INTERNET_ADDR"] == System.DBNull.Value ? "" : Convert.ToString(rs["INTERNET_ADDR"]);
            fleetDto.EFilerF = rs["E_FILER_F"] == System.DBNull.Value ? "" : Convert.ToString(rs["E_FILER_F"]);
            fleetDto.IftaVehCount = rs["IFTA_VEH_COUNT"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["IFTA_VEH_COUNT"]);
            fleetDto.LicenseType = rs["LICENSE_TYPE"] == System.DBNull.Value ? "" : Convert.ToString(rs["LICENSE_TYPE"]);
            fleetDto.FlDbaName = rs["FL_DBA_NAME"] == System.DBNull.Value ? "" : Convert.ToString(rs["FL_DBA_NAME"]);
            fleetDto.FlDbaShortName = rs["FL_DBA_SHORT_NAME"] == System.DBNull.Value ? "" : Convert.ToString(rs["FL_DBA_SHORT_NAME"]);
            fleetDto.RegistrantName = rs["REGISTRANT_NAME"] == System.DBNull.Value ? "" : Convert.ToString(rs["REGISTRANT_NAME"]);
            fleetDto.RegShortName = rs["REG_SHORT_NAME"] == System.DBNull.Value ? "" : Convert.ToString(rs["REG_SHORT_NAME"]);
            fleetDto.Comment = rs["MCS_COMMENT"] == System.DBNull.Value ? "" : Convert.ToString(rs["MCS_COMMENT"]);
            fleetDto.SrvcProviderId = rs["SRVC_PRVDR_ID"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["SRVC_PRVDR_ID"]);
            fleetDto.PowerOfAttrney = rs["PWR_OF_ATTORNEY_F"] == System.DBNull.Value ? "" : Convert.ToString(rs["PWR_OF_ATTORNEY_F"]);    //added for powerOfAttorney on Nov15
            fleetDto.LastupdTs = rs["LAST_UPD_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]);
            fleetDto.LastupdUserId = rs["LAST_UPD_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]);
            fleetDto.LiabilityDate = rs["LIABILITY_DATE"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LIABILITY_DATE"]);
            fleetDto.Usdotno = rs["USDOT_NBR"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["USDOT_NBR"]);
            fleetDto.Tin = rs["TIN"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["TIN"]);
            fleetDto.AuditFlag = rs["AUDIT_F"] == System.DBNull.Value ? "" : Convert.ToString(rs["AUDIT_F"]);
            fleetDto.LastAuditDate = rs["LAST_AUDIT_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_AUDIT_DT"]);
            // OFFICE_ID and WORKSTATION_ID are read through the _daoImpl helper instead of the
            // indexer, then trimmed, with null becoming an empty string.
            string strOffice = _daoImpl.getStringValue(rs, "OFFICE_ID");
            fleetDto.OfficeId = strOffice == null ? "" : strOffice.Trim();
            string strWrkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            fleetDto.WorkStationId = strWrkStationId == null ? "" : strWrkStationId.Trim();
            fleetDto.PoaEffDt = _daoImpl.getDateTimeValue(rs, "POA_EFF_DT");
            fleetDto.PoaExpDt = _daoImpl.getDateTimeValue(rs, "POA_EXP_DT");//added for  POA Date on Nov 30 2012
            return fleetDto;
        }
        #endregion
    }
}
