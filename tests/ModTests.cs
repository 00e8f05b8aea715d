using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StardewModdingAPI.Events;
using StardewValley;
using Xunit;

public class ModTests
{
    // One mod for the whole run, as the loader makes it: its handlers join static events and its
    // icons load once per process.
    static readonly currentProduce.currentProduce mod = Load();

    static currentProduce.currentProduce Load()
    {
        // Set before Entry, in the same order as the host, so the device exists when the mod is
        // entered.
        Game1.graphics = new GraphicsDeviceManager();
        var loaded = new currentProduce.currentProduce();
        loaded.Entry();
        PlayerEvents.InvokeLoadedGame();
        return loaded;
    }

    static Texture2D Icon(string name)
    {
        // Matches a non-public instance field by its exact name and returns the object the mod
        // holds, which lets Assert.Same compare identity.
        return (Texture2D)typeof(currentProduce.currentProduce).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mod);
    }

    static SpriteBatch DrawTick(float zoom, bool menu, params FarmAnimal[] animals)
    {
        // A new batch per tick, so Drawn lists only this tick's draws.
        Game1.spriteBatch = new SpriteBatch();
        Game1.viewport = new xTile.Dimensions.Rectangle(0, 0, 1280, 720);
        Game1.options.zoomLevel = zoom;
        Game1.currentLocation = Game1.farm;
        Game1.activeClickableMenu = menu ? new StardewValley.Menus.IClickableMenu() : null;
        // Cleared before adding, since the farm is static and shared by all tests.
        Game1.farm.animals.Clear();
        Game1.farm.animals.AddRange(animals);
        GraphicsEvents.InvokeDrawTick();
        return Game1.spriteBatch;
    }

    /// <summary>
    /// Tile coordinates become pixels at 64 per tile, so tile 5 gives 320. A baby gets age 0
    /// against ageWhenMature 1, which makes isBaby true.
    /// </summary>
    static FarmAnimal Animal(string type, int produce, int tileX, int tileY, bool baby = false)
    {
        return new FarmAnimal
        {
            type = type,
            currentProduce = produce,
            position = new Vector2(tileX * Game1.tileSize, tileY * Game1.tileSize),
            sprite = new AnimatedSprite { spriteWidth = 32, spriteHeight = 32 },
            age = baby ? 0 : 1,
            ageWhenMature = 1,
        };
    }

    [Fact]
    public void DrawsEachReadyAnimalsIconAboveIt()
    {
        var drawn = DrawTick(1, false, Animal("White Cow", 1, 5, 5), Animal("Goat", 1, 10, 5), Animal("Sheep", 1, 15, 5)).Drawn;

        Assert.Equal(3, drawn.Count);
        // The cow at pixel (320, 320) gets its icon at (330, 286) when zoom is 1.
        Assert.Equal(new Rectangle(330, 286, 32, 32), drawn[0].Destination);
        Assert.Equal(new Rectangle(650, 286, 32, 32), drawn[1].Destination);
        Assert.Equal(new Rectangle(970, 286, 32, 32), drawn[2].Destination);
        Assert.NotNull(drawn[0].Texture);
        Assert.Same(Icon("MilkImage"), drawn[0].Texture);
        Assert.NotNull(drawn[1].Texture);
        Assert.Same(Icon("GoatMilkImage"), drawn[1].Texture);
        Assert.NotNull(drawn[2].Texture);
        Assert.Same(Icon("WoolImage"), drawn[2].Texture);
    }

    [Fact]
    public void ZoomMovesTheIconButKeepsItsSize()
    {
        var drawn = DrawTick(2, false, Animal("Cow", 1, 5, 5)).Drawn;

        // The same tile at zoom 2 moves the icon to (650, 542), and it stays 32 by 32.
        Assert.Equal(new Rectangle(650, 542, 32, 32), Assert.Single(drawn).Destination);
    }

    /// <summary>
    /// Each row removes one condition: a baby, tile 100 (pixel 6400, past the 1280-wide viewport),
    /// produce -1, a pig, or an open menu.
    /// </summary>
    [Theory]
    [InlineData("Cow", 1, 5, 5, true, false)]
    [InlineData("Cow", 1, 100, 5, false, false)]
    [InlineData("Cow", -1, 5, 5, false, false)]
    [InlineData("Pig", 1, 5, 5, false, false)]
    [InlineData("Cow", 1, 5, 5, false, true)]
    public void DrawsNothingForBabyOffScreenNotReadyPigOrUnderMenu(string type, int produce, int tileX, int tileY, bool baby, bool menu)
    {
        Assert.Empty(DrawTick(1, menu, Animal(type, produce, tileX, tileY, baby)).Drawn);
    }

    [Fact]
    public void EmbeddedTextureOfMissingNameIsNull()
    {
        Assert.Null(currentProduce.currentProduce.GetEmbeddedTexture("Egg"));
    }

    [Fact]
    public void PicsGiveThePlaceholderBitmaps()
    {
        // Each bitmap must be 16 by 16.
        foreach (var bitmap in new[] { currentProduce.pics.Goat_Milk, currentProduce.pics.Milk, currentProduce.pics.Wool })
        {
            Assert.Equal(new System.Drawing.Size(16, 16), bitmap.Size);
        }
    }
}
