#!/usr/bin/env bash
# Starts the stand-in server on free loopback ports and the Player pointed at it; typed commands go to the Player.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/GameServer/GameServer.csproj -v q -nologo >&2
dotnet build stubs/Player/Player.csproj -v q -nologo >&2
exec 3< <(sleep infinity)
coproc SERVER { dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll <&3; }
read -r ports <&"${SERVER[0]}"
echo "server: $ports" >&2
http=$(echo "$ports" | sed -E 's/.*http=([0-9]+).*/\1/')
trap 'kill $SERVER_PID 2>/dev/null || true' EXIT
GAME_SERVER="127.0.0.1:$http" dotnet stubs/Player/bin/Debug/net10.0/Player.dll
