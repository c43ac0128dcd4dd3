// Stand-in for VELLENO, the SOAP connector (ConnectorWebServiceDelegate.callMFConnectMgr) in front of the licensing
// system's mainframe transactions, which 012 GenOutbound's OutputHandlerImpl calls at EndpointAddresses:VELLENOProxyURL.
// Called members only: the registrant enquiry (VRSX50-REG-ENQUIRY) that 019's IRP account search sends for the
// customer's parent RIN, the plate denial enquiry (VRSX17-PLATE-DENIAL-ENQUIRY, billing's; no denials), the fleet
// registration (VRSR56-CREATE-FLEET-UPDATE) a new fleet sends, answered with a new fleet RIN, and the plate attach enquiry
// (VRSX01-PLATE-ATTACH-ENQUIRY, E12) of a vehicle added to a fleet, and the vehicle/plate/registrant enquiry by plate
// (VEHREGPLTREGENQUIRY, E10 under VRSX59) that 016's vehicle check sends for a plate the vehicle keeps: the plate is
// held under the RIN of the fleet (account and fleet number) on whose registration it stands (MCS_IR_REG.PLATE_NBR, MCS_IR_FL.FL_RIN); a plate no
// registration carries is not held (016 then refuses it, IRPVEH292; another fleet's RIN, IRPVEH293), with the fleet customer's
// addresses and the agency's vehicle carrying the plate (019's vehicle permit reprint prints them); by VIN alone, a VIN no
// agency vehicle carries, from the VIN (see Vehicle below). The registrant is read, by that RIN, from the customers the agency holds (MCS_CLIENT,
// MCS_BUS_CLIENT, MCS_CLIENT_ADDR in the database of --connection); an unknown RIN is answered with the
// licensing system's not-found status. The data licensing update (VRSX01-DATA-LICENSING-UPDATE, E18) a fleet's save
// sends and the permit reissue (VRSX01-PERMIT-REISSUE-UPDATE, E11) of the vehicle permit reprint are taken as sent. Any other transaction is answered with an error status naming it.
// It also answers, at /PCLookup, the postal-code look-up (EndpointAddresses:PCLookupProxyURL) that 012's VELLENOInterfaceImpl
// calls for the address suggestion dialog and the address check, from the agency's postal codes (see PcLookup below).
// Start: dotnet VELLENO.dll --port 5590 --connection "<the apps' MainDatabase connection string>"
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace VELLENO
{
    public static class Program
    {
        static string connection;

        public static void Main(string[] args)
        {
            int port = 5590;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--connection") connection = args[i + 1];
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("VELLENO stand-in listening on http://localhost:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    if (context.Request.Url.AbsolutePath.StartsWith("/PCLookup", StringComparison.OrdinalIgnoreCase))
                    {
                        Write(context, PcLookup(XDocument.Parse(body)));
                        context.Response.Close();
                        continue;
                    }
                    XElement call = XDocument.Parse(body).Root.Element(XName.Get("Body", "http://schemas.xmlsoap.org/soap/envelope/")).Element(XName.Get("callMFConnectMgr", "http://connector.webservice/"));
                    string message = (string)call.Element("arg0");
                    string transaction = (string)call.Element("arg1");
                    string answer = Answer(transaction, XElement.Parse(message));
                    string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                        + "<callMFConnectMgrResponse xmlns=\"http://connector.webservice/\"><return xmlns=\"\">" + SecurityElement.Escape(answer)
                        + "</return></callMFConnectMgrResponse></s:Body></s:Envelope>";
                    byte[] bytes = Encoding.UTF8.GetBytes(envelope);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static void Write(HttpListenerContext context, string envelope)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(envelope);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/", Enc = "http://schemas.xmlsoap.org/soap/encoding/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance", Models = "http://models.web_services", Urn = "urn:PCLookup";

        /// <summary>
        /// The postal-code look-up (PCLookupProxy.PCLookup, rpc/encoded, urn:PCLookup) at /PCLookup: getMailAddressChoices(in0)
        /// answers one choice per city the postal code stands under (CD_POSTAL_CITY, CD_CITY), an unknown code status ERROR,
        /// 40007 and no choices; validateMailAddresses(in0[]) answers each "line1[, line2], city, jur, zip" OK when the code
        /// stands under that city and jurisdiction, 40007 when the code is unknown, 40008 when it stands under another city.
        /// </summary>
        static string PcLookup(XDocument request)
        {
            XElement body = request.Root.Element(XName.Get("Body", Soap));
            var ids = new System.Collections.Generic.Dictionary<string, XElement>();
            foreach (XElement e in body.Descendants()) if (e.Attribute("id") != null) ids[(string)e.Attribute("id")] = e;
            Func<XElement, XElement> deref = e => e?.Attribute("href") != null ? ids[((string)e.Attribute("href")).TrimStart('#')] : e;
            XElement call = body.Elements().First(e => e.Attribute("id") == null);
            XElement in0 = deref(call.Elements().First());
            XElement answer;
            if (call.Name.LocalName == "getMailAddressChoices")
            {
                answer = new XElement(Urn + "getMailAddressChoicesResponse", Choices(((string)in0 ?? "").Replace(" ", "").ToUpperInvariant()));
            }
            else if (call.Name.LocalName == "validateMailAddresses")
            {
                var addresses = in0.Elements().Select(e => (string)deref(e)).ToArray();
                answer = new XElement(Urn + "validateMailAddressesResponse", new XElement("validateMailAddressesReturn",
                    new XAttribute(Xsi + "type", "soapenc:Array"), new XAttribute(XName.Get("arrayType", Enc), "ns2:PcGenericResponse[" + addresses.Length + "]"),
                    addresses.Select(a => Validate(a))));
            }
            else
            {
                throw new InvalidOperationException("The PCLookup stand-in does not answer " + call.Name.LocalName);
            }
            return "<s:Envelope xmlns:s=\"" + Soap + "\" xmlns:soapenc=\"" + Enc + "\" xmlns:xsi=\"" + Xsi.NamespaceName + "\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:ns2=\"" + Models.NamespaceName
                + "\"><s:Body s:encodingStyle=\"" + Enc + "\">" + answer.ToString(SaveOptions.DisableFormatting) + "</s:Body></s:Envelope>";
        }

        /// <summary>The cities (and their jurisdictions) a postal code stands under.</summary>
        static System.Collections.Generic.List<(string City, string Jur, string Zip)> Cities(string zip)
        {
            var cities = new System.Collections.Generic.List<(string, string, string)>();
            using var db = new SqlConnection(connection);
            db.Open();
            var cmd = new SqlCommand("SELECT C.CITY, P.JUR, P.POSTAL_CD FROM dbo.CD_POSTAL_CITY P, dbo.CD_CITY C WHERE C.CITY_CD_UID = P.CITY_CD_UID "
                + "AND C.JUR = P.JUR AND UPPER(REPLACE(P.POSTAL_CD, ' ', '')) = @ZIP ORDER BY C.CITY", db);
            cmd.Parameters.AddWithValue("@ZIP", zip);
            using var r = cmd.ExecuteReader();
            while (r.Read()) cities.Add(((string)r["CITY"], (r["JUR"] as string)?.Trim(), (string)r["POSTAL_CD"]));
            return cities;
        }

        static XElement[] Fields(string status, string code, string text) => new[] {
            new XElement("status", new XAttribute(Xsi + "type", "xsd:string"), status), new XElement("errCode", new XAttribute(Xsi + "type", "xsd:string"), code),
            new XElement("errMsg", new XAttribute(Xsi + "type", "xsd:string"), text) };

        static XElement Choices(string zip)
        {
            var cities = Cities(zip);
            var reply = new XElement("getMailAddressChoicesReturn", new XAttribute(Xsi + "type", "ns2:PcFindAddressResponse"),
                cities.Count > 0 ? Fields("OK", "0", null) : Fields("ERROR", "40007", "Unknown Postal Code"));
            if (cities.Count > 0)
            {
                reply.Add(new XElement("mailAddressChoice", new XAttribute(Xsi + "type", "soapenc:Array"), new XAttribute(XName.Get("arrayType", Enc), "ns2:MailAddressChoice[" + cities.Count + "]"),
                    cities.Select(c => new XElement("item", new XAttribute(Xsi + "type", "ns2:MailAddressChoice"),
                        new XElement("municipality", c.City), new XElement("province", c.Jur), new XElement("postalCode", c.Zip),
                        new XElement("type", "M"), new XElement("description", c.City + ", " + c.Jur + " " + c.Zip)))));
            }
            return reply;
        }

        static XElement Validate(string address)
        {
            string[] parts = (address ?? "").Split(',').Select(p => p.Trim()).ToArray();
            string zip = parts[parts.Length - 1].Replace(" ", "").ToUpperInvariant();
            string jur = parts.Length > 1 ? parts[parts.Length - 2] : "", city = parts.Length > 2 ? parts[parts.Length - 3] : "";
            var cities = Cities(zip);
            XElement[] fields = cities.Count == 0 ? Fields("ERROR", "40007", "Unknown Postal Code")
                : cities.Any(c => string.Equals(c.City, city, StringComparison.OrdinalIgnoreCase) && string.Equals(c.Jur, jur, StringComparison.OrdinalIgnoreCase))
                    ? Fields("OK", "0", null) : Fields("ERROR", "40008", "Invalid Address");
            return new XElement("item", new XAttribute(Xsi + "type", "ns2:PcGenericResponse"), fields);
        }

        /// <summary>The reply of one transaction: the same root element, the registrant and the message status.</summary>
        static string Answer(string transaction, XElement message)
        {
            var reply = new XElement(message.Name, new XElement("HEADER", new XElement("TRAN", transaction), new XElement("FUNC", (string)message.Element("HEADER")?.Element("FUNC"))));
            if (message.Name.LocalName == "VRSX50-REG-ENQUIRY")
            {
                string rin = (string)message.Element("REG")?.Element("RIN");
                XElement reg = rin == null ? null : Registrant(int.Parse(rin));
                if (reg != null)
                {
                    reply.Add(reg, Status("0", null, null));
                }
                else
                {
                    reply.Add(Status("1", "REG0001", "REGISTRANT " + rin + " NOT FOUND"));
                }
            }
            else if (message.Name.LocalName.Replace("-", "") == "VRSR56CREATEFLEETUPDATE")
            {
                // A new fleet registered for the parent RIN: the licensing system gives it its own RIN.
                reply = new XElement("VRSR56-CREATE-FLEET-UPDATE",
                    new XElement("HEADER", new XElement("TRAN", transaction), new XElement("TIMESTAMP", DateTime.Now.ToString("yyyyMMddHHmmssffff"))),
                    new XElement("REG", new XElement("RIN", NextFleetRin())), Status("0", null, null));
            }
            else if (message.Name.LocalName.Replace("-", "") == "VRSX17PLATEDENIALENQUIRY")
            {
                // The plate denials billing asks for (019's fee calculation): none is held on the licensing side.
                reply.Add(Status("0", null, null));
            }
            else if (message.Name.LocalName == "VRSX01-PLATE-ATTACH-ENQUIRY")
            {
                // The plate attach enquiry (E12) a vehicle added to a fleet sends: the plate may go on the vehicle; the
                // vehicle and plate come back under the fleet's RIN the enquiry names, no VICN asked for.
                XElement plt = message.Element("PLT");
                string rin = (string)plt?.Element("RIN") ?? "0";
                reply.Add(Status("0", null, null),
                    new XElement("VEH", new XElement("SYSVIN", (string)plt?.Element("SYSVIN") ?? "0"), new XElement("RIN", rin)),
                    new XElement("PLT", new XElement("PLATE", (string)plt?.Element("PLATE")), new XElement("SYSVIN", (string)plt?.Element("SYSVIN") ?? "0"), new XElement("RIN", rin)));
            }
            else if (message.Name.LocalName == "VRSX01-DATA-LICENSING-UPDATE" || message.Name.LocalName == "VRSX01-PERMIT-REISSUE-UPDATE")
            {
                // The data licensing update (E18) a fleet's save sends (the renewal's fleet page) and the permit reissue (E11) of
                // 019's vehicle permit reprint: taken as sent.
                reply.Element("HEADER").Add(new XElement("TIMESTAMP", DateTime.Now.ToString("yyyyMMddHHmmssffff")));
                reply.Add(Status("0", null, null));
            }
            else if (message.Name.LocalName == "VEHREGPLTREGENQUIRY")
            {
                string plate = (string)message.Element("VEH")?.Element("PLATE"), vin = (string)message.Element("VEH")?.Element("VIN");
                reply = new XElement("VEH-REG-PLT-REG-ENQUIRY", new XElement("HEADER", new XElement("TRAN", transaction)));
                if (vin != null)
                {
                    // By VIN (019's VIN correction looks up the new VIN; its callers read the vehicle, not the registrant).
                    XElement vehicle = Vehicle(vin);
                    reply.Add(vehicle == null ? new object[] { Status("1", "VEH0001", "VIN " + vin + " NOT FOUND") } : new object[] { vehicle, new XElement("REG"), Status("0", null, null) });
                    return reply.ToString(SaveOptions.DisableFormatting);
                }
                XElement held = plate == null ? null : PlateHolder(plate);
                reply.Add(held == null ? new object[] { Status("1", "PLT0001", "PLATE " + plate + " NOT FOUND") } : held.Elements());
            }
            else
            {
                reply.Add(Status("1", "GEN0001", "THE VELLENO STAND-IN DOES NOT HANDLE " + message.Name.LocalName));
            }
            return reply.ToString(SaveOptions.DisableFormatting);
        }

        static XElement Status(string status, string number, string text)
        {
            return new XElement("MSGS", new XElement("STATUS", status), new XElement("MSGNUM", number), new XElement("MSGTXT", text));
        }

        /// <summary>A RIN no fleet holds yet: above the fleets' RINs in the agency's database, in a range of their own.</summary>
        static int NextFleetRin()
        {
            using var db = new SqlConnection(connection);
            db.Open();
            object max = new SqlCommand("SELECT MAX(FL_RIN) FROM dbo.MCS_IR_FL", db).ExecuteScalar();
            int last = max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max);
            return Math.Max(last, 800000000) + 1;
        }

        /// <summary>The plate's holder: the fleet (its RIN, registrant name) and vehicle of the newest registration carrying it (any fleet year).</summary>
        static XElement PlateHolder(string plate)
        {
            using var db = new SqlConnection(connection);
            db.Open();
            var cmd = new SqlCommand("SELECT TOP 1 F.FL_RIN, F.REGISTRANT_NAME, F.ACCOUNT_NBR, R.VEH_ID, R.STKR_NBR, V.VIN_ID, V.MODEL_MAKE_IND, V.MODEL_CCYY, V.AXLES, V.UNLADEN_WGT, "
                + "V.LCS_BODY_TYPE, V.LCS_VEHICLE_BRAND, V.LCS_VEHICLE_STATUS, V.COLOR, V.CYLINDERS_N, V.FUEL_TYPE_IND, V.PHX_VEH_ID FROM dbo.MCS_IR_REG R LEFT JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = R.VEH_ID, dbo.MCS_IR_FL F "
                + "WHERE R.PLATE_NBR = @PLATE AND F.ACCOUNT_NBR = R.ACCOUNT_NBR AND F.FL_NBR = R.FL_NBR AND F.FL_RIN IS NOT NULL "
                + "ORDER BY R.FL_EXP_CCYY DESC, R.REG_ID DESC, F.FL_EXP_CCYY DESC", db);
            cmd.Parameters.AddWithValue("@PLATE", plate);
            XElement vehicle, reg, plt;
            int account;
            using (var r = cmd.ExecuteReader())
            {
                if (!r.Read() || r["FL_RIN"] == DBNull.Value) return null;
                string rin = Convert.ToString(r["FL_RIN"]);
                account = Convert.ToInt32(r["ACCOUNT_NBR"]);
                reg = new XElement("REG", new XElement("TYPE", "F"), new XElement("RIN", rin), new XElement("NAME", r["REGISTRANT_NAME"] as string));
                // The vehicle the plate is on, as the agency's vehicle record holds it (its licensing body type, brand and status).
                vehicle = r["VIN_ID"] == DBNull.Value ? null : new XElement("VEH", new XElement("AXLES-NUM", Convert.ToString(r["AXLES"])),
                    new XElement("BODY-TYPE", r["LCS_BODY_TYPE"] as string), new XElement("BRAND", r["LCS_VEHICLE_BRAND"] as string), new XElement("COLOUR", r["COLOR"] as string),
                    new XElement("CYLINDERS-NUM", Convert.ToString(r["CYLINDERS_N"])), new XElement("EMPTY-WEIGHT-NUM", Convert.ToString(r["UNLADEN_WGT"])),
                    new XElement("MAKE", r["MODEL_MAKE_IND"] as string), new XElement("STATUS", r["LCS_VEHICLE_STATUS"] as string),
                    new XElement("SYSVIN", Convert.ToString(r["PHX_VEH_ID"] == DBNull.Value ? 0 : r["PHX_VEH_ID"])), new XElement("VIN", r["VIN_ID"] as string),
                    new XElement("MODEL-CCYY", r["MODEL_CCYY"] as string), new XElement("MOTIVE-POWER", r["FUEL_TYPE_IND"] as string), new XElement("RIN", rin));
                plt = new XElement("PLT", new XElement("PLATE", plate), new XElement("RIN", rin), new XElement("SYSVIN", Convert.ToString(r["VEH_ID"] == DBNull.Value ? 0 : r["VEH_ID"])),
                    new XElement("VALTAG", r["STKR_NBR"] as string));
            }
            // The registrant's addresses: the account's customer (MCS_CLIENT_ADDR, CAN the account number), as Registrant reads them.
            Addresses(db, account, reg);
            return new XElement("HELD", vehicle, reg, plt, Status("0", null, null));
        }

        /// <summary>
        /// The vehicle of a VIN no registration here carries (the new VIN of a correction), as the registry holds it from the VIN
        /// alone (system VIN 0, the model year its 10th character codes, the latest such year not past next year); a VIN on one of
        /// the agency's vehicles (MCS_IR_VEH), whose registration record this stand-in does not keep, and a VIN of another length
        /// are not found (the fleet-to-fleet transfer's vehicle page reads a found vehicle's registration).
        /// </summary>
        static XElement Vehicle(string vin)
        {
            using var db = new SqlConnection(connection);
            db.Open();
            var cmd = new SqlCommand("SELECT TOP 1 VEH_ID FROM dbo.MCS_IR_VEH WHERE VIN_ID = @VIN", db);
            cmd.Parameters.AddWithValue("@VIN", vin);
            using var r = cmd.ExecuteReader();
            if (r.Read())
                return null;
            int code = vin.Length == 17 ? "ABCDEFGHJKLMNPRSTVWXY123456789".IndexOf(char.ToUpperInvariant(vin[9])) : -1;
            if (code < 0) return null;
            int year = 2010 + code > DateTime.Today.Year + 1 ? 1980 + code : 2010 + code;
            return new XElement("VEH", new XElement("SYSVIN", "0"), new XElement("VIN", vin), new XElement("MODEL-CCYY", year.ToString()), new XElement("RIN", "0"));
        }

        /// <summary>The registrant of a RIN: the newest customer rows whose parent RIN it is, the physical and mailing addresses.</summary>
        static XElement Registrant(int rin)
        {
            using var db = new SqlConnection(connection);
            db.Open();
            var cmd = new SqlCommand("SELECT TOP 1 C.CAN, B.BUS_NAME, B.DBA_NAME FROM dbo.MCS_CLIENT C, dbo.MCS_BUS_CLIENT B "
                + "WHERE C.CAN = B.CAN AND C.PARENT_RIN = @RIN ORDER BY C.UID1 DESC, B.UID1 DESC", db);
            cmd.Parameters.AddWithValue("@RIN", rin);
            int can;
            string name, dba;
            using (var r = cmd.ExecuteReader())
            {
                if (!r.Read()) return null;
                can = Convert.ToInt32(r["CAN"]);
                name = r["BUS_NAME"] as string;
                dba = r["DBA_NAME"] as string;
            }
            var reg = new XElement("REG", new XElement("RIN", rin), new XElement("NAME", name), new XElement("OPER-NAME", dba), new XElement("PARENTRIN", rin));
            // The registrant's indicators (denials, restrictions, carrier and CVOR marks): none is set on the agency's side.
            foreach (string flag in new[] { "LICENSEEIND", "MAIL-RESIDENT-ADDRESS-SAME-IND", "NSF-DENIAL-IND", "OFFICERIND", "ONT-ADDR-IND", "ONT-MAIL-ADDR-IND",
                "REG-CARRIER-IND", "RESTRICTIND", "SECURITYIND", "XDC-DENIAL-IND", "CARRIER-IND", "COMPHOLDERIND", "DENIAL-IND", "FLEET-OWNER-IND", "JOINTPARTICIPANTIND" })
            {
                reg.Add(new XElement(flag, "N"));
            }
            Addresses(db, can, reg);
            return reg;
        }

        /// <summary>The customer's physical and mailing addresses (the newest of each) added to a registrant.</summary>
        static void Addresses(SqlConnection db, int can, XElement reg)
        {
            foreach (string type in new[] { "P", "M" })
            {
                var addr = new SqlCommand("SELECT TOP 1 ADDR_LINE1, CITY, JUR, ZIP FROM dbo.MCS_CLIENT_ADDR WHERE CAN = @CAN AND ADDR_TYPE = @TYPE ORDER BY UID1 DESC", db);
                addr.Parameters.AddWithValue("@CAN", can);
                addr.Parameters.AddWithValue("@TYPE", type);
                using var r = addr.ExecuteReader();
                if (!r.Read()) continue;
                string prefix = type == "M" ? "MAIL-" : string.Empty;
                reg.Add(new XElement(prefix + "ADDR", r["ADDR_LINE1"] as string), new XElement(prefix + "CITY", r["CITY"] as string),
                    new XElement(prefix + "JUR", r["JUR"] as string), new XElement(prefix + "POSTCODE", r["ZIP"] as string));
            }
        }
    }
}
