#!/bin/bash
# ./run.sh test : installs what is missing, builds, starts MariaDB and the site, runs the tests
#                 and exits with their result, stopping the site.
# ./run.sh start: the same without the tests; the site answers on http://127.0.0.1:8080/ until stopped.
set -e
cd "$(dirname "$0")"
mode=${1:-start}

packages="mono-complete libmono-system-web-mvc3.0-cil libmono-system-data-linq4.0-cil mono-fastcgi-server4 nginx-light mariadb-server curl"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi

if [ "$mode" = test ]; then dotnet build tests/EHRForce.Tests.csproj; else dotnet build src/EHRForce.csproj; fi

# MariaDB stands in for SQL Server: the schema and the user that Web.config's connection string names.
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb < src/App_Data/EHRForce.sql
mariadb -e "CREATE USER IF NOT EXISTS 'ehrforce'@'127.0.0.1' IDENTIFIED BY 'ehrforce';
            GRANT ALL ON dbo.* TO 'ehrforce'@'127.0.0.1';"

run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $PWD/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
pids=$!
nginx -c "$run/nginx.conf" &
pids="$pids $!"
trap 'kill $pids 2>/dev/null; rm -rf "$run"' EXIT

# The first request compiles the views.
tries=0
until curl -sf -o /dev/null http://127.0.0.1:8080/; do
    [ $((tries += 1)) -lt 120 ] || { echo "the site does not answer"; exit 1; }
    sleep 1
done
echo "EHRForce answers on http://127.0.0.1:8080/"

if [ "$mode" = test ]; then
    mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe" \
        tests/bin/Debug/net48/EHRForce.Tests.dll
else
    wait
fi
