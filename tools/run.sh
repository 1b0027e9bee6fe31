#!/usr/bin/env bash
# Builds and starts SView5 with the 32-bit Mono (under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")/.."
. tools/env.sh
export PATH="$PWD/stubs:$PATH" # stand-ins (xdg-open, sview5-camera) come first
dotnet build SView5.csproj -nologo -v q
with_display "$MONO32/bin/mono-sgen" --config /etc/mono/config bin/Debug/net48/SView5.exe "$@"
