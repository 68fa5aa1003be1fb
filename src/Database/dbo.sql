-- Tables and stored procedures of the dbo schema
CREATE TABLE [dbo].[MelveRio] (
	[SystemInformationID] tinyint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Database Version] nvarchar(25) NOT NULL,
	[VersionDate] datetime NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[MelveRioInsert]
	@Database_Version nvarchar(25),
	@VersionDate datetime,
	@ModifiedDate datetime,
	@SystemInformationID tinyint OUTPUT
AS
	INSERT INTO [dbo].[MelveRio] ([Database Version], [VersionDate], [ModifiedDate]) VALUES (@Database_Version, @VersionDate, @ModifiedDate)
	SET @SystemInformationID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[MelveRioUpdate]
	@SystemInformationID tinyint,
	@Database_Version nvarchar(25),
	@VersionDate datetime,
	@ModifiedDate datetime
AS
	UPDATE [dbo].[MelveRio] SET [Database Version] = @Database_Version, [VersionDate] = @VersionDate, [ModifiedDate] = @ModifiedDate WHERE [SystemInformationID] = @SystemInformationID
GO
CREATE PROCEDURE [dbo].[MelveRioDelete]
	@SystemInformationID tinyint
AS
	DELETE FROM [dbo].[MelveRio] WHERE [SystemInformationID] = @SystemInformationID
GO
CREATE PROCEDURE [dbo].[MelveRioSelectAll]
AS
	SELECT * FROM [dbo].[MelveRio]
GO
CREATE PROCEDURE [dbo].[MelveRioSelect]
	@SystemInformationID tinyint
AS
	SELECT * FROM [dbo].[MelveRio] WHERE [SystemInformationID] = @SystemInformationID
GO
CREATE PROCEDURE [dbo].[MelveRioSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [dbo].[MelveRio] WHERE ' + @whereExpression)
GO
CREATE TABLE [dbo].[DatabaseLog] (
	[DatabaseLogID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PostTime] datetime NOT NULL,
	[DatabaseUser] nvarchar(128) NOT NULL,
	[Event] nvarchar(128) NOT NULL,
	[Schema] nvarchar(128) NULL,
	[Object] nvarchar(128) NULL,
	[TSQL] nvarchar(max) NOT NULL,
	[XmlEvent] xml NOT NULL
)
GO
CREATE PROCEDURE [dbo].[DatabaseLogInsert]
	@PostTime datetime,
	@DatabaseUser nvarchar(128),
	@Event nvarchar(128),
	@Schema nvarchar(128),
	@Object nvarchar(128),
	@TSQL nvarchar(max),
	@XmlEvent xml,
	@DatabaseLogID int OUTPUT
AS
	INSERT INTO [dbo].[DatabaseLog] ([PostTime], [DatabaseUser], [Event], [Schema], [Object], [TSQL], [XmlEvent]) VALUES (@PostTime, @DatabaseUser, @Event, @Schema, @Object, @TSQL, @XmlEvent)
	SET @DatabaseLogID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[DatabaseLogUpdate]
	@DatabaseLogID int,
	@PostTime datetime,
	@DatabaseUser nvarchar(128),
	@Event nvarchar(128),
	@Schema nvarchar(128),
	@Object nvarchar(128),
	@TSQL nvarchar(max),
	@XmlEvent xml
AS
	UPDATE [dbo].[DatabaseLog] SET [PostTime] = @PostTime, [DatabaseUser] = @DatabaseUser, [Event] = @Event, [Schema] = @Schema, [Object] = @Object, [TSQL] = @TSQL, [XmlEvent] = @XmlEvent WHERE [DatabaseLogID] = @DatabaseLogID
GO
CREATE PROCEDURE [dbo].[DatabaseLogDelete]
	@DatabaseLogID int
AS
	DELETE FROM [dbo].[DatabaseLog] WHERE [DatabaseLogID] = @DatabaseLogID
GO
CREATE PROCEDURE [dbo].[DatabaseLogSelectAll]
AS
	SELECT * FROM [dbo].[DatabaseLog]
GO
CREATE PROCEDURE [dbo].[DatabaseLogSelect]
	@DatabaseLogID int
AS
	SELECT * FROM [dbo].[DatabaseLog] WHERE [DatabaseLogID] = @DatabaseLogID
GO
CREATE PROCEDURE [dbo].[DatabaseLogSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [dbo].[DatabaseLog] WHERE ' + @whereExpression)
GO
CREATE TABLE [dbo].[ErrorLog] (
	[ErrorLogID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ErrorTime] datetime NOT NULL,
	[UserName] nvarchar(128) NOT NULL,
	[ErrorNumber] int NOT NULL,
	[ErrorSeverity] int NULL,
	[ErrorState] int NULL,
	[ErrorProcedure] nvarchar(126) NULL,
	[ErrorLine] int NULL,
	[ErrorMessage] nvarchar(4000) NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ErrorLogInsert]
	@ErrorTime datetime,
	@UserName nvarchar(128),
	@ErrorNumber int,
	@ErrorSeverity int,
	@ErrorState int,
	@ErrorProcedure nvarchar(126),
	@ErrorLine int,
	@ErrorMessage nvarchar(4000),
	@ErrorLogID int OUTPUT
AS
	INSERT INTO [dbo].[ErrorLog] ([ErrorTime], [UserName], [ErrorNumber], [ErrorSeverity], [ErrorState], [ErrorProcedure], [ErrorLine], [ErrorMessage]) VALUES (@ErrorTime, @UserName, @ErrorNumber, @ErrorSeverity, @ErrorState, @ErrorProcedure, @ErrorLine, @ErrorMessage)
	SET @ErrorLogID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ErrorLogUpdate]
	@ErrorLogID int,
	@ErrorTime datetime,
	@UserName nvarchar(128),
	@ErrorNumber int,
	@ErrorSeverity int,
	@ErrorState int,
	@ErrorProcedure nvarchar(126),
	@ErrorLine int,
	@ErrorMessage nvarchar(4000)
AS
	UPDATE [dbo].[ErrorLog] SET [ErrorTime] = @ErrorTime, [UserName] = @UserName, [ErrorNumber] = @ErrorNumber, [ErrorSeverity] = @ErrorSeverity, [ErrorState] = @ErrorState, [ErrorProcedure] = @ErrorProcedure, [ErrorLine] = @ErrorLine, [ErrorMessage] = @ErrorMessage WHERE [ErrorLogID] = @ErrorLogID
GO
CREATE PROCEDURE [dbo].[ErrorLogDelete]
	@ErrorLogID int
AS
	DELETE FROM [dbo].[ErrorLog] WHERE [ErrorLogID] = @ErrorLogID
GO
CREATE PROCEDURE [dbo].[ErrorLogSelectAll]
AS
	SELECT * FROM [dbo].[ErrorLog]
GO
CREATE PROCEDURE [dbo].[ErrorLogSelect]
	@ErrorLogID int
AS
	SELECT * FROM [dbo].[ErrorLog] WHERE [ErrorLogID] = @ErrorLogID
GO
CREATE PROCEDURE [dbo].[ErrorLogSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [dbo].[ErrorLog] WHERE ' + @whereExpression)
GO
