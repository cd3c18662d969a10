using System;
using System.IO;

// Windows Forms under Mono runs one window system for the process: tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Evnovex.Tests
{
    // A fresh folder under /tmp for one test.
    static class TestUtil
    {
        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "evnovex-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
