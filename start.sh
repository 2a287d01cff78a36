#!/usr/bin/env bash
# The program's start: builds, makes the database when missing, starts the SMTP receiver and the
# web host on http://127.0.0.1:8080 and serves until Ctrl-C. Given a command, such as
# "bash start.sh dotnet test tests/Tests.csproj", it runs that instead and stops what it started.
set -u
cd "$(dirname "$0")"
ROOT=$PWD
DATA=$ROOT/web/App_Data
dotnet build EnterpriseApplications.sln -nologo -v q || exit 1
mkdir -p "$DATA/nginx"
[ -f "$DATA/IWebWF.db" ] || cat CyreTia.DAL/IWebWF.sql stubs/VacationRequests.sql | sqlite3 "$DATA/IWebWF.db" || exit 1

pids=()
stop() { kill "${pids[@]}" 2>/dev/null; wait; }
trap 'stop; exit 130' INT TERM

/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$DATA/Mail" & pids+=($!)
fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:9000 > "$DATA/fastcgi.log" 2>&1 & pids+=($!)
cat > "$DATA/nginx/nginx.conf" <<EOF
daemon off;
pid $DATA/nginx/nginx.pid;
error_log $DATA/nginx/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $DATA/nginx/body;
    fastcgi_temp_path $DATA/nginx/fastcgi;
    proxy_temp_path $DATA/nginx/proxy;
    uwsgi_temp_path $DATA/nginx/uwsgi;
    scgi_temp_path $DATA/nginx/scgi;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/web;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
EOF
nginx -e "$DATA/nginx/error.log" -c "$DATA/nginx/nginx.conf" & pids+=($!)

for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Workflow_WebService.asmx && break
    sleep 1
done
echo "serving on http://127.0.0.1:8080 (mail in $DATA/Mail/new)"

if [ $# -gt 0 ]; then
    "$@"; rc=$?
    stop
    exit $rc
fi
wait
