/*
 * Handles three per-frame jobs of the bug manager: drawing the status line, toggling the
 * intelligent-design flag, and reading input while the player edits a newborn bug.
 * showGameRunningText draws a level string, an egg-shaped progress gauge beside it and a centred
 * help string. toggleID and getModifyBugUserInput act when a key or button is released, not when
 * it is pressed, using flags kept between frames. getModifyBugUserInput works only while
 * askPlayerIfWantsNewBug is set, and it leaves its result in modAction and modOption for other
 * code to read.
 */
namespace EvolutionFightingForSurvival
{
    using System;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;


    public partial class BugManager : DrawableGameComponent
    {
        private void showGameRunningText(float gameTimeSecs, out Vector2 textDrawPos)
        {

            // Text starts at the bottom-left corner, inset by the border gaps; the out value ends
            // up holding the help string's position.
            textDrawPos = new Vector2();
            textDrawPos.X = boarderXGap;
            textDrawPos.Y = viewportSize.Y - boarderYGap;

            Vector2 barPos = new Vector2();
            Vector2 barOri = new Vector2();
            float fullBarScale = 0.1f;
            // Progress is the lower of the first bug's first-appendage growth and its food ratio,
            // used as a uniform sprite scale. For example, growth 0.5 and food ratio 0.8 give 0.5
            // * 0.1 = 0.05, half the size of the background egg.
            float barWidth =
                Math.Min(bugs[0].appendages[0].percGrown,
                          bugs[0].food / bugs[0].maxFood) * fullBarScale;
            // The background egg hangs from its bottom-centre and the foreground egg from its
            // centre. Raising the foreground by half the scaled background height lines up both
            // centres, so the filled egg grows outward from the middle.
            barOri.X = wholeEggTexture.Width / 2f;
            barOri.Y = wholeEggTexture.Height;
            Vector2 barOriWhite = new Vector2();
            barOriWhite.X = wholeEggTexture.Width / 2f;
            barOriWhite.Y = wholeEggTexture.Height / 2f;

            // The gauge sits just below the level text's line and 20 pixels right of its width.
            barPos.Y = textDrawPos.Y + spriteFont.MeasureString(levelString).Y;
            barPos.X = spriteFont.MeasureString(levelString).X + 20;

            Vector2 barPosWhite = new Vector2();
            barPosWhite.Y = barPos.Y - (wholeEggTexture.Height * fullBarScale) / 2;
            barPosWhite.X = barPos.X;

            // The faint egg at 20% opacity marks the full size; the solid one on top shows
            // progress.
            spriteBatch.Draw(wholeEggTexture, barPos, null, Color.White * 0.2f, 0, barOri,
                fullBarScale, SpriteEffects.None, 0.1f);
            spriteBatch.Draw(wholeEggTexture, barPosWhite, null, Color.White, 0, barOriWhite,
                barWidth, SpriteEffects.None, 0.1f);

            spriteBatch.DrawString(spriteFont, levelString, textDrawPos, Color.Black,
                0, zeroVector, 1, SpriteEffects.None, 0.1f);

            // Centre the help string horizontally using its stored width.
            textDrawPos.X = (viewportSize.X / 2) - (helpStringWidth / 2);

            spriteBatch.DrawString(spriteFont, helpString, textDrawPos, Color.Black,
                0, zeroVector, 1, SpriteEffects.None, 0.1f);

        }

        /// <summary>
        /// Flips intelDesignOn once per press: holding X only sets the flag, and the flip happens
        /// on the first frame X is up again.
        /// </summary>
        public void toggleID()
        {
            KeyboardState keyboardState = Keyboard.GetState();
            GamePadState padState = GamePad.GetState(playerInd);
            if (keyboardState.IsKeyDown(Keys.X) || padState.IsButtonDown(Buttons.X))
            {
                idOffKeyPressed = true;
            }
            else
            {
                if (idOffKeyPressed)
                {
                    idOffKeyPressed = false;
                    intelDesignOn = !intelDesignOn;
                    if (intelDesignOn)
                    {
                        helpString.Replace("Off (X:On)", "On (X:Off)");
                    }
                    else
                    {
                        helpString.Replace("On (X:Off)", "Off (X:On)");
                    }
                }
            }
        }

