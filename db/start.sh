#!/usr/bin/env bash
# Starts this machine's PostgreSQL (the application's database), creates the database tableros
# with its role, and applies the schema. Succeeds when the server is already up.
set -e
cd "$(dirname "$0")/.."
if ! command -v pg_ctlcluster > /dev/null; then
   apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main
# A machine restored with the server stopped keeps its postmaster.pid and socket lock files,
# whose process id may now be another's.
pgrep -u postgres -x postgres -r R,S,D > /dev/null || {
   rm -f "/var/lib/postgresql/$version/main/postmaster.pid" /var/run/postgresql/.s.PGSQL.*.lock
   pg_ctlcluster "$version" main start
}
sql() { (cd / && runuser -u postgres -- psql -qtA -v ON_ERROR_STOP=1 -c "$1"); }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'gx'")" = 1 ] || sql "CREATE ROLE gx LOGIN PASSWORD 'gx'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'tableros'")" = 1 ] || sql "CREATE DATABASE tableros OWNER gx"
PGPASSWORD=gx PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U gx -d tableros -q -v ON_ERROR_STOP=1 -f src/TBCNFTAB10.sql
