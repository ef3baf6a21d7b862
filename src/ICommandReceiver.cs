namespace POPsServiceClient
{
    public interface ICommandReceiver
    {
        /// <summary>
        /// Processes a received command.
        /// </summary>
        /// <param name="commandName">The command name.</param>
        /// <param name="commandData">The command data.</param>
        /// <param name="sourceAddress">The source address.</param>
        /// <returns>The command result.</returns>
        object CommandReceived(string commandName, object[] commandData, string sourceAddress);
    }
}
