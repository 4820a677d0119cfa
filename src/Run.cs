/*
 * Draws the scrolling sea background around the player and owns the BugManager that runs the bugs.
 * Initialize loads the background and sizes the world to worldScale times the texture. It then
 * builds the BugManager from the public limit fields, so those must be set before Initialize runs.
 * Update keeps a 2x2 grid of mirrored background tiles wrapped around the player. Draw tints the
 * tiles with an invincibility flash or a slow random light cycle, then draws obstacles and hands
 * over to the bug manager.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EvolutionFightingForSurvival
{
	public class Run : DrawableGameComponent
	{
		int maxNumObst;
		public BugManager bugs;
		public float worldScale = 5f;
        private List<Obstacle> obstacles = new List<Obstacle>();

		private int minObstScalePerc = 30;
		private int maxObstScalePerc = 200;

	
		public Texture2D texBackground;
		public Texture2D texStone1;

		Vector2 viewportSize;
        SpriteBatch spriteBatch;
		Vector2 worldSize;
        Vector2 backgroundPos;
        Vector2 edgesPos;
        SpriteFont spriteFont;
        Vector2 textPos;
        float scaledHeight;
        float scaledWidth;
        Vector2 backPos1, backPos2, backPos3, backPos4;
        /// <summary>
        /// Length in milliseconds of each half of the invincibility flash.
        /// </summary>
        float invFlashMilSec = 200;
        float invFlashCumMilSec;
        Color backgroundColor;
        Texture2D texWaterJunk;
        /// <summary>
        /// 0 gives a plain white tint and 1 full light blue; the rate, direction and timer fields
        /// below move it back and forth.
        /// </summary>
        float percDark;
        float lightChangeRate = 0.1f;
        bool growingDark = true;
        float cumSecsSinceLightChange;
        float secsBeforeNextLightChange = 2;
        bool lightChangeDone;
        System.Random rand;
		public int maxNumBugs;
		public int plantProb;
        public int mutationProb;
		public int maxNumAppendages;

        public Run(Game game, Vector2 inViewportSizeVec, int inMaxNumBugs)
            : base(game)
        {
            viewportSize = inViewportSizeVec;
        }

        public override void Initialize()
        {
            texBackground = Game.Content.Load<Texture2D>("Backgrounds\\SeaBackgroundVerySmall");

            spriteBatch = new SpriteBatch(GraphicsDevice);

			spriteFont = Game.Content.Load<SpriteFont>("SpriteFont1");

			worldSize.X = texBackground.Width * worldScale;
			worldSize.Y = texBackground.Height * worldScale;

			// Adding the manager to Components lets the game update it alongside this component.
			bugs = new BugManager(Game, worldSize, viewportSize, maxNumBugs, plantProb, mutationProb, maxNumAppendages);

            Game.Components.Add(bugs);

            rand = new System.Random();

			var randNumObst = rand.Next(0, maxNumObst);
			for (int obstInd = 0; obstInd < randNumObst; obstInd++)
			{
				var randX = rand.Next(0, Convert.ToInt16(worldSize.X));
				var randY = rand.Next(0, Convert.ToInt16(worldSize.Y));
				float percSize = rand.Next(minObstScalePerc, maxObstScalePerc) / 100f;
			}

			// Tile centres form a 2x2 grid one scaled tile apart: 1 at the origin, 2 below it, 3
			// diagonal and 4 to the right.
			scaledHeight = texBackground.Height * worldScale;
			scaledWidth = texBackground.Width * worldScale;

			backPos1 = Vector2.Zero;

			backPos2.X = backPos1.X;
			backPos2.Y = scaledHeight + backPos1.Y;

			backPos3.X = scaledWidth + backPos2.X;
			backPos3.Y = backPos2.Y;

			backPos4.X = scaledWidth + backPos1.X;
			backPos4.Y = backPos1.Y;

            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
			// A tile more than one span from the player on an axis jumps two spans to the far
			// side, so the grid keeps surrounding the player. With scaledHeight 1000, a tile at Y
			// 0 and the player at Y 1200 give -1200, below -1000, so the tile moves to Y 2000.
			if ((backPos1.Y - bugs.playerOnePos.Y) > scaledHeight)
				backPos1.Y = backPos1.Y - scaledHeight * 2;
			else if ((backPos1.Y - bugs.playerOnePos.Y) < -scaledHeight)
				backPos1.Y = backPos1.Y + scaledHeight * 2;

			if ((backPos1.X - bugs.playerOnePos.X) > scaledWidth)
				backPos1.X = backPos1.X - scaledWidth * 2;
			else if ((backPos1.X - bugs.playerOnePos.X) < -scaledWidth)
				backPos1.X = backPos1.X + scaledWidth * 2;

			if ((backPos2.Y - bugs.playerOnePos.Y) > scaledHeight)
				backPos2.Y = backPos2.Y - scaledHeight * 2;
			else if ((backPos2.Y - bugs.playerOnePos.Y) < -scaledHeight)
				backPos2.Y = backPos2.Y + scaledHeight * 2;

			if ((backPos2.X - bugs.playerOnePos.X) > scaledWidth)
				backPos2.X = backPos2.X - scaledWidth * 2;
			else if ((backPos2.X - bugs.playerOnePos.X) < -scaledWidth)
				backPos2.X = backPos2.X + scaledWidth * 2;

			if ((backPos3.Y - bugs.playerOnePos.Y) > scaledHeight)
				backPos3.Y = backPos3.Y - scaledHeight * 2;
			else if ((backPos3.Y - bugs.playerOnePos.Y) < -scaledHeight)
				backPos3.Y = backPos3.Y + scaledHeight * 2;

			if ((backPos3.X - bugs.playerOnePos.X) > scaledWidth)
				backPos3.X = backPos3.X - scaledWidth * 2;
			else if ((backPos3.X - bugs.playerOnePos.X) < -scaledWidth)
				backPos3.X = backPos3.X + scaledWidth * 2;

			if ((backPos4.Y - bugs.playerOnePos.Y) > scaledHeight)
				backPos4.Y = backPos4.Y - scaledHeight * 2;
			else if ((backPos4.Y - bugs.playerOnePos.Y) < -scaledHeight)
				backPos4.Y = backPos4.Y + scaledHeight * 2;

			if ((backPos4.X - bugs.playerOnePos.X) > scaledWidth)
				backPos4.X = backPos4.X - scaledWidth * 2;
			else if ((backPos4.X - bugs.playerOnePos.X) < -scaledWidth)
				backPos4.X = backPos4.X + scaledWidth * 2;

			backgroundPos = (-bugs.playerOnePos + viewportSize / 2);
			edgesPos = backgroundPos;

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            textPos.X = 50;
            textPos.Y = 20;

            Vector2 originalPos = new Vector2();
            originalPos.Y = texBackground.Height / 2;
            originalPos.X = texBackground.Width / 2;

            // While the invincibility timer runs, the tint shows light blue for the first 200 ms
            // and white smoke until past 400 ms, then the counter restarts.
            if (bugs.cumInvMilSecs < bugs.maxInvMilSec)
            {
                if ((bugs.cumInvMilSecs < bugs.maxInvMilSec) && (invFlashCumMilSec < invFlashMilSec))
                {
                    backgroundColor = Color.LightBlue;
                }
                else
                {
                    backgroundColor = Color.WhiteSmoke;
                    if (invFlashCumMilSec > invFlashMilSec * 2)
                        invFlashCumMilSec = 0;
                }

                invFlashCumMilSec = invFlashCumMilSec + gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
				// Cleared on every frame outside invincibility.
				bugs.winRecorded = false;
                cumSecsSinceLightChange = cumSecsSinceLightChange + gameTime.ElapsedGameTime.Milliseconds / 1000f;
                // Once the wait passes, percDark moves each frame by a random 0.0001 to 0.0499
                // until it passes 1 or 0, and then the direction flips. The next frame resets the
                // timer and picks a new wait of 5 to 9 whole seconds, as Random.Next excludes its
                // upper bound.
                if ((cumSecsSinceLightChange > secsBeforeNextLightChange) && (!lightChangeDone))
                {
                    lightChangeRate = rand.Next(1, 500) / 10000f;

                    if (growingDark)
                    {
                        percDark = percDark + lightChangeRate;
                    }
                    else
                    {
                        percDark = percDark - lightChangeRate;
                    }
                    if (percDark > 1)
                    {
                        lightChangeDone = true;
                        growingDark = false;
                    }
                    if (percDark < 0)
                    {
                        lightChangeDone = true;
                        growingDark = true;
                    }
                }
                else if (cumSecsSinceLightChange > secsBeforeNextLightChange)
                {
                    cumSecsSinceLightChange = 0;
                    lightChangeDone = false;
					secsBeforeNextLightChange = rand.Next(5, 10);
                }

                backgroundColor = Color.Lerp(Color.White, Color.LightBlue, percDark);
            }
			// All tiles use the texture centre as origin. The vertical and horizontal flips and
			// the half-turn of tile 3 mirror each tile against its neighbours, so adjacent edges
			// match.
			spriteBatch.Draw(texBackground, backPos1 - bugs.posAdj, null, backgroundColor, 0, originalPos, worldScale, SpriteEffects.None, 1);
			spriteBatch.Draw(texBackground, backPos2 - bugs.posAdj, null, backgroundColor, 0, originalPos, worldScale, SpriteEffects.FlipVertically, 1);
			spriteBatch.Draw(texBackground, backPos3 - bugs.posAdj, null, backgroundColor, MathHelper.Pi, originalPos, worldScale, SpriteEffects.None, 1);
			spriteBatch.Draw(texBackground, backPos4 - bugs.posAdj, null, backgroundColor, 0, originalPos, worldScale, SpriteEffects.FlipHorizontally, 1);

			bugs.noBackgroundYet = false;

            int numObst = obstacles.Count;
            for (int obstInd = 0; obstInd < numObst; obstInd++)
            {
				obstacles[obstInd].draw(spriteBatch, bugs.playerOnePos);
            }

            spriteBatch.End();

            // Called after the batch ends, so the bugs draw over the background.
            bugs.Draw(gameTime);
        }
	}
}
