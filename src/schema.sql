-- The ICW tables, for SQL Server and its stand-in alike.
CREATE TABLE ICW_ItemClass (
	ID INTEGER PRIMARY KEY,
	ItemLookupCode NVARCHAR(25)
);
CREATE TABLE ICW_Item (
	ID INTEGER PRIMARY KEY,
	ItemLookupCode NVARCHAR(25),
	Description NVARCHAR(30),
	BinLocation NVARCHAR(20),
	SubDescription1 NVARCHAR(30),
	SubDescription2 NVARCHAR(30),
	SubDescription3 NVARCHAR(30),
	ItemType SMALLINT,
	Inactive BIT,
	Price MONEY,
	Cost MONEY,
	DepartmentID INT,
	CategoryID INT,
	PriceA MONEY,
	PriceB MONEY,
	PriceC MONEY,
	ReplacementCost MONEY,
	ReorderPoint FLOAT,
	RestockLevel FLOAT,
	Weight FLOAT,
	ExtendedDescription NTEXT,
	ItemClassID INT,
	ItemClassDetail1 NVARCHAR(30),
	ItemClassDetail2 NVARCHAR(30),
	ItemClassDetail3 NVARCHAR(30),
	ParentItem INT,
	ParentQuantity FLOAT
);
