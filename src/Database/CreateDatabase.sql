-- Tables of PostgreSqlContext and the rows a fresh install has.
-- The seeded administrator signs in as "admin" with the password "Admin@12345" (PIN 123456).

CREATE TABLE users (
    id uuid PRIMARY KEY,
    authentication_server_id uuid NULL,
    email_address text NOT NULL,
    full_name text NOT NULL,
    password text NULL,
    role integer NOT NULL DEFAULT 1,
    username text NULL,
    pin text NULL,
    salt bytea NULL,
    security_question text NULL,
    security_answer text NULL,
    password_reset_link text NULL,
    password_reset_link_validity timestamp NULL,
    is_lock boolean NOT NULL DEFAULT false,
    failed_login_count integer NOT NULL DEFAULT 0,
    first_failed_login_on timestamp NULL,
    locked_on timestamp NULL,
    failed_answer_count integer NOT NULL DEFAULT 0,
    first_failed_answer_on timestamp NULL,
    is_active boolean NOT NULL DEFAULT true,
    is_first_time_login boolean NOT NULL DEFAULT true,
    is_admin_resetted boolean NOT NULL DEFAULT false,
    data_collection_permission boolean NOT NULL DEFAULT false,
    created_by uuid NOT NULL,
    modified_by uuid NOT NULL,
    created_on timestamp NOT NULL,
    modified_on timestamp NOT NULL,
    ftp_modified_on timestamp NOT NULL
);

CREATE TABLE cloud_service_providers (
    id uuid PRIMARY KEY,
    provider text NOT NULL,
    service_type text NULL,
    scan_to_root boolean NULL,
    client_id text NULL,
    client_secret text NULL,
    redirect_url text NULL,
    modified_by uuid NOT NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE cloud_accounts (
    id uuid PRIMARY KEY,
    user_id uuid NOT NULL,
    cloud_provider_id uuid NOT NULL,
    email_address text NULL,
    full_name text NULL,
    token text NULL,
    vector text NULL,
    is_active boolean NOT NULL,
    is_token_active boolean NOT NULL,
    created_by uuid NOT NULL,
    created_on timestamp NOT NULL,
    modified_by uuid NOT NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE google_items (
    id uuid PRIMARY KEY,
    cloud_account_id uuid NOT NULL,
    item_id text NOT NULL,
    name text NOT NULL,
    mime_type text NULL,
    size text NULL,
    last_modified_on text NULL,
    type text NOT NULL,
    is_shared boolean NOT NULL,
    is_active boolean NOT NULL,
    is_default boolean NOT NULL,
    created_by uuid NOT NULL,
    created_on timestamp NOT NULL,
    modified_by uuid NOT NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE system_information (
    id uuid PRIMARY KEY,
    is_active boolean NOT NULL,
    is_lock boolean NOT NULL,
    failed_login_count integer NOT NULL,
    first_failed_login_on timestamp NULL,
    locked_on timestamp NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE upload_status (
    id uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    cloud_account_id uuid NOT NULL,
    status text NOT NULL,
    response_code text NULL,
    response_message text NULL,
    created_by uuid NOT NULL,
    created_on timestamp NOT NULL,
    modified_by uuid NOT NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE proxy_server (
    id uuid PRIMARY KEY,
    server text NULL,
    port text NULL,
    username text NULL,
    password text NULL,
    modified_by uuid NOT NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE email_configuration (
    id uuid PRIMARY KEY,
    server_name text NULL,
    port integer NULL,
    authentication_protocol text NULL,
    username text NULL,
    password text NULL,
    security text NULL,
    validate_certificate boolean NOT NULL,
    modified_by uuid NOT NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE authentication_server (
    id uuid PRIMARY KEY,
    domain_name text NULL,
    domain_type text NULL,
    security text NULL,
    server_host text NULL,
    server_port integer NULL,
    modified_by uuid NOT NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE setup_property (
    id uuid PRIMARY KEY,
    setup_access integer NOT NULL,
    modified_by uuid NOT NULL,
    modified_on timestamp NOT NULL
);

CREATE TABLE devices (
    id uuid PRIMARY KEY,
    modelname text NOT NULL,
    hostname text NOT NULL,
    device_brand text NOT NULL,
    device_type text NOT NULL,
    is_kca_connected boolean NOT NULL,
    created_by uuid NOT NULL,
    created_on timestamp NOT NULL
);

INSERT INTO users (id, email_address, full_name, password, role, username, pin, salt, is_first_time_login,
                   created_by, modified_by, created_on, modified_on, ftp_modified_on)
VALUES ('00000000-0000-0000-0000-000000000001', 'admin@localhost', 'Administrator',
        '69EA54866F37ECCE9106501493A3491A6012701DAF4BCE6CFAB34B0D8D7F69CAE8AA06ED71E274FF777A32876DF1F4FF80EB27DBD7CF11FA955E8E224DC84151',
        0, 'admin',
        'A1C75966C509B051DE5CF130DC944C810F323C0767C0A0E58EEE469F08FDDBCAD68D667BCC3D157E08AE0261E89C1E4A433000D79AB9E9193AAE0BC2962870C1',
        convert_to('cloudconnectagent-admin-salt', 'UTF8'), false,
        '00000000-0000-0000-0000-000000000001', '00000000-0000-0000-0000-000000000001', now(), now(), now());

INSERT INTO cloud_service_providers (id, provider, service_type, scan_to_root, modified_by, modified_on)
VALUES ('10000000-0000-0000-0000-000000000001', 'GoogleDrive', 'Cloud', false, '00000000-0000-0000-0000-000000000001', now()),
       ('10000000-0000-0000-0000-000000000002', 'Local', 'Local', false, '00000000-0000-0000-0000-000000000001', now());

INSERT INTO system_information (id, is_active, is_lock, failed_login_count, modified_on)
VALUES ('20000000-0000-0000-0000-000000000001', true, false, 0, now());

INSERT INTO setup_property (id, setup_access, modified_by, modified_on)
VALUES ('30000000-0000-0000-0000-000000000001', 0, '00000000-0000-0000-0000-000000000001', now());

INSERT INTO email_configuration (id, validate_certificate, modified_by, modified_on)
VALUES ('40000000-0000-0000-0000-000000000001', false, '00000000-0000-0000-0000-000000000001', now());

INSERT INTO proxy_server (id, modified_by, modified_on)
VALUES ('50000000-0000-0000-0000-000000000001', '00000000-0000-0000-0000-000000000001', now());

INSERT INTO authentication_server (id, modified_by, modified_on)
VALUES ('60000000-0000-0000-0000-000000000001', '00000000-0000-0000-0000-000000000001', now());
