#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:$PORT (default 8080) through nginx and
# fastcgi-mono-server4 (on $PORT + 1); stopping this script stops both.
set -e
PORT=${PORT:-8080}
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src" -v q -nologo
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$PORT;
        root $root/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((PORT + 1));
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:$((PORT + 1)) &
nginx -p "$run" -c "$run/nginx.conf" -g 'daemon off;' &
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
echo "Serving http://127.0.0.1:$PORT/"
wait
