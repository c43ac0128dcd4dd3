using GenUtil.Util;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// McsSessionSerializeDaoSql interface.
    /// </summary>	
    public interface McsSessionSerializeDao
    {
        //inserts McsSessionSerializeDto
        void insertMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto);

        // gets McsSessionSerializeDto
        McsSessionSerializeDto getMcsSessionSerializeDto(string UserToken);

        // deletes McsSessionSerializeDto
        void deleteMcsSessionSerializeDto(string UserToken);
    }
}
