// Stand-in for UnityEngine.Application: Quit ends the host's run after saying so.
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit()
        {
            System.Console.WriteLine("Application.Quit");
            StandIn.quit = true;
        }
    }
}
