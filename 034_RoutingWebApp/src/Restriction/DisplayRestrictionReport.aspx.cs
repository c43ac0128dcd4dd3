/*
 * Code-behind for a page whose load handler does nothing, so the page shows only what its markup
 * declares.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RoutingWebApp.Restriction
{
    public partial class DisplayRestrictionReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
