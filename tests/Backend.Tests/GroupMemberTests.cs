/*
 * Drives the member-import side of OnlineTransactionBL on the fresh database each DatabaseTest
 * instance builds. Import shapes rows like an import sheet. AutoCreateMembers writes created
 * member IDs and Create In values back into those same rows. The tests then follow those IDs
 * through GetGroupMembData.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Backend.Tests
{
    public class GroupMemberTests : DatabaseTest
    {
        private OnlineTransactionBL bl;

        public GroupMemberTests()
        {
            bl = new OnlineTransactionBL(dataLib);
        }

        /// <summary>
        /// Values alternate name and group code, so an odd count runs past the end of the array.
        /// MembIndex is the 1-based pair number and FoliNumb is "F" plus the even offset i, giving
        /// "F2" for the second pair. Select() returns rows that stay in their table, so later
        /// writes to them are visible to the caller.
        /// </summary>
        private static DataRow[] Import(params object[] namesAndCodes)
        {
            DataTable rows = Table("Group Member Name, Create In, MembIndex, GrouCode, NLLogID, MembID, FoliNumb, AMCCode");
            for (int i = 0; i < namesAndCodes.Length; i += 2)
            {
                rows.Rows.Add(namesAndCodes[i], "", (i / 2 + 1).ToString(), namesAndCodes[i + 1], 9, "", "F" + i, "AMC" + i);
            }
            return rows.Select();
        }

        /// <summary>
        /// Follows the MembID that AutoCreateMembers wrote into a row; indexing Rows[0] throws if
        /// no member comes back.
        /// </summary>
        private string GroupCodeOf(object membID)
        {
            return (string)bl.GetGroupMembData(System.Convert.ToInt32(membID)).Rows[0]["GrouCode"];
        }

        [Fact]
        public void ImportCreatesOneGroupThatTheLaterRowsJoin()
        {
            // Every group code is blank, so the first row must found a group coded from its last
            // name, RAO plus 001, and the other two rows join it with the same Create In value.
            DataRow[] rows = Import("asha RAO", "", "Ravi Kumar", "", "Mina", "");

            // The 4 comes back as the member's CreaBy; with these parameters the result is the
            // number of members created.
            Assert.Equal(3, bl.AutoCreateMembers(rows, 4, 1, new DBParameters { { "IsDemo", false } }));

            Assert.All(rows, r => Assert.Equal(rows[0]["Create In"], r["Create In"]));
            DataRow member = bl.GetGroupMembData(System.Convert.ToInt32(rows[1]["MembID"])).Rows[0];
            Assert.Equal("RAO001", member["GrouCode"]);
            Assert.Equal("Kumar", member["LastName"]);
            Assert.Equal("F2", member["FoliNumb"]);
            Assert.Equal(4L, member["CreaBy"]);
            Assert.Equal(3L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM Memb_Mast WHERE GrouID = (SELECT GrouID FROM Grou_Mast WHERE GrouCode = 'RAO001')"));
        }

        [Fact]
        public void NamesAreSplitAndShortened()
        {
            // Parts come back as first, middle, last and display name. Words after the second form
            // the last name and the middle name shrinks to an initial. The last name shrinks too
            // once the display is too long: 21 characters stay, while the 25 and 29 character
            // forms are cut.
            Assert.Equal(new[] { "Asha", "", "", "Asha" }, bl.CreateGroupAndMemberName("ASHA"));
            Assert.Equal(new[] { "John", "", "Smith", "John Smith" }, bl.CreateGroupAndMemberName("john smith"));
            Assert.Equal("Christopherson A", bl.CreateGroupAndMemberName("christopherson abcdefghij")[3]);
            Assert.Equal(new[] { "Ram", "Kumar", "Singh Rathore", "Ram K Singh Rathore" }, bl.CreateGroupAndMemberName("ram kumar singh rathore"));
            Assert.Equal("Venkata R Subramaniam", bl.CreateGroupAndMemberName("Venkata Ramana Subramaniam")[3]);
            Assert.Equal("Venkatanarayana R S", bl.CreateGroupAndMemberName("Venkatanarayana Ramana Subramaniam")[3]);
        }

        [Fact]
        public void GroupCodeComesFromTheLastNameOrTheFirst()
        {
            // Imports run in list order, so the earlier SMI surname takes 001 and the later one
            // 002. A single word falls back to the first name, "K." yields KA001, and a supplied
            // code such as OWN1 is kept as given.
            DataRow[] smith = Import("John Smith", "");
            DataRow[] asha = Import("Asha", "");
            DataRow[] dotted = Import("Asha K.", "");
            DataRow[] given = Import("Om Das", "OWN1");
            DataRow[] again = Import("Jo Smithers", "");
            foreach (DataRow[] rows in new[] { smith, asha, dotted, given, again })
            {
                bl.AutoCreateMembers(rows, 4, 1, null);
            }

            Assert.Equal("SMI001", GroupCodeOf(smith[0]["MembID"]));
            Assert.Equal("ASH001", GroupCodeOf(asha[0]["MembID"]));
            Assert.Equal("KA001", GroupCodeOf(dotted[0]["MembID"]));
            Assert.Equal("OWN1", GroupCodeOf(given[0]["MembID"]));
            Assert.Equal("SMI002", GroupCodeOf(again[0]["MembID"]));
        }

        [Fact]
        public void IsUnMapReturnsTheLastMembID()
        {
            DataRow[] rows = Import("Asha Rao", "", "Ravi Rao", "");

            // With IsUnMap set, the result is the MembID of the last row instead of a count, and
            // IsGroupHead marks that member as head.
            int result = bl.AutoCreateMembers(rows, 4, 1, new DBParameters { { "IsDemo", false }, { "IsGroupHead", 1 }, { "IsUnMap", 1 } });

            Assert.Equal(System.Convert.ToInt32(rows[1]["MembID"]), result);
            Assert.Equal(1L, bl.GetGroupMembData(result).Rows[0]["IsGrouHead"]);
        }

        [Fact]
        public void ServiceRequestAndBrokerageAreRead()
        {
            dataLib.ExecuteNonQuery("INSERT INTO BSE_Fund (FundID, FundName) VALUES (10, 'Top 100'), (11, 'Mid Cap'); "
                + "INSERT INTO Serv_Requ (RequID, MembID, RequType, FundID, Amount) VALUES (3, 5, 'Redeem', 10, 900); "
                + "INSERT INTO Brok_Deta (ARNID, FundCateID, FundID, TrailRate) VALUES (1, 2, 10, 0.5), (1, 2, 11, 0.9), (1, 3, 10, 0.7), (2, 2, 10, 0.4)");

            DataRow request = bl.GetServiceRequestMF(3).Rows[0];
            Assert.Equal("Redeem", request["RequType"]);
            Assert.Equal("Top 100", request["FundName"]);

            // On the seeded rows the first call yields one row, the 0.9 rate. The second call's
            // expected 0.5 is the row for ARNID 1, category 2, fund 10.
            DataTable brokerage = bl.GetBrokarageDetail(1, 1, 1, 2, "b.TrailRate DESC");
            Assert.Single(brokerage.Rows);
            Assert.Equal("Mid Cap", brokerage.Rows[0]["FundName"]);
            Assert.Equal(0.5, bl.GetBrokarageDetail(2, 5, 1, 2, "b.TrailRate DESC").Rows[0]["TrailRate"]);
        }
    }
}
