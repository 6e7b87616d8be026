-- Tables of ExtJs.Model's *Mapping classes, for MariaDB (standing in for SQL Server).
-- Safe to run again: existing tables and rows stay.
CREATE TABLE IF NOT EXISTS tbUser (
  intUserID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  varUserName VARCHAR(50),
  varPassword VARCHAR(50),
  tintSex TINYINT UNSIGNED,
  tintAge TINYINT UNSIGNED,
  tintPolitical TINYINT UNSIGNED,
  sintHeight SMALLINT,
  sintWeight SMALLINT,
  varGraduated VARCHAR(100),
  varProfessional VARCHAR(100),
  dtmGraduated DATETIME,
  varAddress VARCHAR(200),
  varPhone VARCHAR(50),
  varImagePath VARCHAR(200),
  txtOther TEXT,
  dtmSubmit DATETIME
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS tbPolitical (
  tintPoliticalID TINYINT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
  varName VARCHAR(50)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS tbSources (
  intSourcesID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  varName VARCHAR(50)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS tbRecruitment (
  intSourcesID INT NOT NULL,
  intUserID INT NOT NULL
) DEFAULT CHARSET = utf8mb4;

INSERT IGNORE INTO tbPolitical (tintPoliticalID, varName) VALUES
  (1, '中共党员'), (2, '共青团员'), (3, '民主党派'), (4, '群众');
