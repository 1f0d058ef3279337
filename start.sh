#!/usr/bin/env bash
# Serves src/ at http://127.0.0.1:8080/Default.aspx: mono-fastcgi-server4 runs the pages, nginx passes HTTP to it.
# Both stop when this script ends; their pid and logs go to a temporary folder.
root=$(cd "$(dirname "$0")" && pwd)
run=$(mktemp -d)
trap 'kill $mono $web 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit' INT TERM
fastcgi-mono-server4 --applications=/:"$root/src" --socket=tcp:127.0.0.1:9000 &
mono=$!
nginx -p "$run/" -e "$run/error.log" -c "$root/nginx.conf" &
web=$!
wait
