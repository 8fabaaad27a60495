#!/usr/bin/env bash
# Builds AllaDor and starts it: the stand-in CRM servers on 127.0.0.1:5080, the web app under
# fastcgi-mono-server4 (127.0.0.1:9000) behind nginx on http://127.0.0.1:8080/. Ctrl-C stops all.
set -euo pipefail
cd "$(dirname "$0")"
root="$PWD"
run="$root/.run"
mkdir -p "$run"
dotnet build AllaDor.slnx
trap 'kill $(jobs -p) 2>/dev/null; nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true' EXIT
mono stubs/StandIn/bin/Debug/net48/StandIn.exe http://127.0.0.1:5080/ &
fastcgi-mono-server4 /applications=/:"$root/AllaDor/src" /socket=tcp:127.0.0.1:9000 &
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run/client_body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:8080;
    root $root/AllaDor/src;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
echo "AllaDor answers at http://127.0.0.1:8080/ (e.g. http://127.0.0.1:8080/rest/checkalias?alias=excelquote)"
nginx -c "$run/nginx.conf" &
wait
