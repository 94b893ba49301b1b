/*
 * Tests the checked-exception attributes. Attributes built from names refuse their indexer until
 * LoadTypes resolves the names against a given assembly, while those built from Type objects
 * answer at once. Failed resolution raises CLRxLintTypeLoadError with a message naming the cause.
 */
using System;
using System.IO;
using System.Reflection;
using Cyvora.CLRxLint.Attrs;
using Xunit;

[assembly: CheckedExceptions("System.IO.IOException", "Cyvora.CLRxLint.Tests.LintCheckedException")]

namespace Cyvora.CLRxLint.Tests
{
    /// <summary>
    /// A checked exception declared in this assembly, so it resolves only through the assembly
    /// handed to LoadTypes.
    /// </summary>
    public class LintCheckedException : CheckedException
    {
    }

    /// <summary>
    /// Each member carries one Throws case for the tests below; only the attributes matter, so the
    /// bodies are empty.
    /// </summary>
    public class ThrowsHolder
    {
        [Throws("Cyvora.CLRxLint.Tests.LintCheckedException")]
        public ThrowsHolder()
        {
        }

        [Throws(typeof(IOException), typeof(LintCheckedException))]
        public void ByTypes()
        {
        }

        [Throws("Cyvora.CLRxLint.Tests.NoSuchException")]
        private void UnknownName()
        {
        }

        [Throws("System.String")]
        private void NotAnException()
        {
        }

        /// <summary>
        /// The cast selects the string form of the constructor, so LoadTypes meets a null name and
        /// reports "Type is null.".
        /// </summary>
        [Throws((string)null)]
        private void NullName()
        {
        }
    }

    public class AttrsTests
    {
        private static readonly Assembly TestAssembly = typeof(AttrsTests).Assembly;

        private static ThrowsAttribute ThrowsOn(string method)
        {
            // NonPublic is needed because three of the looked-up methods are private.
            MethodInfo info = typeof(ThrowsHolder).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return info.GetCustomAttribute<ThrowsAttribute>();
        }

        [Fact]
        public void AssemblyCheckedExceptionsResolveByName()
        {
            CheckedExceptionsAttribute attr = TestAssembly.GetCustomAttribute<CheckedExceptionsAttribute>();
            Assert.Equal(2, attr.Count);
            // Count is already 2 before loading, but the indexer refuses until LoadTypes has run.
            Assert.Throws<InvalidOperationException>(() => attr[0]);

            attr.LoadTypes(TestAssembly);

            Assert.Equal(typeof(IOException), attr[0]);
            Assert.Equal(typeof(LintCheckedException), attr[1]);
        }

        [Fact]
        public void ThrowsByTypesNeedsNoLoad()
        {
            ThrowsAttribute attr = ThrowsOn(nameof(ThrowsHolder.ByTypes));
            Assert.Equal(2, attr.Count);
            Assert.Equal(typeof(IOException), attr[0]);

            // The assembly holding string does not contain LintCheckedException, so both entries
            // still resolving shows that types given directly ignore the assembly argument.
            attr.LoadTypes(typeof(string).Assembly);

            Assert.Equal(typeof(IOException), attr[0]);
            Assert.Equal(typeof(LintCheckedException), attr[1]);
        }

        [Fact]
        public void ThrowsByNameOnConstructorResolvesInGivenAssembly()
        {
            // Type.EmptyTypes selects the parameterless constructor, whose attribute names a type
            // declared only in this assembly.
            ThrowsAttribute attr = typeof(ThrowsHolder).GetConstructor(Type.EmptyTypes).GetCustomAttribute<ThrowsAttribute>();

            attr.LoadTypes(TestAssembly);

            Assert.Equal(1, attr.Count);
            Assert.Equal(typeof(LintCheckedException), attr[0]);
        }

        [Fact]
        public void LoadTypesRejectsBadNames()
        {
            ThrowsAttribute unknown = ThrowsOn("UnknownName");
            Assert.Equal("Type cannot be found: Cyvora.CLRxLint.Tests.NoSuchException",
                Assert.Throws<CLRxLintTypeLoadError>(() => unknown.LoadTypes(TestAssembly)).Message);
            // A failed load leaves the attribute unloaded: the indexer still refuses and a retry fails again.
            Assert.Throws<InvalidOperationException>(() => unknown[0]);
            Assert.Throws<CLRxLintTypeLoadError>(() => unknown.LoadTypes(TestAssembly));
            Assert.Equal("Type is not an exception: System.String",
                Assert.Throws<CLRxLintTypeLoadError>(() => ThrowsOn("NotAnException").LoadTypes(TestAssembly)).Message);
            Assert.Equal("Type is null.",
                Assert.Throws<CLRxLintTypeLoadError>(() => ThrowsOn("NullName").LoadTypes(TestAssembly)).Message);
        }
    }
}
