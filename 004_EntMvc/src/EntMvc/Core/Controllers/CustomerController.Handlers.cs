using Utility.Core.Models.Customer;
namespace EntMvc.Core.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;

    using Utility.Core.Extensions;
    using Utility.Core.Models;
    using Utility.Core.MVC;
    using Utility.Core.Util;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;
    using static Utility.Standard.Util.Constants;
    using static Utility.Standard.Util.ControllerConstants;

    using DocumentsVo = Utility.Standard.Vo.Enterprise.DocumentsVo;

    /// <summary>
    /// The handlers ProcessRequest and the detail/view pages name: the customer inquiry page, the
    /// address override of the detail page and the Back/Proceed of the confirmation (view) page.
    /// </summary>
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Customer inquiry: the first visit builds the search form (CustomerInquiry); Proceed logs
        /// the inquiry and shows the grid (filled by getCustListForEnq); Refresh starts over.
        /// </summary>
        private ActionResult HandleCustomerInquiry(IFormCollection incommingFormCollection)
        {
            logger.debug("Entering CustomerController.HandleCustomerInquiry()");
            var model = new CustomerInquirySearchVM();
            ActionResult actionResult = null;
            this.TryUpdateModelAsync<CustomerInquirySearchVM>(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                    case Buttons.Search:
                        actionResult = this.CustomerInquiry_Proceed(model);
                        break;

                    case Buttons.Quit:
                        actionResult = this.CustomerSearch_Quit();
                        break;

                    case Buttons.Refresh:
                        actionResult = this.CustomerInquiry();
                        break;
                }
            }
            else
            {
                actionResult = this.CustomerInquiry();
            }
            logger.debug("Exiting CustomerController.HandleCustomerInquiry()");
            return actionResult;
        }

        private ActionResult CustomerInquiry_Proceed(CustomerInquirySearchVM model)
        {
            ModelState.Clear();
            Dictionary<string, string> items = new Dictionary<string, string>();
            items.Add("C", Utility.Standard.Resources.AppResources.hdrCarrier);
            items.Add("S", Utility.Standard.Resources.AppResources.lblServiceProvider);
            model.clientTypeList = Constants.AppUtil.getSelectListItemsWithCode(items, true, model.clientType ?? "").ToSelectListItems();
            SetMcsEventLog(model);
            model.isDisplayGrid = true;
            return View(DisplayPage.CustomerInquiry.ToString(), model);
        }

        /// <summary>
        /// Address override of the detail page: an address the postal lookup could not validate
        /// ("E") or that was edited after validation is marked overridden ("O"), its flag set and
        /// the override logged; an address never looked up ("" ) or found invalid ("N") is refused.
        /// HdnAddressString keeps the snapshot for the next post.
        /// </summary>
        private ActionResult CustomerDetails_AddrOverride(CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.CustomerDetails_AddrOverride()");
            bindDdlCustomerDetials(model);
            AppErrors appErrors = new AppErrors();
            List<EntClientAddressDto> list = FillFromMainPnl(model, new AppErrors()).address
                .Where(a => !StringUtil.isBlank(a.addrlineOne)).ToList();
            List<EntClientAddressDto> prevList = StringUtil.isBlank(model.HdnAddressString)
                ? new List<EntClientAddressDto>() : extractPreviousAddressDtos(model.HdnAddressString);
            string newAddressString = "";
            foreach (EntClientAddressDto addr in list)
            {
                // The snapshot holds the zip as the address check sends it (spaces out, as validateAddresses
                // writes it); with the typed "K7L 9Z9" the next submit saw a change and checked it again.
                addr.zip = (addr.zip ?? "").Replace(" ", "");
                string type = addr.getAddrType();
                string validate = type == "P" ? model.HdnPhyAddValidate : type == "M" ? model.HdnMailAddValidate : model.HdnShpAddValidate;
                if (StringUtil.isBlank(validate))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(type == "P" ? ErrorMessages.IRPERRCORR72 : type == "M" ? ErrorMessages.IRPERRCORR76 : ErrorMessages.IRPERRCORR80)));
                }
                else if (validate == "N")
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(type == "P" ? ErrorMessages.IRPERRCORR73 : type == "M" ? ErrorMessages.IRPERRCORR77 : ErrorMessages.IRPERRCORR81)));
                }
                SetValueToHiddenFields(type, "O", new string[] { validate }, model);

                EntClientAddressDto prev = prevList.FirstOrDefault(p => p.getAddrType() == type);
                if (prev != null && validate == "V" &&
                    (!(addr.addrlineOne ?? "").Trim().Equals((prev.addrlineOne ?? "").Trim())
                     || !(addr.addrlineTwo ?? "").Trim().Equals((prev.addrlineTwo ?? "").Trim())
                     || !(addr.juris ?? "").Trim().Equals((prev.juris ?? "").Trim())
                     || !(addr.zip ?? "").Trim().Equals((prev.zip ?? "").Trim())
                     || !(addr.city ?? "").Trim().Equals((prev.city ?? "").Trim())
                     || !(addr.country ?? "").Trim().Equals((prev.country ?? "").Trim())))
                {
                    // A validated address edited since the lookup is taken as it stands (overridden).
                    if (type == "P") model.HdnPhyAddValidate = "O";
                    else if (type == "M") model.HdnMailAddValidate = "O";
                    else model.HdnShpAddValidate = "O";
                }

                string status = type == "P" ? model.HdnPhyAddValidate : type == "M" ? model.HdnMailAddValidate : model.HdnShpAddValidate;
                int index = type == "P" ? 0 : type == "M" ? 1 : -1;
                if (index >= 0 && model.Addressess.Count > index)
                {
                    model.Addressess[index].addressOverridenFlag = status == "O" ? "Y" : "N";
                }
                if (status == "O")
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(type == "P" ? ErrorMessages.IRPERRCORR74 : type == "M" ? ErrorMessages.IRPERRCORR78 : ErrorMessages.IRPERRCORR82), false));
                    _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENTERPRISE), webContext.UserId, webContext.OfficeId,
                        webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", StringUtil.ConvertToInt(model.Can), 0, 0, 0, webContext.ToSessionContext());
                }
                newAddressString += getAddressStringFromDto(addr);
            }
            model.HdnAddressString = newAddressString;
            model.isOverridenFlagDisplay = true;
            ModelState.Clear();
            _CoreUtil.setModelErrors(appErrors, ModelState);
            logger.debug("Exiting CustomerController.CustomerDetails_AddrOverride()");
            return View(ControllerConstants.DisplayPage.CustomerDetails.ToString(), model);
        }

        /// <summary>
        /// Back from the confirmation page: the detail page again, with the posted values and the
        /// zip codes in their display form.
        /// </summary>
        private ActionResult CustomerView_Back(CustomerDetailsVM model, IFormCollection incomingFormCollection)
        {
            ModelState.Clear();
            for (int i = 0; i < model.Addressess.Count && i < 2; i++)
            {
                if (model.Addressess[i].Zip != null)
                {
                    model.Addressess[i].Zip = Constants.AppUtil.convertZipCode(model.Addressess[i].Zip, model.Addressess[i].Jur);
                }
            }
            return View(ControllerConstants.DisplayPage.CustomerDetails.ToString(), model);
        }

        /// <summary>
        /// Proceed on the confirmation page: writes the customer (a new one under "New Customer"/
        /// "New Service Provider", the next version of its CAN under "Update Customer") with its
        /// comments and documents, sends the documents' index to the document system, logs an
        /// override reason, and shows the saved customer read-only.
        /// </summary>
        private ActionResult CustomerView_Proceed(CustomerDetailsVM model, IFormCollection incomingFormCollection)
        {
            logger.debug("Entering CustomerController.CustomerView_Proceed()");
            ModelState.Clear();
            AppErrors appErrors = new AppErrors();
            // The details step formatted the phone numbers for display (555-123-4567); they are stored as digits, as it checked them.
            model.BusinessPhone = model.BusinessPhone != null ? model.BusinessPhone.Trim().Replace("-", "") : model.BusinessPhone;
            model.CellNo = model.CellNo != null ? model.CellNo.Trim().Replace("-", "") : model.CellNo;
            model.FaxNo = model.FaxNo != null ? model.FaxNo.Trim().Replace("-", "") : model.FaxNo;
            EntClientDto mainClient = FillFromMainPnl(model, appErrors);
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View(ControllerConstants.DisplayPage.CommentsAndHistory.ToString(), model);
            }
            List<CommentDtoVO> comments = model.commentsVM1 != null ? model.commentsVM1.getCommentList() : new List<CommentDtoVO>();
            List<DocumentsVo> documents = getDocumentVos(model);
            SessionContext sessionContext = webContext.ToSessionContext();
            int can;
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                can = _entClientCommandService.UpdateAccount(mainClient, sessionContext, comments, documents, appErrors, model.scanDocumentNowOrLater, model.selectedOverrideReason);
            }
            else
            {
                can = _entClientCommandService.setAccount(mainClient, comments, documents, appErrors, model.scanDocumentNowOrLater, sessionContext, fillContactList(model), model.selectedOverrideReason);
            }
            if (can <= 0 || Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View(ControllerConstants.DisplayPage.CommentsAndHistory.ToString(), model);
            }
            webContext.AccountNumber = can;
            if (StringUtil.isNotBlank(model.selectedOverrideReason))
            {
                _McsEventLogCommandService.insertMcsEventLogDto(makeEventLogForOverride(model.selectedOverrideReason), sessionContext);
            }
            UpdateDMS(webContext, mainClient, documents, appErrors);

            CustomerDetailsVM viewModel = new CustomerDetailsVM();
            bindDdlCustomerDetials(viewModel);
            viewModel.Can = can;
            viewModel.IrpFunction = webContext.IrpFunction;
            viewModel = FillCustomerDetailForView(viewModel, _entClientQueryService.getEntDetalsByCAN(can));
            _CoreUtil.setModelErrors(appErrors, ModelState);
            logger.debug("Exiting CustomerController.CustomerView_Proceed()");
            return View(DisplayPage.CustomerView.ToString(), viewModel);
        }
    }
}
