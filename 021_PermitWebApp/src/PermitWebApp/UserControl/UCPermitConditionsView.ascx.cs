/*
 * Fills a read-only confirmation panel for a permit's conditions: account and permit header
 * labels, three AGVWR values, and four GridViews of condition rows split by their Category code.
 * fillConfirmPanel is the entry point. It first sets column and panel visibility by permit
 * category and user type through OnPageLoad and doForExternalUser, then binds the grids, then
 * calls setFieldColor. For amendment supplements, setFieldColor loads the previous supplement's
 * conditions and bridge calculation through odowServiceLocator and paints each bound cell black
 * when it matches the earlier value, or red when it differs or has no earlier counterpart.
 * gvCondition_RowDataBound handles a GridView row-bound event and builds each row's weight-type
 * labels from hidden fields, which setFieldColor reads again later.
 */
namespace PermitWebApp.UserControl
{
    using System;
    using System.Collections.Generic;
    using GenUtil.Dto.Enterprise;
    using GenUtil.Dto.OO;
    using GenUtil.Dto.OO.Vo;
    using GenUtil.Util;
    using GenUtil.Util.OO;
    using PermitServiceLayer.Service;
    using PermitServiceLayer.Util;
    using System.Linq;

    public class UCPermitConditionsView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Server controls of the .ascx. ASP.NET assigns each protected field the control whose ID
        /// matches the field name. The fields named Panel or Label plus a number are never read or
        /// set by this class.
        /// </summary>
        protected System.Web.UI.WebControls.Panel Panel4;
        protected System.Web.UI.WebControls.Label lblAccDetailsHdrConfm;
        protected System.Web.UI.WebControls.Label lblRightHdrConfm;
        protected System.Web.UI.WebControls.Panel Panel5;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label lblAccNoConfm;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label lblLegalNameConfm;
        protected System.Web.UI.WebControls.Label Label32;
        /// <summary>
        /// Shows the application number. It stays empty when the chosen supplement's ApplicationNbr
        /// is zero or negative.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblConApplicationNo;
        protected System.Web.UI.WebControls.Label Label6;
        /// <summary>
        /// Filled only when RinCoveInd is "C", with ParentRin padded to nine digits. Any other
        /// indicator leaves it empty.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblCvorNoConfm;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label lblNcsNumberConfm;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label lblExcemptionCodeConfm;
        protected System.Web.UI.WebControls.Panel Panel6;
        protected System.Web.UI.WebControls.Label hdrPermitDtlsConf;
        protected System.Web.UI.WebControls.Panel Panel7;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label lblTransactionTypeConfm;
        protected System.Web.UI.WebControls.Label lblPermitNoCon;
        protected System.Web.UI.WebControls.Label lblPermitNoConfm;
        protected System.Web.UI.WebControls.Panel pnlAgvwrHdrConf;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Panel pnlAgvwrDtlsConf;
        protected System.Web.UI.WebControls.Label Label13;
        /// <summary>
        /// The three AGVWR labels are filled only for VCE permits that have a bridge calculation,
        /// always with four decimals. setFieldColor turns each one red when it differs from the
        /// previous supplement's value.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblNormalAgvwrConf;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.Label lblReducedAgvwrConf;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.Label lblExceptionalAgvwrConf;
        protected System.Web.UI.WebControls.Panel Panel8;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Panel pnlStandardDetails;
        /// <summary>
        /// Bound to rows whose Category is "S", ordered by CondCategory. Columns 1 to 3, the last
        /// column and the second-to-last column can be hidden, depending on the user and the
        /// permit.
        /// </summary>
        protected System.Web.UI.WebControls.GridView gvStandardConfm;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Panel pnlNonStandard;
        /// <summary>
        /// Bound to rows whose Category is "N". For VCE permits, column 2 is shown in place of
        /// column 1.
        /// </summary>
        protected System.Web.UI.WebControls.GridView gvNonStandardConfm;
        protected System.Web.UI.WebControls.Panel pnlAdHocCondConf;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Panel pnlAdHocDetails;
        /// <summary>
        /// Bound to rows whose Category is "A". It is matched against the previous supplement by
        /// condition id and version, not by PrismCondId.
        /// </summary>
        protected System.Web.UI.WebControls.GridView gvAdHocConfm;
        protected System.Web.UI.WebControls.Panel pnlAmendmentHdrConfm;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.Panel pnlAmendmentBodyConfm;
        /// <summary>
        /// Bound to rows whose Category is "M". It is filled and shown only for non-VCE permits
        /// whose IrpFunction is the amend-permit code.
        /// </summary>
        protected System.Web.UI.WebControls.GridView gvAmendmentConfm;

