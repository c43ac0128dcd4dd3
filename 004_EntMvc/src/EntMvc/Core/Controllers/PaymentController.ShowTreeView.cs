/*
 * Builds the payment-inquiry tree for one account as a list of TreeViewNode objects. It first
 * reads the pay-type code table and records which of eight known codes appear. It then creates a
 * link node for each code found, grouped under two folder nodes, and runs one escrow query per
 * code to decide whether that node also gets a "History" leaf. Each link points to the
 * PaymentStatus page of ProcessRequest, with an id built by _ServiceUtil.getZenleVikForUrl from a
 * "##"-joined string. The account number is also written to the shared child session context
 * before any of this work starts.
 */
using Utility.Core.MVC;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http.Extensions;
using System;
using System.Collections.Generic;
using System.Web;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Dto.Enterprise;
using System.IO;
using System.Transactions;
using System.Linq.Expressions;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Returns a list that holds exactly one root node for acNo; any failure is thrown instead
        /// of returned. The root's only child is an "account credit" link node. That child holds up
        /// to two folders, prepaid and stored credit, and each folder holds up to four code nodes.
        /// payType is not read anywhere in this method.
        /// </summary>
        public List<TreeViewNode> ShowTreeView(int acNo, string legalName, string payType)
        {
            // The account number is stored on the shared UtilSettings.ChildSessionContext before
            // the try block, so it stays set even if building the tree later throws.
            // Convert.ToInt32 on an int returns the same value.
            UtilSettings.ChildSessionContext.AccountNumber = Convert.ToInt32(acNo);
            // The list is created outside the try so it can be returned after it; on success it
            // ends up holding only clientNode.
            List<TreeViewNode> nodes = new List<TreeViewNode>();
            try
            {
                // The code table is read for the current session context; the rest of the method
                // only checks whether each of eight PayType strings is present.
                List<CdPayTypeDto> p = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
                // The eight flags below each record whether one pay-type code is in the table;
                // each one decides whether its tree node is built at all.
                bool isCADPrepaidExist = false;
                bool isUSDPrepaidExist = false;
                bool isCADOverPaymentExist = false;
                bool isUSDOverPaymentExist = false;
                bool isCADStoredCreditIssue = false;
                bool isUSDStoredCreditIssue = false;
                bool isCADStoredCreditOneOffIssue = false;
                bool isUSDStoredCreditOneOffIssue = false;
                // The comparisons are exact and case-sensitive. Codes that match none of the eight
                // are ignored, and a duplicate code just sets the same flag again. An empty table
                // leaves every flag false, so the tree is only the client node with its account
                // credit link.
                foreach (CdPayTypeDto cd in p)
                {
                    if (cd.PayType == "CIIPR")
                    {
                        isCADPrepaidExist = true;
                    }
                    else if (cd.PayType == "UIIPR")
                    {
                        isUSDPrepaidExist = true;
                    }
                    else if (cd.PayType == "CIOPR")
                    {
                        isCADOverPaymentExist = true;
                    }
                    else if (cd.PayType == "UIOPR")
                    {
                        isUSDOverPaymentExist = true;
                    }
                    else if (cd.PayType == "CIISC")
                    {
                        isCADStoredCreditIssue = true;
                    }
                    else if (cd.PayType == "UIISC")
                    {
                        isUSDStoredCreditIssue = true;
                    }
                    else if (cd.PayType == "CIOSC")
                    {
                        isCADStoredCreditOneOffIssue = true;
                    }
                    else if (cd.PayType == "UIOSC")
                    {
                        isUSDStoredCreditOneOffIssue = true;
                    }
                }

                // Client node
                TreeViewNode clientNode = new TreeViewNode();
                
                // Node Text is used as markup here, since the other nodes carry raw anchor tags.
                // The free-text legal name is HTML-encoded, while acNo is a number; for example,
                // acNo 1234 gives "1234-" followed by the encoded name.
                clientNode.Text = acNo.ToString() + "-" + HttpUtility.HtmlEncode(legalName);
                // The root gets Folder, while subNode1 below gets FolderOpen. The two folder
                // groups are attached to subNode1, not to the root.
                clientNode.Action = TreeNodeSelectAction.Folder;
                TreeViewNode subNode1 = new TreeViewNode();
                String lnk1 = null;
                // The modal title comes from lblPrePaidEnquiry, and the id is built from the
                // lblAccountCredit1 resource text plus "##" plus the account number, rather than
                // from a pay-type code.
                lnk1 = "<a onclick=\"return openInquiryViewInModal(event,this,  '" + AppResources.lblPrePaidEnquiry + "', 'divInquiryModal')\" " +
                      "href=\"../../" + ControllerName + "/ProcessRequest/" +
                   ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil
                      .getZenleVikForUrl(AppResources.lblAccountCredit1 + "##" + acNo.ToString()) + "\">" +
                   AppResources.lblAccountCredit1 + "</a>";
                subNode1.Text = lnk1;
                subNode1.Action = TreeNodeSelectAction.FolderOpen;
                clientNode.List.Add(subNode1);
                // oHElement is one shared buffer that every History branch overwrites just before
                // assigning it to a leaf, so leftover values never carry across branches.
                String oHElement = "";
                TreeViewNode subNode2 = null;
                // The prepaid folder exists only if at least one of its four codes was found, so
                // an empty folder is never shown. It stays null otherwise, and that null decides
                // at the end whether the folder gets attached.
                if (isCADPrepaidExist || isUSDPrepaidExist || isCADOverPaymentExist || isUSDOverPaymentExist)
                {
                    subNode2 = new TreeViewNode();
                    subNode2.Text = AppResources.lblPrePaid;
                    subNode2.Action = TreeNodeSelectAction.Folder;
                }
                TreeViewNode subNode3 = null;
                // This is the same pattern each of the eight code branches repeats: a link node
                // whose id is "CODE##acNo" (for example "CIIPR##1234"), then an escrow query for
                // that single code; if it returns rows, the node becomes FolderOpen and gets a
                // History leaf with the id "CODE##acNo##history".
                if (isCADPrepaidExist)
                {
                    string msg = "";
                    subNode3 = new TreeViewNode();
                    String lnk3 = null;
                    lnk3 = "<a onclick=\"return openInquiryViewInModal(event,this, " +
                       "'" + AppResources.lblCadIrpPrepaidEnq + "'" +
                      ", 'divInquiryModal')\" href=\"../../" + ControllerName + "/ProcessRequest/" +
                      ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("CIIPR##" + acNo.ToString()) + "\">" +
                     AppResources.lblCadIrpPrepaid + "</a>";
                    subNode3.Text = lnk3;

                    // getMvCustCrEscrowDtos takes a list of codes, but each branch passes a
                    // one-element list so that each code gets its own row count.
                    List<String> payTypes = new List<string>();
                    payTypes.Add("CIIPR");
                    List<MvCustCrEscrowDto> dtosCADIRPrepaid = _paymentQueryService
                        .getMvCustCrEscrowDtos(Convert.ToInt32(acNo), payTypes);
                    // If the query returns no rows, the node keeps whatever Action TreeViewNode
                    // starts with and has no children. Calling .Count assumes the service returns
                    // a list and not null.
                    if (dtosCADIRPrepaid.Count > 0)
                    {
                        subNode3.Action = TreeNodeSelectAction.FolderOpen;
                        TreeViewNode subNode31 = new TreeViewNode();
                        msg = AppResources.lblPrePaidEnquiry;
                        // The History modal here is titled with lblPrePaidEnquiry, which is
                        // different from the lblCadIrpPrepaidEnq title on the node's own link.
                        oHElement = "<a onclick=\"return openInquiryViewInModal(event,this, '" + msg + "' , 'divInquiryModal')\" " +
                                                    "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                                   ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("CIIPR##" + acNo.ToString() + "##history") + "\">History</a>";
                        subNode31.Text = oHElement;
                        // History nodes are leaves (File) and are never given children.
                        subNode31.Action = TreeNodeSelectAction.File;
                        subNode3.List.Add(subNode31);
                    }
                }
                
                TreeViewNode subNode4 = null;
                // The USD prepaid branch is the same as the CAD one except for the "UIIPR" code
                // and the USD resource labels.
                if (isUSDPrepaidExist)
                {
                    subNode4 = new TreeViewNode();
                    String lnk4 = "<a onclick=\"return openInquiryViewInModal(event,this, " +
                              "'" + AppResources.lblUsdIrpPrepaidEnq + "'" +
                              ", 'divInquiryModal')\" href=\"../../" + ControllerName + "/ProcessRequest/" +
                              ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("UIIPR##" + acNo.ToString()) + "\">" +
                             AppResources.lblUsdIrpPrepaid + "</a>";
                    subNode4.Text = lnk4;

                    List<String> payTypes = new List<string>();
                    payTypes.Add("UIIPR");
                    List<MvCustCrEscrowDto> dtosUSDIRPrepaid = _paymentQueryService
                        .getMvCustCrEscrowDtos(Convert.ToInt32(acNo), payTypes);
                    // This check is what decides whether the USD prepaid node gets a History
                    // child.
                    if (dtosUSDIRPrepaid.Count > 0)
                    {
                        string msg = "";
                        subNode4.Action = TreeNodeSelectAction.FolderOpen;
                        TreeViewNode subNode41 = new TreeViewNode();
                        msg = AppResources.lblPrePaidEnquiry;
                        oHElement = "<a onclick=\"return openInquiryViewInModal(event,this, '" + msg + "', 'divInquiryModal')\" " +
                                                       "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                                      ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("UIIPR##" + acNo.ToString() + "##history") + "\">History</a>";
                        subNode41.Text = oHElement;
                        subNode41.Action = TreeNodeSelectAction.File;
                        subNode4.List.Add(subNode41);
                    }
                }
                
                TreeViewNode subNode5 = null;
                // In the overpayment branches, msg first holds the node's modal title (label plus
                // lblInquiry, joined by a space). It is then overwritten with lblPrePaidEnquiry
                // before the History link is built.
                if (isCADOverPaymentExist)
                {
                    string msg = "";
                    subNode5 = new TreeViewNode();
                    // For example, if lblCadOOPrepaid were "X" and lblInquiry were "Y", the link
                    // title would be "X Y".
                    msg = AppResources.lblCadOOPrepaid + " " + AppResources.lblInquiry;
                    String lnk5 = "<a onclick=\"return openInquiryViewInModal(event,this,'" + msg + "', 'divInquiryModal')\" " +
                                  "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                  ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("CIOPR##" + acNo.ToString()) + "\">" +
                                   AppResources.lblCadOOPrepaid + "</a>";
                    subNode5.Text = lnk5;

                    List<String> payTypes = new List<string>();
                    payTypes.Add("CIOPR");
                    List<MvCustCrEscrowDto> dtosCADOverPayment = _paymentQueryService
                        .getMvCustCrEscrowDtos(Convert.ToInt32(acNo), payTypes);
                    if (dtosCADOverPayment.Count > 0)
                    {
                        // msg is reassigned here, so the History modal title is the generic
                        // prepaid enquiry text and not the node-specific one built above.
                        msg = AppResources.lblPrePaidEnquiry;
                        subNode5.Action = TreeNodeSelectAction.FolderOpen;
                        TreeViewNode subNode51 = new TreeViewNode();
                        oHElement = "<a onclick=\"return openInquiryViewInModal(event,this,'" + msg + "', 'divInquiryModal')\" " +
                                                      "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                                     ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("CIOPR##" + acNo.ToString() + "##history") + "\">History</a>";
                        subNode51.Text = oHElement;
                        subNode51.Action = TreeNodeSelectAction.File;
                        subNode5.List.Add(subNode51);
                    }
                }
                TreeViewNode subNode6 = null;
                // The USD overpayment branch follows the CAD overpayment branch, using the code
                // "UIOPR".
                if (isUSDOverPaymentExist)
                {
                    string msg = "";
                    subNode6 = new TreeViewNode();
                    msg = AppResources.lblUsdOOPrepaid + " " + AppResources.lblInquiry;
                    String lnk6 = "<a onclick=\"return openInquiryViewInModal(event,this, '" + msg + "', 'divInquiryModal')\" " +
                                  "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                  ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("UIOPR##" + acNo.ToString()) + "\">" +
                                  AppResources.lblUsdOOPrepaid + "</a>";
                    subNode6.Text = lnk6;

                    List<String> payTypes = new List<string>();
                    payTypes.Add("UIOPR");
                    List<MvCustCrEscrowDto> dtosUSDOverPayment = _paymentQueryService
                        .getMvCustCrEscrowDtos(Convert.ToInt32(acNo), payTypes);
                    // As in the other branches, zero escrow rows means no History leaf for
                    // "UIOPR".
                    if (dtosUSDOverPayment.Count > 0)

                    {
                        msg = AppResources.lblPrePaidEnquiry;
                        subNode6.Action = TreeNodeSelectAction.FolderOpen;
                        TreeViewNode subNode61 = new TreeViewNode();
                        oHElement = "<a onclick=\"return openInquiryViewInModal(event,this, '" + msg + "', 'divInquiryModal')\" " +
                                                       "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                                      ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("UIOPR##" + acNo.ToString() + "##history") + "\">History</a>";
                        subNode61.Text = oHElement;
                        subNode61.Action = TreeNodeSelectAction.File;
                        subNode6.List.Add(subNode61);
                    }
                }

                // Children are attached only after all four nodes are built, so their order under
                // the folder is fixed: CAD prepaid, USD prepaid, CAD overpayment, USD overpayment.
                // Missing ones are skipped without leaving gaps.
                if (subNode2 != null)
                {
                    // A non-null subNode3 means isCADPrepaidExist was true, which also created
                    // subNode2, so this nesting never skips an existing child.
                    if (subNode3 != null)
                    {
                        subNode2.List.Add(subNode3);
                    }
                    if (subNode4 != null)
                    {
                        subNode2.List.Add(subNode4);
                    }
                    if (subNode5 != null)
                    {
                        subNode2.List.Add(subNode5);
                    }
                    if (subNode6 != null)
                    {
                        subNode2.List.Add(subNode6);
                    }
                }
                TreeViewNode subNode7 = null;
                // The stored-credit folder is built under the same rule as the prepaid folder: it
                // is created only when at least one of its four codes is present.
                if (isCADStoredCreditIssue || isUSDStoredCreditIssue ||
                    isCADStoredCreditOneOffIssue || isUSDStoredCreditOneOffIssue)
                {
                    subNode7 = new TreeViewNode();
                    subNode7.Text = AppResources.lblStoredCredit;
                    subNode7.Action = TreeNodeSelectAction.Folder;
                }

                // The four stored-credit branches title their History modal with
                // lblStoredCreditEnquiry and not with the prepaid enquiry text.
                TreeViewNode subNode71 = null;
                if (isCADStoredCreditIssue)
                {
                    subNode71 = new TreeViewNode();
                    String lnk71 = "<a onclick=\"return openInquiryViewInModal(event,this,  '" + AppResources.lblCadIrpStoredCrd + " " + AppResources.lblInquiry + "', 'divInquiryModal')\" " +
                              "href=\"../../" + ControllerName + "/ProcessRequest/" +
                             ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("CIISC##" + acNo.ToString()) + "\">" +
                             AppResources.lblCadIrpStoredCrd + "</a>";
                    subNode71.Text = lnk71;

                    List<String> payTypes = new List<string>();
                    payTypes.Add("CIISC");
                    List<MvCustCrEscrowDto> dtosCADStoredCreditIssue = _paymentQueryService
                        .getMvCustCrEscrowDtos(Convert.ToInt32(acNo), payTypes);
                    // A result with rows turns the CAD stored-credit node into FolderOpen with a
                    // History leaf whose id is "CIISC##acNo##history".
                    if (dtosCADStoredCreditIssue.Count > 0)

                    {
                        subNode71.Action = TreeNodeSelectAction.FolderOpen;
                        TreeViewNode subNode71x = new TreeViewNode();
                        oHElement = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblStoredCreditEnquiry + "' , 'divInquiryModal')\" "
                                                   + "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                                  ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("CIISC##" + acNo.ToString() + "##history") + "\">History</a>";
                        subNode71x.Text = oHElement;
                        subNode71x.Action = TreeNodeSelectAction.File;
                        subNode71.List.Add(subNode71x);
                    }
                }
                // This is the USD stored-credit branch, using the code "UIISC".
                TreeViewNode subNode72 = null;
                if (isUSDStoredCreditIssue)
                {
                    subNode72 = new TreeViewNode();
                    String lnk72 = "<a onclick=\"return openInquiryViewInModal(event,this,  '" + AppResources.lblUSDIrpStoredCrd + " " + AppResources.lblInquiry + "' , 'divInquiryModal')\" " +
                                "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                 ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("UIISC##" + acNo.ToString()) + "\">" +
                               AppResources.lblUSDIrpStoredCrd + "</a>";
                    subNode72.Text = lnk72;

                    List<String> payTypes = new List<string>();
                    payTypes.Add("UIISC");
                    List<MvCustCrEscrowDto> dtosUSDStoredCreditIssue = _paymentQueryService
                        .getMvCustCrEscrowDtos(Convert.ToInt32(acNo), payTypes);
                    if (dtosUSDStoredCreditIssue.Count > 0)
                    {
                        subNode72.Action = TreeNodeSelectAction.FolderOpen;
                        TreeViewNode subNode72x = new TreeViewNode();
                        oHElement = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblStoredCreditEnquiry + "', 'divInquiryModal')\" "
                                                   + "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                                  ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("UIISC##" + acNo.ToString() + "##history") + "\">History</a>";
                        subNode72x.Text = oHElement;
                        subNode72x.Action = TreeNodeSelectAction.File;
                        subNode72.List.Add(subNode72x);
                    }
                }
                // This is the CAD one-off stored-credit branch, using the code "CIOSC".
                TreeViewNode subNode73 = null;
                if (isCADStoredCreditOneOffIssue)
                {
                    subNode73 = new TreeViewNode();
                    String lnk73 = "<a onclick=\"return openInquiryViewInModal(event,this,  '" + AppResources.lblCadOoStoredCrd + " " + AppResources.lblInquiry + "', 'divInquiryModal')\" " +
                              "href=\"../../" + ControllerName + "/ProcessRequest/" +
                            ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("CIOSC##" + acNo.ToString()) + "\">" +
                             AppResources.lblCadOoStoredCrd + "</a>";
                    subNode73.Text = lnk73;

                    List<String> payTypes = new List<string>();
                    payTypes.Add("CIOSC");
                    List<MvCustCrEscrowDto> dtosCADStoredCreditOneOffIssue = _paymentQueryService
                        .getMvCustCrEscrowDtos(Convert.ToInt32(acNo), payTypes);
                    if (dtosCADStoredCreditOneOffIssue.Count > 0)
                    {
                        subNode73.Action = TreeNodeSelectAction.FolderOpen;
                        TreeViewNode subNode73x = new TreeViewNode();
                        oHElement = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblStoredCreditEnquiry + "', 'divInquiryModal')\" "
                                                   + "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                                  ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("CIOSC##" + acNo.ToString() + "##history") + "\">History</a>";
                        subNode73x.Text = oHElement;
                        subNode73x.Action = TreeNodeSelectAction.File;
                        subNode73.List.Add(subNode73x);
                    }
                }
                // This is the USD one-off stored-credit branch, using the code "UIOSC".
                TreeViewNode subNode74 = null;
                if (isUSDStoredCreditOneOffIssue)
                {
                    subNode74 = new TreeViewNode();
                    String lnk74 = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblUsdOoStoredCrd + " " + AppResources.lblInquiry + "', 'divInquiryModal')\" " +
                              "href=\"../../" + ControllerName + "/ProcessRequest/" +
                              ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("UIOSC##" + acNo.ToString()) + "\">" +
                             AppResources.lblUsdOoStoredCrd + "</a>";
                    subNode74.Text = lnk74;

                    List<String> payTypes = new List<string>();
                    payTypes.Add("UIOSC");
                    List<MvCustCrEscrowDto> dtosUSDStoredCreditOneOffIssue = _paymentQueryService
                        .getMvCustCrEscrowDtos(Convert.ToInt32(acNo), payTypes);
                    if (dtosUSDStoredCreditOneOffIssue.Count > 0)
                    {
                        subNode74.Action = TreeNodeSelectAction.FolderOpen;
                        TreeViewNode subNode74x = new TreeViewNode();
                        oHElement = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblStoredCreditEnquiry + "', 'divInquiryModal')\" "
                                                   + "href=\"../../" + ControllerName + "/ProcessRequest/" +
                                                  ControllerConstants.DisplayPage.PaymentStatus.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl("UIOSC##" + acNo.ToString() + "##history") + "\">History</a>";
                        subNode74x.Text = oHElement;
                        subNode74x.Action = TreeNodeSelectAction.File;
                        subNode74.List.Add(subNode74x);
                    }
                }

                // There is no null check on subNode7 here. Each subNode7x can only be non-null
                // when its flag is true, and any of those four flags creates subNode7, so these
                // Add calls always have a parent. Children are attached in the order CAD issue,
                // USD issue, CAD one-off, USD one-off.
                if (subNode71 != null)
                {
                    subNode7.List.Add(subNode71);
                }
                if (subNode72 != null)
                {
                    subNode7.List.Add(subNode72);
                }
                if (subNode73 != null)
                {
                    subNode7.List.Add(subNode73);
                }
                if (subNode74 != null)
                {
                    subNode7.List.Add(subNode74);
                }

                // The prepaid folder is added to subNode1 before the stored-credit folder, which
                // sets their display order. Either folder is left out when none of its codes were
                // present.
                if (subNode2 != null)
                {
                    subNode1.List.Add(subNode2);

                }
                // When no stored-credit code exists, subNode7 is null and subNode1 ends up with
                // only the prepaid folder, or with no children at all.
                if (subNode7 != null)
                {
                    subNode1.List.Add(subNode7);
                }
                // The root is added last, after all its descendants are attached, so the returned
                // list holds the complete tree.
                nodes.Add(clientNode);
            }
            catch (Exception ex)
            {
                // Any exception from the code-table read, the escrow queries or URL building is
                // replaced by a plain Exception. Its message is the fixed prefix followed by the
                // original exception's ToString text, and the original is not attached as the
                // inner exception.
                throw new Exception("Exception in Enterprise_ClientInquiry : ShowTreeView" + ex);
            }
            // This is reached only on success, and the list then always holds one node.
            return nodes;
        }
    }
}
