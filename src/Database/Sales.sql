-- Tables and stored procedures of the Sales schema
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
	@ModifiedDate datetime,
	@CreditCardID int OUTPUT
AS
	INSERT INTO [Sales].[CreditCard] ([CardType], [CardNumber], [ExpMonth], [ExpYear], [ModifiedDate]) VALUES (@CardType, @CardNumber, @ExpMonth, @ExpYear, @ModifiedDate)
	SET @CreditCardID = SCOPE_IDENTITY()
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
	@ModifiedDate datetime,
	@CurrencyRateID int OUTPUT
AS
	INSERT INTO [Sales].[CurrencyRate] ([CurrencyRateDate], [FromCurrencyCode], [ToCurrencyCode], [AverageRate], [EndOfDayRate], [ModifiedDate]) VALUES (@CurrencyRateDate, @FromCurrencyCode, @ToCurrencyCode, @AverageRate, @EndOfDayRate, @ModifiedDate)
	SET @CurrencyRateID = SCOPE_IDENTITY()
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
	[AccountNumber] AS (CAST(CONCAT('AW', SUBSTRING(CAST(100000000 + [CustomerID] AS nvarchar(9)), 2, 8)) AS nvarchar(10))),
	[CustomerType] nchar(1) NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[CustomerInsert]
	@TerritoryID int,
	@CustomerType nchar(1),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@CustomerID int OUTPUT
AS
	INSERT INTO [Sales].[Customer] ([TerritoryID], [CustomerType], [rowguid], [ModifiedDate]) VALUES (@TerritoryID, @CustomerType, @rowguid, @ModifiedDate)
	SET @CustomerID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[CustomerUpdate]
	@CustomerID int,
	@TerritoryID int,
	@AccountNumber nvarchar(10),
	@CustomerType nchar(1),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[Customer] SET [TerritoryID] = @TerritoryID, [CustomerType] = @CustomerType, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [CustomerID] = @CustomerID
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
CREATE TABLE [Sales].[SalesOrderDetail] (
	[SalesOrderID] int NOT NULL,
	[SalesOrderDetailID] int IDENTITY(1,1) NOT NULL,
	[CarrierTrackingNumber] nvarchar(25) NULL,
	[OrderQty] smallint NOT NULL,
	[ProductID] int NOT NULL,
	[SpecialOfferID] int NOT NULL,
	[UnitPrice] money NOT NULL,
	[UnitPriceDiscount] money NOT NULL,
	[LineTotal] AS (CAST([UnitPrice] * (1 - [UnitPriceDiscount]) * [OrderQty] AS decimal(38,6))),
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([SalesOrderID], [SalesOrderDetailID])
)
GO
CREATE PROCEDURE [dbo].[SalesOrderDetailInsert]
	@SalesOrderID int,
	@CarrierTrackingNumber nvarchar(25),
	@OrderQty smallint,
	@ProductID int,
	@SpecialOfferID int,
	@UnitPrice money,
	@UnitPriceDiscount money,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@SalesOrderDetailID int OUTPUT
AS
	INSERT INTO [Sales].[SalesOrderDetail] ([SalesOrderID], [CarrierTrackingNumber], [OrderQty], [ProductID], [SpecialOfferID], [UnitPrice], [UnitPriceDiscount], [rowguid], [ModifiedDate]) VALUES (@SalesOrderID, @CarrierTrackingNumber, @OrderQty, @ProductID, @SpecialOfferID, @UnitPrice, @UnitPriceDiscount, @rowguid, @ModifiedDate)
	SET @SalesOrderDetailID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[SalesOrderDetailUpdate]
	@SalesOrderID int,
	@SalesOrderDetailID int,
	@CarrierTrackingNumber nvarchar(25),
	@OrderQty smallint,
	@ProductID int,
	@SpecialOfferID int,
	@UnitPrice money,
	@UnitPriceDiscount money,
	@LineTotal decimal(38,6),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SalesOrderDetail] SET [CarrierTrackingNumber] = @CarrierTrackingNumber, [OrderQty] = @OrderQty, [ProductID] = @ProductID, [SpecialOfferID] = @SpecialOfferID, [UnitPrice] = @UnitPrice, [UnitPriceDiscount] = @UnitPriceDiscount, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [SalesOrderID] = @SalesOrderID AND [SalesOrderDetailID] = @SalesOrderDetailID
