/*
 * Builds the roles-and-functions report for one role as a PDF export, a print job or an Excel
 * file. Tab rows from the role query service are grouped by role name, and each role's "Current"
 * rows are linked into a menu tree through their parent ids. The tree is flattened depth-first and
 * written, with the role's widget rows, into tables of a DataSet whose layout comes from an XSD
 * schema. The elecDelType field picks PDF/print or Excel. The PDF/print path also sets the partial
 * class's IsPrintRequired, elecDelDetails and message members, and may set message.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

#endregion

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        public string generateRolesFunctionsReport(string roleId, string printerName, ref bool flag,
            SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateRolesFunctionsReport() ");

            var ds = new DataSet();
            var isElectronicDelivery = false;
            var appErrors = new AppErrors();
            // The timestamp goes down to milliseconds, so two runs in the same second still get
            // different names.
            var reportFileName = "ENT_Roles_Functions_Report_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            reportFileName =
                AppUtil.getReportFileName(reportFileName, CredentialFileSuffix.PDF, context.getUserId());
            var path = ReportFolderPath.Enterprise.SecurityRolesFunctionsReportPath;
            var relativepath = "";

            // The export writes to path + reportFileName, so the folder has to exist first.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // Reading the schema first gives the DataSet its empty Inventory, ReportInfo and
            // WidgetInfo tables, which are then looked up by name.
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            try
            {
                var Inventory = ds.Tables["Inventory"];
                // mvRole supplies only the role name, for the placeholder row when there is no
                // data and for the Excel title.
                var mvRole = _MvRoleQueryService.getMvRoleDto(StringUtil.ConvertToInt(roleId));

                var CdRoleTabVos = _MvRoleQueryService.getRoleTabsForRolesFunctionsReport(roleId);

                // The TabId of this sidebar tab decides whether a level-1 tab is nested under the
                // sidebar or treated as a top-level menu.
                var sidebarTabs = _CdTabQueryService.getCdTabDtoByName("SIDEBAR_TABS", "ENT");

                var cdRoleTabVosTree = new List<CdRoleTabVo>();


                // All roles are loaded once so that each widget row's RoleId can be turned into a
                // role name below.
                var mvRoleList = _MvRoleDao.getMvRoleDtoList();


                // Each role name forms its own block in the report, and blocks appear in
                // alphabetical order.
                var grouped = CdRoleTabVos.GroupBy(a => a.RoleName)
                    .OrderBy(a => a.Key);
                foreach (var app in grouped)
                {
                    // Sorting by descending level means every tab's children are handled before
                    // the tab itself. By the time a tab's own MenuList is sorted, it is therefore
                    // complete. For example, a level-3 tab is added to its level-2 parent before
                    // that parent is placed under its level-1 parent.
                    var sortedMenu2 = app
                        .Where(a => a.RecordType == "Current")
                        .OrderByDescending(a => a.TabLevel)
                        .ThenBy(a => a.TabSeq).ThenBy(a => a.TabParent)
                        .ToList();

                    var topLevelMenus = new List<CdRoleTabVo>();
                    var topLevelMenusCview = new List<CdRoleTabVo>();

                    foreach (var cdRoleTabVo in sortedMenu2)
                    {
                        foreach (var cdRoleTab in sortedMenu2)
                        {
                            // Tabs below level 1 attach to any tab whose id matches their parent
                            // id. A level-1 tab attaches only when its parent is the sidebar tab,
                            // so other level-1 tabs stay unattached and become roots.
                            if (cdRoleTabVo.TabParent == cdRoleTab.TabId && cdRoleTabVo.TabLevel != 1 ||
                                (cdRoleTabVo.TabParent == cdRoleTab.TabId && cdRoleTabVo.TabLevel == 1 &&
                                 cdRoleTabVo.TabParent == sidebarTabs.TabId))
                            {
                                cdRoleTab.MenuList.Add(cdRoleTabVo);
                                // Only the first matching parent in the list gets the tab, so a
                                // tab is never nested twice.
                                break;
                            }
                        }

                        cdRoleTabVo.MenuList.Sort((a, b) => { return a.TabSeq.CompareTo(b.TabSeq); });
                    }

                    foreach (var cdRoleTab in sortedMenu2)
                    {
                        // Level-1 tabs of the CVW app type (case-insensitive) go to their own
                        // group. Other roots are the sidebar tab itself and level-1 tabs whose
                        // parent is not the sidebar.
                        if (cdRoleTab.TabLevel == 1 && StringUtil.equalsIgnoreCase(cdRoleTab.AppType, "CVW"))
                        {
                            topLevelMenusCview.Add(cdRoleTab);
                        }
                        else if ((cdRoleTab.TabLevel == 1 && cdRoleTab.TabParent != sidebarTabs.TabId) ||
                                 cdRoleTab.TabId == sidebarTabs.TabId)
                        {
                            topLevelMenus.Add(cdRoleTab);
                        }
                    }

                    if (topLevelMenus.Count > 0)
                    {
                        // A synthetic heading row labelled with lblSystemId is placed ahead of the
                        // roots. It copies the role and audit fields from the first root, so it
                        // reports under the same role and app type. Its TabLevel is left at its
                        // default.
                        cdRoleTabVosTree.Add(new CdRoleTabVo
                        {
                            TabName = AppResources.lblSystemId,
                            AppType = topLevelMenus[0].AppType,
                            LstUpdTs = topLevelMenus[0].LstUpdTs,
                            LstUpdUser = topLevelMenus[0].LstUpdUser,
                            RecordType = topLevelMenus[0].RecordType,
                            RoleDesc = topLevelMenus[0].RoleDesc,
                            RoleId = topLevelMenus[0].RoleId,
                            RoleName = topLevelMenus[0].RoleName
                        });
                        cdRoleTabVosTree.AddRange(topLevelMenus);
                    }

                    if (topLevelMenusCview.Count > 0)
                    {
                        // The CVIEW heading is built the same way from the first CVW root.
                        cdRoleTabVosTree.Add(new CdRoleTabVo
                        {
                            TabName = "CVIEW",
                            AppType = topLevelMenusCview[0].AppType,
                            LstUpdTs = topLevelMenusCview[0].LstUpdTs,
                            LstUpdUser = topLevelMenusCview[0].LstUpdUser,
                            RecordType = topLevelMenusCview[0].RecordType,
                            RoleDesc = topLevelMenusCview[0].RoleDesc,
                            RoleId = topLevelMenusCview[0].RoleId,
                            RoleName = topLevelMenusCview[0].RoleName
                        });
                        cdRoleTabVosTree.AddRange(topLevelMenusCview);
                    }

                    // History rows are not linked into the tree. They are appended flat after the
                    // current menus, ordered by update time, then app type, then tab name.
                    var sortedMenu3 = app.Where(a => a.RecordType == "History")
                        .OrderBy(a => a.LstUpdTs)
                        .ThenBy(a => a.AppType)
                        .ThenBy(a => a.TabName)
                        .ToList();

                    cdRoleTabVosTree.AddRange(sortedMenu3);
                }


                var cdRoleTabVosExpanded = new List<CdRoleTabVo>();

                // Pre-order flattening puts each node right before its children. For example, the
                // tree [Heading, A{B, C{D}}] becomes Heading, A, B, C, D.
                getCdRoleTabVosExpanded(cdRoleTabVosTree, cdRoleTabVosExpanded);

                var mvRoleWidgetDtoList = new List<MvRoleWidgetHistDto>();

                mvRoleWidgetDtoList = _MvRoleWidgetDao.getDataForRoleFunctionReport(roleId);

                var currentRoleWidgets = new List<MvRoleWidgetHistDto>();
                var historyRoleWidgets = new List<MvRoleWidgetHistDto>();

                var reportInfo = ds.Tables["ReportInfo"];
                var widgetInfo = ds.Tables["WidgetInfo"];

                // The ref flag becomes true only when there is something to print. Otherwise it
                // keeps the caller's value.
                if (cdRoleTabVosExpanded.Count > 0 || mvRoleWidgetDtoList.Count > 0)
                {
                    flag = true;

                    foreach (var curr in cdRoleTabVosExpanded)
                    {
                        // The shared schema's Inventory columns are reused for role data. User
                        // holds the role name, VehicleId the record type, InvType the tab name,
                        // AccountNo the tab level, VIN the updating user, StatusDate the update
                        // time, UnitNo the application title and InvStatus the role id.
                        var row = Inventory.NewRow();
                        row["User"] = curr.RoleName;
                        row["VehicleId"] = curr.RecordType;
                        row["InvType"] = curr.TabName.Trim();
                        row["AccountNo"] = curr.TabLevel;
                        row["VIN"] = curr.LstUpdUser;
                        row["StatusDate"] = StringUtil.DateTimeToString(curr.LstUpdTs);
                        // Only PRMT and O/O are matched case-insensitively. ENT, IFTA, FTAX and
                        // IRP must match exactly, and any other app type, CVW included, falls
                        // through to the CView label. The IFTA title is not upper-cased, unlike
                        // the others.
                        row["UnitNo"] = curr.AppType == "ENT" ? AppResources.lblDefaultTitleEnterprise.ToUpper().Trim() :
                            StringUtil.equalsIgnoreCaseOr(curr.AppType, "PRMT", "O/O") ? AppResources.lblDefaultTitlePermit.ToUpper().Trim() :
                            curr.AppType == "IFTA" ? AppResources.lblDefaultTitleIFTA.Trim() :
                            curr.AppType == "FTAX" ? AppResources.lblDefaultTitleFuelTax.ToUpper() :
                            curr.AppType == "IRP" ? AppResources.lblDefaultTitleIRP.ToUpper() : AppResources.lblCview; 

                        row["InvStatus"] = curr.RoleId;
                        Inventory.Rows.Add(row);
                    }

                    // Current widget rows are written before history rows. Rows with any other
                    // record type are left out of the report.
                    currentRoleWidgets = mvRoleWidgetDtoList.Where(a => a.recordType == "Current").ToList();

                    foreach (var curr in currentRoleWidgets)
                    {
                        var currMvRole =
                            mvRoleList.Where(a => a.RoleId == curr.RoleId).FirstOrDefault();
                        var row = widgetInfo.NewRow();
                        row["RecordType"] = curr.recordType;
                        // The widget description is looked up separately for every row.
                        row["WidgetType"] = _CdWidgetDao.getWidgetDesc(curr.WidgetType);
                        row["UserId"] = curr.LastUpdUserid;
                        row["LastUpdTs"] = StringUtil.DateTimeToString(curr.LastUpdTs);
                        // A widget whose role id matches no loaded role gets an empty role name.
                        row["User"] = currMvRole != null ? currMvRole.RoleName : "";
                        widgetInfo.Rows.Add(row);
                    }

                    historyRoleWidgets = mvRoleWidgetDtoList.Where(a => a.recordType == "History").ToList();

                    foreach (var hist in historyRoleWidgets)
                    {
                        var histMvRole =
                            mvRoleList.Where(a => a.RoleId == hist.RoleId).FirstOrDefault();
                        var row = widgetInfo.NewRow();
                        row["RecordType"] = hist.recordType;
                        row["WidgetType"] = _CdWidgetDao.getWidgetDesc(hist.WidgetType);
                        row["UserId"] = hist.LastUpdUserid;
                        row["LastUpdTs"] = StringUtil.DateTimeToString(hist.LastUpdTs);
                        row["User"] = histMvRole != null ? histMvRole.RoleName : "";
                        widgetInfo.Rows.Add(row);
                    }
                }
                else
                {
                    // Without tab or widget data, a single row carrying only the role name, or
                    // nothing if the role was not found, still goes into Inventory.
                    var row = Inventory.NewRow();
                    if (mvRole != null) row["User"] = mvRole.RoleName;
                    Inventory.Rows.Add(row);
                }

                // ReportInfo gets exactly one row, holding the report header and the watermark
                // text.
                var r1 = reportInfo.NewRow();
                r1["Header1"] = UtilSettings.CMVReportHeader;


                var watermrkTxt = "";
                watermrkTxt = IrpSettings.WaterMarkTxt;
                r1["watermark"] = watermrkTxt;
                reportInfo.Rows.Add(r1);

                // D, E or P in any case selects the PDF export. Whether to print is read from
                // ElectronicDeliveryType, which must be exactly "P". Any other elecDelType value
                // produces the Excel file instead.
                if (StringUtil.equalsIgnoreCaseOr(elecDelType, "D", "E", "P"))
                {
                    IsPrintRequired = ElectronicDeliveryType == "P";
                    isElectronicDelivery =
                        AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.SecurityRolesFunctionsReport, ds,
                            string.Empty, string.Empty, path + reportFileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printerName
                            );
                    relativepath = path + reportFileName;
                    // For printing, the success message depends on whether the export reported
                    // success. A missing printer name adds an application error to a local list
                    // and sets the same text as the message.
                    elecDelDetails = printerName;
                    if (IsPrintRequired)
                    {
                        if (StringUtil.IsNotNull(printerName))
                        {
                            if (isElectronicDelivery)
                            {
                                message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238),
                                    AppResources.lblrolefunctionsreport);
                            }
                            else
                            {
                                message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134),
                                    AppResources.lblrolefunctionsreport);
                            }
                        }
                        else
                        {
                            appErrors.addAppError(
                                UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67)
                            );
                            message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
                        }
                    }
                }
                else
                {
                    // The Excel builder receives the filled DataSet, the flag and the role name,
                    // or an empty string when the role was not found. Its returned path becomes
                    // this method's result.
                    relativepath = generateRolesFunctionsReportInExcel(ds, flag, (mvRole == null ? "" : mvRole.RoleName), context);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown wrapped, with the original kept as the inner
                // exception, so no path is returned.
                logger.fatal("Exception in GenerateReport.generateRolesFunctionsReport()" + ex.Message, ex);
                throw new Exception("Error in executing GenerateReport:generateRolesFunctionsReport()" + ex.Message, ex);
            }

            logger.debug("Ending GenerateReport.generateRolesFunctionsReport()");

            return relativepath;
        }
        /// <summary>
        /// Walks the tree recursively and appends each node followed by its descendants. The
        /// recursion depth equals the tree depth.
        /// </summary>
        private void getCdRoleTabVosExpanded(List<CdRoleTabVo> cdRoleTabVosTree,
            List<CdRoleTabVo> cdRoleTabVosExpanded)
        {
            foreach (var cdRoleTabVo in cdRoleTabVosTree)
            {
                cdRoleTabVosExpanded.Add(cdRoleTabVo);
                getCdRoleTabVosExpanded(cdRoleTabVo.MenuList, cdRoleTabVosExpanded);
            }
        }
    }
}
