/*
 * Saves one user's widget layout for a single module, but only when the submitted widgets differ
 * from what is stored. It reads all widget definitions and the user's stored widgets from
 * MvUserWidgetDao and keeps the stored ones whose type matches a definition for the chosen
 * location. It then compares them with the submitted list. On a difference it deletes each stored
 * widget of that location by type and inserts the submitted ones, stamped with office,
 * workstation, user and time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class DashboardCommandService : IDashboardCommandService
    {
        readonly MvUserWidgetDao _MvUserWidgetDao;

        public DashboardCommandService(MvUserWidgetDao mvUserWidgetDao)
        {
            _MvUserWidgetDao = mvUserWidgetDao;
        }

        public void insertUpdateUserWidgetConfiguration(string userId, string officeId, string workstationId, List<MvUserWidgetDto> currentUserWidgetList, string module)
        {
            Applogger.debug("Entering DashboardServiceImpl.insertUpdateUserWidgetConfiguration()");
            try
            {
                bool isChanged = false;
                var allWidgetLists = _MvUserWidgetDao.getCdWidgetDto();
                var userWidgetList = _MvUserWidgetDao.getuserWidgetDtoListByUser(userId);

                // A stored widget lands in a location list when any definition with the same type,
                // ignoring case, has that VwLoc. A type defined for two locations appears in both
                // lists.
                var currentUserModuleLists = userWidgetList.Where(a => allWidgetLists.Any(b => StringUtil.equalsIgnoreCase(b.VwLoc, "U") && StringUtil.equalsIgnoreCase(b.WidgetType, a.WidgetType))).ToList();
                var currentUserClassifierLists = userWidgetList.Where(a => allWidgetLists.Any(b => StringUtil.equalsIgnoreCase(b.VwLoc, "C") && StringUtil.equalsIgnoreCase(b.WidgetType, a.WidgetType))).ToList();
                var currentUserWidgetsLists = userWidgetList.Where(a => allWidgetLists.Any(b => StringUtil.equalsIgnoreCase(b.VwLoc, "W") && StringUtil.equalsIgnoreCase(b.WidgetType, a.WidgetType))).ToList();

                // Module "U" selects the U list and "W" selects the W list; every other value
                // falls through to the C list.
                if (StringUtil.equalsIgnoreCase(module, "U"))
                {
                    userWidgetList = currentUserModuleLists;
                }
                else if (StringUtil.equalsIgnoreCase(module, "W"))
                {
                    userWidgetList = currentUserWidgetsLists;
                }
                else
                {
                    userWidgetList = currentUserClassifierLists;
                }

                // Equal counts alone are not enough, so the loop below also checks that each
                // submitted type is stored. Duplicates are not counted per type: stored A,B and
                // submitted A,A pass both checks, so nothing is written.
                if (currentUserWidgetList.Count != userWidgetList.Count)
                {
                    isChanged = true;
                }
                else
                {
                    foreach (var currentUserWidget in currentUserWidgetList)
                    {
                        // A submitted type that no stored widget has, compared ignoring case, is
                        // a change.
                        if (!userWidgetList.Any(mvuserwidget => StringUtil.equalsIgnoreCase(mvuserwidget.WidgetType, currentUserWidget.WidgetType)))
                        {
                            isChanged = true;
                            break;
                        }
                    }
                }

                if (isChanged)
                {
                    // Deleting first means the inserts below are not removed again. The deletes
                    // cover only the stored types of the selected location.
                    foreach (var userwidget in userWidgetList)
                    {
                        _MvUserWidgetDao.deleteUserWidgetDtoByWidgetType(userId, userwidget.WidgetType);
                    }

                    foreach (var currentUserWidget in currentUserWidgetList)
                    {
                        // These assignments change the caller's DTO objects in place before each
                        // insert.
                        currentUserWidget.OfficeId = officeId;
                        currentUserWidget.WorkstationId = workstationId;
                        currentUserWidget.CreateUserid = userId;
                        currentUserWidget.LastUpdUserid = userId;
                        currentUserWidget.CreateTs = DateTime.Now;
                        currentUserWidget.LastUpdTs = DateTime.Now;
                        _MvUserWidgetDao.insertUserWidgetDto(currentUserWidget);

                    }
                }

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.insertUpdateUserWidgetConfiguration():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.insertUpdateUserWidgetConfiguration():" + ex.Message, ex);
            }
            Applogger.debug("Exiting DashboardServiceImpl.insertUpdateUserWidgetConfiguration()");
        }
        static readonly AppLogger Applogger = new AppLogger(typeof(ActivityLogCommandService));

    }
}
