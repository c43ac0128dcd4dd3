/*
 * Declares reading and maintaining documents and their links. Links are McsDocumentRelCparsDto
 * lists read by module, account, or full permit key. One combined call inserts, updates or deletes
 * both document and link lists.
 */
using GenUtil.Dto;
using GenUtil.Util;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface McsDocumentService
    {
        System.Collections.Generic.List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(SessionContext context,String moduleName);
       List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListByAccountNbr(int accountNbr);
        McsDocumentDto getMcsDocumentDto(int docNbr);
        void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto);
        /// <summary>
        /// Overload chosen by the full permit key: account, year, permit code, sequence,
        /// supplement, permit number, permit month and module name.
        /// </summary>
        System.Collections.Generic.List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, short year, String permitCd, int seqNbr, int suppNbr, String permitNo, short permitMm, String moduleName);

        System.Collections.Generic.List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, String moduleName);

        /// <summary>
        /// Takes the document list and the link list together with the session and programGrpInd,
        /// and returns nothing.
        /// </summary>
        void insertUpdateDeleteDocuments(List<McsDocumentDto> mcsDocDtoList, List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList, SessionContext Context,string programGrpInd);

    }
}
