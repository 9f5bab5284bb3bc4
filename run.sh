#!/usr/bin/env bash
# Builds and runs the game (host/) with the game-server stand-in beside it; the server stops when the game ends.
# Commands are read from standard input. The server's port: $GAME_SERVER_PORT (default 5080). The server keeps its
# players in a file beside the save file (the save file's path plus ".server"), so one save file is one player history.
set -euo pipefail
cd "$(dirname "$0")"
port="${GAME_SERVER_PORT:-5080}"
dotnet build host/Host.csproj -nologo -v q >&2
dotnet build stubs/GameServer/GameServer.csproj -nologo -v q >&2
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --urls "http://127.0.0.1:$port" \
    --state "${UNITY_PREFS:-$HOME/.unity-playerprefs}.server" >/dev/null 2>&1 &
server=$!
trap 'kill "$server" 2>/dev/null || true' EXIT
for _ in $(seq 100); do (echo >"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
http_proxy="http://127.0.0.1:$port" dotnet host/bin/Debug/net10.0/Host.dll
