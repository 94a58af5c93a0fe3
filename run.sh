#!/usr/bin/env bash
# Starts the page: PostgreSQL (role, database and db/schema.sql when missing), the build,
# fastcgi-mono-server4 on src/ and nginx on 127.0.0.1:8080. Stays until stopped.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
run=${RUN_DIR:-/tmp/tsbficEntrustParaT}
mkdir -p "$run"

service postgresql start >/dev/null
until pg_isready -q -h localhost; do sleep 1; done
pg() { runuser -u postgres -- psql -qtAc "$1"; }
[ -n "$(pg "SELECT 1 FROM pg_roles WHERE rolname='tsbfic'")" ] || pg "CREATE ROLE tsbfic LOGIN PASSWORD 'tsbfic'"
[ -n "$(pg "SELECT 1 FROM pg_database WHERE datname='tsbfic'")" ] || pg "CREATE DATABASE tsbfic OWNER tsbfic"
PGPASSWORD=tsbfic PGOPTIONS="-c client_min_messages=warning" psql -q -h localhost -U tsbfic -d tsbfic -v ON_ERROR_STOP=1 -f "$root/db/schema.sql"

dotnet build "$root/src/tsbficEntrustParaT.Web.csproj" -nologo -v q

cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    server {
        listen 127.0.0.1:8080;
        root $root/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9108;
        }
    }
}
CONF

fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9108 /loglevels=Standard /logfile="$run/fastcgi.log" &
fastcgi=$!
nginx -c "$run/nginx.conf" -g 'daemon off;' &
web=$!
trap 'kill $web $fastcgi 2>/dev/null; wait' EXIT INT TERM
echo "Serving on http://127.0.0.1:8080/ (Ctrl-C stops)"
wait
