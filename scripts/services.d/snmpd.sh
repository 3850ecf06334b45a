# Two SNMP agents (Debian's snmpd) on loopback for network discovery: a printer, with the model name
# CCA_SNMP_MODEL_NAME (default "KM-T200 P200") and host name CCA_SNMP_HOST_NAME (default snmp-printer)
# on 127.0.0.1:161 (or CCA_SNMP_PORT, or a free port when 161 is taken), and a device that is no
# printer (CCA_SNMP_OTHER_MODEL_NAME) on a free port. COLUMBUS_SNMP_TARGETS names both for the
# Columbus stand-in.

# free_udp_port <address> [<port>]: the port if nothing has it, else one that nothing has.
free_udp_port() {
    /usr/bin/python3 - "$@" <<'EOF'
import socket, sys
s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
try:
    s.bind((sys.argv[1], int(sys.argv[2]) if len(sys.argv) > 2 else 0))
except OSError:
    s.bind((sys.argv[1], 0))
print(s.getsockname()[1])
EOF
}

# start_snmp_agent <folder> <port> <model name> <host name>
start_snmp_agent() {
    mkdir -p "$1"
    printf 'agentAddress udp:127.0.0.1:%s\nrocommunity public 127.0.0.0/8\nsysDescr %s\nsysName %s\n' "$2" "$3" "$4" > "$1/snmpd.conf"
    SNMP_PERSISTENT_DIR=$1 MIBS= /usr/sbin/snmpd -f -C -c "$1/snmpd.conf" -Lf "$1/log" > /dev/null 2>&1 &
    CCA_PIDS+=($!)
    local tries
    for tries in $(seq 50); do
        MIBS= snmpget -v2c -c public -t 0.2 -r 0 "127.0.0.1:$2" 1.3.6.1.2.1.1.5.0 > /dev/null 2>&1 && return 0
        sleep 0.1
    done
    echo "snmpd did not start: see $1/log" >&2
    return 1
}

start_snmpd() {
    export CCA_SNMP_PORT=${CCA_SNMP_PORT:-$(free_udp_port 127.0.0.1 161)}
    export CCA_SNMP_MODEL_NAME=${CCA_SNMP_MODEL_NAME:-KM-T200 P200}
    export CCA_SNMP_HOST_NAME=${CCA_SNMP_HOST_NAME:-snmp-printer}
    export CCA_SNMP_OTHER_MODEL_NAME=${CCA_SNMP_OTHER_MODEL_NAME:-Network switch}
    local other_port
    other_port=$(free_udp_port 127.0.0.1)
    start_snmp_agent "$1/snmpd" "$CCA_SNMP_PORT" "$CCA_SNMP_MODEL_NAME" "$CCA_SNMP_HOST_NAME" || return 1
    start_snmp_agent "$1/snmpd-other" "$other_port" "$CCA_SNMP_OTHER_MODEL_NAME" snmp-other || return 1
    export COLUMBUS_SNMP_TARGETS="127.0.0.1:$CCA_SNMP_PORT 127.0.0.1:$other_port"
}

CCA_STARTERS+=(start_snmpd)
