-- Boot.lua: the first script the game runs. It defines the globals the C# side calls and prints
-- what reaches it, so a run shows C# reaching Lua.

BootTicks = 0
BootElapsed = 0
BootEvents = {}
StringTable = {}

function UpdateLua(elapse, delta)
    BootTicks = BootTicks + 1
    BootElapsed = elapse
    if BootTicks % 60 == 1 then
        print(string.format("UpdateLua tick=%d elapse=%.2f delta=%.3f", BootTicks, elapse, delta))
    end
end

function LuaInitCallBack()
    print("LuaInitCallBack")
end

function CSharpFireEvent(name, ...)
    local args = table.pack(...)
    BootEvents[name] = args
    local parts = {}
    for i = 1, args.n do
        parts[i] = tostring(args[i])
    end
    print("Event " .. tostring(name) .. "(" .. table.concat(parts, ", ") .. ")")
end

function GetTableString(key)
    return StringTable[key]
end

function LoadStringValue(code)
    local chunk = load(code)
    if chunk then
        return chunk()
    end
end

function PrintLuaMemWithCollect(tag)
    collectgarbage("collect")
    print(string.format("%s lua memory %.1f KB", tostring(tag), collectgarbage("count")))
end