GO
CREATE PROCEDURE [dbo].[SalesOrderDetailDelete]
	@SalesOrderID int,
	@SalesOrderDetailID int
AS
	DELETE FROM [Sales].[SalesOrderDetail] WHERE [SalesOrderID] = @SalesOrderID AND [SalesOrderDetailID] = @SalesOrderDetailID
GO
CREATE PROCEDURE [dbo].[SalesOrderDetailSelectAll]
AS
	SELECT * FROM [Sales].[SalesOrderDetail]
GO
CREATE PROCEDURE [dbo].[SalesOrderDetailSelect]
	@SalesOrderID int,
	@SalesOrderDetailID int
AS
	SELECT * FROM [Sales].[SalesOrderDetail] WHERE [SalesOrderID] = @SalesOrderID AND [SalesOrderDetailID] = @SalesOrderDetailID
GO
CREATE PROCEDURE [dbo].[SalesOrderDetailSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SalesOrderDetail] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[SalesOrderHeader] (
	[SalesOrderID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RevisionNumber] tinyint NOT NULL,
	[OrderDate] datetime NOT NULL,
	[DueDate] datetime NOT NULL,
	[ShipDate] datetime NULL,
	[Status] tinyint NOT NULL,
	[OnlineOrderFlag] bit NOT NULL,
	[SalesOrderNumber] AS (CAST(CONCAT('SO', [SalesOrderID]) AS nvarchar(25))),
	[PurchaseOrderNumber] nvarchar(25) NULL,
	[AccountNumber] nvarchar(15) NULL,
	[CustomerID] int NOT NULL,
	[ContactID] int NOT NULL,
	[SalesPersonID] int NULL,
	[TerritoryID] int NULL,
	[BillToAddressID] int NOT NULL,
	[ShipToAddressID] int NOT NULL,
	[ShipMethodID] int NOT NULL,
	[CreditCardID] int NULL,
	[CreditCardApprovalCode] nvarchar(15) NULL,
	[CurrencyRateID] int NULL,
	[SubTotal] money NOT NULL,
	[TaxAmt] money NOT NULL,
	[Freight] money NOT NULL,
	[TotalDue] AS (CAST([SubTotal] + [TaxAmt] + [Freight] AS money)),
	[Comment] nvarchar(128) NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderInsert]
	@RevisionNumber tinyint,
	@OrderDate datetime,
	@DueDate datetime,
	@ShipDate datetime,
	@Status tinyint,
	@OnlineOrderFlag bit,
	@PurchaseOrderNumber nvarchar(25),
	@AccountNumber nvarchar(15),
	@CustomerID int,
	@ContactID int,
	@SalesPersonID int,
	@TerritoryID int,
	@BillToAddressID int,
	@ShipToAddressID int,
	@ShipMethodID int,
	@CreditCardID int,
	@CreditCardApprovalCode nvarchar(15),
	@CurrencyRateID int,
	@SubTotal money,
	@TaxAmt money,
	@Freight money,
	@Comment nvarchar(128),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@SalesOrderID int OUTPUT
