-- prosody for the XMPP tests (ProsodyFixture fills in @DIR@ and @PORT@): one virtual host on this
-- machine, multi-user chat under chatrooms.localhost, loopback only, plain authentication
-- without TLS, the users of groups.txt in each other's rosters.
data_path = "@DIR@/data"
certificates = "@DIR@/data"
log = { info = "@DIR@/prosody.log" }
interfaces = { "127.0.0.1" }
c2s_ports = { @PORT@ }
c2s_direct_tls_ports = { }
legacy_ssl_ports = { }
c2s_require_encryption = false
allow_unencrypted_plain_auth = true
authentication = "internal_plain"
modules_enabled = { "roster", "saslauth", "disco", "ping", "groups" }
modules_disabled = { "s2s", "posix" }
groups_file = "@DIR@/groups.txt"

VirtualHost "localhost"

Component "chatrooms.localhost" "muc"
