# Builds 1.0.0.1.zip beside this file: Vfs/LuaScript.bytes, a VFS archive (int32 header size 12,
# int32 encrypt 0, int32 count 1, int32 name length, name, int32 size, data) holding Boot.lua with
# a different LuaInitCallBack line. Run from the repository root; prints the size for patchlist.xml.
import os, struct, zipfile
lua = open("Assets/StreamingAssets/LuaScript/Boot.lua", "rb").read()
lua = lua.replace(b'print("LuaInitCallBack")', b'print("LuaInitCallBack: patched Boot.lua 1.0.0.1")')
name = b"LuaScript/Boot.lua"
vfs = struct.pack("<iiii", 12, 0, 1, len(name)) + name + struct.pack("<i", len(lua)) + lua
out = os.path.join(os.path.dirname(os.path.abspath(__file__)), "1.0.0.1.zip")
with zipfile.ZipFile(out, "w") as z:
    z.writestr(zipfile.ZipInfo("Vfs/LuaScript.bytes", (2020, 1, 1, 0, 0, 0)), vfs, zipfile.ZIP_DEFLATED)
print(os.path.getsize(out))
