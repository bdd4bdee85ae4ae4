#!/bin/sh
# Stand-in for the receipt printer: Debian's CUPS with one cups-pdf queue named "receipt" (the
# name a local setting_printer.receipt row gives). Each printed receipt lands as a PDF in
# /var/spool/cups-pdf/ANONYMOUS; pdftotext reads it back. Run as root.
set -e
sed -i 's|^Out .*|Out /var/spool/cups-pdf/ANONYMOUS|' /etc/cups/cups-pdf.conf
mkdir -p /var/spool/cups-pdf/ANONYMOUS
chmod 1777 /var/spool/cups-pdf/ANONYMOUS
if ! lpstat -r | grep -q 'is running'; then
    mkdir -p /run/cups
    setsid /usr/sbin/cupsd -f >/dev/null 2>&1 < /dev/null &
    for i in $(seq 50); do lpstat -r | grep -q 'is running' && break; sleep 0.2; done
fi
lpadmin -p receipt -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null \
    || lpadmin -p receipt -E -v cups-pdf:/ -m everywhere 2>/dev/null \
    || lpadmin -p receipt -E -v cups-pdf:/
