/*
 * Fills a read-only view of a permit's load and dimension step from values the caller has already
 * loaded. It sets labels for the account, permit, application and axle counts, and binds grids to
 * the loads, both axle lists, the special fields and the comments. A nested
 * UCSingleDimensionDetails shows the overall dimensions. The code makes no service calls and keeps
 * no state between calls.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// Read-only summary of the load and dimension step, shown on its confirm panel and on the
    /// verification page: account and permit, loads, overall dimensions, axles of the power unit
    /// and of the trailer, the special-field values of the calculations, and comments.
    /// </summary>
    public partial class UCLoadDimensionDetailsView : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A null client or supplement leaves its labels empty. The axle counts are shown exactly
        /// as passed, 0 included.
        /// </summary>
        public void FillConfirmPanel(EntClientDto client, ODPermitDto permitDto, ODSupplementDto supplementDto, List<CommentDtoVO> commentList,
            McsPermitOdowLoadDimDto loadDimension, List<PermitAxleWgtDtoVo> axleWeightList, int powerUnitAxleCount,
            List<PermitAxleWgtDtoVo> axleWeightList2, int trailerAxleCount, List<McsPermitSpecialFieldValueDto> grossCalcSpecialFieldValues,
            List<McsPermitSpecialFieldValueDto> threeAxle30MmSpecialFieldValues, List<McsPermitSpecialFieldValueDto> gvwWeightCalcSpecialFieldValues,
            List<PermitLoadChartValDtoVo> loadDetails, ODSupplementDto prevSupplementDto)
        {
            lblAccountNameView.Text = client != null ? client.LegalName : string.Empty;
            lblPermitNbrView.Text = supplementDto != null ? supplementDto.PermitNbr : string.Empty;
            lblApplicationNbrView.Text = supplementDto != null ? supplementDto.ApplicationNbr.ToString() : string.Empty;
            lblPowerUnitAxlesView.Text = powerUnitAxleCount.ToString();
            lblTrailerAxlesView.Text = trailerAxleCount.ToString();

            // Each grid is bound straight to the caller's list, so its rows come out in that
            // list's order.
            gvLoadDetailsView.DataSource = loadDetails;
            gvLoadDetailsView.DataBind();
            // Without a load dimension record, the nested control keeps whatever it already shows.
            // FillEdit reads the record's fields, so it is not called with null.
            if (loadDimension != null)
            {
                UCSingleDimensionDetailsView.FillEdit(loadDimension);
            }
            gvAxleDetailsView.DataSource = axleWeightList;
            gvAxleDetailsView.DataBind();
            gvAxleDetailsView2.DataSource = axleWeightList2;
            gvAxleDetailsView2.DataBind();

            // The three special-field lists are merged in a fixed order into one grid: gross
            // calculation, then threeAxle30Mm, then GVW weight. A null list is skipped, so three
            // nulls bind an empty grid.
            List<McsPermitSpecialFieldValueDto> specialFieldValues = new List<McsPermitSpecialFieldValueDto>();
            if (grossCalcSpecialFieldValues != null) specialFieldValues.AddRange(grossCalcSpecialFieldValues);
            if (threeAxle30MmSpecialFieldValues != null) specialFieldValues.AddRange(threeAxle30MmSpecialFieldValues);
            if (gvwWeightCalcSpecialFieldValues != null) specialFieldValues.AddRange(gvwWeightCalcSpecialFieldValues);
            gvSpecialFieldsView.DataSource = specialFieldValues;
            gvSpecialFieldsView.DataBind();

            gvCommentsView.DataSource = commentList;
            gvCommentsView.DataBind();
        }
    }
}
