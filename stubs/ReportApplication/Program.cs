// Stand-in for the outside report application that 012 GenOutBound's ReportQueryservice calls over REST (Config.xml
// InternalUrlForRestApi + ReportPath + "/API/Report/<method>"), which renders the Crystal .rpt letter templates. Called
// members only:
//  - POST GenerateViewReports?tempPath=<template>&pdfPath=<folder>, body the letter's data sets (List<DataSet> as
//    Newtonsoft writes them; 004's correspondence View Report): the data is rendered into a PDF the way the Crystal Reports
//    stand-in renders report data (stubs/CrystalDecisions ReportDocument: the template's name over the data, table by table;
//    the .rpt layout is not read), written into the pdfPath folder; answered with the PDF's full path (a JSON string).
//    A template file that does not exist is answered with an error, as the renderer could not load it.
//  - POST getTableIdsForCorrespondence?TemplateCategory=<category>&fileName=<template> (004's letter template upload): the
//    template's database fields, as the report lists them: each "{Table.Field}" the template's text names, once, under the
//    report section 0 (the main report; the .rpt's subreports are not read).
// Start: dotnet run --project stubs/ReportApplication -- --port 5593
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace ReportApplication
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 5593;
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            WebApplication app = WebApplication.Create();
            app.Urls.Add("http://localhost:" + port);
            app.MapPost("/API/Report/GenerateViewReports", GenerateViewReports);
            app.MapPost("/API/Report/getTableIdsForCorrespondence", (HttpRequest request) =>
            {
                string template = request.Query["fileName"];
                if (string.IsNullOrEmpty(template) || !File.Exists(template))
                    return Results.BadRequest("Load report failed: no template " + template);
                List<string> fields = System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(template), "\\{\\w+\\.\\w+\\}")
                    .Select(m => m.Value).Distinct().ToList();
                return Results.Json(new Dictionary<int, List<string>> { { 0, fields } });
            });
            Console.WriteLine("Report application stand-in on http://localhost:" + port + "/API/Report/");
            app.Run();
        }

        static async System.Threading.Tasks.Task<IResult> GenerateViewReports(HttpRequest request)
        {
            string template = request.Query["tempPath"], folder = request.Query["pdfPath"];
            if (string.IsNullOrEmpty(template) || !File.Exists(template))
                return Results.BadRequest("Load report failed: no template " + template);
            List<DataSet> dataSets = JsonConvert.DeserializeObject<List<DataSet>>(await new StreamReader(request.Body).ReadToEndAsync());
            // The letter's data sets as one data source: each table once, under its own name.
            DataSet data = new DataSet();
            foreach (DataSet dataSet in dataSets ?? new List<DataSet>())
                foreach (DataTable table in dataSet.Tables)
                    if (!data.Tables.Contains(table.TableName))
                        data.Tables.Add(table.Copy());
            Directory.CreateDirectory(folder);
            string pdf = Path.Combine(folder, Path.GetFileNameWithoutExtension(template) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".pdf");
            ReportDocument report = new ReportDocument();
            report.Load(template);
            report.SetDataSource(data);
            report.ExportToDisk(ExportFormatType.PortableDocFormat, pdf);
            report.Close();
            return Results.Json(pdf);
        }
    }
}
