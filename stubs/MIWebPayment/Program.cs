// Stand-in for the MI web payment gateway (see Gateway.cs):
//   dotnet run --project stubs/MIWebPayment -- --port 14337
using System;
using System.Threading;

namespace MIWebPayment
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 14337;
            for (int i = 0; i + 1 < args.Length; i += 2) if (args[i] == "--port") port = int.Parse(args[i + 1]);
            using var gateway = new Gateway(port);
            Console.WriteLine("MI web payment stand-in listening on http://localhost:" + gateway.Port + "/ (every card declined)");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
