#!/usr/bin/env bash
# Installs what SView5 needs on a fresh Debian (bookworm) amd64 machine: Xvfb, the managed Mono
# assemblies, the 32-bit Mono runtime with libgdiplus in a private prefix (default /opt/mono32),
# the native libraries the program calls (libexif, libiptcdata, Little CMS 2), and the outside
# programs the jobs hand work to (dcraw, SANE's scanimage, CUPS with its PDF printer).
set -euo pipefail
P=${MONO32:-/opt/mono32}
export DEBIAN_FRONTEND=noninteractive
dpkg --add-architecture i386
apt-get update -q
apt-get install -y -q xvfb xauth libmono-system-windows-forms4.0-cil libmono-system-xml-linq4.0-cil \
  libmono-system-runtime-serialization4.0-cil libmono-microsoft-visualc10.0-cil \
  libcairo2:i386 libexif12:i386 libfontconfig1:i386 libgif7:i386 libglib2.0-0:i386 libharfbuzz0b:i386 \
  libjpeg62-turbo:i386 libpango-1.0-0:i386 libpangocairo-1.0-0:i386 libpng16-16:i386 libtiff6:i386 \
  libx11-6:i386 libgssapi-krb5-2:i386 zlib1g:i386 libiptcdata0:i386 liblcms2-2:i386 \
  libc6:i386 libstdc++6:i386 libgcc-s1:i386 \
  libcups2:i386 dcraw sane-utils cups cups-client printer-driver-cups-pdf fonts-dejavu-core
if [ ! -x "$P/bin/mono-sgen" ]; then
  work=$(mktemp -d)
  (cd "$work" && apt-get download mono-runtime-sgen:i386 mono-runtime-common:i386 libgdiplus:i386 mono-devel)
  for deb in "$work"/*.deb; do dpkg -x "$deb" "$work/x"; done
  mkdir -p "$P/bin" "$P/lib/mono/4.5" "$P/lib/mono/gac"
  cp "$work/x/usr/bin/mono-sgen" "$P/bin/"
  cp -a "$work"/x/usr/lib/*.so* "$P/lib/" 2>/dev/null || true
  find "$work/x/usr/lib" -maxdepth 2 -name '*.so*' -path '*i386*' -exec cp -a {} "$P/lib/" \;
  cp -a "$work/x/usr/lib/mono/4.5/Facades" "$P/lib/mono/4.5/"
  for f in /usr/lib/mono/4.5/*; do [ -e "$P/lib/mono/4.5/$(basename "$f")" ] || ln -s "$f" "$P/lib/mono/4.5/"; done
  for f in /usr/lib/mono/gac/*; do [ -e "$P/lib/mono/gac/$(basename "$f")" ] || ln -s "$f" "$P/lib/mono/gac/"; done
  rm -rf "$work"
fi
# A virtual PDF printer (pages land in ~/PDF/); without a running CUPS, Print says there is no printer.
if ! lpstat -p PDF >/dev/null 2>&1; then
  (pgrep -x cupsd >/dev/null || cupsd) && sleep 1 &&
    lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF || true
fi
echo "32-bit mono ready in $P"
