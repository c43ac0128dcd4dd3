/*
 * Declares holiday maintenance: insert, update and delete, a validation method for insert and one
 * for update, a read of all holidays, and a read of one holiday by jurisdiction and date. Every
 * write and validation returns AppErrors.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface HolidayManagementService
    {
        AppErrors insertCdHolidayDto(PermitCdHolidayDto cdHolidayDto);
        /// <summary>
        /// Takes the same DTO as insertCdHolidayDto and returns AppErrors in the same way.
        /// </summary>
        AppErrors ValidateForInsertingHolidayDto(PermitCdHolidayDto cdHolidayDto);
        List<PermitCdHolidayDto> getCdHolidayDtos();
        AppErrors ValidateForUpdateCdHolidayDto(PermitCdHolidayDto cdHolidayDto);
        AppErrors UpdateCdHolidayDto(PermitCdHolidayDto cdHolidayDto);
        PermitCdHolidayDto GetCdHolidayDto(string jur, DateTime holiday);
        AppErrors DeleteCdHolidayDto(PermitCdHolidayDto cdHolidayDto);
    }
}
