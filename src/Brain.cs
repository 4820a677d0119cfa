/*
 * Decides whether one bug should chase another, flee from it or do nothing, and turns that choice
 * into a steering command. Each brain gets random ratio thresholds when it is built. updateAction
 * compares attack strengths against those thresholds and stores both bugs. updateMoveOption then
 * reads the bearing to the other bug and picks a turn or forward thrust, so it must run after
 * updateAction.
 */
using System;
using Microsoft.Xna.Framework;

namespace EvolutionFightingForSurvival
{
	public class Brain
	{
		float myAtt2HisDefChasePerc;
		float myAtt2HisAttChasePerc;
		float hisAtt2MyAttFleePerc;
		float hisAtt2MyDefFleePerc;
		/// <summary>
		/// Exclusive upper bound for the random thresholds, so each is 0..199 and, divided by 100,
		/// acts as a ratio from 0 to 1.99.
		/// </summary>
		int maxPerc = 200;

		public int curAction;
		public int moveOption;
		public float rightTrqLevel;
		public float forwardThrustLevel;
        public Vector2 thatBugPos;
        public float deg2ClosestBug;
        private Bug thatBug;
        private Bug thisBug;
        
        
		public enum actionOptions {chase, flee, defend, roam, none};

		public Brain(System.Random randNum)
		{
			myAtt2HisDefChasePerc = randNum.Next(0, maxPerc);
			myAtt2HisAttChasePerc = randNum.Next(0, maxPerc);
			hisAtt2MyAttFleePerc = randNum.Next(0, maxPerc);
			hisAtt2MyDefFleePerc = randNum.Next(0, maxPerc);
		}

		public void updateAction(Bug inThisBug, Bug inThatBug)
		{
            thatBug = inThatBug;
            thisBug = inThisBug;

			// Chase is checked first: attacks 6 against 4 give 1.5, which chases if the threshold
			// is below 150, and only otherwise is the reverse ratio tested for fleeing.
			if (((thisBug.maxAttack / thatBug.maxAttack) > myAtt2HisAttChasePerc / 100f))
			{
				curAction = (int)actionOptions.chase;
			}
            else if (((thatBug.maxAttack / thisBug.maxAttack) > hisAtt2MyAttFleePerc / 100f))
			{
				curAction = (int)actionOptions.flee;
			}
            else
			{
				curAction = (int)actionOptions.none;
            }
		    thatBugPos = thatBug.bodyPosVec;
		}

		public void updateMoveOption()
		{
            getDegToBug();
            switch (curAction)
			{
				case (int)actionOptions.chase:
					// The bearing is measured clockwise from this bug's heading. 180-330 means the
					// target is on the left, 30-180 on the right, and within 30 degrees either
					// side the bug thrusts straight ahead.
					if ((deg2ClosestBug > 180) && (deg2ClosestBug < 330))
					{
						moveOption = (int)Bug.moveOptions.Left;
						rightTrqLevel = -1;
					}
					else if ((deg2ClosestBug < 180) && (deg2ClosestBug > 30))
					{
						moveOption = (int)Bug.moveOptions.Right;
						rightTrqLevel = 1;
					}
					else
					{
						moveOption = (int)Bug.moveOptions.Up;
						forwardThrustLevel = 1;
					}
					break;
				case (int)actionOptions.flee:
					// Fleeing steers away: a target ahead-right (0-90) turns left, ahead-left
					// (270-360) turns right, and one behind gets forward thrust.
					if ((deg2ClosestBug > 0) && (deg2ClosestBug < 90))
					{
						moveOption = (int)Bug.moveOptions.Left;
						rightTrqLevel = -1;
					}
					else if ((deg2ClosestBug < 360) && (deg2ClosestBug > 270))
					{
						moveOption = (int)Bug.moveOptions.Right;
						rightTrqLevel = 1;
					}
					else
					{
						moveOption = (int)Bug.moveOptions.Up;
						forwardThrustLevel = 1;
					}
					break;
				case (int)actionOptions.none:
					moveOption = (int)Bug.moveOptions.None;
					rightTrqLevel = 0;
					forwardThrustLevel = 0;
					break;
			}
		}

        /// <summary>
        /// Builds a screen angle with 0 degrees toward negative Y, growing clockwise, from an
        /// arctangent plus a per-quadrant offset. A target 10 units to the right gives atan(0)+90 =
        /// 90, which chase turns right when rotationDeg is 0.
        /// </summary>
        private void getDegToBug()
        {
            if (thatBug != null)
            {
                Vector2 distVec = (thatBug.bodyPosVec - thisBug.bodyPosVec);
                double angle = 0;
                if (((distVec.Y >= 0) & (distVec.X > 0)))
                {
                    angle = Math.Atan(Math.Abs(distVec.Y) / distVec.X) + (Math.PI / 2);
                }
                else if ((distVec.Y < 0) & (distVec.X >= 0))
                {
                    angle = Math.Atan(-(Math.Abs(distVec.X) / distVec.Y));
                }
                else if ((distVec.Y > 0) & (distVec.X < 0))
                {
                    angle = Math.Atan(Math.Abs(distVec.X) / distVec.Y) + (Math.PI);
                }
                else
                {
                    angle = Math.Atan(-(Math.Abs(distVec.Y) / distVec.X)) + (Math.PI * 1.5);
                }

                deg2ClosestBug = MathHelper.ToDegrees(Convert.ToSingle(angle)) - thisBug.rotationDeg;
                // Subtracting the heading can go negative, and adding 360 wraps it: 90 minus 120
                // gives 330.
                if (deg2ClosestBug < 0)
                {
                    deg2ClosestBug = 360 + deg2ClosestBug;
                }
            }
        }
	}
}
