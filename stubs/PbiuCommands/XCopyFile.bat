#!/bin/sh
# Stand-in for the install folder's pbiu\commands\XCopyFile.bat (this machine has no cmd.exe): a POSIX shell
# script under the same name. It copies a publish folder to the publish location.
# Arguments: files of the publish folder (dir/*) and their destination, files of the version folder and their
# destination (with sub folders), files of SupportFiles and their destination, true if SupportFiles is copied.
set -e
copy() {
    src="${1%\*}"
    mkdir -p "$2"
    [ -d "$src" ] || return 0
    if [ "$3" = all ]; then cp -R "$src." "$2"; else find "$src" -maxdepth 1 -type f -exec cp {} "$2" \; ; fi
}
copy "$1" "$2"
copy "$3" "$4" all
if [ "$7" = true ]; then copy "$5" "$6" all; fi
