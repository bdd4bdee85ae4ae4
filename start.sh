#!/usr/bin/env bash
# Starts NORBEDOR with its stand-ins (MariaDB for the vendor's server, a CUPS receipt queue, the
# pole display) in the current folder, which holds MyDatabase.sqlite. Needs a display
# (xvfb-run -a bash start.sh on a machine without one). Run as root.
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
bash "$root/stubs/mariadb.sh"
bash "$root/stubs/printer.sh"
bash "$root/stubs/poledisplay.sh"
dotnet build "$root/src/NORBEDOR.csproj" -nologo -v q
bin="$root/src/bin/Debug/net48"
LD_PRELOAD="$bin/libpolemodem.so" exec mono "$bin/NORBEDOR.exe"
