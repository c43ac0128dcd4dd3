/*
 * Answers a mobile request for weigh-station locations. The request's token is first validated
 * through MobileServiceUtil.ValidateToken, and the returned problem object is stored on the
 * response. Unless that object's PassFailFlag equals 4, every weigh location from the location
 * query service is copied into a lighter mobile DTO that carries only latitude, longitude, office
 * name and physical address. When the flag is 4, the response holds only the problem object and
 * its location list keeps whatever value the response constructor gave it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService.MobileQueryService
{

    public class MobileQueryService_V1 : EntServiceLayer.Standard.Service.IQuery.IMobileQueryService
    {
        private AppLogger logger = new AppLogger(typeof(MobileQueryService_V1));

        #region [Constructor]

        public MobileQueryService_V1(GenServiceLayer.Standard.Util.MobileServiceUtil mobileServiceUtil, GenServiceLayer.Standard.Service.IQuery.ICdWeighLocationQueryService cdWeighLocationQueryService)
        {
            _MobileServiceUtil = mobileServiceUtil;
            _cdWeighLocationQueryService = cdWeighLocationQueryService;
        }

        #endregion
        private readonly GenServiceLayer.Standard.Util.MobileServiceUtil _MobileServiceUtil;

 
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdWeighLocationQueryService _cdWeighLocationQueryService;

        /// <summary>
        /// Get Weight Location with Latitude and Longitude
        /// </summary>
        /// <param name="mFindLocationReqDto"></param>
        /// <returns></returns>
        public MFindLocationRespDto GetWeightLocation(MFindLocationReqDto mFindLocationReqDto)
        {
            logger.debug("Entering into MUserAuthJSONService.GetWeightLocation() Start Time:" + DateTime.Now.ToString("HH:mm:ss.ffffzzz"));
            var tokenId = mFindLocationReqDto.TOKEN_ID;
            MFindLocationRespDto mFindLocationRespDto = new MFindLocationRespDto();
            // tokenId is passed by ref, so ValidateToken may replace it. Any new value stays in
            // the local variable and is not written back to the request DTO.
            mFindLocationRespDto.ProblemDtos = _MobileServiceUtil.ValidateToken(ref tokenId);
            // Only the value 4 stops the location lookup. Every other flag value lets it proceed.
            if(mFindLocationRespDto.ProblemDtos.PassFailFlag != 4)
            {
                List<CdWeighLocationDto> cdWeighLocationDtos= _cdWeighLocationQueryService.getMCdWeighLocationDtoList();
                var mCdLocationDtos = new List<MCdLocationDto>();
                    // An empty source list yields an empty, non-null list on the response.
                    foreach (var item in cdWeighLocationDtos)
                {
                    MCdLocationDto mCdLocationDto = new MCdLocationDto();
                    mCdLocationDto.Latitude = item.LATITUDE;
                    mCdLocationDto.Longitude = item.LONGITUDE;
                    mCdLocationDto.Office_Name = item.OFFICE_NAME;
                    mCdLocationDto.Physical_Add = item.PHYSICAL_ADD;


                    mCdLocationDtos.Add(mCdLocationDto);

                }
                // A new list is assigned on each call, so responses never share location lists.
                mFindLocationRespDto.MCdLocationDtoList = mCdLocationDtos;
            }
          
            logger.debug("Exiting from MUserAuthJSONService.GetWeightLocation() End Time:" + DateTime.Now.ToString("HH:mm:ss.ffffzzz"));
            return mFindLocationRespDto;
        }
    }
}
