/*
 * Declares insert, update and delete for client support records; the delete identifies a record by
 * an int uid alone.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsClientSupportCommandService
    {

         void insertMcsClientSupportDto(McsClientSupportDto mcsClientSupportDto);
         void updateMcsClientSupportDto(McsClientSupportDto mcsClientSupportDto);
         void deleteMcsClientSupportDto(int uid); 
    }
}
