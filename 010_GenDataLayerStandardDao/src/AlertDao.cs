#region Application Include
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using System.Data;
using Utility.Standard.Vo.Enterprise;

#endregion

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// Storage contract for alerts and announcements.
    /// </summary>
    public interface AlertDao
    {
        void insertAlertDto(AlertDto alertDto);

        void updateAlertDto(AlertDto alertDto);

        /// <summary>
        /// Alerts that apply on the given date.
        /// </summary>
        List<AlertDto> getAlertDtoListByDate(DateTime date);


        /// <summary>
        /// Get the alert dto by alert id
        /// </summary>
        /// <param name="alertId"></param>
        /// <returns></returns>
        AlertDto GetAlertByAlertId(String alertId);


        /// <summary>
        /// Get the alert List only for permit portal
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        List<AlertDto> getAlertDtoListByDateForPermit(DateTime date);

        /// <summary>
        /// Get the next alert Id 
        /// </summary>
        /// <returns></returns>
        int getNewAlertID();

        /// <summary>
        /// Stores the message rows belonging to an alert.
        /// </summary>
        void insertAlertMessagesDto(AlertDto alertDto);

        /// <summary>
        /// Paged announcement search. totalCount is passed by ref to return the full match count.
        /// </summary>
        DataSet getDsForAnnouncementSearch(DateTime effectiveDate, DateTime expirationDate, string description, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        /// <summary>
        /// Announcements visible to a role, split between internal and external users.
        /// </summary>
        DataSet getAnnouncementsForDisplay(int roleID, bool isInternalUser);

        /// <summary>
        /// Announcements shown at login.
        /// </summary>
        DataSet getAnnouncementsForLogin();

        /// <summary>
        /// Announcements shown to online users.
        /// </summary>
        DataSet getAnnouncementsOnlineUser();
    }
}
