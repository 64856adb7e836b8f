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
