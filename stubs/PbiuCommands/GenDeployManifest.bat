#!/bin/sh
# Stand-in for the install folder's pbiu\commands\GenDeployManifest.bat (this machine has no cmd.exe): a POSIX
# shell script under the same name. It has the manifest tool make the deployment manifest.
# Arguments: mage.exe, application manifest, certificate (signing is done apart), install (true/false),
# deployment manifest file, product name, version, provider URL, minimum version (or null), processor.
if [ "$9" = null ]; then set -- "$@" ""; else set -- "$@" "-MinVersion" "$9"; fi
exec mono "$1" -New Deployment -ToFile "$5" -Name "$6" -Version "$7" -AppManifest "$2" -Install "$4" \
    -ProviderUrl "$8" -Processor "${10}" ${11} ${12}
