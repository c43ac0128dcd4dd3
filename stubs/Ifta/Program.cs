// Stand-in for the IFTA application's service API (the agency's fuel-tax application, outside this repository), which
// 012 GenOutBound's IFTAQueryServices calls at Config.xml InternalUrlForRestApi + IFTAPath + "/api/IFTA". Called
// members only: GET fetchInvoicedAuditDetails?accountNbr=N, which 004's IFTA/IRP invoice grid
// (AdministrativeFunction/FillInvoiceGrid) asks for an account's IFTA invoices, answered as a JSON list of EntInvoiceDto,
// GET getIftaTaxReturnAuditFromInvoice?invoice_nbr=N, which the invoice's report (005 EntGenerateReport
// generateIftaIrpInvoiceReport) asks for the audit period of an IFTA invoice, and GET api/HealthInfo/getApplicationHealthInfo,
// 004's health page's ping (answered once the database opens).
// The IFTA application keeps its invoices in the agency's invoice table (MCS_INVOICE, PROGRAM_AREA 'IFTA', the rows 004's
// cart and cash drawer read as IFTA invoices); its audit tables are not held here, so every IFTA invoice of the account
// (MCS_INVOICE.CAN) in the database of --connection is listed, and no invoice has an audit record here (answered null,
// which the report takes as no audit period). Any other member is answered 404 naming it.
// Start: dotnet Ifta.dll --port 5594 --connection "<the apps' MainDatabase connection string>"
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Text;
using System.Text.Json;

namespace Ifta
{
    public static class Program
    {
        static string connection;

        public static void Main(string[] args)
        {
            int port = 5594;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--connection") connection = args[i + 1];
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("IFTA stand-in listening on http://localhost:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                try
                {
                    string path = context.Request.Url.AbsolutePath;
                    string member = path.Substring(path.LastIndexOf('/') + 1);
                    if (member.Equals("fetchInvoicedAuditDetails", StringComparison.OrdinalIgnoreCase))
                    {
                        body = JsonSerializer.Serialize(Invoices(int.Parse(context.Request.QueryString["accountNbr"])));
                    }
                    else if (member.Equals("getIftaTaxReturnAuditFromInvoice", StringComparison.OrdinalIgnoreCase))
                    {
                        body = "null";
                    }
                    else if (member.Equals("getApplicationHealthInfo", StringComparison.OrdinalIgnoreCase))
                    {
                        // 004's health page pings api/HealthInfo/getApplicationHealthInfo: the service and its database answer.
                        using (var sql = new SqlConnection(connection)) sql.Open();
                        body = JsonSerializer.Serialize(new Dictionary<string, object> { ["applicationName"] = "IFTA Service" });
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        body = "\"The IFTA stand-in does not answer " + member + "\"";
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.StatusCode = 500;
                    body = JsonSerializer.Serialize(e.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>The account's IFTA invoices, as the invoice table holds them.</summary>
        static List<Dictionary<string, object>> Invoices(int can)
        {
            var list = new List<Dictionary<string, object>>();
            using var sql = new SqlConnection(connection);
            sql.Open();
            using var command = new SqlCommand("SELECT INVOICE_NBR, CAN, INVOICE_DT, INVOICE_STATUS, SESSION_NBR, PROGRAM_AREA, PROGRAM_TXN_DATA, "
                + "INVOICE_AMT_DUE_USD, ORIGINAL_INVOICE_AMT_USD FROM MCS_INVOICE WHERE PROGRAM_AREA = 'IFTA' AND CAN = @CAN ORDER BY INVOICE_NBR", sql);
            command.Parameters.AddWithValue("@CAN", can);
            using SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(new Dictionary<string, object>
                {
                    ["InvoiceNo"] = reader["INVOICE_NBR"] is DBNull ? 0 : Convert.ToInt32(reader["INVOICE_NBR"]),
                    ["AccountNo"] = Convert.ToInt32(reader["CAN"]),
                    ["InvoiceDt"] = reader["INVOICE_DT"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(reader["INVOICE_DT"]),
                    ["InvoiceStatus"] = reader["INVOICE_STATUS"] as string,
                    ["SessionNbr"] = reader["SESSION_NBR"] is DBNull ? 0 : Convert.ToInt32(reader["SESSION_NBR"]),
                    ["ProgramArea"] = reader["PROGRAM_AREA"] as string,
                    ["Description"] = reader["PROGRAM_TXN_DATA"] as string,
                    ["InvoiceAmtDueUsd"] = reader["INVOICE_AMT_DUE_USD"] is DBNull ? 0m : Convert.ToDecimal(reader["INVOICE_AMT_DUE_USD"]),
                    ["OriginalInvoiceAmtUsd"] = reader["ORIGINAL_INVOICE_AMT_USD"] is DBNull ? 0m : Convert.ToDecimal(reader["ORIGINAL_INVOICE_AMT_USD"]),
                });
            }
            return list;
        }
    }
}
