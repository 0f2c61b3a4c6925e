#!/usr/bin/env bash
# Builds Bramero.Base, copies its assemblies into bin/ and serves this site with Debian's
# mono-fastcgi-server4 behind nginx on http://127.0.0.1:${PORT:-8080}/ until stopped.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ../../001_BrameroBase/Bramero.Base.csproj -o bin -v q -nologo
exec ../../serve-site.sh . "${PORT:-8080}" Default.aspx
