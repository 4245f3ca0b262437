// The example's console program: one call as the platform would serve it.
//   AppFrame.Example.exe <page> <action> [json-args]
using System;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AppFrame.Example.exe <page> <action> [json-args]");
                return 2;
            }
            string output = WebHost.Create().Call(args[0], args[1], args.Length > 2 ? args[2] : null);
            Console.WriteLine(output);
            return output.StartsWith("error: ") ? 1 : 0;
        }
    }
}
