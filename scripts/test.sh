#!/usr/bin/env bash
# Builds and runs the tests: starts the servers they need on loopback in a temporary folder,
# runs "dotnet test" with any arguments given, then stops the servers.
set -u
# A TCP port on loopback that nothing has.
free_port() {
    python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])'
}
# Ports of their own, so that a test run can go beside a running service.
export CCA_PG_PORT=${CCA_PG_PORT:-$(free_port)}
export CCA_LDAP_PORT=${CCA_LDAP_PORT:-$(free_port)}
export CCA_SMTP_PORT=${CCA_SMTP_PORT:-$(free_port)}
source "$(dirname "$0")/services.sh"
state=$(mktemp -d /tmp/cca-test.XXXXXX)
chmod 755 "$state"
trap 'stop_services; rm -rf "$state"' EXIT
start_services "$state" || exit 1
cd "$CCA_ROOT" && dotnet test CloudConnectAgentApp.sln "$@"
