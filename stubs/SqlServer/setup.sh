#!/usr/bin/env bash
# Setup of the SQL Server stand-in: starts PostgreSQL, creates each part's database (NNN_Part/db/NAME.sql
# makes database NAME, loaded with builtins.sql and that file when the database is new), then starts
# the stand-in on localhost:1433. Running it twice does no harm.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
top=$(cd "$here/../.." && pwd)

read -r version cluster port status _ < <(pg_lsclusters -h | head -1) || true
if [ -z "${version:-}" ]; then
	version=$(ls /usr/lib/postgresql | sort -n | tail -1)
	pg_createcluster "$version" main > /dev/null
	read -r version cluster port status _ < <(pg_lsclusters -h | head -1)
fi
[ "$status" = online ] || pg_ctlcluster "$version" "$cluster" start

as_postgres() { runuser -u postgres -- psql -p "$port" -v ON_ERROR_STOP=1 -qtA "$@"; }
[ -n "$(as_postgres -c "SELECT 1 FROM pg_roles WHERE rolname = 'sqlserver'")" ] ||
	as_postgres -c "CREATE ROLE sqlserver LOGIN PASSWORD 'sqlserver'"
for file in "$top"/[0-9][0-9][0-9]_*/db/*.sql; do
	[ -e "$file" ] || continue
	db=$(basename "$file" .sql)
	[ -n "$(as_postgres -c "SELECT 1 FROM pg_database WHERE datname = '$db'")" ] && continue
	as_postgres -c "CREATE DATABASE $db OWNER sqlserver ENCODING 'UTF8' TEMPLATE template0"
	PGPASSWORD=sqlserver psql -h 127.0.0.1 -p "$port" -U sqlserver -d "$db" -v ON_ERROR_STOP=1 -q \
		-f "$here/builtins.sql" -f "$file"
done

export SQLSERVER_POSTGRES="Host=127.0.0.1;Port=$port;Username=sqlserver;Password=sqlserver"
(exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && exit 0
dotnet build "$here/SqlServer.csproj" -v q -nologo > /dev/null
setsid dotnet "$here/bin/Debug/net10.0/SqlServer.dll" > /tmp/sqlserver-standin.log 2>&1 < /dev/null &
for _ in $(seq 1 60); do
	(exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && exit 0
	sleep 0.5
done
echo "setup: the SQL Server stand-in did not start (see /tmp/sqlserver-standin.log)" >&2
exit 1
