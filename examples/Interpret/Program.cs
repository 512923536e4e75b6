using System;
using System.Linq;

namespace Interpret
{
    /// <summary>Runs the code bytes given in hex on the command line and prints the result.</summary>
    static class Program
    {
        static void Main(string[] args)
        {
            byte[] code = string.Join(" ", args).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(hex => Convert.ToByte(hex, 16)).ToArray();
            Console.WriteLine(new Interpreter(code).Run());
        }
    }
}
