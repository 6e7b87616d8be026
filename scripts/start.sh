#!/bin/bash
# Serves the site on http://127.0.0.1:8080/ until stopped: installs and prepares what is missing,
# builds, and runs fastcgi-mono-server4 (the ASP.NET host on Mono) behind nginx.
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh extjs
dotnet build ExtJs.sln
mkdir -p ExtJs.WebSite/src/Upload/Image
fastcgi-mono-server4 /applications=/:"$PWD/ExtJs.WebSite/src" /socket=tcp:127.0.0.1:9000 &
trap "kill $!" EXIT
nginx -p "$PWD/" -c scripts/nginx.conf -g 'daemon off;'
