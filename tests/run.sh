#!/usr/bin/env bash
# Starts the site with ../start.sh, checks its pages over HTTP as a browser reads them, and stops it.
cd "$(dirname "$0")/.." || exit 2
url=http://127.0.0.1:8080
jar=$(mktemp)
./start.sh >/dev/null 2>&1 &
site=$!
trap 'kill $site; wait $site; rm -f "$jar"' EXIT
for i in $(seq 60); do
    case $(curl -s -o /dev/null -w '%{http_code}' $url/Default.aspx) in 000|502) sleep 1;; *) break;; esac
done
passed=0 failed=0
# check NAME PATTERN...: the page last read holds every PATTERN (grep -E)
check() {
    local name=$1 p; shift
    for p; do grep -qE -- "$p" <<< "$page" || { failed=$((failed + 1)); echo "FAIL: $name: no $p"; return; }; done
    passed=$((passed + 1))
}
get() { page=$(curl -s -b "$jar" -c "$jar" -D - "$url/$1"); }

get Default.aspx
check "no session: sent to the login page" '^HTTP/1.1 302' '^Location: /frmlogin.aspx'

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
