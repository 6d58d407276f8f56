#!/bin/sh
# Starts MariaDB when it is not running, loads jalnotodb and jalnotolog with the accounts the program
# uses, and makes Config.db and Jalnotote.db in the folder given (default: the program's build folder).
# What exists already is kept, unless --reset is given first.
set -e
here=$(cd "$(dirname "$0")" && pwd)
reset=0
[ "$1" = "--reset" ] && reset=1 && shift
out=${1:-$here/../src/bin/Debug/net48}
pass=DB_PASSWORD_PLACEHOLDER
if [ ! -f /etc/mysql/mariadb.conf.d/90-posconfig.cnf ]; then
    printf '[mysqld]\nlower_case_table_names=1\nsql_mode=NO_ENGINE_SUBSTITUTION\n' > /etc/mysql/mariadb.conf.d/90-posconfig.cnf
    pgrep -x mariadbd >/dev/null && service mariadb stop >/dev/null
fi
pgrep -x mariadbd >/dev/null || service mariadb start >/dev/null
for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
if [ $reset = 1 ] || ! mysql -uroot -e "use jalnotodb" 2>/dev/null; then
mysql -uroot <<SQL
DROP DATABASE IF EXISTS jalnotodb; CREATE DATABASE jalnotodb DEFAULT CHARACTER SET utf8;
DROP DATABASE IF EXISTS jalnotolog; CREATE DATABASE jalnotolog DEFAULT CHARACTER SET utf8;
DROP DATABASE IF EXISTS jalnoto;
DROP USER IF EXISTS jalnoto@'%';
ALTER USER root@localhost IDENTIFIED VIA mysql_native_password USING PASSWORD('$pass') OR unix_socket;
CREATE USER IF NOT EXISTS jalnoto@localhost IDENTIFIED BY '$pass';
CREATE USER IF NOT EXISTS posuser@localhost IDENTIFIED BY '$pass';
GRANT ALL ON *.* TO jalnoto@localhost WITH GRANT OPTION;
GRANT ALL ON jalnotodb.* TO posuser@localhost;
FLUSH PRIVILEGES;
SQL
cat "$here/menu.sql" "$here/printerprev.sql" "$here/jalnotodb.sql" | mysql -uroot jalnotodb
mysql -uroot jalnotolog < "$here/jalnotolog.sql"
fi
mkdir -p "$out"
[ $reset = 1 ] && rm -f "$out/Config.db" "$out/Jalnotote.db"
[ -f "$out/Config.db" ] || cat "$here/config.sql" "$here/printerprev.sql" | sqlite3 "$out/Config.db"
[ -f "$out/Jalnotote.db" ] || sqlite3 "$out/Jalnotote.db" < "$here/menu.sql"
