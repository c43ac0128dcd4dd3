/*
 * Contract for storing an McsFileUploadDto; the SessionContext is optional and defaults to null.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IAuditCommandService
    {
        void insertMcsFileUploadDto(McsFileUploadDto mcsFileUploadDto, SessionContext context = null);
    }
}
