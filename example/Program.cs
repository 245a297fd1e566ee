using System;

namespace GarriTor.Example
{
    /// <summary>
    /// Uses the library as a program would: the licence check first, then the library itself.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            using (DelegateManager manager = new DelegateManager())
            {
                Console.WriteLine("Media library " + MediaSuite.Version);
                Console.WriteLine("Press Enter to quit.");
                Console.ReadLine();
            }
        }
    }
}
