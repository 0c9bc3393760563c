// Stand-in for the script engine that runs a compiled program. The real engine is a whole
// interpreter that this source does not hold; this one only says that it was started and with
// which arguments, so that the launchers can be run and tested.
using System;

namespace Produire {
    public class ScriptEngine {
        public void Run(string[] args) {
            Console.WriteLine("ScriptEngine stand-in, arguments: " + string.Join(" ", args));
        }
    }
}
