/*
 * User control code-behind with an empty load handler, so the control shows only what its markup
 * declares.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RoutingWebApp.UserControl
{
    public class ODOWTransactTab : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
