#!/usr/bin/env bash
# Stands in for the Unity player's launcher: builds once, starts the game server stand-in in the
# background on the loopback port of the server list (src/Resources/Configs/ios_service.json), runs
# the player in the foreground (commands on standard input; arguments go to it, e.g. --fb-user 1001)
# and stops the server when the player ends.
set -e
root="$(cd "$(dirname "$0")/../.." && pwd)"
port="$(sed -n 's#.*"url" *: *"http://127\.0\.0\.1:\([0-9][0-9]*\).*#\1#p' "$root/src/Resources/Configs/ios_service.json" | head -n 1)"
if [ -z "$port" ]; then
    echo "start.sh: no http://127.0.0.1:<port> server in src/Resources/Configs/ios_service.json" >&2
    exit 1
fi
dotnet build "$root/stubs/GameServer/GameServer.csproj" -nologo -v q -clp:ErrorsOnly
dotnet build "$root/stubs/Player/Player.csproj" -nologo -v q -clp:ErrorsOnly
rundir="$root/stubs/Player/bin/Debug/net10.0"
# The server's own log goes to GameServer.log in the player's folder, so the terminal shows the player only.
dotnet "$root/stubs/GameServer/bin/Debug/net10.0/GameServer.dll" "$port" > "$rundir/GameServer.log" 2>&1 &
server=$!
trap 'kill "$server" 2>/dev/null; wait "$server" 2>/dev/null || true' EXIT
# The player starts once the server takes connections (at most 10 s).
for i in $(seq 1 100); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
        break
    fi
    if ! kill -0 "$server" 2>/dev/null; then
        echo "start.sh: the game server stand-in did not start" >&2
        exit 1
    fi
    sleep 0.1
done
# The player's working folder (its saved files, PersistentData/) is its build folder.
cd "$rundir"
dotnet Player.dll "$@"
