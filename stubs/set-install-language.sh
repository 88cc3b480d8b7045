#!/usr/bin/env bash
# Stand-in for Windows Setup: writes the OS install language (LANGID as the registry holds it,
# e.g. 0409) as HKLM SYSTEM\CurrentControlSet\Control\Nls\Language InstallLanguage, in the files
# where Mono's registry keeps HKEY_LOCAL_MACHINE (it has no link to the active control set).
set -e
dir="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/system/currentcontrolset/control/nls/language"
mkdir -p "$dir"
printf '<values>\n<value name="InstallLanguage" type="string">%s</value>\n</values>\n' "$1" > "$dir/values.xml"
