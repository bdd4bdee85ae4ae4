#!/usr/bin/env bash
# Builds NORBEDOR and its tests, starts the stand-ins (MariaDB, the CUPS receipt queue, the pole
# display) and runs the tests under Xvfb with Mono. Run as root from anywhere.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
bash "$root/stubs/mariadb.sh"
bash "$root/stubs/printer.sh"
bash "$root/stubs/poledisplay.sh"
dotnet build "$root/tests/NORBEDOR.Tests/NORBEDOR.Tests.csproj" -nologo -v q
bin="$root/tests/NORBEDOR.Tests/bin/Debug/net48"
packages="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')"
cd "$bin"
set +e
LD_PRELOAD="$bin/libpolemodem.so" xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe" \
    NORBEDOR.Tests.dll -noshadow -parallel none "$@" | tee /tmp/norbedor-tests.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/norbedor-tests.log | tail -1)
if [ -n "$summary" ]; then
    read -r total errors failed skipped <<< "$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
    echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
fi
exit "$status"
