-- Tables and stored procedures of the Production schema: the Product tables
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[Product] ([Name], [ProductNumber], [MakeFlag], [FinishedGoodsFlag], [Color], [SafetyStockLevel], [ReorderPoint], [StandardCost], [ListPrice], [Size], [SizeUnitMeasureCode], [WeightUnitMeasureCode], [Weight], [DaysToManufacture], [ProductLine], [Class], [Style], [ProductSubcategoryID], [ProductModelID], [SellStartDate], [SellEndDate], [DiscontinuedDate], [rowguid], [ModifiedDate]) VALUES (@Name, @ProductNumber, @MakeFlag, @FinishedGoodsFlag, @Color, @SafetyStockLevel, @ReorderPoint, @StandardCost, @ListPrice, @Size, @SizeUnitMeasureCode, @WeightUnitMeasureCode, @Weight, @DaysToManufacture, @ProductLine, @Class, @Style, @ProductSubcategoryID, @ProductModelID, @SellStartDate, @SellEndDate, @DiscontinuedDate, @rowguid, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductCategory] ([Name], [rowguid], [ModifiedDate]) VALUES (@Name, @rowguid, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductDescription] ([Description], [rowguid], [ModifiedDate]) VALUES (@Description, @rowguid, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductModel] ([Name], [CatalogDescription], [Instructions], [rowguid], [ModifiedDate]) VALUES (@Name, @CatalogDescription, @Instructions, @rowguid, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductPhoto] ([ThumbNailPhoto], [ThumbnailPhotoFileName], [LargePhoto], [LargePhotoFileName], [ModifiedDate]) VALUES (@ThumbNailPhoto, @ThumbnailPhotoFileName, @LargePhoto, @LargePhotoFileName, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductReview] ([ProductID], [ReviewerName], [ReviewDate], [EmailAddress], [Rating], [Comments], [ModifiedDate]) VALUES (@ProductID, @ReviewerName, @ReviewDate, @EmailAddress, @Rating, @Comments, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ProductSubcategory] ([ProductCategoryID], [Name], [rowguid], [ModifiedDate]) VALUES (@ProductCategoryID, @Name, @rowguid, @ModifiedDate)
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
