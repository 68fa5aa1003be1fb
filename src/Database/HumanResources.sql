-- Tables and stored procedures of the HumanResources schema
CREATE SCHEMA [HumanResources]
GO
CREATE TABLE [HumanResources].[Department] (
	[DepartmentID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[GroupName] nvarchar(50) NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[DepartmentInsert]
	@Name nvarchar(50),
	@GroupName nvarchar(50),
	@ModifiedDate datetime,
	@DepartmentID smallint OUTPUT
AS
	INSERT INTO [HumanResources].[Department] ([Name], [GroupName], [ModifiedDate]) VALUES (@Name, @GroupName, @ModifiedDate)
	SET @DepartmentID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[DepartmentUpdate]
	@DepartmentID smallint,
	@Name nvarchar(50),
	@GroupName nvarchar(50),
	@ModifiedDate datetime
AS
	UPDATE [HumanResources].[Department] SET [Name] = @Name, [GroupName] = @GroupName, [ModifiedDate] = @ModifiedDate WHERE [DepartmentID] = @DepartmentID
GO
CREATE PROCEDURE [dbo].[DepartmentDelete]
	@DepartmentID smallint
AS
	DELETE FROM [HumanResources].[Department] WHERE [DepartmentID] = @DepartmentID
GO
CREATE PROCEDURE [dbo].[DepartmentSelectAll]
AS
	SELECT * FROM [HumanResources].[Department]
GO
CREATE PROCEDURE [dbo].[DepartmentSelect]
	@DepartmentID smallint
AS
	SELECT * FROM [HumanResources].[Department] WHERE [DepartmentID] = @DepartmentID
GO
CREATE PROCEDURE [dbo].[DepartmentSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [HumanResources].[Department] WHERE ' + @whereExpression)
GO
CREATE TABLE [HumanResources].[EmployeeAddress] (
	[EmployeeID] int NOT NULL,
	[AddressID] int NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([EmployeeID], [AddressID])
)
GO
CREATE PROCEDURE [dbo].[EmployeeAddressInsert]
	@EmployeeID int,
	@AddressID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [HumanResources].[EmployeeAddress] ([EmployeeID], [AddressID], [rowguid], [ModifiedDate]) VALUES (@EmployeeID, @AddressID, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[EmployeeAddressUpdate]
	@EmployeeID int,
	@AddressID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [HumanResources].[EmployeeAddress] SET [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [EmployeeID] = @EmployeeID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[EmployeeAddressDelete]
	@EmployeeID int,
	@AddressID int
AS
	DELETE FROM [HumanResources].[EmployeeAddress] WHERE [EmployeeID] = @EmployeeID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[EmployeeAddressSelectAll]
AS
	SELECT * FROM [HumanResources].[EmployeeAddress]
GO
CREATE PROCEDURE [dbo].[EmployeeAddressSelect]
	@EmployeeID int,
	@AddressID int
AS
	SELECT * FROM [HumanResources].[EmployeeAddress] WHERE [EmployeeID] = @EmployeeID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[EmployeeAddressSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [HumanResources].[EmployeeAddress] WHERE ' + @whereExpression)
GO
CREATE TABLE [HumanResources].[EmployeeDepartmentHistory] (
	[EmployeeID] int NOT NULL,
	[DepartmentID] smallint NOT NULL,
	[ShiftID] tinyint NOT NULL,
	[StartDate] datetime NOT NULL,
	[EndDate] datetime NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([EmployeeID], [DepartmentID], [ShiftID], [StartDate])
)
GO
CREATE PROCEDURE [dbo].[EmployeeDepartmentHistoryInsert]
	@EmployeeID int,
	@DepartmentID smallint,
	@ShiftID tinyint,
	@StartDate datetime,
	@EndDate datetime,
	@ModifiedDate datetime
AS
	INSERT INTO [HumanResources].[EmployeeDepartmentHistory] ([EmployeeID], [DepartmentID], [ShiftID], [StartDate], [EndDate], [ModifiedDate]) VALUES (@EmployeeID, @DepartmentID, @ShiftID, @StartDate, @EndDate, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[EmployeeDepartmentHistoryUpdate]
	@EmployeeID int,
	@DepartmentID smallint,
	@ShiftID tinyint,
	@StartDate datetime,
	@EndDate datetime,
	@ModifiedDate datetime
AS
	UPDATE [HumanResources].[EmployeeDepartmentHistory] SET [EndDate] = @EndDate, [ModifiedDate] = @ModifiedDate WHERE [EmployeeID] = @EmployeeID AND [DepartmentID] = @DepartmentID AND [ShiftID] = @ShiftID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[EmployeeDepartmentHistoryDelete]
	@EmployeeID int,
	@DepartmentID smallint,
	@ShiftID tinyint,
	@StartDate datetime
AS
	DELETE FROM [HumanResources].[EmployeeDepartmentHistory] WHERE [EmployeeID] = @EmployeeID AND [DepartmentID] = @DepartmentID AND [ShiftID] = @ShiftID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[EmployeeDepartmentHistorySelectAll]
AS
	SELECT * FROM [HumanResources].[EmployeeDepartmentHistory]
GO
CREATE PROCEDURE [dbo].[EmployeeDepartmentHistorySelect]
	@EmployeeID int,
	@DepartmentID smallint,
	@ShiftID tinyint,
	@StartDate datetime
AS
	SELECT * FROM [HumanResources].[EmployeeDepartmentHistory] WHERE [EmployeeID] = @EmployeeID AND [DepartmentID] = @DepartmentID AND [ShiftID] = @ShiftID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[EmployeeDepartmentHistorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [HumanResources].[EmployeeDepartmentHistory] WHERE ' + @whereExpression)
GO
CREATE TABLE [HumanResources].[EmployeePayHistory] (
	[EmployeeID] int NOT NULL,
	[RateChangeDate] datetime NOT NULL,
	[Rate] money NOT NULL,
	[PayFrequency] tinyint NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([EmployeeID], [RateChangeDate])
)
GO
CREATE PROCEDURE [dbo].[EmployeePayHistoryInsert]
	@EmployeeID int,
	@RateChangeDate datetime,
	@Rate money,
	@PayFrequency tinyint,
	@ModifiedDate datetime
AS
	INSERT INTO [HumanResources].[EmployeePayHistory] ([EmployeeID], [RateChangeDate], [Rate], [PayFrequency], [ModifiedDate]) VALUES (@EmployeeID, @RateChangeDate, @Rate, @PayFrequency, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[EmployeePayHistoryUpdate]
	@EmployeeID int,
	@RateChangeDate datetime,
	@Rate money,
	@PayFrequency tinyint,
	@ModifiedDate datetime
AS
	UPDATE [HumanResources].[EmployeePayHistory] SET [Rate] = @Rate, [PayFrequency] = @PayFrequency, [ModifiedDate] = @ModifiedDate WHERE [EmployeeID] = @EmployeeID AND [RateChangeDate] = @RateChangeDate
GO
CREATE PROCEDURE [dbo].[EmployeePayHistoryDelete]
	@EmployeeID int,
	@RateChangeDate datetime
AS
	DELETE FROM [HumanResources].[EmployeePayHistory] WHERE [EmployeeID] = @EmployeeID AND [RateChangeDate] = @RateChangeDate
GO
CREATE PROCEDURE [dbo].[EmployeePayHistorySelectAll]
AS
	SELECT * FROM [HumanResources].[EmployeePayHistory]
GO
CREATE PROCEDURE [dbo].[EmployeePayHistorySelect]
	@EmployeeID int,
	@RateChangeDate datetime
AS
	SELECT * FROM [HumanResources].[EmployeePayHistory] WHERE [EmployeeID] = @EmployeeID AND [RateChangeDate] = @RateChangeDate
GO
CREATE PROCEDURE [dbo].[EmployeePayHistorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [HumanResources].[EmployeePayHistory] WHERE ' + @whereExpression)
GO
CREATE TABLE [HumanResources].[JobCandidate] (
	[JobCandidateID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EmployeeID] int NULL,
	[Resume] xml NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[JobCandidateInsert]
	@EmployeeID int,
	@Resume xml,
	@ModifiedDate datetime,
	@JobCandidateID int OUTPUT
AS
	INSERT INTO [HumanResources].[JobCandidate] ([EmployeeID], [Resume], [ModifiedDate]) VALUES (@EmployeeID, @Resume, @ModifiedDate)
	SET @JobCandidateID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[JobCandidateUpdate]
	@JobCandidateID int,
	@EmployeeID int,
	@Resume xml,
	@ModifiedDate datetime
AS
	UPDATE [HumanResources].[JobCandidate] SET [EmployeeID] = @EmployeeID, [Resume] = @Resume, [ModifiedDate] = @ModifiedDate WHERE [JobCandidateID] = @JobCandidateID
GO
CREATE PROCEDURE [dbo].[JobCandidateDelete]
	@JobCandidateID int
AS
	DELETE FROM [HumanResources].[JobCandidate] WHERE [JobCandidateID] = @JobCandidateID
GO
CREATE PROCEDURE [dbo].[JobCandidateSelectAll]
AS
	SELECT * FROM [HumanResources].[JobCandidate]
GO
CREATE PROCEDURE [dbo].[JobCandidateSelect]
	@JobCandidateID int
AS
	SELECT * FROM [HumanResources].[JobCandidate] WHERE [JobCandidateID] = @JobCandidateID
GO
CREATE PROCEDURE [dbo].[JobCandidateSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [HumanResources].[JobCandidate] WHERE ' + @whereExpression)
GO
CREATE TABLE [HumanResources].[Shift] (
	[ShiftID] tinyint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[StartTime] datetime NOT NULL,
	[EndTime] datetime NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ShiftInsert]
	@Name nvarchar(50),
	@StartTime datetime,
	@EndTime datetime,
	@ModifiedDate datetime,
	@ShiftID tinyint OUTPUT
AS
	INSERT INTO [HumanResources].[Shift] ([Name], [StartTime], [EndTime], [ModifiedDate]) VALUES (@Name, @StartTime, @EndTime, @ModifiedDate)
	SET @ShiftID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ShiftUpdate]
	@ShiftID tinyint,
	@Name nvarchar(50),
	@StartTime datetime,
	@EndTime datetime,
	@ModifiedDate datetime
AS
	UPDATE [HumanResources].[Shift] SET [Name] = @Name, [StartTime] = @StartTime, [EndTime] = @EndTime, [ModifiedDate] = @ModifiedDate WHERE [ShiftID] = @ShiftID
GO
CREATE PROCEDURE [dbo].[ShiftDelete]
	@ShiftID tinyint
AS
	DELETE FROM [HumanResources].[Shift] WHERE [ShiftID] = @ShiftID
GO
CREATE PROCEDURE [dbo].[ShiftSelectAll]
AS
	SELECT * FROM [HumanResources].[Shift]
GO
CREATE PROCEDURE [dbo].[ShiftSelect]
	@ShiftID tinyint
AS
	SELECT * FROM [HumanResources].[Shift] WHERE [ShiftID] = @ShiftID
GO
CREATE PROCEDURE [dbo].[ShiftSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [HumanResources].[Shift] WHERE ' + @whereExpression)
GO
