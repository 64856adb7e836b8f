/*
 * Runs purchase orders through OnlineTransactionBL against the database that dataLib reaches. For
 * each test, the constructor seeds two customers of group 2 and fund 10. SaveOrder is the common
 * way in. The long test saves two orders, reads them through many query methods, changes
 * confirmation, payment, UPI, parent and status, then deletes them. Its asserts depend on that
 * order of calls. The other tests cover BSE confirmation, the order log, and cheques gathered onto
 * challans.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Backend.Tests
{
    public class OrderTests : DatabaseTest
    {
        /// <summary>
        /// Set in the constructor, which xUnit runs again for every test, so no test sees another
        /// test's OnlineTransactionBL.
        /// </summary>
        private OnlineTransactionBL bl;

        public OrderTests()
        {
            bl = new OnlineTransactionBL(dataLib);
            // Customer 4 belongs to member 5 and customer 6 to member 7, both in group 2. Fund 10
            // is the only fund row. Later asserts on member, group, email and fund name rely on
            // these rows.
            dataLib.ExecuteNonQuery("INSERT INTO BSE_CustRegi (CustRegiID, MembID, GrouID, ClieApplName1, Email) VALUES (4, 5, 2, 'Asha', 'asha@x.in'), (6, 7, 2, 'Ravi', 'ravi@x.in'); "
                + "INSERT INTO BSE_Fund (FundID, FundName, SchemeCode) VALUES (10, 'Top 100', 'T100')");
        }

        /// <summary>
        /// Column list shared by every order row passed to SavePuchaseDetails.
        /// </summary>
        private const string Order = "OrderNo, MembID, GrouID, CustRegiID, TransType, PaymMode, FundID, Amount";

        private int SaveOrder(string orderNo, string paymMode = "Net")
        {
            // The sixteen values form two rows under one order number for member 5, group 2 and
            // customer 4: 1000 in fund 10 and 500 in fund 11, which has no fund row. The returned
            // string is parsed as the new order ID.
            return int.Parse(bl.SavePuchaseDetails(Table(Order, orderNo, 5, 2, 4, "P", paymMode, 10, 1000, orderNo, 5, 2, 4, "P", paymMode, 11, 500)));
        }

        [Fact]
        public void PurchaseOrderIsSavedReadUpdatedAndDeleted()
        {
            int orderID = SaveOrder("O-1");
            // The second order differs only in payment mode, so the mandate read below can tell
            // the two orders apart.
            int mandateOrderID = SaveOrder("O-2", "Mandate");

            DataSet saved = bl.GetPurchaseDetailsByOrderID(orderID.ToString());
            Assert.Equal("O-1", saved.Tables[0].Rows[0]["OrderNo"]);
            Assert.Equal(2, saved.Tables[1].Rows.Count);
            // Both orders are in the Cart view for customer 4. After O-1 is confirmed further
            // down, only one is left.
            Assert.Equal(2, bl.GetPurchaseDetails(5, "4", "Cart").Tables[0].Rows.Count);
            // The cast unboxes OrderID as long, so the column must come back as a 64-bit value for
            // the comparison with the int ID to work.
            Assert.Equal(mandateOrderID, (long)bl.GetPurchaseDetailsForMandate(5, "4", "All").Tables[0].Rows[0]["OrderID"]);
            // Four detail rows: two orders of two rows each for member 5.
            Assert.Equal(4, bl.GetPurchaseDetails(new DBParameters { { "MembID", 5 } }).Tables[1].Rows.Count);
            Assert.Equal("Top 100", bl.GetPurchaseDetailsWmpro(new DBParameters { { "OrderNo", "O-1" } }).Tables[0].Rows[0]["FundName"]);
            Assert.Single(bl.GetPurchaseDetailsHistory(5, "4", orderID).Tables[0].Rows);
            Assert.Equal("asha@x.in", bl.GetBSEOrderPlacementData(orderID.ToString()).Tables[2].Rows[0]["Email"]);
            // Sorting by OrderID DESC puts the later order, O-2, first.
            Assert.Equal("O-2", bl.GetBSEInvestorOrderDeta(2, 1, 1, "TransType = 'P'", "OrderID DESC").Rows[0]["OrderNo"]);
            Assert.Equal("Asha", bl.GetClientEmailIfo("O-1").Rows[0]["ClieApplName1"]);
            Assert.Equal(2, bl.GetBSEEmailList("2", "Group").Rows.Count);
            Assert.Equal("ravi@x.in", bl.GetBSEEmailList("7", "Member").Rows[0]["Email"]);
            DataSet page = bl.GetCustomerOrderList(5, 2, 1, "2000-01-01", "2999-12-31");
            Assert.Equal("O-1", page.Tables[0].Rows[0]["OrderNo"]);
            // TotalRows is compared with 2L because Assert.Equal on a boxed value needs the same
            // type, and a boxed int would not equal a long.
            Assert.Equal(2L, page.Tables[1].Rows[0]["TotalRows"]);

            Assert.True(bl.UpdateCustomerOrderConfirmation("O-1", 1));
            Assert.Single(bl.GetPurchaseDetails(5, "4", "Cart").Tables[0].Rows);
            Assert.Equal("1", bl.UpdateBSESPaymentStatus(new DBParameters { { "OrderNo", "O-1" }, { "PaymStatus", "Paid" } }));
            Assert.Equal("UPI-9", bl.UpdateUPIDetails(new DBParameters { { "OrderNo", "O-1" }, { "UPIID", "UPI-9" } }).Tables[0].Rows[0]["UPIID"]);
            Assert.Equal(mandateOrderID, (long)bl.UpdateChildOrder(new DBParameters { { "OrderID", mandateOrderID }, { "ParentOrderID", orderID } }).Tables[0].Rows[0]["OrderID"]);
            // O-2 is cancelled by order number and O-1 is placed by order ID. The read by status
            // then finds O-1 for transaction type P but nothing for R.
            Assert.True(bl.UpdateOrderStatuss(Table("OrderNo, Status", "O-2", "Cancelled")));
            Assert.True(bl.UpdateClientOrderStatus(Table("OrderID", orderID), "Placed"));
            Assert.Equal("Placed", bl.GetBSEOrdersData(2, 5, "Placed", "P").Rows[0]["Status"]);
            Assert.Empty(bl.GetBSEOrdersData(2, 5, "Placed", "R").Rows);

            // The mandate order and O-1 are deleted through two different methods, and afterwards
            // member 5 has no detail rows.
            Assert.True(bl.DeletePuchaseDetails(mandateOrderID.ToString()));
            Assert.True(bl.DeletePurchaseOrderDetails(orderID.ToString()));
            Assert.Empty(bl.GetPurchaseDetails(new DBParameters { { "MembID", 5 } }).Tables[1].Rows);
            // NSE order 3 is inserted directly so the NSE delete has a row to remove.
            dataLib.ExecuteNonQuery("INSERT INTO NSE_OrdeMast (OrderID) VALUES (3)");
            Assert.True(bl.DeleteOnlinePurchaseDetails("3"));
        }

        [Fact]
        public void BSEConfirmationIsSeenInTheOrderStatus()
        {
            int orderID = SaveOrder("O-1");
            // Nothing is pending until the customer confirms O-1.
            Assert.Empty(bl.GetBSEPendingOrderDeta().Rows);
            bl.UpdateCustomerOrderConfirmation("O-1", 1);
            Assert.Single(bl.GetBSEPendingOrderDeta().Rows);
            // Both detail rows of O-1 show as pending for member 5.
            Assert.Equal(2, bl.GetBSEPendingOrdersDetails(new DBParameters { { "MembID", 5 } }).Tables[1].Rows.Count);

            Assert.True(bl.UpdateOrderConfirmationByBSE("O-1", 1, "REF1", "accepted", 1));
            // The unknown order number O-9 makes the update return false.
            Assert.False(bl.UpdateOrderConfirmationByBSE("O-9", 1, "REF9", "no order", 2));
            Assert.True(bl.UpdateOrderConfirmationByBSE_orderAgain("O-1", 1, "REF2", "placed again", 2));

            // Row 0 holds the first BSE reference and row 1 holds the remark from the orderAgain
            // call.
            DataTable status = bl.GetBSECurrentOrderStatus(orderID.ToString());
            Assert.Equal("REF1", status.Rows[0]["BSEOrderRefNo"]);
            Assert.Equal("placed again", status.Rows[1]["Remark"]);
            // Detail row 2 reads a PlacCount of 2 after the orderAgain call that passed 2 as its
            // last argument.
            Assert.Equal(2L, dataLib.ExecuteScalar("SELECT PlacCount FROM BSE_PurcOrdeDeta WHERE OrderDetaID = 2"));
        }

        [Fact]
        public void OrderLogIsWrittenAndRead()
        {
            // Two log rows are written in one call. The second one carries the fail response that
            // is read back below.
            Assert.True(bl.BseLogOrder(Table("OrderNo, Status, Response", "O-1", "Sent", "ok", "O-2", "Sent", "fail")));

            Assert.Equal("fail", bl.GetBseLogOrder(new DBParameters { { "OrderNo", "O-2" } }).Tables[0].Rows[0]["Response"]);
        }

        [Fact]
        public void ChequeOnAChallanIsNoLongerOffered()
        {
            // The cheques of 100, 200 and 300 for member 5 get IDs 1, 2 and 3 in order of saving,
            // and the challan below relies on those IDs.
            foreach (int amount in new[] { 100, 200, 300 })
            {
                Assert.True(bl.SaveChequeCollectionOrder(new DBParameters { { "MembID", 5 }, { "ChqNumb", "Q" + amount }, { "Amount", amount } }));
            }
            Assert.Equal(3, bl.GetBSEChequeChallanGeneration(new DBParameters { { "MembID", 5 } }).Tables[0].Rows.Count);

            // Cheques 1 and 2 go on challan CH1, so its total is 300 (100 + 200) and only Q300 is
            // still offered for a challan.
            Assert.True(bl.SaveBSEChequeDepositChallan(new DBParameters { { "ChalNumb", "CH1" }, { "ChequeIDs", "1, 2" } }));
            Assert.Equal("Q300", bl.GetBSEChequeChallanGeneration(new DBParameters { { "MembID", 5 } }).Tables[0].Rows[0]["ChqNumb"]);
            Assert.Equal(300.0, dataLib.ExecuteScalar("SELECT TotalAmt FROM BSE_ChqChal"));
            Assert.Equal(2, bl.GetBSEChequeCollectionDetails(new DBParameters { { "ChqChalID", 1 } }).Tables[0].Rows.Count);

            // Deleting challan 1 offers its two cheques again, and deleting cheque 3 removes Q300,
            // which leaves two. The empty parameter set reads them without a member filter.
            Assert.True(bl.DeleteBSEChequeDepositChallan("1"));
            Assert.True(bl.DeleteChequeCollectionOrder("3"));
            Assert.Equal(2, bl.GetBSEChequeChallanGeneration(new DBParameters()).Tables[0].Rows.Count);
        }
    }
}
