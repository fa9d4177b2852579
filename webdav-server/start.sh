#!/usr/bin/env bash
# Starts the WebDAV server: start.sh DIR PORT USER PASSWORD [FOLDER...]
# Files are kept in DIR/data (each FOLDER made there first); "start.sh DIR stop" stops it.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
export WEBDAV_DIR="$(mkdir -p "$1" && cd "$1" && pwd)"
if [ "$2" = "stop" ]; then
    [ -f "$WEBDAV_DIR/httpd.pid" ] && kill "$(cat "$WEBDAV_DIR/httpd.pid")" 2>/dev/null || true
    exit 0
fi
export WEBDAV_PORT="$2"
mkdir -p "$WEBDAV_DIR/data"
for folder in "${@:5}"; do mkdir -p "$WEBDAV_DIR/data/$folder"; done
htpasswd -bc "$WEBDAV_DIR/htpasswd" "$3" "$4" 2>/dev/null
if [ "$(id -u)" = 0 ]; then
    export WEBDAV_RUN_USER=www-data WEBDAV_RUN_GROUP=www-data
    chown -R www-data:www-data "$WEBDAV_DIR"
else
    export WEBDAV_RUN_USER="$(id -un)" WEBDAV_RUN_GROUP="$(id -gn)"
fi
/usr/sbin/apache2 -f "$here/httpd.conf" -k start
