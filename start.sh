#!/usr/bin/env bash
# Starts the sales order page UID02803A on 127.0.0.1: builds, creates the database from db/ when it is missing,
# runs fastcgi-mono-server4 behind nginx in the foreground (Ctrl-C stops both).
# Settings: PORT (the page, 8080), FCGI_PORT (between nginx and Mono, 9000).
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
ROOT=$PWD/web
RUN=${TMPDIR:-/tmp}/ixlelin-$PORT

dotnet build src/Ixlelin.csproj -c Release -o web/bin -nologo -v quiet
mkdir -p web/App_Data "$RUN"
if [ ! -f web/App_Data/ixlelin.db ]; then
    cat db/*.sql | sqlite3 web/App_Data/ixlelin.db > /dev/null
fi

cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF

fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:"$FCGI_PORT" /printlog=false &
FCGI=$!
trap 'kill $FCGI 2>/dev/null' EXIT
LIVE_BLOCK=$(sqlite3 web/App_Data/ixlelin.db "SELECT LIVE_BLOCK FROM ZZLIVEBLOCK LIMIT 1")
echo "UID02803A: http://127.0.0.1:$PORT/UID02803A.ashx?ZZLiveBlock=$LIVE_BLOCK"
nginx -p "$RUN" -c "$RUN/nginx.conf"
