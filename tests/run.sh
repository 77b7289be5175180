#!/bin/bash
# Builds, starts the site as start.sh does, and checks its pages with curl.
cd "$(dirname "$0")/.."
dotnet build src || exit 1
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9001 > /dev/null 2>&1 &
mono_pid=$!
nginx -p "$PWD" -c nginx.conf 2> /dev/null &
nginx_pid=$!
jars=$(mktemp -d)
trap 'kill $nginx_pid $mono_pid; rm -rf "$jars"' EXIT
site=http://127.0.0.1:8080
for i in $(seq 120); do
  curl -sf -o /dev/null "$site/Default.aspx" && break
  sleep 1
done

pass=0 fail=0
# check DESCRIPTION TEXT REGEX [absent]: the extended regex must match TEXT (or, with "absent", must not)
check() {
  grep -qE -- "$3" <<< "$2"; missing=$?
  [ "$4" = absent ] && missing=$((1 - missing))
  if [ $missing = 0 ]; then
    pass=$((pass + 1))
  else
    fail=$((fail + 1)); echo "FAILED: $1"
  fi
}
# get JAR PATH: the page, in the session kept in that cookie jar
get() { curl -s -L -b "$jars/$1" -c "$jars/$1" "$site$2"; }
# link TEXT: the <a> tag of the link with that text on $page
link() { grep -oE "<a [^>]*>$1</a>" <<< "$page"; }
# table: the links of the associations table on $page, in order, on one line
table() { sed -n '/<table>/,/<\/table>/p' <<< "$page" | grep -oE '<a href="[^"]*">[^<]*</a>' | tr -d '\n'; }

# Menu item
page=$(get menu "/Default.aspx?lang=de")
check "current page's item active, lang from the request" "$(link Home)" 'class="MenuItemActive" href="[^"]*Default\.aspx\?lang=de"'
check "other item inactive, lang appended to its query" "$(link Help)" 'class="MenuItemInactive" href="[^"]*Default\.aspx\?topic=help&amp;lang=de"'
check "item without QueryParameter keeps its Href" "$(link Example.org)" 'class="MenuItemInactive" href="http://www\.example\.org/"'
page=$(get menu "/Default.aspx")
check "lang taken from the session" "$(link Home)" 'href="[^"]*Default\.aspx\?lang=de"'
page=$(get fresh "/Default.aspx")
check "no lang anywhere: empty value" "$(link Home)" 'href="[^"]*Default\.aspx\?lang="'

# Associations
check "no associations: no table" "$page" '<table' absent
get assoc "/Default.aspx?label=A&url=a" > /dev/null
page=$(get assoc "/Default.aspx?label=B&url=b&default=1")
check "default in front" "$(table)" '^<a href="[^"]*b">B</a><a href="[^"]*a">A</a>$'
page=$(get assoc "/Default.aspx?label=C&url=c&default=1")
check "newest default first" "$(table)" '^<a href="[^"]*c">C</a><a href="[^"]*b">B</a><a href="[^"]*a">A</a>$'
page=$(get assoc "/Default.aspx?clear=1")
check "cleared: no table" "$page" '<table' absent

# Error page
page=$(get error "/BrandingTemplate/DefaultError.aspx")
check "error page visited directly: its own text, no error" "$(head -1 <<< "$page")" '^<html>$'
check "failed request redirected to the error page" "$(curl -s -D - -o /dev/null "$site/Missing.aspx")" '^Location: .*/BrandingTemplate/DefaultError\.aspx'
page=$(get error "/Missing.aspx")
check "error page shows the error in comments" "$page" '<!-- An Exception occured while trying to evaluate the last Request -->'
check "error page shows the failed URL" "$page" "RawUrl: $site/Missing.aspx"
check "error page shows the exception" "$page" 'System\.Web\.HttpException.*Missing\.aspx.* does not exist'
page=$(get error "/Navigation/x--%3E.aspx")
check "error text HTML-encoded" "$page" 'from the client \(&gt;\)'
check "no raw > in the error text" "$page" 'from the client \(>\)' absent

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
