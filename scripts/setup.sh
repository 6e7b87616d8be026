#!/bin/bash
# Installs what the site needs from Debian's packages when missing, starts MariaDB (the stand-in
# for SQL Server), creates database $1 (default extjs; with "fresh" as $2 it is made anew) and its
# user extjs, and loads ExtJs.DAL/schema.sql, which keeps the tables and rows already there.
set -e
cd "$(dirname "$0")/.."
DB=${1:-extjs}
PACKAGES="mono-complete mono-fastcgi-server4 nginx-light mariadb-server libgdiplus fonts-dejavu-core"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PACKAGES
fi
service mariadb status >/dev/null 2>&1 || service mariadb start
[ "$2" = fresh ] && mysql -e "DROP DATABASE IF EXISTS $DB"
mysql -e "CREATE DATABASE IF NOT EXISTS $DB DEFAULT CHARACTER SET utf8mb4;
  CREATE USER IF NOT EXISTS 'extjs'@'localhost' IDENTIFIED BY 'extjs';
  GRANT ALL ON $DB.* TO 'extjs'@'localhost';"
mysql "$DB" < ExtJs.DAL/schema.sql
