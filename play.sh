#!/usr/bin/env bash
# Starts the game's server stand-in and the console player together; the player reads commands
# from standard input. PORT and DATA (the player's data folder) may be set.
set -euo pipefail
cd "$(dirname "$0")"
port="${PORT:-8080}"
data="${DATA:-$HOME/.game-player}"
dotnet build -v q stubs/Player/Player.csproj >/dev/null
dotnet build -v q stubs/GameServer/GameServer.csproj >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port "$port" >/dev/null &
server=$!
trap 'kill $server' EXIT
sleep 1
dotnet stubs/Player/bin/Debug/net10.0/Player.dll --server "127.0.0.1:$port" --data "$data"
