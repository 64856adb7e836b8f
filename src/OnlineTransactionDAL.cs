/*
 * Reads and writes the BSE-side records: logins with their AMC and member maps, ARN and scheme
 * masters, client registrations, mandates, purchase orders, systematic plans, cheque challans,
 * groups, members and brokerage. Each method builds SQL and runs it through the DataLib held by
 * DALBase, one connection per call, so a write spanning tables issues one command per step. Row
 * input passes through DALBase's RowValues, InsertRow and UpdateRows, which keep only names that
 * are the target table's columns. Many public methods are thin wrappers that fix a type string or
 * a sub-select and call one private helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MFWE;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.MFWE
{
    /// <summary>
    /// The BSE side: logins, distributors and scheme masters, client registration, mandates,
    /// purchase orders, systematic plans, groups and members, service requests and brokerage.
    /// </summary>
    public class OnlineTransactionDAL : DALBase, IOnlineTransactionDAL
    {
        public OnlineTransactionDAL(DataLib datalib) : base(datalib)
        {
        }

        #region BSE StAR and NSE logins

        /// <summary>
        /// The IFA's logins; with a client code, only the login the client is registered under.
        /// </summary>
        public DataTable GetBSELoginDetail(string ifaid, string clieCode)
        {
            // A null or empty clieCode makes the COALESCE test true, so every login of the IFA
            // returns. With a code, a login returns only if some BSE_CustRegi row holding that
            // code points at it.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_LogiDeta WHERE IFAID = @IFAID AND (COALESCE(@BSEClieCode, '') = '' "
                + "OR LogiDetaID IN (SELECT LogiDetaID FROM BSE_CustRegi WHERE BSEClieCode = @BSEClieCode)) ORDER BY LogiDetaID",
                new DBParameters { { "IFAID", ifaid }, { "BSEClieCode", clieCode } });
        }

        /// <summary>
        /// Writes each login row with the flags, password and IFA given, maps it to the row's
        /// member where it has one and to the AMCs in dtempamcs, and unmaps the comma-separated
        /// deleteMemb.
        /// </summary>
        public bool SaveBSEStarLoginData(DataTable dtSaveBSEData, int DefaMobiOrder, string Password, int ifaid, bool isOrderConfirm, DataTable dtempamcs, string deleteMemb)
        {
            // RowValues lets these four replace any column of the same name in each row. The bool
            // is bound as 1 or 0.
            DBParameters extra = new DBParameters { { "DefaMobiOrder", DefaMobiOrder }, { "Password", Password }, { "IFAID", ifaid }, { "IsOrdeConf", isOrderConfirm } };
            foreach (DataRow row in dtSaveBSEData.Rows)
            {
                DBParameters values = RowValues(row, extra);
                // The new LogiDetaID is appended to values so that the map and AMC rows written
                // next carry this login's id.
                values.Add("LogiDetaID", InsertRow("BSE_LogiDeta", values));
                // A member map is written only when the row has a MembID column holding a value;
                // DBNull skips it. The map row takes every value that names a BSE_LogiDeta_Map
                // column.
                if (values["MembID"] != null && values["MembID"].Value != DBNull.Value)
                {
                    InsertRow("BSE_LogiDeta_Map", values);
                }
                // Every AMC row is copied under each login: two login rows and three AMC rows
                // write six AMC rows. A null dtempamcs becomes an empty table and writes none.
                InsertRows("BSE_LogiDeta_AMC", dtempamcs ?? new DataTable(), new DBParameters { { "LogiDetaID", values["LogiDetaID"].Value } });
            }
            // Runs once after the loop, even when no rows were given. Spaces are stripped, so "4,
            // 7" deletes the maps of members 4 and 7 but not of 47. A null deleteMemb makes the
            // instr test NULL and deletes nothing.
            dataLibrary.ExecuteNonQuery("DELETE FROM BSE_LogiDeta_Map WHERE " + InList("MembID", "DeleteMemb"), new DBParameters { { "DeleteMemb", deleteMemb } });
            // The result reflects only whether rows were given, not what the writes changed.
            return dtSaveBSEData.Rows.Count > 0;
        }

        /// <summary>
        /// The logins, their AMCs and their members.
        /// </summary>
        public DataSet GetBSEStarLoginData()
        {
            // Tables[0] holds the logins, Tables[1] their AMCs and Tables[2] their member maps,
            // each ordered by login.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_LogiDeta ORDER BY LogiDetaID; SELECT * FROM BSE_LogiDeta_AMC ORDER BY LogiDetaID, AMCID; "
                + "SELECT * FROM BSE_LogiDeta_Map ORDER BY LogiDetaID, MembID;");
        }

        public DataTable GetBSELogiDeta()
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_LogiDeta ORDER BY LogiDetaID");
        }

        public bool CheckBSELogiDetaID(int LogiDetaID)
        {
            // An existence test: any count above zero is true.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM BSE_LogiDeta WHERE LogiDetaID = @LogiDetaID", new DBParameters { { "LogiDetaID", LogiDetaID } })) > 0;
        }

        /// <summary>
        /// As the summary in the business class says, each row carries the member's id as
        /// LogiDetaID and the passwords as Password1 to Password3.
        /// </summary>
        public bool UpdateLoginPassword(DataTable dtLogi)
        {
            int changed = 0;
            foreach (DataRow row in dtLogi.Rows)
            {
                // Each row must carry LogiDetaID and the three password columns. Every map row of
                // the matched member takes the passwords, and the counts add up over the rows, so
                // true means at least one map row changed.
                changed += dataLibrary.ExecuteNonQuery("UPDATE BSE_LogiDeta_Map SET Password1 = @Password1, Password2 = @Password2, Password3 = @Password3 WHERE MembID = @LogiDetaID",
                    RowValues(row));
            }
            return changed > 0;
        }

        public DataTable GetLogiDetaIDByPAN(string PAN)
        {
            // DISTINCT folds several registrations with the same PAN, login and member into one
            // row.
            return dataLibrary.ExecuteDataTable("SELECT DISTINCT LogiDetaID, CustRegiID, MembID FROM BSE_CustRegi WHERE PanNo = @PanNo", new DBParameters { { "PanNo", PAN } });
        }

        /// <summary>
        /// The login the member is mapped to.
        /// </summary>
        public string GetBselogIDbyMem(int membid)
        {
            // The newest map by LogiMapID wins. With no map, the null scalar becomes an empty
            // string through Convert.ToString.
            return Convert.ToString(dataLibrary.ExecuteScalar("SELECT LogiDetaID FROM BSE_LogiDeta_Map WHERE MembID = @MembID ORDER BY LogiMapID DESC LIMIT 1",
                new DBParameters { { "MembID", membid } }));
        }

        /// <summary>
        /// The login that belongs to the member.
        /// </summary>
        public string GetBselogIDbyMembLogiID(int membid)
        {
            // Reads BSE_LogiDeta's own MembID rather than the map table, and takes the highest
            // LogiDetaID. No match gives an empty string.
            return Convert.ToString(dataLibrary.ExecuteScalar("SELECT LogiDetaID FROM BSE_LogiDeta WHERE MembID = @MembID ORDER BY LogiDetaID DESC LIMIT 1",
                new DBParameters { { "MembID", membid } }));
        }

        public DataTable GetCustMobilePackName(int IFAID)
        {
            // WhereClause keeps the IFAID filter only when IFA_MobiAppl has such a column; without
            // one, every row returns.
            return SelectRows("IFA_MobiAppl", new DBParameters { { "IFAID", IFAID } });
        }

        public DataTable GetNSELoginDetail()
        {
            // All NSE logins, ordered by their id.
            return dataLibrary.ExecuteDataTable("SELECT * FROM NSE_LogiDeta ORDER BY NSELogiDetaID");
        }

        public bool SaveNSELogiDeta(DataTable dtNSELogiDeta)
        {
            // Each NSE login row is written with only the columns NSE_LogiDeta has. The result is
            // true when the table had any row.
            return InsertRows("NSE_LogiDeta", dtNSELogiDeta).Count > 0;
        }

        public DataTable GetNSEARNList()
        {
            // NULL codes are left out, and DISTINCT gives each ARN once however many logins share
            // it.
            return dataLibrary.ExecuteDataTable("SELECT DISTINCT ARNCode FROM NSE_LogiDeta WHERE ARNCode IS NOT NULL ORDER BY ARNCode");
        }

        #endregion

        #region ARN, EUIN and sub-brokers

        public DataTable GetEUINNo(string arnCode)
        {
            // The parameter exists even when arnCode is null, so the filter becomes ARNCode = NULL
            // and matches no row.
            return SelectRows("ARN_EUIN", new DBParameters { { "ARNCode", arnCode } }, "EUINNo");
        }

        public DataTable GetEUINNo()
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM ARN_EUIN ORDER BY EUINNo");
        }

        public DataSet GetEUINNOMobileApp(int distID)
        {
            // The same rows as the table form, limited to the distributor and returned as the only
            // table of a DataSet.
            return dataLibrary.ExecuteDataSet("SELECT * FROM ARN_EUIN WHERE DistID = @DistID ORDER BY EUINNo", new DBParameters { { "DistID", distID } });
        }

        /// <summary>
        /// callFrom "SubBroker" gives the EUIN's sub-brokers; any other value the EUIN with its
        /// ARN.
        /// </summary>
        public DataTable GetSubBrokerARNInfo(string callFrom, string euinNo)
        {
            // The test is exact and case-sensitive, so "subbroker" takes the EUIN branch. That
            // branch is an inner join, so an EUIN whose ARNCode has no ARN_Mast row returns
            // nothing.
            return dataLibrary.ExecuteDataTable(callFrom == "SubBroker"
                ? "SELECT * FROM ARN_SubBrok WHERE EUINNo = @EUINNo ORDER BY SubBrokCode"
                : "SELECT e.EUINNo, e.EmplName, a.* FROM ARN_EUIN e JOIN ARN_Mast a ON a.ARNCode = e.ARNCode WHERE e.EUINNo = @EUINNo",
                new DBParameters { { "EUINNo", euinNo } });
        }

        public DataTable Getarninfo()
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM ARN_Mast ORDER BY ARNCode");
        }

        public DataTable GetSubBroker()
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM ARN_SubBrok ORDER BY SubBrokName");
        }

        public DataTable GetEUINSubBroker()
        {
            // The LEFT JOIN keeps EUINs without sub-brokers, with null sub-broker columns. An EUIN
            // with three sub-brokers appears three times.
            return dataLibrary.ExecuteDataTable("SELECT e.EUINNo, e.EmplName, s.SubBrokCode, s.SubBrokName FROM ARN_EUIN e LEFT JOIN ARN_SubBrok s ON s.EUINNo = e.EUINNo ORDER BY e.EUINNo");
        }

        public DataTable GetSubBrokerCodeForMobile(string EUINNo)
        {
            // Only code and name come back, which is all a mobile list of the EUIN's sub-brokers
            // needs.
            return dataLibrary.ExecuteDataTable("SELECT SubBrokCode, SubBrokName FROM ARN_SubBrok WHERE EUINNo = @EUINNo ORDER BY SubBrokCode", new DBParameters { { "EUINNo", EUINNo } });
        }

        /// <summary>
        /// The ARN that the login holds and the one that the client's registration holds, as
        /// "login,client".
        /// </summary>
        public string CheckARNEntry(int LogiDetaID, int CustRegiID)
        {
            // Each side falls back to '' on its own, so the text always holds exactly one comma. A
            // login with ARN A and a client without one give "A,"; neither gives ",".
            return Convert.ToString(dataLibrary.ExecuteScalar("SELECT COALESCE((SELECT ARNCode FROM BSE_LogiDeta WHERE LogiDetaID = @LogiDetaID), '') || ',' "
                + "|| COALESCE((SELECT ARNCode FROM BSE_CustRegi WHERE CustRegiID = @CustRegiID), '')",
                new DBParameters { { "LogiDetaID", LogiDetaID }, { "CustRegiID", CustRegiID } }));
        }

        #endregion

        #region AMCs, schemes, amounts, NAVs and SIP/STP days

        private const string SchemeAllowsType = "((@Type = 'P' AND f.PurcAllow = 1) OR (@Type = 'R' AND f.RedeAllow = 1) OR (@Type = 'S' AND f.SwitAllow = 1))";

        public DataTable GetAMCsWithRegiCode()
        {
            // COALESCE folds NULL into '', so AMCs with a missing or an empty registrar code are
            // both left out.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_AMC WHERE COALESCE(RegiCode, '') <> '' ORDER BY AMCName");
        }

        public DataTable GetBSEAMCid(string amccode)
        {
            // Goes through SelectRows, so the code must equal AMCCode exactly; the result carries
            // every BSE_AMC column.
            return SelectRows("BSE_AMC", new DBParameters { { "AMCCode", amccode } });
        }

        public DataTable GetBSEAMCCode(int AMCID)
        {
            return SelectRows("BSE_AMC", new DBParameters { { "AMCID", AMCID } });
        }

        public DataTable GetBSEAMCList(string callFrom, int distID, string ClientCode = null)
        {
            // MembID 0 switches off the member filter, leaving only the distributor and
            // client-code filters.
            return GetBSEAMCList_MyWealth(callFrom, distID, ClientCode, 0);
        }

        /// <summary>
        /// callFrom "Dist" keeps the AMCs mapped to the distributor, any other value all AMCs; a
        /// client code keeps those of the client's login, a MembID those of the member's login.
        /// </summary>
        public DataTable GetBSEAMCList_MyWealth(string callFrom, int distID, string ClientCode, int MembID)
        {
            // The three tests are independent and ANDed. A null callFrom makes NULL <> 'Dist'
            // unknown, so an AMC passes only through the distributor subquery, as for "Dist".
            // Trace: "Dist", distID 5, no code and MembID 0 give the AMCs mapped to distributor 5.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_AMC WHERE (@CallFrom <> 'Dist' OR AMCID IN (SELECT AMCID FROM BSE_DistAMC_Map WHERE DistID = @DistID)) "
                + "AND (COALESCE(@BSEClieCode, '') = '' OR AMCID IN (SELECT a.AMCID FROM BSE_LogiDeta_AMC a JOIN BSE_CustRegi c ON c.LogiDetaID = a.LogiDetaID WHERE c.BSEClieCode = @BSEClieCode)) "
                + "AND (@MembID = 0 OR AMCID IN (SELECT a.AMCID FROM BSE_LogiDeta_AMC a JOIN BSE_LogiDeta_Map m ON m.LogiDetaID = a.LogiDetaID WHERE m.MembID = @MembID)) ORDER BY AMCName",
                new DBParameters { { "CallFrom", callFrom }, { "DistID", distID }, { "BSEClieCode", ClientCode }, { "MembID", MembID } });
        }

        /// <summary>
        /// The scheme codes of the scheme whose limits take the amount.
        /// </summary>
        public DataTable GetBSESchemeCode(string SchemeName, decimal SchemeAmount)
        {
            // BETWEEN includes both ends and the decimal arrives as a REAL, so an amount equal to
            // MaxAmt still matches. Overlapping ranges return several rows, smallest minimum
            // first.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_Fund WHERE FundName = @FundName AND @Amount BETWEEN MinAmt AND MaxAmt ORDER BY MinAmt",
                new DBParameters { { "FundName", SchemeName }, { "Amount", SchemeAmount } });
        }

        /// <summary>
        /// Type P, R or S: the schemes of the AMC and unique number that allow a purchase, a
        /// redemption or a switch of the amount.
        /// </summary>
        public DataTable GetSchemeCodeForRedem(string Type, string BSEAMCCode, string UniqueNo, string amount)
        {
            // The two public forms differ only in whether the string is compared with the AMC's
            // code or with its id.
            return GetSchemeCodeForType("a.AMCCode", Type, BSEAMCCode, UniqueNo, amount);
        }

        public DataTable GetSwitchShcemeCode(string Type, string AmcID, string UniqID, string Amt)
        {
            return GetSchemeCodeForType("a.AMCID", Type, AmcID, UniqID, Amt);
        }

        private DataTable GetSchemeCodeForType(string amcColumn, string type, string amc, string uniqueNo, string amount)
        {
            // The amount comes as text and is cast to REAL: "5000" becomes 5000.0. Text with no
            // leading number becomes 0.0, which passes only a scheme whose MinAmt is 0 or below.
            return dataLibrary.ExecuteDataTable("SELECT f.*, a.AMCCode FROM BSE_Fund f JOIN BSE_AMC a ON a.AMCID = f.AMCID WHERE " + amcColumn + " = @AMC "
                + "AND f.UniqueNo = @UniqueNo AND CAST(@Amount AS REAL) BETWEEN f.MinAmt AND f.MaxAmt AND " + SchemeAllowsType,
                new DBParameters { { "AMC", amc }, { "UniqueNo", uniqueNo }, { "Amount", amount }, { "Type", type } });
        }

        public DataTable GetFundMaxMinAmount(string schemeCode)
        {
            // No matching scheme code gives an empty table rather than an error.
            return dataLibrary.ExecuteDataTable("SELECT SchemeCode, MinAmt, MaxAmt FROM BSE_Fund WHERE SchemeCode = @SchemeCode", new DBParameters { { "SchemeCode", schemeCode } });
        }

        public string GetBSEFundMinAmt(int FundID, int Unique_No, bool IsSIP = false, string Frequency = "Monthly")
        {
            // With the flag false, the frequency is ignored and the scheme's lump-sum minimum
            // comes back.
            return GetPlanMinAmt("SIP", FundID, Unique_No, IsSIP, Frequency);
        }

        public string GetBSEFundMinAmtSTP(int FundID, int Unique_No, bool IsSTP = false, string Frequency = "Monthly")
        {
            return GetPlanMinAmt("STP", FundID, Unique_No, IsSTP, Frequency);
        }

        /// <summary>
        /// The scheme's lump-sum minimum, or with the flag set its plan minimum for the frequency.
        /// </summary>
        private string GetPlanMinAmt(string planType, int fundID, int uniqueNo, bool isPlan, string frequency)
        {
            // All four values are bound whichever text runs. A missing scheme or plan row gives an
            // empty string, and several plan rows give the first one SQLite returns.
            return Convert.ToString(dataLibrary.ExecuteScalar(isPlan
                ? "SELECT p.MinAmt FROM BSE_PlanDays p JOIN BSE_Fund f ON f.FundID = p.FundID WHERE p.PlanType = @PlanType AND f.FundID = @FundID AND f.UniqueNo = @UniqueNo AND p.Frequency = @Frequency"
                : "SELECT MinAmt FROM BSE_Fund WHERE FundID = @FundID AND UniqueNo = @UniqueNo",
                new DBParameters { { "PlanType", planType }, { "FundID", fundID }, { "UniqueNo", uniqueNo }, { "Frequency", frequency } }));
        }

        public DataTable GetSipFundDetails(int FundID, int Unique_No, string Frequency = "Monthly")
        {
            // Only SIP plan rows are read, with Monthly as the default frequency. Each matching
            // plan row returns with the fund's name and scheme code.
            return dataLibrary.ExecuteDataTable("SELECT f.FundName, f.SchemeCode, p.* FROM BSE_PlanDays p JOIN BSE_Fund f ON f.FundID = p.FundID "
                + "WHERE p.PlanType = 'SIP' AND f.FundID = @FundID AND f.UniqueNo = @UniqueNo AND p.Frequency = @Frequency",
                new DBParameters { { "FundID", FundID }, { "UniqueNo", Unique_No }, { "Frequency", Frequency } });
        }

        /// <summary>
        /// By the fund's id, or else by its registrar code and dividend type.
        /// </summary>
        public string GetFundName(int FundID, string RegifundCode, string DividentType)
        {
            // ORDER BY FundID = @FundID DESC sorts a row matching the id (1) before code-only
            // matches (0), so the id wins when both exist. An id that matches nothing leaves the
            // code and dividend pair to decide.
            return Convert.ToString(dataLibrary.ExecuteScalar("SELECT FundName FROM BSE_Fund WHERE FundID = @FundID OR (RegiFundCode = @RegiFundCode AND DiviType = @DiviType) "
                + "ORDER BY FundID = @FundID DESC LIMIT 1", new DBParameters { { "FundID", FundID }, { "RegiFundCode", RegifundCode }, { "DiviType", DividentType } }));
        }

        public DataTable GetFundDetails(DBParameters parameters)
        {
            // Parameters naming no BSE_Fund column are dropped. With none at all, every scheme is
            // listed by name.
            return SelectRows("BSE_Fund", parameters, "FundName");
        }

        public DataTable GetISINDetails(string FundID)
        {
            // FundID is bound as text, so it matches an INTEGER column only through SQLite's type
            // affinity.
            return dataLibrary.ExecuteDataTable("SELECT FundID, FundName, ISIN FROM BSE_Fund WHERE FundID = @FundID", new DBParameters { { "FundID", FundID } });
        }

        public DataTable GetReinvesttag(string fundname)
        {
            return dataLibrary.ExecuteDataTable("SELECT FundID, FundName, ReinvTag FROM BSE_Fund WHERE FundName = @FundName", new DBParameters { { "FundName", fundname } });
        }

        public DataTable Getnavbyfundid(int FundID)
        {
            // The latest NAV by NAVDate; a fund with no NAV rows returns an empty table.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_FundNAV WHERE FundID = @FundID ORDER BY NAVDate DESC LIMIT 1", new DBParameters { { "FundID", FundID } });
        }

        /// <summary>
        /// The fund's first and latest NAV and the percentage return between them.
        /// </summary>
        public DataTable GetFundReturnValue(int FundID)
        {
            // Each subquery yields at most one row and they are cross-joined, so a fund without
            // NAVs returns no row and one with a single NAV returns 0. Trace: a first NAV of 10
            // and a latest of 12.5 give (12.5 / 10 - 1) * 100 = 25. A first NAV of 0 gives NULL.
            return dataLibrary.ExecuteDataTable("SELECT f.NAVDate AS FromDate, f.NAV AS FromNAV, l.NAVDate AS ToDate, l.NAV AS ToNAV, ROUND((l.NAV / f.NAV - 1) * 100, 2) AS ReturnValue "
                + "FROM (SELECT * FROM BSE_FundNAV WHERE FundID = @FundID ORDER BY NAVDate LIMIT 1) f, (SELECT * FROM BSE_FundNAV WHERE FundID = @FundID ORDER BY NAVDate DESC LIMIT 1) l",
                new DBParameters { { "FundID", FundID } });
        }

        /// <summary>
        /// The folio's units at the fund's latest NAV.
        /// </summary>
        public DataTable GetMarketValue(int fundID, int foliID)
        {
            // The folio joins the single newest NAV of fundID: 150.5 units at NAV 20 give 3010.00.
            // With no NAV for that fund, the folio returns nothing.
            return dataLibrary.ExecuteDataTable("SELECT f.FoliID, f.FoliNumb, f.Units, n.NAV, n.NAVDate, ROUND(f.Units * n.NAV, 2) AS MarketValue FROM BSE_Foli f "
                + "JOIN BSE_FundNAV n ON n.NAVID = (SELECT NAVID FROM BSE_FundNAV WHERE FundID = @FundID ORDER BY NAVDate DESC LIMIT 1) WHERE f.FoliID = @FoliID",
                new DBParameters { { "FundID", fundID }, { "FoliID", foliID } });
        }

        public DataSet GetSipdays(int amcID, int fundid = 0, string Frequency = "")
        {
            // The defaults of fund 0 and an empty frequency return every SIP day row of the AMC.
            return GetPlanDays("SIP", amcID, fundid, Frequency);
        }

        public DataSet GetSTpdays(int amcID, int fundid = 0, string Frequency = "")
        {
            return GetPlanDays("STP", amcID, fundid, Frequency);
        }

        /// <summary>
        /// The AMC's plan days; fund 0 and an empty frequency keep all.
        /// </summary>
        private DataSet GetPlanDays(string planType, int amcID, int fundID, string frequency)
        {
            // COALESCE treats a null frequency like an empty one, so both keep all frequencies.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_PlanDays WHERE PlanType = @PlanType AND AMCID = @AMCID AND (@FundID = 0 OR FundID = @FundID) "
                + "AND (COALESCE(@Frequency, '') = '' OR Frequency = @Frequency) ORDER BY FundID, Frequency",
                new DBParameters { { "PlanType", planType }, { "AMCID", amcID }, { "FundID", fundID }, { "Frequency", frequency } });
        }

        /// <summary>
        /// The SIP and STP days of the scheme, by AMC code and scheme code.
        /// </summary>
        public DataSet GetSTPSipdays(string AMC_Code, string product_Code)
        {
            // Ordering by PlanType puts SIP rows before STP rows, since 'SIP' sorts before 'STP'.
            return dataLibrary.ExecuteDataSet("SELECT p.* FROM BSE_PlanDays p JOIN BSE_AMC a ON a.AMCID = p.AMCID JOIN BSE_Fund f ON f.FundID = p.FundID "
                + "WHERE a.AMCCode = @AMCCode AND f.SchemeCode = @SchemeCode ORDER BY p.PlanType, p.Frequency",
                new DBParameters { { "AMCCode", AMC_Code }, { "SchemeCode", product_Code } });
        }

        #endregion

        #region Client registration

        /// <summary>
        /// Writes each client row, with the extra values, and the documents under the first
        /// client; with mapLogin, each client is also mapped to its LogiDetaID. Returns the new
        /// CustRegiIDs.
        /// </summary>
        private List<int> SaveClients(DataTable clients, DataTable documents, DBParameters extra, bool mapLogin)
        {
            List<int> ids = new List<int>();
            foreach (DataRow row in clients.Rows)
            {
                // Values in extra replace the row's columns of the same name, so the LogiDetaID
                // and UserID given to SaveBSECustomer win over the table's own.
                DBParameters values = RowValues(row, extra);
                // The new CustRegiID is appended so that the map row below carries it. InsertRow
                // keeps only BSE_CustRegi's columns.
                values.Add("CustRegiID", InsertRow("BSE_CustRegi", values));
                if (mapLogin)
                {
                    // The map row takes every value that names a BSE_CustLogiDeta_Map column,
                    // including the new CustRegiID and the LogiDetaID from the row or from extra.
                    InsertRow("BSE_CustLogiDeta_Map", values);
                }
                ids.Add(Convert.ToInt32(values["CustRegiID"].Value));
            }
            // All documents go under the first client only. With no clients, no document is
            // written.
            if (documents != null && ids.Count > 0)
            {
                InsertRows("BSE_CustDocu", documents, new DBParameters { { "CustRegiID", ids[0] } });
            }
            return ids;
        }

        public string SaveRegistration(DataTable CustomerDetails, DataTable Documents)
        {
            // Needs at least one row: [0] throws on an empty list. Further rows are written too,
            // but only the first id is returned.
            return SaveClients(CustomerDetails, Documents, null, false)[0].ToString();
        }

        /// <summary>
        /// As SaveRegistration, and maps the client to the login its row names.
        /// </summary>
        public string SaveRegistrationNew(DataTable CustomerDetails, DataTable Documents)
        {
            // The map is written from the LogiDetaID column of the row itself, since no extra
            // values are passed.
            return SaveClients(CustomerDetails, Documents, null, true)[0].ToString();
        }

        /// <summary>
        /// Writes the clients under the login and user given and returns their new CustRegiIDs,
        /// comma-separated.
        /// </summary>
        public string SaveBSECustomer(DataTable CustomerDetails, string LogiDetaID, int UserID)
        {
            // Three rows give their three new ids joined with commas, such as "101,102,103". An
            // empty table writes nothing and gives "".
            return string.Join(",", SaveClients(CustomerDetails, null, new DBParameters { { "LogiDetaID", LogiDetaID }, { "UserID", UserID } }, false));
        }

        /// <summary>
        /// As SaveBSECustomer, and maps each client to the login.
        /// </summary>
        public string SaveBSECustomerNew(DataTable CustomerDetails, string LogiDetaID, int UserID)
        {
            return string.Join(",", SaveClients(CustomerDetails, null, new DBParameters { { "LogiDetaID", LogiDetaID }, { "UserID", UserID } }, true));
        }

        /// <summary>
        /// The client and its documents.
        /// </summary>
        public DataSet GetRegistredCustomerDetails(int CustRegiId)
        {
            // Tables[0] is the client and Tables[1] its documents, ordered by DocuID.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_CustRegi WHERE CustRegiID = @CustRegiID; SELECT * FROM BSE_CustDocu WHERE CustRegiID = @CustRegiID ORDER BY DocuID;",
                new DBParameters { { "CustRegiID", CustRegiId } });
        }

        /// <summary>
        /// The client, its documents and its logins.
        /// </summary>
        public DataSet GetRegistredCustomerDetailsNew(int CustRegiId)
        {
            // The third table inner-joins the login, so a map whose login row is gone is left out.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_CustRegi WHERE CustRegiID = @CustRegiID; SELECT * FROM BSE_CustDocu WHERE CustRegiID = @CustRegiID ORDER BY DocuID; "
                + "SELECT m.*, l.LogiName FROM BSE_CustLogiDeta_Map m JOIN BSE_LogiDeta l ON l.LogiDetaID = m.LogiDetaID WHERE m.CustRegiID = @CustRegiID;",
                new DBParameters { { "CustRegiID", CustRegiId } });
        }

        public bool DeleteRegistredCustomerDetails(string CustRegiId)
        {
            // Documents and maps are deleted before the client so that none is left pointing at a
            // deleted registration. The result is true when any of the three DELETEs removed a
            // row.
            return dataLibrary.ExecuteNonQuery("DELETE FROM BSE_CustDocu WHERE CustRegiID = @CustRegiID; DELETE FROM BSE_CustLogiDeta_Map WHERE CustRegiID = @CustRegiID; "
                + "DELETE FROM BSE_CustRegi WHERE CustRegiID = @CustRegiID;", new DBParameters { { "CustRegiID", CustRegiId } }) > 0;
        }

        public bool DeleteNSERegistredCustomerDetails(string NSEIIN)
        {
            return dataLibrary.ExecuteNonQuery("DELETE FROM NSE_CustRegi WHERE NSEIIN = @NSEIIN", new DBParameters { { "NSEIIN", NSEIIN } }) > 0;
        }

        public DataTable GetPendingBSERegistration()
        {
            // The match is exact: only Status 'Pending' counts, and NULL does not.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_CustRegi WHERE Status = 'Pending' ORDER BY CustRegiID");
        }

        /// <summary>
        /// The pending client registered under the login.
        /// </summary>
        public DataTable GetBSEPendingRegistrationData(int custRegiID, int LogiDetaID)
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_CustRegi WHERE Status = 'Pending' AND CustRegiID = @CustRegiID AND LogiDetaID = @LogiDetaID",
                new DBParameters { { "CustRegiID", custRegiID }, { "LogiDetaID", LogiDetaID } });
        }

        /// <summary>
        /// The pending client mapped to the login, with the map's document status.
        /// </summary>
        public DataTable GetBSEPendingRegistrationDataNew(int custRegiID, int LogiDetaID)
        {
            // The inner join needs a map for this login, so a pending client registered without
            // one returns nothing. The map's columns are aliased to keep them apart from the
            // client's own.
            return dataLibrary.ExecuteDataTable("SELECT c.*, m.LogiDetaID AS MapLogiDetaID, m.DocuStatus AS MapDocuStatus, m.DocuUploDate FROM BSE_CustRegi c "
                + "JOIN BSE_CustLogiDeta_Map m ON m.CustRegiID = c.CustRegiID WHERE c.Status = 'Pending' AND c.CustRegiID = @CustRegiID AND m.LogiDetaID = @LogiDetaID",
                new DBParameters { { "CustRegiID", custRegiID }, { "LogiDetaID", LogiDetaID } });
        }

        public DataTable GetBSEPendingRegistrationDataUsingMembID(int membID)
        {
            // Only the member's clients with Status exactly 'Pending', oldest id first.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_CustRegi WHERE Status = 'Pending' AND MembID = @MembID ORDER BY CustRegiID", new DBParameters { { "MembID", membID } });
        }

        public void UpdateBSECustRegiStatus(string clieCode, string status)
        {
            // Every registration holding the code changes. UpdaDate takes SQLite's
            // CURRENT_TIMESTAMP, a UTC text.
            dataLibrary.ExecuteNonQuery("UPDATE BSE_CustRegi SET Status = @Status, UpdaDate = CURRENT_TIMESTAMP WHERE BSEClieCode = @BSEClieCode",
                new DBParameters { { "Status", status }, { "BSEClieCode", clieCode } });
        }

        /// <summary>
        /// Sets the status on the clients whose CustRegiIDs the rows carry.
        /// </summary>
        public bool UpdateClientRegiStatus(DataTable clientlist, string Status)
        {
            int changed = 0;
            foreach (DataRow row in clientlist.Rows)
            {
                // Each row must have a CustRegiID column, or the DataRow indexer throws. The
                // changes add up over the rows.
                changed += UpdateRows("BSE_CustRegi", new DBParameters { { "CustRegiID", row["CustRegiID"] }, { "Status", Status } }, "CustRegiID");
            }
            return changed > 0;
        }

        /// <summary>
        /// Each row carries a BSEClieCode and the Status BSE gave it.
        /// </summary>
        public void BSEBulkUpdateClientStatus(DataTable clientCode)
        {
            foreach (DataRow row in clientCode.Rows)
            {
                // A DBNull cell becomes "" through ToString, so a row without a code matches only
                // registrations whose code is ''.
                UpdateBSECustRegiStatus(row["BSEClieCode"].ToString(), row["Status"].ToString());
            }
        }

        public bool CheckDuplicateBSEClientCode(string BSEClieCode)
        {
            // Counts every registration with the code, so any earlier client holding it makes this
            // true.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM BSE_CustRegi WHERE BSEClieCode = @BSEClieCode", new DBParameters { { "BSEClieCode", BSEClieCode } })) > 0;
        }

        /// <summary>
        /// True when the member already has a client of this holding pattern and tax status with
        /// the same joint applicants.
        /// </summary>
        public bool CheckDuplicateHoldingPattern(string HoldID, string TaxStatus, int MembID, string ClieApplName2, string ClieApplName3)
        {
            // COALESCE makes NULL and '' equal on both sides, so a stored NULL second applicant
            // matches a call passing "" or null.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM BSE_CustRegi WHERE HoldID = @HoldID AND TaxStatus = @TaxStatus AND MembID = @MembID "
                + "AND COALESCE(ClieApplName2, '') = COALESCE(@ClieApplName2, '') AND COALESCE(ClieApplName3, '') = COALESCE(@ClieApplName3, '')",
                new DBParameters { { "HoldID", HoldID }, { "TaxStatus", TaxStatus }, { "MembID", MembID }, { "ClieApplName2", ClieApplName2 }, { "ClieApplName3", ClieApplName3 } })) > 0;
        }

        /// <summary>
        /// True when the PAN is registered for another member.
        /// </summary>
        public bool CheckDuplicatePanNo(string PanNo, int MembID)
        {
            // Rows of the same member do not count. Rows with a NULL MembID never count either,
            // since NULL <> x is not true.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM BSE_CustRegi WHERE PanNo = @PanNo AND MembID <> @MembID",
                new DBParameters { { "PanNo", PanNo }, { "MembID", MembID } })) > 0;
        }

        /// <summary>
        /// The member's registered clients.
        /// </summary>
        public DataSet CheckDuplicateCust(int MembID)
        {
            // Returns the rows themselves in a DataSet, not a count, so the caller decides what
            // makes a duplicate.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_CustRegi WHERE MembID = @MembID ORDER BY CustRegiID", new DBParameters { { "MembID", MembID } });
        }

        /// <summary>
        /// The highest client code, longer codes being higher.
        /// </summary>
        public string GetMaxClieCodeForBSEOfflineMode()
        {
            // Plain text order would put "999" above "1000"; sorting by length first makes "1000"
            // the highest.
            return Convert.ToString(dataLibrary.ExecuteScalar("SELECT BSEClieCode FROM BSE_CustRegi WHERE BSEClieCode IS NOT NULL ORDER BY LENGTH(BSEClieCode) DESC, BSEClieCode DESC LIMIT 1"));
        }

        /// <summary>
        /// The clients of the registration type created between the dates: one page of them, or
        /// all for ExportType 1; then their count.
        /// </summary>
        public DataSet GetCustomerDataForBSE(int Regitype, int StartPage, int PageSize, int ExportType, string FromDate, string Todate)
        {
            // date() on both sides drops the time of day, so both end days count in full.
            const string Clients = "FROM BSE_CustRegi WHERE RegiType = @RegiType AND date(CreaDate) BETWEEN date(@FromDate) AND date(@ToDate)";
            // LIMIT -1 means no limit in SQLite, so ExportType 1 returns every row. Otherwise
            // StartPage 3 with PageSize 20 gives OFFSET 40, rows 41 to 60. The count in Tables[1]
            // covers all matches, not just the page.
            return dataLibrary.ExecuteDataSet("SELECT * " + Clients + " ORDER BY CustRegiID LIMIT CASE WHEN @ExportType = 1 THEN -1 ELSE @PageSize END "
                + "OFFSET CASE WHEN @ExportType = 1 THEN 0 ELSE (@StartPage - 1) * @PageSize END; SELECT COUNT(*) AS TotalRows " + Clients + ";",
                new DBParameters { { "RegiType", Regitype }, { "StartPage", StartPage }, { "PageSize", PageSize }, { "ExportType", ExportType }, { "FromDate", FromDate }, { "ToDate", Todate } });
        }

        /// <summary>
        /// The member's clients, or the one that CustRegiId names, in the caller's order.
        /// </summary>
        public DataTable GetCustomerTableViewData(int membID, int CustRegiId, string Orderby)
        {
            // CustRegiId 0 keeps all the member's clients. An empty Orderby adds no ORDER BY,
            // leaving the order to SQLite.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_CustRegi WHERE MembID = @MembID AND (@CustRegiID = 0 OR CustRegiID = @CustRegiID)"
                + (string.IsNullOrEmpty(Orderby) ? "" : " ORDER BY " + Orderby), new DBParameters { { "MembID", membID }, { "CustRegiID", CustRegiId } });
        }

        public bool UpdateKyc(int Membid, int RegiID, bool Kyc)
        {
            // Both MembID and CustRegiID must match. The bool is stored as 1 or 0.
            return dataLibrary.ExecuteNonQuery("UPDATE BSE_CustRegi SET Kyc = @Kyc WHERE MembID = @MembID AND CustRegiID = @CustRegiID",
                new DBParameters { { "Kyc", Kyc }, { "MembID", Membid }, { "CustRegiID", RegiID } }) > 0;
        }

        /// <summary>
        /// The CustRegiID of the client code.
        /// </summary>
        public string GetCustRegiID(string custid)
        {
            // No registration with the code gives an empty string rather than null.
            return Convert.ToString(dataLibrary.ExecuteScalar("SELECT CustRegiID FROM BSE_CustRegi WHERE BSEClieCode = @BSEClieCode", new DBParameters { { "BSEClieCode", custid } }));
        }

        public string GetBSEStateID(string stateCode)
        {
            // Both state lookups give an empty string when the code or id is unknown.
            return Convert.ToString(dataLibrary.ExecuteScalar("SELECT StateID FROM BSE_State WHERE StateCode = @StateCode", new DBParameters { { "StateCode", stateCode } }));
        }

        public string GetBSEStateCode(int stateID)
        {
            return Convert.ToString(dataLibrary.ExecuteScalar("SELECT StateCode FROM BSE_State WHERE StateID = @StateID", new DBParameters { { "StateID", stateID } }));
        }

        #endregion

        #region Client documents, signatures and login mapping

        /// <summary>
        /// Each row names a document by DocuID and carries the columns to change.
        /// </summary>
        public bool UpdateBSECustDocument(DataTable dtdocument)
        {
            // Columns of a row that BSE_CustDocu lacks are ignored, and DocuID is used only as the
            // key. The changed counts of all rows are summed.
            return dtdocument.Rows.Cast<DataRow>().Sum(row => UpdateRows("BSE_CustDocu", RowValues(row), "DocuID")) > 0;
        }

        /// <summary>
        /// Each row carries a CustRegiID and the DocuStatus of the client and its documents.
        /// </summary>
        public bool UpdateBSEDocStatus(DataTable dtDocStatus)
        {
            // Each row needs CustRegiID and DocuStatus. The two UPDATEs run as one command and
            // their changes add up, so a client without documents still counts as changed.
            return dtDocStatus.Rows.Cast<DataRow>().Sum(row => dataLibrary.ExecuteNonQuery("UPDATE BSE_CustRegi SET DocuStatus = @DocuStatus WHERE CustRegiID = @CustRegiID; "
                + "UPDATE BSE_CustDocu SET DocuStatus = @DocuStatus WHERE CustRegiID = @CustRegiID;", RowValues(row))) > 0;
        }

        public bool UpdateBSEDocuStatLogiMap(int CustRegiID, int LogiDetaID, int DocuStatus, string DocuUploDate)
        {
            // Both CustRegiID and LogiDetaID are keys, so only the DocuStatus and DocuUploDate of
            // that one client and login pair change.
            return UpdateRows("BSE_CustLogiDeta_Map", new DBParameters { { "CustRegiID", CustRegiID }, { "LogiDetaID", LogiDetaID }, { "DocuStatus", DocuStatus }, { "DocuUploDate", DocuUploDate } },
                "CustRegiID", "LogiDetaID") > 0;
        }

        /// <summary>
        /// Maps the client to the login, for the client's own member.
        /// </summary>
        public bool SaveBSECustLogiDetaMap(int RegiID, int LogiDetaID, int UserID, string Remark, string CheckedMembID)
        {
            // The condition is on CustRegiID, so exactly that client's row is copied into a map,
            // with the client's own MembID.
            return SaveCustLogiMaps("CustRegiID = @CustRegiID", RegiID, LogiDetaID, UserID, Remark, CheckedMembID);
        }

        /// <summary>
        /// Maps every client of the comma-separated CheckedMembID to the login.
        /// </summary>
        public bool SaveBSECustLogiDetaMapByMemberID(int RegiID, int LogiDetaID, int UserID, string Remark, string CheckedMembID)
        {
            // The condition is the member list: "3, 8" maps every client of members 3 and 8 to the
            // login, one map row per client.
            return SaveCustLogiMaps(InList("MembID", "CheckedMembID"), RegiID, LogiDetaID, UserID, Remark, CheckedMembID);
        }

        private bool SaveCustLogiMaps(string clients, int regiID, int logiDetaID, int userID, string remark, string checkedMembID)
        {
            // INSERT … SELECT writes one map per client the condition finds and copies that
            // client's MembID. The statement does not look for an existing pair;
            // CheckDuplicateBSECustLogiMap does.
            return dataLibrary.ExecuteNonQuery("INSERT INTO BSE_CustLogiDeta_Map (CustRegiID, LogiDetaID, MembID, UserID, Remark) "
                + "SELECT CustRegiID, @LogiDetaID, MembID, @UserID, @Remark FROM BSE_CustRegi WHERE " + clients,
                new DBParameters { { "CustRegiID", regiID }, { "LogiDetaID", logiDetaID }, { "UserID", userID }, { "Remark", remark }, { "CheckedMembID", checkedMembID } }) > 0;
        }

        public bool CheckDuplicateBSECustLogiMap(string custid, string bselogiid)
        {
            // Both ids arrive as text and are compared with the map's columns as bound.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM BSE_CustLogiDeta_Map WHERE CustRegiID = @CustRegiID AND LogiDetaID = @LogiDetaID",
                new DBParameters { { "CustRegiID", custid }, { "LogiDetaID", bselogiid } })) > 0;
        }

        public bool SaveUpdateCustSign(string clientcode, string clientsign1, string clientsign2, string clientsign3)
        {
            // All three signature columns are set, so a null argument writes NULL over a stored
            // signature.
            return dataLibrary.ExecuteNonQuery("UPDATE BSE_CustRegi SET ClieSign1 = @ClieSign1, ClieSign2 = @ClieSign2, ClieSign3 = @ClieSign3 WHERE BSEClieCode = @BSEClieCode",
                new DBParameters { { "ClieSign1", clientsign1 }, { "ClieSign2", clientsign2 }, { "ClieSign3", clientsign3 }, { "BSEClieCode", clientcode } }) > 0;
        }

        #endregion

        #region FATCA, video KYC, financial circumstances and risk appetite

        public bool SaveFatcaRegistration(DataTable customeFatcaDetails)
        {
            // Only columns that BSE_Fatca has are written; true when the table had rows.
            return InsertRows("BSE_Fatca", customeFatcaDetails).Count > 0;
        }

        public bool UpdateFatcaDetailStatus(string membid, string status, string ResponseMsg, int StatFlag)
        {
            // Keyed by MembID, so every FATCA row of the member takes the status, message and
            // flag. ResponseMsg goes to the RespMsg column.
            return UpdateRows("BSE_Fatca", new DBParameters { { "MembID", membid }, { "Status", status }, { "RespMsg", ResponseMsg }, { "StatFlag", StatFlag } }, "MembID") > 0;
        }

        public bool SaveVideoKycData(DataTable dtVideoKyc)
        {
            return InsertRows("BSE_VideoKyc", dtVideoKyc).Count > 0;
        }

        public DataSet VidioKycDetails(DBParameters parameters)
        {
            // Null or unmatched parameters add no WHERE, and every video KYC row returns.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_VideoKyc" + WhereClause("BSE_VideoKyc", parameters) + " ORDER BY VideoKycID", parameters);
        }

        public bool SaveFinCirData(DataTable dtVideoKyc)
        {
            // The rows go to BSE_FinCir, with only the columns that table has.
            return InsertRows("BSE_FinCir", dtVideoKyc).Count > 0;
        }

        public DataSet GetFinCirData()
        {
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_FinCir ORDER BY FinCirID");
        }

        /// <summary>
        /// The risk profile whose score range holds the total score of the answers (AnswID) in
        /// the rows, with that score.
        /// </summary>
        public DataSet GetRiskAppetiteData(DataTable dt)
        {
            // Trace: rows with AnswID 2, 5 and 9 make "2,5,9". Their scores 4, 6 and 3 total 13,
            // which picks the profile with MinScore 11 and MaxScore 20. An answer repeated in dt
            // counts once, and an empty dt scores 0.0.
            return dataLibrary.ExecuteDataSet("SELECT r.*, s.Score FROM BSE_RiskAppe r, (SELECT TOTAL(Score) AS Score FROM BSE_RiskAnsw WHERE " + InList("AnswID", "AnswIDs") + ") s "
                + "WHERE s.Score BETWEEN r.MinScore AND r.MaxScore", new DBParameters { { "AnswIDs", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["AnswID"])) } });
        }

        #endregion

        #region BSE mandates

        /// <summary>
        /// Writes the first mandate row with the documents and returns its MandRegiID; a blank
        /// table writes nothing and returns 0.
        /// </summary>
        public int SaveMandateRegistration(DataTable CustomerDetails, DataTable Documents)
        {
            // A blank table returns before any write. Rows after the first are never read.
            if (CustomerDetails.Rows.Count == 0)
            {
                return 0;
            }
            int mandRegiID = InsertRow("BSE_MandRegi", RowValues(CustomerDetails.Rows[0]));
            if (Documents != null)
            {
                // Each document row gets the new MandRegiID, which replaces any of its own.
                InsertRows("BSE_MandDocu", Documents, new DBParameters { { "MandRegiID", mandRegiID } });
            }
            return mandRegiID;
        }

        public DataTable SaveBSEMandate(DataTable CustomerDetails)
        {
            // InsertRows runs while the parameters are built, so every row is written before the
            // SELECT. New ids 7 and 8 give "7,8", and the SELECT returns just those rows; an empty
            // table returns none.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_MandRegi WHERE " + InList("MandRegiID", "MandRegiIDs") + " ORDER BY MandRegiID",
                new DBParameters { { "MandRegiIDs", string.Join(",", InsertRows("BSE_MandRegi", CustomerDetails)) } });
        }

        /// <summary>
        /// The rows whose client code and account number a mandate already holds.
        /// </summary>
        public DataTable CheckBSEMandate(DataTable CustomerDetails)
        {
            // Clone copies the columns but no rows, so the result has the input's shape. Each
            // input row needs BSEClieCode and AccoNumb columns.
            DataTable dtRetVal = CustomerDetails.Clone();
            foreach (DataRow row in CustomerDetails.Rows)
            {
                if (Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM BSE_MandRegi WHERE BSEClieCode = @BSEClieCode AND AccoNumb = @AccoNumb", RowValues(row))) > 0)
                {
                    dtRetVal.ImportRow(row);
                }
            }
            return dtRetVal;
        }

        public int CheckDuplicateMandateCustomer(int membID, string holdPatt, int regType, string accno, string BSEClieCode, int LogiDetaID)
        {
            // Returns the count itself, and all six values must match one mandate for it to count.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM BSE_MandRegi WHERE MembID = @MembID AND HoldID = @HoldID AND RegiType = @RegiType "
                + "AND AccoNumb = @AccoNumb AND BSEClieCode = @BSEClieCode AND LogiDetaID = @LogiDetaID",
                new DBParameters { { "MembID", membID }, { "HoldID", holdPatt }, { "RegiType", regType }, { "AccoNumb", accno }, { "BSEClieCode", BSEClieCode }, { "LogiDetaID", LogiDetaID } }));
        }

        public int CheckDuplicateMandateID(string MandateID)
        {
            // Counts mandates carrying the BSE-issued id; a null MandateID matches none.
            return Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM BSE_MandRegi WHERE BSEMandID = @BSEMandID", new DBParameters { { "BSEMandID", MandateID } }));
        }

        public DataTable GetMandateList(int membid)
        {
            return SelectRows("BSE_MandRegi", new DBParameters { { "MembID", membid } }, "MandRegiID");
        }

        public DataTable GetMandateList(string BSEClieCode, int regType)
        {
            // A mandate must match both the client code and the registration type.
            return SelectRows("BSE_MandRegi", new DBParameters { { "BSEClieCode", BSEClieCode }, { "RegiType", regType } }, "MandRegiID");
        }

        /// <summary>
        /// The member's mandates of the type, holding and client code; with ecrwealth 1 only those
        /// that BSE has registered.
        /// </summary>
        public DataTable GetMandateList_MyWealth(string membid, int regType, int ecrwealth, string holdid, string bsecliecode)
        {
            // An ecrwealth of 1 keeps only mandates with a non-empty BSEMandID; any other value
            // skips that test. The other four values must all match.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_MandRegi WHERE MembID = @MembID AND RegiType = @RegiType AND HoldID = @HoldID AND BSEClieCode = @BSEClieCode "
                + "AND (@ECRWealth <> 1 OR COALESCE(BSEMandID, '') <> '') ORDER BY MandRegiID",
                new DBParameters { { "MembID", membid }, { "RegiType", regType }, { "ECRWealth", ecrwealth }, { "HoldID", holdid }, { "BSEClieCode", bsecliecode } });
        }

        /// <summary>
        /// The group's mandates that BSE has registered.
        /// </summary>
        public DataTable GetMandateListForEcr(int GroupID)
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_MandRegi WHERE GrouID = @GrouID AND COALESCE(BSEMandID, '') <> '' ORDER BY MandRegiID", new DBParameters { { "GrouID", GroupID } });
        }

        public DataTable GetMandateListECR(DBParameters parameters)
        {
            // Only parameters that name BSE_MandRegi columns filter, and the result is ordered by
            // MandRegiID.
            return SelectRows("BSE_MandRegi", parameters, "MandRegiID");
        }

        /// <summary>
        /// Pending mandates not yet sent to BSE.
        /// </summary>
        public DataTable GetBSEPendingMandateData()
        {
            // The two pending lists split on BSEMandID: NULL here, set in GetPendingMandateStatus.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_MandRegi WHERE Status = 'Pending' AND BSEMandID IS NULL ORDER BY MandRegiID");
        }

        /// <summary>
        /// Mandates that BSE holds and has not yet given a status.
        /// </summary>
        public DataTable GetPendingMandateStatus()
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_MandRegi WHERE Status = 'Pending' AND BSEMandID IS NOT NULL ORDER BY MandRegiID");
        }

        /// <summary>
        /// The mandate, its documents and its client's registration.
        /// </summary>
        public DataSet GetBSECustomerMandateData(int mandateID)
        {
            // The client is found through the mandate's BSEClieCode, so every registration with
            // that code appears in Tables[2].
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_MandRegi WHERE MandRegiID = @MandRegiID; SELECT * FROM BSE_MandDocu WHERE MandRegiID = @MandRegiID; "
                + "SELECT c.* FROM BSE_CustRegi c JOIN BSE_MandRegi m ON m.BSEClieCode = c.BSEClieCode WHERE m.MandRegiID = @MandRegiID;",
                new DBParameters { { "MandRegiID", mandateID } });
        }

        /// <summary>
        /// The approved mandates of the member's client, that a SIP can use.
        /// </summary>
        public DataSet GetBSESIPCustomerMandateData(int MembID, string BSEClientCode)
        {
            // Only Status exactly 'Approved' counts. The result is one table in a DataSet.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_MandRegi WHERE MembID = @MembID AND BSEClieCode = @BSEClieCode AND Status = 'Approved' ORDER BY MandRegiID",
                new DBParameters { { "MembID", MembID }, { "BSEClieCode", BSEClientCode } });
        }

        public void UpdateBSEMandateRegiStatus(string mandRegiID, string status)
        {
            // UpdateRows sets Status and keys on MandRegiID, bound as the string given.
            UpdateRows("BSE_MandRegi", new DBParameters { { "MandRegiID", mandRegiID }, { "Status", status } }, "MandRegiID");
        }

        public void UpdateBSEMandateRegiStatus(string mandRegiID, string status, string bseMandateID, string MandRemark)
        {
            // UpdateRows tests that a name is present, not its value, so a null bseMandateID or
            // MandRemark writes NULL.
            UpdateRows("BSE_MandRegi", new DBParameters { { "MandRegiID", mandRegiID }, { "Status", status }, { "BSEMandID", bseMandateID }, { "MandRemark", MandRemark } }, "MandRegiID");
        }

        public void UpdateBSEMandateDocument(int mandateID)
        {
            // Sets DocuStatus to 1 on the one mandate, keyed by MandRegiID.
            UpdateRows("BSE_MandRegi", new DBParameters { { "MandRegiID", mandateID }, { "DocuStatus", 1 } }, "MandRegiID");
        }

        /// <summary>
        /// Marks the mandate's file as sent to BSE, with the remark.
        /// </summary>
        public bool UpdateMandateFileBSE(int MandRegiID, string MandRemark = "")
        {
            // The default MandRemark "" is still written, so calling without a remark clears any
            // earlier one.
            return UpdateRows("BSE_MandRegi", new DBParameters { { "MandRegiID", MandRegiID }, { "FileStatus", 1 }, { "MandRemark", MandRemark } }, "MandRegiID") > 0;
        }

        /// <summary>
        /// Each row carries a BSEMandID and the Status (and MandRemark) BSE gave it.
        /// </summary>
        public void BSEBulkUpdateClientMandateStatus(DataTable clientCode)
        {
            foreach (DataRow row in clientCode.Rows)
            {
                // Every other column of the row that BSE_MandRegi has is set on the mandates with
                // that BSEMandID; BSEMandID itself is only the key.
                UpdateRows("BSE_MandRegi", RowValues(row), "BSEMandID");
            }
        }

        public bool DeleteCustomerMandateDetail(int mandateID)
        {
            // Documents are deleted before the mandate. The result is true when either DELETE
            // removed a row.
            return dataLibrary.ExecuteNonQuery("DELETE FROM BSE_MandDocu WHERE MandRegiID = @MandRegiID; DELETE FROM BSE_MandRegi WHERE MandRegiID = @MandRegiID;",
                new DBParameters { { "MandRegiID", mandateID } }) > 0;
        }

        public bool DeleteNSEMandateDetail(int mandateID)
        {
            return dataLibrary.ExecuteNonQuery("DELETE FROM NSE_MandRegi WHERE NSEMandRegiID = @NSEMandRegiID", new DBParameters { { "NSEMandRegiID", mandateID } }) > 0;
        }

        public DataSet CheckMandateIFSCCode(string IFSCCode)
        {
            // The same IFSC lookup as GetIFSCBank, but with every column, as a DataSet.
            return dataLibrary.ExecuteDataSet("SELECT * FROM IFSC_Bank WHERE IFSCCode = @IFSCCode", new DBParameters { { "IFSCCode", IFSCCode } });
        }

        public DataTable GetIFSCBank(string IFSCCODE)
        {
            return dataLibrary.ExecuteDataTable("SELECT IFSCCode, BankName, BranName FROM IFSC_Bank WHERE IFSCCode = @IFSCCode", new DBParameters { { "IFSCCode", IFSCCODE } });
        }

        #endregion

        #region BSE purchase orders

        private const string ClientOrders = "SELECT OrderID FROM BSE_PurcOrde WHERE MembID = @MembID AND CustRegiID = @CustRegiID AND (@CallFrom <> 'Cart' OR CustConf = 0)";

        /// <summary>
        /// Writes the order from the first row and every row as its detail; returns the OrderID.
        /// </summary>
        public string SavePuchaseDetails(DataTable PuchaseDetails)
        {
            // Needs at least one row. The first row's BSE_PurcOrde columns make the order.
            int orderID = InsertRow("BSE_PurcOrde", RowValues(PuchaseDetails.Rows[0]));
            // Every row, the first included, becomes a detail under the new OrderID: two scheme
            // rows give one order and two details.
            InsertRows("BSE_PurcOrdeDeta", PuchaseDetails, new DBParameters { { "OrderID", orderID } });
            return orderID.ToString();
        }

        private DataSet GetOrderAndDetails(string orderIDSelect, DBParameters parameters)
        {
            // The OrderID sub-select is placed in both statements, so its parameters are bound in
            // both. Tables[0] holds the orders, and Tables[1] their details by order and rowid.
            return GetMasterAndDetails("BSE_PurcOrde", "BSE_PurcOrdeDeta", "OrderID", orderIDSelect, parameters);
        }

        /// <summary>
        /// The client's orders with their details; CallFrom "Cart" keeps those the client has not
        /// confirmed.
        /// </summary>
        public DataSet GetPurchaseDetails(int membID, string CustRegiId, string CallFrom)
        {
            // The member, client and CallFrom values feed the ClientOrders sub-select.
            return GetOrderAndDetails(ClientOrders, new DBParameters { { "MembID", membID }, { "CustRegiID", CustRegiId }, { "CallFrom", CallFrom } });
        }

        /// <summary>
        /// As GetPurchaseDetails, for the orders paid through a mandate.
        /// </summary>
        public DataSet GetPurchaseDetailsForMandate(int membID, string CustRegiId, string CallFrom)
        {
            // ClientOrders ends in a parenthesised test, so the appended AND applies to the whole
            // filter.
            return GetOrderAndDetails(ClientOrders + " AND PaymMode = 'Mandate'", new DBParameters { { "MembID", membID }, { "CustRegiID", CustRegiId }, { "CallFrom", CallFrom } });
        }

        public DataSet GetPurchaseDetails(DBParameters parameters)
        {
            // No usable parameters means no WHERE, so every order returns with its details.
            return GetOrderAndDetails("SELECT OrderID FROM BSE_PurcOrde" + WhereClause("BSE_PurcOrde", parameters), parameters);
        }

        /// <summary>
        /// The detail rows of the orders that the parameters select, each with its order and
        /// scheme name.
        /// </summary>
        public DataSet GetPurchaseDetailsWmpro(DBParameters parameters)
        {
            // Filters use the o alias, so only BSE_PurcOrde columns filter. The inner join drops
            // orders without details, and the left join keeps details of unknown schemes.
            return dataLibrary.ExecuteDataSet("SELECT o.*, d.OrderDetaID, d.FundID, d.SchemeCode, d.Amount, d.Units, d.BSEStatus, d.BSEOrderRefNo, d.Remark, f.FundName "
                + "FROM BSE_PurcOrde o JOIN BSE_PurcOrdeDeta d ON d.OrderID = o.OrderID LEFT JOIN BSE_Fund f ON f.FundID = d.FundID"
                + WhereClause("BSE_PurcOrde", parameters, "o") + " ORDER BY d.OrderDetaID", parameters);
        }

        public DataSet GetPurchaseDetailsByOrderID(string OrderID)
        {
            // The key select is the bare parameter, so IN (@OrderID) picks exactly that order.
            return GetOrderAndDetails("@OrderID", new DBParameters { { "OrderID", OrderID } });
        }

        /// <summary>
        /// The client's orders, or only OrderId when it is not 0, with their details.
        /// </summary>
        public DataSet GetPurchaseDetailsHistory(int membID, string CustRegiID, int OrderId)
        {
            // OrderId 0 switches off the order test and keeps all the client's orders.
            return GetOrderAndDetails("SELECT OrderID FROM BSE_PurcOrde WHERE MembID = @MembID AND CustRegiID = @CustRegiID AND (@OrderID = 0 OR OrderID = @OrderID)",
                new DBParameters { { "MembID", membID }, { "CustRegiID", CustRegiID }, { "OrderID", OrderId } });
        }

        /// <summary>
        /// The order, its details with their scheme codes, and its client, as BSE needs them.
        /// </summary>
        public DataSet GetBSEOrderPlacementData(string OrderID)
        {
            // Three statements give three tables: order, details with scheme names, and client.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_PurcOrde WHERE OrderID = @OrderID; "
                + "SELECT d.*, f.FundName FROM BSE_PurcOrdeDeta d LEFT JOIN BSE_Fund f ON f.FundID = d.FundID WHERE d.OrderID = @OrderID ORDER BY d.OrderDetaID; "
                + "SELECT c.* FROM BSE_CustRegi c JOIN BSE_PurcOrde o ON o.CustRegiID = c.CustRegiID WHERE o.OrderID = @OrderID;",
                new DBParameters { { "OrderID", OrderID } });
        }

        /// <summary>
        /// The group's orders that the caller's where clause keeps, in its order, rows fromPage
        /// to tillPage.
        /// </summary>
        public DataTable GetBSEInvestorOrderDeta(int grouID, int fromPage, int tillPage, string whereClause, string orderByClause)
        {
            // fromPage and tillPage are 1-based row numbers, both included: 11 and 20 give LIMIT
            // 10 OFFSET 10, rows 11 to 20. The caller's where clause is wrapped in parentheses so
            // that its ORs stay within the group test.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_PurcOrde WHERE GrouID = @GrouID" + (string.IsNullOrEmpty(whereClause) ? "" : " AND (" + whereClause + ")")
                + " ORDER BY " + (string.IsNullOrEmpty(orderByClause) ? "OrderID" : orderByClause) + " LIMIT @TillPage - @FromPage + 1 OFFSET @FromPage - 1",
                new DBParameters { { "GrouID", grouID }, { "FromPage", fromPage }, { "TillPage", tillPage } });
        }

        public DataTable GetBSEOrdersData(int groupID, int membID, string Status, string Type = null)
        {
            // A null Type drops the TransType test. An empty string does not, and matches only ''.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_PurcOrde WHERE GrouID = @GrouID AND MembID = @MembID AND Status = @Status AND (@TransType IS NULL OR TransType = @TransType) ORDER BY OrderID",
                new DBParameters { { "GrouID", groupID }, { "MembID", membID }, { "Status", Status }, { "TransType", Type } });
        }

        /// <summary>
        /// Orders the client has confirmed and BSE has not yet answered.
        /// </summary>
        public DataTable GetBSEPendingOrderDeta()
        {
            // Both tests must hold: Status exactly 'Pending' and CustConf 1.
            return dataLibrary.ExecuteDataTable("SELECT * FROM BSE_PurcOrde WHERE Status = 'Pending' AND CustConf = 1 ORDER BY OrderID");
        }

        public DataSet GetBSEPendingOrdersDetails(DBParameters parameters)
        {
            // The keyword is " AND " because the sub-select already has a WHERE.
            return GetOrderAndDetails("SELECT OrderID FROM BSE_PurcOrde WHERE Status = 'Pending' AND CustConf = 1" + WhereClause("BSE_PurcOrde", parameters, null, " AND "), parameters);
        }

        public DataTable GetBSECurrentOrderStatus(string orderID)
        {
            // Inner join: an order with no details returns no row.
            return dataLibrary.ExecuteDataTable("SELECT o.OrderID, o.OrderNo, o.Status, d.OrderDetaID, d.BSEStatus, d.BSEOrderRefNo, d.Remark FROM BSE_PurcOrde o "
                + "JOIN BSE_PurcOrdeDeta d ON d.OrderID = o.OrderID WHERE o.OrderID = @OrderID ORDER BY d.OrderDetaID", new DBParameters { { "OrderID", orderID } });
        }

        public DataTable GetClientEmailIfo(string ClieOrderNo)
        {
            // A number held by several orders returns a row for each.
            return dataLibrary.ExecuteDataTable("SELECT o.OrderID, o.OrderNo, c.CustRegiID, c.ClieApplName1, c.Email FROM BSE_PurcOrde o JOIN BSE_CustRegi c ON c.CustRegiID = o.CustRegiID "
                + "WHERE o.OrderNo = @OrderNo", new DBParameters { { "OrderNo", ClieOrderNo } });
        }

        /// <summary>
        /// CallFrom "Group": the e-mails of the group's clients; any other value those of the
        /// member's.
        /// </summary>
        public DataTable GetBSEEmailList(string id, string CallFrom)
        {
            // CAST makes "12" match the integer 12, and text that is not a number casts to 0. Any
            // CallFrom other than exactly 'Group' compares MembID.
            return dataLibrary.ExecuteDataTable("SELECT DISTINCT Email FROM BSE_CustRegi WHERE COALESCE(Email, '') <> '' AND (CASE WHEN @CallFrom = 'Group' THEN GrouID ELSE MembID END) = CAST(@ID AS INTEGER) ORDER BY Email",
                new DBParameters { { "CallFrom", CallFrom }, { "ID", id } });
        }

        /// <summary>
        /// One page of the member's orders between the dates, then their count.
        /// </summary>
        public DataSet GetCustomerOrderList(int membID, int StartPage, int PageSize, string FromDate, string Todate)
        {
            const string Orders = "FROM BSE_PurcOrde WHERE MembID = @MembID AND date(OrderDate) BETWEEN date(@FromDate) AND date(@ToDate)";
            // Newest first: StartPage 1 and PageSize 25 give rows 1 to 25, and page 2 gives rows
            // 26 to 50. Tables[1] counts every match.
            return dataLibrary.ExecuteDataSet("SELECT * " + Orders + " ORDER BY OrderID DESC LIMIT @PageSize OFFSET (@StartPage - 1) * @PageSize; SELECT COUNT(*) AS TotalRows " + Orders + ";",
                new DBParameters { { "MembID", membID }, { "StartPage", StartPage }, { "PageSize", PageSize }, { "FromDate", FromDate }, { "ToDate", Todate } });
        }

        public bool UpdateCustomerOrderConfirmation(string OrderNo, int Status)
        {
            // Every order with that OrderNo takes the confirmation value as CustConf.
            return UpdateRows("BSE_PurcOrde", new DBParameters { { "OrderNo", OrderNo }, { "CustConf", Status } }, "OrderNo") > 0;
        }

        /// <summary>
        /// BSE's status, reference and remark for one detail row of the order.
        /// </summary>
        public bool UpdateOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            // An empty extraSet leaves PlacCount as it is.
            return UpdateOrderDetailByBSE("", OrderNo, Status, BSEOrderRefNo, Remark, orderdetailid);
        }

        /// <summary>
        /// As UpdateOrderConfirmationByBSE, for a detail row placed again, which counts the
        /// placement.
        /// </summary>
        public bool UpdateOrderConfirmationByBSE_orderAgain(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            // The fragment lands inside SET and adds one to PlacCount.
            return UpdateOrderDetailByBSE(", PlacCount = PlacCount + 1", OrderNo, Status, BSEOrderRefNo, Remark, orderdetailid);
        }

        private bool UpdateOrderDetailByBSE(string extraSet, string orderNo, int status, string bseOrderRefNo, string remark, int orderDetailID)
        {
            // The detail must belong to an order with that OrderNo. A pair that does not fit
            // changes nothing and returns false.
            return dataLibrary.ExecuteNonQuery("UPDATE BSE_PurcOrdeDeta SET BSEStatus = @BSEStatus, BSEOrderRefNo = @BSEOrderRefNo, Remark = @Remark" + extraSet
                + " WHERE OrderDetaID = @OrderDetaID AND OrderID IN (SELECT OrderID FROM BSE_PurcOrde WHERE OrderNo = @OrderNo)",
                new DBParameters { { "BSEStatus", status }, { "BSEOrderRefNo", bseOrderRefNo }, { "Remark", remark }, { "OrderDetaID", orderDetailID }, { "OrderNo", orderNo } }) > 0;
        }

        /// <summary>
        /// Sets the status on the orders whose OrderIDs the rows carry.
        /// </summary>
        public bool UpdateClientOrderStatus(DataTable Orderlist, string Status)
        {
            // Each row needs an OrderID column, and the changes add up over the rows.
            return Orderlist.Rows.Cast<DataRow>().Sum(row => UpdateRows("BSE_PurcOrde", new DBParameters { { "OrderID", row["OrderID"] }, { "Status", Status } }, "OrderID")) > 0;
        }

        /// <summary>
        /// Each row carries an OrderNo and its Status.
        /// </summary>
        public bool UpdateOrderStatus(DataTable dtOrderStatus)
        {
            // Each row needs OrderNo and Status columns. Every order with the number takes the
            // row's status.
            return dtOrderStatus.Rows.Cast<DataRow>().Sum(row => UpdateRows("BSE_PurcOrde", new DBParameters { { "OrderNo", row["OrderNo"] }, { "Status", row["Status"] } }, "OrderNo")) > 0;
        }

        /// <summary>
        /// Sets the payment columns given on the order that OrderNo names; returns the number of
        /// orders changed.
        /// </summary>
        public string UpdateBSESPaymentStatus(DBParameters parameters)
        {
            // Every parameter naming a BSE_PurcOrde column other than OrderNo is set. No matching
            // order gives "0".
            return UpdateRows("BSE_PurcOrde", parameters, "OrderNo").ToString();
        }

        /// <summary>
        /// Sets the ParentOrderID on the order that OrderID names and returns the parent's child
        /// orders.
        /// </summary>
        public DataSet UpdateChildOrder(DBParameters parameters)
        {
            // parameters must hold OrderID and ParentOrderID. The child is updated before the
            // read, so it already appears among the parent's children.
            UpdateRows("BSE_PurcOrde", parameters, "OrderID");
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_PurcOrde WHERE ParentOrderID = @ParentOrderID ORDER BY OrderID", parameters);
        }

        /// <summary>
        /// Sets the UPI columns given on the order that OrderNo names and returns the order.
        /// </summary>
        public DataSet UpdateUPIDetails(DBParameters parameters)
        {
            // The same parameters drive the update and the read, so OrderNo must be among them.
            UpdateRows("BSE_PurcOrde", parameters, "OrderNo");
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_PurcOrde WHERE OrderNo = @OrderNo", parameters);
        }

        public bool DeletePurchaseOrderDetails(string OrderId)
        {
            // Details first, then the order; true when either DELETE removed a row.
            return dataLibrary.ExecuteNonQuery("DELETE FROM BSE_PurcOrdeDeta WHERE OrderID = @OrderID; DELETE FROM BSE_PurcOrde WHERE OrderID = @OrderID;",
                new DBParameters { { "OrderID", OrderId } }) > 0;
        }

        public bool DeleteOnlinePurchaseDetails(string NSEOrderID)
        {
            // The NSE order's details are deleted before its master row.
            return dataLibrary.ExecuteNonQuery("DELETE FROM NSE_OrdeDeta WHERE OrderID = @OrderID; DELETE FROM NSE_OrdeMast WHERE OrderID = @OrderID;",
                new DBParameters { { "OrderID", NSEOrderID } }) > 0;
        }

        #endregion

        #region BSE order log

        public bool BseLogOrder(DataTable dtOrderStatus)
        {
            // Each log row keeps only the columns BSE_OrdeLog has.
            return InsertRows("BSE_OrdeLog", dtOrderStatus).Count > 0;
        }

        public DataSet GetBseLogOrder(DBParameters parameters)
        {
            // Null or unmatched parameters return the whole log in OrdeLogID order.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_OrdeLog" + WhereClause("BSE_OrdeLog", parameters) + " ORDER BY OrdeLogID", parameters);
        }

        #endregion

        #region Cheque collection and deposit challans

        public DataSet GetBSEChequeCollectionDetails(DBParameters parameters)
        {
            // Filters apply only to BSE_ChqColl columns; with none, every cheque returns.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_ChqColl" + WhereClause("BSE_ChqColl", parameters) + " ORDER BY ChequeID", parameters);
        }

        /// <summary>
        /// The collected cheques that the parameters select and no challan holds yet.
        /// </summary>
        public DataSet GetBSEChequeChallanGeneration(DBParameters parameters)
        {
            // Only cheques with no challan qualify. The keyword is " AND " since the WHERE is
            // already there.
            return dataLibrary.ExecuteDataSet("SELECT * FROM BSE_ChqColl WHERE ChqChalID IS NULL" + WhereClause("BSE_ChqColl", parameters, null, " AND ") + " ORDER BY ChequeID", parameters);
        }

        public bool SaveChequeCollectionOrder(DBParameters parameters)
        {
            // Values naming no BSE_ChqColl column are dropped before the insert.
            return InsertRow("BSE_ChqColl", parameters) > 0;
        }

        /// <summary>
        /// Writes the challan and puts on it the comma-separated ChequeIDs, totalling their
        /// amounts.
        /// </summary>
        public bool SaveBSEChequeDepositChallan(DBParameters parameters)
        {
            // The new id is added to the caller's own DBParameters so that both UPDATEs can bind
            // @ChqChalID. InsertRow writes only the values that name BSE_ChqChal columns.
            parameters.Add("ChqChalID", InsertRow("BSE_ChqChal", parameters));
            // Cheques already on a challan stay where they are. Trace: ChequeIDs "4,6" with
            // amounts 1000.10 and 250 set TotalAmt to 1250.10. The second UPDATE always touches
            // the new challan, so the result is true even when no cheque moved.
            return dataLibrary.ExecuteNonQuery("UPDATE BSE_ChqColl SET ChqChalID = @ChqChalID WHERE ChqChalID IS NULL AND " + InList("ChequeID", "ChequeIDs") + "; "
                + "UPDATE BSE_ChqChal SET TotalAmt = (SELECT ROUND(TOTAL(Amount), 2) FROM BSE_ChqColl WHERE ChqChalID = @ChqChalID) WHERE ChqChalID = @ChqChalID;", parameters) > 0;
        }

        public bool DeleteChequeCollectionOrder(string ChequeID)
        {
            // Deletes the cheque whether or not a challan holds it.
            return dataLibrary.ExecuteNonQuery("DELETE FROM BSE_ChqColl WHERE ChequeID = @ChequeID", new DBParameters { { "ChequeID", ChequeID } }) > 0;
        }

        /// <summary>
        /// Deletes the challan; its cheques are offered for a challan again.
        /// </summary>
        public bool DeleteBSEChequeDepositChallan(string ChequeChalanID)
        {
            // Cheques are released before the challan row goes, so GetBSEChequeChallanGeneration
            // offers them again.
            return dataLibrary.ExecuteNonQuery("UPDATE BSE_ChqColl SET ChqChalID = NULL WHERE ChqChalID = @ChqChalID; DELETE FROM BSE_ChqChal WHERE ChqChalID = @ChqChalID;",
                new DBParameters { { "ChqChalID", ChequeChalanID } }) > 0;
        }

        #endregion

        #region Systematic plans: XSIP, ISIP, SWP and STP

        public string SaveXSIPRegistration(DataTable xsipRegistration)
        {
            // Each Save form fixes PlanType, and all four plan kinds share the BSE_SysPlanRegi
            // table.
            return SavePlans("XSIP", xsipRegistration);
        }

        public string SaveISIPRegistration(DataTable xsipRegistration)
        {
            return SavePlans("ISIP", xsipRegistration);
        }

        public string SaveSWPRegistration(DataTable swpRegistration)
        {
            return SavePlans("SWP", swpRegistration);
        }

        public string SaveSTPRegistration(DataTable stpRegistration)
        {
            return SavePlans("STP", stpRegistration);
        }

        public DataTable GetBSEXSIPRegistrationRow(int xsipID)
        {
            // The row getters read one plan by type and SysPlanID.
            return GetPlanRow("XSIP", xsipID);
        }

        public DataTable GetBSESWPRegistrationRow(int swpOrderID)
        {
            return GetPlanRow("SWP", swpOrderID);
        }

        public DataTable GetBSESTPRegistrationRow(int stpOrderID)
        {
            return GetPlanRow("STP", stpOrderID);
        }

        public DataTable GetBSEXSIPOrderDeta(string xsipOrderID)
        {
            // The order-detail getters read every plan of the type under an order number.
            return GetPlanOrderDeta("XSIP", xsipOrderID);
        }

        public DataTable GetBSEISIPOrderDeta(string xsipOrderID)
        {
            return GetPlanOrderDeta("ISIP", xsipOrderID);
        }

        public DataTable GetBSESWPOrderDeta(string swpOrderID)
        {
            return GetPlanOrderDeta("SWP", swpOrderID);
        }

        public DataTable GetBSESTPOrderDeta(string stpOrderID)
        {
            return GetPlanOrderDeta("STP", stpOrderID);
        }

        public DataTable GetBSEXSIPOrderStatusDetail(string xsipOrderID)
        {
            // The status getters return the short status columns of the plans under an order
            // number.
            return GetPlanOrderStatus("XSIP", xsipOrderID);
        }

        public DataTable GetBSESWPOrderStatusDetail(string swpOrderID)
        {
            return GetPlanOrderStatus("SWP", swpOrderID);
        }

        public DataTable GetBSESTPOrderStatusDetail(string stpOrderID)
        {
            return GetPlanOrderStatus("STP", stpOrderID);
        }

        public bool UpdateXSIPCustomerOrderConfirmation(string xsipID, int Status, int LogiDetaID = 0)
        {
            // LogiDetaID 0, the default, keeps the stored login.
            return ConfirmPlan("XSIP", xsipID, Status, LogiDetaID);
        }

        public bool UpdateISIPCustomerOrderConfirmation(string xsipID, int Status)
        {
            return ConfirmPlan("ISIP", xsipID, Status, 0);
        }

        public bool UpdateSWPCustomerOrderConfirmation(string swpID, int Status)
        {
            return ConfirmPlan("SWP", swpID, Status, 0);
        }

        public bool UpdateSTPCustomerOrderConfirmation(string stpID, int Status)
        {
            return ConfirmPlan("STP", stpID, Status, 0);
        }

        /// <summary>
        /// BSE's answer for the XSIP that the mandate and plan id name.
        /// </summary>
        public bool UpdateXSIPOrderConfirmationByBSE(string mandateid, int Status, string BSEOrderRefNo, string Remark, int xsiprefid)
        {
            // XSIP answers are matched on MandID, and SWP and STP answers on OrderNo, each
            // together with the plan id.
            return UpdatePlanByBSE("XSIP", "MandID", mandateid, Status, BSEOrderRefNo, Remark, xsiprefid);
        }

        public bool UpdateSWPOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            return UpdatePlanByBSE("SWP", "OrderNo", OrderNo, Status, BSEOrderRefNo, Remark, orderdetailid);
        }

        public bool UpdateSTPOrderConfirmationByBSE(string OrderNo, int Status, string BSEOrderRefNo, string Remark, int orderdetailid)
        {
            return UpdatePlanByBSE("STP", "OrderNo", OrderNo, Status, BSEOrderRefNo, Remark, orderdetailid);
        }

        public bool UpdateBSEXSIPOrderStatusDetail(string xsipOrderID, string status)
        {
            // Sets Status, not BSEStatus, on every XSIP row of that order number.
            return dataLibrary.ExecuteNonQuery("UPDATE BSE_SysPlanRegi SET Status = @Status WHERE PlanType = 'XSIP' AND OrderNo = @OrderNo",
                new DBParameters { { "Status", status }, { "OrderNo", xsipOrderID } }) > 0;
        }

        public bool DeleteXsipRegistrationData(int xsipID)
        {
            // The delete forms remove one plan of their type by SysPlanID.
            return DeletePlan("XSIP", xsipID);
        }

        public bool DeleteswpRegistrationData(int swpID)
        {
            return DeletePlan("SWP", swpID);
        }

        public bool DeletestpRegistrationData(int stpID)
        {
            return DeletePlan("STP", stpID);
        }

        /// <summary>
        /// Writes the rows as plans of the type and returns the last new SysPlanID.
        /// </summary>
        private string SavePlans(string planType, DataTable plans)
        {
            // Needs at least one row: Last() throws on an empty list. Rows written as 41, 42 and
            // 43 return "43".
            return InsertRows("BSE_SysPlanRegi", plans, new DBParameters { { "PlanType", planType } }).Last().ToString();
        }

        private DataTable GetPlanRow(string planType, int sysPlanID)
        {
            // Both values filter, so a plan id of another type returns no row.
            return SelectRows("BSE_SysPlanRegi", new DBParameters { { "PlanType", planType }, { "SysPlanID", sysPlanID } });
        }

        /// <summary>
        /// The plans of the order number, with the scheme and client names.
        /// </summary>
        private DataTable GetPlanOrderDeta(string planType, string orderNo)
        {
            // The LEFT JOINs keep plans whose scheme or client is missing, with null names. A
            // client code held by two registrations duplicates the plan row.
            return dataLibrary.ExecuteDataTable("SELECT p.*, f.FundName, c.ClieApplName1 FROM BSE_SysPlanRegi p LEFT JOIN BSE_Fund f ON f.FundID = p.FundID "
                + "LEFT JOIN BSE_CustRegi c ON c.BSEClieCode = p.BSEClieCode WHERE p.PlanType = @PlanType AND p.OrderNo = @OrderNo ORDER BY p.SysPlanID",
                new DBParameters { { "PlanType", planType }, { "OrderNo", orderNo } });
        }

        private DataTable GetPlanOrderStatus(string planType, string orderNo)
        {
            // Reads only the columns that track confirmation and BSE's answer, ordered by plan id.
            return dataLibrary.ExecuteDataTable("SELECT SysPlanID, OrderNo, Status, CustConf, BSEStatus, BSERefNo, Remark FROM BSE_SysPlanRegi WHERE PlanType = @PlanType AND OrderNo = @OrderNo ORDER BY SysPlanID",
                new DBParameters { { "PlanType", planType }, { "OrderNo", orderNo } });
        }

        /// <summary>
        /// Records the client's confirmation, and the login when one is given (not 0).
        /// </summary>
        private bool ConfirmPlan(string planType, string sysPlanID, int status, int logiDetaID)
        {
            // CASE keeps the stored LogiDetaID when 0 is passed, so confirming plan 12 with login
            // 0 changes only CustConf.
            return dataLibrary.ExecuteNonQuery("UPDATE BSE_SysPlanRegi SET CustConf = @CustConf, LogiDetaID = CASE WHEN @LogiDetaID = 0 THEN LogiDetaID ELSE @LogiDetaID END "
                + "WHERE PlanType = @PlanType AND SysPlanID = @SysPlanID",
                new DBParameters { { "CustConf", status }, { "LogiDetaID", logiDetaID }, { "PlanType", planType }, { "SysPlanID", sysPlanID } }) > 0;
        }

        private bool UpdatePlanByBSE(string planType, string keyColumn, string keyValue, int status, string bseRefNo, string remark, int sysPlanID)
        {
            // keyColumn comes only from the wrappers above, as MandID or OrderNo, and goes into
            // the SQL text as a column name.
            return dataLibrary.ExecuteNonQuery("UPDATE BSE_SysPlanRegi SET BSEStatus = @BSEStatus, BSERefNo = @BSERefNo, Remark = @Remark "
                + "WHERE PlanType = @PlanType AND " + keyColumn + " = @KeyValue AND SysPlanID = @SysPlanID",
                new DBParameters { { "BSEStatus", status }, { "BSERefNo", bseRefNo }, { "Remark", remark }, { "PlanType", planType }, { "KeyValue", keyValue }, { "SysPlanID", sysPlanID } }) > 0;
        }

        private bool DeletePlan(string planType, int sysPlanID)
        {
            // PlanType is part of the key, so an id of another plan kind deletes nothing.
            return dataLibrary.ExecuteNonQuery("DELETE FROM BSE_SysPlanRegi WHERE PlanType = @PlanType AND SysPlanID = @SysPlanID",
                new DBParameters { { "PlanType", planType }, { "SysPlanID", sysPlanID } }) > 0;
        }

        #endregion

        #region Groups and members from an import

        /// <summary>
        /// The prefix followed by the next three-digit number that no group code of the prefix
        /// holds yet: "SMI" gives "SMI001", then "SMI002".
        /// </summary>
        public string GetNewGroupCode(string groupCodePrefix)
        {
            // Takes the highest number after the prefix plus one, not the lowest free one, so
            // SMI001 and SMI007 give 8. With no code holding the prefix, COALESCE gives 0 + 1.
            int next = Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COALESCE(MAX(CAST(substr(GrouCode, length(@Prefix) + 1) AS INTEGER)), 0) + 1 FROM Grou_Mast "
                + "WHERE substr(GrouCode, 1, length(@Prefix)) = @Prefix", new DBParameters { { "Prefix", groupCodePrefix } }));
            // "000" pads to three digits but does not cut, so 1000 gives "SMI1000".
            return groupCodePrefix + next.ToString("000");
        }

        /// <summary>
        /// Creates the group (code groupCode) when createIn is 0, else uses group createIn, and
        /// the member in it from the name parts [first, middle, last, short], with the row's
        /// folio and AMC code where it has them. Returns "GrouID" and "MembID".
        /// </summary>
        public Hashtable AutoCreateMember(int NLLogID, int loginType, int userID, int createIn, string groupCode, string[] memberName, int invokedFrom, int IsGroupHead, int IsUnMap, DataRow row)
        {
            // A nonzero createIn is taken as the group id as it stands, and no group row is
            // written.
            int grouID = createIn;
            if (createIn == 0)
            {
                // memberName needs at least four parts. The short name [3] also becomes the new
                // group's name.
                grouID = InsertRow("Grou_Mast", new DBParameters { { "GrouCode", groupCode }, { "GrouName", memberName[3] }, { "CreaBy", userID } });
            }
            DBParameters member = new DBParameters { { "GrouID", grouID }, { "FirsName", memberName[0] }, { "MiddName", memberName[1] }, { "LastName", memberName[2] },
                { "ShorName", memberName[3] }, { "IsGrouHead", IsGroupHead }, { "NLLogID", NLLogID }, { "CreaBy", userID } };
            // Each of the two columns is added only when the row's table has it. A DBNull value is
            // written as NULL.
            foreach (string column in new[] { "FoliNumb", "AMCCode" }.Where(c => row.Table.Columns.Contains(c)))
            {
                member.Add(column, row[column]);
            }
            // Both ids come back as boxed ints under "GrouID" and "MembID".
            return new Hashtable { { "GrouID", grouID }, { "MembID", InsertRow("Memb_Mast", member) } };
        }

        public DataTable GetGroupMembData(int membID)
        {
            // Inner join: a member whose group row is gone returns nothing.
            return dataLibrary.ExecuteDataTable("SELECT m.*, g.GrouCode, g.GrouName FROM Memb_Mast m JOIN Grou_Mast g ON g.GrouID = m.GrouID WHERE m.MembID = @MembID",
                new DBParameters { { "MembID", membID } });
        }

        #endregion

        #region Service requests and brokerage

        public DataTable GetServiceRequestMF(int RequID)
        {
            // The LEFT JOIN keeps requests without a known scheme, with a null FundName.
            return dataLibrary.ExecuteDataTable("SELECT r.*, f.FundName FROM Serv_Requ r LEFT JOIN BSE_Fund f ON f.FundID = r.FundID WHERE r.RequID = @RequID",
                new DBParameters { { "RequID", RequID } });
        }

        /// <summary>
        /// The ARN's brokerage rows of the fund category, in the caller's order, rows fromPage to
        /// tillPage.
        /// </summary>
        public DataTable GetBrokarageDetail(int fromPage, int tillPage, int arnID, int fundcateID, string OrderByClaus)
        {
            // The same 1-based inclusive paging as GetBSEInvestorOrderDeta: fromPage 1 and
            // tillPage 50 give the first 50 rows. An empty OrderByClaus sorts by BrokID.
            return dataLibrary.ExecuteDataTable("SELECT b.*, f.FundName FROM Brok_Deta b LEFT JOIN BSE_Fund f ON f.FundID = b.FundID WHERE b.ARNID = @ARNID AND b.FundCateID = @FundCateID "
                + "ORDER BY " + (string.IsNullOrEmpty(OrderByClaus) ? "b.BrokID" : OrderByClaus) + " LIMIT @TillPage - @FromPage + 1 OFFSET @FromPage - 1",
                new DBParameters { { "ARNID", arnID }, { "FundCateID", fundcateID }, { "FromPage", fromPage }, { "TillPage", tillPage } });
        }

        #endregion
    }
}
