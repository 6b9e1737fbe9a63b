#!/bin/bash
# The README's start: trusts the localhost certificate (stubs/make-cert.sh, as root), starts the
# replacement of the Places and notification services (stubs/PlacesServer) and runs the example
# (examples/PlacesStart) with the raw push payload given (default ClearTileAndBadge); the server
# stops when the example ends.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
sh "$root/stubs/make-cert.sh"
dotnet build -nologo -v q "$root/stubs/PlacesServer/PlacesServer.csproj" >/dev/null
dotnet build -nologo -v q "$root/examples/PlacesStart/PlacesStart.csproj" >/dev/null
dotnet "$root/stubs/PlacesServer/bin/Debug/net10.0/PlacesServer.dll" &
server=$!
trap 'kill $server' EXIT
for i in $(seq 100); do
    (exec 3<>/dev/tcp/127.0.0.1/9090) 2>/dev/null && break
    kill -0 $server 2>/dev/null || exit 1
    sleep 0.2
done
dotnet "$root/examples/PlacesStart/bin/Debug/net10.0/PlacesStart.dll" "${1:-ClearTileAndBadge}"
