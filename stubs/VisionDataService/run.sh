#!/usr/bin/env bash
# Stands in for the product's VisionData data service, which is absent here: starts it. Starts
# PostgreSQL 15 (as root), creates the role and database visiondata if missing, loads schema.sql
# (anew: it drops and creates its tables), builds VisionDataService into site/bin and serves site/
# with Debian's mono-fastcgi-server4 behind nginx on http://127.0.0.1:${PORT:-8085}/VisionData.asmx
# until stopped. Callers use SOAP user "vision", password "vision" (site/web.config).
set -euo pipefail
cd "$(dirname "$0")"
here=$(pwd)
port=${PORT:-8085}
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
for i in $(seq 1 30); do su postgres -c "psql -tAc 'SELECT 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -v ON_ERROR_STOP=1 -q" <<'SQL'
SELECT 'CREATE ROLE visiondata LOGIN PASSWORD ''visiondata''' WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'visiondata')
\gexec
SELECT 'CREATE DATABASE visiondata OWNER visiondata ENCODING ''UTF8'' TEMPLATE template0' WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'visiondata')
\gexec
SQL
PGPASSWORD=visiondata psql -h 127.0.0.1 -U visiondata -d visiondata -v ON_ERROR_STOP=1 -q -f "$here/schema.sql"
dotnet build "$here/VisionDataService.csproj" -o "$here/site/bin" -v q -nologo
exec ../../serve-site.sh site "$port" VisionData.asmx
