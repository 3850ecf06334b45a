# OpenLDAP (Debian's slapd): the authentication server for external sign-in.
# Serves the base dc=<CCA_LDAP_DOMAIN parts> with one test user, uid=<CCA_LDAP_USER> directly under it.
# Exports CCA_LDAP_HOST, CCA_LDAP_PORT, CCA_LDAP_DOMAIN, CCA_LDAP_USER_DN, CCA_LDAP_USER and
# CCA_LDAP_PASSWORD: the values to store with PUT api/v1/AuthenticationServer and to sign in with.

export CCA_LDAP_HOST=127.0.0.1
export CCA_LDAP_PORT=${CCA_LDAP_PORT:-3890}
export CCA_LDAP_DOMAIN=${CCA_LDAP_DOMAIN:-localhost}
export CCA_LDAP_USER=${CCA_LDAP_USER:-ldapuser}
export CCA_LDAP_PASSWORD=${CCA_LDAP_PASSWORD:-Ldap@12345}

start_ldap() {
    local dir=$1/ldap base admin_password fresh=false i
    base=dc=${CCA_LDAP_DOMAIN//./,dc=}
    admin_password=$(head -c 12 /dev/urandom | base64)
    export CCA_LDAP_USER_DN="uid=$CCA_LDAP_USER,$base"
    mkdir -p "$dir/data"
    [ -f "$dir/data/data.mdb" ] || fresh=true
    cat > "$dir/slapd.conf" <<EOF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/nis.schema
include /etc/ldap/schema/inetorgperson.schema
# The connection test of AuthenticationServerController binds without choosing a protocol
# version (LDAPv2, as Active Directory accepts); slapd 2.5 takes such a bind only with this.
allow bind_v2
pidfile $dir/slapd.pid
modulepath /usr/lib/ldap
moduleload back_mdb
database mdb
suffix "$base"
rootdn "cn=admin,$base"
rootpw $(slappasswd -s "$admin_password")
directory $dir/data
access to attrs=userPassword by self write by anonymous auth by * none
EOF
    # -d 0 keeps slapd in the foreground, so that its process id is the one started here.
    /usr/sbin/slapd -d 0 -h "ldap://$CCA_LDAP_HOST:$CCA_LDAP_PORT/" -f "$dir/slapd.conf" > "$dir/log" 2>&1 &
    CCA_PIDS+=($!)
    for i in $(seq 50); do
        ldapwhoami -x -H "ldap://$CCA_LDAP_HOST:$CCA_LDAP_PORT/" -D "cn=admin,$base" -w "$admin_password" >/dev/null 2>&1 && break
        sleep 0.1
    done
    $fresh || return 0
    ldapadd -x -H "ldap://$CCA_LDAP_HOST:$CCA_LDAP_PORT/" -D "cn=admin,$base" -w "$admin_password" >/dev/null <<EOF
dn: $base
objectClass: dcObject
objectClass: organization
dc: ${CCA_LDAP_DOMAIN%%.*}
o: $CCA_LDAP_DOMAIN

dn: $CCA_LDAP_USER_DN
objectClass: inetOrgPerson
uid: $CCA_LDAP_USER
cn: $CCA_LDAP_USER
sn: $CCA_LDAP_USER
userPassword: $(slappasswd -s "$CCA_LDAP_PASSWORD")
EOF
}

CCA_STARTERS+=(start_ldap)
