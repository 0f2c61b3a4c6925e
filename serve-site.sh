#!/usr/bin/env bash
# Serves an ASP.NET site folder (its assemblies in bin/) with Debian's mono-fastcgi-server4 behind
# nginx on http://127.0.0.1:PORT/ until stopped: serve-site.sh SITE PORT INDEX. nginx runs with its
# own configuration, pid and logs in a temporary folder; fastcgi listens on PORT+1.
set -euo pipefail
site=$(cd "$1" && pwd)
port=$2
index=$3
fcgi=$((port + 1))
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log $run/access.log;
  client_body_temp_path $run;
  fastcgi_temp_path $run;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      index $index;
      fastcgi_index $index;
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi &
nginx -c "$run/nginx.conf" -g "daemon off;" &
trap 'kill $(jobs -p) 2>/dev/null || true; rm -rf "$run"' EXIT INT TERM
echo "Serving http://127.0.0.1:$port/$index"
wait
