#!/bin/sh
# Starts the launcher here with its stand-ins: builds it with libuser32.so beside it,
# packs the served folder (the .NET installer stand-in and a pcide zip holding the IDE
# stand-in), starts the update server stand-in on 127.0.0.1, points BaseURL at it and
# runs GarroTix.exe under Mono (under Xvfb unless DISPLAY is set), forwarding the
# arguments. Its state (app, HOME with Mono's registry) stays in $GARROTIX_RUN,
# default /tmp/garrotix: delete that folder for a first start.
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
run=${GARROTIX_RUN:-/tmp/garrotix}
port=${GARROTIX_PORT:-8765}
app=$run/app
mkdir -p "$app" "$run/home" "$run/pack" "$run/served/framework" "$run/served/pcide"

dotnet build "$repo/src/GarroTix.csproj" -nologo -v q -o "$app" >&2
gcc -shared -fPIC -o "$app/libuser32.so" "$repo/stubs/user32.c" -lX11
ln -sf libuser32.so "$app/libUser32.so"   # Form1 names both User32.dll and user32.dll
mcs -nologo -out:"$run/served/framework/1.exe" "$repo/stubs/DotNetInstallerStandIn.cs"
mcs -nologo -target:winexe -r:System.Windows.Forms.dll -out:"$run/pack/blueprint.exe" "$repo/stubs/BlueprintStandIn.cs"
python3 -m zipfile -c "$run/served/pcide/${GARROTIX_IDE_VERSION:-2}.zip" "$run/pack/blueprint.exe"
sed -i "s#key=\"BaseURL\" value=\"[^\"]*\"#key=\"BaseURL\" value=\"http://127.0.0.1:$port/blueprint\"#" "$app/GarroTix.exe.config"

python3 "$repo/stubs/update_server.py" "$run/served" "$port" >"$run/server.log" 2>&1 &
server=$!
trap 'kill $server' EXIT
until grep -q listening "$run/server.log"; do kill -0 $server; sleep 0.2; done

export HOME="$run/home" MONO_REGISTRY_PATH="$run/home/.mono/registry" MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    mono "$app/GarroTix.exe" "$@"
else
    xvfb-run -a mono "$app/GarroTix.exe" "$@"
fi
