using System;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The general tab of the application enquiry: the permit details of one application.
    /// </summary>
    public partial class ApplicationEnquiry : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// novalues holds, separated by ODOWConstants.CmndStrSep: account number, permit year,
        /// permit month, permit code, supplement number, permit sequence number, permit number,
        /// application number and application status.
        /// </summary>
        public void fillAllDetails(string novalues, string pageHeader)
        {
            string[] values = novalues.Split(ODOWConstants.CmndStrSep);
            int accountNbr = StringUtil.ConvertToInt(values[0]);
            short permitCcyy = StringUtil.ConvertToShort(values[1]);
            short permitMm = StringUtil.ConvertToShort(values[2]);
            string permitCd = values[3].Trim();
            short supNbr = StringUtil.ConvertToShort(values[4]);
            int permitSeqNbr = StringUtil.ConvertToInt(values[5]);

            lblPageHeader.Text = pageHeader;
            ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitCcyy, permitSeqNbr, supNbr, permitMm);
            ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(accountNbr, permitCd, permitCcyy, permitSeqNbr, permitMm);
            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountNbr);
            UCPermitDetailsView1.fillConfmPanel(permitDto, supplementDto, entClientDto, null, null, null);
        }

        /// <summary>
        /// The same details, for an application opened from its history.
        /// </summary>
        public void fillAllDetailsForHistory(string novalues, string pageHeader)
        {
            fillAllDetails(novalues, pageHeader);
        }
    }
}
