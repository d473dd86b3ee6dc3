#!/bin/bash
# Creates the database $1 (default telrevio) afresh and loads every db/*.sql into it, in name order.
# Runs psql as the postgres superuser; the program connects as role telrevio (password telrevio).
set -e
DB=${1:-telrevio}
cd "$(dirname "$0")"
PSQL="psql -v ON_ERROR_STOP=1 -q"
as_pg() { if [ "$(id -un)" = postgres ]; then "$@"; else su postgres -c "$(printf '%q ' "$@")"; fi; }
as_pg $PSQL -d postgres -c "do \$\$ begin if not exists (select from pg_roles where rolname='telrevio') then create role telrevio login password 'telrevio'; end if; end \$\$;"
as_pg $PSQL -d postgres -c "drop database if exists $DB with (force);" -c "create database $DB owner telrevio;"
for f in [0-9]*.sql; do
  [ -e "$f" ] || continue
  PGPASSWORD=telrevio $PSQL -h 127.0.0.1 -U telrevio -d "$DB" -f "$f"
done
