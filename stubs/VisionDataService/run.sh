#!/usr/bin/env bash
# Stands in for the product's VisionData data service, which is absent here: starts it. Starts
# PostgreSQL 15 (as root), creates the role and database visiondata if missing, loads schema.sql
# (anew: it drops and creates its tables), builds VisionDataService into site/bin and serves site/
# with Debian's mono-fastcgi-server4 behind nginx on http://127.0.0.1:${PORT:-8085}/VisionData.asmx
# until stopped. Callers use SOAP user "vision", password "vision" (site/web.config).
set -euo pipefail
cd "$(dirname "$0")"
here=$(pwd)
site=$here/site
port=${PORT:-8085}
fcgi=$((port + 1))
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
for i in $(seq 1 30); do su postgres -c "psql -tAc 'SELECT 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -v ON_ERROR_STOP=1 -q" <<'SQL'
SELECT 'CREATE ROLE visiondata LOGIN PASSWORD ''visiondata''' WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'visiondata')
\gexec
SELECT 'CREATE DATABASE visiondata OWNER visiondata ENCODING ''UTF8'' TEMPLATE template0' WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'visiondata')
\gexec
SQL
PGPASSWORD=visiondata psql -h 127.0.0.1 -U visiondata -d visiondata -v ON_ERROR_STOP=1 -q -f "$here/schema.sql"
dotnet build "$here/VisionDataService.csproj" -o "$site/bin" -v q -nologo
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
      index VisionData.asmx;
      fastcgi_index VisionData.asmx;
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi &
nginx -c "$run/nginx.conf" -g "daemon off;" &
trap 'kill $(jobs -p) 2>/dev/null || true; rm -rf "$run"' EXIT INT TERM
echo "Serving http://127.0.0.1:$port/VisionData.asmx"
wait
