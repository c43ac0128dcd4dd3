/*
 * Declares vehicle lookups for a permit keyed by account number, permit code, Int16 year and
 * sequence number, with a supplement number on some members, plus a paged inquiry DataSet.
 */
using System;
using System.Data;
using System.Data.Common;
using GenUtil.Dto.OO;


namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The interface class for the DataService
    /// </summary>
    public interface ODPermitVehService
    {
        ODPermitVehDto[] getPermitVehDto(int accountNbr, String permitCD, Int16 permitCCYY, int seqNbr, Int16 supNbr);
        ODPermitVehDto[] getPermitVehDtoForRenewal(int accountNbr, string permitCD, Int16 permitCCYY, int seqNbr);
        ODPermitVehDto getsingleRecord(int accountno, string permitcode, Int16 permityear, int seqno, Int16 suppno, Int32 vehId, int vehUId);
        /// <summary>
        /// totalRecords is ref, so the caller initializes it and reads back the value the
        /// implementation stores.
        /// </summary>
        DataSet fetchPermitVehicleForInquiryTree(int acctNbr, Int16 permityear, int startIndex, int count, String fromPrg, ref int totalRecords);
    }
}
