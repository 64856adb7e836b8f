using System.Data;
using Bralerio.AppServices.BusinessLogic;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MFWE;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE;
using Bralerio.Shared.CommonLibrary;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MFWE
{
    /// <summary>
    /// Business wrapper for client limit uploads. It keeps no state between calls except the shared
    /// data library, and each public method asks the factory for a new data-access object before
    /// forwarding to it.
    /// </summary>
    public class MFIClientLimitUploadBL
    {
        /// <summary>
        /// This is overwritten by every public method before use, so it only holds the object from
        /// the most recent call. Sharing one instance across threads lets one call replace
        /// another's reference mid-flight.
        /// </summary>
        private IMFIClientLimitUploadDAL iClientLimitUploadDAL = null;
        private DataLib dataLibrary = null;

        /// <summary>
        /// The library is stored as given, with no null check. A null value only surfaces later,
        /// when the factory is built inside GetDALObject.
        /// </summary>
        public MFIClientLimitUploadBL(DataLib datalib)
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
            // Each call builds a fresh factory around the stored data library, so DAL objects
            // always see the library this instance was constructed with.
            MFWEDALFactory objMFIFactory = null;
            try
            {
                objMFIFactory = new MFWEDALFactory(dataLibrary);

                // The caller casts the result to an interface, so the enum value passed here must
                // map to a class that implements it. Otherwise the cast throws
                // InvalidCastException.
                return objMFIFactory.GetDALObject(dalClassList);
            }
            catch
            {
                throw;
            }
            finally
            {
                objMFIFactory = null;
            }
        }

        /// <summary>
        /// Saves file structure
        /// </summary>
        /// <param name="dtFileStructure">DataTable dtFileStructure</param>
        /// <returns>Returns true or False </returns>
        public bool SaveFileStructure(DataTable dtFileStructure)
        {
            try
            {
                // The DAL call's own result is not inspected. True is returned whenever no
                // exception escapes, so failure is reported only by throwing.
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                iClientLimitUploadDAL.SaveFileStructure(dtFileStructure);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
            return true;
        }

        /// <summary>
        /// Saves client Limit upload file details
        /// </summary>
        /// <param name="dtClientLimit">DataTable dtClientLimit</param>
        /// <param name="output">Output variable</param>
        /// <returns>Returns true or False </returns>
        public bool SaveClientLimitUploadFile(DataTable dtClientLimit, ref string output)
        {
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                // The output value is written by the DAL layer and passed back to the caller
                // through the ref parameter unchanged.
                iClientLimitUploadDAL.SaveClientLimitUploadFile(dtClientLimit, ref output);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
            // True only means the DAL call did not throw. Callers should read the output string
            // for the outcome of the upload.
            return true;
        }

        /// <summary>
        /// Gets details data
        /// </summary>
        /// <param name="parameters">parameters</param>           
        public DataTable GetDetailsData(DBParameters parameters)
        {
            DataTable retVal = null;
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);
               
                // The table is returned as the DAL produced it, including null or empty. No rows
                // are filtered or checked here.
                retVal = iClientLimitUploadDAL.GetDetailsData(parameters);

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

        /// <summary>
        /// Gets file structure Data based on file StructureID
        /// </summary>
        /// <param name="StruID">int StruID</param>
        /// <returns>Returns Data table of file structure data</returns>
        public DataTable GetStructureDataByID(int StruID)
        {
            DataTable retVal = null;
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                // No range check is done on the identifier. Zero, negative or unknown IDs reach
                // the DAL as given.
                retVal = iClientLimitUploadDAL.GetStructureDataByID(StruID);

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

        /// <summary>
        /// Gets file structure Data
        /// </summary>
        /// <returns>Returns Data table of file structure data</returns>
        public DataTable GetStructureData()
        {
            DataTable retVal = null;
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                retVal = iClientLimitUploadDAL.GetStructureData();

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

        /// <summary>
        /// Deletes file structure based on StructureID passed
        /// </summary>
        /// <param name="StruID">int StruID</param>
        /// <returns>Returns true or False </returns>
        public bool DeleteFileStructure(int StruID)
        {
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                // Returns true even if no row matched the identifier, because only an exception
                // signals failure.
                iClientLimitUploadDAL.DeleteFileStructure(StruID);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
            return true;
        }

        /// <summary>
        /// Deletes Client upload data based on Ledger ID passed
        /// </summary>
        /// <param name="LedgID">int LedgID</param>
        /// <returns>Returns true or False </returns>
        public bool DeleteClientUploadLimitData(int LedgID)
        {
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                // Same rule as DeleteFileStructure: an unmatched ledger identifier still yields
                // true.
                iClientLimitUploadDAL.DeleteClientUploadLimitData(LedgID);
            }
            catch
            {
                throw;
            }
            finally
            {

            }
            return true;
        }

        /// <summary>
        /// Validates MFIOrder and returns true and False
        /// </summary>
        /// <returns>Returns true or False </returns>
        public bool ValidateMFIOrder(DBParameters parameters)
        {
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                // Unlike the save methods, the DAL's boolean is passed back as is, so false here
                // is a real validation result.
                return iClientLimitUploadDAL.ValidateMFIOrder(parameters);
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
        /// Saves Client Ledger Amount to pending log table 
        /// </summary>
        /// <param name="dtClientLimit">DataTable dtClientLimit</param>
        /// <param name="output">Output variable</param>
        /// <returns>Returns true or False </returns>
        public bool SaveClientLimitUploadFile_PendingLog(DataTable dtClientLimit, ref string output)
        {
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                // Same contract as SaveClientLimitUploadFile: true means no exception, and the
                // outcome travels back in output.
                iClientLimitUploadDAL.SaveClientLimitUploadFile_PendingLog(dtClientLimit, ref output);
            }
            catch
            {
                throw;
            }
            finally
            {
                
            }
            return true;
        }

        /// <summary>
        /// Gets Client Ledg amount Pending Log data 
        /// </summary>
        /// <returns>Returns DataTable of client Ledger
        /// amount pending Log</returns>
        public DataTable GetPendingLogData()
        {
            DataTable dtRetunVal = null;
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                dtRetunVal = iClientLimitUploadDAL.GetPendingLogData();
            }
            catch
            {
                throw;
            }
            finally
            {

            }
            // Whatever the DAL returned, null included, is handed back unchanged.
            return dtRetunVal;
        }

        /// <summary>
        /// Saves client ledger entry
        /// </summary>
        /// <param name="parameters">parameters</param>           
        public bool SaveClieLedgEntry(DBParameters parameters)
        {
          
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                // The DAL's boolean is returned directly rather than forced to true.
                return iClientLimitUploadDAL.SaveClieLedgEntry(parameters);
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
        /// Returns ledger amounts for one customer registration. The identifier is passed through
        /// without validation.
        /// </summary>
        public DataTable GetLedgerAmountByCustRegiID(int CustRegiID)
        {
            try
            {
                iClientLimitUploadDAL = (IMFIClientLimitUploadDAL)this.GetDALObject(DALClassList.MFIClientLimitUploadDAL);

                return iClientLimitUploadDAL.GetLedgerAmountByCustRegiID(CustRegiID);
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
