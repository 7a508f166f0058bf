#!/bin/bash
# Starts the web app on 127.0.0.1: nginx on HTTP_PORT (default 8080) in front of fastcgi-mono-server4 on
# FASTCGI_PORT (default 9080). Build it first (dotnet build); stop it with stop-site.sh and the same HTTP_PORT.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
site="$here/src/EVTAVIA"
http_port=${1:-8080}
fastcgi_port=${2:-9080}
run="${TMPDIR:-/tmp}/evtavia-$http_port"
mkdir -p "$run"
[ -f "$site/bin/EVTAVIA.dll" ] || { echo "build the solution first: $site/bin/EVTAVIA.dll is missing" >&2; exit 1; }

cat > "$run/nginx.conf" <<CONF
daemon on;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log $run/nginx-access.log;
    client_body_temp_path $run/client_body;
    fastcgi_temp_path $run/fastcgi_temp;
    proxy_temp_path $run/proxy_temp;
    uwsgi_temp_path $run/uwsgi_temp;
    scgi_temp_path $run/scgi_temp;
    server {
        listen 127.0.0.1:$http_port;
        root $site;
        location / {
            fastcgi_pass 127.0.0.1:$fastcgi_port;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

export MONO_IOMAP=all
# The licence server's stand-in (stubs/LicenceServer) on wltzcurl1 (Local.config where it names it, else Web.config),
# where that is this machine and nothing listens there yet; stop-site.sh stops the one started here.
setting() { sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" "$site/Local.config" 2>/dev/null | head -n 1 | grep . \
    || sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" "$site/Web.config" | head -n 1; }
licence_url=$(setting wltzcurl1)
licence_host=${licence_url#*://}; licence_host=${licence_host%%/*}
licence_port=${licence_host##*:}; licence_host=${licence_host%:*}
[ "$licence_port" != "$licence_host" ] || licence_port=80
licence_exe="$here/../stubs/LicenceServer/bin/Debug/net48/LicenceServer.exe"
case "$licence_host" in
    127.0.0.1|localhost)
        if ! (exec 3<>"/dev/tcp/127.0.0.1/$licence_port") 2>/dev/null; then
            nohup mono "$licence_exe" "$licence_url" > "$run/licence.log" 2>&1 &
            echo $! > "$run/licence.pid"
        fi ;;
esac
nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fastcgi_port > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf" -p "$run"

# The first request compiles the site; wait until the login page answers.
for _ in $(seq 1 120); do
    if curl -sf -o /dev/null "http://127.0.0.1:$http_port/Login/V_Login"; then
        echo "web app: http://127.0.0.1:$http_port/"
        exit 0
    fi
    sleep 1
done
echo "the web app did not answer; see $run/fastcgi.log" >&2
exit 1
