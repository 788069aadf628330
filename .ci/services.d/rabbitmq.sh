#!/usr/bin/env bash
# RabbitMQ broker on 127.0.0.1:5672 for the message queue tests (area net): Mono's
# System.Messaging goes to it through its default provider, Mono.Messaging.RabbitMQ (user guest,
# which RabbitMQ lets in from loopback only). Installs Debian's rabbitmq-server when missing and
# starts one node bound to loopback (AMQP, epmd and the node's own port). Idempotent: does nothing
# when the port answers.
set -euo pipefail
PORT=5672
if (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then exit 0; fi
if ! command -v rabbitmq-server >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq rabbitmq-server >/dev/null
fi
export RABBITMQ_NODENAME=rabbit@localhost
export RABBITMQ_NODE_IP_ADDRESS=127.0.0.1
export RABBITMQ_NODE_PORT=$PORT
export ERL_EPMD_ADDRESS=127.0.0.1
export RABBITMQ_SERVER_ADDITIONAL_ERL_ARGS="-kernel inet_dist_use_interface {127,0,0,1}"
mkdir -p /tmp/cysanor-rabbitmq
setsid nohup rabbitmq-server >/tmp/cysanor-rabbitmq/server.log 2>&1 < /dev/null &
for _ in $(seq 120); do
  if (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then exit 0; fi
  sleep 0.5
done
echo "rabbitmq-server did not start; see /tmp/cysanor-rabbitmq/server.log" >&2
exit 1
