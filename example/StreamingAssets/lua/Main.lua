-- Placeholder for the game script.
local frame = 0
print("Main.lua: the game runs")

function Update()
    frame = frame + 1
    print("Main.lua Update, frame " .. frame)
end
