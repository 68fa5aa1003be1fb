-- Tables and stored procedures of the Purchasing schema
CREATE SCHEMA [Purchasing]
GO
CREATE TABLE [Purchasing].[ProductVendor] (
	[ProductID] int NOT NULL,
	[VendorID] int NOT NULL,
	[AverageLeadTime] int NOT NULL,
	[StandardPrice] money NOT NULL,
	[LastReceiptCost] money NULL,
	[LastReceiptDate] datetime NULL,
	[MinOrderQty] int NOT NULL,
	[MaxOrderQty] int NOT NULL,
	[OnOrderQty] int NULL,
	[UnitMeasureCode] nchar(3) NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductID], [VendorID])
)
GO
CREATE PROCEDURE [dbo].[ProductVendorInsert]
	@ProductID int,
	@VendorID int,
	@AverageLeadTime int,
	@StandardPrice money,
	@LastReceiptCost money,
	@LastReceiptDate datetime,
	@MinOrderQty int,
	@MaxOrderQty int,
	@OnOrderQty int,
	@UnitMeasureCode nchar(3),
	@ModifiedDate datetime
AS
	INSERT INTO [Purchasing].[ProductVendor] ([ProductID], [VendorID], [AverageLeadTime], [StandardPrice], [LastReceiptCost], [LastReceiptDate], [MinOrderQty], [MaxOrderQty], [OnOrderQty], [UnitMeasureCode], [ModifiedDate]) VALUES (@ProductID, @VendorID, @AverageLeadTime, @StandardPrice, @LastReceiptCost, @LastReceiptDate, @MinOrderQty, @MaxOrderQty, @OnOrderQty, @UnitMeasureCode, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ProductVendorUpdate]
	@ProductID int,
	@VendorID int,
	@AverageLeadTime int,
	@StandardPrice money,
	@LastReceiptCost money,
	@LastReceiptDate datetime,
	@MinOrderQty int,
	@MaxOrderQty int,
	@OnOrderQty int,
	@UnitMeasureCode nchar(3),
	@ModifiedDate datetime
AS
	UPDATE [Purchasing].[ProductVendor] SET [AverageLeadTime] = @AverageLeadTime, [StandardPrice] = @StandardPrice, [LastReceiptCost] = @LastReceiptCost, [LastReceiptDate] = @LastReceiptDate, [MinOrderQty] = @MinOrderQty, [MaxOrderQty] = @MaxOrderQty, [OnOrderQty] = @OnOrderQty, [UnitMeasureCode] = @UnitMeasureCode, [ModifiedDate] = @ModifiedDate WHERE [ProductID] = @ProductID AND [VendorID] = @VendorID
GO
CREATE PROCEDURE [dbo].[ProductVendorDelete]
	@ProductID int,
	@VendorID int
AS
	DELETE FROM [Purchasing].[ProductVendor] WHERE [ProductID] = @ProductID AND [VendorID] = @VendorID
GO
CREATE PROCEDURE [dbo].[ProductVendorSelectAll]
AS
	SELECT * FROM [Purchasing].[ProductVendor]
GO
CREATE PROCEDURE [dbo].[ProductVendorSelect]
	@ProductID int,
	@VendorID int
AS
	SELECT * FROM [Purchasing].[ProductVendor] WHERE [ProductID] = @ProductID AND [VendorID] = @VendorID
