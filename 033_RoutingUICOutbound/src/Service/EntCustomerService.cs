/*
 * Declares the enterprise client operations this outbound code depends on: lookups by account
 * number, client type or several search keys, a status query, and an update.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.Collections.Generic;

namespace RoutingUICOutbound.Service
{
    public interface EntCustomerService
    {
        EntClientDto getEntClientDtoByCan(int can);

        /// <summary>
        /// Receives the caller's AppErrors object along with the account number.
        /// </summary>
        string getClientStatus(int can, AppErrors mcsErrors);

        EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, String nscNo, int cvor);

        void UpdateClient(EntClientDto entClientDto);

        List<EntClientDto> getEntClientDtoByClient_Type(string clientType);

        List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName);
    }
}
