using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static GenUtil.Util.OO.ODOWConstants;
using LanguagePreferences = GenUtil.Util.Constants.LanguagePreferences;

namespace WebApp.UserControl
{
    public partial class InquiryTreeDetails : System.Web.UI.UserControl
    {
        /// <summary>
        /// Year, SeqNbr, PermitNo, PermitCode, SuppNbr, AppNbr and PermitMm hold the key of the
        /// permit or application the tree was opened for. FillInquiryTree and
        /// FillInquiryTreeForAppSummary set them from their input strings.
        /// fillExpiryYearNodeForApplication and fillVCENodeForApplication compare database rows
        /// against them to decide which year, permit code and permit or application node to build
        /// at once and leave expanded.
        /// </summary>
        private short year;
        /// <summary>
        /// The ExpYear, Year and ApplicationNbr branches of the detail fill methods set this to 0
        /// through the CountTotal property. FillHistoryNodes declares a local of the same name, so
        /// it does not touch this field.
        /// </summary>
        private int countTotal;
        private int countIndex;
        private int seqNbr;
        private string permitNo;
        private int accountNbr;
        private string permitCode;
        private string unitNbr = "";
        /// <summary>
        /// Starts at -1 rather than 0. FillInquiryTreeForAppSummary highlights the amendment whose
        /// SuppNbr equals this value, so an unset value does not match supplement 0, the number the
        /// "new permit" entry uses.
        /// </summary>
        private short suppNbr = -1;
        private string accName = "";
        private int appNbr;
        /// <summary>
        /// Holds field 0 of the string passed to a fill method ("account", "Permit" or
        /// "APPLICATION_SUMMARY"). It is distinct from the local inquiryType = "VCE" that the fill
        /// methods pass to the permit search service.
        /// </summary>
        private string inquiryType;
        private short permitMm;
        /// <summary>
        /// Passes through InqiryTV.SelectedNode. Clicks on the anchors in node texts report their
        /// node through TreeClick and do not select it.
        /// </summary>
        public TreeNode SelectedNode
        {
            get
            {
                return InqiryTV.SelectedNode;
            }
        }
        /// <summary>
        /// Handlers receive InqiryTV and the node whose value path was posted back. They can split
        /// node.Value on ODOWConstants.CmndStrSep to read its tag and key fields.
        /// </summary>
        public delegate void TreeClickDelegate(object tree, TreeNode node);
        public event TreeClickDelegate TreeClick;
        /// <summary>
        /// Registers a client function named after the control ID plus "TreeNodeClicked". Every
        /// anchor built by GiveTextForTreeNode calls it with its node's value path. The function
        /// stores the path in TreeNodeClickedHidField and submits the form, which makes
        /// TreeNodeClickedHidField_ValueChanged run on the server.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            StringBuilder treeClickScript = new StringBuilder();
            treeClickScript.Append("<script type='text/javascript'>");
            treeClickScript.Append("function " + this.ID + "TreeNodeClicked(value)");
            treeClickScript.Append("{");
            treeClickScript.Append("var hidfield = document.getElementById('" + TreeNodeClickedHidField.ClientID + "');");
            // A repeated click on the same node would post an unchanged value, and the server-side
            // ValueChanged event would not fire. So a repeat toggles a leading space: clicking
            // path P three times stores "P", then " P", then "P" again. The server trims the value
            // before the lookup, so both forms find the same node.
            treeClickScript.Append("if(hidfield.value== value)");
            treeClickScript.Append("{");
            treeClickScript.Append("if(hidfield.value == hidfield.value.trim())");
            treeClickScript.Append("{");
            treeClickScript.Append("hidfield.value=' ' + value;");
            treeClickScript.Append("}");
            treeClickScript.Append("else");
            treeClickScript.Append("{");      
            treeClickScript.Append("hidfield.value =value;");
            treeClickScript.Append("}");
          
            treeClickScript.Append("}");
            treeClickScript.Append("else");
            treeClickScript.Append("{");
            treeClickScript.Append("hidfield.value=value;");
            treeClickScript.Append("}");
            // Submits the page's first form, document.forms['0'], so this control must sit inside
            // that form for the changed hidden field to reach the server.
            treeClickScript.Append("document.forms['0'].submit();");
            treeClickScript.Append("}");
            treeClickScript.Append("</script>");

