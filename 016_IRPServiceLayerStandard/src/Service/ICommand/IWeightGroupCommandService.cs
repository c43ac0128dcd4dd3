/*
 * Declares weight group and weight operations. insert, update and insertForAmendWgtGrpWgt share
 * one parameter list of group, weights, supplement, session, a string and comments, so a caller
 * can switch between them without reordering arguments.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IWeightGroupCommandService
    {
        void insertForAmendWgtGrpWgt(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext SessionContext, string str, List<CommentDtoVO> commentList);
        void update(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext SessionContext, string str, List<CommentDtoVO> commentList);
        void insert(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext SessionContext, string str, List<CommentDtoVO> commentList);

        void ChangeFedVehicleDocumentFlag(SessionContext context, List<WeightDto> wgtDtos, WeightGroupDto dto);
        void removeWeight(Int32 carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr);
        void setWeightGroupSelection(WeightDto weightDto);
        /// <summary>
        /// Takes its numbers in the same order as removeWeight (account, fleet, group, expiry year,
        /// expiry month, supplement), but also takes a session and returns an int where
        /// removeWeight returns void.
        /// </summary>
        int deleteWeightGroup(int can, short fleetNo, Int32 wgtGrpNo, short year, short month,
            short suppNO, SessionContext context);
        /// <summary>
        /// Returns a bool computed from the session, the weights and the group alone.
        /// </summary>
        bool IsAnyJurisWithWgtGtThan(SessionContext context, List<WeightDto> weightDtos, WeightGroupDto wgtGroupdto);




    }
}
