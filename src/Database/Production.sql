-- Tables and stored procedures of the Production schema
CREATE SCHEMA [Production]
GO
CREATE TABLE [Production].[Product] (
	[ProductID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[ProductNumber] nvarchar(25) NOT NULL,
	[MakeFlag] bit NOT NULL,
	[FinishedGoodsFlag] bit NOT NULL,
	[Color] nvarchar(15) NULL,
	[SafetyStockLevel] smallint NOT NULL,
	[ReorderPoint] smallint NOT NULL,
	[StandardCost] money NOT NULL,
	[ListPrice] money NOT NULL,
	[Size] nvarchar(5) NULL,
	[SizeUnitMeasureCode] nchar(3) NULL,
	[WeightUnitMeasureCode] nchar(3) NULL,
	[Weight] decimal(8,2) NULL,
	[DaysToManufacture] int NOT NULL,
	[ProductLine] nchar(2) NULL,
	[Class] nchar(2) NULL,
	[Style] nchar(2) NULL,
	[ProductSubcategoryID] int NULL,
	[ProductModelID] int NULL,
	[SellStartDate] datetime NOT NULL,
	[SellEndDate] datetime NULL,
	[DiscontinuedDate] datetime NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ProductInsert]
	@Name nvarchar(50),
	@ProductNumber nvarchar(25),
	@MakeFlag bit,
	@FinishedGoodsFlag bit,
	@Color nvarchar(15),
	@SafetyStockLevel smallint,
	@ReorderPoint smallint,
	@StandardCost money,
	@ListPrice money,
	@Size nvarchar(5),
	@SizeUnitMeasureCode nchar(3),
	@WeightUnitMeasureCode nchar(3),
	@Weight decimal(8,2),
	@DaysToManufacture int,
	@ProductLine nchar(2),
	@Class nchar(2),
	@Style nchar(2),
	@ProductSubcategoryID int,
	@ProductModelID int,
	@SellStartDate datetime,
	@SellEndDate datetime,
	@DiscontinuedDate datetime,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@ProductID int OUTPUT
AS
	INSERT INTO [Production].[Product] ([Name], [ProductNumber], [MakeFlag], [FinishedGoodsFlag], [Color], [SafetyStockLevel], [ReorderPoint], [StandardCost], [ListPrice], [Size], [SizeUnitMeasureCode], [WeightUnitMeasureCode], [Weight], [DaysToManufacture], [ProductLine], [Class], [Style], [ProductSubcategoryID], [ProductModelID], [SellStartDate], [SellEndDate], [DiscontinuedDate], [rowguid], [ModifiedDate]) VALUES (@Name, @ProductNumber, @MakeFlag, @FinishedGoodsFlag, @Color, @SafetyStockLevel, @ReorderPoint, @StandardCost, @ListPrice, @Size, @SizeUnitMeasureCode, @WeightUnitMeasureCode, @Weight, @DaysToManufacture, @ProductLine, @Class, @Style, @ProductSubcategoryID, @ProductModelID, @SellStartDate, @SellEndDate, @DiscontinuedDate, @rowguid, @ModifiedDate)
	SET @ProductID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ProductUpdate]
	@ProductID int,
	@Name nvarchar(50),
	@ProductNumber nvarchar(25),
	@MakeFlag bit,
	@FinishedGoodsFlag bit,
	@Color nvarchar(15),
	@SafetyStockLevel smallint,
	@ReorderPoint smallint,
	@StandardCost money,
	@ListPrice money,
	@Size nvarchar(5),
	@SizeUnitMeasureCode nchar(3),
	@WeightUnitMeasureCode nchar(3),
	@Weight decimal(8,2),
	@DaysToManufacture int,
	@ProductLine nchar(2),
	@Class nchar(2),
	@Style nchar(2),
	@ProductSubcategoryID int,
	@ProductModelID int,
	@SellStartDate datetime,
	@SellEndDate datetime,
	@DiscontinuedDate datetime,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Production].[Product] SET [Name] = @Name, [ProductNumber] = @ProductNumber, [MakeFlag] = @MakeFlag, [FinishedGoodsFlag] = @FinishedGoodsFlag, [Color] = @Color, [SafetyStockLevel] = @SafetyStockLevel, [ReorderPoint] = @ReorderPoint, [StandardCost] = @StandardCost, [ListPrice] = @ListPrice, [Size] = @Size, [SizeUnitMeasureCode] = @SizeUnitMeasureCode, [WeightUnitMeasureCode] = @WeightUnitMeasureCode, [Weight] = @Weight, [DaysToManufacture] = @DaysToManufacture, [ProductLine] = @ProductLine, [Class] = @Class, [Style] = @Style, [ProductSubcategoryID] = @ProductSubcategoryID, [ProductModelID] = @ProductModelID, [SellStartDate] = @SellStartDate, [SellEndDate] = @SellEndDate, [DiscontinuedDate] = @DiscontinuedDate, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [ProductID] = @ProductID
GO
CREATE PROCEDURE [dbo].[ProductDelete]
	@ProductID int
AS
	DELETE FROM [Production].[Product] WHERE [ProductID] = @ProductID
GO
CREATE PROCEDURE [dbo].[ProductSelectAll]
AS
	SELECT * FROM [Production].[Product]
GO
CREATE PROCEDURE [dbo].[ProductSelect]
	@ProductID int
AS
	SELECT * FROM [Production].[Product] WHERE [ProductID] = @ProductID
GO
CREATE PROCEDURE [dbo].[ProductSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[Product] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductCategory] (
	[ProductCategoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ProductCategoryInsert]
	@Name nvarchar(50),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@ProductCategoryID int OUTPUT
AS
	INSERT INTO [Production].[ProductCategory] ([Name], [rowguid], [ModifiedDate]) VALUES (@Name, @rowguid, @ModifiedDate)
	SET @ProductCategoryID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ProductCategoryUpdate]
	@ProductCategoryID int,
	@Name nvarchar(50),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductCategory] SET [Name] = @Name, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [ProductCategoryID] = @ProductCategoryID
GO
CREATE PROCEDURE [dbo].[ProductCategoryDelete]
	@ProductCategoryID int
