/*
 * Declares the contract for client accounts. It covers searches by usdot, tin, can or name,
 * creating, updating and validating accounts, addresses, balances, and history reads. Reads return
 * EntClientDto, EntClientAddressDto, EntClientBalDto, EntHistoryDto or BusinessClientDto
 * instances, either singly or in lists or arrays. Writes return either an int or AppErrors.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Dto.vo;
using GenUtil.Dto;


namespace PermitServiceLayer.Service
{
   
    public interface EntClientService
    {
        EntClientDto searchUSDOTEntClient(int usdot);
        /// <summary>
        /// Takes the same arguments as UpdateAccount and, like it, returns an int.
        /// </summary>
        int setAccount(EntClientDto entClientDto, SessionContext irpContext, List<CommentDtoVO> commentDtoList);
        AppErrors setAccountHist(string can, SessionContext irpContext);
        AppErrors validate(EntClientDto entClientDto, SessionContext irpSessionContext);
        List<EntClientAddressDto> getAddrByCAN(int can);
        /// <summary>
        /// Takes three strings and returns a Boolean; it uses no account data.
        /// </summary>
        Boolean fetchChar(string stringToPass, string delimeter, string valueToSearch);
        EntClientDto getEntDetalsByCAN(int can);
        int GetMaxCan();
        EntClientDto[] searchClient(int tinNo, int usdotNo, int can, String name);
        EntClientBalDto getBalanceDetails(int can);
        EntClientDto[] getEntClientInfo(int[] clientIds);
        EntClientDto searchEntClientByTINorCAN(int tin, int can);
        List<BusinessClientDto> getRepServProviderClients(string ApplicationType);
        EntClientDto getEntClientDtosForTinOrBussinessName(string TIN, string bussName);
        int InvoicedAmoumt(int accountno, short flnbr, short expyear, short expmm, short supnbr);
        List<EntClientAddressDto> getAddressForCounty(string countyDesc);
        EntClientDto getEntClientDto(int can);
        EntClientDto searchTinEntClient(int tin, int can);
        /// <summary>
        /// Overload of getRepServProviderClients; adding can changes the result from a list to a
        /// single BusinessClientDto.
        /// </summary>
        BusinessClientDto getRepServProviderClients(string ApplicationType, int can);
        EntClientDto getCANAccountForDupCan(int CANNbr);
        String getClientStatus(int can, AppErrors appErrors);
        EntHistoryDto[] searchEntHistory(int can);
        /// <summary>
        /// Reads an account as of the DateTime ts, while searchEntHistory returns every
        /// EntHistoryDto for the can.
        /// </summary>
        EntClientDto searchEntClientUsingHistory(int can, DateTime ts);
        int UpdateAccount(EntClientDto entClientDto, SessionContext irpContext, List<CommentDtoVO> commentDtoList);
        /// <summary>
        /// Has the same signature as EntClientBalService.get, so one class could implement both
        /// interfaces with a single method.
        /// </summary>
        EntClientBalDto get(int can);
        CommentHistDto convertProperty(CommentDto commentDto);
        int getCanNext();
    }
}
