#!/usr/bin/env bash
# Stand-in for the .NET Framework SDK's registration, for running the program under Mono.
# On Windows the SDK writes the registry key HKLM\SOFTWARE\Microsoft\.NETFramework, where the
# program finds resgen.exe (sdkInstallRoot + bin\resgen.exe) and al.exe (InstallRoot + framework
# version + \al.exe). This writes that key as a Mono registry folder: sdkInstallRoot is stubs/sdk/,
# whose bin/resgen.exe links to Mono's resgen.exe, and InstallRoot is /usr/lib/mono/, so the
# framework version 4.5 reaches Mono's al.exe. Then it runs the command it is given, with
# MONO_REGISTRY_PATH pointing at that folder and MONO_IOMAP=all for the program's backslash paths.
# Usage: stubs/netfx-sdk.sh COMMAND [ARGUMENTS...]
set -e
here=$(cd "$(dirname "$0")" && pwd)
key="$here/registry/LocalMachine/software/microsoft/.netframework"
mkdir -p "$here/sdk/bin" "$key"
ln -sf /usr/lib/mono/4.5/resgen.exe "$here/sdk/bin/resgen.exe"
cat > "$key/values.xml" <<EOT
<values>
  <value name="sdkInstallRoot" type="string">$here/sdk/</value>
  <value name="InstallRoot" type="string">/usr/lib/mono/</value>
</values>
EOT
export MONO_REGISTRY_PATH="$here/registry" MONO_IOMAP=all
exec "$@"
