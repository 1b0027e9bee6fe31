# The 32-bit Mono that tools/install.sh lays out; sourced by tools/run.sh and tools/test.sh.
MONO32=${MONO32:-/opt/mono32}
export LD_LIBRARY_PATH="$MONO32/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
mono32() { "$MONO32/bin/mono-sgen" --config /etc/mono/config "$@"; }
# Runs a command under Xvfb when there is no display.
with_display() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a -s "-screen 0 1280x1024x24" "$@"; fi; }
