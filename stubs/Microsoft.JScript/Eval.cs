// Stand-in for Microsoft.JScript.Eval and Microsoft.JScript.Vsa.VsaEngine of the framework's
// script engine: only the two members that SelreNo calls, evaluating the script with Jint.
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
    public class Eval
    {
        /// <summary>
        /// Evaluates the script text in the engine and returns its value as a plain .NET object
        /// (a number comes back as double). A script error is thrown to the caller.
        /// </summary>
        public static object JScriptEvaluate(object source, VsaEngine engine)
        {
            return engine.Engine.Evaluate(System.Convert.ToString(source)).ToObject();
        }
    }
}

namespace Microsoft.JScript.Vsa
{
    public class VsaEngine
    {
        internal readonly Jint.Engine Engine = new Jint.Engine();

        public static VsaEngine CreateEngine()
        {
            return new VsaEngine();
        }
    }
}
