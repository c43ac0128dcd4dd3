/*
 * Fills the credential assignment view model for one vehicle on one supplement, and decides which
 * of its fields the page shows as read-only. It loads the client, supplement, invoice, vehicle,
 * fleet and registrant records and copies header values into the model. It then works out the
 * new-plate flag from the supplement type and the previous renewal. Next it queries LCS through
 * the UIC connector: by system VIN, by the registrant's plate, and up to twice for renewal or
 * plate-attach data that sets the SSC, VICN and PMI requirements. Each read-only decision is
 * written both to hook_controlStates, keyed by the control id of the model property, and to a
 * matching controller field, with true meaning read-only.
 */
using IRPDataLayer.Standard;
using IRPMvc.Core.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.UserSecrets;
using RMSAgent.Standard;
using Serilog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Utility.Core.Models.CredentialAssignment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.ErrorMessages;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
		/// <summary>
		/// Fills model in place from records keyed by the account, fleet, fleet expiry year and
		/// month, supplement and vehicle held in mcsIrcredAssignDto. Service errors and messages
		/// are appended to errors. fromcorrectInvBtn only decides whether NoOfVehicle is written
		/// back. Besides the model, the method sets controller fields such as isPlateNoReadonly,
		/// isStickerNoReadOnly and isVicnNoReadOnly, and entries in hook_controlStates.
		/// </summary>
		private void fillMainPanel(McsIrCredAssignDto mcsIrcredAssignDto, AppErrors errors, bool fromcorrectInvBtn, ref CredentialAssignmentVM model)
		{
			logger.info("Entering CredentialAssignment.fillMainPanel");

			// Fetch all the necessary dtos
			EntClientDto enrtClientDto = _iCustomerQueryService.getEntClientDtoByCan(mcsIrcredAssignDto.AccountNbr);
			// The vehicle supplement record drives most later steps: its VehID, RegId and fleet
			// keys feed the other lookups, and its NewPlateF, ExistingPlateF, NewStkrF and
			// SrvcTypeInd flags choose the plate and sticker branches.
			VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(mcsIrcredAssignDto.AccountNbr, mcsIrcredAssignDto.FlNbr, mcsIrcredAssignDto.FlExpCcyy, mcsIrcredAssignDto.FlExpMm, mcsIrcredAssignDto.SupNbr, mcsIrcredAssignDto.VehId);
			SupplementDto supplementDto = _iSupplementQueryService.getSupplement(mcsIrcredAssignDto.AccountNbr, mcsIrcredAssignDto.FlNbr, mcsIrcredAssignDto.FlExpCcyy, mcsIrcredAssignDto.FlExpMm, mcsIrcredAssignDto.SupNbr);
			// The invoice is found through the supplement's InvoiceNbrInd, so the supplement must
			// be loaded first.
			EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(supplementDto.InvoiceNbrInd, "");
			VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDto.VehID);
			FleetDto fleetDto = _iFleetQueryService.getFleet(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);
			// Fleet of the previous renewal year. It can be null, and the RWC plate check and the
			// renewal validity dates below test for that before using it.
			FleetDto fleetDtoPreviousRenewal = _iFleetQueryService.fetchFleetDtoPreviousYear(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);

			// Fill main panel or credential assignment page
			
			model.SuppDesc = _iCodeTableQueryService.getCodeTableDesc(CodeTableNames.SUPPTYPE, supplementDto.SuppTypeInd, webContext.UserLanguagePref);
			model.AccountNo = mcsIrcredAssignDto.AccountNbr.ToString();
			// The "000" format pads the fleet number to three digits, so fleet 7 is shown as
			// "007".
			model.FleetNo = mcsIrcredAssignDto.FlNbr.ToString("000");
			// Legal and DBA names are set only for business clients; for other clients these
			// fields keep whatever the model already held.
			if (enrtClientDto.bussClient != null)
			{
				model.LegalName = enrtClientDto.bussClient.BussName;
				model.DbaName = enrtClientDto.bussClient.dbaName;

			}
			model.FlExpMn = mcsIrcredAssignDto.FlExpMm.ToString();
			model.FlExpYr = mcsIrcredAssignDto.FlExpCcyy.ToString();
			model.SuppNo = mcsIrcredAssignDto.SupNbr.ToString();


			// Case-insensitive check: intrastate CMV fleets take their fleet type text from the
			// FLTTYPEI code table, and all other fleets from FLTTYPE.
			if (StringUtil.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE, fleetDto.CMVFleetType))
			{
				model.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(CodeTableNames.FLTTYPEI, fleetDto.FltType, webContext.UserLanguagePref);
			}
			else
			{
				model.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(CodeTableNames.FLTTYPE, fleetDto.FltType, webContext.UserLanguagePref);
			}
			
			model.SuppDesc = _iCodeTableQueryService.getCodeTableDesc(CodeTableNames.SUPPTYPE, supplementDto.SuppTypeInd, webContext.UserLanguagePref);
			// For an EOD supplement worked at the Vehicle operation level, the code table
			// description is replaced by the upper-cased error-correction label.
			if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, Constants.IrpSupplementTypes.EOD) && StringUtil.equalsIgnoreCase(webContext.OperationLevel, Constants.ErrorCorrectionModule.Vehicle))
			{
				model.SuppDesc = AppResources.lblerrCorrDoVeh.ToUpper();
			}
			model.InvoiceDate = StringUtil.DateToString(entInvoiceDto.InvoiceDt);
			model.InvoiceNo = entInvoiceDto.InvoiceNo.ToString();
			model.SuppStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen(CodeTableNames.SUPPSTS, supplementDto.SuppStateInd, webContext.UserLanguagePref);
			model.SuppEffDate = StringUtil.DateToString(supplementDto.SuppEffDate);

			// The electronic delivery block runs only when the supplement has a non-blank delivery
			// type.
			if (supplementDto != null && supplementDto.ElecDeliveryType.Trim() != "")
			{
				//populate the delivery type values corresponding to each supplement types.
				model.selectEDC = supplementDto.ElecDeliveryType;
				// For delivery type "E", the email typed on the plate application is kept in
				// RprntComment and is copied only when it is not blank.
				if (supplementDto.ElecDeliveryType == "E")
				{
					//Pre-fill the email address that is entered by the user while plate application.
					if (supplementDto.RprntComment != null && supplementDto.RprntComment.Trim() != "")
						model.Email = supplementDto.RprntComment;
				}

				// A single-vehicle request for the first vehicle leaves delivery type and email
				// editable (state false). Otherwise delivery type is locked, and email is locked
				// only when it already holds an address; a blank email keeps the state it had
				// before.
				if (StringUtil.ConvertToInt(model.NoOfVeh) == 1 && isFirstVehicle)
				{
					model.isFirstVehicle = isFirstVehicle ? "Y" : "N";
					hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m => m.selectEDC) .ToString()]= false;
					hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m => m.Email) .ToString()]= false;
				}
				else
				{
					hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m => m.selectEDC) .ToString()]= true;
					if (StringUtil.isNotBlank(model.Email))
						hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m => m.Email) .ToString()]= true;
				}
			}

			// The count is computed only while the model has none, so a later call on the same
			// model reuses it. For example, three PhxRegFail records for the supplement give "3",
			// and TotalVeh becomes 3.
			if (model.totalNoOfVehicle == null)
			{
				model.totalNoOfVehicle = _iPaymentQueryService.getPhxRegFailDtoListForVehicleCountOnCredetial(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, (int)supplementDto.SuppNbr).Count.ToString();
			}

			int totalVeh = model.totalNoOfVehicle != null ? Convert.ToInt32(model.totalNoOfVehicle) : 0;
			model.TotalVeh = totalVeh;
			model.PaymentDate = StringUtil.DateToString(supplementDto.PayReceiptDt);

			// Two registrant records are loaded. This one, from fenlaToId(), feeds the displayed
			// plate, sticker, weight and documents. The one from RegId below is used for the
			// previous-renewal comparison and the by-plate LCS lookup.
			RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());

			WeightGroupDto weightGroup = _weightGroupDao.fetchMaxWeightGroup(supplementDto.AccountNbr, supplementDto.FltNbr, registrantDto.WeightGroupNo, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
			if (weightGroup != null)
			{
				// Joins the group number, MaxGrossWgtKgs and the third weight value with hyphens;
				// group 5 with 36000 and 80000 gives "5-36000-80000". When no weight group is
				// found, WeightGroupNo is left unchanged.
				model.WeightGroupNo = weightGroup.getWgtGroupNbr() + "-" + Convert.ToString(weightGroup.MaxGrossWgtKgs) + "-" + Convert.ToString(weightGroup.getMaxGrossWgtQ());
			}

			model.hfRegId = registrantDto.RegID.ToString();
			model.UnitNo = registrantDto.UnitNo;
		

			model.Vin = vehicleDto.VIN;
			model.SystemVin = vehicleDto.getPhoenixVehId().ToString();
		
			
			// A null NoOfVehicle counts as one vehicle; "4" gives 4.
			int noOfVeh = model.NoOfVehicle != null ? Convert.ToInt32(model.NoOfVehicle) : 1;
			if (!fromcorrectInvBtn)
			{
				model.NoOfVeh = Convert.ToInt32(noOfVeh);
			}
			else
			{
				// On the correct-inventory path, the string form is written back as well, so
				// NoOfVehicle and NoOfVeh hold the same value.
				model.NoOfVeh = noOfVeh;
				model.NoOfVehicle = noOfVeh.ToString();
			}

			int forLoop = 0;  // this for loop runs at most twice
			string vicnReqInd = "";
			string pmiReqInd="";
			RegistrantDto currentRegistrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);

            // NEW_PLATE_F is decided in three ways. VCV uses the flags only. RWC checks where the
            // vehicle was added. Every other type compares plates with the previous renewal when
            // one is found.
            if (!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { IrpSupplementTypes.VCV, IrpSupplementTypes.RWC }))
			{
				VehicleSupplementDto vehicleSupplementDtoForPrevRenewalYear = null;
				RegistrantDto registrantDtoOfPrevRenewal = null;
				// The previous renewal is looked up only for types other than AFL, AAC, AVE and
				// AXV, as the vehicle supplement one sequence number back; SeqNo 4 reads record 3.
				// When no record is found, the registrant stays null and the flag-only branch
				// below is used.
				if (!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { IrpSupplementTypes.AFL, IrpSupplementTypes.AAC, IrpSupplementTypes.AVE, IrpSupplementTypes.AXV }))
				{
					vehicleSupplementDtoForPrevRenewalYear = _vehicleSupplementDao.getVehicleSupplementDetailsWithSeqNbr(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.VehID, vehicleSupplementDto.SeqNo - 1);
					if (vehicleSupplementDtoForPrevRenewalYear != null)
					{
						registrantDtoOfPrevRenewal = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtoForPrevRenewalYear.RegId);
					}

				}
				 
				// With a previous registrant (and a type other than EOU), an unchanged plate
				// number gives NO. A changed plate gives YES only when the new or existing plate
				// flag is YES, and NO otherwise.
				if (registrantDtoOfPrevRenewal != null && 
					!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { IrpSupplementTypes.EOU }))

				{
					model.NEW_PLATE_F = currentRegistrantDto.PlateNbr == registrantDtoOfPrevRenewal.PlateNbr ?
					IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.NO :
					((vehicleSupplementDto.NewPlateF == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES || vehicleSupplementDto.ExistingPlateF == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES) ? IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES : IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.NO);
				}
				else
				{
					// With no previous registrant, or for EOU, either flag being YES gives YES;
					// otherwise the stored NewPlateF is used as is. AXV and EOU are then forced to
					// YES.
					model.NEW_PLATE_F = vehicleSupplementDto.ExistingPlateF == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES || vehicleSupplementDto.NewPlateF == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES ? IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES : vehicleSupplementDto.NewPlateF;
					if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { IrpSupplementTypes.AXV, IrpSupplementTypes.EOU }))
					{
						model.NEW_PLATE_F = IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES;
					}
				}
			}
			else if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { IrpSupplementTypes.RWC }))
			{
				// For RWC, an existing-plate vehicle defaults to YES. It reverts to NO only when a
				// previous-renewal fleet exists, the supplement that added the vehicle has a
				// registrant with the same plate (case-insensitive), and that supplement's
				// PhxRegFail status is P.
				if (vehicleSupplementDto.ExistingPlateF == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES)
				{ 
					model.NEW_PLATE_F = IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES;
					if (fleetDtoPreviousRenewal != null)
					{
						VehicleSupplementDto vehicleSuppDtoInWhichVehIsAdded = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.VehID);
						if (vehicleSuppDtoInWhichVehIsAdded != null)
						{
							RegistrantDto regDtoInWhichVehIsAdded = _registrantDao.fetchRegistrantDetails(vehicleSuppDtoInWhichVehIsAdded.RegId);
							if (regDtoInWhichVehIsAdded != null && StringUtil.equalsIgnoreCase(regDtoInWhichVehIsAdded.PlateNbr, registrantDto.PlateNbr))
							{
								PhxRegFailDto phxRegFailDtoOFVehAddedSupp = _phxRegFailDao.getPhxRegFailDto(vehicleSuppDtoInWhichVehIsAdded.AccountNo, vehicleSuppDtoInWhichVehIsAdded.FleetNo, vehicleSuppDtoInWhichVehIsAdded.FltExpYr, vehicleSuppDtoInWhichVehIsAdded.FltExpM, vehicleSuppDtoInWhichVehIsAdded.SuppNo, vehicleSuppDtoInWhichVehIsAdded.VehID);
								if (phxRegFailDtoOFVehAddedSupp != null && StringUtil.equalsIgnoreCase(phxRegFailDtoOFVehAddedSupp.RegStatus, IrpTransactionStatus.P))
								{
									model.NEW_PLATE_F = IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.NO;
								}
							}
						}
					}
				}
				else
				{
                    // Without the existing-plate flag, this leaves NEW_PLATE_F equal to the
                    // vehicle supplement's NewPlateF.
                    model.NEW_PLATE_F = vehicleSupplementDto.NewPlateF == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES ? IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES : vehicleSupplementDto.NewPlateF;
				}
			}
			else
				model.NEW_PLATE_F = vehicleSupplementDto.ExistingPlateF == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES || vehicleSupplementDto.NewPlateF == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES ? IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES : vehicleSupplementDto.NewPlateF;

			UICInput uicInput = null;
			UICOutput uICOutput = null;
			// First LCS lookup: searches by system VIN only, with plate and VIN left empty.
			LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest
			{
				plate = string.Empty,
				systemVin = vehicleDto.getPhoenixVehId(),
				vin = "",
				searchCriteria = IrpCoderef.SearchCriteriaType.SystemVin
			};
                uicInput = new UICInput
                {
                    ParameterDto = lcsGetVehicleRegInfoRequest,
                    InterfaceName = "VELLENOService",
                    UNAME = webContext.UserId,
                    OperationName = Constants.DdnsIntegrationMethods.GetVehicleRegInfo
                };
                uICOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                if (uICOutput != null)
                {
                    // Real errors are added as they are. When the response carries only messages,
                    // each one is switched to info (IsError false, IsInfo true) before being
                    // added, so it is shown as a notice.
                    if (Constants.AppUtil.extractErrors(uICOutput.AppErrors) != null)
                    {
                        errors.addAppErrors(uICOutput.AppErrors);
                    }
                    else if (Constants.AppUtil.extractMessages(uICOutput.AppErrors) != null)
                    {
                        foreach (var appError2 in uICOutput.AppErrors.AppError)
                        {
                            appError2.IsError = false;
                            appError2.IsInfo = true;
                        }
                        errors.addAppErrors(uICOutput.AppErrors);
                    }
                    if (uICOutput.ResponseDto != null)
                    {
                        // hfplateNo is set only when LCS returns plate info, while the vehicle
                        // status is always copied. fillE10VehicleEnquiry then fills the model from
                        // the same response.
                        LcsVehicleDto lcsVehicleDto = (LcsVehicleDto)uICOutput.ResponseDto;
                        if (lcsVehicleDto != null)
                        {
                            if (lcsVehicleDto.LcsPlateInfo != null)
                                model.hfplateNo = lcsVehicleDto.LcsPlateInfo.Plate;
                            model.hfVehStatus = lcsVehicleDto.Status;
                            fillE10VehicleEnquiry(lcsVehicleDto, supplementDto, ref model);
                        }
                    }

                }
            // A TMP status from LCS adds the IRPVEH302 message. If the call returned nothing,
            // hfVehStatus keeps any value the model already had.
            if (StringUtil.isNotBlank(model.hfVehStatus) && model.hfVehStatus.Equals(Constants.LcsVehicleRegInfo.TMP))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH302));
            }

			// Starts empty so that, when no plate lookup runs, the NewPlateInd built below
			// resolves to "Y".
			LcsVehicleDto lcsVehicleDtoForExistingPlate = new LcsVehicleDto();

			// The by-plate LCS lookup runs only when the current registrant has a plate number.
			// Its response is used only to set NewPlateInd in the loop.
			if (StringUtil.isNotBlank(currentRegistrantDto.PlateNbr))
			{
				UICInput uicInputForLCS = null;
				UICOutput uICOutputForLCS = null;
				LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequestForPlateNo = new LcsGetVehicleRegInfoRequest()
				{
					plate = currentRegistrantDto.PlateNbr,
					systemVin = 0,
					vin = "",
					searchCriteria = IrpCoderef.SearchCriteriaType.PlateNbr
				};

				uicInputForLCS = new UICInput
				{
					ParameterDto = lcsGetVehicleRegInfoRequestForPlateNo,
					InterfaceName = "VELLENOService",
					UNAME = webContext.UserId,
					OperationName = Constants.DdnsIntegrationMethods.GetVehicleRegInfo
				};

				uICOutputForLCS = _iUICConnectorQueryService.execute(uicInputForLCS, webContext.ToSessionContext());
				if (uICOutputForLCS != null)
				{
					if (uICOutputForLCS.ResponseDto != null)
					{
						lcsVehicleDtoForExistingPlate = (LcsVehicleDto)uICOutputForLCS.ResponseDto;						
					}					
				}
			}
		
			// Runs one or two passes. Each pass adds 1 to forLoop, plus another 1 when vicnReqInd
			// is not "Y". If the first pass gives "N", forLoop becomes 2 and the loop ends. If it
			// gives "Y", forLoop becomes 1 and a second pass runs, after which forLoop is 2 or 3.
			while (forLoop <= 1)
			{
				// The plate request is rebuilt on each pass. NewPlateInd is "N" when the by-plate
				// lookup returned plate info whose VersionNum converts to 0 or more (for example
				// "2"), and "Y" otherwise. Plate and RIN come from the registrant and the fleet.
				LcsVehicleDto lcsVehicleDto = new LcsVehicleDto
				{					
					SystemVin = vehicleDto.getPhoenixVehId(),

					LcsPlateInfo = new LcsPlateDto
					{
						NewPlateInd = lcsVehicleDtoForExistingPlate != null && lcsVehicleDtoForExistingPlate.LcsPlateInfo != null ? (StringUtil.ConvertToInt(lcsVehicleDtoForExistingPlate.LcsPlateInfo.VersionNum) >= 0 ? "N" : "Y") : "Y",
						Plate=registrantDto.PlateNbr,
						RgwNum=_iVehicleSupplementCommandSevice.getGVW( vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo , vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, registrantDto.WeightGroupNo,Constants.UtilSettings.BaseJuris) .ToString(),
						Rin=fleetDto.FlFleetRin
					},
				
				};                
       
				// Decided again on each pass. The model is passed by ref to the helper, which
				// takes the vehicle, registrant and previous-year fleet.
				bool isRenewalYear =IsCallE13ForRenewalYear(vehicleSupplementDto, vehicleDto,registrantDto,fleetDtoPreviousRenewal,ref model);					
                    // The renewal enquiry is used either for an RWC supplement with RWC or CVF
                    // service where NEW_PLATE_F is NO and the LCS plate matches the registrant
                    // plate (case-insensitive), or whenever the renewal-year check is true.
                    if ((StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { IrpSupplementTypes.RWC })
						&& StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, new string[] { IrpSupplementTypes.RWC, IrpSupplementTypes.CVF })
						&& Convert.ToString(model.NEW_PLATE_F) == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.NO && StringUtil.equalsIgnoreCase(model.hfplateNo, registrantDto.PlateNbr))
						|| isRenewalYear)
				{
					if (fleetDtoPreviousRenewal != null)
					{
                        // Validity dates come from the previous renewal fleet as yyyyMMdd strings.
                        // The end date is built from the year followed by two-digit month and day,
                        // so month 3 becomes "03".
                        lcsVehicleDto.LcsPlateInfo.ValStartDate = fleetDtoPreviousRenewal.FltEffDate.ToString("yyyyMMdd");
                        lcsVehicleDto.LcsPlateInfo.ValEndDate = fleetDtoPreviousRenewal.FltExpYear.ToString() +fleetDtoPreviousRenewal.FltExpMonth.ToString("00") + fleetDtoPreviousRenewal.FltExpDay.ToString("00");
					}
					int gvw = 0;  
         
					 // Sets the weight on the request using the same arguments that gave RgwNum
					 // when the request was built.
					 gvw = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, registrantDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);                
					lcsVehicleDto.LcsPlateInfo.RgwNum = gvw.ToString();
					LcsVehicleDto lcsVehicleDetails = new LcsVehicleDto();
                        UICInput uicInputforUICConnector = null;
                        UICOutput uICOutputforUICConnector = null;
                        PlateRenewalInquiryInfoRequest plateRenewalInquiryInfoRequest = new PlateRenewalInquiryInfoRequest
                        {
                            plateRequest = lcsVehicleDto.LcsPlateInfo,
                            errors = errors,
                            bPassWeight = true
                        };
                        uicInputforUICConnector = new UICInput
                        {
                            ParameterDto = plateRenewalInquiryInfoRequest,
                            InterfaceName = "VELLENOService",
                            UNAME = webContext.UserId,
                            OperationName = Constants.DdnsIntegrationMethods.PlateRenewalInquiryInfo
                        };
                        uICOutputforUICConnector = _iUICConnectorQueryService.execute(uicInputforUICConnector, webContext.ToSessionContext());
                        if (uICOutputforUICConnector != null)
                        {
                            // Unlike the system-VIN call, messages from this call are added
                            // without being switched to info.
                            if (Constants.AppUtil.extractErrors(uICOutputforUICConnector.AppErrors) != null ||
                                Constants.AppUtil.extractMessages(uICOutputforUICConnector.AppErrors) != null)
                            {
                                errors.addAppErrors(uICOutputforUICConnector.AppErrors);
                            }
                            if (uICOutputforUICConnector.ResponseDto != null)
                            {
                                lcsVehicleDetails = (LcsVehicleDto)uICOutputforUICConnector.ResponseDto;
                            }
                        }
					// With no SSC number, SSCNo is cleared but SSCDate is left as it was. VICN is
					// taken from the response when there is one, and is blank otherwise.
					if (lcsVehicleDetails == null || StringUtil.isBlank(lcsVehicleDetails.SscNbr))
                    {
                        vicnReqInd = lcsVehicleDetails != null ? lcsVehicleDetails.VICNRequiredInd : "";
                        model.SSCNo = "";
                    }
                    else
                    {
                        model.SSCNo = lcsVehicleDetails.SscNbr;
                        model.SSCDate = lcsVehicleDetails.SscDate;                       
						vicnReqInd = lcsVehicleDetails.VICNRequiredInd;
                    }                  
                    // PMI is normalised so that only an exact "Y" counts; anything else, including
                    // empty, becomes "N".
                    if (!string.IsNullOrEmpty(lcsVehicleDetails.PMIRequiredInd) && lcsVehicleDetails.PMIRequiredInd == "Y" )
					{
						pmiReqInd = lcsVehicleDetails.PMIRequiredInd;
                    }
					else
					{
						pmiReqInd = "N"; 
					}
					// Copies the renewal enquiry response into the model, after the SSC and
					// indicator values above.
					fillE12E13PlateVehicleEnquiry(lcsVehicleDetails, ref model);                
                }
                /// DALVAFEN CMV eCredential - Added CVN and RTG in the service type condition check
                else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, new string[] { IrpSupplementTypes.AVE, IrpSupplementTypes.AAC, IrpSupplementTypes.AFL, IrpSupplementTypes.AXT, IrpSupplementTypes.CVF, IrpSupplementTypes.CVN, IrpSupplementTypes.RTG, IrpSupplementTypes.AFT, IrpSupplementTypes.RWC })
						&& (Convert.ToString(model.NEW_PLATE_F) == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.YES ||	(Convert.ToString(model.NEW_PLATE_F) == IrpCredAssignCoderef.PlateNo.NEW_PLATE_F.NO && StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, new string[] { IrpSupplementTypes.CVF, IrpSupplementTypes.CVN }))))
				{
					// Plate-attach branch: reached for the listed service types when NEW_PLATE_F
					// is YES, or when it is NO and the service is CVF or CVN. If neither branch
					// applies, vicnReqInd and pmiReqInd keep their earlier values, which start as
					// "".
					LcsVehicleDto lcsVehicleDetails = new LcsVehicleDto();
                    
                    ///DALVAFEN1.0.7 CMV eCredential implementation: Calling Lcs API GetPlateAttachEnquiryInfo
                        UICInput uicInputForGetPlateAttach = null;
                        UICOutput uICOutputForGetPlateAttach = null;
                        GetPlateAttachEnquiryInfoRequest getPlateAttachEnquiryInfoRequest = new GetPlateAttachEnquiryInfoRequest
                        {
                            lcsVehicleInfo = lcsVehicleDto,
                            appErrors = errors,
                            mainFrameUserId = webContext.MainFrameUserId
                        };
                        uicInputForGetPlateAttach = new UICInput
                        {
                            ParameterDto = getPlateAttachEnquiryInfoRequest,
                            InterfaceName = "VELLENOService",
                            UNAME = webContext.UserId,
                            OperationName = Constants.DdnsIntegrationMethods.GetPlateAttachEnquiryInfo
                        };
                        uICOutputForGetPlateAttach = _iUICConnectorQueryService.execute(uicInputForGetPlateAttach, webContext.ToSessionContext());
                        if (uICOutputForGetPlateAttach != null)
                        {
                            // Only real errors from this call are added; message-only responses
                            // are not copied into errors.
                            if (Constants.AppUtil.extractErrors(uICOutputForGetPlateAttach.AppErrors) != null)
                            {
                                errors.addAppErrors(uICOutputForGetPlateAttach.AppErrors);
                            }
                            if (uICOutputForGetPlateAttach.ResponseDto != null)
                            {
                                lcsVehicleDetails = (LcsVehicleDto)uICOutputForGetPlateAttach.ResponseDto;
                            }
                        }

                        // The SSC, VICN and PMI handling here matches the renewal branch, so a
                        // second pass overwrites the values from the first.
                        if (lcsVehicleDetails == null || StringUtil.isBlank(lcsVehicleDetails.SscNbr))
						{                         
						vicnReqInd = lcsVehicleDetails != null ? lcsVehicleDetails.VICNRequiredInd : "";
						model.SSCNo = "";
					}
					else
					{
						model.SSCNo = lcsVehicleDetails.SscNbr;
						model.SSCDate = lcsVehicleDetails.SscDate;						
						vicnReqInd = lcsVehicleDetails.VICNRequiredInd;
					}

					if (!string.IsNullOrEmpty(lcsVehicleDetails.PMIRequiredInd) && lcsVehicleDetails.PMIRequiredInd == "Y")
					{
						pmiReqInd = lcsVehicleDetails.PMIRequiredInd;
					}
					else
					{
						pmiReqInd = "N";
					}
					fillE12E13PlateVehicleEnquiry(lcsVehicleDetails, ref model);					
				}
				if (vicnReqInd !="Y")
					forLoop++;
				forLoop++;
			}

			// VICN entry is opened (state false) only when the last pass reported "Y"; otherwise
			// it is locked.
			if (StringUtil.isNotBlank(vicnReqInd) && vicnReqInd.Equals(Constants.IrpFlags.Y))
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.VicnNo).ToString()]= false;
				isVicnNoReadOnly = false;
			}
			else
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.VicnNo).ToString()]= true;
				isVicnNoReadOnly = true;
			}
			// PMCVI is opened only for a PMI indicator of "Y". The "N" set by the service
			// branches, and the initial blank, both lock it.
			if (StringUtil.isNotBlank(pmiReqInd) && pmiReqInd.Equals(Constants.IrpFlags.Y))
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.PMCVI).ToString()]= false;
				isPmiNoReadOnly = false;
			}
			else
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.PMCVI).ToString()]= true;
				isPmiNoReadOnly = true;
			}
            // With no SSC number, the SSC number and date are made editable. When an SSC number
            // exists, their states are not changed here.
            if (StringUtil.isBlank(model.SSCNo))
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.SSCNo).ToString()]= false;
                hook_controlStates[CelticGenericHtmlHelper.cIdForController<CredentialAssignmentVM, DateTime?>(_CredentialAssignmentVMHelper, m => m.SSCDate).ToString()] = false;
            }

			// regardsless of the flags related to the letters coming back from LCS, 
			// if the new plate flag on credential assignment is false, 
			// just let it display whatever it is in the registrant DTO
			if (vehicleSupplementDto.NewPlateF != Constants.IrpFlags.Y)
			{
				// The registrant plate is shown and locked, the new-plate checkbox is cleared, and
				// hfRegPlateNo keeps the plate that was read.
				model.PlateNo = registrantDto.PlateNbr;
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.PlateNo).ToString()]= true;
				isPlateNoReadonly = true; // don't allow data entry

				model.chkNewPlateInd = false;
				model.hfRegPlateNo = registrantDto.PlateNbr;
				
			}

			// this here is common. If you need this in any of the other methods, please allow and add this only
			else
			{
				// A new plate opens plate entry and blanks the stored registrant plate.
				model.chkNewPlateInd = true;
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.PlateNo).ToString()]= false;
				isPlateNoReadonly = false;
				model.hfRegPlateNo = "";
			}

			// Keeps the raw NewPlateF from the vehicle supplement, separate from the computed
			// NEW_PLATE_F.
			model.hfRegNewPlateF = vehicleSupplementDto.NewPlateF;
			// Sticker handling depends first on NewStkrF, then on the supplement type and whether
			// the plate field was locked just above.
			if (vehicleSupplementDto.NewStkrF != Constants.IrpFlags.Y)
			{
				// An AXV supplement with a new plate leaves the sticker editable and clears the
				// stored registrant sticker.
				if (vehicleSupplementDto.NewPlateF.Equals(Constants.IrpFlags.Y) && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { IrpSupplementTypes.AXV })) // newplate is for New Annual Expiration record and Supplement Type is AXV
				{
					hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.StickerNo).ToString()]= false;
					isStickerNoReadOnly = false;
					model.hfRegStickerNo = ""; 
					if (isPlateNoReadonly && !StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, IrpSupplementTypes.RST)) //if Plate#  is default from record or is defaulted from LCS verify if it has to show default Sticker#
					{
						// retrieve & PRE-FILL Val. Tag from LCS if the regplate and annualexpiry exists on LCS
						model.StickerNo = checkValTagFromLcs(registrantDto.PlateNbr, fleetDto, errors, ref model);
						if (StringUtil.isNotBlank(model.StickerNo))
						{
							hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.StickerNo).ToString()]= true;
							isStickerNoReadOnly = true;
							model.hfRegStickerNo = model.StickerNo;
						}

					}
				}
				

				else
				{
					// Without a new-sticker flag, an existing registrant sticker is shown and
					// locked; if there is none, sticker entry stays open.
					if (StringUtil.isNotBlank(registrantDto.StkrNbr))
					{
						model.StickerNo = registrantDto.StkrNbr;
						hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.StickerNo).ToString()]= true;
						isStickerNoReadOnly = true; // set sticker to default from database
						model.hfRegStickerNo = registrantDto.StkrNbr;
					}
					else
					{
						hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.StickerNo).ToString()]= false;
						isStickerNoReadOnly = false;
						model.hfRegStickerNo = "";
					}
				}
			}
			else
			{
				// With the new-sticker flag, CFN locks the sticker field without setting a value.
				// Every other type opens it and clears hfRegStickerNo.
				if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] {IrpSupplementTypes.CFN}))
				{
					hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.StickerNo).ToString()]= true;
					isStickerNoReadOnly = true;
				}
				else
				{
					hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.StickerNo).ToString()]= false;
					isStickerNoReadOnly = false;
					model.hfRegStickerNo = "";
					// Reached when the plate was locked above, which means NewPlateF is not Y, and
					// the type is not RST. A validation tag found in LCS is filled in, locked and
					// remembered in hfRegStickerNo.
					if (isPlateNoReadonly && !StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, IrpSupplementTypes.RST)) //if Plate#  is default from record or is defaulted from LCS verify if it has to show default Sticker#
					{
						// retrieve & PRE-FILL Val. Tag from LCS if the regplate and annualexpiry exists on LCS
						model.StickerNo = checkValTagFromLcs(registrantDto.PlateNbr, fleetDto, errors, ref model);
						if (StringUtil.isNotBlank(model.StickerNo))
						{
							hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.StickerNo).ToString()]= true;
							isStickerNoReadOnly = true;
							model.hfRegStickerNo = model.StickerNo;
						}
					}
				}
			}
			// fill IRP Credentials
			IList<McsIrCredAssignDto> mcsIrCrCredAssignList = _mcsIrCredAssignDao.getMcsIrCredDtoList(mcsIrcredAssignDto.AccountNbr, mcsIrcredAssignDto.FlNbr, mcsIrcredAssignDto.FlExpCcyy, mcsIrcredAssignDto.FlExpMm, mcsIrcredAssignDto.SupNbr, mcsIrcredAssignDto.VehId);

			// For MV1, MV2 and the vehicle permit in turn: when no assignment of that document
			// type exists for this vehicle, the registrant value is shown and locked; otherwise
			// the field is left editable and its value is not set here. The DocType of every
			// assignment must be non-null for these checks.
			if (!mcsIrCrCredAssignList.Any(a => a.DocType.Equals(Constants.CredentialDocumentTypes.MV1)))
			{
				model.MV1 = registrantDto.MV1;
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.MV1).ToString()]= true;
				isMV1ReadOnly = true;
			}
			else
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.MV1).ToString()]= false;
				isMV1ReadOnly = false;
			}
			if (!mcsIrCrCredAssignList.Any(a => a.DocType.Equals(Constants.CredentialDocumentTypes.MV2)))
			{
				model.MV2 = registrantDto.MV2;
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.MV2).ToString()]= true;
				isMV2ReadOnly = true;
			}
			else
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.MV2).ToString()]= false;
				isMV2ReadOnly = false;
			}
			if (!mcsIrCrCredAssignList.Any(a => a.DocType.Equals(Constants.CredentialDocumentTypes.VEHICLE_PERMIT)))
			{
				// The permit number comes from the registrant's TitleNo and is also kept in
				// hfRegPermitNo.
				model.PermitNo = registrantDto.TitleNo;
				model.hfRegPermitNo = registrantDto.TitleNo;
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.PermitNo).ToString()]= true;
				isPermitNoReadOnly = true;
			}
			else
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,string > (_CredentialAssignmentVMHelper, m=>m.PermitNo).ToString()]= false;
				isPermitNoReadOnly = false;                
				model.hfRegPermitNo = "";
			}

			// Runs after all plate, sticker and document states are set, and is given the raw
			// NewPlateF.
			findNextCredentialNbrs(vehicleSupplementDto.NewPlateF, vehicleSupplementDto, ref model);


			// The correct-inventory button is cleared every time this method runs.
			model.btnCorrectInventory = false;
			// CFN, CWT and RST lock both the new-plate and the LCS override checkboxes. Every
			// other type unchecks the override.
			if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { IrpSupplementTypes.CFN, IrpSupplementTypes.CWT, IrpSupplementTypes.RST }))
			{
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,bool > (_CredentialAssignmentVMHelper, m => m.chkNewPlateInd) .ToString()]= true;
				hook_controlStates[CelticGenericHtmlHelper.cIdForController  <CredentialAssignmentVM,bool > (_CredentialAssignmentVMHelper, m => m.ChkOverrideFromLcs) .ToString()]= true;
			}
			else
			{
				model.ChkOverrideFromLcs = false;
			}
			logger.info("Exiting CredentialAssignment.fillMainPanel");
		}
	}
}
