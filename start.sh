#!/usr/bin/env bash
# Builds if needed, starts the authentication server stand-in in the background, runs the client,
# and stops the stand-in when the client exits.
set -e
cd "$(dirname "$0")"
dotnet build Client.sln -nologo -v quiet
mono stubs/AuthServer/bin/Debug/net48/AuthServer.exe &
server=$!
trap 'kill $server' EXIT
MONO_IOMAP=all mono src/bin/Debug/net48/Client.exe
