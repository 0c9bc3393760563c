internal partial class MainClass
{
    private static Produire.ScriptEngine sr;
    /// <summary>
    /// Cache of loaded assemblies, keyed by the name they were requested under and by their full
    /// name, so a later request in either form is answered without reloading.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Reflection.Assembly> list;
    private static System.Resources.ResourceManager rm;
    /// <summary>
    /// The runtime calls this when it cannot find an assembly; it loads the raw bytes stored in the
    /// resource set under the requested name.
    /// </summary>
    private static System.Reflection.Assembly Resolve(object sender, System.ResolveEventArgs args)
    {
        string name = args.Name;
        if (!list.ContainsKey(name))
        {
            try
            {
                // If no resource has that name, the cast or Load fails, and the empty catch lets
                // the lookup below return null.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.Load((byte[])rm.GetObject(name));
                list[assembly.FullName] = list[name] = assembly;
            }
            catch
            {
            }
        }
        System.Reflection.Assembly found;
        // Only an assembly loaded under the requested name or its full name is returned; null leaves
        // the request unresolved.
        list.TryGetValue(name, out found);
        return found;
    }
    static MainClass()
    {
        list = new System.Collections.Generic.Dictionary<string, System.Reflection.Assembly>();
        rm = new System.Resources.ResourceManager("word_receipt", typeof(MainClass).Assembly);
        // The handler is registered before the eager loads below, so requests made while loading
        // them go through the resources.
        System.AppDomain.CurrentDomain.AssemblyResolve += Resolve;
        System.Reflection.Assembly assembly = System.Reflection.Assembly.Load((byte[])rm.GetObject("brirevoHost"));
        // Keyed only by full name, so a request naming this assembly differently misses here and
        // falls to a resource lookup under that name.
        list[assembly.FullName] = assembly;
        assembly = System.Reflection.Assembly.Load((byte[])rm.GetObject("brirevoControl"));
        list[assembly.FullName] = assembly;
        assembly = System.Reflection.Assembly.Load((byte[])rm.GetObject("ProduireCore"));
        list[assembly.FullName] = assembly;
    }
    [System.STAThread]
    public static void Main(string[] args)
    {
        // These settings must be applied before any window is created, so they come first.
        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        MainClass mainClass = new MainClass();
        mainClass.RunCode(args);
    }
}
