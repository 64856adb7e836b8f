/*
 * Reads and writes the NSE order tables, investor registrations, mandates, member bank accounts
 * and master lists through the base data-access class. An order is one row in NSE_OrdeMast with
 * detail rows in NSE_OrdeDeta joined on OrderID. The order is written first so that the id
 * InsertRow returns can be stamped on each detail row. Three order lookups share
 * GetOrderAndDetails and differ only in the SQL that picks the order ids and the parameters it
 * binds. Values reach the SQL written here as named parameters, not as text joined into the
 * statement.
 */
using System;
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.MFWE
{
    /// <summary>
    /// NSE orders and their detail rows, investor (IIN) registrations, mandates, bank details
    /// and the NSE masters.
    /// </summary>
    public class OnlineTransactionNSEDAL : DALBase, IOnlineTransactionNSEDAL
    {
        public OnlineTransactionNSEDAL(DataLib datalib) : base(datalib)
        {
        }

        #region Orders

        /// <summary>
        /// Inserts one order row from the given column values and returns the id as a string;
        /// unlike SaveNSEOrderDeta it writes no detail rows.
        /// </summary>
        public string SaveData(DBParameters parameters)
        {
            return InsertRow("NSE_OrdeMast", parameters).ToString();
        }

        /// <summary>
        /// The first table holds the order, the second its detail rows.
        /// </summary>
        public string SaveNSEOrderDeta(DataSet dsPurchaseDetail)
        {
            // Only the first row of the first table is read, so any further order rows in that
            // table are not saved. The returned value is used as the new order's id.
            int orderID = InsertRow("NSE_OrdeMast", RowValues(dsPurchaseDetail.Tables[0].Rows[0]));
            // The extra OrderID parameter goes with every detail row so each one points at the
            // order just inserted; this is why the order must be saved before its details.
            InsertRows("NSE_OrdeDeta", dsPurchaseDetail.Tables[1], new DBParameters { { "OrderID", orderID } });
            return orderID.ToString();
        }

        public DataSet GetNSEPurchaseMasterRow(int membID, string nseOrderID, int grouID)
        {
            // Matching on member and group as well as OrderID means an order id that belongs to
            // another member or group yields no order.
            return GetOrderAndDetails("SELECT OrderID FROM NSE_OrdeMast WHERE OrderID = @OrderID AND MembID = @MembID AND GrouID = @GrouID",
                new DBParameters { { "OrderID", nseOrderID }, { "MembID", membID }, { "GrouID", grouID } });
        }

        public DataTable GetNSEOrdersData(int groupID, int membID, string Status)
        {
            return SelectRows("NSE_OrdeMast", new DBParameters { { "GrouID", groupID }, { "MembID", membID }, { "Status", Status } }, "OrderID");
        }

        /// <summary>
        /// The orders whose columns equal the named parameters, with their detail rows.
        /// </summary>
        public DataSet GetNSEPurchaseDetails(DBParameters parameters)
        {
            // The same parameters both build the WHERE conditions and supply their values, so each
            // key must be a column of NSE_OrdeMast.
            return GetOrderAndDetails("SELECT OrderID FROM NSE_OrdeMast" + WhereClause("NSE_OrdeMast", parameters), parameters);
        }

        public DataSet GetNSEPlacedOrderDetail(int OrderID, int TransType)
        {
            // An order whose TransType differs from the one asked for is not returned, even when
            // the OrderID matches.
            return GetOrderAndDetails("SELECT OrderID FROM NSE_OrdeMast WHERE OrderID = @OrderID AND TransType = @TransType",
                new DBParameters { { "OrderID", OrderID }, { "TransType", TransType } });
        }

        /// <summary>
        /// The detail rows whose columns equal the named parameters, each with its order's number,
        /// member and IIN.
        /// </summary>
        public DataSet GetDetailsData(DBParameters parameters)
        {
            // The "d" alias puts the conditions on the detail table's columns, which matters
            // because OrderID exists on both joined tables. Ordering by OrderDetaID returns the
            // rows in a fixed order.
            return dataLibrary.ExecuteDataSet("SELECT d.*, m.OrderNo, m.MembID, m.NSEIIN FROM NSE_OrdeDeta d JOIN NSE_OrdeMast m ON m.OrderID = d.OrderID"
                + WhereClause("NSE_OrdeDeta", parameters, "d") + " ORDER BY d.OrderDetaID", parameters);
        }

        public bool UpdateNSEPaymentInfo(int orderID, int orderDetailID, string paymentRefNo)
        {
            // Matching OrderID as well as OrderDetaID stops a detail id from another order from
            // being changed. The result is true when at least one row was updated.
            return dataLibrary.ExecuteNonQuery("UPDATE NSE_OrdeDeta SET PaymRefNo = @PaymRefNo WHERE OrderID = @OrderID AND OrderDetaID = @OrderDetaID",
                new DBParameters { { "PaymRefNo", paymentRefNo }, { "OrderID", orderID }, { "OrderDetaID", orderDetailID } }) > 0;
        }

        public bool UpdateNSECustomerOrderConfirmation(string OrderNo, int Status)
        {
            // The Status argument is written to CustConf, not to the order's Status column, and
            // every order with this OrderNo is changed.
            return dataLibrary.ExecuteNonQuery("UPDATE NSE_OrdeMast SET CustConf = @Status WHERE OrderNo = @OrderNo",
                new DBParameters { { "Status", Status }, { "OrderNo", OrderNo } }) > 0;
        }

        /// <summary>
        /// NSE's answer for one detail row of the order: its status, reference, remark and
        /// transaction id on the row, the IIN, payment link and OTP flags on the order.
        /// </summary>
        public void UpdateNSEOrderStatus(string nseOrderID, string nseIIN, string nseStatus, string nseRefID, string nseRemark, string nseTranID, string nseOrderDetailID, string paymentURL, int Isotp = 0, int Isvalidateotp = 0)
        {
            // Both statements run in one call, the detail row first and then its order. IsOtp and
            // IsValiOtp are always written, so a caller that leaves out the last two arguments
            // sets both flags on the order back to 0. The number of rows changed is not returned.
            dataLibrary.ExecuteNonQuery("UPDATE NSE_OrdeDeta SET Status = @Status, NSERefID = @NSERefID, NSERemark = @NSERemark, NSETranID = @NSETranID "
                + "WHERE OrderID = @OrderID AND OrderDetaID = @OrderDetaID; "
                + "UPDATE NSE_OrdeMast SET NSEIIN = @NSEIIN, PaymURL = @PaymURL, IsOtp = @IsOtp, IsValiOtp = @IsValiOtp WHERE OrderID = @OrderID;",
                new DBParameters { { "Status", nseStatus }, { "NSERefID", nseRefID }, { "NSERemark", nseRemark }, { "NSETranID", nseTranID }, { "OrderID", nseOrderID },
                    { "OrderDetaID", nseOrderDetailID }, { "NSEIIN", nseIIN }, { "PaymURL", paymentURL }, { "IsOtp", Isotp }, { "IsValiOtp", Isvalidateotp } });
        }

        /// <summary>
        /// Sets the Status parameter on the order that OrderID names.
        /// </summary>
        public void UpdateNSEOrderStatus(DBParameters parameters)
        {
            dataLibrary.ExecuteNonQuery("UPDATE NSE_OrdeMast SET Status = @Status WHERE OrderID = @OrderID", parameters);
        }

        /// <summary>
        /// Sets the ACH columns given on the order that OrderID names, and returns the number of
        /// orders changed.
        /// </summary>
        public string UpdateNSEACHData(DBParameters parameters)
        {
            // OrderID is the key column, so the parameters must include it alongside the ACH
            // columns to set.
            return UpdateRows("NSE_OrdeMast", parameters, "OrderID").ToString();
        }

        public DataTable GetNSEMinAmt(int groupID, int membID, string Product_Code, string Trxn_type, string Sub_trxn_type)
        {
            // Only product code, transaction type and sub-type filter the minimum amounts.
            return SelectRows("NSE_FundMinAmt", new DBParameters { { "ProdCode", Product_Code }, { "TrxnType", Trxn_type }, { "SubTrxnType", Sub_trxn_type } });
        }

        /// <summary>
        /// Fixes the order and detail tables and their OrderID join, so callers only supply the
        /// SELECT that picks which order ids to return.
        /// </summary>
        private DataSet GetOrderAndDetails(string orderIDSelect, DBParameters parameters)
        {
            return GetMasterAndDetails("NSE_OrdeMast", "NSE_OrdeDeta", "OrderID", orderIDSelect, parameters);
        }

        #endregion

        #region Investors (IIN)

        public bool IsINNExists(string INN)
        {
            // COUNT(*) comes back as an object and is converted before testing, so any number of
            // registrations with this IIN counts as existing.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM NSE_CustRegi WHERE NSEIIN = @NSEIIN", new DBParameters { { "NSEIIN", INN } })) > 0;
        }

        public DataTable GETIIN()
        {
            // Registrations still without an IIN are left out, and the rest come back in
            // registration-id order.
            return dataLibrary.ExecuteDataTable("SELECT * FROM NSE_CustRegi WHERE NSEIIN IS NOT NULL ORDER BY NSECustRegiID");
        }

        /// <summary>
        /// Sets the columns given on the registration that NSEIIN names.
        /// </summary>
        public void UpdateNSEIINStatus(DBParameters parameters)
        {
            // NSEIIN serves as the key, so the parameters must carry it in addition to the columns
            // being set.
            UpdateRows("NSE_CustRegi", parameters, "NSEIIN");
        }

        public void DeleteIIN(string NSECustRegiID)
        {
            // Deletes by registration id, not by IIN.
            dataLibrary.ExecuteNonQuery("DELETE FROM NSE_CustRegi WHERE NSECustRegiID = @NSECustRegiID", new DBParameters { { "NSECustRegiID", NSECustRegiID } });
        }

        public void UpDateNSECustomerDcoumentStaus(string nseIIN)
        {
            // Every registration with this IIN has DocuStatus set to 1; nothing in this class sets
            // it back.
            dataLibrary.ExecuteNonQuery("UPDATE NSE_CustRegi SET DocuStatus = 1 WHERE NSEIIN = @NSEIIN", new DBParameters { { "NSEIIN", nseIIN } });
        }

        public DataTable GetNsetaxstatus(string description)
        {
            return SelectRows("NSE_TaxStat", new DBParameters { { "Description", description } });
        }

        /// <summary>
        /// The tax status that the investor's registration holds.
        /// </summary>
        public DataTable GetWMtaxstatus(string IINNO)
        {
            // The inner join returns no row when the registration's TaxStatID has no match in
            // NSE_TaxStat.
            return dataLibrary.ExecuteDataTable("SELECT c.NSEIIN, t.* FROM NSE_CustRegi c JOIN NSE_TaxStat t ON t.TaxStatID = c.TaxStatID WHERE c.NSEIIN = @NSEIIN",
                new DBParameters { { "NSEIIN", IINNO } });
        }

        public bool UpdateNSETaxstatusid(string nseiin, int taxstatusid)
        {
            // NSEIIN appears both as the key and among the parameters, so only TaxStatID is set.
            // The result is true when a registration was changed.
            return UpdateRows("NSE_CustRegi", new DBParameters { { "NSEIIN", nseiin }, { "TaxStatID", taxstatusid } }, "NSEIIN") > 0;
        }

        #endregion

        #region Mandates and banks

        public void SaveNSEMandateRegistration(DataTable CustomerDetails)
        {
            // Each row of the table is inserted as one mandate registration.
            InsertRows("NSE_MandRegi", CustomerDetails);
        }

        public DataSet GetNSECustomerMandateData(int mandateID)
        {
            // The left join keeps the mandate when no registration has its IIN; ClieName and
            // TaxStatID are then null.
            return dataLibrary.ExecuteDataSet("SELECT m.*, c.ClieName, c.TaxStatID FROM NSE_MandRegi m LEFT JOIN NSE_CustRegi c ON c.NSEIIN = m.NSEIIN "
                + "WHERE m.NSEMandRegiID = @NSEMandRegiID", new DBParameters { { "NSEMandRegiID", mandateID } });
        }

        /// <summary>
        /// Returns the bank row as saved.
        /// </summary>
        public DataTable SaveAdditionalBank(DBParameters parameters)
        {
            // The id from the insert is used as BankID to read the row back, so the caller gets
            // the stored row rather than the values it passed in.
            return SelectRows("NSE_MembBank", new DBParameters { { "BankID", InsertRow("NSE_MembBank", parameters) } });
        }

        public DataSet GetNSEMembBankDetails(string BankNumber, string Bankifsccodes, int membids)
        {
            // Account number, IFSC code and member must all match for a bank row to be returned.
            return dataLibrary.ExecuteDataSet("SELECT * FROM NSE_MembBank WHERE AccoNumb = @AccoNumb AND IFSCCode = @IFSCCode AND MembID = @MembID",
                new DBParameters { { "AccoNumb", BankNumber }, { "IFSCCode", Bankifsccodes }, { "MembID", membids } });
        }

        public bool SaveNSEIINBankDetails(DBParameters Parameters)
        {
            // Writes to the same table as SaveAdditionalBank but returns only whether the insert
            // gave back a positive id.
            return InsertRow("NSE_MembBank", Parameters) > 0;
        }

        #endregion

        #region Masters

        /// <summary>
        /// callFrom "Dist" lists the AMCs mapped to the distributor; any other value lists all.
        /// </summary>
        public DataTable GetNSEAMCList(string callFrom, int distID)
        {
            // When callFrom is not "Dist" the first test holds for every row, so all AMCs return
            // and distID plays no part. With "Dist" and distID 7, only AMCs mapped to distributor
            // 7 are listed.
            return dataLibrary.ExecuteDataTable("SELECT * FROM NSE_AMC WHERE @CallFrom <> 'Dist' OR AMCID IN (SELECT AMCID FROM NSE_DistAMC_Map WHERE DistID = @DistID) ORDER BY AMCName",
                new DBParameters { { "CallFrom", callFrom }, { "DistID", distID } });
        }

        public DataTable GetNSEMaster(int type)
        {
            // Returns the master entries whose MastType equals the given type.
            return SelectRows("NSE_Master", new DBParameters { { "MastType", type } }, "MastDesc");
        }

        #endregion
    }
}
