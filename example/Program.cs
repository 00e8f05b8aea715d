// Stand-in for the game and its mod loader: sets the game up from the arguments, loads the mod,
// runs one draw tick and prints what was drawn.
// Usage: example.exe [menu] [zoom=Z] TYPE,PRODUCE,TILEX,TILEY[,baby] ...
using System;
using System.Globalization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StardewModdingAPI.Events;
using StardewValley;

static class Program
{
    static void Main(string[] args)
    {
        Game1.graphics = new GraphicsDeviceManager();
        Game1.spriteBatch = new SpriteBatch();
        Game1.viewport = new xTile.Dimensions.Rectangle(0, 0, 1280, 720);
        Game1.currentLocation = Game1.farm;
        foreach (string arg in args)
        {
            if (arg == "menu")
            {
                Game1.activeClickableMenu = new StardewValley.Menus.IClickableMenu();
            }
            else if (arg.StartsWith("zoom="))
            {
                Game1.options.zoomLevel = float.Parse(arg.Substring(5), CultureInfo.InvariantCulture);
            }
            else
            {
                string[] parts = arg.Split(',');
                Game1.farm.animals.Add(new FarmAnimal
                {
                    type = parts[0],
                    currentProduce = int.Parse(parts[1]),
                    position = new Vector2(int.Parse(parts[2]) * Game1.tileSize, int.Parse(parts[3]) * Game1.tileSize),
                    sprite = new AnimatedSprite { spriteWidth = 32, spriteHeight = 32 },
                    age = parts.Length > 4 && parts[4] == "baby" ? 0 : 1,
                    ageWhenMature = 1,
                });
            }
        }

        // As the loader: create the mod, enter it, then load the save.
        new currentProduce.currentProduce().Entry();
        PlayerEvents.InvokeLoadedGame();
        // As the game: one draw tick.
        GraphicsEvents.InvokeDrawTick();

        foreach (var draw in Game1.spriteBatch.Drawn)
        {
            Rectangle r = draw.Destination;
            Console.WriteLine($"{draw.Texture.Width} by {draw.Texture.Height} icon at ({r.X}, {r.Y}, {r.Width}, {r.Height})");
        }
        if (Game1.spriteBatch.Drawn.Count == 0)
        {
            Console.WriteLine("nothing was drawn");
        }
    }
}
