#!/bin/sh
# Installs the screen saver stand-in (as root) at the paths that MainForm starts under Mono, whose
# System and Program Files folders are empty: /MovieScreenSaver.scr and
# /MovieScreenSaver/ChildWindowMovieScreenSaver.exe.
set -e
standin="$(dirname "$0")/screensaver-standin.sh"
install -D -m 755 "$standin" /MovieScreenSaver.scr
install -D -m 755 "$standin" /MovieScreenSaver/ChildWindowMovieScreenSaver.exe
