CREATE TABLE Users (pId CHAR(36) PRIMARY KEY, Username TEXT, ApplicationName TEXT, Email TEXT, Comment TEXT,
    Password TEXT, PasswordQuestion TEXT, PasswordAnswer TEXT, IsApproved BOOL, LastActivityDate DATETIME,
    LastLoginDate DATETIME, LastPasswordChangedDate DATETIME, CreationDate DATETIME, IsLockedOut BOOL,
    LastLockedOutDate DATETIME, FailedPasswordAttemptCount INTEGER, FailedPasswordAttemptWindowStart DATETIME,
    FailedPasswordAnswerAttemptCount INTEGER, FailedPasswordAnswerAttemptWindowStart DATETIME);
