#!/bin/sh
# Starts CUPS when it is not running and makes two PDF printers (cups-pdf, files in ~/PDF): PDF and Kitchen.
pgrep -x cupsd >/dev/null || service cups start >/dev/null
for i in $(seq 20); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
for p in PDF Kitchen; do
    lpstat -p "$p" >/dev/null 2>&1 || lpadmin -p "$p" -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
done
lpstat -d 2>/dev/null | grep -q PDF || lpadmin -d PDF
