/*
 * Reads fleet records from the database for batch renewal, weight inquiry and reprinting of
 * renewal notices, and turns result rows into fleet DTOs. Each query method gets a connection from
 * _daoImpl, builds a command, binds its parameters, then either maps each row through rsToDto,
 * fills a paged DataSet, or reads a single count. The filtered queries skip a filter when its
 * argument holds a sentinel value, and the parameters must be bound in the same order the clauses
 * were added, because they are placed by a running index into an array sized by the clause count.
 * Failures are logged with the serialized inputs and rethrown as a new Exception that wraps the
 * original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetDaoSql : BasicDao, FleetDao
    {
        /// <summary>
        /// Returns every fleet row that the GET_FLTS_FOR_BATCH_RENEWAL query yields for one
        /// expiration year, with each row mapped by rsToDto and kept in reader order. If no row
        /// matches, the result is an empty array, not null.
        /// </summary>
        public FleetDto[] getFleetsForBatchRenewal(Int16 fleetExpYear)
        {
            logger.debug("Entering at FleetDaoSql.getFleetsForBatchRenewal()");
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            FleetDto fltDto = null;
            // Rows are collected in an untyped ArrayList and converted to a typed FleetDto array
            // only at the end.
            ArrayList fleetAraList = new ArrayList();
            // inParas is used only to describe the inputs in the log message if the query fails;
            // it is not bound to the command.
            Dictionary<string, object> inParas = new Dictionary<string, object>();
            inParas.Add("fleetExpYear", fleetExpYear);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, GET_FLTS_FOR_BATCH_RENEWAL);
                // Exactly one parameter is created here, and the loop below copies every created
                // parameter onto the command, so the count passed in must match the number of
                // Populate calls.
                IDbDataParameter[] inputParameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(inputParameters[0], "FL_EXP_CCYY_IN", fleetExpYear);
                
                for (int inParasCounter = 0; inParasCounter < inputParameters.Length; inParasCounter++)
                    command.Parameters.Add(inputParameters[inParasCounter]);
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    // rsToDto reads the current row only, so it has to be called inside the Read
                    // loop before the reader moves on.
                    fltDto = rsToDto(rs);
                    fleetAraList.Add(fltDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getFleetsForBatchRenewal()"
                             + "-Data[" + SerializationUtil.GiveStringOfParas(inParas) + "] @ " + e.Message,e);
                // Rethrowing keeps the original exception as the inner exception, so callers still
                // see the database error and its stack trace.
                throw new Exception("Exception @ FleetDaoSql.getFleetsForBatchRenewal() @ " + e.Message,e);
            }
            finally
            {
                // The finally block runs whether or not the query succeeded; each null check
                // covers a failure that happened before that object was created.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
            }
            fleetAraList.TrimToSize();
            logger.debug("Exiting from FleetDaoSql.getFleetsForBatchRenewal()");
            // ToArray(typeof(FleetDto)) builds a typed array; it only works because every element
            // added above is a FleetDto or null.
            return (FleetDto[]) fleetAraList.ToArray(typeof (FleetDto));
        }

        /// <summary>
        /// Same mapping as the single-argument overload, but it runs GET_FLTS_FOR_BATCH_RENEWAL_NEW
        /// and narrows the result to one account as well as one expiration year. Returns an empty
        /// array when nothing matches.
        /// </summary>
        public FleetDto[] getFleetsForBatchRenewal(int accountNbr, Int16 fleetExpCcYy)
        {
            logger.debug("entering FleetDaoSql.getFleetsForBatchRenewal()");
            List<FleetDto> fteNoteDtosList = new List<FleetDto>();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader rs = null;
            
            Dictionary<string, object> inParas = new Dictionary<string, object>();
            inParas.Add("accountNbr",accountNbr);
            inParas.Add("fleetExpCcYy",fleetExpCcYy);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, GET_FLTS_FOR_BATCH_RENEWAL_NEW);
                // Two parameters are created and filled by index; index 0 is the account number
                // and index 1 is the expiration year.
                IDbDataParameter[] inputParameters = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(inputParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(inputParameters[1], "FL_EXP_CCYY_IN", fleetExpCcYy);
                for (int inParasCounter = 0; inParasCounter < inputParameters.Length; inParasCounter++)
                    command.Parameters.Add(inputParameters[inParasCounter]);
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fltDto = rsToDto(rs);
                    fteNoteDtosList.Add(fltDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  FleetDaoSql.getFleetsForBatchRenewal()" + 
                    " -Data[" + SerializationUtil.GiveStringOfParas(inParas) + "] Exception @ "+ ex.Message,ex);
                throw new Exception("Exception @ FleetDaoSql.getFleetsForBatchRenewal() @ " + ex.Message,ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                
                if (command != null) command.Dispose();
            }
            logger.debug("exiting FleetDaoSql.getFleetsForBatchRenewal()");
            // The generic list converts straight to a typed array, so no cast is needed here.
            return fteNoteDtosList.ToArray();
        }

        /// <summary>
        /// Copies one fleet row from the reader's current position into a new FleetDto, reading
        /// each column through the _daoImpl getters. Returns null only when the reader itself is
        /// null; otherwise a DTO is always returned. The query that feeds this must select every
        /// column named below.
        /// </summary>
        private FleetDto rsToDto(IDataReader rs)
        {
            logger.debug("entering FleetDaoSql.rsToDto()");
            FleetDto dto = null;
            if (rs != null)
            {
                dto = new FleetDto();
                int AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                short flNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                short flExpCcYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                short flExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                DateTime flEffDate = _daoImpl.getDateTimeValue(rs, "FL_EFF_DT");
                short flExpDay = _daoImpl.getShortValue(rs, "FL_EXP_DAY");

                String flType = "";
                flType = _daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND");
                int TIN = _daoImpl.getIntValue(rs, "TIN");

                String commtClass = "";
                commtClass = _daoImpl.getStringValue(rs, "COMMODITY_CLASS_IND");

                String fltDbaName = "";
                fltDbaName = _daoImpl.getStringValue(rs, "FL_DBA_NAME");
                String fltStatus = "";
                fltStatus = _daoImpl.getStringValue(rs, "FL_STATUS_IND");
                String phNbr = "";
                phNbr = _daoImpl.getStringValue(rs, "FL_PHONE");
                // The phone number is kept, trimmed, only when it is longer than seven characters;
                // a null value or anything of seven characters or fewer becomes empty. For
                // example, "5551234" (7 characters) is stored as "", while "6025551234" is kept.
                if (phNbr != null && phNbr.Length > 7) phNbr = phNbr.Trim();
                else phNbr = "";

                DateTime fltStEffDate = _daoImpl.getDateTimeValue(rs, "FL_STATUS_EFF_DT");
                String bondHolder = "";
                bondHolder = _daoImpl.getStringValue(rs, "BONDHOLDER_F");
                String nextYrBondF = _daoImpl.getStringValue(rs, "NEXT_YR_BOND_F");
                String wyIntraStF = _daoImpl.getStringValue(rs, "WY_INTRA_ST_F");

                String IFTAMLG = "";
                IFTAMLG = _daoImpl.getStringValue(rs, "IFTA_MLG_F");

                String allocFlag = _daoImpl.getStringValue(rs, "ALLOCATED_FL_F");

                String contactPerson = "";
                contactPerson = _daoImpl.getStringValue(rs, "FL_CONTACT_NAME");
                String extension = _daoImpl.getStringValue(rs, "FL_PHONE_EXT");
                String faxNo = "";
                // FL_FAX is compared, after trimming, with the literal text "null"; only when it
                // differs is the column read again and stored untrimmed, so a stored "null" string
                // leaves the fax number empty.
                if (_daoImpl.getStringValue(rs, "FL_FAX").Trim() != "null")
                    faxNo = _daoImpl.getStringValue(rs, "FL_FAX");

                String dbaAcronym = _daoImpl.getStringValue(rs, "FL_DBA_SHORT_NAME");

                int flCvor = _daoImpl.getIntValue(rs, "FL_CVOR");

                int USDOTNbr = _daoImpl.getIntValue(rs, "USDOT_NBR");

                int tinNo = _daoImpl.getIntValue(rs, "TIN");
                string tinType = _daoImpl.getStringValue(rs, "TIN_TYPE");

                String legalName = "";
                legalName = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                String regAcronym = _daoImpl.getStringValue(rs, "REG_SHORT_NAME");

                DateTime renewRecDt = _daoImpl.getDateTimeValue(rs, "RENEWAL_RCVD_DT");
                String eFiller = _daoImpl.getStringValue(rs, "E_FILLER_F");
                DateTime noQuartPaymentDate = _daoImpl.getDateTimeValue(rs, "NO_QUARTERLY_PAYMENT_DT");
                String email = "";
                email = _daoImpl.getStringValue(rs, "EMAIL_ADDR");
                String abrInd = _daoImpl.getStringValue(rs, "ABR_IND");
                // The registration name is the same REGISTRANT_NAME value as the legal name, so
                // setAccountName and setRegistrationName below receive identical text.
                String registrationName = legalName;


                String comment = "";
                comment = _daoImpl.getStringValue(rs, "MCS_COMMENT");

                String userId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                int srvcProviderId = _daoImpl.getIntValue(rs, "SRVC_PRVDR_ID");
                dto.setAccountNbr(AccountNbr);
                dto.setFleetNbr(flNbr);
                dto.setFltExpYear(flExpCcYear);
                dto.setFltExpMonth(flExpMonth);
                dto.setFltEffDate(flEffDate);
                dto.setFltExpDay(flExpDay);
                dto.setFltType(flType);
                dto.setTinNbr(TIN);
                dto.setCommodityClass(commtClass);
                dto.setDba(fltDbaName);
                dto.setFltStatus(fltStatus);
                dto.setPhNbr(phNbr);
                dto.setFltStEffDate(fltStEffDate);
                dto.setBondHolder(bondHolder);
                dto.setNextYearBondF(nextYrBondF);
                dto.setWyIntraStF(wyIntraStF);
                dto.setIftaMileage(IFTAMLG);
                dto.setAllocatedFltF(allocFlag);
                dto.setContactPerson(contactPerson);
                dto.setExtension(extension);
                dto.setFaxNbr(faxNo);
                dto.setDbaAcronym(dbaAcronym);
                dto.FlCvor = flCvor;
                dto.setUsdotNbr(USDOTNbr);
                // tinNo is read from the same TIN column as TIN above, so this second setTinNbr
                // call writes the same value.
                dto.setTinNbr(tinNo);
                dto.setTinType(tinType);
                dto.setAccountName(legalName);
                dto.setRegAcronym(regAcronym);
                dto.setRenewalRecvDate(renewRecDt);
                dto.setEFillerF(eFiller);
                dto.setNoQuartPaymentDt(noQuartPaymentDate);
                // The email value is trimmed here, while most other string columns are stored
                // exactly as the getters return them.
                dto.setEmailId(email.Trim());
                dto.setAbrInd(abrInd);
                dto.setRegistrationName(registrationName);
                dto.setComment(comment);
                dto.setUserId(userId);
                dto.setLastUpdTs(lastUpdTs);
                dto.setSrvcProviderId(srvcProviderId);
                // From this point the remaining columns are read inline and assigned directly,
                // without intermediate locals.
                dto.setTrailerFlag(_daoImpl.getStringValue(rs, "TRAILER_F"));
                dto.setPowerOfAttorney(_daoImpl.getStringValue(rs, "PWR_OF_ATTORNEY_F"));
                dto.setOldAccountNbr(_daoImpl.getLongValue(rs, "OLD_ACCOUNT_NBR"));
                dto.setOldFltNbr(_daoImpl.getShortValue(rs, "OLD_FL_NBR"));
                dto.setInsuranceComName(_daoImpl.getStringValue(rs, "INS_COMPANY_NAME"));
                dto.setInsurancePolicyNo(_daoImpl.getStringValue(rs, "INS_POLICY_NBR"));
                dto.setFirstOperationDate(_daoImpl.getDateTimeValue(rs, "FIRST_OPERATION_DT"));
                dto.setLastAuditDate(_daoImpl.getDateTimeValue(rs, "LAST_AUDIT_DT"));
                dto.setAuditFlag(_daoImpl.getStringValue(rs, "AUDIT_F"));
                dto.setNaicNbr(_daoImpl.getIntValue(rs, "NAIC_NO"));
                dto.CourierAcctNbr = _daoImpl.getStringValue(rs, "COURIER_ACCT_NBR");
                dto.CourierN = _daoImpl.getStringValue(rs, "COURIER_N");
                dto.SrvcLocation = _daoImpl.getStringValue(rs, "SRVC_LOCATION");
                dto.InsExpDt = _daoImpl.getDateTimeValue(rs, "INS_EXP_DT");
                dto.IftaAcctNbr = _daoImpl.getStringValue(rs, "IFTA_ACCT_NBR");
                dto.IftaNoAcctF = _daoImpl.getStringValue(rs, "IFTA_NO_ACCT_F");
                // FL_CVOR was already assigned through flCvor above; this second assignment reads
                // the same column, so the result does not change.
                dto.FlCvor = _daoImpl.getIntValue(rs, "FL_CVOR");
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.FlCellNbr = _daoImpl.getStringValue(rs, "FL_CELL_NBR");
                dto.FlGratisDbaCustId = _daoImpl.getIntValue(rs, "LEGACY_DBA_CUST_ID");
                dto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                dto.UCRInd = _daoImpl.getStringValue(rs, "UCR_PAID_IND");
                dto.CustomHarvestF = _daoImpl.getStringValue(rs, "CUSTOM_HARVEST_F");
                dto.SalesTaxExemptF = _daoImpl.getStringValue(rs, "SALES_TAX_EXEMPT_F");
                dto.VehicleCount = _daoImpl.getIntValue(rs, "FL_VEH_COUNT");
                dto.AuditPotentialF = _daoImpl.getStringValue(rs, "AUDIT_POTENTIAL_F");
                dto.CMVFleetType = _daoImpl.getStringValue(rs, "CMV_FL_TYPE");
                dto.FirstName = _daoImpl.getStringValue(rs, "FIRST_NAME");
                dto.MiddleName = _daoImpl.getStringValue(rs, "MIDDLE_NAME");
                dto.LastName = _daoImpl.getStringValue(rs, "LAST_NAME");
                dto.NameSuffix = _daoImpl.getStringValue(rs, "NAME_SUFFIX");
                dto.InsuranceEffDt = _daoImpl.getDateTimeValue(rs, "INS_EFF_DT");
                dto.CashOnlyF = _daoImpl.getStringValue(rs, "CASH_ONLY_F");
                dto.WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                dto.PoaEffDt = _daoImpl.getDateTimeValue(rs, "POA_EFF_DT");
                dto.PoaExpDt = _daoImpl.getDateTimeValue(rs, "POA_EXP_DT");
                dto.InsuaranceComCode = _daoImpl.getStringValue(rs, "INS_COMPANY_CD");
                dto.MobileIND = _daoImpl.getStringValue(rs, "MOBILE_IND");
                dto.ActualDistanceVerified = _daoImpl.getStringValue(rs, "ACTUAL_MLG_VERIFIED_F");
                // SALES_TAX_EXEMPT_F is assigned a second time from the same column; the value is
                // unchanged.
                dto.SalesTaxExemptF = _daoImpl.getStringValue(rs, "SALES_TAX_EXEMPT_F");
                dto.FlFleetRin = _daoImpl.getIntValue(rs, "FL_RIN");
                dto.setWithinCityF(_daoImpl.getStringValue(rs, "WITHIN_CITY_F"));
            }
            logger.debug("exiting FleetDaoSql.rsToDto()");
            return dto;
        }

         /// <summary>
         /// Maps one result row into an MCSNotificationDto that carries fleet keys plus vehicle
         /// details such as supplement, plate, unit, model and VIN. Returns null only for a null
         /// reader. Its debug messages use the rsToDto name, so log entries from both mappers look
         /// the same.
         /// </summary>
         private MCSNotificationDto rsFToDto(IDataReader rs)
        {
            logger.debug("entering FleetDaoSql.rsToDto()");
            MCSNotificationDto dto = null;
            if (rs != null)
            {
                dto = new MCSNotificationDto();
                int AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                short flNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                short flExpCcYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                short flExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                
                string flType = "";
                flType = _daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND");

                // The vehicle columns read from here on must be present in whatever query feeds
                // this mapper, in addition to the fleet key columns above.
                short supp_N = _daoImpl.getShortValue(rs, "SUP_NBR");
                int veh_Id = _daoImpl.getIntValue(rs, "VEH_ID");
                string plate_N = _daoImpl.getStringValue(rs, "PLATE_NBR");
                string unit_N = _daoImpl.getStringValue(rs, "UNIT_NBR");
                short model_C = _daoImpl.getShortValue(rs, "MODEL_CCYY");
                string model_I = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
                string vin_id = _daoImpl.getStringValue(rs, "VIN_ID");

                dto.setAccountNbr(AccountNbr);
                dto.setFleetNbr(flNbr);
                dto.setFltExpYear(flExpCcYear);
                dto.setFltExpMonth(flExpMonth);

                dto.setFltType(flType);
                dto.setSuppNumber(supp_N);
                dto.setVehNbr(veh_Id);
                dto.setPlateNumber(plate_N);
                dto.setUnit_Number(unit_N);
                dto.setModelYear(model_C);
                dto.setModelMake(model_I);
                dto.setVINNbr(vin_id);
                dto.CMVFleetType = _daoImpl.getStringValue(rs, "CMV_FL_TYPE");
                dto.EmailID = _daoImpl.getStringValue(rs, "EMAIL_ADDR");
                // LegalName on this DTO comes from OWNER_NAME, not from REGISTRANT_NAME as in
                // rsToDto.
                dto.LegalName = _daoImpl.getStringValue(rs, "OWNER_NAME");
                dto.SupportUserID = _daoImpl.getStringValue(rs, "SUPPORT_USERID");
            }
            logger.debug("exiting FleetDaoSql.rsToDto()");
            return dto;
        }
        /// <summary>
        /// Builds a filtered fleet query for weight inquiry by appending only the conditions whose
        /// arguments are set, then maps every row through rsToDto. The account number, TIN and
        /// USDOT filters are skipped when the argument is -1; the fleet number and expiration year
        /// filters are skipped when the argument is zero or negative; the name filter is skipped
        /// when the string is blank. wgtgroupno is only recorded for the error log.
        /// </summary>
        public FleetDto[] getFleetDtoForWgtInqiry(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string acronymRegName,int wgtgroupno)
        {
            logger.debug("Entering at FleetDaoSql.getFleetDtoForWgtInqiry()");
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            ArrayList fleetAraList = new ArrayList();
            Dictionary<string, object> inParas = new Dictionary<string, object>();
            inParas.Add("accountNbr", accountNbr);
            inParas.Add("fleetNumber", fleetNumber);
            inParas.Add("fleetExpYear", fleetExpYear);
            inParas.Add("tinNo", tinNo);
            inParas.Add("usDot", usDot);
            inParas.Add("acronymRegName", acronymRegName);
            inParas.Add("wgtgroupno", wgtgroupno);
            try
            {
                // This string holds only the condition part of the query; it is appended to
                // GET_FLEET_DTO_FOR_SQL when the command is created below.
                string GET_FLTS_FOR_BATCH_RENEWAL_SQL = "";
                // paramCount counts the clauses added, and later sizes the parameter array, so
                // each clause added here needs exactly one matching Populate call in the second
                // block.
                int paramCount = 0;
                if (accountNbr != -1)
                {
                    // The running condition string and the new clause are passed to
                    // ConcateSqlQueryUtil.concateSqlQuery, and its result becomes the new
                    // condition string.
                    GET_FLTS_FOR_BATCH_RENEWAL_SQL = ConcateSqlQueryUtil.concateSqlQuery(GET_FLTS_FOR_BATCH_RENEWAL_SQL, @"ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    paramCount++;
                }

                if (fleetNumber > 0)
                {
                    GET_FLTS_FOR_BATCH_RENEWAL_SQL = ConcateSqlQueryUtil.concateSqlQuery(GET_FLTS_FOR_BATCH_RENEWAL_SQL, @"FL_NBR = @FL_NBR_IN ");
                    paramCount++;
                }

                if (fleetExpYear > 0)
                {
                    GET_FLTS_FOR_BATCH_RENEWAL_SQL = ConcateSqlQueryUtil.concateSqlQuery(GET_FLTS_FOR_BATCH_RENEWAL_SQL, @"FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    paramCount++;
                }

                if (tinNo != -1)
                {
                    GET_FLTS_FOR_BATCH_RENEWAL_SQL = ConcateSqlQueryUtil.concateSqlQuery(GET_FLTS_FOR_BATCH_RENEWAL_SQL, @"TIN = @TIN_IN ");
                    paramCount++;
                }

                if (usDot != -1)
                {
                    GET_FLTS_FOR_BATCH_RENEWAL_SQL = ConcateSqlQueryUtil.concateSqlQuery(GET_FLTS_FOR_BATCH_RENEWAL_SQL, @"USDOT_NBR = @USDOT_NBR_IN ");
                    paramCount++;
                }

                if (StringUtil.isNotBlank(acronymRegName))
                {
                    // The name filter uses LIKE; the bound value gets a trailing wildcard below,
                    // so this is a prefix match.
                    GET_FLTS_FOR_BATCH_RENEWAL_SQL = ConcateSqlQueryUtil.concateSqlQuery(GET_FLTS_FOR_BATCH_RENEWAL_SQL, @"REG_SHORT_NAME LIKE @REG_SHORT_NAME_IN ");
                    paramCount++;
                }

                // The ordering is fixed, not chosen by the caller: by account, then newest
                // expiration year first, then fleet number.
                GET_FLTS_FOR_BATCH_RENEWAL_SQL = GET_FLTS_FOR_BATCH_RENEWAL_SQL + " ORDER BY ACCOUNT_NBR, FL_EXP_CCYY DESC, FL_NBR";

                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, GET_FLEET_DTO_FOR_SQL + GET_FLTS_FOR_BATCH_RENEWAL_SQL);
                IDbDataParameter[] inputParameters = _daoImpl.CreateIDbDataParameter(command, paramCount);

                // pcounter fills the parameter array in the same order the clauses were added. For
                // example, with only a TIN and a USDOT number given, paramCount is 2, TIN_IN goes
                // to index 0 and USDOT_NBR_IN to index 1.
                int pcounter = 0;
                if (accountNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[pcounter++], "ACCOUNT_NBR_IN", accountNbr);
                 }

                if (fleetNumber > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[pcounter++], "FL_NBR_IN", fleetNumber);
                }

                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[pcounter++], "FL_EXP_CCYY_IN", fleetExpYear);
                }

                if (tinNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[pcounter++], "TIN_IN", tinNo);
                }

                if (usDot != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[pcounter++], "USDOT_NBR_IN", usDot);
                }

                if (StringUtil.isNotBlank(acronymRegName))
                {
                    // The name is upper-cased and given a % suffix, so an input of "abc" matches
                    // every short name starting with "ABC".
                    _daoImpl.PopulateIDbDataParameter(inputParameters[pcounter++], "REG_SHORT_NAME_IN", acronymRegName.ToUpper() + "%");
                }

                for (int inParasCounter = 0; inParasCounter < inputParameters.Length; inParasCounter++)
                    command.Parameters.Add(inputParameters[inParasCounter]);

                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    FleetDto fleetDto = rsToDto(rs);
                    fleetAraList.Add(fleetDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in FleetDaoSql.getFleetDtoForWgtInqiry()"
                               + "-Data[" + SerializationUtil.GiveStringOfParas(inParas) + "] @ " + ex.Message,ex);
                throw new Exception("Exception @ FleetDaoSql.getFleetDtoForWgtInqiry() @ " + ex.Message,ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (command != null) command.Dispose();
            }
            fleetAraList.TrimToSize();
            logger.debug("Exiting from FleetDaoSql.getFleetDtoForWgtInqiry()");
            return (FleetDto[])fleetAraList.ToArray(typeof(FleetDto));
        }

        /// <summary>
        /// Returns one page of fleets for reprinting renewal notices as a DataSet, and fills
        /// totalCount on the first call. Each filter is skipped when its argument is -1. The page
        /// starts at CurrentIndex and holds up to BlockSize rows. Rows are sorted by the caller's
        /// sort column and direction, then by newest expiration year and fleet number.
        /// </summary>
        public DataSet getFleetDtosForReprintRenewalNotice(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, short fleetExpYear, short fleetExpMonth, int accountNo, short fleetNo, ref int totalCount)
        {
            DataSet DS = new DataSet();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDbDataAdapter DA = null;
            logger.debug("Entering  in FleetDaoSql.getFleetDtosForReprintRenewalNotice()");
            // Any direction other than Ascending, including unset values, sorts descending.
            string sortDirection = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";

            Dictionary<string, object> inParas = new Dictionary<string, object>();
            inParas.Add("CurrentIndex", CurrentIndex);
            inParas.Add("BlockSize", BlockSize);
            inParas.Add("SortExpression", SortExpression);
            inParas.Add("SortDirection", SortDirection);
            inParas.Add("accountNo", accountNo);
            inParas.Add("fleetNo", fleetNo);
            inParas.Add("fleetExpYear", fleetExpYear);
            inParas.Add("fleetExpMonth", fleetExpMonth);
            try
            {
                // The sort column is pasted into the ORDER BY text, so only letters, digits,
                // underscores and dots are accepted; anything else, or null, falls back to FL_NBR.
                // For example, "A.REGISTRANT_NAME" passes, while "FL_NBR DESC" contains a space
                // and is replaced by "FL_NBR".
                if (SortExpression == null || !Regex.IsMatch(SortExpression, @"^[A-Za-z0-9_\.]+$"))
                    SortExpression = "FL_NBR";

                string GET_FLT_INFO_FOR_RRN_SQL = @"SELECT A.FL_NBR,A.FL_EXP_CCYY,A.ACCOUNT_NBR, A.FL_EXP_MM,A.REGISTRANT_NAME,A.FL_CARRIER_TYPE_IND";
                // The filter clauses are appended to this FROM string, not to a separate WHERE
                // string.
                string GET_FLT_INFO_FOR_RRN_SQL_FROM = @" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL A";
                DA = _daoImpl.CreateIDbDataAdapter();
                // Until the first filter is added this string is empty, and after that it is a
                // single space. That value is what concateSqlQuery receives as its first argument
                // for each later clause, and it ends up as the separator before ORDER BY.
                string GET_FLT_INFO_FOR_RRN_SQL_WHERE = "";
                int inParamSize = 0;
                int paramCount = 0;

                if (accountNo != -1)
                {
                    GET_FLT_INFO_FOR_RRN_SQL_FROM += ConcateSqlQueryUtil.concateSqlQuery(GET_FLT_INFO_FOR_RRN_SQL_WHERE, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    GET_FLT_INFO_FOR_RRN_SQL_WHERE = " ";
                    paramCount++;
                }

                if (fleetNo != -1)
                {
                    GET_FLT_INFO_FOR_RRN_SQL_FROM += ConcateSqlQueryUtil.concateSqlQuery(GET_FLT_INFO_FOR_RRN_SQL_WHERE, " A.FL_NBR = @FL_NBR_IN ");
                    GET_FLT_INFO_FOR_RRN_SQL_WHERE = " ";
                    paramCount++;
                }

                if (fleetExpYear != -1)
                {
                    GET_FLT_INFO_FOR_RRN_SQL_FROM += ConcateSqlQueryUtil.concateSqlQuery(GET_FLT_INFO_FOR_RRN_SQL_WHERE, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    GET_FLT_INFO_FOR_RRN_SQL_WHERE = " ";
                    paramCount++;
                }

                if (fleetExpMonth != -1)
                {
                    GET_FLT_INFO_FOR_RRN_SQL_FROM += ConcateSqlQueryUtil.concateSqlQuery(GET_FLT_INFO_FOR_RRN_SQL_WHERE, " A.FL_EXP_MM = @FL_EXP_MM_IN ");
                    GET_FLT_INFO_FOR_RRN_SQL_WHERE = " ";
                    paramCount++;
                }

                // The WHERE variable is reused here to carry the ORDER BY text, which is why the
                // full query is built from three parts: SELECT, FROM with filters, and ordering.
                GET_FLT_INFO_FOR_RRN_SQL_WHERE = GET_FLT_INFO_FOR_RRN_SQL_WHERE + "ORDER BY " + SortExpression
                                                 + " " + sortDirection + ", A.FL_EXP_CCYY DESC, A.FL_NBR ";

                String QUERY = GET_FLT_INFO_FOR_RRN_SQL + GET_FLT_INFO_FOR_RRN_SQL_FROM + GET_FLT_INFO_FOR_RRN_SQL_WHERE;

                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, QUERY);
                IDbDataParameter[] inputParameters = _daoImpl.CreateIDbDataParameter(command, paramCount);

                // The parameters are filled in the same order the clauses were added, using
                // inParamSize as the running index into an array sized by paramCount.
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[inParamSize++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[inParamSize++], "FL_NBR_IN", fleetNo);
                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[inParamSize++], "FL_EXP_CCYY_IN", fleetExpYear);
                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[inParamSize++], "FL_EXP_MM_IN", fleetExpMonth);
                }

                // A totalCount of -1 tells the method to run a count for the filtered query; any
                // other value passed in is reused unchanged, so a caller can skip the count when
                // paging through the same filters again.
                if (totalCount == -1)
                    totalCount = _daoImpl.givePagedCount(conn, inputParameters, QUERY);
                // Paging is delegated to _daoImpl.givePaged, which receives the full query, the
                // filled parameters, the page window, the sort settings and the total count, and
                // returns the select command for the adapter.
                DA.SelectCommand = _daoImpl.givePaged(conn, inputParameters, QUERY, CurrentIndex, BlockSize, SortExpression, sortDirection, totalCount);
                // Fill runs the paged select command and loads its rows into DS; the method
                // returns DS even when no rows match.
                DA.Fill(DS);
            }
            catch (Exception ex)
            {
                // The log and exception text name FleetVehicleDaoSql rather than this class, and
                // unlike the other methods the inputs are not included, so log searches must use
                // that name.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getFleetDtosForReprintRenewalNotice() @ " + ex.Message,ex);
                throw new Exception("Exception @ FleetVehicleDaoSql.getFleetDtosForReprintRenewalNotice() @ " + ex.Message,ex);
            }
            finally
            {
                // No data reader is opened here because the adapter reads the rows, so only the
                // connection and command are released.
                if (conn != null) conn.Close();
                if (command != null) command.Dispose();
            }
            logger.debug("exiting FleetDaoSql.getFleetDtosForReprintRenewalNotice()");
            return DS;
        }

        /// <summary>
        /// Counts fleet rows for reprinting renewal notices, using the same -1 sentinel rule as the
        /// paged query but only for account, fleet number and expiration year; there is no month
        /// filter. Returns 0 when the count column comes back as DBNull.
        /// </summary>
        public int getFleetDtosForReprintRenewalNoticeCount(int account_nbr, short fleet_no, short fleet_exp_ccyy)
        {
            IDataReader reader = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            int Count = 0;
            logger.debug("Entering  in FleetDaoSql.getFleetDtosForReprintRenewalNoticeCount()");

            Dictionary<string, object> inParas = new Dictionary<string, object>();
            inParas.Add("account_nbr", account_nbr);
            inParas.Add("fleet_no", fleet_no);
            inParas.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            try
            {
                // COUNT(*) is aliased RecordCount, and that is the column name read from the
                // reader below.
                string GET_FLT_INFO_FOR_RRN_SQL = " SELECT COUNT(*) AS RecordCount";
                string GET_FLT_INFO_FOR_RRN_SQL_FROM = " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL A";
                // This variable only switches from empty to a single space once a filter is added;
                // it is never added to QUERY, because the filters are appended to the FROM string.
                string GET_FLT_INFO_FOR_RRN_SQL_WHERE = "";
                int inParamSize = 0;
                int paramCount = 0;

                if (account_nbr != -1)
                {
                    GET_FLT_INFO_FOR_RRN_SQL_FROM += ConcateSqlQueryUtil.concateSqlQuery(GET_FLT_INFO_FOR_RRN_SQL_WHERE, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    GET_FLT_INFO_FOR_RRN_SQL_WHERE = " ";
                    paramCount++;
                }

                if (fleet_no != -1)
                {
                    GET_FLT_INFO_FOR_RRN_SQL_FROM += ConcateSqlQueryUtil.concateSqlQuery(GET_FLT_INFO_FOR_RRN_SQL_WHERE, " A.FL_NBR = @FL_NBR_IN ");
                    GET_FLT_INFO_FOR_RRN_SQL_WHERE = " ";
                    paramCount++;
                }

                if (fleet_exp_ccyy != -1)
                {
                    GET_FLT_INFO_FOR_RRN_SQL_FROM += ConcateSqlQueryUtil.concateSqlQuery(GET_FLT_INFO_FOR_RRN_SQL_WHERE, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    GET_FLT_INFO_FOR_RRN_SQL_WHERE = " ";
                    paramCount++;
                }

                // No ORDER BY is added, since a count needs no ordering.
                string QUERY = GET_FLT_INFO_FOR_RRN_SQL + GET_FLT_INFO_FOR_RRN_SQL_FROM;

                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, QUERY);
                IDbDataParameter[] inputParameters = _daoImpl.CreateIDbDataParameter(command, paramCount);

                if (account_nbr != -1)
                {
                    // Here the index is incremented in a separate statement, but the order is the
                    // same as the clause order above, which keeps each name aligned with its array
                    // slot.
                    _daoImpl.PopulateIDbDataParameter(inputParameters[inParamSize], "ACCOUNT_NBR_IN", account_nbr);
                    inParamSize++;
                }

                if (fleet_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[inParamSize], "FL_NBR_IN", fleet_no);
                    inParamSize++;
                }

                if (fleet_exp_ccyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(inputParameters[inParamSize], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                    inParamSize++;
                }
                for (int inParasCounter = 0; inParasCounter < inputParameters.Length; inParasCounter++)
                    command.Parameters.Add(inputParameters[inParasCounter]);

                reader = command.ExecuteReader();

                // COUNT(*) returns a single row, so the loop assigns Count once; if any further
                // rows came back, the last one read would win.
                while (reader.Read())
                {
                    // A DBNull count is read as 0; otherwise the value is converted with
                    // Convert.ToInt32, which works whatever numeric type the provider returns.
                    Count = reader["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(reader["RecordCount"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  FleetDaoSql.getFleetDtosForReprintRenewalNoticeCount()"
                               + " -Data[" + SerializationUtil.GiveStringOfParas(inParas) + "] Exception @ " + ex);
                throw new Exception("Exception @ FleetDaoSql.getFleetDtosForReprintRenewalNoticeCount() @ " + ex.Message,ex);
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection.
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting FleetDaoSql.getFleetDtosForReprintRenewalNoticeCount()");
            return Count;
        }

    }
}