AS
	DELETE FROM [Production].[ProductCategory] WHERE [ProductCategoryID] = @ProductCategoryID
GO
CREATE PROCEDURE [dbo].[ProductCategorySelectAll]
AS
	SELECT * FROM [Production].[ProductCategory]
GO
CREATE PROCEDURE [dbo].[ProductCategorySelect]
	@ProductCategoryID int
AS
	SELECT * FROM [Production].[ProductCategory] WHERE [ProductCategoryID] = @ProductCategoryID
GO
CREATE PROCEDURE [dbo].[ProductCategorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductCategory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductCostHistory] (
	[ProductID] int NOT NULL,
	[StartDate] datetime NOT NULL,
	[EndDate] datetime NULL,
	[StandardCost] money NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductID], [StartDate])
)
GO
CREATE PROCEDURE [dbo].[ProductCostHistoryInsert]
	@ProductID int,
	@StartDate datetime,
	@EndDate datetime,
	@StandardCost money,
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductCostHistory] ([ProductID], [StartDate], [EndDate], [StandardCost], [ModifiedDate]) VALUES (@ProductID, @StartDate, @EndDate, @StandardCost, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ProductCostHistoryUpdate]
	@ProductID int,
	@StartDate datetime,
	@EndDate datetime,
	@StandardCost money,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductCostHistory] SET [EndDate] = @EndDate, [StandardCost] = @StandardCost, [ModifiedDate] = @ModifiedDate WHERE [ProductID] = @ProductID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[ProductCostHistoryDelete]
	@ProductID int,
	@StartDate datetime
AS
	DELETE FROM [Production].[ProductCostHistory] WHERE [ProductID] = @ProductID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[ProductCostHistorySelectAll]
AS
	SELECT * FROM [Production].[ProductCostHistory]
GO
CREATE PROCEDURE [dbo].[ProductCostHistorySelect]
	@ProductID int,
	@StartDate datetime
AS
	SELECT * FROM [Production].[ProductCostHistory] WHERE [ProductID] = @ProductID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[ProductCostHistorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductCostHistory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductDescription] (
	[ProductDescriptionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Description] nvarchar(400) NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ProductDescriptionInsert]
	@Description nvarchar(400),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@ProductDescriptionID int OUTPUT
AS
	INSERT INTO [Production].[ProductDescription] ([Description], [rowguid], [ModifiedDate]) VALUES (@Description, @rowguid, @ModifiedDate)
	SET @ProductDescriptionID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ProductDescriptionUpdate]
	@ProductDescriptionID int,
	@Description nvarchar(400),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductDescription] SET [Description] = @Description, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [ProductDescriptionID] = @ProductDescriptionID
GO
CREATE PROCEDURE [dbo].[ProductDescriptionDelete]
	@ProductDescriptionID int
AS
	DELETE FROM [Production].[ProductDescription] WHERE [ProductDescriptionID] = @ProductDescriptionID
GO
CREATE PROCEDURE [dbo].[ProductDescriptionSelectAll]
AS
	SELECT * FROM [Production].[ProductDescription]
GO
CREATE PROCEDURE [dbo].[ProductDescriptionSelect]
	@ProductDescriptionID int
AS
	SELECT * FROM [Production].[ProductDescription] WHERE [ProductDescriptionID] = @ProductDescriptionID
GO
CREATE PROCEDURE [dbo].[ProductDescriptionSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductDescription] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductDocument] (
	[ProductID] int NOT NULL,
	[DocumentID] int NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductID], [DocumentID])
)
GO
CREATE PROCEDURE [dbo].[ProductDocumentInsert]
	@ProductID int,
	@DocumentID int,
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductDocument] ([ProductID], [DocumentID], [ModifiedDate]) VALUES (@ProductID, @DocumentID, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ProductDocumentUpdate]
	@ProductID int,
	@DocumentID int,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductDocument] SET [ModifiedDate] = @ModifiedDate WHERE [ProductID] = @ProductID AND [DocumentID] = @DocumentID
GO
CREATE PROCEDURE [dbo].[ProductDocumentDelete]
	@ProductID int,
	@DocumentID int
AS
	DELETE FROM [Production].[ProductDocument] WHERE [ProductID] = @ProductID AND [DocumentID] = @DocumentID
GO
CREATE PROCEDURE [dbo].[ProductDocumentSelectAll]
AS
	SELECT * FROM [Production].[ProductDocument]
GO
CREATE PROCEDURE [dbo].[ProductDocumentSelect]
	@ProductID int,
	@DocumentID int
AS
	SELECT * FROM [Production].[ProductDocument] WHERE [ProductID] = @ProductID AND [DocumentID] = @DocumentID
GO
CREATE PROCEDURE [dbo].[ProductDocumentSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductDocument] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductInventory] (
	[ProductID] int NOT NULL,
	[LocationID] smallint NOT NULL,
	[Shelf] nvarchar(10) NOT NULL,
	[Bin] tinyint NOT NULL,
	[Quantity] smallint NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductID], [LocationID])
)
GO
CREATE PROCEDURE [dbo].[ProductInventoryInsert]
	@ProductID int,
	@LocationID smallint,
	@Shelf nvarchar(10),
	@Bin tinyint,
	@Quantity smallint,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductInventory] ([ProductID], [LocationID], [Shelf], [Bin], [Quantity], [rowguid], [ModifiedDate]) VALUES (@ProductID, @LocationID, @Shelf, @Bin, @Quantity, @rowguid, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ProductInventoryUpdate]
	@ProductID int,
	@LocationID smallint,
	@Shelf nvarchar(10),
	@Bin tinyint,
	@Quantity smallint,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductInventory] SET [Shelf] = @Shelf, [Bin] = @Bin, [Quantity] = @Quantity, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [ProductID] = @ProductID AND [LocationID] = @LocationID
GO
CREATE PROCEDURE [dbo].[ProductInventoryDelete]
	@ProductID int,
	@LocationID smallint
AS
	DELETE FROM [Production].[ProductInventory] WHERE [ProductID] = @ProductID AND [LocationID] = @LocationID
GO
CREATE PROCEDURE [dbo].[ProductInventorySelectAll]
AS
	SELECT * FROM [Production].[ProductInventory]
