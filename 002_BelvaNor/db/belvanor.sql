-- BelvaNor: schema and sample data (PostgreSQL, behind the SQL Server stand-in).
CREATE TABLE Category (
	CategoryId int PRIMARY KEY,
	CategoryName varchar(50) NOT NULL
);

CREATE TABLE Vendor (
	VendorId int PRIMARY KEY,
	VendorName varchar(50) NOT NULL,
	VendorSite varchar(100)
);

CREATE TABLE Product (
	ProductId int PRIMARY KEY,
	CategoryId int NOT NULL REFERENCES Category,
	VendorId int NOT NULL REFERENCES Vendor,
	ProductName varchar(100) NOT NULL,
	ProductImage varchar(100),
	ProductDesc varchar(1000),
	ProductSpec varchar(1000),
	ProductPrice int NOT NULL,
	ProductDate timestamp NOT NULL
);

CREATE TABLE Customer (
	CustomerId varchar(20) PRIMARY KEY,
	Pass varchar(50) NOT NULL,
	Name varchar(50) NOT NULL,
	Email varchar(100) NOT NULL
);

CREATE TABLE Orders (
	OrderId int PRIMARY KEY,
	OrderDate timestamp NOT NULL,
	CustomerId varchar(20) NOT NULL REFERENCES Customer,
	TotalPrice int NOT NULL
);

CREATE TABLE OrderDetail (
	OrderId int NOT NULL REFERENCES Orders,
	ProductId int NOT NULL REFERENCES Product,
	Quantity int NOT NULL,
	SubTotalPrice int NOT NULL,
	PRIMARY KEY (OrderId, ProductId)
);

INSERT INTO Category VALUES (1, '컴퓨터'), (2, '카메라'), (3, '음향기기');

INSERT INTO Vendor VALUES
	(1, '한빛전자', 'www.example.com'),
	(2, '누리광학', 'www.example.org'),
	(3, '소리마을', 'www.example.net');

-- Products 1 and 3 are dated inside the last two days at load time, the others are older.
INSERT INTO Product VALUES
	(1, 1, 1, '노트북 A15', 'blank.gif', '가벼운 15인치 노트북', 'CPU 4코어, 메모리 16GB', 1200000, localtimestamp - interval '1 day'),
	(2, 1, 1, '데스크톱 D7', 'blank.gif', '사무용 데스크톱', 'CPU 8코어, 메모리 32GB', 900000, localtimestamp - interval '30 days'),
	(3, 2, 2, '미러리스 M2', 'blank.gif', '작은 미러리스 카메라', '2400만 화소', 750000, localtimestamp - interval '3 hours'),
	(4, 2, 2, '렌즈 50mm', 'blank.gif', '밝은 단렌즈', 'F1.8', 250000, localtimestamp - interval '40 days'),
	(5, 3, 3, '헤드폰 H1', 'blank.gif', '밀폐형 헤드폰', '40mm 드라이버', 150000, localtimestamp - interval '10 days');
