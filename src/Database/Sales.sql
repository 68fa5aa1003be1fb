-- Tables and stored procedures of the Sales schema: ContactCreditCard, CountryRegionCurrency, CreditCard, Currency, CurrencyRate, Customer, CustomerAddress, Individual
CREATE SCHEMA [Sales]
GO
CREATE TABLE [Sales].[ContactCreditCard] (
	[ContactID] int NOT NULL,
	[CreditCardID] int NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ContactID], [CreditCardID])
)
GO
CREATE PROCEDURE [dbo].[ContactCreditCardInsert]
	@ContactID int,
	@CreditCardID int,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[ContactCreditCard] ([ContactID], [CreditCardID], [ModifiedDate]) VALUES (@ContactID, @CreditCardID, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ContactCreditCardUpdate]
	@ContactID int,
	@CreditCardID int,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[ContactCreditCard] SET [ModifiedDate] = @ModifiedDate WHERE [ContactID] = @ContactID AND [CreditCardID] = @CreditCardID
GO
CREATE PROCEDURE [dbo].[ContactCreditCardDelete]
	@ContactID int,
	@CreditCardID int
AS
	DELETE FROM [Sales].[ContactCreditCard] WHERE [ContactID] = @ContactID AND [CreditCardID] = @CreditCardID
GO
CREATE PROCEDURE [dbo].[ContactCreditCardSelectAll]
AS
	SELECT * FROM [Sales].[ContactCreditCard]
GO
CREATE PROCEDURE [dbo].[ContactCreditCardSelect]
	@ContactID int,
	@CreditCardID int
AS
	SELECT * FROM [Sales].[ContactCreditCard] WHERE [ContactID] = @ContactID AND [CreditCardID] = @CreditCardID
