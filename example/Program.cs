using System;
using UnityEngine.SceneManagement;

/// <summary>
/// The host: registers the scenes, loads build index 0, then runs the commands read from standard
/// input (shared/SCENES.md) until quit, the end of input or Application.Quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        UnityEngine.StandIn.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Commands.Run(line)) break;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
