-- Schema of the two databases in <My Pictures>/Catalog1, run once on a database that has no tables yet.
-- Each part starts with a line "-- database: <name>": "catalogue" is catalog1.db (DataModel_Local1),
-- "thumbnails" is catalog1_thumbnails.db (DataModel_TN1).
-- Types follow the readers' casts: ids and numbers INTEGER (read as Int64), Guids TEXT (read as string),
-- dates DATETIME (read as DateTime, stored as 'yyyy-MM-dd HH:mm:ss' text so strftime works), Size TEXT.

-- database: catalogue

CREATE TABLE OriginalFiles (
  IdOriginalFiles        INTEGER PRIMARY KEY AUTOINCREMENT,
  IdOriginalFiles_Global TEXT NOT NULL,
  IdFolders              INTEGER NOT NULL DEFAULT -1,
  FullName               TEXT NOT NULL DEFAULT '',
  FullPath               TEXT NOT NULL DEFAULT '',
  Name                   TEXT NOT NULL DEFAULT '',
  Ext                    TEXT NOT NULL DEFAULT '',
  Folder                 TEXT NOT NULL DEFAULT '',
  MD5                    TEXT NOT NULL DEFAULT '',
  Size                   TEXT NOT NULL DEFAULT '0',
  Orientation            TEXT NOT NULL DEFAULT '',
  TypeOfOriginalImage    TEXT NOT NULL DEFAULT '',
  IsRawFormat            INTEGER NOT NULL DEFAULT 0,
  Width                  INTEGER NOT NULL DEFAULT 0,
  Height                 INTEGER NOT NULL DEFAULT 0,
  DateOfModification     DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  MissingFileFlag        INTEGER NOT NULL DEFAULT 0,
  InitParam              INTEGER NOT NULL DEFAULT 0,
  CashMissing            INTEGER NOT NULL DEFAULT 0
);
CREATE INDEX OriginalFiles_FullName ON OriginalFiles (FullName);
CREATE INDEX OriginalFiles_FullPath ON OriginalFiles (FullPath);
CREATE INDEX OriginalFiles_MD5 ON OriginalFiles (MD5);
CREATE INDEX OriginalFiles_Global ON OriginalFiles (IdOriginalFiles_Global);

CREATE TABLE VirtualImages (
  IdVirtualImages           INTEGER PRIMARY KEY AUTOINCREMENT,
  IdVirtualImages_Global    TEXT NOT NULL,
  IdFolders                 INTEGER NOT NULL DEFAULT -1,
  FullName                  TEXT NOT NULL DEFAULT '',
  FullPath                  TEXT NOT NULL DEFAULT '',
  Name                      TEXT NOT NULL DEFAULT '',
  Ext                       TEXT NOT NULL DEFAULT '',
  Folder                    TEXT NOT NULL DEFAULT '',
  TypeOfImage               TEXT NOT NULL DEFAULT '',
  IsRawFormat               INTEGER NOT NULL DEFAULT 0,
  tnParam                   INTEGER NOT NULL DEFAULT 0,
  InitParam                 INTEGER NOT NULL DEFAULT 0,
  Width                     INTEGER NOT NULL DEFAULT 0,
  Height                    INTEGER NOT NULL DEFAULT 0,
  CaptureTime               DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  Parked                    INTEGER NOT NULL DEFAULT 0,
  Flag                      INTEGER NOT NULL DEFAULT 0,
  Rating                    INTEGER NOT NULL DEFAULT 0,
  ColorMark                 INTEGER NOT NULL DEFAULT 0,
  Note                      TEXT NOT NULL DEFAULT '',
  Hidden                    TEXT NOT NULL DEFAULT '',
  ImportTime                DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  IdMetadata                INTEGER NOT NULL DEFAULT 0,
  Orientation               TEXT NOT NULL DEFAULT '',
  IsHasVirtualCopy          INTEGER NOT NULL DEFAULT 0,
  HigherId                  INTEGER NOT NULL DEFAULT 0,
  NameOfVirtualCopy         TEXT NOT NULL DEFAULT '',
  DateOfCreationVirtualCopy DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  Idtn                      INTEGER NOT NULL DEFAULT 0,
  Ideh                      INTEGER NOT NULL DEFAULT 0,
  Idoi                      INTEGER NOT NULL DEFAULT 0,
  CashMissing               INTEGER NOT NULL DEFAULT 0,
  MD5_OfRootImage           TEXT NOT NULL DEFAULT '',
  FolderName_OfRootImage    TEXT NOT NULL DEFAULT '',
  Idtn_OfRootImage          INTEGER NOT NULL DEFAULT 0,
  Time1                     DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  Count1                    INTEGER NOT NULL DEFAULT 0,
  GroupPosition             INTEGER NOT NULL DEFAULT 0,
  GroupParentId             INTEGER NOT NULL DEFAULT 0,
  GroupUngrouped            INTEGER NOT NULL DEFAULT 0,
  SidePosition              TEXT NOT NULL DEFAULT '',
  Reserved1                 INTEGER NOT NULL DEFAULT 0,
  Reserved2                 INTEGER NOT NULL DEFAULT 0,
  Reserved3                 INTEGER NOT NULL DEFAULT 0
);
CREATE INDEX VirtualImages_Global ON VirtualImages (IdVirtualImages_Global);
CREATE INDEX VirtualImages_MD5 ON VirtualImages (MD5_OfRootImage);
CREATE INDEX VirtualImages_FullPath ON VirtualImages (FullPath);