        /// <summary>
        /// Does no work. The control is populated through fillConfirmPanel rather than on load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets the header text and the column and panel visibility before the grids are bound.
        /// Because fillConfirmPanel runs it before DataBind, the hidden columns are already off
        /// when the rows are created. Non-internal users then also go through doForExternalUser.
        /// </summary>
        private void OnPageLoad(SessionContext context, ODPermitDto odPermitDto)
        {
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                // For VCE, the right header reads as the conditions caption, a " - " separator,
                // then the page header built from the trimmed permit code and the sequence number.
                // The other categories get the page header alone.
                this.lblRightHdrConfm.Text = Resources.Text.lblConditions + " - " + PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                this.lblPermitNoCon.Text = Resources.Text.lblVceNo;
                // For VCE, the non-standard and ad-hoc grids show column 2 instead of column 1.
                this.gvNonStandardConfm.Columns[1].Visible = false;
                this.gvNonStandardConfm.Columns[2].Visible = true;
                this.gvAdHocConfm.Columns[1].Visible = false;
                this.gvAdHocConfm.Columns[2].Visible = true;
                // Narrows the ad-hoc grid to 85.5% and gives its now-visible column 2 a matching
                // 7.99% width in both the item style and the header style, so the cells and the
                // header line up.
                this.gvAdHocConfm.Width = System.Web.UI.WebControls.Unit.Percentage(85.50);
                this.gvAdHocConfm.Columns[2].ItemStyle.Width = System.Web.UI.WebControls.Unit.Percentage(7.99);
                this.gvAdHocConfm.Columns[2].HeaderStyle.Width = System.Web.UI.WebControls.Unit.Percentage(7.99);
                // The AGVWR header and detail panels are made visible only here. For other
                // categories they keep whatever visibility the markup gives them.
                this.pnlAgvwrHdrConf.Visible = true;
                this.pnlAgvwrDtlsConf.Visible = true;
            }
            else 
            {
                this.lblRightHdrConfm.Text = PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
            }
            if (!context.IsInternal)
            {
                // External users never see the last column of the standard or non-standard grids.
                // Hiding a column does not remove it, so Columns.Count stays the same for the
                // later Count - 2 index in doForExternalUser.
                this.gvStandardConfm.Columns[(this.gvStandardConfm.Columns.Count - 1)].Visible = false;
                this.gvNonStandardConfm.Columns[(this.gvNonStandardConfm.Columns.Count - 1)].Visible = false;
                doForExternalUser(context, odPermitDto);
            }
        }

        /// <summary>
        /// Runs only for non-internal users. It trims the standard and non-standard grids down
        /// further and hides the ad-hoc section, and it changes nothing for VCE permits.
        /// </summary>
        private void doForExternalUser(SessionContext context, ODPermitDto odPermitDto)
        {
            if (context.PermitCategory != ODOWConstants.PermitCategory.VCE)
            {
                // When the permit is not bilingual (BilingualF equals Constants.NO), the
                // second-to-last column is hidden too. Together with the last column hidden in
                // OnPageLoad, this removes the two rightmost columns.
                if (odPermitDto.BilingualF == Constants.NO)
                {
                    this.gvStandardConfm.Columns[(this.gvStandardConfm.Columns.Count - 2)].Visible = false;
                    this.gvNonStandardConfm.Columns[(this.gvNonStandardConfm.Columns.Count - 2)].Visible = false;
                }
                // Columns 1, 2 and 3 are hidden in both grids, regardless of BilingualF.
                this.gvStandardConfm.Columns[1].Visible = false;
                this.gvNonStandardConfm.Columns[1].Visible = false;
                this.gvStandardConfm.Columns[2].Visible = false;
                this.gvNonStandardConfm.Columns[2].Visible = false;
                this.gvStandardConfm.Columns[3].Visible = false;
                this.gvNonStandardConfm.Columns[3].Visible = false;
                this.pnlAdHocCondConf.Visible = false;
            }
        }

        /// <summary>
        /// Populates the whole panel from the passed DTOs plus the session context. The order of
        /// the steps matters: visibility first, then the labels, then DataBind of each grid, and
        /// setFieldColor last, because it walks the Rows that DataBind creates.
        /// odSupplementDtoForRepl may be omitted except in the RPT-with-lessor case below.
        /// mcsPermitOdowCondDtos must not be null, since it is filtered directly.
        /// </summary>
        public void fillConfirmPanel(EntClientDto entClientDto, ODSupplementDto odSupplementDto,
            ODPermitDto odPermitDto, List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtos,
            McsPermitBridgeCalcDto mcsPermitBridgeCalcDto,
            ODSupplementDto odSupplementDtoForRepl = null)
        {
            SessionContext context = UtilSettings.SessionContext;
            // The amendment grid is shown only when the permit category is not VCE and IrpFunction
            // equals the amend-permit code, ignoring case. The same test guards its binding
            // further down. Columns 2, 3 and 6 of that grid are always hidden in this view.
            if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.VCE) && StringUtil.equalsIgnoreCase(context.IrpFunction, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                this.pnlAmendmentHdrConfm.Visible = true;
                this.pnlAmendmentBodyConfm.Visible = true;
                this.gvAmendmentConfm.Columns[2].Visible = false;
                this.gvAmendmentConfm.Columns[3].Visible = false;
                this.gvAmendmentConfm.Columns[6].Visible = false;
            }
            this.OnPageLoad(context, odPermitDto);
            this.lblAccNoConfm.Text = entClientDto.can.ToString();
            this.lblLegalNameConfm.Text = entClientDto.bussClient.BussName;
            // ToString("000000000") zero-pads to nine digits. For example, a ParentRin of 12345 is
            // shown as 000012345.
            this.lblCvorNoConfm.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            this.lblNcsNumberConfm.Text = entClientDto.NscNo;
            // For IrpFunction "RPT" when LessorName equals Constants.YES, the application number
            // is taken from odSupplementDtoForRepl. The caller must supply that argument in this
            // case, because its default is null.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RPT") && odPermitDto.LessorName == Constants.YES)
            {
                // A positive number is printed as is, and 0 gives an empty label. For example,
                // 5021 is shown as "5021".
                this.lblConApplicationNo.Text = odSupplementDtoForRepl.ApplicationNbr > 0 ? odSupplementDtoForRepl.ApplicationNbr.ToString() : string.Empty;
            }
            else
            {
                this.lblConApplicationNo.Text = odSupplementDto.ApplicationNbr > 0 ? odSupplementDto.ApplicationNbr.ToString() : string.Empty;
            }
            this.lblExcemptionCodeConfm.Text = odPermitDto.ExemptionCode;
            // Takes the text between the first and second hyphen of the supplement description and
            // trims it. For example, "A - B" gives "B". The description must contain at least one
            // hyphen, or index 1 is out of range.
            this.lblTransactionTypeConfm.Text = context.getSupplementDesc().Split('-')[1].Trim();
            this.lblPermitNoConfm.Text = odSupplementDto.PermitNbr;
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                this.hdrPermitDtlsConf.Text = Resources.Text.lblVCERequestDetails;
            }
            // Each grid gets only the rows of its own Category code. The standard, non-standard
            // and ad-hoc grids are ordered by CondCategory, while the amendment rows keep the
            // order of the list as passed.
            this.gvStandardConfm.DataSource = mcsPermitOdowCondDtos.Where(a => a.Category == "S").OrderBy(a => a.CondCategory).ToList();
            this.gvStandardConfm.DataBind();
            this.gvNonStandardConfm.DataSource = mcsPermitOdowCondDtos.Where(a => a.Category == "N").OrderBy(a => a.CondCategory).ToList(); ;
            this.gvNonStandardConfm.DataBind();
            this.gvAdHocConfm.DataSource = mcsPermitOdowCondDtos.Where(a => a.Category == "A").OrderBy(a => a.CondCategory).ToList(); ;
            this.gvAdHocConfm.DataBind();

            if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.VCE) && StringUtil.equalsIgnoreCase(context.IrpFunction, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                this.gvAmendmentConfm.DataSource = mcsPermitOdowCondDtos.Where(a => a.Category == "M").ToList();
                this.gvAmendmentConfm.DataBind();
            }

            // The AGVWR values are written only when the permit is VCE and a bridge calculation
            // was passed. Otherwise the labels keep their markup text.
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE && mcsPermitBridgeCalcDto != null)
            {
                this.lblNormalAgvwrConf.Text = mcsPermitBridgeCalcDto.NAgvwr.ToString("0.0000");
                this.lblReducedAgvwrConf.Text = mcsPermitBridgeCalcDto.RAgvwr.ToString("0.0000");
                this.lblExceptionalAgvwrConf.Text = mcsPermitBridgeCalcDto.EAgvwr.ToString("0.0000");
            }
            // Must stay after every DataBind call above, because the colouring reads the rendered
            // rows and their labels.
            this.setFieldColor(odPermitDto, odSupplementDto, mcsPermitBridgeCalcDto);
        }


        /// <summary>
        /// Colours the bound rows and the AGVWR labels by comparing them with the supplement before
        /// this one. It acts only when the trimmed SuppTypeInd exactly equals the amend-permit
        /// code; for any other supplement every control keeps its default colour. Previous data is
        /// fetched through odowServiceLocator: the supplement, then its load-dimension record, then
        /// the bridge result keyed by that record's AxleUid, then its condition list.
        /// </summary>
        private void setFieldColor(ODPermitDto permitdto, ODSupplementDto supplementDto, McsPermitBridgeCalcDto mcsPermitBridgeCalcDto)
        {
            if (supplementDto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                SessionContext context = UtilSettings.SessionContext;
                // The previous supplement is looked up from the current one's account, permit
                // code, year, sequence, month and supplement number. Its LdUid and its keys drive
                // the next two lookups.
                ODSupplementDto prevODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getPrevsupplement(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr);
                McsPermitOdowLoadDimDto prevLoaddto = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevODSupplementDto.LdUid);
                McsPermitBridgeCalcDto prevMcsPermitBridgeCalcDto = null;
                // The previous bridge calculation is fetched only when a load-dimension record
                // exists. Otherwise it stays null and the AGVWR comparison below is skipped.
                if (prevLoaddto != null)
                {
                    prevMcsPermitBridgeCalcDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(prevLoaddto.AxleUid);

                }
                List<McsPermitOdowCondDtoVo> odowCondDtos = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(prevODSupplementDto.AccountNbr, (int)prevODSupplementDto.PermitYear, prevODSupplementDto.PermitCode, prevODSupplementDto.SupplimentSeqNbr, (int)prevODSupplementDto.SuppNbr, prevODSupplementDto.PermitMm, prevODSupplementDto.PermitDefSeqNbr);
                // If the previous supplement had no conditions, nothing in the grids is coloured
                // at all.
                if (odowCondDtos.Count > 0)
                {
                    List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosConds = null;
                    List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosCondRs = null;
                    List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosCondAs = null;

                    // Splits the previous conditions into the same S, N and A groups that the
                    // three grids show. For non-VCE permits, these raw lists are what the rows are
                    // matched against.
                    mcsPermitOdowCondDtoVosConds = odowCondDtos.Where(a => a.Category == "S").ToList();
                    mcsPermitOdowCondDtoVosCondRs = odowCondDtos.Where(a => a.Category == "N").ToList();
                    mcsPermitOdowCondDtoVosCondAs = odowCondDtos.Where(a => a.Category == "A").ToList();

                    // Merged lists for VCE only. Each one holds one entry per distinct condition,
                    // with its N, R and E flags gathered from the separate weight-type rows.
                    List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos = new List<McsPermitOdowCondDtoVo>();
                    List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosNs = new List<McsPermitOdowCondDtoVo>();

                    List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosAs = new List<McsPermitOdowCondDtoVo>();
                    if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                    {
                        // AGVWR labels are compared only when both the current and the previous
                        // calculation exist. Each double must match exactly, so 1.23450 against
                        // 1.23451 turns the label red even though both would print as 1.2345 or
                        // 1.2346.
                        if (prevMcsPermitBridgeCalcDto != null && mcsPermitBridgeCalcDto != null)
                        {
                            this.lblNormalAgvwrConf.ForeColor = mcsPermitBridgeCalcDto.NAgvwr.Equals(prevMcsPermitBridgeCalcDto.NAgvwr) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            this.lblReducedAgvwrConf.ForeColor = mcsPermitBridgeCalcDto.RAgvwr.Equals(prevMcsPermitBridgeCalcDto.RAgvwr) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            this.lblExceptionalAgvwrConf.ForeColor = mcsPermitBridgeCalcDto.EAgvwr.Equals(prevMcsPermitBridgeCalcDto.EAgvwr) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        }
                        // Keeps the first row of each distinct condition and skips the later
                        // duplicates. existSameCond compares the trimmed EnText, FrText, Notes and
                        // Category, and it is case-sensitive. At i == 0 the merged list is still
                        // empty, so the first row is always taken.
                        for (int i = 0; i < mcsPermitOdowCondDtoVosConds.Count; i++)
                        {
                            McsPermitOdowCondDtoVo odowCondDtoVo = new McsPermitOdowCondDtoVo();
                            if (i == 0 || !existSameCond(mcsPermitOdowCondDtoVos, mcsPermitOdowCondDtoVosConds[i]))
                            {
                                // Works on a copy made by AppUtil.MakeClone, then overwrites three
                                // flags. CondApplyF comes from the row of weight type N,
                                // CondApplyReducedF from the R row and CondApplyExceptionalF from
                                // the E row, each matched on trimmed, upper-cased EnText, FrText
                                // and Notes. Each Find needs a matching row for its weight type,
                                // because CondApplyF is read straight from its result.
                                odowCondDtoVo = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(mcsPermitOdowCondDtoVosConds[i], typeof(McsPermitOdowCondDtoVo));
                                odowCondDtoVo.CondApplyF = mcsPermitOdowCondDtoVosConds.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "N").CondApplyF;
                                odowCondDtoVo.CondApplyReducedF = mcsPermitOdowCondDtoVosConds.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "R").CondApplyF;
                                odowCondDtoVo.CondApplyExceptionalF = mcsPermitOdowCondDtoVosConds.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "E").CondApplyF;
                                mcsPermitOdowCondDtoVos.Add(odowCondDtoVo);

                            }
                        }
                        // Same merge as above for the non-standard ("N") group, producing
                        // mcsPermitOdowCondDtoVosNs.
                        for (int j = 0; j < mcsPermitOdowCondDtoVosCondRs.Count; j++)
                        {
                            McsPermitOdowCondDtoVo odowCondDtoVo = new McsPermitOdowCondDtoVo();
                            if (j == 0 || !existSameCond(mcsPermitOdowCondDtoVosNs, mcsPermitOdowCondDtoVosCondRs[j]))
                            {
                                odowCondDtoVo = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(mcsPermitOdowCondDtoVosCondRs[j], typeof(McsPermitOdowCondDtoVo));
                                odowCondDtoVo.CondApplyF = mcsPermitOdowCondDtoVosCondRs.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "N").CondApplyF;
                                odowCondDtoVo.CondApplyReducedF = mcsPermitOdowCondDtoVosCondRs.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "R").CondApplyF;
                                odowCondDtoVo.CondApplyExceptionalF = mcsPermitOdowCondDtoVosCondRs.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "E").CondApplyF;
                                mcsPermitOdowCondDtoVosNs.Add(odowCondDtoVo);

                            }
                        }
                        // Same merge for the ad-hoc ("A") group, producing
                        // mcsPermitOdowCondDtoVosAs.
                        for (int j = 0; j < mcsPermitOdowCondDtoVosCondAs.Count; j++)
                        {
                            McsPermitOdowCondDtoVo odowCondDtoVo = new McsPermitOdowCondDtoVo();
                            if (j == 0 || !existSameCond(mcsPermitOdowCondDtoVosAs, mcsPermitOdowCondDtoVosCondAs[j]))
                            {
                                odowCondDtoVo = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(mcsPermitOdowCondDtoVosCondAs[j], typeof(McsPermitOdowCondDtoVo));
                                odowCondDtoVo.CondApplyF = mcsPermitOdowCondDtoVosCondAs.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "N").CondApplyF;
                                odowCondDtoVo.CondApplyReducedF = mcsPermitOdowCondDtoVosCondAs.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "R").CondApplyF;
                                odowCondDtoVo.CondApplyExceptionalF = mcsPermitOdowCondDtoVosCondAs.Find(a => a.EnText.Trim().ToUpper() == odowCondDtoVo.EnText.Trim().ToUpper() && a.FrText.Trim().ToUpper() == odowCondDtoVo.FrText.Trim().ToUpper() && a.Notes.Trim().ToUpper() == odowCondDtoVo.Notes.Trim().ToUpper() && a.WeightType.Trim().ToUpper() == "E").CondApplyF;
                                mcsPermitOdowCondDtoVosAs.Add(odowCondDtoVo);
                            }
                        }
                    }
                    // For each standard row, finds the previous condition with the same
                    // PrismCondId, read from the row's hidden field. VCE rows are looked up in the
                    // merged list and other rows in the raw S list. FirstOrDefault returns the
                    // first match or null.
                    foreach (System.Web.UI.WebControls.GridViewRow odataItem in this.gvStandardConfm.Rows)
                    {
                        string hdfPrismCondId = ((System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfPrismCondId")).Value;
                        McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo = null;
                        if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                        {
                            mcsPermitOdowCondDtoVo = mcsPermitOdowCondDtoVos.Where(a => a.PrismCondId == hdfPrismCondId).FirstOrDefault();
                        }
                        else
                        {
                            mcsPermitOdowCondDtoVo = mcsPermitOdowCondDtoVosConds.Where(a => a.PrismCondId == hdfPrismCondId).FirstOrDefault();
                        }
                        System.Web.UI.WebControls.Label sequencenoConfm = odataItem.FindControl("lblSequenceNO") as System.Web.UI.WebControls.Label;
                        System.Web.UI.WebControls.Label selectConditionConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblSelectCondition");
                        System.Web.UI.WebControls.Label weightTypeNConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeN");
                        System.Web.UI.WebControls.HiddenField hdfWeightTypeNConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionN");
                        System.Web.UI.WebControls.Label weightTypeRConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeR");
                        System.Web.UI.WebControls.HiddenField hdfweightTypeRConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionR");
                        System.Web.UI.WebControls.Label weightTypeEConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeE");
                        System.Web.UI.WebControls.HiddenField hdfweightTypeEConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionE");
                        System.Web.UI.WebControls.Label condCategoryConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblCondCategory");
                        System.Web.UI.WebControls.Label enTextConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblEn");
                        System.Web.UI.WebControls.Label frTextConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblFr");
                        System.Web.UI.WebControls.Label notesConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblNotes");
                        // With no previous condition to match, the row is treated as new and every
                        // cell is painted red.
                        if (mcsPermitOdowCondDtoVo == null)
                        {

                            sequencenoConfm.ForeColor = System.Drawing.Color.Red;
                            selectConditionConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeNConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeRConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeEConfm.ForeColor = System.Drawing.Color.Red;
                            condCategoryConfm.ForeColor = System.Drawing.Color.Red;
                            enTextConfm.ForeColor = System.Drawing.Color.Red;
                            frTextConfm.ForeColor = System.Drawing.Color.Red;
                            notesConfm.ForeColor = System.Drawing.Color.Red;
                            
                        }
                        else
                        {
                            // The select-condition label must show the same text as the previous
                            // CondApplyF to stay black.
                            selectConditionConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyF.Equals(selectConditionConfm.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                            {
                                
                                // For VCE, each weight-type cell is checked against its hidden
                                // field value rather than its label. gvCondition_RowDataBound
                                // appends " : " and a caption to the label text, so that text
                                // would never equal the bare flag.
                                weightTypeNConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyF.Equals(hdfWeightTypeNConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                weightTypeRConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyReducedF.Equals(hdfweightTypeRConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                weightTypeEConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyExceptionalF.Equals(hdfweightTypeEConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            }
                            // && binds tighter than ||, so this reads as: (the select cell is red
                            // and the permit is not VCE) or (the permit is VCE and any weight-type
                            // cell is red). When the condition's choice changed, the whole row is
                            // marked red. Otherwise each remaining cell is compared on its own.
                            if (selectConditionConfm.ForeColor == System.Drawing.Color.Red && context.PermitCategory != ODOWConstants.PermitCategory.VCE || (context.PermitCategory == ODOWConstants.PermitCategory.VCE && (weightTypeNConfm.ForeColor == System.Drawing.Color.Red || weightTypeRConfm.ForeColor == System.Drawing.Color.Red || weightTypeEConfm.ForeColor == System.Drawing.Color.Red)))
                            {
                                
                                sequencenoConfm.ForeColor = System.Drawing.Color.Red;
                                condCategoryConfm.ForeColor = System.Drawing.Color.Red;
                                enTextConfm.ForeColor = System.Drawing.Color.Red;
                                frTextConfm.ForeColor = System.Drawing.Color.Red;
                                notesConfm.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                // Each cell is compared as text. RowSeqNbr is printed with
                                // ToString before comparing, and EnText, FrText and Notes have
                                // every \r and \n removed on both sides, so "A\r\nB" and "AB"
                                // count as equal. The comparison stays case-sensitive.
                                sequencenoConfm.ForeColor = mcsPermitOdowCondDtoVo.RowSeqNbr.ToString().Equals(sequencenoConfm.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                condCategoryConfm.ForeColor = mcsPermitOdowCondDtoVo.CondCategory.Equals(condCategoryConfm.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                enTextConfm.ForeColor = mcsPermitOdowCondDtoVo.EnText.Replace("\r", string.Empty).Replace("\n", string.Empty).Equals(enTextConfm.Text.Replace("\r", string.Empty).Replace("\n", string.Empty)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                frTextConfm.ForeColor = mcsPermitOdowCondDtoVo.FrText.Replace("\r", string.Empty).Replace("\n", string.Empty).Equals(frTextConfm.Text.Replace("\r", string.Empty).Replace("\n", string.Empty)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                notesConfm.ForeColor = mcsPermitOdowCondDtoVo.Notes.Replace("\r", string.Empty).Replace("\n", string.Empty).Equals(notesConfm.Text.Replace("\r", string.Empty).Replace("\n", string.Empty)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            }
                        }
                    }
                    // Same colouring for the non-standard rows. Here VCE rows use
                    // mcsPermitOdowCondDtoVosNs and the others the raw N list.
                    foreach (System.Web.UI.WebControls.GridViewRow odataItem in this.gvNonStandardConfm.Rows)
                    {
                        string hdfPrismCondId = ((System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfPrismCondId")).Value;
                        McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo = null;
                        if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                        {
                            mcsPermitOdowCondDtoVo = mcsPermitOdowCondDtoVosNs.Where(a => a.PrismCondId == hdfPrismCondId).FirstOrDefault();
                        }
                        else
                        {
                            mcsPermitOdowCondDtoVo = mcsPermitOdowCondDtoVosCondRs.Where(a => a.PrismCondId == hdfPrismCondId).FirstOrDefault();
                        }
                        System.Web.UI.WebControls.Label sequencenoConfm = odataItem.FindControl("lblSequenceNO") as System.Web.UI.WebControls.Label;
                        System.Web.UI.WebControls.Label selectConditionConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblSelectCondition");
                        System.Web.UI.WebControls.Label weightTypeNConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeN");
                        System.Web.UI.WebControls.HiddenField hdfWeightTypeNConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionN");
                        System.Web.UI.WebControls.Label weightTypeRConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeR");
                        System.Web.UI.WebControls.HiddenField hdfweightTypeRConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionR");
                        System.Web.UI.WebControls.Label weightTypeEConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeE");
                        System.Web.UI.WebControls.HiddenField hdfweightTypeEConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionE");
                        System.Web.UI.WebControls.Label condCategoryConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblCondCategory");
                        System.Web.UI.WebControls.Label enTextConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblEn");
                        System.Web.UI.WebControls.Label frTextConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblFr");
                        System.Web.UI.WebControls.Label notesConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblNotes");
                        // When PrismCondId finds nothing, a second lookup tries the raw N list for
                        // a row whose EnText and FrText equal the labels exactly. This fallback
                        // runs for VCE permits too, and it gives the standard grid no equivalent.
                        if (mcsPermitOdowCondDtoVo == null)
                        {
                            mcsPermitOdowCondDtoVo = mcsPermitOdowCondDtoVosCondRs.Where(a => a.EnText == enTextConfm.Text && a.FrText == frTextConfm.Text).FirstOrDefault();
                        }

                        if (mcsPermitOdowCondDtoVo == null)
                        {
                            
                            sequencenoConfm.ForeColor = System.Drawing.Color.Red;
                            selectConditionConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeNConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeRConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeEConfm.ForeColor = System.Drawing.Color.Red;
                            condCategoryConfm.ForeColor = System.Drawing.Color.Red;
                            enTextConfm.ForeColor = System.Drawing.Color.Red;
                            frTextConfm.ForeColor = System.Drawing.Color.Red;
                            notesConfm.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                    
                            selectConditionConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyF.Equals(selectConditionConfm.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                            {
                                
                                weightTypeNConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyF.Equals(hdfWeightTypeNConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                weightTypeRConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyReducedF.Equals(hdfweightTypeRConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                weightTypeEConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyExceptionalF.Equals(hdfweightTypeEConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            }
                            if (selectConditionConfm.ForeColor == System.Drawing.Color.Red && context.PermitCategory != ODOWConstants.PermitCategory.VCE || (context.PermitCategory == ODOWConstants.PermitCategory.VCE && (weightTypeNConfm.ForeColor == System.Drawing.Color.Red || weightTypeRConfm.ForeColor == System.Drawing.Color.Red || weightTypeEConfm.ForeColor == System.Drawing.Color.Red)))
                            {
                                
                                sequencenoConfm.ForeColor = System.Drawing.Color.Red;
                                condCategoryConfm.ForeColor = System.Drawing.Color.Red;
                                enTextConfm.ForeColor = System.Drawing.Color.Red;
                                frTextConfm.ForeColor = System.Drawing.Color.Red;
                                notesConfm.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                sequencenoConfm.ForeColor = mcsPermitOdowCondDtoVo.RowSeqNbr.ToString().Equals(sequencenoConfm.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                condCategoryConfm.ForeColor = mcsPermitOdowCondDtoVo.CondCategory.Equals(condCategoryConfm.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                enTextConfm.ForeColor = mcsPermitOdowCondDtoVo.EnText.Replace("\r", string.Empty).Replace("\n", string.Empty).Equals(enTextConfm.Text.Replace("\r", string.Empty).Replace("\n", string.Empty)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                frTextConfm.ForeColor = mcsPermitOdowCondDtoVo.FrText.Replace("\r", string.Empty).Replace("\n", string.Empty).Equals(frTextConfm.Text.Replace("\r", string.Empty).Replace("\n", string.Empty)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                notesConfm.ForeColor = mcsPermitOdowCondDtoVo.Notes.Replace("\r", string.Empty).Replace("\n", string.Empty).Equals(notesConfm.Text.Replace("\r", string.Empty).Replace("\n", string.Empty)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            }
                        }
                    }
                    // Ad-hoc rows are matched on CondId and CondVersion from hidden fields.
                    // Convert.ToInt32 runs once per candidate inside the lambda and throws
                    // FormatException if either value is not numeric.
                    foreach (System.Web.UI.WebControls.GridViewRow odataItem in this.gvAdHocConfm.Rows)
                    {
                        string hdfConditionId = ((System.Web.UI.WebControls.HiddenField)(odataItem.FindControl("hdfConditionId"))).Value;
                        string hdfConditionVersion = ((System.Web.UI.WebControls.HiddenField)(odataItem.FindControl("hdfConditionVersion"))).Value;
                        McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo = null;
                        if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                        {
                            mcsPermitOdowCondDtoVo = mcsPermitOdowCondDtoVosAs.Where(a => a.CondId == Convert.ToInt32(hdfConditionId) && a.CondVersion == Convert.ToInt32(hdfConditionVersion)).FirstOrDefault();
                        }
                        else
                        {
                            mcsPermitOdowCondDtoVo = mcsPermitOdowCondDtoVosCondAs.Where(a => a.CondId == Convert.ToInt32(hdfConditionId) && a.CondVersion == Convert.ToInt32(hdfConditionVersion)).FirstOrDefault();
                        }
                        // Ad-hoc rows have no category or notes cells, so only the sequence,
                        // selection, weight-type and text cells are coloured.
                        System.Web.UI.WebControls.Label sequencenoConfm = odataItem.FindControl("lblSequenceNo") as System.Web.UI.WebControls.Label;
                        System.Web.UI.WebControls.Label selectConditionConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblSelectCondition");
                        System.Web.UI.WebControls.Label weightTypeNConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeN");
                        System.Web.UI.WebControls.HiddenField hdfWeightTypeNConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionN");
                        System.Web.UI.WebControls.Label weightTypeRConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeR");
                        System.Web.UI.WebControls.HiddenField hdfweightTypeRConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionR");
                        System.Web.UI.WebControls.Label weightTypeEConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblWeightTypeE");
                        System.Web.UI.WebControls.HiddenField hdfweightTypeEConfm = (System.Web.UI.WebControls.HiddenField)odataItem.FindControl("hdfSelectConditionE");
                        System.Web.UI.WebControls.Label enTextConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblEn");
                        System.Web.UI.WebControls.Label frTextConfm = (System.Web.UI.WebControls.Label)odataItem.FindControl("lblFr");
                        if (mcsPermitOdowCondDtoVo == null)
                        {

                            sequencenoConfm.ForeColor = System.Drawing.Color.Red;
                            selectConditionConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeNConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeRConfm.ForeColor = System.Drawing.Color.Red;
                            weightTypeEConfm.ForeColor = System.Drawing.Color.Red;
                            enTextConfm.ForeColor = System.Drawing.Color.Red;
                            frTextConfm.ForeColor = System.Drawing.Color.Red;

                        }
                        else
                        {
                            selectConditionConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyF.Equals(selectConditionConfm.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                            {
                                
                                weightTypeNConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyF.Equals(hdfWeightTypeNConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                weightTypeRConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyReducedF.Equals(hdfweightTypeRConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                weightTypeEConfm.ForeColor = mcsPermitOdowCondDtoVo.CondApplyExceptionalF.Equals(hdfweightTypeEConfm.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            }
                            if (selectConditionConfm.ForeColor == System.Drawing.Color.Red && context.PermitCategory != ODOWConstants.PermitCategory.VCE || (context.PermitCategory == ODOWConstants.PermitCategory.VCE && (weightTypeNConfm.ForeColor == System.Drawing.Color.Red || weightTypeRConfm.ForeColor == System.Drawing.Color.Red || weightTypeEConfm.ForeColor == System.Drawing.Color.Red)))
                            {
                                sequencenoConfm.ForeColor = System.Drawing.Color.Red;
                                enTextConfm.ForeColor = System.Drawing.Color.Red;
                                frTextConfm.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                sequencenoConfm.ForeColor = mcsPermitOdowCondDtoVo.RowSeqNbr.ToString().Equals(sequencenoConfm.Text) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                enTextConfm.ForeColor = mcsPermitOdowCondDtoVo.EnText.Replace("\r", string.Empty).Replace("\n", string.Empty).Equals(enTextConfm.Text.Replace("\r", string.Empty).Replace("\n", string.Empty)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                frTextConfm.ForeColor = mcsPermitOdowCondDtoVo.FrText.Replace("\r", string.Empty).Replace("\n", string.Empty).Equals(frTextConfm.Text.Replace("\r", string.Empty).Replace("\n", string.Empty)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as an entry in the list has the same trimmed EnText, FrText, Notes
        /// and Category as dto, and false for an empty list. The comparison is case-sensitive.
        /// Because it scans the list linearly, the merge loops that call it grow quadratically with
        /// the number of rows. The strings must not be null, since Trim is called on each one.
        /// </summary>
        private bool existSameCond(List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos, McsPermitOdowCondDtoVo dto)
        {
            bool isExist = false;
            foreach (McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVoTemp in mcsPermitOdowCondDtoVos)
            {
                if (dto.EnText.Trim() == mcsPermitOdowCondDtoVoTemp.EnText.Trim() && dto.FrText.Trim() == mcsPermitOdowCondDtoVoTemp.FrText.Trim()
                            && dto.Notes.Trim() == mcsPermitOdowCondDtoVoTemp.Notes.Trim()
                            && dto.Category.Trim() == mcsPermitOdowCondDtoVoTemp.Category.Trim())
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }

        /// <summary>
        /// For data rows only, writes each weight-type label as its hidden flag value, " : ", and
        /// the localized Normal, Reduced or Exceptional caption. For example, a value of "Y" gives
        /// "Y : " followed by the Normal caption. Rows missing any of the three hidden fields are
        /// left as they are.
        /// </summary>
        protected void gvCondition_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                System.Web.UI.WebControls.HiddenField hdfCondId = (System.Web.UI.WebControls.HiddenField)e.Row.FindControl("hdfConditionId");
                System.Web.UI.WebControls.CheckBox chkSelectCondition = (System.Web.UI.WebControls.CheckBox)e.Row.FindControl("chkSelectCondition");
                System.Web.UI.WebControls.HiddenField hdfSelectConditionN = (System.Web.UI.WebControls.HiddenField)e.Row.FindControl("hdfSelectConditionN");
                System.Web.UI.WebControls.HiddenField hdfSelectConditionR = (System.Web.UI.WebControls.HiddenField)e.Row.FindControl("hdfSelectConditionR");
                System.Web.UI.WebControls.HiddenField hdfSelectConditionE = (System.Web.UI.WebControls.HiddenField)e.Row.FindControl("hdfSelectConditionE");
                // All three hidden fields must exist before any label is touched. The labels
                // themselves are then used without a null check, so a row with these hidden fields
                // must also contain all three labels.
                if (hdfSelectConditionN != null && hdfSelectConditionR != null && hdfSelectConditionE != null)
                {
                    System.Web.UI.WebControls.Label lblWeightTypeN = (System.Web.UI.WebControls.Label)e.Row.FindControl("lblWeightTypeN");
                    System.Web.UI.WebControls.Label lblWeightTypeR = (System.Web.UI.WebControls.Label)e.Row.FindControl("lblWeightTypeR");
                    System.Web.UI.WebControls.Label lblWeightTypeE = (System.Web.UI.WebControls.Label)e.Row.FindControl("lblWeightTypeE");

                    lblWeightTypeN.Text = hdfSelectConditionN.Value + " : " + Resources.Text.lblNormal;
                    lblWeightTypeR.Text = hdfSelectConditionR.Value + " : " + Resources.Text.lblReduced;
                    lblWeightTypeE.Text = hdfSelectConditionE.Value + " : " + Resources.Text.lblExceptional;
                }
            }
        }

    }
}
