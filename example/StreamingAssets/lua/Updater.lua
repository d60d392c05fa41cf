-- Placeholder for the game's updater: installs the game script, then starts the game.
local game_mgr = SelneRo.GameMgr.instance
print("Updater.lua runs")
SelneRo.Util.WriteFile(game_mgr.lua_path .. "Main.lua", SelneRo.Util.ReadFile(game_mgr.lua_stream_path .. "Main.lua"))
game_mgr:GotoState(10)
