/*
 * Tests MFIClientLimitUploadBL on a fresh database. It covers file-structure definitions, limit
 * uploads booked into a ledger per CustRegiID, a pending log kept apart from that ledger, and
 * order checks against the ledger balance.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MFWE;
using Bralerio.Shared.DataAccess;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Backend.Tests
{
    public class MFIClientLimitUploadTests : DatabaseTest
    {
        private MFIClientLimitUploadBL bl;

        public MFIClientLimitUploadTests()
        {
            bl = new MFIClientLimitUploadBL(dataLib);
        }

        [Fact]
        public void FileStructureIsSavedReadAndDeleted()
        {
            // Two column rows sharing a StruName form one structure with ColuCount 2. Its columns
            // read back by ColuOrde, so ClientCode comes first, and deleting the structure removes
            // both the header and its columns.
            bl.SaveFileStructure(Table("StruName, ColuName, ColuOrde", "Limits", "Amount", 2, "Limits", "ClientCode", 1));

            DataTable structures = bl.GetStructureData();
            Assert.Equal("Limits", structures.Rows[0]["StruName"]);
            Assert.Equal(2L, structures.Rows[0]["ColuCount"]);
            int struID = System.Convert.ToInt32(structures.Rows[0]["StruID"]);
            Assert.Equal("ClientCode", bl.GetStructureDataByID(struID).Rows[0]["ColuName"]);

            bl.DeleteFileStructure(struID);
            Assert.Empty(bl.GetStructureData().Rows);
            Assert.Empty(bl.GetStructureDataByID(struID).Rows);
        }

        [Fact]
        public void LimitUploadWritesTheLedger()
        {
            string output = null;
            // 1000 + 500.5 + 250 gives the 1750.50 in the message. Customer 1's two entries make
            // 1250, and deleting the 1000 entry leaves 250.
            bl.SaveClientLimitUploadFile(Table("CustRegiID, BSEClieCode, Amount", 1, "C1", 1000, 2, "C2", 500.5, 1, "C1", 250), ref output);

            Assert.Equal("3 records of total amount 1750.50 uploaded", output);
            DataTable rows = bl.GetDetailsData(new DBParameters { { "CustRegiID", 1 } });
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal(1250.0, bl.GetLedgerAmountByCustRegiID(1).Rows[0]["Amount"]);

            bl.DeleteClientUploadLimitData(System.Convert.ToInt32(rows.Rows[0]["LedgID"]));
            Assert.Equal(250.0, bl.GetLedgerAmountByCustRegiID(1).Rows[0]["Amount"]);
            Assert.Equal(500.5, bl.GetLedgerAmountByCustRegiID(2).Rows[0]["Amount"]);

            // A blank Amount makes the upload throw, and nothing from that upload remains for
            // customer 5.
            Assert.Throws<SqliteException>(() => bl.SaveClientLimitUploadFile(Table("CustRegiID, Amount", 5, ""), ref output));
            Assert.Empty(bl.GetDetailsData(new DBParameters { { "CustRegiID", 5 } }).Rows);
        }

        [Fact]
        public void PendingLogKeepsTheUploadedAmounts()
        {
            string output = null;
            bl.SaveClientLimitUploadFile_PendingLog(Table("CustRegiID, Amount, Remark", 4, 300, "no client code"), ref output);

            Assert.Equal("1 records of total amount 300.00 logged", output);
            DataTable log = bl.GetPendingLogData();
            Assert.Equal("no client code", log.Rows[0]["Remark"]);
            // Pending rows stay out of the ledger, which reads 0 for that customer rather than
            // returning no row.
            Assert.Equal(0.0, bl.GetLedgerAmountByCustRegiID(4).Rows[0]["Amount"]);
        }

        [Fact]
        public void OrderIsValidatedAgainstTheLedger()
        {
            Assert.True(bl.SaveClieLedgEntry(new DBParameters { { "CustRegiID", 7 }, { "Amount", 300 }, { "Remark", "cheque" } }));

            Assert.True(bl.ValidateMFIOrder(new DBParameters { { "CustRegiID", 7 }, { "Amount", 300 } }));
            // An order passes only up to the balance: 300 passes, 300.01 fails, and a customer
            // with no entries fails. 2500.35 + 0.45 sums to 2500.8, and an order of exactly that
            // amount passes.
            Assert.False(bl.ValidateMFIOrder(new DBParameters { { "CustRegiID", 7 }, { "Amount", 300.01m } }));
            Assert.False(bl.ValidateMFIOrder(new DBParameters { { "CustRegiID", 8 }, { "Amount", 1 } }));

            bl.SaveClieLedgEntry(new DBParameters { { "CustRegiID", 303 }, { "Amount", 2500.35m } });
            bl.SaveClieLedgEntry(new DBParameters { { "CustRegiID", 303 }, { "Amount", 0.45m } });
            Assert.Equal(2500.8, bl.GetLedgerAmountByCustRegiID(303).Rows[0]["Amount"]);
            Assert.True(bl.ValidateMFIOrder(new DBParameters { { "CustRegiID", 303 }, { "Amount", 2500.80m } }));
        }
    }
}
