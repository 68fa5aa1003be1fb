-- Tables and stored procedures of the Person schema
CREATE SCHEMA [Person]
GO
CREATE TABLE [Person].[Address] (
	[AddressID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AddressLine1] nvarchar(60) NOT NULL,
	[AddressLine2] nvarchar(60) NULL,
	[City] nvarchar(30) NOT NULL,
	[StateProvinceID] int NOT NULL,
	[PostalCode] nvarchar(15) NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[AddressInsert]
	@AddressLine1 nvarchar(60),
	@AddressLine2 nvarchar(60),
	@City nvarchar(30),
	@StateProvinceID int,
	@PostalCode nvarchar(15),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@AddressID int OUTPUT
AS
	INSERT INTO [Person].[Address] ([AddressLine1], [AddressLine2], [City], [StateProvinceID], [PostalCode], [rowguid], [ModifiedDate]) VALUES (@AddressLine1, @AddressLine2, @City, @StateProvinceID, @PostalCode, @rowguid, @ModifiedDate)
	SET @AddressID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[AddressUpdate]
	@AddressID int,
	@AddressLine1 nvarchar(60),
	@AddressLine2 nvarchar(60),
	@City nvarchar(30),
	@StateProvinceID int,
	@PostalCode nvarchar(15),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Person].[Address] SET [AddressLine1] = @AddressLine1, [AddressLine2] = @AddressLine2, [City] = @City, [StateProvinceID] = @StateProvinceID, [PostalCode] = @PostalCode, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[AddressDelete]
	@AddressID int
