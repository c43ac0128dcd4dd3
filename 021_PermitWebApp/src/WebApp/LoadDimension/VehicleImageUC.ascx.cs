using System;
using System.Web.UI.WebControls;
using GenUtil.Util;

namespace WebApp.LoadDimension
{
    /// <summary>
    /// Display contents in user control.
    /// </summary>
    public class VehicleImageUC : System.Web.UI.UserControl
    {
        /// <summary>
        /// flex initialize function
        /// </summary>
        public string initializeFlexFunction = null;
        /// <summary>
        /// flash variables
        /// </summary>
        public string flashvars = null;

        /// <summary>
        /// User control page load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // initial load, populate viewstate
            if (initializeFlexFunction != null && flashvars != null)
            {
                // Set values are stored on the load that supplied them, so later postbacks, where
                // the fields start null, can restore them.
                this.ViewState["initializeFlexFunction"] = initializeFlexFunction;
                this.ViewState["flashvars"] = flashvars;
            }
            // get values back from the viewstate after each postback
            else if (this.ViewState["initializeFlexFunction"] != null && this.ViewState["flashvars"] != null)
            {
                // Both fields are restored together, and only when both were stored, so the viewer
                // never receives one without the other.
                initializeFlexFunction = this.ViewState["initializeFlexFunction"] as string;
                flashvars = this.ViewState["flashvars"] as string;
            }
     
        }
 }
}     
