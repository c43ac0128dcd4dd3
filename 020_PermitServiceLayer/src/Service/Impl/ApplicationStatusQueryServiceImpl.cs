/*
 * Answers permit application status queries for a caller identified by PSUID, and checks a
 * username, password and function assignment for the status service. GetApplicationStatusesAsync
 * trims and de-duplicates the requested numbers and loads supplement rows into DTOs keyed by
 * application number. It then gathers user ids, account numbers and a role flag from every user
 * record that matches the PSUID. Each requested number becomes one item, in request order:
 * NOT_FOUND, FORBIDDEN, UNSUPPORTED_PERMIT_TYPE or a mapped status. Request-level problems instead
 * yield a single error item with no application number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ApplicationStatusQueryServiceImpl : ApplicationStatusQueryService
    {
        /// <summary>
        /// Case-insensitive set of the permit codes whose status is reported; any other code,
        /// including an empty one, yields UNSUPPORTED_PERMIT_TYPE.
        /// </summary>
        private static readonly HashSet<string> AllowedPermitCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AN03", "AN04", "AN05", "AN06", "AN07", "AN08",
            "AN09", "AN10", "AN11", "AN12", "SN01"
        };

        /// <summary>
        /// Throws on null criteria; every other problem is reported as error items rather than
        /// exceptions, so callers must inspect HasError on each item.
        /// </summary>
        public async Task<IReadOnlyList<ApplicationStatusItem>> GetApplicationStatusesAsync(ApplicationStatusQueryCriteria criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }

            // The numbers are normalized before the PSUID check, but a blank PSUID still takes
            // precedence over a bad or empty number list.
            List<int> applicationNumbers = NormalizeApplicationNumbers(criteria.ApplicationNumbers);
            string psuid = criteria.PSUID?.Trim();

            if (string.IsNullOrWhiteSpace(psuid))
            {
                return BuildInvalidRequestResponse();
            }

            ODSupplementDao supplementDao = odowDaoFactory.getODSupplementDao();
            Dictionary<string, ODSupplementDto> records = ReadSupplementDtos(supplementDao.GetSupplimentByApplicationNbrs(applicationNumbers));
            MvUserSecurityDao mvUserSecurityDao = GenDaoFactory.getMvUserSecurityDao();
            // The result is materialized once so that the count check and the loop below share it.
            var psuidMatches = (await mvUserSecurityDao.GetUsersByPsuidAsync(psuid)).ToList();

            if (psuidMatches.Count == 0)
            {
                return BuildNoUserFoundResponse();
            }

            // These sets are collected from all matching user records, so access granted to any
            // one of them applies to the whole PSUID.
            var allowedUserIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var allowedAccountNumbers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            bool accountBasedAccess = false;
            foreach (PsuidUserRecord match in psuidMatches)
            {
                if (!string.IsNullOrWhiteSpace(match.UserId))
                {
                    allowedUserIds.Add(match.UserId.Trim());
                }

                if (!string.IsNullOrWhiteSpace(match.AccountNbr))
                {
                    allowedAccountNumbers.Add(match.AccountNbr.Trim());
                }

                // The configured role setting is trimmed as a whole, split on commas and matched
                // exactly and case-sensitively against RoleName; a single matching record switches
                // every check to creator-based access.
                if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(match.RoleName))
                {
                    accountBasedAccess = true;
                }
            }

            var results = new List<ApplicationStatusItem>();

            // Reached when no numbers were supplied or any of them failed to parse; a single
            // NOT_FOUND item with an empty application number is returned.
            if (applicationNumbers.Count == 0)
            {
                string applicationNo = applicationNumbers.Count > 0 ? applicationNumbers[0].ToString(CultureInfo.InvariantCulture) : string.Empty;
                results.Add(CreateErrorItem(applicationNo, "NOT_FOUND", "Permit application not found."));
                return results;
            }

            foreach (int applicationNo in applicationNumbers)
            {
                string applicationNoText = applicationNo.ToString(CultureInfo.InvariantCulture);
                // The lookup uses the same invariant integer text as the dictionary keys, so a
                // requested " 0042 " and a stored 42 both become "42".
                if (!records.TryGetValue(applicationNoText, out ODSupplementDto record))
                {
                    results.Add(CreateErrorItem(applicationNoText, "NOT_FOUND", "Permit application not found."));
                    continue;
                }

                // Access checks run before the permit-code check, so a caller without access gets
                // FORBIDDEN and never learns that the permit type is unsupported.
                if (accountBasedAccess)
                {
                    // With the role flag set, the record's creating user id must equal one of the
                    // PSUID's user ids, ignoring case and surrounding spaces.
                    if (string.IsNullOrWhiteSpace(record.CreateUserId) || !allowedUserIds.Contains(record.CreateUserId.Trim()))
                    {
                        results.Add(CreateErrorItem(applicationNoText, "FORBIDDEN", "User does not have access to this permit application."));
                        continue;
                    }
                }
                else if (allowedAccountNumbers.Count > 0)
                {
                    // A missing or non-positive account number becomes empty and is always
                    // refused; for example, AccountNbr 0 from a row lacking ACCOUNT_NBR gives
                    // FORBIDDEN.
                    string recordAccountNumber = record.AccountNbr <= 0
                        ? string.Empty
                        : record.AccountNbr.ToString(CultureInfo.InvariantCulture);

                    if (string.IsNullOrWhiteSpace(recordAccountNumber) || !allowedAccountNumbers.Contains(recordAccountNumber.Trim()))
                    {
                        results.Add(CreateErrorItem(applicationNoText, "FORBIDDEN", "User does not have access to this permit application."));
                        continue;
                    }
                }
                else
                {
                    // Without the role flag, and with no account numbers on any matching record,
                    // every found application is refused.
                    results.Add(CreateErrorItem(applicationNoText, "FORBIDDEN", "User does not have access to this permit application."));
                    continue;
                }

                if (!AllowedPermitCodes.Contains(record.PermitCode ?? string.Empty))
                {
                    results.Add(CreateErrorItem(
                        applicationNoText,
                        "UNSUPPORTED_PERMIT_TYPE",
                        "Current status information is not available in CDPS for this permit type. Please use PRIO for status details."));
                    continue;
                }

                results.Add(MapToApplicationStatusItem(record, applicationNoText, psuid));
            }

            return results;
        }

        /// <summary>
        /// Returns distinct numbers in first-seen order and skips blank entries; one unparseable
        /// entry discards the whole list, so ["12", " 12 ", "7"] gives [12, 7] while ["12", "x"]
        /// gives [].
        /// </summary>
        private static List<int> NormalizeApplicationNumbers(IReadOnlyList<string> applicationNumbers)
        {
            var result = new List<int>();
            if (applicationNumbers == null)
            {
                return result;
            }

            foreach (string applicationNoText in applicationNumbers)
            {
                if (string.IsNullOrWhiteSpace(applicationNoText))
                {
                    continue;
                }

                // Integer style allows surrounding whitespace and a leading sign, so "-5" parses
                // and is kept; a value beyond int range fails to parse and empties the list.
                if (!int.TryParse(applicationNoText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int applicationNo))
                {
                    return new List<int>();
                }

                if (!result.Contains(applicationNo))
                {
                    result.Add(applicationNo);
                }
            }

            return result;
        }

        /// <summary>
        /// Both request-level errors share the INVALID_REQUEST code and differ only in their
        /// message; ApplicationNo is left null.
        /// </summary>
        private static IReadOnlyList<ApplicationStatusItem> BuildInvalidRequestResponse()
        {
            return new[]
            {
                new ApplicationStatusItem
                {
                    HasError = true,
                    ErrorCode = "INVALID_REQUEST",
                    ErrorMessage = "PSUID is required."
                }
            };
        }

        private static IReadOnlyList<ApplicationStatusItem> BuildNoUserFoundResponse()
        {
            return new[]
            {
                new ApplicationStatusItem
                {
                    HasError = true,
                    ErrorCode = "INVALID_REQUEST",
                    ErrorMessage = "No user found with this PSUID."
                }
            };
        }

        private static ApplicationStatusItem CreateErrorItem(string applicationNo, string errorCode, string errorMessage)
        {
            return new ApplicationStatusItem
            {
                ApplicationNo = applicationNo,
                HasError = true,
                ErrorCode = errorCode,
                ErrorMessage = errorMessage
            };
        }

        /// <summary>
        /// The DTO field names differ from the output fields: CreateTS is the submission date,
        /// StatusEffDate the issued date, SuppEffDate the start and PermitStatusDT the end, each
        /// matching the column it was read from in ReadSupplementDtos.
        /// </summary>
        private static ApplicationStatusItem MapToApplicationStatusItem(ODSupplementDto record, string applicationNo, string psuid)
        {
            return new ApplicationStatusItem
            {
                ApplicationNo = applicationNo,
                PermitType = ResolvePermitType(record),
                ApplicationStatus = record.SuppStateInd,
                SubmissionDate = ToNullable(record.CreateTS),
                IssuedDate = ToNullable(record.StatusEffDate),
                PermitNo = record.PermitNbr,
                PermitVCEStatus = record.PermitStatus,
                StartDate = ToNullable(record.SuppEffDate),
                EndDate = ToNullable(record.PermitStatusDT),
                PSUID = psuid
            };
        }

        /// <summary>
        /// Falls back from GenSvcPermitName to SuppTypeInd to PermitCode; ReadSupplementDtos fills
        /// both names from PERMIT_TYPE, so a blank PERMIT_TYPE leads straight to the untrimmed
        /// permit code.
        /// </summary>
        private static string ResolvePermitType(ODSupplementDto record)
        {
            if (!string.IsNullOrWhiteSpace(record.GenSvcPermitName))
            {
                return record.GenSvcPermitName.Trim();
            }

            if (!string.IsNullOrWhiteSpace(record.SuppTypeInd))
            {
                return record.SuppTypeInd.Trim();
            }

            return record.PermitCode ?? string.Empty;
        }

        private static DateTime? ToNullable(DateTime value)
        {
            // DateTime.MinValue is the marker GetDateTime uses for a missing column or DBNull, so
            // it maps to null in the response.
            return value == DateTime.MinValue ? null : (DateTime?)value;
        }

        /// <summary>
        /// Builds one DTO per distinct APPLICATION_NO from the first table only; a later row with
        /// the same number is ignored, and a row without that column lands under key "0".
        /// </summary>
        private static Dictionary<string, ODSupplementDto> ReadSupplementDtos(DataSet dataSet)
        {
            var result = new Dictionary<string, ODSupplementDto>(StringComparer.OrdinalIgnoreCase);
            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return result;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                int applicationNo = GetInt(row, "APPLICATION_NO");
                string key = applicationNo.ToString(CultureInfo.InvariantCulture);
                if (result.ContainsKey(key))
                {
                    continue;
                }

                result[key] = new ODSupplementDto
                {
                    ApplicationNbr = applicationNo,
                    AccountNbr = GetInt(row, "ACCOUNT_NBR"),
                    PermitNbr = GetString(row, "PERMIT_NO"),
                    PermitCode = GetString(row, "PERMIT_CD"),
                    SuppTypeInd = GetString(row, "PERMIT_TYPE"),
                    GenSvcPermitName = GetString(row, "PERMIT_TYPE"),
                    CreateUserId = GetString(row, "CREATE_USERID"),
                    CreateTS = GetDateTime(row, "SUBMISSION_DATE"),
                    StatusEffDate = GetDateTime(row, "ISSUED_DATE"),
                    SuppEffDate = GetDateTime(row, "START_DATE"),
                    PermitStatus = GetString(row, "PERMIT_VCE_STATUS"),
                    PermitStatusDT = GetDateTime(row, "END_DATE"),
                    SuppStateInd = GetString(row, "APPLICATION_STATUS")
                };
            }

            return result;
        }

        /// <summary>
        /// A missing column or DBNull yields an empty string instead of null.
        /// </summary>
        private static string GetString(DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName) && row[columnName] != DBNull.Value
                ? Convert.ToString(row[columnName])
                : string.Empty;
        }

        /// <summary>
        /// A missing column or DBNull gives 0; a non-numeric or out-of-range value makes
        /// Convert.ToInt32 throw, which aborts the whole read.
        /// </summary>
        private static int GetInt(DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName) && row[columnName] != DBNull.Value
                ? Convert.ToInt32(row[columnName], CultureInfo.InvariantCulture)
                : 0;
        }

        private static DateTime GetDateTime(DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName) && row[columnName] != DBNull.Value
                ? Convert.ToDateTime(row[columnName], CultureInfo.InvariantCulture)
                : DateTime.MinValue;
        }
        /// <summary>
        /// Checks run in order: a blank username, an unknown user and a password mismatch give 401,
        /// and a missing function assignment gives 403; success returns true with a null status and
        /// message.
        /// </summary>
        public (bool Success, int? HttpStatusCode, string Message) ValidateUserCredentials(
            string username,
            string password,
            string correlationId,
            string functionUrl)
        {
            if (string.IsNullOrWhiteSpace(username))
            {
                return (false, 401, "Username is required.");
            }

            GenDataLayer.Dao.MvUserSecurityDao userSecurityDao = GenDaoFactory.getMvUserSecurityDao();
            GenUtil.Dto.Enterprise.MvUserSecurityDto securityDto = userSecurityDao.getMvUserSecurityDtoByUserId(username);
            if (securityDto == null)
            {
                // An unknown user and a wrong password share one message, so the response does not
                // reveal which check failed.
                return (false, 401, "Invalid username or password.");
            }

            // Ordinal comparison requires an exact, case-sensitive match against the stored
            // UserPassword.
            if (!string.Equals(password, securityDto.UserPassword, StringComparison.Ordinal))
            {
                return (false, 401, "Invalid username or password.");
            }

            if (!userSecurityDao.isFunctionAssignedToUser(username, functionUrl))
            {
                return (false, 403, "User does not have access to the application-status service.");
            }

            return (true, null, null);
        }

    }
}
