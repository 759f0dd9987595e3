/*
 * Loads assemblies the runtime could not find by itself from a folder given to Init. Init stores
 * the folder and subscribes to AppDomain.AssemblyResolve. Each failed lookup then parses the
 * requested display name into a simple name and a culture. It builds folder, optional culture
 * subfolder and name.dll into a path, and loads that file with Assembly.LoadFrom only if it
 * exists.
 */
namespace Qualelio.Client.BimLib.Common.Autofac.Services.Impl
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using Constants;
    using Constants.Culture;

    internal class AssemblyLoadService : IAssemblyLoadService
    {
        /// <summary>
        /// Set by Init and read by the resolve handler on every event.
        /// </summary>
        private string _assemblyLocation;

        public void Init(string assemblyLocation)
        {
            _assemblyLocation = assemblyLocation;
            // Each call adds another subscription, so calling Init twice makes every failed lookup
            // run this handler twice.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return LoadAssembly(_assemblyLocation, args.Name);
        }

        private static Assembly LoadAssembly(string assemblyLocation, string assemblyStrongName)
        {
            var dir = assemblyLocation;
            var name = GetFileName(assemblyStrongName);
            var culture = GetCulture(assemblyStrongName);
            if (!string.IsNullOrEmpty(culture))
            {
                // A specific culture adds a subfolder: for culture 'ru' the path becomes
                // folder\ru\name.dll.
                dir = Path.Combine(dir, culture);
            }

            var path = Path.Combine(dir, string.Format(CultureInfo.InvariantCulture, AssemblyLoad.DllNameTemplate, name));
            if (!File.Exists(path))
            {
                // Returning null tells the runtime that this handler has no match.
                return null;
            }

            return Assembly.LoadFrom(path);
        }

        private static string GetFileName(string assemblyStrongName)
        {
            CheckAssemblyStrongName(assemblyStrongName);
            // The text before the first comma is the simple name: 'Foo.Resources, Culture=ru,
            // PublicKeyToken=null' gives 'Foo.Resources'.
            return assemblyStrongName.Split(Token.StrongNameSplitToken)[0];
        }

        private static string GetCulture(string assemblyStrongName)
        {
            CheckAssemblyStrongName(assemblyStrongName);
            // The search ignores case, so 'culture=' also matches. Without a Culture part the
            // assembly is looked up directly in the root folder.
            var index = assemblyStrongName.IndexOf(Token.Culture, StringComparison.OrdinalIgnoreCase);
            if (index == -1)
            {
                return string.Empty;
            }

            // The value starts just after 'Culture=' and ends at the next comma. For 'Foo,
            // Culture=ru, PublicKeyToken=null' this gives 'ru'.
            index += Token.Culture.Length;
            var lastIndex = assemblyStrongName.IndexOf(Token.StrongNameSplitToken.ToString(CultureInfo.InvariantCulture),
                index, StringComparison.OrdinalIgnoreCase);
            if (lastIndex == -1)
            {
                // When Culture is the last part, the value runs to the end of the string.
                lastIndex = assemblyStrongName.Length;
            }

            var culture = assemblyStrongName.Substring(index, lastIndex - index);
            // 'neutral' marks a main assembly rather than a satellite one, so no subfolder is
            // added.
            return string.Equals(culture, Key.Neutral, StringComparison.OrdinalIgnoreCase) ? string.Empty : culture;
        }

        private static void CheckAssemblyStrongName(string assemblyStrongName)
        {
            if (string.IsNullOrEmpty(assemblyStrongName))
            {
                // A null or empty name fails here rather than inside Split or IndexOf.
                throw new ArgumentException(string.Empty, nameof(assemblyStrongName));
            }
        }
    }
}
