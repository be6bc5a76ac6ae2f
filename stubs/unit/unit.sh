#!/bin/sh
# Stand-in for the hardware flight-control unit, on the far end of the pseudo-terminal pair:
# answers the identity command with "FCU <model> <builddate>" from its command line, and prints
# each command it receives, one a line, on standard error.
# Usage: unit.sh withEFIS|withoutEFIS BUILDDATE (yyyyMMdd)
cr=$(printf '\r')
while IFS= read -r command; do
    command=${command%"$cr"}
    printf '%s\n' "$command" >&2
    if [ "$command" = IDENTIFY ]; then
        printf 'FCU %s %s\n' "$1" "$2"
    fi
done
