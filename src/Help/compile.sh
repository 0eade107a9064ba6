#!/usr/bin/env bash
# Compiles the help files with chmcmd (Debian package fp-utils). chmcmd 3.2.2 stores each
# [ALIAS] page under the absolute folder of its .hhp file, so it runs in a throwaway root that
# holds only this folder: there the folder is "/" and each id maps to the page's own path.
set -euo pipefail
cd "$(dirname "$0")"
root=$(mktemp -d)
trap 'rm -rf "$root"' EXIT
chmcmd=$(readlink -f "$(command -v chmcmd)")
libc=$(ldd "$chmcmd" | grep -o '/[^ ]*libc\.so[^ ]*')
for file in $(ldd "$chmcmd" | grep -o '/[^ ]*') "$(dirname "$libc")/libpthread.so.0"; do
  mkdir -p "$root$(dirname "$file")"
  cp "$file" "$root$file"
done
cp -r en fr *.hhp "$root"
cp "$chmcmd" "$root/chmcmd"
for project in *.hhp; do
  unshare -r chroot "$root" /chmcmd "$project"
done
cp "$root"/*.chm .
