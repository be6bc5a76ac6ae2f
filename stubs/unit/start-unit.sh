#!/bin/sh
# Stand-in for the hardware flight-control unit: a socat pseudo-terminal pair whose port end is
# /dev/ttyUSB0 (needs root), with unit.sh on the other end. Stop it to unplug the unit.
# Usage: start-unit.sh withEFIS|withoutEFIS BUILDDATE (yyyyMMdd)
here=$(cd "$(dirname "$0")" && pwd)
exec socat pty,link=/dev/ttyUSB0,raw,echo=0 EXEC:"sh $here/unit.sh $1 $2"
