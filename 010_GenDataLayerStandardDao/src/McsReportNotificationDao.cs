/*
 * Data-access contract for report notification rows. Rows are located by report name, template
 * type and uid, and there are lookups by template id and by application type plus report name.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface McsReportNotificationDao
    {
        void insertMcsReportNotificationDto(McsReportNotificationDto mcsReportNotificationDto);
        McsReportNotificationDto getMcsReportNotificationDto(string reportname, string templateType, int uid);
        void updateMcsReportNotificationDto(McsReportNotificationDto mcsReportNotificationDto);
        void deleteMcsReportNotificationDto(string reportname, string templateType, int uid);
        /// <summary>
        /// Returns only an int for a template id. getMaxUidMcsReportNotificationDtobyTemplateId
        /// takes the same argument but returns the whole DTO.
        /// </summary>
        int getmaxUid(string templateId);
        McsReportNotificationDto getMcsReportNotificationDtobyAppTypandReporname(string appType, string reportName);
        McsReportNotificationDto getMaxUidMcsReportNotificationDtobyTemplateId(string templateId);
    }
}