GO
CREATE PROCEDURE [dbo].[ContactCreditCardSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[ContactCreditCard] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[CountryRegionCurrency] (
	[CountryRegionCode] nvarchar(3) NOT NULL,
	[CurrencyCode] nchar(3) NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([CountryRegionCode], [CurrencyCode])
)
GO
CREATE PROCEDURE [dbo].[CountryRegionCurrencyInsert]
	@CountryRegionCode nvarchar(3),
	@CurrencyCode nchar(3),
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[CountryRegionCurrency] ([CountryRegionCode], [CurrencyCode], [ModifiedDate]) VALUES (@CountryRegionCode, @CurrencyCode, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[CountryRegionCurrencyUpdate]
	@CountryRegionCode nvarchar(3),
	@CurrencyCode nchar(3),
	@ModifiedDate datetime
AS
	UPDATE [Sales].[CountryRegionCurrency] SET [ModifiedDate] = @ModifiedDate WHERE [CountryRegionCode] = @CountryRegionCode AND [CurrencyCode] = @CurrencyCode
GO
CREATE PROCEDURE [dbo].[CountryRegionCurrencyDelete]
	@CountryRegionCode nvarchar(3),
	@CurrencyCode nchar(3)
AS
	DELETE FROM [Sales].[CountryRegionCurrency] WHERE [CountryRegionCode] = @CountryRegionCode AND [CurrencyCode] = @CurrencyCode
GO
CREATE PROCEDURE [dbo].[CountryRegionCurrencySelectAll]
AS
	SELECT * FROM [Sales].[CountryRegionCurrency]
GO
CREATE PROCEDURE [dbo].[CountryRegionCurrencySelect]
	@CountryRegionCode nvarchar(3),
	@CurrencyCode nchar(3)
AS
	SELECT * FROM [Sales].[CountryRegionCurrency] WHERE [CountryRegionCode] = @CountryRegionCode AND [CurrencyCode] = @CurrencyCode
GO
CREATE PROCEDURE [dbo].[CountryRegionCurrencySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[CountryRegionCurrency] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[CreditCard] (
	[CreditCardID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardType] nvarchar(50) NOT NULL,
	[CardNumber] nvarchar(25) NOT NULL,
	[ExpMonth] tinyint NOT NULL,
	[ExpYear] smallint NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[CreditCardInsert]
	@CardType nvarchar(50),
	@CardNumber nvarchar(25),
	@ExpMonth tinyint,
	@ExpYear smallint,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[CreditCard] ([CardType], [CardNumber], [ExpMonth], [ExpYear], [ModifiedDate]) VALUES (@CardType, @CardNumber, @ExpMonth, @ExpYear, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[CreditCardUpdate]
	@CreditCardID int,
	@CardType nvarchar(50),
	@CardNumber nvarchar(25),
	@ExpMonth tinyint,
	@ExpYear smallint,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[CreditCard] SET [CardType] = @CardType, [CardNumber] = @CardNumber, [ExpMonth] = @ExpMonth, [ExpYear] = @ExpYear, [ModifiedDate] = @ModifiedDate WHERE [CreditCardID] = @CreditCardID
GO
CREATE PROCEDURE [dbo].[CreditCardDelete]
	@CreditCardID int
AS
	DELETE FROM [Sales].[CreditCard] WHERE [CreditCardID] = @CreditCardID
GO
CREATE PROCEDURE [dbo].[CreditCardSelectAll]
AS
	SELECT * FROM [Sales].[CreditCard]
GO
CREATE PROCEDURE [dbo].[CreditCardSelect]
	@CreditCardID int
AS
	SELECT * FROM [Sales].[CreditCard] WHERE [CreditCardID] = @CreditCardID
GO
CREATE PROCEDURE [dbo].[CreditCardSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[CreditCard] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[Currency] (
	[CurrencyCode] nchar(3) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[CurrencyInsert]
	@CurrencyCode nchar(3),
	@Name nvarchar(50),
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[Currency] ([CurrencyCode], [Name], [ModifiedDate]) VALUES (@CurrencyCode, @Name, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[CurrencyUpdate]
	@CurrencyCode nchar(3),
	@Name nvarchar(50),
	@ModifiedDate datetime
AS
	UPDATE [Sales].[Currency] SET [Name] = @Name, [ModifiedDate] = @ModifiedDate WHERE [CurrencyCode] = @CurrencyCode
GO
CREATE PROCEDURE [dbo].[CurrencyDelete]
	@CurrencyCode nchar(3)
AS
	DELETE FROM [Sales].[Currency] WHERE [CurrencyCode] = @CurrencyCode
GO
CREATE PROCEDURE [dbo].[CurrencySelectAll]
AS
	SELECT * FROM [Sales].[Currency]
GO
CREATE PROCEDURE [dbo].[CurrencySelect]
	@CurrencyCode nchar(3)
AS
	SELECT * FROM [Sales].[Currency] WHERE [CurrencyCode] = @CurrencyCode
GO
CREATE PROCEDURE [dbo].[CurrencySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[Currency] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[CurrencyRate] (
	[CurrencyRateID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CurrencyRateDate] datetime NOT NULL,
	[FromCurrencyCode] nchar(3) NOT NULL,
	[ToCurrencyCode] nchar(3) NOT NULL,
	[AverageRate] money NOT NULL,
	[EndOfDayRate] money NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[CurrencyRateInsert]
	@CurrencyRateDate datetime,
	@FromCurrencyCode nchar(3),
	@ToCurrencyCode nchar(3),
	@AverageRate money,
	@EndOfDayRate money,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[CurrencyRate] ([CurrencyRateDate], [FromCurrencyCode], [ToCurrencyCode], [AverageRate], [EndOfDayRate], [ModifiedDate]) VALUES (@CurrencyRateDate, @FromCurrencyCode, @ToCurrencyCode, @AverageRate, @EndOfDayRate, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[CurrencyRateUpdate]
	@CurrencyRateID int,
	@CurrencyRateDate datetime,
	@FromCurrencyCode nchar(3),
	@ToCurrencyCode nchar(3),
	@AverageRate money,
	@EndOfDayRate money,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[CurrencyRate] SET [CurrencyRateDate] = @CurrencyRateDate, [FromCurrencyCode] = @FromCurrencyCode, [ToCurrencyCode] = @ToCurrencyCode, [AverageRate] = @AverageRate, [EndOfDayRate] = @EndOfDayRate, [ModifiedDate] = @ModifiedDate WHERE [CurrencyRateID] = @CurrencyRateID
GO
CREATE PROCEDURE [dbo].[CurrencyRateDelete]
	@CurrencyRateID int
AS
	DELETE FROM [Sales].[CurrencyRate] WHERE [CurrencyRateID] = @CurrencyRateID
GO
CREATE PROCEDURE [dbo].[CurrencyRateSelectAll]
AS
	SELECT * FROM [Sales].[CurrencyRate]
GO
CREATE PROCEDURE [dbo].[CurrencyRateSelect]
	@CurrencyRateID int
AS
	SELECT * FROM [Sales].[CurrencyRate] WHERE [CurrencyRateID] = @CurrencyRateID
GO
CREATE PROCEDURE [dbo].[CurrencyRateSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[CurrencyRate] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[Customer] (
	[CustomerID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerritoryID] int NULL,
	[AccountNumber] nvarchar(10) NULL,
	[CustomerType] nchar(1) NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[CustomerInsert]
	@TerritoryID int,
	@CustomerType nchar(1),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[Customer] ([TerritoryID], [CustomerType], [rowguid], [ModifiedDate]) VALUES (@TerritoryID, @CustomerType, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[CustomerUpdate]
	@CustomerID int,
	@TerritoryID int,
	@AccountNumber nvarchar(10),
	@CustomerType nchar(1),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[Customer] SET [TerritoryID] = @TerritoryID, [AccountNumber] = @AccountNumber, [CustomerType] = @CustomerType, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[CustomerDelete]
	@CustomerID int
AS
	DELETE FROM [Sales].[Customer] WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[CustomerSelectAll]
AS
	SELECT * FROM [Sales].[Customer]
GO
CREATE PROCEDURE [dbo].[CustomerSelect]
	@CustomerID int
AS
	SELECT * FROM [Sales].[Customer] WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[CustomerSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[Customer] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[CustomerAddress] (
	[CustomerID] int NOT NULL,
	[AddressID] int NOT NULL,
	[AddressTypeID] int NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([CustomerID], [AddressID])
)
GO
CREATE PROCEDURE [dbo].[CustomerAddressInsert]
	@CustomerID int,
	@AddressID int,
	@AddressTypeID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[CustomerAddress] ([CustomerID], [AddressID], [AddressTypeID], [rowguid], [ModifiedDate]) VALUES (@CustomerID, @AddressID, @AddressTypeID, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[CustomerAddressUpdate]
	@CustomerID int,
	@AddressID int,
	@AddressTypeID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[CustomerAddress] SET [AddressTypeID] = @AddressTypeID, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [CustomerID] = @CustomerID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[CustomerAddressDelete]
	@CustomerID int,
	@AddressID int
AS
	DELETE FROM [Sales].[CustomerAddress] WHERE [CustomerID] = @CustomerID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[CustomerAddressSelectAll]
AS
	SELECT * FROM [Sales].[CustomerAddress]
GO
CREATE PROCEDURE [dbo].[CustomerAddressSelect]
	@CustomerID int,
	@AddressID int
AS
	SELECT * FROM [Sales].[CustomerAddress] WHERE [CustomerID] = @CustomerID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[CustomerAddressSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[CustomerAddress] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[Individual] (
	[CustomerID] int NOT NULL PRIMARY KEY,
	[ContactID] int NOT NULL,
	[Demographics] xml NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[IndividualInsert]
	@CustomerID int,
	@ContactID int,
	@Demographics xml,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[Individual] ([CustomerID], [ContactID], [Demographics], [ModifiedDate]) VALUES (@CustomerID, @ContactID, @Demographics, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[IndividualUpdate]
	@CustomerID int,
	@ContactID int,
	@Demographics xml,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[Individual] SET [ContactID] = @ContactID, [Demographics] = @Demographics, [ModifiedDate] = @ModifiedDate WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[IndividualDelete]
	@CustomerID int
AS
	DELETE FROM [Sales].[Individual] WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[IndividualSelectAll]
AS
	SELECT * FROM [Sales].[Individual]
GO
CREATE PROCEDURE [dbo].[IndividualSelect]
	@CustomerID int
AS
	SELECT * FROM [Sales].[Individual] WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[IndividualSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[Individual] WHERE ' + @whereExpression)
GO
