/*
 * Helpers for the payment query service that filter the payment types offered to a session and
 * turn submitted payments into pay-method records. The EFT filter depends on a comma-separated
 * setting and on whether the session is internal. Payment records come out with trimmed reference
 * numbers and never a blank pay type, so they can be passed on to build a lookup of distinct pay
 * types.
 */
using EntServiceLayer.Standard.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.StringUtil;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {
        private List<ListItemVo> RemoveEFTIfRequired(List<ListItemVo> allPayTypes, SessionContext context)
        {
            string RemoveEFTPayType = Constants.UtilSettings.RemoveEFTPayType;
            string[] RemovePayTypeList = RemoveEFTPayType.Split(',');
            if (RemovePayTypeList.Length != 0)
            {
                // "W" in the setting applies to external sessions and "I" to internal ones; for
                // example, "W,I" removes the two EFT values for every session.
                if ((RemovePayTypeList.Any(a => equalsIgnoreCase("W", a)) && !context.IsInternal)
                    || RemovePayTypeList.Any(a => equalsIgnoreCase("I", a)) && context.IsInternal)
                {
                    // Returns a new filtered list; the caller's list is left as it was.
                    allPayTypes = allPayTypes.Where(a => !equalsIgnoreCaseOr(a.Value, "CIEFT", "UIEFT")).ToList();
                }
            }

            return allPayTypes;
        }
        private  bool CheckForVendorLocation(SessionContext context)
       {
            bool isVendor = false;
            // A vendor is determined only by the session's location id, through the permit query
            // service.
            isVendor = _PermitQueryService.CheckForVendorLocation(context.LocId);
            return isVendor;
        }

        public List<MvFinPayMethodDto> getpaymentList(List<PaymentVo> paymentList)
        {
            List<MvFinPayMethodDto> MvFinPayMethodDtoList = new List<MvFinPayMethodDto>();
            // A null payment list yields an empty result instead of throwing.
            for (int i = 0; paymentList != null && i < paymentList.Count; i++)
            {
                MvFinPayMethodDto mvFinPayMethodDto = new MvFinPayMethodDto();
                mvFinPayMethodDto.PayType = paymentList[i].PayType;
                mvFinPayMethodDto.PayAmt = paymentList[i].PaymentAmount.ConvertToDecimal();
                mvFinPayMethodDto.PayRefNbr = paymentList[i].PaymentNo.trimToEmpty();
                // Entries with a blank pay type are skipped after conversion, so each returned
                // record has a pay type.
                if (mvFinPayMethodDto == null || mvFinPayMethodDto.PayType.isBlank())
                {
                    // move to the next record if the payment type is blank.
                    continue;
                }
                MvFinPayMethodDtoList.Add(mvFinPayMethodDto);
            }
            return MvFinPayMethodDtoList;
        }

        /// <summary>
        /// The list must not be null. Each distinct pay type maps to itself, and later duplicates
        /// are ignored.
        /// </summary>
        public Dictionary<string, string> getPaymentTypeMap(List<MvFinPayMethodDto> paymentTypeList)
        {
            Dictionary<string, string> PaymentTypeMap = new Dictionary<string, string>();
            for (int i = 0; i < paymentTypeList.Count; i++)
            {
                if (!PaymentTypeMap.ContainsKey(paymentTypeList[i].PayType))
                {
                    PaymentTypeMap.Add(paymentTypeList[i].PayType, paymentTypeList[i].PayType);
                }
            }
            return PaymentTypeMap;
        }
        

    }
}