AS
	INSERT INTO [Sales].[SalesOrderHeader] ([RevisionNumber], [OrderDate], [DueDate], [ShipDate], [Status], [OnlineOrderFlag], [PurchaseOrderNumber], [AccountNumber], [CustomerID], [ContactID], [SalesPersonID], [TerritoryID], [BillToAddressID], [ShipToAddressID], [ShipMethodID], [CreditCardID], [CreditCardApprovalCode], [CurrencyRateID], [SubTotal], [TaxAmt], [Freight], [Comment], [rowguid], [ModifiedDate]) VALUES (@RevisionNumber, @OrderDate, @DueDate, @ShipDate, @Status, @OnlineOrderFlag, @PurchaseOrderNumber, @AccountNumber, @CustomerID, @ContactID, @SalesPersonID, @TerritoryID, @BillToAddressID, @ShipToAddressID, @ShipMethodID, @CreditCardID, @CreditCardApprovalCode, @CurrencyRateID, @SubTotal, @TaxAmt, @Freight, @Comment, @rowguid, @ModifiedDate)
	SET @SalesOrderID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderUpdate]
	@SalesOrderID int,
	@RevisionNumber tinyint,
	@OrderDate datetime,
	@DueDate datetime,
	@ShipDate datetime,
	@Status tinyint,
	@OnlineOrderFlag bit,
	@SalesOrderNumber nvarchar(25),
	@PurchaseOrderNumber nvarchar(25),
	@AccountNumber nvarchar(15),
	@CustomerID int,
	@ContactID int,
	@SalesPersonID int,
	@TerritoryID int,
	@BillToAddressID int,
	@ShipToAddressID int,
	@ShipMethodID int,
	@CreditCardID int,
	@CreditCardApprovalCode nvarchar(15),
	@CurrencyRateID int,
	@SubTotal money,
	@TaxAmt money,
	@Freight money,
	@TotalDue money,
	@Comment nvarchar(128),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SalesOrderHeader] SET [RevisionNumber] = @RevisionNumber, [OrderDate] = @OrderDate, [DueDate] = @DueDate, [ShipDate] = @ShipDate, [Status] = @Status, [OnlineOrderFlag] = @OnlineOrderFlag, [PurchaseOrderNumber] = @PurchaseOrderNumber, [AccountNumber] = @AccountNumber, [CustomerID] = @CustomerID, [ContactID] = @ContactID, [SalesPersonID] = @SalesPersonID, [TerritoryID] = @TerritoryID, [BillToAddressID] = @BillToAddressID, [ShipToAddressID] = @ShipToAddressID, [ShipMethodID] = @ShipMethodID, [CreditCardID] = @CreditCardID, [CreditCardApprovalCode] = @CreditCardApprovalCode, [CurrencyRateID] = @CurrencyRateID, [SubTotal] = @SubTotal, [TaxAmt] = @TaxAmt, [Freight] = @Freight, [Comment] = @Comment, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [SalesOrderID] = @SalesOrderID
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderDelete]
	@SalesOrderID int
AS
	DELETE FROM [Sales].[SalesOrderHeader] WHERE [SalesOrderID] = @SalesOrderID
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSelectAll]
AS
	SELECT * FROM [Sales].[SalesOrderHeader]
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSelect]
	@SalesOrderID int
AS
	SELECT * FROM [Sales].[SalesOrderHeader] WHERE [SalesOrderID] = @SalesOrderID
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SalesOrderHeader] WHERE ' + @whereExpression)
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSelectBySalesOrderNumber]
	@SalesOrderNumber nvarchar(25)
AS
	SELECT * FROM [Sales].[SalesOrderHeader] WHERE [SalesOrderNumber] = @SalesOrderNumber
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSelectByStatusCustomerID]
	@Status tinyint,
	@CustomerID int
AS
	SELECT * FROM [Sales].[SalesOrderHeader] WHERE [Status] = @Status AND [CustomerID] = @CustomerID
GO
CREATE TABLE [Sales].[SalesOrderHeaderSalesReason] (
	[SalesOrderID] int NOT NULL,
	[SalesReasonID] int NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([SalesOrderID], [SalesReasonID])
)
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSalesReasonInsert]
	@SalesOrderID int,
	@SalesReasonID int,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[SalesOrderHeaderSalesReason] ([SalesOrderID], [SalesReasonID], [ModifiedDate]) VALUES (@SalesOrderID, @SalesReasonID, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSalesReasonUpdate]
	@SalesOrderID int,
	@SalesReasonID int,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SalesOrderHeaderSalesReason] SET [ModifiedDate] = @ModifiedDate WHERE [SalesOrderID] = @SalesOrderID AND [SalesReasonID] = @SalesReasonID
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSalesReasonDelete]
	@SalesOrderID int,
	@SalesReasonID int
