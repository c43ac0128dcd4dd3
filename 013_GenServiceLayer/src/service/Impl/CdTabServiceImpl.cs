/*
 * Manages tab records and menu tab lookups. Insert and update stamp their audit fields from a
 * SessionContext that the instance reads from UtilSettings when it is built. DeleteTab instead
 * uses the context passed to it. Insert gives the new tab id as the current maximum plus one, and
 * delete pairs the row removal with an activity-log entry. Both run inside a ReadCommitted
 * TransactionScope whose timeout, in minutes, comes from settings. Reads pass straight to the DAO,
 * and all methods log failures and rethrow them wrapped.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using GenDataLayer.Dao;
using GenServiceLayer.Util;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    public  class CdTabServiceImpl : CdTabService
    {
        private AppLogger logger = new AppLogger(typeof(CdTabServiceImpl));
        /// <summary>
        /// Read once at construction; an instance that is kept and reused goes on stamping records
        /// with this same context.
        /// </summary>
        private SessionContext context = UtilSettings.SessionContext;
        #region CdTabService

        public void insertCdTabDto(CdTabDto cdTabDto)
        {
            logger.debug("Entering CdTabServiceImpl.insertCdTabDto()");


            TransactionOptions transactionScopeOptions = new TransactionOptions();
            transactionScopeOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // The TimeSpan(hours, minutes, seconds) form puts the setting in minutes. For example,
            // a TransactionTimeout of 5 gives a 5-minute timeout.
            transactionScopeOptions.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);

            try
            {
                // Required joins an ambient transaction if the caller has one; otherwise it starts
                // a new one.
                using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Required, transactionScopeOptions))
                {
                    // Reading the maximum and inserting both happen inside the scope. For example,
                    // a current maximum of 41 gives the new tab TabId 42.
                    int maxSequence = GenDaoFactory.getcdTabDao().getMaxTabId();
                    cdTabDto.TabId = maxSequence + 1;
                    cdTabDto.WorkstationId = context.WorkstationId;
                    cdTabDto.CreateTs = DateTime.Now;
                    cdTabDto.CreateUserid = context.getUserId();
                    cdTabDto.LastUpdTs = DateTime.Now;
                    cdTabDto.LastUpdUserid = context.getUserId();
                    // A FunctionId of 0 means no function, so it is stored as null.
                    if(cdTabDto.FunctionId==0)
                    {
                        cdTabDto.FunctionId = null;
                    }
                    
                    GenDaoFactory.getcdTabDao().insertCdTabDto(cdTabDto);
                    // Complete runs only after the insert returns. If anything throws first,
                    // disposing the scope rolls the work back.
                    tx.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.insertCdTabDto():" + e);
                throw new Exception("Exception in CdTabServiceImpl.insertCdTabDto():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.insertCdTabDto()");



        }

        public List<CdTabDto> getCdTabDtoList(String tabName, String tabDesc)
        {
            logger.debug("Entering CdTabServiceImpl.getCdTabDtoList()");
            List<CdTabDto> dtoList = new List<CdTabDto>();
            try
            {
                dtoList = GenDaoFactory.getcdTabDao().getCdTabDtoList(tabName, tabDesc);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.getCdTabDtoList():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDtoList():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.getCdTabDtoList()");

            return dtoList;
        }

        public CdTabDto getCdTabDtoByName(String tabName, String appType)
        {
            logger.debug("Entering CdTabServiceImpl.getCdTabDtoByName()");

            CdTabDto entityDto = null;
            try
            {
                entityDto = GenDaoFactory.getcdTabDao().getCdTabDtoByName(tabName, appType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.getCdTabDtoByName():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDtoByName():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.getCdTabDtoByName()");

            return entityDto;
        }

        /// <summary>
        /// Runs without a TransactionScope and changes only the last-update fields and the
        /// workstation id; the create timestamp and creating user are left as they are.
        /// </summary>
        public void updateCdTabDto(CdTabDto cdTabDto)
        {
            logger.debug("Entering CdTabServiceImpl.updateCdTabDto()");

            try
            {

                cdTabDto.LastUpdTs = DateTime.Now;
                cdTabDto.LastUpdUserid = context.getUserId();
                cdTabDto.WorkstationId = context.WorkstationId;
                // Same rule as insert: a FunctionId of 0 is saved as null.
                if (cdTabDto.FunctionId == 0)
                {
                    cdTabDto.FunctionId = null;
                }
                GenDaoFactory.getcdTabDao().updateCdTabDto(cdTabDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.updateCdTabDto():" + e);
                throw new Exception("Exception in CdTabServiceImpl.updateCdTabDto():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.updateCdTabDto()");
        }

        /// <summary>
        /// Overload that filters by application type only. The result starts as null and is
        /// replaced by whatever the DAO returns.
        /// </summary>
        public List<CdTabDto> getCdTabDtoList(String appType)
        {
            logger.debug("Entering CdTabServiceImpl.getCdTabDtoList()");

            List<CdTabDto> cdTabDto = null;
            try
            {

                cdTabDto = GenDaoFactory.getcdTabDao().getCdTabDtoList(appType);

            }

            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.getCdTabDtoList():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDtoList():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.getCdTabDtoList()");

            return cdTabDto;
        }

        public List<MenuListVo> getTabList(int[] tabIds)
        {
            logger.debug("Entering CdTabServiceImpl.getTabList()");

            List<MenuListVo> menuListVoList = new List<MenuListVo>();

            try
            {
                // The int array is joined into one string by
                // StringUtil.getCommaSeparatedStringFromArray, and the DAO searches with that
                // string.
                menuListVoList = GenDaoFactory.getcdTabDao().searchByTabIds(StringUtil.getCommaSeparatedStringFromArray(tabIds));
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.getTabList():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getTabList():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.getTabList()");

            return menuListVoList;
        }

        public CdTabDto getCdTabDto(int tabId)
        {
            logger.debug("Entering CdTabServiceImpl.getCdTabDto()");

            CdTabDto entityDto = null;
            try
            {
                entityDto = GenDaoFactory.getcdTabDao().getCdTabDto(tabId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.getCdTabDto():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDto():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.getCdTabDto()");

            return entityDto;
        }

        /// <summary>
        /// Returns the menu tabs for a role and application type. Unlike the other methods, it
        /// writes no entry or exit debug lines.
        /// </summary>
        public List<MenuListVo> getMenuTabs(int roleId, String applicationType)
        {
            List<MenuListVo> menuListVoList = new List<MenuListVo>();
            try
            {
                menuListVoList = GenDaoFactory.getcdTabDao().getMenuTabs(roleId, applicationType);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.getMenuTabs() " + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDTo():" + e.Message, e);
            }

            return menuListVoList;
        }
        /// <summary>
        /// Stamps the activity log from the context passed in, not from the context captured when
        /// this instance was built.
        /// </summary>
        public void DeleteTab(CdTabDto cdTabDto, SessionContext context)
        {
            logger.debug("Entering CdTabServiceImpl.DeleteTab()");


            TransactionOptions transactionScopeOptions = new TransactionOptions();
            transactionScopeOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionScopeOptions.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Required, transactionScopeOptions))
                {

                    // The row is deleted by TabId alone; no other field of the DTO is used for the
                    // delete.
                    GenDaoFactory.getcdTabDao().deleteCdTabDto(cdTabDto.TabId);
                    ActivityLog _activityLog = new ActivityLog();
                    // Writes an 'E' mode "DELETE TAB" entry built from the context's user,
                    // workstation and fleet values, with the fleet values cast to int. It runs
                    // inside the same scope as the delete, before Complete.
                    _activityLog.addActivityToLog('E', context.getUserId(), context.WorkstationId, "DELETE TAB", context.getCan(), (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), (int)context.getSupplementNbr(), "", 0, context.IsInternal, context);

                    // Reached only after both the delete and the log call return, so an exception
                    // from either one prevents the scope from committing.
                    tx.Complete();


                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.DeleteTab():" + e);
                throw new Exception("Exception in CdTabServiceImpl.DeleteTab():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.DeleteTab()");
        }
        public CdTabDto getCdTabDtoByFunctionID(int functionId)
        {
            logger.debug("Entering CdTabServiceImpl.getCdTabDtoByFunctionID()");

            CdTabDto entityDto = null;
            try
            {
                // Returns the tab the DAO finds for the function id, or null when the DAO returns
                // null.
                entityDto = GenDaoFactory.getcdTabDao().getCdTabDtoByFunctionID(functionId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdTabServiceImpl.getCdTabDtoByFunctionID():" + e);
                throw new Exception("Exception in CdTabServiceImpl.getCdTabDtoByFunctionID():" + e.Message, e);
            }

            logger.debug("Exiting CdTabServiceImpl.getCdTabDtoByFunctionID()");

            return entityDto;
        }
        #endregion CdTabService
    }
}
