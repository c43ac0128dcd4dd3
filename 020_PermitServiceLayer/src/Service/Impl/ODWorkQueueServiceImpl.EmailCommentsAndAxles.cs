/*
 * Builds HTML fragments for a work-queue approval email. setCommentsInEmailVo asks the comment
 * service for one permit supplement's comments under several category keys. It turns each comment
 * into an HTML-encoded list item on the matching EmailVo property and wraps each filled property
 * in a ul; the routing section is taken from the passed route DTO instead.
 * generateAxleDesForEmailVo renders the current axle-weight list as a bordered table ending in a
 * totals row. When asked, it colours red the cells and totals that differ from the previous list
 * at the same position.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenServiceLayer.service;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.vo;
using GenUtil.Util;
using Newtonsoft.Json;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Text;
using System.Transactions;
using System.Web;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        #region For WorkQueue Approve Email

        /// <summary>
        /// Each section is appended to, not assigned, so text already in an EmailVo property stays
        /// in front of the new items inside the same ul. Calling this twice on one EmailVo wraps a
        /// second ul around the first. The same instance is filled in place and returned.
        /// </summary>
        public EmailVo setCommentsInEmailVo(ODSupplementDto odsupplementdto, EmailVo emailVo, McsPermitRouteDto mcsPermitRouteDto)
        {
            // Every lookup uses the same supplement key (account, permit year, supplement
            // sequence, supplement number, permit number, code, month); only the category string
            // differs. The result is enumerated directly, so an empty list simply leaves
            // GeneralPageCom as it was.
            GenServiceFactory.getCommentService().getCommentVOList(odsupplementdto.AccountNbr, (int)odsupplementdto.PermitYear, odsupplementdto.getSupplimentSeqNbr(), (int)odsupplementdto.SuppNbr, odsupplementdto.PermitNbr, odsupplementdto.PermitCode, "PERMIT", odsupplementdto.PermitMm).ForEach(
            a =>
            {
                // HtmlEncode keeps comment text from breaking the markup, for example "A<B & C"
                // becomes "A&lt;B &amp; C".
                emailVo.GeneralPageCom = emailVo.GeneralPageCom + "<li>" + HttpUtility.HtmlEncode(a.CommentTxt) + "</li>";
            });
            // Wrapping only a non-blank section means a category with no comments adds nothing,
            // rather than an empty "<ul></ul>".
            if (StringUtil.isNotBlank(emailVo.GeneralPageCom))
            {
                emailVo.GeneralPageCom = "<ul>" + emailVo.GeneralPageCom + "</ul>";
            }
            //comment about load nd dimension
            GenServiceFactory.getCommentService().getCommentVOList(odsupplementdto.AccountNbr, (int)odsupplementdto.PermitYear, odsupplementdto.getSupplimentSeqNbr(), (int)odsupplementdto.SuppNbr, odsupplementdto.PermitNbr, odsupplementdto.PermitCode, "LOADDIM", odsupplementdto.PermitMm).ForEach(
            a =>
            {
                // Same build as the general section, for the LOADDIM category.
                emailVo.LoadNDimPageCom = emailVo.LoadNDimPageCom + "<li>" + HttpUtility.HtmlEncode(a.CommentTxt) + "</li>";
            });
            if (StringUtil.isNotBlank(emailVo.LoadNDimPageCom))
            {
                emailVo.LoadNDimPageCom = "<ul>" + emailVo.LoadNDimPageCom + "</ul>";
            }
            //comment about service selection
            GenServiceFactory.getCommentService().getCommentVOList(odsupplementdto.AccountNbr, (int)odsupplementdto.PermitYear, odsupplementdto.getSupplimentSeqNbr(), (int)odsupplementdto.SuppNbr, odsupplementdto.PermitNbr, odsupplementdto.PermitCode, "SVC", odsupplementdto.PermitMm).ForEach(
            a =>
            {
                // Same build again for the SVC category.
                emailVo.SVCPageCom = emailVo.SVCPageCom + "<li>" + HttpUtility.HtmlEncode(a.CommentTxt) + "</li>";
            });
            if (StringUtil.isNotBlank(emailVo.SVCPageCom))
            {
                emailVo.SVCPageCom = "<ul>" + emailVo.SVCPageCom + "</ul>";
            }
            //comment about Assessment Approval Routing Comments
            if (mcsPermitRouteDto != null && mcsPermitRouteDto.RouteReason.Trim() != string.Empty)
            {
                emailVo.AssRoutingPageCom = emailVo.AssRoutingPageCom + "<li>" + HttpUtility.HtmlEncode(mcsPermitRouteDto.RouteReason) + "</li>";
                emailVo.AssRoutingPageCom = "<ul>" + emailVo.AssRoutingPageCom + "</ul>";
            }
            //comments about Application Approvals
            List<CommentDtoVO> List = GenServiceFactory.getCommentService().getCommentVOList(odsupplementdto.AccountNbr, (int)odsupplementdto.PermitYear, odsupplementdto.getSupplimentSeqNbr(), (int)odsupplementdto.SuppNbr, odsupplementdto.PermitNbr, odsupplementdto.PermitCode, "WRKFLAPROVAL", odsupplementdto.PermitMm);
            // Here the wrap depends on the returned list having items, not on the property's text.
            // So an empty result leaves any existing text unwrapped.
            if (List != null && List.Count() > 0)
            {
                List.ForEach(a =>
                {
                    emailVo.ApplicationAppPageCom = emailVo.ApplicationAppPageCom + "<li>" + HttpUtility.HtmlEncode(a.CommentTxt) + "</li>";
                });
                emailVo.ApplicationAppPageCom = "<ul>" + emailVo.ApplicationAppPageCom + "</ul>";
            }
            //comment about Assessment or Extension Fees
            GenServiceFactory.getCommentService().getCommentVOList(odsupplementdto.AccountNbr, (int)odsupplementdto.PermitYear, odsupplementdto.getSupplimentSeqNbr(), (int)odsupplementdto.SuppNbr, odsupplementdto.PermitNbr, odsupplementdto.PermitCode, "BILLING", odsupplementdto.PermitMm).ForEach(
            a =>
            {
                // BILLING comments follow the same append, then wrap, pattern as the first three
                // sections.
                emailVo.BillingPageCom = emailVo.BillingPageCom + "<li>" + HttpUtility.HtmlEncode(a.CommentTxt) + "</li>";
            });
            if (StringUtil.isNotBlank(emailVo.BillingPageCom))
            {
                emailVo.BillingPageCom = "<ul>" + emailVo.BillingPageCom + "</ul>";
            }
            return emailVo;
        }

        /// <summary>
        /// The output has one header row, one row per entry of the current list in order, and a
        /// totals row. The previous list is read only when isHighlight is true and is never
        /// changed.
        /// </summary>
        public string generateAxleDesForEmailVo(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVosTemp, List<PermitAxleWgtDtoVo> PrevPermitAxleWgtDtoVos, bool isHighlight)
        {
            StringBuilder strBdr = new StringBuilder();
            strBdr.Append("<table border='1'><tr>");

            strBdr.Append("<th>No. of axle</th>");
            strBdr.Append("<th>Axle Type</th>");
            strBdr.Append("<th>Normal Load</th>");
            strBdr.Append("<th>Bridge Factor</th>");
            strBdr.Append("<th>Reduced Load</th>");
            strBdr.Append("<th>Bridge Factor</th>");
            strBdr.Append("<th>Exceptional Load</th>");
            strBdr.Append("<th>Bridge Factor</th>");
            strBdr.Append("<th>Axle Spacing</th></tr>");
            // Cells that differ get this inline red style; cells that are the same, or every cell
            // when isHighlight is false, get an explicit black style.
            string strHighlight = "style=\"color:Red\"";
            // An empty current list gives just the header and a totals row of zeros.
            for (var i = 0; i < PermitAxleWgtDtoVosTemp.Count; i++)
            {
                strBdr.Append("<tr>");

                // The nine styles are reset on each row, so a highlight on one axle never carries
                // over to the next.
                string td1 = "style=\"color:Black\"";
                string td2 = "style=\"color:Black\"";
                string td3 = "style=\"color:Black\"";
                string td4 = "style=\"color:Black\"";
                string td5 = "style=\"color:Black\"";
                string td6 = "style=\"color:Black\"";
                string td7 = "style=\"color:Black\"";
                string td8 = "style=\"color:Black\"";
                string td9 = "style=\"color:Black\"";

                if (isHighlight)
                {
                    PermitAxleWgtDtoVo currPermitAxleWgtDtoVo = null;
                    // A previous entry is paired only when it sits at the same index and its
                    // EquipType matches ignoring case. For example, with three current rows and
                    // two previous ones, row index 2 has no partner.
                    if (PrevPermitAxleWgtDtoVos != null && PrevPermitAxleWgtDtoVos.Count >= (i + 1) &&
                        StringUtil.equalsIgnoreCase(PrevPermitAxleWgtDtoVos[i].EquipType, PermitAxleWgtDtoVosTemp[i].EquipType))
                    {
                        currPermitAxleWgtDtoVo = PrevPermitAxleWgtDtoVos[i];
                    }
                    if (PrevPermitAxleWgtDtoVos != null && currPermitAxleWgtDtoVo != null)
                    {
                        // With a partner found, each of the nine columns is compared on its own
                        // and only the differing cells turn red.
                        if (PermitAxleWgtDtoVosTemp[i].AxleNbr != currPermitAxleWgtDtoVo.AxleNbr)
                        {
                            td1 = strHighlight;
                        }
                        // This test uses ordinary != on the strings, while pairing ignored case.
                        // So entries whose types differ only in case are paired and their type
                        // cell still turns red.
                        if (PermitAxleWgtDtoVosTemp[i].EquipType != currPermitAxleWgtDtoVo.EquipType)
                        {
                            td2 = strHighlight;
                        }
                        // A load is compared only when both values are set, neither -1 nor 0. So
                        // 4000 against 4500 turns red, but 0 against 5000 stays black. Bridge
                        // factors and spacings are compared directly with no such exclusion.
                        if ((PermitAxleWgtDtoVosTemp[i].NormalLoad != -1 && PermitAxleWgtDtoVosTemp[i].NormalLoad != 0) && (currPermitAxleWgtDtoVo.NormalLoad != -1 && currPermitAxleWgtDtoVo.NormalLoad != 0) && PermitAxleWgtDtoVosTemp[i].NormalLoad != currPermitAxleWgtDtoVo.NormalLoad)
                        {
                            td3 = strHighlight;
                        }
                        if (PermitAxleWgtDtoVosTemp[i].NormalBrdgFact != currPermitAxleWgtDtoVo.NormalBrdgFact)
                        {
                            td4 = strHighlight;
                        }
                        if ((PermitAxleWgtDtoVosTemp[i].ReducedLoad != -1 && PermitAxleWgtDtoVosTemp[i].ReducedLoad != 0) && (currPermitAxleWgtDtoVo.ReducedLoad != -1 && currPermitAxleWgtDtoVo.ReducedLoad != 0) && PermitAxleWgtDtoVosTemp[i].ReducedLoad != currPermitAxleWgtDtoVo.ReducedLoad)
                        {
                            td5 = strHighlight;
                        }
                        if (PermitAxleWgtDtoVosTemp[i].ReducedBrdgFact != currPermitAxleWgtDtoVo.ReducedBrdgFact)
                        {
                            td6 = strHighlight;
                        }
                        if ((PermitAxleWgtDtoVosTemp[i].ExceptionalLoad != -1 && PermitAxleWgtDtoVosTemp[i].ExceptionalLoad != 0) && (currPermitAxleWgtDtoVo.ExceptionalLoad != -1 && currPermitAxleWgtDtoVo.ExceptionalLoad != 0) && PermitAxleWgtDtoVosTemp[i].ExceptionalLoad != currPermitAxleWgtDtoVo.ExceptionalLoad)
                        {
                            td7 = strHighlight;
                        }
                        if (PermitAxleWgtDtoVosTemp[i].ExceptionalBrdgFact != currPermitAxleWgtDtoVo.ExceptionalBrdgFact)
                        {
                            td8 = strHighlight;
                        }
                        if (PermitAxleWgtDtoVosTemp[i].AxleSpacings != currPermitAxleWgtDtoVo.AxleSpacings)
                        {
                            td9 = strHighlight;
                        }
                    }
                    else
                    {
                        // With no partner (a null or shorter previous list, or a different
                        // equipment type), the whole row is treated as new and all nine cells are
                        // red.
                        td1 = strHighlight;
                        td2 = strHighlight;
                        td3 = strHighlight;
                        td4 = strHighlight;
                        td5 = strHighlight;
                        td6 = strHighlight;
                        td7 = strHighlight;
                        td8 = strHighlight;
                        td9 = strHighlight;
                    }
                }

                // Only EquipType is HTML-encoded. The numeric and spacing values are written with
                // their default string form.
                strBdr.Append("<td " + td1 + ">" + PermitAxleWgtDtoVosTemp[i].AxleNbr + "</td>");
                strBdr.Append("<td " + td2 + ">" + HttpUtility.HtmlEncode(PermitAxleWgtDtoVosTemp[i].EquipType) + "</td>");
                // A load of -1 is shown as 0, the same value the totals count it as.
                strBdr.Append("<td " + td3 + ">" + (PermitAxleWgtDtoVosTemp[i].NormalLoad == -1 ? 0 : PermitAxleWgtDtoVosTemp[i].NormalLoad) + "</td>");
                strBdr.Append("<td " + td4 + ">" + PermitAxleWgtDtoVosTemp[i].NormalBrdgFact + "</td>");
                strBdr.Append("<td " + td5 + ">" + (PermitAxleWgtDtoVosTemp[i].ReducedLoad == -1 ? 0 : PermitAxleWgtDtoVosTemp[i].ReducedLoad) + "</td>");
                strBdr.Append("<td " + td6 + ">" + PermitAxleWgtDtoVosTemp[i].ReducedBrdgFact + "</td>");
                strBdr.Append("<td " + td7 + ">" + (PermitAxleWgtDtoVosTemp[i].ExceptionalLoad == -1 ? 0 : PermitAxleWgtDtoVosTemp[i].ExceptionalLoad) + "</td>");
                strBdr.Append("<td " + td8 + ">" + PermitAxleWgtDtoVosTemp[i].ExceptionalBrdgFact + "</td>");
                strBdr.Append("<td " + td9 + ">" + PermitAxleWgtDtoVosTemp[i].AxleSpacings + "</td>");

                strBdr.Append("</tr>");
            }

            // The totals keep an empty style unless flagged, so unflagged total cells get no
            // colour attribute at all rather than black.
            string ntotalHightLinght = string.Empty;
            string rtotalHighlight = string.Empty;
            string etotalHighlight = string.Empty;

            if (isHighlight)
            {
                // Totals are compared as sums with -1 counted as 0. For example, current normal
                // loads 5000, -1, 6000 sum to 11000, and a previous 11000 leaves the total
                // unflagged even if single axles moved.
                if (PrevPermitAxleWgtDtoVos != null && PrevPermitAxleWgtDtoVos.Count() > 0 && PermitAxleWgtDtoVosTemp != null && PermitAxleWgtDtoVosTemp.Count() > 0)
                {
                    decimal currTotal = PermitAxleWgtDtoVosTemp.Sum(a => a.NormalLoad.Equals(-1) ? 0 : a.NormalLoad);
                    decimal prevTotal = PrevPermitAxleWgtDtoVos.Sum(a => a.NormalLoad.Equals(-1) ? 0 : a.NormalLoad);
                    // Both sums must be positive, so a total that drops to or rises from 0 is not
                    // flagged.
                    if (currTotal > 0 && prevTotal > 0 && currTotal != prevTotal)
                    {
                        ntotalHightLinght = strHighlight;

                    }
                    // Reduced-load totals follow the same rule.
                    currTotal = PermitAxleWgtDtoVosTemp.Sum(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad);
                    prevTotal = PrevPermitAxleWgtDtoVos.Sum(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad);
                    if (currTotal > 0 && prevTotal > 0 && currTotal != prevTotal)
                    {
                        rtotalHighlight = strHighlight;

                    }
                    // Exceptional-load totals follow the same rule.
                    currTotal = PermitAxleWgtDtoVosTemp.Sum(a => a.ExceptionalLoad.Equals(-1) ? 0 : a.ExceptionalLoad);
                    prevTotal = PrevPermitAxleWgtDtoVos.Sum(a => a.ExceptionalLoad.Equals(-1) ? 0 : a.ExceptionalLoad);
                    if (currTotal > 0 && prevTotal > 0 && currTotal != prevTotal)
                    {
                        etotalHighlight = strHighlight;

                    }

                }
                else if (PermitAxleWgtDtoVosTemp != null && PermitAxleWgtDtoVosTemp.Count > 0)
                {
                    ntotalHightLinght = strHighlight;
                    rtotalHighlight = strHighlight;
                    etotalHighlight = strHighlight;
                }

            }

            strBdr.Append("<tr>");
            // The totals row keeps all nine cells so it lines up with the header, leaving blanks
            // under type, bridge factors and spacing.
            strBdr.Append("<td><b>Total Wgt.</b></td>");
            strBdr.Append("<td></td>");
            // The sum is worked out again for display, and any negative result (possible if loads
            // below -1 occur) is shown as 0.
            strBdr.Append("<td " + ntotalHightLinght + "><b>" + (PermitAxleWgtDtoVosTemp.Sum(a => a.NormalLoad.Equals(-1) ? 0 : a.NormalLoad) < 0 ? 0 : PermitAxleWgtDtoVosTemp.Sum(a => a.NormalLoad.Equals(-1) ? 0 : a.NormalLoad)) + "</b></td>");
            strBdr.Append("<td></td>");
            strBdr.Append("<td " + rtotalHighlight + "><b>" + (PermitAxleWgtDtoVosTemp.Sum(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad) < 0 ? 0 : PermitAxleWgtDtoVosTemp.Sum(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad)) + "</b></td>");
            strBdr.Append("<td></td>");
            strBdr.Append("<td " + etotalHighlight + "><b>" + (PermitAxleWgtDtoVosTemp.Sum(a => a.ExceptionalLoad.Equals(-1) ? 0 : a.ExceptionalLoad) < 0 ? 0 : PermitAxleWgtDtoVosTemp.Sum(a => a.ExceptionalLoad.Equals(-1) ? 0 : a.ExceptionalLoad)) + "</b></td>");
            strBdr.Append("<td></td>");
            strBdr.Append("<td></td>");
            strBdr.Append("</tr>");

            // The finished table is returned as a string and is not escaped further, so callers
            // embed it as raw HTML.
            strBdr.Append("</table>");
            return strBdr.ToString();
        }
        #endregion
    }
}
