#!/bin/sh
# Stand-in for the install folder's pbiu\commands\GenAppManifest.bat (this machine has no cmd.exe): a POSIX
# shell script under the same name. It has the manifest tool make the application manifest of a folder.
# Arguments: mage.exe, manifest file, application name, version, folder, trust level, processor.
exec mono "$1" -New Application -ToFile "$2" -Name "$3" -Version "$4" -FromDirectory "$5" -TrustLevel "$6" -Processor "$7"
