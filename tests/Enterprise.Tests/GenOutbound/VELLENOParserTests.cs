/*
 * Tests the VELLENO parsers in both directions: DTOs into request XML, and reply XML into DTOs.
 * Their dependencies, TransLogDao and IUtilSettings, are interfaces faked with DispatchProxy,
 * answering only the member names a test picks. Replies are built as the generated response
 * objects and serialized with XmlSerializer, so each parser gets XML of exactly that schema.
 * Requests are deserialized back into the request types, so fields are checked by name rather than
 * by string search.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;
using StatusRequest = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLTSTATUSUPDATE.request;
using StatusResponse = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLTSTATUSUPDATE.response;
using RenewalEnquiryResponse = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATERENEWALENQUIRY.response;
using AttachEnquiryResponse = GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEATTACHENQUIRY.response;

namespace Enterprise.Tests.GenOutbound
{
    public class VELLENOParserTests
    {
        /// <summary>Answers every interface call with the value a test gives for its name, else the default.</summary>
        public class Answering : DispatchProxy
        {
            /// <summary>
            /// With this default every member answers null, or the default of a value-type return.
            /// </summary>
            public Func<string, object> Answer = name => null;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                object value = Answer(targetMethod.Name);
                // DispatchProxy cannot turn a null result into a value-type return, so an
                // unanswered int or bool member gets 0 or false instead; void is left out because
                // Activator cannot create it.
                if (value == null && targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void))
                {
                    return Activator.CreateInstance(targetMethod.ReturnType);
                }
                return value;
            }
        }

        /// <summary>
        /// DispatchProxy.Create needs T to be an interface; the object it returns is an Answering,
        /// hence the cast through object to set the answer.
        /// </summary>
        private static T Fake<T>(Func<string, object> answer)
        {
            T fake = DispatchProxy.Create<T, Answering>();
            ((Answering)(object)fake).Answer = answer;
            return fake;
        }

        /// <summary>
        /// A StringWriter makes XmlSerializer write a declaration naming utf-16, and the parsers
        /// under test receive that text.
        /// </summary>
        private static string Serialize<T>(T message)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, message);
            return writer.ToString();
        }

        private static T Deserialize<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void Plate_status_update_request_carries_the_plate_its_permit_and_the_session_transaction()
        {
            // Only getDtobySessionNbrLastUID is answered; its TransLogUid 4711 is expected as
            // TRANSACTIONREFERENCEID, and TransectionId 33 as SHOPCARTREFERENCEID.
            TransLogDao transLogDao = Fake<TransLogDao>(name => name == "getDtobySessionNbrLastUID" ? new TransLogDto { TransLogUid = 4711 } : null);
            var context = new SessionContext { MainFrameUserId = "MF01", TransectionId = 33, SessionNbr = 5 };
            var plate = new LcsPlateDto { Plate = "AB123", Status = "X", VersionNum = "7", Permit = "00000000" };

            string xml = new VELLENOParserPlateStatusUpdateImpl(transLogDao).ConvertToXmlVRSX01PLTSTATUSUPDATE(plate, context);

            // The hyphenated root name comes from the request type's XML mapping; Deserialize
            // below would throw on any other root.
            Assert.Contains("<VRSX01-PLT-STATUS-UPDATE", xml);
            StatusRequest.VRSX01PLTSTATUSUPDATE request = Deserialize<StatusRequest.VRSX01PLTSTATUSUPDATE>(xml);
            Assert.Equal(StatusRequest.HEADERFUNC.PLTSTATUSUPDATE, request.HEADER.FUNC);
            Assert.Equal("MF01", request.HEADER.USERID);
            Assert.Equal("AB123", request.PLT.PLATE);
            Assert.Equal("X", request.PLT.STATUS);
            Assert.Equal("00000000", request.VEH.PERMIT);
            Assert.Equal("33", request.SERVICEPROVIDER.SHOPCARTREFERENCEID);
            Assert.Equal("4711", request.SERVICEPROVIDER.TRANSACTIONREFERENCEID);
        }

        [Fact]
        public void Plate_status_update_reply_accepted_gives_the_host_timestamp_and_clears_the_failure()
        {
            var reply = new StatusResponse.VRSX01PLTSTATUSUPDATE
            {
                HEADER = new StatusResponse.LCSRESPONSEHEADER { TIMESTAMP = "2024-03-15-10.11.12" },
                MSGS = new StatusResponse.LCSMSGS { STATUS = "0" }
            };
            // Starting from "OLD" values shows that an accepted reply overwrites the error code
            // with an empty string rather than leaving it.
            var failure = new PhxRegFailDto { RgErrorCode = "OLD", RgErrorDesc = "OLD" };
            var errors = new AppErrors();

            // No TransLogDao is given, since turning the reply into a response is not expected to
            // need one.
            LcsResponse response = new VELLENOParserPlateStatusUpdateImpl(null).ConvertXmlToVRSX01PLTSTATUSUPDATE(Serialize(reply), errors, failure);

            Assert.Equal("2024-03-15-10.11.12", response.ServiceProviderTimestamp);
            Assert.Equal("", failure.RgErrorCode);
            Assert.Null(AppUtilErrors(errors));
        }

        [Fact]
        public void Plate_renewal_enquiry_reply_gives_the_vehicle_with_its_plate()
        {
            // Both enquiry parsers get this setting answered "Y"; any other member of the settings
            // returns null.
            IUtilSettings settings = Fake<IUtilSettings>(name => name == "get_IsVELLENOAvailable" ? "Y" : null);
            var reply = new RenewalEnquiryResponse.VRSX01PLATERENEWALENQUIRY
            {
                MSGS = new RenewalEnquiryResponse.LCSMSGS { STATUS = "0" },
                VEH = new RenewalEnquiryResponse.LCSVEH { VIN = "1FUJA6CK14LM94383", SYSVIN = 991, MAKE = "FRHT" },
                PLT = new RenewalEnquiryResponse.LCSPLT { PLATE = "AB123", VALTAG = "T55", RGWNUM = "36000" }
            };

            LcsVehicleDto vehicle = new VELLENOParserPlateRenewalInquiryImpl(null, settings).ConvertXmlToVRSX01PLATERENEWALENQUIRY(Serialize(reply), new AppErrors());

            Assert.Equal("1FUJA6CK14LM94383", vehicle.Vin);
            Assert.Equal(991, vehicle.SystemVin);
            Assert.Equal("AB123", vehicle.LcsPlateInfo.Plate);
            Assert.Equal("T55", vehicle.LcsPlateInfo.ValTag);
            Assert.Equal("36000", vehicle.LcsPlateInfo.RgwNum);
        }

        [Fact]
        public void Fleet_update_request_sends_a_february_expiry_of_a_leap_year_as_given()
        {
            TransLogDao transLogDao = Fake<TransLogDao>(name => name == "getDtobySessionNbrLastUID" ? new TransLogDto { TransLogUid = 4711 } : null);
            // Month 2 and day 15 must come out as STAGGER-MMDD 0215: month first, each padded to
            // two digits, with the leap-year expiry left unadjusted.
            var fleet = new FleetDto { FltExpYear = 2024, FltExpMonth = 2, FltExpDay = 15, DBA = "ACME" };
            var addresses = new List<AddressDto> { new AddressDto { TypeInd = "P", Line1 = "1 MAIN ST", CityDesc = "OTTAWA", JUR = "ON", ZIP = "K1A0B1" } };

            string xml = new VELLENOParserFleetImpl(transLogDao).ConvertToXmlVRSX01FLEETUPDATE(fleet, addresses, 12, "MF01", new SessionContext { TransectionId = 33, SessionNbr = 5 });

            Assert.Contains("<STAGGER-MMDD>0215</STAGGER-MMDD>", xml);
        }

        [Fact]
        public void Plate_attach_enquiry_reply_without_a_vehicle_rin_gives_rin_0_and_the_plate_validity_start()
        {
            IUtilSettings settings = Fake<IUtilSettings>(name => name == "get_IsVELLENOAvailable" ? "Y" : null);
            var reply = new AttachEnquiryResponse.VRSX01PLATEATTACHENQUIRY
            {
                MSGS = new AttachEnquiryResponse.LCSMSGS { STATUS = "0" },
                VEH = new AttachEnquiryResponse.LCSVEH { VIN = "1FUJA6CK14LM94383", SYSVIN = 991 },
                PLT = new AttachEnquiryResponse.LCSPLT { PLATE = "AB123", VALSTARTDATE = "20240301", VALENDDATE = "20250228" }
            };

            // The reply's VEH has no RIN, and the parser gives the vehicle RIN "0"; the validity
            // dates pass through as the same strings.
            LcsVehicleDto vehicle = new VELLENOParserPlateAttachEnquiryImpl(null, settings).ConvertXmlToVRSX01PLATEATTACHENQUIRY(Serialize(reply), new AppErrors());

            Assert.Equal("0", vehicle.Rin);
            Assert.Equal("20240301", vehicle.LcsPlateInfo.ValStartDate);
            Assert.Equal("20250228", vehicle.LcsPlateInfo.ValEndDate);
        }

        [Fact]
        public void Plate_attach_enquiry_reply_gives_the_vehicle_its_colour()
        {
            IUtilSettings settings = Fake<IUtilSettings>(name => name == "get_IsVELLENOAvailable" ? "Y" : null);
            // This reply has no PLT element, so the colour is read from VEH without a plate
            // section present.
            var reply = new AttachEnquiryResponse.VRSX01PLATEATTACHENQUIRY
            {
                MSGS = new AttachEnquiryResponse.LCSMSGS { STATUS = "0" },
                VEH = new AttachEnquiryResponse.LCSVEH { VIN = "1FUJA6CK14LM94383", BRANDDATE = "20240301", COLOUR = "RED" }
            };

            LcsVehicleDto vehicle = new VELLENOParserPlateAttachEnquiryImpl(null, settings).ConvertXmlToVRSX01PLATEATTACHENQUIRY(Serialize(reply), new AppErrors());

            Assert.Equal("RED", vehicle.Colour);
        }

        /// <summary>
        /// Treats both a null and an empty error array as no errors, returning null so Assert.Null
        /// covers both.
        /// </summary>
        private static AppError[] AppUtilErrors(AppErrors errors)
        {
            return errors.AppError != null && errors.AppError.Length > 0 ? errors.AppError : null;
        }
    }
}
