/*
 * Declares one call that returns the day's thought as a string.
 */
using System;
using PermitGenUtil.Util;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public interface TodaysThoughtService
    {
        String GetTodaysThought();
    }
}
