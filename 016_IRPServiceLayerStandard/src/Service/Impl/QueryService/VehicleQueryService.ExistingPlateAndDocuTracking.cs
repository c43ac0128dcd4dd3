/*
 * Validates an existing plate number entered on a vehicle supplement, checks whether a unit number
 * is already used by another registration, maps vehicle stop-type codes to readable suspension
 * text, and passes document-tracking, unit-fee and prior weight-group lookups through to the
 * data-access objects. Validation results are collected in an AppErrors object rather than thrown,
 * so callers can show several messages at once. The lookup methods share one pattern: log entry,
 * call a DAO, log and rethrow any failure wrapped with the method name, then log exit. The
 * suspension helpers chain: the dispatcher picks the FR or RG table from the stop-type
 * description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService {
	public partial class VehicleQueryService : IVehicleQueryService {
		public AppErrors validateExistingPlate(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto,
			SessionContext irpSessionContext,
			FleetDto fleetDto) {
			// Errors accumulate here; if no check fails, the caller gets an empty AppErrors
			// instead of null.
			AppErrors appError = new AppErrors();
			// The plate checks run only when the existing-plate flag is "Y" (in any case) and a
			// plate number is present; otherwise nothing is validated.
			if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.ExistingPlateF, "Y") && StringUtil.isNotBlank(vehicleSupplementDto.ExistingPlateNbr)) {
				// For the RWC function with the AVE supplement, the plate must not still be on a
				// fleet that overlaps the new fleet; other combinations only need the plate to be
				// active on this account and VIN.
				if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AVE")) {
					// The lookup takes the fleet vehicle with the latest expiration for this
					// account and plate, so comparing against that one row covers every earlier
					// fleet.
					FleetVehicleDto fDto = _fleetVehicleDao.getMaximumExpirationFleetVehicleForGivenPlate(vehicleSupplementDto.AccountNo, vehicleSupplementDto.ExistingPlateNbr);
					if (fDto != null) {
						// Passes when the new fleet's effective year is later than the old expiry
						// year, or the same year with an effective month at or after the expiry
						// month. With the same year, expiry month 3 and effective month 3 passes;
						// effective month 2 raises IRPVEH391.
						if (StringUtil.ConvertToInt(fleetDto.FltEffDate.ToString("yyyy")) > fDto.FltExpCcYy || (StringUtil.ConvertToInt(fleetDto.FltEffDate.ToString("yyyy")) == fDto.FltExpCcYy && StringUtil.ConvertToInt(fleetDto.FltEffDate.ToString("MM")) >= fDto.FltExpMm)) {
							//No Exception required
						} else
							appError.addAppError(
								UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH391, new[] {
									fDto.AccountNo.ToString(),
									fDto.FltNbr.ToString(),
									fDto.FltExpCcYy.ToString()
								}));
					} else {
						// If no fleet holds the plate, it must still be active on some
						// registration under any account; otherwise IRPVEH472 is added.
						List<RegistrantDto> vehicleList =
							_registrantDao.getActiveRegVehDTObyPlateno(vehicleSupplementDto.ExistingPlateNbr, null);
						if (vehicleList.Count == 0) {
							appError.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH472));
						}
					}
				} else {
					List<RegistrantDto> vehicleList =
						_registrantDao.getActiveRegVehDTObyPlateno(vehicleSupplementDto.ExistingPlateNbr, null);
					if (vehicleList.Count == 0) {
						appError.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH472));
					}
					else {
						// The plate is active somewhere, so it must belong to this account and to
						// this VIN. Both VINs are trimmed and compared without case, so trailing
						// spaces or letter case do not cause a mismatch.
						vehicleList = vehicleList.Where(a => a.AccountNo == vehicleSupplementDto.AccountNo && StringUtil.equalsIgnoreCase (a.VIN.Trim (),vehicleDto.VIN .Trim ())).ToList ();
						if (vehicleList .Count ==0)
						appError.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH486,new string[]{Convert.ToString (vehicleSupplementDto .AccountNo ),vehicleDto .VIN .Trim () }));
					}
				}
			}

			return appError;
		}

		/// <summary>
		/// Returns an empty string when the description is empty or names neither group. "FR" is
		/// tested first, so a description containing both substrings uses the FR table.
		/// </summary>
		private string getSuspDescForPhoenixVehicleSuspension(string IQ_STOP_TYPE_DESC, string VC_STOP_TYPE, ref bool isError) {
			string suspDesc = "";

			if (IQ_STOP_TYPE_DESC != "") {
				if (IQ_STOP_TYPE_DESC.Contains("FR")) suspDesc = getSuspDescForFRstopType(VC_STOP_TYPE, isError);
				else if (IQ_STOP_TYPE_DESC.Contains("RG")) suspDesc = getSuspDescForRGstopType(VC_STOP_TYPE, ref isError);
			}

			return suspDesc;
		}

		/// <summary>
		/// Looks up the RG stop-type text and sets isError through the ref parameter. Codes 5, 6,
		/// 80 and 82 set it to true and the other listed codes set it to false. An unlisted code
		/// returns an empty string and leaves isError as the caller passed it.
		/// </summary>
		private string getSuspDescForRGstopType(string VC_STOP_TYPE, ref bool isError) {
			string suspDesc = "";

			switch (VC_STOP_TYPE) {
				case "5": suspDesc = "Failure to pay Property Tax."; isError = true; break;
				case "6": suspDesc = "Dishonored Check."; isError = true; break;
				case "12": suspDesc = "Motor Vehicle Dealer Offenses - Misuse of Plates."; isError = false; break;
				case "13": suspDesc = "Certificate of Title Offense."; isError = false; break;
				case "14": suspDesc = "Vehicle Registration Offense - Fees."; isError = false; break;
				case "15": suspDesc = "Registration Issued Fraudulently or in Error."; isError = false; break;
				case "16": suspDesc = "Excess Gross Weight Limits."; isError = false; break;
				case "24": suspDesc = "Motor Vehicle Dealer Offenses - Dealer License Revoked."; isError = false; break;
				case "80": suspDesc = "Failure to Pay Toll."; isError = true; break;
				case "82": suspDesc = "Failure to comply with 2290."; isError = true; break;
				case "84": suspDesc = "Immobilization of Vehicle."; isError = false; break;
				case "85": suspDesc = "Immobilization of Vehicle - Released."; isError = false; break;
			}

			return suspDesc;
		}

		/// <summary>
		/// Looks up the FR stop-type text. An unlisted code returns an empty string.
		/// </summary>
		private string getSuspDescForFRstopType(string VC_STOP_TYPE, bool isError) {
			string suspDesc = "";
			isError = false;
			switch (VC_STOP_TYPE) {
				case "1": suspDesc = "Lapse or Term of Security."; break;
				case "2": suspDesc = "Cancellation of Insurance."; break;
				case "3": suspDesc = "False Certificate of Insurance."; break;
				case "4": suspDesc = "Oper/allow operation uninsured vehicle."; break;
				case "7": suspDesc = "Financial Responsibility Accident."; break;
				case "8": suspDesc = "Nonpayment of Judgement - Accident."; break;
				case "9": suspDesc = "Default in Installment - Accident."; break;
				case "10": suspDesc = "Failure to deposit security for an out of state accident."; break;
				case "11": suspDesc = "Failure to maintain proof (SR-22)."; break;
				case "17": suspDesc = "Random Sampling."; break;
				case "18": suspDesc = "UM-Uninsured Motorist Ticket."; break;
				case "19": suspDesc = "Insurance Verification Request."; break;
				case "20": suspDesc = "Providing False Information."; break;
				case "21": suspDesc = "No Proof at time of Accident."; break;
				case "22": suspDesc = "Judgement Default."; break;
				case "23": suspDesc = "Disqualified for UM Program."; break;
				case "31": suspDesc = "No Insurance at time of Registration."; break;
				case "32": suspDesc = "Insurance Per Diem Fees Owed - Registration Stopped."; break;
				case "34": suspDesc = "Cancellation of Insurance - Follow up."; break;
			}

			return suspDesc;
		}


		/// <summary>
		/// Returns true only when the unit number is held by a registration other than regId, so a
		/// vehicle that keeps its own unit number does not clash with itself.
		/// </summary>
		private bool unitNoExistsFunction(string unitNo, Int32 regId, Int16 suppNo, int accountNo, short fleetNo,
			Int16 fltExpMm, Int16 fltExpCcYy) {
			logger.debug("Entered in VehicleQueryService.unitNoExistsFunction()");
			bool unitNoExists = false;
			try {
				// Registrant records for the same fleet, expiry and supplement are searched first.
				// When any are found, only the first is compared and the active fleet vehicles are
				// not checked.
				RegistrantDto[] result = _registrantDao.unitNoExists(accountNo, fleetNo, fltExpMm, fltExpCcYy, suppNo,
					unitNo);
				if (result != null && result.Length > 0) {
					RegistrantDto registrantDto = result[0];
					if (registrantDto.getRegId() != regId) unitNoExists = true;
				} else {
					// When no registrant record matches, the active vehicles on the fleet are
					// checked for the same unit number.
					FleetVehicleDto fleetVehicleDto = _fleetVehicleDao.checkUnitOnActiveVehicle(accountNo, fleetNo,
						fltExpCcYy, fltExpMm, unitNo);
					if (fleetVehicleDto != null) {
						if (fleetVehicleDto.getRegId() != regId) {
							unitNoExists = true;
						}
					}
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleQueryService.unitNoExistsFunction()--" + e.ToString());
				// The original exception is kept as the inner exception, and the method name is
				// added to the message.
				throw new Exception("VehicleQueryService.unitNoExistsFunction() :" + e.Message, e);
			}

			logger.debug("Exiting in VehicleQueryService.unitNoExistsFunction()");
			return unitNoExists;
		}

		/// <summary>
		/// Returns false whenever updateFlag is "Y". Otherwise it returns true for RWC with AVE,
		/// for CMB with AVE, and for any function outside the listed five. RWC with another
		/// supplement returns false because RWC is in that list, and CMB with any supplement but
		/// AVE stays false.
		/// </summary>
		private bool isHaveToCheck(string updateFlag, string irpFunction, string vehSupp) {
			bool check = false;
			if (!StringUtil.equalsIgnoreCase(updateFlag, "Y")) {
				if (StringUtil.equalsIgnoreCase(irpFunction, "RWC") &&
				    StringUtil.equalsIgnoreCase(vehSupp, "AVE")) {
					check = true;
				} else if (StringUtil.equalsIgnoreCase(irpFunction, "CMB")) {
					if (StringUtil.equalsIgnoreCase(vehSupp, "AVE")) {
						check = true;
					} else if (StringUtil.equalsIgnoreCase(vehSupp, "CVF")) {
						check = false;
					}
				} else if (!StringUtil.equalsIgnoreCaseOr(irpFunction, new string[] {
					"CVF", "CVN", "RWC", "XFF", "VCV"
				})) {
					check = true;
				}
			}

			return check;
		}

		/// <summary>
		/// Returns one page of document-tracking rows from the DAO, using currentIndex and count
		/// and the requested sort. totalCount is set by the DAO through ref so the caller can page
		/// over the full result.
		/// </summary>
		public DataSet checkDocuTrackingDetails(Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth,
			Int16 suppNo, bool outstanding, string sortExpression, SortDirection sortDirection, Int32 currentIndex,
			Int32 count, ref Int32 totalCount) {
			logger.debug("Entering VehicleQueryService.checkDocuTrackingDetails()");
			DataSet dsResult = null;
			try {
				dsResult = _vehicleSupplementDao.checkDocuTrackingDetails(accountNbr, fleetNo, fleetExpYear,
					fleetExpMonth, suppNo, outstanding, sortExpression, sortDirection, currentIndex, count,
					ref totalCount);
			} catch (Exception e) {
				logger.fatal("Exception at VehicleQueryService.checkDocuTrackingDetails() while fetching VehicleSupplement : ",
					e);
				throw new Exception(
					"Exception at VehicleQueryService.checkDocuTrackingDetails() while fetching VehicleSupplement : " +
					e.Message, e);
			}

			logger.debug("Exiting VehicleQueryService.checkDocuTrackingDetails()");
			return dsResult;
		}

		/// <summary>
		/// Works like checkDocuTrackingDetails but takes no expiry month. The wrapped message
		/// appends GetBaseException(), which includes the innermost exception's type and text, not
		/// just the outer message.
		/// </summary>
		public DataSet checkDocuTrackingDetailsForSuppDoc(Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear,
			Int16 suppNo, bool outstanding, string sortExpression, SortDirection sortDirection, Int32 currentIndex,
			Int32 count, ref Int32 totalCount) {
			logger.debug("Entering VehicleQueryService.checkDocuTrackingDetailsForSuppDoc()");
			DataSet dsResult = null;
			try {
				dsResult = _vehicleSupplementDao.checkDocuTrackingDetailsForSuppDoc(accountNbr, fleetNo, fleetExpYear,
					suppNo, outstanding, sortExpression, sortDirection, currentIndex, count, ref totalCount);
			} catch (Exception e) {
				logger.fatal(
					"Exception at VehicleQueryService.checkDocuTrackingDetailsForSuppDoc() while fetching VehicleSupplement : ",
					e);
				throw new Exception(
					"Exception at VehicleQueryService.checkDocuTrackingDetailsForSuppDoc() while fetching VehicleSupplement : " +
					e.GetBaseException(), e);
			}

			logger.debug("Exiting VehicleQueryService.checkDocuTrackingDetailsForSuppDoc()");
			return dsResult;
		}

		/// <summary>
		/// Follows the same contract as the supplement-document variant: paged, sorted, total count
		/// returned by ref, and no expiry month.
		/// </summary>
		public DataSet checkDocuTrackingDetailsForFleetDoc(Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear,
			Int16 suppNo, bool outstanding, string sortExpression, SortDirection sortDirection, Int32 currentIndex,
			Int32 count, ref Int32 totalCount) {
			logger.debug("Entering VehicleQueryService.checkDocuTrackingDetailsForFleetDoc()");
			DataSet dsResult = null;
			try {
				dsResult = _vehicleSupplementDao.checkDocuTrackingDetailsForFleetDoc(accountNbr, fleetNo, fleetExpYear,
					suppNo, outstanding, sortExpression, sortDirection, currentIndex, count, ref totalCount);
			} catch (Exception e) {
				logger.fatal(
					"Exception at VehicleQueryService.checkDocuTrackingDetailsForFleetDoc() while fetching VehicleSupplement : ",
					e);
				throw new Exception(
					"Exception at VehicleQueryService.checkDocuTrackingDetailsForFleetDoc() while fetching VehicleSupplement : " +
					e.GetBaseException(), e);
			}

			logger.debug("Exiting VehicleQueryService.checkDocuTrackingDetailsForFleetDoc()");
			return dsResult;
		}

		/// <summary>
		/// Passes the DAO's key/amount-array pairs through unchanged. The month is passed before
		/// the year in this call, matching this method's own parameter order.
		/// </summary>
		public List<KeyValuePair<int, Decimal[]>> fetchUnitFeesDue(int accountNbr, short fleetNo, short fleetExpMonth,
			short fleetExpYear, short supNo) {
			logger.debug("Entering VehicleQueryService.fetchUnitFeesDue()");
			List<KeyValuePair<int, Decimal[]>> dsResult = null;
			try {
				dsResult = _vehicleFeeDao.getUnitFeesDue(accountNbr, fleetNo, fleetExpMonth, fleetExpYear, supNo);
			} catch (Exception e) {
				logger.fatal(
					"Exception at VehicleQueryService.fetchUnitFeesDue() while fetching fetchUnitFeesDue : ", e);
				throw new Exception(
					"Exception at VehicleQueryService.fetchUnitFeesDue() while fetching fetchUnitFeesDue : " +
					e.Message, e);
			}

			logger.debug("Exiting VehicleQueryService.fetchUnitFeesDue()");
			return dsResult;
		}
		/// <summary>
		/// Returns whatever previous vehicle supplement the DAO finds for this vehicle and sequence
		/// number. The variable starts as null, so a DAO null reaches the caller unchanged.
		/// </summary>
		public VehicleSupplementDto prevVehSupDtoForWtGrpNo(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short supNbr, int vehid, int seqNo) {
			logger.debug("Entering VehicleQueryService.prevVehSupDtoForWtGrpNo()");
			VehicleSupplementDto vsDto = null;
			try {
				vsDto = _vehicleSupplementDao.prevVehSupDtoForWtGrpNo( accountNo,  fleetNo,  fleetExpYear,  fleetExpMonth,  supNbr,  vehid,  seqNo);
			} catch (Exception e) {
				logger.fatal("Exception at VehicleQueryService.prevVehSupDtoForWtGrpNo() while fetching VehicleSupplement : ", e);
				throw new Exception("Exception at VehicleQueryService.prevVehSupDtoForWtGrpNo() while fetching VehicleSupplement : " + e.Message, e);
			}

			logger.debug("Exiting VehicleQueryService.prevVehSupDtoForWtGrpNo()");
			return vsDto;
		}
	}
}