GO
CREATE PROCEDURE [dbo].[ProductVendorSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Purchasing].[ProductVendor] WHERE ' + @whereExpression)
GO
CREATE TABLE [Purchasing].[PurchaseOrderHeader] (
	[PurchaseOrderID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RevisionNumber] tinyint NOT NULL,
	[Status] tinyint NOT NULL,
	[EmployeeID] int NOT NULL,
	[VendorID] int NOT NULL,
	[ShipMethodID] int NOT NULL,
	[OrderDate] datetime NOT NULL,
	[ShipDate] datetime NULL,
	[SubTotal] money NOT NULL,
	[TaxAmt] money NOT NULL,
	[Freight] money NOT NULL,
	[TotalDue] AS (CAST([SubTotal] + [TaxAmt] + [Freight] AS money)),
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[PurchaseOrderHeaderInsert]
	@RevisionNumber tinyint,
	@Status tinyint,
	@EmployeeID int,
	@VendorID int,
	@ShipMethodID int,
	@OrderDate datetime,
	@ShipDate datetime,
	@SubTotal money,
	@TaxAmt money,
	@Freight money,
	@ModifiedDate datetime,
	@PurchaseOrderID int OUTPUT
AS
	INSERT INTO [Purchasing].[PurchaseOrderHeader] ([RevisionNumber], [Status], [EmployeeID], [VendorID], [ShipMethodID], [OrderDate], [ShipDate], [SubTotal], [TaxAmt], [Freight], [ModifiedDate]) VALUES (@RevisionNumber, @Status, @EmployeeID, @VendorID, @ShipMethodID, @OrderDate, @ShipDate, @SubTotal, @TaxAmt, @Freight, @ModifiedDate)
	SET @PurchaseOrderID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[PurchaseOrderHeaderUpdate]
	@PurchaseOrderID int,
	@RevisionNumber tinyint,
	@Status tinyint,
	@EmployeeID int,
	@VendorID int,
	@ShipMethodID int,
	@OrderDate datetime,
	@ShipDate datetime,
	@SubTotal money,
	@TaxAmt money,
	@Freight money,
	@TotalDue money,
	@ModifiedDate datetime
AS
	UPDATE [Purchasing].[PurchaseOrderHeader] SET [RevisionNumber] = @RevisionNumber, [Status] = @Status, [EmployeeID] = @EmployeeID, [VendorID] = @VendorID, [ShipMethodID] = @ShipMethodID, [OrderDate] = @OrderDate, [ShipDate] = @ShipDate, [SubTotal] = @SubTotal, [TaxAmt] = @TaxAmt, [Freight] = @Freight, [ModifiedDate] = @ModifiedDate WHERE [PurchaseOrderID] = @PurchaseOrderID
GO
CREATE PROCEDURE [dbo].[PurchaseOrderHeaderDelete]
	@PurchaseOrderID int
AS
	DELETE FROM [Purchasing].[PurchaseOrderHeader] WHERE [PurchaseOrderID] = @PurchaseOrderID
GO
CREATE PROCEDURE [dbo].[PurchaseOrderHeaderSelectAll]
AS
	SELECT * FROM [Purchasing].[PurchaseOrderHeader]
GO
CREATE PROCEDURE [dbo].[PurchaseOrderHeaderSelect]
	@PurchaseOrderID int
AS
	SELECT * FROM [Purchasing].[PurchaseOrderHeader] WHERE [PurchaseOrderID] = @PurchaseOrderID
GO
CREATE PROCEDURE [dbo].[PurchaseOrderHeaderSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Purchasing].[PurchaseOrderHeader] WHERE ' + @whereExpression)
GO
CREATE TABLE [Purchasing].[ShipMethod] (
	[ShipMethodID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[ShipBase] money NOT NULL,
	[ShipRate] money NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ShipMethodInsert]
	@Name nvarchar(50),
	@ShipBase money,
	@ShipRate money,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@ShipMethodID int OUTPUT
AS
	INSERT INTO [Purchasing].[ShipMethod] ([Name], [ShipBase], [ShipRate], [rowguid], [ModifiedDate]) VALUES (@Name, @ShipBase, @ShipRate, @rowguid, @ModifiedDate)
	SET @ShipMethodID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ShipMethodUpdate]
	@ShipMethodID int,
	@Name nvarchar(50),
	@ShipBase money,
	@ShipRate money,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Purchasing].[ShipMethod] SET [Name] = @Name, [ShipBase] = @ShipBase, [ShipRate] = @ShipRate, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [ShipMethodID] = @ShipMethodID
GO
CREATE PROCEDURE [dbo].[ShipMethodDelete]
	@ShipMethodID int
AS
	DELETE FROM [Purchasing].[ShipMethod] WHERE [ShipMethodID] = @ShipMethodID
GO
CREATE PROCEDURE [dbo].[ShipMethodSelectAll]
AS
	SELECT * FROM [Purchasing].[ShipMethod]
GO
CREATE PROCEDURE [dbo].[ShipMethodSelect]
	@ShipMethodID int
AS
	SELECT * FROM [Purchasing].[ShipMethod] WHERE [ShipMethodID] = @ShipMethodID
