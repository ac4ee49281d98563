#!/usr/bin/env bash
# Starts the database stand-in: PostgreSQL 15 (a cluster of its own, trust on loopback) and the SQL
# Server stand-in (TDS on 127.0.0.1:14330) in front of it; creates an empty master database when
# missing, and the company database (first argument, default MOBILNY) anew from sqlserver/schema.sql.
set -e
here=$(cd "$(dirname "$0")" && pwd)
podmiot=${1:-MOBILNY}
pgdata=${PGDATA_STANDIN:-/tmp/mobilny-pg}
pgbin=/usr/lib/postgresql/15/bin
pgport=55432
export PGOPTIONS="-c client_min_messages=warning"
psql="$pgbin/psql -h 127.0.0.1 -p $pgport -U postgres -v ON_ERROR_STOP=1 -q"

if ! $pgbin/pg_isready -q -h 127.0.0.1 -p $pgport; then
    if [ ! -f "$pgdata/PG_VERSION" ]; then
        mkdir -p "$pgdata" && chown postgres "$pgdata"
        runuser -u postgres -- $pgbin/initdb -D "$pgdata" -A trust -U postgres -E UTF8 > /dev/null
    fi
    runuser -u postgres -- $pgbin/pg_ctl -D "$pgdata" -l "$pgdata/log" -w -o "-p $pgport -k /tmp -c listen_addresses=127.0.0.1 -c max_connections=300" start > /dev/null
fi
$psql -tc "SELECT 1 FROM pg_database WHERE datname = 'master'" | grep -q 1 || $psql -c "CREATE DATABASE master"
$psql -c "DROP DATABASE IF EXISTS \"$podmiot\" WITH (FORCE)" -c "CREATE DATABASE \"$podmiot\"" \
    -c "ALTER DATABASE \"$podmiot\" SET search_path = public, pg_catalog"
$psql -d "$podmiot" -f "$here/sqlserver/schema.sql"

if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
    dotnet build -nologo -v q "$here/sqlserver" > /dev/null
    nohup dotnet "$here/sqlserver/bin/Debug/net10.0/SqlServerStandIn.dll" 14330 \
        "Host=127.0.0.1;Port=$pgport;Username=postgres;Pooling=false" > /tmp/sqlserver-standin.log 2>&1 &
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
fi
