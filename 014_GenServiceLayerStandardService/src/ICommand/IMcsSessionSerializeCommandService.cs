/*
 * Declares insert, update and delete for serialized session records, with the delete keyed on a
 * user token.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsSessionSerializeCommandService
    {
        void insertMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto);
        void updateMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto);
        void deleteMcsSessionSerializeDto(string UserToken);
        /// <summary>
        /// Returns the user token as a string for the session written from the given
        /// SessionContext.
        /// </summary>
        string insertSerializedSessionToDatabaseAndGetUserToken(SessionContext context);
    }
}
