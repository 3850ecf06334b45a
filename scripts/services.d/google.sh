# The Google stand-in (stubs/GoogleApis): sign-in, Drive v3 and GA4 collect on loopback, keeping its
# data in <state>/google. CCA_GOOGLE_PORT picks its port (default: any free one).
# Exports CCA_GOOGLE_URL, which points the service's Google addresses at it (read by the service and
# the tests), and CCA_GOOGLE_DATA, its data folder (read by the tests).

start_google() {
    local dir=$1/google i
    mkdir -p "$dir"
    rm -f "$dir/port"
    /usr/bin/python3 "$CCA_ROOT/stubs/GoogleApis/google_apis.py" --data "$dir" --port "${CCA_GOOGLE_PORT:-0}" \
        >"$dir/log" 2>&1 &
    CCA_PIDS+=($!)
    for i in $(seq 50); do
        [ -s "$dir/port" ] && break
        sleep 0.1
    done
    [ -s "$dir/port" ] || { echo "Google stand-in did not start: see $dir/log" >&2; return 1; }
    export CCA_GOOGLE_URL="http://127.0.0.1:$(cat "$dir/port")" CCA_GOOGLE_DATA=$dir
    echo "Google stand-in on $CCA_GOOGLE_URL, data in $CCA_GOOGLE_DATA"
}

CCA_STARTERS+=(start_google)
