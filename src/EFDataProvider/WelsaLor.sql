-- The WelsaLor database: the tables of WelsaLorModel (WelsaLorModel.ssdl describes the same).
CREATE TABLE [dbo].[Brand] (
    [Id] INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [BrandName] NCHAR (50) NOT NULL,
    [IsDefault] BIT NOT NULL
);

CREATE TABLE [dbo].[ColumnType] (
    [Id] INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [Description] NCHAR (50) NOT NULL,
    [MinContentWidth] INT NOT NULL,
    [MaxContentWidth] INT NOT NULL,
    [ContentEffect] NCHAR (50) NOT NULL
);

CREATE TABLE [dbo].[Content] (
    [Id] INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [ContentString] NCHAR (255) NOT NULL,
    [Description] NCHAR (100) NOT NULL,
    [ForeColor] NCHAR (20) NOT NULL,
    [BackColor] NCHAR (20) NOT NULL,
    [TextEffect] NCHAR (50) NOT NULL,
    [IsCustom] BIT NOT NULL,
    [ColumnTypeId] INT NOT NULL REFERENCES [dbo].[ColumnType] ([Id]),
    [BrandId] INT NOT NULL REFERENCES [dbo].[Brand] ([Id]),
    [Owner] NVARCHAR (50) NULL
);

CREATE TABLE [dbo].[Label] (
    [Id] INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [LabelName] NVARCHAR (50) NOT NULL,
    [HorizontalPadding] INT NOT NULL,
    [VerticalPadding] INT NOT NULL,
    [Height] INT NOT NULL
);

CREATE TABLE [dbo].[SectionEffect] (
    [Id] INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [Effect] NCHAR (50) NOT NULL
);

CREATE TABLE [dbo].[LabelSection] (
    [Id] INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [Section] NCHAR (50) NOT NULL,
    [Width] INT NOT NULL,
    [LabelId] INT NOT NULL REFERENCES [dbo].[Label] ([Id]),
    [SectionEffectId] INT NOT NULL REFERENCES [dbo].[SectionEffect] ([Id])
);
