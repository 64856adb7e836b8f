/*
 * Serves as a pass-through business layer: nearly every public method resolves an
 * IOnlineTransactionDAL through GetDALObject, stores it in the shared field, forwards its
 * arguments in order and returns the DAL result unchanged, with catch blocks that only rethrow and
 * so keep the original stack trace. The constructor's DataLib is the only lasting input, and each
 * lookup builds a fresh factory from it, so the methods need no call order. AutoCreateMembers
 * holds the real logic: it walks imported member rows, splits names via CreateGroupAndMemberName
 * and GetShortName, derives or reuses group codes, creates each member through the DAL and writes
 * the new ids back into the rows.
 */
#region NameSpaces

using System;
using System.Data;
using System.Collections;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MFWE;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE;
using System.Data.SqlClient;
using System.Threading;
using Bralerio.Shared;
#endregion
namespace Bralerio.AppServices.BusinessLogic.VMGold.MFWE
{
    public class OnlineTransactionBL
    {
        /// <summary>
        /// Nearly every public call overwrites this with a newly resolved DAL, so it only holds the
        /// object from the latest call. AutoCreateMembers alone keeps an existing one and resolves
        /// a DAL only when the field is still null. Two calls running at once on the same instance
        /// share this field.
        /// </summary>
        IOnlineTransactionDAL iOnlineTransactionDAL = null;
        /// <summary>
        /// Set once in the constructor and handed to a new MFWEDALFactory on every GetDALObject
        /// call; nothing in this class checks it for null.
        /// </summary>
        DataLib dataLibrary = null;
        /// <summary>
        /// Only stores the DataLib; no DAL is resolved until a data method runs, so constructing
        /// the object does no data access. The surrounding try/catch just rethrows.
        /// </summary>
        public OnlineTransactionBL(DataLib datalib)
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
        /// Hands the group id, the page window and the caller-composed where and order-by strings
        /// to the DAL verbatim. This layer neither builds nor checks the clauses, so their syntax
        /// and the meaning of fromPage and tillPage are a contract with the DAL.
        /// </summary>
        public DataTable GetBSEInvestorOrderDeta(int grouID, int fromPage, int tillPage, string whereClause, string orderByClause)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEInvestorOrderDeta(grouID, fromPage, tillPage, whereClause, orderByClause);
                return dtGetData;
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
        /// Gets its table by passing both string keys untouched, with no trimming or null check, so
        /// the lookup matches exactly what the caller supplies.
        /// </summary>
        public DataTable GetBSELoginDetail(string ifaid, string clieCode)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSELoginDetail(ifaid, clieCode);
                
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }
        //*****Get Arn data*********
        public DataTable GetEUINNo(string arnCode)
        {
            DataTable dtGetData = null;
            try
            {
                 // Filters by the ARN code given; the parameterless GetEUINNo overload further
                 // down reaches a DAL method of the same name with no argument.
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetEUINNo(arnCode);               
                
                return dtGetData;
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
        /// Returns a whole DataSet rather than a table, so callers read whichever tables the DAL
        /// fills for the distributor id, which is passed through unchanged.
        /// </summary>
        public DataSet GetEUINNOMobileApp(int distID)
        {
            DataSet dsGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dsGetData = iOnlineTransactionDAL.GetEUINNOMobileApp(distID);
                
                return dsGetData;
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
        /// Takes no input; the DAL's table, or a null if that is what it returns, reaches the
        /// caller as is.
        /// </summary>
        public DataTable GetNSELoginDetail()
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetNSELoginDetail();
                
                return dtGetData;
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
        /// Same shape as GetNSELoginDetail: no arguments, a fresh DAL per call, and the result
        /// passed back without filtering here.
        /// </summary>
        public DataTable GetNSEARNList()
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetNSEARNList();
                return dtGetData;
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
        /// The integer comes straight from the DAL. The local starts at 0, but that value is never
        /// returned, because either the DAL result replaces it or an exception escapes. All six
        /// keys are forwarded in order, including LogiDetaID.
        /// </summary>
        public int CheckDuplicateMandateCustomer(int membID, string holdPatt, int regType, string accno, string BSEClieCode, int LogiDetaID)
        {
            int recordCount = 0;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 recordCount = iOnlineTransactionDAL.CheckDuplicateMandateCustomer(membID, holdPatt, regType, accno, BSEClieCode, LogiDetaID);
                return recordCount;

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
        /// Resolves the DAL and returns its list with no filter; any selection of rows happens
        /// below this layer.
        /// </summary>
        public DataTable GetPendingBSERegistration()
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetPendingBSERegistration();
                return dtGetData;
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
        /// Looks up by registration id and login-detail id together;
        /// GetBSEPendingRegistrationDataNew takes the same pair and differs only in the DAL method
        /// it reaches.
        /// </summary>
        public DataTable GetBSEPendingRegistrationData(int custRegiID, int LogiDetaID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEPendingRegistrationData(custRegiID, LogiDetaID);
                return dtGetData;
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
        /// Twin of GetBSEPendingRegistrationData with identical arguments; the caller makes the
        /// choice between the two, not this class.
        /// </summary>
        public DataTable GetBSEPendingRegistrationDataNew(int custRegiID, int LogiDetaID)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSEPendingRegistrationDataNew(custRegiID, LogiDetaID);
                return dtGetData;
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
        /// Looks up by member id alone, instead of the registration and login-detail pair used by
        /// the two methods above.
        /// </summary>
        public DataTable GetBSEPendingRegistrationDataUsingMembID(int membID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEPendingRegistrationDataUsingMembID(membID);
                return dtGetData;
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
        /// Forwards the page window, ARN id, fund category id and a raw order-by string; paging
        /// arithmetic and ordering are left entirely to the DAL.
        /// </summary>
        public DataTable GetBrokarageDetail(int fromPage, int tillPage, int arnID, int fundcateID, string OrderByClaus)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBrokarageDetail(fromPage, tillPage, arnID, fundcateID, OrderByClaus);
                return dtGetData;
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
        /// Fetches by the single request id; for an unknown id the caller gets whatever the DAL
        /// returns, since nothing here tests for empty tables.
        /// </summary>
        public DataTable GetServiceRequestMF(int RequID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetServiceRequestMF(RequID);
                
                return dtGetData;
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
        /// Needs both the fund id and the folio id, passed in that order to match the DAL
        /// signature.
        /// </summary>
        public DataTable GetMarketValue(int fundID, int foliID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetMarketValue(fundID, foliID);
                return dtGetData;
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
        /// callFrom is passed through as given; the DAL defines its accepted values and nothing
        /// here checks them.
        /// </summary>
        public DataTable GetSubBrokerARNInfo(string callFrom, string euinNo)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetSubBrokerARNInfo(callFrom, euinNo);
                return dtGetData;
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
        /// Callers that omit the optional arguments send fundid 0 and an empty Frequency string,
        /// not null, so the DAL always receives concrete values.
        /// </summary>
        public DataSet GetSipdays(int amcID, int fundid = 0, string Frequency = "")
        {
            DataSet dsGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dsGetData = iOnlineTransactionDAL.GetSipdays(amcID, fundid, Frequency);
                return dsGetData;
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
        /// Looks up by the string order id exactly as given; GetBSEXSIPOrderStatusDetail takes the
        /// same kind of id but reaches a different DAL method.
        /// </summary>
        public DataTable GetBSEXSIPOrderDeta(string xsipOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEXSIPOrderDeta(xsipOrderID);
                return dtGetData;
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
        /// No arguments; the DAL's table is returned unchanged.
        /// </summary>
        public DataTable GetBSEPendingMandateData()
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEPendingMandateData();
               
                return dtGetData;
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
        /// The bool comes only from the DAL. There is no local default, so a thrown exception is
        /// the only other outcome.
        /// </summary>
        public bool DeleteXsipRegistrationData(int xsipID)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool result = iOnlineTransactionDAL.DeleteXsipRegistrationData(xsipID);
                return result;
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
        /// Looks up limits by the scheme code string; any numeric values stay inside the returned
        /// table, and nothing is parsed here.
        /// </summary>
        public DataTable GetFundMaxMinAmount(string schemeCode)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetFundMaxMinAmount(schemeCode);
                return dtGetData;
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
        /// Deletes by integer mandate id and passes the DAL's success flag straight back;
        /// DeleteNSEMandateDetail takes the same kind of id but reaches another DAL method.
        /// </summary>
        public bool DeleteCustomerMandateDetail(int mandateID)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool result = iOnlineTransactionDAL.DeleteCustomerMandateDetail(mandateID);
                return result;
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
        /// Returns nothing, so callers learn of a failed status update only through an exception
        /// from the DAL.
        /// </summary>
        public void UpdateBSECustRegiStatus(string clieCode, string status)
        {

            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                iOnlineTransactionDAL.UpdateBSECustRegiStatus(clieCode, status);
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
        /// LogiDetaID is optional and defaults to 0, which is forwarded like any other value; the
        /// ISIP counterpart accepts no such argument.
        /// </summary>
        public bool UpdateXSIPCustomerOrderConfirmation(string xsipID, int Status, int LogiDetaID = 0)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool Result = iOnlineTransactionDAL.UpdateXSIPCustomerOrderConfirmation(xsipID, Status, LogiDetaID);
                return Result;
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
        /// Forwards the mandate id, status, exchange reference, remark and integer reference id in
        /// that order and returns the DAL flag.
        /// </summary>
        public bool UpdateXSIPOrderConfirmationByBSE(string mandateid, int Status, string BSEOrderRefNo, string Remark, int xsiprefid)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool Result = iOnlineTransactionDAL.UpdateXSIPOrderConfirmationByBSE(mandateid, Status, BSEOrderRefNo, Remark, xsiprefid);
                return Result;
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
        /// Two-argument overload: only id and status go down, while the four-argument overload also
        /// sends the exchange mandate id and the remark.
        /// </summary>
        public void UpdateBSEMandateRegiStatus(string mandRegiID, string status)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 iOnlineTransactionDAL.UpdateBSEMandateRegiStatus(mandRegiID, status);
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
        /// Four-argument overload of the status update. Like the shorter one it returns nothing, so
        /// errors surface only as exceptions.
        /// </summary>
        public void UpdateBSEMandateRegiStatus(string mandRegiID, string status, string bseMandateID, string MandRemark)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 iOnlineTransactionDAL.UpdateBSEMandateRegiStatus(mandRegiID, status, bseMandateID, MandRemark);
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
        /// Void update keyed by mandate id; the caller gets no result beyond the absence of an
        /// exception.
        /// </summary>
        public void UpdateBSEMandateDocument(int mandateID)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 iOnlineTransactionDAL.UpdateBSEMandateDocument(mandateID);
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
        /// Returns the DAL's table. The finally block clears the local only after the return value
        /// is already captured, so callers still get the table.
        /// </summary>
        public DataTable GetAMCsWithRegiCode()
        {
            DataTable dtGetData = null;
            try
            {
                        iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                        dtGetData = iOnlineTransactionDAL.GetAMCsWithRegiCode();
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }
        /// <summary>
        /// Parameterless overload of GetEUINNo. The result is fixed before the finally clears the
        /// local, so the clearing changes nothing for the caller.
        /// </summary>
        public DataTable GetEUINNo()
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetEUINNo();
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }
        /// <summary>
        /// The local is named like a table but holds a DataSet, and it is returned intact for the
        /// given order id.
        /// </summary>
        public DataSet GetBSEOrderPlacementData(string OrderID)
        {
            DataSet dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEOrderPlacementData(OrderID);
                return dtGetData;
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
        /// Loads a DataSet by integer mandate id; GetBSESIPCustomerMandateData keys by member id
        /// and client code instead.
        /// </summary>
        public DataSet GetBSECustomerMandateData(int mandateID)
        {
            DataSet dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSECustomerMandateData(mandateID);
               
                return dtGetData;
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
        /// Looks up by the client order number string and returns the DAL table as is.
        /// </summary>
        public DataTable GetClientEmailIfo(string ClieOrderNo)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetClientEmailIfo(ClieOrderNo);
                return dtGetData;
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
        /// No input; the DAL's table is passed through.
        /// </summary>
        public DataTable Getarninfo()
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.Getarninfo();
                return dtGetData;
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
        /// Sends the scheme name with a decimal amount and keeps the amount's numeric type, unlike
        /// GetSchemeCodeForRedem, which takes its amount as a string.
        /// </summary>
        public DataTable GetBSESchemeCode(string SchemeName, decimal SchemeAmount)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSESchemeCode(SchemeName, SchemeAmount);
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }
        /// <summary>
        /// All four inputs, the amount included, are strings and go through without parsing, so the
        /// amount's formatting must already suit the DAL.
        /// </summary>
        public DataTable GetSchemeCodeForRedem(string Type, string BSEAMCCode, string UniqueNo, string amount)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetSchemeCodeForRedem(Type, BSEAMCCode, UniqueNo, amount);
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }

        }
        /// <summary>
        /// Reads by integer registration id, whereas the XSIP order lookups above take string ids.
        /// </summary>
        public DataTable GetBSEXSIPRegistrationRow(int xsipID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEXSIPRegistrationRow(xsipID);
                return dtGetData;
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
        /// No input; the DAL table is returned unchanged.
        /// </summary>
        public DataTable GetSubBroker()
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetSubBroker();
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }
        //Get mandate list method
        public DataTable GetMandateList(int membid)
        {
            // Member-id overload; the overload that follows reaches the same DAL method name by
            // client code and registration type.
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetMandateList(membid);
                return dtGetData;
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
        /// Client-code overload; both arguments are forwarded as they come.
        /// </summary>
        public DataTable GetMandateList(string BSEClieCode, int regType)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetMandateList(BSEClieCode, regType);
                return dtGetData;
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
        /// Looks up by the AMC code string and returns the DAL table.
        /// </summary>
        public DataTable GetBSEAMCid(string amccode)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEAMCid(amccode);
                return dtGetData;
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
        /// Returns the DAL's string. The empty-string local is never what the caller sees, since
        /// the DAL result or an exception always replaces it.
        /// </summary>
        public string GetMaxClieCodeForBSEOfflineMode()
        {
            string maxClieCode = string.Empty;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 maxClieCode = iOnlineTransactionDAL.GetMaxClieCodeForBSEOfflineMode();
                return maxClieCode;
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
        /// ClientCode defaults to null, and that null is passed down as is rather than turned into
        /// an empty string.
        /// </summary>
        public DataTable GetBSEAMCList(string callFrom, int distID, string ClientCode = null)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEAMCList(callFrom, distID, ClientCode);
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }
        /// <summary>
        /// Status lookup keyed by the string order id; GetBSEXSIPOrderDeta is the detail lookup
        /// with the same key.
        /// </summary>
        public DataTable GetBSEXSIPOrderStatusDetail(string xsipOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEXSIPOrderStatusDetail(xsipOrderID);
                return dtGetData;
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
        /// Fetches group-member data for one member id; resetting the local in finally does not
        /// alter the returned table.
        /// </summary>
        public DataTable GetGroupMembData(int membID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetGroupMembData(membID);
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }

        }
        /// <summary>
        /// Sends the customer and document tables together in one DAL call and returns its status
        /// string; SaveRegistrationNew takes the same pair for a different DAL method.
        /// </summary>
        public string SaveRegistration(DataTable CustomerDetails, DataTable Documents)
        {
            string status = "";

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 status = iOnlineTransactionDAL.SaveRegistration(CustomerDetails, Documents);
                return status;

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
        /// Same inputs and string result as SaveRegistration, routed to the DAL's New variant.
        /// </summary>
        public string SaveRegistrationNew(DataTable CustomerDetails, DataTable Documents)
        {
            string status = "";

            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                status = iOnlineTransactionDAL.SaveRegistrationNew(CustomerDetails, Documents);
                return status;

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
        /// save the registration file of mandate and returns mandate register id
        /// </summary>
        /// <returns>if less than 1 then it is blank</returns>
        public int SaveMandateRegistration(DataTable CustomerDetails, DataTable Documents)
        {
            try
            {
                 // Returns the DAL's id directly without a local, and exceptions pass unchanged
                 // through the rethrowing catch.
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.SaveMandateRegistration(CustomerDetails, Documents);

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
        /// Returns the DAL's string id; the empty-string local is replaced before the return.
        /// </summary>
        public string SaveXSIPRegistration(DataTable xsipRegistration)
        {
            string LastID = "";
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 LastID = iOnlineTransactionDAL.SaveXSIPRegistration(xsipRegistration);
                return LastID;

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
        /// Forwards the order number and integer status; on every normal return the DAL flag
        /// overwrites the false default.
        /// </summary>
        public bool UpdateCustomerOrderConfirmation(string OrderNo, int Status)
        {
            bool result = false;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 result = iOnlineTransactionDAL.UpdateCustomerOrderConfirmation(OrderNo, Status);

                return result;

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
        /// Five values go down in order: order number, status, exchange reference, remark and order
        /// detail id. UpdateOrderConfirmationByBSE_orderAgain takes the identical list for another
        /// DAL method.
        /// </summary>
        public bool UpdateOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            bool result = false;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 result = iOnlineTransactionDAL.UpdateOrderConfirmationByBSE(OrderNo, Status, BSEOrderRefNo, Remark, orderdetailid);

                return result;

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
        /// Returns the DataSet for the registration id. Clearing the local in finally happens after
        /// the return value is fixed.
        /// </summary>
        public DataSet GetRegistredCustomerDetails(int CustRegiId)
        {
            DataSet CustDetails = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 CustDetails = iOnlineTransactionDAL.GetRegistredCustomerDetails(CustRegiId);
                return CustDetails;
            }
            catch
            {
                throw;
            }
            finally
            {
                CustDetails = null;

            }
        }
        /// <summary>
        /// New-variant twin of GetRegistredCustomerDetails, with the same id and the same finally
        /// behaviour.
        /// </summary>
        public DataSet GetRegistredCustomerDetailsNew(int CustRegiId)
        {
            DataSet CustDetails = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                CustDetails = iOnlineTransactionDAL.GetRegistredCustomerDetailsNew(CustRegiId);
                return CustDetails;
            }
            catch
            {
                throw;
            }
            finally
            {
                CustDetails = null;

            }
        }
        /// <summary>
        /// Takes the registration id as a string here, although the lookup methods above take it as
        /// an int.
        /// </summary>
        public bool DeleteRegistredCustomerDetails(string CustRegiId)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool status = iOnlineTransactionDAL.DeleteRegistredCustomerDetails(CustRegiId);
                return status;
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
        /// Deletes by the NSE identifier string and returns the DAL flag unchanged.
        /// </summary>
        public bool DeleteNSERegistredCustomerDetails(string NSEIIN)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool status = iOnlineTransactionDAL.DeleteNSERegistredCustomerDetails(NSEIIN);
                return status;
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
        /// Saves the whole purchase table in one DAL call and returns its string result.
        /// </summary>
        public string SavePuchaseDetails(DataTable PuchaseDetails)
        {
            string result = string.Empty;

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 result = iOnlineTransactionDAL.SavePuchaseDetails(PuchaseDetails);
                return result;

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
        /// Passes the document table and returns the DAL flag; the false default is replaced on
        /// every normal return.
        /// </summary>
        public bool UpdateBSECustDocument(DataTable dtdocument)
        {
            bool status = false;

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 status = iOnlineTransactionDAL.UpdateBSECustDocument(dtdocument);
                return status;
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
        /// Forwards all seven arguments in declaration order, including the AMC table and the
        /// deleteMemb string, and returns the DAL flag.
        /// </summary>
        public bool SaveBSEStarLoginData(DataTable dtSaveBSEData, int DefaMobiOrder, string Password, int ifaid, bool isOrderConfirm, DataTable dtempamcs, string deleteMemb)
        {
            bool status = false;

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 status = iOnlineTransactionDAL.SaveBSEStarLoginData(dtSaveBSEData, DefaMobiOrder, Password, ifaid, isOrderConfirm, dtempamcs, deleteMemb);
                return status;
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
        /// Saves the NSE login table and returns the DAL flag.
        /// </summary>
        public bool SaveNSELogiDeta(DataTable dtNSELogiDeta)
        {
            bool status = false;

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 status = iOnlineTransactionDAL.SaveNSELogiDeta(dtNSELogiDeta);
                return status;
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
        /// Has a catch but no finally, and returns the DAL's DataSet directly.
        /// </summary>
        public DataSet GetBSEStarLoginData()
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetBSEStarLoginData();
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Member id, registration id string and CallFrom go down unchanged; the finally reset of
        /// the local runs after the return value is taken.
        /// </summary>
        public DataSet GetPurchaseDetails(int membID, string CustRegiId, string CallFrom)
        {
            DataSet dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetPurchaseDetails(membID, CustRegiId, CallFrom);
                return dtGetData;

            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }
        /// <summary>
        /// Returns the table for one fund id. Nothing is cached, so each call reaches the DAL.
        /// </summary>
        public DataTable Getnavbyfundid(int FundID)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 DataTable dt = iOnlineTransactionDAL.Getnavbyfundid(FundID);
                return dt;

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
        /// Maps an AMC id to the DAL table holding its code; the table is returned without reading
        /// any value from it.
        /// </summary>
        public DataTable GetBSEAMCCode(int AMCID)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 DataTable dt = iOnlineTransactionDAL.GetBSEAMCCode(AMCID);
                return dt;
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
        /// Forwards the member id, the registration id and an order-by string; the ordering text is
        /// not checked here.
        /// </summary>
        public DataTable GetCustomerTableViewData(int membID, int CustRegiId, string Orderby)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetCustomerTableViewData(membID, CustRegiId, Orderby);
                return dtGetData;

            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }
        /// <summary>
        /// Builds a new MFWEDALFactory from dataLibrary on every call and returns whatever object
        /// the factory gives for the requested class. Callers cast it to IOnlineTransactionDAL, so
        /// a factory result of another type fails with InvalidCastException at that cast.
        /// </summary>
        private object GetDALObject(DALClassList dalClassList)
        {
            MFWEDALFactory mFWEDALFactory = null;
            try
            {
                // A new factory per lookup means this class caches nothing between calls.
                mFWEDALFactory = new MFWEDALFactory(dataLibrary);
                return mFWEDALFactory.GetDALObject(dalClassList);
            }
            catch
            {
                throw;
            }
            finally
            {
                mFWEDALFactory = null;
            }
        }
        /// <summary>
        /// Deletes by order id string and returns the DAL flag.
        /// </summary>
        public bool DeletePurchaseOrderDetails(string OrderId)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool result = iOnlineTransactionDAL.DeletePurchaseOrderDetails(OrderId);
                return result;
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
        /// Reaches the same DAL method, DeletePurchaseOrderDetails, with the same argument as the
        /// method above, so both names give the same result.
        /// </summary>
        public bool DeletePuchaseDetails(string OrderId)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool result = iOnlineTransactionDAL.DeletePurchaseOrderDetails(OrderId);
                return result;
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
        /// Written without the try/catch shell. Since that shell only rethrows, behaviour matches
        /// the other wrappers.
        /// </summary>
        public bool UpdateClientRegiStatus(DataTable clientlist, string Status)
        {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            return iOnlineTransactionDAL.UpdateClientRegiStatus(clientlist, Status);
        }
        /// <summary>
        /// Void bulk update taking a table of client codes; failures reach the caller only as
        /// exceptions.
        /// </summary>
        public void BSEBulkUpdateClientStatus(DataTable clientCode)
        {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            iOnlineTransactionDAL.BSEBulkUpdateClientStatus(clientCode);
        }
        /// <summary>
        /// Same pattern as BSEBulkUpdateClientStatus, sending the table to the mandate-status DAL
        /// method.
        /// </summary>
        public void BSEBulkUpdateClientMandateStatus(DataTable clientCode)
        {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            iOnlineTransactionDAL.BSEBulkUpdateClientMandateStatus(clientCode);
        }

        /// <summary>
        /// Passes the order table and a status string and returns the DAL flag, with no try block.
        /// </summary>
        public bool UpdateClientOrderStatus(DataTable Orderlist, string Status)
        {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            return iOnlineTransactionDAL.UpdateClientOrderStatus(Orderlist, Status);
        }
        /// <summary>
        /// Returns the DAL's duplicate flag for the client code; no trimming or case change is
        /// applied first.
        /// </summary>
        public bool CheckDuplicateBSEClientCode(string BSEClieCode)
        {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            return iOnlineTransactionDAL.CheckDuplicateBSEClientCode(BSEClieCode);
        }
        /// <summary>
        /// Forwards the holding id, tax status, member id and the second and third applicant names
        /// in order; empty names are passed as they are.
        /// </summary>
        public bool CheckDuplicateHoldingPattern(string HoldID, string TaxStatus, int MembID, string ClieApplName2, string ClieApplName3)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.CheckDuplicateHoldingPattern(HoldID, TaxStatus, MembID, ClieApplName2, ClieApplName3);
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
        /// Checks the PAN string against the member id; the PAN is not normalised before the call.
        /// </summary>
        public bool CheckDuplicatePanNo(string PanNo, int MembID)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.CheckDuplicatePanNo(PanNo, MembID);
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
        /// Returns a DataSet rather than a flag and is keyed only by member id, so callers inspect
        /// the tables themselves.
        /// </summary>
        public DataSet CheckDuplicateCust(int MembID)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.CheckDuplicateCust(MembID);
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
        /// Returns the DataSet for one order id string directly.
        /// </summary>
        public DataSet GetPurchaseDetailsByOrderID(string OrderID)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.GetPurchaseDetailsByOrderID(OrderID);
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
        /// Dates arrive as strings and are forwarded unparsed, together with registration type,
        /// page start, page size and export type.
        /// </summary>
        public DataSet GetCustomerDataForBSE(int Regitype, int StartPage, int PageSize, int ExportType, string FromDate, string Todate)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.GetCustomerDataForBSE(Regitype, StartPage, PageSize, ExportType, FromDate, Todate);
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
        /// Pages a member's orders by start and size, with string dates forwarded unparsed.
        /// </summary>
        public DataSet GetCustomerOrderList(int membID, int StartPage, int PageSize, string FromDate, string Todate)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetCustomerOrderList(membID, StartPage, PageSize, FromDate, Todate);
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
        /// Maps a state code to a string id; GetBSEStateCode performs the reverse lookup from an
        /// integer id.
        /// </summary>
        public string GetBSEStateID(string stateCode)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.GetBSEStateID(stateCode);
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
        /// Returns the DAL table for the order id with no further selection.
        /// </summary>
        public DataTable GetBSECurrentOrderStatus(string orderID)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetBSECurrentOrderStatus(orderID);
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
        /// Reverse of GetBSEStateID: an integer id goes in and a string code comes out.
        /// </summary>
        public string GetBSEStateCode(int stateID)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetBSEStateCode(stateID);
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
        /// Here the order id is an int, unlike GetPurchaseDetailsByOrderID, which takes a string.
        /// </summary>
        public DataSet GetPurchaseDetailsHistory(int membID, string CustRegiID, int OrderId)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.GetPurchaseDetailsHistory(membID, CustRegiID, OrderId);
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
        /// Type defaults to null and is sent as null when omitted.
        /// </summary>
        public DataTable GetBSEOrdersData(int groupID, int membID, string Status, string Type = null)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetBSEOrdersData(groupID, membID, Status, Type);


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
        /// DBParameters overload of GetPurchaseDetails. The parameter bag goes down unchanged, so
        /// the DAL sets the names it must contain.
        /// </summary>
        public DataSet GetPurchaseDetails(DBParameters parameters)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetPurchaseDetails(parameters);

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
        /// Same parameter-bag pattern as the GetPurchaseDetails overload above, sent to the Wmpro
        /// DAL method.
        /// </summary>
        public DataSet GetPurchaseDetailsWmpro(DBParameters parameters)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.GetPurchaseDetailsWmpro(parameters);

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
        /// Deletes by NSE order id string and returns the DAL flag.
        /// </summary>
        public bool DeleteOnlinePurchaseDetails(string NSEOrderID)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool result = iOnlineTransactionDAL.DeleteOnlinePurchaseDetails(NSEOrderID);
                return result;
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
        /// Deletes by integer mandate id through the NSE-specific DAL method.
        /// </summary>
        public bool DeleteNSEMandateDetail(int mandateID)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool result = iOnlineTransactionDAL.DeleteNSEMandateDetail(mandateID);
                return result;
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
        /// LogiDetaID is a string here while UserID is an int; both are forwarded with the customer
        /// table, and the DAL message string is returned.
        /// </summary>
        public string SaveBSECustomer(DataTable CustomerDetails,string LogiDetaID,int UserID)
        {
            string message = "";
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 message = iOnlineTransactionDAL.SaveBSECustomer(CustomerDetails, LogiDetaID, UserID);
                return message;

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
        /// Same inputs and message result as SaveBSECustomer, routed to the New variant.
        /// </summary>
        public string SaveBSECustomerNew(DataTable CustomerDetails, string LogiDetaID, int UserID)
        {
            string message = "";
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                message = iOnlineTransactionDAL.SaveBSECustomerNew(CustomerDetails, LogiDetaID, UserID);
                return message;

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
        /// The only save method in this class that returns a DataTable from the DAL instead of a
        /// flag, id or message.
        /// </summary>
        public DataTable SaveBSEMandate(DataTable CustomerDetails)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.SaveBSEMandate(CustomerDetails);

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
        /// Takes a customer table like SaveBSEMandate and returns the DAL's table directly.
        /// </summary>
        public DataTable CheckBSEMandate(DataTable CustomerDetails)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.CheckBSEMandate(CustomerDetails);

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
        /// Sends the parameter bag and returns the DAL's string result.
        /// </summary>
        public string UpdateBSESPaymentStatus(DBParameters parameters)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.UpdateBSESPaymentStatus(parameters);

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
        /// No input; the DAL table is returned as is.
        /// </summary>
        public DataTable GetBSEPendingOrderDeta()
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSEPendingOrderDeta();
                
                return dtGetData;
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
        /// Keyed by the IFA id; returns the DAL table.
        /// </summary>
        public DataTable GetCustMobilePackName(int IFAID)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 DataTable dt = iOnlineTransactionDAL.GetCustMobilePackName(IFAID);
                return dt;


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
        /// Returns the DAL's integer for the mandate id; the local default of 0 is replaced on
        /// every normal return.
        /// </summary>
        public int CheckDuplicateMandateID(string MandateID)
        {
            int recordCount = 0;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 recordCount = iOnlineTransactionDAL.CheckDuplicateMandateID(MandateID);
                return recordCount;

            }
            catch
            {
                throw;
            }
            finally
            {

            }

        }

        //GetBSEISIPOrderDeta
        public DataTable GetBSEISIPOrderDeta(string xsipOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                // The argument is named like an XSIP id but is sent unchanged to the ISIP DAL
                // method.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSEISIPOrderDeta(xsipOrderID);
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }
        //UpdateISIPCustomerOrderConfirmation
        public bool UpdateISIPCustomerOrderConfirmation(string xsipID, int Status)
        {
            try
            {
                // Unlike UpdateXSIPCustomerOrderConfirmation, no LogiDetaID is accepted or
                // forwarded.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                bool Result = iOnlineTransactionDAL.UpdateISIPCustomerOrderConfirmation(xsipID, Status);
                return Result;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }
        //GetBSEFundMinAmt
        public string GetBSEFundMinAmt(int FundID, int Unique_No, bool IsSIP = false, string Frequency = "Monthly")
        {
            string FundAmt = "";
            try
            {
                // IsSIP defaults to false and Frequency to Monthly. The minimum amount comes back
                // as a string and is not parsed here.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                FundAmt = iOnlineTransactionDAL.GetBSEFundMinAmt(FundID, Unique_No, IsSIP, Frequency);
                return FundAmt;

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
        /// Returns the DAL table for one fund id.
        /// </summary>
        public DataTable GetFundReturnValue(int FundID)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetFundReturnValue(FundID);
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }
        //GetBSESIPCustomerMandateData
        public DataSet GetBSESIPCustomerMandateData(int MembID, string BSEClientCode)
        {
            DataSet dtGetData = null;
            try
            {
                // Keyed by member id and client code together; returns the DAL's DataSet.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSESIPCustomerMandateData(MembID, BSEClientCode);
                return dtGetData;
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
        /// All four values, ids and amount included, are strings and pass through unparsed.
        /// </summary>
        public DataTable GetSwitchShcemeCode(string Type, string AmcID, string UniqID, string Amt)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 DataTable dt = iOnlineTransactionDAL.GetSwitchShcemeCode(Type, AmcID, UniqID, Amt);
                return dt;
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
        /// Returns the DAL's name string; the empty local is replaced before the return.
        /// </summary>
        public string GetFundName(int FundID, string RegifundCode, string DividentType)
        {
            string FundName = "";
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                FundName = iOnlineTransactionDAL.GetFundName(FundID, RegifundCode, DividentType);
                return FundName;

            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }
        public string SaveISIPRegistration(DataTable xsipRegistration)
        {
            string LastID = "";
            try
            {
                // The parameter carries the XSIP name but goes to the ISIP save method, and the
                // DAL's string id is returned.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                LastID = iOnlineTransactionDAL.SaveISIPRegistration(xsipRegistration);
                return LastID;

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
        /// Forwards the member id, the registration id and the KYC flag, and returns the DAL flag.
        /// </summary>
        public bool UpdateKyc(int Membid, int RegiID, bool Kyc)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.UpdateKyc(Membid, RegiID, Kyc);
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
        /// Identical arguments to UpdateOrderConfirmationByBSE, sent to the orderAgain DAL method.
        /// </summary>
        public bool UpdateOrderConfirmationByBSE_orderAgain(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            bool result = false;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                result = iOnlineTransactionDAL.UpdateOrderConfirmationByBSE_orderAgain(OrderNo, Status, BSEOrderRefNo, Remark, orderdetailid);

                return result;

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
        /// membid is a string here; status, response message and the integer flag are forwarded
        /// after it.
        /// </summary>
        public bool UpdateFatcaDetailStatus(string  membid,string status,string ResponseMsg,int StatFlag)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.UpdateFatcaDetailStatus(membid, status, ResponseMsg, StatFlag);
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
        /// Saves the FATCA table and returns the DAL flag.
        /// </summary>
        public bool SaveFatcaRegistration(DataTable customeFatcaDetails)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.SaveFatcaRegistration(customeFatcaDetails);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }

        //GetMandateListForEcr
        public DataTable GetMandateListForEcr(int GroupID)
        {
            DataTable dtGetData = null;
            try
            {
                // Keyed by group id, unlike GetMandateList, which keys by member or client code.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetMandateListForEcr(GroupID);
                return dtGetData;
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
        /// Creates one member per input row through the DAL. It returns a count of processed rows
        /// or, when IsUnMap is set, the last non-zero member id created. Group code and Create In
        /// group carry over between rows, so row order matters: the first row that fixes a group
        /// passes its id on to the rows after it. A deadlock on one row makes the method pause one
        /// second and skip that row.
        /// </summary>
        public int AutoCreateMembers(System.Data.DataRow[] autoCreateMember, int userID, int invokedFrom, DBParameters dbParams)
        {
            string[] memberName = null;
            string groupCode = null;
            int createIn = 0;
            int recordCount = 0;
            string grpCode = null;
            bool isDemo = false;
            int distRoleID = 0;
            bool unmapped = false;
            int IsGroupHead = 0, IsUnMap = 0;
            int membid = 0;
            string FolioNumber = string.Empty;
            string AMCCode = string.Empty;
            // Never changed in this method, so every AutoCreateMember call gets 0 as its login
            // type.
            int loginType = 0;
            try
            {
                // The only method here that reuses an already resolved DAL instead of always
                // fetching a new one.
                if (iOnlineTransactionDAL == null)
                {
                    iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                }
                // The settings are optional. Without dbParams the batch runs as non-demo, not a
                // group head and not unmapped.
                if (dbParams != null)
                {
                    if (dbParams["IsDemo"] != null)
                    {
                        isDemo = Convert.ToBoolean(dbParams["IsDemo"].Value);
                    }
                    if (dbParams["IsGroupHead"] != null)
                    {
                        // Convert.ToInt16 narrows the stored value to 16 bits before it widens
                        // into the int field; a value outside the Int16 range throws
                        // OverflowException.
                        IsGroupHead = Convert.ToInt16(dbParams["IsGroupHead"].Value);
                    }
                    // IsUnMap is read only when the bag holds more than two entries; with two or
                    // fewer it stays 0.
                    if (dbParams.Count > 2)
                    {
                        if (dbParams["IsUnMap"] != null)
                        {
                            IsUnMap = Convert.ToInt16(dbParams["IsUnMap"].Value);
                        }
                    }
                }
                if (autoCreateMember != null)
                {
                    foreach (DataRow row in autoCreateMember)
                    {
                        try
                        {
                            // In demo mode the check compares distRoleID with 25. When it is at
                            // least 25, the method sets DemoOverflow in dbParams and returns the
                            // count so far, leaving the remaining rows unprocessed.
                            if (isDemo)
                            {
                                if (distRoleID >= 25)
                                {
                                    dbParams["DemoOverflow"].Value = true;
                                    return recordCount;
                                }
                            }
                            // Yields the first, middle, last and short names in slots 0 to 3, as
                            // built by CreateGroupAndMemberName.
                            memberName = CreateGroupAndMemberName(row["Group Member Name"].ToString());
                            Hashtable ht;
                            // A row with no Create In group that is the first member of its set
                            // starts a new group: createIn is reset to 0 and unmapped is switched
                            // on. Nothing switches unmapped off again within this batch.
                            if (row["Create In"].ToString().Trim() == "" && row["MembIndex"].ToString().Trim() == "1")
                            {
                                createIn = 0;
                                unmapped = true;
                                if (row["GrouCode"] != null)
                                {
                                    groupCode = Convert.ToString(row["GrouCode"]).Trim();
                                }
                                // With no group code supplied, a three-letter prefix is derived
                                // from the name and the DAL is asked for a new code built on it.
                                if (groupCode.Length == 0)
                                {
                                    int memberNameInd = 0;
                                    // Slot 2 holds the last name; when it is blank, as for a
                                    // one-word name, slot 0, the first name, is used instead.
                                    // Length minus 2 and minus 4 are 2 and 0 because the array
                                    // always has four slots.
                                    if (memberName[memberName.Length - 2].Trim() != "")
                                    {
                                        memberNameInd = memberName.Length - 2;
                                    }
                                    else
                                    {
                                        memberNameInd = memberName.Length - 4;
                                    }
                                    // Names longer than three characters are cut to the first
                                    // three and upper-cased, so a last name Kumar gives KUM;
                                    // shorter names are upper-cased whole.
                                    if (memberName[memberNameInd].Length > 3)
                                    {
                                        grpCode = memberName[memberNameInd].Substring(0, 3).ToUpper();
                                    }
                                    else
                                    {
                                        grpCode = memberName[memberNameInd].ToUpper();
                                    }
                                    // Dots in the prefix become A before the lookup, so a prefix
                                    // J.R turns into JAR.
                                    groupCode = iOnlineTransactionDAL.GetNewGroupCode(grpCode.Replace('.', 'A'));
                                }
                            }
                            else
                            {
                                // createIn is taken from the first row that has a Create In value
                                // and kept for later rows. A non-empty GrouCode replaces
                                // groupCode; otherwise the previous row's code carries on.
                                if (createIn == 0 && row["Create In"].ToString().Trim() != "")
                                    createIn = Convert.ToInt32(row["Create In"].ToString());
                                if (row["GrouCode"].ToString() != "")
                                    groupCode = row["GrouCode"].ToString();
                            }
                            // NLLogID, the target group, the group code and the name parts go to
                            // the DAL together with the whole row. The returned Hashtable is read
                            // for GrouID and MembID below.
                            ht = iOnlineTransactionDAL.AutoCreateMember(Convert.ToInt32(row["NLLogID"]), loginType, userID, createIn, groupCode, memberName, invokedFrom, IsGroupHead, IsUnMap, row);
                            if (ht != null)
                            {
                                // For a newly started group, the returned group id is written into
                                // the row and into createIn, so the following rows are created in
                                // that same group.
                                if (unmapped)
                                {
                                    row["Create In"] = ht["GrouID"];
                                    createIn = Convert.ToInt32(ht["GrouID"]);
                                }
                                // The member id from the DAL is stored back on the row, so the
                                // caller can read it after the batch.
                                row["MembID"] = ht["MembID"];
                                // AcceptChanges is called on the row's whole table, which commits
                                // pending changes on every row of it, not just this one.
                                row.Table.AcceptChanges();
                                // In unmap mode the row's member id, folio number and AMC code are
                                // captured after creation.
                                if (Convert.ToBoolean(IsUnMap))
                                {
                                    if (row["MembID"] != null)
                                    {
                                        membid = Convert.ToInt32(row["MembID"]);
                                    }
                                    if (row["FoliNumb"] != null)
                                    {
                                        FolioNumber = Convert.ToString(row["FoliNumb"]);
                                    }
                                    if (row["AMCCode"] != null)
                                    {
                                        AMCCode = Convert.ToString(row["AMCCode"]);
                                    }
                                }
                            }
                            // In unmap mode, once a member has been created, the result becomes
                            // that member id, so a later row overwrites an earlier one. Outside
                            // unmap mode each row that gets here adds one, whether or not the DAL
                            // returned a Hashtable.
                            if (Convert.ToBoolean(IsUnMap) && membid != 0)
                            {
                                recordCount = membid;
                            }
                            else
                            {
                                // In unmap mode with no member id captured yet, the result is left
                                // as it was.
                                if (Convert.ToBoolean(IsUnMap))
                                {

                                }
                                else
                                {
                                    recordCount++;
                                }
                            }
                        }
                        catch (SqlException sqlExc)
                        {
                            // SQL Server error 1205 marks this call as a deadlock victim. The
                            // method waits one second and moves on to the next row without
                            // retrying, so that row is not counted. Any other SQL error ends the
                            // batch.
                            if (sqlExc.Number == 1205)
                                Thread.Sleep(1000);
                            else throw;
                        }

                    }
                }
                // Reached after every row is handled; it returns 0 when autoCreateMember is null.
                return recordCount;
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
        /// Builds a display name that stays within 21 characters where it can, shortening parts
        /// step by step. Without a middle name, the last name is kept whole if first name, space
        /// and last name fit in 21 characters; otherwise only its upper-cased initial is kept. With
        /// a middle name, it tries in order the full name, the middle initial, dropping the middle
        /// name, then both middle and last initials.
        /// </summary>
        private string GetShortName(string firstName, string middleName, string lastName)
        {
            string shortName = null;
            try
            {
                if (middleName == "")
                {
                    shortName = firstName + " ";
                    // Example: Alexandrina plus a space is 12 characters, and a 16-character last
                    // name starting with M makes 28, so only the initial is appended, giving
                    // Alexandrina M.
                    if (shortName.Length + lastName.Length > 21)
                    {
                        shortName += lastName.Substring(0, 1).ToUpper();
                    }
                    else
                    {
                        shortName += lastName;
                    }
                }
                else
                {
                    shortName = firstName + " " + middleName + " " + lastName;
                    // Example: Venkata Subramanian Raghavan is 28 characters, over 21, so the
                    // middle-initial form Venkata S Raghavan, 18 characters, is returned.
                    if (shortName.Length > 21)
                    {
                        shortName = firstName + " " + (middleName == "" ? "" : middleName.Substring(0, 1).ToUpper()) + " " + lastName;
                        // Example: Christopher Alexander Montgomery gives 24 characters with the
                        // middle initial and 22 with the middle name dropped, so the last step
                        // returns Christopher A M.
                        if (shortName.Length > 21)
                        {
                            shortName = firstName + " " + lastName;
                            if (shortName.Length > 21)
                            {
                                shortName = firstName + " " + (middleName == "" ? "" : middleName.Substring(0, 1).ToUpper()) + " " + (lastName == "" ? "" : lastName.Substring(0, 1).ToUpper());
                            }
                        }
                    }
                }
                return shortName;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Splits a full name on single spaces into a four-slot array: first, middle, last and
        /// short name. One word fills the first and short slots and leaves middle and last empty;
        /// two words give first and last with no middle; three or more take the second word as
        /// middle and join all remaining words as the last name. Each part goes through
        /// StringLibrary.ConvertToTitleCase, and GetShortName supplies the short name.
        /// </summary>
        public string[] CreateGroupAndMemberName(string fullName)
        {
            string[] fullNameParts = null;
            string[] memberNameParts = null;
            try
            {
                memberNameParts = new string[4];
                if (fullName != null || fullName != "")
                {
                    // Split on a single space keeps empty entries, so double spaces add empty
                    // words and can change which case applies.
                    fullNameParts = fullName.Split(' ');
                    switch (fullNameParts.Length)
                    {
                        case 1:
                            memberNameParts[0] = StringLibrary.ConvertToTitleCase(fullNameParts[0]);
                            memberNameParts[1] = "";
                            memberNameParts[2] = "";
                            memberNameParts[3] = StringLibrary.ConvertToTitleCase(fullNameParts[0]);
                            break;
                        case 2:
                            memberNameParts[0] = StringLibrary.ConvertToTitleCase(fullNameParts[0]);
                            memberNameParts[1] = "";
                            memberNameParts[2] = StringLibrary.ConvertToTitleCase(fullNameParts[1]);
                            // With two words there is no middle name, so GetShortName shortens
                            // only the last name, and only when first, space and last exceed 21
                            // characters.
                            memberNameParts[3] = GetShortName(memberNameParts[0], "", memberNameParts[2]);
                            break;
                        default:
                            memberNameParts[0] = StringLibrary.ConvertToTitleCase(fullNameParts[0]);
                            memberNameParts[1] = StringLibrary.ConvertToTitleCase(fullNameParts[1]);
                            // The last-name slot starts as null. Concatenating onto null yields
                            // the text alone in C#, and the Trim below removes the leading space,
                            // so Singh and Yadav become Singh Yadav.
                            for (int i = 2; i < fullNameParts.Length; i++)
                            {
                                memberNameParts[2] += " " + StringLibrary.ConvertToTitleCase(fullNameParts[i]);
                            }
                            memberNameParts[2] = memberNameParts[2].Trim();
                            memberNameParts[3] = GetShortName(memberNameParts[0], memberNameParts[1], memberNameParts[2]);
                            break;
                    }
                }
                // Always returns a four-element array, which AutoCreateMembers relies on when it
                // indexes Length minus 2 and minus 4.
                return memberNameParts;
            }
            catch
            {
                throw;
            }
            finally
            {
                fullNameParts = null;
            }
        }


        /// <summary>
        /// Takes a parameter bag, unlike GetMandateListForEcr, which takes just a group id; the
        /// table is returned unchanged.
        /// </summary>
        public DataTable GetMandateListECR(DBParameters parameters)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetMandateListECR(parameters);

                return dtGetData;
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
        /// Sends the parameter bag and returns the DAL's fund table.
        /// </summary>
        public DataTable GetFundDetails(DBParameters parameters)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetFundDetails(parameters);
                return dtGetData;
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
        /// id is a string; both it and CallFrom reach the DAL untouched, and the DAL defines their
        /// accepted values.
        /// </summary>
        public DataTable GetBSEEmailList(string id, string CallFrom)
        {
            
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSEEmailList(id, CallFrom);
                return dtGetData;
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
        /// SWP status lookup by string order id; GetBSESWPOrderDeta takes the same kind of id for
        /// the detail table.
        /// </summary>
        public DataTable GetBSESWPOrderStatusDetail(string swpOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSESWPOrderStatusDetail(swpOrderID);
                return dtGetData;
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
        /// Saves the SWP table and returns the DAL's string id; the empty local default is replaced
        /// on every normal return.
        /// </summary>
        public string SaveSWPRegistration(DataTable swpRegistration)
        {
            string LastID = "";
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                LastID = iOnlineTransactionDAL.SaveSWPRegistration(swpRegistration);
                return LastID;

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
        /// Reads one registration row by integer id, while the SWP order lookups take a string id.
        /// </summary>
        public DataTable GetBSESWPRegistrationRow(int swpOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSESWPRegistrationRow(swpOrderID);
                return dtGetData;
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
        /// Forwards the string id and integer status and returns the DAL flag; unlike the XSIP
        /// version, there is no LogiDetaID.
        /// </summary>
        public bool UpdateSWPCustomerOrderConfirmation(string swpID, int Status)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                bool Result = iOnlineTransactionDAL.UpdateSWPCustomerOrderConfirmation(swpID, Status);
                return Result;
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
        /// Detail lookup by string SWP order id, returned unchanged.
        /// </summary>
        public DataTable GetBSESWPOrderDeta(string swpOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSESWPOrderDeta(swpOrderID);
                return dtGetData;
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
        /// Deletes by integer SWP id and returns the DAL flag.
        /// </summary>
        public bool DeleteswpRegistrationData(int swpID)
        {

            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                bool result = iOnlineTransactionDAL.DeleteswpRegistrationData(swpID);
                return result;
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
        /// Same five arguments in the same order as UpdateOrderConfirmationByBSE, routed to the SWP
        /// DAL method.
        /// </summary>
        public bool UpdateSWPOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            bool result = false;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                result = iOnlineTransactionDAL.UpdateSWPOrderConfirmationByBSE(OrderNo, Status, BSEOrderRefNo, Remark, orderdetailid);

                return result;

            }
            catch
            {
                throw;
            }
            finally
            {
            }

        }

        //GetBSESTPOrderStatusDetail

        public DataTable GetBSESTPOrderStatusDetail(string stpOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                // STP counterpart of GetBSESWPOrderStatusDetail, with the same string key.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSESTPOrderStatusDetail(stpOrderID);
                return dtGetData;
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
        /// Saves the STP table and returns the DAL's string id.
        /// </summary>
        public string SaveSTPRegistration(DataTable stpRegistration)
        {
            string LastID = "";
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                LastID = iOnlineTransactionDAL.SaveSTPRegistration(stpRegistration);
                return LastID;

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
        /// Integer-keyed registration row, matching GetBSESWPRegistrationRow but for STP.
        /// </summary>
        public DataTable GetBSESTPRegistrationRow(int stpOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSESTPRegistrationRow(stpOrderID);
                return dtGetData;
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
        /// Forwards the string id and integer status; the flag comes from the DAL.
        /// </summary>
        public bool UpdateSTPCustomerOrderConfirmation(string stpID, int Status)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 bool Result = iOnlineTransactionDAL.UpdateSTPCustomerOrderConfirmation(stpID, Status);
                
                
                return Result;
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
        /// STP detail lookup by string order id.
        /// </summary>
        public DataTable GetBSESTPOrderDeta(string stpOrderID)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSESTPOrderDeta(stpOrderID);
                return dtGetData;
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
        /// Deletes by integer STP id and returns the DAL flag.
        /// </summary>
        public bool DeletestpRegistrationData(int stpID)
        {

            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                bool result = iOnlineTransactionDAL.DeletestpRegistrationData(stpID);
                return result;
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
        /// Mirrors UpdateSWPOrderConfirmationByBSE with the same five arguments, sent to the STP
        /// DAL method.
        /// </summary>
        public bool UpdateSTPOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            bool result = false;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                result = iOnlineTransactionDAL.UpdateSTPOrderConfirmationByBSE(OrderNo, Status, BSEOrderRefNo, Remark, orderdetailid);
                return result;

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
        /// No input; returns the DAL's login-detail table.
        /// </summary>
        public DataTable GetBSELogiDeta()
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                DataTable dt = iOnlineTransactionDAL.GetBSELogiDeta();
                return dt;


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
        /// Forwards the registration id, login-detail id, user id, remark and the CheckedMembID
        /// string in order, and returns the DAL flag.
        /// </summary>
        public bool SaveBSECustLogiDetaMap(int RegiID,int LogiDetaID, int UserID, string Remark,string CheckedMembID)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                bool blnIsSave = iOnlineTransactionDAL.SaveBSECustLogiDetaMap(RegiID, LogiDetaID, UserID, Remark, CheckedMembID);
                return blnIsSave;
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
        /// Same five arguments as SaveBSECustLogiDetaMap, routed to the member-id DAL variant.
        /// </summary>
        public bool SaveBSECustLogiDetaMapByMemberID(int RegiID, int LogiDetaID, int UserID, string Remark, string CheckedMembID)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                bool blnIsSave = iOnlineTransactionDAL.SaveBSECustLogiDetaMapByMemberID(RegiID, LogiDetaID, UserID, Remark, CheckedMembID);
                return blnIsSave;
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
        /// The upload date arrives as a string and is forwarded unparsed, along with the ids and
        /// the integer document status.
        /// </summary>
        public bool UpdateBSEDocuStatLogiMap(int CustRegiID, int LogiDetaID, int DocuStatus, string DocuUploDate)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.UpdateBSEDocuStatLogiMap(CustRegiID, LogiDetaID, DocuStatus, DocuUploDate);
                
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
        /// No input; the finally reset of the local runs after the returned table is fixed.
        /// </summary>
        public DataTable GetEUINSubBroker()
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetEUINSubBroker();
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }
        /// <summary>
        /// MandRemark defaults to an empty string, which is what the DAL receives when it is
        /// omitted.
        /// </summary>
        public bool UpdateMandateFileBSE(int MandRegiID, string MandRemark = "")
        {

            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.UpdateMandateFileBSE(MandRegiID, MandRemark);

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
        /// Looks up by the EUIN string as given and returns the DAL table.
        /// </summary>
        public DataTable GetSubBrokerCodeForMobile(string EUINNo)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetSubBrokerCodeForMobile(EUINNo);
                return dtGetData;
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
        /// Extends GetBSEAMCList with a member id. Here ClientCode has no default, so callers must
        /// pass it, even if only as null.
        /// </summary>
        public DataTable GetBSEAMCList_MyWealth(string callFrom, int distID, string ClientCode, int MembID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetBSEAMCList_MyWealth(callFrom, distID, ClientCode, MembID);
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }

        /// <summary>
        /// membid and holdid are strings here while regType and ecrwealth are ints; all five pass
        /// through in order.
        /// </summary>
        public DataTable GetMandateList_MyWealth(string membid, int regType, int ecrwealth, string holdid, string bsecliecode)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetMandateList_MyWealth(membid, regType, ecrwealth, holdid, bsecliecode);
                return dtGetData;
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
        /// The public name ends in a double s, but it calls the DAL's UpdateOrderStatus with the
        /// status table and returns its flag.
        /// </summary>
        public bool UpdateOrderStatuss(DataTable dtOrderStatus)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.UpdateOrderStatus(dtOrderStatus);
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
        /// Returns the DAL's string for the login-detail and registration pair.
        /// </summary>
        public string CheckARNEntry(int LogiDetaID, int CustRegiID)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.CheckARNEntry(LogiDetaID, CustRegiID);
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
        /// Forwards the client code and three signature strings in order and returns the DAL flag.
        /// </summary>
        public bool SaveUpdateCustSign(string clientcode, string clientsign1, string clientsign2, string clientsign3)
        {

            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.SaveUpdateCustSign(clientcode, clientsign1, clientsign2, clientsign3);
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
        /// Sends the order status table to the DAL's logging method and returns its flag.
        /// </summary>
        public bool BseLogOrder(DataTable dtOrderStatus)
        {

            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.BseLogOrder(dtOrderStatus);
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
        /// Reads the logged orders back with a parameter bag and returns the DataSet directly.
        /// </summary>
        public DataSet GetBseLogOrder(DBParameters parameters)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetBseLogOrder(parameters);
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
        /// Updates by string order id and status string and returns the DAL flag.
        /// </summary>
        public bool UpdateBSEXSIPOrderStatusDetail(string xsipOrderID, string status)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.UpdateBSEXSIPOrderStatusDetail(xsipOrderID, status);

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
        /// FundID is a string here, unlike the int fund ids used elsewhere in this class.
        /// </summary>
        public DataTable GetISINDetails(string FundID)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetISINDetails(FundID);
                return dtGetData;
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
        /// Saves the video KYC table; the false default stands only if the DAL itself returns
        /// false.
        /// </summary>
        public bool SaveVideoKycData(DataTable dtVideoKyc)
        {
            bool result = false;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 result = iOnlineTransactionDAL.SaveVideoKycData(dtVideoKyc);
                return result;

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
        /// for updating customer login password in BSE_LogiDeta_Map
        /// </summary>
        /// <param name="dtLogi">
        /// must contain following columns
        /// membid   as LogiDetaID,
        /// @ClieApplName1 as Password1,
        /// @MarkNonModi as Password2,
        /// MarkNonModi as Password3
        /// </param>
        public bool UpdateLoginPassword(DataTable dtLogi)
        {
            bool blnIsSave = false;
            try
            {
                // The table goes down unchanged. Nothing here renames or checks the columns listed
                // above, so the caller must build them.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                blnIsSave = iOnlineTransactionDAL.UpdateLoginPassword(dtLogi);
                
                return blnIsSave;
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
        /// Frequency defaults to Monthly, as in GetBSEFundMinAmt, but this returns the whole fund
        /// table rather than a string amount.
        /// </summary>
        public DataTable GetSipFundDetails(int FundID, int Unique_No, string Frequency = "Monthly")
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetSipFundDetails(FundID, Unique_No, Frequency);

                return dtGetData;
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
        /// Returns the DAL's flag for the login-detail id; the false default is replaced on every
        /// normal return.
        /// </summary>
        public bool CheckBSELogiDetaID(int LogiDetaID)
        {
            bool result = false;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                result = iOnlineTransactionDAL.CheckBSELogiDetaID(LogiDetaID);
                return result;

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
        /// Returns a DataSet for the IFSC string, forwarded without any format check.
        /// </summary>
        public DataSet CheckMandateIFSCCode(string IFSCCode)
        {
            DataSet dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.CheckMandateIFSCCode(IFSCCode);
                return dtGetData;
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
        /// Sends the document status table and returns the DAL flag.
        /// </summary>
        public bool UpdateBSEDocStatus(DataTable dtDocStatus)
        {
            bool result = false;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 result = iOnlineTransactionDAL.UpdateBSEDocStatus(dtDocStatus);
                return result;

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
        /// Looks up by the PAN string as given, without normalising case or spaces.
        /// </summary>
        public DataTable GetLogiDetaIDByPAN(string PAN)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetLogiDetaIDByPAN(PAN);

                return dtGetData;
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
        /// Has no try/catch shell, so exceptions from the factory or the DAL reach the caller
        /// directly, just as they do through the rethrowing wrappers.
        /// </summary>
        public bool SaveFinCirData(DataTable dtVideoKyc)
       {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            return iOnlineTransactionDAL.SaveFinCirData(dtVideoKyc);
       }

        /// <summary>
        /// Parameterless read with no try/catch shell; returns the DAL's DataSet.
        /// </summary>
        public DataSet GetFinCirData()
        {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            return iOnlineTransactionDAL.GetFinCirData();
        }
        /// <summary>
        /// Passes the given table and returns the DAL's DataSet, again without the try/catch shell.
        /// </summary>
        public DataSet GetRiskAppetiteData(DataTable dt)
        {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            return iOnlineTransactionDAL.GetRiskAppetiteData(dt);
        }

        /// <summary>
        /// Returns the DAL's string for an integer member id; GetBselogIDbyMembLogiID is the other
        /// lookup with the same argument type.
        /// </summary>
        public string GetBselogIDbyMem(int membid)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetBselogIDbyMem(membid);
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
        /// Both input and result are strings; the id is forwarded unparsed.
        /// </summary>
        public string GetCustRegiID(string custid)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetCustRegiID(custid);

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
        /// Both ids arrive as strings, and the DAL's duplicate flag is returned with no try block.
        /// </summary>
        public bool CheckDuplicateBSECustLogiMap(string custid, string bselogiid)
        {
            iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
            return iOnlineTransactionDAL.CheckDuplicateBSECustLogiMap(custid, bselogiid);
        }
        /// <summary>
        /// Same signature as GetBselogIDbyMem, reaching a different DAL method.
        /// </summary>
        public string GetBselogIDbyMembLogiID(int membid)
        {
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 return iOnlineTransactionDAL.GetBselogIDbyMembLogiID(membid);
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
        /// Sends the parameter bag and returns the DAL's DataSet.
        /// </summary>
        public DataSet GetBSEPendingOrdersDetails(DBParameters parameters)
        {
            DataSet dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSEPendingOrdersDetails(parameters);
                return dtGetData;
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
        /// Cheque collection listing driven by the parameter bag and returned unchanged.
        /// </summary>
        public DataSet GetBSEChequeCollectionDetails(DBParameters parameters)
        {
            DataSet dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSEChequeCollectionDetails(parameters);
                return dtGetData;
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
        /// Same parameter-bag pattern, reaching the challan-generation DAL method.
        /// </summary>
        public DataSet GetBSEChequeChallanGeneration(DBParameters parameters)
        {
            DataSet dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetBSEChequeChallanGeneration(parameters);
                return dtGetData;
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
        /// Saves from the parameter bag and returns the DAL flag.
        /// </summary>
        public bool SaveChequeCollectionOrder(DBParameters parameters)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.SaveChequeCollectionOrder(parameters);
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
        /// Saves a deposit challan from the parameter bag and returns the DAL flag.
        /// </summary>
        public bool SaveBSEChequeDepositChallan(DBParameters parameters)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.SaveBSEChequeDepositChallan(parameters);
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
        /// Deletes by the cheque id string and returns the DAL flag.
        /// </summary>
        public bool DeleteChequeCollectionOrder(string ChequeID)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.DeleteChequeCollectionOrder(ChequeID);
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
        /// Deletes by challan id string; pairs with SaveBSEChequeDepositChallan.
        /// </summary>
        public bool DeleteBSEChequeDepositChallan(string ChequeChalanID)
        {
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                return iOnlineTransactionDAL.DeleteBSEChequeDepositChallan(ChequeChalanID);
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
        /// Both codes are strings here, whereas GetSTpdays takes an integer AMC id plus an optional
        /// fund id and frequency.
        /// </summary>
        public DataSet GetSTPSipdays(string AMC_Code,string product_Code)
        {
            DataSet dsGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dsGetData = iOnlineTransactionDAL.GetSTPSipdays(AMC_Code, product_Code);
                return dsGetData;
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
        /// No input; returns the DAL table unchanged.
        /// </summary>
        public DataTable GetPendingMandateStatus()
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetPendingMandateStatus();
                return dtGetData;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }
        //GetBSEFundMinAmtSTP
        public string GetBSEFundMinAmtSTP(int FundID, int Unique_No, bool IsSTP = false, string Frequency = "Monthly")
        {
            string FundAmt = "";
            try
            {
                // Same defaults as GetBSEFundMinAmt, false and Monthly, with IsSTP in place of
                // IsSIP; the amount comes back as a string.
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                FundAmt = iOnlineTransactionDAL.GetBSEFundMinAmtSTP(FundID, Unique_No, IsSTP, Frequency);
                return FundAmt;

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
        /// The optional arguments default to 0 and an empty string, exactly as in GetSipdays.
        /// </summary>
        public DataSet GetSTpdays(int amcID, int fundid = 0, string Frequency = "")
        {
            DataSet dsGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dsGetData = iOnlineTransactionDAL.GetSTpdays(amcID, fundid, Frequency);
                return dsGetData;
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
        /// Looks up by the fund name string as given.
        /// </summary>
        public DataTable GetReinvesttag(string fundname)
        {
            DataTable dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetReinvesttag(fundname);
                return dtGetData;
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
        /// An update that returns a DataSet from the DAL rather than a flag; the parameter bag goes
        /// down unchanged.
        /// </summary>
        public DataSet UpdateChildOrder(DBParameters parameters)
        {
            DataSet ds = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                ds = iOnlineTransactionDAL.UpdateChildOrder(parameters);
                return ds;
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
        /// Same shape as UpdateChildOrder: parameter bag in, DataSet out.
        /// </summary>
        public DataSet UpdateUPIDetails(DBParameters parameters)
        {
            DataSet ds = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                ds = iOnlineTransactionDAL.UpdateUPIDetails(parameters);
                return ds;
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
        /// Looks up bank details by the IFSC string; CheckMandateIFSCCode returns a DataSet for the
        /// same kind of input.
        /// </summary>
        public DataTable GetIFSCBank(string IFSCCODE)
        {
            DataTable dtGetData = null;
            try
            {
                 iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                 dtGetData = iOnlineTransactionDAL.GetIFSCBank(IFSCCODE);
                return dtGetData;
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
        /// Sends the parameter bag and returns the DAL's DataSet.
        /// </summary>
        public DataSet VidioKycDetails(DBParameters parameters)
        {
           
            DataSet dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.VidioKycDetails(parameters);
                return dtGetData;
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
        /// Same three arguments as GetPurchaseDetails(int, string, string), routed to the mandate
        /// DAL method. The finally reset of the local runs after the return value is set.
        /// </summary>
        public DataSet GetPurchaseDetailsForMandate(int membID, string CustRegiId, string CallFrom)
        {
            DataSet dtGetData = null;
            try
            {
                iOnlineTransactionDAL = (IOnlineTransactionDAL)GetDALObject(DALClassList.OnlineTransactionDAL);
                dtGetData = iOnlineTransactionDAL.GetPurchaseDetailsForMandate(membID, CustRegiId, CallFrom);
                return dtGetData;

            }
            catch
            {
                throw;
            }
            finally
            {
                dtGetData = null;
            }
        }
    }
}
