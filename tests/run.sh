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
# check NAME COMMAND...: counts the check as passed when COMMAND succeeds
check() {
    local name=$1; shift
    if "$@"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $name"; fi
}
# has PATTERN...: the page last read, headers included, holds every PATTERN (grep -E)
has() { local p; for p; do grep -qE -- "$p" <<< "$page" || return 1; done; }
lacks() { ! grep -qE -- "$1" <<< "$page"; }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<< "$page"; }
get() { page=$(curl -s -b "$jar" -c "$jar" -D - "$url/$1"); }
# post PATH NAME=VALUE...: posts the form of the page last read, as a browser does
post() {
    local path=$1 f args=(--data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)"); shift
    for f; do args+=(--data-urlencode "$f"); done
    page=$(curl -s -b "$jar" -c "$jar" -D - "${args[@]}" "$url/$path")
}
# signin NAME ROLE: signs in through the login form, then reads /Default.aspx
signin() {
    get frmlogin.aspx
    post frmlogin.aspx "txtUserName=$1" "ddlRole=$2" "btnLogin=Sign In"
    get Default.aspx
}

get Default.aspx
check "no session: sent to the login page" has '^HTTP/1.1 302' '^Location: /frmlogin.aspx'

signin "Asha Rao" Admin
check "Admin: welcome line" has 'Welcome , Asha Rao +\( +Admin +\)'
check "Admin: Master's 13 pages and Reports' 7" test "$(grep -o '<a class="level2"' <<< "$page" | wc -l)" -eq 20
check "Admin: menu links and Sign Out" has '>Master</a>' '>Reports</a>' 'href="MasterForms/frmCustomerMaster.aspx"' \
    'href="Report_Mis_Dashboard.aspx"' '>Sign Out</a>'

signin "Ravi Kumar" "Testing Personnel"
check "staff: welcome line" has 'Welcome , Ravi Kumar +\( +Testing Personnel +\)'
check "staff: Home Page and Sign Out" has 'href="MasterForms/Receivedchallan.aspx">Home Page</a>' '>Sign Out</a>'
check "staff: no Master or Reports items" lacks 'level2|>Master<|>Reports<'

link=$(sed -n "s/.*__doPostBack(&#39;\([^&]*\)&#39;,&#39;\([^&]*\)&#39;)\">Sign Out<.*/__EVENTTARGET=\1 __EVENTARGUMENT=\2/p" <<< "$page")
post Default.aspx $link
check "Sign Out: sent to the login page" has '^HTTP/1.1 302' '^Location: /frmlogin.aspx'
get "$(sed -n 's/^Location: \///p' <<< "$page" | tr -d '\r')"
check "Sign Out: the login page answers" has '^HTTP/1.1 200'
get Default.aspx
check "Sign Out: the session is gone" has '^HTTP/1.1 302' '^Location: /frmlogin.aspx'

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
