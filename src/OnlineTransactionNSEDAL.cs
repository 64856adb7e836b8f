using System;
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.MFWE
{
    public class OnlineTransactionNSEDAL : DALBase, IOnlineTransactionNSEDAL
    {
        public OnlineTransactionNSEDAL(DataLib datalib) : base(datalib)
        {
        }

        public string SaveData(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public bool UpdateNSEPaymentInfo(int orderID, int orderDetailID, string paymentRefNo)
        {
            throw new NotImplementedException();
        }

        public bool UpdateNSECustomerOrderConfirmation(string OrderNo, int Status)
        {
            throw new NotImplementedException();
        }

        public void UpdateNSEOrderStatus(string nseOrderID, string nseIIN, string nseStatus, string nseRefID, string nseRemark, string nseTranID, string nseOrderDetailID, string paymentURL, int Isotp = 0, int Isvalidateotp = 0)
        {
            throw new NotImplementedException();
        }

        public DataSet GetNSECustomerMandateData(int mandateID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetDetailsData(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public void UpDateNSECustomerDcoumentStaus(string nseIIN)
        {
            throw new NotImplementedException();
        }

        public DataTable GetNSEAMCList(string callFrom, int distID)
        {
            throw new NotImplementedException();
        }

        public void SaveNSEMandateRegistration(DataTable CustomerDetails)
        {
            throw new NotImplementedException();
        }

        public DataTable GetNSEMaster(int type)
        {
            throw new NotImplementedException();
        }

        public string SaveNSEOrderDeta(DataSet dsPurchaseDetail)
        {
            throw new NotImplementedException();
        }

        public DataSet GetNSEPurchaseMasterRow(int membID, string nseOrderID, int grouID)
        {
            throw new NotImplementedException();
        }

        public bool IsINNExists(string INN)
        {
            throw new NotImplementedException();
        }

        public DataTable GetNSEOrdersData(int groupID, int membID, string Status)
        {
            throw new NotImplementedException();
        }

        public DataSet GetNSEPurchaseDetails(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public string UpdateNSEACHData(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataSet GetNSEPlacedOrderDetail(int OrderID, int TransType)
        {
            throw new NotImplementedException();
        }

        public void UpdateNSEIINStatus(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public void UpdateNSEOrderStatus(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataTable GETIIN()
        {
            throw new NotImplementedException();
        }

        public DataTable GetNSEMinAmt(int groupID, int membID, string Product_Code, string Trxn_type, string Sub_trxn_type)
        {
            throw new NotImplementedException();
        }

        public void DeleteIIN(string NSECustRegiID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetNsetaxstatus(string description)
        {
            throw new NotImplementedException();
        }

        public DataTable GetWMtaxstatus(string IINNO)
        {
            throw new NotImplementedException();
        }

        public bool UpdateNSETaxstatusid(string nseiin, int taxstatusid)
        {
            throw new NotImplementedException();
        }

        public DataTable SaveAdditionalBank(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataSet GetNSEMembBankDetails(string BankNumber, string Bankifsccodes, int membids)
        {
            throw new NotImplementedException();
        }

        public bool SaveNSEIINBankDetails(DBParameters Parameters)
        {
            throw new NotImplementedException();
        }
    }
}
