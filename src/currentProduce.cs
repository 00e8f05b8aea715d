/*
 * Draws a produce icon beside each grown goat, cow or sheep on the farm that has produce waiting,
 * on every draw tick while no menu is open. Entry hooks two handlers. The load handler reads three
 * PNG textures embedded in the assembly, and does so only once. The draw handler walks the farm's
 * animals, skips babies and those off screen, and draws the matching texture for each. The icon
 * fields stay null until the first loaded-game event.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StardewValley;
using StardewModdingAPI;
using StardewModdingAPI.Events;

namespace currentProduce
{
    public class currentProduce : Mod
    {
        /// <summary>
        /// Shared one-pixel white texture, created lazily the first time the draw loop reaches an
        /// animal.
        /// </summary>
        private static Texture2D whitePixel;
        private Texture2D GoatMilkImage; 
        private Texture2D MilkImage;
        private Texture2D WoolImage;

        /// <summary>
        /// Static flag so the textures are read only once, even if LoadedGame fires again for a
        /// later save.
        /// </summary>
        private static bool gamehasload = false;

        public override void Entry(params object[] objects)
        {
            GraphicsEvents.DrawTick += Events_DrawTick;

            PlayerEvents.LoadedGame += gameload;

        }

        void gameload(object sender, EventArgs e)
        {
            if (!gamehasload)
            {
                GoatMilkImage = GetEmbeddedTexture("Goat_Milk");
                MilkImage = GetEmbeddedTexture("Milk");
                WoolImage = GetEmbeddedTexture("Wool");

                gamehasload = true;
            }
        }

        void Events_DrawTick(object sender, EventArgs e)
        {
            if (Game1.currentLocation != null && Game1.activeClickableMenu == null)
            {
                // Cycle through each animal
                foreach (Character c in Game1.getFarm().getAllFarmAnimals())
                {
                    // Each animal opens its own Begin/End pair, so End below runs even when no
                    // icon is drawn.
                    if (c is FarmAnimal)
                    {
                        FarmAnimal f = c as FarmAnimal;
                        // Check if baby or Offscreen
                        if (f.isBaby() || !Utility.isOnScreen(f.position, 3 * Game1.tileSize)) continue;

                        // Create whitePixel
                        if (whitePixel == null)
                        {
                            whitePixel = new Texture2D(Game1.graphics.GraphicsDevice, 1, 1);
                            whitePixel.SetData(new Color[] { Color.White });
                        }

                        // Begin Drawing
                        Game1.spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                        // A currentProduce of -1 is treated as nothing to collect. Types match
                        // case-insensitively by substring: "White Cow" lowercases to "white cow",
                        // which contains "cow".
                        if (f.currentProduce != -1 && (f.type.ToLower().Contains("goat") || f.type.ToLower().Contains("cow") || f.type.ToLower().Contains("sheep")))
                        {

                            // Get Animal Position
                            Vector2 local = f.getLocalPosition(Game1.viewport);

                            // Create a rectangle for the animal
                            Rectangle rect = new Rectangle((int)local.X, (int)local.Y - (f.sprite.spriteHeight / 2 * Game1.pixelZoom), f.sprite.spriteWidth * Game1.pixelZoom, 12);
                            // Scales the screen-space rectangle by the game zoom level, e.g. at
                            // zoom 1.5 an X of 200 becomes 300.
                            rect.X = (int)(rect.X * Game1.options.zoomLevel);
                            rect.Y = (int)(rect.Y * Game1.options.zoomLevel);
                            rect.Width = (int)(rect.Width * Game1.options.zoomLevel);
                            rect.Height = (int)(rect.Height * Game1.options.zoomLevel);

                            // Build edges
                            Rectangle edges = rect;
                            // The icon is a fixed 32x32 placed 10 right and 30 below the scaled
                            // top edge, which sits half a sprite height above the animal. These
                            // offsets ignore zoom, so the icon keeps its size at every zoom level.
                            edges.X = edges.X + 10;
                            edges.Y = edges.Y + 30;
                            edges.Height = 32;
                            edges.Width = 32;

                            if (f.type.ToLower().Contains("goat"))
                            {
                                // Draws the goat milk icon
                                Game1.spriteBatch.Draw(GoatMilkImage, edges, Color.White);
                            }
                            if (f.type.ToLower().Contains("cow"))
                            {
                                // Draws the milk icon
                                Game1.spriteBatch.Draw(MilkImage, edges, Color.White);
                            }
                            if (f.type.ToLower().Contains("sheep"))
                            {
                                // Draws the wool icon
                                Game1.spriteBatch.Draw(WoolImage, edges, Color.White);
                            }
                        }

                        // Finished drawing
                        Game1.spriteBatch.End();
                    }
                }
            }
        }

        public static Texture2D GetEmbeddedTexture(string name)
        {
            // For "Milk" this looks up "currentProduce.Resources.Milk.png". A missing resource
            // gives a null stream, and the method returns null.
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("currentProduce.Resources." + name + ".png");
            if (stream != null)
                using (stream)
                    return Texture2D.FromStream(Game1.graphics.GraphicsDevice, stream);
            return null;
        }
    }
}
