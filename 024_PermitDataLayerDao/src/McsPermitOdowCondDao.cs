/*
 * Declares condition rows identified by account, condId, condVersion, permit year, code, seq, sup
 * and month, with single and List reads, a batch insert and max uid and version queries.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitOdowCondDao
    {
        void insertMcsPermitOdowCondDto(McsPermitOdowCondDto mcsPermitOdowCondDto);
        McsPermitOdowCondDto getMcsPermitOdowCondDto(int accountNbr, int condId, int condVersion, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);
        /// <summary>
        /// Takes the key without condId and condVersion, plus an extra Int32 permitSeqNbr as the
        /// last argument.
        /// </summary>
        List<McsPermitOdowCondDtoVo> getMcsPermitOdowCondDtos(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm, Int32 permitSeqNbr);
        void updateMcsPermitOdowCondDto(McsPermitOdowCondDto mcsPermitOdowCondDto);
        void deleteMcsPermitOdowCondDto(int accountNbr, int condId, int condVersion, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);

        int getMaxCondUid(int accountNbr, int condId, int condVersion, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);
        int getMaxVersion(int conditionid);

        /// <summary>
        /// Overload of getMcsPermitOdowCondDtos that takes the full eight-part key and returns
        /// plain DTOs instead of VO objects.
        /// </summary>
        List<McsPermitOdowCondDto> getMcsPermitOdowCondDtos(int accountNbr, int condId, int condVersion, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);
        /// <summary>
        /// The order here is permitMm then supNbr, the reverse of the other members; both are
        /// short, so a swap compiles silently.
        /// </summary>
        List<McsPermitOdowCondDtoVo> getMcsPermitOdowCondDtoVosForAllSup(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short permitMm, short supNbr);

        /// <summary>
        /// Takes a List and is the batch form of insertMcsPermitOdowCondDto.
        /// </summary>
        void insertMcsPermitOdowCondDtoList(List<McsPermitOdowCondDto> mcsPermitOdowCondDtoList);

    }
}
