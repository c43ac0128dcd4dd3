/*
 * Reads the vehicles of a carrier fleet supplement from stored procedures and turns each returned
 * row into a VehicleFee whose new VehicleBase holds the values that the fee calculation needs.
 * getVehicles chooses a procedure and a parameter layout from the fee computation type and the
 * supplement type, or hands the whole request to getVehicles_FTF. It reads every row and closes
 * the connection, then makes a second pass over the collected entries to add payment type, refund
 * dates, fee lists and an old VehicleBase. For weight and carrier type changes, that old
 * VehicleBase comes from getVehicleCopy, with its date replaced by getVehSupEffDtForWgtChange. The
 * second pass depends on the first, because it relies on the vehicle id and service transaction id
 * stored while the rows were read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
	/// <summary>
	/// Description : Fetches the Fee Driver Information from the Database 
	///               which we need to calculate the Fee Amount 
	/// </summary>

	public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
	{
		/// <summary>
		/// Module      : Vehicle Fees Calculation
		/// Description : Searches the Vehicle Information based on the User Inputs 
		/// Date        : Feb 12 2004
		/// </summary>
		/// <param name="query">object</param>
		/// <param name="startIndex">int</param>
		/// <param name="endIndex">int</param>
		/// <returns>returns all the VehicleFee Objects.</returns>
		public virtual List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
		{
			logger.Debug("ENTRY");
			DbConnection con = null;
			DbCommand cs = null;
			DbDataReader rs = null;
			// The result list starts empty and is returned empty when the procedure yields no rows
			// or only rows whose service type is AFF.
			List<VehicleFee> vect = new List<VehicleFee>();
			VehicleFee vecChgOwn = null;
			VehicleBase vehicleBase = null;
			int orgId = 0;
			int cntr = 0;
			// All query values are copied into locals once, and the same values feed both the
			// procedure parameters and the month count computed for each row.
			int acctNbr = query.getCarrierAccountNumber();
			int fltNbr = query.getFleetNumber();
			int fltYr = query.getRegYear();
			int fltMonth = query.getRegMonth();
			int suppNbr = query.getSupplementNumber();
			String suppType = query.getSupplementType();
			String feeComputationType = query.getFeeComputationType();
			String serviceType = null;
			logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
			logger.Debug("getVehicles --> (accountNbr : " + acctNbr +
						 " fleetNbr : " + fltNbr +
						 " flteetExpCCYY : " + fltYr +
						 " fleetExpMM : " + fltMonth +
						 " supplementNbr : " + suppNbr +
						 " supplementType : " + suppType + ")");
			try
			{
				con = getDatabaseConnectionSql();
				cs = con.CreateCommand();

				cs.CommandType = CommandType.StoredProcedure;
				DbParameter[] parameters = null;
				int numberOfParams = 0;

				// Audit and error correction runs call the E_ procedures, which take one extra
				// corUid input, so they need nine parameters instead of eight. The same test is
				// repeated when the parameters are filled, so the array size chosen here must
				// match the slots used there.
				if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[] {
					com.welvidex.feecalc.constants.FeeComputationTypes.AUDIT,
					com.welvidex.feecalc.constants.FeeComputationTypes.ERROR_CORRECTION
			}))
				{
					if (StringUtils.equalsIgnoreCase(suppType, com.welvidex.feecalc.constants.SupplementServiceTypes.ADD_JURISDICTION))
					{
						numberOfParams = 9;
						logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
						cs.CommandText = E_ADJ_VEHICLE_INFO;
						parameters = new DbParameter[numberOfParams];
					}
					else if (StringUtils.equalsIgnoreCase(suppType, com.welvidex.feecalc.constants.SupplementServiceTypes.CHANGE_CARRIER_TYPE))
					{
						numberOfParams = 9;
						logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
						cs.CommandText = E_CHC_VEHICLE_INFO;
						parameters = new DbParameter[numberOfParams];
					}
					else if ((suppType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.FLEET_TRANSFER) || suppType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.RENEWAL)))
					{
						//if any of the old fleet object for FTF is null, we are using the old code that uses the table that doesn't have fee_base_id
						if (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0)
						{
							// The connection is closed before delegating, because getVehicles_FTF
							// does its own fetching. The early return still passes through the
							// finally block, so disConnect also runs on this path.
							con.Close();
							vect = getVehicles_FTF(query, startIndex, endIndex);
							return vect;
						}
						else
						{
							numberOfParams = 9;
							logger.Debug("calling storedprocedure GETVEHICLES_E");
							cs.CommandText = E_VEHICLE_INFO;
							parameters = new DbParameter[numberOfParams];
						}
					}
					else
					{
						// Any other supplement type in an audit or error correction run uses the
						// general E_VEHICLE_INFO procedure.
						numberOfParams = 9;
						logger.Debug("calling storedprocedure GETVEHICLES_E");
						cs.CommandText = E_VEHICLE_INFO;
						parameters = new DbParameter[numberOfParams];
					}
				}
				else
				{
					if (StringUtils.equalsIgnoreCase(suppType, com.welvidex.feecalc.constants.SupplementServiceTypes.ADD_JURISDICTION))
					{
						numberOfParams = 8;
						logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
						cs.CommandText = ADJ_VEHICLE_INFO;
						parameters = new DbParameter[numberOfParams];
					}
					else if (StringUtils.equalsIgnoreCase(suppType, com.welvidex.feecalc.constants.SupplementServiceTypes.CHANGE_CARRIER_TYPE))
					{
						numberOfParams = 8;
						logger.Debug("calling storedprocedure GETVEHICLES_CHC");
						cs.CommandText = CHC_VEHICLE_INFO;
						parameters = new DbParameter[numberOfParams];
					}
					else if ((suppType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.FLEET_TRANSFER) || suppType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.RENEWAL)))
					{
						//if any of the old fleet object for FTF is null, we are using the old code that uses the table that doesn't have fee_base_id
						if (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0)
						{
							con.Close();
							vect = getVehicles_FTF(query, startIndex, endIndex);
							return vect;
						}
						else
						{
							logger.Debug("calling storedprocedure GETVEHICLES");
							cs.CommandText = VEHICLE_INFO;
							numberOfParams = 8;
							parameters = new DbParameter[numberOfParams];
						}
					}
					else
					{
						// For ordinary runs, supplement types that are neither ADD_JURISDICTION
						// nor CHANGE_CARRIER_TYPE, including a transfer or renewal without a
						// complete old fleet, use VEHICLE_INFO.
						logger.Debug("calling storedprocedure GETVEHICLES");
						cs.CommandText = VEHICLE_INFO;
						numberOfParams = 8;
						parameters = new DbParameter[numberOfParams];
					}
				}

				// Every slot is created from the command first, so each later index assignment
				// refers to an existing parameter.
				for (int j = 0; j < numberOfParams; j++)
				{
					parameters[j] = cs.CreateParameter();
				}

				// Slots 0 to 6 carry the same inputs in every procedure variant: account, fleet
				// number, expiry month, expiry year, supplement number and the start and end index
				// of the page.
				parameters[0].ParameterName = getParameterString("carrAcctNum");
				parameters[0].Value = acctNbr;

				parameters[1].ParameterName = getParameterString("fleetNum");
				parameters[1].Value = fltNbr;

				parameters[2].ParameterName = getParameterString("fleetMonth");
				parameters[2].Value = fltMonth;

				parameters[3].ParameterName = getParameterString("fleetCCYY");
				parameters[3].Value = fltYr;

				parameters[4].ParameterName = getParameterString("suppNum");
				parameters[4].Value = suppNbr;

				parameters[5].ParameterName = getParameterString("startIndex");
				parameters[5].Value = startIndex;

				parameters[6].ParameterName = getParameterString("endIndex");
				parameters[6].Value = endIndex;

				// The output SQL code always takes the last slot. That is index 8 after corUid in
				// audit and error correction runs, and index 7 otherwise.
				if (StringUtils.equalsIgnoreCaseOr(
							query.getFeeComputationType(),
							new string[] {
					FeeComputationTypes.AUDIT,
					FeeComputationTypes.ERROR_CORRECTION
			}))
				{
					parameters[7].ParameterName = getParameterString("corUid");
					parameters[7].Value = query.getCorUid();

					parameters[8].ParameterName = getParameterString("OUT_SQLCODE");
					parameters[8].Direction = ParameterDirection.Output;
					parameters[8].DbType = DbType.Int32;
				}
				else
				{
					parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
					parameters[7].Direction = ParameterDirection.Output;
					parameters[7].DbType = DbType.Int32;
				}

				for (int j = 0; j < numberOfParams; j++)
				{
					cs.Parameters.Add(parameters[j]);
				}
				// The procedure is run as a reader, and rows are consumed one at a time. The
				// OUT_SQLCODE value is never read back in this method.
				rs = cs.ExecuteReader();

				// Each row produces a fresh VehicleFee and VehicleBase. Columns read with
				// GetString, GetInt32 or GetInt16 must not be NULL or the read throws, while
				// columns checked against DBNull fall back to an empty string or
				// DateTime.MinValue.
				while ((rs != null) && (rs.Read()))
				{
					vecChgOwn = new VehicleFee();
					vehicleBase = new VehicleBase();
					int rowsAffected = rs.RecordsAffected;
					// vehicle type
					String bodyString = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
					setVehicleType(vehicleBase, bodyString);

					// to set next fee cal year for 3S and 5S
					if (bodyString.Equals("3S") || bodyString.Equals("5S"))
					{
						// Only body styles 3S and 5S receive a next fee calculation year, taken
						// from TRL_LST_FEE_CCYY and left empty when that column is NULL.
						vehicleBase.setNextFeeCalcYear(rs["TRL_LST_FEE_CCYY"] == System.DBNull.Value ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
					}

					//Back Weight
					vehicleBase.setBackFeeWeight(rs.GetInt32(rs.GetOrdinal("BACK_WEIGHT_Q")));

					// Back Month
					vehicleBase.setBackFeeMonth(Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("BACK_MONTH_Q"))));

					// Personalized Plate Number
					if (StringUtils.equalsIgnoreCaseOr(suppType, new string[] {
				"AAC",
				"AFL",
				"AVE",
				"RWC",
				"AXV",
				"RNC",
				"DEV"
			}))
					{
						// The personalised plate number is read only for the listed supplement
						// types, so for any other type it keeps the VehicleBase default.
						vehicleBase.setPersonalisedPlateNumber(rs["PLATE_NBR"] == System.DBNull.Value ? "" : rs["PLATE_NBR"].ToString());
					}

					// Added for ADM special plate.
					vehicleBase.setAdmFlag(rs.GetString(rs.GetOrdinal("ADM_F")));

					// for getting trailer bill receipt date 1/2 fee addition.
					vehicleBase.setTrailerBillReceiptDate(Convert.ToDateTime(rs["TRL_FEE_INV_DT"] == System.DBNull.Value ? (System.DateTime)System.DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

					// sticker type - 1/2 fee addition - Check Constraints
					vehicleBase.setStickerType(rs["STKR_TYPE"] == System.DBNull.Value ? "" : rs["STKR_TYPE"].ToString());

					// sticker cc/yy - 1/2 fee addition - Check Constraints
					vehicleBase.setStickerCCYY(rs["STKR_CCYY"] == System.DBNull.Value ? "" : rs["STKR_CCYY"].ToString());

					// plate number
					vehicleBase.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));


					// plate type
					vehicleBase.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));

					// Credit MM Number
					vehicleBase.setCreditMmNumber(getIntValue(rs, "CREDIT_MM_NBR"));

					// county weight
					vehicleBase.setCountyWeight(rs.GetInt32(rs.GetOrdinal("CNTY_WGT")));

					//vehicleId
					System.String vechicleIdStr = Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
					// The integer vehicle id is stored as trimmed text, and the second pass
					// converts it back to a number for its lookups.
					vehicleBase.setVehicleId(vechicleIdStr.Trim());

					//VIN
					System.String vinStr = rs.GetString(rs.GetOrdinal("VIN_I"));
					vehicleBase.setVin(vinStr.Trim());
					// This plate-returned value, with its NULL check, is later replaced by the
					// unchecked read of the same column below.
					vehicleBase.setPlateReturnedFlag(rs["PLATE_RETURNED_F"] == System.DBNull.Value ? "" : rs["PLATE_RETURNED_F"].ToString());
					vehicleBase.setDeletionDate(rs["DELETE_DT"] == System.DBNull.Value ? System.DateTime.MinValue :
							Convert.ToDateTime(rs["DELETE_DT"]));
					int vehicleIdInt = Convert.ToInt32(vechicleIdStr);

					int regIdInt = rs.GetInt32(rs.GetOrdinal("REG_ID"));
					vehicleBase.setRegId(regIdInt);

					//Seats
					int seatsInt = rs.GetInt16(rs.GetOrdinal("SEATS_Q"));
					vehicleBase.setSeats(seatsInt);
					vehicleBase.setFactoryPrice(getDoubleValue(rs, "FACTORY_M"));
					// purchase price
					decimal purchasePriceDbl = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
					// The purchase amount is read as a decimal and narrowed to float, so very
					// precise amounts can lose digits.
					vehicleBase.setPurchasePrice((float)purchasePriceDbl);

					System.DateTime invoiceDate = (System.DateTime)rs.GetDateTime((Convert.ToInt32(rs.GetOrdinal("PURCHASE_D"))));
					vehicleBase.setPurchaseDate(invoiceDate);

					decimal usPurchasePriceDbl = default(decimal);
					Query cQuery = new Query();
					cQuery.setInvoiceDate(invoiceDate);
					//WAC - for US calculation
					usPurchasePriceDbl = purchasePriceDbl;
					// The CAD purchase price receives the same purchase amount, narrowed the same
					// way, with no conversion applied here.
					vehicleBase.setPurchasePriceCad((float)usPurchasePriceDbl);

					//gross weight
					int grossWgt = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
					vehicleBase.setGrossWeight(grossWgt);

					//unladen weight
					int unladenWgt = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
					vehicleBase.setUnladenWeight(unladenWgt);

					//fuel type
					System.String fuelTypeStr = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
					vehicleBase.setFuelType(fuelTypeStr);

					// Model Year
					int modelYear = getIntValue(rs, "MODEL_CCYY");
					vehicleBase.setModelYear(modelYear);

					//axles
					int axles = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
					vehicleBase.setAxels(axles);

					int combAxels = rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES"));
					vehicleBase.setCombinedAxels(combAxels);

					//weight group number
					short wgtGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
					vehicleBase.setWeightGroupNumber(Convert.ToInt32(wgtGroup));


					//eff date
					DateTime feeCompDate = System.DateTime.MinValue;

					// VEH_SUPP_EFF_D becomes the fee computation date, and it is also the start of
					// the month count below.
					feeCompDate = (System.DateTime)rs.GetDateTime((Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D"))));

					vehicleBase.setFeeComputationDate(feeCompDate);
					int effMonth = feeCompDate.Month;
					int effYear = feeCompDate.Year;
					// The count is inclusive of both ends, measured from the effective month up to
					// the fleet expiry month. For example, expiry month 6 and effective month 3 in
					// the same year gives 6 + 0 + 1 - 3 = 4, covering March through June. If the
					// effective date is one year earlier, the count becomes 16.
					int totalMonth = fltMonth + (fltYr - effYear) * 12 + 1 - effMonth;

					logger.Debug("feeCompdate : " + feeCompDate);
					logger.Debug("effMonth : " + effMonth);
					logger.Debug("effYear : " + effYear);
					logger.Debug("totalMonth : " + totalMonth);

					vehicleBase.setMonths(totalMonth);
					// Every row starts with the second-half flag set to N.
					vehicleBase.setSecondHalfFlag("N");

					// Calrario Flag
					System.String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
					vehicleBase.setCalrarioFlag(calrarioFlag);

					//Calrario Trailer Flag
					System.String calrarioTrlFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
					vehicleBase.setCalrarioTrailerFlag(calrarioTrlFlag);

					//RALROREL_SPECIAL_TRK_I
					System.String ralrorelSpecialTrkIndfFlag = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
					vehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrkIndfFlag);

					//CO_SPECIAL_TRK_I
					System.String calrarioSpecialTrkIndfFlag = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
					vehicleBase.setCalrarioSpecialTrackIndicator(calrarioSpecialTrkIndfFlag);

					// MCO Flag
					System.String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
					vehicleBase.setMcoFlag(mcoFlag);

					System.String returnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
					// This read overwrites the plate-returned flag set earlier, and because it
					// uses GetString it requires the column to be non-NULL.
					vehicleBase.setPlateReturnedFlag(returnedFlag);

					// Cab Card Flag
					System.String cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
					vehicleBase.setCabCardFlag(cabCardFlag);
					// Added for ADM special plate.
					System.String admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
					vehicleBase.setAdmFlag(admFlag);

					//Transfer FlFleetNbr
					System.String pXferFltNbr = Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));
					vecChgOwn.setTransferFromFleetNumber(pXferFltNbr);

					//Transfer Plate Nbr
					System.String pXferPltNbr = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
					vecChgOwn.setTransferFromPlateNumber(pXferPltNbr);

					//ServiceType
					serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
					vecChgOwn.setServiceType(serviceType);

					// Rows with service type AFF are read up to this point but are never added to
					// the result, so they also skip the second pass.
					if (StringUtils.equalsIgnoreCase(serviceType, "AFF"))
					{ // Transferee
					}
					else
					{
						// The service transaction id saved here is what the ADD_WITH_TRANSFER step
						// later uses to find the old vehicle.
						orgId = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));
						vehicleBase.SrvcTransId = orgId;

						// Personalized Flag
						System.String personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
						vehicleBase.setPersonalizedFlag(personalizedFlag);

						// Distinctive Tag Flag
						System.String distinctiveFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
						vehicleBase.setDistinctiveTagFlag(distinctiveFlag);

						// Citation Flag
						System.String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
						vehicleBase.setCitationFlag(citationFlag);

						// Change Owner Flag
						System.String changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
						vehicleBase.setChangeOwnerFlag(changeOwnerFlag);

						System.String replaceTag = "N";
						System.String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
						System.String xfrPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
						// A replacement tag requires NEW_PLATE_F to be exactly Y (case-sensitive)
						// and both the transfer plate number and plate type to be non-blank after
						// trimming. For example, Y with plate number "ABC" but a blank plate type
						// leaves the flag at N.
						if (newPlateFlag != null && newPlateFlag.Equals("Y") && pXferPltNbr != null && pXferPltNbr.Trim().Length > 0 && xfrPlateType != null && xfrPlateType.Trim().Length > 0)
						{
							replaceTag = "Y";
						}
						vehicleBase.setReplaceTag(replaceTag);


						// The penalty flag is always N when the vehicle is loaded here.
						System.String penaltyFlag = "N";
						vehicleBase.setPenaltyFlag(penaltyFlag);

						vecChgOwn.setNewVehicleBase(vehicleBase);

						logger.Debug("getVehicles NewVehBaseObj : " + vehicleBase);
						logger.Debug("getVehicles VehicleFee Obj : " + vecChgOwn);

						// cntr counts the entries added, which is the number of rows that were not
						// AFF.
						vect.Add(vecChgOwn);
						cntr++;
					}
				}// while
				// The connection is closed before the second pass, so the further lookups below
				// run without holding this reader.
				con.Close();

				foreach (var cm in vect)
				{
					// Each entry's vehicle id text is turned back into an int for the lookups that
					// need a numeric id.
					String vehId = cm.getNewVehicleBase().getVehicleId();
					int vehicleId = Convert.ToInt32(vehId);
					List<String> paymentInfo = new List<String>();
					paymentInfo = getPaymentType(query, Convert.ToInt32(vehId));

					// getPaymentType is expected to return a list whose element 0 is the payment
					// type and element 1 is compared with supplement codes. Because of the
					// short-circuit, element 1 is only read when the supplement type is DEV.
					if (suppType.Equals("DEV") && StringUtils.equalsIgnoreCaseOr(paymentInfo[1], new String[] { "AAC", "AFL", "AVE", "RWC" }))
					{
						// For payment type H, element 2 is converted to Int16 and passed with the
						// supplement number to isSecondHalfExist. If that check succeeds the
						// payment type becomes F, otherwise H is kept.
						if (paymentInfo[0].Equals("H"))
						{
							if (isSecondHalfExist(query, Convert.ToInt16(paymentInfo[2]), Convert.ToInt16(query.getSupplementNumber())))
							{
								cm.getNewVehicleBase().setPaymentType("F");
							}
							else
							{
								cm.getNewVehicleBase().setPaymentType(paymentInfo[0]);
							}
						}
						else
						{
							cm.getNewVehicleBase().setPaymentType(paymentInfo[0]);
						}
						// this method will get the refund dates if any
						getRefundDates(query, cm.getNewVehicleBase().getVin(), cm.getNewVehicleBase());
					}

					if (StringUtils.equalsIgnoreCaseOr(
								query.getFeeComputationType(), new String[] {
					 FeeComputationTypes.AUDIT,
					 FeeComputationTypes.ERROR_CORRECTION
			}))
					{
						// Audit and error correction runs attach the vehicle's existing fee list,
						// looked up by its id text.
						VehicleFeeList vehFeeList = getVehicleFeeList(query, vehId);
						logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vehFeeList);
						cm.getNewVehicleBase().setVehicleFeeList(vehFeeList);
					}

					// WEIGHT_GROUP_OLD All
					if (suppType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.WEIGHT_CHANGE) || suppType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.CHANGE_CARRIER_TYPE))
					{
						// For weight and carrier type changes, the old vehicle is a separate copy
						// of the new one. Its fee computation date can then be replaced without
						// changing the new vehicle's date.
						VehicleBase cOvehBaseObj = getVehicleCopy(cm.getNewVehicleBase());
						DateTime suppEffDt = getVehSupEffDtForWgtChange(query, vehId);
						cOvehBaseObj.setFeeComputationDate(suppEffDt);

						//for WGTCH and CHC get the VEH_SUPP_EFF_D when the service (AAC/FTF) was added.
						DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehId);
						// The date on which the vehicle's service was added is kept beside the
						// copied effective date.
						cOvehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);

						cm.setOldVehicleBase(cOvehBaseObj);

						logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + cOvehBaseObj);
					}


					// WEIGHT_GROUP_OLD details for AMF
					if (suppType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.AMEND_VEHICLE))
					{
						// For an amended vehicle, the old values come from getOldVehicles_AMF, but
						// the month count is taken from the new vehicle.
						VehicleBase vehBaseObj = getOldVehicles_AMF(query, vehicleId);
						//for amf months will be the old values
						int months = cm.getNewVehicleBase().getMonths();
						vehBaseObj.setMonths(months);

						//for AMF get the VEH_SUPP_EFF_D when the service (AAC) was added.
						DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehId);
						vehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);

						cm.setOldVehicleBase(vehBaseObj);

						logger.Debug("getVehicles OldVehBaseObj for AMF : " + vehBaseObj);
					}

					// WEIGHT_GROUP_OLD details for ADX
					if (suppType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.ADD_WITH_TRANSFER))
					{
						// For an add with transfer, the old vehicle is found through the service
						// transaction id stored during the row pass. Its fee computation date is
						// then looked up with the old vehicle's own id.
						VehicleBase vehBaseObj = getOldVehicles_ADX(query, cm.getNewVehicleBase().SrvcTransId);
						//for ADX months will be the old values
						int months = cm.getNewVehicleBase().getMonths();
						vehBaseObj.setMonths(months);

						//for ADX get the VEH_SUPP_EFF_D when the service (AAC) was added.
						String oldVehId = vehBaseObj.getVehicleId();
						DateTime feeCompOldVehDate = getVehSupEffDtForAddWithTransfer(query, oldVehId);
						vehBaseObj.setFeeComputationDate(feeCompOldVehDate);

						cm.setOldVehicleBase(vehBaseObj);

						logger.Debug("getVehicles OldVehBaseObj for ADX : " + vehBaseObj);
					}
				}//for
			}
			catch (DbException de)
			{
				// Database and other exceptions are rethrown unchanged after the finally block has
				// released the reader, command and connection.
				throw de;
			}
			catch (Exception se)
			{
				throw se;
			}
			finally
			{
				// disConnect runs on every exit, including the early FTF returns and every
				// exception path.
				disConnect(rs, cs, con);
			}
			return vect;
		}

		//This method is trying to clone the object for use in WC and CHC old vehicles when computing.
		/// <summary>
		/// Module           : Vehicle Fees Calculation
		/// Description      : clone the object
		/// Date             : 14/4/7 
		/// </summary>
		/// <returns>VehicleBase object.</returns>
		protected VehicleBase getVehicleCopy(VehicleBase vehBaseObj)
		{
			// Builds a new VehicleBase and copies the listed properties one by one. Properties
			// that are not listed stay at whatever a new VehicleBase holds, for example the back
			// fee weight, country plate number and type, sticker fields, SrvcTransId, payment type
			// and vehicle fee list.
			VehicleBase copyVehBaseObj = new VehicleBase();
			copyVehBaseObj.setAxels(vehBaseObj.getAxels());
			copyVehBaseObj.setCalrarioFlag(vehBaseObj.getCalrarioFlag());
			copyVehBaseObj.setCalrarioTrailerFlag(vehBaseObj.getCalrarioTrailerFlag());
			copyVehBaseObj.setCombinedAxels(vehBaseObj.getCombinedAxels());
			copyVehBaseObj.setFactoryPrice(vehBaseObj.getFactoryPrice());
			// The copy takes its date from getFeeComputationDateAsDate, and callers may overwrite
			// it afterwards, as getVehicles does for weight changes.
			copyVehBaseObj.setFeeComputationDate(vehBaseObj.getFeeComputationDateAsDate());
			copyVehBaseObj.setFuelType(vehBaseObj.getFuelType());
			copyVehBaseObj.setGrossWeight(vehBaseObj.getGrossWeight());
			copyVehBaseObj.setModelYear(vehBaseObj.getModelYear());
			copyVehBaseObj.setMonths(vehBaseObj.getMonths());
			copyVehBaseObj.setTrailerBillReceiptDate(vehBaseObj.getTrailerBillReceiptDate());
			copyVehBaseObj.setPlateReturnedFlag(vehBaseObj.isPlateReturnedFlag());
			copyVehBaseObj.setPurchaseDate(vehBaseObj.getPurchaseDate());
			copyVehBaseObj.setPurchasePrice(vehBaseObj.getPurchasePrice());
			copyVehBaseObj.setPurchasePriceCad(vehBaseObj.getPurchasePriceCad());
			copyVehBaseObj.setSeats(vehBaseObj.getSeats());
			copyVehBaseObj.setUnladenWeight(vehBaseObj.getUnladenWeight());
			copyVehBaseObj.setRalrorelSpecialTrackIndicator(vehBaseObj.getRalrorelSpecialTrackIndicator());
			copyVehBaseObj.setCalrarioSpecialTrackIndicator(vehBaseObj.getCalrarioSpecialTrackIndicator());
			copyVehBaseObj.setMcoFlag(vehBaseObj.getMcoFlag());
			copyVehBaseObj.setVehicleId(vehBaseObj.getVehicleId());
			copyVehBaseObj.setRegId(vehBaseObj.getRegId());
			copyVehBaseObj.setVehicleType(vehBaseObj.getVehicleType());
			copyVehBaseObj.IsWrecker = vehBaseObj.IsWrecker;
			copyVehBaseObj.setVin(vehBaseObj.getVin());
			copyVehBaseObj.setWeightGroupNumber(vehBaseObj.getWeightGroupNumber());
			copyVehBaseObj.setPersonalizedFlag(vehBaseObj.getPersonalizedFlag());
			copyVehBaseObj.setDistinctiveTagFlag(vehBaseObj.getDistinctiveTagFlag());
			copyVehBaseObj.setCitationFlag(vehBaseObj.getCitationFlag());
			copyVehBaseObj.setChangeOwnerFlag(vehBaseObj.getChangeOwnerFlag());
			copyVehBaseObj.setReplaceTag(vehBaseObj.getReplaceTag());
			copyVehBaseObj.setPenaltyFlag(vehBaseObj.getPenaltyFlag());
			copyVehBaseObj.setAdmFlag(vehBaseObj.getAdmFlag());
			copyVehBaseObj.setCabCardFlag(vehBaseObj.getCabCardFlag());
			// setIdenticalVehicle is given the source's vehicle id.
			copyVehBaseObj.setIdenticalVehicle(vehBaseObj.getVehicleId());
			copyVehBaseObj.setIdenticalVehicles(vehBaseObj.getIdenticalVehicles());
			copyVehBaseObj.OriginalVehicleType = vehBaseObj.OriginalVehicleType;
			copyVehBaseObj.setUnladenWeightInKg(vehBaseObj.getUnladenWeightInKg());
			copyVehBaseObj.SecondPlateF = vehBaseObj.SecondPlateF;
			copyVehBaseObj.OwnerName = vehBaseObj.OwnerName;
			copyVehBaseObj.OverrideSecondPlateFee = vehBaseObj.OverrideSecondPlateFee;
			copyVehBaseObj.OverridePlateFee = vehBaseObj.OverridePlateFee;
			copyVehBaseObj.IsMobileHomeTotor = vehBaseObj.IsMobileHomeTotor;
			copyVehBaseObj.IsSpecialMobile = vehBaseObj.IsSpecialMobile;
			copyVehBaseObj.setNewTire(vehBaseObj.getNewTire());
			copyVehBaseObj.setNumberOfTire(vehBaseObj.getNumberOfTire());

			// The returned object is a separate instance, so setters called on it do not reach the
			// source VehicleBase.
			return copyVehBaseObj;
		}

		/// <summary>
		/// Module      : Vehicle Fees Calculation
		/// Description : Fetch the supp effective date of the vehicle which has the
		///               weight_group equal to the weight_group at the rencet of the
		///               previously charged supplement
		/// Date        : Feb 06, 2006
		/// </summary>
		/// <param name="query">object</param>
		/// <param name="vehId">String</param>
		/// <returns>supeffdate</returns>
		public DateTime getVehSupEffDtForWgtChange(Query query, String vehId)
		{
			logger.Debug("ENTRY");
			DbConnection con = null;
			DbCommand cs = null;
			DbDataReader rs = null;
			// When the procedure returns no row, the method returns the current time.
			DateTime dt = System.DateTime.Now;
			// The id is converted before the try block, so a non-numeric vehId throws a
			// FormatException that is not wrapped by the handlers below.
			int vehID = Convert.ToInt32(vehId);

			int acctNbr = query.getCarrierAccountNumber();
			int fltNbr = query.getFleetNumber();
			int fltYr = query.getRegYear();
			int fltMonth = query.getRegMonth();
			int suppNbr = query.getSupplementNumber();

			logger.Debug("getVehSupEffDtForWgtChange --> (accountNbr : " + acctNbr +
						 " fleetNbr : " + fltNbr +
						 " flteetExpCCYY : " + fltYr +
						 " fleetExpMM : " + fltMonth +
						 " supplementNbr : " + suppNbr +
						 " vehId : " + vehID +
						 ")");
			try
			{
				con = getDatabaseConnectionSql();
				cs = con.CreateCommand();

				cs.CommandType = CommandType.StoredProcedure;
				DbParameter[] parameters = null;
				int numberOfParams = 0;

				if (StringUtils.equalsIgnoreCaseOr(
							query.getFeeComputationType(),
							new string[] {
					FeeComputationTypes.AUDIT,
					FeeComputationTypes.ERROR_CORRECTION
			}))
				{
					// As in getVehicles, audit and error correction runs need one extra corUid
					// input, giving eight parameters instead of seven. Here the vehicle id takes
					// slot 5.
					numberOfParams = 8;
					parameters = new DbParameter[numberOfParams];
					cs.CommandText = E_OLD_SUP_EFFDT_FOR_WGTCHG;
				}
				else
				{
					numberOfParams = 7;
					cs.CommandText = OLD_SUP_EFFDT_FOR_WGTCHG;
					parameters = new DbParameter[numberOfParams];
				}

				for (int j = 0; j < numberOfParams; j++)
				{
					parameters[j] = cs.CreateParameter();
				}

				parameters[0].ParameterName = getParameterString("carrAcctNum");
				parameters[0].Value = acctNbr;

				parameters[1].ParameterName = getParameterString("fleetNum");
				parameters[1].Value = fltNbr;

				parameters[2].ParameterName = getParameterString("fleetMonth");
				parameters[2].Value = fltMonth;

				parameters[3].ParameterName = getParameterString("fleetCCYY");
				parameters[3].Value = fltYr;

				parameters[4].ParameterName = getParameterString("suppNum");
				parameters[4].Value = suppNbr;

				parameters[5].ParameterName = getParameterString("vehId");
				parameters[5].Value = vehID;

				if (StringUtils.equalsIgnoreCaseOr(
							query.getFeeComputationType(),
							new string[] {
					FeeComputationTypes.AUDIT,
					FeeComputationTypes.ERROR_CORRECTION
			}))
				{
					parameters[6].ParameterName = getParameterString("corUid");
					parameters[6].Value = query.getCorUid();

					parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
					parameters[7].Direction = ParameterDirection.Output;
					parameters[7].DbType = DbType.Int32;
				}
				else
				{
					// Without corUid, the output SQL code moves up to slot 6, the last one.
					parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
					parameters[6].Direction = ParameterDirection.Output;
					parameters[6].DbType = DbType.Int32;
				}

				for (int j = 0; j < numberOfParams; j++)
					cs.Parameters.Add(parameters[j]);
				rs = cs.ExecuteReader();

				// Each row overwrites the date, so when several rows come back the last SUPP_EFF_D
				// read is the one returned.
				while ((rs != null) && (rs.Read()))
				{
					dt = (System.DateTime)rs.GetDateTime((rs.GetOrdinal("SUPP_EFF_D")));
					logger.Debug("getVehSupEffDtForWgtChange --> (SUPP_EFF_D : " + dt + " )");
				}
			}
			catch (DbException de)
			{
				// Database errors are logged with their stack trace and rethrown.
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception se)
			{
				// Any other exception is logged as a warning and replaced by a new Exception whose
				// message names a procedure constant, and the original is not attached as the
				// inner exception.
				logger.Warn("Exception :: " + se);
				throw new Exception("Exception while executing the query :: " + OLD_WEIGHT_GROUP_FOR_WGTCHG);
			}
			finally
			{
				disConnect(rs, cs, con);
			}
			// The returned date is either the last SUPP_EFF_D read or the current time captured at
			// entry.
			return dt;
		}
	}
}
