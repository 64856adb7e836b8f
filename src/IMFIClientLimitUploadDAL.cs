/*
 * Lists the structure, ledger, pending-log and order-check operations that MFIClientLimitUploadDAL
 * implements, with the two upload methods handing back a summary text through a ref string.
 */
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE
{
    /// <summary>
    /// The data-access members that MFIClientLimitUploadBL calls, in the forms it calls them.
    /// </summary>
    public interface IMFIClientLimitUploadDAL
    {
        bool SaveFileStructure(DataTable dtFileStructure);
        /// <summary>
        /// The implementation assigns output without reading it first, so a caller may pass null,
        /// as Program does.
        /// </summary>
        bool SaveClientLimitUploadFile(DataTable dtClientLimit, ref string output);
        DataTable GetDetailsData(DBParameters parameters);
        DataTable GetStructureDataByID(int StruID);
        DataTable GetStructureData();
        bool DeleteFileStructure(int StruID);
        bool DeleteClientUploadLimitData(int LedgID);
        bool ValidateMFIOrder(DBParameters parameters);
        bool SaveClientLimitUploadFile_PendingLog(DataTable dtClientLimit, ref string output);
        DataTable GetPendingLogData();
        bool SaveClieLedgEntry(DBParameters parameters);
        DataTable GetLedgerAmountByCustRegiID(int CustRegiID);
    }
}
