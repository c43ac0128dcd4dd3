/*
 * Posts customers to the CMCS customer API as form fields and checks both the text it answers and
 * the client and address rows it writes. The insert helper sends a fixed business client with two
 * addresses, so a test varies only name, TIN and USDOT number. Each test builds its own EntSite
 * and disposes it with using, and the searches run against the customers that test inserted.
 */
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The CMCS customer service (API/CMCSCustomer, 004's answer to the agency's CMCS system): a customer it sends
    /// is saved with his addresses and found by his TIN; a TIN already held is refused, a search without values too.
    /// </summary>
    public class CmcsCustomerTests
    {
        /// <summary>
        /// Addresses go as indexed address[n] fields, one of type P and one of type M, which is why
        /// a saved customer has two address rows.
        /// </summary>
        private static void insert(EntSite site, string name, string tin, string usdot) =>
            site.post("API/CMCSCustomer/insertCMCSCustomer", ("WorkStationId", "WS1"), ("tin", tin), ("tinType", "F"), ("clientType", "B"), ("clientStatus", "A"),
                ("clientAppType", "IRP"), ("usdotNo", usdot), ("OfficeId", "O"), ("lastUpdUserId", "CMCS"), ("RefundToEscrow", "N"), ("ESCROW_ALLOWED_F", "N"),
                ("ContactSupervisorF", "N"), ("NSFFlag", "N"), ("UsdotTypeF", "N"), ("PrePaidF", "N"), ("bussClient.BussName", name), ("bussClient.busType", "C"),
                ("bussClient.contactName", "JANE DOE"), ("bussClient.busPhone", "6145551234"),
                ("address[0].addrType", "P"), ("address[0].addrlineOne", "100 MAIN ST"), ("address[0].city", "COLUMBUS"), ("address[0].juris", "OH"), ("address[0].zip", "43215"), ("address[0].country", "US"),
                ("address[1].addrType", "M"), ("address[1].addrlineOne", "PO BOX 7"), ("address[1].city", "COLUMBUS"), ("address[1].juris", "OH"), ("address[1].zip", "43216"), ("address[1].country", "US"));

        [Fact]
        public void A_customer_CMCS_sends_is_saved_and_his_TIN_again_is_refused()
        {
            using var site = new EntSite();
            insert(site, "DELTA CMCS CARRIERS", "571000001", "5710001");
            // The answer is matched as text: a Result of 0 means the insert went through.
            Assert.Contains("\"Result\":0,", site.Page);
            insert(site, "EPSILON CMCS FREIGHT", "571000002", "0");
            Assert.Contains("\"Result\":0,", site.Page);
            // Joining the address rows to the client by CAN and filtering on the first TIN counts
            // that customer's addresses, 2 when both were saved.
            Assert.Equal(2, System.Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_CLIENT_ADDR D JOIN dbo.MCS_CLIENT A ON A.CAN = D.CAN WHERE A.TIN = 571000001")));

            site.get("API/CMCSCustomer/getCMCSCustomers");
            // A search without any query value is refused with a message rather than listing every
            // customer.
            Assert.Contains("Enter at least one search value.", site.Page);

            // The first customer's TIN under another name and USDOT 0 is refused by the TIN alone.
            insert(site, "DELTA AGAIN", "571000001", "0");
            Assert.Contains("TIN 571000001 already exists.", site.Page);
        }

        [Fact]
        public void A_customer_CMCS_sends_is_found_by_his_TIN()
        {
            using var site = new EntSite();
            insert(site, "DELTA CMCS CARRIERS", "571000001", "5710001");
            insert(site, "EPSILON CMCS FREIGHT", "571000002", "0");
            // The TIN goes as the TinOrSSN query value; the second customer, saved under another
            // TIN, must not appear.
            site.get("API/CMCSCustomer/getCMCSCustomers?TinOrSSN=571000001");
            Assert.Contains("DELTA CMCS CARRIERS", site.Page);
            Assert.DoesNotContain("EPSILON", site.Page);
        }
    }
}
