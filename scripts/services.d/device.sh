# The stand-in printer (stubs/Device) on http://<address>:9090 and https://<address>:9091.
# CCA_DEVICE_ADDRESS picks its loopback address (default: the first from 127.0.0.2 on whose ports
# nothing listens yet); CCA_DEVICE_MODEL_NAME and CCA_DEVICE_HOST_NAME are what it says of itself.
# Its https certificate comes from a test authority that this machine trusts (made once), and its
# host name is put beside its address in /etc/hosts, as a printer's name is in an office's DNS.

CCA_TEST_CA=/usr/local/share/ca-certificates/cloudconnectagent-test-ca.crt
CCA_TEST_CA_KEY=/etc/ssl/private/cloudconnectagent-test-ca.key

make_test_ca() {
    [ -f "$CCA_TEST_CA" ] && [ -f "$CCA_TEST_CA_KEY" ] && return 0
    mkdir -p "$(dirname "$CCA_TEST_CA")" "$(dirname "$CCA_TEST_CA_KEY")"
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=CloudConnectAgentApp test CA $(openssl rand -hex 4)" \
        -keyout "$CCA_TEST_CA_KEY" -out "$CCA_TEST_CA" 2>/dev/null || return 1
    chmod 600 "$CCA_TEST_CA_KEY"
    update-ca-certificates >/dev/null 2>&1
}

# port_free <address> <port>: nothing listens there.
port_free() {
    ! (exec 3<>"/dev/tcp/$1/$2") 2>/dev/null
}

start_device() {
    local dir=$1/device address=${CCA_DEVICE_ADDRESS:-} last
    if [ -z "$address" ]; then
        for last in $(seq 2 254); do
            if port_free "127.0.0.$last" 9090 && port_free "127.0.0.$last" 9091; then
                address=127.0.0.$last
                break
            fi
        done
    fi
    export CCA_DEVICE_ADDRESS=$address
    export CCA_DEVICE_HOST_NAME=${CCA_DEVICE_HOST_NAME:-printer-${address//./-}}
    export CCA_DEVICE_MODEL_NAME=${CCA_DEVICE_MODEL_NAME:-KM-T100 MFP}
    mkdir -p "$dir"
    make_test_ca || return 1
    grep -qE "^$address[[:space:]]+$CCA_DEVICE_HOST_NAME\$" /etc/hosts || echo "$address $CCA_DEVICE_HOST_NAME" >> /etc/hosts

    openssl req -newkey rsa:2048 -nodes -subj "/CN=$CCA_DEVICE_HOST_NAME" -keyout "$dir/key.pem" \
        -out "$dir/request.pem" 2>/dev/null || return 1
    printf 'subjectAltName=IP:%s,DNS:%s\nextendedKeyUsage=serverAuth\ncrlDistributionPoints=URI:http://%s:9090/ca.crl\n' \
        "$address" "$CCA_DEVICE_HOST_NAME" "$address" > "$dir/extensions"
    openssl x509 -req -in "$dir/request.pem" -CA "$CCA_TEST_CA" -CAkey "$CCA_TEST_CA_KEY" -set_serial "0x$(openssl rand -hex 8)" \
        -days 30 -extfile "$dir/extensions" -out "$dir/certificate.pem" 2>/dev/null || return 1
    # The service checks revocation: an empty revocation list of the authority, served by the printer.
    : > "$dir/index.txt"
    printf '[ca]\ndefault_ca=test\n[test]\ndatabase=%s/index.txt\ndefault_md=sha256\ndefault_crl_days=30\n' "$dir" > "$dir/ca.conf"
    openssl ca -gencrl -config "$dir/ca.conf" -keyfile "$CCA_TEST_CA_KEY" -cert "$CCA_TEST_CA" 2>/dev/null |
        openssl crl -outform DER -out "$dir/ca.crl" || return 1

    /usr/bin/python3 "$CCA_ROOT/stubs/Device/device.py" --address "$address" --certificate "$dir/certificate.pem" \
        --key "$dir/key.pem" --crl "$dir/ca.crl" --model-name "$CCA_DEVICE_MODEL_NAME" --host-name "$CCA_DEVICE_HOST_NAME" > "$dir/log" 2>&1 &
    CCA_PIDS+=($!)
    local tries
    for tries in $(seq 50); do
        port_free "$address" 9090 || return 0
        sleep 0.1
    done
    echo "the stand-in printer did not start: see $dir/log" >&2
    return 1
}

CCA_STARTERS+=(start_device)
