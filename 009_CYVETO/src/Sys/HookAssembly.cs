/*
 * Adds, once per process, an AssemblyResolve handler that answers failed assembly loads by name
 * while ignoring the requested version. Each requested name is handled only once. The first time,
 * the handler looks for an already loaded assembly with the same full name. Failing that, it loads
 * the name without its version and accepts the result only if major, minor and build match the
 * executing assembly.
 */
namespace CYVETO.Sys
{   
    using System;
    using System.Collections.Generic;
	using System.Reflection;
    using System.Text.RegularExpressions;

    public class HookAssembly
    {
        /// <summary>
        /// Checked and cleared under the lock, so concurrent calls subscribe the handler only once.
        /// </summary>
        private static bool pannaHook = true;
        static private List<string>  uzOsetreneDll = new List<string> ();

        public static void HookAssemblyResolve()
        {
            lock (typeof(HookAssembly))
            {
                if (pannaHook)
                {
                    //== - pro spravnou funkcnost!!!
                    AppDomain me = AppDomain.CurrentDomain ;
                    me.AssemblyResolve +=
                        new ResolveEventHandler(onAssemblyResolve);
                    pannaHook = false;
                    //==
                }
            }
        }

        private static Assembly onAssemblyResolve(object sender,
                                   ResolveEventArgs reArgs)
        {
	        lock(typeof(HookAssembly))
	        {
		        // A name already seen returns null at once and the runtime reports its own load
		        // failure; this also stops a resolve request raised again for the same name from
		        // looping.
		        if (uzOsetreneDll.Contains(reArgs.Name))
			        return null;
		        else
			        uzOsetreneDll.Add(reArgs.Name);
	        }

	        Assembly ret = null;

	        // iterate over assemblies already known by the AppDomain
	        foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
	        {
		        AssemblyName asmName = asm.GetName();
		        if (asmName.FullName == reArgs.Name)
		        {
			        ret = asm;
			        break;
		        }
	        }

	        // if still null then try to Load explicit
	        if (ret == null)
	        {
		        try
		        {
			        string args = reArgs.Name ;
			        string reRemove="Version=[0-9\\.]*,";
			        Regex r = new Regex(reRemove);
			        args = r.Replace(args, "");
			        Assembly asm = Assembly.Load(args);

			        if (asm != null)
			        {
				        // heavier compare before explicit return
				        AssemblyName asmName = asm.GetName();
				        AssemblyName me = Assembly.GetExecutingAssembly().GetName();
				        if (me.Version.Major == asmName.Version.Major &&
					        me.Version.Minor == asmName.Version.Minor &&
					        me.Version.Build == asmName.Version.Build)
					        ret = asm;
			        }
		        }
		        catch (Exception e)
		        {
			        // Load failures are ignored, and the handler returns null.
			        e.ToString();
		        }
	        }

	        return ret;
        }
    }
}
