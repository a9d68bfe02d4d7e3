#!/usr/bin/env bash
# Starts the ad server stand-in on 127.0.0.1:8090, then the example, which reaches it through
# http_proxy and reads its commands from standard input.
set -e
cd "$(dirname "$0")/.."
dotnet build -v q stubs/AdServer >/dev/null
dotnet build -v q example >/dev/null
dotnet stubs/AdServer/bin/Debug/net10.0/AdServer.dll 8090 >/dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/8090) 2>/dev/null; do sleep 0.2; done
http_proxy=http://127.0.0.1:8090 dotnet example/bin/Debug/net10.0/Example.dll
