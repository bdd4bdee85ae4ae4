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
run() {
    LD_PRELOAD="$bin/libpolemodem.so" xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe" \
        NORBEDOR.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee /tmp/norbedor-tests.log
    status=${PIPESTATUS[0]}
}
set +e
run "$@"
# Debian's libgdiplus draws text with pango, which is not safe from two threads at once, and the
# program shows message boxes from its background workers: now and then that corrupts the heap and
# Mono aborts. Such a run, and only such a run, is made once more.
if grep -aq 'Native Crash Reporting\|corrupted double-linked list' /tmp/norbedor-tests.log; then
    echo "Mono hit a native heap fault (see above); running the tests once more"
    run "$@"
fi
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/norbedor-tests.log | tail -1)
if [ -n "$summary" ]; then
    read -r total errors failed skipped <<< "$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
    echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
fi
exit "$status"
