#!/usr/bin/env bash
# Starts this machine's PostgreSQL, which stands in for the ERP's database server,
# and creates database erp afresh from db/erp.sql. Run as root; safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v pg_lsclusters >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
read -r version cluster status < <(pg_lsclusters --no-header | awk 'NR == 1 { print $1, $2, $4 }')
[ "$status" = online ] || pg_ctlcluster "$version" "$cluster" start
as_postgres() { runuser -u postgres -- "$@"; }
as_postgres psql -q -c "ALTER USER postgres PASSWORD 'postgres'"
as_postgres dropdb --if-exists --force erp
as_postgres createdb erp
as_postgres psql -q -v ON_ERROR_STOP=1 -d erp < erp.sql
echo "database erp is ready"
