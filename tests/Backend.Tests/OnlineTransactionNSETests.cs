/*
 * Tests OnlineTransactionNSEBL on a fresh database, with extra rows seeded by direct SQL. Orders
 * are saved as a header with detail lines, then updated and read back by status. Investor
 * registrations keyed by IIN, mandates, bank details and masters are covered too.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Backend.Tests
{
    public class OnlineTransactionNSETests : DatabaseTest
    {
        private OnlineTransactionNSEBL bl;

        public OnlineTransactionNSETests()
        {
            bl = new OnlineTransactionNSEBL(dataLib);
        }

        /// <summary>
        /// The first table carries the order header and the second its two detail lines; the new
        /// order ID comes back as a string.
        /// </summary>
        private int SaveOrder()
        {
            DataSet order = new DataSet();
            order.Tables.Add(Table("OrderNo, MembID, GrouID, TransType, Status", "N-1", 5, 2, 1, "Pending"));
            order.Tables.Add(Table("ProdCode, Amount", "P1", 1000, "P2", 2000));
            return int.Parse(bl.SaveNSEOrderDeta(order));
        }

        [Fact]
        public void OrderIsSavedUpdatedAndReadBack()
        {
            int orderID = SaveOrder();
            DataSet saved = bl.GetNSEPurchaseMasterRow(5, orderID.ToString(), 2);
            Assert.Equal("N-1", saved.Tables[0].Rows[0]["OrderNo"]);
            Assert.Equal(2, saved.Tables[1].Rows.Count);
            // The second detail's ID is read as a long before it is narrowed to int for the
            // payment update.
            long detailID = (long)saved.Tables[1].Rows[1]["OrderDetaID"];

            Assert.True(bl.UpdateNSEPaymentInfo(orderID, (int)detailID, "PAY9"));
            Assert.True(bl.UpdateNSECustomerOrderConfirmation("N-1", 1));
            // The status, IIN and payment data go to the order and to the detail line named by
            // detailID.
            bl.UpdateNSEOrderStatus(orderID.ToString(), "IIN7", "Accepted", "R1", "ok", "T1", detailID.ToString(), "http://pay", 1);
            Assert.Equal("1", bl.UpdateNSEACHData(new DBParameters { { "OrderID", orderID }, { "ACHMandID", "UMRN1" } }));

            DataSet placed = bl.GetNSEPlacedOrderDetail(orderID, 1);
            Assert.Equal("IIN7", placed.Tables[0].Rows[0]["NSEIIN"]);
            Assert.Equal("UMRN1", placed.Tables[0].Rows[0]["ACHMandID"]);
            Assert.Equal(1L, placed.Tables[0].Rows[0]["CustConf"]);
            // The payment reference set on the second detail finds it with status Accepted. Only
            // one of the two details ends up Accepted.
            DataTable detail = bl.GetDetailsData(new DBParameters { { "PaymRefNo", "PAY9" } }).Tables[0];
            Assert.Equal("Accepted", detail.Rows[0]["Status"]);
            Assert.Equal("IIN7", detail.Rows[0]["NSEIIN"]);
            Assert.Single(bl.GetNSEPurchaseDetails(new DBParameters { { "OrderNo", "N-1" } }).Tables[1].Select("Status = 'Accepted'"));
            // Changing the last argument from 1 to 2 returns no order row.
            Assert.Empty(bl.GetNSEPlacedOrderDetail(orderID, 2).Tables[0].Rows);

            dataLib.ExecuteNonQuery("INSERT INTO NSE_FundMinAmt (ProdCode, TrxnType, SubTrxnType, MinAmt) VALUES ('P1', 'P', 'N', 500), ('P1', 'S', 'N', 100)");
            // Transaction type S with subtype N selects the 100 row, not the 500 row of type P for
            // the same product.
            Assert.Equal(100.0, bl.GetNSEMinAmt(2, 5, "P1", "S", "N").Rows[0]["MinAmt"]);
        }

        [Fact]
        public void OrderStatusChangeIsSeenInTheOrderList()
        {
            // SaveData returns the new order ID as a string. Changing the status moves the order
            // out of the Pending list and into the Placed list.
            int orderID = int.Parse(bl.SaveData(new DBParameters { { "OrderNo", "N-2" }, { "MembID", 5 }, { "GrouID", 2 }, { "Status", "Pending" } }));
            Assert.Single(bl.GetNSEOrdersData(2, 5, "Pending").Rows);

            bl.UpdateNSEOrderStatus(new DBParameters { { "OrderID", orderID }, { "Status", "Placed" } });

            Assert.Empty(bl.GetNSEOrdersData(2, 5, "Pending").Rows);
            Assert.Equal(orderID, (long)bl.GetNSEOrdersData(2, 5, "Placed").Rows[0]["OrderID"]);
        }

        [Fact]
        public void InvestorRegistrationIsKeptByIIN()
        {
            dataLib.ExecuteNonQuery("INSERT INTO NSE_TaxStat (TaxStatID, TaxStatCode, Description) VALUES (1, '01', 'Individual'), (2, '02', 'Minor'); "
                + "INSERT INTO NSE_CustRegi (NSECustRegiID, MembID, NSEIIN, TaxStatID, Status) VALUES (3, 5, 'IIN1', 1, 'Pending')");
            Assert.Equal("Minor", bl.GetNsetaxstatus("Minor").Rows[0]["Description"]);

            // Status, document status and tax status are all changed by IIN, and tax status ID 2
            // then reads back as code 02. DeleteIIN takes registration ID 3 as a string.
            bl.UpdateNSEIINStatus(new DBParameters { { "NSEIIN", "IIN1" }, { "Status", "Active" } });
            bl.UpDateNSECustomerDcoumentStaus("IIN1");
            Assert.True(bl.UpdateNSETaxstatusid("IIN1", 2));
            DataRow investor = bl.GETIIN().Rows[0];
            Assert.Equal("Active", investor["Status"]);
            Assert.Equal(1L, investor["DocuStatus"]);
            Assert.Equal("02", bl.GetWMtaxstatus("IIN1").Rows[0]["TaxStatCode"]);

            bl.DeleteIIN("3");
            Assert.Empty(bl.GETIIN().Rows);
        }

        [Fact]
        public void IsINNExistsAnswersBothWays()
        {
            dataLib.ExecuteNonQuery("INSERT INTO NSE_CustRegi (MembID, NSEIIN) VALUES (5, 'IIN1')");
            Assert.True(bl.IsINNExists("IIN1"));
            Assert.False(bl.IsINNExists("IIN2"));
        }

        [Fact]
        public void MandateIsSavedAndReadWithItsInvestor()
        {
            dataLib.ExecuteNonQuery("INSERT INTO NSE_CustRegi (MembID, NSEIIN, ClieName) VALUES (5, 'IIN1', 'Asha Rao')");
            bl.SaveNSEMandateRegistration(Table("MembID, NSEIIN, AccoNumb, IFSCCode, Amount", 5, "IIN1", "1234", "HDFC0001", 50000));

            // ID 1 is the first mandate saved in a fresh database, and the read brings the
            // investor's name through the IIN.
            DataRow mandate = bl.GetNSECustomerMandateData(1).Tables[0].Rows[0];
            Assert.Equal("1234", mandate["AccoNumb"]);
            Assert.Equal("Asha Rao", mandate["ClieName"]);
        }

        [Fact]
        public void BankDetailsAreSavedAndFound()
        {
            DataTable saved = bl.SaveAdditionalBank(new DBParameters { { "MembID", 5 }, { "AccoNumb", "111" }, { "IFSCCode", "SBIN01" }, { "BankName", "SBI" } });
            Assert.Equal("SBI", saved.Rows[0]["BankName"]);
            Assert.True(bl.SaveNSEIINBankDetails(new DBParameters { { "MembID", 5 }, { "NSEIIN", "IIN1" }, { "AccoNumb", "222" }, { "IFSCCode", "SBIN01" } }));

            // The lookup matches account, IFSC and member together, so account 111 of member 5 is
            // not found under member 6.
            Assert.Equal("IIN1", bl.GetNSEMembBankDetails("222", "SBIN01", 5).Tables[0].Rows[0]["NSEIIN"]);
            Assert.Empty(bl.GetNSEMembBankDetails("111", "SBIN01", 6).Tables[0].Rows);
        }

        [Fact]
        public void MastersAreListedAsTheirArgumentsSelect()
        {
            dataLib.ExecuteNonQuery("INSERT INTO NSE_AMC (AMCID, AMCCode, AMCName) VALUES (1, 'H', 'HDFC'), (2, 'S', 'SBI'); INSERT INTO NSE_DistAMC_Map VALUES (9, 2); "
                + "INSERT INTO NSE_Master (MastType, MastCode, MastDesc) VALUES (1, 'SB', 'Savings'), (2, 'IN', 'India')");

            // "All" lists every AMC, while "Dist" keeps only those mapped to distributor 9.
            Assert.Equal(2, bl.GetNSEAMCList("All", 9).Rows.Count);
            Assert.Equal("SBI", bl.GetNSEAMCList("Dist", 9).Rows[0]["AMCName"]);
            Assert.Single(bl.GetNSEAMCList("Dist", 9).Rows);
            Assert.Equal("India", bl.GetNSEMaster(2).Rows[0]["MastDesc"]);
        }
    }
}
