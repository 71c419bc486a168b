#!/usr/bin/env bash
# 打印机替身：启动 CUPS，并把 Debian 的 cups-pdf 设为默认打印机（打印的页面以 PDF 落在 ~/PDF/）。
set -e
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 30); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
