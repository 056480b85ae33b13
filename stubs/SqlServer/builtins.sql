-- Part of the SQL Server stand-in: the T-SQL built-ins that the parts' given SQL uses, defined once
-- for PostgreSQL and loaded into each part's database when setup.sh creates it.

-- GETDATE(): the current local date and time.
CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql AS 'SELECT localtimestamp';

-- GETDATE() - 2: a datetime less a number of days.
CREATE FUNCTION tsql_datetime_minus_days(timestamp, integer) RETURNS timestamp LANGUAGE sql
	AS 'SELECT $1 - $2 * interval ''1 day''';
CREATE OPERATOR - (LEFTARG = timestamp, RIGHTARG = integer, FUNCTION = tsql_datetime_minus_days);

-- '%' + @Search + '%': + joins strings.
CREATE FUNCTION tsql_string_plus(text, text) RETURNS text LANGUAGE sql AS 'SELECT $1 || $2';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = tsql_string_plus);
