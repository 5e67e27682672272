// Stands in for installutil.exe, the host that runs an assembly's installer classes (the setup's custom actions run the
// same steps). Mono's installutil.exe can't host CustomInstaller: it rejects /key=value options, never sets Context, and
// runs Install for /u. This host parses /key=value arguments into an InstallContext as installutil does, creates the
// [RunInstaller(true)] installer classes of the assembly named on the command line and runs a step on them:
//
//   mono InstallHost.exe [/u | /step=install|commit|rollback|uninstall] [/key=value ...] assembly.dll
//
// No step: Install, then Commit, or Rollback when Install throws (installutil's default). /u: Uninstall (as installutil).
// /step=...: that one step alone, as the setup runs each custom action by itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

namespace InstallHost
{
	class Program
	{
		static int Main(string[] args)
		{
			// Mono's InstallContext(logFilePath, commandLine) keeps the leading '/' in the names and turns "yes" into
			// "true", so the arguments are parsed here as installutil does.
			InstallContext context = new InstallContext();
			string assemblyPath = null;
			string step = null;
			foreach (string arg in args)
			{
				if (File.Exists(arg))
				{
					assemblyPath = arg;
					continue;
				}
				// 先頭の / か - を外し、最初の = で名前と値に分ける (= が無いスイッチの値は "")
				string option = (arg.StartsWith("/") || arg.StartsWith("-")) ? arg.Substring(1) : arg;
				int equalsPos = option.IndexOf('=');
				string name = equalsPos < 0 ? option : option.Substring(0, equalsPos);
				string value = equalsPos < 0 ? "" : option.Substring(equalsPos + 1);
				if (string.Compare(name, "u", true) == 0 || string.Compare(name, "uninstall", true) == 0)
					step = "uninstall";
				else if (string.Compare(name, "step", true) == 0)
					step = value.ToLowerInvariant();
				else
					context.Parameters[name] = value;
			}
			if (assemblyPath == null)
			{
				Console.Error.WriteLine("usage: InstallHost.exe [/u | /step=install|commit|rollback|uninstall] [/key=value ...] assembly.dll");
				return 1;
			}

			List<Installer> installers = new List<Installer>();
			foreach (Type type in Assembly.LoadFrom(assemblyPath).GetTypes())
			{
				RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
				if (run != null && run.RunInstaller && typeof(Installer).IsAssignableFrom(type) && !type.IsAbstract)
				{
					Installer installer = (Installer)Activator.CreateInstance(type);
					installer.Context = context;
					installers.Add(installer);
				}
			}

			// The steps and Mono's Installer base keep nothing in the state, so it lives only for this run.
			Hashtable state = new Hashtable();
			try
			{
				if (step != null)
				{
					Run(installers, step, state);
				}
				else
				{
					try
					{
						Run(installers, "install", state);
					}
					catch (Exception ex)
					{
						Console.Error.WriteLine("install failed: " + ex.Message);
						Run(installers, "rollback", state);
						return 1;
					}
					Run(installers, "commit", state);
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message);
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Runs one step on every installer.
		/// </summary>
		private static void Run(List<Installer> installers, string step, IDictionary state)
		{
			foreach (Installer installer in installers)
			{
				Console.WriteLine(step + ": " + installer.GetType().FullName);
				if (step == "install") installer.Install(state);
				else if (step == "commit") installer.Commit(state);
				else if (step == "rollback") installer.Rollback(state);
				else if (step == "uninstall") installer.Uninstall(state);
				else throw new ArgumentException("unknown step: " + step);
			}
		}
	}
}
