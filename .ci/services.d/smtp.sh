#!/usr/bin/env bash
# Loopback SMTP server for the e-mail tests (area net): Python's standard smtpd on
# 127.0.0.1:2525. It accepts every message, offers AUTH PLAIN and keeps each message in the
# Maildir /tmp/cysanor-smtp/Maildir with the envelope and the login it received as X-Sink-*
# headers, so a test can read what arrived. Idempotent: does nothing when the port answers.
set -euo pipefail
PORT=2525
DIR=/tmp/cysanor-smtp
if (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then exit 0; fi
# Debian's python3 (3.11) still has smtpd; it left the standard library in 3.12.
[ -x /usr/bin/python3 ] || { apt-get update -qq && apt-get install -y -qq python3 >/dev/null; }
mkdir -p "$DIR"
cat > "$DIR/smtp_sink.py" <<'EOF'
import warnings
warnings.simplefilter("ignore", DeprecationWarning)
import asyncore, base64, mailbox, sys
import smtpd

smtpd.socket.getfqdn = lambda *a: "localhost"  # no name lookup leaves the machine


class Channel(smtpd.SMTPChannel):
    auth = None

    def smtp_EHLO(self, arg):
        if not arg:
            self.push("501 Syntax: EHLO hostname")
            return
        self._set_rset_state()
        self.seen_greeting = arg
        self.extended_smtp = True
        self.push("250-localhost")
        self.push("250-AUTH PLAIN")
        self.push("250 8BITMIME")

    def smtp_AUTH(self, arg):
        parts = (arg or "").split()
        if len(parts) != 2 or parts[0].upper() != "PLAIN":
            self.push("504 Only AUTH PLAIN with its argument")
            return
        fields = base64.b64decode(parts[1]).decode("utf-8").split("\0")
        self.auth = fields[1] + ":" + fields[2]
        self.push("235 Authentication successful")

    def smtp_DATA(self, arg):
        self.smtp_server.auth = self.auth
        super().smtp_DATA(arg)


class Sink(smtpd.SMTPServer):
    channel_class = Channel
    auth = None

    def process_message(self, peer, mailfrom, rcpttos, data, **kwargs):
        head = "X-Sink-From: %s\r\nX-Sink-To: %s\r\nX-Sink-Auth: %s\r\n" % (
            mailfrom, ",".join(rcpttos), self.auth or "")
        mailbox.Maildir(sys.argv[2], create=True).add(head.encode("utf-8") + data)


Sink(("127.0.0.1", int(sys.argv[1])), None, decode_data=False)
asyncore.loop()
EOF
setsid nohup /usr/bin/python3 "$DIR/smtp_sink.py" "$PORT" "$DIR/Maildir" >"$DIR/server.log" 2>&1 < /dev/null &
for _ in $(seq 50); do
  if (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then exit 0; fi
  sleep 0.2
done
echo "smtp sink did not start; see $DIR/server.log" >&2
exit 1
