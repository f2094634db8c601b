#!/usr/bin/env bash
# Starts the two databases the libraries and their tests use, and loads the project's schema:
#  - SIA_DB: MariaDB (standing in for SQL Server), installed from Debian when absent; database SIA,
#    user caltavan, every db/*.sql loaded in name order (each file drops and recreates what it holds).
#  - CALTAVAN_ORA: the SQLite file that stands in for the workflow system's Oracle database, made
#    from stubs/OracleClient/workflow.sql.
# Runs again without failing.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
sudo=""; [ "$(id -u)" = 0 ] || sudo="sudo"

if [ ! -x /usr/sbin/mariadbd ] || ! command -v sqlite3 >/dev/null 2>&1; then
  $sudo apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq mariadb-server sqlite3 >/dev/null
fi

if ! $sudo mariadb-admin ping --silent >/dev/null 2>&1; then
  $sudo mkdir -p /run/mysqld
  $sudo chown mysql:mysql /run/mysqld
  ($sudo mariadbd-safe --user=mysql >/dev/null 2>&1 &)
  for _ in $(seq 60); do $sudo mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

$sudo mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS SIA CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'caltavan'@'localhost' IDENTIFIED BY 'caltavan';
CREATE USER IF NOT EXISTS 'caltavan'@'127.0.0.1' IDENTIFIED BY 'caltavan';
GRANT ALL ON SIA.* TO 'caltavan'@'localhost';
GRANT ALL ON SIA.* TO 'caltavan'@'127.0.0.1';
SQL
for f in "$here"/*.sql; do
  $sudo mariadb SIA < "$f"
done

rm -f /tmp/caltavan_ora.db; touch /tmp/caltavan_ora.db
sqlite3 /tmp/caltavan_ora.db < "$here/../stubs/OracleClient/workflow.sql"
chmod 666 /tmp/caltavan_ora.db
echo "databases ready"
