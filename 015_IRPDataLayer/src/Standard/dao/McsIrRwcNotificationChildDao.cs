/*
 * Declares insert, fetch, update and delete for McsIrRwcNotificationChildDto records; fetch and
 * delete find a single record by an int uid, while insert and update take the whole DTO.
 */
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrRwcNotificationChildDao
    {
        void insertMcsIrRwcNotificationChildDto(McsIrRwcNotificationChildDto mcsIrRwcNotificationChildDto);
        McsIrRwcNotificationChildDto getMcsIrRwcNotificationChildDto(int uid);
        void updateMcsIrRwcNotificationChildDto(McsIrRwcNotificationChildDto mcsIrRwcNotificationChildDto);
        void deleteMcsIrRwcNotificationChildDtoByUid(int uid);

    }
}
