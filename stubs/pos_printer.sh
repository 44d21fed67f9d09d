#!/usr/bin/env bash
# Stands for the serial receipt printer (ESC/POS, as POS_MPT2) on the port that NotFiskalPrinter names.
# start: socat makes a pseudo-terminal, linked at $LANLATRA_PRINTER (default <repo>/run/printer/ttyPOS), for the
# program's SerialPort; the printer end appends every byte it receives to $LANLATRA_PRINTER.bin and answers each
# status query (ESC v) with 0 = ready. stop: ends it.
# Mono's SerialPort sets DTR/RTS through modem ioctls that a pseudo-terminal refuses, so start also writes
# <repo>/run/printer/mono.config, where that one call does nothing: run the program with
# MONO_CONFIG=<repo>/run/printer/mono.config.
set -euo pipefail
dir="$(cd "$(dirname "$0")/.." && pwd)/run/printer"
dev="${LANLATRA_PRINTER:-$dir/ttyPOS}"
case "${1:-}" in
  start)
    mkdir -p "$dir" "$(dirname "$dev")"
    sed 's#^<configuration>#&\n\t<dllmap dll="MonoPosixHelper"><dllentry dll="libMonoPosixHelper.so" name="set_signal" target="is_baud_rate_legal"/></dllmap>#' \
      /etc/mono/config > "$dir/mono.config"
    [ -f "$dev.pid" ] && kill "$(cat "$dev.pid")" 2>/dev/null || true
    : > "$dev.bin"
    socat pty,raw,echo=0,link="$dev" EXEC:"bash $(cd "$(dirname "$0")" && pwd)/pos_printer.sh answer $dev.bin" \
      >"$dev.log" 2>&1 &
    echo $! > "$dev.pid"
    for i in $(seq 50); do [ -e "$dev" ] && break; sleep 0.1; done
    echo "receipt printer on $dev, received bytes in $dev.bin";;
  stop)
    [ -f "$dev.pid" ] && kill "$(cat "$dev.pid")" 2>/dev/null || true
    rm -f "$dev.pid";;
  answer)
    tee -a "$2" | while IFS= read -r -d v x; do [[ $x == *$'\e' ]] && printf '\0'; done;;
  *) echo "usage: $0 start|stop" >&2; exit 2;;
esac
