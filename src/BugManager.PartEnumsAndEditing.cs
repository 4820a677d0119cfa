/*
 * Steps an appendage edit on the bug at newBugInd and draws stat rows comparing new and original
 * values. changePart keeps a selected appendage index and its mirrored partner index as shared
 * state. Selection (partchoice) therefore decides which pair later size, type and location edits
 * touch. Size and location edits that hit a limit play failSound.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EvolutionFightingForSurvival
{
	public partial class BugManager : DrawableGameComponent
	{
		public enum partOpts {armor, spike, paddle, flagellum, jaw, waterbugBody, skimmerBody, 
							simpleMouth, snapperHead, pacificRockCrab, bigCrabClaw, crayfishTail,
			pillBugBody, crayfishBody, carpHead, seaSlaterBody, purpleShoreCrab, grasshopperLeg,
			snappingTurtleBody, spinyKingCrabBody, kelpCrabBody, chineseMittenCrab, gracefulKelpCrab,
			oregonHairCrab, earwigTail, Plant1, Algae1, strangePlant1, yellowPlant, turtleFlipper,
			bluePlant, otherBluePlant, frogLeg, turtleLeg, stabbingSpike, fin, scorpionTail, 
			snapperWTongue, scorpionTailBigSpike, stabbingFin, boneJaw, frogHead};
		public enum partTypes {mouth, attack, defend, body, movement};

		enum ModAction { nothing, increase, decrease};
		enum userPartModOption {partchoice, width, length, location, type, intelDesign};

		void changePart(userPartModOption modOption, ModAction modAction, Appendage app)
		{
			float percAdj = 0;
			// Every call keeps the edited bug on the position of the bug at reproduceInd, whatever
			// the option.
			bugs[newBugInd].bodyPosVec = bugs[reproduceInd].bodyPosVec;
			if (modOption == userPartModOption.width)
			{
				if (modAction == ModAction.increase)
					percAdj = 0.05f;
				else if (modAction == ModAction.decrease)
					percAdj = -0.05f;

				// Width moves in 5% steps, clamped between minAppendPercScale percent and 1. A
				// scale of 0.98 increased gives 1.03, clamped to 1, and because the two values
				// differ the fail sound plays.
				float newScale = Math.Max(bugs[newBugInd].minAppendPercScale / 100f, Math.Min(1f, bugs[newBugInd].appendages[appDataInd].fullGrownScale.X + percAdj));
				if ((percAdj != 0f) & (Math.Round(newScale, 6) != Math.Round(bugs[newBugInd].appendages[appDataInd].fullGrownScale.X + percAdj, 6)))
					failSound.Play();
				bugs[newBugInd].appendages[appDataInd].fullGrownScale.X = newScale;
				// The clamped scale is stored before modAppSize gets the raw step. The mirror
				// copies the scale only when a partner index is set, and 0 and 1 have none.
				bugs[newBugInd].modAppSize(percAdj, bugs[newBugInd].appendages[appDataInd], true);
				if (appDataIndSym > 0)
				{
					bugs[newBugInd].appendages[appDataIndSym].fullGrownScale.X = newScale;
				}
			}
			else if (modOption == userPartModOption.length)
			{
				if (modAction == ModAction.increase)
					percAdj = 0.05f;
				else if (modAction == ModAction.decrease)
					percAdj = -0.05f;

				// Length uses the same clamped 5% steps as width, on the Y scale.
				float newScale = Math.Max(bugs[newBugInd].minAppendPercScale / 100f, Math.Min(1f, bugs[newBugInd].appendages[appDataInd].fullGrownScale.Y + percAdj));
				if ((percAdj != 0f) & (Math.Round(newScale, 6) != Math.Round(bugs[newBugInd].appendages[appDataInd].fullGrownScale.Y + percAdj, 6)))
					failSound.Play();

				bugs[newBugInd].appendages[appDataInd].fullGrownScale.Y = newScale;
				bugs[newBugInd].modAppSize(percAdj, bugs[newBugInd].appendages[appDataInd], true);
				if (appDataIndSym > 0)
				{
					bugs[newBugInd].appendages[appDataIndSym].fullGrownScale.Y = newScale;
				}
			}
			else if (modOption == userPartModOption.partchoice)
			{
				// Selection runs 0, 1, 3, 5 and so on, because each odd index above 1 is paired
				// with the even one before it. Passing the list end or reaching a non-existent
				// appendage wraps to 0.
				if (modAction == ModAction.increase)
				{
					if (appDataInd == 0)
						appDataInd = 1;
					else
						appDataInd += 2;
					if ((appDataInd >= bugs[newBugInd].appendages.Count) || (bugs[newBugInd].appendages[appDataInd].exists==false))
						appDataInd=0;
				}
				else if (modAction == ModAction.decrease)
				{
					if (appDataInd == 1)
						appDataInd = 0;
					else if (appDataInd == 0)
					{
						// Going down from 0 wraps to Count minus one minus the number of
						// non-existent appendages. This is the last existing one only when those
						// sit at the list's end.
						int numDiff = 0;
						for (int i = 0, j = bugs[newBugInd].appendages.Count; i < j; i++)
						{
							if (bugs[newBugInd].appendages[i].exists == false)
								numDiff++;
						}
                        appDataInd = bugs[newBugInd].appendages.Count - 1 - numDiff;
					}
					else
						appDataInd -= 2;
				}
				// Even indices above 1 pair with the next index and odd ones with the previous, so
				// 3 pairs with 2. 0 and 1 get -1, meaning no mirror.
				if ((appDataInd > 1) && (appDataInd % 2 == 0))
					appDataIndSym = appDataInd + 1;
				else if (appDataInd > 1)
					appDataIndSym = appDataInd - 1;
				else
					appDataIndSym = -1;
			}
			else if (modOption == userPartModOption.type)
			{
				float curOptionNum = bugs[newBugInd].appendages[appDataInd].evolveOpts.Count;

                if (modAction == ModAction.increase)
				{
					// Type steps by one in either direction, with orgBug passed along, and the
					// same step is repeated on the mirror.
					bugs[newBugInd].modAppType(1, orgBug, appDataInd);
					if (appDataIndSym != -1)
						bugs[newBugInd].modAppType(1, orgBug, appDataIndSym);
				}
				else if (modAction == ModAction.decrease)
				{
					bugs[newBugInd].modAppType(-1, orgBug, appDataInd);
					if (appDataIndSym != -1)
                    bugs[newBugInd].modAppType(-1, orgBug, appDataIndSym);
                }
			}
			else if (modOption == userPartModOption.location)
			{
				float curLocationRatio = bugs[newBugInd].appendages[appDataInd].yToHeightRatio;
				if (modAction == ModAction.increase)
					percAdj = 3;
				else if (modAction == ModAction.decrease)
					percAdj = -3;
				// Location moves in steps of 3 and only for indices above 1. The selected side
				// passes true and its mirror false.
				if ((percAdj != 0) && (appDataInd > 1))
				{
					bugs[newBugInd].modAppLocation(percAdj, bugs[newBugInd].appendages[appDataInd], true);
					if (appDataInd > 1)
						bugs[newBugInd].modAppLocation(percAdj, bugs[newBugInd].appendages[appDataIndSym], false);
				}

				// The fail sound plays when a move left the ratio unchanged, as at a limit, or
				// when the selection is 0 or 1.
				if ((percAdj != 0) && ((bugs[newBugInd].appendages[appDataInd].yToHeightRatio == curLocationRatio) || (appDataInd <= 1)))
				{
					failSound.Play();
				}
			}
			else if (modOption == userPartModOption.intelDesign)
			{
				// Either direction toggles intelDesignOn, and nothing leaves it unchanged.
				if (((modAction == ModAction.decrease) || (modAction == ModAction.increase)) && (intelDesignOn))
					intelDesignOn = false;
				else if (((modAction == ModAction.decrease) || (modAction == ModAction.increase)) && (!intelDesignOn))
					intelDesignOn = true;
			}
		}

		/// <summary>
		/// Draws one row: the label starts 130 pixels right of screen centre, and the two values
		/// are centred 300 and 400 pixels further right, shifted down by the label's height.
		/// </summary>
		void showBugData(string label, string newBugVal, string orgBugVal, float yPos)
		{
			Vector2 textPos = new Vector2();
			Vector2 originalScreenPos = new Vector2();

			originalScreenPos.X = viewportSize.X / 2;
			originalScreenPos.Y = viewportSize.Y / 2;
			float coloumnXpos = originalScreenPos.X + 130;
			float newBugXpos = coloumnXpos + 300;
			float orgBugXpos = newBugXpos + 100;

			textPos.X = coloumnXpos;
			textPos.Y = yPos + spriteFont.MeasureString(label).Y;
			spriteBatch.DrawString(spriteFont, label, textPos, Color.White, 0, Vector2.Zero, resFontScale, SpriteEffects.None, 0.1f);

			string disString = newBugVal;
			textPos.X = newBugXpos - spriteFont.MeasureString(disString).X / 2f;
			spriteBatch.DrawString(spriteFont, disString, textPos, Color.White, 0, Vector2.Zero, resFontScale, SpriteEffects.None, 0.1f);

			disString = orgBugVal;
			textPos.X = orgBugXpos - spriteFont.MeasureString(disString).X / 2f;
			spriteBatch.DrawString(spriteFont, disString, textPos, Color.White, 0, Vector2.Zero, resFontScale, SpriteEffects.None, 0.1f);
		}
	}
}
