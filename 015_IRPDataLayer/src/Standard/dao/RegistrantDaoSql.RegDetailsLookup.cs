/*
 * Reads and deletes vehicle registration rows through the shared _daoImpl helper and turns result
 * rows into RegistrantDto objects. Each public method follows the same sequence: get a connection,
 * build a command from a SQL constant, create and fill positional parameters, attach them,
 * execute, then close resources in a finally block. The single-row lookups and the supplement list
 * all pass their rows through rsToDto, while the plate and title search builds a slimmer DTO
 * inline. getActiveRegDetailsRenewal alone assembles its SQL at run time, appending clauses chosen
 * from a string of flag letters. Failures are logged with the call's arguments and rethrown
 * wrapped in a new Exception that names the method.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

#endregion

namespace IRPDataLayer.Standard.Dao
{
    public partial class RegistrantDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, RegistrantDao
    {
        /// <summary>
        /// Looks up one registration row through the renewal query for the fleet identified by
        /// account number, fleet number and fleet expiry year and month. The query can be narrowed
        /// by unit, VIN, title, plate or the S identifier. Searchflags is read one character per
        /// filter, and Searchparameters must hold that filter's value at the same position. Returns
        /// the first matching row mapped by rsToDto, or null when nothing matches.
        /// </summary>
        public RegistrantDto getActiveRegDetailsRenewal(
            int accountNo,
            short fleetNo,
            short fleetExpCcYy,
            short fleetExpMm,
            List<string> Searchparameters,
            string Searchflags)
        {
            logger.debug("Entering RegistrantDaoSql.getActiveRegDetailsRenewal()");

            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;

            // Stays null unless the reader yields a row, so a search with no match returns null
            // rather than an empty DTO.
            RegistrantDto registrantDto = null;

            // for exception
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            // The arguments are captured before the try block so the catch block can log them. The
            // whole search list goes in under the single key "nbr", and the flag string goes in
            // under "flag".
            dataMap.Add("accountNo", accountNo);
            dataMap.Add("fleetNo", fleetNo);
            dataMap.Add("fleetExpCcYy", fleetExpCcYy);
            dataMap.Add("fleetExpMm", fleetExpMm);
            dataMap.Add("nbr", Searchparameters);
            dataMap.Add("flag", Searchflags);

            try
            {
                var sql_fetch_reg_details_renewal_execution = string.Empty;

                // Trimming drops surrounding spaces before indexing, so flag position 0 is the
                // first non-space letter and pairs with Searchparameters[0]. A null Searchflags
                // throws here, and the catch below reports it with the logged arguments.
                var charFlagArray = Searchflags.Trim().ToCharArray();
                // Allocates one parameter slot per flag character on top of the four fleet key
                // parameters. For example, flags "UT" give 4 + 2 = 6 slots.
                var noParameters = 4 + charFlagArray.Length;

                // Each filter value defaults to empty and is replaced only when its letter appears
                // in the flags.
                var unitNbr = string.Empty;
                var plateNbr = string.Empty;
                var titleNbr = string.Empty;
                var vinId = string.Empty;
                var phExVehicleId = string.Empty;
                // Starts from the base renewal query, and the clauses are appended to it in flag
                // order.
                sql_fetch_reg_details_renewal_execution = SQL_FETCH_REG_DETAILS_RENEWAL;

                // Appends one SQL clause for each of the letters U, V, O, T and S, and records
                // that letter's value from the same index in Searchparameters. Other letters add
                // no clause here. Example: flags "UT" with values ["12","ABC"] produce the base
                // query plus the U clause plus the T clause, with unitNbr "12" and plateNbr "ABC".
                // A list shorter than the flag string throws an index error, which the catch
                // wraps. If a letter repeats, its clause is appended again and the later value
                // replaces the earlier one.
                for (var search = 0; search < charFlagArray.Length; search++)
                {
                    if (charFlagArray[search] == 'U')
                    {
                        sql_fetch_reg_details_renewal_execution = sql_fetch_reg_details_renewal_execution +
                                                                  SQL_FETCH_REG_DETAILS_RENEWAL_U;
                        unitNbr = Searchparameters[search];
                    }
                    else if (charFlagArray[search] == 'V')
                    {
                        sql_fetch_reg_details_renewal_execution = sql_fetch_reg_details_renewal_execution +
                                                                  SQL_FETCH_REG_DETAILS_RENEWAL_V;
                        vinId = Searchparameters[search];
                    }
                    else if (charFlagArray[search] == 'O')
                    {
                        sql_fetch_reg_details_renewal_execution = sql_fetch_reg_details_renewal_execution +
                                                                  SQL_FETCH_REG_DETAILS_RENEWAL_O;
                        titleNbr = Searchparameters[search];
                    }
                    else if (charFlagArray[search] == 'T')
                    {
                        sql_fetch_reg_details_renewal_execution = sql_fetch_reg_details_renewal_execution +
                                                                  SQL_FETCH_REG_DETAILS_RENEWAL_T;
                        plateNbr = Searchparameters[search];
                    }
                    else if (charFlagArray[search] == 'S')
                    {
                        sql_fetch_reg_details_renewal_execution = sql_fetch_reg_details_renewal_execution +
                                                                  SQL_FETCH_REG_DETAILS_RENEWAL_S;
                        phExVehicleId = Searchparameters[search];
                    }
                }


                // The connection is requested only after the SQL text is complete, because the
                // command is created from that final text.
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, sql_fetch_reg_details_renewal_execution);
                // Creates noParameters parameter objects. Positions 0 to 3 are the fixed fleet
                // key, and positions from 4 onward are filled in flag order by the loop below.
                var arrIDataParameter = _daoImpl.CreateIDbDataParameter(dbCmd, noParameters);

                // The four fleet key values are bound first and in this exact order, so the filter
                // parameters always start at position 4.
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[3], "FL_EXP_MM_IN", fleetExpMm);

                // Holds the next free parameter position after the fleet key, and increases by one
                // each time a filter value is bound.
                var parametercount = 4;


                // Walks the flags in the same order as the clause loop, so each filter value lands
                // at the position where its clause was appended. For "UT", slot 4 gets UNIT_NBR_IN
                // "12" and slot 5 gets PLATE_NBR_IN "ABC". Values are trimmed before binding, so
                // surrounding spaces in a search value never reach the query.
                foreach (var si in charFlagArray)
                {
                    if (si == 'U')
                        _daoImpl.PopulateIDbDataParameter(arrIDataParameter[parametercount++], "UNIT_NBR_IN",
                            unitNbr.Trim());
                    else if (si == 'V')
                        _daoImpl.PopulateIDbDataParameter(arrIDataParameter[parametercount++], "VIN_ID_IN",
                            vinId.Trim());
                    else if (si == 'O')
                        _daoImpl.PopulateIDbDataParameter(arrIDataParameter[parametercount++], "TITLE_NBR_IN",
                            titleNbr.Trim());
                    else if (si == 'T')
                        _daoImpl.PopulateIDbDataParameter(arrIDataParameter[parametercount++], "PLATE_NBR_IN",
                            plateNbr.Trim());
                    else if (si == 'P')
                        _daoImpl.PopulateIDbDataParameter(arrIDataParameter[parametercount++], "TITLE_NBR_IN",
                            titleNbr.Trim());
                    else if (si == 'S')
                        _daoImpl.PopulateIDbDataParameter(arrIDataParameter[parametercount++], "PHX_VEH_ID",
                            phExVehicleId.Trim());
                }


                // Parameters are attached to the command only after all of them have been
                // populated.
                _daoImpl.AddRange(dbCmd, arrIDataParameter);

                // The reader stays open until the finally block, so rsToDto can read the current
                // row directly from it.
                rs = dbCmd.ExecuteReader();

                // Only the first row is mapped. Any further rows the query returns are ignored, so
                // the order the query produces decides which registration is returned.
                if (rs.Read())
                {
                    registrantDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // Logs the arguments captured in dataMap together with the full exception text
                // before the exception is rethrown.
                logger.fatal(
                    "Exception in  RegistrantDaoSql.getActiveRegDetailsRenewal() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) +
                    "] Exception @ " + e);
                // The caught exception is passed as the inner exception, so its type and stack
                // trace stay available to the caller beneath the generic wrapper.
                throw new Exception("Exception @ RegistrantDaoSql.getActiveRegDetailsRenewal() @ " + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure. Each resource is checked for null because an
                // earlier step may have thrown before that resource was assigned.
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            logger.debug("Exiting RegistrantDaoSql.getActiveRegDetailsRenewal()");
            return registrantDto;
        }

        /// <summary>
        /// Fetches one registration row for the audit report query, keyed by account, fleet number,
        /// fleet expiry year and month, and vehicle id. It uses the same binding, cleanup and error
        /// handling as the other lookups and returns null when no row matches.
        /// </summary>
        public RegistrantDto getRegDetailsForAuditReport(
            int accountNo,
            short fleetNo,
            short fleetExpYear,
            short fleetExpMm,
            int vehicleId)
        {
            logger.debug("Entering RegistrantDaoSql.getRegDetailsForAuditReport()");

            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;

            RegistrantDto registrantDto = null;

            // for exception
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNo", accountNo);
            dataMap.Add("fleetNo", fleetNo);
            dataMap.Add("fleetExpYear", fleetExpYear);
            dataMap.Add("fleetExpMm", fleetExpMm);
            dataMap.Add("vehicleId", vehicleId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_ALL_REG_DETAILS_FOR_AUDIT_REPORT);
                // Creates five parameters, bound by position in the order below, with the vehicle
                // id last.
                var arrIDataParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 5);

                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[4], "VEH_ID_IN", vehicleId);

                _daoImpl.AddRange(dbCmd, arrIDataParameter);

                rs = dbCmd.ExecuteReader();

                // Only the first row is mapped, and a query with no rows leaves the result null.
                if (rs.Read())
                {
                    registrantDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // The log records the arguments under the keys added above, including fleetExpYear
                // rather than fleetExpCcYy.
                logger.fatal(
                    "Exception in  RegistrantDaoSql.getRegDetailsForAuditReport() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) +
                    "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.getRegDetailsForAuditReport() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup mirrors the renewal lookup and runs whether or not the query succeeded.
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            logger.debug("Ending RegistrantDaoSql.getRegDetailsForAuditReport()");
            return registrantDto;
        }

        /// <summary>
        /// Copies the reader's current row into a new RegistrantDto, column by column, through the
        /// typed _daoImpl getters. It never calls Read, so the caller must already have positioned
        /// the reader on a row. A null reader gives a null result. The five queries whose readers
        /// are passed here are all read by these same column names, so renaming or dropping a
        /// column in any of them affects this mapping.
        /// </summary>
        private RegistrantDto rsToDto(IDataReader rs)
        {
            logger.debug("Entering RegistrantDaoSql.rsToDto()");

            RegistrantDto registrantDto = null;

            if (rs != null)
            {
                registrantDto = new RegistrantDto();

                // Identifiers and fleet keys come first, followed by plate, weight, owner, money,
                // date, audit and optional attribute columns.
                var regId = _daoImpl.getIntValue(rs, "REG_ID");
                registrantDto.setRegId(regId);

                var vehId = _daoImpl.getIntValue(rs, "VEH_ID");
                registrantDto.setVehId(vehId);

                var fleetExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                registrantDto.setFltExpCcYy(fleetExpYear);

                var fleetExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                registrantDto.setFltExpMm(fleetExpMm);

                var plateType = _daoImpl.getStringValue(rs, "PLATE_TYPE");
                registrantDto.setPlateType(plateType);

                var plateCcyy = _daoImpl.getStringValue(rs, "PLATE_CCYY");
                registrantDto.setPlateCcYy(plateCcyy);

                var regSttsCd = _daoImpl.getStringValue(rs, "REG_STATUS_CD");
                registrantDto.setRegSttsCd(regSttsCd);

                var ccPermntF = _daoImpl.getStringValue(rs, "CC_PERMANENT_F");
                registrantDto.setCcPermnentF(ccPermntF);

                var stkrCcyy = _daoImpl.getStringValue(rs, "STKR_CCYY");
                registrantDto.setStkrCcYy(stkrCcyy);

                // Gross weight is read in pounds and in kilograms from separate columns, and
                // neither value is derived from the other here.
                var grossWeightPounds = _daoImpl.getIntValue(rs, "GROSS_WGT_LBS");
                registrantDto.setGrossWgtQ(grossWeightPounds);
                registrantDto.GrossWgtKgs = _daoImpl.getIntValue(rs, "GROSS_WGT_KGS");

                // Legal weight is stored separately from gross weight, so the two can differ for
                // the same registration.
                var legalWeight = _daoImpl.getIntValue(rs, "LEGAL_WGT");
                registrantDto.setLegalWgtQ(legalWeight);

                var ownerName = _daoImpl.getStringValue(rs, "OWNER_NAME");
                registrantDto.setOwnerName(ownerName);

                var titleJurisdiction = _daoImpl.getStringValue(rs, "TITLE_JUR");
                registrantDto.setTitleJur(titleJurisdiction);

                // The US-dollar purchase amount is read here and the Canadian-dollar amount is
                // read later from PURCH_M_CAD. Both come straight from their own columns without
                // any conversion.
                var purchaseUsMoney = _daoImpl.getDecimalValue(rs, "PURCH_M_USD");
                registrantDto.PurchaseMUsd = purchaseUsMoney;

                var factoryMoney = _daoImpl.getDecimalValue(rs, "FACTORY_M");
                registrantDto.setFactoryPrice(factoryMoney);

                // TIN is read as an integer and its type code comes from the separate TIN_TYPE
                // column.
                var tin = _daoImpl.getIntValue(rs, "TIN");
                registrantDto.setTin(tin);

                var taxIdType = _daoImpl.getStringValue(rs, "TIN_TYPE");
                registrantDto.setTaxIdType(taxIdType);

                var accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                registrantDto.setAccountNo(accountNbr);

                var fleetNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                registrantDto.setFleetNo(fleetNbr);

                var suppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                registrantDto.setSupNo(suppNbr);

                var unitNbr = _daoImpl.getStringValue(rs, "UNIT_NBR");
                registrantDto.setUnitNo(unitNbr);

                var plateNbr = _daoImpl.getStringValue(rs, "PLATE_NBR");
                registrantDto.setPlateNbr(plateNbr);

                var stkrNbr = _daoImpl.getStringValue(rs, "STKR_NBR");
                registrantDto.setStkrNbr(stkrNbr);

                var tmpAuthNbr = _daoImpl.getStringValue(rs, "TMP_AUTH_NBR");
                registrantDto.setTmpAuthNbr(tmpAuthNbr);

                var weightGroupNbr = _daoImpl.getIntValue(rs, "WGT_GROUP_NBR");
                registrantDto.setWgtGrpNo(weightGroupNbr);

                var titleNo = _daoImpl.getStringValue(rs, "TITLE_NBR");
                registrantDto.setTitleNo(titleNo);

                var usdotNo = _daoImpl.getIntValue(rs, "USDOT_NBR");
                registrantDto.setUsdotNo(usdotNo);

                var regIssueDt = _daoImpl.getDateTimeValue(rs, "REG_ISSUE_DT");
                registrantDto.setRegIssDt(regIssueDt);

                // The REG_EFF_DT column is stored through setRegEffDt, even though the local
                // variable is named for expiration.
                var expirationDt = _daoImpl.getDateTimeValue(rs, "REG_EFF_DT");
                registrantDto.setRegEffDt(expirationDt);

                var tmpAuthIssDt = _daoImpl.getDateTimeValue(rs, "TMP_AUTH_ISSUE_DT");
                registrantDto.setTmpAuthIssDt(tmpAuthIssDt);

                var tmpAuthEffDt = _daoImpl.getDateTimeValue(rs, "TMP_AUTH_EFF_DT");
                registrantDto.setTmpAuthEffDt(tmpAuthEffDt);

                var tmpAuthExpDt = _daoImpl.getDateTimeValue(rs, "TMP_AUTH_EXP_DT");
                registrantDto.setTmpAuthExpDt(tmpAuthExpDt);

                var purDate = _daoImpl.getDateTimeValue(rs, "PURCH_DT");
                registrantDto.setPurDt(purDate);

                var firstOperatedDt = _daoImpl.getDateTimeValue(rs, "FIRST_OPERATED_DT");
                registrantDto.setFirstOperatedDt(firstOperatedDt);

                var outOfStateDt = _daoImpl.getDateTimeValue(rs, "OUT_OF_STATE_DT");
                registrantDto.setOutOfStateDt(outOfStateDt);

                var dealerDate = _daoImpl.getDateTimeValue(rs, "DEALER_DT");
                registrantDto.setDealerDt(dealerDate);

                var leaseDate = _daoImpl.getDateTimeValue(rs, "LEASE_DT");
                registrantDto.setLeaseDt(leaseDate);

                var cabCardIssDt = _daoImpl.getDateTimeValue(rs, "CAB_CARD_ISSUE_DT");
                registrantDto.setCabCardIssDt(cabCardIssDt);

                var shipmentDt = _daoImpl.getDateTimeValue(rs, "SHIPMENT_DT");
                registrantDto.setShipmentDt(shipmentDt);

                // The last-update timestamp and user id are copied as stored and are not set or
                // changed by this mapping.
                var lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                registrantDto.setLastUpdTs(lastUpdTs);

                var lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                registrantDto.setLastUpdUserId(lastUpdUserId);

                var trlLstFeeCcyy = _daoImpl.getStringValue(rs, "TRL_LST_FEE_CCYY");
                registrantDto.setTrlLstFeeCcYy(trlLstFeeCcyy);

                // From here on, several values go straight into setters or properties without an
                // intermediate local.
                registrantDto.setInsuranceComName(_daoImpl.getStringValue(rs, "INS_COMPANY_NAME"));
                registrantDto.setInsurancePolicyNo(_daoImpl.getStringValue(rs, "INS_POLICY_NBR"));
                registrantDto.InsuranceExpiryDate = _daoImpl.getDateTimeValue(rs, "INS_EXP_DT");
                registrantDto.setMcsipLevel(_daoImpl.getStringValue(rs, "MCSIP_LEVEL"));
                registrantDto.setRG03ErrorCode(_daoImpl.getIntValue(rs, "RG03_ERROR_CODE"));
                registrantDto.LessorCvor = _daoImpl.getIntValue(rs, "LESSOR_CVOR");
                registrantDto.PermitIssueDt = _daoImpl.getDateTimeValue(rs, "PERMIT_ISSUE_DT");
                registrantDto.StickerIssueDt = _daoImpl.getDateTimeValue(rs, "STICKER_ISSUE_DT");
                registrantDto.PurchaseMCad = _daoImpl.getDecimalValue(rs, "PURCH_M_CAD");
                // Some properties take columns with different names: LEGACY_PLATE_STATUS goes to
                // GratisPlateStatus, and the other LEGACY_ columns below map to the Gratis and GA
                // properties.
                registrantDto.GratisPlateStatus = _daoImpl.getStringValue(rs, "LEGACY_PLATE_STATUS");
                registrantDto.IftaAcctNbr = _daoImpl.getStringValue(rs, "IFTA_ACCT_NBR");
                registrantDto.CabCardNbr = _daoImpl.getStringValue(rs, "CAB_CARD_NBR");
                registrantDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                registrantDto.OverWeightideF = _daoImpl.getStringValue(rs, "OVERWEIGHT_F");
                registrantDto.TransferableRegF = _daoImpl.getStringValue(rs, "TRANSFERABLE_REG_F");
                registrantDto.TitleDocType = _daoImpl.getStringValue(rs, "TITLE_DOC_TYPE");
                registrantDto.BatchNbr = _daoImpl.getStringValue(rs, "BATCH_NBR");
                registrantDto.TransactionTime = _daoImpl.getStringValue(rs, "TRANSACTION_TIME");
                registrantDto.RegStsDt = _daoImpl.getDateTimeValue(rs, "REG_STATUS_DT");
                registrantDto.GATitleInd = _daoImpl.getStringValue(rs, "LEGACY_TITLE_IND");
                registrantDto.CmpOwnInd = _daoImpl.getStringValue(rs, "COMP_OWN_IND");
                registrantDto.OwnCustNbr = _daoImpl.getIntValue(rs, "OWNER_CUST_NBR");
                registrantDto.RestrictedPlateType = _daoImpl.getStringValue(rs, "RESTRICTED_PLATE_TYPE");
                registrantDto.WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                registrantDto.GratisSrvcTransId = _daoImpl.getIntValue(rs, "LEGACY_SRVC_TRANS_ID");
                registrantDto.GratisOwnerCustId = _daoImpl.getIntValue(rs, "LEGACY_OWNER_CUST_ID");
                registrantDto.GratisRgstrntInd = _daoImpl.getStringValue(rs, "LEGACY_RGSTRNT_IND");
                registrantDto.VehicleVerificationDate = _daoImpl.getDateTimeValue(rs, "VEH_VERIFIED_DATE");
                registrantDto.CviewCheckDt = _daoImpl.getDateTimeValue(rs, "CVIEW_CHECK_DT");
                registrantDto.CviewError = _daoImpl.getStringValue(rs, "CVIEW_ERROR");
                registrantDto.SpecialPMTF = _daoImpl.getStringValue(rs, "SPL_PMT_F");
                registrantDto.OwnerPhoneNbr = _daoImpl.getStringValue(rs, "OWNER_PHONE");
                registrantDto.MsrpM = _daoImpl.getDecimalValue(rs, "MSRP_M");
                // PLATE_NBR is read a second time here into the PlateNbr property, after
                // setPlateNbr was called with the same column above.
                registrantDto.PlateNbr = _daoImpl.getStringValue(rs, "PLATE_NBR");
                registrantDto.PortLocation = _daoImpl.getStringValue(rs, "PORT_LOCATION");
                registrantDto.BadgeNumber = _daoImpl.getStringValue(rs, "BADGE_NBR");
                registrantDto.PlateSubType = _daoImpl.getStringValue(rs, "PLATE_SUB_TYPE");
                registrantDto.VICNNbr = _daoImpl.getStringValue(rs, "VICN_NBR");
                registrantDto.SSCNbr = _daoImpl.getStringValue(rs, "SSC_NBR");
                registrantDto.PMCVI = _daoImpl.getStringValue(rs, "PMCVI");
                registrantDto.MV1 = _daoImpl.getStringValue(rs, "MV1");
                registrantDto.MV2 = _daoImpl.getStringValue(rs, "MV2");
                registrantDto.SSCDt = _daoImpl.getDateTimeValue(rs, "SSC_DT");
                registrantDto.PMCVIDt = _daoImpl.getDateTimeValue(rs, "PMCVI_DT");
                registrantDto.MVIssueDt = _daoImpl.getDateTimeValue(rs, "MV_ISSUE_DT");
                // The OWNER_DBA_NAME column is exposed on the DTO as OperatingAs.
                var ownerDbaName = _daoImpl.getStringValue(rs, "OWNER_DBA_NAME");
                registrantDto.OperatingAs = ownerDbaName;
                registrantDto.LcsPlateStatus = _daoImpl.getStringValue(rs, "LCS_PLATE_STATUS");
                registrantDto.StrkType = _daoImpl.getStringValue(rs, "STKR_TYPE");
                registrantDto.OwnerRin = _daoImpl.getIntValue(rs, "OWNER_RIN");
                // The property tax owner and the property tax TIN are the last columns mapped
                // before the DTO is returned.
                registrantDto.setPropertyTaxOwn(_daoImpl.getStringValue(rs, "PROPERTY_TAX_OWNER"));
                registrantDto.setPropertyTaxTIN(_daoImpl.getIntValue(rs, "PROPERTY_TAX_TIN"));
            }

            logger.debug("Ending RegistrantDaoSql.rsToDto()");
            return registrantDto;
        }

        /// <summary>
        /// Returns every row for the given fleet key and supplement number, each mapped through
        /// rsToDto. Unlike the single-row lookups it never returns null: when nothing matches, the
        /// result is an empty array.
        /// </summary>
        public RegistrantDto[] getRegDetails(
            int accountNo,
            short fleetNo,
            short fleetExpCcYy,
            short fleetExpMm,
            short suppNo)
        {
            logger.debug("Entering RegistrantDaoSql.getRegDetails()");

            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;

            // Rows are gathered in an untyped list and converted to a typed array after the reader
            // is closed.
            var regArray = new ArrayList();

            // for exception
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("accountNo", accountNo);
            dataMap.Add("fleetNo", fleetNo);
            dataMap.Add("fleetExpYear", fleetExpCcYy);
            dataMap.Add("fleetExpMm", fleetExpMm);
            dataMap.Add("suppNo", suppNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_REG_SUPP_DETAILS);
                var arrIDataParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 5);

                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[4], "SUP_NBR_IN", suppNo);

                _daoImpl.AddRange(dbCmd, arrIDataParameter);

                rs = dbCmd.ExecuteReader();

                // Reads until the reader is exhausted, adding one array element per row in the
                // order the query returns them.
                while (rs.Read())
                {
                    var registrantDto = new RegistrantDto();
                    registrantDto = rsToDto(rs);
                    regArray.Add(registrantDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in  RegistrantDaoSql.getRegDetails() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.getRegDetails() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            // Reached only when no exception was thrown, because the catch block always rethrows.
            regArray.TrimToSize();
            logger.debug("Exiting RegistrantDaoSql.getRegDetails()");
            // ToArray with the element type produces a RegistrantDto[] rather than an object[], so
            // the cast succeeds.
            return (RegistrantDto[]) regArray.ToArray(typeof(RegistrantDto));
        }

        /// <summary>
        /// Fetches one registration row with PREV_VEHICLE_REG_DETAIL, using the registration id
        /// together with the fleet key and vehicle id. The first row is mapped through rsToDto, and
        /// null is returned when the query yields nothing.
        /// </summary>
        public RegistrantDto fetchPrevRegistrantDetails(
            int regId,
            int accountNbr,
            short fltNbr,
            short fltExpYear,
            short fltExpMonth,
            int vehId)
        {
            logger.debug("Entering RegistrantDaoSql.fetchPrevRegistrantDetails()");

            RegistrantDto registrantDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // for exception
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("regId", regId);
            dataMap.Add("accountNbr", accountNbr);
            dataMap.Add("fltNbr", fltNbr);
            dataMap.Add("fltExpYear", fltExpYear);
            dataMap.Add("fltExpMonth", fltExpMonth);
            dataMap.Add("vehId", vehId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, PREV_VEHICLE_REG_DETAIL);
                var arrIDataParameter = _daoImpl.CreateIDbDataParameter(cmd, 6);

                // The registration id is bound at position 0 here, ahead of the fleet key, so the
                // positions differ from the other lookups.
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[0], "REG_ID_IN", regId);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[1], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[2], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[3], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[4], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[5], "VEH_ID", vehId);

                _daoImpl.AddRange(cmd, arrIDataParameter);

                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    registrantDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in  RegistrantDaoSql.fetchPrevRegistrantDetails() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.fetchPrevRegistrantDetails() @ " + e.Message, e);
            }
            finally
            {
                // Here the reader is closed first, then the command is disposed, then the
                // connection is closed.
                if (rs != null)
                    rs.Close();

                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting RegistrantDaoSql.fetchPrevRegistrantDetails()");
            return registrantDto;
        }

        /// <summary>
        /// Deletes registration detail rows by registration id with SQL_DEL_REG_DETAILS. The row
        /// count from ExecuteNonQuery is discarded, so a regId that matches nothing completes
        /// without error.
        /// </summary>
        public void removeRegistrantDetail(int regId)
        {
            logger.debug("Entering RegistrantDaoSql.removeRegistrantDetail()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // for exception
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("regId", regId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_REG_DETAILS);
                var arrIDataParameter = _daoImpl.CreateIDbDataParameter(cmd, 1);

                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[0], "REG_ID_IN", regId);

                _daoImpl.AddRange(cmd, arrIDataParameter);

                // Runs as a non-query, so no reader is ever opened in this method.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // A failed delete is logged with the regId and rethrown, and the caller decides
                // whether to continue.
                logger.fatal(
                    "Exception in  RegistrantDaoSql.removeRegistrantDetail() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) +
                    "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.removeRegistrantDetail() @ " + e.Message, e);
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

            logger.debug("exiting RegistrantDaoSql.removeRegistrantDetail()");
        }

        /**
         * common vehicle search
         */
        public RegistrantDto[] CommonSearchVehicleReg(string plateNbr, string titleNbr)
        {
            // Finds registrations by plate number and title number, building for each row a slim
            // DTO that holds only account, fleet number, fleet expiry year and vehicle id. All
            // other DTO fields keep their defaults because rsToDto is not used. When nothing
            // matches, an empty array comes back.
            logger.debug("Entering RegistrantDaoSql.CommonSearchVehicleReg()");

            RegistrantDto dto = null;

            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader rs = null;

            var arrList = new ArrayList();

            // for exception
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("plateNbr", plateNbr);
            dataMap.Add("titleNbr", titleNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, COMMON_SEARCH_VEHICLE_REG);
                var arrIDataParameter = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

                // Both search values are bound exactly as given, without the trimming the renewal
                // lookup applies.
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[0], "PLATE_NBR_IN", plateNbr);
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[1], "TITLE_NBR_IN", titleNbr);

                _daoImpl.AddRange(dbCmd, arrIDataParameter);

                rs = dbCmd.ExecuteReader();

                while (rs.Read())
                {
                    // A new DTO is created for each row, so no two array elements share an
                    // instance.
                    dto = new RegistrantDto();

                    var accountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    dto.setAccountNo(accountNo);

                    var fleetNo = _daoImpl.getShortValue(rs, "FL_NBR");
                    dto.setFleetNo(fleetNo);

                    var fltExpCcyy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    dto.setFltExpCcYy(fltExpCcyy);

                    var vehId = _daoImpl.getIntValue(rs, "VEH_ID");
                    dto.setVehId(vehId);

                    // Each row's DTO is added in reader order, so the array keeps the query's
                    // ordering.
                    arrList.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in  RegistrantDaoSql.CommonSearchVehicleReg() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.CommonSearchVehicleReg() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            // The list is converted to a typed array only after successful reading, so a failure
            // never returns a partial array.
            arrList.TrimToSize();
            logger.debug("Exiting RegistrantDaoSql.CommonSearchVehicleReg()");
            return (RegistrantDto[]) arrList.ToArray(typeof(RegistrantDto));
        }

        /// <summary>
        /// Fetches one registration by its id with VEHICLE_REG_DETAIL. The first row is mapped
        /// through rsToDto, and null is returned when no registration has that id.
        /// </summary>
        public RegistrantDto fetchRegistrantDetails(int regId)
        {
            logger.debug("Entering RegistrantDaoSql.fetchRegistrantDetails()");

            RegistrantDto registrantDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // for exception
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("regId", regId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, VEHICLE_REG_DETAIL);
                var arrIDataParameter = _daoImpl.CreateIDbDataParameter(cmd, 1);

                // This is the only parameter, so the query must identify the row by registration
                // id alone.
                _daoImpl.PopulateIDbDataParameter(arrIDataParameter[0], "REG_ID_IN", regId);

                _daoImpl.AddRange(cmd, arrIDataParameter);

                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    registrantDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in  RegistrantDaoSql.fetchRegistrantDetails() -Data[" +
                    SerializationUtil.GiveStringOfParas(dataMap) +
                    "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.fetchRegistrantDetails() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup closes the reader, then disposes the command, then closes the
                // connection, matching fetchPrevRegistrantDetails.
                if (rs != null)
                    rs.Close();

                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }

            // Reached only after successful execution and cleanup, and the result is null when the
            // query returned no row.
            logger.debug("Exiting RegistrantDaoSql.fetchRegistrantDetails()");
            return registrantDto;
        }
    }
}
