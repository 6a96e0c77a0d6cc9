#!/usr/bin/env bash
# Installs Debian's MariaDB if it is missing, starts it on localhost (no systemd needed) and creates the
# database user that the host's appsettings.json names. Run as root.
set -euo pipefail

if ! command -v mysqld_safe >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mariadb-server
fi

if ! mysqladmin ping --silent >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    setsid mysqld_safe --user=mysql </dev/null >/tmp/mariadb.log 2>&1 &
    for _ in $(seq 60); do
        mysqladmin ping --silent >/dev/null 2>&1 && break
        sleep 1
    done
fi

# The service creates its database (PlatformService) on first start; the tests use PlatformService_Test_* ones.
mysql -uroot <<'SQL'
CREATE USER IF NOT EXISTS 'platformservice'@'localhost' IDENTIFIED BY 'platformservice';
GRANT ALL PRIVILEGES ON `PlatformService%`.* TO 'platformservice'@'localhost';
SQL
echo "MariaDB is up on localhost:3306"
