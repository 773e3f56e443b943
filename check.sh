#!/usr/bin/env bash
# Installs what is missing (Debian), starts PostgreSQL with the jalvodex role, database and schema,
# then builds and runs the tests under Xvfb. Each step is safe to run twice.
set -euo pipefail
cd "$(dirname "$0")"

missing=""
for package in mono-complete libgdiplus xvfb xauth gcc postgresql; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

service postgresql start
as_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -tAc \"$1\""; }
[ "$(as_postgres "SELECT 1 FROM pg_roles WHERE rolname = 'jalvodex'")" = 1 ] ||
    as_postgres "CREATE ROLE jalvodex LOGIN PASSWORD 'jalvodex'"
[ "$(as_postgres "SELECT 1 FROM pg_database WHERE datname = 'jalvodex'")" = 1 ] ||
    as_postgres "CREATE DATABASE jalvodex OWNER jalvodex"
PGPASSWORD=jalvodex PGOPTIONS=--client-min-messages=warning psql -q -v ON_ERROR_STOP=1 -h localhost -U jalvodex -d jalvodex -f src/schema.sql

xvfb-run -a dotnet test tests/JalvoDex.Tests
