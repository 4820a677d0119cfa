using System.Linq;
using EvolutionFightingForSurvival;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GameTests
{
    /// <summary>One test a job of ../shared/jobs.md, each reached from the start screen with keys.</summary>
    public class JobTests
    {
        [Fact]
        public void StartScreenMenuSkipsContinueWrapsAndQuits()
        {
            using (var h = new GameHarness())
            {
                Assert.Equal(Game1.GameState.settings, h.Game.curGameState);
                Assert.Equal(StartScreen.menuOptions.newGame, h.Start.menuOptHighlighted);

                h.Press(Keys.Down);
                Assert.Equal(StartScreen.menuOptions.quit, h.Start.menuOptHighlighted);
                h.Press(Keys.Down);
                Assert.Equal(StartScreen.menuOptions.tutorial, h.Start.menuOptHighlighted);
                h.Press(Keys.Down, Keys.Down);
                Assert.Equal(StartScreen.menuOptions.newGame, h.Start.menuOptHighlighted);
                h.Press(Keys.Up);
                Assert.Equal(StartScreen.menuOptions.gameSettings, h.Start.menuOptHighlighted);
                h.Press(Keys.Up, Keys.Up);
                Assert.Equal(StartScreen.menuOptions.quit, h.Start.menuOptHighlighted);

                Assert.False(h.Exiting);
                h.Press(Keys.Q);
                Assert.True(h.Exiting);
            }
        }

        [Fact]
        public void NewGameBuildsTheWorldAndOpensTheDesignScreen()
        {
            using (var h = new GameHarness())
            {
                h.NewGame();

                Assert.Equal(15, h.Bugs.bugs.Count);
                Assert.All(h.Bugs.bugs, bug => Assert.NotEmpty(bug.appendages));
                Assert.All(h.Bugs.bugs, bug => Assert.True(bug.appendages[0].exists));
                Assert.True(h.Bugs.askPlayerIfWantsNewBug);
                Assert.Equal(Game1.GameState.chooseBug, h.Game.curGameState);
            }
        }
    }
}
