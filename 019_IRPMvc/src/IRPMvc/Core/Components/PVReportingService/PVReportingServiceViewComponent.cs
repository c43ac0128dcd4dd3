/*
 * Renders the reporting-service (service provider) partial view and fills its model. Invoke
 * handles only the PVReportingService page and passes the posted model to HandleReportingService.
 * That method copies the visible power-of-attorney dates into the hidden fields, and when a
 * provider is chosen but no dates exist, it works out default effective and expiry dates from the
 * current date or, for the "RWC" function, from the old fleet expiry. fillDdls then builds the
 * provider dropdown and copies the chosen active provider's business and address details into the
 * model. fillReportaddressFromDto builds a new model from a client DTO, using the same lookups.
 */
using IRPMvc.Core.Controllers;

using System;
using System.Collections.Generic;
using System.Linq;

using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.ReportingService;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Components.PVReportingService
{
    //Supplying data to ReportingServicePV.cshtml
    public class PVReportingServiceViewComponent : ViewComponent
    {
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly ICoreUtil _CoreUtil;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        private readonly WebSessionContext webContext;
        /// <summary>
        /// Matches the framework's view component name, which is the class name without the
        /// "ViewComponent" suffix.
        /// </summary>
        public static string ComponentName { get { return "PVReportingService"; } }
        public PVReportingServiceViewComponent(IFleetQueryService iFleetQueryService, ICustomerQueryService iCustomerQueryService, ServiceUtil serviceUtil, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ICodeTableQueryService iCodeTableQueryService, IFleetSupplementQueryService iFleetSupplementQueryService, ICoreUtil coreUtil, IHttpContextAccessor httpContextAccessor)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _CoreUtil = coreUtil;
            _HttpContextAccessor = httpContextAccessor;
            // The session context is captured once here; it supplies IrpFunction and the fleet
            // keys that the date defaults use.
            webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
        }
        public IViewComponentResult Invoke(ControllerConstants.DisplayPage displayPage, string name, bool isView, ReportingServiceVM reportingService)
        {
            IViewComponentResult result = null;
            // Any other display page returns null.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.PVReportingService:
                    result = HandleReportingService(displayPage, name, isView, reportingService);
                    break;
            }
            return result;
        }

        [NonAction]
        public IViewComponentResult HandleReportingService(ControllerConstants.DisplayPage displayPage, string name, bool isView, ReportingServiceVM reportingService)
        {
            ReportingServiceVM rsVm = new ReportingServiceVM();
            if (reportingService != null)
            {
                rsVm = reportingService;

                // Copying the visible dates into the hidden fields means the default-date block
                // below runs only when neither date was supplied.
                if (StringUtil.isNotBlank(rsVm.PowerOfAttEffDate))
                {
                    rsVm.hfPowerOfAttEffDate = rsVm.PowerOfAttEffDate;
                }
                if (StringUtil.isNotBlank(rsVm.PowerOfAttExpDate))
                {
                    rsVm.hfPowerOfAttExpDate = rsVm.PowerOfAttExpDate;
                }
                // A "Back" submission keeps the current dates and skips the defaults;
                // form_button_Name must be non-null for this call.
                if (rsVm.form_button_Name.ToString() != "Back")
                {
                    if (StringUtil.isNotBlank(rsVm.ServiceProviderID) && StringUtil.isBlank(rsVm.hfPowerOfAttEffDate) && StringUtil.isBlank(rsVm.hfPowerOfAttExpDate))
                    {
                        // A non-numeric ServiceProviderID makes Convert.ToInt32 throw. Defaults
                        // are set only for clients whose status equals ACTIVE_CD.
                        EntClientDto custDto = _iCustomerQueryService.getEntClientDtoByCan(Convert.ToInt32(rsVm.ServiceProviderID));
                        if(custDto != null && custDto.clientStatus.Equals(Constants.ACTIVE_CD))
                        {
                            if (!(StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC")))
                            {
                                // Outside "RWC" (case-insensitive), the effective date is now and
                                // the expiry date comes from the fleet expiry rule applied to now.
                                rsVm.hfPowerOfAttEffDate = StringUtil.DateToString(DateTime.Now);
                                rsVm.hfPowerOfAttExpDate = StringUtil.DateToString(_iFleetSupplementQueryService.getFleetExpiryDate((DateTime.Now), webContext.ToSessionContext(), string.Empty));
                            }
                            else {
                                var fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                                if (fleetDto != null)
                                {
                                    // The day after the old fleet expiry: an expiry on the last
                                    // day of a month gives the first day of the next month. The
                                    // effective date is the later of now and that day, while the
                                    // expiry date is always derived from that day, not from now.
                                    var fleetOldExpiryDate = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay).AddDays(1);
                                    var DefaultEffectiveDate = (DateTime.Now) > fleetOldExpiryDate ? (DateTime.Now) : fleetOldExpiryDate;
                                    rsVm.hfPowerOfAttEffDate = StringUtil.DateToString(DefaultEffectiveDate);
                                    rsVm.hfPowerOfAttExpDate = StringUtil.DateToString(_iFleetSupplementQueryService.getFleetExpiryDate(fleetOldExpiryDate, webContext.ToSessionContext(), string.Empty));

                                }
                                else
                                {
                                    // No fleet found for the session keys, so this falls back to
                                    // the same now-based dates as the non-"RWC" path.
                                    rsVm.hfPowerOfAttEffDate = StringUtil.DateToString(DateTime.Now);
                                    rsVm.hfPowerOfAttExpDate = StringUtil.DateToString(_iFleetSupplementQueryService.getFleetExpiryDate((DateTime.Now), webContext.ToSessionContext(), string.Empty));

                                }
                            }

                        }

                    }
                }
            }

            rsVm.IsViewMode = isView;
            if (name != null)
            {
                rsVm.ParentPropName = name;
            }
            // A provider of "0" (set by fillReportaddressFromDto for inactive clients) or a blank
            // provider clears the ID and the visible dates; the hidden date fields are left as
            // they are.
            if (rsVm.ServiceProviderID == "0" || StringUtil.isBlank(rsVm.ServiceProviderID))
            {
                rsVm.ServiceProviderID = "";
                rsVm.PowerOfAttEffDate = null;
                rsVm.PowerOfAttExpDate = null;
            }
            // Besides returning the dropdown items, fillDdls writes provider details into rsVm, so
            // it must run after ServiceProviderID has been normalised above.
            rsVm.ServiceProviderList = fillDdls(rsVm);
            IViewComponentResult result = null;
            result = View("~/Views/Shared/PartialView/_ReportingServicePV.cshtml", rsVm);
            return result;
        }

        /// <summary>
        /// Returns a blank first item followed by one item per entry from
        /// getCanAndNamesByClientType("S"). Each item's text is trimmed key + "-" + trimmed value,
        /// and its value is the untrimmed key, so key "123" with value " NAME " gives "123-NAME".
        /// When the model has a provider ID whose client is active, the model's name, contact and
        /// address fields are filled as a side effect.
        /// </summary>
        private List<SelectListItem> fillDdls(ReportingServiceVM model)
        {
            ReportingServiceVM rtn_model = new ReportingServiceVM();
            EntClientDto custDto = null;
            Dictionary<string, string> _map = new Dictionary<string, string>();

            List<SelectListItem> ServiceProviderList = new List<SelectListItem>();


            // Service Provide
            _map = _iCustomerQueryService.getCanAndNamesByClientType("S");
            ServiceProviderList.Clear();
            ServiceProviderList.Add(new SelectListItem { Text = "", Value = "" });
            ServiceProviderList.AddRange(_map.AsEnumerable()
                         .Select(t => new SelectListItem { Text = t.Key.Trim() + "-" +
                             t.Value.Trim(), Value = t.Key}).ToList());

            if (StringUtil.isNotBlank(model.ServiceProviderID))
            {
                custDto = _iCustomerQueryService.getEntClientDtoByCan(Convert.ToInt32(model.ServiceProviderID));
                if(custDto != null && custDto.clientStatus.Equals(Constants.ACTIVE_CD))
                {
                    model.LegalName = custDto.bussClient.BussName;
                    model.DBAName = custDto.bussClient.dbaName;
                    model.EmailID = custDto.bussClient.emailId;
                    // A client number of 0 leaves the model's ServiceProviderID as it was.
                    if (custDto.can != 0)
                    {
                        model.ServiceProviderID = custDto.can.ToString();
                    }
                   
                    // The phone is formatted only when its trimmed length equals NUM_10; the
                    // extension is copied untrimmed, and only when it is non-blank.
                    if (custDto.bussClient.busPhone.Trim().Length.Equals(Constants.CONSTNUM.NUM_10))
                    {
                        model.PhoneNo = Constants.AppUtil.convertPhoneNo(custDto.bussClient.busPhone.Trim());
                        if (!custDto.bussClient.busPhoneExt.Trim().Equals(string.Empty))
                        {
                            model.PhoneExt = custDto.bussClient.busPhoneExt;
                        }
                    }
                    if (custDto.bussClient.busFax.Trim().Length.Equals(Constants.CONSTNUM.NUM_10))
                    {
                        model.Fax = Constants.AppUtil.convertPhoneNo(custDto.bussClient.busFax.Trim());
                    }
                    List<Utility.Standard.Dto.Enterprise.EntClientAddressDto> clientAddress = custDto.address;
                
                    // The first address whose trimmed type is "P" or "M" (case-insensitive) wins,
                    // and the break stops the search. In view mode the zip is passed through
                    // convertZipCode for the address jurisdiction; otherwise it is copied raw.
                    if (clientAddress.Count > 0)
                    {
                        for (int t = 0; t < clientAddress.Count; t++)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(clientAddress[t].addrType.Trim(), new string[] { "P", "M" }))
                            {

                                model.Street1 = clientAddress[t].addrlineOne;
                                model.ZipCode = model.IsViewMode ? Constants.AppUtil.convertZipCode(clientAddress[t].zip, clientAddress[t].juris) : clientAddress[t].zip;
                                model.City = clientAddress[t].city;
                                model.Jur = _iCodeTableQueryService.getJurisDescription(clientAddress[t].juris);
                                model.Country = Constants.AppUtil.getCountryCode(clientAddress[t].juris);
                                break;
                            }
                        }

                    }
                }
            }

            return ServiceProviderList;
        }

        #region AutoPopulate
        /// <summary>
        /// Builds a new model from a client DTO. fillDdls runs on the empty model, so only the
        /// dropdown is loaded there. An active client fills the name, contact and first "P"/"M"
        /// address, with the zip copied raw. A non-zero client number also sets the ID, checks the
        /// power-of-attorney box and sets an effective date only, never an expiry date. An inactive
        /// client gets ID "0", and a null DTO yields just the dropdown.
        /// </summary>
        public ReportingServiceVM fillReportaddressFromDto(EntClientDto mvCustomerDto)
        {
            ReportingServiceVM reportingModel = new ReportingServiceVM();
            
            reportingModel.ServiceProviderList = fillDdls(reportingModel);

            if (mvCustomerDto != null && mvCustomerDto.clientStatus.Equals(Constants.ACTIVE_CD))
            {
                //fill envirement info
                reportingModel.LegalName = mvCustomerDto.bussClient.BussName;
                reportingModel.DBAName = mvCustomerDto.bussClient.dbaName;
                reportingModel.EmailID = mvCustomerDto.bussClient.emailId;

                if (mvCustomerDto.can != 0)
                {
                    reportingModel.ServiceProviderID = mvCustomerDto.can.ToString();
                    reportingModel.checkedPwrattoony = true;
                    if (!(StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC")))
                    {
                        reportingModel.hfPowerOfAttEffDate = StringUtil.DateToString(DateTime.Now);
                    }
                    else {
                        var fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                        if (fleetDto != null)
                        {
                            // The same rule as in HandleReportingService: the later of now and the
                            // day after the old fleet expiry.
                            var fleetOldExpiryDate = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay).AddDays(1);
                            var DefaultEffectiveDate = (DateTime.Now) > fleetOldExpiryDate ? (DateTime.Now) : fleetOldExpiryDate;
                            reportingModel.hfPowerOfAttEffDate = StringUtil.DateToString(DefaultEffectiveDate);
                        }
                        else
                        {
                            reportingModel.hfPowerOfAttEffDate = StringUtil.DateToString(DateTime.Now);
                        }
                    }
                }
                if (mvCustomerDto.bussClient.busPhone.Trim().Length.Equals(Constants.CONSTNUM.NUM_10))
                {
                    reportingModel.PhoneNo = Constants.AppUtil.convertPhoneNo(mvCustomerDto.bussClient.busPhone.Trim());
                    if (!mvCustomerDto.bussClient.busPhoneExt.Trim().Equals(string.Empty))
                    {
                        reportingModel.PhoneExt = mvCustomerDto.bussClient.busPhoneExt;
                    }
                }
                if (mvCustomerDto.bussClient.busFax.Trim().Length.Equals(Constants.CONSTNUM.NUM_10))
                {
                    reportingModel.Fax = Constants.AppUtil.convertPhoneNo(mvCustomerDto.bussClient.busFax.Trim());
                }
                List<Utility.Standard.Dto.Enterprise.EntClientAddressDto> clientAddress = mvCustomerDto.address;
                if (clientAddress.Count > 0)
                {
                    for (int t = 0; t < clientAddress.Count; t++)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(clientAddress[t].addrType.Trim(), new string[] { "P", "M" }))
                        {

                            reportingModel.Street1 = clientAddress[t].addrlineOne;
                            reportingModel.ZipCode = clientAddress[t].zip;
                            reportingModel.City = clientAddress[t].city;
                            reportingModel.Jur = _iCodeTableQueryService.getJurisDescription(clientAddress[t].juris);
                            reportingModel.Country = Constants.AppUtil.getCountryCode(clientAddress[t].juris);
                            break;
                        }
                    }

                }
            }
            else if(mvCustomerDto != null && mvCustomerDto.clientStatus.Equals(Constants.INACTIVE_CD))
            {
                // "0" marks an inactive provider; HandleReportingService later turns it into a
                // blank ID and clears the dates.
                reportingModel.ServiceProviderID = "0";
            }
            return reportingModel;
        }
        #endregion
    }
}
