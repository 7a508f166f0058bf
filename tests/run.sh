#!/bin/bash
# Builds the solution and runs every test project under Mono with the xunit console runner.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build ZenraRo.sln -nologo -v q
# PostgreSQL for the system-data test: start the local cluster and give it the test role and database.
if command -v pg_lsclusters >/dev/null; then
    read -r pg_version pg_cluster _ <<<"$(pg_lsclusters -h | head -n 1)"
    pg_ctlcluster "$pg_version" "$pg_cluster" start 2>/dev/null || true
    as_postgres() { su postgres -c "psql -tAc \"$1\""; }
    as_postgres "select 1 from pg_roles where rolname='zenraro'" | grep -q 1 \
        || as_postgres "create role zenraro login superuser password 'zenraro'"
    as_postgres "select 1 from pg_database where datname='zenraro'" | grep -q 1 \
        || as_postgres "create database zenraro owner zenraro"
fi
# MariaDB for the phone bindings (DbHelperMySQL.Connect_CMStr in the site's Web.config): start it, give it the
# database and user that the setting names, and the table that ships with the site.
if [ -x /etc/init.d/mariadb ]; then
    service mariadb start >/dev/null
    mysql -uroot -e "CREATE DATABASE IF NOT EXISTS zenraro_cm; CREATE USER IF NOT EXISTS 'zenraro'@'localhost' IDENTIFIED BY 'zenraro'; CREATE USER IF NOT EXISTS 'zenraro'@'127.0.0.1' IDENTIFIED BY 'zenraro'; GRANT ALL ON zenraro_cm.* TO 'zenraro'@'localhost'; GRANT ALL ON zenraro_cm.* TO 'zenraro'@'127.0.0.1';"
    mysql -uroot zenraro_cm < 004_EVTAVIA/src/EVTAVIA/App_Data/user_binding_mobile.sql
fi
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
for project in tests/*/*.Tests.csproj; do
    [ -e "$project" ] || continue
    name=$(basename "$project" .csproj)
    mono "$runner" "$(dirname "$project")/bin/Debug/net48/$name.dll"
done
