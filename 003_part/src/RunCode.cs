internal partial class MainClass
{
    /// <summary>
    /// Passes the launcher's arguments unchanged to a new Produire.ScriptEngine held in sr.
    /// </summary>
    private void RunCode(string[] args)
    {
        sr = new Produire.ScriptEngine();
        sr.Run(args);
    }
}
