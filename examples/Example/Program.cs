/*
 * Runs the client-limit flow end to end against a new SQLite file. It deletes any earlier file,
 * applies Schema.sql, saves a two-column upload structure and reads it back, uploads three limit
 * rows, then checks two orders of client 1 against that client's summed ledger. Every call goes
 * through one MFIClientLimitUploadBL built on one DataLib, and the schema step has to come before
 * the first write.
 */
using System;
using System.Data;
using System.IO;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Bralerio.Shared.DataAccess;

namespace Example
{
    /// <summary>
    /// A caller of the library: builds a new database from the schema, then uploads client limits
    /// and validates an order against them.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            string path = Path.Combine(Path.GetTempPath(), "backend-example.db");
            // File.Delete does nothing when the file is absent. Starting from an empty file makes
            // the new ids in each table start at 1.
            File.Delete(path);
            DataLib dataLib = new DataLib("Data Source=" + path);
            dataLib.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));

            MFIClientLimitUploadBL limitUpload = new MFIClientLimitUploadBL(dataLib);

            DataTable structure = new DataTable();
            structure.Columns.Add("StruName");
            structure.Columns.Add("ColuName");
            structure.Columns.Add("ColuOrde", typeof(int));
            structure.Rows.Add("Client limits", "BSEClieCode", 1);
            structure.Rows.Add("Client limits", "Amount", 2);
            limitUpload.SaveFileStructure(structure);
            DataRow saved = limitUpload.GetStructureData().Rows[0];
            // ColuCount prints 2, because both structure rows were written as details under the
            // one header.
            Console.WriteLine("Structure " + saved["StruName"] + " with " + saved["ColuCount"] + " columns");

            DataTable limits = new DataTable();
            limits.Columns.Add("CustRegiID", typeof(int));
            limits.Columns.Add("BSEClieCode");
            limits.Columns.Add("Amount", typeof(decimal));
            limits.Rows.Add(1, "CLIENT01", 25000m);
            limits.Rows.Add(2, "CLIENT02", 10000m);
            // Client 1 appears twice, so its ledger sums to 25000 + 5000 = 30000, while the upload
            // as a whole is 3 rows totalling 40000.00.
            limits.Rows.Add(1, "CLIENT01", 5000m);
            string output = null;
            limitUpload.SaveClientLimitUploadFile(limits, ref output);
            Console.WriteLine("Upload: " + output);

            Console.WriteLine("Ledger amount of client 1: " + limitUpload.GetLedgerAmountByCustRegiID(1).Rows[0]["Amount"]);
            // 30000 covers 20000, so the first order reports within the limit; 40000 exceeds it,
            // so the second reports over.
            foreach (decimal amount in new[] { 20000m, 40000m })
            {
                bool valid = limitUpload.ValidateMFIOrder(new DBParameters { { "CustRegiID", 1 }, { "Amount", amount } });
                Console.WriteLine("Order of " + amount + " for client 1: " + (valid ? "within the limit" : "over the limit"));
            }
        }
    }
}
