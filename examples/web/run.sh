#!/usr/bin/env bash
# Builds Bramero.Base, copies its assemblies into bin/ and serves this site with Debian's
# mono-fastcgi-server4 behind nginx on http://127.0.0.1:${PORT:-8080}/ until stopped.
set -euo pipefail
cd "$(dirname "$0")"
site=$(pwd)
port=${PORT:-8080}
fcgi=$((port + 1))
dotnet build ../../001_BrameroBase/Bramero.Base.csproj -o bin -v q -nologo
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
      index Default.aspx;
      fastcgi_index Default.aspx;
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
trap 'kill $(jobs -p) 2>/dev/null || true' EXIT INT TERM
echo "Serving http://127.0.0.1:$port/"
wait
