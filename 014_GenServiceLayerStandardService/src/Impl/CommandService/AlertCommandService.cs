/*
 * Creates alert records and records their delivery results through AlertDao. Both inserts ask the
 * DAO for a new alert id and write it into the caller's DTO before inserting, so the caller sees
 * the assigned id afterwards. Only insertAlertDto also writes the alert's message records.
 * updateAlertStatus reloads each alert by id, maps the per-channel results from the response onto
 * status codes and audit fields, and saves the alerts one at a time.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class AlertCommandService : IAlertCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(AlertCommandService));
        private readonly AlertDao _AlertDao;
        public AlertCommandService(AlertDao alertDao)
        {
            _AlertDao = alertDao;
        }
        public void insertAlertDto(AlertDto alertDto)
        {
            Applogger.debug("Entering AlertServiceImpl.insertAlertDto()");
            try
            {
                // The id must be set before both inserts, because the message insert receives the
                // same DTO and so carries the new id. The two inserts are separate DAO calls, and
                // this method opens no transaction around them.
                var AlertUID = _AlertDao.getNewAlertID();
                alertDto.AlertId = AlertUID;
                _AlertDao.insertAlertDto(alertDto);

                //to add alert message records
                _AlertDao.insertAlertMessagesDto(alertDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.insertAlertDto():" + ex);
                throw new Exception("Exception in AlertServiceImpl.insertAlertDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.insertAlertDto()");
        }

        /// <summary>
        /// Differs from insertAlertDto only in skipping the alert-message insert.
        /// </summary>
        public void insertAlertDtoForAnnouncement(AlertDto alertDto) 
        {
            Applogger.debug("Entering AlertServiceImpl.insertAlertDtoForAnnouncement()");
            try
            {
                var AlertUID = _AlertDao.getNewAlertID();
                alertDto.AlertId = AlertUID;
                _AlertDao.insertAlertDto(alertDto);

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.insertAlertDtoForAnnouncement():" + ex);
                throw new Exception("Exception in AlertServiceImpl.insertAlertDtoForAnnouncement():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.insertAlertDto()");
        }

        public void updateAlertDto(AlertDto alertDto)
        {
            Applogger.debug("Entering AlertServiceImpl.updateAlertDto()");
            try
            {
                _AlertDao.updateAlertDto(alertDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.updateAlertDto():" + ex);
                throw new Exception("Exception in AlertServiceImpl.updateAlertDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.updateAlertDto()");
        }

        /// <summary>
        /// Each alert is updated by its own DAO call, so if one item fails, the alerts before it in
        /// the list stay updated. A null list fails on the foreach and surfaces as the wrapped
        /// exception.
        /// </summary>
        public void updateAlertStatus(List<AlertResponseDto> alertResponseDtoList, SessionContext context)
        {
            Applogger.debug("Entering AlertServiceImpl.updateAlertStatus()");
            try
            {
                foreach (AlertResponseDto alertResponse in alertResponseDtoList)
                {
                    var AlertDTO = _AlertDao.GetAlertByAlertId(alertResponse.UID);
                    // The mapping is Pass to "SENT", -1 to "CANC" and any other value to "ERR".
                    // The text and mobile channels below follow the same rule.
                    AlertDTO.EmailStatus = alertResponse.EMAIL_STATUS == Constants.Mobile.StatusCodes.Pass ? "SENT" : alertResponse.EMAIL_STATUS == -1 ? "CANC" : "ERR";
                    // Cleared on Pass; otherwise the response's message is copied, including for a
                    // cancelled (-1) status.
                    AlertDTO.EmailFailureMessage = alertResponse.EMAIL_STATUS == Constants.Mobile.StatusCodes.Pass ? string.Empty : alertResponse.EMAIL_MESSAGE;
                    // The cancelled check for text and mobile reads each channel's own status.
                    AlertDTO.TextStatus = alertResponse.TEXT_STATUS == Constants.Mobile.StatusCodes.Pass ? "SENT" : alertResponse.TEXT_STATUS == -1 ? "CANC" : "ERR";
                    AlertDTO.TextFailureMessage = alertResponse.TEXT_STATUS == Constants.Mobile.StatusCodes.Pass ? string.Empty : alertResponse.TEXT_MESSAGE;
                    AlertDTO.MobileStatus = alertResponse.MOBILE_NOTIFICATION_STATUS == Constants.Mobile.StatusCodes.Pass ? "SENT" : alertResponse.MOBILE_NOTIFICATION_STATUS == -1 ? "CANC" : "ERR";
                    AlertDTO.MobileFailureMessage = alertResponse.MOBILE_NOTIFICATION_STATUS == Constants.Mobile.StatusCodes.Pass ? string.Empty : alertResponse.MOBILE_MESSAGE;
                    // The audit fields are overwritten with the session's user, office and
                    // workstation, so the context must be non-null.
                    AlertDTO.LastUpdTs = System.DateTime.Now;
                    AlertDTO.LastUpdUserid = context.UserId;
                    AlertDTO.OfficeId = context.OfficeId;
                    AlertDTO.WorkstationId = context.WorkstationId;

                    _AlertDao.updateAlertDto(AlertDTO);

                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.updateAlertStatus():" + ex);
                throw new Exception("Exception in AlertServiceImpl.updateAlertStatus():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.updateAlertStatus()");
        }
    }
}
