#!/usr/bin/env bash
# Builds and starts Neat under Mono with its stand-ins (inside Xvfb when there is no display).
# NEAT_ITUNES_LIBRARY: the iTunes library XML file the iTunes stand-in loads (default: a copy of samples/
# made once in ~/.neat-sample, so that what the program writes back is kept from one start to the next).
# NEAT_LASSO_CATALOGUE: the recordings the AMG.Lasso stand-in knows (default: samples/Lasso.catalogue.tsv).
# The web stand-in (stubs/web) runs in the background while the program runs, reached through http_proxy:
# NEAT_WEB_PORT its port (default 18080), NEAT_COVERS the covers its search pages list (default
# samples/covers), NEAT_UPDATES a folder with version.txt and an installer to announce (default: none, the
# program's own version is announced). Its log: ${TMPDIR:-/tmp}/neat-web.log.
set -u
cd "$(dirname "$0")"
dotnet build 001_Neat/Neat.csproj -nologo -v q -clp:ErrorsOnly || exit 1
dotnet build stubs/web/WebStandIn.csproj -nologo -v q -clp:ErrorsOnly || exit 1
if [ -z "${NEAT_ITUNES_LIBRARY:-}" ]; then
  [ -d ~/.neat-sample ] || cp -r samples ~/.neat-sample
  export NEAT_ITUNES_LIBRARY=~/.neat-sample/Library.xml
fi
export NEAT_LASSO_CATALOGUE="${NEAT_LASSO_CATALOGUE:-$PWD/samples/Lasso.catalogue.tsv}"
export MONO_IOMAP=all
export NEAT_WEB_PORT="${NEAT_WEB_PORT:-18080}" NEAT_COVERS="${NEAT_COVERS:-$PWD/samples/covers}"
NEAT_EXE=$PWD/001_Neat/bin/Debug/net48/Neat.exe mono stubs/web/bin/Debug/net48/WebStandIn.exe >"${TMPDIR:-/tmp}/neat-web.log" 2>&1 &
web=$!
trap 'kill $web 2>/dev/null' EXIT
export http_proxy=http://127.0.0.1:$NEAT_WEB_PORT
cmd=(mono 001_Neat/bin/Debug/net48/Neat.exe "$@")
if [ -z "${DISPLAY:-}" ]; then cmd=(xvfb-run -a -s "-screen 0 1280x900x24" "${cmd[@]}"); fi
"${cmd[@]}"
