/*
 * The test class is both the manager and the receiver, so ExecuteCommand calls back into its own
 * CommandReceived. That method stores the arguments it got in received for the assertions. The
 * tests check three things: a request reaches the receiver with its data unchanged, a receiver
 * exception becomes an error flag with a null result, and TimeoutAfter's behaviour.
 */
using POPsServiceClient;
using POPsServiceClient.Models;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public class Tests : ManagerBase, ICommandReceiver
{
    private object[] received;

    /// <summary>
    /// A constructor can't pass this to the base constructor, so the receiver is null here and set
    /// in the body.
    /// </summary>
    public Tests() : base(null)
    {
        CommandReceiver = this;
    }

    public object CommandReceived(string commandName, object[] commandData, string sourceAddress)
    {
        received = new object[] { commandName, commandData, sourceAddress };
        // The name "Fail" makes the receiver throw, which exercises the manager's error path.
        return commandName == "Fail" ? throw new InvalidOperationException() : "done";
    }

    [Fact]
    public void ExecuteCommandHandsRequestToReceiver()
    {
        var data = new object[] { 1, "b" };
        var response = ExecuteCommand(new Request("Run", data, "host"));
        Assert.Equal(new object[] { "Run", data, "host" }, received);
        Assert.Equal(new object[] { 1, "b" }, data);
        Assert.False(response.CommandProcessError);
        Assert.Equal("done", response.CommandResult);
    }

    [Fact]
    public void ExecuteCommandFlagsReceiverError()
    {
        var response = ExecuteCommand(new Request("Fail", null, "host"));
        Assert.True(response.CommandProcessError);
        Assert.Null(response.CommandResult);
    }

    [Fact]
    public async Task TimeoutAfterReturnsResponseOrTaskException()
    {
        var response = new Response();
        // An already completed task gives back the very same response, and a null token source is
        // accepted.
        Assert.Same(response, await Task.FromResult(response).TimeoutAfter(null, TimeSpan.FromMinutes(1)));
        var failed = Task.FromException<Response>(new InvalidOperationException());
        await Assert.ThrowsAsync<InvalidOperationException>(() => failed.TimeoutAfter(null, TimeSpan.FromMinutes(1)));
    }

    [Fact]
    public async Task TimeoutAfterCancelsSourceAndThrows()
    {
        var never = new TaskCompletionSource<Response>().Task;
        var source = new CancellationTokenSource();
        // The task never completes, so the 10 ms limit runs out, and the given source must be
        // cancelled.
        await Assert.ThrowsAsync<TimeoutException>(() => never.TimeoutAfter(source, TimeSpan.FromMilliseconds(10)));
        Assert.True(source.IsCancellationRequested);
        // With no source to cancel, the timeout still surfaces as TimeoutException.
        await Assert.ThrowsAsync<TimeoutException>(() => never.TimeoutAfter(null, TimeSpan.FromMilliseconds(10)));
    }
}
