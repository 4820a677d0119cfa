/*
 * Holds a texture at a fixed world position and draws it scaled and centred there, shifted by the
 * player's position so it scrolls with the view.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EvolutionFightingForSurvival
{
    class Obstacle
    {
        Vector2 pos;

        float scale;

        Texture2D texture;

        Vector2 org;
        
        public Obstacle(float inScale, Vector2 inPos, Texture2D inTexture)
        {
            pos = inPos;
            scale = inScale;
            texture = inTexture;

            // Integer division: a texture 65 pixels wide gets an origin X of 32.
            org.X = texture.Width / 2;
            org.Y = texture.Height / 2;
        }

        public void draw(SpriteBatch spriteBatch, Vector2 playerPos)
        {
            spriteBatch.Draw(texture, pos - playerPos, new Rectangle?(), Color.White, 0, org, scale, SpriteEffects.None, 1);
        }

    }
}