        void getModifyBugUserInput(GameTime gameTime)
        {
            if (askPlayerIfWantsNewBug)
            {
                // The newborn bug is held still, upright and on top of its parent for every frame
                // the question stays open.
                bugs[babyBugInd].bodyVel = Vector2.Zero;
                bugs[babyBugInd].rotationDeg = 0;
                bugs[babyBugInd].bodyPosVec = bugs[reproduceInd].bodyPosVec;

                updateVibration(gameTime);

                KeyboardState keyboardState = Keyboard.GetState();
                GamePadState padState = GamePad.GetState(playerInd);
                Vector2 leftStick = padState.ThumbSticks.Left;
                Vector2 rightStick = padState.ThumbSticks.Right;

                // A stick only counts past 0.9 in one direction, so slight tilts are ignored.
                rightModButtonPressed = keyboardState.IsKeyDown(Keys.Right) || leftStick.X > 0.9f ||
                                        rightStick.X > 0.9f || GamePad.GetState(playerInd).DPad.Right == ButtonState.Pressed;
                leftModButtonPressed = keyboardState.IsKeyDown(Keys.Left) || leftStick.X < -0.9f ||
                                       rightStick.X < -0.9f || GamePad.GetState(playerInd).DPad.Left == ButtonState.Pressed;
                upModButtonPressed = keyboardState.IsKeyDown(Keys.Up) || leftStick.Y > 0.9f || rightStick.Y > 0.9f ||
                                     GamePad.GetState(playerInd).DPad.Up == ButtonState.Pressed;
                downModButtonPressed = keyboardState.IsKeyDown(Keys.Down) || leftStick.Y < -0.9f ||
                                       rightStick.Y < -0.9f || GamePad.GetState(playerInd).DPad.Down == ButtonState.Pressed;

                if (rightModButtonPressed || leftModButtonPressed || upModButtonPressed || downModButtonPressed)
                {
                    // Holding a direction builds up time. Once it passes heldSecsForPress +
                    // heldSecsPerIncr, buttonHeldTrig is true for a frame and heldSecsPerIncr is
                    // taken off. For example, with 0.5 and 0.1, it first repeats near 0.6 s, then
                    // about every 0.1 s.
                    buttonHeldSecs += gameTime.ElapsedGameTime.Milliseconds / 1000f;
                    if (buttonHeldSecs > (heldSecsForPress + heldSecsPerIncr))
                    {
                        buttonHeldTrig = true;
                        buttonHeldSecs -= heldSecsPerIncr;
                    }
                    else
                    {
                        buttonHeldTrig = false;
                    }
                }
                else
                {
                    buttonHeldSecs = 0;
                }

                // The action lasts one frame only; it is cleared before each new check.
                modAction = ModAction.nothing;

                // An action fires when the direction is released, or when buttonHeldTrig pretends
                // a release while it is held, which gives auto-repeat.
                if (rightModButtonPressed && !buttonHeldTrig)
                {
                    rightModOptButtonDown = true;
                }
                else if (rightModOptButtonDown)
                {
                    rightModOptButtonDown = false;
                    modAction = ModAction.increase;
                    clickSound.Play();
                }
                if (leftModButtonPressed && !buttonHeldTrig)
                {
                    leftModOptButtonDown = true;
                }
                else if (leftModOptButtonDown)
                {
                    leftModOptButtonDown = false;
                    modAction = ModAction.decrease;
                    clickSound.Play();
                }
                if (upModButtonPressed && !buttonHeldTrig)
                {
                    upModOptButtonDown = true;
                }
                else if (upModOptButtonDown)
                {
                    upModOptButtonDown = false;
                    // Moving up steps back through the options and wraps to the last one.
                    modOption -= 1;
                    if ((int)modOption < 0)
                    {
                        modOption = (userPartModOption)(numOfModOptions - 1);
                    }
                    otherClickSound.Play();
                }
                if (downModButtonPressed && !buttonHeldTrig)
                {
                    downModOptButtonDown = true;
                }
                else if (downModOptButtonDown)
                {
                    downModOptButtonDown = false;
                    // Moving down steps forward and wraps back to partchoice after the last
                    // option.
                    modOption += 1;
                    if ((int)modOption > (numOfModOptions - 1))
                    {
                        modOption = userPartModOption.partchoice;
                    }
                    otherClickSound.Play();
                }
            }
        }
    }
}
