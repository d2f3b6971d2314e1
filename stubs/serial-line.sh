#!/usr/bin/env bash
# Stand-in for the serial hardware: runs a command with a serial line /dev/ttyUSB0 whose other end is
# the Snap Signal device stand-in (stubs/SnapDevice), and passes on the command's exit status.
#   bash stubs/serial-line.sh [stand-in options] -- command [args...]
# Stand-in options: --slave ID (1), --echo, --part N (70001), --block N (128), --firmware FILE, --eeprom FILE.
# socat makes the pty pair; the command runs in its own mount namespace with a tmpfs over /sys/class/tty
# holding ttyUSB0/device/tty, which is what SerialPort.GetPortNames() looks for.
set -euo pipefail
here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
opts=()
while [ $# -gt 0 ] && [ "$1" != "--" ]; do opts+=("$1"); shift; done
[ $# -gt 1 ] || { sed -n 4,5p "${BASH_SOURCE[0]}" | cut -c3- >&2; exit 2; }
shift

if ! command -v socat >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq socat >/dev/null
fi

# One line at a time on this machine: a second run waits for the first.
exec 9>/tmp/serial-line.lock
flock 9
if [ -e /dev/ttyUSB0 ] && [ ! -L /dev/ttyUSB0 ]; then
    echo "serial-line: /dev/ttyUSB0 is a real device here; not replacing it" >&2; exit 1
fi

work=$(mktemp -d)
socat_pid=""
device_pid=""
cleanup() {
    [ -z "$device_pid" ] || { kill "$device_pid" 2>/dev/null || true; wait "$device_pid" 2>/dev/null || true; }
    [ -z "$socat_pid" ] || { kill "$socat_pid" 2>/dev/null || true; wait "$socat_pid" 2>/dev/null || true; }
    rm -rf "$work"
}
trap cleanup EXIT
trap 'exit 130' INT TERM

dotnet build "$here/SnapDevice/SnapDevice.csproj" -o "$work/bin" --disable-build-servers >"$work/build.log" 2>&1 9>&- \
    || { cat "$work/build.log" >&2; exit 1; }

socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0,link="$work/device" 2>"$work/socat.log" 9>&- &
socat_pid=$!
for _ in $(seq 100); do [ -e /dev/ttyUSB0 ] && [ -e "$work/device" ] && break; sleep 0.05; done

dotnet "$work/bin/SnapDevice.dll" --port "$work/device" "${opts[@]}" >"$work/device.log" 9>&- &
device_pid=$!
until grep -q ready "$work/device.log"; do
    kill -0 "$device_pid" 2>/dev/null || { cat "$work/device.log" "$work/socat.log" >&2; exit 1; }
    sleep 0.1
done

status=0
unshare -m bash -c 'mount -t tmpfs serial-line /sys/class/tty && mkdir -p /sys/class/tty/ttyUSB0/device/tty && exec "$@"' serial-line "$@" 9>&- || status=$?
exit $status
