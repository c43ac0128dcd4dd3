using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Picks the recon pay-type rows whose AdjAmt the deposit and drawer reports sum. While the
        /// drawer is open ("O") nothing is reconciled yet and the list is returned as read. Otherwise
        /// only the current reconcile rows (TxnType "R"; a superseded reconcile row becomes "D") are
        /// kept; with latestUpdateOnly, of each pay type only the row of the highest update count.
        /// </summary>
        private List<MvCdReconPayTypeDto> getMvCdReconForCashOrCheckForadjustmentAmount(string drStat, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtos, bool latestUpdateOnly)
        {
            if (mvCdReconPayTypeDtos == null)
            {
                return new List<MvCdReconPayTypeDto>();
            }
            if (StringUtil.equalsIgnoreCase(drStat, "O"))
            {
                return mvCdReconPayTypeDtos;
            }
            List<MvCdReconPayTypeDto> reconRows = mvCdReconPayTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.TxnType, "R")).ToList();
            if (latestUpdateOnly)
            {
                reconRows = reconRows.GroupBy(a => a.PayType).Select(g => g.OrderByDescending(a => a.UpdCnt).First()).ToList();
            }
            return reconRows;
        }
    }
}
