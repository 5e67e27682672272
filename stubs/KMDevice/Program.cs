// Stand-in for the power meters the program talks to over Ethernet: starts KMDeviceServer on
// 127.0.0.1 from the command line and runs until Ctrl+C.
using System;
using System.Globalization;
using System.Threading;

namespace KMDevice
{
    internal static class Program
    {
        /// <summary>Port used when none is given</summary>
        private const int DEFAULT_PORT = 9600;

        private const string USAGE =
            "usage: mono KMDevice.exe [port] [--protocol auto|compowayf|modbus] [--model N=NAME]... [--silent N[,N]...]...";

        /// <summary>
        /// KMDevice.exe [port] [--protocol auto|compowayf|modbus] [--model N=NAME]... [--silent N[,N]...]...
        /// </summary>
        private static int Main(string[] args)
        {
            KMDeviceServer server = new KMDeviceServer();
            int port = DEFAULT_PORT;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--protocol":
                            server.Protocol = (DeviceProtocol)Enum.Parse(typeof(DeviceProtocol), args[++i], true);
                            break;
                        case "--model":
                            string[] pair = args[++i].Split(new char[] { '=' }, 2);
                            server.SetModel(int.Parse(pair[0], CultureInfo.InvariantCulture), pair[1]);
                            break;
                        case "--silent":
                            foreach (string node in args[++i].Split(','))
                            {
                                server.SetSilent(int.Parse(node, CultureInfo.InvariantCulture));
                            }
                            break;
                        case "--port":
                            port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                            break;
                        default:
                            port = int.Parse(args[i], CultureInfo.InvariantCulture);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!(ex is FormatException || ex is ArgumentException || ex is IndexOutOfRangeException || ex is OverflowException))
                {
                    throw;
                }
                Console.Error.WriteLine(USAGE);
                return 2;
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                stop.Set();
            };
            port = server.Start(port);
            Console.WriteLine("KMDevice listening on 127.0.0.1:{0} ({1})", port, server.Protocol);
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
