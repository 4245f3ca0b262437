using System;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppFrame.Tests
{
    /// <summary>Starts the example's host on a fresh in-memory database for each test class.</summary>
    public abstract class HostTest
    {
        protected HostTest()
        {
            Environment.SetEnvironmentVariable("APPFRAME_DATABASE", ":memory:");
            Environment.SetEnvironmentVariable("APPFRAME_USERID", "7");
            Environment.SetEnvironmentVariable("APPFRAME_USERCODE", "tester");
            Environment.SetEnvironmentVariable("APPFRAME_USERNAME", "Tester");
            Environment.SetEnvironmentVariable("APPFRAME_DEPTID", "3");
            Environment.SetEnvironmentVariable("APPFRAME_LANGID", "2052");
            Environment.SetEnvironmentVariable("APPFRAME_BIZCOMPONENT", "Example.Units");
            Host.Start();
        }

        protected static object Call(string page, string action, string json) { return Host.Call(page, action, json); }
    }
}
