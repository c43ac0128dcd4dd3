/*
 * Serves the same mobile weigh-location request as the first version, with identical logic. The
 * token from the request is validated by MobileServiceUtil, and the resulting problem object
 * always goes on the response. Unless its PassFailFlag is 4, every weigh location from the
 * location query service is flattened into a mobile DTO with coordinates, office name and physical
 * address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService.MobileQueryService
{

    public class MobileQueryService_V2 : EntServiceLayer.Standard.Service.IQuery.IMobileQueryService
    {
        private AppLogger logger = new AppLogger(typeof(MobileQueryService_V2));

        #region [Constructor]

        public MobileQueryService_V2(GenServiceLayer.Standard.Util.MobileServiceUtil mobileServiceUtil,GenServiceLayer.Standard.Service.IQuery.ICdWeighLocationQueryService cdWeighLocationQueryService)
        {
            _MobileServiceUtil = mobileServiceUtil;
            _cdWeighLocationQueryService = cdWeighLocationQueryService;
        }

        #endregion
        private readonly GenServiceLayer.Standard.Util.MobileServiceUtil _MobileServiceUtil;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdWeighLocationQueryService _cdWeighLocationQueryService;

        /// <summary>
        /// Builds the response in two stages: token validation first, then the location copy, which
        /// is skipped entirely when validation returns flag 4.
        /// </summary>
        public MFindLocationRespDto GetWeightLocation(MFindLocationReqDto mFindLocationReqDto)
        {
            logger.debug("Entering into MUserAuthJSONService.GetWeightLocation() Start Time:" + DateTime.Now.ToString("HH:mm:ss.ffffzzz"));
            var tokenId = mFindLocationReqDto.TOKEN_ID;
            MFindLocationRespDto mFindLocationRespDto = new MFindLocationRespDto();
            // ValidateToken receives the local copy by ref, so the request's TOKEN_ID is not
            // changed by it.
            mFindLocationRespDto.ProblemDtos = _MobileServiceUtil.ValidateToken(ref tokenId);
            if (mFindLocationRespDto.ProblemDtos.PassFailFlag != 4)
            {
                List<CdWeighLocationDto> cdWeighLocationDtos = _cdWeighLocationQueryService.getMCdWeighLocationDtoList();
                var mCdLocationDtos = new List<MCdLocationDto>();
                // Fields are copied one by one, so a location with no coordinates still produces
                // an entry, carrying whatever values the source DTO holds.
                foreach (var item in cdWeighLocationDtos)
                {
                    MCdLocationDto mCdLocationDto = new MCdLocationDto();
                    mCdLocationDto.Latitude = item.LATITUDE;
                    mCdLocationDto.Longitude = item.LONGITUDE;
                    mCdLocationDto.Office_Name = item.OFFICE_NAME;
                    mCdLocationDto.Physical_Add = item.PHYSICAL_ADD;


                    mCdLocationDtos.Add(mCdLocationDto);

                }
                // With no source locations this assigns an empty list. The list is set only on the
                // non-blocked path.
                mFindLocationRespDto.MCdLocationDtoList = mCdLocationDtos;
            }

            logger.debug("Exiting from MUserAuthJSONService.GetWeightLocation() End Time:" + DateTime.Now.ToString("HH:mm:ss.ffffzzz"));
            return mFindLocationRespDto;
        }
    }
}
