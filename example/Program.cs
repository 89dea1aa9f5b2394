// The host's part: loads the scene and plays it from one command a line on standard input.
public static class Program
{
    public static void Main()
    {
        Scene scene = Scene.Load();
        string line;
        while ((line = System.Console.ReadLine()) != null)
            if (!scene.Run(line))
                return;
        scene.Run("quit");
    }
}
