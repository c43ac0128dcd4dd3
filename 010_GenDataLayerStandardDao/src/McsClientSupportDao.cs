using System;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_CLIENT_SUPPORT' that has to be implemented.
    /// </summary>
    public interface McsClientSupportDao
    {
        void insertMcsClientSupportDto(McsClientSupportDto mcsClientSupportDto);

        /// <summary>
        /// Get the DataSet based on user id, account number, locationId and begin and end dates
        /// </summary>
        /// <returns>MyClientDetails DataSet</returns>
        DataSet getMcsClientSupportDto(string userId, int can, DateTime fromDate, DateTime toDate, string locationId, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        void updateMcsClientSupportDto(McsClientSupportDto mcsClientSupportDto);

        /// <summary>
        /// Single support row by uid; the DataSet search above is for lists.
        /// </summary>
        McsClientSupportDto getMcsClientSupportDtoByUID(int uid);

        void deleteMcsClientSupportDto(int uid);
    }
}
