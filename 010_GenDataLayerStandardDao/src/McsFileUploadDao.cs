using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;


namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_FILE_UPLOAD' that has to be implemented.
    /// </summary>
    public interface McsFileUploadDao
    {
        void insertMcsFileUploadDto(McsFileUploadDto mcsFileUploadDto);

        /// <summary>
        /// Upload rows are keyed by a string load id, not a number.
        /// </summary>
        McsFileUploadDto getMcsFileUploadDto(string loadId);

        void updateMcsFileUploadDto(McsFileUploadDto mcsFileUploadDto);

        void deleteMcsFileUploadDto(string loadId);
    }
}