AS
	DELETE FROM [Person].[Address] WHERE [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[AddressSelectAll]
AS
	SELECT * FROM [Person].[Address]
GO
CREATE PROCEDURE [dbo].[AddressSelect]
	@AddressID int
AS
	SELECT * FROM [Person].[Address] WHERE [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[AddressSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Person].[Address] WHERE ' + @whereExpression)
GO
CREATE TABLE [Person].[Contact] (
	[ContactID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[NameStyle] bit NOT NULL,
	[Title] nvarchar(8) NULL,
	[FirstName] nvarchar(50) NOT NULL,
	[MiddleName] nvarchar(50) NULL,
	[LastName] nvarchar(50) NOT NULL,
	[Suffix] nvarchar(10) NULL,
	[EmailAddress] nvarchar(50) NULL,
	[EmailPromotion] int NOT NULL,
	[Phone] nvarchar(25) NULL,
	[PasswordHash] nvarchar(128) NOT NULL,
	[PasswordSalt] nvarchar(10) NOT NULL,
	[AdditionalContactInfo] xml NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ContactInsert]
	@NameStyle bit,
	@Title nvarchar(8),
	@FirstName nvarchar(50),
	@MiddleName nvarchar(50),
	@LastName nvarchar(50),
	@Suffix nvarchar(10),
	@EmailAddress nvarchar(50),
	@EmailPromotion int,
	@Phone nvarchar(25),
	@PasswordHash nvarchar(128),
	@PasswordSalt nvarchar(10),
	@AdditionalContactInfo xml,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@ContactID int OUTPUT
AS
	INSERT INTO [Person].[Contact] ([NameStyle], [Title], [FirstName], [MiddleName], [LastName], [Suffix], [EmailAddress], [EmailPromotion], [Phone], [PasswordHash], [PasswordSalt], [AdditionalContactInfo], [rowguid], [ModifiedDate]) VALUES (@NameStyle, @Title, @FirstName, @MiddleName, @LastName, @Suffix, @EmailAddress, @EmailPromotion, @Phone, @PasswordHash, @PasswordSalt, @AdditionalContactInfo, @rowguid, @ModifiedDate)
	SET @ContactID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ContactUpdate]
	@ContactID int,
	@NameStyle bit,
	@Title nvarchar(8),
	@FirstName nvarchar(50),
	@MiddleName nvarchar(50),
	@LastName nvarchar(50),
	@Suffix nvarchar(10),
	@EmailAddress nvarchar(50),
	@EmailPromotion int,
	@Phone nvarchar(25),
	@PasswordHash nvarchar(128),
	@PasswordSalt nvarchar(10),
	@AdditionalContactInfo xml,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Person].[Contact] SET [NameStyle] = @NameStyle, [Title] = @Title, [FirstName] = @FirstName, [MiddleName] = @MiddleName, [LastName] = @LastName, [Suffix] = @Suffix, [EmailAddress] = @EmailAddress, [EmailPromotion] = @EmailPromotion, [Phone] = @Phone, [PasswordHash] = @PasswordHash, [PasswordSalt] = @PasswordSalt, [AdditionalContactInfo] = @AdditionalContactInfo, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[ContactDelete]
	@ContactID int
AS
	DELETE FROM [Person].[Contact] WHERE [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[ContactSelectAll]
AS
	SELECT * FROM [Person].[Contact]
GO
CREATE PROCEDURE [dbo].[ContactSelect]
	@ContactID int
AS
	SELECT * FROM [Person].[Contact] WHERE [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[ContactSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Person].[Contact] WHERE ' + @whereExpression)
GO
CREATE TABLE [Person].[ContactType] (
	[ContactTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ContactTypeInsert]
	@Name nvarchar(50),
	@ModifiedDate datetime,
	@ContactTypeID int OUTPUT
AS
	INSERT INTO [Person].[ContactType] ([Name], [ModifiedDate]) VALUES (@Name, @ModifiedDate)
	SET @ContactTypeID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ContactTypeUpdate]
	@ContactTypeID int,
	@Name nvarchar(50),
	@ModifiedDate datetime
AS
	UPDATE [Person].[ContactType] SET [Name] = @Name, [ModifiedDate] = @ModifiedDate WHERE [ContactTypeID] = @ContactTypeID
GO
CREATE PROCEDURE [dbo].[ContactTypeDelete]
	@ContactTypeID int
AS
	DELETE FROM [Person].[ContactType] WHERE [ContactTypeID] = @ContactTypeID
GO
CREATE PROCEDURE [dbo].[ContactTypeSelectAll]
AS
	SELECT * FROM [Person].[ContactType]
GO
CREATE PROCEDURE [dbo].[ContactTypeSelect]
	@ContactTypeID int
AS
	SELECT * FROM [Person].[ContactType] WHERE [ContactTypeID] = @ContactTypeID
GO
CREATE PROCEDURE [dbo].[ContactTypeSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Person].[ContactType] WHERE ' + @whereExpression)
GO
CREATE TABLE [Person].[StateProvince] (
	[StateProvinceID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[StateProvinceCode] nchar(3) NOT NULL,
	[CountryRegionCode] nvarchar(3) NOT NULL,
	[IsOnlyStateProvinceFlag] bit NOT NULL,
	[Name] nvarchar(50) NOT NULL,
	[TerritoryID] int NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[StateProvinceInsert]
	@StateProvinceCode nchar(3),
	@CountryRegionCode nvarchar(3),
	@IsOnlyStateProvinceFlag bit,
	@Name nvarchar(50),
	@TerritoryID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@StateProvinceID int OUTPUT
AS
	INSERT INTO [Person].[StateProvince] ([StateProvinceCode], [CountryRegionCode], [IsOnlyStateProvinceFlag], [Name], [TerritoryID], [rowguid], [ModifiedDate]) VALUES (@StateProvinceCode, @CountryRegionCode, @IsOnlyStateProvinceFlag, @Name, @TerritoryID, @rowguid, @ModifiedDate)
	SET @StateProvinceID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[StateProvinceUpdate]
	@StateProvinceID int,
	@StateProvinceCode nchar(3),
	@CountryRegionCode nvarchar(3),
	@IsOnlyStateProvinceFlag bit,
	@Name nvarchar(50),
	@TerritoryID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Person].[StateProvince] SET [StateProvinceCode] = @StateProvinceCode, [CountryRegionCode] = @CountryRegionCode, [IsOnlyStateProvinceFlag] = @IsOnlyStateProvinceFlag, [Name] = @Name, [TerritoryID] = @TerritoryID, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [StateProvinceID] = @StateProvinceID
GO
CREATE PROCEDURE [dbo].[StateProvinceDelete]
	@StateProvinceID int
AS
	DELETE FROM [Person].[StateProvince] WHERE [StateProvinceID] = @StateProvinceID
GO
CREATE PROCEDURE [dbo].[StateProvinceSelectAll]
AS
	SELECT * FROM [Person].[StateProvince]
GO
CREATE PROCEDURE [dbo].[StateProvinceSelect]
	@StateProvinceID int
AS
	SELECT * FROM [Person].[StateProvince] WHERE [StateProvinceID] = @StateProvinceID
GO
CREATE PROCEDURE [dbo].[StateProvinceSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Person].[StateProvince] WHERE ' + @whereExpression)
GO
