using System;

namespace Google.Hpe.Service.Launch.Example
{
    /// <summary>
    /// Plays the launcher's entry point: parses its own arguments and prints what they give.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var launchArgs = new LaunchArgs(args);
            foreach (var property in typeof(LaunchArgs).GetProperties())
            {
                Console.WriteLine($"{property.Name}: {property.GetValue(launchArgs)}");
            }
        }
    }
}