GO
CREATE PROCEDURE [dbo].[ProductInventorySelect]
	@ProductID int,
	@LocationID smallint
AS
	SELECT * FROM [Production].[ProductInventory] WHERE [ProductID] = @ProductID AND [LocationID] = @LocationID
GO
CREATE PROCEDURE [dbo].[ProductInventorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductInventory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductListPriceHistory] (
	[ProductID] int NOT NULL,
	[StartDate] datetime NOT NULL,
	[EndDate] datetime NULL,
	[ListPrice] money NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductID], [StartDate])
)
GO
CREATE PROCEDURE [dbo].[ProductListPriceHistoryInsert]
	@ProductID int,
	@StartDate datetime,
	@EndDate datetime,
	@ListPrice money,
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductListPriceHistory] ([ProductID], [StartDate], [EndDate], [ListPrice], [ModifiedDate]) VALUES (@ProductID, @StartDate, @EndDate, @ListPrice, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ProductListPriceHistoryUpdate]
	@ProductID int,
	@StartDate datetime,
	@EndDate datetime,
	@ListPrice money,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductListPriceHistory] SET [EndDate] = @EndDate, [ListPrice] = @ListPrice, [ModifiedDate] = @ModifiedDate WHERE [ProductID] = @ProductID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[ProductListPriceHistoryDelete]
	@ProductID int,
	@StartDate datetime
AS
	DELETE FROM [Production].[ProductListPriceHistory] WHERE [ProductID] = @ProductID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[ProductListPriceHistorySelectAll]
AS
	SELECT * FROM [Production].[ProductListPriceHistory]
GO
CREATE PROCEDURE [dbo].[ProductListPriceHistorySelect]
	@ProductID int,
	@StartDate datetime
AS
	SELECT * FROM [Production].[ProductListPriceHistory] WHERE [ProductID] = @ProductID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[ProductListPriceHistorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductListPriceHistory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductModel] (
	[ProductModelID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[CatalogDescription] xml NULL,
	[Instructions] xml NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ProductModelInsert]
	@Name nvarchar(50),
	@CatalogDescription xml,
	@Instructions xml,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@ProductModelID int OUTPUT
AS
	INSERT INTO [Production].[ProductModel] ([Name], [CatalogDescription], [Instructions], [rowguid], [ModifiedDate]) VALUES (@Name, @CatalogDescription, @Instructions, @rowguid, @ModifiedDate)
	SET @ProductModelID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ProductModelUpdate]
	@ProductModelID int,
	@Name nvarchar(50),
	@CatalogDescription xml,
	@Instructions xml,
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductModel] SET [Name] = @Name, [CatalogDescription] = @CatalogDescription, [Instructions] = @Instructions, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [ProductModelID] = @ProductModelID
GO
CREATE PROCEDURE [dbo].[ProductModelDelete]
	@ProductModelID int
AS
	DELETE FROM [Production].[ProductModel] WHERE [ProductModelID] = @ProductModelID
GO
CREATE PROCEDURE [dbo].[ProductModelSelectAll]
AS
	SELECT * FROM [Production].[ProductModel]
GO
CREATE PROCEDURE [dbo].[ProductModelSelect]
	@ProductModelID int
AS
	SELECT * FROM [Production].[ProductModel] WHERE [ProductModelID] = @ProductModelID
GO
CREATE PROCEDURE [dbo].[ProductModelSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductModel] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductModelIllustration] (
	[ProductModelID] int NOT NULL,
	[IllustrationID] int NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductModelID], [IllustrationID])
)
GO
CREATE PROCEDURE [dbo].[ProductModelIllustrationInsert]
	@ProductModelID int,
	@IllustrationID int,
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductModelIllustration] ([ProductModelID], [IllustrationID], [ModifiedDate]) VALUES (@ProductModelID, @IllustrationID, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ProductModelIllustrationUpdate]
	@ProductModelID int,
	@IllustrationID int,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductModelIllustration] SET [ModifiedDate] = @ModifiedDate WHERE [ProductModelID] = @ProductModelID AND [IllustrationID] = @IllustrationID
GO
CREATE PROCEDURE [dbo].[ProductModelIllustrationDelete]
	@ProductModelID int,
	@IllustrationID int
AS
	DELETE FROM [Production].[ProductModelIllustration] WHERE [ProductModelID] = @ProductModelID AND [IllustrationID] = @IllustrationID
GO
CREATE PROCEDURE [dbo].[ProductModelIllustrationSelectAll]
AS
	SELECT * FROM [Production].[ProductModelIllustration]
GO
CREATE PROCEDURE [dbo].[ProductModelIllustrationSelect]
	@ProductModelID int,
	@IllustrationID int
AS
	SELECT * FROM [Production].[ProductModelIllustration] WHERE [ProductModelID] = @ProductModelID AND [IllustrationID] = @IllustrationID
GO
CREATE PROCEDURE [dbo].[ProductModelIllustrationSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductModelIllustration] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductModelProductDescriptionCulture] (
	[ProductModelID] int NOT NULL,
	[ProductDescriptionID] int NOT NULL,
	[CultureID] nchar(6) NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductModelID], [ProductDescriptionID], [CultureID])
)
GO
CREATE PROCEDURE [dbo].[ProductModelProductDescriptionCultureInsert]
	@ProductModelID int,
	@ProductDescriptionID int,
	@CultureID nchar(6),
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductModelProductDescriptionCulture] ([ProductModelID], [ProductDescriptionID], [CultureID], [ModifiedDate]) VALUES (@ProductModelID, @ProductDescriptionID, @CultureID, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ProductModelProductDescriptionCultureUpdate]
	@ProductModelID int,
	@ProductDescriptionID int,
	@CultureID nchar(6),
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductModelProductDescriptionCulture] SET [ModifiedDate] = @ModifiedDate WHERE [ProductModelID] = @ProductModelID AND [ProductDescriptionID] = @ProductDescriptionID AND [CultureID] = @CultureID
GO
CREATE PROCEDURE [dbo].[ProductModelProductDescriptionCultureDelete]
	@ProductModelID int,
	@ProductDescriptionID int,
	@CultureID nchar(6)
