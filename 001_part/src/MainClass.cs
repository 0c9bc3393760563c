/*
 * Loads dependent assemblies from byte arrays embedded in the updater resources and supplies them
 * to the runtime through an AssemblyResolve handler backed by a shared dictionary cache. The
 * static constructor registers the handler and preloads three assemblies before Main runs, then
 * Main configures Windows Forms and passes the arguments to RunCode.
 */
using System;
using System.Reflection;
using System.Resources;
using Produire;

partial class MainClass{
	private static ScriptEngine se;		
	private static System.Collections.Generic.Dictionary<string,Assembly> list = new System.Collections.Generic.Dictionary<string,Assembly>();
	private static System.Resources.ResourceManager rm = new System.Resources.ResourceManager("updater",typeof(MainClass).Assembly);
	
	private static Assembly Resolve(object o, ResolveEventArgs e){
		string name = e.Name;
		// Resources are looked up by the requested name and cached by it as well as by FullName,
		// so only a missing resource or failed load returns null.
		if(!list.ContainsKey(name)){
			try{
				Assembly loaded = Assembly.Load((byte[])rm.GetObject(name));
				list[loaded.FullName] = list[name] = loaded;
			}catch{
			}
		}
		Assembly found;
		list.TryGetValue(name, out found);
		return found;
	}
	
	static MainClass(){
		AppDomain.CurrentDomain.AssemblyResolve += Resolve;
		Assembly asm;			
		asm = Assembly.Load((byte[])rm.GetObject("brirevoHost"));
		// Keyed only by FullName, so a later request using that exact full name is served from the
		// cache without loading again.
		list[asm.FullName] = asm;
		asm = Assembly.Load((byte[])rm.GetObject("brirevoControl"));
		list[asm.FullName] = asm;
		asm = Assembly.Load((byte[])rm.GetObject("ProduireCore"));
		list[asm.FullName] = asm;	
	}
	
	[STAThread]
	public static void Main(string[] args){
		System.Windows.Forms.Application.EnableVisualStyles();
		System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);		
		MainClass mc = new MainClass();
		mc.RunCode(args);
	}
}
