/*
 * Validates the billing page before a permit is applied or billed, adding message-coded entries to
 * AppErrors collections rather than throwing. validateAll runs the checks in a fixed order: manual
 * adjustment, courier details, required documents, the payment attachment, comments, permit dates,
 * the weekend-travel rule, the 9-axle check and the rule-set edits. Later steps read state set by
 * earlier ones, such as the error count and the permit effective date. validateDocs also updates
 * the document grid rows and writes them back to the grid control. The custom validator handles
 * delivery and billing-date fields separately through the page-level appErrors collection.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Routing;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using PermitWebApp.UserControl;
using WebApp.UserControl;

#endregion

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        /// <summary>
        /// Checks courier details when the delivery method is courier; each problem adds its own
        /// message, so one call can add several errors.
        /// </summary>
        private void validateCour(AppErrors appErrors)
        {
            if (txtCourierName.Text.Trim() == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", Resources.Text.lblCourierName));
            }

            if (txtCourAccountNo.Text.Trim() == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", Resources.Text.lblCourierAccountNo));
            }

            // Strips the '-' and '_' characters, so only the typed characters are counted;
            // "555-123-45__" leaves 8 characters and fails the 10-character test below.
            String courPh = txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim();
            if (StringUtil.isBlank(courPh.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", Resources.Text.lblPhoneNoCourier));
            }

            // A phone number that is present but not exactly 10 characters long adds PERMITACC34
            // and ends the method. Digits are not checked here.
            if (StringUtil.isNotBlank(courPh.Trim()) && (courPh.Trim().Length != 10))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", Resources.Text.lblPhoneNoCourier));
                return;
            }
            if (StringUtil.isNotBlank(courPh.Trim()) && (courPh.Trim().Length != 10) && (txtCourExt.Text.Trim() != ""))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", Resources.Text.lblPhoneNoCourier));
                return;
            }
            // An extension without a phone number adds PERMITACC34 on top of the GEN4261 already
            // added above for the blank phone.
            if (StringUtil.isBlank(courPh.Trim()) && StringUtil.isNotBlank(txtCourExt.Text.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", Resources.Text.lblPhoneNoCourier));
                return;
            }
        }

        /// <summary>
        /// validate the permit required documents.
        /// </summary>
        /// <param name="appErrors" ></param>
        private void validateDocs(AppErrors appErrors)
        {
            // The supplement read here supplies the supplement type used to load the document
            // definitions and the route used for the ETR_407_F rule below.
            SessionContext context = ODOWSettings.SessionContext;

            ODSupplementDto suppDto =
                odowServiceLocator.getODSupplementService().getSupplement(context.getCan(), context.getPermitCd(),
                    context.getPermitCcYy(), context.PermitSupSeqNo, context.SupplementNbr,
                    context.PermitMm);

            Dictionary<String, String> documentNameList = null;

            List<McsPermitDefDocDto> docsDto =
                    odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, suppDto.SuppTypeInd);

            List<McsPermitDefDocDto> tranDocs = new List<McsPermitDefDocDto>();

            // Keeps the text before the first '-' of the hidden description, so "AB - something"
            // becomes "AB". Rule-set transaction types are compared with this value.
            var suppTypDesc = hdfSupplementTypDesc.Value.Split('-')[0].Trim();

            #region Transport Only

            List<System.Xml.Linq.XElement> sibbrRuleSetElements = new List<System.Xml.Linq.XElement>();

            List<String> docCodeListInxml = new List<string>();

            // Gathers every document code named by any rule-set element, without duplicates. A
            // rule whose transaction type matches and whose RefCode is TRANSDOCS picks the defined
            // documents with those names. A later matching rule replaces the selection made by an
            // earlier one.
            foreach (var tsbrXml in sibbrRuleSetElements)
            {
                GenUtil.Dto.OO.Vo.XMLDocBussinessRuleVO tsbr = odowServiceLocator.GetSpecialConditionService().XEelementToXMLDocBussinessRuleVO(tsbrXml, context);

                foreach (string item in tsbr.DocumentCodeList)
                {
                    if (docCodeListInxml.Count == 0)
                        docCodeListInxml.Add(item);
                    else if(!docCodeListInxml.Contains(item))
                        docCodeListInxml.Add(item);
                }

                if ((tsbr.XMLValCommonVOObj.TransType == suppTypDesc) && (tsbr.RefCode == "TRANSDOCS"))
                {
                    tranDocs = docsDto.Where(a => tsbr.DocumentCodeList.Any(b => b == a.DocName)).ToList();
                }
            }
            #endregion

            //validate 'LTOAP' document based on 'ETR_407_F' paramater  

            List<System.Xml.Linq.XElement> xmlEdits = odowServiceLocator.GetSpecialConditionService().GetRulsetCollectionByPermit(PermitGenUtil.Util.SpecConditionConstants.XmlValidation.XmlCollectionElement.PermitWarning, PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ExecutionType.ExecuteOnApply, context.PermitCd);

            // Only the warning rule sets run on apply for this permit code and carrying the
            // VALIDATEDOC reference code take part in the LTOAP check.
            if (xmlEdits.Count > 0)
            {
                xmlEdits = odowServiceLocator.GetSpecialConditionService().GetRulsetCollectionByRefCode(xmlEdits, "VALIDATEDOC", null).ToList();
            }

            foreach (var tsbrXml in xmlEdits)
            {
                GenUtil.Dto.OO.Vo.XMLGenericBussinessRuleVO tsbr = odowServiceLocator.GetSpecialConditionService().XEelementToXMLGenericBussinessRuleVO(tsbrXml, context);

                if (tsbr.XMLValCommonVOObj.TransType == suppTypDesc)
                {
                    // The route supplies ETR_407_F. Without a route record the parameter is
                    // Constants.NO, so the rule still runs with a defined value.
                    McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(suppDto.RouteUid);

                    List<PermitRuleParamVo> paramList = new List<PermitRuleParamVo>();
                    string etr407F = Constants.NO;
                    if (mcsPermitRouteDto != null)
                    {
                        etr407F = mcsPermitRouteDto.Etr407F.Trim();
                    }
                    paramList.Add(new PermitRuleParamVo { ParamName = "ETR_407_F", ParamValue = etr407F, DataType = "TEXT" });

                    var errorOccured = false;
                    odowServiceLocator.GetSpecialConditionService().ValidateXMLGenericBussinessRuleVO(tsbr, paramList, out errorOccured);
                    // When the rule reports an error, the LTOAP definition in docsDto is marked
                    // mandatory. This happens when no rule-set codes were gathered, or when the
                    // gathered codes include LTOAP. Because docsDto entries change in place, this
                    // step must run before the mandatory filters below.
                    if (errorOccured)
                    {
                        foreach (var editCode in tsbr.CodeList)
                        {
                            if(docCodeListInxml.Count > 0)
                            {
                                if (docCodeListInxml.Contains("LTOAP"))
                                {
                                    McsPermitDefDocDto d = docsDto.Find(a => a.DocName == "LTOAP");
                                    if (d != null)
                                    {
                                        d.IsMandatory = Constants.YES;
                                    }
                                }
                            }
                            else
                            {
                                McsPermitDefDocDto d = docsDto.Find(a => a.DocName == "LTOAP");
                                if (d != null)
                                {
                                    d.IsMandatory = Constants.YES;
                                }                            
                            }                            
                        }
                    }
                }
            }


            // Without rule-set elements, every mandatory defined document is required. Otherwise
            // the required list holds the mandatory transport documents plus the mandatory
            // documents that no rule names.
            if (sibbrRuleSetElements.Count == 0)
            {
                tranDocs = docsDto.Where(a => a.IsMandatory == "Y").ToList();
            }
            else
            {
                tranDocs = tranDocs.Where(a => a.IsMandatory == "Y").ToList();
                tranDocs.AddRange(docsDto.Where(a => !docCodeListInxml.Any(b => b == a.DocName) && a.IsMandatory == "Y").ToList());
            }


            if (tranDocs.Count > 0)
            {
                List<McsPermitDefDocDtoVo> rows = UCDocumentCollection1.GetRowsFromDocumentGrid();

                for (int i = 0; i < tranDocs.Count; i++)
                {
                    List<McsPermitDefDocDtoVo> tranList = null;

                    // SVDOC and OTHR act as families: any grid row whose name starts with them
                    // satisfies the requirement, so "OTHR2" counts for OTHR. Every other document
                    // must match by exact name.
                    if (!((tranDocs[i].DocName.Equals("SVDOC")) || (tranDocs[i].DocName.Equals("OTHR"))))
                    {
                        tranList = rows.Where(a => a.DocName == tranDocs[i].DocName).ToList();
                    }
                    else if (tranDocs[i].DocName.Equals("SVDOC"))
                    {
                        tranList = rows.Where(a => a.DocName.StartsWith("SVDOC")).ToList();
                    }
                    else if (tranDocs[i].DocName.Equals("OTHR"))
                    {
                        tranList = rows.Where(a => a.DocName.StartsWith("OTHR")).ToList();
                    }

                    // A required document whose name starts with SVDOC or OTHR but is not exactly
                    // that word is matched by exact name.
                    if (tranList.Count == 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", tranDocs[i].DocDesc));
                        continue;
                    }

                    // Only rows with status "O" are checked against the session's document map,
                    // using the key "DocName - DocDesc". A missing map or key adds GEN4261 with
                    // the document description.
                    for (int number = 0; number < tranList.Count; number++)
                    {
                        if (tranList[number].Status == "O")
                        {
                            documentNameList = context.getDocumentNameArray();
                            if (documentNameList != null)
                            {
                                if (!documentNameList.ContainsKey(((McsPermitDefDocDto)tranList[number]).DocName + " - " + ((McsPermitDefDocDto)tranList[number]).DocDesc))
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", ((McsPermitDefDocDto)tranList[number]).DocDesc));
                                }
                                else
                                {

                                    // On a match, every grid row with the same document name is
                                    // set to status "C". The map value, converted to an int,
                                    // becomes its reference number.
                                    foreach (McsPermitDefDocDtoVo item in rows)
                                    {
                                        if (((McsPermitDefDocDto)item).DocName.Equals(((McsPermitDefDocDto)tranList[number]).DocName))
                                        {
                                            item.Status = "C";
                                            item.DocumentRefNo = Convert.ToInt32(documentNameList[((McsPermitDefDocDto)tranList[number]).DocName + " - " + ((McsPermitDefDocDto)tranList[number]).DocDesc]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", ((McsPermitDefDocDto)tranList[number]).DocDesc));
                            }
                        }
                    }
                }

                // Writes the changed rows back into the document grid so the completed statuses
                // and reference numbers are shown.
                UCDocumentCollection1.fill(rows);
            }

        }

        /// <summary>
        /// Runs every billing check in order and adds to the three collections. The order matters:
        /// the weekend rule runs only while appErrors is still empty, and validatePermitDate may
        /// replace PermitEffDT before the 9-axle check reads it.
        /// </summary>
        private void validateAll(ODPermitDto odPermitDto, AppErrors appErrors, AppErrors appErrorsOverridable, AppErrors appWarnings, SessionContext context, bool isDateOverride)
        {
            if (StringUtil.isNotBlank(txtManualAdjAmt.Text))
            {
                // The manual adjustment is checked only when entered, with a precision of 7 and a
                // scale of 2.
                appErrors.addAppErrors(AppUtil.ValidateDecimal(txtManualAdjAmt.Text.Trim(), lblManualAdjAmt.Text, 7, 2));
            }

            if (ddlDeliveryMethod.SelectedValue == "C")
            {
                validateCour(appErrors);
            }

            validateDocs(appErrors);

            if (fuPmtAtt.HasFile)
            {
                try
                {
                    // Takes the text after the last dot of the file name and compares it exactly
                    // with "pdf"; "report.v2.pdf" gives "pdf" and passes.
                    String[] tokenized = System.IO.Path.GetFileName(fuPmtAtt.FileName).Split('.');
                    if (!tokenized[tokenized.Length - 1].Equals("pdf"))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4265", Resources.Text.lblPmtAttUpload));
                    }
                }
                catch (Exception e2)
                {
                    e2.ToString();
                }
            }

            // For the HPT function, at least one comment is required.
            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "HPT") && CommentView1.getCommentList().Count == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblComment));
            }

            // Passes skipDateCalculation as true. The call can set odPermitDto.PermitEffDT from
            // the first start date.
            validatePermitDate(odPermitDto, context, appErrors, true, isDateOverride);

            #region supp_September 27th 2013
            // The weekend rule applies only to single-trip permits, only when no error has been
            // added so far and only when no comment exists.
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE && appErrors.size() <= 0 && CommentView1.getCommentList().Count == 0)
            {
                DateTime DateTimeStart = StringUtil.ConvertToDateTime(txtStartDate1.Text);
                DateTime DateTimeEnd = StringUtil.ConvertToDateTime(txtEndDate1.Text);
                bool weekendfound = IsweekendInDateRange(DateTimeStart, DateTimeEnd);

                // The second and third date ranges are checked only while no weekend has been
                // found yet and either of their fields holds text.
                if (txtStartDate2.Text.Trim().Length > 0 || txtEndDate2.Text.Trim().Length > 0)
                {
                    if (!weekendfound)
                    {
                        DateTime DateTimeStart1 = StringUtil.ConvertToDateTime(txtStartDate2.Text);
                        DateTime DateTimeEnd1 = StringUtil.ConvertToDateTime(txtEndDate2.Text);
                        weekendfound = IsweekendInDateRange(DateTimeStart1, DateTimeEnd1);
                    }
                }

                if (txtStartDate3.Text.Trim().Length > 0 || txtEndDate3.Text.Trim().Length > 0)
                {
                    if (!weekendfound)
                    {
                        DateTime DateTimeStart1 = StringUtil.ConvertToDateTime(txtStartDate3.Text);
                        DateTime DateTimeEnd1 = StringUtil.ConvertToDateTime(txtEndDate3.Text);
                        weekendfound = IsweekendInDateRange(DateTimeStart1, DateTimeEnd1);
                    }
                }


                // Both operands of '&' are plain booleans. The fee rule applies when weekend
                // travel is flagged and any checked range covers a Saturday or Sunday.
                if (StringUtil.equalsIgnoreCase(odPermitDto.WeekendTravelF, Constants.YES) & weekendfound)
                {
                    ODSupplementDto suppDto =
                    odowServiceLocator.getODSupplementService().getSupplement(context.getCan(), context.getPermitCd(),
                        context.getPermitCcYy(), context.PermitSupSeqNo, context.SupplementNbr,
                        context.PermitMm);

                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(suppDto.LdUid);

                    McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(suppDto.RouteUid);
                    Boolean isEligibleForUnlimitied = false;

                    // For the CPT function, or when there is no route, eligibility is not looked
                    // up and stays false.
                    if(!StringUtil.equalsIgnoreCase(context.IrpFunction, "CPT") && mcsPermitRouteDto != null)//MSP-Modify Permit(27-OCT-2021)
                    {
                        isEligibleForUnlimitied = odowServiceLocator.getPermitService().SingleTripWeekendEligibleCheck(StringUtil.ConvertToDateTime(txtStartDate1.Text), mcsPermitOdowLoadDimDto, mcsPermitRouteDto.LaneType, context);
                    }

                    // GEN4310 is added unless the trip is eligible or the permit code is one of
                    // the two listed general-load subtypes.
                    if (!isEligibleForUnlimitied && (!StringUtil.equalsIgnoreCaseOr(context.PermitCd, new[] { ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED })))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4310", Resources.Text.lblComment, Resources.Text.lblWaivingFee));
                    }
                }
            }
            #endregion
            // for 6th and 9th axle unlimited (September 09, 2019)
            appErrors.addAppErrors(odowServiceLocator.getPermitService().SVC9AxlePermitValidation(context, Convert.ToInt32(odPermitDto.IdenticalPermits), StringUtil.ConvertToDateTime(odPermitDto.PermitEffDT)));
            // The rule-set edits run last and can add to the error, overridable-error and warning
            // collections.
            validateEdits(appErrors, appErrorsOverridable, appWarnings, context, odPermitDto);

        }

        /// <summary>
        /// Walks each day from startDate to startDate plus the whole days between the two dates,
        /// inclusive. A Friday start with an end on the following Sunday gives a dayCount of 2 and
        /// checks Friday, Saturday and Sunday, so the result is true. An end before the start gives
        /// a negative count, no iterations and false.
        /// </summary>
        public bool IsweekendInDateRange(DateTime startDate, DateTime endDate)
        {
            bool hasWeekend = false;
            TimeSpan span = endDate - startDate;
            int dayCount = span.Days;
            for (int i = 0; i <= dayCount; i++)
            {
                DateTime day = startDate.AddDays(i);
                DayOfWeek currentDayOfWeek = day.DayOfWeek;
                if (currentDayOfWeek == DayOfWeek.Sunday || currentDayOfWeek == DayOfWeek.Saturday)
                {
                    hasWeekend = true;
                }
            }
            return hasWeekend;
        }
        /// <summary>
        /// For single-trip permits, validates the first start date and, when it is acceptable,
        /// moves it into PermitEffDT before calling fillSinglePermitDates with the previous
        /// effective date. For annual permits, only a past effective date on a new or replacement
        /// supplement is rejected.
        /// </summary>
        private void validatePermitDate(ODPermitDto odPermitDto, SessionContext context, AppErrors appErrors, bool skipDateCalculation, bool isDateOverride)
        {
            ODSupplementDto ODSupplementDto =
                odowServiceLocator.getODSupplementService().getSupplement(context.getCan(), context.getPermitCd(),
                    context.getPermitCcYy(), context.PermitSupSeqNo, context.SupplementNbr,
                    context.PermitMm);

            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                AppErrors uiErrors = AppUtil.ValidateDate(Resources.Text.lblStartDate1, txtStartDate1.Text.Trim());
                if (uiErrors.size() > 0)
                {
                    appErrors.addAppErrors(uiErrors);
                }
                else
                {
                    // On a hold permit the start date box becomes read-only once the date is
                    // valid.
                    if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), ODOWConstants.PermitSupplementType.HOLD_PERMIT))
                    {
                        txtStartDate1.ReadOnly = true;
                    }

                    // Here a past start date is rejected only for a new permit that is not yet
                    // invoiced. The invoiced case is handled by
                    // validateSingleStartDateWhenInvoice, which always runs after this block.
                    if (StringUtil.ConvertToDateTime(txtStartDate1.Text.Trim()).Date < DateTime.Now.Date && ODSupplementDto.SuppStateInd != ODOWConstants.SupplementStatusCode.INVOICED && StringUtil.equalsIgnoreCaseOr(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT))
                    {
                        #region Function: START DATE VALIDATION - Modified error message
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT08", Resources.Text.lblStartDate1));
                        #endregion
                    }
                    else
                    {
                        // Keeps the effective date held before the overwrite so
                        // fillSinglePermitDates receives both the old and the new value.
                        DateTime saveDate = odPermitDto.PermitEffDT;

                        odPermitDto.PermitEffDT = StringUtil.ConvertToDateTime(txtStartDate1.Text);

                        fillSinglePermitDates(isDateOverride, odPermitDto, ODSupplementDto, skipDateCalculation, saveDate);
                    }
                }

                validateSingleStartDateWhenInvoice(odPermitDto, ODSupplementDto, context, appErrors);
            }
            else if (!StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE))
            { //annual date validation - 18/07/2020
                if (StringUtil.equalsIgnoreCaseOr(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.REPLACEMENT))
                {
                    if (odPermitDto.PermitEffDT.Date < DateTime.Now.Date)
                    {
                        // A past date adds GEN4328 on a replacement supplement and GEN4312 on a
                        // new permit.
                        if (StringUtil.equalsIgnoreCaseOr(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.REPLACEMENT))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4328", Resources.Text.lblStartDate));
                        }
                        else appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4312", Resources.Text.lblStartDate));
                    }
                }
            }
        }

        /// <summary>
        /// Handles invoiced single-trip supplements. A past start date is rejected on a new permit.
        /// On an amendment it is rejected only when it differs from the stored permit's effective
        /// date.
        /// </summary>
        private void validateSingleStartDateWhenInvoice(ODPermitDto odPermitDto, ODSupplementDto ODSupplementDto, SessionContext context, AppErrors appErrors)
        {
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                AppErrors uiErrors = AppUtil.ValidateDate(Resources.Text.lblStartDate, txtStartDate1.Text.Trim());
                // An invalid start date leaves StartDate at DateTime.MinValue. That value is
                // earlier than today, so an invalid date on an invoiced new permit also adds
                // PERMIT08 here.
                DateTime StartDate = DateTime.MinValue;
                if (uiErrors.size() == 0)
                {
                    StartDate = StringUtil.ConvertToDateTime(txtStartDate1.Text.Trim());
                }

                if (StartDate.Date < DateTime.Now.Date && ODSupplementDto.SuppStateInd == ODOWConstants.SupplementStatusCode.INVOICED && StringUtil.equalsIgnoreCase(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT))
                {
                    #region Function : START DATE VALIDATION - Modified error message
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT08", Resources.Text.lblStartDate1));
                    #endregion
                }

                if (StartDate.Date < DateTime.Now.Date && ODSupplementDto.SuppStateInd == ODOWConstants.SupplementStatusCode.INVOICED && StringUtil.equalsIgnoreCase(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                {
                    // Loads the saved permit so an amendment can keep its original past start date
                    // unchanged.
                    ODPermitDto permit = odowServiceLocator.getPermitService().getPermitDto(context.getCan(), context.getPermitCd(), (int)context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);

                    if (StartDate.Date != permit.PermitEffDT.Date)
                    {
                        #region Function : START DATE VALIDATION - Modified error message
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT08", Resources.Text.lblStartDate1));
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Builds a supplement and an invoice from the session. The user id is trimmed and
        /// upper-cased, and the same timestamp is stamped on both.
        /// </summary>
        private void monthlyBillingProcess(ODSupplementDto odSuppDto, SessionContext irpSessionContext)
        {

            DateTime currentDateTime = DateTime.Now;

            string userId = irpSessionContext.getUserId().ToString();

            ODSupplementDto suppDto = convertToODSupplementDto(irpSessionContext, userId.Trim().ToUpper());

            EntInvoiceDto invoiceDto = convertToEntInvoiceDto(irpSessionContext, suppDto);

            // The invoice amount due is the supplement's admin fee as a decimal; a fee of zero
            // gives decimal zero.
            invoiceDto.InvoiceAmtDueCad = suppDto.getAdminFeeAmount() == 0 ? Convert.ToDecimal(0) : Convert.ToDecimal(suppDto.getAdminFeeAmount());

            invoiceDto.setAccountNo(irpSessionContext.getPermitAccountNo());

            suppDto.setLastUpdTs(currentDateTime);
            suppDto.setLastUpdUserId(userId.Trim().ToUpper());
            invoiceDto.setLastUpdTs(currentDateTime);
            invoiceDto.setLastUpdUserId(userId.Trim().ToUpper());
        }

        /// <summary>
        /// Clears the session's current action before leaving, then sends the user to the main menu
        /// by its encrypted page key.
        /// </summary>
        protected void QuitBtn_Click(Object sender, EventArgs e)
        {
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Server-side check of the delivery and billing-date fields. It adds to the page-level
        /// appErrors collection and marks the validator invalid with the combined message when any
        /// error is present.
        /// </summary>
        protected void CustomValidatorBilling_ServerValidate(Object source, ServerValidateEventArgs args)
        {
            SessionContext context = (SessionContext)ODOWSettings.SessionContext;

            // Delivery details are checked only when their panel is visible. Fax ("F") needs a
            // number, while email or mail ("E" or "M") needs at least one address from
            // GetEmailList.
            if (pnlDeliveryDet.Visible)
            {
                if (ElecDelDdl.SelectedValue == "F")
                {
                    String replaceCharPhNo = txtFax.Text.Replace("-", "").Replace("_", "").Trim();
                    if (replaceCharPhNo.Trim().Length == 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblFaxNo));
                    }
                    // A fax number that is entered can add both the non-numeric message and the
                    // 10-character length message.
                    if (replaceCharPhNo.Trim().Length > 0)
                    {
                        if (!StringUtil.isNumeric(replaceCharPhNo))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL10"));
                        }
                        if (replaceCharPhNo.Trim().Length != 10)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblFaxNo));
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(ElecDelDdl.SelectedValue, new[] { "E", "M" }))
                {
                    if (GetEmailList(false).Count == 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4291", Resources.Text.lblEmail));
                    }
                }
            }

            appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblBillingDt, billingDtTxt.Text.Trim()));
            if (txtStartDate.Visible && txtEndDate.Visible)
            {
                // Property 102 of the permit definition controls the date-order check. Start after
                // end is rejected unless the definition is missing or its value is "N".
                CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                    .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 102, context.PermitSeqNbr);

                if (cdPermitDefinitionDto != null && cdPermitDefinitionDto.PropertyValue != "N" && StringUtil.ConvertToDateTime(txtStartDate.Text) > StringUtil.ConvertToDateTime(txtEndDate.Text))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL20", Resources.Text.lblEndDate, Resources.Text.lblStartDate));
                }
            }
            // When no error is extracted, args.IsValid is left as it was, so the validator passes.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                args.IsValid = false;
                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
        }

        /// <summary>
        /// Re-applies the delivery type from the session whenever the electronic delivery choice
        /// changes.
        /// </summary>
        protected void ElecDelDdl_SelectedIndexChanged(Object sender, EventArgs e)
        {
            SessionContext context = UtilSettings.SessionContext;

            setDeliveryType(context);
        }
    }
}
