/*
 * Declares two permit lookups: a list of results for an integer account number, or a single result
 * for a permit number passed as a string.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface ODWebService
    {
        List<ODWebServiceDto> getPermitsForCan(int accountNumber);
        ODWebServiceDto getPermitsForPermitNumber(String permitNumber);
    }
}
