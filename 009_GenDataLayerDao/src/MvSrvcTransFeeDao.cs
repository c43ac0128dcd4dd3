using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// MvSrvcTransFeeDaoSql interface.
    /// </summary>	
    public interface MvSrvcTransFeeDao
    {
        //inserts MvSrvcTransFeeDto
        void insertMvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto);
        
        // gets MvSrvcTransFeeDto
        MvSrvcTransFeeDto getMvSrvcTransFeeDto(string srvcTransFeeNm, int srvcTransId);

        // updates MvSrvcTransFeeDto
        void updateMvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto);

        // deletes MvSrvcTransFeeDto
        void deleteMvSrvcTransFeeDto(string srvcTransFeeNm, int srvcTransId);
    }
}
