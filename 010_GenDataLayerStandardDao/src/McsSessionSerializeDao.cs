/*
 * Data-access contract for serialized session rows. Get and delete locate a row by a user token
 * string, and insert and update take a whole DTO.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface McsSessionSerializeDao
    {
        void insertMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto);
        McsSessionSerializeDto getMcsSessionSerializeDto(string UserToken);
        void updateMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto);
        void deleteMcsSessionSerializeDto(string UserToken);
    }
}
