-- Tables of the IWebWF database, in SQLite's dialect (the stand-in for SQL Server); users are added by whoever runs it.
CREATE TABLE IWebWFSettings (Setting NVARCHAR(50) NOT NULL PRIMARY KEY, SettingValue NVARCHAR(255));
CREATE TABLE IWebWFUsers (UserID INTEGER PRIMARY KEY, UserName NVARCHAR(50) NOT NULL, Password NVARCHAR(50) NOT NULL, Active BIT NOT NULL DEFAULT 1, LoginFailures INT NOT NULL DEFAULT 0);
CREATE TABLE Versions (VersionNumber NVARCHAR(50) NOT NULL PRIMARY KEY);
CREATE TABLE IWebWFLogs (LogID INTEGER PRIMARY KEY, LogDate DATETIME NOT NULL, UserName NVARCHAR(50), LogDescription TEXT);

INSERT INTO IWebWFSettings (Setting, SettingValue) VALUES ('AnonymousLogin', 'False');
INSERT INTO IWebWFSettings (Setting, SettingValue) VALUES ('MaxLoginAttempts', '3');
INSERT INTO IWebWFSettings (Setting, SettingValue) VALUES ('SMTPServer', '127.0.0.1:2525');
INSERT INTO IWebWFSettings (Setting, SettingValue) VALUES ('SMTPAuthendication', '0');
INSERT INTO IWebWFSettings (Setting, SettingValue) VALUES ('SMTPSecure', 'False');
INSERT INTO IWebWFSettings (Setting, SettingValue) VALUES ('SMTPUserName', '');
INSERT INTO IWebWFSettings (Setting, SettingValue) VALUES ('SMTPPassword', '');
INSERT INTO IWebWFSettings (Setting, SettingValue) VALUES ('SMTPFromEmail', 'workflow@localhost');
INSERT INTO Versions (VersionNumber) VALUES ('1.0');
