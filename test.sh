#!/usr/bin/env bash
# Builds the program, the skin library, the stand-ins and the tests, then runs every test under Mono
# (inside Xvfb when there is no display), with HOME a fresh temporary folder so that nothing is written into
# the user's own profile. Ends with a line "N passed, N failed"; exits 1 when a test fails.
set -u
cd "$(dirname "$0")"
dotnet build tests/Neat.Tests/Neat.Tests.csproj -nologo -v q -clp:ErrorsOnly || exit 1
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
out=tests/Neat.Tests/bin/Debug/net48
xml=$(mktemp)
home=$(mktemp -d)
trap 'rm -rf "$home"' EXIT
cmd=(env HOME="$home" MONO_IOMAP=all mono "$runner" "$out/Neat.Tests.dll" -noshadow -parallel none -xml "$xml")
if [ -z "${DISPLAY:-}" ]; then cmd=(xvfb-run -a -s "-screen 0 1280x1024x24" "${cmd[@]}"); fi
"${cmd[@]}"
python3 - "$xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find('assembly')
    p, f = int(a.get('passed')), int(a.get('failed')) + int(a.get('errors', 0))
except Exception:
    p, f = 0, 1
print('%d passed, %d failed' % (p, f))
sys.exit(1 if f or not p else 0)
PY