CREATE TABLE EditingHistory (
  IdEditingHistory        INTEGER PRIMARY KEY AUTOINCREMENT,
  IdEditingHistory_Global TEXT NOT NULL,
  IdVirtualPhoto          INTEGER NOT NULL,
  EditDate                DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  "Order"                 INTEGER NOT NULL DEFAULT 0,
  ReselectParams          INTEGER NOT NULL DEFAULT 0,
  Active                  INTEGER NOT NULL DEFAULT 0,
  Name                    TEXT NOT NULL DEFAULT '',
  Type                    TEXT NOT NULL DEFAULT '',
  Ver                     TEXT NOT NULL DEFAULT '',
  EditingParamsSet        TEXT NOT NULL DEFAULT '',
  LastRenderTime          DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  FullSizeRender          INTEGER NOT NULL DEFAULT 0,
  CashMissing             INTEGER NOT NULL DEFAULT 0,
  InitParam               INTEGER NOT NULL DEFAULT 0
);
CREATE INDEX EditingHistory_IdVirtualPhoto ON EditingHistory (IdVirtualPhoto);

CREATE TABLE ExifMetadata (
  IdOriginalFiles INTEGER NOT NULL,
  Name            TEXT NOT NULL DEFAULT '',
  Value           TEXT NOT NULL DEFAULT ''
);
CREATE INDEX ExifMetadata_IdOriginalFiles ON ExifMetadata (IdOriginalFiles);

CREATE TABLE Albums (
  IdAlbums        INTEGER PRIMARY KEY AUTOINCREMENT,
  IdAlbums_Global TEXT NOT NULL,
  IdUpperAlbums   INTEGER NOT NULL DEFAULT -1,
  RealName        TEXT NOT NULL DEFAULT '',
  Description     TEXT NOT NULL DEFAULT '',
  CreatedDate     DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  Reserved1       TEXT NOT NULL DEFAULT '',
  Reserved2       TEXT NOT NULL DEFAULT '',
  Reserved3       TEXT NOT NULL DEFAULT '',
  npp             INTEGER NOT NULL DEFAULT 0,
  opened          INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE VirtualImagesAlbums (
  IdVirtualImages INTEGER NOT NULL,
  IdAlbums        INTEGER NOT NULL
);

CREATE TABLE Keywords (
  IdKeywords        INTEGER PRIMARY KEY AUTOINCREMENT,
  IdKeywords_Global TEXT NOT NULL,
  IdUpperKeywords   INTEGER NOT NULL DEFAULT -1,
  RealName          TEXT,
  CreatedDate       DATETIME,
  LastSelected      DATETIME,
  NumberOfImages    INTEGER,
  SortDirection     TEXT,
  SortType          TEXT,
  Genealogy         TEXT,
  Reserved1         TEXT,
  Reserved2         TEXT,
  Reserved3         TEXT,
  npp               INTEGER,
  opened            INTEGER
);

CREATE TABLE VirtualImagesKeywords (
  IdVirtualImages        INTEGER NOT NULL,
  IdVirtualImages_Global TEXT,
  IdKeywords             INTEGER NOT NULL,
  IdKeywords_Global      TEXT
);

CREATE TABLE Folders (
  IdFolders        INTEGER PRIMARY KEY AUTOINCREMENT,
  IdFolders_Global TEXT NOT NULL,
  IdUpperFolders   INTEGER NOT NULL DEFAULT -1,
  FullPath         TEXT NOT NULL DEFAULT '',
  VirtualName      TEXT NOT NULL DEFAULT '',
  RealName         TEXT NOT NULL DEFAULT '',
  CreatedDate      DATETIME NOT NULL DEFAULT '0001-01-01 00:00:00',
  npp              INTEGER NOT NULL DEFAULT 0,
  opened           INTEGER NOT NULL DEFAULT 1
);

-- The legacy image table: only ever emptied (CleanImagesFromDB, CleanAllImagesFromDB).
CREATE TABLE Images (
  IdImages        INTEGER PRIMARY KEY AUTOINCREMENT,
  IdImages_Global TEXT,
  IdFolders       INTEGER,
  FullName        TEXT,
  FullPath        TEXT,
  Name            TEXT,
  Ext             TEXT,
  Folder          TEXT,
  Width           INTEGER,
  Height          INTEGER,
  TypeOfImage     TEXT,
  IsRawFormat     INTEGER,
  CaptureTime     DATETIME,
  tnParam         INTEGER,
  Parked          INTEGER,
  Flag            INTEGER,
  Rating          INTEGER,
  ColorMark       INTEGER,
  IsVirtualCopy   INTEGER,
  Note            TEXT,
  MasterImage     INTEGER,
  Idtn            INTEGER,
  InitParam       INTEGER,
  MD5             TEXT
);

-- The root of the folder tree: every added folder goes under the node with this Guid.
INSERT INTO Folders (IdFolders_Global, IdUpperFolders, FullPath, VirtualName, RealName, CreatedDate, npp, opened)
VALUES ('00000000-0000-0000-0000-000000000001', -1, '', 'Folders', 'Folders', '2000-01-01 00:00:00', 0, 1);

-- database: thumbnails

-- AUTOINCREMENT keeps ids of deleted thumbnails from coming back: VirtualImages.Idtn in the other database points here.
CREATE TABLE tn (
  idtn        INTEGER PRIMARY KEY AUTOINCREMENT,
  idtn_Global TEXT NOT NULL,
  data        BLOB,
  width       INTEGER NOT NULL DEFAULT 0,
  height      INTEGER NOT NULL DEFAULT 0
);
CREATE INDEX tn_Global ON tn (idtn_Global);
