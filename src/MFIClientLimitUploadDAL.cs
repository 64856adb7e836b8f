/*
 * Stores upload-file structures as a header row plus one detail row per column, writes
 * client-limit rows to the ledger or to its pending log, and answers ledger totals and order
 * checks. Writes go through DALBase's InsertRow and InsertRows, so input tables may carry columns
 * the target table lacks. Money is summed with ROUND(TOTAL(Amount), 2), which keeps the REAL
 * binding of decimals from leaking a float remainder into results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.MFWE
{
    /// <summary>
    /// File structures of upload files, the client ledger that limit uploads write, and its
    /// pending log.
    /// </summary>
    public class MFIClientLimitUploadDAL : DALBase, IMFIClientLimitUploadDAL
    {
        public MFIClientLimitUploadDAL(DataLib datalib) : base(datalib)
        {
        }

        /// <summary>
        /// The rows are the columns of one structure; its name comes from the first row.
        /// </summary>
        public bool SaveFileStructure(DataTable dtFileStructure)
        {
            // Needs at least one row: Rows[0] throws on an empty table before anything is written.
            // Only the first row's values that name MFI_FileStru columns reach the header.
            int struID = InsertRow("MFI_FileStru", RowValues(dtFileStructure.Rows[0]));
            return InsertRows("MFI_FileStruDeta", dtFileStructure, new DBParameters { { "StruID", struID } }).Count > 0;
        }

        public DataTable GetStructureData()
        {
            // The LEFT JOIN keeps structures without details, and COUNT of d.StruDetaID then gives
            // 0 for them rather than 1.
            return dataLibrary.ExecuteDataTable("SELECT s.StruID, s.StruName, s.CreaDate, COUNT(d.StruDetaID) AS ColuCount FROM MFI_FileStru s "
                + "LEFT JOIN MFI_FileStruDeta d ON d.StruID = s.StruID GROUP BY s.StruID, s.StruName, s.CreaDate ORDER BY s.StruName");
        }

        public DataTable GetStructureDataByID(int StruID)
        {
            return dataLibrary.ExecuteDataTable("SELECT s.StruName, d.* FROM MFI_FileStru s JOIN MFI_FileStruDeta d ON d.StruID = s.StruID "
                + "WHERE s.StruID = @StruID ORDER BY d.ColuOrde", new DBParameters { { "StruID", StruID } });
        }

        public bool DeleteFileStructure(int StruID)
        {
            // Details are deleted before the header so that no detail row outlives its structure.
            // The result is true when either DELETE removed a row.
            return dataLibrary.ExecuteNonQuery("DELETE FROM MFI_FileStruDeta WHERE StruID = @StruID; DELETE FROM MFI_FileStru WHERE StruID = @StruID;",
                new DBParameters { { "StruID", StruID } }) > 0;
        }

        public bool SaveClientLimitUploadFile(DataTable dtClientLimit, ref string output)
        {
            output = SaveAmounts("MFI_ClieLedg", "LedgID", dtClientLimit) + " uploaded";
            return true;
        }

        public bool SaveClientLimitUploadFile_PendingLog(DataTable dtClientLimit, ref string output)
        {
            output = SaveAmounts("MFI_ClieLedgPendLog", "PendLogID", dtClientLimit) + " logged";
            return true;
        }

        /// <summary>
        /// Writes the rows and counts and totals, to the paisa, what now stands under their new ids.
        /// </summary>
        private string SaveAmounts(string tableName, string idColumn, DataTable rows)
        {
            List<int> ids = InsertRows(tableName, rows);
            // DefaultIfEmpty(0) keeps Min and Max from throwing on an empty table. The range 0 to
            // 0 then selects nothing, and TOTAL gives 0.0 where SUM would give NULL, so an empty
            // upload reports "0 records of total amount 0.00".
            DataTable dtWritten = dataLibrary.ExecuteDataTable("SELECT COUNT(*) AS Rows, ROUND(TOTAL(Amount), 2) AS Amount FROM " + tableName
                + " WHERE " + idColumn + " BETWEEN @FirstID AND @LastID",
                new DBParameters { { "FirstID", ids.DefaultIfEmpty(0).Min() }, { "LastID", ids.DefaultIfEmpty(0).Max() } });
            // Trace with the Program's rows 25000, 10000 and 5000 under ids 1 to 3: Rows is 3 and
            // Amount is 40000, giving "3 records of total amount 40000.00". The caller then
            // appends " uploaded" or " logged".
            return dtWritten.Rows[0]["Rows"] + " records of total amount " + Convert.ToDecimal(dtWritten.Rows[0]["Amount"]).ToString("0.00");
        }

        public DataTable GetDetailsData(DBParameters parameters)
        {
            return SelectRows("MFI_ClieLedg", parameters, "LedgID");
        }

        public bool DeleteClientUploadLimitData(int LedgID)
        {
            return dataLibrary.ExecuteNonQuery("DELETE FROM MFI_ClieLedg WHERE LedgID = @LedgID", new DBParameters { { "LedgID", LedgID } }) > 0;
        }

        public DataTable GetLedgerAmountByCustRegiID(int CustRegiID)
        {
            // An aggregate without GROUP BY always yields one row, so a client with no ledger rows
            // still gets Rows[0], with Amount 0.
            return dataLibrary.ExecuteDataTable("SELECT @CustRegiID AS CustRegiID, ROUND(TOTAL(Amount), 2) AS Amount FROM MFI_ClieLedg WHERE CustRegiID = @CustRegiID",
                new DBParameters { { "CustRegiID", CustRegiID } });
        }

        public DataTable GetPendingLogData()
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM MFI_ClieLedgPendLog ORDER BY PendLogID");
        }

        public bool SaveClieLedgEntry(DBParameters parameters)
        {
            return InsertRow("MFI_ClieLedg", parameters) > 0;
        }

        /// <summary>
        /// True when the client's ledger amount (CustRegiID), summed to the paisa, covers the
        /// order's Amount.
        /// </summary>
        public bool ValidateMFIOrder(DBParameters parameters)
        {
            // SQLite yields 1 or 0 for the comparison. Client 1 sums to 30000, so Amount 20000
            // gives 1 and true, and 40000 gives 0 and false. A client with no rows sums to 0.0, so
            // only an Amount of 0 or less passes.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT ROUND(TOTAL(Amount), 2) >= @Amount FROM MFI_ClieLedg WHERE CustRegiID = @CustRegiID", parameters)) == 1;
        }
    }
}
