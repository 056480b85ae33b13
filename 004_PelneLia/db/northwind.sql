-- PelneLia: northwind's suppliers and products, with the columns the page uses (PostgreSQL, behind the
-- SQL Server stand-in).
CREATE TABLE suppliers (
	supplierid int PRIMARY KEY,
	companyname varchar(40) NOT NULL,
	contactname varchar(30) NOT NULL
);

CREATE TABLE products (
	productid int PRIMARY KEY,
	productname varchar(40) NOT NULL,
	supplierid int REFERENCES suppliers
);

INSERT INTO suppliers VALUES
	(1, 'Exotic Liquids', 'Charlotte Cooper'),
	(2, 'New Orleans Cajun Delights', 'Shelley Burke'),
	(3, 'Grandma Kelly''s Homestead', 'Regina Murphy'),
	(4, 'Tokyo Traders', 'Yoshi Nagase');

-- Supplier 4 has no products.
INSERT INTO products VALUES
	(1, 'Chai', 1),
	(2, 'Chang', 1),
	(3, 'Aniseed Syrup', 1),
	(4, 'Chef Anton''s Cajun Seasoning', 2),
	(5, 'Chef Anton''s Gumbo Mix', 2),
	(6, 'Grandma''s Boysenberry Spread', 3);
