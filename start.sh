#!/usr/bin/env bash
# 构建并启动：MariaDB、Asterisk 替身、后端替身，然后在 Xvfb 下运行 BelvaLor（MONO_IOMAP=all）
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
service mariadb start
mysql -uroot < src/db.sql
python3 stubs/asterisk_ami.py &
python3 stubs/backend_http.py --events /tmp/belvalor-astevents.log &
if [ -z "$DISPLAY" ]; then
    Xvfb :99 -screen 0 1280x800x24 &
    export DISPLAY=:99
    sleep 1
fi
MONO_IOMAP=all mono src/bin/Debug/net48/BelvaLor.exe
