/*
 * Builds the mobile list of weigh locations, but only for a caller whose token passes validation.
 * GetWeightLocation first validates the token through MobileServiceUtil and puts the resulting
 * problem object on the response. Unless that status is FAIL, it reads all weigh locations from
 * the location query service and copies each one into a mobile location DTO. The response is
 * returned in both cases, so a failed token gives back a response that carries the problem, not an
 * exception.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenDao = GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class EntMobileQueryService : IMobileQueryService
    {
        private AppLogger logger = new AppLogger(typeof(EntMobileQueryService));

        private readonly MobileServiceUtil _MobileServiceUtil;
        private readonly ICdWeighLocationQueryService _cdWeighLocationQueryService;

        public EntMobileQueryService(MobileServiceUtil mobileServiceUtil, ICdWeighLocationQueryService cdWeighLocationQueryService)
        {
            _MobileServiceUtil = mobileServiceUtil;
            _cdWeighLocationQueryService = cdWeighLocationQueryService;
        }

        public MFindLocationRespDto GetWeightLocation(MFindLocationReqDto mFindLocationReqDto)
        {
            logger.debug("Entering into MUserAuthJSONService.GetWeightLocation() Start Time:" + DateTime.Now.ToString("HH:mm:ss.ffffzzz"));
            string tokenID = mFindLocationReqDto.TOKEN_ID;
            MFindLocationRespDto mFindLocationRespDto = new MFindLocationRespDto();

            // The token is passed by ref through a local copy, so any change that ValidateToken
            // makes stays in tokenID and is not written back to the request DTO.
            mFindLocationRespDto.ProblemDtos = _MobileServiceUtil.ValidateToken(ref tokenID);

            // Only an explicit FAIL status skips the lookup. On a failure, MCdLocationDtoList
            // keeps whatever value the response constructor gave it.
            if (mFindLocationRespDto.ProblemDtos.PassFailFlag != Constants.ProblemStatus.FAIL)
            {
                List<CdWeighLocationDto> cdWeighLocationDtoList = _cdWeighLocationQueryService.getMCdWeighLocationDtoList();
                List<MCdLocationDto> mCdLocationDtoList = new List<MCdLocationDto>();
                // Each source row maps one-to-one onto a mobile DTO with four copied fields, in
                // source order. For example, three rows give three entries, and an empty source
                // list gives an empty list.
                foreach (CdWeighLocationDto cdWeighLocationDto in cdWeighLocationDtoList)
                {
                    MCdLocationDto mCdLocationDto = new MCdLocationDto();
                    mCdLocationDto.Latitude = cdWeighLocationDto.LATITUDE;
                    mCdLocationDto.Longitude = cdWeighLocationDto.LONGITUDE;
                    mCdLocationDto.Office_Name = cdWeighLocationDto.OFFICE_NAME;
                    mCdLocationDto.Physical_Add = cdWeighLocationDto.PHYSICAL_ADD;
                    mCdLocationDtoList.Add(mCdLocationDto);
                }
                mFindLocationRespDto.MCdLocationDtoList = mCdLocationDtoList;
            }

            logger.debug("Exiting from MUserAuthJSONService.GetWeightLocation() End Time:" + DateTime.Now.ToString("HH:mm:ss.ffffzzz"));
            return mFindLocationRespDto;
        }

    }
}
