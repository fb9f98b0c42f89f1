#!/usr/bin/env bash
# Starts the local PostgreSQL 15 cluster (installing it when missing), creates database fe and loads schema.sql.
set -e
cd "$(dirname "$0")"
command -v pg_ctlcluster >/dev/null || { apt-get update && apt-get install -y postgresql; }
# A server that does not answer may have left lock files whose PID another process now has.
pg_isready -q || { rm -f /var/lib/postgresql/15/main/postmaster.pid /var/run/postgresql/.s.PGSQL.5432*; pg_ctlcluster 15 main start; }
su postgres -c "psql -qc \"ALTER USER postgres PASSWORD 'postgres'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'fe'\"" | grep -q 1 || su postgres -c "createdb fe"
su postgres -c "psql -q -v ON_ERROR_STOP=1 -d fe" < schema.sql
