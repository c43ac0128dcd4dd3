/*
 * Declares load chart values keyed by loadChartUid and loadId, with a uid query and VO and DTO
 * Lists read by jurisdiction, permit code, sequence and load chart uid.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitLoadChartValDao
    {
        void insertMcsPermitLoadChartValDto(McsPermitLoadChartValDto mcsPermitLoadChartValDto);
        McsPermitLoadChartValDto getMcsPermitLoadChartValDto(int loadChartUid, int loadId);
        void updateMcsPermitLoadChartValDto(McsPermitLoadChartValDto mcsPermitLoadChartValDto);
        void deleteMcsPermitLoadChartValDto(int loadChartUid, int loadId);
        int getLoadChartUid();
        /// <summary>
        /// The language preference is the last argument; GetPermitLoadChartAutoSelected takes the
        /// same values without loadchartuid.
        /// </summary>
        List<PermitLoadChartValDtoVo> GetPermitLoadChartValDtoVos(String basejurisdiction, String permitcode, int permitseqnbr, int loadchartuid, string LanguagePreference);
        List<McsPermitLoadChartValDto> GetPermitLoadChartDtos(String basejurisdiction, String permitcode, int permitseqnbr, int loadchartuid);
        List<PermitLoadChartValDtoVo> GetPermitLoadChartAutoSelected(String basejurisdiction, String permitcode, int permitseqnbr, string LanguagePreference);
    }
}
