/*
 * Declares the cash-drawer write operations: initializing, holding, maintaining, reconciling,
 * adjusting, depositing and pushing a drawer to its parent. All eight methods report through an
 * AppErrors value. Seven of them take denomination counts as a pair of DenominationVo lists, the
 * second of each pair named for USD.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface ICashDrawerCommandService
    {
        /// <summary>
        /// Identifies the drawer by cashDrId and takes a starting currBalance, a drawer date drDt
        /// and a status string; webLocId is passed separately from the SessionContext.
        /// </summary>
        AppErrors initializerCashDraewer(List<DenominationVo> billList, List<DenominationVo> billListUsd, decimal currBalance, int cashDrId, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, SessionContext context, string userId, DateTime drDt, string status, String webLocId);

        AppErrors holdCashDrawer(List<DenominationVo> billList, List<DenominationVo> billListUsd, int cashDrId, string irpFunction, string userId, SessionContext context, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, DateTime drDt, List<CommentDtoVO> commentList, string bankCode, String checkDetailsPath,String webLocID);

        AppErrors maintainCashDrawer(List<DenominationVo> billList, List<DenominationVo> billListUsd, string cmvsFunction, int cashDrId, string operationType, string userId, SessionContext context, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, DateTime drDt, SessionContext sessionContext);

        AppErrors reconcileAdjustCashDrawer(int cashDrId, int reconcileId, List<DenominationVo> billListCad, List<DenominationVo> billListUsd, List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList, List<CommentDtoVO> commentList, string bankCode, SessionContext sessionContext);

        /// <summary>
        /// Closing totals arrive as two decimals, closingAmt and closingAmtUsd; overrideF travels
        /// with overrideId, as overrideFlag travels with overrideUserId in saveDepositCashDrawer.
        /// </summary>
        AppErrors reconcileCashDrawer(int cashDrId, int reconId, bool closeDrawer, decimal closingAmt, decimal closingAmtUsd, List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList, bool overrideF, String overrideId, List<DenominationVo> billList, List<DenominationVo> billListUsd, List<CommentDtoVO> commentList, SessionContext context, String bankCode);

        /// <summary>
        /// buttonClicked is a plain string, so the compiler checks none of its values.
        /// </summary>
        AppErrors saveAdjustDiscardDeposit(string buttonClicked, List<MvDepositPayTypeDto> mvDepositPayTypeDtos, MvDepositDto mvDepositDto, List<CommentDtoVO> commentsList, int depositId, bool overrideFlag, List<DenominationVo> billlist, List<DenominationVo> billlistUsd, SessionContext sessionContext);

        AppErrors saveDepositCashDrawer(MvDepositDto mvDepositDto, List<ReconcileCashDrawerVO> depositCashDrawerVOs, bool overrideFlag, string overrideUserId, List<CommentDtoVO> commentsList, MvBusinessDayDto mvBusinessDayDto, List<MvDepositPayTypeDto> mvDepositPayTypeDtos, List<DenominationVo> billlist, List<DenominationVo> billlistUsd, SessionContext context,String webLocId);

        /// <summary>
        /// The only method here without denomination lists; it takes the drawer id, an
        /// unConditionallyClose flag and a language preference string.
        /// </summary>
        AppErrors PushtoParentCashDrawer(int cashDrawerId, bool unConditionallyClose, SessionContext context, string userLanguagePreference);
    }
}
