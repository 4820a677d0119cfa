// Stand-in for Microsoft.Xna.Framework.GamerServices, the Xbox LIVE sign-in and guide service of
// XNA 4.0, which MonoGame does not have and which is not rebuilt here. It holds only what the
// game calls: the component that Game1 adds, and Guide.IsVisible, false since no guide overlay
// exists on this platform.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }
    }
}
