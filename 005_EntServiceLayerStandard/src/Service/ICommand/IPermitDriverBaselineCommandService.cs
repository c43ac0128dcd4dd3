/*
 * Declares two bool-returning driver baseline steps, one to initialize data and one to generate
 * XML for a transaction type. Both take the same two StringBuilder logs and batch process DTO, so
 * one set can be passed to both.
 */
using System;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IPermitDriverBaselineCommandService
    {
        bool InitializeDataforPermitCviewBaseline(StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto);
        bool generateXML(String transType, StringBuilder logString, StringBuilder logFilesString, OnlineBatchProcessDto onlineBatchProcessDto);
    }
}