AS
	DELETE FROM [Sales].[SalesOrderHeaderSalesReason] WHERE [SalesOrderID] = @SalesOrderID AND [SalesReasonID] = @SalesReasonID
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSalesReasonSelectAll]
AS
	SELECT * FROM [Sales].[SalesOrderHeaderSalesReason]
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSalesReasonSelect]
	@SalesOrderID int,
	@SalesReasonID int
AS
	SELECT * FROM [Sales].[SalesOrderHeaderSalesReason] WHERE [SalesOrderID] = @SalesOrderID AND [SalesReasonID] = @SalesReasonID
GO
CREATE PROCEDURE [dbo].[SalesOrderHeaderSalesReasonSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SalesOrderHeaderSalesReason] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[SalesPersonQuotaHistory] (
	[SalesPersonID] int NOT NULL,
	[QuotaDate] datetime NOT NULL,
	[SalesQuota] money NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([SalesPersonID], [QuotaDate])
)
GO
CREATE PROCEDURE [dbo].[SalesPersonQuotaHistoryInsert]
	@SalesPersonID int,
	@QuotaDate datetime,
	@SalesQuota money,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[SalesPersonQuotaHistory] ([SalesPersonID], [QuotaDate], [SalesQuota], [rowguid], [ModifiedDate]) VALUES (@SalesPersonID, @QuotaDate, @SalesQuota, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[SalesPersonQuotaHistoryUpdate]
	@SalesPersonID int,
	@QuotaDate datetime,
	@SalesQuota money,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SalesPersonQuotaHistory] SET [SalesQuota] = @SalesQuota, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [SalesPersonID] = @SalesPersonID AND [QuotaDate] = @QuotaDate
GO
CREATE PROCEDURE [dbo].[SalesPersonQuotaHistoryDelete]
	@SalesPersonID int,
	@QuotaDate datetime
AS
	DELETE FROM [Sales].[SalesPersonQuotaHistory] WHERE [SalesPersonID] = @SalesPersonID AND [QuotaDate] = @QuotaDate
GO
CREATE PROCEDURE [dbo].[SalesPersonQuotaHistorySelectAll]
AS
	SELECT * FROM [Sales].[SalesPersonQuotaHistory]
GO
CREATE PROCEDURE [dbo].[SalesPersonQuotaHistorySelect]
	@SalesPersonID int,
	@QuotaDate datetime
AS
	SELECT * FROM [Sales].[SalesPersonQuotaHistory] WHERE [SalesPersonID] = @SalesPersonID AND [QuotaDate] = @QuotaDate
