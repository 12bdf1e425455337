-- The game's main script, run by GameMain once Lua has started.
local LayerType = GameEngine.Utils.LayerType
print("Main.lua: " .. LayerType.LAYER_HERO .. " layer mask " .. LayerType.GetLayerMask(LayerType.LAYER_HERO))

-- Events from C# (EventDispatcher.TriggerLuaEvent): dev keys in the editor, resource sweeps, ...
EventDispatcher = {}
function EventDispatcher.TriggerLuaEvent(name, arg)
    print("Lua event " .. name .. " " .. tostring(arg))
end
