#!/usr/bin/env bash
# Starts the update service for this folder: fastcgi-mono-server4 behind nginx, both on loopback.
# Builds nothing; Ctrl-C stops both. Ports: WEBUPDATE_PORT (8080), WEBUPDATE_FASTCGI_PORT (9000).
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
port=${WEBUPDATE_PORT:-8080}
fastcgi_port=${WEBUPDATE_FASTCGI_PORT:-9000}
tmp=$(mktemp -d)
sed -e "s|@TMP@|$tmp|; s|@PORT@|$port|; s|@ROOT@|$root|; s|@FASTCGI_PORT@|$fastcgi_port|" "$root/nginx.conf" > "$tmp/nginx.conf"
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$tmp"; exit' INT TERM EXIT
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:"$fastcgi_port" &
nginx -c "$tmp/nginx.conf" -e stderr &
echo "Update service: http://127.0.0.1:$port/Update.asmx"
wait
