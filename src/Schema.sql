-- The one schema of the back end, for SQLite (which stands in for SQL Server here). Run once
-- through DataLib on a new database. The tables are STRICT, so that, as in SQL Server, a column
-- holds only values of its type: a number in text form is converted, and a value such as '' in
-- a number column is refused instead of being stored as text.

-- Client limit uploads
CREATE TABLE MFI_FileStru (
    StruID INTEGER PRIMARY KEY,
    StruName TEXT NOT NULL,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE MFI_FileStruDeta (
    StruDetaID INTEGER PRIMARY KEY,
    StruID INTEGER NOT NULL REFERENCES MFI_FileStru (StruID),
    ColuName TEXT NOT NULL,
    ColuOrde INTEGER,
    DataType TEXT
) STRICT;

CREATE TABLE MFI_ClieLedg (
    LedgID INTEGER PRIMARY KEY,
    CustRegiID INTEGER NOT NULL,
    BSEClieCode TEXT,
    Amount REAL NOT NULL,
    Remark TEXT,
    LedgDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE MFI_ClieLedgPendLog (
    PendLogID INTEGER PRIMARY KEY,
    CustRegiID INTEGER,
    BSEClieCode TEXT,
    Amount REAL,
    Remark TEXT,
    LogDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

-- NSE transactions
CREATE TABLE NSE_OrdeMast (
    OrderID INTEGER PRIMARY KEY,
    OrderNo TEXT,
    MembID INTEGER,
    GrouID INTEGER,
    NSEIIN TEXT,
    TransType INTEGER,
    Status TEXT,
    CustConf INTEGER DEFAULT 0,
    PaymURL TEXT,
    IsOtp INTEGER DEFAULT 0,
    IsValiOtp INTEGER DEFAULT 0,
    ACHMandID TEXT,
    ACHStatus TEXT,
    OrderDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE NSE_OrdeDeta (
    OrderDetaID INTEGER PRIMARY KEY,
    OrderID INTEGER NOT NULL REFERENCES NSE_OrdeMast (OrderID),
    ProdCode TEXT,
    FundID INTEGER,
    Amount REAL,
    Status TEXT,
    PaymRefNo TEXT,
    NSERefID TEXT,
    NSERemark TEXT,
    NSETranID TEXT
) STRICT;

CREATE TABLE NSE_FundMinAmt (
    MinAmtID INTEGER PRIMARY KEY,
    ProdCode TEXT,
    TrxnType TEXT,
    SubTrxnType TEXT,
    MinAmt REAL,
    MaxAmt REAL,
    MultAmt REAL
) STRICT;

CREATE TABLE NSE_TaxStat (
    TaxStatID INTEGER PRIMARY KEY,
    TaxStatCode TEXT,
    Description TEXT
) STRICT;

CREATE TABLE NSE_CustRegi (
    NSECustRegiID INTEGER PRIMARY KEY,
    MembID INTEGER,
    CustRegiID INTEGER,
    NSEIIN TEXT,
    ClieName TEXT,
    TaxStatID INTEGER REFERENCES NSE_TaxStat (TaxStatID),
    Status TEXT,
    DocuStatus INTEGER DEFAULT 0,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE NSE_MandRegi (
    NSEMandRegiID INTEGER PRIMARY KEY,
    MembID INTEGER,
    NSEIIN TEXT,
    AccoNumb TEXT,
    IFSCCode TEXT,
    BankName TEXT,
    Amount REAL,
    FromDate TEXT,
    ToDate TEXT,
    UMRN TEXT,
    Status TEXT,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE NSE_MembBank (
    BankID INTEGER PRIMARY KEY,
    MembID INTEGER,
    NSEIIN TEXT,
    AccoNumb TEXT,
    IFSCCode TEXT,
    BankName TEXT,
    AccoType TEXT,
    DefaFlag INTEGER DEFAULT 0
) STRICT;

CREATE TABLE NSE_AMC (
    AMCID INTEGER PRIMARY KEY,
    AMCCode TEXT,
    AMCName TEXT
) STRICT;

CREATE TABLE NSE_DistAMC_Map (
    DistID INTEGER NOT NULL,
    AMCID INTEGER NOT NULL REFERENCES NSE_AMC (AMCID)
) STRICT;

CREATE TABLE NSE_Master (
    MastID INTEGER PRIMARY KEY,
    MastType INTEGER NOT NULL,
    MastCode TEXT,
    MastDesc TEXT
) STRICT;

-- BSE StAR logins, their members and AMCs
CREATE TABLE BSE_LogiDeta (
    LogiDetaID INTEGER PRIMARY KEY,
    IFAID INTEGER,
    MembID INTEGER,
    LogiName TEXT,
    BSEMembCode TEXT,
    ARNCode TEXT,
    PAN TEXT,
    Password TEXT,
    DefaMobiOrder INTEGER DEFAULT 0,
    IsOrdeConf INTEGER DEFAULT 0,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE BSE_LogiDeta_Map (
    LogiMapID INTEGER PRIMARY KEY,
    LogiDetaID INTEGER NOT NULL REFERENCES BSE_LogiDeta (LogiDetaID),
    MembID INTEGER NOT NULL,
    Password1 TEXT,
    Password2 TEXT,
    Password3 TEXT
) STRICT;

CREATE TABLE BSE_LogiDeta_AMC (
    LogiDetaID INTEGER NOT NULL REFERENCES BSE_LogiDeta (LogiDetaID),
    AMCID INTEGER NOT NULL
) STRICT;

CREATE TABLE IFA_MobiAppl (
    IFAID INTEGER PRIMARY KEY,
    PackName TEXT
) STRICT;

CREATE TABLE NSE_LogiDeta (
    NSELogiDetaID INTEGER PRIMARY KEY,
    IFAID INTEGER,
    ARNCode TEXT,
    EUINNo TEXT,
    LogiName TEXT,
    Password TEXT,
    BrokCode TEXT
) STRICT;

-- Distributors: ARN, EUIN and sub-brokers
CREATE TABLE ARN_Mast (
    ARNID INTEGER PRIMARY KEY,
    ARNCode TEXT,
    ARNName TEXT,
    DistID INTEGER
) STRICT;

CREATE TABLE ARN_EUIN (
    EUINID INTEGER PRIMARY KEY,
    ARNCode TEXT,
    EUINNo TEXT,
    EmplName TEXT,
    DistID INTEGER
) STRICT;

CREATE TABLE ARN_SubBrok (
    SubBrokID INTEGER PRIMARY KEY,
    SubBrokCode TEXT,
    SubBrokName TEXT,
    ARNCode TEXT,
    EUINNo TEXT
) STRICT;

-- AMCs, schemes, NAVs, folios and systematic plan days
CREATE TABLE BSE_AMC (
    AMCID INTEGER PRIMARY KEY,
    AMCCode TEXT,
    AMCName TEXT,
    RegiCode TEXT
) STRICT;

CREATE TABLE BSE_DistAMC_Map (
    DistID INTEGER NOT NULL,
    AMCID INTEGER NOT NULL REFERENCES BSE_AMC (AMCID)
) STRICT;

CREATE TABLE BSE_Fund (
    FundID INTEGER PRIMARY KEY,
    AMCID INTEGER REFERENCES BSE_AMC (AMCID),
    FundName TEXT,
    SchemeCode TEXT,
    RegiFundCode TEXT,
    UniqueNo INTEGER,
    DiviType TEXT,
    ReinvTag TEXT,
    ISIN TEXT,
    FundCateID INTEGER,
    MinAmt REAL,
    MaxAmt REAL,
    PurcAllow INTEGER DEFAULT 1,
    RedeAllow INTEGER DEFAULT 1,
    SwitAllow INTEGER DEFAULT 1
) STRICT;

CREATE TABLE BSE_FundNAV (
    NAVID INTEGER PRIMARY KEY,
    FundID INTEGER NOT NULL REFERENCES BSE_Fund (FundID),
    NAVDate TEXT NOT NULL,
    NAV REAL NOT NULL
) STRICT;

CREATE TABLE BSE_Foli (
    FoliID INTEGER PRIMARY KEY,
    FoliNumb TEXT,
    MembID INTEGER,
    FundID INTEGER REFERENCES BSE_Fund (FundID),
    Units REAL
) STRICT;

-- PlanType SIP or STP
CREATE TABLE BSE_PlanDays (
    PlanDaysID INTEGER PRIMARY KEY,
    PlanType TEXT NOT NULL,
    AMCID INTEGER REFERENCES BSE_AMC (AMCID),
    FundID INTEGER REFERENCES BSE_Fund (FundID),
    Frequency TEXT,
    PlanDates TEXT,
    MinAmt REAL,
    MinInst INTEGER
) STRICT;

-- BSE client registration
CREATE TABLE BSE_CustRegi (
    CustRegiID INTEGER PRIMARY KEY,
    MembID INTEGER,
    GrouID INTEGER,
    LogiDetaID INTEGER REFERENCES BSE_LogiDeta (LogiDetaID),
    UserID INTEGER,
    BSEClieCode TEXT,
    HoldID TEXT,
    TaxStatus TEXT,
    PanNo TEXT,
    ClieApplName1 TEXT,
    ClieApplName2 TEXT,
    ClieApplName3 TEXT,
    ARNCode TEXT,
    Email TEXT,
    StateCode TEXT,
    RegiType INTEGER,
    Status TEXT DEFAULT 'Pending',
    Kyc INTEGER DEFAULT 0,
    DocuStatus INTEGER DEFAULT 0,
    ClieSign1 TEXT,
    ClieSign2 TEXT,
    ClieSign3 TEXT,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP,
    UpdaDate TEXT
) STRICT;

CREATE TABLE BSE_CustDocu (
    DocuID INTEGER PRIMARY KEY,
    CustRegiID INTEGER NOT NULL REFERENCES BSE_CustRegi (CustRegiID),
    DocuType TEXT,
    DocuName TEXT,
    DocuStatus INTEGER DEFAULT 0,
    DocuUploDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE BSE_CustLogiDeta_Map (
    CustLogiMapID INTEGER PRIMARY KEY,
    CustRegiID INTEGER NOT NULL REFERENCES BSE_CustRegi (CustRegiID),
    LogiDetaID INTEGER NOT NULL REFERENCES BSE_LogiDeta (LogiDetaID),
    MembID INTEGER,
    UserID INTEGER,
    Remark TEXT,
    DocuStatus INTEGER DEFAULT 0,
    DocuUploDate TEXT
) STRICT;

CREATE TABLE BSE_State (
    StateID INTEGER PRIMARY KEY,
    StateCode TEXT,
    StateName TEXT
) STRICT;

-- FATCA, video KYC, financial circumstances and risk appetite
CREATE TABLE BSE_Fatca (
    FatcaID INTEGER PRIMARY KEY,
    MembID INTEGER,
    CustRegiID INTEGER,
    PanNo TEXT,
    BirthPlace TEXT,
    BirthCountry TEXT,
    IncoSlab TEXT,
    Status TEXT,
    RespMsg TEXT,
    StatFlag INTEGER DEFAULT 0
) STRICT;

CREATE TABLE BSE_VideoKyc (
    VideoKycID INTEGER PRIMARY KEY,
    MembID INTEGER,
    CustRegiID INTEGER,
    PanNo TEXT,
    VideoLink TEXT,
    Status TEXT,
    KycDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE BSE_FinCir (
    FinCirID INTEGER PRIMARY KEY,
    MembID INTEGER,
    Occupation TEXT,
    IncoSlab TEXT,
    NetWorth REAL,
    IncoSource TEXT
) STRICT;

CREATE TABLE BSE_RiskAnsw (
    AnswID INTEGER PRIMARY KEY,
    QuesID INTEGER,
    AnswText TEXT,
    Score INTEGER NOT NULL
) STRICT;

CREATE TABLE BSE_RiskAppe (
    RiskAppeID INTEGER PRIMARY KEY,
    MinScore INTEGER NOT NULL,
    MaxScore INTEGER NOT NULL,
    RiskProfile TEXT,
    Description TEXT
) STRICT;

-- BSE mandates and the IFSC bank master
CREATE TABLE BSE_MandRegi (
    MandRegiID INTEGER PRIMARY KEY,
    MembID INTEGER,
    GrouID INTEGER,
    LogiDetaID INTEGER,
    BSEClieCode TEXT,
    HoldID TEXT,
    RegiType INTEGER,
    AccoNumb TEXT,
    AccoType TEXT,
    IFSCCode TEXT,
    BankName TEXT,
    Amount REAL,
    FromDate TEXT,
    ToDate TEXT,
    Status TEXT DEFAULT 'Pending',
    BSEMandID TEXT,
    MandRemark TEXT,
    DocuStatus INTEGER DEFAULT 0,
    FileStatus INTEGER DEFAULT 0,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE BSE_MandDocu (
    MandDocuID INTEGER PRIMARY KEY,
    MandRegiID INTEGER NOT NULL REFERENCES BSE_MandRegi (MandRegiID),
    DocuType TEXT,
    DocuName TEXT
) STRICT;

CREATE TABLE IFSC_Bank (
    IFSCBankID INTEGER PRIMARY KEY,
    IFSCCode TEXT NOT NULL,
    BankName TEXT,
    BranName TEXT,
    City TEXT,
    MICRCode TEXT
) STRICT;

-- BSE purchase orders, their detail rows, the order log, cheques and deposit challans
CREATE TABLE BSE_PurcOrde (
    OrderID INTEGER PRIMARY KEY,
    OrderNo TEXT,
    MembID INTEGER,
    GrouID INTEGER,
    CustRegiID INTEGER,
    BSEClieCode TEXT,
    LogiDetaID INTEGER,
    TransType TEXT,
    PaymMode TEXT,
    Status TEXT DEFAULT 'Pending',
    CustConf INTEGER DEFAULT 0,
    PaymStatus TEXT,
    PaymRefNo TEXT,
    UPIID TEXT,
    UPIStatus TEXT,
    ParentOrderID INTEGER,
    OrderDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE BSE_PurcOrdeDeta (
    OrderDetaID INTEGER PRIMARY KEY,
    OrderID INTEGER NOT NULL REFERENCES BSE_PurcOrde (OrderID),
    FundID INTEGER,
    SchemeCode TEXT,
    Amount REAL,
    Units REAL,
    BSEStatus INTEGER,
    BSEOrderRefNo TEXT,
    Remark TEXT,
    PlacCount INTEGER DEFAULT 1
) STRICT;

CREATE TABLE BSE_OrdeLog (
    OrdeLogID INTEGER PRIMARY KEY,
    OrderID INTEGER,
    OrderNo TEXT,
    BSEOrderRefNo TEXT,
    Status TEXT,
    Request TEXT,
    Response TEXT,
    LogDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE BSE_ChqChal (
    ChqChalID INTEGER PRIMARY KEY,
    ChalNumb TEXT,
    ChalDate TEXT,
    BankName TEXT,
    TotalAmt REAL
) STRICT;

CREATE TABLE BSE_ChqColl (
    ChequeID INTEGER PRIMARY KEY,
    OrderID INTEGER,
    MembID INTEGER,
    ChqNumb TEXT,
    ChqDate TEXT,
    BankName TEXT,
    Amount REAL,
    ChqChalID INTEGER REFERENCES BSE_ChqChal (ChqChalID),
    CollDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

-- Systematic plans; PlanType XSIP, ISIP, SWP or STP
CREATE TABLE BSE_SysPlanRegi (
    SysPlanID INTEGER PRIMARY KEY,
    PlanType TEXT NOT NULL,
    OrderNo TEXT,
    MembID INTEGER,
    BSEClieCode TEXT,
    FundID INTEGER,
    SchemeCode TEXT,
    TargSchemeCode TEXT,
    Amount REAL,
    Frequency TEXT,
    StarDate TEXT,
    NoOfInst INTEGER,
    MandID TEXT,
    Status TEXT DEFAULT 'Pending',
    CustConf INTEGER DEFAULT 0,
    BSEStatus INTEGER,
    BSERefNo TEXT,
    Remark TEXT,
    LogiDetaID INTEGER,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

-- Groups and their members
CREATE TABLE Grou_Mast (
    GrouID INTEGER PRIMARY KEY,
    GrouCode TEXT NOT NULL UNIQUE,
    GrouName TEXT,
    CreaBy INTEGER,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE Memb_Mast (
    MembID INTEGER PRIMARY KEY,
    GrouID INTEGER NOT NULL REFERENCES Grou_Mast (GrouID),
    FirsName TEXT,
    MiddName TEXT,
    LastName TEXT,
    ShorName TEXT,
    IsGrouHead INTEGER DEFAULT 0,
    NLLogID INTEGER,
    CreaBy INTEGER,
    FoliNumb TEXT,
    AMCCode TEXT,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

-- Service requests and brokerage
CREATE TABLE Serv_Requ (
    RequID INTEGER PRIMARY KEY,
    MembID INTEGER,
    RequType TEXT,
    FundID INTEGER,
    FoliNumb TEXT,
    Amount REAL,
    Status TEXT,
    Remark TEXT,
    RequDate TEXT DEFAULT CURRENT_TIMESTAMP
) STRICT;

CREATE TABLE Brok_Deta (
    BrokID INTEGER PRIMARY KEY,
    ARNID INTEGER,
    FundCateID INTEGER,
    FundID INTEGER,
    UpfrRate REAL,
    TrailRate REAL,
    FromDate TEXT
) STRICT;
