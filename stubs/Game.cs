// Stand-in for the farming game: the state that the mod reads, which the host's part sets.
// No game logic beyond the members the mod calls.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace StardewValley
{
    public static class Game1
    {
        public const int tileSize = 64;
        public const int pixelZoom = 4;
        public static GameLocation currentLocation;
        public static Menus.IClickableMenu activeClickableMenu;
        public static Farm farm = new Farm();
        public static xTile.Dimensions.Rectangle viewport;
        public static Options options = new Options();
        public static GraphicsDeviceManager graphics;
        public static SpriteBatch spriteBatch;

        public static Farm getFarm()
        {
            return farm;
        }
    }

    public class GameLocation
    {
    }

    public class Farm : GameLocation
    {
        public readonly List<FarmAnimal> animals = new List<FarmAnimal>();

        public List<FarmAnimal> getAllFarmAnimals()
        {
            return animals;
        }
    }

    public class Options
    {
        public float zoomLevel = 1f;
    }

    public class AnimatedSprite
    {
        public int spriteWidth;
        public int spriteHeight;
    }

    public class Character
    {
        // In pixels on the map.
        public Vector2 position;
        public AnimatedSprite sprite;

        public Vector2 getLocalPosition(xTile.Dimensions.Rectangle viewport)
        {
            return new Vector2(position.X - viewport.X, position.Y - viewport.Y);
        }
    }

    public class FarmAnimal : Character
    {
        public string type;
        public int currentProduce = -1;
        public int age;
        public int ageWhenMature;

        public bool isBaby()
        {
            return age < ageWhenMature;
        }
    }

    public static class Utility
    {
        // True when the pixel position lies in the viewport widened by distance on every side.
        public static bool isOnScreen(Vector2 position, int distance)
        {
            var view = Game1.viewport;
            return position.X >= view.X - distance && position.X <= view.X + view.Width + distance
                && position.Y >= view.Y - distance && position.Y <= view.Y + view.Height + distance;
        }
    }
}

namespace StardewValley.Menus
{
    public class IClickableMenu
    {
    }
}
