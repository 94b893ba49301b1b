using System;
using System.Reflection;
using System.Text.RegularExpressions;
using Cyvora.CLRxLint.Attrs;
using Cyvora.CLRxLint.RegexGen;

namespace Cyvora.CLRxLint.Example {
    /// <summary>
    /// Uses both libraries as a lint tool does: it resolves the checked exception attributes
    /// of an assembly, and names the literal matchers that cover a text.
    /// </summary>
    public static class Program
    {
        private static readonly Regex[] matchers = {
            new RegexInt1(), new RegexInt2(), new RegexInt3(), new RegexFloat1(), new RegexFloat2(), new RegexFloat3()
        };

        public static int Main(String[] args)
        {
            if (args.Length == 2 && args[0] == "throws") {
                return PrintThrows(Assembly.LoadFrom(args[1]));
            }
            if (args.Length > 0 && args[0] == "literals") {
                for (int i = 1; i < args.Length; ++i) {
                    Console.WriteLine(NameMatchers(args[i]));
                }
                return 0;
            }
            Console.Error.WriteLine("usage: Cyvora.CLRxLint.Example (throws ASSEMBLY | literals TEXT...)");
            return 2;
        }

        /// <summary>
        /// Prints the assembly's checked exceptions, then the thrown exceptions of each method
        /// and constructor.  Returns 1 if any attribute fails to load.
        /// </summary>
        private static int PrintThrows(Assembly asm)
        {
            int status = 0;
            foreach (CheckedExceptionsAttribute attr in asm.GetCustomAttributes<CheckedExceptionsAttribute>()) {
                status |= PrintTypes("assembly", attr, asm);
            }
            BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            foreach (Type type in asm.GetTypes()) {
                foreach (MemberInfo member in type.FindMembers(MemberTypes.Method | MemberTypes.Constructor, all, null, null)) {
                    foreach (ThrowsAttribute attr in member.GetCustomAttributes<ThrowsAttribute>()) {
                        status |= PrintTypes(type.FullName + "." + member.Name, attr, asm);
                    }
                }
            }
            return status;
        }

        private static int PrintTypes(String where, TypeAttribute attr, Assembly asm)
        {
            try {
                attr.LoadTypes(asm);
            } catch (CLRxLintTypeLoadError ex) {
                Console.WriteLine(where + ": error: " + ex.Message);
                return 1;
            }
            String line = where + ":";
            for (int i = 0; i < attr.Count; ++i) {
                line += " " + attr[i].FullName;
            }
            Console.WriteLine(line);
            return 0;
        }

        /// <summary>
        /// Names each matcher whose match is the whole text, with the exponent of a float one.
        /// </summary>
        private static String NameMatchers(String text)
        {
            String names = "";
            foreach (Regex regex in matchers) {
                Match match = regex.Match(text);
                if (match.Success && match.Index == 0 && match.Length == text.Length) {
                    names += " " + regex.GetType().Name;
                    if (match.Groups[1].Success) {
                        names += "(" + match.Groups[1].Value + ")";
                    }
                }
            }
            return "\"" + text + "\":" + (names.Length > 0 ? names : " none");
        }
    }
}
