#!/bin/bash
# Stops the web app that start-site.sh started on HTTP_PORT (default 8080), and the licence stand-in it started.
http_port=${1:-8080}
run="${TMPDIR:-/tmp}/evtavia-$http_port"
[ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null
[ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null
[ -f "$run/licence.pid" ] && kill "$(cat "$run/licence.pid")" 2>/dev/null
rm -f "$run/nginx.pid" "$run/fastcgi.pid" "$run/licence.pid"
exit 0
