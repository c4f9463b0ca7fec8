/*
 * Checks the extension helpers. A Config survives a round trip through ToXML and GetObjectFromXML,
 * and a TestCacheObject survives one through ToJson and GetObjectFromJson. GetWithoutNull keeps
 * only entries whose key and value are both non-blank.
 */
using System;
using System.Collections.Generic;
using Plugin.Test.App.Extensions;
using Plugin.Test.App.Models;
using Xunit;

namespace Plugin.Test.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void XmlAndJsonGiveBackEqualObjects()
        {
            var config = new Config { EnableAdvancedLogging = true, MachineId = Guid.NewGuid() };
            var fromXml = config.ToXML().GetObjectFromXML<Config>();
            Assert.Equal((true, config.MachineId), (fromXml.EnableAdvancedLogging, fromXml.MachineId));

            var cache = new TestCacheObject { BoolValue = true, GuidValue = Guid.NewGuid(), StringValue = "значение" };
            var fromJson = cache.ToJson().GetObjectFromJson<TestCacheObject>();
            Assert.Equal((true, cache.GuidValue, "значение"), (fromJson.BoolValue, fromJson.GuidValue, fromJson.StringValue));
        }

        [Fact]
        public void GetWithoutNullDropsBlankKeysAndValues()
        {
            // The " " key is blank, "b" has an empty value and "c" has a null value, so only a=1
            // may remain.
            var source = new Dictionary<string, string> { ["a"] = "1", [" "] = "2", ["b"] = "", ["c"] = null };

            Assert.Equal(new Dictionary<string, string> { ["a"] = "1" }, source.GetWithoutNull());
        }
    }
}
