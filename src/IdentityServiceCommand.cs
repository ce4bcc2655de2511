/// <summary>
/// Base for commands sent to the service named "identityservice"; subclasses supply the RPC type
/// and the payload handling.
/// </summary>
public abstract class IdentityServiceCommand : BackEndServiceCommand
{
    protected IdentityServiceCommand()
    {
    }

    public override string ServiceName()
    {
        return "identityservice";
    }
}
