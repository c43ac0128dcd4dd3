/*
 * Fills the permit-details view model with its drop-down lists and default values, and loads
 * vehicle and owner data into it. bindAllDropDown reads each code table in the user's language and
 * trims it by session context: internal user, base jurisdiction, supplement and the chosen permit
 * type. Along the way it calls GetPermitTypes, setBodyStyle and BindNumOfPermits, so
 * model.PermitType and model.Duration must be settled before the later lists are built.
 * findVehicle searches registration rows and then the UIC connector for the vehicle, and hands a
 * returned vehicle to AssignValuesFromLCS. fillFieldsFromDataBase copies a VehicleDto and an
 * optional RegistrantDto into the same model fields instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Permit;
using Utility.Core.Models.Address;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.OO;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using GenOutbound.Standard.UICService.Service.IQuery;
using System.Data;
namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        private void bindAllDropDown( PermitDetailsVM model)
        {
            // Cleared first so the views render the values this method writes into the model, not
            // the posted values ASP.NET Core keeps in ModelState.
            this.ModelState.Clear();
            Dictionary<string, string> DeliveryMethod = new Dictionary<string, string>();
            DeliveryMethod = this._CodeTableQueryService.getAllCodeTable("DELTYPE", this.webContext.UserLanguagePref);
            // The codes F, X and C are never offered; E and M stay only for internal users, and P
            // is dropped when the base jurisdiction is ID, compared case-insensitively.
            DeliveryMethod.Remove("F");
            DeliveryMethod.Remove("X");
            DeliveryMethod.Remove("C");
            if (!this.webContext.IsInternal)
            {
                DeliveryMethod.Remove("E");
                DeliveryMethod.Remove("M");
            }
            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
            {
                DeliveryMethod.Remove("P");
            }
            model.EDCList = AppUtil.getSelectListItemsWithCode(DeliveryMethod, false).ToSelectListItems();

            var CVORIND = this._CodeTableQueryService.getAllCodeTable("CVORIND", this.webContext.UserLanguagePref);
            // Only the entry with key C is kept, so this list has at most one option.
            CVORIND = CVORIND.Where(a => a.Key == "C").ToDictionary(a => a.Key, a => a.Value);
            model.CvorRinTypeList = AppUtil.getSelectListItemsWithCode(CVORIND, false).ToSelectListItems();

            Dictionary<string, string> RegistrantType = this._CodeTableQueryService.getAllCodeTable("REGTYP", this.webContext.UserLanguagePref);
            RegistrantType.Remove("B");
            model.RegistrantTypeList = AppUtil.getSelectListItemsWithCode(RegistrantType, true).ToSelectListItems();

            Dictionary<string, string> bodystyle = this._CodeTableQueryService.getAllCodeTable("BDYSTYL", this.webContext.UserLanguagePref);
            // When the trailer body type setting is off, body styles are limited to the keys in
            // PowerUnitFleetBodyTypes before any permit-specific narrowing.
            if (!UtilSettings.isTrailerBodyType)
                bodystyle = bodystyle.Where(a => Constants.PowerUnitFleetBodyTypes.Any(b => b.Equals(a.Key))).ToDictionary(t => t.Key, t => t.Value);
            // isInquiry is false here, so the permit-type filter follows the current supplement
            // header.
            CdPmtTypeDto[] permitName = GetPermitTypes(model.VendorF, false);
            if (!StringUtil.isBlank(model.PermitType))
            {
                // When the model's permit type matches a fetched type, its duration type and day
                // count go onto the model. An AllowedBodyType of P narrows body styles to power
                // units and T narrows them to trailers; any other value leaves the list as it is.
                CdPmtTypeDto permit = permitName.FirstOrDefault(p => p.PermitType == model.PermitType);
                if (permit != null)
                {
                    model.Duration = permit.DurationType;
                    model.HdnDurationInDays = permit.Duration;
                    if (permit.AllowedBodyType == "P")
                        bodystyle = bodystyle.Where(a => Constants.PowerUnitFleetBodyTypes.Any(b => b.Equals(a.Key))).ToDictionary(t => t.Key, t => t.Value);
                    else if (permit.AllowedBodyType == "T")
                        bodystyle = bodystyle.Where(a => Constants.TrailerFleetBodyTypes.Any(b => b.Equals(a.Key))).ToDictionary(t => t.Key, t => t.Value);
                }
            }
            // Built only after the permit-specific narrowing, so the body type drop-down shows
            // just the styles the selected permit allows.
            model.BodyTypeList = AppUtil.getSelectListItemsWithCode(bodystyle, true).ToSelectListItems();
            if (model.BodyType != null)
                this.setBodyStyle(model);
            else
                this.setBodyStyle(model);

            Dictionary<string, string> ptype = this._CodeTableQueryService.getAllCodeTable("PMTTYPE", this.webContext.UserLanguagePref);
            model.PermitTypeList = AppUtil.getSelectListItemsWithCode(ptype, true).ToSelectListItems();
            if (model.PermitTypeList != null || model.PermitTypeList.Count > 0)
            {
                // The supplement description can replace PermitType with UWT or TBT. Later steps
                // that read PermitType, such as the W30 checks, see the replacement, while the
                // duration and body-style lookup above used the earlier value.
                if (this.webContext.SupplementDesc == "IRPUNLADENWGTPERMIT")
                {
                    model.PermitType = "UWT";
                }
                else if (this.webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                {
                    model.PermitType = "TBT";
                }
            }

            var docStatus = this._CodeTableQueryService;
            model.DocumentStatusList = AppUtil.getSelectListItemsWithCode(docStatus.getAllCodeTable("DOCSTAT", this.webContext.UserLanguagePref), false).ToSelectListItems();
            // A status that compares equal to an empty string defaults to OUTSTANDING; any other
            // value is kept. The same rule applies to each of the six document fields.
            model.VehiclePortionOfPermit = StringUtil.equalsIgnoreCase(model.VehiclePortionOfPermit, string.Empty) ? DocumentStatus.OUTSTANDING : model.VehiclePortionOfPermit;
            model.BillOfSale = StringUtil.equalsIgnoreCase(model.BillOfSale, string.Empty) ? DocumentStatus.OUTSTANDING : model.BillOfSale;
            model.SwornAffidavit = StringUtil.equalsIgnoreCase(model.SwornAffidavit, string.Empty) ? DocumentStatus.OUTSTANDING : model.SwornAffidavit;
            model.SupDocument = StringUtil.equalsIgnoreCase(model.SupDocument, string.Empty) ? DocumentStatus.OUTSTANDING : model.SupDocument;
            model.Other = StringUtil.equalsIgnoreCase(model.Other, string.Empty) ? DocumentStatus.OUTSTANDING : model.Other;
            model.LoadApplication = StringUtil.equalsIgnoreCase(model.LoadApplication, string.Empty) ? DocumentStatus.OUTSTANDING : model.LoadApplication;

            // With no addresses on the model, two entries are created: position 0 is type P, lists
            // only base jurisdictions and is preset to the base jurisdiction; position 1 is type M
            // and lists the full set from getJur(true).
            if (model.Addressess == null)
            {
                model.Addressess = new List<AddressVM>();
                model.Addressess.Add(new AddressVM() { index = 0, ParentPropertyName = "Addressess", AddressType = "P" });
                model.Addressess[0].JurList = this._cdJurQueryService.getBaseJur().ToSelectListItems();
                model.Addressess[0].Jur = UtilSettings.BaseJuris;
                model.Addressess.Add(new AddressVM() { index = 1, ParentPropertyName = "Addressess", AddressType = "M" });
                model.Addressess[1].JurList = this._cdJurQueryService.getJur(true).ToSelectListItems();
            }
            else
            {
                // An existing list must hold at least one entry, since position 0 is read without
                // a count check. Here position 0 gets the full jurisdiction list rather than the
                // base-only list, and index and ParentPropertyName are reset to match the
                // position.
                if (model.Addressess[0] != null)
                {
                    model.Addressess[0].JurList = this._cdJurQueryService.getJur(true).ToSelectListItems();
                    model.Addressess[0].index = 0;
                    model.Addressess[0].ParentPropertyName = "Addressess";
                }
                if (model.Addressess.Count > 1 && model.Addressess[1] != null)
                {
                    model.Addressess[1].JurList = this._cdJurQueryService.getJur(true).ToSelectListItems();
                    model.Addressess[1].index = 1;
                    model.Addressess[1].ParentPropertyName = "Addressess";
                }
                // A missing or null second entry is replaced by a fresh type M entry, so the list
                // always leaves this branch with a mailing entry at position 1.
                if (model.Addressess.Count < 2 || model.Addressess[1] == null)
                {
                    AddressVM mailAddress = new AddressVM() { index = 1, ParentPropertyName = "Addressess", AddressType = "M" };
                    if (model.Addressess.Count < 2)
                        model.Addressess.Add(mailAddress);
                    else
                        model.Addressess[1] = mailAddress;
                    model.Addressess[1].JurList = this._cdJurQueryService.getJur(true).ToSelectListItems();
                }
            }
            Dictionary<string, string> ExemptionType = this._CodeTableQueryService.getAllCodeTable("EXEMPTTYPE", this.webContext.UserLanguagePref);
            model.ExemptionTypeList = AppUtil.getSelectListItemsWithCode(ExemptionType, true).ToSelectListItems();

            Dictionary<string, string> OverWeightType = this._CodeTableQueryService.getAllCodeTable("OVRWTTYPE", this.webContext.UserLanguagePref);
            model.OverWeightTypeList = AppUtil.getSelectListItemsWithCode(OverWeightType, true).ToSelectListItems();

            Dictionary<string, string> Duration = this._CodeTableQueryService.getAllCodeTable("DURATION", this.webContext.UserLanguagePref);
            model.DurationList = AppUtil.getSelectListItemsWithCode(Duration, true).ToSelectListItems();

            Dictionary<string, string> GVWList = new Dictionary<string, string>();
            //If Permit Type is W30 then GVW range must be 60000 and max to 60000, so add explicitly 60000 to the list
            if (!StringUtil.equalsIgnoreCase(model.PermitType, "W30"))
            {
                // Keys are sorted as integers, so for example 8000 comes before 10000; a
                // non-numeric key would make Convert.ToInt32 throw.
                GVWList = this._CodeTableQueryService.getAllCodeTable("GVW", this.webContext.UserLanguagePref);
                GVWList = GVWList.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);
            }
            else
            {
                // For W30 the only numeric choice is 60000, matching the fixed range noted above.
                GVWList.Add("60000", "60000");
            }
            // Added after sorting, so the OTHER option follows the weight values.
            GVWList.Add("O", "OTHER".ToUpper());
            model.GVWList = AppUtil.getSelectListItemsWithOutCode(GVWList, true).ToSelectListItems();

            var jurObject = this._cdJurQueryService.getAllJurisdiction().ToArray();
            model.TitleJurList = AppUtil.getJurisdictionSelectListItemsWithCode(jurObject, true).ToSelectListItems();
            // The base jurisdiction is moved to position 1 of the title jurisdiction list.
            // Insert(1) needs at least one other item to remain after the removal.
            if (model.TitleJurList.Any(a => a.Value == UtilSettings.BaseJuris))
            {
                var baseJur = model.TitleJurList.First(a => a.Value == UtilSettings.BaseJuris);
                model.TitleJurList.Remove(baseJur);
                model.TitleJurList.Insert(1, baseJur);
            }

            // Receives the duration copied from the matched permit type, or the model's existing
            // duration when no type matched.
            BindNumOfPermits(model.Duration, model);

            var permitStatus = this._CodeTableQueryService.getAllCodeTable("PMTSTATUS", this.webContext.UserLanguagePref);
            model.PermitStatusList = AppUtil.getSelectListItemsWithCode(permitStatus, false).ToSelectListItems();

            Dictionary<string, string> WgtIncreasedToList = new Dictionary<string, string>();
            // Weight increase values are loaded only for W30, sorted numerically as for GVW. For
            // any other permit type the list holds just the OTHER option.
            if (StringUtil.equalsIgnoreCase(model.PermitType, "W30"))
            {
                WgtIncreasedToList = this._CodeTableQueryService.getAllCodeTable("WGTINCRSTO", this.webContext.UserLanguagePref);
                WgtIncreasedToList = WgtIncreasedToList.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);
            }
            WgtIncreasedToList.Add("O", "OTHER".ToUpper());
            model.WgtIncreasedToList = AppUtil.getSelectListItemsWithOutCode(WgtIncreasedToList, true).ToSelectListItems();
        }

        /// <summary>
        /// The method fetches all permit types to be displayed in the Permit Type drop down
        /// </summary>
        /// <returns>array of Cd Permit Type Dto's</returns>
        private CdPmtTypeDto[] GetPermitTypes(bool VendorF = false, bool isInquiry = false)
        {
            // Builds a SQL condition fragment on permit type codes for getPermitTypes, using only
            // fixed literals. An inquiry, or a header matching none of the three cases, leaves the
            // filter empty. Headers are compared case-insensitively. Example: header Hazardous
            // Waste Permit with VendorF true gives " IN('HSP')"; with VendorF false it gives "
            // IN('HSP','HAP')".
            string filter = String.Empty;
            //For normal permit i.e. other than Temporary Breakdown / Hazardous Waste / Hazardous Materials Endorsement
            //don't consider the below permit types as its normal permit
            string whichPermitProcess = isInquiry == true ? string.Empty : webContext.SupplementDescHeader;
            // Trip permits exclude the three hazardous types HMP, HSP and HAP.
            if (StringUtil.equalsIgnoreCase(whichPermitProcess, "TRIP PERMIT"))
                filter = string.Format(" NOT IN('{0}','{1}','{2}')",
                                                            "HMP", "HSP", "HAP");
            //For HWT Supplement only consider HWT permit types
            if (StringUtil.equalsIgnoreCase(whichPermitProcess, "HAZARDOUS WASTE PERMIT"))
            {
                if (VendorF)
                    filter = string.Format(" IN('{0}')", "HSP");
                else
                    filter = string.Format(" IN('{0}','{1}')", "HSP", "HAP");
            }
            //HMP - Hazardous Materials
            if (StringUtil.equalsIgnoreCase(whichPermitProcess, "HAZARDOUS MATERIALS ENDORSEMENT"))
                filter = string.Format(" IN('{0}')", "HMP");
            // The filter condition is passed unchanged to the permit query service.
            return _PermitQueryService.getPermitTypes(filter).ToArray();
        }
        /// <summary>
        /// Copies a vehicle returned by the connector into the model. loadMakeDdl runs after VIN,
        /// year and body type are set and before Make and the make code are assigned.
        /// lcsVehicleDto.RegInfo must not be null, since the owner name and address parts are read
        /// from it.
        /// </summary>
        private void AssignValuesFromLCS(LcsVehicleDto lcsVehicleDto, PermitDetailsVM permitDetailsVM, int regID)
        {
            permitDetailsVM.VIN = lcsVehicleDto.Vin;
            permitDetailsVM.modelYear = lcsVehicleDto.Year;
            permitDetailsVM.BodyType = lcsVehicleDto.BodtType;
            loadMakeDdl(permitDetailsVM);
            permitDetailsVM.modelYear = lcsVehicleDto.Year;
            permitDetailsVM.Make = lcsVehicleDto.Make;
            permitDetailsVM.PermitDtlMakeCd = lcsVehicleDto.Model;
            permitDetailsVM.Owner = lcsVehicleDto.RegInfo.Name;

            // The stored registrant addresses for regID serve only as presence checks; the address
            // text comes from RegInfo. regID is 0 when findVehicle found no registration row.
            McsIrRegOwnerAddrDto mcsIrregAddress = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", regID);
            McsIrRegOwnerAddrDto mcsIrregAddressMail = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", regID);
            if (mcsIrregAddress != null)
            {
                // Parts are joined with ", " and blank parts are skipped. Example: line L1, empty
                // city, postal P1, jurisdiction J1 gives "L1, P1, J1"; an empty first line makes
                // the result start with ", ".
                permitDetailsVM.OwnerPhyAddr = string.Empty;
                if (!StringUtil.isEmpty(lcsVehicleDto.RegInfo.AddrLine1))
                {
                    permitDetailsVM.OwnerPhyAddr = permitDetailsVM.OwnerPhyAddr + lcsVehicleDto.RegInfo.AddrLine1;
                }
                if (!StringUtil.isEmpty(lcsVehicleDto.RegInfo.City))
                {
                    permitDetailsVM.OwnerPhyAddr = permitDetailsVM.OwnerPhyAddr + ", " + lcsVehicleDto.RegInfo.City;
                }
                if (!StringUtil.isEmpty(lcsVehicleDto.RegInfo.PostalCode))
                {
                    permitDetailsVM.OwnerPhyAddr = permitDetailsVM.OwnerPhyAddr + ", " + lcsVehicleDto.RegInfo.PostalCode;
                }
                if (!StringUtil.isEmpty(lcsVehicleDto.RegInfo.Jur))
                {
                    permitDetailsVM.OwnerPhyAddr = permitDetailsVM.OwnerPhyAddr + ", " + lcsVehicleDto.RegInfo.Jur;
                }
            }
            if (mcsIrregAddressMail != null)
            {
                permitDetailsVM.OwnerMailAddr = string.Empty;
                // The mailing parts use isEmptyTrim, so parts holding only whitespace are skipped
                // as well as empty ones.
                if (!StringUtil.isEmptyTrim(lcsVehicleDto.RegInfo.MailAddrLine1))
                {
                    permitDetailsVM.OwnerMailAddr = permitDetailsVM.OwnerMailAddr + lcsVehicleDto.RegInfo.MailAddrLine1;
                }
                if (!StringUtil.isEmptyTrim(lcsVehicleDto.RegInfo.MailCity))
                {
                    permitDetailsVM.OwnerMailAddr = permitDetailsVM.OwnerMailAddr + ", " + lcsVehicleDto.RegInfo.MailCity;
                }
                if (!StringUtil.isEmptyTrim(lcsVehicleDto.RegInfo.MailPostalCode))
                {
                    permitDetailsVM.OwnerMailAddr = permitDetailsVM.OwnerMailAddr + ", " + lcsVehicleDto.RegInfo.MailPostalCode;
                }
                if (!StringUtil.isEmptyTrim(lcsVehicleDto.RegInfo.MailJur))
                {
                    permitDetailsVM.OwnerMailAddr = permitDetailsVM.OwnerMailAddr + ", " + lcsVehicleDto.RegInfo.MailJur;
                }
            }
        }

        /// <summary>
        /// Starts by clearing hfVINValidated. It looks up registration rows to get a registration
        /// id, then asks the UIC connector for the vehicle by system VIN or VIN, and copies the
        /// result through AssignValuesFromLCS. Errors are reported through appErrors rather than
        /// thrown.
        /// </summary>
        private void findVehicle(string vinNo, string systemVin, string unitNo, PermitDetailsVM model, AppErrors appErrors)
        {
            model.hfVINValidated = string.Empty;
            //Vehicle Search
            int AccNbr = Convert.ToInt32(webContext.AccountNumber);
            // A blank SystemVin becomes -1, which also routes the connector lookup below to the
            // VIN branch.
            int systemVinNumber = StringUtil.isNotBlank(model.SystemVin) ? StringUtil.ConvertToInt(model.SystemVin) : -1;
            int blkSize = Int32.Parse(UtilSettings.BLOCK_SIZE);
            DataSet regDs = null;
            int vinCount = -1;
            short RegClassCD = -1;
            short GVW = -1;
            short SVW = -1;
            int RegID = -1;
            string RegType = "";
            string PartnerIDType = "";
            string PlateCountry = "";
            string PlateState = "";

            string vehicleScenario = string.Empty;
            // The registration search runs only for the listed supplement descriptions, and only
            // when copyVIN or SystemVin is present. Results are sorted by expiry year descending,
            // then by expiry month, in pages of BLOCK_SIZE.
            if (StringUtil.equalsIgnoreCaseOr(webContext.SupplementDesc, new string[] {PermitProcess.UNLADEN_WEIGHT_TEXT,PermitProcess.VALHaz_TEXT,PermitProcess.HTWMV_TEXT,
                PermitProcess.NEW_TEXT,PermitProcess.RENEW_TEXT}))
            {
                if (StringUtil.isNotBlank(model.copyVIN))
                {
                    regDs = _searchVehForPermitQuery.commonSearchVehicleforPermit(-1, RegID, RegClassCD, SVW, GVW, model.copyVIN, PlateState, PlateCountry, RegType, PartnerIDType, 1, $"{AppDbConst.REG_VEH.FL_EXP_CCYY} DESC , {AppDbConst.REG_VEH.FL_EXP_MM}", SortDirection.DESC, blkSize, ref vinCount, systemVinNumber);
                }
                else if (StringUtil.isNotBlank(model.SystemVin))
                {
                    regDs = _searchVehForPermitQuery.commonSearchVehicleforPermit(-1, RegID, RegClassCD, SVW, GVW, model.copyVIN, PlateState, PlateCountry, RegType, PartnerIDType, 1, $"{AppDbConst.REG_VEH.FL_EXP_CCYY} DESC , {AppDbConst.REG_VEH.FL_EXP_MM}", SortDirection.DESC, blkSize, ref vinCount, systemVinNumber);
                }
            }
            short exmp_Month = 0;
            short exmp_Year = 0;
            short plateId = 0;
            int regIdfromDs = 0;
            string lastTransCode = "";
            var vehicleScenarioBasedOnQuery = string.Empty;
            RegistrantDto? registrantDto = new RegistrantDto();

            if (regDs != null)
            {
                // Rows are re-sorted by expiry year descending through DefaultView.ToTable and
                // copied back, so row 0 has the latest expiry year. Its expiry, plate number,
                // status and registration id are then read. Without rows, regIdfromDs stays 0.
                if (regDs.Tables[0].Rows.Count > 0)
                {
                    regDs.Tables[0].DefaultView.Sort = AppDbConst.REG_VEH.FL_EXP_CCYY + " DESC";
                    DataTable newTable = regDs.Tables[0].DefaultView.ToTable();
                    regDs.Tables[0].Rows.Clear();
                    foreach (DataRow row in newTable.Rows)
                        regDs.Tables[0].Rows.Add(row.ItemArray);
                    DataRow dr = regDs.Tables[0].Rows[0];
                    exmp_Month = Convert.ToInt16(dr[AppDbConst.REG_VEH.FL_EXP_MM]);
                    exmp_Year = Convert.ToInt16(dr[AppDbConst.REG_VEH.FL_EXP_CCYY]);
                    plateId = Convert.ToInt16(dr[AppDbConst.REG_VEH.FL_NBR]);
                    lastTransCode = dr[AppDbConst.REG_VEH.VEH_STATUS_IND].ToString();
                    regIdfromDs = Convert.ToInt32(dr[AppDbConst.REG_VEH.REG_ID]);
                }
            }
            if (StringUtil.isNotBlank(model.copyVIN))
            {
                vehicleScenario = PermitScenario.VIN;
            }
            // Checked after copyVIN, so SystemVin decides the scenario when both are present.
            if (StringUtil.isNotBlank(model.SystemVin))
            {
                vehicleScenario = PermitScenario.SYSTEMVIN;
            }

            logger.info("+++ Before lcs getvehicleinfo call");
            LcsVehicleDto lcsVehicleDtoModel = null;
            // A positive system VIN is searched by system VIN alone. Otherwise a non-blank vinNo
            // triggers a VIN search, which sends copyVIN and CopyPlateNo rather than vinNo; vinNo
            // must not be null because Trim is called on it.
            if (systemVinNumber > 0)
            {
                LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest { plate = string.Empty, vin = string.Empty, systemVin = Convert.ToInt32(model.SystemVin), searchCriteria = SearchCriteria.SYSTEM_VIN };
                UICInput uicInput = new UICInput { ParameterDto = lcsGetVehicleRegInfoRequest, InterfaceName = Interface.NAME, UNAME = webContext.UserId, OperationName = Interface.GET_VEHICLE_REG_INFO };
                var uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                if (uicOutput != null)
                {
                    // Connector errors or messages are merged into appErrors along with IRPVEH226.
                    // Any response is still used afterwards.
                    if (uicOutput.AppErrors.extractMessages() != null || uicOutput.AppErrors.extractErrors() != null)
                    {
                        appErrors.addAppErrors(uicOutput.AppErrors);
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH226));
                    }
                    if (uicOutput.ResponseDto != null)
                    {
                        lcsVehicleDtoModel = (LcsVehicleDto)uicOutput.ResponseDto;
                    }
                }
            }
            else if ((vinNo.Trim() != ""))
            {
                LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest { plate = model.CopyPlateNo, vin = model.copyVIN, systemVin = 0, searchCriteria = SearchCriteria.VIN };
                UICInput uicInput = new UICInput { ParameterDto = lcsGetVehicleRegInfoRequest, InterfaceName = Interface.NAME, UNAME = webContext.UserId, OperationName = Interface.GET_VEHICLE_REG_INFO };
                var uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                if (uicOutput != null)
                {
                    if (uicOutput.AppErrors.extractMessages() != null || uicOutput.AppErrors.extractErrors() != null)
                    {
                        appErrors.addAppErrors(uicOutput.AppErrors);
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH226));
                    }
                    if (uicOutput.ResponseDto != null)
                    {
                        lcsVehicleDtoModel = (LcsVehicleDto)uicOutput.ResponseDto;
                    }
                }

            }
            // A returned vehicle whose VIN equals the model's VIN, trimmed and compared
            // case-insensitively, adds ENTPERMIT28 and returns before hdnVIN is set. Any other
            // returned vehicle is copied into the model.
            if (lcsVehicleDtoModel != null && lcsVehicleDtoModel.SystemVin.ToString() != "")
            {
                if (StringUtil.equalsIgnoreCase(lcsVehicleDtoModel.Vin.ToString(), model.VIN?.Trim()))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPERMIT28));
                    return;
                }
                else
                {
                    AssignValuesFromLCS(lcsVehicleDtoModel, model, regIdfromDs);
                }
            }
            // Reached on every path except the ENTPERMIT28 return, including when no vehicle was
            // found.
            model.hdnVIN = model.VIN;
        }
        /// <summary>
        /// vehicleDto is dereferenced directly, so it must not be null. A null registrantDto leaves
        /// the unit number and plate empty. Year and modelYear both take ModelCCYY, and Make and
        /// PermitDtlMakeCd both take ModelMakeInd. loadMakeDdl is called after VIN, year, body
        /// type, unit number and plate are set, and before the make fields.
        /// </summary>
        private void fillFieldsFromDataBase(VehicleDto? vehicleDto, RegistrantDto? registrantDto, bool found, PermitDetailsVM permitDetailsVM)
        {
            permitDetailsVM.VIN = vehicleDto.VIN;

            permitDetailsVM.Year = vehicleDto.ModelCCYY;
            permitDetailsVM.BodyType = vehicleDto.BodyStyleInd;

            permitDetailsVM.UnitNbr = (registrantDto != null ? registrantDto.UnitNo : string.Empty);
            permitDetailsVM.Plate = (registrantDto != null ? registrantDto.PlateNbr : string.Empty);

            loadMakeDdl(permitDetailsVM);

            permitDetailsVM.modelYear = vehicleDto.ModelCCYY;
            permitDetailsVM.Make = vehicleDto.ModelMakeInd;
            permitDetailsVM.PermitDtlMakeCd = vehicleDto.ModelMakeInd;
        }
    }
}
