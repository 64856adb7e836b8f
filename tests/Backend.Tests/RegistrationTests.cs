/*
 * Registers clients through OnlineTransactionBL and checks them with its read, duplicate, status
 * and document methods. The constructor seeds logins 1 and 2 (star1 and star2), which the login
 * maps and the New registration variants point to. Save methods return new IDs as strings, either
 * single or comma-separated. The tests parse these IDs to drive later reads, so calls go save,
 * then read or update, then delete. The other tests cover pending status changes, duplicate checks
 * in both directions, documents, signatures, FATCA, video KYC, financial data and risk appetite.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Backend.Tests
{
    public class RegistrationTests : DatabaseTest
    {
        private OnlineTransactionBL bl;

        public RegistrationTests()
        {
            bl = new OnlineTransactionBL(dataLib);
            dataLib.ExecuteNonQuery("INSERT INTO BSE_LogiDeta (LogiDetaID, LogiName) VALUES (1, 'star1'), (2, 'star2')");
        }

        /// <summary>
        /// Column list for client rows. A second holder name is given only where the holding is JO,
        /// and null is passed otherwise.
        /// </summary>
        private const string Client = "MembID, BSEClieCode, HoldID, TaxStatus, PanNo, ClieApplName1, ClieApplName2, RegiType";

        [Fact]
        public void ClientIsRegisteredReadAndDeleted()
        {
            // The client table and a documents table go in and the new CustRegiID comes back. Its
            // two documents are read back as table 1 below.
            int custRegiID = int.Parse(bl.SaveRegistration(Table(Client, 5, "C9", "SI", "01", "PAN5", "Asha", null, 1), Table("DocuType, DocuName", "PAN", "pan.pdf", "Photo", "a.jpg")));
            // Two clients of member 6 are saved in one call and their IDs come back
            // comma-separated: ids[0] is C10 and ids[1] is C8, as the GetCustRegiID assert shows.
            string[] ids = bl.SaveBSECustomer(Table(Client, 6, "C10", "JO", "01", "PAN6", "Ravi", "Mina", 1, 6, "C8", "SI", "01", "PAN7", "Om", null, 2), "1", 3).Split(',');
            // The extra LogiDetaID column ties C11 to login 2, which is why star2 comes back in
            // its table 2.
            int newID = int.Parse(bl.SaveRegistrationNew(Table(Client + ", LogiDetaID", 7, "C11", "SI", "01", "PAN8", "Uma", null, 1, 2), Table("DocuType", "PAN")));
            bl.SaveBSECustomerNew(Table(Client, 8, "C12", "SI", "01", "PAN9", "Raj", null, 1), "2", 3);
            // State 4 is inserted directly so the state ID and code lookups have a row.
            dataLib.ExecuteNonQuery("INSERT INTO BSE_State VALUES (4, 'MH', 'Maharashtra')");

            DataSet saved = bl.GetRegistredCustomerDetails(custRegiID);
            Assert.Equal("C9", saved.Tables[0].Rows[0]["BSEClieCode"]);
            Assert.Equal(2, saved.Tables[1].Rows.Count);
            Assert.Equal(2, ids.Length);
            Assert.Equal("star2", bl.GetRegistredCustomerDetailsNew(newID).Tables[2].Rows[0]["LogiName"]);
            Assert.Single(bl.GetBSEPendingRegistrationData(int.Parse(ids[0]), 1).Rows);
            Assert.Single(bl.GetBSEPendingRegistrationDataNew(newID, 2).Rows);
            // Member 6 has both clients from SaveBSECustomer pending.
            Assert.Equal(2, bl.GetBSEPendingRegistrationDataUsingMembID(6).Rows.Count);
            // The code saved last, C12 through SaveBSECustomerNew, is the one returned.
            Assert.Equal("C12", bl.GetMaxClieCodeForBSEOfflineMode());
            Assert.Equal(ids[1], bl.GetCustRegiID("C8"));
            // Sorting BSEClieCode DESC as text puts C8 ahead of C10 for member 6.
            Assert.Equal("C8", bl.GetCustomerTableViewData(6, 0, "BSEClieCode DESC").Rows[0]["BSEClieCode"]);
            Assert.Equal(2, bl.CheckDuplicateCust(6).Tables[0].Rows.Count);
            Assert.True(bl.UpdateKyc(6, int.Parse(ids[1]), true));
            Assert.Equal("4", bl.GetBSEStateID("MH"));
            Assert.Equal("MH", bl.GetBSEStateCode(4));

            // C11 opens this page while TotalRows counts all four clients in the date range.
            // Changing the fourth argument from 0 to 1 returns all four rows.
            DataSet page = bl.GetCustomerDataForBSE(1, 2, 2, 0, "2000-01-01", "2999-12-31");
            Assert.Equal("C11", page.Tables[0].Rows[0]["BSEClieCode"]);
            Assert.Equal(4L, page.Tables[1].Rows[0]["TotalRows"]);
            Assert.Equal(4, bl.GetCustomerDataForBSE(1, 2, 2, 1, "2000-01-01", "2999-12-31").Tables[0].Rows.Count);

            // After the delete, table 1 of the client has no document rows.
            Assert.True(bl.DeleteRegistredCustomerDetails(custRegiID.ToString()));
            Assert.Empty(bl.GetRegistredCustomerDetails(custRegiID).Tables[1].Rows);
            // NSE client IIN1 is inserted directly for the NSE delete to remove.
            dataLib.ExecuteNonQuery("INSERT INTO NSE_CustRegi (NSEIIN) VALUES ('IIN1')");
            Assert.True(bl.DeleteNSERegistredCustomerDetails("IIN1"));
        }

        [Fact]
        public void StatusChangesLeaveThePendingReads()
        {
            // Four clients with only member and code. The IDs follow input order, so ids[3] is C4
            // of member 6.
            string[] ids = bl.SaveBSECustomer(Table("MembID, BSEClieCode", 5, "C1", 5, "C2", 5, "C3", 6, "C4"), "1", 3).Split(',');
            Assert.Equal(4, bl.GetPendingBSERegistration().Rows.Count);

            // C1 and C2 become active by code and C4 is rejected by ID. That leaves C3 as the only
            // pending client, and it is also the only one for member 5.
            bl.UpdateBSECustRegiStatus("C1", "Active");
            bl.BSEBulkUpdateClientStatus(Table("BSEClieCode, Status", "C2", "Active"));
            Assert.True(bl.UpdateClientRegiStatus(Table("CustRegiID", ids[3]), "Rejected"));

            Assert.Equal("C3", bl.GetPendingBSERegistration().Rows[0]["BSEClieCode"]);
            Assert.Single(bl.GetBSEPendingRegistrationDataUsingMembID(5).Rows);
            // ids[0] is C1, which is no longer pending.
            Assert.Empty(bl.GetBSEPendingRegistrationData(int.Parse(ids[0]), 1).Rows);
        }

        [Fact]
        public void DuplicateChecksAnswerBothWays()
        {
            // One joint client, C1 of member 5, with second holder Ravi and PAN1. The null
            // documents table saves no documents.
            bl.SaveRegistration(Table(Client, 5, "C1", "JO", "01", "PAN1", "Asha", "Ravi", 1), null);

            Assert.True(bl.CheckDuplicateBSEClientCode("C1"));
            Assert.False(bl.CheckDuplicateBSEClientCode("C2"));
            // The same holding, tax status and member with a different second holder is not a
            // duplicate.
            Assert.True(bl.CheckDuplicateHoldingPattern("JO", "01", 5, "Ravi", null));
            Assert.False(bl.CheckDuplicateHoldingPattern("JO", "01", 5, "Mina", null));
            // PAN1 counts as a duplicate for member 6 but not for member 5, which saved it.
            Assert.True(bl.CheckDuplicatePanNo("PAN1", 6));
            Assert.False(bl.CheckDuplicatePanNo("PAN1", 5));
            // The map of client 1 to login 1 exists only after SaveBSECustLogiDetaMap.
            Assert.False(bl.CheckDuplicateBSECustLogiMap("1", "1"));
            Assert.True(bl.SaveBSECustLogiDetaMap(1, 1, 3, "own", ""));
            Assert.True(bl.CheckDuplicateBSECustLogiMap("1", "1"));
        }

        [Fact]
        public void DocumentsSignaturesAndLoginMapsAreKept()
        {
            // Client 1 (C1) gets document 1 and client 2 (C2) gets none.
            bl.SaveRegistration(Table("MembID, BSEClieCode", 5, "C1"), Table("DocuType", "PAN"));
            bl.SaveRegistration(Table("MembID, BSEClieCode", 6, "C2"), null);

            Assert.True(bl.UpdateBSECustDocument(Table("DocuID, DocuName", 1, "pan2.pdf")));
            Assert.True(bl.UpdateBSEDocStatus(Table("CustRegiID, DocuStatus", 1, 2)));
            Assert.True(bl.SaveUpdateCustSign("C1", "s1", "s2", null));
            // Login 2 is mapped for members 5 and 6, given as a comma-separated list, with the
            // remark bulk that client 1's table 2 shows later.
            Assert.True(bl.SaveBSECustLogiDetaMapByMemberID(0, 2, 3, "bulk", "5, 6"));
            // The update succeeds with arguments 2, 2 and fails with 2, 1. The date string passed
            // here is read back as the DocuUploDate of client 2.
            Assert.True(bl.UpdateBSEDocuStatLogiMap(2, 2, 1, "2026-12-01"));
            Assert.False(bl.UpdateBSEDocuStatLogiMap(2, 1, 1, "2026-12-01"));

            // Client 1's table 0 carries the second signature and document status, table 1 the
            // renamed document, and table 2 the bulk login map.
            DataSet client = bl.GetRegistredCustomerDetailsNew(1);
            Assert.Equal("s2", client.Tables[0].Rows[0]["ClieSign2"]);
            Assert.Equal(2L, client.Tables[0].Rows[0]["DocuStatus"]);
            Assert.Equal("pan2.pdf", client.Tables[1].Rows[0]["DocuName"]);
            Assert.Equal(2L, client.Tables[1].Rows[0]["DocuStatus"]);
            Assert.Equal("bulk", client.Tables[2].Rows[0]["Remark"]);
            Assert.Equal("2026-12-01", bl.GetRegistredCustomerDetailsNew(2).Tables[2].Rows[0]["DocuUploDate"]);
        }

        [Fact]
        public void KycFinancialAndRiskDataAreKept()
        {
            // The FATCA row of member 5 is saved, then its status is set through the member ID
            // passed as a string.
            Assert.True(bl.SaveFatcaRegistration(Table("MembID, PanNo, BirthPlace", 5, "PAN1", "Pune")));
            Assert.True(bl.UpdateFatcaDetailStatus("5", "Done", "OK", 1));
            Assert.Equal("Done", dataLib.ExecuteScalar("SELECT Status FROM BSE_Fatca WHERE MembID = 5"));
            // Two video KYC rows are saved, and the read filtered to member 6 returns v2.
            Assert.True(bl.SaveVideoKycData(Table("MembID, VideoLink", 5, "v1", 6, "v2")));
            Assert.Equal("v2", bl.VidioKycDetails(new DBParameters { { "MembID", 6 } }).Tables[0].Rows[0]["VideoLink"]);
            Assert.True(bl.SaveFinCirData(Table("MembID, Occupation", 5, "Doctor")));
            Assert.Equal("Doctor", bl.GetFinCirData().Tables[0].Rows[0]["Occupation"]);

            // Answers 1, 2 and 3 carry 2, 5 and 9 in their last column, and the appetite bands run
            // from 0 to 7 and from 8 to 20. Swapping answer 2 for answer 3 moves the result from
            // Conservative to Aggressive.
            dataLib.ExecuteNonQuery("INSERT INTO BSE_RiskAnsw VALUES (1, 1, 'a', 2), (2, 2, 'b', 5), (3, 2, 'c', 9); "
                + "INSERT INTO BSE_RiskAppe (MinScore, MaxScore, RiskProfile) VALUES (0, 7, 'Conservative'), (8, 20, 'Aggressive')");
            Assert.Equal("Conservative", bl.GetRiskAppetiteData(Table("AnswID", 1, 2)).Tables[0].Rows[0]["RiskProfile"]);
            Assert.Equal("Aggressive", bl.GetRiskAppetiteData(Table("AnswID", 1, 3)).Tables[0].Rows[0]["RiskProfile"]);
        }
    }
}
