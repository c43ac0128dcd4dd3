/*
 * Switches a load details control between an editable panel and a read-only confirmation panel.
 * Setting ViewMode stores the flag and at once changes which of the two panels renders.
 */
using PermitServiceLayer.Service;
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebApp.UserControl
{
    public partial class LoadDetails : System.Web.UI.UserControl
    {
        private Boolean viewMode;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [Browsable(true)]
        public Boolean ViewMode
        {
            get { return viewMode; }
            set
            {
                viewMode = value;
                setvisibility(viewMode);
            }
        }

        /// <summary>
        /// Exactly one of the two panels is visible: true shows ConLoadPnl and false shows LoadPnl.
        /// </summary>
        private void setvisibility(Boolean viewMode)
        {
            if (viewMode)
            {
                this.LoadPnl.Visible = false;
                this.ConLoadPnl.Visible = true;
            }
            else
            {
                this.LoadPnl.Visible = true;
                this.ConLoadPnl.Visible = false;
            }
        }
    }
}
