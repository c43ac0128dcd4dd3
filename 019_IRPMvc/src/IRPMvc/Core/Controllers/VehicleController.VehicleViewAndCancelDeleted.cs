/*
 * Builds the vehicle detail view model, serves JSON rows for the delete-vehicle grid, and handles
 * the cancel-deleted-vehicle and error-correction inquiry screens. fillVehicleView chains fleet,
 * supplement, vehicle, registrant, weight-group, code-table and comment queries into one
 * VehicleDetailsVM. LoadVehiclesGrd returns paged, sorted rows for the grid.
 * HandleCancelDeletedvehicle sends Cancel and Yes posts to CancelDeletedVehicle_Cancel, which
 * validates the vehicle and backs out its service transaction; every one of its paths then returns
 * the list from InitialiZeDeletedVehicleList. Account, fleet, expiration and supplement keys come
 * from webContext or its SessionContext, and errors are added to their AppErrors collections
 * instead of being returned.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Account;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Customer;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Supplement;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Controller having Model 
    /// Methods(GET/POST) returns a view.
    /// </summary>
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Fills the passed model in place and returns the same instance. The lookup keys (account,
        /// fleet, expiration year and month, supplement and vehicle id) are read from the model
        /// itself, so the caller must set them first. Each later block runs only when the lookups
        /// it depends on found data.
        /// </summary>
        public VehicleDetailsVM fillVehicleView(VehicleDetailsVM mdlVehicleInquiryDetails)
        {
            #region Variables Declaration

            VehicleDto objVehicleDto = null;
            // Starts as an empty object rather than null and is replaced only when a supplement
            // vehicle row exists. The vehicle block further down therefore depends on
            // objVehicleDto and the supplement row, not on this variable.
            RegistrantDto objRegistrantDto = new RegistrantDto();
            FleetVehicleDto objFleetVehicleDtoVO = null;
            FleetDto FleetDtoObj = new FleetDto();
            #endregion

            #region Service Calls
            IVehicleQueryService vehicleService = _iVehicleQueryService;
            IFleetQueryService objFleetService = _iFleetQueryService;
            FleetDtoObj = objFleetService.getFleet(Convert.ToInt32(mdlVehicleInquiryDetails.AccountNo), Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo),
                                                        Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationYear), Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationMonth));
            mdlVehicleInquiryDetails.fleetSelected = FleetDtoObj;
            // Null propagation makes IsIntrastate false when no fleet is found, so a missing fleet
            // is treated like an interstate fleet.
            mdlVehicleInquiryDetails.IsIntrastate = (FleetDtoObj?.CMVFleetType == Constants.CMV_FLEET_TYPES.INTRASTATE);
            objFleetVehicleDtoVO = vehicleService.getFleetVehicleDetail(Convert.ToInt32(mdlVehicleInquiryDetails.AccountNo),
                                                                              Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo),
                                                                              Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationYear),
                                                                              Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationMonth),
                                                                              StringUtil.ConvertToInt(mdlVehicleInquiryDetails.VehicleIdTxt));
            // The CAN and the enterprise client are looked up only when a fleet is found;
            // otherwise the CAN is 0 and entClientDto stays null.
            int accountCan = FleetDtoObj != null ? _iAccountQueryService.getCan(FleetDtoObj.AccountNbr) : 0;
            var entClientDto = FleetDtoObj != null ? _iEntCustomerQueryService.getEntClientDtoByCan(accountCan) : null;
            // The supplement-level vehicle row drives almost everything below: the vehicle,
            // registrant, supplement header and weight group are all reached through it or guarded
            // by it.
            VehicleSupplementDto objVehicleSupplementDtoVO = vehicleService.fetchVehicleSupplementDetails(StringUtil.ConvertToInt(mdlVehicleInquiryDetails.AccountNo),
                                                                                Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo)
                                                                              , Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationYear),
                                                                              Convert.ToInt16(mdlVehicleInquiryDetails.ExpirationMonth),
                                                                              Convert.ToInt16(mdlVehicleInquiryDetails.SupplementNo), StringUtil.ConvertToInt(mdlVehicleInquiryDetails.VehicleIdTxt));
            SessionContext sessionContextVO = webContext.ToSessionContext();
            // Sets the IsNewPlateRequired entry of the visibility dictionary to false, keyed by
            // the id that the helper builds from the property expression.
            mdlVehicleInquiryDetails.VisiblePropDictionary
                [_VehicleDetailsVMHelper.cIdForController(Model => Model.IsNewPlateRequired).ToString()] = false;
            if (objVehicleSupplementDtoVO != null)
            {
                objVehicleDto = vehicleService.fetchVehicleDetails(objVehicleSupplementDtoVO.getVehId(), objVehicleSupplementDtoVO.getSeqNo());
                objRegistrantDto = vehicleService.fetchRegistrantDetails(objVehicleSupplementDtoVO.getRegId());
                // A zero or negative horsepower is shown as a blank field rather than "0".
                mdlVehicleInquiryDetails.HorsePowerBuses = objVehicleSupplementDtoVO.HorsePower > 0 ? objVehicleSupplementDtoVO.HorsePower.ToString() : "";
                // These five raw flags hold their codes only until the vehicle block below
                // replaces them with code-table descriptions, which happens when the vehicle and
                // registrant are also found.
                mdlVehicleInquiryDetails.CalrarioDistanceFlag = objVehicleSupplementDtoVO.CalrarioF;
                mdlVehicleInquiryDetails.CalrarioTrailerFlag = objVehicleSupplementDtoVO.CalrarioTrlF;
                mdlVehicleInquiryDetails.NewUsedF = objVehicleSupplementDtoVO.McoF;
                mdlVehicleInquiryDetails.UTSpecialTruckFlag = objVehicleSupplementDtoVO.RalrorelSpecialTrkInd;
                mdlVehicleInquiryDetails.CoSpecialTruck = objVehicleSupplementDtoVO.CalrarioSptruckF;
                // Only an exact "Y" becomes true; any other value, including null or a lowercase
                // "y", maps to false.
                mdlVehicleInquiryDetails.CabCardFeeOverride = objVehicleSupplementDtoVO.CabCardFeeOvrrdF == "Y";
                mdlVehicleInquiryDetails.CitationF = objVehicleSupplementDtoVO.CitationF == "Y";
                mdlVehicleInquiryDetails.PlateFeeOverride = objVehicleSupplementDtoVO.PltFeeOvrrdF == "Y";
                mdlVehicleInquiryDetails.TAFeeOverride = objVehicleSupplementDtoVO.TearFeeOvrrd == "Y";
                mdlVehicleInquiryDetails.StkrFeeOverride = objVehicleSupplementDtoVO.StickerFeeOverride == "Y";
                mdlVehicleInquiryDetails.LateFeeOverride = objVehicleSupplementDtoVO.LatePenaltyFlag == "Y";
                mdlVehicleInquiryDetails.BaseJurCreditWaiveF = objVehicleSupplementDtoVO.BaseJurCreditWaiveF == "Y";
                // If Intrastate Fleet Type
                if (StringUtil.equalsIgnoreCase(FleetDtoObj?.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    // The county, district, operation and distance fields are filled only for
                    // intrastate fleets, and zero codes and zero mileage are shown blank.
                    mdlVehicleInquiryDetails.County = objVehicleSupplementDtoVO.CountyCode > 0 ? objVehicleSupplementDtoVO.CountyCode.ToString() : string.Empty;
                    mdlVehicleInquiryDetails.HighwayDistrict = objVehicleSupplementDtoVO.HighwayDistCode > 0 ? objVehicleSupplementDtoVO.HighwayDistCode.ToString() : string.Empty;
                    mdlVehicleInquiryDetails.OperationType = objVehicleSupplementDtoVO.OperationTypeCode;
                    mdlVehicleInquiryDetails.Distance = objVehicleSupplementDtoVO.Mileage > 0 ? objVehicleSupplementDtoVO.Mileage.ToString() : "";
                    mdlVehicleInquiryDetails.DistanceType = objVehicleSupplementDtoVO.MileageType;
                    mdlVehicleInquiryDetails.ActualDistConfirmation = objVehicleSupplementDtoVO.ActualDistanceVerified == "Y";
                }

            }
            #endregion
            #region Fill Model
            // The supplement header is fetched with the keys stored on the supplement vehicle row,
            // not with the model's keys, and it stays null when there is no such row.
            SupplementDto objSupplementDto = objVehicleSupplementDtoVO != null ? _iSupplementQueryService.getSupplement(objVehicleSupplementDtoVO.AccountNo, objVehicleSupplementDtoVO.FleetNo, objVehicleSupplementDtoVO.FltExpYr, objVehicleSupplementDtoVO.FltExpM, objVehicleSupplementDtoVO.SuppNo) : null;
            if (FleetDtoObj != null && objSupplementDto != null)
            {
                mdlVehicleInquiryDetails.FillAccountDetails(FleetDtoObj, objSupplementDto, mdlVehicleInquiryDetails);
                mdlVehicleInquiryDetails.FleetType = FleetDtoObj.CMVFleetType;
                // A positive USDOT number is left-padded with zeros to 9 digits, so 12345 becomes
                // "000012345"; zero gives a blank.
                mdlVehicleInquiryDetails.USDOT = FleetDtoObj.UsdotNbr > 0 ? FleetDtoObj.UsdotNbr.ToString().PadLeft(9, '0') : "";
                mdlVehicleInquiryDetails.Tin = FleetDtoObj.TinNbr;
                mdlVehicleInquiryDetails.SupplementDescription = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", objSupplementDto.SuppTypeInd, webContext.UserLanguagePref);
                // This overwrites the raw fleet type stored just above. Intrastate fleets are
                // described from the FLTTYPEI table and all others from FLTTYPE, and the result is
                // upper-cased.
                if (StringUtil.equalsIgnoreCase(FleetDtoObj.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    mdlVehicleInquiryDetails.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", FleetDtoObj.FltType, webContext.UserLanguagePref).ToUpper();
                }
                else
                {
                    mdlVehicleInquiryDetails.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", FleetDtoObj.FltType, webContext.UserLanguagePref).ToUpper();
                }
                // The registrant type comes from the enterprise client's carrier type, found
                // through the CAN looked up at the top of the method.
                mdlVehicleInquiryDetails.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP", entClientDto.carrierType, webContext.UserLanguagePref);
                mdlVehicleInquiryDetails.SuppEffectiveDate = objSupplementDto.SuppEffDate.ToString(Constants.DateFormat);
            }
            // This block needs the vehicle, the registrant and the supplement row; if any is
            // missing, the vehicle, registrant and comment fields keep whatever the model already
            // held.
            if (objVehicleDto != null && objRegistrantDto != null && objVehicleSupplementDtoVO != null)
            {
                mdlVehicleInquiryDetails.CalrarioDistanceFlag = _iCodeTableQueryService.getCodeTableDescWithHyphen("YES&NO", objVehicleSupplementDtoVO.CalrarioF, webContext.UserLanguagePref);
                mdlVehicleInquiryDetails.CalrarioTrailerFlag = _iCodeTableQueryService.getCodeTableDescWithHyphen("YES&NO", objVehicleSupplementDtoVO.CalrarioTrlF, webContext.UserLanguagePref);
                mdlVehicleInquiryDetails.NewUsedF = _iCodeTableQueryService.getCodeTableDescWithHyphen("YES&NO", objVehicleSupplementDtoVO.McoF, webContext.UserLanguagePref);
                mdlVehicleInquiryDetails.UTSpecialTruckFlag = _iCodeTableQueryService.getCodeTableDescWithHyphen("YES&NO", objVehicleSupplementDtoVO.RalrorelSpecialTrkInd, webContext.UserLanguagePref);
                mdlVehicleInquiryDetails.CoSpecialTruck = _iCodeTableQueryService.getCodeTableDescWithHyphen("YES&NO", objVehicleSupplementDtoVO.CalrarioSptruckF, webContext.UserLanguagePref);
                // Both address rows are read by registrant id with the codes "P" and "M", and they
                // are passed to FillVehicleDetails with the "M" result first.
                var postalAddrDto = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", objRegistrantDto.RegID);
                var physAddrDto = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", objRegistrantDto.RegID);
                mdlVehicleInquiryDetails.FillVehicleDetails(objVehicleSupplementDtoVO, objVehicleDto, objRegistrantDto, mdlVehicleInquiryDetails, physAddrDto, postalAddrDto);
                var codeTableService = _iCodeTableQueryService;
                mdlVehicleInquiryDetails.VehDtlBodyStyle = objVehicleDto.getBodyStyleInd().Trim();
                mdlVehicleInquiryDetails.VehDtlFuleType = objVehicleDto.FuelTypeInd.Trim();
                mdlVehicleInquiryDetails.VehDtlCombinedAxles = objVehicleDto.CombinedAxles > 0 ? objVehicleDto.CombinedAxles.ToString() : string.Empty;
                string modelYr = string.Empty;
                mdlVehicleInquiryDetails.VehDtlTitleJurisdiction = objRegistrantDto.TitleJur;
                mdlVehicleInquiryDetails.VehDtlMakeCd = objVehicleDto.ModelMakeInd;
                mdlVehicleInquiryDetails.VehDtlMake = objVehicleDto.ModelMakeInd;
                mdlVehicleInquiryDetails.VehDtlMakeOther = modelYr;
                mdlVehicleInquiryDetails.VehDtlColor = objVehicleDto.Color;
                // Seats are shown only when the body style is exactly "BS"; every other body style
                // shows "0".
                mdlVehicleInquiryDetails.VehDtlSeats = objVehicleDto.BodyStyleInd != "BS" ? "0" : objVehicleDto.Seats.ToString();
                // The weight group is found by the registrant's weight group number together with
                // the model's account, fleet, expiration and supplement keys.
                WeightGroupDto objWeightGroupDtoVO = _iWeightGroupQueryService.getWeightGroup(StringUtil.ConvertToInt(mdlVehicleInquiryDetails.AccountNo)
                    , Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo), objRegistrantDto.WeightGroupNo,
                    StringUtil.ConvertToShort(mdlVehicleInquiryDetails.ExpirationYear),
                    StringUtil.ConvertToShort(mdlVehicleInquiryDetails.ExpirationMonth),
                    Convert.ToInt16(mdlVehicleInquiryDetails.SupplementNo));
                // Builds "group-maxweight" when the weight group exists, for example group 3 with
                // a maximum of 80000 gives "3-80000"; otherwise the string holds the group number
                // alone.
                string strTemp = objRegistrantDto.getWgtGrpNo().ToString();
                if (objWeightGroupDtoVO != null)
                {
                    strTemp = strTemp + "-" + objWeightGroupDtoVO.getMaxGrossWgtQ().ToString();
                }

                string weigth = strTemp;
                // This string is shown as the weight group only for non-intrastate fleets, but it
                // is split for the GVW call below in every case.
                if (StringUtil.equalsIgnoreCase(FleetDtoObj?.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    mdlVehicleInquiryDetails.VehDtlWeightGroupNo = string.Empty; //Weight Group Number should be blank for Intrastate Fleet
                }
                else
                {
                    mdlVehicleInquiryDetails.VehDtlWeightGroupNo = strTemp;
                }

                // Groupweight[0] is always the group number part, "3" in the example above,
                // because the number is written before the hyphen.
                string[] Groupweight = weigth.Split('-');

                // The GVW is computed for the base jurisdiction from the registrant's own keys and
                // the group number. Its result is used only for non-intrastate fleets.
                int intresult = _iVehicleSupplementCommandSevice.getGVW(objRegistrantDto.AccountNo,
                        objRegistrantDto.FleetNo, objRegistrantDto.FlExpCcYy,
                        objRegistrantDto.FltExpMm, objRegistrantDto.SupNo,
                        Convert.ToInt32(Groupweight[0]), Constants.UtilSettings.BaseJuris);

                // For Intrastate Fleet set Max Desired Weight to objRegistrantDto.getGrossWgtQ() value
                if(StringUtil.equalsIgnoreCase(FleetDtoObj?.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    // For intrastate fleets the registrant's gross weight is shown instead, and
                    // zero is shown blank.
                    mdlVehicleInquiryDetails.VehDtlMaxDesiredWeight = objRegistrantDto.getGrossWgtQ() > 0 ?
                                                                      objRegistrantDto.getGrossWgtQ().ToString() : string.Empty;
                }
                else
                {
                    mdlVehicleInquiryDetails.VehDtlMaxDesiredWeight = intresult.ToString();
                }
                mdlVehicleInquiryDetails.ExistingPlate = objVehicleSupplementDtoVO.ExistingPlateNbr.ToString();
                mdlVehicleInquiryDetails.VehDtlCountyPlate = objVehicleSupplementDtoVO.CntyPlateNbr;
                mdlVehicleInquiryDetails.PlateType = objRegistrantDto.PlateType;
                mdlVehicleInquiryDetails.PlateYear = objRegistrantDto.PlateCcYy;
                mdlVehicleInquiryDetails.CabCardIssueDate = StringUtil.DateToString(objRegistrantDto.getCabCardIssDt());
                mdlVehicleInquiryDetails.RegTitleNo = objRegistrantDto.TitleNo;
                mdlVehicleInquiryDetails.RegTitleIssueDate = StringUtil.DateToString(objRegistrantDto.PermitIssueDt);
                mdlVehicleInquiryDetails.RegistrationLastUpdatedUserId = Constants.AppUtil.TruncatedUserId(objRegistrantDto.LastUpdUserId);
                mdlVehicleInquiryDetails.RegistrationStatus = objRegistrantDto.RegStsCd;
                mdlVehicleInquiryDetails.RegistrationLastUpdatedTimeTs = StringUtil.DateTimeToString(objRegistrantDto.getLastUpdTs());
                mdlVehicleInquiryDetails.OwnerDtlName = objRegistrantDto.OwnerName;
                mdlVehicleInquiryDetails.SpecialOverLengthPermit = objRegistrantDto.SpecialPMTF == "Y";
                mdlVehicleInquiryDetails.VehDtlRestrictedPlateType = objRegistrantDto.RestrictedPlateType;
                // Comments stored for the vehicle id take priority. When there are none, the
                // supplement row's free-text Comments becomes one comment with number 0 that
                // cannot be deleted. When both are empty, commentsVM1 is left unchanged.
                List<CommentDtoVO> commentsDtoVOList = _iCommentQueryService.getCommentDtosForIRP(sessionContextVO, objVehicleDto.VehicleID, "VEH", -1);
                if (commentsDtoVOList.Count > 0)
                {
                    // The empty CommentList is a placeholder that the next line replaces with the
                    // converted comments.
                    mdlVehicleInquiryDetails.commentsVM1 = new CommentsVM
                    { editComment = new CommentsModel { commentType = "VEH" }, CommentList = new List<CommentsModel>() };
                    mdlVehicleInquiryDetails.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(commentsDtoVOList).ToVMs();
                }
                else if (StringUtil.isNotBlank(objVehicleSupplementDtoVO.Comments))
                {
                    commentsDtoVOList = new List<CommentDtoVO>();
                    CommentDtoVO vo = new CommentDtoVO();
                    vo.ApplicationType = "IRP"; vo.CommentTxt = objVehicleSupplementDtoVO.Comments; vo.CommentType = "VEH"; vo.DelAllowed = "N";
                    vo.AccessLevel = string.Empty; vo.CommentNbr = 0; vo.LastUpdTs = objVehicleSupplementDtoVO.LastUpdTs;
                    // Leaves LastUpdTs set to the value converted from the supplement row's
                    // timestamp.
                    vo.LastUpdTs = StringUtil.ConvertToDateTime(objVehicleSupplementDtoVO.LastUpdTs);
                    vo.OfficeId = objVehicleSupplementDtoVO.OfficeId;
                    vo.WorkstationId = objVehicleSupplementDtoVO.WorkStationId;
                    commentsDtoVOList.Add(vo);
                    mdlVehicleInquiryDetails.commentsVM1 = new CommentsVM
                    { editComment = new CommentsModel { commentType = "VEH" }, CommentList = new List<CommentsModel>() };
                    mdlVehicleInquiryDetails.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(commentsDtoVOList).ToVMs();
                }
            }
            // Always reset, so the change-USDOT-address option starts unchecked whenever the view
            // is filled.
            mdlVehicleInquiryDetails.VehDtlIsChangeUsdotAddress = false;
            // The status dropdown comes from the VEHSTAT code table in the user's language, with
            // the DELETED status removed so it cannot be picked here.
            mdlVehicleInquiryDetails.CdTblRegistrationStatus = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable(Constants.CodeTableName.VEHSTAT, webContext.UserLanguagePref), true).
                Where(a => a.Value != Constants.VehicleStatus.DELETED).ToList().ToSelectListItems();
            #endregion
            // These two lines run whatever the lookups found: the confirm-cancel flag is always
            // on, and an existing ShowHideFieldsDetails object is kept instead of replaced.
            mdlVehicleInquiryDetails.DisplayConfirmCancel = true;
            mdlVehicleInquiryDetails.ShowHideFieldsDetails = mdlVehicleInquiryDetails.ShowHideFieldsDetails != null ? mdlVehicleInquiryDetails.ShowHideFieldsDetails : new VehicleDetailsVM.ShowHideDetails();
            return mdlVehicleInquiryDetails;
        }

        /// <summary>
        /// Serves one page of rows for the delete-vehicle data table. The keys come from
        /// webContext, and the optional unit, VIN and plate filters come from the posted form.
        /// </summary>
        public ActionResult LoadVehiclesGrd(JQueryDataTableParamModel param)
        {
            #region Variable Declaration

            var model = new DeleteVehicleVM();
           
               
            int AccountNbr = Convert.ToInt32(webContext.AccountNumber);
            short Fleetnbr = webContext.FleetNumber;
            short FltExpCcYy = webContext.FleetExpCcYy;
            short FltExpMm = webContext.FleetExpMm;
            short SupplementNbr = webContext.SupplementNbr;

            // Converts the table's zero-based row offset into a one-based block number; with a
            // block size of 25, an offset of 50 gives 50 / 25 + 1 = 3.
            int strtIdx = ((param.iDisplayStart) / (Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE))) + 1;
            string UnitNo = this.Request.Form["UnitNo"].ToString().Trim();
            string VIN = this.Request.Form["VIN"].ToString().Trim();
            string PlateNo = this.Request.Form["PlateNo"].ToString().Trim();
            int countryList = 0;
            // Counts how many of the three search fields were filled in.
            if (StringUtil.isNotBlank(UnitNo)) { countryList++; }
            if (StringUtil.isNotBlank(VIN)) { countryList++; }
            if (StringUtil.isNotBlank(PlateNo)) { countryList++; }
            // Only one search field may be used; when two or more are filled, all three are
            // cleared and the query runs unfiltered.
            if (countryList > 1)
            {
                UnitNo = string.Empty;
                VIN = string.Empty;
                PlateNo = string.Empty;
            }
            int recCount = 0;
            // The block size is passed as the row count for the page, next to the block number
            // from strtIdx.
            int endIdx = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            // default sort direction
            SortDirection sortDirection = SortDirection.Ascending;
            string sortExpression = string.Empty;
            // Sortable columns, in the same order as their grid columns; when the request gives no
            // usable sort, the grid sorts by unit number.
            string[] arrSortColumnKeys = { "UNIT_NBR", "VIN_ID", "PLATE_NBR", "VEH_ID", "SEQ_NBR" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, arrSortColumnKeys, out sortExpression, out sortDirection);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = arrSortColumnKeys[0];
            }
            #endregion
            List<DeleteVehicleDto> vehicleDtos = null;
            // The "RWC" function uses the renewal query; every other function uses the general
            // query with the status list { "SUS" } and passes the function code on.
            if (webContext.IrpFunction == "RWC")
            {
                vehicleDtos = _iVehicleQueryService.fetchDeleteVehicleDtosForRenewal(sortExpression, sortDirection, AccountNbr,
                                                                                Fleetnbr, FltExpCcYy, FltExpMm, SupplementNbr, false, UnitNo, VIN, PlateNo, strtIdx, endIdx, ref recCount);
                // If a filtered search returns no rows, it is repeated with the filters cleared,
                // so the grid shows all rows rather than an empty page. The repeat runs whenever
                // any field was filled, including after the clearing above.
                if (vehicleDtos.Count == 0 && countryList > 0)
                {
                    UnitNo = string.Empty;
                    VIN = string.Empty;
                    PlateNo = string.Empty;
                    vehicleDtos = _iVehicleQueryService.fetchDeleteVehicleDtosForRenewal(sortExpression, sortDirection, AccountNbr,
                                                                                    Fleetnbr, FltExpCcYy, FltExpMm, SupplementNbr, false, UnitNo, VIN, PlateNo, strtIdx, endIdx, ref recCount);

                }
            }
            else
            {
                string[] statuses = { "SUS" };
                // recCount is passed by reference and receives the total number of matching rows,
                // which the JSON reply reports.
                vehicleDtos = _iVehicleQueryService.fetchDeleteVehicleDtos(sortExpression, sortDirection, AccountNbr, Fleetnbr,
                                                                             FltExpCcYy, FltExpMm, SupplementNbr, UnitNo, VIN, PlateNo, strtIdx, endIdx
                                                                             , ref recCount, statuses, webContext.IrpFunction, false);
                if (vehicleDtos.Count == 0 && countryList > 0)
                {
                    UnitNo = string.Empty;
                    VIN = string.Empty;
                    PlateNo = string.Empty;
                    vehicleDtos = _iVehicleQueryService.fetchDeleteVehicleDtos(sortExpression, sortDirection, AccountNbr, Fleetnbr,
                                                                         FltExpCcYy, FltExpMm, SupplementNbr, UnitNo, VIN, PlateNo, strtIdx, endIdx
                                                                         , ref recCount, statuses, webContext.IrpFunction, false);
                }
            }
            // Each row is a 14-cell string array whose positions match the grid's columns; only
            // cells 1 to 5 carry data and the rest are blank placeholders.
            var result = from vehicleDto in vehicleDtos.AsEnumerable()
                         select new[] {
                                    "",
                                    Convert.ToString( vehicleDto.UnitNo),
                                    Convert.ToString( vehicleDto.Vin),
                                    Convert.ToString( vehicleDto.PlateNbr),
                                    Convert.ToString( vehicleDto.VehId),
                                    Convert.ToString( vehicleDto.SeqNbr),
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    string.Empty
                      };
            // sEcho is echoed back so the data table can match the reply to its request. Both
            // totals use recCount, and max tells the client whether the total exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = recCount,
                iTotalDisplayRecords = recCount,
                max = (recCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                page = strtIdx,
                aaData = result
            });

        }

        /// <summary>
        /// Binds a VehicleDetailsVM from the request and dispatches on the posted button name.
        /// Fetch, New, AddVehicle, any unlisted button and any non-postback request return null.
        /// </summary>
        public ActionResult HandleCancelDeletedvehicle(IFormCollection incommingFormCollection)
        {
            ActionResult _actionResult = null;
            VehicleDetailsVM model = new VehicleDetailsVM();
            // ModelState is cleared right after binding, so binding errors are not shown and only
            // errors added later reach the view.
            TryUpdateModelAsync(model).Wait();
            ModelState.Clear();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Fetch:
                        break;
                    case Buttons.Cancel:
                    // Cancel and Yes run the same cancel path.
                    case Buttons.Yes:
                        _actionResult = CancelDeletedVehicle_Cancel(model, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        _actionResult = Quit();
                        break;
                    case Buttons.GoToDeletedVehiclesListPage:

                        _actionResult = InitialiZeDeletedVehicleList(model.IsDelVehSelPage);
                        break;
                    case Buttons.New:
                        break;
                    case Buttons.AddVehicle:
                        break;
                }
                return _actionResult;
            }
            else
            {
                return _actionResult;
            }
        }
        /// <summary>
        /// Validates the vehicle and backs out its service transaction. Every path ends by
        /// returning InitialiZeDeletedVehicleList, and outcomes are reported through the AppErrors
        /// collections rather than the return value.
        /// </summary>
        protected ActionResult CancelDeletedVehicle_Cancel(VehicleDetailsVM model, IFormCollection incommingFormCollection)
        {
            #region Variables Declarations  

            // A missing or non-numeric vehicle id that converts to 0 skips all work and goes
            // straight to the list.
            int nVehId = StringUtil.ConvertToInt(model.VehicleIdTxt);
            SessionContext sessionContext = webContext.ToSessionContext();
            int AccountNbr = Convert.ToInt32(sessionContext.getAccountNumber());
            short Fleetnbr = sessionContext.getFleetNumber();
            short FltExpCcYy = sessionContext.getFleetExpCcYy();
            short FltExpMm = sessionContext.getFleetExpMm();
            short SupplementNbr = sessionContext.getSupplementNbr();
            AppErrors appErrors = new AppErrors();

            #endregion
            if (nVehId != 0)
            {
                VehicleSupplementDto suplDto = _iVehicleQueryService.fetchVehicleSupplementDetails(AccountNbr, Fleetnbr, FltExpCcYy,
                    FltExpMm, SupplementNbr, nVehId);

                // Only supplement rows created on a calendar day after ProductionLiveDate can be
                // cancelled. The time of day is dropped, and the setting is parsed as dd/MM/yyyy.
                // A row created on the live date itself takes the rejection branch below.
                if (suplDto != null && Convert.ToDateTime(suplDto.CreateTs.ToShortDateString()) > Convert.ToDateTime(Constants.UtilSettings.ProductionLiveDate,StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/")))
                {
                    // The weight check runs only for non-intrastate fleets whose function is RWC
                    // or DEV and whose service type is DEV; it uses the part of the weight group
                    // text before the "-".
                    if (!sessionContext.IsIntrastateFleet && StringUtil.equalsIgnoreCaseOr(sessionContext.getIrpFunction(), new[] { "RWC", "DEV" }) && StringUtil.equalsIgnoreCase(suplDto.SrvcTypeInd, "DEV"))
                    {
                        appErrors.addAppErrors(_iWeightGroupQueryService.validateWeightForNJ(model.VehDtlFuleType, StringUtil.ConvertToInt(StringUtil.substringBefore(model.VehDtlWeightGroupNo, "-")), false, true, webContext.ToSessionContext(), 0, ""));
                    }
                    if (StringUtil.equalsIgnoreCase(sessionContext.getIrpFunction(), "RWC") &&
                    suplDto.SrvcTypeInd != "DEV")
                    {
                        // This assigns rather than adds, so any errors collected above are
                        // replaced by the result of checkForTA.
                        appErrors = _iIrpTransLogQueryService.checkForTA(sessionContext);
                    }
                    // Hard errors go to the session context and end at the list. Messages without
                    // errors are copied into ModelState with the confirm flag set, and that path
                    // also ends at the list.
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        sessionContext.AppErrors.addAppErrors(appErrors);
                    }
                    else if (Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        model.DisplayConfirmCancel = true;                        
                    }
                    else
                    {
                        if (suplDto != null)
                        {
                            int iSrvcTransId = suplDto.getSrvcTransId();
                            // backOut receives the vehicle id in a Hashtable keyed by the VEH
                            // search type, together with the service transaction id from the
                            // supplement row.
                            Hashtable vehIdHshTbl = new Hashtable();

                            vehIdHshTbl.Add(Constants.VehOrPlateSearchType.VEH, nVehId);
                            appErrors = _iIrpTransLogCommandService.backOut(iSrvcTransId, "IVEH", sessionContext, "", Constants.UtilSettings.BaseJuris,
                                                                                                                                               vehIdHshTbl);
                            // Whether or not backOut reports errors, its results are added to
                            // webContext.AppErrors. On success the list is returned at once; on
                            // failure the method falls through to the same call at the end.
                            if (Constants.AppUtil.extractErrors(appErrors) == null)
                            {
                                webContext.AppErrors.AddAppErrors(appErrors);
                                return InitialiZeDeletedVehicleList(model.IsDelVehSelPage);
                            }
                            else
                            {
                                webContext.AppErrors.AddAppErrors(appErrors);
                            }
                        }
                    }
                }
                else if (suplDto != null)
                {
                    // Rows created on or before the live date are logged and rejected with message
                    // GEN6040; a missing supplement row adds no message.
                    logger.info("Cancel not Perform because Vehicle Supplement Date is :" + suplDto.CreateTs.ToString() + ", and ProductionLiveDate is:" + Constants.UtilSettings.ProductionLiveDate);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN6040));
                    webContext.AppErrors.AddAppErrors(appErrors);
                }
            }
            return InitialiZeDeletedVehicleList(model.IsDelVehSelPage);
        }

        /// <summary>
        /// Sets the combined axle count from the body style and the entered axle count. Body styles
        /// matching neither list leave the current value unchanged.
        /// </summary>
        public void setCombinedAxle(VehicleDetailsVM model)
        {
            int iAxles = StringUtil.ConvertToInt(model.VehDtlAxles);

            List<string> bodyTypeList = new List<string>();
            bodyTypeList.AddRange(Constants.TrailerFleetBodyTypes);
            bodyTypeList.Add("BS");
            // The six listed styles take the axle count plus 2, with a minimum of 5: 2 axles give
            // 4 and so "5", and 4 axles give "6". This test runs first, so a style in both lists
            // takes this branch.
            if (model.VehDtlBodyStyle != null && StringUtil.equalsIgnoreCaseOr(model.VehDtlBodyStyle, new[] { "TR", "TK", "TT", "WR", "GG", "RT" }))
            {
                if (iAxles + 2 > 5) { model.VehDtlCombinedAxles = (iAxles + 2).ToString(); }
                else { model.VehDtlCombinedAxles = "5"; }
            }
            else if (model.VehDtlBodyStyle != null && StringUtil.equalsIgnoreCaseOr(model.VehDtlBodyStyle, bodyTypeList.ToArray()))
            {
                // Trailer fleet body types and "BS" use the entered axle count as it is.
                model.VehDtlCombinedAxles = iAxles.ToString();
            }
        }

        /// <summary>
        /// Dispatches the error-correction inquiry page's buttons, or shows the empty search page
        /// when the request is not a postback. Cancel and unlisted buttons give a null result,
        /// which is still passed to DoWebProLogicForIrpOO.
        /// </summary>
        [NonAction]
        private ActionResult HandleErrorCorrVehicleInquiry(IFormCollection formCollection)
        {
            ErrorCorrectionVehicleSearchVM model = new ErrorCorrectionVehicleSearchVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        actionResult = ErrorCorrectionInquiry_Proceed(model, formCollection);
                        break;
                    case Buttons.Quit:
                        actionResult = ErrorCorrectionInquiry_Quit();
                        break;
                    case Buttons.Cancel:
                        break;
                    case Buttons.Refresh:
                        actionResult = ErrorCorrectionInquiry_Refresh();
                        break;
                    default:
                        actionResult = null;
                        break;
                }
            }
            else
            {
                actionResult = ErrorCorrectionInquiry();
            }
            // Runs after every branch, with the model name taken from whatever result the branch
            // produced.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }

        /// <summary>
        /// The event log is written before any validation, so it is recorded even when the input is
        /// rejected.
        /// </summary>
        [NonAction]
        public ActionResult ErrorCorrectionInquiry_Proceed(ErrorCorrectionVehicleSearchVM model, IFormCollection incommingFormCollection)
        {
            SetMcsEventLog(model);
            if (this.ModelState.IsValid)
            {
                AppErrors aeVO = new AppErrors();
                // The vehicle list is shown only when validation returns no errors; when
                // ModelState is already invalid, this check is skipped and the bound
                // IsDisplayVehicleList value stays.
                aeVO = validateForErrorCorrectionInquiry(model);
                if (Constants.AppUtil.extractErrors(aeVO) == null)
                {
                    model.IsDisplayVehicleList = true;
                }
                else
                {
                    model.IsDisplayVehicleList = false;
                    _CoreUtil.setModelErrors(aeVO, ModelState);
                }
            }
            // Every outcome redisplays the same inquiry view with the model, and errors appear
            // through ModelState.
            return View(ControllerConstants.DisplayPage.ErrorCorrectionInquiry.ToString(), model);
        }
        [NonAction]
        public ActionResult ErrorCorrectionInquiry()
        {
            ErrorCorrectionVehicleSearchVM model = new ErrorCorrectionVehicleSearchVM();
            // Clears ModelState and marks AccountNo as the only required field, giving a blank
            // search form.
            this.ModelState.Clear();
            List<string> requiredPropKeys = new List<string>();
            requiredPropKeys.Add("AccountNo");
            model.setRequiredProps(requiredPropKeys);
            return View(ControllerConstants.DisplayPage.ErrorCorrectionInquiry.ToString(), model);
        }
        [NonAction]
        public ActionResult ErrorCorrectionInquiry_Quit()
        {
            return Quit();
        }

    }
}