            // The key includes the control ID, so two instances of this control on one page
            // register separate functions, and a second registration under the same key is ignored
            // by the page.
            Page.RegisterClientScriptBlock(this.ID + "TreeClick", treeClickScript.ToString());
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wraps a node's caption in an anchor whose onclick calls the script registered in OnInit
        /// with the node's value path, and colours it red when Selected is true. The path sits
        /// inside a single-quoted JavaScript string, so each apostrophe becomes "~", which
        /// TreeNodeClickedHidField_ValueChanged turns back. Callers pass node.ValuePath after
        /// adding the node to its parent, because the path is built from the node's ancestors and
        /// holds only the node's own value before that.
        /// </summary>
        public string GiveTextForTreeNode(string Text, string ValuePath, bool Selected)
        {
            ValuePath = ValuePath.Replace("'", "~");
            // If the caption already holds markup, such as the anchor from an earlier call, only
            // the text between the first '>' and the last '<' is kept, so re-wrapping does not
            // nest anchors. For example, "<a href='#' ...>Permit No-17</a>" becomes "Permit
            // No-17". A caption holding both characters for any other reason is cut the same way.
            if (Text.Contains("<") && Text.Contains(">"))
            {
                Text = Text.Substring(Text.IndexOf('>') + 1, Text.LastIndexOf('<') - Text.IndexOf('>') - 1).Trim();
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<a href='#' onclick=\"javascript:" + this.ID + "TreeNodeClicked('");
            sb.Append(ValuePath);
            sb.Append("');\"");
            if (Selected)
            {
                sb.Append(" style=\"color:Red\" ");
            }

            sb.Append(">");
            sb.Append(Text);
            sb.Append("</a>");
            return sb.ToString();
        }
        /// <summary>
        /// Removes every node. The tree stays empty until one of the fill methods builds it again.
        /// </summary>
        public void cleartree()
        {
            InqiryTV.Nodes.Clear();
        }
        /// <summary>
        /// Runs on the postback made by the registered script. The posted path is trimmed to drop
        /// the toggle space, "~" becomes an apostrophe again, and the result is HTML-encoded before
        /// InqiryTV.FindNode looks it up by value path. The node is rewrapped with Selected true so
        /// it shows red, and TreeClick is raised only when a handler is attached.
        /// </summary>
        protected void TreeNodeClickedHidField_ValueChanged(object sender, EventArgs e)
        {
            TreeNode node = InqiryTV.FindNode(Server.HtmlEncode(TreeNodeClickedHidField.Value.Trim().Replace("~","'")));
            node.Text = GiveTextForTreeNode(node.Text, node.ValuePath, true);
            if (TreeClick != null)
            {
                TreeClick(InqiryTV, node);
            }
        }
        /// <summary>
        /// Rebuilds one page of an account's history under Node, whose Value must hold "History",
        /// the account number and the total count in fields 0 to 2. startIndex is the 1-based first
        /// row and Count is the page size. InqiryTV_TreeNodeExpanded passes 1 and 10 on first
        /// expansion, and the row stored in a HistPrev or HistNext node for later pages. Example:
        /// with 23 rows and startIndex 11, the page holds rows 11 to 20, a Prev node points to row
        /// 1 and a Next node to row 21.
        /// </summary>
        private void FillHistoryNodes(TreeNode Node, int startIndex, int Count)
        {
            char[] splitter = { ODOWConstants.CmndStrSep };
            string splitstring = ODOWConstants.CmndStrSep.ToString();

            //Clear the old child nodes
            Node.ChildNodes.Clear();
            string[] splitResult = Node.Value.Split(splitter);
            int accNbr = Convert.ToInt32(splitResult[1]);
            int CountTotal = Convert.ToInt32(splitResult[2]);
            int RowCount = 0;

            // A Prev node appears only after the first page. Its start row is startIndex - 10,
            // which matches the page size of 10 that InqiryTV_TreeNodeExpanded passes. Expanding a
            // Prev or Next node refills this node, its parent, so the Prev/Next node itself is
            // replaced.
            if (startIndex > 1)
            {
                TreeNode prevNode = new TreeNode();
                prevNode.Text = Resources.Text.lblPrev;
                prevNode.Value = "HistPrev" + splitstring + (startIndex - 10).ToString();
                prevNode.SelectAction = TreeNodeSelectAction.Expand;
                prevNode.Expanded = false;
                prevNode.PopulateOnDemand = true;
                Node.ChildNodes.Add(prevNode);
            }
            // CountTotal goes in by reference with the total stored in the node and comes back
            // holding what the service reports. The node's Value is then rewritten with that
            // total, so the next page request reads the updated count from it.
            DataSet ds = PermitServiceLayer.Service.odowServiceLocator.getAccountService().fetchHistAccountsForInquiryTree(accNbr, startIndex, Count, ref CountTotal);

            Node.Value = "History" + splitstring + accNbr + splitstring + CountTotal.ToString() ;
            foreach (DataRow dr1 in ds.Tables[0].Rows)
            {
                TreeNode childNode = new TreeNode();
                 // Each child is labelled with the row's "row" number and its formatted
                 // LAST_UPD_TS. Its value carries "AccountHistory", the account number and
                 // HIST_UID for TreeClick handlers. SelectAction None leaves the anchor in the
                 // text as the way to act on it.
                 childNode.Text =  dr1["row"].ToString() + "-" + StringUtil.DateTimeToString(Convert.ToDateTime(dr1["LAST_UPD_TS"]));
                 childNode.Value = "AccountHistory" + splitstring + Convert.ToString(accNbr) + splitstring + dr1["HIST_UID"].ToString();
                childNode.SelectAction = TreeNodeSelectAction.None;
                Node.ChildNodes.Add(childNode);
               
                childNode.Text = GiveTextForTreeNode(childNode.Text, childNode.ValuePath, false);
                // RowCount ends as the "row" value of the last row read, or 0 when the page is
                // empty. The check below compares it with the total: last row 20 of 23 gives a
                // Next node starting at 21.
                RowCount =Convert.ToInt32(dr1["row"]);
            }

            if (RowCount < CountTotal)
            {
                TreeNode nextNode = new TreeNode();
                nextNode.Text = Resources.Text.lblNext;
                nextNode.Value = "HistNext" + splitstring + (RowCount+ 1).ToString();
                nextNode.Expanded = false;
                nextNode.PopulateOnDemand = true;
                nextNode.SelectAction = TreeNodeSelectAction.Expand;
                Node.ChildNodes.Add(nextNode);
            }
        }
        /// <summary>
        /// Rebuilds the children of a "Permit" node from its 11-field value: tag, account, year,
        /// month, permit code, supplement, sequence, permit number, application number, level tag
        /// and count, where "#" stands for an empty field. The level tag chooses what is built:
        /// ExpYear lists permit years, Year lists one year's permit codes, PermitCd lists one page
        /// of permits or applications, ApplicationNbr adds detail section nodes and History lists
        /// history records. On-demand children carry the next level tag, so expanding them calls
        /// this method again one level deeper.
        /// </summary>
        private void FillNodesWithPermitDetails(TreeNode Node, int startIndex, int count)
        {
            // The child session context's IrpFunction, compared case-insensitively with the four
            // enquiry names below, chooses the sort column and how permit rows are captioned. If
            // it matches none of them, inquirytype and the sort column stay empty.
            SessionContext childSessionCtx = ODOWSettings.ChildSessionContext;
            childSessionCtx.getFromProgram();
            char[] splitter = { ODOWConstants.CmndStrSep };
            string splitstring = ODOWConstants.CmndStrSep.ToString();
            string accNbr = String.Empty;
            string PermitCode = String.Empty;
            // These locals go straight to getPermitDtoListForSearch. This inquiryType is a fixed
            // search argument, unrelated to the InquiryType property. isCertPMOnly is true here
            // but false in FillNodesWithVCEDetails.
            string inquiryType = "VCE";
            bool isCertPMOnly = true;
            string jurisdication = ODOWSettings.BaseJuris;
            string ApplicationNbr = "";
            //Clear the old child nodes
            Node.ChildNodes.Clear();

            //Parse the node value to get the details
            string[] splitResult = Node.Value.Split(splitter);
            string SuppNbr = "";
            string SeqNbr = "";
            string Year = "";
            int Count = -1;
            string AmendTranCode = string.Empty;
            int RowCount = 0;
            string permitStr = string.Empty;
            string Guid = string.Empty;
            DataSet ds = new DataSet();
            string inquirytype = string.Empty;
            string accountName = string.Empty;
            string PermitMm = string.Empty;
            string PermitNo = string.Empty;
            string applicationNbr = "";
           
            // The value must have at least 11 fields or the indexing below throws. Prev and Next
            // nodes use a shorter layout, which is why InqiryTV_TreeNodeExpanded passes their
            // parent to this method instead of the node itself.
            accNbr = splitResult[1].Trim() == "#" ? "" : splitResult[1].Trim();
            Year = splitResult[2].Trim() == "#" ? "" : splitResult[2].Trim();
            PermitMm = splitResult[3].Trim() == "#" ? "" : splitResult[3].Trim();
            PermitCode = splitResult[4].Trim() == "#" ? "" : splitResult[4].Trim();
            SuppNbr = splitResult[5].Trim() == "#" ? "" : splitResult[5].Trim();
            SeqNbr = splitResult[6].Trim() == "#" ? "" : splitResult[6].Trim();
            PermitNo = splitResult[7].Trim() == "#" ? "" : splitResult[7].Trim();
            ApplicationNbr = splitResult[8].Trim() == "#" ? "" : splitResult[8].Trim();

            AmendTranCode = splitResult[9].Trim() == "#" ? "" : splitResult[9].Trim();
            // A "#" count becomes -1. The search calls take Count by reference and return the
            // total row count in it, which the PermitCd branch compares with the last row number
            // to decide on a Next node.
            Count = splitResult[10].Trim() == "#" ? -1 : StringUtil.ConvertToInt(splitResult[10].Trim());
            // Any preference other than French falls back to English before it reaches the search
            // service.
            string LanPref = childSessionCtx.UserLanguagePref.Equals(LanguagePreferences.FRENCH) ? LanguagePreferences.FRENCH : LanguagePreferences.ENGLISH;
            // Each enquiry mode rebuilds Guid as the nine key fields behind a "Permit" or
            // "Account" tag. It also names the column that orders permit rows: PERMIT_NBR for
            // permit and transaction enquiry, APPLICATION_NBR for application enquiry and
            // ACCOUNT_NBR for account search.
            if (childSessionCtx.IrpFunction.ToUpper().Equals("~PermitEnquiry".ToUpper()))
            {
                Guid = "Permit" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "PERMIT_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~TransactionEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                Guid = "Permit" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                applicationNbr = "PERMIT_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~ApplicationEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                Guid = "Permit" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                applicationNbr = "APPLICATION_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                Guid = "Account" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                applicationNbr = "ACCOUNT_NBR";
            }

            bool addSelYearTxn = false;

            // Lists the account's distinct permit years. The search asks for every row (page size
            // Int32.MaxValue) sorted by PERMIT_CCYY. A node is added only when the year differs
            // from the previous row's, so equal years must arrive next to each other. Each year
            // node gets level tag Year and count -1 and is filled on demand.
            if (AmendTranCode == "ExpYear")
            {
                CountTotal = 0;

                // The service provider argument is SrvcProviderCan as an integer when it has a
                // value and 0 otherwise. The same expression appears in every search call in this
                // control.
                foreach (DataRow dr in odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, PermitCode, inquiryType, isCertPMOnly, jurisdication, 0,
                        string.Empty, string.Empty, string.Empty, accountName, StringUtil.ConvertToInt(Year), (short)0, string.Empty, string.Empty, string.Empty, startIndex,
                        "PERMIT_CCYY", SortDirection.Ascending, Int32.MaxValue, ref Count, inquirytype, string.Empty, string.Empty,-1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0, "ACCOUNT_NBR,PERMIT_CCYY",LanPref, out addSelYearTxn).Tables[0].Rows)
                {
                    // permitStr starts empty, so the first row adds a node unless its year is
                    // blank.
                    if (permitStr != dr["PERMIT_CCYY"].ToString().Trim())
                    {
                        TreeNode childNode = new TreeNode();
                      
                        childNode.Text = dr["PERMIT_CCYY"].ToString().Trim();
                        childNode.Value = "Permit" + splitstring + dr["ACCOUNT_NBR"]?.ToString() + splitstring + dr["PERMIT_CCYY"].ToString().Trim() + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "Year" + splitstring + "-1";
                        childNode.PopulateOnDemand = true;
                        permitStr = dr["PERMIT_CCYY"].ToString().Trim();
                        childNode.Expanded = false;
                        childNode.SelectAction = TreeNodeSelectAction.Expand;
                        Node.ChildNodes.Add(childNode);
                    }
                }
            }
            else
            if (AmendTranCode == "Year")
            {
                // Lists the distinct permit codes of one year, sorted by PERMIT_CD and filtered by
                // the node's application number. A blank code gives a blank caption; any other
                // code is looked up upper-cased in PermitServiceUtil.PermitCDWoCode. Each code
                // node gets level tag PermitCd with the month left as "#", and RowCount counts the
                // code nodes added.
                CountTotal = 0;

                foreach (DataRow dr in odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, PermitCode, inquiryType, isCertPMOnly, jurisdication, StringUtil.ConvertToInt(ApplicationNbr),
                        string.Empty, string.Empty, string.Empty, accountName, StringUtil.ConvertToInt(Year), (short)0, string.Empty, string.Empty, string.Empty, startIndex,
                        "PERMIT_CD", SortDirection.Ascending, Int32.MaxValue, ref Count, inquirytype, string.Empty, string.Empty,-1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0, "ACCOUNT_NBR,PERMIT_CCYY,PERMIT_CD",LanPref, out addSelYearTxn).Tables[0].Rows)
                {
                    if (permitStr != dr["PERMIT_CD"].ToString().Trim())
                    {
                        TreeNode childNode = new TreeNode();

                        childNode.Text = dr["PERMIT_CD"].ToString().Trim() == "" ? "" : PermitServiceUtil.PermitCDWoCode[dr["PERMIT_CD"].ToString().Trim().ToUpper()];

                        childNode.Value = "Permit" + splitstring + accNbr + splitstring + dr["PERMIT_CCYY"].ToString().Trim() + splitstring + "#" + splitstring + dr["PERMIT_CD"].ToString().Trim() + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "PermitCd" + splitstring + "-1";
                        childNode.PopulateOnDemand = true;
                        permitStr = dr["PERMIT_CD"].ToString().Trim();
                        childNode.Expanded = false;
                        childNode.SelectAction = TreeNodeSelectAction.Expand;
                        Node.ChildNodes.Add(childNode);
                        RowCount++;
                    }
                }
            }
            else if (AmendTranCode == "PermitCd")
            {
                // Converts startIndex, a 1-based row number, into the page number the service
                // expects. With count 10, row 1 gives page 1 and row 21 gives page 3. Only pages
                // after the first get a Prev node.
                if (startIndex / count + 1 > 1)
                {
                    TreeNode prevNode = new TreeNode();
                    prevNode.Text = Resources.Text.lblPrev;
                    prevNode.Value = "PrevPermit" + splitstring + (startIndex - 10).ToString();
                    // The Prev node holds nine fields: tag, account, year, permit code,
                    // supplement, sequence, application number, "PermitCd" and the previous page's
                    // first row. InqiryTV_TreeNodeExpanded reads that row from field 8 and refills
                    // the node that holds this Prev node.
                    prevNode.Value = "PrevPermit" + splitstring + accNbr + splitstring + Year + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + ApplicationNbr + splitstring +  "PermitCd" + splitstring + (startIndex - 10).ToString();
                    prevNode.SelectAction = TreeNodeSelectAction.Expand;
                    prevNode.Expanded = false;
                    prevNode.PopulateOnDemand = true;
                    Node.ChildNodes.Add(prevNode);
                }
                // From here on, startIndex holds the page number and count is the page size. Count
                // is reset to -1 so the search reports the total row count again.
                startIndex = startIndex / count + 1;
                Count = -1;
                foreach (DataRow dr in odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, PermitCode, inquiryType, isCertPMOnly, jurisdication, StringUtil.ConvertToInt(ApplicationNbr),
                      string.Empty, string.Empty, string.Empty, accountName, StringUtil.ConvertToInt(Year), (short)0, string.Empty, string.Empty, string.Empty, startIndex,
                    applicationNbr, SortDirection.Ascending, count, ref Count, inquirytype, string.Empty, string.Empty,-1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0,null,LanPref, out addSelYearTxn).Tables[0].Rows)
                {
                    TreeNode childNode = new TreeNode();

                    // In permit, transaction and account enquiry, every row adds a node captioned
                    // with the permit number. Its value has level ApplicationNbr, so expanding it
                    // shows the permit's detail sections. RowCount takes the row's rnum, which the
                    // Next check compares with the total.
                    if (childSessionCtx.IrpFunction.ToUpper().Equals("~PermitEnquiry".ToUpper()) || childSessionCtx.IrpFunction.ToUpper().Equals("~TransactionEnquiry".ToUpper()) || childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper()))
                    {
                        childNode.Text =  Resources.Text.lblPermitNo + "-" + dr["PERMIT_NBR"].ToString().Trim();
                        childNode.Value = "Permit" + splitstring + accNbr + splitstring + dr["PERMIT_CCYY"].ToString().Trim() + splitstring + dr["PERMIT_MM"].ToString().Trim() + splitstring + dr["PERMIT_CD"].ToString().Trim() + splitstring + dr["SUP_NBR_S"].ToString().Trim() + splitstring + dr["SEQ_NBR"].ToString() + splitstring + dr["PERMIT_NBR"].ToString().Trim() + splitstring + dr["APPLICATION_NBR"].ToString().Trim() + splitstring + "ApplicationNbr" + splitstring + "-1";

                        childNode.PopulateOnDemand = true;
                        childNode.Expanded = false;
                        childNode.SelectAction = TreeNodeSelectAction.Expand;
                        Node.ChildNodes.Add(childNode);

                        childNode.Text = GiveTextForTreeNode(childNode.Text, childNode.ValuePath, false);
                        RowCount = Convert.ToInt32(dr["rnum"]);
                    }
                    else
                    if (childSessionCtx.IrpFunction.ToUpper().Equals("~ApplicationEnquiry".ToUpper()))
                    {
                        if (permitStr != dr["APPLICATION_NBR"].ToString().Trim())
                        {
                            childNode.Text = Resources.Text.lblApplicationNo + "-" + dr["APPLICATION_NBR"].ToString().Trim();
                            permitStr = dr["APPLICATION_NBR"].ToString().Trim();
                            childNode.Value = "Permit" + splitstring + accNbr + splitstring + dr["PERMIT_CCYY"].ToString().Trim() + splitstring + dr["PERMIT_MM"].ToString().Trim() + splitstring + dr["PERMIT_CD"].ToString().Trim() + splitstring + dr["SUP_NBR_S"].ToString().Trim() + splitstring + dr["SEQ_NBR"].ToString() + splitstring + dr["PERMIT_NBR"].ToString().Trim() + splitstring + dr["APPLICATION_NBR"].ToString().Trim() + splitstring + "ApplicationNbr" + splitstring + "-1";
                            childNode.PopulateOnDemand = true;
                            childNode.Expanded = false;
                            childNode.SelectAction = TreeNodeSelectAction.Expand;
                            Node.ChildNodes.Add(childNode);
                            childNode.Text = GiveTextForTreeNode(childNode.Text, childNode.ValuePath, false);
                            RowCount = Convert.ToInt32(dr["rnum"]);
                        }
                    }
                }
                // A Next node appears while the last row shown is below the total. With 25 rows, a
                // page ending at rnum 20 gets a Next node starting at row 21, which the next call
                // turns into page 21 / 10 + 1 = 3.
                if (RowCount < Count)
                {
                    TreeNode nextNode = new TreeNode();
                    nextNode.Text = Resources.Text.lblNext;
                    nextNode.Value = "NextPermit" + splitstring + accNbr + splitstring + Year + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + ApplicationNbr + splitstring +  "PermitCd" + splitstring + (RowCount + 1).ToString();
                    nextNode.Expanded = false;
                    nextNode.PopulateOnDemand = true;
                    nextNode.SelectAction = TreeNodeSelectAction.Expand;
                    Node.ChildNodes.Add(nextNode);
                }
            }
            else if (AmendTranCode == "ApplicationNbr")
            {
                // Builds the section nodes under one permit or application. The supplement is
                // fetched by account, code, year, sequence, supplement and month, so those fields
                // must be numeric or Convert throws. Transaction and History are always added. The
                // other sections are added only when the supplement type is neither HPT nor CPT
                // (ignoring case), and each one depends on the permit category of the node's code.
                CountTotal = 0;
                string PermitCategory1 = PermitServiceUtil.getPermitCategory(PermitCode);
                
                var suppDto = odowServiceLocator.getODSupplementService().getSupplement(Convert.ToInt32(accNbr.Trim()), PermitCode, Convert.ToInt16(Year.Trim()), Convert.ToInt32(SeqNbr.Trim()), Convert.ToInt16(SuppNbr.Trim()), Convert.ToInt16(PermitMm.Trim()));
                Guid = "Permit" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;

                TreeNode txnNode = new TreeNode();
                // The caption adds the PMTTRNS code-table description of the supplement type. This
                // node and the sections after it, except History, are expanded leaves that are
                // never filled on demand. Their value is Guid plus a section tag and "-1", for
                // TreeClick handlers to read.
                txnNode.Text = Resources.Text.lblTransaction + " (" + GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", suppDto.SuppTypeInd.Trim())+")";
                txnNode.Value = Guid + splitstring + "Transaction" + splitstring + "-1";
                txnNode.Expanded = true;
                txnNode.PopulateOnDemand = false;
                txnNode.SelectAction = TreeNodeSelectAction.Expand;
                Node.ChildNodes.Add(txnNode);
                txnNode.Text = GiveTextForTreeNode(txnNode.Text, txnNode.ValuePath, false);

                // History is filled on demand. Its value ends in level tag History, so expanding
                // it returns to this method's History branch.
                TreeNode historyNode = new TreeNode();
                historyNode.Text = Resources.Text.lblHistory;
                historyNode.Value = Guid + splitstring + "History" + splitstring + "-1";
                historyNode.Expanded = false;
                historyNode.SelectAction = TreeNodeSelectAction.Expand;
                historyNode.PopulateOnDemand = true;
                Node.ChildNodes.Add(historyNode);
                historyNode.Text = GiveTextForTreeNode(historyNode.Text, historyNode.ValuePath, false);

                // Load and Dimension is shown for the annual, single, project and VCE categories,
                // and for certificates whose code appears in
                // ODOWSettings.SingleTripBatchCertificates. That setting is split on commas and
                // matched exactly, so its entries must not carry spaces.
                if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                {
                    if (StringUtil.equalsIgnoreCaseOr(PermitCategory1.ToUpper().Trim(), new String[] { PermitCategory.ANNUAL.ToUpper(), PermitCategory.SINGLE.ToUpper(), PermitCategory.PROJECT.ToUpper(), PermitCategory.VCE.ToUpper() }) ||
                    ( StringUtil.equalsIgnoreCaseOr(PermitCategory1.ToUpper().Trim(),new String[]{PermitCategory.CERTIFICATE.ToUpper()}) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(PermitCode)
                     )
                    )
                    {
                        TreeNode LoadNode = new TreeNode();
                        LoadNode.Text = Resources.Text.lblLoadAndDimension;
                        LoadNode.Value = Guid + splitstring + "LoadAndDimension" + splitstring + "-1";
                        LoadNode.Expanded = true;
                        LoadNode.SelectAction = TreeNodeSelectAction.Expand;
                        LoadNode.PopulateOnDemand = false;
                        Node.ChildNodes.Add(LoadNode);
                        LoadNode.Text = GiveTextForTreeNode(LoadNode.Text, LoadNode.ValuePath, false);
                    }

                }

                // SVC Specific is shown only for the SVC category.
                if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                {
                    if (PermitCategory1.ToUpper().Equals(PermitCategory.SVC.ToUpper()))
                    {
                        TreeNode SVCNode = new TreeNode();
                        SVCNode.Text = Resources.Text.lblSVCSpecific;
                        SVCNode.Value = Guid + splitstring + "SVCSpecific" + splitstring + "-1";
                        SVCNode.Expanded = true;
                        SVCNode.SelectAction = TreeNodeSelectAction.Expand;
                        SVCNode.PopulateOnDemand = false;
                        Node.ChildNodes.Add(SVCNode);
                        SVCNode.Text = GiveTextForTreeNode(SVCNode.Text, SVCNode.ValuePath, false);
                    }
                }
                if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                {
                    // Routing shows for project and single permits. Certificates are checked
                    // against this node's permit code.
                    if (PermitCategory1.ToUpper().Equals(PermitCategory.PROJECT.ToUpper()) || PermitCategory1.ToUpper().Equals(PermitCategory.SINGLE.ToUpper())
                        || (PermitCategory1.ToUpper().Equals(PermitCategory.CERTIFICATE.ToUpper()) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(PermitCode)
                        ))
                    {
                        TreeNode RoutingNode = new TreeNode();
                        RoutingNode.Text = Resources.Text.lblRouting;
                        RoutingNode.Value = Guid + splitstring + "Routing" + splitstring + "-1";
                        RoutingNode.Expanded = true;
                        RoutingNode.SelectAction = TreeNodeSelectAction.Expand;
                        RoutingNode.PopulateOnDemand = false;
                        Node.ChildNodes.Add(RoutingNode);
                        RoutingNode.Text = GiveTextForTreeNode(RoutingNode.Text, RoutingNode.ValuePath, false);
                    }

                }
                // Conditions use the Load and Dimension rule with SVC added to the categories.
                if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                {
                    if (StringUtil.equalsIgnoreCaseOr(PermitCategory1.ToUpper().Trim(), new String[] { PermitCategory.ANNUAL.ToUpper(), PermitCategory.SINGLE.ToUpper(), PermitCategory.PROJECT.ToUpper(), PermitCategory.VCE.ToUpper(), PermitCategory.SVC.ToUpper() }) ||
                        (StringUtil.equalsIgnoreCaseOr(PermitCategory1.ToUpper().Trim(), new String[] { PermitCategory.CERTIFICATE.ToUpper() }) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(PermitCode)
                         )
                        )
                    {
                        TreeNode ConditionNode = new TreeNode();
                        ConditionNode.Text = Resources.Text.lblConditions;
                        ConditionNode.Value = Guid + splitstring + "Conditions" + splitstring + "-1";
                        ConditionNode.Expanded = true;
                        ConditionNode.SelectAction = TreeNodeSelectAction.Expand;
                        ConditionNode.PopulateOnDemand = false;
                        Node.ChildNodes.Add(ConditionNode);
                        ConditionNode.Text = GiveTextForTreeNode(ConditionNode.Text, ConditionNode.ValuePath, false);
                    }

                }
                // Adds the queue history node when the supplement's application has a work-queue
                // entry.
                AddAppSummaryNode(splitstring, SeqNbr, suppDto, Node);

            }
            else if (AmendTranCode == "History")
            {
                // Lists the permit's history records in the order the service returns them,
                // numbered from 1 and captioned with each record's LastUpdTs. Each value takes its
                // key from the record and the permit and application numbers from this node. It
                // ends with History and the record's zero-based index, so the first record ends in
                // History and 0. These nodes are expanded leaves and are not filled further.
                List<ODPermitHistDto> hist = odowServiceLocator.getPermitService().getPermitHistDtos(Convert.ToInt32(accNbr),
                                                                        PermitCode,
                                                                        Convert.ToInt16(Year),
                                                                        Convert.ToInt32(SeqNbr),
                                                                        Convert.ToInt16(PermitMm),
                                                                        Convert.ToInt16(SuppNbr));
                int index = -1;
                foreach (ODPermitHistDto ph in hist)
                {
                    Guid = "Permit" + splitstring + ph.AccountNbr + splitstring + ph.PermitCCYY.ToString() + splitstring + ph.PermitMm + splitstring + ph.PermitCD + splitstring + ph.SuppNbr + splitstring + ph.SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr; 
                    TreeNode node = new TreeNode();

                    index++;
                    node.Text = (index + 1).ToString() + "-" + StringUtil.DateTimeToString(ph.LastUpdTs);
                    node.Value = Guid + splitstring + "History" + splitstring + index;
                    node.Expanded = true;
                    node.SelectAction = TreeNodeSelectAction.Expand;
                    node.PopulateOnDemand = false;
                    Node.ChildNodes.Add(node);
                    node.Text = GiveTextForTreeNode(node.Text, node.ValuePath, false);
                }
            }
        }

        /// <summary>
        /// Does for "VCE" nodes what FillNodesWithPermitDetails does for "Permit" nodes, with the
        /// same 11-field layout and "#" rule but isCertPMOnly false. Its levels are VCE, which
        /// lists the account's VCE permit codes; PermitCd, which pages through one code's records;
        /// ApplicationNbr, which adds the detail sections; and History.
        /// </summary>
        private void FillNodesWithVCEDetails(TreeNode Node, int startIndex, int count)
        {
            SessionContext childSessionCtx = ODOWSettings.ChildSessionContext;
            childSessionCtx.getFromProgram();
            char[] splitter = { ODOWConstants.CmndStrSep };
            string splitstring = ODOWConstants.CmndStrSep.ToString();
            string accNbr = "";
            string PermitCode = "";
            string inquiryType = "VCE";
            bool isCertPMOnly = false;
            string jurisdication = ODOWSettings.BaseJuris;
            string ApplicationNbr = "";
            //Clear the old child nodes
            Node.ChildNodes.Clear();

            //Parse the node value to get the details
            string[] splitResult = Node.Value.Split(splitter);
            string SuppNbr = "";
            string SeqNbr = "";
            string Year = "";
            int Count = -1;
            string AmendTranCode = "";
            int RowCount = 0;
            string permitStr = "";
            string Guid = "";
            string inquirytype = "";
            string accountName = "";
            string applicationNbr = "";
            string PermitMm = string.Empty;
            string PermitNo = string.Empty;

            accNbr = splitResult[1].Trim() == "#" ? "" : splitResult[1].Trim();
            Year = splitResult[2].Trim() == "#" ? "" : splitResult[2].Trim();
            PermitMm = splitResult[3].Trim() == "#" ? "" : splitResult[3].Trim();
            PermitCode = splitResult[4].Trim() == "#" ? "" : splitResult[4].Trim();
            SuppNbr = splitResult[5].Trim() == "#" ? "" : splitResult[5].Trim();
            SeqNbr = splitResult[6].Trim() == "#" ? "" : splitResult[6].Trim();
            PermitNo = splitResult[7].Trim() == "#" ? "" : splitResult[7].Trim();
            ApplicationNbr = splitResult[8].Trim() == "#" ? "" : splitResult[8].Trim();

            AmendTranCode = splitResult[9].Trim() == "#" ? "" : splitResult[9].Trim();
            Count = splitResult[10].Trim() == "#" ? -1 : StringUtil.ConvertToInt(splitResult[10].Trim());
            // Same mode selection as FillNodesWithPermitDetails, but Guid always carries the VCE
            // tag. The ApplicationNbr branch below builds its section values from this Guid.
            if (childSessionCtx.IrpFunction.ToUpper().Equals("~PermitEnquiry".ToUpper()))
            {
                Guid = "VCE" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "PERMIT_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~TransactionEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                Guid = "VCE" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                applicationNbr = "PERMIT_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~ApplicationEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                Guid = "VCE" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                applicationNbr = "APPLICATION_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                Guid = "VCE" + splitstring + accNbr + splitstring + Year + splitstring + PermitMm + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                applicationNbr = "ACCOUNT_NBR";
            }
            DataSet ds = new DataSet();
            accNbr = splitResult[1].Trim() == "#" ? "" : splitResult[1].Trim();
            Year = splitResult[2].Trim() == "#" ? "" : splitResult[2].Trim();
            PermitMm = splitResult[3].Trim() == "#" ? "" : splitResult[3].Trim();
            PermitCode = splitResult[4].Trim() == "#" ? "" : splitResult[4].Trim();
            SuppNbr = splitResult[5].Trim() == "#" ? "" : splitResult[5].Trim();
            SeqNbr = splitResult[6].Trim() == "#" ? "" : splitResult[6].Trim();
            PermitNo = splitResult[7].Trim() == "#" ? "" : splitResult[7].Trim();
            ApplicationNbr = splitResult[8].Trim() == "#" ? "" : splitResult[8].Trim();

            AmendTranCode = splitResult[9].Trim() == "#" ? "" : splitResult[9].Trim();
            Count = splitResult[10].Trim() == "#" ? -1 : StringUtil.ConvertToInt(splitResult[10].Trim());
            string LanPref = childSessionCtx.UserLanguagePref.Equals(LanguagePreferences.FRENCH) ? LanguagePreferences.FRENCH : LanguagePreferences.ENGLISH;
            bool addSelYearTxn = false;

            // Lists distinct permit codes from a search with an empty code filter and year 0. Each
            // code node takes ACCOUNT_NBR and PERMIT_CCYY from the first row seen for its code and
            // gets level tag PermitCd.
            if (AmendTranCode == "VCE")
            {
                foreach (DataRow dr in odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, string.Empty, inquiryType, isCertPMOnly, jurisdication, 0,
                        string.Empty, string.Empty, string.Empty, accountName, StringUtil.ConvertToInt(Year), (short)0, string.Empty, string.Empty, string.Empty, startIndex,
                        "PERMIT_CD", SortDirection.Ascending, Int32.MaxValue, ref Count, inquirytype, string.Empty, string.Empty,-1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0,"ACCOUNT_NBR,PERMIT_CCYY,PERMIT_CD",LanPref, out addSelYearTxn).Tables[0].Rows)
                {

                    if (permitStr != dr["PERMIT_CD"].ToString().Trim())
                    {
                        TreeNode childNode = new TreeNode();
                       
                        childNode.Text = dr["PERMIT_CD"].ToString().Trim() == "" ? "" : PermitServiceUtil.PermitCDWoCode[dr["PERMIT_CD"].ToString().Trim().ToUpper()];
                        childNode.Value = "VCE" + splitstring + dr["ACCOUNT_NBR"].ToString().Trim() + splitstring + dr["PERMIT_CCYY"].ToString().Trim() + splitstring + "#" + splitstring + dr["PERMIT_CD"].ToString().Trim() + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "PermitCd" + splitstring + "-1";

                        childNode.PopulateOnDemand = true;
                        permitStr = dr["PERMIT_CD"].ToString().Trim();
                        childNode.Expanded = false;
                        childNode.SelectAction = TreeNodeSelectAction.Expand;
                        Node.ChildNodes.Add(childNode);
                    }
                }
            }
            else
           
            if (AmendTranCode == "PermitCd")
            {
                // Paging works as in the PermitCd branch of FillNodesWithPermitDetails: row
                // numbers become pages of count rows, and the Prev node holds nine fields with its
                // start row at field 8. Here the search gets year 0 instead of the node's year.
                if (startIndex / count + 1 > 1)
                {
                    TreeNode prevNode = new TreeNode();
                    prevNode.Text = Resources.Text.lblPrev;
                    prevNode.Value = "PrevVCE" + splitstring + accNbr + splitstring + Year + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + ApplicationNbr + splitstring + "PermitCd" + splitstring + (startIndex - 10).ToString();
                    prevNode.SelectAction = TreeNodeSelectAction.Expand;
                    prevNode.Expanded = false;
                    prevNode.PopulateOnDemand = true;
                    Node.ChildNodes.Add(prevNode);
                }
                startIndex = startIndex / count + 1;
                    foreach (DataRow dr in odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, PermitCode, inquiryType, isCertPMOnly, jurisdication, 0,
                     string.Empty, string.Empty, string.Empty, accountName, 0, (short)0, string.Empty, string.Empty, string.Empty, startIndex,
                    applicationNbr, SortDirection.Ascending, count, ref Count, inquirytype, string.Empty, string.Empty,-1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0,null,LanPref, out addSelYearTxn).Tables[0].Rows)
                    {
                        TreeNode childNode = new TreeNode();

                        // Permit, transaction and account enquiry caption each row with the VCE
                        // number; application enquiry is handled below. In any other mode the
                        // caption stays empty but the row still gets a node.
                        if (childSessionCtx.IrpFunction.ToUpper().Equals("~PermitEnquiry".ToUpper()) || childSessionCtx.IrpFunction.ToUpper().Equals("~TransactionEnquiry".ToUpper()) || childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper()))
                        {
                            childNode.Text = Resources.Text.lblVceNo + "-" + dr["PERMIT_NBR"].ToString().Trim();
                            permitStr = dr["PERMIT_NBR"].ToString().Trim();
                        }
                        else
                        if (childSessionCtx.IrpFunction.ToUpper().Equals("~ApplicationEnquiry".ToUpper()))
                        {
                            // A repeated application row is skipped, so no node is added for it.
                            if (permitStr != dr["APPLICATION_NBR"].ToString().Trim())
                            {
                                childNode.Text = Resources.Text.lblApplicationNo + "-" + dr["APPLICATION_NBR"].ToString().Trim();
                                permitStr = dr["APPLICATION_NBR"].ToString().Trim();
                            }
                            else
                            {
                                continue;
                            }
                        }

                        // The value uses the row's own key fields with level ApplicationNbr, so
                        // expanding it builds its detail sections in this method. SelectAction
                        // None means a click on the caption does not expand it, unlike the permit
                        // rows.
                        childNode.Value = "VCE" + splitstring + dr["ACCOUNT_NBR"].ToString().Trim() + splitstring + dr["PERMIT_CCYY"].ToString().Trim() + splitstring + dr["PERMIT_MM"].ToString().Trim() + splitstring + dr["PERMIT_CD"].ToString().Trim() + splitstring + dr["SUP_NBR_S"].ToString().Trim() + splitstring + dr["SEQ_NBR"].ToString().Trim() + splitstring + dr["PERMIT_NBR"].ToString().Trim() + splitstring + dr["APPLICATION_NBR"].ToString().Trim() + splitstring + "ApplicationNbr" + splitstring + "-1";

                        childNode.PopulateOnDemand = true;
                        childNode.SelectAction = TreeNodeSelectAction.None;
                        Node.ChildNodes.Add(childNode);

                        childNode.Text = GiveTextForTreeNode(childNode.Text, childNode.ValuePath, false);
                        RowCount = Convert.ToInt32(dr["rnum"]);
                    }
                    // The Next node starts one past the last rnum shown, under the same rule as
                    // for permits.
                    if (RowCount < Count)
                    {
                        TreeNode nextNode = new TreeNode();
                        nextNode.Text = Resources.Text.lblNext;
                        nextNode.Value = "NextVCE" + splitstring + accNbr + splitstring + Year + splitstring + PermitCode + splitstring + SuppNbr + splitstring + SeqNbr + splitstring + ApplicationNbr + splitstring + "PermitCd" + splitstring + (RowCount + 1).ToString();
                        nextNode.Expanded = false;
                        nextNode.PopulateOnDemand = true;
                        nextNode.SelectAction = TreeNodeSelectAction.Expand;
                        Node.ChildNodes.Add(nextNode);
                    }
                
            }
            else if (AmendTranCode == "ApplicationNbr")
            {
                // Detail sections for a VCE record: Transaction always, then History, Load and
                // Dimension and Conditions whenever the supplement type is neither HPT nor CPT.
                // There are no permit-category checks and no SVC or Routing sections. Section
                // values extend the Guid built in the mode selection above.
                CountTotal = 0;
                var suppDto = odowServiceLocator.getODSupplementService().getSupplement(Convert.ToInt32(accNbr.Trim()), PermitCode, Convert.ToInt16(Year.Trim()), Convert.ToInt32(SeqNbr.Trim()), Convert.ToInt16(SuppNbr.Trim()), Convert.ToInt16(PermitMm));

                TreeNode txnNode = new TreeNode();
                txnNode.Text = Resources.Text.lblTransaction + " (" + GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", suppDto.SuppTypeInd.Trim()) + ")";
                txnNode.Value = Guid + splitstring + "Transaction" + splitstring + "-1";
                txnNode.Expanded = true;
                txnNode.PopulateOnDemand = false;
                txnNode.SelectAction = TreeNodeSelectAction.Expand;
                Node.ChildNodes.Add(txnNode);
                txnNode.Text = GiveTextForTreeNode(txnNode.Text, txnNode.ValuePath, false);
                if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                {
                    TreeNode historyNode = new TreeNode();
                    historyNode.Text = Resources.Text.lblHistory;
                    historyNode.Value = Guid + splitstring + "History" + splitstring + "-1" ;
                    historyNode.Expanded = false;
                    historyNode.SelectAction = TreeNodeSelectAction.Expand;
                    historyNode.PopulateOnDemand = true;
                    Node.ChildNodes.Add(historyNode);
                    historyNode.Text = GiveTextForTreeNode(historyNode.Text, historyNode.ValuePath, false);
                }

                if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" })) 
                {
                    TreeNode LoadNode = new TreeNode();
                    LoadNode.Text = Resources.Text.lblLoadAndDimension;
                    LoadNode.Value = Guid + splitstring + "LoadAndDimension" + splitstring + "-1";
                    LoadNode.Expanded = true;
                    LoadNode.SelectAction = TreeNodeSelectAction.Expand;
                    LoadNode.PopulateOnDemand = false;
                    Node.ChildNodes.Add(LoadNode);
                    LoadNode.Text = GiveTextForTreeNode(LoadNode.Text, LoadNode.ValuePath, false);

                }
                if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" })) 
                {
                    TreeNode ConditionNode = new TreeNode();
                    ConditionNode.Text = Resources.Text.lblConditions;
                    ConditionNode.Value = Guid + splitstring + "Conditions" + splitstring + "-1";
                    ConditionNode.Expanded = true;
                    ConditionNode.SelectAction = TreeNodeSelectAction.Expand;
                    ConditionNode.PopulateOnDemand = false;
                    Node.ChildNodes.Add(ConditionNode);
                    ConditionNode.Text = GiveTextForTreeNode(ConditionNode.Text, ConditionNode.ValuePath, false);
                }
                AddAppSummaryNode(splitstring, SeqNbr, suppDto, Node);
            }
            else if (AmendTranCode == "History")
            {
                // Same as the permit History branch, but each value carries the VCE tag.
                List<ODPermitHistDto> hist = odowServiceLocator.getPermitService().getPermitHistDtos(Convert.ToInt32(accNbr),
                                                                        PermitCode,
                                                                        Convert.ToInt16(Year),
                                                                        Convert.ToInt32(SeqNbr),
                                                                        Convert.ToInt16(PermitMm),
                                                                        Convert.ToInt16(SuppNbr));
                int index = -1;
                foreach (ODPermitHistDto ph in hist)
                {
                    TreeNode node = new TreeNode();
                    index++;
                    Guid = "VCE" + splitstring + ph.AccountNbr + splitstring + ph.PermitCCYY.ToString() + splitstring + ph.PermitMm + splitstring + ph.PermitCD + splitstring + ph.SuppNbr + splitstring + ph.SeqNbr + splitstring + PermitNo + splitstring + ApplicationNbr;
                    node.Text = (index + 1).ToString() + "-" + StringUtil.DateTimeToString(ph.LastUpdTs);
                    node.Value = Guid + splitstring + "History" + splitstring + index;
                    node.Expanded = true;
                    node.SelectAction = TreeNodeSelectAction.Expand;
                    node.PopulateOnDemand = false;
                    Node.ChildNodes.Add(node);
                    node.Text = GiveTextForTreeNode(node.Text, node.ValuePath, false);
                }
            }
        }
        /// <summary>
        /// Fills an on-demand node when it is expanded, choosing by the start of its value.
        /// "History", "Permit" and "VCE" nodes are filled themselves from row 1 with 10 rows. Prev
        /// and Next nodes refill their parent from the start row they carry: field 1 for history
        /// paging, field 8 for permit and VCE paging. The "History" and "Permit" tests stand
        /// outside the else-if chain, so any new tag starting with either word would also run them.
        /// The Prev/Next tags begin with other letters and reach only their own branch.
        /// </summary>
        protected void InqiryTV_TreeNodeExpanded(object sender, TreeNodeEventArgs e)
        {
            char[] splitter = { ODOWConstants.CmndStrSep };
            string splitstring = ODOWConstants.CmndStrSep.ToString();
            if (e.Node.Value.StartsWith("History"))
            {
                // Only account history nodes start with "History". A permit's History section
                // starts with "Permit" and goes to FillNodesWithPermitDetails.
                FillHistoryNodes(e.Node, 1, 10);
            }
            if (e.Node.Value.StartsWith("Permit"))
            {
                FillNodesWithPermitDetails(e.Node, 1, 10);
            }
            if (e.Node.Value.StartsWith("VCE"))
            {
                FillNodesWithVCEDetails(e.Node, 1, 10);
            }
            else
            if (e.Node.Value.StartsWith("HistNext"))
            {
                int startIndex = Convert.ToInt32(e.Node.Value.Split(splitter)[1]);
                FillHistoryNodes(e.Node.Parent, startIndex, 10);
            }
            else
              if (e.Node.Value.StartsWith("HistPrev"))
            {
                int startIndex = Convert.ToInt32(e.Node.Value.Split(splitter)[1]);
                FillHistoryNodes(e.Node.Parent, startIndex, 10);
            }
            else
            if (e.Node.Value.StartsWith("PrevPermit"))
            {
                int startIndex = Convert.ToInt32(e.Node.Value.Split(splitter)[8]);
                FillNodesWithPermitDetails(e.Node.Parent, startIndex, 10);
            }
            else if (e.Node.Value.StartsWith("NextPermit"))
            {
                int startIndex = Convert.ToInt32(e.Node.Value.Split(splitter)[8]);
                FillNodesWithPermitDetails(e.Node.Parent, startIndex, 10);
            }
            else
            if (e.Node.Value.StartsWith("PrevVCE"))
            {
                int startIndex = Convert.ToInt32(e.Node.Value.Split(splitter)[8]);
                FillNodesWithVCEDetails(e.Node.Parent, startIndex, 10);
            }
            else if (e.Node.Value.StartsWith("NextVCE"))
            {
                int startIndex = Convert.ToInt32(e.Node.Value.Split(splitter)[8]);
                FillNodesWithVCEDetails(e.Node.Parent, startIndex, 10);
            }
            else
          if (e.Node.Value.StartsWith("ApplicationSummary"))
            {
                // Queue history nodes built by AddAppSummaryNode. Their children also start with
                // "ApplicationSummary" but are not filled on demand.
                FillNodesWithApplicationSummaryDetails(e.Node, 1, 10);
            }
        }

        public void ExpandInquiryTree(int accountNbr)
        { }
        /// <summary>
        /// Rebuilds the whole tree for one account. In InquiryType, field 0 is the mode and field 1
        /// the account number. In "Permit" mode, fields 2 to 8 give year, month, code, supplement,
        /// sequence, permit number and application number, which are stored in this control's
        /// properties. "account" mode adds an account History node, and both modes add the VCE and
        /// Permit Year sections, which pre-expand down to the stored permit.
        /// </summary>
        public void FillInquiryTree(int accountNbr, string InquiryType)
        {
            char[] splitter = { ODOWConstants.CmndStrSep };
            string splitstring = ODOWConstants.CmndStrSep.ToString();
            string[] splitResult = InquiryType.Split(splitter);
            this.InquiryType = splitResult[0];
            // Convert.ToInt32 throws on a missing or non-numeric account field, so field 1 must be
            // a number. In "Permit" mode, the converted fields 2, 3, 5, 6 and 8 must be numbers
            // too.
            this.accountNbr = Convert.ToInt32(splitResult[1]);
            //Clear existing nodes
            InqiryTV.Nodes.Clear();

            if (this.InquiryType != "account")
            {
                if (this.InquiryType == "Permit")
                {
                    this.accountNbr = Convert.ToInt32(splitResult[1]);
                    Year = Convert.ToInt16(splitResult[2]);
                    PermitMm = Convert.ToInt16(splitResult[3]);
                    PermitCode = splitResult[4];
                    SuppNbr = Convert.ToInt16(splitResult[5]);
                    SeqNbr = Convert.ToInt32(splitResult[6]);
                    PermitNo = splitResult[7];
                    AppNbr = Convert.ToInt32(splitResult[8]);
                }
            }
            //Add Root Node first
            TreeNode rootNode = new TreeNode();
            rootNode.Text = Resources.Text.lblOOAccountNo + " - " + Convert.ToString(accountNbr);
            // The root value is "account" plus the account number. No expand branch matches
            // "account", so its children are built here rather than on demand.
            rootNode.Value = "account" + splitstring + Convert.ToString(accountNbr);
            rootNode.SelectAction = TreeNodeSelectAction.None;
            rootNode.PopulateOnDemand = false;
            rootNode.Expanded = true;
            InqiryTV.Nodes.Add(rootNode);
            rootNode.Text = GiveTextForTreeNode(rootNode.Text, rootNode.ValuePath, false);
            if (this.InquiryType == "account")
            {
                TreeNode accountHistoryNode = new TreeNode();
                accountHistoryNode.Text = Resources.Text.lblHistory;
                // The 0 in field 2 is the starting total. FillHistoryNodes passes it to the
                // service by reference and stores what comes back when the node is first expanded.
                accountHistoryNode.Value = "History" + splitstring + accountNbr.ToString() + splitstring + "0";
                accountHistoryNode.Expanded = false;
                accountHistoryNode.SelectAction = TreeNodeSelectAction.Expand;
                accountHistoryNode.PopulateOnDemand = true;
                rootNode.ChildNodes.Add(accountHistoryNode);
                // Both helpers read the key fields from splitResult and match rows against the
                // PermitCode, Year, PermitNo and AppNbr properties. Unless the session function is
                // account search, they read fields 1 to 8, so the string then needs at least nine
                // fields, even in "account" mode.
                fillVCENodeForApplication(rootNode, splitResult);
                fillExpiryYearNodeForApplication(rootNode, splitResult);
            }
            if (this.InquiryType == "Permit")
            {
                TreeNode permitDetailNode = new TreeNode();
                fillVCENodeForApplication(rootNode, splitResult);
                fillExpiryYearNodeForApplication(rootNode, splitResult);
            }
        }

        /// <summary>
        /// Rebuilds the tree as the permit's list of amendments. In "APPLICATION_SUMMARY" mode,
        /// fields 1 to 7 give account, permit code, month, year, sequence, supplement and
        /// application number, an order different from FillInquiryTree's. The root Transaction node
        /// gets one child per supplement returned for PermitSupplementType.AMEND_PERMIT, then a
        /// "new permit" child with supplement 0.
        /// </summary>
        public void FillInquiryTreeForAppSummary(int accountNbr, string InquiryType)
        {
            char[] splitter = { ODOWConstants.CmndStrSep };
            string splitstring = ODOWConstants.CmndStrSep.ToString();
            string[] splitResult = InquiryType.Split(splitter);
            this.InquiryType = splitResult[0];
            // In any other mode, the account comes from the argument and the other key properties
            // keep whatever values they held before the call.
            this.accountNbr = accountNbr;
            //Clear existing nodes
            InqiryTV.Nodes.Clear();

            if (this.InquiryType == "APPLICATION_SUMMARY")
            {
                this.accountNbr = Convert.ToInt32(splitResult[1]);
                
                PermitCode = splitResult[2];
                PermitMm = Convert.ToInt16(splitResult[3]);
                Year = Convert.ToInt16(splitResult[4]);
                SeqNbr = Convert.ToInt32(splitResult[5]);
                SuppNbr = Convert.ToInt16(splitResult[6]);
                AppNbr = Convert.ToInt32(splitResult[7]);

            }
            //Add Root Node first
            List<ODSupplementDto> countdto = odowServiceLocator.getODSupplementService().getTotalsupplementsbysuppType(this.accountNbr, permitCode, year, seqNbr, PermitSupplementType.AMEND_PERMIT, permitMm);
            TreeNode RootNode = new TreeNode();
            RootNode.Text = Resources.Text.lblTransaction;
            RootNode.SelectAction = TreeNodeSelectAction.Expand;
            RootNode.PopulateOnDemand = false;
            RootNode.Expanded = true;
            InqiryTV.Nodes.Add(RootNode);
            
            for (int i = 0 ; i < countdto.Count; i++)
            {
                TreeNode rootNode = new TreeNode();

                // Amendments are numbered downward from the list length: with three supplements,
                // the captions read 3, 2 and 1 in list order. The one whose SuppNbr equals the
                // stored SuppNbr is shown red.
                rootNode.Text = Resources.Text.hdrAmendment +" "+ (countdto.Count-i).ToString();
                // The value holds tag APPLICATION_SUMMARY and six key fields. No expand branch
                // matches this upper-case tag, so these nodes act only through their anchors and
                // TreeClick.
                rootNode.Value = "APPLICATION_SUMMARY" + splitstring + countdto[i].AccountNbr.ToString() + splitstring + countdto[i].PermitCode + splitstring + countdto[i].PermitMm.ToString() + splitstring + countdto[i].PermitYear.ToString() + splitstring + countdto[i].getSupplimentSeqNbr().ToString() + splitstring + countdto[i].SuppNbr.ToString();
                rootNode.SelectAction = TreeNodeSelectAction.None;
                RootNode.ChildNodes.Add(rootNode);
                rootNode.Text = GiveTextForTreeNode(rootNode.Text, rootNode.ValuePath, SuppNbr == countdto[i].SuppNbr);
            }

            TreeNode newPermitNode = new TreeNode();
            newPermitNode.Text = Resources.Text.lblNewPermitVCE;
            // The "new permit" entry uses supplement 0 and takes the other key parts from the
            // first amendment. With no amendments, the requested permit's parts are used.
            newPermitNode.Value = countdto.Count > 0
                ? "APPLICATION_SUMMARY" + splitstring + countdto[0].AccountNbr.ToString() + splitstring + countdto[0].PermitCode + splitstring + countdto[0].PermitMm.ToString() + splitstring + countdto[0].PermitYear.ToString() + splitstring + countdto[0].getSupplimentSeqNbr().ToString() + splitstring + 0
                : "APPLICATION_SUMMARY" + splitstring + this.accountNbr.ToString() + splitstring + permitCode + splitstring + permitMm.ToString() + splitstring + year.ToString() + splitstring + seqNbr.ToString() + splitstring + 0;
            newPermitNode.Expanded = false;
            newPermitNode.SelectAction = TreeNodeSelectAction.Expand;
            RootNode.ChildNodes.Add(newPermitNode);
            newPermitNode.Text = GiveTextForTreeNode(newPermitNode.Text, newPermitNode.ValuePath, false);
            

        }


        /// <summary>
        /// Adds the Permit Year section under rootNode. When the stored PermitCode's category is
        /// not VCE, the section is built at once down the chain of year, permit code and permit or
        /// application. Only the nodes matching the stored Year, PermitCode, PermitNo or AppNbr are
        /// expanded, and the matching record gets its detail sections. Every other node is left for
        /// the expand handler. For a VCE code, the whole section starts collapsed and is filled on
        /// demand.
        /// </summary>
        public void fillExpiryYearNodeForApplication(TreeNode rootNode, string[] splitResult)
        {
            SessionContext childSessionCtx = ODOWSettings.ChildSessionContext;
            string splitstring = ODOWConstants.CmndStrSep.ToString();
            string accNbr = "";
            string PermitCd = "";
            string inquiryType = "VCE";           
            bool isCertPMOnly =true;
            string jurisdication = ODOWSettings.BaseJuris;
            string ApplicationNbr = "";
            string SuppNbrStr = "";
            string SeqNbrStr = "";
            string YearNbr = "";
            int Count = -1;
            DataSet permitds = new DataSet();
            string inquirytype = string.Empty;
            string accountName = string.Empty;
            string YearStr = "";
            string permitStr = "";
            string prevApplicationNbr = "";
            string applicationNbr = "";
            TreeNode childNode = new TreeNode();
            TreeNode childNode2 = new TreeNode();
            TreeNode childNode3 = new TreeNode();
            TreeNode childNode4 = new TreeNode();
            int RowCount = 0;
            int PrevPageNbr = 0;
            string LanPref = childSessionCtx.UserLanguagePref.Equals(LanguagePreferences.FRENCH) ? LanguagePreferences.FRENCH : LanguagePreferences.ENGLISH;
            // Outside account search, the key fields come from splitResult fields 1 to 8. In
            // account search, only the account number is read.
            if (!childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper() ))
            {
                accNbr = splitResult[1].Trim() == "#" ? "" : splitResult[1].Trim();
                YearNbr = splitResult[2].Trim() == "#" ? "" : splitResult[2].Trim();
                PermitCd = splitResult[4].Trim() == "#" ? "" : splitResult[4].Trim();
                SuppNbrStr = splitResult[5].Trim() == "#" ? "" : splitResult[5].Trim();
                SeqNbrStr = splitResult[6].Trim() == "#" ? "" : splitResult[6].Trim();
                ApplicationNbr = splitResult[8].Trim() == "#" ? "" : splitResult[8].Trim();
            }
         
                accNbr = splitResult[1].Trim() == "#" ? "" : splitResult[1].Trim();
            if (childSessionCtx.IrpFunction.ToUpper().Equals("~PermitEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "PERMIT_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~TransactionEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "PERMIT_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~ApplicationEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "APPLICATION_NBR";
            }
            else
            if (childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "ACCOUNT_NBR";
            }
            // The category comes from the stored PermitCode property, not from splitResult.
            string currPermitCategory = PermitServiceUtil.getPermitCategory(PermitCode);
           
            childNode.Text = Resources.Text.lblPermitYear;
            // Level ExpYear with every other key field "#". When left on demand, expanding it
            // lists the years through FillNodesWithPermitDetails.
            childNode.Value = "Permit" + splitstring + accNbr + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "ExpYear" + splitstring + "-1";
            if (!currPermitCategory.ToUpper().Equals(PermitCategory.VCE.ToUpper()))
            {
                childNode.Expanded = true;
                childNode.PopulateOnDemand = false;
            }
            else
            {
                childNode.Expanded = false;
                childNode.PopulateOnDemand = true;
            }
            childNode.SelectAction = TreeNodeSelectAction.Expand;
            rootNode.ChildNodes.Add(childNode);

            bool addSelYearTxn = false;
            if (!childNode.PopulateOnDemand)
            {
                // Loads every row (page size Int32.MaxValue) ordered by PERMIT_CCYY. One year node
                // is added per distinct adjacent value, as in the ExpYear branch.
                foreach (DataRow dr in odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, PermitCd, inquiryType, isCertPMOnly, "ON", 0,
                        string.Empty, string.Empty, string.Empty, accountName, 0, (short)0, string.Empty, string.Empty, string.Empty, 1,
                        "PERMIT_CCYY", SortDirection.Ascending, Int32.MaxValue, ref Count, inquirytype, string.Empty, string.Empty,-1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0, "ACCOUNT_NBR,PERMIT_CCYY",LanPref, out addSelYearTxn).Tables[0].Rows)
                {
                  
                    if (YearStr!= dr["PERMIT_CCYY"].ToString().Trim())
                    {
                        childNode2 = new TreeNode();

                        childNode2.Text = dr["PERMIT_CCYY"].ToString().Trim();
                        // The year node keeps the row's account and year with level Year, the
                        // layout the ExpYear branch produces, so an on-demand year expands the
                        // same way.
                        childNode2.Value = "Permit" + splitstring + dr["ACCOUNT_NBR"]?.ToString() + splitstring + dr["PERMIT_CCYY"].ToString().Trim() + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "Year" + splitstring + "-1";
                        YearStr = dr["PERMIT_CCYY"].ToString().Trim() ;
                        // Only the year equal to the stored Year is expanded and filled here. The
                        // others stay on demand.
                        short currYear = Year;
                        
                        if (currYear.ToString() == (dr["PERMIT_CCYY"].ToString().Trim()))
                        {
                            childNode2.PopulateOnDemand = false;
                            childNode2.Expanded = true;
                        }
                        else
                        {
                            childNode2.PopulateOnDemand = true;
                            childNode2.Expanded = false;
                        }
                        childNode2.SelectAction = TreeNodeSelectAction.Expand;
                        childNode.ChildNodes.Add(childNode2);

                        if (!childNode2.PopulateOnDemand)
                        {
                            // Loads every row of that year ordered by PERMIT_CD, with no code
                            // filter, and adds one node per distinct adjacent code.
                            permitds= odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, string.Empty, inquiryType, isCertPMOnly, jurisdication, 0,
                                 string.Empty, string.Empty, string.Empty, accountName, Convert.ToInt16(dr["PERMIT_CCYY"].ToString()), (short)0, string.Empty, string.Empty, string.Empty, 1,
                              "PERMIT_CD", SortDirection.Ascending, Int32.MaxValue, ref Count, inquirytype, string.Empty, string.Empty, -1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0, "ACCOUNT_NBR,PERMIT_CCYY,PERMIT_CD", LanPref, out addSelYearTxn);
                            foreach (DataRow z in permitds.Tables[0].Rows)
                            {
                                    if (permitStr != z["PERMIT_CD"].ToString().Trim())
                                {
                                    childNode3 = new TreeNode();
                              
                                    childNode3.Text = z["PERMIT_CD"].ToString().Trim() == "" ? "" : PermitServiceUtil.PermitCDWoCode[z["PERMIT_CD"].ToString().Trim().ToUpper()];
                                    // Same layout as the Year branch of
                                    // FillNodesWithPermitDetails: month "#" and level PermitCd.
                                    // Only the code equal to the stored PermitCode is expanded and
                                    // filled below.
                                    childNode3.Value = "Permit" + splitstring + z["ACCOUNT_NBR"].ToString() + splitstring + z["PERMIT_CCYY"].ToString() + splitstring + "#" + splitstring + z["PERMIT_CD"].ToString().Trim() + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "PermitCd" + splitstring + "-1";
                                    if (PermitCode == z["PERMIT_CD"].ToString().Trim())
                                    {
                                            childNode3.PopulateOnDemand = false;
                                              childNode3.Expanded = true;
                                    }
                                    else
                                    {
                                        childNode3.PopulateOnDemand = true;
                                            childNode3.Expanded = false;

                                        }
                                    childNode3.SelectAction = TreeNodeSelectAction.Expand;
                                    permitStr = z["PERMIT_CD"].ToString().Trim();
                                    childNode2.ChildNodes.Add(childNode3);
                                        if (!childNode3.PopulateOnDemand)
                                        {
                                            // Count is reset to -1 so the search returns the total
                                            // for this code and year. Every row is loaded, ordered
                                            // by the mode's column, and the page to show is picked
                                            // in memory below.
                                            Count = -1;
                                            permitds = odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, z["PERMIT_CD"].ToString().Trim(), inquiryType, isCertPMOnly, jurisdication, 0,
                                              string.Empty, string.Empty, string.Empty, accountName, Convert.ToInt16(dr["PERMIT_CCYY"].ToString()), (short)0, string.Empty, string.Empty, string.Empty, 1,
                                             applicationNbr, SortDirection.Ascending, Int32.MaxValue, ref Count, inquirytype, string.Empty, string.Empty, -1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0, null, LanPref, out addSelYearTxn);

                                            // The default window is rows with rnum 1 to 10.
                                            // Field<long> needs rnum to be a 64-bit integer
                                            // column, and Field<Int32> and Field<String> below
                                            // need APPLICATION_NBR and PERMIT_NBR to be int and
                                            // string columns, or the casts throw.
                                            System.Data.EnumerableRowCollection<System.Data.DataRow> dr2 =
           System.Data.DataTableExtensions.AsEnumerable(permitds.Tables[0])
           .Where(r => r.Field<long>("rnum") >= 1 && r.Field<long>("rnum") <= 10);
                                            // With more than 10 rows, the window moves to the page
                                            // holding the row whose APPLICATION_NBR and PERMIT_NBR
                                            // match the stored ones. FirstOrDefault yields 0 when
                                            // none match, which keeps the first page.
                                            // ApplicationNbr must be numeric here for
                                            // Convert.ToInt32.
                                            if (permitds.Tables[0].Rows.Count > 10)
                                            {
                                                long ss = System.Convert.ToInt64((from r in System.Data.DataTableExtensions.AsEnumerable(permitds.Tables[0])
                                                                                  where (r.Field<Int32>("APPLICATION_NBR") ==  Convert.ToInt32(ApplicationNbr) && r.Field<String>("PERMIT_NBR") ==  PermitNo )
                                                                                  select r.Field<long>("rnum")).FirstOrDefault());
                                                if (ss > 10)
                                                {
                                           
                                                    // Rounds the matched rnum down to the first row of
                                                    // its page of 10. For rnum 23: (23 - 1) / 10 = 2,
                                                    // then 2 * 10 + 1 = 21, so rows 21 to 30 are shown
                                                    // and the Prev node starts at row 11.
                                                    long nth =  (ss - 1) / 10;
                                                    nth = (nth * 10) + 1;
                                                    PrevPageNbr = Convert.ToInt32(nth - 10);
                                                    dr2 =
           System.Data.DataTableExtensions.AsEnumerable(permitds.Tables[0])
           .Where(r => r.Field<long>("rnum") >= (nth) && r.Field<long>("rnum") <= (nth+9) );


                                                }
                                            }

                                            // A Prev node is added only when the previous page
                                            // starts after row 1.
                                            if (PrevPageNbr > 1)
                                            {
                                                TreeNode prevNode = new TreeNode();
                                                prevNode.Text = Resources.Text.lblPrev;
                                                prevNode.Value = "PrevPermit" + splitstring + PrevPageNbr.ToString();
                                                // Same nine-field layout as the Prev node in
                                                // FillNodesWithPermitDetails, with the start row at
                                                // field 8. Expanding it refills childNode3, the
                                                // permit-code node, through that method.
                                                prevNode.Value = "PrevPermit" + splitstring + accNbr + splitstring + YearNbr + splitstring + PermitCd + splitstring + SuppNbrStr + splitstring + SeqNbrStr + splitstring + ApplicationNbr + splitstring + "PermitCd" + splitstring + PrevPageNbr.ToString();
                                                prevNode.SelectAction = TreeNodeSelectAction.Expand;
                                                prevNode.Expanded = false;
                                                prevNode.PopulateOnDemand = true;
                                                childNode3.ChildNodes.Add(prevNode);
                                            }
                                            string applicationNbr1;
                                            foreach (System.Data.DataRow w in dr2)
                                            {
                                                applicationNbr1 = "";
                                                childNode4 = new TreeNode();
                                                
                                                // Permit and transaction enquiry add a node per row,
                                                // captioned with the permit number; application
                                                // enquiry is handled below. Any other mode adds no
                                                // node for the row, although RowCount still
                                                // advances. applicationNbr1 is the nine-field key
                                                // that the section values extend.
                                                if (childSessionCtx.IrpFunction.ToUpper().Equals("~PermitEnquiry".ToUpper()) || childSessionCtx.IrpFunction.ToUpper().Equals("~TransactionEnquiry".ToUpper()))
                                                {
                                                    childNode4.Text = Resources.Text.lblPermitNo + "-" + w["PERMIT_NBR"].ToString().Trim();
                                                    childNode4.Value = "Permit" + splitstring + w["ACCOUNT_NBR"]?.ToString() + splitstring + w["PERMIT_CCYY"].ToString().Trim() + splitstring + w["PERMIT_MM"].ToString().Trim() + splitstring + w["PERMIT_CD"].ToString().Trim() + splitstring + w["SUP_NBR_S"].ToString().Trim() + splitstring + w["SEQ_NBR"].ToString() + splitstring + w["PERMIT_NBR"].ToString().Trim() + splitstring + w["APPLICATION_NBR"].ToString().Trim() + splitstring + "ApplicationNbr" + splitstring + "-1";
                                                    applicationNbr1 = "Permit" + splitstring + w["ACCOUNT_NBR"]?.ToString() + splitstring + w["PERMIT_CCYY"].ToString().Trim() + splitstring + w["PERMIT_MM"].ToString().Trim() + splitstring + w["PERMIT_CD"].ToString().Trim() + splitstring + w["SUP_NBR_S"].ToString().Trim() + splitstring + w["SEQ_NBR"].ToString() + splitstring + w["PERMIT_NBR"].ToString().Trim() + splitstring + w["APPLICATION_NBR"].ToString().Trim();

                                                    // Only the row whose untrimmed PERMIT_NBR equals the
                                                    // stored PermitNo is expanded and given its sections
                                                    // here.
                                                    if (PermitNo == w["PERMIT_NBR"].ToString())
                                                    {
                                                        childNode4.Expanded = true;
                                                        childNode4.PopulateOnDemand = false;
                                                    }
                                                    else
                                                    {
                                                        childNode4.PopulateOnDemand = true;
                                                        childNode4.Expanded = false;
                                                    }
                                                    childNode4.SelectAction = TreeNodeSelectAction.Expand;
                                                    childNode3.ChildNodes.Add(childNode4);

                                                    childNode4.Text = GiveTextForTreeNode(childNode4.Text, childNode4.ValuePath, false);
                                                }
                                                else
                                                #region Application Nbr
                                                if (childSessionCtx.IrpFunction.ToUpper().Equals("~ApplicationEnquiry".ToUpper()))
                                                {
                                                    // Adjacent repeated application numbers are skipped.
                                                    // The application whose number equals the stored
                                                    // AppNbr, compared as text, is expanded.
                                                    if(prevApplicationNbr != w["APPLICATION_NBR"].ToString().Trim())
                                                    {
                                                    childNode4.Text = Resources.Text.lblApplicationNo +"-" +  w["APPLICATION_NBR"].ToString().Trim();
                                                    childNode4.Value = "Permit" + splitstring + w["ACCOUNT_NBR"]?.ToString() + splitstring + w["PERMIT_CCYY"].ToString().Trim() + splitstring + w["PERMIT_MM"].ToString().Trim() + splitstring + w["PERMIT_CD"].ToString().Trim() + splitstring + w["SUP_NBR_S"].ToString().Trim() + splitstring + w["SEQ_NBR"].ToString() + splitstring + w["PERMIT_NBR"].ToString().Trim() + splitstring + w["APPLICATION_NBR"].ToString().Trim() + splitstring + "ApplicationNbr" + splitstring + "-1";
                                                    applicationNbr1 = "Permit" + splitstring + w["ACCOUNT_NBR"]?.ToString() + splitstring + w["PERMIT_CCYY"].ToString().Trim() + splitstring + w["PERMIT_MM"].ToString().Trim() + splitstring + w["PERMIT_CD"].ToString().Trim() + splitstring + w["SUP_NBR_S"].ToString().Trim() + splitstring + w["SEQ_NBR"].ToString() + splitstring + w["PERMIT_NBR"].ToString().Trim() + splitstring + w["APPLICATION_NBR"].ToString().Trim();
                                                    if (AppNbr.ToString() == w["APPLICATION_NBR"].ToString().Trim())
                                                    {
                                                        childNode4.Expanded = true;
                                                        childNode4.PopulateOnDemand = false;
                                                    }
                                                    else
                                                    {
                                                        childNode4.PopulateOnDemand = true;
                                                        childNode4.Expanded = false;
                                                    }
                                                        prevApplicationNbr = w["APPLICATION_NBR"].ToString().Trim();
                                                    childNode4.SelectAction = TreeNodeSelectAction.Expand;
                                                    childNode3.ChildNodes.Add(childNode4);

                                                    childNode4.Text = GiveTextForTreeNode(childNode4.Text, childNode4.ValuePath, false);
                                                }
                                                }
                                                #endregion
                                                // A fresh TreeNode is not on demand by default, so a
                                                // row that added no node also passes the first test.
                                                // Such rows leave applicationNbr1 empty, and that
                                                // check keeps sections from being built for them.
                                                if (!childNode4.PopulateOnDemand && applicationNbr1.Trim() != "")
                                                {
                                                    int accountNbr = Convert.ToInt32(w["ACCOUNT_NBR"].ToString());
                                                    string permittCode = w["PERMIT_CD"].ToString().Trim();
                                                    short permitCcyy = Convert.ToInt16(w["PERMIT_CCYY"].ToString().Trim());
                                                    short PermitMm = Convert.ToInt16(w["PERMIT_MM"].ToString().Trim());
                                                    short SuppNbr = Convert.ToInt16(w["SUP_NBR_S"].ToString().Trim());
                                                    int SeqNbr = Convert.ToInt32(w["SEQ_NBR"].ToString().Trim());

                                                    // The section rules below follow the ApplicationNbr
                                                    // branch of FillNodesWithPermitDetails, using the
                                                    // stored PermitCode's category. The certificate list
                                                    // is checked against splitResult's code for Load and
                                                    // Dimension and Conditions, and against the row's
                                                    // code for Routing.
                                                    currPermitCategory = PermitServiceUtil.getPermitCategory(PermitCode);
                                                    
                                                    // The supplement is fetched with the key fields
                                                    // converted from this row's values.
                                                    var suppDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permittCode, permitCcyy, SeqNbr, SuppNbr, PermitMm);
                                                   TreeNode txnNode = new TreeNode();
                                                    txnNode.Text = Resources.Text.lblTransaction + " (" + GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", suppDto.SuppTypeInd.Trim()) +")";
                                                    txnNode.Value = applicationNbr1 + splitstring + "Transaction" + splitstring + "-1";
                                                    txnNode.Expanded = true;
                                                    txnNode.PopulateOnDemand = false;
                                                    txnNode.SelectAction = TreeNodeSelectAction.Expand;
                                                    childNode4.ChildNodes.Add(txnNode);
                                                    txnNode.Text = GiveTextForTreeNode(txnNode.Text, txnNode.ValuePath, false);
                                                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                                                    {
                                                        TreeNode historyNode = new TreeNode();
                                                        historyNode.Text = Resources.Text.lblHistory;
                                                        historyNode.Value = applicationNbr1 + splitstring + "History" + splitstring + "-1";
                                                        historyNode.Expanded = false;
                                                        historyNode.SelectAction = TreeNodeSelectAction.Expand;
                                                        historyNode.PopulateOnDemand = true;
                                                        childNode4.ChildNodes.Add(historyNode);
                                                        historyNode.Text = GiveTextForTreeNode(historyNode.Text, historyNode.ValuePath, false);
                                                    }
                                                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                                                    {
                                                        if (StringUtil.equalsIgnoreCaseOr(currPermitCategory.ToUpper().Trim(), new String[] { PermitCategory.ANNUAL.ToUpper(), PermitCategory.SINGLE.ToUpper(), PermitCategory.PROJECT.ToUpper(), PermitCategory.VCE.ToUpper() }) ||
                                                        (StringUtil.equalsIgnoreCaseOr(currPermitCategory.ToUpper().Trim(), new String[] { PermitCategory.CERTIFICATE.ToUpper() }) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(PermitCd)
                                                         )
                                                        )
                                                        {
                                                            TreeNode LoadNode = new TreeNode();
                                                            LoadNode.Text = Resources.Text.lblLoadAndDimension;
                                                            LoadNode.Value = applicationNbr1 + splitstring + "LoadAndDimension" + splitstring + "-1";
                                                            LoadNode.Expanded = true;
                                                            LoadNode.SelectAction = TreeNodeSelectAction.Expand;
                                                            LoadNode.PopulateOnDemand = false;
                                                            childNode4.ChildNodes.Add(LoadNode);
                                                            LoadNode.Text = GiveTextForTreeNode(LoadNode.Text, LoadNode.ValuePath, false);
                                                        }

                                                    }

                                                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                                                    {
                                                        if (currPermitCategory.ToUpper().Equals(PermitCategory.SVC.ToUpper()))
                                                        {
                                                            TreeNode SVCNode = new TreeNode();
                                                            SVCNode.Text = Resources.Text.lblSVCSpecific;
                                                            SVCNode.Value = applicationNbr1 + splitstring + "SVCSpecific" + splitstring + "-1";
                                                            SVCNode.Expanded = true;
                                                            SVCNode.SelectAction = TreeNodeSelectAction.Expand;
                                                            SVCNode.PopulateOnDemand = false;
                                                            childNode4.ChildNodes.Add(SVCNode);
                                                            SVCNode.Text = GiveTextForTreeNode(SVCNode.Text, SVCNode.ValuePath, false);
                                                        }
                                                    }
                                                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                                                    {
                                                        if (currPermitCategory.ToUpper().Equals(PermitCategory.PROJECT.ToUpper()) || currPermitCategory.ToUpper().Equals(PermitCategory.SINGLE.ToUpper())
                                                            || (currPermitCategory.ToUpper().Equals(PermitCategory.CERTIFICATE.ToUpper()) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(permittCode)
                                                            ))
                                                        {
                                                            TreeNode RoutingNode = new TreeNode();
                                                            RoutingNode.Text = Resources.Text.lblRouting;
                                                            RoutingNode.Value = applicationNbr1 + splitstring + "Routing" + splitstring + "-1";
                                                            RoutingNode.Expanded = true;
                                                            RoutingNode.SelectAction = TreeNodeSelectAction.Expand;
                                                            RoutingNode.PopulateOnDemand = false;
                                                            childNode4.ChildNodes.Add(RoutingNode);
                                                            RoutingNode.Text = GiveTextForTreeNode(RoutingNode.Text, RoutingNode.ValuePath, false);
                                                        }

                                                    }
                                                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                                                    {
                                                        if (StringUtil.equalsIgnoreCaseOr(currPermitCategory.ToUpper().Trim(), new String[] { PermitCategory.ANNUAL.ToUpper(), PermitCategory.SINGLE.ToUpper(), PermitCategory.PROJECT.ToUpper(), PermitCategory.VCE.ToUpper(), PermitCategory.SVC.ToUpper() }) ||
                                                            (StringUtil.equalsIgnoreCaseOr(currPermitCategory.ToUpper().Trim(), new String[] { PermitCategory.CERTIFICATE.ToUpper() }) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(PermitCd)
                                                            )
                                                            )
                                                        {
                                                            TreeNode ConditionNode = new TreeNode();
                                                            ConditionNode.Text = Resources.Text.lblConditions;
                                                            ConditionNode.Value = applicationNbr1 + splitstring + "Conditions" + splitstring + "-1";
                                                            ConditionNode.Expanded = true;
                                                            ConditionNode.SelectAction = TreeNodeSelectAction.Expand;
                                                            ConditionNode.PopulateOnDemand = false;
                                                            childNode4.ChildNodes.Add(ConditionNode);
                                                            ConditionNode.Text = GiveTextForTreeNode(ConditionNode.Text, ConditionNode.ValuePath, false);
                                                        }

                                                    }
                                                    // The sequence passed on comes from splitResult, not
                                                    // from the row.
                                                    AddAppSummaryNode(splitstring, SeqNbrStr, suppDto, childNode4);
                                                }

                                                
                                                // RowCount becomes the rnum of the last row in the
                                                // window, whether or not that row added a node.
                                                RowCount = Convert.ToInt32(w["rnum"]);
                                            }
                                        // A Next node appears when rows remain past the window.
                                        // With 35 rows and a window of 21 to 30, it starts at row
                                        // 31. Count holds the total returned by the search for
                                        // this code.
                                        if (RowCount < Count)
                                        {
                                            TreeNode nextNode = new TreeNode();
                                            nextNode.Text = Resources.Text.lblNext;
                                            nextNode.Value = "NextPermit" + splitstring + accNbr + splitstring + YearNbr + splitstring + PermitCd + splitstring + SuppNbrStr + splitstring + SeqNbrStr + splitstring + ApplicationNbr + splitstring + "PermitCd" + splitstring + (RowCount + 1).ToString();
                                            nextNode.Expanded = false;
                                            nextNode.PopulateOnDemand = true;
                                            nextNode.SelectAction = TreeNodeSelectAction.Expand;
                                            childNode3.ChildNodes.Add(nextNode);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds the VCE section under rootNode, built at once only when the stored PermitCode's
        /// category is VCE. In that case, the account's VCE permit codes are searched with year 0,
        /// and the code equal to PermitCode is expanded and paged as in
        /// fillExpiryYearNodeForApplication. The record matching PermitNo or AppNbr then gets its
        /// detail sections. Otherwise, FillNodesWithVCEDetails fills the section on demand.
        /// </summary>
        public void fillVCENodeForApplication(TreeNode rootNode, string[] splitResult)
        {
            SessionContext childSessionCtx = ODOWSettings.ChildSessionContext;

            string splitstring = ODOWConstants.CmndStrSep.ToString();
            string accNbr = "";
            string PermitCd = "";
            string inquiryType = "VCE"; 
            bool isCertPMOnly = false;
            string jurisdication = ODOWSettings.BaseJuris;
            string ApplicationNbr = "";
            string SuppNbrStr = "";
            string SeqNbrStr = "";
            string YearNbr = "";
            int Count = -1;
            DataSet permitds = new DataSet();
            string inquirytype = string.Empty;
            string accountName = string.Empty;
            string permitStr = "";
            string prevApplicationNbr = "";
            string applicationNbr = "";
            TreeNode childNode = new TreeNode();
            TreeNode childNode1 = new TreeNode();
            TreeNode childNode2 = new TreeNode();
            int RowCount = 0;
            int PrevPageNbr = 0;
            string LanPref = childSessionCtx.UserLanguagePref.Equals(LanguagePreferences.FRENCH) ? LanguagePreferences.FRENCH : LanguagePreferences.ENGLISH;
            // Outside account search, the key fields come from splitResult fields 1 to 8. In
            // account search, only the account number is read.
            if (!childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper()))
            {
                accNbr = splitResult[1].Trim() == "#" ? "" : splitResult[1].Trim();
                YearNbr = splitResult[2].Trim() == "#" ? "" : splitResult[2].Trim();
                PermitCd = splitResult[4].Trim() == "#" ? "" : splitResult[4].Trim();
                SuppNbrStr = splitResult[5].Trim() == "#" ? "" : splitResult[5].Trim();
                SeqNbrStr = splitResult[6].Trim() == "#" ? "" : splitResult[6].Trim();
                ApplicationNbr = splitResult[8].Trim() == "#" ? "" : splitResult[8].Trim();
            }
            else
            {
                accNbr = splitResult[1].Trim() == "#" ? "" : splitResult[1].Trim();
            }
            if (childSessionCtx.IrpFunction.ToUpper().Equals("~PermitEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "PERMIT_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~TransactionEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "PERMIT_NBR";
            }
            else if (childSessionCtx.IrpFunction.ToUpper().Equals("~ApplicationEnquiry".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "APPLICATION_NBR";
            }
            else
            if (childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper()))
            {
                inquirytype = childSessionCtx.IrpFunction.ToUpper();
                applicationNbr = "ACCOUNT_NBR";
            }
            string currPermitCategory = PermitServiceUtil.getPermitCategory(PermitCode);
            
            childNode.Text = Resources.Text.lblVCE;     
            // Level VCE with all other key fields "#", matching the VCE branch of
            // FillNodesWithVCEDetails.
            childNode.Value = "VCE" + splitstring + accNbr + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "VCE" + splitstring + "-1";
            if (currPermitCategory.ToUpper().Equals(PermitCategory.VCE.ToUpper()))
            {
                childNode.Expanded = true;
                childNode.PopulateOnDemand = false;
            }
            else
            {
                childNode.Expanded = false;
                childNode.PopulateOnDemand = true;
            }
            childNode.SelectAction = TreeNodeSelectAction.Expand;
            rootNode.ChildNodes.Add(childNode);
            
            if (!childNode.PopulateOnDemand)
            {
                bool addSelYearTxn = false;
                
                // Loads every row for the account with an empty code filter and year 0, ordered by
                // PERMIT_CD. One code node is added per distinct adjacent code.
                permitds = odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, string.Empty, inquiryType, isCertPMOnly, jurisdication, 0,
                                 string.Empty, string.Empty, string.Empty, accountName, 0, (short)0, string.Empty, string.Empty, string.Empty, 1,
                              "PERMIT_CD", SortDirection.Ascending, Int32.MaxValue, ref Count, inquirytype, string.Empty, string.Empty,-1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0,"ACCOUNT_NBR,PERMIT_CCYY,PERMIT_CD",LanPref, out addSelYearTxn);

                foreach (DataRow dr in permitds.Tables[0].Rows)
                {

                    if (permitStr != dr["PERMIT_CD"].ToString().Trim())
                    {
                        childNode1 = new TreeNode();
                        
                        childNode1.Text = dr["PERMIT_CD"].ToString().Trim() == "" ? "" : PermitServiceUtil.PermitCDWoCode[dr["PERMIT_CD"].ToString().Trim().ToUpper()];
                        childNode1.Value = "VCE" + splitstring + dr["ACCOUNT_NBR"].ToString() + splitstring + dr["PERMIT_CCYY"].ToString() + splitstring + "#" + splitstring + dr["PERMIT_CD"].ToString().Trim() + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "#" + splitstring + "PermitCd" + splitstring + "-1";
                        // Only the code equal to the stored PermitCode is expanded and filled
                        // here. The others stay on demand with level PermitCd.
                        if (PermitCode == dr["PERMIT_CD"].ToString().Trim())
                        {
                            childNode1.PopulateOnDemand = false;
                            childNode1.Expanded = true;
                        }
                        else
                        {
                            childNode1.PopulateOnDemand = true;
                            childNode1.Expanded = false;
                        }
                        childNode1.SelectAction = TreeNodeSelectAction.Expand;
                        permitStr = dr["PERMIT_CD"].ToString().Trim();
                        childNode.ChildNodes.Add(childNode1);
                        if (!childNode1.PopulateOnDemand)
                        {
                            Count = -1;
                            bool addSelYearTxn1 = false;
                            permitds = odowServiceLocator.getPermitService().getPermitDtoListForSearch(StringUtil.ConvertToInt(accNbr), 0, "", string.Empty, permitStr.Trim(), inquiryType, isCertPMOnly, jurisdication, 0,
                                 string.Empty, string.Empty, string.Empty, accountName, 0, (short)0, string.Empty, string.Empty, string.Empty, 1,
                              applicationNbr, SortDirection.Ascending, Int32.MaxValue, ref Count, inquirytype, string.Empty, string.Empty, -1, StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0, null, LanPref, out addSelYearTxn1);

                            // The default window and column-type rules are the same as in
                            // fillExpiryYearNodeForApplication.
                            System.Data.EnumerableRowCollection<System.Data.DataRow> dr2 =
           System.Data.DataTableExtensions.AsEnumerable(permitds.Tables[0])
           .Where(r => r.Field<long>("rnum") >= 1 && r.Field<long>("rnum") <= 10);
                            // PrevPageNbr starts at 1 for the expanded code, so a window on the
                            // first page gets no Prev node.
                            PrevPageNbr = 1;
                            if (permitds.Tables[0].Rows.Count > 10)
                            {
                                // The window choice matches fillExpiryYearNodeForApplication. For
                                // matched rnum 37: (37 - 1) / 10 * 10 + 1 = 31, so rows 31 to 40
                                // are shown and the Prev node starts at row 21.
                                long ss = System.Convert.ToInt64((from r in System.Data.DataTableExtensions.AsEnumerable(permitds.Tables[0])
                                                                  where (r.Field<Int32>("APPLICATION_NBR") == Convert.ToInt32(ApplicationNbr) && r.Field<String>("PERMIT_NBR") == PermitNo)
                                                                  select r.Field<long>("rnum")).FirstOrDefault());
                                if (ss > 10)
                                {

                                    long nth = (ss - 1) / 10;
                                    nth = (nth * 10) + 1;
                                    PrevPageNbr = Convert.ToInt32(nth - 10);
                                    dr2 =
           System.Data.DataTableExtensions.AsEnumerable(permitds.Tables[0])
           .Where(r => r.Field<long>("rnum") >= (nth) && r.Field<long>("rnum") <= (nth + 9));


                                }
                            }

                            if (PrevPageNbr > 1)
                            {
                                TreeNode prevNode = new TreeNode();
                                prevNode.Text = Resources.Text.lblPrev;
                                prevNode.Value = "PrevVCE" + splitstring + accNbr + splitstring + YearNbr + splitstring + PermitCd + splitstring + SuppNbrStr + splitstring + SeqNbrStr + splitstring + ApplicationNbr + splitstring + "PermitCd" + splitstring + PrevPageNbr.ToString();
                                prevNode.SelectAction = TreeNodeSelectAction.Expand;
                                prevNode.Expanded = false;
                                prevNode.PopulateOnDemand = true;
                                childNode1.ChildNodes.Add(prevNode);
                            }
                            foreach (System.Data.DataRow z in dr2)
                            {
                                string applicationNbr1 = "";
                                childNode2 = new TreeNode();
                                // Here account search also captions each row with the VCE number,
                                // unlike the Permit Year section.
                                if (childSessionCtx.IrpFunction.ToUpper().Equals("~PermitEnquiry".ToUpper()) || childSessionCtx.IrpFunction.ToUpper().Equals("~TransactionEnquiry".ToUpper()) || childSessionCtx.IrpFunction.ToUpper().Equals("~AccInquirySearch".ToUpper()))
                                {
                                    childNode2.Text = Resources.Text.lblVceNo + "-" + z["PERMIT_NBR"].ToString().Trim();
                                    childNode2.Value = "VCE" + splitstring + z["ACCOUNT_NBR"]?.ToString() + splitstring + z["PERMIT_CCYY"].ToString().Trim() + splitstring + z["PERMIT_MM"].ToString().Trim() + splitstring + z["PERMIT_CD"].ToString().Trim() + splitstring + z["SUP_NBR_S"].ToString().Trim() + splitstring + z["SEQ_NBR"].ToString() + splitstring + z["PERMIT_NBR"].ToString().Trim() + splitstring + z["APPLICATION_NBR"].ToString().Trim() + splitstring + "ApplicationNbr" + splitstring + "-1";
                                    applicationNbr1 = "VCE" + splitstring + z["ACCOUNT_NBR"]?.ToString() + splitstring + z["PERMIT_CCYY"].ToString().Trim() + splitstring + z["PERMIT_MM"].ToString().Trim() + splitstring + z["PERMIT_CD"].ToString().Trim() + splitstring + z["SUP_NBR_S"].ToString().Trim() + splitstring + z["SEQ_NBR"].ToString() + splitstring + z["PERMIT_NBR"].ToString().Trim() + splitstring + z["APPLICATION_NBR"].ToString().Trim();
                                    // Only the row whose untrimmed PERMIT_NBR equals the stored
                                    // PermitNo is expanded and given sections.
                                    if (PermitNo == z["PERMIT_NBR"].ToString())
                                    {
                                        childNode2.Expanded = true;
                                        childNode2.PopulateOnDemand = false;
                                    }
                                    else
                                    {
                                        childNode2.PopulateOnDemand = true;
                                        childNode2.Expanded = false;
                                    }
                                    
                                    childNode2.SelectAction = TreeNodeSelectAction.Expand;
                                    childNode1.ChildNodes.Add(childNode2);
                                    childNode2.Text = GiveTextForTreeNode(childNode2.Text, childNode2.ValuePath, false);
                                       }

                                else
                                #region Application Nbr
                                if (childSessionCtx.IrpFunction.ToUpper().Equals("~ApplicationEnquiry".ToUpper()))
                                {
                                    if (prevApplicationNbr != z["APPLICATION_NBR"].ToString().Trim())
                                    {
                                        childNode2.Text = Resources.Text.lblApplicationNo + "-" + z["APPLICATION_NBR"].ToString().Trim();
                                        childNode2.Value = "VCE" + splitstring + z["ACCOUNT_NBR"]?.ToString() + splitstring + z["PERMIT_CCYY"].ToString().Trim() + splitstring + z["PERMIT_MM"].ToString().Trim() + splitstring + z["PERMIT_CD"].ToString().Trim() + splitstring + z["SUP_NBR_S"].ToString().Trim() + splitstring + z["SEQ_NBR"].ToString() + splitstring + z["PERMIT_NBR"].ToString().Trim() + splitstring + z["APPLICATION_NBR"].ToString().Trim() + splitstring + "ApplicationNbr" + splitstring + "-1";
                                        applicationNbr1 = "VCE" + splitstring + z["ACCOUNT_NBR"]?.ToString() + splitstring + z["PERMIT_CCYY"].ToString().Trim() + splitstring + z["PERMIT_MM"].ToString().Trim() + splitstring + z["PERMIT_CD"].ToString().Trim() + splitstring + z["SUP_NBR_S"].ToString().Trim() + splitstring + z["SEQ_NBR"].ToString() + splitstring + z["PERMIT_NBR"].ToString().Trim() + splitstring + z["APPLICATION_NBR"].ToString().Trim();
                                        // The stored AppNbr is compared as text with the trimmed
                                        // APPLICATION_NBR.
                                        if (AppNbr.ToString()  == z["APPLICATION_NBR"].ToString().Trim())
                                        {
                                            childNode2.Expanded = true;
                                            childNode2.PopulateOnDemand = false;
                                        }
                                        else
                                        {
                                            childNode2.PopulateOnDemand = true;
                                            childNode2.Expanded = false;
                                        }
                                        prevApplicationNbr = z["APPLICATION_NBR"].ToString().Trim();
                                        childNode2.SelectAction = TreeNodeSelectAction.Expand;
                                        childNode1.ChildNodes.Add(childNode2);
                                        childNode2.Text = GiveTextForTreeNode(childNode2.Text, childNode2.ValuePath, false);
                                    }
                                }
                                #endregion
                                // As in the Permit Year builder, the check on applicationNbr1
                                // skips rows that added no node, since a fresh TreeNode is not on
                                // demand.
                                if (!childNode2.PopulateOnDemand && applicationNbr1.Trim() != "")
                                {
                                    int accountNbr = Convert.ToInt32(z["ACCOUNT_NBR"].ToString());
                                    string permittCode = z["PERMIT_CD"].ToString().Trim();
                                    short permitCcyy = Convert.ToInt16(z["PERMIT_CCYY"].ToString().Trim());
                                    short PermitMm = Convert.ToInt16(z["PERMIT_MM"].ToString().Trim());
                                    short SuppNbr = Convert.ToInt16(z["SUP_NBR_S"].ToString().Trim());
                                    int SeqNbr = Convert.ToInt32(z["SEQ_NBR"].ToString().Trim());

                                    currPermitCategory = PermitServiceUtil.getPermitCategory(PermitCode);

                                    // The supplement is fetched with the key fields converted from
                                    // this row's values.
                                    var suppDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permittCode, permitCcyy, SeqNbr, SuppNbr, PermitMm);
                                    TreeNode txnNode = new TreeNode();
                                    txnNode.Text = Resources.Text.lblTransaction + " (" + GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", suppDto.SuppTypeInd.Trim()) + ")";
                                    txnNode.Value = applicationNbr1 + splitstring + "Transaction" + splitstring + "-1";
                                    txnNode.Expanded = true;
                                    txnNode.PopulateOnDemand = false;
                                    txnNode.SelectAction = TreeNodeSelectAction.Expand;
                                    childNode2.ChildNodes.Add(txnNode);
                                    txnNode.Text = GiveTextForTreeNode(txnNode.Text, txnNode.ValuePath, false);
                                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                                    {
                                        TreeNode historyNode = new TreeNode();
                                        historyNode.Text = Resources.Text.lblHistory;
                                        historyNode.Value = applicationNbr1 + splitstring + "History" + splitstring + "-1";
                                        historyNode.Expanded = false;
                                        historyNode.SelectAction = TreeNodeSelectAction.Expand;
                                        historyNode.PopulateOnDemand = true;
                                        childNode2.ChildNodes.Add(historyNode);
                                        historyNode.Text = GiveTextForTreeNode(historyNode.Text, historyNode.ValuePath, false);
                                    }
                                    // Load and Dimension and Conditions depend only on the
                                    // supplement type here, as in FillNodesWithVCEDetails.
                                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                                    {
                                        TreeNode LoadNode = new TreeNode();
                                        LoadNode.Text = Resources.Text.lblLoadAndDimension;
                                        LoadNode.Value = applicationNbr1 + splitstring + "LoadAndDimension" + splitstring + "-1";
                                        LoadNode.Expanded = true;
                                        LoadNode.SelectAction = TreeNodeSelectAction.Expand;
                                        LoadNode.PopulateOnDemand = false;
                                        childNode2.ChildNodes.Add(LoadNode);
                                        LoadNode.Text = GiveTextForTreeNode(LoadNode.Text, LoadNode.ValuePath, false);
                                    }
                                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "HPT", "CPT" }))
                                    {
                                        TreeNode ConditionNode = new TreeNode();
                                        ConditionNode.Text = Resources.Text.lblConditions;
                                        ConditionNode.Value = applicationNbr1 + splitstring + "Conditions" + splitstring + "-1";
                                        ConditionNode.Expanded = true;
                                        ConditionNode.SelectAction = TreeNodeSelectAction.Expand;
                                        ConditionNode.PopulateOnDemand = false;
                                        childNode2.ChildNodes.Add(ConditionNode);
                                        ConditionNode.Text = GiveTextForTreeNode(ConditionNode.Text, ConditionNode.ValuePath, false);
                                    }
                                    AddAppSummaryNode(splitstring, SeqNbrStr, suppDto, childNode2);
                                }
                                    // RowCount takes the last window row's rnum, and the Next node
                                    // below starts one past it when that is below Count.
                                    RowCount = Convert.ToInt32(z["rnum"]);
                            }
                            if (RowCount < Count)
                            {
                                TreeNode nextNode = new TreeNode();
                                nextNode.Text = Resources.Text.lblNext;
                                nextNode.Value = "NextVCE" + splitstring + accNbr + splitstring + YearNbr + splitstring + PermitCd + splitstring + SuppNbrStr + splitstring + SeqNbrStr + splitstring + ApplicationNbr + splitstring + "PermitCd" + splitstring + (RowCount + 1).ToString();
                                nextNode.Expanded = false;
                                nextNode.PopulateOnDemand = true;
                                nextNode.SelectAction = TreeNodeSelectAction.Expand;
                                childNode1.ChildNodes.Add(nextNode);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills a queue history node. Its value, built by AddAppSummaryNode, holds the tag,
        /// account, application number and queue id in fields 0 to 3. One child is added per row
        /// that getQueueLastUpdatedDT returns for that application, numbered from 1 and captioned
        /// with LAST_UPD_TS. Each child's value repeats those four fields, then
        /// "ApplicationSummary" and the row's QUEUE_CYCLE. For example, ApplicationSummary, 5, 77,
        /// 3, ApplicationSummary, 2, where the parent's sequence field is dropped.
        /// </summary>
        private void FillNodesWithApplicationSummaryDetails(TreeNode Node, int startIndex, int count)
        {
            char[] splitter = { ODOWConstants.CmndStrSep };
            string splitstring = ODOWConstants.CmndStrSep.ToString();
            //Clear the old child nodes
            Node.ChildNodes.Clear();

            //Parse the node value to get the details
            string[] splitResult = Node.Value.Split(splitter);
            string accNbrNode = splitResult[1].Trim() == "#" ? "" : splitResult[1].Trim();
            string AppNbrNode = splitResult[2].Trim() == "#" ? "" : splitResult[2].Trim();
            string QueueIdNode = splitResult[3].Trim() == "#" ? "" : splitResult[3].Trim();
            // The exact test on field 0 rejects a value that only begins with the tag.
            string leaf = splitResult[0].Trim() == "#" ? "" : splitResult[0].Trim();

            if (leaf == "ApplicationSummary")
            {
                DataTable appSummaryDT = odowServiceLocator.getODWorkQueueHistService().getQueueLastUpdatedDT(Convert.ToInt32(AppNbrNode)).Tables[0];
                for (int i = 0; i < appSummaryDT.Rows.Count; i++)
                {
                    string guid = "";
                   guid = "ApplicationSummary" + splitstring + accNbrNode  + splitstring + AppNbrNode + splitstring + QueueIdNode;
                    TreeNode childNode = new TreeNode();
                    // LAST_UPD_TS is turned into text and parsed back with DateTime.Parse under
                    // the current culture before formatting.
                    DateTime dt = DateTime.Parse(appSummaryDT.Rows[i]["LAST_UPD_TS"].ToString());
                    childNode.Text = (i + 1).ToString() + "-" + StringUtil.DateTimeToString(dt);
                    childNode.Value = guid + splitstring + "ApplicationSummary" + splitstring + appSummaryDT.Rows[i]["QUEUE_CYCLE"].ToString();
                    childNode.SelectAction = TreeNodeSelectAction.None;
                    Node.ChildNodes.Add(childNode);
                    childNode.Text = GiveTextForTreeNode(childNode.Text, childNode.ValuePath, false);
                }
            }
        }
        /// <summary>
        /// Returns a script block that opens WIP/AppSummary.aspx in a new window; the caller must
        /// write or register it. The query "source,destination,cycle" goes through
        /// ServiceUtil.getWelvidexEncrypted and is URL-encoded into the para parameter. The script
        /// sizes the window from the viewport, trying window.innerHeight and innerWidth, then the
        /// parent document's sizes, then the body, and positions it by browser name. It opens the
        /// window after a 1000 ms delay and focuses it.
        /// </summary>
        public string GetApplicationSummaryWindowsScript(int applicationNbrSource, int applicationNbrDestination, int queueCycleDestination)
        {
            // Example: arguments 12, 34 and 2 give "12,34,2" before encryption.
            string queryString = String.Format("{0},{1},{2}", applicationNbrSource, applicationNbrDestination, queueCycleDestination);

            string urlIrp = UtilSettings.AppUrl + String.Format("WIP/AppSummary.aspx?para={0}", HttpContext.Current.Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(queryString)));

            string windowScript = String.Empty;

            string exactHeightVariable = @"var browser = navigator.appName; " + "var viewportheight = window.parent.document.documentElement.clientHeight; " + "if (typeof window.innerHeight != 'undefined') " + "{ viewportheight = window.innerHeight; } " + "else if (typeof window.parent.document.documentElement != 'undefined' && " + "typeof window.parent.document.documentElement.offsetHeight != 'undefined' && " + "window.parent.document.documentElement.offsetHeight != 0) { " + "viewportheight = window.parent.document.documentElement.offsetHeight-40; } " + "else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";

            string exactWidthVariable = "var viewportwidth = window.parent.document.documentElement.clientWidth; " + "if (typeof window.innerWidth != 'undefined') " + "{ viewportwidth = window.innerWidth; } " + "else if (typeof window.parent.document.documentElement != 'undefined' && " + "typeof window.parent.document.documentElement.clientWidth != 'undefined' && " + "window.parent.document.documentElement.clientWidth != 0) " + "{ viewportwidth = window.parent.document.documentElement.clientWidth; } " + "else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";

            // windowScript is still empty at this point, so the block begins with the two
            // measuring scripts.
            windowScript = "<script language='javascript' type='text/javascript'>" + exactHeightVariable + " " + exactWidthVariable + " " + windowScript;

            // The window is 100 pixels shorter and 10 pixels narrower than the viewport: a 900 by
            // 1200 viewport gives vH 800 and vW 1190.
            windowScript += "var vH = viewportheight - 100; " + "var vW = viewportwidth - 10; " + " var vT = 0; " + "var vL = 0;";

            // For Netscape, the height becomes the viewport less 85, and the window sits 185
            // pixels below the parent window's screenY. Internet Explorer places it 25 pixels
            // below the parent's screenTop. Other browsers keep vT and vL at 0.
            windowScript += "if (browser == 'Netscape') " + "{ var vH = viewportheight - 85; " + "vT = window.parent.document.defaultView.screenY + 185; " + "vL = window.parent.document.defaultView.screenX; } " + "else if (browser == 'Microsoft Internet Explorer') " + "{ vT = document.parentWindow.screenTop + 25; " + "vL = document.parentWindow.screenLeft; }";

            windowScript += "setTimeout(function(){window.open('" + urlIrp + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";

            return windowScript;
        }

        /// <summary>
        /// Read by fillExpiryYearNodeForApplication to pick the year node to pre-expand, and by
        /// FillInquiryTreeForAppSummary's supplement lookup.
        /// </summary>
        public short Year
        {
            get { return year; }
            set { year = value; }
        }
        public int CountTotal
        {
            get { return countTotal; }
            set { countTotal = value; }
        }
        public int CountIndex
        {
            get { return countIndex; }
            set { countIndex = value; }
        }
        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }
        /// <summary>
        /// Compared with each row's untrimmed PERMIT_NBR, and used in the window search, to pick
        /// the permit to pre-expand.
        /// </summary>
        public string PermitNo
        {
            get { return permitNo; }
            set { permitNo = value; }
        }
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        /// <summary>
        /// Its permit category decides which of the VCE and Permit Year sections is built at once,
        /// and it is matched against PERMIT_CD to pick the code node to pre-expand.
        /// </summary>
        public string PermitCode
        {
            get { return permitCode; }
            set { permitCode = value; }
        }
        public string UnitNbr
        {
            get { return unitNbr; }
            set { unitNbr = value; }
        }
        /// <summary>
        /// FillInquiryTreeForAppSummary compares it with each amendment's SuppNbr to show the
        /// current amendment in red.
        /// </summary>
        public short SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }
        /// <summary>
        /// Compared as text with APPLICATION_NBR to pick the application to pre-expand in
        /// application enquiry.
        /// </summary>
        public int AppNbr
        {
            get { return appNbr; }
            set { appNbr = value; }
        }
        public string InquiryType
        {
            get { return inquiryType; }
            set { inquiryType = value; }
        }
        public short PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        /// <summary>
        /// Rebuilds the tree for one permit definition. The category node shows the first two
        /// characters of permitCd, so the code needs at least two characters. The next node shows
        /// the latest permit type's name in French or English, depending on the user's preference.
        /// One child per permit type version shows its sequence number and "Complete" when
        /// TransStatusInd is "C", otherwise "Incomplete".
        /// </summary>
        public void fillPermitDefInquiry(string permitCd)
        {
            InqiryTV.Nodes.Clear();
            TreeNode categoryNode = new TreeNode();
            categoryNode.Text = "Pemit Category - " + permitCd.Substring(0, 2);
            categoryNode.SelectAction = TreeNodeSelectAction.Expand;
            categoryNode.PopulateOnDemand = false;
            categoryNode.Expanded = true;
            InqiryTV.Nodes.Add(categoryNode);
            List<CdPermitTypesDto> permitTypes = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoListforTree(UtilSettings.BaseJuris, permitCd);
            CdPermitTypesDto latestPermitType = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoLeatest(ODOWSettings.BaseJuris, permitCd);
            TreeNode permitNode = new TreeNode();
            permitNode.Text = permitTypes != null ? (UtilSettings.SessionContext.UserLanguagePref.Equals(LanguagePreferences.FRENCH) ? latestPermitType.PermitNameFr : latestPermitType.PermitName) : "";
            permitNode.SelectAction = TreeNodeSelectAction.Expand;
            permitNode.PopulateOnDemand = false;
            permitNode.Expanded = true;
            categoryNode.ChildNodes.Add(permitNode);
            foreach (CdPermitTypesDto permitType in permitTypes)
            {
                string status = permitType.TransStatusInd.Equals("C") ? "Complete" : "Incomplete";
                // The version value carries PermitDefinition, the code and the sequence number. It
                // starts with "Permit", so if these nodes were made expandable,
                // InqiryTV_TreeNodeExpanded would send them to FillNodesWithPermitDetails.
                string nodeValue = "PermitDefinition" + ODOWConstants.CmndStrSep.ToString() + permitType.PermitCd + ODOWConstants.CmndStrSep.ToString() + permitType.PermitSeqNbr.ToString();
                TreeNode versionNode = new TreeNode();
                versionNode.Text = permitType.PermitSeqNbr.ToString() + " - " + status;
                versionNode.Value = nodeValue;
                versionNode.SelectAction = TreeNodeSelectAction.None;
                permitNode.ChildNodes.Add(versionNode);
                // The category and name nodes get no Value, so TreeNode falls back to their Text.
                // The version's ValuePath, sent by its anchor, therefore includes both captions.
                versionNode.Text = GiveTextForTreeNode(versionNode.Text, versionNode.ValuePath, false);
            }
        }

        /// <summary>
        /// Adds a collapsed Queue History node under Node for the supplement. It is skipped when
        /// the supplement type is HPT, CPT or RPT (ignoring case), or when the work-queue service
        /// returns no entry for its application number. The value holds ApplicationSummary,
        /// account, application number, queue id and seqNbr, then ApplicationSummary and -1.
        /// FillNodesWithApplicationSummaryDetails reads fields 1 to 3 of it when the node is
        /// expanded.
        /// </summary>
        public void AddAppSummaryNode(string sepChar, string seqNbr, ODSupplementDto supplementDto, TreeNode Node)
        {
            if (!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "HPT", "CPT", "RPT" }))
            {
                List<int> applicationNbrs = new List<int>();
                applicationNbrs.Add(supplementDto.ApplicationNbr);
                // Only the first work-queue entry returned is tested, and only for being non-null.
                if (odowServiceLocator.getODWorkQueueService().getWorkQueueDtoFromApplicationNbrs(applicationNbrs).FirstOrDefault() != null)
                {
                    string guid = "ApplicationSummary" + sepChar + StringUtil.numberToString(supplementDto.AccountNbr).Trim() + sepChar + StringUtil.numberToString(supplementDto.ApplicationNbr).Trim() + sepChar + StringUtil.numberToString(supplementDto.QueueId).Trim() + sepChar + seqNbr.Trim();
                    TreeNode queueHistoryNode = new TreeNode();
                    queueHistoryNode.Text = Resources.Text.lblQueueHistory;
                    queueHistoryNode.Value = guid + sepChar + "ApplicationSummary" + sepChar + "-1";
                    queueHistoryNode.Expanded = false;
                    // The node starts collapsed and is filled on demand. Its children are
                    // filled through the "ApplicationSummary" branch of InqiryTV_TreeNodeExpanded.
                    queueHistoryNode.PopulateOnDemand = true;
                    queueHistoryNode.SelectAction = TreeNodeSelectAction.Expand;
                    Node.ChildNodes.Add(queueHistoryNode);
                    queueHistoryNode.Text = GiveTextForTreeNode(queueHistoryNode.Text, queueHistoryNode.ValuePath, false);
                }
            }
        }

    }
}
