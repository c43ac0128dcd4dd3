/*
 * Manages holiday dates by validating, inserting, updating, listing, reading and deleting holiday
 * rows through the codes DAO. Writes, deletes, listing and validation use ODOWSettings.BaseJuris
 * as the jurisdiction, while GetCdHolidayDto uses the one passed in. Each write method returns an
 * AppErrors holding a message looked up by code even on success, and does no duplicate check
 * itself; that check lives only in the separate validate methods, which return an empty AppErrors
 * when no row conflicts. Failures are logged and rethrown as plain Exception wrapping the
 * original, unlike the BusinessException used by the escrow deposit service.
 */
using System;
using System.Collections.Generic;
using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service.Impl
{
    public class HolidayManagementServiceImpl : HolidayManagementService
    {
        private AppLogger logger = new AppLogger(typeof(HolidayManagementServiceImpl));

        /// <summary>
        /// Stamps the create and update fields with one shared timestamp and the session user, and
        /// forces the jurisdiction to BaseJuris whatever the caller set. It then inserts and
        /// returns the GEN4248 message filled with "Holiday".
        /// </summary>
        public AppErrors insertCdHolidayDto(PermitCdHolidayDto cdHolidayDto)
        {
            logger.debug("Entering HolidayManagementServiceImpl.insertCdHolidayDto()");
            AppErrors retErrs = new AppErrors();
            try
            {
                DateTime LastUpdateTime = DateTime.Now;
                SessionContext sc = ODOWSettings.SessionContext;
                cdHolidayDto.LastUpdTs = LastUpdateTime;
                cdHolidayDto.LastUpdUserId = sc.getUserId();
                cdHolidayDto.Jur= ODOWSettings.BaseJuris;
                cdHolidayDto.CreateTs = LastUpdateTime;
                cdHolidayDto.CreateUserId = sc.getUserId();
                odowDaoFactory.getCdsDao().InsertCdHolidayDto(cdHolidayDto);
                retErrs.addAppError(IrpSettings.ApplicationMessages("GEN4248", new string[] { "Holiday" }));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in HolidayManagementServiceImpl.insertCdHolidayDto()-Data["
                    + StringUtil.InvokeMethods(cdHolidayDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in HolidayManagementServiceImpl.insertCdHolidayDto():" + ex.Message, ex);
            }
            logger.debug("Exiting HolidayManagementServiceImpl.insertCdHolidayDto()");
            return retErrs;
        }
        public AppErrors ValidateForInsertingHolidayDto(PermitCdHolidayDto cdHolidayDto)
        {
            logger.debug("Entering HolidayManagementServiceImpl.ValidateForInsertingHolidayDto()");
            AppErrors retErrs = new AppErrors();
            try
            {
                // A holiday counts as a duplicate when any row exists for the base jurisdiction on
                // the same HolidayDt; only the date and jurisdiction are compared.
                if (odowDaoFactory.getCdsDao().GetCdHolidayDto(ODOWSettings.BaseJuris, cdHolidayDto.HolidayDt) != null)
                {
                    retErrs.addAppError(IrpSettings.ApplicationMessages("GEN4228", new string[] { "This Holiday" }));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in HolidayManagementServiceImpl.ValidateForInsertingHolidayDto()-Data["
                    + StringUtil.InvokeMethods(cdHolidayDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in HolidayManagementServiceImpl.ValidateForInsertingHolidayDto():" + ex.Message, ex);
            }
            logger.debug("Exiting HolidayManagementServiceImpl.ValidateForInsertingHolidayDto()");
            return retErrs;
        }
        public List<PermitCdHolidayDto> getCdHolidayDtos()
        {
            logger.debug("Entering HolidayManagementServiceImpl.getCdHolidayDtos()");
            AppErrors retErrs = new AppErrors();
            List<PermitCdHolidayDto> allCdHolidayDtos = null;
            try
            {
                // The list covers only the base jurisdiction; the DAO's result is returned as is.
                allCdHolidayDtos = odowDaoFactory.getCdsDao().getCdHolidayDtos(ODOWSettings.BaseJuris);
            }
            catch (Exception ex)
            {

                logger.fatal("Exception in HolidayManagementServiceImpl.getCdHolidayDtos():" + ex.Message, ex);
                throw new Exception("Exception in HolidayManagementServiceImpl.getCdHolidayDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting HolidayManagementServiceImpl.getCdHolidayDtos()");
            return allCdHolidayDtos;
        }
        public AppErrors ValidateForUpdateCdHolidayDto(PermitCdHolidayDto cdHolidayDto)
        {
            logger.debug("Entering HolidayManagementServiceImpl.ValidateForUpdateCdHolidayDto()");
            AppErrors retErrs = new AppErrors();
            try
            {
                // This is the same lookup as the insert check, by jurisdiction and date only. Any
                // existing row on that date yields the GEN4230 message, including the row being
                // edited when its date is unchanged.
                if (odowDaoFactory.getCdsDao().GetCdHolidayDto(ODOWSettings.BaseJuris, cdHolidayDto.HolidayDt) != null)
                {
                    retErrs.addAppError(IrpSettings.ApplicationMessages("GEN4230", new string[] { "This Holiday" }));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in HolidayManagementServiceImpl.ValidateForUpdateCdHolidayDto()-Data["
                    + StringUtil.InvokeMethods(cdHolidayDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in HolidayManagementServiceImpl.ValidateForUpdateCdHolidayDto():" + ex.Message, ex);
            }
            logger.debug("Exiting HolidayManagementServiceImpl.ValidateForUpdateCdHolidayDto()");
            return retErrs;
        }

        public AppErrors UpdateCdHolidayDto(PermitCdHolidayDto cdHolidayDto)
        {
            logger.debug("Entering HolidayManagementServiceImpl.UpdateCdHolidayDto()");
            AppErrors retErrs = new AppErrors();
            try
            {
                DateTime LastUpdateTime = DateTime.Now;
                SessionContext sc = ODOWSettings.SessionContext;
                cdHolidayDto.LastUpdTs = LastUpdateTime;
                cdHolidayDto.LastUpdUserId = sc.getUserId();
                cdHolidayDto.Jur = ODOWSettings.BaseJuris;
                // On update, CreateTs and CreateUserId are also reset to the current time and
                // session user, alongside the last-update fields.
                cdHolidayDto.CreateTs = LastUpdateTime;
                cdHolidayDto.CreateUserId = sc.getUserId();
                odowDaoFactory.getCdsDao().UpdateCdHolidayDto(cdHolidayDto);
                retErrs.addAppError(IrpSettings.ApplicationMessages("PERMITACC09", new string[] { "Holiday" }));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in HolidayManagementServiceImpl.UpdateCdHolidayDto()-Data["
                    + StringUtil.InvokeMethods(cdHolidayDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in HolidayManagementServiceImpl.UpdateCdHolidayDto():" + ex.Message, ex);
            }
            logger.debug("Exiting HolidayManagementServiceImpl.UpdateCdHolidayDto()");
            return retErrs;
        }


        public PermitCdHolidayDto GetCdHolidayDto(string jur, DateTime holiday)
        {
            logger.debug("Entering HolidayManagementServiceImpl.GetCdHolidayDto()");

            Dictionary<string, object> parameters = new Dictionary<string, object>();

            parameters.Add("jur", jur);
            parameters.Add("holiday", holiday);
            PermitCdHolidayDto cdHolidayDto = null;

            try
            {
                // Uses the jur passed in rather than BaseJuris, so this lookup can reach any
                // jurisdiction; the DAO's result, null when no row matches, is returned as is.
                cdHolidayDto = odowDaoFactory.getCdsDao().GetCdHolidayDto(jur, holiday);



            }
            catch (Exception ex)
            {
                logger.fatal("Exception in HolidayManagementServiceImpl.GetCdHolidayDto()-Data[" + StringUtil.GiveStringOfParas(parameters) + "]" + ex.Message, ex);
                throw new Exception("Exception in HolidayManagementServiceImpl.GetCdHolidayDto():" + ex.Message, ex);
            }
            logger.debug("Exiting HolidayManagementServiceImpl.GetCdHolidayDto()");

            return cdHolidayDto;


        }





        public AppErrors DeleteCdHolidayDto(PermitCdHolidayDto cdHolidayDto)
        {
            logger.debug("Entering HolidayManagementServiceImpl.DeleteCdHolidayDto()");
            AppErrors retErrs = new AppErrors();
            try
            {
                SessionContext sc = ODOWSettings.SessionContext;
                // The jurisdiction is forced to BaseJuris before the delete, whatever the caller
                // set, and the success message uses the MNGROLE04 code.
                cdHolidayDto.Jur = ODOWSettings.BaseJuris;
                odowDaoFactory.getCdsDao().DeleteCdHolidayDto(cdHolidayDto);
                retErrs.addAppError(IrpSettings.ApplicationMessages("MNGROLE04", new string[] { "Holiday" }));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in HolidayManagementServiceImpl.DeleteCdHolidayDto()-Data["
                    + StringUtil.InvokeMethods(cdHolidayDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in HolidayManagementServiceImpl.DeleteCdHolidayDto():" + ex.Message, ex);
            }
            logger.debug("Exiting HolidayManagementServiceImpl.DeleteCdHolidayDto()");
            return retErrs;
        }

    }
}
