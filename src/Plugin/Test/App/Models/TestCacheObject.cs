/*
 * Holds one bool, one Guid and one string value, and has no behaviour of its own.
 */
using System;

namespace Plugin.Test.App.Models
{
    public class TestCacheObject
    {
        public bool BoolValue { get; set; }
        public Guid GuidValue { get; set; }
        public string StringValue { get; set; }
    }
}
