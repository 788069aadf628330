#!/usr/bin/env bash
# MariaDB for the data-access tests: installs Debian's mariadb-server when missing, starts it on
# loopback in the background (no systemd needed), then recreates the throw-away database and its
# test user and loads every 001_CysaNor/sql/*.sql in name order. Safe to run again.
# The database, user and password are those of tests/CysaNor.Tests/App.config (DalMySql*).
set -euo pipefail
cd "$(dirname "$0")/../.."
DB=cysanor_test
DB_USER=cysanor_test
DB_PASSWORD=cysanor_test_pw

if ! command -v mariadbd >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi

if ! mariadb-admin --protocol=socket ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld
  chown mysql:mysql /run/mysqld
  if [ ! -d /var/lib/mysql/mysql ]; then
    mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
  fi
  setsid mariadbd --user=mysql --bind-address=127.0.0.1 --port=3306 \
    </dev/null >/var/log/mariadb-ci.log 2>&1 &
  for _ in $(seq 60); do
    mariadb-admin --protocol=socket ping >/dev/null 2>&1 && break
    sleep 1
  done
  mariadb-admin --protocol=socket ping >/dev/null
fi

mariadb --protocol=socket -uroot <<SQL
DROP DATABASE IF EXISTS $DB;
CREATE DATABASE $DB CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASSWORD';
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASSWORD';
ALTER USER '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASSWORD';
ALTER USER '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASSWORD';
GRANT ALL PRIVILEGES ON $DB.* TO '$DB_USER'@'127.0.0.1';
GRANT ALL PRIVILEGES ON $DB.* TO '$DB_USER'@'localhost';
SQL

# Loaded as the test user, who then owns (and may read back) every procedure and view.
for f in $(ls 001_CysaNor/sql/*.sql 2>/dev/null | LC_ALL=C sort); do
  MYSQL_PWD="$DB_PASSWORD" mariadb -h127.0.0.1 -u"$DB_USER" "$DB" < "$f"
done
