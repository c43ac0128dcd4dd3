/*
 * Extracts the text between the first pair of square brackets in an error message, so "[WARN] disk
 * full" gives "WARN".
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Options;

namespace Utility.Core.Util
{
    public static class ErrorResourceManager
    {
        private static string GetMsgType(string errorMessage)
        {
            Regex regex = new Regex("(?<=\\[)(.*?)(?=\\])");
            Match match = regex.Match(errorMessage);
            return Convert.ToString(match.Groups[0]);
        }
    }
}
