/*
 * Renders the support area's contact-information page. ProcessRequest receives a posted form and a
 * page value, and sends only ContactInfo on to HandleContactInformation. That handler builds a new
 * DisclaimerVM and passes it to ContactInformation, which renders it.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using Utility.Core.Models.General;
using Utility.Core.MVC;
using Utility.Standard.Util;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("DisplayPage,UnauthorizedPage,ENT")]
    public class SupportController : BaseController
    {
        // GET: Support
        public IActionResult Index()
        {
            return View();
        }


        /// <summary>
        /// This static member hides the base member instead of overriding it, so the value returned
        /// depends on the type named in the call.
        /// </summary>
        public static new String ControllerName
        {
            get
            {
                return "Support";
            }
        }
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            var retVal = default(ActionResult);
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.ContactInfo:
                    retVal = HandleContactInformation(incommingFormCollection);
                    break;
                // For any other page, retVal stays null and null is returned.
                default:
                    break;
            }

            return retVal;

        }

        private ActionResult HandleContactInformation(IFormCollection incommingFormCollection)
        {
            var retVal = default(ActionResult);
            var oModel = new DisclaimerVM();
            retVal = ContactInformation(oModel);
            return retVal;
        }

        public ActionResult ContactInformation(DisclaimerVM model)
        {
            var retVal = default(ActionResult);
            // The view name comes from the enum's text, "ContactInfo", not from this action's
            // name.
            retVal = View(ControllerConstants.DisplayPage.ContactInfo.ToString(), model);
            return retVal;
        }
    }
}
