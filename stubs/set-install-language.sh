#!/usr/bin/env bash
# Stand-in for Windows Setup: writes the OS install language (LANGID as the registry holds it,
# e.g. 0409) as HKLM SYSTEM\ControlSet001\Control\Nls\Language InstallLanguage, in the files
# where Mono's registry keeps HKEY_LOCAL_MACHINE.
set -e
dir="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/system/controlset001/control/nls/language"
mkdir -p "$dir"
printf '<values>\n<value name="InstallLanguage" type="string">%s</value>\n</values>\n' "$1" > "$dir/values.xml"
