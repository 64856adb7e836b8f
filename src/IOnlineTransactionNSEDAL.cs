/*
 * Declares the NSE-side data operations: orders with their payment and status, mandates, IIN
 * registrations with tax status and banks, and master and minimum-amount lookups. Inputs arrive
 * either as separate scalars or as one DBParameters bag. Results come back as a DataTable, a
 * DataSet, a string, a bool or nothing.
 */
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE
{
    /// <summary>
    /// The data-access members that OnlineTransactionNSEBL calls, in the forms it calls them.
    /// </summary>
    public interface IOnlineTransactionNSEDAL
    {
        /// <summary>
        /// Takes its values by name in one DBParameters, so what it writes depends on the names the
        /// caller adds.
        /// </summary>
        string SaveData(DBParameters parameters);
        bool UpdateNSEPaymentInfo(int orderID, int orderDetailID, string paymentRefNo);
        bool UpdateNSECustomerOrderConfirmation(string OrderNo, int Status);
        /// <summary>
        /// The two trailing flags are optional and default to 0, so a call with only the eight
        /// strings compiles against this member.
        /// </summary>
        void UpdateNSEOrderStatus(string nseOrderID, string nseIIN, string nseStatus, string nseRefID, string nseRemark, string nseTranID, string nseOrderDetailID, string paymentURL, int Isotp = 0, int Isvalidateotp = 0);
        DataSet GetNSECustomerMandateData(int mandateID);
        DataSet GetDetailsData(DBParameters parameters);
        void UpDateNSECustomerDcoumentStaus(string nseIIN);
        DataTable GetNSEAMCList(string callFrom, int distID);
        void SaveNSEMandateRegistration(DataTable CustomerDetails);
        DataTable GetNSEMaster(int type);
        string SaveNSEOrderDeta(DataSet dsPurchaseDetail);
        DataSet GetNSEPurchaseMasterRow(int membID, string nseOrderID, int grouID);
        bool IsINNExists(string INN);
        DataTable GetNSEOrdersData(int groupID, int membID, string Status);
        DataSet GetNSEPurchaseDetails(DBParameters parameters);
        string UpdateNSEACHData(DBParameters parameters);
        DataSet GetNSEPlacedOrderDetail(int OrderID, int TransType);
        void UpdateNSEIINStatus(DBParameters parameters);
        /// <summary>
        /// This overload shares its name with the string form. C# picks between them by argument
        /// type, so a call with one DBParameters argument always lands here.
        /// </summary>
        void UpdateNSEOrderStatus(DBParameters parameters);
        DataTable GETIIN();
        DataTable GetNSEMinAmt(int groupID, int membID, string Product_Code, string Trxn_type, string Sub_trxn_type);
        void DeleteIIN(string NSECustRegiID);
        DataTable GetNsetaxstatus(string description);
        DataTable GetWMtaxstatus(string IINNO);
        bool UpdateNSETaxstatusid(string nseiin, int taxstatusid);
        DataTable SaveAdditionalBank(DBParameters parameters);
        DataSet GetNSEMembBankDetails(string BankNumber, string Bankifsccodes, int membids);
        bool SaveNSEIINBankDetails(DBParameters Parameters);
    }
}
