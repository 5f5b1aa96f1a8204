/*
 * Creates the game, runs its loop until it exits, then disposes it.
 */
namespace Indie_Quanevel
{
    static class Program
    {
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
