#!/usr/bin/env bash
# ./run.sh: installs what is missing, builds, starts PostgreSQL, the SQL Server stand-in,
# fastcgi-mono-server4 and nginx, and serves http://127.0.0.1:8080/ until stopped.
# ./run.sh test: the same, then runs the tests against it, stops it all and exits with their status.
set -e
cd "$(dirname "$0")"
SITE=$PWD/WorkPlatform
RUN=/tmp/workplatform${1:+-$1}
[ "$1" != test ] || rm -rf $RUN
missing=""
for package in mono-complete mono-fastcgi-server4 nginx-light postgresql; do
    dpkg -s $package 2>/dev/null | grep -q '^Status: install ok installed' || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build WorkPlatform
dotnet build stubs/sqlserver
PG=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
mkdir -p $RUN && chown postgres $RUN
[ -d $RUN/pg ] || runuser -u postgres -- $PG/initdb -D $RUN/pg -A trust -U postgres
cat > $RUN/nginx.conf <<EOF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $SITE;
        index Login.aspx;
        location ~ \.aspx\$ { include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_pass 127.0.0.1:9000; }
    }
}
EOF
trap 'kill $(jobs -p) 2>/dev/null; runuser -u postgres -- $PG/pg_ctl -D $RUN/pg -m fast stop' EXIT
runuser -u postgres -- $PG/pg_ctl -D $RUN/pg -o "-c listen_addresses=127.0.0.1 -p 5433 -k $RUN" -l $RUN/pg.log -w start
dotnet stubs/sqlserver/bin/Debug/net10.0/sqlserver.dll SOLRAROTestTrackerDAL/WorkPlatform.sql \
    "Host=127.0.0.1;Port=5433;Username=postgres;Database=workplatform" &
fastcgi-mono-server4 /applications=/:$SITE /socket=tcp:127.0.0.1:9000 &
nginx -c $RUN/nginx.conf &
for i in $(seq 60); do
    (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && curl -sf http://127.0.0.1:8080/Default.aspx >/dev/null && break
    sleep 1
done
if [ "$1" = test ]; then
    dotnet test tests/WorkPlatform.Tests
else
    echo "WorkPlatform: http://127.0.0.1:8080/Login.aspx (Ctrl+C stops it)"
    wait
fi
