/*
 * Carries one command call: a name, its argument objects and the sender's address, which
 * ManagerBase.ExecuteCommand passes to the command receiver.
 */
using System;

namespace POPsServiceClient.Models
{
    [Serializable]
    public class Request
    {
        public string CommandName { get; set; }

        public object[] CommandData { get; set; }

        public string SourceAddress { get; set; }

        public Request(string commandName, object[] commandData, string sourceAddress)
        {
            CommandName = commandName;
            CommandData = commandData;
            SourceAddress = sourceAddress;
        }

        public Request()
        {
            
        }
    }
}