GO
CREATE PROCEDURE [dbo].[ShipMethodSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Purchasing].[ShipMethod] WHERE ' + @whereExpression)
GO
CREATE TABLE [Purchasing].[Vendor] (
	[VendorID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AccountNumber] nvarchar(15) NOT NULL,
	[Name] nvarchar(50) NOT NULL,
	[CreditRating] tinyint NOT NULL,
	[PreferredVendorStatus] bit NOT NULL,
	[ActiveFlag] bit NOT NULL,
	[PurchasingWebServiceURL] nvarchar(1024) NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[VendorInsert]
	@AccountNumber nvarchar(15),
	@Name nvarchar(50),
	@CreditRating tinyint,
	@PreferredVendorStatus bit,
	@ActiveFlag bit,
	@PurchasingWebServiceURL nvarchar(1024),
	@ModifiedDate datetime,
	@VendorID int OUTPUT
AS
	INSERT INTO [Purchasing].[Vendor] ([AccountNumber], [Name], [CreditRating], [PreferredVendorStatus], [ActiveFlag], [PurchasingWebServiceURL], [ModifiedDate]) VALUES (@AccountNumber, @Name, @CreditRating, @PreferredVendorStatus, @ActiveFlag, @PurchasingWebServiceURL, @ModifiedDate)
	SET @VendorID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[VendorUpdate]
	@VendorID int,
	@AccountNumber nvarchar(15),
	@Name nvarchar(50),
	@CreditRating tinyint,
	@PreferredVendorStatus bit,
	@ActiveFlag bit,
	@PurchasingWebServiceURL nvarchar(1024),
	@ModifiedDate datetime
AS
	UPDATE [Purchasing].[Vendor] SET [AccountNumber] = @AccountNumber, [Name] = @Name, [CreditRating] = @CreditRating, [PreferredVendorStatus] = @PreferredVendorStatus, [ActiveFlag] = @ActiveFlag, [PurchasingWebServiceURL] = @PurchasingWebServiceURL, [ModifiedDate] = @ModifiedDate WHERE [VendorID] = @VendorID
GO
CREATE PROCEDURE [dbo].[VendorDelete]
	@VendorID int
AS
	DELETE FROM [Purchasing].[Vendor] WHERE [VendorID] = @VendorID
GO
CREATE PROCEDURE [dbo].[VendorSelectAll]
AS
	SELECT * FROM [Purchasing].[Vendor]
GO
CREATE PROCEDURE [dbo].[VendorSelect]
	@VendorID int
AS
	SELECT * FROM [Purchasing].[Vendor] WHERE [VendorID] = @VendorID
GO
CREATE PROCEDURE [dbo].[VendorSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Purchasing].[Vendor] WHERE ' + @whereExpression)
GO
CREATE TABLE [Purchasing].[VendorAddress] (
	[VendorID] int NOT NULL,
	[AddressID] int NOT NULL,
	[AddressTypeID] int NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([VendorID], [AddressID])
)
GO
CREATE PROCEDURE [dbo].[VendorAddressInsert]
	@VendorID int,
	@AddressID int,
	@AddressTypeID int,
	@ModifiedDate datetime
AS
	INSERT INTO [Purchasing].[VendorAddress] ([VendorID], [AddressID], [AddressTypeID], [ModifiedDate]) VALUES (@VendorID, @AddressID, @AddressTypeID, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[VendorAddressUpdate]
	@VendorID int,
	@AddressID int,
	@AddressTypeID int,
	@ModifiedDate datetime
AS
	UPDATE [Purchasing].[VendorAddress] SET [AddressTypeID] = @AddressTypeID, [ModifiedDate] = @ModifiedDate WHERE [VendorID] = @VendorID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[VendorAddressDelete]
	@VendorID int,
	@AddressID int
AS
	DELETE FROM [Purchasing].[VendorAddress] WHERE [VendorID] = @VendorID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[VendorAddressSelectAll]
AS
	SELECT * FROM [Purchasing].[VendorAddress]
GO
CREATE PROCEDURE [dbo].[VendorAddressSelect]
	@VendorID int,
	@AddressID int
AS
	SELECT * FROM [Purchasing].[VendorAddress] WHERE [VendorID] = @VendorID AND [AddressID] = @AddressID
GO
CREATE PROCEDURE [dbo].[VendorAddressSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Purchasing].[VendorAddress] WHERE ' + @whereExpression)
GO
CREATE TABLE [Purchasing].[VendorContact] (
	[VendorID] int NOT NULL,
	[ContactID] int NOT NULL,
	[ContactTypeID] int NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([VendorID], [ContactID])
)
GO
CREATE PROCEDURE [dbo].[VendorContactInsert]
	@VendorID int,
	@ContactID int,
	@ContactTypeID int,
	@ModifiedDate datetime
AS
	INSERT INTO [Purchasing].[VendorContact] ([VendorID], [ContactID], [ContactTypeID], [ModifiedDate]) VALUES (@VendorID, @ContactID, @ContactTypeID, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[VendorContactUpdate]
	@VendorID int,
	@ContactID int,
	@ContactTypeID int,
	@ModifiedDate datetime
AS
	UPDATE [Purchasing].[VendorContact] SET [ContactTypeID] = @ContactTypeID, [ModifiedDate] = @ModifiedDate WHERE [VendorID] = @VendorID AND [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[VendorContactDelete]
	@VendorID int,
	@ContactID int
AS
	DELETE FROM [Purchasing].[VendorContact] WHERE [VendorID] = @VendorID AND [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[VendorContactSelectAll]
AS
	SELECT * FROM [Purchasing].[VendorContact]
GO
CREATE PROCEDURE [dbo].[VendorContactSelect]
	@VendorID int,
	@ContactID int
AS
	SELECT * FROM [Purchasing].[VendorContact] WHERE [VendorID] = @VendorID AND [ContactID] = @ContactID
GO
CREATE PROCEDURE [dbo].[VendorContactSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Purchasing].[VendorContact] WHERE ' + @whereExpression)
GO
