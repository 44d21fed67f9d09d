#!/usr/bin/env bash
# (Re)creates the login and work databases in $LANLATRA_DATA (default <repo>/run/db) from db/*.sql,
# after making sure the Firebird server runs on 127.0.0.1:3050 with SYSDBA password masterkey.
set -euo pipefail
cd "$(dirname "$0")/.."
DATA="${LANLATRA_DATA:-$PWD/run/db}"
PW=masterkey

if ! (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null; then
  /usr/sbin/fbguard -daemon -forever
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 0.2; done
fi
# The Debian install sets a random SYSDBA password (kept in SYSDBA.password): change it to masterkey.
if ! gsec -user SYSDBA -password $PW -display >/dev/null 2>&1; then
  OLD=$(sed -n 's/^ISC_PASSWORD=//p' /etc/firebird/3.0/SYSDBA.password | tr -d '"')
  gsec -user SYSDBA -password "$OLD" -modify SYSDBA -pw $PW
  sed -i "s/^ISC_PASSWORD=.*/ISC_PASSWORD=$PW/" /etc/firebird/3.0/SYSDBA.password
fi

mkdir -p "$DATA"
chown firebird:firebird "$DATA"
DATA=$(cd "$DATA" && pwd)
sql() { isql-fb -q -bail -ch UTF8 -user SYSDBA -password $PW "$@"; }
for db in login work; do
  f="$DATA/$db.fdb"
  if [ -e "$f" ]; then echo "DROP DATABASE;" | sql "127.0.0.1:$f"; fi
  echo "CREATE DATABASE '127.0.0.1:$f' PAGE_SIZE 8192 DEFAULT CHARACTER SET WIN1251; COMMIT;" | sql
done
sql -i db/login.sql "127.0.0.1:$DATA/login.fdb"
echo "INSERT INTO DATABASES (CODE, NAME, PATH) VALUES (1, 'Работна база', '$DATA/work.fdb'); COMMIT;" \
  | sql "127.0.0.1:$DATA/login.fdb"
sql -i db/work.sql "127.0.0.1:$DATA/work.fdb"
sql -i db/sample.sql "127.0.0.1:$DATA/work.fdb"
echo "databases ready in $DATA"
