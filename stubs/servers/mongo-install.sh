#!/bin/sh
# Installs the packages of the MongoDB stand-in (mongo.js) into stubs/servers/node_modules (git-ignored).
# @push.rocks/smartmongo 2.2.0 does not install by plain `npm install` (a dependency range fails), so its
# tarball is unpacked by hand and the six packages its congodb module imports are pinned to exact versions.
set -e
cd "$(dirname "$0")"
[ -f node_modules/@push.rocks/smartmongo/dist_ts/congodb/index.js ] && exit 0
npm install --prefix . --no-save --no-package-lock --ignore-scripts --no-audit --no-fund \
  @push.rocks/smartfs@1.5.0 @push.rocks/smartpath@5.1.0 @push.rocks/smartpromise@4.2.3 \
  @push.rocks/smartrx@3.0.10 bson@6.10.4 mingo@7.2.7
tmp=$(mktemp -d)
npm pack --silent --pack-destination "$tmp" @push.rocks/smartmongo@2.2.0 >/dev/null
mkdir -p node_modules/@push.rocks/smartmongo
tar xzf "$tmp"/*.tgz -C node_modules/@push.rocks/smartmongo --strip-components=1
rm -rf "$tmp"
