/*
 * Saves a role and what it grants inside one ReadCommitted transaction. insertRoleDetails creates
 * the role row, then one function, application and tab row for each distinct value found in the
 * assigned menu items, then one row per widget. updateRoleDetails writes a history copy of the
 * role row, updates it, and reconciles each grant table against the stored rows by key. Both
 * methods stamp user, timestamps, workstation and office from the SessionContext. Any failure is
 * logged and rethrown wrapped, so the scope is disposed without Complete and its work is rolled
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Every dependency is injected through the constructor and held read-only; the only other
    /// member is the static logger.
    /// </summary>
    public class MvRoleCommandService : IMvRoleCommandService
    {
        private readonly MvRoleDao        _MvRoleDao;
        private readonly MvRoleTabDao     _MvRoleTabDao;
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;
        private readonly MvAppRoleDao     _MvAppRoleDao;
        private readonly MvRoleWidgetDao  _MvRoleWidgetDao;
        /// <summary>
        /// Performs widget inserts in both methods, while widget reads, history writes and deletes
        /// in updateRoleDetails go through _MvRoleWidgetDao directly.
        /// </summary>
        private readonly IMvWidgetCommandService _mvWidgetCommandService;
        /// <summary>
        /// Supplies the transaction timeout, in minutes, for updateRoleDetails only;
        /// insertRoleDetails reads Constants.IrpSettings.TransactionTimeout instead.
        /// </summary>
        private readonly IUtilSettings            utilSettings;

        public MvRoleCommandService(MvRoleDao mvRoleDao, MvRoleTabDao mvRoleTabDao,
                                    MvRoleFunctionDao mvRoleFunctionDao, MvAppRoleDao mvAppRoleDao,
                                    MvRoleWidgetDao mvRoleWidgetDao,
                                    IMvWidgetCommandService mvWidgetCommandService,
                                    IUtilSettings utilSettings)
        {
            _MvRoleDao        = mvRoleDao;
            _MvRoleTabDao     = mvRoleTabDao;
            _MvRoleFunctionDao = mvRoleFunctionDao;
            _MvAppRoleDao     = mvAppRoleDao;
            _MvRoleWidgetDao  =	mvRoleWidgetDao;
            _mvWidgetCommandService = mvWidgetCommandService;
            this.utilSettings = utilSettings;
        }

        /// <summary>
        /// Static, so one logger is shared by all instances of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MvRoleCommandService));

        /// <summary>
        /// Creates a new role and its grants. Menu items are deduplicated per kind, so repeated
        /// function, application or tab values produce one row each. The caller's mvRoleDto and
        /// widget DTOs are modified in place: audit fields and RoleId are written onto them.
        /// </summary>
        public void insertRoleDetails(MvRoleDto mvRoleDto, List<MenuListVo> assignedMenuListVo,
                                      List<MvRoleWidgetDto> mvRoleWidgetDtos, SessionContext context)
        {
            logger.debug("Entering MvRoleServiceImpl.insertRoleDetails()");

            try
            {
                try
                {
                    TransactionOptions options = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted };
                    // TimeSpan(hours, minutes, seconds), so the setting counts minutes; a value of
                    // 5 gives a five-minute timeout.
                    options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

                    // Required joins an ambient transaction if the caller already has one,
                    // otherwise it starts a new one; either way every insert below commits or
                    // rolls back together.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                    {
                        mvRoleDto.CreateTs         = DateTime.Now;
                        mvRoleDto.CreateUserid     = context.getUserId();
                        mvRoleDto.LastUpdTs        = DateTime.Now;
                        mvRoleDto.LastUpdUserid    = context.getUserId();
                        // Cleared before the insert; the child rows below take whatever RoleId
                        // mvRoleDto holds once insertMvRoleDto returns.
                        mvRoleDto.RoleId           = 0;
                        mvRoleDto.WorkstationId    = context.WorkstationId;
                        mvRoleDto.OfficeId         = context.OfficeId;
                        _MvRoleDao.insertMvRoleDto(mvRoleDto);

                        // Read after the role insert so every function, application, tab and
                        // widget row refers to the same role id.
                        int roleId = mvRoleDto.RoleId;

                        // Track keys already inserted in this call. Example: items (F5, "A ", T3),
                        // (F5, "A", T0), (F null, "B", T3) yield function 5, applications "A" and
                        // "B", and tab 3.
                        List<string> addedAppIdsList = new List<string>();
                        List<string> addedFuncIdsList = new List<string>();
                        List<string> addedTabIdsList = new List<string>();

                        foreach (MenuListVo menuListVo in assignedMenuListVo)
                        {
                            // A null nullable FunctionId turns into an empty string here; the
                            // explicit null and zero tests then keep such items from producing a
                            // function row.
                            string functionId = menuListVo.FunctionId.ToString();
                            if (!addedFuncIdsList.Contains(functionId) && menuListVo.FunctionId != null && menuListVo.FunctionId != 0)
                            {
                                MvRoleFunctionDto mvRoleFunctionDto = new MvRoleFunctionDto
                                {
                                    RoleId          = roleId,
                                    FunctionId      = (int)menuListVo.FunctionId,
                                    CreateTs        = DateTime.Now,
                                    CreateUserid    = context.getUserId(),
                                    LastUpdTs       = DateTime.Now,
                                    LastUpdUserid   = context.getUserId(),
                                    WorkstationId   = context.WorkstationId,
                                    OfficeId        = context.OfficeId
                                };
                                _MvRoleFunctionDao.insertMvRoleFunctionDto(mvRoleFunctionDto);
                                addedFuncIdsList.Add(functionId);
                            }

                            // Every menu item contributes an application id, with no zero or empty
                            // test, so even items skipped for function and tab still add one. Keys
                            // are compared after Trim and case-sensitively. A null ApplicationType
                            // throws and is caught below, rolling back the whole insert.
                            string appId = menuListVo.ApplicationType.Trim();
                            if (!addedAppIdsList.Contains(appId))
                            {
                                // New application grants always start with both allowance flags
                                // set to "N".
                                MvAppRoleDto mvAppRoleDto = new MvAppRoleDto
                                {
                                    AppId           = appId,
                                    FeeOverAllowedF = "N",
                                    OvrAllowedF     = "N",
                                    RoleId          = roleId,
                                    CreateTs        = DateTime.Now,
                                    CreateUserid    = context.getUserId(),
                                    LastUpdTs       = DateTime.Now,
                                    LastUpdUserid   = context.getUserId(),
                                    WorkstationId   = context.WorkstationId,
                                    OfficeId        = context.OfficeId
                                };
                                _MvAppRoleDao.insertMvAppRoleDto(mvAppRoleDto);
                                addedAppIdsList.Add(appId);
                            }

                            string tabId = menuListVo.TabId.ToString();
                            // Tab id 0 means no tab and produces no row.
                            if (!addedTabIdsList.Contains(tabId) && menuListVo.TabId != 0)
                            {
                                MvRoleTabDto mvRoleTabDto = new MvRoleTabDto
                                {
                                    RoleId          = roleId,
                                    TabId           = menuListVo.TabId,
                                    CreateTs        = DateTime.Now,
                                    CreateUserid    = context.getUserId(),
                                    LastUpdTs       = DateTime.Now,
                                    LastUpdUserid   = context.getUserId(),
                                    WorkstationId   = context.WorkstationId,
                                    OfficeId        = context.OfficeId
                                };
                                _MvRoleTabDao.insertMvRoleTabDto(mvRoleTabDto);
                                addedTabIdsList.Add(tabId);
                            }
                        }

                        // Widgets are not deduplicated; each DTO is tagged with the new role id
                        // and inserted as given.
                        foreach (MvRoleWidgetDto mvRoleWidgetDto in mvRoleWidgetDtos)
                        {
                            mvRoleWidgetDto.RoleId = roleId;
                            _mvWidgetCommandService.insertMvRoleWidgetDto(mvRoleWidgetDto, context);
                        }
                        // Must be the last step inside the using block: if any earlier call
                        // throws, Complete is never reached and disposal rolls back.
                        scope.Complete();
                    }
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in MvRoleServiceImpl.insertRoleDetails():" + e);
                    // The original exception is kept as the inner exception; the message keeps its
                    // text after the prefix.
                    throw new Exception("Exception in MvRoleServiceImpl.insertRoleDetails():" + e.Message, e);
                }
            }
            finally { }

            // Logged only on success, because the catch always rethrows.
            logger.debug("Exiting MvRoleServiceImpl.insertRoleDetails()");
        }

        /// <summary>
        /// Replaces a role's grants with those implied by the menu items and widgets. Functions and
        /// applications are split into insert, update and delete sets. Tabs and widgets are split
        /// into insert and delete only, so entries present both before and after are left
        /// untouched.
        /// </summary>
        public void updateRoleDetails(MvRoleDto mvRoleDto, List<MenuListVo> assignedMenuListVo,
                                      List<MvRoleWidgetDto> mvRoleWidgetdtos, SessionContext context)
        {
            logger.debug("Entering MvRoleServiceImpl.updateRoleDetails()");

            try
            {
                try
                {
                    TransactionOptions options = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted };
                    options.Timeout = new TimeSpan(0, utilSettings.TransactionTimeout, 0);

                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                    {
                    // Creation fields are not set here; only the last-update audit fields are
                    // refreshed before updateMvRoleDto.
                    mvRoleDto.LastUpdTs       = DateTime.Now;
                    mvRoleDto.LastUpdUserid   = context.getUserId();
                    mvRoleDto.WorkstationId   = context.WorkstationId;
                    mvRoleDto.OfficeId        = context.OfficeId;

                    // The stored role row is copied to history, with a fresh Uid from the
                    // sequence, before the update overwrites it.
                    MvRoleHistDto mvRoleHistDto = _MvRoleDao.getMvRoleDtoForHist(mvRoleDto.RoleId);
                    mvRoleHistDto.Uid = _MvRoleDao.getMvRoleUidSeq();
                    _MvRoleDao.insertMvRoleDtoHist(mvRoleHistDto);

                    _MvRoleDao.updateMvRoleDto(mvRoleDto);
                    int roleId = mvRoleDto.RoleId;

                    // Desired state built from the menu items, deduplicated by key. These objects
                    // carry only the key until the loops below add the role id and audit fields.
                    List<MvRoleFunctionDto> roleFunctionDtoList = new List<MvRoleFunctionDto>();
                    List<MvAppRoleDto> appRoleDtoList = new List<MvAppRoleDto>();
                    List<MvRoleTabDto> roleTabDtoList = new List<MvRoleTabDto>();

                    foreach (MenuListVo menuListVo in assignedMenuListVo)
                    {
                        if (menuListVo.FunctionId != null && menuListVo.FunctionId != 0 && !roleFunctionDtoList.Any(a => a.FunctionId == menuListVo.FunctionId))
                        {
                            MvRoleFunctionDto mvRoleFunctionDto = new MvRoleFunctionDto();
                            mvRoleFunctionDto.FunctionId = (int)menuListVo.FunctionId;
                            roleFunctionDtoList.Add(mvRoleFunctionDto);
                        }
                        // Compared after Trim on both sides, matching the insert path, so "A " and
                        // "A" count as one application.
                        if (!appRoleDtoList.Any(a => a.AppId == menuListVo.ApplicationType.ToString().Trim()))
                        {
                            MvAppRoleDto mvAppRoleDto = new MvAppRoleDto();
                            mvAppRoleDto.AppId = menuListVo.ApplicationType.Trim();
                            appRoleDtoList.Add(mvAppRoleDto);
                        }
                        if (menuListVo.TabId != 0 && !roleTabDtoList.Any(a => a.TabId == menuListVo.TabId))
                        {
                            MvRoleTabDto mvRoleTabDto = new MvRoleTabDto();
                            mvRoleTabDto.TabId = menuListVo.TabId;
                            roleTabDtoList.Add(mvRoleTabDto);
                        }
                    }

                    // Three-way diff by FunctionId. Example: stored {1, 2} and desired {2, 3} give
                    // insert {3}, update {2}, delete {1}.
                    List<MvRoleFunctionDto> OldMvRoleFunctionDtoList = _MvRoleFunctionDao.getMvRoleFunctionDtoList(roleId);
                    List<MvRoleFunctionDto> mvRoleFunctionDtoInsertList = roleFunctionDtoList.Where(a => !OldMvRoleFunctionDtoList.Any(b => b.FunctionId == a.FunctionId)).ToList();
                    List<MvRoleFunctionDto> mvRoleFunctionDtoUpdateList = roleFunctionDtoList.Where(a => OldMvRoleFunctionDtoList.Any(b => b.FunctionId == a.FunctionId)).ToList();
                    List<MvRoleFunctionDto> mvRoleFunctionDtoDeleteList = OldMvRoleFunctionDtoList.Where(a => !roleFunctionDtoList.Any(b => b.FunctionId == a.FunctionId)).ToList();

                    List<MvRoleFunctionHistDto> mvRoleFunctionHistDtoList = new List<MvRoleFunctionHistDto>();
                    // Every stored function row is copied to history, whether it is kept or
                    // deleted, before any change is made.
                    foreach (MvRoleFunctionDto mvRoleFunctionDto in OldMvRoleFunctionDtoList)
                    {
                        MvRoleFunctionHistDto mvRoleFunctionHistDto = new MvRoleFunctionHistDto(mvRoleFunctionDto);
                        mvRoleFunctionHistDtoList.Add(mvRoleFunctionHistDto);
                    }
                    foreach (MvRoleFunctionHistDto mvRoleFunctionHistDto in mvRoleFunctionHistDtoList)
                    {
                        mvRoleFunctionHistDto.Uid = _MvRoleFunctionDao.getMvRoleFunctionUidSeq();
                        _MvRoleFunctionDao.insertMvRoleFunctionHistDto(mvRoleFunctionHistDto);
                    }

                    foreach (MvRoleFunctionDto mvRoleFunctionDto in mvRoleFunctionDtoInsertList)
                    {
                        mvRoleFunctionDto.RoleId = roleId;
                        mvRoleFunctionDto.CreateTs = DateTime.Now;
                        mvRoleFunctionDto.CreateUserid = context.getUserId();
                        mvRoleFunctionDto.LastUpdTs = DateTime.Now;
                        mvRoleFunctionDto.LastUpdUserid = context.getUserId();
                        mvRoleFunctionDto.WorkstationId = context.WorkstationId;
                        mvRoleFunctionDto.OfficeId = context.OfficeId;
                        _MvRoleFunctionDao.insertMvRoleFunctionDto(mvRoleFunctionDto);
                    }
                    // Update entries are the freshly built objects rather than the stored rows, so
                    // they carry only FunctionId plus the fields set here; no creation fields are
                    // set.
                    foreach (MvRoleFunctionDto mvRoleFunctionDto in mvRoleFunctionDtoUpdateList)
                    {
                        mvRoleFunctionDto.RoleId = roleId;
                        mvRoleFunctionDto.LastUpdTs = DateTime.Now;
                        mvRoleFunctionDto.LastUpdUserid = context.getUserId();
                        mvRoleFunctionDto.WorkstationId = context.WorkstationId;
                        mvRoleFunctionDto.OfficeId = context.OfficeId;
                        _MvRoleFunctionDao.updateMvRoleFunctionDto(mvRoleFunctionDto);
                    }
                    // Uses the RoleId read from the stored row, not the local roleId.
                    foreach (MvRoleFunctionDto mvRoleFunctionDto in mvRoleFunctionDtoDeleteList)
                    {
                        _MvRoleFunctionDao.deleteMvRoleFunctionDto(mvRoleFunctionDto.FunctionId, mvRoleFunctionDto.RoleId);
                    }

                    // Same diff by AppId as for functions, and likewise every stored row is
                    // written to history first.
                    List<MvAppRoleDto> OldMvAppRoleDtoList = _MvAppRoleDao.getMvAppRoleDtoList(roleId);
                    List<MvAppRoleDto> mvAppRoleDtoInsertList = appRoleDtoList.Where(a => !OldMvAppRoleDtoList.Any(b => b.AppId == a.AppId)).ToList();
                    List<MvAppRoleDto> mvAppRoleDtoUpdateList = appRoleDtoList.Where(a => OldMvAppRoleDtoList.Any(b => b.AppId == a.AppId)).ToList();
                    List<MvAppRoleDto> mvAppRoleDtoDeleteList = OldMvAppRoleDtoList.Where(a => !appRoleDtoList.Any(b => b.AppId == a.AppId)).ToList();

                    List<MvAppRoleHistDto> mvAppRoleHistDtoList = new List<MvAppRoleHistDto>();
                    foreach (MvAppRoleDto mvAppRoleDto in OldMvAppRoleDtoList)
                    {
                        MvAppRoleHistDto mvAppRoleHistDto = new MvAppRoleHistDto(mvAppRoleDto);
                        mvAppRoleHistDtoList.Add(mvAppRoleHistDto);
                    }
                    foreach (MvAppRoleHistDto mvAppRoleHistDto in mvAppRoleHistDtoList)
                    {
                        mvAppRoleHistDto.Uid = _MvAppRoleDao.getMvAppRoleUidSeq();
                        _MvAppRoleDao.insertMvAppRoleDtoHist(mvAppRoleHistDto);
                    }

                    foreach (MvAppRoleDto mvAppRoleDto in mvAppRoleDtoInsertList)
                    {
                        mvAppRoleDto.RoleId = roleId;
                        mvAppRoleDto.OvrAllowedF = "N";
                        mvAppRoleDto.FeeOverAllowedF = "N";
                        mvAppRoleDto.CreateTs = DateTime.Now;
                        mvAppRoleDto.CreateUserid = context.getUserId();
                        mvAppRoleDto.LastUpdTs = DateTime.Now;
                        mvAppRoleDto.LastUpdUserid = context.getUserId();
                        mvAppRoleDto.WorkstationId = context.WorkstationId;
                        mvAppRoleDto.OfficeId = context.OfficeId;
                        _MvAppRoleDao.insertMvAppRoleDto(mvAppRoleDto);
                    }
                    foreach (MvAppRoleDto mvAppRoleDto in mvAppRoleDtoUpdateList)
                    {
                        mvAppRoleDto.RoleId = roleId;
                        // Existing application grants also get both allowance flags reset to "N"
                        // on every save.
                        mvAppRoleDto.OvrAllowedF = "N";
                        mvAppRoleDto.FeeOverAllowedF = "N";
                        mvAppRoleDto.LastUpdTs = DateTime.Now;
                        mvAppRoleDto.LastUpdUserid = context.getUserId();
                        mvAppRoleDto.WorkstationId = context.WorkstationId;
                        mvAppRoleDto.OfficeId = context.OfficeId;
                        _MvAppRoleDao.updateMvAppRoleDto(mvAppRoleDto);
                    }
                    foreach (MvAppRoleDto mvAppRoleDto in mvAppRoleDtoDeleteList)
                    {
                        _MvAppRoleDao.deleteMvAppRoleDto(mvAppRoleDto.AppId, mvAppRoleDto.RoleId);
                    }

                    // Tabs have no update set: rows present before and after are neither touched
                    // nor copied to history.
                    List<MvRoleTabDto> OldMvRoleTabDtoList = _MvRoleTabDao.getMvRoleTabDtoList(roleId);
                    List<MvRoleTabDto> mvRoleTabDtoInsertList = roleTabDtoList.Where(a => !OldMvRoleTabDtoList.Any(b => b.TabId == a.TabId)).ToList();
                    List<MvRoleTabDto> mvRoleTabDtoDeleteList = OldMvRoleTabDtoList.Where(a => !roleTabDtoList.Any(b => b.TabId == a.TabId)).ToList();

                    List<MvRoleTabHistDto> mvRoleTabHistDtoList = new List<MvRoleTabHistDto>();
                    // Only tab rows about to be deleted are copied to history.
                    foreach (MvRoleTabDto mvRoleTabDto in mvRoleTabDtoDeleteList)
                    {
                        MvRoleTabHistDto mvRoleTabHistDto = new MvRoleTabHistDto(mvRoleTabDto);
                        mvRoleTabHistDtoList.Add(mvRoleTabHistDto);
                    }
                    foreach (MvRoleTabHistDto mvRoleTabHistDto in mvRoleTabHistDtoList)
                    {
                        mvRoleTabHistDto.Uid = _MvRoleTabDao.getMvRoleTabUidSeq();
                        _MvRoleTabDao.insertMvRoleTabDtoHist(mvRoleTabHistDto);
                    }

                    foreach (MvRoleTabDto mvRoleTabDto in mvRoleTabDtoInsertList)
                    {
                        mvRoleTabDto.RoleId = roleId;
                        mvRoleTabDto.CreateTs = DateTime.Now;
                        mvRoleTabDto.CreateUserid = context.getUserId();
                        mvRoleTabDto.LastUpdTs = DateTime.Now;
                        mvRoleTabDto.LastUpdUserid = context.getUserId();
                        mvRoleTabDto.WorkstationId = context.WorkstationId;
                        mvRoleTabDto.OfficeId = context.OfficeId;
                        _MvRoleTabDao.insertMvRoleTabDto(mvRoleTabDto);
                    }
                    foreach (MvRoleTabDto mvRoleTabDto in mvRoleTabDtoDeleteList)
                    {
                        // Argument order here is role id then tab id, the reverse of the function
                        // and application deletes.
                        _MvRoleTabDao.deleteMvRoleTabDto(mvRoleTabDto.RoleId, mvRoleTabDto.TabId);
                    }

                    // Widgets are matched by WidgetType only. A widget whose type is already
                    // stored is neither updated nor reinserted, so changes to its other fields are
                    // not written by this method.
                    List<MvRoleWidgetDto> oldListMvRoleWidgetdtos = _MvRoleWidgetDao.getMvRoleWidgetDtoList(roleId);
                    List<MvRoleWidgetDto> insertListMvRoleWidgetdtos = mvRoleWidgetdtos.Where(a => !oldListMvRoleWidgetdtos.Any(b => b.WidgetType == a.WidgetType)).ToList();
                    List<MvRoleWidgetDto> deleteListMvRoleWidgetdtos = oldListMvRoleWidgetdtos.Where(a => !mvRoleWidgetdtos.Any(b => b.WidgetType == a.WidgetType)).ToList();

                    List<MvRoleWidgetHistDto> mvRoleWidgetHistDtoList = new List<MvRoleWidgetHistDto>();
                    // Only widget rows about to be deleted are copied to history; this history
                    // type takes its sequence value in Uid1.
                    foreach (MvRoleWidgetDto mvRoleWidgetDto in deleteListMvRoleWidgetdtos)
                    {
                        MvRoleWidgetHistDto mvRoleWidgetHistDto = new MvRoleWidgetHistDto(mvRoleWidgetDto);
                        mvRoleWidgetHistDtoList.Add(mvRoleWidgetHistDto);
                    }
                    foreach (MvRoleWidgetHistDto mvRoleWidgetHistDto in mvRoleWidgetHistDtoList)
                    {
                        mvRoleWidgetHistDto.Uid1 = _MvRoleWidgetDao.getMvRoleWidgetUidSeq();
                        _MvRoleWidgetDao.insertMvRoleWidgetHistDto(mvRoleWidgetHistDto);
                    }

                    // New widget types get the role id and audit fields here before going through
                    // the widget command service, which also receives the context.
                    foreach (MvRoleWidgetDto mvRoleWidgetDto in insertListMvRoleWidgetdtos)
                    {
                        mvRoleWidgetDto.RoleId = roleId;
                        mvRoleWidgetDto.OfficeId = context.OfficeId;
                        mvRoleWidgetDto.WorkstationId = context.WorkstationId;
                        mvRoleWidgetDto.CreateUserid = context.UserId;
                        mvRoleWidgetDto.LastUpdUserid = context.UserId;
                        mvRoleWidgetDto.CreateTs = DateTime.Now;
                        mvRoleWidgetDto.LastUpdTs = DateTime.Now;
                        _mvWidgetCommandService.insertMvRoleWidgetDto(mvRoleWidgetDto, context);
                    }
                    foreach (MvRoleWidgetDto mvRoleWidgetDto in deleteListMvRoleWidgetdtos)
                    {
                        // Deletes by the stored row's RoleId and WidgetType.
                        _MvRoleWidgetDao.deleteMvRoleWidgetDto(mvRoleWidgetDto.RoleId, mvRoleWidgetDto.WidgetType);
                    }
                    // Reached only after every reconciliation step succeeds; otherwise disposing
                    // the scope rolls back the role update and all history rows written above.
                    scope.Complete();}
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in MvRoleServiceImpl.updateRoleDetails():" + e);
                    // Wrapped like the insert path: the original exception becomes the inner
                    // exception and its message is appended to the prefix.
                    throw new Exception("Exception in MvRoleServiceImpl.updateRoleDetails():" + e.Message, e);
                }
            }
            finally { }

            logger.debug("Exiting MvRoleServiceImpl.updateRoleDetails()");
        }
    }
}
