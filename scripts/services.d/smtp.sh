#!/usr/bin/env bash
# The SMTP server that receives the service's mail: Debian's python3-aiosmtpd on loopback, keeping
# each message as a file in <state>/smtp/mail/new/. The SMTP settings are stored through the API
# (PUT api/v1/EmailConfiguration/{accountId}) with server 127.0.0.1 and this port.
# Exports CCA_SMTP_HOST, CCA_SMTP_PORT and CCA_SMTP_MAILDIR, read by the tests.

CCA_SMTP_PORT=${CCA_SMTP_PORT:-2525}

start_smtp() {
    local dir=$1/smtp try
    mkdir -p "$dir"
    /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$CCA_SMTP_PORT" -c aiosmtpd.handlers.Mailbox "$dir/mail" \
        >"$dir/log" 2>&1 &
    CCA_PIDS+=($!)
    for try in $(seq 50); do
        (exec 3<>"/dev/tcp/127.0.0.1/$CCA_SMTP_PORT") 2>/dev/null && break
        sleep 0.1
    done
    export CCA_SMTP_HOST=127.0.0.1 CCA_SMTP_PORT CCA_SMTP_MAILDIR=$dir/mail
    echo "SMTP server on 127.0.0.1:$CCA_SMTP_PORT, mail kept in $CCA_SMTP_MAILDIR/new"
}

CCA_STARTERS+=(start_smtp)
