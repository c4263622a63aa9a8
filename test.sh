#!/usr/bin/env bash
# Builds everything and runs the tests under Mono, on a virtual display with a window manager.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all MONO_REGISTRY_PATH="$PWD/bin/registry"
xvfb-run -a -s "-screen 0 1280x1024x24" sh -c 'matchbox-window-manager -use_titlebar no & dotnet test ImportExport.slnx "$@" -- RunConfiguration.TestSessionTimeout=1800000' sh "$@"
