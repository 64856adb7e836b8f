/*
 * Checks login, distributor and scheme-master reads and writes of OnlineTransactionBL on a fresh
 * database per test. Tests either save through the class or seed rows by direct SQL through
 * dataLib, then assert what the read methods return. AddSchemes is the shared seed for the two
 * scheme tests.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Backend.Tests
{
    public class LoginAndMasterTests : DatabaseTest
    {
        private OnlineTransactionBL bl;

        public LoginAndMasterTests()
        {
            bl = new OnlineTransactionBL(dataLib);
        }

        [Fact]
        public void BSEStarLoginIsSavedMappedAndRead()
        {
            // Saves one login mapped to member 11 with two AMC rows. The inserts then add a client
            // registration, a second login for member 12 with IFAID 3, and an app package. The
            // saved login gets ID 1 and the inserted one ID 2, which the string results below rely
            // on.
            Assert.True(bl.SaveBSEStarLoginData(Table("LogiName, MembID, ARNCode", "star1", 11, "ARN-1"), 1, "pw", 3, true, Table("AMCID", 7, 8), ""));
            dataLib.ExecuteNonQuery("INSERT INTO BSE_CustRegi (CustRegiID, MembID, LogiDetaID, BSEClieCode, PanNo, ARNCode) VALUES (4, 11, 1, 'C1', 'PAN1', 'ARN-2'); "
                + "INSERT INTO BSE_LogiDeta (IFAID, MembID, LogiName) VALUES (3, 12, 'own'); INSERT INTO IFA_MobiAppl VALUES (3, 'com.ifa.app')");

            DataSet saved = bl.GetBSEStarLoginData();
            Assert.Equal("pw", saved.Tables[0].Rows[0]["Password"]);
            Assert.Equal(1L, saved.Tables[0].Rows[0]["IsOrdeConf"]);
            // Tables[1] holds one row per AMC ID passed in.
            Assert.Equal(2, saved.Tables[1].Rows.Count);
            Assert.Single(bl.GetBSELoginDetail("3", "C1").Rows);
            // With client code C1 one login comes back; with an empty client code both do.
            Assert.Equal(2, bl.GetBSELoginDetail("3", "").Rows.Count);
            Assert.Equal(2, bl.GetBSELogiDeta().Rows.Count);
            Assert.True(bl.CheckBSELogiDetaID(1));
            Assert.False(bl.CheckBSELogiDetaID(9));
            Assert.Equal("1", bl.GetBselogIDbyMem(11));
            Assert.Equal("2", bl.GetBselogIDbyMembLogiID(12));
            Assert.Equal(4L, bl.GetLogiDetaIDByPAN("PAN1").Rows[0]["CustRegiID"]);
            Assert.Equal("com.ifa.app", bl.GetCustMobilePackName(3).Rows[0]["PackName"]);

            // The password update shows in Tables[2] of the read set. CheckARNEntry joins the ARN
            // of login 1 and of registration 4 with a comma.
            Assert.True(bl.UpdateLoginPassword(Table("LogiDetaID, Password1, Password2, Password3", 11, "a", "b", "c")));
            Assert.Equal("b", bl.GetBSEStarLoginData().Tables[2].Rows[0]["Password2"]);
            Assert.Equal("ARN-1,ARN-2", bl.CheckARNEntry(1, 4));
        }

        [Fact]
        public void LoginWithoutMemberIsSavedUnmapped()
        {
            // The DBNull MembID row is still saved as a login but gets no mapping, so there are
            // two logins and only one mapped row.
            Assert.True(bl.SaveBSEStarLoginData(Table("LogiName, MembID", "star1", 11, "star2", System.DBNull.Value), 0, "pw", 3, false, null, ""));

            DataSet saved = bl.GetBSEStarLoginData();
            Assert.Equal(2, saved.Tables[0].Rows.Count);
            Assert.Single(saved.Tables[2].Rows);
        }

        [Fact]
        public void DeletedMemberIsNoLongerMapped()
        {
            bl.SaveBSEStarLoginData(Table("LogiName, MembID", "star1", 11, "star2", 12), 0, "pw", 3, false, null, "");
            // After the second save lists 11 and 13, member 11 reads back as an empty string while
            // 12 keeps login 2. Member 13 was never mapped, and the call still succeeds.
            bl.SaveBSEStarLoginData(Table("LogiName", "star3"), 0, "pw", 3, false, null, "11, 13");

            Assert.Equal("", bl.GetBselogIDbyMem(11));
            Assert.Equal("2", bl.GetBselogIDbyMem(12));
        }

        [Fact]
        public void NSELoginIsSavedAndListed()
        {
            // There are three logins over two ARN codes. The login list keeps all three, while the
            // ARN list is distinct and ordered with ARN-3 first.
            Assert.True(bl.SaveNSELogiDeta(Table("ARNCode, LogiName", "ARN-9", "n1", "ARN-9", "n2", "ARN-3", "n3")));

            Assert.Equal(3, bl.GetNSELoginDetail().Rows.Count);
            DataTable arns = bl.GetNSEARNList();
            Assert.Equal(2, arns.Rows.Count);
            Assert.Equal("ARN-3", arns.Rows[0]["ARNCode"]);
        }

        [Fact]
        public void DistributorsAreReadByARNAndEUIN()
        {
            dataLib.ExecuteNonQuery("INSERT INTO ARN_Mast (ARNCode, ARNName, DistID) VALUES ('ARN-1', 'Ravi', 5); "
                + "INSERT INTO ARN_EUIN (ARNCode, EUINNo, EmplName, DistID) VALUES ('ARN-1', 'E1', 'Mina', 5), ('ARN-2', 'E2', 'Om', 6); "
                + "INSERT INTO ARN_SubBrok (SubBrokCode, SubBrokName, EUINNo) VALUES ('SB1', 'Sub one', 'E1')");

            // With an ARN the EUIN lookup returns that ARN's row; without one it lists both. The
            // mobile variant selects by DistID 6. GetSubBrokerARNInfo reaches the ARN master row
            // for "ARN" and the sub-broker row for "SubBroker", both through EUIN E1.
            Assert.Equal("E1", bl.GetEUINNo("ARN-1").Rows[0]["EUINNo"]);
            Assert.Equal(2, bl.GetEUINNo().Rows.Count);
            Assert.Equal("E2", bl.GetEUINNOMobileApp(6).Tables[0].Rows[0]["EUINNo"]);
            Assert.Equal("Ravi", bl.GetSubBrokerARNInfo("ARN", "E1").Rows[0]["ARNName"]);
            Assert.Equal("SB1", bl.GetSubBrokerARNInfo("SubBroker", "E1").Rows[0]["SubBrokCode"]);
            Assert.Single(bl.Getarninfo().Rows);
            Assert.Single(bl.GetSubBroker().Rows);
            Assert.Equal(2, bl.GetEUINSubBroker().Rows.Count);
            Assert.Equal("Sub one", bl.GetSubBrokerCodeForMobile("E1").Rows[0]["SubBrokName"]);
        }

        /// <summary>
        /// Seeds two AMCs, where only the first has a RegiCode and the second is mapped to
        /// distributor 5. One scheme name is split into two codes by amount band: T100 covers 500
        /// to 199999 and allows redemption, and T100-L1 covers 200000 up and does not. Both share
        /// UniqueNo 77, and fund 10 gets two NAVs, a folio of 10 units and three plan-day rows.
        /// </summary>
        private void AddSchemes()
        {
            dataLib.ExecuteNonQuery("INSERT INTO BSE_AMC (AMCID, AMCCode, AMCName, RegiCode) VALUES (1, 'HDFC', 'HDFC MF', 'CAMS'), (2, 'SBI', 'SBI MF', NULL); "
                + "INSERT INTO BSE_DistAMC_Map VALUES (5, 2); "
                + "INSERT INTO BSE_Fund (FundID, AMCID, FundName, SchemeCode, RegiFundCode, UniqueNo, DiviType, ReinvTag, ISIN, MinAmt, MaxAmt, RedeAllow) VALUES "
                + "(10, 1, 'Top 100', 'T100', 'R1', 77, 'G', 'Z', 'INF1', 500, 199999, 1), (11, 1, 'Top 100', 'T100-L1', 'R1', 77, 'D', 'Y', 'INF2', 200000, 9999999, 0); "
                + "INSERT INTO BSE_FundNAV (FundID, NAVDate, NAV) VALUES (10, '2026-01-01', 100), (10, '2026-06-01', 112.5); "
                + "INSERT INTO BSE_Foli (FoliID, FoliNumb, FundID, Units) VALUES (4, 'F-4', 10, 10); "
                + "INSERT INTO BSE_PlanDays (PlanType, AMCID, FundID, Frequency, PlanDates, MinAmt) VALUES ('SIP', 1, 10, 'Monthly', '1,5,10', 1000), "
                + "('SIP', 1, 10, 'Weekly', 'MON', 250), ('STP', 1, 10, 'Monthly', '7', 700)");
        }

        [Fact]
        public void SchemeMastersAnswerAmountsNavsAndDays()
        {
            AddSchemes();

            Assert.Single(bl.GetAMCsWithRegiCode().Rows);
            Assert.Equal(1L, bl.GetBSEAMCid("HDFC").Rows[0]["AMCID"]);
            Assert.Equal("SBI", bl.GetBSEAMCCode(2).Rows[0]["AMCCode"]);
            Assert.Equal("SBI MF", bl.GetBSEAMCList("Dist", 5).Rows[0]["AMCName"]);
            Assert.Equal(2, bl.GetBSEAMCList_MyWealth("All", 5, null, 0).Rows.Count);
            // 250000 falls in the T100-L1 band. Redeeming 1000 finds T100, but 300000 finds
            // nothing, because only T100-L1 covers that amount and it disallows redemption. A
            // switch of 300000 still finds T100-L1.
            Assert.Equal("T100-L1", bl.GetBSESchemeCode("Top 100", 250000m).Rows[0]["SchemeCode"]);
            Assert.Equal("T100", bl.GetSchemeCodeForRedem("R", "HDFC", "77", "1000").Rows[0]["SchemeCode"]);
            Assert.Empty(bl.GetSchemeCodeForRedem("R", "HDFC", "77", "300000").Rows);
            Assert.Equal("T100-L1", bl.GetSwitchShcemeCode("S", "1", "77", "300000").Rows[0]["SchemeCode"]);
            Assert.Equal(199999.0, bl.GetFundMaxMinAmount("T100").Rows[0]["MaxAmt"]);
            Assert.Equal(1000.0, bl.GetSipFundDetails(10, 77).Rows[0]["MinAmt"]);
            Assert.Equal("Top 100", bl.GetFundName(0, "R1", "D"));
            Assert.Equal("T100-L1", bl.GetFundDetails(new DBParameters { { "DiviType", "D" } }).Rows[0]["SchemeCode"]);
            Assert.Equal("INF2", bl.GetISINDetails("11").Rows[0]["ISIN"]);
            Assert.Equal("Z", bl.GetReinvesttag("Top 100").Rows[0]["ReinvTag"]);
            Assert.Equal(112.5, bl.Getnavbyfundid(10).Rows[0]["NAV"]);
            // From NAV 100 to the latest 112.5 the return is 12.5, and folio 4's 10 units at 112.5
            // give 1125.
            Assert.Equal(12.5, bl.GetFundReturnValue(10).Rows[0]["ReturnValue"]);
            Assert.Equal(1125.0, bl.GetMarketValue(10, 4).Rows[0]["MarketValue"]);
            // AMC 1 has two SIP rows; the query by codes returns all three plan rows.
            Assert.Equal(2, bl.GetSipdays(1).Tables[0].Rows.Count);
            Assert.Equal("MON", bl.GetSipdays(1, 10, "Weekly").Tables[0].Rows[0]["PlanDates"]);
            Assert.Equal("7", bl.GetSTpdays(1, 10).Tables[0].Rows[0]["PlanDates"]);
            Assert.Equal(3, bl.GetSTPSipdays("HDFC", "T100").Tables[0].Rows.Count);
        }

        [Fact]
        public void PlanFlagChangesTheMinimumAmount()
        {
            AddSchemes();

            // Without the plan flag the fund's own MinAmt of 500 applies. With the flag the
            // Monthly SIP row gives 1000 unless Weekly is named, and the STP variant gives 700.
            // Results come back as strings.
            Assert.Equal("500", bl.GetBSEFundMinAmt(10, 77));
            Assert.Equal("1000", bl.GetBSEFundMinAmt(10, 77, true));
            Assert.Equal("250", bl.GetBSEFundMinAmt(10, 77, true, "Weekly"));
            Assert.Equal("500", bl.GetBSEFundMinAmtSTP(10, 77));
            Assert.Equal("700", bl.GetBSEFundMinAmtSTP(10, 77, true));
        }
    }
}
