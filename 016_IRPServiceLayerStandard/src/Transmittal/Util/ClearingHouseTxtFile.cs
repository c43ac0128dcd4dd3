using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using IRPDataLayer.Standard.Dao;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants.ReportFolderPath.IRP;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    /// <summary>
    /// Writes the clearing-house files of a transmittal run: for every jurisdiction of the
    /// transmittal, the supplements (headers) and the fees transmitted to it. The text file has one
    /// pipe-separated H line per supplement followed by its D lines; the JSON file holds the same
    /// data per jurisdiction and is zipped. Both go under TransmittalsPath/dd-MM-yyyy/MMM/ClearingHouse/.
    /// </summary>
    public class ClearingHouseTxtFile
    {
        /// <summary>Action codes of the transmittal headers that go to the clearing house.</summary>
        private static readonly char[] ActionCodes = { 'C', 'S' };

        private readonly TransmittalDao _transmittalDao;
        private AppLogger Applogger = new AppLogger(typeof(ClearingHouseTxtFile));

        public ClearingHouseTxtFile(TransmittalDao transmittalDao)
        {
            _transmittalDao = transmittalDao;
        }

        /// <summary>
        /// Writes the text file and returns its path ("" when the transmittal has no jurisdiction).
        /// tempData carries the record in progress for the caller's error message.
        /// </summary>
        public string printClearingHouseTxtReport(Query query, ref string tempData, BatchLogger batchLogger, OnlineBatchProcessDto onlineBatchDto)
        {
            Applogger.debug("Entering ClearingHouseTxtFile.printClearingHouseTxtReport()");
            List<JurisdictionData> data = collect(ref tempData);
            if (data.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join("|", "T", query.Juris, query.FromDate.ToString("yyyyMMdd"), query.ToDate.ToString("yyyyMMdd")));
            foreach (JurisdictionData jur in data)
            {
                foreach (TransmittalHeaderDetailDto h in jur.Headers)
                {
                    tempData = h.AccountNo + "-" + h.FleetNo + "-" + h.SupNo + "-" + jur.Juris;
                    sb.AppendLine(string.Join("|", "H", jur.Juris, h.AccountNo, h.FleetNo, h.FleetExpYear, h.FleetExpMonth, h.SupNo, h.SupType,
                        h.InvoiceNbr, h.RegistrantName, h.FlDbaName, h.CarrierType, h.PaidDate, h.TotMileage));
                    foreach (TransmittalDetailDto d in jur.Details.Where(d => d.AccountNo == h.AccountNo && d.FleetNo == h.FleetNo && d.SupNo == h.SupNo))
                    {
                        sb.AppendLine(string.Join("|", "D", d.Juris, d.AccountNo, d.FleetNo, d.SupNo, d.NoOfVeh, d.JurisMiles, d.TotJurisMiles,
                            d.MileagePercent, d.IrpFeeM, d.CreditM, d.AmountDue));
                    }
                }
            }
            string path = write(query, "ClearingHouse_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".txt", sb.ToString(), false);
            batchLogger?.CommonProcess("Clearing house text file: " + path);
            Applogger.debug("Exiting ClearingHouseTxtFile.printClearingHouseTxtReport()");
            return path;
        }

        /// <summary>
        /// Writes the JSON file, zipped, and returns the zip's path ("" when the transmittal has no
        /// jurisdiction).
        /// </summary>
        public string printClearingHouseJSONReport(Query query, ref string tempData, BatchLogger batchLogger, OnlineBatchProcessDto onlineBatchDto)
        {
            Applogger.debug("Entering ClearingHouseTxtFile.printClearingHouseJSONReport()");
            List<JurisdictionData> data = collect(ref tempData);
            if (data.Count == 0)
            {
                return string.Empty;
            }
            string json = JsonConvert.SerializeObject(new { BaseJuris = query.Juris, query.FromDate, query.ToDate, Jurisdictions = data }, Formatting.Indented);
            string path = write(query, "ClearingHouse_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".json", json, true);
            batchLogger?.CommonProcess("Clearing house JSON file: " + path);
            Applogger.debug("Exiting ClearingHouseTxtFile.printClearingHouseJSONReport()");
            return path;
        }

        private List<JurisdictionData> collect(ref string tempData)
        {
            List<JurisdictionData> result = new List<JurisdictionData>();
            foreach (TransmittalHeaderDetailDto jurDto in _transmittalDao.getDistinctJur() ?? new TransmittalHeaderDetailDto[0])
            {
                tempData = jurDto.Juris;
                JurisdictionData jur = new JurisdictionData { Juris = jurDto.Juris };
                foreach (char actionCode in ActionCodes)
                {
                    jur.Headers.AddRange(_transmittalDao.getHeaderDetailsByJur(jurDto.Juris, actionCode) ?? new TransmittalHeaderDetailDto[0]);
                }
                jur.Details.AddRange(_transmittalDao.getTransmittalDetailsByJur(jurDto.Juris) ?? new TransmittalDetailDto[0]);
                result.Add(jur);
            }
            return result;
        }

        private static string write(Query query, string fileName, string content, bool zip)
        {
            string folder = TransmittalsPath + DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/ClearingHouse/";
            Directory.CreateDirectory(folder);
            string path = folder + fileName;
            File.WriteAllText(path, content);
            if (!zip)
            {
                return path;
            }
            string zipPath = Path.ChangeExtension(path, ".zip");
            using (ZipFile zipFile = new ZipFile())
            {
                zipFile.AddFile(path, string.Empty);
                zipFile.Save(zipPath);
            }
            File.Delete(path);
            return zipPath;
        }

        /// <summary>The transmittal data of one jurisdiction.</summary>
        public class JurisdictionData
        {
            public string Juris { get; set; }
            public List<TransmittalHeaderDetailDto> Headers { get; } = new List<TransmittalHeaderDetailDto>();
            public List<TransmittalDetailDto> Details { get; } = new List<TransmittalDetailDto>();
        }
    }
}
