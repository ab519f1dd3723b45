using System;
using System.Collections.Generic;
using Dralaren.GarmeNex.Support;
using Xunit;

namespace MSOutputProcess.Tests
{
    /// <summary>Tests that change the host's settings run one at a time in this collection.</summary>
    [CollectionDefinition(Name)]
    public class SettingsCollection
    {
        public const string Name = "Settings";
    }

    /// <summary>Changes host settings for one test and puts them back.</summary>
    public sealed class TestSettings : IDisposable
    {
        private readonly List<string> keys = new List<string>();

        public TestSettings Set(string key, string value)
        {
            keys.Add(key);
            Settings.Changed[key] = value;
            return this;
        }

        public void Dispose()
        {
            foreach (string key in keys)
                Settings.Changed.Remove(key);
        }
    }
}
