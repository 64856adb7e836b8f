/*
 * Tests the mandate paths of OnlineTransactionBL on a fresh database seeded partly by direct SQL.
 * It covers registration, bulk save, duplicate checks, status changes and the lists built from
 * them.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Backend.Tests
{
    public class MandateTests : DatabaseTest
    {
        private OnlineTransactionBL bl;

        public MandateTests()
        {
            bl = new OnlineTransactionBL(dataLib);
        }

        /// <summary>
        /// Column list shared by every mandate table; Table(Mandate) with no values gives an empty
        /// table.
        /// </summary>
        private const string Mandate = "MembID, GrouID, LogiDetaID, BSEClieCode, HoldID, RegiType, AccoNumb, IFSCCode, Amount";

        [Fact]
        public void MandateIsRegisteredListedAndDeleted()
        {
            // An empty mandate table saves nothing and returns 0. A filled one returns the new
            // registration ID used below.
            Assert.Equal(0, bl.SaveMandateRegistration(Table(Mandate), Table("DocuType", "Cheque")));
            int mandRegiID = bl.SaveMandateRegistration(Table(Mandate, 5, 2, 1, "C1", "SI", 1, "111", "HDFC01", 50000), Table("DocuType", "Cheque"));
            DataTable saved = bl.SaveBSEMandate(Table(Mandate, 5, 2, 1, "C1", "SI", 2, "222", "SBIN01", 9000, 6, 3, 1, "C2", "SI", 1, "333", "SBIN01", 100));
            dataLib.ExecuteNonQuery("INSERT INTO BSE_CustRegi (BSEClieCode, MembID) VALUES ('C1', 5); INSERT INTO IFSC_Bank (IFSCCode, BankName, BranName) VALUES ('SBIN01', 'SBI', 'Fort'); "
                + "INSERT INTO NSE_MandRegi (NSEMandRegiID, NSEIIN) VALUES (8, 'IIN1')");

            Assert.Equal(2, saved.Rows.Count);
            // Only the pair already saved, C2 with 333, comes back; C2 with 999 does not.
            Assert.Equal("333", bl.CheckBSEMandate(Table("BSEClieCode, AccoNumb", "C2", "333", "C2", "999")).Rows[0]["AccoNumb"]);
            Assert.Single(bl.CheckBSEMandate(Table("BSEClieCode, AccoNumb", "C2", "333", "C2", "999")).Rows);
            Assert.Equal(2, bl.GetMandateList(5).Rows.Count);
            // Member 5 has mandates 111 and 222, and the RegiType 2 filter leaves only 222.
            Assert.Equal("222", bl.GetMandateList("C1", 2).Rows[0]["AccoNumb"]);

            bl.UpdateBSEMandateRegiStatus(mandRegiID.ToString(), "Approved", "BSE-M1", "ok");
            bl.UpdateBSEMandateDocument(mandRegiID);
            Assert.True(bl.UpdateMandateFileBSE(mandRegiID, "file sent"));
            // The read set holds, in order, the mandate row, its documents and the client
            // registration of C1.
            DataSet mandate = bl.GetBSECustomerMandateData(mandRegiID);
            Assert.Equal("BSE-M1", mandate.Tables[0].Rows[0]["BSEMandID"]);
            Assert.Equal(1L, mandate.Tables[0].Rows[0]["DocuStatus"]);
            Assert.Equal("file sent", mandate.Tables[0].Rows[0]["MandRemark"]);
            Assert.Equal("Cheque", mandate.Tables[1].Rows[0]["DocuType"]);
            Assert.Equal(5L, mandate.Tables[2].Rows[0]["MembID"]);
            Assert.Equal("111", bl.GetBSESIPCustomerMandateData(5, "C1").Tables[0].Rows[0]["AccoNumb"]);
            // Changing the second argument to 2 leaves no row; setting the third to 0 then returns
            // one row again.
            Assert.Single(bl.GetMandateList_MyWealth("5", 1, 1, "SI", "C1").Rows);
            Assert.Empty(bl.GetMandateList_MyWealth("5", 2, 1, "SI", "C1").Rows);
            Assert.Single(bl.GetMandateList_MyWealth("5", 2, 0, "SI", "C1").Rows);
            Assert.Single(bl.GetMandateListForEcr(2).Rows);
            // Two saved mandates, 222 and 333, share the IFSC code queried.
            Assert.Equal(2, bl.GetMandateListECR(new DBParameters { { "IFSCCode", "SBIN01" } }).Rows.Count);
            Assert.Equal("SBI", bl.CheckMandateIFSCCode("SBIN01").Tables[0].Rows[0]["BankName"]);
            Assert.Equal("Fort", bl.GetIFSCBank("SBIN01").Rows[0]["BranName"]);

            Assert.True(bl.DeleteCustomerMandateDetail(mandRegiID));
            Assert.Single(bl.GetMandateList(5).Rows);
            Assert.True(bl.DeleteNSEMandateDetail(8));
            // The result reports whether a row was deleted, so a second delete of 8 is false.
            Assert.False(bl.DeleteNSEMandateDetail(8));
        }

        [Fact]
        public void DuplicatesAreCounted()
        {
            bl.SaveBSEMandate(Table(Mandate, 5, 2, 1, "C1", "SI", 1, "111", "HDFC01", 50000, 5, 2, 1, "C1", "SI", 1, "111", "HDFC01", 900));
            bl.UpdateBSEMandateRegiStatus("1", "Pending", "BSE-M1", null);

            // The two identical saves count as 2 under RegiType 1 and 0 under RegiType 2. Only
            // mandate 1 received BSE-M1.
            Assert.Equal(2, bl.CheckDuplicateMandateCustomer(5, "SI", 1, "111", "C1", 1));
            Assert.Equal(0, bl.CheckDuplicateMandateCustomer(5, "SI", 1, "111", "C1", 2));
            Assert.Equal(1, bl.CheckDuplicateMandateID("BSE-M1"));
            Assert.Equal(0, bl.CheckDuplicateMandateID("BSE-M2"));
        }

        [Fact]
        public void StatusUpdatesMoveMandatesThroughThePendingLists()
        {
            bl.SaveBSEMandate(Table(Mandate, 5, 2, 1, "C1", "SI", 1, "111", "HDFC01", 100, 5, 2, 1, "C1", "SI", 1, "222", "HDFC01", 200, 5, 2, 1, "C1", "SI", 1, "333", "HDFC01", 300));
            // All three start in the submission-pending list. Giving two of them a mandate ID with
            // Pending moves them to the status-pending list, while the rejected one is in neither
            // list. The bulk update by mandate ID then approves BSE-M1, leaving only BSE-M2.
            Assert.Equal(3, bl.GetBSEPendingMandateData().Rows.Count);

            bl.UpdateBSEMandateRegiStatus("1", "Pending", "BSE-M1", "sent");
            bl.UpdateBSEMandateRegiStatus("2", "Pending", "BSE-M2", "sent");
            bl.UpdateBSEMandateRegiStatus("3", "Rejected");
            Assert.Empty(bl.GetBSEPendingMandateData().Rows);
            Assert.Equal(2, bl.GetPendingMandateStatus().Rows.Count);

            bl.BSEBulkUpdateClientMandateStatus(Table("BSEMandID, Status", "BSE-M1", "Approved"));
            Assert.Equal("BSE-M2", bl.GetPendingMandateStatus().Rows[0]["BSEMandID"]);
            Assert.Single(bl.GetPendingMandateStatus().Rows);
        }
    }
}
