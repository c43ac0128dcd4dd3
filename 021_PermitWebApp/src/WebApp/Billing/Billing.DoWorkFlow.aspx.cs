/*
 * Decides whether a permit supplement goes to a review queue or is approved. Along the way it
 * appends work queue reasons to the caller's list, each with English and French text and a value
 * of Y, N or APPROVED. It reads permit definition properties, account data and the rule validation
 * services into the flags on workflowParamVo, then combines those flags into the return value. An
 * extension (SuppTypeInd CPR) is compared against the previous supplement and its permit. A reason
 * whose condition has not changed is marked APPROVED and its flag cleared. The result sets
 * odPermitDto.PermitAppStatus to "HL", "S" or "A" and stamps AppStatusDate.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using AjaxControlToolkit;
using GenServiceLayer;
using GenUtil.dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using Resources;
using GenUtil.Dto.Routing;
using GenServiceLayer.service;
using PermitServiceLayer;
using OdFeeDllProject;

#region VO using statements

#endregion VO using statements

#endregion Using Directives

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        #region Methods

        //do Workflow
        private bool doWorkFlow(AppErrors Errors, SessionContext context, ODSupplementDto oDsupplementDto,
          ODPermitDto odPermitDto, WorkflowParamVo workflowParamVo, ref List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, ref bool QueueHoldDays_F)
        {
            // Starts false and is set true only by the combined flag test near the end. Its final
            // value is both the return value and the choice of application status.
            bool forwardToReview = false;


            // The work queue record is fetched only for a supplement that already has a queue id.
            // A QueueId of zero or below leaves it null, so the early return below cannot fire.
            ODWorkQueueDto odWorkQueueDto = null;
            if (oDsupplementDto.QueueId > 0)
            {
                odWorkQueueDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(oDsupplementDto.QueueId);
            }
            // An existing queue entry with Status "A" ends the method at once and returns false.
            // The reasons list, the workflow flags and the permit status are then left exactly as
            // the caller passed them.
            if (odWorkQueueDto != null && odWorkQueueDto.Status == "A") { return false; }

            // Both stay null unless the supplement is an extension (CPR). Every later read of
            // their members sits behind the same CPR test on oDsupplementDto.SuppTypeInd.
            // Elsewhere they are only passed along to the rule services.
            ODSupplementDto prevsupplement = null;
            ODPermitDto prevPermitDto = null;

            //**Extension
            if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, ODOWConstants.CPR))
            {
                // The previous supplement is found from the current supplement's account, permit
                // code, year, sequence, month and supplement number. Its history record is then
                // converted into a permit dto, so the extension checks compare against the permit
                // data as it was before this change.
                prevsupplement = odowServiceLocator.getODSupplementService().getPrevsupplement(oDsupplementDto.AccountNbr, oDsupplementDto.PermitCode,
                          oDsupplementDto.PermitYear, oDsupplementDto.SupplimentSeqNbr, oDsupplementDto.PermitMm, oDsupplementDto.SuppNbr);
                ODPermitHistDto odPermitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(prevsupplement.AccountNbr,
                    prevsupplement.PermitCode, prevsupplement.PermitYear, prevsupplement.getSupplimentSeqNbr(), prevsupplement.PermitMm, (int)prevsupplement.SuppNbr);
                prevPermitDto = odowServiceLocator.getPermitService().convertToPermitDto(odPermitHistDto);

            }

            //**
            AppErrors appErrorsForwardToHO = new AppErrors();
            // These two collections are filled by validateForword and validateForwardXML. Their
            // sizes decide ForwardToHOFlag and ForwardToIssuerFlag further down, so both must be
            // created before either validation runs.
            AppErrors appErrorsForwardToIssuer = new AppErrors();
            // This is the out value of validateForwardXML and is set nowhere else. When the
            // supplement type skips the validation block it stays false, and SuperLoadAutoIssuance
            // and the permit category keep the values they came in with.
            bool superLoadAutoIssuance = false;


            // Five definition properties are read for the current permit code and definition
            // sequence. Any of them may come back null. Each use checks for null before copying
            // PropertyValue into workflowParamVo, so a missing property leaves the flag value the
            // caller set.
            CdPermitDefinitionService cdPermitDefinitionService = odowServiceLocator.getCdPermitDefinitionService();
            
            CdPermitDefinitionDto cdPermitDefinitionDtoappTypeAutoIssue =
                cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 120, context.PermitSeqNbr);
            CdPermitDefinitionDto cdPermitDefinitionDtoApplTypeAlwaysAutoRenewal =
                cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 123, context.PermitSeqNbr);
            CdPermitDefinitionDto cdPermitDefinitionDtoApplTypeAlwaysAutoReplacement =
                cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 140, context.PermitSeqNbr);
            CdPermitDefinitionDto cdPermitDefinitionDtoApplFlagAlwaysHO =
                cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 121, context.PermitSeqNbr);
            CdPermitDefinitionDto cdPermitDefinitionDtoApplFlagAlwaysTB =
                cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 122, context.PermitSeqNbr);

            //**CHECK FOR HQ FORWARD
            ODAccountDto odAccountDto = PermitServiceLayer.Service.odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(context.getCan());
            // The review flag takes the account's ViolationF. When no account matches
            // context.getCan(), the flag keeps the value already on workflowParamVo.
            if (odAccountDto != null)
            {
                workflowParamVo.SublectToReviewFlag = odAccountDto.ViolationF;
            }


            //**
            /*Fr*/CultureInfo cultureFr = new CultureInfo("fr-FR");
            CultureInfo cultureEnglish = new CultureInfo("en-US");
            // The review reason is always added, before any other reason from this method, and its
            // value mirrors SublectToReviewFlag as set just above.
            mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
            {
                ReasonEnText = Text.ResourceManager.GetString("lblHQReviewRequired", cultureEnglish),
                ReasonFrText = Text.ResourceManager.GetString("lblHQReviewRequired", cultureFr),
                ReasonValue = workflowParamVo.SublectToReviewFlag
            });

            //** Check for VoilationFlag change during extensions
            if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, ODOWConstants.CPR)
                && workflowParamVo.SublectToReviewFlag == Constants.YES)
            {
                ODAccountDto currentOdAccountDto = PermitServiceLayer.Service.odowServiceLocator.getAccountService().getODAccountDtoByAccountNbrUid(prevPermitDto.AccountNbr,
                    prevPermitDto.AccUID);
                if (StringUtil.equalsIgnoreCase(odAccountDto.ViolationF, currentOdAccountDto.ViolationF))
                {
                    // The lookup takes the first reason whose English text matches. That can
                    // include an entry the caller had already placed in the list before this call.
                    McsWorkQueueReasonsDto violationriseReviewReason = mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == Text.ResourceManager.GetString("lblHQReviewRequired",
                        cultureEnglish)).FirstOrDefault();
                    violationriseReviewReason.ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                    workflowParamVo.SublectToReviewFlag = Constants.NO;
                }
            }

            //**
            if (context.CurrentAction.ToUpper().Equals(ODOWConstants.AutomatedIssuance.RWC))
            {
                if (cdPermitDefinitionDtoApplTypeAlwaysAutoRenewal != null) workflowParamVo.AlwaysAutoIssuerRenewalFlag = cdPermitDefinitionDtoApplTypeAlwaysAutoRenewal.PropertyValue;
                //Add Queue Reason for Always Auto issuance for renewal
                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                {
                    ReasonEnText = Text.ResourceManager.GetString("lblAutoIssuanceRenwl", cultureEnglish),
                    ReasonFrText = Text.ResourceManager.GetString("lblAutoIssuanceRenwl", cultureFr),
                    ReasonValue = workflowParamVo.AlwaysAutoIssuerRenewalFlag.Equals(Constants.NO) ? Constants.YES : Constants.NO
                });
                if (cdPermitDefinitionDtoApplTypeAlwaysAutoRenewal != null)
                    cdPermitDefinitionDtoApplTypeAlwaysAutoRenewal.PropertyValue.ToUpper().Equals(Constants.YES);
            }

            // The replacement action follows the same pattern as renewal.
            // AlwaysAutoIssuerReplacementFlag "N" yields a "Y" reason here and forces
            // ForwardToHOFlag later; any other value yields "N".
            if (context.CurrentAction.ToUpper().Equals(ODOWConstants.AutomatedIssuance.RPT))
            {
                if (cdPermitDefinitionDtoApplTypeAlwaysAutoReplacement != null) workflowParamVo.AlwaysAutoIssuerReplacementFlag = cdPermitDefinitionDtoApplTypeAlwaysAutoReplacement.PropertyValue;
                //Add Queue Reason for Always Auto issuance for replacement
                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                {
                    ReasonEnText = Text.ResourceManager.GetString("lblAutoIssuanceRepl", cultureEnglish),
                    ReasonFrText = Text.ResourceManager.GetString("lblAutoIssuanceRepl", cultureFr),
                    ReasonValue = workflowParamVo.AlwaysAutoIssuerReplacementFlag.Equals(Constants.NO) ? Constants.YES : Constants.NO
                });

                if (cdPermitDefinitionDtoApplTypeAlwaysAutoReplacement != null)
                    cdPermitDefinitionDtoApplTypeAlwaysAutoReplacement.PropertyValue.ToUpper().Equals(Constants.YES);
            }
            // The application number is put on the context before the rule services below receive
            // that context.
            context.ApplNbr = oDsupplementDto.ApplicationNbr;
            //Bulk Project changes
            if (!StringUtil.equalsIgnoreCaseOr(oDsupplementDto.SuppTypeInd,
                new string[]{ODOWConstants.AutomatedIssuance.HPT,
                    ODOWConstants.AutomatedIssuance.CPT,
                    ODOWConstants.AutomatedIssuance.RWC,
                    ODOWConstants.AutomatedIssuance.RPT,
                    PermitConstants.BULK_HPT}))
            {
                if (cdPermitDefinitionDtoappTypeAutoIssue != null)
                    workflowParamVo.AlwaysAutoIssuerFlag = cdPermitDefinitionDtoappTypeAutoIssue.PropertyValue;

                if (cdPermitDefinitionDtoApplFlagAlwaysHO != null)
                    workflowParamVo.AlwaysToHOFalg = cdPermitDefinitionDtoApplFlagAlwaysHO.PropertyValue;

                if (cdPermitDefinitionDtoApplFlagAlwaysTB != null)
                    workflowParamVo.AlwaysToThunderBayFalg = cdPermitDefinitionDtoApplFlagAlwaysTB.PropertyValue;

                // The auto-issuance reason inverts its flag (N becomes Y), while the next two
                // reasons copy AlwaysToHOFalg and AlwaysToThunderBayFalg as they are. A "Y" reason
                // value means the condition applies to this supplement.
                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                {
                    ReasonEnText = Text.ResourceManager.GetString("lblAutoIssuance", cultureEnglish),
                    ReasonFrText = Text.ResourceManager.GetString("lblAutoIssuance", cultureFr),
                    ReasonValue = workflowParamVo.AlwaysAutoIssuerFlag.Equals(Constants.NO) ? Constants.YES : Constants.NO
                });

                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                {
                    ReasonEnText = Text.ResourceManager.GetString("lblForwardToHeadOffice", cultureEnglish),
                    ReasonFrText = Text.ResourceManager.GetString("lblForwardToHeadOffice", cultureFr),
                    ReasonValue = workflowParamVo.AlwaysToHOFalg
                });

                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                {
                    ReasonEnText = Text.ResourceManager.GetString("lblForwToThunderBay", cultureEnglish),
                    ReasonFrText = Text.ResourceManager.GetString("lblForwToThunderBay", cultureFr),
                    ReasonValue = workflowParamVo.AlwaysToThunderBayFalg
                });

                // For an extension whose current definition says AlwaysAutoIssuerFlag NO, the same
                // property is read for the previous supplement's permit code and definition
                // sequence. If that value was also NO, or no property exists, the reason is
                // APPROVED and the flag becomes YES. The extension then avoids the HO forcing that
                // a NO flag triggers for non-automated actions.
                if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, ODOWConstants.CPR))
                {
                    if (workflowParamVo.AlwaysAutoIssuerFlag == Constants.NO)
                    {
                        CdPermitDefinitionDto cdPermitDefinitionDtoPrevapptype = cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                            prevsupplement.PermitCode, 120, prevsupplement.PermitDefSeqNbr);
                        if (cdPermitDefinitionDtoPrevapptype != null)
                        {
                            if (cdPermitDefinitionDtoPrevapptype.PropertyValue == Constants.NO)
                            {
                                mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == Text.ResourceManager.GetString("lblAutoIssuance", cultureEnglish)).FirstOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                                workflowParamVo.AlwaysAutoIssuerFlag = Constants.YES;
                            }
                        }
                        else
                        {
                            mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == Text.ResourceManager.GetString("lblAutoIssuance", cultureEnglish)).FirstOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                            workflowParamVo.AlwaysAutoIssuerFlag = Constants.YES;
                        }
                    }


                    // HO routing already required by the previous supplement's definition is not
                    // raised again. When both the current and previous values are YES, the reason
                    // is APPROVED and AlwaysToHOFalg is set to NO.
                    if (workflowParamVo.AlwaysToHOFalg == Constants.YES)
                    {
                        CdPermitDefinitionDto cdPermitDefinitionDtoPrevAlwaysHO =
                        cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, prevsupplement.PermitCode, 121, prevsupplement.PermitDefSeqNbr);
                        if (cdPermitDefinitionDtoPrevAlwaysHO != null && cdPermitDefinitionDtoPrevAlwaysHO.PropertyValue == Constants.YES)
                        {
                            mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == Text.ResourceManager.GetString("lblForwardToHeadOffice", cultureEnglish)).FirstOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                            workflowParamVo.AlwaysToHOFalg = Constants.NO;
                        }
                    }

                    // Same rule for Thunder Bay routing. Only a YES on both the current and
                    // previous definitions approves the reason and clears AlwaysToThunderBayFalg.
                    // A missing previous property leaves the flag YES.
                    if (workflowParamVo.AlwaysToThunderBayFalg == Constants.YES)
                    {
                        CdPermitDefinitionDto cdPermitDefinitionDtoPrevAlwaysTB =
                        cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, prevsupplement.PermitCode, 122, prevsupplement.PermitDefSeqNbr);
                        if (cdPermitDefinitionDtoPrevAlwaysTB != null && cdPermitDefinitionDtoPrevAlwaysTB.PropertyValue == Constants.YES)
                        {
                            mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == Text.ResourceManager.GetString("lblForwToThunderBay", cultureEnglish)).FirstOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                            workflowParamVo.AlwaysToThunderBayFalg = Constants.NO;
                        }
                    }
                }

                // Rule parameters come from the special condition service and are then overlaid
                // with values from the page's permit dto. Both steps must run before validation
                // reads the parameters.
                List<PermitRuleParamVo> permitRuleParamVos = odowServiceLocator.GetSpecialConditionService
                  ().getStaticParameters(context, oDsupplementDto);
                setParamerFromPageData(permitRuleParamVos, odPermitDto);

                List<PermitRuleParamVo> prevPermitRuleParamVos = null;
                // Extensions build a second parameter set from the previous supplement and permit
                // so the validators can compare old and new. For any other type it stays null and
                // is passed as null.
                if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, ODOWConstants.CPR))
                {
                    prevPermitRuleParamVos = odowServiceLocator.GetSpecialConditionService().getStaticParameters(context, prevsupplement);
                    setParamerFromPageData(prevPermitRuleParamVos, prevPermitDto);
                }

                //**
                validateForword(Errors, appErrorsForwardToHO, appErrorsForwardToIssuer, context, oDsupplementDto, permitRuleParamVos,
                  mcsWorkQueueReasonsDtos, prevPermitRuleParamVos, prevsupplement);

                odowServiceLocator.GetSpecialConditionService().validateForwardXML(Errors, appErrorsForwardToHO, appErrorsForwardToIssuer,
                  context, permitRuleParamVos, oDsupplementDto, out superLoadAutoIssuance, mcsWorkQueueReasonsDtos,false, prevPermitRuleParamVos, prevsupplement, prevPermitDto);
            }


            // The collections are stored on the vo. Each forward flag is then overwritten from its
            // collection: YES when the collection holds at least one error, NO when it is empty.
            // For example, one HO error and no issuer errors give ForwardToHOFlag Y and
            // ForwardToIssuerFlag N.
            workflowParamVo.apperrorsForwardToHO = appErrorsForwardToHO;
            workflowParamVo.appErrorsForwardToIssuer = appErrorsForwardToIssuer;
            if (appErrorsForwardToHO.size() > 0)
            {
                workflowParamVo.ForwardToHOFlag = Constants.YES;
            }
            else
            {
                workflowParamVo.ForwardToHOFlag = Constants.NO;
            }
            if (appErrorsForwardToIssuer.size() > 0)
            {
                workflowParamVo.ForwardToIssuerFlag = Constants.YES;
            }
            else
            {
                workflowParamVo.ForwardToIssuerFlag = Constants.NO;
            }
            // This only ever sets YES. A NO outcome leaves whatever value SuperLoadAutoIssuance
            // already held.
            if (superLoadAutoIssuance) workflowParamVo.SuperLoadAutoIssuance = Constants.YES;
            //Bulk Project changes
            if (!StringUtil.equalsIgnoreCaseOr(context.CurrentAction.ToUpper(),
                new string[]{ODOWConstants.AutomatedIssuance.HPT,
                    ODOWConstants.AutomatedIssuance.CPT,
                    ODOWConstants.AutomatedIssuance.RWC,
                    ODOWConstants.AutomatedIssuance.RPT,
                    PermitConstants.BULK_HPT}))

            {
                odowServiceLocator.getMcsPermitLoadChartService().CheckLoadFordwordToIssuer(context, oDsupplementDto, workflowParamVo, mcsWorkQueueReasonsDtos);
            }
            // A review flag still Y after the extension check forces HO forwarding. Because this
            // comes after the error-based assignment, it overrides an N from an empty HO error
            // collection.
            if (workflowParamVo.SublectToReviewFlag == "Y")
            {
                workflowParamVo.ForwardToHOFlag = "Y";
            }
            // An extension entered by a non-internal user is always forwarded to HO. It also gets
            // the external amendment reason with value Y; this reason has no approval path in this
            // method.
            if (context.CurrentAction.ToUpper() == ODOWConstants.ExtensionIndicator.CPR && !context.IsInternal)
            {
                workflowParamVo.ForwardToHOFlag = "Y";
                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                {
                    ReasonEnText = Text.ResourceManager.GetString("lblAmendExternal", cultureEnglish),
                    ReasonFrText = Text.ResourceManager.GetString("lblAmendExternal", cultureFr),
                    ReasonValue = "Y"
                });
            }
            //Bulk Project changes
            if (!StringUtil.equalsIgnoreCaseOr(context.CurrentAction.ToUpper(),
                new string[]{ODOWConstants.AutomatedIssuance.HPT,
                    ODOWConstants.AutomatedIssuance.CPT,
                    ODOWConstants.AutomatedIssuance.RWC,
                    ODOWConstants.AutomatedIssuance.RPT,
                    PermitConstants.BULK_HPT})
            && workflowParamVo.AlwaysAutoIssuerFlag == "N")
            {
                workflowParamVo.ForwardToHOFlag = "Y";
            }

            //**
            /// getting category from session [is stored when application initiated and when user policy is loaded into application]
            string permitCategory = context.PermitCategory;

            /// added. if its superload then called permit xml category shud be SINGLE TRIP SUPERLOAD
            if (workflowParamVo.SuperLoadAutoIssuance == Constants.YES)
            {
                // The superload category replaces the session category only for the assignment
                // lookup below. context.PermitCategory itself is unchanged and is still what the
                // later checks read.
                permitCategory = "SINGLE TRIP SUPERLOAD";
            }

            //**** Assignment

            //Startdt End Dt Loadcategory assginments changes  for Mr 529070
            //Bulk Project changes
            if (!context.CurrentAction.ToUpper().Equals(ODOWConstants.AutomatedIssuance.HPT)
                && !context.CurrentAction.ToUpper().Equals(ODOWConstants.AutomatedIssuance.CPT)
                && !context.CurrentAction.ToUpper().Equals(ODOWConstants.AutomatedIssuance.RWC)
                && !context.CurrentAction.ToUpper().Equals(ODOWConstants.AutomatedIssuance.RPT)
                 && !context.CurrentAction.ToUpper().Equals(PermitConstants.BULK_HPT)
               )
            {
                // Hold days come from the default assignment for the category. TimeSpan.Days is
                // whole days truncated toward zero. For example, with 5 hold days, an effective
                // date 6.5 days ahead gives Days 6, which is at least 5, so the permit is held;
                // 4.9 days ahead gives 4, so it is not. Zero or negative hold days turn the check
                // off.
                PermitGenUtil.Util.Assignment assignment = new PermitWorkFlowEditMatrix().getDefaultAssignmentForQueue(permitCategory);
                int queueHoldDays = Convert.ToInt32(assignment.QueueHoldDays);
                TimeSpan difference = odPermitDto.PermitEffDT.Subtract(DateTime.Now);
                if (queueHoldDays > 0 && difference.Days >= queueHoldDays)
                {
                    // The flag is only ever set true here, never reset to false, so a true value
                    // passed in by the caller also survives. The reason text is formatted with the
                    // hold-day count, and the permit goes to the issuer.
                    QueueHoldDays_F = true;
                    mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                    {
                        ReasonEnText = string.Format(Text.ResourceManager.GetString("QueueHoldDays", cultureEnglish), queueHoldDays),
                        ReasonFrText = string.Format(Text.ResourceManager.GetString("QueueHoldDays", cultureFr), queueHoldDays),
                        ReasonValue = Constants.YES
                    });

                    workflowParamVo.ForwardToIssuerFlag = Constants.YES;
                    //If dates didn't change during extension, approve this queue
                    if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, ODOWConstants.CPR))
                    {
                        if (odPermitDto.PermitEffDT == prevPermitDto.PermitEffDT)
                        {
                            // The reason is found again by its formatted English text, so the same
                            // queueHoldDays value must be used for the lookup as for the insert
                            // above.
                            mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == string.Format(Text.ResourceManager.GetString("QueueHoldDays", cultureEnglish),
                                queueHoldDays)).FirstOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                            workflowParamVo.ForwardToIssuerFlag = Constants.NO;
                        }
                    }
                    
                }
            }

            // This route record is loaded in the weight-restriction block and reused for the
            // extension route comparison. It stays null when that block does not run or finds no
            // route.
            McsPermitRouteDto supplementDtoNbrOfElementsExceeded = null;


            // Weight restrictions are checked only for SINGLE or PROJECT categories, or when the
            // permit code is listed in SingleTripBatchCertificates. No weight reason is added at
            // all when the route lookup returns null.
            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT })
                 || ODOWSettings.SingleTripBatchCertificates.Contains(context.PermitCd)
                 )
            {
                List<PermanantRestrictionDto> permanantRestrictionDtosCurrent = new List<PermanantRestrictionDto>();
                supplementDtoNbrOfElementsExceeded = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(oDsupplementDto.RouteUid);
                if (supplementDtoNbrOfElementsExceeded != null)
                {
                    // Restrictions are fetched only when the route has a non-blank direction. With
                    // a blank direction the list stays empty and the reason is recorded as N.
                    if (supplementDtoNbrOfElementsExceeded.RouteDirection.Trim() != String.Empty)
                    {
                        permanantRestrictionDtosCurrent = PermitUICFactory.getRouteService().getPermanantRestrictionDtoForRestrictionType(oDsupplementDto.RouteUid, PermitConstants.WEIGHT);
                    }


                    // Any weight restriction gives a Y reason. For an extension that has a
                    // previous route, the reason becomes APPROVED when the previous route has the
                    // same number of weight restrictions. Only the counts are compared, not the
                    // individual restrictions.
                    if (permanantRestrictionDtosCurrent.Count > 0)
                    {
                        mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                        {
                            ReasonEnText = Text.ResourceManager.GetString("lblWeightRestriction", cultureEnglish),
                            ReasonFrText = Text.ResourceManager.GetString("lblWeightRestriction", cultureFr),
                            ReasonValue = Constants.YES
                        });

                        //**Extension
                        if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, ODOWConstants.CPR)
                                && odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(prevsupplement.RouteUid) != null)
                        {
                            List<PermanantRestrictionDto> permanantRestrictionDtosPrev = new List<PermanantRestrictionDto>();
                            if (supplementDtoNbrOfElementsExceeded.RouteDirection.Trim() != String.Empty)
                            {
                                permanantRestrictionDtosPrev = PermitUICFactory.getRouteService().getPermanantRestrictionDtoForRestrictionType(prevsupplement.RouteUid, PermitConstants.WEIGHT);

                                if (permanantRestrictionDtosCurrent.Count == permanantRestrictionDtosPrev.Count)
                                {
                                    mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == Text.ResourceManager.GetString("lblWeightRestriction", cultureEnglish)).FirstOrDefault().ReasonValue =
                                        ODOWConstants.ApprovalStatus.APPROVED;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The reason is still added with N when there are no restrictions, so
                        // reviewers see that the check ran.
                        mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto()
                        {
                            ReasonEnText = Text.ResourceManager.GetString("lblWeightRestriction", cultureEnglish),
                            ReasonFrText = Text.ResourceManager.GetString("lblWeightRestriction", cultureFr),
                            ReasonValue = Constants.NO
                        });

                    }

                }
            }

            // A replacement or renewal whose always-auto-issue property was "N" is forced to HO
            // here. This pairs with the inverted reasons added near the start of the method.
            if (context.CurrentAction.ToUpper().Equals(ODOWConstants.AutomatedIssuance.RPT))
            {
                if (workflowParamVo.AlwaysAutoIssuerReplacementFlag == "N")
                {
                    workflowParamVo.ForwardToHOFlag = "Y";
                }
            }
            else if (context.CurrentAction.ToUpper().Equals(ODOWConstants.AutomatedIssuance.RWC))
            {
                if (workflowParamVo.AlwaysAutoIssuerRenewalFlag == "N")
                {
                    workflowParamVo.ForwardToHOFlag = "Y";
                }
            }

            //**Extension: compare the permit elements with the previous version
            bool checkNoOfElementsToBeExceeded_F = false;
            if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, ODOWConstants.CPR))
            {
                List<McsWorkQueueReasonsDto> extensionQueueReasons = new List<McsWorkQueueReasonsDto>();
                // Adds one reason per compared element, valued Y when it changed and N when it did
                // not. An unchanged element is still listed.
                Action<string, bool> addExtensionReason = (resourceKey, changed) => extensionQueueReasons.Add(new McsWorkQueueReasonsDto()
                {
                    ReasonEnText = Text.ResourceManager.GetString(resourceKey, cultureEnglish),
                    ReasonFrText = Text.ResourceManager.GetString(resourceKey, cultureFr),
                    ReasonValue = changed ? Constants.YES : Constants.NO
                });
                // Text fields are compared after StringUtil.trimToEmpty on both sides and without
                // regard to case. For example, " abc" and "ABC" count as unchanged.
                Func<string, string, bool> sameText = (current, previous) =>
                    StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(current), StringUtil.trimToEmpty(previous));

                // A single reason covers all three effective and expiry date pairs. A change to
                // any one of the six dates makes it Y.
                addExtensionReason("lblStartDtEndDtQueueReason",
                    odPermitDto.PermitEffDT != prevPermitDto.PermitEffDT
                    || odPermitDto.PermitEffDt2 != prevPermitDto.PermitEffDt2
                    || odPermitDto.PermitEffDt3 != prevPermitDto.PermitEffDt3
                    || odPermitDto.PermitExpDT != prevPermitDto.PermitExpDT
                    || odPermitDto.PermitExpDt2 != prevPermitDto.PermitExpDt2
                    || odPermitDto.PermitExpDt3 != prevPermitDto.PermitExpDt3);

                // Weekend travel is compared only for the SINGLE category, so other categories get
                // no reason for it.
                if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE))
                {
                    addExtensionReason("lblWeekendTravelFQueueReason", odPermitDto.WeekendTravelF != prevPermitDto.WeekendTravelF);
                }

                // Load comparisons run only when the current supplement has a load dimension id.
                // Both load dimension records and both load chart value lists are fetched, in the
                // user's language, before the panel-specific checks.
                if (oDsupplementDto.LdUid > 0)
                {
                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(oDsupplementDto.LdUid);
                    McsPermitOdowLoadDimDto prevMcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevsupplement.LdUid);

                    List<PermitLoadChartValDtoVo> loadChartValDtos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris,
                         oDsupplementDto.PermitCode, oDsupplementDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

                    List<PermitLoadChartValDtoVo> prevLoadChartValDtos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris,
                        prevsupplement.PermitCode, prevsupplement.PermitDefSeqNbr, prevMcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

                    // For panel OPT-1, only the first load chart entry of each list is compared,
                    // alongside the load dimension fields. Each dimension below gets its own
                    // reason, so each changed dimension counts separately against the threshold.
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                    {
                        addExtensionReason("lblLoadDetailQueueReason",
                            mcsPermitOdowLoadDimDto.LdDesc != prevMcsPermitOdowLoadDimDto.LdDesc
                            || !sameText(mcsPermitOdowLoadDimDto.Make, prevMcsPermitOdowLoadDimDto.Make)
                            || !sameText(mcsPermitOdowLoadDimDto.ModelNbr, prevMcsPermitOdowLoadDimDto.ModelNbr)
                            || !sameText(mcsPermitOdowLoadDimDto.DisassembleLoadF, prevMcsPermitOdowLoadDimDto.DisassembleLoadF)
                            || !sameText(mcsPermitOdowLoadDimDto.SerialNo, prevMcsPermitOdowLoadDimDto.SerialNo)
                            || !StringUtil.equalsIgnoreCase(((McsPermitLoadChartValDto)loadChartValDtos[0]).LoadType, ((McsPermitLoadChartValDto)prevLoadChartValDtos[0]).LoadType)
                            || !sameText(((McsPermitLoadChartValDto)loadChartValDtos[0]).OtherLdCat, ((McsPermitLoadChartValDto)prevLoadChartValDtos[0]).OtherLdCat)
                            || ((McsPermitLoadChartValDto)loadChartValDtos[0]).LoadTypeQuantity != ((McsPermitLoadChartValDto)prevLoadChartValDtos[0]).LoadTypeQuantity);

                        addExtensionReason("lblVehLengthQueueReason", mcsPermitOdowLoadDimDto.VehLength != prevMcsPermitOdowLoadDimDto.VehLength);
                        addExtensionReason("lblTrailerWidthQueueReason", mcsPermitOdowLoadDimDto.TrailerWidth != prevMcsPermitOdowLoadDimDto.TrailerWidth);
                        addExtensionReason("lblTrailerLengthQueueReason", mcsPermitOdowLoadDimDto.TrailerLength != prevMcsPermitOdowLoadDimDto.TrailerLength);
                        addExtensionReason("lblManufactureRatedQueueReason", mcsPermitOdowLoadDimDto.MfgRating != prevMcsPermitOdowLoadDimDto.MfgRating);
                        addExtensionReason("lblLoadLengthQueueReason", mcsPermitOdowLoadDimDto.LoadLength != prevMcsPermitOdowLoadDimDto.LoadLength);
                        addExtensionReason("lblLoadWidthQueueReason", mcsPermitOdowLoadDimDto.LoadWidth != prevMcsPermitOdowLoadDimDto.LoadWidth);
                        addExtensionReason("lblLoadHeightQueueReason", mcsPermitOdowLoadDimDto.LoadHeight != prevMcsPermitOdowLoadDimDto.LoadHeight);
                        addExtensionReason("lblLoadWeightQueueReason", mcsPermitOdowLoadDimDto.LdWeigth != prevMcsPermitOdowLoadDimDto.LdWeigth);
                        addExtensionReason("lblOverallLengthQueueReason", mcsPermitOdowLoadDimDto.OverAllLength != prevMcsPermitOdowLoadDimDto.OverAllLength);
                        addExtensionReason("lblOverallWidthQueueReason", mcsPermitOdowLoadDimDto.OverAllWidth != prevMcsPermitOdowLoadDimDto.OverAllWidth);
                        addExtensionReason("lblOverallHeightQueueReason", mcsPermitOdowLoadDimDto.OverAllHeight != prevMcsPermitOdowLoadDimDto.OverAllHeight);
                        addExtensionReason("lblRearOverhangQueueReason", mcsPermitOdowLoadDimDto.RAROverhang != prevMcsPermitOdowLoadDimDto.RAROverhang);
                        addExtensionReason("lblGrossWeightQueueReason", !sameText(mcsPermitOdowLoadDimDto.GrossWeightHtaF, prevMcsPermitOdowLoadDimDto.GrossWeightHtaF));
                        addExtensionReason("lblBillLadingQueueReason", !sameText(mcsPermitOdowLoadDimDto.BillLadingNbr, prevMcsPermitOdowLoadDimDto.BillLadingNbr));
                    }

                    // For panels OPT-2 and OPT-3, all load detail changes share one reason. It
                    // becomes true when the list lengths differ, when a previous LoadId is missing
                    // from the current ids, or when any matching pair differs in a listed field.
                    // For example, current ids [1,2] and previous [1,3] leave 3 after Except, so
                    // the detail counts as changed.
                    if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" }))
                    {
                        bool loadDetailChanged_F = false;
                        if (loadChartValDtos.Count != prevLoadChartValDtos.Count)
                        {
                            loadDetailChanged_F = true;
                        }
                        else
                        {
                            List<int> loadIds = loadChartValDtos.Select(a => ((McsPermitLoadChartValDto)a).LoadId).ToList();
                            if (prevLoadChartValDtos.Select(a => ((McsPermitLoadChartValDto)a).LoadId).ToList().Except(loadIds).Count() > 0)
                            {
                                loadDetailChanged_F = true;
                            }
                            else
                            {
                                // Each current id is paired with the first entry carrying that id
                                // in each list. The loop stops at the first difference, since one
                                // difference is enough to set the flag.
                                foreach (int loadId in loadIds)
                                {
                                    McsPermitLoadChartValDto loadChartVal = (McsPermitLoadChartValDto)loadChartValDtos.Find(a => ((McsPermitLoadChartValDto)a).LoadId == loadId);
                                    McsPermitLoadChartValDto prevLoadChartVal = (McsPermitLoadChartValDto)prevLoadChartValDtos.Find(a => ((McsPermitLoadChartValDto)a).LoadId == loadId);
                                    if (!sameText(loadChartVal.OtherLdCat, prevLoadChartVal.OtherLdCat)
                                        || !sameText(loadChartVal.VehicleType, prevLoadChartVal.VehicleType)
                                        || !sameText(loadChartVal.WidthHtaOnly, prevLoadChartVal.WidthHtaOnly)
                                        || !sameText(loadChartVal.HeightHtaOnly, prevLoadChartVal.HeightHtaOnly)
                                        || !sameText(loadChartVal.LengthHtaOnly, prevLoadChartVal.LengthHtaOnly)
                                        || loadChartVal.AllwdWidthTwoLane != prevLoadChartVal.AllwdWidthTwoLane
                                        || loadChartVal.AllwdWidthMultiLane != prevLoadChartVal.AllwdWidthMultiLane
                                        || loadChartVal.AllwdHeight != prevLoadChartVal.AllwdHeight
                                        || loadChartVal.AllwdLength != prevLoadChartVal.AllwdLength
                                        || !sameText(loadChartVal.WeightHtaOnly, prevLoadChartVal.WeightHtaOnly)
                                        || !sameText(loadChartVal.WeightSpcOnly, prevLoadChartVal.WeightSpcOnly)
                                        || !sameText(loadChartVal.WeightStdOnly, prevLoadChartVal.WeightStdOnly)
                                        || !sameText(loadChartVal.Make, prevLoadChartVal.Make)
                                        || !sameText(loadChartVal.ModelNbr, prevLoadChartVal.ModelNbr)
                                        || !sameText(loadChartVal.SerialNbr, prevLoadChartVal.SerialNbr)
                                        || !sameText(loadChartVal.UnitNbr, prevLoadChartVal.UnitNbr)
                                        || loadChartVal.NbrOfAxle != prevLoadChartVal.NbrOfAxle
                                        || !sameText(loadChartVal.VceFileNbr, prevLoadChartVal.VceFileNbr)
                                        || !sameText(loadChartVal.AuthorizingLoadDescE, prevLoadChartVal.AuthorizingLoadDescE)
                                        || !sameText(loadChartVal.AuthorizingLoadDescF, prevLoadChartVal.AuthorizingLoadDescF)
                                        || loadChartVal.NbrOfAxleBoomDly != prevLoadChartVal.NbrOfAxleBoomDly)
                                    {
                                        loadDetailChanged_F = true;
                                        break;
                                    }
                                }
                            }
                        }
                        addExtensionReason("lblLoadDetailQueueReason", loadDetailChanged_F);
                    }

                    // Each inner list holds the axle weight rows for one axle id. The current and
                    // previous sides are built the same way so they can be compared position by
                    // position.
                    List<List<PermitAxleWgtDtoVo>> axleDesc = new List<List<PermitAxleWgtDtoVo>>();
                    List<List<PermitAxleWgtDtoVo>> axleDescPrev = new List<List<PermitAxleWgtDtoVo>>();

                    if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" }))
                    {
                        // For panels OPT-2 and OPT-3, axle rows are gathered only for load chart
                        // entries whose WeightSpcOnly is YES, one list per distinct AxleUid in the
                        // order the ids first appear.
                        List<PermitLoadChartValDtoVo> sublistLoadChart = loadChartValDtos.Where(a => ((McsPermitLoadChartValDto)a).WeightSpcOnly == Constants.YES).ToList();
                        if (sublistLoadChart.Count > 0)
                        {
                            foreach (int axleUid in sublistLoadChart.Select(a => ((McsPermitLoadChartValDto)a).AxleUid).Distinct().ToList())
                            {
                                List<PermitAxleWgtDtoVo> axleWgts = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                                axleDesc.Add(axleWgts);
                            }
                        }
                        sublistLoadChart = prevLoadChartValDtos.Where(a => ((McsPermitLoadChartValDto)a).WeightSpcOnly == Constants.YES).ToList();
                        if (sublistLoadChart.Count > 0)
                        {
                            foreach (int axleUid in sublistLoadChart.Select(a => ((McsPermitLoadChartValDto)a).AxleUid).Distinct().ToList())
                            {
                                List<PermitAxleWgtDtoVo> axleWgts = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                                axleDescPrev.Add(axleWgts);
                            }
                        }
                    }
                    else
                    {
                        // For other panels, the single AxleUid on each load dimension record is
                        // used, and an empty result is not added. A side with no axle rows
                        // therefore has zero lists.
                        List<PermitAxleWgtDtoVo> axleWgts = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                        if (axleWgts.Count > 0)
                        {
                            axleDesc.Add(axleWgts);
                        }
                        axleWgts = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(prevMcsPermitOdowLoadDimDto.AxleUid);
                        if (axleWgts.Count > 0)
                        {
                            axleDescPrev.Add(axleWgts);
                        }
                    }

                    // Axle data is compared by position, so the same rows in a different order
                    // count as changed. First the number of lists is compared, then each list's
                    // length, then each field of the rows at the same index.
                    bool axleDescChanged_F = false;
                    if (axleDesc.Count != axleDescPrev.Count)
                    {
                        axleDescChanged_F = true;
                    }
                    else
                    {
                        for (int i = 0; i < axleDesc.Count; i++)
                        {
                            List<PermitAxleWgtDtoVo> axleWgtDtos = axleDesc[i];
                            List<PermitAxleWgtDtoVo> axleWgtDtosPrev = axleDescPrev[i];
                            if (axleWgtDtos.Count != axleWgtDtosPrev.Count)
                            {
                                axleDescChanged_F = true;
                                // Breaking here leaves only the inner row loop. The outer loop
                                // continues, but the flag is already true and stays true.
                                break;
                            }
                            for (int j = 0; j < axleWgtDtos.Count(); j++)
                            {
                                if (!StringUtil.equalsIgnoreCase(((McsPermitAxleWgtDto)axleWgtDtos[j]).EquipType, ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).EquipType)
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).NbrOfTires != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).NbrOfTires
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).MfgRating != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).MfgRating
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).TireWidth != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).TireWidth
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).TireRating != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).TireRating
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).ReqWgtPerAxle != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).ReqWgtPerAxle
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).NormalLoad != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).NormalLoad
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).ReducedLoad != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).ReducedLoad
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).ExceptionalLoad != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).ExceptionalLoad
                                   || ((McsPermitAxleWgtDto)axleWgtDtos[j]).InterAxleSpacing != ((McsPermitAxleWgtDto)axleWgtDtosPrev[j]).InterAxleSpacing
                               )
                                {
                                    axleDescChanged_F = true;
                                    break;
                                }
                            }
                        }
                    }
                    addExtensionReason("lblAxleDescQueueReason", axleDescChanged_F);
                }

                // Authorized movement text is compared only for SVC permits whose code is not
                // among the comma-separated PublicVehicleSVC entries. Split does not trim, so an
                // entry must match the permit code exactly.
                if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SVC))
                {
                    if (!ODOWSettings.PublicVehicleSVC.Split(',').Contains(context.PermitCd))
                    {
                        addExtensionReason("lblAuthMvmntQueueReason",
                            !sameText(oDsupplementDto.AuthMvmtE, prevsupplement.AuthMvmtE)
                            || !sameText(oDsupplementDto.AuthMvmtF, prevsupplement.AuthMvmtF));
                    }

                    PermitSpecialFieldValueService permitSpecFieldValSvc = odowServiceLocator.getPermitSpecialFieldValueService();
                    // Special field values are fetched with the same two fixed arguments for both
                    // the current and previous supplement, so the two lists cover the same set of
                    // fields.
                    List<McsPermitSpecialFieldValueDtoVo> speclfldvalsDtos = permitSpecFieldValSvc.getPermitSpecialFieldValueVo(oDsupplementDto.AccountNbr, oDsupplementDto.PermitCode,
                         oDsupplementDto.PermitYear, oDsupplementDto.SupplimentSeqNbr, oDsupplementDto.SuppNbr, 306, 412, oDsupplementDto.PermitMm, oDsupplementDto.PermitDefSeqNbr);

                    List<McsPermitSpecialFieldValueDtoVo> prevSpeclfldvalsDtos = permitSpecFieldValSvc.getPermitSpecialFieldValueVo(prevsupplement.AccountNbr, prevsupplement.PermitCode,
                         prevsupplement.PermitYear, prevsupplement.SupplimentSeqNbr, prevsupplement.SuppNbr, 306, 412, prevsupplement.PermitMm, prevsupplement.PermitDefSeqNbr);

                    // Each current field is matched to a previous field by name, ignoring case. A
                    // field missing from the previous supplement counts as changed. A field that
                    // exists only in the previous supplement adds no reason.
                    foreach (McsPermitSpecialFieldValueDtoVo item in speclfldvalsDtos)
                    {
                        McsPermitSpecialFieldValueDtoVo prevItem = prevSpeclfldvalsDtos.Find(a => StringUtil.equalsIgnoreCase(a.FieldName, item.FieldName));
                        bool fieldChanged = prevItem == null
                            || !sameText(((McsPermitSpecialFieldValueDto)item).FieldValue, ((McsPermitSpecialFieldValueDto)prevItem).FieldValue);
                        // The English text is formatted with FieldName and the French text with
                        // FieldNameF. The same field therefore reads differently in each language.
                        extensionQueueReasons.Add(new McsWorkQueueReasonsDto()
                        {
                            ReasonEnText = string.Format(Text.ResourceManager.GetString("lblChangeInQueueReason", cultureEnglish), item.FieldName),
                            ReasonFrText = string.Format(Text.ResourceManager.GetString("lblChangeInQueueReason", cultureFr), item.FieldNameF),
                            ReasonValue = fieldChanged ? Constants.YES : Constants.NO
                        });
                    }
                }

                // Origin, destination and via stops are compared only when the current supplement
                // has a route. The current route record is the one loaded in the weight
                // restriction check, or is loaded here when that check did not load it.
                if (oDsupplementDto.RouteUid > 0)
                {
                    if (supplementDtoNbrOfElementsExceeded == null)
                        supplementDtoNbrOfElementsExceeded = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(oDsupplementDto.RouteUid);
                    // Origin, destination and via stops come from the latest route record of each
                    // supplement. They are compared ignoring case but without trimming.
                    McsPermitRouteDto prevSupplementDtoNbrOfElementsExceeded =
                        odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(prevsupplement.RouteUid);

                    addExtensionReason("lblOriginQueueReason",
                        !StringUtil.equalsIgnoreCase(supplementDtoNbrOfElementsExceeded.Origin, prevSupplementDtoNbrOfElementsExceeded.Origin));
                    addExtensionReason("lblDestinationQueueReason",
                        !StringUtil.equalsIgnoreCase(supplementDtoNbrOfElementsExceeded.Destination, prevSupplementDtoNbrOfElementsExceeded.Destination));
                    addExtensionReason("lblViaRouteQueueReason",
                        !StringUtil.equalsIgnoreCase(supplementDtoNbrOfElementsExceeded.ViaRouteStops, prevSupplementDtoNbrOfElementsExceeded.ViaRouteStops));
                }

                // The threshold is a definition property of the current supplement's permit code
                // and definition sequence. Its PropertyValue is converted to an int before the
                // comparison.
                CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(Constants.BASEJURIS,
                       oDsupplementDto.PermitCode, 144, oDsupplementDto.PermitDefSeqNbr);

                // Only Y reasons in the extension list are counted. For example, with a threshold
                // of 3, changes to the dates, the origin and the load weight make 3 Y reasons, so
                // NoOfElementsExceeded becomes YES.
                if (extensionQueueReasons.Where(a => a.ReasonValue == Constants.YES).ToList().Count() >= Convert.ToInt32(cdPermitDefinitionDto.PropertyValue))
                {
                    checkNoOfElementsToBeExceeded_F = true;
                }
                // The extension reasons are appended after counting, so the count never includes
                // reasons from outside the extension checks.
                mcsWorkQueueReasonsDtos.AddRange(extensionQueueReasons);
            }
            // Set on every run that gets past the early return. A non-extension always gets NO
            // here.
            workflowParamVo.NoOfElementsExceeded = checkNoOfElementsToBeExceeded_F ? Constants.YES : Constants.NO;

            //**
            if ((workflowParamVo.ForwardToHOFlag == Constants.YES || workflowParamVo.ForwardToIssuerFlag == Constants.YES
              || workflowParamVo.AlwaysToHOFalg == Constants.YES || workflowParamVo.AlwaysToThunderBayFalg == Constants.YES || workflowParamVo.SublectToReviewFlag == Constants.YES)
              || (QueueHoldDays_F)
              ||workflowParamVo.NoOfElementsExceeded == Constants.YES
              )
            {
                forwardToReview = true;
            }
            else
            {
                if (oDsupplementDto.QueueId > 0)
                {
                    forwardToReview = false;
                }
            }

            //**
            if (forwardToReview)
            {
                // A held permit gets status "HL" rather than "S", even when its hold reason was
                // approved for an unchanged extension. A permit that is not forwarded gets "A".
                if (QueueHoldDays_F)
                {
                    odPermitDto.PermitAppStatus = "HL";
                }
                else
                {
                    odPermitDto.PermitAppStatus = "S";
                }
            }
            else
            {
                odPermitDto.PermitAppStatus = "A";
            }
            // The status date is set on every path past the early return, whichever status was
            // chosen.
            odPermitDto.AppStatusDate = DateTime.Now;

            // True means the supplement needs review. The caller also reads the reasons list and
            // QueueHoldDays_F through their ref parameters.
            return forwardToReview;
        }
        #endregion Methods
    }
}
