#!/bin/sh
# Stand-in for the viewlog server program: it stays running until it is stopped.
trap 'exit 0' TERM INT
while :; do sleep 1; done
