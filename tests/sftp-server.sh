#!/bin/sh
# Starts OpenSSH's sshd on 127.0.0.1:2222 with user sftpuser, password sftppass.
set -e
[ -x /usr/sbin/sshd ] || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y openssh-server; }
id sftpuser >/dev/null 2>&1 || useradd -m sftpuser
echo sftpuser:sftppass | chpasswd
mkdir -p /run/sshd
ssh-keygen -A
ssh-keygen -lf /etc/ssh/ssh_host_ed25519_key.pub | cut -c12-54 >/tmp/sftp-fingerprint
pgrep -f 'sshd -p 2222' >/dev/null || /usr/sbin/sshd -p 2222 -o ListenAddress=127.0.0.1 -o PasswordAuthentication=yes
