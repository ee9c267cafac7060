#!/usr/bin/env bash
# Installs Debian's MariaDB when it is missing, starts it on localhost:3306 and creates the
# database and the user mzdataaccess (password mzdataaccess) with the example's table. Safe to run twice.
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg -s mariadb-server >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
    /etc/init.d/mariadb start
fi
mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS mzdataaccess;
CREATE USER IF NOT EXISTS 'mzdataaccess'@'localhost' IDENTIFIED BY 'mzdataaccess';
GRANT ALL ON mzdataaccess.* TO 'mzdataaccess'@'localhost';
SQL
mariadb mzdataaccess < schema.sql
