// The example's console program: one call as the platform would serve it.
//   AppFrame.Example.exe <page> <action> [json-args]
using System;
using VALRELIO.Runtime.Serialization.Json;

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
            try
            {
                Host.Start();
                object result = Host.Call(args[0], args[1], args.Length > 2 ? args[2] : null);
                Console.WriteLine(JSONHelper.SerializeToJsonString(result));
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
                return 1;
            }
        }
    }
}
