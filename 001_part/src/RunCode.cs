/*
 * Creates a new ScriptEngine, keeps it in se, and runs it with the launcher's arguments.
 */
using Produire;

partial class MainClass{
	private void RunCode(string[] args){
		se = new ScriptEngine();
		se.Run(args);
	}
}
