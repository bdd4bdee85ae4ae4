#!/bin/sh
# Stand-in for the customer pole display (2 x 20 characters): a socat pseudo-terminal pair. The
# program opens the end at PORT (App.config's PoleDisplayPort); every byte it writes is appended
# to OUT at the other end. Start the program with LD_PRELOAD=<bin>/libpolemodem.so (built from
# stubs/polemodem.c beside NORBEDOR.exe) so that Mono's SerialPort can open the pty.
PORT=${1:-/tmp/norbedor-pole}
OUT=${2:-/tmp/norbedor-pole.out}
if [ -e "$PORT" ] && pgrep -f "socat -u PTY,link=$PORT," >/dev/null; then
    exit 0
fi
rm -f "$PORT"
setsid socat -u PTY,link="$PORT",rawer OPEN:"$OUT",creat,append >/dev/null 2>&1 < /dev/null &
for i in $(seq 50); do [ -e "$PORT" ] && break; sleep 0.1; done
# Keeps the terminal end open between the program's writes, so socat does not stop when it closes.
setsid sleep infinity < "$PORT" >/dev/null 2>&1 &
