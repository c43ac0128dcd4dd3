namespace WebApp.Permit
{
    public partial class WorkFlowDimensionConfiguration
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.Panel HeaderPnl;
        protected global::System.Web.UI.WebControls.Label ModuleLbl;
        protected global::System.Web.UI.WebControls.Label lblWorkFlowDimension;
        protected global::System.Web.UI.WebControls.Panel MainPnl;
        protected global::AjaxControlToolkit.TabContainer TabContainer1;
        protected global::AjaxControlToolkit.TabPanel QueueAssignmentsTabPnl;
        protected global::System.Web.UI.WebControls.Label lblQueueAssignments;
        protected global::System.Web.UI.WebControls.Label lblQueueType;
        protected global::System.Web.UI.WebControls.DropDownList ddlQueueType;
        protected global::System.Web.UI.WebControls.Label lblWorkGrp;
        protected global::System.Web.UI.WebControls.DropDownList ddlWorkGrp;
        protected global::System.Web.UI.WebControls.Label lblQueHoldDays;
        protected global::System.Web.UI.WebControls.TextBox txtQueueHoldDays;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ftetxtQueueHoldDays;
        protected global::System.Web.UI.WebControls.Panel pnl1;
        protected global::System.Web.UI.WebControls.Label lblWorkGroupsWhomQueueCanBeAssigned;
        protected global::System.Web.UI.WebControls.Label lblUnassigned;
        protected global::System.Web.UI.WebControls.Label lblAssigned;
        protected global::System.Web.UI.WebControls.ListBox lstUnassigned;
        protected global::System.Web.UI.WebControls.Button btnAddtoRight;
        protected global::System.Web.UI.WebControls.Button btnAddtoLeft;
        protected global::System.Web.UI.WebControls.ListBox lstAssigned;
        protected global::AjaxControlToolkit.TabPanel WorkGroupTabPnl;
        protected global::System.Web.UI.WebControls.Label lblWGworkgroup;
        protected global::System.Web.UI.WebControls.DropDownList ddlWGwrkgrp;
        protected global::System.Web.UI.WebControls.Label lblCanApproveReject;
        protected global::System.Web.UI.WebControls.CheckBox chkWGtCanApproveReject;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Label lblCanViewAllRecordsInQueue;
        protected global::System.Web.UI.WebControls.CheckBox chkWGViewAll;
        protected global::System.Web.UI.WebControls.Label lblCanOnlySeeTasks;
        protected global::System.Web.UI.WebControls.CheckBox chkCanOnlySeeTasks;
        protected global::System.Web.UI.WebControls.Label lblCanonlySeeTasksWhichAreAssignedThem;
        protected global::System.Web.UI.WebControls.CheckBox chkCanOnlySeeTasksWhichAreAssignedThem;
        protected global::System.Web.UI.WebControls.Panel pnl2;
        protected global::System.Web.UI.WebControls.Label lblIxterex;
        protected global::System.Web.UI.WebControls.Label lblWGUnassigned;
        protected global::System.Web.UI.WebControls.Label lblWGAssigned;
        protected global::System.Web.UI.WebControls.ListBox lstWGUnassigned;
        protected global::System.Web.UI.WebControls.Button btnWGAddRight;
        protected global::System.Web.UI.WebControls.Button btnWGAddLeft;
        protected global::System.Web.UI.WebControls.ListBox lstWGAssigned;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.Button btnQuit;
        protected global::System.Web.UI.WebControls.Button btnHelp;
    }
}
