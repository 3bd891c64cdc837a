// Stand-in for AutoCAD Architecture: the C++/CLI runtime types that the decompiled module names.
using System;

namespace CrtImplementationDetails
{
    public struct LanguageSupport { }
    public struct GcHandleHolder { }
    public struct PostRawDllMain { }
    public class ThisModule { }
    public enum __enative_startup_state { __uninitialized, __initializing, __initialized }

    public class Progress
    {
        public enum State { Uninitialized, Started, Completed }
    }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }

    public class ModuleUninitializer
    {
        public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        public void AddHandler(EventHandler handler)
        {
            // This stub only adds the handler to DomainUnload, while the C++/CLI runtime's
            // uninitializer also runs its handlers on ProcessExit.
            AppDomain.CurrentDomain.DomainUnload += handler;
        }
    }
}
