/*
 * Checks the systematic plans of OnlineTransactionBL: XSIP, ISIP, SWP and STP. Each plan is saved
 * from a table with the shared Plan columns, read back by ID or order number, confirmed by the
 * customer and by BSE, and deleted. Each save returns its new ID as a string, which the test
 * parses and passes to later calls. Fund 10 is seeded so that order reads can show its name.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Xunit;

namespace Backend.Tests
{
    public class SystematicPlanTests : DatabaseTest
    {
        private OnlineTransactionBL bl;

        public SystematicPlanTests()
        {
            bl = new OnlineTransactionBL(dataLib);
            dataLib.ExecuteNonQuery("INSERT INTO BSE_Fund (FundID, FundName) VALUES (10, 'Top 100')");
        }

        /// <summary>
        /// Shared column list. MandID is set only for XSIP and ISIP rows and TargSchemeCode only
        /// for STP rows; the other rows pass null.
        /// </summary>
        private const string Plan = "OrderNo, MembID, BSEClieCode, FundID, Amount, Frequency, NoOfInst, MandID, TargSchemeCode";

        [Fact]
        public void XSIPIsRegisteredConfirmedAndDeleted()
        {
            int xsipID = int.Parse(bl.SaveXSIPRegistration(Table(Plan, "X-1", 5, "C1", 10, 1000, "Monthly", 12, "M1", null)));

            Assert.Equal("M1", bl.GetBSEXSIPRegistrationRow(xsipID).Rows[0]["MandID"]);
            Assert.Equal("Top 100", bl.GetBSEXSIPOrderDeta("X-1").Rows[0]["FundName"]);
            // The first confirmation passes a third argument of 3 and the second omits it.
            // LogiDetaID still reads 3 afterwards, so the two-argument call leaves it as it was.
            Assert.True(bl.UpdateXSIPCustomerOrderConfirmation(xsipID.ToString(), 1, 3));
            Assert.True(bl.UpdateXSIPCustomerOrderConfirmation(xsipID.ToString(), 1));
            Assert.Equal(3L, bl.GetBSEXSIPRegistrationRow(xsipID).Rows[0]["LogiDetaID"]);
            Assert.True(bl.UpdateBSEXSIPOrderStatusDetail("X-1", "Registered"));
            Assert.Equal("Registered", bl.GetBSEXSIPOrderStatusDetail("X-1").Rows[0]["Status"]);

            // After the delete, the read by ID returns no row.
            Assert.True(bl.DeleteXsipRegistrationData(xsipID));
            Assert.Empty(bl.GetBSEXSIPRegistrationRow(xsipID).Rows);
        }

        [Fact]
        public void ISIPIsRegisteredAndConfirmed()
        {
            // Two rows under order I-1 are saved in one call, and one ID is returned.
            int isipID = int.Parse(bl.SaveISIPRegistration(Table(Plan, "I-1", 5, "C1", 10, 500, "Monthly", 6, "M2", null, "I-1", 5, "C1", 10, 700, "Monthly", 6, "M2", null)));

            Assert.True(bl.UpdateISIPCustomerOrderConfirmation(isipID.ToString(), 1));
            DataTable plans = bl.GetBSEISIPOrderDeta("I-1");
            Assert.Equal(2, plans.Rows.Count);
            // Row 1 shows CustConf 1 after the confirmation. I-1 is not found among XSIP orders,
            // so the two plan kinds are kept apart.
            Assert.Equal(1L, plans.Rows[1]["CustConf"]);
            Assert.Empty(bl.GetBSEXSIPOrderDeta("I-1").Rows);
        }

        [Fact]
        public void SWPIsRegisteredConfirmedAndDeleted()
        {
            int swpID = int.Parse(bl.SaveSWPRegistration(Table(Plan, "W-1", 5, "C1", 10, 2000, "Quarterly", 4, null, null)));

            Assert.Equal("Quarterly", bl.GetBSESWPRegistrationRow(swpID).Rows[0]["Frequency"]);
            Assert.True(bl.UpdateSWPCustomerOrderConfirmation(swpID.ToString(), 1));
            // The BSE reference R-W is stored for W-1 and read back by order number. The SWP ID
            // finds nothing among STP rows.
            Assert.True(bl.UpdateSWPOrderConfirmationByBSE("W-1", 1, "R-W", "ok", swpID));
            Assert.Equal("R-W", bl.GetBSESWPOrderDeta("W-1").Rows[0]["BSERefNo"]);
            Assert.Empty(bl.GetBSESTPRegistrationRow(swpID).Rows);

            Assert.True(bl.DeleteswpRegistrationData(swpID));
            // A second delete of the same ID returns false.
            Assert.False(bl.DeleteswpRegistrationData(swpID));
        }

        [Fact]
        public void STPIsRegisteredConfirmedAndDeleted()
        {
            int stpID = int.Parse(bl.SaveSTPRegistration(Table(Plan, "S-1", 5, "C1", 10, 1500, "Monthly", 10, null, "T200")));

            Assert.Equal("T200", bl.GetBSESTPRegistrationRow(stpID).Rows[0]["TargSchemeCode"]);
            Assert.True(bl.UpdateSTPCustomerOrderConfirmation(stpID.ToString(), 1));
            // A BSE status of 2 with remark rejected still counts as a successful update.
            Assert.True(bl.UpdateSTPOrderConfirmationByBSE("S-1", 2, "R-S", "rejected", stpID));
            Assert.Equal("rejected", bl.GetBSESTPOrderDeta("S-1").Rows[0]["Remark"]);

            Assert.True(bl.DeletestpRegistrationData(stpID));
            Assert.Empty(bl.GetBSESTPOrderDeta("S-1").Rows);
        }

        [Fact]
        public void BSEConfirmationIsSeenInTheStatusReadBack()
        {
            int xsipID = int.Parse(bl.SaveXSIPRegistration(Table(Plan, "X-1", 5, "C1", 10, 1000, "Monthly", 12, "M1", null)));
            int stpID = int.Parse(bl.SaveSTPRegistration(Table(Plan, "S-1", 5, "C1", 10, 1500, "Monthly", 10, null, "T200")));
            int swpID = int.Parse(bl.SaveSWPRegistration(Table(Plan, "W-1", 5, "C1", 10, 2000, "Monthly", 4, null, null)));

            // The XSIP confirmation fails for mandate M9 and succeeds for the saved M1. The STP
            // confirmation fails when given the SWP's ID and succeeds with the STP's own ID.
            Assert.False(bl.UpdateXSIPOrderConfirmationByBSE("M9", 1, "R-X", "ok", xsipID));
            Assert.True(bl.UpdateXSIPOrderConfirmationByBSE("M1", 1, "R-X", "ok", xsipID));
            Assert.False(bl.UpdateSTPOrderConfirmationByBSE("S-1", 1, "R-S", "ok", swpID));
            Assert.True(bl.UpdateSTPOrderConfirmationByBSE("S-1", 1, "R-S", "ok", stpID));

            Assert.Equal("R-X", bl.GetBSEXSIPOrderStatusDetail("X-1").Rows[0]["BSERefNo"]);
            Assert.Equal(1L, bl.GetBSESTPOrderStatusDetail("S-1").Rows[0]["BSEStatus"]);
            // W-1 was never confirmed by BSE, so its reference reads as DBNull rather than null.
            Assert.Equal(System.DBNull.Value, bl.GetBSESWPOrderStatusDetail("W-1").Rows[0]["BSERefNo"]);
        }
    }
}