AS
	DELETE FROM [Production].[ProductModelProductDescriptionCulture] WHERE [ProductModelID] = @ProductModelID AND [ProductDescriptionID] = @ProductDescriptionID AND [CultureID] = @CultureID
GO
CREATE PROCEDURE [dbo].[ProductModelProductDescriptionCultureSelectAll]
AS
	SELECT * FROM [Production].[ProductModelProductDescriptionCulture]
GO
CREATE PROCEDURE [dbo].[ProductModelProductDescriptionCultureSelect]
	@ProductModelID int,
	@ProductDescriptionID int,
	@CultureID nchar(6)
AS
	SELECT * FROM [Production].[ProductModelProductDescriptionCulture] WHERE [ProductModelID] = @ProductModelID AND [ProductDescriptionID] = @ProductDescriptionID AND [CultureID] = @CultureID
GO
CREATE PROCEDURE [dbo].[ProductModelProductDescriptionCultureSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductModelProductDescriptionCulture] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductPhoto] (
	[ProductPhotoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ThumbNailPhoto] varbinary(max) NULL,
	[ThumbnailPhotoFileName] nvarchar(50) NULL,
	[LargePhoto] varbinary(max) NULL,
	[LargePhotoFileName] nvarchar(50) NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ProductPhotoInsert]
	@ThumbNailPhoto varbinary(max),
	@ThumbnailPhotoFileName nvarchar(50),
	@LargePhoto varbinary(max),
	@LargePhotoFileName nvarchar(50),
	@ModifiedDate datetime,
	@ProductPhotoID int OUTPUT
AS
	INSERT INTO [Production].[ProductPhoto] ([ThumbNailPhoto], [ThumbnailPhotoFileName], [LargePhoto], [LargePhotoFileName], [ModifiedDate]) VALUES (@ThumbNailPhoto, @ThumbnailPhotoFileName, @LargePhoto, @LargePhotoFileName, @ModifiedDate)
	SET @ProductPhotoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ProductPhotoUpdate]
	@ProductPhotoID int,
	@ThumbNailPhoto varbinary(max),
	@ThumbnailPhotoFileName nvarchar(50),
	@LargePhoto varbinary(max),
	@LargePhotoFileName nvarchar(50),
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductPhoto] SET [ThumbNailPhoto] = @ThumbNailPhoto, [ThumbnailPhotoFileName] = @ThumbnailPhotoFileName, [LargePhoto] = @LargePhoto, [LargePhotoFileName] = @LargePhotoFileName, [ModifiedDate] = @ModifiedDate WHERE [ProductPhotoID] = @ProductPhotoID
GO
CREATE PROCEDURE [dbo].[ProductPhotoDelete]
	@ProductPhotoID int
AS
	DELETE FROM [Production].[ProductPhoto] WHERE [ProductPhotoID] = @ProductPhotoID
GO
CREATE PROCEDURE [dbo].[ProductPhotoSelectAll]
AS
	SELECT * FROM [Production].[ProductPhoto]
GO
CREATE PROCEDURE [dbo].[ProductPhotoSelect]
	@ProductPhotoID int
AS
	SELECT * FROM [Production].[ProductPhoto] WHERE [ProductPhotoID] = @ProductPhotoID
GO
CREATE PROCEDURE [dbo].[ProductPhotoSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductPhoto] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductProductPhoto] (
	[ProductID] int NOT NULL,
	[ProductPhotoID] int NOT NULL,
	[Primary] bit NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductID], [ProductPhotoID])
)
GO
CREATE PROCEDURE [dbo].[ProductProductPhotoInsert]
	@ProductID int,
	@ProductPhotoID int,
	@Primary bit,
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductProductPhoto] ([ProductID], [ProductPhotoID], [Primary], [ModifiedDate]) VALUES (@ProductID, @ProductPhotoID, @Primary, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[ProductProductPhotoUpdate]
	@ProductID int,
	@ProductPhotoID int,
	@Primary bit,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductProductPhoto] SET [Primary] = @Primary, [ModifiedDate] = @ModifiedDate WHERE [ProductID] = @ProductID AND [ProductPhotoID] = @ProductPhotoID
GO
CREATE PROCEDURE [dbo].[ProductProductPhotoDelete]
	@ProductID int,
	@ProductPhotoID int
AS
	DELETE FROM [Production].[ProductProductPhoto] WHERE [ProductID] = @ProductID AND [ProductPhotoID] = @ProductPhotoID
GO
CREATE PROCEDURE [dbo].[ProductProductPhotoSelectAll]
AS
	SELECT * FROM [Production].[ProductProductPhoto]
GO
CREATE PROCEDURE [dbo].[ProductProductPhotoSelect]
	@ProductID int,
	@ProductPhotoID int
AS
	SELECT * FROM [Production].[ProductProductPhoto] WHERE [ProductID] = @ProductID AND [ProductPhotoID] = @ProductPhotoID
GO
CREATE PROCEDURE [dbo].[ProductProductPhotoSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductProductPhoto] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductReview] (
	[ProductReviewID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NOT NULL,
	[ReviewerName] nvarchar(50) NOT NULL,
	[ReviewDate] datetime NOT NULL,
	[EmailAddress] nvarchar(50) NOT NULL,
	[Rating] int NOT NULL,
	[Comments] nvarchar(3850) NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ProductReviewInsert]
	@ProductID int,
	@ReviewerName nvarchar(50),
	@ReviewDate datetime,
	@EmailAddress nvarchar(50),
	@Rating int,
	@Comments nvarchar(3850),
	@ModifiedDate datetime,
	@ProductReviewID int OUTPUT
AS
	INSERT INTO [Production].[ProductReview] ([ProductID], [ReviewerName], [ReviewDate], [EmailAddress], [Rating], [Comments], [ModifiedDate]) VALUES (@ProductID, @ReviewerName, @ReviewDate, @EmailAddress, @Rating, @Comments, @ModifiedDate)
	SET @ProductReviewID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ProductReviewUpdate]
	@ProductReviewID int,
	@ProductID int,
	@ReviewerName nvarchar(50),
	@ReviewDate datetime,
	@EmailAddress nvarchar(50),
	@Rating int,
	@Comments nvarchar(3850),
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductReview] SET [ProductID] = @ProductID, [ReviewerName] = @ReviewerName, [ReviewDate] = @ReviewDate, [EmailAddress] = @EmailAddress, [Rating] = @Rating, [Comments] = @Comments, [ModifiedDate] = @ModifiedDate WHERE [ProductReviewID] = @ProductReviewID
GO
CREATE PROCEDURE [dbo].[ProductReviewDelete]
	@ProductReviewID int
