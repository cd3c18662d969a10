#!/bin/sh
# STAND-IN for Adobe Acrobat's command-line printing and for the printer (neither is here):
# takes the program's  /t "<pdf>" "<printer>"  and puts the PDF into the spool folder named for
# the printer: ${EVNOVEX_SPOOL:-$HOME/evnovex-spool}/<printer> ("default" for no name).
# Registered where the program looks for Acrobat (HKCR\acrobat\DefaultIcon) by stubs/start.sh.
[ "$1" = "/t" ] || exit 1
pdf=$(printf '%s' "$2" | tr '\\' '/')
printer=${3:-default}
spool="${EVNOVEX_SPOOL:-$HOME/evnovex-spool}/$printer"
mkdir -p "$spool" && cp "$pdf" "$spool/"
