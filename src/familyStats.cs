using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EvolutionFightingForSurvival
{
    /// <summary>
    /// Per-family counters, kept apart from any creature so they stay readable after its body is
    /// removed.
    /// </summary>
    public class familyStats
    {
        //containers to store the family stat variables for referencing later after worldBody is deleted
        public int famID;
        /// <summary>
        /// Both counts start at 1, counting the founding member.
        /// </summary>
        public int currentCount = 1;
        public int histCount = 1;
        public int kills;
        public int deaths;

        public familyStats(int inFamID) {
            famID = inFamID;
        }
    }
}
