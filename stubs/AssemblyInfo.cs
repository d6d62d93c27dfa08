// Stand-in marker: the stubs/ folder holds stand-ins for outside code (see README.md).
