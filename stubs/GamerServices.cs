// Stand-in for Xbox LIVE's GamerServices (sign-in, the Guide and the Marketplace), which MonoGame does not have
// and which are not rebuilt. It answers "trial mode, nobody signed in, no Guide showing"; only a test's own call
// (InternalsVisibleTo Cataclysm.Tests) signs a gamer in, shows the Guide or turns trial mode off.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; internal set; }
    }

    public abstract class Gamer
    {
        public static List<SignedInGamer> SignedInGamers { get; } = new List<SignedInGamer>();
    }

    public class SignedInGamer : Gamer
    {
        public PlayerIndex PlayerIndex { get; internal set; }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GuideAlreadyVisibleException : Exception { }

    public static class Guide
    {
        public static bool IsVisible { get; internal set; }
        public static bool IsTrialMode { get; internal set; } = true;

        // What was asked of the Guide, for a test to read: nothing here draws it
        internal static int SignInsShown;
        internal static PlayerIndex? MarketplaceShownTo;

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            SignInsShown++;
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            MarketplaceShownTo = player;
        }
    }
}
