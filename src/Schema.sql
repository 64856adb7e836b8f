-- The one schema of the back end, for SQLite (which stands in for SQL Server here). Run once
-- through DataLib on a new database.

-- Client limit uploads
CREATE TABLE MFI_FileStru (
    StruID INTEGER PRIMARY KEY,
    StruName TEXT NOT NULL,
    CreaDate TEXT DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE MFI_FileStruDeta (
    StruDetaID INTEGER PRIMARY KEY,
    StruID INTEGER NOT NULL REFERENCES MFI_FileStru (StruID),
    ColuName TEXT NOT NULL,
    ColuOrde INTEGER,
    DataType TEXT
);

CREATE TABLE MFI_ClieLedg (
    LedgID INTEGER PRIMARY KEY,
    CustRegiID INTEGER NOT NULL,
    BSEClieCode TEXT,
    Amount REAL NOT NULL,
    Remark TEXT,
    LedgDate TEXT DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE MFI_ClieLedgPendLog (
    PendLogID INTEGER PRIMARY KEY,
    CustRegiID INTEGER,
    BSEClieCode TEXT,
    Amount REAL,
    Remark TEXT,
    LogDate TEXT DEFAULT CURRENT_TIMESTAMP
);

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
);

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
);

CREATE TABLE NSE_FundMinAmt (
    MinAmtID INTEGER PRIMARY KEY,
    ProdCode TEXT,
    TrxnType TEXT,
    SubTrxnType TEXT,
    MinAmt REAL,
    MaxAmt REAL,
    MultAmt REAL
);

CREATE TABLE NSE_TaxStat (
    TaxStatID INTEGER PRIMARY KEY,
    TaxStatCode TEXT,
    Description TEXT
);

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
);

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
);

CREATE TABLE NSE_MembBank (
    BankID INTEGER PRIMARY KEY,
    MembID INTEGER,
    NSEIIN TEXT,
    AccoNumb TEXT,
    IFSCCode TEXT,
    BankName TEXT,
    AccoType TEXT,
    DefaFlag INTEGER DEFAULT 0
);

CREATE TABLE NSE_AMC (
    AMCID INTEGER PRIMARY KEY,
    AMCCode TEXT,
    AMCName TEXT
);

CREATE TABLE NSE_DistAMC_Map (
    DistID INTEGER NOT NULL,
    AMCID INTEGER NOT NULL REFERENCES NSE_AMC (AMCID)
);

CREATE TABLE NSE_Master (
    MastID INTEGER PRIMARY KEY,
    MastType INTEGER NOT NULL,
    MastCode TEXT,
    MastDesc TEXT
);
