#!/bin/sh
# Stand-in for the screen saver programs that the プレビュー menu starts: MovieScreenSaver.scr (全画面)
# and ChildWindowMovieScreenSaver.exe (子画面), video players of the product that are not in this
# repository. It plays nothing: it prints one line naming the program it stands for ($0) and its
# arguments, and appends that line to preview.log in its working folder.
line="started $0 $*"
echo "$line"
echo "$line" >> preview.log
