/*
 * Lets a user pick an application type and a customer number, then records the choice in the
 * session and moves on to the main menu. On first load the type list gets a single option, and the
 * customer list is filled from the service provider's customers, each labelled with business name
 * and number. A blank entry is then put at the top. The custom validator checks the session's
 * provider number and that a real customer was picked, and Proceed acts only when the page is
 * valid. The type list must be bound before the customer list, because the customer list reads the
 * selected type.
 */
using System;
using System.Web.UI;

using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.Util;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;
using System.Linq;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;

namespace PermitWebApp.Client
{
    public partial class ClientSelectPage : McsPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                setPageTitle(Resources.Text.ttlClientSelect);
                // With the items just added and no postback, SelectedValue is the first item, OO,
                // so the customer binding below finds the OO branch.
                bindAppTypeDropdown();
                bindCustomerDropdown();
                SessionContext sessionContext = UtilSettings.SessionContext;
                GenUtil.Util.HelpUtil.setHelpLink(HelpBtn, sessionContext, "Client");

          
            }


        }
        private void bindAppTypeDropdown()
        {
            ddlAppType.Items.Clear();
            ddlAppType.Items.Add(new ListItem(Resources.Text.lblOO, AppType.OO));
        }
        private void bindCustomerDropdown()
        {

            AppErrors appErrors = new AppErrors();
            List<string> customerNos = new List<string>();
            SessionContext sessionContext = UtilSettings.SessionContext;
            string svcProviderCan = Convert.ToString(sessionContext.SrvcProviderCan); ;
            // SrvcProviderCan is checked as numeric before it is converted; a non-numeric value
            // adds error ENTCLT290 instead of building the list.
            if (!AppUtil.isNotANumber(svcProviderCan))
            {
                int svcProviderCanInt = Convert.ToInt32(sessionContext.SrvcProviderCan); ;
                if (ddlAppType.SelectedValue.Equals(AppType.OO))
                {
                    // Customers are only loaded for the OO type; any other type leaves the list
                    // empty, so only the blank entry is added.
                    customerNos = odowServiceLocator.getMcsPermitSrvcProviderService().getCustomerByUserId(svcProviderCan);

                }

                ddlCustNo.Items.Clear();
                if (customerNos.Count > 0)
                {
                    var customerNosWithNames = new List<ListItem>();

                    foreach (string customerNo in customerNos)
                    {
                        // One service lookup runs per customer number, and each number must parse
                        // as an int.
                        string customerName = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(customerNo)).
                        bussClient.BussName;
                        // For example, name " Acme " and number "1234" give the text "Acme-1234"
                        // and the value "1234".
                        customerNosWithNames.Add(new ListItem(customerName.Trim() + "-" + customerNo, customerNo));

                    }

                    //sort the items and then bind them to the DropDownList   

                    customerNosWithNames = customerNosWithNames.OrderBy(a => a.Text).ToList();


                    this.ddlCustNo.DataSource = customerNosWithNames;

                    this.ddlCustNo.DataTextField = "Text";
                    this.ddlCustNo.DataValueField = "Value";
                    this.ddlCustNo.DataBind();
                }
                // The blank entry is inserted even when there are no customers, and the validator
                // treats index 0 as no selection.
                this.ddlCustNo.Items.Insert(0, new ListItem(" ", " "));
            }
            else
            {
                appErrors.addAppError(IrpSettings.ErrorMessages("ENTCLT290"));
            }

            if (AppUtil.extractErrors(appErrors) != null)
            {
                // Errors are shown by marking the validator invalid and setting its message.
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }




        }






        protected void Proceedbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;

                int can = 0;
                // Only external users get a CAN set and are redirected; for internal users Proceed
                // does nothing.
                if (!sessionContext.IsInternal)
                {

                    // Validation has already rejected index 0, so the selected value is a customer
                    // number.
                    can = Convert.ToInt32(ddlCustNo.SelectedValue);
                    sessionContext.setCan(can);
                    if (ddlAppType.SelectedValue.Equals(AppType.OO))
                    {
                        sessionContext.isOOExt = true;

                        // The message takes the chosen customer number as its parameter.
                        sessionContext.IrpMessage = UtilSettings.ApplicationMessages("ENTCLT291", new string[] { can.ToString() }).getMessage();


                    }
                    else
                    {
                        sessionContext.isOOExt = false;
                    }
                    PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);

                }

            }

        }

        protected void Refreshbtn_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL reloads the page as a GET, so IsPostBack is false and
            // both lists are rebuilt.
            Response.Redirect(Request.RawUrl);
        }

        protected void Quitbtn_Click(object sender, EventArgs e)
        {
            var sessionContext = ODOWSettings.SessionContext;


            sessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);

        }

        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {

            AppErrors appErrors = new AppErrors();
            if (AppUtil.isNotANumber(Convert.ToString(UtilSettings.SessionContext.SrvcProviderCan)))
            {
                appErrors.addAppError(IrpSettings.ErrorMessages("ENTCLT292"));
            }
            // Index 0 is the blank placeholder inserted during binding.
            if (ddlCustNo.SelectedIndex == 0)
            {
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages("GEN4223"), Resources.Text.lblCustomerNameNo));

            }
            

            if (AppUtil.extractErrors(appErrors) != null)
            {
                args.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }

        }
    }
}