AS
	DELETE FROM [Production].[ProductReview] WHERE [ProductReviewID] = @ProductReviewID
GO
CREATE PROCEDURE [dbo].[ProductReviewSelectAll]
AS
	SELECT * FROM [Production].[ProductReview]
GO
CREATE PROCEDURE [dbo].[ProductReviewSelect]
	@ProductReviewID int
AS
	SELECT * FROM [Production].[ProductReview] WHERE [ProductReviewID] = @ProductReviewID
GO
CREATE PROCEDURE [dbo].[ProductReviewSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductReview] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ProductSubcategory] (
	[ProductSubcategoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductCategoryID] int NOT NULL,
	[Name] nvarchar(50) NOT NULL,
	[rowguid] uniqueidentifier NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ProductSubcategoryInsert]
	@ProductCategoryID int,
	@Name nvarchar(50),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime,
	@ProductSubcategoryID int OUTPUT
AS
	INSERT INTO [Production].[ProductSubcategory] ([ProductCategoryID], [Name], [rowguid], [ModifiedDate]) VALUES (@ProductCategoryID, @Name, @rowguid, @ModifiedDate)
	SET @ProductSubcategoryID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ProductSubcategoryUpdate]
	@ProductSubcategoryID int,
	@ProductCategoryID int,
	@Name nvarchar(50),
	@rowguid uniqueidentifier,
	@ModifiedDate datetime
AS
	UPDATE [Production].[ProductSubcategory] SET [ProductCategoryID] = @ProductCategoryID, [Name] = @Name, [rowguid] = @rowguid, [ModifiedDate] = @ModifiedDate WHERE [ProductSubcategoryID] = @ProductSubcategoryID
GO
CREATE PROCEDURE [dbo].[ProductSubcategoryDelete]
	@ProductSubcategoryID int
AS
	DELETE FROM [Production].[ProductSubcategory] WHERE [ProductSubcategoryID] = @ProductSubcategoryID
GO
CREATE PROCEDURE [dbo].[ProductSubcategorySelectAll]
AS
	SELECT * FROM [Production].[ProductSubcategory]
GO
CREATE PROCEDURE [dbo].[ProductSubcategorySelect]
	@ProductSubcategoryID int
AS
	SELECT * FROM [Production].[ProductSubcategory] WHERE [ProductSubcategoryID] = @ProductSubcategoryID