GO
CREATE PROCEDURE [dbo].[SalesPersonQuotaHistorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SalesPersonQuotaHistory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[SalesReason] (
	[SalesReasonID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[ReasonType] nvarchar(50) NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[SalesReasonInsert]
	@Name nvarchar(50),
	@ReasonType nvarchar(50),
	@ModifiedDate datetime,
	@SalesReasonID int OUTPUT
AS
	INSERT INTO [Sales].[SalesReason] ([Name], [ReasonType], [ModifiedDate]) VALUES (@Name, @ReasonType, @ModifiedDate)
	SET @SalesReasonID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[SalesReasonUpdate]
	@SalesReasonID int,
	@Name nvarchar(50),
	@ReasonType nvarchar(50),
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SalesReason] SET [Name] = @Name, [ReasonType] = @ReasonType, [ModifiedDate] = @ModifiedDate WHERE [SalesReasonID] = @SalesReasonID
GO
CREATE PROCEDURE [dbo].[SalesReasonDelete]
	@SalesReasonID int
AS
	DELETE FROM [Sales].[SalesReason] WHERE [SalesReasonID] = @SalesReasonID
GO
CREATE PROCEDURE [dbo].[SalesReasonSelectAll]
AS
	SELECT * FROM [Sales].[SalesReason]
GO
CREATE PROCEDURE [dbo].[SalesReasonSelect]
	@SalesReasonID int
AS
	SELECT * FROM [Sales].[SalesReason] WHERE [SalesReasonID] = @SalesReasonID
GO
CREATE PROCEDURE [dbo].[SalesReasonSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SalesReason] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[SalesTaxRate] (
	[SalesTaxRateID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[StateProvinceID] int NOT NULL,
	[TaxType] tinyint NOT NULL,
	[TaxRate] smallmoney NOT NULL,
	[Name] nvarchar(50) NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[SalesTaxRateInsert]
	@StateProvinceID int,
	@TaxType tinyint,
	@TaxRate smallmoney,
	@Name nvarchar(50),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@SalesTaxRateID int OUTPUT
AS
	INSERT INTO [Sales].[SalesTaxRate] ([StateProvinceID], [TaxType], [TaxRate], [Name], [rowguid], [ModifiedDate]) VALUES (@StateProvinceID, @TaxType, @TaxRate, @Name, @rowguid, @ModifiedDate)
	SET @SalesTaxRateID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[SalesTaxRateUpdate]
	@SalesTaxRateID int,
	@StateProvinceID int,
	@TaxType tinyint,
	@TaxRate smallmoney,
	@Name nvarchar(50),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SalesTaxRate] SET [StateProvinceID] = @StateProvinceID, [TaxType] = @TaxType, [TaxRate] = @TaxRate, [Name] = @Name, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [SalesTaxRateID] = @SalesTaxRateID
GO
CREATE PROCEDURE [dbo].[SalesTaxRateDelete]
	@SalesTaxRateID int
AS
	DELETE FROM [Sales].[SalesTaxRate] WHERE [SalesTaxRateID] = @SalesTaxRateID
GO
CREATE PROCEDURE [dbo].[SalesTaxRateSelectAll]
AS
	SELECT * FROM [Sales].[SalesTaxRate]
GO
CREATE PROCEDURE [dbo].[SalesTaxRateSelect]
	@SalesTaxRateID int
AS
	SELECT * FROM [Sales].[SalesTaxRate] WHERE [SalesTaxRateID] = @SalesTaxRateID
GO
CREATE PROCEDURE [dbo].[SalesTaxRateSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SalesTaxRate] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[SalesTerritory] (
	[TerritoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[CountryRegionCode] nvarchar(3) NOT NULL,
	[Group] nvarchar(50) NOT NULL,
	[SalesYTD] money NOT NULL,
	[SalesLastYear] money NOT NULL,
	[CostYTD] money NOT NULL,
	[CostLastYear] money NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[SalesTerritoryInsert]
	@Name nvarchar(50),
	@CountryRegionCode nvarchar(3),
	@Group nvarchar(50),
	@SalesYTD money,
	@SalesLastYear money,
	@CostYTD money,
	@CostLastYear money,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@TerritoryID int OUTPUT
AS
	INSERT INTO [Sales].[SalesTerritory] ([Name], [CountryRegionCode], [Group], [SalesYTD], [SalesLastYear], [CostYTD], [CostLastYear], [rowguid], [ModifiedDate]) VALUES (@Name, @CountryRegionCode, @Group, @SalesYTD, @SalesLastYear, @CostYTD, @CostLastYear, @rowguid, @ModifiedDate)
	SET @TerritoryID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[SalesTerritoryUpdate]
	@TerritoryID int,
	@Name nvarchar(50),
	@CountryRegionCode nvarchar(3),
	@Group nvarchar(50),
	@SalesYTD money,
	@SalesLastYear money,
	@CostYTD money,
	@CostLastYear money,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SalesTerritory] SET [Name] = @Name, [CountryRegionCode] = @CountryRegionCode, [Group] = @Group, [SalesYTD] = @SalesYTD, [SalesLastYear] = @SalesLastYear, [CostYTD] = @CostYTD, [CostLastYear] = @CostLastYear, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [TerritoryID] = @TerritoryID
GO
CREATE PROCEDURE [dbo].[SalesTerritoryDelete]
	@TerritoryID int
AS
	DELETE FROM [Sales].[SalesTerritory] WHERE [TerritoryID] = @TerritoryID
GO
CREATE PROCEDURE [dbo].[SalesTerritorySelectAll]
AS
	SELECT * FROM [Sales].[SalesTerritory]
GO
CREATE PROCEDURE [dbo].[SalesTerritorySelect]
	@TerritoryID int
AS
	SELECT * FROM [Sales].[SalesTerritory] WHERE [TerritoryID] = @TerritoryID
GO
CREATE PROCEDURE [dbo].[SalesTerritorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SalesTerritory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[SalesTerritoryHistory] (
	[SalesPersonID] int NOT NULL,
	[TerritoryID] int NOT NULL,
	[StartDate] datetime NOT NULL,
	[EndDate] datetime NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([SalesPersonID], [TerritoryID], [StartDate])
)
GO
CREATE PROCEDURE [dbo].[SalesTerritoryHistoryInsert]
	@SalesPersonID int,
	@TerritoryID int,
	@StartDate datetime,
	@EndDate datetime,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[SalesTerritoryHistory] ([SalesPersonID], [TerritoryID], [StartDate], [EndDate], [rowguid], [ModifiedDate]) VALUES (@SalesPersonID, @TerritoryID, @StartDate, @EndDate, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[SalesTerritoryHistoryUpdate]
	@SalesPersonID int,
	@TerritoryID int,
	@StartDate datetime,
	@EndDate datetime,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SalesTerritoryHistory] SET [EndDate] = @EndDate, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [SalesPersonID] = @SalesPersonID AND [TerritoryID] = @TerritoryID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[SalesTerritoryHistoryDelete]
	@SalesPersonID int,
	@TerritoryID int,
	@StartDate datetime
AS
	DELETE FROM [Sales].[SalesTerritoryHistory] WHERE [SalesPersonID] = @SalesPersonID AND [TerritoryID] = @TerritoryID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[SalesTerritoryHistorySelectAll]
AS
	SELECT * FROM [Sales].[SalesTerritoryHistory]
GO
CREATE PROCEDURE [dbo].[SalesTerritoryHistorySelect]
	@SalesPersonID int,
	@TerritoryID int,
	@StartDate datetime
AS
	SELECT * FROM [Sales].[SalesTerritoryHistory] WHERE [SalesPersonID] = @SalesPersonID AND [TerritoryID] = @TerritoryID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[SalesTerritoryHistorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SalesTerritoryHistory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[ShoppingCartItem] (
	[ShoppingCartItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ShoppingCartID] nvarchar(50) NOT NULL,
	[Quantity] int NOT NULL,
	[ProductID] int NOT NULL,
	[DateCreated] datetime NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ShoppingCartItemInsert]
	@ShoppingCartID nvarchar(50),
	@Quantity int,
	@ProductID int,
	@DateCreated datetime,
	@ModifiedDate datetime,
	@ShoppingCartItemID int OUTPUT
AS
	INSERT INTO [Sales].[ShoppingCartItem] ([ShoppingCartID], [Quantity], [ProductID], [DateCreated], [ModifiedDate]) VALUES (@ShoppingCartID, @Quantity, @ProductID, @DateCreated, @ModifiedDate)
	SET @ShoppingCartItemID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ShoppingCartItemUpdate]
	@ShoppingCartItemID int,
	@ShoppingCartID nvarchar(50),
	@Quantity int,
	@ProductID int,
	@DateCreated datetime,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[ShoppingCartItem] SET [ShoppingCartID] = @ShoppingCartID, [Quantity] = @Quantity, [ProductID] = @ProductID, [DateCreated] = @DateCreated, [ModifiedDate] = @ModifiedDate WHERE [ShoppingCartItemID] = @ShoppingCartItemID
GO
CREATE PROCEDURE [dbo].[ShoppingCartItemDelete]
	@ShoppingCartItemID int
AS
	DELETE FROM [Sales].[ShoppingCartItem] WHERE [ShoppingCartItemID] = @ShoppingCartItemID
GO
CREATE PROCEDURE [dbo].[ShoppingCartItemSelectAll]
AS
	SELECT * FROM [Sales].[ShoppingCartItem]
GO
CREATE PROCEDURE [dbo].[ShoppingCartItemSelect]
	@ShoppingCartItemID int
AS
	SELECT * FROM [Sales].[ShoppingCartItem] WHERE [ShoppingCartItemID] = @ShoppingCartItemID
GO
CREATE PROCEDURE [dbo].[ShoppingCartItemSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[ShoppingCartItem] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[SpecialOffer] (
	[SpecialOfferID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Description] nvarchar(255) NOT NULL,
	[DiscountPct] smallmoney NOT NULL,
	[Type] nvarchar(50) NOT NULL,
	[Category] nvarchar(50) NOT NULL,
	[StartDate] datetime NOT NULL,
	[EndDate] datetime NOT NULL,
	[MinQty] int NOT NULL,
	[MaxQty] int NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[SpecialOfferInsert]
	@Description nvarchar(255),
	@DiscountPct smallmoney,
	@Type nvarchar(50),
	@Category nvarchar(50),
	@StartDate datetime,
	@EndDate datetime,
	@MinQty int,
	@MaxQty int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@SpecialOfferID int OUTPUT
AS
	INSERT INTO [Sales].[SpecialOffer] ([Description], [DiscountPct], [Type], [Category], [StartDate], [EndDate], [MinQty], [MaxQty], [rowguid], [ModifiedDate]) VALUES (@Description, @DiscountPct, @Type, @Category, @StartDate, @EndDate, @MinQty, @MaxQty, @rowguid, @ModifiedDate)
	SET @SpecialOfferID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[SpecialOfferUpdate]
	@SpecialOfferID int,
	@Description nvarchar(255),
	@DiscountPct smallmoney,
	@Type nvarchar(50),
	@Category nvarchar(50),
	@StartDate datetime,
	@EndDate datetime,
	@MinQty int,
	@MaxQty int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SpecialOffer] SET [Description] = @Description, [DiscountPct] = @DiscountPct, [Type] = @Type, [Category] = @Category, [StartDate] = @StartDate, [EndDate] = @EndDate, [MinQty] = @MinQty, [MaxQty] = @MaxQty, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [SpecialOfferID] = @SpecialOfferID
GO
CREATE PROCEDURE [dbo].[SpecialOfferDelete]
	@SpecialOfferID int
AS
	DELETE FROM [Sales].[SpecialOffer] WHERE [SpecialOfferID] = @SpecialOfferID
GO
CREATE PROCEDURE [dbo].[SpecialOfferSelectAll]
AS
	SELECT * FROM [Sales].[SpecialOffer]
GO
CREATE PROCEDURE [dbo].[SpecialOfferSelect]
	@SpecialOfferID int
AS
	SELECT * FROM [Sales].[SpecialOffer] WHERE [SpecialOfferID] = @SpecialOfferID
GO
CREATE PROCEDURE [dbo].[SpecialOfferSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SpecialOffer] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[SpecialOfferProduct] (
	[SpecialOfferID] int NOT NULL,
	[ProductID] int NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([SpecialOfferID], [ProductID])
)
GO
CREATE PROCEDURE [dbo].[SpecialOfferProductInsert]
	@SpecialOfferID int,
	@ProductID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[SpecialOfferProduct] ([SpecialOfferID], [ProductID], [rowguid], [ModifiedDate]) VALUES (@SpecialOfferID, @ProductID, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[SpecialOfferProductUpdate]
	@SpecialOfferID int,
	@ProductID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[SpecialOfferProduct] SET [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [SpecialOfferID] = @SpecialOfferID AND [ProductID] = @ProductID
GO
CREATE PROCEDURE [dbo].[SpecialOfferProductDelete]
	@SpecialOfferID int,
	@ProductID int
AS
	DELETE FROM [Sales].[SpecialOfferProduct] WHERE [SpecialOfferID] = @SpecialOfferID AND [ProductID] = @ProductID
GO
CREATE PROCEDURE [dbo].[SpecialOfferProductSelectAll]
AS
	SELECT * FROM [Sales].[SpecialOfferProduct]
GO
CREATE PROCEDURE [dbo].[SpecialOfferProductSelect]
	@SpecialOfferID int,
	@ProductID int
AS
	SELECT * FROM [Sales].[SpecialOfferProduct] WHERE [SpecialOfferID] = @SpecialOfferID AND [ProductID] = @ProductID
GO
CREATE PROCEDURE [dbo].[SpecialOfferProductSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[SpecialOfferProduct] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[Store] (
	[CustomerID] int NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[SalesPersonID] int NULL,
	[Demographics] xml NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[StoreInsert]
	@CustomerID int,
	@Name nvarchar(50),
	@SalesPersonID int,
	@Demographics xml,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[Store] ([CustomerID], [Name], [SalesPersonID], [Demographics], [rowguid], [ModifiedDate]) VALUES (@CustomerID, @Name, @SalesPersonID, @Demographics, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[StoreUpdate]
	@CustomerID int,
	@Name nvarchar(50),
	@SalesPersonID int,
	@Demographics xml,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[Store] SET [Name] = @Name, [SalesPersonID] = @SalesPersonID, [Demographics] = @Demographics, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[StoreDelete]
	@CustomerID int
AS
	DELETE FROM [Sales].[Store] WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[StoreSelectAll]
AS
	SELECT * FROM [Sales].[Store]
GO
CREATE PROCEDURE [dbo].[StoreSelect]
	@CustomerID int
AS
	SELECT * FROM [Sales].[Store] WHERE [CustomerID] = @CustomerID
GO
CREATE PROCEDURE [dbo].[StoreSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[Store] WHERE ' + @whereExpression)
GO
CREATE TABLE [Sales].[StoreContact] (
	[CustomerID] int NOT NULL,
	[ContactID] int NOT NULL,
	[ContactTypeID] int NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([CustomerID], [ContactID])
)
GO
CREATE PROCEDURE [dbo].[StoreContactInsert]
	@CustomerID int,
	@ContactID int,
	@ContactTypeID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [Sales].[StoreContact] ([CustomerID], [ContactID], [ContactTypeID], [rowguid], [ModifiedDate]) VALUES (@CustomerID, @ContactID, @ContactTypeID, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[StoreContactUpdate]
	@CustomerID int,
	@ContactID int,
	@ContactTypeID int,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Sales].[StoreContact] SET [ContactTypeID] = @ContactTypeID, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [CustomerID] = @CustomerID AND [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[StoreContactDelete]
	@CustomerID int,
	@ContactID int
AS
	DELETE FROM [Sales].[StoreContact] WHERE [CustomerID] = @CustomerID AND [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[StoreContactSelectAll]
AS
	SELECT * FROM [Sales].[StoreContact]
GO
CREATE PROCEDURE [dbo].[StoreContactSelect]
	@CustomerID int,
	@ContactID int
AS
	SELECT * FROM [Sales].[StoreContact] WHERE [CustomerID] = @CustomerID AND [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[StoreContactSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Sales].[StoreContact] WHERE ' + @whereExpression)
GO
