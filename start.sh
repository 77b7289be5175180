#!/bin/bash
# Builds, then serves src/ with ASP.NET on Mono behind nginx at http://127.0.0.1:8080/
set -e
cd "$(dirname "$0")"
dotnet build src
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9001 &
trap "kill $!" EXIT
nginx -p "$PWD" -c nginx.conf
