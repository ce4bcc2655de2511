/// <summary>
/// Login flow contract: InitDependencies must run before Login.
/// </summary>
public abstract class LoginSequence
{
    public abstract void InitDependencies(GlobalContext globalContext);
    public abstract void Login(string username);
    protected abstract void CloseLoginDialog();
}
