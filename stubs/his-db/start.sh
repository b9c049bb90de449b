#!/usr/bin/env bash
# Stand-in for the hospital's Oracle HIS server: Debian's MariaDB in sql_mode=ORACLE on 127.0.0.1:3306,
# database his (the SID) with user his, loaded from his.sql. Safe to run again: it reloads his.sql.
set -e
here=$(cd "$(dirname "$0")" && pwd)
if ! command -v mariadbd >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
cat > /etc/mysql/mariadb.conf.d/99-his.cnf <<'CNF'
[mysqld]
bind-address = 127.0.0.1
port = 3306
lower_case_table_names = 1
sql_mode = ORACLE
character-set-server = utf8mb4
collation-server = utf8mb4_general_ci
CNF
service mariadb restart >/dev/null
mariadb -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS his;
CREATE USER IF NOT EXISTS 'his'@'%' IDENTIFIED BY 'his';
CREATE USER IF NOT EXISTS 'his'@'localhost' IDENTIFIED BY 'his';
GRANT ALL PRIVILEGES ON his.* TO 'his'@'%';
GRANT ALL PRIVILEGES ON his.* TO 'his'@'localhost';
GRANT EXECUTE ON sys.* TO 'his'@'%';
GRANT EXECUTE ON sys.* TO 'his'@'localhost';
SQL
mariadb -uroot his < "$here/his.sql"
