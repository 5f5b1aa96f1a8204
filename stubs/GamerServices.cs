// Stand-in for Microsoft.Xna.Framework.GamerServices, the Xbox sign-in, marketplace and avatar
// services of XNA 4.0, which MonoGame 3.8.6 does not have. There is no Xbox service here: no
// profile can sign in, the marketplace answers that the game is a trial that was not bought, and
// the avatar renderer draws nothing.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>The component that kept the Xbox services running; here it does nothing.</summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    /// <summary>The system guide: its sign-in and marketplace screens never open.</summary>
    public static class Guide
    {
        static bool isTrialMode = true;

        public static bool IsTrialMode { get { return isTrialMode; } }

        public static bool IsVisible { get { return false; } }

        /// <summary>There are no profiles to sign in with.</summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly) { }

        /// <summary>Nothing can be bought, so the game stays a trial.</summary>
        public static void ShowMarketplace(PlayerIndex player) { }
    }

    public class SignedInGamer { }

    public class SignedInGamerCollection
    {
        /// <summary>No profile is ever signed in.</summary>
        public SignedInGamer this[PlayerIndex index] { get { return null; } }
    }

    public static class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }

    public struct AvatarExpression { }

    /// <summary>Draws a player's avatar; there is no avatar to draw here.</summary>
    public class AvatarRenderer
    {
        public const int BoneCount = 71;

        public Matrix World, View, Projection;

        public bool Ready { get { return true; } }

        public void Draw(IList<Matrix> bones, AvatarExpression expression) { }
    }
}
