/*
 * Takes a command name and its data from the command line, runs them through a manager that hands
 * them to a receiver, and prints the response's error flag and result. The receiver handles only
 * "Sum", adding the data strings as decimals. Any other name throws.
 */
using POPsServiceClient;
using POPsServiceClient.Models;
using System;
using System.Globalization;
using System.Linq;

if (args.Length == 0)
{
    Console.WriteLine("Usage: dotnet run --project example -- COMMAND [DATA...]");
    return;
}

var response = new SumManager(new SumReceiver()).Execute(args[0], args.Skip(1).ToArray());
Console.WriteLine($"CommandProcessError: {response.CommandProcessError}");
Console.WriteLine($"CommandResult: {response.CommandResult}");

class SumReceiver : ICommandReceiver
{
    public object CommandReceived(string commandName, object[] commandData, string sourceAddress)
    {
        if (commandName != "Sum")
        {
            throw new NotSupportedException(commandName);
        }

        // Invariant culture makes "." the decimal separator on every locale, so "Sum 1.5 2" yields
        // 3.5. A string that isn't a number makes Parse throw.
        return commandData.Sum(d => decimal.Parse((string)d, CultureInfo.InvariantCulture));
    }
}

class SumManager : ManagerBase
{
    public SumManager(ICommandReceiver commandReceiver) : base(commandReceiver)
    {
    }

    public Response Execute(string commandName, object[] commandData)
    {
        // The local machine name serves as the request's source address.
        return ExecuteCommand(new Request(commandName, commandData, Environment.MachineName));
    }
}
