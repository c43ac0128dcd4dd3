using System.Linq;
using GenUtil.Util;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services related to MCSC_SESSION_SERIALIZE and MCSV_SESSION_SERIALIZE tables.
    /// </summary>
    public interface McsSessionSerializeService
    {
        /// <summary>
        /// This method inserts serializedSessionContext into database.
        /// </summary>
        /// <param name="mcsSessionSerializeDto"></param>        
        void insertMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto);

        /// <summary>
        /// This method gets serializedSessionContext from database.        
        /// </summary>
        /// <param name="UserToken"></param>
        /// <returns></returns> 
        McsSessionSerializeDto getMcsSessionSerializeDto(string UserToken);

        /// <summary>
        /// This method removes serializedSessionContext from database        
        /// </summary>
        /// <param name="UserToken"></param>
        /// <returns></returns> 
        void deleteMcsSessionSerializeDto(string UserToken);

        /// <summary>
        /// This stores the serialized session and returns the user token. That token is the key
        /// later used to read or delete the stored session.
        /// </summary>
        string insertSerializedSessionToDatabaseAndGetUserToken(SessionContext context);

    }
}