GO
CREATE PROCEDURE [dbo].[ProductSubcategorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ProductSubcategory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[BillOfMaterials] (
	[BillOfMaterialsID] int IDENTITY(1,1) NOT NULL,
	[ProductAssemblyID] int NOT NULL,
	[ComponentID] int NOT NULL,
	[StartDate] datetime NOT NULL,
	[EndDate] datetime NULL,
	[UnitMeasureCode] nchar(3) NOT NULL,
	[BOMLevel] smallint NOT NULL,
	[PerAssemblyQty] decimal(8,2) NOT NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([ProductAssemblyID], [ComponentID], [StartDate])
)
GO
CREATE PROCEDURE [dbo].[BillOfMaterialsInsert]
	@ProductAssemblyID int,
	@ComponentID int,
	@StartDate datetime,
	@EndDate datetime,
	@UnitMeasureCode nchar(3),
	@BOMLevel smallint,
	@PerAssemblyQty decimal(8,2),
	@ModifiedDate datetime,
	@BillOfMaterialsID int OUTPUT
AS
	INSERT INTO [Production].[BillOfMaterials] ([ProductAssemblyID], [ComponentID], [StartDate], [EndDate], [UnitMeasureCode], [BOMLevel], [PerAssemblyQty], [ModifiedDate]) VALUES (@ProductAssemblyID, @ComponentID, @StartDate, @EndDate, @UnitMeasureCode, @BOMLevel, @PerAssemblyQty, @ModifiedDate)
	SET @BillOfMaterialsID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[BillOfMaterialsUpdate]
	@BillOfMaterialsID int,
	@ProductAssemblyID int,
	@ComponentID int,
	@StartDate datetime,
	@EndDate datetime,
	@UnitMeasureCode nchar(3),
	@BOMLevel smallint,
	@PerAssemblyQty decimal(8,2),
	@ModifiedDate datetime
AS
	UPDATE [Production].[BillOfMaterials] SET [EndDate] = @EndDate, [UnitMeasureCode] = @UnitMeasureCode, [BOMLevel] = @BOMLevel, [PerAssemblyQty] = @PerAssemblyQty, [ModifiedDate] = @ModifiedDate WHERE [ProductAssemblyID] = @ProductAssemblyID AND [ComponentID] = @ComponentID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[BillOfMaterialsDelete]
	@ProductAssemblyID int,
	@ComponentID int,
	@StartDate datetime
AS
	DELETE FROM [Production].[BillOfMaterials] WHERE [ProductAssemblyID] = @ProductAssemblyID AND [ComponentID] = @ComponentID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[BillOfMaterialsSelectAll]
AS
	SELECT * FROM [Production].[BillOfMaterials]
GO
CREATE PROCEDURE [dbo].[BillOfMaterialsSelect]
	@ProductAssemblyID int,
	@ComponentID int,
	@StartDate datetime
AS
	SELECT * FROM [Production].[BillOfMaterials] WHERE [ProductAssemblyID] = @ProductAssemblyID AND [ComponentID] = @ComponentID AND [StartDate] = @StartDate
GO
CREATE PROCEDURE [dbo].[BillOfMaterialsSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[BillOfMaterials] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[Culture] (
	[CultureID] nchar(6) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[CultureInsert]
	@CultureID nchar(6),
	@Name nvarchar(50),
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[Culture] ([CultureID], [Name], [ModifiedDate]) VALUES (@CultureID, @Name, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[CultureUpdate]
	@CultureID nchar(6),
	@Name nvarchar(50),
	@ModifiedDate datetime
AS
	UPDATE [Production].[Culture] SET [Name] = @Name, [ModifiedDate] = @ModifiedDate WHERE [CultureID] = @CultureID
GO
CREATE PROCEDURE [dbo].[CultureDelete]
	@CultureID nchar(6)
AS
	DELETE FROM [Production].[Culture] WHERE [CultureID] = @CultureID
GO
CREATE PROCEDURE [dbo].[CultureSelectAll]
AS
	SELECT * FROM [Production].[Culture]
GO
CREATE PROCEDURE [dbo].[CultureSelect]
	@CultureID nchar(6)
AS
	SELECT * FROM [Production].[Culture] WHERE [CultureID] = @CultureID
GO
CREATE PROCEDURE [dbo].[CultureSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[Culture] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[Illustration] (
	[IllustrationID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Diagram] xml NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[IllustrationInsert]
	@Diagram xml,
	@ModifiedDate datetime,
	@IllustrationID int OUTPUT
AS
	INSERT INTO [Production].[Illustration] ([Diagram], [ModifiedDate]) VALUES (@Diagram, @ModifiedDate)
	SET @IllustrationID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[IllustrationUpdate]
	@IllustrationID int,
	@Diagram xml,
	@ModifiedDate datetime
AS
	UPDATE [Production].[Illustration] SET [Diagram] = @Diagram, [ModifiedDate] = @ModifiedDate WHERE [IllustrationID] = @IllustrationID
GO
CREATE PROCEDURE [dbo].[IllustrationDelete]
	@IllustrationID int
AS
	DELETE FROM [Production].[Illustration] WHERE [IllustrationID] = @IllustrationID
GO
CREATE PROCEDURE [dbo].[IllustrationSelectAll]
AS
	SELECT * FROM [Production].[Illustration]
GO
CREATE PROCEDURE [dbo].[IllustrationSelect]
	@IllustrationID int
AS
	SELECT * FROM [Production].[Illustration] WHERE [IllustrationID] = @IllustrationID
GO
CREATE PROCEDURE [dbo].[IllustrationSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[Illustration] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[Location] (
	[LocationID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[CostRate] money NOT NULL,
	[Availability] decimal(8,2) NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[LocationInsert]
	@Name nvarchar(50),
	@CostRate money,
	@Availability decimal(8,2),
	@ModifiedDate datetime,
	@LocationID smallint OUTPUT
AS
	INSERT INTO [Production].[Location] ([Name], [CostRate], [Availability], [ModifiedDate]) VALUES (@Name, @CostRate, @Availability, @ModifiedDate)
	SET @LocationID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[LocationUpdate]
	@LocationID smallint,
	@Name nvarchar(50),
	@CostRate money,
	@Availability decimal(8,2),
	@ModifiedDate datetime
AS
	UPDATE [Production].[Location] SET [Name] = @Name, [CostRate] = @CostRate, [Availability] = @Availability, [ModifiedDate] = @ModifiedDate WHERE [LocationID] = @LocationID
GO
CREATE PROCEDURE [dbo].[LocationDelete]
	@LocationID smallint
AS
	DELETE FROM [Production].[Location] WHERE [LocationID] = @LocationID
GO
CREATE PROCEDURE [dbo].[LocationSelectAll]
AS
	SELECT * FROM [Production].[Location]
GO
CREATE PROCEDURE [dbo].[LocationSelect]
	@LocationID smallint
AS
	SELECT * FROM [Production].[Location] WHERE [LocationID] = @LocationID
GO
CREATE PROCEDURE [dbo].[LocationSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[Location] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[ScrapReason] (
	[ScrapReasonID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[ScrapReasonInsert]
	@Name nvarchar(50),
	@ModifiedDate datetime,
	@ScrapReasonID smallint OUTPUT
AS
	INSERT INTO [Production].[ScrapReason] ([Name], [ModifiedDate]) VALUES (@Name, @ModifiedDate)
	SET @ScrapReasonID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[ScrapReasonUpdate]
	@ScrapReasonID smallint,
	@Name nvarchar(50),
	@ModifiedDate datetime
AS
	UPDATE [Production].[ScrapReason] SET [Name] = @Name, [ModifiedDate] = @ModifiedDate WHERE [ScrapReasonID] = @ScrapReasonID
GO
CREATE PROCEDURE [dbo].[ScrapReasonDelete]
	@ScrapReasonID smallint
AS
	DELETE FROM [Production].[ScrapReason] WHERE [ScrapReasonID] = @ScrapReasonID
GO
CREATE PROCEDURE [dbo].[ScrapReasonSelectAll]
AS
	SELECT * FROM [Production].[ScrapReason]
GO
CREATE PROCEDURE [dbo].[ScrapReasonSelect]
	@ScrapReasonID smallint
AS
	SELECT * FROM [Production].[ScrapReason] WHERE [ScrapReasonID] = @ScrapReasonID
GO
CREATE PROCEDURE [dbo].[ScrapReasonSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[ScrapReason] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[TransactionHistory] (
	[TransactionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NOT NULL,
	[ReferenceOrderID] int NOT NULL,
	[ReferenceOrderLineID] int NOT NULL,
	[TransactionDate] datetime NOT NULL,
	[TransactionType] nchar(1) NOT NULL,
	[Quantity] int NOT NULL,
	[ActualCost] money NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[TransactionHistoryInsert]
	@ProductID int,
	@ReferenceOrderID int,
	@ReferenceOrderLineID int,
	@TransactionDate datetime,
	@TransactionType nchar(1),
	@Quantity int,
	@ActualCost money,
	@ModifiedDate datetime,
	@TransactionID int OUTPUT
AS
	INSERT INTO [Production].[TransactionHistory] ([ProductID], [ReferenceOrderID], [ReferenceOrderLineID], [TransactionDate], [TransactionType], [Quantity], [ActualCost], [ModifiedDate]) VALUES (@ProductID, @ReferenceOrderID, @ReferenceOrderLineID, @TransactionDate, @TransactionType, @Quantity, @ActualCost, @ModifiedDate)
	SET @TransactionID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[TransactionHistoryUpdate]
	@TransactionID int,
	@ProductID int,
	@ReferenceOrderID int,
	@ReferenceOrderLineID int,
	@TransactionDate datetime,
	@TransactionType nchar(1),
	@Quantity int,
	@ActualCost money,
	@ModifiedDate datetime
AS
	UPDATE [Production].[TransactionHistory] SET [ProductID] = @ProductID, [ReferenceOrderID] = @ReferenceOrderID, [ReferenceOrderLineID] = @ReferenceOrderLineID, [TransactionDate] = @TransactionDate, [TransactionType] = @TransactionType, [Quantity] = @Quantity, [ActualCost] = @ActualCost, [ModifiedDate] = @ModifiedDate WHERE [TransactionID] = @TransactionID
GO
CREATE PROCEDURE [dbo].[TransactionHistoryDelete]
	@TransactionID int
AS
	DELETE FROM [Production].[TransactionHistory] WHERE [TransactionID] = @TransactionID
GO
CREATE PROCEDURE [dbo].[TransactionHistorySelectAll]
AS
	SELECT * FROM [Production].[TransactionHistory]
GO
CREATE PROCEDURE [dbo].[TransactionHistorySelect]
	@TransactionID int
AS
	SELECT * FROM [Production].[TransactionHistory] WHERE [TransactionID] = @TransactionID
GO
CREATE PROCEDURE [dbo].[TransactionHistorySelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[TransactionHistory] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[TransactionHistoryArchive] (
	[TransactionID] int NOT NULL PRIMARY KEY,
	[ProductID] int NOT NULL,
	[ReferenceOrderID] int NOT NULL,
	[ReferenceOrderLineID] int NOT NULL,
	[TransactionDate] datetime NOT NULL,
	[TransactionType] nchar(1) NOT NULL,
	[Quantity] int NOT NULL,
	[ActualCost] money NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[TransactionHistoryArchiveInsert]
	@TransactionID int,
	@ProductID int,
	@ReferenceOrderID int,
	@ReferenceOrderLineID int,
	@TransactionDate datetime,
	@TransactionType nchar(1),
	@Quantity int,
	@ActualCost money,
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[TransactionHistoryArchive] ([TransactionID], [ProductID], [ReferenceOrderID], [ReferenceOrderLineID], [TransactionDate], [TransactionType], [Quantity], [ActualCost], [ModifiedDate]) VALUES (@TransactionID, @ProductID, @ReferenceOrderID, @ReferenceOrderLineID, @TransactionDate, @TransactionType, @Quantity, @ActualCost, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[TransactionHistoryArchiveUpdate]
	@TransactionID int,
	@ProductID int,
	@ReferenceOrderID int,
	@ReferenceOrderLineID int,
	@TransactionDate datetime,
	@TransactionType nchar(1),
	@Quantity int,
	@ActualCost money,
	@ModifiedDate datetime
AS
	UPDATE [Production].[TransactionHistoryArchive] SET [ProductID] = @ProductID, [ReferenceOrderID] = @ReferenceOrderID, [ReferenceOrderLineID] = @ReferenceOrderLineID, [TransactionDate] = @TransactionDate, [TransactionType] = @TransactionType, [Quantity] = @Quantity, [ActualCost] = @ActualCost, [ModifiedDate] = @ModifiedDate WHERE [TransactionID] = @TransactionID
GO
CREATE PROCEDURE [dbo].[TransactionHistoryArchiveDelete]
	@TransactionID int
AS
	DELETE FROM [Production].[TransactionHistoryArchive] WHERE [TransactionID] = @TransactionID
GO
CREATE PROCEDURE [dbo].[TransactionHistoryArchiveSelectAll]
AS
	SELECT * FROM [Production].[TransactionHistoryArchive]
GO
CREATE PROCEDURE [dbo].[TransactionHistoryArchiveSelect]
	@TransactionID int
AS
	SELECT * FROM [Production].[TransactionHistoryArchive] WHERE [TransactionID] = @TransactionID
GO
CREATE PROCEDURE [dbo].[TransactionHistoryArchiveSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[TransactionHistoryArchive] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[UnitMeasure] (
	[UnitMeasureCode] nchar(3) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[UnitMeasureInsert]
	@UnitMeasureCode nchar(3),
	@Name nvarchar(50),
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[UnitMeasure] ([UnitMeasureCode], [Name], [ModifiedDate]) VALUES (@UnitMeasureCode, @Name, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[UnitMeasureUpdate]
	@UnitMeasureCode nchar(3),
	@Name nvarchar(50),
	@ModifiedDate datetime
AS
	UPDATE [Production].[UnitMeasure] SET [Name] = @Name, [ModifiedDate] = @ModifiedDate WHERE [UnitMeasureCode] = @UnitMeasureCode
GO
CREATE PROCEDURE [dbo].[UnitMeasureDelete]
	@UnitMeasureCode nchar(3)
AS
	DELETE FROM [Production].[UnitMeasure] WHERE [UnitMeasureCode] = @UnitMeasureCode
GO
CREATE PROCEDURE [dbo].[UnitMeasureSelectAll]
AS
	SELECT * FROM [Production].[UnitMeasure]
GO
CREATE PROCEDURE [dbo].[UnitMeasureSelect]
	@UnitMeasureCode nchar(3)
AS
	SELECT * FROM [Production].[UnitMeasure] WHERE [UnitMeasureCode] = @UnitMeasureCode
GO
CREATE PROCEDURE [dbo].[UnitMeasureSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[UnitMeasure] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[WorkOrder] (
	[WorkOrderID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NOT NULL,
	[OrderQty] int NOT NULL,
	[StockedQty] AS (CAST([OrderQty] - [ScrappedQty] AS int)),
	[ScrappedQty] smallint NOT NULL,
	[StartDate] datetime NOT NULL,
	[EndDate] datetime NULL,
	[DueDate] datetime NOT NULL,
	[ScrapReasonID] smallint NULL,
	[ModifiedDate] datetime NOT NULL
)
GO
CREATE PROCEDURE [dbo].[WorkOrderInsert]
	@ProductID int,
	@OrderQty int,
	@ScrappedQty smallint,
	@StartDate datetime,
	@EndDate datetime,
	@DueDate datetime,
	@ScrapReasonID smallint,
	@ModifiedDate datetime,
	@WorkOrderID int OUTPUT
AS
	INSERT INTO [Production].[WorkOrder] ([ProductID], [OrderQty], [ScrappedQty], [StartDate], [EndDate], [DueDate], [ScrapReasonID], [ModifiedDate]) VALUES (@ProductID, @OrderQty, @ScrappedQty, @StartDate, @EndDate, @DueDate, @ScrapReasonID, @ModifiedDate)
	SET @WorkOrderID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[WorkOrderUpdate]
	@WorkOrderID int,
	@ProductID int,
	@OrderQty int,
	@StockedQty int,
	@ScrappedQty smallint,
	@StartDate datetime,
	@EndDate datetime,
	@DueDate datetime,
	@ScrapReasonID smallint,
	@ModifiedDate datetime
AS
	UPDATE [Production].[WorkOrder] SET [ProductID] = @ProductID, [OrderQty] = @OrderQty, [ScrappedQty] = @ScrappedQty, [StartDate] = @StartDate, [EndDate] = @EndDate, [DueDate] = @DueDate, [ScrapReasonID] = @ScrapReasonID, [ModifiedDate] = @ModifiedDate WHERE [WorkOrderID] = @WorkOrderID
GO
CREATE PROCEDURE [dbo].[WorkOrderDelete]
	@WorkOrderID int
AS
	DELETE FROM [Production].[WorkOrder] WHERE [WorkOrderID] = @WorkOrderID
GO
CREATE PROCEDURE [dbo].[WorkOrderSelectAll]
AS
	SELECT * FROM [Production].[WorkOrder]
GO
CREATE PROCEDURE [dbo].[WorkOrderSelect]
	@WorkOrderID int
AS
	SELECT * FROM [Production].[WorkOrder] WHERE [WorkOrderID] = @WorkOrderID
GO
CREATE PROCEDURE [dbo].[WorkOrderSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[WorkOrder] WHERE ' + @whereExpression)
GO
CREATE TABLE [Production].[WorkOrderRouting] (
	[WorkOrderID] int NOT NULL,
	[ProductID] int NOT NULL,
	[OperationSequence] smallint NOT NULL,
	[LocationID] smallint NOT NULL,
	[ScheduledStartDate] datetime NOT NULL,
	[ScheduledEndDate] datetime NOT NULL,
	[ActualStartDate] datetime NULL,
	[ActualEndDate] datetime NULL,
	[ActualResourceHrs] decimal(9,4) NULL,
	[PlannedCost] money NOT NULL,
	[ActualCost] money NULL,
	[ModifiedDate] datetime NOT NULL,
	PRIMARY KEY ([WorkOrderID], [ProductID], [OperationSequence])
)
GO
CREATE PROCEDURE [dbo].[WorkOrderRoutingInsert]
	@WorkOrderID int,
	@ProductID int,
	@OperationSequence smallint,
	@LocationID smallint,
	@ScheduledStartDate datetime,
	@ScheduledEndDate datetime,
	@ActualStartDate datetime,
	@ActualEndDate datetime,
	@ActualResourceHrs decimal(9,4),
	@PlannedCost money,
	@ActualCost money,
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[WorkOrderRouting] ([WorkOrderID], [ProductID], [OperationSequence], [LocationID], [ScheduledStartDate], [ScheduledEndDate], [ActualStartDate], [ActualEndDate], [ActualResourceHrs], [PlannedCost], [ActualCost], [ModifiedDate]) VALUES (@WorkOrderID, @ProductID, @OperationSequence, @LocationID, @ScheduledStartDate, @ScheduledEndDate, @ActualStartDate, @ActualEndDate, @ActualResourceHrs, @PlannedCost, @ActualCost, @ModifiedDate)
GO
CREATE PROCEDURE [dbo].[WorkOrderRoutingUpdate]
	@WorkOrderID int,
	@ProductID int,
	@OperationSequence smallint,
	@LocationID smallint,
	@ScheduledStartDate datetime,
	@ScheduledEndDate datetime,
	@ActualStartDate datetime,
	@ActualEndDate datetime,
	@ActualResourceHrs decimal(9,4),
	@PlannedCost money,
	@ActualCost money,
	@ModifiedDate datetime
AS
	UPDATE [Production].[WorkOrderRouting] SET [LocationID] = @LocationID, [ScheduledStartDate] = @ScheduledStartDate, [ScheduledEndDate] = @ScheduledEndDate, [ActualStartDate] = @ActualStartDate, [ActualEndDate] = @ActualEndDate, [ActualResourceHrs] = @ActualResourceHrs, [PlannedCost] = @PlannedCost, [ActualCost] = @ActualCost, [ModifiedDate] = @ModifiedDate WHERE [WorkOrderID] = @WorkOrderID AND [ProductID] = @ProductID AND [OperationSequence] = @OperationSequence
GO
CREATE PROCEDURE [dbo].[WorkOrderRoutingDelete]
	@WorkOrderID int,
	@ProductID int,
	@OperationSequence smallint
AS
	DELETE FROM [Production].[WorkOrderRouting] WHERE [WorkOrderID] = @WorkOrderID AND [ProductID] = @ProductID AND [OperationSequence] = @OperationSequence
GO
CREATE PROCEDURE [dbo].[WorkOrderRoutingSelectAll]
AS
	SELECT * FROM [Production].[WorkOrderRouting]
GO
CREATE PROCEDURE [dbo].[WorkOrderRoutingSelect]
	@WorkOrderID int,
	@ProductID int,
	@OperationSequence smallint
AS
	SELECT * FROM [Production].[WorkOrderRouting] WHERE [WorkOrderID] = @WorkOrderID AND [ProductID] = @ProductID AND [OperationSequence] = @OperationSequence
GO
CREATE PROCEDURE [dbo].[WorkOrderRoutingSelectWhere]
	@whereExpression nvarchar(max)
AS
	EXEC ('SELECT * FROM [Production].[WorkOrderRouting] WHERE ' + @whereExpression)
GO
