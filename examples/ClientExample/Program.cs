// README example for 025 (the client library over Ice): connects to a running server, opens a session,
// prints the server info and the devices with their properties, and sends one device action.
// Usage: mono ClientExample.exe <server address> <device id> <method name> [parameter ...]
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("Usage: ClientExample <server address> <device id> <method name> [parameter ...]");
            return 2;
        }
        using (var communicationManager = new CommunicationManager())
        {
            ClientSession session = communicationManager.CreateSession(args[0], EventingMode.RealTime, false);

            ServerInfoDataV5 info = session.ServerServant.GetServerInfo();
            Console.WriteLine("Server {0} ({1}), version {2}, started {3}", info.ServerName, info.ServerUrn, info.Version, info.LastStartTime);

            foreach (DeviceProperties device in session.DeviceServant.GetAllDeviceProperties())
            {
                Console.WriteLine("Device {0} (type {1})", device.DeviceId, device.DeviceType);
                foreach (KeyValuePair<string, string> property in device.Properties)
                {
                    Console.WriteLine("  {0} = {1}", property.Key, property.Value);
                }
            }

            var parameters = new Dictionary<int, string>();
            for (int i = 3; i < args.Length; i++)
            {
                parameters.Add(i - 3, args[i]);
            }
            try
            {
                session.DeviceServant.SendAction(new DeviceAction(args[1], args[2], parameters));
                Console.WriteLine("Action {0} sent to {1}", args[2], args[1]);
            }
            catch (Braroren.Open.Common.CommunicationLayer.Clients.Exceptions.MethodException e)
            {
                // The server refused the action (e.g. no such device): its error code and sources.
                Console.WriteLine("Action {0} refused for {1}: {2}", args[2], args[1], e.ErrorCode);
                foreach (ResultContent result in e.ResultSets ?? new List<ResultContent>())
                {
                    Console.WriteLine("  {0} {1}: {2}", result.Source, result.InnerSource, result.ErrorCode);
                }
            }

            communicationManager.CloseSession(session);
        }
        return 0;
    }
}
