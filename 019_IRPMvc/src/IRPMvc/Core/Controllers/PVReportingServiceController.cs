/*
 * Serves the reporting service provider section of a form, both as a partial view and as JSON.
 * ProcessRequest sends the PVReportingService display page to HandleReportingService. That method
 * takes a ReportingServiceVM from route data and fills its power of attorney hidden date fields,
 * view-mode flag and parent name. It then calls fillDdls, which builds the provider dropdown and
 * copies the selected active provider's contact and address onto the model. fillPanelWithDetails
 * is the JSON path: for an active client of type "S" it builds a fresh model through
 * fillReportaddressFromDto. Both paths pick the effective date the same way: today unless the IRP
 * function is "RWC", otherwise the later of now and the day after the current fleet's expiry.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Interface;
using Utility.Core.Models.ReportingService;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public class PVReportingServiceController : BaseController
    {
        /// <summary>
        /// Query services injected through the constructor; _CoreUtil is used only to copy
        /// application errors into ModelState in fillPanelWithDetails.
        /// </summary>
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly ICoreUtil _CoreUtil;

        /// <summary>
        /// Keeps the five services this controller queries and passes every other dependency
        /// straight to BaseController.
        /// </summary>
        public PVReportingServiceController(IFleetQueryService iFleetQueryService, ICustomerQueryService iCustomerQueryService, ServiceUtil serviceUtil, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ICodeTableQueryService iCodeTableQueryService, IFleetSupplementQueryService iFleetSupplementQueryService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment) : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _CoreUtil = coreUtil;
        }

        /// <summary>
        /// Declared with new, so it hides the base member rather than overriding it; callers see
        /// this value only through the derived type.
        /// </summary>
        public new static string ControllerName
        {
            get { return "PVReportingService"; }
        }

        /// <summary>
        /// Any displayPage other than PVReportingService falls through the switch and returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult processRequest = null;
            switch (displayPage)
            {
                case DisplayPage.PVReportingService:
                    processRequest = HandleReportingService();
                    break;
            }
            return processRequest;
        }

        /// <summary>
        /// Gets the Reporting Service Provider Details in a partial view 
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleReportingService()
        {
            // With no "ReportingService" route value, the empty model skips all date logic, so
            // only the IsView and Name values and the blank-ID reset below apply.
            ReportingServiceVM model = new ReportingServiceVM();
            if (RouteData.Values["ReportingService"] != null)
            {
                model = (ReportingServiceVM)RouteData.Values["ReportingService"];
                // Copying the visible dates into the hidden fields lets posted dates win; the
                // defaults further down are computed only when both hidden fields are still blank.
                if (StringUtil.isNotBlank(model.PowerOfAttEffDate))
                {
                    model.hfPowerOfAttEffDate = model.PowerOfAttEffDate;
                }
                if (StringUtil.isNotBlank(model.PowerOfAttExpDate))
                {
                    model.hfPowerOfAttExpDate = model.PowerOfAttExpDate;
                }
                // A post from the Back button keeps whatever dates it carried and never computes
                // defaults.
                if (model.form_button_Name.ToString() != "Back")
                {
                    if (StringUtil.isBlank(model.hfPowerOfAttEffDate) && StringUtil.isBlank(model.hfPowerOfAttExpDate))
                    {
                        // The provider is looked up by CAN, and defaults are computed only for a
                        // client whose status equals the active code.
                        EntClientDto dto = _iCustomerQueryService.getEntClientDtoByCan(Convert.ToInt32(model.ServiceProviderID));
                        if (dto != null && dto.clientStatus.Equals(Constants.ACTIVE_CD))
                        {
                            // Outside RWC the effective date is today, and the expiry is whatever
                            // the fleet supplement service returns for today.
                            if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                            {
                                model.hfPowerOfAttEffDate = StringUtil.DateToString(DateTime.Now);
                                model.hfPowerOfAttExpDate = StringUtil.DateToString(_iFleetSupplementQueryService.getFleetExpiryDate(System.DateTime.Now, webContext.ToSessionContext(), ""));
                            }
                            else
                            {
                                FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                                if (fleetDto != null)
                                {
                                    // The renewal starts the day after the fleet's stored expiry.
                                    // For example, a fleet expiring on the last day of June gives
                                    // a newExpDate of July 1. Run in May, the effective date is
                                    // July 1; run in August, the effective date is now.
                                    DateTime newExpDate = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay).AddDays(1);
                                    DateTime POANewEffDate = System.DateTime.Now > newExpDate ? System.DateTime.Now : newExpDate;
                                    model.hfPowerOfAttEffDate = StringUtil.DateToString(POANewEffDate);   //To avoid  creating a new date field for Power of Attorney Eff date
                                    // The expiry is derived from newExpDate, not from the chosen
                                    // effective date, so it follows the next fleet period even
                                    // when now is later.
                                    model.hfPowerOfAttExpDate = StringUtil.DateToString(_iFleetSupplementQueryService.getFleetExpiryDate(newExpDate, webContext.ToSessionContext(), ""));
                                }
                                else
                                {
                                    // If the fleet is not found, RWC falls back to the same
                                    // today-based dates as the other functions.
                                    model.hfPowerOfAttEffDate = StringUtil.DateToString(DateTime.Now);
                                    model.hfPowerOfAttExpDate = StringUtil.DateToString(_iFleetSupplementQueryService.getFleetExpiryDate(System.DateTime.Now, webContext.ToSessionContext(), ""));
                                }
                            }
                        }
                    }
                }

            }
            // IsView and Name are applied whether or not a model came through route data; the
            // IsView value must be a boxed bool for the cast to succeed.
            if (RouteData.Values["IsView"] != null)
            {
                model.IsViewMode = (bool)RouteData.Values["IsView"];
            }
            if (RouteData.Values["Name"] != null)
            {
                model.ParentPropName = RouteData.Values["Name"].ToString();
            }

            // "0" is the marker fillReportaddressFromDto sets for an inactive client, so it is
            // treated like a blank ID. The ID and the visible dates are cleared, while the hidden
            // date fields keep their values.
            if (model.ServiceProviderID == "0" || StringUtil.isBlank(model.ServiceProviderID))
            {
                model.ServiceProviderID = "";
                model.PowerOfAttEffDate = null;
                model.PowerOfAttExpDate = null;
            }
            // fillDdls also writes the provider's contact and address fields onto the model, so it
            // has to run after the ID reset above; a blank ID skips the lookup and only builds the
            // list.
            model.ServiceProviderList = fillDdls(model);
            return PartialView("~/Views/Shared/PartialView/_ReportingServicePV.cshtml", model);
        }


        /// <summary>
        /// Filling the Reporting service provider Details
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private List<SelectListItem> fillDdls(ReportingServiceVM model)
        {
            ReportingServiceVM mvCustomer = new ReportingServiceVM();
            EntClientDto client = null;
            Dictionary<string, string> cans = new Dictionary<string, string>();
            List<SelectListItem> serviceProviderList = new List<SelectListItem>();
            // "S" is the same client type that fillPanelWithDetails requires before it fills the
            // panel.
            cans = _iCustomerQueryService.getCanAndNamesByClientType("S");
            serviceProviderList.Clear();
            // The leading empty item is what the dropdown shows when ServiceProviderID is blank.
            serviceProviderList.Add(new SelectListItem
            {
                Text = "",
                Value = ""
            });
            // The text joins the trimmed key and name, so key "123 " with name " ABC" shows as
            // "123-ABC". The value stays the untrimmed key.
            serviceProviderList.AddRange(cans.AsEnumerable().Select(t => new SelectListItem
            {
                Text = t.Key.Trim() + "-" + t.Value.Trim(),
                Value = t.Key
            }).ToList());

            if (StringUtil.isNotBlank(model.ServiceProviderID))
            {
                client = _iCustomerQueryService.getEntClientDtoByCan(Convert.ToInt32(model.ServiceProviderID));
                if (client != null && client.clientStatus.Equals(Constants.ACTIVE_CD))
                {
                    model.LegalName = client.bussClient.BussName;
                    model.DBAName = client.bussClient.dbaName;
                    model.EmailID = client.bussClient.emailId;

                    // Rewrites the ID from the numeric CAN, so a posted "00123" becomes "123".
                    if (client.can != 0)
                    {
                        model.ServiceProviderID = client.can.ToString();  //CAN number
                    }

                    // Only a phone of exactly ten characters after trimming is formatted; any
                    // other length leaves PhoneNo as it was. The extension is checked only when
                    // the phone itself qualifies.
                    if (client.bussClient.busPhone.Trim().Length.Equals(10))
                    {
                        model.PhoneNo = Constants.AppUtil.convertPhoneNo(client.bussClient.busPhone.Trim());
                        if (!client.bussClient.busPhoneExt.Trim().Equals(string.Empty))
                        {
                            model.PhoneExt = client.bussClient.busPhoneExt;
                        }
                    }

                    // Fax follows the same ten-character rule as the phone.
                    if (client.bussClient.busFax.Trim().Length.Equals(10))
                    {
                        model.Fax = Constants.AppUtil.convertPhoneNo(client.bussClient.busFax.Trim());
                    }

                    List<EntClientAddressDto> entityAddress = client.address;

                    // Takes the first address, in list order, whose trimmed type is "P" or "M";
                    // the later entries are not read once one matches.
                    if (entityAddress.Count > 0)
                    {
                        for (int i = 0; i < entityAddress.Count; i++)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(entityAddress[i].addrType.Trim(), "P", "M"))
                            {
                                model.Street1 = entityAddress[i].addrlineOne;
                                // In view mode the zip is formatted according to the address's
                                // jurisdiction; in edit mode it is left raw.
                                model.ZipCode = model.IsViewMode ? Constants.AppUtil.convertZipCode(entityAddress[i].zip, entityAddress[i].juris) : entityAddress[i].zip;
                                model.City = entityAddress[i].city;
                                model.Jur = (_iCodeTableQueryService.getJurisDescription(entityAddress[i].juris));
                                model.Country = Constants.AppUtil.getCountryCode(entityAddress[i].juris);
                                break;
                            }
                        }
                    }
                }

            }

            return serviceProviderList;
        }


        /// <summary>
        /// This method is used to fill the panel with text box values
        /// </summary>
        /// <param name="customerId">CustomerId:CAN value</param>
        /// <returns></returns>
        public ActionResult fillPanelWithDetails(int customerId)
        {
            // A customerId of 0 returns null JSON without any lookup.
            ReportingServiceVM mvCustomer = null;
            if (customerId != 0)
            {
                EntClientDto customerDto = _iCustomerQueryService.getEntClientDtoByCan(customerId);
                // A client that is missing or not active adds the GEN1330 message to ModelState
                // and still returns null JSON.
                if (customerDto != null && customerDto.clientStatus.Equals(Constants.ACTIVE_CD))
                {
                    // An active client whose type is not "S" also yields null, and no error is
                    // recorded.
                    if (customerDto.clientType == "S")
                    {
                        mvCustomer = fillReportaddressFromDto(customerDto);
                    }
                }
                else
                {
                    AppErrors appErrors = new AppErrors();
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1330).getMessage());
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            return Json(mvCustomer);
        }
        /// <summary>
        /// /// This function is used to fill all the details of mv customer company information in reporting service provider details section
        /// </summary>
        /// <param name="mvCustomerDto"></param>
        /// <returns></returns>
        public ReportingServiceVM fillReportaddressFromDto(EntClientDto mvCustomerDto)
        {
            ReportingServiceVM reportingServiceVM = new ReportingServiceVM();
            // The new model has a blank ID, so fillDdls only builds the dropdown here and copies
            // no provider details.
            reportingServiceVM.ServiceProviderList = fillDdls(reportingServiceVM);
            if (mvCustomerDto != null && mvCustomerDto.clientStatus.Equals(Constants.ACTIVE_CD))
            {
                reportingServiceVM.LegalName = mvCustomerDto.bussClient.BussName;
                reportingServiceVM.DBAName = mvCustomerDto.bussClient.dbaName;
                reportingServiceVM.EmailID = mvCustomerDto.bussClient.emailId;

                // The power of attorney checkbox and the effective date are set only for a nonzero
                // CAN; no expiry date is set in this method.
                if (mvCustomerDto.can != 0)
                {
                    reportingServiceVM.ServiceProviderID = mvCustomerDto.can.ToString();  //CAN number
                    reportingServiceVM.checkedPwrattoony = true;
                    if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                    {
                        reportingServiceVM.hfPowerOfAttEffDate = StringUtil.DateToString(DateTime.Now);
                    }
                    else
                    {
                        // Applies the same RWC rule as HandleReportingService: the later of now
                        // and the day after the fleet's expiry, or today when the fleet is not
                        // found.
                        FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                        if (fleetDto != null)
                        {
                            DateTime newExpDate = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay).AddDays(1);
                            DateTime POANewEffDate = System.DateTime.Now > newExpDate ? System.DateTime.Now : newExpDate;
                            reportingServiceVM.hfPowerOfAttEffDate = StringUtil.DateToString(POANewEffDate);   //To avoid  creating a new date field for Power of Attorney Eff date
                        }
                        else
                        {
                            reportingServiceVM.hfPowerOfAttEffDate = StringUtil.DateToString(DateTime.Now);
                        }
                    }
                }

                // Phone and fax use the same ten-character rule as fillDdls.
                if (mvCustomerDto.bussClient.busPhone.Trim().Length.Equals(10))
                {
                    reportingServiceVM.PhoneNo = Constants.AppUtil.convertPhoneNo(mvCustomerDto.bussClient.busPhone.Trim());
                    if (!mvCustomerDto.bussClient.busPhoneExt.Trim().Equals(string.Empty))
                    {
                        reportingServiceVM.PhoneExt = mvCustomerDto.bussClient.busPhoneExt;
                    }
                }

                if (mvCustomerDto.bussClient.busFax.Trim().Length.Equals(10))
                {
                    reportingServiceVM.Fax = Constants.AppUtil.convertPhoneNo(mvCustomerDto.bussClient.busFax.Trim());
                }


                var entityAddress = mvCustomerDto.address;

                if (entityAddress.Count > 0)
                {
                    for (int i = 0; i < entityAddress.Count; i++)
                    {
                        // The first "P" or "M" entry in list order wins. "P" is compared without
                        // trimming and also fills Street2, while "M" is trimmed and leaves Street2
                        // empty.
                        if (StringUtil.equalsIgnoreCase(entityAddress[i].addrType, "P"))
                        {
                            reportingServiceVM.Street1 = entityAddress[i].addrlineOne;
                            reportingServiceVM.Street2 = entityAddress[i].addrlineTwo;
                            reportingServiceVM.ZipCode = entityAddress[i].zip;
                            reportingServiceVM.City = entityAddress[i].city;
                            reportingServiceVM.Jur = (_iCodeTableQueryService.getJurisDescription(entityAddress[i].juris));
                            reportingServiceVM.Country = Constants.AppUtil.getCountryCode(entityAddress[i].juris);
                            break;
                        }
                        else if (StringUtil.equalsIgnoreCase(entityAddress[i].addrType.Trim(), "M"))
                        {
                            reportingServiceVM.Street1 = entityAddress[i].addrlineOne;
                            reportingServiceVM.ZipCode = entityAddress[i].zip;
                            reportingServiceVM.City = entityAddress[i].city;
                            reportingServiceVM.Jur = (_iCodeTableQueryService.getJurisDescription(entityAddress[i].juris));
                            reportingServiceVM.Country = Constants.AppUtil.getCountryCode(entityAddress[i].juris);
                            break;
                        }

                    }
                }
            }
            else if (mvCustomerDto != null && mvCustomerDto.clientStatus.Equals(Constants.INACTIVE_CD))
            {
                reportingServiceVM.ServiceProviderID = "0";
            }
            return reportingServiceVM;
        }
    }
}
