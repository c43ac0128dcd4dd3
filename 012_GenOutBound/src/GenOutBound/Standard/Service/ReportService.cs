/*
 * Declares report output operations: generating and printing reports from a request, merging PDF
 * files, and producing barcodes from data or from jurisdiction and zip code. It also reads table
 * ids per template category and file, and renders a list of DataSets given temp and PDF paths.
 * Results come back as response objects, strings, a Boolean or a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Vo.Report;

namespace GenOutbound.Standard.service {
    public interface ReportService {
        ReportResponse generateReport(ReportRequest reportRequest);
        MergeReportResponse mergePdfFiles(MergeReportRequest mergeReportRequest);
        String generateBarcode(String barcodeDataString, String barcodeImagePath, int imageResolution, int ninetyDegrees, int pdfColumns, int pdfRows);
        String generateAddressBarcode(String jurisdiction, String zipCode, String barcodePath, String barcodeName);
        Boolean printReport(String printddl, ReportRequest reportRequest);
        Dictionary<int, List<string>> getTableIdsForCorrespondence(string TemplateCategory, string fileName);
        string GenerateViewReports(List<DataSet> dataSets, string tempPath, string pdfPath);
    }
}
