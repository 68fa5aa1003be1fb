-- Tables and stored procedures of the Production schema (the tables not starting with Product)
CREATE SCHEMA [Production]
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[BillOfMaterials] ([ProductAssemblyID], [ComponentID], [StartDate], [EndDate], [UnitMeasureCode], [BOMLevel], [PerAssemblyQty], [ModifiedDate]) VALUES (@ProductAssemblyID, @ComponentID, @StartDate, @EndDate, @UnitMeasureCode, @BOMLevel, @PerAssemblyQty, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[Illustration] ([Diagram], [ModifiedDate]) VALUES (@Diagram, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[Location] ([Name], [CostRate], [Availability], [ModifiedDate]) VALUES (@Name, @CostRate, @Availability, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[ScrapReason] ([Name], [ModifiedDate]) VALUES (@Name, @ModifiedDate)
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[TransactionHistory] ([ProductID], [ReferenceOrderID], [ReferenceOrderLineID], [TransactionDate], [TransactionType], [Quantity], [ActualCost], [ModifiedDate]) VALUES (@ProductID, @ReferenceOrderID, @ReferenceOrderLineID, @TransactionDate, @TransactionType, @Quantity, @ActualCost, @ModifiedDate)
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
	[StockedQty] int NOT NULL,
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
	@ModifiedDate datetime
AS
	INSERT INTO [Production].[WorkOrder] ([ProductID], [OrderQty], [StockedQty], [ScrappedQty], [StartDate], [EndDate], [DueDate], [ScrapReasonID], [ModifiedDate]) VALUES (@ProductID, @OrderQty, @OrderQty - @ScrappedQty, @ScrappedQty, @StartDate, @EndDate, @DueDate, @ScrapReasonID, @ModifiedDate)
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
	UPDATE [Production].[WorkOrder] SET [ProductID] = @ProductID, [OrderQty] = @OrderQty, [StockedQty] = @StockedQty, [ScrappedQty] = @ScrappedQty, [StartDate] = @StartDate, [EndDate] = @EndDate, [DueDate] = @DueDate, [ScrapReasonID] = @ScrapReasonID, [ModifiedDate] = @ModifiedDate WHERE [WorkOrderID] = @WorkOrderID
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
