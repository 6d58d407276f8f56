#!/bin/sh
# Builds POSConfig, prepares MariaDB and the two .db files (keeping what exists), the CUPS printers and the
# stand-ins (receipt printer on 127.0.0.1:9100, net-order server on 127.0.0.1:8088), puts stubs/ on PATH
# and runs the program on the display it is given:  xvfb-run -a ./start.sh  (or ./start.sh on a desktop)
set -e
cd "$(dirname "$0")"
dotnet build src/POSConfig.csproj -v q -nologo
sh db/setup.sh
sh printers.sh
out=src/bin/Debug/net48
pgrep -f stubs/printer.py >/dev/null || python3 stubs/printer.py "$out/printer.bin" &
pgrep -f stubs/netorder.py >/dev/null || python3 stubs/netorder.py stubs/netorder.json "$out/netorder" &
PATH="$PWD/stubs:$PATH"
cd "$out"
exec mono POSConfig.exe
