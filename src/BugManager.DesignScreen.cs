/*
 * Draws one frame of the screen for designing a new species and then applies the player's current
 * edit to the selected part. On the first call it builds `orgBug` as a copy of `bugs[0]`. Each
 * call then draws the bug at `newBugInd`: two bars for the selected part, gauges for whole-bug
 * physics values, an option panel, and a prompt to accept the species. The gauges reuse the shared
 * fields `arrowScale`, `rightArrowPos` and `labelDrawPos` one after another, so each gauge's
 * position and size can depend on values left by the one before it. The order matters:
 * `updateThrustNTorque` and `updateMassAndInertia` run before their results are read, and
 * `changePart` runs last, so its edit shows on the next frame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace EvolutionFightingForSurvival
{
    public partial class BugManager: DrawableGameComponent
    {
        /// <summary>
        /// Draws the design screen for `bugs[newBugInd]` and the appendage at `appDataInd`. When
        /// `resizeBug` is true, every part is reset to 30% grown instead of growing. `textDrawPos`
        /// is returned one line below the accept prompt, and `textString` is returned holding the
        /// prompt text.
        /// </summary>
        void modifyNewBug(out Vector2 textDrawPos, out string textString, GameTime gameTime, bool resizeBug)
        {
            // Restarts the caller's batch with BackToFront sorting, so each draw's layerDepth
            // controls overlap: smaller depths land on top. The frame at 0.9 sits behind the bars
            // at 0.8, and text at 0.5 sits over its fog at 0.55.
            spriteBatch.End(); spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            textDrawPos = new Vector2();
            Color attention = Color.SlateGray;
            // Runs once. Clearing the flag first means later frames reuse the same `orgBug`
            // instead of adding another game component each frame.
            if (newBugInit)
            {
                newBugInit = false;
                // Uses the family of `bugs[0]` and this manager's own settings, so the copy
                // evolves under the same rules as the existing bugs.
                orgBug = new Bug(Game, worldSize, randNum, bugs[0].familyNum, this.intelDesign, this.mutationProb, this.plantProb, this.maxNumAppendages, partsChars);
                Game.Components.Add(orgBug);
                orgBug.createBug(bugs[0], false, true, false);
                // Placed at the world origin, not where `bugs[0]` stands.
                orgBug.bodyPosVec.X = 0;
                orgBug.bodyPosVec.Y = 0;
            }

            // Refreshes the part draw positions before the bug is drawn further down.
            bugs[newBugInd].updateAppDrawPos();

            Vector2 screenPos = new Vector2();
            Vector2 origin = new Vector2();

            // The screen centre is the anchor for the frame, every gauge and the stat rows.
            screenPos.X = viewportSize.X / 2; screenPos.Y = viewportSize.Y / 2;
            origin.X = eggTexture.Width / 2; origin.Y = eggTexture.Height / 2;

            Vector2 pos = new Vector2();
            pos.X = screenPos.X - 40; pos.Y = screenPos.Y;

            origin.X = frameTexture.Width / 2; origin.Y = frameTexture.Height / 2;
            // Frame is centred 40 px left of screen centre, tilted 0.1 radians and scaled by
            // `frameTextureScale`.
            spriteBatch.Draw(frameTexture, pos, null, Color.White * 1, 0.1F, origin, frameTextureScale, SpriteEffects.None, 0.9f);
            textDrawPos.Y = screenPos.Y - 300;
            // Height of one line of `spriteFont`; it serves as the row spacing for the whole
            // option panel.
            float txtSize = spriteFont.MeasureString("DoesntMatter").Y;
            textDrawPos.Y += 5;
            textDrawPos.Y += txtSize;
            // sum forward thrust for the current bug and the original bug
            double newTotalThrust=0;
            double thrust;
            int numApps = bugs[newBugInd].appendages.Count;
            // Dividing by `percGrown` gives the thrust at full growth. For example, thrust 3 on a
            // part that is 30% grown counts as 10.
            for (int appInd = 0; appInd < numApps; appInd++)
            {
                if (bugs[newBugInd].appendages[appInd].exists)
                {
                    thrust = bugs[newBugInd].appendages[appInd].forwardThrustY/bugs[newBugInd].appendages[appInd].percGrown;
                    newTotalThrust += thrust;
                }
                
            } 
            double origTotalThrust=0 ;
            // Loops over the new bug's part count, so `bugs[0]` must have at least `numApps`
            // appendages.
            for (int appInd = 0; appInd < numApps; appInd++)
                if (bugs[0].appendages[appInd].exists) 
                    origTotalThrust += bugs[0].appendages[appInd].forwardThrustY / bugs[0].appendages[appInd].percGrown;

            // The attack row sits 200 px above and 130 px right of screen centre.
            textDrawPos.Y = screenPos.Y - 200;
            string s = "Max Attack";
            Vector2 stringVec = spriteFont.MeasureString(s);
            textDrawPos.X = screenPos.X + 130;
            // Reads only the selected part, not a total for the bug.
            float newAttack = bugs[newBugInd].appendages[appDataInd].attackStrengthMaxFullGrown;
            spriteBatch.DrawString(spriteFont, s, textDrawPos, Color.DarkBlue);
            spriteBatch.DrawString(spriteFont, s, textDrawPos + shadowOffset, Color.Black * 0.2f);
            float scaleMag=0.5f;
            float maxNewDamage=10000000;
            arrowScale.Y = 0.4f;
            // Centres the 0.4-high bar on the label's line, 20 px right of the text.
            rightArrowPos.Y = textDrawPos.Y + stringVec.Y / 2 - idBar.Height * arrowScale.Y / 2;
            rightArrowPos.X = textDrawPos.X + stringVec.X + 20;
            // Bar width is half the ratio to `maxNewDamage`: an attack equal to it gives width
            // 0.5, and anything from twice it upward is capped at 1.
            arrowScale.X = scaleMag*newAttack / maxNewDamage;
            arrowScale.X = Math.Min(arrowScale.X, 1);
            spriteBatch.Draw(idBar, rightArrowPos, null, Color.White, 0, Vector2.Zero, arrowScale, SpriteEffects.None, 0.8f);

            // The hit-point row goes one line (plus 10 px) above the attack row.
            textDrawPos.Y = textDrawPos.Y -stringVec.Y-10;
            // updated hit points max
            string strHit = "Hit Points";
            stringVec = spriteFont.MeasureString(strHit);
            float maxNewHit = bugs[newBugInd].appendages[appDataInd].defendStrength;
            spriteBatch.DrawString(spriteFont, strHit, textDrawPos, Color.DarkBlue);
            spriteBatch.DrawString(spriteFont, strHit, textDrawPos + shadowOffset, Color.Black * 0.2f);
            scaleMag = 1;
            float maxNewHitMag = 50000000;
            // Width is `defendStrength / 50000000`, capped at 1. The height stays at 0.4, left
            // over from the attack bar.
            arrowScale.X = Math.Min(scaleMag, maxNewHit / maxNewHitMag);
            // Moves the bar up by the same amount the text moved, keeping it beside the hit-point
            // label.
            rightArrowPos.Y = rightArrowPos.Y - stringVec.Y-10;
            spriteBatch.Draw(idBar, rightArrowPos, null, Color.White, 0, Vector2.Zero, arrowScale, SpriteEffects.None, 0.8f);
            // draw the bug
            bugs[newBugInd].draw(spriteBatch, posAdj, appDataInd, true, textureList, 0, gameTime, 0);


            // Growth changes happen after the draw above, so this frame shows the old sizes.
            if (resizeBug)
            {
                for (int appInd = 0; appInd < numApps; appInd++)
                {
                    bugs[newBugInd].appendages[appInd].percGrown = 0.3f;
                    bugs[newBugInd].appendages[0].percGrown = 0.3f;
                }
            }
            else
            {
                for (int appInd = 0; appInd < numApps; appInd++)
                {
                    // Each part grows by this frame's elapsed milliseconds at rate 0.5.
                    bugs[newBugInd].appendages[appInd].grow(gameTime.ElapsedGameTime.Milliseconds, 0.5F);
                }
            }

            float minSize; float maxSize;
            float minScale = 0.4f;float maxScale = 1f;
            // right torque
            bugs[newBugInd].updateThrustNTorque();
            minSize = 2; maxSize = 250;
            // Maps torque onto a scale clamped to 0.4–1. For example, a potential of 126 gives
            // (126−2)/248 = 0.5, which lerps to 0.7; anything at or below 2 pins to 0.4.
            arrowScale.Y = Math.Min(maxScale, Math.Max(minScale, MathHelper.Lerp(minScale, maxScale, (bugs[newBugInd].rightTorquePotential - minSize) / (maxSize - minSize))));
            // Keeps the curved arrow's proportions, since both axes use the same scale.
            arrowScale.X = arrowScale.Y;
            rightArrowPos.X = screenPos.X + 130; rightArrowPos.Y = screenPos.Y;
            // With the origin at the left middle, the arrow grows rightward and stays vertically
            // centred on the anchor.
            origin.X = 0; origin.Y = curvedArrowTexture.Height / 2;
            Color arrowColor=Color.White;
            // show exclimation mark at low size (generally meaning it can't turn at all)
            if (arrowScale.Y == minScale) { arrowColor = attention; stringVec = spriteFontBig.MeasureString("!"); labelDrawPos.Y = screenPos.Y - stringVec.Y / 2; labelDrawPos.X = rightArrowPos.X; spriteBatch.DrawString(spriteFontBig, exclimationPt, labelDrawPos, Color.Red); }
            // This copy is flipped vertically; the inertia arrow below is not.
            spriteBatch.Draw(curvedArrowTexture, rightArrowPos, null, arrowColor, 0, origin, arrowScale, SpriteEffects.FlipVertically, 0.8f);
            s = "Torque";
            stringVec = spriteFont.MeasureString(s);
            // Origin is mid-height, so this Y is the arrow's bottom edge; the label sits under the
            // arrow, centred horizontally.
            labelDrawPos.Y = rightArrowPos.Y + curvedArrowTexture.Height * arrowScale.Y / 2;
            labelDrawPos.X = rightArrowPos.X + curvedArrowTexture.Width * arrowScale.X / 2 - stringVec.X / 2;
            spriteBatch.DrawString(spriteFont, s, labelDrawPos, Color.DarkBlue);
            spriteBatch.DrawString(spriteFont, s, labelDrawPos + shadowOffset, Color.Black * 0.2f);

            // Resets the colour, which the torque check may have set to `attention`.
            arrowColor = Color.White;
            // The inertia arrow starts 50 px past the torque arrow's right end, so its position
            // depends on the torque scale.
            rightArrowPos.X = rightArrowPos.X + curvedArrowTexture.Width * arrowScale.X + 50;
            // rotatioanal inertia - include shape information
            bugs[newBugInd].updateMassAndInertia();
            minSize = 1; maxSize = 20;

            // Same 0.4–1 clamp, over an inertia range of 1–20.
            arrowScale.Y = Math.Min(maxScale, Math.Max(minScale, MathHelper.Lerp(minScale, maxScale, (bugs[newBugInd].rotInertia - minSize) / (maxSize - minSize))));
            arrowScale.X = arrowScale.Y;
            rightArrowPos.Y = screenPos.Y;
            // Reuses the left-middle origin set for the torque arrow.
            spriteBatch.Draw(curvedArrowTexture, rightArrowPos, null, arrowColor, 0, origin, arrowScale, SpriteEffects.None, 0.8f);
            s = "Inertia";
            stringVec = spriteFont.MeasureString(s);
            labelDrawPos.Y = rightArrowPos.Y + curvedArrowTexture.Height * arrowScale.Y / 2;
            labelDrawPos.X = rightArrowPos.X + curvedArrow.Width * arrowScale.X / 2 - stringVec.X / 2;
            spriteBatch.DrawString(spriteFont, s, labelDrawPos, Color.DarkBlue);
            spriteBatch.DrawString(spriteFont, s, labelDrawPos + shadowOffset, Color.Black * 0.2f);
            
            // net forward thrust
            arrowScale.X = 0.6f;
            // Fixing X at 0.6 before the position is computed centres the straight arrow
            // horizontally on the screen.
            rightArrowPos.X = screenPos.X-arrowTexture.Width * arrowScale.X/2;
            minSize = 0.1f; maxSize = 20;
            // Forward thrust is mapped over 0.1–20; the same range is reused for back thrust.
            arrowScale.Y = Math.Min(maxScale, Math.Max(minScale, MathHelper.Lerp(minScale, maxScale, (float)(bugs[newBugInd].netForwardThrust  - minSize) / (maxSize - minSize))));
            // The arrow's bottom stays 176 px above centre, so a bigger Y scale makes it reach
            // higher.
            rightArrowPos.Y = screenPos.Y - 176 - arrowTexture.Height * arrowScale.Y;
            // show exclimation mark at low size (generally move forward with user requesting the bug to)
            if (arrowScale.Y == minScale) { arrowColor = attention; stringVec = spriteFontBig.MeasureString(exclimationPt); labelDrawPos.Y = rightArrowPos.Y - stringVec.Y; labelDrawPos.X = rightArrowPos.X + arrowTexture.Width * (arrowScale.X) / 2 - stringVec.X / 2; spriteBatch.DrawString(spriteFontBig, exclimationPt, labelDrawPos, Color.Red); }
            // The colour may still be `attention` from the check just above; the arrow is drawn
            // unflipped, pointing up.
            spriteBatch.Draw(arrowTexture, rightArrowPos, null, arrowColor, 0, Vector2.Zero, arrowScale, SpriteEffects.None, 0.8f);
            s = "Thrust";
            stringVec = spriteFont.MeasureString(s);
            // The label is fixed just under the arrow's base, whatever the scale.
            labelDrawPos.Y = screenPos.Y - 175;
            labelDrawPos.X = screenPos.X - stringVec.X / 2;
            spriteBatch.DrawString(spriteFont, s, labelDrawPos, Color.DarkBlue);
            spriteBatch.DrawString(spriteFont, s, labelDrawPos + shadowOffset, Color.Black * 0.2f);

            // net backward thrust
            arrowColor = Color.White;
            // Back thrust is drawn 140 px left of and 180 px below centre. It keeps the 0.6 width
            // and the 0.1–20 range from forward thrust.
            rightArrowPos.X = screenPos.X - 140;
            arrowScale.Y = Math.Min(maxScale, Math.Max(minScale, MathHelper.Lerp(minScale, maxScale, (float)(bugs[newBugInd].netBackThrust - minSize) / (maxSize - minSize))));
            rightArrowPos.Y = screenPos.Y + 180;
            // show exclimation mark at low size (generally move back with user requesting the bug to)
            if (arrowScale.Y <= minScale) { arrowColor = attention; stringVec = spriteFontBig.MeasureString(exclimationPt); labelDrawPos.Y = rightArrowPos.Y + arrowTexture.Height * arrowScale.Y; labelDrawPos.X = rightArrowPos.X + arrowTexture.Width * (arrowScale.X) / 2 - stringVec.X / 2; spriteBatch.DrawString(spriteFontBig, exclimationPt, labelDrawPos, Color.Red); }
            // Flipped so it points down.
            spriteBatch.Draw(arrowTexture, rightArrowPos, null, arrowColor, 0, Vector2.Zero, arrowScale, SpriteEffects.FlipVertically, 0.8f);
            // `s` still holds "Thrust", so this label repeats that word, placed one line above the
            // downward arrow.
            stringVec = spriteFont.MeasureString(s);
            labelDrawPos.Y = rightArrowPos.Y - stringVec.Y;
            labelDrawPos.X = rightArrowPos.X + arrowTexture.Width * (arrowScale.X) / 2 - stringVec.X / 2;
            spriteBatch.DrawString(spriteFont, s, labelDrawPos, Color.DarkBlue);
            spriteBatch.DrawString(spriteFont, s, labelDrawPos + shadowOffset, Color.Black * 0.2f);
            // net drag force
            arrowColor = Color.White;
            // The drag arrow is centred horizontally with width 0.6. Its Y position and the
            // label's Y are left from the back-thrust arrow, so it shares that row.
            rightArrowPos.X = screenPos.X-arrowTexture.Width *arrowScale.X/2;
            // Drag range is 2–15 at full growth.
            minSize = 2; maxSize = 15;
            arrowScale.Y = Math.Min(maxScale, Math.Max(minScale, MathHelper.Lerp(minScale, maxScale, (bugs[newBugInd].appNetDragFullGrown - minSize) / (maxSize - minSize))));
            spriteBatch.Draw(arrowTexture, rightArrowPos, null, arrowColor, 0, Vector2.Zero, arrowScale, SpriteEffects.FlipVertically, 0.8f);
            s = "Drag";
            stringVec = spriteFont.MeasureString(s);
            labelDrawPos.X = rightArrowPos.X +arrowTexture.Width/2f*arrowScale.X-stringVec.X/2;
            spriteBatch.DrawString(spriteFont, s, labelDrawPos, Color.DarkBlue);
            spriteBatch.DrawString(spriteFont, s, labelDrawPos + shadowOffset, Color.Black * 0.2f);
            // full grown mass of bug
            arrowColor = Color.White;
            // The mass arrow's right edge sits 140 px right of centre.
            rightArrowPos.X = screenPos.X + 140-arrowTexture.Width*arrowScale.X;
            // Full-grown mass is mapped over 3000–50000.
            minSize = 3000; maxSize = 50000;
            arrowScale.Y = Math.Min(maxScale, Math.Max(minScale, MathHelper.Lerp(minScale, maxScale, (bugs[newBugInd].fullGrownMass - minSize) / (maxSize - minSize))));
            // A mass at the floor only greys the arrow; no "!" is drawn for it.
            if (arrowScale.Y == minScale) arrowColor = attention;
            spriteBatch.Draw(arrowTexture, rightArrowPos, null, arrowColor, 0, Vector2.Zero, arrowScale, SpriteEffects.FlipVertically, 0.8f);
            s = "Mass";
            stringVec = spriteFont.MeasureString(s);
            // Centres the label over the mass arrow.
            labelDrawPos.X = rightArrowPos.X + arrowFill.Width / 2f * arrowScale.X - stringVec.X / 2;
            spriteBatch.DrawString(spriteFont, s, labelDrawPos, Color.DarkBlue);
            spriteBatch.DrawString(spriteFont, s, labelDrawPos + shadowOffset, Color.Black * 0.2f);
            

            // selection mini panel
            float selectionX = 0.21f;
            textString = "Design New Species";
            // The title is centred on the column at 10% height, drawn 1.1× larger.
            textDrawPos.X = viewportSize.X*(selectionX)-spriteFont.MeasureString(textString).X / 2;
            textDrawPos.Y = viewportSize.Y * 0.1f;
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, Color.Black, 0, Vector2.Zero, 1.1f, SpriteEffects.None, 0.5f);
            // The shadow is offset by `shadowOffset` at 20% black, at depth 0.45.
            spriteBatch.DrawString(spriteFont, textString, textDrawPos + shadowOffset, Color.Black * 0.2f, 0, Vector2.Zero, 1.1f, SpriteEffects.None, 0.45f);

            Vector2 textFrameScale = new Vector2();
            Vector2 textFramePos = new Vector2();
            Vector2 textFogPos = new Vector2();
            // Frame scale for the option panel, which is drawn once all rows are laid out.
            textFrameScale.X = 0.8f;textFrameScale.Y = 0.95f;
            textFramePos.X = viewportSize.X * (selectionX) - textFrameTexture.Width * textFrameScale.X / 2;

            float textFogScale = 0.7f;
            float textFogAlpha = 0.3f;
            Color textFogColor = Color.White;
            Vector2 keyDrawPos=new Vector2();
            textString = "Selection";
            // The first option row starts one line plus 60 px below the title.
            textDrawPos.Y = textDrawPos.Y + txtSize + 60;
            // Resets the colour before this row, since `textColor` is a field that may still hold
            // the previous frame's highlight.
            textColor = textDefColor;
            textDrawPos.X = viewportSize.X * (selectionX) - spriteFont.MeasureString(textString).X / 2;
            textFramePos.X = viewportSize.X * (selectionX) - textFrameTexture.Width * textFrameScale.X / 2;
            // The panel frame's top is 25 px above the "Selection" row.
            textFramePos.Y = textDrawPos.Y-25;
            // Centres the fog patch on the label; this is repeated for each row.
            textFogPos.X = textDrawPos.X + spriteFont.MeasureString(textString).X/2 - textFogTexture.Width*textFogScale/2;
            textFogPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y/2 - textFogTexture.Height * textFogScale / 2;
            // The plus key sits 80% across the fog patch. The minus key sits at 20%, shifted left
            // by its own width. Both X values stay the same for every row; only Y changes.
            rightArrowPos.X = textFogPos.X+textFogTexture.Width*textFogScale*0.8f;
            keyDrawPos.X = textFogPos.X + textFogTexture.Width * textFogScale * 0.2f-plusKeyTexture.Width*keyArrowScale;
            // Only the row matching `modOption` is highlighted and shows the +/- keys.
            if (modOption==userPartModOption.partchoice)
            {
                
                textColor = selectColor;
                rightArrowPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2-plusKeyTexture.Height*keyArrowScale/2;
                spriteBatch.Draw(plusKeyTexture, rightArrowPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.None, 0.8f);
                
                keyDrawPos.Y = rightArrowPos.Y;
                // The minus key is the same kind of key image, flipped horizontally.
                spriteBatch.Draw(minusKeyTexture, keyDrawPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.FlipHorizontally, 0.8f);
            }
            
            spriteBatch.Draw(textFogTexture, textFogPos, null, textFogColor * textFogAlpha, 0f, Vector2.Zero, textFogScale, SpriteEffects.None, 0.55f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, textColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos + shadowOffset, Color.Black * 0.2f, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0.45f);
            // Records the X of the "Selection" label in a field.
            selectTextDrawPosX = textDrawPos.X;
            
            textString = "Widen";
            textDrawPos.X = viewportSize.X * (selectionX) - spriteFont.MeasureString(textString).X / 2;
            // Each row sits one line height below the one above it.
            textDrawPos.Y = textDrawPos.Y + txtSize;
            if (modOption == userPartModOption.width)
            {
                textColor = selectColor;
                rightArrowPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - plusKeyTexture.Height * keyArrowScale / 2;
                spriteBatch.Draw(plusKeyTexture, rightArrowPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.None, 0.8f);

                keyDrawPos.Y = rightArrowPos.Y;
                spriteBatch.Draw(minusKeyTexture, keyDrawPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.FlipHorizontally, 0.8f);
                
            }else{textColor=textDefColor;}
            textFogPos.X = textDrawPos.X + spriteFont.MeasureString(textString).X / 2 - textFogTexture.Width * textFogScale / 2;
            textFogPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - textFogTexture.Height * textFogScale / 2;
            spriteBatch.Draw(textFogTexture, textFogPos, null, textFogColor * textFogAlpha, 0f, Vector2.Zero, textFogScale, SpriteEffects.None, 0.55f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, textColor, 0, Vector2.Zero,1.0F, SpriteEffects.None, 0.5f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos+shadowOffset, Color.Black*0.2f, 0, Vector2.Zero, 1.0F, SpriteEffects.None, 0.45f);

            textDrawPos.Y = textDrawPos.Y + txtSize;
            
            textString = "Lengthen";
            textDrawPos.X = viewportSize.X * (selectionX) - spriteFont.MeasureString(textString).X / 2;
            
            // Same highlight and key layout as the "Widen" row, for the `length` option.
            if (modOption == userPartModOption.length)
            {
                textColor = selectColor; rightArrowPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - plusKeyTexture.Height * keyArrowScale / 2;
                spriteBatch.Draw(plusKeyTexture, rightArrowPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.None, 0.8f);

                keyDrawPos.Y = rightArrowPos.Y;
                spriteBatch.Draw(minusKeyTexture, keyDrawPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.FlipHorizontally, 0.8f);
                
            }
            else { textColor = textDefColor; }
            textFogPos.X = textDrawPos.X + spriteFont.MeasureString(textString).X / 2 - textFogTexture.Width * textFogScale / 2;
            textFogPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - textFogTexture.Height * textFogScale / 2;
            spriteBatch.Draw(textFogTexture, textFogPos, null, textFogColor * textFogAlpha, 0f, Vector2.Zero, textFogScale, SpriteEffects.None, 0.55f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, textColor, 0, Vector2.Zero,1.0F, SpriteEffects.None, 0.5f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos + shadowOffset, Color.Black*0.2f, 0, Vector2.Zero, 1.0F, SpriteEffects.None, 0.45f);

            textDrawPos.Y = textDrawPos.Y + txtSize;
            textString = "Location";
            textDrawPos.X = viewportSize.X * (selectionX) - spriteFont.MeasureString(textString).X / 2;
            // Same highlight and key layout for the `location` option.
            if (modOption == userPartModOption.location)
            {
                textColor = selectColor; rightArrowPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - plusKeyTexture.Height * keyArrowScale / 2;
                spriteBatch.Draw(plusKeyTexture, rightArrowPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.None, 0.8f);

                keyDrawPos.Y = rightArrowPos.Y;
                spriteBatch.Draw(minusKeyTexture, keyDrawPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.FlipHorizontally, 0.8f);
                
            }
            else { textColor = textDefColor; }
            textFogPos.X = textDrawPos.X + spriteFont.MeasureString(textString).X / 2 - textFogTexture.Width * textFogScale / 2;
            textFogPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - textFogTexture.Height * textFogScale / 2;
            spriteBatch.Draw(textFogTexture, textFogPos, null, textFogColor * textFogAlpha, 0f, Vector2.Zero, textFogScale, SpriteEffects.None, 0.55f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, textColor, 0, Vector2.Zero,1.0F, SpriteEffects.None, 0.5f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos + shadowOffset, Color.Black * 0.2f, 0, Vector2.Zero, 1.0F, SpriteEffects.None, 0.45f);

            textDrawPos.Y = textDrawPos.Y + txtSize;


            Vector2 textTreePos=new Vector2();
            float textTreeScale=0.5f;
            textString = "Type";
           
            textDrawPos.X = viewportSize.X * (selectionX) - spriteFont.MeasureString(textString).X / 2;
            if (modOption == userPartModOption.type)
            {
                textColor = selectColor; rightArrowPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - plusKeyTexture.Height * keyArrowScale / 2;
                spriteBatch.Draw(plusKeyTexture, rightArrowPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.None, 0.8f);

                keyDrawPos.Y = rightArrowPos.Y;
                spriteBatch.Draw(minusKeyTexture, keyDrawPos, null, Color.White, 0, Vector2.Zero, keyArrowScale, SpriteEffects.FlipHorizontally, 0.8f);
                // Only while "Type" is selected, the selected part's animation advances by this
                // frame's elapsed time.
                bugs[newBugInd].appendages[appDataInd].updateFrame(gameTime.ElapsedGameTime, 1);
            }
            else { textColor = textDefColor; }
            // The panel frame is drawn once, at the position set beside the "Selection" row, at
            // depth 0.85, behind the text.
            spriteBatch.Draw(textFrameTexture, textFramePos, null, Color.White, 0, Vector2.Zero, textFrameScale, SpriteEffects.None, 0.85f);
            textTreeScale = 0.5f;
            textTreePos = new Vector2();
            // The tree image is centred on the column, shifted 20 px right, with its top at 45% of
            // the height.
            textTreePos.X = viewportSize.X * (selectionX) - treeAttack.Width * textTreeScale / 2 +20;
            textTreePos.Y = viewportSize.Y*0.45f;
            // The tree graphic follows the part type; attack and defend parts share the attack
            // tree.
            if (bugs[newBugInd].appendages[appDataInd].appType == (int)partTypes.attack || bugs[newBugInd].appendages[appDataInd].appType == (int)partTypes.defend)
            {
                spriteBatch.Draw(treeAttack, textTreePos, null, Color.White*0.9f, 0, Vector2.Zero, textTreeScale, SpriteEffects.None,0.01f);
            }
            else if (bugs[newBugInd].appendages[appDataInd].appType == (int)partTypes.movement)
            {
                spriteBatch.Draw(treeMotive, textTreePos, null, Color.White*0.9f, 0, Vector2.Zero, textTreeScale, SpriteEffects.None, 0.01f);
            }
            else if (bugs[newBugInd].appendages[appDataInd].appType == (int)partTypes.body)
            {
                spriteBatch.Draw(treeBodies, textTreePos, null, Color.White * 0.9f, 0, Vector2.Zero, textTreeScale, SpriteEffects.None, 0.01f);
            }
            else if (bugs[newBugInd].appendages[appDataInd].appType == (int)partTypes.mouth)
            {
                spriteBatch.Draw(treeHeads, textTreePos, null, Color.White * 0.9f, 0, Vector2.Zero, textTreeScale, SpriteEffects.None, 0.01f);
            }
            textFogPos.X = textDrawPos.X + spriteFont.MeasureString(textString).X / 2 - textFogTexture.Width * textFogScale / 2;
            textFogPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - textFogTexture.Height * textFogScale / 2;
            spriteBatch.Draw(textFogTexture, textFogPos, null, textFogColor * textFogAlpha, 0f, Vector2.Zero, textFogScale, SpriteEffects.None, 0.55f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, textColor, 0, Vector2.Zero,1.0F, SpriteEffects.None, 0.5f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos + shadowOffset, Color.Black * 0.2f, 0, Vector2.Zero, 1.0F, SpriteEffects.None, 0.45f);


            // Moves X past the "Type" label and a key width, plus 10 px.
            textDrawPos.X = textDrawPos.X + spriteFont.MeasureString(textString).X + plusKeyTexture.Width * keyArrowScale + 10;
            textString = ": " + bugs[newBugInd].appendages[appDataInd].partName;

            //AcceptSpecies
            textFogScale = 2;
            // The prompt's bottom-right corner is pinned at 85% of the viewport's width and
            // height.
            textString = "Use new species? (y/x)";
            textDrawPos.X = viewportSize.X * 0.85f - spriteFont.MeasureString(textString).X;
            textDrawPos.Y = viewportSize.Y * 0.85f - spriteFont.MeasureString(textString).Y;
            
            spriteBatch.DrawString(spriteFont, textString, textDrawPos, Color.Black, 0, Vector2.Zero,1.0F, SpriteEffects.None, 0.5f);
            spriteBatch.DrawString(spriteFont, textString, textDrawPos + shadowOffset, Color.Black * 0.2f, 0, Vector2.Zero, 1.0F, SpriteEffects.None, 0.45f);
            textFogPos.X = textDrawPos.X + spriteFont.MeasureString(textString).X / 2 - textFogTexture.Width * textFogScale / 2;
            textFogPos.Y = textDrawPos.Y + spriteFont.MeasureString(textString).Y / 2 - textFogTexture.Height * textFogScale / 2;
            // A fog patch twice the normal size, at 40% alpha and depth 0.6, sits behind the
            // prompt.
            spriteBatch.Draw(textFogTexture, textFogPos, null, textFogColor * 0.4f, 0f, Vector2.Zero, textFogScale, SpriteEffects.None, 0.6f);

            textFrameScale.X = 1; textFrameScale.Y = 0.9f;
            // A small frame is centred on the prompt, with its top 20 px above it.
            textFramePos.X = textDrawPos.X + spriteFont.MeasureString(textString).X / 2 - textFrameSmallTexture.Width*textFrameScale.X/2;
            textFramePos.Y = textDrawPos.Y-20;
            spriteBatch.Draw(textFrameSmallTexture, textFramePos, null, Color.White, 0, Vector2.Zero, textFrameScale, SpriteEffects.None, 0.85f);

            // Leaves the returned position one line below the prompt.
            textDrawPos.Y += txtSize;
            
            // Ending the batch draws everything queued above in depth order; the batch is then
            // reopened with the same settings for the caller.
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            // Applies the chosen option and action to the selected part after drawing, so the
            // change appears on the next frame.
            changePart(modOption, modAction, bugs[newBugInd].appendages[appDataInd]);
        } // modifyNewBug

    }


}
