/*
 * Forwards order, mandate, customer identifier, tax-status and bank-detail requests to a
 * data-access object and returns its result unchanged, adding no rules of its own. Each public
 * method asks the private GetDALObject helper for the object registered under
 * DALClassList.OnlineTransactionNSEDAL, casts it to IOnlineTransactionNSEDAL, stores it in the
 * shared field, and then calls the data-layer method of the same name with the same arguments. The
 * only state kept between calls is the DataLib given to the constructor, which every new factory
 * receives. The cached data-access field is reassigned on each call, so no method depends on an
 * earlier call having run. Exceptions from the factory, the cast or the data layer reach the
 * caller with their original stack, because every catch block only rethrows.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MFWE;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE;
using Bralerio.Shared;
using Bralerio.Shared.CommonLibrary;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MFWE
{
    public class OnlineTransactionNSEBL
    {
        /// <summary>
        /// Every public method sets this before it reads it, so it only ever holds the object
        /// fetched by the most recent call.
        /// </summary>
        private IOnlineTransactionNSEDAL iOnlineTransactionDAL = null;
        /// <summary>
        /// Set once by the constructor and never changed, so a null passed in is handed on
        /// unchanged to every factory this class builds.
        /// </summary>
        private DataLib dataLibrary = null;

        /// <summary>
        /// Only stores the data library; no factory or data-access object is created until the
        /// first public method runs.
        /// </summary>
        public OnlineTransactionNSEBL(DataLib datalib)
        {
            try
            {
                dataLibrary = datalib;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to create DAL class object.
        /// </summary>
        /// <returns>object of DAL class</returns>
        private object GetDALObject(DALClassList dalClassList)
        {
            // Declared outside the try block so the finally block can reach it and clear it.
            MFWEDALFactory objMFWEFactory = null;
            try
            {
                // A new factory is built for every lookup from the stored data library, so no
                // factory instance is shared between requests.
                objMFWEFactory = new MFWEDALFactory(dataLibrary);

                // The result is typed as object, so callers must cast it; if the registered type
                // does not implement the expected interface, the caller's explicit cast throws
                // InvalidCastException.
                return objMFWEFactory.GetDALObject(dalClassList);
            }
            catch
            {
                throw;
            }
            finally
            {
                // This runs after the return value has already been computed, so it only clears
                // the local reference and does not change what is returned.
                objMFWEFactory = null;

            }
        }

        /// <summary>
        /// Save Order Data Data.
        /// </summary>
        public string SaveData(DBParameters parameters)
        {
            try
            {
                // Every method below repeats this lookup and explicit cast before making its
                // single data-layer call.
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);

                // Whatever string the data layer produces, including null, is passed straight back
                // to the caller.
                return iOnlineTransactionDAL.SaveData(parameters);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Update Payment Ref Number Data.
        /// </summary>
        public bool UpdateNSEPaymentInfo(int orderID, int orderDetailID, string paymentRefNo)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The three identifiers are forwarded in the same order, and the data layer's bool
                // becomes this method's result without any further check.
                return iOnlineTransactionDAL.UpdateNSEPaymentInfo(orderID, orderDetailID, paymentRefNo);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Update NSE customer order confirmation 
        /// </summary>
        public bool UpdateNSECustomerOrderConfirmation(string OrderNo, int Status)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);

                // The order number and the integer status are passed through untouched; any
                // meaning of particular status values lies in the data layer.
                return iOnlineTransactionDAL.UpdateNSECustomerOrderConfirmation(OrderNo, Status);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Update NSE OrderDetail
        /// </summary>
        public void UpdateNSEOrderStatus(string nseOrderID, string nseIIN, string nseStatus, string nseRefID, string nseRemark, string nseTranID, string nseOrderDetailID, string paymentURL, int Isotp=0,int Isvalidateotp=0)
        {
            try
            {
                // The two trailing flags default to 0 in the signature, so a caller that omits
                // them still sends 0 for both to the data layer.
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);

                // The method is void, so the caller learns nothing about the outcome except
                // through an exception.
                iOnlineTransactionDAL.UpdateNSEOrderStatus(nseOrderID, nseIIN, nseStatus, nseRefID, nseRemark, nseTranID, nseOrderDetailID, paymentURL, Isotp, Isvalidateotp);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Get NSE Customer Mandate Data.
        /// </summary>
        public DataSet GetNSECustomerMandateData(int mandateID)
        {
           
            // Starts as null and is replaced by the data layer's result; on failure the exception
            // leaves the method before any return happens.
            DataSet dsRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                dsRetVal = iOnlineTransactionDAL.GetNSECustomerMandateData(mandateID);

                return dsRetVal;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Gets details data
        /// </summary>
        /// <param name="parameters">parameters</param>           
        public DataSet GetDetailsData(DBParameters parameters)
        {
           
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The DataSet is returned directly, so a null from the data layer reaches the
                // caller as null.
                return iOnlineTransactionDAL.GetDetailsData(parameters);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        /// <summary>
        /// The method returns nothing, so only an exception tells the caller that the status update
        /// did not complete.
        /// </summary>
        public void UpDateNSECustomerDcoumentStaus(string nseIIN)
        {
           
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                iOnlineTransactionDAL.UpDateNSECustomerDcoumentStaus(nseIIN);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public DataTable GetNSEAMCList(string callFrom, int distID)
        {
            DataTable dtRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // callFrom and distID are forwarded unchanged; this class applies no filtering of
                // its own on either value.
                dtRetVal = iOnlineTransactionDAL.GetNSEAMCList(callFrom, distID);

                return dtRetVal;
            }
            catch
            {
                throw;
            }

        }

        public bool SaveNSEMandateRegistration(DataTable CustomerDetails)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The data layer's result, if there is one, is not captured here.
                iOnlineTransactionDAL.SaveNSEMandateRegistration(CustomerDetails);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
            // Reached whenever the call above did not throw, so this method never returns false.
            return true;
        }

        public DataTable GetNSEMaster(int type)
        {
            DataTable dtRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The integer type code is passed as is; this class gives it no meaning and does
                // no range check.
                dtRetVal = iOnlineTransactionDAL.GetNSEMaster(type);

                return dtRetVal;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public string SaveNSEOrderDeta(DataSet dsPurchaseDetail)
        {
            string RetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The whole purchase DataSet is handed over as one object, and the string the data
                // layer returns is passed back unchanged.
                RetVal = iOnlineTransactionDAL.SaveNSEOrderDeta(dsPurchaseDetail);

                return RetVal;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public DataSet GetNSEPurchaseMasterRow(int membID, string nseOrderID, int grouID)
        {
            DataSet dsRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The member, order and group keys are forwarded in the same order as they arrive.
                dsRetVal = iOnlineTransactionDAL.GetNSEPurchaseMasterRow(membID, nseOrderID, grouID);

                return dsRetVal;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public bool IsINNExists(string INN)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The bool answer comes entirely from the data layer; nothing here trims the
                // string or checks it for null or empty.
                return iOnlineTransactionDAL.IsINNExists(INN);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }


        public DataTable GetNSEOrdersData(int groupID, int membID, string Status)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The status filter is passed as a raw string, so any matching rules depend on the
                // data layer.
                return iOnlineTransactionDAL.GetNSEOrdersData(groupID, membID, Status);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Gets NSE purchase details
        /// </summary>
        /// <param name="parameters">parameters</param>           
        public DataSet GetNSEPurchaseDetails(DBParameters parameters)
        {
            // Held in a local only so the finally block below has something to clear.
            DataSet dsRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);

                dsRetVal = iOnlineTransactionDAL.GetNSEPurchaseDetails(parameters);

                return dsRetVal;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing this has no effect on the caller: the return statement has already
                // evaluated dsRetVal, so the caller still gets the DataSet the data layer
                // produced.
                dsRetVal = null;
            }
        }

        /// <summary>
        /// UpdateNSEACHData
        /// </summary>
        /// <param name="parameters">parameters</param>           
        public string UpdateNSEACHData(DBParameters parameters)
        {

            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);

                // The string result of the ACH update is returned directly, with no local variable
                // and no post-processing.
                return iOnlineTransactionDAL.UpdateNSEACHData(parameters);

            }
            catch
            {
                throw;
            }
            finally
            {

            }

        }

        public DataSet GetNSEPlacedOrderDetail(int OrderID, int TransType)
        {
            DataSet dsRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // OrderID and TransType are forwarded as given; this class does not check either
                // value before the lookup.
                dsRetVal = iOnlineTransactionDAL.GetNSEPlacedOrderDetail(OrderID, TransType);

                return dsRetVal;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// UpdateNSEIINStatus
        /// </summary>
        /// <param name="parameters">parameters</param>           
        public void UpdateNSEIINStatus(DBParameters parameters)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // Void pass-through; the DBParameters bag is handed over as it is, so the data
                // layer decides which keys are required.
                iOnlineTransactionDAL.UpdateNSEIINStatus(parameters);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        /// <summary>
        /// UpdateNSEOrderStatus
        /// </summary>
        /// <param name="parameters">parameters</param>           
        public void UpdateNSEOrderStatus(DBParameters parameters)
        {
            // This single-argument overload is chosen when a DBParameters bag is passed; the
            // ten-argument overload above is chosen when separate values are passed.
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                iOnlineTransactionDAL.UpdateNSEOrderStatus(parameters);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public DataTable GETIIN()
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // Takes no filter, so any selection of rows is made entirely by the data layer.
                return iOnlineTransactionDAL.GETIIN();
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public DataTable GetNSEMinAmt(int groupID, int membID, string Product_Code, string Trxn_type, string Sub_trxn_type)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // All five values are forwarded in signature order; the product and transaction
                // codes stay strings and are not checked here.
                return iOnlineTransactionDAL.GetNSEMinAmt(groupID, membID, Product_Code, Trxn_type, Sub_trxn_type);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public void DeleteIIN(string NSECustRegiID)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The identifier stays a string even though it is named like a registration ID,
                // and it is forwarded without any parsing.
                iOnlineTransactionDAL.DeleteIIN(NSECustRegiID);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public DataTable GetNsetaxstatus(string description)
        {
            DataTable dtRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The description text is the only lookup key and is forwarded unchanged.
                dtRetVal = iOnlineTransactionDAL.GetNsetaxstatus(description);

                return dtRetVal;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }
        
        public DataTable GetWMtaxstatus(string IINNO)
        {
            DataTable dtRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The identifier string is forwarded without being checked for null or empty.
                dtRetVal = iOnlineTransactionDAL.GetWMtaxstatus(IINNO);

                return dtRetVal;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public bool UpdateNSETaxstatusid(string nseiin, int taxstatusid)
        {
            // The initial false is never returned: either the data layer's answer replaces it or
            // an exception leaves the method.
            bool retVal = false;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                retVal = iOnlineTransactionDAL.UpdateNSETaxstatusid(nseiin, taxstatusid);

                return retVal;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public DataTable SaveAdditionalBank(DBParameters parameters)
        {
            DataTable dtRetVal = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // A save that returns a DataTable; the data layer decides which rows it contains,
                // and the table is passed back unchanged.
                dtRetVal = iOnlineTransactionDAL.SaveAdditionalBank(parameters);

                return dtRetVal;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public DataSet GetNSEMembBankDetails(string BankNumber, string Bankifsccodes, int membids)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // Account number, IFSC code and member ID are forwarded in this order to match the
                // data layer's signature.
                return iOnlineTransactionDAL.GetNSEMembBankDetails(BankNumber, Bankifsccodes, membids);

            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        public bool SaveNSEIINBankDetails(DBParameters Parameters)
        {
            bool retVal = false;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionNSEDAL)this.GetDALObject(DALClassList.OnlineTransactionNSEDAL);
                // The bool from the data layer becomes the result; the false set above is used
                // only if the assignment never completes, in which case an exception is thrown
                // instead.
                retVal = iOnlineTransactionDAL.SaveNSEIINBankDetails(Parameters);

                return retVal;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

    }
}
