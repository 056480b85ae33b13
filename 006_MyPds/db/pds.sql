-- MyPds: users, files and the procedures the pages call, as PostgreSQL functions with the parameter
-- names the code passes (behind the SQL Server stand-in).
CREATE TABLE user_table (
	user_id serial PRIMARY KEY,
	user_loginid varchar(20) NOT NULL UNIQUE,
	user_password varchar(20) NOT NULL,
	user_name varchar(50) NOT NULL
);

CREATE TABLE files (
	file_id serial PRIMARY KEY,
	file_name varchar(255) NOT NULL,
	file_desc varchar(255),
	file_owner int NOT NULL REFERENCES user_table,
	file_mime varchar(50),
	file_stream bytea NOT NULL,
	file_size int NOT NULL
);

INSERT INTO user_table (user_loginid, user_password, user_name) VALUES ('guest', 'guest', '손님');

CREATE FUNCTION sp_get_myfiles(owner int)
	RETURNS TABLE (file_id int, file_name varchar, file_desc varchar, file_size int) LANGUAGE sql
	AS 'SELECT f.file_id, f.file_name, f.file_desc, f.file_size FROM files f WHERE f.file_owner = $1 ORDER BY f.file_id';

CREATE FUNCTION sp_uploadfile(file_name varchar, file_desc varchar, file_owner int, file_mime varchar,
		file_stream bytea, file_size int)
	RETURNS void LANGUAGE sql
	AS 'INSERT INTO files (file_name, file_desc, file_owner, file_mime, file_stream, file_size) VALUES ($1, $2, $3, $4, $5, $6)';

CREATE FUNCTION sp_get_file(selected_file int)
	RETURNS TABLE (file_name varchar, file_mime varchar, file_stream bytea, file_size int) LANGUAGE sql
	AS 'SELECT f.file_name, f.file_mime, f.file_stream, f.file_size FROM files f WHERE f.file_id = $1';
