using POPsServiceClient.Models;
using System;

namespace POPsServiceClient
{
    public abstract class ManagerBase
    {
        /// <summary>
        /// The instance that will receives the commands and process these
        /// </summary>
        public ICommandReceiver CommandReceiver { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerBase"/> class.
        /// </summary>
        public ManagerBase(ICommandReceiver commandReceiver)
        {
            CommandReceiver = commandReceiver;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        protected Response ExecuteCommand(Request command)
        {
            var response = new Response();

            try
            {
                // Any exception here, including a null receiver or command, is caught below. No
                // exception ever leaves this method; the only failure signal is
                // CommandProcessError.
                response.CommandResult = CommandReceiver.CommandReceived(command.CommandName, command.CommandData, command.SourceAddress);
            }
            catch (Exception)
            {
                // The exception detail is dropped. Callers see only this flag, with CommandResult
                // left null.
                response.CommandProcessError = true;
            }

            return response;
        }
    }
}
