/*
 * Answers estimated-mileage queries through an injected data access object, and can write a text
 * report of actual distance, active vehicle count and estimated distance for each jurisdiction.
 * The public query methods hand their arguments straight to the DAO and let its exceptions
 * propagate. The report writer walks rows grouped by consecutive jurisdiction code, asks the DAO
 * for one vehicle count per group, and writes at most one line per group into a timestamped file.
 * Every method shares the one DAO instance that the constructor stores.
 */
using System;
using System.Collections.Generic;

using IRPServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Util;
using System.IO;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService {
    public class EstimatedMileageQueryService : IEstimatedMileageQueryService {
        /// <summary>
        /// Set only by the constructor, with no null check, so a null DAO fails only when a method
        /// first uses it.
        /// </summary>
        private readonly EstimatedMileageDao _estimatedMileageDao = null;
        #region constructor
        public EstimatedMileageQueryService(EstimatedMileageDao estimatedMileageDao) {
            this._estimatedMileageDao = estimatedMileageDao;
        }
        #endregion
        #region methods
        /// <summary>
        /// Returns exactly what the DAO returns for the given fleet expiration year; the bare throw
        /// rethrows DAO failures unchanged.
        /// </summary>
        public EstimatedMileageDto[] getEstimatedMileages(Int16 FleetExpYear) {
            EstimatedMileageDto[] estimatedMileageDtos = null;
            try {
                estimatedMileageDtos = _estimatedMileageDao.getEstimatedMileages(FleetExpYear);
            } catch (Exception) {
                throw;
            } finally {
            }
            return estimatedMileageDtos;
        }
        /// <summary>
        /// Grouping compares each row only with the row before it, so the caller must order rows so
        /// that each jurisdiction's rows are contiguous; a code appearing in two separate runs is
        /// handled, and its vehicle count queried, twice.
        /// </summary>
        private void generateLogFileForEstimateMileageReport(Int16 year, Int16 noOfYears, List<EstimatedMileageDto> estimatedMileageDtos) {

            string workFolderPath = Constants.ReportFolderPath.IRP.EstimatedDistanceLogFilePath;
            FileStream fs = null;
            try {
                if (!Directory.Exists(workFolderPath)) {
                    Directory.CreateDirectory(workFolderPath);
                }
                // The timestamp has one-second resolution, so a second run within the same second
                // finds the file already there and writes nothing.
                string strFileName = "ESTIMATED_DISTANCE_REPORT " + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".txt";
                // Plain concatenation, so the configured folder path must end with a directory
                // separator for the file to land inside that folder.
                workFolderPath = workFolderPath + strFileName;
                if (!System.IO.File.Exists(workFolderPath)) {
                    // File.Create holds an exclusive handle; disposing it at once frees the path
                    // so the StreamWriter below can open it.
                    using (fs = File.Create(workFolderPath)) {
                    }
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(workFolderPath)) {
                        int i = 1;  // line count
                        string line;
                        string Line1 = i.ToString().PadRight(6, ' ') + "\t";
                        line = "\t\t EXAMPLE STATE TAX AGENCY";
                        file.WriteLine(line);
                        line = "\t\t\tMotor Vehicle Division";
                        file.WriteLine(line);
                        file.WriteLine();
                        line = "\t\t\t\tEstimated Distance";
                        file.WriteLine(line);
                        file.WriteLine();
                        line = "\t\t\tEffective Year:   01/01/" + year.ToString();
                        file.WriteLine(line);
                        line = "\t\t\tEstimated Year:   " + year.ToString();
                        file.WriteLine(line);
                        line = "\t\t\tNumber of years:  " + noOfYears.ToString();
                        file.WriteLine(line);
                        file.WriteLine();
                        file.WriteLine("Run Date:" + StringUtil.DateToString(DateTime.Now.Date));
                        file.WriteLine();
                        string header = "  Jurisdiction     ";
                        header = header + "Actual Distance     ";
                        header = header + "Active Vehicles     ";
                        header = header + "Estimated Distance";
                        file.WriteLine(header);
                        file.WriteLine();
                        string prevJur = "";
                        string lineToWrite = "";
                        // Despite its name, this counts the rows after the first in the current
                        // jurisdiction group, not distance.
                        long totalEstimatedDistance = 0;
                        bool isEstDistCal = false;
                        long calculatedEstDit = 0;
                        long actualDistance = 0;
                        long vehcileCount = 0;
                        foreach (EstimatedMileageDto dto in estimatedMileageDtos) {
                            // Both codes are trimmed and compared ignoring case, so "ca " and "CA"
                            // fall in the same group.
                            if (!StringUtil.equalsIgnoreCase(prevJur.Trim(), dto.Jur_cd.Trim())) {
                                totalEstimatedDistance = 0;
                                isEstDistCal = false;
                                actualDistance = 0;
                                lineToWrite = "";
                                lineToWrite += "\t" + dto.Jur_cd + "         ";
                                if (StringUtil.equalsIgnoreCase(dto.MileageType, "A")) {
                                    // Set only when the group's first row has type A. Otherwise
                                    // actualDistance stays zero for this group.
                                    actualDistance = dto.Mileage;
                                    lineToWrite += (StringUtil.numberToString(Convert.ToInt64(dto.Mileage)).ToString()).PadLeft(15, ' ') + "\t\t";
                                }
                                // One DAO call per group, scoped by report year and number of
                                // years.
                                vehcileCount = _estimatedMileageDao.getVehicleCountForEstimatedMileage(year, noOfYears, dto.Jur_cd);
                                if (vehcileCount > 0) {
                                    lineToWrite += (StringUtil.numberToString(Convert.ToInt64(vehcileCount)).PadLeft(6, ' ') + "\t\t");
                                }
                                // A single row cannot be both type A and an E type, so
                                // actualDistance is still zero here. This branch also leaves
                                // isEstDistCal false, so by itself it never causes the line to be
                                // written.
                                if (StringUtil.equalsIgnoreCaseOr(dto.MileageType.Trim(), ("E1"), ("E2"), ("E"))) {
                                    if (vehcileCount > 0) {
                                        // Math.Round on a decimal with zero digits rounds halves
                                        // to even. For example, 12500 over 4 vehicles gives 3125,
                                        // and 10 over 4 gives 2.5, which becomes 2.
                                        calculatedEstDit = (long)Math.Round((decimal)actualDistance / (decimal)vehcileCount, 0);
                                        lineToWrite += ((StringUtil.numberToString(Convert.ToInt64(calculatedEstDit))).PadLeft(13, ' ') + "\t\t");
                                    }
                                }
                            } else {
                                if (!isEstDistCal) {
                                    if (StringUtil.equalsIgnoreCaseOr(dto.MileageType.Trim(), ("E1"), ("E2"), ("E"))) {
                                        if (vehcileCount > 0) {
                                            calculatedEstDit = (long)Math.Round((decimal)actualDistance / (decimal)vehcileCount, 0);
                                            lineToWrite += ((StringUtil.numberToString(Convert.ToInt64(calculatedEstDit))).PadLeft(13, ' ') + "\t\t");
                                        }
                                        // Set even when the vehicle count is zero, so later E rows
                                        // in the same group add no second estimate column.
                                        isEstDistCal = true;
                                    }
                                }
                                totalEstimatedDistance++;
                            }
                            prevJur = dto.Jur_cd;
                            // The counter equals 1 only on a group's second row, so a line is
                            // written only when that second row is an E type. For example, with
                            // rows A, E1 the line is written on the E1 row; with rows A, A, E2 the
                            // E2 row finds the counter at 2, and nothing is written for the group.
                            if (isEstDistCal && totalEstimatedDistance == 1) {
                                file.WriteLine(lineToWrite);
                            } else {
                            }
                        }
                        file.Close();
                    }
                }
            } catch (Exception e) {
                throw e;
            }
        }
        /// <summary>
        /// Sums Mileage over rows whose code matches jur ignoring case (untrimmed) and whose type
        /// starts with "E". For example, rows of type E1 with 100, E2 with 250 and A with 900 give
        /// "350"; with no match it returns "0".
        /// </summary>
        private string getTotalofEstimatedMileages(List<EstimatedMileageDto> estimatedMileageDtos, string jur) {
            long totalEstimatedDistance = 0;
            for (int i = 0; i < estimatedMileageDtos.Count; i++) {
                if (StringUtil.equalsIgnoreCase(estimatedMileageDtos[i].Jur_cd, jur)) {
                    if (estimatedMileageDtos[i].MileageType.StartsWith("E")) {
                        totalEstimatedDistance += (estimatedMileageDtos[i].Mileage);
                    }
                }
            }
            return totalEstimatedDistance.ToString();
        }
        /// <summary>
        /// Returns the DAO's answer for the effective date and base jurisdiction, rethrowing any
        /// failure.
        /// </summary>
        public bool isRecordExistWithEffDate(DateTime effDate, string baseJur) {
            bool isRecordExist = false;
            try {
                isRecordExist = _estimatedMileageDao.isRecordExistWithEffDate(effDate, baseJur);
            } catch (Exception e) {
                throw e;
            } finally {
            }
            return isRecordExist;
        }
        #endregion
    }
}
