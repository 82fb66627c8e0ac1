#!/bin/bash
# Builds the suite (Calbelia.sln) and runs the tests under Mono inside Xvfb.
# Extra arguments go to xunit.console (for example: -class Calbelia.Tests.CompressionTests).
cd "$(dirname "$0")/.."
# The runners below share one Xvfb display: a server that one of them starts on demand outlives it, and would end
# with that runner's display.
if [ -z "$TESTS_DISPLAY" ]; then
    dotnet build Calbelia.sln -nologo -v q -clp:ErrorsOnly || exit 1
    TESTS_DISPLAY=1 exec xvfb-run -a -s "-screen 0 1280x1024x24" bash "$0" "$@"
fi
PACKAGES=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
RUNNER="$PACKAGES/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# Mono's X input method is not safe across the UI threads of one process (the device engine shows each dialog on a
# thread of its own): off, as no test types through an input method.
export MONO_WINFORMS_XIM_STYLE=disabled
OUT=$(mktemp)
status=0
run() {
    timeout 1500 mono "$RUNNER" bin/Calbelia.Tests.dll -noappdomain -noshadow "$@" >> $OUT 2>&1 || status=1
    # The short-living servers a runner started (access manager, settings engine) end about 17 s after their
    # last client: the next runner must not reach one that is ending.
    for i in $(seq 60); do pgrep -f "$PWD/bin/.*\.Server\.exe" >/dev/null || break; sleep 1; done
}
# Each program is a process of its own, and its window registers its commands in the process-wide
# command manager: the tests of each program run in a runner process of their own.
PROGRAMS="OrganizerTests EditorTests TextConverterTests PenSettingsTests TrayDeviceEngineTests"
if [ $# -gt 0 ]; then
    run "$@"
else
    OTHERS=""
    for c in $PROGRAMS; do run -class Calbelia.Tests.$c; OTHERS="$OTHERS -noclass Calbelia.Tests.$c"; done
    run $OTHERS
fi
cat $OUT
# One closing line 'N passed, N failed' from the runner's summary.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' $OUT |
    awk '{ t += $1; e += $2; f += $3; k += $4 } END { printf "%d passed, %d failed, %d skipped\n", t - e - f - k, e + f, k }'
exit $status
