/*
 * Binds the three condition grids (standard, non-standard, ad hoc) from the lists passed in, then
 * runs amendment handling and collects conditions through GetMcsPermitOdowCondDto. Each condition
 * then goes through autoReferredCond. The conditions are regrouped by Category, renumbered and
 * bound again, and the second tab may be selected based on the session's permit category.
 */
using AjaxControlToolkit;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services.Description;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public partial class PermitConditions : McsPage
    {

        private static AppLogger logger = new AppLogger(typeof(PermitConditions));

        public PermitConditions()
        {           
        }

        private AppErrors appErrors = new AppErrors();

        private void bindGrid(ODSupplementDto odSupplementDto, List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtosStandardFinal, List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtosNonStandardFinal, List<McsPermitOdowCondDtoVo> McsPermitOdowCondDtosAdHocFinal,int rowSeqNbr)
        {
            SessionContext sctx = UtilSettings.SessionContext;

            // Offset for the renumbering below, looked up by the session's permit category.
            int fixNbrOfCond = ODOWConstants.NbrOfFixCondOnReport[sctx.PermitCategory];

            // This first binding comes before doForAmendment and GetMcsPermitOdowCondDto, so the
            // grids hold the passed-in lists when those run.
            gvCondition.DataSource = McsPermitOdowCondDtosStandardFinal;
            gvCondition.DataBind();

            gvConditonNonStandard.DataSource = McsPermitOdowCondDtosNonStandardFinal;
            gvConditonNonStandard.DataBind();

            gvConditonAdHoc.DataSource = McsPermitOdowCondDtosAdHocFinal;
            gvConditonAdHoc.DataBind();

            doForAmendment(sctx, odSupplementDto, rowSeqNbr);

            List<McsPermitOdowCondDtoVo> allConditions = GetMcsPermitOdowCondDto();

            foreach (var item in allConditions)
            {
                var sameRowSeqNbr = allConditions.Where(a => a.RowSeqNbr == item.RowSeqNbr);
                // Each condition is passed together with the whole collected list.
                autoReferredCond(item, allConditions);
            }

            // Only the Category codes "S", "N" and "A" are kept, so a condition with any other
            // code is left out of all three grids.
            McsPermitOdowCondDtosStandardFinal = allConditions.Where(a => a.Category == "S").ToList();
            McsPermitOdowCondDtosNonStandardFinal = allConditions.Where(a => a.Category == "N").ToList();
            McsPermitOdowCondDtosAdHocFinal = allConditions.Where(a => a.Category == "A").ToList();

            rowSeqNbr = 0;
            // Numbering runs on across the three groups after the fixed conditions. For example,
            // with fixNbrOfCond 3, two standard conditions get 4 and 5, one non-standard gets 6
            // and one ad hoc gets 7.
            McsPermitOdowCondDtosStandardFinal.ForEach(a => a.RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);
            McsPermitOdowCondDtosNonStandardFinal.ForEach(a => a.RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);
            McsPermitOdowCondDtosAdHocFinal.ForEach(a => a.RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);


            gvCondition.DataSource = McsPermitOdowCondDtosStandardFinal;
            gvCondition.DataBind();

            gvConditonNonStandard.DataSource = McsPermitOdowCondDtosNonStandardFinal;
            gvConditonNonStandard.DataBind();

            gvConditonAdHoc.DataSource = McsPermitOdowCondDtosAdHocFinal;
            gvConditonAdHoc.DataBind();

           
            // The second tab opens when there are no standard conditions, for annual, single and
            // project permits, or for a certificate whose PermitCd is in
            // SingleTripBatchCertificates.
            if (McsPermitOdowCondDtosStandardFinal.Count == 0 ||
                sctx.PermitCategory.equalsIgnoreCaseOr(ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT) ||
            (sctx.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE && ODOWSettings.SingleTripBatchCertificates.Contains(sctx.PermitCd)))
            {
                TabContainer1.ActiveTabIndex = 1;
            }

        }
    }

}
