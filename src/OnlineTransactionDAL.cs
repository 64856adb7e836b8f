using System;
using System.Collections;
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.MFWE
{
    public class OnlineTransactionDAL : DALBase, IOnlineTransactionDAL
    {
        public OnlineTransactionDAL(DataLib datalib) : base(datalib)
        {
        }

        public DataTable GetBSEInvestorOrderDeta(int grouID, int fromPage, int tillPage, string whereClause, string orderByClause)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSELoginDetail(string ifaid, string clieCode)
        {
            throw new NotImplementedException();
        }

        public DataTable GetEUINNo(string arnCode)
        {
            throw new NotImplementedException();
        }

        public DataSet GetEUINNOMobileApp(int distID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetNSELoginDetail()
        {
            throw new NotImplementedException();
        }

        public DataTable GetNSEARNList()
        {
            throw new NotImplementedException();
        }

        public int CheckDuplicateMandateCustomer(int membID, string holdPatt, int regType, string accno, string BSEClieCode, int LogiDetaID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPendingBSERegistration()
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEPendingRegistrationData(int custRegiID, int LogiDetaID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEPendingRegistrationDataNew(int custRegiID, int LogiDetaID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEPendingRegistrationDataUsingMembID(int membID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBrokarageDetail(int fromPage, int tillPage, int arnID, int fundcateID, string OrderByClaus)
        {
            throw new NotImplementedException();
        }

        public DataTable GetServiceRequestMF(int RequID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMarketValue(int fundID, int foliID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSubBrokerARNInfo(string callFrom, string euinNo)
        {
            throw new NotImplementedException();
        }

        public DataSet GetSipdays(int amcID, int fundid = 0, string Frequency = "")
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEXSIPOrderDeta(string xsipOrderID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEPendingMandateData()
        {
            throw new NotImplementedException();
        }

        public bool DeleteXsipRegistrationData(int xsipID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFundMaxMinAmount(string schemeCode)
        {
            throw new NotImplementedException();
        }

        public bool DeleteCustomerMandateDetail(int mandateID)
        {
            throw new NotImplementedException();
        }

        public void UpdateBSECustRegiStatus(string clieCode, string status)
        {
            throw new NotImplementedException();
        }

        public bool UpdateXSIPCustomerOrderConfirmation(string xsipID, int Status, int LogiDetaID = 0)
        {
            throw new NotImplementedException();
        }

        public bool UpdateXSIPOrderConfirmationByBSE(string mandateid, int Status, string BSEOrderRefNo, string Remark, int xsiprefid)
        {
            throw new NotImplementedException();
        }

        public void UpdateBSEMandateRegiStatus(string mandRegiID, string status)
        {
            throw new NotImplementedException();
        }

        public void UpdateBSEMandateRegiStatus(string mandRegiID, string status, string bseMandateID, string MandRemark)
        {
            throw new NotImplementedException();
        }

        public void UpdateBSEMandateDocument(int mandateID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAMCsWithRegiCode()
        {
            throw new NotImplementedException();
        }

        public DataTable GetEUINNo()
        {
            throw new NotImplementedException();
        }

        public DataSet GetBSEOrderPlacementData(string OrderID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBSECustomerMandateData(int mandateID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetClientEmailIfo(string ClieOrderNo)
        {
            throw new NotImplementedException();
        }

        public DataTable Getarninfo()
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSESchemeCode(string SchemeName, decimal SchemeAmount)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSchemeCodeForRedem(string Type, string BSEAMCCode, string UniqueNo, string amount)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEXSIPRegistrationRow(int xsipID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSubBroker()
        {
            throw new NotImplementedException();
        }

        public DataTable GetMandateList(int membid)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMandateList(string BSEClieCode, int regType)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEAMCid(string amccode)
        {
            throw new NotImplementedException();
        }

        public string GetMaxClieCodeForBSEOfflineMode()
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEAMCList(string callFrom, int distID, string ClientCode = null)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEXSIPOrderStatusDetail(string xsipOrderID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetGroupMembData(int membID)
        {
            throw new NotImplementedException();
        }

        public string SaveRegistration(DataTable CustomerDetails, DataTable Documents)
        {
            throw new NotImplementedException();
        }

        public string SaveRegistrationNew(DataTable CustomerDetails, DataTable Documents)
        {
            throw new NotImplementedException();
        }

        public int SaveMandateRegistration(DataTable CustomerDetails, DataTable Documents)
        {
            throw new NotImplementedException();
        }

        public string SaveXSIPRegistration(DataTable xsipRegistration)
        {
            throw new NotImplementedException();
        }

        public bool UpdateCustomerOrderConfirmation(string OrderNo, int Status)
        {
            throw new NotImplementedException();
        }

        public bool UpdateOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            throw new NotImplementedException();
        }

        public DataSet GetRegistredCustomerDetails(int CustRegiId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetRegistredCustomerDetailsNew(int CustRegiId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteRegistredCustomerDetails(string CustRegiId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteNSERegistredCustomerDetails(string NSEIIN)
        {
            throw new NotImplementedException();
        }

        public string SavePuchaseDetails(DataTable PuchaseDetails)
        {
            throw new NotImplementedException();
        }

        public bool UpdateBSECustDocument(DataTable dtdocument)
        {
            throw new NotImplementedException();
        }

        public bool SaveBSEStarLoginData(DataTable dtSaveBSEData, int DefaMobiOrder, string Password, int ifaid, bool isOrderConfirm, DataTable dtempamcs, string deleteMemb)
        {
            throw new NotImplementedException();
        }

        public bool SaveNSELogiDeta(DataTable dtNSELogiDeta)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBSEStarLoginData()
        {
            throw new NotImplementedException();
        }

        public DataSet GetPurchaseDetails(int membID, string CustRegiId, string CallFrom)
        {
            throw new NotImplementedException();
        }

        public DataTable Getnavbyfundid(int FundID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEAMCCode(int AMCID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCustomerTableViewData(int membID, int CustRegiId, string Orderby)
        {
            throw new NotImplementedException();
        }

        public bool DeletePurchaseOrderDetails(string OrderId)
        {
            throw new NotImplementedException();
        }

        public bool UpdateClientRegiStatus(DataTable clientlist, string Status)
        {
            throw new NotImplementedException();
        }

        public void BSEBulkUpdateClientStatus(DataTable clientCode)
        {
            throw new NotImplementedException();
        }

        public void BSEBulkUpdateClientMandateStatus(DataTable clientCode)
        {
            throw new NotImplementedException();
        }

        public bool UpdateClientOrderStatus(DataTable Orderlist, string Status)
        {
            throw new NotImplementedException();
        }

        public bool CheckDuplicateBSEClientCode(string BSEClieCode)
        {
            throw new NotImplementedException();
        }

        public bool CheckDuplicateHoldingPattern(string HoldID, string TaxStatus, int MembID, string ClieApplName2, string ClieApplName3)
        {
            throw new NotImplementedException();
        }

        public bool CheckDuplicatePanNo(string PanNo, int MembID)
        {
            throw new NotImplementedException();
        }

        public DataSet CheckDuplicateCust(int MembID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetPurchaseDetailsByOrderID(string OrderID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetCustomerDataForBSE(int Regitype, int StartPage, int PageSize, int ExportType, string FromDate, string Todate)
        {
            throw new NotImplementedException();
        }

        public DataSet GetCustomerOrderList(int membID, int StartPage, int PageSize, string FromDate, string Todate)
        {
            throw new NotImplementedException();
        }

        public string GetBSEStateID(string stateCode)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSECurrentOrderStatus(string orderID)
        {
            throw new NotImplementedException();
        }

        public string GetBSEStateCode(int stateID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetPurchaseDetailsHistory(int membID, string CustRegiID, int OrderId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEOrdersData(int groupID, int membID, string Status, string Type = null)
        {
            throw new NotImplementedException();
        }

        public DataSet GetPurchaseDetails(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataSet GetPurchaseDetailsWmpro(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public bool DeleteOnlinePurchaseDetails(string NSEOrderID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteNSEMandateDetail(int mandateID)
        {
            throw new NotImplementedException();
        }

        public string SaveBSECustomer(DataTable CustomerDetails, string LogiDetaID, int UserID)
        {
            throw new NotImplementedException();
        }

        public string SaveBSECustomerNew(DataTable CustomerDetails, string LogiDetaID, int UserID)
        {
            throw new NotImplementedException();
        }

        public DataTable SaveBSEMandate(DataTable CustomerDetails)
        {
            throw new NotImplementedException();
        }

        public DataTable CheckBSEMandate(DataTable CustomerDetails)
        {
            throw new NotImplementedException();
        }

        public string UpdateBSESPaymentStatus(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEPendingOrderDeta()
        {
            throw new NotImplementedException();
        }

        public DataTable GetCustMobilePackName(int IFAID)
        {
            throw new NotImplementedException();
        }

        public int CheckDuplicateMandateID(string MandateID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEISIPOrderDeta(string xsipOrderID)
        {
            throw new NotImplementedException();
        }

        public bool UpdateISIPCustomerOrderConfirmation(string xsipID, int Status)
        {
            throw new NotImplementedException();
        }

        public string GetBSEFundMinAmt(int FundID, int Unique_No, bool IsSIP = false, string Frequency = "Monthly")
        {
            throw new NotImplementedException();
        }

        public DataTable GetFundReturnValue(int FundID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBSESIPCustomerMandateData(int MembID, string BSEClientCode)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSwitchShcemeCode(string Type, string AmcID, string UniqID, string Amt)
        {
            throw new NotImplementedException();
        }

        public string GetFundName(int FundID, string RegifundCode, string DividentType)
        {
            throw new NotImplementedException();
        }

        public string SaveISIPRegistration(DataTable xsipRegistration)
        {
            throw new NotImplementedException();
        }

        public bool UpdateKyc(int Membid, int RegiID, bool Kyc)
        {
            throw new NotImplementedException();
        }

        public bool UpdateOrderConfirmationByBSE_orderAgain(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            throw new NotImplementedException();
        }

        public bool UpdateFatcaDetailStatus(string membid, string status, string ResponseMsg, int StatFlag)
        {
            throw new NotImplementedException();
        }

        public bool SaveFatcaRegistration(DataTable customeFatcaDetails)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMandateListForEcr(int GroupID)
        {
            throw new NotImplementedException();
        }

        public string GetNewGroupCode(string groupCodePrefix)
        {
            throw new NotImplementedException();
        }

        public Hashtable AutoCreateMember(int NLLogID, int loginType, int userID, int createIn, string groupCode, string[] memberName, int invokedFrom, int IsGroupHead, int IsUnMap, DataRow row)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMandateListECR(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFundDetails(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEEmailList(string id, string CallFrom)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSESWPOrderStatusDetail(string swpOrderID)
        {
            throw new NotImplementedException();
        }

        public string SaveSWPRegistration(DataTable swpRegistration)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSESWPRegistrationRow(int swpOrderID)
        {
            throw new NotImplementedException();
        }

        public bool UpdateSWPCustomerOrderConfirmation(string swpID, int Status)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSESWPOrderDeta(string swpOrderID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteswpRegistrationData(int swpID)
        {
            throw new NotImplementedException();
        }

        public bool UpdateSWPOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSESTPOrderStatusDetail(string stpOrderID)
        {
            throw new NotImplementedException();
        }

        public string SaveSTPRegistration(DataTable stpRegistration)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSESTPRegistrationRow(int stpOrderID)
        {
            throw new NotImplementedException();
        }

        public bool UpdateSTPCustomerOrderConfirmation(string stpID, int Status)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSESTPOrderDeta(string stpOrderID)
        {
            throw new NotImplementedException();
        }

        public bool DeletestpRegistrationData(int stpID)
        {
            throw new NotImplementedException();
        }

        public bool UpdateSTPOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSELogiDeta()
        {
            throw new NotImplementedException();
        }

        public bool SaveBSECustLogiDetaMap(int RegiID, int LogiDetaID, int UserID, string Remark, string CheckedMembID)
        {
            throw new NotImplementedException();
        }

        public bool SaveBSECustLogiDetaMapByMemberID(int RegiID, int LogiDetaID, int UserID, string Remark, string CheckedMembID)
        {
            throw new NotImplementedException();
        }

        public bool UpdateBSEDocuStatLogiMap(int CustRegiID, int LogiDetaID, int DocuStatus, string DocuUploDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetEUINSubBroker()
        {
            throw new NotImplementedException();
        }

        public bool UpdateMandateFileBSE(int MandRegiID, string MandRemark = "")
        {
            throw new NotImplementedException();
        }

        public DataTable GetSubBrokerCodeForMobile(string EUINNo)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBSEAMCList_MyWealth(string callFrom, int distID, string ClientCode, int MembID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMandateList_MyWealth(string membid, int regType, int ecrwealth, string holdid, string bsecliecode)
        {
            throw new NotImplementedException();
        }

        public bool UpdateOrderStatus(DataTable dtOrderStatus)
        {
            throw new NotImplementedException();
        }

        public string CheckARNEntry(int LogiDetaID, int CustRegiID)
        {
            throw new NotImplementedException();
        }

        public bool SaveUpdateCustSign(string clientcode, string clientsign1, string clientsign2, string clientsign3)
        {
            throw new NotImplementedException();
        }

        public bool BseLogOrder(DataTable dtOrderStatus)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBseLogOrder(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public bool UpdateBSEXSIPOrderStatusDetail(string xsipOrderID, string status)
        {
            throw new NotImplementedException();
        }

        public DataTable GetISINDetails(string FundID)
        {
            throw new NotImplementedException();
        }

        public bool SaveVideoKycData(DataTable dtVideoKyc)
        {
            throw new NotImplementedException();
        }

        public bool UpdateLoginPassword(DataTable dtLogi)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSipFundDetails(int FundID, int Unique_No, string Frequency = "Monthly")
        {
            throw new NotImplementedException();
        }

        public bool CheckBSELogiDetaID(int LogiDetaID)
        {
            throw new NotImplementedException();
        }

        public DataSet CheckMandateIFSCCode(string IFSCCode)
        {
            throw new NotImplementedException();
        }

        public bool UpdateBSEDocStatus(DataTable dtDocStatus)
        {
            throw new NotImplementedException();
        }

        public DataTable GetLogiDetaIDByPAN(string PAN)
        {
            throw new NotImplementedException();
        }

        public bool SaveFinCirData(DataTable dtVideoKyc)
        {
            throw new NotImplementedException();
        }

        public DataSet GetFinCirData()
        {
            throw new NotImplementedException();
        }

        public DataSet GetRiskAppetiteData(DataTable dt)
        {
            throw new NotImplementedException();
        }

        public string GetBselogIDbyMem(int membid)
        {
            throw new NotImplementedException();
        }

        public string GetCustRegiID(string custid)
        {
            throw new NotImplementedException();
        }

        public bool CheckDuplicateBSECustLogiMap(string custid, string bselogiid)
        {
            throw new NotImplementedException();
        }

        public string GetBselogIDbyMembLogiID(int membid)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBSEPendingOrdersDetails(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBSEChequeCollectionDetails(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBSEChequeChallanGeneration(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public bool SaveChequeCollectionOrder(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public bool SaveBSEChequeDepositChallan(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public bool DeleteChequeCollectionOrder(string ChequeID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteBSEChequeDepositChallan(string ChequeChalanID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetSTPSipdays(string AMC_Code, string product_Code)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPendingMandateStatus()
        {
            throw new NotImplementedException();
        }

        public string GetBSEFundMinAmtSTP(int FundID, int Unique_No, bool IsSTP = false, string Frequency = "Monthly")
        {
            throw new NotImplementedException();
        }

        public DataSet GetSTpdays(int amcID, int fundid = 0, string Frequency = "")
        {
            throw new NotImplementedException();
        }

        public DataTable GetReinvesttag(string fundname)
        {
            throw new NotImplementedException();
        }

        public DataSet UpdateChildOrder(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataSet UpdateUPIDetails(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataTable GetIFSCBank(string IFSCCODE)
        {
            throw new NotImplementedException();
        }

        public DataSet VidioKycDetails(DBParameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataSet GetPurchaseDetailsForMandate(int membID, string CustRegiId, string CallFrom)
        {
            throw new NotImplementedException();
        }
    }
}
