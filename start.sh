#!/usr/bin/env bash
# Builds and starts Neat under Mono with its stand-ins (inside Xvfb when there is no display).
# NEAT_ITUNES_LIBRARY: the iTunes library XML file the iTunes stand-in loads (default: a copy of samples/
# made once in ~/.neat-sample, so that what the program writes back is kept from one start to the next).
# NEAT_LASSO_CATALOGUE: the recordings the AMG.Lasso stand-in knows (default: samples/Lasso.catalogue.tsv).
set -u
cd "$(dirname "$0")"
dotnet build 001_Neat/Neat.csproj -nologo -v q -clp:ErrorsOnly || exit 1
if [ -z "${NEAT_ITUNES_LIBRARY:-}" ]; then
  [ -d ~/.neat-sample ] || cp -r samples ~/.neat-sample
  export NEAT_ITUNES_LIBRARY=~/.neat-sample/Library.xml
fi
export NEAT_LASSO_CATALOGUE="${NEAT_LASSO_CATALOGUE:-$PWD/samples/Lasso.catalogue.tsv}"
export MONO_IOMAP=all
cmd=(mono 001_Neat/bin/Debug/net48/Neat.exe "$@")
if [ -z "${DISPLAY:-}" ]; then cmd=(xvfb-run -a -s "-screen 0 1280x900x24" "${cmd[@]}"); fi
exec "${cmd[@]}"
